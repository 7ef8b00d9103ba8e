/*
 * Ribbon click handlers that act on whatever is selected in PowerPoint's active window, reading
 * that selection fresh on each click. Three of them widen the selection: they take the first
 * selected shape as a reference and add every visible shape whose solid fill colour, gradient stop
 * colours or line colour matches it. When the selection is inside a group, they search that
 * group's items; otherwise they search the slide's top-level shapes. The others open a countdown
 * window once, delete pictures, give shapes a spherical bevel, and add midpoint nodes to shape
 * outlines.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using System;

namespace OneKeyTools10
{
    public partial class Ribbon1
    {
        public void Button149_Click(object sender, RibbonControlEventArgs e)//自动按所选形状的填充颜色选定页面中的所有形状
        {
            Selection selection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("本功能可同时选中当前页面中与所选形状相同填充颜色的形状");
                return;
            }
            // The active slide is read up front, but only the non-group branch walks its Shapes
            // collection.
            Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            ShapeRange shapeRange = selection.ShapeRange;
            Shape objShape;
            if (selection.HasChildShapeRange)
            {
                // Inside a group only the first picked child is the reference, and the search runs
                // over the items of the first top-level selected shape.
                objShape = selection.ChildShapeRange[1];
                if (objShape.Fill.Type == MsoFillType.msoFillSolid )
                {
                    for (int i = 1; i <= shapeRange[1].GroupItems.Count; i++)
                    {
                        Shape shapei = shapeRange[1].GroupItems[i]; 
                        // Select with msoFalse adds to the current selection rather than replacing
                        // it, so the reference shape stays selected and is simply matched again.
                        // Hidden shapes are skipped. ForeColor.RGB packs red in the low byte, so
                        // pure red is 255 and pure blue is 16711680.
                        if(shapei.Visible == MsoTriState.msoTrue && shapei.Fill.Type == objShape.Fill.Type && shapei.Fill.ForeColor.RGB == objShape.Fill.ForeColor.RGB)
                        {
                            shapei.Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("所选形状不是纯色填充");
                }
            }
            else
            {
                objShape = shapeRange[1];
                // Non-solid references stop here with a message. Comparing ForeColor on a gradient
                // or picture fill would not describe the visible colour.
                if (objShape.Fill.Type == MsoFillType.msoFillSolid)
                {
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        Shape shapei = slide.Shapes[i];
                        if (shapei.Visible == MsoTriState.msoTrue && shapei.Fill.Type == objShape.Fill.Type && shapei.Fill.ForeColor.RGB == objShape.Fill.ForeColor.RGB)
                        {
                            shapei.Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("所选形状不是纯色填充");
                }
            }
        } //自动按所选形状的填充颜色选定页面中的所有形状

        public void Button150_Click(object sender, RibbonControlEventArgs e)//自动按所选形状的渐变颜色选定页面中的所有形状
        {
            Selection selection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("本功能可同时选中当前页面中与所选形状相同渐变颜色的形状");
                return;
            }

            Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            ShapeRange shapeRange = selection.ShapeRange;
            Shape objShape;
            if (selection.HasChildShapeRange)
            {
                objShape = selection.ChildShapeRange[1];
                if (objShape.Fill.Type == MsoFillType.msoFillGradient)
                {
                    for (int i = 1; i <= shapeRange[1].GroupItems.Count; i++)
                    {
                        Shape shapei = shapeRange[1].GroupItems[i];
                        // The stop-count test runs first, so the inner loop never indexes past the
                        // reference's last stop. Example: a three-stop shape against a two-stop
                        // reference is rejected before any colour is read.
                        if (shapei.Visible == MsoTriState.msoTrue && shapei.Fill.Type == objShape.Fill.Type && shapei.Fill.GradientStops.Count == objShape.Fill.GradientStops.Count)
                        {
                            // ic counts stops whose colour matches the reference stop at the same
                            // index. Only stop colours are compared, not stop positions or the
                            // gradient angle.
                            int ic = 0;
                            for (int ii = 1; ii <= shapei.Fill.GradientStops.Count; ii++)
                            {
                                if (shapei.Fill.GradientStops[ii].Color.RGB == objShape.Fill.GradientStops[ii].Color.RGB)
                                {
                                    ic = ic + 1;
                                }
                            }
                            // Every stop must match. Example: two stops where stop 1 matches and
                            // stop 2 differs give ic 1, which is not 2, so the shape is not
                            // selected.
                            if (ic == shapei.Fill.GradientStops.Count)
                            {
                                shapei.Select(MsoTriState.msoFalse);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("所选形状不是渐变填充");
                }
            }
            else
            {
                objShape = shapeRange[1];
                if (objShape.Fill.Type == MsoFillType.msoFillGradient)
                {
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        Shape shapei = slide.Shapes[i];
                        if (shapei.Visible == MsoTriState.msoTrue && shapei.Fill.Type == objShape.Fill.Type && shapei.Fill.GradientStops.Count == objShape.Fill.GradientStops.Count)
                        {
                            int ic = 0;
                            for (int ii = 1; ii <= shapei.Fill.GradientStops.Count; ii++)
                            {
                                if (shapei.Fill.GradientStops[ii].Color.RGB == objShape.Fill.GradientStops[ii].Color.RGB)
                                {
                                    ic = ic + 1;
                                }
                            }
                            if (ic == shapei.Fill.GradientStops.Count)
                            {
                                shapei.Select(MsoTriState.msoFalse);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("所选形状不是渐变填充");
                }
            }
        }//自动按所选形状的渐变颜色选定页面中的所有形状

        public void Button152_Click(object sender, RibbonControlEventArgs e)//自动按所选形状的线条颜色选定页面中的所有形状
        {
            Selection selection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                System.Windows.Forms.MessageBox.Show("本功能可同时选中当前页面中与所选形状相同线条颜色的形状");
                return;
            }

            Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            ShapeRange shapeRange = selection.ShapeRange;
            Shape objShape;
            if (selection.HasChildShapeRange)
            {
                objShape = selection.ChildShapeRange[1];
                // A reference with no visible line has no meaningful line colour, so the search is
                // refused.
                if (objShape.Line.Visible == MsoTriState.msoTrue)
                {
                    for (int i = 1; i <= shapeRange[1].GroupItems.Count; i++)
                    {
                        Shape shapei = shapeRange[1].GroupItems[i];
                        // Only line colour is compared; weight and dash style play no part.
                        // Candidates without a visible line are skipped even if their stored
                        // colour would match.
                        if (shapei.Visible == MsoTriState.msoTrue && shapei.Line.Visible == MsoTriState.msoTrue && shapei.Line.ForeColor.RGB == objShape.Line.ForeColor.RGB)
                        {
                            shapei.Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("所选形状没有线条");
                }
            }
            else
            {
                objShape = shapeRange[1];
                if (objShape.Line.Visible == MsoTriState.msoTrue)
                {
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        Shape shapei = slide.Shapes[i];
                        if (shapei.Visible == MsoTriState.msoTrue && shapei.Line.Visible == MsoTriState.msoTrue && shapei.Line.ForeColor.RGB == objShape.Line.ForeColor.RGB)
                        {
                            shapei.Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("所选形状没有线条");
                }
            }
        }
        
        public void Button154_Click(object sender, RibbonControlEventArgs e)//倒计时器
        {
            // A new window is created only when none exists or the old one was closed and
            // disposed. This keeps a second click from opening a duplicate.
            if (Time_CountDown == null || Time_CountDown.IsDisposed)
            {
                Time_CountDown = new OneKeyTools10.Time_CountDown();
                Time_CountDown.Show();
                // The button is greyed out while the window is open. Nothing in this method turns
                // it back on.
                button154.Enabled = false;
            }
        }
        public void Button155_Click(object sender, RibbonControlEventArgs e)//清除各种导出背景图片
        {
              Selection selection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
              if (selection.Type == PpSelectionType.ppSelectionShapes)//当选中了幻灯片中的对象（可以多选）
              {
                  ShapeRange shapeRange = selection.ShapeRange;
                  // With a selection inside a group, only the picked children are examined, not
                  // the whole group.
                  if (selection.HasChildShapeRange)
                  {
                      shapeRange = selection.ChildShapeRange;
                  }
                  // Indexes run downward because each Delete shrinks the collection. Counting up
                  // would skip the shape that slides into the deleted slot and then run past the
                  // new end.
                  for (int i = shapeRange.Count; i >= 1; i--)
                  {
                      // Only shapes whose type is picture are removed; other selected shapes are
                      // left in place.
                      if (shapeRange[i].Type == MsoShapeType.msoPicture)
                      {
                          shapeRange[i].Delete();
                      }
                  }
              }
              else if (selection.Type == PpSelectionType.ppSelectionSlides)//如果选中的是整张幻灯片
              {
                  // Every selected slide is cleared, again from the last shape to the first for
                  // the same index reason.
                  foreach (Slide slide in selection.SlideRange)
                  {
                      for (int i = slide.Shapes.Count; i >= 1; i-- )
                      {
                          if (slide.Shapes[i].Type == MsoShapeType.msoPicture)
                          {
                              slide.Shapes[i].Delete();
                          }
                      }
                  }
              }
              else
              {
                  MessageBox.Show("请选中图片或包含图片的幻灯片");
              }
        }

        public void Button156_Click(object sender, RibbonControlEventArgs e)//选中形状设置为立体球形效果
        {
            //提示信息
            Selection selection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            // An empty or slide selection is turned away here, since it has no ShapeRange. A text
            // selection still goes on to read ShapeRange.
            if (selection.Type == PpSelectionType.ppSelectionNone || selection.Type == PpSelectionType.ppSelectionSlides)
            {
                MessageBox.Show("请选中一个矢量正方形");
                return;
            }

            //设置三维棱台使形状呈球形
            ShapeRange shapeRange = selection.ShapeRange;
            if (selection.HasChildShapeRange)
            {
                shapeRange = selection.ChildShapeRange;
            }
            // The count is read once before the loop. The loop only changes 3-D settings and never
            // adds or removes shapes, so the count stays valid.
            int rangeCount = shapeRange.Count;
            for (int i = 1; i <= rangeCount; i++)
            {
                float wpx = shapeRange[i].Width / 2;
                float hpx = shapeRange[i].Height / 2;
                // rpx is half the shorter side. Example: a 200 x 100 shape gives wpx 100, hpx 50
                // and rpx 50, so each bevel gets inset 50 and depth 50 * 2 * 0.8 = 80, and the
                // extrusion Z is also 80.
                float rpx = Math.Min(wpx, hpx);
                shapeRange[i].ThreeD.BevelBottomType = MsoBevelType.msoBevelAngle;
                shapeRange[i].ThreeD.BevelBottomDepth = rpx * 2 * (float)0.8;
                // Top and bottom bevels get identical angle settings, so the front and back faces
                // curve the same way.
                shapeRange[i].ThreeD.BevelBottomInset = rpx;
                shapeRange[i].ThreeD.BevelTopType = MsoBevelType.msoBevelAngle;
                shapeRange[i].ThreeD.BevelTopDepth = rpx * 2 * (float)0.8;
                shapeRange[i].ThreeD.BevelTopInset = rpx;
                // The camera preset, 45-degree field of view and the fixed 90/300/270 rotations
                // are applied only when all three rotations are zero. A shape the user has already
                // turned keeps its own view.
                if (shapeRange[i].ThreeD.RotationX == 0 && shapeRange[i].ThreeD.RotationY == 0 && shapeRange[i].ThreeD.RotationZ == 0)
                {
                    shapeRange[i].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                    shapeRange[i].ThreeD.FieldOfView = 45;
                    shapeRange[i].ThreeD.RotationX = 90;
                    shapeRange[i].ThreeD.RotationY = 300;
                    shapeRange[i].ThreeD.RotationZ = 270;
                }
                // Extrusion depth is set on every pass, whether or not the rotation was changed,
                // and it equals the bevel depth.
                shapeRange[i].ThreeD.Z = rpx * 2 * (float)0.8;
            }
        }
        
        public void Button158_Click(object sender, RibbonControlEventArgs e)//选中矢量形状转换为顶点编辑
        {
            Selection selection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请先选中矢量形状");
                return;
            }
            ShapeRange shapeRange = selection.ShapeRange;
            if (selection.HasChildShapeRange)
            {
                shapeRange = selection.ChildShapeRange;
            }
            int rangeCount = shapeRange.Count;
            for (int i = 1; i <= rangeCount; i++)
            {
                Shape shapei = shapeRange[i];
                // Freeform shapes skip the insert-and-delete step. Other shapes get a node
                // inserted after node 1, which lands at index 2 and is deleted at once, so the
                // node count ends where it began.
                if (shapei.Type != MsoShapeType.msoFreeform)
                {
                    shapei.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);//造成这两句的原因是为将正方形变椭圆的顶点太少
                    shapei.Nodes.Delete(2);
                }
                // Each pass inserts one node, and a curve made a line loses its control points,
                // so the bound is the live node count; ii steps by 2 over the inserted node.
                for (int ii = 1; ii < shapei.Nodes.Count; ii = ii + 2)
                {
                    shapei.Nodes.SetSegmentType(ii, MsoSegmentType.msoSegmentLine);
                    shapei.Nodes.SetSegmentType(ii + 1, MsoSegmentType.msoSegmentLine);
                    // Points returns a two-dimensional array for the node; index [1,1] is its x
                    // and [1,2] is its y.
                    float iiPointx = shapei.Nodes[ii].Points[1, 1];
                    float iiPointy = shapei.Nodes[ii].Points[1, 2];
                    float iiiPointx = shapei.Nodes[ii + 1].Points[1, 1];
                    float iiiPointy = shapei.Nodes[ii + 1].Points[1, 2];
                    // The new node sits at the midpoint of the pair. Example: nodes at (0, 0) and
                    // (100, 40) give distances 50 and 20, so a corner node is inserted at (50,
                    // 20).
                    float distancex = (iiiPointx - iiPointx) / 2;
                    float distancey = (iiiPointy - iiPointy) / 2;
                    float newNodex = iiPointx + distancex;
                    float newNodey = iiPointy + distancey;
                    // Insert places the new node after index ii. The former node ii+1 therefore
                    // moves to ii+2 and becomes the start of the next pair.
                    shapei.Nodes.Insert(ii, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, newNodex, newNodey, 0, 0, 0, 0);
                }
            }
        }//改为转折顶点
        
    }
}
