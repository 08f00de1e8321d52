// Tests of Help > Check for Updates: the check and download against the upload site's stand-in
// (stubs/UploadSite, serving an update list and its patch files), then the version rule and the
// check that keeps update files inside their folders.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Tests.Fixtures;
using WelteVan.Lite;
using Xunit;

namespace Tests
{
    public class UpdatesTests : IDisposable
    {
        readonly string home = Path.Combine(Path.GetTempPath(), "updates-tests-" + Guid.NewGuid().ToString("N"));
        readonly string oldHome = Environment.GetEnvironmentVariable("HOME");
        readonly string oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public UpdatesTests()
        {
            Directory.CreateDirectory(home);
            // The updates folder is under LocalApplicationData, which Mono reads from XDG_DATA_HOME.
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("HOME", oldHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldDataHome);
            Directory.Delete(home, true);
        }

        string UpdatesFolder => Path.Combine(home, ".local", "share", "authorPOINT Lite");

        [Fact]
        public void CheckAndDownloadFetchTheFilesOfANewerPatch()
        {
            string site = Path.Combine(home, "site"), patch = Path.Combine(site, "Downloads", "aplite", "updates", "1.0.1.1226");
            Directory.CreateDirectory(Path.Combine(patch, "Help"));
            File.WriteAllText(Path.Combine(patch, "notes.txt"), "new notes");
            File.WriteAllText(Path.Combine(patch, "Help", "help.txt"), "new help");
            string server = StartSite(site);
            try
            {
                File.WriteAllText(Path.Combine(site, "Downloads", "aplite", "updates", "aPLiteUpdates.xml"),
                    UpdateList(server + "/Downloads/aplite/updates/", "1.0.1.1226", "1.0.0.1226"));
                SetUpdatesUrl(server + "/Downloads/aplite/updates/aPLiteUpdates.xml");
                using (Updates updates = new Updates())
                {
                    // As the automatic check at start: the window stays hidden unless updates are found
                    // (and a failed check closes it instead of waiting on a message box).
                    updates.SetCommonFields = new Common();
                    updates.OpenHiddenMode = true;
                    updates.Show();
                    Assert.Equal(FormWindowState.Normal, updates.WindowState);
                    Assert.Contains("Patch 1.0.1.1226", Find<TextBox>(updates, "listofUpdatesTextBox").Text);
                    Find<Button>(updates, "downloadUpdatesButton").PerformClick();
                    Assert.True(Find<Panel>(updates, "downloadCompletePanel").Visible);
                }
                Assert.Equal("new notes", File.ReadAllText(Path.Combine(UpdatesFolder, "1.0.1.1226", "notes.txt")));
                Assert.Equal("new help", File.ReadAllText(Path.Combine(UpdatesFolder, "1.0.1.1226", "Help", "help.txt")));
                // What InstallUpdates.exe is given: each downloaded file, then the program file it replaces.
                XmlDocument list = new XmlDocument();
                list.Load(Path.Combine(UpdatesFolder, "liteUpdates.xml"));
                Assert.Equal(new[] { new Common().ProductInstallPath + @"\notes.txt", new Common().ProductInstallPath + @"\Help\help.txt" },
                    list.SelectNodes("/Files/UpdatePath").Cast<XmlNode>().Select(n => n.InnerText));
            }
            finally
            {
                UploadSiteScript.Run("stop --dir '" + Path.Combine(home, "uploadsite") + "'");
            }
        }

        // Patches are listed newest first; the program is 1.0.0.1226 (fourth part MMYY).
        [Theory]
        [InlineData("0.9.0.0127", "latest")]               // older major version
        [InlineData("2.0.0.0126", "new")]                  // newer major version
        [InlineData("1.0.0.0127", "available")]            // later year
        [InlineData("1.0.0.1225", "latest")]               // earlier year
        [InlineData("1.0.0.1126", "latest")]               // same year, earlier month
        [InlineData("1.0.1.1226", "available")]            // same month, higher build
        [InlineData("1.0.0.1226", "latest")]               // this version
        [InlineData("1.0.1.1226,1.0.0.1226", "available")] // a newer patch before this version's
        public void TheVersionRuleComparesEachPatchWithTheProgramsVersion(string productVersions, string state)
        {
            Assert.Equal(new[] { state, "" }, Check(UpdateList("http://127.0.0.1:1/", productVersions.Split(','))));
        }

        [Theory]
        [InlineData(@"Help\help.txt", "")]
        [InlineData(@"..\..\help.txt", "Update file path is outside its folder.")]
        public void UpdateFilesMustStayInsideTheirFolders(string filePath, string error)
        {
            string list = UpdateList("http://127.0.0.1:1/", "1.0.1.1226").Replace(@"<FilePath>Help\help.txt", "<FilePath>" + filePath);
            Assert.Equal(error, Check(list)[1]);
        }

