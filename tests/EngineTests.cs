/*
 * Tests for the slide conversion engine, run through xUnit. Each test instance gets its own
 * scratch folder with the Engine fixtures copied in, and HOME is pointed at it. The end-to-end
 * tests often edit two-slides.xml with string replacements, run InitializeXML, and then check the
 * written MML and SWF files with AssertMovie and the slide events that NewParser collects. The
 * rule tests call AnimationProperties, animationsMML and ExtraFunctions directly. Those calls set
 * static members (ClipName, MaskId, FrameRate), so each test sets the ones it relies on first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using WelteVan.APException;
using WelteVan.CM.Rebuild.Flash;
using Xunit;

// The conversion engine: parseXML turns the intermediate XML into slide movies.
public class EngineTests : IDisposable
{
    /// <summary>
    /// The fixture folder is found two levels above the test assembly's base directory.
    /// </summary>
    static readonly string Fixtures = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Fixtures", "Engine");
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder, named with a
    /// dash-free GUID.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
    readonly List<ProcessSlideEventArgs> events = new List<ProcessSlideEventArgs>();

    public EngineTests()
    {
        Directory.CreateDirectory(dir);
        // This changes HOME for the whole process, so anything the code under test resolves
        // through HOME lands in the scratch folder.
        Environment.SetEnvironmentVariable("HOME", dir);
        foreach (string file in Directory.GetFiles(Fixtures))
            File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
    }

    public void Dispose()
    {
        // An IOException, such as a file that is still held open, is swallowed so that cleanup
        // never fails a test that passed.
        try { Directory.Delete(dir, true); } catch (IOException) { }
    }

    parseXML NewParser()
    {
        parseXML parser = new parseXML();
        // The "." separator and frame rate 12 match what AssertMovie and the default timing
        // strings expect; the comma test later overrides the separator.
        parser.SetDecimalCharacter = ".";
        parser.SetFrameRate = 12;
        parser.LogFilePath = Path.Combine(dir, "log.txt");
        parser.WriteClicksXML = true;
        parser.ClicksXMLFile = Path.Combine(dir, "Slides.Xml");
        parser.AddRemoveTag = true;
        // Every slide event of every run in this test is appended here, so assertions count across
        // all InitializeXML calls made on this parser.
        parser.SlideProcessedEvent += (sender, e) => events.Add(e);
        return parser;
    }

    static void AssertMovie(string mml, string swf)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(mml);
        Assert.Equal("12", doc.SelectSingleNode("//Media/@frameRate").Value);
        byte[] head = File.ReadAllBytes(swf);
        Assert.Equal("FWS", System.Text.Encoding.ASCII.GetString(head, 0, 3));
        Assert.Equal((long)BitConverter.ToUInt32(head, 4), head.LongLength);
        int rect = (5 + 4 * (head[8] >> 3) + 7) / 8;
        // Only frame elements directly under Media count, which excludes frames nested in movie
        // clips.
        Assert.Equal(doc.SelectNodes("/Media/frame").Count, BitConverter.ToUInt16(head, 8 + rect + 2));
    }

    [Fact]
    public void InitializeXML_WritesSlideMoviesClicksAndPresentation()
    {
        parseXML parser = NewParser();
        parser.Annotations = true;
        parser.AnnotationsFilePath = Path.Combine(dir, "annotations.xml");

        // This passes the deck file, false flags, zero indices and a null slide element. Compare
        // the single-slide test, which passes the folder and one slide element instead.
        parser.InitializeXML(Path.Combine(dir, "two-slides.xml"), false, false, 0, 0, null);

        for (int i = 1; i <= 2; i++)
            AssertMovie(Path.Combine(dir, "slide" + i + ".mml"), Path.Combine(dir, "slide" + i + ".swf"));
        string slide1 = File.ReadAllText(Path.Combine(dir, "slide1.mml"));
        Assert.Contains("Anot_1", slide1);
        // The fixture's dim colour 128128128 is three 3-digit channels, and each 128 becomes hex
        // 80.
        Assert.Contains("color='#808080'", slide1);
        XmlDocument clicks = new XmlDocument();
        clicks.Load(Path.Combine(dir, "Slides.Xml"));
        Assert.Contains("slide2.swf", clicks.OuterXml);
        XmlDocument presentation = new XmlDocument();
        presentation.Load(Path.Combine(dir, "authorPresentation.xml"));
        Assert.Equal(2, presentation.SelectNodes("/presentation/slides/slide").Count);
        Assert.Contains(events, e => e.presentSlide == 2 && e.slideName == "slide2.swf" && e.framesInCurrentSlide > 0);
        // Only slide 1's event is required to carry transition settings.
        Assert.Contains(events, e => e.presentSlide == 1 && e.transitionSettings.Length > 0);
    }

    [Fact]
    public void InitializeXML_SingleSlide_WritesThatSlide()
    {
        XmlDocument deck = new XmlDocument();
        deck.Load(Path.Combine(dir, "two-slides.xml"));
        XmlElement slide = (XmlElement)deck.SelectSingleNode("//slide[@index='1']");
        // The slide element is given an explicit 720x540 size before it is handed to the parser.
        slide.SetAttribute("slidewidth", "720");
        slide.SetAttribute("slideheight", "540");

        // The folder path needs its trailing separator here because the deck path is not passed.
        NewParser().InitializeXML(dir + Path.DirectorySeparatorChar, false, true, 1, 1, slide);

        AssertMovie(Path.Combine(dir, "slide1.mml"), Path.Combine(dir, "slide1.swf"));
        // This run is expected to raise exactly two slide events, even though only slide 1's files
        // are checked.
        Assert.Equal(2, events.Count);
    }

    [Fact]
    public void InitializeXML_MissingSlideIndex_ThrowsParserError()
    {
        string path = Path.Combine(dir, "two-slides.xml");
        // Renumbering slide 2 as 3 leaves a gap in the indices, which the parser reports as an
        // AuthorPointException of type ParserError.
        File.WriteAllText(path, File.ReadAllText(path).Replace("index=\"2\"", "index=\"3\""));

        AuthorPointException error = Assert.Throws<AuthorPointException>(() => NewParser().InitializeXML(path, false, false, 0, 0, null));
        Assert.Equal(AuthorPointException.ExceptionType.AuthorPoint_ParserError, error.exceptionType);
    }

    // The rules the jobs rest on.

    static ExtraTags Tags(string decimalSep)
    {
        ExtraTags tags = new ExtraTags();
        tags.SetDecimalSep = decimalSep;
        return tags;
    }

    static AnimationProperties Animation(string xml, ref SortedList timings, string decimalSep = ".", double rotation = 0, double height = 40)
    {
        PositionObjects box = new PositionObjects();
        box.Left = 10; box.Top = 20; box.Width = 100; box.Height = height;
        return new AnimationProperties().parseAnimationXml(xml, rotation, box, box, "Text", ref timings, false, Tags(decimalSep));
    }

    [Theory]
    [InlineData(".", "withprevious,250,500,750")]
    [InlineData(",", "withprevious&250&500&750")]
    public void ParseAnimation_FilesTimingUnderItsIndex(string decimalSep, string expected)
    {
        SortedList timings = new SortedList();
        // An entry already filed under index 3 must survive; the new timing is appended after it,
        // not put in its place.
        timings.Add(3, new ArrayList { "pageclick,0,100,100" });
        AnimationProperties animation = Animation("<animation index=\"3\" effect=\"Wipe\" class=\"exit\" trigger=\"withprevious\" begin=\"250\" duration=\"500\"/>", ref timings, decimalSep);

        // The timing string is the trigger, begin, duration and end, where 750 = 250 + 500. With a
        // "," decimal separator, the fields are joined with "&" instead.
        Assert.Equal(new ArrayList { "pageclick,0,100,100", expected }, (ArrayList)timings[3]);
        Assert.True(animation.IsExit && animation.IsVisible);
        // An exit animation with no aftereffect attribute reports msoAnimAfterEffectNone.
        Assert.Equal("msoAnimAfterEffectNone", animation.SetAfterEffectObject.AfterEffectInfo);
    }

    // One animation's markup, frames in order, for a box at 10,20 that is 100 wide.
    static string Frames(string effect, int start = 1, int end = 5, string attributes = "direction=\"msoAnimDirectionLeft\"", double rotation = 0, double height = 40)
    {
        SortedList timings = new SortedList();
        AnimationProperties animation = Animation("<animation index=\"1\" effect=\"" + effect + "\" " + attributes + "/>", ref timings, ".", rotation, height);
        // These statics feed the clip ids, such as "t" + "Clip_" + depth 2 = tClip_2, so they are
        // reset before every call.
        animationsMML.ClipName = "t";
        animationsMML.MaskId = 0;
        Hashtable frames = new Hashtable();
        animationsMML.InsertObjectMMLs(animation, 2, start, end, ref frames, new Hashtable(), Tags("."));
        // Sorting the frame table by key makes the string deterministic, so the output of two
        // calls can be compared for equality.
        SortedList ordered = new SortedList(frames);
        System.Text.StringBuilder all = new System.Text.StringBuilder();
        foreach (DictionaryEntry frame in ordered)
            all.Append(frame.Key).Append(':').Append(frame.Value).Append('\n');
        return all.ToString();
    }

    [Fact]
    public void InsertObjectMMLs_DispatchesByEffectName_UnknownAppears()
    {
        // An unknown effect name falls back to Appear, and the msoAnimEffect-prefixed name selects
        // the same effect as the short one.
        Assert.Equal(Frames("Appear"), Frames("NoSuchEffect"));
        Assert.Equal(Frames("Wipe"), Frames("msoAnimEffectWipe"));
        Assert.NotEqual(Frames("Appear"), Frames("Wipe"));
        Assert.Contains("tClip_2", Frames("Fly"));
    }

    [Theory]
    [InlineData("Box", "msoAnimDirectionOut")]
    [InlineData("Blinds", "msoAnimDirectionVertical")]
    public void InsertObjectMMLs_ZeroFrameSpan_WritesNoNaN(string effect, string direction)
    {
        // When the start and end frame are both 4, the span is zero, which would give NaN in any
        // per-frame division; the Rect must still be written.
        string mml = Frames(effect, 4, 4, "direction=\"" + direction + "\"");

        Assert.Contains("<Rect", mml);
        Assert.DoesNotContain("NaN", mml);
    }

    [Fact]
    public void InitializeXML_SlideLastsUntilItsLongestAnimation()
    {
        string path = Path.Combine(dir, "two-slides.xml");
        // The first animation is stretched to 6000 ms, and the pageclick one is made to start with
        // it. At 12 frames a second, 6 s comes to 72 frames, the least the slide may last.
        File.WriteAllText(path, File.ReadAllText(path)
            .Replace("begin=\"0\" duration=\"500\"", "begin=\"0\" duration=\"6000\"")
            .Replace("trigger=\"pageclick\" begin=\"1000\"", "trigger=\"withprevious\" begin=\"0\""));

        NewParser().InitializeXML(path, false, false, 0, 0, null);

        Assert.Contains(events, e => e.presentSlide == 1 && e.framesInCurrentSlide >= 72);
    }

    [Theory]
    [InlineData("018255000", "12FF00")]
    [InlineData("000001016", "000110")]
    public void GetHexaDecimal_WritesTwoDigitsPerChannel(string color, string hex)
    {
        Assert.Equal(hex, ExtraFunctions.GetHexaDecimal(color));
    }

    [Theory]
    [InlineData(true, "alpha=\"0\"")]
    [InlineData(false, "color='#FF0000'")]
    public void AfterEffectMML_HidesOrRecolours(bool hide, string expected)
    {
        SortedList timings = new SortedList();
        AnimationProperties animation = Animation("<animation index=\"1\" aftereffect=\"msoAnimAfterEffectDim\" aftercolor=\"255000000\"/>", ref timings);
        animationsMML.ClipName = "t";
        Hashtable clips = new Hashtable();
        // The clip is keyed by the same id that animationsMML builds from ClipName "t" and depth
        // 2.
        clips.Add("tClip_2", "<MovieClip id=\"tClip_2\" alpha=\"100\"><Text><font color='#000000'>x</font></Text></MovieClip>");

        // The two flags are passed as opposites. Hiding must give alpha 0, and recolouring must
        // give the aftercolor 255000000 as #FF0000. Either way, the output starts by removing
        // depth 2.
        string mml = animationsMML.afterEffectMML(animation, clips, 2, !hide, hide).ToString();

        Assert.StartsWith("<Remove depth=\"2\" />", mml);
        Assert.Contains(expected, mml);
    }

    [Fact]
    public void Swivel_ZeroSpan_EndsAtNaturalScale()
    {
        // A zero span at frame 5 must not divide into an infinite scale, and the clip must end at
        // scale 1,1.
        string mml = Frames("Swivel", 5, 5, "class=\"entrance\" direction=\"msoAnimDirectionHorizontal\"");

        Assert.DoesNotContain("Infinity", mml);
        Assert.Contains("scale=\"1,1\"", mml);
    }

    [Fact]
    public void RandomBars_FlatObject_StillWritesTheClip()
    {
        // A height of 0 gives a flat box, and the clip must still be written.
        string mml = Frames("RandomBars", 1, 5, "class=\"entrance\" direction=\"msoAnimDirectionVertical\"", 0, 0);

        Assert.Contains("id=\"tClip_2\"", mml);
    }

    [Fact]
    public void Thread_Entrance_EasesBackToNaturalSize()
    {
        // Across all 31 frames, every x scale stays at or above 1 and every y scale at or below 1.
        string mml = Frames("Thread", 1, 31, "class=\"entrance\"");

        System.Text.RegularExpressions.MatchCollection scales = System.Text.RegularExpressions.Regex.Matches(mml, "scale=\"([^,\"]+),([^\"]+)\"");
        Assert.NotEmpty(scales);
        foreach (System.Text.RegularExpressions.Match scale in scales)
        {
            Assert.True(double.Parse(scale.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) >= 1, scale.Value);
            Assert.True(double.Parse(scale.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture) <= 1, scale.Value);
        }
    }

    [Fact]
    public void Magnify_CommaCulture_WritesPointDecimals()
    {
        InGermanCulture(() =>
        {
            // The rotation of 12.5 and the scale of 0.01 must be written with a point, even though
            // the thread's culture would format them with a comma.
            string mml = Frames("Magnify", 1, 21, "class=\"entrance\"", 12.5);

            Assert.Contains("scale=\"0.01,0.01\"", mml);
            Assert.Contains("angle=\"12.5\"", mml);
            Assert.DoesNotContain("12,5", mml);
        });
    }

    // Runs the action with de-DE, whose decimal separator is a comma, as the thread's culture.
    static void InGermanCulture(Action run)
    {
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            run();
        }
        finally
        {
            // The previous culture is restored in finally, so a failed assertion does not leave
            // de-DE on a thread that later tests may reuse.
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void InitializeXML_CommaCulture_SchedulesDimAndAfterPrevious()
    {
        string path = Path.Combine(dir, "two-slides.xml");
        // An afterprevious Fade is inserted right after the dim animation, so that both are
        // scheduled while the separator and the culture are both comma-based.
        File.WriteAllText(path, File.ReadAllText(path).Replace("aftercolor=\"128128128\"/>",
            "aftercolor=\"128128128\"/>\n<animation index=\"3\" effect=\"Fade\" class=\"entrance\" trigger=\"afterprevious\" begin=\"0\" duration=\"500\"/>"));
        parseXML parser = NewParser();
        parser.SetDecimalCharacter = ",";

        InGermanCulture(() => parser.InitializeXML(path, false, false, 0, 0, null));

        AssertMovie(Path.Combine(dir, "slide1.mml"), Path.Combine(dir, "slide1.swf"));
        Assert.Contains("color='#808080'", File.ReadAllText(Path.Combine(dir, "slide1.mml")));
    }

    // A slide with an empty background element, and an animated table without an image.
    [Fact]
    public void InitializeXML_BareSlide_OpensOneFrameAndAnimatesNoOtherObject()
    {
        string path = Path.Combine(dir, "two-slides.xml");
        // The background element loses its colour, and a Fly animation is added after the table's
        // rows. Slide 2 must still get a movie, and no Place tag may appear in its MML.
        File.WriteAllText(path, File.ReadAllText(path).Replace("<background color=\"255255255\"/>", "<background/>")
            .Replace("</row>", "</row><animation index=\"1\" effect=\"Fly\" class=\"entrance\" trigger=\"pageclick\" begin=\"0\" duration=\"500\" direction=\"msoAnimDirectionLeft\"/>"));

        NewParser().InitializeXML(path, false, false, 0, 0, null);

        AssertMovie(Path.Combine(dir, "slide2.mml"), Path.Combine(dir, "slide2.swf"));
        Assert.DoesNotContain("<Place", File.ReadAllText(Path.Combine(dir, "slide2.mml")));
    }

    [Fact]
    public void WriteClicksXMLFile_SameSlideAndFrameTwice_AddsOneRow()
    {
        ExtraFunctions functions = new ExtraFunctions();
        XmlDocument clicks = null;
        XmlElement root = null;
        // The first call, with true, creates the clicks document and its root through the null
        // references; the later calls add rows to it.
        functions.WriteClicksXMLFile(ref clicks, ref root, true, "", 0, "", "", "", 720, 540, 0);
        for (int i = 0; i < 2; i++)
            functions.WriteClicksXMLFile(ref clicks, ref root, false, "slide1.swf", 3, "First", "", "slide1.swf", 720, 540, 0);

        Assert.Equal(1, clicks.SelectNodes("root/slide").Count);
    }

    // A global pen overrides each position's pen; stroke times follow the frame rate.
    [Fact]
    public void GetAnnotations_GlobalPenAndFrameRate()
    {
        string path = Path.Combine(dir, "annotations.xml");
        // The pen element is inserted before the first Slide, where it acts as the global pen. The
        // stroke time is moved to one second, and the pen colour 000255000 must come out as
        // 00FF00.
        File.WriteAllText(path, File.ReadAllText(path).Replace("<Slide id=\"1\">", "<pen width=\"1\" color=\"000255000\"/><Slide id=\"1\">")
            .Replace("00:00:00.100", "00:00:01.000"));
        ExtraFunctions.FrameRate = 10;
        try
        {
            Annotation stroke = (Annotation)new ExtraFunctions().GetAnnotations(1, path, 0, Tags("."))[0];

            Assert.Equal("00FF00", stroke.AnnotationPoint.AnnotationPenColor);
            // One second at 10 frames a second is 10 frames, and the stroke is expected on frame
            // 11.
            Assert.Equal(11, stroke.Frame);
        }
        finally
        {
            // FrameRate is static, so it is set back to 20 even when an assertion fails, and later
            // tests see that rate.
            ExtraFunctions.FrameRate = 20;
        }
    }
}
