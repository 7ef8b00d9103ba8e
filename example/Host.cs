// The host's part of PowerPoint: it makes the application with a presentation, starts the add-in
// through its ThisAddIn class as PowerPoint's VSTO runtime does, clicks ribbon controls (with
// Ctrl or Shift held, through the X server, when asked), answers the message boxes and file
// dialogs that a click opens, and describes the slides' shapes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Example
{
    public class Host
    {
        /// <summary>
        /// Created by the property initializer, so it already exists when the constructor body adds
        /// a presentation to it.
        /// </summary>
        public PowerPoint.Application Application { get; } = new PowerPoint.Application();
        public PowerPoint.Presentation Presentation { get; }
        public AddInBase AddIn { get; }
        /// <summary>
        /// Always the add-in's first ribbon; Control, and through it Click, as well as the ribbon
        /// window look controls up here.
        /// </summary>
        public RibbonBase Ribbon { get { return (RibbonBase)AddIn.Ribbons[0]; } }
        /// <summary>The texts of the message boxes shown since the last click started.</summary>
        public List<string> Messages { get; } = new List<string>();
        /// <summary>File names given, in order, to the file dialogs that the next clicks open.</summary>
        public Queue<string> FileAnswers { get; } = new Queue<string>();

        /// <summary>
        /// Builds the state the add-in starts into: one presentation with a single blank slide at
        /// index 1, which Slide returns, and, when a folder is given, that folder as the
        /// presentation's path. The add-in is started last, so whatever its startup reads already
        /// exists.
        /// </summary>
        public Host(string folder = null)
        {
            Presentation = Application.Presentations.Add();
            Presentation.Slides.Add(1, PowerPoint.PpSlideLayout.ppLayoutBlank);
            if (folder != null) Presentation.Path = folder;
            AddIn = AddInBase.Start(typeof(OneKeyTools10.ThisAddIn), Application);
        }

        public PowerPoint.Slide Slide { get { return Presentation.Slides[1]; } }

        public RibbonControl Control(string name)
        {
            // An unknown name raises ArgumentException, which the script runner prints as an error
            // line and then goes on.
            return Ribbon.FindControl(name) ?? throw new ArgumentException("no ribbon control " + name);
        }

        /// <summary>Clicks a ribbon control as a user does, answering what it opens modally.</summary>
        public void Click(string name, Keys modifiers = Keys.None)
        {
            // A control that is not a RibbonButton fails this cast with InvalidCastException, so
            // other control kinds cannot be clicked this way.
            var control = (RibbonButton)Control(name);
            Run(control.PerformClick, modifiers);
        }

        /// <summary>Clicks a button of an open window, found by its text.</summary>
        public void Press(string windowText, string buttonText, Keys modifiers = Keys.None)
        {
            // Window throws when no open form has that exact title; a window without a button of
            // that exact text throws here.
            var button = FindButton(Window(windowText), buttonText) ?? throw new ArgumentException("no button " + buttonText);
            Run(button.PerformClick, modifiers);
        }

        /// <summary>Types into the index-th text box, combo box, number box or check box (true/false) of an open window, in the order they were added.</summary>
        public static void Type(string windowText, int index, string text)
        {
            // The index counts inputs depth-first in each container's Controls order, and an index
            // past the last throws ArgumentOutOfRangeException. Number boxes parse with the
            // current culture, check boxes take true or false in any letter case, and any other
            // input takes the text as it is.
            var box = Inputs(Window(windowText)).ElementAt(index);
            if (box is NumericUpDown number) number.Value = decimal.Parse(text);
            else if (box is CheckBox check) check.Checked = bool.Parse(text);
            else box.Text = text;
        }

        /// <summary>
        /// An input's own children are never searched, only those of other controls, so the parts
        /// inside a number box or combo box never count as separate inputs.
        /// </summary>
        static IEnumerable<Control> Inputs(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is TextBoxBase || c is NumericUpDown || c is CheckBox || c is ComboBox) yield return c;
                else foreach (var inner in Inputs(c)) yield return inner;
            }
        }

        public static Form Window(string text)
        {
            // Matches the title exactly and returns the first such form in the order the forms
            // were opened.
            return Application_OpenForms().FirstOrDefault(f => f.Text == text) ?? throw new ArgumentException("no window " + text);
        }

        /// <summary>
        /// Copies the open forms into a list, so that AnswerDialogs can close forms while walking
        /// them without changing the collection being enumerated.
        /// </summary>
        static List<Form> Application_OpenForms() { return System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList(); }

        /// <summary>
        /// Depth-first over every control, buttons' own children included; the first button whose
        /// text matches exactly wins, and null means none matched.
        /// </summary>
        static Button FindButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button b && b.Text == text) return b;
                var inner = FindButton(c, text);
                if (inner != null) return inner;
            }
            return null;
        }

        void Run(Action click, Keys modifiers)
        {
            // Cleared first, so Messages holds only the boxes this click opened, which Report then
            // prints.
            Messages.Clear();
            // A Windows Forms timer ticks through the message loop, and a modal dialog runs its
            // own loop, so AnswerDialogs runs every 50 ms even while the click is blocked inside
            // ShowDialog; without it a message box or file dialog would wait for a user.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => AnswerDialogs();
            timer.Start();
            try
            {
                // With no modifiers the click runs directly; otherwise it runs inside HoldKeys, so
                // the add-in reads Ctrl or Shift as held.
                if (modifiers == Keys.None) click();
                else HoldKeys(modifiers, click);
            }
            finally
            {
                // Disposed in finally, so the timer stops even when the click throws and cannot
                // answer dialogs opened later by other code.
                timer.Dispose();
            }
        }

        // Closes each message box, keeping its text, and answers each file dialog.
        void AnswerDialogs()
        {
            // One tick handles all forms open at that moment; closing them here is allowed because
            // the list is a copy.
            foreach (var form in Application_OpenForms())
            {
                var type = form.GetType();
                // Forms are recognised by their runtime type name and read through private fields;
                // these type and field names must match the Windows Forms implementation in use.
                if (type.Name == "MessageBoxForm")
                {
                    Messages.Add((string)type.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    form.Close();
                }
                else if (type.Name == "DialogForm")
                {
                    var owner = type.GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    // Any modal dialog that is not a file dialog, and a file dialog met while no
                    // answer is queued, is cancelled; setting DialogResult closes a modal form.
                    if (!(owner is FileDialog) || FileAnswers.Count == 0)
                    {
                        form.DialogResult = DialogResult.Cancel;
                        continue;
                    }
                    var fields = typeof(FileDialog);
                    var box = (ComboBox)fields.GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
                    // One queued name is used per file dialog, so names queued by answer lines are
                    // consumed in the order the dialogs open.
                    box.Text = FileAnswers.Dequeue();
                    ((Button)fields.GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner)).PerformClick();
                }
            }
        }

        /// <summary>Holds Ctrl or Shift on the X server while the action runs, so that Control.ModifierKeys sees them.</summary>
        public static void HoldKeys(Keys modifiers, Action action)
        {
            // Only Ctrl and Shift are mapped to xdotool key names; other modifier bits are
            // ignored.
            var keys = new List<string>();
            if (modifiers.HasFlag(Keys.Control)) keys.Add("ctrl");
            if (modifiers.HasFlag(Keys.Shift)) keys.Add("shift");
            // A small window with a random, unique title takes focus so that the key events reach
            // this process and xdotool's name search finds exactly that window.
            using (var focus = new Form { Text = "host-keys-" + Guid.NewGuid().ToString("N"), Width = 200, Height = 100 })
            {
                focus.Show();
                // Processes pending messages so the window is mapped before xdotool searches;
                // --sync then waits until the search finds it and until it holds focus.
                System.Windows.Forms.Application.DoEvents();
                Xdotool("search --sync --name " + focus.Text + " windowfocus --sync");
                foreach (var k in keys) Xdotool("keydown " + k);
                try
                {
                    // Polls at most 20 rounds of 20 ms, about 400 ms, until ModifierKeys reports
                    // every requested key; after that the action runs whether or not the keys
                    // arrived.
                    for (int i = 0; i < 20 && (System.Windows.Forms.Control.ModifierKeys & modifiers) != modifiers; i++)
                    {
                        System.Threading.Thread.Sleep(20);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    action();
                }
                finally
                {
                    // Released in finally, so an action that throws never leaves Ctrl or Shift
                    // held for later clicks; the loop then waits up to about 400 ms for
                    // ModifierKeys to read none.
                    foreach (var k in keys) Xdotool("keyup " + k);
                    for (int i = 0; i < 20 && System.Windows.Forms.Control.ModifierKeys != Keys.None; i++)
                    {
                        System.Threading.Thread.Sleep(20);
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }
        }

        /// <summary>Drags the mouse with the left button held, through the X server, letting the windows see each step.</summary>
        public static void Drag(System.Drawing.Point from, System.Drawing.Point to)
        {
            // Presses button 1 at the start point and lets the windows process the press before
            // any movement.
            Xdotool(string.Format("mousemove --sync {0} {1} mousedown 1", from.X, from.Y));
            Pump();
            for (int i = 1; i <= 4; i++)
            {
                // Moves in four equal steps with integer arithmetic; from x 0 to x 10 the steps
                // land at 2, 5, 7 and 10, so the last step always reaches the end point exactly.
                Xdotool(string.Format("mousemove --sync {0} {1}", from.X + (to.X - from.X) * i / 4, from.Y + (to.Y - from.Y) * i / 4));
                Pump();
            }
            Xdotool("mouseup 1");
            Pump();
        }

        /// <summary>
        /// Sleeps 20 ms and processes messages five times, about 100 ms in all, so the windows
        /// handle each X event before the next one comes.
        /// </summary>
        static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                System.Threading.Thread.Sleep(20);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        static void Xdotool(string args)
        {
            // Blocks until xdotool exits, so the --sync waits it performs are over before the
            // caller continues.
            using (var p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
                p.WaitForExit();
        }

        public static string DescribeSelection(PowerPoint.Selection sel)
        {
            // One line per selection: shape names, taking group members when the selection is
            // inside a group, slide indexes, or the selected text with its first shape's name;
            // every other kind gives none.
            switch (sel.Type)
            {
                case PowerPoint.PpSelectionType.ppSelectionShapes:
                    var range = sel.HasChildShapeRange ? sel.ChildShapeRange : sel.ShapeRange;
                    return "shapes " + string.Join(" ", range.Cast<PowerPoint.Shape>().Select(s => s.Name));
                case PowerPoint.PpSelectionType.ppSelectionSlides:
                    return "slides " + string.Join(" ", sel.SlideRange.Cast<PowerPoint.Slide>().Select(s => s.SlideIndex));
                case PowerPoint.PpSelectionType.ppSelectionText:
                    return "text \"" + sel.TextRange.Text + "\" in " + sel.ShapeRange[1].Name;
                default:
                    return "none";
            }
        }

        /// <summary>A picture's size in pixels and the colour at its centre (#RRGGBBAA), from its export.</summary>
        public static string Pixels(PowerPoint.Shape s)
        {
            // Exports to a temporary file; the bitmap is disposed inside the try, before the
            // finally deletes the file it was loaded from.
            var file = System.IO.Path.GetTempFileName();
            try
            {
                s.Export(file, PowerPoint.PpShapeFormat.ppShapeFormatPNG);
                using (var bmp = new System.Drawing.Bitmap(file))
                {
                    // The centre uses integer halves, so a 101 x 51 export is read at pixel (50,
                    // 25).
                    var c = bmp.GetPixel(bmp.Width / 2, bmp.Height / 2);
                    return string.Format("picture {0}x{1}px centre=#{2:X2}{3:X2}{4:X2}{5:X2}", bmp.Width, bmp.Height, c.R, c.G, c.B, c.A);
                }
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        /// <summary>One line per shape, group members indented under their group.</summary>
        public static string Describe(PowerPoint.Presentation presentation)
        {
            var sb = new StringBuilder();
            // The saved as line appears only while the presentation reports itself saved.
            if (presentation.Saved == MsoTriState.msoTrue) sb.AppendLine("saved as " + presentation.FullName);
            foreach (PowerPoint.Slide slide in presentation.Slides)
            {
                // Placeholder 2 of the notes page is the notes body, the same one the script's
                // notes command writes; its line breaks are printed as the two characters \n.
                var notes = slide.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text;
                // A background appears only on slides not following the master; Substring(13)
                // drops the 13-letter msoAnimEffect prefix, so an effect prints as ShapeName:Fade.
                sb.AppendLine("slide " + slide.SlideIndex + (slide.FollowMasterBackground == MsoTriState.msoFalse ? " background=" + Fill(slide.Background.Fill) : "")
                    + (slide.Comments.Count > 0 ? " comments=" + slide.Comments.Count : "") + (notes != "" ? " notes=\"" + notes.Replace("\r\n", "\\n") + "\"" : "")
                    + (slide.TimeLine.MainSequence.Count > 0 ? " effects=" + string.Join(",", slide.TimeLine.MainSequence.Cast<PowerPoint.Effect>().Select(f => f.Shape.Name + ":" + f.EffectType.ToString().Substring(13))) : ""));
                // Top-level shapes get two spaces of indent; the inner Describe adds two more per
                // group level.
                foreach (PowerPoint.Shape s in slide.Shapes) Describe(sb, s, "  ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Office packs colours with red in the low byte, so reading the bytes from low to high
        /// prints #RRGGBB: 255 prints #FF0000 and 0xFF0000 prints #0000FF.
        /// </summary>
        static string Hex(int rgb) { return "#" + (rgb & 255).ToString("X2") + (rgb >> 8 & 255).ToString("X2") + (rgb >> 16 & 255).ToString("X2"); }

        static string Fill(PowerPoint.FillFormat fill)
        {
            // Each stop prints as colour@position, plus ~transparency when it is not 0; the 0.##
            // format drops trailing zeros, so 0.5 prints 0.5 and 0.333 prints 0.33.
            if (fill.Type == MsoFillType.msoFillGradient)
                return "gradient(" + string.Join(" ", fill.GradientStops.Cast<GradientStop>().Select(g => Hex(g.Color.RGB) + "@" + g.Position.ToString("0.##") + (g.Transparency != 0 ? "~" + g.Transparency.ToString("0.##") : ""))) + ")";
            if (fill.Type == MsoFillType.msoFillPicture) return "picture";
            // Every fill that is neither gradient nor picture prints its fore colour, with
            // @transparency only when it is not 0.
            return Hex(fill.ForeColor.RGB) + (fill.Transparency != 0 ? "@" + fill.Transparency.ToString("0.##") : "");
        }

        static void Describe(StringBuilder sb, PowerPoint.Shape s, string indent)
        {
            // Substring(3) drops the mso prefix, so msoAutoShape prints AutoShape; position and
            // size are in points with at most two decimals.
            sb.AppendFormat("{0}{1} {2} ({3:0.##},{4:0.##} {5:0.##}x{6:0.##})", indent, s.Name, s.Type.ToString().Substring(3), s.Left, s.Top, s.Width, s.Height);
            if (s.Rotation != 0) sb.AppendFormat(" rot={0:0.##}", s.Rotation);
            if (s.Type == MsoShapeType.msoPicture) sb.Append(" " + Pixels(s));
            // A group's own line carries only its geometry and rotation; fill, line, text and the
            // rest are read from its members, described on the lines below it.
            if (s.Type != MsoShapeType.msoGroup)
            {
                if (s.Fill.Visible == MsoTriState.msoTrue) sb.Append(" fill=" + Fill(s.Fill));
                if (s.Type == MsoShapeType.msoFreeform) sb.Append(" nodes=" + s.Nodes.Count);
                if (s.Line.Visible == MsoTriState.msoTrue) sb.Append(" line=" + Hex(s.Line.ForeColor.RGB) + (s.Line.Transparency != 0 ? "@" + s.Line.Transparency.ToString("0.##") : ""));
                if (s.Shadow.Visible == MsoTriState.msoTrue) sb.Append(" shadow=" + Hex(s.Shadow.ForeColor.RGB) + (s.Shadow.Transparency != 0 ? "@" + s.Shadow.Transparency.ToString("0.##") : ""));
                // The click hyperlink prints only when its address is not empty.
                var link = s.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Hyperlink.Address;
                if (link != "") sb.Append(" link=" + link);
                // Substring(9) drops the msoEffect prefix of each picture effect, printed with its
                // first parameter's value.
                if (s.Type == MsoShapeType.msoPicture && s.Fill.PictureEffects.Count > 0)
                    sb.Append(" effects=" + string.Join(",", s.Fill.PictureEffects.Cast<PictureEffect>().Select(f => f.Type.ToString().Substring(9) + "(" + f.EffectParameters[1].Value + ")")));
                var d = s.ThreeD;
                // Substring(8) drops the msoBevel prefix of both bevel types.
                if (d.Visible == MsoTriState.msoTrue)
                    sb.AppendFormat(" 3d[top={0} {1:0.##}/{2:0.##} bottom={3} {4:0.##}/{5:0.##} depth={6:0.##} rot={7:0.##},{8:0.##},{9:0.##} z={10:0.##}]",
                        d.BevelTopType.ToString().Substring(8), d.BevelTopInset, d.BevelTopDepth, d.BevelBottomType.ToString().Substring(8), d.BevelBottomInset, d.BevelBottomDepth,
                        d.Depth, d.RotationX, d.RotationY, d.RotationZ, d.Z);
                if (s.HasTextFrame == MsoTriState.msoTrue && s.TextFrame.HasText == MsoTriState.msoTrue)
                {
                    var text = s.TextFrame.TextRange;
                    sb.Append(" text=\"" + text.Text.Replace("\r", "\\r").Replace("\n", "\\n") + "\" colors=");
                    // Colours and sizes list one entry per character, read 1-based through
                    // Characters(i, 1) with line breaks included, so both lists are as long as the
                    // text.
                    sb.Append(string.Join(",", Enumerable.Range(1, text.Length).Select(i => Hex(text.Characters(i, 1).Font.Color.RGB))));
                    sb.Append(" sizes=" + string.Join(",", Enumerable.Range(1, text.Length).Select(i => text.Characters(i, 1).Font.Size)));
                    var textFill = s.TextFrame2.TextRange.Font.Fill;
                    // The text's fill is read through TextFrame2 and printed only when it is a
                    // gradient, since solid text colours already appear under colors.
                    if (textFill.Type == MsoFillType.msoFillGradient) sb.Append(" textfill=" + Fill(textFill));
                    var textLink = text.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Hyperlink.Address;
                    if (textLink != "") sb.Append(" textlink=" + textLink);
                }
            }
            sb.AppendLine();
            // Members follow their group's line two spaces deeper, and nested groups recurse the
            // same way.
            if (s.Type == MsoShapeType.msoGroup)
                foreach (PowerPoint.Shape c in s.GroupItems) Describe(sb, c, indent + "  ");
        }
    }
}
