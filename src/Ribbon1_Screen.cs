/*
 * Blends each later selected picture with the first using the screen rule, which lightens wherever
 * either picture is light. The first selection is exported once to xshape.png and kept as image1.
 * Each later selection is exported to xshape_1.png, placed against image1 through the six values
 * from pb.ImageSize, and its overlapping non-transparent pixels are combined through unsafe
 * pointers into 32-bit ARGB data. The PicMix setting decides whether a fresh bitmap or image2
 * itself receives the result. The result is saved as xshape2.png, inserted at the later picture's
 * centre and size, and replaces that picture.
 */
using System;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Speech.Synthesis;

namespace OneKeyTools10
{
    public partial class Ribbon1 : global::Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        unsafe public void Button97_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            Microsoft.Office.Interop.PowerPoint.Slide currentpage = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            // The temporary PNGs use fixed names in the temporary folder, so each pass reuses the
            // same files and deletes its own before the next pass exports.
            string tempFolder = System.IO.Path.GetTempPath();
            // Short-circuit || reads ShapeRange only after "no selection" and "slide selection"
            // are ruled out; a single selected shape also gets the message.
            if (selection.Type== Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone || selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides || selection.ShapeRange.Count < 2)
            {
                MessageBox.Show("至少选择两张图片");
            }
            else
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shile = selection.ShapeRange;
                int number = shile.Count;
                System.Drawing.Bitmap image1 = null;
                Microsoft.Office.Interop.PowerPoint.Shape shape1 = null;
                float center1left = 0.0F;
                float center1top = 0.0F;
                // Passes follow the original selection order. number is fixed before any shapes
                // are added or deleted.
                for (int i = 1; i <= number; i++)
                {
                    if (i == 1)
                    {
                        shape1 = shile[i];
                        // A rotated base picture is pasted back as an unrotated PNG and moved so
                        // its centre matches the original's. The copy is what gets exported and
                        // measured, and it is deleted after the loop.
                        if (shape1.Rotation != 0)
                        {
                            center1left = shape1.Left + shape1.Width / 2;
                            center1top = shape1.Top + shape1.Height / 2;
                            shape1.Copy();
                            shape1 = currentpage.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPastePNG)[1];
                            shape1.Left = center1left - shape1.Width / 2;
                            shape1.Top = center1top - shape1.Height / 2;
                        }
                        shape1.Export(tempFolder + "xshape.png", Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG);
                        image1 = new System.Drawing.Bitmap(tempFolder + "xshape.png");
                        image1 = pb.ResizeImage(image1, shape1.Width, shape1.Height);

                    }
                    else
                    {
                        var shape2 = shile[i];
                        // The centre is recorded before any swap, so the result lands where the
                        // selected picture was.
                        float center2left = shape2.Left + shape2.Width / 2;
                        float center2top = shape2.Top + shape2.Height / 2;
                        // A rotated later picture is replaced by an unrotated PNG copy at the same
                        // centre, and the original is deleted straight away; shape2 then refers to
                        // the copy.
                        if (shape2.Rotation != 0)
                        {
                            shape2.Copy();
                            shape2 = currentpage.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPastePNG)[1];
                            shape2.Left = center2left - shape2.Width / 2;
                            shape2.Top = center2top - shape2.Height / 2;
                            shile[i].Delete();
                        }
                        shape2.Export(tempFolder + "xshape_1.png", Microsoft.Office.Interop.PowerPoint.PpShapeFormat.ppShapeFormatPNG);
                        System.Drawing.Bitmap image2 = new System.Drawing.Bitmap(tempFolder + "xshape_1.png");
                        image2 = pb.ResizeImage(image2, shape2.Width, shape2.Height);
                        // size is read as [0] and [1] for the columns and rows to visit, [2] and
                        // [3] for the offset into image1, and [4] and [5] for the offset into
                        // image2. A -1 in [0] means there is nothing to blend.
                        int[] size = pb.ImageSize(shape1, shape2, image1, image2);

