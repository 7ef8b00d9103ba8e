/*
 * Builds a two-column grid of twelve blend buttons. Each button hands the selection, the current
 * slide and the temp folder to pb.Blend, together with a 1-based mode number.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// The picture helper: blends each later selected picture with the first in one of
    /// PicBlend.Blend's twelve modes, where they overlap.
    /// </summary>
    public class Picture_Assist : ToolWindow
    {
        static readonly string[] Modes = { "变暗", "正片叠底", "颜色加深", "线性加深", "变亮", "滤色", "颜色减淡", "添加", "强光", "柔光", "亮光", "叠加" };

        public Picture_Assist() : base("图片助手", Globals.Ribbons.Ribbon1.button67)
        {
            AddLabel("先选中底图，再选中要混合的图片");
            for (int i = 0; i < Modes.Length; i += 2)
            {
                var row = AddRow(new Panel());
                for (int j = 0; j < 2; j++)
                {
                    // type is a fresh variable on each pass, so each click closure keeps its own
                    // number. The first row gives 1 and 2, and the last gives 11 and 12, matching
                    // the order of Modes.
                    int type = i + j + 1;
                    var button = Style(new Button { Text = Modes[i + j], Size = new System.Drawing.Size(75, 35), Left = j * 79 }, j == 0);
                    button.Click += (s, e) => Blend(type);
                    row.Controls.Add(button);
                }
            }
        }

        void Blend(int type)
        {
            var sel = app.ActiveWindow.Selection;
            // None and slide selections are turned away before ShapeRange is read. After that,
            // fewer than two shapes is also refused.
            if (sel.Type == PpSelectionType.ppSelectionNone || sel.Type == PpSelectionType.ppSelectionSlides || sel.ShapeRange.Count < 2)
            {
                MessageBox.Show("至少选择两张图片");
                return;
            }
            pb.Blend(Path.GetTempPath(), (Slide)app.ActiveWindow.View.Slide, sel.ShapeRange, type);
        }
    }
}
