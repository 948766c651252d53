/*
 * Modal Revit form for the estimate's rates, built entirely in code. It shows profit and tax
 * boxes, a one-row grid of other direct cost rates with a computed total, and a 13-row grid of
 * indirect rates by work type and project kind. Values start from built-in defaults and are
 * replaced by stored global parameters and by 间接费率.txt. On OK they are checked and written back to
 * both.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Color = System.Drawing.Color;
using Form = System.Windows.Forms.Form;

namespace 造价
{
    public partial class 费率表 : Form
    {
        /// <summary>
        /// Must be set before the form is built. It appears in the title and is compared with the
        /// indirect grid's column names to pick the column to highlight.
        /// </summary>
        public static string gcxzs = "";
        public static int yywz = 0;

        Document doc;
        TextBox tblr, tbsl;
        DataGridView dgvqt, dgvjj;

        public 费率表(ExternalCommandData cmdData, string msg, ElementSet elements)
        {
            doc = cmdData.Application.ActiveUIDocument.Document;
            this.Text = "费率表（" + gcxzs + "）";
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Width = 640;
            this.Height = 640;
            tblr = 文本框("利润率%：", 10);
            tbsl = 文本框("税率%：", 200);

            Label lb = new Label();
            lb.Text = "其他直接费率%：";
            lb.Left = 10;
            lb.Top = 45;
            lb.AutoSize = true;
            lb.Parent = this;
            dgvqt = 表格(65, 50, "冬雨季施工增加费", "夜间施工增加费", "特殊地区施工增加费", "临时设施费", "安全生产措施费", "其他", "合计");
            dgvqt.Rows.Add("1", "0.5", "0", "3", "2", "1", "");
            dgvqt.Columns[6].ReadOnly = true;

            lb = new Label();
            lb.Text = "间接费率%：";
            lb.Left = 10;
            lb.Top = 125;
            lb.AutoSize = true;
            lb.Parent = this;
            // Rows are matched to 间接费率.txt by position, so their order must stay as written here.
            dgvjj = 表格(145, 400, "工程类别", "枢纽工程", "引水工程", "河道工程");
            dgvjj.Columns[0].ReadOnly = true;
            dgvjj.Rows.Add("土方工程", "8.5", "5", "4");
            dgvjj.Rows.Add("石方工程", "12.5", "10.5", "8.5");
            dgvjj.Rows.Add("砂石备料工程", "5", "5", "5");
            dgvjj.Rows.Add("模板工程", "9.5", "7", "6");
            dgvjj.Rows.Add("混凝土浇筑工程", "9.5", "8.5", "7");
            dgvjj.Rows.Add("钢筋制作安装工程", "5.5", "5", "5");
            dgvjj.Rows.Add("钻孔灌浆工程", "10.5", "9.5", "9");
            dgvjj.Rows.Add("锚固工程", "10.5", "9.5", "9");
            dgvjj.Rows.Add("疏浚工程", "7", "7", "6");
            dgvjj.Rows.Add("掘进机施工隧洞工程（1）", "4", "4", "4");
            dgvjj.Rows.Add("掘进机施工隧洞工程（2）", "6", "6", "6");
            dgvjj.Rows.Add("其他工程", "10.5", "8.5", "7");
            dgvjj.Rows.Add("机电、金属结构设备安装工程", "75", "70", "70");
            //本工程的工程性质一列标出
            for (int j = 1; j <= 3; j++)
            {
                // Only a column whose name equals gcxzs exactly is tinted, so a value that matches
                // no column leaves them all plain.
                if (dgvjj.Columns[j].Name == gcxzs)
                {
                    dgvjj.Columns[j].DefaultCellStyle.BackColor = Color.LightYellow;
                }
            }

            Button btnok = new Button();
            btnok.Text = "确定";
            btnok.Left = 440;
            btnok.Top = 560;
            btnok.Parent = this;
            btnok.Click += new EventHandler(btnok_Click);
            this.AcceptButton = btnok;
            Button btnqx = new Button();
            btnqx.Text = "取消";
            btnqx.Left = 530;
            btnqx.Top = 560;
            btnqx.Parent = this;
            btnqx.DialogResult = DialogResult.Cancel;
            this.CancelButton = btnqx;

            //已设过的费率
            tblr.Text = 读全局("利润率", "7");
            tbsl.Text = 读全局("税率", "9");
            string qt = 读全局("其他直接费率", "");
            if (qt != "")
            {
                string[] p = qt.Split(',');
                // Up to seven fields are copied, including a stored total, which 合计 below
                // recomputes from the six rates.
                for (int j = 0; j < p.Length && j < 7; j++)
                {
                    dgvqt.Rows[0].Cells[j].Value = p[j];
                }
            }
            if (File.Exists(水利工程概算.docpath + "\\间接费率.txt"))
            {
                string[] hs = File.ReadAllLines(水利工程概算.docpath + "\\间接费率.txt");
                // At most 13 lines are used, one per fixed row, and each line needs at least three
                // comma fields.
                for (int i = 0; i < 13 && i < hs.Length; i++)
                {
                    string[] p = hs[i].Split(',');
                    for (int j = 0; j < 3; j++)
                    {
                        dgvjj.Rows[i].Cells[j + 1].Value = p[j];
                    }
                }
            }
            合计();
        }

        TextBox 文本框(string bt, int left)
        {
            Label lb = new Label();
            lb.Text = bt;
            lb.Left = left;
            lb.Top = 13;
            lb.AutoSize = true;
            lb.Parent = this;
            TextBox tb = new TextBox();
            tb.Left = lb.Right + 5;
            tb.Top = 10;
            tb.Width = 60;
            tb.Parent = this;
            return tb;
        }

        DataGridView 表格(int top, int height, params string[] bt)
        {
            DataGridView dgv = new DataGridView();
            dgv.Left = 10;
            dgv.Top = top;
            dgv.Width = 600;
            dgv.Height = height;
            dgv.RowHeadersVisible = false;
            // With row adding off, both grids keep exactly the rows the constructor creates.
            dgv.AllowUserToAddRows = false;
            dgv.ColumnCount = bt.Length;
            for (int j = 0; j < bt.Length; j++)
            {
                dgv.Columns[j].Name = bt[j];
                dgv.Columns[j].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.Parent = this;
            // Every finished cell edit in either grid recomputes the total.
            dgv.CellEndEdit += (s, e) => 合计();
            return dgv;
        }

        string 读全局(string mc, string mr)
        {
            ElementId id = GlobalParametersManager.FindByName(doc, mc);
            // An id whose text is "-1" is taken to mean there is no such parameter. The value is
            // read as a StringParameterValue, the text type that 写全局 creates.
            if (id.ToString() == "-1")
            {
                return mr;
            }
            GlobalParameter gp = doc.GetElement(id) as GlobalParameter;
            return (gp.GetValue() as StringParameterValue).Value;
        }

        void 合计()
        {
            double hj = 0;
            // Blank cells count as 0, and non-blank text must parse as a number. Example: the
            // defaults 1, 0.5, 0, 3, 2 and 1 give 7.5.
            for (int j = 0; j < 6; j++)
            {
                string s = Convert.ToString(dgvqt.Rows[0].Cells[j].Value).Trim();
                if (s != "")
                {
                    hj += double.Parse(s);
                }
            }
            dgvqt.Rows[0].Cells[6].Value = Math.Round(hj, 2).ToString();
        }

        /// <summary>
        /// 写全局参数 其他直接费率（各项,合计）、利润率、税率，和 间接费率.txt（13 行，每行 枢纽,引水,河道）。
        /// 有空的费率则什么也不改。
        /// </summary>
        private void btnok_Click(object sender, EventArgs e)
        {
            bool kong = tblr.Text.Trim() == "" || tbsl.Text.Trim() == "";
            for (int j = 0; j < 6; j++)
            {
                kong = kong || Convert.ToString(dgvqt.Rows[0].Cells[j].Value).Trim() == "";
            }
            foreach (DataGridViewRow r in dgvjj.Rows)
            {
                for (int j = 1; j <= 3; j++)
                {
                    kong = kong || Convert.ToString(r.Cells[j].Value).Trim() == "";
                }
            }
            // If any rate is blank, nothing is written: neither the global parameters nor the
            // file.
            if (kong)
            {
                MessageBox.Show("费率不能为空！");
                return;
            }
            // The total is recomputed before saving so the stored total matches the six stored
            // rates.
            合计();
            string qt = "";
            for (int j = 0; j < 7; j++)
            {
                qt = qt + "," + Convert.ToString(dgvqt.Rows[0].Cells[j].Value).Trim();
            }
            // The joined text starts with a comma, which Remove(0, 1) strips, leaving seven values
            // in column order.
            写全局("其他直接费率", qt.Remove(0, 1));
            写全局("利润率", tblr.Text.Trim());
            写全局("税率", tbsl.Text.Trim());
            // Each 写全局 call commits its own transaction, and the document is saved after all
            // three.
            doc.Save();
            StreamWriter sw = new StreamWriter(水利工程概算.docpath + "\\间接费率.txt", false, Encoding.UTF8);
            // One line per row in display order, holding the three project-kind rates; this is the
            // layout the constructor reads back.
            foreach (DataGridViewRow r in dgvjj.Rows)
            {
                sw.WriteLine(Convert.ToString(r.Cells[1].Value).Trim() + "," + Convert.ToString(r.Cells[2].Value).Trim() + "," + Convert.ToString(r.Cells[3].Value).Trim());
            }
            sw.Close();
            MessageBox.Show("费率已保存！");
            this.DialogResult = DialogResult.OK;
        }

        void 写全局(string mc, string z)
        {
            Transaction ts = new Transaction(doc, "费率表");
            ts.Start();
            // A missing parameter is first created as a Text global parameter, so later reads as
            // StringParameterValue work.
            ElementId id = GlobalParametersManager.FindByName(doc, mc);
            if (id.ToString() == "-1")
            {
                id = GlobalParameter.Create(doc, mc, ParameterType.Text).Id;
            }
            GlobalParameter gp = doc.GetElement(id) as GlobalParameter;
            StringParameterValue sv = gp.GetValue() as StringParameterValue;
            sv.Value = z;
            gp.SetValue(sv);
            ts.Commit();
        }
    }
}