                        if (size[0] == -1)
                        {
                            // The message appears only with exactly two pictures selected. With
                            // more, a picture that does not meet the first is skipped without
                            // notice.
                            if (number < 3)
                                MessageBox.Show("两张照片没有重合部分");
                            image2.Dispose();
                            File.Delete(tempFolder + "xshape_1.png");
                        }
                        else
                        {
                            int imagewidth = size[0];
                            int imageheight = size[1];
                            int image1xaish = size[2];
                            int image1yaish = size[3];
                            int image2xaish = size[4];
                            int image2yaish = size[5];
                            // A PicMix of 1 writes into a new bitmap. Any other value writes into
                            // image2, so image2's pixels outside the overlap stay in the output.
                            int A1 = Properties.Settings.Default.PicMix;
                            // Locked as 32bppArgb, each pixel is four bytes in memory order blue,
                            // green, red, alpha, so index 3 is alpha.
                            BitmapData data1 = image1.LockBits(new Rectangle(0, 0, image1.Width, image1.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                            BitmapData data2 = image2.LockBits(new Rectangle(0, 0, image2.Width, image2.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                            if (A1 == 1)
                            {
                                // image3 has image2's size and is written only inside the overlap;
                                // all other pixels keep the new bitmap's initial value.
                                System.Drawing.Bitmap image3 = new System.Drawing.Bitmap(image2.Width, image2.Height);
                                BitmapData data3 = image3.LockBits(new Rectangle(0, 0, image3.Width, image3.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                                byte* ptr1 = (byte*)data1.Scan0;
                                byte* ptr1a = (byte*)data1.Scan0;
                                byte* ptr2 = (byte*)data2.Scan0;
                                byte* ptr2a = (byte*)data2.Scan0;
                                byte* ptr3 = (byte*)data3.Scan0;
                                byte* ptr3a = (byte*)data3.Scan0;
                                // At four bytes per pixel the stride equals Width*4, so this is
                                // one row's byte length: Width 100 gives 800 - 400 = 400.
                                int nOffset1 = data1.Stride * 2 - image1.Width * 4;
                                int nOffset2 = data2.Stride * 2 - image2.Width * 4;
                                int nOffset3 = data3.Stride * 2 - image3.Width * 4;
                                for (int i1 = 0; i1 < imagewidth; i1++)
                                {
                                    for (int i2 = 0; i2 < imageheight; i2++)
                                    {
                                        // The byte address is (column + offset) * 4 plus (row +
                                        // offset) * row length. Offsets 10 and 5 in a
                                        // 100-pixel-wide image put the first pixel at 40 + 2000 =
                                        // 2040.
                                        ptr1 = (((ptr1a + (i1 + image1xaish) * 4) + ((i2 + image1yaish) * nOffset1)));
                                        ptr2 = (((ptr2a + (i1 + image2xaish) * 4) + ((i2 + image2yaish) * nOffset2)));
                                        // image3 uses image2's offsets because it copies image2's
                                        // layout and replaces image2 on the slide.
                                        ptr3 = (((ptr3a + (i1 + image2xaish) * 4) + ((i2 + image2yaish) * nOffset3)));

                                        int a1p = ptr1[3];
                                        int a2p = ptr2[3];
                                        // Only pixels where neither picture is fully transparent
                                        // are blended; the rest are left unwritten.
                                        if (a2p!=0&&a1p!=0)
                                        {
                                            // Screen per channel: c1 * (255 - c2) / 255 + c2. Blue
                                            // 100 over 50 gives 100 * 205 / 255 = 80, plus 50 =
                                            // 130. The sum never passes 255 because the first term
                                            // is at most 255 - c2, and 255 in either input yields
                                            // 255.
                                            ptr3[0] =(byte)((ptr1[0] * (255 - ptr2[0]) / 255) + ptr2[0]);
                                            ptr3[1] =(byte)((ptr1[1] * (255 - ptr2[1]) / 255) + ptr2[1]);
                                            ptr3[2] =(byte)((ptr1[2] * (255 - ptr2[2]) / 255) + ptr2[2]);

                                            // Output alpha is the product of both alphas scaled to
                                            // 0-255, for example 200 and 128 give 100, so it never
                                            // exceeds either one.
                                            ptr3[3] =(byte)(a2p * a1p / 255);

                                        }
                                    }
                                }
                                // The bits must be unlocked before the bitmaps are saved, inserted
                                // or disposed.
                                image1.UnlockBits(data1);
                                image2.UnlockBits(data2);
                                image3.UnlockBits(data3);
                                image3.Save(tempFolder + "xshape2.png");
                                // AddPicture embeds the saved file, not linked and saved with the
                                // document, at the later picture's original centre and size, so
                                // the file can be deleted afterwards.
                                currentpage.Shapes.AddPicture(tempFolder + "xshape2.png",
                                Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, center2left - shape2.Width / 2,
                                center2top - shape2.Height / 2, shape2.Width, shape2.Height);
                                image3.Dispose();
                            }
                            else
                            {
                                byte* ptr1 = (byte*)data1.Scan0;
                                byte* ptr1a = (byte*)data1.Scan0;
                                byte* ptr2 = (byte*)data2.Scan0;
                                byte* ptr2a = (byte*)data2.Scan0;
                                int nOffset1 = data1.Stride * 2 - image1.Width * 4;
                                int nOffset2 = data2.Stride * 2 - image2.Width * 4;
                                for (int i1 = 0; i1 < imagewidth; i1++)
                                {
                                    for (int i2 = 0; i2 < imageheight; i2++)
                                    {
                                        ptr1 = (((ptr1a + (i1 + image1xaish) * 4) + ((i2 + image1yaish) * nOffset1)));
                                        ptr2 = (((ptr2a + (i1 + image2xaish) * 4) + ((i2 + image2yaish) * nOffset2)));


                                        int a1p = ptr1[3];
                                        int a2p = ptr2[3];
                                        if (a2p!=0 && a1p!=0)
                                        {

                                            // The right-hand side reads image2's old value before
                                            // the write, so each channel is computed from the
                                            // original inputs and matches what the other branch
                                            // writes to image3.
                                            ptr2[0] = (byte)((ptr1[0] * (255 - ptr2[0]) / 255) + ptr2[0]);
                                            ptr2[1] = (byte)((ptr1[1] * (255 - ptr2[1]) / 255) + ptr2[1]);
                                            ptr2[2] = (byte)((ptr1[2] * (255 - ptr2[2]) / 255) + ptr2[2]);

                                            // a2p holds image2's alpha from before the channel
                                            // writes, so the product uses the original value.
                                            ptr2[3] = (byte)(a2p * a1p / 255);

                                        }
                                        
                                    }
                                }
                                image1.UnlockBits(data1);
                                image2.UnlockBits(data2);
                                image2.Save(tempFolder + "xshape2.png");
                                currentpage.Shapes.AddPicture(tempFolder + "xshape2.png",
                                Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, center2left - shape2.Width / 2,
                                center2top - shape2.Height / 2, shape2.Width, shape2.Height);
                            }
                            // Clean-up after a blend: the bitmap is released, the per-pass files
                            // are deleted, and shape2 is removed, so the inserted result takes its
                            // place.
                            image2.Dispose();
                            File.Delete(tempFolder + "xshape_1.png");
                            File.Delete(tempFolder + "xshape2.png");
                            shape2.Delete();
                        }
                    }

                }
                // image1 and xshape.png serve every pass and are released only after the loop.
                image1.Dispose();
                File.Delete(tempFolder + "xshape.png");
                // The flattened copy of a rotated base picture is removed; the original stays.
                if (shile[1].Rotation != 0) shape1.Delete();
            }
        }
    }
}
