/*
 * Checks ribbon buttons that turn shapes into pictures, export them as PNG files, restyle them and
 * draw guide lines. Each test clicks one button by its control name and inspects the shapes, files
 * or single message that result. Rendered pictures are checked by sampling pixels: the default
 * sample is red at an oval's centre, while the 0.05, 0.05 sample lies outside the ellipse and
 * shows whether the background came out transparent or filled.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class ExportTests : HostTest
    {
        /// <summary>
        /// Makes a 60 by 60 oval at top 100 with no outline, so the rendered pixels show only the
        /// fill colour.
        /// </summary>
        PowerPoint.Shape Oval(float left, int fill)
        {
            var s = Shapes.AddShape(MsoAutoShapeType.msoShapeOval, left, 100, 60, 60);
            s.Fill.ForeColor.RGB = fill;
            s.Line.Visible = MsoTriState.msoFalse;
            return s;
        }

        [Fact]
        public void SplitButton7_TurnsTheSelectionIntoPicturesInPlace()
        {
            var a = Oval(0, Rgb(255, 0, 0));
            var b = Oval(100, Rgb(0, 0, 255));
            Select(a, b);
            // The centres 0 + 30 and 100 + 30 show that each picture took its shape's place. The
            // oval's corner renders with alpha 0.
            host.Click("splitButton7");
            var pictures = Shapes.Cast<PowerPoint.Shape>().ToArray();
            Assert.All(pictures, p => Assert.Equal(MsoShapeType.msoPicture, p.Type));
            Assert.Equal(new[] { 30f, 130 }, pictures.Select(p => p.Left + p.Width / 2));
            Assert.Equal(Color.Red.ToArgb(), Pixel(pictures[0]).ToArgb());
            Assert.Equal(0, Pixel(pictures[0], 0.05, 0.05).A);
        }

        [Fact]
        public void SplitButton7_TurnsEveryElementOfTheSlidesIntoPictures()
        {
            Oval(0, Rgb(255, 0, 0));
            Rect(100, 0, 0);
            // With the slide selected, every element on it is converted and a message confirms
            // this.
            host.Slide.Select();
            host.Click("splitButton7");
            Assert.Equal("已将所选页面中的所有元素转为png图片", Assert.Single(host.Messages));
            Assert.Equal(new[] { MsoShapeType.msoPicture, MsoShapeType.msoPicture }, Shapes.Cast<PowerPoint.Shape>().Select(s => s.Type).ToArray());
        }

        [Fact]
        public void Button58AndButton59_PasteAsTopMostPngOrJpg()
        {
            var a = Oval(0, Rgb(255, 0, 0));
            // cover is a 200 by 60 rectangle lying over the oval.
            var cover = Rect(0, 100, 0, 200, 60);
            a.Select();
            // The PNG paste keeps the oval's corner transparent.
            host.Click("button58");
            Assert.Equal(0, Pixel(Last, 0.05, 0.05).A);
            Assert.Equal(Color.Red.ToArgb(), Pixel(Last).ToArgb());
            Oval(200, Rgb(0, 0, 255)).Select();
            // JPG has no alpha channel, so the corner comes out white.
            host.Click("button59");
            Assert.Equal(Color.White.ToArgb(), Pixel(Last, 0.05, 0.05).ToArgb());
            // With cover now first in z-order, the oval that lay under it no longer comes before
            // it. The pasted picture is the selected last shape.
            Assert.Equal(new[] { cover }, Shapes.Cast<PowerPoint.Shape>().Take(1));
            Assert.Equal(Last, host.Application.ActiveWindow.Selection.ShapeRange[1]);
        }

        [Fact]
        public void Button61_ExportsShapesIntoAFolderNamedAfterThePresentation()
        {
            var picture = Picture(0, 0, Color.Red);
            // Files are numbered in selection order, so the picture, selected second, becomes _2
            // and is red at its centre.
            Select(Rect(100, 0, 0), picture);
            // The folder takes the presentation's name plus a fixed suffix and sits in the
            // presentation's folder.
            var dir = Path.Combine(folder, "演示文稿1 的元素");
            // Explorer is launched on the folder, with a trailing slash.
            Assert.Equal(new[] { "Explorer.exe " + dir + "/" }, Started(1, () => host.Click("button61")));
            Assert.Equal(new[] { "演示文稿1_1.png", "演示文稿1_2.png" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));
            using (var png = new Bitmap(Path.Combine(dir, "演示文稿1_2.png"))) Assert.Equal(Color.Red.ToArgb(), png.GetPixel(50, 50).ToArgb());

            // With the slide selected, one more file is written. With Ctrl, two more are written,
            // one per shape on the slide. The counts grow, so new names do not overwrite earlier
            // files.
            host.Slide.Select();
            host.Click("button61");
            Assert.Equal(3, Directory.GetFiles(dir).Length);
            host.Click("button61", Keys.Control);
            Assert.Equal(5, Directory.GetFiles(dir).Length);
        }

        [Fact]
        public void Button61_ExportsANeverSavedPresentationIntoDocuments()
        {
            // An empty Path stands for a presentation that was never saved. The GUID name keeps
            // the folder from clashing with an existing one.
            host.Presentation.Path = "";
            host.Presentation.Name = "addin-test-" + System.Guid.NewGuid().ToString("N");
            var dir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments), host.Presentation.Name + " 的元素");
            Rect(0, 0, 0).Select();
            try
            {
                Assert.Equal(new[] { "Explorer.exe " + dir + "/" }, Started(1, () => host.Click("button61")));
                Assert.Single(Directory.GetFiles(dir));
            }
            finally
            {
                // The folder lands in the user's Documents, so it is removed even when an assert
                // fails.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Button62_GivesGradientOutlineShadowAndTextStyle()
        {
            var s = Rect(0, 0, 0);
            s.Select();
            // The gradient stops, outline and shadow values are the fixed style this button
            // applies.
            host.Click("button62");
            Assert.Equal(new[] { 12566463, 16777215 }, new[] { s.Fill.GradientStops[1].Color.RGB, s.Fill.GradientStops[2].Color.RGB });
            Assert.Equal(new[] { 0.2f, 0.8f }, new[] { s.Fill.GradientStops[1].Position, s.Fill.GradientStops[2].Position });
            Assert.Equal(new object[] { 15921906, 2.25f, 0.77f, 7f, 4.2f }, new object[] { s.Line.ForeColor.RGB, s.Line.Weight, s.Shadow.Transparency, s.Shadow.Blur, s.Shadow.OffsetX });

            // A slide selection is refused with a request for a vector shape.
            host.Slide.Select();
            host.Click("button62");
            Assert.Equal("请选中一个矢量形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button63_BlursPicturesAndCountsOtherShapes()
        {
            var picture = Picture(0, 0, Color.Red);
            Select(picture, Rect(100, 0, 0));
            // With a non-picture in the selection, the first click reports how many shapes are not
            // pictures.
            host.Click("button63");
            Assert.Equal("有1个形状不是图片", Assert.Single(host.Messages));
            // After the second click, the picture holds exactly one effect: a blur whose first
            // parameter is 10.
            host.Click("button63");
            var effect = Assert.Single(picture.Fill.PictureEffects.Cast<PictureEffect>());
            Assert.Equal(new object[] { MsoPictureEffectType.msoEffectBlur, 10f }, new object[] { effect.Type, effect.EffectParameters[1].Value });

            host.Slide.Select();
            host.Click("button63");
            Assert.Equal("请先选中一张图片", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button68_ReplacesShapesWithRectanglesFilledWithTheirPicture()
        {
            var oval = Oval(0, Rgb(255, 0, 0));
            var turned = Rect(200, 100, Rgb(0, 0, 255), 60, 30);
            // After the 90-degree turn, the replacement is 30 by 60, matching the rotated shape's
            // bounds on screen.
            turned.Rotation = 90;
            Select(oval, turned);
            host.Click("button68");
            var made = Shapes.Cast<PowerPoint.Shape>().ToArray();
            Assert.Equal(2, made.Length);
            Assert.All(made, s => Assert.Equal(new object[] { MsoShapeType.msoAutoShape, MsoFillType.msoFillPicture, MsoTriState.msoFalse }, new object[] { s.Type, s.Fill.Type, s.Line.Visible }));
            Assert.Equal(new[] { 0f, 100, 60, 60 }, new[] { made[0].Left, made[0].Top, made[0].Width, made[0].Height });
            Assert.Equal(new[] { 30f, 60 }, new[] { made[1].Width, made[1].Height });
            Assert.Equal(Color.Red.ToArgb(), Pixel(made[0]).ToArgb());
            // The new rectangles take the originals' place in the selection.
            Assert.Equal(made, host.Application.ActiveWindow.Selection.ShapeRange.Cast<PowerPoint.Shape>());
        }

        [Fact]
        public void Button70_DrawsGoldenSectionGuidesInAContrastingColour()
        {
            // With nothing selected, two black lines are drawn for the slide: one at Left 0.382 ×
            // 960 = 366.72 and one at Left 0.
            host.Click("button70");
            var lines = Shapes.Cast<PowerPoint.Shape>().ToArray();
            Assert.Equal(new[] { 366.72f, 0 }, lines.Select(l => l.Left), new Close());
            Assert.All(lines, l => Assert.Equal(new object[] { "OK_line_Slide_1", 0 }, new object[] { l.Name, l.Line.ForeColor.RGB }));
            // A near-white box gets a guide with lightness 0. It is named after the box and placed
            // at 100 + 0.382 × 100 = 138.2. Shapes[4] follows the two slide lines and the box.
            var box = Rect(100, 100, Rgb(250, 250, 250), 100, 50);
            box.Select();
            host.Click("button70");
            var guide = Shapes[4];
            Assert.Equal(new object[] { "OK_line_" + box.Name, 138.2f, 100f }, new object[] { guide.Name, guide.Left, guide.Top });
            Assert.Equal(0, Hsl(guide.Line.ForeColor.RGB)[2]);
        }

        /// <summary>
        /// Compares floats within 0.01. The constant hash makes every value collide, so only Equals
        /// decides.
        /// </summary>
        class Close : System.Collections.Generic.IEqualityComparer<float>
        {
            public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.01; }
            public int GetHashCode(float f) { return 0; }
        }
    }
}
