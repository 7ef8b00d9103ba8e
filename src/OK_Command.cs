using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OneKeyTools;

namespace OneKeyTools10
{
    /// <summary>
    /// The command window: runs the typed (or picked) command of Lanveto_Command, such as
    /// "水平居中" or "提高亮度", on the current selection.
    /// </summary>
    public class OK_Command : ToolWindow
    {
        readonly ComboBox command;

        public OK_Command() : base("命令窗口", Globals.Ribbons.Ribbon1.button66)
        {
            AddLabel("输入或选择命令");
            command = AddRow(new ComboBox(), 23);
            command.Items.AddRange(Commands().Select(m => (object)m.Name).ToArray());
            AcceptButton = AddButton("执行", Run);
        }

        static MethodInfo[] Commands()
        {
            return typeof(Lanveto_Command).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        }

        void Run()
        {
            var method = Commands().FirstOrDefault(m => m.Name == command.Text.Trim());
            if (method == null)
            {
                MessageBox.Show("没有这个命令：" + command.Text);
                return;
            }
            method.Invoke(new Lanveto_Command(), null);
        }
    }
}
