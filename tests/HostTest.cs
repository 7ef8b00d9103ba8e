/*
 * Base class for the UI tests. Each test object gets its own temporary folder and Host, plus
 * helpers that build rectangles and striped pictures, select shapes in a given order and read back
 * exported pixels. Dispose then closes open forms, resets saved settings and deletes the folder
 * with everything written to it. The assembly attribute runs tests one at a time, since they share
 * the process's forms, settings and environment.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Example;
using Microsoft.Office.Core;
using OneKeyTools10;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Each test starts the add-in in a new example host, with a presentation saved in a new folder.</summary>
    public abstract class HostTest : IDisposable
    {
        protected readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "addin-test-" + Guid.NewGuid().ToString("N"))).FullName;
        protected readonly Host host;
        protected PowerPoint.Shapes Shapes { get { return host.Slide.Shapes; } }

        protected HostTest() { host = new Host(folder); }

        public void Dispose()
        {
            // OpenForms is copied to a list first, because closing a form removes it from that
            // collection, which would break a direct enumeration over it.
            foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList()) form.Close();
            // Reset restores the default settings, so a value such as PicMix set by one test does
            // not carry into the next.
            OneKeyTools10.Properties.Settings.Default.Reset();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Packs red into the low byte, as Office RGB values do: Rgb(1, 2, 3) = 1 + 512 + 196608 =
        /// 197121.
        /// </summary>
        protected static int Rgb(int r, int g, int b) { return r + g * 256 + b * 65536; }

        /// <summary>Hue, saturation and lightness on PicBlend's 0..255 scale.</summary>
        protected static int[] Hsl(int rgb) { return new PicBlend().RGB2HSL(rgb).ToArray(); }

        protected PowerPoint.Shape Rect(float left, float top, int fill, float width = 50, float height = 50)
        {
            var s = Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, left, top, width, height);
            s.Fill.ForeColor.RGB = fill;
            return s;
        }

        /// <summary>A 100 x 100 pixel picture (75 x 75 points) of vertical stripes in the given colours.</summary>
        protected PowerPoint.Shape Picture(float left, float top, params Color[] stripes)
        {
            var file = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".png");
            using (var bmp = new Bitmap(100, 100))
            {
                for (int x = 0; x < 100; x++)
                    for (int y = 0; y < 100; y++) bmp.SetPixel(x, y, stripes[x * stripes.Length / 100]);
                bmp.Save(file);
            }
            return Shapes.AddPicture(file, MsoTriState.msoFalse, MsoTriState.msoTrue, left, top);
        }

        /// <summary>The exported pixel of a shape at a fraction of its width and height.</summary>
        protected Color Pixel(PowerPoint.Shape shape, double fx = 0.5, double fy = 0.5)
        {
            var file = Path.Combine(folder, "pixel.png");
            shape.Export(file, PowerPoint.PpShapeFormat.ppShapeFormatPNG);
            // Bitmap keeps its file open until disposed, so the using lets the next call export
            // over the same pixel.png. The fraction is truncated to a pixel index and must stay
            // below 1; fx = 0.25 on a 100-pixel-wide export reads column 25.
            using (var bmp = new Bitmap(file)) return bmp.GetPixel((int)(bmp.Width * fx), (int)(bmp.Height * fy));
        }

        protected PowerPoint.Shape Last { get { return Shapes[Shapes.Count]; } }

        /// <summary>The lines that the stand-in programs (Explorer.exe...) wrote while the action ran, once there are that many.</summary>
        protected string[] Started(int count, Action action)
        {
            var log = Path.Combine(folder, "started.log");
            Environment.SetEnvironmentVariable("STANDIN_LOG", log);
            try
            {
                action();
                // Polls at most 50 times, 100 ms apart, until the log holds count lines. If it
                // never does, whatever is there, or an empty array, goes back for the caller's
                // asserts.
                for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); i++) System.Threading.Thread.Sleep(100);
                return File.Exists(log) ? File.ReadAllLines(log).Select(l => l.Trim()).ToArray() : new string[0];
            }
            finally
            {
                // Clearing the variable and deleting the log, even when the action throws, keeps
                // one call's lines out of the next; File.Delete does nothing when no log was
                // written.
                Environment.SetEnvironmentVariable("STANDIN_LOG", null);
                File.Delete(log);
            }
        }

        protected void Select(params PowerPoint.Shape[] shapes)
        {
            // The first shape replaces the current selection and the rest are added to it, so
            // argument order is the selection order the buttons see.
            for (int i = 0; i < shapes.Length; i++) shapes[i].Select(i == 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse);
        }
    }
}
