/*
 * Tests the theme colour window opened from the group3 dialog launcher. The launcher stays
 * disabled while the window is open, ten swatch shapes carry the scheme out to the slide and back
 * in, and the scheme round-trips through an external file. The Scheme property reads the slide
 * master's colour scheme afresh on each use, so every assertion sees the current values.
 */
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class ThemeColorTests : HostTest
    {
        const string Window = "主题色工具";

        ThemeColorScheme Scheme { get { return host.Presentation.SlideMaster.Theme.ThemeColorScheme; } }

        [Fact]
        public void LauncherOpensTheWindowUntilItsCloseButton()
        {
            var launcher = host.Control("group3.DialogLauncher");
            // Clicking the launcher disables it until the window's close button is pressed; after
            // that the window is no longer among the open forms.
            host.Click("group3.DialogLauncher");
            Assert.False(launcher.Enabled);
            host.Press(Window, "关闭");
            Assert.True(launcher.Enabled);
            Assert.DoesNotContain(System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>(), f => f.Text == Window);
        }

        [Fact]
        public void SwatchesAreReadEditedAndWrittenBack()
        {
            host.Click("group3.DialogLauncher");
            host.Press(Window, "读取当前页配色");
            var swatches = Shapes.Cast<PowerPoint.Shape>().ToArray();
            // Reading the scheme produces one swatch per scheme colour, ten in all, from Light1
            // first to Accent6 last.
            Assert.Equal(10, swatches.Length);
            Assert.Equal(Scheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight1).RGB, swatches[0].Fill.ForeColor.RGB);
            Assert.Equal(Scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB, swatches[9].Fill.ForeColor.RGB);

            // Recolouring the last swatch and writing back must change Accent6, the colour that
            // swatch maps to.
            swatches[9].Fill.ForeColor.RGB = Rgb(1, 2, 3);
            Select(swatches);
            host.Press(Window, "修改全部页配色");
            Assert.Equal(Rgb(1, 2, 3), Scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB);
        }

        [Fact]
        public void WritingBackNeedsTenSolidSwatches()
        {
            host.Click("group3.DialogLauncher");
            Select(Rect(0, 0, 0), Rect(60, 0, 0));
            host.Press(Window, "修改全部页配色");
            Assert.Equal("请选中10个纯色填充的矢量形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void SchemeIsExportedAndImportedThroughAFile()
        {
            var file = Path.Combine(folder, "scheme.xml");
            host.Click("group3.DialogLauncher");
            Scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB = Rgb(10, 20, 30);
            // A path is queued before each of the two presses, one for the export and one for the
            // import. Accent2 is zeroed in between, so only the import can restore it.
            host.FileAnswers.Enqueue(file);
            host.Press(Window, "导出到外部");
            Scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB = 0;
            host.FileAnswers.Enqueue(file);
            host.Press(Window, "从外部导入");
            Assert.Equal(Rgb(10, 20, 30), Scheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB);
        }
    }
}
