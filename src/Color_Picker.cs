/*
 * Holds one colour as a PowerPoint RGB integer, with red in the low byte and blue in the high
 * byte, and shows it on a swatch. Take is the single point that keeps rgb and the swatch in step.
 * The colour comes from the first selected shape's fill, or from the screen pixel under the
 * pointer while the left button is held after pressing on the swatch. Apply writes the colour into
 * the fill of every selected shape, first shifted through pb.Nrgb when the shift box has text.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// The colour picker: takes a colour from the selected shape, or from the screen by dragging
    /// from the swatch, and fills the selected shapes with it, shifted as typed for
    /// PicBlend.Nrgb (for example "l,20").
    /// </summary>
    public class Color_Picker : ToolWindow
    {
        readonly Panel swatch;
        readonly TextBox shift;
        int rgb;

        public Color_Picker() : base("取色器", Globals.Ribbons.Ribbon1.button80)
        {
            swatch = AddRow(new Panel { BorderStyle = BorderStyle.FixedSingle, Cursor = Cursors.Cross }, 40);
            toolTip1.SetToolTip(swatch, "按住色块拖到屏幕上任意位置取色");
            // The swatch keeps the mouse capture after the press, so MouseMove goes on firing
            // outside the window and samples any screen pixel.
            swatch.MouseMove += (s, e) => { if (e.Button == MouseButtons.Left) Take(ScreenColor(Cursor.Position)); };
            AddButton("吸取所选形状颜色", TakeFromSelection, accent: false);
            AddLabel("调整（如 l,20）");
            shift = AddRow(new TextBox(), 23);
            AddButton("填充到所选形状", Apply);
            Take(0xFFFFFF);
        }

        void Take(int color)
        {
            rgb = color;
            // This unpacks PowerPoint's byte order. For example, 0x3366FF gives red 0xFF, green
            // 0x66 and blue 0x33.
            swatch.BackColor = Color.FromArgb(rgb & 255, rgb >> 8 & 255, rgb >> 16 & 255);
        }

        static int ScreenColor(Point point)
        {
            using (var bmp = new Bitmap(1, 1))
            {
                using (var g = Graphics.FromImage(bmp)) g.CopyFromScreen(point, Point.Empty, new Size(1, 1));
                var c = bmp.GetPixel(0, 0);
                // This packs the pixel back into the order Take unpacks, so pure red gives 255.
                return c.R + c.G * 256 + c.B * 256 * 256;
            }
        }

        ShapeRange Selected()
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请先选中形状");
                return null;
            }
            return sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange;
        }

        void TakeFromSelection()
        {
            var range = Selected();
            // Only the first shape is read, and PowerPoint ranges count from 1.
            if (range != null) Take(range[1].Fill.ForeColor.RGB);
        }

        void Apply()
        {
            var range = Selected();
            if (range == null) return;
            // A blank box skips pb.Nrgb and uses the colour as taken.
            int color = shift.Text.Trim() == "" ? rgb : pb.Nrgb(shift.Text, rgb);
            foreach (Microsoft.Office.Interop.PowerPoint.Shape s in range)
            {
                // Solid comes first, so shapes with a gradient, picture or no fill still end with
                // a plain fill of the colour.
                s.Fill.Solid();
                s.Fill.ForeColor.RGB = color;
            }
        }
    }
}
