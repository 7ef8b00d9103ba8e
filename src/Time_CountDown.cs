/*
 * Counts down a span of minutes and seconds. Start turns the two boxes into an end time and starts
 * a 200 ms timer. Each Tick shows the whole seconds still left as mm:ss. Once none remain, Tick
 * stops the timer, shows a time-up message and plays the system exclamation sound.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace OneKeyTools10
{
    /// <summary>The countdown timer: counts a set time down on screen and says when it is up.</summary>
    public class Time_CountDown : ToolWindow
    {
        readonly NumericUpDown minutes, seconds;
        readonly Label display;
        /// <summary>
        /// The short interval makes the display change within about 0.2 s of each second boundary.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 200 };
        DateTime end;

        public Time_CountDown() : base("倒计时器", Globals.Ribbons.Ribbon1.button154)
        {
            display = AddRow(new Label { Text = "00:00", Font = new Font("微软雅黑", 26F), TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.FromArgb(224, 67, 67) }, 50);
            AddLabel("分钟");
            minutes = AddRow(new NumericUpDown { Minimum = 0, Maximum = 999, Value = 5 }, 23);
            AddLabel("秒");
            seconds = AddRow(new NumericUpDown { Minimum = 0, Maximum = 59 }, 23);
            AddButton("开始", Start);
            AddButton("停止", timer.Stop, accent: false);
            timer.Tick += (s, e) => Tick();
            // The timer is disposed when the window closes.
            FormClosed += (s, e) => timer.Dispose();
        }

        void Start()
        {
            // For example, 5 minutes and 0 seconds set the end 300 seconds from now. 0 and 0 set
            // it to now, so the first Tick finishes at once.
            end = DateTime.Now.AddSeconds((double)(minutes.Value * 60 + seconds.Value));
            timer.Start();
            Tick();
        }

        void Tick()
        {
            // Rounding up means 299.2 seconds left still shows 05:00, and 00:00 never shows. With
            // more than 99 minutes the minutes field just gets wider, for example 999:00.
            int left = (int)Math.Ceiling((end - DateTime.Now).TotalSeconds);
            if (left > 0)
            {
                display.Text = string.Format("{0:00}:{1:00}", left / 60, left % 60);
                return;
            }
            timer.Stop();
            display.Text = "时间到！";
            SystemSounds.Exclamation.Play();
        }
    }
}
