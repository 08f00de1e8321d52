/*
 * Holds what the program's windows share: the paths of the log, the projects solution file and the
 * install folder, and the user's settings, presenter profiles, default template and quick start
 * flag. These are kept in one XML file, <Personal>\selriRel Projects\Settings\settings.xml, which
 * is created with the defaults the first time it is needed. It also declares the records the
 * windows pass around (presentation, slide, profile, settings, template) and a few helpers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace WelteVan.Lite
{
    public class Common
    {
        #region Records

        /// <summary>
        /// One presentation as the tiles, the slide viewer, the settings panel and the save share
        /// it; a class, so an edit made in one of them is seen by all.
        /// </summary>
        public class PresenationsInfo
        {
            public string presentationTitle = "";
            public string presentationPath = null;
            public string presentationThumbnail = "";
            public string dateOfPublish = "";
            public string dateOfLastAccessed = "";
            public string duration = "";
            public string slidesXMLPath = "";
            public string presenterProfileUsed = "";
            public PresenterProfile presenterProfile;
            public string presentationPPTFile = "";
            public string presentationDescription = "";
            public string presentationKeywords = "";
            public string presentationTemplateColor = "";
            public string presentationTemplateStyle = "";
            public string presentationAudioQuality = "";
            public string presentationImageQuality = "";
            public bool isRehearsed;
            public bool hasAudio;
            public bool hasAnimations;
            public bool isUploadedOnaS;
            public bool showSpeakerNotes;
            public bool useNarrations;
            public int totalSlides;
            public Control[] slideObjects;
            public bool edited;
            public bool imageQualityEdited;
            public bool audioQualityEdited;
            public bool narrationsEdited;
            public bool updated;
        }

        /// <summary>
        /// One slide as its tile and the slide viewer share it.
        /// </summary>
        public class SlideInfo
        {
            public int slideNumber;
            public string slideTitle = "";
            public string slideNotes = "";
            public string slideImage = "";
            public string slideSWF = "";
            public string duration = "";
            public string slideTime = "";
            public int slideWidth;
            public int slideHeight;
            public bool hasAnimation;
            public bool hasAudio;
            public bool edited;
        }

        public struct PresenterProfile
        {
            public string profileName;
            public string presenterTitle;
            public string presenterName;
            public string presenterOrganization;
            public string presenterEMail;
            public string presenterImage;
            public string presenterImageHeight;
            public string presenterImageWidth;
            public string presenterLogo;
            public string presenterLogoHeight;
            public string presenterLogoWidth;
        }

        public struct PresentationSettings
        {
            public string imagequality;
            public string audioquality;
            public string usenarrations;
            public string showspeakernotes;
            public string automaticUpates;
            public string defaultlocation;
        }

        public struct PresentationTemplate
        {
            public string color;
            public string layout;
        }

        #endregion

        #region Fields, events and properties

        private static readonly string[] profileFields = { "presenterTitle", "presenterName", "presenterOrganization", "presenterEMail", "presenterImage", "presenterImageHeight", "presenterImageWidth", "presenterLogo", "presenterLogoHeight", "presenterLogoWidth" };
        private string projectsPath;
        private string settingsFilePath;
        private bool cancelFileImport;
        private DoWorkEventArgs doWorkEventArgs;

        public delegate void SearchingFiles(string folder);
        /// <summary>
        /// Raised by GetPowerPointFiles with each folder it enters.
        /// </summary>
        public event SearchingFiles SearchingFilesEvent;

        public Common()
        {
            projectsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\selriRel Projects";
            settingsFilePath = projectsPath + "\\Settings\\settings.xml";
        }

        public string LogFilePath
        {
            get { return projectsPath + "\\Settings\\aPLite.log"; }
        }

        public string ProjectsSolutionPath
        {
            get { return projectsPath + "\\solution.xml"; }
        }

        public string ProductInstallPath
        {
            get { return Path.GetDirectoryName(typeof(Common).Assembly.Location); }
        }

        public string DefaultProjectsPath
        {
            get
            {
                string location = GetDefaultSettings(false).defaultlocation;
                return location.Trim().Length > 0 ? location : projectsPath;
            }
        }

        public bool ShowQuickStart
        {
            get { return ReadSetting("showquickstart") != "no"; }
            set { WriteSetting("showquickstart", value ? "yes" : "no"); }
        }

        public PresentationTemplate DefaultTemplate
        {
            get { return GetDefaultTemplateInfo(); }
        }

        public PresenterProfile DefaultProfile
        {
            get { return GetDefaultProfileInfo(); }
        }

        /// <summary>
        /// Set to true to stop a running GetPowerPointFiles.
        /// </summary>
        public bool CancelFileImport
        {
            set { cancelFileImport = value; }
        }

        /// <summary>
        /// The arguments of the worker running GetPowerPointFiles; they are marked cancelled when
        /// the search is stopped.
        /// </summary>
        public DoWorkEventArgs SetDoWorkEventArgs
        {
            set { doWorkEventArgs = value; }
        }

        #endregion

        #region Settings file

        /// <summary>
        /// Loads the settings file, first writing it with the defaults when it does not exist.
        /// </summary>
        private XmlDocument LoadSettingsFile()
        {
            XmlDocument settingsXml = new XmlDocument();
            if (!File.Exists(settingsFilePath))
            {
                Directory.CreateDirectory(projectsPath + "\\Settings");
                settingsXml.LoadXml(DefaultSettingsXml());
                settingsXml.Save(settingsFilePath);
            }
            else
            {
                settingsXml.Load(settingsFilePath);
            }
            return settingsXml;
        }

        /// <summary>
        /// The settings file as it is first written.
        /// </summary>
        private string DefaultSettingsXml()
        {
            return "<AuthorPoint><settings><imagequality>8</imagequality><audioquality>Medium</audioquality>"
                + "<usenarrations>yes</usenarrations><showspeakernotes>yes</showspeakernotes><automaticUpates>no</automaticUpates>"
                + "<defaultlocation>" + SecurityElement.Escape(projectsPath) + "</defaultlocation></settings>"
                + "<defaulttemplate>E-Learning Standard~Blue</defaulttemplate><defaultprofile></defaultprofile>"
                + "<showquickstart>yes</showquickstart><profiles></profiles></AuthorPoint>";
        }

        /// <summary>
        /// Returns the text of the named element under the root ("settings/imagequality"), "" when
        /// it is missing.
        /// </summary>
        private string ReadSetting(string name)
        {
            return SettingText(LoadSettingsFile(), name);
        }

        private static string SettingText(XmlDocument settingsXml, string name)
        {
            XmlNode node = settingsXml.DocumentElement.SelectSingleNode(name);
            return node == null ? "" : node.InnerText;
        }

        /// <summary>
        /// Writes the text of the named element under the root, creating the element (one level
        /// below a parent that exists) when it is missing.
        /// </summary>
        private void WriteSetting(string name, string value)
        {
            XmlDocument settingsXml = LoadSettingsFile();
            XmlNode node = settingsXml.DocumentElement.SelectSingleNode(name);
            if (node == null)
            {
                XmlNode parent = settingsXml.DocumentElement;
                if (name.IndexOf('/') > 0) parent = parent.SelectSingleNode(name.Substring(0, name.LastIndexOf('/')));
                node = parent.AppendChild(settingsXml.CreateElement(name.Substring(name.LastIndexOf('/') + 1)));
            }
            node.InnerText = value;
            settingsXml.Save(settingsFilePath);
        }

        /// <summary>
        /// The export settings; factorySettings gives the built-in defaults instead of the stored
        /// ones.
        /// </summary>
        public PresentationSettings GetDefaultSettings(bool factorySettings)
        {
            XmlDocument settingsXml = LoadSettingsFile();
            if (factorySettings) settingsXml.LoadXml(DefaultSettingsXml());
            PresentationSettings settings = new PresentationSettings();
            settings.imagequality = SettingText(settingsXml, "settings/imagequality");
            settings.audioquality = SettingText(settingsXml, "settings/audioquality");
            settings.usenarrations = SettingText(settingsXml, "settings/usenarrations");
            settings.showspeakernotes = SettingText(settingsXml, "settings/showspeakernotes");
            settings.automaticUpates = SettingText(settingsXml, "settings/automaticUpates");
            settings.defaultlocation = SettingText(settingsXml, "settings/defaultlocation");
            return settings;
        }

        public void UpdateSettings(PresentationSettings settings)
        {
            WriteSetting("settings/imagequality", settings.imagequality);
            WriteSetting("settings/audioquality", settings.audioquality);
            WriteSetting("settings/usenarrations", settings.usenarrations);
            WriteSetting("settings/showspeakernotes", settings.showspeakernotes);
            WriteSetting("settings/automaticUpates", settings.automaticUpates);
            WriteSetting("settings/defaultlocation", settings.defaultlocation);
        }

        /// <summary>
        /// The default template, stored as "Layout~Colour".
        /// </summary>
        public PresentationTemplate GetDefaultTemplateInfo()
        {
            string[] template = ReadSetting("defaulttemplate").Split('~');
            PresentationTemplate templateInfo = new PresentationTemplate();
            templateInfo.layout = template[0];
            templateInfo.color = template.Length > 1 ? template[1] : "";
            return templateInfo;
        }

        public void SetDefaultTemplate(string templateName)
        {
            WriteSetting("defaulttemplate", templateName);
        }

        #endregion

        #region Profiles

        /// <summary>
        /// All presenter profiles, keyed by profile name.
        /// </summary>
        public Hashtable FillProfiles()
        {
            Hashtable profiles = new Hashtable();
            foreach (XmlNode profileNode in LoadSettingsFile().SelectNodes("AuthorPoint/profiles/profile"))
            {
                PresenterProfile profile = new PresenterProfile();
                profile.profileName = profileNode.Attributes["name"].Value;
                profile.presenterTitle = ProfileField(profileNode, "presenterTitle");
                profile.presenterName = ProfileField(profileNode, "presenterName");
                profile.presenterOrganization = ProfileField(profileNode, "presenterOrganization");
                profile.presenterEMail = ProfileField(profileNode, "presenterEMail");
                profile.presenterImage = ProfileField(profileNode, "presenterImage");
                profile.presenterImageHeight = ProfileField(profileNode, "presenterImageHeight");
                profile.presenterImageWidth = ProfileField(profileNode, "presenterImageWidth");
                profile.presenterLogo = ProfileField(profileNode, "presenterLogo");
                profile.presenterLogoHeight = ProfileField(profileNode, "presenterLogoHeight");
                profile.presenterLogoWidth = ProfileField(profileNode, "presenterLogoWidth");
                profiles[profile.profileName] = profile;
            }
            return profiles;
        }

        /// <summary>
        /// A field of a stored profile; null when the profile has none.
        /// </summary>
        private static string ProfileField(XmlNode profileNode, string name)
        {
            XmlNode node = profileNode.SelectSingleNode(name);
            return node == null ? null : node.InnerText;
        }

        /// <summary>
        /// Stores a profile (replacing the one of the same name) or, with delete, removes it. The
        /// photo's and logo's sizes are taken from their files.
        /// </summary>
        public void UpdateProfiles(PresenterProfile profile, bool delete)
        {
            XmlDocument settingsXml = LoadSettingsFile();
            XmlNode profilesNode = settingsXml.SelectSingleNode("AuthorPoint/profiles");
            foreach (XmlNode profileNode in profilesNode.SelectNodes("profile"))
            {
                if (profileNode.Attributes["name"].Value != profile.profileName) continue;
                profilesNode.RemoveChild(profileNode);
                break;
            }
            if (!delete)
            {
                if (profile.presenterImage != null && File.Exists(profile.presenterImage))
                {
                    using (Image photo = GetImageAsGraphics(profile.presenterImage, 0, 0))
                    {
                        profile.presenterImageHeight = photo.Height.ToString();
                        profile.presenterImageWidth = photo.Width.ToString();
                    }
                }
                if (profile.presenterLogo != null && File.Exists(profile.presenterLogo))
                {
                    using (Image logo = GetImageAsGraphics(profile.presenterLogo, 0, 0))
                    {
                        profile.presenterLogoHeight = logo.Height.ToString();
                        profile.presenterLogoWidth = logo.Width.ToString();
                    }
                }
                XmlElement newProfile = settingsXml.CreateElement("profile");
                newProfile.SetAttribute("name", profile.profileName);
                string[] values = { profile.presenterTitle, profile.presenterName, profile.presenterOrganization, profile.presenterEMail, profile.presenterImage, profile.presenterImageHeight, profile.presenterImageWidth, profile.presenterLogo, profile.presenterLogoHeight, profile.presenterLogoWidth };
                for (int i = 0; i < profileFields.Length; i++)
                {
                    if (values[i] != null) newProfile.AppendChild(settingsXml.CreateElement(profileFields[i])).InnerText = values[i];
                }
                profilesNode.AppendChild(newProfile);
            }
            else if (settingsXml.SelectSingleNode("AuthorPoint/defaultprofile").InnerText == profile.profileName)
            {
                settingsXml.SelectSingleNode("AuthorPoint/defaultprofile").InnerText = "";
            }
            settingsXml.Save(settingsFilePath);
        }

        /// <summary>
        /// The default profile; its profileName is "" when none is set.
        /// </summary>
        public PresenterProfile GetDefaultProfileInfo()
        {
            string name = ReadSetting("defaultprofile");
            Hashtable profiles = FillProfiles();
            if (name.Length > 0 && profiles.ContainsKey(name)) return (PresenterProfile)profiles[name];
            PresenterProfile noProfile = new PresenterProfile();
            noProfile.profileName = "";
            return noProfile;
        }

        public void SetDefaultProfile(string profileName)
        {
            WriteSetting("defaultprofile", profileName);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// True for an empty text or one that looks like an e-mail address.
        /// </summary>
        public bool ValidateEmail(string email)
        {
            return email.Length == 0 || Regex.IsMatch(email, @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
        }

        /// <summary>
        /// The roots of the drives that are ready.
        /// </summary>
        public ArrayList GetValidSystemDrives()
        {
            ArrayList drives = new ArrayList();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.IsReady) drives.Add(drive.Name);
            }
            return drives;
        }

        /// <summary>
        /// Adds every .ppt and .pps file under the folder, its subfolders included, to the table
        /// (full path → file name), raising SearchingFilesEvent for each folder. It stops once
        /// CancelFileImport is set.
        /// </summary>
        public Hashtable GetPowerPointFiles(string folder, Hashtable powerPointFiles)
        {
            if (cancelFileImport)
            {
                if (doWorkEventArgs != null) doWorkEventArgs.Cancel = true;
                return powerPointFiles;
            }
            if (SearchingFilesEvent != null) SearchingFilesEvent(folder);
            foreach (string file in Directory.GetFiles(folder))
            {
                string extension = Path.GetExtension(file).ToLower();
                if ((extension == ".ppt" || extension == ".pps") && !powerPointFiles.ContainsKey(file)) powerPointFiles.Add(file, Path.GetFileName(file));
            }
            foreach (string subFolder in Directory.GetDirectories(folder))
            {
                GetPowerPointFiles(subFolder, powerPointFiles);
            }
            return powerPointFiles;
        }

        /// <summary>
        /// Copies the player and the default template into a project: index.html, index.swf (or
        /// silver.swf for the Silver colour), Data\color.xml and Data\layout.xml, from
        /// Common\Templates under the install folder. Files the install lacks are skipped.
        /// </summary>
        public void CopyDefaultFiles(string projectPath)
        {
            string templatesPath = ProductInstallPath + "\\Common\\Templates\\";
            PresentationTemplate template = GetDefaultTemplateInfo();
            Directory.CreateDirectory(projectPath + "\\Data");
            string colorFile = File.Exists(templatesPath + template.color + ".xml") ? template.color : "blue";
            string layoutFile = File.Exists(templatesPath + template.layout + ".xml") ? template.layout : "E-Learning Standard";
            string indexFile = template.color.Equals("silver", StringComparison.CurrentCultureIgnoreCase) ? "silver.swf" : "index.swf";
            string[,] copies = { { colorFile + ".xml", "Data\\color.xml" }, { layoutFile + ".xml", "Data\\layout.xml" }, { indexFile, "index.swf" }, { "index.html", "index.html" } };
            for (int i = 0; i < copies.GetLength(0); i++)
            {
                if (!File.Exists(templatesPath + copies[i, 0])) continue;
                File.Copy(templatesPath + copies[i, 0], projectPath + "\\" + copies[i, 1], true);
                File.SetAttributes(projectPath + "\\" + copies[i, 1], FileAttributes.Normal);
            }
        }

        /// <summary>
        /// Lets the Flash player run the project's pages from the local disk.
        /// </summary>
        public void PutGlobalSettingsEntryForFlash(string projectPath)
        {
            new SELVARIA.PPT2Flash.Utility().PutGlobalSettingsEntryForFlash(projectPath);
        }

        /// <summary>
        /// The title cut to maxLength characters, with "..." when it was longer.
        /// </summary>
        public string BreakTitle(string title, int maxLength)
        {
            if (title.Length <= maxLength) return title;
            return title.Substring(0, maxLength).TrimEnd() + "...";
        }

        /// <summary>
        /// A copy of the image file, scaled to width x height (0, 0 keeps its size), so the file
        /// itself is not held open.
        /// </summary>
        public Image GetImageAsGraphics(string imagePath, int width, int height)
        {
            using (FileStream imageStream = new FileStream(imagePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (Image image = Image.FromStream(imageStream))
            {
                if (width < 1 || height < 1) return new Bitmap(image);
                return new Bitmap(image, width, height);
            }
        }

        /// <summary>
        /// Adds a presentation to a list keyed by its lastaccessdate. Decks imported within one
        /// second share that date, so an equal date is stepped one tick on and each keeps its entry.
        /// </summary>
        public static void AddByAccessDate(SortedList list, string lastAccessDate, object presentation)
        {
            DateTime accessDate = Convert.ToDateTime(lastAccessDate);
            while (list.ContainsKey(accessDate)) accessDate = accessDate.AddTicks(1);
            list.Add(accessDate, presentation);
        }

        /// <summary>
        /// Hands a file or a URL to the program the system opens it with. Mono on Linux hands
        /// nothing on itself, so there xdg-open is asked.
        /// </summary>
        public static void OpenWithSystem(string fileOrUrl)
        {
            try { System.Diagnostics.Process.Start(fileOrUrl); }
            catch (Win32Exception) { System.Diagnostics.Process.Start("xdg-open", "\"" + fileOrUrl.Replace('\\', '/') + "\""); }
        }

        #endregion
    }
}
