using System;

namespace BuildFrameWithResouceID
{
    /// <summary>
    /// 功能框架构建工具接口
    /// </summary>
    public interface IBuildFrameWithResouceID
    {
        /// <summary>
        /// 框架【构建】的默认操作功能IP地址
        /// </summary>
        string ServerIP { get; set; }
        /// <summary>
        /// 框架【构建】的默认端口编码
        /// </summary>
        string ServerPort { get; set; }
        /// <summary>
        /// 框架【构建】的默认功能所属服务编码
        /// </summary>
        string ServiceID { get; set; }
        /// <summary>
        /// 框架【构建】的默认功能所属系统编码
        /// </summary>
        string SystemID { get; set; }

        /// <summary>
        /// 框架【构建】的默认授权【数据】所属系统编码
        /// </summary>
        string AppCode { get; set; }
        /// <summary>
        /// 使用资源编码调用资源功能-是阻塞方式
        /// </summary>
        /// <param name="ParentControl">容器控件，用于承载功能框架</param>
        /// <param name="ResourceText">框架显示文本</param>
        /// <param name="ResourceID">要访问的资源ID</param>
        /// <param name="ParMsg">传入的参数集</param>
        void CallResourceIDBuildFrame(System.Windows.Forms.Control ParentControl, string ResourceText, string ResourceID, string ParMsg);
        /// <summary>
        /// 使用资源编码调用资源功能-是非阻塞方式
        /// </summary>
        /// <param name="ParentControl">容器控件，用于承载功能框架</param>
        /// <param name="ResourceText">框架显示文本</param>
        /// <param name="ResourceID">要访问的资源ID</param>
        /// <param name="ParMsg">传入的参数集</param>
        void CallResourceIDBuildFrameInvoke(System.Windows.Forms.Control ParentControl, string ResourceText, string ResourceID, string ParMsg);

        /// <summary>
        /// 使用框架编码调用资源功能-是阻塞方式
        /// </summary>
        /// <param name="ParentControl">容器控件，用于承载功能框架</param>
        /// <param name="FrameText">框架显示文本</param>
        /// <param name="FrameID">要访问的框架编码</param>
        /// <param name="ParMsg">传入的参数集</param>
        void CallFrameIDBuildFrame(System.Windows.Forms.Control ParentControl, string FrameText, string FrameID, string ParMsg);

        /// <summary>
        /// 使用资源编码调用框架功能-是非阻塞方式
        /// </summary>
        /// <param name="ParentControl">容器控件，用于承载功能框架</param>
        /// <param name="FrameText">框架显示文本</param>
        /// <param name="FrameID">要访问的框架编码</param>
        /// <param name="ParMsg">传入的参数集</param>
        void CallFrameIDBuildFrameInvoke(System.Windows.Forms.Control ParentControl, string FrameText, string FrameID, string ParMsg);

        /// <summary>
        /// 获取数据源管理数据
        /// </summary>
        /// <param name="vControl">表示创建该框架的控件</param>
        object GetCompentIntanceDataSource(System.Windows.Forms.Control vControl);

        /// <summary>
        /// Raised each time a data source manager that was reached through
        /// GetCompentIntanceDataSource finishes loading. The args carry that manager and its
        /// DataSet, or a null DataSet when the data is not a DataSet. Subscribers are only notified
        /// for managers whose data was requested through GetCompentIntanceDataSource; saving or the
        /// object accessor does not hook this event.
        /// </summary>
        event EventHandler<DataSourceControlEventArgs> OnDataSourceControlEventArgs;

        /// <summary>
        /// 判断是否能关闭指定的容程
        /// </summary>
        /// <param name="vControl"></param>
        /// <returns></returns>
        bool CallCloseFrame(System.Windows.Forms.Control vControl); 

    }
}
