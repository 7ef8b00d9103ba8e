using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace OneKeyTools10
{
    /// <summary>
    /// The frame of the tool windows, drawn as ThemeColor draws its own: borderless, always on
    /// top, moved by dragging its body, with a title and a red close button. Rows are added one
    /// under another. When the window closes, the ribbon control that opened it is enabled again.
    /// </summary>
    public class ToolWindow : Form
    {
        protected readonly Microsoft.Office.Interop.PowerPoint.Application app;
        private protected readonly PicBlend pb;
        protected readonly ToolTip toolTip1 = new ToolTip { AutomaticDelay = 100, AutoPopDelay = 5000, InitialDelay = 100, ReshowDelay = 20 };
        int nextTop = 44;

        protected ToolWindow(string title, RibbonControl opener)
        {
            this.app = Globals.ThisAddIn.Application;
            this.pb = new PicBlend();
            this.BackColor = Color.FromArgb(248, 248, 248);
            this.Font = new Font("微软雅黑", 9F);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Text = title;
            this.ClientSize = new Size(186, nextTop);
            var close = Style(new Button { Text = "关闭", Location = new Point(16, 0), Size = new Size(40, 27), Font = new Font("微软雅黑", 8F), Cursor = Cursors.Hand }, true);
            close.Click += (s, e) => Close();
            Controls.Add(close);
            Controls.Add(new Label { Text = title, AutoSize = true, Location = new Point(60, 5), Font = new Font("微软雅黑", 10.5F) });
            if (opener != null) FormClosed += (s, e) => opener.Enabled = true;
        }

        protected static Button Style(Button button, bool accent)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.BackColor = accent ? Color.FromArgb(224, 67, 67) : Color.FromArgb(240, 240, 240);
            button.ForeColor = accent ? Color.White : Color.Black;
            button.UseVisualStyleBackColor = false;
            return button;
        }

        /// <summary>Puts a control 154 wide under the last row; the window grows to hold it.</summary>
        protected T AddRow<T>(T control, int height = 35) where T : Control
        {
            control.Location = new Point(16, nextTop);
            control.Size = new Size(154, height);
            nextTop += height + 6;
            this.ClientSize = new Size(186, nextTop + 10);
            this.Controls.Add(control);
            return control;
        }

        protected Button AddButton(string text, Action click, string tip = null, bool accent = true)
        {
            var button = AddRow(Style(new Button { Text = text }, accent));
            button.Click += (s, e) => click();
            if (tip != null) toolTip1.SetToolTip(button, tip);
            return button;
        }

        /// <summary>A label row, as high as its text needs when wrapped at the row's width.</summary>
        protected void AddLabel(string text)
        {
            int height = TextRenderer.MeasureText(text, Font, new Size(154, 0), TextFormatFlags.WordBreak).Height;
            AddRow(new Label { Text = text, TextAlign = ContentAlignment.BottomLeft }, Math.Max(20, height));
        }

        /// <summary>
        /// With no border or caption, a left press on the body is re-sent as a press on the
        /// caption, so the window is moved by dragging it, as ThemeColor does.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x201)
            {
                m.Msg = 0xA1;
                m.LParam = IntPtr.Zero;
                m.WParam = new IntPtr(2);
            }
            base.WndProc(ref m);
        }
    }
}
