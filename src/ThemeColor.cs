/*
 * A borderless, always-on-top PowerPoint add-in window whose buttons read, rewrite, import and
 * export the theme color scheme of the open presentation. One button lays out the current slide
 * master's ten scheme colors as a row of 50-point squares just above the slide. Another takes ten
 * selected solid-filled shapes and writes their fill colors into every slide layout's scheme. The
 * layout order matches the order used when writing, so the squares can be recolored, selected and
 * written back. The other two load a scheme from an XML file or save the current slide's scheme to
 * one, and each handler reads the active window through the app field only when clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Collections.Generic;
namespace OneKeyTools10
{
    public class ThemeColor : Form
    {
        /// <summary>
        /// Host PowerPoint application, captured once at construction; handlers reach the active
        /// window, selection and presentation through it.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Application app;
        private readonly PicBlend pb;
        private System.ComponentModel.IContainer components;
        private Button button3;
        private Label label6;
        private Button button1;
        private Button button2;
        private Button button4;
        private Button button5;
        private ToolTip toolTip1;
        public ThemeColor()
        {
            this.app = Globals.ThisAddIn.Application;
            this.pb = new PicBlend();
            InitializeComponent();
        }


        /// <summary>
        /// The form has no title bar, so a left-button press in its client area is reported to
        /// Windows as a press on the caption (hit-test value 2), which starts the system move loop.
        /// Presses on the buttons go to the buttons' own windows and still click normally.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x201)
            {
                //如果是鼠标左键按下，将窗口拖到鼠标所在位置，从而实现无标题栏拖动
                m.Msg = 0xA1;
                m.LParam = IntPtr.Zero;
                m.WParam = new IntPtr(2);
                base.WndProc(ref m);
                return;
            }
            base.WndProc(ref m);

        }

        private void Button1_Click(object sender, EventArgs e)
        {
            var slide = (Slide)app.ActiveWindow.View.Slide;
            // RGB holds red in the low byte, then green, then blue. For 0x336699 this gives r=153,
            // g=102, b=51, and 153+102*256+51*65536 rebuilds 0x336699, so the split and rejoin
            // leave any 24-bit color unchanged.
            int l = slide.Master.Theme.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight1).RGB;
            int r1 = (l % 256);
            int g1 = (l / 256) % 256;
            int b1 = (l / 256) / 256 % 256;
            // A 50x50 square at top -50 sits entirely above the slide's visible area, so the
            // swatches don't cover slide content.
            var s = slide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, 0, -50, 50, 50);
            // The fill is switched on before coloring, so the color shows, and every duplicate
            // made from this shape inherits a visible fill.
            if (s.Fill.Visible == MsoTriState.msoFalse)
            {
                s.Fill.Visible = MsoTriState.msoTrue;
            }
            s.Fill.ForeColor.RGB = (r1 + g1 * 256 + b1 * 256 * 256);
            int l2 = slide.Master.Theme.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark1).RGB;
            int r2 = (l2 % 256);
            int g2 = (l2 / 256) % 256;
            int b2 = (l2 / 256) / 256 % 256;
            // Each swatch is copied from the previous one to keep its size and fill, and Duplicate
            // returns a one-based range holding the copy. The lefts step by 60 (0, 60, ... 540) in
            // the order Light1, Dark1, Light2, Dark2, Accent1 to Accent6.
            s= s.Duplicate()[1];
            s.Left = 60;
            s.Top = -50;
            s.Fill.ForeColor.RGB = (r2 + g2 * 256 + b2 * 256 * 256);


            int l3 = slide.Master.Theme.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight2).RGB;
            int r3 = (l3 % 256);
            int g3 = (l3 / 256) % 256;
            int b3 = (l3 / 256) / 256 % 256;
            s=s.Duplicate()[1];
            s.Left = 120;
            s.Top = -50;
            s.Fill.ForeColor.RGB = (r3 + g3 * 256 + b3 * 256 * 256);

            int l4 = slide.Master.Theme.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark2).RGB;
            int r4 = (l4 % 256);
            int g4 = (l4 / 256) % 256;
            int b4 = (l4 / 256) / 256 % 256;
            s= s.Duplicate()[1];
            s.Left = 180;
            s.Top = -50;
            s.Fill.ForeColor.RGB = (r4 + g4 * 256 + b4 * 256 * 256);

            int l5 = slide.Master.Theme.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB;
            int r5 = (l5 % 256);
            int g5 = (l5 / 256) % 256;
            int b5 = (l5 / 256) / 256 % 256;
            s= s.Duplicate()[1];
            s.Left = 240;
            s.Top = -50;
            s.Fill.ForeColor.RGB = (r5 + g5 * 256 + b5 * 256 * 256);

            // Keeps the Accent1 swatch, the fifth one, which is the shape selected at the end.
            var last = s;
            int l6 = slide.Master.Theme.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB;
            int r6 = (l6 % 256);
            int g6 = (l6 / 256) % 256;
            int b6 = (l6 / 256) / 256 % 256;
            s= s.Duplicate()[1];
            s.Left = 300;
            s.Top = -50;
            s.Fill.ForeColor.RGB = (r6 + g6 * 256 + b6 * 256 * 256);


            int l7 = slide.Master.Theme.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent3).RGB;
            int r7 = (l7 % 256);
            int g7 = (l7 / 256) % 256;
            int b7 = (l7 / 256) / 256 % 256;
            s= s.Duplicate()[1];
            s.Left = 360;
            s.Top = -50;
            s.Fill.ForeColor.RGB = (r7 + g7 * 256 + b7 * 256 * 256);


            int l8 = slide.Master.Theme.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent4).RGB;
            int r8 = (l8 % 256);
            int g8 = (l8 / 256) % 256;
            int b8 = (l8 / 256) / 256 % 256;
            s= s.Duplicate()[1];
            s.Left = 420;
            s.Top = -50;
            s.Fill.ForeColor.RGB = (r8 + g8 * 256 + b8 * 256 * 256);


            int l9 = slide.Master.Theme.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent5).RGB;
            int r9 = (l9 % 256);
            int g9 = (l9 / 256) % 256;
            int b9 = (l9 / 256) / 256 % 256;
            s= s.Duplicate()[1];
            s.Left = 480;
            s.Top = -50;
            s.Fill.ForeColor.RGB = (r9 + g9 * 256 + b9 * 256 * 256);


            int l10 = slide.Master.Theme.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB;
            int r10 = (l10 % 256);
            int g10 = (l10 / 256) % 256;
            int b10 = (l10 / 256) / 256 % 256;
            s= s.Duplicate()[1];
            s.Left = 540;
            s.Top = -50;
            s.Fill.ForeColor.RGB = (r10 + g10 * 256 + b10 * 256 * 256);
            // Any exception from selecting is swallowed, so the ten swatches remain even if
            // selection fails.
            try
            {
                last.Select(MsoTriState.msoTrue);
            }
            catch { }
        }

        private void Button3_Click(object sender, EventArgs e)
        {
            // With no title bar, this button is the form's visible way to close.
            Close();
            Globals.Ribbons.Ribbon1.group3.DialogLauncher.Enabled = true;
        }

        private void Button2_Click(object sender, EventArgs e)
        {
            OpenFileDialog o = new OpenFileDialog
            {
                RestoreDirectory = true,
                Filter = @"XML（*.xml）|*.xml",
                CheckPathExists = true
            };
            if ((o.ShowDialog() == DialogResult.OK))
            {
                var sel = app.ActiveWindow.Selection;
                // With slides selected in the thumbnail pane, the file goes into each selected
                // slide's layout. Other slides using the same layout change too, and the master is
                // left alone. Any other selection loads the file into the slide master's theme
                // instead.
                if (sel.Type == PpSelectionType.ppSelectionSlides)
                {
                    foreach (var slide in sel.SlideRange)
                    {
                        ((Slide)slide).CustomLayout.ThemeColorScheme.Load(o.FileName);
                    }
                }
                else
                {
                    app.ActivePresentation.SlideMaster.Theme.ThemeColorScheme.Load(o.FileName);
                }
            }
        }

        private void Button4_Click(object sender, EventArgs e)
        {
            var sel = app.ActiveWindow.Selection;
            // Exactly ten shapes are required, and the i-th shape in the range feeds the i-th
            // scheme slot in the same order Button1_Click lays the swatches out.
            if (sel.Type==PpSelectionType.ppSelectionShapes && sel.ShapeRange.Count == 10)
            {
                var shapes = sel.ShapeRange;
                List<int> rgb = new List<int>();
                int n = 0;
                for (int i = 1; i <= 10; i++)
                {
                    // The first shape without a solid fill (gradient, picture, none) stops the
                    // loop, and n marks the failure so nothing is written.
                    if (shapes[i].Fill.Type == MsoFillType.msoFillSolid)
                    {
                        rgb.Add(shapes[i].Fill.ForeColor.RGB);
                    }
                    else
                        {
                        n++;
                            break;
                        }

                }
                if (n == 0 && rgb.Count == 10)
                {
                    // The colors go into each slide's layout scheme, so a layout shared by several
                    // slides is set once per slide with identical values. The master's scheme is
                    // not touched.
                    foreach (Slide slide in app.ActivePresentation.Slides)
                    {
                        slide.CustomLayout.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight1).RGB = rgb[0];
                        slide.CustomLayout.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark1).RGB = rgb[1];
                        slide.CustomLayout.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeLight2).RGB = rgb[2];
                        slide.CustomLayout.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeDark2).RGB = rgb[3];
                        slide.CustomLayout.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent1).RGB = rgb[4];
                        slide.CustomLayout.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent2).RGB = rgb[5];
                        slide.CustomLayout.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent3).RGB = rgb[6];
                        slide.CustomLayout.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent4).RGB = rgb[7];
                        slide.CustomLayout.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent5).RGB = rgb[8];
                        slide.CustomLayout.ThemeColorScheme.Colors(MsoThemeColorSchemeIndex.msoThemeAccent6).RGB = rgb[9];
                    }
                }
                else
                    MessageBox.Show("所选形状需要都是纯色填充");

            }
            else
                MessageBox.Show("请选中10个纯色填充的矢量形状");

        }

        private void Button5_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog
            {
                RestoreDirectory = true,
                Filter = @"XML（*.xml）|*.xml",
                FileName = "配色方案_",
                CheckPathExists = true
            };
            if ((save.ShowDialog() == DialogResult.OK))
            {
                    // The scheme saved is the one of the slide shown in the active view, not the
                    // master's.
                    var slide = (Slide)app.ActiveWindow.View.Slide;
                    slide.ThemeColorScheme.Save(save.FileName);

            }
        }

        /// <summary>
        /// Disposing components also disposes the tooltip, which was created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout for the form: the four tool buttons stack at x=16 in 41-pixel steps (44, 85, 126,
        /// 167) with TabIndex 1 to 4. The form is borderless and TopMost, which is why WndProc
        /// supplies the dragging.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button3 = new Button();
            this.label6 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // button3
            // 
            this.button3.BackColor = Color.FromArgb(224, 67, 67);
            this.button3.Cursor = Cursors.Hand;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = FlatStyle.Flat;
            this.button3.Font = new Font("微软雅黑", 8F);
            this.button3.ForeColor = Color.White;
            this.button3.Location = new Point(16, 0);
            this.button3.Margin = new Padding(3, 2, 3, 2);
            this.button3.Name = "button3";
            this.button3.Size = new Size(40, 27);
            this.button3.TabIndex = 5;
            this.button3.Text = "关闭";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new EventHandler(this.Button3_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new Point(60, 5);
            this.label6.Name = "label6";
            this.label6.Size = new Size(79, 20);
            this.label6.TabIndex = 0;
            this.label6.Text = "主题色工具";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.BackColor = Color.FromArgb(224, 67, 67);
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = FlatStyle.Flat;
            this.button1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.button1.ForeColor = Color.White;
            this.button1.Location = new Point(16, 44);
            this.button1.Margin = new Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new Size(154, 35);
            this.button1.TabIndex = 1;
            this.button1.Text = "读取当前页配色";
            this.toolTip1.SetToolTip(this.button1, "读取当前幻灯片的主题色方案，并在页面顶部生成色块");
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.Button1_Click);
            // 
            // button2
            // 
            this.button2.BackColor = Color.FromArgb(240, 240, 240);
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = FlatStyle.Flat;
            this.button2.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.button2.Location = new Point(16, 126);
            this.button2.Margin = new Padding(3, 2, 3, 2);
            this.button2.Name = "button2";
            this.button2.Size = new Size(154, 35);
            this.button2.TabIndex = 3;
            this.button2.Text = "从外部导入";
            this.toolTip1.SetToolTip(this.button2, "导入外部XML，并修改全部幻灯片的配色方案");
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.Button2_Click);
            // 
            // button4
            // 
            this.button4.BackColor = Color.DimGray;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatStyle = FlatStyle.Flat;
            this.button4.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.button4.ForeColor = Color.White;
            this.button4.Location = new Point(16, 85);
            this.button4.Margin = new Padding(3, 2, 3, 2);
            this.button4.Name = "button4";
            this.button4.Size = new Size(154, 35);
            this.button4.TabIndex = 2;
            this.button4.Text = "修改全部页配色";
            this.toolTip1.SetToolTip(this.button4, "根据所选的色块，修改全部幻灯片的配色方案");
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new EventHandler(this.Button4_Click);
            // 
            // button5
            // 
            this.button5.BackColor = Color.FromArgb(240, 240, 240);
            this.button5.FlatAppearance.BorderSize = 0;
            this.button5.FlatStyle = FlatStyle.Flat;
            this.button5.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.button5.Location = new Point(16, 167);
            this.button5.Margin = new Padding(3, 2, 3, 2);
            this.button5.Name = "button5";
            this.button5.Size = new Size(154, 35);
            this.button5.TabIndex = 4;
            this.button5.Text = "导出到外部";
            this.toolTip1.SetToolTip(this.button5, "将当前幻灯片的配色方案导出到外部");
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new EventHandler(this.Button5_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 100;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 100;
            this.toolTip1.ReshowDelay = 20;
            // 
            // ThemeColor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(248, 248, 248);
            this.ClientSize = new Size(186, 223);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label6);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "ThemeColor";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "主题色工具";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
