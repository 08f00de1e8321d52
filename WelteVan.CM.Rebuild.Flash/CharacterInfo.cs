/*
 * Turns one line of slide text, given as markup with a linetext element and a text element, into a
 * new CharacterInfo holding its box, alignment, rotation, link, surrounding markup and optional
 * bullet details. The properties and the internal fields behind them are plain storage. Only
 * parseXml fills them, and it fills the new object it returns rather than the instance it is
 * called on. When a bullet sits left of the text, the recorded text box is widened leftward to
 * start at the bullet. Spaces in the text are turned into non-breaking entities.
 */
using System;
using System.Xml ;
using System.Collections;
using System.Text;
namespace WelteVan.CM.Rebuild.Flash
{
    /// <summary>
    /// One record per parsed text line; every value starts at zero, an empty string, false or null
    /// until parseXml sets it.
    /// </summary>
    [System.CLSCompliant(true)]
	/// <summary>
	/// Summary description for Character.
	/// </summary>
	internal class CharacterInfo : IDisposable , System.Collections.IEnumerable 
	{
		public CharacterInfo()
		{
		}
       	
		/// <summary>
		/// Left edge of the text exactly as read from the left attribute, before any widening for a
		/// bullet; TextPosition holds the widened box.
		/// </summary>
		internal double LeftChar
		{
			get
			{
				return leftChar ;
			}
			set
			{
				leftChar = value ;
			}
		}

		internal double TopChar
		{
			get
			{
				return topChar ;
			}
			set
			{
				topChar = value ;
			}
		}
			
		internal double Width
		{
			get
			{
				return width ;
			}
			set
			{
				width = value ;
			}
		}

		internal double Height
		{
			get
			{
				return height ;
			}
			set
			{
				height = value ;
			}
		}

		internal string Text
		{
			get
			{
				return text ;
			}
			set
			{
				text = value ;
			}
		}

		internal string PrefixHtml
		{
			get
			{
				return prefixHtml ;
			}
			set
			{
				prefixHtml = value ;
			}
		}
		
		internal string SuffixHtml
		{
			get
			{
				return suffixHtml ;
			}
			set
			{
				suffixHtml = value ;
			}
		}
		
		internal bool IsHide
		{
			get
			{
				return isHide ;
			}
			set
			{
				isHide = value ;
			}
		}

		internal bool HasBullet
		{
			get
			{
				return hasBullet ;
			}
			set
			{
				hasBullet = value ;
			}
		}
		
		internal string HyperLink
		{
			get
			{
				return hyperLink ;
			}
			set
			{
				hyperLink = value ;
			}
		}

		internal double Rotation
		{
			get
			{
				return rotation ;
			}
			set
			{
				rotation = value ;
			}
		}

		internal string TextAlign
		{
			get
			{
				return textAlign ;
			}
			set
			{
				textAlign = value ;
			}
		}

		/// <summary>
		/// Stays null unless the line was parsed with a bullet attribute other than "f".
		/// </summary>
		internal BulletInfo BulletDetails
		{
			get
			{
				return bulletDetails ;
			}
			set
			{
				bulletDetails = value ;
			}
		}

		/// <summary>
		/// Backed by the linePosition field; this box has the same top and height as the line but
		/// may start further left and be wider to include the bullet.
		/// </summary>
		internal PositionObjects TextPosition
		{
			get
			{
				return linePosition ;
			}
			set
			{
				linePosition = value ;
			}
		}
        #region variables

		/// <summary>
		/// The fields are internal like the properties, so code in the assembly can set them
		/// directly; parseXml itself reads hasBullet this way.
		/// </summary>
		internal  double leftChar = 0 ;
		internal  double topChar = 0 ;
		internal  double width = 0;
		internal  double height = 0 ;
		internal  string text = "" ; 
		internal  string prefixHtml = "";
		internal  string suffixHtml = "";
		internal  bool isHide ;
		internal  bool hasBullet ;
		internal  string hyperLink = "";
		internal  double rotation ;
		internal  string textAlign = "";
		internal  BulletInfo bulletDetails = null ;
		internal  PositionObjects linePosition = null ; 
        #endregion
		
