/*
 * Dialog that totals the materials and machines of one discipline and assigns codes to them. Load
 * reads the discipline's 材料统计.txt and 机械统计.txt, merges lines by name, and looks up codes in the
 * material price list and the machine quota folder. OK writes the coded lists back to files. It
 * also records uncoded materials and sets 水利工程概算.xinjan when there are any. Both static fields
 * must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Color = System.Drawing.Color;
using Form = System.Windows.Forms.Form;

namespace 造价
{
    public partial class 材机统计 : Form
    {
        /// <summary>
        /// Name of the machine quota library folder; it is also shown in the title and written to
        /// jxybh.txt.
        /// </summary>
        public static string jxdekmc = "";
        public static string zhuanye = "";

        TabControl tab;
        DataGridView dgvcl, dgvjx;
        Button btnqd, btnqx;
        //机械定额库中的机械：名称 -> 四位编号
        Dictionary<string, string> jxku = new Dictionary<string, string>();

        public 材机统计(ExternalCommandData cmdData, string msg, ElementSet elements)
        {
            this.Text = "材机统计";
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Width = 620;
            this.Height = 480;
            tab = new TabControl();
            tab.Left = 5;
            tab.Top = 5;
            tab.Width = 595;
            tab.Height = 390;
            tab.Parent = this;
            tab.TabPages.Add("材料");
            tab.TabPages.Add("机械");
            dgvcl = 表格(tab.TabPages[0]);
            dgvjx = 表格(tab.TabPages[1]);
            //机械编号列可改，库中找不到的机械由用户填写编号
            dgvjx.Columns[1].ReadOnly = false;
            btnqd = new Button();
            btnqd.Text = "确定";
            btnqd.Left = 420;
            btnqd.Top = 405;
            btnqd.Parent = this;
            btnqd.Click += new EventHandler(btnqd_Click);
            this.AcceptButton = btnqd;
            btnqx = new Button();
            btnqx.Text = "取消";
            btnqx.Left = 510;
            btnqx.Top = 405;
            btnqx.Parent = this;
            btnqx.DialogResult = DialogResult.Cancel;
            this.CancelButton = btnqx;
            this.Load += new EventHandler(材机统计_Load);
        }

        /// <summary>
        /// Builds a five-column grid (序号, 编号, 名称, 单位, 数量) that fills the parent control. All
        /// columns are read-only and unsortable, and users cannot add or delete rows.
        /// </summary>
        DataGridView 表格(Control fu)
        {
            DataGridView dgv = new DataGridView();
            dgv.Dock = DockStyle.Fill;
            dgv.RowHeadersVisible = false;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.ColumnCount = 5;
            dgv.Columns[0].Name = "序号";
            dgv.Columns[1].Name = "编号";
            dgv.Columns[2].Name = "名称";
            dgv.Columns[3].Name = "单位";
            dgv.Columns[4].Name = "数量";
            dgv.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                column.ReadOnly = true;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgv.Parent = fu;
            return dgv;
        }

        /// <summary>
        /// 汇总调用者写下的材料统计/机械统计，材料按名称对材料价格表取编号，机械按名称对机械定额库取四位编号。
        /// zhuanye 在构造之后才赋值，所以在 Load 里读。
        /// </summary>
        private void 材机统计_Load(object sender, EventArgs e)
        {
            string lj = 水利工程概算.docpath + "\\" + zhuanye + "\\";
            this.Text = "材机统计（" + jxdekmc + "）";
            //材料价格表：名称 -> 编号
            Dictionary<string, string> clbh = new Dictionary<string, string>();
            // Each price-list line is read as code,name,…; when a name appears more than once, the
            // first code wins.
            if (File.Exists(水利工程概算.docpath + "\\jcdj\\材料价格表.txt"))
            {
                foreach (string s in File.ReadAllLines(水利工程概算.docpath + "\\jcdj\\材料价格表.txt"))
                {
                    string[] p = s.Split(',');
                    if (!clbh.ContainsKey(p[1]))
                    {
                        clbh.Add(p[1], p[0]);
                    }
                }
            }
            //机械文件名：四位编号+名称.txt
            string jxlj = 水利工程概算.path + "suport\\jcdj\\jxdek\\" + jxdekmc;
            if (Directory.Exists(jxlj))
            {
                // Subfolders are searched too.
                foreach (string f in Directory.GetFiles(jxlj, "*.txt", SearchOption.AllDirectories))
                {
                    string wjm = Path.GetFileNameWithoutExtension(f);
                    // File names of four characters or fewer are skipped; for a repeated machine
                    // name, the first file found keeps its code.
                    if (wjm.Length > 4 && !jxku.ContainsKey(wjm.Substring(4)))
                    {
                        jxku.Add(wjm.Substring(4), wjm.Substring(0, 4));
                    }
                }
            }
            汇总(lj + "材料统计.txt", dgvcl, clbh);
            汇总(lj + "机械统计.txt", dgvjx, jxku);
        }

        /// <summary>
        /// Each input line is read as …,name,unit,quantity. Lines with the same name merge into one
        /// row, in order of first appearance, with the first unit kept and the quantities summed.
        /// Example: "1,水泥,t,1.5" and "7,水泥,t,2.25" give one row with quantity 3.75.
        /// </summary>
        void 汇总(string wj, DataGridView dgv, Dictionary<string, string> bh)
        {
            List<string> mcs = new List<string>();
            Dictionary<string, string> dws = new Dictionary<string, string>();
            Dictionary<string, double> sls = new Dictionary<string, double>();
            if (File.Exists(wj))
            {
                foreach (string s in File.ReadAllLines(wj))
                {
                    string[] p = s.Split(',');
                    if (!sls.ContainsKey(p[1]))
                    {
                        mcs.Add(p[1]);
                        dws.Add(p[1], p[2]);
                        sls.Add(p[1], 0);
                    }
                    // A quantity that does not parse throws, and Load stops.
                    sls[p[1]] += double.Parse(p[3]);
                }
            }
            dgv.Rows.Clear();
            for (int i = 0; i < mcs.Count; i++)
            {
                // A name missing from the lookup gets an empty code.
                string b = bh.ContainsKey(mcs[i]) ? bh[mcs[i]] : "";
                dgv.Rows.Add((i + 1).ToString(), b, mcs[i], dws[mcs[i]], Math.Round(sls[mcs[i]], 2).ToString());
                //库中没有的标红
                if (!bh.ContainsKey(mcs[i]))
                {
                    // Rows are added in order after Clear, so Rows[i] is the row just added.
                    dgv.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// 写材料编号.txt、机械编号.txt（序号,编号,名称,单位,数量）；材料价格表中没有的材料写入需新建的材料.txt（名称,单位）
        /// 并置 xinjan = "新建"；机械全部编号后写 jxybh.txt。
        /// </summary>
        private void btnqd_Click(object sender, EventArgs e)
        {
            string lj = 水利工程概算.docpath + "\\" + zhuanye + "\\";
            // Both files are overwritten as UTF-8 on every OK.
            StreamWriter sw = new StreamWriter(lj + "材料编号.txt", false, Encoding.UTF8);
            StreamWriter sw2 = new StreamWriter(lj + "需新建的材料.txt", false, Encoding.UTF8);
            int xj = 0;
            foreach (DataGridViewRow r in dgvcl.Rows)
            {
                sw.WriteLine(行(r));
                // A blank code sends the material to 需新建的材料.txt as name,unit.
                if (Convert.ToString(r.Cells[1].Value) == "")
                {
                    sw2.WriteLine(r.Cells[2].Value + "," + r.Cells[3].Value);
                    xj++;
                }
            }
            sw.Close();
            sw2.Close();
            if (xj > 0)
            {
                // The flag is only ever set here, never cleared.
                水利工程概算.xinjan = "新建";
            }
            string wbh = "";
            sw = new StreamWriter(lj + "机械编号.txt", false, Encoding.UTF8);
            foreach (DataGridViewRow r in dgvjx.Rows)
            {
                // The code the user typed is checked against the library's codes, not its names; a
                // blank code never matches.
                string bh = Convert.ToString(r.Cells[1].Value).Trim();
                if (!jxku.ContainsValue(bh))
                {
                    wbh = wbh + "“" + r.Cells[2].Value + "”";
                }
                sw.WriteLine(行(r));
            }
            sw.Close();
            // jxybh.txt is written only when every machine has a library code. Otherwise the
            // unmatched names are listed in a message, but 机械编号.txt is still written and the
            // dialog still closes with OK.
            if (wbh == "")
            {
                File.WriteAllText(lj + "jxybh.txt", jxdekmc);
            }
            else
            {
                MessageBox.Show(wbh + "在“" + jxdekmc + "”中没有编号，机械未全部编号！");
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Joins the five trimmed cell values with commas; null cells become empty strings, and the
        /// leading comma is removed.
        /// </summary>
        string 行(DataGridViewRow r)
        {
            string h = "";
            for (int j = 0; j < 5; j++)
            {
                h = h + "," + Convert.ToString(r.Cells[j].Value).Trim();
            }
            return h.Remove(0, 1);
        }
    }
}
