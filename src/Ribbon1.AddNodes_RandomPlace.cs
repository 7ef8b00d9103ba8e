/*
 * Two ribbon button handlers edit the shapes selected in the active PowerPoint window. When items
 * inside a group are selected, they use those items instead of the whole selection. The first
 * handler adds a triangular bump to each shape's edges: it splits an edge into thirds and raises
 * an equilateral triangle on the middle third. The second handler scatters shapes at random, and
 * the Ctrl and Shift keys held at the moment of the click choose horizontal, vertical or both
 * axes. Both handlers read the selection afresh on each click and keep no state between calls.
 */
using System;
using System.Windows.Forms;

namespace OneKeyTools10
{
    public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// 增加节点
        /// </summary>
        public void Button132_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection currentSelection = app.ActiveWindow.Selection;      //获取现有选中的形状
            if (currentSelection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("请先选中矢量形状");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = currentSelection.ShapeRange;   
            // A selection made inside a group reports its picked items here, so only those items
            // are changed, not the whole group.
            if (currentSelection.HasChildShapeRange)
            {
                shapes = currentSelection.ChildShapeRange;
            }
            int count = shapes.Count;

            for (int index = 1; index <= count; ++index)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = shapes[index];

                // The node inserted at (0,0) after node 1 lands at index 2 and is deleted straight
                // away. The outline ends up as it was, and only the side effect of a node edit
                // remains before the real edits below.
                if (shape.Type != Microsoft.Office.Core.MsoShapeType.msoFreeform)
                {
                    shape.Nodes.Insert(1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, 0f, 0f, 0f, 0f, 0f, 0f);
                    shape.Nodes.Delete(2);
                }

                // √12 is 2√3, so an offset of length L/√12 equals (L/3)·(√3/2). That is the height
                // of an equilateral triangle whose side is a third of an edge of length L.
                float multiple = (float)Math.Sqrt(12.0);
                // Each pass adds three nodes, and n jumps by 4 to reach the start of the next
                // original edge. A curve made a line loses its control points, so the bound is the
                // live node count. The loop stops before the last node, so the segment from the
                // last node is never split.
                for (int n = 1; n < shape.Nodes.Count; n += 4)
                {
                    shape.Nodes.SetSegmentType(n + 1, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine);
                    // Points[1, 1] and Points[1, 2] are the x and y of a node's first point, so
                    // the edge runs from node n to node n+1.
                    float x1 = shape.Nodes[n].Points[1, 1];
                    float y1 = shape.Nodes[n].Points[1, 2];
                    float x2 = shape.Nodes[n + 1].Points[1, 1];
                    float y2 = shape.Nodes[n + 1].Points[1, 2];
                    float xSpan = x2 - x1;
                    float ySpan = y2 - y1;
                    float xCenter = (x2 + x1) / 2;
                    float yCenter = (y2 + y1) / 2;
                    // This point sits two thirds along the edge. The next two inserts also go
                    // right after node n, so each lands in front of the previous one. The final
                    // order is n, one-third point, apex, two-thirds point, then the old n+1.
                    shape.Nodes.Insert(n, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x1 + 2 * xSpan / 3, y1 + 2 * ySpan / 3, 0f, 0f, 0f, 0f);
                    // The offset (|ySpan|, |xSpan|)/√12 is perpendicular to the edge, and the
                    // branches below only pick its signs. Every branch works out to (xCenter +
                    // ySpan/√12, yCenter − xSpan/√12), so the bump always falls on the same side
                    // of the direction of travel. Example: the edge (0,0)→(30,0) takes the first
                    // branch and gives the apex (15, −8.66), which is 10 from both (10,0) and
                    // (20,0).
                    float x3 = (float)Math.Abs(ySpan) / multiple;
                    float y3 = (float)Math.Abs(xSpan) / multiple;
                    if (x2 >= x1)
                    {
                        if (y2 <= y1)
                        {
                            x3 = xCenter - x3;
                            y3 = yCenter - y3;
                        }
                        else
                        {
                            x3 = xCenter + x3;
                            y3 = yCenter - y3;
                        }
                    }
                    else if (y2 <= y1)
                    {
                        x3 = xCenter - x3;
                        y3 = yCenter + y3;
                    }
                    else
                    {
                        x3 = xCenter + x3;
                        y3 = yCenter + y3;
                    }
                    shape.Nodes.Insert(n, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x3, y3, 0f, 0f, 0f, 0f);
                    shape.Nodes.Insert(n, Microsoft.Office.Core.MsoSegmentType.msoSegmentLine, Microsoft.Office.Core.MsoEditingType.msoEditingCorner, x1 + xSpan / 3, y1 + ySpan / 3, 0f, 0f, 0f, 0f);
                }
            }
        }

        /// <summary>
        /// 随机分布：按Ctrl水平随机，按Shift垂直随机，否则水平和垂直同时随机
        /// </summary>
        public void Button138_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection currentSelection = app.ActiveWindow.Selection;      //获取现有选中的形状
            if (currentSelection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("请选择至少3个不同位置的形状");
                return;
            }
            Microsoft.Office.Interop.PowerPoint.ShapeRange shapes = currentSelection.ShapeRange;
            if (currentSelection.HasChildShapeRange)
            {
                shapes = currentSelection.ChildShapeRange;
            }
            int count = shapes.Count;

            // Ctrl is tested before Shift, so holding both keys gives the horizontal-only result.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (count == 1)     //只选择一个形状：单个形状在页面内水平随机放置，组合则其中的形状水平随机分布
                {
                    if (shapes[1].Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        // Random.Next excludes its upper bound. The value is the new right edge,
                        // so subtracting the width keeps the left side at 0 or more and the right
                        // side inside the slide width. A shape wider than the slide draws its
                        // right edge between the slide width and its own, so it still covers it.
                        int h = new Random().Next(Math.Min((int)shapes[1].Width, (int)app.ActivePresentation.PageSetup.SlideWidth), Math.Max((int)shapes[1].Width, (int)app.ActivePresentation.PageSetup.SlideWidth));
                        shapes[1].Left = (float)h - shapes[1].Width;
                    }
                    else
                    {
                        // The spread is measured on right edges (Left + Width) over every item of
                        // the group, starting from item 1.
                        float min = shapes[1].GroupItems[1].Left + shapes[1].GroupItems[1].Width;
                        float max = shapes[1].GroupItems[1].Left + shapes[1].GroupItems[1].Width;
                        for (int index = 2; index <= shapes[1].GroupItems.Count; ++index)
                        {
                            float tempPosition = shapes[1].GroupItems[index].Left + shapes[1].GroupItems[index].Width;
                            min = Math.Min(tempPosition, min);
                            max = Math.Max(tempPosition, max);
                        }
                        // Equal right edges mean there is no spread to draw from, so the handler
                        // stops with a message and nothing moves.
                        if (min == max)
                        {
                            System.Windows.Forms.MessageBox.Show("请先改变一个形状的水平位置");
                            return;
                        }
                        Random random = new Random();
                        // Items 1 and Count keep their places, and only the items between them get
                        // a new right edge drawn from [min, max). A group therefore needs three or
                        // more items before anything moves. The int casts truncate the bounds:
                        // 100.7 and 400.2 give draws from 100 to 399.
                        for (int index = 2; index < shapes[1].GroupItems.Count; ++index)
                        {
                            int realRandom = random.Next((int)min, (int)max);
                            // (index - index + 1) is always 1, so the item's right edge lands
                            // exactly on the drawn value.
                            shapes[1].GroupItems[index].Left = (index - index + 1) * realRandom - shapes[1].GroupItems[index].Width;
                        }
                    }
                }
                else if (count >= 2)
                {
                    // This applies the same rule to the selected shapes themselves, using their
                    // right edges.
                    float min = shapes[1].Left + shapes[1].Width;
                    float max = shapes[1].Left + shapes[1].Width;
                    for (int index = 2; index <= shapes.Count; ++index)
                    {
                        float tempPosition = shapes[index].Left + shapes[index].Width;
                        min = Math.Min(tempPosition, min);
                        max = Math.Max(tempPosition, max);
                    }
                    if (min == max)
                    {
                        System.Windows.Forms.MessageBox.Show("请先改变一个形状的水平位置");
                        return;
                    }
                    Random random = new Random();
                    // With exactly two shapes the loop body never runs, so only selections of
                    // three or more shapes change; the first and last stay put.
                    for (int index = 2; index < shapes.Count; ++index)
                    {
                        int realRandom = random.Next((int)min, (int)max);
                        shapes[index].Left = (index - index + 1) * realRandom - shapes[index].Width;
                    }
                }
            }

            else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) //垂直方向随机分布
            {
                // This branch mirrors the horizontal one using Top and Height. It draws bottom
                // edges instead of right edges, and the slide height bounds a lone shape.
                if (count == 1)
                {
                    if (shapes[1].Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        int q = new Random().Next(Math.Min((int)shapes[1].Height, (int)app.ActivePresentation.PageSetup.SlideHeight), Math.Max((int)shapes[1].Height, (int)app.ActivePresentation.PageSetup.SlideHeight));
                        shapes[1].Top = (float)q - shapes[1].Height;
                    }
                    else
                    {
                        // Bottom edges (Top + Height) of all group items set the vertical range.
                        float min = shapes[1].GroupItems[1].Top + shapes[1].GroupItems[1].Height;
                        float max = shapes[1].GroupItems[1].Top + shapes[1].GroupItems[1].Height;
                        for (int index = 2; index <= shapes[1].GroupItems.Count; ++index)
                        {
                            float tempPosition = shapes[1].GroupItems[index].Top + shapes[1].GroupItems[index].Height;
                            min = Math.Min(tempPosition, min);
                            max = Math.Max(tempPosition, max);
                        }
                        if (min == max)
                        {
                            System.Windows.Forms.MessageBox.Show("请先改变一个形状的垂直位置");
                            return;
                        }
                        Random random = new Random();
                        // As before, the first and last group items are left where they are.
                        for (int index = 2; index < shapes[1].GroupItems.Count; ++index)
                        {
                            int realRandom = random.Next((int)min, (int)max);
                            shapes[1].GroupItems[index].Top = (index - index + 1) * realRandom - shapes[1].GroupItems[index].Height;
                        }
                    }
                }
                else if (count >= 2)
                {
                    // The bottom edges of every selected shape give the range; each new bottom
                    // edge is drawn from [min, max).
                    float min = shapes[1].Top + shapes[1].Height;
                    float max = shapes[1].Top + shapes[1].Height;
                    for (int index = 2; index <= shapes.Count; ++index)
                    {
                        float tempPosition = shapes[index].Top + shapes[index].Height;
                        min = Math.Min(tempPosition, min);
                        max = Math.Max(tempPosition, max);
                    }
                    if (min == max)
                    {
                        System.Windows.Forms.MessageBox.Show("请先改变一个形状的垂直位置");
                        return;
                    }
                    Random random = new Random();
                    // Only the shapes between the first and the last are moved.
                    for (int index = 2; index < shapes.Count; ++index)
                    {
                        int realRandom = random.Next((int)min, (int)max);
                        shapes[index].Top = (index - index + 1) * realRandom - shapes[index].Height;
                    }
                }

            }

            //                  ---------------------[水平和垂直同时随机分布]---------------------
            else
            {
                if (count == 1)
                {
                    if (shapes[1].Type != Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        // One generator serves both draws, so the two values come from a single
                        // sequence rather than from two freshly created generators.
                        Random random = new Random();

                        // The horizontal draw uses the same right-edge rule as the Ctrl branch,
                        // bounded by the shape's width and the slide width.
                        int h = random.Next(Math.Min((int)shapes[1].Width, (int)app.ActivePresentation.PageSetup.SlideWidth), Math.Max((int)shapes[1].Width, (int)app.ActivePresentation.PageSetup.SlideWidth));
                        shapes[1].Left = (float)h - shapes[1].Width; 

                        // The vertical draw picks a bottom edge between the shape's height and the
                        // slide height, so the shape stays within the slide's height when it fits.
                        int q = random.Next(Math.Min((int)shapes[1].Height, (int)app.ActivePresentation.PageSetup.SlideHeight), Math.Max((int)shapes[1].Height, (int)app.ActivePresentation.PageSetup.SlideHeight));
                        shapes[1].Top = (float)q - shapes[1].Height;
                    }
                    else
                    {
                        // The horizontal range comes from right edges and the vertical range from
                        // bottom edges, gathered in one pass over the group items.
                        float leftMin = shapes[1].GroupItems[1].Left + shapes[1].GroupItems[1].Width;
                        float leftMax = shapes[1].GroupItems[1].Left + shapes[1].GroupItems[1].Width;

                        float topMin = shapes[1].GroupItems[1].Top + shapes[1].GroupItems[1].Height;
                        float topMax = shapes[1].GroupItems[1].Top + shapes[1].GroupItems[1].Height;
                        for (int index = 2; index <= shapes[1].GroupItems.Count; ++index)
                        {
                            float tempLeftPosition = shapes[1].GroupItems[index].Left + shapes[1].GroupItems[index].Width;
                            float tempTopPosition = shapes[1].GroupItems[index].Top + shapes[1].GroupItems[index].Height;
                            leftMin = Math.Min(tempLeftPosition, leftMin);
                            leftMax = Math.Max(tempLeftPosition, leftMax);

                            topMin = Math.Min(tempTopPosition, topMin);
                            topMax = Math.Max(tempTopPosition, topMax);
                        }
                        // The handler stops only when both axes are flat. If just one axis is
                        // flat, Next with equal bounds returns that truncated bound. Items then
                        // keep their edge on that axis, up to the dropped fraction, while still
                        // moving on the other.
                        if (leftMin == leftMax && topMin == topMax)
                        {
                            System.Windows.Forms.MessageBox.Show("请先改变一个形状的位置");
                            return;
                        }
                        Random random = new Random();
                        // Items 1 and Count stay fixed on both axes.
                        for (int index = 2; index < shapes[1].GroupItems.Count; ++index)
                        {
                            // Each item takes two draws from the shared generator, left first and
                            // then top.
                            int leftRandom = random.Next((int)leftMin, (int)leftMax);
                            int topRandom = random.Next((int)topMin, (int)topMax);
                            shapes[1].GroupItems[index].Left = (index - index + 1) * leftRandom - shapes[1].GroupItems[index].Width;
                            shapes[1].GroupItems[index].Top = (index - index + 1) * topRandom - shapes[1].GroupItems[index].Height; 
                        }
                    }                                  
                }
                else if (count >= 2)
                {
                    // This is the same two-axis rule applied to the selected shapes themselves
                    // instead of group items.
                    float leftMin = shapes[1].Left + shapes[1].Width;
                    float leftMax = shapes[1].Left + shapes[1].Width;

                    float topMin = shapes[1].Top + shapes[1].Height;
                    float topMax = shapes[1].Top + shapes[1].Height;
                    for (int index = 2; index <= shapes.Count; ++index)
                    {
                        float tempLeftPosition = shapes[index].Left + shapes[index].Width; 
                        float tempTopPosition = shapes[index].Top + shapes[index].Height;
                        leftMin = Math.Min(tempLeftPosition, leftMin);
                        leftMax = Math.Max(tempLeftPosition, leftMax);

                        topMin = Math.Min(tempTopPosition, topMin);
                        topMax = Math.Max(tempTopPosition, topMax);
                    }
                    // As in the group case, one flat axis alone does not stop the move.
                    if (leftMin == leftMax && topMin == topMax)
                    {
                        System.Windows.Forms.MessageBox.Show("请先改变一个形状的位置");
                        return;
                    }
                    Random random = new Random();
                    // Only shapes strictly between the first and the last are placed, so three or
                    // more are needed for any change.
                    for (int index = 2; index < shapes.Count; ++index)
                    {
                        int leftRandom = random.Next((int)leftMin, (int)leftMax);
                        int topRandom = random.Next((int)topMin, (int)topMax);
                        shapes[index].Left = (index - index + 1) * leftRandom - shapes[index].Width;
                        shapes[index].Top = (index - index + 1) * topRandom - shapes[index].Height;
                    }
                }
            }
        }
    }
}
