// Stand-in for PowerPoint's text model (TextFrame, TextRange, Font): a shape's text with a
// format for each character. Characters are counted from 1 within their range, as in PowerPoint.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    internal class CharFormat
    {
        public FillFormat Fill = NewFill();
        public float Size = 18, BaselineOffset, Spacing, Kerning;
        public string Name = "等线", NameFarEast = "等线";
        public string ClickLink, OverLink;
        public string Link(PpMouseActivation a) { return a == PpMouseActivation.ppMouseClick ? ClickLink : OverLink; }
        public void SetLink(PpMouseActivation a, string v) { if (a == PpMouseActivation.ppMouseClick) ClickLink = v; else OverLink = v; }
        public CharFormat Clone()
        {
            var c = (CharFormat)MemberwiseClone();
            c.Fill = Fill.Clone();
            return c;
        }

        static FillFormat NewFill()
        {
            var fill = new FillFormat();
            fill.Solid();
            return fill;
        }
    }

    public partial class TextFrame
    {
        internal readonly Shape shape;
        internal string text = "";
        internal List<CharFormat> chars = new List<CharFormat>();
        internal TextFrame(Shape shape) { this.shape = shape; }

        public MsoTriState HasText { get { return text.Length > 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }
        public TextRange TextRange { get { return new TextRange(this, 0, text.Length); } }

        internal CharFormat FormatAt(int i)
        {
            if (chars.Count == 0) return new CharFormat();
            return chars[Math.Max(0, Math.Min(i, chars.Count - 1))];
        }

        internal void Replace(int start, int length, string value)
        {
            var format = FormatAt(start);
            text = text.Remove(start, length).Insert(start, value);
            chars.RemoveRange(start, length);
            chars.InsertRange(start, value.Select(c => format.Clone()));
        }

        internal TextFrame CloneFor(Shape s)
        {
            return new TextFrame(s) { text = text, chars = chars.Select(c => c.Clone()).ToList() };
        }
    }

    public partial class TextRange
    {
        internal readonly TextFrame frame;
        internal readonly int start;
        internal int length;
        internal TextRange(TextFrame frame, int start, int length)
        {
            this.frame = frame;
            this.start = start;
            this.length = length;
        }

        public string Text
        {
            get { return frame.text.Substring(start, length); }
            set { frame.Replace(start, length, value); length = value.Length; }
        }
        public int Start { get { return start + 1; } }
        public int Length { get { return length; } }
        public TextFont Font { get { return new TextFont(this); } }

        internal IEnumerable<CharFormat> Formats { get { return frame.chars.Skip(start).Take(length); } }

        /// <summary>Start counts from 1; with no length, one character; with neither, the whole range.</summary>
        public TextRange Characters(int Start = -1, int Length = -1)
        {
            if (Start == -1) return new TextRange(frame, start, length);
            if (Length == -1) Length = 1;
            int s = Math.Min(Start - 1, length);
            return new TextRange(frame, start + s, Math.Max(0, Math.Min(Length, length - s)));
        }

        public void Select() { frame.shape.slide.presentation.Application.ActiveWindow.Selection.SelectText(this); }
    }

    /// <summary>Reading gives the range's first character; setting sets every character.</summary>
    public class TextFont
    {
        readonly TextRange range;
        internal TextFont(TextRange range) { this.range = range; }
        CharFormat First { get { return range.frame.FormatAt(range.start); } }
        void Set(Action<CharFormat> set) { foreach (var f in range.Formats) set(f); }

        /// <summary>The text fill's colour; setting it makes the fill solid.</summary>
        public ColorFormat Color { get { return new ColorFormat(() => First.Fill.ForeColor.RGB, v => Set(f => { f.Fill.Solid(); f.Fill.ForeColor.RGB = v; })); } }
        public string NameFarEast { get { return First.NameFarEast; } set { Set(f => f.NameFarEast = value); } }
        public float Size { get { return First.Size; } set { Set(f => f.Size = value); } }
        public string Name { get { return First.Name; } set { Set(f => f.Name = value); } }
    }
}

namespace Microsoft.Office.Core
{
    using Microsoft.Office.Interop.PowerPoint;

    /// <summary>The same text as TextFrame, through Office's text model (fills of the characters).</summary>
    public class TextFrame2
    {
        readonly TextFrame frame;
        internal TextFrame2(TextFrame frame) { this.frame = frame; }
        public MsoTriState HasText { get { return frame.HasText; } }
        public TextRange2 TextRange { get { return new TextRange2(frame.TextRange); } }
    }

    public class TextRange2
    {
        readonly TextRange range;
        internal TextRange2(TextRange range) { this.range = range; }
        public string Text { get { return range.Text; } set { range.Text = value; } }
        public int Length { get { return range.Length; } }
        public Font2 Font { get { return new Font2(range); } }
        public TextRange2 get_Characters(int Start = -1, int Length = -1) { return new TextRange2(range.Characters(Start, Length)); }
    }

    /// <summary>Reading gives the range's first character; setting sets every character.</summary>
    public class Font2
    {
        readonly TextRange range;
        internal Font2(TextRange range) { this.range = range; }
        CharFormat First { get { return range.frame.FormatAt(range.start); } }
        void Set(System.Action<CharFormat> set) { foreach (var f in range.Formats) set(f); }
        public FillFormat Fill { get { return FillFormat.Of(() => range.Formats.Select(f => f.Fill).DefaultIfEmpty(First.Fill).ToList(), new FillFormat()); } }
        public float Size { get { return First.Size; } set { Set(f => f.Size = value); } }
        public float BaselineOffset { get { return First.BaselineOffset; } set { Set(f => f.BaselineOffset = value); } }
        public float Spacing { get { return First.Spacing; } set { Set(f => f.Spacing = value); } }
        public float Kerning { get { return First.Kerning; } set { Set(f => f.Kerning = value); } }
    }
}
