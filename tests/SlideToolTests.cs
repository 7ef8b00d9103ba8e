/*
 * Drives the add-in's slide tools through ribbon clicks on a live host and checks the resulting
 * shapes, properties, files and messages. Each test builds its own shapes with the inherited
 * helpers, sets the selection, clicks a named control, and then asserts either the changed slide
 * or the single message the tool reports. Many tests click the same control more than once, first
 * with a valid selection and then with the slide or nothing selected. That way the working path
 * and the refusal are both covered in one test.
 */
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
            // A three-colour picture is placed at 10, 10 and then stretched to 150 by 75.
            var wide = Picture(10, 10, System.Drawing.Color.Red, System.Drawing.Color.Lime, System.Drawing.Color.Blue);
            wide.Width = 150;
            // The aspect lock is cleared before the height is set; otherwise setting Height would
            // rescale Width as well and the picture would not stay twice as wide as high.
            wide.LockAspectRatio = MsoTriState.msoFalse;
            wide.Height = 75;
            wide.Select();
            host.Click("button141");
            var ring = Assert.Single(Shapes.Cast<PowerPoint.Shape>());
            // The ring keeps the picture's left and top and takes the shorter side, 75, as both
            // its width and its height.
            Assert.Equal(new[] { 10f, 10, 75, 75 }, new[] { ring.Left, ring.Top, ring.Width, ring.Height });
            // The sample at 0.25, 0.25 must be red, the first colour given to Picture, and the
            // sample at 0.02, 0.02 must be fully transparent, outside the ring.
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), Pixel(ring, 0.25, 0.25).ToArgb());
            Assert.Equal(0, Pixel(ring, 0.02, 0.02).A);
        }

        [Fact]
        public void Button141_RefusesAPictureTallerThanWide()
        {
            // A 40 by 80 rectangle is taller than wide, so the tool must refuse it.
            var tall = Rect(0, 0, 0, 40, 80);
            tall.Select();
            host.Click("button141");
            Assert.Equal("仅支持宽度大于高度的图片,可将图片旋转90°后再来尝试", Assert.Single(host.Messages));
            // The original shape must still be the only one, so the refusal neither deletes nor
            // adds shapes.
            Assert.Equal(tall, Assert.Single(Shapes.Cast<PowerPoint.Shape>()));
        }

        [Fact]
        public void Button156_SquareGetsASphereBevel()
        {
            var s = Rect(0, 0, 0, 100, 100);
            s.Select();
            host.Click("button156");
            var d = s.ThreeD;
            // For a 100 by 100 square, both bevels get inset 50 (half the side) and depth 80, with
            // Z 80. The rotations come out as 90, 300 and 270 about X, Y and Z.
            Assert.Equal(new object[] { MsoBevelType.msoBevelAngle, 50f, 80f, MsoBevelType.msoBevelAngle, 50f, 80f, 80f, 90f, 300f, 270f },
                new object[] { d.BevelTopType, d.BevelTopInset, d.BevelTopDepth, d.BevelBottomType, d.BevelBottomInset, d.BevelBottomDepth, d.Z, d.RotationX, d.RotationY, d.RotationZ });

            // Selecting the slide instead of a shape must give the message that asks for a square.
            host.Slide.Select();
            host.Click("button156");
            Assert.Equal("请选中一个矢量正方形", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button155_RemovesPicturesOfTheSelectionOrOfSlides()
        {
            var picture = Picture(0, 0, System.Drawing.Color.Red);
            var shape = Rect(100, 0, 0);
            // Only the picture in this mixed selection may be removed; the rectangle survives.
            Select(picture, shape);
            host.Click("button155");
            Assert.Equal(shape, Assert.Single(Shapes.Cast<PowerPoint.Shape>()));
            // With the slide selected, a newly added picture is removed through the slide path as
            // well.
            Picture(0, 0, System.Drawing.Color.Red);
            host.Slide.Select();
            host.Click("button155");
            Assert.Equal(shape, Assert.Single(Shapes.Cast<PowerPoint.Shape>()));
            // With nothing selected there are neither pictures nor slides to work on, so the tool
            // answers with a message.
            host.Application.ActiveWindow.Selection.Unselect();
            host.Click("button155");
            Assert.Equal("请选中图片或包含图片的幻灯片", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button175_DeletesTheSoundsOnSelectedSlides()
        {
            // One audio file and one video file are added. Only the audio counts, so the message
            // reports one deletion and the video remains.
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
            // Only the selected shape a is locked; b stays unlocked until the slide itself is
            // selected.
            Assert.Equal(new[] { MsoTriState.msoTrue, MsoTriState.msoFalse }, new[] { a.LockAspectRatio, b.LockAspectRatio });
            host.Slide.Select();
            host.Click("button137");
            Assert.Equal(MsoTriState.msoTrue, b.LockAspectRatio);
            // button139 is clicked with nothing selected and still unlocks both shapes.
            host.Application.ActiveWindow.Selection.Unselect();
            host.Click("button139");
            Assert.Equal(new[] { MsoTriState.msoFalse, MsoTriState.msoFalse }, new[] { a.LockAspectRatio, b.LockAspectRatio });
        }

        [Fact]
        public void Button143_ShowsTheStatisticsOfTheSelection()
        {
            // A four-character text box, a table with three characters in one cell, a picture and
            // a rectangle give known counts for each statistic.
            var box = Shapes.AddTextbox(PowerPoint.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 100, 20);
            box.TextFrame.TextRange.Text = "abcd";
            var table = Shapes.AddTable(2, 2);
            table.Table.Cell(1, 2).Shape.TextFrame.TextRange.Text = "xyz";
            Picture(0, 100, System.Drawing.Color.Red);
            Select(box, Rect(0, 0, 0));
            host.Click("button143");
            // The two selected shapes give a count of 2 and 4 characters, because the rectangle
            // has no text. Each "\n" is replaced with Environment.NewLine so the expected text
            // uses the same line breaks as the message.
            Assert.Equal("对象总数：\n2\n对象类型：\nmsoTextBox msoAutoShape \n字符数(仅文本框、形状、表格)：\n4".Replace("\n", Environment.NewLine), Assert.Single(host.Messages));
            table.Select();
            host.Click("button143");
            // A lone table gives no object total, only its type and the 3 characters of its cell.
            Assert.Equal("对象类型：\nmsoTable\n字符数(仅文本框、形状、表格)：\n3".Replace("\n", Environment.NewLine), Assert.Single(host.Messages));
            host.Slide.Select();
            host.Click("button143");
            // For the whole slide, all four objects are counted. The 7 characters are 4 from the
            // text box plus 3 from the table.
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
            // The two rectangles are grouped so that the tool receives a group and must turn its
            // members.
            var group = Shapes.Range(new[] { a.Name, b.Name }).Group();
            group.Select();
            host.Click("button192");
            // Each member's rotation must lie within 0 to 359, and at least one must differ from
            // 0.
            Assert.All(new[] { a, b }, s => Assert.InRange(s.Rotation, 0, 359));
            Assert.True(a.Rotation != 0 || b.Rotation != 0);
        }

        [Fact]
        public void Button138_DistributesTheMiddleShapesBetweenTheEnds()
        {
            // Four 20 by 20 squares with different lefts and tops; the first and the last act as
            // the fixed ends.
            var shapes = new[] { Rect(0, 0, 0, 20, 20), Rect(30, 50, 0, 20, 20), Rect(60, 100, 0, 20, 20), Rect(300, 200, 0, 20, 20) };
            Select(shapes);
            // With Control held the spread is horizontal: the end lefts stay 0 and 300, the middle
            // right edges stay within 20 to 320, and no top moves.
            host.Click("button138", Keys.Control);
            Assert.Equal(new[] { 0f, 300 }, new[] { shapes[0].Left, shapes[3].Left });
            Assert.All(shapes.Skip(1).Take(2), s => Assert.InRange(s.Left + s.Width, 20, 320));
            Assert.Equal(new[] { 0f, 50, 100, 200 }, shapes.Select(s => s.Top));
            // With Shift held the spread is vertical. The middle bottoms must fall between the
            // first bottom, 0 + 20 = 20, and the last bottom, 200 + 20 = 220.
            host.Click("button138", Keys.Shift);
            Assert.All(shapes.Skip(1).Take(2), s => Assert.InRange(s.Top + s.Height, 20, 220));
        }

        [Fact]
        public void Button193_OpensTheInstallFolderThatTheRegistryNames()
        {
            // The key is named after the namespace of the add-in class, and its Path value points
            // at the test folder, which the button must open.
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Lanveto\" + typeof(OneKeyTools10.ThisAddIn).Namespace))
                key.SetValue("Path", folder);
            // Started must report exactly one launch: Explorer.exe followed by the folder.
            Assert.Equal(new[] { "Explorer.exe " + folder }, Started(1, () => host.Click("button193")));
        }

        /// <summary>
        /// Reads the text of the second placeholder on a slide's notes page, the same placeholder
        /// the notes test writes into.
        /// </summary>
        string Notes(PowerPoint.Slide s) { return s.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text; }

        [Fact]
        public void SplitButton2_ExportsSlidesAsJpgOfTheSetWidth()
        {
            // With no slides selected, the export refuses before writing anything.
            host.Click("splitButton2");
            Assert.Equal("请选中要导出的幻灯片", Assert.Single(host.Messages));
            // The export width is set to 640, a red band fills the top of slide 1, and a blank
            // second slide makes the export produce two files.
            OneKeyTools10.Properties.Settings.Default.pwidth = 640;
            Rect(0, 0, Rgb(255, 0, 0), 960, 270);
            host.Presentation.Slides.Add(2, PowerPoint.PpSlideLayout.ppLayoutBlank);
            host.Presentation.Slides.Range(new[] { 1, 2 }).Select();
            var dir = Path.Combine(folder, "演示文稿1 的幻灯片");
            // The exported folder is opened with a trailing slash, and each selected slide becomes
            // one numbered JPG.
            Assert.Equal(new[] { "Explorer.exe " + dir + "/" }, Started(1, () => host.Click("splitButton2")));
            Assert.Equal(new[] { "演示文稿1_1.jpg", "演示文稿1_2.jpg" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));
            using (var jpg = new System.Drawing.Bitmap(Path.Combine(dir, "演示文稿1_1.jpg")))
            {
                // A width of 640 gives a height of 360, keeping the slide's proportions. The pixel
                // at 320, 40 lies in the red band, and its loose bounds allow for JPEG
                // compression.
                Assert.Equal(new[] { 640, 360 }, new[] { jpg.Width, jpg.Height });
                var top = jpg.GetPixel(320, 40);
                Assert.True(top.R > 240 && top.G < 20, top.ToString());
            }
        }

        [Fact]
        public void Button164_DeletesTheCommentsOfSelectedSlides()
        {
            // Two comments are added so the tool must remove more than one.
            host.Slide.Comments.Add(0, 0, "甲", "甲", "一");
            host.Slide.Comments.Add(0, 0, "乙", "乙", "二");
            host.Slide.Select();
            host.Click("button164");
            Assert.Equal(0, host.Slide.Comments.Count);
            host.Application.ActiveWindow.Selection.Unselect();
            host.Click("button164");
            Assert.Equal("请选中要删除批注的幻灯片页面", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button166MergesAndButton165DeletesTheNotes()
        {
            host.Presentation.Slides.Add(2, PowerPoint.PpSlideLayout.ppLayoutBlank);
            host.Slide.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text = "第一页";
            // The second note is surrounded by spaces, which the merged text no longer contains.
            host.Presentation.Slides[2].NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text = " 第二页 ";
            host.Presentation.Slides.Range(new[] { 1, 2 }).Select();
            host.Click("button166");
            var merged = Shapes["notecount"];
            // In the merged box named notecount, each note is preceded by a line break.
            Assert.Equal(Environment.NewLine + "第一页" + Environment.NewLine + "第二页", merged.TextFrame.TextRange.Text);
            // The box sits at left -300, beyond the left edge of the slide, and grows to fit its
            // text.
            Assert.Equal(new object[] { -300f, PowerPoint.PpAutoSize.ppAutoSizeShapeToFitText }, new object[] { merged.Left, merged.TextFrame.AutoSize });
            host.Click("button165");
            // After button165 both notes pages are empty strings.
            Assert.Equal(new[] { "", "" }, host.Presentation.Slides.Cast<PowerPoint.Slide>().Select(Notes));
            host.Click("button166");
            // Merging again when only empty notes are left gives the no-notes message.
            Assert.Equal("所选页面中无备注文字", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button179_MakesALetterPerShapeFlashingByCharacter()
        {
            var a = Rect(0, 0, Rgb(255, 0, 0), 30, 30);
            var b = Rect(50, 0, Rgb(0, 0, 255), 30, 30);
            Select(a, b);
            // Two selected shapes give one text box of two characters, each filled with a picture,
            // one per shape. The message asks for the letter delay to be set by hand.
            host.Click("button179");
            Assert.Equal("请手动修改动画的字母延迟为“100”", Assert.Single(host.Messages));
            var box = Last;
            // The box text is "__" with the plain text effect shape and a character spacing of
            // -12.
            Assert.Equal(new object[] { "__", MsoPresetTextEffectShape.msoTextEffectShapePlainText, -12f }, new object[] { box.TextFrame.TextRange.Text, box.TextEffect.PresetShape, box.TextFrame2.TextRange.Font.Spacing });
            Assert.Equal(new[] { MsoFillType.msoFillPicture, MsoFillType.msoFillPicture }, new[] { 1, 2 }.Select(i => box.TextFrame2.TextRange.get_Characters(i, 1).Font.Fill.Type).ToArray());
            var effect = (PowerPoint.Effect)host.Slide.TimeLine.MainSequence[1];
            // The first effect of the main sequence animates that text box with a one-time flash,
            // applied by character, each lasting 0.1 seconds.
            Assert.Equal(new object[] { box, PowerPoint.MsoAnimEffect.msoAnimEffectFlashOnce, PowerPoint.MsoAnimTextUnitEffect.msoAnimTextUnitEffectByCharacter, 0.1f },
                new object[] { effect.Shape, effect.EffectType, effect.TextUnitEffect, effect.Timing.Duration });
        }
    }
}
