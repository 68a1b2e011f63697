/*
 * Opens the function behind a resource ID inside a new form. The builder first gets the server
 * address, port, service, system and application codes. It then builds the frame into the form,
 * and each data set the frame returns is listed table by table on the console before the form is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BuildFrameWithResouceID;

namespace OpenFrame
{
    /// <summary>
    /// 示例：宿主程序按资源ID在自己的窗口中打开一个功能，并列出其数据表
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            IBuildFrameWithResouceID _Build = new BuildFrameWithResouceID.BuildFrameWithResouceID();
            _Build.ServerIP = "127.0.0.1";
            _Build.ServerPort = "9080";
            _Build.ServiceID = "CRM";
            _Build.SystemID = "1";
            _Build.AppCode = "CRM";
            // The first command-line argument picks the resource, and R001 is used when none is
            // given.
            string ResourceID = args.Length > 0 ? args[0] : "R001";
            Form _Form = new Form();
            _Build.CallResourceIDBuildFrame(_Form, ResourceID, ResourceID, "");
            foreach (DataSet _DataSet in (List<object>)_Build.GetCompentIntanceDataSource(_Form))
            {
                foreach (DataTable _Table in _DataSet.Tables)
                    Console.WriteLine("{0}: {1} rows", _Table.TableName, _Table.Rows.Count);
            }
            Application.Run(_Form);
        }
    }
}
