/*
 * Handles button80's click by creating and showing a new Color_Picker window without blocking
 * PowerPoint, then disabling button80; nothing in this file enables it again.
 */
using Microsoft.Office.Tools.Ribbon;
using Office = Microsoft.Office.Core;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Speech.Synthesis;

namespace OneKeyTools10
{
    public partial class Ribbon1 : global::Microsoft.Office.Tools.Ribbon.RibbonBase
    {

        public void Button80_Click(object sender, RibbonControlEventArgs e)
        {
              Color_Picker cp = null;
            if (cp == null || cp.IsDisposed)
            {
                cp = new Color_Picker();
                cp.Show();
                button80.Enabled = false;
            }
        }

    }
}
