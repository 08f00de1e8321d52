/*
 * Turns a slide XML export into one SWF movie per slide, plus an optional clicks XML index and an
 * authorPresentation.xml summary. Settings are set through write-only properties first.
 * InitializeXML then copies them into the helper objects and static settings, builds one <slide>
 * string per slide from its background, transition, master and own content and footer types, and
 * hands it to FillClassObjects.ExtractSlideXML. It takes a whole file and loops over every slide,
 * or takes one slide node per call. SlideProcessed events report progress before and after each
 * slide. Entries collected in clickXmlSL are merged by createClickXml, which then calls
 * createAStreamXml; navigation and transition-sound flags carry state from one slide to the next.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Text;
using WelteVan.APException;

namespace WelteVan.CM.Rebuild.Flash
{
	/// <summary>
	/// One instance holds a whole conversion session. Its private fields keep the user settings and
	/// the state carried between slides, and a second parseXML instance is used only to hold slide
	/// count and size.
	/// </summary>
	public class parseXML : IDisposable, IEnumerable
	{
		#region Variable declaration
		// The AuthorPoint.CM.Rebuild.Flash namespace contains classes and interfaces for converting PowerPoint presentations
		// to Macromedia flash
		// currentSlide - retains the index of current slide
		// title - the title of the presentation
		// xmDomForClicksXML - XML used for showing selectable text
		// xmRootElementForClicksXML - XML root element for showing text
		// xmlPPTDOMObj - Slide xml is loaded into this
		// useRehersTime - boolean flag for using rehearse timings
		// annotations - if annotation is present, it will be merged
		// slideProcessedHandler - this object is used for process slide event
		// cmExcep - AuthorPointException class, which contains time and date of log file creation and log file path
		// -->
		private Hashtable transitionSoundIndex = null;  //stores slide number with transition sound path
		/// <summary>
		/// Holds the loaded export document while InitializeXML runs. In whole-file mode it is
		/// dropped in the finally block.
		/// </summary>
		private XmlDocument xmlPPTDOMObj = null;
		/// <summary>
		/// Created and configured only when the initialisation block runs. After a whole-file run
		/// the finally block releases it. In single-slide mode it is released only when isComplete
		/// is true, so later single-slide calls reuse the instance configured by the slide-1 call.
		/// </summary>
		private FillClassObjects slideObjects = null;
		/// <summary>
		/// Backing delegate for SlideProcessedEvent. InitializeXML invokes it directly at several
		/// points for every slide, so a handler must be attached before conversion starts.
		/// </summary>
		private SlideProcessed slideProcessedHandler;
		/// <summary>
		/// Passed to every ExtractSlideXML call to collect clicks XML fragments. It is iterated in
		/// key order when the clicks file is written. Each value must be an XML document whose root
		/// element is "root" with slide children, because createClickXml loads it and selects
		/// /root/slide.
		/// </summary>
		private SortedList clickXmlSL = null;
		/// <summary>
		/// Helper instance used only as a store for SlideCount, SlideHeight and SlideWidth. Nothing
		/// here calls its InitializeXML.
		/// </summary>
		private parseXML parseXmlPPT = null;
		/// <summary>
		/// Receives the assembled &lt;slide&gt; markup handed to ExtractSlideXML. In single-slide
		/// mode it also carries the imported node's markup from the import step to the extraction
		/// step of the same call.
		/// </summary>
		private StringBuilder slideXML=null;
		/// <summary>
		/// A new one is made at every initialisation. It serves both as the logger and as the
		/// exception thrown from every catch block, with the original error text copied into it.
		/// </summary>
		internal AuthorPointException cmExcep;
		/// <summary>
		/// Shared with ExtractSlideXML for the whole run. It gathers canvas size, offsets, the
		/// HasAnimation and HasTransition flags and the presentation's total frames, which
		/// createAStreamXml reads later.
		/// </summary>
		private ExtraTags extraTagsForAuthorStream = null;
		/// <summary>
		/// Only exposed through Title. The titles used during conversion come from slideTitle
		/// instead.
		/// </summary>
		private string title;
		/// <summary>
		/// Document and detached root for the clicks XML. They exist from the initialize call of
		/// createClickXml until its save call.
		/// </summary>
		private XmlDocument xmDomForClicksXML;
		private XmlElement xmRootElementForClicksXML;
		/// <summary>
		/// Slide size as read from the root or slide attributes. Values persist to later slides
		/// that carry no size attributes of their own.
		/// </summary>
		private double slideHeight;
		private double slideWidth;
		/// <summary>
		/// Size reported to listeners and to the helper instance. It equals the canvas size when
		/// SetResolutionForSlide is on, otherwise the slide size.
		/// </summary>
		private double slideOriHeight;
		private double slideOriWidth;
		private int slideCount;
		/// <summary>
		/// Result of UseSoundInTransition for the previous slide. It decides whether the next
		/// slide's transition markup is rewritten when that transition lacks LoopSoundUntilNext.
		/// </summary>
		private bool isTransitionSound=false;
		// AudioQualitySettings consists of excludeNarration, veryLow, low, medium and high, which are parameters to FLV video encoding.
		// excludeNarration - exclude narrations in flash
		// veryLow - very low audio quality
		// low - low audio quality
		// medium - medium(standard quality)
		// high - highest audio quality
		public enum AudioQualitySettings{excludeNarrations,veryLow,low,medium,high,ExcludeNarrations = excludeNarrations};
		/// <summary>
		/// Lets a later slide restore putStopAfterAnimation after it was cleared for a timed slide,
		/// as long as navigationSetting is still true.
		/// </summary>
		private bool userNavigationValue=false;  //stored value of pause after slide animation value sent by user
		/// <summary>
		/// Written out as navigationonclick. Nothing shown sets it back to true, so once a slide or
		/// a setting clears it, it stays false for the life of the instance.
		/// </summary>
		private bool navigationSetting=true;  //false if narrations or rehearsed timing is included, as it requires automatic mode
		private int setImageQuality=100;  //image quality for thubnail and full screen image
		/// <summary>
		/// Directory part of xmlPath, trailing backslash included: "D:\work\deck.xml" gives
		/// "D:\work\".
		/// </summary>
		private string path2StoreFlash="";  //stores swf path
		private string slideTitle="";  //stores slide title
		/// <summary>
		/// When true, GetCanvasSize widens or heightens the canvas to the primary screen's aspect
		/// ratio, and listeners receive the canvas size.
		/// </summary>
		private bool setResolutionForSlide=false;
		private string setDecimalCharacter=".";  // user defined character when used as decimal, default is . (period)
		/// <summary>
		/// Read only while InitializeXML sets up the session. Rehearsed timings or narrations force
		/// automatic advance.
		/// </summary>
		private bool useRehearseTimings=false,annotations=false,addNarrations=false;
		/// <summary>
		/// Cleared before any slide when rehearsed timings or narrations are on, and per slide for
		/// timed transitions with narrations. It is copied to slideObjects before each extraction.
		/// </summary>
		private bool putStopAfterAnimation=false;  // stop after slide reach the last animation
		/// <summary>
		/// Also governs whether ClickXmlPathInfo is set for each slide and is copied to
		/// FillFrameInfo.WriteClickXml.
		/// </summary>
		private bool writeClicksXML=false;  // if this flag is true clicks xml will be created
		private bool useRelativePathForSlides=false; // if true, ClickXML wil look for a corresponding slide in current folder only
		private string annotationsFilePath="";  //file path to store annotations (used only in standalone ppc mode)
		/// <summary>
		/// Copied to ExtraFunctions, passed to each ExtractSlideXML call, and used as the divisor
		/// that turns total frames into seconds in authorPresentation.xml.
		/// </summary>
		private int frameRate=20;  // flash will be created for this frame rate
		private int compression=9;  // compression level is 9 by default, no reduction in tool set till now
		/// <summary>
		/// Holds one of the strings set by SetAudioQualitySettings. "exclude" switches off sound in
		/// ExtraTags and skips transition-sound tracking.
		/// </summary>
		private string audioQuality="adpcm(med)";//stores AudioQualitySettings enum set value
		/// <summary>
		/// Its folder is used for output, for transition sound SWF paths and for absolute slide
		/// paths, so it needs a folder part with a backslash whenever those paths are built.
		/// </summary>
		private string clicksXMLFile="";  // target clicks xml file path
		/// <summary>
		/// Copied into cmExcep at initialisation. createClickXml's error paths write to it
		/// directly.
		/// </summary>
		private string logFilePath="";
		private string audioFilesPath="";
		/// <summary>
		/// When true, saving the clicks file is followed by writing authorPresentation.xml. The
		/// flag is also passed to slideObjects.
		/// </summary>
		private bool addRemoveTag=true;
		private string thumbnailsPath="";
		/// <summary>
		/// Turned on by SetThumbnailsPath only when the folder exists at that moment.
		/// </summary>
		private bool createThumbnails=false;   //if thumbnail image should be created
		private int currentSlide=0;   //to keep the currentslide info
		private bool addPPT2FlashSDKWaterMark = false;
		#region enumerationSlideNavigationSettings
		// OnClick - Presentation will pause after animation sequence, if slide transition is set to from previous
		// Automatic - Click requried to move to next slide, clicking in black space is disabled
		// OnClickAndAutomatic - Clicking in black space proceeds to next slide, animation will be executed without click
		// -->
		public enum SlideNavigationSettings{OnClick=1,Automatic,OnClickAndAutomatic,clickonly = OnClick,onClickAndAutomatic = OnClickAndAutomatic,automatic = Automatic};
		#endregion
		#endregion
		/// <summary>
		/// Leaves every setting at its field default. Properties are expected to be set before
		/// InitializeXML.
		/// </summary>
		public parseXML()
		{
		}
		// <summary>
		//		Initializes parseXML object, and is called by InitializeWorker thread of ppt2flash sdk controller.
		// </summary>
		// <param name="xmlPath">Full path of xml to be parsed.</param>
		// <param name="isForPPC"> true, if this method is called by PowerPCWrapper class (PowerPoint For Current Document),
		//						   false if called by AuthorPointServer </param>
		// <param name="isComplete"> true, if all AuthorPointServer.OneSlideExport has been completed</param>
		// <param name="slideNumber"> AuthorPointServer.OneSlideExport slide number to be parsed </param>
		// <param name="totalSlidesCount"> in case of PPC it is not 0, otherwise 0 </param>
		// <param name="slideXMLNode"> xml node of AuthorPointServer.OneSlideExport result </param>
		// <returns></returns>
		public void InitializeXML(string xmlPath,bool isForPPC,bool isComplete,int slideNumber,int totalSlidesCount,XmlNode slideXMLNode)
		{
			//first initializes all objects
			Screen myScreen = Screen.PrimaryScreen;
			// The primary screen's pixel size feeds both the canvas calculation and the annotation
			// and pointer scale factors.
			int screenHeight=myScreen.Bounds.Height;
			int screenWidth=myScreen.Bounds.Width;

			#region XML Initializing

			#region "Hierarchy"
			// <summary>
			// then loads xml and resolves all parameters within animation node by using classes FillTimings, FillAnimation, SplitText
			//
			// FillAnimation which calls ExecuteEffects of SpecialEffects which calls normal effects by extending SpecialEffects.
			//
			// authordoc.xml's one slide is given to parseXML which parses this 
			//					CM_SDC\PPT_SDC\ppt_sdc\AuthorPoint.CM.Rebuild.Flash\parseXML.cs 
			// String is sent to FillClassObjects object. It extracts different slide object and forwards to FillFrameInfo object. 
			// Extra params can be passed to excute different effects. FillFrameInfo uses different object to execute effects.
			// AnimationProperties, FillEffectClass, FillTimings,FillAnimation and SpecialEffect object provides methods for extracting values from the strings.
			// to unwrap this object extend 
			// Timings is part of animation node this object used for invoking animation, whereas
			// Animation object used for executing different effects we use special effects. actually
			// effects are drawn here.
			//
			//<Pres SlideCount="4">
			//	<Slide SN="1" SP="0">
			//		<shapeType type="0,1,0" /> -- In FillClassObject
			//		<background></background> -- Complete string is passed
			//		<body></body> -- FillFrameInfo
			//		<clip></clip> -- FillFrameInfo
			//		<MotionPath></MotionPath> -- AnimationPath
			//		<HF></HF> -- Slide Height and Width in FillFrameInfo
			//		<timing></timing> -- animation timing in FillTimingClass
			//		<animation></animation> -- effects in FillAnimation
			//	</Slide>
			//</Pres>
			//
			// AnimateColor,AnimationSmil,ExpColorDim and Intensity are derived classes 
			// of AnimationProperties class, which process params of animation like speed,wipe direction etc.
			// AnimationProperties and derived class extract values here
			// and each effect takes its params here.
			//
			// Animation flash is build using different fl classes.
			// For extent calculation of effects, each object instance is same using same object to
			// execute its effect using special delay value frames instead of on time calculation
			//
			// the composite effects needs this section to be checked clear. effects will be provided
			// with their speed and direction. order of shape and color change within fl object has to be
			// decided. On the different s-smil within same par fl object has to take single sxx value on its second pass.
			//
			// FillFrameInfo takes the complete out put and one extra param for 
			// xmLPath to create thumb nail inorder to minimize time.
			// 1> Creates stop screen slide  
			// 2> Sets Slide Height and Width
			// 3> Unwraps different types of slide effects
			// 4> Finally saves fl to flash file path
			//
			//FLObjectFrame is base frame of each fl class this class writes the flash frame with properties
			//of each objects. method createFlFrame needs ep like type of draw, color and stroke and special param.
			// </summary>	
			#endregion
			#endregion
			#region Initialize Variables for PPSDK / PPDOTNET(PPC single slide export)
			// We need to extract target xml path to create extra xmls in standalone ppc mode. (AuthorXML and clicksxml)
			// In ppt2flashsdccontroller allocate memory so that we need not to create object when within same session more than one
			// slides are exported. (during rehearsed timing particularly)
			if(slideNumber==1 || File.Exists(xmlPath))  
			{
				// Runs for a whole-file export, or for slide 1 of a single-slide session. Later
				// single-slide calls keep the objects and static settings made here, so property
				// changes after slide 1 take effect only at the next session.
				extraTagsForAuthorStream = new ExtraTags();
				cmExcep = new AuthorPointException();
				cmExcep.SetLogFilePath = logFilePath;
				extraTagsForAuthorStream.SetDecimalSep = setDecimalCharacter;
				// Keeps the trailing backslash. With no backslash in xmlPath, LastIndexOf gives -1
				// and the result is empty.
				path2StoreFlash = xmlPath.Substring(0,xmlPath.LastIndexOfAny(new char[] { '\\', '/' })+1);
				transitionSoundIndex = new Hashtable();
				clickXmlSL = new SortedList();
				if(cmExcep!=null)
					cmExcep.WriteLog(cmExcep.SetLogFilePath,"\r\n*************Decimal character " + setDecimalCharacter + " at time : " + System.DateTime.Now.ToString());

				// These assignments go to static members of FillFrameInfo and ExtraFunctions, so
				// they apply process-wide to every instance.
				FillFrameInfo.WriteClickXml = writeClicksXML;
				ExtraFunctions.Compression = compression;
				ExtraFunctions.FrameRate = frameRate;
				// Output folder without a trailing backslash: "D:\out\clicks.xml" gives "D:\out".
				// If no clicks file is named, xmlPath's folder is used.
				if(clicksXMLFile.Length>0)
					ExtraFunctions.OutPutFolderPath = clicksXMLFile.Substring(0,clicksXMLFile.LastIndexOfAny(new char[] { '\\', '/' }));
				else
					ExtraFunctions.OutPutFolderPath = xmlPath.Substring(0,xmlPath.LastIndexOfAny(new char[] { '\\', '/' }));

				// A whole-file export saves into xmlPath's folder. A single-slide export passes
				// xmlPath itself as the save target.
				if(File.Exists(xmlPath))
				{
					ExtraFunctions.SaveFlashFile = path2StoreFlash;	
					//for thumbnails
					FillFrameInfo.SaveBkFlashPath = path2StoreFlash;	

				}
				else
				{
					ExtraFunctions.SaveFlashFile = xmlPath;	
					//for thumbnails
					FillFrameInfo.SaveBkFlashPath = xmlPath;	
				}
				ExtraFunctions.ThumnailPath = thumbnailsPath;
				FillFrameInfo.ThumbNailPath = thumbnailsPath;
				FillFrameInfo.createThumbNail = createThumbnails;
				FillFrameInfo.CmExcep = cmExcep;
				ExtraFunctions.CMExcep = cmExcep;
				slideObjects = new FillClassObjects();
				slideObjects.CmExcep = cmExcep;
				slideObjects.AddRemoveTag = addRemoveTag;
				slideObjects.HasAnnotations = annotations;
				slideObjects.HasNarrations=addNarrations;
				slideObjects.AudioQty=audioQuality;
				// The comparison is case-insensitive and trimmed. "exclude" is what
				// excludeNarrations maps to.
				if(audioQuality.ToLower().Trim()=="exclude")
					extraTagsForAuthorStream.ExcludeSounds = true;
				// Timed or narrated output needs automatic advance, so the stop-after-animation
				// and click-navigation flags are cleared before any slide is processed.
				if(useRehearseTimings || addNarrations)
				{
					putStopAfterAnimation = false;
					navigationSetting = false;
				}
				slideObjects.AudioSlidePath=audioFilesPath;
				slideObjects.AddPPT2FlashSDKWaterMark = addPPT2FlashSDKWaterMark;
				parseXmlPPT = new parseXML();
			}
			#endregion
			//check file existance
			// because in standalone ppc mode, xml created by OneSlideExport will be saved as single xml.
			// And the whole slide xml is passed by XMLNode and not in file. 
			// so check the file existance can get control on it.
			if(!File.Exists(xmlPath))
			{
				// Single-slide mode. The caller's node is imported into a fresh document so its
				// attributes can be read, and its full markup becomes the slide string passed
				// unchanged to ExtractSlideXML later in this call.
				slideXML = new StringBuilder();
				xmlPPTDOMObj = new XmlDocument();
				XmlNode slideNode = xmlPPTDOMObj.ImportNode(slideXMLNode,true);

				// Attribute names are matched case-sensitively, so only lowercase slidecount,
				// slideheight and slidewidth are picked up.
				if(slideNode.Attributes["slidecount"]!=null)
					parseXmlPPT.SlideCount = Convert.ToInt32(slideNode.Attributes["slidecount"].Value);
				
				if(slideNode.Attributes["slideheight"]!=null)
				{
					slideHeight = Convert.ToDouble(slideNode.Attributes["slideheight"].Value);
					// animationsMML receives the size through static members, so later animation
					// code sees the size of the slide being read.
					animationsMML.SlideHeight = this.slideHeight;
				}
				if(slideNode.Attributes["slidewidth"]!=null)
				{
					slideWidth = Convert.ToDouble(slideNode.Attributes["slidewidth"].Value);
					animationsMML.SlideWidth = this.slideWidth;
				}

				slideXML.Append(slideNode.OuterXml.ToString());
			}
			// Load internal xml file created by OneSlideExport or ppc export
			if(File.Exists(xmlPath))
			{
				try
				{
					xmlPPTDOMObj  = new XmlDocument();
					// With no resolver, DTDs and external entities referenced by the file are not
					// fetched while loading.
					xmlPPTDOMObj.XmlResolver = null;
					xmlPPTDOMObj.Load(xmlPath);
					XmlElement rootElement  = xmlPPTDOMObj.DocumentElement;

					// Selecting the document element by its own name returns that same element,
					// which then supplies the presentation-level attributes.
					XmlElement root = (XmlElement)xmlPPTDOMObj.SelectSingleNode(rootElement.Name);

					if(root.HasAttributes)
					{
						// The root's slidecount sets how many indexed slide elements the loop
						// below visits, from 1 up to that count.
						if(root.GetAttribute("slidecount")!=null)
							parseXmlPPT.SlideCount = Convert.ToInt32(root.GetAttribute("slidecount"));
						
						if(root.Attributes["slideheight"]!=null)
						{
							slideHeight = Convert.ToDouble(root.Attributes["slideheight"].InnerText);
							animationsMML.SlideHeight = this.slideHeight;
						}
						if(root.Attributes["slidewidth"]!=null)
						{
							slideWidth = Convert.ToDouble(root.Attributes["slidewidth"].InnerText);
							animationsMML.SlideWidth = this.slideWidth;
						}
						if(root.Attributes["title"]!=null)
							slideTitle = root.Attributes["title"].InnerText;
					}
					// Copied so that later code, here and in ExtractSlideXML, reads the resolution
					// choice from ExtraTags.
					extraTagsForAuthorStream.SetResolutionForSlide = setResolutionForSlide;
					if(setResolutionForSlide)
						GetCanvasSize(screenWidth,screenHeight,slideWidth,slideHeight);
					int totalSlides = parseXmlPPT.SlideCount;
					ProcessSlideEventArgs processEvent=null;
					// news - parse each slide

					for (int iSlideDisp=1;iSlideDisp<=totalSlides;iSlideDisp++)
					{
						// Start and end of each slide are logged with the local time, so slow
						// slides can be found in the log.
						if(cmExcep!=null)
							cmExcep.WriteLog(cmExcep.SetLogFilePath,"\r\n*************Start Slide " + iSlideDisp + " at time : " + System.DateTime.Now.ToString());
						slideXML=new StringBuilder();
						StringBuilder slideOnTime = new StringBuilder();
						// The XPath begins with //, so it searches the whole document for the
						// first slide element whose index attribute equals the loop counter.
						XmlNode slideNode  = root.SelectSingleNode("//slide[@index='"+iSlideDisp.ToString()+"']");

						// Per-slide attributes override the root-level title and size. The fields
						// are not reset between slides, so a slide without them inherits the
						// previous values.
						if(slideNode.Attributes["title"]!=null)
							slideTitle = slideNode.Attributes["title"].InnerText;
						if(slideNode.Attributes["slideheight"]!=null)
						{
							slideHeight = Convert.ToDouble(slideNode.Attributes["slideheight"].InnerText);
							animationsMML.SlideHeight = this.slideHeight;
						}
						if(slideNode.Attributes["slidewidth"]!=null)
						{
							slideWidth = Convert.ToDouble(slideNode.Attributes["slidewidth"].InnerText);
							animationsMML.SlideWidth = this.slideWidth;
						}
						// Listeners and the helper instance get the canvas size when resolution
						// adjustment is on, otherwise the slide's own size.
						if(extraTagsForAuthorStream.SetResolutionForSlide)
						{
							slideOriHeight = extraTagsForAuthorStream.CanvasHeight;
							slideOriWidth = extraTagsForAuthorStream.CanvasWidth;
							parseXmlPPT.SlideHeight = slideOriHeight;
							parseXmlPPT.SlideWidth = slideOriWidth;
						}
						else
						{
							slideOriHeight = slideHeight;
							slideOriWidth = slideWidth;
							parseXmlPPT.SlideHeight = slideOriHeight;
							parseXmlPPT.SlideWidth = slideOriWidth;
						}
						// calcutlate annotation and pointer adjustment factors, if the slide resolution is not set
						if(!setResolutionForSlide)
						{
							// Scale from screen pixels to slide units: a 720-wide slide on a
							// 1440-pixel screen gives 0.5.
							extraTagsForAuthorStream.AnotationAndPointerAdjX = slideOriWidth / screenWidth;
							extraTagsForAuthorStream.AnotationAndPointerAdjY = slideOriHeight / screenHeight;
						}
							
						// Master selection order: the masterslide named by the slide's usemaster
						// text, else the first masterslide anywhere in the document, else none.
						XmlElement masterSlide=null;
						if(slideNode.SelectSingleNode("usemaster")!=null)
							masterSlide = (XmlElement)root.SelectSingleNode("//masterslide[@name='"+slideNode.SelectSingleNode("usemaster").InnerText.ToString()+"']");
						else if(root.SelectSingleNode("//masterslide")!=null)
							masterSlide = (XmlElement)root.SelectSingleNode("//masterslide");

						// "msotrue" (case-insensitive, trimmed) takes the master's background, any
						// other value takes the slide's own. With no flag, the slide's background
						// is used if present.
						if(slideNode.SelectSingleNode("usemasterbackground")!=null)
						{
							if(slideNode.SelectSingleNode("usemasterbackground").InnerText.ToString().ToLower().Trim()=="msotrue")
							{
								slideOnTime.Append(masterSlide.SelectSingleNode("background").OuterXml.ToString());
							}
							else
							{
								slideOnTime.Append(slideNode.SelectSingleNode("background").OuterXml.ToString());
							}
						}
						else if(slideNode.SelectSingleNode("background")!=null)
							slideOnTime.Append(slideNode.SelectSingleNode("background").OuterXml.ToString());

						// The transition element drives navigation flags, the slide-end marker and
						// sound tracking, and its markup is appended to the slide string.
						if(slideNode.SelectSingleNode("transition")!=null)
						{
							StringBuilder transitionXML = new StringBuilder();
							XmlNode node = slideNode.SelectSingleNode("transition");
							// The else pairs with the inner if, so it runs whenever advanceontime
							// is present but is not "t" with narrations on. Both branches set
							// InsertSlideEndMethod. A timed narrated slide turns off click
							// navigation and stopping; any other slide restores the user's stop
							// choice while click navigation is still on.
							if(node.Attributes["advanceontime"]!=null)
								if(node.Attributes["advanceontime"].InnerText.ToLower().Trim()=="t" && addNarrations)
								{
									if(navigationSetting)
										navigationSetting=false;
									extraTagsForAuthorStream.InsertSlideEndMethod = true;
									if(putStopAfterAnimation)
										putStopAfterAnimation = false;
								}
								else
								{
									extraTagsForAuthorStream.InsertSlideEndMethod = true;
									if(navigationSetting)
										putStopAfterAnimation=userNavigationValue;				
								}
							
							if(node.Attributes["advanceonclick"]!=null)
								if(node.Attributes["advanceonclick"].InnerText.ToLower().Trim()=="t" && putStopAfterAnimation)
									putStopAfterAnimation = true;

							// Transition sounds are tracked only when audio is not excluded. The
							// sound path is reset for every slide with a transition.
							if(audioQuality.ToLower().Trim()!="exclude")
							{
								soundPath="";
								// With LoopSoundUntilNext present, its "t"/other value sets
								// continueFromSlide1. That value persists to later slides whose
								// transitions lack the attribute, across calls too.
								if(node.Attributes["LoopSoundUntilNext"]!=null)
								{
									if(node.Attributes["LoopSoundUntilNext"].InnerText.ToLower().Trim()=="t")
										continueFromSlide1 = true;
									else
										continueFromSlide1 = false;
									//store sound according to slide index
									if(node.Attributes["soundpath"]!=null)
									{
										// The sound file becomes a SWF of the same base name in
										// the clicks folder. For example, "D:\media\chime.wav"
										// with clicks file "D:\out\clicks.xml" gives
										// "D:\out\chime.swf". The name must contain a dot.
										soundPath = node.Attributes["soundpath"].InnerText.ToString();
										if(soundPath.Length>0)
										{
											soundPath = soundPath.Substring(soundPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1 );
											soundPath = soundPath.Substring(0,soundPath.LastIndexOf("."));
											soundPath = clicksXMLFile.Substring(0,clicksXMLFile.LastIndexOfAny(new char[] { '\\', '/' })) + "\\" + soundPath + ".swf";
										}
									}
									// The Hashtable indexer returns null for a missing key, so
									// only the first sound path recorded for a slide index is
									// kept.
									if(soundPath.Length>0 && transitionSoundIndex[iSlideDisp]==null)
										transitionSoundIndex.Add(iSlideDisp,soundPath);

									slideOnTime.Append(slideNode.SelectSingleNode("transition").OuterXml.ToString());
								}
								else
								{
									// No LoopSoundUntilNext here. If the previous slide did not
									// itself use a transition sound and looping was switched on
									// earlier, every "/>" in the markup gets
									// LoopSoundUntilNext="t" added, so `<transition speed="2" />`
									// becomes `<transition speed="2"  LoopSoundUntilNext="t" />`.
									if(!isTransitionSound)
									{
										if(continueFromSlide1)
										{
											transitionXML.Append(slideNode.SelectSingleNode("transition").OuterXml.ToString());
										
											if(continueFromSlide1)
												transitionXML.Replace("/>"," LoopSoundUntilNext=\"t\" />");
											else
												transitionXML.Replace("/>"," LoopSoundUntilNext=\"f\" />");
										}
										else
											transitionXML.Append(slideNode.SelectSingleNode("transition").OuterXml.ToString());
									}
									else
									{
										// The previous slide already used a transition sound, so
										// this slide's transition markup is passed through
										// unchanged.
										transitionXML.Append(slideNode.SelectSingleNode("transition").OuterXml.ToString());
					
									}
									slideOnTime.Append(transitionXML.ToString());
								}
							}
							else
								slideOnTime.Append(slideNode.SelectSingleNode("transition").OuterXml.ToString());
						}

						// With master graphics on, the master's content is appended before the
						// slide's, so master shapes come first in the string. With the flag
						// absent, the slide must have a content element.
						if(slideNode.SelectSingleNode("usemastergraphics")!=null)
						{
							if(slideNode.SelectSingleNode("usemastergraphics").InnerText.ToString().ToLower().Trim()=="msotrue")
							{
								if(masterSlide.SelectSingleNode("content")!=null)
									slideOnTime.Append(masterSlide.SelectSingleNode("content").InnerXml.ToString());
								if(slideNode.SelectSingleNode("content")!=null)
									slideOnTime.Append(slideNode.SelectSingleNode("content").InnerXml.ToString());
							}
							else
							{
								if(slideNode.SelectSingleNode("content")!=null)
									slideOnTime.Append(slideNode.SelectSingleNode("content").InnerXml.ToString());
							}
						}
						else
							slideOnTime.Append( slideNode.SelectSingleNode("content").InnerXml.ToString());
					
						// "//footer" searches the whole document. Only this slide's own
						// footer/type children are appended, and a slide without them adds
						// nothing.
						if(slideNode.SelectNodes("//footer").Count>0)
						{
							XmlNodeList footerNode = slideNode.SelectNodes("footer/type");
							foreach(XmlNode fNode in footerNode)
								slideOnTime.Append(fNode.OuterXml.ToString());
							if(footerNode!=null)
								footerNode = null;
						}

						//resume checking for animation
						slideXML.Append("<slide>" + slideOnTime.ToString() + "</slide>");

						// to display slide count on web site
						processEvent = new ProcessSlideEventArgs();
						// A first event carrying only counts is raised before ExtractSlideXML
						// runs, so listeners can show which slide is starting.
						processEvent.totalSlides=parseXmlPPT.SlideCount;
						processEvent.presentSlide=iSlideDisp;
						slideProcessedHandler(this,processEvent);

						#region ExtractSlideXml & extract slides after animations
						// Per-slide values are pushed into slideObjects and the static
						// AnimationProperties just before extraction, since earlier transition
						// handling may have changed them.
						slideObjects.IsPutStopAfterAnim = putStopAfterAnimation;
						AnimationProperties.UseReharseTime = useRehearseTimings;

						// The else pairs with the inner if. The path is either "slide3.swf" or the
						// clicks folder plus that name, such as "D:\out\slide3.swf".
						if(writeClicksXML)
							if(useRelativePathForSlides)
								slideObjects.ClickXmlPathInfo = "slide" + iSlideDisp.ToString() + ".swf";
							else
								slideObjects.ClickXmlPathInfo = clicksXMLFile.Substring(0,clicksXMLFile.LastIndexOfAny(new char[] { '\\', '/' })+1) + "slide" + iSlideDisp.ToString() + ".swf";
						slideObjects.ImageQty = setImageQuality;
						// Does the actual conversion of the assembled slide string. It may add
						// fragments to clickXmlSL and update the shared ExtraTags.
						slideObjects.ExtractSlideXML(slideXML.ToString(),iSlideDisp,slideWidth,slideHeight,slideTitle,annotationsFilePath,frameRate,clickXmlSL,useRehearseTimings,extraTagsForAuthorStream);
						// Remembered for the next slide's transition handling.
						isTransitionSound = slideObjects.UseSoundInTransition();

						// processEvent is always set at this point, so the completion event gets a
						// fresh args object and the start event object is left as it was sent.
						if(processEvent!=null)
						{
							processEvent=null;
							processEvent = new ProcessSlideEventArgs();
						}

						processEvent.totalSlides=totalSlides;
						processEvent.presentSlide=iSlideDisp;
						processEvent.framesInCurrentSlide=slideObjects.TotalFramesInSlide;
						processEvent.slideName="slide" + iSlideDisp.ToString() + ".swf";
						// Derived from xmlPath's file name, not from the slide index:
						// "D:\out\Slide1.SWF" gives "slide1.jpg", and a name without ".swf" is
						// only lowercased.
						processEvent.slideImage = xmlPath.Substring(xmlPath.LastIndexOfAny(new char[] { '\\', '/' })+1).ToLower().Replace(".swf",".jpg");
						
						if(extraTagsForAuthorStream.SetResolutionForSlide)
						{
							processEvent.slideHeight = extraTagsForAuthorStream.CanvasHeight;
							processEvent.slideWidth = extraTagsForAuthorStream.CanvasWidth;
						}
						else
						{
							processEvent.slideHeight = this.slideHeight;
							processEvent.slideWidth = this.slideWidth;
						}

						processEvent.transitionSettings=slideObjects.TransitionSettings;
						// The completion event for the last slide is held back and raised after
						// the clicks and summary files are written.
						if(iSlideDisp!=totalSlides)
							slideProcessedHandler(this,processEvent);

						slideXML.Remove(0,slideXML.Length);
						if(cmExcep!=null)
							cmExcep.WriteLog(cmExcep.SetLogFilePath,"\r\n*************End Slide " + iSlideDisp + " at time : " + System.DateTime.Now.ToString());

					#endregion // ExtractSlideXml & extract slides after animations
					}

					//We need to keep totalslide in slidetrack, sowe dont move this into ExtractSlideXML method
					if(clickXmlSL.Count>0)//length required as it contains compressed string, otherwise byte array need to keeped in arraylist
					{
						// Three-step use of createClickXml: start the document, append each stored
						// fragment in sorted key order, then save. Saving also writes
						// authorPresentation.xml when addRemoveTag is on.
						createClickXml(true,false,"");
						foreach (DictionaryEntry sortedItem in clickXmlSL)
							createClickXml(false,false,sortedItem.Value.ToString());
						createClickXml(false,true,"");
					}

					// The held-back completion event of the last slide, raised once all files are
					// written. With a slidecount of 0 the loop never runs and listeners receive
					// null args.
					slideProcessedHandler(this,processEvent);
				}
				catch(XmlException xmlEx)
				{
					// The parse error is folded into cmExcep, logged with a fixed marker and
					// rethrown as a parser error. Throwing from this catch does not pass through
					// the general catch below.
					cmExcep.CustomisedMessage = xmlEx.Message;
					//because arraylist.toString gives only classname,(huge arraylist with problem)
					cmExcep.Description = xmlEx.ToString() + "\r\n" + (xmlEx.InnerException==null?"null":xmlEx.InnerException.ToString());
					cmExcep.WriteLog(cmExcep.SetLogFilePath,"parseXML_575");
					cmExcep.SetExceptionType=AuthorPointException.ExceptionType.AuthorPoint_ParserError;
					throw(cmExcep);
				}
				catch(Exception ee)
				{
					cmExcep.CustomisedMessage = ee.Message;
					//because arraylist.toString gives only classname,(huge arraylist with problem)
					cmExcep.Description = ee.ToString() + "\r\n" + (ee.InnerException==null?"null":ee.InnerException.ToString());
					cmExcep.WriteLog(cmExcep.SetLogFilePath,"parseXML_583");
					cmExcep.SetExceptionType=AuthorPointException.ExceptionType.AuthorPoint_ParserError;
					throw(cmExcep);
				}
				finally
				{
					// Runs on success or failure. Dropping slideObjects means the next whole-file
					// call rebuilds everything through the initialisation block, which it always
					// enters because the file exists.
					xmlPPTDOMObj = null;
					if(slideObjects!=null)
						slideObjects = null;
					if(cmExcep!=null)
						cmExcep.WriteLog(cmExcep.SetLogFilePath,"\r\n*****End Session******\r\n\t" + System.DateTime.Now.ToString());

				}
			}
			else
			{
				try
				{
					// Single-slide mode. Counts come from the caller, because no file is read to
					// learn them.
					ProcessSlideEventArgs processEvent = new ProcessSlideEventArgs();
					processEvent.totalSlides=totalSlidesCount;
					processEvent.presentSlide=slideNumber;
					slideProcessedHandler(this,processEvent);
					if(writeClicksXML)
						if(useRelativePathForSlides)
							slideObjects.ClickXmlPathInfo = "slide" + slideNumber.ToString() + ".swf";
						else
							slideObjects.ClickXmlPathInfo = clicksXMLFile.Substring(0,clicksXMLFile.LastIndexOfAny(new char[] { '\\', '/' })+1) + "slide" + slideNumber.ToString() + ".swf";
					// Uses the size taken from the imported node. The canvas adjustment applied in
					// whole-file mode is not done here.
					slideObjects.ExtractSlideXML(slideXML.ToString(),slideNumber,slideWidth,slideHeight,slideTitle,annotationsFilePath,frameRate,clickXmlSL,useRehearseTimings,extraTagsForAuthorStream);

					ProcessSlideEventArgs processEventArgs = new ProcessSlideEventArgs();
					processEventArgs.totalSlides=totalSlidesCount;
					processEventArgs.presentSlide=slideNumber;
					processEventArgs.framesInCurrentSlide=slideObjects.TotalFramesInSlide;
					processEventArgs.slideName="slide" + slideNumber.ToString() + ".swf";
					processEventArgs.slideImage = xmlPath.Substring(xmlPath.LastIndexOfAny(new char[] { '\\', '/' })+1).ToLower().Replace(".swf",".jpg");
					processEventArgs.slideHeight = slideHeight;
					processEventArgs.slideWidth = slideWidth;
					processEventArgs.transitionSettings=slideObjects.TransitionSettings;
					slideProcessedHandler(this,processEventArgs);
					slideXML.Remove(0,slideXML.Length);
					// clickXmlSL lives for the whole session, so after every slide the clicks file
					// and the summary are rewritten with all entries gathered so far.
					if(clickXmlSL.Count>0)//length required as it contains compressed string , otherwise byte array need to keeped in arraylist
					{
						createClickXml(true,false,"");
						foreach (DictionaryEntry sortedItem in clickXmlSL)
							createClickXml(false,false,sortedItem.Value.ToString());
						createClickXml(false,true,"");
					}
				}
				catch(XmlException xmlEx)
				{
					cmExcep.CustomisedMessage = xmlEx.Message;
					//because arraylist.toString gives only classname,(huge arraylist with problem)
					cmExcep.Description = xmlEx.ToString() + "\r\n" + (xmlEx.InnerException==null?"null":xmlEx.InnerException.ToString());
					cmExcep.WriteLog(cmExcep.SetLogFilePath,"parseXML_575");
					cmExcep.SetExceptionType=AuthorPointException.ExceptionType.AuthorPoint_ParserError;
					throw(cmExcep);
				}
				catch(Exception ee)
				{
					cmExcep.CustomisedMessage = ee.Message;
					//because arraylist.toString gives only classname,(huge arraylist with problem)
					cmExcep.Description = ee.ToString() + "\r\n" + (ee.InnerException==null?"null":ee.InnerException.ToString());
					cmExcep.WriteLog(cmExcep.SetLogFilePath,"parseXML_583");
					cmExcep.SetExceptionType=AuthorPointException.ExceptionType.AuthorPoint_ParserError;
					throw(cmExcep);
				}
				finally
				{
					// slideObjects is kept between single-slide calls and released only when the
					// caller marks the last slide.
					if(isComplete)
					{
						if(slideObjects!=null)
							slideObjects = null;
					}
						if(cmExcep!=null)
							cmExcep.WriteLog(cmExcep.SetLogFilePath,"\r\n*****End Session******\r\n\t" + System.DateTime.Now.ToString());

				}
			}
		}
		// <summary>
		// method createAStreamXml is called by 
		// createClickXml when last flag isSave is true. It writes
		// animation info and other params like navigation settings,
		// transitions, total time of animation etc.
		//
		//	<presentation>
		//	  <properties>
		//	    <title />
		//	    <creationdate>3/8/2005 0:10:09</creationdate>
		//	    <video />
		//	    <audio>off</audio>
		//	    <navigationonclick>true</navigationonclick>
		//	    <animations>true</animations>
		//	    <transitions>true</transitions>
		//	    <totaltime>13.35</totaltime>
		//	    <thumbnail>ThumbnailSlide1.swf</thumbnail>
		//	  </properties>
		//	- <slides>
		//	  - <slide index="1">
		//	      <notes></notes>
		//	      <slidetext></slidetext>
		//	    </slide>
		//	  - <slide index="2">
		//	      <notes></notes>
		//	      <slidetext></slidetext>
		//	    </slide>
		//	- <slide index="3">
		//	 </slide>
		//	- <slide index="4">
		//	   </slide>
		// </summary> 
		private void createAStreamXml(string pathXmlFileToOpen)
		{
			// Reads back the saved clicks XML and writes authorPresentation.xml in the same
			// folder. The file has a properties section built from the session flags and a slides
			// section rebuilt from the slide and frame elements of the clicks file.
			if(cmExcep!=null)
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"Start creating authorPresentation : " + putStopAfterAnimation);
			string narrationOn="";
			CreateXMLDom objCreateXMLDom = null;
			XmlDocument pptSlideDom = null;
			try
			{
				// The builder is opened with StartCreatingXML(false, "") and later receives the
				// output path through StartCreatingXML(true, path). Elements are created and
				// attached through its methods in between.
				objCreateXMLDom = new CreateXMLDom();
				objCreateXMLDom.StartCreatingXML(false,"");
                XmlElement root = objCreateXMLDom.CreateParentNode("presentation");
				root = null;
				//write properties
				root = objCreateXMLDom.CreatingElementNode("properties");

				//write title Node
				XmlElement elementNode = objCreateXMLDom.CreatingElementNode("title");
				objCreateXMLDom.AddTextToNode(elementNode,"",true);
				objCreateXMLDom.AddToParentNode(root,elementNode);
				elementNode = null;

				//write date and time
				elementNode = objCreateXMLDom.CreatingElementNode("creationdate");
				// Local time formatted by the current culture.
				objCreateXMLDom.AddTextToNode(elementNode,System.DateTime.Now.ToString(),true);
				objCreateXMLDom.AddToParentNode(root,elementNode);
				elementNode = null;
				
				//write video
				elementNode = objCreateXMLDom.CreatingElementNode("video");
				objCreateXMLDom.AddTextToNode(elementNode,"",true);
				objCreateXMLDom.AddToParentNode(root,elementNode);
				elementNode = null;

				//write audio
				elementNode = objCreateXMLDom.CreatingElementNode("audio");
				// "on" only when narrations were requested. Excluded audio quality does not change
				// this value.
				if(addNarrations)
					narrationOn = "on";
				else
					narrationOn = "off";
				objCreateXMLDom.AddTextToNode(elementNode,narrationOn,false);
				objCreateXMLDom.AddToParentNode(root,elementNode);
				elementNode = null;
				narrationOn = "";

				//write navigation
				elementNode = objCreateXMLDom.CreatingElementNode("navigationonclick");
				// Reflects navigationSetting after all slides have run, so one timed narrated
				// slide makes the whole presentation report false.
				if(navigationSetting)
					objCreateXMLDom.AddTextToNode(elementNode,"true",false);
				else
					objCreateXMLDom.AddTextToNode(elementNode,"false",false);
				objCreateXMLDom.AddToParentNode(root,elementNode);
				elementNode = null;
				
				//write animation
				elementNode = objCreateXMLDom.CreatingElementNode("animations");
				// Booleans collected by ExtractSlideXML, written in lowercase "true"/"false".
				objCreateXMLDom.AddTextToNode(elementNode,extraTagsForAuthorStream.HasAnimation.ToString().ToLower(),false);
				objCreateXMLDom.AddToParentNode(root,elementNode);
				elementNode = null;

				//write transition
				elementNode = objCreateXMLDom.CreatingElementNode("transitions");
				objCreateXMLDom.AddTextToNode(elementNode,extraTagsForAuthorStream.HasTransition.ToString().ToLower(),false);
				objCreateXMLDom.AddToParentNode(root,elementNode);
				elementNode = null;

				//write total time
				elementNode = objCreateXMLDom.CreatingElementNode("totaltime");
				// Total frames of all slides divided by the frame rate gives the running time in
				// seconds.
				double time = extraTagsForAuthorStream.TotalTimeOfPresentation/frameRate;
				objCreateXMLDom.AddTextToNode(elementNode,time.ToString(),false);
				objCreateXMLDom.AddToParentNode(root,elementNode);
				elementNode = null;

				//write thumbNail image path
				elementNode = objCreateXMLDom.CreatingElementNode("thumbnail");
				// The thumbnail name is fixed, whatever thumbnailsPath holds.
				objCreateXMLDom.AddTextToNode(elementNode,"ThumbnailSlide1.swf",false);
				objCreateXMLDom.AddToParentNode(root,elementNode);
				elementNode = null;
					
				objCreateXMLDom.AddParentNode(root);
				root = null;

				//write slides
				root = objCreateXMLDom.CreatingElementNode("slides");

				pptSlideDom = new XmlDocument();
				pptSlideDom.XmlResolver = null;
				pptSlideDom.Load(pathXmlFileToOpen);

				// Every slide element under any root element, in document order. Header elements
				// and frame entries both appear in this list.
				XmlNodeList slideList = pptSlideDom.SelectNodes("//root//slide");

				// framesPresentInSlide counts frame entries since the last slide header.
				// slideNumber counts headers and becomes the output index.
				int framesPresentInSlide=0;
				int slideNumber=0;
				Hashtable ht = new Hashtable();
				XmlElement animationChildNode = null,animationParentNode=null ;
				// Each element is classified by its first attribute that elementName does not map.
				// A value of "0" marks a frame entry that adds an animation to the current slide.
				// Any other value opens a new slide. Mapped attributes of a header become child
				// elements.
				foreach (XmlNode sNode in slideList)
				{
					//Start extracting attributes and its values
					foreach (XmlAttribute  sAttribute  in sNode.Attributes)
					{
						// Mapped names come back non-empty. Everything else comes back as an empty
						// string, which marks the deciding attribute.
						string name = elementName(sAttribute.Name);
						//if sAttribute is not frame - start slide in authorPresentation
						if(name.Length==0)
						{
							//check for total frames
							if(sAttribute.Value == "0")
							{
								// The first frame entry after a header creates the animations
								// container. Later entries append to the same container.
								framesPresentInSlide++;
								if(framesPresentInSlide == 1)
								{
									animationChildNode = null;
									animationParentNode = objCreateXMLDom.CreatingElementNode("animations");
									animationChildNode = objCreateXMLDom.CreatingElementNode("animation");
									// The entry must carry a frame attribute. The id is the
									// entry's 1-based position within its slide.
									ht.Add("frame",sNode.Attributes["frame"].Value);
									ht.Add("id",framesPresentInSlide);
									objCreateXMLDom.AddMultipleAttributes(animationChildNode,ht);
									objCreateXMLDom.AddToParentNode(animationParentNode,animationChildNode);
									objCreateXMLDom.AddToParentNode(elementNode,animationParentNode);
									objCreateXMLDom.AddToParentNode(root,elementNode);
									// Hashtable.Add throws on a duplicate key, so the table is
									// cleared after each use before the next entry adds "frame"
									// and "id" again.
									if(ht.Count>0)
										ht.Clear();
								}
								else
								{
									animationChildNode = null;
									animationChildNode = objCreateXMLDom.CreatingElementNode("animation");
									ht.Add("frame",sNode.Attributes["frame"].Value);
									ht.Add("id",framesPresentInSlide);
									objCreateXMLDom.AddMultipleAttributes(animationChildNode,ht);
									objCreateXMLDom.AddToParentNode(animationParentNode,animationChildNode);
									objCreateXMLDom.AddToParentNode(elementNode,animationParentNode);
									objCreateXMLDom.AddToParentNode(root,elementNode);
									if(ht.Count>0)
										ht.Clear();
								}
								// Stops reading this entry's attributes, so none of them become
								// children of the slide.
								break;
							}
							else
							{
								// A new slide starts: the frame count resets so following mapped
								// attributes and the empty notes are added. The previous slide
								// element is handed to the builder before the new one is created.
								framesPresentInSlide=0;
								slideNumber++;
								//create node slide
								if(slideNumber!=1)
									objCreateXMLDom.AddParentNode(root);
								elementNode = objCreateXMLDom.CreatingElementNode("slide");
								objCreateXMLDom.AddAttributes(elementNode,"index",slideNumber.ToString());
								
								//add transition sound for slide matching authorpresentation slide
								//when sound is specified and not contain in xml
								if(transitionSoundIndex.Count>0 && transitionSoundIndex.ContainsKey(slideNumber))
								{
									// Adds the SWF path recorded during conversion when this slide
									// index had a transition sound. The keys are boxed ints, so
									// the int slideNumber matches them.
									animationChildNode = null;
									animationChildNode = objCreateXMLDom.CreatingElementNode("transitionsound");
									objCreateXMLDom.AddTextToNode(animationChildNode,transitionSoundIndex[slideNumber].ToString(),false);
									objCreateXMLDom.AddToParentNode(elementNode,animationChildNode);
									objCreateXMLDom.AddToParentNode(root,elementNode);
								}

							}
						}
						else
						{
							// Mapped attributes are copied only on headers. "frame" is mapped so
							// that it never counts as the deciding attribute, but it is not
							// written as a child.
							if (framesPresentInSlide==0 && name!="frame")
							{	
								animationChildNode = null;
								animationChildNode = objCreateXMLDom.CreatingElementNode(name);
								StringBuilder sbForTitle=null;
								if(name.ToLower()=="title")
								{
									// Vertical tabs and CRLF pairs are stripped from titles:
									// "Intro\vPart" becomes "IntroPart".
									sbForTitle = new StringBuilder();
									sbForTitle.Append(sAttribute.Value.ToString());
									sbForTitle.Replace("\v","");
									sbForTitle.Replace("\r\n","");
									objCreateXMLDom.AddTextToNode(animationChildNode,sbForTitle.ToString(),true);
									sbForTitle.Remove(0,sbForTitle.Length);
									if(sbForTitle!=null)
										sbForTitle = null;
								}
								else
									objCreateXMLDom.AddTextToNode(animationChildNode,sAttribute.Value,false);
								objCreateXMLDom.AddToParentNode(elementNode,animationChildNode);
								objCreateXMLDom.AddToParentNode(root,elementNode);
							}

						}

					}
					// After a header, empty notes and slidetext elements are always added. Frame
					// entries leave the count above zero and skip this.
					if(framesPresentInSlide==0)
					{
						//if notes attribute not found
						animationChildNode = null;
						animationChildNode = objCreateXMLDom.CreatingElementNode("notes");
						objCreateXMLDom.AddTextToNode(animationChildNode,"",true);
						objCreateXMLDom.AddToParentNode(elementNode,animationChildNode);
						objCreateXMLDom.AddToParentNode(root,elementNode);

						//also create slidetext called notes in xml
						animationChildNode = null;
						animationChildNode = objCreateXMLDom.CreatingElementNode("slidetext");
						objCreateXMLDom.AddTextToNode(animationChildNode,"",true);
						objCreateXMLDom.AddToParentNode(elementNode,animationChildNode);
						objCreateXMLDom.AddToParentNode(root,elementNode);
					}
				}
				// end document and save path
				objCreateXMLDom.AddParentNode(root);
				objCreateXMLDom.AddRootNode();
				// Saved beside the clicks file: "D:\out\clicks.xml" gives
				// "D:\out\authorPresentation.xml". The file name is fixed.
				objCreateXMLDom.StartCreatingXML(true,pathXmlFileToOpen.Substring(0,pathXmlFileToOpen.LastIndexOfAny(new char[] { '\\', '/' })+1) + "authorPresentation.xml");
				if(cmExcep!=null)
					cmExcep.WriteLog(cmExcep.SetLogFilePath,"Saving authorPresentation :");
			}
			catch (XmlException xmlEx)
			{
				// Only XML errors are wrapped here. Any other exception leaves this method as is
				// and reaches createClickXml's caller unwrapped.
				cmExcep.CustomisedMessage = xmlEx.Message;
				cmExcep.Description = xmlEx.ToString() + "\r\n" + (xmlEx.InnerException==null?"null":xmlEx.InnerException.ToString());
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"parseXML_575");
				cmExcep.SetExceptionType=AuthorPointException.ExceptionType.AuthorPoint_ParserError;
				throw(cmExcep);
			}
			if(objCreateXMLDom!=null)
				objCreateXMLDom = null;
			if(pptSlideDom!=null)
				pptSlideDom=null;
		}
		// <summary>
		// Chekck the name of attribute.
		// </summary> 
		private string elementName(string nameAttribute)
		{
			// Maps clicks XML attribute names to the element names used in authorPresentation.xml,
			// so "path" becomes "fileurl", "swidth" becomes "width" and "sheight" becomes
			// "height". An empty result is the marker createAStreamXml uses to pick out slide
			// headers and frame entries.
			switch(nameAttribute)
			{
				case "transition":
					return "transition";
				case "totalframes":
					return "totalframes";
				case "title":
					return "title";
				case "path":
					return "fileurl";
				case "swidth":
					return "width";
				case "sheight":
					return "height";
				case "frame":
					return "frame";
				default:
					return "";
			}
		}
		
		/// <summary>
		/// Three modes picked by the flags, with initialize taking precedence over saveXML. Calls
		/// must go initialize, then any number of appends with a fragment, then save.
		/// </summary>
		private void createClickXml(bool initialize,bool saveXML,string xmlSlide)
		{
			if(initialize == true) //initialize value
			{
				if(cmExcep!=null)
					cmExcep.WriteLog(cmExcep.SetLogFilePath,"Start creating Click xml " + clicksXMLFile);
				// A new document with only the xml version processing instruction. Any earlier
				// clicks document is discarded.
				xmDomForClicksXML = new XmlDocument();
				XmlProcessingInstruction _processInstruction=null;
				_processInstruction = xmDomForClicksXML.CreateProcessingInstruction("xml","version='1.0'");
				xmDomForClicksXML.AppendChild(_processInstruction);
				// The root is created but attached only on save, so appended slides collect under
				// a detached element until then.
				xmRootElementForClicksXML = xmDomForClicksXML.CreateElement("root");

			}
			else if(saveXML==true) //containing last slide
			{
				// An existing file is deleted before saving. The document reference is then
				// dropped, so a further append needs a fresh initialize call.
				xmDomForClicksXML.AppendChild(xmRootElementForClicksXML);
				// createAStreamXml reads the file just saved, so this save must finish first.
				if(File.Exists(clicksXMLFile))
					File.Delete(clicksXMLFile);
				xmDomForClicksXML.Save(clicksXMLFile);
				if(cmExcep!=null)
					cmExcep.WriteLog(cmExcep.SetLogFilePath,"Save Click xml " + clicksXMLFile);
				if(xmDomForClicksXML!=null)
					xmDomForClicksXML = null;
				if(addRemoveTag)
					createAStreamXml(clicksXMLFile);
			}
			else
			{
				// The fragment is parsed without a resolver. Its slide nodes are imported deep,
				// because nodes from one XmlDocument cannot be appended to another without
				// ImportNode.
				XmlDocument xmlSlideDom = new XmlDocument();
				xmlSlideDom.XmlResolver=null;
				xmlSlideDom.LoadXml(xmlSlide);
				try
				{
					//Get slide Node
					XmlNodeList slideNode  = xmlSlideDom.SelectNodes("/root/slide");
					foreach(XmlNode sNode in slideNode)
						xmRootElementForClicksXML.AppendChild(xmDomForClicksXML.ImportNode(sNode,true));
				}
				catch(XmlException xmlEx)
				{
					// Writes to logFilePath directly. It holds the same value copied into cmExcep
					// at initialisation.
					cmExcep.CustomisedMessage = xmlEx.Message;
					cmExcep.Description = xmlEx.ToString() + "\r\n" + (xmlEx.InnerException==null?"null":xmlEx.InnerException.ToString());
					cmExcep.WriteLog(logFilePath,"Error Reported");
					cmExcep.SetExceptionType=AuthorPointException.ExceptionType.AuthorPoint_ParserError;
					throw(cmExcep);
				}
				catch(Exception ee)
				{
					cmExcep.CustomisedMessage = ee.Message;
					cmExcep.Description = ee.ToString() + "\r\n" + (ee.InnerException==null?"null":ee.InnerException.ToString());
					cmExcep.WriteLog(logFilePath,"Error Reported");
					cmExcep.SetExceptionType=AuthorPointException.ExceptionType.AuthorPoint_ParserError;
					throw(cmExcep);
				}
				finally
				{
					xmlSlideDom = null;
				}
			}
		}

		/// <summary>
		/// Builds a canvas with the primary screen's aspect ratio that keeps the slide's full
		/// height or width. It stores the canvas size, the centring offsets and the
		/// screen-to-canvas scale in ExtraTags.
		/// </summary>
		private void GetCanvasSize(int screenWidth,int screenHeight,double slideW,double slideH)
		{
			double cWidth=0;
			double cHeight=0;
			// Get screen width/height ratio ( slide width will always be greater than height)
			double screenRatio = Convert.ToDouble(screenWidth) / Convert.ToDouble(screenHeight);
			// Get slide width/height ratio
			double slideRatio = slideW / slideH;
			double heightW = 0;
			double extraHeightW = 0;
			// A screen wider than the slide keeps the slide height, and the width works out to
			// screenWidth * slideH / screenHeight. On a 1920x1080 screen with a 720x540 slide,
			// heightW is 540, which is 50 percent or 960 pixels, giving a 960x540 canvas.
			if(screenRatio > slideRatio)// if required canvas must grow in width
			{
				// if slide height is greater than screen height then find out the extra height to be increased
				// extra width required 
				if(slideH > screenHeight)
				{
					// Slide taller than the screen: the width grows by the same percentage that
					// the slide height exceeds the screen height.
					heightW = slideH - screenHeight;
					extraHeightW = (heightW*100)/screenHeight;
					extraHeightW = (extraHeightW * screenWidth) /100;
					cHeight = slideH;
					cWidth = screenWidth + extraHeightW;
				}
				else // if slide height is less than screen height
				{
					
					// Slide shorter than the screen: the width shrinks by the same percentage that
					// the slide height falls short.
					heightW = screenHeight - slideH;
					extraHeightW = (heightW*100)/screenHeight;
					extraHeightW = (extraHeightW * screenWidth) / 100 ;
					cHeight = slideH;
					cWidth = screenWidth - extraHeightW;
				}
			}
			else if(screenRatio < slideRatio)// if required canvas must grow in height
			{
				// A screen narrower than the slide keeps the slide width, and the height becomes
				// screenHeight * slideW / screenWidth. On a 1280x1024 screen with a 960x540 slide,
				// heightW is 320, which is 25 percent or 256 pixels, giving a 960x768 canvas.
				if(slideW > screenWidth)
				{
					heightW = slideW - screenWidth;
					extraHeightW = (heightW*100)/screenWidth;
					extraHeightW = (extraHeightW * screenHeight )/100;
					cWidth = slideW;
					cHeight = screenHeight + extraHeightW;
					
				}
				else
				{
					
					heightW = screenWidth - slideW;
					extraHeightW = (heightW*100)/screenWidth;
					extraHeightW = (extraHeightW * screenHeight) /100;
					cWidth = slideW;
					cHeight = screenHeight - extraHeightW;
				}
			}
			else
			{
				// Equal aspect ratios leave the canvas at the slide size, so the offsets below are
				// zero.
				cWidth = slideW;
				cHeight = slideH;
			}
			//updating extra tags for Author Stream

			extraTagsForAuthorStream.CanvasWidth = cWidth;
			// The whole-file loop copies these values into slideOriWidth and slideOriHeight and
			// into the size reported to listeners.
			extraTagsForAuthorStream.CanvasHeight = cHeight;

			extraTagsForAuthorStream.ScrAdjX1 = 0;
			extraTagsForAuthorStream.ScrAdjY1 = 0;
			// Offsets that centre the slide on the canvas: a 720-wide slide on a 960-wide canvas
			// gets (960-720)/2 = 120.
			extraTagsForAuthorStream.ScrAdjX = (cWidth - slideW) / 2;
			extraTagsForAuthorStream.ScrAdjY = (cHeight - slideH) / 2;
			// Canvas units per screen pixel, used to place annotations and pointers. The 960x540
			// canvas on a 1920x1080 screen gives 0.5 on both axes.
			extraTagsForAuthorStream.AnotationAndPointerAdjX = (cWidth) / screenWidth;
			extraTagsForAuthorStream.AnotationAndPointerAdjY = (cHeight) / screenHeight;
		}
		/// <summary>
		/// Carries the last LoopSoundUntilNext choice to later slides whose transitions omit it. It
		/// persists across InitializeXML calls on the same instance.
		/// </summary>
		private bool continueFromSlide1 = false;

		#region properties
		/// <summary>
		/// Custom accessors combine handlers into slideProcessedHandler, which InitializeXML
		/// invokes directly.
		/// </summary>
		public event SlideProcessed SlideProcessedEvent
		{
			// Delegate.Combine returns a new multicast delegate. A null current value simply
			// yields the added handler.
			add{slideProcessedHandler = (SlideProcessed)System.Delegate.Combine(slideProcessedHandler,value);}
			remove{slideProcessedHandler = (SlideProcessed)System.Delegate.Remove(slideProcessedHandler,value);}
		}
		/// <summary>
		/// Read only while InitializeXML sets up the session, where it is passed to ExtraTags and
		/// logged.
		/// </summary>
		public string SetDecimalCharacter
		{
			get{return setDecimalCharacter;}
			set{setDecimalCharacter = value;}
		}
		public int SetImageQuality
		{
			get{return setImageQuality;}
			set{setImageQuality = value;}
		}
		public string SetThumbnailsPath
		{
			set
			{
				// A path to a missing folder is stored but does not enable thumbnails. A later
				// value never switches them off again.
				thumbnailsPath = value;
				if(Directory.Exists(thumbnailsPath))
					createThumbnails=true;
			}
		}
		public bool SetResolutionForSlide
		{
			set{setResolutionForSlide = value;}
		}
		public bool AddRemoveTag
		{
			set{addRemoveTag = value;}
		}
		public bool AddPPT2FlashSDKWaterMark
		{
			set{addPPT2FlashSDKWaterMark = value;}
		}
		public bool Annotations
		{
			set{annotations = value;}
		}

		/// <summary>
		/// Must be set before the session starts, since it is copied into ExtraFunctions at
		/// initialisation.
		/// </summary>
		public int SetFrameRate
		{
			get{return frameRate;}
			set{frameRate = value;}
		}
		public int SetCompression
		{
			get{return compression;}
			set{compression = value;}
		}
		public string AnnotationsFilePath
		{
			set{annotationsFilePath = value;}
		}		

		public bool ReheasredTimings
		{
			set{useRehearseTimings = value;}
		}
		public bool AddNarrations
		{
			set{addNarrations = value;}
		}
		public AudioQualitySettings SetAudioQualitySettings
		{
			set
			{
				// Each enum value maps to a fixed audio quality string. A value outside the enum
				// leaves the previous string, "adpcm(med)" by default.
				if(value == AudioQualitySettings.high)
					audioQuality="adpcm(high)";
				else if(value == AudioQualitySettings.medium)
					audioQuality="adpcm(med)";
				else if(value == AudioQualitySettings.low)
					audioQuality="adpcm(low)";
				else if(value == AudioQualitySettings.veryLow)
					audioQuality="adpcm(verylow)";
				else if(value==AudioQualitySettings.excludeNarrations)
					audioQuality="exclude";
			}
		}
		public SlideNavigationSettings SetSlideNavigationSettings
		{
			set
			{
				// Only OnClick enables stopping after the last animation. Automatic and
				// OnClickAndAutomatic both clear it. The choice is also kept in
				// userNavigationValue so per-slide transition handling can restore it.
				if(value == SlideNavigationSettings.OnClick)
				{
					putStopAfterAnimation = true;
					userNavigationValue=putStopAfterAnimation;
				}
				else
				{
					putStopAfterAnimation = false;
					userNavigationValue=putStopAfterAnimation;
				}
			}
		}
		public string Title
		{
			get{return title;}
			set{title=value;}
		}
		public string ClicksXMLFile
		{
			set{clicksXMLFile=value;}
		}
		public bool WriteClicksXML
		{
			set{writeClicksXML = value;}
		}
		public bool UseRelativePathForSlides
		{
			set{useRelativePathForSlides = value;}
		}
		public string LogFilePath
		{
			set{logFilePath=value;}
		}
		public string SetAudioFilesPath
		{
			set{audioFilesPath=value;}
		}
        #region "Variables to pass to ANIMOAutoScript"
		// SlideHeight, SlideWidth, SlideCount and CurrntSlide are accessed by ANIMOAutoScript after slide execution
		#endregion
		public double SlideHeight
		{
			// Returns the canvas-adjusted height when resolution adjustment is on, otherwise the
			// slide's own height.
			get{return slideOriHeight;}
			set{slideOriHeight = value;}
		}
		public double SlideWidth
		{
			get{return slideOriWidth;}
			set{slideOriWidth = value;}
		}
		public int SlideCount
		{
			get{return slideCount;}
			set{slideCount=value;}
		}
		public int CurrentSlide
		{
			get{return currentSlide;}
			set{currentSlide = value;}
		}
		/// <summary>
		/// Shared between slides and reset to empty on each slide whose transition is processed
		/// with audio on.
		/// </summary>
		private string soundPath = "";
		#endregion
		// SlideProcess eventargs is sent to each slideprocess event listners
		public delegate void SlideProcessed(object sender, ProcessSlideEventArgs e);


		/// <summary>
		/// Releases no fields and only tells the garbage collector that this object needs no
		/// finalization.
		/// </summary>
		public void Dispose()
		{
			// implementing interface
			GC.SuppressFinalize(this);
		}

		#region "IEnumerate member"
		public System.Collections.IEnumerator GetEnumerator()
		{
			// IEnumerator implementation
			return null;
		}
		#endregion
	}
}
