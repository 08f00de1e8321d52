/*
 * Parses the XML of a text object into a TextBackGround holding two rectangles, the background
 * rotation, an optional background image path, background animations and every text line. With a
 * textbackground node, PosClip is the background rectangle. PosMovieClip is that rectangle with
 * its left and top pulled out to cover the line characters and text, and its height grown to reach
 * the last one. Without that node, PosClip comes from the type node. Lines are parsed last because
 * they need the rotation and whether any background animation exists. The method runs on one
 * instance, returns another and reports errors through the calling instance's cmExcep.
 */
namespace WelteVan.CM.Rebuild.Flash
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml;
	using WelteVan.CM;

	/// <summary>
	/// Text Background can have effect and text can also have effect.
	/// </summary>
	/// 
	[CLSCompliant(true)]
	internal class TextBackGround:IDisposable, IEnumerable
	{
		/// <summary>
		/// This is the background rectangle as given, offset by ScrAdjX and ScrAdjY; in the
		/// no-background case it is taken from the type node without offset.
		/// </summary>
		internal PositionObjects posClip;
		/// <summary>
		/// Set only when a textbackground node exists; it is the area covering both the background
		/// and its text lines.
		/// </summary>
		internal PositionObjects posMovieClip;
		/// <summary>
		/// Stays zero when there is no textbackground node, and is then passed as zero rotation to
		/// every line.
		/// </summary>
		internal double angleTxtBackGround;
		internal string textBackGroundAsImagePath= "";
		internal AnimationProperties[] animationOnBackGround;
		internal TextBox[] linesOfTextInTxtBackGround ;
		internal WelteVan.APException.AuthorPointException cmExcep;

		internal WelteVan.APException.AuthorPointException CmExcep
		{
			set
			{
				cmExcep = value;
			}
		}

		internal PositionObjects PosClip
		{
			get
			{
				return posClip;
			}
			set
			{
				posClip = value;
			}
		}

		internal PositionObjects PosMovieClip
		{
			get
			{
				return posMovieClip;
			}
			set
			{
				posMovieClip = value;
			}
		}

		internal double RotationAngleTxtBackGround
		{
			get
			{
				return angleTxtBackGround;
			}
			set
			{
				angleTxtBackGround = value;
			}
		}

		internal string TextBackGroundAsImagePath
		{
			get
			{
				return textBackGroundAsImagePath;
			}
			set
			{
				textBackGroundAsImagePath = value;
			}
		}

		internal AnimationProperties[] AnimationsOnBackGround
		{
			get
			{
				return animationOnBackGround;
			}
			set
			{
				animationOnBackGround = value;
			}

		}

		internal TextBox[] LinesOfTextInTxtBackGround
		{
			get
			{
				return linesOfTextInTxtBackGround;
			}
			set
			{
				linesOfTextInTxtBackGround = value;
			}
		}
		
		//Parse TextBackGround
		internal TextBackGround  parseTextBackGround(string xmlTextType, ref SortedList timingAnimation, bool useRehearseTime, ExtraTags extraTags)
		{//Parse the XML showing text propertis of the object in particular slide
			double swfAdjX=extraTags.ScrAdjX,swfAdjY=extraTags.ScrAdjY;
			TextBackGround applyTextBackGround = new TextBackGround();
			bool textOnSlidePresent=false;
			double clipLeftPosition=0; 
			XmlDocument doc=null;
						
			try
			{
				doc=new XmlDocument();
				doc.LoadXml(xmlTextType);
				if (doc.SelectSingleNode("//textbackground")!=null)
				{	//TextBackGorund height and width to be newed if text is in text background
					//and if text background is not there check with Image background
					XmlNode txtBgNode=doc.SelectSingleNode("//textbackground");
					//Clip Co-ordinates which shows text bakground Image(If present)
					if (txtBgNode!= null)
					{
						// left, top, width, height and rotation are read here without null checks,
						// so each one is required. A missing one throws NullReferenceException and
						// ends in the general catch.
						clipLeftPosition=Convert.ToDouble(txtBgNode.Attributes.GetNamedItem("left").Value) + swfAdjX;
						double clipTopPosition=Convert.ToDouble(txtBgNode.Attributes.GetNamedItem("top").Value) + swfAdjY;
						double clipWidth=Convert.ToDouble(txtBgNode.Attributes.GetNamedItem("width").Value);
						double clipHeight=Convert.ToDouble(txtBgNode.Attributes.GetNamedItem("height").Value);

						// count starts at 1 so that it equals the node count exactly on the last
						// node, which is the only one whose bottom can grow clipHeight.
						int count=1;
						//Finding the top and left of all Lines in the Text back ground.
						if ((doc.SelectNodes("//line//linechar")) != null)
						{
							XmlNodeList lineCharNodes = doc.SelectNodes("//line//linechar");
							// Worked example: a background with left 100, top 50 and height 40,
							// with ScrAdjX 10 and ScrAdjY 5, gives 110, 55 and 40. A linechar at
							// left 95 moves the left edge to 105. A last linechar at top 80 with
							// height 20 gives 80 + 5 - 55 + 20 = 50, so clipHeight grows to 50.
							foreach(XmlNode nl in lineCharNodes)
							{
								
								// Double.Parse uses the current culture, and every linechar node
								// must carry left, top and height.
								if (( clipLeftPosition>Double.Parse(nl.Attributes.GetNamedItem("left").Value) + swfAdjX))
									clipLeftPosition = Double.Parse(nl.Attributes.GetNamedItem("left").Value) + swfAdjX;
								if (clipTopPosition>Double.Parse(nl.Attributes.GetNamedItem("top").Value) + swfAdjY)
									clipTopPosition = Double.Parse(nl.Attributes.GetNamedItem("top").Value) + swfAdjY;
								if (lineCharNodes.Count==count && (clipHeight < ((Double.Parse((nl.Attributes.GetNamedItem("top").Value)) + swfAdjY - clipTopPosition) + Double.Parse(nl.Attributes.GetNamedItem("height").Value))))
									clipHeight = (Double.Parse((nl.Attributes.GetNamedItem("top").Value)) + swfAdjY - clipTopPosition) + Double.Parse(nl.Attributes.GetNamedItem("height").Value);
								count++;
							}
						}
						// linetext nodes can pull the left and top edges outward in the same way.
						if ((doc.SelectNodes("//line//linetext")) != null)
						{
							XmlNodeList lineTextNodes = doc.SelectNodes("//line//linetext");
							count=1;
							foreach(XmlNode nl in lineTextNodes)
							{
								if (clipLeftPosition>Double.Parse(nl.Attributes.GetNamedItem("left").Value) + swfAdjX)
									clipLeftPosition = Double.Parse(nl.Attributes.GetNamedItem("left").Value) + swfAdjX;
								if (clipTopPosition>Double.Parse(nl.Attributes.GetNamedItem("top").Value) + swfAdjY)
									clipTopPosition = Double.Parse(nl.Attributes.GetNamedItem("top").Value) + swfAdjY;
								if (lineTextNodes.Count==count && (clipHeight < ((Double.Parse((nl.Attributes.GetNamedItem("top").Value)) + swfAdjY - clipTopPosition) + Double.Parse(nl.Attributes.GetNamedItem("height").Value))))
									clipHeight = (Double.Parse((nl.Attributes.GetNamedItem("top").Value)) + swfAdjY - clipTopPosition) + Double.Parse(nl.Attributes.GetNamedItem("height").Value);
								count++;
							}
						}	
					
						PositionObjects setPositionForTextMovie = new PositionObjects();
						setPositionForTextMovie.Left=clipLeftPosition;
						setPositionForTextMovie.Top=clipTopPosition;
						// Width stays the background width; only left, top and height follow the
						// lines.
						setPositionForTextMovie.width=clipWidth;
						setPositionForTextMovie.Height=clipHeight;
						applyTextBackGround.PosMovieClip=setPositionForTextMovie;

						// The values are reread from the node instead of taken from
						// clipLeftPosition, which the line loops may have moved.
						PositionObjects setPositionForClip = new PositionObjects();
						setPositionForClip.Left=Convert.ToDouble(txtBgNode.Attributes.GetNamedItem("left").Value) + swfAdjX;
						setPositionForClip.Top=Convert.ToDouble(txtBgNode.Attributes.GetNamedItem("top").Value) + swfAdjY;
						setPositionForClip.Width=Convert.ToDouble(txtBgNode.Attributes.GetNamedItem("width").Value);
						setPositionForClip.Height=Convert.ToDouble(txtBgNode.Attributes.GetNamedItem("height").Value);
						applyTextBackGround.PosClip=setPositionForClip;

						applyTextBackGround.RotationAngleTxtBackGround=Convert.ToDouble(txtBgNode.Attributes.GetNamedItem("rotation").Value);
				
						// The image path and animations are looked up only when the background
						// node has children.
						if (txtBgNode.HasChildNodes)
						{
							XmlNode backgroundImage;
							XmlNodeList TBAnimNodeList;
							try
							{
								// An XPath starting with // searches the whole document, not only
								// below txtBgNode. So a path element anywhere supplies the image
								// path, and the first match wins.
								if (txtBgNode.SelectSingleNode("//path")!=null)
								{
									backgroundImage=txtBgNode.SelectSingleNode("//path");
									applyTextBackGround.TextBackGroundAsImagePath=backgroundImage.InnerText.ToString();
								}
								if (txtBgNode.SelectNodes("//textbackground//animation")!=null)
								{
									TBAnimNodeList=txtBgNode.SelectNodes("//textbackground//animation");
									if ((TBAnimNodeList!=null)&&(TBAnimNodeList.Count>0))
									{
										applyTextBackGround.AnimationsOnBackGround = new AnimationProperties[TBAnimNodeList.Count];
										int countDvd=0;
										// Each background animation gets the background rotation,
										// both rectangles and the type name Image. It also sets
										// textOnSlidePresent for the line parsing below.
										foreach(XmlNode nr in TBAnimNodeList)
										{
											textOnSlidePresent=true; 
											AnimationProperties textBgAnimprop=new AnimationProperties();
											applyTextBackGround.AnimationsOnBackGround[countDvd]
												=textBgAnimprop.parseAnimationXml(nr.OuterXml,applyTextBackGround.RotationAngleTxtBackGround,setPositionForClip, setPositionForTextMovie,"Image",ref timingAnimation, useRehearseTime, extraTags);		
											countDvd++;
										}
									}
								}
							}
							catch(XmlException myXMLExcep)
							{
								cmExcep = new WelteVan.APException.AuthorPointException() ;
								cmExcep.CustomisedMessage	=	myXMLExcep.Message;									
								cmExcep.Description			=	myXMLExcep.ToString();
								cmExcep.SetExceptionType	=	WelteVan.APException.AuthorPointException.ExceptionType.CUSTOMISEDMSG;
								throw cmExcep;										
							}
							catch(Exception e)
							{
								cmExcep = new WelteVan.APException.AuthorPointException() ;
								cmExcep.CustomisedMessage	=	e.Message;
								cmExcep.Description			=	e.ToString();
								cmExcep.SetExceptionType	=	WelteVan.APException.AuthorPointException.ExceptionType.CUSTOMISEDMSG;
								throw cmExcep;										
							}
							finally
							{
								if (setPositionForTextMovie!=null && setPositionForClip!=null)
								{
									setPositionForTextMovie=null;
									setPositionForClip=null;
								}
								backgroundImage = null;
								TBAnimNodeList = null;
							}
						}
					}

				}
				else if (doc.SelectSingleNode("//type") != null)
				{//If only Text Is there with no background Image then co ordinate from Text Type Tag
					PositionObjects  setPositionForClip = new PositionObjects();
					XmlNode txtTypeNode=doc.SelectSingleNode("//type");
					
					if (txtTypeNode.Attributes.GetNamedItem("left") != null)
						setPositionForClip.Left=Convert.ToDouble(txtTypeNode.Attributes.GetNamedItem("left").Value);
					if (txtTypeNode.Attributes.GetNamedItem("top") != null)
						setPositionForClip.Top=Convert.ToDouble(txtTypeNode.Attributes.GetNamedItem("top").Value);
					if (txtTypeNode.Attributes.GetNamedItem("width") != null)
						setPositionForClip.Width=Convert.ToDouble(txtTypeNode.Attributes.GetNamedItem("width").Value);
					if (txtTypeNode.Attributes.GetNamedItem("height") != null)
						setPositionForClip.Height=Convert.ToDouble(txtTypeNode.Attributes.GetNamedItem("height").Value);
					applyTextBackGround.PosClip=setPositionForClip;
				}
				// //line matches every line element in the document, including ones inside
				// textbackground, so one TextBox is parsed per line in document order.
				XmlNodeList lineNodeList=doc.SelectNodes("//line");
				if (lineNodeList!= null)
				{
					applyTextBackGround.LinesOfTextInTxtBackGround = new TextBox[lineNodeList.Count];
					int count=0;
					foreach(XmlNode nl in lineNodeList)
					{						
						TextBox txtBg=new TextBox();
						// Each line parser shares this object's cmExcep, so its errors report
						// through the same exception object.
						txtBg.CmExcep = cmExcep;
						// textOnSlidePresent is true only when at least one background animation
						// was parsed above.
						applyTextBackGround.LinesOfTextInTxtBackGround[count]=txtBg.parseTextXml(nl.OuterXml,applyTextBackGround.RotationAngleTxtBackGround, textOnSlidePresent, ref timingAnimation, useRehearseTime, extraTags);
						count++;
					}
				}
			}
			catch(XmlException myXMLExcep)
			{
				// This uses the existing cmExcep, so CmExcep must have been set, or the inner
				// catch must have replaced it.
				cmExcep.CustomisedMessage	=	myXMLExcep.Message;									
				cmExcep.Description			=	myXMLExcep.ToString() + "\r\n" + (myXMLExcep.InnerException != null ? myXMLExcep.InnerException.ToString() : "null");
				cmExcep.SetExceptionType	=	WelteVan.APException.AuthorPointException.ExceptionType.CUSTOMISEDMSG;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"TextBackGround_309");
				throw cmExcep;										
			}
			catch(Exception e)
			{
				// Here a new exception object replaces cmExcep before logging under its own tag,
				// unlike the XmlException path.
				cmExcep = new WelteVan.APException.AuthorPointException() ;
				cmExcep.CustomisedMessage	=	e.Message;
				cmExcep.Description			=	e.ToString() + "\r\n" + (e.InnerException != null ? e.InnerException.ToString() : "null");
				cmExcep.SetExceptionType	=	WelteVan.APException.AuthorPointException.ExceptionType.CUSTOMISEDMSG;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"TextBackGround_318");
				throw cmExcep;										
			}
			finally
			{
				doc=null;
			}
			return applyTextBackGround;
		}

		#region IDisposable Members

		public void Dispose()
		{
			PosClip.Dispose();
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
