/*
 * Builds a one-master, one-layout presentation package by hand, feeding each part raw
 * PresentationML strings instead of typed SDK objects. Write creates the parts under chosen
 * relationship ids, and the markup of each part names those same ids, so a part's id and the r:id
 * or r:embed that points at it must change together. Group, Shape and Row return markup fragments
 * that Write joins, and Feed streams each finished string into its part. Text arguments go into
 * the markup unescaped, so callers pass text that is already valid XML content.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

namespace Tests.Fixtures
{
    /// <summary>
    /// Makes a small Office Open XML deck at run time (whatever the file's extension): each slide
    /// has a title, a text box, a picture, a 2x2 table, notes, a transition and an entrance
    /// animation on the text box (slide 1 Fly from the left on click, 2 Fade, 3 Wipe).
    /// </summary>
    public static class DeckBuilder
    {
        /// <summary>
        /// Every part is its own XML document, so each root element repeats these a, r and p prefix
        /// declarations.
        /// </summary>
        const string Ns = "xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\"";

        /// <summary>
        /// Replaces any file at path; zero or fewer slides gives an empty slide list. The title is
        /// the package title and, with the slide number, each slide's title, e.g. "Deck 2".
        /// </summary>
        public static void Write(string path, string title = "Deck", int slides = 3)
        {
            // The inner using disposes the document first, so the package is saved into the stream
            // before the file closes.
            using (FileStream file = File.Create(path))
            using (PresentationDocument document = PresentationDocument.Create(file, PresentationDocumentType.Presentation))
            {
                PresentationPart presentation = document.AddPresentationPart();
                // Relationship ids are scoped to the owning part, so the master's rId1 here, the
                // layout's rId1 under the master and each slide's rId1 do not collide.
                SlideMasterPart master = presentation.AddNewPart<SlideMasterPart>("rId1");
                ThemePart theme = master.AddNewPart<ThemePart>("rId2");
                Feed(theme, "<a:theme " + Ns + " name=\"T\"><a:themeElements><a:clrScheme name=\"T\"><a:dk1><a:srgbClr val=\"000000\"/></a:dk1><a:lt1><a:srgbClr val=\"FFFFFF\"/></a:lt1>"
                    + "<a:dk2><a:srgbClr val=\"1F497D\"/></a:dk2><a:lt2><a:srgbClr val=\"EEECE1\"/></a:lt2><a:accent1><a:srgbClr val=\"4F81BD\"/></a:accent1><a:accent2><a:srgbClr val=\"C0504D\"/></a:accent2>"
                    + "<a:accent3><a:srgbClr val=\"9BBB59\"/></a:accent3><a:accent4><a:srgbClr val=\"8064A2\"/></a:accent4><a:accent5><a:srgbClr val=\"4BACC6\"/></a:accent5><a:accent6><a:srgbClr val=\"F79646\"/></a:accent6>"
                    + "<a:hlink><a:srgbClr val=\"0000FF\"/></a:hlink><a:folHlink><a:srgbClr val=\"800080\"/></a:folHlink></a:clrScheme><a:fontScheme name=\"T\"><a:majorFont><a:latin typeface=\"Arial\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:majorFont>"
                    + "<a:minorFont><a:latin typeface=\"Arial\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:minorFont></a:fontScheme><a:fmtScheme name=\"T\"><a:fillStyleLst/><a:lnStyleLst/><a:effectStyleLst/><a:bgFillStyleLst/></a:fmtScheme></a:themeElements></a:theme>");
                SlideLayoutPart layout = master.AddNewPart<SlideLayoutPart>("rId1");
                Feed(layout, "<p:sldLayout " + Ns + "><p:cSld><p:spTree>" + Group() + Shape(2, "Title 1", "<p:ph type=\"title\"/>", 457200, 274638, 8229600, 1143000, "") + "</p:spTree></p:cSld></p:sldLayout>");
                // Gives the layout its relationship back to the master.
                layout.AddPart(master, "rId1");
                // The sldLayoutId names rId1, the id the layout got above; master and layout ids
                // in these lists start at 2147483648, the lowest value the format allows for them.
                Feed(master, "<p:sldMaster " + Ns + "><p:cSld><p:bg><p:bgPr><a:solidFill><a:srgbClr val=\"FFFFFF\"/></a:solidFill><a:effectLst/></p:bgPr></p:bg><p:spTree>" + Group() + "</p:spTree></p:cSld>"
                    + "<p:clrMap bg1=\"lt1\" tx1=\"dk1\" bg2=\"lt2\" tx2=\"dk2\" accent1=\"accent1\" accent2=\"accent2\" accent3=\"accent3\" accent4=\"accent4\" accent5=\"accent5\" accent6=\"accent6\" hlink=\"hlink\" folHlink=\"folHlink\"/>"
                    + "<p:sldLayoutIdLst><p:sldLayoutId id=\"2147483649\" r:id=\"rId1\"/></p:sldLayoutIdLst><p:txStyles><p:titleStyle><a:lvl1pPr algn=\"ctr\"><a:defRPr sz=\"4400\"/></a:lvl1pPr></p:titleStyle>"
                    + "<p:bodyStyle><a:lvl1pPr><a:defRPr sz=\"3200\"/></a:lvl1pPr></p:bodyStyle><p:otherStyle><a:lvl1pPr><a:defRPr sz=\"1800\"/></a:lvl1pPr></p:otherStyle></p:txStyles></p:sldMaster>");
                // The presentation also refers to the theme the master owns, under its own rId2.
                presentation.AddPart(theme, "rId2");

                StringBuilder ids = new StringBuilder();
                // Transitions and effects are picked by (i - 1) % 3, so slide 4 repeats slide 1's
                // and slide 5 repeats slide 2's.
                string[] transitions = { "<p:fade/>", "<p:wipe dir=\"r\"/>", "<p:cover dir=\"d\"/>" };
                string[] effects = { "presetID=\"2\" presetClass=\"entr\" presetSubtype=\"8\"", "presetID=\"10\" presetClass=\"entr\" presetSubtype=\"0\"", "presetID=\"22\" presetClass=\"entr\" presetSubtype=\"8\"" };
                for (int i = 1; i <= slides; i++)
                {
                    // Slides take rId11, rId12 and so on, clear of the presentation's rId1 and
                    // rId2.
                    SlidePart slide = presentation.AddNewPart<SlidePart>("rId" + (10 + i));
                    slide.AddPart(layout, "rId1");
                    // rId2 is the id the picture's r:embed names below.
                    ImagePart image = slide.AddImagePart(ImagePartType.Png, "rId2");
                    using (Bitmap bitmap = new Bitmap(40, 30))
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    using (MemoryStream png = new MemoryStream())
                    {
                        graphics.Clear(Color.SteelBlue);
                        bitmap.Save(png, ImageFormat.Png);
                        // Save leaves the stream at its end; rewinding lets FeedData copy the
                        // image from the first byte.
                        png.Position = 0;
                        image.FeedData(png);
                    }
                    // Shape ids are 1 group, 2 title, 3 text box, 4 picture and 5 table, so
                    // spid="3" animates the text box. The text box text closes Shape's run and
                    // paragraph and opens a bold red second paragraph whose end tags Shape
                    // supplies. Table columns 2 x 3048000 match the frame width 6096000, rows 2 x
                    // 370840 its height 741680; slide 2's data row reads "Row 2" and "20".
                    Feed(slide, "<p:sld " + Ns + "><p:cSld><p:spTree>" + Group()
                        + Shape(2, "Title 1", "<p:ph type=\"title\"/>", -1, 0, 0, 0, title + " " + i)
                        + Shape(3, "TextBox 2", "", 457200, 1600200, 4000000, 1500000, "Point one of slide " + i + "</a:t></a:r></a:p><a:p><a:r><a:rPr lang=\"en-US\" sz=\"2400\" b=\"1\"><a:solidFill><a:srgbClr val=\"C00000\"/></a:solidFill></a:rPr><a:t>Point two")
                        + "<p:pic><p:nvPicPr><p:cNvPr id=\"4\" name=\"Picture 3\"/><p:cNvPicPr/><p:nvPr/></p:nvPicPr><p:blipFill><a:blip r:embed=\"rId2\"/><a:stretch><a:fillRect/></a:stretch></p:blipFill>"
                        + "<p:spPr><a:xfrm><a:off x=\"5029200\" y=\"1600200\"/><a:ext cx=\"3200400\" cy=\"2400300\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></p:spPr></p:pic>"
                        + "<p:graphicFrame><p:nvGraphicFramePr><p:cNvPr id=\"5\" name=\"Table 4\"/><p:cNvGraphicFramePr/><p:nvPr/></p:nvGraphicFramePr><p:xfrm><a:off x=\"457200\" y=\"4400000\"/><a:ext cx=\"6096000\" cy=\"741680\"/></p:xfrm>"
                        + "<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/table\"><a:tbl><a:tblGrid><a:gridCol w=\"3048000\"/><a:gridCol w=\"3048000\"/></a:tblGrid>"
                        + Row("Name", "Value") + Row("Row " + i, (i * 10).ToString()) + "</a:tbl></a:graphicData></a:graphic></p:graphicFrame>"
                        + "</p:spTree></p:cSld><p:transition spd=\"med\">" + transitions[(i - 1) % 3] + "</p:transition>"
                        + "<p:timing><p:tnLst><p:par><p:cTn id=\"1\" dur=\"indefinite\" restart=\"never\" nodeType=\"tmRoot\"><p:childTnLst><p:seq concurrent=\"1\" nextAc=\"seek\"><p:cTn id=\"2\" dur=\"indefinite\" nodeType=\"mainSeq\"><p:childTnLst>"
                        + "<p:par><p:cTn id=\"3\" fill=\"hold\"><p:stCondLst><p:cond delay=\"indefinite\"/></p:stCondLst><p:childTnLst><p:par><p:cTn id=\"4\" fill=\"hold\"><p:stCondLst><p:cond delay=\"0\"/></p:stCondLst><p:childTnLst>"
                        + "<p:par><p:cTn id=\"5\" " + effects[(i - 1) % 3] + " fill=\"hold\" nodeType=\"clickEffect\"><p:stCondLst><p:cond delay=\"0\"/></p:stCondLst><p:childTnLst>"
                        + "<p:set><p:cBhvr><p:cTn id=\"6\" dur=\"500\" fill=\"hold\"><p:stCondLst><p:cond delay=\"0\"/></p:stCondLst></p:cTn><p:tgtEl><p:spTgt spid=\"3\"/></p:tgtEl><p:attrNameLst><p:attrName>style.visibility</p:attrName></p:attrNameLst></p:cBhvr><p:to><p:strVal val=\"visible\"/></p:to></p:set>"
                        + "</p:childTnLst></p:cTn></p:par></p:childTnLst></p:cTn></p:par></p:childTnLst></p:cTn></p:par></p:childTnLst></p:cTn></p:seq></p:childTnLst></p:cTn></p:par></p:tnLst></p:timing></p:sld>");
                    // Notes take rId3, after the slide's layout and image.
                    NotesSlidePart notes = slide.AddNewPart<NotesSlidePart>("rId3");
                    Feed(notes, "<p:notes " + Ns + "><p:cSld><p:spTree>" + Group() + Shape(2, "Notes 1", "<p:ph type=\"body\" idx=\"1\"/>", 0, 0, 6000000, 4000000, "Notes of slide " + i) + "</p:spTree></p:cSld></p:notes>");
                    // Slide ids start at 256 (255 + 1), the lowest the format allows; slide 2
                    // gives id 257 with rId12.
                    ids.Append("<p:sldId id=\"" + (255 + i) + "\" r:id=\"rId" + (10 + i) + "\"/>");
                }
                // Written after the loop because only then is the slide id list complete.
                Feed(presentation, "<p:presentation " + Ns + "><p:sldMasterIdLst><p:sldMasterId id=\"2147483648\" r:id=\"rId1\"/></p:sldMasterIdLst><p:sldIdLst>" + ids
                    + "</p:sldIdLst><p:sldSz cx=\"9144000\" cy=\"6858000\" type=\"screen4x3\"/><p:notesSz cx=\"6858000\" cy=\"9144000\"/></p:presentation>");
                document.PackageProperties.Title = title;
            }
        }

        /// <summary>
        /// Group header that opens every spTree; it takes shape id 1, so other shapes in the tree
        /// use 2 and up.
        /// </summary>
        static string Group()
        {
            return "<p:nvGrpSpPr><p:cNvPr id=\"1\" name=\"\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr><p:grpSpPr/>";
        }

        /// <summary>
        /// A shape with one paragraph of text; x &lt; 0 leaves the position to the placeholder.
        /// </summary>
        static string Shape(int id, string name, string placeholder, long x, long y, long cx, long cy, string text)
        {
            // An empty placeholder marks the shape as a text box; the text goes into a:t
            // unescaped, so it may carry markup as Write's text box does.
            return "<p:sp><p:nvSpPr><p:cNvPr id=\"" + id + "\" name=\"" + name + "\"/><p:cNvSpPr" + (placeholder.Length == 0 ? " txBox=\"1\"" : "") + "/><p:nvPr>" + placeholder + "</p:nvPr></p:nvSpPr><p:spPr>"
                + (x < 0 ? "" : "<a:xfrm><a:off x=\"" + x + "\" y=\"" + y + "\"/><a:ext cx=\"" + cx + "\" cy=\"" + cy + "\"/></a:xfrm>")
                + "</p:spPr><p:txBody><a:bodyPr/><a:lstStyle/><a:p><a:r><a:rPr lang=\"en-US\"/><a:t>" + text + "</a:t></a:r></a:p></p:txBody></p:sp>";
        }

        /// <summary>
        /// One row of height 370840 with two single-run cells, values unescaped.
        /// </summary>
        static string Row(string first, string second)
        {
            return "<a:tr h=\"370840\"><a:tc><a:txBody><a:bodyPr/><a:lstStyle/><a:p><a:r><a:rPr lang=\"en-US\"/><a:t>" + first + "</a:t></a:r></a:p></a:txBody><a:tcPr/></a:tc>"
                + "<a:tc><a:txBody><a:bodyPr/><a:lstStyle/><a:p><a:r><a:rPr lang=\"en-US\"/><a:t>" + second + "</a:t></a:r></a:p></a:txBody><a:tcPr/></a:tc></a:tr>";
        }

        /// <summary>
        /// Encodes the markup as UTF-8 and makes it the part's content, without an XML declaration.
        /// </summary>
        static void Feed(OpenXmlPart part, string xml)
        {
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
                part.FeedData(stream);
        }
    }
}
