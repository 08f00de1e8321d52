using System;
using WelteVan;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Net;
using System.IO;

namespace WelteVan.Lite
{
	/*
		Variables	Purpose
updatesObject	Updates Object is necessary to call invoke the click event of the buttons. Accessing the Updates buttons directly was not possible.
filesinCurrentPatch	Stores the number of files in the current patch being downloaded
installationPath	Stores the authorPOINT Lite installation path
filesinCurrentPatchArraylist	ArrayList that stores the number of files in the patch being downloaded.
patchDescriptionArraylist, patchDateArraylist	ArrayList that stores the description and date of the patches being downloaded
tempDirectory	Stores the local application data path where new updates are downloaded
filesDownloadArraylist	ArrayList that stores the files to be downloaded from the server.
filesUpdateArrayList	ArrayList that stores the path to replace the downloaded files.
updateLite	Boolean that indicates whether the Lite files have to be updated.
	
	*/
			
		//This class is used to check for updates and the downloads the packages
	internal class CheckForUpdates
	{
		private string installationPath = "";
		private string patchDescription = "";
		private string patchDate = "";
		private string tempDirectory = "";
		private bool updateLite = false;
		private string errorMessage = "";
		private string fileDownloading = "";
		private bool isDownload = false;
		private string productVersion = "";

		private ArrayList patchDescriptionArraylist = new System.Collections.ArrayList();
		private ArrayList patchDateArraylist = new System.Collections.ArrayList();
		private ArrayList filesinCurrentPatchArraylist = new System.Collections.ArrayList();
		private ArrayList filesDownloadArraylist = new System.Collections.ArrayList();
		private ArrayList filesUpdateArraylist = new System.Collections.ArrayList();
		
		private string updateStatus = "";
		private Updates updatesObject = null;
		private int filesinCurrentPatch;

		public event ReadUpdatesComplete updatesReadComplete;

		public string UpdatesAvailable
		{
			get
			{
				return updateStatus;
			}
		}

		public string ErrorString
		{
			get
			{
				return errorMessage;
			}
		}

		public string ProductVersion
		{
			set
			{
				productVersion = value;
			}
		}

		public string InstallPath
		{
			set
			{
				installationPath = value;
			}

		}

		public ArrayList PatchDescArraylist
		{
			get
			{
				return patchDescriptionArraylist;
			}

		}

		public bool isDownloading
		{
			set
			{
				isDownload = value;
			}			
		}

		public CheckForUpdates(Updates accessCalledObject)
		{
			updatesObject = accessCalledObject;
			
		}

	public string ChkUpdates(bool downloadUpdates)
	{
		
			try
			{
				//Sets the temp folder where the update files are stored
				if(!downloadUpdates)
				{
					tempDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\authorPOINT Lite";
					if (Directory.Exists(tempDirectory))
					{
					//If directory exists deletes all the files in that folder 
						try
						{
							Directory.Delete(tempDirectory, true);
							Directory.CreateDirectory(tempDirectory);
						}
						catch(Exception)
						{
						}
					}
					else
					{
						Directory.CreateDirectory(tempDirectory);
					}
					filesDownloadArraylist.Clear();
				
					ReadXML();
					updatesReadComplete();

							
				}
				else
				{
					int intsetFiles = 0;
					int chkFilesinCurrentPatch = 0;
					for(int intdownloadFiles = 0; intdownloadFiles <= filesDownloadArraylist.Count -1; intdownloadFiles++)
					{
						patchDescription = patchDescriptionArraylist[intsetFiles].ToString();
						filesinCurrentPatch = Convert.ToInt32(filesinCurrentPatchArraylist[intsetFiles]);
						
						if(downloadUpdates)
						{
							if(!isDownload)
							{
								fileDownloading = filesDownloadArraylist[intdownloadFiles].ToString();
								updatesObject.Invoke(updatesObject.updateProgressObject, new object[]{"downloadProgressBar",Math.Min(100, (int)(((double)(intdownloadFiles+1) / filesDownloadArraylist.Count ) * 100)).ToString()});
								DownloadFile(filesDownloadArraylist[intdownloadFiles].ToString(), filesUpdateArraylist[intdownloadFiles].ToString());
							}
							else
							{
								return null;
							}
						}
						//Check if all the files in the current patch have beend downloaded
						chkFilesinCurrentPatch++;
						if(chkFilesinCurrentPatch ==  Convert.ToInt32(filesinCurrentPatchArraylist[intsetFiles]))
						{
							chkFilesinCurrentPatch=0;
						}
						
						
					}
					
				}
				return null;
				
			}
			catch(Exception ex)
			{
				errorMessage = ex.Message;
				return null;
				
			}
		}
		
