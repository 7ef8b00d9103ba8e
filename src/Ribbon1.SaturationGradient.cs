/*
 * Recolours selected text characters or a series of shapes so that the first item keeps its colour
 * and every later item gets a colour rebuilt from the first item's H and L bytes and a stepped S
 * byte. The handler reads the active PowerPoint selection and takes the start and end colours from
 * the first and last character, group item or range shape. It splits each packed RGB into bytes
 * and passes them through pb.Rgb2Hsl, then writes the results of pb.Hsl2Rgb back item by item.
 * Text, a lone group, and a multi-shape or in-group selection each run their own copy of the same
 * arithmetic. Other selections change nothing, and an empty selection only shows the list of
 * supported cases.
 */
using Microsoft.CSharp;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using System;
using System.Drawing;
using System.Linq;
using System.Speech.Synthesis;
using System.Speech.Recognition;
using System.Windows.Forms;
using cs = Microsoft.CSharp.RuntimeBinder;

namespace OneKeyTools10
{
    public partial class Ribbon1 : RibbonBase
    {
        /// <summary>
        /// Keeps no state between clicks. Every write goes straight to the slide objects as the
        /// loops run, one item at a time.
        /// </summary>
        public void Button41_Click(object sender, RibbonControlEventArgs e)
        {
            Selection curSel = app.ActiveWindow.Selection;

            // With nothing selected, the handler only shows a message listing the supported
            // selections: three or more solid shapes whose first is not a group, a single group
            // holding three shapes, three or more shapes picked inside a group, or selected text.
            if (curSel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("支持的情形有：" + Environment.NewLine + "1.选中至少3个纯色形状，且第1个形状不能是组合" + Environment.NewLine + "2.只选中一个组合，且组合内有三个形状" + Environment.NewLine + "3.选中一个组合内三个以上形状" + Environment.NewLine + "4.选中文字");
            }
            // 下面是“或”关系，输入框文本或是选中文本框文本
            else if ((
                    (curSel.Type == PpSelectionType.ppSelectionShapes &&
                    curSel.ShapeRange.Count == 1 &&
                    curSel.ShapeRange.HasTextFrame == MsoTriState.msoTrue &&
                    curSel.ShapeRange.TextFrame.HasText == MsoTriState.msoTrue) ||
                    curSel.Type == PpSelectionType.ppSelectionText
                    ))
            {
                // Both the text-box case and the text-selection case read their characters through
                // the selection's own TextRange.
                TextRange radText = curSel.TextRange;
                // Count() counts the chars of the string, spaces and line breaks included. The
                // loops below use that count as the last 1-based position they pass to Characters.
                int textCnt = radText.Text.Count(); // 文本数
                // A single character has no saturation to step towards, so it is left as it is.
                if (textCnt < 2) return;
                // The start colour is taken from character 1 only. Characters with other colours
                // in between are overwritten without being read.
                int beginTextColor = radText.Characters(1, -1).Font.Color.RGB; // 前色

                // The end colour is read from the last character. That character is then
                // recoloured by the loop, so its own H and L are replaced.
                int finishTextColor = radText.Characters(textCnt, -1).Font.Color.RGB; // 后色
                // The packed RGB value holds red in the lowest byte, then green, then blue, and
                // repeated division by 256 peels them off. For example, 0x3366CC gives R 204, G
                // 102 and B 51.
                int beginR = beginTextColor % 256;
                int beginG = (beginTextColor / 256) % 256;
                int beginB = ((beginTextColor / 256) / 256) % 256;

                int finishR = finishTextColor % 256;
                int finishG = (finishTextColor / 256) % 256;
                int finishB = ((finishTextColor / 256) / 256) % 256;

                int beginHSL = pb.Rgb2Hsl(beginR, beginG, beginB);
                int finishHSL = pb.Rgb2Hsl(finishR, finishG, finishB);

                // The int returned by Rgb2Hsl is split the same way: the lowest byte is named H,
                // then S, then L. Of the end colour only its S feeds the result, because every
                // later item gets the start's H and L.
                int beginH = beginHSL % 256;
                int beginS = (beginHSL / 256) % 256;
                int beginL = ((beginHSL / 256) / 256) % 256;

                int finishH = finishHSL % 256;
                int finishS = (finishHSL / 256) % 256;
                int finishL = ((finishHSL / 256) / 256) % 256;

                // Any difference below 3, including any drop in S, is replaced by a rise of 128.
                // From here on, finishS - beginS is at least 3. For example, beginS 100 and
                // finishS 90 become a target of 228. Nothing clamps the target, so beginS 200
                // gives 328.
                if (finishS - beginS < 3)
                {
                    finishS = beginS + 128;
                }

                // When the gap is at least the number of steps, each later character moves by an
                // equal whole step. Otherwise the cycling offsets in the else branch are used.
                if (Math.Abs(finishS - beginS) >= textCnt - 1)
                {
                    // Integer division drops the remainder, so the last character lands at or
                    // below finishS. For example, beginS 40, finishS 201 and 5 characters give a
                    // step of 40 and S values 80, 120, 160 and 200.
                    int lastChange = (finishS - beginS) / (textCnt - 1);
                    for (int i = 2; i <= textCnt; i++)
                    {
                        // Named midL, but it holds the stepped S. Character 1 keeps its colour
                        // because the loop starts at 2.
                        int midL = beginS + (i - 1) * lastChange;
                        // H and L stay those of the first character for every position, so only
                        // the middle byte differs from item to item.
                        int midRGB = pb.Hsl2Rgb(beginH, midL, beginL);
                        radText.Characters(i, -1).Font.Color.RGB = midRGB;
                    }
                }
                else
                {
                    // Reached only when the gap is smaller than the number of steps, for example a
                    // gap of 3 over 10 characters.
                    for (int i = 2; i <= textCnt; i++)
                    {
                        // Outside the early range this offset is (i - 1) % gap. With a gap of 3,
                        // characters 5 to 10 get 1, 2, 0, 1, 2, 0.
                        int lastChange = (i - 1) % (finishS - beginS);
                        if (finishS - beginS < 0)
                        {
                            lastChange = -lastChange;
                        }

                        // For positions up to gap + 1 the offset is i % gap instead. With a gap of
                        // 3, characters 2 to 4 get 2, 0, 1.
                        if (i <= Math.Abs(finishS - beginS) + 1)
                        {
                            lastChange = i % (finishS - beginS);
                            if (finishS - beginS < 0)
                            {
                                lastChange = -lastChange;
                            }
                        }
                        // Only the offset is added, not a running total, so S stays between beginS
                        // and beginS + gap - 1 in this branch.
                        int midL = beginS + lastChange;
                        int midRGB = pb.Hsl2Rgb(beginH, midL, beginL);
                        radText.Characters(i, -1).Font.Color.RGB = midRGB;
                    }
                }
            }
            else if (curSel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && ((curSel.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup && (curSel.ShapeRange.Count == 1)) || ((curSel.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || curSel.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || curSel.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoPicture || curSel.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoLine) && curSel.ShapeRange.Count >= 3)))
            {
                // Starts from the top-level selection. When shapes are picked inside a group,
                // ChildShapeRange replaces it, so counts and indexes refer to those inner shapes.
                Microsoft.Office.Interop.PowerPoint.ShapeRange curSelShapeRange = curSel.ShapeRange;
                if (curSel.HasChildShapeRange)
                {
                    curSelShapeRange = curSel.ChildShapeRange;
                }

                int curSelCnt = curSelShapeRange.Count;
                // Exactly one group in the working range is handled through its GroupItems. Every
                // other range goes to the else branch further down.
                if (curSelCnt == 1 && curSelShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
                {
                    // Fewer than three items only shows a message. With three or more, the first
                    // and last items in GroupItems order set the colours, and every item from the
                    // second on is rewritten.
                    if (curSelShapeRange[1].GroupItems.Count >= 3)
                    {
                        curSelCnt = curSelShapeRange[1].GroupItems.Count;
                        Microsoft.Office.Interop.PowerPoint.Shape startShape = curSelShapeRange[1].GroupItems[1];
                        Microsoft.Office.Interop.PowerPoint.Shape finishShape = curSelShapeRange[1].GroupItems[curSelCnt];

                        // Both colours stay 0 if the two ends pass neither test below. In that
                        // case nothing is written later, because the same tests guard the writes.
                        int startColor = 0;
                        int finishColor = 0;
                        // Fill colours are used when both ends are autoshapes, freeforms or
                        // pictures with a visible fill. Line colours are used when both ends are
                        // lines, or both have no fill but a visible outline.
                        if ((startShape.Type == MsoShapeType.msoAutoShape
                            || startShape.Type == MsoShapeType.msoFreeform
                            || startShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                            && startShape.Fill.Visible == MsoTriState.msoTrue
                            && (finishShape.Type == MsoShapeType.msoAutoShape
                            || finishShape.Type == MsoShapeType.msoFreeform
                            || finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                            && finishShape.Fill.Visible == MsoTriState.msoTrue)
                        {
                            startColor = startShape.Fill.ForeColor.RGB;
                            finishColor = finishShape.Fill.ForeColor.RGB;
                        }
                        else if (startShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine && finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine
                            || startShape.Fill.Visible == MsoTriState.msoFalse && startShape.Line.Visible == MsoTriState.msoTrue && finishShape.Fill.Visible == MsoTriState.msoFalse && finishShape.Line.Visible == MsoTriState.msoTrue)
                        {
                            // The outline colour is read for a pair of lines, or for two
                            // outline-only shapes, and the same property is written on every later
                            // item.
                            startColor = startShape.Line.ForeColor.RGB;
                            finishColor = finishShape.Line.ForeColor.RGB;
                        }

                        // Same byte split, H/S/L split and gap rule as the text branch, with the
                        // group's item count in place of the character count.
                        int beginR = startColor % 256;
                        int beginG = (startColor / 256) % 256;
                        int beginB = ((startColor / 256) / 256) % 256;

                        int finishR = finishColor % 256;
                        int finishG = (finishColor / 256) % 256;
                        int finishB = ((finishColor / 256) / 256) % 256;

                        int beginHSL = pb.Rgb2Hsl(beginR, beginG, beginB);
                        int finishHSL = pb.Rgb2Hsl(finishR, finishG, finishB);

                        int beginH = beginHSL % 256;
                        int beginS = (beginHSL / 256) % 256;
                        int beginL = ((beginHSL / 256) / 256) % 256;

                        int finishH = finishHSL % 256;
                        int finishS = (finishHSL / 256) % 256;
                        int finishL = ((finishHSL / 256) / 256) % 256;

                        if (finishS - beginS < 3)
                        {
                            finishS = beginS + 128;
                        }

                        // For example, 5 items and a gap of 128 give a step of 32, so items 2 to 5
                        // get beginS + 32, 64, 96 and 128.
                        if (Math.Abs(finishS - beginS) >= curSelCnt - 1)
                        {
                            int lastChange = (finishS - beginS) / (curSelCnt - 1);
                            // The fill-or-line test is repeated here and decides which property of
                            // items 2 to n is written. Middle items are never checked, so each
                            // gets whatever property the two ends chose.
                            if ((startShape.Type == MsoShapeType.msoAutoShape
                                || startShape.Type == MsoShapeType.msoFreeform
                                || startShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                                && startShape.Fill.Visible == MsoTriState.msoTrue
                                && (finishShape.Type == MsoShapeType.msoAutoShape
                                || finishShape.Type == MsoShapeType.msoFreeform
                                || finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                                && finishShape.Fill.Visible == MsoTriState.msoTrue)
                            {
                                for (int i = 2; i <= curSelCnt; i++)
                                {
                                    int midL = beginS + (i - 1) * lastChange;
                                    int midRGB = pb.Hsl2Rgb(beginH, midL, beginL);
                                    // GroupItems is 1-based like i, so the loop covers the second
                                    // item through the last one.
                                    curSelShapeRange[1].GroupItems[i].Fill.ForeColor.RGB = midRGB;
                                }
                            }
                            else if (startShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine && finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine
                                || startShape.Fill.Visible == MsoTriState.msoFalse && startShape.Line.Visible == MsoTriState.msoTrue && finishShape.Fill.Visible == MsoTriState.msoFalse && finishShape.Line.Visible == MsoTriState.msoTrue)
                            {
                                for (int i = 2; i <= curSelCnt; i++)
                                {
                                    int midL = beginS + (i - 1) * lastChange;
                                    int midRGB = pb.Hsl2Rgb(beginH, midL, beginL);
                                    // The same loop as the fill case, with the stepped colour
                                    // going to each item's outline.
                                    curSelShapeRange[1].GroupItems[i].Line.ForeColor.RGB = midRGB;
                                }
                            }
                        }
                        else
                        {
                            // Small-gap path for a group. It uses the same per-item offsets as the
                            // text branch instead of a fixed step.
                            if ((startShape.Type == MsoShapeType.msoAutoShape
                                || startShape.Type == MsoShapeType.msoFreeform
                                || startShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                                && startShape.Fill.Visible == MsoTriState.msoTrue
                                && (finishShape.Type == MsoShapeType.msoAutoShape
                                || finishShape.Type == MsoShapeType.msoFreeform
                                || finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                                && finishShape.Fill.Visible == MsoTriState.msoTrue)
                            {
                                for (int i = 2; i <= curSelCnt; i++)
                                {
                                    // For example, a gap of 3 and 6 items give items 2 to 6 the
                                    // offsets 2, 0, 1, 1 and 2.
                                    int lastChange = (i - 1) % (finishS - beginS);
                                    if (finishS - beginS < 0)
                                    {
                                        lastChange = -lastChange;
                                    }

                                    if (i <= Math.Abs(finishS - beginS) + 1)
                                    {
                                        lastChange = i % (finishS - beginS);
                                        if (finishS - beginS < 0)
                                        {
                                            lastChange = -lastChange;
                                        }
                                    }
                                    int midL = beginS + lastChange;
                                    int midRGB = pb.Hsl2Rgb(beginH, midL, beginL);
                                    // Items 2 to n get fills built from the first item's H and L
                                    // and the offset S.
                                    curSelShapeRange[1].GroupItems[i].Fill.ForeColor.RGB = midRGB;

                                }
                            }
                            else if (startShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine && finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine
                                || startShape.Fill.Visible == MsoTriState.msoFalse && startShape.Line.Visible == MsoTriState.msoTrue && finishShape.Fill.Visible == MsoTriState.msoFalse && finishShape.Line.Visible == MsoTriState.msoTrue)
                            {
                                // The outline version of the loop above, with identical offsets.
                                for (int i = 2; i <= curSelCnt; i++)
                                {
                                    int lastChange = (i - 1) % (finishS - beginS);
                                    if (finishS - beginS < 0)
                                    {
                                        lastChange = -lastChange;
                                    }

                                    if (i <= Math.Abs(finishS - beginS) + 1)
                                    {
                                        lastChange = i % (finishS - beginS);
                                        if (finishS - beginS < 0)
                                        {
                                            lastChange = -lastChange;
                                        }
                                    }

                                    int midL = beginS + lastChange;
                                    int midRGB = pb.Hsl2Rgb(beginH, midL, beginL);
                                    curSelShapeRange[1].GroupItems[i].Line.ForeColor.RGB = midRGB;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Shown when the lone selected group has fewer than three items. No colour
                        // is changed.
                        MessageBox.Show("组合内需有三个以上形状");
                    }
                }
                else
                {
                    // The first and last shapes in the range set the colour range. What counts as
                    // first and last follows the range order, not the order on the slide. One
                    // shape picked inside a group has no range.
                    if (curSelCnt < 2) return;
                    // The ends come straight from the range. With exactly two shapes, the single
                    // step covers the whole gap, so the second shape gets beginS + gap.
                    Microsoft.Office.Interop.PowerPoint.Shape startShape = curSelShapeRange[1];
                    Microsoft.Office.Interop.PowerPoint.Shape finishShape = curSelShapeRange[curSelCnt];
                    // Left at 0 when the ends pass neither the fill test nor the line test. The
                    // later writes are skipped under the same tests.
                    int startColor = 0;
                    int finishColor = 0;

                    // Same end test as the group branch: fill colour for two filled autoshapes,
                    // freeforms or pictures, line colour for two lines or two outline-only shapes.
                    if ((startShape.Type == MsoShapeType.msoAutoShape
                            || startShape.Type == MsoShapeType.msoFreeform
                            || startShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                            && startShape.Fill.Visible == MsoTriState.msoTrue
                            && (finishShape.Type == MsoShapeType.msoAutoShape
                            || finishShape.Type == MsoShapeType.msoFreeform
                            || finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                            && finishShape.Fill.Visible == MsoTriState.msoTrue)
                    {
                        startColor = startShape.Fill.ForeColor.RGB;
                        finishColor = finishShape.Fill.ForeColor.RGB;
                    }
                    else if (startShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine && finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine
                            || startShape.Fill.Visible == MsoTriState.msoFalse && startShape.Line.Visible == MsoTriState.msoTrue && finishShape.Fill.Visible == MsoTriState.msoFalse && finishShape.Line.Visible == MsoTriState.msoTrue)
                    {
                        startColor = startShape.Line.ForeColor.RGB;
                        finishColor = finishShape.Line.ForeColor.RGB;
                    }

                    int beginR = startColor % 256;
                    int beginG = (startColor / 256) % 256;
                    int beginB = ((startColor / 256) / 256) % 256;

                    int finishR = finishColor % 256;
                    int finishG = (finishColor / 256) % 256;
                    int finishB = ((finishColor / 256) / 256) % 256;

                    int beginHSL = pb.Rgb2Hsl(beginR, beginG, beginB);
                    int finishHSL = pb.Rgb2Hsl(finishR, finishG, finishB);

                    int beginH = beginHSL % 256;
                    int beginS = (beginHSL / 256) % 256;
                    int beginL = ((beginHSL / 256) / 256) % 256;

                    int finishH = finishHSL % 256;
                    int finishS = (finishHSL / 256) % 256;
                    int finishL = ((finishHSL / 256) / 256) % 256;

                    // As in the other branches, a shrinking S or a rise below 3 becomes a rise of
                    // 128 from the first shape.
                    if (finishS - beginS < 3)
                    {
                        finishS = beginS + 128;
                    }

                    if (Math.Abs(finishS - beginS) >= curSelCnt - 1)
                    {
                        // For example, 4 shapes and a gap of 128 give a step of 42 (128 / 3
                        // rounded down), so shapes 2 to 4 get beginS + 42, 84 and 126.
                        int lastChange = (finishS - beginS) / (curSelCnt - 1);

                        if ((startShape.Type == MsoShapeType.msoAutoShape
                            || startShape.Type == MsoShapeType.msoFreeform
                            || startShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                            && startShape.Fill.Visible == MsoTriState.msoTrue
                            && (finishShape.Type == MsoShapeType.msoAutoShape
                            || finishShape.Type == MsoShapeType.msoFreeform
                            || finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                            && finishShape.Fill.Visible == MsoTriState.msoTrue)
                        {
                            for (int i = 2; i <= curSelCnt; i++)
                            {
                                int midL = beginS + (i - 1) * lastChange;
                                int midRGB = pb.Hsl2Rgb(beginH, midL, beginL);
                                // Shapes between the ends are written whatever their own type,
                                // since only the first and last were tested.
                                curSelShapeRange[i].Fill.ForeColor.RGB = midRGB;
                            }
                        }
                        else if (startShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine && finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine
                            || startShape.Fill.Visible == MsoTriState.msoFalse && startShape.Line.Visible == MsoTriState.msoTrue && finishShape.Fill.Visible == MsoTriState.msoFalse && finishShape.Line.Visible == MsoTriState.msoTrue)
                        {
                            for (int i = 2; i <= curSelCnt; i++)
                            {
                                int midL = beginS + (i - 1) * lastChange;
                                int midRGB = pb.Hsl2Rgb(beginH, midL, beginL);
                                // The outline path writes Line.ForeColor on every shape from the
                                // second on, the last one included.
                                curSelShapeRange[i].Line.ForeColor.RGB = midRGB;
                            }
                        }
                    }
                    else
                    {
                        // Needs at least five shapes to be reached, since the gap is never below 3
                        // and must be smaller than the count minus one.
                        if ((startShape.Type == MsoShapeType.msoAutoShape
                                || startShape.Type == MsoShapeType.msoFreeform
                                || startShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                                && startShape.Fill.Visible == MsoTriState.msoTrue
                                && (finishShape.Type == MsoShapeType.msoAutoShape
                                || finishShape.Type == MsoShapeType.msoFreeform
                                || finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoPicture)
                                && finishShape.Fill.Visible == MsoTriState.msoTrue)
                        {
                            for (int i = 2; i <= curSelCnt; i++)
                            {
                                // For example, a gap of 3 with 5 shapes gives shapes 2 to 5 the
                                // offsets 2, 0, 1 and 1.
                                int lastChange = (i - 1) % (finishS - beginS);
                                if (finishS - beginS < 0)
                                {
                                    lastChange = -lastChange;
                                }

                                if (i <= Math.Abs(finishS - beginS) + 1)
                                {
                                    lastChange = i % (finishS - beginS);
                                    if (finishS - beginS < 0)
                                    {
                                        lastChange = -lastChange;
                                    }
                                }
                                int midL = beginS + lastChange;
                                int midRGB = pb.Hsl2Rgb(beginH, midL, beginL);
                                // Each shape's fill gets the first shape's H and L with beginS
                                // plus its offset as S.
                                curSelShapeRange[i].Fill.ForeColor.RGB = midRGB;
                            }
                        }
                        else if (startShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine && finishShape.Type == Microsoft.Office.Core.MsoShapeType.msoLine
                            || startShape.Fill.Visible == MsoTriState.msoFalse && startShape.Line.Visible == MsoTriState.msoTrue && finishShape.Fill.Visible == MsoTriState.msoFalse && finishShape.Line.Visible == MsoTriState.msoTrue)
                        {
                            // The outline counterpart of the loop above. It uses the same offsets,
                            // so fill and outline series of equal length get matching S values.
                            for (int i = 2; i <= curSelCnt; i++)
                            {
                                int lastChange = (i - 1) % (finishS - beginS);
                                if (finishS - beginS < 0)
                                {
                                    lastChange = -lastChange;
                                }

                                if (i <= Math.Abs(finishS - beginS) + 1)
                                {
                                    lastChange = i % (finishS - beginS);
                                    if (finishS - beginS < 0)
                                    {
                                        lastChange = -lastChange;
                                    }
                                }
                                int midL = beginS + lastChange;
                                int midRGB = pb.Hsl2Rgb(beginH, midL, beginL);
                                // Writes the outline colour in range order, so the last shape in
                                // the range is also overwritten.
                                curSelShapeRange[i].Line.ForeColor.RGB = midRGB;
                            }
                        }
                    }
                }


            }
        }
    }
}
