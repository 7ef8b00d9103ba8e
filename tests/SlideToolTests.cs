using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class SlideToolTests : HostTest
    {
        [Fact]
        public void Button141_BendsAWidePictureIntoARing()
        {
            var wide = Picture(10, 10, System.Drawing.Color.Red, System.Drawing.Color.Lime, System.Drawing.Color.Blue);
            wide.Width = 150;
            wide.LockAspectRatio = MsoTriState.msoFalse;
            wide.Height = 75;
            wide.Select();
            host.Click("button141");
            var ring = Assert.Single(Shapes.Cast<PowerPoint.Shape>());
            Assert.Equal(new[] { 10f, 10, 75, 75 }, new[] { ring.Left, ring.Top, ring.Width, ring.Height });
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), Pixel(ring, 0.25, 0.25).ToArgb());
            Assert.Equal(0, Pixel(ring, 0.02, 0.02).A);
        }

        [Fact]
        public void Button141_RefusesAPictureTallerThanWide()
        {
            var tall = Rect(0, 0, 0, 40, 80);
            tall.Select();
            host.Click("button141");
            Assert.Equal("仅支持宽度大于高度的图片,可将图片旋转90°后再来尝试", Assert.Single(host.Messages));
            Assert.Equal(tall, Assert.Single(Shapes.Cast<PowerPoint.Shape>()));
        }

        [Fact]
        public void Button156_SquareGetsASphereBevel()
        {
            var s = Rect(0, 0, 0, 100, 100);
            s.Select();
            host.Click("button156");
            var d = s.ThreeD;
            Assert.Equal(new object[] { MsoBevelType.msoBevelAngle, 50f, 80f, MsoBevelType.msoBevelAngle, 50f, 80f, 80f, 90f, 300f, 270f },
                new object[] { d.BevelTopType, d.BevelTopInset, d.BevelTopDepth, d.BevelBottomType, d.BevelBottomInset, d.BevelBottomDepth, d.Z, d.RotationX, d.RotationY, d.RotationZ });
        }

        [Fact]
        public void Button155_RemovesPicturesOfTheSelectionOrOfSlides()
        {
            var picture = Picture(0, 0, System.Drawing.Color.Red);
            var shape = Rect(100, 0, 0);
            Select(picture, shape);
            host.Click("button155");
            Assert.Equal(shape, Assert.Single(Shapes.Cast<PowerPoint.Shape>()));
            Picture(0, 0, System.Drawing.Color.Red);
            host.Slide.Select();
            host.Click("button155");
            Assert.Equal(shape, Assert.Single(Shapes.Cast<PowerPoint.Shape>()));
            host.Application.ActiveWindow.Selection.Unselect();
            host.Click("button155");
            Assert.Equal("请选中图片或包含图片的幻灯片", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button175_DeletesTheSoundsOnSelectedSlides()
        {
            var song = Shapes.AddMediaObject2(Path.Combine(folder, "song.mp3"));
            var clip = Shapes.AddMediaObject2(Path.Combine(folder, "clip.mp4"));
            host.Slide.Select();
            host.Click("button175");
            Assert.Equal("已删除1个音频文件", Assert.Single(host.Messages));
            Assert.Equal(clip, Assert.Single(Shapes.Cast<PowerPoint.Shape>()));
            host.Application.ActiveWindow.Selection.Unselect();
            host.Click("button175");
            Assert.Equal("请先选中音频图标或包含音频的幻灯片", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button137AndButton139_LockAndUnlockAspectRatios()
        {
            var a = Rect(0, 0, 0);
            var b = Rect(100, 0, 0);
            a.Select();
            host.Click("button137");
            Assert.Equal(new[] { MsoTriState.msoTrue, MsoTriState.msoFalse }, new[] { a.LockAspectRatio, b.LockAspectRatio });
            host.Slide.Select();
            host.Click("button137");
            Assert.Equal(MsoTriState.msoTrue, b.LockAspectRatio);
            host.Application.ActiveWindow.Selection.Unselect();
            host.Click("button139");
            Assert.Equal(new[] { MsoTriState.msoFalse, MsoTriState.msoFalse }, new[] { a.LockAspectRatio, b.LockAspectRatio });
        }

        [Fact]
        public void Button143_ShowsTheStatisticsOfTheSelection()
        {
            var box = Shapes.AddTextbox(PowerPoint.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 100, 20);
            box.TextFrame.TextRange.Text = "abcd";
            var table = Shapes.AddTable(2, 2);
            table.Table.Cell(1, 2).Shape.TextFrame.TextRange.Text = "xyz";
            Picture(0, 100, System.Drawing.Color.Red);
            Select(box, Rect(0, 0, 0));
            host.Click("button143");
            Assert.Equal("对象总数：\n2\n对象类型：\nmsoTextBox msoAutoShape \n字符数(仅文本框、形状、表格)：\n4".Replace("\n", Environment.NewLine), Assert.Single(host.Messages));
            table.Select();
            host.Click("button143");
            Assert.Equal("对象类型：\nmsoTable\n字符数(仅文本框、形状、表格)：\n3".Replace("\n", Environment.NewLine), Assert.Single(host.Messages));
            host.Slide.Select();
            host.Click("button143");
            Assert.Equal("幻灯片数：\n1\n对象总数：\n4\n字符数(仅文本框、形状、表格)：\n7\n图片数：\n1\n多媒体数：\n0\n图表数：\n0\n表格数：\n1".Replace("\n", Environment.NewLine), Assert.Single(host.Messages));
            host.Application.ActiveWindow.Selection.Unselect();
            host.Click("button143");
            Assert.Equal("请先选中幻灯片或对象", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button192_RotatesShapesOrGroupMembersByARandomAngle()
        {
            var a = Rect(0, 0, 0);
            var b = Rect(100, 0, 0);
            var group = Shapes.Range(new[] { a.Name, b.Name }).Group();
            group.Select();
            host.Click("button192");
            Assert.All(new[] { a, b }, s => Assert.InRange(s.Rotation, 0, 359));
            Assert.True(a.Rotation != 0 || b.Rotation != 0);
        }

        [Fact]
        public void Button138_DistributesTheMiddleShapesBetweenTheEnds()
        {
            var shapes = new[] { Rect(0, 0, 0, 20, 20), Rect(30, 50, 0, 20, 20), Rect(60, 100, 0, 20, 20), Rect(300, 200, 0, 20, 20) };
            Select(shapes);
            host.Click("button138", Keys.Control);
            Assert.Equal(new[] { 0f, 300 }, new[] { shapes[0].Left, shapes[3].Left });
            Assert.All(shapes.Skip(1).Take(2), s => Assert.InRange(s.Left + s.Width, 20, 320));
            Assert.Equal(new[] { 0f, 50, 100, 200 }, shapes.Select(s => s.Top));
            host.Click("button138", Keys.Shift);
            Assert.All(shapes.Skip(1).Take(2), s => Assert.InRange(s.Top + s.Height, 20, 220));
        }

        [Fact]
        public void Button193_OpensTheInstallFolderThatTheRegistryNames()
        {
            var log = Path.Combine(folder, "started.log");
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Lanveto\" + typeof(OneKeyTools10.ThisAddIn).Namespace))
                key.SetValue("Path", folder);
            Environment.SetEnvironmentVariable("STANDIN_LOG", log);
            try
            {
                host.Click("button193");
                for (int i = 0; i < 50 && !File.Exists(log); i++) System.Threading.Thread.Sleep(100);
                Assert.Equal("Explorer.exe " + folder, File.ReadAllText(log).Trim());
            }
            finally
            {
                Environment.SetEnvironmentVariable("STANDIN_LOG", null);
            }
        }
    }
}
