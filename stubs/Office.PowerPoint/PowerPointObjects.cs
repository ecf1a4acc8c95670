// Stand-in for Microsoft.Office.Interop.PowerPoint (PowerPoint's object model): plain classes with settable
// state and collections, only the members the graders call, no COM. Collections count from 1 as in PowerPoint.
// A presentation's content is a Presentation a test or example holds for its path in Presentations.Held;
// opening the path gives that model (an empty one when none is held).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>A PowerPoint collection: the items held, 1-based indexing, enumeration.</summary>
    public class PptCollection<T> : IEnumerable
    {
        public List<T> Items { get; } = new List<T>();

        public int Count { get { return Items.Count; } }

        public T this[int Index] { get { return Items[Index - 1]; } }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class _Application
    {
        public Presentations Presentations { get; set; } = new Presentations();

        public void Quit() { }
    }

    public class Application : _Application
    {
    }

    /// <summary>Compares file paths as the same file whichever separators they are written with.</summary>
    public class FilePathComparer : IEqualityComparer<string>
    {
        private static string Normal(string path)
        {
            return Path.GetFullPath(path.Replace('\\', '/')).TrimEnd('/');
        }

        public bool Equals(string x, string y) { return Normal(x) == Normal(y); }

        public int GetHashCode(string path) { return Normal(path).GetHashCode(); }
    }

    public class Presentations : PptCollection<Presentation>
    {
        /// <summary>Stand-in state: the presentation model held for each path.</summary>
        public static Dictionary<string, Presentation> Held { get; } = new Dictionary<string, Presentation>(new FilePathComparer());

        public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse,
            MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            Presentation pres;
            if (!Held.TryGetValue(FileName, out pres))
            {
                pres = new Presentation();
            }
            Items.Add(pres);
            return pres;
        }

        public Presentation Open2007(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse,
            MsoTriState WithWindow = MsoTriState.msoTrue, MsoTriState OpenAndRepair = MsoTriState.msoFalse)
        {
            return Open(FileName, ReadOnly, Untitled, WithWindow);
        }
    }

    public class _Presentation
    {
        public Slides Slides { get; set; } = new Slides();
        public Designs Designs { get; set; } = new Designs();
        public PageSetup PageSetup { get; set; } = new PageSetup();
        public SectionProperties SectionProperties { get; set; } = new SectionProperties();
        public Master SlideMaster { get; set; } = new Master();
        public SlideShowSettings SlideShowSettings { get; set; } = new SlideShowSettings();
        public string TemplateName { get; set; }

        public void Close() { }
    }

    public class Presentation : _Presentation
    {
    }

    public class Slides : PptCollection<Slide>
    {
    }

    public class _Slide
    {
        public Shapes Shapes { get; set; } = new Shapes();
        public ShapeRange Background { get; set; } = new ShapeRange();
        public MsoBackgroundStyleIndex BackgroundStyle { get; set; }
        public Comments Comments { get; set; } = new Comments();
        public CustomLayout CustomLayout { get; set; } = new CustomLayout();
        public Design Design { get; set; } = new Design();
        public MsoTriState DisplayMasterShapes { get; set; }
        public MsoTriState FollowMasterBackground { get; set; }
        public HeadersFooters HeadersFooters { get; set; } = new HeadersFooters();
        public Hyperlinks Hyperlinks { get; set; } = new Hyperlinks();
        public PpSlideLayout Layout { get; set; }
        public Master Master { get; set; } = new Master();
        public SlideRange NotesPage { get; set; } = new SlideRange();
        public int SlideID { get; set; }
        public int SlideIndex { get; set; }
        public int sectionIndex { get; set; }
        public SlideShowTransition SlideShowTransition { get; set; } = new SlideShowTransition();
        public ThemeColorScheme ThemeColorScheme { get; set; } = new ThemeColorScheme();
        public TimeLine TimeLine { get; set; } = new TimeLine();
    }

    public class Slide : _Slide
    {
    }

    /// <summary>A slide's notes page (Slide.NotesPage).</summary>
    public class SlideRange
    {
        public Shapes Shapes { get; set; } = new Shapes();
    }

    public class Shapes : PptCollection<Shape>
    {
        public Placeholders Placeholders { get; set; } = new Placeholders();
        public MsoTriState HasTitle { get; set; }
        public Shape Title { get; set; }
    }

    public class Placeholders : PptCollection<Shape>
    {
    }

    public class GroupShapes : PptCollection<Shape>
    {
    }

    public class Shape
    {
        public string Name { get; set; }
        public MsoShapeType Type { get; set; }
        public MsoAutoShapeType AutoShapeType { get; set; }
        public MsoBlackWhiteMode BlackWhiteMode { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Rotation { get; set; }
        public MsoTriState Visible { get; set; }
        public MsoTriState LockAspectRatio { get; set; }
        public int ZOrderPosition { get; set; }
        public MsoShapeStyleIndex ShapeStyle { get; set; }
        public FillFormat Fill { get; set; } = new FillFormat();
        public LineFormat Line { get; set; } = new LineFormat();
        public ShadowFormat Shadow { get; set; } = new ShadowFormat();
        public GlowFormat Glow { get; set; } = new GlowFormat();
        public SoftEdgeFormat SoftEdge { get; set; } = new SoftEdgeFormat();
        public ReflectionFormat Reflection { get; set; } = new ReflectionFormat();
        public ThreeDFormat ThreeD { get; set; } = new ThreeDFormat();
        public PictureFormat PictureFormat { get; set; } = new PictureFormat();
        public TextEffectFormat TextEffect { get; set; } = new TextEffectFormat();
        public MsoTriState HasTextFrame { get; set; }
        public TextFrame TextFrame { get; set; } = new TextFrame();
        public TextFrame2 TextFrame2 { get; set; } = new TextFrame2();
        public MsoTriState HasTable { get; set; }
        public Table Table { get; set; } = new Table();
        public MsoTriState HasChart { get; set; }
        public Chart Chart { get; set; } = new Chart();
        public MsoTriState HasSmartArt { get; set; }
        public SmartArt SmartArt { get; set; } = new SmartArt();
        public GroupShapes GroupItems { get; set; } = new GroupShapes();
        public ShapeNodes Nodes { get; set; } = new ShapeNodes();
        public PlaceholderFormat PlaceholderFormat { get; set; } = new PlaceholderFormat();
        public ActionSettings ActionSettings { get; set; } = new ActionSettings();
        public AnimationSettings AnimationSettings { get; set; } = new AnimationSettings();
        public OLEFormat OLEFormat { get; set; } = new OLEFormat();
        public LinkFormat LinkFormat { get; set; } = new LinkFormat();
        public MediaFormat MediaFormat { get; set; } = new MediaFormat();
        public PpMediaType MediaType { get; set; }
    }

    public class ShapeRange
    {
        public FillFormat Fill { get; set; } = new FillFormat();
    }

    public class ShapeNodes : PptCollection<ShapeNode>
    {
    }

    public class ShapeNode
    {
        public MsoSegmentType SegmentType { get; set; }
    }

    public class PlaceholderFormat
    {
        public PpPlaceholderType Type { get; set; }
        public MsoShapeType ContainedType { get; set; }
    }

    public class PictureFormat
    {
        public float Brightness { get; set; }
        public float Contrast { get; set; }
        public MsoPictureColorType ColorType { get; set; }
        public int TransparencyColor { get; set; }
    }

    public class TextEffectFormat
    {
        public string Text { get; set; }
        public MsoTextEffectAlignment Alignment { get; set; }
        public MsoPresetTextEffectShape PresetShape { get; set; }
        public MsoPresetTextEffect PresetTextEffect { get; set; }
    }

    public class OLEFormat
    {
        public string ProgID { get; set; }
        public dynamic Object { get; set; }
        public ObjectVerbs ObjectVerbs { get; set; } = new ObjectVerbs();
    }

    public class ObjectVerbs : PptCollection<string>
    {
    }

    public class LinkFormat
    {
        public string SourceFullName { get; set; }
    }

    public class MediaFormat
    {
        public int Length { get; set; }
        public int EndPoint { get; set; }
        public float Volume { get; set; }
        public bool Muted { get; set; }
    }

    public class ActionSettings : PptCollection<ActionSetting>
    {
        public ActionSetting this[PpMouseActivation Index] { get { return Items[(int)Index - 1]; } }
    }

    public class ActionSetting
    {
        public PpActionType Action { get; set; }
        public Hyperlink Hyperlink { get; set; } = new Hyperlink();
        public SoundEffect SoundEffect { get; set; } = new SoundEffect();
    }

    public class Hyperlinks : PptCollection<Hyperlink>
    {
    }

    public class Hyperlink
    {
        public string Address { get; set; }
        public string SubAddress { get; set; }
        public string TextToDisplay { get; set; }
        public dynamic Parent { get; set; }
    }

    public class SoundEffect
    {
        public string Name { get; set; }
        public PpSoundEffectType Type { get; set; }
    }

    public class Comments : PptCollection<Comment>
    {
    }

    public class Comment
    {
        public string Text { get; set; }
        public string Author { get; set; }
    }

    public class Designs : PptCollection<Design>
    {
    }

    public class Design
    {
        public string Name { get; set; }
        public Master SlideMaster { get; set; } = new Master();
    }

    public class Master
    {
        public string Name { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public Shapes Shapes { get; set; } = new Shapes();
        public ShapeRange Background { get; set; } = new ShapeRange();
        public CustomLayouts CustomLayouts { get; set; } = new CustomLayouts();
        public HeadersFooters HeadersFooters { get; set; } = new HeadersFooters();
        public OfficeTheme Theme { get; set; } = new OfficeTheme();
        public TimeLine TimeLine { get; set; } = new TimeLine();
    }

    public class CustomLayouts : PptCollection<CustomLayout>
    {
    }

    public class CustomLayout
    {
        public string Name { get; set; }
        public int Index { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public Shapes Shapes { get; set; } = new Shapes();
        public ShapeRange Background { get; set; } = new ShapeRange();
        public MsoTriState DisplayMasterShapes { get; set; }
        public MsoTriState FollowMasterBackground { get; set; }
        public TimeLine TimeLine { get; set; } = new TimeLine();
    }

    public class HeadersFooters
    {
        public HeaderFooter DateAndTime { get; set; } = new HeaderFooter();
        public HeaderFooter Footer { get; set; } = new HeaderFooter();
        public HeaderFooter SlideNumber { get; set; } = new HeaderFooter();
        public MsoTriState DisplayOnTitleSlide { get; set; }
    }

    public class HeaderFooter
    {
        public MsoTriState Visible { get; set; }
        public string Text { get; set; }
        public MsoTriState UseFormat { get; set; }
        public PpDateTimeFormat Format { get; set; }
    }

    /// <summary>PowerPoint's own colour object (pointer colour, font colour, dim colour).</summary>
    public class ColorFormat
    {
        public int RGB { get; set; }
        public PpColorSchemeIndex SchemeColor { get; set; }
        public MsoThemeColorIndex ObjectThemeColor { get; set; }
    }

    public class PageSetup
    {
        public int FirstSlideNumber { get; set; }
        public float SlideWidth { get; set; }
        public float SlideHeight { get; set; }
        public PpSlideSizeType SlideSize { get; set; }
        public MsoOrientation SlideOrientation { get; set; }
        public MsoOrientation NotesOrientation { get; set; }
    }

    public class SectionProperties
    {
        /// <summary>Stand-in state: each section's name, first slide and slide count.</summary>
        public List<Tuple<string, int, int>> Items { get; } = new List<Tuple<string, int, int>>();

        public int Count { get { return Items.Count; } }

        public string Name(int sectionIndex) { return Items[sectionIndex - 1].Item1; }

        public int FirstSlide(int sectionIndex) { return Items[sectionIndex - 1].Item2; }

        public int SlidesCount(int sectionIndex) { return Items[sectionIndex - 1].Item3; }
    }

    public class SlideShowSettings
    {
        public PpSlideShowAdvanceMode AdvanceMode { get; set; }
        public MsoTriState LoopUntilStopped { get; set; }
        public NamedSlideShows NamedSlideShows { get; set; } = new NamedSlideShows();
        public ColorFormat PointerColor { get; set; } = new ColorFormat();
        public PpSlideShowRangeType RangeType { get; set; }
        public PpSlideShowType ShowType { get; set; }
        public MsoTriState ShowWithAnimation { get; set; }
        public MsoTriState ShowWithNarration { get; set; }
        public string SlideShowName { get; set; }
    }

    public class NamedSlideShows : PptCollection<NamedSlideShow>
    {
    }

    public class NamedSlideShow
    {
        public string Name { get; set; }
        public dynamic SlideIDs { get; set; }
        public int Count { get; set; }
    }

    public class SlideShowTransition
    {
        public MsoTriState AdvanceOnTime { get; set; }
        public MsoTriState AdvanceOnClick { get; set; }
        public float AdvanceTime { get; set; }
        public float Duration { get; set; }
        public PpEntryEffect EntryEffect { get; set; }
        public MsoTriState Hidden { get; set; }
        public SoundEffect SoundEffect { get; set; } = new SoundEffect();
    }
}
