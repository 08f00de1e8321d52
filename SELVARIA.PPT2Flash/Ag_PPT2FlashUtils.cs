/*
 * Declares the COM event interface for slide progress and a helper that appends a published index
 * page's path to a text file in the Flash Player trust folder under the user's application data,
 * skipping paths already listed.
 */
using System;
using System.IO;

namespace SELVARIA.PPT2Flash
{
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]

	public interface iSlideEvents
	{
		/// <summary>
		/// Method names must match the class's event names for COM clients to receive them.
		/// </summary>
		void SlideProcessedEvent(double currentslide, double totalslides);
		void SlideFlashCreatedEvent(double currentslide, double totalslides);
	}
	internal class Utility
	{
		internal Utility()
		{}
		/// <summary>
		/// All errors are swallowed, so publishing never fails because this entry could not be
		/// written.
		/// </summary>
		internal void PutGlobalSettingsEntryForFlash(string presentationPath)
		{
			String path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Macromedia\\Flash Player\\#Security\\FlashPlayerTrust";
			System.IO.StreamWriter streamWrite = null;
			System.IO.FileStream fileWrite = null;
			StreamReader tempReader = null;
			try
			{
				if(!Directory.Exists(path))
					Directory.CreateDirectory(path);
				string filePath = path + "\\authorpoint.txt";
				fileWrite = new System.IO.FileStream(filePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite,System.IO.FileShare.ReadWrite);
				tempReader = new StreamReader(fileWrite);
				// The existing contents are read first, then the file is reopened for appending.
				string tempContent = tempReader.ReadToEnd();
				tempReader.Close();
				tempReader = null;
				fileWrite.Close();
				fileWrite = null;
				fileWrite = new System.IO.FileStream(filePath, System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
				// A path listed as a whole line counts as present, and each new entry is
				// written after a blank line.
				if(Array.IndexOf(tempContent.Split(new char[] {'\r', '\n'}), presentationPath) < 0)
				{
					streamWrite = new System.IO.StreamWriter(fileWrite);
					streamWrite.WriteLine("\r\n" + presentationPath);
					streamWrite.Flush();
					streamWrite.Close();
					streamWrite = null;
				}
			}
			catch
			{
			}
			finally
			{
				if(tempReader != null)
				{
					tempReader.Close();
					tempReader = null;
				}
				if(streamWrite != null)
				{
					streamWrite.Close();
					streamWrite = null;
				}
				if(fileWrite != null)
				{
					fileWrite.Close();
					fileWrite = null;
				}
			}
		}
	}
}
