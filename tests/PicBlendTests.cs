/*
 * Rgb2Hsl and Hsl2Rgb are tested directly, without a host. Both pack three channels as first +
 * second × 256 + third × 65536.
 */
using OneKeyTools10;
using Xunit;

namespace Tests
{
    public class PicBlendTests
    {
        readonly PicBlend pb = new PicBlend();

        [Theory]
        [InlineData(255, 0, 0, 0, 255, 128)]
        [InlineData(0, 255, 0, 85, 255, 128)]
        [InlineData(0, 0, 255, 170, 255, 128)]
        [InlineData(128, 128, 128, 0, 0, 128)]
        [InlineData(255, 0, 50, 247, 255, 128)]
        public void Rgb2HslPacksHueSaturationLightness(int r, int g, int b, int h, int s, int l)
        {
            // Hue spans 0..255 over the full circle (green 85, blue 170); for 255, 0, 50 it is
            // about 348° × 255 / 360 ≈ 247.
            Assert.Equal(h + s * 256 + l * 65536, pb.Rgb2Hsl(r, g, b));
        }

        [Fact]
        public void HslRoundTripKeepsEachChannelWithinFive()
        {
            // Steps of 15 reach 255, giving 18 values per channel and 5832 colours checked.
            for (int r = 0; r < 256; r += 15)
                for (int g = 0; g < 256; g += 15)
                    for (int b = 0; b < 256; b += 15)
                    {
                        int hsl = pb.Rgb2Hsl(r, g, b);
                        int rgb = pb.Hsl2Rgb(hsl % 256, hsl / 256 % 256, hsl / 65536);
                        Assert.InRange(rgb % 256 - r, -5, 5);
                        Assert.InRange(rgb / 256 % 256 - g, -5, 5);
                        Assert.InRange(rgb / 65536 - b, -5, 5);
                    }
        }
    }
}
