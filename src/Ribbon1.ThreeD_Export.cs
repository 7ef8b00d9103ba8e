/*
 * Ribbon click handlers that act on the active PowerPoint window's selection. They set or copy 3D
 * camera, rotation and bevel settings, turn shapes into pasted PNG or JPG pictures in place, and
 * export shapes to PNG files. They also apply a fixed gradient, outline and shadow style or a
 * soft-edge blur, redraw shapes as picture-filled rectangles, and draw guide lines at 0.382 of a
 * slide or shape. Each handler reads app.ActiveWindow.Selection, shows a message and returns when
 * the selection is empty, then branches on whether shapes or slides are selected. The copy
 * handlers treat the first shape in the range as the source and write its values onto shapes two
 * onward. The picture conversions go through the clipboard with Copy and PasteSpecial, so they
 * replace whatever the clipboard held.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;
using System.IO;
using Microsoft.CSharp.RuntimeBinder;
using System.Diagnostics;
using System.Runtime.InteropServices;
using NAudio.Wave;
using System.Linq;

namespace OneKeyTools10
{
    public partial class Ribbon1
    {
        /// <summary>
        /// Adds a perspective camera with a 45 degree field of view to each selected shape, or to
        /// the shapes picked inside a group, and keeps each shape's X, Y and Z rotation.
        /// </summary>
        public void Button53_Click(object sender, RibbonControlEventArgs e)//一键3D投影
        {
            var selection = app.ActiveWindow.Selection;
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("什么都没选呢");
                return;
            }
            PowerPoint.ShapeRange tt = selection.ShapeRange;
            // When shapes inside a group are selected, ChildShapeRange holds just those, so the
            // effect goes onto them rather than onto the whole group.
            if (selection.HasChildShapeRange)
            {
                tt = selection.ChildShapeRange;
            }
            int x = tt.Count;
            // Shape ranges are 1-based, so the loop runs from 1 up to and including Count.
            for (int i = 1;i <= x;i++)
            {
                var rotationx = tt[i].ThreeD.RotationX;//透视会影响原始的旋转方式，这些属性用于保存原始参数
                var rotationy = tt[i].ThreeD.RotationY;
                var rotationz = tt[i].ThreeD.RotationZ;
                // Order matters here: the preset is applied first, and only then are the field of
                // view and the saved rotations written over whatever the preset set.
                tt[i].ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
                tt[i].ThreeD.FieldOfView = 45f;//设置一个较小的透视角
                tt[i].ThreeD.RotationX = rotationx;
                tt[i].ThreeD.RotationY = rotationy;
                tt[i].ThreeD.RotationZ = rotationz;
            }            
        }

        /// <summary>
        /// Copies the first selected shape's full 3D format, rotation included, onto every other
        /// selected shape.
        /// </summary>
        public void Button54_Click(object sender, RibbonControlEventArgs e)//3D格式刷
        {
            var selection = app.ActiveWindow.Selection;
            // The conditions are checked left to right, so an empty selection stops before
            // ShapeRange is read. Otherwise the guard needs at least two shapes and a first shape
            // with 3D turned on.
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone || selection.ShapeRange[1].ThreeD.Visible == Office.MsoTriState.msoFalse || selection.ShapeRange.Count <= 1)
            {
                MessageBox.Show("选中的第一个图形需设置三维效果，其他形状复制该效果");
                return;
            }
            var sr = selection.ShapeRange;
            var fashape = sr[1];//设置3d的母版形状
            int k = sr.Count;
            // Starts at 2 because index 1 is the source shape; for a selection of 4 shapes, shapes
            // 2, 3 and 4 are changed.
            for (int i = 2; i <= k; i++)
            {
                // 3D is switched on for the target before anything else is copied, so a flat
                // target shape also receives the format.
                sr[i].ThreeD.Visible = MsoTriState.msoTrue;
                sr[i].ThreeD.SetPresetCamera(fashape.ThreeD.PresetCamera);
                sr[i].ThreeD.FieldOfView = fashape.ThreeD.FieldOfView;
                sr[i].ThreeD.RotationX = fashape.ThreeD.RotationX;
                sr[i].ThreeD.RotationY = fashape.ThreeD.RotationY;
                sr[i].ThreeD.RotationZ = fashape.ThreeD.RotationZ;
                sr[i].ThreeD.Z = fashape.ThreeD.Z;
                // A Mixed preset material on the source is taken as having no usable 3D format.
                // The message is shown once for each target shape and the bevel, colour, material,
                // lighting, depth and contour values are not copied. The camera, rotation and Z
                // already written above stay on the target.
                if (fashape.ThreeD.PresetMaterial == MsoPresetMaterial.msoPresetMaterialMixed)
                {
                    MessageBox.Show("形状没有三维格式");
                }
                else
                {
                    sr[i].ThreeD.BevelBottomType = fashape.ThreeD.BevelBottomType;
                    sr[i].ThreeD.BevelBottomDepth = fashape.ThreeD.BevelBottomDepth;
                    sr[i].ThreeD.BevelBottomInset = fashape.ThreeD.BevelBottomInset;
                    sr[i].ThreeD.BevelTopType = fashape.ThreeD.BevelTopType;
                    sr[i].ThreeD.BevelTopDepth = fashape.ThreeD.BevelTopDepth;
                    sr[i].ThreeD.BevelTopInset = fashape.ThreeD.BevelTopInset;
                    sr[i].ThreeD.ExtrusionColor.RGB = fashape.ThreeD.ExtrusionColor.RGB;
                    sr[i].ThreeD.ExtrusionColorType = fashape.ThreeD.ExtrusionColorType;
                    sr[i].ThreeD.PresetMaterial = fashape.ThreeD.PresetMaterial;
                    sr[i].ThreeD.PresetLighting = fashape.ThreeD.PresetLighting;
                    sr[i].ThreeD.LightAngle = fashape.ThreeD.LightAngle;
                    // A source depth of 0 is written to the target as 0; any other depth is copied
                    // as it is.
                    if (fashape.ThreeD.Depth == 0)
                    {
                        sr[i].ThreeD.Depth = 0;
                    }
                    else
                    {
                        sr[i].ThreeD.Depth = fashape.ThreeD.Depth;
                    }

                    // Contour colour is copied only when the source has a contour; with a source
                    // width of 0 the target's contour width is set to 0 and its contour colour is
                    // left as it was.
                    if (fashape.ThreeD.ContourWidth == 0)
                    {
                        sr[i].ThreeD.ContourWidth = 0;
                    }
                    else
                    {
                        sr[i].ThreeD.ContourWidth = fashape.ThreeD.ContourWidth;
                        sr[i].ThreeD.ContourColor.RGB = fashape.ThreeD.ContourColor.RGB;
                    }

                    if (fashape.ThreeD.Depth == 0)
                    {
                        sr[i].ThreeD.Depth = 0;
                    }
                    else
                    {
                        sr[i].ThreeD.Depth = fashape.ThreeD.Depth;
                    }
                }
            }
        }

        /// <summary>
        /// Copies only the camera, field of view, the X, Y and Z rotations and the Z position from
        /// the first selected shape onto the rest. Bevel, material, lighting and colours of the
        /// targets are left as they are.
        /// </summary>
        public void Button55_Click(object sender, RibbonControlEventArgs e)//3D旋转格式刷
        {
            var selection = app.ActiveWindow.Selection;
            // Same guard as the full 3D brush: two or more shapes, the first with 3D visible.
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone || selection.ShapeRange[1].ThreeD.Visible == Office.MsoTriState.msoFalse || selection.ShapeRange.Count <= 1)
            {
                MessageBox.Show("先选中设置了3D旋转的图形，再同时选中要套用的图形");
                return;
            }
            var sr = selection.ShapeRange;
            var fashape = sr[1];//设置3d的母版形状
            int k = sr.Count;
            for (int i = 2; i <= k; i++)
            {
                sr[i].ThreeD.SetPresetCamera(fashape.ThreeD.PresetCamera);
                sr[i].ThreeD.FieldOfView = fashape.ThreeD.FieldOfView;
                sr[i].ThreeD.RotationX = fashape.ThreeD.RotationX;
                sr[i].ThreeD.RotationY = fashape.ThreeD.RotationY;
                sr[i].ThreeD.RotationZ = fashape.ThreeD.RotationZ;
                // A failure to set Z is caught and ignored, so the rotation already copied to that
                // shape stays and the loop moves on to the next shape.
                try
                {
                    sr[i].ThreeD.Z = fashape.ThreeD.Z;
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Copies the first shape's bevel, extrusion colour, material, lighting, depth and contour
        /// onto the other selected shapes and leaves their camera and rotation untouched. Unlike
        /// the full brush, it does not switch ThreeD.Visible on for the targets.
        /// </summary>
        public void Button56_Click(object sender, RibbonControlEventArgs e)//3D格式刷（不含旋转）
        {
            var selection = app.ActiveWindow.Selection;
            // Like the two brushes above, the guard reads the first shape's ThreeD.Visible.
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone || selection.ShapeRange[1].ThreeD.Visible == Office.MsoTriState.msoFalse || selection.ShapeRange.Count <= 1)
            {
                MessageBox.Show("先选中设置了3D格式的图形，再同时选中要套用的图形");
                return;
            }
            var sr = selection.ShapeRange;
            var fashape = sr[1];//设置3d的母版形状
            int k = sr.Count;
            for (int i = 2; i <= k; i++)
            {
                // As in the full brush, a Mixed source material skips all copying for that target
                // and shows one message per target shape.
                if (fashape.ThreeD.PresetMaterial == MsoPresetMaterial.msoPresetMaterialMixed)
                {
                    MessageBox.Show("形状没有三维格式");
                }
                else
                {
                    sr[i].ThreeD.BevelBottomType = fashape.ThreeD.BevelBottomType;
                    sr[i].ThreeD.BevelBottomDepth = fashape.ThreeD.BevelBottomDepth;
                    sr[i].ThreeD.BevelBottomInset = fashape.ThreeD.BevelBottomInset;
                    sr[i].ThreeD.BevelTopType = fashape.ThreeD.BevelTopType;
                    sr[i].ThreeD.BevelTopDepth = fashape.ThreeD.BevelTopDepth;
                    sr[i].ThreeD.BevelTopInset = fashape.ThreeD.BevelTopInset;
                    sr[i].ThreeD.ExtrusionColor.RGB = fashape.ThreeD.ExtrusionColor.RGB;
                    sr[i].ThreeD.ExtrusionColorType = fashape.ThreeD.ExtrusionColorType;
                    sr[i].ThreeD.PresetMaterial = fashape.ThreeD.PresetMaterial;
                    sr[i].ThreeD.PresetLighting = fashape.ThreeD.PresetLighting;
                    sr[i].ThreeD.LightAngle = fashape.ThreeD.LightAngle;
                    if (fashape.ThreeD.Depth == 0)
                    {
                        sr[i].ThreeD.Depth = 0;
                    }
                    else
                    {
                        sr[i].ThreeD.Depth = fashape.ThreeD.Depth;
                    }

                    if (fashape.ThreeD.ContourWidth == 0)
                    {
                        sr[i].ThreeD.ContourWidth = 0;
                    }
                    else
                    {
                        sr[i].ThreeD.ContourWidth = fashape.ThreeD.ContourWidth;
                        sr[i].ThreeD.ContourColor.RGB = fashape.ThreeD.ContourColor.RGB;
                    }

                    if (fashape.ThreeD.Depth == 0)
                    {
                        sr[i].ThreeD.Depth = 0;
                    }
                    else
                    {
                        sr[i].ThreeD.Depth = fashape.ThreeD.Depth;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the ThreeD_Copy window and disables button57 while it is shown; this handler does
        /// not turn the button back on.
        /// </summary>
        public void Button57_Click(object sender, RibbonControlEventArgs e)//打开3D格式同步器
        {
            ThreeD_Copy form = null;
            if (form == null || form.IsDisposed)
            {
                form = new ThreeD_Copy();
                form.Show();
                button57.Enabled = false;
            }

        }

        /// <summary>
        /// Replaces each selected shape, or every shape on each selected slide, with a picture of
        /// it pasted as PNG, falling back to bitmap, and placed on the same centre.
        /// </summary>
        public void SplitButton7_Click(object sender, RibbonControlEventArgs e)//置于顶层要素png
        {
            // Pictures for selected shapes go onto the slide shown in the view; the slides branch
            // pastes onto each slide in the range instead.
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            var selection = app.ActiveWindow.Selection;
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请选中元素或幻灯片，且做好备份！");
                return;
            }
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                var sr = selection.ShapeRange;
                // The shapes are copied into a list because each one is deleted in the loop, which
                // would change the live ShapeRange while it is being read.
                List<PowerPoint.Shape> lsh = new List<PowerPoint.Shape>();
                foreach (PowerPoint.Shape sh in sr)
                {
                    lsh.Add(sh);
                }
                for (int k = 0; k < lsh.Count; k++)
                {
                    var shape = lsh[k];
                    // Each Copy replaces the clipboard contents, and the paste below takes what
                    // this Copy put there.
                    shape.Copy();
                    //pastespecial第一次粘贴无效
                    PowerPoint.Shape copied = null;
                    try
                    {
                        // If pasting as PNG throws, the same clipboard content is pasted as a
                        // bitmap instead; a failure of the bitmap paste is not caught and ends the
                        // handler.
                        copied = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                    }
                    catch
                    {
                        copied = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteBitmap, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                    }
                    // Scales the pasted picture's height to 100% of its original size, about its
                    // middle, before it is positioned.
                    copied.ScaleHeight(1f, Office.MsoTriState.msoTrue, Office.MsoScaleFrom.msoScaleFromMiddle);
                    // Centres the picture on the source shape. For a shape at Left 100 with Width
                    // 200 the centre is 200, so a picture 220 wide gets Left 200 - 110 = 90. Top
                    // is worked out the same way from the heights.
                    copied.Left = shape.Left + shape.Width / 2 - copied.Width / 2;
                    copied.Top = shape.Top + shape.Height / 2 - copied.Height / 2;
                    // The source is deleted only after its position and size have been read for
                    // the centring.
                    shape.Delete();
                    // Select with msoTrue replaces the current selection, so when the loop ends
                    // the picture of the last shape is the one selected.
                    copied.Select(Office.MsoTriState.msoTrue);
                }
            }
            else if (selection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                var ss = selection.SlideRange;
                foreach (PowerPoint.Slide sl in ss)
                {
                    int k = sl.Shapes.Count;
                    // Walks the slide's shapes from the last index down. Each paste appends the
                    // picture after index i, and deleting index i then shifts the picture into
                    // that slot. Lower indices therefore still point at shapes not yet converted,
                    // and no picture is converted again. For 3 shapes: i=3 converts shape 3, then
                    // i=2 and i=1 convert shapes 2 and 1.
                    for (int i = k; i >= 1; i--)
                    {
                        sl.Shapes[i].Copy();
                        //pastespecial第一次粘贴无效
                        PowerPoint.Shape copied = null;
                        try
                        {
                            copied = sl.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                        }
                        catch
                        {
                            copied = sl.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteBitmap, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                        }
                        copied.ScaleHeight(1f, Office.MsoTriState.msoTrue, Office.MsoScaleFrom.msoScaleFromMiddle);
                        // These reads use sl.Shapes[i], which is still the source shape here
                        // because the pasted picture sits after it until the delete below.
                        copied.Left = sl.Shapes[i].Left + sl.Shapes[i].Width / 2 - copied.Width / 2;
                        copied.Top = sl.Shapes[i].Top + sl.Shapes[i].Height / 2 - copied.Height / 2;
                        sl.Shapes[i].Delete();
                    }
                }
                // The message is shown once, after all selected slides are processed.
                MessageBox.Show("已将所选页面中的所有元素转为png图片");
            }
        }

        /// <summary>
        /// Same flow as SplitButton7_Click for both selected shapes and selected slides: PNG paste
        /// with bitmap fallback, centred, source deleted.
        /// </summary>
        public void Button58_Click(object sender, RibbonControlEventArgs e)//置于顶层-粘贴为最上层png
        {
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            var selection = app.ActiveWindow.Selection;
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请选中元素或幻灯片，且做好备份！");
                return;
            }
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // The shapes are listed first, as in SplitButton7_Click, because each one is
                // deleted inside the loop.
                foreach (PowerPoint.Shape sh in selection.ShapeRange.Cast<PowerPoint.Shape>().ToList())
                {
                    // The clipboard is overwritten by this Copy for every shape, so nothing copied
                    // before the click survives the handler.
                    sh.Copy();
                    //pastespecial第一次粘贴无效
                    PowerPoint.Shape copied = null;
                    try
                    {
                        copied = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                    }
                    catch
                    {
                        copied = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteBitmap, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                    }
                    copied.ScaleHeight(1f, Office.MsoTriState.msoTrue, Office.MsoScaleFrom.msoScaleFromMiddle);
                    copied.Left = sh.Left + sh.Width / 2 - copied.Width / 2;
                    copied.Top = sh.Top + sh.Height / 2 - copied.Height / 2;
                    sh.Delete();
                    copied.Select(Office.MsoTriState.msoTrue);
                }
            }
            else if (selection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                var ss = selection.SlideRange;
                foreach (PowerPoint.Slide sl in ss)
                {
                    int k = sl.Shapes.Count;
                    for (int i = k; i >= 1; i--)
                    {
                        sl.Shapes[i].Copy();
                        //pastespecial第一次粘贴无效
                        PowerPoint.Shape copied = null;
                        try
                        {
                            copied = sl.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                        }
                        catch
                        {
                            copied = sl.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteBitmap, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                        }
                        copied.ScaleHeight(1f, Office.MsoTriState.msoTrue, Office.MsoScaleFrom.msoScaleFromMiddle);
                        copied.Left = sl.Shapes[i].Left + sl.Shapes[i].Width / 2 - copied.Width / 2;
                        copied.Top = sl.Shapes[i].Top + sl.Shapes[i].Height / 2 - copied.Height / 2;
                        sl.Shapes[i].Delete();
                    }
                }
                MessageBox.Show("已将所选页面中的所有元素转为png图片");
            }
        }

        /// <summary>
        /// Same flow as Button58_Click, but the paste is made as JPG, still falling back to bitmap
        /// when that throws.
        /// </summary>
        public void Button59_Click(object sender, RibbonControlEventArgs e)//置于顶层-粘贴为最上层jpg（不会保留形状组合的结构，只能叠放一起）
        {
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            var selection = app.ActiveWindow.Selection;
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请选中元素或幻灯片，且做好备份！");
                return;
            }
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // The shapes are listed with ToList before the loop for the same reason as in
                // Button58_Click.
                foreach (PowerPoint.Shape sh in selection.ShapeRange.Cast<PowerPoint.Shape>().ToList())
                {
                    sh.Copy();
                    //pastespecial第一次粘贴无效
                    PowerPoint.Shape copied = null;
                    try
                    {
                        copied = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteJPG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                    }
                    catch
                    {
                        copied = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteBitmap, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                    }
                    copied.ScaleHeight(1f, Office.MsoTriState.msoTrue, Office.MsoScaleFrom.msoScaleFromMiddle);
                    copied.Left = sh.Left + sh.Width / 2 - copied.Width / 2;
                    copied.Top = sh.Top + sh.Height / 2 - copied.Height / 2;
                    sh.Delete();
                    copied.Select(Office.MsoTriState.msoTrue);
                }
            }
            else if (selection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                var ss = selection.SlideRange;
                foreach (PowerPoint.Slide sl in ss)
                {
                    int k = sl.Shapes.Count;
                    for (int i = k; i >= 1; i--)
                    {
                        sl.Shapes[i].Copy();
                        //pastespecial第一次粘贴无效
                        PowerPoint.Shape copied = null;
                        try
                        {
                            copied = sl.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteJPG, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                        }
                        catch
                        {
                            copied = sl.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPasteBitmap, Office.MsoTriState.msoFalse, "", 0, "", Office.MsoTriState.msoFalse)[1];
                        }
                        copied.ScaleHeight(1f, Office.MsoTriState.msoTrue, Office.MsoScaleFrom.msoScaleFromMiddle);
                        copied.Left = sl.Shapes[i].Left + sl.Shapes[i].Width / 2 - copied.Width / 2;
                        copied.Top = sl.Shapes[i].Top + sl.Shapes[i].Height / 2 - copied.Height / 2;
                        if (selection.HasChildShapeRange == false)
                        {
                            sl.Shapes[i].Delete();
                        }

                    }
                }
                MessageBox.Show("已将所选页面中的所有元素转为jpg图片");
            }
        }

        /// <summary>
        /// Opens the GIFTools window and disables button60 while it is shown.
        /// </summary>
        public void Button60_Click(object sender, RibbonControlEventArgs e)//转媒体文件（png,jpg,flv,mp3）
        {
            GIFTools form = null;
            if (form == null || form.IsDisposed)
            {
                form = new GIFTools();
                form.Show();
                button60.Enabled = false;
            }
        }

        /// <summary>
        /// The folder that export folders are made in: the presentation's own, or Documents when
        /// the presentation was never saved and so has no folder.
        /// </summary>
        string ExportFolder
        {
            get { return app.ActivePresentation.Path == "" ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : app.ActivePresentation.Path; }
        }

        /// <summary>
        /// Exports selected shapes as PNG files into a folder named after the presentation and then
        /// opens that folder in Explorer. With slides selected, it exports only the pictures on
        /// them, or every shape when Ctrl is held.
        /// </summary>
        public void Button61_Click(object sender, RibbonControlEventArgs e)//形状导出png
        {
            var selection = app.ActiveWindow.Selection;
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("可选中形状和图片元素导出为PNG；选中多页幻灯片，只导出其中的图片元素");
                return;
            }
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)//选中形状
            {
                var sr = selection.ShapeRange;
                string pptname = app.ActivePresentation.Name;
                // The ".pptx" suffix is removed before ".ppt", so "deck.pptx" becomes "deck". In
                // the other order it would become "deckx".
                if (pptname.Contains(".pptx"))
                {
                    pptname = pptname.Replace(".pptx", "");
                }
                if (pptname.Contains(".ppt"))
                {
                    pptname = pptname.Replace(".ppt", "");
                }
                // All exports go into a folder named after the presentation, next to the
                // presentation file, or in Documents when it was never saved. The folder is
                // created on first use and reused afterwards.
                string foldername = ExportFolder + Path.DirectorySeparatorChar + pptname + " 的元素" + Path.DirectorySeparatorChar;
                if (Directory.Exists(foldername) == false)
                {
                    Directory.CreateDirectory(foldername);
                }
                int m = sr.Count;
                for (int i = 1; i <= m; i++)
                {
                    var shape = sr[i];
                    DirectoryInfo folderinfo = new DirectoryInfo(foldername);
                    // The file number is the count of files already in the folder plus one. It is
                    // recounted for every shape, so numbering carries on past earlier exports. For
                    // example, 3 existing files make the next file name_4.png; if that name is
                    // taken, the next free number is used.
                    var length = folderinfo.GetFiles().Length + (i - i + 1);
                    while (File.Exists(foldername + pptname + "_" + length + ".png")) length++;
                    string filename = pptname + "_" + length;
                    // The file name is built from the number found above, so each shape in the
                    // loop gets its own file.
                    shape.Export(foldername + filename + ".png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                }
                // Explorer is opened on the folder once, after all shapes are written.
                Process.Start("Explorer.exe", foldername);//打开文件夹
            }
            else if (selection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)  //选中slide
            {
                string pptname = app.ActivePresentation.Name;
                if (pptname.Contains(".pptx"))
                {
                    pptname = pptname.Replace(".pptx", "");
                }
                if (pptname.Contains(".ppt"))
                {
                    pptname = pptname.Replace(".ppt", "");
                }
                string foldername = ExportFolder + Path.DirectorySeparatorChar + pptname + " 的元素" + Path.DirectorySeparatorChar;
                if (Directory.Exists(foldername) == false)
                {
                    Directory.CreateDirectory(foldername);
                }
                // Holding Ctrl while clicking exports every shape on the selected slides; without
                // it only shapes whose type is msoPicture are exported.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    foreach (PowerPoint.Slide sl in selection.SlideRange)
                    {
                        for (var i = 1; i <= sl.Shapes.Count; i++)
                        {
                            var shape = sl.Shapes[i];
                            try//补svg形状的老错误
                            {
                                DirectoryInfo folderinfo = new DirectoryInfo(foldername);
                                // Numbering works as in the shapes branch, so files from every
                                // selected slide share one running sequence in the folder.
                                var length = folderinfo.GetFiles().Length + (i - i + 1);
                                while (File.Exists(foldername + pptname + "_" + length + ".png")) length++;
                                string filename = pptname + "_" + length;
                                shape.Export(foldername + filename + ".png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                            }
                            catch
                            {

                            }
                        }
                    }
                }
                else
                {
                    foreach (PowerPoint.Slide sl in selection.SlideRange)
                    {
                        for (var i = 1; i <= sl.Shapes.Count; i++)
                        {
                            var shape = sl.Shapes[i];
                            // Only shapes whose own type is picture pass; shapes merely filled
                            // with an image, and pictures inside groups, are not exported in this
                            // branch.
                            if (shape.Type == Office.MsoShapeType.msoPicture)
                            {
                                DirectoryInfo folderinfo = new DirectoryInfo(foldername);
                                var length = folderinfo.GetFiles().Length + (i - i + 1);
                                while (File.Exists(foldername + pptname + "_" + length + ".png")) length++;
                                string filename = pptname + "_" + length;
                                shape.Export(foldername + filename + ".png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                            }
                        }
                    }
                }
                Process.Start("Explorer.exe", foldername);//打开文件夹
            }
        }

        /// <summary>
        /// Applies a fixed style to each selected shape, or to the picked shapes inside a group.
        /// The style is a two-stop diagonal gradient fill, a 2.25 pt visible outline and an outer
        /// shadow offset 4.2 pt right and down.
        /// </summary>
        public void Button62_Click(object sender, RibbonControlEventArgs e)//渐变矢量形状
        {
            var selection = app.ActiveWindow.Selection;
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone || selection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                MessageBox.Show("请选中一个矢量形状");
                return;
            }
            PowerPoint.ShapeRange tt = selection.ShapeRange;
            if (selection.HasChildShapeRange)
            {
                tt = selection.ChildShapeRange;
            }
            int x = tt.Count;
            for (int i = 1; i <= x; i++)
            {
                var shape = tt[i];
                // Starts a one-colour diagonal gradient and adds a stop at 0.8. The colours and
                // positions set after it are written over what these two calls produce, leaving
                // stop 1 at 0.2 and stop 2 at 0.8.
                shape.Fill.OneColorGradient(MsoGradientStyle.msoGradientDiagonalUp, 1, 1);
                shape.Fill.GradientStops.Insert2(16777215, 0.8f, 0f, 1, 1);
                shape.Fill.GradientStops[1].Color.RGB = 12566463;
                shape.Fill.GradientStops[2].Color.RGB = 16777215;
                shape.Fill.GradientStops[1].Position = 0.2f;
                shape.Fill.GradientStops[2].Position = 0.8f;
                // The outline is switched on explicitly so that shapes which had no line also get
                // the 2.25 pt border.
                shape.Line.Visible = MsoTriState.msoTrue;
                shape.Line.ForeColor.RGB = 15921906;
                shape.Line.Weight = 2.25f;
                // The shadow is colour 0 at 77% transparency with blur 7; OffsetX and OffsetY are
                // equal, so it falls diagonally.
                shape.Shadow.Style = MsoShadowStyle.msoShadowStyleOuterShadow;
                shape.Shadow.ForeColor.RGB = 0;
                shape.Shadow.Transparency = 0.77f;
                shape.Shadow.Blur = 7;
                shape.Shadow.OffsetX = 4.2f;
                shape.Shadow.OffsetY = 4.2f;
                // This sets the font colour of the shape's text as well. It is applied to every
                // shape in the loop that can hold text.
                if (shape.HasTextFrame == MsoTriState.msoTrue) shape.TextFrame.TextRange.Font.Color.RGB = 0;
            }
        }

        //注意，如果在整个图像上应用了射灯式的渐变阴影效果，那么柔化边缘效果是看不出来的
        //软化边缘特效应用于图片边缘可能效果最好，对于形状应用的话，内部的线条等其他细节可能表现不佳，只是让形状完全模糊了
        public void Button63_Click(object sender, RibbonControlEventArgs e)//图片加柔化边缘
        {
            // Puts a blur picture effect with strength 10 on each selected picture or
            // picture-filled shape, and counts the shapes it skips.
            var selection = app.ActiveWindow.Selection;
            // Selecting nothing or selecting slides ends the handler with a message. A selection
            // inside a group still uses the top-level ShapeRange here.
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionNone || selection.Type == PowerPoint.PpSelectionType.ppSelectionSlides)
            {
                MessageBox.Show("请先选中一张图片");
                return;
            }
            PowerPoint.Slide slide = app.ActiveWindow.View.Slide;
            PowerPoint.ShapeRange tt = selection.ShapeRange;//应用多个形状
            int x = tt.Count;
            int notPictureCount = 0;
            for (int i = 1; i <= x; i++)
            {
                var shape = tt[i];
                // A shape counts as a picture either by its type or by having a picture fill, so a
                // rectangle filled with an image also gets the effect.
                if (shape.Type == Office.MsoShapeType.msoPicture || shape.Fill.Type == MsoFillType.msoFillPicture)
                {
                    if (shape.Fill.PictureEffects.Count != 0)
                    {
                        // edgevision stays -1 unless a blur effect already exists. Each existing
                        // blur has its first parameter set to 10 and no new one is added; only
                        // when none is found is a blur inserted.
                        int edgevision = -1;
                        for (int k = 1; k <= shape.Fill.PictureEffects.Count; k++)
                        {
                            if (shape.Fill.PictureEffects[k].Type == MsoPictureEffectType.msoEffectBlur)
                            {
                                shape.Fill.PictureEffects[k].EffectParameters[1].Value = 10f;
                                edgevision = 1;
                            }
                        }
                        if (edgevision == -1)
                        {
                            shape.Fill.PictureEffects.Insert(MsoPictureEffectType.msoEffectBlur, 0).EffectParameters[1].Value = 10f;
                        }
                    }
                    else
                    {
                        // With no picture effects at all, a blur is inserted the same way as when
                        // no blur was found.
                        shape.Fill.PictureEffects.Insert(MsoPictureEffectType.msoEffectBlur, 0).EffectParameters[1].Value = 10f;
                    }
                }
                else
                {
                    notPictureCount += 1;
                }
            }
            // One message reports how many shapes were skipped: selecting two pictures and one
            // text box shows 有1个形状不是图片.
            if (notPictureCount != 0)
            {
                MessageBox.Show("有" + notPictureCount + "个形状不是图片");
            }
        }


        /// <summary>
        /// Opens the OK_Command window and disables button66, reached through
        /// Globals.Ribbons.Ribbon1, while it is shown.
        /// </summary>
        public void Button66_Click(object sender, RibbonControlEventArgs e)//易地备份命令
        {
            OK_Command form = null;
            if (form == null || form.IsDisposed)
            {
                form = new OK_Command();
                form.Show();
                Globals.Ribbons.Ribbon1.button66.Enabled = false;
            }
        }

        /// <summary>
        /// Replaces each selected shape, or the picked shapes inside a group, with a borderless
        /// rectangle whose fill is a PNG export of the old shape. It then deletes the old shape and
        /// leaves the new rectangles selected.
        /// </summary>
        public void Button68_Click(object sender, RibbonControlEventArgs e)
        {
            //兼容最新版ooxml格式图片处理
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionNone)
            {
                MessageBox.Show("请先选中一个元素");
                return;
            }
            else
            {
                // The new rectangles are added to the slide shown in the view.
                Slide slide = app.ActiveWindow.View.Slide;
                ShapeRange shapeRange = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shapeRange = sel.ChildShapeRange;
                }
                //把子元素添加到一个集合中，因为操作中形状位置会发生变化
                List<Shape> shapesToProcess = new List<Shape>();
                foreach (Shape shape in shapeRange)
                {
                    shapesToProcess.Add(shape);
                }

                // 开始遍历转换
                sel.Unselect(); // 先反选，否则会报错
                // The temporary file sits in the temporary folder. It is overwritten and deleted
                // for every shape.
                string shapeToPicPath = System.IO.Path.GetTempPath() + "xshape.png";
                // The count comes from the list, which the deletes below do not change.
                int shapesCount = shapesToProcess.Count;
                for (int i = 0; i < shapesCount; i++)
                {
                    Shape oldShape = shapesToProcess[i]; // 旧形状
                    // The PNG is written before the old shape is removed. The rectangle's
                    // UserPicture reads the file back from the temporary path before the file is
                    // deleted.
                    oldShape.Export(shapeToPicPath, PpShapeFormat.ppShapeFormatPNG);//导出为图片
                    // With no rotation, the rectangle takes the old shape's Left, Top, Width and
                    // Height unchanged.
                    if (oldShape.Rotation == 0)
                    {
                        Shape newShape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, oldShape.Left, oldShape.Top, oldShape.Width, oldShape.Height);
                        newShape.Fill.Visible = MsoTriState.msoTrue;
                        newShape.Fill.UserPicture(shapeToPicPath);
                        newShape.Line.Visible = MsoTriState.msoFalse;
                        File.Delete(shapeToPicPath);//删除原图片
                        oldShape.Delete();
                        // Select with msoFalse adds to the selection, so after the loop every new
                        // rectangle is selected.
                        newShape.Select(MsoTriState.msoFalse);
                    }
                    else
                    {
                        // For a rotated shape the size comes from a PNG paste of the shape rather
                        // than from its Width and Height. The rectangle is sized to that pasted
                        // picture and centred on the old shape's centre, and the measuring picture
                        // is deleted. With Left 100 and Width 200 the centre is 200, so a picture
                        // 260 wide gives the rectangle Left 70.
                        oldShape.Copy();
                        Shape tmpShape = slide.Shapes.PasteSpecial(PpPasteDataType.ppPastePNG)[1];
                        tmpShape.ScaleHeight(1, MsoTriState.msoFalse, MsoScaleFrom.msoScaleFromTopLeft);
                        Shape newShape = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, oldShape.Left + oldShape.Width / 2 - tmpShape.Width / 2, oldShape.Top + oldShape.Height / 2 - tmpShape.Height / 2, tmpShape.Width, tmpShape.Height);
                        newShape.Fill.Visible = MsoTriState.msoTrue;
                        newShape.Fill.UserPicture(shapeToPicPath);
                        newShape.Line.Visible = MsoTriState.msoFalse;
                        File.Delete(shapeToPicPath);//删除原图片
                        tmpShape.Delete();
                        oldShape.Delete();
                        newShape.Select(MsoTriState.msoFalse);
                    }
                }
            }
        }
        /// <summary>
        /// Draws a vertical and a horizontal guide line at 0.382 of the width and of the height. It
        /// draws them across the current slide when nothing is selected, across each selected
        /// shape's box when shapes are selected, or across every selected slide.
        /// </summary>
        public void Button70_Click(object sender, RibbonControlEventArgs e)
        {
            Slide slide = app.ActiveWindow.View.Slide;
            Selection sel = app.ActiveWindow.Selection;
            if (sel.Type == PpSelectionType.ppSelectionNone)
            {
                //横向和纵向坐标必须随机应变，不能绝对。横向，一半的百分比保证对角线分割,设置页的宽高是磅。另外，考虑0.382，几乎等同于一半的百分比
                float pw = app.ActivePresentation.PageSetup.SlideWidth;
                float ph = app.ActivePresentation.PageSetup.SlideHeight;
                // For a 960 by 540 slide the vertical line runs top to bottom at x = 366.72 and
                // the horizontal line runs edge to edge at y = 206.28.
                Shape shapeH = slide.Shapes.AddLine(pw * 0.382F, 0, pw * 0.382F, ph);
                Shape shapeS = slide.Shapes.AddLine(0, ph * 0.382F, pw, ph * 0.382F);
                shapeH.Visible = MsoTriState.msoTrue;
                shapeS.Visible = MsoTriState.msoTrue;
                // Both lines get the same name, built from the index of the slide shown in the
                // view.
                shapeH.Name = "OK_line_Slide_" + slide.SlideIndex;
                shapeS.Name = "OK_line_Slide_" + slide.SlideIndex;
                // The background colour is compared as one packed RGB number. White, 16777215, is
                // above 13158655 and gets black lines, while a black background, 0, gets white
                // lines.
                if (slide.Background.Fill.ForeColor.RGB > 13158655)//白底黑色线条，大于200就不是白色，所以不完全等于255
                {
                    shapeH.Line.ForeColor.RGB = 0; //黑色
                    shapeS.Line.ForeColor.RGB = 0;

                }
                else//否则白色
                {
                    shapeH.Line.ForeColor.RGB = 16777215;
                    shapeS.Line.ForeColor.RGB = 16777215;
                }
                shapeH.Line.DashStyle = MsoLineDashStyle.msoLineSolid;
                shapeS.Line.DashStyle = MsoLineDashStyle.msoLineSolid;
            }
            else if (sel.Type == PpSelectionType.ppSelectionShapes)
            {
                ShapeRange shapeRange = sel.ShapeRange;
                if (sel.HasChildShapeRange)
                {
                    shapeRange = sel.ChildShapeRange;
                }
                // Each shape gets its own pair of lines; they are added to the slide shown in the
                // view.
                foreach (Shape shape in shapeRange)
                {
                    float w = shape.Width;
                    float h = shape.Height;
                    float y = shape.Top;
                    float x = shape.Left;
                    // For a shape at Left 100, Top 50, Width 200, Height 100, the vertical line
                    // sits at x = 176.4 from y 50 to 150. The horizontal line sits at y = 88.2
                    // from x 100 to 300.
                    Shape shapeH = slide.Shapes.AddLine(x + w * 0.382F, y, x + w * 0.382F, y + h);
                    Shape shapeS = slide.Shapes.AddLine(x, y + h * 0.382F, x + w, y + h * 0.382F);
                    shapeH.Visible = MsoTriState.msoTrue;
                    shapeS.Visible = MsoTriState.msoTrue;
                    // Both lines of one shape share a name derived from that shape's name.
                    shapeH.Name = "OK_line_" + shape.Name;
                    shapeS.Name = "OK_line_" + shape.Name;
                    // For a line shape the guide colour comes from the slide background, as with
                    // no selection; other shapes use their own fill colour below.
                    if (shape.Type == MsoShapeType.msoLine)
                    {
                        if (slide.Background.Fill.ForeColor.RGB > 13158655)//白底黑色线条，大于200就不是白色，所以不完全等于255
                        {
                            shapeH.Line.ForeColor.RGB = 0; //黑色
                            shapeS.Line.ForeColor.RGB = 0;

                        }
                        else//否则白色
                        {
                            shapeH.Line.ForeColor.RGB = 16777215;
                            shapeS.Line.ForeColor.RGB = 16777215;
                        }
                    }
                    // 通过获取RGB颜色后取反颜色给线条颜色赋值
                    else
                    {
                        // The packed colour holds red in the low byte, then green, then blue. For
                        // 65280: r = 65280 % 256 = 0, g = 65280 / 256 % 256 = 255, and b = 0.
                        int color = shape.Fill.ForeColor.RGB;
                        int r = color % 0x100;
                        int g = color / 0x100 % 0x100;
                        int b = color / 0x100 / 0x100 % 0x100;
                        // The value returned by pb.Rgb2Hsl is unpacked byte by byte in the same
                        // layout into hue, s and l.
                        int hsl = pb.Rgb2Hsl(r, g, b);
                        int hue = hsl % 0x100;
                        int s = (hsl / 0x100) % 0x100;
                        int l = (hsl / 0x100 / 0x100) % 0x100;
                        int lineLightness;
                        // Only the third value changes. A fill with l above 200 gets lines built
                        // with 0 there; any other fill gets 255. hue and s are passed on to
                        // pb.Hsl2Rgb unchanged.
                        if (l > 200)
                        {
                            lineLightness = 0;
                        }
                        else
                        {
                            lineLightness = 255;
                        }
                        int color2 = pb.Hsl2Rgb(hue, s, lineLightness);
                        shapeH.Line.ForeColor.RGB = color2;
                        shapeS.Line.ForeColor.RGB = color2;

                    }
                    shapeH.Line.DashStyle = MsoLineDashStyle.msoLineSolid;
                    shapeS.Line.DashStyle = MsoLineDashStyle.msoLineSolid;
                }
            }
            else if (sel.Type == PpSelectionType.ppSelectionSlides)
            {
                // Each selected slide gets its own pair of lines at the same positions, coloured
                // by that slide's own background.
                foreach (Slide slideAssign in sel.SlideRange)
                {
                    //横向和纵向坐标必须随机应变，不能绝对。横向，一半的百分比保证对角线分割,设置页的宽高是磅。另外，考虑0.382，几乎等同于一半的百分比
                    float pw = app.ActivePresentation.PageSetup.SlideWidth;
                    float ph = app.ActivePresentation.PageSetup.SlideHeight;
                    Shape shapeH = slideAssign.Shapes.AddLine(pw * 0.382F, 0, pw * 0.382F, ph);
                    Shape shapeS = slideAssign.Shapes.AddLine(0, ph * 0.382F, pw, ph * 0.382F);
                    shapeH.Visible = MsoTriState.msoTrue;
                    shapeS.Visible = MsoTriState.msoTrue;
                    shapeH.Name = "OK_line_Slide_" + slide.SlideIndex;
                    shapeS.Name = "OK_line_Slide_" + slide.SlideIndex;
                    if (slideAssign.Background.Fill.ForeColor.RGB > 13158655)//白底黑色线条，大于200就不是白色，所以不完全等于255
                    {
                        shapeH.Line.ForeColor.RGB = 0; //黑色
                        shapeS.Line.ForeColor.RGB = 0;

                    }
                    else//否则白色
                    {
                        shapeH.Line.ForeColor.RGB = 16777215;
                        shapeS.Line.ForeColor.RGB = 16777215;
                    }
                    shapeH.Line.DashStyle = MsoLineDashStyle.msoLineSolid;
                    shapeS.Line.DashStyle = MsoLineDashStyle.msoLineSolid;
                }
            }
        }
    }
}
