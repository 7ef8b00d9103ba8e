/*
 * Checks the add-in's 3D tools: removing 3D formatting, sizing bevels from a shape's sides,
 * assembling cube faces from squares, copying 3D settings between shapes, and folding a picture
 * into panels. Each test sets up rectangles or pictures with the inherited helpers, selects them,
 * clicks one button and reads the ThreeD properties back. The copy tools take the first selected
 * shape as the source. Bevelled prepares that source with every property those tools copy.
 */
using System.Linq;
using Microsoft.Office.Core;
using Xunit;

namespace Tests
{
    public class ThreeDTests : HostTest
    {
        [Fact]
        public void Button47_RemovesBevelsDepthAndRotation()
        {
            var s = Rect(10, 10, Rgb(255, 0, 0));
            // Bevel, depth and rotation are all set, so the test can see that each one is cleared
            // and not only Visible.
            s.ThreeD.BevelTopType = MsoBevelType.msoBevelCircle;
            s.ThreeD.Depth = 20;
            s.ThreeD.RotationX = 30;
            s.Select();
            host.Click("button47");
            Assert.Equal(MsoTriState.msoFalse, s.ThreeD.Visible);
            Assert.Equal(MsoBevelType.msoBevelNone, s.ThreeD.BevelTopType);
            Assert.Equal(0, s.ThreeD.Depth);
            Assert.Equal(0, s.ThreeD.RotationX);
        }

        [Fact]
        public void Button48_RoundBevelHalfTheShorterSideOnBothFaces()
        {
            var s = Rect(10, 10, Rgb(255, 0, 0), 200, 100);
            s.Select();
            host.Click("button48");
            var d = s.ThreeD;
            // For 200 by 100, half the shorter side is 50. That value is used for every inset and
            // depth on both faces and for Z, and the view is tilted to 350 and 10.
            Assert.Equal(new object[] { MsoBevelType.msoBevelCircle, MsoBevelType.msoBevelCircle, 50f, 50f, 50f, 50f, 50f },
                new object[] { d.BevelTopType, d.BevelBottomType, d.BevelTopInset, d.BevelTopDepth, d.BevelBottomInset, d.BevelBottomDepth, d.Z });
            Assert.Equal(new[] { 350f, 10f }, new[] { d.RotationX, d.RotationY });
        }

        [Fact]
        public void Button48_GroupMembersAreBevelledAndTheGroupLiftedByTheDeepest()
        {
            var a = Rect(10, 10, Rgb(255, 0, 0), 40, 40);
            var b = Rect(60, 10, Rgb(0, 255, 0), 100, 80);
            var g = Shapes.Range(new[] { a.Name, b.Name }).Group();
            // The group gets its own X rotation, which must survive the tool.
            g.ThreeD.RotationX = 20;
            g.Select();
            host.Click("button48");
            // Each member is bevelled from its own shorter side: a at 40 gives 20, and b at 100 by
            // 80 gives 40. The group's Z is lifted to 40, the deeper of the two.
            Assert.Equal(20, a.ThreeD.BevelTopDepth);
            Assert.Equal(40, b.ThreeD.BevelBottomInset);
            Assert.Equal(40, g.ThreeD.Z);
            Assert.Equal(20, g.ThreeD.RotationX);
        }

        [Theory]
        [InlineData("button47", "请先选中至少一个图形")]
        [InlineData("button48", "请选中一个图形")]
        [InlineData("button49", "请选中一个图形")]
        [InlineData("button53", "什么都没选呢")]
        public void NothingSelected(string button, string message)
        {
            // With nothing selected, each tool answers with its own message, as listed above.
            host.Click(button);
            Assert.Equal(message, Assert.Single(host.Messages));
        }

        [Fact]
        public void Button49_PrismBevelHasNoInset()
        {
            var s = Rect(10, 10, Rgb(255, 0, 0), 60, 100);
            s.Select();
            host.Click("button49");
            // For 60 by 100, the depth and Z are 30 (half the shorter side), while both insets
            // stay 0.
            Assert.Equal(new[] { 0f, 30f, 0f, 30f, 30f }, new[] { s.ThreeD.BevelTopInset, s.ThreeD.BevelTopDepth, s.ThreeD.BevelBottomInset, s.ThreeD.BevelBottomDepth, s.ThreeD.Z });
        }

