/*
 * Computes one material's transport and miscellaneous cost per unit in a modal dialog and saves
 * the worksheet. The caller sets the static docpath, clmc, clbh and cldw before constructing the
 * form, and reads yunzafei after it closes. The constructor builds the controls, seeds yunzafei
 * from the price table, refills the grid from a saved sheet and runs 计算. 计算 reruns on each weight
 * keystroke and after each finished cell edit, and btnok_Click saves the sheet and sets yunzafei.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Form = System.Windows.Forms.Form;

namespace 造价
{
    public partial class 运杂费 : Form
    {
        public static string docpath = "";
        /// <summary>
        /// Matched against the second field of each price-table line and used as the sheet's file
        /// name, so it must be valid in a file name.
        /// </summary>
        public static string clmc = "";
        public static string clbh = "";
        public static string cldw = "";
        /// <summary>
        /// After the constructor this holds the price table's value, or 0 if there is none, so
        /// Cancel hands that back; OK replaces it with the new result.
        /// </summary>
        public static double yunzafei = 0;

        TextBox tbmz;
        DataGridView dgv;
        Label lbjg;

        public 运杂费(ExternalCommandData cmdData, string msg, ElementSet elements)
        {
            this.Text = "主要材料运输费用计算";
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Width = 800;
            this.Height = 300;
            Label lb = new Label();
            lb.Text = "材料名称：" + clmc + "    计量单位：" + cldw + "    单位毛重（t）：";
            lb.Left = 10;
            lb.Top = 13;
            lb.AutoSize = true;
            lb.Parent = this;
            tbmz = new TextBox();
            tbmz.Left = lb.Right + 5;
            tbmz.Top = 10;
            tbmz.Width = 80;
            tbmz.Text = "1";
            tbmz.Parent = this;
            tbmz.TextChanged += new EventHandler(计算);

            dgv = new DataGridView();
            dgv.Left = 10;
            dgv.Top = 40;
            dgv.Width = 765;
            dgv.Height = 150;
            dgv.RowHeadersVisible = false;
            // Keeps the grid at exactly four rows, because the code addresses them by index 0–3
            // and btnok_Click saves every row.
            dgv.AllowUserToAddRows = false;
            dgv.ColumnCount = 10;
            string[] bt = { "序号", "运输项目", "起运地点", "终点", "运输方式", "运距（km）", "运价（元/t·km）", "装卸费（元/t）", "其他费用（元/t）", "运杂费（元/t）" };
            for (int i = 0; i < 10; i++)
            {
                dgv.Columns[i].Name = bt[i];
                dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgv.Columns[0].ReadOnly = true;
            // Column 0 numbers the legs and column 9 is written only by 计算; columns 5–8 are the
            // inputs.
            dgv.Columns[9].ReadOnly = true;
            //三段运输加合计，合计在第四行（概算附件按材料名称行下第五行取每吨运费）
            dgv.Rows.Add("1", "公路运输");
            dgv.Rows.Add("2", "铁路运输");
            dgv.Rows.Add("3", "场内运输");
            dgv.Rows.Add("", "合计");
            dgv.Rows[3].ReadOnly = true;
            dgv.Parent = this;
            dgv.CellEndEdit += new DataGridViewCellEventHandler(计算);

            lbjg = new Label();
            lbjg.Left = 10;
            lbjg.Top = 205;
            lbjg.AutoSize = true;
            lbjg.Parent = this;
            Button btnok = new Button();
            btnok.Text = "确定";
            btnok.Left = 600;
            btnok.Top = 200;
            btnok.Parent = this;
            btnok.Click += new EventHandler(btnok_Click);
            this.AcceptButton = btnok;
            Button btnqx = new Button();
            btnqx.Text = "取消";
            btnqx.Left = 690;
            btnqx.Top = 200;
            btnqx.Parent = this;
            btnqx.DialogResult = DialogResult.Cancel;
            this.CancelButton = btnqx;

            //取消时运杂费保持材料价格表中原来的值
            yunzafei = 0;
            if (File.Exists(docpath + "\\jcdj\\材料价格表.txt"))
            {
                foreach (string s in File.ReadAllLines(docpath + "\\jcdj\\材料价格表.txt"))
                {
                    // Each line needs at least six comma fields; when several lines carry the same
                    // name, the last one's sixth field wins.
                    string[] p = s.Split(',');
                    if (p[1] == clmc && p[5] != "")
                    {
                        yunzafei = double.Parse(p[5]);
                    }
                }
            }
            //以前算过的计算表
            if (File.Exists(docpath + "\\jcdj\\yunzaf\\" + clmc + ".txt"))
            {
                // The layout is the one btnok_Click writes: the first line's fourth field is the
                // weight, and up to four lines of ten fields refill grid rows 0–3.
                string[] hs = File.ReadAllLines(docpath + "\\jcdj\\yunzaf\\" + clmc + ".txt");
                tbmz.Text = hs[0].Split(',')[3];
                for (int i = 1; i < hs.Length && i <= 4; i++)
                {
                    string[] p = hs[i].Split(',');
                    for (int j = 0; j < 10; j++)
                    {
                        dgv.Rows[i - 1].Cells[j].Value = p[j];
                    }
                }
            }
            计算(null, null);
        }

        /// <summary>
        /// Blank or null cells count as 0, because Convert.ToString(null) is empty; any other
        /// non-numeric text makes double.Parse throw.
        /// </summary>
        double 数(object o)
        {
            string s = Convert.ToString(o).Trim();
            return s == "" ? 0 : double.Parse(s);
        }

        /// <summary>
        /// 每段运杂费 = 运距×运价 + 装卸费 + 其他费用（元/t），合计乘单位毛重得每单位材料的运杂费。
        /// </summary>
        void 计算(object sender, EventArgs e)
        {
            double hj = 0;
            for (int i = 0; i < 3; i++)
            {
                DataGridViewRow r = dgv.Rows[i];
                double yzf = Math.Round(数(r.Cells[5].Value) * 数(r.Cells[6].Value) + 数(r.Cells[7].Value) + 数(r.Cells[8].Value), 2);
                r.Cells[9].Value = yzf.ToString();
                hj += yzf;
            }
            dgv.Rows[3].Cells[9].Value = Math.Round(hj, 2).ToString();
            double mz = 0;
            double.TryParse(tbmz.Text, out mz);
            lbjg.Text = "运杂费：" + Math.Round(hj * mz, 2) + "元/" + cldw;
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            if (tbmz.Text.Trim() == "")
            {
                MessageBox.Show("单位毛重不能为空！");
                return;
            }
            计算(null, null);
            double hj = double.Parse(Convert.ToString(dgv.Rows[3].Cells[9].Value));
            //首行：名称,编号,单位,单位毛重；其后每行十列
            if (!Directory.Exists(docpath + "\\jcdj\\yunzaf"))
            {
                Directory.CreateDirectory(docpath + "\\jcdj\\yunzaf");
            }
            StreamWriter sw = new StreamWriter(docpath + "\\jcdj\\yunzaf\\" + clmc + ".txt", false, Encoding.UTF8);
            sw.WriteLine(clmc + "," + clbh + "," + cldw + "," + tbmz.Text.Trim());
            // All four rows are written, the total included; cell text containing a comma would
            // shift the fields when read back.
            foreach (DataGridViewRow r in dgv.Rows)
            {
                string h = "";
                for (int j = 0; j < 10; j++)
                {
                    h = h + "," + Convert.ToString(r.Cells[j].Value).Trim();
                }
                sw.WriteLine(h.Remove(0, 1));
            }
            sw.Close();
            // This is the same figure the label shows: the total times the weight, rounded to 2
            // places. Setting DialogResult then closes the dialog.
            yunzafei = Math.Round(hj * double.Parse(tbmz.Text.Trim()), 2);
            this.DialogResult = DialogResult.OK;
        }
    }
}
