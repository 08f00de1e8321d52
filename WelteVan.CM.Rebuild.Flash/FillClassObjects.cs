/*
 * Turns one slide's XML into the ordered list of slide objects and the slide length in frames that
 * FillFrameInfo needs to build the frames. ExtractSlideXML loads the XML and adds a background,
 * using a default when the tag is absent, and then the transition. It then passes each type node
 * to the text, image, audio, table or movie parser; the text, image and table parsers also record
 * per-object timings in animationTime. Those timings are corrected, the slide length is worked out
 * from them and from the transition advance time, annotations are added, and everything goes to
 * GetFrameInfomation. The setters must be called before ExtractSlideXML, and slides must arrive in
 * order starting at 1, because a static frame counter carries over between calls.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using WelteVan.APException;

namespace WelteVan.CM.Rebuild.Flash
{
    /// <summary>
    /// Per-slide options come in through write-only properties; animationTime, objectsOnSlide and
    /// totalFramesInSlide are rebuilt on every ExtractSlideXML call, so they always describe the
    /// most recent slide.
    /// </summary>
    [CLSCompliant(true)]
    class FillClassObjects : IDisposable, IEnumerable
    {
        #region private Member Declaration
        /// <summary>
        /// Set near the end of each successful ExtractSlideXML from FillFrameInfo; if a call fails
        /// before that point, it keeps its previous value.
        /// </summary>
        bool useTransitionSound = false;
        //Will have list of AL,TL and so on...
        internal SortedList animationTime = null;

        //These are all the objects which are present in a particular slide.
        internal ArrayList objectsOnSlide = null;

        /// <summary>
        /// Passed unchanged to FillFrameInfo.ImageQty.
        /// </summary>
        private int imageQty = 0;
        internal bool hasAnnotations = false;
        /// <summary>
        /// Gates narration: audio type nodes are skipped entirely unless this is true.
        /// </summary>
        internal bool hasNarrations = false;
        /// <summary>
        /// Passed to FillFrameInfo as PutStop.
        /// </summary>
        internal bool isAnimationStop = false;
        /// <summary>
        /// Passed to each AudioObject parser.
        /// </summary>
        internal string audioQty = "";

        //Total number of frames in a slide.
        internal int totalFramesInSlide;
        //will contain the xml details of keywords...
        internal string clickXmlPathInfo = "";
        /// <summary>
        /// Passed to FillFrameInfo as AudioFilePath.
        /// </summary>
        internal string audioSlidePath = "";
        internal string transitionSettings = "";
        //Total number of frames in all the previous slides.
        internal static int totalFramesInPreviousSlide = 0;
        #endregion
        #region Public Property
        /// <summary>
        /// When set, it logs a start line for each slide, and the NullReference and general catches
        /// fill it and rethrow it; an XML error replaces it with a new exception.
        /// </summary>
        internal AuthorPointException cmExcep = null;
        internal AuthorPointException CmExcep
        {
            set { cmExcep = value; }
        }

        internal int ImageQty
        {
            set { imageQty = value; }
        }
        /// <summary>
        /// Both are copied onto FillFrameInfo's static settings at the start of every
        /// ExtractSlideXML call, so the most recent caller's values hold for every FillFrameInfo.
        /// </summary>
        internal bool addPPT2FlashSDKWaterMark = false,
            addRemoveTag = false;

        internal bool AddRemoveTag
        {
            set { addRemoveTag = value; }
        }
        internal bool AddPPT2FlashSDKWaterMark
        {
            set { addPPT2FlashSDKWaterMark = value; }
        }

        internal bool HasAnnotations
        {
            set { hasAnnotations = value; }
        }

        internal bool HasNarrations
        {
            set { hasNarrations = value; }
        }

        internal string AudioQty
        {
            set { audioQty = value; }
        }

        internal int TotalFramesInSlide
        {
            get { return totalFramesInSlide; }
            set { totalFramesInSlide = value; }
        }

        internal string TransitionSettings
        {
            get { return transitionSettings; }
            set { transitionSettings = value; }
        }

        internal bool IsPutStopAfterAnim
        {
            get { return isAnimationStop; }
            set { isAnimationStop = value; }
        }


        internal string ClickXmlPathInfo
        {
            set { clickXmlPathInfo = value; }
        }

        internal string AudioSlidePath
        {
            set { audioSlidePath = value; }
        }
        #endregion

        public FillClassObjects()
        {

        }

        /// <summary>
        /// slideXML must be well-formed XML. slideWidth, slideHeight, slideTitle, clickXmlSL and
        /// useRehearseTime are only passed on to the parsers and FillFrameInfo, while frameRate is
        /// used here to turn seconds into frames.
        /// </summary>
        internal void ExtractSlideXML(string slideXML, int slideNumber, double slideWidth, double slideHeight,
            string slideTitle, string path, int frameRate, SortedList clickXmlSL, 
            bool useRehearseTime, ExtraTags extraTagsAS)
        {
            string clipName = "";
            clipName = RandomClipName.Generate(6);
            // totalFramesInPreviousSlide is static and shared by all instances: slide 1 resets it,
            // and each slide adds its own frames at the end, so it is only correct when slides are
            // processed in order.
            if (slideNumber == 1) //new start for each flash object
                totalFramesInPreviousSlide = 0;
            totalFramesInSlide = 0;
            // Filled with corrected timing lists under the same keys as animationTime, and passed
            // by ref into every GetCorrectedTimings call while it is being filled.
            Hashtable tempTimingsHS = new Hashtable();
                        
            // These are replaced rather than cleared, so a reference taken to a previous slide's
            // list still sees that slide's data.
            animationTime = new SortedList();            
            objectsOnSlide = new ArrayList();
            
            FillClassObjects dataFrame = null;
            ExtraFunctions extraFunctions = null;
            XmlDocument dom = null;
            TextBackGround textChecker = null;
            ImageObject imageChecker = null;
            AudioObject audioChecker = null;
            TableObject tableChecker = null;
            MovieObject movieChecker = null;
            FillFrameInfo.AddRemoveTag = addRemoveTag;
            FillFrameInfo.AddPPT2FlashSDKWaterMark = addPPT2FlashSDKWaterMark;

            FillFrameInfo myFrameInfo = null;
            try
            {
                myFrameInfo = new FillFrameInfo();
                dataFrame = new FillClassObjects();
                extraFunctions = new ExtraFunctions();
                dom = new XmlDocument();
                // The same fresh clip name goes to both myFrameInfo and animationsMML.
                myFrameInfo.ClipName = clipName;
                animationsMML.ClipName = clipName;
                // Malformed XML throws an XmlException here, which the first catch handles.
                dom.LoadXml(slideXML);
                XmlNode nodeCurrent;
                BackGroundForSLide backRound, defultBackRound;

                // Only the first background element anywhere in the document is used, and its
                // color and image attributes are each optional; either way the background is
                // always the first entry in objectsOnSlide.
                if (dom.SelectSingleNode("//background") != null)
                {
                    nodeCurrent = dom.SelectSingleNode("//background");
                    if (nodeCurrent != null)
                    {
                        backRound = new BackGroundForSLide();
                        if (nodeCurrent.Attributes.GetNamedItem("color") != null)
                            backRound.ColorBackGround = nodeCurrent.Attributes.GetNamedItem("color").Value;
                        if (nodeCurrent.Attributes.GetNamedItem("image") != null)
                            backRound.ImageBackGround = nodeCurrent.Attributes.GetNamedItem("image").Value;                        
                        objectsOnSlide.Add(backRound);
                    }
                }
                else //if no tag is there, then considers white colour as default
                {
                    defultBackRound = new BackGroundForSLide(); defultBackRound.ColorBackGround = "255255255";
                    objectsOnSlide.Add(defultBackRound);
                }
                nodeCurrent = null; //flushing variable

                nodeCurrent = dom.SelectSingleNode("//transition");
                // A default Transition is kept even when there is no transition element, so
                // objectsOnSlide always starts with background then transition, followed by the
                // content.
                Transition transition = new Transition();
                if (nodeCurrent != null)
                {
                    transition = transition.parseTransitionXml(nodeCurrent.OuterXml, slideTitle);

                    TransitionSettings = transition.TransitionSettings;
                    // Only slide 1 that has a transition element decides HasTransition; later
                    // slides never change it.
                    if (slideNumber == 1)
                        if (transition.TransitionSettings.Length>0) extraTagsAS.HasTransition = true;
                        else extraTagsAS.HasTransition = false;
                }
                nodeCurrent = null; //flushing variable

                objectsOnSlide.Add(transition);

                #region Get Object

                XmlNodeList nodeList;
                // Every type element is visited in document order, its name attribute chooses the
                // parser, and unknown names are ignored.
                nodeList = dom.SelectNodes("//type");
                if (cmExcep != null)
                {
                    cmExcep.WriteLog(cmExcep.SetLogFilePath, "\r\n*************Start Extracting Slide " + slideNumber + " objects at time : " + DateTime.Now.ToString());
                }
                if (nodeList.Count > 0)
                {
                    foreach (XmlNode node in nodeList)
                    {
                        // The text, image and table parsers add their timings to animationTime by
                        // ref and also read useRehearseTime and extraTagsAS; the movie parser gets
                        // only the node XML, and the audio parser gets the XML plus audioQty.
                        if (node.Attributes.GetNamedItem("name").Value == "text")
                        {
                            textChecker = new TextBackGround();
                            textChecker.CmExcep = cmExcep;
                            objectsOnSlide.Add(textChecker.parseTextBackGround(node.OuterXml, ref animationTime,
                                useRehearseTime, extraTagsAS));
                        }
                        else if (node.Attributes.GetNamedItem("name").Value == "image")
                        {
                            imageChecker = new ImageObject();
                            imageChecker.CmExcep = cmExcep;
                            objectsOnSlide.Add(imageChecker.parseImageXml(node.OuterXml, ref animationTime, 
                                useRehearseTime, extraTagsAS));
                        }
                        else if (node.Attributes.GetNamedItem("name").Value == "audio" 
                            && hasNarrations)
                        {
                            audioChecker = new AudioObject();
                            audioChecker.CmExcep = cmExcep;
                            objectsOnSlide.Add(audioChecker.parseAudioXml(node.OuterXml, audioQty));
                        }
                        else if (node.Attributes.GetNamedItem("name").Value == "table")
                        {
                            tableChecker = new TableObject();
                            tableChecker.CmExcep = cmExcep;
                            objectsOnSlide.Add(tableChecker.parseTableXML(node.OuterXml, ref  animationTime,
                                useRehearseTime, extraTagsAS));
                        }
                        else if (node.Attributes.GetNamedItem("name").Value == "movie")
                        {
                            movieChecker = new MovieObject();
                            movieChecker.CmExcep = cmExcep;
                            objectsOnSlide.Add(movieChecker.parseMovieXml(node.OuterXml));
                        }
                    }

                    // Each timing list is corrected and stored under its original key, and any
                    // slide with at least one list turns HasAnimation on for the whole
                    // presentation.
                    if (animationTime != null)
                    {
                        SortedList ist = animationTime;

                        if (ist.Count > 0)
                        {
                            if (!extraTagsAS.HasAnimation) extraTagsAS.HasAnimation = true;
                            ArrayList ar = null;
                            foreach (DictionaryEntry de in ist)
                            {
                                ArrayList mt = new ArrayList();
                                ar = (ArrayList)de.Value;
                                mt = extraFunctions.GetCorrectedTimings(ar, ref tempTimingsHS, 
                                    extraTagsAS.SetDecimalSep);
                                // Hashtable.Add throws on a repeated key, but these keys come from
                                // a SortedList, so they are unique.
                                tempTimingsHS.Add(de.Key, mt);
                            }
                        }
                    }
                    //tempTimingsHS contains timings for <<all>> animations on this slide. 
                    //we have to get the max time from all these animations and 
                    //that will be the time for the entire slide
                    foreach (DictionaryEntry de in tempTimingsHS)
                    {
                        // Timing entries are delimited strings. When the decimal separator
                        // contains a comma, fields are split on '&' so that a comma inside a
                        // number is not taken as a field break.
                        char split;
                        if (extraTagsAS.SetDecimalSep.IndexOf(",") >= 0)
                            split = '&';
                        else
                            split = ',';

                        // The code takes the last entry of each list the hashtable enumerates
                        // and keeps the largest third field as the slide length. For example, "0,12,48"
                        // split on ',' gives 48; Convert.ToInt32 rounds fractional values, with
                        // halves going to even.
                        ArrayList tempAR = (ArrayList)de.Value;
                        string[] splitArray = tempAR[tempAR.Count - 1].ToString().Split(split);
                        int lastFrame = Convert.ToInt32(Convert.ToDouble(splitArray[2]));
                        if (lastFrame > totalFramesInSlide) totalFramesInSlide = lastFrame;
                    }
                    // AdvanceTime is treated as milliseconds: 3000 at 12 frames per second gives
                    // 36 frames, which replaces any shorter animation length. This check only runs
                    // when the slide has type elements.
                    if ((transition.AdvanceTime / 1000.0) * frameRate > totalFramesInSlide)
                        totalFramesInSlide = Convert.ToInt32((transition.AdvanceTime / 1000.0) * frameRate);
                }
                // Falls back to one second of frames when nothing set a length, for example a
                // slide with no type elements or no timings.
                if (totalFramesInSlide == 0)
                    totalFramesInSlide = frameRate;
                dataFrame.TotalFramesInSlide = totalFramesInSlide;
                // Annotations come after all other content and are given the frame total of
                // earlier slides, read before this slide's frames are added to it.
                if (hasAnnotations)
                {
                    objectsOnSlide.AddRange(extraFunctions.GetAnnotations(slideNumber, path,
                        totalFramesInPreviousSlide, extraTagsAS));
                }
                // FillFrameInfo receives the object list in insertion order together with the
                // corrected timings, keyed as in animationTime.
                myFrameInfo.ClickXmlPath = clickXmlPathInfo;
                myFrameInfo.PutStop = isAnimationStop;
                myFrameInfo.AudioFilePath = audioSlidePath;
                myFrameInfo.ImageQty = imageQty;
                myFrameInfo.frameRate = frameRate;
                myFrameInfo.GetFrameInfomation(objectsOnSlide, slideNumber, slideWidth, slideHeight, slideTitle, 
                    totalFramesInSlide, tempTimingsHS, clickXmlSL, useRehearseTime, extraTagsAS);
                useTransitionSound = myFrameInfo.UseTransitionSoundInNextSlide();
                // The running total only advances after frame generation succeeds; an exception
                // leaves it unchanged.
                totalFramesInPreviousSlide += totalFramesInSlide;
                extraTagsAS.TotalTimeOfPresentation = totalFramesInPreviousSlide + 3; //adding more frames to see Stop method called
                #endregion


            }
            catch (System.Xml.XmlException ex)
            {
                // An XML error always produces a new AuthorPointException, replacing any object
                // assigned through CmExcep, and it is rethrown without being logged.
                cmExcep = new AuthorPointException();
                cmExcep.CustomisedMessage = ex.Message;
                cmExcep.Description = ex.ToString();
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.CM_CORE;

                throw cmExcep;
            }
            catch (NullReferenceException ex)
            {
                // This catch and the general one reuse the assigned exception object: they fill it
                // with the caught error and its inner exception, log it under a fixed tag and
                // rethrow it.
                cmExcep.CustomisedMessage = ex.Message;
                cmExcep.Description = ex + "\r\n" + 
                    (ex.InnerException != null ? ex.InnerException.ToString() : "null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.CM_CORE;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "FillClassObjects_343");
                throw cmExcep;
            }
            catch (Exception ex)
            {
                cmExcep.CustomisedMessage = ex.Message;
                cmExcep.Description = ex + "\r\n" + 
                    (ex.InnerException != null ? ex.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.CM_CORE;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "FillClassObjects_351");
                throw cmExcep;
            }
            finally
            {
                // This only drops local references; nothing is disposed here.
                if (dataFrame != null)
                    dataFrame = null;
                if (extraFunctions != null)
                    extraFunctions = null;
                if (myFrameInfo != null)
                    myFrameInfo = null;
                if (textChecker != null)
                    textChecker = null;
                if (imageChecker != null)
                    imageChecker = null;
                if (audioChecker != null)
                    audioChecker = null;
                if (tableChecker != null)
                    tableChecker = null;
                if (movieChecker != null)
                    movieChecker = null;
                if (dom != null)
                    dom = null;
                if (tempTimingsHS != null)
                    tempTimingsHS = null;
            }
        }
        /// <summary>
        /// Returns the value from the most recent successful ExtractSlideXML, or false before any
        /// call.
        /// </summary>
        internal bool UseSoundInTransition()
        {
            return useTransitionSound;
        }

        #region IDisposable Members

        //Don't use finalizer as per msdn guideline
        public void Dispose()
        {
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return null;
        }

        #endregion
    }
}
