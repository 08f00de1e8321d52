/*
 * Converts a presentation into one Flash movie per slide in two stages. A converter assembly,
 * picked from the registered Office version, is loaded by reflection, configured through its
 * properties and run on a copy of the presentation in a Tmp folder; it writes an intermediate XML
 * tree and reports progress through an event. The parseXML publisher then turns that XML into swf
 * files, and its per-slide event copies each movie, the thumbnails and search.xml into the output
 * folder while recording frame counts that later patch SlidesInfo.xml. Fields such as filePath,
 * hasNarrations, hasRehearseTimings and framesPerSlideArray carry results between these steps, so
 * ConvertPowerPointToFlash must call them in its fixed order.
 */
using System;
using System.Xml;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using WelteVan.APException;
using WelteVan.CM.Rebuild;
using WelteVan.CM.Rebuild.Flash;
using System.Reflection;

namespace SELVARIA.PPT2Flash
{
	/// <summary>
	/// Exposed to COM with a dual class interface; iSlideEvents is named as the event source, so
	/// COM clients sink SlideProcessedEvent and SlideFlashCreatedEvent by matching method names.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual), ComSourceInterfacesAttribute(typeof(iSlideEvents))]
	public class PowerPointToFlash
	{
		/// <summary>
		/// One "slide-frames" string per slide that produced frames, e.g. "3-120"; recreated for
		/// each Flash conversion just before publishing and read back by EditInfoXML.
		/// </summary>
		ArrayList framesPerSlideArray;
		/// <summary>
		/// Both flags are set from the intermediate web XML by GetNarrationsAndTimingsInfo;
		/// hasNarrations is also forced false when narrations are excluded.
		/// </summary>
		private bool hasNarrations = false;
		private bool hasRehearseTimings = false;
		private bool createGlobalSettingsEntry = false;
		private string appPath = "";
		/// <summary>
		/// Holds the registry version string first, then the path of the converter DLL chosen from
		/// it.
		/// </summary>
		private string activePPT2XMLVersion = "";
		/// <summary>
		/// Full type name that ProcessPowerPoint instantiates from the converter DLL.
		/// </summary>
		private string ppt2xmlNameSpace = "";
		private double slideCount = 0;
		AuthorPointException excepObject = null;
		/// <summary>
		/// Output folder of the current Flash conversion, kept for SaveTempFiles and the per-slide
		/// copy handler.
		/// </summary>
		private string OutPutLocation ="";
		/// <summary>
		/// Intermediate XML path read back from the converter after ConvertPPT2XML; the per-slide
		/// swf files are looked for in its folder.
		/// </summary>
		private string filePath = "";
		private string ppt2XMLWebFilePath = "";
		private string searchXMLPath = "";
		private string presentationFilePath = "";
		/// <summary>
		/// Presentation file name without extension; the converter's working folder under the
		/// output location has this name and is moved or deleted when a conversion ends.
		/// </summary>
		private string outputFolderName = "";
		private string logFilePath = "";
		private string conversionReportPath = "";
		/// <summary>
		/// Defaults to true and has only a private setter, so every Flash conversion ends by moving
		/// the working folder to BackUp.
		/// </summary>
		private bool saveTempFiles = true;
		/// <summary>
		/// Passed to the converter either as the thumbnail request of an image-only run or as its
		/// MultipleThimbnailsForAStream property.
		/// </summary>
		private Hashtable thumbNailInfo;
		private bool extractHyperLink = false;
        private bool embedImagesAsEMF = false;
		private bool extractMedia = false;
        private int setImageQuality = 100;
        private bool setResolutionForSlide = false;
        private string setDecimalCharacter = ".";

		public PowerPointToFlash()
		{
		}

		private bool SaveTemporaryFiles
		{
			set{saveTempFiles = value;}
		}

		public Hashtable ThumbNailInfo
		{
			set{thumbNailInfo = value;}
		}

		public bool HasNarrations
		{
			get{return hasNarrations;}
		}

		public bool HasRehearseTimings
		{
			get{return hasRehearseTimings;}
		}

		public string PresentationFilePath
		{
			get{return presentationFilePath;}
		}

		public bool SetGlobalSettingForFlash
		{
			set{createGlobalSettingsEntry = value;}
		}

		public string LogFilePath
		{
			set{logFilePath = value;}
		}

		public string ConversionReportPath
		{
			set{conversionReportPath = value;}
		}

		public bool ExtractHyperLink
		{
			set{extractHyperLink = value;}
		}

