/*
 * Fills an installation unit-price grid from one Revit element, using static inputs and controls
 * that the caller sets before Execute. The element's 定额, 工序, 人工, 材料, 机械 and 费率 text parameters are
 * read. 计算人材机.jsgcdj writes the direct-cost rows. Its row counts are then copied, and the row
 * indices of the fee rows below are derived from them. These indices stay in static fields for
 * callers to read after Execute.
 */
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
            Document doc = cmdData.Application.ActiveUIDocument.Document;
            // nameid must be a whole-number element id; int.Parse throws on anything else.
            Element elem = doc.GetElement(new ElementId(int.Parse(nameid)));
            //定额：编号,单位,定额库,名称
            string[] de = elem.LookupParameter("定额").AsString().Split(',');
            textBox2.Text = de[0];
            textBox3.Text = de[1];
            textBox1.Text = elem.LookupParameter("工序").AsString();
            //直接费部分
            计算人材机.jsgcdj(dataGridView1, elem.LookupParameter("人工").AsString(), elem.LookupParameter("材料").AsString(), elem.LookupParameter("机械").AsString(), docpath, jxpath, comboBox3, comboBox4, comboBox5, comboBox6);
            clsl = 计算人材机.clsl;
            jxsl = 计算人材机.jxsl;
            phsl = 0;
            zjfhh = 0;
            rgfhh = 计算人材机.rgfhh;
            clfhh = 计算人材机.clfhh;
            jxfhh = 计算人材机.jxfhh;
            // The fee rows follow the machine rows: with jxfhh 10 and jxsl 3, phfhh and qtzjfhh
            // are 14, jjfhh 15, lrhh 16, jchh 17, sjhh 20 (three 价差 rows) and hjhh 21.
            phfhh = jxfhh + jxsl + 1;
            qtzjfhh = phfhh;
            jjfhh = qtzjfhh + 1;
            lrhh = jjfhh + 1;
            jchh = lrhh + 1;
            sjhh = jchh + 3;
            hjhh = sjhh + 1;
            //费率：其他直接费率,间接费率,利润率,税率
            string[] fl = elem.LookupParameter("费率").AsString().Split(',');
            // xh, mc and sl run in parallel; index i labels grid row qtzjfhh+i, so 税金 lands on
            // sjhh and 工程单价 on hjhh.
            string[] xh = { "2", "二", "三", "四", "4.1", "4.2", "五", "六" };
            string[] mc = { "其他直接费", "间接费", "利润", "价差", "材料价差", "机械价差", "税金", "工程单价" };
            string[] sl = { fl[0], fl[1], fl[2], "", "", "", fl[3], "" };
            // The grid must already have at least qtzjfhh+8 rows, otherwise Rows throws.
            for (int i = 0; i < 8; i++)
            {
                DataGridViewRow r = dataGridView1.Rows[qtzjfhh + i];
                r.Cells[0].Value = xh[i];
                r.Cells[2].Value = mc[i];
                if (sl[i] != "")
                {
                    r.Cells[3].Value = "%";
                    r.Cells[4].Value = sl[i];
                }
                // The two price-difference sub-rows, i 4 and 5, keep the normal font.
                if (i != 4 && i != 5)
                {
                    r.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
                }
            }
            return Result.Succeeded;
        }
    }
}
