/*
 * Copies each selected shape, or each selected shape inside a group, count times along one axis.
 * Each step is the shape's own width or height plus the gap. All the copies are then selected on
 * the current slide. The four buttons pass the direction as a unit step in x and y.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// Duplicates the selected shapes the chosen number of times towards the chosen side, each
    /// copy the chosen gap away from the one before it, and selects the copies.
    /// </summary>
    public class DuplicateNum : ToolWindow
    {
        readonly NumericUpDown count, gap;

        public DuplicateNum() : base("复制形状方向个数", Globals.Ribbons.Ribbon1.button169)
        {
            AddLabel("个数");
            count = AddRow(new NumericUpDown { Minimum = 1, Maximum = 100, Value = 3 }, 23);
            AddLabel("间距");
            // A negative gap makes neighbouring copies overlap.
            gap = AddRow(new NumericUpDown { Minimum = -1000, Maximum = 1000, Value = 10 }, 23);
            AddButton("向右复制", () => Duplicate(1, 0));
            AddButton("向下复制", () => Duplicate(0, 1));
            AddButton("向左复制", () => Duplicate(-1, 0), accent: false);
            AddButton("向上复制", () => Duplicate(0, -1), accent: false);
        }

        void Duplicate(int dx, int dy)
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请先选中一个形状");
                return;
            }
            var copies = new List<string>();
            foreach (Shape shape in sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange)
            {
                for (int i = 1; i <= count.Value; i++)
                {
                    var copy = shape.Duplicate()[1];
                    // Offsets are measured from the original, not the previous copy. With width 50
                    // and gap 10 going right, the lefts move by 60, 120 and 180.
                    copy.Left = shape.Left + dx * i * (shape.Width + (float)gap.Value);
                    copy.Top = shape.Top + dy * i * (shape.Height + (float)gap.Value);
                    // Names are collected so that Shapes.Range can select every copy at once at
                    // the end.
                    copies.Add(copy.Name);
                }
            }
            ((Slide)app.ActiveWindow.View.Slide).Shapes.Range(copies.ToArray()).Select(MsoTriState.msoTrue);
        }
    }
}
