using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests.Fixtures
{
    /// <summary>
    /// Runs stubs/UploadSite/start.sh (start the upload site's stand-in and its FTP server, or
    /// "stop") with the given arguments and returns what it printed; it must succeed.
    /// </summary>
    public static class UploadSiteScript
    {
        public static string Run(string arguments)
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "stubs", "UploadSite", "start.sh")))
                repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            ProcessStartInfo info = new ProcessStartInfo("bash", "'" + Path.Combine(repo, "stubs", "UploadSite", "start.sh") + "' " + arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process start = Process.Start(info))
            {
                string output = start.StandardOutput.ReadToEnd();
                start.WaitForExit();
                Assert.True(start.ExitCode == 0, output);
                return output;
            }
        }
    }
}
