/*
 * Collects PowerPoint editing commands that act on the active window: aligning, chaining, nudging,
 * rotating, flipping, scaling, layering, grouping, duplicating and inserting shapes, plus slide,
 * save, grid and colour commands. Many commands read the selection once and use the child shape
 * range when shapes inside a group are picked, otherwise the top-level range. They then apply the
 * same change to each item in range order and show a message box when the selection type does not
 * fit. The colour commands unpack Office's integer RGB, where red is the low byte, into hue,
 * saturation and lightness on a 0-255 scale with Rgb2Hsl. They shift one component by 10 and
 * repack it with Hsl2Rgb. The only shared state is the application reference captured by the
 * constructor, so every command works on whatever presentation, window and selection are active
 * when it runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools
{
	/// <summary>
	/// Exposes parameterless public commands that read live state from PowerPoint at each call and
	/// cache nothing between calls, so the commands can be invoked in any order.
	/// </summary>
	public class Lanveto_Command
	{
		/// <summary>
		/// Converts hue, saturation and lightness, each on a 0-255 scale, into a packed colour
		/// whose low byte is red, middle byte green and high byte blue. This is the layout the
		/// callers split apart with % 256 and / 256. It is the partner of Rgb2Hsl, but it truncates
		/// channels instead of rounding them.
		/// </summary>
		private int Hsl2Rgb(int h, int s, int l)
		{
			// Scaling to fractions lets the HSL formulas below work on 0-1. A hue of 255 becomes
			// 1.0, one full turn.
			float hue = h / 255f;
			float saturation = s / 255f;
			float lightness = l / 255f;
			float red = 0f;
			float green = 0f;
			float blue = 0f;
			// With zero saturation all three channels equal the lightness, so h = 0, s = 0, l =
			// 128 gives an even grey whatever the hue is.
			if (saturation == 0f)
			{
				red = lightness;
				green = lightness;
				blue = lightness;
			}
			else
			{
				float upper = 0f;
				// upper is the upper bound of the channel range and lower is the lower bound.
				// Lightness at or above one half uses the l + s − l·s branch. With l = 1 and s =
				// 1, upper = 1 and lower = 2·1 − 1 = 1, so the result is white.
				upper = ((lightness >= 0.5f) ? (lightness + saturation - lightness * saturation) : (lightness * (1f + saturation)));
				float lower = 2f * lightness - upper;
				// Each channel samples the same ramp a third of a turn apart: red leads by 1/3 and
				// blue trails by 1/3. For hue 0 the red hue is 0.333 and the blue hue is −0.333
				// before wrapping.
				float redHue = hue + 120f / 360f;
				float greenHue = hue;
				float blueHue = hue - 120f / 360f;
				// One turn is added or removed to bring the shifted hue back into 0-1. With hue 0,
				// blue's −0.333 becomes 0.667; with hue 1.0, red's 1.333 becomes 0.333. The else
				// branches add zero and leave the value unchanged.
				if (redHue < 0f)
				{
					redHue += 1f;
				}
				else if (redHue > 1f)
				{
					redHue -= 1f;
				}
				else
				{
					redHue += 0f;
				}
				if (greenHue < 0f)
				{
					greenHue += 1f;
				}
				else if (greenHue > 1f)
				{
					greenHue -= 1f;
				}
				else
				{
					greenHue += 0f;
				}
				if (blueHue < 0f)
				{
					blueHue += 1f;
				}
				else if (blueHue > 1f)
				{
					blueHue -= 1f;
				}
				else
				{
					blueHue += 0f;
				}
				// Piecewise ramp over the wrapped hue. Below 1/6 it rises from lower toward upper.
				// From 1/6 to 1/2 it holds at upper. From 1/2 to 2/3 it falls back toward lower. At
				// or above 2/3 it stays at lower.
				red = ((redHue < 1f / 6f) ? (lower + (upper - lower) * 6f * redHue) : ((redHue < 0.5f) ? upper : ((redHue < 2f / 3f) ? (lower + (upper - lower) * 6f * (2f / 3f - redHue)) : lower)));
				green = ((greenHue < 1f / 6f) ? (lower + (upper - lower) * 6f * greenHue) : ((greenHue < 0.5f) ? upper : ((greenHue < 2f / 3f) ? (lower + (upper - lower) * 6f * (2f / 3f - greenHue)) : lower)));
				blue = ((blueHue < 1f / 6f) ? (lower + (upper - lower) * 6f * blueHue) : ((blueHue < 0.5f) ? upper : ((blueHue < 2f / 3f) ? (lower + (upper - lower) * 6f * (2f / 3f - blueHue)) : lower)));
			}
			// The cast truncates, so 0.999 × 255 = 254.7 becomes 254. Channels are never rounded
			// up here.
			int redByte = (int)(red * 255f);
			int greenByte = (int)(green * 255f);
			int blueByte = (int)(blue * 255f);
			// Red goes into the low byte: 255, 0, 0 packs to 255, and 0, 0, 255 packs to 16711680.
			return redByte + greenByte * 256 + blueByte * 256 * 256;
		}

		/// <summary>
		/// Converts red, green and blue bytes into hue, saturation and lightness on a 0-255 scale,
		/// each rounded half up. It packs them as hue + saturation × 256 + lightness × 65536, so
		/// callers unpack them with the same % 256 and / 256 steps they use for RGB.
		/// </summary>
		private int Rgb2Hsl(int r, int g, int b)
		{
			float hue = 0f;
			float saturation = 0f;
			float lightness = 0f;
			// Holding max and min as float makes the divisions below floating-point even though
			// the channels are integers.
			float max = Math.Max(Math.Max(r, g), b);
			float min = Math.Min(Math.Min(r, g), b);
			// Grey input, including black and white, has no defined hue, so the hue is set to 0.
			if (max == min)
			{
				hue = 0f;
			}
			else
			{
				// The colour circle is mapped onto 0-255 in three sectors centred near 0 for red,
				// 85 for green and 170 for blue, with about 42 units on either side. Pure green 0,
				// 255, 0 yields 85 and pure blue yields 170.
				if (max == r)
				{
					if (g >= b)
					{
						hue = 42 * (g - b) / (max - min) + 0f;
					}
					else
					{
						// When blue exceeds green under a red maximum, the sector value is
						// negative and 255 is added to wrap it. For 255, 0, 51 that gives −8.4 +
						// 255 = 246.6.
						hue = 42 * (g - b) / (max - min) + 255f;
					}
				}
				// The max != r test keeps a red-green tie in the red branch, so yellow 255, 255, 0
				// stays at 42 and is not recomputed.
				if (max == g && max != r)
				{
					hue = 42 * (b - r) / (max - min) + 85f;
				}
				// When red and blue tie for the maximum with green lower, this branch runs after
				// the red one and its value stands. For 255, 0, 255 the result is 42 × 255 / 255 +
				// 170 = 212.
				if (max == b && max != g)
				{
					hue = 42 * (r - g) / (max - min) + 170f;
				}
			}
			// Rounds half up: 246.6 is at least 246.5, so it becomes 247. A value of 246.4 keeps
			// its fraction and is truncated when packed.
			if (hue >= (int)hue + 0.5f)
			{
				hue = (int)hue + 1;
			}
			// Lightness is the midpoint of max and min; for 200, 100, 100 it is 150.
			lightness = (max + min) / 2f;
			// A sum of exactly 255 gives 127.5, which is set straight to 128. Pure red 255, 0, 0
			// lands here.
			if (max + min == 255f)
			{
				lightness = 128f;
			}
			if (lightness >= (int)lightness + 0.5f)
			{
				lightness = (int)lightness + 1;
			}
			// Black and every grey get saturation 0, which also avoids dividing by a zero max +
			// min.
			if (lightness == 0f || max == min)
			{
				saturation = 0f;
			}
			else if (lightness <= 127f)
			{
				saturation = 255f * (max - min) / (max + min);
			}
			else
			{
				saturation = 255f * (max - min) / (510f - (max + min));
			}
			if (saturation >= (int)saturation + 0.5f)
			{
				saturation = (int)saturation + 1;
			}
			// For pure red the packed value is 0 + 255 × 256 + 128 × 65536.
			return (int)hue + (int)saturation * 256 + (int)lightness * 256 * 256;
		}

		/// <summary>
		/// Centres shapes horizontally. A lone selected shape is centred on the slide width. With
		/// several, each shape after the first is centred on the first shape's vertical centre
		/// line, and the first shape stays put. With slides selected, every shape on each selected
		/// slide is centred on the slide. Any other selection shows a message box.
		/// </summary>
		public void 水平居中()
		{
			// The selection is read once at the start, so every step below works on that snapshot.
			Selection selection = this.app.ActiveWindow.Selection;
			if (selection.Type == PpSelectionType.ppSelectionShapes)
			{
				ShapeRange shapeRange = selection.ShapeRange;
				// Shapes picked inside a group come from the child range, so the move applies to
				// those inner shapes and not to the whole group.
				if (selection.HasChildShapeRange)
				{
					shapeRange = selection.ChildShapeRange;
				}
				int count = shapeRange.Count;
				if (count == 1)
				{
					// On a 960-point-wide slide, a 200-wide shape gets Left = 480 − 100 = 380.
					shapeRange[1].Left = this.app.ActivePresentation.PageSetup.SlideWidth / 2f - shapeRange[1].Width / 2f;
					return;
				}
				for (int i = 2; i <= count; i++)
				{
					// ShapeRange is 1-based, so index 1 is the anchor. If the first shape sits at
					// Left 100 with Width 200, its centre is 200, and a 50-wide shape gets Left
					// 175.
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
						// Only Left changes, so vertical positions on each slide are kept.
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
		/// Vertical counterpart of the horizontal centring. One shape is centred on the slide
		/// height, several are centred on the first shape's horizontal centre line, and selected
		/// slides have every shape centred on the slide.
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
					// A 100-high shape on a 540-high slide gets Top = 270 − 50 = 220.
					shapeRange[1].Top = this.app.ActivePresentation.PageSetup.SlideHeight / 2f - shapeRange[1].Height / 2f;
					return;
				}
				for (int i = 2; i <= count; i++)
				{
					// The anchor rule matches the horizontal case. If the first shape has Top 50
					// and Height 100, a 40-high shape goes to Top 80.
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

		/// <summary>
		/// Selects every shape on the slide shown in the active window's view, so it needs a view
		/// that displays a slide.
		/// </summary>
		public void 全选形状()
		{
			Slide slide = this.app.ActiveWindow.View.Slide;
			slide.Shapes.SelectAll();
		}

		/// <summary>
		/// Builds a list of every slide index and selects the slides as one range, because Range
		/// takes an array of indices.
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
		/// Duplicates the selected slides when slides are selected. For any other selection type it
		/// duplicates the slide shown in the view.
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
		/// Lays shapes side by side. Each shape after the first moves so its left edge touches the
		/// previous shape's right edge and its top matches the previous top, so the chain starts
		/// from the first shape. The order follows the range, not the screen position.
		/// </summary>
		public void 水平贴边()
		{
			Selection selection = this.app.ActiveWindow.Selection;
			// Only an empty selection is turned away at this point.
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
				// A single group is treated as a list of its items, and the items are chained
				// within the group.
				if (shapeRange2[1].Type == MsoShapeType.msoGroup)
				{
					// The chaining pass runs once per group item. Each item is placed from the one
					// before it, so positions stay the same after the first pass.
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
				// A single shape that is not a group has nothing to chain, so a message box is
				// shown instead.
				MessageBox.Show("请至少选择两个形状");
				return;
			}
			else
			{
				for (int k = 2; k <= count; k++)
				{
					// If shape 1 is at Left 10 with Width 100, shape 2 goes to Left 110. If shape
					// 2 is 30 wide, shape 3 then goes to Left 140.
					shapeRange2[k].Left = shapeRange2[k - 1].Left + shapeRange2[k - 1].Width;
					shapeRange2[k].Top = shapeRange2[k - 1].Top;
				}
				return;
			}
		}

		/// <summary>
		/// Stacks shapes vertically by the same rules as the side-by-side chaining. Each next
		/// shape's top meets the previous shape's bottom, and its left matches the previous left.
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
							// An item at Top 20 with Height 60 puts the next item at Top 80 and
							// aligns its Left with the item above.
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
					// A first shape at Top 0 with Height 50 places the second shape at Top 50.
					shapeRange2[k].Top = shapeRange2[k - 1].Top + shapeRange2[k - 1].Height;
					shapeRange2[k].Left = shapeRange2[k - 1].Left;
				}
				return;
			}
		}

		/// <summary>
		/// Deletes every shape in the chosen range. When shapes inside a group are picked, only
		/// those inner shapes are removed.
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
		/// Nudges each selected shape 5 points to the left; a shape at Left 100 moves to 95.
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

		/// <summary>
		/// Nudges each selected shape 5 points to the right.
		/// </summary>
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

		/// <summary>
		/// Moves each shape up by lowering Top 5 points, because Top grows downward on the slide.
		/// </summary>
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

		/// <summary>
		/// Moves each shape down by raising Top 5 points.
		/// </summary>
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

		/// <summary>
		/// Adds 5 degrees to each shape's Rotation, which turns it clockwise in PowerPoint.
		/// </summary>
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

		/// <summary>
		/// Takes 5 degrees off each shape's Rotation, turning it counter-clockwise.
		/// </summary>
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

		/// <summary>
		/// Turns each shape a quarter turn clockwise by adding 90 degrees to its Rotation.
		/// </summary>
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

		/// <summary>
		/// Turns each shape a quarter turn counter-clockwise by subtracting 90 degrees.
		/// </summary>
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

		/// <summary>
		/// Mirrors each selected shape left to right with Flip. Each shape flips in place, not
		/// about the selection as a whole.
		/// </summary>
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

		/// <summary>
		/// Mirrors each selected shape top to bottom in place.
		/// </summary>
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
		/// Groups the selected shapes when there are at least two, then selects the new group in
		/// place of the old selection. A single shape gets a message box because a group needs two
		/// or more members.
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
		/// Ungroups each selected group and selects the resulting pieces. Shapes that are not
		/// groups are skipped, and they drop out of the selection once any group has been
		/// ungrouped.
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
		/// Shrinks each shape to 90% of its current size around its centre. Locking the aspect
		/// ratio first makes ScaleWidth scale the height by the same factor, and the lock stays on
		/// afterwards.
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
					// msoFalse scales from the current size, not the original, so repeated calls
					// compound: a 100-wide shape becomes 90, then 81.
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

		/// <summary>
		/// Enlarges each shape by 10% around its centre with the same aspect lock; a 100-wide shape
		/// becomes 110.
		/// </summary>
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

		/// <summary>
		/// Doubles each shape's width and, through the aspect lock, its height, keeping the centre
		/// fixed.
		/// </summary>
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

		/// <summary>
		/// Halves each shape's size around its centre, with the same aspect lock.
		/// </summary>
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

		/// <summary>
		/// Saves the active presentation in place.
		/// </summary>
		public void 保存()
		{
			this.app.ActivePresentation.Save();
		}

		/// <summary>
		/// Appends a slide after the last one using the last slide's custom layout, then switches
		/// the new slide's layout to blank. At least one slide must exist to read a layout from.
		/// </summary>
		public void 空白版式()
		{
			Slides slides = this.app.ActivePresentation.Slides;
			CustomLayout customLayout = slides[slides.Count].CustomLayout;
			slides.AddSlide(slides.Count + 1, customLayout).Layout = PpSlideLayout.ppLayoutBlank;
		}

		/// <summary>
		/// Turns on the application's grid lines.
		/// </summary>
		public void 显示网格()
		{
			this.app.DisplayGridLines = MsoTriState.msoTrue;
		}

		/// <summary>
		/// Turns off the application's grid lines.
		/// </summary>
		public void 隐藏网格()
		{
			this.app.DisplayGridLines = MsoTriState.msoFalse;
		}

		/// <summary>
		/// Brings each selected shape to the front in range order, so the last shape processed ends
		/// up on top.
		/// </summary>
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

		/// <summary>
		/// Sends each selected shape to the back in range order, so the last shape processed ends
		/// up lowest.
		/// </summary>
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

		/// <summary>
		/// Moves each selected shape one step forward in the stacking order.
		/// </summary>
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

		/// <summary>
		/// Moves each selected shape one step backward in the stacking order.
		/// </summary>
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
		/// Duplicates each selected shape, then selects only the copies. The copies are gathered by
		/// name because Shapes.Range accepts names, and msoTrue replaces the old selection.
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
				// The names are looked up on the slide shown in the view, so the copies must be on
				// that slide.
				slide.Shapes.Range(list.ToArray()).Select(MsoTriState.msoTrue);
				return;
			}
			MessageBox.Show("请选中形状");
		}

		/// <summary>
		/// Covers each selected shape with a new rectangle of the same left, top, width and height,
		/// then selects the rectangles. With any other selection type it adds a 100-point square
		/// just off the left edge of the slide and selects it.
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
					// For top-level shapes that are not groups, the new rectangle starts above
					// everything. It is sent back one level at a time until it sits directly above
					// its source shape. Rectangles over shapes inside groups, or over groups, stay
					// on top.
					if (!selection.HasChildShapeRange && shape.Type != MsoShapeType.msoGroup)
					{
						int moves = 1;
						int step = 1;
						// ZOrderPosition counts from the back starting at 1. With the source at 3
						// and the rectangle added at 8, four steps bring the rectangle to 4. The
						// moves counter also stops the loop after as many steps as the slide has
						// shapes. Because step and moves grow together, step <= moves never ends
						// the loop by itself.
						while (step <= moves && moves <= slide.Shapes.Count && shape2.ZOrderPosition > shape.ZOrderPosition + 1)
						{
							shape2.ZOrder(MsoZOrderCmd.msoSendBackward);
							moves++;
							step++;
						}
					}
					list.Add(shape2.Name);
				}
				slide.Shapes.Range(list.ToArray()).Select(MsoTriState.msoTrue);
				return;
			}
			// Left −100 with width 100 puts the square's right edge on the slide's left edge, at
			// the top of the slide.
			Shape shape3 = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, -100f, 0f, 100f, 100f);
			shape3.Select(MsoTriState.msoTrue);
		}

		/// <summary>
		/// Works like the rectangle insertion but with rounded rectangles, including the z-order
		/// placement and the off-slide fallback.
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
						int moves = 1;
						int step = 1;
						// The loop stops once the new shape sits just above its source, or after
						// as many steps as the slide holds shapes.
						while (step <= moves && moves <= slide.Shapes.Count && shape2.ZOrderPosition > shape.ZOrderPosition + 1)
						{
							shape2.ZOrder(MsoZOrderCmd.msoSendBackward);
							moves++;
							step++;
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
		/// Adds a horizontal text box 50 by 20 points at Left 0, Top 40 on the view's slide and
		/// selects it in place of the old selection.
		/// </summary>
		public void 插入文本框()
		{
			Slide slide = this.app.ActiveWindow.View.Slide;
			slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0f, 40f, 50f, 20f).Select(MsoTriState.msoTrue);
		}

		/// <summary>
		/// Starts Notepad as a separate process. Nothing waits for it or keeps the returned
		/// process.
		/// </summary>
		public void 记事本()
		{
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
			{
				FileName = "notepad.exe "
			});
		}

		/// <summary>
		/// Starts Calculator the same way, without waiting for it.
		/// </summary>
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
				// FilterIndex is 1-based, so 2 means the second entry in the filter string.
				this.app.ActivePresentation.SaveAs(saveFileDialog.FileName, saveFileDialog.FilterIndex == 2 ? PpSaveAsFileType.ppSaveAsPresentation : PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoFalse);
			}
		}

		/// <summary>
		/// Applies solid black to the fill of selected shapes, or to the background of selected
		/// slides, or, with nothing selected, to the background of the current slide. Each shape or
		/// slide sits in its own try, so one failure does not stop the rest. Any other selection
		/// type shows a message box.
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
						// Solid() replaces a gradient or pattern with a uniform fill before the
						// colour is set, so the shape ends up plain black.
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
						// A slide that follows the master background ignores its own background
						// settings, so that link is cut before filling.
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
				// With nothing selected, the slide shown in the view is the target.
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
		/// White counterpart of the black fill. Shapes get foreground 16777215, the packed value
		/// with all three bytes at 255. The shape branch sets only the foreground colour and does
		/// not switch the fill to solid, while slide backgrounds are made solid as in the black
		/// variant.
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
						// The master link is cut here too, so the slide's own white background is
						// the one shown.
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
		/// Raises lightness by 10 on the 0-255 scale for solid and gradient fills of auto shapes,
		/// freeforms, group items and slide backgrounds, and raises picture brightness by 0.05. The
		/// target follows the selection: shapes, the backgrounds of selected slides, or, with
		/// nothing selected, the current slide's background. Other fill types are left as they are.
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
						// The 0.95 bound keeps the result at or below 1.0, so a picture at 0.97 is
						// not changed.
						if (shape.PictureFormat.Brightness <= 0.95f)
						{
							shape.PictureFormat.Brightness += 0.05f;
						}
					}
					else if (shape.Type == MsoShapeType.msoAutoShape || shape.Type == MsoShapeType.msoFreeform)
					{
						// Only these two shape types are recoloured. Text boxes, placeholders and
						// other types pass through untouched.
						if (shape.Fill.Type == MsoFillType.msoFillSolid)
						{
							// Red is the low byte, so 0x3366CC unpacks to red 204, green 102 and
							// blue 51.
							int rgb = shape.Fill.ForeColor.RGB;
							int red = rgb % 256;
							int green = rgb / 256 % 256;
							int blue = rgb / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							// Lightness sits in the third byte of the packed HSL value. Hue and
							// saturation go back unchanged.
							int newLightness = hsl / 256 / 256 % 256 + 10;
							// There is no clamping. A lightness of 250 would become 260, so the
							// colour is left exactly as it was instead of being raised to 255.
							if (newLightness <= 255)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							// Each gradient stop is checked on its own, so near the top of the
							// range some stops may change while others do not.
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int red = rgb2 % 256;
								int green = rgb2 / 256 % 256;
								int blue = rgb2 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int newLightness = hsl / 256 / 256 % 256 + 10;
								if (newLightness <= 255)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
								}
							}
						}
					}
					else if (shape.Type == MsoShapeType.msoGroup)
					{
						// Group items are visited without a type check, so any item with a solid
						// or gradient fill is recoloured. Pictures inside a group keep their
						// brightness.
						foreach (object obj2 in shape.GroupItems)
						{
							Shape shape2 = (Shape)obj2;
							if (shape2.Fill.Type == MsoFillType.msoFillSolid)
							{
								int rgb3 = shape2.Fill.ForeColor.RGB;
								int red = rgb3 % 256;
								int green = rgb3 / 256 % 256;
								int blue = rgb3 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int newLightness = hsl / 256 / 256 % 256 + 10;
								if (newLightness <= 255)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int red = rgb4 % 256;
									int green = rgb4 / 256 % 256;
									int blue = rgb4 / 256 / 256 % 256;
									int hsl = this.Rgb2Hsl(red, green, blue);
									int hue = hsl % 256;
									int saturation = hsl / 256 % 256;
									int newLightness = hsl / 256 / 256 % 256 + 10;
									if (newLightness <= 255)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
									}
								}
							}
						}
					}
				}
				return;
			}
			// The background fills of selected slides are adjusted directly. Unlike the black and
			// white fill commands, FollowMasterBackground is not changed here.
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj3 in selection.SlideRange)
				{
					Slide slide = (Slide)obj3;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid)
					{
						int rgb5 = slide.Background.Fill.ForeColor.RGB;
						int red = rgb5 % 256;
						int green = rgb5 / 256 % 256;
						int blue = rgb5 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int newLightness = hsl / 256 / 256 % 256 + 10;
						if (newLightness <= 255)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int red = rgb6 % 256;
							int green = rgb6 / 256 % 256;
							int blue = rgb6 / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							int newLightness = hsl / 256 / 256 % 256 + 10;
							if (newLightness <= 255)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
							}
						}
					}
				}
				return;
			}
			// With nothing selected, the current slide's background is used. If the change is
			// skipped at the limit, the method ends quietly without a message.
			if (selection.Type == PpSelectionType.ppSelectionNone)
			{
				Slide slide2 = this.app.ActiveWindow.View.Slide;
				if (slide2.Background.Fill.Type == MsoFillType.msoFillSolid)
				{
					int rgb7 = slide2.Background.Fill.ForeColor.RGB;
					int red = rgb7 % 256;
					int green = rgb7 / 256 % 256;
					int blue = rgb7 / 256 / 256 % 256;
					int hsl = this.Rgb2Hsl(red, green, blue);
					int hue = hsl % 256;
					int saturation = hsl / 256 % 256;
					int newLightness = hsl / 256 / 256 % 256 + 10;
					if (newLightness <= 255)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int red = rgb8 % 256;
						int green = rgb8 / 256 % 256;
						int blue = rgb8 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int newLightness = hsl / 256 / 256 % 256 + 10;
						if (newLightness <= 255)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
						}
					}
					return;
				}
			}
			else
			{
				// Reached only for selection types other than shapes, slides and none, such as
				// text.
				MessageBox.Show("请选中形状");
			}
		}

		/// <summary>
		/// Mirror of the brightening command. Lightness drops by 10 and picture brightness by 0.05,
		/// with the same targets and fill types.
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
						// The check requires at least 0.05, so the result never goes below zero; a
						// picture at 0.03 is left as is.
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
							int red = rgb % 256;
							int green = rgb / 256 % 256;
							int blue = rgb / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							// A lightness of 5 would become −5 and fail the check, so such a
							// colour stays unchanged.
							int newLightness = hsl / 256 / 256 % 256 - 10;
							if (newLightness >= 0)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int red = rgb2 % 256;
								int green = rgb2 / 256 % 256;
								int blue = rgb2 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int newLightness = hsl / 256 / 256 % 256 - 10;
								if (newLightness >= 0)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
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
								int red = rgb3 % 256;
								int green = rgb3 / 256 % 256;
								int blue = rgb3 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int newLightness = hsl / 256 / 256 % 256 - 10;
								if (newLightness >= 0)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int red = rgb4 % 256;
									int green = rgb4 / 256 % 256;
									int blue = rgb4 / 256 / 256 % 256;
									int hsl = this.Rgb2Hsl(red, green, blue);
									int hue = hsl % 256;
									int saturation = hsl / 256 % 256;
									int newLightness = hsl / 256 / 256 % 256 - 10;
									if (newLightness >= 0)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
									}
								}
							}
						}
					}
				}
				return;
			}
			// Selected slides have their solid or gradient background darkened stop by stop.
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj3 in selection.SlideRange)
				{
					Slide slide = (Slide)obj3;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid)
					{
						int rgb5 = slide.Background.Fill.ForeColor.RGB;
						int red = rgb5 % 256;
						int green = rgb5 / 256 % 256;
						int blue = rgb5 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int newLightness = hsl / 256 / 256 % 256 - 10;
						if (newLightness >= 0)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int red = rgb6 % 256;
							int green = rgb6 / 256 % 256;
							int blue = rgb6 / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							int newLightness = hsl / 256 / 256 % 256 - 10;
							if (newLightness >= 0)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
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
					int red = rgb7 % 256;
					int green = rgb7 / 256 % 256;
					int blue = rgb7 / 256 / 256 % 256;
					int hsl = this.Rgb2Hsl(red, green, blue);
					int hue = hsl % 256;
					int saturation = hsl / 256 % 256;
					int newLightness = hsl / 256 / 256 % 256 - 10;
					if (newLightness >= 0)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int red = rgb8 % 256;
						int green = rgb8 / 256 % 256;
						int blue = rgb8 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int newLightness = hsl / 256 / 256 % 256 - 10;
						if (newLightness >= 0)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(hue, saturation, newLightness);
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
		/// Raises saturation by 10 on the 0-255 scale and keeps hue and lightness. Pictures are not
		/// handled, so only auto shapes, freeforms, group items and slide backgrounds with solid or
		/// gradient fills change.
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
							int red = rgb % 256;
							int green = rgb / 256 % 256;
							int blue = rgb / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							int lightness = hsl / 256 / 256 % 256;
							// Rgb2Hsl gives a grey a hue of 0 and a saturation of 0, so raising
							// the saturation tints the grey toward red.
							int newSaturation = saturation + 10;
							// A saturation of 250 would become 260, so it is skipped instead of
							// clamped at 255.
							if (newSaturation <= 255)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int red = rgb2 % 256;
								int green = rgb2 / 256 % 256;
								int blue = rgb2 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int lightness = hsl / 256 / 256 % 256;
								int newSaturation = saturation + 10;
								if (newSaturation <= 255)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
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
								int red = rgb3 % 256;
								int green = rgb3 / 256 % 256;
								int blue = rgb3 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int lightness = hsl / 256 / 256 % 256;
								int newSaturation = saturation + 10;
								if (newSaturation <= 255)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int red = rgb4 % 256;
									int green = rgb4 / 256 % 256;
									int blue = rgb4 / 256 / 256 % 256;
									int hsl = this.Rgb2Hsl(red, green, blue);
									int hue = hsl % 256;
									int saturation = hsl / 256 % 256;
									int lightness = hsl / 256 / 256 % 256;
									int newSaturation = saturation + 10;
									if (newSaturation <= 255)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
									}
								}
							}
						}
					}
				}
				return;
			}
			// The same saturation step applies to each selected slide's background fill.
			if (selection.Type == PpSelectionType.ppSelectionSlides)
			{
				foreach (object obj3 in selection.SlideRange)
				{
					Slide slide = (Slide)obj3;
					if (slide.Background.Fill.Type == MsoFillType.msoFillSolid)
					{
						int rgb5 = slide.Background.Fill.ForeColor.RGB;
						int red = rgb5 % 256;
						int green = rgb5 / 256 % 256;
						int blue = rgb5 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int lightness = hsl / 256 / 256 % 256;
						int newSaturation = saturation + 10;
						if (newSaturation <= 255)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int red = rgb6 % 256;
							int green = rgb6 / 256 % 256;
							int blue = rgb6 / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							int lightness = hsl / 256 / 256 % 256;
							int newSaturation = saturation + 10;
							if (newSaturation <= 255)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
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
					int red = rgb7 % 256;
					int green = rgb7 / 256 % 256;
					int blue = rgb7 / 256 / 256 % 256;
					int hsl = this.Rgb2Hsl(red, green, blue);
					int hue = hsl % 256;
					int saturation = hsl / 256 % 256;
					int lightness = hsl / 256 / 256 % 256;
					int newSaturation = saturation + 10;
					if (newSaturation <= 255)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int red = rgb8 % 256;
						int green = rgb8 / 256 % 256;
						int blue = rgb8 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int lightness = hsl / 256 / 256 % 256;
						int newSaturation = saturation + 10;
						if (newSaturation <= 255)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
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
		/// Lowers saturation by 10 on the 0-255 scale and keeps hue and lightness. It covers the
		/// same shape types and backgrounds as the raising command.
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
							int red = rgb % 256;
							int green = rgb / 256 % 256;
							int blue = rgb / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							int lightness = hsl / 256 / 256 % 256;
							int newSaturation = saturation - 10;
							// A saturation of 5 would become −5, so that colour is left alone.
							if (newSaturation >= 0)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int red = rgb2 % 256;
								int green = rgb2 / 256 % 256;
								int blue = rgb2 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int lightness = hsl / 256 / 256 % 256;
								int newSaturation = saturation - 10;
								if (newSaturation >= 0)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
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
								int red = rgb3 % 256;
								int green = rgb3 / 256 % 256;
								int blue = rgb3 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int lightness = hsl / 256 / 256 % 256;
								int newSaturation = saturation - 10;
								if (newSaturation >= 0)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int red = rgb4 % 256;
									int green = rgb4 / 256 % 256;
									int blue = rgb4 / 256 / 256 % 256;
									int hsl = this.Rgb2Hsl(red, green, blue);
									int hue = hsl % 256;
									int saturation = hsl / 256 % 256;
									int lightness = hsl / 256 / 256 % 256;
									int newSaturation = saturation - 10;
									if (newSaturation >= 0)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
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
						int red = rgb5 % 256;
						int green = rgb5 / 256 % 256;
						int blue = rgb5 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int lightness = hsl / 256 / 256 % 256;
						int newSaturation = saturation - 10;
						if (newSaturation >= 0)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int red = rgb6 % 256;
							int green = rgb6 / 256 % 256;
							int blue = rgb6 / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							int lightness = hsl / 256 / 256 % 256;
							int newSaturation = saturation - 10;
							if (newSaturation >= 0)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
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
					int red = rgb7 % 256;
					int green = rgb7 / 256 % 256;
					int blue = rgb7 / 256 / 256 % 256;
					int hsl = this.Rgb2Hsl(red, green, blue);
					int hue = hsl % 256;
					int saturation = hsl / 256 % 256;
					int lightness = hsl / 256 / 256 % 256;
					int newSaturation = saturation - 10;
					if (newSaturation >= 0)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int red = rgb8 % 256;
						int green = rgb8 / 256 % 256;
						int blue = rgb8 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int lightness = hsl / 256 / 256 % 256;
						int newSaturation = saturation - 10;
						if (newSaturation >= 0)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(hue, newSaturation, lightness);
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
		/// Shifts hue up by 10 on the 0-255 circle, roughly 14 degrees, and keeps saturation and
		/// lightness. Targets match the saturation commands.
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
							int red = rgb % 256;
							int green = rgb / 256 % 256;
							int blue = rgb / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							int lightness = hsl / 256 / 256 % 256;
							// Greys have saturation 0, so after the hue shift Hsl2Rgb still
							// returns equal channels and the colour stays grey.
							int newHue = hue + 10;
							// The hue does not wrap: 250 + 10 = 260 fails the check, and that
							// colour is left unchanged.
							if (newHue <= 255)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int red = rgb2 % 256;
								int green = rgb2 / 256 % 256;
								int blue = rgb2 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int lightness = hsl / 256 / 256 % 256;
								int newHue = hue + 10;
								if (newHue <= 255)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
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
								int red = rgb3 % 256;
								int green = rgb3 / 256 % 256;
								int blue = rgb3 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int lightness = hsl / 256 / 256 % 256;
								int newHue = hue + 10;
								if (newHue <= 255)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int red = rgb4 % 256;
									int green = rgb4 / 256 % 256;
									int blue = rgb4 / 256 / 256 % 256;
									int hsl = this.Rgb2Hsl(red, green, blue);
									int hue = hsl % 256;
									int saturation = hsl / 256 % 256;
									int lightness = hsl / 256 / 256 % 256;
									int newHue = hue + 10;
									if (newHue <= 255)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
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
						int red = rgb5 % 256;
						int green = rgb5 / 256 % 256;
						int blue = rgb5 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int lightness = hsl / 256 / 256 % 256;
						int newHue = hue + 10;
						if (newHue <= 255)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int red = rgb6 % 256;
							int green = rgb6 / 256 % 256;
							int blue = rgb6 / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							int lightness = hsl / 256 / 256 % 256;
							int newHue = hue + 10;
							if (newHue <= 255)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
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
					int red = rgb7 % 256;
					int green = rgb7 / 256 % 256;
					int blue = rgb7 / 256 / 256 % 256;
					int hsl = this.Rgb2Hsl(red, green, blue);
					int hue = hsl % 256;
					int saturation = hsl / 256 % 256;
					int lightness = hsl / 256 / 256 % 256;
					int newHue = hue + 10;
					if (newHue <= 255)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int red = rgb8 % 256;
						int green = rgb8 / 256 % 256;
						int blue = rgb8 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int lightness = hsl / 256 / 256 % 256;
						int newHue = hue + 10;
						if (newHue <= 255)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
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
		/// Shifts hue down by 10, again without wrapping. A hue of 5 becomes −5 and fails the
		/// check, so pure red at hue 0 never changes here.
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
							int red = rgb % 256;
							int green = rgb / 256 % 256;
							int blue = rgb / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							int lightness = hsl / 256 / 256 % 256;
							int newHue = hue - 10;
							if (newHue >= 0)
							{
								shape.Fill.ForeColor.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
							}
						}
						else if (shape.Fill.Type == MsoFillType.msoFillGradient)
						{
							for (int i = 1; i <= shape.Fill.GradientStops.Count; i++)
							{
								int rgb2 = shape.Fill.GradientStops[i].Color.RGB;
								int red = rgb2 % 256;
								int green = rgb2 / 256 % 256;
								int blue = rgb2 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int lightness = hsl / 256 / 256 % 256;
								int newHue = hue - 10;
								if (newHue >= 0)
								{
									shape.Fill.GradientStops[i].Color.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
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
								int red = rgb3 % 256;
								int green = rgb3 / 256 % 256;
								int blue = rgb3 / 256 / 256 % 256;
								int hsl = this.Rgb2Hsl(red, green, blue);
								int hue = hsl % 256;
								int saturation = hsl / 256 % 256;
								int lightness = hsl / 256 / 256 % 256;
								int newHue = hue - 10;
								if (newHue >= 0)
								{
									shape2.Fill.ForeColor.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
								}
							}
							else if (shape2.Fill.Type == MsoFillType.msoFillGradient)
							{
								for (int j = 1; j <= shape2.Fill.GradientStops.Count; j++)
								{
									int rgb4 = shape2.Fill.GradientStops[j].Color.RGB;
									int red = rgb4 % 256;
									int green = rgb4 / 256 % 256;
									int blue = rgb4 / 256 / 256 % 256;
									int hsl = this.Rgb2Hsl(red, green, blue);
									int hue = hsl % 256;
									int saturation = hsl / 256 % 256;
									int lightness = hsl / 256 / 256 % 256;
									int newHue = hue - 10;
									if (newHue >= 0)
									{
										shape2.Fill.GradientStops[j].Color.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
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
						int red = rgb5 % 256;
						int green = rgb5 / 256 % 256;
						int blue = rgb5 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int lightness = hsl / 256 / 256 % 256;
						int newHue = hue - 10;
						if (newHue >= 0)
						{
							slide.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
						}
					}
					else if (slide.Background.Fill.Type == MsoFillType.msoFillGradient)
					{
						for (int k = 1; k <= slide.Background.Fill.GradientStops.Count; k++)
						{
							int rgb6 = slide.Background.Fill.GradientStops[k].Color.RGB;
							int red = rgb6 % 256;
							int green = rgb6 / 256 % 256;
							int blue = rgb6 / 256 / 256 % 256;
							int hsl = this.Rgb2Hsl(red, green, blue);
							int hue = hsl % 256;
							int saturation = hsl / 256 % 256;
							int lightness = hsl / 256 / 256 % 256;
							int newHue = hue - 10;
							if (newHue >= 0)
							{
								slide.Background.Fill.GradientStops[k].Color.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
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
					int red = rgb7 % 256;
					int green = rgb7 / 256 % 256;
					int blue = rgb7 / 256 / 256 % 256;
					int hsl = this.Rgb2Hsl(red, green, blue);
					int hue = hsl % 256;
					int saturation = hsl / 256 % 256;
					int lightness = hsl / 256 / 256 % 256;
					int newHue = hue - 10;
					if (newHue >= 0)
					{
						slide2.Background.Fill.ForeColor.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
						return;
					}
				}
				else if (slide2.Background.Fill.Type == MsoFillType.msoFillGradient)
				{
					for (int l = 1; l <= slide2.Background.Fill.GradientStops.Count; l++)
					{
						int rgb8 = slide2.Background.Fill.GradientStops[l].Color.RGB;
						int red = rgb8 % 256;
						int green = rgb8 / 256 % 256;
						int blue = rgb8 / 256 / 256 % 256;
						int hsl = this.Rgb2Hsl(red, green, blue);
						int hue = hsl % 256;
						int saturation = hsl / 256 % 256;
						int lightness = hsl / 256 / 256 % 256;
						int newHue = hue - 10;
						if (newHue >= 0)
						{
							slide2.Background.Fill.GradientStops[l].Color.RGB = this.Hsl2Rgb(newHue, saturation, lightness);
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
		/// Raises fill transparency by 0.1 for solid fills and for each gradient stop of auto
		/// shapes, freeforms, group items and slide backgrounds. Pictures and other fill types are
		/// skipped.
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
							// The change applies only at or below 0.9, which keeps the result
							// within 0 to 1; a fill at 0.95 is left as is.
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
			// With nothing selected, the current slide's own background fill is adjusted.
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
		/// Lowers fill transparency by 0.1 for the same targets, only where the current value is at
		/// least 0.1.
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
							// A fill at 0.05 keeps its value, and a fully opaque fill is not
							// touched.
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
		/// Takes the running PowerPoint application from the add-in's globals. The add-in must be
		/// loaded before an instance is made, and each command then acts on whatever is active when
		/// it is called.
		/// </summary>
		public Lanveto_Command()
		{
			this.app = OneKeyTools10.Globals.ThisAddIn.Application;
		}

		/// <summary>
		/// The only state shared by all the commands; the shown code assigns it only in the
		/// constructor.
		/// </summary>
		private Microsoft.Office.Interop.PowerPoint.Application app;
	}
}
