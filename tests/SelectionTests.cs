/*
 * Selection buttons are tested by naming shapes, selecting one of them and clicking, then reading
 * back the names the window has selected, in range order. Selected reads ChildShapeRange when the
 * selection is inside a group, so shapes picked within a group still show their own names. Refusal
 * messages are checked when nothing is selected or when the first shape does not fit.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class SelectionTests : HostTest
    {
        string Selected()
        {
            var sel = host.Application.ActiveWindow.Selection;
            var range = sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange;
            return string.Join(" ", range.Cast<PowerPoint.Shape>().Select(s => s.Name));
        }

        [Fact]
        public void Button95_SelectsSameSizeWidthOrHeight()
        {
            var a = Rect(0, 0, 0, 50, 40); a.Name = "a";
            var b = Rect(60, 0, 0, 50, 40); b.Name = "b";
            var c = Rect(120, 0, 0, 50, 30); c.Name = "c";
            var d = Rect(180, 0, 0, 20, 40); d.Name = "d";
            // a and b are both 50 x 40, c shares only the width 50 and d only the height 40. A
            // plain click needs both to match, Control matches width only and Shift height only.
            a.Select();
            host.Click("button95");
            Assert.Equal("a b", Selected());
            a.Select();
            host.Click("button95", Keys.Control);
            Assert.Equal("a b c", Selected());
            a.Select();
            host.Click("button95", Keys.Shift);
            Assert.Equal("a b d", Selected());
        }

        [Fact]
        public void Button95_ShapesInsideAGroupStayInTheGroup()
        {
            var a = Rect(0, 0, 0, 50, 40); a.Name = "a";
            var b = Rect(60, 0, 0, 50, 40); b.Name = "b";
            var outside = Rect(120, 0, 0, 50, 40); outside.Name = "outside";
            Shapes.Range(new[] { "a", "b" }).Group();
            a.Select();
            // outside has the same size but is not in the group, so it is not picked up.
            host.Click("button95");
            Assert.Equal("a b", Selected());
        }

        [Fact]
        public void Button101_SelectsSameFillType()
        {
            var a = Rect(0, 0, 0); a.Name = "a";
            var b = Rect(60, 0, 0); b.Name = "b"; b.Fill.Visible = MsoTriState.msoFalse;
            var c = Rect(120, 0, 0); c.Name = "c";
            a.Select();
            host.Click("button101");
            // b has its fill hidden, so only the solid fills of a and c match.
            Assert.Equal("a c", Selected());
            host.Application.ActiveWindow.Selection.Unselect();
            // With nothing selected, the button shows its usage message instead.
            host.Click("button101");
            Assert.Equal("本功能可同时选中当前页面中与所选形状相同填充类型的形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button102_CentresShapesOnTheNodesOfTheFirst()
        {
            var frame = Rect(100, 100, 0, 200, 100);
            var dots = Enumerable.Range(0, 3).Select(i => Rect(0, 0, 0, 10, 10)).ToArray();
            Select(new[] { frame }.Concat(dots).ToArray());
            host.Click("button102");
            // The rectangle becomes a freeform whose nodes run from 100, 100 to 300, 100 to 300,
            // 200.
            Assert.Equal(MsoShapeType.msoFreeform, frame.Type);
            // Each 10 x 10 dot is centred on one node in order, 5 points up and left of it, so
            // three dots use the first three nodes.
            Assert.Equal(new[] { 95f, 295, 295 }, dots.Select(d => d.Left));
            Assert.Equal(new[] { 95f, 95, 195 }, dots.Select(d => d.Top));
        }

        [Fact]
        public void Button102_RefusesALineFirst()
        {
            // A straight line selected first is refused.
            Select(Shapes.AddLine(0, 0, 100, 100), Rect(0, 0, 0));
            host.Click("button102");
            Assert.Equal("先选中一个自绘形状或线条，再选中准备吸附的图形", Assert.Single(host.Messages));
        }

        PowerPoint.Shape Named(string name, PowerPoint.Shape s)
        {
            s.Name = name;
            return s;
        }

        [Fact]
        public void Button149_SelectsSameFillColourAndButton152SameLineColour()
        {
            var a = Named("a", Rect(0, 0, Rgb(255, 0, 0)));
            Named("b", Rect(60, 0, Rgb(255, 0, 0))).Line.ForeColor.RGB = Rgb(0, 0, 255);
            Named("c", Rect(120, 0, Rgb(0, 255, 0))).Line.ForeColor.RGB = Rgb(0, 0, 255);
            // a and b share the red fill, and b and c share the blue outline while a keeps its
            // default outline, so each button picks a different pair.
            a.Select();
            host.Click("button149");
            Assert.Equal("a b", Selected());
            Shapes["b"].Select();
            host.Click("button152");
            Assert.Equal("b c", Selected());
        }

        [Fact]
        public void Button150_SelectsSameGradientColours()
        {
            var a = Named("a", Rect(0, 0, 0));
            a.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
            var b = Named("b", Rect(60, 0, 0));
            b.Fill.TwoColorGradient(MsoGradientStyle.msoGradientVertical, 1);
            var c = Named("c", Rect(120, 0, 0));
            c.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
            c.Fill.GradientStops[2].Color.RGB = Rgb(1, 2, 3);
            // b differs from a only in gradient style and c only in its second stop's colour;
            // since b is picked and c is not, stop colours count and style does not.
            a.Select();
            host.Click("button150");
            Assert.Equal("a b", Selected());
            // A solid fill is refused.
            Named("d", Rect(180, 0, 0)).Select();
            host.Click("button150");
            Assert.Equal("所选形状不是渐变填充", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button146_SelectsSameTransparencyAndButton147SameType()
        {
            var a = Named("a", Rect(0, 0, Rgb(255, 0, 0)));
            a.Fill.Transparency = 0.5f;
            Named("b", Rect(60, 0, Rgb(0, 255, 0))).Fill.Transparency = 0.5f;
            Named("c", Rect(120, 0, Rgb(0, 255, 0)));
            // a and b share transparency 0.5 with different colours, and t is a text box, not a
            // rectangle.
            Named("t", Shapes.AddTextbox(PowerPoint.MsoTextOrientation.msoTextOrientationHorizontal, 0, 100, 100, 20));
            a.Select();
            host.Click("button146");
            Assert.Equal("a b", Selected());
            a.Select();
            host.Click("button147");
            // All three rectangles share a type and the text box does not.
            Assert.Equal("a b c", Selected());
            host.Application.ActiveWindow.Selection.Unselect();
            host.Click("button147");
            Assert.Equal("本功能可同时选中当前页面中与所选形状相同类型的形状", Assert.Single(host.Messages));
        }
    }
}