		/// <summary>
		/// Parse the XML String and Get the Parent Shape Tag.
		/// </summary>
		/// <param name="charXml">Character XML</param>
		/// <returns>CharacterInfo</returns>
        internal CharacterInfo parseXml(string charXml)
        {
            // Builds a new CharacterInfo from scratch, so the calling instance is left unchanged.
            // Numbers are parsed with double.Parse using the current culture, and a malformed
            // value throws FormatException out of this method.
            XmlDocument domCharacterDoc = null;
            CharacterInfo characterDocDetails = null;
            double bulletDifference = 0;
            try 
            {
                characterDocDetails = new CharacterInfo();
                domCharacterDoc = new XmlDocument();
                // Clearing the resolver stops LoadXml from fetching any external DTD or entity the
                // markup refers to.
                domCharacterDoc.XmlResolver = null;
                domCharacterDoc.LoadXml(charXml);
                // The markup must contain a linetext element; the first one anywhere in the
                // document is used, and every attribute read from it is optional.
                XmlNode lineNode = domCharacterDoc.SelectSingleNode("//linetext");
                PositionObjects beforeBulletFilePosition = new PositionObjects(); 
                if (lineNode.Attributes.GetNamedItem("align") != null)
                    characterDocDetails.TextAlign = lineNode.Attributes.GetNamedItem("align").Value;
                if (lineNode.Attributes.GetNamedItem("hlink") != null)
                    characterDocDetails.HyperLink = lineNode.Attributes.GetNamedItem("hlink").Value;
                if (lineNode.Attributes.GetNamedItem("rotation") != null)
                    characterDocDetails.Rotation = double.Parse(lineNode.Attributes.GetNamedItem("rotation").Value);
                if (lineNode.Attributes.GetNamedItem("left") != null)
                    characterDocDetails.LeftChar = double.Parse(lineNode.Attributes.GetNamedItem("left").Value);
                if (lineNode.Attributes.GetNamedItem("top") != null)
                    characterDocDetails.TopChar = double.Parse(lineNode.Attributes.GetNamedItem("top").Value);
                if (lineNode.Attributes.GetNamedItem("width") != null)
                    characterDocDetails.Width = double.Parse(lineNode.Attributes.GetNamedItem("width").Value);
                if (lineNode.Attributes.GetNamedItem("height") != null)
                    characterDocDetails.Height = double.Parse(lineNode.Attributes.GetNamedItem("height").Value);


                // Only the exact value "f", in any letter case, turns the bullet off; any other
                // value, including an empty one, turns it on, and a missing attribute leaves it
                // off.
                if (lineNode.Attributes.GetNamedItem("bullet") != null)
                {
                    if (lineNode.Attributes.GetNamedItem("bullet").Value.ToLower() == "f")
                        characterDocDetails.HasBullet = false;
                    else
                        characterDocDetails.HasBullet = true;

                }
                if (characterDocDetails.hasBullet)
                {
                    BulletInfo bullet = new BulletInfo();
                    PositionObjects bulletPosition = new PositionObjects();
                    if (lineNode.Attributes.GetNamedItem("leftbullet") != null)
                        bulletPosition.Left = double.Parse(lineNode.Attributes.GetNamedItem("leftbullet").Value);
                    // The bullet shares the line's top, so it takes the top attribute rather than
                    // a bullet-specific one.
                    if (lineNode.Attributes.GetNamedItem("top") != null)
                        bulletPosition.Top = double.Parse(lineNode.Attributes.GetNamedItem("top").Value);
                    if (lineNode.Attributes.GetNamedItem("bulletwidth") != null)
                        bulletPosition.Width = double.Parse(lineNode.Attributes.GetNamedItem("bulletwidth").Value);
                    if (lineNode.Attributes.GetNamedItem("bulletheight") != null)
                        bulletPosition.Height = double.Parse(lineNode.Attributes.GetNamedItem("bulletheight").Value);
                    // Keeps the text's own left edge on the bullet so later code can tell where
                    // the text starts after the bullet.
                    if (lineNode.Attributes.GetNamedItem("left") != null)
                        bullet.BulletActualStart = Convert.ToDouble((lineNode.Attributes.GetNamedItem("left").Value));
                    bullet.BulletPosition = bulletPosition;
                    if (lineNode.Attributes.GetNamedItem("left") != null)
                    {
                        // When the bullet starts left of the text, the text box is moved to the
                        // bullet and widened by the gap. For example, left 100 and leftbullet 80
                        // give a difference of 20, a box left of 80, and a width of the line width
                        // plus 20. Otherwise the box keeps left and the difference stays 0.
                        if (bulletPosition.Left < Convert.ToDouble((lineNode.Attributes.GetNamedItem("left").Value)))
                        {
                            bulletDifference = Convert.ToDouble((lineNode.Attributes.GetNamedItem("left").Value)) -
                                               bulletPosition.Left;
                            beforeBulletFilePosition.Left = bulletPosition.Left;
                        }
                        else
                            beforeBulletFilePosition.Left = Convert.ToDouble((lineNode.Attributes.GetNamedItem("left").Value));
                    }

                    bulletPosition = null;
                    if (lineNode.Attributes.GetNamedItem("bulletimage") != null)
                        bullet.BulletImagePath = lineNode.Attributes.GetNamedItem("bulletimage").Value;
                    if (lineNode.Attributes.GetNamedItem("bullethtmlprefix") != null)
                        bullet.bulletHTMLPrefix = lineNode.Attributes.GetNamedItem("bullethtmlprefix").Value;
                    if (lineNode.Attributes.GetNamedItem("bullethtmlsuffix") != null)
                        bullet.BulletHTMLsufix = lineNode.Attributes.GetNamedItem("bullethtmlsuffix").Value;
                    // The bullet character arrives as an integer, and int.Parse rejects a
                    // non-numeric value.
                    if (lineNode.Attributes.GetNamedItem("bulletchar") != null)
                        bullet.BulletChar =int.Parse(lineNode.Attributes.GetNamedItem("bulletchar").Value);
                    if (lineNode.Attributes.GetNamedItem("bulletnumber") != null)
                        bullet.BulletNumber = lineNode.Attributes.GetNamedItem("bulletnumber").Value;
                    if (lineNode.Attributes.GetNamedItem("bulletsize") != null)
                        bullet.BulletSize = double.Parse(lineNode.Attributes.GetNamedItem("bulletsize").Value);
                    if (lineNode.Attributes.GetNamedItem("textpercentage") != null)
                        bullet.BulletPercentageSize = double.Parse(lineNode.Attributes.GetNamedItem("textpercentage").Value);
                    characterDocDetails.BulletDetails = bullet;

                }
                else
                {
                    // Without a bullet the box starts exactly at the line's left edge and is not
                    // widened.
                    if (lineNode.Attributes.GetNamedItem("left") != null)
                        beforeBulletFilePosition.Left = double.Parse(lineNode.Attributes.GetNamedItem("left").Value);
                }
                if (lineNode.Attributes.GetNamedItem("top") != null)
                    beforeBulletFilePosition.Top = double.Parse(lineNode.Attributes.GetNamedItem("top").Value);
                // bulletDifference is non-zero only in the bullet-left-of-text case above, so this
                // adds width only there.
                if (lineNode.Attributes.GetNamedItem("width") != null)
                    beforeBulletFilePosition.Width = (double.Parse(lineNode.Attributes.GetNamedItem("width").Value) + bulletDifference);
                if (lineNode.Attributes.GetNamedItem("height") != null)
                    beforeBulletFilePosition.Height = double.Parse(lineNode.Attributes.GetNamedItem("height").Value);
                characterDocDetails.TextPosition = beforeBulletFilePosition;


				// The path starts with //, so it finds the first text element anywhere in the
				// document, not only one inside linetext; that element must exist.
				XmlNode textNode = lineNode.SelectSingleNode("//text");
				if(textNode.Attributes.GetNamedItem("htmlprefix") != null)
					characterDocDetails.PrefixHtml = textNode.Attributes.GetNamedItem("htmlprefix").Value;
				if(textNode.Attributes.GetNamedItem("htmlsuffix") != null)
					characterDocDetails.SuffixHtml = textNode.Attributes.GetNamedItem("htmlsuffix").Value;
                // Empty inner text leaves Text as the empty string it started with.
                if (textNode.InnerText.Length > 0)
                {
                    StringBuilder textData = new StringBuilder();
                    textData.Append(textNode.InnerText.ToString());
                    // Replaces only the plain space character. For example, "Hello world" becomes
                    // "Hello&nbsp;world", so runs of spaces survive when the text is placed in
                    // HTML-style output.
                    textData.Replace(" ", "&nbsp;", 0, textData.Length);
                    characterDocDetails.Text = textData.ToString();
                    if (textData != null)
                    {
                        textData.Remove(0, textData.Length);
                        textData = null;
                    }
                }
            }
            catch (XmlException xmlEx)
            {
                // Only XmlException is caught here, and it is passed on to the caller;
                // number-format errors and null lookups pass through uncaught.
                throw xmlEx;
            }
            // The returned object carries TextPosition in every case, while BulletDetails is set
            // only for bulleted lines.
            return characterDocDetails;
        }

		/// <summary>
		/// Holds no unmanaged resources, so there is nothing to release here.
		/// </summary>
		public void Dispose()
		{
		}

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return null;
		}

		#endregion
	}
}
