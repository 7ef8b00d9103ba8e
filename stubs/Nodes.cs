// Stand-in for PowerPoint's freeform nodes (ShapeNodes, ShapeNode): a freeform or a line keeps
// its nodes, relative to its box, and an autoshape gives the nodes of its outline (a rectangle
// five, closing on the first; an oval thirteen, in four Bézier curves). Editing the nodes of an
// autoshape turns it into a freeform, and the box follows the nodes, as in PowerPoint. Points
// are slide coordinates in an array indexed from 1.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public enum MsoSegmentType { msoSegmentLine = 0, msoSegmentCurve = 1 }
    public enum MsoEditingType { msoEditingAuto = 0, msoEditingCorner = 1, msoEditingSmooth = 2, msoEditingSymmetric = 3 }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    internal class NodeData
    {
        public float X, Y;
        public MsoSegmentType Segment;
        public MsoEditingType Editing;
        public NodeData Clone() { return (NodeData)MemberwiseClone(); }
    }

    public partial class Shape
    {
        internal List<NodeData> nodes;

        public ShapeNodes Nodes { get { return new ShapeNodes(this); } }

        // The outline of an autoshape as nodes relative to its box.
        internal List<NodeData> OutlineNodes()
        {
            if (nodes != null) return nodes;
            float w = Width, h = Height;
            var list = new List<NodeData>();
            Action<float, float, MsoSegmentType> add = (x, y, seg) => list.Add(new NodeData { X = x, Y = y, Segment = seg, Editing = MsoEditingType.msoEditingCorner });
            if (AutoShapeType == MsoAutoShapeType.msoShapeOval)
            {
                const float k = 0.5523f;
                float rx = w / 2, ry = h / 2;
                add(w, ry, MsoSegmentType.msoSegmentLine);
                float[][] quarters =
                {
                    new[] { w, ry + k * ry, rx + k * rx, h, rx, h },
                    new[] { rx - k * rx, h, 0, ry + k * ry, 0, ry },
                    new[] { 0, ry - k * ry, rx - k * rx, 0, rx, 0 },
                    new[] { rx + k * rx, 0, w, ry - k * ry, w, ry },
                };
                foreach (var q in quarters)
                    for (int i = 0; i < 6; i += 2) add(q[i], q[i + 1], MsoSegmentType.msoSegmentCurve);
            }
            else
            {
                add(0, 0, MsoSegmentType.msoSegmentLine);
                add(w, 0, MsoSegmentType.msoSegmentLine);
                add(w, h, MsoSegmentType.msoSegmentLine);
                add(0, h, MsoSegmentType.msoSegmentLine);
                add(0, 0, MsoSegmentType.msoSegmentLine);
            }
            return list;
        }

        // Takes edited nodes: the shape becomes a freeform whose box is the nodes' outline.
        internal void SetNodes(List<NodeData> absolute)
        {
            if (Type != MsoShapeType.msoLine)
            {
                Type = MsoShapeType.msoFreeform;
                AutoShapeType = MsoAutoShapeType.msoShapeNotPrimitive;
            }
            RectangleF box;
            using (var path = NodePath(absolute)) box = path.GetBounds();
            left = box.Left; top = box.Top; width = box.Width; height = box.Height;
            nodes = absolute.Select(n => new NodeData { X = n.X - box.Left, Y = n.Y - box.Top, Segment = n.Segment, Editing = n.Editing }).ToList();
        }

        internal List<NodeData> AbsoluteNodes()
        {
            return OutlineNodes().Select(n => new NodeData { X = Left + n.X, Y = Top + n.Y, Segment = n.Segment, Editing = n.Editing }).ToList();
        }

        /// <summary>The path of nodes: a curve's two control points come before its end node.</summary>
        internal static GraphicsPath NodePath(List<NodeData> list)
        {
            var path = new GraphicsPath();
            for (int i = 1; i < list.Count; i++)
            {
                if (list[i].Segment == MsoSegmentType.msoSegmentCurve && i + 2 < list.Count)
                {
                    path.AddBezier(list[i - 1].X, list[i - 1].Y, list[i].X, list[i].Y, list[i + 1].X, list[i + 1].Y, list[i + 2].X, list[i + 2].Y);
                    i += 2;
                }
                else path.AddLine(list[i - 1].X, list[i - 1].Y, list[i].X, list[i].Y);
            }
            if (list.Count == 1) path.AddLine(list[0].X, list[0].Y, list[0].X, list[0].Y);
            return path;
        }
    }

    public class ShapeNode
    {
        readonly NodeData data;
        internal ShapeNode(NodeData data) { this.data = data; }
        /// <summary>The node's point: Points[1, 1] is x and Points[1, 2] is y.</summary>
        public float[,] Points
        {
            get
            {
                var points = (float[,])Array.CreateInstance(typeof(float), new[] { 1, 2 }, new[] { 1, 1 });
                points[1, 1] = data.X;
                points[1, 2] = data.Y;
                return points;
            }
        }
        public MsoSegmentType SegmentType { get { return data.Segment; } }
        public MsoEditingType EditingType { get { return data.Editing; } }
    }

    public class ShapeNodes : IEnumerable
    {
        readonly Shape shape;
        internal ShapeNodes(Shape shape) { this.shape = shape; }
        public int Count { get { return shape.OutlineNodes().Count; } }
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public ShapeNode this[int index] { get { return Item(index); } }
        public ShapeNode Item(object Index) { return new ShapeNode(shape.AbsoluteNodes()[Convert.ToInt32(Index) - 1]); }
        public IEnumerator GetEnumerator() { return shape.AbsoluteNodes().Select(n => new ShapeNode(n)).GetEnumerator(); }

        void Edit(Action<List<NodeData>> edit)
        {
            var list = shape.AbsoluteNodes();
            edit(list);
            shape.SetNodes(list);
        }

        /// <summary>Inserts after node Index: one node, or for a corner curve two control points and its end.</summary>
        public void Insert(int Index, MsoSegmentType SegmentType, MsoEditingType EditingType, float X1, float Y1, float X2 = 0, float Y2 = 0, float X3 = 0, float Y3 = 0)
        {
            Edit(list =>
            {
                var added = new List<NodeData> { new NodeData { X = X1, Y = Y1, Segment = SegmentType, Editing = EditingType } };
                if (SegmentType == MsoSegmentType.msoSegmentCurve && EditingType == MsoEditingType.msoEditingCorner)
                {
                    added.Add(new NodeData { X = X2, Y = Y2, Segment = SegmentType, Editing = EditingType });
                    added.Add(new NodeData { X = X3, Y = Y3, Segment = SegmentType, Editing = EditingType });
                }
                list.InsertRange(Index, added);
            });
        }

        // The anchor (not control point) nodes: a curve's two control points come before its end.
        static bool[] Anchors(List<NodeData> list)
        {
            var anchor = new bool[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0 && list[i].Segment == MsoSegmentType.msoSegmentCurve && i + 2 < list.Count) i += 2;
                anchor[i] = true;
            }
            return anchor;
        }

        /// <summary>
        /// Deletes a node: the end of a curve goes with its control points, and deleting a control
        /// point makes its curve a line.
        /// </summary>
        public void Delete(int Index)
        {
            Edit(list =>
            {
                int i = Index - 1;
                var anchor = Anchors(list);
                if (!anchor[i])
                {
                    int end = i + 1;
                    while (!anchor[end]) end++;
                    list.RemoveRange(end - 2, 2);
                    list[end - 2].Segment = MsoSegmentType.msoSegmentLine;
                }
                else if (i >= 3 && !anchor[i - 1]) list.RemoveRange(i - 2, 3);
                else list.RemoveAt(i);
            });
        }

        /// <summary>
        /// Sets the type of the segment after node Index: a curve made a line loses its control
        /// points; a line made a curve gets them at a third and two thirds of its length.
        /// </summary>
        public void SetSegmentType(int Index, MsoSegmentType SegmentType)
        {
            Edit(list =>
            {
                var anchor = Anchors(list);
                int i = Index - 1;
                while (i > 0 && !anchor[i]) i--;
                if (i + 1 >= list.Count) return;
                var next = list[i + 1];
                bool isCurve = next.Segment == MsoSegmentType.msoSegmentCurve && !anchor[i + 1];
                if (isCurve && SegmentType == MsoSegmentType.msoSegmentLine)
                {
                    list.RemoveRange(i + 1, 2);
                    list[i + 1].Segment = MsoSegmentType.msoSegmentLine;
                }
                else if (!isCurve && SegmentType == MsoSegmentType.msoSegmentCurve)
                {
                    var a = list[i];
                    next.Segment = MsoSegmentType.msoSegmentCurve;
                    list.InsertRange(i + 1, new[] { 1, 2 }.Select(k => new NodeData { X = a.X + (next.X - a.X) * k / 3, Y = a.Y + (next.Y - a.Y) * k / 3, Segment = MsoSegmentType.msoSegmentCurve, Editing = next.Editing }));
                }
            });
        }

        public void SetPosition(int Index, float X1, float Y1) { Edit(list => { list[Index - 1].X = X1; list[Index - 1].Y = Y1; }); }
    }
}
