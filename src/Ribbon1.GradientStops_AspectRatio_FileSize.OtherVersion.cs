/*
 * Ribbon click handlers that act on the active PowerPoint window's selection: reversing gradient
 * fills, turning a fill into a same-colour gradient, locking aspect ratios, and reporting object
 * and character counts in a message box. Every handler reads app.ActiveWindow.Selection when
 * clicked. When the selection lies inside a group, the handler uses ChildShapeRange so only the
 * picked members are touched. The two gradient handlers read Control.ModifierKeys at click time:
 * with Ctrl held they work on the font fill of shape text, otherwise on the shape fill, and in
 * both modes a selected group is handled member by member through GroupItems. The handlers share
 * no state but the app field and need no call order; each edit goes straight to the live shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;
using System.Runtime;
using System.Threading;
using System.Drawing;
using NAudio;
using NAudio.Wave;

namespace OneKeyTools10
{
    public partial class Ribbon1
    {

        // 翻转渐变色
        // Reverse gradient
        public void Button78_Click(object sender, RibbonControlEventArgs e)
        {
            // 引用当前选择
            // Get selections
            PowerPoint.Selection selections = app.ActiveWindow.Selection;

            // 判断当前选择状态
            // Verify selections
            if (selections.Type == PowerPoint.PpSelectionType.ppSelectionNone || selections.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                // There is nothing to act on when no shape is picked or when whole slides are
                // selected, so the user gets a prompt and the handler ends without changing
                // anything. Any other selection type, including a text caret inside a shape, falls
                // through to ShapeRange.
                MessageBox.Show("请选择一个渐变形状");
                return;
            }
            else
            {
                // 引用 ShpaeRage
                // Get ShapeRage
                PowerPoint.ShapeRange shapeWork = selections.ShapeRange;

                // 判断是否为组内元素
                // Verfiy if selections is a part of group
                if (selections.HasChildShapeRange)
                {
                    // When members inside a group are selected, the child range replaces the shape
                    // range so only those chosen members are reversed.
                    shapeWork = selections.ChildShapeRange;
                }

                // 图形总数
                // Count total shapes
                int totalSum = shapeWork.Count;

                // 检测 Ctrl 状态
                // Verify Ctrl state
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // 文本渐变
                    // Text gradient
                    for (int handlingSum0 = 1; handlingSum0 <= totalSum; handlingSum0++)
                    {
                        // 按顺序引用图形
                        // Get shapes orderly
                        PowerPoint.Shape workShape0 = shapeWork[handlingSum0];

                        // 判断形状类型
                        // Verify shape type
                        if (workShape0.Type == MsoShapeType.msoGroup)
                        {
                            // 文本渐变
                            // Text gradient
                            for (int childSum0 = 1; childSum0 <= workShape0.GroupItems.Count; childSum0++)
                            {
                                // 引用子元素
                                // Get child element
                                PowerPoint.Shape workChild0 = workShape0.GroupItems[childSum0];

                                // Ctrl is held, so text fills are reversed rather than shape
                                // fills. A group member qualifies only if it has a text frame and
                                // that frame actually holds text. Both tests run before
                                // TextFrame2.TextRange is read, and members that fail either test
                                // are passed over silently.
                                if (workChild0.HasTextFrame == MsoTriState.msoTrue && workChild0.TextFrame2.HasText == MsoTriState.msoTrue)
                                {
                                    // The fill is read for the member's whole text range, so only
                                    // a gradient on that range is reversed. A solid fill, or any
                                    // fill type other than a gradient, leaves the member
                                    // unchanged.
                                    if (workChild0.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillGradient)
                                    {
                                        //  初始化数组与集合
                                        //  Set arrays and collection
                                        int stopsSum0 = workChild0.TextFrame2.TextRange.Font.Fill.GradientStops.Count;

                                        // Each stop gets one row with five columns, as labelled
                                        // below. Colour, transparency and brightness share a row
                                        // with the position, so the sort below moves the whole
                                        // look of a stop as one unit. With 3 stops the array is 3
                                        // x 5, so Length is 15 and Length / 5 gives back the 3
                                        // rows.
                                        float[,] gradientStops0 = new float[stopsSum0, 5]; // 0 号：顺序
                                        // 1 号：位置
                                        // 2 号：颜色
                                        // 3 号：透明度
                                        // 4 号：亮度
                                        float[,] stopsThenSet0 = new float[stopsSum0, 5];

                                        // The positions are also kept in a flat list, because
                                        // List<float>.Sort supplies the ascending order that the
                                        // matching loop walks. The array itself is never sorted,
                                        // so each row stays at its original stop index.
                                        List<float> gsPositions0 = new List<float>();
                                        // 获取原色带
                                        // Get original gradient stops
                                        for (int gsGetSum0 = 1; gsGetSum0 <= stopsSum0; gsGetSum0++)
                                        {
                                            // 设置色标顺序
                                            // Set stops sequence
                                            gradientStops0[gsGetSum0 - 1, 0] = gsGetSum0;

                                            // 设置位置
                                            // Set position
                                            gradientStops0[gsGetSum0 - 1, 1] = workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[gsGetSum0].Position;

                                            // 设置颜色
                                            // Set color
                                            gradientStops0[gsGetSum0 - 1, 2] = workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[gsGetSum0].Color.RGB;

                                            // 设置透明度
                                            // Set transparency
                                            gradientStops0[gsGetSum0 - 1, 3] = workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[gsGetSum0].Transparency;

                                            // 设置亮度
                                            // Set brightness
                                            gradientStops0[gsGetSum0 - 1, 4] = workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[gsGetSum0].Color.Brightness;

                                            // 加入集合
                                            // Add into collection
                                            gsPositions0.Add(workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[gsGetSum0].Position);
                                        }

                                        // 重新排位置
                                        // Set position
                                        gsPositions0.Sort();
                                        // This walks the sorted positions from lowest to highest
                                        // and, for each one, takes the first unused row that
                                        // carries that position, so stopsThenSet0 ends up holding
                                        // the stops ordered by position. Example: stops read as
                                        // blue 0.8, red 0, green 0.3 sort to [0, 0.3, 0.8], and
                                        // the rows are copied in the order red, green, blue.
                                        for (int gsMatchSum0 = 0; gsMatchSum0 < gsPositions0.Count; gsMatchSum0++)
                                        {
                                            // Length / 5 is the row count, the same value as
                                            // stopsSum0. The inner loop breaks at its first match,
                                            // so each sorted position claims one row.
                                            for (int gsSeqSum0 = 0; gsSeqSum0 < gradientStops0.Length / 5; gsSeqSum0++)
                                            {
                                                // The test is exact float equality. That works here
                                                // because both values were read from the same stop
                                                // property. A row that is taken is marked with
                                                // position -1, so two stops at one position each get
                                                // a slot.
                                                if (gradientStops0[gsSeqSum0, 1] == gsPositions0[gsMatchSum0])
                                                {
                                                    // All five columns of the matched row are copied
                                                    // into slot gsMatchSum0, so the output row index is
                                                    // the stop's rank by position.
                                                    stopsThenSet0[gsMatchSum0, 0] = gradientStops0[gsSeqSum0, 0];
                                                    stopsThenSet0[gsMatchSum0, 1] = gradientStops0[gsSeqSum0, 1];
                                                    stopsThenSet0[gsMatchSum0, 2] = gradientStops0[gsSeqSum0, 2];
                                                    stopsThenSet0[gsMatchSum0, 3] = gradientStops0[gsSeqSum0, 3];
                                                    stopsThenSet0[gsMatchSum0, 4] = gradientStops0[gsSeqSum0, 4];
                                                    // This edits only the local array. The stops on the
                                                    // slide stay as they were until the write-back loop
                                                    // below runs.
                                                    gradientStops0[gsSeqSum0, 1] = -1;
                                                    break;
                                                }
                                            }
                                        }

                                        // 设置色带
                                        // Set gradient stops
                                        for (int gsSetSum0 = 0; gsSetSum0 < stopsThenSet0.Length / 5; gsSetSum0++)
                                        {
                                            // The sorted rows are written back by index. After
                                            // this loop stop 1 holds the lowest position with its
                                            // own colour, stop 2 the next, and so on. Position,
                                            // RGB, transparency and brightness are all written at
                                            // every index, so each stop's look moves along with
                                            // its position.
                                            workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[gsSetSum0 + 1].Position = stopsThenSet0[gsSetSum0, 1];
                                            // RGB was stored as a float. A colour value up to
                                            // 0xFFFFFF needs at most 24 bits, which a float holds
                                            // exactly, so the cast gives back the same integer.
                                            workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[gsSetSum0 + 1].Color.RGB = (int)stopsThenSet0[gsSetSum0, 2];
                                            workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[gsSetSum0 + 1].Transparency = stopsThenSet0[gsSetSum0, 3];
                                            workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[gsSetSum0 + 1].Color.Brightness = stopsThenSet0[gsSetSum0, 4];
                                        }

                                        // 调整停止点（不能相同）
                                        // Set gradient stops position
                                        List<float> gsReposition0 = new List<float>();
                                        // Positions are read again after the write-back, so this
                                        // list is in ascending order. Mirroring it (1 - p) onto the
                                        // same stop indices moves the first colour to the far end
                                        // and the last colour to the near end.
                                        for (int gsMatchSum0 = 1; gsMatchSum0 <= stopsSum0; gsMatchSum0++)
                                        {
                                            gsReposition0.Add(workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[gsMatchSum0].Position);
                                        }
                                        // Example: red at 0, green at 0.3, blue at 1 reads as [0,
                                        // 0.3, 1]. It is mirrored to [1, 0.7, 0]. The result is
                                        // red at 1, green at 0.7 and blue at 0.

                                        for (int gsSetPSum0 = 1; gsSetPSum0 <= stopsSum0; gsSetPSum0++)
                                        {
                                            // Each stop keeps the colour written above and gets
                                            // only a new position. A stop at 0.5 stays at 0.5,
                                            // because 1 - 0.5 = 0.5.
                                            workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[gsSetPSum0].Position = 1 - gsReposition0[gsSetPSum0 - 1];
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // 文本渐变
                            // Text gradient
                            if (workShape0.HasTextFrame == MsoTriState.msoTrue && workShape0.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                // This is the same reversal as for a group member, applied to the
                                // text of a top-level shape. The text-frame and has-text checks
                                // just above guard the TextFrame2 access.
                                if (workShape0.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillGradient)
                                {
                                    //  初始化数组与集合
                                    //  Set arrays and collection
                                    int stopsSum0 = workShape0.TextFrame2.TextRange.Font.Fill.GradientStops.Count;

                                    // stopsSum0 is read once. The reversal only rewrites existing
                                    // stops and never adds or deletes one, so the count stays
                                    // valid for every loop below.
                                    float[,] gradientStops0 = new float[stopsSum0, 5]; // 0 号：顺序
                                    // 1 号：位置
                                    // 2 号：颜色
                                    // 3 号：透明度
                                    // 4 号：亮度
                                    float[,] stopsThenSet0 = new float[stopsSum0, 5];

                                    // Sorting this list rather than the array leaves
                                    // gradientStops0 in the original stop order, so each sorted
                                    // position can be traced back to its row.
                                    List<float> gsPositions0 = new List<float>();
                                    // 获取原色带
                                    // Get original gradient stops
                                    for (int gsGetSum0 = 1; gsGetSum0 <= stopsSum0; gsGetSum0++)
                                    {
                                        // 设置色标顺序
                                        // Set stops sequence
                                        gradientStops0[gsGetSum0 - 1, 0] = gsGetSum0;

                                        // 设置位置
                                        // Set position
                                        gradientStops0[gsGetSum0 - 1, 1] = workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[gsGetSum0].Position;

                                        // 设置颜色
                                        // Set color
                                        gradientStops0[gsGetSum0 - 1, 2] = workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[gsGetSum0].Color.RGB;

                                        // 设置透明度
                                        // Set transparency
                                        gradientStops0[gsGetSum0 - 1, 3] = workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[gsGetSum0].Transparency;

                                        // 设置亮度
                                        // Set brightness
                                        gradientStops0[gsGetSum0 - 1, 4] = workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[gsGetSum0].Color.Brightness;

                                        // 加入集合
                                        // Add into collection
                                        gsPositions0.Add(workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[gsGetSum0].Position);
                                    }

                                    // 重新排位置
                                    // Set position
                                    gsPositions0.Sort();
                                    // Example with a tie: positions [0.5, 0, 0.5] sort to [0, 0.5,
                                    // 0.5]. The first 0.5 takes row 0 and marks it, so the second
                                    // 0.5 skips that row and takes row 2. Every stop ends up with
                                    // its own output slot.
                                    for (int gsMatchSum0 = 0; gsMatchSum0 < gsPositions0.Count; gsMatchSum0++)
                                    {
                                        // The search restarts at row 0 for every sorted position,
                                        // so n stops cost up to n x n comparisons.
                                        for (int gsSeqSum0 = 0; gsSeqSum0 < gradientStops0.Length / 5; gsSeqSum0++)
                                        {
                                            if (gradientStops0[gsSeqSum0, 1] == gsPositions0[gsMatchSum0])
                                            {
                                                stopsThenSet0[gsMatchSum0, 0] = gradientStops0[gsSeqSum0, 0];
                                                stopsThenSet0[gsMatchSum0, 1] = gradientStops0[gsSeqSum0, 1];
                                                stopsThenSet0[gsMatchSum0, 2] = gradientStops0[gsSeqSum0, 2];
                                                stopsThenSet0[gsMatchSum0, 3] = gradientStops0[gsSeqSum0, 3];
                                                stopsThenSet0[gsMatchSum0, 4] = gradientStops0[gsSeqSum0, 4];
                                                // The mark goes in the position column because that
                                                // is the only column the match compares.
                                                gradientStops0[gsSeqSum0, 1] = -1;
                                                break;
                                            }
                                        }
                                    }

                                    // 设置色带
                                    // Set gradient stops
                                    for (int gsSetSum0 = 0; gsSetSum0 < stopsThenSet0.Length / 5; gsSetSum0++)
                                    {
                                        // Every index from 1 to stopsSum0 is rewritten, so stops
                                        // that were already in order are simply written again with
                                        // their own values.
                                        workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[gsSetSum0 + 1].Position = stopsThenSet0[gsSetSum0, 1];
                                        workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[gsSetSum0 + 1].Color.RGB = (int)stopsThenSet0[gsSetSum0, 2];
                                        workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[gsSetSum0 + 1].Transparency = stopsThenSet0[gsSetSum0, 3];
                                        workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[gsSetSum0 + 1].Color.Brightness = stopsThenSet0[gsSetSum0, 4];
                                    }

                                    // 调整停止点（不能相同）
                                    // Set gradient stops position
                                    List<float> gsReposition0 = new List<float>();
                                    // The ascending positions are re-read and then mirrored. This
                                    // swaps which end each colour sits at.
                                    for (int gsMatchSum0 = 1; gsMatchSum0 <= stopsSum0; gsMatchSum0++)
                                    {
                                        gsReposition0.Add(workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[gsMatchSum0].Position);
                                    }
                                    // Example: [0, 0.25, 1] becomes [1, 0.75, 0].

                                    for (int gsSetPSum0 = 1; gsSetPSum0 <= stopsSum0; gsSetPSum0++)
                                    {
                                        // Stop indices are 1-based in the object model while the
                                        // list is 0-based. Stop gsSetPSum0 therefore reads
                                        // gsReposition0[gsSetPSum0 - 1].
                                        workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[gsSetPSum0].Position = 1 - gsReposition0[gsSetPSum0 - 1];
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // 形状渐变
                    // shape gradient
                    for (int handlingSum1 = 1; handlingSum1 <= totalSum; handlingSum1++)
                    {
                        // 按顺序引用图形
                        // Get shapes orderly
                        PowerPoint.Shape workShape1 = shapeWork[handlingSum1];

                        // 判断形状类型
                        // Verify shape type
                        if (workShape1.Type == MsoShapeType.msoGroup)
                        {
                            // 引用子元素渐变
                            // Get child element gradient
                            for (int childSum1 = 1; childSum1 <= workShape1.GroupItems.Count; childSum1++)
                            {
                                // 引用子元素
                                // Get child element
                                PowerPoint.Shape workChild1 = workShape1.GroupItems[childSum1];

                                // Without Ctrl, the shape's own fill is reversed. Each group
                                // member is tested for a gradient fill on its own, so in a group
                                // that mixes gradient and solid members only the gradient members
                                // change.
                                if (workChild1.Fill.Type == MsoFillType.msoFillGradient)
                                {
                                    //  初始化数组与集合
                                    //  Set arrays and collection
                                    int stopsSum1 = workChild1.Fill.GradientStops.Count;

                                    // This uses the same five-column layout as the text branch.
                                    // Only the source differs: Fill.GradientStops instead of the
                                    // stops of the font fill.
                                    float[,] gradientStops1 = new float[stopsSum1, 5]; // 0 号：顺序
                                    // 1 号：位置
                                    // 2 号：颜色
                                    // 3 号：透明度
                                    // 4 号：亮度
                                    float[,] stopsThenSet1 = new float[stopsSum1, 5];

                                    // The stops are copied into the array before anything is
                                    // written. The write-back then rewrites those same stops, and
                                    // reading them live during that pass would return values that
                                    // were already overwritten.
                                    List<float> gsPositions1 = new List<float>();
                                    // 获取原色带
                                    // Get original gradient stops
                                    for (int gsGetSum1 = 1; gsGetSum1 <= stopsSum1; gsGetSum1++)
                                    {
                                        // 设置色标顺序
                                        // Set stops sequence
                                        gradientStops1[gsGetSum1 - 1, 0] = gsGetSum1;

                                        // 设置位置
                                        // Set position
                                        gradientStops1[gsGetSum1 - 1, 1] = workChild1.Fill.GradientStops[gsGetSum1].Position;

                                        // 设置颜色
                                        // Set color
                                        gradientStops1[gsGetSum1 - 1, 2] = workChild1.Fill.GradientStops[gsGetSum1].Color.RGB;

                                        // 设置透明度
                                        // Set transparency
                                        gradientStops1[gsGetSum1 - 1, 3] = workChild1.Fill.GradientStops[gsGetSum1].Transparency;

                                        // 设置亮度
                                        // Set brightness
                                        gradientStops1[gsGetSum1 - 1, 4] = workChild1.Fill.GradientStops[gsGetSum1].Color.Brightness;

                                        // 加入集合
                                        // Add into collection
                                        gsPositions1.Add(workChild1.Fill.GradientStops[gsGetSum1].Position);
                                    }

                                    // 重新排位置
                                    // Set position
                                    gsPositions1.Sort();
                                    // After this loop, stopsThenSet1 is a copy of the member's
                                    // stops sorted by position. Nothing on the slide has changed
                                    // yet.
                                    for (int gsMatchSum1 = 0; gsMatchSum1 < gsPositions1.Count; gsMatchSum1++)
                                    {
                                        for (int gsSeqSum1 = 0; gsSeqSum1 < gradientStops1.Length / 5; gsSeqSum1++)
                                        {
                                            // A taken row is marked, so equal positions match
                                            // different rows.
                                            if (gradientStops1[gsSeqSum1, 1] == gsPositions1[gsMatchSum1])
                                            {
                                                stopsThenSet1[gsMatchSum1, 0] = gradientStops1[gsSeqSum1, 0];
                                                stopsThenSet1[gsMatchSum1, 1] = gradientStops1[gsSeqSum1, 1];
                                                stopsThenSet1[gsMatchSum1, 2] = gradientStops1[gsSeqSum1, 2];
                                                stopsThenSet1[gsMatchSum1, 3] = gradientStops1[gsSeqSum1, 3];
                                                stopsThenSet1[gsMatchSum1, 4] = gradientStops1[gsSeqSum1, 4];
                                                gradientStops1[gsSeqSum1, 1] = -1;
                                                break;
                                            }
                                        }
                                    }

                                    // 设置色带
                                    // Set gradient stops
                                    for (int gsSetSum1 = 0; gsSetSum1 < stopsThenSet1.Length / 5; gsSetSum1++)
                                    {
                                        // Two passes touch the stops. This one puts them in
                                        // ascending order and the mirror pass below flips them.
                                        // Sorting first is what lets the mirror pass assume that
                                        // the re-read positions ascend.
                                        workChild1.Fill.GradientStops[gsSetSum1 + 1].Position = stopsThenSet1[gsSetSum1, 1];
                                        workChild1.Fill.GradientStops[gsSetSum1 + 1].Color.RGB = (int)stopsThenSet1[gsSetSum1, 2];
                                        workChild1.Fill.GradientStops[gsSetSum1 + 1].Transparency = stopsThenSet1[gsSetSum1, 3];
                                        workChild1.Fill.GradientStops[gsSetSum1 + 1].Color.Brightness = stopsThenSet1[gsSetSum1, 4];
                                    }

                                    // 调整停止点（不能相同）
                                    // Set gradient stops position
                                    List<float> gsReposition1 = new List<float>();
                                    // The positions are read from the stops after the write-back,
                                    // not from stopsThenSet1, so the values used are the ones the
                                    // stops now report.
                                    for (int gsMatchSum1 = 1; gsMatchSum1 <= stopsSum1; gsMatchSum1++)
                                    {
                                        gsReposition1.Add(workChild1.Fill.GradientStops[gsMatchSum1].Position);
                                    }
                                    // Mirrored positions are laid onto the same indices, so the
                                    // colour order runs the other way. Example: [0, 0.2, 1]
                                    // becomes [1, 0.8, 0].

                                    for (int gsSetPSum1 = 1; gsSetPSum1 <= stopsSum1; gsSetPSum1++)
                                    {
                                        // A two-stop gradient at [0, 1] ends at [1, 0]: the colour
                                        // that was at the start now sits at the end.
                                        workChild1.Fill.GradientStops[gsSetPSum1].Position = 1 - gsReposition1[gsSetPSum1 - 1];
                                    }
                                }
                            }
                        }
                        else
                        {
                            // 渐变
                            // gradient
                            if (workShape1.Fill.Type == MsoFillType.msoFillGradient)
                            {
                                //  初始化数组与集合
                                //  Set arrays and collection
                                int stopsSum1 = workShape1.Fill.GradientStops.Count;

                                // A top-level shape with a gradient fill goes through the same
                                // read, sort, write and mirror steps as a group member, applied
                                // directly to the shape's Fill. Shapes with any other fill type
                                // are left alone.
                                float[,] gradientStops1 = new float[stopsSum1, 5]; // 0 号：顺序
                                // 1 号：位置
                                // 2 号：颜色
                                // 3 号：透明度
                                // 4 号：亮度
                                float[,] stopsThenSet1 = new float[stopsSum1, 5];

                                // gsPositions1 ends with exactly stopsSum1 entries, one per stop,
                                // so the matching loop below runs once per stop.
                                List<float> gsPositions1 = new List<float>();
                                // 获取原色带
                                // Get original gradient stops
                                for (int gsGetSum1 = 1; gsGetSum1 <= stopsSum1; gsGetSum1++)
                                {
                                    // 设置色标顺序
                                    // Set stops sequence
                                    gradientStops1[gsGetSum1 - 1, 0] = gsGetSum1;

                                    // 设置位置
                                    // Set position
                                    gradientStops1[gsGetSum1 - 1, 1] = workShape1.Fill.GradientStops[gsGetSum1].Position;

                                    // 设置颜色
                                    // Set color
                                    gradientStops1[gsGetSum1 - 1, 2] = workShape1.Fill.GradientStops[gsGetSum1].Color.RGB;

                                    // 设置透明度
                                    // Set transparency
                                    gradientStops1[gsGetSum1 - 1, 3] = workShape1.Fill.GradientStops[gsGetSum1].Transparency;

                                    // 设置亮度
                                    // Set brightness
                                    gradientStops1[gsGetSum1 - 1, 4] = workShape1.Fill.GradientStops[gsGetSum1].Color.Brightness;

                                    // 加入集合
                                    // Add into collection
                                    gsPositions1.Add(workShape1.Fill.GradientStops[gsGetSum1].Position);
                                }

                                // 重新排位置
                                // Set position
                                gsPositions1.Sort();
                                // Rows are copied in ascending position order. A taken row is
                                // marked, so an equal position takes the next row.
                                for (int gsMatchSum1 = 0; gsMatchSum1 < gsPositions1.Count; gsMatchSum1++)
                                {
                                    // Stops that share a position keep their original relative
                                    // order, because the row search always starts at 0 and takes
                                    // the lowest unmarked row.
                                    for (int gsSeqSum1 = 0; gsSeqSum1 < gradientStops1.Length / 5; gsSeqSum1++)
                                    {
                                        if (gradientStops1[gsSeqSum1, 1] == gsPositions1[gsMatchSum1])
                                        {
                                            stopsThenSet1[gsMatchSum1, 0] = gradientStops1[gsSeqSum1, 0];
                                            stopsThenSet1[gsMatchSum1, 1] = gradientStops1[gsSeqSum1, 1];
                                            stopsThenSet1[gsMatchSum1, 2] = gradientStops1[gsSeqSum1, 2];
                                            stopsThenSet1[gsMatchSum1, 3] = gradientStops1[gsSeqSum1, 3];
                                            stopsThenSet1[gsMatchSum1, 4] = gradientStops1[gsSeqSum1, 4];
                                            gradientStops1[gsSeqSum1, 1] = -1;
                                            break;
                                        }
                                    }
                                }

                                // 设置色带
                                // Set gradient stops
                                for (int gsSetSum1 = 0; gsSetSum1 < stopsThenSet1.Length / 5; gsSetSum1++)
                                {
                                    // Index gsSetSum1 + 1 turns the 0-based row into the 1-based
                                    // stop index that GradientStops expects.
                                    workShape1.Fill.GradientStops[gsSetSum1 + 1].Position = stopsThenSet1[gsSetSum1, 1];
                                    workShape1.Fill.GradientStops[gsSetSum1 + 1].Color.RGB = (int)stopsThenSet1[gsSetSum1, 2];
                                    workShape1.Fill.GradientStops[gsSetSum1 + 1].Transparency = stopsThenSet1[gsSetSum1, 3];
                                    workShape1.Fill.GradientStops[gsSetSum1 + 1].Color.Brightness = stopsThenSet1[gsSetSum1, 4];
                                }

                                // 调整停止点（不能相同）
                                // Set gradient stops position
                                List<float> gsReposition1 = new List<float>();
                                // The positions are re-read, now ascending, to be mirrored.
                                for (int gsMatchSum1 = 1; gsMatchSum1 <= stopsSum1; gsMatchSum1++)
                                {
                                    gsReposition1.Add(workShape1.Fill.GradientStops[gsMatchSum1].Position);
                                }
                                // Example: [0, 0.4, 1] becomes [1, 0.6, 0].

                                for (int gsSetPSum1 = 1; gsSetPSum1 <= stopsSum1; gsSetPSum1++)
                                {
                                    // Each index gets the mirrored position, which flips the
                                    // gradient direction of the colours.
                                    workShape1.Fill.GradientStops[gsSetPSum1].Position = 1 - gsReposition1[gsSetPSum1 - 1];
                                }
                            }
                        }
                    }

                }
            }
        }

        // 渐变修复
        // Repair gradient stops
        public void Button98_Click(object sender, RibbonControlEventArgs e)
        {
            // 引用当前选择
            // Get selections
            PowerPoint.Selection selections = app.ActiveWindow.Selection;

            // 判断当前选择状态
            // Verify selections
            if (selections.Type == PowerPoint.PpSelectionType.ppSelectionNone || selections.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                // When nothing is selected, or when slides are selected, the prompt asks for a
                // solid or gradient shape and nothing is changed.
                MessageBox.Show("请选择一个纯色或渐变形状");
                return;
            }
            else
            {
                // 引用 ShpaeRage
                // Get ShapeRage
                PowerPoint.ShapeRange shapeWork = selections.ShapeRange;

                // 判断是否为组内元素
                // Verfiy if selections is a part of group
                if (selections.HasChildShapeRange)
                {
                    // When members inside a group are selected, only those members are changed,
                    // not the whole group.
                    shapeWork = selections.ChildShapeRange;
                }

                // 图形总数
                // Count total shapes
                int totalSum = shapeWork.Count;

                // 检测 Ctrl 状态
                // Verify Ctrl state
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // 文本加色标
                    // Text add gradient stops
                    for (int handlingSum0 = 1; handlingSum0 <= totalSum; handlingSum0++)
                    {
                        // 按顺序引用图形
                        // Get shapes orderly
                        PowerPoint.Shape workShape0 = shapeWork[handlingSum0];

                        // 判断形状类型
                        // Verify shape type
                        if (workShape0.Type == MsoShapeType.msoGroup)
                        {
                            // 文本加色标
                            // Text add gradient stops
                            for (int childSum0 = 1; childSum0 <= workShape0.GroupItems.Count; childSum0++)
                            {
                                // 引用子元素
                                // Get child element
                                PowerPoint.Shape workChild0 = workShape0.GroupItems[childSum0];
                                // With Ctrl held, the text fill is used. The member needs a text
                                // frame with text in it before its font fill is read.
                                if (workChild0.HasTextFrame == MsoTriState.msoTrue && workChild0.TextFrame2.HasText == MsoTriState.msoTrue)
                                {
                                    // A gradient text fill is made one colour: every stop after
                                    // the first takes the RGB of stop 1. Positions, the stop count
                                    // and stop 1 itself are not touched. Example: stops red and
                                    // blue-at-50%-transparency become red and
                                    // red-at-50%-transparency.
                                    if (workChild0.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillGradient)
                                    {
                                        // 补齐色带
                                        // Gradient stops equalize
                                        int gradientStopsSum0 = workChild0.TextFrame2.TextRange.Font.Fill.GradientStops.Count;
                                        // The loop starts at 2 because stop 1 is the colour
                                        // source. For a gradient with a single stop, the loop body
                                        // never runs.
                                        for (int stopsSum0 = 2; stopsSum0 <= gradientStopsSum0; stopsSum0++)
                                        {
                                            // Transparency is saved before the colour write and
                                            // put back after it. Whatever the RGB write does to
                                            // that property, each stop ends with stop 1's colour
                                            // and its own transparency.
                                            float transparency0 = workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[stopsSum0].Transparency;
                                            workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[stopsSum0].Color.RGB = workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB;
                                            workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[stopsSum0].Transparency = transparency0;
                                        }

                                    }
                                    else if (workChild0.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                                    {
                                        // 取色
                                        // Get color
                                        int rgb00 = workChild0.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                                        // The colour and transparency are captured before
                                        // OneColorGradient replaces the solid fill, so the new
                                        // stops can be set from them.
                                        float transparency00 = workChild0.TextFrame2.TextRange.Font.Fill.Transparency;

                                        // 插入渐变
                                        // Insert gradient
                                        workChild0.TextFrame2.TextRange.Font.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);

                                        // 设置色带
                                        // Set gradient stops
                                        workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB = rgb00;
                                        // Both stops get the captured colour and transparency, so
                                        // both ends of the new gradient match the old solid fill
                                        // while the text now holds stops that can be edited one by
                                        // one.
                                        workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[1].Transparency = transparency00;
                                        workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[2].Color.RGB = rgb00;
                                        workChild0.TextFrame2.TextRange.Font.Fill.GradientStops[2].Transparency = transparency00;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // 文本加色标
                            // Text add gradient stops
                            if (workShape0.HasTextFrame == MsoTriState.msoTrue && workShape0.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                // Top-level shape text gets the same steps as a group member: a
                                // gradient is made one colour and a solid fill is converted. Other
                                // fill types are skipped.
                                if (workShape0.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillGradient)
                                {
                                    // 补齐色带
                                    // Gradient stops equalize
                                    int gradientStopsSum0 = workShape0.TextFrame2.TextRange.Font.Fill.GradientStops.Count;
                                    // gradientStopsSum0 is read once before the loop. The loop
                                    // only recolours stops, so the count stays valid.
                                    for (int stopsSum0 = 2; stopsSum0 <= gradientStopsSum0; stopsSum0++)
                                    {
                                        float transparency0 = workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[stopsSum0].Transparency;
                                        // Stop 1 is read again on every pass. The loop never
                                        // writes stop 1, so every later stop receives the same
                                        // value.
                                        workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[stopsSum0].Color.RGB = workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB;
                                        workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[stopsSum0].Transparency = transparency0;
                                    }

                                }
                                else if (workShape0.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillSolid)
                                {
                                    // 取色
                                    // Get color
                                    int rgb00 = workShape0.TextFrame2.TextRange.Font.Fill.ForeColor.RGB;
                                    // Transparency is read from the fill as a whole, because a
                                    // solid fill has one value. That value is copied to both stops
                                    // below.
                                    float transparency00 = workShape0.TextFrame2.TextRange.Font.Fill.Transparency;

                                    // 插入渐变
                                    // Insert gradient
                                    workShape0.TextFrame2.TextRange.Font.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);

                                    // 设置色带
                                    // Set gradient stops
                                    workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[1].Color.RGB = rgb00;
                                    workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[1].Transparency = transparency00;
                                    workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[2].Color.RGB = rgb00;
                                    workShape0.TextFrame2.TextRange.Font.Fill.GradientStops[2].Transparency = transparency00;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // 形状加色标
                    // shape add gradient stops
                    for (int handlingSum1 = 1; handlingSum1 <= totalSum; handlingSum1++)
                    {
                        // 按顺序引用图形
                        // Get shapes orderly
                        PowerPoint.Shape workShape1 = shapeWork[handlingSum1];

                        // 判断形状类型
                        // Verify shape type
                        if (workShape1.Type == MsoShapeType.msoGroup) // 形状加色标
                                                                      // shape add gradient stops
                        {
                            // 引用子元素渐变
                            // Get child element gradient
                            for (int childSum1 = 1; childSum1 <= workShape1.GroupItems.Count; childSum1++)
                            {
                                // 引用子元素
                                // Get child element
                                PowerPoint.Shape workChild1 = workShape1.GroupItems[childSum1];
                                // Without Ctrl, the shape fill is used. Each member is handled by
                                // its own fill type: gradient members are made one colour, solid
                                // members are converted, and all others are left alone.
                                if (workChild1.Fill.Type == MsoFillType.msoFillGradient)
                                {
                                    // 补齐色带
                                    // Gradient stops equalize
                                    int gradientStopsSum1 = workChild1.Fill.GradientStops.Count;
                                    // For a three-stop gradient, stops 2 and 3 are recoloured and
                                    // stop 1 stays as it is.
                                    for (int stopsSum1 = 2; stopsSum1 <= gradientStopsSum1; stopsSum1++)
                                    {
                                        float transparency1 = workChild1.Fill.GradientStops[stopsSum1].Transparency;
                                        workChild1.Fill.GradientStops[stopsSum1].Color.RGB = workChild1.Fill.GradientStops[1].Color.RGB;
                                        workChild1.Fill.GradientStops[stopsSum1].Transparency = transparency1;
                                    }

                                }
                                else if (workChild1.Fill.Type == MsoFillType.msoFillSolid)
                                {
                                    // 取色
                                    // Get color
                                    int rgb10 = workChild1.Fill.ForeColor.RGB;
                                    // The colour and transparency are saved now, while the fill is
                                    // still solid, because the conversion on the next step
                                    // replaces that fill.
                                    float transparency10 = workChild1.Fill.Transparency;

                                    // 插入渐变
                                    // Insert gradient
                                    workChild1.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);

                                    // 设置色带
                                    // Set gradient stops
                                    workChild1.Fill.GradientStops[1].Color.RGB = rgb10;
                                    // OneColorGradient runs with the horizontal style, variant 1
                                    // and degree 1. The colours and transparency of stops 1 and 2
                                    // are then overwritten with the saved values, so the result
                                    // matches the old solid colour.
                                    workChild1.Fill.GradientStops[1].Transparency = transparency10;
                                    workChild1.Fill.GradientStops[2].Color.RGB = rgb10;
                                    workChild1.Fill.GradientStops[2].Transparency = transparency10;
                                }
                            }
                        }
                        else
                        {
                            // 渐变加色标
                            // gradient add gradient stops
                            if (workShape1.Fill.Type == MsoFillType.msoFillGradient)
                            {
                                // 补齐色带
                                // Gradient stops equalize
                                int gradientStopsSum1 = workShape1.Fill.GradientStops.Count;
                                // A top-level shape with a gradient fill has every stop from 2
                                // onward recoloured to stop 1's colour, and each stop keeps its
                                // own transparency.
                                for (int stopsSum1 = 2; stopsSum1 <= gradientStopsSum1; stopsSum1++)
                                {
                                    float transparency1 = workShape1.Fill.GradientStops[stopsSum1].Transparency;
                                    workShape1.Fill.GradientStops[stopsSum1].Color.RGB = workShape1.Fill.GradientStops[1].Color.RGB;
                                    workShape1.Fill.GradientStops[stopsSum1].Transparency = transparency1;
                                }

                            }
                            else if (workShape1.Fill.Type == MsoFillType.msoFillSolid)
                            {
                                // 取色
                                // Get color
                                int rgb10 = workShape1.Fill.ForeColor.RGB;
                                // For a solid shape fill, the colour and transparency are saved,
                                // the fill becomes a one-colour gradient, and its first two stops
                                // are set back to the saved values.
                                float transparency10 = workShape1.Fill.Transparency;

                                // 插入渐变
                                // Insert gradient
                                workShape1.Fill.OneColorGradient(MsoGradientStyle.msoGradientHorizontal, 1, 1);

                                // 设置色带
                                // Set gradient stops
                                workShape1.Fill.GradientStops[1].Color.RGB = rgb10;
                                workShape1.Fill.GradientStops[1].Transparency = transparency10;
                                workShape1.Fill.GradientStops[2].Color.RGB = rgb10;
                                workShape1.Fill.GradientStops[2].Transparency = transparency10;
                            }
                        }
                    }
                }
            }
        }

        // 锁定宽高比
        // Lock ratio
        public void Button137_Click(object sender, RibbonControlEventArgs e)
        {
            // The selection decides the scope: the selected shapes or group members, every shape
            // on the selected slides, or, for any other selection type, every shape on the slide
            // shown in the active window.
            PowerPoint.Selection selections = app.ActiveWindow.Selection;
            if (selections.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange shapeWork = selections.ShapeRange;
                if (selections.HasChildShapeRange)
                {
                    // Selected group members are locked one by one, rather than locking the group
                    // that contains them.
                    shapeWork = selections.ChildShapeRange;
                }
                // The index runs from 1 to Count because ShapeRange is 1-based.
                for (int shapeSum = 1; shapeSum <= shapeWork.Count; shapeSum++)
                {
                    // Only unlocked shapes are written and already locked ones are left as they
                    // are, so clicking again gives the same result.
                    if (shapeWork[shapeSum].LockAspectRatio == MsoTriState.msoFalse)
                    {
                        shapeWork[shapeSum].LockAspectRatio = MsoTriState.msoTrue;
                    }
                }
            }
            else
            {
                if (selections.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
                {
                    // For a slide selection, every top-level shape on each selected slide is
                    // locked. A group counts as one shape here, so its members are not visited
                    // separately.
                    foreach (PowerPoint.Slide slidesSelect in selections.SlideRange)
                    {
                        for (int shapeSum = 1; shapeSum <= slidesSelect.Shapes.Count; shapeSum++)
                        {
                            if (slidesSelect.Shapes[shapeSum].LockAspectRatio == MsoTriState.msoFalse)
                            {
                                slidesSelect.Shapes[shapeSum].LockAspectRatio = MsoTriState.msoTrue;
                            }
                        }
                    }
                }
                else
                {
                    // When neither shapes nor slides are selected, for example with nothing
                    // selected or with a text caret, the handler falls back to the slide in the
                    // active view, so the button still acts on a slide.
                    PowerPoint.Slide slide1 = app.ActiveWindow.View.Slide;
                    foreach (PowerPoint.Shape shape1 in slide1.Shapes)
                    {
                        if (shape1.LockAspectRatio == MsoTriState.msoFalse)
                        {
                            shape1.LockAspectRatio = MsoTriState.msoTrue;
                        }
                    }
                }
            }
        }

        // 文件体积检查
        // Check file size
        public void Button143_Click(object sender, RibbonControlEventArgs e)
        {
            // 引用当前选择
            // Get selections
            PowerPoint.Selection selections = app.ActiveWindow.Selection;
            // The handler reports counts, not byte sizes. For shapes it shows the object count,
            // their types and a character total. For text it shows the length and the font names.
            // For slides it adds picture, media, chart and table counts.
            if (selections.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                PowerPoint.ShapeRange shapeWork = selections.ShapeRange;
                // 判断是否为组内元素
                // Verfiy if selections is a part of group
                if (selections.HasChildShapeRange)
                {
                    // Inside a group, the counts cover only the selected members.
                    shapeWork = selections.ChildShapeRange;
                }
                // More than one shape gives the summary form. A single shape goes to the branch
                // below, which also opens a group.
                if (shapeWork.Count > 1)
                {
                    int charSum0 = 0; // 字符数量
                    // The distinct type names are kept in the order first met. Contains before Add
                    // keeps duplicates out, so two pictures and a text box list as two names.
                    List<string> containShapeType = new List<string>(); // 形状类型
                    foreach (PowerPoint.Shape shapeSize in shapeWork)
                    {
                        if (!containShapeType.Contains(shapeSize.Type.ToString()))
                        {
                            containShapeType.Add(shapeSize.Type.ToString());
                        }
                        // && binds tighter than ||. A text box counts whatever its text state,
                        // while any other shape counts only when it has a text frame that holds
                        // text. An empty text box adds a length of 0.
                        if (shapeSize.Type == MsoShapeType.msoTextBox || shapeSize.HasTextFrame == MsoTriState.msoTrue && shapeSize.TextFrame2.HasText == MsoTriState.msoTrue)
                        {
                            charSum0 += shapeSize.TextFrame2.TextRange.Length;
                        }
                        else
                        {
                            // Tables are reached only when the text test fails. This branch tests
                            // Type == msoTable, while the single-shape and slide branches test
                            // HasTable.
                            if (shapeSize.Type == MsoShapeType.msoTable)
                            {
                                // Columns are outer and rows inner, and every row-column pair is
                                // visited once, so a 3 x 4 table reads 12 cells.
                                for (int columnsSum = 1; columnsSum <= shapeSize.Table.Columns.Count; columnsSum++)
                                {
                                    for (int rowSum = 1; rowSum <= shapeSize.Table.Rows.Count; rowSum++)
                                    {
                                        // Any exception while reading one cell is swallowed and
                                        // that cell adds nothing. Counting goes on with the next
                                        // cell instead of abandoning the table.
                                        try
                                        {
                                            charSum0 += shapeSize.Table.Cell(rowSum, columnsSum).Shape.TextFrame2.TextRange.Length;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // 格式化字符串
                    string shapeTypeString = "";
                    // Each name is followed by a space: msoPicture and msoTextBox give "msoPicture
                    // msoTextBox ".
                    for (int typeSum = 0; typeSum < containShapeType.Count; typeSum++)
                    {
                        shapeTypeString = shapeTypeString + containShapeType[typeSum] + " ";
                    }
                    // One message lists the object count, the type names and the character total,
                    // each under its own label line.
                    MessageBox.Show(
                        "对象总数：" + Environment.NewLine + shapeWork.Count.ToString() + Environment.NewLine +
                        "对象类型：" + Environment.NewLine + shapeTypeString + Environment.NewLine +
                        "字符数(仅文本框、形状、表格)：" + Environment.NewLine + charSum0.ToString());
                }
                else
                {
                    // There is exactly one shape here, because the selection holds shapes and the
                    // count is not above 1. ShapeRange is 1-based.
                    PowerPoint.Shape shapeSelect = shapeWork[1];
                    int charSum0 = 0;
                    // A single selected group is opened up: its members are counted for
                    // characters, and the message also reports how many members the group has.
                    if (shapeSelect.Type == MsoShapeType.msoGroup)
                    {
                        foreach (PowerPoint.Shape item in shapeSelect.GroupItems)
                        {
                            if (item.Type == MsoShapeType.msoTextBox || item.HasTextFrame == MsoTriState.msoTrue && item.TextFrame2.HasText == MsoTriState.msoTrue)
                            {
                                charSum0 += item.TextFrame2.TextRange.Length;
                            }
                            else
                            {
                                // Group members that are tables are walked cell by cell. The
                                // member is tested with Type == msoTable, as in the multi-shape
                                // branch.
                                if (item.Type == MsoShapeType.msoTable)
                                {
                                    for (int columnsSum = 1; columnsSum <= item.Table.Columns.Count; columnsSum++)
                                    {
                                        for (int rowSum = 1; rowSum <= item.Table.Rows.Count; rowSum++)
                                        {
                                            try
                                            {
                                                charSum0 += item.Table.Cell(rowSum, columnsSum).Shape.TextFrame2.TextRange.Length;
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The message shows the group's type, the number of members in GroupItems
                        // and their character total.
                        MessageBox.Show(
                            "对象类型：" + Environment.NewLine + shapeSelect.Type + Environment.NewLine +
                            "组合内个数：" + Environment.NewLine + shapeSelect.GroupItems.Count + Environment.NewLine +
                            "字符数(仅文本框、形状、表格)：" + Environment.NewLine + charSum0.ToString());
                    }
                    else
                    {
                        if (shapeSelect.Type == MsoShapeType.msoTextBox || shapeSelect.HasTextFrame == MsoTriState.msoTrue && shapeSelect.TextFrame2.HasText == MsoTriState.msoTrue)
                        {
                            charSum0 += shapeSelect.TextFrame2.TextRange.Length;
                        }
                        else
                        {
                            // A single non-group shape without text is checked for a table through
                            // HasTable.
                            if (shapeSelect.HasTable == MsoTriState.msoTrue)
                            {
                                for (int columnsSum = 1; columnsSum <= shapeSelect.Table.Columns.Count; columnsSum++)
                                {
                                    for (int rowSum = 1; rowSum <= shapeSelect.Table.Rows.Count; rowSum++)
                                    {
                                        try
                                        {
                                            charSum0 += shapeSelect.Table.Cell(rowSum, columnsSum).Shape.TextFrame2.TextRange.Length;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        // This message has no member count, only the type and the character total.
                        MessageBox.Show(
                            "对象类型：" + Environment.NewLine + shapeSelect.Type + Environment.NewLine +
                            "字符数(仅文本框、形状、表格)：" + Environment.NewLine + charSum0.ToString());
                    }
                }
            }
            else
            {
                // For a text selection, the handler reports the length of the selected text and
                // its font names.
                if (selections.Type == PowerPoint.PpSelectionType.ppSelectionText)
                {
                    PowerPoint.TextRange text = selections.TextRange;
                    int charSum0 = text.Length;
                    // Font.Name is the Latin font and NameFarEast the East Asian font, both read
                    // for the range from the first to the last selected character.
                    string fontEnglish = text.Characters(1, charSum0).Font.Name; // 英文字体
                    string fontEast = text.Characters(1, charSum0).Font.NameFarEast; // 中文字体
                    MessageBox.Show("字符长度：" + Environment.NewLine + charSum0.ToString() + Environment.NewLine +
                        "英文字名：" + Environment.NewLine + fontEnglish + Environment.NewLine +
                        "中文字名：" + Environment.NewLine + fontEast);
                }
                else
                {
                    // For a slide selection, the totals run across all selected slides.
                    if (selections.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
                    {
                        // shapeSum counts every top-level shape. The counters below it count by
                        // kind, and charSum0 collects characters from both text and tables.
                        int shapeSum = 0; // 总对象
                        int pictureSum = 0; // 图片
                        int mediaSum = 0; // 多媒体
                        int chartSum = 0; // 图表
                        int tableSum = 0; // 表格
                        int charSum0 = 0; // 字符
                        foreach (PowerPoint.Slide slideSelect in selections.SlideRange)
                        {
                            // Each slide's full shape count is added up front, so the total
                            // includes shapes of every kind, even ones that no other counter
                            // takes.
                            shapeSum += slideSelect.Shapes.Count;
                            foreach (PowerPoint.Shape shapeSelect in slideSelect.Shapes)
                            {
                                // Each shape lands in at most one counter, tested in this order:
                                // picture, media, chart, text, table. A shape that matches an
                                // earlier test is never checked for text or tables.
                                if (shapeSelect.Type == MsoShapeType.msoPicture)
                                {
                                    pictureSum += 1;
                                }
                                else
                                {
                                    if (shapeSelect.Type == MsoShapeType.msoMedia)
                                    {
                                        mediaSum += 1;
                                    }
                                    else
                                    {
                                        if (shapeSelect.HasChart == MsoTriState.msoTrue)
                                        {
                                            chartSum += 1;
                                        }
                                        else
                                        {
                                            if (shapeSelect.Type == MsoShapeType.msoTextBox || shapeSelect.HasTextFrame == MsoTriState.msoTrue && shapeSelect.TextFrame2.HasText == MsoTriState.msoTrue)
                                            {
                                                charSum0 += shapeSelect.TextFrame2.TextRange.Length;
                                            }
                                            else
                                            {
                                                // A shape is counted as a table only after the text
                                                // test has failed for it.
                                                if (shapeSelect.HasTable == MsoTriState.msoTrue)
                                                {
                                                    // tableSum counts table shapes, not cells.
                                                    tableSum += 1;
                                                    for (int columnsSum = 1; columnsSum <= shapeSelect.Table.Columns.Count; columnsSum++)
                                                    {
                                                        for (int rowSum = 1; rowSum <= shapeSelect.Table.Rows.Count; rowSum++)
                                                        {
                                                            try
                                                            {
                                                                // A cell that throws is skipped, as in the other
                                                                // table loops.
                                                                charSum0 += shapeSelect.Table.Cell(rowSum, columnsSum).Shape.TextFrame2.TextRange.Length;
                                                            }
                                                            catch
                                                            {
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The slide count comes from SlideRange.Count, so slides with no shapes
                        // still count.
                        MessageBox.Show(
                            "幻灯片数：" + Environment.NewLine + selections.SlideRange.Count.ToString() + Environment.NewLine +
                            "对象总数：" + Environment.NewLine + shapeSum.ToString() + Environment.NewLine +
                            "字符数(仅文本框、形状、表格)：" + Environment.NewLine + charSum0.ToString() + Environment.NewLine +
                            "图片数：" + Environment.NewLine + pictureSum.ToString() + Environment.NewLine +
                            "多媒体数：" + Environment.NewLine + mediaSum.ToString() + Environment.NewLine +
                            "图表数：" + Environment.NewLine + chartSum.ToString() + Environment.NewLine +
                            "表格数：" + Environment.NewLine + tableSum.ToString());
                    }
                    else
                    {
                        // Any other selection, such as nothing selected, only gets a prompt to
                        // select slides or objects first.
                        MessageBox.Show("请先选中幻灯片或对象");
                        return;
                    }
                }
            }
        }
    }
}
