/*
 * Inverts the colours of selected pictures, or blends a first selected picture into each of the
 * others, by working on pixel data rather than through PowerPoint effects. Each handler exports a
 * shape to a fixed-name PNG in the temp folder and loads it as a Bitmap. It locks the bits as
 * 32-bit ARGB and rewrites bytes through pointers, saves a second PNG and inserts that file as a
 * new picture. The temp files and the shape being processed are then deleted. The blend handlers
 * reuse one base bitmap for every later shape, and Settings.Default.PicMix decides whether the
 * result keeps only the overlap or the whole second picture.
 */
using System;
using System.Linq;
using System.IO;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using OneKeyTools10.Properties;
namespace OneKeyTools10
{
    public partial class Ribbon1
    {
        /// <summary>
        /// 图片功能函数
        /// </summary>
        #region Pic Fuck_2
        public void Button105_Click(object sender, RibbonControlEventArgs e)
        {
            // Inverts every selected shape by replacing it with a colour-inverted PNG picture of
            // it.
            Selection sela = app.ActiveWindow.Selection;
            Slide slidea = (Slide)app.ActiveWindow.View.Slide;
            // Temporary PNG files are written to the system's temporary folder.
            string prepath = System.IO.Path.GetTempPath();
            // Only an empty selection is caught here; any other selection type goes straight on to
            // read ShapeRange.
            if (sela.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请先选中一张图片");
                return;
            }
            else
            {
                ShapeRange xr = sela.ShapeRange;
                for (int i = 1; i <= xr.Count; i++)
                {
                    Shape xss = xr[i];
                    xss.Copy();
                    // PasteSpecial returns a ShapeRange and [1] is its only shape. This PNG copy
                    // is never exported; its Width and Height size the final picture, and it is
                    // deleted once that picture exists.
                    Shape xs = slidea.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, Microsoft.Office.Core.MsoTriState.msoFalse)[1];
                    xss.ScaleHeight(1, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoScaleFrom.msoScaleFromMiddle);
                    // The file name is fixed, so each pass overwrites the last. The export, load,
                    // save and delete must all finish before the next shape starts.
                    xss.Export(prepath  + "xshape.png", PpShapeFormat.ppShapeFormatPNG);
                    Bitmap sb1 = new Bitmap(prepath + "xshape.png");
                    int xw = sb1.Width; int xh = sb1.Height;
                    // Locking as Format32bppArgb gives four bytes per pixel whatever the PNG
                    // holds, which the +4 step and the 0–2 offsets depend on.
                    BitmapData sbd1 = sb1.LockBits(new Rectangle(0, 0, xw, xh), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    // With four bytes per pixel the stride is xw*4, so xline is 0. For example,
                    // width 150 gives stride 600 and 600 - 600 = 0. The two loops then walk xw*xh
                    // consecutive pixels, which is the whole buffer.
                    int xline = sbd1.Stride - xw * 4;
                    unsafe
                    {
                        byte* xptr1 = (byte*)(void*)sbd1.Scan0;
                        for (int xwi = 0; xwi < xw; xwi++)
                        {
                            // In memory order, bytes 0, 1 and 2 are blue, green and red. Each
                            // becomes 255 minus itself (200 → 55, 0 → 255), and alpha at byte 3 is
                            // left alone, so transparent areas stay transparent.
                            for (int xhi = 0; xhi < xh; xhi++)
                            {
                                *(xptr1 + 0) = (byte)(255 - *(xptr1 + 0));
                                *(xptr1 + 1) = (byte)(255 - *(xptr1 + 1));
                                *(xptr1 + 2) = (byte)(255 - *(xptr1 + 2));
                                xptr1 += 4;
                            }
                            xptr1 += xline;
                        }
                    }
                    // The result goes to a second file because sb1 still has xshape.png open.
                    sb1.UnlockBits(sbd1); sb1.Save(prepath + "xshape2.png");

                    // The new picture keeps the original's left edge and is centred vertically on
                    // it. For example, Top 100, Height 200 and a pasted height of 240 give 100 +
                    // 100 - 120 = 80.
                    Shape sdss = slidea.Shapes.AddPicture(prepath + "xshape2.png", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, xss.Left, xss.Top + xss.Height / 2 - xs.Height / 2, xs.Width, xs.Height);
                    // sb1 is disposed before File.Delete because a Bitmap built from a file keeps
                    // that file locked.
                    xs.Delete(); sb1.Dispose(); File.Delete(prepath + "xshape.png"); File.Delete(prepath + "xshape2.png");
                    xss.Delete();
                    // msoTrue replaces the current selection, so after the loop only the last new
                    // picture is selected.
                    sdss.Select(Microsoft.Office.Core.MsoTriState.msoTrue);
                }
            }
        }
        /// <summary>
        /// Burns the first selected shape into each later one: where both are visible, each channel
        /// becomes the sum minus 255, floored at 0. Each later shape is replaced by the result; the
        /// first is kept.
        /// </summary>
        public void Button106_Click(object sender, RibbonControlEventArgs e)
        {
            Selection sela = app.ActiveWindow.Selection;
            Slide slidea = (Slide)app.ActiveWindow.View.Slide;
            string prepath = System.IO.Path.GetTempPath();
            // Slide selections are rejected before ShapeRange is read, and fewer than two shapes
            // stops here.
            if (sela.Type == PpSelectionType.ppSelectionNone || sela.Type == PpSelectionType.ppSelectionSlides || sela.ShapeRange.Count < 2)
            {
                MessageBox.Show("至少选择两张图片");
                return;
            }
            else
            {
                ShapeRange xr = sela.ShapeRange;
                int w = xr.Count;
                Bitmap sb1 = null;
                Shape Pic1 = null;
                // zuoguo and youguo hold the base shape's centre and are only filled when it is
                // rotated.
                float zuoguo = 0;
                float youguo = 0;
                for (int i = 1; i <= w; i++)
                {
                    // The first pass builds the base bitmap sb1 once. Every later shape is blended
                    // against that same bitmap.
                    if (i == 1)
                    {
                        Pic1 = xr[i];
                        // A rotated base is replaced for processing by a PNG paste copy, moved so
                        // its centre matches the original's centre. For example, Left 100 and
                        // Width 200 give a centre x of 200.
                        if (Pic1.Rotation != 0)
                        {
                            zuoguo = Pic1.Left + Pic1.Width / 2;
                            youguo = Pic1.Top + Pic1.Height / 2;
                            Pic1.Copy();
                            Pic1 = slidea.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, Microsoft.Office.Core.MsoTriState.msoFalse)[1];
                            Pic1.Left = zuoguo - Pic1.Width / 2;
                            Pic1.Top = youguo - Pic1.Height / 2;
                        }
                        Pic1.Export(prepath  + "xshape.png", PpShapeFormat.ppShapeFormatPNG);
                        sb1 = new Bitmap(prepath  + "xshape.png");
                        // From here on, sb1 is whatever pb.ResizeImage returns for the shape's
                        // Width and Height, and all pixel offsets refer to that bitmap.
                        sb1 = pb.ResizeImage(sb1, Pic1.Width, Pic1.Height);
                    }
                    else
                    {
                        Shape Pic2 = xr[i];
                        // The centre is taken before any replacement, so the result is placed
                        // around the original's centre even when a paste copy differs in size.
                        float zuoguo2 = Pic2.Left + Pic2.Width / 2;
                        float youguo2 = Pic2.Top + Pic2.Height / 2;
                        if (Pic2.Rotation != 0)
                        {
                            Pic2.Copy();
                            Pic2 = slidea.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, Microsoft.Office.Core.MsoTriState.msoFalse)[1];
                            Pic2.Left = zuoguo2 - Pic2.Width / 2;
                            Pic2.Top = youguo2 - Pic2.Height / 2;
                            // The rotated original is deleted at once; Pic2 now refers to the
                            // paste copy, which is deleted at the end of the pass.
                            xr[i].Delete();
                        }
                        Pic2.Export(prepath + "xshape_1.png", PpShapeFormat.ppShapeFormatPNG);
                        Bitmap sb2 = new Bitmap(prepath + "xshape_1.png");
                        sb2 = pb.ResizeImage(sb2, Pic2.Width, Pic2.Height);

                        // As the loops use it, picsize[0] and [1] are the counts across and down,
                        // [2] and [3] are the start column and row in sb1, and [4] and [5] are the
                        // start column and row in sb2. A -1 in [0] marks pictures that do not
                        // overlap.
                        int[] picsize = pb.ImageSize(Pic1, Pic2, sb1, sb2);
                        if (picsize[0] == -1)
                        {
                            // The message appears only when exactly two shapes are selected. With
                            // more, a non-overlapping shape is skipped silently and Pic2 is not
                            // deleted.
                            if (w < 3)
                            {
                                MessageBox.Show("两张照片没有重合部分");
                            }
                            sb2.Dispose(); File.Delete(prepath + "xshape_1.png");
                            continue;
                        }
                        int sx = picsize[0]; int sy = picsize[1]; int sx1 = picsize[2]; int sy1 = picsize[3]; int sx2 = picsize[4]; int sy2 = picsize[5];
                        // A PicMix of 1 writes into a fresh bitmap, so only the blended overlap
                        // appears. Any other value edits sb2 in place, keeping the rest of the
                        // second picture.
                        int mixmode = Settings.Default.PicMix;
                        BitmapData sbd1 = sb1.LockBits(new Rectangle(0, 0, sb1.Width, sb1.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        BitmapData sbd2 = sb2.LockBits(new Rectangle(0, 0, sb2.Width, sb2.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        if (mixmode == 1)
                        {
                            // A new Bitmap starts fully transparent. Pixels outside the overlap,
                            // or skipped for zero alpha, stay invisible in the result.
                            Bitmap sb3 = new Bitmap(sb2.Width, sb2.Height);
                            BitmapData sbd3 = sb3.LockBits(new Rectangle(0, 0, sb3.Width, sb3.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            unsafe
                            {
                                byte* ptr1 = (byte*)sbd1.Scan0;
                                byte* ptr12 = (byte*)sbd1.Scan0;
                                byte* ptr2 = (byte*)sbd2.Scan0;
                                byte* ptr22 = (byte*)sbd2.Scan0;
                                byte* ptr3 = (byte*)sbd3.Scan0;
                                byte* ptr32 = (byte*)sbd3.Scan0;
                                // Stride*2 - Width*4 equals Stride when the stride is Width*4, so
                                // each step of hi moves one row. For example, width 100 gives 800
                                // - 400 = 400.
                                int line1 = sbd1.Stride * 2 - sb1.Width * 4;
                                int line2 = sbd2.Stride * 2 - sb2.Width * 4;
                                int line3 = sbd3.Stride * 2 - sb3.Width * 4;
                                for (int wi = 0; wi < sx; wi++)
                                {
                                    for (int hi = 0; hi < sy; hi++)
                                    {
                                        // Each pointer is recomputed from the buffer start. For
                                        // example, sx1 = 10, sy1 = 5 and width 100 at wi = hi = 0
                                        // give 40 + 5*400 = 2040 bytes.
                                        ptr1 = ptr12 + (wi + sx1) * 4 + (hi + sy1) * line1;
                                        ptr2 = ptr22 + (wi + sx2) * 4 + (hi + sy2) * line2;
                                        ptr3 = ptr32 + (wi + sx2) * 4 + (hi + sy2) * line3;
                                        int alpha1 = ptr1[3];
                                        int alpha2 = ptr2[3];
                                        // A pixel that is fully transparent in either picture is
                                        // left unwritten.
                                        if (alpha2 != 0 && alpha1 != 0)
                                        {
                                            int r, g, b;
                                            // For example, 200 + 180 - 255 = 125, while 100 + 120
                                            // - 255 = -35 is clamped to 0. The clamp keeps the
                                            // byte cast from wrapping.
                                            r = *ptr1 + *ptr2 - 255;
                                            *ptr3 = (byte)(r < 0 ? 0 : r);
                                            g = ptr1[1] + ptr2[1] - 255;
                                            ptr3[1] = (byte)(g < 0 ? 0 : g);
                                            b = ptr1[2] + ptr2[2] - 255;
                                            ptr3[2] = (byte)(b < 0 ? 0 : b);
                                            // The alphas multiply, so 255 and 128 give 128, and
                                            // 128 and 128 give 64.
                                            ptr3[3] = (byte)(alpha2 * alpha1 / 255);
                                        }
                                    }
                                }
                            }
                            // All three buffers are unlocked before sb3 is saved and before sb1 is
                            // locked again on the next pass.
                            sb1.UnlockBits(sbd1); sb2.UnlockBits(sbd2); sb3.UnlockBits(sbd3);
                            sb3.Save(prepath + "xshape2.png");
                            // The result takes Pic2's centre and size, so it lands where the
                            // second picture was.
                            slidea.Shapes.AddPicture(prepath + "xshape2.png", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, zuoguo2 - Pic2.Width / 2, youguo2 - Pic2.Height / 2, Pic2.Width, Pic2.Height);
                            sb3.Dispose();
                        }
                        else
                        {
                            unsafe
                            {
                                byte* ptr1 = (byte*)sbd1.Scan0;
                                byte* ptr12 = (byte*)sbd1.Scan0;
                                byte* ptr2 = (byte*)sbd2.Scan0;
                                byte* ptr22 = (byte*)sbd2.Scan0;
                                int line1 = sbd1.Stride * 2 - sb1.Width * 4;
                                int line2 = sbd2.Stride * 2 - sb2.Width * 4;
                                for (int wi = 0; wi < sx; wi++)
                                {
                                    for (int hi = 0; hi < sy; hi++)
                                    {
                                        // This is the same addressing as the PicMix 1 branch, but
                                        // the result is written back into sb2 itself.
                                        ptr1 = ptr12 + (wi + sx1) * 4 + (hi + sy1) * line1;
                                        ptr2 = ptr22 + (wi + sx2) * 4 + (hi + sy2) * line2;
                                        int alpha1 = ptr1[3];
                                        int alpha2 = ptr2[3];
                                        if (alpha2 != 0 && alpha1 != 0)
                                        {
                                            int r, g, b;
                                            // Each channel of ptr2 is read before it is
                                            // overwritten, so later channels still see the
                                            // original values.
                                            r = *ptr1 + *ptr2 - 255;
                                            *ptr2 = (byte)(r < 0 ? 0 : r);
                                            g = ptr1[1] + ptr2[1] - 255;
                                            ptr2[1] = (byte)(g < 0 ? 0 : g);
                                            b = ptr1[2] + ptr2[2] - 255;
                                            ptr2[2] = (byte)(b < 0 ? 0 : b);
                                            ptr2[3] = (byte)(alpha2 * alpha1 / 255);
                                        }
                                    }
                                }
                            }
                            sb1.UnlockBits(sbd1); sb2.UnlockBits(sbd2);
                            // The edited sb2 is saved as the result, keeping the second picture's
                            // pixels outside the overlap.
                            sb2.Save(prepath + "xshape2.png");
                            slidea.Shapes.AddPicture(prepath + "xshape2.png", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, zuoguo2 - Pic2.Width / 2, youguo2 - Pic2.Height / 2, Pic2.Width, Pic2.Height);
                        }
                        // The temp files are removed after sb2 releases its own file; xshape.png
                        // stays, because sb1 is still needed.
                        sb2.Dispose(); File.Delete(prepath + "xshape_1.png"); File.Delete(prepath + "xshape2.png");
                        // Pic2 is either the untouched original or, for a rotated shape, the paste
                        // copy whose original is already gone.
                        Pic2.Delete();
                    }
                }
                // The base bitmap is released only after every later shape has been blended
                // against it.
                sb1.Dispose();
                File.Delete(prepath + "xshape.png");
                // The flattened copy of a rotated base picture is removed; the original stays.
                if (xr[1].Rotation != 0) Pic1.Delete();
            }
        }
        /// <summary>
        /// Adds the first selected shape into each later one: where both are visible, each channel
        /// becomes the sum, capped at 255. It follows the same steps and placement as the burn
        /// handler.
        /// </summary>
        public void Button107_Click(object sender, RibbonControlEventArgs e)
        {
            Selection sela = app.ActiveWindow.Selection;
            Slide slidea = (Slide)app.ActiveWindow.View.Slide;
            string prepath = System.IO.Path.GetTempPath();
            // Slide selections are rejected before ShapeRange is read, and fewer than two shapes
            // stops here.
            if (sela.Type == PpSelectionType.ppSelectionNone || sela.Type == PpSelectionType.ppSelectionSlides || sela.ShapeRange.Count < 2)
            {
                MessageBox.Show("至少选择两张图片");
                return;
            }
            else
            {
                ShapeRange xr = sela.ShapeRange;
                int w = xr.Count;
                Bitmap sb1 = null;
                Shape Pic1 = null;
                float zuoguo = 0;
                float youguo = 0;
                for (int i = 1; i <= w; i++)
                {
                    if (i == 1)
                    {
                        Pic1 = xr[i];
                        // A rotated base is swapped for a PNG paste copy centred on the original,
                        // which remains on the slide.
                        if (Pic1.Rotation != 0)
                        {
                            zuoguo = Pic1.Left + Pic1.Width / 2;
                            youguo = Pic1.Top + Pic1.Height / 2;
                            Pic1.Copy();
                            Pic1 = slidea.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, Microsoft.Office.Core.MsoTriState.msoFalse)[1];
                            Pic1.Left = zuoguo - Pic1.Width / 2;
                            Pic1.Top = youguo - Pic1.Height / 2;
                        }
                        Pic1.Export(prepath + "xshape.png", PpShapeFormat.ppShapeFormatPNG);
                        sb1 = new Bitmap(prepath + "xshape.png");
                        // sb1 is whatever pb.ResizeImage returns for the base shape's Width and
                        // Height, and it is reused for every later shape.
                        sb1 = pb.ResizeImage(sb1, Pic1.Width, Pic1.Height);
                    }
                    else
                    {
                        Shape Pic2 = xr[i];
                        float zuoguo2 = Pic2.Left + Pic2.Width / 2;
                        // The centre is captured before a possible replacement, so the result is
                        // placed around the original's centre.
                        float youguo2 = Pic2.Top + Pic2.Height / 2;
                        if (Pic2.Rotation != 0)
                        {
                            Pic2.Copy();
                            Pic2 = slidea.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, Microsoft.Office.Core.MsoTriState.msoFalse)[1];
                            Pic2.Left = zuoguo2 - Pic2.Width / 2;
                            Pic2.Top = youguo2 - Pic2.Height / 2;
                            // The rotated original is deleted right away; the paste copy stands in
                            // for it until the end of the pass.
                            xr[i].Delete();
                        }
                        Pic2.Export(prepath  + "xshape_1.png", PpShapeFormat.ppShapeFormatPNG);
                        Bitmap sb2 = new Bitmap(prepath  + "xshape_1.png");
                        sb2 = pb.ResizeImage(sb2, Pic2.Width, Pic2.Height);

                        int[] picsize = pb.ImageSize(Pic1, Pic2, sb1, sb2);
                        if (picsize[0] == -1)
                        {
                            // With more than two shapes, a non-overlapping one is skipped without
                            // a message and left on the slide.
                            if (w < 3)
                            {
                                MessageBox.Show("两张照片没有重合部分");
                            }
                            sb2.Dispose(); File.Delete(prepath + "xshape_1.png");
                            continue;
                        }
                        int sx = picsize[0]; int sy = picsize[1]; int sx1 = picsize[2]; int sy1 = picsize[3]; int sx2 = picsize[4]; int sy2 = picsize[5];
                        int mixmode = Settings.Default.PicMix;
                        BitmapData sbd1 = sb1.LockBits(new Rectangle(0, 0, sb1.Width, sb1.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        BitmapData sbd2 = sb2.LockBits(new Rectangle(0, 0, sb2.Width, sb2.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        // A PicMix of 1 keeps only the blended overlap on a transparent bitmap;
                        // any other value adds into sb2 itself.
                        if (mixmode == 1)
                        {
                            Bitmap sb3 = new Bitmap(sb2.Width, sb2.Height);
                            BitmapData sbd3 = sb3.LockBits(new Rectangle(0, 0, sb3.Width, sb3.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            unsafe
                            {
                                byte* ptr1 = (byte*)sbd1.Scan0;
                                byte* ptr12 = (byte*)sbd1.Scan0;
                                byte* ptr2 = (byte*)sbd2.Scan0;
                                byte* ptr22 = (byte*)sbd2.Scan0;
                                byte* ptr3 = (byte*)sbd3.Scan0;
                                byte* ptr32 = (byte*)sbd3.Scan0;
                                // Stride*2 - Width*4 reduces to one row's length for four-byte
                                // pixels. For example, width 50 gives 400 - 200 = 200.
                                int line1 = sbd1.Stride * 2 - sb1.Width * 4;
                                int line2 = sbd2.Stride * 2 - sb2.Width * 4;
                                int line3 = sbd3.Stride * 2 - sb3.Width * 4;
                                for (int wi = 0; wi < sx; wi++)
                                {
                                    for (int hi = 0; hi < sy; hi++)
                                    {
                                        // The offsets into sb1 and sb2 come from picsize, so the
                                        // same overlap pixel is read from both pictures.
                                        ptr1 = ptr12 + (wi + sx1) * 4 + (hi + sy1) * line1;
                                        ptr2 = ptr22 + (wi + sx2) * 4 + (hi + sy2) * line2;
                                        ptr3 = ptr32 + (wi + sx2) * 4 + (hi + sy2) * line3;
                                        int alpha1 = ptr1[3];
                                        int alpha2 = ptr2[3];
                                        if (alpha2 != 0 && alpha1 != 0)
                                        {
                                            int r, g, b;
                                            // For example, 100 + 120 = 220 stays, while 200 + 180
                                            // = 380 is capped at 255 so the byte cast cannot wrap.
                                            r = *ptr1 + *ptr2;
                                            *ptr3 = (byte)(r > 255 ? 255 : r);
                                            g = ptr1[1] + ptr2[1];
                                            ptr3[1] = (byte)(g > 255 ? 255 : g);
                                            b = ptr1[2] + ptr2[2];
                                            ptr3[2] = (byte)(b > 255 ? 255 : b);
                                            // The alpha product 255*128/255 = 128 means the result
                                            // is never more opaque than either input.
                                            ptr3[3] = (byte)(alpha2 * alpha1 / 255);
                                        }
                                    }
                                }
                            }
                            sb1.UnlockBits(sbd1); sb2.UnlockBits(sbd2); sb3.UnlockBits(sbd3);
                            sb3.Save(prepath  + "xshape2.png");
                            slidea.Shapes.AddPicture(prepath + "xshape2.png", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, zuoguo2 - Pic2.Width / 2, youguo2 - Pic2.Height / 2, Pic2.Width, Pic2.Height);
                            sb3.Dispose();
                        }
                        else
                        {
                            unsafe
                            {
                                byte* ptr1 = (byte*)sbd1.Scan0;
                                byte* ptr12 = (byte*)sbd1.Scan0;
                                byte* ptr2 = (byte*)sbd2.Scan0;
                                byte* ptr22 = (byte*)sbd2.Scan0;
                                int line1 = sbd1.Stride * 2 - sb1.Width * 4;
                                int line2 = sbd2.Stride * 2 - sb2.Width * 4;
                                for (int wi = 0; wi < sx; wi++)
                                {
                                    for (int hi = 0; hi < sy; hi++)
                                    {
                                        ptr1 = ptr12 + (wi + sx1) * 4 + (hi + sy1) * line1;
                                        ptr2 = ptr22 + (wi + sx2) * 4 + (hi + sy2) * line2;
                                        int alpha1 = ptr1[3];
                                        int alpha2 = ptr2[3];
                                        if (alpha2 != 0 && alpha1 != 0)
                                        {
                                            int r, g, b;
                                            // The in-place form reads each sb2 channel before
                                            // writing its sum back.
                                            r = *ptr1 + *ptr2;
                                            *ptr2 = (byte)(r > 255 ? 255 : r);
                                            g = ptr1[1] + ptr2[1];
                                            ptr2[1] = (byte)(g > 255 ? 255 : g);
                                            b = ptr1[2] + ptr2[2];
                                            ptr2[2] = (byte)(b > 255 ? 255 : b);
                                            ptr2[3] = (byte)(alpha2 * alpha1 / 255);
                                        }
                                    }
                                }
                            }
                            sb1.UnlockBits(sbd1); sb2.UnlockBits(sbd2);
                            sb2.Save(prepath  + "xshape2.png");
                            slidea.Shapes.AddPicture(prepath  + "xshape2.png", Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, zuoguo2 - Pic2.Width / 2, youguo2 - Pic2.Height / 2, Pic2.Width, Pic2.Height);
                        }
                        // sb2 is disposed before its source file is deleted, since a file-backed
                        // Bitmap keeps that file locked.
                        sb2.Dispose(); File.Delete(prepath + "xshape_1.png"); File.Delete(prepath + "xshape2.png");
                        Pic2.Delete();
                    }
                }
                sb1.Dispose();
                // xshape.png is deleted after sb1 has been disposed.
                File.Delete(prepath + "xshape.png");
                // The flattened copy of a rotated base picture is removed; the original stays.
                if (xr[1].Rotation != 0) Pic1.Delete();
            }
        }
        #endregion
    }
}
