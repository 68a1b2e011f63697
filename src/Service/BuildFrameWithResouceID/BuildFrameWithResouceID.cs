/*
 * Turns a resource ID or a frame ID into a built component frame hosted in a WinForms control, and
 * later reaches into that frame's data source managers. Resource calls first ask the data service
 * for the resource XML and follow a type 16 redirect to another server when one is given. They
 * then hand the resulting frame ID and connection settings to CallResourceFunction, either
 * directly or queued through the parent control's BeginInvoke. CallResourceFunction stores a
 * ContainerTagValue in the control's Tag, and the save, query and close methods find the frame
 * again only through that Tag. The five public settings all live in one shared
 * DataSourceConfigObject, which is the default connection for frame-ID calls and for resource
 * calls that meet no redirect.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DataCommunications;
using Global;
using PublicClass;
using System.Windows.Forms;
using System.Data;
using ClassDefine;
using System.Drawing; 

namespace BuildFrameWithResouceID
{
    /// <summary>
    /// 依据资源ID生成一个容程信息
    /// </summary>
    public class BuildFrameWithResouceID:IBuildFrameWithResouceID
    {
        /// <summary>
        /// Same signature as CallResourceFunction, so that method can be wrapped and queued onto
        /// the parent control's UI thread by BeginInvoke.
        /// </summary>
        private delegate void CallResourceFunctionDelegate(System.Windows.Forms.Control vParentControl, string FrameText, string FrameID, string Parmsg, DataSourceConfigObject vDSConfigObject);

        /// <summary>
        /// Holds the defaults behind the public ServerIP, ServerPort, ServiceID, SystemID and
        /// AppCode properties; it is passed as the connection for every build that has no redirect
        /// config of its own.
        /// </summary>
        DataSourceConfigObject _DataSourceConfigObject;//构建生成的框架默认配置参数

        public BuildFrameWithResouceID()
        { 
            // Created here so the property getters and setters never meet a null holder.
            _DataSourceConfigObject=new DataSourceConfigObject();

        }
        /// <summary>
        /// 用委托线程方式创建容程
        /// </summary>
        /// <param name="vParentControl"></param>
        /// <param name="FrameText"></param>
        /// <param name="FrameID"></param>
        /// <param name="Parmsg"></param>
        /// <param name="vDSConfigObject"></param>
        private void CallResourceFunctionInvoke(System.Windows.Forms.Control vParentControl, string FrameText, string FrameID, string Parmsg, DataSourceConfigObject vDSConfigObject)
        {
            // With no parent control there is no thread to marshal to, so nothing is built at all;
            // unlike the blocking path, no new form is created.
            if (vParentControl != null)
            {
                // BeginInvoke returns at once; any exception thrown by CallResourceFunction is
                // raised later on the UI thread, not to the caller of this method.
                vParentControl.BeginInvoke(new CallResourceFunctionDelegate(CallResourceFunction), new object[] { vParentControl, FrameText, FrameID, Parmsg, vDSConfigObject });
            }
        }
        /// <summary>
        /// 创建框架睿居【和创建容程有不同，该方法只创建框架和相应控件】
        /// </summary>
        /// <param name="vParentControl"></param>
        /// <param name="FrameText"></param>
        /// <param name="FrameID"></param>
        /// <param name="Parmsg"></param>
        /// <param name="vDSConfigObject">框架数据源配置参数</param>
        private void CallResourceFunction(System.Windows.Forms.Control vParentControl, string FrameText, string FrameID, string Parmsg, DataSourceConfigObject vDSConfigObject)
        {
            // Any failure while building is rethrown as a new exception whose localized message is
            // formatted with the frame ID, the parameter string and the original message text.
            try
            {
                //初始化一个新的窗口控件，将其作为框架的一个容器
                if (vParentControl == null)
                    vParentControl = NewFormControl(FrameText);
                // The frame manager gets the same connection values as the tag below, taken from
                // the chosen config rather than from the instance defaults.
                ComponentFrameManager.ComponentContainerManager _TempComFrame = new ComponentFrameManager.ComponentContainerManager(vParentControl);
                _TempComFrame.FrameID = FrameID;
                _TempComFrame.ServerIP = vDSConfigObject.ServerIP;
                _TempComFrame.ServiceID = vDSConfigObject.ServiceID;
                _TempComFrame.Port = vDSConfigObject.ServerPort;
                _TempComFrame.XTID = vDSConfigObject.SystemID;
                _TempComFrame.AppCode = vDSConfigObject.AppCode;

                // Builds the per-application frame folder, e.g. AppCode "A1" and FrameID "F9" give
                // "<vFrameModeDir>\A1\" here and "<vFrameModeDir>\A1\F9.xml" below.
                string FrmXMLPath = string.Format("{0}\\{1}\\", SystemConst.vFrameModeDir, vDSConfigObject.AppCode);

                string FrmXmlFile = string.Format("{0}{1}.xml", FrmXMLPath, FrameID);

                // Any existing XML file for this frame is removed before Init is handed the folder
                // and frame ID.
                if (System.IO.File.Exists(FrmXmlFile))
                {
                    System.IO.File.Delete(FrmXmlFile);
                }

                // This tag is what SaveCompentIntanceDataSource, GetCompentIntanceDataSource and
                // CallCloseFrame later read from the control to find the frame.
                ContainerTagValue ctag = new ContainerTagValue();
                ctag.FContainerTagType = ContainerTagType.FrameComponent;

                ctag.FContainerAPPType = ContainerAPPType.MainAppDLG_EmptyParent;
                ctag.TargetObject = _TempComFrame;
                ctag.TargetID = FrameID;
                ctag.ServerIP = vDSConfigObject.ServerIP;
                ctag.ServiceID = vDSConfigObject.ServiceID;
                ctag.Port = vDSConfigObject.ServerPort;
                ctag.XTID = vDSConfigObject.SystemID;
                ctag.App_code = vDSConfigObject.AppCode;
                ctag.FrameParameStr = Parmsg;
                // The tag is attached and the caption set before Init and BuildComponentFrame run,
                // so the control already carries them while the frame is built.
                vParentControl.Tag = ctag;
                vParentControl.Text = FrameText;
                // OpenStartTime is stamped just before Init and OpenTimeSpan just after
                // BuildComponentFrame, so the span covers loading and building of the frame.
                ctag.OpenStartTime = System.DateTime.Now;
                _TempComFrame.Init(FrmXMLPath, FrameID, Parmsg);
                // Both flags are set after Init and before BuildComponentFrame, the call that uses
                // the loaded frame definition.
                _TempComFrame.IsTopLevelFrame = true;
                _TempComFrame.IsHavePurviewControl = true;
                _TempComFrame.BuildComponentFrame();
                ctag.OpenTimeSpan = System.DateTime.Now - ctag.OpenStartTime;
              
            }
            catch (Exception Expt)
            {
                // Only the message of the caught exception is carried over, formatted into the
                // localized FailCallFrameParameterErrorMessage text.
                throw new Exception(string.Format(GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "BuildFrameWithResouceID.BuildFrameWithResouceID", "FailCallFrameParameterErrorMessage"), FrameID, Parmsg, Expt.Message));
            }
        }
        /// <summary>
        /// 新建一个窗口控件
        /// </summary>
        /// <param name="Text"></param>
        private System.Windows.Forms.Control NewFormControl(string Text)
        {
            //初始化一个新的窗口控件，将其作为框架的一个容器
            System.Windows.Forms.Form tempForm = new System.Windows.Forms.Form();
            // The new form is shown before it is returned, so the frame is built into a form that
            // is already visible.
            tempForm.Text = Text;
            tempForm.Size = new System.Drawing.Size(600, 800);
            tempForm.Show();
            
            
            return tempForm;
        }
        /// <summary>
        /// Resolves a resource ID to a frame ID by asking the data service for the resource XML;
        /// through the ref parameter it may also return a new connection config when the resource
        /// redirects to another server.
        /// </summary>
        private string GetFrameIDWithServerResourceID(string ResourceID, ref DataSourceConfigObject vDSConfigObject)
        {
            string vFrameID = string.Empty;
            string _ReturnValue = "";
            // A null config means no redirect has been followed yet, so the instance defaults (the
            // public properties) are used for the request.
            if (vDSConfigObject == null)
                _ReturnValue = DataCommunications.DataCommunication.GetInstance().GetResource(ServerIP, ServiceID, ServerPort, ResourceID, AppCode);
            else
                _ReturnValue = DataCommunications.DataCommunication.GetInstance().GetResource(vDSConfigObject.ServerIP, vDSConfigObject.ServiceID, vDSConfigObject.ServerPort, ResourceID, vDSConfigObject.AppCode);
            // Empty results, results starting with "ERROR" in any letter case, XML without a
            // resource root node and unknown type values all leave vFrameID empty.
            if (!PublicFunction.StrIsNull(_ReturnValue))
            {
                if (_ReturnValue.ToUpper().Substring(0, 5) != "ERROR")
                {
                    XmlDocument ResourceXmlDoc = new XmlDocument();
                    ResourceXmlDoc.LoadXml(_ReturnValue);
                    XmlNode ResourceNode = ResourceXmlDoc.SelectSingleNode("resource");
                    if (ResourceNode != null)
                    {
                        // Type "0" carries the frame ID directly; type "16" points to a function
                        // on another server and is resolved recursively there.
                        string strType = ResourceNode.Attributes["type"].Value;
                        switch (strType)
                        {
                            case "0"://框架
                                // A type "0" resource without a kjid child still yields an empty
                                // frame ID.
                                if (ResourceNode.SelectSingleNode("kjid") != null)
                                {
                                    vFrameID = ResourceNode.SelectSingleNode("kjid").InnerText;
                                }
                                break;
                            case "16"://分布式框架
                                {
                                    // Replaces the caller's config through ref, so after this the
                                    // caller sees a non-null config and builds against the
                                    // redirected server.
                                    vDSConfigObject = new DataSourceConfigObject();
                                    // AppCode starts as the instance default and is overridden
                                    // only when serverip has four parts.
                                    vDSConfigObject.AppCode = AppCode;
                                    vDSConfigObject.ServerIP = ResourceNode.SelectSingleNode("serverip").InnerText;
                                    vDSConfigObject.ServiceID = ResourceNode.SelectSingleNode("xtbt").InnerText;
                                    // serverip is split on ':'; e.g. "srv:8080:2" gives IP "srv",
                                    // port "8080", system "2", and "srv:8080:2:A1" also sets
                                    // AppCode "A1".
                                    string[] IPandPort = vDSConfigObject.ServerIP.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                    // Defaults used when serverip has neither three nor four
                                    // parts; with "srv:8080", ServerIP stays "srv:8080" and the
                                    // port stays "9080".
                                    vDSConfigObject.SystemID = "1";
                                    vDSConfigObject.ServerPort = "9080";
                                    if (IPandPort.Length==3)
                                    {
                                        vDSConfigObject.ServerIP = IPandPort[0];
                                        vDSConfigObject.ServerPort = IPandPort[1];
                                        vDSConfigObject.SystemID = IPandPort[2];
                                    }
                                    else if (IPandPort.Length==4)
                                    {
                                        vDSConfigObject.ServerIP = IPandPort[0];
                                        vDSConfigObject.ServerPort = IPandPort[1];
                                        vDSConfigObject.SystemID = IPandPort[2];
                                        vDSConfigObject.AppCode = IPandPort[3];
                                    }
                                    // The gn_id is looked up again with the new config, so a chain
                                    // of type "16" resources is followed until a frame ID or an
                                    // empty result is reached, each step replacing the config.
                                    string GnlID = ResourceNode.SelectSingleNode("gn_id").InnerText;
                                    vFrameID = GetFrameIDWithServerResourceID(GnlID, ref vDSConfigObject);
                                }
                                break;

                        }
                    }
                }
            }
            return vFrameID;
        }
        /// <summary>
        /// 保存当前容程下的所有“C_DataSourceManager”的数据源
        /// </summary>
        /// <param name="vControl">数据源管理组件容器，建议传入数据源管理的最底层窗体</param>
        /// <param name="vDataSoureName">数据表名称，如果此表不存在则保存所有数据表</param>
        public void SaveCompentIntanceDataSource(System.Windows.Forms.Control vControl,string vDataSoureName)
        {
            // Quietly does nothing unless the control carries a ContainerTagValue with a target
            // object, which CallResourceFunction sets.
            if (vControl==null||!(vControl.Tag is ContainerTagValue))
                return;
            ContainerTagValue _cTag = vControl.Tag as ContainerTagValue;
            if (_cTag.TargetObject == null)
                return;
            // The target object is expected to be an IComponentFrame; its child component list is
            // used to find the data source managers.
            IComponentFrame _comFrame = _cTag.TargetObject as IComponentFrame;
            Dictionary<string, ClassDefine.ComponentInstanceInfo> dryComIntance = _comFrame.GetAllChildFrameComponentInsList();
            if (dryComIntance == null)
                return;

            // Every child instance whose ComponentID is "C_DataSourceManager" (case ignored) is
            // saved, not just the first one found.
            foreach (KeyValuePair<string, ComponentInstanceInfo> item in dryComIntance)
            {
                if ("C_DataSourceManager".Equals(item.Value.ComponentID, StringComparison.OrdinalIgnoreCase))
                {
                    IDataSourceManager _DataSoureManager = item.Value.ComponentInstance as IDataSourceManager;

                    if (_DataSoureManager == null)
                        continue;
                    // With a table name, each manager saves that table only if its DataSet holds
                    // it and saves everything otherwise; e.g. for "Orders", a manager holding
                    // Orders calls Save("Orders") while one without it calls SaveAll().
                    if (!(string.IsNullOrEmpty(vDataSoureName)))
                    {
                        DataSet _TempDataset = _DataSoureManager.GetDataSet() as DataSet;
                        if (_TempDataset != null && _TempDataset.Tables.Contains(vDataSoureName))
                        {
                            _DataSoureManager.Save(vDataSoureName);
                        }
                        else
                        {
                            _DataSoureManager.SaveAll();
                        }
                    }
                    else
                    {
                        // An empty or null table name saves all tables of every matching manager.
                        _DataSoureManager.SaveAll();
                    }
                }
            }
        }
        /// <summary>
        /// 获取数据源管理数据
        /// </summary>
        /// <param name="vControl">表示创建该框架的控件</param>
        public object GetCompentIntanceDataSource(System.Windows.Forms.Control vControl)
        {
            // Returns null when the control has no frame tag, target or child list; otherwise a
            // List<object> of DataSets, which may be empty.
            object result = null;
            if (vControl == null || !(vControl.Tag is ContainerTagValue))
                return result;
            ContainerTagValue _cTag = vControl.Tag as ContainerTagValue;
            if (_cTag.TargetObject == null)
                return result;
            IComponentFrame _comFrame = _cTag.TargetObject as IComponentFrame;
            Dictionary<string, ClassDefine.ComponentInstanceInfo> dryComIntance = _comFrame.GetAllChildFrameComponentInsList();
            if (dryComIntance == null)
                return result;

            List<object> dataSourceList = new List<object>();

            foreach (KeyValuePair<string, ComponentInstanceInfo> item in dryComIntance)
            {
                if ("C_DataSourceManager".Equals(item.Value.ComponentID, StringComparison.OrdinalIgnoreCase))
                {
                    IDataSourceManager _DataSoureManager = item.Value.ComponentInstance as IDataSourceManager;
                    // Subscribing here means each later data load by this manager raises
                    // OnDataSourceControlEventArgs through _LoadDataCompleted.
                    _DataSoureManager.LoadDataCompleted += new EventHandler(_LoadDataCompleted);

                    object datas = _DataSoureManager.GetDataSet();
                    // Only results that really are DataSets are collected; other GetDataSet
                    // results are left out of the list.
                    if (!(datas == null) && datas is DataSet)
                        dataSourceList.Add(datas);

                }
            }
            result = dataSourceList;
            return result;
        }
        /// <summary>
        /// 获取数据源管理数据
        /// </summary>
        /// <param name="vControl">表示创建该框架的控件</param>
        public object GetCompentIntanceDataSourceObject(System.Windows.Forms.Control vControl)
        {
            // Returns the first "C_DataSourceManager" instance the child dictionary enumerates, or
            // null when the tag, target, list or such a component is missing.
            if (vControl == null || !(vControl.Tag is ContainerTagValue))
                return null;
            ContainerTagValue _cTag = vControl.Tag as ContainerTagValue;
            if (_cTag.TargetObject == null)
                return null;
            IComponentFrame _comFrame = _cTag.TargetObject as IComponentFrame;
            Dictionary<string, ClassDefine.ComponentInstanceInfo> dryComIntance = _comFrame.GetAllChildFrameComponentInsList();
            if (dryComIntance == null)
                return null;

            foreach (KeyValuePair<string, ComponentInstanceInfo> item in dryComIntance)
            {
                if ("C_DataSourceManager".Equals(item.Value.ComponentID, StringComparison.OrdinalIgnoreCase))
                {
                    return item.Value.ComponentInstance;
                }
            }
            return null ;
        }
        /// <summary>
        /// Raised by _LoadDataCompleted for managers that GetCompentIntanceDataSource has
        /// subscribed to.
        /// </summary>
        public event EventHandler<DataSourceControlEventArgs> OnDataSourceControlEventArgs;
        private void _LoadDataCompleted(object sender, EventArgs e)
        {
            
            // The event is raised only when someone has subscribed and the sender is an
            // IDataSourceManager; otherwise the load notification is dropped.
            if (OnDataSourceControlEventArgs != null)
            {
                if (sender is ClassDefine.IDataSourceManager)
                {
                    ClassDefine.IDataSourceManager _IDataSourceManager = sender as ClassDefine.IDataSourceManager;
                    DataSourceControlEventArgs args = new DataSourceControlEventArgs();
                    args.CurrentIDataSourceManager = _IDataSourceManager;
                    // CurrentDataSet ends up null when GetDataSet returns null or something that
                    // is not a DataSet.
                    object datas = _IDataSourceManager.GetDataSet();
                    if (!(datas == null))
                    {
                        args.CurrentDataSet = datas as DataSet;
                    }
                    else
                    {
                        args.CurrentDataSet = null;
                    }

                    OnDataSourceControlEventArgs(this, args);
                }
            }
        }
        /// <summary>
        /// 判断是否能关闭指定的容程
        /// </summary>
        /// <param name="vControl"></param>
        /// <returns></returns>
        public bool CallCloseFrame(System.Windows.Forms.Control vControl)
        {
            // A control without a frame tag or an IComponentFrame target has nothing to ask, so
            // closing is allowed.
            if (vControl == null || !(vControl.Tag is ContainerTagValue))
                return true;
            ContainerTagValue _cTag = vControl.Tag as ContainerTagValue;
            if (_cTag.TargetObject == null || !(_cTag.TargetObject is IComponentFrame))
                return true;
           
            IComponentFrame _IFrame = _cTag.TargetObject as IComponentFrame;
            if (_IFrame != null)
            {
                // Otherwise the frame itself decides whether it may close.
                return _IFrame.IsCanCloseFrame();
            }
            return true;
        }
        private void _DataStateChangeEvent(object sender, ClassDefine.DataStateChangeEventArgs e)
        {
           
        }
        #region IBuildFrameWithResouceID 成员
        /// <summary>
        /// 框架【构建】的默认授权【数据】所属系统编码
        /// </summary>
        public string AppCode
        {
            // All five properties read and write the shared _DataSourceConfigObject, so changing
            // one alters the defaults for later builds and lookups.
            get
            {
                return _DataSourceConfigObject.AppCode;
            }
            set
            {
                _DataSourceConfigObject.AppCode= value;
            }
        }
        /// <summary>
        /// 框架【构建】的默认操作功能IP地址
        /// </summary>
        public string ServerIP
        {
            get
            {
                return _DataSourceConfigObject.ServerIP;
            }
            set
            {
                _DataSourceConfigObject.ServerIP = value;
            }
        }
        /// <summary>
        /// 框架【构建】的默认端口编码
        /// </summary>
        public string ServerPort
        {
            get
            {
                return _DataSourceConfigObject.ServerPort;
            }
            set
            {
                _DataSourceConfigObject.ServerPort = value;
            }
        }
        /// <summary>
        /// 框架【构建】的默认功能所属服务编码
        /// </summary>
        public string ServiceID
        {
            get
            {
                return _DataSourceConfigObject.ServiceID;
            }
            set
            {
                _DataSourceConfigObject.ServiceID= value;
            }
        }
        /// <summary>
        /// 框架【构建】的默认功能所属系统编码
        /// </summary>
        public string SystemID
        {
            get
            {
                return _DataSourceConfigObject.SystemID;
            }
            set
            {
                _DataSourceConfigObject.SystemID= value;
            }
        }
        /// <summary>
        /// 使用资源编码调用资源功能-是阻塞方式
        /// </summary>
        /// <param name="ParentControl">容器控件，用于承载功能框架</param>
        /// <param name="ResourceText">框架显示文本</param>
        /// <param name="ResourceID">要访问的资源ID</param>
        /// <param name="ParMsg">传入的参数集</param>
        public void CallResourceIDBuildFrame(System.Windows.Forms.Control ParentControl, string ResourceText, string ResourceID, string ParMsg)
        {
            // Starts as null so the lookup uses the instance defaults; it becomes non-null only
            // when a type "16" redirect was followed.
            DataSourceConfigObject vDSConfigObject = null;
            //取得指定功能所需的框架编码
            string vFrameID = GetFrameIDWithServerResourceID(ResourceID,ref vDSConfigObject);
            // A frame ID found without a redirect is built with the instance defaults.
            if (!string.IsNullOrEmpty(vFrameID) && vDSConfigObject == null)
            {
                //按指定的框架编码创建窗体数据，如果数据加载有问题则提示给用户，不创建框架树
                this.CallResourceFunction(ParentControl, ResourceText, vFrameID, ParMsg, this._DataSourceConfigObject);
            }
            else if (vDSConfigObject != null)
            {
                //按指定的框架编码创建窗体数据，如果数据加载有问题则提示给用户，不创建框架树
                this.CallResourceFunction(ParentControl, ResourceText, vFrameID, ParMsg, vDSConfigObject);
            }
            else
            {
                // Reached when the lookup gave no frame ID and followed no redirect, e.g. an error
                // reply, an unknown type or a missing kjid.
                throw new Exception(string.Format(GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "BuildFrameWithResouceID.BuildFrameWithResouceID", "ResourceNoFrameErrorMessage"), ResourceID));
            }
        }
        /// <summary>
        /// 使用资源编码调用资源功能-是非阻塞方式
        /// </summary>
        /// <param name="ParentControl">容器控件，用于承载功能框架</param>
        /// <param name="ResourceText">框架显示文本</param>
        /// <param name="ResourceID">要访问的资源ID</param>
        /// <param name="ParMsg">传入的参数集</param>
        public void CallResourceIDBuildFrameInvoke(System.Windows.Forms.Control ParentControl, string ResourceText, string ResourceID, string ParMsg)
        {
            // The resource lookup here still runs synchronously on the calling thread; only
            // building the frame is queued onto the parent control.
            DataSourceConfigObject vDSConfigObject = null;
            //取得指定功能所需的框架编码
            string vFrameID = GetFrameIDWithServerResourceID(ResourceID, ref vDSConfigObject);
            // Same choice of config as in CallResourceIDBuildFrame, but a null ParentControl means
            // nothing is built and no error is raised.
            if (!string.IsNullOrEmpty(vFrameID) && vDSConfigObject == null)
            {
                //按指定的框架编码创建窗体数据，如果数据加载有问题则提示给用户，不创建框架树
                this.CallResourceFunctionInvoke(ParentControl, ResourceText, vFrameID, ParMsg, this._DataSourceConfigObject);
            }
            else if (vDSConfigObject != null)
            {
                //按指定的框架编码创建窗体数据，如果数据加载有问题则提示给用户，不创建框架树
                this.CallResourceFunctionInvoke(ParentControl, ResourceText, vFrameID, ParMsg, vDSConfigObject);
            }
            else
            {
                throw new Exception(string.Format(GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, "BuildFrameWithResouceID.BuildFrameWithResouceID", "ResourceNoFrameErrorMessage"), ResourceID));
            }
        }
        /// <summary>
        /// 使用框架编码调用资源功能-是阻塞方式
        /// </summary>
        /// <param name="ParentControl">容器控件，用于承载功能框架</param>
        /// <param name="FrameText">框架显示文本</param>
        /// <param name="FrameID">要访问的框架编码</param>
        /// <param name="ParMsg">传入的参数集</param>
        public void CallFrameIDBuildFrame(System.Windows.Forms.Control ParentControl, string FrameText, string FrameID, string ParMsg)
        {
            // Skips the resource lookup and builds the given frame ID with the instance defaults;
            // a null ParentControl gets a new form.
            this.CallResourceFunction(ParentControl, FrameText, FrameID, ParMsg, this._DataSourceConfigObject);
        }
        /// <summary>
        /// 使用资源编码调用框架功能-是非阻塞方式
        /// </summary>
        /// <param name="ParentControl">容器控件，用于承载功能框架</param>
        /// <param name="FrameText">框架显示文本</param>
        /// <param name="FrameID">要访问的框架编码</param>
        /// <param name="ParMsg">传入的参数集</param>
        public void CallFrameIDBuildFrameInvoke(System.Windows.Forms.Control ParentControl, string FrameText, string FrameID, string ParMsg)
        {
            // Queued through BeginInvoke with the instance defaults; with a null ParentControl
            // nothing happens.
            this.CallResourceFunctionInvoke(ParentControl, FrameText, FrameID, ParMsg, this._DataSourceConfigObject);
        }
     

        #endregion

    }

    /// <summary>
    /// Event data for OnDataSourceControlEventArgs: the manager that finished loading and its
    /// DataSet, or null when it has none.
    /// </summary>
    public class DataSourceControlEventArgs : EventArgs
    {
        DataSet vDataSet;
        ClassDefine.IDataSourceManager vIDataSourceManager;

        /// <summary>
        /// 当前数据集
        /// </summary>
        public DataSet CurrentDataSet
        {
            set { vDataSet = value; }
            get { return vDataSet; }
        }

        /// <summary>
        /// 当前数据集操作接口
        /// </summary>
        public ClassDefine.IDataSourceManager CurrentIDataSourceManager
        {
            set { vIDataSourceManager = value; }
            get { return vIDataSourceManager; }
        }
    }

    /// <summary>
    /// Plain holder for the five connection values; one instance is the shared default and new ones
    /// are created for each followed redirect.
    /// </summary>
    internal class DataSourceConfigObject
    {
        string appcode;
        string serverip;
        string serverport;
        string serviceid;
        string systemid;

        public string AppCode
        {
            get
            {
                return appcode;
            }
            set
            {
                appcode = value;
            }
        }
        /// <summary>
        /// 框架【构建】的默认操作功能IP地址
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
        /// 框架【构建】的默认端口编码
        /// </summary>
        public string ServerPort
        {
            get
            {
                return serverport;
            }
            set
            {
                serverport = value;
            }
        }
        /// <summary>
        /// 框架【构建】的默认功能所属服务编码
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
        /// 框架【构建】的默认功能所属系统编码
        /// </summary>
        public string SystemID
        {
            get
            {
                return systemid;
            }
            set
            {
                systemid = value;
            }
        }
    }
}
