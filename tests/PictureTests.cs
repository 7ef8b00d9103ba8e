/*
 * Picture buttons are tested on striped pictures from HostTest. The result is found as the last
 * shape or as the only shape left, and its exported pixels are compared with Near, which allows a
 * difference of 2 per channel, alpha included. Blend tests run once for each button from Blends or
 * Results, with PicMix set before the click.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Office.Core;
using OneKeyTools10.Properties;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class PictureTests : HostTest
    {
        static readonly Color Base = Color.FromArgb(200, 100, 50), Top = Color.FromArgb(128, 128, 255);

        /// <summary>
        /// Each blend button becomes a one-value row for MemberData.
        /// </summary>
        public static readonly object[][] Blends = new[] { "button4", "button96", "button97", "button106", "button107", "button108", "button109", "button110", "button119" }.Select(b => new object[] { b }).ToArray();

        static void Near(Color expected, Color actual)
        {
            Assert.True(System.Math.Abs(expected.R - actual.R) <= 2 && System.Math.Abs(expected.G - actual.G) <= 2 && System.Math.Abs(expected.B - actual.B) <= 2 && System.Math.Abs(expected.A - actual.A) <= 2,
                "expected " + expected + " but was " + actual);
        }

        /// <summary>Each blend button with the colour it makes of Base under Top.</summary>
        public static readonly object[][] Results =
        {
            new object[] { "button4", 100, 50, 50 }, new object[] { "button96", 128, 100, 50 }, new object[] { "button97", 228, 178, 255 },
            new object[] { "button106", 73, 0, 50 }, new object[] { "button107", 255, 228, 255 }, new object[] { "button108", 201, 100, 99 },
            new object[] { "button109", 200, 100, 112 }, new object[] { "button110", 200, 100, 255 }, new object[] { "button119", 200, 100, 255 },
        };

        /// <summary>
        /// Results follow per-channel rules. button96 takes the smaller value, min(200, 128) = 128;
        /// button4 gives 200 × 128 / 255 ≈ 100; button97 gives 255 − 55 × 127 / 255 ≈ 228;
        /// button106 gives 200 + 128 − 255 = 73, with green clamped at 0; button107 clamps 200 +
        /// 128 to 255.
        /// </summary>
        [Theory]
        [MemberData(nameof(Results))]
        public void BlendWithPicMix1MakesAPictureOfTheOverlap(string button, int r, int g, int b)
        {
            Settings.Default.PicMix = 1;
            var back = Picture(0, 0, Base);
            var top = Picture(37.5f, 0, Top);
            Select(back, top);
            host.Click(button);
            var result = Last;
            Assert.DoesNotContain(top, Shapes.Cast<PowerPoint.Shape>());
            // The pictures overlap from 37.5 to 75 points, and with PicMix 1 the result takes the
            // top picture's place and size. At 0.25 of its width it lies in the overlap; at 0.75
            // it lies beyond the back picture and is fully transparent.
            Assert.Equal(new[] { 37.5f, 0, 75, 75 }, new[] { result.Left, result.Top, result.Width, result.Height });
            Near(Color.FromArgb(r, g, b), Pixel(result, 0.25));
            Assert.Equal(0, Pixel(result, 0.75).A);
            // The back picture itself is left unchanged.
            Near(Base, Pixel(back));
        }

        [Theory]
        [MemberData(nameof(Results))]
        public void BlendWithPicMix0KeepsThePartOutsideTheOverlap(string button, int r, int g, int b)
        {
            Settings.Default.PicMix = 0;
            Select(Picture(0, 0, Base), Picture(37.5f, 0, Top));
            host.Click(button);
            // With PicMix 0, the part of the top picture outside the overlap keeps its own colour.
            Near(Top, Pixel(Last, 0.75));
            Near(Color.FromArgb(r, g, b), Pixel(Last, 0.25));
        }

        [Theory]
        [MemberData(nameof(Blends))]
        public void BlendNeedsTwoOverlappingPictures(string button)
        {
            Select(Picture(0, 0, Base));
            host.Click(button);
            Assert.Equal("至少选择两张图片", Assert.Single(host.Messages));
            // Selecting the slide leaves no shapes selected, which is refused with the same
            // message as a single picture.
            host.Slide.Select();
            host.Click(button);
            Assert.Equal("至少选择两张图片", Assert.Single(host.Messages));

            // This picture at 300 does not overlap the first one, which gives a different message
            // and adds or removes no shape.
            var far = Picture(300, 0, Top);
            Select(Shapes[1], far);
            host.Click(button);
            Assert.Equal("两张照片没有重合部分", Assert.Single(host.Messages));
            Assert.Equal(2, Shapes.Count);
        }

        [Fact]
        public void Button114_MergesFourChannelPictures()
        {
            // Four grey pictures, 100 points apart, with levels 200, 100, 50 and 255.
            var pictures = new[] { 200, 100, 50, 255 }.Select((v, i) => Picture(100 * i, 0, Color.FromArgb(v, v, v))).ToArray();
            Select(pictures);
            host.Click("button114");
            Assert.Equal(5, Shapes.Count);
            Assert.Equal(75, Last.Left);
            // The merged picture sits at 75, the right edge of the first picture. Its red, green
            // and blue come from the first three levels, and it is opaque, since Near also checks
            // alpha 255.
            Near(Color.FromArgb(200, 100, 50), Pixel(Last));
        }

        [Fact]
        public void Button114_RefusesOtherCountsAndSizes()
        {
            var pictures = Enumerable.Range(0, 4).Select(i => Picture(100 * i, 0, Base)).ToArray();
            Select(pictures.Take(3).ToArray());
            host.Click("button114");
            Assert.Equal("选择要合并的四张分通道图片", Assert.Single(host.Messages));
            // Three pictures are refused for their count; four pictures whose last one is 50
            // points high are refused for their size.
            pictures[3].Height = 50;
            Select(pictures);
            host.Click("button114");
            Assert.Equal("所选图片不是分通道图片", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button117_SplitsIntoFourChannelPicturesStackedBesideIt()
        {
            // Source pixels are 200, 100, 50 at alpha 128.
            var source = Picture(0, 0, Color.FromArgb(128, 200, 100, 50));
            source.Select();
            host.Click("button117");
            var parts = Shapes.Cast<PowerPoint.Shape>().Skip(1).ToArray();
            // The four parts are stacked in 75-point steps down the right edge of the source.
            Assert.Equal(new[] { 0f, 75, 150, 225 }, parts.Select(p => p.Top));
            Assert.All(parts, p => Assert.Equal(75, p.Left));
            // The first three parts are greys of the red, green and blue levels, each keeping
            // alpha 128; the last is an opaque grey of the alpha value.
            Near(Color.FromArgb(128, 200, 200, 200), Pixel(parts[0]));
            Near(Color.FromArgb(128, 100, 100, 100), Pixel(parts[1]));
            Near(Color.FromArgb(128, 50, 50, 50), Pixel(parts[2]));
            Near(Color.FromArgb(128, 128, 128), Pixel(parts[3]));
        }

        [Fact]
        public void Button3_PixelatesInBlocks()
        {
            var source = Picture(0, 0, Enumerable.Range(0, 20).Select(i => i % 2 == 0 ? Color.Red : Color.Blue).ToArray());
            source.Select();
            host.Click("button3");
            var result = Assert.Single(Shapes.Cast<PowerPoint.Shape>());
            // The pixelated picture replaces the source as the only shape, and it is a new object.
            Assert.NotEqual(source, result);
            // Red and blue stripes 3.75 points wide alternate 19 times along a row; in 10-point blocks far fewer.
            var row = Enumerable.Range(0, 100).Select(x => Pixel(result, x / 100.0).R > 128).ToArray();
            // The row is sampled at 100 points across and reduced to red or not, and changes
            // between neighbouring samples are counted.
            Assert.InRange(Enumerable.Range(1, 99).Count(x => row[x] != row[x - 1]), 1, 8);
        }

        [Fact]
        public void Button105_InvertsColours()
        {
            Picture(0, 0, Base).Select();
            host.Click("button105");
            var result = Assert.Single(Shapes.Cast<PowerPoint.Shape>());
            // Each channel becomes 255 minus itself: 255 − 200 = 55, then 155 and 205.
            Near(Color.FromArgb(55, 155, 205), Pixel(result));
            Assert.Equal(PowerPoint.PpSelectionType.ppSelectionShapes, host.Application.ActiveWindow.Selection.Type);
        }

        [Fact]
        public void Button104_FillsShapesFromTheBackgroundUnderTheirCentres()
        {
            // The left half is opaque red and the right half blue at alpha 64.
            var back = Picture(0, 0, Color.Red, Color.FromArgb(64, 0, 0, 255));
            var left = Rect(20, 20, 0xFFFFFF, 10, 10);
            var right = Rect(55, 20, 0xFFFFFF, 10, 10);
            var corner = Rect(70, 70, 0xFFFFFF, 10, 10);
            var outside = Rect(200, 20, 0xFFFFFF, 10, 10);
            Select(back, left, right, corner, outside);
            host.Click("button104");
            // Centres 25 and 60 fall in the red and blue halves. The corner square's centre, 75,
            // on the picture's last edge still reads blue, and the square at 200 lies outside and
            // keeps its white.
            Assert.Equal(new[] { Rgb(255, 0, 0), Rgb(0, 0, 255), Rgb(0, 0, 255), 0xFFFFFF }, new[] { left, right, corner, outside }.Select(s => s.Fill.ForeColor.RGB));
            // Without Control, only the colour is copied.
            Assert.Equal(0, right.Fill.Transparency);

            host.Click("button104", Keys.Control);
            // With Control, the pixel's alpha sets the transparency: 1 − 64 / 255 ≈ 0.75, while
            // opaque red gives 0.
            Assert.Equal(0.75f, right.Fill.Transparency, 2);
            Assert.Equal(0, left.Fill.Transparency);
        }

        [Fact]
        public void Button104_RefusesARotatedBackground()
        {
            var back = Picture(0, 0, Color.Red);
            // A rotation of 10 degrees is enough to be refused.
            back.Rotation = 10;
            Select(back, Rect(20, 20, 0, 10, 10));
            host.Click("button104");
            Assert.Equal("请勿旋转背景图", Assert.Single(host.Messages));
        }
    }
}
