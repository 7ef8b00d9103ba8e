/*
 * Ribbon button handlers that act on the active PowerPoint window's selection. Button59 turns
 * shapes into pictures: it copies each shape, pastes it as a JPG (or as a bitmap if that fails),
 * centres the picture where the shape was and deletes the shape; holding Ctrl doubles the shape
 * first for a sharper result. Button61 writes shapes as numbered PNG files into a folder named
 * after the presentation under ExportFolder, then opens that folder in Explorer. Button62 and
 * Button63 apply a fixed gradient, outline and shadow style, or a blur of 10. Button60 and
 * Button66 open tool windows and disable their own buttons.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace OneKeyTools10
{
    public partial class Ribbon1
    {
        public void Button59_Click(object sender, RibbonControlEventArgs e)
        {
            //一键转图片||将当前选定的元素导出并复制到同一位置，再将原有元素删除（将元素转为图片并放置到同一位置）
            Selection sel = app.ActiveWindow.Selection;
            Slide slide = app.ActiveWindow.View.Slide;
            bool bigTag = false;
            // Holding Ctrl while clicking turns on high-resolution mode, which doubles each shape
            // before copying and halves the picture afterwards.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)//Ctrl高清模式
                bigTag = true;
            if (sel.Type == PpSelectionType.ppSelectionNone)
            {
                // The user is told to make a backup because conversion deletes the original
                // shapes.
                MessageBox.Show("请选中元素或幻灯片，且做好备份！");
            }
            else if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                // The range is copied into a list before the loop, so deleting shapes and changing
                // the selection inside the loop do not affect what is enumerated.
                foreach (Shape shape in sel.ShapeRange.Cast<Shape>().ToList())
                {
                    // The centre is recorded before any resizing so that the picture can be
                    // centred on the same point later. For example, Left 100 and Width 50 give tx
                    // = 125.
                    float tx = shape.Left + shape.Width / 2, ty = shape.Top + shape.Height / 2;
                    bool lockTag = false;
                    if (bigTag)
                    {
                        // The aspect lock is cleared so that width and height can be doubled
                        // independently. lockTag records that the lock must be restored on the new
                        // picture, because the original shape is deleted.
                        if (shape.LockAspectRatio == MsoTriState.msoTrue)
                        {
                            shape.LockAspectRatio = MsoTriState.msoFalse;
                            lockTag = true;
                        }
                        shape.Width *= 2;
                        shape.Height *= 2;
                    }
                    shape.Copy();
                    Shape tempShape = null;
                    try
                    {
                        // PasteSpecial returns a range, and [1] is the first pasted shape. If the
                        // JPG paste throws, the catch pastes the same clipboard content as a
                        // bitmap instead.
                        tempShape = slide.Shapes.PasteSpecial(PpPasteDataType.ppPasteJPG)[1];
                    }
                    catch
                    {
                        tempShape = slide.Shapes.PasteSpecial(PpPasteDataType.ppPasteBitmap)[1];
                    }
                    //备注：.scaleheight用测试的.Height必须得大于A4，否则会报错
                    tempShape.ScaleHeight(1, MsoTriState.msoTrue, MsoScaleFrom.msoScaleFromMiddle);
                    // Halving reverses the earlier doubling, so the picture matches the shape's
                    // on-slide size while holding twice the pixels. The lock is cleared for the
                    // resize and set again only if the source shape had it.
                    if (bigTag)
                    {
                        if (tempShape.LockAspectRatio == MsoTriState.msoTrue)
                        {
                            tempShape.LockAspectRatio = MsoTriState.msoFalse;
                        }
                        tempShape.Width /= 2;
                        tempShape.Height /= 2;
                        if (lockTag)
                        {
                            tempShape.LockAspectRatio = MsoTriState.msoTrue;
                        }
                    }
                    // Left and Top are derived from the saved centre. With tx = 125 and a picture
                    // width of 50, Left becomes 100, which keeps the picture centred where the
                    // shape was.
                    tempShape.Left = tx - tempShape.Width / 2;
                    tempShape.Top = ty - tempShape.Height / 2;
                    shape.Delete();
                    // Select with msoTrue replaces the current selection, so after the loop only
                    // the last picture created is selected.
                    tempShape.Select(MsoTriState.msoTrue);
                }
            }
            else if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                foreach (Slide sld in sel.SlideRange)
                {
                    // Indices run downward because each paste is appended after the existing
                    // shapes. When shape j is deleted, the new picture shifts down into slot j or
                    // above, so lower indices still point at originals that have not yet been
                    // visited.
                    for (int j = sld.Shapes.Count; j >= 1; j--)
                    {
                        float tx = sld.Shapes[j].Left + sld.Shapes[j].Width / 2, ty = sld.Shapes[j].Top + sld.Shapes[j].Height / 2;
                        bool lockTag = false;
                        if (bigTag)
                        {
                            if (sld.Shapes[j].LockAspectRatio == MsoTriState.msoTrue)
                            {
                                sld.Shapes[j].LockAspectRatio = MsoTriState.msoFalse;
                                lockTag = true;
                            }
                            sld.Shapes[j].Width *= 2;
                            sld.Shapes[j].Height *= 2;
                        }
                        sld.Shapes[j].Copy();
                        Shape tempShape = null;
                        try
                        {
                            tempShape = sld.Shapes.PasteSpecial(PpPasteDataType.ppPasteJPG)[1];
                        }
                        catch
                        {
                            tempShape = sld.Shapes.PasteSpecial(PpPasteDataType.ppPasteBitmap)[1];
                        }
                        //.scaleheight用测试的.Height必须得大于A4，否则报错
                        tempShape.ScaleHeight(1, MsoTriState.msoTrue, MsoScaleFrom.msoScaleFromMiddle);
                        if (bigTag)
                        {
                            if (tempShape.LockAspectRatio == MsoTriState.msoTrue)
                            {
                                tempShape.LockAspectRatio = MsoTriState.msoFalse;
                            }
                            tempShape.Width /= 2;
                            tempShape.Height /= 2;
                            if (lockTag)
                            {
                                tempShape.LockAspectRatio = MsoTriState.msoTrue;
                            }
                        }
                        tempShape.Left = tx - tempShape.Width / 2;
                        tempShape.Top = ty - tempShape.Height / 2;
                        // Originals are deleted only when the selection has no child shape range.
                        // Otherwise the pictures are added alongside the shapes they came from.
                        if (!sel.HasChildShapeRange)
                        {
                            sld.Shapes[j].Delete();
                        }
                    }
                }
                MessageBox.Show("已将所选页面中的所有元素转为jpg图片");
            }
        }

        public void Button60_Click(object sender, RibbonControlEventArgs e)
        {
            GIFTools gifTools = null;

            if (gifTools == null || gifTools.IsDisposed)
            {
                // The tool window is created and shown, and then the ribbon button is disabled so
                // that it can no longer be clicked.
                gifTools = new GIFTools();
                gifTools.Show();
                button60.Enabled = false;
            }
        }

        public void Button61_Click(object sender, RibbonControlEventArgs e)
        {
            //导出为PNG
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("可选中形状和图片元素导出为PNG；选中多页幻灯片，只导出其中的图片元素");
                return;
            }
            else if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shapeRange = sel.ShapeRange;
                string PPTName = app.ActivePresentation.Name;
                // The extension is removed with Replace, which strips every occurrence of the
                // text. ".pptx" is checked first so that "Deck.pptx" becomes "Deck" and not
                // "Deckx".
                if (PPTName.Contains(".pptx"))
                {
                    PPTName = PPTName.Replace(".pptx", "");
                }
                if (PPTName.Contains(".ppt"))
                {
                    PPTName = PPTName.Replace(".ppt", "");
                }
                // The folder path ends in a backslash, so file names are appended to it directly.
                // The folder is created if it does not exist.
                string picFlord = ExportFolder + "\\" + PPTName + " 的元素\\";
                if (!Directory.Exists(picFlord))
                {
                    Directory.CreateDirectory(picFlord);
                }
                int cnt = shapeRange.Count;
                for (int i = 1; i <= cnt; i++)
                {
                    Shape shape = shapeRange[i];
                    DirectoryInfo dinfo = new DirectoryInfo(picFlord);
                    // Each file is named after the current file count plus 1, re-read before each
                    // export. For example, with 3 files already in the folder, the next file is
                    // "<name>_4.png". The "+ i - i" part adds nothing. Any other files already in
                    // the folder also count, so a name that is taken moves on to the next free one.
                    int fileCount = dinfo.GetFiles().Length;
                    int fileName = fileCount + i-i+1;
                    while (File.Exists(picFlord + PPTName + "_" + fileName + ".png")) fileName++;
                    string pName = PPTName + "_" + fileName;
                    // Each selected shape is exported as its own PNG file, rendered by PowerPoint
                    // at the shape's size.
                    shape.Export(picFlord + pName + ".png", PpShapeFormat.ppShapeFormatPNG);
                }
                // Explorer is opened on the export folder so that the user sees the results.
                System.Diagnostics.Process.Start("Explorer.exe", picFlord);
            }
            else if (sel.Type == PpSelectionType.ppSelectionSlides)
            {

                string PPTName = app.ActivePresentation.Name;
                if (PPTName.Contains(".pptx"))
                {
                    PPTName = PPTName.Replace(".pptx", "");
                }
                if (PPTName.Contains(".ppt"))
                {
                    PPTName = PPTName.Replace(".ppt", "");
                }
                string picFlord = ExportFolder + "\\" + PPTName + " 的元素\\";
                if (!Directory.Exists(picFlord))
                {
                    Directory.CreateDirectory(picFlord);
                }
                // With Ctrl held, every shape on the selected slides is exported, and any shape
                // whose export throws is skipped silently. Without Ctrl, only shapes whose type is
                // picture are exported.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    foreach (Slide slide in sel.SlideRange)
                    {
                        for (int i = 1; i <= slide.Shapes.Count; i++)
                        {
                            Shape shape = slide.Shapes[i];
                            try
                            {
                                DirectoryInfo dinfo = new DirectoryInfo(picFlord);
                                int fileCount = dinfo.GetFiles().Length;
                                // This uses the same numbering as the shape branch: file count
                                // plus one, then advanced past any name already taken.
                                int fileName = fileCount + i - i + 1;
                                while (File.Exists(picFlord + PPTName + "_" + fileName + ".png")) fileName++;
                                string pName = PPTName + "_" + fileName;
                                shape.Export(picFlord + pName + ".png", PpShapeFormat.ppShapeFormatPNG);
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    foreach (Slide slide in sel.SlideRange)
                    {
                        for (int i = 1; i <= slide.Shapes.Count; i++)
                        {
                            Shape shape = slide.Shapes[i];
                            if (shape.Type == MsoShapeType.msoPicture)
                            {
                                DirectoryInfo dinfo = new DirectoryInfo(picFlord);
                                int fileCount = dinfo.GetFiles().Length;
                                int fileName = fileCount + i - i + 1;
                                while (File.Exists(picFlord + PPTName + "_" + fileName + ".png")) fileName++;
                                string pName = PPTName + "_" + fileName;
                                shape.Export(picFlord + pName + ".png", PpShapeFormat.ppShapeFormatPNG);
                            }
                        }
                    }
                }
                System.Diagnostics.Process.Start("Explorer.exe", picFlord);
            }
        }
        public void Button62_Click(object sender, RibbonControlEventArgs e)
        {
            //一键阴影
            Selection sel = app.ActiveWindow.Selection;
            // Styling needs shapes or text in the selection. An empty selection or a slide
            // selection only shows a message.
            if (sel.Type == PpSelectionType.ppSelectionNone || sel.Type == PpSelectionType.ppSelectionSlides)
            {
                MessageBox.Show("请选中一个矢量形状");
                return;
            }
            else
            {
                ShapeRange shapeRange = sel.ShapeRange;
                // When shapes inside a group are selected, the child range is used, so the grouped
                // members are styled rather than the whole group.
                if (sel.HasChildShapeRange)
                {
                    shapeRange = sel.ChildShapeRange;
                }
                int cnt = shapeRange.Count;
                for (int i = 1; i <= cnt; i++)
                {
                    Shape shape = shapeRange[i];
                    // 开始渐变
                    shape.Fill.OneColorGradient(MsoGradientStyle.msoGradientDiagonalUp, 1, 1);
                    shape.Fill.GradientStops.Insert2(0xFFFFFF, 0.8F, 0, 1, 1);
                    shape.Fill.GradientStops[1].Color.RGB = 0xBFBFBF;
                    shape.Fill.GradientStops[2].Color.RGB = 0xFFFFFF;
                    shape.Fill.GradientStops[1].Position = 0.2F;
                    shape.Fill.GradientStops[2].Position = 0.8F;
                    // 开始描边
                    shape.Line.Visible = MsoTriState.msoTrue;
                    // The outline is near-white and 2.25 points wide.
                    shape.Line.ForeColor.RGB = 0xF2F2F2;
                    shape.Line.Weight = 2.25F;
                    // 开始阴影
                    shape.Shadow.Style = MsoShadowStyle.msoShadowStyleOuterShadow;
                    // The shadow is a black outer shadow at 77% transparency with a blur of 7,
                    // offset 4.2 points right and down.
                    shape.Shadow.ForeColor.RGB = 0x000000;
                    shape.Shadow.Transparency = .77F;
                    shape.Shadow.Blur = 7F;
                    shape.Shadow.OffsetX = 4.2F;
                    shape.Shadow.OffsetY = 4.2F;
                    // 调整文字

                    if (shape.HasTextFrame == MsoTriState.msoTrue) shape.TextFrame.TextRange.Font.Color.RGB = 0;
                }
            }
        }

        public void Button63_Click(object sender, RibbonControlEventArgs e)
        {
            //一键模糊
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionNone || sel.Type == PpSelectionType.ppSelectionSlides)
            {
                MessageBox.Show("请先选中一张图片");
                return;
            }
            else
            {
                // Shapes count as pictures if their type is picture or their fill is a picture
                // fill. All other shapes are only counted so they can be reported at the end.
                Slide slide = app.ActiveWindow.View.Slide;
                ShapeRange shapeRange = sel.ShapeRange; int cnt = shapeRange.Count;
                int numNotPicture = 0;
                for (int i = 1; i <= cnt; i++)
                {
                    if (shapeRange[i].Type == MsoShapeType.msoPicture || shapeRange[i].Fill.Type == MsoFillType.msoFillPicture)
                    {
                        if (shapeRange[i].Fill.PictureEffects.Count != 0)
                        {
                            // Every existing blur effect is set to 10 instead of a new one being
                            // added. tag records whether any blur was found.
                            int tag = -1;//当前存在模糊效果tag=1,不存在模糊效果tag=-1
                            for (int j = 1; j <= shapeRange[i].Fill.PictureEffects.Count; j++)
                            {
                                if (shapeRange[i].Fill.PictureEffects[j].Type == MsoPictureEffectType.msoEffectBlur)
                                {
                                    shapeRange[i].Fill.PictureEffects[j].EffectParameters[1].Value = 10f;
                                    tag = 1;
                                }
                            }
                            // No blur was present among the existing effects, so one is inserted
                            // and its first parameter, the blur amount, is set to 10.
                            if (tag == -1)
                            {
                                PictureEffect pictureEffect = shapeRange[i].Fill.PictureEffects.Insert(MsoPictureEffectType.msoEffectBlur);
                                pictureEffect.EffectParameters[1].Value = 10f;
                            }
                        }
                        else
                        {
                            // With no effects at all, a blur is inserted directly.
                            PictureEffect pictureEffect = shapeRange[i].Fill.PictureEffects.Insert(MsoPictureEffectType.msoEffectBlur);
                            pictureEffect.EffectParameters[1].Value = 10f;
                        }
                    }
                    else
                    {
                        numNotPicture++;
                    }
                }
               
                // The count of non-picture shapes is reported after all the pictures have been
                // processed. For example, selecting two pictures and one rectangle blurs both
                // pictures and then reports 1.
                if (numNotPicture != 0)
                {
                    MessageBox.Show("有" + numNotPicture + "个形状不是图片");
                }
            }
        }

        public void Button66_Click(object sender, RibbonControlEventArgs e)
        {
            OK_Command oK_Command = null;
            if (oK_Command == null || oK_Command.IsDisposed)
            {
                oK_Command = new OK_Command();
                oK_Command.Show();
                // The button is disabled through the Ribbon1 instance held in Globals.Ribbons, not
                // through the current instance.
                Globals.Ribbons.Ribbon1.button66.Enabled = false;
            }
        }
    }
}
