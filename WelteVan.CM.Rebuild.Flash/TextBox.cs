/*
 * Turns the XML of one slide text line into a TextBox that holds margins, alignment, font, bullet,
 * bounding position, per-character details and animations. parseTextXml loads the string, finds
 * the first line element and picks a parser: if any linechar element exists it runs parseOldXML,
 * which reads line attributes, bullet data and each linechar itself; otherwise parseNewXML hands
 * each linetext element to CharacterInfo.parseXml and builds the line box from the results. Both
 * parsers then pass every animation element, with the line box, to
 * AnimationProperties.parseAnimationXml, sharing one animationTime list by reference. Any failure
 * is logged under a fixed tag and rethrown as an AuthorPointException.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using WelteVan.APException;

namespace WelteVan.CM.Rebuild.Flash
{
    /// <summary>
    /// This structure holds the value of textbox.
    /// It includes all the properties & animations of the textbox.
    /// </summary>
    [CLSCompliant(true)]
    class TextBox:IDisposable,System.Collections.IEnumerable
    {
        /// <summary>
        /// Read unchanged from the leftmargin and rightmargin attributes, with no screen offset,
        /// and only by the old-format parser; in the new format both stay 0.
        /// </summary>
        internal double textLeftMargin = 0;
        internal double textRightMargin = 0;
        /// <summary>
        /// Filled from the line's "allign" attribute, spelled that way in the XML, and only in the
        /// old format.
        /// </summary>
        internal string textAlign = "";
        internal string textLine = "";
        /// <summary>
        /// The old-format parser copies the caller's rotation here; the new-format parser leaves it
        /// 0 and keeps the first character's rotation only for its animations.
        /// </summary>
        internal double rotationAngle = 0;
        internal string hyperLink = "";
        /// <summary>
        /// Stays false unless a bullet attribute is present with a value other than "f".
        /// </summary>
        internal bool hasBullet = false;
        /// <summary>
        /// Set to false by parseOldXML and true by parseNewXML, so readers can tell which set of
        /// fields was filled.
        /// </summary>
        internal bool newCode;
        internal string font = "";
        internal bool isAnimated=false;
        /// <summary>
        /// One entry per animation element, in document order; stays null when the line has none.
        /// </summary>
        internal AnimationProperties[] animationOnTextLine = null;
        /// <summary>
        /// One entry per linechar (old format) or linetext (new format) element, in document order.
        /// </summary>
        internal CharacterInfo[] charactersInfo = null;
        internal PositionObjects textPosition = null;
        /// <summary>
        /// Assigned only when HasBullet is true, so it stays null for lines without a bullet.
        /// </summary>
        internal BulletInfo bulletDetails = null;
        internal FontText fontText = null;
        /// <summary>
        /// Must be supplied through CmExcep before parseTextXml runs, because the XmlException
        /// handler fills and throws this instance as it is, while other errors replace it with a
        /// new one.
        /// </summary>
        internal AuthorPointException cmExcep;
        internal AuthorPointException CmExcep
        {
            set { cmExcep = value; }
        }
        internal bool NewCode
        {
            get
            {
                return newCode;
            }
            set
            {
                newCode = value;
            }
        }
        internal bool IsAnimated
        {
            get
            {
                return isAnimated;
            }
            set
            {
                isAnimated = value;
            }
        }
        internal double TextLeftMargin
        {
            get
            {
                return textLeftMargin;
            }
            set
            {
                textLeftMargin = value;
            }
        }
        internal double TextRightMargin
        {
            get
            {
                return textRightMargin;
            }
            set
            {
                textRightMargin = value;
            }
        }
        internal string TextAlign
        {
            get
            {
                return textAlign;
            }
            set
            {
                textAlign = value;
            }
        }
        internal string TextLine
        {
            get
            {
                return textLine;
            }
            set
            {
                textLine = value;
            }
        }
        internal double RotationAngle
        {
            get
            {
                return rotationAngle;
            }
            set
            {
                rotationAngle = value;
            }
        }
        internal string HyperLink
        {
            get
            {
                return hyperLink;
            }
            set
            {
                hyperLink = value;
            }
        }
        internal bool HasBullet
        {
            get
            {
                return hasBullet;
            }
            set
            {
                hasBullet = value;
            }
        }
        internal string Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }
        internal AnimationProperties[] AnimationsOnTextLine
        {
            get
            {
                return animationOnTextLine;
            }
            set
            {
                animationOnTextLine = value;
            }
        }
        internal CharacterInfo[] CharactersInfo
        {
            get
            {
                return charactersInfo;
            }
            set
            {
                charactersInfo = value;
            }
        }
        internal PositionObjects TextPosition
        {
            get
            {
                return textPosition;
            }
            set
            {
                textPosition = value;
            }
        }
        internal BulletInfo BulletDetails
        {
            get
            {
                return bulletDetails;
            }
            set
            {
                bulletDetails = value;
            }
        }
        internal FontText FontInfo
        {
            get
            {
                return fontText;
            }
            set
            {
                fontText = value;
            }
        }
        /// <summary>
        /// This structure holds the value of textbox.
        /// It has the all methodes related to parse textline object stored in ccLite format
        /// & create an object of textbox structure
        /// </summary>
        public TextBox() { }
        // parsing of textbox related xml started
        internal TextBox parseTextXml(string xmlForText, double rotation,bool isAnimation, ref System.Collections.SortedList animationTime, bool useRehearseTimings, ExtraTags extraTags)
        {
            // Builds and returns a new TextBox instead of filling this one; this instance only
            // supplies the exception object used for reporting.
            XmlDocument textBoxXmlDoc = null;
            TextBox textBox = new TextBox();
            try
            {
                textBoxXmlDoc = new XmlDocument();
                textBoxXmlDoc.LoadXml(xmlForText);
                XmlNode textNode = null;
                // The // path matches the first line element anywhere in the document, so extra
                // line elements are ignored; with none, the returned TextBox keeps all its
                // defaults.
                if (textBoxXmlDoc.SelectSingleNode("//line") != null)
                {
                    textNode = textBoxXmlDoc.SelectSingleNode("//line");

                    // The format is chosen by the presence of any linechar element in the whole
                    // document, since the // path searches from the root, not just under this
                    // line.
                    if (textNode.SelectSingleNode("//linechar") != null)
                        parseOldXML(textBox, textNode, rotation, isAnimation, ref animationTime, useRehearseTimings, extraTags);
                    else
                        parseNewXML(textBox, textNode, ref animationTime, useRehearseTimings, extraTags);
                }
            }
            catch (XmlException xmlExcep)
            {
                // XML errors are logged with the tag "TextBox_533" and rethrown as the
                // application's exception type, so callers catch one type for all parse failures.
                cmExcep.CustomisedMessage = xmlExcep.Message;
                cmExcep.Description = xmlExcep.ToString() + "\r\n" + (xmlExcep.InnerException != null ? xmlExcep.InnerException.ToString() : "null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.CUSTOMISED;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "TextBox_533");
                throw cmExcep;
            }
            catch (Exception otherExcep)
            {
                // Any other error, including number conversions that fail in the parsers below,
                // gets a fresh exception object, which also replaces the stored one.
                cmExcep = new AuthorPointException();
                cmExcep.CustomisedMessage = otherExcep.Message;
                cmExcep.Description = otherExcep.ToString() + "\r\n" + (otherExcep.InnerException != null ? otherExcep.InnerException.ToString() : "InnerException null");
                cmExcep.SetExceptionType = AuthorPointException.ExceptionType.CUSTOMISED;
                cmExcep.WriteLog(cmExcep.SetLogFilePath, "TextBox_542");
                throw cmExcep;
            }
            finally
            {
                textBoxXmlDoc = null;
            }
            return textBox;
        }

        /// <summary>
        /// Reads the old format: line attributes for margins, alignment, font and bullet, then the
        /// line box, then animations, then one CharacterInfo per linechar element. Positions are in
        /// the document's units, shifted by the screen offsets from extraTags.
        /// </summary>
        private void parseOldXML(TextBox textBoxObj, XmlNode textNode, double rotation, bool isAnimation, ref System.Collections.SortedList animationTime, bool useRehearseTime, ExtraTags extraTags)
        {
            string decimalSep = extraTags.SetDecimalSep;
            // ScrAdjX is added to every left value and ScrAdjY to every top value read below;
            // widths and heights are never shifted.
            double adjLeft = extraTags.ScrAdjX;
            double adjTop = extraTags.ScrAdjY;	
            
			textBoxObj.NewCode = false;
            // Extra width added to the line when the bullet sits to the left of the text, so the
            // line box covers both; stays 0 otherwise.
            double diffForlineWidth = 0;
            textBoxObj.RotationAngle = rotation;
            if (textNode.Attributes.GetNamedItem("leftmargin") != null)
                textBoxObj.textLeftMargin = Convert.ToDouble(textNode.Attributes.GetNamedItem("leftmargin").Value);
            if (textNode.Attributes.GetNamedItem("rightmargin") != null)
                textBoxObj.textRightMargin = Convert.ToDouble(textNode.Attributes.GetNamedItem("rightmargin").Value);
            textBoxObj.IsAnimated = isAnimation;
            XmlNodeList animationsOnTextLine;
            PositionObjects positionObj = new PositionObjects();

            if (textNode.Attributes.GetNamedItem("allign") != null)
                textBoxObj.textAlign = textNode.Attributes.GetNamedItem("allign").Value;
            if (textNode.Attributes.GetNamedItem("font") != null)
                textBoxObj.Font = textNode.Attributes.GetNamedItem("font").Value;
            // The value is trimmed and lower-cased, so "F" or " f " also mean no bullet; any other
            // value, even an empty one, turns the bullet on.
            if (textNode.Attributes.GetNamedItem("bullet") != null)
                if (textNode.Attributes.GetNamedItem("bullet").Value.ToLower().Trim() == "f")
                    textBoxObj.HasBullet = false;
                else
                    textBoxObj.HasBullet = true;
            //getting bullet details here
            if (textBoxObj.HasBullet)
            {
                BulletInfo bullet = new BulletInfo();
                if (textNode.Attributes.GetNamedItem("bulletfont") != null)
                    bullet.BulletFont = textNode.Attributes.GetNamedItem("bulletfont").Value;
                if (textNode.Attributes.GetNamedItem("bulletcolor") != null)
                    bullet.BulletColor = textNode.Attributes.GetNamedItem("bulletcolor").Value;
                if (textNode.Attributes.GetNamedItem("bulletsize") != null)
                    bullet.BulletSize = Convert.ToInt32(textNode.Attributes.GetNamedItem("bulletsize").Value);
                if (textNode.Attributes.GetNamedItem("bulletchar") != null)
               bullet.BulletChar = Convert.ToInt32(textNode.Attributes.GetNamedItem("bulletchar").Value);
             
                // The bullet's start is taken from the line's own "left" attribute, not from
                // "leftbullet", which is used for the bullet box below.
                if (textNode.Attributes.GetNamedItem("left") != null)
                    bullet.BulletActualStart = Convert.ToDouble(textNode.Attributes.GetNamedItem("left").Value) + adjLeft;
                if (textNode.Attributes.GetNamedItem("bullethtmltext") != null)
                    bullet.BulletHTMLText = textNode.Attributes.GetNamedItem("bullethtmltext").Value;
                if (textNode.Attributes.GetNamedItem("bulletnumber") != null)
                    bullet.BulletNumber = textNode.Attributes.GetNamedItem("bulletnumber").Value;

                if (textNode.Attributes.GetNamedItem("bulletImagePath") != null)
                    bullet.BulletImagePath = textNode.Attributes.GetNamedItem("bulletImagePath").Value;


                // The bullet box shares the line's top and gets its own left, width and height;
                // its left stays at the default if "leftbullet" is missing.
                PositionObjects bulletPosition = new PositionObjects();
                if (textNode.Attributes.GetNamedItem("leftbullet") != null)
                    bulletPosition.Left = Convert.ToDouble(textNode.Attributes.GetNamedItem("leftbullet").Value) + adjLeft;
                if (textNode.Attributes.GetNamedItem("top") != null)
                    bulletPosition.Top = Convert.ToDouble(textNode.Attributes.GetNamedItem("top").Value) + adjTop;
                if (textNode.Attributes.GetNamedItem("bulletwidth") != null)
                    bulletPosition.Width = Convert.ToDouble(textNode.Attributes.GetNamedItem("bulletwidth").Value);
                if (textNode.Attributes.GetNamedItem("bulletheight") != null)
                    bulletPosition.Height = Convert.ToDouble(textNode.Attributes.GetNamedItem("bulletheight").Value);
                bullet.BulletPosition = bulletPosition;
                textBoxObj.BulletDetails = bullet;

                // When the bullet starts left of the text, the line box starts at the bullet and
                // widens by the gap. Example with offsets 0: leftbullet 50, charleft 70, width 200
                // gives left 50 and width 200 + 20 = 220; with leftbullet 80 the line starts at 70
                // with width 200.
                if (textNode.Attributes.GetNamedItem("charleft") != null)
                {
                    if (bulletPosition.left < (Convert.ToDouble(textNode.Attributes.GetNamedItem("charleft").Value) + adjLeft))
                    {
                        diffForlineWidth = (Convert.ToDouble(textNode.Attributes.GetNamedItem("charleft").Value) + adjLeft) - bulletPosition.Left;
                        positionObj.Left = bulletPosition.Left;
                    }
                    else
                        positionObj.Left = Convert.ToDouble(textNode.Attributes.GetNamedItem("charleft").Value) + adjLeft;
                }
                else if (textNode.Attributes.GetNamedItem("left") != null)
                {
                    // Same rule as above, used only when "charleft" is missing and falling back to
                    // the line's "left".
                    if (bulletPosition.Left<Convert.ToDouble(textNode.Attributes.GetNamedItem("left").Value) + adjLeft)
                    {
                        diffForlineWidth = (Convert.ToDouble(textNode.Attributes.GetNamedItem("left").Value) + adjLeft) - bulletPosition.Left;
                        positionObj.Left = bulletPosition.Left;
                    }
                    else
                    positionObj.Left = Convert.ToDouble(textNode.Attributes.GetNamedItem("left").Value) + adjLeft;
                }
            }
            else
            {
                // Without a bullet, "charleft" wins over "left"; if both are missing the line's
                // left stays at the PositionObjects default.
                if (textNode.Attributes.GetNamedItem("charleft") != null)
                    positionObj.Left = Convert.ToDouble(textNode.Attributes.GetNamedItem("charleft").Value) + adjLeft;
                else if (textNode.Attributes.GetNamedItem("left") != null)
                    positionObj.Left = Convert.ToDouble(textNode.Attributes.GetNamedItem("left").Value) + adjLeft;
            }
            // Width is widened by diffForlineWidth, which is nonzero only in the bullet case
            // above; height is taken as written.
            if (textNode.Attributes.GetNamedItem("width") != null)
                positionObj.Width = Convert.ToDouble(textNode.Attributes.GetNamedItem("width").Value) + diffForlineWidth;
            if (textNode.Attributes.GetNamedItem("top") != null)
                positionObj.Top = Convert.ToDouble(textNode.Attributes.GetNamedItem("top").Value) + adjTop;
            if (textNode.Attributes.GetNamedItem("height") != null)
                positionObj.Height = Convert.ToDouble(textNode.Attributes.GetNamedItem("height").Value);
            // The line box must be assigned before animations are parsed, because each animation
            // receives it as its position.
            textBoxObj.TextPosition = positionObj;

            //getting animation on textline
            animationsOnTextLine = textNode.SelectNodes("//line//animation");
            int startAnimation;
            if (animationsOnTextLine.Count > 0)
            {
                textBoxObj.AnimationsOnTextLine = new AnimationProperties[animationsOnTextLine.Count];
                startAnimation = 0;
                foreach (XmlNode animation in animationsOnTextLine)
                {
                    AnimationProperties animationProp = new AnimationProperties();
                    // The line box is passed as both position arguments together with the type
                    // "Text"; animationTime is passed by reference so each call can add to the
                    // caller's shared sorted list.
                    textBoxObj.AnimationsOnTextLine[startAnimation] = animationProp.parseAnimationXml(animation.OuterXml, rotation, positionObj, positionObj, "Text", ref animationTime, useRehearseTime, extraTags);
                    startAnimation++;
                }
            }
            animationsOnTextLine = null;
            //getting all character details

            XmlNodeList charactersList;
            if (textNode.SelectNodes("//linechar") != null)
            {
               charactersList = textNode.SelectNodes("//linechar");
                if (charactersList.Count > 0)
                {
                    textBoxObj.CharactersInfo = new CharacterInfo[charactersList.Count];
                    int start = 0;
                    // Tracks the largest left seen so far, so character lefts never move backwards
                    // along the line.
                    double lastleftpos = 0.0;
                    foreach (XmlNode characterObj in charactersList)
                    {
                        CharacterInfo charInfo = new CharacterInfo();
                        if (characterObj.Attributes.GetNamedItem("hlink") != null)
                            charInfo.HyperLink = characterObj.Attributes.GetNamedItem("hlink").Value;
                        if (characterObj.Attributes.GetNamedItem("rotation") != null)
                            charInfo.Rotation = double.Parse(characterObj.Attributes.GetNamedItem("rotation").Value);
                        if (characterObj.Attributes.GetNamedItem("left") != null)
                        {
                            // A character whose left is less than the previous accepted left is
                            // placed at that left instead. Example with offset 0: lefts 10, 20, 15
                            // become 10, 20, 20, and the clamped value does not update the
                            // tracker.
                            if (lastleftpos > (double.Parse(characterObj.Attributes.GetNamedItem("left").Value) + adjLeft))//now jumbling of char take place
                            {
                                charInfo.LeftChar = lastleftpos;
                            }
                            else 
                            {
                                charInfo.LeftChar = double.Parse(characterObj.Attributes.GetNamedItem("left").Value) + adjLeft;
                                lastleftpos = charInfo.LeftChar;
                            }
                        }
                        if (characterObj.Attributes.GetNamedItem("top") != null)
                            charInfo.TopChar = double.Parse(characterObj.Attributes.GetNamedItem("top").Value) + adjTop;
                        if (characterObj.Attributes.GetNamedItem("width") != null)
                            charInfo.Width = double.Parse(characterObj.Attributes.GetNamedItem("width").Value);
                        if (characterObj.Attributes.GetNamedItem("height") != null)
                            charInfo.Height = double.Parse(characterObj.Attributes.GetNamedItem("height").Value);
                        //finally getting the value of character (text)
                        if (characterObj.SelectSingleNode(".//text") != null)
                        {
                            XmlNode textData = characterObj.SelectSingleNode(".//text");
                            // With characterbycharacter present and true, characters containing a
                            // tab, a vertical tab (\x000b) or CRLF are hidden; false or absent
                            // keeps every character visible. bool.Parse throws on values other
                            // than true or false, which ends up in the general handler.
                            if (characterObj.Attributes.GetNamedItem("characterbycharacter") != null)
                            {
                                if (bool.Parse(characterObj.Attributes.GetNamedItem("characterbycharacter").Value))
                                {
                                    // The text checked and stored is the inner text of the whole
                                    // linechar element, not just its text child.
                                    if (characterObj.InnerText.IndexOf("\t") < 0 && characterObj.InnerText.IndexOf("\x000b") < 0 && characterObj.InnerText.IndexOf("\r\n") < 0)
                                    {
                                        charInfo.IsHide = false;

                                        //Checking for HTML prefix suffix starts..
                                        if (textData.Attributes["htmlprefix"] != null)
                                        {
                                            charInfo.PrefixHtml = textData.Attributes.GetNamedItem("htmlprefix").Value;
                                            if (textData.Attributes["htmlsuffix"] != null)
                                                charInfo.SuffixHtml = textData.Attributes.GetNamedItem("htmlsuffix").Value;

                                            if (characterObj.InnerText.Length > 0)
                                                charInfo.Text = characterObj.InnerText;
                                        }
                                        else
                                            charInfo.Text = characterObj.InnerText;
                                    }
                                    else
                                    {
                                        // Hidden characters keep the text "1" instead of their
                                        // content.
                                        charInfo.IsHide = true;
                                        charInfo.Text = "1";
                                    }
                                }
                                else
                                {
                                    charInfo.IsHide = false;

                                    if (textData.Attributes["htmlprefix"] != null)
                                    {
                                        charInfo.PrefixHtml = textData.Attributes.GetNamedItem("htmlprefix").Value;
                                        if (textData.Attributes["htmlsuffix"] != null)
                                            charInfo.SuffixHtml = textData.Attributes.GetNamedItem("htmlsuffix").Value;

                                        if (characterObj.InnerText.Length > 0)
                                        charInfo.Text = characterObj.InnerText.ToString();
                                    }
                                    else
                                        charInfo.Text = characterObj.InnerText.ToString();
                                }
                            }
                            else
                            {
                                charInfo.IsHide = false;
                                if (textData.Attributes.GetNamedItem("htmlprefix") != null)
                                {
                                    charInfo.PrefixHtml = textData.Attributes.GetNamedItem("htmlprefix").Value;
                                    if (textData.Attributes.GetNamedItem("htmlsuffix") != null)
                                        charInfo.SuffixHtml = textData.Attributes.GetNamedItem("htmlsuffix").Value;
                                
                                    if (characterObj.InnerText.Length > 0)
                                    charInfo.Text = characterObj.InnerText.ToString();
                                }
                                else
                                    charInfo.Text = characterObj.InnerText;
                            }
                        }
                        // Each character goes into the slot matching its position in the node
                        // list, so the array order follows the document.
                        textBoxObj.CharactersInfo[start] = charInfo;
                        start++;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the new format: every linetext element is turned into a CharacterInfo by
        /// CharacterInfo.parseXml, the line box is built from their positions, and then animations
        /// are parsed against that box. Screen offsets are read here but not added to anything.
        /// </summary>
        private void parseNewXML(TextBox textBoxObj, XmlNode lineNode, ref System.Collections.SortedList animationTime, bool useRehearseTime, ExtraTags extraTags)
        {
            string decimalSep=extraTags.SetDecimalSep;
            double left = extraTags.ScrAdjX;	
            double top = extraTags.ScrAdjY;
            
            // Lets readers tell that the characters, not the line attributes, carry the layout.
            textBoxObj.NewCode = true;
            // A single instance used only to call parseXml; each call returns the object stored
            // for that node.
            CharacterInfo characterInfo = new CharacterInfo();
            XmlNodeList characterNodes = lineNode.SelectNodes("//linetext");
            // Sized from the number of linetext elements; with none the array is empty and the
            // line box below stays all zero.
            textBoxObj.CharactersInfo = new CharacterInfo[characterNodes.Count];
            short start = 0;
            double left_AllChar = 0;
            double top_AllChar = 0;
            double height_AllChar = 0;
            double right_AllChar = 0;
            double TextRotation = 0;
            foreach (XmlNode characterNode in characterNodes)
            {
                PositionObjects posObj = new PositionObjects();
                CharacterInfo characterObj = characterInfo.parseXml(characterNode.OuterXml);
                posObj = characterObj.TextPosition;
                // The first character seeds the box and supplies the rotation used for all
                // animations of this line.
                if (start == 0)
                {
                    TextRotation = characterObj.rotation;
                    left_AllChar = posObj.left;
                    top_AllChar = posObj.top;
                    right_AllChar = posObj.left + posObj.width;
                    height_AllChar = posObj.height;
                }
                else
                {
                    // The box takes the smallest left and top, the furthest right edge and the
                    // largest height of any character. Example: characters (left 10, width 30)
                    // and (left 40, width 25) give left 10 and width 55.
                    if (left_AllChar > posObj.left)
                        left_AllChar = posObj.left;
                    if (top_AllChar > posObj.top)
                        top_AllChar = posObj.top;
                    if (right_AllChar < posObj.left + posObj.width)
                        right_AllChar = posObj.left + posObj.width;
                    if (height_AllChar < posObj.height)
                        height_AllChar = posObj.height;
                }
                textBoxObj.CharactersInfo[start] = characterObj;
                start++;
            }
            // Built from the collected extremes and stored before animations are parsed, since
            // they receive it.
            PositionObjects posLine = new PositionObjects();
            posLine.Left = left_AllChar;
            posLine.Top = top_AllChar;
            posLine.Width = right_AllChar - left_AllChar;
            posLine.Height = height_AllChar;
            textBoxObj.TextPosition = posLine;

            // Same absolute path as in the old format, so every animation under any line element
            // in the document is included.
            XmlNodeList animationsOnTextLine = lineNode.SelectNodes("//line//animation");
            int startAnimation;
            if (animationsOnTextLine.Count > 0)
            {
                textBoxObj.AnimationsOnTextLine = new AnimationProperties[animationsOnTextLine.Count];
                startAnimation = 0;
                foreach (XmlNode animation in animationsOnTextLine)
                {
                    AnimationProperties animationProp = new AnimationProperties();
                    textBoxObj.AnimationsOnTextLine[startAnimation] = animationProp.parseAnimationXml(animation.OuterXml, TextRotation, posLine, posLine, "Text", ref animationTime, useRehearseTime,extraTags);
                    startAnimation++;
                }
            }
        }
        // parsing of textbox related xml ended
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
