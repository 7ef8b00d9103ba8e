/*
 * Ribbon click handlers that work on PowerPoint's current selection or slide through COM interop.
 * One turns solid or gradient fills into a two-stop gradient that keeps the first colour and fades
 * to full transparency at the end; with Ctrl held it works on text fills instead. Another bends
 * each selected shape that is at least as wide as it is tall into a disc: it exports the shape as
 * a temporary PNG, maps its columns to angles and its rows to radii through GDI+ pointer access,
 * fills the gaps, and puts the result where the original was. Two more add to the selection each
 * visible shape, within the selected group or across the slide, that has the reference shape's
 * fill transparency or shape type. One more opens a ThreeD_Show window. The handlers keep no state
 * between clicks and need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System.Collections.Concurrent;
using System.Drawing;
using System.Timers;
using System.Security.Cryptography;
using System.Speech.Recognition;
using NAudio;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

namespace OneKeyTools10
{
    public partial class Ribbon1 : RibbonBase
    {
        /// <summary>
        /// Rebuilds each selected shape's fill as a fade. Solid fills become a gradient from the
        /// original colour to the same colour at transparency 1. Gradient fills are cut down to
        /// their lowest-positioned stop plus a fully transparent copy of it at position 1. Any
        /// other fill type is left untouched.
        /// </summary>
        public void Button140_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sdsel = this.app.ActiveWindow.Selection;
            // Only an empty selection is rejected here; any other selection type goes on to read
            // ShapeRange.
            if (sdsel.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请选择一个纯色或者渐变形状");
            }
            else
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shss = sdsel.ShapeRange;
                // When the selection is inside a group, only the selected children are processed,
                // not the whole group.
                if (sdsel.HasChildShapeRange)
                {
                    shss = sdsel.ChildShapeRange;
                }
                int countt = shss.Count;
                // ModifierKeys is read when the click happens. Holding Ctrl switches the target
                // from the shape fill to the fill of the text's font, and shapes without text are
                // then skipped.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    for (int i = 1; i <= countt; i++)
                    {
                        Shape stc = shss[i];
                        // A group is not handled as one fill. Each of its items is processed with
                        // the same rules as a single shape.
                        if (stc.Type == MsoShapeType.msoGroup)
                        {
                            for (int j = 1; j <= stc.GroupItems.Count; j++)
                            {
                                Shape grpstc = stc.GroupItems[j];
                                if (grpstc.HasTextFrame == MsoTriState.msoTrue)
                                {
                                    if (grpstc.TextFrame2.HasText == MsoTriState.msoTrue)
                                    {
                                        if (grpstc.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                                        {
                                            // Colour and transparency are read before
                                            // OneColorGradient runs, because that call replaces
                                            // the fill and its stops.
                                            int color = grpstc.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                                            float transparency = grpstc.TextFrame2.TextRange.Font.Fill.Transparency;
                                            // OneColorGradient leaves a two-stop gradient whose
                                            // stops are then overwritten. For example, text at RGB
                                            // blue with transparency 0.3 ends as blue at 0.3 on
                                            // stop 1, fading to blue at 1 (invisible) on stop 2.
                                            grpstc.TextFrame2.TextRange.Font.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal,1,1);
                                            grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB = color;
                                            grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[1].Transparency=transparency;
                                            grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[2].Color.RGB = color;
                                            grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[2].Transparency = 1;
                                        }

                                        else if (grpstc.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillGradient)
                                        {
                                            int stopCount = grpstc.TextFrame2.TextRange.Font.Fill.GradientStops.Count;
                                            if (stopCount > 2)
                                            {
                                                // Each row holds one stop. Column 0 is its original
                                                // 1-based index, 1 its position, 2 its RGB, 3 its
                                                // transparency and 4 its brightness. returnArray1
                                                // receives the same rows reordered by position.
                                                float[,] returnArray = new float[stopCount, 5];
                                                float[,] returnArray1 = new float[stopCount, 5];
                                                List<float> gradientPos = new List<float>();
                                                for (int kk = 1; kk <= stopCount; kk++)
                                                {
                                                    returnArray[kk - 1, 0] = kk;
                                                    returnArray[kk - 1, 1] = grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[kk].Position;
                                                    // Storing RGB in a float is exact, because RGB
                                                    // values never exceed 0xFFFFFF, which is below 2^24,
                                                    // the point where floats stop holding every integer.
                                                    returnArray[kk - 1, 2] = grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[kk].Color.RGB;
                                                    returnArray[kk - 1, 3] = grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[kk].Transparency;
                                                    returnArray[kk - 1, 4] = grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[kk].Color.Brightness;
                                                    gradientPos.Add(grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[kk].Position);
                                                }
                                                // Only the positions are sorted. The matching loop
                                                // below then finds the full row for each sorted
                                                // position.
                                                gradientPos.Sort();
                                                for (int mm = 0; mm < gradientPos.Count; mm++)
                                                {
                                                    // returnArray.Length / 5 is the number of rows,
                                                    // which equals stopCount.
                                                    for (int nn = 0; nn < returnArray.Length / 5; nn++)
                                                    {
                                                        // Positions are compared with exact float equality.
                                                        // Because of the break, the first matching row in
                                                        // the original order wins, so two stops at the same
                                                        // position both take that row.
                                                        if (returnArray[nn, 1] == gradientPos[mm])
                                                        {
                                                            returnArray1[mm, 0] = returnArray[nn, 0];
                                                            returnArray1[mm, 1] = returnArray[nn, 1];
                                                            returnArray1[mm, 2] = returnArray[nn, 2];
                                                            returnArray1[mm, 3] = returnArray[nn, 3];
                                                            returnArray1[mm, 4] = returnArray[nn, 4];
                                                            break;
                                                        }
                                                    }
                                                }
                                                // The stops are rewritten in ascending position
                                                // order. Stop 1 keeps its own lowest position and is
                                                // not moved to 0. For example, stops at 0.5 (A), 0.2
                                                // (B) and 1 (C) become B at 0.2, A at 0.5 and C at
                                                // 1.
                                                for (int a = 0; a < returnArray1.Length / 5; a++)
                                                {
                                                    grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[a + 1].Position = returnArray1[a, 1];
                                                    grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[a + 1].Color.RGB = (int)returnArray1[a, 2];
                                                    grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[a + 1].Transparency = returnArray1[a, 3];
                                                    grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[a + 1].Color.Brightness = returnArray1[a, 4];
                                                }
                                                // The last stop becomes the fade target: stop 1's
                                                // colour, at the far end (1), fully transparent. In
                                                // the example above, stop 3 becomes B at 1 with
                                                // transparency 1.
                                                grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[stopCount].Color.RGB = grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB;
                                                grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[stopCount].Position = 1f;
                                                grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[stopCount].Transparency=1;
                                                // Deletes run from the high index down, so the
                                                // indices still to be deleted do not shift. Stops 1
                                                // and stopCount survive, leaving two stops.
                                                for (int n = stopCount - 1; n >= 2; n--)
                                                {
                                                    grpstc.TextFrame2.TextRange.Font.Fill.GradientStops.Delete(n);
                                                }
                                            }
                                            else
                                            {
                                                // With two stops nothing is reordered, so stop 1 is
                                                // whichever stop the collection lists first, not
                                                // necessarily the one with the lower position. Stop
                                                // 2 takes its colour and is made fully transparent.
                                                grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[2].Color.RGB = grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB;
                                                grpstc.TextFrame2.TextRange.Font.Fill.GradientStops[2].Transparency = 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if(stc.HasTextFrame== MsoTriState.msoTrue)
                        {
                            // The same three cases apply to an ungrouped shape's text. Nothing
                            // happens when it has no text or its font fill is neither solid nor
                            // gradient.
                            if (stc.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                if (stc.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                                {
                                    // Read before the fill is replaced, as in the group branch.
                                    int color = stc.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                                    float transparency = stc.TextFrame2.TextRange.Font.Fill.Transparency;
                                    stc.TextFrame2.TextRange.Font.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);
                                    stc.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB = color;
                                    stc.TextFrame2.TextRange.Font.Fill.GradientStops[1].Transparency = transparency;
                                    stc.TextFrame2.TextRange.Font.Fill.GradientStops[2].Color.RGB = color;
                                    stc.TextFrame2.TextRange.Font.Fill.GradientStops[2].Transparency = 1f;
                                }
                                else if (stc.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillGradient)
                                {
                                    int stopCount = stc.TextFrame2.TextRange.Font.Fill.GradientStops.Count;
                                    // Same collapse as for group items: the position-sorted
                                    // stops are written back first. Stop 1 is then the
                                    // lowest-positioned colour.
                                    if (stopCount>2)
                                    {
                                        float[,] returnArray = new float[stopCount, 5];
                                        float[,] returnArray1 = new float[stopCount, 5];
                                        List<float> gradientPos = new List<float>();
                                        for (int kk = 1; kk <= stopCount; kk++)
                                        {
                                            returnArray[kk - 1, 0] = kk;
                                            returnArray[kk - 1, 1] = stc.TextFrame2.TextRange.Font.Fill.GradientStops[kk].Position;
                                            returnArray[kk - 1, 2] = stc.TextFrame2.TextRange.Font.Fill.GradientStops[kk].Color.RGB;
                                            returnArray[kk - 1, 3] = stc.TextFrame2.TextRange.Font.Fill.GradientStops[kk].Transparency;
                                            returnArray[kk - 1, 4] = stc.TextFrame2.TextRange.Font.Fill.GradientStops[kk].Color.Brightness;
                                            gradientPos.Add(stc.TextFrame2.TextRange.Font.Fill.GradientStops[kk].Position);
                                        }
                                        gradientPos.Sort();
                                        for (int mm = 0; mm < gradientPos.Count; mm++)
                                        {
                                            for (int nn = 0; nn < returnArray.Length / 5; nn++)
                                            {
                                                if (returnArray[nn, 1] == gradientPos[mm])
                                                {
                                                    returnArray1[mm, 0] = returnArray[nn, 0];
                                                    returnArray1[mm, 1] = returnArray[nn, 1];
                                                    returnArray1[mm, 2] = returnArray[nn, 2];
                                                    returnArray1[mm, 3] = returnArray[nn, 3];
                                                    returnArray1[mm, 4] = returnArray[nn, 4];
                                                    break;
                                                }
                                            }
                                        }
                                        for (int a = 0; a < returnArray1.Length / 5; a++)
                                        {
                                            stc.TextFrame2.TextRange.Font.Fill.GradientStops[a + 1].Position = returnArray1[a, 1];
                                            stc.TextFrame2.TextRange.Font.Fill.GradientStops[a + 1].Color.RGB = (int)returnArray1[a, 2];
                                            stc.TextFrame2.TextRange.Font.Fill.GradientStops[a + 1].Transparency = returnArray1[a, 3];
                                            stc.TextFrame2.TextRange.Font.Fill.GradientStops[a + 1].Color.Brightness = returnArray1[a, 4];
                                        }
                                        stc.TextFrame2.TextRange.Font.Fill.GradientStops[stopCount].Color.RGB = stc.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB;
                                        stc.TextFrame2.TextRange.Font.Fill.GradientStops[stopCount].Position = 1f;
                                        stc.TextFrame2.TextRange.Font.Fill.GradientStops[stopCount].Transparency = 1f;
                                        for (int n = stopCount - 1; n >= 2; n--)
                                        {
                                            stc.TextFrame2.TextRange.Font.Fill.GradientStops.Delete(n);
                                        }
                                    }
                                    else
                                    {
                                        stc.TextFrame2.TextRange.Font.Fill.GradientStops[2].Color.RGB = stc.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB;
                                        stc.TextFrame2.TextRange.Font.Fill.GradientStops[2].Transparency = 1;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without Ctrl, the shape fill itself is rewritten. The per-item logic matches
                    // the text-fill branch, with shape.Fill in place of the font fill.
                    for (int i = 1; i <= countt; i++)
                    {
                        Shape stc = shss[i];
                        if (stc.Type == MsoShapeType.msoGroup)
                        {
                            for (int j = 1; j <= stc.GroupItems.Count; j++)
                            {
                                Shape grpstc = stc.GroupItems[j];
                                // Group items are not checked for a text frame here. Only their
                                // fill type decides the case.
                                if (grpstc.Fill.Type == MsoFillType.msoFillSolid)
                                {
                                    int color = grpstc.Fill.ForeColor.RGB;
                                    float transparency = grpstc.Fill.Transparency;
                                    grpstc.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal,1,1);
                                    grpstc.Fill.GradientStops[1].Color.RGB = color;
                                    grpstc.Fill.GradientStops[1].Transparency = transparency;
                                    grpstc.Fill.GradientStops[2].Color.RGB = color;
                                    grpstc.Fill.GradientStops[2].Transparency = 1f;
                                }
                                else if (grpstc.Fill.Type == MsoFillType.msoFillGradient)
                                {
                                    // Stops beyond two are collapsed with the same sort-and-delete
                                    // sequence as in the text branches.
                                    int stopCount = grpstc.Fill.GradientStops.Count;
                                    if (stopCount > 2)
                                    {
                                        float[,] returnArray = new float[stopCount, 5];
                                        float[,] returnArray1 = new float[stopCount, 5];
                                        List<float> gradientPos = new List<float>();
                                        for (int kk = 1; kk <= stopCount; kk++)
                                        {
                                            returnArray[kk - 1, 0] = kk;
                                            returnArray[kk - 1, 1] = grpstc.Fill.GradientStops[kk].Position;
                                            returnArray[kk - 1, 2] = grpstc.Fill.GradientStops[kk].Color.RGB;
                                            returnArray[kk - 1, 3] = grpstc.Fill.GradientStops[kk].Transparency;
                                            returnArray[kk - 1, 4] = grpstc.Fill.GradientStops[kk].Color.Brightness;
                                            gradientPos.Add(grpstc.Fill.GradientStops[kk].Position);
                                        }
                                        gradientPos.Sort();
                                        for (int mm = 0; mm < gradientPos.Count; mm++)
                                        {
                                            for (int nn = 0; nn < returnArray.Length / 5; nn++)
                                            {
                                                if (returnArray[nn, 1] == gradientPos[mm])
                                                {
                                                    returnArray1[mm, 0] = returnArray[nn, 0];
                                                    returnArray1[mm, 1] = returnArray[nn, 1];
                                                    returnArray1[mm, 2] = returnArray[nn, 2];
                                                    returnArray1[mm, 3] = returnArray[nn, 3];
                                                    returnArray1[mm, 4] = returnArray[nn, 4];
                                                    break;
                                                }
                                            }
                                        }
                                        for (int a = 0; a < returnArray1.Length / 5; a++)
                                        {
                                            grpstc.Fill.GradientStops[a + 1].Position = returnArray1[a, 1];
                                            grpstc.Fill.GradientStops[a + 1].Color.RGB = (int)returnArray1[a, 2];
                                            grpstc.Fill.GradientStops[a + 1].Transparency = returnArray1[a, 3];
                                            grpstc.Fill.GradientStops[a + 1].Color.Brightness = returnArray1[a, 4];
                                        }
                                        // After the sorted write-back, the last stop is
                                        // overwritten as the transparent end. The deletes below
                                        // then remove every stop between the first and the last.
                                        grpstc.Fill.GradientStops[stopCount].Color.RGB = grpstc.Fill.GradientStops[1].Color.RGB;
                                        grpstc.Fill.GradientStops[stopCount].Position = 1f;
                                        grpstc.Fill.GradientStops[stopCount].Transparency = 1f;
                                        for (int n = stopCount - 1; n >= 2; n--)
                                        {
                                            grpstc.Fill.GradientStops.Delete(n);
                                        }
                                    }
                                    else
                                    {
                                        grpstc.Fill.GradientStops[2].Color.RGB = grpstc.Fill.GradientStops[1].Color.RGB;
                                        grpstc.Fill.GradientStops[2].Transparency = 1f;
                                    }
                                }
                            }
                        }
                        else if (stc.Fill.Type == MsoFillType.msoFillSolid)
                        {
                            // A solid fill keeps its colour and starting transparency and gains a
                            // fully transparent end stop.
                            int color = stc.Fill.ForeColor.RGB;
                            float transparency = stc.Fill.Transparency;
                            stc.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);
                            stc.Fill.GradientStops[1].Color.RGB = color;
                            stc.Fill.GradientStops[1].Transparency = transparency;
                            stc.Fill.GradientStops[2].Color.RGB = color;
                            stc.Fill.GradientStops[2].Transparency = 1f;
                        }
                        else if (stc.Fill.Type == MsoFillType.msoFillGradient)
                        {
                            // The count check comes before stopCount is captured, so the two-stop
                            // case below never builds the arrays.
                            if (stc.Fill.GradientStops.Count > 2)
                            {
                                int stopCount = stc.Fill.GradientStops.Count;
                                float[,] returnArray = new float[stopCount, 5];
                                float[,] returnArray1 = new float[stopCount, 5];
                                List<float> gradientPos = new List<float>();
                                for (int kk = 1; kk <= stopCount; kk++)
                                {
                                    returnArray[kk - 1, 0] = kk;
                                    returnArray[kk - 1, 1] = stc.Fill.GradientStops[kk].Position;
                                    returnArray[kk - 1, 2] = stc.Fill.GradientStops[kk].Color.RGB;
                                    returnArray[kk - 1, 3] = stc.Fill.GradientStops[kk].Transparency;
                                    returnArray[kk - 1, 4] = stc.Fill.GradientStops[kk].Color.Brightness;
                                    gradientPos.Add(stc.Fill.GradientStops[kk].Position);
                                }
                                gradientPos.Sort();
                                for (int mm = 0; mm < gradientPos.Count; mm++)
                                {
                                    for (int nn = 0; nn < returnArray.Length / 5; nn++)
                                    {
                                        if (returnArray[nn, 1] == gradientPos[mm])
                                        {
                                            returnArray1[mm, 0] = returnArray[nn, 0];
                                            returnArray1[mm, 1] = returnArray[nn, 1];
                                            returnArray1[mm, 2] = returnArray[nn, 2];
                                            returnArray1[mm, 3] = returnArray[nn, 3];
                                            returnArray1[mm, 4] = returnArray[nn, 4];
                                            break;
                                        }
                                    }
                                }
                                for (int a = 0; a < returnArray1.Length / 5; a++)
                                {
                                    // Sorted rows go back into stops 1 to stopCount in order, so
                                    // stop 1 ends up as the lowest-positioned colour.
                                    stc.Fill.GradientStops[a + 1].Position = returnArray1[a, 1];
                                    stc.Fill.GradientStops[a + 1].Color.RGB = (int)returnArray1[a, 2];
                                    stc.Fill.GradientStops[a + 1].Transparency = returnArray1[a, 3];
                                    stc.Fill.GradientStops[a + 1].Color.Brightness = returnArray1[a, 4];
                                }
                                stc.Fill.GradientStops[stopCount].Color.RGB = stc.Fill.GradientStops[1].Color.RGB;
                                stc.Fill.GradientStops[stopCount].Position = 1f;
                                stc.Fill.GradientStops[stopCount].Transparency = 1f;
                                // Deleting from stopCount-1 down to 2 leaves exactly the first and
                                // last stops.
                                for (int a = stopCount - 1; a >= 2; a--)
                                {
                                    stc.Fill.GradientStops.Delete(a);
                                }
                            }
                            else
                            {
                                // A two-stop gradient only has its second stop recoloured to match
                                // the first and made transparent. Positions are not changed.
                                stc.Fill.GradientStops[2].Color.RGB = stc.Fill.GradientStops[1].Color.RGB;
                                stc.Fill.GradientStops[2].Transparency = 1;
                            }
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Turns each selected shape into a square picture of a disc. Image column x maps to angle
        /// x/width*360+90 degrees, and image row y maps to distance y from the centre, so the top
        /// row collapses into the centre point and the bottom row forms the rim. The result
        /// replaces the original shape.
        /// </summary>
        public void Button141_Click(object sender, RibbonControlEventArgs e)
        {
            Selection shsel = this.app.ActiveWindow.Selection;
            // Only an empty selection is rejected; the loop then reads ShapeRange directly.
            if (shsel.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请先选中一张图片");
            }
            else
            {

                // The new picture is added to the slide shown in the active window.
                Slide sld = app.ActiveWindow.View.Slide;
                string tempFolder = System.IO.Path.GetTempPath();
                // The shapes are listed first, because each one is deleted inside the loop.
                var shins = shsel.ShapeRange.Cast<Shape>().ToList();
                for (int i = 0,iLen= shins.Count; i < iLen; i++)
                {
                    Shape shp = shins[i];
                    shp.Copy();
                    // A PNG copy is pasted only to measure the rendered shape. Its width and
                    // height decide whether the shape is accepted and how large the new picture
                    // is, and it is deleted in both branches.
                    Shape sstore = sld.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                    // The check is width >= height, so a square shape is also accepted.
                    if (sstore.Width >= sstore.Height)
                    {
                        // Temporary files are written to the temporary folder.
                        shp.Export(tempFolder + "xshape.png", Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, Microsoft.Office.Interop.PowerPoint.PpExportMode.ppRelativeToSlide);
                        // A Bitmap built from a file path keeps that file open until it is
                        // disposed. That is why xxbmp is disposed before the temporary file is
                        // deleted.
                        Bitmap xxbmp = new Bitmap(tempFolder + "xshape.png");
                        int width=xxbmp.Width;
                        int height=xxbmp.Height;
                        // The canvas is a square with a side of twice the image height, so the
                        // longest radius (height-1) fits. For example, a height of 100 gives a
                        // 200x200 canvas with its centre at 99.5, 99.5.
                        Bitmap temybmp = new Bitmap(height*2, height*2);
                        double centerX = (temybmp.Width - 1) / 2.0;
                        double centerY = (temybmp.Height - 1) / 2.0;
                        double degreeToRadian = Math.PI / 180.0;
                        // Both bitmaps are locked as 32bpp ARGB, so each pixel is 4 bytes in B, G,
                        // R, A order, and byte 3 is alpha.
                        System.Drawing.Imaging.BitmapData xxbd = xxbmp.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        System.Drawing.Imaging.BitmapData temybd = temybmp.LockBits(new Rectangle(0, 0, temybmp.Width, temybmp.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        unsafe
                        {
                            // ptrdata stays at the start of the source, while xxdata walks through
                            // it. temycca stays at the start of the canvas, and temydata is
                            // recomputed for each target pixel.
                            byte* ptrdata = (byte*)(void*)xxbd.Scan0;
                            byte* xxdata = (byte*)(void*)xxbd.Scan0;
                            byte* temydata = (byte*)(void*)temybd.Scan0;
                            byte* temycca = (byte*)(void*)temybd.Scan0;
                            // A 32bpp row is width*4 bytes, so Stride equals width*4 here, and
                            // offsetin works out to exactly one row of bytes. The same holds for
                            // offsetout on the canvas.
                            var offsetin = xxbd.Stride * 2 - width * 4;//偏移两个点
                            var offsetout = temybd.Stride * 2 - temybmp.Width * 4;//偏移两个点
                            // The source is walked column by column, top to bottom, so that each
                            // column traces one ray out from the centre.
                            for (int column = 0; column < width; column++)
                            {
                                for (int row = 0; row < height; row++)
                                {
                                    // Column column maps to an angle from 90° through 450°, so the
                                    // left edge of the image starts at the top of the ring. For
                                    // example, column = width/2 gives 270°.
                                    double angle = ((double)column / width * 360 + 90) * degreeToRadian;
                                    // Row row is the distance from the centre. The Y axis is
                                    // subtracted because bitmap rows grow downward.
                                    double exactX = centerX + row * Math.Cos(angle);
                                    double exactY = centerY - row * Math.Sin(angle);
                                    // Truncation acts as floor here, because exactX and exactY
                                    // never drop below 0.5. With height 100, row 99 at 90° gives
                                    // exactY = 99.5 - 99 = 0.5.
                                    int  pixelX = (int)(exactX);
                                    int pixelY = (int)(exactY);
                                    temydata = temycca + pixelX * 4 + pixelY * offsetout;
                                    *temydata = *xxdata;
                                    temydata[1] = xxdata[1];
                                    temydata[2] = xxdata[2];
                                    temydata[3] = xxdata[3];
                                    // A fractional coordinate also paints the pixel to the right.
                                    // Because pixelX is already incremented, the next step paints
                                    // below that one, making a diagonal neighbour. The furthest
                                    // index reached is 2*height-1, still inside the canvas.
                                    if (pixelX < exactX)
                                    {
                                        pixelX++;
                                        temydata = temycca + pixelX * 4 + pixelY * offsetout;
                                        *temydata = *xxdata;
                                        temydata[1] = xxdata[1];
                                        temydata[2] = xxdata[2];
                                        temydata[3] = xxdata[3];
                                    }
                                    if (pixelY < exactY)
                                    {
                                        pixelY++;
                                        temydata = temycca + pixelX * 4 + pixelY * offsetout;
                                        *temydata = *xxdata;
                                        temydata[1] = xxdata[1];
                                        temydata[2] = xxdata[2];
                                        temydata[3] = xxdata[3];
                                    }
                                    // Steps one row down in the same source column.
                                    xxdata += offsetin;
                                }
                                // Returns to the top of the next column. The row-wise advance
                                // above cannot reach it.
                                xxdata = ptrdata + 4 * (column + 1);
                            }
                        }
                        // The source is unlocked and disposed before the second pass, which
                        // touches only the canvas.
                        xxbmp.UnlockBits(xxbd);
                        xxbmp.Dispose();
                        unsafe
                        {
                            // The second pass fills canvas pixels inside the disc that the mapping
                            // left fully transparent, mostly gaps between rays far from the
                            // centre.
                            byte* coldata = (byte*)(void*)temybd.Scan0;
                            byte* temydata = (byte*)(void*)temybd.Scan0;
                            byte* neardata = (byte*)(void*)temybd.Scan0;
                            byte* temycca = (byte*)(void*)temybd.Scan0;
                            var offsetout = temybd.Stride * 2 - temybmp.Width * 4;
                            // radius is roughly the radius in pixels, and radiusSquared is the squared radius
                            // (height²/4 of the square canvas). Only points within that circle are
                            // filled.
                            int radius = (temybmp.Width + 1) / 2 - 1;
                            int radiusSquared = temybmp.Height * temybmp.Height / 4;
                            // Each of the four loop pairs covers one quadrant around the centre.
                            // Keeping ggg and hhh below radius keeps every neighbour read inside
                            // the canvas. With height 100, the centre pixel is 99, the targets run
                            // from 1 to 197, and the neighbours from 0 to 198.
                            for (int ggg = 0; ggg < radius; ggg++)
                            {
                                for (int hhh = 0; hhh < radius; hhh++)
                                {
                                    if (ggg * ggg + hhh * hhh <= radiusSquared)
                                    {
                                        int ccnn = (int)centerX - ggg;
                                        int ccmm = (int)centerY - hhh;
                                        coldata = temycca + ccnn * 4 + ccmm * offsetout;
                                        // Only pixels with alpha 0 are filled. Pixels painted by
                                        // the mapping are kept.
                                        if (coldata[3] == 0)
                                        {
                                            temydata = temycca + (ccnn+1) * 4 + (ccmm-1) * offsetout;
                                            neardata = temycca + (ccnn-1) * 4 + (ccmm+1) * offsetout;
                                            *coldata = (byte)(*temydata * 0.9 + *neardata * 0.1);
                                            coldata[1] = (byte)(temydata[1] * 0.9 + neardata[1] * 0.1);
                                            coldata[2] = (byte)(temydata[2] * 0.9 + neardata[2] * 0.1);
                                            coldata[3] = (byte)(temydata[3] * 0.9 + neardata[3] * 0.1);
                                        }
                                    }
                                }
                            }
                            // Lower-left quadrant. The fill mixes the lower-right neighbour (0.9)
                            // with the upper-left one (0.1).
                            for (int ggg = 0; ggg < radius; ggg++)
                            {
                                for (int hhh = 0; hhh < radius; hhh++)
                                {
                                    if (ggg * ggg + hhh * hhh <= radiusSquared)
                                    {
                                        int ccnn = (int)centerX - ggg;
                                        int ccmm = (int)centerY + hhh;
                                        coldata = temycca + ccnn * 4 + ccmm * offsetout;
                                        if (coldata[3] == 0)
                                        {
                                            temydata = temycca + (ccnn+1) * 4 + (ccmm+1) * offsetout;
                                            neardata = temycca + (ccnn-1) * 4 + (ccmm-1) * offsetout;
                                            *coldata = (byte)(*temydata * 0.9 + *neardata * 0.1);
                                            coldata[1] = (byte)(temydata[1] * 0.9 + neardata[1] * 0.1);
                                            coldata[2] = (byte)(temydata[2] * 0.9 + neardata[2] * 0.1);
                                            coldata[3] = (byte)(temydata[3] * 0.9 + neardata[3] * 0.1);
                                        }
                                    }
                                }
                            }
                            // Upper-right quadrant. The fill mixes the upper-left neighbour (0.9)
                            // with the lower-right one (0.1).
                            for (int ggg = 0; ggg < radius; ggg++)
                            {
                                for (int hhh = 0; hhh < radius; hhh++)
                                {
                                    if (ggg * ggg + hhh * hhh <= radiusSquared)
                                    {
                                        int ccnn = (int)centerX + ggg;
                                        int ccmm = (int)centerY - hhh;
                                        coldata = temycca + ccnn * 4 + ccmm * offsetout;
                                        if (coldata[3] == 0)
                                        {
                                            temydata = temycca + (ccnn-1) * 4 + (ccmm-1) * offsetout;
                                            neardata = temycca + (ccnn + 1) * 4 + (ccmm + 1) * offsetout;
                                            *coldata = (byte)(*temydata * 0.9 + *neardata * 0.1);
                                            coldata[1] = (byte)(temydata[1] * 0.9 + neardata[1] * 0.1);
                                            coldata[2] = (byte)(temydata[2] * 0.9 + neardata[2] * 0.1);
                                            coldata[3] = (byte)(temydata[3] * 0.9 + neardata[3] * 0.1);
                                        }
                                    }
                                }
                            }
                            // Lower-right quadrant. The fill mixes the lower-left neighbour (0.9)
                            // with the upper-right one (0.1).
                            for (int ggg = 0; ggg < radius; ggg++)
                            {
                                for (int hhh = 0; hhh < radius; hhh++)
                                {
                                    if (ggg * ggg + hhh * hhh <= radiusSquared)
                                    {
                                        int ccnn = (int)centerX + ggg;
                                        int ccmm = (int)centerY + hhh;
                                        coldata = temycca + ccnn * 4 + ccmm * offsetout;
                                        if (coldata[3] == 0)
                                        {
                                            temydata = temycca + (ccnn-1) * 4 + (ccmm+1) * offsetout;
                                            neardata = temycca + (ccnn + 1) * 4 + (ccmm -1) * offsetout;
                                            *coldata = (byte)(*temydata * 0.9 + *neardata * 0.1);
                                            coldata[1] = (byte)(temydata[1] * 0.9 + neardata[1] * 0.1);
                                            coldata[2] = (byte)(temydata[2] * 0.9 + neardata[2] * 0.1);
                                            coldata[3] = (byte)(temydata[3] * 0.9 + neardata[3] * 0.1);
                                        }
                                    }
                                }
                            }
                        }
                        // The canvas must be unlocked before Save can encode it.
                        temybmp.UnlockBits(temybd);
                        temybmp.Save(tempFolder + "xshape2.png");
                        temybmp.Dispose();
                        // The disc keeps the original's Left and is centred on its vertical
                        // midpoint, with a side equal to the pasted copy's height. For example,
                        // Top 100, Height 60 and a copy 60 high give a 60x60 picture at Top 100.
                        Shape sth = sld.Shapes.AddPicture(tempFolder + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, shp.Left, shp.Top + shp.Height / 2 - sstore.Height / 2, sstore.Height, sstore.Height);
                        sstore.Delete();
                        System.IO.File.Delete(tempFolder + "xshape.png");
                        System.IO.File.Delete(tempFolder + "xshape2.png");
                        // The original shape is deleted only after the new picture exists. Select
                        // with msoTrue replaces the selection, so after the loop only the last new
                        // picture is selected.
                        shp.Delete();
                        sth.Select(MsoTriState.msoTrue);
                    }
                    else
                    {
                        // The pasted copy is removed before the message, so a rejected shape
                        // leaves the slide as it was, and the loop goes on to the next shape.
                        sstore.Delete();
                        MessageBox.Show("仅支持宽度大于高度的图片,可将图片旋转90°后再来尝试");
                    }
                }
            }
        }

        /// <summary>
        /// Creates a ThreeD_Show window and shows it modelessly, so Show returns at once, then
        /// disables button142. Nothing in this method re-enables the button.
        /// </summary>
        public void Button142_Click(object sender, RibbonControlEventArgs e)
        {

            ThreeD_Show frm1 = null;
            if (frm1==null || frm1.IsDisposed)
            {
                frm1 = new ThreeD_Show();
                frm1.Show();
                button142.Enabled = false;
            }
        }






        /// <summary>
        /// Adds to the current selection each visible shape whose fill transparency equals that of
        /// the first selected shape. It searches the selected group's items when the selection is
        /// inside a group, and the slide's top-level shapes otherwise.
        /// </summary>
        public void Button146_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sdsel = this.app.ActiveWindow.Selection;
            // Anything other than a shape selection only shows a message describing the feature.
            if (sdsel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("本功能可同时选中当前页面中与所选形状相同填充透明度的形状");
            }
            else
            {
                Slide sld = app.ActiveWindow.View.Slide;
                Microsoft.Office.Interop.PowerPoint.ShapeRange shss = sdsel.ShapeRange;
                if (sdsel.HasChildShapeRange)
                {
                    // Inside a group, the first selected child is the reference, and the
                    // candidates are the items of the first shape in ShapeRange.
                    Shape wwx = sdsel.ChildShapeRange[1];
                    // The reference must have a solid, textured or picture fill. Any other fill
                    // type shows the "no transparency" message instead.
                    if (wwx.Fill.Type == MsoFillType.msoFillSolid || wwx.Fill.Type == MsoFillType.msoFillTextured|| wwx.Fill.Type == MsoFillType.msoFillPicture)
                    {
                        for (int j = 1; j <= shss[1].GroupItems.Count; j++)
                        {
                            Shape wwxgrp = shss[1].GroupItems[j];
                            // Hidden shapes are never added.
                            if (wwxgrp.Visible == MsoTriState.msoTrue)
                            {
                                // Candidates qualify by a solid or textured fill, or by being
                                // picture shapes. This test differs from the reference test, which
                                // checks for a picture fill.
                                if (wwxgrp.Fill.Type == MsoFillType.msoFillSolid || wwxgrp.Fill.Type == MsoFillType.msoFillTextured|| wwxgrp.Type==MsoShapeType.msoPicture)
                                {
                                    // The comparison is exact float equality, so only
                                    // transparencies stored as identical values match.
                                    if (wwxgrp.Fill.Transparency == wwx.Fill.Transparency)
                                    {
                                        // Select with msoFalse adds to the selection instead of
                                        // replacing it, so the reference stays selected and the
                                        // matches accumulate.
                                        wwxgrp.Select(MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("所选形状没有透明度");
                    }

                }
                else
                {
                    // Outside a group, the reference is the first selected shape, and only the
                    // slide's top-level shapes are scanned; items inside groups are not examined.
                    Shape wwx = shss[1];
                    if (wwx.Fill.Type == MsoFillType.msoFillSolid || wwx.Fill.Type == MsoFillType.msoFillTextured || wwx.Fill.Type == MsoFillType.msoFillPicture)
                    {
                        for (int j = 1; j <= sld.Shapes.Count; j++)
                        {
                            Shape wwxgrp = sld.Shapes[j];
                            if (wwxgrp.Visible == MsoTriState.msoTrue)
                            {
                                if (wwxgrp.Fill.Type == MsoFillType.msoFillSolid || wwxgrp.Fill.Type == MsoFillType.msoFillTextured || wwxgrp.Type == MsoShapeType.msoPicture)
                                {
                                    if (wwxgrp.Fill.Transparency == wwx.Fill.Transparency)
                                    {
                                        wwxgrp.Select(MsoTriState.msoFalse);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("所选形状没有透明度");
                    }
                }
            }
        }

        /// <summary>
        /// Adds to the selection each visible shape whose Shape.Type (for example picture, auto
        /// shape or group) equals that of the first selected shape. It uses the same group-or-slide
        /// scope as Button146_Click.
        /// </summary>
        public void Button147_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sdsel = this.app.ActiveWindow.Selection;
            if (sdsel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("本功能可同时选中当前页面中与所选形状相同类型的形状");
            }
            else
            {
                Slide sld = app.ActiveWindow.View.Slide;
                Microsoft.Office.Interop.PowerPoint.ShapeRange shss = sdsel.ShapeRange;
                if (sdsel.HasChildShapeRange)
                {
                    // Inside a group, the first selected child is the reference, and only the
                    // items of the first shape in ShapeRange are compared.
                    Shape wwx = sdsel.ChildShapeRange[1];
                    for (int j = 1; j <= shss[1].GroupItems.Count; j++)
                    {
                        Shape wwxgrp = shss[1].GroupItems[j];
                        if (wwxgrp.Visible == MsoTriState.msoTrue)
                        {
                            if (wwxgrp.Type ==  wwx.Type)
                            {
                                // msoFalse extends the existing selection, so the reference and
                                // earlier matches stay selected.
                                wwxgrp.Select(MsoTriState.msoFalse);
                            }
                        }
                    }
                }
                else
                {
                    // Outside a group, only the slide's top-level shapes are compared; a group
                    // counts as one shape of type group.
                    Shape wwx = shss[1];
                    for (int j = 1; j <= sld.Shapes.Count; j++)
                    {
                        Shape wwxgrp = sld.Shapes[j];
                        if (wwxgrp.Visible == MsoTriState.msoTrue)
                        {
                            if (wwxgrp.Type == wwx.Type)
                            {
                                wwxgrp.Select(MsoTriState.msoFalse);
                            }
                        }
                    }
                }
            }
        }
    }
}
