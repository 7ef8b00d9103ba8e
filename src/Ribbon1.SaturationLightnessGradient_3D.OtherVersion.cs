/*
 * Four ribbon click handlers act on the current PowerPoint selection, which is read from
 * app.ActiveWindow each time. Button41_Click and Button42_Click build a colour ramp. They read the
 * colour of the first and last item, whether characters, group members or selected shapes. They
 * split each colour into three bytes through pb.Rgb2Hsl, step one of those bytes from the first
 * item towards the last, and write the result back to items 2 onward. Button47_Click clears the 3D
 * settings of every selected shape, and Button48_Click gives shapes a round bevel sized from their
 * own width and height. The handlers keep no state of their own beyond the app and pb members they
 * read.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Speech.Synthesis;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using NAudio.Wave;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;


namespace OneKeyTools10
{
    public partial class Ribbon1 : RibbonBase
    {
        /// <summary>
        /// Ramps the middle byte of the unpacked colour (the one the code names S) across the
        /// selection, keeping H and L of the first item. It goes down one of three paths:
        /// characters of a text selection, the members of one selected group, or the selected
        /// shapes or child shapes. Every path returns after writing or falls through with no
        /// change.
        /// </summary>
        public void Button41_Click(object sender, RibbonControlEventArgs e)
        {
            // The selection is read once, and every branch below tests this same object.
            PowerPoint.Selection activeshape = app.ActiveWindow.Selection;

            // With nothing selected, the handler only shows the list of supported cases and
            // returns.
            if (activeshape.Type == PpSelectionType.ppSelectionNone)
            {
               
                System.Windows.Forms.MessageBox.Show("支持的情形有："
                        + Environment.NewLine + "1.选中至少3个纯色形状，且第1个形状不能是组合"
                        + Environment.NewLine + "2.只选中一个组合，且组合内有三个形状"
                        + Environment.NewLine + "3.选中一个组合内三个以上形状"
                        + Environment.NewLine + "4.选中文字"
                    );
                return;

            }
            else if ((activeshape.Type == PpSelectionType.ppSelectionShapes && activeshape.ShapeRange.Count == 1) && (activeshape.ShapeRange.HasTextFrame == MsoTriState.msoTrue && activeshape.ShapeRange.TextFrame.HasText == MsoTriState.msoTrue) || (activeshape.Type == PpSelectionType.ppSelectionText))
            {
                // Reached either for a text selection or for exactly one selected shape that holds
                // text. A single shape with text therefore has its characters recoloured, not its
                // fill, and never reaches the shape branch.
                PowerPoint.TextRange ctext = activeshape.TextRange;
                // n is the length of the range's Text, counted with LINQ, and serves as the index
                // of the last character.
                int n = ctext.Text.Count();
                if (n < 2) return; // a single character has nothing to step towards

                // The first and last characters give the two ends of the ramp. Office packs a
                // colour as R + G*256 + B*65536.
                int firsthandrgb = ctext.Characters(1, (-1)).Font.Color.RGB;
                int lasthandrgb = ctext.Characters(n, (-1)).Font.Color.RGB;

                // Unpacking example: 10053171 gives red 10053171 % 256 = 51, green 39270 % 256 =
                // 102, blue 153.
                int red = firsthandrgb % 256;
                int green = (firsthandrgb / 256) % 256;
                int blue = (firsthandrgb / 256 / 256) % 256;

                int red2 = lasthandrgb % 256;
                int green2 = (lasthandrgb / 256) % 256;
                int blue2 = (lasthandrgb / 256 / 256) % 256;

                // The two results of pb.Rgb2Hsl are unpacked byte by byte in the same way as the
                // RGB values above.
                int firstHsl = pb.Rgb2Hsl(red, green, blue);
                int lastHsl = pb.Rgb2Hsl(red2, green2, blue2);

                // The low byte becomes H, the middle byte S and the high byte L. This order must
                // match the argument order passed to pb.Hsl2Rgb below.
                int H = firstHsl % 256;
                int S = (firstHsl / 256) % 256;
                int L = (firstHsl / 256 / 256) % 256;

                int red3 = lastHsl % 256;
                int green3 = (lastHsl / 256) % 256;
                int blue3 = (lastHsl / 256 / 256) % 256;

                // Despite its name, L3 is the last character's middle byte, the same component as
                // S, so L3 - S is the gap this ramp has to cover.
                int L3 = (lastHsl / 256) % 256;

                // chalv is the per-item step, computed in integer division, so any remainder is
                // dropped.
                int chalv;

                // If the gap is smaller than the number of steps, an integer step from S to L3
                // would be zero or close to it. The code instead ramps from S up towards 255.
                // Because n is at least 2 here, n - 1 is never zero.
                if ((Math.Abs(L3 - S)) < (n - 1))
                {
                    // Example: with S = 100 and n = 5, the step is 155 / 4 = 38 and characters 2
                    // to 5 get 138, 176, 214 and 252. The last character is overwritten too. With
                    // S = 250 and n = 10 the step is 0, and every character takes the first
                    // character's values.
                    chalv = (255 - S) / (n - 1);

                }
                else
                {
                    // Example: with S = 100, L3 = 180 and n = 5, the step is 80 / 4 = 20. Lowering
                    // n makes the loop stop at character 4, so characters 2 to 4 get 120, 140 and
                    // 160 and the last keeps its own 180. A falling gap such as 90 - 100 gives -10
                    // / 4 = -2, truncated toward zero.
                    chalv = (L3 - S) / (n - 1);
                    n = n - 1;
                }

                // The loop starts at 2, so the first item keeps its colour and anchors the ramp.
                for (int i = 2; i <= n; i++)
                {
                    //L3 取整 会丢失颜色变化
                    //2x3y则变亮，2x3-y则变暗
                    int L2 = S + (i - 1) * chalv;
                    // The clamp keeps the value handed to Hsl2Rgb inside the 0 to 255 byte range
                    // that the unpacking produced.
                    if (L2 > 255)
                    {
                        L2 = 255;
                    }
                    else if (L2 < 0)
                    {
                        L2 = 0;
                    }

                    // Only the middle argument changes. H and L come from the first character, so
                    // hue and the third component stay fixed along the ramp.
                    int chenggongRGB = pb.Hsl2Rgb(H, L2, L);

                    // Each character is written separately, so mixed formatting elsewhere in the
                    // range is left as it was.
                    ctext.Characters(i, (-1)).Font.Color.RGB = (chenggongRGB);

                }

                return;

            }
            else if (activeshape.Type == PpSelectionType.ppSelectionShapes && ((activeshape.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup && (activeshape.ShapeRange.Count == 1)) || ((activeshape.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || activeshape.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || activeshape.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoPicture || activeshape.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoLine) && (activeshape.ShapeRange.Count >= 3))))
            {
                // When the selection lies inside a group, the child range is used instead, so m
                // counts the picked children rather than the group.
                PowerPoint.ShapeRange shs1 = activeshape.ShapeRange; if (activeshape.HasChildShapeRange) { shs1 = activeshape.ChildShapeRange; }

                // m is the number of items in the range the ramp will cover; the group path below
                // replaces it with the member count.
                int m = shs1.Count;

                //是组合才处理
                if (m == 1 && (shs1[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup))
                {
                    // A single selected group is handled only when it has at least three members;
                    // otherwise a message is shown.
                    if (shs1[1].GroupItems.Count >= 3)
                    {
                        // From here on, m counts group members, and members 1 and m are the ends
                        // of the ramp.
                        m = shs1[1].GroupItems.Count;

                        // The ends are taken by GroupItems index, not by position on the slide.
                        PowerPoint.Shape firsts = shs1[1].GroupItems[1];
                        PowerPoint.Shape lasts = shs1[1].GroupItems[m];

                        // Both colours start at 0. They stay 0 only when neither the fill test nor
                        // the line test below holds, and in that case neither write loop runs
                        // either.
                        int firsthrgb = 0;
                        int lasthrgb = 0;

                        // Fill colours are used only when both ends are an AutoShape, Freeform or
                        // Picture with a visible fill.
                        if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (firsts.Fill.Visible == MsoTriState.msoTrue))
                        {
                            if ((lasts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (lasts.Fill.Visible == MsoTriState.msoTrue))
                            {
                                firsthrgb = firsts.Fill.ForeColor.RGB;
                                lasthrgb = lasts.Fill.ForeColor.RGB;

                                // The jump skips the line test, so filled shapes that also show an
                                // outline still ramp their fill.
                                goto nextsp1;

                            }
                        }

                        // Outline colours are used when both ends are lines, or both have a hidden
                        // fill and a visible outline. A mixed pair, such as a filled end and a
                        // line end, matches neither test.
                        if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoLine && lasts.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || ((firsts.Fill.Visible == MsoTriState.msoFalse && firsts.Line.Visible == MsoTriState.msoTrue) && (lasts.Fill.Visible == MsoTriState.msoFalse && lasts.Line.Visible == MsoTriState.msoTrue)))
                        {
                            firsthrgb = firsts.Line.ForeColor.RGB;
                            lasthrgb = lasts.Line.ForeColor.RGB;

                        }



                    // Both colour sources join here. The arithmetic that follows is the same as in
                    // the text path above.
                    nextsp1:
                        int red = firsthrgb % 256;
                        int green = (firsthrgb / 256) % 256;
                        int blue = (firsthrgb / 256 / 256) % 256;

                        int red2 = lasthrgb % 256;
                        int green2 = (lasthrgb / 256) % 256;
                        int blue2 = (lasthrgb / 256 / 256) % 256;

                        // As in the text path, H, S and L come from the first member, and only the
                        // last member's middle byte is used.
                        int firstHsl = pb.Rgb2Hsl(red, green, blue);
                        int lastHsl = pb.Rgb2Hsl(red2, green2, blue2);

                        int H = firstHsl % 256;
                        int S = (firstHsl / 256) % 256;
                        int L = (firstHsl / 256 / 256) % 256;

                        int red3 = lastHsl % 256;
                        int green3 = (lastHsl / 256) % 256;
                        int blue3 = (lastHsl / 256 / 256) % 256;

                        // L3 again holds the last member's middle byte, the S component.
                        int L3 = (lastHsl / 256) % 256;

                        int chalv;

                        // Same choice as for text. Example: with m = 4, S = 30 and L3 = 90, the
                        // step is 60 / 3 = 20, and member 2 gets 50, member 3 gets 70 and member 4
                        // keeps 90.
                        if ((Math.Abs(L3 - S)) < (m - 1))
                        {
                            chalv = (255 - S) / (m - 1);

                        }
                        else
                        {
                            chalv = (L3 - S) / (m - 1);
                            m = m - 1;
                        }

                        // The same test as when the colours were read decides whether fills or
                        // outlines are written. The property written is therefore the one the
                        // colours came from.
                        if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (firsts.Fill.Visible == MsoTriState.msoTrue))
                        {
                            if ((lasts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (lasts.Fill.Visible == MsoTriState.msoTrue))
                            {
                                // Members 2 to m get fill colours, whatever their own type.
                                // Members between the ends are not type-checked.
                                for (int i = 2; i <= m; i++)
                                {
                                    //L3 取整 会丢失颜色变化
                                    //2x3y则变亮，2x3-y则变暗
                                    int L2 = S + (i - 1) * chalv;
                                    if (L2 > 255)
                                    {
                                        L2 = 255;
                                    }
                                    else if (L2 < 0)
                                    {
                                        L2 = 0;
                                    }

                                    int chenggongRGB = pb.Hsl2Rgb(H, L2, L);

                                    // Only the ForeColor of each member's fill is set. Other fill
                                    // settings of that member are left as they are.
                                    shs1[1].GroupItems[i].Fill.ForeColor.RGB = (chenggongRGB);
                                }

                                // Returning here keeps the outline loop below from also running
                                // for a filled pair.
                                return;

                            }
                        }

                        // The outline pair is written through Line.ForeColor, using the same ramp
                        // values that the fill loop would use.
                        if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoLine && lasts.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || ((firsts.Fill.Visible == MsoTriState.msoFalse && firsts.Line.Visible == MsoTriState.msoTrue) && (lasts.Fill.Visible == MsoTriState.msoFalse && lasts.Line.Visible == MsoTriState.msoTrue)))
                        {
                            for (int i = 2; i <= m; i++)
                            {
                                int L2 = S + (i - 1) * chalv;
                                if (L2 > 255)
                                {
                                    L2 = 255;
                                }
                                else if (L2 < 0)
                                {
                                    L2 = 0;
                                }

                                int chenggongRGB = pb.Hsl2Rgb(H, L2, L);

                                // Only the outline colour of each member changes. Its width and
                                // dash style are untouched.
                                shs1[1].GroupItems[i].Line.ForeColor.RGB = (chenggongRGB);

                            }

                            return;

                        }

                    }
                    //内部形状小于3个
                    else
                    {
                        // Groups with fewer than three members are refused with a message, and
                        // nothing is changed.
                        MessageBox.Show("组合内需有三个以上形状"); return;
                    }

                }
                else
                {
                    // The guard also keeps m - 1 from being zero in the step division further
                    // down.
                    if (m < 2) return; // one shape picked inside a group has no second end
                    // The ends are items 1 and m of the selected range, following the range's own
                    // index order.
                    PowerPoint.Shape firsts = shs1[1];
                    PowerPoint.Shape lasts = shs1[m];

                    int firsthrgb = 0;
                    int lasthrgb = 0;

                    if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (firsts.Fill.Visible == MsoTriState.msoTrue))
                    {
                        if ((lasts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (lasts.Fill.Visible == MsoTriState.msoTrue))
                        {
                            firsthrgb = firsts.Fill.ForeColor.RGB;
                            lasthrgb = lasts.Fill.ForeColor.RGB;

                            // As in the group path, a filled pair skips the outline test and uses
                            // its fill colours.
                            goto nextsp2;

                        }
                    }

                    if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoLine && lasts.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || ((firsts.Fill.Visible == MsoTriState.msoFalse && firsts.Line.Visible == MsoTriState.msoTrue) && (lasts.Fill.Visible == MsoTriState.msoFalse && lasts.Line.Visible == MsoTriState.msoTrue)))
                    {
                        firsthrgb = firsts.Line.ForeColor.RGB;
                        lasthrgb = lasts.Line.ForeColor.RGB;

                    }



                // From this label onward, the non-group path repeats the group path's unpacking
                // and step choice on shs1.
                nextsp2:
                    int red = firsthrgb % 256;
                    int green = (firsthrgb / 256) % 256;
                    int blue = (firsthrgb / 256 / 256) % 256;

                    int red2 = lasthrgb % 256;
                    int green2 = (lasthrgb / 256) % 256;
                    int blue2 = (lasthrgb / 256 / 256) % 256;

                    int firstHsl = pb.Rgb2Hsl(red, green, blue);
                    int lastHsl = pb.Rgb2Hsl(red2, green2, blue2);

                    int H = firstHsl % 256;
                    int S = (firstHsl / 256) % 256;
                    int L = (firstHsl / 256 / 256) % 256;

                    int red3 = lastHsl % 256;
                    int green3 = (lastHsl / 256) % 256;
                    int blue3 = (lastHsl / 256 / 256) % 256;

                    int L3 = (lastHsl / 256) % 256;

                    int chalv;

                    // Example: three selected shapes with S = 200 and L3 = 201 give a gap of 1,
                    // which is less than 2. The step becomes 55 / 2 = 27, so shapes 2 and 3 get
                    // 227 and 254.
                    if ((Math.Abs(L3 - S)) < (m - 1))
                    {
                        chalv = (255 - S) / (m - 1);

                    }
                    else
                    {
                        chalv = (L3 - S) / (m - 1);
                        // After this decrement, the loop leaves the last shape at its own colour,
                        // as in the other paths.
                        m = m - 1;
                    }

                    if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (firsts.Fill.Visible == MsoTriState.msoTrue))
                    {
                        if ((lasts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (lasts.Fill.Visible == MsoTriState.msoTrue))
                        {
                            for (int i = 2; i <= m; i++)
                            {
                                //L3 取整 会丢失颜色变化
                                //2x3y则变亮，2x3-y则变暗
                                int L2 = S + (i - 1) * chalv;
                                if (L2 > 255)
                                {
                                    L2 = 255;
                                }
                                else if (L2 < 0)
                                {
                                    L2 = 0;
                                }

                                int chenggongRGB = pb.Hsl2Rgb(H, L2, L);

                                // Shapes are addressed through shs1, so a child range inside a
                                // group is recoloured in place without ungrouping.
                                shs1[i].Fill.ForeColor.RGB = (chenggongRGB);
                            }

                            return;

                        }
                    }

                    if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoLine && lasts.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || ((firsts.Fill.Visible == MsoTriState.msoFalse && firsts.Line.Visible == MsoTriState.msoTrue) && (lasts.Fill.Visible == MsoTriState.msoFalse && lasts.Line.Visible == MsoTriState.msoTrue)))
                    {
                        for (int i = 2; i <= m; i++)
                        {
                            int L2 = S + (i - 1) * chalv;
                            if (L2 > 255)
                            {
                                L2 = 255;
                            }
                            else if (L2 < 0)
                            {
                                L2 = 0;
                            }

                            int chenggongRGB = pb.Hsl2Rgb(H, L2, L);

                            // Outline colours of shapes 2 to m are written. The method then ends,
                            // because nothing follows this branch.
                            shs1[i].Line.ForeColor.RGB = (chenggongRGB);

                        }

                        ;
                    }
                }

            }
        }

        /// <summary>
        /// Works like Button41_Click but ramps the high byte of the unpacked colour (the one named
        /// L), keeping H and S of the first item. It uses the same three paths, the same fill or
        /// outline tests and the same step rules, applied to L and L3 instead of S.
        /// </summary>
        public void Button42_Click(object sender, RibbonControlEventArgs e)
        {
            // The selection is read once and checked the same way as in Button41_Click.
            PowerPoint.Selection activeshape = app.ActiveWindow.Selection;

            if (activeshape.Type == PpSelectionType.ppSelectionNone)
            {
                System.Windows.Forms.MessageBox.Show("支持的情形有："
                        + Environment.NewLine + "1.选中至少3个纯色形状，且第1个形状不能是组合"
                        + Environment.NewLine + "2.只选中一个组合，且组合内有三个形状"
                        + Environment.NewLine + "3.选中一个组合内三个以上形状"
                        + Environment.NewLine + "4.选中文字" 
                    );
                // Only the empty selection returns here. Other selections fall through to the
                // tests below.
                return;

            }
            else if ((activeshape.Type == PpSelectionType.ppSelectionShapes && activeshape.ShapeRange.Count == 1) && (activeshape.ShapeRange.HasTextFrame == MsoTriState.msoTrue && activeshape.ShapeRange.TextFrame.HasText == MsoTriState.msoTrue) || (activeshape.Type == PpSelectionType.ppSelectionText))
            {
                // The text path covers a text selection or a single selected shape holding text,
                // as in Button41_Click.
                PowerPoint.TextRange ctext = activeshape.TextRange;
                int n = ctext.Text.Count();
                // Without this guard, n - 1 below would be zero for one character.
                if (n < 2) return; // a single character has nothing to step towards

                // The characters at both ends supply the colours.
                int firsthandrgb = ctext.Characters(1, (-1)).Font.Color.RGB;
                int lasthandrgb = ctext.Characters(n, (-1)).Font.Color.RGB;

                int red = firsthandrgb % 256;
                int green = (firsthandrgb / 256) % 256;
                int blue = (firsthandrgb / 256 / 256) % 256;

                int red2 = lasthandrgb % 256;
                int green2 = (lasthandrgb / 256) % 256;
                int blue2 = (lasthandrgb / 256 / 256) % 256;

                // The bytes go to pb.Rgb2Hsl, and the results are split into H, S and L below.
                int firstHsl = pb.Rgb2Hsl(red, green, blue);
                int lastHsl = pb.Rgb2Hsl(red2, green2, blue2);

                int H = firstHsl % 256;
                int S = (firstHsl / 256) % 256;
                int L = (firstHsl / 256 / 256) % 256;

                int red3 = lastHsl % 256;
                int green3 = (lastHsl / 256) % 256;
                int blue3 = (lastHsl / 256 / 256) % 256;

                // Here L3 really is the last character's high byte, the same component as L.
                int L3 = (lastHsl / 256 / 256) % 256;

                int chalv;

                // Example: with L = 60, L3 = 200 and n = 8, the gap of 140 is not below 7, so the
                // step is 20 and n drops to 7. Characters 2 to 7 get 80, 100, 120, 140, 160 and
                // 180, and character 8 keeps 200.
                if ((Math.Abs(L3 - L)) < (n - 1))
                {
                    // Example for close ends: with L = 240 and n = 4, the step is 15 / 3 = 5, and
                    // characters 2 to 4 get 245, 250 and 255.
                    chalv = (255 - L) / (n - 1);

                }
                else
                {
                    chalv = (L3 - L) / (n - 1);
                    n = n - 1;
                }

                for (int i = 2; i <= n; i++)
                {
                    //L3 取整 会丢失颜色变化
                    //2x3y则变亮，2x3-y则变暗
                    int L2 = L + (i - 1) * chalv;
                    if (L2 > 255)
                    {
                        L2 = 255;
                    }
                    else if (L2 < 0)
                    {
                        L2 = 0;
                    }

                    // H and S come from the first character, and only the third argument carries
                    // the ramp.
                    int chenggongRGB = pb.Hsl2Rgb(H, S, L2);

                    // Character i is written here; the loop bound decides whether the last
                    // character is included.
                    ctext.Characters(i, (-1)).Font.Color.RGB = (chenggongRGB);
                }

                return;

            }
            else if (activeshape.Type == PpSelectionType.ppSelectionShapes && ((activeshape.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup && (activeshape.ShapeRange.Count == 1)) || ((activeshape.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || activeshape.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || activeshape.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoPicture || activeshape.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoLine) && (activeshape.ShapeRange.Count >= 3))))
            {
                // A selection inside a group switches to the child range, as in Button41_Click.
                PowerPoint.ShapeRange shs1 = activeshape.ShapeRange; if (activeshape.HasChildShapeRange) { shs1 = activeshape.ChildShapeRange; }

                int m = shs1.Count;

                //是组合才处理
                if (m == 1 && shs1[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    // Groups need at least three members; smaller groups get a message and are
                    // left unchanged.
                    if (shs1[1].GroupItems.Count >= 3)
                    {
                        m = shs1[1].GroupItems.Count;
                        // The ends are the first and last GroupItems by index.
                        PowerPoint.Shape firsts = shs1[1].GroupItems[1];
                        PowerPoint.Shape lasts = shs1[1].GroupItems[m];

                        int firsthrgb = 0;
                        int lasthrgb = 0;

                        if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (firsts.Fill.Visible == MsoTriState.msoTrue))
                        {
                            if ((lasts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (lasts.Fill.Visible == MsoTriState.msoTrue))
                            {
                                // Fill colours are read only when both ends pass the fill test.
                                firsthrgb = firsts.Fill.ForeColor.RGB;
                                lasthrgb = lasts.Fill.ForeColor.RGB;

                                goto nextsp1;

                            }
                        }

                        if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoLine && lasts.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || ((firsts.Fill.Visible == MsoTriState.msoFalse && firsts.Line.Visible == MsoTriState.msoTrue) && (lasts.Fill.Visible == MsoTriState.msoFalse && lasts.Line.Visible == MsoTriState.msoTrue)))
                        {
                            // Outline colours are read for a pair of lines or a pair of
                            // outline-only shapes. Otherwise both stay 0, and no write loop runs.
                            firsthrgb = firsts.Line.ForeColor.RGB;
                            lasthrgb = lasts.Line.ForeColor.RGB;

                        }



                    // Both colour sources continue here with the same unpacking as the text path.
                    nextsp1:
                        int red = firsthrgb % 256;
                        int green = (firsthrgb / 256) % 256;
                        int blue = (firsthrgb / 256 / 256) % 256;

                        int red2 = lasthrgb % 256;
                        int green2 = (lasthrgb / 256) % 256;
                        int blue2 = (lasthrgb / 256 / 256) % 256;

                        int firstHsl = pb.Rgb2Hsl(red, green, blue);
                        int lastHsl = pb.Rgb2Hsl(red2, green2, blue2);

                        int H = firstHsl % 256;
                        int S = (firstHsl / 256) % 256;
                        int L = (firstHsl / 256 / 256) % 256;

                        int red3 = lastHsl % 256;
                        int green3 = (lastHsl / 256) % 256;
                        int blue3 = (lastHsl / 256 / 256) % 256;

                        // L3 is the last member's high byte, compared with L below.
                        int L3 = (lastHsl / 256 / 256) % 256;

                        int chalv;

                        // The same step rule with m members. For example, L = 50, L3 = 50 and m =
                        // 5 ramp up by 205 / 4 = 51 to 101, 152, 203 and 254.
                        if ((Math.Abs(L3 - L)) < (m - 1))
                        {
                            chalv = (255 - L) / (m - 1);

                        }
                        else
                        {
                            chalv = (L3 - L) / (m - 1);
                            m = m - 1;
                        }

                        // The same fill test as when the colours were read.
                        if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (firsts.Fill.Visible == MsoTriState.msoTrue))
                        {
                            // Both ends must pass for the fill loop. A pair where only the first
                            // is filled goes on to the outline test.
                            if ((lasts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (lasts.Fill.Visible == MsoTriState.msoTrue))
                            {
                                for (int i = 2; i <= m; i++)
                                {
                                    //L3 取整 会丢失颜色变化
                                    //2x3y则变亮，2x3-y则变暗
                                    int L2 = L + (i - 1) * chalv;
                                    if (L2 > 255)
                                    {
                                        L2 = 255;
                                    }
                                    else if (L2 < 0)
                                    {
                                        L2 = 0;
                                    }

                                    // Each member keeps the first member's H and S and gets the
                                    // stepped L.
                                    int chenggongRGB = pb.Hsl2Rgb(H, S, L2);

                                    // Members 2 to m are filled in GroupItems index order.
                                    shs1[1].GroupItems[i].Fill.ForeColor.RGB = (chenggongRGB);
                                }

                                return;

                            }
                        }

                        // Outline pairs are written through Line.ForeColor. If this test also
                        // fails, the group is left unchanged.
                        if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoLine && lasts.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || ((firsts.Fill.Visible == MsoTriState.msoFalse && firsts.Line.Visible == MsoTriState.msoTrue) && (lasts.Fill.Visible == MsoTriState.msoFalse && lasts.Line.Visible == MsoTriState.msoTrue)))
                        {
                            for (int i = 2; i <= m; i++)
                            {
                                int L2 = L + (i - 1) * chalv;
                                if (L2 > 255)
                                {
                                    L2 = 255;
                                }
                                else if (L2 < 0)
                                {
                                    L2 = 0;
                                }

                                int chenggongRGB = pb.Hsl2Rgb(H, S, L2);

                                // Only outline colours change here.
                                shs1[1].GroupItems[i].Line.ForeColor.RGB = (chenggongRGB);
                            }

                            return;

                        }

                    }

                    else
                    {
                        // This message is shown when the selected group has fewer than three
                        // members.
                        MessageBox.Show("组合内需有三个以上形状"); return;
                    }

                }
                else
                {
                    // This covers a single child picked inside a group, or a plain shape that
                    // reached this branch alone.
                    if (m < 2) return; // one shape picked inside a group has no second end
                    // The ends are items 1 and m of the working range.
                    PowerPoint.Shape firsts = shs1[1];
                    PowerPoint.Shape lasts = shs1[m];

                    int firsthrgb = 0;
                    int lasthrgb = 0;
                    if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (firsts.Fill.Visible == MsoTriState.msoTrue))
                    {
                        if ((lasts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (lasts.Fill.Visible == MsoTriState.msoTrue))
                        {
                            // Fill colours are taken from a filled pair.
                            firsthrgb = firsts.Fill.ForeColor.RGB;
                            lasthrgb = lasts.Fill.ForeColor.RGB;

                            goto nextsp2;

                        }
                    }

                    // Outline colours are taken from a line or outline-only pair.
                    if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoLine && lasts.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || ((firsts.Fill.Visible == MsoTriState.msoFalse && firsts.Line.Visible == MsoTriState.msoTrue) && (lasts.Fill.Visible == MsoTriState.msoFalse && lasts.Line.Visible == MsoTriState.msoTrue)))
                    {
                        firsthrgb = firsts.Line.ForeColor.RGB;
                        lasthrgb = lasts.Line.ForeColor.RGB;

                    }



                // This label joins both colour sources for the non-group path.
                nextsp2:
                    int red = firsthrgb % 256;
                    int green = (firsthrgb / 256) % 256;
                    int blue = (firsthrgb / 256 / 256) % 256;

                    int red2 = lasthrgb % 256;
                    int green2 = (lasthrgb / 256) % 256;
                    int blue2 = (lasthrgb / 256 / 256) % 256;

                    int firstHsl = pb.Rgb2Hsl(red, green, blue);
                    int lastHsl = pb.Rgb2Hsl(red2, green2, blue2);

                    int H = firstHsl % 256;
                    int S = (firstHsl / 256) % 256;
                    int L = (firstHsl / 256 / 256) % 256;

                    int red3 = lastHsl % 256;
                    int green3 = (lastHsl / 256) % 256;
                    int blue3 = (lastHsl / 256 / 256) % 256;

                    // L3 is the high byte of the last shape.
                    int L3 = (lastHsl / 256 / 256) % 256;

                    int chalv;

                    // The step rule is the same as above; integer division drops any remainder of
                    // the gap.
                    if ((Math.Abs(L3 - L)) < (m - 1))
                    {
                        chalv = (255 - L) / (m - 1);

                    }
                    else
                    {
                        chalv = (L3 - L) / (m - 1);
                        m = m - 1;
                    }

                    if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || firsts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (firsts.Fill.Visible == MsoTriState.msoTrue))
                    {
                        if ((lasts.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || lasts.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && (lasts.Fill.Visible == MsoTriState.msoTrue))
                        {
                            // Shapes 2 to m take the stepped fill; the return that follows keeps
                            // the outline loop from running.
                            for (int i = 2; i <= m; i++)
                            {
                                //L3 取整 会丢失颜色变化
                                //2x3y则变亮，2x3-y则变暗
                                int L2 = L + (i - 1) * chalv;
                                if (L2 > 255)
                                {
                                    L2 = 255;
                                }
                                else if (L2 < 0)
                                {
                                    L2 = 0;
                                }

                                // H and S stay at the first shape's values.
                                int chenggongRGB = pb.Hsl2Rgb(H, S, L2);

                                shs1[i].Fill.ForeColor.RGB = (chenggongRGB);
                            }; return;
                        }
                    }

                    if ((firsts.Type == Microsoft.Office.Core.MsoShapeType.msoLine && lasts.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || ((firsts.Fill.Visible == MsoTriState.msoFalse && firsts.Line.Visible == MsoTriState.msoTrue) && (lasts.Fill.Visible == MsoTriState.msoFalse && lasts.Line.Visible == MsoTriState.msoTrue)))
                    {
                        // Outline colours of shapes 2 to m are stepped. The method then ends,
                        // because nothing follows this loop.
                        for (int i = 2; i <= m; i++)
                        {
                            int L2 = L + (i - 1) * chalv;
                            if (L2 > 255)
                            {
                                L2 = 255;
                            }
                            else if (L2 < 0)
                            {
                                L2 = 0;
                            }

                            int chenggongRGB = pb.Hsl2Rgb(H, S, L2);

                            shs1[i].Line.ForeColor.RGB = (chenggongRGB);
                        }; 
                    }
                }

            }
        }

        /// <summary>
        /// Turns off 3D formatting on each shape in the selection, or on the picked children when
        /// the selection lies inside a group. It clears the 3D flag, both bevels, contour width and
        /// depth, and resets the 3D rotation.
        /// </summary>
        public void Button47_Click(object sender, RibbonControlEventArgs e)
        {
            PowerPoint.Selection activeshape = app.ActiveWindow.Selection;

            if (activeshape.Type == PpSelectionType.ppSelectionNone)
            {
                // With nothing selected, only a message is shown.
                MessageBox.Show("请先选中至少一个图形"); return;
            }

            else
            {
                // Picked children inside a group are used in place of the whole group.
                PowerPoint.ShapeRange shs = activeshape.ShapeRange; if (activeshape.HasChildShapeRange) { shs = activeshape.ChildShapeRange; }

                int n = shs.Count;

                // Every shape in the working range gets the same reset, whatever its type.
                for (int j = 1; j <= n; j++)
                {
                    // Bevels, contour and depth are also zeroed, so turning 3D back on later does
                    // not restore the old values.
                    shs[j].ThreeD.Visible = (MsoTriState.msoFalse);
                    shs[j].ThreeD.BevelBottomType = (MsoBevelType.msoBevelNone);
                    shs[j].ThreeD.BevelTopType = (MsoBevelType.msoBevelNone);
                    shs[j].ThreeD.ContourWidth = (0);
                    shs[j].ThreeD.Depth = (0);
                    // The rotation is reset last, after all other 3D values have been cleared.
                    shs[j].ThreeD.ResetRotation();
                }
            }
        }

        /// <summary>
        /// Gives each selected shape, or each member of a selected group, a round bevel on top and
        /// bottom. The bevel's depth and inset equal half of the shape's smaller side. Shapes with
        /// no 3D rotation also get a perspective camera. The Z position is then set to the bevel
        /// size, or to the largest member bevel for a group.
        /// </summary>
        public void Button48_Click(object sender, RibbonControlEventArgs e)
        {
            // The selection is read once and must not be empty.
            PowerPoint.Selection activeshape = app.ActiveWindow.Selection;
            if (activeshape.Type == PpSelectionType.ppSelectionNone)
            { MessageBox.Show("请选中一个图形"); return; }

            else
            {
                // Picked children inside a group take the place of the whole selection.
                PowerPoint.ShapeRange shs = activeshape.ShapeRange;
                if (activeshape.HasChildShapeRange) { shs = activeshape.ChildShapeRange; }

                int n = shs.Count;
                float width;
                float height;
                // share holds the current shape's bevel size and is reassigned for each shape or
                // member.
                float share = 0;
                for (int i = 1; i <= n; i++)
                {
                    //若为一个组合
                    if (shs[i].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                    {
                        // depthmax collects the largest member bevel, which later becomes the
                        // group's Z.
                        float depthmax = 0;
                        for (int j = 1; j <= shs[i].GroupItems.Count; j++)
                        {
                            // Example: a 200 by 100 member gives 100 and 50, so its share is 50. A
                            // second member of 60 by 300 gives 30, so depthmax stays 50.
                            width = shs[i].GroupItems[j].Width / 2;
                            height = shs[i].GroupItems[j].Height / 2;
                            share = Math.Min(width, height);
                            depthmax = Math.Max(share, depthmax);

                            // Members get the bevel one by one; the group itself gets none. The
                            // same value is used for top and bottom depth and for inset.
                            shs[i].GroupItems[j].ThreeD.BevelBottomType = MsoBevelType.msoBevelCircle;
                            shs[i].GroupItems[j].ThreeD.BevelBottomDepth = share;
                            shs[i].GroupItems[j].ThreeD.BevelBottomInset = share;
                            shs[i].GroupItems[j].ThreeD.BevelTopType = MsoBevelType.msoBevelCircle;
                            shs[i].GroupItems[j].ThreeD.BevelTopDepth = share;
                            shs[i].GroupItems[j].ThreeD.BevelTopInset = share;
                        }
                        //形状无初始化数据时，会导致无法显示3d，且即便是之前显示了也会在关闭powerpoint之后丢失，原因不明
                        if (shs[i].ThreeD.RotationX == 0 && shs[i].ThreeD.RotationY == 0 && shs[i].ThreeD.RotationZ == 0)
                        {
                            // These camera settings are applied only when all three rotations are
                            // zero, so a shape that is already rotated keeps its view.
                            shs[i].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                            shs[i].ThreeD.FieldOfView = 45;
                            shs[i].ThreeD.RotationX = 350;
                            shs[i].ThreeD.RotationY = 10;
                            shs[i].ThreeD.RotationZ = 0;
                        }
                        // The group's Z is the largest member bevel, for example 50 in the case
                        // above.
                        shs[i].ThreeD.Z = depthmax;
                    }

                    else
                    {
                        //单个形状
                        width = shs[i].Width / 2;
                        // Example: a single 120 by 80 shape gives 60 and 40, so both bevels get
                        // depth and inset 40.
                        height = shs[i].Height / 2;
                        share = Math.Min(width, height);

                        // The bevel is set on the shape itself, with equal top and bottom values.
                        shs[i].ThreeD.BevelBottomType = MsoBevelType.msoBevelCircle;
                        shs[i].ThreeD.BevelBottomDepth = share;
                        shs[i].ThreeD.BevelBottomInset = share;
                        shs[i].ThreeD.BevelTopType = MsoBevelType.msoBevelCircle;
                        shs[i].ThreeD.BevelTopDepth = share;
                        shs[i].ThreeD.BevelTopInset = share;
                        //形状无初始化数据时，会导致无法显示3d，且即便是之前显示了也会在关闭powerpoint之后丢失，原因不明
                        if (shs[i].ThreeD.RotationX == 0 && shs[i].ThreeD.RotationY == 0 && shs[i].ThreeD.RotationZ == 0)
                        {
                            // As for groups, the preset camera and rotations are set only for a
                            // shape with all rotations at zero.
                            shs[i].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                            shs[i].ThreeD.FieldOfView = 45;
                            shs[i].ThreeD.RotationX = 350;
                            shs[i].ThreeD.RotationY = 10;
                            shs[i].ThreeD.RotationZ = 0;
                        }
                        // Z equals the bevel size, for example 40 for the 120 by 80 shape.
                        shs[i].ThreeD.Z = share;
                    }
                }
            }
        }
    }
}
