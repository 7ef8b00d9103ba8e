/*
 * Recolours a run of text or a set of shapes so their hues step around a colour wheel from the
 * first item's colour, using the last item's colour to set the distance, while the first item
 * keeps its colour. Button40_Click reads the current PowerPoint selection and takes one of three
 * paths: selected text, the members of one selected group, or several selected shapes (or shapes
 * picked inside a group). Each path splits the Office RGB integer of the first and last item into
 * bytes, passes them to pb.Rgb2Hsl, and steps the lowest byte of the result. It then writes
 * pb.Hsl2Rgb's output to every later item, with the other two bytes taken from the first item.
 * What the first and last items are decides whether text colour, shape fill or shape line is
 * changed.
 */
using System;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Windows.Forms;

namespace OneKeyTools10
{
    public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// The branch depends only on the selection type and on the first shape in the range. A
        /// selection that matches no branch, such as two plain shapes, ends without any message.
        /// </summary>
        public void Button40_Click(object sender, RibbonControlEventArgs e)
        {
            Selection oSelection = app.ActiveWindow.Selection;
            // An empty selection is the only case that shows the list of supported selections.
            if (oSelection.Type == PpSelectionType.ppSelectionNone)
                System.Windows.Forms.MessageBox.Show("支持的情形有：" + Environment.NewLine + "1.选中至少3个纯色形状，且第1个形状不能是组合" + Environment.NewLine + "2.只选中一个组合，且组合内有三个形状" + Environment.NewLine + "3.选中一个组合内三个以上形状" + Environment.NewLine + "4.选中文字");
            else if (oSelection.Type == PpSelectionType.ppSelectionShapes//选中一个文本框的情况添加进来
                && oSelection.ShapeRange.Count == 1
                && oSelection.ShapeRange.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue
                && oSelection.ShapeRange.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue
                || oSelection.Type == PpSelectionType.ppSelectionText)
            {
                // Because && binds tighter than ||, this branch runs for a single shape that holds
                // text or for any text selection. Both cases read the characters through
                // Selection.TextRange.
                Microsoft.Office.Interop.PowerPoint.TextRange sRange = oSelection.TextRange;
                //渐变色
                int totalChars = sRange.Text.Count();
                // A single character has no hue to step towards, so it is left as it is.
                if (totalChars < 2) return;
                //获取首尾字符的RGB颜色
                int cmin = sRange.Characters(1, -1).Font.Color.RGB;
                // The last character's colour only sets the target hue. The loop below recolours
                // that character too, so it ends at minh ± (n-1)·step, which equals maxh only when
                // the gap divides evenly.
                int cmax = sRange.Characters(totalChars, -1).Font.Color.RGB;//输出时要作为最后一个
                //转为HSL
                int minr = cmin % 256;
                // Office keeps colours as R + 256·G + 65536·B, so each byte is taken by division
                // and modulo. For example, 33023 gives red 255, green 128 and blue 0.
                int ming = cmin / 256 % 256;
                int minb = cmin / 256 / 256 % 256;
                int maxr = cmax % 256;
                int maxg = cmax / 256 % 256;
                int maxb = cmax / 256 / 256 % 256;
                // The packed result is split the same way, and its lowest byte is the value
                // stepped below.
                int cminhsl = pb.Rgb2Hsl(minr, ming, minb);
                int cmaxhsl = pb.Rgb2Hsl(maxr, maxg, maxb);
                // From the end colour only the lowest byte is used. The first character's second
                // and third bytes go into every new colour.
                int minh = cminhsl % 256;
                int mins = cminhsl / 256 % 256;
                int minl = cminhsl / 256 / 256 % 256;
                int maxh = cmaxhsl % 256;
                int maxs = cmaxhsl / 256 % 256;

                #region "HSL色相差值算法"
                // Gaps are measured on a ring of 256, so the shorter way round is kept. For
                // example, minh 10 and maxh 200 give 190, which becomes 66.
                int huegap = Math.Abs(maxh - minh);
                if (huegap >= 128) huegap = 256 - huegap;
                // This is true when maxh lies less than half a turn ahead of minh, counting
                // through 255→0. For 10 and 200 it is false, so the hue decreases from 10.
                bool isclockwise = (maxh - minh < 128) && (maxh - minh >= 0) || (minh - maxh >= 128);
                //基本功能2，根据所选颜色按颜色环均匀渐变，区分顺时针和逆时针。
                int tweenb = huegap / (totalChars - 1);
                if (isclockwise)
                {
                    // The loop starts at 2, so the first character keeps its colour.
                    for (int i = 2; i <= totalChars; i++)
                    {
                        // Values above 255 are passed to Hsl2Rgb unchanged.
                        int ch = minh + (i - 1) * tweenb;
                        int cc = pb.Hsl2Rgb(ch, mins, minl);
                        sRange.Characters(i, -1).Font.Color.RGB = cc;
                    }
                }
                else
                {
                    for (int i = 2; i <= totalChars; i++)
                    {
                        // Going the other way, ch can drop below 0 (for example 10 - 66 = -56). It
                        // is passed to Hsl2Rgb as it is.
                        int ch = minh - (i - 1) * tweenb;
                        int cc = pb.Hsl2Rgb(ch, mins, minl);
                        sRange.Characters(i, -1).Font.Color.RGB = cc;
                    }
                }
                #endregion

            }
            else if (oSelection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes
                && (oSelection.ShapeRange[1].Type == MsoShapeType.msoGroup//选中一个组合、不同的组合
                   && oSelection.ShapeRange.Count == 1 || (oSelection.ShapeRange[1].Type == MsoShapeType.msoFreeform || oSelection.ShapeRange[1].Type == MsoShapeType.msoAutoShape || oSelection.ShapeRange[1].Type == MsoShapeType.msoPicture || oSelection.ShapeRange[1].Type == MsoShapeType.msoLine)
                   && oSelection.ShapeRange.Count >= 3))//选中一个组合之间选中至少3个自选图形
            {

                Microsoft.Office.Interop.PowerPoint.ShapeRange sArray = oSelection.ShapeRange;
                // When shapes are picked inside a group, the outer range holds only the group,
                // which passed the Count == 1 test above. The picked members are used instead.
                if (oSelection.HasChildShapeRange)//有子形状的说明是用shift选的形状
                    sArray = oSelection.ChildShapeRange;
                int totalcountofshapes = sArray.Count;
                // A lone selected group means its members are recoloured in z-order, with item 1
                // as the start and the last item as the end.
                if (totalcountofshapes == 1 && sArray[1].Type == MsoShapeType.msoGroup)
                {
                    #region "组合内有三个形状"
                    // At least three members are needed; with fewer, only the message below is
                    // shown.
                    if (sArray[1].GroupItems.Count >= 3)
                    {
                        totalcountofshapes = sArray[1].GroupItems.Count;
                        //判断前面是不是纯色
                        Microsoft.Office.Interop.PowerPoint.Shape first = sArray[1].GroupItems[1];
                        Microsoft.Office.Interop.PowerPoint.Shape last = sArray[1].GroupItems[totalcountofshapes];
                        int firstcolor = 0;
                        int lastcolor = 0;
                        // Fills are used only when both end shapes are autoshapes, freeforms or
                        // pictures with a visible fill. The shapes in between are written the same
                        // way whatever they are.
                        if ((first.Type == MsoShapeType.msoAutoShape || first.Type == MsoShapeType.msoFreeform || first.Type == MsoShapeType.msoPicture) && first.Fill.Visible == MsoTriState.msoTrue && (last.Type == MsoShapeType.msoAutoShape || last.Type == MsoShapeType.msoFreeform || last.Type == MsoShapeType.msoPicture) && last.Fill.Visible == MsoTriState.msoTrue)
                        {
                            firstcolor = first.Fill.ForeColor.RGB;
                            lastcolor = last.Fill.ForeColor.RGB;
                        }
                        else if ((first.Type == MsoShapeType.msoLine && last.Type == MsoShapeType.msoLine) || (first.Fill.Visible == MsoTriState.msoFalse && first.Line.Visible == MsoTriState.msoTrue && last.Fill.Visible == MsoTriState.msoFalse && last.Line.Visible == MsoTriState.msoTrue))
                        {
                            // Outlines are used when both ends are lines, or both have no fill but
                            // a visible line. If neither test holds, both colours stay 0 and no
                            // loop below matches, so nothing is changed.
                            firstcolor = first.Line.ForeColor.RGB;
                            lastcolor = last.Line.ForeColor.RGB;
                        }
                        //之后的基本功能是一样的
                        int red = firstcolor % 256;
                        int green = firstcolor / 256 % 256;
                        int blue = firstcolor / 256 / 256 % 256;
                        int red2 = lastcolor % 256;
                        int green2 = lastcolor / 256 % 256;
                        int blue2 = lastcolor / 256 / 256 % 256;
                        // The bytes of the result are named H, L and S here and passed to Hsl2Rgb
                        // in the same byte order as in the text branch.
                        int hslfirst = pb.Rgb2Hsl(red, green, blue);
                        int hslend = pb.Rgb2Hsl(red2, green2, blue2);
                        int H = hslfirst % 256;
                        int L = hslfirst / 256 % 256;
                        int S = hslfirst / 256 / 256 % 256;
                        int H2 = hslend % 256;
                        int L2 = hslend / 256 % 256;
                        int S2 = hslend / 256 / 256 % 256;
                        // An end hue that is below the start or less than 3 ahead is replaced by a
                        // point half a turn on, for example H 200 and H2 50 give H2 328. From here
                        // on, H2 - H is always at least 3, so the modulo below never divides by
                        // zero.
                        if (H2 - H < 3)
                            H2 = H + 128;
                        // The even step is used only while the gap is at least n-1. For example,
                        // gap 10 with 8 shapes gives step 10/7 = 1. Smaller gaps go to the modulo
                        // pattern below, because the step would be zero.
                        if (Math.Abs(H2 - H) >= totalcountofshapes - 1)//4以上颜色分布在颜色环上
                        {
                            // For example, H 20 and H2 80 with 4 shapes give a step of 20, so
                            // shapes 2 to 4 get 40, 60 and 80. With a gap of 10 and 5 shapes the
                            // step is 2 and the last shape gets H+8.
                            int tween = (H2 - H) / (totalcountofshapes - 1);
                            if ((first.Type == MsoShapeType.msoAutoShape || first.Type == MsoShapeType.msoFreeform || first.Type == MsoShapeType.msoPicture) && first.Fill.Visible == MsoTriState.msoTrue && (last.Type == MsoShapeType.msoAutoShape || last.Type == MsoShapeType.msoFreeform || last.Type == MsoShapeType.msoPicture) && last.Fill.Visible == MsoTriState.msoTrue)
                            {
                                // The fill test is repeated so that each loop writes the same
                                // property the start and end colours were read from.
                                for (int i = 2; i <= totalcountofshapes; i++)
                                {
                                    int H3 = H + (i - 1) * tween;
                                    int c = pb.Hsl2Rgb(H3, L, S);
                                    sArray[1].GroupItems[i].Fill.ForeColor.RGB = c;
                                }
                            }
                            else if ((first.Type == MsoShapeType.msoLine && last.Type == MsoShapeType.msoLine) || (first.Fill.Visible == MsoTriState.msoFalse && first.Line.Visible == MsoTriState.msoTrue && last.Fill.Visible == MsoTriState.msoFalse && last.Line.Visible == MsoTriState.msoTrue))
                            {
                                for (int i = 2; i <= totalcountofshapes; i++)
                                {
                                    int H3 = H + (i - 1) * tween;
                                    int c = pb.Hsl2Rgb(H3, L, S);
                                    sArray[1].GroupItems[i].Line.ForeColor.RGB = c;
                                }
                            }
                        }
                        else
                        {
                            if ((first.Type == MsoShapeType.msoAutoShape || first.Type == MsoShapeType.msoFreeform || first.Type == MsoShapeType.msoPicture) && first.Fill.Visible == MsoTriState.msoTrue && (last.Type == MsoShapeType.msoAutoShape || last.Type == MsoShapeType.msoFreeform || last.Type == MsoShapeType.msoPicture) && last.Fill.Visible == MsoTriState.msoTrue)
                            {
                                for (int i = 2; i <= totalcountofshapes; i++)
                                {
                                    // Here the gap d is smaller than n-1, so the hues cycle within
                                    // H to H+d-1. For d 3 and 8 shapes, shapes 2 to 8 get offsets
                                    // 2, 0, 1, 1, 2, 0, 1. While i ≤ d+1 the offset comes from i,
                                    // and after that from i-1.
                                    int Hn = (i - 1) % (H2 - H);
                                    if (H2 - H < 0) Hn = -Hn;
                                    if (i <= Math.Abs(H2 - H) + 1)
                                    {
                                        Hn = i % (H2 - H);
                                        if (H2 - H < 0) Hn = -Hn;
                                    }
                                    int H3 = H + Hn;
                                    int c = pb.Hsl2Rgb(H3, L, S);
                                    sArray[1].GroupItems[i].Fill.ForeColor.RGB = c;
                                }
                            }
                            else if ((first.Type == MsoShapeType.msoLine && last.Type == MsoShapeType.msoLine) || (first.Fill.Visible == MsoTriState.msoFalse && first.Line.Visible == MsoTriState.msoTrue && last.Fill.Visible == MsoTriState.msoFalse && last.Line.Visible == MsoTriState.msoTrue))
                            {
                                for (int i = 2; i <= totalcountofshapes; i++)
                                {
                                    // This is the same offset pattern as for fills, written to the
                                    // outline colour.
                                    int Hn = (i - 1) % (H2 - H);
                                    if (H2 - H < 0) Hn = -Hn;
                                    if (i <= Math.Abs(H2 - H) + 1)
                                    {
                                        Hn = i % (H2 - H);
                                        if (H2 - H < 0) Hn = -Hn;
                                    }
                                    int H3 = H + Hn;
                                    int c = pb.Hsl2Rgb(H3, L, S);
                                    sArray[1].GroupItems[i].Line.ForeColor.RGB = c;
                                }
                            }
                        }
                    }
                    else
                        System.Windows.Forms.MessageBox.Show("组合内需有三个以上形状");
                    #endregion
                }
                else
                {//有前提条件：所有待配色形状应为纯色
                    //按最前面的形状和最后一个形状的颜色差分布
                    //首先拿到这两个形状
                    // One shape picked inside a group has no second shape to step towards.
                    if (totalcountofshapes < 2) return;
                    // The first and last shapes in selection order set the colours. Only the first
                    // shape's type was checked on entry, so the last shape's type decides here
                    // too.
                    Microsoft.Office.Interop.PowerPoint.Shape first = sArray[1];
                    Microsoft.Office.Interop.PowerPoint.Shape last = sArray[totalcountofshapes];
                    int firstcolor = 0;
                    int lastcolor = 0;
                    // This is the same fill test as in the group path. If neither this test nor
                    // the line test holds, both colours stay 0 and no shape is written.
                    if ((first.Type == MsoShapeType.msoAutoShape || first.Type == MsoShapeType.msoFreeform || first.Type == MsoShapeType.msoPicture) && first.Fill.Visible == MsoTriState.msoTrue && (last.Type == MsoShapeType.msoAutoShape || last.Type == MsoShapeType.msoFreeform || last.Type == MsoShapeType.msoPicture) && last.Fill.Visible == MsoTriState.msoTrue)
                    {
                        firstcolor = first.Fill.ForeColor.RGB;
                        lastcolor = last.Fill.ForeColor.RGB;
                    }
                    else if ((first.Type == MsoShapeType.msoLine && last.Type == MsoShapeType.msoLine) || (first.Fill.Visible == MsoTriState.msoFalse && first.Line.Visible == MsoTriState.msoTrue && last.Fill.Visible == MsoTriState.msoFalse && last.Line.Visible == MsoTriState.msoTrue))
                    {
                        firstcolor = first.Line.ForeColor.RGB;
                        lastcolor = last.Line.ForeColor.RGB;
                    }
                    //是否纯色可经过fill.visible判断
                    //此时有两种色，可均匀分配。
                    int red = firstcolor % 256;
                    int green = firstcolor / 256 % 256;
                    int blue = firstcolor / 256 / 256 % 256;
                    int red2 = lastcolor % 256;
                    int green2 = lastcolor / 256 % 256;
                    int blue2 = lastcolor / 256 / 256 % 256;
                    // The colours are unpacked and the end hue is redirected exactly as in the
                    // group path. Only the end colour's lowest byte is used.
                    int hslfirst = pb.Rgb2Hsl(red, green, blue);
                    int hslend = pb.Rgb2Hsl(red2, green2, blue2);
                    int H = hslfirst % 256;
                    int L = hslfirst / 256 % 256;
                    int S = hslfirst / 256 / 256 % 256;
                    int H2 = hslend % 256;
                    int L2 = hslend / 256 % 256;
                    int S2 = hslend / 256 / 256 % 256;
                    // As in the group path, this keeps H2 - H at 3 or more, so the even step below
                    // is positive and the modulo is never taken by zero.
                    if (H2 - H < 3)
                        H2 = H + 128;
                    // Same threshold as the group branch: the gap must be at least n-1 for the
                    // even step, otherwise the modulo cycle below is used.
                    if (Math.Abs(H2 - H) >= totalcountofshapes - 1)//4以上颜色分布在颜色环上
                    {
                        // For example, H 100 with an end of 160 over 4 shapes gives 20, so shapes
                        // 2 to 4 get 120, 140 and 160.
                        int tween = (H2 - H) / (totalcountofshapes - 1);
                        if ((first.Type == MsoShapeType.msoAutoShape || first.Type == MsoShapeType.msoFreeform || first.Type == MsoShapeType.msoPicture) && first.Fill.Visible == MsoTriState.msoTrue && (last.Type == MsoShapeType.msoAutoShape || last.Type == MsoShapeType.msoFreeform || last.Type == MsoShapeType.msoPicture) && last.Fill.Visible == MsoTriState.msoTrue)
                        {
                            for (int i = 2; i <= totalcountofshapes; i++)
                            {
                                int H3 = H + (i - 1) * tween;
                                int c = pb.Hsl2Rgb(H3, L, S);
                                // Every later shape in the range gets a fill colour, including
                                // shapes in between whose type was never checked.
                                sArray[i].Fill.ForeColor.RGB = c;
                            }
                        }
                        else if ((first.Type == MsoShapeType.msoLine && last.Type == MsoShapeType.msoLine) || (first.Fill.Visible == MsoTriState.msoFalse && first.Line.Visible == MsoTriState.msoTrue && last.Fill.Visible == MsoTriState.msoFalse && last.Line.Visible == MsoTriState.msoTrue))
                        {
                            for (int i = 2; i <= totalcountofshapes; i++)
                            {
                                int H3 = H + (i - 1) * tween;
                                int c = pb.Hsl2Rgb(H3, L, S);
                                sArray[i].Line.ForeColor.RGB = c;
                            }
                        }
                    }
                    else
                    {
                        if ((first.Type == MsoShapeType.msoAutoShape || first.Type == MsoShapeType.msoFreeform || first.Type == MsoShapeType.msoPicture) && first.Fill.Visible == MsoTriState.msoTrue && (last.Type == MsoShapeType.msoAutoShape || last.Type == MsoShapeType.msoFreeform || last.Type == MsoShapeType.msoPicture) && last.Fill.Visible == MsoTriState.msoTrue)
                        {
                            for (int i = 2; i <= totalcountofshapes; i++)
                            {
                                // When the gap is below n-1, this gives the same cycling offsets
                                // as the group path. For example, d 3 with 8 shapes gives 2, 0, 1,
                                // 1, 2, 0, 1.
                                int Hn = (i - 1) % (H2 - H);
                                if (H2 - H < 0) Hn = -Hn;
                                if (i <= Math.Abs(H2 - H) + 1)
                                {
                                    Hn = i % (H2 - H);
                                    if (H2 - H < 0) Hn = -Hn;
                                }
                                int H3 = H + Hn;
                                int c = pb.Hsl2Rgb(H3, L, S);
                                sArray[i].Fill.ForeColor.RGB = c;
                            }
                        }
                        else if ((first.Type == MsoShapeType.msoLine && last.Type == MsoShapeType.msoLine) || (first.Fill.Visible == MsoTriState.msoFalse && first.Line.Visible == MsoTriState.msoTrue && last.Fill.Visible == MsoTriState.msoFalse && last.Line.Visible == MsoTriState.msoTrue))
                        {
                            for (int i = 2; i <= totalcountofshapes; i++)
                            {
                                int Hn = (i - 1) % (H2 - H);
                                if (H2 - H < 0) Hn = -Hn;
                                if (i <= Math.Abs(H2 - H) + 1)
                                {
                                    Hn = i % (H2 - H);
                                    if (H2 - H < 0) Hn = -Hn;
                                }
                                int H3 = H + Hn;
                                int c = pb.Hsl2Rgb(H3, L, S);
                                // The outline colour is written to shapes 2 to n, and shape 1
                                // keeps its own line colour.
                                sArray[i].Line.ForeColor.RGB = c;
                            }
                        }
                    }
                }
            }
        }

    }
}
