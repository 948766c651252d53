/*
 * Fills each appendix page of the estimate when its page in tabControl6 is selected, choosing the
 * work by the page caption. A saved table under docpath\gsfb is loaded when present. Otherwise the
 * page is computed from the jzcj, jdcj, jjcj and lscj folders, the price files under jcdj and the
 * Revit elements behind the item grids. Results pass between pages through shared fields: cljgbs,
 * clmcs and clsls from the main-price page, jxbhs and jxsls from the machine-cost page, and dambc
 * from the material-total branch. Several branches select other pages themselves, which runs this
 * handler for those pages before they continue.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ListViewItem = System.Windows.Forms.ListViewItem;
using TreeView = System.Windows.Forms.TreeView;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        #region
        #region 主要工程量
        //主要材料量计算得到的机械工时总量，供工时数量汇总使用
        private double dambc = 0;

        /// <summary>
        /// Each block is selected by the tab's caption text, so renaming a tab disconnects its
        /// block. Several blocks change SelectedIndex, which runs this handler again before the
        /// current call continues.
        /// </summary>
        private void tabControl6_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedTab is null right after a branch clears the selection, so that pass does
            // nothing.
            if (tabControl6.SelectedTab != null)
            {
                //选项卡文字
                if (tabControl6.SelectedTab.Text == "建筑单价")
                {
                    // With no new-row placeholder, each Rows.Add appends at index k, so Rows[k] is
                    // the row just added.
                    dataGridView16.AllowUserToAddRows = false;
                    dataGridView16.ReadOnly = true;
                    {
                        // Without a saved summary the grid keeps whatever it showed before.
                        if (File.Exists(docpath + "\\gsfb\\建筑单价汇总表.txt"))
                        {
                            dataGridView16.Rows.Clear();
                            StreamReader f;
                            f = new StreamReader(docpath + "\\gsfb\\建筑单价汇总表.txt");
                            string s = "";
                            int k = 0;
                            while ((s = f.ReadLine()) != null)
                            {
                                dataGridView16.Rows.Add();
                                string[] p = s.Split(',');
                                // A saved line may have no more fields than the grid has columns,
                                // or the cell index goes out of range.
                                for (int i = 0; i < p.Length; i++)
                                {
                                    dataGridView16.Rows[k].Cells[i].Value = p[i];
                                }
                                k++;
                            }
                            f.Close();
                        }
                    }
                }

                if (tabControl6.SelectedTab.Text == "安装单价")
                {
                    // Loaded the same way as the building table: one row per saved line, with
                    // fields placed by position.
                    dataGridView17.AllowUserToAddRows = false;
                    dataGridView17.ReadOnly = true;
                    {
                        if (File.Exists(docpath + "\\gsfb\\安装单价汇总表.txt"))
                        {
                            dataGridView17.Rows.Clear();
                            StreamReader f;
                            f = new StreamReader(docpath + "\\gsfb\\安装单价汇总表.txt");
                            string s = "";
                            int k = 0;
                            while ((s = f.ReadLine()) != null)
                            {
                                dataGridView17.Rows.Add();
                                string[] p = s.Split(',');
                                for (int i = 0; i < p.Length; i++)
                                {
                                    dataGridView17.Rows[k].Cells[i].Value = p[i];
                                }
                                k++;
                            }
                            f.Close();
                        }
                    }
                }

                if (tabControl6.SelectedTab.Text == "主材价格")
                {
                    // This branch also rebuilds cljgbs, clmcs and clsls, which the secondary-price
                    // and material-total branches read. The zycl folder is created first because
                    // 不重复主要材料.txt is written into it.
                    if (!Directory.Exists(docpath + "\\jcdj\\zycl"))
                    {
                        Directory.CreateDirectory(docpath + "\\jcdj\\zycl");
                    }
                    // cljgbs is reloaded on every visit to this tab. The secondary-price tab
                    // matches against it, which is why that tab asks for this one to be opened
                    // first.
                    cljgbs.Clear();
                    // 材料价格表.txt is opened without an existence check, so this page needs that file
                    // in place.
                    StreamReader cl = new StreamReader(docpath + "\\jcdj\\材料价格表.txt");
                    string s = "";
                    while ((s = cl.ReadLine()) != null)
                    {
                        cljgbs.Add(s);
                    }
                    cl.Close();
                    dataGridView18.Rows.Clear();
                    dataGridView18.AllowUserToAddRows = false;
                    // treeView3 must already have a root node. Its children are rebuilt from
                    // 主材目录.txt, or from the fixed list below when that file is missing.
                    treeView3.Nodes[0].Nodes.Clear();
                    if (File.Exists(docpath + "\\jcdj\\zycl\\主材目录.txt"))
                    {
                        StreamReader jl = new StreamReader(docpath + "\\jcdj\\zycl\\主材目录.txt");
                        string b = "";
                        while ((b = jl.ReadLine()) != null)
                        {
                            treeView3.Nodes[0].Nodes.Add(b);
                        }
                        jl.Close();
                    }
                    else
                    {
                        // These default names are only shown in the tree; this branch does not
                        // write them to a file.
                        treeView3.Nodes[0].Nodes.Add("水泥");
                        treeView3.Nodes[0].Nodes.Add("钢筋");
                        treeView3.Nodes[0].Nodes.Add("粗砂");
                        treeView3.Nodes[0].Nodes.Add("中砂");
                        treeView3.Nodes[0].Nodes.Add("细砂");
                        treeView3.Nodes[0].Nodes.Add("块石");
                        treeView3.Nodes[0].Nodes.Add("碎石");
                        treeView3.Nodes[0].Nodes.Add("卵石");
                        treeView3.Nodes[0].Nodes.Add("钢材");
                        treeView3.Nodes[0].Nodes.Add("木材");
                        treeView3.Nodes[0].Nodes.Add("炸药");
                        treeView3.Nodes[0].Nodes.Add("沥青");
                        treeView3.Nodes[0].Nodes.Add("粉煤灰");
                        treeView3.Nodes[0].Nodes.Add("汽油");
                        treeView3.Nodes[0].Nodes.Add("柴油");
                    }
                    // A material whose own price file exists is shown in red.
                    for (int i = 0; i < treeView3.Nodes[0].Nodes.Count; i++)
                    {
                        if (File.Exists(docpath + "\\jcdj\\zycl\\" + treeView3.Nodes[0].Nodes[i].Text + ".txt"))
                        {
                            treeView3.Nodes[0].Nodes[i].ForeColor = System.Drawing.Color.Red;
                        }
                    }

                    // A saved summary fills the grid; without one the grid stays empty after the
                    // Clear above.
                    if (File.Exists(docpath + "\\gsfb\\主要材料预算价格汇总表.txt"))
                    {
                        StreamReader hz;
                        hz = new StreamReader(docpath + "\\gsfb\\主要材料预算价格汇总表.txt");
                        dataGridView18.Rows.Clear();
                        s = "";
                        int k = 0;
                        while ((s = hz.ReadLine()) != null)
                        {
                            dataGridView18.Rows.Add();
                            string[] p = s.Split(',');
                            // The loop runs once per grid column, so each saved line needs at
                            // least as many fields as the grid has columns.
                            for (int i = 0; i < dataGridView18.Columns.Count; i++)
                            {
                                dataGridView18.Rows[k].Cells[i].Value = p[i];
                            }
                            k++;
                        }
                        hz.Close();
                        // Column 8 stays loaded but hidden, so it is still available to the code
                        // that reads the grid.
                        dataGridView18.Columns[8].Visible = false;
                    }

                    #region 设置主要材料，必须将工程文件中使用的材料全部记录完整。
                    // All four 材料编号 files and both mix-material files are opened without checks,
                    // so each must exist. Every 材料编号 line needs at least five comma fields.
                    string m = "";
                    clmcs.Clear();
                    clsls.Clear();
                    //建筑工程
                    StreamReader f = new StreamReader(docpath + "\\jzcj\\材料编号.txt");
                    while ((m = f.ReadLine()) != null)
                    {
                        string[] p = m.Split(',');
                        // In each 材料编号 file, field 2 is the material name and field 4 its
                        // quantity. Lines with an empty name are skipped. clsls keeps every
                        // "name,quantity" pair, including repeats, because the quantities are
                        // summed later.
                        if (p[2] != "")
                        {
                            clmcs.Add(p[2]);
                            clsls.Add(p[2] + "," + p[4]);
                        }
                    }
                    f.Close();
                    f = new StreamReader(docpath + "\\jdcj\\材料编号.txt");
                    while ((m = f.ReadLine()) != null)
                    {
                        string[] p = m.Split(',');
                        if (p[2] != "")
                        {
                            clmcs.Add(p[2]);
                            clsls.Add(p[2] + "," + p[4]);
                        }
                    }
                    f.Close();
                    f = new StreamReader(docpath + "\\jjcj\\材料编号.txt");
                    while ((m = f.ReadLine()) != null)
                    {
                        string[] p = m.Split(',');
                        if (p[2] != "")
                        {
                            clmcs.Add(p[2]);
                            clsls.Add(p[2] + "," + p[4]);
                        }
                    }
                    f.Close();
                    //临时设施工程
                    f = new StreamReader(docpath + "\\lscj\\材料编号.txt");
                    while ((m = f.ReadLine()) != null)
                    {
                        string[] p = m.Split(',');
                        if (p[2] != "")
                        {
                            clmcs.Add(p[2]);
                            clsls.Add(p[2] + "," + p[4]);
                        }
                    }
                    f.Close();
                    //混凝土
                    f = new StreamReader(docpath + "\\jcdj\\砼所用材料.txt");
                    // The concrete and mortar files add names only, from field 1, with no
                    // quantity. The material-total branch later works out their component amounts
                    // from the budget tables.
                    while ((m = f.ReadLine()) != null)
                    {
                        string[] p = m.Split(',');
                        if (p[1] != "")
                        {
                            clmcs.Add(p[1]);
                        }
                    }
                    f.Close();
                    //砂浆
                    f = new StreamReader(docpath + "\\jcdj\\水泥砂浆所用材料.txt");
                    while ((m = f.ReadLine()) != null)
                    {
                        string[] p = m.Split(',');
                        if (p[1] != "")
                        {
                            clmcs.Add(p[1]);
                        }
                    }
                    f.Close();

                    //将汽油柴油也记录下来
                    clmcs.Add("汽油");
                    // 汽油 and 柴油 are always added, so they appear in clmcs even when no file lists
                    // them; their amounts come from the machine files.
                    clmcs.Add("柴油");

                    //这里可以去掉列表重复的材料名称
                    List<string> ls = new List<string>();
                    // Only the name list is de-duplicated, and first-seen order is kept. The name
                    // list is then written to 不重复主要材料.txt.
                    ls = clmcs.Distinct().ToList();
                    //清空当前列表
                    clmcs.Clear();
                    // clmcs now points to the new de-duplicated list; the Clear above emptied only
                    // the old list object.
                    clmcs = ls;
                    //将完整不重复主要材料清单写入到文件中
                    StreamWriter sw = new StreamWriter(docpath + "\\jcdj\\zycl\\不重复主要材料.txt");
                    // 不重复主要材料.txt is overwritten on every visit with the current names, in
                    // first-seen order.
                    for (int i = 0; i < clmcs.Count; i++)
                    {
                        sw.WriteLine(clmcs[i]);
                    }
                    sw.Close();
                    #endregion


                }

                if (tabControl6.SelectedTab.Text == "次材价格")
                {
                    // Each line of 主要材料.txt needs a field 1. That field goes into jg, the names
                    // left out of this page.
                    if (File.Exists(docpath + "\\jcdj\\zycl\\主要材料.txt"))
                    {
                        StreamReader f;
                        f = new StreamReader(docpath + "\\jcdj\\zycl\\主要材料.txt");
                        string s = "";

                        List<string> jg = new List<string>();
                        List<string> clms = new List<string>();

                        while ((s = f.ReadLine()) != null)
                        {
                            string[] p = s.Split(',');
                            jg.Add(p[1]);
                            if (!p[1].Contains("级配") && p[1] != "电" && p[1] != "风" && p[1] != "水")
                            {
                                clms.Add(s);
                            }
                        }
                        f.Close();
                        // Except keeps the names in clmcs that are not field 1 of any line in
                        // 主要材料.txt, and it drops duplicates. Grades (级配) and 电, 风 and 水 are
                        // filtered out next.
                        clms = clmcs.Except(jg).ToList();
                        // The grid is rebuilt from scratch. k counts rows added, so the numbers in
                        // cell 0 start at 1 and stay consecutive even when names are skipped.
                        dataGridView19.Rows.Clear();
                        int k = 0;
                        for (int i = 0; i < clms.Count; i++)
                        {
                            if (!clms[i].Contains("级配") && clms[i] != "电" && clms[i] != "风" && clms[i] != "水")
                            {
                                // cljgbs is filled only by the main-price branch, so this match
                                // uses the lines that branch last loaded.
                                for (int j = 0; j < cljgbs.Count; j++)
                                {
                                    string[] p = cljgbs[j].Split(',');
                                    // One row is added for every price line whose field 1 matches,
                                    // so a name priced twice appears twice. Cells come from price
                                    // fields 2, 3, 5 and 8.
                                    if (clms[i] == p[1])
                                    {
                                        dataGridView19.Rows.Add();
                                        dataGridView19.Rows[k].Cells[0].Value = k + 1; dataGridView19.Rows[k].Cells[1].Value = clms[i];
                                        dataGridView19.Rows[k].Cells[2].Value = p[2]; dataGridView19.Rows[k].Cells[3].Value = p[3]; dataGridView19.Rows[k].Cells[4].Value = p[5]; dataGridView19.Rows[k].Cells[5].Value = p[8];
                                        k++;
                                    }
                                }

                            }
                        }
                    }
                    // Fewer than two rows, including the case where 主要材料.txt is missing, is taken
                    // to mean the main material list has not been built yet.
                    if (dataGridView19.Rows.Count < 2)
                    {
                        MessageBox.Show("先点击“主材价格”选项卡！");
                    }
                }

                if (tabControl6.SelectedTab.Text == "机械台时费")
                {
                    #region 拿到当前工程使用到的所有机械编号
                    // jxbhs and jxsls are parallel lists: entry i of jxsls is the quantity from
                    // field 4 of the same line that gave code i from field 1. Both must be added
                    // and cleared together, or the quantities lose alignment with the codes.
                    jxbhs.Clear(); jxsls.Clear();
                    string m = "";
                    StreamReader f;

                    // Each 机械编号 file is opened without a check and must exist. Every line needs at
                    // least five fields, with the code in field 1 and the quantity in field 4.
                    f = new StreamReader(docpath + "\\jzcj\\机械编号.txt");
                    while ((m = f.ReadLine()) != null)
                    {
                        string[] p = m.Split(',');
                        if (p[1] != "")
                        {
                            jxbhs.Add(p[1]);
                            jxsls.Add(p[4]);
                        }
                    }
                    f.Close();
                    f = new StreamReader(docpath + "\\jdcj\\机械编号.txt");
                    while ((m = f.ReadLine()) != null)
                    {
                        string[] p = m.Split(',');
                        if (p[1] != "")
                        {
                            jxbhs.Add(p[1]);
                            jxsls.Add(p[4]);
                        }
                    }
                    f.Close();
                    f = new StreamReader(docpath + "\\jjcj\\机械编号.txt");
                    while ((m = f.ReadLine()) != null)
                    {
                        string[] p = m.Split(',');
                        if (p[1] != "")
                        {
                            jxbhs.Add(p[1]);
                            jxsls.Add(p[4]);
                        }
                    }
                    f.Close();
                    f = new StreamReader(docpath + "\\lscj\\机械编号.txt");
                    while ((m = f.ReadLine()) != null)
                    {
                        string[] p = m.Split(',');
                        if (p[1] != "")
                        {
                            jxbhs.Add(p[1]);
                            jxsls.Add(p[4]);
                        }
                    }
                    #endregion



                    // Rows are rebuilt on every visit. One row is added per matching machine file
                    // rather than per code, so a code matched by two files gives two rows, and a
                    // code with no file gives none.
                    dataGridView20.Rows.Clear();
                    int k = 0;
                    //去掉重复的机械编号（jxbhs与jxsls仍一一对应，主要材料量按它们算油料）
                    List<string> bhs = jxbhs.Distinct().ToList();
                    // bhs holds each code once, so a machine appears once on this page, while
                    // jxbhs keeps the repeats for the quantity totals.
                    for (int i = 0; i < bhs.Count; i++)
                    {
                        // The folders under jxdepath are scanned two levels deep once for every
                        // code in bhs.
                        DirectoryInfo root = new DirectoryInfo(jxdepath);
                        // jxdepath must exist. Folders are listed at its first level and files at
                        // the second, so files lying directly in the first-level folders are never
                        // read.
                        DirectoryInfo[] dirs = root.GetDirectories();
                        foreach (var fi in dirs)
                        {
                            DirectoryInfo root1 = new DirectoryInfo(fi.FullName);
                            DirectoryInfo[] dirs1 = root1.GetDirectories();
                            foreach (var fi1 in dirs1)
                            {
                                DirectoryInfo root2 = new DirectoryInfo(fi1.FullName);
                                FileInfo[] fs2 = root2.GetFiles();
                                foreach (FileInfo finw2 in fs2)
                                {
                                    int end = finw2.FullName.LastIndexOf("\\");
                                    string wjmnw = finw2.Name;
                                    // Files are matched by their first four characters against the
                                    // machine code, so a file name shorter than four characters
                                    // throws. The rest of the name, minus ".txt", is shown as the
                                    // machine name.
                                    if (wjmnw.Substring(0, 4) == bhs[i])
                                    {
                                        //人工费 电风水定额 材料费
                                        StreamReader sr = new StreamReader(finw2.FullName);
                                        string s = "";
                                        // A machine file may hold at most 16 lines, or o[l] runs
                                        // past the array. Blank lines become "0" so Double.Parse
                                        // accepts them.
                                        string[] o = new string[16];
                                        int l = 0;
                                        while ((s = sr.ReadLine()) != null)
                                        {
                                            o[l] = s.Trim();
                                            if (o[l] == "") { o[l] = "0"; }
                                            l++;
                                        }
                                        sr.Close();
                                        // The first three lines of a machine file are shown as
                                        // they are in cells 3 to 5 and are subtracted out of sbh.
                                        double ly = Double.Parse(o[0]); double qy = Double.Parse(o[1]); double zy = Double.Parse(o[2]);

                                        //人工
                                        string name = "";
                                        // gl stays 0 when the labour result file is missing, so
                                        // the machine cost then has no labour part.
                                        double gl = 0;
                                        if (File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt"))
                                        {
                                            string[] r = new string[6];
                                            StreamReader sr1 = new StreamReader(docpath + "\\jcdj\\人工单价查询结果.txt");
                                            // Five lines are read and only the last one is kept,
                                            // so the rate comes from line 5. The file must have at
                                            // least five lines, or ReadLine returns null and Split
                                            // throws.
                                            for (int h = 1; h <= 5; h++)
                                            {
                                                string b = sr1.ReadLine(); r = b.Split(',');
                                            }
                                            sr1.Close();
                                            name = r[3];
                                        }
                                        // The labour rate is field 3 of the fifth line of the
                                        // labour price result, multiplied by line 5 of the machine
                                        // file and rounded to 2 places. Example: 10.5 × 2.3 =
                                        // 24.15.
                                        if (name != "") { gl = Math.Round((Double.Parse(name)) * (Double.Parse(o[4])), 2); }


                                        // Without 机械燃料价格.txt no row is added for the machine at
                                        // all. The file is read whole and split on commas, and
                                        // needs at least eight fields for the two loops below.
                                        if (File.Exists(docpath + "\\jcdj\\机械燃料价格.txt"))
                                        {
                                            string[] h1 = File.ReadAllText(docpath + "\\jcdj\\机械燃料价格.txt").Split(',');
                                            // cl starts from o[3]. o[5] to o[10] are read here, so
                                            // the machine file needs at least eleven lines for
                                            // them to hold values.
                                            double cl = Double.Parse(o[3]);
                                            // Lines 6 to 11 of the machine file (o[5]..o[10]) are
                                            // paired with the first six comma fields of the fuel
                                            // price file (h1[0]..h1[5]). Each product is added
                                            // onto o[3].
                                            for (int h1a = 5; h1a <= 10; h1a++)
                                            {
                                                if (o[h1a] != string.Empty)
                                                {
                                                    cl = cl + Double.Parse(o[h1a]) * Double.Parse(h1[h1a - 5]);
                                                }
                                            }
                                            // At this point cl is o[3] plus the six priced
                                            // amounts; the labour amount is added next.
                                            cl = cl + gl;
                                            double swbflj = 0;
                                            // o[5] and o[6] are priced a second time with h1[6]
                                            // and h1[7], and that amount is added to cl. sbh later
                                            // subtracts it out again.
                                            for (int q1a = 5; q1a <= 6; q1a++)
                                            {
                                                if (o[q1a] != string.Empty)
                                                {
                                                    swbflj = swbflj + (Double.Parse(o[q1a])) * (Double.Parse(h1[q1a + 1]));
                                                }
                                            }
                                            cl = cl + swbflj;
                                            // sbh is what remains of cl after taking out swbflj,
                                            // gl and the first three file values. Example: o[3]=5,
                                            // o[5]=2, h1[0]=3, other o[6..10]=0, gl=4, h1[6]=1,
                                            // ly=qy=zy=1. Then cl=5+6+4+2=17 and sbh=17-2-4-3=8.
                                            double sbh = cl - swbflj - gl - ly - qy - zy;

                                            // Cell 1 is the file name after its four-character
                                            // code, e.g. 1001某机械.txt gives 某机械. Cell 2 is cl, cell
                                            // 6 the labour amount and cell 7 sbh.
                                            dataGridView20.Rows.Add();
                                            dataGridView20.Rows[k].Cells[0].Value = k + 1;
                                            dataGridView20.Rows[k].Cells[1].Value = wjmnw.Substring(4).Replace(".txt", "");
                                            dataGridView20.Rows[k].Cells[2].Value = cl;
                                            dataGridView20.Rows[k].Cells[3].Value = ly; dataGridView20.Rows[k].Cells[4].Value = qy; dataGridView20.Rows[k].Cells[5].Value = zy;
                                            dataGridView20.Rows[k].Cells[6].Value = gl; dataGridView20.Rows[k].Cells[7].Value = sbh;

                                            k++;

                                        }

                                    }
                                }
                            }
                        }
                    }
                }

                if (tabControl6.SelectedTab.Text == "主要工程量")
                {
                    //如果页面已经存在一列，就跳出
                    if (dataGridView21.Columns.Count > 2)
                    {
                        // More than the two fixed columns means the table is already built. return
                        // leaves the whole handler, so the page switches at the end of this branch
                        // do not run.
                        return;
                    }
                    else
                    {
                        if (File.Exists(docpath + "\\gsfb\\主要工程量汇总表.txt"))
                        {
                            // A saved table is preferred to recomputing. It needs at least its
                            // header line, because the first ReadLine result is split without a
                            // null check.
                            StreamReader f = new StreamReader(docpath + "\\gsfb\\主要工程量汇总表.txt");
                            // The first line of the saved table is the header. Its fields from
                            // index 2 onward become columns, matching the two fixed columns
                            // already in the grid.
                            string[] p = f.ReadLine().Split(',');
                            // For example, a header 序号,名称,土方开挖(m3),混凝土(m3) adds two columns after
                            // the fixed ones.
                            for (int i = 2; i < p.Length; i++)
                            {
                                DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
                                dataGridViewTextBoxColumn.HeaderText = p[i];
                                dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                dataGridView21.Columns.Add(dataGridViewTextBoxColumn);
                            }
                            string s = "";
                            int k = 0;
                            // Each further line becomes one row with fields placed by position, so
                            // a line needs no more fields than the grid has columns.
                            while ((s = f.ReadLine()) != null)
                            {
                                dataGridView21.Rows.Add();
                                string[] c = s.Split(',');
                                for (int i = 0; i < c.Length; i++)
                                {
                                    dataGridView21.Rows[k].Cells[i].Value = c[i];
                                }
                                k++;
                            }
                            f.Close();
                            // The width grows with the row count, at 100 pixels per row.
                            dataGridView21.Width = 100 * k;
                        }
                        else
                        {
                            // The tabs holding dataGridView2 are selected before it is read. The
                            // summary is built from that grid's rows in display order.
                            tabControl1.SelectedIndex = 1;
                            tabControl2.SelectedIndex = 0;
                            //按照顺序查询项目明细表，将D，L，打开dataGridView2数据写入到列表中
                            List<string> dn = new List<string>(); List<string> lncm = new List<string>(); List<string> lnws = new List<string>();
                            for (int i = 0; i < dataGridView2.Rows.Count; i++)
                            {
                                string cllb = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                                // Column 7 marks the row type. D rows become grid rows, and L rows
                                // supply the column headers and values. Only L codes starting with
                                // "1" are used.
                                if (cllb == "D")
                                {
                                    // The D code in column 0 is later compared with L codes that
                                    // have their last segment removed; column 1 is the name shown
                                    // in the row.
                                    string cz1 = Convert.ToString(dataGridView2.Rows[i].Cells[0].Value);
                                    string cz2 = Convert.ToString(dataGridView2.Rows[i].Cells[1].Value);
                                    dn.Add(cz1 + "," + cz2);
                                }
                                if (cllb == "L")
                                {
                                    string cz0 = Convert.ToString(dataGridView2.Rows[i].Cells[0].Value);
                                    // The title is the L row's name with 工程 removed, plus the next
                                    // row's column 2 in brackets, e.g. 土方开挖工程 and m3 give
                                    // 土方开挖(m3). The value placed is the L row's column 3.
                                    string cz1 = Convert.ToString(dataGridView2.Rows[i].Cells[1].Value).Replace("工程", "");
                                    // The bracketed suffix is taken from column 2 of the next row,
                                    // so an L row must never be the last row of dataGridView2.
                                    string cz2 = "(" + Convert.ToString(dataGridView2.Rows[i + 1].Cells[2].Value) + ")";
                                    string cz3 = Convert.ToString(dataGridView2.Rows[i].Cells[3].Value);
                                    // Only codes whose first character is 1 are kept, and
                                    // Substring(0, 1) needs the code to be non-empty.
                                    if (cz0.Substring(0, 1) == "1")
                                    {
                                        lncm.Add(cz1 + cz2);
                                        lnws.Add(cz0 + "," + cz1 + cz2 + "," + cz3);
                                    }
                                }
                            }
                            //去掉lncm重复节点
                            List<string> ls = new List<string>();
                            // Distinct keeps the first occurrence and its order, so columns appear
                            // in the order their names first occur.
                            ls = lncm.Distinct().ToList();
                            lncm.Clear();
                            lncm = ls;
                            // The width is 100 pixels per quantity column plus one extra and a
                            // 30-pixel margin.
                            dataGridView21.Width = 100 * (lncm.Count + 1) + 30;
                            // Columns are added only when just the two fixed ones exist, so a
                            // later pass cannot add them twice.
                            if (dataGridView21.Columns.Count == 2)
                            {
                                //将lncm中的数值附加在列头
                                for (int i = 0; i < lncm.Count; i++)
                                {
                                    DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
                                    dataGridViewTextBoxColumn.HeaderText = lncm[i];
                                    dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                    dataGridView21.Columns.Add(dataGridViewTextBoxColumn);
                                }
                            }
                            // The last column fills the remaining width; with no L entries, that
                            // is the name column.
                            dataGridView21.Columns[dataGridView21.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            //写入列表
                            dataGridView21.Rows.Clear();
                            // One row is written per D entry, numbered from 1. A cell stays empty
                            // when no L entry matches it.
                            for (int i = 0; i < dn.Count; i++)
                            {
                                string[] c = dn[i].Split(',');
                                string a1 = c[0]; string a2 = c[1];
                                dataGridView21.Rows.Add();
                                dataGridView21.Rows[i].Cells[0].Value = i + 1; dataGridView21.Rows[i].Cells[1].Value = c[1];
                                // Every L entry is compared with every quantity column for every D
                                // row, so the work grows as D × L × columns. When several L
                                // entries match one cell, the last one wins.
                                for (int k = 0; k < lnws.Count; k++)
                                {
                                    string[] d = lnws[k].Split(','); string b6 = d[0]; string b7 = d[1]; string b8 = d[2];
                                    for (int l = 2; l < dataGridView21.Columns.Count; l++)
                                    {
                                        // A value is placed when the L entry's header matches the
                                        // column and the L code, with its last ".segment" removed,
                                        // equals the D code. Example: L "1.2.3" falls under D
                                        // "1.2". The length check keeps Remove from running on
                                        // codes no longer than the D code.
                                        if (b7 == dataGridView21.Columns[l].HeaderText)
                                        {
                                            if (b6.Length > a1.Length)
                                            {
                                                int end = b6.LastIndexOf(".");
                                                if (b6.Remove(end) == a1)
                                                {
                                                    dataGridView21.Rows[i].Cells[l].Value = b8;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    //必须将页面切换一次，否则在导出Excel的时候，dataGridView21报错
                    tabControl1.SelectedIndex = 4;
                    tabControl6.SelectedIndex = 5;

                }
                #endregion

                #region 主要材料量
                //将数据载入到当前页面
                if (tabControl6.SelectedTab.Text == "主要材料量")
                {
                    //如果页面已经存在一列，就跳出
                    if (dataGridView22.Columns.Count > 2)
                    {
                        // As on the quantity page, return leaves the whole handler once material
                        // columns exist.
                        return;
                    }
                    else
                    {
                        // A saved material table is preferred; the totals below are computed only
                        // when it is missing.
                        if (File.Exists(docpath + "\\gsfb\\主要材料量汇总表.txt"))
                        {
                            StreamReader f = new StreamReader(docpath + "\\gsfb\\主要材料量汇总表.txt");
                            // As with the quantity table, header fields from index 2 onward become
                            // columns and every later line becomes one row.
                            string[] p = f.ReadLine().Split(',');
                            for (int i = 2; i < p.Length; i++)
                            {
                                DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
                                dataGridViewTextBoxColumn.HeaderText = p[i];
                                dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                dataGridView22.Columns.Add(dataGridViewTextBoxColumn);
                            }
                            string s = "";
                            int k = 0;
                            while ((s = f.ReadLine()) != null)
                            {
                                dataGridView22.Rows.Add();
                                string[] c = s.Split(',');
                                for (int i = 0; i < c.Length; i++)
                                {
                                    dataGridView22.Rows[k].Cells[i].Value = c[i];
                                }
                                k++;
                            }
                            f.Close();
                            // The width is 100 pixels per row loaded, the same rule as the saved
                            // quantity table.
                            dataGridView22.Width = 100 * k;
                        }
                        else
                        {
                            //本地主要材料量汇总表不存在就开始计算
                            tabControl6.SelectedTab = null;
                            tabControl6.SelectedIndex = 2;
                            tabControl6.SelectedIndex = 4;
                            //切回本页时重入的那次已把混凝土、砂浆和油料加进clsls，去掉，只计一次
                            int ys = clsls.Count;
                            // Selecting index 6 runs the handler again before RemoveRange.
                            // Everything appended to clsls from position ys onward during that
                            // pass is then removed.
                            tabControl6.SelectedIndex = 6;
                            clsls.RemoveRange(ys, clsls.Count - ys);
                            // The two budget tables hold amounts per m³ of a mix: each is multiplied by the
                            // mix's quantity, the sum of its "name,quantity" entries in clsls.
                            Func<string, double> 量 = m => clsls.Select(x => x.Split(',')).Where(x => x[0] == m && x[1] != "").Sum(x => double.Parse(x[1]));
                            Func<string, double, string> 乘 = (a, sl) => a == "" ? a : (double.Parse(a) * sl).ToString();
                            //汇总混凝土的设计成果量
                            for (int i = 0; i < clmcs.Count; i++)
                            {
                                // A name containing 混凝土 is matched exactly against field 0 of the
                                // concrete budget table. That table must exist, and it is reopened
                                // for each such name.
                                if (clmcs[i].Contains("混凝土"))
                                {
                                    // sl is this concrete's quantity summed over all folders, e.g.
                                    // 15 m³ with 0.3 of a component per m³ adds 4.5 of that
                                    // component.
                                    double sl = 量(clmcs[i]);
                                    StreamReader f = new StreamReader(docpath + "\\jcdj\\本工程纯混凝土材料预算量表.txt");
                                    string s = "";
                                    while ((s = f.ReadLine()) != null)
                                    {
                                        // A matching row needs at least nine fields, for the three
                                        // pairs read below.
                                        string[] c = s.Split(',');
                                        if (clmcs[i] == c[0])
                                        {
                                            // A concrete row lists the mix name in c[0], followed
                                            // by three name/amount pairs at fields 1–2, 4–5 and
                                            // 7–8, per m³. Each pair is added to clsls as
                                            // "name,amount × the concrete's quantity".
                                            clsls.Add(c[1] + "," + 乘(c[2], sl)); clsls.Add(c[4] + "," + 乘(c[5], sl)); clsls.Add(c[7] + "," + 乘(c[8], sl));
                                        }
                                    }
                                    f.Close();
                                }
                            }
                            //汇总砂浆的设计成果量
                            for (int i = 0; i < clmcs.Count; i++)
                            {
                                // Mortar names are handled the same way against their own budget
                                // table, which must also exist.
                                if (clmcs[i].Contains("砂浆"))
                                {
                                    double sl = 量(clmcs[i]);
                                    StreamReader f = new StreamReader(docpath + "\\jcdj\\本工程水泥砂浆材料预算量表.txt");
                                    string s = "";
                                    while ((s = f.ReadLine()) != null)
                                    {
                                        string[] c = s.Split(',');
                                        if (clmcs[i] == c[0])
                                        {
                                            // A mortar row carries two name/amount pairs (per m³)
                                            // at fields 1–2 and 3–4.
                                            clsls.Add(c[1] + "," + 乘(c[2], sl)); clsls.Add(c[3] + "," + 乘(c[4], sl));
                                        }
                                    }
                                    f.Close();
                                }
                            }
                            //汇总机械消耗总量
                            string fs = File.ReadAllText(jxdepath + "jxdefult.txt");
                            DirectoryInfo root = new DirectoryInfo(jxdepath + fs + "\\");
                            DirectoryInfo[] dirs = root.GetDirectories();
                            double qy = 0; double swf = 0; double gyr = 0;
                            // This loop runs over jxbhs, not a de-duplicated list, because each
                            // entry has its own quantity in jxsls. A code used twice adds its file
                            // values twice, once per quantity.
                            for (int i = 0; i < jxbhs.Count; i++)
                            {
                                foreach (DirectoryInfo fi1 in dirs)
                                {
                                    DirectoryInfo root1 = new DirectoryInfo(fi1.FullName);
                                    FileInfo[] fs1 = root1.GetFiles();
                                    // For each code, the files of every subfolder are listed and
                                    // tested again, so a file whose name contains several codes is
                                    // read once for each of them.
                                    foreach (var fiw1 in fs1)
                                    {
                                        // Contains matches the code anywhere in the file name,
                                        // unlike the four-character prefix test used on the
                                        // machine-cost tab. One file can therefore match more than
                                        // one code.
                                        if (fiw1.Name.Contains(jxbhs[i]))
                                        {
                                            StreamReader sr1 = new StreamReader(fiw1.FullName);
                                            // Only lines 5, 6 and 7 of each machine file are used,
                                            // each multiplied by that machine's quantity. Line 5
                                            // goes to qy (later dambc), line 6 is recorded as 汽油
                                            // and line 7 as 柴油. Example: line 6 = 2.5 and quantity
                                            // 10 add 25 to swf.
                                            for (int j = 1; j <= 7; j++)
                                            {
                                                string s = sr1.ReadLine();
                                                if (j == 5)
                                                {
                                                    if (s != "")
                                                    {
                                                        // For example, a line-5 value of 1.2 with a quantity
                                                        // of 50 adds 60 to qy.
                                                        qy = qy + (Double.Parse(s) * (Double.Parse(jxsls[i])));
                                                    }
                                                }
                                                if (j == 6)
                                                {
                                                    if (s != "")
                                                    {
                                                        swf = swf + (Double.Parse(s) * (Double.Parse(jxsls[i])));
                                                    }
                                                }
                                                if (j == 7)
                                                {
                                                    if (s != "")
                                                    {
                                                        gyr = gyr + (Double.Parse(s) * (Double.Parse(jxsls[i])));
                                                    }
                                                }
                                            }
                                            sr1.Close();
                                        }

                                    }
                                }
                            }
                            // These two entries join clsls as "name,amount" pairs so the
                            // per-material totals below pick them up by name.
                            clsls.Add("汽油," + swf.ToString());
                            clsls.Add("柴油," + gyr.ToString());
                            // dambc is overwritten each time these totals are computed; the
                            // labour-hours branch adds it to its sum.
                            dambc = qy;



                            //列表记录各主材的汇总量
                            List<string> fbcm = new List<string>();
                            // For every name in 主材目录.txt, each line of that material's own file is
                            // matched by field 1 against every clsls name, and all matching
                            // amounts are summed. A name listed twice in clsls is counted twice.
                            // The unit in the header comes from field 2 of the file's last line
                            // and is empty if the file has no lines.
                            StreamReader f1 = File.Exists(docpath + "\\jcdj\\zycl\\主材目录.txt") ? new StreamReader(docpath + "\\jcdj\\zycl\\主材目录.txt") : new StreamReader(new MemoryStream());
                            string ss = "";
                            // Each name in 主材目录.txt becomes one material column, in file order;
                            // without that file the empty stream gives no columns.
                            while ((ss = f1.ReadLine()) != null)
                            {
                                // A material with no file of its own reads from an empty stream,
                                // which gives a total of 0 and an empty unit, e.g. the header
                                // 水泥().
                                StreamReader f2 = File.Exists(docpath + "\\jcdj\\zycl\\" + ss + ".txt") ? new StreamReader(docpath + "\\jcdj\\zycl\\" + ss + ".txt") : new StreamReader(new MemoryStream());
                                string ssa = "";
                                string ssb = "";
                                double dj = 0;
                                while ((ssa = f2.ReadLine()) != null)
                                {
                                    string[] ssc = ssa.Split(',');
                                    for (int i = 0; i < clsls.Count; i++)
                                    {
                                        string[] ssd = clsls[i].Split(',');
                                        if (ssc[1] == ssd[0])
                                        {
                                            if (ssd[1] != "")
                                            {
                                                dj = dj + Double.Parse(ssd[1]);
                                            }
                                        }
                                    }
                                    ssb = ssc[2];
                                }
                                f2.Close();
                                // For example, 水泥 with t in field 2 of the last line and matched
                                // amounts 80 and 40.5 gives 水泥(t),120.5. Title and total are split
                                // apart again on the comma.
                                fbcm.Add(ss + "(" + ssb + ")," + dj);
                            }
                            f1.Close();
                            // The width allows 100 pixels for each material column plus one more,
                            // and a 30-pixel margin, as on the quantity page.
                            dataGridView22.Width = 100 * (fbcm.Count + 1) + 30;
                            dataGridView22.Rows.Clear();
                            // This page has a single row holding the totals for the whole project.
                            dataGridView22.Rows.Add();
                            dataGridView22.Rows[0].Cells[0].Value = 1;
                            dataGridView22.Rows[0].Cells[1].Value = "本工程全部";

                            // Exactly two columns means only the fixed number and name columns
                            // exist, so the material columns are appended to them.
                            if (dataGridView22.Columns.Count == 2)
                            {
                                //将fbcm中的数值附加在列头
                                for (int i = 0; i < fbcm.Count; i++)
                                {
                                    string[] d = fbcm[i].Split(',');
                                    DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
                                    dataGridViewTextBoxColumn.HeaderText = d[0];
                                    dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                    dataGridView22.Columns.Add(dataGridViewTextBoxColumn);
                                }
                                for (int i = 0; i < fbcm.Count; i++)
                                {
                                    string[] d = fbcm[i].Split(',');
                                    dataGridView22.Rows[0].Cells[i + 2].Value = d[1];
                                }
                            }
                            else
                            {
                                // Every column after the first two is removed and rebuilt from
                                // fbcm, then the totals are written into row 0, one cell per
                                // material starting at column 2.
                                for (int i = dataGridView22.Columns.Count - 1; i > 1; i--)
                                {
                                    dataGridView22.Columns.RemoveAt(i);
                                }
                                for (int i = 0; i < fbcm.Count; i++)
                                {
                                    string[] d = fbcm[i].Split(',');
                                    DataGridViewTextBoxColumn dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
                                    dataGridViewTextBoxColumn.HeaderText = d[0];
                                    dataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                    dataGridView22.Columns.Add(dataGridViewTextBoxColumn);
                                }
                                for (int i = 0; i < fbcm.Count; i++)
                                {
                                    string[] d = fbcm[i].Split(',');
                                    dataGridView22.Rows[0].Cells[i + 2].Value = d[1];
                                }
                            }
                            // The last column fills whatever width remains.
                            dataGridView22.Columns[dataGridView22.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        }
                    }
                }
                #endregion

                #region 工时数量
                if (tabControl6.SelectedTab.Text == "工时数量")
                {
                    //如果页面已经存在一列，就跳出
                    if (dataGridView23.Rows.Count > 1)
                    {
                        // A row count above 1 is taken to mean the total is already computed, and
                        // return leaves the whole handler.
                        return;
                    }
                    else
                    {
                        //土石方工程人工汇总
                        tabControl6.SelectedIndex = 6;
                        // The page at index 6 has just been selected, which runs this handler for
                        // it before any sums are taken here. Each item grid's tab is then selected
                        // before its rows are read.
                        tabControl1.SelectedIndex = 1;
                        tabControl2.SelectedIndex = 0;
                        double tsf = 0;
                        // Earthwork rows count when column 4 holds a quota and column 7 an element
                        // id.
                        for (int i = 0; i < dataGridView2.Rows.Count; i++)
                        {
                            string ok = Convert.ToString(dataGridView2.Rows[i].Cells[4].Value);
                            if (ok != "")
                            {
                                string objectid = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                                // Only ids longer than three characters are looked up as Revit
                                // elements. Each element must carry a 定额 parameter, because it is
                                // read without a null check.
                                if (objectid.Length > 3)
                                {
                                    // The id must be an integer that names an element in doc,
                                    // because its parameters are read next.
                                    int objectnum = int.Parse(objectid);
                                    ElementId et = new ElementId(objectnum);
                                    Element element = doc.GetElement(et);
                                    Parameter p = null;
                                    // rg collects the element's own labour hours; pfrg below
                                    // collects the 配合 hours, each scaled by its percentage.
                                    double rg = 0;
                                    if (element.LookupParameter("人工") != null)
                                    {
                                        p = element.LookupParameter("人工");
                                        string ps = p.AsString();
                                        if (ps != "")
                                        {

                                            // Only the first ';' segment is used, and its third
                                            // comma field holds the hours.
                                            string[] pss1 = ps.Split(';'); string pss2 = pss1[0]; string[] pss3 = pss2.Split(',');
                                            // For example, a first segment of "a,b,8" adds 8 to
                                            // rg, and an empty third field adds nothing.
                                            if (pss3[2] != "") { rg = rg + Double.Parse(pss3[2]); }
                                        }
                                    }
                                    double pfrg = 0;
                                    if (element.LookupParameter("配合人工") != null)
                                    {
                                        p = element.LookupParameter("配合人工");
                                        string ps = p.AsString();
                                        p = element.LookupParameter("配合");
                                        string pf = p.AsString();
                                        if (ps != "")
                                        {
                                            // 配合人工 and 配合 are '&'-separated lists matched by
                                            // position. 配合 must have at least as many parts as
                                            // 配合人工, and its field 3 is a percentage that defaults
                                            // to 100. Example: 8 hours at 50 gives 4.
                                            string[] pfa1 = ps.Split('&'); string[] pfb1 = pf.Split('&');
                                            for (int k = 0; k < pfa1.Length; k++)
                                            {
                                                string[] pfa2 = pfa1[k].Split(';'); string pfa3 = pfa2[0]; string[] pfa4 = pfa3.Split(',');
                                                double pfa5 = 0; if (pfa4[2] != "")
                                                {
                                                    pfa5 = Double.Parse(pfa4[2]);
                                                }
                                                string pfb2 = pfb1[k]; string[] pfb3 = pfb2.Split(','); string pfb4 = pfb3[3]; double pfb5 = 0;
                                                if (pfb4 != "")
                                                {
                                                    pfb5 = Double.Parse(pfb4);
                                                }
                                                else
                                                {
                                                    pfb5 = 100;
                                                }
                                                pfrg = pfrg + (pfa5 * pfb5 / 100);
                                            }
                                        }
                                    }
                                    p = element.LookupParameter("定额");
                                    string dignm = p.AsString();
                                    string[] dignm1 = dignm.Split(',');
                                    string dignm2 = dignm1[1];
                                    // Column 2 holds the row's unit, as gcdjb also reads it. For
                                    // example, a second quota field of 100m3 with unit m3 leaves
                                    // 100. Int32.Parse needs the remainder to be a whole number.
                                    string zhbh = Convert.ToString(dataGridView2.Rows[i].Cells[2].Value);
                                    // Removing the item code from the quota code's second field
                                    // leaves the unit divisor, or 1 if nothing is left. Example: a
                                    // remainder of "100" with rg+pfrg = 8 and quantity 250 adds
                                    // 8/100 × 250 = 20.
                                    string dignm3 = dignm2.Replace(zhbh, "");
                                    int dignm4 = 1;
                                    if (dignm3 != "")
                                    {
                                        dignm4 = Int32.Parse(dignm3);
                                    }
                                    // An empty quantity counts as 0, so such a row adds nothing.
                                    string gcl = Convert.ToString(dataGridView2.Rows[i].Cells[3].Value);
                                    double gclj = 0; if (gcl != "") { gclj = Double.Parse(gcl); }
                                    tsf = tsf + ((rg + pfrg) / dignm4 * gclj);
                                }
                            }

                        }
                        //砼结构工程人工汇总
                        tabControl2.SelectedIndex = 1;
                        double tnhc = 0;
                        // Concrete rows come from dataGridView9, with the element id in column 9.
                        // Only the element's own labour counts here, with no 配合 part.
                        for (int i = 0; i < dataGridView9.Rows.Count; i++)
                        {
                            string ok = Convert.ToString(dataGridView9.Rows[i].Cells[4].Value);
                            if (ok != "")
                            {
                                string objectid = Convert.ToString(dataGridView9.Rows[i].Cells[9].Value);
                                if (objectid.Length > 3)
                                {
                                    int objectnum = int.Parse(objectid);
                                    ElementId et = new ElementId(objectnum);
                                    Element element = doc.GetElement(et);
                                    Parameter p = null;
                                    double rg = 0;
                                    if (element.LookupParameter("人工") != null)
                                    {
                                        p = element.LookupParameter("人工");
                                        string ps = p.AsString();
                                        // Labour values containing "%" are skipped for concrete
                                        // and formwork, so they add nothing to the total.
                                        if (ps != "" && !ps.Contains("%"))
                                        {
                                            string[] pss1 = ps.Split(';'); string pss2 = pss1[0]; string[] pss3 = pss2.Split(',');
                                            if (pss3[2] != "") { rg = rg + Double.Parse(pss3[2]); }
                                        }
                                    }
                                    p = element.LookupParameter("定额");
                                    string dignm = p.AsString();
                                    string[] dignm1 = dignm.Split(',');
                                    string dignm2 = dignm1[1];
                                    string zhbh = Convert.ToString(dataGridView9.Rows[i].Cells[2].Value);
                                    string dignm3 = dignm2.Replace(zhbh, "");
                                    int dignm4 = 1;
                                    if (dignm3 != "")
                                    {
                                        dignm4 = Int32.Parse(dignm3);
                                    }
                                    string gcl = Convert.ToString(dataGridView9.Rows[i].Cells[3].Value);
                                    double gclj = 0; if (gcl != "") { gclj = Double.Parse(gcl); }
                                    tnhc = tnhc + ((rg) / dignm4 * gclj);
                                }
                            }
                        }
                        //模板工程人工汇总
                        tabControl2.SelectedIndex = 2;
                        double mb = 0;
                        // Formwork rows come from dataGridView11, with the id in column 9, and
                        // follow the same rules as concrete.
                        for (int i = 0; i < dataGridView11.Rows.Count; i++)
                        {
                            string ok = Convert.ToString(dataGridView11.Rows[i].Cells[4].Value);
                            if (ok != "")
                            {
                                string objectid = Convert.ToString(dataGridView11.Rows[i].Cells[9].Value);
                                if (objectid.Length > 3)
                                {
                                    int objectnum = int.Parse(objectid);
                                    ElementId et = new ElementId(objectnum);
                                    Element element = doc.GetElement(et);
                                    Parameter p = null;
                                    double rg = 0;
                                    if (element.LookupParameter("人工") != null)
                                    {
                                        p = element.LookupParameter("人工");
                                        string ps = p.AsString();
                                        if (ps != "" && !ps.Contains("%"))
                                        {
                                            string[] pss1 = ps.Split(';'); string pss2 = pss1[0]; string[] pss3 = pss2.Split(',');
                                            if (pss3[2] != "") { rg = rg + Double.Parse(pss3[2]); }
                                        }
                                    }
                                    p = element.LookupParameter("定额");
                                    string dignm = p.AsString();
                                    string[] dignm1 = dignm.Split(',');
                                    string dignm2 = dignm1[1];
                                    string zhbh = Convert.ToString(dataGridView11.Rows[i].Cells[2].Value);
                                    string dignm3 = dignm2.Replace(zhbh, "");
                                    int dignm4 = 1;
                                    if (dignm3 != "")
                                    {
                                        dignm4 = Int32.Parse(dignm3);
                                    }
                                    string gcl = Convert.ToString(dataGridView11.Rows[i].Cells[3].Value);
                                    double gclj = 0; if (gcl != "") { gclj = Double.Parse(gcl); }
                                    mb = mb + ((rg) / dignm4 * gclj);
                                }
                            }
                        }
                        //钢筋制安工程人工汇总
                        tabControl2.SelectedIndex = 3;
                        double gj = 0;
                        // Rebar rows come from dataGridView12, with the id in column 7, and
                        // include 配合 labour as the earthwork rows do.
                        for (int i = 0; i < dataGridView12.Rows.Count; i++)
                        {
                            string ok = Convert.ToString(dataGridView12.Rows[i].Cells[4].Value);
                            if (ok != "")
                            {
                                string objectid = Convert.ToString(dataGridView12.Rows[i].Cells[7].Value);
                                if (objectid.Length > 3)
                                {
                                    int objectnum = int.Parse(objectid);
                                    ElementId et = new ElementId(objectnum);
                                    Element element = doc.GetElement(et);
                                    Parameter p = null;
                                    double rg = 0;
                                    if (element.LookupParameter("人工") != null)
                                    {
                                        p = element.LookupParameter("人工");
                                        string ps = p.AsString();
                                        if (ps != "")
                                        {

                                            string[] pss1 = ps.Split(';'); string pss2 = pss1[0]; string[] pss3 = pss2.Split(',');
                                            if (pss3[2] != "") { rg = rg + Double.Parse(pss3[2]); }
                                        }
                                    }
                                    double pfrg = 0;
                                    if (element.LookupParameter("配合人工") != null)
                                    {
                                        p = element.LookupParameter("配合人工");
                                        string ps = p.AsString();
                                        p = element.LookupParameter("配合");
                                        string pf = p.AsString();
                                        if (ps != "")
                                        {
                                            string[] pfa1 = ps.Split('&'); string[] pfb1 = pf.Split('&');
                                            for (int k = 0; k < pfa1.Length; k++)
                                            {
                                                string[] pfa2 = pfa1[k].Split(';'); string pfa3 = pfa2[0]; string[] pfa4 = pfa3.Split(',');
                                                double pfa5 = 0; if (pfa4[2] != "")
                                                {
                                                    pfa5 = Double.Parse(pfa4[2]);
                                                }
                                                string pfb2 = pfb1[k]; string[] pfb3 = pfb2.Split(','); string pfb4 = pfb3[3]; double pfb5 = 0;
                                                if (pfb4 != "")
                                                {
                                                    pfb5 = Double.Parse(pfb4);
                                                }
                                                else
                                                {
                                                    pfb5 = 100;
                                                }
                                                pfrg = pfrg + (pfa5 * pfb5 / 100);
                                            }
                                        }
                                    }
                                    p = element.LookupParameter("定额");
                                    string dignm = p.AsString();
                                    string[] dignm1 = dignm.Split(',');
                                    string dignm2 = dignm1[1];
                                    string zhbh = Convert.ToString(dataGridView12.Rows[i].Cells[2].Value);
                                    string dignm3 = dignm2.Replace(zhbh, "");
                                    int dignm4 = 1;
                                    if (dignm3 != "")
                                    {
                                        dignm4 = Int32.Parse(dignm3);
                                    }
                                    string gcl = Convert.ToString(dataGridView12.Rows[i].Cells[3].Value);
                                    double gclj = 0; if (gcl != "") { gclj = Double.Parse(gcl); }
                                    gj = gj + ((rg + pfrg) / dignm4 * gclj);
                                }
                            }

                        }
                        // dambc adds the line-5 machine total last computed by the material branch,
                        // and is 0 until that branch has computed it.
                        double sum = tsf + tnhc + mb + gj + dambc;
                        // The grid becomes one row: 1, 本工程全部 and the total rounded to 2 places,
                        // e.g. 120.456 becomes 120.46.
                        dataGridView23.Rows.Clear();
                        dataGridView23.Rows.Add();
                        dataGridView23.Rows[0].Cells[0].Value = 1;
                        dataGridView23.Rows[0].Cells[1].Value = "本工程全部";
                        dataGridView23.Rows[0].Cells[2].Value = Math.Round(sum, 2);
                        // Switching tabControl6 to index 7 runs this handler again for that page.
                        tabControl1.SelectedIndex = 4;
                        tabControl6.SelectedIndex = 7;
                    }
                }
                #endregion

                if (tabControl6.SelectedTab.Text == "导出Excel")
                {
                    // The first two options are locked and the others are checked each time the
                    // export tab is opened. Any earlier user choice for those options is replaced.
                    checkBox1.Enabled = false; checkBox2.Enabled = false; checkBox3.Checked = true; checkBox4.Checked = true; checkBox5.Checked = true;
                    checkBox6.Checked = true; checkBox7.Checked = true; checkBox8.Checked = true;
                }
                // The report page refills its boxes and province choices from the saved sections
                // every time it is selected.
                if (tabControl6.SelectedTab.Text == "概算报告") 读取概算报告();
            }
        }
        #endregion

    }
}
