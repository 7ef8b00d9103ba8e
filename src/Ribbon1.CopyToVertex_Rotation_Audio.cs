/*
 * Ribbon button handlers that act on the current PowerPoint selection, with the selected shapes
 * taken from the grouped members when shapes inside a group are selected. One handler stamps
 * copies of the last selected shape onto the nodes of the shapes before it. Another recolors text
 * characters or shapes with random colors drawn between the colors of the first and last item.
 * Others give shapes random rotations, delete sound media from slides or shapes, open a folder
 * read from the registry, or open single-instance settings windows. Those windows live in the
 * pictureSettings and alignExtended fields between clicks, and their ribbon buttons are disabled
 * after a click.
 */
using System;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using Desktop = Microsoft.Win32.Registry;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using NAudio.Wave;
using System.Speech.Synthesis;
using System.Speech;
using System.Media;
using System.Collections.Concurrent;



namespace OneKeyTools10
{
    public partial class Ribbon1
    {
        /*---------------------2017.4.3作图及动画---------------------------*/
        //复制选入形状的顶点
        public void Button190_Click(object sender, RibbonControlEventArgs e)
        {
            Selection a = Globals.ThisAddIn.Application.ActiveWindow.Selection;//选中的对象
            // Any selection other than shapes, such as slides or text, stops here with the usage
            // hint.
            if (a.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("先选中矢量的形状或线条，再选中准备复制的图形");
                return;
            }
            var sr = a.ShapeRange;
            // When shapes inside a group are selected, ChildShapeRange holds them, so the rest of
            // the handler works on those members rather than on the whole group.
            if (a.HasChildShapeRange)
            {
                sr = a.ChildShapeRange;
            }
            int srCount = sr.Count;
            if (srCount >= 2)
            {
                // Only the first selected shape's type is checked; every shape before the last one
                // is a node source, and the last one is the stamp that gets copied.
                if (sr[1].Type == MsoShapeType.msoAutoShape || sr[1].Type == MsoShapeType.msoFreeform)
                {
                    // One slot for each source shape, which is every shape but the last: selecting
                    // 3 shapes gives 2 names.
                    string[] names = new string[srCount - 1];
                    // The loop stops before srCount so the stamp shape is never read as a node
                    // source.
                    for (int i = 1; i < srCount; i++)
                    {
                        Shape pptShape_orLine = sr[i];
                        if (pptShape_orLine.Type == MsoShapeType.msoAutoShape)
                        {
                            // For autoshapes, a node is inserted after node 1, which makes it node
                            // 2, and is then deleted again, so the node list ends up as it started
                            // before the nodes are read.
                            pptShape_orLine.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0f, 0f, 0f, 0f, 0f, 0f);
                            pptShape_orLine.Nodes.Delete(2);
                        }
                        var nodes = pptShape_orLine.Nodes;
                        // The node count is taken once, before any copies are made, and nodes are
                        // indexed from 1.
                        int nodesCount = nodes.Count;
                        for (int j = 1; j <= nodesCount; j++)
                        {
                            // Points is read at [1,1] and [1,2], and these are used as the node's
                            // x and y positions on the slide.
                            float left = pptShape_orLine.Nodes[j].Points[1, 1];
                            float top = pptShape_orLine.Nodes[j].Points[1, 2];
                            // The original stamp is duplicated on every pass, so each node gets
                            // exactly one copy: a source with 4 nodes gives 4 copies.
                            Shape dupIcon = (sr[srCount].Duplicate())[1];
                            // Centers the copy on the node: for a node at (100, 50) and a copy 20
                            // wide and 10 high, Left is 90 and Top is 45.
                            dupIcon.Left = left - dupIcon.Width / 2f;
                            dupIcon.Top = top - dupIcon.Height / 2f;
                        }
                        names[i - 1] = pptShape_orLine.Name;
                    }
                    // Selects the source shapes by name once all copies exist, so the new copies
                    // are left unselected.
                    Globals.ThisAddIn.Application.ActiveWindow.View.Slide.Shapes.Range(names).Select(MsoTriState.msoTrue);
                }
                else
                {
                    // Reached when the first selected shape is neither an autoshape nor a
                    // freeform.
                    MessageBox.Show("先选中矢量的形状或线条，再选中准备复制的图形");
                }
            }
            else
            {
                // Reached when fewer than two shapes are selected.
                MessageBox.Show("先选中矢量的形状或线条，再选中准备复制的图形");
            }
        }
        //为文本，三个或以上组合标识渐变颜色段落
        public void Button191_Click(object sender, RibbonControlEventArgs e)
        {
            Selection a = Globals.ThisAddIn.Application.ActiveWindow.Selection;//选中的对象
            // Only an empty selection shows the list of supported cases; other unsupported
            // selections fall through both branches and do nothing.
            if (a.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("支持的情形有：" + Environment.NewLine + "1.选中至少3个纯色形状，且第1个形状不能是组合" + Environment.NewLine + "2.只选中一个组合，且组合内有三个形状" + Environment.NewLine + "3.选中一个组合内三个以上形状" + Environment.NewLine + "4.选中文字");
                return;
            }
            // Text branch: either a single selected shape holding text, or a text selection inside
            // a shape.
            if ((a.Type == PpSelectionType.ppSelectionShapes && a.ShapeRange.Count == 1 && a.ShapeRange.HasTextFrame == MsoTriState.msoTrue && a.ShapeRange.TextFrame.HasText == MsoTriState.msoTrue) || (a.Type == PpSelectionType.ppSelectionText))
            {
                var tr = a.TextRange;
                // The character count is used as the index of the last character and as the loop
                // bound below.
                int number = tr.Text.Count();
                int start_color = tr.Characters(1, -1).Font.Color.RGB;//从1开始，到最后，取字体颜色
                int end_color = tr.Characters(number, -1).Font.Color.RGB;//结尾颜色          
                // Office RGB values hold red in the lowest byte, then green, then blue, so
                // repeated %256 and /256 split them. Example: 65280 gives R 0, G 255, B 0.
                var start_R = start_color % 256; start_color = start_color / 256;
                var start_G = start_color % 256; start_color = start_color / 256;
                var start_B = start_color % 256;
                var end_R = end_color % 256; end_color = end_color / 256;
                var end_G = end_color % 256; end_color = end_color / 256;
                var end_B = end_color % 256;
                // The integer returned for each color is split the same base-256 way below, lowest
                // part first, into the values named H, S and L.
                var start_HSL = pb.Rgb2Hsl(start_R, start_G, start_B);
                var end_HSL = pb.Rgb2Hsl(end_R, end_G, end_B);
                var start_H = start_HSL % 256; start_HSL = start_HSL / 256;
                var start_S = start_HSL % 256; start_HSL = start_HSL / 256;
                var start_L = start_HSL % 256;
                // The end hue is split off before the closeness check, while end_S and end_L are
                // split only afterwards, once end_HSL has been divided.
                var end_H = end_HSL % 256;

                // An end hue within 2 of the start hue counts as too near, and the end hue is moved
                // half a wheel away. Example: start 200, end 201 gives a difference of 1 < 3, so
                // end becomes 328 % 256 = 72.
                if (Math.Abs(end_H - start_H) < 3)//如果色调差值小于3，则换为一半以外不受影响的色调
                {
                    end_H = start_H + 128;//按照一个周期划分的色环，如果大于255就减去255，如果小于0就加上255
                    // Because start_H is at most 255, the shifted hue lies between 128 and 383, so
                    // only the upper wrap can apply.
                    if (end_H > 255)
                    {
                        end_H %= 256;//如果继续为高，则取余
                    }
                    else if (end_H < 0)
                    {
                        end_H = 256 + end_H;
                    }
                }//颜色区域为颜色值范围的一半
                end_HSL = end_HSL / 256;
                var end_S = end_HSL % 256; end_HSL = end_HSL / 256;
                var end_L = end_HSL % 256;
                // One Random instance is used for all characters of a click, so each character
                // gets a different draw.
                Random red = new Random();
                // The per-channel minimum and maximum of the two end colors bound every random
                // color drawn below.
                var min_H = Math.Min(start_H, end_H);
                var min_S = Math.Min(start_S, end_S);
                var min_L = Math.Min(start_L, end_L);
                var max_H = Math.Max(start_H, end_H);
                var max_S = Math.Max(start_S, end_S);
                var max_L = Math.Max(start_L, end_L);
                // Starts at 2, so the first character keeps its color; every later character,
                // including the last, gets a new one.
                for (int i = 2; i <= number; i++)
                {
                    // Random.Next excludes its upper bound and returns the lower bound when both
                    // are equal. End hues 10 and 40 give a hue from 10 to 39.
                    var RandomStart_H = red.Next(min_H, max_H);
                    // This draw uses the saturation bounds and the next one uses the lightness
                    // bounds; the three values go to pb.Hsl2Rgb in that order, and its result is
                    // written as the character's RGB.
                    var RandomEnd_H = red.Next(min_S, max_S);
                    var RandomMax_H = red.Next(min_L, max_L);
                    var RandomResult_H = pb.Hsl2Rgb(RandomStart_H, RandomEnd_H, RandomMax_H);
                    tr.Characters(i, -1).Font.Color.RGB = RandomResult_H;
                }
            }
            else if (a.Type == PpSelectionType.ppSelectionShapes && (((a.ShapeRange)[1].Type == MsoShapeType.msoGroup && a.ShapeRange.Count == 1) || (((a.ShapeRange)[1].Type == MsoShapeType.msoFreeform || (a.ShapeRange)[1].Type == MsoShapeType.msoAutoShape || (a.ShapeRange)[1].Type == MsoShapeType.msoLine) && a.ShapeRange.Count >= 3)))
            {
                var sr = a.ShapeRange;
                // As with the text case, grouped members picked inside a group replace the
                // top-level range.
                if (a.HasChildShapeRange)
                {
                    sr = a.ChildShapeRange;
                }
                int srCount = sr.Count;
                // A single group is colored through its members, so srCount is reused as the
                // member count.
                if (srCount == 1 && sr[1].Type == MsoShapeType.msoGroup)
                {
                    if (sr[1].GroupItems.Count >= 3)
                    {
                        srCount = sr[1].GroupItems.Count;
                        // The first and last members supply the two end colors; the members
                        // between them and the last one are recolored.
                        Shape firstShape = sr[1].GroupItems[1];
                        Shape lastShape = sr[1].GroupItems[srCount];
                        var start_color = 0;
                        var end_color = 0;
                        // The fill source is used only when both end members are autoshapes,
                        // freeforms or pictures with a visible fill.
                        if ((firstShape.Type == MsoShapeType.msoAutoShape || firstShape.Type == MsoShapeType.msoFreeform || firstShape.Type == MsoShapeType.msoPicture) && firstShape.Fill.Visible == MsoTriState.msoTrue)
                        {
                            if ((lastShape.Type == MsoShapeType.msoAutoShape || lastShape.Type == MsoShapeType.msoFreeform || lastShape.Type == MsoShapeType.msoPicture) && lastShape.Fill.Visible == MsoTriState.msoTrue)
                            {
                                start_color = firstShape.Fill.ForeColor.RGB;
                                end_color = lastShape.Fill.ForeColor.RGB;
                            }
                        }
                        else if ((firstShape.Type == MsoShapeType.msoLine && lastShape.Type == MsoShapeType.msoLine) || (firstShape.Fill.Visible == MsoTriState.msoFalse && firstShape.Line.Visible == MsoTriState.msoTrue && lastShape.Fill.Visible == MsoTriState.msoFalse && lastShape.Line.Visible == MsoTriState.msoTrue))
                        {
                            // The outline source is used when both ends are lines, or both have a
                            // hidden fill and a visible outline. When the first member has a fill
                            // and the last does not, neither source applies, both colors stay 0,
                            // and the loops below change nothing.
                            start_color = firstShape.Line.ForeColor.RGB;
                            end_color = lastShape.Line.ForeColor.RGB;
                        }
                        // The same RGB and H/S/L unpacking and the same hue separation as in the
                        // text branch follow.
                        var start_R = start_color % 256; start_color = start_color / 256;
                        var start_G = start_color % 256; start_color = start_color / 256;
                        var start_B = start_color % 256;
                        var end_R = end_color % 256; end_color = end_color / 256;
                        var end_G = end_color % 256; end_color = end_color / 256;
                        var end_B = end_color % 256;
                        var start_HSL = pb.Rgb2Hsl(start_R, start_G, start_B);
                        var end_HSL = pb.Rgb2Hsl(end_R, end_G, end_B);
                        var start_H = start_HSL % 256; start_HSL = start_HSL / 256;
                        var start_S = start_HSL % 256; start_HSL = start_HSL / 256;
                        var start_L = start_HSL % 256;
                        var end_H = end_HSL % 256;
                        if (Math.Abs(end_H - start_H) < 3)
                        {
                            end_H = start_H + 128;
                            if (end_H > 255)
                            {
                                end_H %= 256;
                            }
                            else if (end_H < 0)
                            {
                                end_H = 256 + end_H;
                            }
                        }
                        end_HSL = end_HSL / 256;
                        var end_S = end_HSL % 256; end_HSL = end_HSL / 256;
                        var end_L = end_HSL % 256;
                        Random red = new Random();
                        var min_H = Math.Min(start_H, end_H);
                        var min_S = Math.Min(start_S, end_S);
                        var min_L = Math.Min(start_L, end_L);
                        var max_H = Math.Max(start_H, end_H);
                        var max_S = Math.Max(start_S, end_S);
                        var max_L = Math.Max(start_L, end_L);


                        // The type tests repeat the ones above, so fill colors are written to
                        // fills and outline colors to outlines, matching where they were read
                        // from.
                        if ((firstShape.Type == MsoShapeType.msoAutoShape || firstShape.Type == MsoShapeType.msoFreeform || firstShape.Type == MsoShapeType.msoPicture) && firstShape.Fill.Visible == MsoTriState.msoTrue)
                        {
                            if ((lastShape.Type == MsoShapeType.msoAutoShape || lastShape.Type == MsoShapeType.msoFreeform || lastShape.Type == MsoShapeType.msoPicture) && lastShape.Fill.Visible == MsoTriState.msoTrue)
                            {
                                // Group members 2 through the last each get a random fill; member
                                // 1 keeps its own.
                                for (int i = 2; i <= srCount; i++)
                                {
                                    var RandomStart_H = red.Next(min_H, max_H);
                                    var RandomEnd_H = red.Next(min_S, max_S);
                                    var RandomMax_H = red.Next(min_L, max_L);
                                    var RandomResult_H = pb.Hsl2Rgb(RandomStart_H, RandomEnd_H, RandomMax_H);
                                    sr[1].GroupItems[i].Fill.ForeColor.RGB = RandomResult_H;
                                }
                                // The early return ends the click once the fills are written.
                                return;
                            }
                        }
                        else if ((firstShape.Type == MsoShapeType.msoLine && lastShape.Type == MsoShapeType.msoLine) || (firstShape.Fill.Visible == MsoTriState.msoFalse && firstShape.Line.Visible == MsoTriState.msoTrue && lastShape.Fill.Visible == MsoTriState.msoFalse && lastShape.Line.Visible == MsoTriState.msoTrue))
                        {
                            // Members 2 through the last each get a random outline color drawn
                            // from the same bounds.
                            for (int i = 2; i <= srCount; i++)
                            {
                                var RandomStart_H = red.Next(min_H, max_H);
                                var RandomEnd_H = red.Next(min_S, max_S);
                                var RandomMax_H = red.Next(min_L, max_L);
                                var RandomResult_H = pb.Hsl2Rgb(RandomStart_H, RandomEnd_H, RandomMax_H);
                                sr[1].GroupItems[i].Line.ForeColor.RGB = RandomResult_H;
                            }
                            return;
                        }//LINE
                    }
                    else
                    {
                        // A group with fewer than three members has no middle member to color, so
                        // nothing is changed.
                        MessageBox.Show("组合内需有三个以上形状");
                        return;
                    }
                }
                else
                {
                    // Several selected shapes: the first and last in selection order supply the
                    // end colors.
                    Shape firstShape = sr[1];
                    Shape lastShape = sr[srCount];
                    var start_color = 0;
                    var end_color = 0;
                    // Same rule as for groups: both ends must be filled autoshapes, freeforms or
                    // pictures for the fill source.
                    if ((firstShape.Type == MsoShapeType.msoAutoShape || firstShape.Type == MsoShapeType.msoFreeform || firstShape.Type == MsoShapeType.msoPicture) && firstShape.Fill.Visible == MsoTriState.msoTrue)
                    {
                        if ((lastShape.Type == MsoShapeType.msoAutoShape || lastShape.Type == MsoShapeType.msoFreeform || lastShape.Type == MsoShapeType.msoPicture) && lastShape.Fill.Visible == MsoTriState.msoTrue)
                        {
                            start_color = firstShape.Fill.ForeColor.RGB;
                            end_color = lastShape.Fill.ForeColor.RGB;
                        }
                    }
                    else if ((firstShape.Type == MsoShapeType.msoLine && lastShape.Type == MsoShapeType.msoLine) || (firstShape.Fill.Visible == MsoTriState.msoFalse && firstShape.Line.Visible == MsoTriState.msoTrue && lastShape.Fill.Visible == MsoTriState.msoFalse && lastShape.Line.Visible == MsoTriState.msoTrue))
                    {
                        // Outline source for two lines, or for two shapes with a hidden fill and a
                        // visible outline.
                        start_color = firstShape.Line.ForeColor.RGB;
                        end_color = lastShape.Line.ForeColor.RGB;
                    }
                    var start_R = start_color % 256; start_color = start_color / 256;
                    var start_G = start_color % 256; start_color = start_color / 256;
                    var start_B = start_color % 256;
                    var end_R = end_color % 256; end_color = end_color / 256;
                    var end_G = end_color % 256; end_color = end_color / 256;
                    var end_B = end_color % 256;
                    var start_HSL = pb.Rgb2Hsl(start_R, start_G, start_B);
                    var end_HSL = pb.Rgb2Hsl(end_R, end_G, end_B);
                    var start_H = start_HSL % 256; start_HSL = start_HSL / 256;
                    var start_S = start_HSL % 256; start_HSL = start_HSL / 256;
                    var start_L = start_HSL % 256;
                    var end_H = end_HSL % 256;
                    // Same hue separation: ends within 2 of each other get the end hue moved 128
                    // away, wrapping past 255.
                    if (Math.Abs(end_H - start_H) < 3)
                    {
                        end_H = start_H + 128;
                        if (end_H > 255)
                        {
                            end_H %= 256;
                        }
                        else if (end_H < 0)
                        {
                            end_H = 256 + end_H;
                        }
                    }
                    end_HSL = end_HSL / 256;
                    var end_S = end_HSL % 256; end_HSL = end_HSL / 256;
                    var end_L = end_HSL % 256;
                    Random red = new Random();
                    var min_H = Math.Min(start_H, end_H);
                    var min_S = Math.Min(start_S, end_S);
                    var min_L = Math.Min(start_L, end_L);
                    var max_H = Math.Max(start_H, end_H);
                    var max_S = Math.Max(start_S, end_S);
                    var max_L = Math.Max(start_L, end_L);
                    if ((firstShape.Type == MsoShapeType.msoAutoShape || firstShape.Type == MsoShapeType.msoFreeform || firstShape.Type == MsoShapeType.msoPicture) && firstShape.Fill.Visible == MsoTriState.msoTrue)
                    {
                        if ((lastShape.Type == MsoShapeType.msoAutoShape || lastShape.Type == MsoShapeType.msoFreeform || lastShape.Type == MsoShapeType.msoPicture) && lastShape.Fill.Visible == MsoTriState.msoTrue)
                        {
                            // Each selected shape from the second to the last gets a random fill
                            // within the bounds.
                            for (int i = 2; i <= srCount; i++)
                            {
                                var RandomStart_H = red.Next(min_H, max_H);
                                var RandomEnd_H = red.Next(min_S, max_S);
                                var RandomMax_H = red.Next(min_L, max_L);
                                var RandomResult_H = pb.Hsl2Rgb(RandomStart_H, RandomEnd_H, RandomMax_H);
                                sr[i].Fill.ForeColor.RGB = RandomResult_H;
                            }
                            return;
                        }
                    }
                    else if ((firstShape.Type == MsoShapeType.msoLine && lastShape.Type == MsoShapeType.msoLine) || (firstShape.Fill.Visible == MsoTriState.msoFalse && firstShape.Line.Visible == MsoTriState.msoTrue && lastShape.Fill.Visible == MsoTriState.msoFalse && lastShape.Line.Visible == MsoTriState.msoTrue))
                    {
                        // Same loop writing outline colors when the outline source was chosen.
                        for (int i = 2; i <= srCount; i++)
                        {
                            var RandomStart_H = red.Next(min_H, max_H);
                            var RandomEnd_H = red.Next(min_S, max_S);
                            var RandomMax_H = red.Next(min_L, max_L);
                            var RandomResult_H = pb.Hsl2Rgb(RandomStart_H, RandomEnd_H, RandomMax_H);
                            sr[i].Line.ForeColor.RGB = RandomResult_H;
                        }
                    }//LINE
                }
            }
        }
        //旋转一个形状或组合
        public void Button192_Click(object sender, RibbonControlEventArgs e)
        {
            Selection a = Globals.ThisAddIn.Application.ActiveWindow.Selection;//选中的对象
            // Only an empty selection is rejected; the shape range is read for any other selection
            // type.
            if (a.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请选择至少1个形状");
                return;
            }
            var sr = a.ShapeRange;
            if (a.HasChildShapeRange)
            {
                sr = a.ChildShapeRange;
            }
            int srCount = sr.Count;
            if (srCount == 1)
            {
                // A single group has each member rotated by its own random angle, and the group
                // itself is left as it was.
                if (sr[1].Type == MsoShapeType.msoGroup)
                {
                    var rd = new Random();
                    for (int i = 1; i <= sr[1].GroupItems.Count; i++)
                    {
                        var rdAngle = rd.Next(0, 360);
                        // (i - i + 1) is always 1, so the member's rotation is just the drawn
                        // angle, which is a whole number from 0 to 359.
                        sr[1].GroupItems[i].Rotation = (i - i + 1) * rdAngle;
                    }
                }
                else
                {
                    // A single shape that is not a group gets one random angle.
                    var rd = new Random();
                    var rdAngle = rd.Next(0, 360);
                    sr[1].Rotation = rdAngle;
                }
            }
            else if (srCount >= 2)
            {
                // With several shapes selected, each one gets its own angle, drawn from the same
                // Random instance.
                var rd = new Random();
                for (int i = 1; i <= sr.Count; i++)
                {
                    var rdAngle = rd.Next(0, 360);
                    sr[i].Rotation = (i - i + 1) * rdAngle;
                }
            }
        }
        //打开插件安装目录
        public void Button193_Click(object sender, RibbonControlEventArgs e)
        {
            // Reads the Path value under the current user's registry hive, with an empty string as
            // the default value. The subkey itself must exist, because GetValue is called directly
            // on the result of OpenSubKey.
            string path = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Lanveto\OneKeyTools10", false).GetValue("Path", "").ToString();
            // The path is passed to Explorer as its argument, which opens that folder.
            Process.Start("Explorer.exe", path);
        }
        //打开图片设置窗口
        public void Button126_Click(object sender, RibbonControlEventArgs e)
        {
            // A new window is created only when none exists or the previous one has been disposed,
            // so at most one of these windows is open at a time.
            if (pictureSettings == null || pictureSettings.IsDisposed)
            {
                pictureSettings = new OneKeyTools10.Picture_Settings();
                pictureSettings.Show();
            }
            // The ribbon button is disabled on every click, whether or not a new window was
            // created.
            button126.Enabled = false;
        }
        //删除选中页内音频
        public void Button175_Click(object sender, RibbonControlEventArgs e)
        {
            Selection selection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (selection.Type == PpSelectionType.ppSelectionSlides)
            {
                // Counts deleted sound shapes across all selected slides for the final message.
                int a = 0;
                foreach (Slide slide in selection.SlideRange)
                {
                    // Walks the shapes from last to first, because deleting a shape shifts the
                    // indexes of every shape after it.
                    for (int i = slide.Shapes.Count; i >= 1; i--)
                    {
                        var sd = slide.Shapes[i];
                        // Only media shapes of the sound type are removed; other media, such as
                        // video, stay.
                        if (sd.Type == MsoShapeType.msoMedia && sd.MediaType == PpMediaType.ppMediaTypeSound)
                        {
                            sd.Delete();
                            a = a + 1;
                        }
                    }
                }
                MessageBox.Show("已删除" + a + "个音频文件");
                return;
            }
            if (selection.Type == PpSelectionType.ppSelectionShapes)
            {
                int a = 0;
                // The selected shapes are copied to a list before anything is deleted, so the loop
                // does not walk a collection that shrinks as it goes.
                foreach (Shape shp in selection.ShapeRange.Cast<Shape>().ToList())
                {
                    if (shp.Type == MsoShapeType.msoMedia && shp.MediaType == PpMediaType.ppMediaTypeSound)
                    {
                        shp.Delete();
                        a = a + 1;
                    }
                }
                // Reports the count even when it is 0, for example when no selected shape held
                // sound.
                MessageBox.Show("已删除" + a + "个音频文件");
                return;
            }
            // Any selection other than slides or shapes ends with this prompt and deletes nothing.
            MessageBox.Show("请先选中音频图标或包含音频的幻灯片");
            return;
        }
        //参照线生成器
        public void Button194_Click(object sender, RibbonControlEventArgs e)
        {
            // Same single-instance pattern as the picture settings window: a new window is made
            // only when none is open or the old one was disposed.
            if (alignExtended == null || alignExtended.IsDisposed)
            {
                alignExtended = new OneKeyTools10.Align_Extended();
                alignExtended.Show();
            }//打开一个参照线生成器窗口
            // The button is disabled after every click, whether or not a new window was opened.
            button194.Enabled = false;
        }
    }
}
