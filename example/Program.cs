// Starts the example host: runs a script that builds the slide and clicks ribbon controls,
// printing the slide's shapes after each click, and shows the ribbon in a window when asked.
//   Example.exe [script.txt] [--window]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Windows Forms dialogs and the message loop run on this thread, which needs a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // The first argument not starting with -- is the script, so --window may stand before
            // or after it.
            var script = args.FirstOrDefault(a => !a.StartsWith("--"));
            // The presentation's path becomes the script's folder, or the current folder without a
            // script; paths written inside the script are still resolved against the current
            // folder by Path.GetFullPath.
            var host = new Host(Path.GetFullPath(script == null ? "." : Path.GetDirectoryName(Path.GetFullPath(script))));
            if (script != null) new Script(host, Console.Out).Run(File.ReadAllLines(script));
            // The window opens only after the whole script has run, showing the state it left, and
            // always opens when no script is given; Run blocks until it is closed.
            if (script == null || args.Contains("--window")) System.Windows.Forms.Application.Run(new RibbonWindow(host));
            // Errors in script lines are printed rather than returned, so Main returns 0 whenever
            // it finishes.
            return 0;
        }
    }

    /// <summary>
    /// A line-based script. Each line is a command and its words; quotes keep spaces in a word.
    ///   shape NAME rect|oval|textbox|line|picture:FILE|table:ROWS,COLUMNS|media:FILE LEFT TOP WIDTH HEIGHT
    ///         [fill=#RRGGBB|none|gradient:#RRGGBB@POS[~TRANSPARENCY],...] [textfill=(the same)] [line=#RRGGBB|none]
    ///         [text=...] [colors=#RRGGBB,...] [link=URL] [textlink=URL] [rotation=DEG] [lock=1]
    ///   group NAME MEMBER...        slide        select NAME...        selecttext NAME [START LENGTH]
    ///   selectslides INDEX...       unselect     answer FILE           print
    ///   click CONTROL [ctrl|shift|ctrl+shift]    press WINDOW BUTTON [ctrl|shift]
    ///   export NAME FILE            (the shape as a PNG picture)
    ///   notes TEXT                  comment TEXT          (the current slide's notes; a comment on it)
    ///   install FOLDER              (the add-in's install folder, in the registry as its installer writes it)
    ///   type WINDOW INDEX TEXT      (the INDEX-th text or number box of the window, from 0; \n ends a line)
    /// </summary>
    public class Script
    {
        readonly Host host;
        readonly TextWriter output;
        public Script(Host host, TextWriter output) { this.host = host; this.output = output; }

        /// <summary>
        /// The slide shown in the active window; the slide command moves the view to its new slide,
        /// so later shapes, groups, notes and comments go there.
        /// </summary>
        PowerPoint.Slide Current { get { return (PowerPoint.Slide)host.Application.ActiveWindow.View.Slide; } }

        public void Run(IEnumerable<string> lines)
        {
            foreach (var line in lines)
            {
                // A word is either a quoted run, kept without its quotes and with its spaces, or a
                // run of non-space characters: notes "two words" gives notes and two words, and ""
                // gives an empty word.
                var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>()
                    .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
                // Blank lines and lines whose first word starts with # are skipped.
                if (words.Count == 0 || words[0].StartsWith("#")) continue;
                try
                {
                    Do(words[0], words.Skip(1).ToList());
                }
                catch (Exception e)
                {
                    // Each failing line prints one error line and the script goes on; the inner
                    // exception, one level deep, is shown when present, so a failure raised
                    // through reflection reports its cause rather than the wrapper.
                    output.WriteLine("error: " + (e.InnerException ?? e).GetType().Name + ": " + (e.InnerException ?? e).Message);
                }
            }
        }

        /// <summary>
        /// Turns #RRGGBB into Office's packing with red in the low byte by swapping the outer
        /// bytes: #FF0000 parses to 0xFF0000 and becomes 255, while #0000FF becomes 0xFF0000.
        /// </summary>
        static int Color(string hex)
        {
            int v = Convert.ToInt32(hex.TrimStart('#'), 16);
            return (v >> 16 & 255) + (v & 0xFF00) + ((v & 255) << 16);
        }

        /// <summary>
        /// Any word containing ctrl or shift sets that key, so ctrl+shift sets both and other words
        /// add nothing.
        /// </summary>
        static Keys Modifiers(IEnumerable<string> words)
        {
            var keys = Keys.None;
            foreach (var w in words)
            {
                if (w.Contains("ctrl")) keys |= Keys.Control;
                if (w.Contains("shift")) keys |= Keys.Shift;
            }
            return keys;
        }

        /// <summary>
        /// Searches every slide in order, each slide's top-level shapes and the direct members of
        /// its groups; the first name match wins, and members of groups nested inside groups are
        /// not reached.
        /// </summary>
        PowerPoint.Shape Find(string name)
        {
            foreach (PowerPoint.Slide slide in host.Presentation.Slides)
                foreach (PowerPoint.Shape s in slide.Shapes)
                {
                    if (s.Name == name) return s;
                    if (s.Type == MsoShapeType.msoGroup)
                        foreach (PowerPoint.Shape c in s.GroupItems) if (c.Name == name) return c;
                }
            throw new ArgumentException("no shape " + name);
        }

        void Do(string command, List<string> a)
        {
            switch (command)
            {
                case "slide":
                    // Appends a blank slide after the last one and shows it, which makes it
                    // Current.
                    var slide = host.Presentation.Slides.Add(host.Presentation.Slides.Count + 1, PowerPoint.PpSlideLayout.ppLayoutBlank);
                    host.Application.ActiveWindow.View.GotoSlide(slide.SlideIndex);
                    break;
                case "shape":
                    AddShape(a);
                    break;
                case "group":
                    // The first word names the new group and the rest are member names on the
                    // current slide.
                    var group = Current.Shapes.Range(a.Skip(1).ToArray()).Group();
                    group.Name = a[0];
                    break;
                case "select":
                    // The first name replaces the selection and each later name is added to it.
                    for (int i = 0; i < a.Count; i++) Find(a[i]).Select(i == 0 ? MsoTriState.msoTrue : MsoTriState.msoFalse);
                    break;
                case "selecttext":
                    // With START and LENGTH the selection is those characters, counted from 1;
                    // otherwise it is the whole text.
                    var range = Find(a[0]).TextFrame.TextRange;
                    (a.Count > 2 ? range.Characters(int.Parse(a[1]), int.Parse(a[2])) : range).Select();
                    break;
                case "selectslides":
                    host.Presentation.Slides.Range(a.Select(int.Parse).ToArray()).Select();
                    break;
                case "unselect":
                    host.Application.ActiveWindow.Selection.Unselect();
                    break;
                case "answer":
                    // Stored as a full path and taken by the next file dialog that a click or
                    // press opens.
                    host.FileAnswers.Enqueue(Path.GetFullPath(a[0]));
                    break;
                case "click":
                    // Click and press echo their line first, then Report prints what the action
                    // produced.
                    output.WriteLine("> click " + string.Join(" ", a));
                    host.Click(a[0], Modifiers(a.Skip(1)));
                    Report();
                    break;
                case "press":
                    output.WriteLine("> press " + string.Join(" ", a));
                    host.Press(a[0], a[1], Modifiers(a.Skip(2)));
                    Report();
                    break;
                case "type":
                    // The two characters \n in the word become a real line break.
                    Host.Type(a[0], int.Parse(a[1]), a[2].Replace("\\n", Environment.NewLine));
                    break;
                case "install":
                    // What the add-in's installer writes: the folder it is installed in.
                    using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Lanveto\OneKeyTools10")) key.SetValue("Path", Path.GetFullPath(a[0]));
                    break;
                case "notes":
                    // Writes the notes body placeholder that Describe reads back.
                    Current.NotesPage.Shapes.Placeholders[2].TextFrame.TextRange.Text = a[0];
                    break;
                case "comment":
                    // Adds the comment at the slide's top-left corner with a fixed author name and
                    // initials.
                    Current.Comments.Add(0, 0, "作者", "作", a[0]);
                    break;
                case "export":
                    Find(a[0]).Export(Path.GetFullPath(a[1]), PowerPoint.PpShapeFormat.ppShapeFormatPNG);
                    break;
                case "print":
                    // Unlike Report, prints only the slides and shapes, without messages,
                    // selection or windows.
                    output.Write(Host.Describe(host.Presentation));
                    break;
                default:
                    throw new ArgumentException("unknown command " + command);
            }
        }

        void Report()
        {
            // Only the messages this click collected; line breaks inside one become | so each
            // stays on a single output line.
            foreach (var m in host.Messages) output.WriteLine("message: " + m.Replace(Environment.NewLine, " | "));
            output.WriteLine("selection: " + Host.DescribeSelection(host.Application.ActiveWindow.Selection));
            // Every open form but the ribbon window is listed, so a tool window left open by a
            // click shows up here.
            foreach (Form f in System.Windows.Forms.Application.OpenForms)
                if (!(f is RibbonWindow)) output.WriteLine("window: " + f.Text);
            output.Write(Host.Describe(host.Presentation));
        }

        // Stops written as #RRGGBB@POSITION[~TRANSPARENCY].
        static void Gradient(PowerPoint.FillFormat fill, string[] stops)
        {
            // Starts from a two-stop gradient; the first two specs overwrite those stops and each
            // further spec is inserted as a new stop. gradient:#FF0000@0,#0000FF@1~0.5 gives red
            // at 0 and blue at 1 with transparency 0.5; a single spec leaves the second default
            // stop as it was.
            fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
            for (int i = 0; i < stops.Length; i++)
            {
                // Splitting on both @ and ~ yields colour, position and, when present,
                // transparency.
                var parts = stops[i].Split('@', '~');
                float position = float.Parse(parts[1]), transparency = parts.Length > 2 ? float.Parse(parts[2]) : 0;
                if (i >= 2) fill.GradientStops.Insert(Color(parts[0]), position, transparency);
                else
                {
                    fill.GradientStops[i + 1].Color.RGB = Color(parts[0]);
                    fill.GradientStops[i + 1].Position = position;
                    fill.GradientStops[i + 1].Transparency = transparency;
                }
            }
        }

        void AddShape(List<string> a)
        {
            var shapes = Current.Shapes;
            // Words are NAME, KIND, LEFT, TOP, WIDTH and HEIGHT, then options; the numbers parse
            // with the current culture.
            float l = float.Parse(a[2]), t = float.Parse(a[3]), w = float.Parse(a[4]), h = float.Parse(a[5]);
            PowerPoint.Shape s;
            // Picture and media paths are resolved against the current folder; table:3,4 makes 3
            // rows and 4 columns; a line runs from LEFT,TOP to LEFT+WIDTH,TOP+HEIGHT; any kind not
            // listed other than oval makes a rectangle.
            if (a[1].StartsWith("picture:")) s = shapes.AddPicture(Path.GetFullPath(a[1].Substring(8)), MsoTriState.msoFalse, MsoTriState.msoTrue, l, t, w, h);
            else if (a[1].StartsWith("table:")) s = shapes.AddTable(int.Parse(a[1].Substring(6).Split(',')[0]), int.Parse(a[1].Split(',')[1]), l, t, w, h);
            else if (a[1].StartsWith("media:")) s = shapes.AddMediaObject2(Path.GetFullPath(a[1].Substring(6)), MsoTriState.msoTrue, MsoTriState.msoFalse, l, t, w, h);
            else if (a[1] == "line") s = shapes.AddLine(l, t, l + w, t + h);
            else if (a[1] == "textbox") s = shapes.AddTextbox(PowerPoint.MsoTextOrientation.msoTextOrientationHorizontal, l, t, w, h);
            else s = shapes.AddShape(a[1] == "oval" ? MsoAutoShapeType.msoShapeOval : MsoAutoShapeType.msoShapeRectangle, l, t, w, h);
            // Named before the options apply, so Find reaches the shape by this name from now on.
            s.Name = a[0];
            foreach (var option in a.Skip(6))
            {
                // Each option splits at its first =, so a value may itself contain =; an option
                // without = makes Substring throw, which the runner reports as an error line.
                var key = option.Substring(0, option.IndexOf('='));
                var value = option.Substring(key.Length + 1);
                switch (key)
                {
                    case "fill":
                    case "textfill":
                        // textfill works on the text's font fill through TextFrame2; a gradient
                        // goes to either fill, a textfill value otherwise must be a colour, and
                        // fill=none hides the shape's fill.
                        var fill = key == "fill" ? s.Fill : s.TextFrame2.TextRange.Font.Fill;
                        if (value.StartsWith("gradient:")) Gradient(fill, value.Substring(9).Split(','));
                        else if (key == "textfill") { fill.Solid(); fill.ForeColor.RGB = Color(value); }
                        else if (value == "none") s.Fill.Visible = MsoTriState.msoFalse;
                        else { s.Fill.Solid(); s.Fill.ForeColor.RGB = Color(value); }
                        break;
                    case "line":
                        if (value == "none") s.Line.Visible = MsoTriState.msoFalse;
                        else { s.Line.Visible = MsoTriState.msoTrue; s.Line.ForeColor.RGB = Color(value); }
                        break;
                    case "text":
                        // The two characters \r in the value become a paragraph break.
                        s.TextFrame.TextRange.Text = value.Replace("\\r", "\r");
                        break;
                    case "colors":
                        var colors = value.Split(',');
                        var text = s.TextFrame.TextRange;
                        // Character i takes colour i, and characters past the list take the last
                        // colour: text=abcd with colors=#FF0000,#00FF00 makes a red and b, c and d
                        // green. Only text present when this runs is coloured, so text= must come
                        // earlier on the line.
                        for (int i = 1; i <= text.Length; i++) text.Characters(i, 1).Font.Color.RGB = Color(colors[Math.Min(i, colors.Length) - 1]);
                        break;
                    case "link":
                        s.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Hyperlink.Address = value;
                        break;
                    case "textlink":
                        s.TextFrame.TextRange.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Hyperlink.Address = value;
                        break;
                    case "lock":
                        // Only 1 locks the aspect ratio; any other value unlocks it.
                        s.LockAspectRatio = value == "1" ? MsoTriState.msoTrue : MsoTriState.msoFalse;
                        break;
                    case "rotation":
                        s.Rotation = float.Parse(value);
                        break;
                    default:
                        throw new ArgumentException("unknown option " + key);
                }
            }
        }
    }

    /// <summary>The ribbon in a window: a row of buttons for each group; a click raises the control's Click.</summary>
    public class RibbonWindow : Form
    {
        readonly Host host;
        /// <summary>
        /// Shows Describe's output and the messages, read-only and unwrapped so each shape stays on
        /// one line.
        /// </summary>
        readonly TextBox shapes = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };

        public RibbonWindow(Host host)
        {
            this.host = host;
            Text = "PowerPoint (example host)";
            Size = new Size(1100, 700);
            // Holds one group box per ribbon group across all tabs, scrolling sideways when they
            // do not fit.
            var ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 300, AutoScroll = true, WrapContents = false };
            foreach (var group in host.Ribbon.Tabs.SelectMany(t => t.Groups))
            {
                var box = new GroupBox { Text = group.Label, Height = 275 };
                var row = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
                // A split button contributes itself followed by its items; the group's dialog
                // launcher, when present, comes last.
                var controls = group.Items.SelectMany(c => c is RibbonSplitButton sb ? new[] { c }.Concat(sb.Items) : new[] { c }).ToList();
                if (group.DialogLauncher != null) controls.Add(group.DialogLauncher);
                // Only RibbonButton kinds become buttons, since Host.Click can only click those; a
                // button without a label shows an arrow.
                foreach (var control in controls.OfType<RibbonButton>())
                {
                    var button = new Button { Text = control.Label ?? "↘", Width = 170, Tag = control };
                    // A control without a name is clicked as the group's name plus
                    // .DialogLauncher; the view refreshes after the click returns.
                    button.Click += (s, e) => { host.Click(control.Name ?? group.Name + ".DialogLauncher"); Refresh(); };
                    row.Controls.Add(button);
                }
                // Sizes the box for columns of eight, 176 pixels each plus 12: ten controls give 2
                // columns and 364 pixels; the count includes controls that got no button.
                box.Width = (controls.Count + 7) / 8 * 176 + 12;
                box.Controls.Add(row);
                ribbon.Controls.Add(box);
            }
            // Windows Forms docks controls in reverse order of the collection, so the top panel
            // added second takes its strip first and the text box fills what remains.
            Controls.Add(shapes);
            Controls.Add(ribbon);
            // Refreshes every 500 ms so changes made outside a button click, such as by a tool
            // window, also show up.
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) => Refresh();
            timer.Start();
            Refresh();
        }

        public override void Refresh()
        {
            foreach (var b in Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<GroupBox>()).SelectMany(g => g.Controls[0].Controls.OfType<Button>()))
                b.Enabled = ((RibbonButton)b.Tag).Enabled;
            var text = Host.Describe(host.Presentation) + string.Join(Environment.NewLine, host.Messages.Select(m => "message: " + m));
            // The text is replaced only when it differs, so an unchanged view keeps its scroll
            // position across timer ticks.
            if (shapes.Text != text) shapes.Text = text;
        }
    }
}
