using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// The 3D sphere: wraps the selected picture or shape round a sphere seen from the front (its
    /// width once round, its height from pole to pole), shows it here and puts it on the slide,
    /// centred on the shape and as high as it. The angle turns the sphere.
    /// </summary>
    public class ThreeD_Show : ToolWindow
    {
        readonly PictureBox preview;
        readonly NumericUpDown angle;

        public ThreeD_Show() : base("3D球体", Globals.Ribbons.Ribbon1.button142)
        {
            preview = AddRow(new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White }, 154);
            AddLabel("旋转角度");
            angle = AddRow(new NumericUpDown { Minimum = 0, Maximum = 359 }, 23);
            AddButton("生成球体", MakeSphere, "把所选图片包到球面上，插入到幻灯片");
        }

        void MakeSphere()
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请先选中一张图片");
                return;
            }
            var shape = sel.ShapeRange[1];
            string file = Path.Combine(Path.GetTempPath(), "xshape_sphere.png");
            shape.Export(file, PpShapeFormat.ppShapeFormatPNG);
            Bitmap sphere;
            using (var source = new Bitmap(file)) sphere = Sphere(source, (double)angle.Value);
            sphere.Save(file);
            preview.Image?.Dispose();
            preview.Image = sphere;
            var slide = (Slide)app.ActiveWindow.View.Slide;
            var added = slide.Shapes.AddPicture(file, MsoTriState.msoFalse, MsoTriState.msoTrue, shape.Left + shape.Width / 2 - shape.Height / 2, shape.Top, shape.Height, shape.Height);
            File.Delete(file);
            added.Select(MsoTriState.msoTrue);
        }

        /// <summary>Each point of the front half-sphere takes the picture's pixel at its longitude and latitude, lit from the front.</summary>
        static Bitmap Sphere(Bitmap source, double degrees)
        {
            int d = source.Height, w = source.Width, h = source.Height;
            var result = new Bitmap(d, d, PixelFormat.Format32bppArgb);
            double r = d / 2.0, turn = degrees * Math.PI / 180;
            for (int y = 0; y < d; y++)
            {
                for (int x = 0; x < d; x++)
                {
                    double u = (x + 0.5 - r) / r, v = (y + 0.5 - r) / r;
                    if (u * u + v * v > 1) continue;
                    double z = Math.Sqrt(1 - u * u - v * v);
                    double lon = Math.Atan2(u, z) + turn, lat = Math.Asin(v);
                    double sx = (lon / (2 * Math.PI) + 0.5) % 1;
                    if (sx < 0) sx += 1;
                    var c = source.GetPixel(Math.Min(w - 1, (int)(sx * w)), Math.Min(h - 1, (int)((lat / Math.PI + 0.5) * h)));
                    double light = 0.4 + 0.6 * z;
                    result.SetPixel(x, y, Color.FromArgb(c.A, (int)(c.R * light), (int)(c.G * light), (int)(c.B * light)));
                }
            }
            return result;
        }
    }
}
