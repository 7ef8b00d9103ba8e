/*
 * Drives the typed commands end to end: each test types a command into the command window and
 * presses its run button, then checks what PowerPoint reports for the shapes, slides or
 * application. Commands act on whatever is selected when they run, so every test sets the
 * selection before each Run. Shapes are built with the base class helpers. A refusal is checked by
 * taking the single entry in the host's messages, which also shows that no other message was
 * raised.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using Microsoft.Office.Core;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    /// <summary>The typed commands, each run through the command window as a user runs it.</summary>
    public class CommandTests : HostTest
    {
        /// <summary>
        /// Name under which the host finds the command window for Type and Press.
        /// </summary>
        const string Window = "命令窗口";

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with the window already
        /// opened by clicking button66. The first test checks that this disables the button while
        /// the window stays open.
        /// </summary>
        public CommandTests() { host.Click("button66"); }

        /// <summary>
        /// Types the command into the window's input at index 0 and presses the run button. The
        /// command then acts on the current selection, so callers select first.
        /// </summary>
        void Run(string command)
        {
            Host.Type(Window, 0, command);
            host.Press(Window, "执行");
        }

        /// <summary>
        /// Read fresh on every use, because commands such as grouping and duplicating change what
        /// is selected.
        /// </summary>
        PowerPoint.Selection Selection { get { return host.Application.ActiveWindow.Selection; } }

        [Fact]
        public void Window_RunsTheTypedCommandAndRefusesOthers()
        {
            Assert.False(host.Control("button66").Enabled);
            var s = Rect(100, 100, 0);
            s.Select();
            // Moving steps by 5 points, so Left goes from 100 to 105.
            Run("向右移动");
            Assert.Equal(105, s.Left);
            // A name that every .NET object has is still refused, with a message quoting it.
            Run("ToString");
            Assert.Equal("没有这个命令：ToString", Assert.Single(host.Messages));
            // Closing the window enables button66 again.
            host.Press(Window, "关闭");
            Assert.True(host.Control("button66").Enabled);
        }

        [Fact]
        public void CentringOnTheSlideOrOnTheFirstShape()
        {
            var a = Rect(100, 100, 0, 100, 50);
            var b = Rect(0, 0, 0, 40, 20);
            a.Select();
            // With one shape selected, centring uses the slide: (960 − 100) / 2 = 430 across and
            // (540 − 50) / 2 = 245 down, so this slide is 960 by 540.
            Run("水平居中");
            Run("垂直居中");
            Assert.Equal(new[] { 430f, 245 }, new[] { a.Left, a.Top });
            // With two shapes selected, the second is centred on the first. a's centre is (480,
            // 270), so the 40 by 20 shape b lands at 460, 260.
            Select(a, b);
            Run("水平居中");
            Run("垂直居中");
            Assert.Equal(new[] { 460f, 260 }, new[] { b.Left, b.Top });
            // With nothing selected, the command refuses and moves nothing.
            Selection.Unselect();
            Run("水平居中");
            Assert.Equal("请选中形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void ButtingEdges()
        {
            var a = Rect(10, 20, 0, 30, 40);
            var b = Rect(200, 200, 0, 50, 60);
            Select(a, b);
            // Horizontal butting puts b against a's right edge and level with a's top: 10 + 30 =
            // 40 and 20.
            Run("水平贴边");
            Assert.Equal(new[] { 40f, 20 }, new[] { b.Left, b.Top });
            // Vertical butting puts b under a and level with a's left edge: 20 + 40 = 60 and 10.
            Run("垂直贴边");
            Assert.Equal(new[] { 10f, 60 }, new[] { b.Left, b.Top });
            // Butting refuses a single selected shape.
            a.Select();
            Run("水平贴边");
            Assert.Equal("请至少选择两个形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void MovesRotationsAndFlips()
        {
            var s = Rect(100, 100, 0);
            s.Select();
            // Each move is 5 points: one left gives 95, two ups give 90 and one down brings Top
            // back to 95.
            foreach (var c in new[] { "向左移动", "向上移动", "向上移动", "向下移动" }) Run(c);
            Assert.Equal(new[] { 95f, 95 }, new[] { s.Left, s.Top });
            // The small turns are 5 degrees each and the two 90-degree turns cancel. The net is
            // −5, which is stored as 355.
            foreach (var c in new[] { "顺时针旋转", "顺时针旋转90度", "逆时针旋转90度", "逆时针旋转", "逆时针旋转" }) Run(c);
            Assert.Equal(355, s.Rotation);
            // The two vertical flips cancel, so only the horizontal flip stays set.
            Run("水平翻转");
            Run("垂直翻转");
            Run("垂直翻转");
            Assert.Equal(new[] { MsoTriState.msoTrue, MsoTriState.msoFalse }, new[] { s.HorizontalFlip, s.VerticalFlip });
        }

        [Fact]
        public void GroupAndUngroup()
        {
            var a = Rect(0, 0, 0);
            var b = Rect(100, 0, 0);
            Select(a, b);
            // Grouping leaves one shape on the slide and selects it.
            Run("组合");
            var group = Assert.Single(Shapes.Cast<PowerPoint.Shape>());
            Assert.Equal(group, Selection.ShapeRange[1]);
            // Ungrouping gives back both shapes in their former z-order.
            Run("取消组合");
            Assert.Equal(new[] { a, b }, Shapes.Cast<PowerPoint.Shape>().ToArray());
            a.Select();
            // Grouping refuses a single shape.
            Run("组合");
            Assert.Equal("请选中两个以上形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void ResizesAboutTheCentreWithTheRatioKept()
        {
            var s = Rect(100, 100, 0, 100, 50);
            s.Select();
            // Growth is 10% about the centre with the ratio kept. 100 by 50 becomes 110 by 55, and
            // the fixed centre (150, 125) gives Left 95 and Top 97.5.
            Run("放大一点");
            Assert.Equal(new[] { 110f, 55, 95, 97.5f }, new[] { s.Width, s.Height, s.Left, s.Top });
            // Shrinking by 10%, doubling and then halving give 110 × 0.9 = 99. The centre stays at
            // x 150, and the precision of 3 absorbs float rounding.
            Run("缩小一点");
            Run("放大一倍");
            Run("缩小一半");
            Assert.Equal(99, s.Width, 3);
            Assert.Equal(150, s.Left + s.Width / 2, 3);
            Assert.Equal(MsoTriState.msoTrue, s.LockAspectRatio);
        }

        [Fact]
        public void ZOrderDuplicateAndDelete()
        {
            var a = Rect(0, 0, 0);
            var b = Rect(100, 0, 0);
            var c = Rect(200, 0, 0);
            a.Select();
            // Shapes lists z-order from back to front. Bringing a to the front gives b, c, a, and
            // one step back gives b, a, c.
            Run("置于顶层");
            Assert.Equal(new[] { b, c, a }, Shapes.Cast<PowerPoint.Shape>().ToArray());
            Run("下移一层");
            Assert.Equal(new[] { b, a, c }, Shapes.Cast<PowerPoint.Shape>().ToArray());
            // Sending a to the back gives a, b, c, and one step forward returns to b, a, c.
            Run("置于底层");
            Run("上移一层");
            Assert.Equal(new[] { b, a, c }, Shapes.Cast<PowerPoint.Shape>().ToArray());
            Select(b, c);
            // Duplicating two shapes adds two copies and selects them instead of the originals.
            // The copies sit at the originals' Left values, 100 and 200.
            Run("复制");
            Assert.Equal(5, Shapes.Count);
            Assert.DoesNotContain(b, Selection.ShapeRange.Cast<PowerPoint.Shape>());
            Assert.Equal(new[] { 100f, 200 }, Selection.ShapeRange.Cast<PowerPoint.Shape>().Select(s => s.Left));
            // Delete removes only the selected copies, so the three originals remain in their
            // order.
            Run("删除");
            Assert.Equal(new[] { b, a, c }, Shapes.Cast<PowerPoint.Shape>().ToArray());
        }

        [Fact]
        public void SelectAllAndSlides()
        {
            Rect(0, 0, 0);
            Rect(100, 0, 0);
            Run("全选形状");
            Assert.Equal(2, Selection.ShapeRange.Count);
            // Duplicating the slide copies both of its shapes onto slide 2.
            Run("复制页面");
            Assert.Equal(2, host.Presentation.Slides.Count);
            Assert.Equal(2, host.Presentation.Slides[2].Shapes.Count);
            Run("全选页面");
            Assert.Equal(new[] { 1, 2 }, Selection.SlideRange.Cast<PowerPoint.Slide>().Select(s => s.SlideIndex).ToArray());
            // With both slides selected, duplicating adds two more, for four in all.
            Run("复制页面");
            Assert.Equal(4, host.Presentation.Slides.Count);
            // Reading Slides[5] expects the blank-layout command to have added a fifth slide with
            // that layout.
            Run("空白版式");
            Assert.Equal(PowerPoint.PpSlideLayout.ppLayoutBlank, host.Presentation.Slides[5].Layout);
        }

        [Fact]
        public void GridLines()
        {
            Run("显示网格");
            Assert.Equal(MsoTriState.msoTrue, host.Application.DisplayGridLines);
            Run("隐藏网格");
            Assert.Equal(MsoTriState.msoFalse, host.Application.DisplayGridLines);
        }

        [Fact]
        public void InsertsShapesOverTheSelectionOrText()
        {
            var a = Rect(10, 20, 0, 30, 40);
            var top = Rect(300, 0, 0);
            a.Select();
            // An inserted shape takes the selected shape's bounds and goes just above it, at
            // position 2, under the shape named top.
            Run("插入形状");
            var made = Selection.ShapeRange[1];
            Assert.Equal(new object[] { 10f, 20f, 30f, 40f, 2 }, new object[] { made.Left, made.Top, made.Width, made.Height, made.ZOrderPosition });
            Run("插入圆角矩形");
            Assert.Equal(MsoAutoShapeType.msoShapeRoundedRectangle, Selection.ShapeRange[1].AutoShapeType);
            Selection.Unselect();
            // With nothing selected, the new shape goes to −100, 0 with a size of 100 by 100, off
            // the slide's left edge.
            Run("插入形状");
            Assert.Equal(new[] { -100f, 0, 100, 100 }, new[] { Last.Left, Last.Top, Last.Width, Last.Height });
            // Text boxes go to 0, 40.
            Run("插入文本框");
            Assert.Equal(new object[] { MsoShapeType.msoTextBox, 0f, 40f }, new object[] { Last.Type, Last.Left, Last.Top });
        }

        [Fact]
        public void FillBlackAndWhiteForShapesAndSlides()
        {
            var s = Rect(0, 0, Rgb(255, 0, 0));
            s.Select();
            // In PowerPoint's RGB integers, 0 is black and 0xFFFFFF is white.
            Run("填充黑色");
            Assert.Equal(0, s.Fill.ForeColor.RGB);
            Run("填充白色");
            Assert.Equal(0xFFFFFF, s.Fill.ForeColor.RGB);
            // With the slide selected, the background stops following the master so that its own
            // fill can be set.
            host.Slide.Select();
            Run("填充黑色");
            Assert.Equal(new object[] { MsoTriState.msoFalse, 0 }, new object[] { host.Slide.FollowMasterBackground, host.Slide.Background.Fill.ForeColor.RGB });
            Run("填充白色");
            Assert.Equal(0xFFFFFF, host.Slide.Background.Fill.ForeColor.RGB);
            // With nothing selected, the fill goes to the current slide's background.
            Selection.Unselect();
            Run("填充黑色");
            Assert.Equal(0, host.Slide.Background.Fill.ForeColor.RGB);
        }

        [Fact]
        public void ColourCommandsStepLightnessSaturationHueAndTransparency()
        {
            var s = Rect(0, 0, Rgb(200, 100, 50));
            var picture = Picture(100, 0, System.Drawing.Color.Red);
            // One command changes both the shape's fill colour and the picture's brightness.
            Select(s, picture);
            var start = Hsl(s.Fill.ForeColor.RGB);
            // Hsl returns hue, saturation and lightness. One step moves lightness by about 10, so
            // the check allows 8 to 12.
            Run("提高亮度");
            Assert.InRange(Hsl(s.Fill.ForeColor.RGB)[2] - start[2], 8, 12);
            // A picture's brightness moves by 0.05 from the neutral 0.5.
            Assert.Equal(0.55f, picture.PictureFormat.Brightness, 3);
            Run("降低亮度");
            Run("降低亮度");
            Assert.InRange(start[2] - Hsl(s.Fill.ForeColor.RGB)[2], 8, 12);
            Assert.Equal(0.45f, picture.PictureFormat.Brightness, 3);
            s.Fill.ForeColor.RGB = Rgb(150, 100, 100);
            // A new colour sets a fresh baseline for the saturation steps.
            start = Hsl(s.Fill.ForeColor.RGB);
            Run("降低饱和度");
            Assert.InRange(start[1] - Hsl(s.Fill.ForeColor.RGB)[1], 8, 12);
            Run("提高饱和度");
            Run("提高饱和度");
            Assert.InRange(Hsl(s.Fill.ForeColor.RGB)[1] - start[1], 8, 12);
            // Pure green has hue 85 on this 0–255 scale, so one raise lands near 95 and two
            // lowerings land near 75.
            s.Fill.ForeColor.RGB = Rgb(0, 255, 0);
            Run("提高色调");
            Assert.InRange(Hsl(s.Fill.ForeColor.RGB)[0], 93, 97);
            Run("降低色调");
            Run("降低色调");
            Assert.InRange(Hsl(s.Fill.ForeColor.RGB)[0], 73, 77);
            // Two raises and one lowering leave one net step, checked as 0.1.
            Run("提高透明度");
            Run("提高透明度");
            Run("降低透明度");
            Assert.Equal(0.1f, s.Fill.Transparency, 3);
        }

        [Fact]
        public void SaveAndSaveAs()
        {
            Run("保存");
            Assert.Equal(MsoTriState.msoTrue, host.Presentation.Saved);
            // The queued path is taken as the answer to the file prompt, so the presentation ends
            // up saved under it.
            host.FileAnswers.Enqueue(Path.Combine(folder, "副本.pptx"));
            Run("另存为");
            Assert.Equal(Path.Combine(folder, "副本.pptx"), host.Presentation.FullName);
        }

        [Fact]
        public void NotepadAndCalculatorAreStarted()
        {
            // Started collects the command lines of the two processes the commands launch. Sorting
            // removes any dependence on launch order.
            Assert.Equal(new[] { "calc.exe", "notepad.exe" }, Started(2, () => { Run("记事本"); Run("计算器"); }).OrderBy(l => l));
        }
    }
}