        public bool EmbedImagesAsEMF
        {
            set { embedImagesAsEMF = value; }
        }

		public bool ExtractMedia
		{
			set{extractMedia = value;}
		}

        public int SetImageQuality
        {
            set { setImageQuality = value; }
        }

        public string SetDecimalCharacter
        {
            set { setDecimalCharacter = value; }
        }

        public bool SetResolutionForSlide
        {
            set { setResolutionForSlide = value; }
        }

		/// <summary>
		/// Both events are raised without a null check inside empty catch blocks, so a missing
		/// subscriber or a failing handler never stops a conversion.
		/// </summary>
		public delegate void SlideProcessed(double currentslide, double totalslides);
		public event SlideProcessed SlideProcessedEvent;

		public delegate void SlideFlashCreated(double currentslide, double totalslides);
		public event SlideFlashCreated SlideFlashCreatedEvent;

		//used for generating thumbnails
		public bool ConvertPowerPointToImages(
			string sourceFilePath,
			Hashtable htThumbnails,
			string thumbnailsFolder)
		{
			try
			{
				// Without a set log path the log goes next to the source, e.g. "C:\d\x.ppt" gives
				// "C:\d\conversionlog.txt".
				if (logFilePath.Length < 1)
					logFilePath = sourceFilePath.Substring(0, sourceFilePath.LastIndexOfAny(new char[] { '\\', '/' })) + "\\conversionlog.txt";
				excepObject = new AuthorPointException();
				excepObject.SetLogFilePath = logFilePath;
				if (appPath.Length < 1)
				{
					appPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
				}
				this.thumbNailInfo = htThumbnails;
				// Only the source, the folder and the final flag matter here; the true flag makes
				// ProcessPowerPoint call the converter's thumbnail method instead of a full
				// conversion.
				ProcessPowerPoint(sourceFilePath, thumbnailsFolder,false, false, 0, 0,false, true);
				return true;
			}
			catch(System.Threading.ThreadAbortException ex)
			{
				// Every failure is written to the log with its full text and reported to the
				// caller only through the false return.
				excepObject.Description = ex.ToString();
				excepObject.WriteLog(logFilePath,"");
				return false;
            }
			catch(System.Reflection.TargetInvocationException ex)
			{
				excepObject.Description = ex.ToString();
				excepObject.WriteLog(logFilePath,"");
				return false;
            }
			catch(Exception ex)
			{
				excepObject.Description = ex.ToString();
				excepObject.WriteLog(logFilePath,"");
				return false;
			}
		}

		public bool ConvertPowerPointToFlash(string powerPointFileName,
			string outputLocation,
			SlideNavigationSettings SNSValue,
			bool extractSlideThumbnails,
			int slideThumbnailsWidth,
			int slideThumbnailsHeight,
			bool UseRehearseTimings,
			int FrameRate,
			AudioQualitySettings audioQualitySettings,
			bool CreateSlidesInfoXML,
			bool UseRelativePathForSlidesXML)
		{
			try
			{	
				excepObject = new AuthorPointException();
				// extractMedia is passed to ConvertPPT2XML, so excluding narrations also stops
				// media extraction.
				if(audioQualitySettings == AudioQualitySettings.ExcludeNarrations)
					this.extractMedia = false;
				else
					this.extractMedia = true;
				//Delete if any temp files present in the directory
				DeleteFiles(true, outputLocation);
                // The DeleteFiles call above clears the previous run's Tmp, working folder, BackUp
                // and index files; this call then creates Tmp with a copy of the presentation and
                // sets outputFolderName and the default log and report paths, which is why the log
                // path is handed to excepObject only afterwards.
                InitializeDirectories(false, outputLocation, powerPointFileName);
				excepObject.SetLogFilePath = logFilePath;
				OutPutLocation = outputLocation;
				ProcessPowerPoint(powerPointFileName, outputLocation, UseRehearseTimings, 
					extractSlideThumbnails,slideThumbnailsWidth, slideThumbnailsHeight,CreateSlidesInfoXML, false);
				// Created right before publishing because the per-slide handler appends to it
				// during PublishFlash.
				framesPerSlideArray = new ArrayList();
				this.PublishFlash(outputLocation, SNSValue, UseRehearseTimings, FrameRate, audioQualitySettings, UseRelativePathForSlidesXML);
				if(CreateSlidesInfoXML)
					this.EditInfoXML(outputLocation + "\\SlidesInfo.xml", FrameRate.ToString());
				// Runs only after a successful publish: copies the index page and movie into the
				// output and records the page path through Utility.
				InitializeDirectories(true, outputLocation, powerPointFileName);
				return true;
			}
			catch(System.Threading.ThreadAbortException ex)
			{
				excepObject.Description = ex.ToString();
				excepObject.WriteLog(this.logFilePath,"");
				return (false);
			}
			catch(System.Reflection.TargetInvocationException ex)
			{
				excepObject.Description = ex.ToString();
				excepObject.WriteLog(this.logFilePath,"");
				return (false);
			}
			catch(Exception ex)
			{
				excepObject.Description = ex.ToString();
				excepObject.WriteLog(this.logFilePath,"");
				return (false);
			}
			finally
			{
				// Runs on success and failure alike: the working folder is first moved to BackUp,
				// then Tmp and any working folder still present are removed.
				if(saveTempFiles)
					SaveTempFiles();
				DeleteFiles(false, outputLocation);
			}
		}

