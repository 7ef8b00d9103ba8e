/*
 * Exports shapes, slides or sounds into a folder beside the presentation that is named after it,
 * then opens that folder in Explorer. Slide pictures come from SlidePictures, which uses the
 * selected slides or otherwise every slide, at the pixel width saved in settings. GIF and FLV
 * first render PNG frames into a temporary frames subfolder, build the result from those frames,
 * and delete the subfolder. MP3 conversion takes only sound shapes that carry a linked source
 * file, and hands each path to ffmpeg.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FFMpegCore;
using FFMpegCore.Enums;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using OneKeyTools10.Properties;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Gif;
using SixLabors.ImageSharp.PixelFormats;

namespace OneKeyTools10
{
    /// <summary>
    /// The media window (the GIF window): turns the selected shapes or slides into PNG or JPG
    /// pictures, the selected slides (or all) into an animated GIF or an FLV video, and their
    /// linked sounds into MP3 files, in a folder beside the presentation, which is then opened.
    /// Slides are drawn pwidth pixels wide; GIF and FLV show each slide for the chosen seconds.
    /// Video and MP3 are encoded by ffmpeg.
    /// </summary>
    public class GIFTools : ToolWindow
    {
        readonly NumericUpDown seconds;

        public GIFTools() : base("转媒体文件", Globals.Ribbons.Ribbon1.button60)
        {
            AddButton("导出PNG", () => Pictures("png"), "所选形状或幻灯片导出为PNG图片");
            AddButton("导出JPG", () => Pictures("jpg"), "所选形状或幻灯片导出为JPG图片");
            AddLabel("每页秒数（GIF、FLV）");
            seconds = AddRow(new NumericUpDown { Minimum = 1, Maximum = 60, Value = 2 }, 23);
            AddButton("导出GIF动画", Gif, "所选幻灯片（未选则全部）导出为GIF动画");
            AddButton("导出FLV视频", Flv, "所选幻灯片（未选则全部）导出为FLV视频");
            AddButton("导出MP3音频", Mp3, "所选幻灯片（未选则全部）中链接的声音转为MP3");
        }

        string Folder()
        {
            var p = app.ActivePresentation;
            string name = Path.GetFileNameWithoutExtension(p.Name);
            // CreateDirectory does nothing when the folder already exists, so repeated exports
            // reuse it.
            string folder = Path.Combine(p.Path, name + " 的媒体");
            Directory.CreateDirectory(folder);
            return folder;
        }

        void Open(string folder)
        {
            Process.Start("Explorer.exe", folder);
        }

        List<Slide> Slides()
        {
            var sel = app.ActiveWindow.Selection;
            // Only a slide selection narrows the set. A shape or text selection, or no selection,
            // exports every slide.
            if (sel.Type == PpSelectionType.ppSelectionSlides) return sel.SlideRange.Cast<Slide>().ToList();
            return app.ActivePresentation.Slides.Cast<Slide>().ToList();
        }

        // The slides as pictures, pwidth pixels wide, in order.
        List<string> SlidePictures(string folder, string format)
        {
            var page = app.ActivePresentation.PageSetup;
            // The height keeps the slide's aspect. With pwidth 1280 on a 960 by 540 point slide, h
            // = 1280 * 540 / 960 = 720.
            int w = Settings.Default.pwidth, h = (int)(w * page.SlideHeight / page.SlideWidth);
            string name = Path.GetFileNameWithoutExtension(app.ActivePresentation.Name);
            return Slides().Select(s =>
            {
                // Files are named by slide index, so slides 2 and 5 give name_2 and name_5, and
                // the list keeps slide order.
                string file = Path.Combine(folder, name + "_" + s.SlideIndex + "." + format);
                s.Export(file, format, w, h);
                return file;
            }).ToList();
        }

        void Pictures(string format)
        {
            string folder = Folder();
            var sel = app.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                string name = Path.GetFileNameWithoutExtension(app.ActivePresentation.Name);
                // The running counter keeps file names apart when two shapes share a name, giving
                // _1 and _2.
                int n = 1;
                foreach (Shape shape in sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange)
                    shape.Export(Path.Combine(folder, name + "_" + shape.Name + "_" + n++ + "." + format), format == "png" ? PpShapeFormat.ppShapeFormatPNG : PpShapeFormat.ppShapeFormatJPG);
            }
            else SlidePictures(folder, format);
            Open(folder);
        }

        void Gif()
        {
            // Frames go into their own subfolder, so the final recursive delete removes only them.
            string folder = Folder(), temp = Directory.CreateDirectory(Path.Combine(folder, "frames")).FullName;
            var frames = SlidePictures(temp, "png");
            // The first frame becomes the animation, and each later picture is appended to it as a
            // frame.
            using (var gif = SixLabors.ImageSharp.Image.Load<Rgba32>(frames[0]))
            {
                // GIF frame delay is counted in hundredths of a second, so 2 seconds becomes 200.
                gif.Frames.RootFrame.Metadata.GetGifMetadata().FrameDelay = (int)seconds.Value * 100;
                foreach (var file in frames.Skip(1))
                    using (var frame = SixLabors.ImageSharp.Image.Load<Rgba32>(file))
                    {
                        frame.Frames.RootFrame.Metadata.GetGifMetadata().FrameDelay = (int)seconds.Value * 100;
                        gif.Frames.AddFrame(frame.Frames.RootFrame);
                    }
                // A repeat count of 0 makes the animation loop without end.
                gif.Metadata.GetGifMetadata().RepeatCount = 0;
                gif.SaveAsGif(Path.Combine(folder, Path.GetFileNameWithoutExtension(app.ActivePresentation.Name) + ".gif"));
            }
            Directory.Delete(temp, true);
            Open(folder);
        }

        void Flv()
        {
            string folder = Folder(), temp = Directory.CreateDirectory(Path.Combine(folder, "frames")).FullName;
            var frames = SlidePictures(temp, "png");
            // Renaming gives ffmpeg's frame%d.png pattern an unbroken sequence from frame0,
            // whatever slide indices the pictures carried.
            for (int i = 0; i < frames.Count; i++) File.Move(frames[i], Path.Combine(temp, "frame" + i + ".png"));
            // The false argument skips the existence check, because the pattern is not a real
            // file. With -framerate 1/2, each picture lasts 2 seconds. The true argument on output
            // lets an existing .flv be overwritten, and flv1 is ffmpeg's FLV video encoder.
            FFMpegArguments.FromFileInput(Path.Combine(temp, "frame%d.png"), false, o => o.WithCustomArgument("-framerate 1/" + seconds.Value))
                .OutputToFile(Path.Combine(folder, Path.GetFileNameWithoutExtension(app.ActivePresentation.Name) + ".flv"), true, o => o.WithVideoCodec("flv1"))
                .ProcessSynchronously();
            Directory.Delete(temp, true);
            Open(folder);
        }

        void Mp3()
        {
            var sounds = Slides().SelectMany(s => s.Shapes.Cast<Shape>())
                .Where(s => s.Type == MsoShapeType.msoMedia && s.MediaType == PpMediaType.ppMediaTypeSound).ToList();
            // Reading LinkFormat on a sound with no link can raise COMException, which is counted
            // as not linked. An empty source path is treated the same way.
            var linked = sounds.Where(s => { try { return s.LinkFormat.SourceFullName != ""; } catch (System.Runtime.InteropServices.COMException) { return false; } }).ToList();
            if (linked.Count == 0)
            {
                MessageBox.Show("所选幻灯片中没有链接的声音");
                return;
            }
            string folder = Folder();
            foreach (var sound in linked)
            {
                string source = sound.LinkFormat.SourceFullName;
                // Each MP3 takes its source's base name, so two sources with the same base name
                // write to one file, and the later one overwrites the earlier.
                FFMpegArguments.FromFileInput(source).OutputToFile(Path.Combine(folder, Path.GetFileNameWithoutExtension(source) + ".mp3"), true, o => o.WithAudioCodec(AudioCodec.LibMp3Lame)).ProcessSynchronously();
            }
            Open(folder);
        }
    }
}
