/*
 * Lines are drawn or removed from a tool window whose rows are added through the base class's
 * AddLabel, AddRow and AddButton helpers, and whose text box and two check boxes are read again on
 * every press. Adding parses the fractions, picks black or white from the slide background, and
 * then draws lines either for each selected shape's box or once for the whole slide through the
 * inner AddLines. Every line's name starts with OK_line_, and that prefix is all that removing
 * uses to find lines on the current slide.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// The reference-line generator: draws vertical and horizontal guide lines at the typed
    /// fractions of the slide, or of each selected shape's box, as Button70 does at 0.382, and
    /// removes them again.
    /// </summary>
    public class Align_Extended : ToolWindow
    {
        readonly TextBox ratios;
        readonly CheckBox vertical, horizontal;

        public Align_Extended() : base("参照线生成器", Globals.Ribbons.Ribbon1.button194)
        {
            AddLabel("位置比例（逗号分隔）");
            ratios = AddRow(new TextBox { Text = "0.382,0.618" }, 23);
            vertical = AddRow(new CheckBox { Text = "竖线", Checked = true }, 23);
            horizontal = AddRow(new CheckBox { Text = "横线", Checked = true }, 23);
            AddButton("生成参照线", AddLines);
            AddButton("删除参照线", RemoveLines, accent: false);
        }

        void AddLines()
        {
            float[] values;
            try
            {
                // Separators are the ASCII comma, the full-width comma and space, empty pieces are
                // dropped, and numbers parse with the invariant culture, so 0.5 works in every
                // locale.
                values = ratios.Text.Split(',', '，', ' ').Where(t => t != "").Select(t => float.Parse(t, CultureInfo.InvariantCulture)).ToArray();
            }
            catch (System.FormatException)
            {
                values = new float[0];
            }
            // Fractions must lie within 0 to 1, both ends allowed; an empty or unparsable list
            // shows the same message.
            if (values.Length == 0 || values.Any(v => v < 0 || v > 1))
            {
                MessageBox.Show("请输入0到1之间的比例，如 0.382,0.618");
                return;
            }
            var slide = (Slide)app.ActiveWindow.View.Slide;
            var sel = app.ActiveWindow.Selection;
            // 白底黑色线条，否则白色，如 Button70
            int color = slide.Background.Fill.ForeColor.RGB > 13158655 ? 0 : 16777215;
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                // Each selected shape, or each selected group member, gets its own set of lines
                // named after it.
                foreach (Shape shape in sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange)
                    AddLines(slide, values, shape.Left, shape.Top, shape.Width, shape.Height, "OK_line_" + shape.Name, color);
            }
            else
            {
                var page = app.ActivePresentation.PageSetup;
                // Without a shape selection the lines span the whole slide and are named after its
                // index.
                AddLines(slide, values, 0, 0, page.SlideWidth, page.SlideHeight, "OK_line_Slide_" + slide.SlideIndex, color);
            }
        }

        void AddLines(Slide slide, float[] values, float x, float y, float w, float h, string name, int color)
        {
            foreach (var v in values)
            {
                // At x 10 with width 100, fraction 0.382 puts the vertical line at 48.2, spanning
                // the box's full height; horizontal lines span its full width the same way.
                if (vertical.Checked) Style(slide.Shapes.AddLine(x + w * v, y, x + w * v, y + h), name, color);
                if (horizontal.Checked) Style(slide.Shapes.AddLine(x, y + h * v, x + w, y + h * v), name, color);
            }
        }

        static void Style(Shape line, string name, int color)
        {
            line.Name = name;
            line.Line.ForeColor.RGB = color;
        }

        void RemoveLines()
        {
            var slide = (Slide)app.ActiveWindow.View.Slide;
            // Walks from the last index down so deleting a shape does not shift the ones not yet
            // visited.
            for (int i = slide.Shapes.Count; i >= 1; i--)
            {
                Shape s = slide.Shapes[i];
                // Deletes every shape on the current slide whose name has the prefix, whichever
                // shape or slide its lines were drawn for.
                if (s.Name.StartsWith("OK_line_")) s.Delete();
            }
        }
    }
}
