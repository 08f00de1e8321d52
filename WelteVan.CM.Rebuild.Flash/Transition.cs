/*
 * Turns the XML of one slide transition into a Transition object with its advance rules, time,
 * speed, name, sound and computed settings. parseTextXml-style handling applies:
 * parseTransitionXml loads the string, reads attributes of the first transition element, then, if
 * a name was found, asks ExtraFunctions.SetTransitionSettings for the settings string built from
 * name and speed. XML errors reuse the exception set through CmExcep, other errors create a new
 * one; both are logged under a fixed tag and rethrown.
 */
using System;
using System.Collections.Generic;
using WelteVan.CM.Rebuild;
using System.Collections;
using System.Xml;
using WelteVan.APException;

namespace WelteVan.CM.Rebuild.Flash
{
    /// <summary>
    /// This structure holds the value of transition in slide.
    /// It has the different properties of transition like, name,speed &  
    /// next slide advancing such as advancetime or advanceonclick
    /// Also it has SWF transitions calculated as per selected transition,speed etc.
    /// </summary>
    [CLSCompliant(true)]
    class Transition:IDisposable,System.Collections.IEnumerable
    {
        /// <summary>
        /// Copied from the caller's argument, not read from the XML.
        /// </summary>
        internal string slideTitle = "";
        /// <summary>
        /// Result of ExtraFunctions.SetTransitionSettings for the name and speed; stays empty when
        /// the XML gives no name.
        /// </summary>
        internal string transitionSettings = "";
        /// <summary>
        /// Stays false when the attribute is missing; any present value other than "f" sets it to
        /// true.
        /// </summary>
        internal bool advanceOnClick;
        internal bool advanceOnTime;
        internal double advanceTime = 0;
        internal string transitionSpeed = "";
        internal string transitionName = "";
        internal string soundpath = "";
        /// <summary>
        /// Set only by a "t" value; unlike the advance flags, every other value means false.
        /// </summary>
        internal bool loopSoundUntilNext;
        /// <summary>
        /// Must be set through CmExcep before parsing for XML errors to be reported, because that
        /// handler uses it as is.
        /// </summary>
        internal AuthorPointException cmExcep;
        internal AuthorPointException CmExcep
        {
            set { cmExcep = value; }
        }
        internal string SlideTitle
        {
            get
            {
                return slideTitle;
            }
            set
            {
                slideTitle = value;
            }
        }
        internal string Soundpath
        {
            get
            {
                return soundpath;
            }
            set
            {
                soundpath = value;
            }
        }
        internal string TransitionSettings
        {
            get
            {
                return transitionSettings;
            }
            set
            {
                transitionSettings = value;
            }
        }
        internal bool AdvanceOnClick
        {
            get
            {
                return advanceOnClick;
            }
            set
            {
                advanceOnClick = value;
            }
        }
        internal bool LoopSoundUntilNext
        {
            get
            {
                return loopSoundUntilNext;
            }
            set
            {
                loopSoundUntilNext = value;
            }
        }
        internal bool AdvanceOnTime
        {
            get
            {
                return advanceOnTime;
            }
            set
            {
                advanceOnTime = value;
            }
        }
        internal double AdvanceTime
        {
            get
            {
                return advanceTime;
            }
            set
            {
                advanceTime = value;
            }
        }
        internal string TransitionSpeed
        {
            get
            {
                return transitionSpeed;
            }
            set
            {
                transitionSpeed = value;
            }
        }
        internal string TransitionName
        {
            get
            {
                return transitionName;
            }
            set
            {
                transitionName = value;
            }
        }
        /// <summary>
        /// This structure holds the value of transition.
        /// It has the all methodes related to parse slide transition object stored in ccLite format.
        /// </summary>
        public Transition() { }
        /// <summary>
        /// This methode has logic for parsing the transition object and creates the tranition structure
        /// </summary>
        /// <param name="xmlTransition">This is the xml format of transition object</param>
        /// <param name="slideTitle">This is the title of transition</param>
        /// <returns>returns the transition structure</returns>
        // parsing of Transition xml starts
        internal Transition parseTransitionXml(string xmlTransition, string slideTitle)
        {
            // Builds and returns a new Transition; this instance only provides the exception
            // object.
            Transition transition = new Transition();
            transition.SlideTitle = slideTitle;
            XmlDocument transitionDoc = null;
            try
            {
                transitionDoc = new XmlDocument();

                transitionDoc.LoadXml(xmlTransition);

                XmlNode transitionNode = null;
                // Takes the first transition element anywhere in the document; if there is none,
                // transitionNode stays null and reading its attributes throws, which the general
                // handler below logs and wraps.
                if (transitionDoc.SelectSingleNode("//transition") != null)
                    transitionNode = transitionDoc.SelectSingleNode("//transition");

                // Trimmed and lower-cased, so "F" also means false; any other value means true,
                // and a missing attribute keeps the default false.
                if (transitionNode.Attributes.GetNamedItem("advanceonclick") != null)
                    if (transitionNode.Attributes.GetNamedItem("advanceonclick").Value.ToLower().Trim() == "f")
                        transition.AdvanceOnClick = false;
                    else
                        transition.AdvanceOnClick = true;
                if (transitionNode.Attributes.GetNamedItem("advanceontime") != null)
                    if (transitionNode.Attributes.GetNamedItem("advanceontime").Value.ToLower().Trim() == "f")
                        transition.AdvanceOnTime = false;
                    else
                        transition.AdvanceOnTime = true;
                if (transitionNode.Attributes.GetNamedItem("advancetime") != null)
                    transition.AdvanceTime = Convert.ToDouble(transitionNode.Attributes.GetNamedItem("advancetime").Value);
                if (transitionNode.Attributes.GetNamedItem("speed") != null)
                    transition.TransitionSpeed = transitionNode.Attributes.GetNamedItem("speed").Value;

                if (transitionNode.Attributes.GetNamedItem("name") != null)
                    transition.TransitionName = transitionNode.Attributes.GetNamedItem("name").Value;

                if (transitionNode.Attributes.GetNamedItem("soundpath") != null)
                    transition.soundpath = transitionNode.Attributes.GetNamedItem("soundpath").Value;

                // The attribute name is matched case-sensitively, as with all attribute lookups
                // here.
                if (transitionNode.Attributes.GetNamedItem("LoopSoundUntilNext") != null)
                {
                    if (transitionNode.Attributes.GetNamedItem("LoopSoundUntilNext").Value.ToLower().Trim() == "t")
                        transition.LoopSoundUntilNext = true;
                    else
                        transition.LoopSoundUntilNext = false;
                }
                // for getting different slide transition like wives etc in swf format
                if (transition.TransitionName != "")
                    transition.TransitionSettings = ExtraFunctions.SetTransitionSettings(transition.TransitionName, transition.TransitionSpeed);
            }
            catch (XmlException xmlExcep)
            {
                // Logged with the tag "Transition_187" and rethrown as the application's exception
                // type.
                cmExcep.CustomisedMessage = xmlExcep.Message;
                cmExcep.Description = xmlExcep.ToString() + "\r\n" + (xmlExcep.InnerException != null ? xmlExcep.InnerException.ToString() : "null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.CUSTOMISED;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "Transition_187");
                throw cmExcep;
            }
            catch (Exception otherExcep)
            {
                // A fresh exception object replaces any stored one before logging under
                // "Transition_196".
                cmExcep = new AuthorPointException();
                cmExcep.CustomisedMessage = otherExcep.Message;
                cmExcep.Description = otherExcep.ToString() + "\r\n" + (otherExcep.InnerException != null ? otherExcep.InnerException.ToString() : "null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.CUSTOMISED;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "Transition_196");
                throw cmExcep;
            }
            finally
            {
                // Clears only the local parameter; the caller's string is unaffected.
                xmlTransition = null;
            }
            return transition;
        }
        // parsing of Transition xml ended
        public void Dispose()
        {
            // Holds no resources; it only tells the garbage collector to skip finalization.
            GC.SuppressFinalize(this);
        }
        public System.Collections.IEnumerator GetEnumerator()
        {
            return null;
        }
    }
}
