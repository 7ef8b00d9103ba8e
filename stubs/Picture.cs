// Stand-in for PowerPoint's pictures, export and clipboard: a picture shape keeps its image in
// memory; Export draws a shape or a slide with a plain renderer (fills in their colour and
// transparency, outlines, pictures, each rotated about its centre) at 96 dpi unless a pixel size
// is asked; Copy and Paste/PasteSpecial go through a clipboard kept by the Application.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpPasteDataType
    {
        ppPasteDefault = 0, ppPasteBitmap = 1, ppPasteEnhancedMetafile = 2, ppPasteMetafilePicture = 3, ppPasteGIF = 4,
        ppPasteJPG = 5, ppPastePNG = 6, ppPasteText = 7, ppPasteHTML = 8, ppPasteRTF = 9, ppPasteOLEObject = 10, ppPasteShape = 11
    }

    public enum PpShapeFormat { ppShapeFormatGIF = 0, ppShapeFormatJPG = 1, ppShapeFormatPNG = 2, ppShapeFormatBMP = 3, ppShapeFormatWMF = 4, ppShapeFormatEMF = 5 }

    public enum PpExportMode { ppRelativeToSlide = 1, ppClipRelativeToSlide = 2, ppScaleToFit = 3, ppScaleXY = 4 }

    internal static class Renderer
    {
        internal const float PixelsPerPoint = 96f / 72f;

        internal static Bitmap LoadImage(string fileName)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(fileName)))
            using (var image = Image.FromStream(stream))
                return new Bitmap(image);
        }

        /// <summary>The box a shape covers on the slide once rotated about its centre.</summary>
        internal static RectangleF Bounds(Shape s)
        {
            double a = s.Rotation * Math.PI / 180;
            float w = (float)(Math.Abs(s.Width * Math.Cos(a)) + Math.Abs(s.Height * Math.Sin(a)));
            float h = (float)(Math.Abs(s.Width * Math.Sin(a)) + Math.Abs(s.Height * Math.Cos(a)));
            return new RectangleF(s.Left + s.Width / 2 - w / 2, s.Top + s.Height / 2 - h / 2, w, h);
        }

        internal static RectangleF Bounds(IEnumerable<Shape> shapes)
        {
            var boxes = shapes.Select(Bounds).ToList();
            float l = boxes.Min(b => b.Left), t = boxes.Min(b => b.Top);
            return new RectangleF(l, t, boxes.Max(b => b.Right) - l, boxes.Max(b => b.Bottom) - t);
        }

        /// <summary>Draws the shapes' box, or a part of the slide, into a bitmap of the given pixel size.</summary>
        internal static Bitmap Render(IEnumerable<Shape> shapes, RectangleF area, int pixelWidth, int pixelHeight, Color background)
        {
            var bmp = new Bitmap(Math.Max(1, pixelWidth), Math.Max(1, pixelHeight), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(background);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.ScaleTransform(bmp.Width / area.Width, bmp.Height / area.Height);
                g.TranslateTransform(-area.Left, -area.Top);
                foreach (var s in shapes) Draw(g, s);
            }
            return bmp;
        }

        static Color ToColor(int rgb, float transparency)
        {
            return Color.FromArgb((int)Math.Round(255 * (1 - transparency)), rgb & 255, rgb >> 8 & 255, rgb >> 16 & 255);
        }

        /// <summary>
        /// Only fills, outlines and pictures are drawn here: text, shadows, 3-D effects, Brightness
        /// and the Visible setting are left out, and a gradient is filled with its first stop's
        /// colour, whereas PowerPoint's export draws each of these.
        /// </summary>
        static void Draw(Graphics g, Shape s)
        {
            if (s.Type == MsoShapeType.msoGroup)
            {
                foreach (var c in s.children) Draw(g, c);
                return;
            }
            var state = g.Save();
            var rect = new RectangleF(s.Left, s.Top, s.Width, s.Height);
            g.TranslateTransform(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            g.RotateTransform(s.Rotation);
            g.ScaleTransform(s.HorizontalFlip == MsoTriState.msoTrue ? -1 : 1, s.VerticalFlip == MsoTriState.msoTrue ? -1 : 1);
            g.TranslateTransform(-rect.Left - rect.Width / 2, -rect.Top - rect.Height / 2);
            using (var path = s.nodes != null ? Shape.NodePath(s.AbsoluteNodes()) : new GraphicsPath())
            {
                if (s.nodes == null && s.AutoShapeType == MsoAutoShapeType.msoShapeOval) path.AddEllipse(rect);
                else if (s.nodes == null) path.AddRectangle(rect);
                if (s.picture != null)
                {
                    g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    g.PixelOffsetMode = PixelOffsetMode.Half;
                    g.DrawImage(s.picture, rect, s.PictureFormat.Source(), GraphicsUnit.Pixel);
                }
                else if (s.Fill.Type == MsoFillType.msoFillPicture)
                {
                    var clip = g.Clip;
                    g.SetClip(path);
                    g.DrawImage(s.Fill.picture, rect);
                    g.Clip = clip;
                }
                else if (s.Fill.Visible == MsoTriState.msoTrue && s.Type != MsoShapeType.msoLine)
                    using (var brush = new SolidBrush(ToColor(s.Fill.Type == MsoFillType.msoFillGradient ? s.Fill.GradientStops[1].Color.RGB : s.Fill.ForeColor.RGB, s.Fill.Transparency)))
                        g.FillPath(brush, path);
                if (s.Line.Visible == MsoTriState.msoTrue)
                    using (var pen = new Pen(ToColor(s.Line.ForeColor.RGB, s.Line.Transparency), s.Line.Weight)) g.DrawPath(pen, path);
            }
            g.Restore(state);
        }

        /// <summary>Saves through a managed stream, so that the path may be written with backslashes.</summary>
        internal static void Save(Bitmap bmp, string path, string filter)
        {
            var f = filter.ToLowerInvariant().TrimStart('.');
            var format = f.Contains("jp") ? ImageFormat.Jpeg : f.Contains("bmp") ? ImageFormat.Bmp : f.Contains("gif") ? ImageFormat.Gif : ImageFormat.Png;
            using (var stream = File.Create(path)) bmp.Save(stream, format);
        }

        internal static Bitmap Picture(IList<Shape> shapes, bool opaque)
        {
            var area = Bounds(shapes);
            return Render(shapes, area, (int)Math.Round(area.Width * PixelsPerPoint), (int)Math.Round(area.Height * PixelsPerPoint), opaque ? Color.White : Color.Transparent);
        }
    }

    public partial class Shape
    {
        internal Bitmap picture;
        internal PictureFormat pictureFormat;
        public PictureFormat PictureFormat { get { return pictureFormat ?? (pictureFormat = new PictureFormat { shape = this }); } }

        /// <summary>Writes the shape as a picture; with no size asked, at 96 dpi.</summary>
        public void Export(string PathName, PpShapeFormat Filter, int ScaleWidth = 0, int ScaleHeight = 0, PpExportMode ExportMode = PpExportMode.ppRelativeToSlide)
        {
            var area = Renderer.Bounds(this);
            int w = ScaleWidth > 0 ? ScaleWidth : (int)Math.Round(area.Width * Renderer.PixelsPerPoint);
            int h = ScaleHeight > 0 ? ScaleHeight : (int)Math.Round(area.Height * Renderer.PixelsPerPoint);
            bool opaque = Filter == PpShapeFormat.ppShapeFormatJPG || Filter == PpShapeFormat.ppShapeFormatBMP;
            using (var bmp = Renderer.Render(new[] { this }, area, w, h, opaque ? Color.White : Color.Transparent))
                Renderer.Save(bmp, PathName, Filter.ToString().Substring("ppShapeFormat".Length));
        }

        /// <summary>
        /// The copy goes to a list kept on the Application, not to the system clipboard as in
        /// PowerPoint, so nothing outside this Application can paste it.
        /// </summary>
        public void Copy() { slide.presentation.Application.clipboard = new List<Shape> { CloneFor(slide) }; }
    }

    /// <summary>
    /// A picture's adjustments; brightness 0.5 is the picture as it is. Crops are in points of
    /// the picture's own size (96 dpi); cropping shrinks the shape on that side, as in PowerPoint.
    /// </summary>
    public class PictureFormat
    {
        internal Shape shape;
        internal float cropLeft, cropTop, cropRight, cropBottom;
        public float Brightness { get; set; } = 0.5f;
        public float CropLeft { get { return cropLeft; } set { Crop(value - cropLeft, 0, true); cropLeft = value; } }
        public float CropRight { get { return cropRight; } set { Crop(value - cropRight, 0, false); cropRight = value; } }
        public float CropTop { get { return cropTop; } set { Crop(0, value - cropTop, true); cropTop = value; } }
        public float CropBottom { get { return cropBottom; } set { Crop(0, value - cropBottom, false); cropBottom = value; } }

        // The shape's scale over the picture's uncropped part stays as it is.
        void Crop(float dx, float dy, bool nearSide)
        {
            var image = shape.picture;
            float ow = image.Width / Renderer.PixelsPerPoint - cropLeft - cropRight, oh = image.Height / Renderer.PixelsPerPoint - cropTop - cropBottom;
            float sx = shape.Width / ow, sy = shape.Height / oh;
            var locked = shape.LockAspectRatio;
            shape.LockAspectRatio = MsoTriState.msoFalse;
            if (dx != 0)
            {
                shape.Width -= dx * sx;
                if (nearSide) shape.Left += dx * sx;
            }
            if (dy != 0)
            {
                shape.Height -= dy * sy;
                if (nearSide) shape.Top += dy * sy;
            }
            shape.LockAspectRatio = locked;
        }

        /// <summary>The uncropped part of the picture, in pixels.</summary>
        internal RectangleF Source()
        {
            float k = Renderer.PixelsPerPoint;
            return new RectangleF(cropLeft * k, cropTop * k, shape.picture.Width - (cropLeft + cropRight) * k, shape.picture.Height - (cropTop + cropBottom) * k);
        }

        internal PictureFormat CloneFor(Shape s)
        {
            var c = (PictureFormat)MemberwiseClone();
            c.shape = s;
            return c;
        }
    }

    public partial class Slide
    {
        /// <summary>Writes the slide as a picture (FilterName "png", "jpg"...); with no size asked, at 96 dpi.</summary>
        public void Export(string FileName, string FilterName, int ScaleWidth = 0, int ScaleHeight = 0)
        {
            var page = presentation.PageSetup;
            var area = new RectangleF(0, 0, page.SlideWidth, page.SlideHeight);
            var shapes = new[] { Background[1] }.Concat(Shapes.items);
            using (var bmp = Renderer.Render(shapes, area, ScaleWidth > 0 ? ScaleWidth : (int)Math.Round(area.Width * Renderer.PixelsPerPoint), ScaleHeight > 0 ? ScaleHeight : (int)Math.Round(area.Height * Renderer.PixelsPerPoint), Color.White))
                Renderer.Save(bmp, FileName, FilterName);
        }
    }

    public partial class Application
    {
        internal List<Shape> clipboard = new List<Shape>();
    }

    public partial class Shapes
    {
        /// <summary>A picture from a file; a size of -1 takes the picture's own size at 96 dpi.</summary>
        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1)
        {
            // LinkToFile and SaveWithDocument are ignored: the image is always read into memory,
            // and no error is raised when both are msoFalse, which PowerPoint refuses.
            var image = Renderer.LoadImage(FileName);
            var s = new Shape(slide.presentation, MsoShapeType.msoPicture) { picture = image, Left = Left, Top = Top };
            s.Width = Width < 0 ? image.Width / Renderer.PixelsPerPoint : Width;
            s.Height = Height < 0 ? image.Height / Renderer.PixelsPerPoint : Height;
            s.LockAspectRatio = MsoTriState.msoTrue;
            return Add(s);
        }

        /// <summary>The clipboard's shapes, on top of this slide, where they were.</summary>
        internal ShapeRange Paste()
        {
            var app = slide.presentation.Application;
            return new ShapeRange(app.clipboard.Select(s => Add(s.CloneFor(slide))).ToList());
        }

        /// <summary>As pictures (PNG, JPG, bitmap...) the clipboard becomes one picture of what it draws.</summary>
        public ShapeRange PasteSpecial(PpPasteDataType DataType = PpPasteDataType.ppPasteDefault)
        {
            // The metafile types give a bitmap picture here, not the vector picture PowerPoint
            // pastes for them.
            if (DataType == PpPasteDataType.ppPasteDefault || DataType == PpPasteDataType.ppPasteShape) return Paste();
            var shapes = slide.presentation.Application.clipboard;
            var area = Renderer.Bounds(shapes);
            var image = Renderer.Picture(shapes, DataType == PpPasteDataType.ppPasteJPG || DataType == PpPasteDataType.ppPasteBitmap);
            var s = new Shape(slide.presentation, MsoShapeType.msoPicture) { picture = image, Left = area.Left, Top = area.Top, Width = area.Width, Height = area.Height };
            s.LockAspectRatio = MsoTriState.msoTrue;
            return new ShapeRange(new[] { Add(s) });
        }
    }
}
