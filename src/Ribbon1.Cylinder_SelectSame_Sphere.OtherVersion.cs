/*
 * Ribbon button handlers act on the active PowerPoint window's selection, which they read through
 * the shared app field. One handler turns each selected shape into a PNG, wraps its columns around
 * a circle into a square bitmap, fills the gaps and puts the new picture in place of the original,
 * using temporary files in the system temp folder. Five handlers add shapes to the selection when
 * they match a reference shape on one property: fill transparency, shape type, solid fill colour,
 * gradient stop colours or line colour. They search inside a group when a child shape is selected,
 * and across the slide otherwise. Other handlers open a ThreeD_Show or Time_CountDown window,
 * delete pictures, or apply top and bottom bevels with a camera preset.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    public partial class Ribbon1 : RibbonBase {
        //3d圆柱
        public unsafe void Button141_Click(object sender, RibbonControlEventArgs e) {
            
            // Each selected shape is rendered to a PNG, mapped column-to-angle and row-to-radius
            // into a square bitmap twice the image height, gap-filled, and inserted in place of
            // the original. Shapes whose pasted PNG is taller than wide get a message and stay on
            // the slide.
            PowerPoint.Selection currentSelection = app.ActiveWindow.Selection;
            if (currentSelection.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请先选中一张图片");
                return;
            }
            PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;
            // Every pass of the loop reuses the same two file names here, xshape.png and
            // xshape2.png, and each converted shape deletes both before the next pass.
            string picpath = System.IO.Path.GetTempPath();
            // The shapes are listed first, because each one is deleted inside the loop.
            var selectedItems = currentSelection.ShapeRange.Cast<PowerPoint.Shape>().ToList();
            for (int i = selectedItems.Count,k=0;k<i;k++)
            {
                var selectedItem = selectedItems[k];
                selectedItem.Copy();
                // The pasted PNG copy gives the shape's rendered size in points. It decides the
                // aspect test and later sets both sides of the inserted picture, and it is deleted
                // in either branch.
                var PasteImge = currentSlide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                //粘贴后
                if (PasteImge.Width>=PasteImge.Height)//当图片宽度不小于高度
                {
                    // The exported file is the pixel source, and its bitmap size supplies w and h
                    // for the mapping.
                    selectedItem.Export(picpath + "xshape.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
                    var pic = new Bitmap(picpath + "xshape.png");
                    int w = pic.Width, h = pic.Height;//定义原始图片和目标图片的边长
                    // The target is a square of side 2h, e.g. 200x200 for h=100, which leaves room
                    // for a disc of radius h around the centre.
                    var pic2 = new Bitmap(h * 2, h * 2);
                    // The centre sits at (2h-1)/2, e.g. 99.5 for h=100, between the two middle
                    // pixels.
                    double PX = (pic2.Width - 1) / 2.0, PY = (pic2.Height - 1) / 2.0;//定义圆心                
                    const double ANGLE2ARC = Math.PI / 180;//从角度计算弧度的系数
                    // Both bitmaps are locked as 32bpp ARGB, so each pixel is four bytes in
                    // B,G,R,A order and byte [3] is the alpha that the gap-filling passes test.
                    var PP1 = pic.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    var PP2 = pic2.LockBits(new Rectangle(0, 0, pic2.Width, pic2.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    byte* StartOfBlock_1P = (byte*)PP1.Scan0, StartOfBlock_1P_COPY = (byte*)PP1.Scan0;
                    byte* StartOfBlock_2P = (byte*)PP2.Scan0, StartOfBlock_2P_COPY = (byte*)PP2.Scan0;
                    // At 32bpp the stride equals width*4, so each offset is exactly one row in
                    // bytes. For w=300, stride is 1200 and Offset_1P is 2400-1200=1200, so
                    // Y*Offset_2P moves down Y rows.
                    int  Offset_1P = PP1.Stride * 2 - w * 4, Offset_2P = PP2.Stride * 2 - pic2.Width * 4;
                    // The source is walked column by column. Column x picks the angle and row y
                    // picks the distance from the centre.
                    for (int x = 0; x < w; x++)
                    {
                        for (int y = 0; y < h; y++)
                        {
                            // The angle starts at 90 degrees and sweeps one full turn across the
                            // width. x=0 points straight up, and x=w/2 gives 270 degrees, straight
                            // down. On screen the sweep runs counterclockwise from the top.
                            double ANGLE = ((double)x / w * 360.00 + 90.0) * ANGLE2ARC;
                            // Y subtracts the sine because bitmap rows grow downward. Row 0
                            // collapses onto the centre and row h-1 reaches the rim. For h=100,
                            // TEMPX spans 99.5±99, i.e. 0.5 to 198.5, so X and its optional +1
                            // stay within 0..199.
                            double TEMPX = PX + y * Math.Cos(ANGLE), TEMPY = PY - y * Math.Sin(ANGLE);
                            int X = (int)TEMPX, Y = (int)TEMPY;
                            // Truncation puts the colour in the cell at or below-left of the exact
                            // point.
                            StartOfBlock_2P = StartOfBlock_2P_COPY + X * 4 + Y * Offset_2P;
                            *StartOfBlock_2P = *StartOfBlock_1P;
                            StartOfBlock_2P[1] = StartOfBlock_1P[1];
                            StartOfBlock_2P[2] = StartOfBlock_1P[2];
                            StartOfBlock_2P[3] = StartOfBlock_1P[3];
                            // When the point is fractional, the same colour is also copied one
                            // cell right and then one cell down. The Y step uses the X that may
                            // already be bumped, so one source pixel paints up to three cells.
                            // This narrows the gaps where neighbouring columns spread apart near
                            // the rim.
                            if (X < TEMPX) {
                                X++;
                                StartOfBlock_2P = StartOfBlock_2P_COPY + X * 4 + Y * Offset_2P;
                                *StartOfBlock_2P = *StartOfBlock_1P;
                                StartOfBlock_2P[1] = StartOfBlock_1P[1];
                                StartOfBlock_2P[2] = StartOfBlock_1P[2];
                                StartOfBlock_2P[3] = StartOfBlock_1P[3];
                            }
                            if (Y < TEMPY) {
                                Y++;
                                StartOfBlock_2P = StartOfBlock_2P_COPY + X * 4 + Y * Offset_2P;
                                *StartOfBlock_2P = *StartOfBlock_1P;
                                StartOfBlock_2P[1] = StartOfBlock_1P[1];
                                StartOfBlock_2P[2] = StartOfBlock_1P[2];
                                StartOfBlock_2P[3] = StartOfBlock_1P[3];
                            }
                            // Offset_1P is one source row, so this steps down the current column.
                            StartOfBlock_1P += Offset_1P;
                        }
                        // This rewinds to row 0 of the next column: column x+1 starts 4*(x+1)
                        // bytes after Scan0.
                        StartOfBlock_1P = StartOfBlock_1P_COPY + 4 * (x + 1);
                    }
                    pic.UnlockBits(PP1);
                    // A Bitmap built from a file keeps that file locked until it is disposed.
                    // Disposing here lets the later File.Delete of xshape.png go through.
                    pic.Dispose();
                    byte* StartOfBlock_2P_l = (byte*)PP2.Scan0, StartOfBlock_2P_r = (byte*)PP2.Scan0;
                    // With side 2h, edge is (2h+1)/2-1 = h-1 and r2 is h*h, e.g. edge 99 and r2
                    // 10000 for h=100. (int)PX is h-1, so offsets 0..h-2 keep each target pixel
                    // and its diagonal neighbours inside 0..2h-2.
                    int edge = (pic2.Width + 1) / 2 - 1, r2 = pic2.Height * pic2.Height / 4;
                    // Four passes cover the four quadrants around the centre, each moving outward
                    // from it. A pixel still fully transparent after mapping takes 90% of one
                    // diagonal neighbour and 10% of the opposite one. Writes happen in place, so a
                    // pixel filled earlier can feed a later one in the same or a following pass.
                    for (int x1 = 0; x1 < edge; x1++)
                    {
                        for (int y1 = 0; y1 < edge; y1++)
                        {
                            // This quarter-disc test limits filling to radius h, so the corners
                            // stay transparent. For h=100, offset (98,98) gives 19208, which
                            // exceeds 10000 and is skipped.
                            if (x1 * x1 + y1 * y1 <= r2)
                            {
                                int X的圆周镜像X = (int)PX - x1; int Y的圆周镜像Y = (int)PY - y1;
                                StartOfBlock_2P = StartOfBlock_2P_COPY + X的圆周镜像X * 4 + Y的圆周镜像Y * Offset_2P;
                                // Only alpha-zero pixels are treated as gaps. A mapped pixel whose
                                // source colour was itself fully transparent is refilled too.
                                if (StartOfBlock_2P[3] == 0)
                                {
                                    // Top-left quadrant: the heavy neighbour is up-right (X+1,Y-1)
                                    // and the light one is down-left. Every channel, alpha
                                    // included, is blended and truncated, e.g. 200 and 100 give
                                    // 180+10=190.
                                    StartOfBlock_2P_l = StartOfBlock_2P_COPY + (X的圆周镜像X + 1) * 4 + (Y的圆周镜像Y - 1) * Offset_2P;
                                    StartOfBlock_2P_r = StartOfBlock_2P_COPY + (X的圆周镜像X - 1) * 4 + (Y的圆周镜像Y + 1) * Offset_2P;
                                    *StartOfBlock_2P = (byte)(*StartOfBlock_2P_l * 0.9 + *StartOfBlock_2P_r * 0.1);
                                    StartOfBlock_2P[1] = (byte)(StartOfBlock_2P_l[1] * 0.9 + StartOfBlock_2P_r[1] * 0.1);
                                    StartOfBlock_2P[2] = (byte)(StartOfBlock_2P_l[2] * 0.9 + StartOfBlock_2P_r[2] * 0.1);
                                    StartOfBlock_2P[3] = (byte)(StartOfBlock_2P_l[3] * 0.9 + StartOfBlock_2P_r[3] * 0.1);
                                }
                            }
                        }
                    }
                    for (int x1 = 0; x1 < edge; x1++)
                    {
                        for (int y1 = 0; y1 < edge; y1++)
                        {
                            if (x1 * x1 + y1 * y1 <= r2)
                            {
                                // Bottom-left quadrant: the heavy neighbour is (X+1,Y+1) and the
                                // light one is (X-1,Y-1).
                                int X的圆周镜像X = (int)PX - x1; int Y的圆周镜像Y = (int)PY + y1;
                                StartOfBlock_2P = StartOfBlock_2P_COPY + X的圆周镜像X * 4 + Y的圆周镜像Y * Offset_2P;
                                if (StartOfBlock_2P[3] == 0)
                                {
                                    StartOfBlock_2P_l = StartOfBlock_2P_COPY + (X的圆周镜像X + 1) * 4 + (Y的圆周镜像Y + 1) * Offset_2P;
                                    StartOfBlock_2P_r = StartOfBlock_2P_COPY + (X的圆周镜像X - 1) * 4 + (Y的圆周镜像Y - 1) * Offset_2P;
                                    *StartOfBlock_2P = (byte)(*StartOfBlock_2P_l * 0.9 + *StartOfBlock_2P_r * 0.1);
                                    StartOfBlock_2P[1] = (byte)(StartOfBlock_2P_l[1] * 0.9 + StartOfBlock_2P_r[1] * 0.1);
                                    StartOfBlock_2P[2] = (byte)(StartOfBlock_2P_l[2] * 0.9 + StartOfBlock_2P_r[2] * 0.1);
                                    StartOfBlock_2P[3] = (byte)(StartOfBlock_2P_l[3] * 0.9 + StartOfBlock_2P_r[3] * 0.1);
                                }
                            }
                        }
                    }
                    for (int x1 = 0; x1 < edge; x1++)
                    {
                        for (int y1 = 0; y1 < edge; y1++)
                        {
                            if (x1 * x1 + y1 * y1 <= r2)
                            {
                                // Top-right quadrant: the heavy neighbour is (X-1,Y-1) and the
                                // light one is (X+1,Y+1).
                                int X的圆周镜像X = (int)PX + x1; int Y的圆周镜像Y = (int)PY - y1;
                                StartOfBlock_2P = StartOfBlock_2P_COPY + X的圆周镜像X * 4 + Y的圆周镜像Y * Offset_2P;
                                if (StartOfBlock_2P[3] == 0)
                                {
                                    StartOfBlock_2P_l = StartOfBlock_2P_COPY + (X的圆周镜像X - 1) * 4 + (Y的圆周镜像Y - 1) * Offset_2P;
                                    StartOfBlock_2P_r = StartOfBlock_2P_COPY + (X的圆周镜像X + 1) * 4 + (Y的圆周镜像Y + 1) * Offset_2P;
                                    *StartOfBlock_2P = (byte)(*StartOfBlock_2P_l * 0.9 + *StartOfBlock_2P_r * 0.1);
                                    StartOfBlock_2P[1] = (byte)(StartOfBlock_2P_l[1] * 0.9 + StartOfBlock_2P_r[1] * 0.1);
                                    StartOfBlock_2P[2] = (byte)(StartOfBlock_2P_l[2] * 0.9 + StartOfBlock_2P_r[2] * 0.1);
                                    StartOfBlock_2P[3] = (byte)(StartOfBlock_2P_l[3] * 0.9 + StartOfBlock_2P_r[3] * 0.1);
                                }
                            }
                        }
                    }
                    for (int x1 = 0; x1 < edge; x1++)
                    {
                        for (int y1 = 0; y1 < edge; y1++)
                        {
                            if (x1 * x1 + y1 * y1 <= r2)
                            {
                                // Bottom-right quadrant: the heavy neighbour is (X-1,Y+1) and the
                                // light one is (X+1,Y-1).
                                int X的圆周镜像X = (int)PX + x1; int Y的圆周镜像Y = (int)PY + y1;
                                StartOfBlock_2P = StartOfBlock_2P_COPY + X的圆周镜像X * 4 + Y的圆周镜像Y * Offset_2P;
                                if (StartOfBlock_2P[3] == 0)
                                {
                                    StartOfBlock_2P_l = StartOfBlock_2P_COPY + (X的圆周镜像X - 1) * 4 + (Y的圆周镜像Y + 1) * Offset_2P;
                                    StartOfBlock_2P_r = StartOfBlock_2P_COPY + (X的圆周镜像X + 1) * 4 + (Y的圆周镜像Y - 1) * Offset_2P;
                                    *StartOfBlock_2P = (byte)(*StartOfBlock_2P_l * 0.9 + *StartOfBlock_2P_r * 0.1);
                                    StartOfBlock_2P[1] = (byte)(StartOfBlock_2P_l[1] * 0.9 + StartOfBlock_2P_r[1] * 0.1);
                                    StartOfBlock_2P[2] = (byte)(StartOfBlock_2P_l[2] * 0.9 + StartOfBlock_2P_r[2] * 0.1);
                                    StartOfBlock_2P[3] = (byte)(StartOfBlock_2P_l[3] * 0.9 + StartOfBlock_2P_r[3] * 0.1);
                                }
                            }
                        }
                    }
                    // The bits must be unlocked before Save can write the bitmap.
                    pic2.UnlockBits(PP2);
                    pic2.Save(picpath + "xshape2.png");
                    pic2.Dispose();
                    // The picture keeps the original's left edge and is centred vertically on it,
                    // as a square whose side is the pasted height. For an original at top 50 and
                    // height 100 with a pasted height of 100, it lands at top 50 as 100x100.
                    PowerPoint.Shape newShape = currentSlide.Shapes.AddPicture(picpath + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, selectedItem.Left, selectedItem.Top + selectedItem.Height/2-PasteImge.Height/2 , PasteImge.Height,PasteImge.Height);
                    PasteImge.Delete();
                    // The temporary PNGs are removed once the picture has been inserted, so
                    // nothing is left in the temporary folder.
                    File.Delete(picpath + "xshape.png");
                    File.Delete(picpath + "xshape2.png");
                    // The original goes only after its replacement exists. The list was captured
                    // before the loop, so this deletion does not shift later items.
                    selectedItem.Delete();
                    // msoTrue replaces the selection, so after the loop only the last converted
                    // picture stays selected.
                    newShape.Select(MsoTriState.msoTrue);
                }
                else
                {
                    PasteImge.Delete();
                    // The unsupported shape is kept and the loop moves on to the next one.
                    MessageBox.Show("仅支持宽度大于高度的图片,可将图片旋转90°后再来尝试");
                }

            }            
        }
        //3d球体
        public void Button142_Click(object sender, RibbonControlEventArgs e) {
            // thisForm is a local set to null, so the test always passes. Each click opens a new
            // ThreeD_Show window and disables the button, and nothing in this method enables it
            // again.
            ThreeD_Show thisForm = null;
            if ((thisForm == null) || thisForm.IsDisposed){
                thisForm = new ThreeD_Show();
                thisForm.Show();
                button142.Enabled = false;
            }
        }
        //选中相同的透明度
        public void Button146_Click(object sender, RibbonControlEventArgs e) {
            // A reference shape needs a solid, textured or picture fill. A candidate matches when
            // it is visible, has a solid or textured fill or is a picture, and has exactly the
            // same Fill.Transparency value.
            var selection = app.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes){
                MessageBox.Show("本功能可同时选中当前页面中与所选形状相同填充透明度的形状");
                return;
            }
            PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;
            var selectedItems = selection.ShapeRange;
            // With a shape selected inside a group, the first child is the reference and only the
            // group items of the first selected shape are searched. Otherwise the first selected
            // shape is the reference and the whole slide is searched.
            if (selection.HasChildShapeRange){
                PowerPoint.Shape selectedItem = selection.ChildShapeRange[1];
                if (selectedItem.Fill.Type == MsoFillType.msoFillSolid || selectedItem.Fill.Type == MsoFillType.msoFillTextured || selectedItem.Fill.Type == MsoFillType.msoFillPicture) {
                    for (int i = 1; i <= selectedItems[1].GroupItems.Count; i++) {
                        PowerPoint.Shape nextShape = selectedItems[1].GroupItems[i];
                        if (nextShape.Visible == MsoTriState.msoTrue && (nextShape.Fill.Type == MsoFillType.msoFillSolid || nextShape.Fill.Type == MsoFillType.msoFillTextured || nextShape.Type == MsoShapeType.msoPicture) && nextShape.Fill.Transparency == selectedItem.Fill.Transparency){
                            // msoFalse adds to the current selection instead of replacing it, so
                            // the reference stays selected and matches accumulate.
                            nextShape.Select(MsoTriState.msoFalse);
                        }
                    }
                }
                else{
                    MessageBox.Show("所选形状没有透明度");
                }

                return;
            }
            PowerPoint.Shape selectedItem1 = selectedItems[1];
            if (selectedItem1.Fill.Type == MsoFillType.msoFillSolid || selectedItem1.Fill.Type == MsoFillType.msoFillTextured || selectedItem1.Fill.Type == MsoFillType.msoFillPicture){
                // Every shape on the slide is tested, the reference included, and hidden shapes
                // are skipped.
                for (int i = 1; i <= currentSlide.Shapes.Count; i++){
                    PowerPoint.Shape nextShape = currentSlide.Shapes[i];
                    if (nextShape.Visible == MsoTriState.msoTrue && (nextShape.Fill.Type == MsoFillType.msoFillSolid || nextShape.Fill.Type == MsoFillType.msoFillTextured || nextShape.Type == MsoShapeType.msoPicture) && nextShape.Fill.Transparency == selectedItem1.Fill.Transparency){
                        nextShape.Select(MsoTriState.msoFalse);
                    }
                }
                return;
            }
            MessageBox.Show("所选形状没有透明度");
        }
        //选中相同类型
        public void Button147_Click(object sender, RibbonControlEventArgs e){
            // Matching uses Shape.Type alone with no fill test, so any selected shape can act as
            // the reference.
            var selection = app.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("本功能可同时选中当前页面中与所选形状相同类型的形状");
                return;
            }
            PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;
            var selectedItems = selection.ShapeRange;
            if (selection.HasChildShapeRange){
                PowerPoint.Shape selectedItem = selection.ChildShapeRange[1];
                for (int i = 1; i <= selectedItems[1].GroupItems.Count; i++) {
                    PowerPoint.Shape nextShape = selectedItems[1].GroupItems[i];
                    if (nextShape.Visible == MsoTriState.msoTrue && nextShape.Type == selectedItem.Type){
                        nextShape.Select(MsoTriState.msoFalse);
                    }
                }

                return;
            }
            PowerPoint.Shape selectedItem1 = selectedItems[1];
            for (int i = 1; i <= currentSlide.Shapes.Count; i++) {
                PowerPoint.Shape nextShape = currentSlide.Shapes[i];
                if (nextShape.Visible == MsoTriState.msoTrue && nextShape.Type == selectedItem1.Type){
                    nextShape.Select(MsoTriState.msoFalse);
                }
            }
        }
        //选中相同的填充颜色
        public void Button149_Click(object sender, RibbonControlEventArgs e){
            // Only a solid-filled reference is accepted. A match needs the same fill type and the
            // same foreground RGB value.
            var selection = app.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("本功能可同时选中当前页面中与所选形状相同填充颜色的形状");
                return;
            }
            PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;
            var selectedItems = selection.ShapeRange;
            if (selection.HasChildShapeRange){
                PowerPoint.Shape selectedItem = selection.ChildShapeRange[1];
                if (selectedItem.Fill.Type == MsoFillType.msoFillSolid){
                    for (int i = 1; i <= selectedItems[1].GroupItems.Count; i++){
                        PowerPoint.Shape nextShape = selectedItems[1].GroupItems[i];
                        if (nextShape.Visible == MsoTriState.msoTrue && nextShape.Fill.Type == selectedItem.Fill.Type && nextShape.Fill.ForeColor.RGB == selectedItem.Fill.ForeColor.RGB){
                            nextShape.Select(MsoTriState.msoFalse);
                        }
                    }

                    return;
                }
                MessageBox.Show("所选形状不是纯色填充");
                return;
            }
            PowerPoint.Shape selectedItem1 = selectedItems[1];
            if (selectedItem1.Fill.Type == MsoFillType.msoFillSolid){
                for (int i = 1; i <= currentSlide.Shapes.Count; i++){
                    PowerPoint.Shape nextShape = currentSlide.Shapes[i];
                    if (nextShape.Visible == MsoTriState.msoTrue && nextShape.Fill.Type == selectedItem1.Fill.Type && nextShape.Fill.ForeColor.RGB == selectedItem1.Fill.ForeColor.RGB){
                        nextShape.Select(MsoTriState.msoFalse);
                    }
                }
                return;
            }
            MessageBox.Show("所选形状不是纯色填充");
        }
        //渐变选择
        public void Button150_Click(object sender, RibbonControlEventArgs e){
            // A candidate matches when it has a gradient fill with the same stop count and each
            // stop's colour equals the same-index stop of the reference. Stop positions and
            // transparencies are not compared.
            var selection = app.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("本功能可同时选中当前页面中与所选形状相同渐变颜色的形状");
                return;
            }
            PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;
            var selectedItems = selection.ShapeRange;
            if (selection.HasChildShapeRange){
                PowerPoint.Shape selectedItem = selection.ChildShapeRange[1];
                if (selectedItem.Fill.Type == MsoFillType.msoFillGradient){
                    for (int i = 1; i <= selectedItems[1].GroupItems.Count; i++){
                        PowerPoint.Shape nextShape = selectedItems[1].GroupItems[i];
                        if (nextShape.Visible == MsoTriState.msoTrue && nextShape.Fill.Type == selectedItem.Fill.Type && nextShape.Fill.GradientStops.Count == selectedItem.Fill.GradientStops.Count){
                            // s counts equal stop colours, and all of them must match. With 3
                            // stops and 2 equal, s is 2 and the shape is not selected.
                            int s = 0;
                            for (int k = 1; k <= nextShape.Fill.GradientStops.Count; k++) {
                                if (nextShape.Fill.GradientStops[k].Color.RGB == selectedItem.Fill.GradientStops[k].Color.RGB) {
                                    s++;
                                }
                            }
                            if (s == nextShape.Fill.GradientStops.Count){
                                nextShape.Select(MsoTriState.msoFalse);
                            }
                        }
                    }
                    return;
                }
                MessageBox.Show("所选形状不是渐变填充");
                return;
            }
            PowerPoint.Shape selectedItem1 = selectedItems[1];
            if (selectedItem1.Fill.Type == MsoFillType.msoFillGradient){
                for (int i = 1; i <= currentSlide.Shapes.Count; i++){
                    PowerPoint.Shape nextShape = currentSlide.Shapes[i];
                    if (nextShape.Visible == MsoTriState.msoTrue && nextShape.Fill.Type == selectedItem1.Fill.Type && nextShape.Fill.GradientStops.Count == selectedItem1.Fill.GradientStops.Count) {
                        int s = 0;
                        for (int k = 1; k <= nextShape.Fill.GradientStops.Count; k++) {
                            if (nextShape.Fill.GradientStops[k].Color.RGB == selectedItem1.Fill.GradientStops[k].Color.RGB) {
                                s++;
                            }
                        }
                        if (s == nextShape.Fill.GradientStops.Count) {
                            nextShape.Select(MsoTriState.msoFalse);
                        }
                    }
                }
                return;
            }
            MessageBox.Show("所选形状不是渐变填充");
        }
        //选中相同的边框颜色
        public void Button152_Click(object sender, RibbonControlEventArgs e){
            // The reference needs a visible line. A match needs a visible line with the same
            // foreground RGB value. Width and dash style are ignored.
            var selection = app.ActiveWindow.Selection;
            if (selection.Type != PpSelectionType.ppSelectionShapes){
                MessageBox.Show("本功能可同时选中当前页面中与所选形状相同线条颜色的形状");
                return;
            }
            PowerPoint.Slide currentSlide = app.ActiveWindow.View.Slide;
            var selectedItems = selection.ShapeRange;
            if (selection.HasChildShapeRange){
                PowerPoint.Shape selectedItem = selection.ChildShapeRange[1];
                if (selectedItem.Line.Visible == MsoTriState.msoTrue){
                    for (int i = 1; i <= selectedItems[1].GroupItems.Count; i++){
                        PowerPoint.Shape nextShape = selectedItems[1].GroupItems[i];
                        if (nextShape.Visible == MsoTriState.msoTrue && nextShape.Line.Visible == MsoTriState.msoTrue && nextShape.Line.ForeColor.RGB == selectedItem.Line.ForeColor.RGB){
                            nextShape.Select(MsoTriState.msoFalse);
                        }
                    }
                    return;
                }
                MessageBox.Show("所选形状没有线条");
                return;
            }
            PowerPoint.Shape selectedItem1 = selectedItems[1];
            if (selectedItem1.Line.Visible == MsoTriState.msoTrue){
                for (int i = 1; i <= currentSlide.Shapes.Count; i++){
                    PowerPoint.Shape nextShape = currentSlide.Shapes[i];
                    if (nextShape.Visible == MsoTriState.msoTrue && nextShape.Line.Visible == MsoTriState.msoTrue && nextShape.Line.ForeColor.RGB == selectedItem1.Line.ForeColor.RGB){
                        nextShape.Select(MsoTriState.msoFalse);
                    }
                }
                return;
            }
            MessageBox.Show("所选形状没有线条");
        }
        //倒计时
        public void Button154_Click(object sender, RibbonControlEventArgs e) {
            // The same pattern as the 3D window button: the local is always null, so each click
            // opens a new Time_CountDown window and disables the button.
            Time_CountDown thisForm = null;
            if ((thisForm == null) || thisForm.IsDisposed){
                thisForm = new Time_CountDown();
                thisForm.Show();
                button154.Enabled = false;
            }
        }
        //清除杂质-删除所有图片
        public void Button155_Click(object sender, RibbonControlEventArgs e) {
            // This deletes each picture-type shape in the selection, or in the child range when a
            // shape inside a group is selected. With slides selected, it deletes every picture on
            // each of them. Any other selection gets a message.
            var currentSelection = app.ActiveWindow.Selection;
            if (currentSelection.Type == PpSelectionType.ppSelectionShapes)
            {
                var selectedShapeRange = currentSelection.ShapeRange;
                if (currentSelection.HasChildShapeRange)
                {
                    selectedShapeRange =currentSelection.ChildShapeRange;
                }
                // The loop runs backwards because a deletion shifts later shapes down one index.
                // Going forward, deleting [1] would make the old [2] become [1] while i moves on
                // to 2, so that shape would be skipped.
                for (int i = selectedShapeRange.Count; i >= 1; i--)
                {
                    if (selectedShapeRange[i].Type == MsoShapeType.msoPicture)
                    {
                        selectedShapeRange[i].Delete();
                    }
                }   }
            else if (currentSelection.Type == PpSelectionType.ppSelectionSlides)
            {
                foreach (PowerPoint.Slide selectedSlide in currentSelection.SlideRange)
                {
                    for (int i = selectedSlide.Shapes.Count; i >= 1; i--)
                    {
                        if (selectedSlide.Shapes[i].Type == MsoShapeType.msoPicture)
                        {
                            selectedSlide.Shapes[i].Delete();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("请选中图片或包含图片的幻灯片");
            }
        }
        //去圆心
        public void Button156_Click(object sender, RibbonControlEventArgs e) {
            // Only empty and slide selections are turned away here. Every other selection type
            // goes on to ShapeRange.
            var currentSelection = app.ActiveWindow.Selection;
            if (currentSelection.Type == PpSelectionType.ppSelectionNone || currentSelection.Type == PpSelectionType.ppSelectionSlides)
            {
                MessageBox.Show("请选中一个矢量正方形");
                return;
            }
            var selectedItems = currentSelection.ShapeRange;
            if (currentSelection.HasChildShapeRange)
            {
                selectedItems = currentSelection.ChildShapeRange;
            }
            // This handles each shape in the selection, or in the child range when a grouped shape
            // is selected.
            for (int i = selectedItems.Count,k=1;k<=i;k++)
            {
                var X=selectedItems[k].Width / 2;
                var Y = selectedItems[k].Height/2;
                // Z is half the shorter side: a 200x100 shape gives X=100, Y=50 and Z=50.
                var Z = Math.Min(X, Y);
                selectedItems[k].ThreeD.BevelBottomType = MsoBevelType.msoBevelAngle;
                // The top and bottom bevels get the same angle type, depth 1.6*Z and inset Z, e.g.
                // depth 80 and inset 50 for Z=50.
                selectedItems[k].ThreeD.BevelBottomDepth = Z * 1.6f;
                selectedItems[k].ThreeD.BevelBottomInset = Z;
                selectedItems[k].ThreeD.BevelTopType = MsoBevelType.msoBevelAngle;
                selectedItems[k].ThreeD.BevelTopDepth = Z * 1.6f;
                selectedItems[k].ThreeD.BevelTopInset = Z;
                // The camera and rotation preset are applied only to a shape with no 3D rotation,
                // so an existing rotation is kept.
                if (selectedItems[k].ThreeD.RotationX == 0 && selectedItems[k].ThreeD.RotationY == 0 && selectedItems[k].ThreeD.RotationZ == 0)
                {
                    selectedItems[k].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                    selectedItems[k].ThreeD.FieldOfView = 45f;
                    selectedItems[k].ThreeD.RotationX = 90f;
                    selectedItems[k].ThreeD.RotationY = 300f;
                    selectedItems[k].ThreeD.RotationZ = 270f;
                }
                // Z is set on every shape, rotated or not, to 1.6 times the half side, 80 in the
                // example.
                selectedItems[k].ThreeD.Z =Z * 1.6f;
            }
        }
    }
}
