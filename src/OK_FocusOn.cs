using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// The focus window: covers the slide with a dark, half-transparent mask and brings the
    /// selected shapes in front of it, so that they stand out; the mask is removed again on
    /// request.
    /// </summary>
    public class OK_FocusOn : ToolWindow
    {
        const string MaskName = "OK_FocusOn";

        public OK_FocusOn() : base("聚焦", Globals.Ribbons.Ribbon1.button128)
        {
            AddButton("聚焦所选形状", FocusOn, "用半透明黑色遮罩盖住页面，只留所选形状在上面");
            AddButton("取消聚焦", Unfocus, accent: false);
        }

        void FocusOn()
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请先选中要聚焦的形状");
                return;
            }
            var shapes = sel.ShapeRange.Cast<Shape>().OrderBy(s => s.ZOrderPosition).ToList();
            var slide = (Slide)app.ActiveWindow.View.Slide;
            var page = app.ActivePresentation.PageSetup;
            var mask = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, 0, page.SlideWidth, page.SlideHeight);
            mask.Name = MaskName;
            mask.Fill.ForeColor.RGB = 0;
            mask.Fill.Transparency = 0.3f;
            mask.Line.Visible = MsoTriState.msoFalse;
            foreach (var s in shapes) s.ZOrder(MsoZOrderCmd.msoBringToFront);
        }

        void Unfocus()
        {
            var slide = (Slide)app.ActiveWindow.View.Slide;
            for (int i = slide.Shapes.Count; i >= 1; i--)
            {
                Shape s = slide.Shapes[i];
                if (s.Name == MaskName) s.Delete();
            }
        }
    }
}
