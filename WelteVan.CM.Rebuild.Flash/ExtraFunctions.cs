/*
 * Turns a slide's timing, drawing and transition data into frame-based values, and then into a
 * Flash movie plus an index entry. Times in milliseconds become frames through the shared frame
 * rate. This applies both to animation events and to pen strokes and pointer moves read from an
 * XML file. Transition names become comma-separated effect strings, the slide's markup is saved
 * and compiled by Turbine into a .swf, and slide and click-frame rows go into an XML document that
 * the caller holds and passes back by reference. Static fields hold the settings every instance
 * shares: frame rate, compression, output folder and a single error object that each failing
 * method fills, logs and throws. The setters for the error object, frame rate and output folder
 * must run before the other methods, because conversions, file names and error handling read those
 * fields directly.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Collections;
using WelteVan.APException;

namespace WelteVan.CM.Rebuild.Flash
{
    /// <summary>
    /// The settings below are static, so every instance sees the same frame rate, compression,
    /// output folder and error object; setting them through one instance's class affects all later
    /// conversions.
    /// </summary>
    class ExtraFunctions :IDisposable, IEnumerable
    {
        #region Static Variables and Static Properties

        /// <summary>
        /// Shared error object. Every catch block in this class copies the caught exception's
        /// message and details into this one instance, marks it as a warning, writes it to its log
        /// file and throws it. It must therefore be assigned through CMExcep before any method that
        /// can fail is called. The general handler in WriteClicksXMLFile replaces it with a new
        /// instance.
        /// </summary>
        internal static AuthorPointException cmExcep;
        /// <summary>
        /// Set-only; the class reads the backing field directly.
        /// </summary>
        internal static AuthorPointException CMExcep
        {
            set { cmExcep = value; }
        }

        /// <summary>
        /// Frames per second used for every millisecond-to-frame conversion and handed to Turbine.
        /// Several formulas use the integer quotient 1000 / frameRate as milliseconds per frame: 50
        /// at the default of 20, 33 at 30 and 40 at 25.
        /// </summary>
        internal static int frameRate = 20;
        /// <summary>
        /// Set-only; assign before GetCorrectedTimings, GetAnnotations or CreateSlideFlash, since
        /// each reads the backing field at call time.
        /// </summary>
        internal static int FrameRate
        {
            set { frameRate = value; }
        }

        /// <summary>
        /// Passed unchanged to Turbine's Compress setting when each slide movie is generated.
        /// </summary>
        internal static int compression = 9;
        internal static int Compression
        {
            set { compression = value; }
        }

        /// <summary>
        /// Folder in which CreateSlideFlash writes each slide's .mml and .swf files. It is joined
        /// to the file name with a backslash.
        /// </summary>
        internal static string saveFlashPath = "";
        internal static string SaveFlashFile
        {
            set { saveFlashPath = value; }
        }

        internal static string thumnailPath = "";
        internal static string ThumnailPath
        {
            set
            {
                if (thumnailPath.Length > 0)
                    thumnailPath = value;
                else
                    thumnailPath = saveFlashPath;
            }
        }

        internal static string outPutFolderPath = "";
        internal static string OutPutFolderPath
        {
            set{outPutFolderPath = value;}
        }
        #endregion
        #region Member Functions

        /// <summary>
        /// Reduces one slide's list of animation timings to a single begin/end frame pair. Each
        /// entry of timingDetails is a separator-delimited string: first field the event type,
        /// second a begin time in milliseconds, third a length in milliseconds that is added to a
        /// begin frame, and fourth an end time in milliseconds. originalTimings maps keys to lists
        /// of earlier entries in the same format, except that their third field is read as a frame
        /// number. One of those lists may be rewritten when the last event is a page click. On
        /// success the returned list holds exactly one "type,begin,end" string in frames.
        /// </summary>
        internal ArrayList GetCorrectedTimings(ArrayList timingDetails, ref Hashtable originalTimings,string decimalSep)
        {
            // The fields are split on '&' when the locale's decimal separator contains a comma, so
            // that a number written as "1,5" stays in one field. Otherwise they are split on a
            // comma.
            char sepToPass;
            if (decimalSep.IndexOf(",") >= 0)
                sepToPass = '&';
            else
                sepToPass = ',';

            ArrayList lastIndex = new ArrayList();

            // Reference frame taken from originalTimings. It stays 0 when that table is empty or
            // every entry is an after-previous event, and then every time-versus-frame comparison
            // below prefers the entry's own times.
            double frameNumber = 0;
            string eventType = "";
            double beginFrameNumber = 0;
            // beginFrameNumber/endFrameNumber track the click or with-previous span, while
            // actualBeginFrame/actualEndFrame track an after-previous span. Which pair is non-zero
            // at the end decides the output format.
            double endFrameNumber = 0;
            double actualBeginFrame = 0;
            double actualEndFrame = 0;
            // Stays 0 until the first timing entry has been handled, so only that entry sets up
            // the initial span; later entries only extend, cap or chain it.
            int controlEstablished = 0;

            try
            {
                try
                {
                    // Takes the first list, in the Hashtable's enumeration order, whose last
                    // element is not an after-previous event, and reads that element's third field
                    // as the reference frame. Hashtable order does not follow key order, so with
                    // several qualifying keys the choice depends on hashing.
                    if (originalTimings.Count > 0)
                    {
                        ArrayList lst;
                        foreach (DictionaryEntry de in originalTimings)
                        {
                            lst = (ArrayList)de.Value;
                            string[] vals = lst[lst.Count - 1].ToString().Split(sepToPass);
                            if (vals[0].ToLower().Trim() != "afterprevious")
                            {
                                frameNumber = Convert.ToDouble(vals[2]);
                                break;
                            }
                        }
                    }
                }
                catch (NullReferenceException nullExcep)
                {
                    // These inner handlers fill, log and throw cmExcep. Because it derives from
                    // Exception, the outer general handler catches it again and logs it a second
                    // time under its own tag before rethrowing.
                    cmExcep.CustomisedMessage = nullExcep.Message;
                    cmExcep.Description = nullExcep.ToString()+"\r\n"+nullExcep.InnerException.ToString();
                    cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                    cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_122");
                    throw cmExcep;
                }
                catch (FormatException formatExcep)
                {
                    cmExcep.CustomisedMessage = formatExcep.Message;
                    cmExcep.Description = formatExcep.ToString()+"\r\n"+formatExcep.InnerException.ToString();
                    cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                    cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_130");
                    throw cmExcep;
                }
                catch (Exception excep)
                {
                    cmExcep.CustomisedMessage = excep.Message;
                    cmExcep.Description = excep.ToString() + "\r\n" + (excep.InnerException!=null?excep.InnerException.ToString():"InnerException null");
                    cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                    cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_138");
                    throw cmExcep;
                }

                // eventType is overwritten with each entry's trimmed, lower-cased type, so after
                // the loop it holds the type of the last entry. The page-click rewrite below
                // depends on that.
                foreach (string timingRead in timingDetails)
                {
                    string[] values = timingRead.ToString().Split(sepToPass);
                    eventType = values[0].ToString().ToLower().Trim();

                    // First-entry setup. The entry's type decides whether its times fill the
                    // after-previous pair, the with-previous pair, or the click pair.
                    if (controlEstablished == 0)
                    {
                        if (values[0].ToLower().Trim() == "afterprevious")
                        {
                            eventType = values[0].ToString().ToLower().Trim();
                            // frameNumber * (1000 / frameRate) turns the reference frame into
                            // milliseconds for comparison with the entry's begin time. For
                            // example, frame 10 at 20 fps is 500 ms. A begin time of 300 ms is
                            // earlier, so the span is moved to start one frame after the
                            // reference: (500 + 50) / 1000 * 20 = 11.
                            if (frameNumber * (1000 / frameRate) > Convert.ToDouble(values[1]))
                            {
                                // recalculate af previous frames based on frame number [ as it is from page click ] 
                                actualBeginFrame = (Convert.ToDouble(frameNumber * (1000 / frameRate) + (1000 / frameRate)) / 1000) * frameRate;
                                // The length field is converted to frames and added to the moved
                                // begin. For example, 1000 ms at 20 fps adds 20 frames, so a begin
                                // of 11 gives an end of 31.
                                actualEndFrame = actualBeginFrame + ((Convert.ToDouble(values[2]))/1000) * frameRate;
                            }
                            else
                            {
                                // recalculate af previous frames based on time [ as the original timings were from time] 
                                actualBeginFrame = (Convert.ToDouble(values[1])/1000) * frameRate;
                                // When the begin time is not earlier than the reference frame,
                                // both ends come straight from the entry's own times. For example,
                                // 3000 ms at 20 fps is frame 60.
                                actualEndFrame = (Convert.ToDouble(values[3])/1000) * frameRate;
                            }
                        }
                        // if the first event is withprevious condition start and end firas are set based on values
                        else if (values[0].ToLower().Trim() == "withprevious")
                        {
                            // A leading with-previous event fills the click pair from its own
                            // begin and end times and never consults the reference frame. The
                            // after-previous pair stays 0.
                            eventType = values[0].ToLower().Trim();
                            beginFrameNumber = (Convert.ToDouble(values[1])/1000) * frameRate;
                            endFrameNumber = (Convert.ToDouble(values[3])/1000) * frameRate;
                        }
                        else
                        {
                            // Any other leading type, such as a page click, uses the same
                            // reference-frame test as the after-previous branch but fills the
                            // click pair.
                            eventType = values[0].ToLower().Trim();
                            //the original timings may represent time based values instead page click from here one
                            if (frameNumber * (1000 / frameRate) > Convert.ToDouble(values[1]))
                            {
                                beginFrameNumber = ((Convert.ToDouble(frameNumber * (1000 / frameRate) + (1000 / frameRate)) / 1000) * frameRate); ;
                                endFrameNumber = beginFrameNumber + ((Convert.ToDouble(values[2]) / 1000) * frameRate);
                            }
                            else
                            {
                                beginFrameNumber = ((Convert.ToDouble(values[1])/1000) * frameRate);
                                endFrameNumber = ((Convert.ToDouble(values[3])/1000) * frameRate);
                            }
                            // An end time below one frame (for example 0 ms, which gives frame 0)
                            // is replaced by begin + 1, so the span covers at least one frame.
                            if (endFrameNumber < 1)
                                endFrameNumber = beginFrameNumber + 1;
                        }
                        // From now on every entry takes the else branch below.
                        ++controlEstablished;
                    }
                    else
                    {
                        // A later with-previous event runs alongside the current span. Its end
                        // time only ever pushes endFrameNumber later and never pulls it earlier.
                        if (values[0].ToLower().Trim() == "withprevious")
                        {
                            if (eventType.Length == 0 || eventType == null)
                            {
                                eventType = values[0].ToLower().Trim();
                                beginFrameNumber = ((Convert.ToDouble(values[1])/1000) * frameRate);
                                endFrameNumber = ((Convert.ToDouble(values[3])/1000) * frameRate);
                            }
                            else if (endFrameNumber < ((Convert.ToDouble(values[3])/1000) * frameRate))
                                endFrameNumber = ((Convert.ToDouble(values[3])/1000) * frameRate);
                        }
                        else if (values[0].ToLower().Trim() == "afterprevious")
                        {
                            eventType = values[0].ToLower().Trim();
                            // A later after-previous event whose begin frame is not after the
                            // current end is chained to start exactly where the current span ends.
                            // For example, with end 40 and begin 1500 ms (frame 30),
                            // actualBeginFrame becomes 40. Otherwise actualBeginFrame keeps its
                            // earlier value.
                            if (endFrameNumber >= (Convert.ToDouble(values[1])/1000) * frameRate)
                                actualBeginFrame = endFrameNumber;
                        }
                        else
                        {
                            if (eventType.Length == 0 || eventType == null)
                            {
                                eventType = values[0].ToLower().Trim();
                                beginFrameNumber = ((Convert.ToDouble(values[1])/1000) * frameRate);
                                if (actualBeginFrame < (Convert.ToDouble(values[3])/1000) * frameRate)
                                    endFrameNumber = actualBeginFrame;
                                else
                                    endFrameNumber = ((Convert.ToDouble(values[3])/1000) * frameRate);
                            }
                            else
                            {
                                // For a later event of any other type, a non-zero after-previous
                                // start caps the current end at that start. Without one, the end
                                // is extended to this entry's end time when that is later.
                                if (actualBeginFrame != 0)
                                {
                                    if (endFrameNumber > actualBeginFrame)
                                        endFrameNumber = actualBeginFrame;
                                }
                                else
                                {
                                    if (endFrameNumber < ((Convert.ToDouble(values[3])/1000) * frameRate))
                                        endFrameNumber = ((Convert.ToDouble(values[3])/1000) * frameRate);
                                }
                            }
                        }
                    }
                }
            }
            catch (NullReferenceException nullExcep)
            {
                cmExcep.CustomisedMessage = nullExcep.Message;
                cmExcep.Description = nullExcep.ToString() + "\r\n" + (nullExcep.InnerException != null ? nullExcep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_251");
                throw cmExcep;
            }
            catch (Exception excep)
            {
                cmExcep.CustomisedMessage = excep.Message;
                cmExcep.Description = excep.ToString() + "\r\n" + (excep.InnerException != null ? excep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_259");
                throw cmExcep;
            }

            // Reused buffer for the single result string; it is cleared after each use.
            StringBuilder lastPageClickTime = new StringBuilder();
          
            // if it is a page click modify all time based timings to page click time
            if (eventType == "pageclick")
            {
                // The rewrite happens only when the last event is a page click, originalTimings
                // has entries, and the reference frame lies strictly inside the click span. For
                // example, begin 5, end 30 and reference 10 qualify; reference 5 or 30 does not.
                if (originalTimings.Count > 0 && (frameNumber > beginFrameNumber) && (endFrameNumber > frameNumber))
                {
                    ArrayList lst, newLst;
                    foreach (DictionaryEntry de in originalTimings)
                    {
                        lst = (ArrayList)de.Value;
                        newLst = new ArrayList();
                        // Only the first element is kept when the list has more than one, so the
                        // rewritten list holds at most two entries: that first element and the
                        // replacement for the last one.
                        if (lst.Count > 1)
                            newLst.Add(lst[0].ToString());

                        string[] vals = lst[lst.Count-1].ToString().Split(sepToPass);
                        // The reported click span now starts at the reference frame instead of the
                        // entry's converted begin time.
                        beginFrameNumber = frameNumber;
                        // Removing and re-adding under the same key replaces the list. The loop
                        // breaks immediately afterwards because a Hashtable enumerator cannot
                        // continue after the table has been changed.
                        originalTimings.Remove(de.Key);
                        // The replacement keeps the last element's type and begin fields and
                        // stores the reference frame as its third field, in the same separator
                        // format the list was read with.
                        newLst.Add(vals[0].ToString() + sepToPass.ToString() + vals[1].ToString() + sepToPass.ToString() + frameNumber.ToString());
                        originalTimings.Add(de.Key, newLst);
                        break;
                    }
                }
            }
            else if (frameNumber > actualBeginFrame)
                actualBeginFrame = frameNumber;

            // The two blocks test complementary conditions, so exactly one of them runs and the
            // returned list always has one entry.
            if (actualEndFrame == 0)
            {
                lastPageClickTime.Append(eventType + sepToPass);
                // The begin frame is written one higher than computed. For example, a begin of 11
                // is reported as 12.
                lastPageClickTime.Append(Convert.ToString(beginFrameNumber + 1) + sepToPass);
                // Spans shorter than 1.5 frames are widened to end at begin + 2. For example,
                // begin 11 with end 12 gives "…,12,13"; begin 11 with end 31 gives "…,12,31".
                if (endFrameNumber - beginFrameNumber < 1.5)
                    lastPageClickTime.Append(Convert.ToString(beginFrameNumber + 2));
                else
                    lastPageClickTime.Append(Convert.ToString(endFrameNumber));
                lastIndex.Add(lastPageClickTime.ToString());
                lastPageClickTime.Remove(0, lastPageClickTime.Length);
            }
            if (actualEndFrame != 0)
            {
                lastPageClickTime.Append("afterprevious" + sepToPass);
                // The after-previous begin is written as computed, without the +1 shift. A span
                // shorter than one frame ends at begin + 1; for example, begin 40 and end 40.5
                // give "40" and "41".
                lastPageClickTime.Append(Convert.ToString(actualBeginFrame) + sepToPass);
                if (actualEndFrame - actualBeginFrame < 1)
                    lastPageClickTime.Append(Convert.ToString(actualBeginFrame + 1));
                else
                    lastPageClickTime.Append(Convert.ToString(actualEndFrame));
                lastIndex.Add(lastPageClickTime.ToString());
                lastPageClickTime.Remove(0, lastPageClickTime.Length);
            }

            lastPageClickTime = null;
            
            return lastIndex;
        }

        /// <summary>
        /// Collects the pen strokes and pointer positions recorded for one slide and returns them
        /// as a mixed list of Annotation and Pointer objects, with their times converted to frames
        /// counted from the start of this slide. frameCountInPreviousSlide is subtracted from every
        /// converted time, so the caller passes the number of frames that came before this slide.
        /// When the file does not exist, the method returns null rather than an empty list.
        /// </summary>
        internal ArrayList GetAnnotations(int slideId, string  annotationsFilePath, int frameCountInPreviousSlide,ExtraTags extraTags)
        {
            //variables for resizing strokes acccording to the current Slide Resolution
            //arguments can be passed to the property ResolutionForSlide
            // in the format 'width | height | featSpecialReq' 
            // the three can be considered as indices to do adjustment when the slides are created in resolution other than 1024*768

            string decimalSep = extraTags.SetDecimalSep;

            double scrAdjX, scrAdjY;

            if (extraTags.SetResolutionForSlide)
            {
                scrAdjX = extraTags.ScrAdjX;
                scrAdjY = extraTags.ScrAdjY;                
            }

            // Scale factors applied to every x and y read from the file, for both strokes and
            // pointer positions. The ScrAdjX1/ScrAdjY1 offsets are then subtracted from the scaled
            // values.
            double scrAdjXPointer = extraTags.AnotationAndPointerAdjX;
            double scrAdjYPointer = extraTags.AnotationAndPointerAdjY;

            // Pen width and colour from a document-wide pen element. When found, they take
            // precedence over any pen given on individual positions.
            int anPenWidth=0;
            string anPColor="";
            bool foundGlobalProperties = false;
            XmlDocument xmlRawData;
            FileStream fs = null;
            XmlTextReader reader = null;
            ArrayList arrayListAnnotations = null;
            Annotation anAnnotation;
            Pointer anPointer;
            XmlNode nodeAnnotationTool = null;
            XmlNode nodeAnnotations = null;
            XmlNode eachSlide = null;
            XmlNode nodeAnnotationsProperties = null;
            XmlNodeList listSelectedNodes = null;

            try
            {
                if (File.Exists(annotationsFilePath) == true)
                {
                    // The file is opened read-only and shared for reading. The stream and reader
                    // are closed in the finally block on every path, including a thrown error.
                    fs = new FileStream(annotationsFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    reader = new XmlTextReader(fs);
                    xmlRawData = new XmlDocument();
                    // The reader is moved past any declaration or whitespace to the first content
                    // node before the document is loaded from it.
                    reader.MoveToContent();

                    xmlRawData.Load(reader);
                    // The document must have a top-level root element; without one, nodRoot is
                    // null and the next line fails, which the general handler wraps and rethrows.
                    XmlNode nodRoot = xmlRawData.SelectSingleNode("root");

                    // Three layouts are accepted. In the first, annotations is root's first child,
                    // optionally followed directly by a pointertool sibling. In the second,
                    // pointertool comes first, and the file then yields no strokes. In the third,
                    // neither comes first and root itself is treated as the annotations node.
                    if (nodRoot.FirstChild.Name == "annotations")
                    {
                        nodeAnnotations = xmlRawData.SelectSingleNode("root/annotations");
                        if (nodeAnnotations.NextSibling != null && nodeAnnotations.NextSibling.Name == "pointertool")
                            nodeAnnotationTool = xmlRawData.SelectSingleNode("root/pointertool");
                    }
                    else if (nodRoot.FirstChild.Name == "pointertool")
                        nodeAnnotationTool = xmlRawData.SelectSingleNode("root/pointertool");
                    else
                        nodeAnnotations = xmlRawData.SelectSingleNode("root");

                    //see if the annotations are global or slide specific
                    if (nodeAnnotations != null)
                    {
                        // A pen element directly under the annotations node sets the document-wide
                        // pen. Its width is increased by one, so width "2" becomes 3, and its
                        // colour string is converted to hexadecimal digits.
                        nodeAnnotationsProperties = nodeAnnotations.SelectSingleNode("pen");
                        if (nodeAnnotationsProperties != null)
                        {
                            if (nodeAnnotationsProperties.Attributes.GetNamedItem("width") != null)
                                anPenWidth = Convert.ToInt32(nodeAnnotationsProperties.Attributes.GetNamedItem("width").InnerText) + 1;

                            if (nodeAnnotationsProperties.Attributes.GetNamedItem("color") != null)
                                anPColor = GetHexaDecimal(nodeAnnotationsProperties.Attributes.GetNamedItem("color").InnerText);
                            // Set as soon as the pen element exists, even if it carries neither
                            // attribute. From then on, per-position pen values are ignored.
                            foundGlobalProperties = true;
                        }
                    }

                    arrayListAnnotations = new ArrayList();
                    if (nodeAnnotations != null)
                    {
                        // Only the Slide element whose id attribute equals slideId is read; a
                        // slide with no such element contributes no strokes.
                        eachSlide = nodeAnnotations.SelectSingleNode("Slide[@id='" + slideId + "']");
                        if (eachSlide != null)
                        {
                            listSelectedNodes = eachSlide.SelectNodes("position");

                            XmlNode nodeAttribute = null;
                            int startTime = 0;
                            // frameNo counts positions in document order, so each stroke gets its
                            // own layer 1, 2, 3 and so on.
                            int frameNo = 0;

                            foreach (XmlNode node in listSelectedNodes)
                            {
                                anAnnotation = new Annotation();
                                Line lineForAnnotation = new Line();

                                nodeAttribute = node.SelectSingleNode("pen");
                                // A position's pen values are applied only when that position has
                                // its own pen element carrying the attribute. In that case, when a
                                // global pen was found, the global value is used instead of the
                                // local one.
                                if (nodeAttribute != null)
                                {
                                    if (nodeAttribute.Attributes.GetNamedItem("width") != null)
                                    {
                                        if (foundGlobalProperties)
                                            lineForAnnotation.AnnotationPenWidth = anPenWidth;
                                        else
                                            lineForAnnotation.AnnotationPenWidth = Convert.ToInt32(nodeAttribute.Attributes.GetNamedItem("width").InnerText) + 1;
                                    }
                                    if (nodeAttribute.Attributes.GetNamedItem("color") != null)
                                    {
                                        if (foundGlobalProperties)
                                            lineForAnnotation.AnnotationPenColor = anPColor;
                                        else
                                            lineForAnnotation.AnnotationPenColor = GetHexaDecimal(nodeAttribute.Attributes.GetNamedItem("color").InnerText);
                                    }
                                }
                                frameNo++;
                                anAnnotation.Layer = frameNo;
                                nodeAttribute = node.SelectSingleNode("startx");
                                if (nodeAttribute != null)
                                {
                                    // Example: startx 100 with a scale factor of 0.5 and ScrAdjX1
                                    // 10 gives 100 * 0.5 - 10 = 40.
                                    lineForAnnotation.StartXForLine = Convert.ToDouble(nodeAttribute.InnerText.Trim()) * scrAdjXPointer - extraTags.ScrAdjX1;
                                }
                                nodeAttribute = node.SelectSingleNode("starty");
                                if (nodeAttribute != null)
                                {
                                    // Both y values are also shifted down by half the pen width,
                                    // on top of the same scale-and-offset step used for x.
                                    lineForAnnotation.StartYForLine = Convert.ToDouble(nodeAttribute.InnerText.Trim()) * scrAdjYPointer - extraTags.ScrAdjY1 + (lineForAnnotation.AnnotationPenWidth / 2);
                                }
                                nodeAttribute = node.SelectSingleNode("endx");
                                if (nodeAttribute != null)
                                {
                                    lineForAnnotation.EndXForLine = Convert.ToDouble(nodeAttribute.InnerText.Trim()) * scrAdjXPointer - extraTags.ScrAdjX1;
                                }
                                nodeAttribute = node.SelectSingleNode("endy");
                                if (nodeAttribute != null)
                                {
                                    lineForAnnotation.EndYForLine = Convert.ToDouble(nodeAttribute.InnerText.Trim()) * scrAdjYPointer - extraTags.ScrAdjY1 + (lineForAnnotation.AnnotationPenWidth / 2);
                                }
                                nodeAttribute = node.SelectSingleNode("time");
                                if (nodeAttribute != null)
                                {
                                    // The time text, in hh:mm:ss.mmm form, becomes milliseconds.
                                    // It is divided by 1000 / frameRate ms per frame, plus one,
                                    // then made relative to the slide, as the pointer times below
                                    // are. For example, "00:00:03.500" at 20 fps gives
                                    // 3500 / 50 + 1 = 71, and with 40 earlier frames the stroke
                                    // lands on frame 31.
                                    startTime = ConvertToMilliSeconds(nodeAttribute.InnerText);
                                    startTime = (startTime / (1000/frameRate)) + 1;
                                    startTime = startTime - frameCountInPreviousSlide;
                                    lineForAnnotation.FrameNumber = startTime;
                                    anAnnotation.Frame = startTime;
                                }
                                // Annotation and Pointer objects are added to the same list, so
                                // callers tell them apart by type.
                                anAnnotation.AnnotationPoint = lineForAnnotation;
                                arrayListAnnotations.Add(anAnnotation);
                            }
                        }
                    }
                }

                if (nodeAnnotationTool != null)
                {
                    XmlNode node = null;
                    // The pointertool element must carry a path attribute; without it, node is
                    // null and the next line fails, which is wrapped and rethrown.
                    node = nodeAnnotationTool.Attributes["path"];

                    string pointerImagePath = node.InnerText;

                    eachSlide = nodeAnnotationTool.SelectSingleNode("Slide[@id='" + slideId + "']");
                    if (eachSlide != null)
                    {
                        listSelectedNodes = eachSlide.SelectNodes("position");

                        int startTime = 0;
                        foreach (XmlNode node1 in listSelectedNodes)
                        {
                            anPointer = new Pointer();

                            // Every position on the slide uses the single pointer image path read
                            // from the tool element.
                            anPointer.PointerPath = pointerImagePath;
                            node = node1.SelectSingleNode("PositionX");
                            // PositionX and PositionY are required in each position; they are
                            // scaled and offset the same way as the stroke coordinates.
                            anPointer.PointerX = Convert.ToDouble(node.InnerText) * scrAdjXPointer - extraTags.ScrAdjX1;
                            node = node1.SelectSingleNode("PositionY");
                            anPointer.PointerY = Convert.ToDouble(node.InnerText) * scrAdjYPointer - extraTags.ScrAdjY1;
                            node = node1.SelectSingleNode("starttime");
                            if (node != null)
                            {
                                startTime = 0;
                                startTime = ConvertToMilliSeconds(node.InnerText);
                                // Pointer times use 1000 / frameRate milliseconds per frame. For
                                // example, a start of 2000 ms at 20 fps gives 2000 / 50 + 1 = 41
                                // before the earlier frames are subtracted.
                                startTime = (startTime / (1000/frameRate)) + 1;
                                startTime = startTime - frameCountInPreviousSlide;
                                anPointer.PointerStart = startTime;
                            }
                            node = node1.SelectSingleNode("endtime");
                            if (node != null)
                            {
                                // startTime is reused for the end time; a missing endtime leaves
                                // PointerEnd untouched.
                                startTime = 0;
                                startTime = ConvertToMilliSeconds(node.InnerText);
                                startTime = (startTime / (1000 / frameRate)) + 1;
                                startTime = startTime - frameCountInPreviousSlide;
                                anPointer.PointerEnd = startTime;
                            }
                            arrayListAnnotations.Add(anPointer);
                        }
                    }
                }
                return arrayListAnnotations;
            }
            catch (System.Threading.ThreadAbortException e)
            { throw e; }
            catch (XmlException xmlExcep)
            {
                cmExcep.CustomisedMessage = xmlExcep.Message;
                cmExcep.Description = xmlExcep.ToString() + "\r\n" + (xmlExcep.InnerException !=null?xmlExcep.InnerException.ToString():"Inner Exception null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_538");
                throw cmExcep;

            }
            catch (Exception excep)
            {
                cmExcep.CustomisedMessage = excep.Message;
                cmExcep.Description = excep.ToString() + "\r\n" + (excep.InnerException != null ? excep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_546");
                throw cmExcep;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }            
        }

        /// <summary>
        /// Maps a transition name and speed to a comma-separated effect string. The string starts
        /// with a numeric code and an effect name, followed by a duration and, for most effects,
        /// further parameters. For example, "ppEffectWipeLeft" at "ppTransitionSpeedFast" looks up
        /// index 54 and returns "1,Wipe,0.5,6". A null or unlisted name returns an empty string.
        /// </summary>
        internal static string SetTransitionSettings(string name, string speed)
        {
            // The name-to-index table is built once and kept in TransitionName.Hindex, so later
            // calls skip the construction. Entries added here must keep the index that the
            // matching case below expects.
            if (TransitionName.Hindex == null)
            {
                Hashtable name2Index = new Hashtable(118, 0.5f);
                name2Index.Add("ppEffectBlindsHorizontal", 0);
                name2Index.Add("ppEffectBlindsVertical", 1);
                name2Index.Add("ppEffectBoxIn", 2);
                name2Index.Add("ppEffectBoxOut", 3);
                name2Index.Add("ppEffectCheckerboardAcross", 4);
                name2Index.Add("ppEffectCheckerboardDown", 5);
                name2Index.Add("ppEffectCombHorizontal", 6);
                name2Index.Add("ppEffectCombVertical", 7);
                name2Index.Add("ppEffectCoverDown", 8);
                name2Index.Add("ppEffectCoverLeft", 9);
                name2Index.Add("ppEffectCoverRight", 10);
                name2Index.Add("ppEffectCoverUp", 11);
                name2Index.Add("ppEffectCoverLeftDown", 12);
                name2Index.Add("ppEffectCoverLeftUp", 13);
                name2Index.Add("ppEffectCoverRightDown", 14);
                name2Index.Add("ppEffectCoverRightUp", 15);
                name2Index.Add("ppEffectCut", 16);
                name2Index.Add("ppEffectCutThroughBlack", 17);
                name2Index.Add("ppEffectDissolve", 18);
                name2Index.Add("ppEffectFadeSmoothly", 19);
                name2Index.Add("ppEffectFade", 20);
                name2Index.Add("ppEffectNewsflash", 21);
                name2Index.Add("ppEffectPushDown", 22);
                name2Index.Add("ppEffectPushLeft", 23);
                name2Index.Add("ppEffectPushRight", 24);
                name2Index.Add("ppEffectPushUp", 25);
                name2Index.Add("ppEffectRandomBarsHorizontal", 26);
                name2Index.Add("ppEffectRandomBarsVertical", 27);
                name2Index.Add("ppEffectCircleOut", 28);
                name2Index.Add("ppEffectDiamondOut", 29);
                name2Index.Add("ppEffectPlusOut", 30);
                name2Index.Add("ppEffectSplitHorizontalIn", 31);
                name2Index.Add("ppEffectSplitHorizontalOut", 32);
                name2Index.Add("ppEffectSplitVerticalIn", 33);
                name2Index.Add("ppEffectSplitVerticalOut", 34);
                name2Index.Add("ppEffectStripsLeftDown", 35);
                name2Index.Add("ppEffectStripsLeftUp", 36);
                name2Index.Add("ppEffectStripsRightDown", 37);
                name2Index.Add("ppEffectStripsRightUp", 38);
                name2Index.Add("ppEffectUncoverDown", 39);
                name2Index.Add("ppEffectUncoverLeft", 40);
                name2Index.Add("ppEffectUncoverRight", 41);
                name2Index.Add("ppEffectUncoverUp", 42);
                name2Index.Add("ppEffectUncoverLeftDown", 43);
                name2Index.Add("ppEffectUncoverLeftUp", 44);
                name2Index.Add("ppEffectUncoverRightDown", 45);
                name2Index.Add("ppEffectUncoverRightUp", 46);
                name2Index.Add("ppEffectWedge", 47);
                name2Index.Add("ppEffectWheel1Spoke", 48);
                name2Index.Add("ppEffectWheel2Spokes", 49);
                name2Index.Add("ppEffectWheel3Spokes", 50);
                name2Index.Add("ppEffectWheel4Spokes", 51);
                name2Index.Add("ppEffectWheel8Spokes", 52);
                name2Index.Add("ppEffectWipeDown", 53);
                name2Index.Add("ppEffectWipeLeft", 54);
                name2Index.Add("ppEffectWipeRight", 55);
                name2Index.Add("ppEffectWipeUp", 56);
                name2Index.Add("ppEffectRandom", 57);

                TransitionName.Hindex = name2Index;
            }

            string returnSet = "";
            string transitionName = name;
            // A null name skips the lookup, and a name missing from the table yields null; both
            // become -1 and fall through to the default empty result.
            object transitionIndex = (transitionName != null) ? TransitionName.Hindex[transitionName] : null;
            switch (transitionIndex != null ? (int)transitionIndex : -1)
            {
                // Every case follows the same pattern: set the code and effect name, append the
                // duration for the speed, then append that case's extra fields. Adding a
                // transition means one table entry plus one case.
                case 0:
                    returnSet = "6,Blinds";
                    // Speed becomes a duration: fast 0.5, medium 0.7, anything else (including
                    // null or slow) 1.0.
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",10,0";
                    break;

                case 1:
                    returnSet = "6,Blinds";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",10,1";
                    break;

                case 2:
                    returnSet = "7,Iris";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",5,Iris.SQUARE";
                    break;

                case 3:
                    returnSet = "7,Iris";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",5,Iris.SQUARE";
                    break;

                case 4:
                    returnSet = "5,PixelDissolve";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",7,7";
                    break;

                case 5:
                    returnSet = "5,PixelDissolve";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",7 ,7";
                    break;

                case 6:
                    returnSet = "6,Blinds";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",20,0";
                    break;

                case 7:
                    returnSet = "6,Blinds";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",20,1";
                    break;

                // Indices 8 to 15 all produce Fly. Indices 8 to 11 end in 2, 6, 0 and 8, and 12 to
                // 15 end in 3, 9, 1 and 7; the same endings recur for the Fly and Wipe groups
                // further down.
                case 8:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",2";
                    break;

                case 9:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",6";
                    break;

                case 10:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",0";
                    break;

                case 11:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",8";
                    break;

                case 12:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",3";
                    break;

                case 13:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",9";
                    break;

                case 14:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",1";
                    break;

                case 15:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",7";
                    break;

                // Indices 16, 19 and 20 give Fade with only a duration and no extra fields; index
                // 17 gives Photo in the same short form.
                case 16:
                    returnSet = "2,Fade";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    break;

                case 17:
                    returnSet = "2,Photo";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    break;

                case 18:
                    returnSet = "5,PixelDissolve";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",80,80";
                    break;

                case 19:
                    returnSet = "2,Fade";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    break;

                case 20:
                    returnSet = "2,Fade";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    break;

                // The Rotate entries (21 and 48 to 52) append a quoted true followed by 180.
                case 21:
                    returnSet = "4,Rotate";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",\"true\",180";
                    break;

                // Indices 22 to 25 produce Fly with the same final fields, 2, 6, 0 and 8, as
                // indices 8 to 11.
                case 22:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",2";
                    break;

                case 23:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",6";
                    break;

                case 24:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",0";
                    break;

                case 25:
                    returnSet = "1,Fly";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",8";
                    break;

                case 26:
                    returnSet = "5,PixelDissolve";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",1,80";
                    break;

                case 27:
                    returnSet = "5,PixelDissolve";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",80,1";
                    break;

                case 28:
                    returnSet = "7,Iris";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",5,Iris.CIRCLE";
                    break;

                case 29:
                    returnSet = "7,Iris";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",5,Iris.SQUARE";
                    break;

                case 30:
                    returnSet = "7,Iris";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",5,Iris.SQUARE";
                    break;

                // Indices 31 to 34 produce Squeeze; 31 and 32 end in 1, and 33 and 34 end in 0.
                case 31:
                    returnSet = "3,Squeeze";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",1";
                    break;

                case 32:
                    returnSet = "3,Squeeze";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",1";
                    break;

                case 33:
                    returnSet = "3,Squeeze";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",0";
                    break;

                case 34:
                    returnSet = "3,Squeeze";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",0";
                    break;

                // Indices 35 to 38 and 43 to 46 produce Wipe ending in 3, 9, 1 and 7; indices 39
                // to 42 and 53 to 56 produce Wipe ending in 2, 6, 0 and 8.
                case 35:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",3";
                    break;

                case 36:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",9";
                    break;

                case 37:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",1";
                    break;

                case 38:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",7";
                    break;

                case 39:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",2";
                    break;

                case 40:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ", 1.0";
                            break;
                    }
                    returnSet += ",6";
                    break;

                case 41:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",0";
                    break;

                case 42:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",8";
                    break;

                case 43:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",3";
                    break;

                case 44:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",9";
                    break;

                case 45:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",1";
                    break;

                case 46:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",7";
                    break;

                case 47:
                    returnSet = "7,Iris";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",5,Iris.SQUARE";
                    break;

                case 48:
                    returnSet = "4,Rotate";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",\"true\",180";
                    break;

                case 49:
                    returnSet = "4, Rotate";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",\"true\",180";
                    break;

                case 50:
                    returnSet = "4,Rotate";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",\"true\",180";
                    break;

                case 51:
                    returnSet = "4,Rotate";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",\"true\",180";
                    break;

                case 52:
                    returnSet = "4,Rotate";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ", \"true\",180";
                    break;

                case 53:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",2";
                    break;

                case 54:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",6";
                    break;

                case 55:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",0";
                    break;

                case 56:
                    returnSet = "1,Wipe";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",8";
                    break;

                case 57:
                    returnSet = "7,Iris";
                    switch (speed)
                    {
                        case "ppTransitionSpeedFast":
                            returnSet += ",0.5";
                            break;
                        case "ppTransitionSpeedMedium":
                            returnSet += ",0.7";
                            break;
                        default:
                            returnSet += ",1.0";
                            break;
                    }
                    returnSet += ",5,Iris.SQUARE";
                    break;

                // Any index without a case, including -1 for an unknown name, yields an empty
                // string. Callers can test for that to skip the transition.
                default:
                    returnSet = "";
                    break;

            }
            return returnSet;
        }

        /// <summary>
        /// Turns a base-10 string into hexadecimal digit characters by repeated division by 16,
        /// putting each remainder's digit in front, padded to two digits.
        /// </summary>
        internal static string ConvertToHexaDecimal(string decimalValue)
        {
            StringBuilder builder =null;
            try
            {
                builder=new StringBuilder();
                char[] refChars = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
                // The text must parse as an unsigned 16-bit value (0 to 65535). Non-numeric or
                // out-of-range text throws, and that is logged and rethrown as cmExcep.
                UInt16 decValue = Convert.ToUInt16(decimalValue, 10);
                // Example: 18 gives remainder 2 ("2"), leaving 1, which goes in front, for "12".
                // Values from 0 to 15 are padded to two characters.
                for (; decValue > 15; decValue /= 16)
                {
                    int remainder = decValue % 16;
                    builder.Insert(0, refChars[remainder].ToString());
                }
                if (decValue >= 0)
                    builder.Insert(0, refChars[decValue].ToString());
                if (builder.Length == 1)
                    builder.Insert(0, "0");
            }
            catch (Exception excep)
            {
                cmExcep.CustomisedMessage = excep.Message;
                cmExcep.Description = excep.ToString() + "\r\n" + (excep.InnerException != null ? excep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_1540");
                throw cmExcep;
            }
            return builder.ToString();
        }

        /// <summary>
        /// Reads a colour written as three 3-character decimal fields, such as "255255255" or "
        /// 0128255". Each field is trimmed and converted to hexadecimal, and the results are
        /// joined. A string shorter than nine characters makes Substring throw, which is wrapped
        /// and rethrown.
        /// </summary>
        internal static string GetHexaDecimal(string color)
        {
            string  tempValue = "";
            string hexValue="";
            try
            {               
                tempValue = color.Substring(0, 3).Trim();
                hexValue += ConvertToHexaDecimal(tempValue);

                tempValue = color.Substring(3, 3).Trim();
                hexValue += ConvertToHexaDecimal(tempValue);

                tempValue = color.Substring(6, 3).Trim();
                hexValue += ConvertToHexaDecimal(tempValue);
            }
            catch (Exception excep)
            {
                cmExcep.CustomisedMessage = excep.Message;
                cmExcep.Description = excep.ToString()+"\r\n"+(excep.InnerException!=null?excep.InnerException.ToString():"InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_1573");
                throw cmExcep;
            }
            return hexValue;
        }

        /// <summary>
        /// Converts an hh:mm:ss.mmm time string to milliseconds. For example, "01:02:03.250" gives
        /// 3600000 + 120000 + 3000 + 250 = 3723250.
        /// </summary>
        internal int ConvertToMilliSeconds(string originalTime)
        {
            // A string containing anything other than digits, '.' and ':' returns 0 without
            // raising an error.
            if (VerifyInputTimeFormat(originalTime) == true)
            {
                Int64 retValue = 0;
                try
                {
                    string[] timeToModify; char[] MsSepInp = { '.', ':' };
                    timeToModify = originalTime.Split(MsSepInp);
                    // The string must split on '.' and ':' into exactly four parts; any other
                    // count returns 0. The fourth part is added as a plain number of milliseconds,
                    // so ".5" counts as 5 ms and ".500" as 500 ms.
                    if (timeToModify.Length == 4)
                    {
                        if (timeToModify[0] != null)
                            retValue = Convert.ToInt32(timeToModify[0].ToString(), 10) * 60 * 60 * 1000;
                        if (timeToModify[1] != null)
                            retValue += Convert.ToInt32(timeToModify[1].ToString(), 10) * 60 * 1000;
                        if (timeToModify[2] != null)
                            retValue += Convert.ToInt32(timeToModify[2].ToString(), 10) * 1000;
                        if (timeToModify[3] != null)
                            retValue += Convert.ToInt32(timeToModify[3].ToString(), 10);
                        return (int)retValue;
                    }
                    return (int)retValue;
                }
                catch (System.Threading.ThreadAbortException e)
                { throw e; }
                catch (NullReferenceException nullExcep)
                {
                    cmExcep.CustomisedMessage = nullExcep.Message;
                    cmExcep.Description = nullExcep.ToString()+"\r\n"+(nullExcep.InnerException!=null?nullExcep.InnerException.ToString():"Inner Exception null");
                    cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                    cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_1630");
                    throw cmExcep;
                }
                catch (Exception excep)
                {
                    cmExcep.CustomisedMessage = excep.Message;
                    cmExcep.Description = excep.ToString() + "\r\n" + (excep.InnerException != null ? excep.InnerException.ToString() : "InnerException null");
                    cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                    cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_1638");
                    throw cmExcep;
                }
            }
            else
                return 0;
        }

        /// <summary>
        /// Returns false at the first character that is neither '.' nor in the code range 48 to 58,
        /// that is, the digits and ':'. An empty string passes.
        /// </summary>
        internal static bool VerifyInputTimeFormat(string timeToVerify)
        {
            bool retValue = true;
            try
            {
                foreach (char ch in timeToVerify.ToCharArray())
                {
                    // Convert.ToByte throws for characters above code 255. Such a character
                    // therefore ends in a logged and rethrown cmExcep rather than a false result.
                    if (Convert.ToByte(ch) == 46 || (Convert.ToByte(ch) > 47 && Convert.ToByte(ch) < 59))
                        continue;
                    retValue = false;
                    break;
                }
            }
            catch (Exception excep)
            {
                cmExcep.CustomisedMessage = excep.Message;
                cmExcep.Description = excep.ToString() + "\r\n" + (excep.InnerException != null ? excep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_1638");
                throw cmExcep;
            }
            return retValue;
        }

        /// <summary>
        /// Multiplies by pi over 180; for example, 90 gives pi/2 and 180 gives pi.
        /// </summary>
        internal static double convertDegree2Radian(double degree)
        {
            return degree * Math.PI / 180;
        }

        
        /// <summary>
        /// Saves one slide's markup next to the target movie file, then has Turbine load that
        /// markup and generate the .swf. It returns the .swf path. Frame rate and compression come
        /// from the static fields, so they must be set before the call.
        /// </summary>
        internal string CreateSlideFlash(StringBuilder mmlForSlide, int count,string thumbNail)
        {
            if (cmExcep != null)
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "\r\n************* call CreateSlideFlash start  ");

            bool exceptionCaught = false;

            StreamWriter writer;
            // the name of the swf file to be created 

            string slideSwfFileName="";
            // A non-empty thumbNail selects the name slide_N.swf, and an empty one slideN.swf. The
            // markup file uses the same name with the .mml extension.
            if (thumbNail.Length > 0)
                slideSwfFileName = saveFlashPath + "\\slide_" + count + ".swf";
            else
                slideSwfFileName = saveFlashPath + "\\slide" + count + ".swf";

            // saving the mml in the specified folder

            if (cmExcep != null)
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "\r\n*************Start Saving MML for Slide " + count + " at time : "+DateTime.Now.ToString());

            try
            {

                // The markup is written as UTF-16 and replaces any existing file of that name.
                writer = new StreamWriter(slideSwfFileName.Replace(".swf", ".mml"), false, Encoding.Unicode);

                // StringBuilder.Replace changes the caller's builder in place and returns the same
                // instance, so the caller also sees this replacement after the call.
                mmlForSlide = mmlForSlide.Replace("><<", ">l<");
                writer.Write(mmlForSlide);
                writer.Flush();
                writer.Close();
            }
            catch (System.Threading.ThreadAbortException e)
            { throw e; }
            catch (FileNotFoundException fileNotFoundExcep)
            {
                exceptionCaught = true;
                cmExcep.CustomisedMessage = fileNotFoundExcep.Message;
                cmExcep.Description = fileNotFoundExcep.ToString()+"\r\n"+(fileNotFoundExcep.InnerException!=null?fileNotFoundExcep.InnerException.ToString():"InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_1726");
                throw cmExcep;
            }
            catch (Exception excep)
            {
                exceptionCaught = true;
                cmExcep.CustomisedMessage = excep.Message;
                cmExcep.Description = excep.ToString()+"\r\n"+(excep.InnerException != null ? excep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_1734");
                throw cmExcep;
            }

            if (cmExcep != null)
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "\r\n*************End MML for Slide " + count + " at time : " + DateTime.Now.ToString());

            // created MML file is Loaded by Turbine and then a swf file is created using it
            double mmlFileSize = 0;
            // The markup size is read only for the log line below.
            if (File.Exists(slideSwfFileName.Replace(".swf", ".mml")))
            {
                FileInfo fInfo = new FileInfo(slideSwfFileName.Replace(".swf", ".mml"));
                mmlFileSize = fInfo.Length;
            }

            Turbine.Turbine7 t = null;
            try
            {
                // A new Turbine instance is created for each slide and is disposed in the finally
                // block, whether generation succeeds or fails.
                t = new Turbine.Turbine7();

                t.Key = "YOUR_TURBINE_LICENSE_KEY";
                t.FrameRate = frameRate;
                t.Compress = compression;
                t.Debug = false;
                t.Log = "";
                if (cmExcep != null)
                    cmExcep.WriteLog(cmExcep.SetLogFilePath, "\r\n*************Start Loading MML of size " + mmlFileSize.ToString() + " into Turbine for Slide " + count + " at time : " + DateTime.Now.ToString());

                // Generation must follow Load, because Turbine builds the movie from the markup
                // loaded into it.
                t.Load(slideSwfFileName.Replace(".swf", ".mml"));

                t.GenerateToFile(slideSwfFileName);

                //Clean the folder of the unwanted files
                if (thumbNail.Length > 0)
                {
                    if (File.Exists(saveFlashPath + "\\slide_" + count + ".mml"))
                        File.Delete(saveFlashPath + "\\slide_" + count + ".mml");
                }
                else
                {
                    if (File.Exists(saveFlashPath + "\\slide_" + count + ".swf"))
                        File.Delete(saveFlashPath + "\\slide_" + count + ".swf");
                }

                return slideSwfFileName;
            }
            catch (System.Threading.ThreadAbortException e)
            { throw e; }
            catch (OutOfMemoryException outOfMemoryExcep)
            {
                // The error details are built by appending the inner exception's text rather than
                // using the format the other handlers share.
                exceptionCaught = true;
                cmExcep.CustomisedMessage = outOfMemoryExcep.Message;
                cmExcep.Description = outOfMemoryExcep.ToString()+" OutOFMemory";
                if (cmExcep != null && outOfMemoryExcep.InnerException != null)
                    cmExcep.Description += outOfMemoryExcep.InnerException;
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_1791");
                throw cmExcep;
            }
            catch (Exception excep)
            {
                exceptionCaught = true;
                cmExcep.CustomisedMessage = excep.Message;
                cmExcep.Description = excep.ToString() + "\r\n" + (excep.InnerException != null ? excep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_1799");
                throw cmExcep;
            }
            finally
            {
                if (t != null)
                    t.Dispose();

                // The closing log line is written only when no handler above ran.
                if ((exceptionCaught == false) && cmExcep != null)
                    cmExcep.WriteLog(cmExcep.SetLogFilePath, "\r\n*************End Loading MML into Turbine for Slide " + count + " at time : " + DateTime.Now.ToString());
            }            
        }

        /// <summary>
        /// Adds one slide or click-frame row to an XML index that the caller keeps between calls
        /// through the two ref parameters. Call it first with initialize true to create the
        /// document and root element; nothing else happens on that call. Later calls add a slide
        /// element under the root, unless the path/frame query finds an existing one.
        /// </summary>
        internal void WriteClicksXMLFile(ref XmlDocument xmDomForClicksXML, ref XmlElement xmRootElementForClicksXML, bool initialize, string slideName, int frameNumber, string slideTitle, string transitionSettingsForCurrentSlide, string xmlSlideInfo, double slideWidth, double slideHeight, int totalFrames)
        {
            try
            {
                if (initialize)
                {
                    // The new root is not attached to the document here; it is attached when the
                    // first slide element is added.
                    xmDomForClicksXML = new XmlDocument();
                    xmRootElementForClicksXML = xmDomForClicksXML.CreateElement("root");
                }
                else
                {
                    XmlNode existingSlideInfoNode = null;
                    // A slide element is added only when this query finds no slide with the same
                    // path and frame attributes.
                    existingSlideInfoNode = xmDomForClicksXML.SelectSingleNode("root/slide[@path='" + xmlSlideInfo + "'][@frame='" + frameNumber + "']");
                    if (existingSlideInfoNode == null)
                    {                                                               // did not find the slide
                        XmlElement slideInfo=null;
                        slideInfo = xmDomForClicksXML.CreateElement("slide");

                        XmlAttribute attrToAdd=null;

                        // Frame 0 rows are slide headers and carry the slide name. Rows for later
                        // click frames carry "0" as their name and share the header's path.
                        if (frameNumber == 0)
                        {
                            attrToAdd = xmDomForClicksXML.CreateAttribute("name");
                            attrToAdd.Value = slideName;
                        }
                        else
                        {
                            attrToAdd = xmDomForClicksXML.CreateAttribute("name");
                            attrToAdd.Value = "0";
                        }
                        slideInfo.Attributes.Append(attrToAdd);

                        attrToAdd = xmDomForClicksXML.CreateAttribute("frame");
                        attrToAdd.Value = frameNumber.ToString();
                        slideInfo.Attributes.Append(attrToAdd);

                        // Transition settings and the total frame count are written only on the
                        // frame-0 header row.
                        if (frameNumber == 0)
                        {
                            attrToAdd = xmDomForClicksXML.CreateAttribute("transition");
                            attrToAdd.Value = transitionSettingsForCurrentSlide;
                            slideInfo.Attributes.Append(attrToAdd);

                            attrToAdd = xmDomForClicksXML.CreateAttribute("totalframes");
                            attrToAdd.Value = totalFrames.ToString();
                            slideInfo.Attributes.Append(attrToAdd);
                        }
                        attrToAdd = xmDomForClicksXML.CreateAttribute("title");
                        // Without a title, the slide name up to its last dot is used, so
                        // "Slide3.png" gives "Slide3". A name with no dot makes Substring throw,
                        // which reaches the general handler.
                        if (slideTitle.Length > 0)
                            attrToAdd.Value = slideTitle;
                        else
                            attrToAdd.Value = slideName.Substring(0, slideName.LastIndexOf("."));
                        slideInfo.Attributes.Append(attrToAdd);

                        attrToAdd = xmDomForClicksXML.CreateAttribute("path");
                        attrToAdd.Value = xmlSlideInfo;
                        slideInfo.Attributes.Append(attrToAdd);

                        // Slide width and height are recorded only on the header row, using the
                        // current culture's number format.
                        if (frameNumber == 0)
                        {
                            attrToAdd = xmDomForClicksXML.CreateAttribute("swidth");
                            attrToAdd.Value = slideWidth.ToString();
                            slideInfo.Attributes.Append(attrToAdd);

                            attrToAdd = xmDomForClicksXML.CreateAttribute("sheight");
                            attrToAdd.Value = slideHeight.ToString();
                            slideInfo.Attributes.Append(attrToAdd);
                        }

                        xmRootElementForClicksXML.AppendChild(slideInfo);
                        // The root is appended to the document on every added row.
                        // XmlNode.AppendChild first removes a node that is already in the tree, so
                        // the document keeps a single root element.
                        xmDomForClicksXML.AppendChild(xmRootElementForClicksXML);
                    }
                }
            }
            catch (XmlException xmlExcep)
            {
                cmExcep.CustomisedMessage = xmlExcep.Message;
                cmExcep.Description = xmlExcep.ToString()+"\r\n"+(xmlExcep.InnerException!=null?xmlExcep.InnerException.ToString():"InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_1867");
                throw cmExcep;
            }
            catch (Exception excep)
            {
                // The general handler replaces the shared static cmExcep with a fresh instance
                // before filling it, so every later error in this class uses that new object and
                // its log settings.
                cmExcep = new AuthorPointException();
                cmExcep.CustomisedMessage = excep.Message;
                cmExcep.Description = excep.ToString() + "\r\n" + (excep.InnerException != null ? excep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.WARNING;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "ExtraFunction_1876");
                throw cmExcep;
            }
        }
               
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            
        }

        #endregion



        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            return null;
        }

        #endregion
    }
}
