/*
 * Replaces each selected autoshape or freeform with straight line shapes through its node points,
 * taking the colour and weight of the shape's outline, and leaves the results selected. Convert
 * works on the shapes inside a group when the selection is within one, and otherwise on the
 * selected shapes. For each shape it gets a point list from Outline, draws one line between each
 * pair of neighbouring points, deletes the source shape and groups that shape's lines. It keeps
 * the name of each group or single line so that the last step can select all of them at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// Shape to lines: replaces each selected vector shape with a group of line shapes along its
    /// outline, in its outline's colour and weight. Curves are drawn with eight lines each.
    /// </summary>
    public class ShapeToLine : ToolWindow
    {
        public ShapeToLine() : base("形状转线条工具", Globals.Ribbons.Ribbon1.button176)
        {
            AddButton("转为线条", Convert, "所选矢量形状的轮廓变成线条");
        }

        void Convert()
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请先选中矢量形状");
                return;
            }
            var slide = (Slide)app.ActiveWindow.View.Slide;
            var made = new List<string>();
            // The shapes are copied into a list before the loop starts, because the loop deletes
            // shapes from the slide.
            foreach (Shape shape in (sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange).Cast<Shape>().ToList())
            {
                // Pictures, groups, text boxes and other kinds are skipped and stay on the slide
                // unchanged.
                if (shape.Type != MsoShapeType.msoAutoShape && shape.Type != MsoShapeType.msoFreeform) continue;
                var points = Outline(shape.Nodes);
                var lines = new List<string>();
                // n points give n - 1 lines. For example, five points give four lines. The outline
                // is not closed back to the first point here.
                for (int i = 1; i < points.Count; i++)
                {
                    var line = slide.Shapes.AddLine(points[i - 1][0], points[i - 1][1], points[i][0], points[i][1]);
                    line.Line.ForeColor.RGB = shape.Line.ForeColor.RGB;
                    line.Line.Weight = shape.Line.Weight;
                    lines.Add(line.Name);
                }
                shape.Delete();
                // Two or more lines are grouped and the group's name is kept. A single line keeps
                // its own name.
                made.Add(lines.Count > 1 ? slide.Shapes.Range(lines.ToArray()).Group().Name : lines[0]);
            }
            // Nothing is selected when no shape qualified.
            if (made.Count > 0) slide.Shapes.Range(made.ToArray()).Select(MsoTriState.msoTrue);
        }

        // The points along the nodes: a curve (two control points, then its end) is sampled.
        static List<float[]> Outline(ShapeNodes nodes)
        {
            var points = new List<float[]>();
            for (int i = 1; i <= nodes.Count; i++)
            {
                // Points is a one-row array indexed from 1, with x at [1, 1] and y at [1, 2].
                var p = nodes[i].Points;
                // A curve segment spans this node and the next two: two control points, then the
                // end point. A curve on the first node, or one with too few nodes after it, is
                // taken as a plain point.
                if (i > 1 && nodes[i].SegmentType == MsoSegmentType.msoSegmentCurve && i + 2 <= nodes.Count)
                {
                    // The curve starts at the last point already added.
                    var a = points.Last();
                    var c1 = p;
                    var c2 = nodes[i + 1].Points;
                    var b = nodes[i + 2].Points;
                    for (int k = 1; k <= 8; k++)
                    {
                        // This samples a cubic Bézier at t = k/8. k starts at 1, so the start
                        // point is not added twice. At k = 8, u = 0 and the point is exactly b. At
                        // k = 4 (t = 0.5) the weights of a, c1, c2 and b are 1/8, 3/8, 3/8 and
                        // 1/8.
                        float t = k / 8f, u = 1 - t;
                        points.Add(new[]
                        {
                            u * u * u * a[0] + 3 * u * u * t * c1[1, 1] + 3 * u * t * t * c2[1, 1] + t * t * t * b[1, 1],
                            u * u * u * a[1] + 3 * u * u * t * c1[1, 2] + 3 * u * t * t * c2[1, 2] + t * t * t * b[1, 2],
                        });
                    }
                    // This skips the two nodes the curve has used, so the for loop moves on to the
                    // node after its end point.
                    i += 2;
                }
                else points.Add(new[] { p[1, 1], p[1, 2] });
            }
            return points;
        }
    }
}
