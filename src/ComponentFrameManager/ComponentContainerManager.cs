/*
 * Builds a function frame into a container control from an XML definition and keeps track of the
 * components it creates. The connection properties must be set first. Init then loads the
 * definition from a per-frame cache file if one exists, and otherwise from the server, writing it
 * to that cache. BuildComponentFrame walks the frame/component elements, making a
 * DataSourceManager for data-source entries and a top-docked Windows Forms control for the rest.
 * Every component is stored under its id attribute in one dictionary, which
 * GetAllChildFrameComponentInsList hands out and IsCanCloseFrame scans for unsaved data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ClassDefine;
using DataCommunications;

namespace ComponentFrameManager
{
    /// <summary>
    /// 功能框架的组件容器管理：按框架定义把组件构建到容器控件中
    /// </summary>
    public class ComponentContainerManager : IComponentFrame
    {
        Control vContainerControl;
        XmlDocument vFrameXmlDoc;
        /// <summary>
        /// Keys are the component elements' id attributes. The same dictionary instance is handed
        /// to callers, so entries they replace are what IsCanCloseFrame later checks.
        /// </summary>
        Dictionary<string, ComponentInstanceInfo> vComponentInsList = new Dictionary<string, ComponentInstanceInfo>();
        string frameid;
        string serverip;
        string serviceid;
        string port;
        string xtid;
        string appcode;
        bool istoplevelframe;
        bool ishavepurviewcontrol;

        /// <summary>
        /// 创建框架的组件容器管理
        /// </summary>
        /// <param name="vContainerControl">承载框架的容器控件</param>
        public ComponentContainerManager(Control vContainerControl)
        {
            this.vContainerControl = vContainerControl;
        }

        /// <summary>
        /// 框架编码
        /// </summary>
        public string FrameID
        {
            get
            {
                return frameid;
            }
            set
            {
                frameid = value;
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
        /// 是否为顶层框架
        /// </summary>
        public bool IsTopLevelFrame
        {
            get
            {
                return istoplevelframe;
            }
            set
            {
                istoplevelframe = value;
            }
        }
        /// <summary>
        /// 是否受权限控制
        /// </summary>
        public bool IsHavePurviewControl
        {
            get
            {
                return ishavepurviewcontrol;
            }
            set
            {
                ishavepurviewcontrol = value;
            }
        }

        /// <summary>
        /// 加载框架定义：本地缓存文件不存在时向服务器索取并存入缓存
        /// </summary>
        /// <param name="FrmXMLPath">框架定义缓存目录</param>
        /// <param name="FrameID">框架编码</param>
        /// <param name="Parmsg">传入的参数集</param>
        public void Init(string FrmXMLPath, string FrameID, string Parmsg)
        {
            // The path is joined by plain concatenation, so FrmXMLPath needs a trailing separator:
            // the folder text C:\FrameMode and F001 give C:\FrameModeF001.xml.
            string FrmXmlFile = FrmXMLPath + FrameID + ".xml";
            string _FrameXml;
            // Once a definition is cached, later calls read the file and do not ask the server, so
            // a changed definition on the server is not seen while the file remains.
            if (File.Exists(FrmXmlFile))
            {
                _FrameXml = File.ReadAllText(FrmXmlFile);
            }
            else
            {
                // The server call uses ServerIP, ServiceID, Port and AppCode, so these must be set
                // before Init.
                _FrameXml = DataCommunication.GetInstance().GetFrame(ServerIP, ServiceID, Port, FrameID, AppCode);
                // The server reports failure as text starting with ERROR, in any case; that text
                // becomes the exception message and nothing is cached.
                if (_FrameXml.StartsWith("ERROR", StringComparison.OrdinalIgnoreCase))
                    throw new Exception(_FrameXml);
                Directory.CreateDirectory(FrmXMLPath);
                File.WriteAllText(FrmXmlFile, _FrameXml);
            }
            vFrameXmlDoc = new XmlDocument();
            vFrameXmlDoc.LoadXml(_FrameXml);
        }

        /// <summary>
        /// 按框架定义构建各组件：“C_DataSourceManager”为数据源管理组件，其余为Windows窗体控件
        /// </summary>
        public void BuildComponentFrame()
        {
            // Init must run first, because while vFrameXmlDoc is null this line throws
            // NullReferenceException; the root element must be named frame for the path to match.
            foreach (XmlElement ComponentNode in vFrameXmlDoc.SelectNodes("frame/component"))
            {
                ComponentInstanceInfo _Info = new ComponentInstanceInfo();
                _Info.ComponentID = ComponentNode.GetAttribute("componentid");
                if ("C_DataSourceManager".Equals(_Info.ComponentID, StringComparison.OrdinalIgnoreCase))
                {
                    List<string> TableNames = new List<string>();
                    foreach (XmlElement TableNode in ComponentNode.SelectNodes("table"))
                        TableNames.Add(TableNode.GetAttribute("name"));
                    // The manager gets this frame's server, service and port but not XTID or
                    // AppCode, and it fetches no data until GetDataSet is first called.
                    _Info.ComponentInstance = new DataSourceManager(TableNames, ServerIP, ServiceID, Port);
                }
                else
                {
                    // The component ID is taken as a class name in the Windows Forms assembly, so
                    // Label creates System.Windows.Forms.Label. GetType with true throws for an
                    // unknown name, a non-Control type fails the cast, and CreateInstance needs a
                    // public parameterless constructor.
                    Control _Control = (Control)Activator.CreateInstance(typeof(Control).Assembly.GetType("System.Windows.Forms." + _Info.ComponentID, true));
                    _Control.Text = ComponentNode.GetAttribute("text");
                    _Control.Dock = DockStyle.Top;
                    vContainerControl.Controls.Add(_Control);
                    _Info.ComponentInstance = _Control;
                }
                // The indexer lets a later component with the same id replace the earlier entry
                // instead of throwing, while the replaced control stays in the container; a
                // missing id attribute gives the key "".
                vComponentInsList[ComponentNode.GetAttribute("id")] = _Info;
            }
        }

        /// <summary>
        /// 取得框架下所有组件实例，键为组件在框架中的ID
        /// </summary>
        public Dictionary<string, ComponentInstanceInfo> GetAllChildFrameComponentInsList()
        {
            return vComponentInsList;
        }

        /// <summary>
        /// 判断框架是否能关闭：有数据源的数据未保存时不能关闭
        /// </summary>
        public bool IsCanCloseFrame()
        {
            foreach (ComponentInstanceInfo _Info in vComponentInsList.Values)
            {
                // For a DataSourceManager, GetDataSet loads its tables from the server if that has
                // not happened yet and raises LoadDataCompleted. A null or non-DataSet result
                // counts as nothing to save, and HasChanges covers rows added, edited or deleted
                // since the last AcceptChanges.
                IDataSourceManager _DataSoureManager = _Info.ComponentInstance as IDataSourceManager;
                if (_DataSoureManager != null && _DataSoureManager.GetDataSet() is System.Data.DataSet _DataSet && _DataSet.HasChanges())
                    return false;
            }
            // An empty frame, or one whose data sources are all unchanged, may close.
            return true;
        }
    }
}
