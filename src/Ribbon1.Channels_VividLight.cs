/*
 * Three ribbon handlers work on pictures pixel by pixel. The first packs four grey pictures into
 * one picture's red, green, blue and alpha. The second splits a picture into four such grey
 * pictures. The third blends a base picture with each other selected picture. Each handler follows
 * the same path: flatten rotated shapes into unrotated PNG copies centred on the same point,
 * export to a fixed-name PNG in the temp folder, load a Bitmap, lock it as 32bppArgb and walk it
 * with raw pointers, then save and insert the result with AddPicture. In that format each pixel is
 * four bytes in blue, green, red, alpha order, which is what offsets 0 to 3 mean below. Temp file
 * names are shared between handlers, so each run overwrites files from the previous one.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using NAudio;
using NAudio.Wave;
using Window = Microsoft.Office.Interop.PowerPoint.DocumentWindow;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;
using System.Runtime;

namespace OneKeyTools10
{
	public partial class Ribbon1 : RibbonBase
	{
		/// <summary>
		/// Needs exactly four pictures. The first three give red, green and blue and the fourth
		/// gives alpha, each read from the blue byte of its picture, so grey inputs give the same
		/// result whichever colour byte is read. The merged picture is added to the right of the
		/// first picture.
		/// </summary>
		public unsafe void Button114_Click(object sender, RibbonControlEventArgs e)
		{
			Selection selection = this.app.ActiveWindow.Selection;
			Slide slide = this.app.ActiveWindow.View.Slide;
			string path = System.IO.Path.GetTempPath();
			if (selection.Type == PpSelectionType.ppSelectionNone || selection.ShapeRange.Count != 4)
			{
				MessageBox.Show("选择要合并的四张分通道图片");
			}
			else
			{
				ShapeRange shapeRange = selection.ShapeRange;
				Shape shape = shapeRange[1];
				Shape shape2 = shapeRange[2];
				Shape shape3 = shapeRange[3];
				Shape shape4 = shapeRange[4];
				// Sizes are compared before any rotated picture is flattened; afterwards every
				// bitmap is resized to the first picture's width and height, so all four can be
				// locked with one rectangle.
				if ((shape2.Width != shape.Width || shape2.Height != shape.Height) || (shape3.Width != shape.Width || shape3.Height != shape.Height) || (shape4.Width != shape.Width || shape4.Height != shape.Height))
				{
					MessageBox.Show("所选图片不是分通道图片");
				}
				else
				{
					// Pasting as PNG bakes the rotation into a plain picture; the copy is moved so
					// its centre matches the centre saved beforehand, and the original rotated
					// shape is deleted.
					if (shape.Rotation != 0f)
					{
						float x = shape.Left + shape.Width / 2f;
						float y = shape.Top + shape.Height / 2f;
						shape.Copy();
						shape = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
						shape.Left = x - shape.Width / 2f;
						shape.Top = y - shape.Height / 2f;
						shapeRange[1].Delete();
					}
					// The resized bitmap replaces the loaded one; bitmaps 2 to 4 are also scaled
					// to this first picture's width and height.
					shape.Export(path + "xshape_1.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
					Bitmap bitmap = new Bitmap(path + "xshape_1.png");
					bitmap = this.pb.ResizeImage(bitmap, shape.Width, shape.Height);
					// Pictures 2 to 4 get the same flattening, each deleting its own original.
					if (shape2.Rotation != 0f)
					{
						float x2 = shape2.Left + shape2.Width / 2f;
						float y2 = shape2.Top + shape2.Height / 2f;
						shape2.Copy();
						shape2 = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
						shape2.Left = x2 - shape2.Width / 2f;
						shape2.Top = y2 - shape2.Height / 2f;
						shapeRange[2].Delete();
					}
					shape2.Export(path + "xshape_2.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
					Bitmap bitmap2 = new Bitmap(path + "xshape_2.png");
					bitmap2 = this.pb.ResizeImage(bitmap2, shape.Width, shape.Height);
					if (shape3.Rotation != 0f)
					{
						float x3 = shape3.Left + shape3.Width / 2f;
						float y3 = shape3.Top + shape3.Height / 2f;
						shape3.Copy();
						shape3 = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
						shape3.Left = x3 - shape3.Width / 2f;
						shape3.Top = y3 - shape3.Height / 2f;
						shapeRange[3].Delete();
					}
					shape3.Export(path + "xshape_3.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
					Bitmap bitmap3 = new Bitmap(path + "xshape_3.png");
					bitmap3 = this.pb.ResizeImage(bitmap3, shape.Width, shape.Height);
					if (shape4.Rotation != 0f)
					{
						float x4 = shape4.Left + shape4.Width / 2f;
						float y4 = shape4.Top + shape4.Height / 2f;
						shape4.Copy();
						shape4 = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
						shape4.Left = x4 - shape4.Width / 2f;
						shape4.Top = y4 - shape4.Height / 2f;
						shapeRange[4].Delete();
					}
					shape4.Export(path + "xshape_4.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
					Bitmap bitmap4 = new Bitmap(path + "xshape_4.png");
					bitmap4 = this.pb.ResizeImage(bitmap4, shape.Width, shape.Height);
					// These sizes from the first bitmap are used to lock all four, relying on the
					// resizes above giving equal pixel sizes.
					int width = bitmap.Width;
					int height = bitmap.Height;
					BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					BitmapData bitmapData2 = bitmap2.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					BitmapData bitmapData3 = bitmap3.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					BitmapData bitmapData4 = bitmap4.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					// Only the first bitmap's stride is used for all four pointers. With 32bpp
					// rows the stride is normally width*4, so the padding is zero and the nested
					// loops just walk width*height consecutive pixels.
					int rowPadding = bitmapData.Stride - width * 4;
					byte* ptr = (byte*)((void*)bitmapData.Scan0);
					byte* ptr2 = (byte*)((void*)bitmapData2.Scan0);
					byte* ptr3 = (byte*)((void*)bitmapData3.Scan0);
					byte* ptr4 = (byte*)((void*)bitmapData4.Scan0);
					int i = 0;
					while (i < width)
					{
						int j = 0;
						while (j < height)
						{
							// Byte 2 (red) takes the first picture's blue byte before byte 0 is
							// overwritten two lines down; swapping these steps would copy the
							// third picture's value into red as well. Green comes from the second
							// picture, blue from the third and alpha from the fourth.
							ptr[2] = *ptr;
							ptr[1] = *ptr2;
							*ptr = *ptr3;
							ptr[3] = *ptr4;
							ptr += 4;
							ptr2 += 4;
							ptr3 += 4;
							ptr4 += 4;
							j++;
						}
						ptr += rowPadding;
						ptr2 += rowPadding;
						ptr3 += rowPadding;
						ptr4 += rowPadding;
						i++;
					}
					bitmap.UnlockBits(bitmapData);
					bitmap2.UnlockBits(bitmapData2);
					bitmap3.UnlockBits(bitmapData3);
					bitmap4.UnlockBits(bitmapData4);
					// The merged pixels live in the first bitmap, which is saved over xshape_1.png
					// and inserted one picture-width to the right of the first picture, at its
					// size.
					bitmap.Save(path + "xshape_1.png");
					slide.Shapes.AddPicture(path + "xshape_1.png", MsoTriState.msoFalse, MsoTriState.msoTrue, shape.Left + shape.Width, shape.Top, shape.Width, shape.Height);
					bitmap.Dispose();
					bitmap2.Dispose();
					bitmap3.Dispose();
					bitmap4.Dispose();
					File.Delete(path + "xshape_1.png");
					File.Delete(path + "xshape_2.png");
					File.Delete(path + "xshape_3.png");
					File.Delete(path + "xshape_4.png");
				}
			}
		}
		/// <summary>
		/// Splits the first selected shape into four grey pictures (red, green, blue, then alpha)
		/// stacked in a column to its right. The shape is pasted as PNG first so it exports as a
		/// plain bitmap; that temporary paste is deleted at the end.
		/// </summary>
		public unsafe void Button117_Click(object sender, RibbonControlEventArgs e)
		{
			Selection selection = this.app.ActiveWindow.Selection;
			Slide slide = this.app.ActiveWindow.View.Slide;
			string path = System.IO.Path.GetTempPath();
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				MessageBox.Show("请先选中一张图片");
			}
			else
			{
				Shape shape = selection.ShapeRange[1];
				shape.Copy();
				Shape shape2 = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
				shape2.Export(path + "xshape.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
				Bitmap bitmap = new Bitmap(path + "xshape.png");
				int width = bitmap.Width;
				int height = bitmap.Height;
				// Each pass makes a fresh copy of the source bitmap, so every channel is read from
				// unaltered pixels.
				for (int i = 1; i <= 4; i++)
				{
					Bitmap bitmap2 = new Bitmap(bitmap, width, height);
					Rectangle rect = new Rectangle(0, 0, width, height);
					BitmapData bitmapData = bitmap2.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					int stride = bitmapData.Stride;
					byte* ptr = (byte*)((void*)bitmapData.Scan0);
					int rowPadding = stride - width * 4;
					for (int j = 0; j < width; j++)
					{
						for (int k = 0; k < height; k++)
						{
							// Red pass: byte 0 is overwritten first, but only byte 2 is read, so
							// all three colour bytes get the red value.
							if (i == 1)
							{
								*ptr = *(ptr + 2);
								ptr[1] = *(ptr + 2);
								ptr[2] = *(ptr + 2);
								ptr[3] = ptr[3];
							}
							if (i == 2)
							{
								*ptr = ptr[1];
								ptr[1] = ptr[1];
								ptr[2] = ptr[1];
								ptr[3] = ptr[3];
							}
							// Blue pass: byte 0 already holds blue, so only green and red are
							// copied from it.
							if (i == 3)
							{
								*ptr = *ptr;
								ptr[1] = *ptr;
								ptr[2] = *ptr;
								ptr[3] = ptr[3];
							}
							// Alpha pass: alpha becomes the grey value and the pixel is made
							// opaque, so transparent pixels show black and opaque ones white.
							if (i == 4)
							{
								*ptr = ptr[3];
								ptr[1] = ptr[3];
								ptr[2] = ptr[3];
								ptr[3] = byte.MaxValue;
							}
							ptr += 4;
						}
						ptr += rowPadding;
					}
					bitmap2.UnlockBits(bitmapData);
					// xshape1.png is reused on each pass; AddPicture reads it before the next pass
					// overwrites it.
					bitmap2.Save(path + "xshape1.png");
					// Top works out to shape.Top + (i - 1) * shape.Height. For i = 1 the term (2*1
					// - 3) * H/2 = -H/2 cancels the +H/2; for i = 4 it gives Top + 3H. Width and
					// height come from the pasted copy.
					slide.Shapes.AddPicture(path + "xshape1.png", MsoTriState.msoFalse, MsoTriState.msoTrue, shape.Left + shape.Width, shape.Top + shape.Height / 2f + (float)(2 * i - 3) * shape.Height / 2f, shape2.Width, shape2.Height);
					bitmap2.Dispose();
				}
				bitmap.Dispose();
				File.Delete(path + "xshape.png");
				File.Delete(path + "xshape1.png");
				shape2.Delete();
			}
		}
		/// <summary>
		/// Blends every selected picture after the first with the first one (the base), placing
		/// each result where that picture stood. The base bitmap is only read, so every picture
		/// blends against the same base pixels.
		/// </summary>
		public unsafe void Button119_Click(object sender, RibbonControlEventArgs e)
		{
			Selection selection = this.app.ActiveWindow.Selection;
			Slide slide = this.app.ActiveWindow.View.Slide;
			string path = System.IO.Path.GetTempPath();
			if (selection.Type == PpSelectionType.ppSelectionNone || selection.Type == PpSelectionType.ppSelectionSlides || selection.ShapeRange.Count < 2)
			{
				MessageBox.Show("至少选择两张图片");
			}
			else
			{
				ShapeRange shapeRange = selection.ShapeRange;
				int count = shapeRange.Count;
				Bitmap bitmap = null;
				Shape shape = null;
				float baseCenterX = 0f;
				float baseCenterY = 0f;
				for (int i = 1; i <= count; i++)
				{
					if (i == 1)
					{
						shape = shapeRange[i];
						// Unlike the other pictures, a rotated base keeps its original on the
						// slide; only its flattened copy is removed at the end.
						if (shape.Rotation != 0f)
						{
							baseCenterX = shape.Left + shape.Width / 2f;
							baseCenterY = shape.Top + shape.Height / 2f;
							shape.Copy();
							shape = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
							shape.Left = baseCenterX - shape.Width / 2f;
							shape.Top = baseCenterY - shape.Height / 2f;
						}
						shape.Export(path + "xshape.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
						bitmap = new Bitmap(path + "xshape.png");
						bitmap = this.pb.ResizeImage(bitmap, shape.Width, shape.Height);
					}
					else
					{
						Shape shape2 = shapeRange[i];
						// The centre is taken before flattening, so both the PNG copy and the
						// blended result sit on the picture's original centre.
						float blendCenterX = shape2.Left + shape2.Width / 2f;
						float blendCenterY = shape2.Top + shape2.Height / 2f;
						if (shape2.Rotation != 0f)
						{
							shape2.Copy();
							shape2 = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG, MsoTriState.msoFalse, "", 0, "", MsoTriState.msoFalse)[1];
							shape2.Left = blendCenterX - shape2.Width / 2f;
							shape2.Top = blendCenterY - shape2.Height / 2f;
							shapeRange[i].Delete();
						}
						shape2.Export(path + "xshape_1.png", PpShapeFormat.ppShapeFormatPNG, 0, 0, PpExportMode.ppRelativeToSlide);
						Bitmap bitmap2 = new Bitmap(path + "xshape_1.png");
						bitmap2 = this.pb.ResizeImage(bitmap2, shape2.Width, shape2.Height);
						// The code uses entries 0 and 1 as the loop bounds, 2 and 3 as offsets
						// into the base bitmap and 4 and 5 as offsets into the blend bitmap. An
						// entry 0 of -1 means no overlap.
						int[] array = this.pb.ImageSize(shape, shape2, bitmap, bitmap2);
						if (array[0] == -1)
						{
							// The no-overlap message appears only for a two-picture selection;
							// with more, a picture that misses the base is skipped silently and
							// left on the slide.
							if (count < 3)
							{
								MessageBox.Show("两张照片没有重合部分");
							}
							bitmap2.Dispose();
							File.Delete(path + "xshape_1.png");
						}
						else
						{
							int overlapWidth = array[0];
							int overlapHeight = array[1];
							int baseLeft = array[2];
							int baseTop = array[3];
							int blendLeft = array[4];
							int blendTop = array[5];
							// PicMix 1 writes into a new transparent bitmap of the blend picture's
							// size, so only overlapping pixels appear. Any other value edits the
							// blend bitmap in place, so its non-overlapping part stays visible.
							int picMix = OneKeyTools10.Properties.Settings.Default.PicMix;
							BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
							BitmapData bitmapData2 = bitmap2.LockBits(new Rectangle(0, 0, bitmap2.Width, bitmap2.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
							if (picMix == 1)
							{
								Bitmap bitmap3 = new Bitmap(bitmap2.Width, bitmap2.Height);
								BitmapData bitmapData3 = bitmap3.LockBits(new Rectangle(0, 0, bitmap3.Width, bitmap3.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
								byte* ptr = (byte*)((void*)bitmapData.Scan0);
								byte* ptr2 = (byte*)((void*)bitmapData.Scan0);
								byte* ptr3 = (byte*)((void*)bitmapData2.Scan0);
								byte* ptr4 = (byte*)((void*)bitmapData2.Scan0);
								byte* ptr5 = (byte*)((void*)bitmapData3.Scan0);
								byte* ptr6 = (byte*)((void*)bitmapData3.Scan0);
								// Stride*2 - Width*4 equals Stride when Stride is Width*4. For
								// example, width 100 gives 800 - 400 = 400 bytes per row, used
								// below to jump straight to row k + top.
								int baseRowStep = bitmapData.Stride * 2 - bitmap.Width * 4;
								int blendRowStep = bitmapData2.Stride * 2 - bitmap2.Width * 4;
								int resultRowStep = bitmapData3.Stride * 2 - bitmap3.Width * 4;
								for (int j = 0; j < overlapWidth; j++)
								{
									for (int k = 0; k < overlapHeight; k++)
									{
										// Pointers are recomputed from the Scan0 copies for every
										// overlap pixel rather than stepped. The result uses the
										// blend offsets because bitmap3 has the blend bitmap's
										// size.
										ptr = ptr2 + (j + baseLeft) * 4 + (k + baseTop) * baseRowStep;
										ptr3 = ptr4 + (j + blendLeft) * 4 + (k + blendTop) * blendRowStep;
										ptr5 = ptr6 + (j + blendLeft) * 4 + (k + blendTop) * resultRowStep;
										int baseAlpha = (int)ptr[3];
										int blendAlpha = (int)ptr3[3];
										// Pixels where either picture is fully transparent are
										// skipped; in bitmap3 they stay transparent.
										if (blendAlpha != 0 && baseAlpha != 0)
										{
											int blue;
											int green;
											int red;
											// Per channel, with base a and blend b: for b up to
											// 128 the result is a - (255 - a)(255 - 2b)/(2b);
											// above 128 it is a + a(2b - 255)/(2(255 - b)). b = 0
											// and b = 255 are used directly to avoid dividing by
											// zero. Integer division truncates, so a = 200, b = 64
											// gives 200 - 6985/128 = 146, and b = 192 gives 200 +
											// 25800/126 = 404.
											if (*ptr3 <= 128)
											{
												if (*ptr3 == 0)
												{
													blue = (int)(*ptr3);
												}
												else
												{
													blue = (int)(*ptr - (255 - *ptr) * (255 - 2 * (int)(*ptr3)) / (2 * (int)(*ptr3)));
												}
											}
											else
											{
												if (*ptr3 == byte.MaxValue)
												{
													blue = (int)(*ptr3);
												}
												else
												{
													blue = (int)(*ptr + *ptr * (2 * (int)(*ptr3) - 255) / (2 * (255 - (int)(*ptr3))));
												}
											}
											// Clamp to a byte; the lower branch can go below 0 and
											// the upper one above 255, as with the 404 above.
											if (blue < 0)
											{
												blue = 0;
											}
											else
											{
												if (blue > 255)
												{
													blue = 255;
												}
											}
											*ptr5 = (byte)blue;
											// Green and red repeat the blue steps on bytes 1 and
											// 2.
											if (ptr3[1] <= 128)
											{
												if (ptr3[1] == 0)
												{
													green = (int)ptr3[1];
												}
												else
												{
													green = (int)(ptr[1] - (255 - ptr[1]) * (255 - 2 * (int)ptr3[1]) / (2 * (int)ptr3[1]));
												}
											}
											else
											{
												if (ptr3[1] == byte.MaxValue)
												{
													green = (int)ptr3[1];
												}
												else
												{
													green = (int)(ptr[1] + ptr[1] * (2 * (int)ptr3[1] - 255) / (2 * (255 - (int)ptr3[1])));
												}
											}
											if (green < 0)
											{
												green = 0;
											}
											else
											{
												if (green > 255)
												{
													green = 255;
												}
											}
											ptr5[1] = (byte)green;
											if (ptr3[2] <= 128)
											{
												if (ptr3[2] == 0)
												{
													red = (int)ptr3[2];
												}
												else
												{
													red = (int)(ptr[2] - (255 - ptr[2]) * (255 - 2 * (int)ptr3[2]) / (2 * (int)ptr3[2]));
												}
											}
											else
											{
												if (ptr3[2] == byte.MaxValue)
												{
													red = (int)ptr3[2];
												}
												else
												{
													red = (int)(ptr[2] + ptr[2] * (2 * (int)ptr3[2] - 255) / (2 * (255 - (int)ptr3[2])));
												}
											}
											if (red < 0)
											{
												red = 0;
											}
											else
											{
												if (red > 255)
												{
													red = 255;
												}
											}
											ptr5[2] = (byte)red;
											// Result alpha is the product of both alphas scaled
											// back to 0..255; for example, 255 and 128 give 128.
											ptr5[3] = (byte)(blendAlpha * baseAlpha / 255);
										}
									}
								}
								bitmap.UnlockBits(bitmapData);
								bitmap2.UnlockBits(bitmapData2);
								bitmap3.UnlockBits(bitmapData3);
								bitmap3.Save(path + "xshape2.png");
								// The result takes the blend picture's centre and size, covering
								// that picture (or its flattened copy), which is deleted just
								// after.
								slide.Shapes.AddPicture(path + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, blendCenterX - shape2.Width / 2f, blendCenterY - shape2.Height / 2f, shape2.Width, shape2.Height);
								bitmap3.Dispose();
							}
							else
							{
								// In-place variant: same formula, but results are written back
								// into the blend bitmap.
								byte* ptr = (byte*)((void*)bitmapData.Scan0);
								byte* ptr2 = (byte*)((void*)bitmapData.Scan0);
								byte* ptr7 = (byte*)((void*)bitmapData2.Scan0);
								byte* ptr8 = (byte*)((void*)bitmapData2.Scan0);
								int baseRowStep = bitmapData.Stride * 2 - bitmap.Width * 4;
								int blendRowStep = bitmapData2.Stride * 2 - bitmap2.Width * 4;
								for (int l = 0; l < overlapWidth; l++)
								{
									for (int m = 0; m < overlapHeight; m++)
									{
										ptr = ptr2 + (l + baseLeft) * 4 + (m + baseTop) * baseRowStep;
										ptr7 = ptr8 + (l + blendLeft) * 4 + (m + blendTop) * blendRowStep;
										int baseAlpha = (int)ptr[3];
										int blendAlpha = (int)ptr7[3];
										if (blendAlpha != 0 && baseAlpha != 0)
										{
											int blue;
											int green;
											int red;
											if (*ptr7 <= 128)
											{
												if (*ptr7 == 0)
												{
													blue = (int)(*ptr7);
												}
												else
												{
													blue = (int)(*ptr - (255 - *ptr) * (255 - 2 * (int)(*ptr7)) / (2 * (int)(*ptr7)));
												}
											}
											else
											{
												if (*ptr7 == byte.MaxValue)
												{
													blue = (int)(*ptr7);
												}
												else
												{
													blue = (int)(*ptr + *ptr * (2 * (int)(*ptr7) - 255) / (2 * (255 - (int)(*ptr7))));
												}
											}
											if (blue < 0)
											{
												blue = 0;
											}
											else
											{
												if (blue > 255)
												{
													blue = 255;
												}
											}
											*ptr7 = (byte)blue;
											// Each channel reads its own blend byte before writing
											// it back, so overwriting byte 0 above doesn't change
											// the green or red inputs.
											if (ptr7[1] <= 128)
											{
												if (ptr7[1] == 0)
												{
													green = (int)ptr7[1];
												}
												else
												{
													green = (int)(ptr[1] - (255 - ptr[1]) * (255 - 2 * (int)ptr7[1]) / (2 * (int)ptr7[1]));
												}
											}
											else
											{
												if (ptr7[1] == byte.MaxValue)
												{
													green = (int)ptr7[1];
												}
												else
												{
													green = (int)(ptr[1] + ptr[1] * (2 * (int)ptr7[1] - 255) / (2 * (255 - (int)ptr7[1])));
												}
											}
											if (green < 0)
											{
												green = 0;
											}
											else
											{
												if (green > 255)
												{
													green = 255;
												}
											}
											ptr7[1] = (byte)green;
											if (ptr7[2] <= 128)
											{
												if (ptr7[2] == 0)
												{
													red = (int)ptr7[2];
												}
												else
												{
													red = (int)(ptr[2] - (255 - ptr[2]) * (255 - 2 * (int)ptr7[2]) / (2 * (int)ptr7[2]));
												}
											}
											else
											{
												if (ptr7[2] == byte.MaxValue)
												{
													red = (int)ptr7[2];
												}
												else
												{
													red = (int)(ptr[2] + ptr[2] * (2 * (int)ptr7[2] - 255) / (2 * (255 - (int)ptr7[2])));
												}
											}
											if (red < 0)
											{
												red = 0;
											}
											else
											{
												if (red > 255)
												{
													red = 255;
												}
											}
											ptr7[2] = (byte)red;
											ptr7[3] = (byte)(blendAlpha * baseAlpha / 255);
										}
									}
								}
								bitmap.UnlockBits(bitmapData);
								bitmap2.UnlockBits(bitmapData2);
								// The edited blend bitmap is saved and inserted the same way as
								// bitmap3 in the other branch.
								bitmap2.Save(path + "xshape2.png");
								slide.Shapes.AddPicture(path + "xshape2.png", MsoTriState.msoFalse, MsoTriState.msoTrue, blendCenterX - shape2.Width / 2f, blendCenterY - shape2.Height / 2f, shape2.Width, shape2.Height);
							}
							bitmap2.Dispose();
							File.Delete(path + "xshape_1.png");
							File.Delete(path + "xshape2.png");
							// The blend picture (or its flattened copy) is removed, leaving only
							// the blended result; when there was no overlap it stays.
							shape2.Delete();
						}
					}
				}
				// The base bitmap is freed only after all pictures have been blended against it.
				bitmap.Dispose();
				File.Delete(path + "xshape.png");
				// The flattened copy of a rotated base picture is removed; the original stays.
				if (shapeRange[1].Rotation != 0f) shape.Delete();
			}
		}
	}
}
