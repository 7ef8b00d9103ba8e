/*
 * Ribbon click handlers for a PowerPoint add-in. Each handler reads the active window's selection,
 * checks its type, and then either edits shapes, slides or notes in place or opens a tool window.
 * Most of the shape handlers switch to ChildShapeRange when the selection lies inside a group, so
 * the edit reaches the selected members rather than the whole group. The handlers share no fields
 * with one another. The JPG export reads its pixel width and DPI from the add-in settings and
 * builds its target folder from ExportFolder. The tool-window handlers show a new form, and all
 * but the whiteboard one then disable their own ribbon button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using NAudio.Wave;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Eventing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Microsoft.Win32;



namespace OneKeyTools10
{
    public partial class Ribbon1
    {
        /// <summary>
        /// The body is empty, so a click on button146 changes nothing.
        /// </summary>
        private void button146_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

        }


        private void button147_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

        }

        private void button150_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
           

        }


        private void button156_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {


        }


        /// <summary>
        /// The body is empty, so loading the ribbon runs no setup of its own here.
        /// </summary>
        private void Ribbon1_Load(object sender, Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs e)
        {

        }



        //矢量尖角化
        public void Button144_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

            Selection selobj = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            // Only a shape selection goes on; a text or slide selection stops here with a message
            // and nothing is changed.
            if (selobj.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请先选中矢量形状");
                return;
            }
            ShapeRange sldRange = selobj.ShapeRange;
            // When shapes inside a group are selected, ChildShapeRange holds just those members;
            // without this swap the whole group would be taken as one shape.
            if (selobj.HasChildShapeRange)
            {
                sldRange = selobj.ChildShapeRange;
            }
            // Counts selected shapes that are neither autoshapes nor freeforms. They are skipped,
            // and a single message at the end reports them however many there are.
            int flag = 0;
            for (int sr = 1; sr <= sldRange.Count; sr++)
            {
                Shape sldsr = sldRange[sr];
                // Only these two shape types are given a node list to edit; pictures, groups, text
                // boxes of other types and so on fall to the else branch.
                if (sldsr.Type == MsoShapeType.msoAutoShape || sldsr.Type == MsoShapeType.msoFreeform)
                {
                    int stNo = sldsr.Nodes.Count;
                    // The loop starts at Count - 1 and walks down to 1, so the last node is never
                    // tested. Going from high to low means that if converting the segment at sn
                    // changes the node list, only nodes after sn move, and those have already been
                    // visited.
                    for (int sn = stNo - 1; sn >= 1; sn--)
                    {
                        if (sldsr.Nodes[sn].SegmentType == MsoSegmentType.msoSegmentCurve)
                        {
                            sldsr.Nodes.SetSegmentType(sn, MsoSegmentType.msoSegmentLine);
                            stNo--;
                        }
                    }
                }
                else
                {
                    flag += 1;
                }
            }
            // The message comes after the loop, so every supported shape in the selection has
            // already been straightened even when some were skipped.
            if (flag != 0)
            {
                MessageBox.Show("只支持矢量形状");
            }

        }

        //形状渐变色位置排序
        public void Button145_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选中带渐变光圈的形状");
                return;
            }
            ShapeRange sldRange = sel.ShapeRange;
            if (sel.HasChildShapeRange)
            {
                sldRange = sel.ChildShapeRange;
            }
            // The count is read once; the loops below index sldRange from 1 to count, as Office
            // collections are 1-based.
            int count = sldRange.Count;
            //Control+点击按钮，对文字效果中的渐变光圈进行设置
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                for (int i = 1; i <= count; i++)
                {
                    Shape sld = sldRange[i];
                    // A group whose own fill is hidden is treated as a container: each member is
                    // checked on its own. A group with a visible fill falls to the else branch and
                    // is tested as a single shape.
                    if (sld.Type == MsoShapeType.msoGroup && sld.Fill.Visible == MsoTriState.msoFalse)
                    {
                        foreach (Shape shp in sld.GroupItems)
                        {
                            if (shp.HasTextFrame == MsoTriState.msoTrue)
                            {
                                // Only text that exists and has a gradient font fill is reordered;
                                // solid or empty text is left untouched.
                                if (shp.TextFrame2.HasText == MsoTriState.msoTrue && shp.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillGradient)
                                {
                                    int gradientStops = shp.TextFrame2.TextRange.Font.Fill.GradientStops.Count;
                                    // Each row holds one stop: original index, position, RGB,
                                    // transparency and brightness. RGB fits in 24 bits and a float
                                    // holds every integer up to 2^24 exactly, so the cast back to
                                    // int on write returns the same colour.
                                    float[,] arr_old = new float[gradientStops, 5];
                                    float[,] arr_new = new float[gradientStops, 5];
                                    List<float> list = new List<float>();
                                    //保存原排列渐变色光圈数据
                                    for (int j = 1; j <= gradientStops; j++)
                                    {
                                        arr_old[j - 1, 0] = j;
                                        arr_old[j - 1, 1] = shp.TextFrame2.TextRange.Font.Fill.GradientStops[j].Position;
                                        arr_old[j - 1, 2] = shp.TextFrame2.TextRange.Font.Fill.GradientStops[j].Color.RGB;
                                        arr_old[j - 1, 3] = shp.TextFrame2.TextRange.Font.Fill.GradientStops[j].Transparency;
                                        arr_old[j - 1, 4] = shp.TextFrame2.TextRange.Font.Fill.GradientStops[j].Color.Brightness;
                                        list.Add(shp.TextFrame2.TextRange.Font.Fill.GradientStops[j].Position);
                                    }

                                    // Sorting the positions ascending gives the order the stops
                                    // should take. For example, positions 0.7, 0.2 and 0.5 become
                                    // 0.2, 0.5 and 0.7.
                                    list.Sort();//排序

                                    // For each sorted position, the first unused row with that
                                    // position is copied into arr_new. In the example above,
                                    // arr_new takes old rows 2, 3 and 1 in that order.
                                    for (int j = 0; j < list.Count; j++)
                                    {
                                        // arr_old.Length counts every element of the 2-D array, so
                                        // dividing by the 5 columns gives the number of stops.
                                        for (int k = 0; k < arr_old.Length / 5; k++)
                                        {
                                            if (arr_old[k, 1] == list[j])
                                            {
                                                arr_new[j, 0] = arr_old[k, 0];
                                                arr_new[j, 1] = arr_old[k, 1];
                                                arr_new[j, 2] = arr_old[k, 2];
                                                arr_new[j, 3] = arr_old[k, 3];
                                                arr_new[j, 4] = arr_old[k, 4];
                                                // -1 lies outside the 0 to 1 range of stop
                                                // positions, so a row marked this way can never
                                                // match a sorted value again.
                                                arr_old[k, 1] = -1;
                                                // Stops at once on the first row whose position
                                                // matches; that row is marked with -1, so a second
                                                // stop at the same position takes its own row.
                                                break;
                                            }
                                        }
                                    }
                                    //排序后的数据写人渐变色光圈
                                    for (int j = 0; j < arr_new.Length / 5; j++)
                                    {
                                        // The stops are rewritten in place at 1-based index j + 1.
                                        // The stop count stays the same; only the values move, so
                                        // stop 1 ends up with the smallest position together with
                                        // its own colour, transparency and brightness.
                                        shp.TextFrame2.TextRange.Font.Fill.GradientStops[j + 1].Position = arr_new[j, 1];
                                        shp.TextFrame2.TextRange.Font.Fill.GradientStops[j + 1].Color.RGB = (int)arr_new[j, 2];
                                        shp.TextFrame2.TextRange.Font.Fill.GradientStops[j + 1].Transparency = arr_new[j, 3];
                                        shp.TextFrame2.TextRange.Font.Fill.GradientStops[j + 1].Color.Brightness = arr_new[j, 4];
                                    }
                                }

                            }

                        }
                    }

                    else if (sld.HasTextFrame == MsoTriState.msoTrue)
                    {

                        // Same reordering as for a group member, applied to the text of an
                        // ungrouped shape or of a group whose fill is visible.
                        if (sld.TextFrame2.HasText == MsoTriState.msoTrue && sld.TextFrame2.TextRange.Font.Fill.Type == MsoFillType.msoFillGradient)
                        {
                            // The stop table is built the same way as in the group branch above:
                            // one row per stop, sorted by position, then written back in place.
                            int gradientStops = sld.TextFrame2.TextRange.Font.Fill.GradientStops.Count;
                            float[,] arr_old = new float[gradientStops, 5];
                            float[,] arr_new = new float[gradientStops, 5];
                            List<float> list = new List<float>();
                            //保存原排列渐变色光圈数据
                            for (int j = 1; j <= gradientStops; j++)
                            {
                                arr_old[j - 1, 0] = j;
                                arr_old[j - 1, 1] = sld.TextFrame2.TextRange.Font.Fill.GradientStops[j].Position;
                                arr_old[j - 1, 2] = sld.TextFrame2.TextRange.Font.Fill.GradientStops[j].Color.RGB;
                                arr_old[j - 1, 3] = sld.TextFrame2.TextRange.Font.Fill.GradientStops[j].Transparency;
                                arr_old[j - 1, 4] = sld.TextFrame2.TextRange.Font.Fill.GradientStops[j].Color.Brightness;
                                list.Add(sld.TextFrame2.TextRange.Font.Fill.GradientStops[j].Position);
                            }

                            list.Sort();//排序

                            for (int j = 0; j < list.Count; j++)
                            {
                                for (int k = 0; k < arr_old.Length / 5; k++)
                                {
                                    if (arr_old[k, 1] == list[j])
                                    {
                                        arr_new[j, 0] = arr_old[k, 0];
                                        arr_new[j, 1] = arr_old[k, 1];
                                        arr_new[j, 2] = arr_old[k, 2];
                                        arr_new[j, 3] = arr_old[k, 3];
                                        arr_new[j, 4] = arr_old[k, 4];
                                        arr_old[k, 1] = -1;
                                        break;
                                    }
                                }
                            }
                            //排序后的数据写人渐变色光圈
                            for (int j = 0; j < arr_new.Length / 5; j++)
                            {
                                sld.TextFrame2.TextRange.Font.Fill.GradientStops[j + 1].Position = arr_new[j, 1];
                                sld.TextFrame2.TextRange.Font.Fill.GradientStops[j + 1].Color.RGB = (int)arr_new[j, 2];
                                sld.TextFrame2.TextRange.Font.Fill.GradientStops[j + 1].Transparency = arr_new[j, 3];
                                sld.TextFrame2.TextRange.Font.Fill.GradientStops[j + 1].Color.Brightness = arr_new[j, 4];
                            }
                        }
                    }
                }
                // Returning here means a Ctrl+click reorders only text fills; the shape-fill loop
                // below never runs on the same click.
                return;
            }

            //点击按钮对形状渐变进行排序
            for (int i = 1; i <= count; i++)
            {

                Shape sld = sldRange[i];

                if (sld.Type == MsoShapeType.msoGroup && sld.Fill.Visible == MsoTriState.msoFalse)
                {
                    foreach (Shape shp in sld.GroupItems)
                    {
                        // Group members without a gradient fill are skipped; the rows are filled,
                        // matched and written back exactly as in the text branch.
                        if (shp.Fill.Type == MsoFillType.msoFillGradient)
                        {
                            int gradientStops = shp.Fill.GradientStops.Count;
                            float[,] arr_old = new float[gradientStops, 5];
                            float[,] arr_new = new float[gradientStops, 5];
                            List<float> list = new List<float>();
                            //保存原排列渐变色光圈数据
                            for (int j = 1; j <= gradientStops; j++)
                            {
                                arr_old[j - 1, 0] = j;
                                arr_old[j - 1, 1] = shp.Fill.GradientStops[j].Position;
                                arr_old[j - 1, 2] = shp.Fill.GradientStops[j].Color.RGB;
                                arr_old[j - 1, 3] = shp.Fill.GradientStops[j].Transparency;
                                arr_old[j - 1, 4] = shp.Fill.GradientStops[j].Color.Brightness;
                                list.Add(shp.Fill.GradientStops[j].Position);
                            }

                            list.Sort();//排序

                            for (int j = 0; j < list.Count; j++)
                            {
                                for (int k = 0; k < arr_old.Length / 5; k++)
                                {
                                    if (arr_old[k, 1] == list[j])
                                    {
                                        arr_new[j, 0] = arr_old[k, 0];
                                        arr_new[j, 1] = arr_old[k, 1];
                                        arr_new[j, 2] = arr_old[k, 2];
                                        arr_new[j, 3] = arr_old[k, 3];
                                        arr_new[j, 4] = arr_old[k, 4];
                                        arr_old[k, 1] = -1;
                                        break;
                                    }
                                }
                            }
                            //排序后的数据写人渐变色光圈
                            for (int j = 0; j < arr_new.Length / 5; j++)
                            {
                                shp.Fill.GradientStops[j + 1].Position = arr_new[j, 1];
                                shp.Fill.GradientStops[j + 1].Color.RGB = (int)arr_new[j, 2];
                                shp.Fill.GradientStops[j + 1].Transparency = arr_new[j, 3];
                                shp.Fill.GradientStops[j + 1].Color.Brightness = arr_new[j, 4];
                            }
                        }


                    }
                }
                else if (sld.Fill.Type == MsoFillType.msoFillGradient)
                {

                    // The same five-column table is built for this shape's own fill stops and then
                    // sorted and written back.
                    int gradientStops = sld.Fill.GradientStops.Count;
                    float[,] arr_old = new float[gradientStops, 5];
                    float[,] arr_new = new float[gradientStops, 5];
                    List<float> list = new List<float>();
                    //保存原排列渐变色光圈数据
                    for (int j = 1; j <= gradientStops; j++)
                    {
                        arr_old[j - 1, 0] = j;
                        arr_old[j - 1, 1] = sld.Fill.GradientStops[j].Position;
                        arr_old[j - 1, 2] = sld.Fill.GradientStops[j].Color.RGB;
                        arr_old[j - 1, 3] = sld.Fill.GradientStops[j].Transparency;
                        arr_old[j - 1, 4] = sld.Fill.GradientStops[j].Color.Brightness;
                        list.Add(sld.Fill.GradientStops[j].Position);
                    }

                    list.Sort();//排序

                    for (int j = 0; j < list.Count; j++)
                    {
                        for (int k = 0; k < arr_old.Length / 5; k++)
                        {
                            if (arr_old[k, 1] == list[j])
                            {
                                arr_new[j, 0] = arr_old[k, 0];
                                arr_new[j, 1] = arr_old[k, 1];
                                arr_new[j, 2] = arr_old[k, 2];
                                arr_new[j, 3] = arr_old[k, 3];
                                arr_new[j, 4] = arr_old[k, 4];
                                arr_old[k, 1] = -1;
                                break;
                            }
                        }
                    }
                    //排序后的数据写人渐变色光圈
                    for (int j = 0; j < arr_new.Length / 5; j++)
                    {
                        sld.Fill.GradientStops[j + 1].Position = arr_new[j, 1];
                        sld.Fill.GradientStops[j + 1].Color.RGB = (int)arr_new[j, 2];
                        sld.Fill.GradientStops[j + 1].Transparency = arr_new[j, 3];
                        sld.Fill.GradientStops[j + 1].Color.Brightness = arr_new[j, 4];
                    }
                }
            }

        }


        //对齐工具___靠左
        public void Button161_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Selection curSelection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            // A selection of one shape is also accepted even though the message asks for two; it
            // is handled by the single-shape branch below.
            if (curSelection.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选中至少两个图形");
                return;
            }
            ShapeRange curShapeRng = curSelection.ShapeRange;
            if (curSelection.HasChildShapeRange)
            {
                curShapeRng = curSelection.ChildShapeRange;
            }
            // With one shape there is nothing to align against, so the shape is moved to the
            // slide's top-left corner at 0, 0.
            if (curShapeRng.Count == 1)
            {
                curShapeRng[1].Top = 0;
                curShapeRng[1].Left = 0;
                return;
            }
            // msoFalse aligns the shapes to one another rather than to the slide. Running both
            // commands lines up left edges and top edges, so all shapes share one top-left corner.
            curShapeRng.Align(MsoAlignCmd.msoAlignLefts, MsoTriState.msoFalse);
            curShapeRng.Align(MsoAlignCmd.msoAlignTops, MsoTriState.msoFalse);
        }

        //对齐工具___居中
        public void Button162_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Selection curSelection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (curSelection.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请选中至少两个图形");
                return;
            }
            ShapeRange curShapeRng = curSelection.ShapeRange;
            if (curSelection.HasChildShapeRange)
            {
                curShapeRng = curSelection.ChildShapeRange;
            }
            // A single shape is centred on the slide. For example, on a 960 by 540 slide, a 200 by
            // 100 shape gets Top 270 - 50 = 220 and Left 480 - 100 = 380.
            if (curShapeRng.Count == 1)
            {
                float slideWidth = Globals.ThisAddIn.Application.ActivePresentation.PageSetup.SlideWidth;
                float slideHeight = Globals.ThisAddIn.Application.ActivePresentation.PageSetup.SlideHeight;
                curShapeRng[1].Top = slideHeight / 2 - curShapeRng[1].Height / 2;
                curShapeRng[1].Left = slideWidth / 2 - curShapeRng[1].Width / 2;
                return;
            }
            // With several shapes, centres and middles are aligned to one another, so they share
            // one centre point; the slide centre is not used.
            curShapeRng.Align(MsoAlignCmd.msoAlignCenters, MsoTriState.msoFalse);
            curShapeRng.Align(MsoAlignCmd.msoAlignMiddles, MsoTriState.msoFalse);
        }




        //幻灯片图片导出JPG
        public void SplitButton2_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            Selection curSelection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            // Only an empty selection is rejected here; a shape or text selection passes this
            // test, fails the slide test below, and does nothing.
            if (curSelection.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请选中要导出的幻灯片");
                return;
            }
            //是否建文件夹
            if (curSelection.Type == PpSelectionType.ppSelectionSlides)
            {
                string pptname = Globals.ThisAddIn.Application.ActivePresentation.Name;
                // ".pptx" has to be stripped before ".ppt" because it contains it. Taking ".ppt"
                // first would turn "a.pptx" into "ax".
                if (pptname.Contains(".pptx"))
                {
                    pptname = pptname.Replace(".pptx", "");
                }
                if (pptname.Contains(".ppt"))
                {
                    pptname = pptname.Replace(".ppt", "");
                }
                String folder_name;
                // All images go into a folder next to the presentation, named after it, or in
                // Documents when it was never saved.
                folder_name = ExportFolder + Path.DirectorySeparatorChar + pptname + " 的幻灯片" + Path.DirectorySeparatorChar;
                //获取设置
                float n_w = Globals.ThisAddIn.Application.ActivePresentation.PageSetup.SlideWidth;
                float n_h = Globals.ThisAddIn.Application.ActivePresentation.PageSetup.SlideHeight;
                float t_dpi = OneKeyTools10.Properties.Settings.Default.dpi;
                int t_w_exp = OneKeyTools10.Properties.Settings.Default.pwidth;
                int t_h_exp = (int)(t_w_exp * n_h / n_w);


                // The folder is created on first export and reused afterwards, so images from
                // earlier runs stay in it.
                if (Directory.Exists(folder_name) == false)
                {
                    Directory.CreateDirectory(folder_name);
                }


                int j = curSelection.SlideRange.Count;
                for (int i = 1; i <= j; i++)
                {
                    //截取当前图
                    Slide cut = curSelection.SlideRange[i];
                    int numb;
                    // The folder is listed again on every pass. (i - i + 1) is always 1, so the
                    // new number is the file count plus one. For example, if the folder already
                    // holds 3 files, the next image is named pptname_4. The temporary file is
                    // deleted before the next pass, so it is not counted.
                    var di = new DirectoryInfo(folder_name);
                    numb = di.GetFiles().Length + (i - i + 1);
                    string imgname;
                    imgname = pptname + "_" + numb.ToString();
                    //导出图片
                    cut.Export(folder_name + imgname + "_" + "1" + ".jpg", "jpg", t_w_exp, t_h_exp);
                    // SetResolution changes only the DPI stored with the image, not its pixel
                    // size. The result is saved under the final name without the _1 suffix.
                    Bitmap m = (Bitmap)Bitmap.FromFile(folder_name + imgname + "_" + "1" + ".jpg");
                    m.SetResolution(t_dpi, t_dpi);
                    m.Save(folder_name + imgname + ".jpg");
                    // A Bitmap loaded with FromFile keeps its file open until disposed, so Dispose
                    // has to come before File.Delete on the temporary file.
                    m.Dispose();
                    File.Delete(folder_name + imgname + "_" + "1" + ".jpg");
                }
                // Opens the export folder in Explorer once all the selected slides have been
                // written.
                System.Diagnostics.Process.Start("Explorer.exe", folder_name);
            }
        }





        //删除批注
        public void Button164_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            // Only a selection of slides, for example in the thumbnail pane, is accepted; anything
            // else only shows the message.
            if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                foreach (Slide s in sel.SlideRange)
                {
                    for (int i = 1; i <= sel.SlideRange.Count; i++)
                    {

                        // Comments are deleted from the last one down to the first, because
                        // deleting one shifts the indices of those after it.
                        for (int c = s.Comments.Count; c >= 1; c--)
                        {
                            s.Comments[c].Delete();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("请选中要删除批注的幻灯片页面");
            }
        }

        //删除备注
        public void Button165_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                foreach (Slide s in sel.SlideRange)
                {
                    for (int i = 1; i <= sel.SlideRange.Count; i++)
                    {
                        int t = s.NotesPage.Count;
                        for (int n = 1; n <= t; n++)
                        {
                            // The notes text is taken from the second placeholder of the notes
                            // page. It is cleared only when it is not already empty.
                            if (s.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text != "")
                            {
                                s.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text = "";
                            }
                        }
                    }
                }
            }

            else
            {
                MessageBox.Show("请先选中要删除备注的幻灯片页面");
            }
        }


        //合并备注
        public void Button166_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                Slide newSld;
                newSld = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
                String addonNote = "";
                // Slides are visited in SlideRange order. Each non-empty note is trimmed and
                // prefixed with a line break, so the result always starts with one. For example,
                // notes "A " and "B" give NewLine + "A" + NewLine + "B". A note made only of
                // spaces still passes the test and adds an empty line.
                foreach (Slide s in sel.SlideRange)
                {
                    if (s.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text != "")
                    {
                        addonNote = addonNote + Environment.NewLine +
                                    s.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text.Trim();
                    }
                }
                // If no selected slide has notes text, no text box is added.
                if (addonNote == "")
                {
                    MessageBox.Show("所选页面中无备注文字");
                    return;
                }
                // The box is added to the slide shown in the view, which need not be one of the
                // selected slides. Left -300 with width 300 places it just off the slide's left
                // edge, and AutoSize then grows it to fit the merged text.
                Shape addBox = newSld.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, -300, 0, 300,
                                                        300);
                addBox.TextFrame.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
                addBox.Name = "notecount";
                addBox.TextFrame.TextRange.Text = addonNote;
            }
            else
            {
                MessageBox.Show("请选中需要合并备注的幻灯片页面");
            }
        }


        //统一尺寸
        public void Button168_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange sldRange = sel.ShapeRange;
                if (sel.HasChildShapeRange) { sldRange = sel.ChildShapeRange; }

                float SlideWidth = Globals.ThisAddIn.Application.ActivePresentation.PageSetup.SlideWidth;
                float SlideHeight = Globals.ThisAddIn.Application.ActivePresentation.PageSetup.SlideHeight;
                // wh is the slide's width-to-height ratio, the target shape for each picture crop;
                // for a 960 by 540 slide it is about 1.778.
                float wh = SlideWidth / SlideHeight;

                foreach (Shape sld in sldRange)
                {
                    if (sld.Type == MsoShapeType.msoPicture)
                    {
                        // Scaling to 1 relative to the original size and zeroing every crop
                        // returns the picture to its full source image before new crops are worked
                        // out, so earlier resizing or cropping does not skew the result.
                        sld.ScaleWidth(1f, MsoTriState.msoTrue, MsoScaleFrom.msoScaleFromMiddle);
                        sld.ScaleHeight(1f, MsoTriState.msoTrue, MsoScaleFrom.msoScaleFromMiddle);
                        sld.PictureFormat.CropLeft = 0f;//撤销裁剪
                        sld.PictureFormat.CropRight = 0f;
                        sld.PictureFormat.CropTop = 0f;
                        sld.PictureFormat.CropBottom = 0f;

                        float crop;
                        // Crops are split evenly between the two sides so the picture keeps its
                        // centre. For example, an 800 by 800 picture on a 16:9 slide: 800 - 800 *
                        // 1.778 is below 0, so Top and Bottom are each cropped by (800 - 800 /
                        // 1.778) / 2 = 175, leaving 800 by 450.
                        if (sld.Width >= sld.Height)
                        {
                            if (sld.Width - sld.Height * wh >= 0)
                            {
                                crop = (sld.Width - sld.Height * wh) / 2;
                                sld.PictureFormat.CropLeft = crop;
                                sld.PictureFormat.CropRight = crop;
                            }
                            else
                            {
                                crop = (sld.Height - sld.Width / wh) / 2;
                                sld.PictureFormat.CropTop = crop;
                                sld.PictureFormat.CropBottom = crop;
                            }
                        }
                        else
                        {
                            if (sld.Height - sld.Width / wh >= 0)
                            {
                                crop = (sld.Height - sld.Width / wh) / 2;
                                sld.PictureFormat.CropTop = crop;
                                sld.PictureFormat.CropBottom = crop;
                            }
                            else
                            {
                                crop = (sld.Width - sld.Height * wh) / 2;
                                sld.PictureFormat.CropLeft = crop;
                                sld.PictureFormat.CropRight = crop;
                            }
                        }
                    }
                    // Every selected shape is set to the slide's size, not just pictures; shapes
                    // of other types are stretched to it with no crop step.
                    sld.Width = SlideWidth;
                    sld.Height = SlideHeight;
                    // Left and Top are worked out from the shape's current size after the resize.
                    // With both sizes equal to the slide's, this puts the shape at 0, 0.
                    sld.Left = SlideWidth / 2 - sld.Width / 2;
                    sld.Top = SlideHeight / 2 - sld.Height / 2;
                }
            }
            else
            {
                MessageBox.Show("请选中图形");
            }
        }
        //打开 复制形状方向个数
        public void Button169_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // newdn is a new local set to null, so the test below always passes and every click
            // makes a new window. Only disabling button169 keeps it from being opened again from
            // the ribbon.
            DuplicateNum newdn = null;
            if (newdn == null || newdn.IsDisposed)
            {
                newdn = new DuplicateNum();
                newdn.Show();
                button169.Enabled = false;
            }
        }

        //PPT拼图
        public void Button170_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Picture_Jigsaw picturejigsaw = null;
            if (picturejigsaw == null || picturejigsaw.IsDisposed)
            {
                picturejigsaw = new Picture_Jigsaw();
                picturejigsaw.Show();
            }
            // Unlike the handlers around it, this disables button170 outside the if; since
            // picturejigsaw starts as null, the result is the same.
            button170.Enabled = false;
        }

        //字母拆分
        public void Button172_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Selection sel = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange sldRange = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    sldRange = sel.ChildShapeRange;
                }
                int count = sldRange.Count;
                for (int i = 1; i <= count; i++)
                {
                    Shape sldsr = sldRange[i];
                    // Nodes.Insert adds the new node after node 1, so the node deleted at index 2
                    // is the one just added. The shape's own points stay where they were.
                    if (sldsr.Type != MsoShapeType.msoFreeform)
                    {
                        sldsr.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                        sldsr.Nodes.Delete(2);
                    }
                    int knt = sldsr.Nodes.Count;
                    // The centre is computed once, before any node moves. Moving nodes changes
                    // Left and Width, so reading them inside the loop would give a moving target.
                    // For example, Left 100 and Width 50 give x = 125.
                    float ll = sldsr.Left + sldsr.Width / 2;
                    float tt = sldsr.Top + sldsr.Height / 2;
                    for (int j = 1; j <= knt; j++)
                    {
                        // Every node is moved to that one centre point, so the outline collapses
                        // to a point in the middle of the shape's old bounds.
                        sldsr.Nodes.SetPosition(j, ll, tt);
                    }
                }
            }
            else
            {
                MessageBox.Show("请先选中矢量形状");
            }
        }

        private void button173_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {


        }







        //形状转线条工具
        public void Button176_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // As with the other tool windows, the local starts null, so the test always passes;
            // button176 is disabled after the window is shown.
            ShapeToLine shapetolie = null;
            if (shapetolie == null || shapetolie.IsDisposed)
            {
                shapetolie = new ShapeToLine();
                shapetolie.Show();
                button176.Enabled = false;
            }
        }


        //节点调整
        public void Button177_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // The local starts null, so a new Points_Adjust window is shown on every click that
            // reaches here, and button177 is then disabled.
            Points_Adjust points_adjust = null;
            if (points_adjust == null || points_adjust.IsDisposed)
            {
                points_adjust = new Points_Adjust();
                points_adjust.Show();
                button177.Enabled = false;
            }
        }




        //字母流光效果
        public void Button179_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Slide newSld = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            Selection selobj = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            if (selobj.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请先选中图形");
                return;
            }

            // The shape PNGs are written next to the presentation and each one is deleted as soon
            // as it has been applied as a fill.
            String filepath = Globals.ThisAddIn.Application.ActivePresentation.Path;
            // This handler uses ShapeRange directly, so shapes chosen inside a group are not taken
            // one by one.
            ShapeRange cutshp = selobj.ShapeRange;
            int shpCt = cutshp.Count;
            // The text box is sized from the first selected shape only and placed at the slide's
            // top-left corner.
            Shape tshp = newSld.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0,
                                                  cutshp[1].Width, cutshp[1].Height);
            tshp.TextEffect.PresetShape = MsoPresetTextEffectShape.msoTextEffectShapePlainText;
            // One underscore per selected shape gives one character per picture; three shapes give
            // "___".
            tshp.TextFrame2.TextRange.Text = (new String(char.Parse("_"), shpCt));
            for (int i = 1; i <= shpCt; i++)
            {
                string pngPath = System.IO.Path.Combine(filepath, "txshape_" + i + ".png");
                // Each shape is exported in selection order, and character i is then filled with
                // the picture of shape i.
                cutshp[i].Export(pngPath, PpShapeFormat.ppShapeFormatPNG, 0, 0,
                                 PpExportMode.ppRelativeToSlide);
                tshp.TextFrame2.TextRange.get_Characters(i, 1).Font.Fill.UserPicture(pngPath);
                File.Delete(pngPath);
            }

            tshp.TextFrame2.TextRange.get_Characters(-1, -1).Font.BaselineOffset = 0;
            tshp.TextFrame2.TextRange.get_Characters(-1, -1).Font.Spacing = -12;
            tshp.TextFrame2.TextRange.get_Characters(-1, -1).Font.Kerning = 12;

            // The effect is added to the slide's main sequence and triggered on click. Converting
            // it to a by-character effect lets each filled character flash in turn.
            Sequence sq = newSld.TimeLine.MainSequence;
            Effect ef = sq.AddEffect(tshp, MsoAnimEffect.msoAnimEffectFlashOnce, MsoAnimateByLevel.msoAnimateTextByFirstLevel, MsoAnimTriggerType.msoAnimTriggerOnPageClick, -1);
            sq.ConvertToTextUnitEffect(ef, MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter);
            // Each character's flash lasts 0.1 seconds. The delay between letters is not set by
            // this code, which is why the message asks for it to be set by hand.
            ef.Timing.Duration = 0.1f;
            MessageBox.Show("请手动修改动画的字母延迟为“100”");
        }

        public void Button181_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            // whiteboard starts null, so a new Whiteboard window opens on every click; no ribbon
            // button is disabled here, so it can be opened more than once.
            Whiteboard whiteboard =null;
            if (whiteboard == null || whiteboard.IsDisposed)
            {
                whiteboard = new Whiteboard();
                whiteboard.Show();
            }

        }

    }

}
