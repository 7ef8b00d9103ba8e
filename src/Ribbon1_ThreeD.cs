/*
 * Turns each selected shape into a three-panel folded picture placed beside it. A PNG copy is cut
 * into left, middle and right thirds, and each third is grouped with an invisible, wider frame
 * rectangle. The groups get perspective 3D rotation, with the side panels tilted one way and the
 * middle the other. The selected shapes are temporarily renamed with unique suffixes so they can
 * be found by name while new shapes are pasted and added, and their names are restored at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Speech.Synthesis;

namespace OneKeyTools10
{
    public partial class Ribbon1 : global::Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        public void Button69_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.PowerPoint.Selection selection = Globals.ThisAddIn.Application.ActiveWindow.Selection;
            // Only an empty selection is turned away; otherwise ShapeRange supplies the shapes to
            // process.
            if (selection.Type == Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionNone)
                MessageBox.Show("请选中一张图片");
            else
            {
                Microsoft.Office.Interop.PowerPoint.ShapeRange shile = selection.ShapeRange;
                Microsoft.Office.Interop.PowerPoint.Slide currentpage = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
                int number = shile.Count;
                List<string> yname = new List<string>();
                List<string> aimname = new List<string>();
                // Each selected shape gets "_" plus its 1-based position appended, so "Picture 3"
                // first in the selection becomes "Picture 3_1". yname keeps the original names in
                // the same order for the restore loop.
                for (int i = 1; i <= shile.Count; i++)
                {
                    yname.Add(shile[i].Name);
                    shile[i].Name = shile[i].Name + "_" + i;
                    aimname.Add(shile[i].Name);

                }
                for (int i = 1; i <= number; i++)
                {
                    // Shapes are fetched by their temporary name rather than through shile, so the
                    // lookup still works after pasting and adding shapes has changed the slide.
                    var yupian = currentpage.Shapes[(aimname[i - 1])];
                    yupian.Copy();
                    // Pasting as PNG turns the source into a picture, so PictureFormat cropping
                    // applies whatever kind of shape was selected.
                    var target = currentpage.Shapes.PasteSpecial(Microsoft.Office.Interop.PowerPoint.PpPasteDataType.ppPastePNG)[1];
                    var quebian1 = target.Duplicate()[1];
                    var quebian2 = target.Duplicate()[1];
                    var quebian3 = target.Duplicate()[1];
                    // Crop amounts are in points of the pasted width. For a 300-point picture,
                    // strip 1 loses 200 on the right and keeps the left 100, strip 2 loses 100 on
                    // each side, and strip 3 keeps the right 100.
                    quebian1.PictureFormat.CropRight = target.Width * 2 / 3;
                    quebian2.PictureFormat.CropLeft = target.Width / 3;
                    quebian2.PictureFormat.CropRight = target.Width / 3;
                    quebian3.PictureFormat.CropLeft = target.Width * 2 / 3;
                    // Each frame is 5/6 of the full width, 250 points for a 300-point picture,
                    // with its strip's height; grouped with the strip, it sets the group's bounds.
                    var quebian1fang = currentpage.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0, 0, target.Width * 5 / 6, quebian1.Height);
                    var quebian2fang = currentpage.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0, 0, target.Width * 5 / 6, quebian2.Height);
                    var quebian3fang = currentpage.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle, 0, 0, target.Width * 5 / 6, quebian3.Height);
                    // The suffixes keep the three strips' names apart, because Shapes.Range below
                    // picks each pair by name.
                    quebian1.Name = quebian1.Name + "_1";
                    quebian2.Name = quebian2.Name + "_2";
                    quebian3.Name = quebian3.Name + "_3";
                    string[] names1 = new string[] { quebian1.Name, quebian1fang.Name };
                    // Bringing the strip to the front keeps it above its frame, which was added
                    // after it.
                    quebian1.ZOrder(Office.MsoZOrderCmd.msoBringToFront);
                    quebian1fang.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    quebian1fang.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    // msoFalse aligns the pair to each other rather than to the slide. Strip 1
                    // goes to the pair's left edge here, strip 2 is centred and strip 3 goes to
                    // the right edge below, all centred vertically.
                    currentpage.Shapes.Range(names1).Align(Office.MsoAlignCmd.msoAlignLefts, Microsoft.Office.Core.MsoTriState.msoFalse);
                    currentpage.Shapes.Range(names1).Align(Office.MsoAlignCmd.msoAlignMiddles, Microsoft.Office.Core.MsoTriState.msoFalse);
                    var shape1 = currentpage.Shapes.Range(names1).Group();
                    string[] names2 = new string[] { quebian2.Name, quebian2fang.Name };
                    quebian2.ZOrder(Office.MsoZOrderCmd.msoBringToFront);
                    quebian2fang.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    quebian2fang.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    currentpage.Shapes.Range(names2).Align(Office.MsoAlignCmd.msoAlignCenters, Microsoft.Office.Core.MsoTriState.msoFalse);
                    currentpage.Shapes.Range(names2).Align(Office.MsoAlignCmd.msoAlignMiddles, Microsoft.Office.Core.MsoTriState.msoFalse);
                    var shape2 = currentpage.Shapes.Range(names2).Group();
                    string[] names3 = new string[] { quebian3.Name, quebian3fang.Name };
                    quebian3.ZOrder(Office.MsoZOrderCmd.msoBringToFront);
                    quebian3fang.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    quebian3fang.Line.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    currentpage.Shapes.Range(names3).Align(Office.MsoAlignCmd.msoAlignRights, Microsoft.Office.Core.MsoTriState.msoFalse);
                    currentpage.Shapes.Range(names3).Align(Office.MsoAlignCmd.msoAlignMiddles, Microsoft.Office.Core.MsoTriState.msoFalse);
                    var shape3 = currentpage.Shapes.Range(names3).Group();
                    // The left and right groups use RotationX 30 and the middle group 330, which
                    // is -30, so neighbouring panels tilt in opposite directions like a fold.
                    shape1.ThreeD.Visible = Office.MsoTriState.msoTrue;
                    shape1.ThreeD.SetPresetCamera(Office.MsoPresetCamera.msoCameraPerspectiveFront);
                    shape1.ThreeD.RotationX = 30;
                    shape1.ThreeD.RotationY = 0;
                    shape1.ThreeD.RotationZ = 0;
                    shape1.ThreeD.FieldOfView = 45; ;
                    // Z moves the left group back and the right group forward by half the strip
                    // width times √3/2. For a 100-point strip that is 50 * 0.866 ≈ 43.3 points.
                    shape1.ThreeD.Z = -quebian1.Width / 2 * (float)Math.Sqrt(3) / 2;
                    shape2.ThreeD.Visible = Office.MsoTriState.msoTrue;
                    shape2.ThreeD.SetPresetCamera(Office.MsoPresetCamera.msoCameraPerspectiveFront);
                    shape2.ThreeD.RotationX = 330;
                    shape2.ThreeD.RotationY = 0;
                    shape2.ThreeD.RotationZ = 0;
                    shape2.ThreeD.FieldOfView = 45; ;
                    shape2.ThreeD.Z = 0;
                    shape3.ThreeD.Visible = Office.MsoTriState.msoTrue;
                    shape3.ThreeD.SetPresetCamera(Office.MsoPresetCamera.msoCameraPerspectiveFront);
                    shape3.ThreeD.RotationX = 30;
                    shape3.ThreeD.RotationY = 0;
                    shape3.ThreeD.RotationZ = 0;
                    shape3.ThreeD.FieldOfView = 45; ;
                    shape3.ThreeD.Z = quebian3.Width / 2 * (float)Math.Sqrt(3) / 2;

                    // target's left edge is set half its width to the right of the source's
                    // centre. With both 300 wide and the source at Left 100, that is 100 + 150 +
                    // 150 = 400, the source's right edge, and target is centred vertically on the
                    // source.
                    target.Left = yupian.Left + yupian.Width / 2 + target.Width / 2;
                    target.Top = yupian.Top + yupian.Height / 2 - target.Height / 2;
                    // All three groups share target's top-left corner; their different layouts
                    // come from where each strip sits inside its frame.
                    shape1.Left = target.Left;
                    shape1.Top = target.Top;
                    shape2.Left = target.Left;
                    shape2.Top = target.Top;
                    shape3.Left = target.Left;
                    shape3.Top = target.Top;
                    // target was used only to make the duplicates and as a position reference, so
                    // it is removed.
                    target.Delete();
                }

                // The original names are restored only after every shape is processed, because the
                // per-shape loop looks shapes up by their temporary names.
                for (int i = 0; i < yname.Count(); i++)
                {
                    currentpage.Shapes[aimname[i]].Name = yname[i];
                }
            }
        }
    }
}
