/*
 * Provides a 640 by 400 drawing surface. A press records the starting point. Each move with the
 * left button held draws a round-capped red segment, 3 pixels wide, from the last point into the
 * board's bitmap, then moves the last point on. Clear paints the bitmap white.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OneKeyTools10
{
    /// <summary>A whiteboard: the mouse draws on it with the left button held; it can be cleared.</summary>
    public class Whiteboard : ToolWindow
    {
        readonly PictureBox board = new PictureBox { Location = new Point(16, 44), Size = new Size(640, 400), BackColor = Color.White, Cursor = Cursors.Cross };
        readonly Pen pen = new Pen(Color.FromArgb(224, 67, 67), 3) { StartCap = LineCap.Round, EndCap = LineCap.Round };
        Point last;

        /// <summary>
        /// No ribbon control is passed, so nothing is re-enabled when this window closes.
        /// </summary>
        public Whiteboard() : base("白板", null)
        {
            // The bitmap must exist before Clear, which draws into it.
            board.Image = new Bitmap(board.Width, board.Height);
            Clear();
            board.MouseDown += (s, e) => last = e.Location;
            board.MouseMove += (s, e) =>
            {
                if (e.Button != MouseButtons.Left) return;
                using (var g = Graphics.FromImage(board.Image))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawLine(pen, last, e.Location);
                }
                last = e.Location;
                // Drawing into the Image does not repaint the box, so the box is invalidated.
                board.Invalidate();
            };
            Controls.Add(board);
            var clear = Style(new Button { Text = "清空", Location = new Point(576, 450), Size = new Size(80, 30) }, false);
            clear.Click += (s, e) => Clear();
            Controls.Add(clear);
            // The board and button are not placed with AddRow, so the size the frame set is
            // replaced here.
            ClientSize = new Size(672, 490);
        }

        void Clear()
        {
            using (var g = Graphics.FromImage(board.Image)) g.Clear(Color.White);
            board.Invalidate();
        }
    }
}
