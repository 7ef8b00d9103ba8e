using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using NAudio.Wave;
using Point = System.Drawing.Point;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Core;

namespace OneKeyTools10
{
    public partial class Ribbon1
    {
        
        public void Button159_Click(object sender, RibbonControlEventArgs e)
        {
            Selection se = app.ActiveWindow.Selection;
            if (se.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请先选中矢量形状");
                return;
            }
            ShapeRange shapeRange = se.ShapeRange;
            if (se.HasChildShapeRange)
            {
                shapeRange = se.ChildShapeRange;
            }
            int i, j;
            // Count is read once; the loop only edits outlines and never adds or removes shapes.
            for (i = shapeRange.Count, j = 1; j <= i; ++j)
            {
                Shape obj = shapeRange[j];
                //非任意多边形先转换为任意多边形
                if(obj.Type!=MsoShapeType.msoFreeform)
                {
                    // Inserting a node after node 1 and deleting it again leaves the outline
                    // unchanged but turns the shape into a freeform, so its nodes can be edited.
                    obj.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    obj.Nodes.Delete(2);
                }
                int n;
                //每条线分成三条相同长度线段
                // Each pass adds two nodes, and a curve made a line loses its control points, so
                // the bound is the live node count; n steps by 3 over the added nodes.
                for (n = 1; n < obj.Nodes.Count; n += 3)
                {
                    // Both segments are made straight so that the thirds can be found from the end
                    // points alone.
                    obj.Nodes.SetSegmentType(n, MsoSegmentType.msoSegmentLine);//避免线是曲线，有控制点，算长度比较麻烦
                    obj.Nodes.SetSegmentType(n + 1, MsoSegmentType.msoSegmentLine);
                    float startx = obj.Nodes[n].Points[1, 1];
                    float starty = obj.Nodes[n].Points[1, 2];
                    float endx = obj.Nodes[n + 1].Points[1, 1];
                    float endy = obj.Nodes[n + 1].Points[1, 2];
                    // For example, start (0,0) and end (9,3) give offsets 3 and 1, so xx,yy is
                    // (3,1) and x,y is (6,2).
                    float xoffset = (endx - startx)/3;//三等分线段
                    float yoffset = (endy  - starty)/3;
                    float x = startx + xoffset*2;//靠近终点的三等分点
                    float y = starty + yoffset*2;
                    float xx = startx + xoffset;//靠近起点的三等分点
                    float yy = starty + yoffset;
                    obj.Nodes.Insert(n, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, x, y, 0, 0, 0, 0);
                    // Insert places the new node after node n, so this second insert lands before
                    // x,y and gives the order start, xx, x, end.
                    obj.Nodes.Insert(n, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, xx, yy, 0, 0, 0, 0);
                }
            }

        }

        public void Button160_Click(object sender, RibbonControlEventArgs e)
        {
            
                Selection se = app.ActiveWindow.Selection;
                if (se.Type != PpSelectionType.ppSelectionShapes)
                {
                    MessageBox.Show("请先选中矢量形状");
                    return;
                }
                ShapeRange shapeRange = se.ShapeRange;
                if (se.HasChildShapeRange)
                {
                    shapeRange = se.ChildShapeRange;
                }
                int i, j;
                for (i = shapeRange.Count, j = 1; j <= i; ++j)
                {
                    Shape obj = shapeRange[j];
                    //非任意多边形先转换为任意多边形
                    if (obj.Type != MsoShapeType.msoFreeform)
                    {
                        // This is the same insert-and-delete step that turns the shape into a
                        // freeform without moving its outline.
                        obj.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                        obj.Nodes.Delete(2);
                    }
                    int m, n;
                    //删除共线的节点
                    for (m = obj.Nodes.Count,n = 1; n < m - 1; ++n)
                    {
                        float startx = obj.Nodes[n].Points[1, 1];
                        float starty = obj.Nodes[n].Points[1, 2];
                        float midx = obj.Nodes[n+1].Points[1, 1];
                        float midy = obj.Nodes[n+1].Points[1, 2];
                        float endx = obj.Nodes[n + 2].Points[1, 1];
                        float endy = obj.Nodes[n + 2].Points[1, 2];

                    // The middle node counts as collinear when the directions from the start node
                    // to the middle and end nodes are parallel: their cross product is next to
                    // nothing beside their lengths, which leaves room for rounding.
                    if (Math.Abs((midx - startx) * (endy - starty) - (midy - starty) * (endx - startx)) < 1e-4 * Math.Sqrt(((midx - startx) * (midx - startx) + (midy - starty) * (midy - starty)) * ((endx - startx) * (endx - startx) + (endy - starty) * (endy - starty))))
                    {
                        obj.Nodes.Delete(n + 1);
                        // The bound is lowered because the deletion shifts later nodes down by
                        // one, and the same start node is tested again against its new neighbours.
                        m--;
                        n--;
                    }
                }
                }

        }
    }
}
