using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace 造价
{
    /// <summary>
    /// 安装工程单价表：调用前设置静态输入，执行后读行号。
    /// </summary>
    public class fmload
    {
        public static string zhuanye = "";
        public static string nameid = "";
        public static string docpath = "";
        public static string jxpath = "";
        public static DataGridView dataGridView1;
        public static TextBox textBox1, textBox2, textBox3;
        public static ComboBox comboBox3, comboBox4, comboBox5, comboBox6, comboBox7;
        public static int clsl, jxsl, phsl, rgfhh, clfhh, jxfhh, phfhh, zjfhh, qtzjfhh, jjfhh, lrhh, jchh, sjhh, hjhh;

        public Result Execute(ExternalCommandData cmdData, ref string msg, ElementSet elements)
        {
            // [E] 安装工程单价表待写
            return Result.Succeeded;
        }
    }
}
