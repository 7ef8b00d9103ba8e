/*
 * Copies chosen groups of 3D settings from the first selected shape onto each of the other
 * selected shapes. Seven check boxes pick the groups, and all of them start ticked. Copy checks
 * the selection first. Then, for each later shape, it turns the 3D effect on and copies the ticked
 * groups' properties one at a time from the same source format.
 */
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// The 3D format synchroniser: copies the parts of the first selected shape's 3D format that
    /// are ticked here to the other selected shapes, as the 3D format brushes do.
    /// </summary>
    public class ThreeD_Copy : ToolWindow
    {
        readonly CheckBox bevel, depth, contour, material, lighting, rotation, height;

        public ThreeD_Copy() : base("3D格式同步器", Globals.Ribbons.Ribbon1.button57)
        {
            bevel = Part("棱台");
            depth = Part("深度");
            contour = Part("轮廓");
            material = Part("材料");
            lighting = Part("光源");
            rotation = Part("三维旋转");
            height = Part("距地面高度");
            AddButton("同步", Copy, "把第一个形状的三维格式同步到其他所选形状");
        }

        CheckBox Part(string text)
        {
            // Each option is a 22-high row with its box ticked, so by default everything is
            // copied.
            return AddRow(new CheckBox { Text = text, Checked = true }, 22);
        }

        void Copy()
        {
            var sel = app.ActiveWindow.Selection;
            // At least two shapes must be selected, and the first must not have its 3D effect off.
            // A mixed Visible value passes this check.
            if (sel.Type != PpSelectionType.ppSelectionShapes || sel.ShapeRange.Count <= 1 || sel.ShapeRange[1].ThreeD.Visible == MsoTriState.msoFalse)
            {
                MessageBox.Show("选中的第一个图形需设置三维效果，其他形状复制该效果");
                return;
            }
            // The shape that comes first in the selection's ShapeRange is the source, and shapes 2
            // to Count are the targets.
            var from = sel.ShapeRange[1].ThreeD;
            for (int i = 2; i <= sel.ShapeRange.Count; i++)
            {
                var to = sel.ShapeRange[i].ThreeD;
                // The effect is turned on for every target, even when no group is ticked.
                to.Visible = MsoTriState.msoTrue;
                if (rotation.Checked)
                {
                    // The camera preset is copied before the angles, so the angles copied next are
                    // the ones the target keeps.
                    to.SetPresetCamera(from.PresetCamera);
                    to.FieldOfView = from.FieldOfView;
                    to.RotationX = from.RotationX;
                    to.RotationY = from.RotationY;
                    to.RotationZ = from.RotationZ;
                }
                if (bevel.Checked)
                {
                    to.BevelTopType = from.BevelTopType;
                    to.BevelTopDepth = from.BevelTopDepth;
                    to.BevelTopInset = from.BevelTopInset;
                    to.BevelBottomType = from.BevelBottomType;
                    to.BevelBottomDepth = from.BevelBottomDepth;
                    to.BevelBottomInset = from.BevelBottomInset;
                }
                if (depth.Checked)
                {
                    to.Depth = from.Depth;
                    to.ExtrusionColor.RGB = from.ExtrusionColor.RGB;
                    // The colour type is set after the colour, so the source's type is the one
                    // that stays.
                    to.ExtrusionColorType = from.ExtrusionColorType;
                }
                if (contour.Checked)
                {
                    to.ContourWidth = from.ContourWidth;
                    to.ContourColor.RGB = from.ContourColor.RGB;
                }
                if (material.Checked) to.PresetMaterial = from.PresetMaterial;
                if (lighting.Checked)
                {
                    to.PresetLighting = from.PresetLighting;
                    to.LightAngle = from.LightAngle;
                }
                // Z is the height above the ground.
                if (height.Checked) to.Z = from.Z;
            }
        }
    }
}
