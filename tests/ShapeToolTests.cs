/*
 * Shape tools are tested on rectangles, text boxes, groups and pictures. Each test sets up fills,
 * outlines, links or sizes, clicks a button, sometimes with Control or Shift, and checks the
 * changed properties. Several tests put shapes in a group to show that the tools reach group
 * members, and most end by checking the message for a selection that does not fit.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class ShapeToolTests : HostTest
    {
        [Fact]
        public void Button115_RandomSizesWithinTheSelectionsRange()
        {
            var shapes = new[] { Rect(0, 0, 0, 40, 40), Rect(100, 0, 0, 60, 50), Rect(200, 0, 0, 80, 70) };
            Select(shapes);
            // Widths span 40 to 80 and heights 40 to 70. With Control only widths are redrawn,
            // from 40 up to below 80, and each shape keeps its horizontal centre: 0 + 20, 100 +
            // 30, 200 + 40.
            host.Click("button115", Keys.Control);
            Assert.All(shapes, s => Assert.InRange(s.Width, 40, 79));
            Assert.Equal(new[] { 40f, 50, 70 }, shapes.Select(s => s.Height));
            Assert.Equal(new[] { 20f, 130, 240 }, shapes.Select(s => s.Left + s.Width / 2));

            // Shift redraws heights from 40 to below 70 and keeps vertical centres at 20, 25 and
            // 35; the widths changed above play no part.
            host.Click("button115", Keys.Shift);
            Assert.All(shapes, s => Assert.InRange(s.Height, 40, 69));
            Assert.Equal(new[] { 20f, 25, 35 }, shapes.Select(s => s.Top + s.Height / 2));
        }

        [Fact]
        public void Button115_TextGetsRandomCharacterSizes()
        {
            var box = Shapes.AddTextbox(PowerPoint.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 200, 50);
            box.TextFrame.TextRange.Text = "abcdef";
            box.TextFrame.TextRange.Font.Size = 20;
            box.TextFrame.TextRange.Select();
            host.Click("button115");
            // Each character of the selected text gets its own size, from 10, half of 20, up to
            // 19.
            Assert.All(Enumerable.Range(1, 6), i => Assert.InRange(box.TextFrame.TextRange.Characters(i, 1).Font.Size, 10, 19));

            host.Slide.Select();
            // A slide selection holds neither two shapes nor text, so it is refused.
            host.Click("button115");
            Assert.Equal("请至少选择2个形状或1个文本框", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button116_RemovesHyperlinksOfShapesTextAndSlides()
        {
            var a = Rect(0, 0, 0);
            // a gets both a click action and a mouse-over action.
            a.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Hyperlink.Address = "http://a";
            a.ActionSettings[PowerPoint.PpMouseActivation.ppMouseOver].Hyperlink.Address = "http://over";
            var t = Shapes.AddTextbox(PowerPoint.MsoTextOrientation.msoTextOrientationHorizontal, 0, 100, 200, 50);
            t.TextFrame.TextRange.Text = "link";
            t.TextFrame.TextRange.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Hyperlink.Address = "http://t";
            Select(Picture(0, 200, System.Drawing.Color.Red), a);
            host.Click("button116");
            Assert.Equal(PowerPoint.PpActionType.ppActionNone, a.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Action);
            Assert.Equal(PowerPoint.PpActionType.ppActionNone, a.ActionSettings[PowerPoint.PpMouseActivation.ppMouseOver].Action);
            // Both of a's actions are cleared; t was not selected, so its text link is the one
            // left on the slide.
            Assert.Equal(1, host.Slide.Hyperlinks.Count);

            host.Slide.Select();
            host.Click("button116");
            // With the slide selected, its remaining text link goes too.
            Assert.Equal(0, host.Slide.Hyperlinks.Count);

            host.Application.ActiveWindow.Selection.Unselect();
            host.Click("button116");
            // With nothing selected, the button only shows its message.
            Assert.Equal("请先选中要删除超链接的页面或图形", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button121_FillColourBecomesTheOutlineAlsoInsideGroups()
        {
            // a has no visible outline, b is a group member at 0.25 transparency, and c is a group
            // member with a two-colour gradient whose fore colour stays blue.
            var a = Rect(0, 0, Rgb(255, 0, 0));
            a.Fill.Transparency = 0.5f;
            a.Line.Visible = MsoTriState.msoFalse;
            var b = Rect(100, 0, Rgb(0, 255, 0));
            b.Fill.Transparency = 0.25f;
            var c = Rect(200, 0, Rgb(0, 0, 255));
            c.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
            var group = Shapes.Range(new[] { b.Name, c.Name }).Group();
            Select(a, group);
            host.Click("button121");
            // Each outline takes the fill's fore colour, gradients included, and the same
            // transparency, and a's hidden outline ends at weight 2.
            Assert.Equal(new[] { Rgb(255, 0, 0), Rgb(0, 255, 0), Rgb(0, 0, 255) }, new[] { a, b, c }.Select(s => s.Line.ForeColor.RGB));
            Assert.Equal(new[] { 0.5f, 0.25f, 0f }, new[] { a, b, c }.Select(s => s.Line.Transparency));
            Assert.Equal(2f, a.Line.Weight);
            Assert.Empty(host.Messages);
        }

        [Fact]
        public void Button121_CountsShapesWithoutAFill()
        {
            var a = Rect(0, 0, 0);
            a.Fill.Visible = MsoTriState.msoFalse;
            Select(a, Rect(100, 0, 0));
            host.Click("button121");
            // The message counts the one shape without a fill.
            Assert.Equal("有1个图形不符合要求，请选中有纯色填充的形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button122_FillOrOutlineColourBecomesTheShadowAlsoInsideGroups()
        {
            var a = Rect(0, 0, Rgb(255, 0, 0));
            a.Fill.Transparency = 0.5f;
            var b = Rect(100, 0, 0);
            b.Fill.Visible = MsoTriState.msoFalse;
            b.Line.ForeColor.RGB = Rgb(0, 0, 255);
            var c = Rect(200, 0, Rgb(0, 255, 0));
            var line = Shapes.AddLine(300, 0, 350, 50);
            line.Line.ForeColor.RGB = Rgb(9, 9, 9);
            var group = Shapes.Range(new[] { b.Name, c.Name, line.Name }).Group();
            Select(a, group);
            host.Click("button122");
            Assert.All(new[] { a, b, c, line }, s => Assert.Equal(MsoTriState.msoTrue, s.Shadow.Visible));
            // Shadows take the fill colour where there is one and otherwise the outline colour:
            // blue for b and 9, 9, 9 for the line inside the group.
            Assert.Equal(new[] { Rgb(255, 0, 0), Rgb(0, 0, 255), Rgb(0, 255, 0), Rgb(9, 9, 9) }, new[] { a, b, c, line }.Select(s => s.Shadow.ForeColor.RGB));
            // The fill's transparency is copied to the shadow as well.
            Assert.Equal(0.5f, a.Shadow.Transparency);
            Assert.Empty(host.Messages);
        }

        [Fact]
        public void Button122_CountsShapesWithNeitherFillNorOutline()
        {
            var a = Rect(0, 0, 0);
            a.Fill.Visible = MsoTriState.msoFalse;
            a.Line.Visible = MsoTriState.msoFalse;
            var b = Rect(100, 0, 0);
            b.Fill.Visible = MsoTriState.msoFalse;
            b.Line.Visible = MsoTriState.msoFalse;
            Select(a, Shapes.Range(new[] { b.Name, Rect(200, 0, 0).Name }).Group());
            host.Click("button122");
            // The count is 2, a and the group member b, while the plain rectangle grouped with b
            // passes.
            Assert.Equal("有2个图形不符合要求，请选中纯色填充或纯色线条的形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button161AndButton162_AlignTopLeftAndCentres()
        {
            var a = Rect(100, 50, 0, 40, 40);
            var b = Rect(300, 200, 0, 20, 60);
            Select(a, b);
            host.Click("button161");
            // With two shapes, button161 moves b to a's top-left corner.
            Assert.Equal(new[] { 100f, 50, 100, 50 }, new[] { a.Left, a.Top, b.Left, b.Top });
            host.Click("button162");
            // button162 then lines up horizontal centres, 120 − 20 / 2 = 110, and leaves b's top
            // at 50.
            Assert.Equal(new[] { 110f, 50 }, new[] { b.Left, b.Top });
            a.Select();
            host.Click("button161");
            // With one shape, the slide is the reference, so button161 moves it to 0, 0.
            Assert.Equal(new[] { 0f, 0 }, new[] { a.Left, a.Top });
            host.Click("button162");
            // button162 centres it on the 960 x 540 slide: 480 − 20 = 460 and 270 − 20 = 250.
            Assert.Equal(new[] { 460f, 250 }, new[] { a.Left, a.Top });
        }

        [Fact]
        public void Button168_BringsShapesToTheSlideSizeCroppingPictures()
        {
            var wide = Picture(0, 0, System.Drawing.Color.Red, System.Drawing.Color.Blue, System.Drawing.Color.Lime, System.Drawing.Color.Yellow);
            wide.LockAspectRatio = MsoTriState.msoFalse;
            // Unlocking the aspect ratio lets the picture squash to 75 x 30.
            wide.Height = 30;
            var box = Rect(10, 10, 0, 20, 20);
            Select(wide, box);
            host.Click("button168");
            // Both shapes end exactly on the slide: the rectangle is stretched and the picture
            // cropped to fit.
            Assert.All(new[] { wide, box }, s => Assert.Equal(new[] { 0f, 0, 960, 540 }, new[] { s.Left, s.Top, s.Width, s.Height }));
            // Only the height is cropped, by (75 − 42.1875) / 2 = 16.40625 from the top, because
            // the full 75-point width already fits 16:9.
            Assert.Equal(new[] { 0f, 0 }, new[] { wide.PictureFormat.CropLeft, wide.PictureFormat.CropRight });
            // Back at its own 75 x 75 points, a 16:9 slide keeps 42.1875 of its height.
            Assert.Equal(16.40625f, wide.PictureFormat.CropTop, 3);
            // 0.1 of the width lies in the first of the four stripes, so the full width was kept
            // and red shows there.
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), Pixel(wide, 0.1, 0.5).ToArgb());
            // A second click starts again from the whole picture, not from its cropped part.
            wide.Select();
            host.Click("button168");
            Assert.Equal(new[] { 0f, 0, 960, 540 }, new[] { wide.Left, wide.Top, wide.Width, wide.Height });
            Assert.Equal(16.40625f, wide.PictureFormat.CropTop, 3);
        }
    }
}
