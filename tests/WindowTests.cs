/*
 * Tests the tool windows that the add-in opens from its ribbon. Opens clicks a button and checks
 * that it is disabled while its window exists; ClosesAndEnables presses the window's close button
 * and checks that the button is enabled again. Most tests run between these two calls. Inside, a
 * test types into the window's inputs by index with Host.Type, presses named buttons with
 * host.Press, and checks the slide, the saved settings, the exported files or the single message.
 * The whiteboard differs: its button stays enabled and each click opens another window.
 */
using System.Drawing;
using System.Linq;
using Example;
using Microsoft.Office.Core;
using OneKeyTools10;
using OneKeyTools10.Properties;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class WindowTests : HostTest
    {
        /// <summary>
        /// Clicks the button, then requires it to be disabled and a window with the given title to
        /// be found.
        /// </summary>
        void Opens(string button, string window)
        {
            host.Click(button);
            Assert.False(host.Control(button).Enabled);
            Assert.NotNull(Host.Window(window));
        }

        /// <summary>
        /// Presses the window's close button and requires the launching button to be enabled again.
        /// </summary>
        void ClosesAndEnables(string button, string window)
        {
            host.Press(window, "关闭");
            Assert.True(host.Control(button).Enabled);
        }

        [Fact]
        public void PictureAssist_BlendsInTheChosenMode()
        {
            Opens("button67", "图片助手");
            // The back colour 200, 100, 50 and the top colour 128, 128, 255 make each blend mode
            // give a result that can be checked.
            var back = Picture(0, 0, Color.FromArgb(200, 100, 50));
            Select(back, Picture(0, 0, Color.FromArgb(128, 128, 255)));
            host.Press("图片助手", "变暗");
            // back is used again below, so it remains; the top picture has given way to the
            // blended result, leaving two shapes.
            Assert.Equal(2, Shapes.Count);
            var c = Pixel(Last);
            // Darken keeps the smaller value of each channel: min(200, 128) = 128, min(100, 128) =
            // 100 and min(50, 255) = 50.
            Assert.Equal(new[] { 128, 100, 50 }, new int[] { c.R, c.G, c.B });
            Select(back, Picture(0, 0, Color.FromArgb(128, 128, 255)));
            host.Press("图片助手", "柔光");
            // Soft light is checked only as a range, 110 to 114, on the blue channel.
            Assert.InRange(Pixel(Last).B, 110, 114);
            back.Select();
            // A single selected picture is not enough for the screen mode.
            host.Press("图片助手", "滤色");
            Assert.Equal("至少选择两张图片", Assert.Single(host.Messages));
            ClosesAndEnables("button67", "图片助手");
        }

        [Fact]
        public void ColorPicker_TakesTheSelectedColourAndFillsShiftedByTheTypedAmount()
        {
            Opens("button80", "取色器");
            var source = Rect(0, 0, Rgb(200, 100, 50));
            var target = Rect(100, 0, Rgb(255, 255, 255));
            source.Select();
            // The colour of the selected source is picked up; the typed "l,20" then shifts it
            // before it fills the target.
            host.Press("取色器", "吸取所选形状颜色");
            target.Select();
            Host.Type("取色器", 0, "l,20");
            host.Press("取色器", "填充到所选形状");
            // The expected colour is computed with PicBlend.Nrgb on the same text and colour, so
            // the test follows that method rather than fixed numbers.
            Assert.Equal(new PicBlend().Nrgb("l,20", Rgb(200, 100, 50)), target.Fill.ForeColor.RGB);
            // With empty text, the picked colour is filled in unchanged.
            Host.Type("取色器", 0, "");
            host.Press("取色器", "填充到所选形状");
            Assert.Equal(Rgb(200, 100, 50), target.Fill.ForeColor.RGB);
            ClosesAndEnables("button80", "取色器");
        }

        [Fact]
        public void ColorPicker_TakesAColourFromTheScreenByDraggingTheSwatch()
        {
            Opens("button80", "取色器");
            // A borderless form of a known colour is shown at the top-left of the screen, covering
            // 0, 0 to 120, 120.
            using (var spot = new System.Windows.Forms.Form { StartPosition = System.Windows.Forms.FormStartPosition.Manual, Location = new Point(0, 0), Size = new Size(120, 120), BackColor = Color.FromArgb(10, 200, 30), FormBorderStyle = System.Windows.Forms.FormBorderStyle.None })
            {
                spot.Show();
                var swatch = Host.Window("取色器").Controls.OfType<System.Windows.Forms.Panel>().First();
                var from = swatch.PointToScreen(new Point(swatch.Width / 2, swatch.Height / 2));
                // The swatch is dragged from its centre to 60, 60 inside that form, and the colour
                // there is what gets filled into the target.
                Host.Drag(from, new Point(60, 60));
                var target = Rect(0, 0, 0);
                target.Select();
                host.Press("取色器", "填充到所选形状");
                Assert.Equal(Rgb(10, 200, 30), target.Fill.ForeColor.RGB);
            }
        }

        [Fact]
        public void OkSettings_SavesTheExportResolutionAndWidth()
        {
            Opens("button127", "设置");
            Host.Type("设置", 0, "300");
            Host.Type("设置", 1, "1280");
            host.Press("设置", "保存");
            // Reload rereads the stored settings, so the values must have been saved by the button
            // and not only held in memory.
            Settings.Default.Reload();
            Assert.Equal(300f, Settings.Default.dpi);
            Assert.Equal(1280, Settings.Default.pwidth);
            ClosesAndEnables("button127", "设置");
        }

        [Fact]
        public void OkFocusOn_MasksTheSlideBehindTheSelectionAndRemovesTheMask()
        {
            Opens("button128", "聚焦");
            var a = Rect(0, 0, 0);
            var b = Rect(100, 0, 0);
            var c = Rect(200, 0, 0);
            a.Select();
            host.Press("聚焦", "聚焦所选形状");
            var mask = Shapes["OK_FocusOn"];
            // The mask is named OK_FocusOn and covers the whole 960 by 540 slide.
            Assert.Equal(new[] { 0f, 0, 960, 540 }, new[] { mask.Left, mask.Top, mask.Width, mask.Height });
            // In the z-order the mask sits directly below a, the focused shape, and above b and c.
            Assert.Equal(new[] { b, c, mask, a }, Shapes.Cast<PowerPoint.Shape>());
            host.Press("聚焦", "取消聚焦");
            // Cancelling removes only the mask and leaves the order b, c, a.
            Assert.Equal(new[] { b, c, a }, Shapes.Cast<PowerPoint.Shape>());
            ClosesAndEnables("button128", "聚焦");
        }

        [Fact]
        public void Teachers_CallsARandomNameOntoTheSlide()
        {
            Opens("button27", "教师工具");
            host.Press("教师工具", "随机点名");
            // With an empty list, the window asks for names first.
            Assert.Equal("请先输入名单", Assert.Single(host.Messages));
            // The two names are separated by a line break.
            Host.Type("教师工具", 0, "张三\r\n李四");
            host.Press("教师工具", "随机点名");
            host.Press("教师工具", "随机点名");
            // After two calls there is still only one text box, and its text is one of the two
            // names.
            var box = Assert.Single(Shapes.Cast<PowerPoint.Shape>());
            Assert.Contains(box.TextFrame.TextRange.Text, new[] { "张三", "李四" });
            ClosesAndEnables("button27", "教师工具");
        }

        [Fact]
        public void ThreeDShow_PutsTheSelectionOnASphereBesideIt()
        {
            Opens("button142", "3D球体");
            var wide = Picture(10, 10, Color.Red, Color.Lime, Color.Blue, Color.Yellow);
            wide.Select();
            // 90 is typed into the first input before the sphere is generated.
            Host.Type("3D球体", 0, "90");
            host.Press("3D球体", "生成球体");
            var sphere = Last;
            // The sphere takes the picture's left and top, measures 75 by 75 and is left selected;
            // the transparent corner sample shows that it is round.
            Assert.Equal(new[] { 10f, 10, 75, 75 }, new[] { sphere.Left, sphere.Top, sphere.Width, sphere.Height });
            Assert.Equal(sphere, host.Application.ActiveWindow.Selection.ShapeRange[1]);
            // The front shows the middle of the picture (blue) turned a quarter round: yellow.
            var centre = Pixel(sphere);
            Assert.True(centre.R > 200 && centre.G > 200 && centre.B < 20, centre.ToString());
            Assert.Equal(0, Pixel(sphere, 0.02, 0.02).A);
            ClosesAndEnables("button142", "3D球体");
        }

        [Fact]
        public void TimeCountDown_CountsDownAndSaysWhenTimeIsUp()
        {
            Opens("button154", "倒计时器");
            var display = Host.Window("倒计时器").Controls.OfType<System.Windows.Forms.Label>().First(l => l.Text.Contains(":"));
            // 0 and 1 go into the first two inputs, which starts the display at 00:01.
            Host.Type("倒计时器", 0, "0");
            Host.Type("倒计时器", 1, "1");
            host.Press("倒计时器", "开始");
            Assert.Equal("00:01", display.Text);
            // The loop waits at most 30 times 100 ms, three seconds. DoEvents handles pending
            // window messages between waits so the countdown can advance.
            for (int i = 0; i < 30 && display.Text != "时间到！"; i++)
            {
                System.Threading.Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();
            }
            Assert.Equal("时间到！", display.Text);
            ClosesAndEnables("button154", "倒计时器");
        }

        [Fact]
        public void PictureSettings_SavesPicMix()
        {
            Opens("button126", "图片设置");
            // Typing false into the first input must save PicMix as 0.
            Host.Type("图片设置", 0, "false");
            host.Press("图片设置", "保存");
            Settings.Default.Reload();
            Assert.Equal(0, Settings.Default.PicMix);
            ClosesAndEnables("button126", "图片设置");
        }

        [Fact]
        public void AlignExtended_AddsGuidesAtTheTypedFractionsAndRemovesThem()
        {
            Opens("button194", "参照线生成器");
            var box = Rect(100, 100, 0, 200, 100);
            box.Select();
            // The box starts at left 100 and is 200 wide, so the fractions 0.25 and 0.5 give lines
            // at 100 + 50 = 150 and 100 + 100 = 200. Input 2 is set to false.
            Host.Type("参照线生成器", 0, "0.25,0.5");
            Host.Type("参照线生成器", 2, "false");
            host.Press("参照线生成器", "生成参照线");
            var lines = Shapes.Cast<PowerPoint.Shape>().Skip(1).ToArray();
            Assert.Equal(new[] { 150f, 200 }, lines.Select(l => l.Left));
            // Every line spans the box's height (top 100, height 100), is black, and is named
            // OK_line_ followed by the box name.
            Assert.All(lines, l => Assert.Equal(new object[] { MsoShapeType.msoLine, 100f, 100f, 0, "OK_line_" + box.Name }, new object[] { l.Type, l.Top, l.Height, l.Line.ForeColor.RGB, l.Name }));
            host.Application.ActiveWindow.Selection.Unselect();
            // 2 is outside the range 0 to 1, so the input is refused with the range message.
            Host.Type("参照线生成器", 0, "0.5,2");
            host.Press("参照线生成器", "生成参照线");
            Assert.Equal("请输入0到1之间的比例，如 0.382,0.618", Assert.Single(host.Messages));
            // Deleting removes every line and keeps the box.
            host.Press("参照线生成器", "删除参照线");
            Assert.Equal(box, Assert.Single(Shapes.Cast<PowerPoint.Shape>()));
            ClosesAndEnables("button194", "参照线生成器");
        }

        [Fact]
        public void ThreeDCopy_CopiesTheTickedParts()
        {
            Opens("button57", "3D格式同步器");
            var from = Rect(0, 0, 0);
            from.ThreeD.BevelTopType = MsoBevelType.msoBevelCircle;
            from.ThreeD.Depth = 20;
            from.ThreeD.RotationX = 30;
            from.ThreeD.Z = 7;
            var to = Rect(100, 0, 0);
            Select(from, to);
            // With input 5 unticked, the X rotation stays 0, while the bevel, the depth and Z 7
            // arrive.
            Host.Type("3D格式同步器", 5, "false");
            host.Press("3D格式同步器", "同步");
            Assert.Equal(new object[] { MsoBevelType.msoBevelCircle, 20f, 0f, 7f }, new object[] { to.ThreeD.BevelTopType, to.ThreeD.Depth, to.ThreeD.RotationX, to.ThreeD.Z });
            // In reversed order, with the first shape's 3D hidden, the tool must refuse because
            // the first shape needs 3D.
            Select(to, from);
            to.ThreeD.Visible = MsoTriState.msoFalse;
            host.Press("3D格式同步器", "同步");
            Assert.Equal("选中的第一个图形需设置三维效果，其他形状复制该效果", Assert.Single(host.Messages));
            ClosesAndEnables("button57", "3D格式同步器");
        }

        [Fact]
        public void GifTools_MakesPicturesGifVideoAndMp3()
        {
            Opens("button60", "转媒体文件");
            var media = System.IO.Path.Combine(folder, "演示文稿1 的媒体");
            // A red rectangle is selected, so the JPG export writes exactly one file into the
            // media folder.
            Rect(0, 0, Rgb(255, 0, 0)).Select();
            host.Press("转媒体文件", "导出JPG");
            Assert.Single(System.IO.Directory.GetFiles(media, "*.jpg"));
            host.Presentation.Slides.Add(2, PowerPoint.PpSlideLayout.ppLayoutBlank);
            var wav = System.IO.Path.Combine(folder, "beep.wav");
            // 8000 samples at 8000 Hz make a one-second 16-bit mono sine tone.
            using (var writer = new NAudio.Wave.WaveFileWriter(wav, new NAudio.Wave.WaveFormat(8000, 16, 1)))
                for (int i = 0; i < 8000; i++) writer.WriteSample((float)System.Math.Sin(i / 5.0));
            // msoTrue links the sound to the file instead of embedding it; the MP3 export looks
            // for linked sounds.
            host.Presentation.Slides[2].Shapes.AddMediaObject2(wav, MsoTriState.msoTrue);
            host.Application.ActiveWindow.Selection.Unselect();
            // With nothing selected, the PNG export covers both slides at 1920 by 1080.
            host.Press("转媒体文件", "导出PNG");
            Assert.Equal(new[] { "演示文稿1_1.png", "演示文稿1_2.png" }, System.IO.Directory.GetFiles(media, "*.png").Select(System.IO.Path.GetFileName).OrderBy(f => f));
            using (var png = new Bitmap(System.IO.Path.Combine(media, "演示文稿1_1.png")))
            {
                Assert.Equal(new[] { 1920, 1080 }, new[] { png.Width, png.Height });
                Assert.Equal(Color.Red.ToArgb(), png.GetPixel(10, 10).ToArgb());
            }

            // A delay of 3 is typed. The GIF frame delay of 300 is in hundredths of a second,
            // which is three seconds.
            Host.Type("转媒体文件", 0, "3");
            host.Press("转媒体文件", "导出GIF动画");
            using (var gif = SixLabors.ImageSharp.Image.Load(System.IO.Path.Combine(media, "演示文稿1.gif")))
            {
                Assert.Equal(2, gif.Frames.Count);
                Assert.Equal(300, SixLabors.ImageSharp.MetadataExtensions.GetGifMetadata(gif.Frames[1].Metadata).FrameDelay);
            }
            host.Press("转媒体文件", "导出FLV视频");
            var video = FFMpegCore.FFProbe.Analyse(System.IO.Path.Combine(media, "演示文稿1.flv"));
            Assert.Equal("flv1", video.PrimaryVideoStream.CodecName);
            // The FLV lasts about 6 seconds, two slides of 3 seconds each, and uses the flv1
            // codec.
            Assert.InRange(video.Duration.TotalSeconds, 5.5, 6.5);
            host.Press("转媒体文件", "导出MP3音频");
            // The MP3 is named after the wave file.
            Assert.Equal("mp3", FFMpegCore.FFProbe.Analyse(System.IO.Path.Combine(media, "beep.mp3")).PrimaryAudioStream.CodecName);
            ClosesAndEnables("button60", "转媒体文件");
        }

        [Fact]
        public void GifTools_Mp3NeedsLinkedSounds()
        {
            Opens("button60", "转媒体文件");
            // The new presentation holds no linked sound, so the export answers with a message.
            host.Press("转媒体文件", "导出MP3音频");
            Assert.Equal("所选幻灯片中没有链接的声音", Assert.Single(host.Messages));
        }

        [Fact]
        public void DuplicateNum_CopiesTowardsTheChosenSide()
        {
            Opens("button169", "复制形状方向个数");
            var s = Rect(10, 100, 0, 20, 20);
            s.Select();
            // Two copies with a gap of 5 are made below the shape. The 20-high shape at top 100
            // gives copies at 100 + 20 + 5 = 125 and 125 + 20 + 5 = 150; the copies end up
            // selected and every left stays 10.
            Host.Type("复制形状方向个数", 0, "2");
            Host.Type("复制形状方向个数", 1, "5");
            host.Press("复制形状方向个数", "向下复制");
            Assert.Equal(new[] { 125f, 150 }, host.Application.ActiveWindow.Selection.ShapeRange.Cast<PowerPoint.Shape>().Select(c => c.Top));
            Assert.All(Shapes.Cast<PowerPoint.Shape>(), c => Assert.Equal(10, c.Left));
            ClosesAndEnables("button169", "复制形状方向个数");
        }

        [Fact]
        public void PictureJigsaw_MakesOnePictureOfThePicturesInRows()
        {
            Opens("button170", "PPT拼图");
            // The picture at 400, 300 is selected first, and its position becomes the jigsaw's
            // position.
            Select(Picture(400, 300, Color.Red), Picture(0, 0, Color.Lime), Picture(200, 0, Color.Blue));
            host.Press("PPT拼图", "拼图");
            var jigsaw = Assert.Single(Shapes.Cast<PowerPoint.Shape>());
            Assert.Equal(new[] { 400f, 300, 150, 150 }, new[] { jigsaw.Left, jigsaw.Top, jigsaw.Width, jigsaw.Height });
            // The pictures fill the top-left, top-right and bottom-left cells in selection order,
            // and the fourth cell stays transparent.
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Lime.ToArgb(), Color.Blue.ToArgb() }, new[] { Pixel(jigsaw, 0.25, 0.25), Pixel(jigsaw, 0.75, 0.25), Pixel(jigsaw, 0.25, 0.75) }.Select(c => c.ToArgb()));
            Assert.Equal(0, Pixel(jigsaw, 0.75, 0.75).A);
            Rect(0, 0, 0).Select();
            // A single rectangle is not two pictures, so the tool refuses.
            host.Press("PPT拼图", "拼图");
            Assert.Equal("请选中至少两张图片", Assert.Single(host.Messages));
            ClosesAndEnables("button170", "PPT拼图");
        }

        [Fact]
        public void ShapeToLine_ReplacesOutlinesWithLines()
        {
            Opens("button176", "形状转线条工具");
            var r = Rect(300, 10, 0, 100, 50);
            r.Line.ForeColor.RGB = Rgb(255, 0, 0);
            var o = Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 0, 0, 100, 100);
            Select(r, o);
            host.Press("形状转线条工具", "转为线条");
            var groups = Shapes.Cast<PowerPoint.Shape>().ToArray();
            // The rectangle becomes a group of 4 lines and the oval a group of 32. The rectangle's
            // lines keep its red outline and its bounds, and both groups end up selected.
            Assert.Equal(new[] { 4, 32 }, groups.Select(g => g.GroupItems.Count));
            Assert.All(groups[0].GroupItems.Cast<PowerPoint.Shape>(), l => Assert.Equal(new object[] { MsoShapeType.msoLine, Rgb(255, 0, 0) }, new object[] { l.Type, l.Line.ForeColor.RGB }));
            Assert.Equal(new[] { 300f, 10, 100, 50 }, new[] { groups[0].Left, groups[0].Top, groups[0].Width, groups[0].Height });
            Assert.Equal(groups, host.Application.ActiveWindow.Selection.ShapeRange.Cast<PowerPoint.Shape>());
            ClosesAndEnables("button176", "形状转线条工具");
        }

        [Fact]
        public void PointsAdjust_ReadsAndMovesANode()
        {
            Opens("button177", "节点调整");
            var r = Rect(100, 100, 0, 100, 50);
            r.Select();
            // Node 3 of the 100 by 50 rectangle at 100, 100 reads as 200, 150, which is left plus
            // width and top plus height.
            Host.Type("节点调整", 0, "3");
            host.Press("节点调整", "读取节点");
            Assert.Equal(new[] { "200.00", "150.00" }, new[] { 1, 2 }.Select(i => Host.Window("节点调整").Controls.OfType<System.Windows.Forms.NumericUpDown>().ElementAt(i).Text));
            Host.Type("节点调整", 1, "250");
            // Moving that node's x to 250 widens the shape to 150, while its left stays 100.
            host.Press("节点调整", "移动节点");
            Assert.Equal(new[] { 100f, 150 }, new[] { r.Left, r.Width });
            // The rectangle has five nodes, so asking for node 9 brings a message.
            Host.Type("节点调整", 0, "9");
            host.Press("节点调整", "读取节点");
            Assert.Equal("该形状只有5个节点", Assert.Single(host.Messages));
            ClosesAndEnables("button177", "节点调整");
        }

        [Fact]
        public void Whiteboard_DrawsWithTheMouseAndOpensAgainOnEachClick()
        {
            // Two clicks open two whiteboards, and the button stays enabled.
            host.Click("button181");
            host.Click("button181");
            Assert.True(host.Control("button181").Enabled);
            var boards = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Text == "白板").ToArray();
            Assert.Equal(2, boards.Length);
            // The first board is closed and the drawing is done on the second, which must still
            // respond.
            boards[0].Close();
            var board = boards[1].Controls.OfType<System.Windows.Forms.PictureBox>().First();
            // A drag along y = 100 from x 100 to 300 marks pixel 200, 100 and leaves pixel 200,
            // 200 white.
            Host.Drag(board.PointToScreen(new Point(100, 100)), board.PointToScreen(new Point(300, 100)));
            var image = (Bitmap)board.Image;
            Assert.NotEqual(Color.White.ToArgb(), image.GetPixel(200, 100).ToArgb());
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(200, 200).ToArgb());
            // Clearing whitens the same bitmap object that was read before, so the board keeps
            // drawing into that one image.
            host.Press("白板", "清空");
            Assert.Equal(Color.White.ToArgb(), image.GetPixel(200, 100).ToArgb());
        }
    }
}
