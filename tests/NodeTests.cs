/*
 * Node-editing buttons are checked by selecting rectangles, ovals and built polylines, clicking
 * the button through the host, and reading node counts, segment types and coordinates back.
 * Polyline turns a rectangle into an open freeform with exactly the given nodes.
 */
using System.Linq;
using Microsoft.Office.Core;
using Xunit;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class NodeTests : HostTest
    {
        static float[] Point(PowerPoint.Shape s, int i)
        {
            var p = s.Nodes[i].Points;
            // Points is a 1-based two-dimensional array whose row 1 holds this node's x in column
            // 1 and y in column 2.
            return new[] { p[1, 1], p[1, 2] };
        }

        static void AllLines(PowerPoint.Shape s, int count)
        {
            Assert.Equal(count, s.Nodes.Count);
            // Every segment must be a straight line, which shows that curved sides were converted.
            Assert.All(Enumerable.Range(1, count), i => Assert.Equal(MsoSegmentType.msoSegmentLine, s.Nodes[i].SegmentType));
        }

        PowerPoint.Shape Polyline(params float[] xy)
        {
            var s = Rect(0, 0, 0);
            s.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0);
            // Inserting a node turned the rectangle into a freeform. This loop deletes every node
            // except the inserted second one, counting down so that deleting a node does not shift
            // the indices still to visit.
            for (int i = s.Nodes.Count; i >= 1; i--) if (i != 2) s.Nodes.Delete(i);
            s.Nodes.SetPosition(1, xy[0], xy[1]);
            // xy holds x, y pairs. Insert(i / 2) adds after the current last node, so Polyline(0,
            // 0, 10, 10, 20, -20) puts 10, 10 after node 1 and 20, -20 after node 2, giving three
            // nodes.
            for (int i = 2; i < xy.Length; i += 2) s.Nodes.Insert(i / 2, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, xy[i], xy[i + 1]);
            return s;
        }

        [Fact]
        public void Button132_AddsAPeakInTheMiddleThirdOfEachSideAlsoOfCurves()
        {
            var o = Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 300, 0, 100, 100);
            var r = Rect(100, 100, 0, 90, 90);
            Select(o, r);
            host.Click("button132");
            // Four sides with four nodes each, plus the closing node, make 17, and the oval's
            // curved sides become lines as well.
            AllLines(o, 17);
            Assert.Equal(17, r.Nodes.Count);
            // The top side from 100 to 190 splits at 130 and 160. The peak sits above the middle
            // third at x 145, raised 45 / √3 ≈ 25.98 points, the apex of an equilateral triangle
            // on the 30-point base.
            Assert.Equal(new[] { 130f, 100 }, Point(r, 2));
            Assert.Equal(145f, Point(r, 3)[0], 2);
            Assert.Equal(100 - 45 / (float)System.Math.Sqrt(3), Point(r, 3)[1], 2);
            Assert.Equal(new[] { 160f, 100 }, Point(r, 4));
            Assert.Equal(new[] { 190f, 100 }, Point(r, 5));
        }

        [Fact]
        public void Button159_SplitsEachSideIntoThirdsAlsoOfCurves()
        {
            var o = Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 0, 0, 100, 100);
            var r = Rect(300, 100, 0, 90, 60);
            Select(o, r);
            host.Click("button159");
            // Three nodes per side plus the closing node make 13. On the 90 x 60 rectangle the top
            // side steps by 30 and the right side by 20.
            AllLines(o, 13);
            Assert.Equal(13, r.Nodes.Count);
            Assert.Equal(new[] { new[] { 300f, 100 }, new[] { 330f, 100 }, new[] { 360f, 100 }, new[] { 390f, 100 }, new[] { 390f, 120 } },
                Enumerable.Range(1, 5).Select(i => Point(r, i)));
        }

        [Fact]
        public void Button160_DeletesEveryInLineNode()
        {
            var s = Polyline(0, 0, 10, 0, 20, 0, 30, 0, 40, 10);
            var turn = Polyline(0, 0, 10, 10, 20, -20);
            var slope = Polyline(0, 0, 0.1f, 0.3f, 0.7f, 2.1f);
            Select(s, turn, slope);
            host.Click("button160");
            // (10, 0) and (20, 0) lie on the line from (0, 0) to (30, 0) and are removed, while
            // (30, 0) stays because the path turns there. In slope all three points lie on y = 3x,
            // so the middle one goes despite float rounding.
            Assert.Equal(new[] { new[] { 0f, 0 }, new[] { 30f, 0 }, new[] { 40f, 10 } }, Enumerable.Range(1, s.Nodes.Count).Select(i => Point(s, i)));
            Assert.Equal(new[] { 3, 2 }, new[] { turn.Nodes.Count, slope.Nodes.Count });
        }

        [Fact]
        public void Button158_PutsAMidpointNodeOnEachSideAlsoOfCurves()
        {
            var r = Rect(0, 0, 0, 100, 60);
            var o = Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 200, 0, 100, 100);
            Select(r, o);
            host.Click("button158");
            Assert.Equal(MsoShapeType.msoFreeform, o.Type);
            // Two nodes per side plus the closing node make 9, with node 2 at 50, the midpoint of
            // the 100-point top side.
            Assert.Equal(9, r.Nodes.Count);
            Assert.Equal(new[] { 50f, 0 }, Point(r, 2));
            AllLines(o, 9);
        }

        [Fact]
        public void Button190_CopiesTheLastShapeOntoEachNode()
        {
            var frame = Rect(400, 10, 0, 100, 50);
            var dot = Rect(0, 0, 0, 10, 10);
            Select(frame, dot);
            host.Click("button190");
            var copies = Shapes.Cast<PowerPoint.Shape>().Skip(2).ToArray();
            Assert.Equal(5, copies.Length);
            // The frame's five nodes are its corners plus the closing node back at 400, 10. Each
            // 10 x 10 copy is centred on one of them, so its left and top are 5 less than the
            // node.
            Assert.Equal(new[] { 395f, 495, 495, 395, 395 }, copies.Select(c => c.Left));
            Assert.Equal(new[] { 5f, 5, 55, 55, 5 }, copies.Select(c => c.Top));
            // Afterwards the frame is first in the selection.
            Assert.Equal(frame.Name, host.Application.ActiveWindow.Selection.ShapeRange[1].Name);
        }

        [Fact]
        public void Button190_NeedsAVectorShapeAndAShape()
        {
            Rect(0, 0, 0).Select();
            host.Click("button190");
            Assert.Equal("先选中矢量的形状或线条，再选中准备复制的图形", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button144_MakesCurvesStraight()
        {
            var o = Shapes.AddShape(MsoAutoShapeType.msoShapeOval, 0, 0, 100, 100);
            o.Select();
            host.Click("button144");
            // The oval keeps its four corner nodes and the closing node, now joined by lines, and
            // node 1 is its right-hand point.
            Assert.Equal(5, o.Nodes.Count);
            Assert.All(Enumerable.Range(1, 5), i => Assert.Equal(MsoSegmentType.msoSegmentLine, o.Nodes[i].SegmentType));
            Assert.Equal(new[] { 100f, 50 }, Point(o, 1));
            Picture(0, 0, System.Drawing.Color.Red).Select();
            host.Click("button144");
            Assert.Equal("只支持矢量形状", Assert.Single(host.Messages));
        }

        [Fact]
        public void Button172_GathersAllNodesAtTheCentre()
        {
            var r = Rect(100, 100, 0, 60, 40);
            r.Select();
            host.Click("button172");
            // The 60 x 40 rectangle at 100, 100 has its centre at 130, 120.
            Assert.All(Enumerable.Range(1, r.Nodes.Count), i => Assert.Equal(new[] { 130f, 120 }, Point(r, i)));
        }
    }
}
