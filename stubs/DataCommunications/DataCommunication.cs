// 应用服务器的替身：应用服务器在此无法获得，本类代替它，
// 把该服务器的内容（资源、框架定义、数据表）存放在本地目录 RootPath 下，
// 每个服务器一个目录：<ServerIP>_<Port>/<ServiceID>/{resource,frame,data}/。
using System;
using System.Data;
using System.IO;

namespace DataCommunications
{
    /// <summary>
    /// 与应用服务器的通讯（本地目录替身）
    /// </summary>
    public class DataCommunication
    {
        static readonly DataCommunication instance = new DataCommunication();
        static string rootpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Server");

        /// <summary>
        /// 存放各服务器内容的目录，默认为程序目录下的Server
        /// </summary>
        public static string RootPath
        {
            get
            {
                return rootpath;
            }
            set
            {
                rootpath = value;
            }
        }

        /// <summary>
        /// 取得共用的通讯实例
        /// </summary>
        public static DataCommunication GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 取得资源定义（XML），找不到时返回以“ERROR”开头的文本
        /// </summary>
        public string GetResource(string ServerIP, string ServiceID, string Port, string ResourceID, string AppCode)
        {
            return ReadText(ServerIP, ServiceID, Port, "resource", ResourceID);
        }

        /// <summary>
        /// 取得框架定义（XML），找不到时返回以“ERROR”开头的文本
        /// </summary>
        public string GetFrame(string ServerIP, string ServiceID, string Port, string FrameID, string AppCode)
        {
            return ReadText(ServerIP, ServiceID, Port, "frame", FrameID);
        }

        /// <summary>
        /// 取得数据表
        /// </summary>
        public DataTable GetData(string ServerIP, string ServiceID, string Port, string TableName)
        {
            DataTable table = new DataTable();
            table.ReadXml(ServerFile(ServerIP, ServiceID, Port, "data", TableName));
            return table;
        }

        /// <summary>
        /// 保存数据表（连同其结构）
        /// </summary>
        public void SaveData(string ServerIP, string ServiceID, string Port, DataTable Table)
        {
            Table.WriteXml(ServerFile(ServerIP, ServiceID, Port, "data", Table.TableName), XmlWriteMode.WriteSchema);
        }

        private string ServerFile(string ServerIP, string ServiceID, string Port, string Folder, string Name)
        {
            return Path.Combine(RootPath, ServerIP + "_" + Port, ServiceID, Folder, Name + ".xml");
        }

        private string ReadText(string ServerIP, string ServiceID, string Port, string Folder, string Name)
        {
            string file = ServerFile(ServerIP, ServiceID, Port, Folder, Name);
            if (!File.Exists(file))
                return string.Format("ERROR: 服务器{0}:{1}/{2}上找不到{3}/{4}", ServerIP, Port, ServiceID, Folder, Name);
            return File.ReadAllText(file);
        }
    }
}
