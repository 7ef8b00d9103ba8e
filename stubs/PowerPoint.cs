// Stand-in for PowerPoint's object model (Microsoft.Office.Interop.PowerPoint): an in-memory
// presentation with one window. What the add-in sets is kept and read back; Duplicate, Delete,
// Group, ZOrder, Align and the selection act on the model as PowerPoint does. Indexes are
// 1-based, and a member that PowerPoint refuses throws a COMException here too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSelectionType { ppSelectionNone = 0, ppSelectionSlides = 1, ppSelectionShapes = 2, ppSelectionText = 3 }

    public partial class Application
    {
        public Application() { Presentations = new Presentations(this); }
        public Presentations Presentations { get; }
        public DocumentWindow ActiveWindow { get; internal set; }
        public Presentation ActivePresentation { get { return ActiveWindow?.Presentation; } }
        public MsoTriState DisplayGridLines { get; set; } = MsoTriState.msoFalse;
    }

    public enum PpSaveAsFileType { ppSaveAsPresentation = 1, ppSaveAsDefault = 11, ppSaveAsOpenXMLPresentation = 24 }

    public class Presentations : IEnumerable
    {
        readonly Application app;
        readonly List<Presentation> items = new List<Presentation>();
        internal Presentations(Application app) { this.app = app; }
        public int Count { get { return items.Count; } }
        public Presentation this[int index] { get { return items[index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        /// <summary>A new presentation with one window, which becomes the active one.</summary>
        public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            // WithWindow is ignored: a window is always made and becomes the active one, whereas
            // PowerPoint with msoFalse opens the presentation with no window.
            var p = new Presentation(app);
            items.Add(p);
            app.ActiveWindow = new DocumentWindow(p);
            return p;
        }
    }

    public class PageSetup
    {
        public float SlideWidth { get; set; } = 960;
        public float SlideHeight { get; set; } = 540;
    }

    public class Presentation
    {
        internal int nextId = 1;
        internal Presentation(Application app)
        {
            Application = app;
            SlideMaster = new Master();
            Slides = new Slides(this);
        }
        public Application Application { get; }
        public Slides Slides { get; }
        public Master SlideMaster { get; }
        public PageSetup PageSetup { get; } = new PageSetup();
        /// <summary>The folder the presentation is saved in, with no trailing separator.</summary>
        public string Path { get; set; } = "";
        public string Name { get; set; } = "演示文稿1";
        public string FullName { get { return Path == "" ? Name : System.IO.Path.Combine(Path, Name); } }
        /// <summary>Whether the presentation is unchanged since it was saved. The stand-in writes no file.</summary>
        public MsoTriState Saved { get; set; } = MsoTriState.msoFalse;
        public void Save() { Saved = MsoTriState.msoTrue; }
        /// <summary>The presentation takes the file's folder and name, as PowerPoint's SaveAs does.</summary>
        public void SaveAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed)
        {
            // FileFormat and EmbedTrueTypeFonts are ignored and no file is written; a name with no
            // extension gets .pptx whatever format is asked.
            if (System.IO.Path.GetExtension(FileName) == "") FileName += ".pptx";
            Path = System.IO.Path.GetDirectoryName(FileName);
            Name = System.IO.Path.GetFileName(FileName);
            Saved = MsoTriState.msoTrue;
        }
    }

    public class Master
    {
        public OfficeTheme Theme { get; } = new OfficeTheme();
    }

    public class CustomLayout
    {
        readonly Master master;
        internal CustomLayout(Master master) { this.master = master; }
        public ThemeColorScheme ThemeColorScheme { get { return master.Theme.ThemeColorScheme; } }
    }

    public class DocumentWindow
    {
        internal DocumentWindow(Presentation p)
        {
            Presentation = p;
            Selection = new Selection(this);
            View = new View(this);
        }
        public Presentation Presentation { get; }
        public Selection Selection { get; }
        public View View { get; }
    }

    public class View
    {
        readonly DocumentWindow window;
        internal Slide current;
        internal View(DocumentWindow window) { this.window = window; }
        /// <summary>The slide shown in the window.</summary>
        public dynamic Slide { get { return current ?? (window.Presentation.Slides.Count > 0 ? window.Presentation.Slides[1] : null); } }
        public void GotoSlide(int Index)
        {
            current = window.Presentation.Slides[Index];
            window.Selection.Unselect();
        }
    }

    /// <summary>
    /// What is selected in the window: shapes (or shapes inside one group), slides, or text in one
    /// shape. Shapes inside a group are the child range; the group itself is then the shape range.
    /// </summary>
    public class Selection
    {
        readonly DocumentWindow window;
        internal readonly List<Shape> shapes = new List<Shape>();
        internal readonly List<Slide> slides = new List<Slide>();
        internal TextRange text;
        internal Selection(DocumentWindow window) { this.window = window; }

        public PpSelectionType Type
        {
            get
            {
                if (text != null) return PpSelectionType.ppSelectionText;
                if (shapes.Count > 0) return PpSelectionType.ppSelectionShapes;
                if (slides.Count > 0) return PpSelectionType.ppSelectionSlides;
                return PpSelectionType.ppSelectionNone;
            }
        }

        public bool HasChildShapeRange { get { return shapes.Count > 0 && shapes[0].parentGroup != null; } }

        public ShapeRange ChildShapeRange
        {
            get
            {
                if (!HasChildShapeRange) throw new COMException("Selection (unknown member) : Invalid request.  There are no child shapes selected.");
                return new ShapeRange(shapes);
            }
        }

        public ShapeRange ShapeRange
        {
            get
            {
                if (text != null) return new ShapeRange(new[] { text.frame.shape });
                if (shapes.Count == 0) throw new COMException("Selection (unknown member) : Invalid request.  Nothing appropriate is currently selected.");
                return new ShapeRange(shapes.Select(s => s.parentGroup ?? s).Distinct());
            }
        }

        public SlideRange SlideRange
        {
            get { return new SlideRange(slides.Count > 0 ? slides : new List<Slide> { (Slide)window.View.Slide }); }
        }

        public TextRange TextRange
        {
            get
            {
                if (text != null) return text;
                if (shapes.Count == 1 && shapes[0].HasTextFrame == MsoTriState.msoTrue) return shapes[0].TextFrame.TextRange;
                throw new COMException("Selection (unknown member) : Invalid request.  Nothing appropriate is currently selected.");
            }
        }

        public void Unselect()
        {
            shapes.Clear();
            slides.Clear();
            text = null;
        }

        internal void SelectShape(Shape s, bool replace)
        {
            if (replace || text != null || slides.Count > 0 || (shapes.Count > 0 && shapes[0].parentGroup != s.parentGroup)) Unselect();
            if (!shapes.Contains(s)) shapes.Add(s);
            window.View.current = s.slide;
        }

        internal void SelectSlide(Slide s, bool replace)
        {
            if (replace || shapes.Count > 0 || text != null) Unselect();
            if (!slides.Contains(s)) slides.Add(s);
        }

        internal void SelectText(TextRange range)
        {
            Unselect();
            text = range;
            window.View.current = range.frame.shape.slide;
        }

        internal void Forget(Shape s)
        {
            shapes.Remove(s);
            if (text != null && text.frame.shape == s) text = null;
        }
    }

    public class Slides : IEnumerable
    {
        readonly Presentation p;
        internal readonly List<Slide> items = new List<Slide>();
        internal Slides(Presentation p) { this.p = p; }
        public int Count { get { return items.Count; } }
        public Slide this[int index] { get { return items[index - 1]; } }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }

        public SlideRange Range(object Index = null)
        {
            if (Index == null) return new SlideRange(items);
            if (Index is Array array) return new SlideRange(array.Cast<object>().Select(i => this[Convert.ToInt32(i)]));
            return new SlideRange(new[] { this[Convert.ToInt32(Index)] });
        }

        public Slide Add(int Index, PpSlideLayout Layout)
        {
            // The new slide gets no placeholders, whatever the layout, whereas PowerPoint fills a
            // title or text layout with its placeholders.
            var s = new Slide(p) { Layout = Layout };
            items.Insert(Index - 1, s);
            return s;
        }

        /// <summary>
        /// The custom layout passed in is ignored here: the slide is only marked ppLayoutCustom and
        /// takes the master's colours, not that layout's own content.
        /// </summary>
        public Slide AddSlide(int Index, CustomLayout pCustomLayout) { return Add(Index, PpSlideLayout.ppLayoutCustom); }
    }

    public enum PpSlideLayout { ppLayoutMixed = -2, ppLayoutTitle = 1, ppLayoutText = 2, ppLayoutTitleOnly = 11, ppLayoutBlank = 12, ppLayoutCustom = 32 }

    public partial class Slide
    {
        internal readonly Presentation presentation;
        internal Slide(Presentation p)
        {
            presentation = p;
            Shapes = new Shapes(this);
            CustomLayout = new CustomLayout(p.SlideMaster);
        }
        public Shapes Shapes { get; }
        public PpSlideLayout Layout { get; set; }
        public Master Master { get { return presentation.SlideMaster; } }
        public CustomLayout CustomLayout { get; }
        public ThemeColorScheme ThemeColorScheme { get { return Master.Theme.ThemeColorScheme; } }
        public int SlideIndex { get { return presentation.Slides.items.IndexOf(this) + 1; } }
        public int SlideNumber { get { return SlideIndex; } }
        public void Select() { presentation.Application.ActiveWindow.Selection.SelectSlide(this, true); }

        /// <summary>A copy of the slide with copies of its shapes, right after it.</summary>
        public SlideRange Duplicate()
        {
            var copy = presentation.Slides.Add(SlideIndex + 1, Layout);
            copy.FollowMasterBackground = FollowMasterBackground;
            copy.background = background?.CloneFor(copy);
            foreach (var shape in Shapes.items) copy.Shapes.Add(shape.CloneFor(copy)).Name = shape.Name;
            return new SlideRange(new[] { copy });
        }

        Shape background;
        /// <summary>The slide's background, white unless set; it follows the master's until it is set.</summary>
        public ShapeRange Background
        {
            get
            {
                if (background == null)
                {
                    background = new Shape(presentation, MsoShapeType.msoAutoShape) { slide = this };
                    background.Fill.Solid();
                    background.Fill.ForeColor.RGB = 0xFFFFFF;
                }
                return new ShapeRange(new[] { background });
            }
        }
        public MsoTriState FollowMasterBackground { get; set; } = MsoTriState.msoTrue;
    }

    public class SlideRange : IEnumerable
    {
        readonly List<Slide> items;
        internal SlideRange(IEnumerable<Slide> slides) { items = slides.ToList(); }
        public int Count { get { return items.Count; } }
        public Slide this[object index] { get { return items[(int)index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public Shapes Shapes { get { return items[0].Shapes; } }
        public int SlideIndex { get { return items[0].SlideIndex; } }
        public SlideRange Duplicate() { return new SlideRange(items.Select(s => s.Duplicate()[1]).ToList()); }
        public void Select()
        {
            var selection = items[0].presentation.Application.ActiveWindow.Selection;
            selection.Unselect();
            foreach (var s in items) selection.SelectSlide(s, false);
        }
    }

    /// <summary>The shapes of a slide, back to front.</summary>
    public partial class Shapes : IEnumerable
    {
        internal readonly Slide slide;
        internal readonly List<Shape> items = new List<Shape>();
        internal Shapes(Slide slide) { this.slide = slide; }
        public int Count { get { return items.Count; } }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Shape this[object index] { get { return Item(index); } }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }

        public Shape Item(object index)
        {
            if (index is string name) return items.FirstOrDefault(s => s.Name == name) ?? throw new COMException("The item with the specified name wasn't found.");
            int i = Convert.ToInt32(index);
            if (i < 1 || i > items.Count) throw new COMException("Shapes (unknown member) : Integer out of range.");
            return items[i - 1];
        }

        public ShapeRange Range(object Index = null)
        {
            if (Index == null) return new ShapeRange(items);
            if (Index is Array array) return new ShapeRange(array.Cast<object>().Select(Item));
            return new ShapeRange(new[] { Item(Index) });
        }

        public void SelectAll() { Range().Select(); }

        /// <summary>
        /// DisplayAsIcon, the icon arguments and Link are ignored here, whereas PowerPoint uses
        /// them to show a pasted object as an icon or as a link.
        /// </summary>
        public ShapeRange PasteSpecial(PpPasteDataType DataType, MsoTriState DisplayAsIcon, string IconFileName = "", int IconIndex = 0, string IconLabel = "", MsoTriState Link = MsoTriState.msoFalse)
        {
            return PasteSpecial(DataType);
        }

        internal Shape Add(Shape s)
        {
            s.slide = slide;
            items.Add(s);
            if (string.IsNullOrEmpty(s.Name)) s.Name = s.DefaultName() + " " + s.Id;
            return s;
        }

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            var s = new Shape(slide.presentation, MsoShapeType.msoAutoShape) { AutoShapeType = Type, Left = Left, Top = Top, Width = Width, Height = Height };
            s.Fill.Visible = MsoTriState.msoTrue;
            s.Fill.ForeColor.RGB = slide.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB;
            s.Line.Visible = MsoTriState.msoTrue;
            return Add(s);
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            // Orientation is ignored, so a vertical text box is kept like a horizontal one.
            var s = new Shape(slide.presentation, MsoShapeType.msoTextBox) { AutoShapeType = MsoAutoShapeType.msoShapeRectangle, Left = Left, Top = Top, Width = Width, Height = Height };
            return Add(s);
        }

        public Shape AddLine(float BeginX, float BeginY, float EndX, float EndY)
        {
            var s = new Shape(slide.presentation, MsoShapeType.msoLine);
            s.SetNodes(new List<NodeData> { new NodeData { X = BeginX, Y = BeginY }, new NodeData { X = EndX, Y = EndY } });
            s.Line.Visible = MsoTriState.msoTrue;
            s.Fill.Visible = MsoTriState.msoFalse;
            return Add(s);
        }
    }

    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1, msoTextOrientationVertical = 5 }

    /// <summary>The members of a group, in the group's order.</summary>
    public class GroupShapes : IEnumerable
    {
        readonly Shape group;
        internal GroupShapes(Shape group) { this.group = group; }
        public int Count { get { return group.children.Count; } }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Shape this[object index] { get { return Item(index); } }
        public Shape Item(object index)
        {
            // An unknown name or index throws the .NET exception of First or of the list here, not
            // PowerPoint's COMException.
            if (index is string name) return group.children.First(s => s.Name == name);
            return group.children[Convert.ToInt32(index) - 1];
        }
        public IEnumerator GetEnumerator() { return group.children.ToList().GetEnumerator(); }
    }

    /// <summary>Some shapes of one slide. Reading a property reads the first; setting one sets all.</summary>
    public class ShapeRange : IEnumerable
    {
        internal readonly List<Shape> items;
        internal ShapeRange(IEnumerable<Shape> shapes) { items = shapes.ToList(); }
        public int Count { get { return items.Count; } }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Shape this[object index] { get { return Item(index); } }
        public Shape Item(object index)
        {
            // An unknown name throws InvalidOperationException from First here, not a COMException
            // as in PowerPoint.
            if (index is string name) return items.First(s => s.Name == name);
            int i = Convert.ToInt32(index);
            if (i < 1 || i > items.Count) throw new COMException("ShapeRange.Item : Integer out of range.");
            return items[i - 1];
        }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        public string Name { get { return items[0].Name; } }
        public MsoTriState HasTextFrame { get { return items[0].HasTextFrame; } }
        public TextFrame TextFrame { get { return items[0].TextFrame; } }
        public ThreeDFormat ThreeD { get { return items.Count == 1 ? items[0].ThreeD : ThreeDFormat.Of(() => items.Select(s => s.ThreeD).ToList(), new ThreeDFormat()); } }
        /// <summary>
        /// Fill and Line give the first shape's own format, so setting through them changes that
        /// shape only, whereas PowerPoint applies a setting made through a range's Fill or Line to
        /// every shape in the range.
        /// </summary>
        public FillFormat Fill { get { return items[0].Fill; } }
        public LineFormat Line { get { return items[0].Line; } }

        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            bool replace = Replace != MsoTriState.msoFalse;
            foreach (var s in items) { s.Select(replace ? MsoTriState.msoTrue : MsoTriState.msoFalse); replace = false; }
        }

        public void Copy() { items[0].slide.presentation.Application.clipboard = items.Select(s => s.CloneFor(s.slide)).ToList(); }

        /// <summary>Groups the shapes where the front-most of them stood.</summary>
        public Shape Group()
        {
            // A range of one shape is grouped here too, whereas PowerPoint refuses to group fewer
            // than two shapes.
            var slide = items[0].slide;
            var list = slide.Shapes.items;
            int at = items.Max(s => list.IndexOf(s)) + 1 - items.Count;
            var group = new Shape(slide.presentation, MsoShapeType.msoGroup) { slide = slide };
            foreach (var s in list.Where(items.Contains).ToList())
            {
                list.Remove(s);
                s.parentGroup = group;
                group.children.Add(s);
            }
            list.Insert(at, group);
            group.Name = "Group " + group.Id;
            return group;
        }

        public void Align(MsoAlignCmd AlignCmd, MsoTriState RelativeTo)
        {
            float left, top, right, bottom;
            if (RelativeTo == MsoTriState.msoTrue)
            {
                var page = items[0].slide.presentation.PageSetup;
                left = 0; top = 0; right = page.SlideWidth; bottom = page.SlideHeight;
            }
            else
            {
                left = items.Min(s => s.Left); top = items.Min(s => s.Top);
                right = items.Max(s => s.Left + s.Width); bottom = items.Max(s => s.Top + s.Height);
            }
            foreach (var s in items)
            {
                switch (AlignCmd)
                {
                    case MsoAlignCmd.msoAlignLefts: s.Left = left; break;
                    case MsoAlignCmd.msoAlignCenters: s.Left = (left + right) / 2 - s.Width / 2; break;
                    case MsoAlignCmd.msoAlignRights: s.Left = right - s.Width; break;
                    case MsoAlignCmd.msoAlignTops: s.Top = top; break;
                    case MsoAlignCmd.msoAlignMiddles: s.Top = (top + bottom) / 2 - s.Height / 2; break;
                    case MsoAlignCmd.msoAlignBottoms: s.Top = bottom - s.Height; break;
                }
            }
        }
    }

    public partial class Shape
    {
        internal Slide slide;
        internal Shape parentGroup;
        internal List<Shape> children = new List<Shape>();
        float left, top, width, height;

        internal Shape(Presentation p, MsoShapeType type)
        {
            Type = type;
            Id = p.nextId++;
            frame = new TextFrame(this);
        }

        internal string DefaultName()
        {
            switch (Type)
            {
                case MsoShapeType.msoGroup: return "Group";
                case MsoShapeType.msoPicture: return "Picture";
                case MsoShapeType.msoTextBox: return "TextBox";
                case MsoShapeType.msoLine: return "Straight Connector";
                case MsoShapeType.msoFreeform: return "Freeform";
                case MsoShapeType.msoTable: return "Table";
                case MsoShapeType.msoMedia: return "Media";
                default: return AutoShapeType == MsoAutoShapeType.msoShapeOval ? "Oval" : "Rectangle";
            }
        }

        internal int Id { get; private set; }
        public string Name { get; set; }
        public MsoShapeType Type { get; internal set; }
        public MsoAutoShapeType AutoShapeType { get; set; } = MsoAutoShapeType.msoShapeNotPrimitive;
        float rotation;
        /// <summary>Degrees clockwise, kept between 0 and 360 as PowerPoint keeps it.</summary>
        public float Rotation { get { return rotation; } set { rotation = (value % 360 + 360) % 360; } }
        public MsoTriState HorizontalFlip { get; internal set; } = MsoTriState.msoFalse;
        public MsoTriState VerticalFlip { get; internal set; } = MsoTriState.msoFalse;
        public MsoTriState LockAspectRatio { get; set; } = MsoTriState.msoFalse;
        public FillFormat Fill { get; private set; } = new FillFormat();
        public LineFormat Line { get; private set; } = new LineFormat();
        public ThreeDFormat ThreeD { get; private set; } = new ThreeDFormat();
        public ShadowFormat Shadow { get; private set; } = new ShadowFormat();
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        internal TextFrame frame;
        /// <summary>A shape that can hold no text (a picture, a line, a group) has no text frame to give.</summary>
        public TextFrame TextFrame { get { return HasTextFrame == MsoTriState.msoTrue ? frame : throw new COMException("The specified value is out of range."); } }
        public TextFrame2 TextFrame2 { get { return new TextFrame2(TextFrame); } }
        public GroupShapes GroupItems
        {
            get
            {
                if (Type != MsoShapeType.msoGroup) throw new COMException("This member can only be accessed for a group.");
                return new GroupShapes(this);
            }
        }
        public Shape ParentGroup
        {
            get { return parentGroup ?? throw new COMException("This member can only be accessed for a group member."); }
        }

        public MsoTriState HasTextFrame
        {
            get { return Type == MsoShapeType.msoGroup || Type == MsoShapeType.msoLine || Type == MsoShapeType.msoPicture ? MsoTriState.msoFalse : MsoTriState.msoTrue; }
        }

        public float Left
        {
            get { return Type == MsoShapeType.msoGroup ? children.Min(c => c.Left) : left; }
            set { if (Type == MsoShapeType.msoGroup) { float d = value - Left; foreach (var c in children) c.Left += d; } else left = value; }
        }

        public float Top
        {
            get { return Type == MsoShapeType.msoGroup ? children.Min(c => c.Top) : top; }
            set { if (Type == MsoShapeType.msoGroup) { float d = value - Top; foreach (var c in children) c.Top += d; } else top = value; }
        }

        public float Width
        {
            get { return Type == MsoShapeType.msoGroup ? children.Max(c => c.Left + c.Width) - Left : width; }
            set { float f = Width == 0 ? 1 : value / Width; Scale(f, LockAspectRatio == MsoTriState.msoTrue ? f : 1, value, null); }
        }

        public float Height
        {
            get { return Type == MsoShapeType.msoGroup ? children.Max(c => c.Top + c.Height) - Top : height; }
            set { float f = Height == 0 ? 1 : value / Height; Scale(LockAspectRatio == MsoTriState.msoTrue ? f : 1, f, null, value); }
        }

        // Scales the shape about its top-left corner; a group scales its members' boxes with it.
        void Scale(float fx, float fy, float? w, float? h)
        {
            if (Type != MsoShapeType.msoGroup)
            {
                float sx = (w ?? width * fx) / (width == 0 ? 1 : width), sy = (h ?? height * fy) / (height == 0 ? 1 : height);
                if (nodes != null) foreach (var n in nodes) { n.X *= sx; n.Y *= sy; }
                width = w ?? width * fx;
                height = h ?? height * fy;
                return;
            }
            float l = Left, t = Top;
            foreach (var c in children)
            {
                c.Left = l + (c.Left - l) * fx;
                c.Top = t + (c.Top - t) * fy;
                c.Scale(fx, fy, null, null);
            }
        }

        /// <summary>Scales the height by a factor of the current size, or of a picture's own size less its crops; the shape stays put at its top left, middle or bottom right.</summary>
        public void ScaleHeight(float Factor, MsoTriState RelativeToOriginalSize, MsoScaleFrom fScale = MsoScaleFrom.msoScaleFromTopLeft)
        {
            ScaleFrom(fScale, () => Height = (RelativeToOriginalSize == MsoTriState.msoTrue && picture != null ? picture.Height / Renderer.PixelsPerPoint - PictureFormat.CropTop - PictureFormat.CropBottom : Height) * Factor);
        }

        public void ScaleWidth(float Factor, MsoTriState RelativeToOriginalSize, MsoScaleFrom fScale = MsoScaleFrom.msoScaleFromTopLeft)
        {
            ScaleFrom(fScale, () => Width = (RelativeToOriginalSize == MsoTriState.msoTrue && picture != null ? picture.Width / Renderer.PixelsPerPoint - PictureFormat.CropLeft - PictureFormat.CropRight : Width) * Factor);
        }

        void ScaleFrom(MsoScaleFrom from, Action scale)
        {
            float l = Left, t = Top, w = Width, h = Height;
            scale();
            if (from == MsoScaleFrom.msoScaleFromTopLeft) return;
            float k = from == MsoScaleFrom.msoScaleFromMiddle ? 0.5f : 1;
            Left = l + (w - Width) * k;
            Top = t + (h - Height) * k;
        }

        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            slide.presentation.Application.ActiveWindow.Selection.SelectShape(this, Replace != MsoTriState.msoFalse);
        }

        public void Flip(MsoFlipCmd FlipCmd)
        {
            if (FlipCmd == MsoFlipCmd.msoFlipHorizontal) HorizontalFlip = HorizontalFlip == MsoTriState.msoTrue ? MsoTriState.msoFalse : MsoTriState.msoTrue;
            else VerticalFlip = VerticalFlip == MsoTriState.msoTrue ? MsoTriState.msoFalse : MsoTriState.msoTrue;
        }

        /// <summary>The group's members take its place on the slide.</summary>
        public ShapeRange Ungroup()
        {
            if (Type != MsoShapeType.msoGroup) throw new COMException("This member can only be accessed for a group.");
            var list = slide.Shapes.items;
            int at = list.IndexOf(this);
            list.RemoveAt(at);
            slide.presentation.Application.ActiveWindow.Selection.Forget(this);
            foreach (var c in children) c.parentGroup = null;
            list.InsertRange(at, children);
            return new ShapeRange(children);
        }

        List<Shape> Siblings { get { return parentGroup != null ? parentGroup.children : slide.Shapes.items; } }

        public int ZOrderPosition { get { return slide.Shapes.items.IndexOf(parentGroup ?? this) + 1; } }

        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            var list = Siblings;
            int i = list.IndexOf(this);
            list.RemoveAt(i);
            switch (ZOrderCmd)
            {
                case MsoZOrderCmd.msoBringToFront: list.Add(this); break;
                case MsoZOrderCmd.msoSendToBack: list.Insert(0, this); break;
                case MsoZOrderCmd.msoBringForward: list.Insert(Math.Min(i + 1, list.Count), this); break;
                case MsoZOrderCmd.msoSendBackward: list.Insert(Math.Max(i - 1, 0), this); break;
                default: list.Insert(i, this); break;
            }
        }

        /// <summary>Removes the shape; a group left with one member gives way to it, as in PowerPoint.</summary>
        public void Delete()
        {
            Siblings.Remove(this);
            slide.presentation.Application.ActiveWindow.Selection.Forget(this);
            if (parentGroup != null && parentGroup.children.Count <= 1)
            {
                if (parentGroup.children.Count == 1) parentGroup.Ungroup();
                else parentGroup.Delete();
            }
        }

        /// <summary>A copy on top of the slide, as PowerPoint's Duplicate makes it.</summary>
        public ShapeRange Duplicate()
        {
            var copy = CloneFor(slide);
            slide.Shapes.Add(copy);
            return new ShapeRange(new[] { copy });
        }

        internal Shape CloneFor(Slide target)
        {
            var copy = (Shape)MemberwiseClone();
            copy.Id = target.presentation.nextId++;
            copy.Name = null;
            copy.slide = target;
            copy.parentGroup = null;
            copy.Fill = Fill.Clone();
            copy.Line = Line.Clone();
            copy.ThreeD = ThreeD.Clone();
            copy.Shadow = Shadow.Clone();
            copy.pictureFormat = pictureFormat?.CloneFor(copy);
            copy.nodes = nodes?.Select(n => n.Clone()).ToList();
            copy.actions = actions.Clone();
            copy.frame = frame.CloneFor(copy);
            copy.children = children.Select(c => { var cc = c.CloneFor(target); cc.parentGroup = copy; cc.Name = c.Name; return cc; }).ToList();
            return copy;
        }
    }
}
