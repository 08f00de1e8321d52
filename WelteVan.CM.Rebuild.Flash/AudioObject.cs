/*
 * Parses an audio element's XML into a new AudioObject holding its on-slide position, optional
 * image and audio paths, file type, frame count and quality string. parseAudioXml is called on an
 * existing instance whose cmExcep has been set through CmExcep. The parsed result is a different
 * object; the calling instance only supplies the exception used for logging, and every failure is
 * logged and rethrown as that exception.
 */
using WelteVan.APException;
using System;
using System.Collections;
using System.Xml;

namespace WelteVan.CM.Rebuild.Flash
{
    [CLSCompliantAttribute(true)]
    class AudioObject : IDisposable, IEnumerable
    {
        #region Fields

        /// <summary>
        /// parseAudioXml fills in and throws this same instance on any error, so it must be
        /// assigned before parsing; otherwise the catch blocks themselves would fail with a
        /// NullReferenceException.
        /// </summary>
        internal AuthorPointException cmExcep;
        internal string audioFilePath = "";
        internal string audioImagePath = "";
        /// <summary>
        /// Stays null until parseAudioXml or a caller assigns a position.
        /// </summary>
        internal PositionObjects audioCtrPosition = null;
        internal string typeAudio = "";
        internal int frame = 0;
        internal string audioQty="";
        #endregion

        #region Properties

        internal AuthorPointException CmExcep
        {
            set
            {
                cmExcep = value;
            }           
        }

        internal string AudioFilePath
        {
            set
            {
                audioFilePath = value;
            }
            get
            {
                return audioFilePath;
            }
        }

        internal string AudioImageFilePath
        {
            set
            {
                audioImagePath = value;
            }
            get
            {
                return audioImagePath;
            }
        }
        internal PositionObjects audioObjPosition
        {
            set
            {
                audioCtrPosition = value;
            }
            get
            {
                return audioCtrPosition;
            }
        }
        internal string TypeOfAudio
        {
            set
            {
                typeAudio = value;
            }
            get
            {
                return typeAudio;
            }
        }

        /// <summary>
        /// parseAudioXml always sets this to 1.
        /// </summary>
        internal int AudioFrames
        {
            set
            {
                frame = value;
            }
            get
            {
                return frame;
            }
        }

        internal string AudioQty
        {
            set
            {
                audioQty = value;
            }
            get
            {
                return audioQty;
            }
        }
        #endregion
        #region XML Retrieving Methods
        /// <summary>
        /// Parses the xml in to a section object to retrieve images for background and audio information
        /// </summary>
        internal AudioObject parseAudioXml(string audioXml, string qtyAudio)
        {
            AudioObject audioObject = new AudioObject();
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                doc.LoadXml(audioXml);
                XmlNode node = doc.SelectSingleNode("//type");
                    
                PositionObjects audioPosition = new PositionObjects();
                audioPosition.Left = Convert.ToDouble(node.Attributes.GetNamedItem("left").Value);
                audioPosition.Top = Convert.ToDouble(node.Attributes.GetNamedItem("top").Value);
                audioPosition.Width = Convert.ToDouble(node.Attributes.GetNamedItem("width").Value);
                audioPosition.Height = Convert.ToDouble(node.Attributes.GetNamedItem("height").Value);
                audioObject.audioObjPosition = audioPosition;
                node = null;
                    
                // imgpath and audiopath are optional; when absent, the fields keep their default
                // empty strings.
                node = doc.SelectSingleNode("//imgpath");
                if (node != null)
                    audioObject.AudioImageFilePath = node.InnerText;                
                node = null;
                node = doc.SelectSingleNode("//audiopath");
                if (node != null)
                    audioObject.AudioFilePath = node.InnerText;
                // The type is the text after the last dot, so "intro.mp3" gives "mp3". With no
                // dot, LastIndexOf returns -1 and the whole path is used; an empty path gives an
                // empty type.
                audioObject.TypeOfAudio = audioObject.AudioFilePath.Substring(audioObject.AudioFilePath.LastIndexOf(".") + 1);
                audioObject.AudioFrames = 1;
                audioObject.AudioQty = qtyAudio;
            }
            catch (XmlException exec_XMLException)
            {
                // XmlException is caught before Exception so malformed XML gets its own log tag.
                // Both branches copy the message, full text and inner exception into cmExcep and
                // mark it InterFrame.
                cmExcep.CustomisedMessage = exec_XMLException.Message;
                cmExcep.Description = exec_XMLException.ToString() + "\r\n" + (exec_XMLException.InnerException != null ? exec_XMLException.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.InterFrame;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "AudioObject_166");
                // The same cmExcep instance is thrown on every failure, so each failure overwrites
                // its fields.
                throw cmExcep;
            }
            catch (Exception exec_Excep)
            {
                cmExcep.CustomisedMessage = exec_Excep.Message;
                cmExcep.Description = exec_Excep.ToString() + "\r\n" + (exec_Excep.InnerException != null ? exec_Excep.InnerException.ToString() : "InnerException null"); 
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.InterFrame;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "AudioObject_174");
                throw cmExcep;
            }
            finally
            {
                doc = null;
            }
            return audioObject;
        }
        #endregion
        #region Disposal of Objects
        /// <summary>
        /// Disposes all the resources used/initiated by this class.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Enumerator is not used in this class.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return null;
        }
        #endregion
    }
}
