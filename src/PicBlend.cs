/*
 * Converts packed colours, held as an int whose low byte the code treats as red, to and from hue,
 * saturation and lightness on a 0 to 255 scale, and shifts their channels by short text commands.
 * Most of the code blends selected PowerPoint pictures pixel by pixel. Blend exports each shape to
 * a PNG file and rescales it so that one pixel equals one point. It then asks ImageSize where a
 * later picture overlaps the first and combines the overlapping pixels with one of twelve formulas
 * or a plain multiply. Each result is saved as a PNG and inserted on the slide in the later
 * picture's place, after which the temporary files and the blended shape are deleted. The methods
 * keep no shared fields: what passes between calls is a fixed set of temporary file names under
 * the path prefix Blend receives, plus Blend's base bitmap, which every pair reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using NAudio;
using NAudio.Wave;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;
using System.Dynamic;
using System.Resources;

namespace OneKeyTools10
{
    /// <summary>
    /// PicBlend has no fields, so calls do not affect one another. Nrgb and Nrgb2 build on Rgb2Hsl
    /// and Hsl2Rgb, and Blend builds on ResizeImage and ImageSize.
    /// </summary>
    class PicBlend
    {
        /// <summary>
        /// Splits a packed colour into three bytes, taken low first as red, green and blue, and
        /// converts them with Rgb2Hsl. The packed result comes back unpacked as a three-item list
        /// in the order hue, saturation, lightness, each 0 to 255. Bits above the third byte are
        /// dropped by the final % 256.
        /// </summary>
        public List<int> RGB2HSL(int rgb)
        {
            int R, G, B;
            // The three lines peel off bytes with % and /. For 0x336699 (3368601) they give 153
            // (0x99), 102 (0x66) and 51 (0x33), so 0x99 is taken as red.
            R = rgb % 256;
            G = (rgb / 256) % 256;
            B = ((rgb / 256) / 256) % 256;
            int HSL = Rgb2Hsl(R, G, B);
            // Rgb2Hsl packs as h + s*256 + l*65536, so the same byte peeling yields hue first.
            return (new List<int> { HSL % 256, (HSL / 256) % 256, ((HSL / 256) / 256) % 256 });
        }
        /// <summary>
        /// Converts red, green and blue in 0 to 255 into hue, saturation and lightness scaled to 0
        /// to 255, and returns them packed as h + s*256 + l*65536, the layout RGB2HSL and Nrgb
        /// unpack. Each component is rounded half up before packing. A sixth of the hue circle is
        /// 42 steps, with green centred on 85 and blue on 170. Worked example: pure red (255, 0, 0)
        /// gives hue 0, lightness 128 and saturation 255.
        /// </summary>
        public int Rgb2Hsl(int r, int g, int b)
        {
            // The three components stay floats until the final packing, so the rounding steps can
            // inspect their fractions.
            float h = 0, l = 0, s = 0;
            //计算色调分量
            float max = Math.Max(Math.Max(r, g), b);
            // max and min are floats, so the hue and saturation divisions below are done in
            // floating point.
            float min = Math.Min(Math.Min(r, g), b);
            // All three channels equal means a grey with no hue; saturation is also forced to 0
            // further down for this case.
            if (max == min)
                h = 0;
            else
            {
                // Red is largest. The hue is 0 to 42 when green is at least blue. When blue
                // exceeds green, the negative term is lifted by 255 so the hue lands between about
                // 213 and 255 rather than below zero: (255, 0, 128) gives 42*(-128)/255 + 255 =
                // 233.92.
                if (max == r)
                {
                    if (g >= b)
                        h = 42 * (float)(g - b) / (max - min) + 0;
                    else
                        h = 42 * (float)(g - b) / (max - min) + 255;
                }
                // The max != r test leaves ties between red and green to the red branch, so (255,
                // 255, 0) keeps 42. Ties between green and blue are decided here, because the blue
                // test below requires max != g: (0, 255, 255) gives 42 + 85 = 127.
                if (max == g && max != r)
                    h = 42 * (float)(b - r) / (max - min) + 85;
                // This test does not exclude max == r, so a colour whose red and blue tie above
                // green takes its hue from here. (255, 0, 255) ends at 42 + 170 = 212, overwriting
                // the 213 set by the red branch.
                if (max == b && max != g)
                    h = 42 * (float)(r - g) / (max - min) + 170;
            }
            // Rounds half up: 233.92 truncates to 233, and since 233.92 >= 233.5 it becomes 234.
            // The hue is never negative at this point, so the (int) cast acts as a floor.
            if (h >= (int)h + 0.5f)
                h = (int)h + 1;
            //计算亮度分量
            l = (max + min) / 2f;
            // A channel sum of exactly 255, as in (255, 0, 0), gives lightness 128.
            if (max + min == 255)
                l = 128;
            // Same half-up rounding for lightness: (200 + 51)/2 = 125.5 becomes 126.
            if (l >= (int)l + 0.5f)
                l = (int)l + 1;
            //计算饱和度分量
            if (l == 0 || max == min)
                s = 0;
            else if (l <= 127)
                s = 255 * (float)(max - min) / (max + min);
            else
                s = 255 * (float)(max - min) / (510 - (max + min));
            // Saturation is computed from the rounded lightness, and the test l <= 127 picks the
            // formula. At or below 127 the denominator is max + min; above it, the denominator is
            // 510 - (max + min), the distance from white. For (200, 100, 100): lightness 150, s =
            // 255*100/(510 - 300) = 121.43, rounded here to 121.
            if (s >= (int)s + 0.5f)
                s = (int)s + 1;
            // Pure red packs to 0 + 255*256 + 128*65536 = 8453888.
            return ((int)h + (int)s * 256 + (int)l * 256 * 256);
        }
        /// <summary>
        /// Takes hue, saturation and lightness in 0 to 255 and scales each to 0 to 1. It runs the
        /// two-temporaries HSL-to-RGB formula and returns red + green*256 + blue*65536, with each
        /// channel truncated rather than rounded. Here the whole 0 to 255 hue range is one circle,
        /// whereas Rgb2Hsl spaces its sixths 42 apart.
        /// </summary>
        public int Hsl2Rgb(int h, int s, int l)
        {
            float hh, ll, ss;
            // Dividing by 255 maps 255 to exactly 1, so a hue of 255 gives the same channel mix as
            // a hue of 0 after the wrap below.
            hh = h / 255f;
            ss = s / 255f;
            ll = l / 255f;
            float r = 0, g = 0, b = 0;
            int R, G, B;
            // Zero saturation is a grey: all three channels take the lightness. Hsl2Rgb(x, 0, 255)
            // gives 255 + 255*256 + 255*65536 = 16777215 for any hue x.
            if (ss == 0)
            {
                g = ll; b = ll; r = ll;
            }
            else
            {
                float temp1 = 0;
                // temp1 is the top of each channel's range and temp2 = 2l - temp1 the bottom.
                // Below half lightness, temp1 = l(1 + s); otherwise it is l + s - l*s. With s at 1
                // and l at 0.25, temp1 is 0.5 and temp2 is 0.
                if (ll < 0.5f)
                    temp1 = ll * (1f + ss);
                else
                    temp1 = ll + ss - ll * ss;

                float temp2 = 2f * ll - temp1;
                // Each channel reads the hue at its own phase: red a third of the circle ahead,
                // blue a third behind, green at the hue itself.
                float rTemp = hh + 1f / 3f;
                float gTemp = hh;
                float bTemp = hh - 1f / 3f;

                // Wraps each phase into 0 to 1. One step is enough because the hue fraction lies
                // in 0 to 1, so the shifted phases stay within -1/3 to 4/3. For hue 0, blue's -1/3
                // becomes 2/3.
                if (rTemp < 0f)
                    rTemp = rTemp + 1;
                else if (rTemp > 1f)
                    rTemp = rTemp - 1;
                else
                    rTemp = rTemp + 0;
                if (gTemp < 0f)
                    gTemp = gTemp + 1;
                else if (gTemp > 1f)
                    gTemp = gTemp - 1;
                else
                    gTemp = gTemp + 0;
                if (bTemp < 0f)
                    bTemp = bTemp + 1;
                else if (bTemp > 1f)
                    bTemp = bTemp - 1;
                else
                    bTemp = bTemp + 0;

                // Each channel follows four bands: a rising ramp from temp2 to temp1 over the
                // first sixth, flat at temp1 until one half, a falling ramp until two thirds, then
                // temp2. At hue 0, red's phase 1/3 is on the flat band (temp1), green's 0 is at
                // the start of the ramp (temp2), and blue's 2/3 is on temp2, so red dominates.
                if (rTemp < 1f / 6f)
                    r = temp2 + (temp1 - temp2) * 6f * rTemp;
                else if (rTemp < 0.5f)
                    r = temp1;
                else if (rTemp < 2f / 3f)
                    r = temp2 + (temp1 - temp2) * 6f * (2f / 3f - rTemp);
                else
                    r = temp2;

                // Green and blue use the same bands as red, only at their own phase.
                if (gTemp < 1f / 6f)
                    g = temp2 + (temp1 - temp2) * 6f * gTemp;
                else if (gTemp < 0.5f)
                    g = temp1;
                else if (gTemp < 2f / 3f)
                    g = temp2 + (temp1 - temp2) * 6f * (2f / 3f - gTemp);
                else
                    g = temp2;

                if (bTemp < 1f / 6f)
                    b = temp2 + (temp1 - temp2) * 6f * bTemp;
                else if (bTemp < 0.5f)
                    b = temp1;
                else if (bTemp < 2f / 3f)
                    b = temp2 + (temp1 - temp2) * 6f * (2f / 3f - bTemp);
                else
                    b = temp2;

            }
            // Truncation: 0.999 * 255 = 254.7 becomes 254, not 255.
            R = (int)(r * 255f);
            G = (int)(g * 255f);
            B = (int)(b * 255f);
            // Packed with red in the low byte, the same layout RGB2HSL and Nrgb unpack.
            return (R + G * 256 + B * 256 * 256);
        }
        /// <summary>
        /// Applies a text command such as "l,20" or "rg -15" to a packed colour. The first token
        /// names the channels; the second is a signed whole number added to each. Commands built
        /// from h, s and l shift the Rgb2Hsl components and convert back with Hsl2Rgb. Commands
        /// built from r, g and b shift the raw bytes. Every shifted channel is clamped to 0 to 255,
        /// so hue never wraps around.
        /// </summary>
        public int Nrgb(string txt, int rgb)
        {
            // The separators are space, ASCII comma and full-width comma. Split keeps empty
            // entries, so "h  10" with two spaces leaves an empty second token and int.Parse
            // throws; a missing number makes the index throw. Tokens after the second are ignored,
            // and command matching is exact and case-sensitive.
            string[] temp = txt.Trim().Split(Char.Parse(" "), Char.Parse(","), Char.Parse("，")).ToArray();
            // temp[0] is the command word; temp[1] is the amount, which may be negative.
            string t = Convert.ToString(temp[0]);
            int c = int.Parse(temp[1]);

            // x1, y1 and z1 are the raw bytes, low first; x, y and z are hue, saturation and
            // lightness. Both sets are computed whatever the command.
            int x1 = rgb % 256;
            int y1 = (rgb / 256) % 256;
            int z1 = ((rgb / 256) / 256) % 256;
            int HSL = Rgb2Hsl(x1, y1, z1);
            int x = HSL % 256;
            int y = (HSL / 256) % 256;
            int z = ((HSL / 256) / 256) % 256;
            // end keeps 0 unless a case below matches. The command strings are distinct, so at
            // most one case writes it.
            int end = 0;

            // Single-component HSL case: "h,10" on pure red (hue 0, saturation 255, lightness 128)
            // asks Hsl2Rgb for (10, 255, 128). A hue of 250 plus 10 clamps to 255 rather than
            // wrapping to 5.
            if (t == "h")
            {
                // Clamping after the addition means "s,-300" yields saturation 0, which Hsl2Rgb
                // turns into a grey.
                int c1 = x + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                end = Hsl2Rgb(c1, y, z);
            }
            if (t == "s")
            {
                int c1 = y + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                end = Hsl2Rgb(x, c1, z);
            }
            // "l,255" or any amount pushing lightness to 255 gives white whatever the hue, since
            // temp1 and temp2 both become 1 in Hsl2Rgb.
            if (t == "l")
            {
                int c1 = z + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                end = Hsl2Rgb(x, y, c1);
            }
            // Two- and three-letter HSL commands add the same amount to each named component and
            // clamp each one separately.
            if (t == "hs")
            {
                int c1 = x + c; int c2 = y + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = Hsl2Rgb(c1, c2, z);
            }
            if (t == "hl")
            {
                int c1 = x + c; int c2 = z + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = Hsl2Rgb(c1, y, c2);
            }
            if (t == "sl")
            {
                int c1 = y + c; int c2 = z + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = Hsl2Rgb(x, c1, c2);
            }
            if (t == "hsl")
            {
                int c1 = x + c; int c2 = y + c; int c3 = z + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                if (c3 > 255) c3 = 255; else if (c3 < 0) c3 = 0;
                end = Hsl2Rgb(c1, c2, c3);
            }

            // Byte commands skip the HSL round trip, so untouched bytes come back exactly. "r,10"
            // on 250 + 100*256 clamps the low byte to 255 and returns 255 + 100*256 = 25855.
            if (t == "r")
            {
                int c1 = x1 + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                // Only the low byte changes; the other two are repacked as read.
                end = c1 + y1 * 256 + z1 * 256 * 256;
            }
            if (t == "g")
            {
                int c1 = y1 + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                end = x1 + c1 * 256 + z1 * 256 * 256;
            }
            if (t == "b")
            {
                int c1 = z1 + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                end = x1 + y1 * 256 + c1 * 256 * 256;
            }
            if (t == "rg")
            {
                int c1 = x1 + c; int c2 = y1 + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = c1 + c2 * 256 + z1 * 256 * 256;
            }
            if (t == "rb")
            {
                int c1 = x1 + c; int c2 = z1 + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = c1 + y1 * 256 + c2 * 256 * 256;
            }
            // The command is spelled "bg", so "gb" matches nothing and returns 0. c1 holds the
            // third byte and c2 the second, and the packing puts each back in its own place.
            if (t == "bg")
            {
                int c1 = z1 + c; int c2 = y1 + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = x1 + c2 * 256 + c1 * 256 * 256;
            }
            if (t == "rgb")
            {
                int c1 = x1 + c; int c2 = y1 + c; int c3 = z1 + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                if (c3 > 255) c3 = 255; else if (c3 < 0) c3 = 0;
                // "rgb,-255" on any colour yields black, 0.
                end = c1 + c2 * 256 + c3 * 256 * 256;
            }
            // An unknown command returns 0, which is the same value as black.
            return end;
        }
        /// <summary>
        /// Handles commands exactly as Nrgb does, except that the parsed amount is multiplied by pc
        /// first. "l,5" with pc 3 adds 15 to lightness, and a negative pc reverses the direction.
        /// Clamping happens after the multiplication, so large products still end at 0 or 255.
        /// </summary>
        public int Nrgb2(string txt, int rgb, int pc)
        {
            // Same tokenising, and the same failures on doubled separators or a missing amount, as
            // in Nrgb.
            string[] temp = txt.Trim().Split(Char.Parse(" "), Char.Parse(","), Char.Parse("，")).ToArray();
            string t = Convert.ToString(temp[0]);
            int c = int.Parse(temp[1]) * pc;

            // From here on the steps match Nrgb, using the scaled amount.
            int x1 = rgb % 256;
            int y1 = (rgb / 256) % 256;
            int z1 = ((rgb / 256) / 256) % 256;
            int HSL = Rgb2Hsl(x1, y1, z1);
            int x = HSL % 256;
            int y = (HSL / 256) % 256;
            int z = ((HSL / 256) / 256) % 256;
            int end = 0;

            if (t == "h")
            {
                int c1 = x + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                end = Hsl2Rgb(c1, y, z);
            }
            if (t == "s")
            {
                int c1 = y + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                end = Hsl2Rgb(x, c1, z);
            }
            if (t == "l")
            {
                int c1 = z + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                end = Hsl2Rgb(x, y, c1);
            }
            if (t == "hs")
            {
                int c1 = x + c; int c2 = y + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = Hsl2Rgb(c1, c2, z);
            }
            if (t == "hl")
            {
                int c1 = x + c; int c2 = z + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = Hsl2Rgb(c1, y, c2);
            }
            if (t == "sl")
            {
                int c1 = y + c; int c2 = z + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = Hsl2Rgb(x, c1, c2);
            }
            if (t == "hsl")
            {
                int c1 = x + c; int c2 = y + c; int c3 = z + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                if (c3 > 255) c3 = 255; else if (c3 < 0) c3 = 0;
                end = Hsl2Rgb(c1, c2, c3);
            }

            // Byte commands use the scaled amount as well: "b,2" with pc 10 adds 20 to the third
            // byte.
            if (t == "r")
            {
                int c1 = x1 + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                end = c1 + y1 * 256 + z1 * 256 * 256;
            }
            if (t == "g")
            {
                int c1 = y1 + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                end = x1 + c1 * 256 + z1 * 256 * 256;
            }
            if (t == "b")
            {
                int c1 = z1 + c; if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                end = x1 + y1 * 256 + c1 * 256 * 256;
            }
            if (t == "rg")
            {
                int c1 = x1 + c; int c2 = y1 + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = c1 + c2 * 256 + z1 * 256 * 256;
            }
            if (t == "rb")
            {
                int c1 = x1 + c; int c2 = z1 + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = c1 + y1 * 256 + c2 * 256 * 256;
            }
            if (t == "bg")
            {
                int c1 = z1 + c; int c2 = y1 + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                end = x1 + c2 * 256 + c1 * 256 * 256;
            }
            if (t == "rgb")
            {
                int c1 = x1 + c; int c2 = y1 + c; int c3 = z1 + c;
                if (c1 > 255) c1 = 255; else if (c1 < 0) c1 = 0;
                if (c2 > 255) c2 = 255; else if (c2 < 0) c2 = 0;
                if (c3 > 255) c3 = 255; else if (c3 < 0) c3 = 0;
                end = c1 + c2 * 256 + c3 * 256 * 256;
            }
            return end;
        }
        /// <summary>
        /// Draws bmp into a new bitmap of newW by newH pixels with bicubic interpolation and
        /// returns it. On success the source bitmap is disposed, so callers must use only the
        /// returned one. Blend reassigns its variable for this reason, which also releases the PNG
        /// file the source was loaded from so the file can be deleted later. Any exception, such as
        /// a size that truncates to 0, returns null instead.
        /// </summary>
        public Bitmap ResizeImage(Bitmap bmp, float newW, float newH)
        {
            try
            {
                // The float sizes are truncated, so 199.9 points become 199 pixels.
                int w = (int)newW, h = (int)newH;
                // A new Bitmap of this constructor is 32-bit ARGB, so transparency in the exported
                // PNG survives the resize.
                Bitmap b = new Bitmap(w, h);
                Graphics g = Graphics.FromImage(b);
                // These settings affect only how the stretch is sampled and blended, not the size
                // of the result.
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                // The whole source rectangle is mapped onto the whole destination, stretching
                // without keeping the aspect ratio.
                g.DrawImage(bmp, new Rectangle(0, 0, w, h), new Rectangle(0, 0, bmp.Width, bmp.Height),
                    GraphicsUnit.Pixel);
                // The Graphics object is released before the new bitmap is handed to the caller.
                g.Dispose();
                // The source is disposed only on this path; if an exception jumps to the catch,
                // this line is skipped.
                bmp.Dispose();
                return b;
            }
            catch
            {
                // Callers receive null rather than an exception.
                return null;
            }
        }
        /// <summary>
        /// Finds where two pictures overlap on the slide. Each bitmap is centred on its shape's
        /// centre. Because Blend sizes bitmaps to the shape size in points, bitmap pixels and slide
        /// points measure alike. Returns six numbers: overlap width and height, the overlap's left
        /// and top offset inside bmp0, then the same two offsets inside bmp1. With no overlap the
        /// first number is -1 and the rest are 0; if anything throws, such as a null bitmap, the
        /// result is null.
        /// </summary>
        public int[] ImageSize(PowerPoint.Shape npic0, PowerPoint.Shape npic1, Bitmap bmp0, Bitmap bmp1)
        {
            try
            {
                // The centres come from the shapes, not the bitmaps, so a bitmap a pixel narrower
                // after truncation in ResizeImage still sits where its shape is.
                float centerX0 = npic0.Left + npic0.Width / 2;
                float centerX1 = npic1.Left + npic1.Width / 2;
                float centerY0 = npic0.Top + npic0.Height / 2;
                float centerY1 = npic1.Top + npic1.Height / 2;
                // left0 to bottom1 are the left, top, right and bottom edges of each bitmap on the slide.
                // For example, a shape at Left 100 with Width 200 has its centre at 200; a
                // 200-pixel bitmap on it then spans 100 to 300. Halves are kept, so a bitmap of
                // an odd width spans exactly that width.
                float left0 = centerX0 - bmp0.Width / 2f;
                float left1 = centerX1 - bmp1.Width / 2f;
                float top0 = centerY0 - bmp0.Height / 2f;
                float top1 = centerY1 - bmp1.Height / 2f;
                float right0 = centerX0 + bmp0.Width / 2f;
                float right1 = centerX1 + bmp1.Width / 2f;
                float bottom0 = centerY0 + bmp0.Height / 2f;
                float bottom1 = centerY1 + bmp1.Height / 2f;
                // wo and wt are the overlap width and height, wx and wy its offset in picture 0,
                // xx and xy its offset in picture 1. The horizontal and vertical cases are tested
                // in order, and a later match overwrites an earlier one.
                int wx = 0, wy = 0, wo = 0, wt = 0, xx = 0, xy = 0;
                // Picture 1 sticks out past the left edge of picture 0. The overlap runs from left0
                // to right1, and it starts left0 - left1 pixels into picture 1. For example, with left0 = 100,
                // left1 = 50 and right1 = 250, wo is 150 and xx is 50.
                if (left1 < left0 && right1 > left0)
                {
                    wx = 0;
                    wo = (int)(right1 - left0);
                    xx = (int)(left0 - left1);
                }
                // Picture 1 lies inside picture 0 horizontally, so the whole of its width
                // overlaps, starting left1 - left0 pixels into picture 0.
                if (left1 >= left0 && right1 <= right0)
                {
                    wx = (int)(left1 - left0);
                    wo = bmp1.Width;
                    xx = 0;
                }
                // Picture 1 sticks out past the right edge of picture 0. The overlap starts left1
                // - left0 into picture 0 and at picture 1's own left edge. With left0 100, right0
                // 300, left1 250 and right1 400, wx is 150 and wo is 50.
                if (left1 < right0 && right1 > right0)
                {
                    wx = (int)(left1 - left0);
                    // The (int) casts truncate fractional edges: a span of 49.5 becomes 49.
                    wo = (int)(right0 - left1);
                    xx = 0;
                }
                // Picture 1 spans all of picture 0. This case also satisfies the first and third
                // tests, so it must come last to replace their results with picture 0's full
                // width. With left0 100, right0 300, left1 50 and right1 400, the first test gives
                // wo 300 and the third gives wo 250; this one settles on wo 200, wx 0 and xx 50.
                if (left1 < left0 && right1 > right0)
                {
                    wx = 0;
                    wo = bmp0.Width;
                    xx = (int)(left0 - left1);
                }

                // Same cases for rows, starting with picture 1 sticking out above. With top0 0,
                // top1 -50 and bottom1 100, the overlap is 100 rows high and starts 50 rows into
                // picture 1.
                if (top1 < top0 && bottom1 > top0)
                {
                    wy = 0;
                    wt = (int)(bottom1 - top0);
                    xy = (int)(top0 - top1);
                }
                // Picture 1 fits inside picture 0 vertically, so all its rows overlap, starting
                // top1 - top0 rows into picture 0.
                if (top1 >= top0 && bottom1 <= bottom0)
                {
                    wy = (int)(top1 - top0);
                    wt = bmp1.Height;
                    xy = 0;
                }
                // Picture 1 sticks out below picture 0, and the overlap runs from top1 to bottom0.
                // With top0 0, bottom0 200, top1 150 and bottom1 300, wy is 150 and wt is 50.
                if (top1 < bottom0 && bottom1 > bottom0)
                {
                    wy = (int)(top1 - top0);
                    wt = (int)(bottom0 - top1);
                    xy = 0;
                }
                // Picture 1 covers picture 0's full height. As with the horizontal case, it must
                // follow the two partial tests it also satisfies.
                if (top1 < top0 && bottom1 > bottom0)
                {
                    wy = 0;
                    wt = bmp0.Height;
                    xy = (int)(top0 - top1);
                }

                // Separation on either axis, including edges that only touch, means no shared
                // pixel. This test runs after the cases, so it replaces whatever they set; -1 in
                // the first slot is the marker Blend checks.
                if (right1 <= left0 || right0 <= left1 || bottom0 <= top1 || bottom1 <= top0)
                {
                    wo = -1;
                    wt = 0;
                    wx = 0;
                    wy = 0;
                    xx = 0;
                    xy = 0;
                }
                // Blend reads these back by index in this exact order.
                return (new int[] { wo, wt, wx, wy, xx, xy });
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Blends the first picture of range with each later one. It uses the formula chosen by
        /// type when the PicMix setting is 1, and a multiply otherwise. Each shape is exported to
        /// PNG under the apath prefix, loaded, and scaled to one pixel per point so ImageSize can
        /// match pixels to slide positions. Each pair's result is added as a new picture where the
        /// later shape was, and that shape is deleted. The first picture is only ever read, so each
        /// later shape is blended with the unchanged first one, never with earlier results.
        /// </summary>
        public unsafe void Blend(string apath, PowerPoint.Slide slide, PowerPoint.ShapeRange range, int type)
        {
            // left and top hold the base picture's centre and are used only when that picture is
            // rotated.
            float left = 0, top = 0;
            // The base picture's bitmap, created on the first pass and read by every later pass.
            Bitmap Bmp = null;
            // Ends up as either the original first shape or, when that shape is rotated, its
            // flattened copy.
            PowerPoint.Shape shape0 = null;
            // Shape ranges are indexed from 1, hence the loop bounds. A single-shape range only
            // exports the base picture and then cleans up.
            int num = range.Count;
            for (int i = 1; i <= num; i++)
            {
                //第一张图
                if (i == 1)
                {
                    shape0 = range[i];
                    //是否旋转
                    if (shape0.Rotation != 0)
                    {
                        // A rotated shape is copied and pasted back as a PNG picture, flattening
                        // the rotation into a new shape. The copy is then moved so its centre
                        // matches the centre recorded before pasting. The original base shape
                        // stays on the slide.
                        left = shape0.Left + shape0.Width / 2; top = shape0.Top + shape0.Height / 2;
                        shape0.Copy(); shape0 = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG).Item(1);
                        shape0.Left = left - (shape0.Width / 2); shape0.Top = top - (shape0.Height / 2);
                    }
                    // ResizeImage then rescales the exported PNG, whatever its pixel size, to the
                    // shape's width and height in points, making one bitmap pixel equal one slide
                    // point as ImageSize expects.
                    shape0.Export(apath + "xshape.png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                    Bmp = new Bitmap(apath + "xshape.png");
                    // The bitmap loaded from xshape.png is disposed inside ResizeImage, so the
                    // file is no longer held open.
                    Bmp = ResizeImage(Bmp, shape0.Width, shape0.Height);
                }
                else
                {
                    PowerPoint.Shape shape1 = range[i];
                    // The centre is saved before any flattening, so both the flattened copy and
                    // the blended result are placed where shape1 was.
                    float left1 = shape1.Left + shape1.Width / 2, top1 = shape1.Top + shape1.Height / 2;
                    //是否旋转
                    if (shape1.Rotation != 0)
                    {
                        // Same flattening as for the base picture. Here the rotated original is
                        // deleted at once, and shape1 now refers to the flattened copy deleted at
                        // the end of the pass.
                        shape1.Copy(); shape1 = slide.Shapes.PasteSpecial(PowerPoint.PpPasteDataType.ppPastePNG).Item(1);
                        shape1.Left = left1 - (shape1.Width / 2); shape1.Top = top1 - (shape1.Height / 2);
                        range[i].Delete();
                    }
                    // A separate file name keeps the base picture's export untouched. This file is
                    // deleted at the end of the pass or on the no-overlap path.
                    shape1.Export(apath + "xshape_1.png", PowerPoint.PpShapeFormat.ppShapeFormatPNG, 0, 0, PowerPoint.PpExportMode.ppRelativeToSlide);
                    Bitmap Bmp1 = new Bitmap(apath + "xshape_1.png");
                    // Rescaled like the base, so both bitmaps share the point-based scale
                    // ImageSize relies on.
                    Bmp1 = ResizeImage(Bmp1, shape1.Width, shape1.Height);
                    #region 计算图片尺寸
                    int[] Software = ImageSize(shape0, shape1, Bmp, Bmp1);
                    // No overlap: the shape is left on the slide unblended, and the pass moves on
                    // to the next shape. If it was rotated, its original is already gone and the
                    // flattened copy remains.
                    if (Software[0] == -1)
                    {
                        // The message appears only when exactly two shapes are selected, since the
                        // loop reaches here only with at least two; larger selections skip such
                        // shapes silently.
                        if (num < 3) System.Windows.Forms.MessageBox.Show("两张照片没有重合部分");
                        Bmp1.Dispose();
                        File.Delete(apath + "xshape_1.png");
                        continue;
                    }
                    // Unpacked in the order ImageSize returns.
                    int wo = Software[0];
                    int wt = Software[1];
                    int wx = Software[2];
                    int wy = Software[3];
                    int xx = Software[4];
                    int xy = Software[5];
                    #endregion
                    // A value of 1 selects the twelve-mode branch, which writes into a separate
                    // output bitmap. Any other value selects the fixed multiply, which writes into
                    // picture 1 itself.
                    int check = Properties.Settings.Default.PicMix;
                    //加锁
                    BitmapData bmpData0 = Bmp.LockBits(new Rectangle(0, 0, Bmp.Width, Bmp.Height),
                     ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    // Both bitmaps are locked as 32-bit ARGB, so each pixel is four bytes in
                    // memory order blue, green, red, alpha. Index 3 below is alpha and indexes 0
                    // to 2 are colour channels. They stay locked until the unlock after the loops.
                    BitmapData bmpData1 = Bmp1.LockBits(new Rectangle(0, 0, Bmp1.Width, Bmp1.Height),
                     ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    if (check == 1)
                    {
                        // The output has picture 1's size and is addressed with picture 1's
                        // offsets, so it lies exactly over shape1. Only overlap pixels where both
                        // alphas are nonzero are written; all others keep the new bitmap's initial
                        // value.
                        Bitmap New = new Bitmap(Bmp1.Width, Bmp1.Height);
                        // Locked in the same 32-bit ARGB layout as the sources, so the same byte
                        // indexes apply.
                        BitmapData data = New.LockBits(new Rectangle(0, 0, New.Width, New.Height),
                        ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        #region
                        // ptr1, ptrr1_1 and rtr1 keep each buffer's start; ptr, ptrr1 and rtr are
                        // recomputed from them for every pixel.
                        byte* ptr = (byte*)bmpData0.Scan0;
                        byte* ptr1 = (byte*)bmpData0.Scan0;
                        byte* ptrr1 = (byte*)bmpData1.Scan0;
                        byte* ptrr1_1 = (byte*)bmpData1.Scan0;
                        byte* rtr = (byte*)data.Scan0;
                        byte* rtr1 = (byte*)data.Scan0;
                        // For 32-bit rows the stride already equals Width*4, so this comes to one
                        // row's worth of bytes: Width 200, Stride 800, 1600 - 800 = 800. It serves
                        // as the row step in the address sums below.
                        int offset0 = bmpData0.Stride * 2 - Bmp.Width * 4;
                        // offset is picture 1's row step and offset1 the output's. The output has
                        // picture 1's width, so the two are equal.
                        int offset = bmpData1.Stride * 2 - Bmp1.Width * 4;
                        int offset1 = data.Stride * 2 - New.Width * 4;
                        // type selects one formula. A value outside 1 to 12 writes no pixel, yet
                        // the empty result is still added and shape1 is still deleted.
                        if (type == 1)
                        {
                            //变暗处理
                            for (int j = 0; j < wo; ++j)
                            {
                                for (int l = 0; l < wt; ++l)
                                {
                                    // Address = start + column*4 + row*row step, with column and
                                    // row running over the overlap, shifted by its offset in each
                                    // picture. With wx 150, j 0, wy 0 and l 2, ptr points 600
                                    // bytes plus two rows into picture 0.
                                    ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                    ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                    // The output uses picture 1's offsets rather than picture 0's,
                                    // since it overlays shape1.
                                    rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                    // a is the base picture's alpha and aa the later picture's.
                                    // Pixels where either is fully transparent are skipped.
                                    int a = ptr[3];
                                    int aa = ptrr1[3];
                                    if (aa != 0 && a != 0)
                                    {
                                        // Keeps the darker of the two values in each channel; ptr
                                        // reads the base picture and ptrr1 the later one.
                                        if (ptr[2] <= ptrr1[2])
                                            rtr[2] = ptr[2];
                                        else
                                            rtr[2] = ptrr1[2];

                                        if (ptr[1] <= ptrr1[1])
                                            rtr[1] = ptr[1];
                                        else
                                            rtr[1] = ptrr1[1];

                                        if (ptr[0] <= ptrr1[0])
                                            rtr[0] = ptr[0];
                                        else
                                            rtr[0] = ptrr1[0];

                                        // The result alpha is the product of the two alphas,
                                        // scaled back to 0 to 255: 255 and 128 give 128, and 128
                                        // and 128 give 64.
                                        rtr[3] = (byte)((aa * a / (255)));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The types are tested in a nested chain. Each branch repeats the same
                            // addressing and alpha test and differs only in its per-channel
                            // formula.
                            if (type == 2)
                            {
                                //正片叠底
                                for (int j = 0; j < wo; ++j)
                                {
                                    for (int l = 0; l < wt; ++l)
                                    {
                                        ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                        ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                        rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                        int a = ptr[3];
                                        int aa = ptrr1[3];
                                        if (aa != 0 && a != 0)
                                        {
                                            // Multiply: 200 and 128 give 25600/255 = 100.
                                            rtr[0] = (byte)((ptr[0] * ptrr1[0] / (255)));
                                            rtr[1] = (byte)((ptr[1] * ptrr1[1] / (255)));
                                            rtr[2] = (byte)((ptr[2] * ptrr1[2] / (255)));
                                            rtr[3] = (byte)((aa * a / (255)));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (type == 3)
                                {
                                    //颜色加深
                                    for (int j = 0; j < wo; ++j)
                                    {
                                        for (int l = 0; l < wt; ++l)
                                        {
                                            ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                            ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                            rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                            int a = ptr[3];
                                            int aa = ptrr1[3];
                                            if (aa != 0 && a != 0)
                                            {
                                                // Divides by the later picture's value, so 0 is
                                                // short-cut to 0. Base 200 with 100 gives 200 -
                                                // 55*155/100 = 200 - 85 = 115; negative results are
                                                // floored at 0.
                                                if (ptrr1[0] != 0)
                                                {
                                                    int r = (ptr[0] - ((255 - ptr[0]) * (255 - ptrr1[0]) / ptrr1[0]));
                                                    if (r <= 0) r = 0;
                                                    rtr[0] = (byte)r;
                                                }
                                                else rtr[0] = ptrr1[0];

                                                if (ptrr1[1] != 0)
                                                {
                                                    int t = (ptr[1] - ((255 - ptr[1]) * (255 - ptrr1[1]) / ptrr1[1]));
                                                    if (t <= 0) t = 0;
                                                    rtr[1] = (byte)t;
                                                }
                                                else rtr[1] = ptrr1[1];

                                                if (ptrr1[2] != 0)
                                                {
                                                    int u = (ptr[2] - ((255 - ptr[2]) * (255 - ptrr1[2]) / ptrr1[2]));
                                                    if (u <= 0) u = 0;
                                                    rtr[2] = (byte)u;
                                                }
                                                else rtr[2] = ptrr1[2];

                                                rtr[3] = (byte)((aa * a / (255)));
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    if (type == 4)
                                    {
                                        //线性加深
                                        for (int j = 0; j < wo; ++j)
                                        {
                                            for (int l = 0; l < wt; ++l)
                                            {
                                                ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                                ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                                rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                                int a = ptr[3];
                                                int aa = ptrr1[3];
                                                if (aa != 0 && a != 0)
                                                {
                                                    // Sum minus 255, floored at 0: 200 and 100 give 45,
                                                    // while 100 and 100 give 0.
                                                    int r = ptr[0] + ptrr1[0] - 255;
                                                    int t = ptr[1] + ptrr1[1] - 255;
                                                    int u = ptr[2] + ptrr1[2] - 255;

                                                    if (r < 0) r = 0;
                                                    if (t < 0) t = 0;
                                                    if (u < 0) u = 0;

                                                    rtr[0] = (byte)r;
                                                    rtr[1] = (byte)t;
                                                    rtr[2] = (byte)u;

                                                    rtr[3] = (byte)((aa * a / (255)));

                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (type == 5)
                                        {
                                            //变亮
                                            for (int j = 0; j < wo; ++j)
                                            {
                                                for (int l = 0; l < wt; ++l)
                                                {
                                                    ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                                    ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                                    rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                                    int a = ptr[3];
                                                    int aa = ptrr1[3];
                                                    if (aa != 0 && a != 0)
                                                    {
                                                        // Keeps the lighter of the two values in each
                                                        // channel, the mirror of type 1.
                                                        if (ptr[0] <= ptrr1[0])
                                                            rtr[0] = ptrr1[0];
                                                        else
                                                            rtr[0] = ptr[0];

                                                        if (ptr[1] <= ptrr1[1])
                                                            rtr[1] = ptrr1[1];
                                                        else
                                                            rtr[1] = ptr[1];

                                                        if (ptr[2] <= ptrr1[2])
                                                            rtr[2] = ptrr1[2];
                                                        else
                                                            rtr[2] = ptr[2];

                                                        rtr[3] = (byte)((aa * a / (255)));
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (type == 6)
                                            {
                                                //滤色
                                                for (int j = 0; j < wo; ++j)
                                                {
                                                    for (int l = 0; l < wt; ++l)
                                                    {
                                                        ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                                        ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                                        rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                                        int a = ptr[3];
                                                        int aa = ptrr1[3];
                                                        if (aa != 0 && a != 0)
                                                        {
                                                            // Adds the later value scaled by how far the base is
                                                            // from white: 100 and 100 give 100*155/255 + 100 =
                                                            // 160. The added part is at most 255 minus the base,
                                                            // so no clamp is needed.
                                                            rtr[0] = (byte)(ptrr1[0] * (255 - ptr[0]) / 255 + ptr[0]);
                                                            rtr[1] = (byte)(ptrr1[1] * (255 - ptr[1]) / 255 + ptr[1]);
                                                            rtr[2] = (byte)(ptrr1[2] * (255 - ptr[2]) / 255 + ptr[2]);
                                                            rtr[3] = (byte)((aa * a / (255)));
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (type == 7)
                                                {
                                                    //颜色减淡
                                                    for (int j = 0; j < wo; ++j)
                                                    {
                                                        for (int l = 0; l < wt; ++l)
                                                        {
                                                            ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                                            ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                                            rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                                            int a = ptr[3];
                                                            int aa = ptrr1[3];
                                                            if (aa != 0 && a != 0)
                                                            {
                                                                int r;
                                                                // Divides by 255 minus the later value, so 255 is
                                                                // short-cut to 255. Base 100 with 128 gives 100 +
                                                                // 12800/127 = 200; results over 255 are capped.
                                                                if (ptrr1[0] != 255)
                                                                {
                                                                    r = ptr[0] + ((ptr[0] * ptrr1[0]) / (255 - ptrr1[0]));
                                                                    if (r > 255) r = 255;
                                                                }
                                                                else r = ptrr1[0];

                                                                int t;
                                                                if (ptrr1[1] != 255)
                                                                {
                                                                    t = ptr[1] + ((ptr[1] * ptrr1[1]) / (255 - ptrr1[1]));
                                                                    if (t > 255) t = 255;
                                                                }
                                                                else t = ptrr1[1];

                                                                int u;
                                                                if (ptrr1[2] != 255)
                                                                {
                                                                    u = ptr[2] + ((ptr[2] * ptrr1[2]) / (255 - ptrr1[2]));
                                                                    if (u > 255) u = 255;
                                                                }
                                                                else u = ptrr1[2];


                                                                rtr[0] = (byte)r;
                                                                rtr[1] = (byte)t;
                                                                rtr[2] = (byte)u;
                                                                rtr[3] = (byte)((aa * a / (255)));
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (type == 8)
                                                    {
                                                        //添加
                                                        for (int j = 0; j < wo; ++j)
                                                        {
                                                            for (int l = 0; l < wt; ++l)
                                                            {
                                                                ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                                                ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                                                rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                                                int a = ptr[3];
                                                                int aa = ptrr1[3];
                                                                if (aa != 0 && a != 0)
                                                                {
                                                                    // Channel sums capped at 255: 200 and 100 give 255.
                                                                    int r = ptr[0] + ptrr1[0];
                                                                    if (r > 255) r = 255;
                                                                    rtr[0] = (byte)r;

                                                                    int t = ptr[1] + ptrr1[1];
                                                                    if (t > 255) t = 255;
                                                                    rtr[1] = (byte)t;

                                                                    int u = ptr[2] + ptrr1[2];
                                                                    if (u > 255) u = 255;
                                                                    rtr[2] = (byte)u;

                                                                    rtr[3] = (byte)((aa * a / (255)));
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (type == 9)
                                                        {
                                                            //强光
                                                            for (int j = 0; j < wo; ++j)
                                                            {
                                                                for (int l = 0; l < wt; ++l)
                                                                {
                                                                    ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                                                    ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                                                    rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                                                    int a = ptr[3];
                                                                    int aa = ptrr1[3];
                                                                    if (aa != 0 && a != 0)
                                                                    {
                                                                        int r;
                                                                        // The branch depends on the base value. At or below
                                                                        // 128 the result is base*later/128, so 100 with 200
                                                                        // gives 156. Above 128 it is 255 - (255 - base)(255
                                                                        // - later)/128, so 200 with 100 gives 255 - 66 =
                                                                        // 189. Both formulas stay within 0 to 255 without
                                                                        // clamping.
                                                                        if (ptr[0] <= 128)
                                                                            r = ptr[0] * ptrr1[0] / 128;
                                                                        else
                                                                            r = 255 - (255 - ptr[0]) * (255 - ptrr1[0]) / 128;
                                                                        rtr[0] = (byte)r;


                                                                        int t;
                                                                        if (ptr[1] <= 128)
                                                                            t = (ptr[1] * ptrr1[1]) / 128;
                                                                        else
                                                                            t = 255 - (255 - ptr[1]) * (255 - ptrr1[1]) / 128;
                                                                        rtr[1] = (byte)t;

                                                                        int u;
                                                                        if (ptr[2] <= 128)
                                                                            u = (ptr[2] * ptrr1[2]) / 128;
                                                                        else
                                                                            u = 255 - (255 - ptr[2]) * (255 - ptrr1[2]) / 128;
                                                                        rtr[2] = (byte)u;

                                                                        rtr[3] = (byte)((aa * a / (255)));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (type == 10)
                                                            {
                                                                //柔光
                                                                for (int j = 0; j < wo; ++j)
                                                                {
                                                                    for (int l = 0; l < wt; ++l)
                                                                    {
                                                                        ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                                                        ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                                                        rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                                                        int a = ptr[3];
                                                                        int aa = ptrr1[3];
                                                                        if (aa != 0 && a != 0)
                                                                        {
                                                                            int r;
                                                                            // The branch depends on the later value. At or below
                                                                            // 128 the base moves by (2*later - 255)*(base -
                                                                            // base*base/255)/255, so base 100 with later 0 drops
                                                                            // by 61 to 39. Above 128 the base moves by (2*later
                                                                            // - 255) times sqrt(base/255) - base/255, a factor
                                                                            // never above 0.25, so base 64 with later 255 gives
                                                                            // 127.75, truncated to 127. Only the upper end is
                                                                            // clamped.
                                                                            if (ptrr1[0] <= 128)
                                                                                r = ptr[0] + ((2 * ptrr1[0]) - 255) * (ptr[0] - ((ptr[0] * ptr[0]) / 255)) / 255;
                                                                            else
                                                                                r = (int)(ptr[0] + ((2 * ptrr1[0]) - 255) * (Math.Sqrt(ptr[0] * (1.0 / 255)) - (ptr[0] / 255d)));
                                                                            if (r > 255) r = 255;
                                                                            rtr[0] = (byte)r;

                                                                            int t;
                                                                            if (ptrr1[1] <= 128)
                                                                                t = ptr[1] + ((2 * ptrr1[1]) - 255) * (ptr[1] - ((ptr[1] * ptr[1]) / 255)) / 255;
                                                                            else
                                                                                t = (int)(ptr[1] + ((2 * ptrr1[1]) - 255) * (Math.Sqrt(ptr[1] * (1.0 / 255)) - (ptr[1] / 255d)));
                                                                            if (t > 255) t = 255;
                                                                            rtr[1] = (byte)t;

                                                                            int u;
                                                                            if (ptrr1[2] <= 128)
                                                                                u = ptr[2] + ((2 * ptrr1[2]) - 255) * (ptr[2] - ((ptr[2] * ptr[2]) / 255)) / 255;
                                                                            else
                                                                                u = (int)(ptr[2] + ((2 * ptrr1[2]) - 255) * (Math.Sqrt(ptr[2] * (1.0 / 255)) - (ptr[2] / 255d)));
                                                                            if (u > 255) u = 255;
                                                                            rtr[2] = (byte)u;

                                                                            rtr[3] = (byte)((aa * a / (255)));
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (type == 11)
                                                                {
                                                                    //亮光
                                                                    for (int j = 0; j < wo; ++j)
                                                                    {
                                                                        for (int l = 0; l < wt; ++l)
                                                                        {
                                                                            ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                                                            ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                                                            rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                                                            int a = ptr[3];
                                                                            int aa = ptrr1[3];
                                                                            if (aa != 0 && a != 0)
                                                                            {
                                                                                int r;
                                                                                // Same two formulas as type 9, but the branch
                                                                                // depends on the later value instead of the base.
                                                                                // Base 200 with later 100 therefore takes the lower
                                                                                // formula here: 200*100/128 = 156.
                                                                                if (ptrr1[0] <= 128)
                                                                                    r = ptr[0] * ptrr1[0] / 128;
                                                                                else
                                                                                    r = 255 - (255 - ptr[0]) * (255 - ptrr1[0]) / 128;
                                                                                rtr[0] = (byte)r;


                                                                                int t;
                                                                                if (ptrr1[1] <= 128)
                                                                                    t = (ptr[1] * ptrr1[1]) / 128;
                                                                                else
                                                                                    t = 255 - (255 - ptr[1]) * (255 - ptrr1[1]) / 128;
                                                                                rtr[1] = (byte)t;

                                                                                int u;
                                                                                if (ptrr1[2] <= 128)
                                                                                    u = (ptr[2] * ptrr1[2]) / 128;
                                                                                else
                                                                                    u = 255 - (255 - ptr[2]) * (255 - ptrr1[2]) / 128;
                                                                                rtr[2] = (byte)u;

                                                                                rtr[3] = (byte)((aa * a / (255)));
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (type == 12)
                                                                    {
                                                                        //叠加
                                                                        for (int j = 0; j < wo; ++j)
                                                                        {
                                                                            for (int l = 0; l < wt; ++l)
                                                                            {
                                                                                ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                                                                ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                                                                rtr = rtr1 + (j + xx) * 4 + (l + xy) * offset1;
                                                                                int a = ptr[3];
                                                                                int aa = ptrr1[3];
                                                                                if (aa != 0 && a != 0)
                                                                                {
                                                                                    int r;
                                                                                    // The branch depends on the later value. At or below
                                                                                    // 128 it darkens: base - (255 - base)(255 -
                                                                                    // 2*later)/(2*later), with 0 short-cut to 0 to avoid
                                                                                    // dividing by zero. Base 100 with later 64 gives 100
                                                                                    // - 153, clamped to 0. Above 128 it brightens: base
                                                                                    // + base*(2*later - 255)/(2*(255 - later)), with 255
                                                                                    // short-cut to 255. Base 100 with 192 gives 100 +
                                                                                    // 102 = 202. Results are clamped at both ends.
                                                                                    if (ptrr1[0] <= 128)
                                                                                    {
                                                                                        if (ptrr1[0] == 0) r = ptrr1[0];
                                                                                        else
                                                                                            r = ptr[0] - ((255 - ptr[0]) * (255 - 2 * ptrr1[0]) / (2 * ptrr1[0]));
                                                                                    }
                                                                                    else if (ptrr1[0] == 255) r = ptrr1[0];
                                                                                    else
                                                                                        r = ptr[0] + ((ptr[0] * ((2 * ptrr1[0]) - 255)) / (2 * (255 - ptrr1[0])));
                                                                                    if (r < 0) r = 0; else if (r > 255) r = 255;
                                                                                    rtr[0] = (byte)r;

                                                                                    int t;
                                                                                    if (ptrr1[1] <= 128)
                                                                                    {
                                                                                        if (ptrr1[1] == 0) t = ptrr1[1];
                                                                                        else
                                                                                            t = ptr[1] - ((255 - ptr[1]) * (255 - 2 * ptrr1[1]) / (2 * ptrr1[1]));
                                                                                    }
                                                                                    else if (ptrr1[1] == 255) t = ptrr1[1];
                                                                                    else
                                                                                        t = ptr[1] + ((ptr[1] * ((2 * ptrr1[1]) - 255)) / (2 * (255 - ptrr1[1])));
                                                                                    if (t < 0) t = 0; else if (t > 255) t = 255;
                                                                                    rtr[1] = (byte)t;

                                                                                    int u;
                                                                                    if (ptrr1[2] <= 128)
                                                                                    {
                                                                                        if (ptrr1[2] == 0) u = ptrr1[2];
                                                                                        else
                                                                                            u = ptr[2] - ((255 - ptr[2]) * (255 - 2 * ptrr1[2]) / (2 * ptrr1[2]));
                                                                                    }
                                                                                    else if (ptrr1[2] == 255) u = ptrr1[2];
                                                                                    else
                                                                                        u = ptr[2] + ((ptr[2] * ((2 * ptrr1[2]) - 255)) / (2 * (255 - ptrr1[2])));
                                                                                    if (u < 0) u = 0; else if (u > 255) u = 255;
                                                                                    rtr[2] = (byte)u;


                                                                                    rtr[3] = (byte)((aa * a / (255)));
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        // Unlocking commits the written bytes to each bitmap before saving. Bmp is
                        // unlocked here so the next pass can lock it again.
                        Bmp.UnlockBits(bmpData0); Bmp1.UnlockBits(bmpData1); New.UnlockBits(data);
                        // Every pass uses this file name, and the file is deleted after the
                        // picture is inserted.
                        New.Save(apath + "xshape2.png");
                        // Adds an embedded, unlinked picture at shape1's top-left, derived from
                        // the centre recorded earlier, and at shape1's size. The
                        // one-pixel-per-point bitmap fills it without rescaling.
                        slide.Shapes.AddPicture(apath + "xshape2.png", Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, left1 - (shape1.Width / 2)
                        , top1 - (shape1.Height / 2), shape1.Width, shape1.Height); New.Dispose();
                    }
                    else
                    {
                        #region 正片叠底
                        // The multiply is written straight into picture 1's pixels, so the saved
                        // result is all of picture 1 with only the overlap changed, unlike the
                        // mode branch, which outputs the overlap alone.
                        byte* ptr = (byte*)bmpData0.Scan0;
                        byte* ptr1 = (byte*)bmpData0.Scan0;
                        byte* ptrr1 = (byte*)bmpData1.Scan0;
                        byte* ptrr1_1 = (byte*)bmpData1.Scan0;

                        // Same row-step arithmetic as in the mode branch; there is no third buffer
                        // here.
                        int offset0 = bmpData0.Stride * 2 - Bmp.Width * 4;
                        int offset = bmpData1.Stride * 2 - Bmp1.Width * 4;
                        for (int j = 0; j < wo; ++j)
                        {
                            for (int l = 0; l < wt; ++l)
                            {
                                // Same addressing as the mode branch, without an output pointer.
                                ptr = ptr1 + (j + wx) * 4 + (l + wy) * offset0;
                                ptrr1 = ptrr1_1 + (j + xx) * 4 + (l + xy) * offset;
                                int a = ptr[3];
                                int aa = ptrr1[3];
                                if (aa != 0 && a != 0)
                                {
                                    // Per-channel multiply with product alpha, as in type 2, but
                                    // overwriting the later picture in place. Each pixel is
                                    // visited once, and its old values are read before they are
                                    // replaced.
                                    ptrr1[0] = (byte)((ptr[0] * ptrr1[0] / 255));
                                    ptrr1[1] = (byte)((ptr[1] * ptrr1[1] / 255));
                                    ptrr1[2] = (byte)((ptr[2] * ptrr1[2] / 255));
                                    ptrr1[3] = (byte)((aa * a / (255)));
                                }
                            }
                        }
                        // Unlocked before Save so the overwritten pixels reach Bmp1.
                        Bmp.UnlockBits(bmpData0); Bmp1.UnlockBits(bmpData1);
                        Bmp1.Save(apath + "xshape2.png");
                        // Placed and sized as in the mode branch; here the file holds the whole of
                        // picture 1.
                        slide.Shapes.AddPicture(apath + "xshape2.png", Office.MsoTriState.msoFalse, Office.MsoTriState.msoTrue, left1 - (shape1.Width / 2)
                        , top1 - (shape1.Height / 2), shape1.Width, shape1.Height);
                        #endregion
                    }
                    // Per-pair cleanup: the later bitmap and both temporary files are removed, and
                    // shape1 is deleted, leaving the blended picture in its place. For a rotated
                    // shape this removes the flattened copy, whose original was deleted earlier.
                    Bmp1.Dispose();
                    File.Delete(apath + "xshape_1.png");
                    File.Delete(apath + "xshape2.png");
                    shape1.Delete();
                }
            }
            // The base bitmap is released only after every pair, since each pass reads it.
            Bmp.Dispose();
            // The file can be deleted because ResizeImage disposed the bitmap that had been loaded
            // from it.
            File.Delete(apath + "xshape.png");
            // The flattened copy of a rotated base picture is removed; the original stays.
            if (range[1].Rotation != 0) shape0.Delete();
        }
    }
}