        [Fact]
        public void Button50_ThreeSquaresMeetAtOneCorner()
        {
            var a = Rect(10, 10, Rgb(255, 0, 0), 100, 100);
            // b is 100 by 80 so that the tool has to stretch it to a square.
            var b = Rect(200, 10, Rgb(0, 255, 0), 100, 80);
            var c = Rect(400, 10, Rgb(0, 0, 255), 100, 100);
            Select(a, b, c);
            host.Click("button50");
            // b and c end up 100 high. a faces front, b is turned 90 about X and c 270 about Y,
            // all at Z 50 (half the side), and they are moved to share one left, with a and c at
            // the same top.
            Assert.Equal(100, b.Height);
            Assert.Equal(100, c.Height);
            Assert.Equal(new[] { 0f, 90f, 0f }, new[] { a.ThreeD.RotationX, b.ThreeD.RotationX, c.ThreeD.RotationX });
            Assert.Equal(270, c.ThreeD.RotationY);
            Assert.Equal(new[] { 50f, 50f, 50f }, new[] { a.ThreeD.Z, b.ThreeD.Z, c.ThreeD.Z });
            Assert.True(a.Left == b.Left && b.Left == c.Left && a.Top == c.Top);
            // c is sent to the back and becomes the first shape of the slide.
            Assert.Equal(c, Shapes[1]);
        }

        [Fact]
        public void Button50_SixSquaresMakeARingAndTwoSides()
        {
            var faces = new Microsoft.Office.Interop.PowerPoint.Shape[6];
            // Six 50 by 50 squares with distinct shades of red are lined up from left to right.
            for (int i = 0; i < 6; i++) faces[i] = Rect(10 + 60 * i, 10, Rgb(40 * i, 0, 0), 50, 50);
            Select(faces);
            host.Click("button50");
            // The first four are turned about X in steps of 90 to form the ring. The last two are
            // turned 270 and 90 about Y to form the two sides.
            Assert.Equal(new[] { 0f, 90f, 180f, 270f, 0f, 0f }, System.Array.ConvertAll(faces, f => f.ThreeD.RotationX));
            Assert.Equal(new[] { 270f, 90f }, new[] { faces[4].ThreeD.RotationY, faces[5].ThreeD.RotationY });
        }

        [Fact]
        public void Button50_OtherCountsAreRefused()
        {
            // Two shapes are neither three nor six, so the tool refuses.
            Select(Rect(10, 10, 0), Rect(100, 10, 0));
            host.Click("button50");
            Assert.Equal("沙漪立方拼需要6个或3个正方形", Assert.Single(host.Messages));
        }

        /// <summary>
        /// Builds a rectangle at the given left with every 3D setting the copy tools check: bevel,
        /// depth, contour, material, camera, X rotation and Z.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Shape Bevelled(float left)
        {
            var s = Rect(left, 10, Rgb(255, 0, 0));
            s.ThreeD.BevelTopType = MsoBevelType.msoBevelCircle;
            s.ThreeD.BevelTopDepth = 12;
            s.ThreeD.Depth = 20;
            s.ThreeD.ContourWidth = 3;
            s.ThreeD.ContourColor.RGB = Rgb(1, 2, 3);
            s.ThreeD.PresetMaterial = MsoPresetMaterial.msoMetal;
            s.ThreeD.SetPresetCamera(MsoPresetCamera.msoCameraPerspectiveFront);
            s.ThreeD.RotationX = 30;
            s.ThreeD.Z = 7;
            return s;
        }

        [Fact]
        public void Button53_GivesPerspectiveAndKeepsTheRotation()
        {
            var s = Rect(0, 0, 0);
            s.ThreeD.RotationY = 40;
            s.Select();
            host.Click("button53");
            // The perspective camera is applied with a field of view of 45, while the Y rotation
            // of 40 set beforehand remains.
            Assert.Equal(new object[] { MsoPresetCamera.msoCameraPerspectiveFront, 45f, 40f }, new object[] { s.ThreeD.PresetCamera, s.ThreeD.FieldOfView, s.ThreeD.RotationY });
        }

