/*
 * Three ribbon handlers blend the first selected picture into each later selected picture, pixel
 * by pixel, over the area where the two overlap on the slide. Each handler renders the shapes to
 * PNG files in the temporary folder and loads them as bitmaps scaled to the shapes' point sizes.
 * It then asks pb.ImageSize for the overlap size and its offsets in both bitmaps. The blended
 * result is saved to another temporary PNG and inserted as a new embedded picture centred where
 * the later shape was, and that shape is deleted; the first picture is only read and stays on the
 * slide. Properties.Settings.Default.PicMix chooses between writing only the blended overlap onto
 * a fresh bitmap and writing it into the later picture's own bitmap. The three handlers differ
 * only in how each colour channel is computed.
 */
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;

namespace OneKeyTools10 {
    public partial class Ribbon1 : Microsoft.Office.Tools.Ribbon.RibbonBase {
        /// <summary>
        /// Takes the first selected shape as the base and each later one as a target. For every
        /// colour channel of every overlapping pixel, the branch is chosen by the base value a: if
        /// a is 128 or less the result is a*b/128, otherwise 255-(255-a)*(255-b)/128, where b is
        /// the target value. Examples: a = 100, b = 200 gives 20000/128 = 156, and a = 200, b = 100
        /// gives 255 - 55*155/128 = 255 - 66 = 189. Both branches stay within 0 to 255, so no clamp
        /// follows.
        /// </summary>
        public unsafe void Button108_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e) {
            PowerPoint.Selection sele = app.ActiveWindow.Selection;
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            // GetTempPath returns a path ending in a directory separator, so the file names below
            // are appended to it directly.
            string path = System.IO.Path.GetTempPath();
            // The type tests come first, so ShapeRange is only read when the selection can hold
            // shapes. Fewer than two shapes shows a message and changes nothing on the slide.
            if (sele.Type == PowerPoint.PpSelectionType.ppSelectionNone || sele.Type == PowerPoint.PpSelectionType.ppSelectionSlides || sele.ShapeRange.Count < 2) {
                MessageBox.Show("至少选择两张图片");
            } else {
                PowerPoint.ShapeRange ss = sele.ShapeRange;
                int count = ss.Count;
                System.Drawing.Bitmap bmp_0 = null;
                PowerPoint.Shape s_0 = null;
                // x and y hold the base shape's centre, but only when it is rotated, so that its
                // pasted flat copy can be centred on the same point.
                float x = 0f, y = 0f;
                // ShapeRange indexes start at 1. Index 1 loads the base once, and every later
                // index is blended against that same base bitmap.
                for (int i = 1; i <= count; i++) {
                    if (i == 1) {
                        s_0 = ss[i];
                        // A rotated base is copied and pasted back as a PNG picture, and the code
                        // then moves that copy so its centre sits on the original's centre. Export
                        // and the pixel offsets below then work on that copy rather than on the
                        // rotated shape, and the rotated original is left on the slide.
                        if (s_0.Rotation != 0f) {
                            x = s_0.Left + s_0.Width / 2;
                            y = s_0.Top + s_0.Height / 2;
                            s_0.Copy();
                            s_0 = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                            s_0.Left = x - s_0.Width / 2;
                            s_0.Top = y - s_0.Height / 2;
                        }
                        // The export goes to a fixed file name in the temporary folder. The
                        // bitmap is then resized to the shape's size in points, so pixel offsets
                        // and slide positions use the same units.
                        s_0.Export(path + "xshape.png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                        bmp_0 = new System.Drawing.Bitmap(path + "xshape.png");
                        bmp_0 = pb.ResizeImage(bmp_0, s_0.Width, s_0.Height);
                    } else {
                        PowerPoint.Shape s_1 = ss[i];
                        // The target's centre is taken before any replacement, so the result
                        // picture is later centred on the original target even when a pasted copy
                        // with other bounds takes its place.
                        float x_1 = s_1.Left + s_1.Width / 2;
                        float y_1 = s_1.Top + s_1.Height / 2;
                        // For a rotated target, the pasted flat copy becomes s_1 and the rotated
                        // original is deleted at once. The copy itself is deleted only after a
                        // successful blend.
                        if (s_1.Rotation != 0f) {
                            s_1.Copy();
                            s_1 = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                            s_1.Left = x_1 - s_1.Width / 2;
                            s_1.Top = y_1 - s_1.Height / 2;
                            ss[i].Delete();
                        }
                        // Every target reuses the same temporary file name, and the file is
                        // deleted again before the next target is exported.
                        s_1.Export(path + "xshape_1.png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                        System.Drawing.Bitmap bmp_1 = new System.Drawing.Bitmap(path + "xshape_1.png");
                        bmp_1 = pb.ResizeImage(bmp_1, s_1.Width, s_1.Height);
                        // The slots of value are used below as follows: [0] and [1] are the number
                        // of columns and rows to visit. [2] and [3] are the starting column and
                        // row in the base bitmap, and [4] and [5] are the starting column and row
                        // in the target bitmap. A -1 in [0] skips the target.
                        int[] value = pb.ImageSize(s_0, s_1, bmp_0, bmp_1);
                        if (value[0] == -1) {
                            // The message shows only when exactly two shapes are selected. With
                            // three or more, a target without overlap is skipped silently and left
                            // on the slide as it is.
                            if (count < 3)
                                MessageBox.Show("两张照片没有重合部分");
                            bmp_1.Dispose();
                            System.IO.File.Delete(path + "xshape_1.png");
                        } else {
                            int select_width = value[0];
                            int select_height = value[1];
                            int X = value[2];
                            int tx = value[3];
                            int x0 = value[4];
                            int y0 = value[5];
                            // PicMix (settings default 1) picks the output. With 1, the blend goes
                            // into a fresh bitmap of the target's size, so only written overlap
                            // pixels carry the result. With any other value, the blend is written
                            // into the target bitmap itself, so the rest of the target keeps its
                            // own pixels.
                            int mix = Properties.Settings.Default.PicMix;
                            // Both locks request 32-bit ARGB, so each pixel is four bytes in
                            // memory, ordered blue, green, red, alpha; that is why index 0 is blue
                            // and index 3 is alpha below. The base is locked again for every
                            // target, so it must be unlocked at the end of each branch before the
                            // next target locks it.
                            System.Drawing.Imaging.BitmapData bmData1 = bmp_0.LockBits(new System.Drawing.Rectangle(0, 0, bmp_0.Width, bmp_0.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            System.Drawing.Imaging.BitmapData bmData2 = bmp_1.LockBits(new System.Drawing.Rectangle(0, 0, bmp_1.Width, bmp_1.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            if (mix == 1) {
                                // bl has the target's dimensions so that the target offsets x0 and
                                // y0 address the same pixel in both.
                                System.Drawing.Bitmap bl = new System.Drawing.Bitmap(bmp_1.Width, bmp_1.Height);
                                System.Drawing.Imaging.BitmapData bmDatal = bl.LockBits(new System.Drawing.Rectangle(0, 0, bl.Width, bl.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                byte* ptr1 = (byte*)bmData1.Scan0, pi1 = (byte*)bmData1.Scan0;
                                byte* ptr2 = (byte*)bmData2.Scan0, pi2 = (byte*)bmData2.Scan0;
                                byte* tem = (byte*)bmDatal.Scan0, temp = (byte*)bmDatal.Scan0;

                                // With four bytes per pixel a row needs no padding, so Stride
                                // equals Width * 4 and each delta works out to one row in bytes.
                                // For example, a 200-pixel-wide bitmap gives 800 * 2 - 800 = 800.
                                int delta1 = bmData1.Stride * 2 - bmp_0.Width * 4, delta2 = bmData2.Stride * 2 - bmp_1.Width * 4;
                                int deltal = bmDatal.Stride * 2 - bl.Width * 4;
                                // Columns form the outer loop and rows the inner one. Each pointer
                                // is recomputed from the scan start: ptr1 reads base pixel (xx +
                                // X, yy + tx), while ptr2 and tem address target pixel (xx + x0,
                                // yy + y0). For example, with X = 10 and tx = 5 the first base
                                // pixel read sits at byte 10*4 + 5*delta1.
                                for (int xx = 0; xx < select_width; xx++) {
                                    for (int yy = 0; yy < select_height; yy++) {
                                        ptr1 = pi1 + (xx + X) * 4 + (yy + tx) * delta1;
                                        ptr2 = pi2 + (xx + x0) * 4 + (yy + y0) * delta2;
                                        tem = temp + (xx + x0) * 4 + (yy + y0) * deltal;

                                        int alpha1 = ptr1[3], alpha2 = ptr2[3];

                                        // A pixel that is fully transparent in either picture is
                                        // skipped and keeps whatever the output bitmap already
                                        // holds there.
                                        if (alpha2 != 0 && alpha1 != 0) {
                                            int blue, green, red;
                                            if (ptr1[0] <= 128) {
                                                blue = ptr1[0] * ptr2[0] / 128;
                                            } else {
                                                blue = 255 - (255 - ptr1[0]) * (255 - ptr2[0]) / 128;
                                            }
                                            tem[0] = (byte)blue;

                                            if (ptr1[1] <= 128) {
                                                green = ptr1[1] * ptr2[1] / 128;
                                            } else {
                                                green = 255 - (255 - ptr1[1]) * (255 - ptr2[1]) / 128;
                                            }
                                            tem[1] = (byte)green;

                                            if (ptr1[2] <= 128) {
                                                red = ptr1[2] * ptr2[2] / 128;
                                            } else {
                                                red = 255 - (255 - ptr1[2]) * (255 - ptr2[2]) / 128;
                                            }
                                            tem[2] = (byte)red;
                                            // The result alpha is the product of both alphas
                                            // scaled back to 0-255. Alphas 255 and 128 give 128,
                                            // and 128 and 128 give 16384/255 = 64.
                                            tem[3] = (byte)(alpha2 * alpha1 / 255);
                                        }
                                    }
                                }
                                // UnlockBits commits the pointer writes and has to come before
                                // Save. The base bytes are only read, so bmp_0 stays unchanged for
                                // the next target.
                                bmp_0.UnlockBits(bmData1);
                                bmp_1.UnlockBits(bmData2);
                                bl.UnlockBits(bmDatal);
                                bl.Save(path + "xshape2.png");
                                // The picture is embedded rather than linked (link msoFalse, save
                                // msoTrue), so its temporary file can be deleted right after. It
                                // takes s_1's width and height and is centred on x_1, y_1.
                                slide.Shapes.AddPicture(path + "xshape2.png", Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, x_1 - s_1.Width / 2, y_1 - s_1.Height / 2, s_1.Width, s_1.Height);
                                bl.Dispose();
                            } else {
                                // In this branch the blend is written straight back into the
                                // target through ptr2. Each channel reads only its own target byte
                                // before replacing it, and alpha2 was read first, so the colours
                                // match what the mix == 1 branch would compute.
                                byte* ptr1 = (byte*)bmData1.Scan0, pi1 = (byte*)bmData1.Scan0;
                                byte* ptr2 = (byte*)bmData2.Scan0, pi2 = (byte*)bmData2.Scan0;

                                int delta1 = bmData1.Stride * 2 - bmp_0.Width * 4, delta2 = bmData2.Stride * 2 - bmp_1.Width * 4;
                                for (int xx = 0; xx < select_width; xx++) {
                                    for (int yy = 0; yy < select_height; yy++) {
                                        ptr1 = pi1 + (xx + X) * 4 + (yy + tx) * delta1;
                                        ptr2 = pi2 + (xx + x0) * 4 + (yy + y0) * delta2;
                                        int alpha1 = ptr1[3], alpha2 = ptr2[3];

                                        if (alpha2 != 0 && alpha1 != 0) {
                                            int blue, green, red;
                                            if (ptr1[0] <= 128) {
                                                blue = ptr1[0] * ptr2[0] / 128;
                                            } else {
                                                blue = 255 - (255 - ptr1[0]) * (255 - ptr2[0]) / 128;
                                            }
                                            ptr2[0] = (byte)blue;

                                            if (ptr1[1] <= 128) {
                                                green = ptr1[1] * ptr2[1] / 128;
                                            } else {
                                                green = 255 - (255 - ptr1[1]) * (255 - ptr2[1]) / 128;
                                            }
                                            ptr2[1] = (byte)green;

                                            if (ptr1[2] <= 128) {
                                                red = ptr1[2] * ptr2[2] / 128;
                                            } else {
                                                red = 255 - (255 - ptr1[2]) * (255 - ptr2[2]) / 128;
                                            }
                                            ptr2[2] = (byte)red;
                                            ptr2[3] = (byte)(alpha2 * alpha1 / 255);
                                        }
                                    }
                                }
                                bmp_0.UnlockBits(bmData1);
                                bmp_1.UnlockBits(bmData2);
                                // The whole target bitmap is saved here, including the pixels
                                // outside the overlap that kept their own values.
                                bmp_1.Save(path + "xshape2.png");
                                slide.Shapes.AddPicture(path + "xshape2.png", Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, x_1 - s_1.Width / 2, y_1 - s_1.Height / 2, s_1.Width, s_1.Height);
                            }
                            // Once the result is embedded, the temporary files are removed, and
                            // s_1 (the original target or its flat copy) is deleted so only the
                            // blended picture remains in its place.
                            bmp_1.Dispose();
                            System.IO.File.Delete(path + "xshape_1.png");
                            System.IO.File.Delete(path + "xshape2.png");
                            s_1.Delete();
                        }
                    }
                }
                // bmp_0 is disposed only after the loop because every target is blended against
                // it.
                bmp_0.Dispose();
                System.IO.File.Delete(path + "xshape.png");
                // The flattened copy of a rotated base picture is removed; the original stays.
                if (ss[1].Rotation != 0f) s_0.Delete();
            }
        }

        /// <summary>
        /// Follows the same flow as Button108_Click but computes each channel from the base value a
        /// and the target value b. If b is 128 or less, the result is a + (2b - 255) * (a -
        /// a*a/255) / 255 in integer arithmetic; otherwise it is a + (2b - 255) * (sqrt(a/255) -
        /// a/255) in doubles, truncated to int. For a = 200, b = 64: 40000/255 = 156 and 200 - 156
        /// = 44, then -127 * 44 / 255 = -21, giving 179. For a = 100, b = 200: sqrt(0.392) = 0.626,
        /// minus 0.392 leaves 0.234, and times 145 that is 33.9, giving 133.
        /// </summary>
        public unsafe void Button109_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e) {
            PowerPoint.Selection sele = app.ActiveWindow.Selection;
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            string path = System.IO.Path.GetTempPath();
            if (sele.Type == PowerPoint.PpSelectionType.ppSelectionNone || sele.Type == PowerPoint.PpSelectionType.ppSelectionSlides || sele.ShapeRange.Count < 2) {
                MessageBox.Show("至少选择两张图片");
            } else {
                PowerPoint.ShapeRange ss = sele.ShapeRange;
                int count = ss.Count;
                System.Drawing.Bitmap bmp_0 = null;
                PowerPoint.Shape s_0 = null;
                float x = 0f, y = 0f;
                for (int i = 1; i <= count; i++) {
                    if (i == 1) {
                        s_0 = ss[i];
                        if (s_0.Rotation != 0f) {
                            x = s_0.Left + s_0.Width / 2;
                            y = s_0.Top + s_0.Height / 2;
                            s_0.Copy();
                            s_0 = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                            s_0.Left = x - s_0.Width / 2;
                            s_0.Top = y - s_0.Height / 2;
                        }
                        s_0.Export(path + "xshape.png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                        bmp_0 = new System.Drawing.Bitmap(path + "xshape.png");
                        bmp_0 = pb.ResizeImage(bmp_0, s_0.Width, s_0.Height);
                    } else {
                        PowerPoint.Shape s_1 = ss[i];
                        float x_1 = s_1.Left + s_1.Width / 2;
                        float y_1 = s_1.Top + s_1.Height / 2;
                        if (s_1.Rotation != 0f) {
                            s_1.Copy();
                            s_1 = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                            s_1.Left = x_1 - s_1.Width / 2;
                            s_1.Top = y_1 - s_1.Height / 2;
                            ss[i].Delete();
                        }
                        s_1.Export(path + "xshape_1.png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                        System.Drawing.Bitmap bmp_1 = new System.Drawing.Bitmap(path + "xshape_1.png");
                        bmp_1 = pb.ResizeImage(bmp_1, s_1.Width, s_1.Height);
                        // The offsets are used exactly as in Button108_Click: [0] and [1] are the
                        // extent, [2] and [3] the base start, and [4] and [5] the target start.
                        int[] value = pb.ImageSize(s_0, s_1, bmp_0, bmp_1);
                        if (value[0] == -1) {
                            if (count < 3)
                                MessageBox.Show("两张照片没有重合部分");
                            bmp_1.Dispose();
                            System.IO.File.Delete(path + "xshape_1.png");
                        } else {
                            int select_width = value[0];
                            int select_height = value[1];
                            int X = value[2];
                            int tx = value[3];
                            int x0 = value[4];
                            int y0 = value[5];
                            // As in the other handlers, PicMix 1 blends onto a fresh bitmap, and
                            // any other value blends into the target bitmap.
                            int mix = Properties.Settings.Default.PicMix;
                            System.Drawing.Imaging.BitmapData bmData1 = bmp_0.LockBits(new System.Drawing.Rectangle(0, 0, bmp_0.Width, bmp_0.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            System.Drawing.Imaging.BitmapData bmData2 = bmp_1.LockBits(new System.Drawing.Rectangle(0, 0, bmp_1.Width, bmp_1.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            if (mix == 1) {
                                System.Drawing.Bitmap bl = new System.Drawing.Bitmap(bmp_1.Width, bmp_1.Height);
                                System.Drawing.Imaging.BitmapData bmDatal = bl.LockBits(new System.Drawing.Rectangle(0, 0, bl.Width, bl.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                                byte* ptr1 = (byte*)bmData1.Scan0, pi1 = (byte*)bmData1.Scan0;
                                byte* ptr2 = (byte*)bmData2.Scan0, pi2 = (byte*)bmData2.Scan0;
                                byte* tem = (byte*)bmDatal.Scan0, temp = (byte*)bmDatal.Scan0;

                                // Because 32-bit rows carry no padding, each delta equals one row
                                // in bytes, for example 800 for a 200-pixel width.
                                int delta1 = bmData1.Stride * 2 - bmp_0.Width * 4, delta2 = bmData2.Stride * 2 - bmp_1.Width * 4;
                                int deltal = bmDatal.Stride * 2 - bl.Width * 4;
                                // MinLight holds the square root of the base channel scaled to
                                // 0-1. It is set just before its only use, in the branch where the
                                // target value is above 128.
                                double MinLight;
                                for (int xx = 0; xx < select_width; xx++) {
                                    for (int yy = 0; yy < select_height; yy++) {
                                        ptr1 = pi1 + (xx + X) * 4 + (yy + tx) * delta1;
                                        ptr2 = pi2 + (xx + x0) * 4 + (yy + y0) * delta2;
                                        tem = temp + (xx + x0) * 4 + (yy + y0) * deltal;

                                        int alpha1 = ptr1[3], alpha2 = ptr2[3];

                                        if (alpha2 != 0 && alpha1 != 0) {
                                            int blue, green, red;
                                            // This branch truncates at every integer division. A
                                            // target value below 128 makes 2b - 255 negative and
                                            // darkens the base. Exactly 128 gives +1, which leaves
                                            // the base as it is after truncation: with a = 100,
                                            // 100 - 39 = 61 and 61 / 255 = 0.
                                            if (ptr2[0] <= 128) {
                                                blue = ptr1[0] + (2 * ptr2[0] - 255) * (ptr1[0] - ptr1[0] * ptr1[0] / 255) / 255;
                                            } else {
                                                // Here 2b - 255 is at least 1, and sqrt(a/255) is
                                                // never below a/255 on the range 0 to 1, so this
                                                // branch never lowers the base value.
                                                MinLight = System.Math.Sqrt(ptr1[0] * (1.0d / 255));
                                                blue = (int)(ptr1[0] + (2 * ptr2[0] - 255) * (MinLight - ptr1[0] / 255d));
                                            }
                                            // Only an upper cap is applied. The lowest possible
                                            // result, at b = 0, is a*a/255, which cannot be
                                            // negative.
                                            if (blue > 255)
                                                blue = 255;
                                            tem[0] = (byte)blue;

                                            if (ptr2[1] <= 128) {
                                                green = ptr1[1] + (2 * ptr2[1] - 255) * (ptr1[1] - ptr1[1] * ptr1[1] / 255) / 255;
                                            } else {
                                                MinLight = System.Math.Sqrt(ptr1[1] * (1.0d / 255));
                                                green = (int)(ptr1[1] + (2 * ptr2[1] - 255) * (MinLight - ptr1[1] / 255d));
                                            }
                                            if (green > 255)
                                                green = 255;
                                            tem[1] = (byte)green;

                                            if (ptr2[2] <= 128) {
                                                red = ptr1[2] + (2 * ptr2[2] - 255) * (ptr1[2] - ptr1[2] * ptr1[2] / 255) / 255;
                                            } else {
                                                MinLight = System.Math.Sqrt(ptr1[2] * (1.0d / 255));
                                                red = (int)(ptr1[2] + (2 * ptr2[2] - 255) * (MinLight - ptr1[2] / 255d));
                                            }
                                            if (red > 255)
                                                red = 255;
                                            tem[2] = (byte)red;
                                            // The alpha is the product of both alphas scaled back
                                            // to 0-255, the same as in the other handlers.
                                            tem[3] = (byte)(alpha2 * alpha1 / 255);
                                        }
                                    }
                                }
                                bmp_0.UnlockBits(bmData1);
                                bmp_1.UnlockBits(bmData2);
                                bl.UnlockBits(bmDatal);
                                // The bitmaps are unlocked before Save so that the pointer writes
                                // are in place when the file is written.
                                bl.Save(path + "xshape2.png");
                                slide.Shapes.AddPicture(path + "xshape2.png", Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, x_1 - s_1.Width / 2, y_1 - s_1.Height / 2, s_1.Width, s_1.Height);
                                bl.Dispose();
                            } else {
                                byte* ptr1 = (byte*)bmData1.Scan0, pi1 = (byte*)bmData1.Scan0;
                                byte* ptr2 = (byte*)bmData2.Scan0, pi2 = (byte*)bmData2.Scan0;

                                int delta1 = bmData1.Stride * 2 - bmp_0.Width * 4, delta2 = bmData2.Stride * 2 - bmp_1.Width * 4;
                                double MinLight;
                                for (int xx = 0; xx < select_width; xx++) {
                                    for (int yy = 0; yy < select_height; yy++) {
                                        ptr1 = pi1 + (xx + X) * 4 + (yy + tx) * delta1;
                                        ptr2 = pi2 + (xx + x0) * 4 + (yy + y0) * delta2;
                                        int alpha1 = ptr1[3], alpha2 = ptr2[3];

                                        // The in-place variant: each test reads ptr2 before that
                                        // same byte is overwritten, and alpha2 was saved first, so
                                        // the colours match the mix == 1 branch.
                                        if (alpha2 != 0 && alpha1 != 0) {
                                            int blue, green, red;
                                            if (ptr2[0] <= 128) {
                                                blue = ptr1[0] + (2 * ptr2[0] - 255) * (ptr1[0] - ptr1[0] * ptr1[0] / 255) / 255;
                                            } else {
                                                MinLight = System.Math.Sqrt(ptr1[0] * (1.0d / 255));
                                                blue = (int)(ptr1[0] + (2 * ptr2[0] - 255) * (MinLight - ptr1[0] / 255d));
                                            }
                                            if (blue > 255)
                                                blue = 255;
                                            ptr2[0] = (byte)blue;

                                            if (ptr2[1] <= 128) {
                                                green = ptr1[1] + (2 * ptr2[1] - 255) * (ptr1[1] - ptr1[1] * ptr1[1] / 255) / 255;
                                            } else {
                                                MinLight = System.Math.Sqrt(ptr1[1] * (1.0d / 255));
                                                green = (int)(ptr1[1] + (2 * ptr2[1] - 255) * (MinLight - ptr1[1] / 255d));
                                            }
                                            if (green > 255)
                                                green = 255;
                                            ptr2[1] = (byte)green;

                                            if (ptr2[2] <= 128) {
                                                red = ptr1[2] + (2 * ptr2[2] - 255) * (ptr1[2] - ptr1[2] * ptr1[2] / 255) / 255;
                                            } else {
                                                MinLight = System.Math.Sqrt(ptr1[2] * (1.0d / 255));
                                                red = (int)(ptr1[2] + (2 * ptr2[2] - 255) * (MinLight - ptr1[2] / 255d));
                                            }
                                            if (red > 255)
                                                red = 255;
                                            ptr2[2] = (byte)red;
                                            ptr2[3] = (byte)(alpha2 * alpha1 / 255);
                                        }
                                    }
                                }
                                bmp_0.UnlockBits(bmData1);
                                bmp_1.UnlockBits(bmData2);
                                // The full target, including pixels outside the overlap, becomes
                                // the new picture.
                                bmp_1.Save(path + "xshape2.png");
                                slide.Shapes.AddPicture(path + "xshape2.png", Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, x_1 - s_1.Width / 2, y_1 - s_1.Height / 2, s_1.Width, s_1.Height);
                            }
                            bmp_1.Dispose();
                            System.IO.File.Delete(path + "xshape_1.png");
                            System.IO.File.Delete(path + "xshape2.png");
                            // s_1 is deleted only after the result picture has been added at its
                            // centre.
                            s_1.Delete();
                        }
                    }
                }
                // The base bitmap outlives the loop because every target was blended against it.
                bmp_0.Dispose();
                System.IO.File.Delete(path + "xshape.png");
                // The flattened copy of a rotated base picture is removed; the original stays.
                if (ss[1].Rotation != 0f) s_0.Delete();
            }
        }

        /// <summary>
        /// Follows the same flow and formulas as Button108_Click, but chooses the branch by the
        /// target value b instead of the base value a. If b is 128 or less the result is a*b/128,
        /// otherwise 255-(255-a)*(255-b)/128. For a = 200, b = 100 this gives 20000/128 = 156,
        /// where Button108_Click gives 189 for the same pair. Both expressions are symmetric in a
        /// and b, so the branch choice is the only difference.
        /// </summary>
        public unsafe void Button110_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e) {
            PowerPoint.Selection sele = app.ActiveWindow.Selection;
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            string path = System.IO.Path.GetTempPath();
            if (sele.Type == PowerPoint.PpSelectionType.ppSelectionNone || sele.Type == PowerPoint.PpSelectionType.ppSelectionSlides || sele.ShapeRange.Count < 2) {
                MessageBox.Show("至少选择两张图片");
            } else {
                PowerPoint.ShapeRange ss = sele.ShapeRange;
                int count = ss.Count;
                System.Drawing.Bitmap bmp_0 = null;
                PowerPoint.Shape s_0 = null;
                float x = 0f, y = 0f;
                for (int i = 1; i <= count; i++) {
                    if (i == 1) {
                        s_0 = ss[i];
                        if (s_0.Rotation != 0f) {
                            x = s_0.Left + s_0.Width / 2;
                            y = s_0.Top + s_0.Height / 2;
                            s_0.Copy();
                            s_0 = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                            s_0.Left = x - s_0.Width / 2;
                            s_0.Top = y - s_0.Height / 2;
                        }
                        s_0.Export(path + "xshape.png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                        bmp_0 = new System.Drawing.Bitmap(path + "xshape.png");
                        bmp_0 = pb.ResizeImage(bmp_0, s_0.Width, s_0.Height);
                    } else {
                        PowerPoint.Shape s_1 = ss[i];
                        float x_1 = s_1.Left + s_1.Width / 2;
                        float y_1 = s_1.Top + s_1.Height / 2;
                        if (s_1.Rotation != 0f) {
                            s_1.Copy();
                            s_1 = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                            s_1.Left = x_1 - s_1.Width / 2;
                            s_1.Top = y_1 - s_1.Height / 2;
                            ss[i].Delete();
                        }
                        s_1.Export(path + "xshape_1.png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                        System.Drawing.Bitmap bmp_1 = new System.Drawing.Bitmap(path + "xshape_1.png");
                        bmp_1 = pb.ResizeImage(bmp_1, s_1.Width, s_1.Height);
                        // A -1 in value[0] means no overlap; the other slots give the extent and
                        // the start offsets in the base and target bitmaps.
                        int[] value = pb.ImageSize(s_0, s_1, bmp_0, bmp_1);
                        if (value[0] == -1) {
                            if (count < 3)
                                MessageBox.Show("两张照片没有重合部分");
                            bmp_1.Dispose();
                            System.IO.File.Delete(path + "xshape_1.png");
                        } else {
                            int select_width = value[0];
                            int select_height = value[1];
                            int X = value[2];
                            int tx = value[3];
                            int x0 = value[4];
                            int y0 = value[5];
                            // PicMix chooses a fresh output bitmap (1) or in-place writing into
                            // the target bitmap (any other value).
                            int mix = Properties.Settings.Default.PicMix;
                            System.Drawing.Imaging.BitmapData bmData1 = bmp_0.LockBits(new System.Drawing.Rectangle(0, 0, bmp_0.Width, bmp_0.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            System.Drawing.Imaging.BitmapData bmData2 = bmp_1.LockBits(new System.Drawing.Rectangle(0, 0, bmp_1.Width, bmp_1.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            if (mix == 1) {
                                System.Drawing.Bitmap bl = new System.Drawing.Bitmap(bmp_1.Width, bmp_1.Height);
                                System.Drawing.Imaging.BitmapData bmDatal = bl.LockBits(new System.Drawing.Rectangle(0, 0, bl.Width, bl.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                byte* ptr1 = (byte*)bmData1.Scan0, pi1 = (byte*)bmData1.Scan0;
                                byte* ptr2 = (byte*)bmData2.Scan0, pi2 = (byte*)bmData2.Scan0;
                                byte* tem = (byte*)bmDatal.Scan0, temp = (byte*)bmDatal.Scan0;

                                // Each delta comes out as one row's byte count, since Stride
                                // equals Width * 4 for this pixel format.
                                int delta1 = bmData1.Stride * 2 - bmp_0.Width * 4, delta2 = bmData2.Stride * 2 - bmp_1.Width * 4;
                                int deltal = bmDatal.Stride * 2 - bl.Width * 4;
                                for (int xx = 0; xx < select_width; xx++) {
                                    for (int yy = 0; yy < select_height; yy++) {
                                        ptr1 = pi1 + (xx + X) * 4 + (yy + tx) * delta1;
                                        ptr2 = pi2 + (xx + x0) * 4 + (yy + y0) * delta2;
                                        tem = temp + (xx + x0) * 4 + (yy + y0) * deltal;

                                        int alpha1 = ptr1[3], alpha2 = ptr2[3];

                                        if (alpha2 != 0 && alpha1 != 0) {
                                            int blue, green, red;
                                            // The test reads the target byte. For a target of 128
                                            // or less with base 255, the result is 255*b/128,
                                            // which is at most 255 when b = 128.
                                            if (ptr2[0] <= 128) {
                                                blue = ptr1[0] * ptr2[0] / 128;
                                            } else {
                                                blue = 255 - (255 - ptr1[0]) * (255 - ptr2[0]) / 128;
                                            }
                                            tem[0] = (byte)blue;

                                            if (ptr2[1] <= 128) {
                                                green = ptr1[1] * ptr2[1] / 128;
                                            } else {
                                                green = 255 - (255 - ptr1[1]) * (255 - ptr2[1]) / 128;
                                            }
                                            tem[1] = (byte)green;

                                            if (ptr2[2] <= 128) {
                                                red = ptr1[2] * ptr2[2] / 128;
                                            } else {
                                                red = 255 - (255 - ptr1[2]) * (255 - ptr2[2]) / 128;
                                            }
                                            tem[2] = (byte)red;
                                            // Both alphas must be non-zero to get here. The
                                            // product, scaled back by 255, keeps the result at
                                            // most as opaque as the less opaque picture.
                                            tem[3] = (byte)(alpha2 * alpha1 / 255);
                                        }
                                    }
                                }
                                bmp_0.UnlockBits(bmData1);
                                bmp_1.UnlockBits(bmData2);
                                bl.UnlockBits(bmDatal);
                                // The result bitmap is saved only after all three locks are
                                // released.
                                bl.Save(path + "xshape2.png");
                                slide.Shapes.AddPicture(path + "xshape2.png", Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, x_1 - s_1.Width / 2, y_1 - s_1.Height / 2, s_1.Width, s_1.Height);
                                bl.Dispose();
                            } else {
                                byte* ptr1 = (byte*)bmData1.Scan0, pi1 = (byte*)bmData1.Scan0;
                                byte* ptr2 = (byte*)bmData2.Scan0, pi2 = (byte*)bmData2.Scan0;

                                int delta1 = bmData1.Stride * 2 - bmp_0.Width * 4, delta2 = bmData2.Stride * 2 - bmp_1.Width * 4;
                                for (int xx = 0; xx < select_width; xx++) {
                                    for (int yy = 0; yy < select_height; yy++) {
                                        ptr1 = pi1 + (xx + X) * 4 + (yy + tx) * delta1;
                                        ptr2 = pi2 + (xx + x0) * 4 + (yy + y0) * delta2;
                                        int alpha1 = ptr1[3], alpha2 = ptr2[3];

                                        if (alpha2 != 0 && alpha1 != 0) {
                                            int blue, green, red;
                                            // Writing in place is safe per channel because each
                                            // channel's result depends only on the base byte and
                                            // that same target byte, both read before the write.
                                            if (ptr2[0] <= 128) {
                                                blue = ptr1[0] * ptr2[0] / 128;
                                            } else {
                                                blue = 255 - (255 - ptr1[0]) * (255 - ptr2[0]) / 128;
                                            }
                                            ptr2[0] = (byte)blue;

                                            if (ptr2[1] <= 128) {
                                                green = ptr1[1] * ptr2[1] / 128;
                                            } else {
                                                green = 255 - (255 - ptr1[1]) * (255 - ptr2[1]) / 128;
                                            }
                                            ptr2[1] = (byte)green;

                                            if (ptr2[2] <= 128) {
                                                red = ptr1[2] * ptr2[2] / 128;
                                            } else {
                                                red = 255 - (255 - ptr1[2]) * (255 - ptr2[2]) / 128;
                                            }
                                            ptr2[2] = (byte)red;
                                            ptr2[3] = (byte)(alpha2 * alpha1 / 255);
                                        }
                                    }
                                }
                                bmp_0.UnlockBits(bmData1);
                                bmp_1.UnlockBits(bmData2);
                                // Without a fresh bitmap, the saved image keeps every target pixel
                                // outside the overlap.
                                bmp_1.Save(path + "xshape2.png");
                                slide.Shapes.AddPicture(path + "xshape2.png", Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, x_1 - s_1.Width / 2, y_1 - s_1.Height / 2, s_1.Width, s_1.Height);
                            }
                            bmp_1.Dispose();
                            System.IO.File.Delete(path + "xshape_1.png");
                            System.IO.File.Delete(path + "xshape2.png");
                            // The target, or its flat copy when it was rotated, is removed so the
                            // blended picture replaces it.
                            s_1.Delete();
                        }
                    }
                }
                // The base bitmap and its temporary file are released only after all targets are
                // processed.
                bmp_0.Dispose();
                System.IO.File.Delete(path + "xshape.png");
                // The flattened copy of a rotated base picture is removed; the original stays.
                if (ss[1].Rotation != 0f) s_0.Delete();
            }
        }
    }
}
