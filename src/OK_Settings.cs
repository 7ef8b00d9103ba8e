/*
 * Shows the saved dpi and pwidth in two number boxes and writes both back only when Save is
 * pressed. The pwidth value is also the pixel width GIFTools uses for slide pictures.
 */
using System.Windows.Forms;
using OneKeyTools10.Properties;

namespace OneKeyTools10
{
    /// <summary>The settings window: the resolution and width of the slide pictures that SplitButton2 exports.</summary>
    public class OK_Settings : ToolWindow
    {
        readonly NumericUpDown dpi, pwidth;

        public OK_Settings() : base("设置", Globals.Ribbons.Ribbon1.button127)
        {
            AddLabel("导出图片分辨率（dpi）");
            // The saved values seed the boxes. NumericUpDown throws if a saved value lies outside
            // the range set just before it.
            dpi = AddRow(new NumericUpDown { Minimum = 72, Maximum = 1200, Value = (decimal)Settings.Default.dpi }, 23);
            AddLabel("导出图片宽度（像素）");
            pwidth = AddRow(new NumericUpDown { Minimum = 100, Maximum = 10000, Value = Settings.Default.pwidth }, 23);
            AddButton("保存", Save);
        }

        void Save()
        {
            Settings.Default.dpi = (float)dpi.Value;
            Settings.Default.pwidth = (int)pwidth.Value;
            Settings.Default.Save();
        }
    }
}
