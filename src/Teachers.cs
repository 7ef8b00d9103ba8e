using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// The teachers' window: a random roll call. A name is drawn from the list typed here and
    /// written, large, into a text box in the middle of the current slide.
    /// </summary>
    public class Teachers : ToolWindow
    {
        const string BoxName = "OK_点名";
        readonly TextBox names;
        readonly Random random = new Random();

        public Teachers() : base("教师工具", Globals.Ribbons.Ribbon1.button27)
        {
            AddLabel("名单（每行一个）");
            names = AddRow(new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, 120);
            AddButton("随机点名", Call);
        }

        void Call()
        {
            var list = names.Lines.Select(n => n.Trim()).Where(n => n != "").ToList();
            if (list.Count == 0)
            {
                MessageBox.Show("请先输入名单");
                return;
            }
            var slide = (Slide)app.ActiveWindow.View.Slide;
            var box = slide.Shapes.Cast<Shape>().FirstOrDefault(s => s.Name == BoxName);
            if (box == null)
            {
                var page = app.ActivePresentation.PageSetup;
                box = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, page.SlideWidth / 2 - 150, page.SlideHeight / 2 - 40, 300, 80);
                box.Name = BoxName;
            }
            box.TextFrame.TextRange.Text = list[random.Next(list.Count)];
            box.TextFrame.TextRange.Font.Size = 54;
        }
    }
}