		private void SaveTempFiles()
		{
			try
			{
				// A previous BackUp is removed first because Directory.Move fails when the target
				// already exists.
				if(Directory.Exists(OutPutLocation+"\\BackUp"))
					Directory.Delete(OutPutLocation+"\\BackUp", true);
				Directory.Move((OutPutLocation + "\\" + outputFolderName), (OutPutLocation+"\\BackUp"));
			}
			catch(Exception ex)
			{
				if(excepObject != null)
				{
					excepObject.Description = ex.ToString();
					if(ex.InnerException != null)
						excepObject.Description += "Inner Exception-" + ex.InnerException.ToString();
					ex = null;
					// Failures are only logged, so the finally block in ConvertPowerPointToFlash
					// still reaches DeleteFiles.
					excepObject.WriteLog(logFilePath,"save files");
				}
			}
		}

		/// <summary>
		/// Removes Tmp and the working folder, once its name is known; with allFiles it also removes
		/// BackUp and the copied index files. Any error is swallowed and the remaining deletions are
		/// skipped.
		/// </summary>
		private void DeleteFiles(bool allFiles, string outputLocation)
		{
			try
			{
				if(Directory.Exists(outputLocation+"\\Tmp"))
					Directory.Delete(outputLocation+"\\Tmp", true);
				if(outputFolderName.Length > 0 && Directory.Exists(outputLocation + "\\" + outputFolderName))
					Directory.Delete((outputLocation + "\\" + outputFolderName), true);
				if(allFiles)
				{
					if(Directory.Exists(outputLocation+"\\BackUp"))
						Directory.Delete(outputLocation+"\\BackUp", true);
					if(File.Exists(outputLocation+"\\Index.swf"))
						File.Delete(outputLocation+"\\Index.swf");
					if(File.Exists((outputLocation + "\\Index.html"))) 
						File.Delete((outputLocation + "\\Index.html"));
				}
			}
			catch
			{}
		}

