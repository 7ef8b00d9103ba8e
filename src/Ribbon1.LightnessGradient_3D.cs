/*
 * Sets lightness gradients and 3D formats on the current PowerPoint selection, one ribbon button
 * per handler. Button42_Click reads the colors of the first and last character or shape and
 * unpacks them through pb.Rgb2Hsl. It then writes lightness values stepped between the two ends
 * back through pb.Hsl2Rgb to the later items, keeping the first item's hue and saturation.
 * Button47_Click clears 3D settings, and Button48_Click and Button49_Click add bevels sized from
 * half of each shape's shorter side plus a default perspective camera. Button50_Click turns three
 * or six shapes into the faces of a box by resizing, rotating and pushing them out in depth. Each
 * handler reads app.ActiveWindow.Selection afresh and keeps no state between clicks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.PowerPoint;
using NAudio.Wave;//音频播放器支持

namespace OneKeyTools10
{
    public partial class Ribbon1 : RibbonBase
    {
        #region ====字符串渐变色====
        //依次为：首字颜色、尾字颜色
        public void Button42_Click(object sender, RibbonControlEventArgs e)//字符串渐变色
        {
            // The selection is read once for the type checks, while the shape branches below
            // re-read ShapeRange from the window and swap in ChildShapeRange when shapes inside a
            // group are picked.
            Selection s = app.ActiveWindow.Selection; //获取选区  

            if (s.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("支持的情形有："+ Environment.NewLine + "1.选中至少3个纯色形状，且第1个形状不能是组合" + Environment.NewLine +  "2.只选中一个组合，且组合内有三个形状" + Environment.NewLine + "3.选中一个组合内三个以上形状" + Environment.NewLine + "4.选中文字");
            }
            else if ((s.Type == PpSelectionType.ppSelectionShapes && s.ShapeRange.Count == 1 && s.ShapeRange.HasTextFrame == MsoTriState.msoTrue && s.ShapeRange.TextFrame.HasText == MsoTriState.msoTrue) || s.Type == PpSelectionType.ppSelectionText )
            {
                // Text branch, taken for a text selection or for a single selected shape whose
                // text frame holds text.
                TextRange t = s.TextRange;
                // Count() is the LINQ count of the chars in Text, so every char, spaces and line
                // breaks included, is one step of the gradient and one position for Characters
                // below.
                int intdl = t.Text.Count();
                // A single character has no luminance to step towards, so it is left as it is.
                if (intdl < 2) return;
                // The gradient ends are the colors of the first and last characters, and
                // Characters(i, -1) addresses position i (1-based) the same way for reading here
                // and for writing in the loops.
                int colorfore = t.Characters(1, -1).Font.Color.RGB;
                int colorback = t.Characters(intdl, -1).Font.Color.RGB;

                // The RGB value keeps red in the low byte, green in the next byte and blue in the
                // third, so dividing by 256 and taking modulo 256 peels them off; for example
                // 0x3366CC gives red 204, green 102 and blue 51.
                int redfore = colorfore % 256;
                int greenfore = (colorfore / 256) % 256;
                int bluefore = (colorfore / 256 / 256) % 256;

                int redback = colorback % 256;
                int greenback = (colorback / 256) % 256;
                int blueback = (colorback / 256 / 256) % 256;


                // The packed results of pb.Rgb2Hsl are taken apart the same way (low, middle and
                // third byte), which are read here as hue, saturation and lightness.
                int hslfore = pb.Rgb2Hsl(redfore, greenfore, bluefore);
                int hslback = pb.Rgb2Hsl(redback, greenback, blueback);

                // Only the first item's hue and saturation are used when writing, so every
                // recolored item shares them and only lightness varies along the gradient.
                int hueRgb = hslfore % 256;
                int satRgb = (hslfore / 256) % 256;
                int lumRgbfore = (hslfore / 256 / 256) % 256;

                int hueRgbb = hslback % 256;
                int satRgbb = (hslback / 256) % 256;
                int lumRgbback = (hslback / 256 / 256) % 256;

                // If the last item is not at least 3 lighter than the first (equal or darker
                // included), the target becomes the first lightness plus 128, so from here on the
                // gap is at least 3 and positive; for example, first 100 and last 90 gives a
                // target of 228.
                if (lumRgbback - lumRgbfore < 3)
                {
                    lumRgbback = lumRgbfore + 128;
                }

                // An even spread needs a gap of at least count - 1. Otherwise the integer step
                // computed below would be 0 and every item would get the first item's luminance.
                if (Math.Abs(lumRgbback - lumRgbfore) >= intdl - 1)
                {

                    // Integer step, so truncation can leave the last item short of the target.
                    // With first 60, target 180 and 5 chars the step is 30, giving 90, 120, 150
                    // and 180. With 8 chars the step is 120/7 = 17, and the last char gets 60 +
                    // 7·17 = 179.
                    int jiange = (lumRgbback - lumRgbfore) / (intdl - 1);
                    // The loop starts at 2, so the first character keeps its own color, and the
                    // last character is overwritten with the computed end value rather than kept.
                    for (int i = 2; i <= intdl; i++)
                    {
                        int lum = lumRgbfore + (i - 1) * jiange;
                        //lum可为0~240
                        int rgb = pb.Hsl2Rgb(hueRgb, satRgb, lum);
                        t.Characters(i, -1).Font.Color.RGB = rgb;//使用第i个形状的第一种颜色
                    }
                }
                else
                {
                    // The gap is smaller than count − 1 here, so offsets are taken modulo the gap.
                    // While i ≤ gap + 1 the offset is i mod gap, and after that it is (i − 1) mod
                    // gap. With gap 3 and 6 chars, chars 2 to 6 get offsets 2, 0, 1, 1, 2, so
                    // values repeat inside the gap instead of rising.
                    for (int i = 2; i <= intdl; i++)
                    {
                        int ld = (i - 1) % (lumRgbback - lumRgbfore);
                        if ((lumRgbback - lumRgbfore) < 0)
                            ld = -ld;
                        if ((Math.Abs(lumRgbback - lumRgbfore) + 1) >= i)
                        {
                            ld = (i) % (lumRgbback - lumRgbfore);
                            if ((lumRgbback - lumRgbfore) < 0)
                                ld = -ld;
                        }
                        int lum = lumRgbfore + ld;
                        //lum可为0~240
                        int rgb = pb.Hsl2Rgb(hueRgb, satRgb, lum);
                        t.Characters(i, -1).Font.Color.RGB = rgb;//使用第i个形状的第一种颜色
                    }
                }



            }
            else if (s.Type == PpSelectionType.ppSelectionShapes && (s.ShapeRange[1].Type == MsoShapeType.msoGroup && s.ShapeRange.Count == 1 || (s.ShapeRange[1].Type == MsoShapeType.msoFreeform || s.ShapeRange[1].Type == MsoShapeType.msoAutoShape || s.ShapeRange[1].Type == MsoShapeType.msoPicture || s.ShapeRange[1].Type == MsoShapeType.msoLine) && s.ShapeRange.Count >= 3))//选择的实体形状至少有3个，且都有纯色填充。
            {
                // Shape branch, entered for exactly one selected group, or for at least three
                // shapes whose first one is a freeform, auto shape, picture or line; in the
                // condition above && binds tighter than ||.
                ShapeRange sr = app.ActiveWindow.Selection.ShapeRange;
                // When shapes inside a group are picked, the picked children replace the top-level
                // range, so only they are read and recolored.
                if (s.HasChildShapeRange)
                {
                    sr = s.ChildShapeRange;
                }
                int count = sr.Count;//起始为1

                // Whole-group case: the group's first and last items give the gradient ends, and
                // its items from the second onward are recolored.
                if (count == 1 && sr[1].Type == MsoShapeType.msoGroup)//如果只有一个组合
                {
                    // A group with fewer than three items gets only the message in the else part
                    // and is not changed.
                    if (sr[1].GroupItems.Count >= 3)
                    {
                        count = sr[1].GroupItems.Count;

                        Shape SF = sr[1].GroupItems[1];
                        Shape SL = sr[1].GroupItems[count];

                        int colorFore = 0;
                        int colorBack = 0;

                        // Fill colors are read only when both end items are auto shapes, freeforms
                        // or pictures with a visible fill. Outline colors are read when both are
                        // lines, or both have a hidden fill and a visible outline. If neither
                        // holds, both colors stay 0, and the write loops, guarded by the same
                        // tests, change nothing.
                        if ((SF.Type == MsoShapeType.msoAutoShape || SF.Type == MsoShapeType.msoFreeform || SF.Type == MsoShapeType.msoPicture) && SF.Fill.Visible == MsoTriState.msoTrue && (SL.Type == MsoShapeType.msoAutoShape || SL.Type == MsoShapeType.msoFreeform || SL.Type == MsoShapeType.msoPicture) && SL.Fill.Visible == MsoTriState.msoTrue)//形状且有填充
                        {
                            colorFore = SF.Fill.ForeColor.RGB;
                            colorBack = SL.Fill.ForeColor.RGB;
                        }
                        else if ((SF.Type == MsoShapeType.msoLine) && (SL.Type == MsoShapeType.msoLine) || (SF.Fill.Visible == MsoTriState.msoFalse && SF.Line.Visible == MsoTriState.msoTrue && SL.Fill.Visible == MsoTriState.msoFalse && SL.Line.Visible == MsoTriState.msoTrue))//形状且没填充
                        {
                            colorFore = SF.Line.ForeColor.RGB;
                            colorBack = SL.Line.ForeColor.RGB;
                        }

                        // The same byte unpacking, lightness split and minimum-gap rule as in the
                        // text branch; only the property written back differs.
                        int redfore = colorFore % 256;
                        int greenfore = (colorFore / 256) % 256;
                        int bluefore = (colorFore / 256 / 256) % 256;

                        int redback = colorBack % 256;
                        int greenback = (colorBack / 256) % 256;
                        int blueback = (colorBack / 256 / 256) % 256;


                        int hslfore = pb.Rgb2Hsl(redfore, greenfore, bluefore);
                        int hslback = pb.Rgb2Hsl(redback, greenback, blueback);

                        int hueRgb = hslfore % 256;
                        int satRgb = (hslfore / 256) % 256;
                        int lumRgbfore = (hslfore / 256 / 256) % 256;

                        int hueRgbb = hslback % 256;
                        int satRgbb = (hslback / 256) % 256;
                        int lumRgbback = (hslback / 256 / 256) % 256;

                        // As in the text branch, a last item that is not at least 3 lighter moves
                        // the target to first + 128.
                        if (lumRgbback - lumRgbfore < 3)
                        {
                            lumRgbback = lumRgbfore + 128;
                        }

                        // Evenly stepped case: the gap is at least count − 1, so the integer step
                        // is at least 1.
                        if (Math.Abs(lumRgbback - lumRgbfore) >= count - 1)
                        {

                            int jiange = (lumRgbback - lumRgbfore) / (count - 1);
                            // The fill-or-line test is repeated so that items are written through
                            // the same property the end colors were read from; the middle items
                            // are written without checking their own type.
                            if ((SF.Type == MsoShapeType.msoAutoShape || SF.Type == MsoShapeType.msoFreeform || SF.Type == MsoShapeType.msoPicture) && SF.Fill.Visible == MsoTriState.msoTrue && (SL.Type == MsoShapeType.msoAutoShape || SL.Type == MsoShapeType.msoFreeform || SL.Type == MsoShapeType.msoPicture) && SL.Fill.Visible == MsoTriState.msoTrue)//形状且有填充
                            {

                                for (int i = 2; i <= count; i++)
                                {
                                    int lum = lumRgbfore + (i - 1) * jiange;
                                    //lum可为0~240
                                    int rgb = pb.Hsl2Rgb(hueRgb, satRgb, lum);
                                    // Group item i from 2 to count gets first lightness + (i −
                                    // 1)·step; for example, 4 items, first 40 and target 168 give
                                    // a step of 42 and values 82, 124 and 166.
                                    sr[1].GroupItems[i].Fill.ForeColor.RGB = rgb;//使用第i个形状的第一种颜色
                                }
                            }
                            else if ((SF.Type == MsoShapeType.msoLine) && (SL.Type == MsoShapeType.msoLine) || (SF.Fill.Visible == MsoTriState.msoFalse && SF.Line.Visible == MsoTriState.msoTrue && SL.Fill.Visible == MsoTriState.msoFalse && SL.Line.Visible == MsoTriState.msoTrue))//形状且没填充
                            {
                                for (int i = 2; i <= count; i++)
                                {
                                    int lum = lumRgbfore + (i - 1) * jiange;
                                    //lum可为0~240
                                    int rgb = pb.Hsl2Rgb(hueRgb, satRgb, lum);
                                    // Same stepping, applied to the outline color of each group
                                    // item.
                                    sr[1].GroupItems[i].Line.ForeColor.RGB = rgb;//使用第i个形状的第一种颜色
                                }
                            }
                        }
                        else
                        {

                            if ((SF.Type == MsoShapeType.msoAutoShape || SF.Type == MsoShapeType.msoFreeform || SF.Type == MsoShapeType.msoPicture) && SF.Fill.Visible == MsoTriState.msoTrue && (SL.Type == MsoShapeType.msoAutoShape || SL.Type == MsoShapeType.msoFreeform || SL.Type == MsoShapeType.msoPicture) && SL.Fill.Visible == MsoTriState.msoTrue)//形状且有填充
                            {
                                for (int i = 2; i <= count; i++)
                                {
                                    // Gap smaller than count − 1: the same modulo offsets as in
                                    // the text branch, so lightness values repeat within the small
                                    // gap.
                                    int ld = (i - 1) % (lumRgbback - lumRgbfore);
                                    if ((lumRgbback - lumRgbfore) < 0)
                                        ld = -ld;
                                    if ((Math.Abs(lumRgbback - lumRgbfore) + 1) >= i)
                                    {
                                        ld = (i) % (lumRgbback - lumRgbfore);
                                        if ((lumRgbback - lumRgbfore) < 0)
                                            ld = -ld;
                                    }

                                    int lum = lumRgbfore + ld;
                                    //lum可为0~240
                                    int rgb = pb.Hsl2Rgb(hueRgb, satRgb, lum);
                                    sr[1].GroupItems[i].Fill.ForeColor.RGB = rgb;//使用第i个形状的第一种颜色
                                }
                            }
                            else if ((SF.Type == MsoShapeType.msoLine) && (SL.Type == MsoShapeType.msoLine) || (SF.Fill.Visible == MsoTriState.msoFalse && SF.Line.Visible == MsoTriState.msoTrue && SL.Fill.Visible == MsoTriState.msoFalse && SL.Line.Visible == MsoTriState.msoTrue))//形状且没填充
                            {
                                for (int i = 2; i <= count; i++)
                                {
                                    int ld = (i - 1) % (lumRgbback - lumRgbfore);
                                    if ((lumRgbback - lumRgbfore) < 0)
                                        ld = -ld;
                                    if ((Math.Abs(lumRgbback - lumRgbfore) + 1) >= i)
                                    {
                                        ld = (i) % (lumRgbback - lumRgbfore);
                                        if ((lumRgbback - lumRgbfore) < 0)
                                            ld = -ld;
                                    }

                                    int lum = lumRgbfore + ld;
                                    //lum可为0~240
                                    int rgb = pb.Hsl2Rgb(hueRgb, satRgb, lum);
                                    // Outline counterpart of the modulo loop above.
                                    sr[1].GroupItems[i].Line.ForeColor.RGB = rgb;//使用第i个形状的第一种颜色
                                }
                            }
                        }

                    }
                    else
                    {
                        MessageBox.Show("组合内需有三个以上形状");
                    }

                }
                else
                {
                    // For a plain multi-selection, the first and last shapes in selection order
                    // define the gradient ends. One shape picked inside a group has no second end.
                    if (count < 2) return;
                    // Plain selection case: the first and last shapes of the range (or of the
                    // picked children) are the gradient ends.
                    Shape SF = sr[1];
                    Shape SL = sr[count];

                    int colorFore = 0;
                    int colorBack = 0;

                    // Same end-color choice as in the group case: fill when both ends are filled
                    // shapes, outline when both are lines or unfilled with an outline, otherwise 0
                    // and no writes.
                    if ((SF.Type == MsoShapeType.msoAutoShape || SF.Type == MsoShapeType.msoFreeform || SF.Type == MsoShapeType.msoPicture) && SF.Fill.Visible == MsoTriState.msoTrue && (SL.Type == MsoShapeType.msoAutoShape || SL.Type == MsoShapeType.msoFreeform || SL.Type == MsoShapeType.msoPicture) && SL.Fill.Visible == MsoTriState.msoTrue)//形状且有填充
                    {
                        colorFore = SF.Fill.ForeColor.RGB;
                        colorBack = SL.Fill.ForeColor.RGB;
                    }
                    else if ((SF.Type == MsoShapeType.msoLine) && (SL.Type == MsoShapeType.msoLine) || (SF.Fill.Visible == MsoTriState.msoFalse && SF.Line.Visible == MsoTriState.msoTrue && SL.Fill.Visible == MsoTriState.msoFalse && SL.Line.Visible == MsoTriState.msoTrue))//形状且没填充
                    {
                        colorFore = SF.Line.ForeColor.RGB;
                        colorBack = SL.Line.ForeColor.RGB;
                    }

                    int redfore = colorFore % 256;
                    int greenfore = (colorFore / 256) % 256;
                    int bluefore = (colorFore / 256 / 256) % 256;

                    int redback = colorBack % 256;
                    int greenback = (colorBack / 256) % 256;
                    int blueback = (colorBack / 256 / 256) % 256;


                    int hslfore = pb.Rgb2Hsl(redfore, greenfore, bluefore);
                    int hslback = pb.Rgb2Hsl(redback, greenback, blueback);

                    int hueRgb = hslfore % 256;
                    int satRgb = (hslfore / 256) % 256;
                    int lumRgbfore = (hslfore / 256 / 256) % 256;

                    int hueRgbb = hslback % 256;
                    int satRgbb = (hslback / 256) % 256;
                    int lumRgbback = (hslback / 256 / 256) % 256;

                    if (lumRgbback - lumRgbfore < 3)
                    {
                        lumRgbback = lumRgbfore + 128;
                    }

                    // With at least count − 1 lightness levels available, shapes get an even
                    // integer step.
                    if (Math.Abs(lumRgbback - lumRgbfore) >= count - 1)
                    {

                        int jiange = (lumRgbback - lumRgbfore) / (count - 1);
                        if ((SF.Type == MsoShapeType.msoAutoShape || SF.Type == MsoShapeType.msoFreeform || SF.Type == MsoShapeType.msoPicture) && SF.Fill.Visible == MsoTriState.msoTrue && (SL.Type == MsoShapeType.msoAutoShape || SL.Type == MsoShapeType.msoFreeform || SL.Type == MsoShapeType.msoPicture) && SL.Fill.Visible == MsoTriState.msoTrue)//形状且有填充
                        {

                            for (int i = 2; i <= count; i++)
                            {
                                int lum = lumRgbfore + (i - 1) * jiange;
                                //lum可为0~240
                                int rgb = pb.Hsl2Rgb(hueRgb, satRgb, lum);
                                // Shapes 2 to count get the stepped fill, while the first shape
                                // keeps its color and the last one is overwritten.
                                sr[i].Fill.ForeColor.RGB = rgb;//使用第i个形状的第一种颜色
                            }
                        }
                        else if ((SF.Type == MsoShapeType.msoLine) && (SL.Type == MsoShapeType.msoLine) || (SF.Fill.Visible == MsoTriState.msoFalse && SF.Line.Visible == MsoTriState.msoTrue && SL.Fill.Visible == MsoTriState.msoFalse && SL.Line.Visible == MsoTriState.msoTrue))//形状且没填充
                        {
                            for (int i = 2; i <= count; i++)
                            {
                                int lum = lumRgbfore + (i - 1) * jiange;
                                //lum可为0~240
                                int rgb = pb.Hsl2Rgb(hueRgb, satRgb, lum);
                                sr[i].Line.ForeColor.RGB = rgb;//使用第i个形状的第一种颜色
                            }
                        }
                    }
                    else
                    {

                        if ((SF.Type == MsoShapeType.msoAutoShape || SF.Type == MsoShapeType.msoFreeform || SF.Type == MsoShapeType.msoPicture) && SF.Fill.Visible == MsoTriState.msoTrue && (SL.Type == MsoShapeType.msoAutoShape || SL.Type == MsoShapeType.msoFreeform || SL.Type == MsoShapeType.msoPicture) && SL.Fill.Visible == MsoTriState.msoTrue)//形状且有填充
                        {
                            // Modulo offsets for a gap smaller than count − 1; the same trace as
                            // the text branch applies.
                            for (int i = 2; i <= count; i++)
                            {
                                int ld = (i - 1) % (lumRgbback - lumRgbfore);
                                if ((lumRgbback - lumRgbfore) < 0)
                                    ld = -ld;
                                if ((Math.Abs(lumRgbback - lumRgbfore) + 1) >= i)
                                {
                                    ld = (i) % (lumRgbback - lumRgbfore);
                                    if ((lumRgbback - lumRgbfore) < 0)
                                        ld = -ld;
                                }

                                int lum = lumRgbfore + ld;
                                //lum可为0~240
                                int rgb = pb.Hsl2Rgb(hueRgb, satRgb, lum);
                                sr[i].Fill.ForeColor.RGB = rgb;//使用第i个形状的第一种颜色
                            }
                        }
                        else if ((SF.Type == MsoShapeType.msoLine) && (SL.Type == MsoShapeType.msoLine) || (SF.Fill.Visible == MsoTriState.msoFalse && SF.Line.Visible == MsoTriState.msoTrue && SL.Fill.Visible == MsoTriState.msoFalse && SL.Line.Visible == MsoTriState.msoTrue))//形状且没填充
                        {
                            for (int i = 2; i <= count; i++)
                            {
                                int ld = (i - 1) % (lumRgbback - lumRgbfore);
                                if ((lumRgbback - lumRgbfore) < 0)
                                    ld = -ld;
                                if ((Math.Abs(lumRgbback - lumRgbfore) + 1) >= i)
                                {
                                    ld = (i) % (lumRgbback - lumRgbfore);
                                    if ((lumRgbback - lumRgbfore) < 0)
                                        ld = -ld;
                                }

                                int lum = lumRgbfore + ld;
                                //lum可为0~240
                                int rgb = pb.Hsl2Rgb(hueRgb, satRgb, lum);
                                // Outline counterpart, writing each shape's line color.
                                sr[i].Line.ForeColor.RGB = rgb;//使用第i个形状的第一种颜色
                            }
                        }
                    }
                }
            }



        }
        #endregion

        #region ====取消立体效果====
        /// <summary>
        /// Turns off 3D formatting on each selected shape, or on each picked child when shapes
        /// inside a group are selected.
        /// </summary>
        public void Button47_Click(object sender, RibbonControlEventArgs e)
        {
            Selection s = app.ActiveWindow.Selection; //获取选区   


            if (s.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请先选中至少一个图形");
            }
            else
            {

                // The range is re-fetched from the window, and for picked children the child range
                // replaces it so the group itself is not touched.
                ShapeRange sr = app.ActiveWindow.Selection.ShapeRange;
                if (s.HasChildShapeRange)
                {
                    sr = s.ChildShapeRange;
                }

                int count = sr.Count;
                for (int i = 1; i <= count; i++)
                {
                    // Besides hiding the 3D format, the top and bottom bevel types, contour width,
                    // extrusion depth and camera rotation are all reset for each shape.
                    sr[i].ThreeD.Visible = MsoTriState.msoFalse;
                    sr[i].ThreeD.BevelBottomType = MsoBevelType.msoBevelNone;
                    sr[i].ThreeD.BevelTopType = MsoBevelType.msoBevelNone;
                    sr[i].ThreeD.ContourWidth = 0;
                    sr[i].ThreeD.Depth = 0;
                    sr[i].ThreeD.ResetRotation();
                }

                return;

            }




        }
        #endregion


        #region========棱台凸出、正弦凸起========
        /// <summary>
        /// Gives each shape round top and bottom bevels that reach its centre line, plus a default
        /// tilted perspective camera when the shape has no rotation yet.
        /// </summary>
        public void Button48_Click(object sender, RibbonControlEventArgs e)
        {
            Selection s = app.ActiveWindow.Selection; //获取选区   


            if (s.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请选中一个图形");

            }
            else
            {

                ShapeRange sr = app.ActiveWindow.Selection.ShapeRange;
                if (s.HasChildShapeRange)
                {
                    sr = s.ChildShapeRange;
                }

                int count = sr.Count;
                // min is reassigned for every shape or group item, so it only carries the latest
                // half-side.
                float min = 0;

                for (int i = 1; i <= count; i++)
                {
                    if (sr[i].Type == MsoShapeType.msoGroup)
                    {
                        // bottomLargest keeps the largest half-side among the group's items and
                        // becomes the group's Z offset.
                        float bottomLargest = 0f;
                        for (int j = 1; j <= sr[i].GroupItems.Count; j++)
                        {

                            // Half the shorter side: a 100 by 60 item gives min 30, so top and
                            // bottom bevels both get depth 30 and inset 30, and the inset reaches
                            // from the edge to the centre line of the short side.
                            float groupWidth = sr[i].GroupItems[j].Width / 2;
                            float groupHeight = sr[i].GroupItems[j].Height / 2;
                            min = Math.Min(groupWidth, groupHeight);
                            bottomLargest = Math.Max(min, bottomLargest);
                            sr[i].GroupItems[j].ThreeD.BevelBottomType = MsoBevelType.msoBevelCircle;
                            sr[i].GroupItems[j].ThreeD.BevelBottomDepth = min;
                            sr[i].GroupItems[j].ThreeD.BevelBottomInset = min;
                            sr[i].GroupItems[j].ThreeD.BevelTopType = MsoBevelType.msoBevelCircle;
                            sr[i].GroupItems[j].ThreeD.BevelTopDepth = min;
                            sr[i].GroupItems[j].ThreeD.BevelTopInset = min;
                        }

                        // The camera is only set when the group's X, Y and Z rotations are all 0,
                        // so a group that already has a 3D rotation keeps it. Rotation is read and
                        // written on the group, not on its items.
                        if (sr[i].ThreeD.RotationX == 0 && sr[i].ThreeD.RotationY == 0 && sr[i].ThreeD.RotationZ == 0)
                        {
                            sr[i].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                            sr[i].ThreeD.FieldOfView = 45;
                            sr[i].ThreeD.RotationX = 350;
                            sr[i].ThreeD.RotationY = 10;
                            sr[i].ThreeD.RotationZ = 0;

                        }

                        // The group is moved forward by the deepest bevel among its items.
                        sr[i].ThreeD.Z = bottomLargest;

                    }
                    else
                    {
                        // A single shape is sized from its own width and height in the same way as
                        // a group item.
                        float groupWidth = sr[i].Width / 2;
                        float groupHeight = sr[i].Height / 2;
                        min = Math.Min(groupWidth, groupHeight);

                        sr[i].ThreeD.BevelBottomType = MsoBevelType.msoBevelCircle;
                        sr[i].ThreeD.BevelBottomDepth = min;
                        sr[i].ThreeD.BevelBottomInset = min;
                        sr[i].ThreeD.BevelTopType = MsoBevelType.msoBevelCircle;
                        sr[i].ThreeD.BevelTopDepth = min;
                        sr[i].ThreeD.BevelTopInset = min;
                        // Same rule as for groups: an existing rotation is left as it is, and
                        // otherwise the 45 degree perspective tilted 350 on X and 10 on Y is
                        // applied.
                        if (sr[i].ThreeD.RotationX == 0 && sr[i].ThreeD.RotationY == 0 && sr[i].ThreeD.RotationZ == 0)
                        {
                            sr[i].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                            sr[i].ThreeD.FieldOfView = 45;
                            sr[i].ThreeD.RotationX = 350;
                            sr[i].ThreeD.RotationY = 10;
                            sr[i].ThreeD.RotationZ = 0;

                        }
                        // Z equals the bevel depth used on this shape.
                        sr[i].ThreeD.Z = min;
                    }
                }

            }




        }
        #endregion

        #region========棱柱========
        /// <summary>
        /// Gives each shape straight extrusion-style bevels: depth is half the shorter side and
        /// inset is 0, and the bevel type is left unchanged. The camera and Z rules match the
        /// round-bevel handler.
        /// </summary>
        public void Button49_Click(object sender, RibbonControlEventArgs e)
        {
            Selection s = app.ActiveWindow.Selection; //获取选区   


            if (s.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请选中一个图形");

            }
            else
            {

                ShapeRange sr = app.ActiveWindow.Selection.ShapeRange;
                if (s.HasChildShapeRange)
                {
                    sr = s.ChildShapeRange;
                }

                int count = sr.Count;
                float min = 0;

                for (int i = 1; i <= count; i++)
                {
                    if (sr[i].Type == MsoShapeType.msoGroup)
                    {
                        float bottomLargest = 0f;
                        for (int j = 1; j <= sr[i].GroupItems.Count; j++)
                        {

                            float groupWidth = sr[i].GroupItems[j].Width / 2;
                            float groupHeight = sr[i].GroupItems[j].Height / 2;
                            min = Math.Min(groupWidth, groupHeight);
                            bottomLargest = Math.Max(min, bottomLargest);

                            // With inset 0 only the depth changes, for example 30 for a 100 by 60
                            // item.
                            sr[i].GroupItems[j].ThreeD.BevelBottomDepth = min;
                            sr[i].GroupItems[j].ThreeD.BevelBottomInset = 0;

                            sr[i].GroupItems[j].ThreeD.BevelTopDepth = min;
                            sr[i].GroupItems[j].ThreeD.BevelTopInset = 0;

                        }

                        if (sr[i].ThreeD.RotationX == 0 && sr[i].ThreeD.RotationY == 0 && sr[i].ThreeD.RotationZ == 0)
                        {
                            sr[i].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                            sr[i].ThreeD.FieldOfView = 45;
                            sr[i].ThreeD.RotationX = 350;
                            sr[i].ThreeD.RotationY = 10;
                            sr[i].ThreeD.RotationZ = 0;

                        }

                        // The group's Z is the largest half-side among its items, as in the
                        // round-bevel handler.
                        sr[i].ThreeD.Z = bottomLargest;

                    }
                    else
                    {
                        float groupWidth = sr[i].Width / 2;
                        float groupHeight = sr[i].Height / 2;
                        min = Math.Min(groupWidth, groupHeight);
                        sr[i].ThreeD.BevelBottomDepth = min;
                        sr[i].ThreeD.BevelBottomInset = 0;
                        sr[i].ThreeD.BevelTopDepth = min;
                        sr[i].ThreeD.BevelTopInset = 0;

                        // The camera is only applied to a shape with no rotation, so existing 3D
                        // rotations survive.
                        if (sr[i].ThreeD.RotationX == 0 && sr[i].ThreeD.RotationY == 0 && sr[i].ThreeD.RotationZ == 0)
                        {
                            sr[i].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                            sr[i].ThreeD.FieldOfView = 45;
                            sr[i].ThreeD.RotationX = 350;
                            sr[i].ThreeD.RotationY = 10;
                            sr[i].ThreeD.RotationZ = 0;

                        }
                        // Z matches the bevel depth set just above.
                        sr[i].ThreeD.Z = min;
                    }
                }

            }




        }
        #endregion

        #region========沙漪立方拼图========
        /// <summary>
        /// Builds a box from exactly 3 or 6 top-level shapes; picked children inside a group are
        /// not used here.
        /// </summary>
        public void Button50_Click(object sender, RibbonControlEventArgs e)
        {
            Selection s = app.ActiveWindow.Selection; //获取选区   


            // Thanks to the short-circuit ||, ShapeRange.Count is only read when something is
            // selected.
            if (s.Type == PpSelectionType.ppSelectionNone || (s.ShapeRange.Count != 6 && s.ShapeRange.Count != 3))
            {
                MessageBox.Show("沙漪立方拼需要6个或3个正方形");

            }
            else
            {
                ShapeRange sr = app.ActiveWindow.Selection.ShapeRange;
                // Shapes 1 and 2 are brought to front in that order, so shape 2 ends on top, and
                // shape 3 is sent to the back.
                sr[1].ZOrder(MsoZOrderCmd.msoBringToFront);
                sr[2].ZOrder(MsoZOrderCmd.msoBringToFront);
                sr[3].ZOrder(MsoZOrderCmd.msoSendToBack);
                int count = sr.Count;
                if (count == 6)
                {
                    // Six-shape size rules: shape 2 takes shape 1's height, 3 copies 1, 4 copies
                    // 2, 5 is shape 1's width by shape 2's width, and 6 copies 5. If any rule is
                    // off, all of them are re-applied.
                    if ((sr[2].Height != sr[1].Height) ||
                    (sr[3].Width != sr[1].Width) ||
                    (sr[3].Height != sr[1].Height) ||
                    (sr[4].Width != sr[2].Width) ||
                    (sr[4].Height != sr[2].Height) ||
                    (sr[5].Width != sr[1].Width) ||
                    (sr[5].Height != sr[2].Width) ||
                    (sr[6].Width != sr[5].Width) ||
                    (sr[6].Height != sr[5].Height))
                    {
                        // Aspect locks are released first, because with a lock, setting Height
                        // alone would also rescale Width. Shape 1 is never resized, so its lock is
                        // kept.
                        if (sr[2].LockAspectRatio == MsoTriState.msoTrue)
                        {
                            sr[2].LockAspectRatio = MsoTriState.msoFalse;
                        }
                        if (sr[3].LockAspectRatio == MsoTriState.msoTrue)
                        {
                            sr[3].LockAspectRatio = MsoTriState.msoFalse;
                        }
                        if (sr[4].LockAspectRatio == MsoTriState.msoTrue)
                        {
                            sr[4].LockAspectRatio = MsoTriState.msoFalse;
                        }
                        if (sr[5].LockAspectRatio == MsoTriState.msoTrue)
                        {
                            sr[5].LockAspectRatio = MsoTriState.msoFalse;
                        }
                        if (sr[6].LockAspectRatio == MsoTriState.msoTrue)
                        {
                            sr[6].LockAspectRatio = MsoTriState.msoFalse;
                        }
                        // Order matters, since 4 copies 2 and 6 copies 5 only after those have
                        // been fixed. For example, shape 1 at 100 by 80 and shape 2 at width 60
                        // give 2 and 4 as 60 by 80, 3 as 100 by 80, and 5 and 6 as 100 by 60.
                        sr[2].Height = sr[1].Height;

                        sr[3].Width = sr[1].Width;
                        sr[3].Height = sr[1].Height;

                        sr[4].Width = sr[2].Width;
                        sr[4].Height = sr[2].Height;

                        sr[5].Width = sr[1].Width;
                        sr[5].Height = sr[2].Width;

                        sr[6].Width = sr[5].Width;
                        sr[6].Height = sr[5].Height;
                    }
                    // Shapes 1 to 4 form a ring turned about X at 0, 90, 180 and 270 degrees. Odd
                    // ones are pushed out by half of shape 2's width and even ones by half of
                    // shape 1's width; in the example that is 30 for 1 and 3 and 50 for 2 and 4.
                    for (int i = 1; i <= 4; i++)
                    {
                        sr[i].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                        sr[i].ThreeD.FieldOfView = 45;
                        sr[i].ThreeD.RotationX = 90 * (i - 1);
                        sr[i].ThreeD.RotationY = 0;
                        sr[i].ThreeD.RotationZ = 0;
                        if (i % 2 == 1)
                        {
                            sr[i].ThreeD.Z = sr[2].Width / 2;
                        }
                        else
                        {
                            sr[i].ThreeD.Z = sr[1].Width / 2;
                        }
                    }
                    // Shapes 5 and 6 are turned about Y, since 270 − 180·(i − 5) gives 270 for
                    // shape 5 and 90 for shape 6. Each is pushed out by half of shape 1's height,
                    // 40 in the example.
                    for (int i = 5; i <= 6; i++)
                    {
                        sr[i].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                        sr[i].ThreeD.FieldOfView = 45;
                        sr[i].ThreeD.RotationX = 0;
                        sr[i].ThreeD.RotationY = 270 - 180 * (i - 5);
                        sr[i].ThreeD.RotationZ = 0;
                        sr[i].ThreeD.Z = sr[1].Height / 2;
                    }
                }
                // Three-shape layout: shape 1 faces front, 2 is turned 90 about X and 3 is turned
                // 270 about Y. The size rules match those for the first, second and fifth shapes
                // of the six-shape layout.
                if (count == 3)
                {
                    sr[1].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                    sr[1].ThreeD.FieldOfView = 45;
                    sr[1].ThreeD.RotationX = 0;
                    sr[1].ThreeD.RotationY = 0;
                    sr[1].ThreeD.RotationZ = 0;

                    sr[2].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                    sr[2].ThreeD.FieldOfView = 45;
                    sr[2].ThreeD.RotationX = 90;
                    sr[2].ThreeD.RotationY = 0;
                    sr[2].ThreeD.RotationZ = 0;

                    sr[3].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                    sr[3].ThreeD.FieldOfView = 45;
                    sr[3].ThreeD.RotationX = 0;
                    sr[3].ThreeD.RotationY = 270;
                    sr[3].ThreeD.RotationZ = 0;
                    // A mismatch in any of the three rules re-applies all of them after unlocking
                    // aspect ratios, for the same reason as in the six-shape case.
                    if ((sr[2].Height != sr[1].Height) ||
               (sr[3].Width != sr[1].Width) ||
               (sr[3].Height != sr[2].Width))
                    {
                        if (sr[2].LockAspectRatio == MsoTriState.msoTrue)
                        {
                            sr[2].LockAspectRatio = MsoTriState.msoFalse;
                        }
                        if (sr[3].LockAspectRatio == MsoTriState.msoTrue)
                        {
                            sr[3].LockAspectRatio = MsoTriState.msoFalse;
                        }

                        sr[2].Height = sr[1].Height;

                        sr[3].Width = sr[1].Width;
                        sr[3].Height = sr[2].Width;
                    }
                    // Z offsets are set after any resizing, so they use the corrected sizes; shape
                    // 3 is 100 by 60 when shape 1 is 100 by 80 and shape 2 is 60 wide, and its Z
                    // is 40.
                    sr[1].ThreeD.Z = sr[2].Width / 2;
                    sr[2].ThreeD.Z = sr[1].Width / 2;
                    sr[3].ThreeD.Z = sr[1].Height / 2;
                }

                // Centres and middles are aligned to each other rather than to the slide, so all
                // faces share one centre and only their rotations and Z offsets set them apart.
                sr.Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
                sr.Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
            }
        }
        #endregion
    }
}
