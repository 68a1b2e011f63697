/*
 * Drives the frame builder the way a host does, against a throwaway copy of the sample server
 * folder. The constructor copies the Server folder beside the test binaries into a fresh temp
 * directory, points DataCommunication at it and sets the connection values. Dispose deletes the
 * copy, so saves made in one test never reach another. The tests cover opening by resource ID and
 * by frame ID, a resource on another server, a null parent, error messages, the Invoke variants,
 * data loading with its event, and saving before close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClassDefine;
using DataCommunications;
using Global;
using Xunit;

namespace BuildFrameWithResouceID.Tests
{
    /// <summary>
    /// 以宿主程序的方式调用BuildFrameWithResouceID，服务器内容为示例服务器目录的临时副本
    /// </summary>
    public class BuildFrameWithResouceIDTests : IDisposable
    {
        const string ClassName = "BuildFrameWithResouceID.BuildFrameWithResouceID";
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own GUID-named
        /// folder.
        /// </summary>
        readonly string vRootPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        readonly IBuildFrameWithResouceID vBuild = new BuildFrameWithResouceID();
        readonly Form vForm = new Form();

        public BuildFrameWithResouceIDTests()
        {
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Server");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string target = vRootPath + file.Substring(source.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // RootPath is static, so this redirection applies to every DataCommunication call in
            // the process.
            DataCommunication.RootPath = vRootPath;
            vBuild.ServerIP = "127.0.0.1";
            vBuild.ServerPort = "9080";
            vBuild.ServiceID = "CRM";
            vBuild.SystemID = "1";
            vBuild.AppCode = "CRM";
        }

        public void Dispose()
        {
            vForm.Dispose();
            Directory.Delete(vRootPath, true);
        }

        [Fact]
        public void ResourceIDBuildsItsFrameIntoTheParent()
        {
            // R001 resolves to frame F001 on the default server, and the frame's Label with text
            // 客户资料 is added to the form.
            vBuild.CallResourceIDBuildFrame(vForm, "客户", "R001", "");

            ContainerTagValue tag = Assert.IsType<ContainerTagValue>(vForm.Tag);
            Assert.Equal(new[] { "F001", "127.0.0.1", "9080" }, new[] { tag.TargetID, tag.ServerIP, tag.Port });
            Assert.Contains(vForm.Controls.Cast<Control>(), c => c is Label && c.Text == "客户资料");
        }

        [Fact]
        public void DistributedResourceBuildsWithTheOtherServersSettings()
        {
            // R002 points at a frame elsewhere, so the tag records service HR, port 9081 and
            // system 2 from the resource, while the app code stays the caller's CRM.
            vBuild.CallResourceIDBuildFrame(vForm, "员工", "R002", "");

            ContainerTagValue tag = (ContainerTagValue)vForm.Tag;
            Assert.Equal(new[] { "F100", "HR", "9081", "2", "CRM" }, new[] { tag.TargetID, tag.ServiceID, tag.Port, tag.XTID, tag.App_code });
            Assert.Contains(vForm.Controls.Cast<Control>(), c => c.Text == "员工资料");
        }

        [Fact]
        public void NullParentOpensANewWindowHoldingTheFrame()
        {
            // With no parent a new window is created, titled with the given name and sized 600 by
            // 800, and it carries the tag itself.
            vBuild.CallResourceIDBuildFrame(null, "新窗口", "R001", "");

            Form window = Application.OpenForms.Cast<Form>().Single(f => f.Text == "新窗口");
            // The window is disposed before the checks, and its Size and Tag can still be read
            // afterwards.
            window.Dispose();
            Assert.Equal(new System.Drawing.Size(600, 800), window.Size);
            Assert.Equal("F001", ((ContainerTagValue)window.Tag).TargetID);
        }

        [Fact]
        public void ResourceWithoutFrameAndUnknownFrameGiveTheirMessages()
        {
            // R999 has no frame, so the message is the localized text with the resource ID filled
            // in as {0}.
            Exception noFrame = Assert.Throws<Exception>(() => vBuild.CallResourceIDBuildFrame(vForm, "", "R999", ""));
            Assert.Equal(string.Format(GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, ClassName, "ResourceNoFrameErrorMessage"), "R999"), noFrame.Message);

            // F999 is missing on the server, so the message starts with the frame ID, the
            // parameter string and the server's ERROR text filled in.
            Exception failed = Assert.Throws<Exception>(() => vBuild.CallFrameIDBuildFrame(vForm, "", "F999", "p=1"));
            string expected = GlobalResource.GetResourceValue(GlobalCulture.CurrentCulture, ClassName, "FailCallFrameParameterErrorMessage");
            Assert.StartsWith(string.Format(expected, "F999", "p=1", "ERROR"), failed.Message);
        }

        [Fact]
        public void FrameIDBuildsTheFrame()
        {
            vBuild.CallFrameIDBuildFrame(vForm, "客户", "F001", "");

            Assert.Equal("F001", ((ContainerTagValue)vForm.Tag).TargetID);
            Assert.Contains(vForm.Controls.Cast<Control>(), c => c.Text == "客户资料");
        }

        [Fact]
        public void InvokeVariantsBuildOnceTheQueuedCallRuns()
        {
            Form other = new Form();
            // The forms are shown so they have window handles. The Invoke variants do not build at
            // once: Tag is still null after both calls and is set only when DoEvents runs the
            // pending messages.
            vForm.Show();
            other.Show();
            vBuild.CallResourceIDBuildFrameInvoke(vForm, "客户", "R001", "");
            vBuild.CallFrameIDBuildFrameInvoke(other, "员工", "F001", "");
            Assert.Null(vForm.Tag);
            Application.DoEvents();
            other.Dispose();

            Assert.Equal("F001", ((ContainerTagValue)vForm.Tag).TargetID);
            Assert.Equal("F001", ((ContainerTagValue)other.Tag).TargetID);
        }

        [Fact]
        public void DataSourceIsLoadedAndAnnounced()
        {
            vBuild.CallResourceIDBuildFrame(vForm, "客户", "R001", "");
            DataSourceControlEventArgs raised = null;
            // The handler is attached after the build but before any data is requested, so the
            // first load raises it here.
            vBuild.OnDataSourceControlEventArgs += (sender, e) => raised = e;

            // Single asserts that the frame has exactly one data source; its customer table holds
            // 3 rows in the sample data.
            DataSet data = (DataSet)Assert.Single((List<object>)vBuild.GetCompentIntanceDataSource(vForm));

            Assert.Equal(3, data.Tables["customer"].Rows.Count);
            Assert.Same(data, raised.CurrentDataSet);
            Assert.Same(raised.CurrentIDataSourceManager, ((BuildFrameWithResouceID)vBuild).GetCompentIntanceDataSourceObject(vForm));
        }

        [Fact]
        public void SaveStoresChangesAndLetsTheFrameClose()
        {
            BuildFrameWithResouceID build = (BuildFrameWithResouceID)vBuild;
            // A bare control with no tag may close.
            Assert.True(build.CallCloseFrame(new Control()));
            build.CallResourceIDBuildFrame(vForm, "客户", "R001", "");
            Assert.True(build.CallCloseFrame(vForm));
            DataTable customer = ((DataSet)((List<object>)build.GetCompentIntanceDataSource(vForm))[0]).Tables["customer"];
            string file = Path.Combine(vRootPath, "127.0.0.1_9080", "CRM", "data", "customer.xml");

            // Editing a row makes HasChanges true, which blocks closing until the table is saved.
            customer.Rows[0]["name"] = "张三丰";
            Assert.False(build.CallCloseFrame(vForm));
            build.SaveCompentIntanceDataSource(vForm, "customer");
            Assert.True(build.CallCloseFrame(vForm));
            Assert.Equal("张三丰", ReadFirstName(file));

            customer.Rows[0]["name"] = "张无忌";
            // Saving under an unknown table name still stores the pending edit, as the file read
            // afterwards and the allowed close show.
            build.SaveCompentIntanceDataSource(vForm, "nosuchtable");
            Assert.True(build.CallCloseFrame(vForm));
            Assert.Equal("张无忌", ReadFirstName(file));

            // The frame's dsCustomer entry is swapped for a manager whose data set is null. Saving
            // then reaches SaveAll, and because no DataSet is reported the frame may close.
            UnloadedDataSourceManager unloaded = new UnloadedDataSourceManager();
            ((IComponentFrame)((ContainerTagValue)vForm.Tag).TargetObject).GetAllChildFrameComponentInsList()["dsCustomer"].ComponentInstance = unloaded;
            build.SaveCompentIntanceDataSource(vForm, "customer");
            Assert.True(unloaded.SavedAll);
            Assert.True(build.CallCloseFrame(vForm));
        }

        static string ReadFirstName(string file)
        {
            // Reads the file as SaveData wrote it, schema included, and returns the first row's
            // name.
            DataTable table = new DataTable();
            table.ReadXml(file);
            return (string)table.Rows[0]["name"];
        }

        /// <summary>
        /// 数据集尚未加载的数据源管理组件
        /// </summary>
        class UnloadedDataSourceManager : IDataSourceManager
        {
            /// <summary>
            /// SaveAll sets this so the test can see that path was taken.
            /// </summary>
            public bool SavedAll;

            /// <summary>
            /// The accessors drop handlers, so subscribing has no effect.
            /// </summary>
            public event EventHandler LoadDataCompleted
            {
                add
                {
                }
                remove
                {
                }
            }

            public object GetDataSet()
            {
                // A null data set stands for data not yet loaded.
                return null;
            }

            public void Save(string vDataSoureName)
            {
            }

            public void SaveAll()
            {
                SavedAll = true;
            }
        }
    }
}
