// Stand-in for PowerPoint's action settings and hyperlinks: a shape, or a run of text, keeps the
// hyperlink set for a mouse click and for a mouse over; a slide lists the hyperlinks on it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpMouseActivation { ppMouseClick = 1, ppMouseOver = 2 }

    public enum PpActionType
    {
        ppActionMixed = -2, ppActionNone = 0, ppActionNextSlide = 1, ppActionPreviousSlide = 2, ppActionFirstSlide = 3,
        ppActionLastSlide = 4, ppActionLastSlideViewed = 5, ppActionEndShow = 6, ppActionHyperlink = 7, ppActionRunMacro = 8,
        ppActionRunProgram = 9, ppActionNamedSlideShow = 10, ppActionOLEVerb = 11, ppActionPlay = 12
    }

    /// <summary>The hyperlink of one activation; its address is kept by the owner (shape or characters).</summary>
    public class Hyperlink
    {
        readonly System.Func<string> read;
        readonly System.Action<string> write;
        internal Hyperlink(System.Func<string> read, System.Action<string> write) { this.read = read; this.write = write; }
        public string Address { get { return read() ?? ""; } set { write(value); } }
        public void Delete() { write(null); }
    }

    public class ActionSetting
    {
        internal ActionSetting(Hyperlink link) { Hyperlink = link; }
        public Hyperlink Hyperlink { get; }
        /// <summary>
        /// Action is read only as ppActionNone or ppActionHyperlink, chosen by whether the address
        /// is empty. Setting it acts only for ppActionNone, which deletes the link, and every other
        /// value is ignored in this stub. In PowerPoint, setting Action to a value such as
        /// ppActionNextSlide or ppActionEndShow makes that the action of the shape or text.
        /// </summary>
        public PpActionType Action
        {
            get { return Hyperlink.Address == "" ? PpActionType.ppActionNone : PpActionType.ppActionHyperlink; }
            set { if (value == PpActionType.ppActionNone) Hyperlink.Delete(); }
        }
    }

    public class ActionSettings
    {
        internal Dictionary<PpMouseActivation, string> links = new Dictionary<PpMouseActivation, string>();
        readonly System.Func<PpMouseActivation, ActionSetting> make;
        internal ActionSettings() { make = a => new ActionSetting(new Hyperlink(() => links.TryGetValue(a, out var v) ? v : null, v => links[a] = v)); }
        internal ActionSettings(System.Func<PpMouseActivation, ActionSetting> make) { this.make = make; }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public ActionSetting this[PpMouseActivation index] { get { return make(index); } }
        internal ActionSettings Clone() { return new ActionSettings { links = new Dictionary<PpMouseActivation, string>(links) }; }
    }

    public class Hyperlinks : IEnumerable
    {
        readonly List<Hyperlink> items;
        internal Hyperlinks(IEnumerable<Hyperlink> links) { items = links.ToList(); }
        public int Count { get { return items.Count; } }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Hyperlink this[int index] { get { return items[index - 1]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public partial class Shape
    {
        internal ActionSettings actions = new ActionSettings();
        public ActionSettings ActionSettings { get { return actions; } }
    }

    public partial class TextRange
    {
        /// <summary>A text link covers the range when every character of it has that address.</summary>
        public ActionSettings ActionSettings
        {
            get
            {
                return new ActionSettings(a => new ActionSetting(new Hyperlink(
                    () => { var v = Formats.Select(f => f.Link(a)).Distinct().ToList(); return v.Count == 1 ? v[0] : null; },
                    v => { foreach (var f in Formats) f.SetLink(a, v); })));
            }
        }
    }

    public partial class Slide
    {
        /// <summary>The hyperlinks of the slide's shapes and of each run of linked text.</summary>
        public Hyperlinks Hyperlinks
        {
            get
            {
                var links = new List<Hyperlink>();
                foreach (var s in Shapes.items.SelectMany(s => s.Type == Microsoft.Office.Core.MsoShapeType.msoGroup ? s.children : new List<Shape> { s }))
                {
                    foreach (var a in new[] { PpMouseActivation.ppMouseClick, PpMouseActivation.ppMouseOver })
                    {
                        var setting = s.ActionSettings[a];
                        if (setting.Action != PpActionType.ppActionNone) links.Add(setting.Hyperlink);
                        var chars = s.frame.chars;
                        for (int i = 0; i < chars.Count; i++)
                        {
                            if (chars[i].Link(a) == null || (i > 0 && chars[i - 1].Link(a) == chars[i].Link(a))) continue;
                            int end = i;
                            while (end + 1 < chars.Count && chars[end + 1].Link(a) == chars[i].Link(a)) end++;
                            links.Add(new TextRange(s.frame, i, end - i + 1).ActionSettings[a].Hyperlink);
                        }
                    }
                }
                return new Hyperlinks(links);
            }
        }
    }
}
