using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        /// <summary>
        /// Loads the selected 基础单价 page from docpath\jcdj. Each block is selected by the tab's
        /// caption text. A grid that already holds rows (unsaved edits included) is not reloaded.
        /// </summary>
        private void tabControl3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl3.SelectedTab != null)
            {
                //如果该项目没有基础单价文件夹则创建一个
                if (!Directory.Exists(docpath + "\\jcdj"))
                {
                    Directory.CreateDirectory(docpath + "\\jcdj");
                }
                if (tabControl3.SelectedTab.Text == "人工预算单价")
                {
                    // Line 1 is the project type and line 2 the region; the grade rows follow.
                    if (File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt"))
                    {
                        string[] rg = File.ReadAllLines(docpath + "\\jcdj\\人工单价查询结果.txt");
                        comboBox12.Text = rg[0];
                        comboBox11.Text = rg[1];
                        dataGridView3.Rows.Clear();
                        zrbg(dataGridView3, "人工单价查询结果.txt", 2);
                    }
                }
                if (tabControl3.SelectedTab.Text == "材料预算单价")
                {
                    // 添加 (button30) turns the new-row line on again.
                    dataGridView4.AllowUserToAddRows = false;
                    zrbg(dataGridView4, "材料价格表.txt", 0);
                }
                if (tabControl3.SelectedTab.Text == "风价" || tabControl3.SelectedTab.Text == "水价" || tabControl3.SelectedTab.Text == "电价")
                {
                    //机械定额库，已选过的不再重填
                    foreach (ComboBox cb in new ComboBox[] { comboBox19, comboBox21, comboBox25 })
                    {
                        if (cb.SelectedIndex == -1 && File.Exists(jxdepath + "jxdek.txt"))
                        {
                            cb.Items.Clear();
                            cb.Items.AddRange(File.ReadAllLines(jxdepath + "jxdek.txt"));
                        }
                    }
                }
                if (tabControl3.SelectedTab.Text == "混凝土材料单价")
                {
                    zrbg(dataGridView6, "砼所用材料.txt", 0);
                    zrbg(dataGridView24, "水泥砂浆所用材料.txt", 0);
                }
                if (tabControl3.SelectedTab.Text == "设备单价")
                {
                    dataGridView10.AllowUserToAddRows = false;
                    zrbg(dataGridView10, "设备单价表.txt", 0);
                }
            }
        }

        /// <summary>
        /// Loads docpath\jcdj\wjm into an empty grid, one comma-split line per row, skipping the
        /// first ts lines. A grid with rows, or a missing file, is left as it is.
        /// </summary>
        private void zrbg(DataGridView dgv, string wjm, int ts)
        {
            if (dgv.Rows.Count > 0 && dgv.NewRowIndex != 0)
            {
                return;
            }
            if (File.Exists(docpath + "\\jcdj\\" + wjm))
            {
                string[] hs = File.ReadAllLines(docpath + "\\jcdj\\" + wjm);
                for (int i = ts; i < hs.Length; i++)
                {
                    dgv.Rows.Add(hs[i].Split(','));
                }
            }
        }

        /// <summary>
        /// Looks up the four grades for 工程性质 × 地区类别 in suport\jcdj\人工预算单价表.txt (lines
        /// "工程性质,地区类别,工长,高级工,中级工,初级工"; the header line matches no project type).
        /// 采用单价 starts equal to 单价.
        /// </summary>
        private void rgdjcx()
        {
            dataGridView3.Rows.Clear();
            if (comboBox12.Text == "" || comboBox11.Text == "")
            {
                return;
            }
            string[] dj = { "工长", "高级工", "中级工", "初级工" };
            StreamReader sr = new StreamReader(jcdjpath + "人工预算单价表.txt");
            string s = "";
            while ((s = sr.ReadLine()) != null)
            {
                string[] p = s.Split(',');
                if (p[0] == comboBox12.Text && p[1] == comboBox11.Text)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        dataGridView3.Rows.Add(dj[i], "工时", p[i + 2], p[i + 2]);
                    }
                }
            }
            sr.Close();
        }

        private void comboBox11_SelectedIndexChanged(object sender, EventArgs e)
        {
            rgdjcx();
        }

        private void comboBox12_SelectedIndexChanged(object sender, EventArgs e)
        {
            //先选工程性质，再选地区类别
            comboBox11.Enabled = true;
            rgdjcx();
        }

        /// <summary>
        /// Saves the labour result: line 1 工程性质, line 2 地区类别, then "等级,单位,单价,采用单价" per
        /// grade. Readers take field 3 of lines 3-6, and line 5 (中级工) for machine labour.
        /// </summary>
        private void button26_Click(object sender, EventArgs e)
        {
            if (comboBox11.Text == "")
            {
                MessageBox.Show("请选择工程性质和地区类别！");
                return;
            }
            if (!Directory.Exists(docpath + "\\jcdj"))
            {
                Directory.CreateDirectory(docpath + "\\jcdj");
            }
            StreamWriter sw = new StreamWriter(docpath + "\\jcdj\\人工单价查询结果.txt", false, Encoding.UTF8);
            sw.WriteLine(comboBox12.Text);
            sw.WriteLine(comboBox11.Text);
            for (int i = 0; i < dataGridView3.Rows.Count; i++)
            {
                // The grid's new-row line has no grade and is not written.
                if (Convert.ToString(dataGridView3.Rows[i].Cells[0].Value) != "")
                {
                    sw.WriteLine(dataGridView3.Rows[i].Cells[0].Value + "," + dataGridView3.Rows[i].Cells[1].Value + "," + dataGridView3.Rows[i].Cells[2].Value + "," + dataGridView3.Rows[i].Cells[3].Value);
                }
            }
            sw.Close();
            MessageBox.Show("保存成功！");
        }

        /// <summary>
        /// label14 holds the selected node's path: jxdepath + 定额库\类别\机械.txt. A machine node
        /// shows its file in dataGridView5 under fixed row labels, one value per line.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            label14.Text = jxdepath + treeView1.SelectedNode.FullPath;
            dataGridView5.AllowUserToAddRows = false;
            dataGridView5.Rows.Clear();
            if (treeView1.SelectedNode.Level == 2)
            {
                dataGridView5.Columns[2].HeaderCell.Value = treeView1.SelectedNode.Text.Replace(".txt", "");
                string[] xm = { "折旧费", "修理及替换设备费", "安拆费", "小计", "人工", "汽油", "柴油", "电", "风", "水", "煤" };
                string[] dw = { "元", "元", "元", "元", "工时", "kg", "kg", "kW·h", "m3", "m3", "kg" };
                string[] sz = new string[0];
                if (File.Exists(label14.Text))
                {
                    sz = File.ReadAllLines(label14.Text);
                }
                for (int i = 0; i < xm.Length; i++)
                {
                    dataGridView5.Rows.Add(xm[i], dw[i], i < sz.Length ? sz[i] : "");
                }
            }
            else
            {
                dataGridView5.Columns[2].HeaderCell.Value = "定额子目";
            }
        }

        /// <summary>
        /// Renames the selected category folder or machine file and its node. The root node is
        /// the library itself and is not renamed here.
        /// </summary>
        private void button33_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Level > 0)
            {
                string st = InputBox("重命名节点对话框", "请输入新的名称：", treeView1.SelectedNode.Text);
                if (st == "" || st == treeView1.SelectedNode.Text)
                {
                    return;
                }
                string lj = label14.Text;
                string lj2 = lj.Substring(0, lj.Length - treeView1.SelectedNode.Text.Length) + st;
                //文件
                if (lj.Contains(".txt"))
                {
                    File.Move(lj, lj2);
                    dataGridView5.Columns[2].HeaderCell.Value = st.Replace(".txt", "");
                }
                else
                {
                    Directory.Move(lj, lj2);
                }
                label14.Text = lj2;
                treeView1.SelectedNode.Text = st;
                treexml.savexml(treeView1.Nodes, jxdepath + comboBox13.Text + ".xml");
            }
        }

        /// <summary>
        /// Writes column 2 of dataGridView5 back to the selected machine file, one value per line.
        /// </summary>
        private void button36_Click(object sender, EventArgs e)
        {
            if (!label14.Text.Contains(".txt"))
            {
                MessageBox.Show("请在左侧树目录中选中机械！");
                return;
            }
            StreamWriter sw = new StreamWriter(label14.Text, false, Encoding.UTF8);
            for (int i = 0; i < dataGridView5.Rows.Count; i++)
            {
                sw.WriteLine(Convert.ToString(dataGridView5.Rows[i].Cells[2].Value).Trim());
            }
            sw.Close();
            MessageBox.Show(treeView1.SelectedNode.Text.Replace(".txt", "") + "已保存！");
        }

        /// <summary>
        /// The button switches between searching and clearing the highlights (findNode marks
        /// level-2 nodes, the machines).
        /// </summary>
        private void button38_Click(object sender, EventArgs e)
        {
            if (button38.Text == "查找")
            {
                string jj = InputBox("查找节点对话框", "请输入要查找的关键词：", "");
                if (jj != "")
                {
                    czk = 0;
                    findNode(treeView1.Nodes, jj);
                    MessageBox.Show("共找到" + czk.ToString() + "处！");
                    button38.Text = "取消";
                }
            }
            else
            {
                findallNode(treeView1.Nodes);
                button38.Text = "查找";
            }
        }

        /// <summary>
        /// Deletes the selected category (folder with its machines) or machine (file) after a Yes.
        /// </summary>
        private void button39_Click(object sender, EventArgs e)
        {
            TreeNode So = treeView1.SelectedNode;
            if (So == null)
            {
                MessageBox.Show("请选择要删除的节点之一！");
                return;
            }
            if (So.Level > 0)
            {
                DialogResult dr = MessageBox.Show("确定要删除选中的“" + So.Text + "”吗？", "提示", MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Yes)
                {
                    string lj = jxdepath + So.FullPath;
                    if (So.Level == 1 && Directory.Exists(lj))
                    {
                        Directory.Delete(lj, true);
                    }
                    if (So.Level == 2 && File.Exists(lj))
                    {
                        File.Delete(lj);
                    }
                    So.Remove();
                    treexml.savexml(treeView1.Nodes, jxdepath + comboBox13.Text + ".xml");
                }
            }
        }

        /// <summary>
        /// Adds a node by level: under the library root a category (folder), under a category a
        /// machine file "<code4><name>.txt" (empty; readers take blank lines as 0).
        /// </summary>
        private void button40_Click(object sender, EventArgs e)
        {
            TreeNode tn = treeView1.SelectedNode;
            if (tn == null)
            {
                return;
            }
            if (tn.Level == 0)
            {
                string jj = InputBox("添加节点对话框", "在“" + tn.Text + "”下添加“类别”名称：", "在此输入“类别”名称");
                if (jj == "")
                {
                    return;
                }
                tn = tn.Nodes.Add(jj);
                Directory.CreateDirectory(jxdepath + tn.FullPath);
            }
            else if (tn.Level == 1)
            {
                string jjnmh = InputBox("添加节点对话框", "在“" + tn.Text + "”下添加机械编号（4位）：", "");
                string jj = InputBox("添加节点对话框", "在“" + tn.Text + "”下添加机械名称：", "");
                if (jj == "")
                {
                    return;
                }
                if (File.Exists(jxdepath + tn.FullPath + "\\" + jjnmh + jj + ".txt"))
                {
                    MessageBox.Show(jjnmh + jj + "已经存在！");
                    return;
                }
                tn = tn.Nodes.Add(jjnmh + jj + ".txt");
                File.WriteAllText(jxdepath + tn.FullPath, "");
            }
            else
            {
                return;
            }
            treexml.savexml(treeView1.Nodes, jxdepath + comboBox13.Text + ".xml");
            treeView1.SelectedNode = tn;
        }

        private void button75_Click(object sender, EventArgs e)
        {
            //查看已保存的砼、砂浆所用材料
            dataGridView6.Rows.Clear();
            dataGridView24.Rows.Clear();
            zrbg(dataGridView6, "砼所用材料.txt", 0);
            zrbg(dataGridView24, "水泥砂浆所用材料.txt", 0);
        }

        /// <summary>
        /// Builds the two budget-quantity tables from suport\jcdj\混凝土砂浆配合比.txt (lines "名称,
        /// 标准材料,用量,…") and the materials chosen in dataGridView6 (混凝土) / dataGridView24
        /// (砂浆). Concrete lines: 名称 then 采用材料,用量,单价 per material (水泥, 砂, 石子, 水);
        /// mortar lines: 名称 then 采用材料,用量 per material.
        /// </summary>
        private void button76_Click(object sender, EventArgs e)
        {
            StreamReader sr = new StreamReader(jcdjpath + "混凝土砂浆配合比.txt");
            StreamWriter hnt = new StreamWriter(docpath + "\\jcdj\\本工程纯混凝土材料预算量表.txt", false, Encoding.UTF8);
            StreamWriter sj = new StreamWriter(docpath + "\\jcdj\\本工程水泥砂浆材料预算量表.txt", false, Encoding.UTF8);
            string s = "";
            while ((s = sr.ReadLine()) != null)
            {
                string[] p = s.Split(',');
                if (p[0].Contains("混凝土"))
                {
                    string h = p[0];
                    for (int i = 1; i + 1 < p.Length; i += 2)
                    {
                        string[] cl = cycl(dataGridView6, p[i]);
                        h = h + "," + cl[0] + "," + p[i + 1] + "," + cl[1];
                    }
                    hnt.WriteLine(h);
                }
                if (p[0].Contains("砂浆"))
                {
                    string h = p[0];
                    for (int i = 1; i + 1 < p.Length; i += 2)
                    {
                        h = h + "," + cycl(dataGridView24, p[i])[0] + "," + p[i + 1];
                    }
                    sj.WriteLine(h);
                }
            }
            sr.Close();
            hnt.Close();
            sj.Close();
            MessageBox.Show("计算完成！");
        }

        /// <summary>
        /// Finds the material chosen for a standard name (column 0) in a 所用材料 grid: its name
        /// (column 1) and its price, 预算价 less 价差 (columns 3 and 4, blank = 0). Unchosen
        /// materials keep the standard name and no price.
        /// </summary>
        private string[] cycl(DataGridView dgv, string bzmc)
        {
            string[] cl = { bzmc, "" };
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (Convert.ToString(dgv.Rows[i].Cells[0].Value) == bzmc)
                {
                    double yj = 0;
                    double jc = 0;
                    double.TryParse(Convert.ToString(dgv.Rows[i].Cells[3].Value), out yj);
                    double.TryParse(Convert.ToString(dgv.Rows[i].Cells[4].Value), out jc);
                    cl[0] = Convert.ToString(dgv.Rows[i].Cells[1].Value);
                    cl[1] = Math.Round(yj - jc, 2).ToString();
                }
            }
            return cl;
        }
    }
}
