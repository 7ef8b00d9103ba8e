using System.Windows.Forms;
using OneKeyTools10.Properties;

namespace OneKeyTools10
{
    /// <summary>
    /// The picture settings: PicMix, the blends' output. Checked (1), a blend is a new picture of
    /// the overlap only; unchecked, the picture is blended in place and keeps its other part.
    /// </summary>
    public class Picture_Settings : ToolWindow
    {
        readonly CheckBox separate;

        public Picture_Settings() : base("图片设置", Globals.Ribbons.Ribbon1.button126)
        {
            separate = AddRow(new CheckBox { Text = "混合结果为新图片（只保留重叠部分）", Checked = Settings.Default.PicMix == 1 }, 40);
            AddButton("保存", Save);
        }

        void Save()
        {
            Settings.Default.PicMix = separate.Checked ? 1 : 0;
            Settings.Default.Save();
        }
    }
}