        /// <summary>
        /// With copyIndexFiles it publishes the index files; otherwise it prepares the output
        /// folder, the Tmp copy and default paths. appPath is resolved the same way as in
        /// ConvertPowerPointToImages.
        /// </summary>
        private void InitializeDirectories(bool copyIndexFiles, string outputLocation, string powerPointFileName)
		{
			if(appPath.Length < 1)
			{
				appPath = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
			}
			if(copyIndexFiles)
			{
				try
				{
					// File.Copy here does not overwrite, so it relies on DeleteFiles(true) having
					// removed earlier index files.
					File.Copy(appPath + "\\Index.swf", outputLocation+"\\Index.swf");
					File.Copy(appPath + "\\Index.html", outputLocation + "\\Index.html");
					this.presentationFilePath = (outputLocation + "\\Index.html");
					Utility globalSettingObj = new Utility();
					globalSettingObj.PutGlobalSettingsEntryForFlash(this.presentationFilePath);
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
			else
			{
				try
				{
					if(!Directory.Exists(outputLocation))
						Directory.CreateDirectory(outputLocation);
					// The presentation is copied into Tmp under its own file name, e.g.
					// "C:\d\Deck.ppt" becomes "<output>\Tmp\Deck.ppt".
					String dummyFilePath = outputLocation + "\\Tmp\\" + powerPointFileName.Substring(powerPointFileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
					Directory.CreateDirectory(outputLocation + "\\Tmp");

					this.outputFolderName = powerPointFileName.Substring(powerPointFileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
					// Removes the extension text: "Deck.ppt" becomes "Deck". Replace drops every
					// occurrence of that text, and a name with no dot makes Substring throw.
					this.outputFolderName = this.outputFolderName.Replace(this.outputFolderName.Substring(this.outputFolderName.LastIndexOf(".")), "");

					File.Copy(powerPointFileName, dummyFilePath, true);
					//log and report paths are optional, so default them to the output location
					if(logFilePath.Length < 1)
						logFilePath = outputLocation + "\\conversionlog.txt";
					if(conversionReportPath.Length < 1)
						conversionReportPath = outputLocation + "\\conversionreport.txt";
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
		}

		/// <summary>
		/// Reads the current version under HKLM SOFTWARE\Classes\PowerPoint.Application\CurVer and
		/// parses the part after its last dot as a base-10 number; 9 selects the Office_9
		/// converter, any other number the Office_10 one. Both results are stored in fields and
		/// logged.
		/// </summary>
		private string GetActivePPT2XMLVersion()
		{
			try
			{
				// Any missing key in the chain yields null and a NullReferenceException, which is
				// logged and rethrown below.
				this.activePPT2XMLVersion = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Classes").OpenSubKey("PowerPoint.Application")
					.OpenSubKey("CurVer").GetValue("").ToString();
				excepObject.WriteLog(logFilePath,activePPT2XMLVersion);
				if(Convert.ToInt32(this.activePPT2XMLVersion.Substring(this.activePPT2XMLVersion.LastIndexOf(".")+ 1), 10) == 9)
				{
					activePPT2XMLVersion = appPath + "\\Office_9\\AG_APPTX9.dll";
					ppt2xmlNameSpace = "WelteVan.CM.Rebuild.Flash.PPT2XML9.PPT2XMLConversion";
				}
				else
				{
					activePPT2XMLVersion = appPath + "\\Office_10\\AG_APPTXXP.dll";
					ppt2xmlNameSpace = "WelteVan.CM.Rebuild.Flash.PPT2XMLXP.PPT2XMLConversion";
				}
				excepObject.WriteLog(logFilePath,activePPT2XMLVersion);
				return activePPT2XMLVersion;
			}
			catch(Exception err)
			{
				excepObject.Description = err.ToString();
				excepObject.WriteLog(logFilePath, activePPT2XMLVersion);
				throw err;
			}
		}

		/// <summary>
		/// Loads the chosen converter DLL, creates its type and either renders thumbnails or
		/// configures and runs the full conversion, then reads narration and timing flags.
		/// Properties are set by name through reflection, so each name must exist on the converter
		/// type or GetProperty returns null and SetValue throws.
		/// </summary>
		private void ProcessPowerPoint(string powerPointFileName, 
			string outputLocation,
			bool UseRehearseTimings,
			bool extractSlideJpegs,
			int slideThumbnailsWidth,
			int slideThumbnailsHeight,
            bool CreateInfoXML,
			bool convertToImages)
		{
			try
			{
				GetActivePPT2XMLVersion();
				// A missing DLL file is logged and raised as an installation error instead of
				// failing in LoadFrom.
				if(File.Exists(activePPT2XMLVersion))
				{
					string fileName = activePPT2XMLVersion.Substring(activePPT2XMLVersion.LastIndexOf("\\") + 1);
					fileName = fileName.Substring(0, fileName.LastIndexOf("."));
					Assembly componentAssembly;
					Type componentType;
					object myTargetObject;
					// With the system's separators, so the converter's own folder is where its
					// dependencies are looked for.
					componentAssembly = System.Reflection.Assembly.LoadFrom(activePPT2XMLVersion.Replace('\\', Path.DirectorySeparatorChar));
					componentType = componentAssembly.GetType(ppt2xmlNameSpace);

					myTargetObject = System.Activator.CreateInstance(componentType);
					
					if(convertToImages)
					{
						//call the createslidethumbnail method
						MethodInfo methodInvokation = componentType.GetMethod("CreateThumbnailsForAStreamWithoutConversion");
						
						// Argument order must match the thumbnail method's parameters: source
						// file, thumbnail table, output folder.
						object[] callMethArg = new object[] {powerPointFileName,  thumbNailInfo, outputLocation};

						methodInvokation.Invoke(myTargetObject, callMethArg);
					}
					else
					{
						System.Reflection.EventInfo slideChanged = componentType.GetEvent("slideChangeEvent");
						// The handler is bound by method name; the event's delegate type must
						// accept (object, object) for CreateDelegate to succeed.
						slideChanged.AddEventHandler(myTargetObject , Delegate.CreateDelegate(slideChanged.EventHandlerType, this, "OnRaiseEventHandle"));

						PropertyInfo setAttrTemp = componentType.GetProperty("PPTFilePath");
						setAttrTemp.SetValue(myTargetObject, powerPointFileName.Trim(), null);

						setAttrTemp = componentType.GetProperty("PPT2XMLPath");
						setAttrTemp.SetValue(myTargetObject, outputLocation, null);

						setAttrTemp = componentType.GetProperty("ExtractHyperlinkLinks");
						setAttrTemp.SetValue(myTargetObject, this.extractHyperLink, null);

                        setAttrTemp = componentType.GetProperty("EmbedImagesAsEMF");
                        setAttrTemp.SetValue(myTargetObject, this.embedImagesAsEMF, null);

						// fileName is the DLL name without extension; for the Office_9 converter
						// "AG_APPTX9" lowercases to "ag_apptx9", so no SlidesInfo.xml is requested
						// and no thumbnail table is passed.
						if(fileName.Length > 0 && fileName.ToLower().Trim() == "ag_apptx9")
							CreateInfoXML = false;
						else
						{
							setAttrTemp = componentType.GetProperty("MultipleThimbnailsForAStream");
							setAttrTemp.SetValue(myTargetObject, thumbNailInfo, null);
						}

						if(extractSlideJpegs)
						{
							try
							{
								// The Images folder is emptied by deleting and recreating it so
								// old slide images never mix with new ones.
								if(Directory.Exists(outputLocation + "\\Images\\"))
									Directory.Delete(outputLocation + "\\Images\\", true);
								Directory.CreateDirectory(outputLocation + "\\Images\\");
								setAttrTemp = componentType.GetProperty("SlideJpegPath");
								setAttrTemp.SetValue(myTargetObject, outputLocation + "\\Images\\" , null);
							}
							catch(System.Exception expObj)
							{
								excepObject.Description = "Unable to access thumbnails Path " + outputLocation + "\\Images\\" + expObj.ToString();
								throw new Exception(expObj.Message);
							}

                            // Height and width are public fields on the converter, so they are set
                            // through GetField instead of GetProperty.
                            FieldInfo setField = componentType.GetField("SlideJpegHeight");
                            setField.SetValue(myTargetObject, slideThumbnailsHeight);
                            setField = componentType.GetField("SlideJpegWidth");
                            setField.SetValue(myTargetObject, slideThumbnailsWidth);
					
						}
                        if(CreateInfoXML == true)
                        {
                            try
                            {
                                setAttrTemp = componentType.GetProperty("InfoXMLPath");
                                setAttrTemp.SetValue(myTargetObject, outputLocation + "\\SlidesInfo.xml", null);
                            }
                            catch (System.Exception expObj)
                            {
                                excepObject.Description = "Unable to access InfoXMLPath Path " + outputLocation + "\\SlidesInfo.xml" + expObj.ToString();
                                excepObject.WriteLog(logFilePath, "");
                                throw new Exception(expObj.Message);
                            }
                       }
                        setAttrTemp = componentType.GetProperty("LogFilePath");
                        setAttrTemp.SetValue(myTargetObject, this.logFilePath, null);
                        setAttrTemp = componentType.GetProperty("ConversionReportFilePath");
                        setAttrTemp.SetValue(myTargetObject, this.conversionReportPath, null);

						MethodInfo methodInvokation = componentType.GetMethod("ConvertPPT2XML");

						object[] callMethArg = new object[] {extractMedia};

						// The single argument tells the converter whether to extract media;
						// exceptions from inside it arrive as TargetInvocationException.
						methodInvokation.Invoke(myTargetObject, callMethArg);

						setAttrTemp = componentType.GetProperty("PPT2XMLPath");
						// The converter may change PPT2XMLPath during conversion, so the final
						// value is read back; PublishFlash and the slide handler rely on filePath.
						filePath = setAttrTemp.GetValue(myTargetObject, null).ToString();

						setAttrTemp = componentType.GetProperty("XMLWebFilePath");
						ppt2XMLWebFilePath = setAttrTemp.GetValue(myTargetObject, null).ToString();

						setAttrTemp = componentType.GetProperty("SearchTextXMLPath");
						searchXMLPath = setAttrTemp.GetValue(myTargetObject, null).ToString();
					}
				}
				else
				{
					excepObject.Description = "PowerPoint to Flash dll not installed properly. Contact your product vendor";
					excepObject.WriteLog(logFilePath,"");
					throw new Exception("PowerPoint to Flash dll not installed properly. Contact your product vendor");
				}
				// Runs in both branches; after an image-only run the web XML path is usually empty
				// or stale, and a missing file leaves the flags unchanged.
				GetNarrationsAndTimingsInfo(outputLocation);
			}
			catch(System.Threading.ThreadAbortException thEx)
			{
				// Thread aborts and reflection failures keep their type; every other exception is
				// rewrapped carrying only its message.
				throw thEx;
			}
			catch(System.Reflection.TargetInvocationException invEx)
			{
				throw invEx;
			}
			catch(WelteVan.APException.AuthorPointException apError)
			{
				throw new Exception(apError.Message);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
			
		/// <summary>
		/// Relays converter progress; the event argument type is unknown at compile time, so
		/// PresentSlide and TotalSlides are read by reflection.
		/// </summary>
		private void OnRaiseEventHandle(object sender, object e)
		{
			Type t = e.GetType();
			PropertyInfo pInfo = t.GetProperty("PresentSlide");
			PropertyInfo cInfo = t.GetProperty("TotalSlides");
			try
			{
				// The values are formatted and reparsed as base-10 integers, e.g. "7" gives 7.0; a
				// missing property makes pInfo null and is rethrown as a plain exception.
				double pSlide = Convert.ToInt32(pInfo.GetValue(e, null).ToString(), 10);
				double cSlide = Convert.ToInt32(cInfo.GetValue(e, null).ToString(), 10);
					
				this.slideCount = cSlide;
				try
				{
					SlideProcessedEvent(pSlide, cSlide);
				}
				catch{}
			}
			catch(Exception err)
			{
				throw new Exception(err.Message);
			}
			finally
			{
				t = null;
			}
		}

		/// <summary>
		/// Configures a parseXML publisher from the conversion flags and runs it on the
		/// intermediate XML at filePath; InitializeXML drives the per-slide handler for each slide
		/// it publishes.
		/// </summary>
		private void PublishFlash(string outputLocation, 
			SlideNavigationSettings SNSValue,
			bool UseRehearseTimings,
			int FrameRate,
			AudioQualitySettings audioQualitySettings,
			bool UseRelativePathForSlides)
		{
			parseXML xmlToFlashObj = null;
			try
			{
				xmlToFlashObj = new parseXML();
				xmlToFlashObj.SlideProcessedEvent += new WelteVan.CM.Rebuild.Flash.parseXML.SlideProcessed(xmlToFlashObjobj_SlideProcessedEvent);
				// Rehearsed timings are used only when asked for and present in the presentation,
				// so requesting them without recorded timings falls back to no timings.
				if(UseRehearseTimings && this.hasRehearseTimings)
					xmlToFlashObj.ReheasredTimings = true;
				else
					xmlToFlashObj.ReheasredTimings = false;

                xmlToFlashObj.SetDecimalCharacter = this.setDecimalCharacter;
                xmlToFlashObj.SetResolutionForSlide = this.setResolutionForSlide;
				xmlToFlashObj.SetFrameRate = FrameRate;
                xmlToFlashObj.SetImageQuality = this.setImageQuality;
                xmlToFlashObj.UseRelativePathForSlides = UseRelativePathForSlides;
				xmlToFlashObj.AddPPT2FlashSDKWaterMark = false;
                xmlToFlashObj.LogFilePath = logFilePath;

				// The local enums are mapped one by one to the publisher's; onClick maps to
				// clickonly. A value outside these leaves the publisher's own default.
				if(SlideNavigationSettings.onClick == SNSValue)
					xmlToFlashObj.SetSlideNavigationSettings = WelteVan.CM.Rebuild.Flash.parseXML.SlideNavigationSettings.clickonly;
				else if(SlideNavigationSettings.onClickAndAutomatic == SNSValue)
					xmlToFlashObj.SetSlideNavigationSettings = WelteVan.CM.Rebuild.Flash.parseXML.SlideNavigationSettings.onClickAndAutomatic;
				else if(SlideNavigationSettings.automatic == SNSValue)
					xmlToFlashObj.SetSlideNavigationSettings = WelteVan.CM.Rebuild.Flash.parseXML.SlideNavigationSettings.automatic;

				if(audioQualitySettings == AudioQualitySettings.ExcludeNarrations)
				{
					// Excluding narrations also clears hasNarrations, so the public HasNarrations
					// reads false afterwards even when the presentation has them.
					this.hasNarrations = false;
					xmlToFlashObj.SetAudioQualitySettings = WelteVan.CM.Rebuild.Flash.parseXML.AudioQualitySettings.ExcludeNarrations;
				}
				else if(AudioQualitySettings.high == audioQualitySettings)
					xmlToFlashObj.SetAudioQualitySettings = WelteVan.CM.Rebuild.Flash.parseXML.AudioQualitySettings.high;
				else if(AudioQualitySettings.low == audioQualitySettings)
					xmlToFlashObj.SetAudioQualitySettings = WelteVan.CM.Rebuild.Flash.parseXML.AudioQualitySettings.low;
				else if(AudioQualitySettings.medium == audioQualitySettings)
                    xmlToFlashObj.SetAudioQualitySettings = WelteVan.CM.Rebuild.Flash.parseXML.AudioQualitySettings.medium;
				else if(AudioQualitySettings.veryLow == audioQualitySettings)
					xmlToFlashObj.SetAudioQualitySettings = WelteVan.CM.Rebuild.Flash.parseXML.AudioQualitySettings.veryLow;

				xmlToFlashObj.AddNarrations = hasNarrations;
				xmlToFlashObj.WriteClicksXML = true;
				// The publisher writes click data to Slides.Xml in the output folder.
				xmlToFlashObj.ClicksXMLFile = outputLocation + "\\Slides.Xml";
				xmlToFlashObj.InitializeXML(filePath, false, false, 0, 0, null);
			}
			catch(System.Threading.ThreadAbortException thEx)
			{
				throw thEx;
			}
			catch(System.Reflection.TargetInvocationException invEx)
			{
				throw invEx;
			}
			catch(WelteVan.APException.AuthorPointException apError)
			{
				throw new Exception(apError.Message);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
			finally
			{
				if(xmlToFlashObj != null)
					xmlToFlashObj = null;
			}
		}

		/// <summary>
		/// Called per published slide; slides with zero frames are skipped entirely, so they get no
		/// swf copy, no frame record and no SlideFlashCreatedEvent.
		/// </summary>
		private void xmlToFlashObjobj_SlideProcessedEvent(object sender, WelteVan.CM.Rebuild.Flash.ProcessSlideEventArgs e)
		{
			try
			{
				if(e.framesInCurrentSlide > 0)
				{
					// The publisher writes swf files beside the intermediate XML, so its folder is
					// the copy source.
					string sourceDir = filePath.Substring(0, filePath.LastIndexOfAny(new char[] { '\\', '/' }));
					string destDir = OutPutLocation;
					framesPerSlideArray.Add(e.presentSlide + "-" + e.framesInCurrentSlide);
					if(this.excepObject != null)
					{
							this.excepObject.Description = "Copy swf files from " + sourceDir + " to " + destDir;
							this.excepObject.WriteLog(this.logFilePath,"Coping");
					}
							
					// The thumbnails folder is moved once into the output; a failure is only
					// logged and conversion continues.
					if(Directory.Exists(sourceDir + "\\ThumbNails"))
					{
						try
						{
							string tempSourceDir = sourceDir + "\\ThumbNails", tempDestDir = destDir + "\\ThumbNails";
							Directory.Move(tempSourceDir, tempDestDir);
						}
						catch(Exception)
						{
							if(this.excepObject != null)
							{
								this.excepObject.Description = "copying thumbnails";
								this.excepObject.WriteLog(this.logFilePath,"Coping thumbnail");
							}
						}
					}
					// search.xml is copied only on the first slide that finds it, since later
					// calls see it already in the output.
					if(File.Exists((sourceDir + "\\search.xml")) && !File.Exists(destDir + "\\search.xml"))
					{
						string sourceFile = "", newPath = "";
						sourceFile = sourceDir + "\\search.xml";
						newPath = destDir + "\\search.xml";
						File.Copy(sourceFile, newPath, true);
					}
					// For slide 3 this copies "<xml folder>\Slide3.swf" to "<output>\Slide3.swf",
					// overwriting an older file.
					sourceDir = sourceDir +  "\\Slide" + e.presentSlide.ToString() + ".swf";
					destDir = destDir + "\\Slide" + e.presentSlide.ToString() +  ".swf";
					File.Copy(sourceDir, destDir, true);

					try
					{
						SlideFlashCreatedEvent(e.presentSlide, e.totalSlides);
					}
					catch{}
				}
			}
			catch(System.Threading.ThreadAbortException)
			{
				// Aborts and reflection failures surface to the publisher as a plain Exception
				// without a message.
				throw new Exception();
			}
			catch(System.Reflection.TargetInvocationException)
			{
				throw new Exception();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
        }


		/// <summary>
		/// Reads flags from the web XML's webDisplay element: question qID 2 gives rehearsed
		/// timings, qID 3 gives narrations, each true when its display attribute trimmed and
		/// lowercased equals "t". A missing question or attribute keeps the previous value.
		/// </summary>
		private void GetNarrationsAndTimingsInfo(string outputPath)
		{
			XmlDocument webDocument = new XmlDocument();
			XmlNode webDisplayINode, qNode;
			string display = "";
			try
			{
				if(File.Exists(ppt2XMLWebFilePath))
				{
					webDocument.Load(ppt2XMLWebFilePath);
					webDisplayINode = webDocument.SelectSingleNode("webDisplay");
					if(webDocument != null)
					{
						qNode = webDisplayINode.SelectSingleNode("question[@qID='2']");
						if(qNode != null && qNode.Attributes["display"] != null)
						{
							display = qNode.Attributes["display"].Value.ToString();
							if(display.ToLower().Trim() == "t")
								hasRehearseTimings = true;
							else
								hasRehearseTimings = false;
						}
						qNode = webDisplayINode.SelectSingleNode("question[@qID='3']");
						if(qNode != null && qNode.Attributes["display"] != null)
						{
							display = qNode.Attributes["display"].Value.ToString();
							if(display.ToLower().Trim() == "t")
								hasNarrations = true;
							else
								hasNarrations = false;
						}
					}
				}
			}
			catch(System.Threading.ThreadAbortException)
			{
				throw new Exception();
			}
			catch(System.Reflection.TargetInvocationException)
			{
				throw new Exception();
			}
			catch(WelteVan.APException.AuthorPointException apEx)
			{
				throw new Exception(apEx.Message);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}
		/// <summary>
		/// Fills the zero placeholders in SlidesInfo.xml from the recorded frame counts; nothing
		/// happens when the file does not exist.
		/// </summary>
		private void EditInfoXML(string xmlPath, string orgFrameRate)
		{
			
			XmlDocument root = new XmlDocument();
			if(File.Exists(xmlPath))
			{
				try
				{
					root.Load(xmlPath);
					XmlElement slides = (XmlElement)root.SelectSingleNode("slides");
					
					for(int count = 0; count < framesPerSlideArray.Count; count++)
					{
						string xmlNode;
						XmlNode node;
						// Splits each record at its first dash, e.g. "3-120" gives Id "3" and
						// frames "120".
						string Id = framesPerSlideArray[count].ToString().Substring(0, framesPerSlideArray[count].ToString().IndexOf("-"));
						string frames = framesPerSlideArray[count].ToString().Substring(framesPerSlideArray[count].ToString().IndexOf("-") + 1); 
						// The leading // searches the whole document for the slide, not just below
						// slides; an id with no slide gives null and a failure.
						node =  slides.SelectSingleNode("//slide[@id='"+ Id + "']");
			
						xmlNode = node.InnerXml;
						// Only the exact text "<totalframes>0</totalframes>" is replaced, e.g.
						// with a frame rate of 12 a slide gets <totalframes>120</totalframes> and
						// <framerate>12</framerate>; values that are already set are left alone.
						xmlNode = xmlNode.Replace("<totalframes>0</totalframes>","<totalframes>" + frames + "</totalframes>");
						xmlNode = xmlNode.Replace("<framerate>0</framerate>", "<framerate>" + orgFrameRate + "</framerate>");
						node.InnerXml = xmlNode;
					}
					// The file is saved once after all slides are patched, so a failure partway
					// leaves it unchanged on disk.
					root.Save(xmlPath);
				}
				catch(Exception err)
				{
					excepObject.Description = err.ToString();
					excepObject.WriteLog(logFilePath, "");
					throw new Exception(err.Message);
				}
			}
		}
		/// <summary>
		/// Starts at 1, so zero is not a valid navigation value and PublishFlash sets none for it.
		/// </summary>
		public enum SlideNavigationSettings {onClick = 1, onClickAndAutomatic, automatic, Linear = onClick, Normal = onClick, OnClick = onClick};

		/// <summary>
		/// ExcludeNarrations is zero and turns off media extraction; the other values run from
		/// veryLow up to high.
		/// </summary>
		public enum AudioQualitySettings {ExcludeNarrations = 0, veryLow, low, medium, high,
			None = ExcludeNarrations, Exclude = ExcludeNarrations, Off = ExcludeNarrations, VeryLow = veryLow, Low = low, Medium = medium, High = high};

	}
}
