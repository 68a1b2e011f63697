/*
 * These are the shared types that frame-building code and its hosts pass between them. They
 * include a tag object stored on a container control that records which frame the control carries,
 * from which server, service and system, with what parameters and timing. They also include a pair
 * linking a component's type code to its instance, and the contracts that a frame and a
 * data-source component expose. ComponentContainerManager implements the frame contract and
 * DataSourceManager the data-source one, and the tests read the tag back from a form's Tag to
 * learn which frame was built there.
 */
using System;
using System.Collections.Generic;

namespace ClassDefine
{
    /// <summary>
    /// 容器标记类型
    /// </summary>
    public enum ContainerTagType
    {
        /// <summary>
        /// 功能框架
        /// </summary>
        FrameComponent
    }

    /// <summary>
    /// 容器所属应用类型
    /// </summary>
    public enum ContainerAPPType
    {
        /// <summary>
        /// 主程序中无父容器的窗口
        /// </summary>
        MainAppDLG_EmptyParent
    }

    /// <summary>
    /// 承载框架的容器控件的标记值（存于控件的Tag）
    /// </summary>
    public class ContainerTagValue
    {
        /// <summary>
        /// Each of the two enums declares one member with value 0, so these fields read as
        /// FrameComponent and MainAppDLG_EmptyParent even when never assigned.
        /// </summary>
        ContainerTagType fcontainertagtype;
        ContainerAPPType fcontainerapptype;
        /// <summary>
        /// This holds the frame object itself, typed as object; the tests cast it to
        /// IComponentFrame to reach the frame's components.
        /// </summary>
        object targetobject;
        /// <summary>
        /// This is the frame ID, not the resource the frame was opened through: opening resource
        /// R001 leaves F001 here in the tests.
        /// </summary>
        string targetid;
        /// <summary>
        /// The next five values describe where the frame came from, which can differ from the
        /// caller's settings: for resource R002 the tests find service HR, port 9081 and system 2,
        /// while the app code stays CRM.
        /// </summary>
        string serverip;
        string serviceid;
        /// <summary>
        /// Port is kept as text, the same form the builder and DataCommunication take it in.
        /// </summary>
        string port;
        string xtid;
        string app_code;
        /// <summary>
        /// This is the raw parameter string given when opening, such as p=1; nothing in this class
        /// parses it.
        /// </summary>
        string frameparamestr;
        /// <summary>
        /// Until assigned, the start time is DateTime.MinValue and the duration is TimeSpan.Zero.
        /// </summary>
        DateTime openstarttime;
        TimeSpan opentimespan;

        /// <summary>
        /// 容器标记类型
        /// </summary>
        public ContainerTagType FContainerTagType
        {
            get
            {
                return fcontainertagtype;
            }
            set
            {
                fcontainertagtype = value;
            }
        }
        /// <summary>
        /// 容器所属应用类型
        /// </summary>
        public ContainerAPPType FContainerAPPType
        {
            get
            {
                return fcontainerapptype;
            }
            set
            {
                fcontainerapptype = value;
            }
        }
        /// <summary>
        /// 容器承载的框架对象
        /// </summary>
        public object TargetObject
        {
            get
            {
                return targetobject;
            }
            set
            {
                targetobject = value;
            }
        }
        /// <summary>
        /// 容器承载的框架编码
        /// </summary>
        public string TargetID
        {
            get
            {
                return targetid;
            }
            set
            {
                targetid = value;
            }
        }
        /// <summary>
        /// 框架所用服务器IP地址
        /// </summary>
        public string ServerIP
        {
            get
            {
                return serverip;
            }
            set
            {
                serverip = value;
            }
        }
        /// <summary>
        /// 框架所属服务编码
        /// </summary>
        public string ServiceID
        {
            get
            {
                return serviceid;
            }
            set
            {
                serviceid = value;
            }
        }
        /// <summary>
        /// 框架所用服务器端口
        /// </summary>
        public string Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
            }
        }
        /// <summary>
        /// 框架所属系统编码
        /// </summary>
        public string XTID
        {
            get
            {
                return xtid;
            }
            set
            {
                xtid = value;
            }
        }
        /// <summary>
        /// 框架授权【数据】所属系统编码
        /// </summary>
        public string App_code
        {
            get
            {
                return app_code;
            }
            set
            {
                app_code = value;
            }
        }
        /// <summary>
        /// 打开框架时传入的参数集
        /// </summary>
        public string FrameParameStr
        {
            get
            {
                return frameparamestr;
            }
            set
            {
                frameparamestr = value;
            }
        }
        /// <summary>
        /// 开始打开框架的时间
        /// </summary>
        public DateTime OpenStartTime
        {
            get
            {
                return openstarttime;
            }
            set
            {
                openstarttime = value;
            }
        }
        /// <summary>
        /// 打开框架所用的时长
        /// </summary>
        public TimeSpan OpenTimeSpan
        {
            get
            {
                return opentimespan;
            }
            set
            {
                opentimespan = value;
            }
        }
    }

    /// <summary>
    /// 框架中的一个组件实例
    /// </summary>
    public class ComponentInstanceInfo
    {
        /// <summary>
        /// This is read from a component element's componentid attribute. C_DataSourceManager, in
        /// any letter case, marks a data-source component, and any other value is taken as a
        /// System.Windows.Forms control class name such as Label.
        /// </summary>
        string componentid;
        /// <summary>
        /// This is either a DataSourceManager or the created Control, so it is typed as object and
        /// callers test it with as or is; the tests swap in another IDataSourceManager here.
        /// </summary>
        object componentinstance;

        /// <summary>
        /// 组件类型编码，如“C_DataSourceManager”
        /// </summary>
        public string ComponentID
        {
            get
            {
                return componentid;
            }
            set
            {
                componentid = value;
            }
        }
        /// <summary>
        /// 组件实例
        /// </summary>
        public object ComponentInstance
        {
            get
            {
                return componentinstance;
            }
            set
            {
                componentinstance = value;
            }
        }
    }

    /// <summary>
    /// 功能框架接口
    /// </summary>
    public interface IComponentFrame
    {
        /// <summary>
        /// 取得框架下所有组件实例，键为组件在框架中的ID
        /// </summary>
        Dictionary<string, ComponentInstanceInfo> GetAllChildFrameComponentInsList();
        /// <summary>
        /// 判断框架是否能关闭
        /// </summary>
        bool IsCanCloseFrame();
    }

    /// <summary>
    /// 数据源管理组件接口
    /// </summary>
    public interface IDataSourceManager
    {
        /// <summary>
        /// 取得数据集（DataSet）
        /// </summary>
        object GetDataSet();
        /// <summary>
        /// 保存指定名称的数据表
        /// </summary>
        /// <param name="vDataSoureName">数据表名称</param>
        void Save(string vDataSoureName);
        /// <summary>
        /// 保存所有数据表
        /// </summary>
        void SaveAll();
        /// <summary>
        /// 数据加载完成事件
        /// </summary>
        event EventHandler LoadDataCompleted;
    }

    /// <summary>
    /// 数据状态变化事件参数
    /// </summary>
    public class DataStateChangeEventArgs : EventArgs
    {
    }
}