		private void ReadXML()
		{
			string productPatchFolder= "";
			bool updatepatch = false;

			XmlTextReader myXMLreader = null;
			XmlTextWriter myXMLwriter = null;

		try
		{
			updateStatus = "latest";
			//This path is provided by the server where the xml file that contains the list of patches and the files in a patch is stored
			myXMLreader = new System.Xml.XmlTextReader(Properties.Settings.Default.UpdatesUrl);
			myXMLreader.DtdProcessing = System.Xml.DtdProcessing.Ignore;

			//Create an xml file that will store all the updates available
			myXMLwriter= new System.Xml.XmlTextWriter(tempDirectory + @"\liteUpdates.xml", System.Text.Encoding.UTF8);
			myXMLwriter.Formatting = System.Xml.Formatting.Indented;
			myXMLwriter.WriteStartDocument();
			myXMLwriter.WriteStartElement("Files");
			patchDescription = "No new updates available";
			//read until it comes to an end
			while (myXMLreader.Read())
			{
				System.Xml.XmlNodeType nType = myXMLreader.NodeType;
				if(nType == System.Xml.XmlNodeType.Element)
				{
					//check if the node indicates a patch
					if(myXMLreader.Name.ToString() == "Patch")
					{
						
						updatepatch = false;
						productPatchFolder = "";						
						string[] proddetailsArray = productVersion.Split(new char[]{'.'});
						string[] updateprodDetailsArray = myXMLreader.GetAttribute("ProductVersion").Split(new char[]{'.'});

						if(Convert.ToInt32(proddetailsArray[0]) > Convert.ToInt32(updateprodDetailsArray[0]))
						{
							
							updateStatus = "latest";
							break;
						}
						else if(Convert.ToInt32(proddetailsArray[0]) < Convert.ToInt32(updateprodDetailsArray[0]))
						{
							if(updateStatus != "available")
								updateStatus = "new";
							break;
						}
						else if(Convert.ToInt32(proddetailsArray[1]) > Convert.ToInt32(updateprodDetailsArray[1]))	//checking for version difference
						{
							
							updateStatus = "latest";
							break;
						}
						else
						{
							string availableMonth ="";
							string availableYear ="";
	
							if(proddetailsArray[3].Length == 3)
							{
								availableMonth = proddetailsArray[3].Substring(0, 1).Trim();
								availableYear = proddetailsArray[3].Substring(1).Trim();
							}
							else
							{
								availableMonth = proddetailsArray[3].Substring(0, 2).Trim();
								availableYear = proddetailsArray[3].Substring(2).Trim();
							}

							string currentproductMonth="";
							string currentproductYear="";
							currentproductMonth = updateprodDetailsArray[3].Substring(0, 2).Trim();
							currentproductYear = updateprodDetailsArray[3].Substring(2).Trim();

							if(Convert.ToInt32(currentproductYear) > Convert.ToInt32(availableYear))
							{
								updateStatus = "available";
							}
							else if(Convert.ToInt32(currentproductYear) == Convert.ToInt32(availableYear))
							{
								if(Convert.ToInt32(currentproductMonth) > Convert.ToInt32(availableMonth))
								{
									updateStatus = "available";
								}
								else if(Convert.ToInt32(currentproductMonth) == Convert.ToInt32(availableMonth))
								{
									if(Convert.ToInt32(updateprodDetailsArray[2]) > Convert.ToInt32(proddetailsArray[2]))
									{
										updateStatus = "available";
									}
									else
									{
										updateStatus = "latest";
										break;

									}
								}
								else
								{
									updateStatus = "latest";
									break;

								}
							}
							else
							{
								updateStatus = "latest";
								break;

							}
						}
						productPatchFolder = "\\" + myXMLreader.GetAttribute("version") + "\\";
						updatepatch = true;
						
						myXMLwriter.WriteElementString("PatchVersion", myXMLreader.GetAttribute("version"));
						myXMLwriter.WriteElementString("ProductVersion", myXMLreader.GetAttribute("ProductVersion"));
					}
					else
					{
						if(updatepatch)
						{
							if(myXMLreader.Name.ToString() == "Date")
							{
								patchDateArraylist.Add(myXMLreader.ReadElementString());
								patchDate = patchDateArraylist[patchDateArraylist.Count - 1].ToString();					
							}
							else if(myXMLreader.Name.ToString() == "Patch_Desc")
							{
								patchDescriptionArraylist.Add(myXMLreader.ReadElementString());
								patchDescription = patchDescriptionArraylist[patchDescriptionArraylist.Count - 1].ToString();
							}
							else if(myXMLreader.Name.ToString() == "Files")
							{
								filesinCurrentPatchArraylist.Add(myXMLreader.GetAttribute("count"));
							}
							else if(myXMLreader.Name.ToString() == "FilePath")
							{
									updateLite = true;
									string filepath;

									filepath = myXMLreader.ReadString();
									if(!IsWithinFolder(tempDirectory, tempDirectory + productPatchFolder + filepath) || !IsWithinFolder(installationPath + @"\", installationPath + @"\" + filepath))
									{
										throw new InvalidDataException("Update file path is outside its folder.");
									}
									filesUpdateArraylist.Add(tempDirectory + productPatchFolder + filepath);
									myXMLwriter.WriteElementString("FilePath", tempDirectory + productPatchFolder + filepath);
									myXMLwriter.WriteElementString("UpdatePath", installationPath + @"\" + filepath);
								
							}
							else if(myXMLreader.Name.ToString() == "FileDownloadPath")
							{
									filesDownloadArraylist.Add(myXMLreader.ReadElementString());
							}
							
						}
					}

				}
				
			}
			// An older patch listed after a newer one ends the list; the newer one is still to install.
			if(updateLite)
				updateStatus = "available";
			myXMLwriter.WriteEndElement();
			myXMLwriter.WriteEndDocument();
			myXMLwriter.Close();
			myXMLwriter = null;
			myXMLreader.Close();
			myXMLreader = null;
					
		}
		catch(Exception)
		{
			throw;
		}
	}
	private static bool IsWithinFolder(string baseFolder, string path)
	{
		string fullBase = Path.GetFullPath(baseFolder);
		if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
		{
			fullBase += Path.DirectorySeparatorChar;
		}
		return Path.GetFullPath(path).StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
	}

	private bool DownloadFile(string SourceFile, string DestinationFile)
	{
		WebClient webFileDownload = new WebClient();
		if (!Directory.Exists(DestinationFile.Substring(0, DestinationFile.LastIndexOf("\\"))))
		{
			Directory.CreateDirectory(DestinationFile.Substring(0, DestinationFile.LastIndexOf('\\')));
		}

		webFileDownload.DownloadFile(SourceFile, DestinationFile);
		return true;

		
		}

	public delegate void ReadUpdatesComplete();

		
	}
}
