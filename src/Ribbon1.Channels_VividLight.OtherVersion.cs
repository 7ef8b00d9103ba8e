/*
 * Three ribbon handlers edit picture channels on the active slide. One merges three same-size
 * single-channel pictures into one colour picture, one splits a shape into three greyscale
 * pictures (one per colour channel), and one blends later selected pictures onto the first with a
 * vivid light formula. Each handler reads the active window's selection and slide, exports shapes
 * as PNG files to the temp folder and loads them back as GDI+ bitmaps; rotated shapes, and in the
 * splitting handler any shape, are first copied and pasted back as PNG pictures. Pixels are edited
 * through unsafe pointers into buffers locked as 32bpp ARGB, whose bytes lie in memory as blue,
 * green, red, alpha. Each result is saved to a temp PNG and embedded on the slide with AddPicture,
 * and the temp files are then deleted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Window = Microsoft.Office.Interop.PowerPoint.DocumentWindow;

namespace OneKeyTools10
{
    public partial class Ribbon1
    {
        #region My Code

        /// <summary>
        /// Selection order decides the roles: the first picture's byte goes to red, the second's to
        /// green and the third's to blue, each read from that picture's own blue byte.
        /// </summary>
        public unsafe void Button114_Click(object sender, RibbonControlEventArgs e)
        {
            Selection sel = app.ActiveWindow.Selection;
            Slide slide = app.ActiveWindow.View.Slide;
            // Temp files use fixed names in the temp folder, so each run overwrites the files of
            // the previous run.
            string put_Path = System.IO.Path.GetTempPath();

            // Anything other than exactly three shapes is refused with a message, and nothing on
            // the slide changes.
            if (sel.Type == PpSelectionType.ppSelectionNone || sel.ShapeRange.Count != 3)
            {
                MessageBox.Show("选择要合并的三张分通道图片");
                return;
            }
            ShapeRange shapes = sel.ShapeRange;
            int picNums = shapes.Count;
            Shape shape_B, shape_G, shape_R;
            shape_B = shapes[1];
            shape_G = shapes[2];
            shape_R = shapes[3];

            // Sizes are compared on the shapes as selected, before any rotated one is flattened.
            // For example, 200×100 beside 200×100 passes, while 200×101 stops the merge.
            if (shape_G.Width != shape_B.Width || shape_G.Height != shape_B.Height || shape_R.Width != shape_B.Width || shape_R.Height != shape_B.Height)
            {
                MessageBox.Show("所选图片不是分通道图片");
                return;
            }

            Bitmap bmp_B, bmp_G, bmp_R;
            int w, h;
            System.Drawing.Imaging.BitmapData bitmapData_B, bitmapData_G, bitmapData_R;

            //旋转
            if (shape_B.Rotation != 0.0)
            {
                // A rotated picture is flattened: the centre of its frame is kept, the shape is
                // copied and pasted back as a PNG picture, and the paste is moved so its centre
                // lands on the old centre. A 100×50 frame at left 10, top 20 has its centre at
                // (60, 45).
                float left = shape_B.Left + shape_B.Width / 2;
                float top = shape_B.Top + shape_B.Height / 2;
                shape_B.Copy();
                shape_B = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG,
                    MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                shape_B.Left = left - shape_B.Width / 2;
                shape_B.Top = top - shape_B.Height / 2;
                // The original is removed only after the paste is placed; from here shape_B names
                // the pasted copy, which the rest of the method uses.
                shapes[1].Delete();
            }
            // Each picture gets its own temp file name so the three bitmaps can be loaded side by
            // side.
            shape_B.Export(put_Path + "xshape_1.png", PpShapeFormat.ppShapeFormatPNG,
                0, 0, PpExportMode.ppRelativeToSlide);
            bmp_B = new Bitmap(put_Path + "xshape_1.png");
            // The loaded bitmap is replaced by pb.ResizeImage's result for shape_B's width and
            // height; the same target is passed for all three pictures so that their buffers can
            // line up pixel for pixel.
            bmp_B = pb.ResizeImage(bmp_B, shape_B.Width, shape_B.Height);

            if (shape_G.Rotation != 0.0)
            {
                float left = shape_G.Left + shape_G.Width / 2;
                float top = shape_G.Top + shape_G.Height / 2;
                shape_G.Copy();
                shape_G = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG,
                    MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                shape_G.Left = left - shape_G.Width / 2;
                shape_G.Top = top - shape_G.Height / 2;
                shapes[2].Delete();
            }
            shape_G.Export(put_Path + "xshape_2.png", PpShapeFormat.ppShapeFormatPNG,
                0, 0, PpExportMode.ppRelativeToSlide);
            bmp_G = new Bitmap(put_Path + "xshape_2.png");
            // shape_B's size is passed here, not shape_G's, which matters when shape_G was
            // flattened and its frame changed.
            bmp_G = pb.ResizeImage(bmp_G, shape_B.Width, shape_B.Height);

            if (shape_R.Rotation != 0.0)
            {
                float left = shape_R.Left + shape_R.Width / 2;
                float top = shape_R.Top + shape_R.Height / 2;
                shape_R.Copy();
                shape_R = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG,
                    MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                shape_R.Left = left - shape_R.Width / 2;
                shape_R.Top = top - shape_R.Height / 2;
                shapes[3].Delete();
            }
            shape_R.Export(put_Path + "xshape_3.png", PpShapeFormat.ppShapeFormatPNG,
                0, 0, PpExportMode.ppRelativeToSlide);
            bmp_R = new Bitmap(put_Path + "xshape_3.png");
            bmp_R = pb.ResizeImage(bmp_R, shape_B.Width, shape_B.Height);

            // Every LockBits call uses bmp_B's width and height, so the green and red bitmaps must
            // be at least that large for their buffers to be read safely.
            w = bmp_B.Width;
            h = bmp_B.Height;
            bitmapData_B = bmp_B.LockBits(new Rectangle(0, 0, w, h),
                 System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            bitmapData_G = bmp_G.LockBits(new Rectangle(0, 0, w, h),
                 System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            bitmapData_R = bmp_R.LockBits(new Rectangle(0, 0, w, h),
                 System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // With 4-byte pixels each row already fills its 4-byte-aligned stride, so offset is
            // normally 0 and the three pointers walk all w×h pixels in memory order. The same
            // offset is applied to all three buffers, which relies on their strides being equal.
            int offset = bitmapData_B.Stride - w * 4;
            byte* ptr_B = (byte*)(IntPtr)bitmapData_B.Scan0;
            byte* ptr_G = (byte*)(IntPtr)bitmapData_G.Scan0;
            byte* ptr_R = (byte*)(IntPtr)bitmapData_R.Scan0;

            //混合颜色算法
            for (int x = 0; x < w; ++x)
            {
                for (int y = 0; y < h; y++)
                {
                    // The order of these writes matters: bmp_B's own blue byte must be copied into
                    // red before blue is overwritten with the third picture's value. Only byte 0
                    // of each source is read, which holds the level for a grey input. Example:
                    // sources 200, 100, 50 give red 200, green 100, blue 50.
                    ptr_B[2] = ptr_B[0];
                    ptr_B[1] = ptr_G[0];
                    ptr_B[0] = ptr_R[0];
                    // The three alphas are multiplied and scaled back to 0..255. For example, 255
                    // * 255 * 128 / 255 / 255 = 128. Any fully transparent input gives 0. The
                    // result goes into bmp_B, the picture that is saved.
                    ptr_B[3] = (byte)(ptr_B[3] * ptr_G[3] * ptr_R[3] / 255 / 255);
                    // Each step moves one 4-byte pixel in all three buffers at once, so the three
                    // stay in lockstep.
                    ptr_B += 4;
                    ptr_G += 4;
                    ptr_R += 4;
                }
                //指针针对数组，*4指的是一个像素
                ptr_B += offset;
                ptr_G += offset;
                ptr_R += offset;
            }

            // All three buffers are unlocked before saving so the edited pixels are written back;
            // only bmp_B holds the merged result, while the other two were only read.
            bmp_B.UnlockBits(bitmapData_B);
            bmp_G.UnlockBits(bitmapData_G);
            bmp_R.UnlockBits(bitmapData_R);

            // The merged bitmap overwrites the first temp file. It is embedded, not linked,
            // immediately to the right of shape_B with shape_B's size, so the source pictures stay
            // where they were.
            bmp_B.Save(put_Path + "xshape_1.png");
            slide.Shapes.AddPicture(put_Path + "xshape_1.png", MsoTriState.msoFalse, MsoTriState.msoTrue,
                shape_B.Left + shape_B.Width, shape_B.Top, shape_B.Width, shape_B.Height);
            bmp_B.Dispose();
            bmp_G.Dispose();
            bmp_R.Dispose();

            // The files are deleted only after the bitmaps loaded from them are disposed.
            System.IO.File.Delete(put_Path + "xshape_1.png");
            System.IO.File.Delete(put_Path + "xshape_2.png");
            System.IO.File.Delete(put_Path + "xshape_3.png");
        }

        /// <summary>
        /// Splits the first selected shape into three greyscale pictures, one per colour channel,
        /// stacked to the right of the shape.
        /// </summary>
        public unsafe void Button117_Click(object sender, RibbonControlEventArgs e)
        {
            Selection sel = app.ActiveWindow.Selection;
            Slide slide = app.ActiveWindow.View.Slide;
            string put_Path = System.IO.Path.GetTempPath();
            // Only an empty selection is refused; when several shapes are selected, only the first
            // is used.
            if (sel.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请先选中一张图片");
                return;
            }
            #region
            Shape shape_o = sel.ShapeRange[1];
            // Copying and pasting as a PNG turns any shape into a picture whose pixels can be
            // exported; the pasted copy pic is deleted at the end.
            shape_o.Copy();
            Shape pic = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG,
                MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
            pic.Export(put_Path + "xshape.png", PpShapeFormat.ppShapeFormatPNG,
                0, 0, PpExportMode.ppRelativeToSlide);
            Bitmap bmp = new Bitmap(put_Path + "xshape.png");
            int w = bmp.Width;
            int h = bmp.Height;
            // Each pass starts from a fresh copy of the loaded bitmap, so earlier passes don't
            // affect later ones. Pass 1 spreads the red byte (index 2), pass 2 the green byte
            // (index 1) and pass 3 the blue byte (index 0) over all three colour bytes, and alpha
            // is kept. A pixel with B=10, G=20, R=30 becomes 30,30,30, then 20,20,20, then
            // 10,10,10.
            for (int num = 1; num <= 3; num++)
            {
                // LockBits below presents the copy as 32bpp ARGB, which is the byte layout the
                // indexes rely on.
                Bitmap newBitmap = new Bitmap(bmp, w, h);
                System.Drawing.Imaging.BitmapData bitmapData = newBitmap.LockBits(new Rectangle(0, 0, w, h),
                     System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                byte* ptr = (byte*)(IntPtr)bitmapData.Scan0;
                int offset = bitmapData.Stride - w * 4;
                for (int i = 0; i < w; ++i)
                {
                    for (int j = 0; j < h; j++)
                    {
                        if (num == 1)
                        {
                            ptr[0] = ptr[2];
                            ptr[1] = ptr[2];
                            ptr[2] = ptr[2];
                            ptr[3] = ptr[3];
                        }
                        else if (num == 2)
                        {
                            ptr[0] = ptr[1];
                            ptr[1] = ptr[1];
                            ptr[2] = ptr[1];
                            ptr[3] = ptr[3];
                        }
                        else if (num == 3)
                        {
                            ptr[0] = ptr[0];
                            ptr[1] = ptr[0];
                            ptr[2] = ptr[0];
                            ptr[3] = ptr[3];
                        }
                        ptr += 4;
                    }
                    ptr += offset;
                }
                newBitmap.UnlockBits(bitmapData);
                // The single output file is overwritten on every pass. AddPicture embeds it
                // without linking, so the pictures already added don't depend on the file.
                newBitmap.Save(put_Path + "xshape1.png");
                // The top works out to shape_o.Top + (num - 1) × shape_o.Height. With top 50 and
                // height 100, the three pictures land at 50, 150 and 250, their left edge on the
                // source's right edge, and each takes the pasted copy's size.
                slide.Shapes.AddPicture(put_Path + "xshape1.png", MsoTriState.msoFalse, MsoTriState.msoTrue,
                    shape_o.Left + shape_o.Width, shape_o.Top + shape_o.Height / 2 + (2 * num - 3) * shape_o.Height / 2,
                    pic.Width, pic.Height);
                newBitmap.Dispose();
            }
            bmp.Dispose();
            System.IO.File.Delete(put_Path + "xshape.png");
            System.IO.File.Delete(put_Path + "xshape1.png");
            // The temporary pasted copy is removed last, after its size has been used for every
            // output.
            pic.Delete();
            #endregion
        }

        /// <summary>
        /// Blends each selected picture after the first with the first picture where they overlap,
        /// and replaces each of those pictures on the slide with its blended result; the first
        /// picture's pixels are only read.
        /// </summary>
        public unsafe void Button119_Click(object sender, RibbonControlEventArgs e)
        {
            Selection sel = app.ActiveWindow.Selection;
            Slide slide = app.ActiveWindow.View.Slide;
            string put_Path = System.IO.Path.GetTempPath();

            // Slide selections are refused before ShapeRange is read; fewer than two shapes leaves
            // nothing to blend.
            if (sel.Type == PpSelectionType.ppSelectionNone || sel.Type == PpSelectionType.ppSelectionSlides || sel.ShapeRange.Count < 2)
            {
                MessageBox.Show("至少选择两张图片");
                return;
            }
            ShapeRange shapes = sel.ShapeRange;
            int picNums = shapes.Count;
            Bitmap bmp = null;
            Shape shape = null;
            // left and top hold the base picture's centre and are needed only when the base is
            // rotated and flattened.
            float left = 0, top = 0;
            for (int k = 1; k <= picNums; k++)
            {
                //旋转
                if (k == 1)
                {
                    // The first shape is the base. Its bitmap bmp and the shape reference stay
                    // fixed across the loop and are handed to pb.ImageSize with every later
                    // picture.
                    shape = shapes[k];
                    if (shape.Rotation != 0.0)
                    {
                        left = shape.Left + shape.Width / 2;
                        top = shape.Top + shape.Height / 2;
                        // A rotated base is flattened like the others, but its original is not
                        // deleted here; the flattened copy is removed after the loop.
                        shape.Copy();
                        shape = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG,
                            MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                        shape.Left = left - shape.Width / 2;
                        shape.Top = top - shape.Height / 2;
                    }
                    shape.Export(put_Path + "xshape.png", PpShapeFormat.ppShapeFormatPNG,
                        0, 0, PpExportMode.ppRelativeToSlide);
                    bmp = new Bitmap(put_Path + "xshape.png");
                    bmp = pb.ResizeImage(bmp, shape.Width, shape.Height);
                }
                else
                {

                    Shape shape_1 = shapes[k];
                    // The centre is taken before any flattening, and the blended picture is later
                    // centred on it, so the result sits where the original top picture was.
                    float left_1 = shape_1.Left + shape_1.Width / 2;
                    float top_1 = shape_1.Top + shape_1.Height / 2;
                    if (shape_1.Rotation != 0.0)
                    {

                        shape_1.Copy();
                        shape_1 = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG,
                            MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
                        shape_1.Left = left_1 - shape_1.Width / 2;
                        shape_1.Top = top_1 - shape_1.Height / 2;
                        // The rotated original is deleted once its flattened copy is in place;
                        // shape_1 now names the copy.
                        shapes[k].Delete();
                    }
                    shape_1.Export(put_Path + "xshape_1.png", PpShapeFormat.ppShapeFormatPNG,
                        0, 0, PpExportMode.ppRelativeToSlide);
                    Bitmap bmp_1 = new Bitmap(put_Path + "xshape_1.png");
                    bmp_1 = pb.ResizeImage(bmp_1, shape_1.Width, shape_1.Height);


                    // The six numbers returned are used below as the common width and height, then
                    // a column and row start in bmp, then a column and row start in bmp_1.
                    int[] xx = pb.ImageSize(shape, shape_1, bmp, bmp_1);
                    // When xx[0] is -1 this picture is skipped: its bitmap and temp file are freed
                    // and shape_1 stays on the slide. The message appears only when exactly two
                    // pictures were selected. Nothing is locked yet, so there is nothing to
                    // unlock.
                    if (xx[0] == -1)
                    {
                        if (picNums < 3)
                        {
                            MessageBox.Show("两张照片没有重合部分");
                        }
                        bmp_1.Dispose();
                        System.IO.File.Delete(put_Path + "xshape_1.png");
                        continue;
                    }
                    int w = xx[0];
                    int h = xx[1];
                    int i_1 = xx[2];
                    int j_1 = xx[3];
                    int i_2 = xx[4];
                    int j_2 = xx[5];

                    // PicMix chooses where results are written: 1 writes into a new bitmap of
                    // bmp_1's size, and any other value writes over bmp_1 itself.
                    int picMix = Properties.Settings.Default.PicMix;

                    // bmp is locked again for each later picture and unlocked in both branches
                    // before the next pass, because a bitmap can't be locked twice at once.
                    System.Drawing.Imaging.BitmapData bitmapData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height),
                         System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    System.Drawing.Imaging.BitmapData bitmapData_1 = bmp_1.LockBits(new Rectangle(0, 0, bmp_1.Width, bmp_1.Height),
                         System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    if (picMix == 1)
                    {
                        // bmp_3 has bmp_1's size, so the same i_2, j_2 starts address it. Pixels
                        // outside the overlap, or where either alpha is 0, are never written and
                        // keep bmp_3's initial contents.
                        Bitmap bmp_3 = new Bitmap(bmp_1.Width, bmp_1.Height);
                        System.Drawing.Imaging.BitmapData bitmapData_3 = bmp_3.LockBits(new Rectangle(0, 0, bmp_3.Width, bmp_3.Height),
                             System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                        byte* ptr = (byte*)(IntPtr)bitmapData.Scan0;
                        // ptr1, ptr1_1 and ptr1_3 keep the buffer starts, and the working pointers
                        // are recomputed from them for each pixel.
                        byte* ptr1 = (byte*)(IntPtr)bitmapData.Scan0;
                        byte* ptr_1 = (byte*)(IntPtr)bitmapData_1.Scan0;
                        byte* ptr1_1 = (byte*)(IntPtr)bitmapData_1.Scan0;
                        byte* ptr_3 = (byte*)(IntPtr)bitmapData_3.Scan0;
                        byte* ptr1_3 = (byte*)(IntPtr)bitmapData_3.Scan0;
                        // Stride*2 - Width*4 equals Stride when rows have no padding, as with
                        // 4-byte pixels, so it acts as the byte step between rows. A
                        // 100-pixel-wide bitmap has stride 400 and offset 800 - 400 = 400.
                        int offset = bitmapData.Stride * 2 - bmp.Width * 4;
                        int offset_1 = bitmapData_1.Stride * 2 - bmp_1.Width * 4;
                        int offset_3 = bitmapData_3.Stride * 2 - bmp_3.Width * 4;
                        for (int i = 0; i < w; ++i)
                        {
                            for (int j = 0; j < h; j++)
                            {
                                // Because each pointer is rebuilt from its start, i counts columns
                                // and j counts rows inside the overlap, each shifted by that
                                // bitmap's start column and row.
                                ptr = ptr1 + (i + i_1) * 4 + (j + j_1) * offset;
                                ptr_1 = ptr1_1 + (i + i_2) * 4 + (j + j_2) * offset_1;
                                ptr_3 = ptr1_3 + (i + i_2) * 4 + (j + j_2) * offset_3;

                                int alpha_1 = ptr[3];
                                int alpha_2 = ptr_1[3];
                                //基于透明度混合
                                if (alpha_1 != 0 && alpha_2 != 0)
                                {
                                    int a;
                                    // This is a vivid light blend per channel, with the base value
                                    // from bmp and the blend value from bmp_1. A blend value up to
                                    // 128 darkens with a colour-burn term and one above 128
                                    // brightens with a colour-dodge term. 0 and 255 are taken
                                    // directly, which also keeps both divisors non-zero, and
                                    // integer division truncates toward zero before the clamp.
                                    if (ptr_1[0] <= 128)
                                    {
                                        if (ptr_1[0] == 0)
                                        {
                                            a = ptr_1[0];
                                        }
                                        else
                                        {
                                            // Base 100 with blend 64: 100 - 155 × 127 / 128 = 100
                                            // - 153 = -53, which the clamp turns into 0.
                                            a = ptr[0] - (255 - ptr[0]) * (255 - 2 * ptr_1[0]) / (2 * ptr_1[0]);
                                        }
                                    }
                                    else
                                    {
                                        if (ptr_1[0] == 255)
                                        {
                                            a = ptr_1[0];
                                        }
                                        else
                                        {
                                            // Base 100 with blend 200: 100 + 100 × 145 / 110 = 100
                                            // + 131 = 231.
                                            a = ptr[0] + ptr[0] * (2 * ptr_1[0] - 255) / (2 * (255 - ptr_1[0]));
                                        }
                                    }
                                    // The clamp keeps the result in byte range; the burn term can
                                    // fall far below 0 and the dodge term can rise far above 255.
                                    if (a < 0)
                                    {
                                        a = 0;
                                    }
                                    else if (a > 255)
                                    {
                                        a = 255;
                                    }
                                    ptr_3[0] = (byte)a;

                                    //G表示绿通道；
                                    int b;
                                    // Green and red repeat the same steps on bytes 1 and 2.
                                    if (ptr_1[1] <= 128)
                                    {
                                        if (ptr_1[1] == 0)
                                        {
                                            b = ptr_1[1];
                                        }
                                        else
                                        {
                                            b = ptr[1] - (255 - ptr[1]) * (255 - 2 * ptr_1[1]) / (2 * ptr_1[1]);
                                        }
                                    }
                                    else
                                    {
                                        if (ptr_1[1] == 255)
                                        {
                                            b = ptr_1[1];
                                        }
                                        else
                                        {
                                            b = ptr[1] + ptr[1] * (2 * ptr_1[1] - 255) / (2 * (255 - ptr_1[1]));
                                        }
                                    }
                                    if (b < 0)
                                    {
                                        b = 0;
                                    }
                                    else if (b > 255)
                                    {
                                        b = 255;
                                    }
                                    ptr_3[1] = (byte)b;

                                    //R表示红通道；
                                    int c;
                                    if (ptr_1[2] <= 128)
                                    {
                                        if (ptr_1[2] == 0)
                                        {
                                            c = ptr_1[2];
                                        }
                                        else
                                        {
                                            c = ptr[2] - (255 - ptr[2]) * (255 - 2 * ptr_1[2]) / (2 * ptr_1[2]);
                                        }
                                    }
                                    else
                                    {
                                        if (ptr_1[2] == 255)
                                        {
                                            c = ptr_1[2];
                                        }
                                        else
                                        {
                                            c = ptr[2] + ptr[2] * (2 * ptr_1[2] - 255) / (2 * (255 - ptr_1[2]));
                                        }
                                    }
                                    if (c < 0)
                                    {
                                        c = 0;
                                    }
                                    else if (c > 255)
                                    {
                                        c = 255;
                                    }
                                    ptr_3[2] = (byte)c;
                                    // Output alpha is the product of both alphas scaled back to
                                    // 0..255, so 255 and 128 give 128; the colour values are not
                                    // weighted by alpha.
                                    ptr_3[3] = (byte)(alpha_2 * alpha_1 / 255);
                                }
                            }
                        }
                        bmp.UnlockBits(bitmapData);
                        bmp_1.UnlockBits(bitmapData_1);
                        bmp_3.UnlockBits(bitmapData_3);
                        bmp_3.Save(put_Path + "xshape2.png");
                        // The blended picture takes shape_1's current size and is centred on the
                        // top picture's original centre.
                        slide.Shapes.AddPicture(put_Path + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue,
                            left_1 - shape_1.Width / 2, top_1 - shape_1.Height / 2, shape_1.Width, shape_1.Height);
                        bmp_3.Dispose();
                    }
                    else
                    {
                        // This branch writes straight into bmp_1. Each channel reads and writes
                        // only its own byte, and alpha_2 is captured before ptr_1[3] is
                        // overwritten, so an earlier write doesn't change a later channel of the
                        // same pixel. bmp is only read, so every later picture blends against the
                        // same base.
                        byte* ptr = (byte*)(IntPtr)bitmapData.Scan0;
                        byte* ptr1 = (byte*)(IntPtr)bitmapData.Scan0;
                        byte* ptr_1 = (byte*)(IntPtr)bitmapData_1.Scan0;
                        byte* ptr1_1 = (byte*)(IntPtr)bitmapData_1.Scan0;
                        int offset = bitmapData.Stride * 2 - bmp.Width * 4;
                        int offset_1 = bitmapData_1.Stride * 2 - bmp_1.Width * 4;
                        for (int i = 0; i < w; ++i)
                        {
                            for (int j = 0; j < h; j++)
                            {
                                ptr = ptr1 + (i + i_1) * 4 + (j + j_1) * offset;
                                ptr_1 = ptr1_1 + (i + i_2) * 4 + (j + j_2) * offset_1;
                                int alpha_1 = ptr[3];
                                int alpha_2 = ptr_1[3];
                                //基于透明度混合
                                if (alpha_1 != 0 && alpha_2 != 0)
                                {
                                    int a;
                                    if (ptr_1[0] <= 128)
                                    {
                                        if (ptr_1[0] == 0)
                                        {
                                            a = ptr_1[0];
                                        }
                                        else
                                        {
                                            a = ptr[0] - (255 - ptr[0]) * (255 - 2 * ptr_1[0]) / (2 * ptr_1[0]);
                                        }
                                    }
                                    else
                                    {
                                        if (ptr_1[0] == 255)
                                        {
                                            a = ptr_1[0];
                                        }
                                        else
                                        {
                                            a = ptr[0] + ptr[0] * (2 * ptr_1[0] - 255) / (2 * (255 - ptr_1[0]));
                                        }
                                    }
                                    if (a < 0)
                                    {
                                        a = 0;
                                    }
                                    else if (a > 255)
                                    {
                                        a = 255;
                                    }
                                    ptr_1[0] = (byte)a;

                                    //G表示绿通道；
                                    int b;
                                    if (ptr_1[1] <= 128)
                                    {
                                        if (ptr_1[1] == 0)
                                        {
                                            b = ptr_1[1];
                                        }
                                        else
                                        {
                                            b = ptr[1] - (255 - ptr[1]) * (255 - 2 * ptr_1[1]) / (2 * ptr_1[1]);
                                        }
                                    }
                                    else
                                    {
                                        if (ptr_1[1] == 255)
                                        {
                                            b = ptr_1[1];
                                        }
                                        else
                                        {
                                            b = ptr[1] + ptr[1] * (2 * ptr_1[1] - 255) / (2 * (255 - ptr_1[1]));
                                        }
                                    }
                                    if (b < 0)
                                    {
                                        b = 0;
                                    }
                                    else if (b > 255)
                                    {
                                        b = 255;
                                    }
                                    ptr_1[1] = (byte)b;

                                    //R表示红通道；
                                    int c;
                                    if (ptr_1[2] <= 128)
                                    {
                                        if (ptr_1[2] == 0)
                                        {
                                            c = ptr_1[2];
                                        }
                                        else
                                        {
                                            c = ptr[2] - (255 - ptr[2]) * (255 - 2 * ptr_1[2]) / (2 * ptr_1[2]);
                                        }
                                    }
                                    else
                                    {
                                        if (ptr_1[2] == 255)
                                        {
                                            c = ptr_1[2];
                                        }
                                        else
                                        {
                                            c = ptr[2] + ptr[2] * (2 * ptr_1[2] - 255) / (2 * (255 - ptr_1[2]));
                                        }
                                    }
                                    if (c < 0)
                                    {
                                        c = 0;
                                    }
                                    else if (c > 255)
                                    {
                                        c = 255;
                                    }
                                    ptr_1[2] = (byte)c;

                                    //A通道
                                    ptr_1[3] = (byte)(alpha_2 * alpha_1 / 255);
                                }
                            }
                        }
                        bmp.UnlockBits(bitmapData);
                        bmp_1.UnlockBits(bitmapData_1);
                        // The saved bitmap is bmp_1, so in this mode pixels outside the overlap
                        // keep the top picture's own colours.
                        bmp_1.Save(put_Path + "xshape2.png");
                        slide.Shapes.AddPicture(put_Path + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue,
                        left_1 - shape_1.Width / 2, top_1 - shape_1.Height / 2, shape_1.Width, shape_1.Height);


                    }

                    bmp_1.Dispose();
                    System.IO.File.Delete(put_Path + "xshape_1.png");
                    System.IO.File.Delete(put_Path + "xshape2.png");
                    // shape_1, either the top picture or its flattened copy, is deleted so the
                    // blended picture takes its place.
                    shape_1.Delete();
                }
            }
            // The base bitmap is freed only after every later picture has been blended against it.
            bmp.Dispose();
            System.IO.File.Delete(put_Path + "xshape.png");
            // The flattened copy of a rotated base picture is removed; the original stays.
            if (shapes[1].Rotation != 0.0) shape.Delete();
        }
        #endregion

    }

}
