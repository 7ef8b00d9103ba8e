using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools
{
	public class Lanveto_Command
	{
		/// <summary>
		/// Converts an HSL triple to a packed Office colour integer, red in the low byte. All three
		/// inputs are on a 0–255 scale, not degrees or percentages, so each is divided by 255 to
		/// get 0–1 before the standard HSL formula runs. This is the same scale Rgb2Hsl returns, so
		/// values can be passed back and forth without rescaling.
		/// </summary>
		private int Hsl2Rgb(int h, int s, int l)
		{
			float num = (float)h / 255f;
			float num2 = (float)s / 255f;
			float num3 = (float)l / 255f;
			float num4 = 0f;
			float num5 = 0f;
			float num6 = 0f;
			// Zero saturation means grey, so all three channels equal the lightness. For example,
			// l = 128 gives 128/255 ≈ 0.502, and each channel becomes (int)(0.502 * 255) = 128.
			if (num2 == 0f)
			{
				num4 = num3;
				num5 = num3;
				num6 = num3;
			}
			else
			{
				float num7 = 0f;
				// num7 is the upper bound of the channel range and num8 is the lower bound.
				// Lightness at or above one half uses the l + s − l·s branch. With l = 1 and s =
				// 1, num7 = 1 and num8 = 2·1 − 1 = 1, so the result is white.
				num7 = ((num3 >= 0.5f) ? (num3 + num2 - num3 * num2) : (num3 * (1f + num2)));
				float num8 = 2f * num3 - num7;
				// The hue is shifted by plus and minus one third, one shift per channel: red takes
				// h + 1/3, green takes h, and blue takes h − 1/3. Each shifted value is then
				// wrapped back into 0–1 below.
				float num9 = num + 120f / 360f;
				float num10 = num;
				float num11 = num - 120f / 360f;
				if (num9 < 0f)
				{
					num9 += 1f;
				}
				else if (num9 > 1f)
				{
					num9 -= 1f;
				}
				else
				{
					num9 += 0f;
				}
				if (num10 < 0f)
				{
					num10 += 1f;
				}
				else if (num10 > 1f)
				{
					num10 -= 1f;
				}
				else
				{
					num10 += 0f;
				}
				if (num11 < 0f)
				{
					num11 += 1f;
				}
				else if (num11 > 1f)
				{
					num11 -= 1f;
				}
				else
				{
					num11 += 0f;
				}
				// Piecewise ramp over the wrapped hue. Below 1/6 it rises from num8 toward num7.
				// From 1/6 to 1/2 it holds at num7. From 1/2 to 2/3 it falls back toward num8. At
				// or above 2/3 it stays at num8.
				num4 = ((num9 < 1f / 6f) ? (num8 + (num7 - num8) * 6f * num9) : ((num9 < 0.5f) ? num7 : ((num9 < 2f / 3f) ? (num8 + (num7 - num8) * 6f * (2f / 3f - num9)) : num8)));
				num5 = ((num10 < 1f / 6f) ? (num8 + (num7 - num8) * 6f * num10) : ((num10 < 0.5f) ? num7 : ((num10 < 2f / 3f) ? (num8 + (num7 - num8) * 6f * (2f / 3f - num10)) : num8)));
				num6 = ((num11 < 1f / 6f) ? (num8 + (num7 - num8) * 6f * num11) : ((num11 < 0.5f) ? num7 : ((num11 < 2f / 3f) ? (num8 + (num7 - num8) * 6f * (2f / 3f - num11)) : num8)));
			}
			// The cast truncates toward zero instead of rounding. Because of this, a round trip
			// through Rgb2Hsl and back can come out one unit lower in a channel.
			int num12 = (int)(num4 * 255f);
			int num13 = (int)(num5 * 255f);
			int num14 = (int)(num6 * 255f);
			// Packs the result red + green·256 + blue·65536, which is the layout the Office RGB
			// properties read. For example, (255, 0, 0) packs to 255.
			return num12 + num13 * 256 + num14 * 256 * 256;
		}

		/// <summary>
		/// Converts 0–255 RGB channels to HSL, also on a 0–255 scale, and packs the result as hue +
		/// saturation·256 + lightness·65536. Callers unpack it with %256, /256%256 and /65536%256.
		/// </summary>
		private int Rgb2Hsl(int r, int g, int b)
		{
			float num = 0f;
			float num2 = 0f;
			float num3 = 0f;
			float num4 = (float)Math.Max(Math.Max(r, g), b);
			float num5 = (float)Math.Min(Math.Min(r, g), b);
			// When all channels are equal there is no dominant channel, so the hue is left at 0
			// and saturation is forced to 0 further down.
			if (num4 == num5)
			{
				num = 0f;
			}
			else
			{
				// Each sector adds an offset on the 0–255 hue scale: 0 when red is the maximum, 85
				// when green is, and 170 when blue is. When red is the maximum but blue exceeds
				// green, the term is negative, so 255 is added to wrap the hue back into range.
				if (num4 == (float)r)
				{
					if (g >= b)
					{
						num = (float)(42 * (g - b)) / (num4 - num5) + 0f;
					}
					else
					{
						num = (float)(42 * (g - b)) / (num4 - num5) + 255f;
					}
				}
				// The extra "not red" and "not green" tests give priority when two channels tie
				// for the maximum, so a later sector never overwrites an earlier one.
				if (num4 == (float)g && num4 != (float)r)
				{
					num = (float)(42 * (b - r)) / (num4 - num5) + 85f;
				}
				if (num4 == (float)b && num4 != (float)g)
				{
					num = (float)(42 * (r - g)) / (num4 - num5) + 170f;
				}
			}
			// Rounds halves up by hand, because the final (int) casts only truncate. For example,
			// 12.5 becomes 13 while 12.4 stays 12.
			if (num >= (float)((int)num) + 0.5f)
			{
				num = (float)((int)num + 1);
			}
			// Lightness is the mean of the maximum and minimum channels. For pure red (255, 0, 0)
			// that is 127.5.
			num3 = (num4 + num5) / 2f;
			// A maximum plus minimum of exactly 255 lands on the half-way point. It is pinned to
			// 128 so the rounding and the saturation branch below both treat it as the upper half.
			// Pure red therefore gets lightness 128.
			if (num4 + num5 == 255f)
			{
				num3 = 128f;
			}
			if (num3 >= (float)((int)num3) + 0.5f)
			{
				num3 = (float)((int)num3 + 1);
			}
			if (num3 == 0f || num4 == num5)
			{
				num2 = 0f;
			}
			else if (num3 <= 127f)
			{
				num2 = 255f * (num4 - num5) / (num4 + num5);
			}
			else
			{
				num2 = 255f * (num4 - num5) / (510f - (num4 + num5));
			}
			if (num2 >= (float)((int)num2) + 0.5f)
			{
				num2 = (float)((int)num2 + 1);
			}
			// For pure red this returns 0 + 255·256 + 128·65536, meaning hue 0, saturation 255 and
			// lightness 128.
			return (int)num + (int)num2 * 256 + (int)num3 * 256 * 256;
		}

		/// <summary>
		/// Horizontally centres the selection. A single shape is centred on the slide. With several
		/// shapes, each one after the first is centred on the first shape's vertical midline. On a
		/// slide selection, every shape on every selected slide is centred on the slide.
		/// </summary>
		public void 水平居中()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange = selection.ShapeRange;
				// When shapes inside a group are selected, the child range is used. This way the
				// members move, not the whole group.
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				int count = shapeRange.Count;
				if (count == 1)
				{
					shapeRange[1].Left = this.app.ActivePresentation.PageSetup.SlideWidth / 2f - shapeRange[1].Width / 2f;
					return;
				}
				// The first shape in the range is the anchor and is never moved. The order of the
				// range decides which shape that is.
				for (int i = 2; i <= count; i++)
				{
					shapeRange[i].Left = shapeRange[1].Left + shapeRange[1].Width / 2f - shapeRange[i].Width / 2f;
				}
				return;
			}
			else if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				SlideRange slideRange = selection.SlideRange;
				float slideWidth = this.app.ActivePresentation.PageSetup.SlideWidth;
				foreach (object obj in slideRange)
				{
					Slide slide = (Slide)obj;
					for (int j = 1; j <= slide.Shapes.Count; j++)
					{
						slide.Shapes[j].Left = slideWidth / 2f - slide.Shapes[j].Width / 2f;
					}
				}
				return;
			}
			else
			{
				MessageBox.Show("请选中形状");
				return;
			}
		}

		/// <summary>
		/// Vertical counterpart of the horizontal centring command. It uses Top, Height and
		/// SlideHeight in place of Left, Width and SlideWidth, under the same anchor rule.
		/// </summary>
		public void 垂直居中()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange = selection.ShapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				int count = shapeRange.Count;
				if (count == 1)
				{
					shapeRange[1].Top = this.app.ActivePresentation.PageSetup.SlideHeight / 2f - shapeRange[1].Height / 2f;
					return;
				}
				for (int i = 2; i <= count; i++)
				{
					shapeRange[i].Top = shapeRange[1].Top + shapeRange[1].Height / 2f - shapeRange[i].Height / 2f;
				}
				return;
			}
			else if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				SlideRange slideRange = selection.SlideRange;
				float slideHeight = this.app.ActivePresentation.PageSetup.SlideHeight;
				foreach (object obj in slideRange)
				{
					Slide slide = (Slide)obj;
					for (int j = 1; j <= slide.Shapes.Count; j++)
					{
						slide.Shapes[j].Top = slideHeight / 2f - slide.Shapes[j].Height / 2f;
					}
				}
				return;
			}
			else
			{
				MessageBox.Show("请选中形状");
				return;
			}
		}

		public void 全选形状()
		{
			Slide slide = this.app.ActiveWindow.View.Slide;
			slide.Shapes.SelectAll();
		}

		/// <summary>
		/// Selects every slide by collecting each SlideIndex and building one range from them.
		/// </summary>
		public void 全选页面()
		{
			Slides slides = this.app.ActivePresentation.Slides;
			List<int> list = new List<int>();
			foreach (object obj in slides)
			{
				Slide slide = (Slide)obj;
				list.Add(slide.SlideIndex);
			}
			slides.Range(list.ToArray()).Select();
		}

		/// <summary>
		/// Duplicates the selected slides if slides are selected. Otherwise it duplicates the slide
		/// shown in the active view.
		/// </summary>
		public void 复制页面()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				selection.SlideRange.Duplicate();
				return;
			}
			Slide slide = this.app.ActiveWindow.View.Slide;
			slide.Duplicate();
		}

		/// <summary>
		/// Butts shapes edge to edge horizontally. Each shape's Left is set to the previous shape's
		/// right edge, and its Top is copied from the previous shape, so the chain starts at the
		/// first shape in the range.
		/// </summary>
		public void 水平贴边()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				MessageBox.Show("请至少选择两个形状");
				return;
			}
			ShapeRange shapeRange = selection.ShapeRange;
			ShapeRange shapeRange2;
			if (selection.HasChildShapeRange)
			{
				shapeRange2 = selection.ChildShapeRange;
			}
			else
			{
				shapeRange2 = selection.ShapeRange;
			}
			int count = shapeRange2.Count;
			if (count == 1)
			{
				// If a single group is selected, its members are chained the same way. The outer
				// loop repeats the whole pass once per member.
				if (shapeRange2[1].Type == MsoShapeType.msoGroup)
				{
					for (int i = 1; i <= shapeRange2[1].GroupItems.Count; i++)
					{
						for (int j = 2; j <= shapeRange2[1].GroupItems.Count; j++)
						{
							shapeRange2[1].GroupItems[j].Top = shapeRange2[1].GroupItems[j - 1].Top;
							shapeRange2[1].GroupItems[j].Left = shapeRange2[1].GroupItems[j - 1].Left + shapeRange2[1].GroupItems[j - 1].Width;
						}
					}
					return;
				}
				MessageBox.Show("请至少选择两个形状");
				return;
			}
			else
			{
				// Each position depends on the shape before it, which has already been moved in
				// this pass. The loop therefore has to run in ascending order.
				for (int k = 2; k <= count; k++)
				{
					shapeRange2[k].Left = shapeRange2[k - 1].Left + shapeRange2[k - 1].Width;
					shapeRange2[k].Top = shapeRange2[k - 1].Top;
				}
				return;
			}
		}

		/// <summary>
		/// Vertical counterpart of the horizontal butting command. Each shape's Top is set to the
		/// previous shape's bottom edge, and its Left is copied from the previous shape.
		/// </summary>
		public void 垂直贴边()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				MessageBox.Show("请至少选择两个形状");
				return;
			}
			ShapeRange shapeRange = selection.ShapeRange;
			ShapeRange shapeRange2;
			if (selection.HasChildShapeRange)
			{
				shapeRange2 = selection.ChildShapeRange;
			}
			else
			{
				shapeRange2 = selection.ShapeRange;
			}
			int count = shapeRange2.Count;
			if (count == 1)
			{
				if (shapeRange2[1].Type == MsoShapeType.msoGroup)
				{
					for (int i = 1; i <= shapeRange2[1].GroupItems.Count; i++)
					{
						for (int j = 2; j <= shapeRange2[1].GroupItems.Count; j++)
						{
							shapeRange2[1].GroupItems[j].Top = shapeRange2[1].GroupItems[j - 1].Top + shapeRange2[1].GroupItems[j - 1].Height;
							shapeRange2[1].GroupItems[j].Left = shapeRange2[1].GroupItems[j - 1].Left;
						}
					}
					return;
				}
				MessageBox.Show("请至少选择两个形状");
				return;
			}
			else
			{
				for (int k = 2; k <= count; k++)
				{
					shapeRange2[k].Top = shapeRange2[k - 1].Top + shapeRange2[k - 1].Height;
					shapeRange2[k].Left = shapeRange2[k - 1].Left;
				}
				return;
			}
		}

		/// <summary>
		/// Deletes every shape in the selection, or only the selected members of a group when a
		/// child range is selected.
		/// </summary>
		public void 删除()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.Delete();
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		/// <summary>
		/// The nudge and rotate commands below change each selected shape by a fixed step. Moves
		/// are 5 points, small rotations are 5 degrees, and the large ones are 90 degrees. Positive
		/// Left and Top move right and down, and positive Rotation turns clockwise.
		/// </summary>
		public void 向左移动()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.Left -= 5f;
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 向右移动()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.Left += 5f;
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 向上移动()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.Top -= 5f;
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 向下移动()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.Top += 5f;
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 顺时针旋转()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.Rotation += 5f;
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 逆时针旋转()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.Rotation -= 5f;
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 顺时针旋转90度()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.Rotation += 90f;
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 逆时针旋转90度()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.Rotation -= 90f;
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 水平翻转()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.Flip(MsoFlipCmd.msoFlipHorizontal);
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 垂直翻转()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.Flip(MsoFlipCmd.msoFlipVertical);
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		/// <summary>
		/// Grouping needs at least two shapes. The new group is selected so the next command acts
		/// on it.
		/// </summary>
		public void 组合()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange = (selection.HasChildShapeRange ? selection.ChildShapeRange : selection.ShapeRange);
				if (shapeRange.Count > 1)
				{
					shapeRange.Group().Select(MsoTriState.msoTrue);
					return;
				}
				MessageBox.Show("请选中两个以上形状");
				return;
			}
			else
			{
				MessageBox.Show("请选中形状");
				return;
			}
		}

		/// <summary>
		/// Ungroups each group in the selection and selects the pieces. Shapes that are not groups
		/// are left untouched.
		/// </summary>
		public void 取消组合()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				// The first group's pieces replace the selection; later groups' pieces are added.
				MsoTriState replace = MsoTriState.msoTrue;
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.Type == MsoShapeType.msoGroup)
					{
						shape.Ungroup().Select(replace);
						replace = MsoTriState.msoFalse;
					}
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		/// <summary>
		/// The four scale commands lock the aspect ratio before scaling, so ScaleWidth resizes the
		/// height in proportion. The shape is scaled about its centre by 0.9, 1.1, 2 or 0.5. For
		/// example, a 100×50 shape at 1.1 becomes 110×55.
		/// </summary>
		public void 缩小一点()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.LockAspectRatio == MsoTriState.msoFalse)
					{
						shape.LockAspectRatio = MsoTriState.msoTrue;
					}
					shape.ScaleWidth(0.9f, MsoTriState.msoFalse, MsoScaleFrom.msoScaleFromMiddle);
				}
				return;
			}
			else
			{
				MessageBox.Show("请选中形状");
				return;
			}
		}

		public void 放大一点()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.LockAspectRatio == MsoTriState.msoFalse)
					{
						shape.LockAspectRatio = MsoTriState.msoTrue;
					}
					shape.ScaleWidth(1.1f, MsoTriState.msoFalse, MsoScaleFrom.msoScaleFromMiddle);
				}
				return;
			}
			else
			{
				MessageBox.Show("请选中形状");
				return;
			}
		}

		public void 放大一倍()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.LockAspectRatio == MsoTriState.msoFalse)
					{
						shape.LockAspectRatio = MsoTriState.msoTrue;
					}
					shape.ScaleWidth(2f, MsoTriState.msoFalse, MsoScaleFrom.msoScaleFromMiddle);
				}
				return;
			}
			else
			{
				MessageBox.Show("请选中形状");
				return;
			}
		}

		public void 缩小一半()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.LockAspectRatio == MsoTriState.msoFalse)
					{
						shape.LockAspectRatio = MsoTriState.msoTrue;
					}
					shape.ScaleWidth(0.5f, MsoTriState.msoFalse, MsoScaleFrom.msoScaleFromMiddle);
				}
				return;
			}
			else
			{
				MessageBox.Show("请选中形状");
				return;
			}
		}

		public void 保存()
		{
			this.app.ActivePresentation.Save();
		}

		/// <summary>
		/// Appends a slide at the end that reuses the last slide's custom layout, then switches it
		/// to the blank layout. The presentation must already contain at least one slide, because
		/// slides[slides.Count] is read first.
		/// </summary>
		public void 空白版式()
		{
			Slides slides = this.app.ActivePresentation.Slides;
			CustomLayout customLayout = slides[slides.Count].CustomLayout;
			slides.AddSlide(slides.Count + 1, customLayout).Layout = PpSlideLayout.ppLayoutBlank;
		}

		public void 显示网格()
		{
			this.app.DisplayGridLines = MsoTriState.msoTrue;
		}

		public void 隐藏网格()
		{
			this.app.DisplayGridLines = MsoTriState.msoFalse;
		}

		public void 置于顶层()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.ZOrder(MsoZOrderCmd.msoBringToFront);
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 置于底层()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.ZOrder(MsoZOrderCmd.msoSendToBack);
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 上移一层()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.ZOrder(MsoZOrderCmd.msoBringForward);
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		public void 下移一层()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					shape.ZOrder(MsoZOrderCmd.msoSendBackward);
				}
				return;
			}
			MessageBox.Show("请选中形状");
		}

		/// <summary>
		/// Duplicates each selected shape and then selects only the copies. The copies are found by
		/// their names on the current view's slide.
		/// </summary>
		public void 复制()
		{
			Slide slide = this.app.ActiveWindow.View.Slide;
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				List<string> list = new List<string>();
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					list.Add(shape.Duplicate().Name);
				}
				slide.Shapes.Range(list.ToArray()).Select(MsoTriState.msoTrue);
				return;
			}
			MessageBox.Show("请选中形状");
		}

		/// <summary>
		/// Adds one rectangle for each selected shape with the same bounds. The loop then tries to
		/// move each rectangle down the stacking order toward the position just above its source
		/// shape. With nothing selected, one 100×100 rectangle is added at Left −100, which is left
		/// of the slide edge.
		/// </summary>
		public void 插入形状()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			Slide slide = this.app.ActiveWindow.View.Slide;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange = (selection.HasChildShapeRange ? selection.ChildShapeRange : selection.ShapeRange);
				List<string> list = new List<string>();
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					Shape shape2 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, shape.Left, shape.Top, shape.Width, shape.Height);
					if (!selection.HasChildShapeRange && shape.Type != MsoShapeType.msoGroup)
					{
						int num = 1;
						int num2 = 1;
						while (num2 <= num && num <= slide.Shapes.Count && shape2.ZOrderPosition > shape.ZOrderPosition + 1)
						{
							shape2.ZOrder(MsoZOrderCmd.msoSendBackward);
							num++;
							num2++;
						}
					}
					list.Add(shape2.Name);
				}
				slide.Shapes.Range(list.ToArray()).Select(MsoTriState.msoTrue);
				return;
			}
			// Left −100 places the shape off the visible slide area.
			Shape shape3 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, -100f, 0f, 100f, 100f);
			shape3.Select(MsoTriState.msoTrue);
		}

		/// <summary>
		/// Same as the rectangle insert, except the new shapes are rounded rectangles.
		/// </summary>
		public void 插入圆角矩形()
		{
			Slide slide = this.app.ActiveWindow.View.Slide;
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				List<string> list = new List<string>();
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					Shape shape2 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRoundedRectangle, shape.Left, shape.Top, shape.Width, shape.Height);
					if (!selection.HasChildShapeRange && shape.Type != MsoShapeType.msoGroup)
					{
						int num = 1;
						int num2 = 1;
						while (num2 <= num && num <= slide.Shapes.Count && shape2.ZOrderPosition > shape.ZOrderPosition + 1)
						{
							shape2.ZOrder(MsoZOrderCmd.msoSendBackward);
							num++;
							num2++;
						}
					}
					list.Add(shape2.Name);
				}
				slide.Shapes.Range(list.ToArray()).Select(MsoTriState.msoTrue);
				return;
			}
			Shape shape3 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRoundedRectangle, -100f, 0f, 100f, 100f);
			shape3.Select(MsoTriState.msoTrue);
		}

		/// <summary>
		/// Adds a 50×20 horizontal text box at (0, 40) and selects it.
		/// </summary>
		public void 插入文本框()
		{
			Slide slide = this.app.ActiveWindow.View.Slide;
			slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0f, 40f, 50f, 20f).Select(MsoTriState.msoTrue);
		}

		public void 记事本()
		{
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
			{
				FileName = "notepad.exe "
			});
		}

		public void 计算器()
		{
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
			{
				FileName = "calc.exe "
			});
		}

		/// <summary>
		/// Offers a Save As dialog with .pptx and .ppt filters. The suggested file name is the
		/// current name, without its extension, with "_1" appended. The file is saved in the
		/// default format, or in the 97-2003 format for the .ppt filter, without embedding fonts.
		/// </summary>
		public void 另存为()
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "PowerPoint 演示文稿（*.pptx）|*.pptx|PowerPoint 97-2003 演示文稿（*.ppt）|*.ppt";
			saveFileDialog.FileName = System.IO.Path.GetFileNameWithoutExtension(this.app.ActivePresentation.Name) + "_1";
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.AddExtension = true;
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.app.ActivePresentation.SaveAs(saveFileDialog.FileName, saveFileDialog.FilterIndex == 2 ? PpSaveAsFileType.ppSaveAsPresentation : PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoFalse);
			}
		}

		/// <summary>
		/// Sets a black solid fill. Shapes are filled directly. For slides, the master background
		/// is detached first so the slide's own fill can take effect. Per-item errors are
		/// swallowed, so one shape that has no fill does not stop the rest.
		/// </summary>
		public void 填充黑色()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					try
					{
						Shape shape = (Shape)obj;
						shape.Fill.Solid();
						shape.Fill.ForeColor.RGB = 0;
					}
					catch
					{
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj2 in selection.SlideRange)
				{
					try
					{
						Slide slide = (Slide)obj2;
						slide.FollowMasterBackground = MsoTriState.msoFalse;
						slide.Background.Fill.Solid();
						slide.Background.Fill.ForeColor.RGB = 0;
					}
					catch
					{
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				Slide slide2 = this.app.ActiveWindow.View.Slide;
				try
				{
					slide2.FollowMasterBackground = MsoTriState.msoFalse;
					slide2.Background.Fill.Solid();
					slide2.Background.Fill.ForeColor.RGB = 0;
					return;
				}
				catch
				{
					return;
				}
			}
			MessageBox.Show("请选中形状");
		}

		/// <summary>
		/// Sets a white fill. On shapes, only the fore colour is set, and no Solid call is made
		/// beforehand. 16777215 is 255 + 255·256 + 255·65536.
		/// </summary>
		public void 填充白色()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					try
					{
						Shape shape = (Shape)obj;
						shape.Fill.ForeColor.RGB = 16777215;
					}
					catch
					{
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj2 in selection.SlideRange)
				{
					try
					{
						Slide slide = (Slide)obj2;
						slide.FollowMasterBackground = MsoTriState.msoFalse;
						slide.Background.Fill.Solid();
						slide.Background.Fill.ForeColor.RGB = 16777215;
					}
					catch
					{
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				Slide slide2 = this.app.ActiveWindow.View.Slide;
				try
				{
					slide2.FollowMasterBackground = MsoTriState.msoFalse;
					slide2.Background.Fill.Solid();
					slide2.Background.Fill.ForeColor.RGB = 16777215;
					return;
				}
				catch
				{
					return;
				}
			}
			MessageBox.Show("请选中形状");
		}

		/// <summary>
		/// Raises lightness by 10 on the 0–255 HSL scale. It works on solid fills and on each
		/// gradient stop, for shapes, group members, selected slides, or the current slide when
		/// nothing is selected. A step that would push lightness above 255 is skipped, so the
		/// colour is left unchanged instead of being clamped. Pictures instead get their Brightness
		/// raised by 0.05, but only while it is at most 0.95.
		/// </summary>
		public void 提高亮度()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.Type == MsoShapeType.msoPicture)
					{
						if (shape.PictureFormat.Brightness <= 0.95f)
						{
							shape.PictureFormat.Brightness += 0.05f;
						}
					}
					else if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
					{
						if (shape.Fill.Type == MsoFillType.msoFillSolid)
						{
							int rgb = shape.Fill.ForeColor.RGB;
							// Unpacks the Office colour: red is the low byte, green the middle
							// byte and blue the high byte. For example, 255 unpacks to (255, 0,
							// 0).
							int num = rgb % 256;
							int num2 = rgb / 256 % 256;
							int num3 = rgb / 256 / 256 % 256;
							int num4 = this.Rgb2Hsl(num, num2, num3);
							int num5 = num4 % 256;
							int num6 = num4 / 256 % 256;
							// Lightness is the third byte of the packed Rgb2Hsl result. Pure red
							// gives 128, which becomes 138 here.
							int num7 = num4 / 256 / 256 % 256 + 10;
							if (num7 <= 255)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(num5, num6, num7);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int num8 = rgb2 % 256;
								int num9 = rgb2 / 256 % 256;
								int num10 = rgb2 / 256 / 256 % 256;
								int num11 = this.Rgb2Hsl(num8, num9, num10);
								int num12 = num11 % 256;
								int num13 = num11 / 256 % 256;
								int num14 = num11 / 256 / 256 % 256 + 10;
								if (num14 <= 255)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(num12, num13, num14);
								}
							}
						}
					}
					else if (shape.Type == MsoShapeType.msoGroup)
					{
						// Group members are handled by fill type alone, without checking their
						// shape type. Nested groups are not descended into.
						foreach (object obj2 in shape.GroupItems)
						{
							Shape shape2 = (Shape)obj2;
							if (shape2.Fill.Type == MsoFillType.msoFillSolid)
							{
								int rgb3 = shape2.Fill.ForeColor.RGB;
								int num15 = rgb3 % 256;
								int num16 = rgb3 / 256 % 256;
								int num17 = rgb3 / 256 / 256 % 256;
								int num18 = this.Rgb2Hsl(num15, num16, num17);
								int num19 = num18 % 256;
								int num20 = num18 / 256 % 256;
								int num21 = num18 / 256 / 256 % 256 + 10;
								if (num21 <= 255)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(num19, num20, num21);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int num22 = rgb4 % 256;
									int num23 = rgb4 / 256 % 256;
									int num24 = rgb4 / 256 / 256 % 256;
									int num25 = this.Rgb2Hsl(num22, num23, num24);
									int num26 = num25 % 256;
									int num27 = num25 / 256 % 256;
									int num28 = num25 / 256 / 256 % 256 + 10;
									if (num28 <= 255)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(num26, num27, num28);
									}
								}
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj3 in selection.SlideRange)
				{
					Slide slide = (Slide)obj3;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid)
					{
						int rgb5 = slide.Background.Fill.ForeColor.RGB;
						int num29 = rgb5 % 256;
						int num30 = rgb5 / 256 % 256;
						int num31 = rgb5 / 256 / 256 % 256;
						int num32 = this.Rgb2Hsl(num29, num30, num31);
						int num33 = num32 % 256;
						int num34 = num32 / 256 % 256;
						int num35 = num32 / 256 / 256 % 256 + 10;
						if (num35 <= 255)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num33, num34, num35);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int num36 = rgb6 % 256;
							int num37 = rgb6 / 256 % 256;
							int num38 = rgb6 / 256 / 256 % 256;
							int num39 = this.Rgb2Hsl(num36, num37, num38);
							int num40 = num39 % 256;
							int num41 = num39 / 256 % 256;
							int num42 = num39 / 256 / 256 % 256 + 10;
							if (num42 <= 255)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(num40, num41, num42);
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				Slide slide2 = this.app.ActiveWindow.View.Slide;
				if (slide2.Background.Fill.Type == MsoFillType.msoFillSolid)
				{
					int rgb7 = slide2.Background.Fill.ForeColor.RGB;
					int num43 = rgb7 % 256;
					int num44 = rgb7 / 256 % 256;
					int num45 = rgb7 / 256 / 256 % 256;
					int num46 = this.Rgb2Hsl(num43, num44, num45);
					int num47 = num46 % 256;
					int num48 = num46 / 256 % 256;
					int num49 = num46 / 256 / 256 % 256 + 10;
					if (num49 <= 255)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num47, num48, num49);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int num50 = rgb8 % 256;
						int num51 = rgb8 / 256 % 256;
						int num52 = rgb8 / 256 / 256 % 256;
						int num53 = this.Rgb2Hsl(num50, num51, num52);
						int num54 = num53 % 256;
						int num55 = num53 / 256 % 256;
						int num56 = num53 / 256 / 256 % 256 + 10;
						if (num56 <= 255)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(num54, num55, num56);
						}
					}
					return;
				}
			}
			else
			{
				MessageBox.Show("请选中形状");
			}
		}

		/// <summary>
		/// Mirror of the brighten command. It lowers lightness by 10, or picture Brightness by
		/// 0.05, and skips any step that would go below 0.
		/// </summary>
		public void 降低亮度()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.Type == MsoShapeType.msoPicture)
					{
						if (shape.PictureFormat.Brightness >= 0.05f)
						{
							shape.PictureFormat.Brightness -= 0.05f;
						}
					}
					else if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
					{
						if (shape.Fill.Type == MsoFillType.msoFillSolid)
						{
							int rgb = shape.Fill.ForeColor.RGB;
							int num = rgb % 256;
							int num2 = rgb / 256 % 256;
							int num3 = rgb / 256 / 256 % 256;
							int num4 = this.Rgb2Hsl(num, num2, num3);
							int num5 = num4 % 256;
							int num6 = num4 / 256 % 256;
							int num7 = num4 / 256 / 256 % 256 - 10;
							if (num7 >= 0)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(num5, num6, num7);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int num8 = rgb2 % 256;
								int num9 = rgb2 / 256 % 256;
								int num10 = rgb2 / 256 / 256 % 256;
								int num11 = this.Rgb2Hsl(num8, num9, num10);
								int num12 = num11 % 256;
								int num13 = num11 / 256 % 256;
								int num14 = num11 / 256 / 256 % 256 - 10;
								if (num14 >= 0)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(num12, num13, num14);
								}
							}
						}
					}
					else if (shape.Type == MsoShapeType.msoGroup)
					{
						foreach (object obj2 in shape.GroupItems)
						{
							Shape shape2 = (Shape)obj2;
							if (shape2.Fill.Type == MsoFillType.msoFillSolid)
							{
								int rgb3 = shape2.Fill.ForeColor.RGB;
								int num15 = rgb3 % 256;
								int num16 = rgb3 / 256 % 256;
								int num17 = rgb3 / 256 / 256 % 256;
								int num18 = this.Rgb2Hsl(num15, num16, num17);
								int num19 = num18 % 256;
								int num20 = num18 / 256 % 256;
								int num21 = num18 / 256 / 256 % 256 - 10;
								if (num21 >= 0)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(num19, num20, num21);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int num22 = rgb4 % 256;
									int num23 = rgb4 / 256 % 256;
									int num24 = rgb4 / 256 / 256 % 256;
									int num25 = this.Rgb2Hsl(num22, num23, num24);
									int num26 = num25 % 256;
									int num27 = num25 / 256 % 256;
									int num28 = num25 / 256 / 256 % 256 - 10;
									if (num28 >= 0)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(num26, num27, num28);
									}
								}
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj3 in selection.SlideRange)
				{
					Slide slide = (Slide)obj3;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid)
					{
						int rgb5 = slide.Background.Fill.ForeColor.RGB;
						int num29 = rgb5 % 256;
						int num30 = rgb5 / 256 % 256;
						int num31 = rgb5 / 256 / 256 % 256;
						int num32 = this.Rgb2Hsl(num29, num30, num31);
						int num33 = num32 % 256;
						int num34 = num32 / 256 % 256;
						int num35 = num32 / 256 / 256 % 256 - 10;
						if (num35 >= 0)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num33, num34, num35);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int num36 = rgb6 % 256;
							int num37 = rgb6 / 256 % 256;
							int num38 = rgb6 / 256 / 256 % 256;
							int num39 = this.Rgb2Hsl(num36, num37, num38);
							int num40 = num39 % 256;
							int num41 = num39 / 256 % 256;
							int num42 = num39 / 256 / 256 % 256 - 10;
							if (num42 >= 0)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(num40, num41, num42);
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				Slide slide2 = this.app.ActiveWindow.View.Slide;
				if (slide2.Background.Fill.Type == MsoFillType.msoFillSolid)
				{
					int rgb7 = slide2.Background.Fill.ForeColor.RGB;
					int num43 = rgb7 % 256;
					int num44 = rgb7 / 256 % 256;
					int num45 = rgb7 / 256 / 256 % 256;
					int num46 = this.Rgb2Hsl(num43, num44, num45);
					int num47 = num46 % 256;
					int num48 = num46 / 256 % 256;
					int num49 = num46 / 256 / 256 % 256 - 10;
					if (num49 >= 0)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num47, num48, num49);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int num50 = rgb8 % 256;
						int num51 = rgb8 / 256 % 256;
						int num52 = rgb8 / 256 / 256 % 256;
						int num53 = this.Rgb2Hsl(num50, num51, num52);
						int num54 = num53 % 256;
						int num55 = num53 / 256 % 256;
						int num56 = num53 / 256 / 256 % 256 - 10;
						if (num56 >= 0)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(num54, num55, num56);
						}
					}
					return;
				}
			}
			else
			{
				MessageBox.Show("请选中形状");
			}
		}

		/// <summary>
		/// Raises saturation, the middle byte of the HSL pack, by 10. Hue and lightness are kept. A
		/// step past 255 is skipped. Pictures are not handled by this command.
		/// </summary>
		public void 提高饱和度()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
					{
						if (shape.Fill.Type == MsoFillType.msoFillSolid)
						{
							int rgb = shape.Fill.ForeColor.RGB;
							int num = rgb % 256;
							int num2 = rgb / 256 % 256;
							int num3 = rgb / 256 / 256 % 256;
							int num4 = this.Rgb2Hsl(num, num2, num3);
							int num5 = num4 % 256;
							int num6 = num4 / 256 % 256;
							int num7 = num4 / 256 / 256 % 256;
							int num8 = num6 + 10;
							if (num8 <= 255)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(num5, num8, num7);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int num9 = rgb2 % 256;
								int num10 = rgb2 / 256 % 256;
								int num11 = rgb2 / 256 / 256 % 256;
								int num12 = this.Rgb2Hsl(num9, num10, num11);
								int num13 = num12 % 256;
								int num14 = num12 / 256 % 256;
								int num15 = num12 / 256 / 256 % 256;
								int num16 = num14 + 10;
								if (num16 <= 255)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(num13, num16, num15);
								}
							}
						}
					}
					else if (shape.Type == MsoShapeType.msoGroup)
					{
						foreach (object obj2 in shape.GroupItems)
						{
							Shape shape2 = (Shape)obj2;
							if (shape2.Fill.Type == MsoFillType.msoFillSolid)
							{
								int rgb3 = shape2.Fill.ForeColor.RGB;
								int num17 = rgb3 % 256;
								int num18 = rgb3 / 256 % 256;
								int num19 = rgb3 / 256 / 256 % 256;
								int num20 = this.Rgb2Hsl(num17, num18, num19);
								int num21 = num20 % 256;
								int num22 = num20 / 256 % 256;
								int num23 = num20 / 256 / 256 % 256;
								int num24 = num22 + 10;
								if (num24 <= 255)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(num21, num24, num23);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int num25 = rgb4 % 256;
									int num26 = rgb4 / 256 % 256;
									int num27 = rgb4 / 256 / 256 % 256;
									int num28 = this.Rgb2Hsl(num25, num26, num27);
									int num29 = num28 % 256;
									int num30 = num28 / 256 % 256;
									int num31 = num28 / 256 / 256 % 256;
									int num32 = num30 + 10;
									if (num32 <= 255)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(num29, num32, num31);
									}
								}
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj3 in selection.SlideRange)
				{
					Slide slide = (Slide)obj3;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid)
					{
						int rgb5 = slide.Background.Fill.ForeColor.RGB;
						int num33 = rgb5 % 256;
						int num34 = rgb5 / 256 % 256;
						int num35 = rgb5 / 256 / 256 % 256;
						int num36 = this.Rgb2Hsl(num33, num34, num35);
						int num37 = num36 % 256;
						int num38 = num36 / 256 % 256;
						int num39 = num36 / 256 / 256 % 256;
						int num40 = num38 + 10;
						if (num40 <= 255)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num37, num40, num39);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int num41 = rgb6 % 256;
							int num42 = rgb6 / 256 % 256;
							int num43 = rgb6 / 256 / 256 % 256;
							int num44 = this.Rgb2Hsl(num41, num42, num43);
							int num45 = num44 % 256;
							int num46 = num44 / 256 % 256;
							int num47 = num44 / 256 / 256 % 256;
							int num48 = num46 + 10;
							if (num48 <= 255)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(num45, num48, num47);
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				Slide slide2 = this.app.ActiveWindow.View.Slide;
				if (slide2.Background.Fill.Type == MsoFillType.msoFillSolid)
				{
					int rgb7 = slide2.Background.Fill.ForeColor.RGB;
					int num49 = rgb7 % 256;
					int num50 = rgb7 / 256 % 256;
					int num51 = rgb7 / 256 / 256 % 256;
					int num52 = this.Rgb2Hsl(num49, num50, num51);
					int num53 = num52 % 256;
					int num54 = num52 / 256 % 256;
					int num55 = num52 / 256 / 256 % 256;
					int num56 = num54 + 10;
					if (num56 <= 255)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num53, num56, num55);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int num57 = rgb8 % 256;
						int num58 = rgb8 / 256 % 256;
						int num59 = rgb8 / 256 / 256 % 256;
						int num60 = this.Rgb2Hsl(num57, num58, num59);
						int num61 = num60 % 256;
						int num62 = num60 / 256 % 256;
						int num63 = num60 / 256 / 256 % 256;
						int num64 = num62 + 10;
						if (num64 <= 255)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(num61, num64, num63);
						}
					}
					return;
				}
			}
			else
			{
				MessageBox.Show("请选中形状");
			}
		}

		/// <summary>
		/// Lowers saturation by 10. A step below 0 is skipped.
		/// </summary>
		public void 降低饱和度()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
					{
						if (shape.Fill.Type == MsoFillType.msoFillSolid)
						{
							int rgb = shape.Fill.ForeColor.RGB;
							int num = rgb % 256;
							int num2 = rgb / 256 % 256;
							int num3 = rgb / 256 / 256 % 256;
							int num4 = this.Rgb2Hsl(num, num2, num3);
							int num5 = num4 % 256;
							int num6 = num4 / 256 % 256;
							int num7 = num4 / 256 / 256 % 256;
							int num8 = num6 - 10;
							if (num8 >= 0)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(num5, num8, num7);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int num9 = rgb2 % 256;
								int num10 = rgb2 / 256 % 256;
								int num11 = rgb2 / 256 / 256 % 256;
								int num12 = this.Rgb2Hsl(num9, num10, num11);
								int num13 = num12 % 256;
								int num14 = num12 / 256 % 256;
								int num15 = num12 / 256 / 256 % 256;
								int num16 = num14 - 10;
								if (num16 >= 0)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(num13, num16, num15);
								}
							}
						}
					}
					else if (shape.Type == MsoShapeType.msoGroup)
					{
						foreach (object obj2 in shape.GroupItems)
						{
							Shape shape2 = (Shape)obj2;
							if (shape2.Fill.Type == MsoFillType.msoFillSolid)
							{
								int rgb3 = shape2.Fill.ForeColor.RGB;
								int num17 = rgb3 % 256;
								int num18 = rgb3 / 256 % 256;
								int num19 = rgb3 / 256 / 256 % 256;
								int num20 = this.Rgb2Hsl(num17, num18, num19);
								int num21 = num20 % 256;
								int num22 = num20 / 256 % 256;
								int num23 = num20 / 256 / 256 % 256;
								int num24 = num22 - 10;
								if (num24 >= 0)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(num21, num24, num23);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int num25 = rgb4 % 256;
									int num26 = rgb4 / 256 % 256;
									int num27 = rgb4 / 256 / 256 % 256;
									int num28 = this.Rgb2Hsl(num25, num26, num27);
									int num29 = num28 % 256;
									int num30 = num28 / 256 % 256;
									int num31 = num28 / 256 / 256 % 256;
									int num32 = num30 - 10;
									if (num32 >= 0)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(num29, num32, num31);
									}
								}
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj3 in selection.SlideRange)
				{
					Slide slide = (Slide)obj3;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid)
					{
						int rgb5 = slide.Background.Fill.ForeColor.RGB;
						int num33 = rgb5 % 256;
						int num34 = rgb5 / 256 % 256;
						int num35 = rgb5 / 256 / 256 % 256;
						int num36 = this.Rgb2Hsl(num33, num34, num35);
						int num37 = num36 % 256;
						int num38 = num36 / 256 % 256;
						int num39 = num36 / 256 / 256 % 256;
						int num40 = num38 - 10;
						if (num40 >= 0)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num37, num40, num39);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int num41 = rgb6 % 256;
							int num42 = rgb6 / 256 % 256;
							int num43 = rgb6 / 256 / 256 % 256;
							int num44 = this.Rgb2Hsl(num41, num42, num43);
							int num45 = num44 % 256;
							int num46 = num44 / 256 % 256;
							int num47 = num44 / 256 / 256 % 256;
							int num48 = num46 - 10;
							if (num48 >= 0)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(num45, num48, num47);
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				Slide slide2 = this.app.ActiveWindow.View.Slide;
				if (slide2.Background.Fill.Type == MsoFillType.msoFillSolid)
				{
					int rgb7 = slide2.Background.Fill.ForeColor.RGB;
					int num49 = rgb7 % 256;
					int num50 = rgb7 / 256 % 256;
					int num51 = rgb7 / 256 / 256 % 256;
					int num52 = this.Rgb2Hsl(num49, num50, num51);
					int num53 = num52 % 256;
					int num54 = num52 / 256 % 256;
					int num55 = num52 / 256 / 256 % 256;
					int num56 = num54 - 10;
					if (num56 >= 0)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num53, num56, num55);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int num57 = rgb8 % 256;
						int num58 = rgb8 / 256 % 256;
						int num59 = rgb8 / 256 / 256 % 256;
						int num60 = this.Rgb2Hsl(num57, num58, num59);
						int num61 = num60 % 256;
						int num62 = num60 / 256 % 256;
						int num63 = num60 / 256 / 256 % 256;
						int num64 = num62 - 10;
						if (num64 >= 0)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(num61, num64, num63);
						}
					}
					return;
				}
			}
			else
			{
				MessageBox.Show("请选中形状");
			}
		}

		/// <summary>
		/// Raises hue, the low byte of the HSL pack, by 10 on the 0–255 scale. The hue does not
		/// wrap around: a step past 255 is skipped, so hues from 246 upward stay where they are.
		/// </summary>
		public void 提高色调()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
					{
						if (shape.Fill.Type == MsoFillType.msoFillSolid)
						{
							int rgb = shape.Fill.ForeColor.RGB;
							int num = rgb % 256;
							int num2 = rgb / 256 % 256;
							int num3 = rgb / 256 / 256 % 256;
							int num4 = this.Rgb2Hsl(num, num2, num3);
							int num5 = num4 % 256;
							int num6 = num4 / 256 % 256;
							int num7 = num4 / 256 / 256 % 256;
							int num8 = num5 + 10;
							if (num8 <= 255)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(num8, num6, num7);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int num9 = rgb2 % 256;
								int num10 = rgb2 / 256 % 256;
								int num11 = rgb2 / 256 / 256 % 256;
								int num12 = this.Rgb2Hsl(num9, num10, num11);
								int num13 = num12 % 256;
								int num14 = num12 / 256 % 256;
								int num15 = num12 / 256 / 256 % 256;
								int num16 = num13 + 10;
								if (num16 <= 255)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(num16, num14, num15);
								}
							}
						}
					}
					else if (shape.Type == MsoShapeType.msoGroup)
					{
						foreach (object obj2 in shape.GroupItems)
						{
							Shape shape2 = (Shape)obj2;
							if (shape2.Fill.Type == MsoFillType.msoFillSolid)
							{
								int rgb3 = shape2.Fill.ForeColor.RGB;
								int num17 = rgb3 % 256;
								int num18 = rgb3 / 256 % 256;
								int num19 = rgb3 / 256 / 256 % 256;
								int num20 = this.Rgb2Hsl(num17, num18, num19);
								int num21 = num20 % 256;
								int num22 = num20 / 256 % 256;
								int num23 = num20 / 256 / 256 % 256;
								int num24 = num21 + 10;
								if (num24 <= 255)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(num24, num22, num23);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int num25 = rgb4 % 256;
									int num26 = rgb4 / 256 % 256;
									int num27 = rgb4 / 256 / 256 % 256;
									int num28 = this.Rgb2Hsl(num25, num26, num27);
									int num29 = num28 % 256;
									int num30 = num28 / 256 % 256;
									int num31 = num28 / 256 / 256 % 256;
									int num32 = num29 + 10;
									if (num32 <= 255)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(num32, num30, num31);
									}
								}
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj3 in selection.SlideRange)
				{
					Slide slide = (Slide)obj3;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid)
					{
						int rgb5 = slide.Background.Fill.ForeColor.RGB;
						int num33 = rgb5 % 256;
						int num34 = rgb5 / 256 % 256;
						int num35 = rgb5 / 256 / 256 % 256;
						int num36 = this.Rgb2Hsl(num33, num34, num35);
						int num37 = num36 % 256;
						int num38 = num36 / 256 % 256;
						int num39 = num36 / 256 / 256 % 256;
						int num40 = num37 + 10;
						if (num40 <= 255)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num40, num38, num39);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int num41 = rgb6 % 256;
							int num42 = rgb6 / 256 % 256;
							int num43 = rgb6 / 256 / 256 % 256;
							int num44 = this.Rgb2Hsl(num41, num42, num43);
							int num45 = num44 % 256;
							int num46 = num44 / 256 % 256;
							int num47 = num44 / 256 / 256 % 256;
							int num48 = num45 + 10;
							if (num48 <= 255)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(num48, num46, num47);
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				Slide slide2 = this.app.ActiveWindow.View.Slide;
				if (slide2.Background.Fill.Type == MsoFillType.msoFillSolid)
				{
					int rgb7 = slide2.Background.Fill.ForeColor.RGB;
					int num49 = rgb7 % 256;
					int num50 = rgb7 / 256 % 256;
					int num51 = rgb7 / 256 / 256 % 256;
					int num52 = this.Rgb2Hsl(num49, num50, num51);
					int num53 = num52 % 256;
					int num54 = num52 / 256 % 256;
					int num55 = num52 / 256 / 256 % 256;
					int num56 = num53 + 10;
					if (num56 <= 255)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num56, num54, num55);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int num57 = rgb8 % 256;
						int num58 = rgb8 / 256 % 256;
						int num59 = rgb8 / 256 / 256 % 256;
						int num60 = this.Rgb2Hsl(num57, num58, num59);
						int num61 = num60 % 256;
						int num62 = num60 / 256 % 256;
						int num63 = num60 / 256 / 256 % 256;
						int num64 = num61 + 10;
						if (num64 <= 255)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(num64, num62, num63);
						}
					}
					return;
				}
			}
			else
			{
				MessageBox.Show("请选中形状");
			}
		}

		/// <summary>
		/// Lowers hue by 10. It does not wrap, so hues below 10 are left unchanged.
		/// </summary>
		public void 降低色调()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
					{
						if (shape.Fill.Type == MsoFillType.msoFillSolid)
						{
							int rgb = shape.Fill.ForeColor.RGB;
							int num = rgb % 256;
							int num2 = rgb / 256 % 256;
							int num3 = rgb / 256 / 256 % 256;
							int num4 = this.Rgb2Hsl(num, num2, num3);
							int num5 = num4 % 256;
							int num6 = num4 / 256 % 256;
							int num7 = num4 / 256 / 256 % 256;
							int num8 = num5 - 10;
							if (num8 >= 0)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(num8, num6, num7);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int num9 = rgb2 % 256;
								int num10 = rgb2 / 256 % 256;
								int num11 = rgb2 / 256 / 256 % 256;
								int num12 = this.Rgb2Hsl(num9, num10, num11);
								int num13 = num12 % 256;
								int num14 = num12 / 256 % 256;
								int num15 = num12 / 256 / 256 % 256;
								int num16 = num13 - 10;
								if (num16 >= 0)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(num16, num14, num15);
								}
							}
						}
					}
					else if (shape.Type == MsoShapeType.msoGroup)
					{
						foreach (object obj2 in shape.GroupItems)
						{
							Shape shape2 = (Shape)obj2;
							if (shape2.Fill.Type == MsoFillType.msoFillSolid)
							{
								int rgb3 = shape2.Fill.ForeColor.RGB;
								int num17 = rgb3 % 256;
								int num18 = rgb3 / 256 % 256;
								int num19 = rgb3 / 256 / 256 % 256;
								int num20 = this.Rgb2Hsl(num17, num18, num19);
								int num21 = num20 % 256;
								int num22 = num20 / 256 % 256;
								int num23 = num20 / 256 / 256 % 256;
								int num24 = num21 - 10;
								if (num24 >= 0)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(num24, num22, num23);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int num25 = rgb4 % 256;
									int num26 = rgb4 / 256 % 256;
									int num27 = rgb4 / 256 / 256 % 256;
									int num28 = this.Rgb2Hsl(num25, num26, num27);
									int num29 = num28 % 256;
									int num30 = num28 / 256 % 256;
									int num31 = num28 / 256 / 256 % 256;
									int num32 = num29 - 10;
									if (num32 >= 0)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(num32, num30, num31);
									}
								}
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj3 in selection.SlideRange)
				{
					Slide slide = (Slide)obj3;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid)
					{
						int rgb5 = slide.Background.Fill.ForeColor.RGB;
						int num33 = rgb5 % 256;
						int num34 = rgb5 / 256 % 256;
						int num35 = rgb5 / 256 / 256 % 256;
						int num36 = this.Rgb2Hsl(num33, num34, num35);
						int num37 = num36 % 256;
						int num38 = num36 / 256 % 256;
						int num39 = num36 / 256 / 256 % 256;
						int num40 = num37 - 10;
						if (num40 >= 0)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num40, num38, num39);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int num41 = rgb6 % 256;
							int num42 = rgb6 / 256 % 256;
							int num43 = rgb6 / 256 / 256 % 256;
							int num44 = this.Rgb2Hsl(num41, num42, num43);
							int num45 = num44 % 256;
							int num46 = num44 / 256 % 256;
							int num47 = num44 / 256 / 256 % 256;
							int num48 = num45 - 10;
							if (num48 >= 0)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(num48, num46, num47);
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				Slide slide2 = this.app.ActiveWindow.View.Slide;
				if (slide2.Background.Fill.Type == MsoFillType.msoFillSolid)
				{
					int rgb7 = slide2.Background.Fill.ForeColor.RGB;
					int num49 = rgb7 % 256;
					int num50 = rgb7 / 256 % 256;
					int num51 = rgb7 / 256 / 256 % 256;
					int num52 = this.Rgb2Hsl(num49, num50, num51);
					int num53 = num52 % 256;
					int num54 = num52 / 256 % 256;
					int num55 = num52 / 256 / 256 % 256;
					int num56 = num53 - 10;
					if (num56 >= 0)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(num56, num54, num55);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int num57 = rgb8 % 256;
						int num58 = rgb8 / 256 % 256;
						int num59 = rgb8 / 256 / 256 % 256;
						int num60 = this.Rgb2Hsl(num57, num58, num59);
						int num61 = num60 % 256;
						int num62 = num60 / 256 % 256;
						int num63 = num60 / 256 / 256 % 256;
						int num64 = num61 - 10;
						if (num64 >= 0)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(num64, num62, num63);
						}
					}
					return;
				}
			}
			else
			{
				MessageBox.Show("请选中形状");
			}
		}

		/// <summary>
		/// Raises fill transparency by 0.1 for solid fills and for each gradient stop. A value
		/// above 0.9 is left as it is, so the result stays at or below about 1.0.
		/// </summary>
		public void 提高透明度()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
					{
						if (shape.Fill.Type == MsoFillType.msoFillSolid)
						{
							if (shape.Fill.Transparency <= 0.9f)
							{
								shape.Fill.Transparency += 0.1f;
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								if (shape.Fill.GradientStops[i].Transparency <= 0.9f)
								{
									shape.Fill.GradientStops[i].Transparency += 0.1f;
								}
							}
						}
					}
					else if (shape.Type == MsoShapeType.msoGroup)
					{
						foreach (object obj2 in shape.GroupItems)
						{
							Shape shape2 = (Shape)obj2;
							if (shape2.Fill.Type == MsoFillType.msoFillSolid)
							{
								if (shape2.Fill.Transparency <= 0.9f)
								{
									shape2.Fill.Transparency += 0.1f;
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									if (shape2.Fill.GradientStops[j].Transparency <= 0.9f)
									{
										shape2.Fill.GradientStops[j].Transparency += 0.1f;
									}
								}
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj3 in selection.SlideRange)
				{
					Slide slide = (Slide)obj3;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid)
					{
						if (slide.Background.Fill.Transparency <= 0.9f)
						{
							slide.Background.Fill.Transparency += 0.1f;
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							if (slide.Background.Fill.GradientStops[k].Transparency <= 0.9f)
							{
								slide.Background.Fill.GradientStops[k].Transparency += 0.1f;
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				Slide slide2 = this.app.ActiveWindow.View.Slide;
				if (slide2.Background.Fill.Type == MsoFillType.msoFillSolid)
				{
					if (slide2.Background.Fill.Transparency <= 0.9f)
					{
						slide2.Background.Fill.Transparency += 0.1f;
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						if (slide2.Background.Fill.GradientStops[l].Transparency <= 0.9f)
						{
							slide2.Background.Fill.GradientStops[l].Transparency += 0.1f;
						}
					}
					return;
				}
			}
			else
			{
				MessageBox.Show("请选中形状");
			}
		}

		/// <summary>
		/// Lowers transparency by 0.1. Values under 0.1 are left as they are, so the result never
		/// goes below 0.
		/// </summary>
		public void 降低透明度()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange;
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				else
				{
					shapeRange = selection.ShapeRange;
				}
				foreach (object obj in shapeRange)
				{
					Shape shape = (Shape)obj;
					if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
					{
						if (shape.Fill.Type == MsoFillType.msoFillSolid)
						{
							if (shape.Fill.Transparency >= 0.1f)
							{
								shape.Fill.Transparency -= 0.1f;
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								if (shape.Fill.GradientStops[i].Transparency >= 0.1f)
								{
									shape.Fill.GradientStops[i].Transparency -= 0.1f;
								}
							}
						}
					}
					else if (shape.Type == MsoShapeType.msoGroup)
					{
						foreach (object obj2 in shape.GroupItems)
						{
							Shape shape2 = (Shape)obj2;
							if (shape2.Fill.Type == MsoFillType.msoFillSolid)
							{
								if (shape2.Fill.Transparency >= 0.1f)
								{
									shape2.Fill.Transparency -= 0.1f;
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									if (shape2.Fill.GradientStops[j].Transparency >= 0.1f)
									{
										shape2.Fill.GradientStops[j].Transparency -= 0.1f;
									}
								}
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj3 in selection.SlideRange)
				{
					Slide slide = (Slide)obj3;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid)
					{
						if (slide.Background.Fill.Transparency >= 0.1f)
						{
							slide.Background.Fill.Transparency -= 0.1f;
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							if (slide.Background.Fill.GradientStops[k].Transparency >= 0.1f)
							{
								slide.Background.Fill.GradientStops[k].Transparency -= 0.1f;
							}
						}
					}
				}
				return;
			}
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				Slide slide2 = this.app.ActiveWindow.View.Slide;
				if (slide2.Background.Fill.Type == MsoFillType.msoFillSolid)
				{
					if (slide2.Background.Fill.Transparency >= 0.1f)
					{
						slide2.Background.Fill.Transparency -= 0.1f;
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						if (slide2.Background.Fill.GradientStops[l].Transparency >= 0.1f)
						{
							slide2.Background.Fill.GradientStops[l].Transparency -= 0.1f;
						}
					}
					return;
				}
			}
			else
			{
				MessageBox.Show("请选中形状");
			}
		}

		/// <summary>
		/// Binds to the add-in's host PowerPoint application. Every command reads the active window
		/// and presentation through it.
		/// </summary>
		public Lanveto_Command()
		{
			this.app = OneKeyTools10.Globals.ThisAddIn.Application;
		}

		private Microsoft.Office.Interop.PowerPoint.Application app;
	}
}
