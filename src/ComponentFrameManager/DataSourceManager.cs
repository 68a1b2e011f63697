/*
 * Holds the named tables of one frame's data source. The first GetDataSet fetches each table from
 * the server into one DataSet, marks it unchanged and announces completion, and later calls return
 * that same DataSet. Save sends one table back and accepts its changes, and SaveAll repeats that
 * for every table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ClassDefine;
using DataCommunications;

namespace ComponentFrameManager
{
    /// <summary>
    /// 数据源管理组件（C_DataSourceManager）：从服务器加载框架的数据表并保存回服务器
    /// </summary>
    public class DataSourceManager : IDataSourceManager
    {
        List<string> vTableNames;
        string serverip;
        string serviceid;
        string port;
        DataSet vDataSet;

        /// <summary>
        /// 创建数据源管理组件
        /// </summary>
        /// <param name="vTableNames">要管理的数据表名称</param>
        /// <param name="ServerIP">服务器IP地址</param>
        /// <param name="ServiceID">服务编码</param>
        /// <param name="Port">服务器端口</param>
        public DataSourceManager(List<string> vTableNames, string ServerIP, string ServiceID, string Port)
        {
            this.vTableNames = vTableNames;
            serverip = ServerIP;
            serviceid = ServiceID;
            port = Port;
        }

        /// <summary>
        /// 数据加载完成事件
        /// </summary>
        public event EventHandler LoadDataCompleted;

        /// <summary>
        /// 取得数据集：首次调用时从服务器加载各数据表，并引发数据加载完成事件
        /// </summary>
        public object GetDataSet()
        {
            // The null check makes the load happen once; if a fetch throws, vDataSet stays null
            // and the next call tries again.
            if (vDataSet == null)
            {
                DataSet _DataSet = new DataSet();
                foreach (string TableName in vTableNames)
                    _DataSet.Tables.Add(DataCommunication.GetInstance().GetData(serverip, serviceid, port, TableName));
                // AcceptChanges makes the freshly read rows count as unchanged, so HasChanges
                // stays false until something is edited.
                _DataSet.AcceptChanges();
                vDataSet = _DataSet;
                if (LoadDataCompleted != null)
                    LoadDataCompleted(this, EventArgs.Empty);
            }
            return vDataSet;
        }

        /// <summary>
        /// 把指定的数据表保存到服务器
        /// </summary>
        /// <param name="vDataSoureName">数据表名称</param>
        public void Save(string vDataSoureName)
        {
            // The Tables indexer returns null for a name the DataSet does not hold.
            DataTable _Table = ((DataSet)GetDataSet()).Tables[vDataSoureName];
            DataCommunication.GetInstance().SaveData(serverip, serviceid, port, _Table);
            // Changes are accepted only after SaveData returns, so a save that throws leaves them
            // pending.
            _Table.AcceptChanges();
        }

        /// <summary>
        /// 把所有数据表保存到服务器
        /// </summary>
        public void SaveAll()
        {
            foreach (DataTable _Table in ((DataSet)GetDataSet()).Tables)
                Save(_Table.TableName);
        }
    }
}
