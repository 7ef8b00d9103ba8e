/*
 * Two ribbon click handlers recolor a PowerPoint selection as a gradient between the colors of its
 * first and last item. Button39_Click steps hue, saturation and lightness, while Button40_Click
 * steps only hue and keeps the first item's saturation and lightness. Each handler branches on the
 * kind of selection: selected text, a single group whose items are recolored, or a run of shapes
 * taken from the selection or from shapes picked inside a group. Colors are unpacked from Office
 * RGB integers into bytes, converted with pb.Rgb2Hsl, stepped with integer arithmetic, and packed
 * back with pb.Hsl2Rgb.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
namespace OneKeyTools10
{
	public partial class Ribbon1
	{
		/// <summary>
		/// 渐变（色相、饱和度、亮度）
		/// </summary>
		public void Button39_Click(object sender, RibbonControlEventArgs e)
		{
			// The active window's selection decides every branch below. A selection of any other
			// kind, such as slides, matches none of them, and the click does nothing.
			Microsoft.Office.Interop.PowerPoint.Selection ppApp = app.ActiveWindow.Selection;
			if (ppApp.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
			{
				// Lists the supported cases: at least three solid shapes whose first is not a
				// group, one group holding three shapes, three or more shapes picked inside a
				// group, or text.
				MessageBox.Show("支持的情形有：" + Environment.NewLine + "1.选中至少3个纯色形状，且第1个形状不能是组合" + Environment.NewLine + "2.只选中一个组合，且组合内有三个形状" + Environment.NewLine + "3.选中一个组合内三个以上形状" + Environment.NewLine + "4.选中文字");
            }
			else if ((ppApp.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && ppApp.ShapeRange.Count == 1 && ppApp.ShapeRange.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && ppApp.ShapeRange.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue) || ppApp.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionText)
			{
				// Text branch. It is taken for selected text, or for a lone selected shape whose
				// text frame holds text. The first and last characters give the two end colors.
				Microsoft.Office.Interop.PowerPoint.TextRange ppTextRange;
				int textLength;
				int colorDefault;
				int colorLast;
				int r;
				int g;
				int b;
				int r2;
				int g2;
				int b2;
				int h;
				int s;
				int l;
				int h2;
				int s2;
				int l2;
				int hDifference;
				int sDifference;
				int lDifference;
				int i;
				int hDiff;
				int sDiff;
				int lDiff;
				int rgb;
				
				ppTextRange = ppApp.TextRange;
				// Counts the UTF-16 chars of the range's text through LINQ's Count over the
				// string. This count is both the index of the last character and the base for the
				// step divisor.
				textLength = ppTextRange.Text.Count();
				if (textLength < 2) return; // a single character has nothing to step towards
				colorDefault = ppTextRange.Characters(1).Font.Color.RGB;
				colorLast = ppTextRange.Characters(textLength).Font.Color.RGB;
				
				// Office RGB integers hold red in the low byte, then green, then blue. For
				// example, 0x0080FF gives r=255, g=128, b=0.
				r = colorDefault % 256;
				g = colorDefault / 256 % 256;
				b = colorDefault / 256 / 256 % 256;
				r2 = colorLast % 256;
				g2 = colorLast / 256 % 256;
				b2 = colorLast / 256 / 256 % 256;
				
				// pb.Rgb2Hsl returns the channels packed the same way: hue in the low byte,
				// saturation in the middle byte, lightness in the high byte, each taken modulo
				// 256. The hue is unpacked last because h first holds the packed value.
				h = pb.Rgb2Hsl(r, g, b);
				s = h / 256 % 256;
				l = h / 256 / 256 % 256;
				h = h % 256;
				h2 = pb.Rgb2Hsl(r2, g2, b2);
				s2 = h2 / 256 % 256;
				l2 = h2 / 256 / 256 % 256;
				h2 = h2 % 256;
				
				// Equal end colors leave no range to span, so a fixed spread is used instead. The
				// hue moves across half of the 256-step circle, and saturation and lightness climb
				// toward 255 over all remaining characters, the last one included.
				if (h2 == h && s2 == s && l2 == l)
				{
					// Example: 5 characters with h=10 and s=l=100 give steps of 32, 38 and 38, so
					// character 5 gets h=138 and s=l=252.
					hDifference = 128 / (textLength - 1);
					sDifference = (255 - s) / (textLength - 1);
					lDifference = (255 - l) / (textLength - 1);
				}
				else
				{
					// Integer division truncates toward zero, so the run may stop short of the end
					// color. For example, h=0 and h2=10 over 4 characters give a step of 3, and
					// characters 2 and 3 get hues 3 and 6.
					hDifference = (h2 - h) / (textLength - 1);
					sDifference = (s2 - s) / (textLength - 1);
					lDifference = (l2 - l) / (textLength - 1);
					// Lowering the count ends the loop one character early, so the last character
					// keeps its own color as the gradient's end point.
					textLength = textLength - 1;
				}
				
				// Character 1 is never written, so it stays the start color.
				for (i = 2; i <= textLength; i = i + 1)
				{
					// Position i sits i-1 steps from character 1, so the first written character
					// is one step away from the start color.
					hDiff = h + (i - 1) * hDifference;
					sDiff = s + (i - 1) * sDifference;
					lDiff = l + (i - 1) * lDifference;
					
					// Hue is circular: one wrap brings a value in 256..511 or -256..-1 back into
					// 0..255. For example, 200 plus 128 becomes 72.
					if (hDiff > 255)
						hDiff = hDiff - 256;
					else if (hDiff < 0)
						hDiff = hDiff + 256;
					
					// Saturation and lightness are not circular, so they are held at their 0 and
					// 255 limits instead of wrapping.
					if (sDiff > 255)
						sDiff = 255;
					else if (sDiff < 0)
						sDiff = 0;
					
					if (lDiff > 255)
						lDiff = 255;
					else if (lDiff < 0)
						lDiff = 0;
					
					rgb = pb.Hsl2Rgb(hDiff, sDiff, lDiff);
					ppTextRange.Characters(i).Font.Color.RGB = rgb;
				}
			}
			else if (ppApp.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && (ppApp.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup && ppApp.ShapeRange.Count == 1 || (ppApp.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppApp.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppApp.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoPicture || ppApp.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoLine) && ppApp.ShapeRange.Count >= 3))
			{
				// Shape branch. Because && binds tighter than ||, it is taken for a lone selected
				// group, or for three or more selected items whose first is a freeform, autoshape,
				// picture or line. The types of the other items are not checked here.
				Microsoft.Office.Interop.PowerPoint.ShapeRange ppShapeRange;
				int shapesCount;
				Microsoft.Office.Interop.PowerPoint.Shape ppShapeLatest;
				Microsoft.Office.Interop.PowerPoint.Shape ppShapeLast;
				int colorLatest;
				int colorLast;
				int r;
				int g;
				int b;
				int r2;
				int g2;
				int b2;
				int h;
				int s;
				int l;
				int h2;
				int s2;
				int l2;
				int hDifference;
				int sDifference;
				int lDifference;
				int hDiff;
				int sDiff;
				int lDiff;
				int rgb;
				int i_Fill;
				int i_Line;
				
				// Shapes picked inside a group replace the top-level range, so the gradient then
				// runs over just those child shapes.
				ppShapeRange = ppApp.ShapeRange;
				if (ppApp.HasChildShapeRange)
					ppShapeRange = ppApp.ChildShapeRange;
				shapesCount = ppShapeRange.Count;
				// A lone group that was not narrowed to a child selection takes its end colors
				// from its first and last GroupItems.
				if (shapesCount == 1 && ppShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
				{
					if (ppShapeRange[1].GroupItems.Count >= 3)
					{
						// From here on, shapesCount means the number of group items, not the
						// number of selected shapes.
						shapesCount = ppShapeRange[1].GroupItems.Count;
						ppShapeLatest = ppShapeRange[1].GroupItems[1];
						ppShapeLast = ppShapeRange[1].GroupItems[shapesCount];
						
						// Both colors stay 0 when neither the fill test nor the line test below
						// matches. The same tests are repeated before the loops, so in that case
						// no item is recolored.
						colorLatest = 0;
						colorLast = 0;
						// Fill mode needs both end items to be an autoshape, freeform or picture
						// with a visible fill. The items in between are recolored by fill whatever
						// their type.
						if (((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && (ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
						{
							colorLatest = ppShapeLatest.Fill.ForeColor.RGB;
							colorLast = ppShapeLast.Fill.ForeColor.RGB;
						}
						else if ((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoLine && ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || (ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLatest.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLast.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
						{
							// Line mode is chosen when both ends are lines, or when both ends have
							// a hidden fill and a visible outline. Only the outline color is read
							// and written.
							colorLatest = ppShapeLatest.Line.ForeColor.RGB;
							colorLast = ppShapeLast.Line.ForeColor.RGB;
						}
						
						r = colorLatest % 256;
						g = colorLatest / 256 % 256;
						b = colorLatest / 256 / 256 % 256;
						r2 = colorLast % 256;
						g2 = colorLast / 256 % 256;
						b2 = colorLast / 256 / 256 % 256;
						
						h = pb.Rgb2Hsl(r, g, b);
						s = h / 256 % 256;
						l = h / 256 / 256 % 256;
						h = h % 256;
						h2 = pb.Rgb2Hsl(r2, g2, b2);
						s2 = h2 / 256 % 256;
						l2 = h2 / 256 / 256 % 256;
						h2 = h2 % 256;
						
						// This uses the same end-color rule as the text branch, counted in group
						// items. For example, 4 identical items with h=10 give a hue step of 42,
						// so item 4 ends at 136.
						if (h2 == h && s2 == s && l2 == l)
						{
							hDifference = 128 / (shapesCount - 1);
							sDifference = (255 - s) / (shapesCount - 1);
							lDifference = (255 - l) / (shapesCount - 1);
						}
						else
						{
							hDifference = (h2 - h) / (shapesCount - 1);
							sDifference = (s2 - s) / (shapesCount - 1);
							lDifference = (l2 - l) / (shapesCount - 1);
							// The last group item then keeps its own color.
							shapesCount = shapesCount - 1;
						}
						
						// The fill and line tests run again here, on the same two end items, to
						// pick which loop writes the colors.
						if (((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && (ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
						{
							for (i_Fill = 2; i_Fill <= shapesCount; i_Fill = i_Fill + 1)
							{
								hDiff = h + (i_Fill - 1) * hDifference;
								sDiff = s + (i_Fill - 1) * sDifference;
								lDiff = l + (i_Fill - 1) * lDifference;
								
								if (hDiff > 255)
									hDiff = hDiff - 256;
								else if (hDiff < 0)
									hDiff = hDiff + 256;
								
								if (sDiff > 255)
									sDiff = 255;
								else if (sDiff < 0)
									sDiff = 0;
								
								if (lDiff > 255)
									lDiff = 255;
								else if (lDiff < 0)
									lDiff = 0;
								
								rgb = pb.Hsl2Rgb(hDiff, sDiff, lDiff);
								// Indexes into the GroupItems of the single selected group. Item 1
								// is left untouched, and so is the last item when the end colors
								// differ.
								ppShapeRange[1].GroupItems[i_Fill].Fill.ForeColor.RGB = rgb;
							}
						}
						else if ((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoLine && ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || (ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLatest.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLast.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
						{
							for (i_Line = 2; i_Line <= shapesCount; i_Line = i_Line + 1)
							{
								hDiff = h + (i_Line - 1) * hDifference;
								sDiff = s + (i_Line - 1) * sDifference;
								lDiff = l + (i_Line - 1) * lDifference;
								
								if (hDiff > 255)
									hDiff = hDiff - 256;
								else if (hDiff < 0)
									hDiff = hDiff + 256;
								
								if (sDiff > 255)
									sDiff = 255;
								else if (sDiff < 0)
									sDiff = 0;
								
								if (lDiff > 255)
									lDiff = 255;
								else if (lDiff < 0)
									lDiff = 0;
								
								rgb = pb.Hsl2Rgb(hDiff, sDiff, lDiff);
								// Writes only the outline color; the fills of the items in between
								// are not touched.
								ppShapeRange[1].GroupItems[i_Line].Line.ForeColor.RGB = rgb;
							}
						}
					}
					else
						MessageBox.Show("组合内需有三个以上形状");
				}
				else
				{
					if (shapesCount < 2) return; // one shape picked inside a group has no second end
					// Reached for three or more top-level shapes or for shapes picked inside a
					// group. The ends are the first and last members of that range, in the range's
					// own order.
					ppShapeLatest = ppShapeRange[1];
					ppShapeLast = ppShapeRange[shapesCount];
					
					colorLatest = 0;
					colorLast = 0;
					// When the range comes from the top-level selection, its first item was
					// already checked to be a freeform, autoshape, picture or line, but the last
					// item is checked only here.
					if (((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && (ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
					{
						colorLatest = ppShapeLatest.Fill.ForeColor.RGB;
						colorLast = ppShapeLast.Fill.ForeColor.RGB;
					}
					else if ((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoLine && ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || (ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLatest.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLast.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
					{
						colorLatest = ppShapeLatest.Line.ForeColor.RGB;
						colorLast = ppShapeLast.Line.ForeColor.RGB;
					}
					
					r = colorLatest % 256;
					g = colorLatest / 256 % 256;
					b = colorLatest / 256 / 256 % 256;
					r2 = colorLast % 256;
					g2 = colorLast / 256 % 256;
					b2 = colorLast / 256 / 256 % 256;
					
					h = pb.Rgb2Hsl(r, g, b);
					s = h / 256 % 256;
					l = h / 256 / 256 % 256;
					h = h % 256;
					h2 = pb.Rgb2Hsl(r2, g2, b2);
					s2 = h2 / 256 % 256;
					l2 = h2 / 256 / 256 % 256;
					h2 = h2 % 256;
					
					// Steps run over range positions. For example, 3 shapes with h=20 and h2=80
					// give a step of 30, so shape 2 gets hue 50 and shape 3 keeps 80.
					if (h2 == h && s2 == s && l2 == l)
					{
						hDifference = 128 / (shapesCount - 1);
						sDifference = (255 - s) / (shapesCount - 1);
						lDifference = (255 - l) / (shapesCount - 1);
					}
					else
					{
						hDifference = (h2 - h) / (shapesCount - 1);
						sDifference = (s2 - s) / (shapesCount - 1);
						lDifference = (l2 - l) / (shapesCount - 1);
						shapesCount = shapesCount - 1;
					}
					
					if (((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && (ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
					{
						for (i_Fill = 2; i_Fill <= shapesCount; i_Fill = i_Fill + 1)
						{
							hDiff = h + (i_Fill - 1) * hDifference;
							sDiff = s + (i_Fill - 1) * sDifference;
							lDiff = l + (i_Fill - 1) * lDifference;
							
							if (hDiff > 255)
								hDiff = hDiff - 256;
							else if (hDiff < 0)
								hDiff = hDiff + 256;
							
							if (sDiff > 255)
								sDiff = 255;
							else if (sDiff < 0)
								sDiff = 0;
							
							if (lDiff > 255)
								lDiff = 255;
							else if (lDiff < 0)
								lDiff = 0;
							
							rgb = pb.Hsl2Rgb(hDiff, sDiff, lDiff);
							// Writes into the chosen range by position, which is the child range
							// when shapes inside a group were picked.
							ppShapeRange[i_Fill].Fill.ForeColor.RGB = rgb;
						}
					}
					else if ((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoLine && ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || (ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLatest.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLast.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
					{
						for (i_Line = 2; i_Line <= shapesCount; i_Line = i_Line + 1)
						{
							hDiff = h + (i_Line - 1) * hDifference;
							sDiff = s + (i_Line - 1) * sDifference;
							lDiff = l + (i_Line - 1) * lDifference;
							
							if (hDiff > 255)
								hDiff = hDiff - 256;
							else if (hDiff < 0)
								hDiff = hDiff + 256;
							
							if (sDiff > 255)
								sDiff = 255;
							else if (sDiff < 0)
								sDiff = 0;
							
							if (lDiff > 255)
								lDiff = 255;
							else if (lDiff < 0)
								lDiff = 0;
							
							rgb = pb.Hsl2Rgb(hDiff, sDiff, lDiff);
							ppShapeRange[i_Line].Line.ForeColor.RGB = rgb;
						}
					}
				}
			}
		}

		/// <summary>
		/// 渐变（仅色相）
		/// </summary>
		public void Button40_Click(object sender, RibbonControlEventArgs e)
		{
			// Routes the selection exactly as Button39_Click does, including the same help message
			// when nothing is selected.
			Microsoft.Office.Interop.PowerPoint.Selection ppApp = app.ActiveWindow.Selection;
			if (ppApp.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
			{
				MessageBox.Show("支持的情形有：" + Environment.NewLine + "1.选中至少3个纯色形状，且第1个形状不能是组合" + Environment.NewLine + "2.只选中一个组合，且组合内有三个形状" + Environment.NewLine + "3.选中一个组合内三个以上形状" + Environment.NewLine + "4.选中文字");
			}
			else if ((ppApp.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && ppApp.ShapeRange.Count == 1 && ppApp.ShapeRange.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue && ppApp.ShapeRange.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue) || ppApp.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionText)
			{
				Microsoft.Office.Interop.PowerPoint.TextRange ppTextRange;
				int textLength;
				int colorDefault;
				int colorLast;
				int r;
				int g;
				int b;
				int r2;
				int g2;
				int b2;
				int h;
				int s;
				int l;
				int h2;
				int hDifference;
				int i;
				int hDiff;
				int rgb;
				
				ppTextRange = ppApp.TextRange;
				textLength = ppTextRange.Text.Count();
				if (textLength < 2) return; // a single character has nothing to step towards
				colorDefault = ppTextRange.Characters(1).Font.Color.RGB;
				colorLast = ppTextRange.Characters(textLength).Font.Color.RGB;
				
				r = colorDefault % 256;
				g = colorDefault / 256 % 256;
				b = colorDefault / 256 / 256 % 256;
				r2 = colorLast % 256;
				g2 = colorLast / 256 % 256;
				b2 = colorLast / 256 / 256 % 256;
				
				// The saturation and lightness of the start color are kept for every written
				// character.
				h = pb.Rgb2Hsl(r, g, b);
				s = h / 256 % 256;
				l = h / 256 / 256 % 256;
				h = h % 256;
				// Only the end hue is needed, so the modulo drops its saturation and lightness
				// bytes.
				h2 = pb.Rgb2Hsl(r2, g2, b2);
				h2 = h2 % 256;
				
				// A hue gap smaller than the number of steps would truncate to a step of 0, so it
				// is treated like equal hues: the fixed half-circle spread is used and the last
				// character is recolored too. For example, 5 characters with h=10 and h2=12 have a
				// gap of 2, which is below 4, so the step is 32 and character 5 gets hue 138.
				if (Math.Abs(h2 - h) < textLength - 1)
				{
					hDifference = 128 / (textLength - 1);
				}
				else
				{
					// The sign of the step carries the direction. For example, h=50 and h2=10 over
					// 5 characters give a step of -10 and hues 40, 30 and 20, while character 5
					// keeps its own color.
					hDifference = (h2 - h) / (textLength - 1);
					textLength = textLength - 1;
				}
				
				for (i = 2; i <= textLength; i = i + 1)
				{
					hDiff = h + (i - 1) * hDifference;
					
					// In this handler the hue can leave 0..255 only in the half-circle case. For
					// example, 200 plus 4 steps of 32 gives 328, which wraps to 72.
					if (hDiff > 255)
						hDiff = hDiff - 256;
					else if (hDiff < 0)
						hDiff = hDiff + 256;
					
					// Every written color shares the start's saturation and lightness, so only hue
					// varies across the run. A last character that is kept may still differ in all
					// three channels.
					rgb = pb.Hsl2Rgb(hDiff, s, l);
					ppTextRange.Characters(i).Font.Color.RGB = rgb;
				}
			}
			else if (ppApp.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionShapes && (ppApp.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup && ppApp.ShapeRange.Count == 1 || (ppApp.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppApp.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppApp.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoPicture || ppApp.ShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoLine) && ppApp.ShapeRange.Count >= 3))
			{
				Microsoft.Office.Interop.PowerPoint.ShapeRange ppShapeRange;
				int shapesCount;
				Microsoft.Office.Interop.PowerPoint.Shape ppShapeLatest;
				Microsoft.Office.Interop.PowerPoint.Shape ppShapeLast;
				int colorLatest;
				int colorLast;
				int r;
				int g;
				int b;
				int r2;
				int g2;
				int b2;
				int h;
				int s;
				int l;
				int h2;
				int hDifference;
				int hDiff;
				int rgb;
				int i_Fill;
				int i_Line;
				
				// This shape branch mirrors Button39_Click: child shapes picked inside a group
				// narrow the range, and a lone group uses its items.
				ppShapeRange = ppApp.ShapeRange;
				if (ppApp.HasChildShapeRange)
					ppShapeRange = ppApp.ChildShapeRange;
				shapesCount = ppShapeRange.Count;
				if (shapesCount == 1 && ppShapeRange[1].Type == Microsoft.Office.Core.MsoShapeType.msoGroup)
				{
					if (ppShapeRange[1].GroupItems.Count >= 3)
					{
						shapesCount = ppShapeRange[1].GroupItems.Count;
						ppShapeLatest = ppShapeRange[1].GroupItems[1];
						ppShapeLast = ppShapeRange[1].GroupItems[shapesCount];
						
						colorLatest = 0;
						colorLast = 0;
						if (((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && (ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
						{
							colorLatest = ppShapeLatest.Fill.ForeColor.RGB;
							colorLast = ppShapeLast.Fill.ForeColor.RGB;
						}
						else if ((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoLine && ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || (ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLatest.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLast.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
						{
							colorLatest = ppShapeLatest.Line.ForeColor.RGB;
							colorLast = ppShapeLast.Line.ForeColor.RGB;
						}
						
						r = colorLatest % 256;
						g = colorLatest / 256 % 256;
						b = colorLatest / 256 / 256 % 256;
						r2 = colorLast % 256;
						g2 = colorLast / 256 % 256;
						b2 = colorLast / 256 / 256 % 256;
						
						h = pb.Rgb2Hsl(r, g, b);
						s = h / 256 % 256;
						l = h / 256 / 256 % 256;
						h = h % 256;
						h2 = pb.Rgb2Hsl(r2, g2, b2);
						h2 = h2 % 256;
						
						// This is the same small-gap rule as in the text case, counted in group
						// items. For example, 4 items with h=100 and h2=101 have a gap of 1, which
						// is below 3, so the step becomes 42.
						if (Math.Abs(h2 - h) < shapesCount - 1)
						{
							hDifference = 128 / (shapesCount - 1);
						}
						else
						{
							hDifference = (h2 - h) / (shapesCount - 1);
							shapesCount = shapesCount - 1;
						}
						
						if (((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && (ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
						{
							for (i_Fill = 2; i_Fill <= shapesCount; i_Fill = i_Fill + 1)
							{
								hDiff = h + (i_Fill - 1) * hDifference;
								
								if (hDiff > 255)
									hDiff = hDiff - 256;
								else if (hDiff < 0)
									hDiff = hDiff + 256;
								
								// The fill colors of items 2 onward take the stepped hue with the
								// first item's saturation and lightness.
								rgb = pb.Hsl2Rgb(hDiff, s, l);
								ppShapeRange[1].GroupItems[i_Fill].Fill.ForeColor.RGB = rgb;
							}
						}
						else if ((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoLine && ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || (ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLatest.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLast.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
						{
							for (i_Line = 2; i_Line <= shapesCount; i_Line = i_Line + 1)
							{
								hDiff = h + (i_Line - 1) * hDifference;
								
								if (hDiff > 255)
									hDiff = hDiff - 256;
								else if (hDiff < 0)
									hDiff = hDiff + 256;
								
								rgb = pb.Hsl2Rgb(hDiff, s, l);
								ppShapeRange[1].GroupItems[i_Line].Line.ForeColor.RGB = rgb;
							}
						}
					}
					else
						MessageBox.Show("组合内需有三个以上形状");
				}
				else
				{
					if (shapesCount < 2) return; // one shape picked inside a group has no second end
					// The ends are the first and last members of the range. A hue gap at least as
					// large as the step count gives a plain linear run that ends before the last
					// shape.
					ppShapeLatest = ppShapeRange[1];
					ppShapeLast = ppShapeRange[shapesCount];
					
					colorLatest = 0;
					colorLast = 0;
					if (((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && (ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
					{
						colorLatest = ppShapeLatest.Fill.ForeColor.RGB;
						colorLast = ppShapeLast.Fill.ForeColor.RGB;
					}
					else if ((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoLine && ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || (ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLatest.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLast.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
					{
						colorLatest = ppShapeLatest.Line.ForeColor.RGB;
						colorLast = ppShapeLast.Line.ForeColor.RGB;
					}
					
					r = colorLatest % 256;
					g = colorLatest / 256 % 256;
					b = colorLatest / 256 / 256 % 256;
					r2 = colorLast % 256;
					g2 = colorLast / 256 % 256;
					b2 = colorLast / 256 / 256 % 256;
					
					h = pb.Rgb2Hsl(r, g, b);
					s = h / 256 % 256;
					l = h / 256 / 256 % 256;
					h = h % 256;
					h2 = pb.Rgb2Hsl(r2, g2, b2);
					h2 = h2 % 256;
					
					// For example, 3 shapes with h=0 and h2=100 have a gap of 100, which is not
					// below 2, so the step is 50, shape 2 gets hue 50, and shape 3 keeps its
					// color.
					if (Math.Abs(h2 - h) < shapesCount - 1)
					{
						hDifference = 128 / (shapesCount - 1);
					}
					else
					{
						hDifference = (h2 - h) / (shapesCount - 1);
						shapesCount = shapesCount - 1;
					}
					
					if (((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && (ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoAutoShape || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoFreeform || ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoPicture) && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
					{
						for (i_Fill = 2; i_Fill <= shapesCount; i_Fill = i_Fill + 1)
						{
							hDiff = h + (i_Fill - 1) * hDifference;
							
							if (hDiff > 255)
								hDiff = hDiff - 256;
							else if (hDiff < 0)
								hDiff = hDiff + 256;
							
							rgb = pb.Hsl2Rgb(hDiff, s, l);
							ppShapeRange[i_Fill].Fill.ForeColor.RGB = rgb;
						}
					}
					else if ((ppShapeLatest.Type == Microsoft.Office.Core.MsoShapeType.msoLine && ppShapeLast.Type == Microsoft.Office.Core.MsoShapeType.msoLine) || (ppShapeLatest.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLatest.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue && ppShapeLast.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoFalse && ppShapeLast.Line.Visible == Microsoft.Office.Core.MsoTriState.msoTrue))
					{
						for (i_Line = 2; i_Line <= shapesCount; i_Line = i_Line + 1)
						{
							hDiff = h + (i_Line - 1) * hDifference;
							
							if (hDiff > 255)
								hDiff = hDiff - 256;
							else if (hDiff < 0)
								hDiff = hDiff + 256;
							
							rgb = pb.Hsl2Rgb(hDiff, s, l);
							// As in Button39_Click, line mode writes outline colors only.
							ppShapeRange[i_Line].Line.ForeColor.RGB = rgb;
						}
					}
				}
			}
		}
	}
}
