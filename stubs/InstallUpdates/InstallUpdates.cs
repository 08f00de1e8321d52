/*
 * Stands in for InstallUpdates.exe, the maker's update installer that the Updates window
 * (Updates.cs, "Install now") and the main window's "Click to install updates" button start from
 * the program folder without arguments. It reads liteUpdates.xml, which CheckForUpdates writes into
 * the updates folder, and copies each downloaded FilePath over its UpdatePath. Only targets inside
 * the folder this program runs from are written. When all files are in place the updates folder is
 * removed, so the same updates are not installed twice.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace WelteVan.Lite.InstallUpdates
{
	internal static class Program
	{
		[STAThread]
		private static int Main()
		{
			// The same folder CheckForUpdates downloads into.
			string updatesFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "authorPOINT Lite");
			string installFolder = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			try
			{
				string listPath = Path.Combine(updatesFolder, "liteUpdates.xml");
				if (!File.Exists(listPath))
				{
					MessageBox.Show("There are no downloaded updates to install.", "Install Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return 1;
				}
				XmlDocument updatesList = new XmlDocument();
				updatesList.Load(listPath);
				int installed = 0;
				foreach (XmlNode fileNode in updatesList.SelectNodes("/Files/FilePath"))
				{
					// Each FilePath is followed by the UpdatePath it replaces.
					XmlNode updateNode = fileNode.NextSibling;
					while (updateNode != null && updateNode.Name != "UpdatePath")
					{
						updateNode = updateNode.NextSibling;
					}
					if (updateNode == null)
					{
						throw new InvalidDataException("No UpdatePath follows " + fileNode.InnerText);
					}
					string source = ToLocalPath(fileNode.InnerText);
					string target = Path.GetFullPath(ToLocalPath(updateNode.InnerText));
					if (!target.StartsWith(installFolder, StringComparison.OrdinalIgnoreCase))
					{
						throw new InvalidDataException("Update path is outside the program folder: " + target);
					}
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					// The old file is removed first, so a running program keeps the copy it loaded.
					if (File.Exists(target))
					{
						File.Delete(target);
					}
					File.Copy(source, target);
					installed++;
				}
				Directory.Delete(updatesFolder, true);
				MessageBox.Show(installed + " updated file(s) installed. Restart the program to use them.", "Install Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return 0;
			}
			catch (Exception ex)
			{
				MessageBox.Show("The updates could not be installed.\r\n" + ex.Message, "Install Updates", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return 2;
			}
		}

		// liteUpdates.xml is written with '\' separators.
		private static string ToLocalPath(string path)
		{
			return path.Trim().Replace('\\', Path.DirectorySeparatorChar);
		}
	}
}