        // Cancel during a download asks once: Yes stops it and closes the window with no error,
        // No lets it go on in the open window until it completes.
        [Theory]
        [InlineData("Yes", true, false)]
        [InlineData("No", false, true)]
        public void CancelDuringADownloadAsksOnceAndFollowsTheAnswer(string answer, bool closed, bool completed)
        {
            string listPath = Path.Combine(home, "aPLiteUpdates.xml");
            File.WriteAllText(listPath, UpdateList(StartSlowServer(20, 50) + "/", "1.0.1.1226"));
            SetUpdatesUrl(listPath);
            System.Collections.Generic.List<string> asked = new System.Collections.Generic.List<string>();
            bool cancelled = false;
            using (Updates updates = new Updates())
            using (Timer user = new Timer { Interval = 100 })
            {
                updates.SetCommonFields = new Common();
                user.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal && form.Visible);
                    if (box != null)
                    {
                        asked.Add(box.Text);
                        box.Controls.OfType<Button>().First(b => box.Text != "Updates being downloaded!" || b.Text.Replace("&", "") == answer).PerformClick();
                    }
                    else if (!cancelled)
                    {
                        // Clicked after this tick, so the timer answers the question it asks.
                        cancelled = true;
                        updates.BeginInvoke(new MethodInvoker(Find<Button>(updates, "cancelDownloadButton").PerformClick));
                    }
                };
                updates.Show();
                user.Start();
                Find<Button>(updates, "downloadUpdatesButton").PerformClick();
                user.Stop();
                Assert.Equal(new[] { "Updates being downloaded!" }, asked);
                Assert.Equal(closed, updates.IsDisposed);
                Assert.Equal(completed, !updates.IsDisposed && Find<Panel>(updates, "downloadCompletePanel").Visible);
            }
        }

        // An HTTP server that sends any file as `bytes` bytes, one each `delay` ms; gives its address.
        static string StartSlowServer(int bytes, int delay)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new System.Threading.Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new System.Threading.Thread(() =>
                    {
                        try
                        {
                            using (client)
                            {
                                NetworkStream stream = client.GetStream();
                                StreamReader request = new StreamReader(stream);
                                while (request.ReadLine() != "") { }
                                byte[] head = System.Text.Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + bytes + "\r\n\r\n");
                                stream.Write(head, 0, head.Length);
                                for (int i = 0; i < bytes; i++)
                                {
                                    System.Threading.Thread.Sleep(delay);
                                    stream.WriteByte((byte)'x');
                                }
                            }
                        }
                        catch (Exception) { }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        // An update list as the server gives it (indented), one patch per product version, each
        // patch with two files served from <baseUrl><product version>/.
        static string UpdateList(string baseUrl, params string[] productVersions)
        {
            string patches = "";
            foreach (string version in productVersions)
            {
                patches += "  <Patch ProductVersion=\"" + version + "\" version=\"" + version + "\">\n" +
                    "    <Date>2026-12-01</Date>\n    <Patch_Desc>Patch " + version + "\n</Patch_Desc>\n    <Files count=\"2\">\n" +
                    "      <File>\n        <FilePath>notes.txt</FilePath>\n        <FileDownloadPath>" + baseUrl + version + "/notes.txt</FileDownloadPath>\n      </File>\n" +
                    "      <File>\n        <FilePath>Help\\help.txt</FilePath>\n        <FileDownloadPath>" + baseUrl + version + "/Help/help.txt</FileDownloadPath>\n      </File>\n" +
                    "    </Files>\n  </Patch>\n";
            }
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Patches>\n" + patches + "</Patches>\n";
        }

        // Runs the check as the window does when it opens; gives the state it found and its error.
        string[] Check(string updateList)
        {
            string listPath = Path.Combine(home, "aPLiteUpdates.xml");
            File.WriteAllText(listPath, updateList);
            SetUpdatesUrl(listPath);
            using (Updates updates = new Updates())
            {
                updates.SetCommonFields = new Common();
                updates.StartChecking();
                object check = typeof(Updates).GetField("checkforUpdatesObject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(updates);
                return new[] { "UpdatesAvailable", "ErrorString" }.Select(p => (string)check.GetType().GetProperty(p).GetValue(check)).ToArray();
            }
        }

        // The setting UpdatesUrl of aPLite.exe.config, changed for this run.
        static void SetUpdatesUrl(string url)
        {
            Type settings = typeof(Updates).Assembly.GetType("WelteVan.Lite.Properties.Settings");
            object instance = settings.GetProperty("Default").GetValue(null);
            settings.GetProperty("Item", typeof(object), new[] { typeof(string) }).SetValue(instance, url, new object[] { "UpdatesUrl" });
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        // Starts the upload site's stand-in on a free port, serving staticDir; gives its address.
        string StartSite(string staticDir)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string output = UploadSiteScript.Run("--web " + port + " --dir '" + Path.Combine(home, "uploadsite") + "' --static '" + staticDir + "'");
            return Regex.Match(output, @"URL=(http://[^/]+)/").Groups[1].Value;
        }
    }
}
