/*
 * Reads or moves one node, chosen by its 1-based index, of the first selected shape. Both actions
 * go through Nodes, which checks the selection, makes an autoshape's nodes editable and checks the
 * index against the node count. Read copies the node's coordinates into the x and y boxes.
 * MoveNode writes the boxes back with SetPosition.
 */
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace OneKeyTools10
{
    /// <summary>
    /// Node adjustment: reads the position of a node of the selected vector shape and moves it
    /// to the position typed here. An autoshape becomes a freeform first, as the node buttons do.
    /// </summary>
    public class Points_Adjust : ToolWindow
    {
        readonly NumericUpDown index, x, y;

        public Points_Adjust() : base("节点调整", Globals.Ribbons.Ribbon1.button177)
        {
            AddLabel("节点序号");
            index = AddRow(new NumericUpDown { Minimum = 1, Maximum = 10000 }, 23);
            AddLabel("横坐标");
            x = AddRow(new NumericUpDown { Minimum = -10000, Maximum = 10000, DecimalPlaces = 2 }, 23);
            AddLabel("纵坐标");
            y = AddRow(new NumericUpDown { Minimum = -10000, Maximum = 10000, DecimalPlaces = 2 }, 23);
            AddButton("读取节点", Read, accent: false);
            AddButton("移动节点", MoveNode);
        }

        ShapeNodes Nodes()
        {
            var sel = app.ActiveWindow.Selection;
            if (sel.Type != PpSelectionType.ppSelectionShapes)
            {
                MessageBox.Show("请先选中矢量形状");
                return null;
            }
            var shape = sel.HasChildShapeRange ? sel.ChildShapeRange[1] : sel.ShapeRange[1];
            if (shape.Type == MsoShapeType.msoAutoShape)
            {
                // Insert places the new node after node 1, so it takes index 2, and Delete(2)
                // removes exactly that node. The outline is left as before while the autoshape's
                // nodes become editable.
                shape.Nodes.Insert(1, MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingCorner, 0, 0, 0, 0, 0, 0);
                shape.Nodes.Delete(2);
            }
            else if (shape.Type != MsoShapeType.msoFreeform)
            {
                MessageBox.Show("请先选中矢量形状");
                return null;
            }
            // The count is checked after the conversion, so an index just past the last node shows
            // the count instead of failing.
            if (index.Value > shape.Nodes.Count)
            {
                MessageBox.Show("该形状只有" + shape.Nodes.Count + "个节点");
                return null;
            }
            return shape.Nodes;
        }

        void Read()
        {
            var nodes = Nodes();
            if (nodes == null) return;
            var p = nodes[(int)index.Value].Points;
            // Points returns a one-row array indexed from 1, where [1,1] is x and [1,2] is y.
            x.Value = (decimal)p[1, 1];
            y.Value = (decimal)p[1, 2];
        }

        void MoveNode()
        {
            // When Nodes has already shown its message and returned null, the null-conditional
            // skips SetPosition.
            Nodes()?.SetPosition((int)index.Value, (float)x.Value, (float)y.Value);
        }
    }
}
