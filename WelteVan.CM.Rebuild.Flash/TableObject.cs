/*
 * Turns one table's XML into a TableObject. The Tableimage node gives the table rectangle and
 * background image name, each row node yields an array of TableCellInfo with their text lines, and
 * every animation node becomes an AnimationProperties entry. parseTableXML runs on an existing
 * instance but returns a new one. The calling instance only supplies cmExcep, which must be set
 * through CmExcep first because both catch blocks write to it and rethrow it. The animationTime
 * list is passed by reference to every line and animation parse in document order.
 */
namespace WelteVan.CM.Rebuild.Flash
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Xml;
	using WelteVan.CM;


	internal class  TableObject: IDisposable, IEnumerable
	{
		internal int transparency;
		internal int zOrder;
		/// <summary>
		/// Each element is the TableCellInfo array of one row, added in row order.
		/// </summary>
		internal ArrayList rowInformation  = null;
		internal string tableImage;
		internal PositionObjects tablePosition;
		/// <summary>
		/// After parsing, this holds only the last row's cells, because each row replaces it with a
		/// fresh array; RowInformation holds the whole table.
		/// </summary>
		internal TableCellInfo[] tableCells;
		internal AnimationProperties[] animationsOnTable;
		internal WelteVan.APException.AuthorPointException cmExcep;

		internal WelteVan.APException.AuthorPointException CmExcep
		{
			set
			{
				cmExcep = value;
			}
		}
	
		internal int  Transparency
		{
			get
			{
				return transparency;
			}
			set
			{
				transparency = value;
			}
		}

		internal int  Zorder
		{
			get
			{
				return zOrder;
			}
			set
			{
				zOrder = value;
			}
		}

		internal string TableImageAsBkg
		{
			get	
			{
				return tableImage;
			}
			set
			{
				tableImage = value;
			}
		}

		internal ArrayList RowInformation
		{
			get
			{
				return rowInformation;
			}
			set
			{
                rowInformation = value;
			}
		}

		internal PositionObjects TablePosition
		{
			get
			{
				return tablePosition ;
			}
			set
			{
				tablePosition = value;
			}
		}

		internal TableCellInfo[] TableCellDetails
		{
			get
			{
				return tableCells;
			}
			set
			{
				 tableCells = value;
			}

		}

		internal AnimationProperties[] AnimationsOnTable
		{
			get
			{
				return animationsOnTable;
			}
			set
			{
				animationsOnTable = value;
			}
		}
		
		

		internal TableObject parseTableXML( string tableXML, ref SortedList animationTime, bool useRehearseTime, ExtraTags extraTags) 
		{
			string setDecimalSep=extraTags.SetDecimalSep;
			// These offsets are added to every left and top read below, but never to widths or
			// heights. For example, left 40 with ScrAdjX 10 gives 50.
			double swfAdjX=extraTags.ScrAdjX,swfAdjY=extraTags.ScrAdjY;
			TableObject applyTableProp=new TableObject();
			XmlDocument doc=null;
			XmlNode node;
			XmlNodeList rowdetails;
			double rotationAngle=0;
			bool textOnSlidePresent=false;
						
			try
			{
				doc=new XmlDocument();
				// Malformed XML throws XmlException here, which the first catch logs and rethrows
				// as cmExcep.
				doc.LoadXml(tableXML);
				PositionObjects pos = null;

				if (doc.SelectSingleNode("//type//Tableimage")!=null)
				{
					node=doc.SelectSingleNode("//type//Tableimage");
					pos= new PositionObjects();
					if (node.Attributes.GetNamedItem("left")!=null)
						pos.Left=Convert.ToDouble(node.Attributes.GetNamedItem("left").Value) + swfAdjX;
					if (node.Attributes.GetNamedItem("top")!=null)
						pos.Top=Convert.ToDouble(node.Attributes.GetNamedItem("top").Value) + swfAdjY;
					if (node.Attributes.GetNamedItem("width")!=null)
						pos.Width=Convert.ToDouble(node.Attributes.GetNamedItem("width").Value); 
					if (node.Attributes.GetNamedItem("height")!=null)
						pos.Height=Convert.ToDouble(node.Attributes.GetNamedItem("height").Value);

					applyTableProp.TablePosition=pos;
					if (node.Attributes.GetNamedItem("name")!=null)
						applyTableProp.TableImageAsBkg=node.Attributes.GetNamedItem("name").Value;
				}
				// This is checked before the rows so that each cell line knows, through
				// textOnSlidePresent, whether the table carries any animation.
				if ((doc.SelectNodes("//type//animation")).Count > 0)
				{
					textOnSlidePresent=true;
				}
				rowdetails=doc.SelectNodes("//type//row");
				applyTableProp.RowInformation  = new ArrayList();
				foreach(XmlNode nr in rowdetails)
				{//Cell Info ie fill color and border color is Filled
					XmlNodeList cellInfo;
					cellInfo=nr.SelectNodes("col");
					// The new array is sized to this row's col count, so a row with no col nodes
					// adds an empty array.
					applyTableProp.TableCellDetails = new TableCellInfo[cellInfo.Count];
					int countC=0;
					foreach(XmlNode nc in cellInfo)
					{
						TableCellInfo applyTabCellProp=new TableCellInfo() ;
						PositionObjects posCell;
						posCell = new PositionObjects();
						if (nc.Attributes.GetNamedItem("left")!=null)
							posCell.Left=Convert.ToDouble(nc.Attributes.GetNamedItem("left").Value) + swfAdjX;
						if (nc.Attributes.GetNamedItem("top")!=null)
							posCell.Top=Convert.ToDouble(nc.Attributes.GetNamedItem("top").Value) + swfAdjY;
						if (nc.Attributes.GetNamedItem("width")!=null)
							posCell.Width=Convert.ToDouble(nc.Attributes.GetNamedItem("width").Value); 
						if (nc.Attributes.GetNamedItem("height")!=null)
							posCell.Height=Convert.ToDouble(nc.Attributes.GetNamedItem("height").Value);

						applyTabCellProp.CellPosition=posCell;
						if (nc.Attributes.GetNamedItem("borderdiagonalDown")!=null)
							applyTabCellProp.DiagonalDown=bool.Parse(nc.Attributes.GetNamedItem("borderdiagonalDown").Value);
						if (nc.Attributes.GetNamedItem("borderdiagonalUp")!=null)
							applyTabCellProp.DiagonalUP=bool.Parse(nc.Attributes.GetNamedItem("borderdiagonalUp").Value);
						if (nc.Attributes.GetNamedItem("bordercolor")!=null)
							applyTabCellProp.BorderColor=nc.Attributes.GetNamedItem("bordercolor").Value;
						if (nc.Attributes.GetNamedItem("backgroundcolor")!=null)
							applyTabCellProp.CellFillColor=nc.Attributes.GetNamedItem("backgroundcolor").Value;
						TextBox cellText = null;
						if (nc.SelectNodes("line").Count > 0)
						{
							cellText=new TextBox();
							XmlNodeList cellTextInfo;
							cellTextInfo=nc.SelectNodes("line");
							applyTabCellProp.TextInLine = new TextBox[cellTextInfo.Count];
							int countLineCell=0;
							foreach (XmlNode lineText in cellTextInfo)
							{
								// rotationAngle is shared across all lines and cells. A line
								// without a rotation attribute reuses the last angle read, and the
								// table animations below receive the final value.
								if (lineText.Attributes.GetNamedItem("rotation")!=null)
									rotationAngle=Convert.ToDouble(lineText.Attributes.GetNamedItem("rotation").Value);
								// The same cellText instance parses every line in the cell; each
								// call's return value is stored, not cellText itself.
								applyTabCellProp.TextInLine[countLineCell]=cellText.parseTextXml(lineText.OuterXml,rotationAngle, textOnSlidePresent, ref animationTime, useRehearseTime, extraTags);
								countLineCell++;
							}
						}
						applyTableProp.TableCellDetails[countC] = applyTabCellProp;
                        countC++;
					}
					applyTableProp.RowInformation.Add(applyTableProp.TableCellDetails);
				}
				// Animations are read from anywhere under type, including ones nested in cells.
				// Each gets pos for both rectangle arguments and the type name Table.
				if ((doc.SelectNodes("//type//animation")).Count > 0)
				{
					XmlNodeList tableAnimations=doc.SelectNodes("//type//animation");
					applyTableProp.AnimationsOnTable = new  AnimationProperties[tableAnimations.Count];
					int countTAnimation=0;
					foreach (XmlNode animate in tableAnimations)
					{
						AnimationProperties tbAnimate=new AnimationProperties();
						applyTableProp.AnimationsOnTable[countTAnimation]=tbAnimate.parseAnimationXml(animate.OuterXml, rotationAngle,pos,pos
																									,"Table",ref animationTime, useRehearseTime, extraTags);
						countTAnimation++;
					}
				}
			}
			catch(XmlException myXMLExcep)
			{
				// This relies on cmExcep already being assigned. The message and inner exception
				// text are copied in, a log entry is written, and that same object is thrown, so
				// callers see an AuthorPointException instead of the XmlException.
				cmExcep.CustomisedMessage	=	myXMLExcep.Message;									
				cmExcep.Description			=	myXMLExcep.ToString() + "\r\n" + (myXMLExcep.InnerException != null ? myXMLExcep.InnerException.ToString() : "null");
				cmExcep.SetExceptionType	=	WelteVan.APException.AuthorPointException.ExceptionType.CUSTOMISEDMSG;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"TableObject_288");
				throw cmExcep;
			}
			catch(Exception e)
			{
				cmExcep.CustomisedMessage	=	e.Message;
				cmExcep.Description			=	e.ToString() + "\r\n" + (e.InnerException != null ? e.InnerException.ToString() : "InnerException null");
				cmExcep.SetExceptionType	=	WelteVan.APException.AuthorPointException.ExceptionType.CUSTOMISEDMSG;
				cmExcep.WriteLog(cmExcep.SetLogFilePath,"TableObject_288");
				throw cmExcep;
			}
			finally
			{
				doc=null;
			}
			return applyTableProp;
		}

		#region IDisposable Members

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
