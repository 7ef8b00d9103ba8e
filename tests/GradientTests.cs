/*
 * Checks the buttons that grade colours between a selection's first and last items. They re-colour
 * the items in between by even steps in hue, saturation and lightness together, or in one of these
 * while keeping the first item's other two. Items can be shapes in a row, the members of a
 * selected group, shapes picked inside a group, or the characters of a text box. Colours are
 * compared on the Hsl scale, where red is 0 and blue is 170.
 */
using System.Linq;
using Microsoft.Office.Core;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class GradientTests : HostTest
    {
        /// <summary>
        /// Start of the message that lists the supported cases, shared by all four buttons.
        /// </summary>
        const string Cases = "支持的情形有：";

        /// <summary>
        /// One shape per fill, spaced 60 points apart along top 10, in creation order.
        /// </summary>
        PowerPoint.Shape[] Row(params int[] fills)
        {
            return fills.Select((f, i) => Rect(10 + 60 * i, 10, f)).ToArray();
        }

        PowerPoint.Shape Group(PowerPoint.Shape[] members)
        {
            return Shapes.Range(members.Select(m => m.Name).ToArray()).Group();
        }

        /// <summary>
        /// Each value must lie within 2 of its expected step, which absorbs RGB–HSL rounding.
        /// </summary>
        static void Steps(int[] values, params int[] expected)
        {
            Assert.Equal(expected.Length, values.Length);
            for (int i = 0; i < values.Length; i++) Assert.InRange(values[i], expected[i] - 2, expected[i] + 2);
        }

        [Fact]
        public void Button39_ShapesGetEvenHslStepsFromFirstToLast()
        {
            var row = Row(Rgb(255, 0, 0), Rgb(0, 255, 0), Rgb(0, 255, 0), Rgb(0, 0, 255));
            Select(row);
            // Red 0 to blue 170 over three intervals is about 56.7 per step, giving 0, 56, 113,
            // 170. The green middles are overwritten, and the first shape keeps its colour.
            host.Click("button39");
            Assert.Equal(Rgb(255, 0, 0), row[0].Fill.ForeColor.RGB);
            Steps(row.Select(s => Hsl(s.Fill.ForeColor.RGB)[0]).ToArray(), 0, 56, 113, 170);
        }

        [Fact]
        public void Button39_SelectedTextGetsCharacterColours()
        {
            var box = Shapes.AddTextbox(PowerPoint.MsoTextOrientation.msoTextOrientationHorizontal, 10, 100, 200, 40);
            box.TextFrame.TextRange.Text = "abcdef";
            box.TextFrame.TextRange.Font.Color.RGB = Rgb(255, 0, 0);
            box.TextFrame.TextRange.Characters(6, 1).Font.Color.RGB = Rgb(0, 0, 255);
            box.TextFrame.TextRange.Select();
            host.Click("button39");
            var text = box.TextFrame.TextRange;
            // Six characters from red to blue step by 170 / 5 = 34.
            Steps(Enumerable.Range(1, 6).Select(i => Hsl(text.Characters(i, 1).Font.Color.RGB)[0]).ToArray(), 0, 34, 68, 102, 136, 170);
        }

        [Fact]
        public void Button39_OneGroupAndShapesInsideAGroupAreGraded()
        {
            var members = Row(Rgb(255, 0, 0), Rgb(9, 9, 9), Rgb(9, 9, 9), Rgb(0, 0, 255));
            // Selecting the group grades its members and replaces the grey middles.
            Group(members).Select();
            host.Click("button39");
            Steps(members.Select(s => Hsl(s.Fill.ForeColor.RGB)[0]).ToArray(), 0, 56, 113, 170);

            members[3].Fill.ForeColor.RGB = Rgb(0, 255, 0);
            // Picking members inside the group gives a child shape range. Its first member keeps
            // hue 56 from the last run and green's 85 ends it, so the middle gets about 70.
            Select(members[1], members[2], members[3]);
            host.Click("button39");
            Assert.True(host.Application.ActiveWindow.Selection.HasChildShapeRange);
            Steps(members.Skip(1).Select(s => Hsl(s.Fill.ForeColor.RGB)[0]).ToArray(), 56, 70, 84);
        }

        [Theory]
        [InlineData("button39")]
        [InlineData("button40")]
        [InlineData("button41")]
        [InlineData("button42")]
        public void NothingSelectedListsTheSupportedCases(string button)
        {
            var row = Row(Rgb(255, 0, 0), Rgb(0, 255, 0), Rgb(0, 0, 255));
            // Nothing is selected, so the message lists the cases and the middle shape stays
            // green.
            host.Click(button);
            Assert.StartsWith(Cases, Assert.Single(host.Messages));
            Assert.Equal(Rgb(0, 255, 0), row[1].Fill.ForeColor.RGB);
        }

        [Theory]
        [InlineData("button39")]
        [InlineData("button40")]
        [InlineData("button41")]
        [InlineData("button42")]
        public void OneItemTwoShapesOrSlidesAreLeftAsTheyAre(string button)
        {
            var row = Row(Rgb(255, 0, 0), Rgb(0, 0, 255));
            var box = Shapes.AddTextbox(PowerPoint.MsoTextOrientation.msoTextOrientationHorizontal, 10, 100, 200, 40);
            box.TextFrame.TextRange.Text = "X";
            box.TextFrame.TextRange.Font.Color.RGB = Rgb(255, 0, 0);
            var members = Row(Rgb(255, 0, 0), Rgb(0, 255, 0), Rgb(0, 0, 255));
            Group(members);
            // One shape, two shapes, a one-character text box, its text, one group member and the
            // slide each give nothing to grade, so no colour changes.
            foreach (var select in new System.Action[] { () => Select(row[0]), () => Select(row), () => box.Select(), () => box.TextFrame.TextRange.Select(), () => Select(members[1]), () => host.Slide.Select() })
            {
                select();
                host.Click(button);
            }
            Assert.Equal(new[] { Rgb(255, 0, 0), Rgb(0, 0, 255), Rgb(255, 0, 0), Rgb(0, 255, 0) },
                new[] { row[0].Fill.ForeColor.RGB, row[1].Fill.ForeColor.RGB, box.TextFrame.TextRange.Font.Color.RGB, members[1].Fill.ForeColor.RGB });
        }

        [Fact]
        public void Button39_GroupOfTwoIsRefused()
        {
            var members = Row(Rgb(255, 0, 0), Rgb(0, 0, 255));
            Group(members).Select();
            host.Click("button39");
            // A group of two has no member between its ends and is refused with a message.
            Assert.Equal("组合内需有三个以上形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button40_GroupGetsHueStepsWithTheFirstSaturationAndLightness()
        {
            var members = Row(Rgb(255, 0, 0), Rgb(9, 9, 9), Rgb(9, 9, 9), Rgb(0, 0, 128));
            Group(members).Select();
            // Hue runs from 0 to 170 while lightness stays at red's 128 rather than moving toward
            // the navy's 64.
            host.Click("button40");
            var hsl = members.Select(s => Hsl(s.Fill.ForeColor.RGB)).ToArray();
            Steps(hsl.Select(c => c[0]).ToArray(), 0, 56, 113, 170);
            Steps(hsl.Select(c => c[2]).ToArray(), 128, 128, 128, 128);
        }

        [Fact]
        public void Button41_TextGetsSaturationStepsWithTheFirstHueAndLightness()
        {
            var box = Shapes.AddTextbox(PowerPoint.MsoTextOrientation.msoTextOrientationHorizontal, 10, 100, 200, 40);
            box.TextFrame.TextRange.Text = "abcde";
            // (128, 96, 96) has lightness 112 and a saturation of about 36. Steps of 54 take
            // saturation to about 252 at the blue end, while lightness stays at 112.
            box.TextFrame.TextRange.Font.Color.RGB = Rgb(128, 96, 96);
            box.TextFrame.TextRange.Characters(5, 1).Font.Color.RGB = Rgb(0, 0, 255);
            // Selecting the box itself, not its text, still grades the characters.
            box.Select();
            host.Click("button41");
            var hsl = Enumerable.Range(1, 5).Select(i => Hsl(box.TextFrame.TextRange.Characters(i, 1).Font.Color.RGB)).ToArray();
            Steps(hsl.Select(c => c[1]).ToArray(), 36, 90, 144, 198, 252);
            Steps(hsl.Select(c => c[2]).ToArray(), 112, 112, 112, 112, 112);
        }

        [Fact]
        public void Button42_ShapesGetLightnessStepsWithTheFirstHueAndSaturation()
        {
            var row = Row(Rgb(128, 0, 0), Rgb(9, 9, 9), Rgb(255, 200, 200));
            Select(row);
            // (128, 0, 0) has lightness 64 and (255, 200, 200) about 228, so the middle gets 146.
            // Hue stays at red's 0.
            host.Click("button42");
            var hsl = row.Select(s => Hsl(s.Fill.ForeColor.RGB)).ToArray();
            Steps(hsl.Select(c => c[2]).ToArray(), 64, 146, 228);
            Steps(hsl.Select(c => c[0]).ToArray(), 0, 0, 0);
        }
    }
}
