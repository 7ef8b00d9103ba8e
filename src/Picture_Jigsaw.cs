/*
 * Requires at least two selected pictures and lays them out in a grid that starts at the first
 * picture's position. The arranged pictures are then copied together and pasted back as a single
 * PNG on the current slide. The originals are deleted and the pasted picture is left selected.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// The jigsaw: lays the selected pictures in rows of the chosen number of columns, each as
    /// wide as the first and the chosen gap apart, and makes them one picture.
    /// </summary>
    public class Picture_Jigsaw : ToolWindow
    {
        readonly NumericUpDown columns, gap;

        public Picture_Jigsaw() : base("PPT拼图", Globals.Ribbons.Ribbon1.button170)
        {
            AddLabel("列数");
            columns = AddRow(new NumericUpDown { Minimum = 1, Maximum = 20, Value = 2 }, 23);
            AddLabel("间距");
            gap = AddRow(new NumericUpDown { Minimum = 0, Maximum = 100, Value = 0 }, 23);
            AddButton("拼图", Jigsaw, "所选图片排成一张图片");
        }

        void Jigsaw()
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes || sel.ShapeRange.Count < 2 || sel.ShapeRange.Cast<Shape>().Any(s => s.Type != MsoShapeType.msoPicture))
            {
                MessageBox.Show("请选中至少两张图片");
                return;
            }
            var pictures = sel.ShapeRange.Cast<Shape>().ToList();
            float cell = pictures[0].Width, g = (float)gap.Value, left = pictures[0].Left, top = pictures[0].Top;
            int n = (int)columns.Value;
            // Rows take n pictures at a time in selection order, so 5 pictures in 2 columns give
            // rows of 2, 2 and 1.
            for (int row = 0; row * n < pictures.Count; row++)
            {
                var line = pictures.Skip(row * n).Take(n).ToList();
                for (int i = 0; i < line.Count; i++)
                {
                    // Locking the aspect ratio before Width is set makes each height follow, so
                    // every picture keeps its proportions at the shared width.
                    line[i].LockAspectRatio = MsoTriState.msoTrue;
                    line[i].Width = cell;
                    line[i].Left = left + i * (cell + g);
                    line[i].Top = top;
                }
                // The next row starts below the tallest picture in this row plus the gap, so rows
                // of mixed heights do not overlap.
                top += line.Max(p => p.Height) + g;
            }
            var slide = (Slide)app.ActiveWindow.View.Slide;
            // Shapes.Range by name gathers the arranged pictures so that one copy takes the whole
            // layout.
            var range = slide.Shapes.Range(pictures.Select(p => p.Name).ToArray());
            range.Copy();
            var jigsaw = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG)[1];
            // Once the PNG is on the slide, the originals are removed so that only the merged
            // picture remains.
            foreach (var p in pictures) p.Delete();
            jigsaw.Select(MsoTriState.msoTrue);
        }
    }
}
