/*
 * Ribbon click handlers that act on the PowerPoint selection in the active window. One opens a
 * Teachers form, one adds shapes with a matching fill type to the selection, one centres shapes on
 * the nodes of a drawn path, and one fills shapes with the colour found under their centres on a
 * base picture. Two more rewrite picture pixels, as a 10 × 10 block mosaic and as a multiply
 * blend. The pixel handlers export a shape to a PNG in the temp folder, load it into a Bitmap
 * passed through pb.ResizeImage with the shape's size, read or write its pixels, save a second
 * PNG, add that as a new picture, and delete the temporary files.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using OneKeyTools10;

namespace OneKeyTools10
{
    public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Creates a new Teachers form on every call, because frm is a local that starts as null,
        /// shows it without blocking, and disables button27.
        /// </summary>
        public void Button27_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
                Teachers frm = null;
                if (frm == null || frm.IsDisposed)
                    {
                        frm = new Teachers();
                        frm.Show();
                        button27.Enabled = false;
                    }
        }

        /// <summary>
        /// Adds to the selection every visible shape whose Fill.Type equals that of the first
        /// selected shape. Select(msoFalse) extends the current selection instead of replacing it,
        /// so the shapes already picked stay selected.
        /// </summary>
        public void Button101_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = this.app.ActiveWindow.Selection;
            if (sel.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("本功能可同时选中当前页面中与所选形状相同填充类型的形状");
            }
            else
            {
                Microsoft.Office.Interop.PowerPoint.Slide dcurslide = this.app.ActiveWindow.View.Slide;
                ShapeRange allshapes = sel.ShapeRange;
                // When shapes inside a group are selected, the template is the first child, and
                // the search covers only the members of the first selected group, not the whole
                // slide. For example, a solid-filled child in a group of five adds every visible
                // solid member of that group.
                if (sel.HasChildShapeRange)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape groupshape = sel.ChildShapeRange[1];
                    // A template whose Fill.Type is msoFillMixed gets the message, and nothing is
                    // added.
                    if (groupshape.Fill.Type != MsoFillType.msoFillMixed)
                    {
                        for (int j = 1; j <= allshapes[1].GroupItems.Count; j++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape tshape = allshapes[1].GroupItems[j];
                            // Hidden shapes are skipped; the template itself also matches its own
                            // type.
                            if ((tshape.Visible == MsoTriState.msoTrue) && (tshape.Fill.Type == groupshape.Fill.Type))
                            {
                                tshape.Select(MsoTriState.msoFalse);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("形状无填充");
                    }
                }
                else
                {
                    Microsoft.Office.Interop.PowerPoint.Shape groupshape = allshapes[1];
                    if (groupshape.Fill.Type != MsoFillType.msoFillMixed)
                    {

                        // Walks every shape on the current slide, counting from 1 as the Office
                        // collections do.
                        for (int j = 1; j <= dcurslide.Shapes.Count; j++)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape tshape = dcurslide.Shapes[j];
                            if (tshape.Visible == MsoTriState.msoTrue && tshape.Fill.Type == groupshape.Fill.Type)
                            {
                                tshape.Select(MsoTriState.msoFalse);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("形状无填充");
                    }
                }
            }
        }

        /// <summary>
        /// Centres the second and later selected shapes on the nodes of the first one, in node
        /// order: shape 2 on node 1, shape 3 on node 2, and so on.
        /// </summary>
        public void Button102_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
           Microsoft.Office.Interop.PowerPoint.Selection sel = this.app.ActiveWindow.Selection;
            // The selection must not be empty, and its first shape must be a freeform or an
            // autoshape. The || short-circuits, so ShapeRange is not read when nothing is
            // selected.
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone || ((sel.ShapeRange[1].Type != MsoShapeType.msoFreeform && sel.ShapeRange[1].Type != MsoShapeType.msoAutoShape) || sel.ShapeRange[1].Type == MsoShapeType.msoLine))
            {
                MessageBox.Show("先选中一个自绘形状或线条，再选中准备吸附的图形");
            }
            else
            {
                ShapeRange mainshapes = sel.ShapeRange;
                Microsoft.Office.Interop.PowerPoint.Shape firstshape = mainshapes[1];

                if (firstshape.Type == MsoShapeType.msoAutoShape)
                {
                    // Insert adds a corner node after node 1, and Delete(2) removes that same new
                    // node. The node list ends as it began, but the autoshape's nodes have then
                    // been edited through its Nodes collection before they are read below.
                    firstshape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                    firstshape.Nodes.Delete(2);
                }
                ShapeNodes firstshapenodes = firstshape.Nodes;
                List<float> positionleft = new List<float>();
                List<float> positiontop = new List<float>();
                // pairingshapenum counts the path shape itself, so only pairingshapenum - 1 shapes
                // need a node.
                int pairingshapenum = mainshapes.Count;
                int crosspointnum = firstshapenodes.Count;

                // There are enough nodes. For example, 4 selected shapes and a path with 6 nodes
                // reads nodes 1 to 3 and moves shapes 2, 3 and 4; nodes 4 to 6 go unused.
                if (pairingshapenum <= crosspointnum)
                {
                    for (int k = 1; k <= pairingshapenum - 1; k++)
                    {
                        // Points[1, 1] and Points[1, 2] are the node's x and y, used below
                        // directly as slide positions like Left and Top.
                        float Tempx = firstshape.Nodes[k].Points[1, 1];
                        float Tempy = firstshape.Nodes[k].Points[1, 2];
                        positionleft.Add(Tempx);
                        positiontop.Add(Tempy);
                    }
                    for (int k = 2; k <= pairingshapenum; k++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape tempShape = mainshapes[k];
                        // Setting Left and Top to the node minus half the size puts the shape's
                        // centre on the node; for example, node x 200 and width 50 give Left 175.
                        tempShape.Left = positionleft[k - 2] - (tempShape.Width / 2);
                        tempShape.Top = positiontop[k - 2] - (tempShape.Height / 2);
                    }
                }
                else
                {
                    // There are fewer nodes than shapes to place. For example, 5 nodes and 8
                    // selected shapes moves shapes 2 to 6 onto nodes 1 to 5, and shapes 7 and 8
                    // stay where they are.
                    for (int k = 1; k <= crosspointnum; k++)
                    {
                        float Tempx = firstshape.Nodes[k].Points[1, 1];
                        float Tempy = firstshape.Nodes[k].Points[1, 2];
                        positionleft.Add(Tempx);
                        positiontop.Add(Tempy);
                    }
                    // Index k - 2 maps shape k to the list slot that holds node k - 1.
                    for (int k = 2; k <= crosspointnum + 1; k++)
                    {
                        Microsoft.Office.Interop.PowerPoint.Shape tempShape = mainshapes[k];
                        tempShape.Left = positionleft[k - 2] - (tempShape.Width / 2);
                        tempShape.Top = positiontop[k - 2] - (tempShape.Height / 2);
                    }
                }
            }
        }

        /// <summary>
        /// Gives each later selected shape a solid fill in the colour of the first shape's pixel
        /// under that shape's centre. The first shape must be unrotated, because pixels are found
        /// by plain offsets from its Left and Top.
        /// </summary>
        public void Button104_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = this.app.ActiveWindow.Selection;
            ShapeRange shapes = sel.ShapeRange;
            string path = System.IO.Path.GetTempPath();
            Microsoft.Office.Interop.PowerPoint.Shape backshape = shapes[1];
            if (backshape.Rotation == 0)
            {
                backshape.Export(path + "xshape.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
                Bitmap bitmap = new Bitmap(path + "xshape.png");
                bitmap = pb.ResizeImage(bitmap, backshape.Width, backshape.Height);
                int Shapenum = shapes.Count;
                // There is one row per shape after the first. Columns 0 and 1 hold the pixel x and
                // y, or -1 when the centre lies off the picture, and column 2 holds the shape's
                // index in the selection. With only one shape selected the array has no rows and
                // nothing is filled.
                int[,] pionint = new int[Shapenum - 1, 3];
                for (int k = 2; k <= Shapenum; k++)
                {
                    // The centre's offset from the background's top-left corner is truncated to an
                    // int and used directly as a pixel index, so one point maps to one pixel of
                    // the bitmap returned by pb.ResizeImage.
                    Microsoft.Office.Interop.PowerPoint.Shape tempshape = shapes[k];
                    int j = k - 2;
                    // A centre on the right or bottom edge maps to the last column or row.
                    int tempx = Math.Min((int)((tempshape.Left + tempshape.Width / 2) - backshape.Left), bitmap.Width - 1);
                    int tempy = Math.Min((int)((tempshape.Top + tempshape.Height / 2) - backshape.Top), bitmap.Height - 1);
                    // A centre outside the background rectangle is marked with -1 in both columns
                    // and skipped later, which also keeps negative offsets away from GetPixel.
                    if (tempshape.Left + tempshape.Width / 2 < backshape.Left || tempshape.Left + tempshape.Width / 2 > backshape.Left + backshape.Width || tempshape.Top + tempshape.Height / 2 < backshape.Top || tempshape.Top + tempshape.Height / 2 > backshape.Top + backshape.Height)
                    {
                        tempx = -1;
                        tempy = -1;
                    }
                    pionint[j, 0] = tempx;        //x坐标
                    pionint[j, 1] = tempy;        //y坐标
                    pionint[j, 2] = k;
                }

                // pionint.Length counts all cells, so dividing by the three columns gives the row
                // count, Shapenum - 1.
                for (int k = 0; k < pionint.Length / 3; k++)
                {
                    if (pionint[k, 0] != -1 && pionint[k, 1] != -1)
                    {
                        System.Drawing.Color newcolor;
                        newcolor = bitmap.GetPixel(pionint[k, 0], pionint[k, 1]);
                        int tmpT = newcolor.A;
                        // A fully transparent pixel (alpha 0) leaves that shape's fill unchanged.
                        if (tmpT != 0)
                        {
                            int tmpR = newcolor.R;
                            int tmpG = newcolor.G;
                            int tmpB = newcolor.B;
                            Microsoft.Office.Interop.PowerPoint.Shape tempShape = sel.ShapeRange[pionint[k, 2]];
                            tempShape.Fill.Solid();
                            // Office packs colours with red in the low byte: R 255, G 128, B 0
                            // gives 255 + 128 × 256 = 33023.
                            tempShape.Fill.ForeColor.RGB = tmpR + tmpG * 256 + tmpB * 256 * 256;
                            // With Ctrl held while clicking, the pixel's alpha also sets the fill
                            // transparency: alpha 51 gives 1 - 51/255 = 0.8, and alpha 255 gives
                            // 0.
                            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                            {
                                tempShape.Fill.Transparency = (float)1 - (float)(tmpT) / (float)(255);
                            }
                        }
                    }
                }
                bitmap.Dispose();
                System.IO.File.Delete(path + "xshape.png");
            }
            else
            {
                MessageBox.Show("请勿旋转背景图");
            }
        }

        /// <summary>
        /// Replaces each selected shape with a mosaic picture in which every whole 10 × 10 pixel
        /// block takes the colour of its top-left pixel.
        /// </summary>
        public unsafe void Button3_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = this.app.ActiveWindow.Selection;
            Microsoft.Office.Interop.PowerPoint.Slide dcurslide = this.app.ActiveWindow.View.Slide;
            string path = System.IO.Path.GetTempPath();
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请先选中一张图片");
            }
            else
            {
                ShapeRange shapes = sel.ShapeRange;
                int n = shapes.Count;
                for (int i = 1; i <= n; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape temppic = shapes[i];
                    // Copy and PasteSpecial as PNG give a flat picture of the shape, which is
                    // exported instead of the shape itself; that pasted copy is deleted after use.
                    temppic.Copy();
                    Microsoft.Office.Interop.PowerPoint.Shape temppic2 = dcurslide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse).Item(1);
                    temppic2.Export(path + "xshape.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
                    Bitmap bitmap = new Bitmap(path + "xshape.png");
                    bitmap = pb.ResizeImage(bitmap, temppic2.Width, temppic2.Height);
                    int W = bitmap.Width;
                    int H = bitmap.Height;
                    // Locking in Format32bppArgb gives 4 bytes per pixel in memory, in blue,
                    // green, red, alpha order.
                    BitmapData bitmapdata = bitmap.LockBits(new Rectangle(0, 0, W, H), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    byte* scan1 = (byte*)bitmapdata.Scan0;
                    byte* scan02 = (byte*)bitmapdata.Scan0;
                    byte* scan2 = (byte*)bitmapdata.Scan0;
                    // A 32-bit row takes exactly W * 4 bytes, so Stride equals W * 4 and offset
                    // comes to one row's stride. For example, W 300 gives Stride 1200 and offset
                    // 2400 - 1200 = 1200.
                    int offset = bitmapdata.Stride * 2 - W * 4;

                    // Only whole blocks are visited, because W / 10 and H / 10 round down. With W
                    // 305, columns 300 to 304 keep their original pixels, and the leftover bottom
                    // rows are treated the same way.
                    for (int x = 0; x < W / 10; x++)
                    {
                        for (int y = 0; y < H / 10; y++)
                        {
                            // scan1 points to the block's top-left pixel: x * 40 is x * 10 pixels
                            // of 4 bytes each, and y * 10 * offset moves down y * 10 rows.
                            scan1 = scan02 + x * 40 + y * 10 * offset;
                            for (int p = 0; p < 10; p++)
                            {
                                for (int q = 0; q < 10; q++)
                                {
                                    // p steps across the block's columns and q down its rows;
                                    // every pixel gets all four bytes of the top-left pixel, alpha
                                    // included.
                                    scan2 = scan02 + (x * 10 + p) * 4 + ((y * 10) + q) * offset;
                                    scan2[0] = scan1[0];
                                    scan2[1] = scan1[1];
                                    scan2[2] = scan1[2];
                                    scan2[3] = scan1[3];
                                }
                            }
                        }
                    }
                    bitmap.UnlockBits(bitmapdata);
                    bitmap.Save(path + "xshape2.png");
                    // The mosaic is placed at the original shape's Left, Top, Width and Height;
                    // then the pasted copy and the original are deleted.
                    dcurslide.Shapes.AddPicture(path + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, temppic.Left, temppic.Top, temppic.Width, temppic.Height);
                    temppic2.Delete();
                    temppic.Delete();
                    bitmap.Dispose();
                    System.IO.File.Delete(path + "xshape.png");
                    System.IO.File.Delete(path + "xshape2.png");
                }
            }
        }

        /// <summary>
        /// Multiply-blends each later selected picture with the first one where they overlap, and
        /// replaces each later picture with the blended result.
        /// </summary>
        public unsafe void Button4_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection sel = this.app.ActiveWindow.Selection;
            Microsoft.Office.Interop.PowerPoint.Slide dcurslide = this.app.ActiveWindow.View.Slide;
            string path = System.IO.Path.GetTempPath();
            // At least two shapes are needed. A slide selection is refused before ShapeRange.Count
            // is read.
            if (sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone || sel.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides || sel.ShapeRange.Count < 2)
            {
                MessageBox.Show("至少选择两张图片");
            }
            else
            {
                ShapeRange shapes = sel.ShapeRange;
                int picnum = shapes.Count;
                Bitmap backbitmap = null;
                Microsoft.Office.Interop.PowerPoint.Shape backshape = null;
                float backpicleftindex = 0;
                float backpictopindex = 0;
                for (int i = 1; i <= picnum; i++)
                {
                    if (i == 1)
                    {
                        backshape = shapes[i];
                        // A rotated background is flattened into an unrotated PNG copy centred on
                        // the same point, so the later steps work with an unrotated rectangle.
                        if (backshape.Rotation != 0)
                        {
                            backpicleftindex = backshape.Left + backshape.Width / 2;
                            backpictopindex = backshape.Top + backshape.Height / 2;
                            backshape.Copy();
                            backshape = dcurslide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse).Item(1);
                            backshape.Left = backpicleftindex - backshape.Width / 2;
                            backshape.Top = backpictopindex - backshape.Height / 2;
                        }
                        backshape.Export(path + "xshape.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
                        backbitmap = new Bitmap(path + "xshape.png");
                        backbitmap = pb.ResizeImage(backbitmap, backshape.Width, backshape.Height);
                        // The background bitmap is loaded once and reused for every later picture.
                        continue;
                    }
                    Microsoft.Office.Interop.PowerPoint.Shape tempshape = shapes[i];
                    float pic2leftindex = tempshape.Left + tempshape.Width / 2;
                    float pic2topindex = tempshape.Top + tempshape.Height / 2;
                    // A rotated picture is flattened the same way. Its original is deleted at
                    // once, and the flattened copy is deleted after blending.
                    if (tempshape.Rotation != 0)
                    {
                        tempshape.Copy();
                        tempshape = dcurslide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse).Item(1);
                        tempshape.Left = pic2leftindex - tempshape.Width / 2;
                        tempshape.Top = pic2topindex - tempshape.Height / 2;
                        shapes[i].Delete();
                    }
                    tempshape.Export(path + "xshape_1.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
                    Bitmap img = new Bitmap(path + "xshape_1.png");
                    img = pb.ResizeImage(img, tempshape.Width, tempshape.Height);
                    // The six returned values are used as follows: [0] and [1] are the number of
                    // overlap columns and rows, [2] and [3] are the overlap's pixel offset in the
                    // background, and [4] and [5] are its offset in the picture. A value of -1 in
                    // [0] means there is no overlap.
                    int[] sizeindex = pb.ImageSize(backshape, tempshape, backbitmap, img);
                    if (sizeindex[0] == -1)
                    {
                        // The no-overlap message appears only when exactly two pictures are
                        // selected. With more, the picture is skipped quietly and no blended copy
                        // is added for it.
                        if (picnum < 3)
                        {
                            MessageBox.Show("两张照片没有重合部分");
                        }
                        img.Dispose();
                        System.IO.File.Delete(path + "xshape_1.png");
                        continue;
                    }
                    //图片是否进行色彩混合
                    int shapeindex = sizeindex[0];
                    int shapeindexh = sizeindex[1];
                    int bmpjwindex = sizeindex[2];
                    int bmpjhindex = sizeindex[3];
                    int imgjwindex = sizeindex[4];
                    int imgjhindex = sizeindex[5];
                    // The PicMix setting chooses the output. A value of 1 writes the blended
                    // pixels into a fresh bitmap of the picture's size; any other value blends in
                    // place, so the picture's pixels outside the overlap stay as they were.
                    int common = OneKeyTools10.Properties.Settings.Default.PicMix;
                    // Both bitmaps are locked before the branch, and each branch unlocks them. The
                    // background must be unlocked again before the next picture locks it, because
                    // a second LockBits on an already locked bitmap fails.
                    BitmapData backbitmapdata = backbitmap.LockBits(new Rectangle(0, 0, backbitmap.Width, backbitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    BitmapData imgbitmapdata = img.LockBits(new System.Drawing.Rectangle(0, 0, img.Width, img.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    if (common == 1)
                    {
                        Bitmap newbitmap = new Bitmap(img.Width, img.Height);
                        BitmapData newbitmapdata = newbitmap.LockBits(new Rectangle(0, 0, newbitmap.Width, newbitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                        byte* scan02Back = (byte*)backbitmapdata.Scan0;
                        byte* scanBack = (byte*)backbitmapdata.Scan0;
                        byte* scanimg = (byte*)imgbitmapdata.Scan0;
                        byte* scanimg0 = (byte*)imgbitmapdata.Scan0;
                        byte* scannew = (byte*)newbitmapdata.Scan0;
                        byte* scannew0 = (byte*)newbitmapdata.Scan0;
                        // As in the mosaic, Stride * 2 minus the row width in bytes comes to one
                        // row's stride for these 32-bit bitmaps.
                        int offsetBack = backbitmapdata.Stride*2 - backbitmap.Width * 4;
                        int offsetimg = imgbitmapdata.Stride*2 - img.Width * 4;
                        int offsetnew = newbitmapdata.Stride*2 - newbitmap.Width * 4;
                        for (int m = 0; m < shapeindex; m++)
                        {
                            for (int n = 0; n < shapeindexh; n++)
                            {
                                // The same overlap position (m, n) becomes a background pixel
                                // through the background offsets and a picture pixel through the
                                // picture offsets. The new bitmap uses the picture's offsets
                                // because it has the picture's size.
                                scanBack = scan02Back + (m + bmpjwindex) * 4 + (n + bmpjhindex) * offsetBack;
                                scanimg = scanimg0 + (m + imgjwindex) * 4 + (n + imgjhindex) * offsetimg;
                                scannew = scannew0 + (m + imgjwindex) * 4 + (n + imgjhindex) * offsetnew;
                                int Tbackgraghic = scanBack[3];
                                int Timggraghic = scanimg[3];
                                // Pixels that are transparent in either image are not written, so
                                // in the new bitmap they keep its initial contents.
                                if (Timggraghic != 0 && Tbackgraghic != 0)
                                {
                                    // Each channel is multiplied with integer division: background
                                    // 200 and picture 128 give 25600 / 255 = 100. The largest
                                    // product, 255 × 255 / 255, still fits in a byte.
                                    scannew[0] = (byte)(scanBack[0] * scanimg[0] / 255);
                                    scannew[1] = (byte)(scanBack[1] * scanimg[1] / 255);
                                    scannew[2] = (byte)(scanBack[2] * scanimg[2] / 255);
                                    // Alphas are multiplied too, so the result is no more opaque
                                    // than either input: 255 and 128 give 128.
                                    scannew[3] = (byte)(Timggraghic * Tbackgraghic / 255);
                                }
                            }
                        }
                        backbitmap.UnlockBits(backbitmapdata);
                        img.UnlockBits(imgbitmapdata);
                        newbitmap.UnlockBits(newbitmapdata);
                        newbitmap.Save(path + "xshape2.png");
                        // The result takes the picture's size and is centred on the centre the
                        // picture had before any flattening.
                        dcurslide.Shapes.AddPicture(path + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, pic2leftindex - tempshape.Width / 2, pic2topindex - tempshape.Height / 2, tempshape.Width, tempshape.Height);
                        newbitmap.Dispose();
                    }
                    else
                    {
                        byte* scan02Back = (byte*)backbitmapdata.Scan0;
                        byte* scanBack = (byte*)backbitmapdata.Scan0;
                        byte* scanimg = (byte*)imgbitmapdata.Scan0;
                        byte* scanimg0 = (byte*)imgbitmapdata.Scan0;
                        int offsetBack = backbitmapdata.Stride * 2 - backbitmap.Width * 4;
                        int offsetimg = imgbitmapdata.Stride * 2 - img.Width * 4;
                        for (int m = 0; m < shapeindex; m++)
                        {
                            for (int n = 0; n < shapeindexh; n++)
                            {
                                scanBack = scan02Back + (m + bmpjwindex) * 4 + (n + bmpjhindex) * offsetBack;
                                scanimg = scanimg0 + (m + imgjwindex) * 4 + (n + imgjhindex) * offsetimg;
                                int Tbackgraghic = scanBack[3];
                                int Timggraghic = scanimg[3];
                                if (Timggraghic != 0 && Tbackgraghic != 0)
                                {
                                    // The blend writes back into the picture's own pixels. Each
                                    // byte is read before being overwritten at the same address,
                                    // so each output uses the original values.
                                    scanimg[0] = (byte)(scanBack[0] * scanimg[0] / 255);
                                    scanimg[1] = (byte)(scanBack[1] * scanimg[1] / 255);
                                    scanimg[2] = (byte)(scanBack[2] * scanimg[2] / 255);
                                    scanimg[3] = (byte)(Timggraghic * Tbackgraghic / 255);
                                }
                            }
                        }
                        backbitmap.UnlockBits(backbitmapdata);
                        img.UnlockBits(imgbitmapdata);
                        img.Save(path + "xshape2.png");
                        dcurslide.Shapes.AddPicture(path + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, pic2leftindex - tempshape.Width / 2, pic2topindex - tempshape.Height / 2, tempshape.Width, tempshape.Height);
                    }
                    img.Dispose();
                    System.IO.File.Delete(path + "xshape_1.png");
                    System.IO.File.Delete(path + "xshape2.png");
                    // The blended picture, or its flattened copy, is removed, leaving the new
                    // blended picture in its place.
                    tempshape.Delete();
                }
                // The background bitmap is kept until every picture has been blended, and is
                // disposed only after the loop, with its temporary file.
                backbitmap.Dispose();
                System.IO.File.Delete(path + "xshape.png");
                // The flattened copy of a rotated base picture is removed; the original stays.
                if (shapes[1].Rotation != 0) backshape.Delete();
            }
        }
    }
}
