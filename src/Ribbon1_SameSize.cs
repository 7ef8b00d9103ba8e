/*
 * Adds to the current selection every visible shape whose size exactly matches a reference shape.
 * Holding Ctrl compares width only, Shift compares height only, and no modifier requires both to
 * match. Ctrl is tested first, so Ctrl+Shift behaves like Ctrl. When the selection is inside a
 * group, the candidates are the items of the first selected group and the reference is the first
 * selected child. Otherwise the candidates are all shapes on the current slide and the reference
 * is the first selected shape.
 */
using System;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Speech.Synthesis;

namespace OneKeyTools10
{
    public partial class Ribbon1 : global::Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        public void Button95_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            // Only a shape selection goes on; a text selection, a slide selection or no selection
            // shows the hint message instead.
            if (selection.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
                MessageBox.Show("本功能可同时选中当前页面中与所选形状相同尺寸的形状");
            else
            {
                Microsoft.Office.Interop.PowerPoint.Slide currentpage = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
                Microsoft.Office.Interop.PowerPoint.ShapeRange shile = selection.ShapeRange;

                // Control.ModifierKeys reads the keys held at the moment the click is handled, so
                // the mode depends on what the user holds while clicking.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (selection.HasChildShapeRange)
                    {
                        var childShape = selection.ChildShapeRange[1];
                        // GroupItems is 1-based like other Office collections, so the loop runs
                        // from 1 to Count inclusive.
                        for (int i = 1; i <= shile[1].GroupItems.Count; i++)
                        {
                            var obj = shile[1].GroupItems[i];
                            // Widths are compared with exact float equality, so sizes that differ
                            // by a fraction of a point do not match. The reference child matches
                            // itself as well.
                            if (obj.Visible == Office.MsoTriState.msoTrue && obj.Width == childShape.Width)
                            {
                                // Passing msoFalse to Select adds the shape to the existing
                                // selection instead of replacing it, so the matches build up.
                                obj.Select(Office.MsoTriState.msoFalse);//确认幻灯片上等宽形状
                            }
                        }
                    }
                    else
                    {
                        var shape = shile[1];//形状
                        for (int i = 1; i <= currentpage.Shapes.Count; i++)//形状
                        {
                            var currentshape = currentpage.Shapes[i];
                            // Shapes whose Visible is not msoTrue are skipped. A group on the
                            // slide counts as one shape with its overall size.
                            if (currentshape.Visible == Office.MsoTriState.msoTrue && currentshape.Width == shape.Width)
                            {
                                currentshape.Select(Office.MsoTriState.msoFalse);//确认幻灯片上等宽形状
                            }
                        }
                    }
                }
                else if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    if (selection.HasChildShapeRange)
                    {
                        var childShape = selection.ChildShapeRange[1];
                        for (int i = 1; i <= shile[1].GroupItems.Count; i++)
                        {
                            var obj = shile[1].GroupItems[i];
                            // Same scan as the Ctrl case, but it compares heights and ignores
                            // widths.
                            if (obj.Visible == Office.MsoTriState.msoTrue && obj.Height == childShape.Height)
                            {
                                obj.Select(Office.MsoTriState.msoFalse);//确认幻灯片上等高形状
                            }
                        }
                    }
                    else
                    {
                        var shape = shile[1];//形状
                        for (int i = 1; i <= currentpage.Shapes.Count; i++)//形状
                        {
                            var currentshape = currentpage.Shapes[i];
                            if (currentshape.Visible == Office.MsoTriState.msoTrue && currentshape.Height == shape.Height)
                            {
                                currentshape.Select(Office.MsoTriState.msoFalse);//确认幻灯片上等高形状
                            }
                        }
                    }

                }
                else
                {
                    if (selection.HasChildShapeRange)
                    {
                        var childShape = selection.ChildShapeRange[1];
                        for (int i = 1; i <= shile[1].GroupItems.Count; i++)
                        {
                            var obj = shile[1].GroupItems[i];
                            // Both dimensions must match exactly here, so a shape with its width
                            // and height swapped does not count.
                            if (obj.Visible == Office.MsoTriState.msoTrue && obj.Height == childShape.Height && obj.Width == childShape.Width)
                            {
                                obj.Select(Office.MsoTriState.msoFalse);//确认幻灯片上等大形状
                            }
                        }
                    }
                    else
                    {
                        var shape = shile[1];//形状
                        for (int i = 1; i <= currentpage.Shapes.Count; i++)//形状
                        {
                            var currentshape = currentpage.Shapes[i];
                            if (currentshape.Visible == Office.MsoTriState.msoTrue && currentshape.Height == shape.Height && currentshape.Width == shape.Width)
                            {
                                currentshape.Select(Office.MsoTriState.msoFalse);//确认幻灯片上等大形状
                            }
                        }
                    }
                }
            }
        }
    }
}
