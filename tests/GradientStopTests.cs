/*
 * Checks the buttons that edit gradient stops: shape fills on a plain click and text fills on a
 * Ctrl click, including shapes nested in groups. Stops builds gradients from rows of RGB, position
 * and transparency, and Read returns stops in the same row form, so expected values are written as
 * rows too. Several tests compare a text fill before and after the Ctrl click to show that a plain
 * click leaves it alone. Empty or unsuitable selections are refused with a single message.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class GradientStopTests : HostTest
    {
        /// <summary>A gradient fill with stops (rgb, position, transparency) in this order.</summary>
        static void Stops(PowerPoint.FillFormat fill, params float[][] stops)
        {
            // A two-colour gradient starts with two stops, so the first two rows overwrite them
            // and any later rows are inserted.
            fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
            for (int i = 0; i < stops.Length; i++)
            {
                if (i >= 2) fill.GradientStops.Insert((int)stops[i][0], stops[i][1], stops[i][2]);
                else
                {
                    fill.GradientStops[i + 1].Color.RGB = (int)stops[i][0];
                    fill.GradientStops[i + 1].Position = stops[i][1];
                    fill.GradientStops[i + 1].Transparency = stops[i][2];
                }
            }
        }

        static float[][] Read(PowerPoint.FillFormat fill)
        {
            // Stops come back in collection order, not sorted by position, which lets tests see
            // how stops were reordered.
            return fill.GradientStops.Cast<GradientStop>().Select(g => new[] { (float)g.Color.RGB, g.Position, g.Transparency }).ToArray();
        }

        /// <summary>
        /// The stops are out of position order, with the lowest position, 0.1, on the second row.
        /// </summary>
        static readonly float[][] Unsorted = { new[] { 255f, 0.7f, 0 }, new[] { 65280f, 0.1f, 0.2f }, new[] { 16711680f, 0.4f, 0 } };

        PowerPoint.Shape TextBox(string text)
        {
            // A 200 by 40 text box at 0, 200 holding the given text.
            var box = Shapes.AddTextbox(PowerPoint.MsoTextOrientation.msoTextOrientationHorizontal, 0, 200, 200, 40);
            box.TextFrame.TextRange.Text = text;
            return box;
        }

        [Fact]
        public void Button140_SolidFillFadesToTransparent()
        {
            var s = Rect(0, 0, Rgb(255, 0, 0));
            s.Fill.Transparency = 0.25f;
            s.Select();
            // A solid fill becomes a two-stop gradient of its colour. The first stop keeps the
            // 0.25 transparency at 0, and the second is fully transparent at 1.
            host.Click("button140");
            Assert.Equal(MsoFillType.msoFillGradient, s.Fill.Type);
            Assert.Equal(new[] { new[] { 255f, 0, 0.25f }, new[] { 255f, 1, 1 } }, Read(s.Fill));
        }

        [Fact]
        public void Button140_GradientsKeepTheLowestStopAndFadeAlsoInGroups()
        {
            var single = Rect(0, 0, 0);
            Stops(single.Fill, Unsorted);
            var member = Rect(100, 0, 0);
            Stops(member.Fill, Unsorted);
            var group = Shapes.Range(new[] { member.Name, Rect(200, 0, 0).Name }).Group();
            // single is selected directly and member only through its group, so both paths are
            // exercised.
            Select(single, group);
            host.Click("button140");
            // The stop with the lowest position stays at 0.1 with its transparency of 0.2. A fully
            // transparent stop of the same colour at 1 replaces the others.
            var expected = new[] { new[] { 65280f, 0.1f, 0.2f }, new[] { 65280f, 1, 1 } };
            Assert.Equal(expected, Read(single.Fill));
            Assert.Equal(expected, Read(member.Fill));
        }

        [Fact]
        public void Button140_CtrlFadesTheTextAlsoInGroups()
        {
            var box = TextBox("abc");
            Stops(box.TextFrame2.TextRange.Font.Fill, Unsorted);
            var solid = TextBox("de");
            solid.TextFrame.TextRange.Font.Color.RGB = Rgb(0, 0, 255);
            var group = Shapes.Range(new[] { box.Name, Rect(300, 0, 0).Name }).Group();
            Select(group, solid);
            // With Ctrl, the text fills change, both for text inside the group and for
            // solid-coloured text.
            host.Click("button140", Keys.Control);
            // The third character is read, so the check covers text past the first character.
            Assert.Equal(new[] { new[] { 65280f, 0.1f, 0.2f }, new[] { 65280f, 1, 1 } }, Read(box.TextFrame2.TextRange.get_Characters(3, 1).Font.Fill));
            // Solid blue text becomes blue, opaque at 0 and fully transparent at 1.
            Assert.Equal(new[] { new[] { (float)Rgb(0, 0, 255), 0, 0 }, new[] { (float)Rgb(0, 0, 255), 1, 1 } }, Read(solid.TextFrame2.TextRange.Font.Fill));
        }

        [Fact]
        public void Button140_NothingSelected()
        {
            host.Click("button140");
            Assert.Equal("请选择一个纯色或者渐变形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button78_ReversesStopPositionsOfFillsOrWithCtrlOfText()
        {
            var s = Rect(0, 0, 0);
            Stops(s.Fill, Unsorted);
            var box = TextBox("abc");
            Stops(box.TextFrame2.TextRange.Font.Fill, Unsorted);
            var edge = Rect(100, 0, 0);
            // Two stops share 0.5 and one sits at 0. The 0 mirrors to 1, while 0.5 stays at 0.5.
            Stops(edge.Fill, new[] { 255f, 0, 0 }, new[] { 65280f, 0.5f, 0 }, new[] { 16711680f, 0.5f, 0 });
            Select(s, box, edge);
            // Green at 0.1, blue at 0.4 and red at 0.7 move to the mirrored places 0.9, 0.6 and 0.3.
            var reversed = new[] { new[] { 65280f, 1 - 0.1f, 0.2f }, new[] { 16711680f, 1 - 0.4f, 0 }, new[] { 255f, 1 - 0.7f, 0 } };
            // The expected lists order stops by their old positions, ascending, with the tied
            // stops kept in their order.
            host.Click("button78");
            Assert.Equal(reversed, Read(s.Fill));
            Assert.Equal(new[] { new[] { 255f, 1, 0 }, new[] { 65280f, 0.5f, 0 }, new[] { 16711680f, 0.5f, 0 } }, Read(edge.Fill));
            // A plain click leaves text fills untouched; the Ctrl click below then reverses them.
            Assert.Equal(Unsorted, Read(box.TextFrame2.TextRange.Font.Fill));
            host.Click("button78", Keys.Control);
            Assert.Equal(reversed, Read(box.TextFrame2.TextRange.Font.Fill));

            host.Slide.Select();
            host.Click("button78");
            Assert.Equal("请选择一个渐变形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button98_MakesEachFillOneColour()
        {
            var gradient = Rect(0, 0, 0);
            Stops(gradient.Fill, Unsorted);
            var solid = Rect(100, 0, Rgb(1, 2, 3));
            var box = TextBox("abc");
            box.TextFrame.TextRange.Font.Color.RGB = Rgb(4, 5, 6);
            Select(gradient, solid, box);
            host.Click("button98");
            // Every stop takes the first stop's colour, red, while the transparencies 0, 0.2 and 0
            // are kept.
            Assert.Equal(new[] { 255f, 255, 255 }, Read(gradient.Fill).Select(g => g[0]));
            Assert.Equal(new[] { 0f, 0.2f, 0 }, Read(gradient.Fill).Select(g => g[2]));
            // A solid fill comes back as a two-stop gradient of its own colour.
            Assert.Equal(new[] { (float)Rgb(1, 2, 3), Rgb(1, 2, 3) }, Read(solid.Fill).Select(g => g[0]));
            // Ctrl does the same for text, giving two stops of the text's colour.
            host.Click("button98", Keys.Control);
            Assert.Equal(new[] { (float)Rgb(4, 5, 6), Rgb(4, 5, 6) }, Read(box.TextFrame2.TextRange.Font.Fill).Select(g => g[0]));

            host.Slide.Select();
            host.Click("button98");
            Assert.Equal("请选择一个纯色或渐变形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button191_ColoursBetweenTheFirstAndTheLast()
        {
            var box = TextBox("abcdefgh");
            box.TextFrame.TextRange.Font.Color.RGB = Rgb(255, 0, 0);
            // Only the last character differs, so the run goes from red to blue. Hues must stay
            // between red's 0 and blue's 170, with room up to 172 for rounding.
            box.TextFrame.TextRange.Characters(8, 1).Font.Color.RGB = Rgb(0, 0, 255);
            box.TextFrame.TextRange.Select();
            host.Click("button191");
            var hues = Enumerable.Range(1, 8).Select(i => Hsl(box.TextFrame.TextRange.Characters(i, 1).Font.Color.RGB)[0]).ToArray();
            Assert.All(hues, h => Assert.InRange(h, 0, 172));
            Assert.Equal(0, hues[0]);

            // The middle shapes take hues between red's 0 and green's 85, with room for rounding
            // up to 87.
            var row = new[] { Rect(0, 100, Rgb(255, 0, 0)), Rect(60, 100, Rgb(9, 9, 9)), Rect(120, 100, Rgb(9, 9, 9)), Rect(180, 100, Rgb(0, 255, 0)) };
            Select(row);
            host.Click("button191");
            Assert.All(row.Skip(1).Take(2), s => Assert.InRange(Hsl(s.Fill.ForeColor.RGB)[0], 0, 87));
            var two = new[] { Rect(0, 200, Rgb(255, 0, 0)), Rect(60, 200, Rgb(0, 0, 255)) };
            Select(two);
            // Two shapes have nothing between them, so the last one keeps its colour.
            host.Click("button191");
            Assert.Equal(Rgb(0, 0, 255), two[1].Fill.ForeColor.RGB);
            // A slide selection is passed over without a message, while an empty selection lists
            // the supported cases.
            host.Slide.Select();
            host.Click("button191");
            Assert.Empty(host.Messages);
            host.Application.ActiveWindow.Selection.Unselect();
            host.Click("button191");
            Assert.StartsWith("支持的情形有：", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button145_SortsTheStopsByPosition()
        {
            var s = Rect(0, 0, 0);
            Stops(s.Fill, Unsorted);
            var box = TextBox("abc");
            Stops(box.TextFrame2.TextRange.Font.Fill, Unsorted);
            Select(s, box);
            // Sorted by position, the rows of Unsorted come in the order 2, 3, 1.
            var sorted = new[] { Unsorted[1], Unsorted[2], Unsorted[0] };
            host.Click("button145");
            Assert.Equal(new object[] { MsoFillType.msoFillGradient, sorted }, new object[] { s.Fill.Type, Read(s.Fill) });
            // A plain click leaves the text unsorted; Ctrl then sorts it and keeps it a gradient.
            Assert.Equal(Unsorted, Read(box.TextFrame2.TextRange.Font.Fill));
            host.Click("button145", Keys.Control);
            Assert.Equal(new object[] { MsoFillType.msoFillGradient, sorted }, new object[] { box.TextFrame2.TextRange.Font.Fill.Type, Read(box.TextFrame2.TextRange.Font.Fill) });
        }
    }
}
