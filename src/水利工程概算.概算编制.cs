/*
 * Prices budget items that are linked to Revit elements, along with the small handlers around that
 * work. Double-clicking a row of an item grid does one of two things: column 5 opens the
 * unit-price table through gcdjb, while formwork, rebar and detail-structure rows are marked red
 * and enable the matching context-menu command. gcdjb hands dataGridView8 to fmload and first
 * prices each 配合 item. It inserts those rows, totals the table, and writes the price both to the
 * grid and to the element's 工程单价 parameter. The row indexes it copies from fmload (rgfhh, clfhh,
 * hjhh and the others) are shared fields that button99_Click reads, so gcdjb must run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Form = System.Windows.Forms.Form;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        /// <summary>
        /// Shows the main tab at index 2 and leaves tabControl3 with no selected page, so the next
        /// page chosen there counts as a change.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 2;
            tabControl3.SelectedTab = null;
        }

        private void button22_Click(object sender, EventArgs e)
        {
            // Recalculates every dataGridView2 row that has a quota in column 4 and an element id
            // longer than three characters, going through the same double-click path a user would.
            // The first two lines of the labour result file are copied into comboBox12 and
            // comboBox11. Without that file nothing is recalculated.
            if (File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt"))
            {
                StreamReader r = new StreamReader(docpath + "\\jcdj\\人工单价查询结果.txt");
                string gz = r.ReadLine();
                string dd = r.ReadLine();
                r.Close();
                comboBox12.Text = gz;
                comboBox11.Text = dd;
            }
            else
            {
                MessageBox.Show("请先到基础单价选项卡中设置人工预算单价！");
                return;
            }
            //逐行计算套了定额的构件
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (Convert.ToString(dataGridView2.Rows[i].Cells[4].Value) != "" && Convert.ToString(dataGridView2.Rows[i].Cells[7].Value).Length > 3)
                {
                    dataGridView2.Rows[i].Selected = true;
                    // Scrolls so that the row can be seen: the last j with i > 20·j wins, so row
                    // 45 scrolls to 40. Rows up to 20 do not scroll, and 580 is the furthest
                    // point.
                    for (int j = 1; j < 30; j++)
                    {
                        if (i > 20 * j)
                        {
                            dataGridView2.FirstDisplayedScrollingRowIndex = 20 * j;
                        }
                    }
                    // The double-click handler reads CurrentRow and CurrentCell, not its event
                    // arguments, so the current cell is set first. Column 5 routes the call to
                    // gcdjb.
                    dataGridView2.CurrentCell = dataGridView2.Rows[i].Cells[5];
                    dataGridView2_CellDoubleClick(sender, new DataGridViewCellEventArgs(5, i));
                }
            }
        }

        /// <summary>
        /// The static fields of 费率表 are set before it is created and shown modally. Afterwards
        /// button24 loses the red warning colours that the detail-structure double-click gives it.
        /// </summary>
        private void button24_Click(object sender, EventArgs e)
        {
            费率表.gcxzs = comboBox38.Text;
            费率表.yywz = 0;
            费率表 f = new 费率表(cmdDataForm, msgForm, elementsForm);
            f.ShowDialog();
            button24.BackColor = System.Drawing.Color.Transparent;
            button24.ForeColor = System.Drawing.Color.Black;
        }

        private void button99_Click(object sender, EventArgs e)
        {
            // 光标须在材料行（8 到 7+clsl）的编号列
            if (dataGridView8.CurrentCell.ColumnIndex == 1 && dataGridView8.CurrentRow.Index > 7 && dataGridView8.CurrentRow.Index <= 7 + clsl)
            {
                // Searches the first ki entries of cailiaos, the lines gcdjb loaded from
                // 材料价格表.txt, for the chosen code. Fields 0 to 2 fill code, name and unit, and
                // field 11 fills the price.
                for (int i = 0; i < ki; i++)
                {
                    string[] fenge = cailiaos[i].Split(',');
                    if (fenge[0] == comboBox4.Text)
                    {
                        dataGridView8.CurrentRow.Cells[1].Value = fenge[0];
                        dataGridView8.CurrentRow.Cells[2].Value = fenge[1];
                        dataGridView8.CurrentRow.Cells[3].Value = fenge[2];
                        dataGridView8.CurrentRow.Cells[5].Value = fenge[11];
                        if (Convert.ToString(dataGridView8.CurrentRow.Cells[4].Value) != "")
                        {
                            // When column 4 holds a quantity, columns 6 and 7 become quantity ×
                            // field 11 and quantity × field 10, rounded to 2 places, e.g. 3 × 12.5
                            // = 37.5.
                            double sl = double.Parse(Convert.ToString(dataGridView8.CurrentRow.Cells[4].Value));
                            dataGridView8.CurrentRow.Cells[6].Value = Math.Round(sl * double.Parse(fenge[11]), 2);
                            dataGridView8.CurrentRow.Cells[7].Value = Math.Round(sl * double.Parse(fenge[10]), 2);
                        }
                        break;
                    }
                }
            }
            else
            {
                MessageBox.Show("先把光标放在单价表中编号列！");
                return;
            }
            //材料费合计：其他材料按其上材料费的%，零星材料按人工费与机械费之和的%
            double rgf = double.Parse(Convert.ToString(dataGridView8.Rows[rgfhh].Cells[6].Value));
            // rgfhh, jxfhh, clfhh and clsl are the values the last gcdjb call copied from fmload.
            // The labour and machine rows must already hold numbers in column 6.
            double jxf = double.Parse(Convert.ToString(dataGridView8.Rows[jxfhh].Cells[6].Value));
            double clf = 0, clj = 0, lxclf = 0;
            for (int i = clfhh + 1; i <= clfhh + clsl; i++)
            {
                // The 材料名称 suffix guarantees at least four characters, so Substring(0, 4) works
                // even when the name cell is empty.
                string mc = Convert.ToString(dataGridView8.Rows[i].Cells[2].Value).Trim() + "材料名称";
                string sl = Convert.ToString(dataGridView8.Rows[i].Cells[4].Value);
                // 零星材料 is a percentage of labour plus machinery, e.g. (100 + 50) × 2 / 100 = 3. It
                // is kept out of clf, so 其他材料 never includes it, and is added to the row total
                // separately.
                if (mc.Substring(0, 4) == "零星材料")
                {
                    if (sl != "")
                    {
                        lxclf = Math.Round((rgf + jxf) * double.Parse(sl) / 100, 2);
                        dataGridView8.Rows[i].Cells[6].Value = lxclf;
                    }
                    continue;
                }
                // 其他材料 takes its percentage of clf as summed so far, so only material rows above
                // it count. For example, rows of 200 and 300 then 5 gives 25, and that 25 is then
                // added to clf as well.
                if (mc.Substring(0, 4) == "其他材料" && sl != "")
                {
                    dataGridView8.Rows[i].Cells[6].Value = Math.Round(clf * double.Parse(sl) / 100, 2);
                }
                if (Convert.ToString(dataGridView8.Rows[i].Cells[6].Value) != "")
                {
                    clf += double.Parse(Convert.ToString(dataGridView8.Rows[i].Cells[6].Value));
                }
                if (Convert.ToString(dataGridView8.Rows[i].Cells[7].Value) != "")
                {
                    clj += double.Parse(Convert.ToString(dataGridView8.Rows[i].Cells[7].Value));
                }
            }
            // The material row receives materials plus 零星材料, and its column 7 receives the
            // column-7 sum. Row 1 column 6 receives labour + materials + 零星材料 + machinery,
            // rounded.
            dataGridView8.Rows[clfhh].Cells[6].Value = clf + lxclf;
            dataGridView8.Rows[clfhh].Cells[7].Value = clj;
            dataGridView8.Rows[1].Cells[6].Value = Math.Round(rgf + clf + lxclf + jxf, 2);
            // button97's handler runs on the table only after the new totals are in place.
            button97.PerformClick();
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            //名称与编号同步
            comboBox4.SelectedIndex = comboBox3.SelectedIndex;
        }

        /// <summary>
        /// comboBox3 and comboBox4 are filled in the same order, so one index names the same
        /// material in both. Setting the index that is already selected raises no event, which
        /// stops the pair from calling each other endlessly.
        /// </summary>
        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox3.SelectedIndex = comboBox4.SelectedIndex;
        }

        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 记下配合工序所套的定额：<配合工序>.txt 为“工序文件,定额文件”，两文件拷到工程文件夹，tphde 从那里读
            File.WriteAllText(docpath + "\\" + phgxmc + ".txt", comboBox6.Text + "," + comboBox5.Text);
            // Both copies overwrite earlier ones, and they finish before tphde runs.
            File.Copy(jiepath + "\\" + comboBox6.Text + ".txt", docpath + "\\" + comboBox6.Text + ".txt", true);
            File.Copy(jiepath + "\\" + comboBox5.Text + ".txt", docpath + "\\" + comboBox5.Text + ".txt", true);
            comboBox5.DroppedDown = false;
            comboBox7.Visible = false;
            comboBox6.Visible = false;
            comboBox5.Visible = false;
            tabControl2.Width = w1;
            tphde(phgxmc);
        }

        private void comboBox9_SelectedIndexChanged(object sender, EventArgs e)
        {
            //机械定额库下的类别
            DirectoryInfo jxk = new DirectoryInfo(jxpath + comboBox9.Text);
            comboBox37.Items.Clear();
            foreach (DirectoryInfo d in jxk.GetDirectories())
            {
                comboBox37.Items.Add(d.Name);
            }
        }

        /// <summary>
        /// comboBox35 holds codes and comboBox36 full names, filled in the same order by
        /// comboBox37's handler, so matching them by index keeps each code with its name.
        /// </summary>
        private void comboBox35_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox36.SelectedIndex = comboBox35.SelectedIndex;
        }

        private void comboBox36_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox35.SelectedIndex = comboBox36.SelectedIndex;
        }

        private void comboBox37_SelectedIndexChanged(object sender, EventArgs e)
        {
            //类别下的机械：名称为去掉.txt的文件名（前4位是编号）
            DirectoryInfo jxlb = new DirectoryInfo(jxpath + comboBox9.Text + "\\" + comboBox37.Text);
            comboBox36.Items.Clear();
            comboBox35.Items.Clear();
            foreach (FileInfo f in jxlb.GetFiles("*.txt"))
            {
                string mc = f.Name.Replace(".txt", "");
                comboBox36.Items.Add(mc);
                // The first four characters of the name are the code, e.g. 1001某机械.txt gives 1001.
                // A name shorter than four characters makes Substring throw.
                comboBox35.Items.Add(mc.Substring(0, 4));
            }
        }

        /// <summary>
        /// Rows whose element id is three characters or shorter are ignored. Column 5 opens the
        /// unit-price table; any other column checks the item name for formwork, rebar or detail
        /// structure.
        /// </summary>
        private void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length <= 3)
            {
                return;
            }
            if (dataGridView2.CurrentCell.ColumnIndex == 5)
            {
                // A machine library must be chosen in comboBox13 before any table is built.
                if (comboBox13.Text == "")
                {
                    MessageBox.Show("“基础单价”选项卡中的机械台时费单价的定额库不能为空！");
                    return;
                }
                gcdjb(dataGridView2);
                return;
            }
            string text = Convert.ToString(dataGridView2.CurrentRow.Cells[1].Value);
            string unit = Convert.ToString(dataGridView2.CurrentRow.Cells[2].Value);
            // mbgcid keeps this row's element id after the handler returns, and 模板统计 gets its own
            // copy for formwork.
            mbgcid = Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value);
            // The mbgcid length test always holds here, because rows with shorter ids returned
            // earlier.
            if (text.Contains("模板") && mbgcid.Length > 3)
            {
                if (unit != "m2")
                {
                    MessageBox.Show("把模板的单位修改成“m2”后再双击这一行！");
                    return;
                }
                dataGridView2.CurrentRow.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
                dataGridView2.CurrentRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                MessageBox.Show("模板这一行变红后把需要立模的混凝土构件选中，然后按右键菜单中的模板面积计算！");
                // dqhh records the marked row, and mbhh, gjzahh or xbjghh records it for the
                // matching calculation. One menu item is enabled and the other two disabled, so
                // only one calculation is pending.
                dqhh = dataGridView2.CurrentRow.Index;
                mbhh = dqhh;
                模板统计.mbgcid = mbgcid;
                模板面积计算ToolStripMenuItem.Enabled = true;
                钢筋数量计算ToolStripMenuItem.Enabled = false;
                细部结构计算ToolStripMenuItem.Enabled = false;
            }
            // && binds tighter than ||, but either reading gives the same result here, since
            // mbgcid is already longer than three characters.
            if (text.Contains("钢筋制安") || text.Contains("钢筋工程") && mbgcid.Length > 3)
            {
                if (unit != "t")
                {
                    MessageBox.Show("把钢筋的单位修改成“t”后再双击这一行！");
                    return;
                }
                dataGridView2.CurrentRow.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
                dataGridView2.CurrentRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                MessageBox.Show("钢筋这一行变红后把钢筋混凝土构件选中，然后按右键菜单中的钢筋数量计算！");
                dqhh = dataGridView2.CurrentRow.Index;
                gjzahh = dqhh;
                钢筋数量计算ToolStripMenuItem.Enabled = true;
                细部结构计算ToolStripMenuItem.Enabled = false;
                模板面积计算ToolStripMenuItem.Enabled = false;
            }
            if (text.Contains("细部结构") && mbgcid.Length > 3)
            {
                // FindByName returns the invalid id, which prints as -1, when a global parameter
                // does not exist. All three rates must exist before a detail-structure row can be
                // marked; otherwise the fee button turns red as a prompt.
                ElementId elementId = GlobalParametersManager.FindByName(doc, "其他直接费率");
                ElementId elementId2 = GlobalParametersManager.FindByName(doc, "利润率");
                ElementId elementId3 = GlobalParametersManager.FindByName(doc, "税率");
                if (elementId.ToString() == "-1" || elementId2.ToString() == "-1" || elementId3.ToString() == "-1")
                {
                    MessageBox.Show("此项要先设置费率，再双击这一行！");
                    button24.BackColor = System.Drawing.Color.Red;
                    button24.ForeColor = System.Drawing.Color.White;
                    return;
                }
                if (unit != "m3")
                {
                    MessageBox.Show("把细部结构的单位修改成“m3”后再双击这一行！");
                    return;
                }
                dataGridView2.CurrentRow.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
                dataGridView2.CurrentRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                MessageBox.Show("细部结构这一行变红后去选择细部结构的计算基础，如：混凝土构件！然后按右键菜单中的细部结构计算！");
                dqhh = dataGridView2.CurrentRow.Index;
                xbjghh = dqhh;
                细部结构计算ToolStripMenuItem.Enabled = true;
                钢筋数量计算ToolStripMenuItem.Enabled = false;
                模板面积计算ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Vertical scrolling hides the floating pickers and labels that sit over grid cells, since
        /// they stay put while the rows move.
        /// </summary>
        private void dataGridView2_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                label8.Visible = false;
                label7.Visible = false;
                label4.Visible = false;
                comboBox444.Visible = false;
                comboBox222.Visible = false;
                comboBox333.Visible = false;
                comboBox7.Visible = false;
                comboBox6.Visible = false;
                comboBox5.Visible = false;
                comboBox222.DroppedDown = false;
            }
        }

        private void dataGridView8_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //只记用户的修改，加载时不算
            if (dataGridView8.IsCurrentCellInEditMode)
            {
                // The field and sfbc.txt are both set to "0" here. gcdjb sets the field back to
                // "1" each time it loads a table.
                ValueChanged = "0";
                File.WriteAllText(docpath + "\\sfbc.txt", "0");
            }
        }

        // 构件没有这个参数时先加上（有无参数/添加参数），再由修改参数或Set写值
        private void 补参数(string elemid, string csmc)
        {
            // 有无参数 and 添加参数 take their inputs through static fields, so those are set before each
            // Execute. The parameter name goes in slot 1 of csmc, with csgs set to 1.
            有无参数.elemid = elemid;
            有无参数.csmc = csmc;
            new 有无参数().Execute(cmdDataForm, ref msgForm, elementsForm);
            // gs == 0 is read as "the parameter is absent", and only then is the parameter added.
            if (有无参数.gs == 0)
            {
                添加参数.elemid = elemid;
                添加参数.csmc[1] = csmc;
                添加参数.csgs = 1;
                new 添加参数().Execute(cmdDataForm, ref msgForm, elementsForm);
            }
        }

        /// <summary>
        /// Edits dataGridView9, or dataGridView11 when the 金结 tab is showing. Only column 5 of a
        /// single selected row can be changed.
        /// </summary>
        private void 设备单价ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridView dgv = dataGridView9;
            if (tabControl2.SelectedTab.Text == "金结")
            {
                dgv = dataGridView11;
            }
            if (dgv.CurrentRow != null)
            {
                if (dgv.SelectedRows.Count > 1)
                {
                    MessageBox.Show("一次只能选择一项！");
                    return;
                }
                if (dgv.CurrentCell.ColumnIndex == 5)
                {
                    string q = InputBox("设备单价输入或修改", "请输入或修改设备单价：", Convert.ToString(dgv.CurrentCell.Value));
                    // An empty answer leaves both the cell and the element unchanged.
                    if (q != "")
                    {
                        dgv.CurrentCell.Value = q;
                        string skmdm = Convert.ToString(dgv.CurrentRow.Cells[9].Value);
                        // Only a row whose column 9 holds an id longer than three characters is
                        // written back. 补参数 first makes sure the element has 设备单价.
                        if (skmdm.Length > 3)
                        {
                            补参数(skmdm, "设备单价");
                            修改参数 xgcs = new 修改参数();
                            修改参数.elemid = skmdm;
                            修改参数.csmc = "设备单价";
                            修改参数.csz = q;
                            xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                        }
                        // The refresh button depends on which grid was edited.
                        if (dgv == dataGridView9)
                        {
                            button112.PerformClick();
                        }
                        else
                        {
                            button113.PerformClick();
                        }
                    }
                }
            }
            // The menu item is disabled after any edit, or when there is no current row. A
            // rejected multi-selection returns before this point.
            设备单价ToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// 建筑、临时工程单价表：当前行构件的人工、材料、机械（fmload/计算人材机.jsgcdj）加配合、费率，
        /// 合计后写工程单价（“单价表合计/定额单位”）并刷新清单。
        /// </summary>
        private void gcdjb(DataGridView dgv)
        {
            //比例项没有单价分析表
            if (Convert.ToString(dgv.CurrentRow.Cells[4].Value).Contains("%"))
            {
                return;
            }
            if (Convert.ToString(dgv.CurrentRow.Cells[4].Value) == "")
            {
                MessageBox.Show("还没有套定额，请先点击该行“定额编号”列套定额！");
                return;
            }
            if (!File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt"))
            {
                MessageBox.Show("请先到基础单价选项卡中设置人工预算单价！");
                return;
            }
            // The tab is widened to the form, dataGridView8 and its panels are shown, and the
            // grid, group boxes and picture are laid out relative to the item grid.
            tabControl1.Width = this.Width;
            nameid = Convert.ToString(dgv.CurrentRow.Cells[7].Value);
            // Column 7 must hold the integer id of an element in doc; the element's name selects
            // the picture.
            Element elem = doc.GetElement(new ElementId(int.Parse(nameid)));
            if (File.Exists(docpath + "\\族图片\\" + elem.Name + ".jpg"))
            {
                // The picture is copied into a new Bitmap inside the using block, so the file
                // stream can be closed while the copy stays valid.
                StreamReader sr = new StreamReader(docpath + "\\族图片\\" + elem.Name + ".jpg");
                using (Image tmp = Image.FromStream(sr.BaseStream))
                {
                    pictureBox1.Image = new Bitmap(tmp);
                }
                sr.Close();
            }
            label123.Visible = false;
            button10.Visible = false;
            elementHost1.Visible = false;
            dataGridView8.Visible = true;
            label109.Visible = true;
            label110.Visible = true;
            label111.Visible = true;
            textBox63.Visible = true;
            textBox64.Visible = true;
            textBox65.Visible = true;
            button97.Visible = true;
            button98.Visible = true;
            button103.Visible = true;
            groupBox22.Visible = true;
            groupBox23.Visible = true;
            pictureBox1.Visible = true;
            dataGridView8.Height = dgv.Height - groupBox22.Height + 5;
            dataGridView8.Width = groupBox22.Width + groupBox23.Width;
            groupBox22.Top = dataGridView8.Top + dataGridView8.Height;
            groupBox23.Top = dataGridView8.Top + dataGridView8.Height;
            pictureBox1.Left = dataGridView8.Left + (dataGridView8.Width - pictureBox1.Width);
            label109.Text = Convert.ToString(dgv.CurrentRow.Cells[1].Value);
            // ValueChanged is "1" while the table is loaded, and only edits typed by the user set
            // it back to "0".
            ValueChanged = "1";
            // Materials are reloaded on every call. Each whole line goes into cailiaos for
            // button99_Click, field 0 into comboBox4 and field 1 into comboBox3, in the same
            // order.
            if (File.Exists(docpath + "\\jcdj\\材料价格表.txt"))
            {
                comboBox4.Items.Clear();
                comboBox3.Items.Clear();
                StreamReader sr = new StreamReader(docpath + "\\jcdj\\材料价格表.txt");
                string line;
                int hh = 0;
                while ((line = sr.ReadLine()) != null)
                {
                    // cailiaos doubles in size each time it is full, and ki records how many
                    // entries are in use.
                    if (hh == cailiaos.Length)
                    {
                        Array.Resize(ref cailiaos, hh * 2);
                    }
                    cailiaos[hh] = line;
                    string[] fenge = line.Split(',');
                    comboBox4.Items.Add(fenge[0]);
                    comboBox3.Items.Add(fenge[1]);
                    hh++;
                }
                sr.Close();
                ki = hh;
            }
            // The library names come from jxdefult.txt. The first one is selected and the box
            // locked, so the file needs at least one line.
            jxpath = path + "suport\\jcdj\\jxdek\\";
            comboBox9.Items.Clear();
            if (File.Exists(jxpath + "jxdefult.txt"))
            {
                StreamReader sr = new StreamReader(jxpath + "jxdefult.txt");
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    comboBox9.Items.Add(line);
                }
                sr.Close();
            }
            comboBox9.SelectedIndex = 0;
            comboBox9.Enabled = false;

            //配合（拌制、运输等）先按各自定额算基本直接费单价，存到 docpath\<编号>.txt（保存按钮读它）
            List<string> phs = new List<string>();
            // The 配合 parameters are '&'-separated lists matched by position. The loop stops at the
            // shorter of 配合 and 配合定额. 配合人工, 配合材料 and 配合机械 need at least that many parts, and all
            // five parameters must exist.
            Parameter pph = elem.LookupParameter("配合");
            if (pph != null && pph.AsString() != "" && elem.LookupParameter("配合定额") != null)
            {
                string[] ph = pph.AsString().Split('&');
                string[] pde = elem.LookupParameter("配合定额").AsString().Split('&');
                string[] pgx = elem.LookupParameter("配合工序").AsString().Split('&');
                string[] prg = elem.LookupParameter("配合人工").AsString().Split('&');
                string[] pcl = elem.LookupParameter("配合材料").AsString().Split('&');
                string[] pjx = elem.LookupParameter("配合机械").AsString().Split('&');
                for (int i = 0; i < ph.Length && i < pde.Length; i++)
                {
                    string[] phx = ph[i].Split(',');
                    // After jsgcdj returns, the value in 计算人材机.jbzjf is divided by this item's
                    // quota divisor.
                    计算人材机.jsgcdj(dataGridView8, prg[i], pcl[i], pjx[i], docpath, jxpath, comboBox37, comboBox36, comboBox35, comboBox9);
                    // The divisor is the quota's second field with field 2 of the 配合 entry
                    // removed, e.g. 100m3 minus m3 gives 100, so 2350 / 100 = 23.5. An empty
                    // remainder means 1.
                    string f = pde[i].Split(',')[1].Replace(phx[2], "");
                    if (f == "")
                    {
                        f = "1";
                    }
                    double phdj = Math.Round(计算人材机.jbzjf / double.Parse(f), 2);
                    string gx = "";
                    if (i < pgx.Length)
                    {
                        gx = pgx[i];
                    }
                    // The file is named after field 0 of the 配合 entry. It holds six lines: the
                    // 配合定额 part, the 配合工序 part (empty when absent), the labour, material and
                    // machine parts, and the price.
                    File.WriteAllLines(docpath + "\\" + phx[0] + ".txt", new string[] { pde[i], gx, prg[i], pcl[i], pjx[i], phdj.ToString() });
                    phs.Add(ph[i] + "," + phdj);
                }
            }

            //本项定额
            fmload.zhuanye = "jz";
            // fmload takes everything through static fields: zhuanye is ls for dataGridView12 and
            // jz otherwise. The row indexes are copied back after Execute.
            if (dgv == dataGridView12)
            {
                fmload.zhuanye = "ls";
            }
            fmload.nameid = nameid;
            fmload.docpath = docpath;
            fmload.jxpath = jxpath;
            fmload.dataGridView1 = dataGridView8;
            fmload.textBox1 = textBox65;
            fmload.textBox2 = textBox63;
            fmload.textBox3 = textBox64;
            fmload.comboBox3 = comboBox37;
            fmload.comboBox4 = comboBox36;
            fmload.comboBox5 = comboBox35;
            fmload.comboBox6 = comboBox9;
            fmload.comboBox7 = comboBox10;
            // After Execute, clsl is the number of material rows below clfhh, which is how
            // button99_Click uses it. The other fields are the row indexes of the cost lines.
            fmload cs = new fmload();
            cs.Execute(cmdDataForm, ref msgForm, elementsForm);
            clsl = fmload.clsl;
            jxsl = fmload.jxsl;
            rgfhh = fmload.rgfhh;
            clfhh = fmload.clfhh;
            jxfhh = fmload.jxfhh;
            phfhh = fmload.phfhh;
            zjfhh = fmload.zjfhh;
            qtzjfhh = fmload.qtzjfhh;
            jjfhh = fmload.jjfhh;
            lrhh = fmload.lrhh;
            jchh = fmload.jchh;
            sjhh = fmload.sjhh;
            hjhh = fmload.hjhh;

            //配合行 1.4、1.5 插在其他直接费之前
            phsl = phs.Count;
            for (int i = 0; i < phsl; i++)
            {
                string[] phx = phs[i].Split(',');
                // Each 配合 row is inserted at phfhh + i, so they keep their order and push the rows
                // below down by phsl. That is why the indexes from 其他直接费 onward are shifted
                // afterwards.
                dataGridView8.Rows.Insert(phfhh + i, 1);
                DataGridViewRow r = dataGridView8.Rows[phfhh + i];
                // Rows are numbered 1.4, 1.5 and so on. Cells 1 to 5 take the entry's five comma
                // fields, and cell 6 is field 3 × field 4 when field 3 is filled, e.g. 2 × 23.5 =
                // 47.
                r.Cells[0].Value = "1." + (4 + i);
                for (int j = 1; j <= 5; j++)
                {
                    r.Cells[j].Value = phx[j - 1];
                }
                if (phx[3] != "")
                {
                    r.Cells[6].Value = Math.Round(double.Parse(phx[3]) * double.Parse(phx[4]), 2);
                }
                r.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            }
            qtzjfhh += phsl;
            jjfhh += phsl;
            lrhh += phsl;
            jchh += phsl;
            sjhh += phsl;
            hjhh += phsl;
            //删除表下边的空行
            for (int ii = dataGridView8.Rows.Count - 2; ii > 0; ii--)
            {
                // The scan runs upward from the second-to-last row to row 1, so a removal never
                // shifts a row still to be checked. Row 0 and the last row are never removed.
                if (Convert.ToString(dataGridView8.Rows[ii].Cells[0].Value) == "")
                {
                    dataGridView8.Rows.RemoveAt(ii);
                }
            }
            // button97's handler recomputes the table before the total is read from row hjhh.
            button97.PerformClick();

            //工程单价 = 单价表合计 / 定额单位中的数量
            string hj = Convert.ToString(dataGridView8.Rows[hjhh].Cells[6].Value);
            string dw = Convert.ToString(dgv.CurrentRow.Cells[2].Value);
            // Superscript units are rewritten so they can match the unit text of the quota in
            // textBox64.
            if (dw == "m³")
            {
                dw = "m3";
            }
            if (dw == "m²")
            {
                dw = "m2";
            }
            string f1 = "1";
            // When the quota unit does not contain the item's unit, a warning is shown and the
            // divisor stays 1.
            if (!textBox64.Text.Contains(dw))
            {
                MessageBox.Show(textBox63.Text + "的定额单位有问题，请到定额管理选项卡中修改一下，然后再套一下定额！");
            }
            else
            {
                f1 = textBox64.Text.Replace(dw, "");
                if (f1 == "")
                {
                    f1 = "1";
                }
            }
            // For example, a total of 5230 with textBox64 100m3 and unit m3 gives f1 = 100 and a
            // price of 52.3. The element stores "5230/100m3".
            double dj = Math.Round(double.Parse(hj) / double.Parse(f1), 2);
            修改参数 xg = new 修改参数();
            修改参数.elemid = nameid;
            修改参数.csmc = "工程单价";
            修改参数.csz = hj + "/" + textBox64.Text;
            xg.Execute(cmdDataForm, ref msgForm, elementsForm);
            dgv.CurrentRow.Cells[5].Value = dj;
            // With a quantity in column 3, column 6 is quantity × price, e.g. 250 × 52.3 = 13075.
            if (Convert.ToString(dgv.CurrentRow.Cells[3].Value) != "")
            {
                dgv.CurrentRow.Cells[6].Value = Math.Round(double.Parse(Convert.ToString(dgv.CurrentRow.Cells[3].Value)) * dj, 2).ToString();
            }
            // button125 refreshes after dataGridView2 and button126 after any other grid.
            if (dgv == dataGridView2)
            {
                button125.PerformClick();
            }
            else
            {
                button126.PerformClick();
            }
        }
    }
}