        [Fact]
        public void Button54_CopiesTheWhole3DFormat()
        {
            var from = Bevelled(0);
            var to = Rect(100, 10, 0);
            Select(from, to);
            host.Click("button54");
            var d = to.ThreeD;
            // Every listed property of the source reaches the target.
            Assert.Equal(new object[] { MsoBevelType.msoBevelCircle, 12f, 20f, 3f, Rgb(1, 2, 3), MsoPresetMaterial.msoMetal, 30f, 7f },
                new object[] { d.BevelTopType, d.BevelTopDepth, d.Depth, d.ContourWidth, d.ContourColor.RGB, d.PresetMaterial, d.RotationX, d.Z });
        }

        [Fact]
        public void Button55_CopiesOnlyTheRotation()
        {
            var from = Bevelled(0);
            var to = Rect(100, 10, 0);
            Select(from, to);
            host.Click("button55");
            // Only the rotation is copied (X 30 and Z 7); the bevel and depth stay at their
            // defaults.
            Assert.Equal(new object[] { 30f, 7f, MsoBevelType.msoBevelNone, 0f }, new object[] { to.ThreeD.RotationX, to.ThreeD.Z, to.ThreeD.BevelTopType, to.ThreeD.Depth });
        }

        [Fact]
        public void Button56_CopiesAllButTheRotation()
        {
            var from = Bevelled(0);
            var to = Rect(100, 10, 0);
            Select(from, to);
            host.Click("button56");
            // Bevel, depth and material are copied, while the X rotation stays 0.
            Assert.Equal(new object[] { MsoBevelType.msoBevelCircle, 20f, MsoPresetMaterial.msoMetal, 0f }, new object[] { to.ThreeD.BevelTopType, to.ThreeD.Depth, to.ThreeD.PresetMaterial, to.ThreeD.RotationX });
        }

        [Theory]
        [InlineData("button54", "选中的第一个图形需设置三维效果，其他形状复制该效果")]
        [InlineData("button55", "先选中设置了3D旋转的图形，再同时选中要套用的图形")]
        [InlineData("button56", "先选中设置了3D格式的图形，再同时选中要套用的图形")]
        public void Brushes_NeedTheFirstShapeIn3D(string button, string message)
        {
            var plain = Rect(0, 10, 0);
            var bevelled = Bevelled(100);
            // The plain shape is selected first, so it is taken as the source and each tool
            // refuses. The plain shape must stay without 3D.
            Select(plain, bevelled);
            host.Click(button);
            Assert.Equal(message, Assert.Single(host.Messages));
            Assert.Equal(MsoTriState.msoFalse, plain.ThreeD.Visible);
        }

        [Fact]
        public void Button69_FoldsAPictureIntoThreePanels()
        {
            var picture = Picture(100, 100, System.Drawing.Color.Red, System.Drawing.Color.Lime, System.Drawing.Color.Blue);
            var name = picture.Name;
            picture.Select();
            host.Click("button69");
            // The original picture keeps its name after folding.
            Assert.Equal(name, picture.Name);
            var panels = Shapes.Cast<Microsoft.Office.Interop.PowerPoint.Shape>().Where(s => s.Type == MsoShapeType.msoGroup).ToArray();
            Assert.Equal(3, panels.Length);
            // The three groups are turned 30, 330 and 30 about X, so the middle one is tilted the
            // opposite way. The outer panels move to Z -10.83 and 10.83 while the middle stays at
            // 0; the values are compared after rounding to two places.
            Assert.Equal(new[] { 30f, 330, 30 }, panels.Select(p => p.ThreeD.RotationX));
            Assert.Equal(new[] { -10.83f, 0, 10.83f }, panels.Select(p => (float)System.Math.Round(p.ThreeD.Z, 2)));
            // All three panels share left 175 and top 100.
            Assert.All(panels, p => Assert.Equal(new[] { 175f, 100 }, new[] { p.Left, p.Top }));
            var strips = panels.Select(p => p.GroupItems.Cast<Microsoft.Office.Interop.PowerPoint.Shape>().First(s => s.Type == MsoShapeType.msoPicture)).ToArray();
            Assert.All(strips, s => Assert.Equal(25, s.Width, 2));
            // Each panel holds one strip of the picture, 25 wide, and the strips carry red, lime
            // and blue in the order of the picture's colours.
            Assert.Equal(new[] { System.Drawing.Color.Red.ToArgb(), System.Drawing.Color.Lime.ToArgb(), System.Drawing.Color.Blue.ToArgb() }, strips.Select(s => Pixel(s).ToArgb()));
        }
    }
}
