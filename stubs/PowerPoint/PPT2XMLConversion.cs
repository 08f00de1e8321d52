/*
 * Stand-in for the converter DLL that SELVARIA.PPT2Flash.PowerPointToFlash loads by reflection from
 * Office_10\AG_APPTXXP.dll (type WelteVan.CM.Rebuild.Flash.PPT2XMLXP.PPT2XMLConversion). The real
 * one drives PowerPoint, which cannot run here; this one reads the deck with DocumentFormat.OpenXml
 * (Office Open XML decks whatever their extension) and writes what the later code reads: the
 * intermediate XML that parseXML publishes, search.xml, the web XML, SlidesInfo.xml, the slide
 * images and the ThumbNails. The images are a plain renderer's work: background, pictures and text
 * drawn into their boxes. Only the members PowerPointToFlash calls are here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;

namespace WelteVan.CM.Rebuild.Flash.PPT2XMLXP
{
	/// <summary>
	/// Progress of a conversion; PowerPointToFlash reads both properties by reflection.
	/// </summary>
	public class SlideChangeEventArgs : EventArgs
	{
		private int presentSlide, totalSlides;

		public SlideChangeEventArgs(int presentSlide, int totalSlides)
		{
			this.presentSlide = presentSlide;
			this.totalSlides = totalSlides;
		}

		public int PresentSlide
		{
			get { return presentSlide; }
		}

		public int TotalSlides
		{
			get { return totalSlides; }
		}
	}

	public class PPT2XMLConversion
	{
		/// <summary>
		/// PowerPointToFlash binds its handler with Delegate.CreateDelegate, so the signature is
		/// (object, object).
		/// </summary>
		public delegate void SlideChange(object sender, object e);
		public event SlideChange slideChangeEvent;

		private string pptFilePath = "", ppt2XMLPath = "", slideJpegPath = "", infoXMLPath = "",
			logFilePath = "", conversionReportFilePath = "", xmlWebFilePath = "", searchTextXMLPath = "";
		private Hashtable thumbnails = null;
		public int SlideJpegWidth = 0;
		public int SlideJpegHeight = 0;

		public string PPTFilePath
		{
			get { return pptFilePath; }
			set { pptFilePath = value; }
		}

		/// <summary>
		/// Set to the output folder; after ConvertPPT2XML it holds the intermediate XML's full path,
		/// "<folder>\<deck>\<deck>.xml".
		/// </summary>
		public string PPT2XMLPath
		{
			get { return ppt2XMLPath; }
			set { ppt2XMLPath = value; }
		}

		public bool ExtractHyperlinkLinks { get; set; }

		/// <summary>
		/// Kept for the caller; pictures are always written in their own format.
		/// </summary>
		public bool EmbedImagesAsEMF { get; set; }

		/// <summary>
		/// File name to "width,height": one image of the first slide each, in the ThumbNails folder.
		/// </summary>
		public Hashtable MultipleThimbnailsForAStream
		{
			get { return thumbnails; }
			set { thumbnails = value; }
		}

		public string SlideJpegPath
		{
			get { return slideJpegPath; }
			set { slideJpegPath = value; }
		}

		public string InfoXMLPath
		{
			get { return infoXMLPath; }
			set { infoXMLPath = value; }
		}

		public string LogFilePath
		{
			get { return logFilePath; }
			set { logFilePath = value; }
		}

		public string ConversionReportFilePath
		{
			get { return conversionReportFilePath; }
			set { conversionReportFilePath = value; }
		}

		public string XMLWebFilePath
		{
			get { return xmlWebFilePath; }
			set { xmlWebFilePath = value; }
		}

		public string SearchTextXMLPath
		{
			get { return searchTextXMLPath; }
			set { searchTextXMLPath = value; }
		}

		public PPT2XMLConversion()
		{
		}

		/// <summary>
		/// Converts PPTFilePath into "<PPT2XMLPath>\<deck name>\": the intermediate XML, search.xml,
		/// web.xml, pictures and tables under Media, ThumbNails; slide images go to SlideJpegPath and
		/// the slide list to InfoXMLPath when those are set. Media (sounds, narrations) is not
		/// extracted, so extractMedia changes nothing.
		/// </summary>
		public void ConvertPPT2XML(bool extractMedia)
		{
			try
			{
				string name = FileNameOf(pptFilePath);
				if (name.LastIndexOf(".") > 0)
					name = name.Substring(0, name.LastIndexOf("."));
				string folder = ppt2XMLPath.TrimEnd('\\', '/') + "\\" + name;
				Log("Converting " + pptFilePath + " into " + folder);
				Deck deck = ReadDeck(pptFilePath, Local(folder + "\\Media"));

				string xmlPath = folder + "\\" + name + ".xml";
				WriteIntermediateXML(deck, Local(xmlPath));
				WriteSearchXML(deck, Local(folder + "\\search.xml"));
				WriteWebXML(deck, Local(folder + "\\web.xml"));
				if (infoXMLPath.Length > 0)
					WriteInfoXML(deck, Local(infoXMLPath));
				for (int i = 0; i < deck.Slides.Count; i++)
				{
					if (slideJpegPath.Length > 0 && SlideJpegWidth > 0 && SlideJpegHeight > 0)
						Render(deck, deck.Slides[i], SlideJpegWidth, SlideJpegHeight,
							Local(slideJpegPath.TrimEnd('\\', '/') + "\\slide" + (i + 1) + ".jpg"));
					if (slideChangeEvent != null)
						slideChangeEvent(this, new SlideChangeEventArgs(i + 1, deck.Slides.Count));
				}
				if (thumbnails != null)
					WriteThumbnails(deck, thumbnails, Local(folder + "\\ThumbNails"));
				if (conversionReportFilePath.Length > 0)
					WriteReport(deck, Local(conversionReportFilePath));

				ppt2XMLPath = xmlPath;
				xmlWebFilePath = folder + "\\web.xml";
				searchTextXMLPath = folder + "\\search.xml";
				Log("Converted " + deck.Slides.Count + " slides into " + xmlPath);
			}
			catch (Exception ex)
			{
				Log("Conversion failed: " + ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Writes "<folder>\<key>" for each key of sizes ("width,height"), an image of the first
		/// slide, without converting the deck.
		/// </summary>
		public void CreateThumbnailsForAStreamWithoutConversion(string pptFile, Hashtable sizes, string folder)
		{
			string media = Path.Combine(Path.GetTempPath(), "AG_APPTXXP_" + Guid.NewGuid().ToString("N"), "Media");
			try
			{
				Deck deck = ReadDeck(pptFile, media);
				WriteThumbnails(deck, sizes, Local(folder));
			}
			catch (Exception ex)
			{
				Log("Thumbnails failed: " + ex.Message);
				throw;
			}
			finally
			{
				if (Directory.Exists(Path.GetDirectoryName(media)))
					Directory.Delete(Path.GetDirectoryName(media), true);
			}
		}

		#region Reading the deck

		private class Box
		{
			public double Left, Top, Width, Height, Rotation;
		}

		private class TextLine
		{
			public Box Box;
			public string Text = "", Align = "left", Font = "Arial", Color = "000000", Link = "";
			public double Size = 18;
			public bool Bold, Italic, Underline;
			public int Paragraph;
		}

		private class Animation
		{
			public string Class = "", Effect = "", Trigger = "", Direction = "", AfterEffect = "", DimColor = "", AfterColor = "", MotionPath = "";
			public int Index, FirstParagraph = -1, LastParagraph = -1;
			public double Begin, Duration, Amount;
		}

		private class Item
		{
			public string Kind = "text"; // text, image, table
			public string ShapeId = "";
			public Box Box;
			public List<TextLine> Lines = new List<TextLine>();
			public string ImagePath = "", Link = "";
			public List<List<Item>> Rows = new List<List<Item>>(); // table cells, each an Item with Lines
			public string Fill = "", Border = "";
			public List<Animation> Animations = new List<Animation>();
		}

		private class Slide
		{
			public int Index;
			public string Title = "", Notes = "", Background = "255255255", BackgroundImage = "";
			public string TransitionName = "", Speed = "ppTransitionSpeedFast";
			public bool HasTransition, AdvanceOnClick = true, AdvanceOnTime;
			public double AdvanceTime;
			public List<Item> Items = new List<Item>();
		}

		private class Deck
		{
			public string Title = "";
			public double Width = 720, Height = 540;
			public List<Slide> Slides = new List<Slide>();
		}

		/// <summary>
		/// Reads the deck; a file that is not an Office Open XML presentation ends in an exception
		/// that says so. Pictures and tables are written into mediaFolder, whose parent (the
		/// working folder) is made anew.
		/// </summary>
		private Deck ReadDeck(string path, string mediaFolder)
		{
			if (!File.Exists(Local(path)))
				throw new FileNotFoundException("The presentation " + path + " does not exist.", path);
			Deck deck = new Deck();
			using (FileStream stream = File.OpenRead(Local(path)))
			{
				PresentationDocument document;
				try
				{
					document = PresentationDocument.Open(stream, false);
				}
				catch (Exception ex)
				{
					throw new InvalidDataException(path + " is not a PowerPoint presentation in the Office Open XML format ("
						+ ex.Message + ")", ex);
				}
				using (document)
				{
					PresentationPart presentationPart = document.PresentationPart;
					if (presentationPart == null || presentationPart.Presentation == null)
						throw new InvalidDataException(path + " is not a PowerPoint presentation: it holds no presentation part.");
					P.Presentation presentation = presentationPart.Presentation;
					if (presentation.SlideSize != null)
					{
						deck.Width = Points((long)presentation.SlideSize.Cx.Value);
						deck.Height = Points((long)presentation.SlideSize.Cy.Value);
					}
					if (document.PackageProperties.Title != null)
						deck.Title = document.PackageProperties.Title;
					if (deck.Title.Trim().Length == 0)
						deck.Title = Path.GetFileNameWithoutExtension(FileNameOf(path));
					if (Directory.Exists(Path.GetDirectoryName(mediaFolder)))
						Directory.Delete(Path.GetDirectoryName(mediaFolder), true);
					Directory.CreateDirectory(mediaFolder);
					int index = 0;
					if (presentation.SlideIdList != null)
						foreach (P.SlideId slideId in presentation.SlideIdList.Elements<P.SlideId>())
						{
							index++;
							SlidePart slidePart = (SlidePart)presentationPart.GetPartById(slideId.RelationshipId);
							deck.Slides.Add(ReadSlide(slidePart, index, mediaFolder, deck.Width, deck.Height));
						}
					if (deck.Slides.Count == 0)
						throw new InvalidDataException(path + " holds no slides.");
				}
			}
			return deck;
		}

		private Slide ReadSlide(SlidePart slidePart, int index, string mediaFolder, double deckWidth, double deckHeight)
		{
			Slide slide = new Slide();
			slide.Index = index;
			ReadBackground(slidePart, slide, mediaFolder);
			ReadTransition(slidePart.Slide, slide);
			ReadShapes(slidePart, slidePart.Slide.CommonSlideData.ShapeTree, new double[] { 0, 0, 1, 1 }, slide, mediaFolder);
			if (slidePart.NotesSlidePart != null && slidePart.NotesSlidePart.NotesSlide != null)
			{
				StringBuilder notes = new StringBuilder();
				foreach (P.Shape shape in slidePart.NotesSlidePart.NotesSlide.Descendants<P.Shape>())
				{
					P.PlaceholderShape placeholder = Placeholder(shape);
					if (placeholder != null && placeholder.Type != null && placeholder.Type.Value == P.PlaceholderValues.Body && shape.TextBody != null)
						foreach (A.Paragraph paragraph in shape.TextBody.Elements<A.Paragraph>())
							notes.Append(Clean(paragraph.InnerText) + "\r\n");
				}
				slide.Notes = notes.ToString().Trim();
			}
			ReadAnimations(slidePart.Slide, slide, deckWidth, deckHeight);
			return slide;
		}

		/// <summary>
		/// Walks a shape tree; transform maps child EMUs to slide EMUs as {offsetX, offsetY,
		/// scaleX, scaleY} (groups scale their children).
		/// </summary>
		private void ReadShapes(SlidePart slidePart, OpenXmlCompositeElement tree, double[] transform, Slide slide, string mediaFolder)
		{
			foreach (OpenXmlElement element in tree.Elements())
			{
				if (element is P.Shape)
				{
					P.Shape shape = (P.Shape)element;
					Item item = new Item();
					item.ShapeId = "" + shape.NonVisualShapeProperties?.NonVisualDrawingProperties?.Id;
					A.Transform2D xfrm = shape.ShapeProperties != null ? shape.ShapeProperties.Transform2D : null;
					List<P.Shape> inherited = Inherited(slidePart, shape);
					if (xfrm == null)
						foreach (P.Shape other in inherited)
							if (other.ShapeProperties != null && other.ShapeProperties.Transform2D != null)
							{
								xfrm = other.ShapeProperties.Transform2D;
								break;
							}
					if (xfrm == null || shape.TextBody == null)
						continue;
					item.Box = BoxOf(xfrm.Offset, xfrm.Extents, xfrm.Rotation, transform);
					ReadText(slidePart, shape, inherited, item);
					if (item.Lines.Count == 0)
						continue;
					P.PlaceholderShape placeholder = Placeholder(shape);
					if (placeholder != null && placeholder.Type != null && slide.Title.Length == 0
						&& (placeholder.Type.Value == P.PlaceholderValues.Title || placeholder.Type.Value == P.PlaceholderValues.CenteredTitle))
						slide.Title = string.Join(" ", item.Lines.Select(l => l.Text).ToArray()).Trim();
					slide.Items.Add(item);
				}
				else if (element is P.Picture)
				{
					P.Picture picture = (P.Picture)element;
					A.Transform2D xfrm = picture.ShapeProperties != null ? picture.ShapeProperties.Transform2D : null;
					A.Blip blip = picture.BlipFill != null ? picture.BlipFill.Blip : null;
					if (xfrm == null || blip == null || blip.Embed == null)
						continue;
					Item item = new Item();
					item.Kind = "image";
					item.ShapeId = "" + picture.NonVisualPictureProperties?.NonVisualDrawingProperties?.Id;
					item.Box = BoxOf(xfrm.Offset, xfrm.Extents, xfrm.Rotation, transform);
					item.ImagePath = SaveImage(slidePart, blip.Embed.Value, mediaFolder, "slide" + slide.Index + "_" + item.ShapeId);
					A.HyperlinkOnClick click = picture.NonVisualPictureProperties?.NonVisualDrawingProperties?.HyperlinkOnClick;
					if (ExtractHyperlinkLinks && click != null)
						item.Link = LinkOf(slidePart, click.Id);
					if (item.ImagePath.Length > 0)
						slide.Items.Add(item);
				}
				else if (element is P.GraphicFrame)
				{
					P.GraphicFrame frame = (P.GraphicFrame)element;
					A.Table table = frame.Descendants<A.Table>().FirstOrDefault();
					if (table == null || frame.Transform == null)
						continue;
					Item item = new Item();
					item.Kind = "table";
					item.ShapeId = "" + frame.NonVisualGraphicFrameProperties?.NonVisualDrawingProperties?.Id;
					item.Box = BoxOf(frame.Transform.Offset, frame.Transform.Extents, null, transform);
					ReadTable(slidePart, table, item, transform);
					item.ImagePath = Path.Combine(mediaFolder, "slide" + slide.Index + "_table" + item.ShapeId + ".png");
					DrawTable(item, item.ImagePath);
					slide.Items.Add(item);
				}
				else if (element is P.GroupShape)
				{
					P.GroupShape group = (P.GroupShape)element;
					A.TransformGroup xfrm = group.GroupShapeProperties != null ? group.GroupShapeProperties.TransformGroup : null;
					double[] inner = transform;
					if (xfrm != null && xfrm.Offset != null && xfrm.ChildOffset != null)
					{
						double sx = xfrm.ChildExtents.Cx.Value == 0 ? 1 : (double)xfrm.Extents.Cx.Value / xfrm.ChildExtents.Cx.Value;
						double sy = xfrm.ChildExtents.Cy.Value == 0 ? 1 : (double)xfrm.Extents.Cy.Value / xfrm.ChildExtents.Cy.Value;
						inner = new double[] {
							transform[0] + (xfrm.Offset.X.Value - xfrm.ChildOffset.X.Value * sx) * transform[2],
							transform[1] + (xfrm.Offset.Y.Value - xfrm.ChildOffset.Y.Value * sy) * transform[3],
							sx * transform[2], sy * transform[3] };
					}
					ReadShapes(slidePart, group, inner, slide, mediaFolder);
				}
			}
		}

		private static Box BoxOf(A.Offset offset, A.Extents extents, Int32Value rotation, double[] transform)
		{
			Box box = new Box();
			box.Left = Points((long)(transform[0] + (offset != null ? offset.X.Value : 0) * transform[2]));
			box.Top = Points((long)(transform[1] + (offset != null ? offset.Y.Value : 0) * transform[3]));
			box.Width = Points((long)((extents != null ? extents.Cx.Value : 0) * transform[2]));
			box.Height = Points((long)((extents != null ? extents.Cy.Value : 0) * transform[3]));
			box.Rotation = rotation != null ? rotation.Value / 60000.0 : 0;
			return box;
		}

		private static P.PlaceholderShape Placeholder(P.Shape shape)
		{
			if (shape.NonVisualShapeProperties == null || shape.NonVisualShapeProperties.ApplicationNonVisualDrawingProperties == null)
				return null;
			return shape.NonVisualShapeProperties.ApplicationNonVisualDrawingProperties.PlaceholderShape;
		}

		/// <summary>
		/// The layout's and the master's placeholder that a placeholder shape takes its position
		/// and text styles from, nearest first.
		/// </summary>
		private static List<P.Shape> Inherited(SlidePart slidePart, P.Shape shape)
		{
			List<P.Shape> found = new List<P.Shape>();
			P.PlaceholderShape placeholder = Placeholder(shape);
			if (placeholder == null || slidePart.SlideLayoutPart == null)
				return found;
			P.Shape onLayout = Match(slidePart.SlideLayoutPart.SlideLayout.CommonSlideData.ShapeTree, placeholder, true);
			if (onLayout != null)
				found.Add(onLayout);
			SlideMasterPart master = slidePart.SlideLayoutPart.SlideMasterPart;
			P.PlaceholderShape masterKey = onLayout != null && Placeholder(onLayout) != null ? Placeholder(onLayout) : placeholder;
			P.Shape onMaster = master != null ? Match(master.SlideMaster.CommonSlideData.ShapeTree, masterKey, false) : null;
			if (onMaster != null)
				found.Add(onMaster);
			return found;
		}

		private static P.Shape Match(P.ShapeTree tree, P.PlaceholderShape key, bool byIndex)
		{
			string type = TypeOf(key);
			P.Shape byType = null;
			foreach (P.Shape shape in tree.Descendants<P.Shape>())
			{
				P.PlaceholderShape other = Placeholder(shape);
				if (other == null)
					continue;
				if (byIndex && key.Index != null && other.Index != null && key.Index.Value == other.Index.Value)
					return shape;
				if (byType == null && TypeOf(other) == type)
					byType = shape;
			}
			return byType;
		}

		/// <summary>
		/// Placeholder kind for matching: a centred title matches a title, no type means body.
		/// </summary>
		private static string TypeOf(P.PlaceholderShape placeholder)
		{
			if (placeholder.Type == null)
				return "body";
			string type = placeholder.Type.InnerText;
			if (type == "ctrTitle")
				return "title";
			if (type == "subTitle" || type == "obj")
				return "body";
			return type;
		}

		#endregion

		#region Text

		/// <summary>
		/// One TextLine per paragraph (a line break starts another), stacked from the top inset
		/// down, or centred/bottomed by the body's anchor; sizes and colours are inherited from the
		/// shape's list style, the layout's and master's placeholders and the master's text styles.
		/// </summary>
		private void ReadText(SlidePart slidePart, P.Shape shape, List<P.Shape> inherited, Item item)
		{
			List<P.Shape> chain = new List<P.Shape>();
			chain.Add(shape);
			chain.AddRange(inherited);
			A.BodyProperties body = shape.TextBody.BodyProperties;
			double left = Inset(chain, "lIns", 91440), right = Inset(chain, "rIns", 91440);
			double top = Inset(chain, "tIns", 45720), bottom = Inset(chain, "bIns", 45720);
			double scale = 1;
			A.NormalAutoFit autoFit = body != null ? body.GetFirstChild<A.NormalAutoFit>() : null;
			if (autoFit != null && autoFit.FontScale != null)
				scale = autoFit.FontScale.Value / 100000.0;
			SlideMasterPart master = slidePart.SlideLayoutPart != null ? slidePart.SlideLayoutPart.SlideMasterPart : null;
			P.PlaceholderShape placeholder = Placeholder(shape);
			string styleName = placeholder == null ? "otherStyle" : (TypeOf(placeholder) == "title" ? "titleStyle" : "bodyStyle");
			OpenXmlElement masterStyle = master != null && master.SlideMaster.TextStyles != null
				? master.SlideMaster.TextStyles.Elements().FirstOrDefault(e => e.LocalName == styleName) : null;

			double width = Math.Max(1, item.Box.Width - left - right);
			List<TextLine> lines = new List<TextLine>();
			int paragraphIndex = -1;
			foreach (A.Paragraph paragraph in shape.TextBody.Elements<A.Paragraph>())
			{
				paragraphIndex++;
				int level = paragraph.ParagraphProperties != null && paragraph.ParagraphProperties.Level != null ? paragraph.ParagraphProperties.Level.Value : 0;
				List<OpenXmlElement> levelStyles = new List<OpenXmlElement>();
				foreach (P.Shape holder in chain)
					if (holder.TextBody != null && holder.TextBody.ListStyle != null)
						levelStyles.Add(LevelOf(holder.TextBody.ListStyle, level));
				if (masterStyle != null)
					levelStyles.Add(LevelOf(masterStyle, level));
				if (slidePart.GetParentParts().OfType<PresentationPart>().Any())
				{
					PresentationPart presentationPart = slidePart.GetParentParts().OfType<PresentationPart>().First();
					if (presentationPart.Presentation.DefaultTextStyle != null)
						levelStyles.Add(LevelOf(presentationPart.Presentation.DefaultTextStyle, level));
				}
				levelStyles.RemoveAll(e => e == null);

				TextLine line = NewLine(paragraph, levelStyles, scale, master);
				line.Paragraph = paragraphIndex;
				foreach (OpenXmlElement run in paragraph.Elements())
				{
					if (run is A.Break)
					{
						lines.Add(line);
						line = NewLine(paragraph, levelStyles, scale, master);
						line.Paragraph = paragraphIndex;
						continue;
					}
					if (!(run is A.Run) && !(run is A.Field))
						continue;
					A.RunProperties properties = run.GetFirstChild<A.RunProperties>();
					if (line.Text.Length == 0)
						ApplyRun(line, properties, levelStyles, scale, master);
					if (ExtractHyperlinkLinks && properties != null && properties.GetFirstChild<A.HyperlinkOnClick>() != null && line.Link.Length == 0)
						line.Link = LinkOf(slidePart, properties.GetFirstChild<A.HyperlinkOnClick>().Id);
					line.Text += run.GetFirstChild<A.Text>() != null ? Clean(run.GetFirstChild<A.Text>().Text) : "";
				}
				lines.Add(line);
			}
			// Trailing empty paragraphs take no room; the rest are laid out one under the other.
			while (lines.Count > 0 && lines[lines.Count - 1].Text.Trim().Length == 0)
				lines.RemoveAt(lines.Count - 1);
			double total = 0;
			foreach (TextLine line in lines)
			{
				int wrapped = Math.Max(1, (int)Math.Ceiling(line.Text.Length * line.Size * 0.5 / width));
				line.Box = new Box();
				line.Box.Height = Math.Round(wrapped * line.Size * 1.2, 2);
				total += line.Box.Height;
			}
			string anchor = Anchor(chain);
			double y = item.Box.Top + top;
			if (anchor == "ctr")
				y = item.Box.Top + (item.Box.Height - total) / 2;
			else if (anchor == "b")
				y = item.Box.Top + item.Box.Height - bottom - total;
			foreach (TextLine line in lines)
			{
				line.Box.Left = Math.Round(item.Box.Left + left, 2);
				line.Box.Top = Math.Round(y, 2);
				line.Box.Width = Math.Round(width, 2);
				line.Box.Rotation = item.Box.Rotation;
				y += line.Box.Height;
				if (line.Text.Trim().Length > 0)
					item.Lines.Add(line);
			}
		}

		private TextLine NewLine(A.Paragraph paragraph, List<OpenXmlElement> levelStyles, double scale, SlideMasterPart master)
		{
			TextLine line = new TextLine();
			string align = paragraph.ParagraphProperties != null && paragraph.ParagraphProperties.Alignment != null
				? paragraph.ParagraphProperties.Alignment.InnerText : null;
			foreach (OpenXmlElement style in levelStyles)
				if (align == null && style.GetAttributes().Any(a => a.LocalName == "algn"))
					align = style.GetAttributes().First(a => a.LocalName == "algn").Value;
			line.Align = align == "ctr" ? "center" : align == "r" ? "right" : align == "just" ? "justify" : "left";
			ApplyRun(line, paragraph.GetFirstChild<A.EndParagraphRunProperties>(), levelStyles, scale, master);
			return line;
		}

		/// <summary>
		/// Font size, face, colour and style from the run's properties, else from the first level
		/// style that has them.
		/// </summary>
		private void ApplyRun(TextLine line, OpenXmlElement properties, List<OpenXmlElement> levelStyles, double scale, SlideMasterPart master)
		{
			List<OpenXmlElement> sources = new List<OpenXmlElement>();
			if (properties != null)
				sources.Add(properties);
			foreach (OpenXmlElement style in levelStyles)
				if (style.GetFirstChild<A.DefaultRunProperties>() != null)
					sources.Add(style.GetFirstChild<A.DefaultRunProperties>());
			string size = Attribute(sources, "sz"), bold = Attribute(sources, "b"), italic = Attribute(sources, "i"), underline = Attribute(sources, "u");
			line.Size = Math.Round((size != null ? int.Parse(size, CultureInfo.InvariantCulture) / 100.0 : 18) * scale, 1);
			line.Bold = bold == "1" || bold == "true";
			line.Italic = italic == "1" || italic == "true";
			line.Underline = underline != null && underline != "none";
			foreach (OpenXmlElement source in sources)
			{
				A.LatinFont latin = source.GetFirstChild<A.LatinFont>();
				if (latin != null && latin.Typeface != null)
				{
					line.Font = ThemeFont(master, latin.Typeface.Value);
					break;
				}
			}
			if (line.Font.StartsWith("+"))
				line.Font = "Arial";
			foreach (OpenXmlElement source in sources)
			{
				A.SolidFill fill = source.GetFirstChild<A.SolidFill>();
				string color = fill != null ? ColorOf(fill, master) : null;
				if (color != null)
				{
					line.Color = color;
					break;
				}
			}
		}

		private static string Attribute(List<OpenXmlElement> sources, string name)
		{
			foreach (OpenXmlElement source in sources)
				foreach (OpenXmlAttribute attribute in source.GetAttributes())
					if (attribute.LocalName == name)
						return attribute.Value;
			return null;
		}

		private static OpenXmlElement LevelOf(OpenXmlElement listStyle, int level)
		{
			return listStyle.Elements().FirstOrDefault(e => e.LocalName == "lvl" + (level + 1) + "pPr");
		}

		private static double Inset(List<P.Shape> chain, string name, long fallback)
		{
			foreach (P.Shape shape in chain)
				if (shape.TextBody != null && shape.TextBody.BodyProperties != null)
					foreach (OpenXmlAttribute attribute in shape.TextBody.BodyProperties.GetAttributes())
						if (attribute.LocalName == name)
							return Points(long.Parse(attribute.Value, CultureInfo.InvariantCulture));
			return Points(fallback);
		}

		private static string Anchor(List<P.Shape> chain)
		{
			foreach (P.Shape shape in chain)
				if (shape.TextBody != null && shape.TextBody.BodyProperties != null && shape.TextBody.BodyProperties.Anchor != null)
					return shape.TextBody.BodyProperties.Anchor.InnerText;
			return "t";
		}

		/// <summary>
		/// "+mj-lt"/"+mn-lt" name the theme's major/minor latin fonts.
		/// </summary>
		private static string ThemeFont(SlideMasterPart master, string typeface)
		{
			if (!typeface.StartsWith("+") || master == null || master.ThemePart == null)
				return typeface;
			A.FontScheme fonts = master.ThemePart.Theme.ThemeElements.FontScheme;
			A.LatinFont latin = typeface.StartsWith("+mj") ? fonts.MajorFont.LatinFont : fonts.MinorFont.LatinFont;
			return latin != null && latin.Typeface != null ? latin.Typeface.Value : typeface;
		}

		/// <summary>
		/// "RRGGBB" of an sRGB, system or theme colour; null when it has none of those.
		/// </summary>
		private static string ColorOf(OpenXmlElement fill, SlideMasterPart master)
		{
			A.RgbColorModelHex rgb = fill.GetFirstChild<A.RgbColorModelHex>();
			if (rgb != null && rgb.Val != null)
				return rgb.Val.Value.ToUpperInvariant();
			A.SystemColor system = fill.GetFirstChild<A.SystemColor>();
			if (system != null && system.LastColor != null)
				return system.LastColor.Value.ToUpperInvariant();
			A.SchemeColor scheme = fill.GetFirstChild<A.SchemeColor>();
			if (scheme == null || scheme.Val == null || master == null || master.ThemePart == null)
				return null;
			string name = scheme.Val.InnerText;
			P.ColorMap map = master.SlideMaster.ColorMap;
			if (map != null)
				foreach (OpenXmlAttribute attribute in map.GetAttributes())
					if (attribute.LocalName == name)
						name = attribute.Value;
			OpenXmlElement color = master.ThemePart.Theme.ThemeElements.ColorScheme.Elements().FirstOrDefault(e => e.LocalName == name);
			return color != null ? ColorOf(color, null) : null;
		}

		private static string LinkOf(SlidePart slidePart, StringValue id)
		{
			if (id == null || id.Value == null || id.Value.Length == 0)
				return "";
			HyperlinkRelationship link = slidePart.HyperlinkRelationships.FirstOrDefault(h => h.Id == id.Value);
			return link != null ? link.Uri.OriginalString : "";
		}

		#endregion

		#region Pictures, tables, backgrounds, transitions

		/// <summary>
		/// Copies the picture part into the media folder; "" when the part cannot be had.
		/// </summary>
		private static string SaveImage(OpenXmlPart owner, string relationshipId, string mediaFolder, string baseName)
		{
			ImagePart part = owner.GetPartById(relationshipId) as ImagePart;
			if (part == null)
				return "";
			string extension = Path.GetExtension(part.Uri.OriginalString);
			string file = Path.Combine(mediaFolder, baseName + extension.ToLowerInvariant());
			if (!Directory.Exists(mediaFolder))
				Directory.CreateDirectory(mediaFolder);
			using (Stream source = part.GetStream())
			using (FileStream target = File.Create(file))
				source.CopyTo(target);
			return file;
		}

		private void ReadTable(SlidePart slidePart, A.Table table, Item item, double[] transform)
		{
			SlideMasterPart master = slidePart.SlideLayoutPart != null ? slidePart.SlideLayoutPart.SlideMasterPart : null;
			List<double> columns = table.TableGrid.Elements<A.GridColumn>().Select(c => Points((long)(c.Width.Value * transform[2]))).ToList();
			double top = item.Box.Top;
			foreach (A.TableRow row in table.Elements<A.TableRow>())
			{
				double height = Points((long)(row.Height.Value * transform[3]));
				List<Item> cells = new List<Item>();
				double left = item.Box.Left;
				int column = 0;
				foreach (A.TableCell cell in row.Elements<A.TableCell>())
				{
					double width = column < columns.Count ? columns[column] : 0;
					column++;
					if (cell.HorizontalMerge != null || cell.VerticalMerge != null)
					{
						left += width;
						continue;
					}
					if (cell.GridSpan != null)
						for (int span = 1; span < cell.GridSpan.Value && column < columns.Count; span++, column++)
							width += columns[column];
					Item cellItem = new Item();
					cellItem.Box = new Box { Left = left, Top = top, Width = width, Height = height };
					A.TableCellProperties properties = cell.TableCellProperties;
					A.SolidFill fill = properties != null ? properties.GetFirstChild<A.SolidFill>() : null;
					cellItem.Fill = (fill != null ? ColorOf(fill, master) : null) ?? "FFFFFF";
					cellItem.Border = "000000";
					double y = top + Points(45720);
					if (cell.TextBody != null)
						foreach (A.Paragraph paragraph in cell.TextBody.Elements<A.Paragraph>())
						{
							if (paragraph.InnerText.Trim().Length == 0)
								continue;
							TextLine line = NewLine(paragraph, new List<OpenXmlElement>(), 1, master);
							A.Run first = paragraph.Elements<A.Run>().FirstOrDefault();
							ApplyRun(line, first != null ? first.RunProperties : null, new List<OpenXmlElement>(), 1, master);
							line.Text = Clean(paragraph.InnerText);
							line.Box = new Box { Left = Math.Round(left + Points(91440), 2), Top = Math.Round(y, 2), Width = Math.Round(Math.Max(1, width - 2 * Points(91440)), 2), Height = Math.Round(line.Size * 1.2, 2) };
							y += line.Box.Height;
							cellItem.Lines.Add(line);
						}
					cells.Add(cellItem);
					left += width;
				}
				item.Rows.Add(cells);
				top += height;
			}
		}

		private void ReadBackground(SlidePart slidePart, Slide slide, string mediaFolder)
		{
			SlideMasterPart master = slidePart.SlideLayoutPart != null ? slidePart.SlideLayoutPart.SlideMasterPart : null;
			List<KeyValuePair<OpenXmlPart, P.CommonSlideData>> chain = new List<KeyValuePair<OpenXmlPart, P.CommonSlideData>>();
			chain.Add(new KeyValuePair<OpenXmlPart, P.CommonSlideData>(slidePart, slidePart.Slide.CommonSlideData));
			if (slidePart.SlideLayoutPart != null)
				chain.Add(new KeyValuePair<OpenXmlPart, P.CommonSlideData>(slidePart.SlideLayoutPart, slidePart.SlideLayoutPart.SlideLayout.CommonSlideData));
			if (master != null)
				chain.Add(new KeyValuePair<OpenXmlPart, P.CommonSlideData>(master, master.SlideMaster.CommonSlideData));
			foreach (KeyValuePair<OpenXmlPart, P.CommonSlideData> owner in chain)
			{
				P.Background background = owner.Value != null ? owner.Value.Background : null;
				if (background == null)
					continue;
				// A gradient counts as the colour of its first stop.
				OpenXmlElement fill = background.BackgroundProperties != null
					? (OpenXmlElement)background.BackgroundProperties.GetFirstChild<A.SolidFill>() ?? (OpenXmlElement)background.BackgroundProperties.GetFirstChild<A.BlipFill>()
						?? background.BackgroundProperties.Descendants<A.GradientStop>().FirstOrDefault()
					: background.BackgroundStyleReference;
				if (fill is A.BlipFill && ((A.BlipFill)fill).Blip != null && ((A.BlipFill)fill).Blip.Embed != null)
				{
					slide.BackgroundImage = SaveImage(owner.Key, ((A.BlipFill)fill).Blip.Embed.Value, mediaFolder, "slide" + slide.Index + "_background");
					return;
				}
				string color = fill != null ? ColorOf(fill, master) : null;
				if (color != null)
				{
					slide.Background = Decimal(color);
					return;
				}
			}
		}

		/// <summary>
		/// The transition outside mc:Choice (the plain one or the fallback), mapped to the
		/// PpEntryEffect names the engine knows.
		/// </summary>
		private static void ReadTransition(P.Slide slideElement, Slide slide)
		{
			OpenXmlElement transition = slideElement.Descendants().FirstOrDefault(e => e.LocalName == "transition"
				&& !e.Ancestors().Any(a => a.LocalName == "Choice"));
			if (transition == null)
				return;
			slide.HasTransition = true;
			Dictionary<string, string> attributes = transition.GetAttributes().ToDictionary(a => a.LocalName, a => a.Value);
			string value;
			if (attributes.TryGetValue("spd", out value))
				slide.Speed = value == "slow" ? "ppTransitionSpeedSlow" : value == "med" ? "ppTransitionSpeedMedium" : "ppTransitionSpeedFast";
			if (attributes.TryGetValue("advClick", out value))
				slide.AdvanceOnClick = value != "0" && value != "false";
			if (attributes.TryGetValue("advTm", out value))
			{
				slide.AdvanceOnTime = true;
				slide.AdvanceTime = double.Parse(value, CultureInfo.InvariantCulture);
			}
			OpenXmlElement effect = transition.Elements().FirstOrDefault(e => e.NamespaceUri == transition.NamespaceUri && e.LocalName != "sndAc" && e.LocalName != "extLst");
			if (effect != null)
				slide.TransitionName = TransitionName(effect);
		}

		private static string TransitionName(OpenXmlElement effect)
		{
			Dictionary<string, string> attributes = effect.GetAttributes().ToDictionary(a => a.LocalName, a => a.Value);
			Func<string, string, string> get = (name, fallback) => attributes.ContainsKey(name) ? attributes[name] : fallback;
			string dir = get("dir", "");
			Func<string, string> side = d => d == "u" ? "Up" : d == "d" ? "Down" : d == "r" ? "Right" : d == "lu" ? "LeftUp"
				: d == "ru" ? "RightUp" : d == "ld" ? "LeftDown" : d == "rd" ? "RightDown" : "Left";
			string across = get("dir", "horz") == "vert" ? "Vertical" : "Horizontal";
			switch (effect.LocalName)
			{
				case "blinds": return "ppEffectBlinds" + across;
				case "checker": return get("dir", "horz") == "vert" ? "ppEffectCheckerboardDown" : "ppEffectCheckerboardAcross";
				case "circle": return "ppEffectCircleOut";
				case "comb": return "ppEffectComb" + across;
				case "cover": return "ppEffectCover" + side(dir);
				case "cut": return get("thruBlk", "0") == "1" || get("thruBlk", "") == "true" ? "ppEffectCutThroughBlack" : "ppEffectCut";
				case "diamond": return "ppEffectDiamondOut";
				case "dissolve": return "ppEffectDissolve";
				case "fade": return get("thruBlk", "0") == "1" || get("thruBlk", "") == "true" ? "ppEffectFade" : "ppEffectFadeSmoothly";
				case "newsflash": return "ppEffectNewsflash";
				case "plus": return "ppEffectPlusOut";
				case "pull": return "ppEffectUncover" + side(dir);
				case "push": return "ppEffectPush" + (dir == "u" ? "Up" : dir == "d" ? "Down" : dir == "r" ? "Right" : "Left");
				case "random": return "ppEffectRandom";
				case "randomBar": return "ppEffectRandomBars" + across;
				case "split": return "ppEffectSplit" + (get("orient", "horz") == "vert" ? "Vertical" : "Horizontal") + (get("dir", "out") == "in" ? "In" : "Out");
				case "strips": return "ppEffectStrips" + side(dir.Length > 0 ? dir : "lu");
				case "wedge": return "ppEffectWedge";
				case "wheel":
					string spokes = get("spokes", "4");
					return "ppEffectWheel" + spokes + (spokes == "1" ? "Spoke" : "Spokes");
				case "wipe": return "ppEffectWipe" + (dir == "u" ? "Up" : dir == "d" ? "Down" : dir == "r" ? "Right" : "Left");
				case "zoom": return get("dir", "out") == "in" ? "ppEffectBoxIn" : "ppEffectBoxOut";
				default: return "ppEffectFadeSmoothly";
			}
		}

		#endregion

		#region Animations

		/// <summary>
		/// Reads the slide's main sequence: every effect (a time node with a preset class) in
		/// order, with its target shape (and paragraphs), effect, direction and after effect,
		/// laid on one timeline: a click starts a new step after all that came before, "with
		/// previous" starts with the previous effect in its step, "after previous" starts a step
		/// when the previous effect ends; each adds its own delay. Effects of interactive
		/// (triggered) sequences are left out.
		/// </summary>
		private static void ReadAnimations(P.Slide slideElement, Slide slide, double slideWidth, double slideHeight)
		{
			P.Timing timing = slideElement.Timing;
			if (timing == null)
				return;
			int index = 0;
			double end = 0, previousBegin = 0, previousEnd = 0;
			foreach (P.CommonTimeNode node in timing.Descendants<P.CommonTimeNode>())
			{
				if (node.PresetClass == null || node.Ancestors<P.CommonTimeNode>().Any(a => a.NodeType != null && a.NodeType.Value == P.TimeNodeValues.InteractiveSequence))
					continue;
				P.ShapeTarget target = node.Descendants<P.ShapeTarget>().FirstOrDefault();
				if (target == null || target.ShapeId == null)
					continue;
				Item item = slide.Items.FirstOrDefault(i => i.ShapeId == target.ShapeId.Value);
				if (item == null)
					continue;
				string presetClass = node.PresetClass.InnerText;
				if (presetClass != "entr" && presetClass != "exit" && presetClass != "emph" && presetClass != "path")
					continue;
				Animation animation = new Animation();
				animation.Class = presetClass == "exit" ? "exit" : presetClass == "emph" ? "emphasis" : presetClass == "path" ? "path" : "entrance";
				int presetId = node.PresetId != null ? node.PresetId.Value : 1;
				animation.Effect = EffectName(animation.Class, presetId);
				animation.Direction = DirectionOf(node.PresetSubtype != null ? node.PresetSubtype.Value : 0);
				animation.Trigger = node.NodeType != null && node.NodeType.Value == P.TimeNodeValues.WithEffect ? "withprevious"
					: node.NodeType != null && node.NodeType.Value == P.TimeNodeValues.AfterEffect ? "afterprevious" : "pageclick";
				foreach (P.CommonTimeNode inner in node.Descendants<P.CommonTimeNode>())
				{
					double duration;
					if (inner.Duration != null && double.TryParse(inner.Duration.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out duration))
						animation.Duration = Math.Max(animation.Duration, duration);
				}
				if (animation.Duration == 0)
					animation.Duration = 500;
				if (animation.Trigger == "withprevious" && index > 0)
					animation.Begin = previousBegin + DelayOf(node);
				else
				{
					animation.Begin = (animation.Trigger == "pageclick" ? end : previousEnd) + DelayOf(node);
					index++;
				}
				animation.Index = index;
				previousBegin = animation.Begin;
				previousEnd = animation.Begin + animation.Duration;
				end = Math.Max(end, previousEnd);

				OpenXmlElement paragraphs = target.Descendants().FirstOrDefault(e => e.LocalName == "pRg");
				if (paragraphs != null)
				{
					animation.FirstParagraph = int.Parse(paragraphs.GetAttribute("st", "").Value);
					animation.LastParagraph = int.Parse(paragraphs.GetAttribute("end", "").Value);
				}
				ReadEffectParameters(node, animation, slideWidth, slideHeight);
				item.Animations.Add(animation);
			}
		}

		/// <summary>
		/// Colour of colour effects, spin angle, transparency, motion path, and the after effect
		/// (a behaviour marked afterEffect: a colour change dims, a hiding set hides).
		/// </summary>
		private static void ReadEffectParameters(P.CommonTimeNode node, Animation animation, double slideWidth, double slideHeight)
		{
			foreach (OpenXmlElement behaviour in node.Descendants().Where(e => e.LocalName == "animClr" || e.LocalName == "set" || e.LocalName == "animRot" || e.LocalName == "animMotion"))
			{
				P.CommonTimeNode own = behaviour.Descendants<P.CommonTimeNode>().FirstOrDefault();
				bool after = own != null && own.AfterEffect != null && own.AfterEffect.Value;
				OpenXmlElement to = behaviour.Elements().FirstOrDefault(e => e.LocalName == "to");
				string color = to != null ? ColorOf(to, null) : null;
				string value = to != null && to.Descendants().FirstOrDefault(e => e.LocalName == "strVal") != null
					? to.Descendants().First(e => e.LocalName == "strVal").GetAttribute("val", "").Value : "";
				if (behaviour.LocalName == "animClr" && color != null)
				{
					if (after)
					{
						animation.AfterEffect = "msoAnimAfterEffectDim";
						animation.DimColor = Decimal(color);
					}
					else
						animation.AfterColor = Decimal(color);
				}
				else if (behaviour.LocalName == "set" && after && value == "hidden")
					animation.AfterEffect = "msoAnimAfterEffectHide";
				else if (behaviour.LocalName == "set" && animation.Effect == "Transparency" && value.Length > 0)
				{
					double opacity;
					if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out opacity))
						animation.Amount = Math.Round(1 - opacity, 2);
				}
				else if (behaviour.LocalName == "animRot" && behaviour.GetAttributes().Any(a => a.LocalName == "by"))
					animation.Amount = Math.Round(double.Parse(behaviour.GetAttribute("by", "").Value, CultureInfo.InvariantCulture) / 60000.0, 2);
				else if (behaviour.LocalName == "animMotion" && behaviour.GetAttributes().Any(a => a.LocalName == "path"))
					animation.MotionPath = MotionPath(behaviour.GetAttribute("path", "").Value, slideWidth, slideHeight);
			}
			if (animation.Effect == "Transparency" && animation.Amount == 0)
				animation.Amount = 0.5;
		}

		/// <summary>
		/// A motion path ("M 0 0 L 0.25 0.1 E", fractions of the slide) as the engine's points in
		/// inches, "m=x,y:l=x,y"; a curve goes to its end point.
		/// </summary>
		private static string MotionPath(string path, double slideWidth, double slideHeight)
		{
			List<string> parts = new List<string>();
			string[] tokens = path.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			List<double> numbers = new List<double>();
			string command = "";
			Action flush = () =>
			{
				if (command.Length > 0 && numbers.Count >= 2)
					parts.Add((command == "M" ? "m=" : "l=") + Number(numbers[numbers.Count - 2] * slideWidth / 72) + "," + Number(numbers[numbers.Count - 1] * slideHeight / 72));
				numbers.Clear();
			};
			foreach (string token in tokens)
			{
				double number;
				if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					numbers.Add(number);
				else
				{
					flush();
					command = token.ToUpperInvariant();
				}
			}
			flush();
			return string.Join(":", parts.ToArray());
		}

		private static double DelayOf(P.CommonTimeNode node)
		{
			double delay;
			P.Condition condition = node.StartConditionList != null ? node.StartConditionList.Elements<P.Condition>().FirstOrDefault() : null;
			if (condition != null && condition.Delay != null && double.TryParse(condition.Delay.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out delay))
				return delay;
			return 0;
		}

		/// <summary>
		/// Preset subtype bits (1 top, 2 right, 4 bottom, 8 left, 16 in, 32 out) as msoAnimDirection
		/// names.
		/// </summary>
		private static string DirectionOf(int subtype)
		{
			switch (subtype)
			{
				case 1: return "msoAnimDirectionUp";
				case 2: return "msoAnimDirectionRight";
				case 3: return "msoAnimDirectionUpRight";
				case 4: return "msoAnimDirectionDown";
				case 5: return "msoAnimDirectionVertical";
				case 6: return "msoAnimDirectionDownRight";
				case 8: return "msoAnimDirectionLeft";
				case 9: return "msoAnimDirectionUpLeft";
				case 10: return "msoAnimDirectionHorizontal";
				case 12: return "msoAnimDirectionDownLeft";
				case 16: return "msoAnimDirectionIn";
				case 21: return "msoAnimDirectionVerticalIn";
				case 26: return "msoAnimDirectionHorizontalIn";
				case 32: return "msoAnimDirectionOut";
				case 37: return "msoAnimDirectionVerticalOut";
				case 42: return "msoAnimDirectionHorizontalOut";
				default: return "";
			}
		}

		/// <summary>
		/// The engine's effect name for a preset (the preset ids follow PowerPoint's effect
		/// numbering); effects it has no movie for become Fade (entrance, exit), FlashBulb
		/// (emphasis) or a followed path.
		/// </summary>
		private static string EffectName(string effectClass, int presetId)
		{
			string[] names;
			if (effectClass == "path")
				return "DiagonalDownRight";
			if (effectClass == "emphasis")
				names = new string[] { null, "ChangeFillColor", "ChangeFont", "ChangeFontColor", "ChangeFontSize", "ChangeFontStyle", "GrowShrink",
					"ChangeLineColor", "Spin", "Transparency", "BoldFlash", null, null, null, null, null, null, null, "BrushOnUnderline", "ColorBlend",
					null, "ComplementaryColor", null, null, "Darken", null, "FlashBulb", "Flicker", null, null, "Lighten", "StyleEmphasis", "Teeter",
					"VerticalHighlight", null, "Blink", "Shimmer" };
			else
				names = new string[] { null, "Appear", "Fly", "Blinds", "Box", "Checkerboard", "Circle", "Crawl", "Diamond", "Dissolve", "Fade",
					"FlashOnce", "Peek", "Plus", "RandomBars", "Spiral", "Split", "Stretch", "Strips", "Swivel", "Wedge", "Wheel", "Wipe", "Zoom",
					null, null, null, null, "Credits", "EaseIn", null, null, null, null, null, "Pinwheel", null, "RiseUp", null, null, null, null,
					"Ascend", "CenterRevolve", null, "FadedSwivel", null, "Descend", null, "Spinner", "Compress", null, null, "FadedZoom", "Glide", "Expand" };
			string name = presetId >= 0 && presetId < names.Length ? names[presetId] : null;
			return name ?? (effectClass == "emphasis" ? "FlashBulb" : "Fade");
		}

		#endregion

		#region Writing

		private void WriteIntermediateXML(Deck deck, string path)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(path, settings))
			{
				writer.WriteStartElement("presentation");
				writer.WriteAttributeString("slidecount", deck.Slides.Count.ToString());
				writer.WriteAttributeString("slidewidth", Number(deck.Width));
				writer.WriteAttributeString("slideheight", Number(deck.Height));
				writer.WriteAttributeString("title", deck.Title);
				foreach (Slide slide in deck.Slides)
				{
					writer.WriteStartElement("slide");
					writer.WriteAttributeString("index", slide.Index.ToString());
					writer.WriteAttributeString("title", slide.Title);
					writer.WriteStartElement("background");
					writer.WriteAttributeString("color", slide.Background);
					if (slide.BackgroundImage.Length > 0)
						writer.WriteAttributeString("image", slide.BackgroundImage);
					writer.WriteEndElement();
					writer.WriteStartElement("transition");
					writer.WriteAttributeString("advanceonclick", slide.AdvanceOnClick ? "t" : "f");
					writer.WriteAttributeString("advanceontime", slide.AdvanceOnTime ? "t" : "f");
					writer.WriteAttributeString("advancetime", Number(slide.AdvanceTime));
					writer.WriteAttributeString("speed", slide.Speed);
					if (slide.TransitionName.Length > 0)
						writer.WriteAttributeString("name", slide.TransitionName);
					writer.WriteEndElement();
					writer.WriteStartElement("content");
					foreach (Item item in slide.Items)
					{
						if (item.Kind == "text")
							WriteText(writer, item);
						else if (item.Kind == "image")
							WriteImage(writer, item);
						else
							WriteTable(writer, item);
					}
					writer.WriteEndElement();
					writer.WriteElementString("notes", slide.Notes);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		private void WriteText(XmlWriter writer, Item item)
		{
			writer.WriteStartElement("type");
			writer.WriteAttributeString("name", "text");
			WriteBox(writer, item.Box, false);
			List<Animation> written = new List<Animation>();
			foreach (TextLine line in item.Lines)
			{
				writer.WriteStartElement("line");
				WriteLine(writer, line);
				// A shape's effect goes on each of its lines (or on the paragraphs it names); the
				// lines after the first run with it.
				foreach (Animation animation in item.Animations)
					if (animation.FirstParagraph < 0 || (line.Paragraph >= animation.FirstParagraph && line.Paragraph <= animation.LastParagraph))
					{
						WriteAnimation(writer, animation, written.Contains(animation) ? "withprevious" : animation.Trigger);
						written.Add(animation);
					}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// The new form: one linetext per line with its box, and the text (HTML-escaped, as the
		/// engine places it in HTML text fields) with the font as HTML around it.
		/// </summary>
		private static void WriteLine(XmlWriter writer, TextLine line)
		{
			writer.WriteStartElement("linetext");
			writer.WriteAttributeString("align", line.Align);
			if (line.Link.Length > 0)
				writer.WriteAttributeString("hlink", line.Link);
			writer.WriteAttributeString("rotation", Number(line.Box.Rotation));
			WriteBox(writer, line.Box, false);
			writer.WriteAttributeString("bullet", "f");
			writer.WriteStartElement("text");
			string prefix = "<font face='" + line.Font + "' size='" + Number(line.Size) + "' color='#" + line.Color + "'>"
				+ (line.Bold ? "<b>" : "") + (line.Italic ? "<i>" : "") + (line.Underline ? "<u>" : "");
			string suffix = (line.Underline ? "</u>" : "") + (line.Italic ? "</i>" : "") + (line.Bold ? "</b>" : "") + "</font>";
			writer.WriteAttributeString("htmlprefix", prefix);
			writer.WriteAttributeString("htmlsuffix", suffix);
			writer.WriteCData(line.Text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"));
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		private void WriteImage(XmlWriter writer, Item item)
		{
			writer.WriteStartElement("type");
			writer.WriteAttributeString("name", "image");
			WriteBox(writer, item.Box, true);
			if (item.Link.Length > 0)
			{
				writer.WriteAttributeString("hlink", item.Link);
				writer.WriteAttributeString("actiontype", "ppActionHyperlink");
			}
			writer.WriteElementString("path", item.ImagePath);
			foreach (Animation animation in item.Animations)
				WriteAnimation(writer, animation, animation.Trigger);
			writer.WriteEndElement();
		}

		/// <summary>
		/// A table is its drawn image (cell fills and borders) with the cells' lines on top.
		/// </summary>
		private void WriteTable(XmlWriter writer, Item item)
		{
			writer.WriteStartElement("type");
			writer.WriteAttributeString("name", "table");
			WriteBox(writer, item.Box, false);
			writer.WriteStartElement("Tableimage");
			WriteBox(writer, item.Box, false);
			writer.WriteAttributeString("name", item.ImagePath);
			writer.WriteEndElement();
			foreach (List<Item> row in item.Rows)
			{
				writer.WriteStartElement("row");
				foreach (Item cell in row)
				{
					writer.WriteStartElement("col");
					WriteBox(writer, cell.Box, false);
					writer.WriteAttributeString("bordercolor", Decimal(cell.Border));
					writer.WriteAttributeString("backgroundcolor", Decimal(cell.Fill));
					foreach (TextLine line in cell.Lines)
					{
						writer.WriteStartElement("line");
						writer.WriteAttributeString("rotation", "0");
						WriteLine(writer, line);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			foreach (Animation animation in item.Animations)
				WriteAnimation(writer, animation, animation.Trigger);
			writer.WriteEndElement();
		}

		private static void WriteAnimation(XmlWriter writer, Animation animation, string trigger)
		{
			writer.WriteStartElement("animation");
			writer.WriteAttributeString("index", animation.Index.ToString());
			writer.WriteAttributeString("effect", animation.Effect);
			writer.WriteAttributeString("class", animation.Class);
			writer.WriteAttributeString("trigger", trigger);
			writer.WriteAttributeString("begin", Number(animation.Begin));
			writer.WriteAttributeString("duration", Number(animation.Duration));
			if (animation.Direction.Length > 0)
				writer.WriteAttributeString("direction", animation.Direction);
			if (animation.AfterEffect.Length > 0)
				writer.WriteAttributeString("aftereffect", animation.AfterEffect);
			if (animation.DimColor.Length > 0)
				writer.WriteAttributeString("dimcolor", animation.DimColor);
			if (animation.AfterColor.Length > 0)
				writer.WriteAttributeString("aftercolor", animation.AfterColor);
			if (animation.Amount != 0)
				writer.WriteAttributeString("amount", Number(animation.Amount));
			if (animation.MotionPath.Length > 0)
				writer.WriteAttributeString("motionpath", animation.MotionPath);
			writer.WriteEndElement();
		}

		private static void WriteBox(XmlWriter writer, Box box, bool rotation)
		{
			writer.WriteAttributeString("left", Number(box.Left));
			writer.WriteAttributeString("top", Number(box.Top));
			writer.WriteAttributeString("width", Number(box.Width));
			writer.WriteAttributeString("height", Number(box.Height));
			if (rotation)
				writer.WriteAttributeString("rotation", Number(box.Rotation));
		}

		/// <summary>
		/// content/slide[@index][@title] with the slide's text and notes, escaped (the importer
		/// reads their text).
		/// </summary>
		private static void WriteSearchXML(Deck deck, string path)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(path, settings))
			{
				writer.WriteStartElement("content");
				foreach (Slide slide in deck.Slides)
				{
					writer.WriteStartElement("slide");
					writer.WriteAttributeString("index", slide.Index.ToString());
					writer.WriteAttributeString("title", slide.Title);
					StringBuilder text = new StringBuilder();
					foreach (Item item in slide.Items)
					{
						foreach (TextLine line in item.Lines)
							text.Append(line.Text + " ");
						foreach (List<Item> row in item.Rows)
							foreach (Item cell in row)
								foreach (TextLine line in cell.Lines)
									text.Append(line.Text + " ");
					}
					writer.WriteElementString("slidetext", text.ToString().Trim());
					writer.WriteElementString("slidenotes", slide.Notes);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// webDisplay/question: qID 2 tells whether slides advance on (rehearsed) timings, qID 3
		/// whether there are narrations (none are extracted here).
		/// </summary>
		private static void WriteWebXML(Deck deck, string path)
		{
			XmlDocument web = new XmlDocument();
			web.LoadXml("<webDisplay><question qID=\"2\" display=\"" + (deck.Slides.Any(s => s.AdvanceOnTime) ? "t" : "f")
				+ "\" /><question qID=\"3\" display=\"f\" /></webDisplay>");
			web.Save(path);
		}

		/// <summary>
		/// slides/slide[@id] with the zero frame placeholders PowerPointToFlash fills in later.
		/// </summary>
		private static void WriteInfoXML(Deck deck, string path)
		{
			StringBuilder info = new StringBuilder("<slides>");
			foreach (Slide slide in deck.Slides)
				info.Append("<slide id=\"" + slide.Index + "\"><title>" + SecurityElementEscape(slide.Title) + "</title><totalframes>0</totalframes><framerate>0</framerate></slide>");
			info.Append("</slides>");
			XmlDocument document = new XmlDocument();
			document.LoadXml(info.ToString());
			string folder = Path.GetDirectoryName(path);
			if (folder.Length > 0 && !Directory.Exists(folder))
				Directory.CreateDirectory(folder);
			document.Save(path);
		}

		private static string SecurityElementEscape(string text)
		{
			return System.Security.SecurityElement.Escape(text);
		}

		private static void WriteReport(Deck deck, string path)
		{
			StringBuilder report = new StringBuilder("Presentation: " + deck.Title + "\r\nSlides: " + deck.Slides.Count + "\r\n");
			foreach (Slide slide in deck.Slides)
				report.Append("Slide " + slide.Index + " \"" + slide.Title + "\": " + slide.Items.Count(i => i.Kind == "text") + " text, "
					+ slide.Items.Count(i => i.Kind == "image") + " picture(s), " + slide.Items.Count(i => i.Kind == "table") + " table(s), "
					+ slide.Items.Sum(i => i.Animations.Count) + " animation(s), transition " + (slide.TransitionName.Length > 0 ? slide.TransitionName : "none") + "\r\n");
			File.AppendAllText(path, report.ToString());
		}

		private void WriteThumbnails(Deck deck, Hashtable sizes, string folder)
		{
			if (!Directory.Exists(folder))
				Directory.CreateDirectory(folder);
			foreach (DictionaryEntry entry in sizes)
			{
				string[] size = entry.Value.ToString().Split(',');
				Render(deck, deck.Slides[0], int.Parse(size[0].Trim()), int.Parse(size[1].Trim()), Path.Combine(folder, entry.Key.ToString()));
			}
		}

		#endregion

		#region Rendering

		/// <summary>
		/// A plain picture of the slide: background, pictures and table images in their boxes, text
		/// lines at their places, scaled to width x height.
		/// </summary>
		private static void Render(Deck deck, Slide slide, int width, int height, string file)
		{
			string folder = Path.GetDirectoryName(file);
			if (folder.Length > 0 && !Directory.Exists(folder))
				Directory.CreateDirectory(folder);
			using (Bitmap bitmap = new Bitmap(width, height))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.ScaleTransform((float)(width / deck.Width), (float)(height / deck.Height));
				graphics.Clear(FromDecimal(slide.Background));
				DrawPicture(graphics, slide.BackgroundImage, new Box { Width = deck.Width, Height = deck.Height });
				foreach (Item item in slide.Items)
				{
					if (item.Kind != "text")
						DrawPicture(graphics, item.ImagePath, item.Box);
					List<TextLine> lines = new List<TextLine>(item.Lines);
					foreach (List<Item> row in item.Rows)
						foreach (Item cell in row)
							lines.AddRange(cell.Lines);
					foreach (TextLine line in lines)
						using (Font font = new Font(FontFamily.GenericSansSerif, (float)Math.Max(1, line.Size), (line.Bold ? FontStyle.Bold : FontStyle.Regular) | (line.Italic ? FontStyle.Italic : FontStyle.Regular), GraphicsUnit.Pixel))
						using (Brush brush = new SolidBrush(FromHex(line.Color)))
						using (StringFormat format = new StringFormat())
						{
							format.Alignment = line.Align == "center" ? StringAlignment.Center : line.Align == "right" ? StringAlignment.Far : StringAlignment.Near;
							graphics.DrawString(line.Text, font, brush, new RectangleF((float)line.Box.Left, (float)line.Box.Top, (float)line.Box.Width, (float)line.Box.Height), format);
						}
				}
				bitmap.Save(file, file.ToLowerInvariant().EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
			}
		}

		private static void DrawPicture(Graphics graphics, string path, Box box)
		{
			if (path.Length == 0 || !File.Exists(path))
				return;
			try
			{
				using (Image image = Image.FromFile(path))
					graphics.DrawImage(image, (float)box.Left, (float)box.Top, (float)box.Width, (float)box.Height);
			}
			catch (Exception)
			{
				// A picture format System.Drawing cannot read (e.g. some metafiles) stays undrawn.
			}
		}

		private static void DrawTable(Item table, string file)
		{
			using (Bitmap bitmap = new Bitmap(Math.Max(1, (int)Math.Ceiling(table.Box.Width)), Math.Max(1, (int)Math.Ceiling(table.Box.Height))))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.White);
				foreach (List<Item> row in table.Rows)
					foreach (Item cell in row)
					{
						RectangleF rect = new RectangleF((float)(cell.Box.Left - table.Box.Left), (float)(cell.Box.Top - table.Box.Top), (float)cell.Box.Width, (float)cell.Box.Height);
						using (Brush brush = new SolidBrush(FromHex(cell.Fill)))
							graphics.FillRectangle(brush, rect);
						using (Pen pen = new Pen(FromHex(cell.Border)))
							graphics.DrawRectangle(pen, rect.X, rect.Y, Math.Max(0, rect.Width - 1), Math.Max(0, rect.Height - 1));
					}
				bitmap.Save(file, ImageFormat.Png);
			}
		}

		#endregion

		#region Helpers

		private static double Points(long emu)
		{
			return Math.Round(emu / 12700.0, 2);
		}

		/// <summary>
		/// Numbers as the engine parses them: in the current culture.
		/// </summary>
		private static string Number(double value)
		{
			return Math.Round(value, 2).ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// "RRGGBB" to the engine's "RRRGGGBBB".
		/// </summary>
		private static string Decimal(string hex)
		{
			Color color = FromHex(hex);
			return color.R.ToString("000") + color.G.ToString("000") + color.B.ToString("000");
		}

		private static Color FromHex(string hex)
		{
			int value = int.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			return Color.FromArgb((value >> 16) & 255, (value >> 8) & 255, value & 255);
		}

		private static Color FromDecimal(string rgb)
		{
			return Color.FromArgb(int.Parse(rgb.Substring(0, 3)), int.Parse(rgb.Substring(3, 3)), int.Parse(rgb.Substring(6, 3)));
		}

		/// <summary>
		/// The callers join paths with '\'; on this system those become '/' for the file calls.
		/// </summary>
		private static string Local(string path)
		{
			return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// Text without the control characters XML cannot hold (a tab stays).
		/// </summary>
		private static string Clean(string text)
		{
			return new string(text.Where(c => c >= ' ' || c == '\t').ToArray());
		}

		private static string FileNameOf(string path)
		{
			return Path.GetFileName(Local(path));
		}

		private void Log(string line)
		{
			if (logFilePath == null || logFilePath.Length == 0)
				return;
			try
			{
				File.AppendAllText(Local(logFilePath), DateTime.Now.ToString() + " PPT2XML: " + line + "\r\n");
			}
			catch (Exception)
			{
				// The log is best effort; a conversion does not fail for it.
			}
		}

		#endregion
	}
}
