/*
 * Rebuilds the grid of the tab the user selects in tabControl2 from the open Revit document and
 * from files under docpath and depath. For the 建筑, 机电, 金结, 临时 and 独立 parts, a global parameter of
 * that name lists the breakdown rows. Each FamilyInstance whose 项目划分 parameter carries that part's
 * tag then fills its row with unit, quantity, quota code, prices and total. Parameter checks,
 * reads and writes go through 有无参数, 读取参数 and 修改参数: the code sets their static elemid and csmc
 * before Execute and reads the result from the static gs or csz. Each part trims its unused rows
 * and then raises its totals button. The 工程部分概算表 tab re-selects the five part tabs so their
 * branches run again, then reads their row-0 totals; the 工程概算总表 tab copies that table and adds
 * saved land, environment and soil figures.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Color = System.Drawing.Color;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each branch keys on the selected tab's Text, not its index, and the branches are
        /// separate ifs rather than else-ifs. Several branches return early after a MessageBox.
        /// Rows loaded up to that point stay in the grid, and the later steps are skipped: row
        /// trimming, the totals-button click and, on the 建筑 tab, doc.Save. The 工程部分概算表 branch
        /// changes SelectedIndex itself, which re-enters this handler for other tabs.
        /// </summary>
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            //窗体样式
            if (tabControl2.SelectedTab != null)
            {
                #region 建筑--定额编号区域
                if (tabControl2.SelectedTab.Text == "建筑")
                {
                    // The quota-editing menu items are disabled each time this tab is shown.
                    // 施工文化福利 and 其他施工临时 are hidden here, and in this handler only the 临时 branch
                    // makes them visible again.
                    复制定额编号ToolStripMenuItem.Enabled = false;
                    清除定额编号ToolStripMenuItem.Enabled = false;
                    粘贴定额编号ToolStripMenuItem.Enabled = false;
                    工程数量调整ToolStripMenuItem.Enabled = false;
                    工程数量修改ToolStripMenuItem.Enabled = false;
                    合计数量扣除ToolStripMenuItem.Enabled = false;
                    工程单位修改ToolStripMenuItem.Enabled = false;
                    钢筋数量计算ToolStripMenuItem.Enabled = false;
                    细部结构计算ToolStripMenuItem.Enabled = false;
                    模板面积计算ToolStripMenuItem.Enabled = false;
                    宿舍文化比例ToolStripMenuItem.Enabled = false;
                    自定工程单价ToolStripMenuItem.Enabled = false;
                    施工文化福利ToolStripMenuItem.Visible = false;
                    其他施工临时ToolStripMenuItem.Visible = false;

                    // comboBox38 stays hidden on this tab, but its SelectedIndex and Text are
                    // still read further down to choose the project type for the rate rewrite.
                    comboBox38.Visible = false;
                    label123.Visible = false;//始于2023年11月26日
                    dataGridView2.Height = tabControl2.Height - 75;//2023/6/29
                    // Clearing and then adding 1000 blank rows creates fixed slots. Row indexes
                    // stored in the breakdown global and in 项目划分 address these slots directly, so
                    // they must be below 1000. Slots that stay empty are removed by the trimming
                    // loop further down.
                    dataGridView2.Rows.Clear();
                    dataGridView2.Rows.Add(1000);
                    dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    //加载选择定额库
                    comboBox10.Items.Clear();
                    // Each subfolder of depath is one quota library. comboBox10 lists them in the
                    // order GetDirectories returns them, and the number saved in 建筑定额库.txt is an
                    // index into this list.
                    DirectoryInfo Folder = new DirectoryInfo(depath);
                    DirectoryInfo[] FilesArray = Folder.GetDirectories();
                    foreach (DirectoryInfo folder in FilesArray)
                    {
                        comboBox10.Items.Add(folder.Name);
                    }

                    //存在定额库文件，选择为上次选择的定额库
                    if (File.Exists(docpath + "\\建筑定额库.txt"))
                    {
                        // The file holds an item index, not a library name, so it selects the
                        // right library only while the set of folders under depath is unchanged.
                        // Non-numeric text or an index outside the list throws. After a saved
                        // choice is applied the combo is disabled; only the else branch below
                        // enables it.
                        comboBox10.SelectedIndex = int.Parse(File.ReadAllText(docpath + "\\建筑定额库.txt"));
                        comboBox10.Enabled = false;
                    }
                    //不存在定额库文件，要求操作人员选择
                    else
                    {
                        // Without a saved choice the combo is flagged red and white and the
                        // handler returns. Nothing from the breakdown or the model is loaded into
                        // this tab on this pass.
                        comboBox10.Text = "套定额前要选择定额库";
                        comboBox10.BackColor = Color.Red;
                        comboBox10.ForeColor = Color.White;
                        MessageBox.Show("请选择定额库！");
                        comboBox10.Enabled = true;
                        return;
                    }
                    dataGridView2.AutoResizeRows();

                    粘贴定额编号ToolStripMenuItem.Enabled = false;
                    工程数量修改ToolStripMenuItem.Enabled = false;
                    合计数量扣除ToolStripMenuItem.Enabled = false;
                    // depath is joined to the library name without a separator, so depath must end
                    // with one. dekmcpath is a shared field that the 机电, 金结 and 临时 branches also
                    // overwrite, so it holds whichever library the last visited of those tabs
                    // used.
                    dekmcpath = depath + comboBox10.Text;
                    DirectoryInfo dekmcfolder = new DirectoryInfo(dekmcpath);
                    DirectoryInfo[] dekmcFilesArray = dekmcfolder.GetDirectories();
                    // comboBox444 receives the subfolders of the chosen library. Like the other
                    // selectors and labels just below, it is hidden on entry to this tab.
                    comboBox444.Items.Clear();
                    foreach (DirectoryInfo folder in dekmcFilesArray)
                    {
                        comboBox444.Items.Add(folder.Name);
                    }
                    label8.Visible = false;
                    label7.Visible = false;
                    label4.Visible = false;
                    comboBox444.Visible = false;
                    comboBox222.Visible = false;
                    comboBox333.Visible = false;
                    comboBox7.Visible = false;
                    comboBox6.Visible = false;
                    comboBox5.Visible = false;
                    //定额编号加载 
                    ElementId v = GlobalParametersManager.FindByName(doc, "建筑");
                    if (v.ToString() == "-1")
                    {
                        MessageBox.Show("请先进行项目划分！");
                        return;
                    }
                    else
                    {
                        // The global's value is read as a StringParameterValue, so the breakdown
                        // must have been stored as text.
                        GlobalParameter gp = doc.GetElement(v) as GlobalParameter;
                        StringParameterValue spv = gp.GetValue() as StringParameterValue;
                        string sv = spv.Value;
                        // The value is a ';'-separated list of entries with four comma fields.
                        // Field 0 is the grid row, fields 1 and 2 go to columns 0 and 1, and field
                        // 3 goes to column 7. For example the entry "3,a,b,Hx" fills row 3 and,
                        // because field 3 contains 'H', shades that row. An empty value or a
                        // trailing ';' produces an entry whose int.Parse fails.
                        string[] jsqy = sv.Split(';');
                        for (int jsqyindex = 0; jsqyindex < jsqy.Length; jsqyindex++)
                        {
                            string jsqx = jsqy[jsqyindex];
                            string[] zbz = jsqx.Split(',');
                            int dgvid = int.Parse(zbz[0]);
                            dataGridView2.Rows[dgvid].Cells[0].Value = zbz[1];
                            dataGridView2.Rows[dgvid].Cells[1].Value = zbz[2];
                            dataGridView2.Rows[dgvid].Cells[7].Value = zbz[3];
                            // Entries without 'H' in field 3 become bold rows. Entries with it get
                            // a light-gray row whose column 0 is kept white.
                            if (zbz[3].Contains("H") == false)
                            {
                                dataGridView2.Rows[dgvid].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9, FontStyle.Bold);
                            }
                            else
                            {
                                dataGridView2.Rows[dgvid].DefaultCellStyle.BackColor = Color.LightGray;
                                dataGridView2.Rows[dgvid].Cells[0].Style.BackColor = Color.White;
                            }
                        }
                    }
                    //从模型获取定额
                    FilteredElementCollector New1 = new FilteredElementCollector(doc);
                    New1.OfClass(typeof(FamilyInstance));
                    IList<Element> services1 = New1.ToElements();
                    foreach (Element elem in services1)
                    {
                        // 有无参数 takes its input only through static fields, so elemid and csmc must
                        // be set before Execute, and the answer is read from the static gs right
                        // afterwards. A positive gs is what allows LookupParameter to be used on
                        // the element.
                        有无参数.elemid = elem.Id.ToString();
                        有无参数.csmc = "项目划分";
                        有无参数 cs = new 有无参数();
                        cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                        int flag = 有无参数.gs;
                        if (flag > 0)
                        {
                            string yzytsl = "";
                            string yzytdw = "";
                            string gcslyz = "";
                            Parameter parameter = elem.LookupParameter("项目划分");
                            string fzz = parameter.AsString();
                            if (fzz != "")
                            {
                                // 项目划分 is comma-separated. Field 0 is the part tag, field 1 the
                                // grid row, fields 2 and 3 the texts for columns 0 and 1, and
                                // field 4 the value later put into column 7. cans starts as a copy
                                // of fields 0 to 3 and gains one field per column as the
                                // parameters below are read.
                                string[] fzx = fzz.Split(',');
                                string cans = fzx[0] + "," + fzx[1] + "," + fzx[2] + "," + fzx[3];
                                string ycslx = fzx[0];
                                if (ycslx == "jz")
                                {
                                    // The same cs instance is reused. Only csmc changes here; the
                                    // static elemid still holds this element's id from the top of
                                    // the loop.
                                    有无参数.csmc = "数量";
                                    cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    int flags = 有无参数.gs;
                                    if (flags > 0)
                                    {
                                        parameter = elem.LookupParameter("数量");
                                        gcslyz = parameter.AsString();
                                        // Only the part of 数量 before the first '=' is used as the
                                        // quantity. For example "12.5=2.5*5" puts 12.5 in column
                                        // 3, and the whole string becomes that cell's tooltip.
                                        string[] parameterssz = gcslyz.Split('=');
                                        string quejian = parameterssz[0];
                                        parameter = elem.LookupParameter("单位");
                                        string danwei = parameter.AsString();
                                        // An empty 单位 defaults to m3. The unit is kept in yzytdw
                                        // because the 工程单价 parsing below looks for it and strips
                                        // it.
                                        if (danwei == "")
                                        {
                                            danwei = "m3";
                                        }
                                        yzytdw = danwei;
                                        yzytsl = quejian;
                                        cans += "," + danwei + "," + quejian;
                                    }
                                    有无参数.csmc = "定额";
                                    cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    int flagd = 有无参数.gs;
                                    if (flagd > 0)
                                    {
                                        parameter = elem.LookupParameter("定额");
                                        string dezz = parameter.AsString();
                                        if (dezz.Trim() != "")
                                        {
                                            // Only the first comma field of 定额 is shown as the
                                            // code in column 4. Its fourth field becomes the
                                            // tooltip in the loop that follows this scan.
                                            string[] dezx = dezz.Split(',');
                                            cans = cans + "," + dezx[0];
                                        }
                                        else
                                        {
                                            cans += ",";
                                        }

                                        parameter = elem.LookupParameter("工程单价");
                                        string danjiazz = parameter.AsString();
                                        double danj = 0;
                                        if (danjiazz != "")
                                        {
                                            // 工程单价 is stored as price, '/', divisor and unit. The
                                            // text before '/' is the price. Without a '/' that
                                            // text stays empty and falls back to "0".
                                            int getid = danjiazz.IndexOf("/");
                                            string denominator = "";
                                            if (getid != -1)
                                            {
                                                denominator = danjiazz.Remove(getid);//获取分子部分
                                            }
                                            if (denominator == "")
                                            {
                                                denominator = "0";
                                            }
                                            string numerator = "";
                                            // When the stored text does not contain the unit, the
                                            // parameter is rewritten as price + "/" + unit through
                                            // 修改参数, with the same static-field-then-Execute
                                            // pattern. The price computed on this pass still comes
                                            // from the old text.
                                            if (danjiazz.Contains(yzytdw) == false)
                                            {
                                                修改参数 gaicsm = new 修改参数();
                                                修改参数.elemid = elem.Id.ToString();
                                                修改参数.csmc = "工程单价";
                                                修改参数.csz = denominator + "/" + yzytdw;
                                                gaicsm.Execute(cmdDataForm, ref msgForm, elementsForm);
                                            }
                                            // When the unit is present, the text between '/' and
                                            // the unit is the divisor. For example "350/10m3" with
                                            // unit m3 gives divisor 10, so the price becomes 350 /
                                            // 10 = 35.
                                            if (danjiazz.Contains(yzytdw))
                                            {
                                                numerator = danjiazz.Substring(getid + 1).Replace(yzytdw, "");
                                            }
                                            // A 't' or 'T' anywhere in the stored text, or an
                                            // empty divisor, sets the divisor to 1. For example
                                            // "350/m3" leaves "" after the unit is removed, so the
                                            // price stays 350 / 1 = 350.
                                            if (danjiazz.Contains("t") || danjiazz.Contains("T") || numerator == "")
                                            {
                                                numerator = "1";
                                            }
                                            danj = Math.Round(double.Parse(denominator) / double.Parse(numerator), 2);
                                            cans = cans + "," + danj.ToString();
                                        }
                                        else
                                        {
                                            cans += ",0";
                                        }
                                        // The total is quantity times price, rounded to two
                                        // places. For example 12.5 × 35 gives 437.5, which becomes
                                        // the last field of cans and lands in column 6.
                                        string heji = Math.Round(double.Parse(yzytsl) * danj, 2).ToString();
                                        cans = cans + "," + heji;
                                    }
                                    else
                                    {
                                        // Without a 定额 parameter the code column is left empty
                                        // (the ",," below) and the price is the text before '/'.
                                        // For example "120/m2" gives 120. A missing quantity
                                        // counts as 0 in the total.
                                        有无参数.csmc = "工程单价";
                                        cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        int flagds = 有无参数.gs;
                                        string danjiazz = "";
                                        if (flagds > 0)
                                        {
                                            parameter = elem.LookupParameter("工程单价");
                                            danjiazz = parameter.AsString();
                                            double danj = 0;
                                            if (danjiazz != "")
                                            {
                                                int getid = danjiazz.IndexOf("/");
                                                if (getid != -1)
                                                {
                                                    danjiazz = danjiazz.Remove(getid);//获取分子部分
                                                }
                                                danj = double.Parse(danjiazz);
                                            }
                                            cans = cans + ",," + danjiazz;
                                            double quej = 0;
                                            if (yzytsl != "")
                                            {
                                                quej = double.Parse(yzytsl);
                                            }
                                            string heji = Math.Round(quej * danj, 2).ToString();
                                            cans = cans + "," + heji;
                                        }
                                    }
                                    //显示从模型中读取到的定额下的内容
                                    string[] cansa = cans.Split(',');
                                    int flag1 = int.Parse(cansa[1]);
                                    for (int i = 2; i < cansa.Length; i++)
                                    {
                                        dataGridView2.Rows[flag1].Cells[i - 2].Value = cansa[i];
                                        if (i - 2 == 3)
                                        {
                                            dataGridView2.Rows[flag1].Cells[i - 2].ToolTipText = gcslyz;
                                        }
                                    }
                                    //已有定额编号的元素
                                    dataGridView2.Rows[flag1].Cells[7].Value = fzx[4];
                                }
                            }
                        }
                    }

                    // For each row that has such an id and a code in column 4, the element's 定额 is
                    // read again and its fourth field becomes the code tooltip. A 定额 with fewer
                    // than four fields names the element in a message and returns, which also
                    // skips row trimming, the totals click and doc.Save.
                    for (int jk = 0; jk < dataGridView2.Rows.Count; jk++)
                    {
                        if (Convert.ToString(dataGridView2.Rows[jk].Cells[7].Value).Length > 3)
                        {
                            if (Convert.ToString(dataGridView2.Rows[jk].Cells[4].Value) != "")
                            {
                                string dehao = Convert.ToString(dataGridView2.Rows[jk].Cells[4].Value);
                                string dgdh = Convert.ToString(dataGridView2.Rows[jk].Cells[7].Value);
                                // The column-7 text is parsed as an integer element id. Text that
                                // is not a number throws here.
                                int intdgdh = int.Parse(dgdh);
                                ElementId getid = new ElementId(intdgdh);
                                Element el = doc.GetElement(getid);
                                Parameter parameter = el.LookupParameter("名称");
                                string projectname = parameter.AsString();
                                //定额名称
                                parameter = el.LookupParameter("定额");
                                string dezz = parameter.AsString();
                                string[] dezx = dezz.Split(',');
                                if (dezx.Length < 4)
                                {
                                    MessageBox.Show("“" + projectname + "”的定额需要重新套！");
                                    return;
                                }
                                dataGridView2.Rows[jk].Cells[4].ToolTipText =dezx[3];
                            }
                        }
                    }

                    // The edit handler is attached only after the grid has been filled, and this
                    // line runs on each pass through this branch.
                    dataGridView2.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView2_CellBeginEdit);

                    //改变DataGridView上的内容以后再运行以下代码：
                    //仅显示有内容的行
                    int dgvhscolu = dataGridView2.Rows.Count - 2;
                    for (int i = dgvhscolu; i > 0; i--)
                    {
                        if (Convert.ToString(dataGridView2.Rows[i].Cells[0].Value) == "")
                        {
                            dataGridView2.Rows.RemoveAt(i);
                        }
                    }

                    //读取元素的“数量扣减”参数，记录编辑状态
                    //如果为-1，工程数量显示为红色，并在表中记录编辑状态为"-1"
                    for (int i = 0; i < dataGridView2.Rows.Count; i++)
                    {
                        string ydgcsl1 = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                        if (ydgcsl1.Length > 3)
                        {
                            有无参数.elemid = ydgcsl1;
                            有无参数.csmc = "数量扣减";
                            // 读取参数 follows the same static pattern as 有无参数: set elemid and csmc,
                            // call Execute, then read the value from the static csz.
                            有无参数 cs = new 有无参数();
                            读取参数 du = new 读取参数();
                            cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int flag = 有无参数.gs;
                            string readsf = "";
                            if (flag > 0)
                            {
                                读取参数.elemid = ydgcsl1;
                                读取参数.csmc = "数量扣减";
                                du.Execute(cmdDataForm, ref msgForm, elementsForm);
                                readsf = 读取参数.csz;
                            }
                            if (readsf == "-1")
                            {
                                dataGridView2.Rows[i].Cells[3].Style.ForeColor = Color.Red;
                                dataGridView2.Rows[i].Cells[9].Value = "-1";
                            }
                        }
                    }
                    //从模型读取费率信息以后，先点击工程单价按钮
                    button125.PerformClick();

                    /*工程性质读取
                     * 存储当前的工程性质，如果存储性质与“工程性质为”为不同，重新计算
                     */
                    if (File.Exists(docpath + "\\工程性质.txt"))
                    {
                        if (comboBox38.SelectedIndex != gcxzint)
                        {
                            MessageBox.Show("工程性质由“" + comboBox38.Items[gcxzint].ToString() + "”修改为“" + comboBox38.Text + "”，如果已经点击过“工程单价”按钮，必须再点击“工程单价”按钮重新计算工程单价！如果没计算过工程单价，则不需要重新点击！");
                            comboBox12.SelectedIndex = comboBox38.SelectedIndex;
                            // Only the second line of 人工单价查询结果.txt is used, shown in comboBox11.
                            // The first line is read just to move past it.
                            if (File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt"))
                            {
                                StreamReader StreamReader = new StreamReader(docpath + "\\jcdj\\人工单价查询结果.txt");
                                string rjdjbm = StreamReader.ReadLine();
                                string rjdj = StreamReader.ReadLine();
                                StreamReader.Close();
                                comboBox11.Text = rjdj;
                            }

                            #region 写入计算费率
                            ElementId gcxzfl = GlobalParametersManager.FindByName(doc, "其他直接费率");
                            ElementId gcxzlrl = GlobalParametersManager.FindByName(doc, "利润率");
                            ElementId gcxzsl = GlobalParametersManager.FindByName(doc, "税率");
                            // All three rate globals must exist. If any is missing, button2 is
                            // flagged red and the handler returns, which also skips doc.Save.
                            if (gcxzfl.ToString() == "-1" || gcxzlrl.ToString() == "-1" || gcxzsl.ToString() == "-1")
                            {
                                MessageBox.Show("先点击“费率表”按钮设置费率，然后重新选择工程性质！");
                                button2.BackColor = Color.Red;
                                button2.ForeColor = Color.White;
                                return;
                            }
                            else
                            {
                                GlobalParameter gpfl = doc.GetElement(gcxzfl) as GlobalParameter;
                                StringParameterValue spvfl = gpfl.GetValue() as StringParameterValue;
                                string svfl = spvfl.Value;
                                // Only the last comma field of 其他直接费率 is used, while 利润率 and 税率
                                // are taken whole.
                                string[] jsqyfl = svfl.Split(',');
                                string zzfl = jsqyfl[jsqyfl.Length - 1];

                                GlobalParameter gplrl = doc.GetElement(gcxzlrl) as GlobalParameter;
                                StringParameterValue spvlrl = gplrl.GetValue() as StringParameterValue;
                                string svlrl = spvlrl.Value;

                                GlobalParameter gpsl = doc.GetElement(gcxzsl) as GlobalParameter;
                                StringParameterValue spvsl = gpsl.GetValue() as StringParameterValue;
                                string svsl = spvsl.Value;

                                string[] jjfls = new string[15];
                                if (File.Exists(docpath + "\\间接费率.txt"))
                                {
                                    StreamReader sr = new StreamReader(docpath + "\\间接费率.txt");
                                    for (int a = 1; a < 14; a++)
                                    {
                                        jjfls[a] = sr.ReadLine();
                                    }
                                    sr.Close();
                                }
                                else
                                {
                                    MessageBox.Show("点击“费率表”按钮设置间接费率，然后重新选择工程性质！");
                                    button2.BackColor = Color.Red;
                                    button2.ForeColor = Color.White;
                                    return;
                                }
                                // A row qualifies when column 4 holds at least five characters and
                                // column 7 holds an element id. Rows whose column 4 is shorter
                                // have that cell cleared.
                                for (int va = 0; va < dataGridView2.Rows.Count; va++)
                                {
                                    if (Convert.ToString(dataGridView2.Rows[va].Cells[4].Value).Length >= 5)
                                    {
                                        if (Convert.ToString(dataGridView2.Rows[va].Cells[7].Value).Length > 3)
                                        {
                                            // nameid is a class field, so after the loop it still
                                            // holds the id of the last element processed.
                                            nameid = Convert.ToString(dataGridView2.Rows[va].Cells[7].Value);
                                            读取参数.elemid = nameid;
                                            读取参数.csmc = "定额";
                                            读取参数 readcs = new 读取参数();
                                            readcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                            string readz = 读取参数.csz;
                                            string[] readzs = readz.Split(',');
                                            int jjfl_1ss = 0;
                                            // The first character of the quota number (field 0 of
                                            // 定额) chooses the indirect-rate line. Classes 3 and 4
                                            // also look at the norm name (field 3 of 定额) to pick
                                            // the earth-material or the reinforcement line. Any
                                            // other leading character leaves slot 0.
                                            string zly = readzs[0].Substring(0, 1);
                                            switch (zly)
                                            {
                                                case "1": jjfl_1ss = 1; break;
                                                case "2": jjfl_1ss = 2; break;
                                                case "3":
                                                    jjfl_1ss = 2;
                                                    if (readzs[3].Contains("土料")) jjfl_1ss = 1;//土石
                                                    break;
                                                case "4":
                                                    jjfl_1ss = 5;
                                                    if (readzs[3].Contains("钢筋制安")) jjfl_1ss = 6;//钢筋
                                                    break;
                                                case "5": jjfl_1ss = 4; break;
                                                case "6": jjfl_1ss = 3; break;//砌体
                                                case "7": jjfl_1ss = 7; break;
                                                case "8": jjfl_1ss = 9; break;//其它
                                                case "9": jjfl_1ss = 12; break;//基础处理
                                            }
                                            // comboBox38's text picks the position within the
                                            // chosen line: 枢纽工程 0, 引水工程 1, 河道工程 2. Any other text
                                            // uses 0.
                                            int jjfl_2s = 0;
                                            switch (comboBox38.Text)
                                            {
                                                case "枢纽工程": jjfl_2s = 0; break;
                                                case "引水工程": jjfl_2s = 1; break;
                                                case "河道工程": jjfl_2s = 2; break;
                                            }
                                            string winr_1 = jjfls[jjfl_1ss];
                                            string[] jjfl_2 = winr_1.Split(',');
                                            string a_1 = jjfl_2[jjfl_2s];
                                            // 费率 is written as four comma fields in this order:
                                            // the last field of 其他直接费率, the indirect rate picked
                                            // above, 利润率 and 税率. Each qualifying element gets its
                                            // own value through 修改参数.
                                            string fffl = zzfl + "," + a_1 + "," + svlrl + "," + svsl;
                                            修改参数.elemid = nameid;
                                            修改参数.csmc = "费率";
                                            修改参数.csz = fffl;
                                            修改参数 gaicsm = new 修改参数();
                                            gaicsm.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        }
                                    }
                                    else
                                    {
                                        // Short codes are cleared from column 4 even when no 费率 is
                                        // written for the row.
                                        dataGridView2.Rows[va].Cells[4].Value = "";
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                    // The document is saved only when this branch runs to the end. Every early
                    // return above leaves it unsaved.
                    doc.Save();
                }
                #endregion

                #region 机电--计算区域

                // The 机电 tab follows the building pattern on dataGridView9 with the tag "jd". Here
                // the saved library is optional, and the rows carry 设备单价 and 安装单价 instead of a
                // derived unit price.
                if (tabControl2.SelectedTab.Text == "机电")
                {
                    toolStripMenuItem13.Enabled = false;
                    toolStripMenuItem14.Enabled = false;
                    设备单价ToolStripMenuItem.Enabled = false;
                    安装费率ToolStripMenuItem1.Enabled = false;
                    #region 
                    label123.Visible = false;//始于2024年2月20日
                    dataGridView9.Height = tabControl2.Height - 75;//2023/6/29
                    dataGridView9.Rows.Clear();
                    dataGridView9.Rows.Add(1000);
                    dataGridView9.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                    //加载选择定额库
                    comboBox40.Items.Clear();
                    DirectoryInfo Folder = new DirectoryInfo(depath);
                    DirectoryInfo[] FilesArray = Folder.GetDirectories();
                    foreach (DirectoryInfo folder in FilesArray)
                    {
                        comboBox40.Items.Add(folder.Name);
                    }
                    //存在定额库文件，选择为上次选择的定额库
                    if (File.Exists(docpath + "\\安装定额库.txt") == true)
                    {
                        comboBox40.SelectedIndex = int.Parse(File.ReadAllText(docpath + "\\安装定额库.txt"));
                        comboBox40.Enabled = false;
                        //判断定额库的定义文件，并加载"定额名称"工程名称
                        dekmcpath = depath + comboBox40.Text;
                        DirectoryInfo dekmcfolder = new DirectoryInfo(dekmcpath);
                        DirectoryInfo[] dekmcFilesArray = dekmcfolder.GetDirectories();
                        comboBox43.Items.Clear();
                        foreach (DirectoryInfo folder in dekmcFilesArray)
                        {
                            comboBox43.Items.Add(folder.Name);
                        }
                    }
                    else
                    {
                        comboBox40.Text = "";
                    }
                    dataGridView9.AutoResizeRows();
                    label122.Visible = false;
                    label121.Visible = false;
                    label120.Visible = false;
                    comboBox43.Visible = false;
                    comboBox42.Visible = false;
                    comboBox41.Visible = false;
                    //定额编号加载 
                    ElementId v = GlobalParametersManager.FindByName(doc, "机电");
                    if (v.ToString() == "-1")
                    {
                        MessageBox.Show("请先进行项目划分！");
                        return;
                    }
                    else
                    {
                        GlobalParameter gp = doc.GetElement(v) as GlobalParameter;
                        StringParameterValue spv = gp.GetValue() as StringParameterValue;
                        string sv = spv.Value;
                        string[] jsqy = sv.Split(';');
                        for (int jsqyindex = 0; jsqyindex < jsqy.Length; jsqyindex++)
                        {
                            string jsqx = jsqy[jsqyindex];
                            string[] zbz = jsqx.Split(',');
                            int dgvid = int.Parse(zbz[0]);
                            dataGridView9.Rows[dgvid].Cells[0].Value = zbz[1];
                            dataGridView9.Rows[dgvid].Cells[1].Value = zbz[2];
                            dataGridView9.Rows[dgvid].Cells[9].Value = zbz[3];
                            dataGridView9.Rows[dgvid].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9, FontStyle.Bold);
                        }

                    }
                    //从模型获取定额
                    FilteredElementCollector New1 = new FilteredElementCollector(doc);
                    New1.OfClass(typeof(FamilyInstance));
                    IList<Element> services1 = New1.ToElements();
                    foreach (Element elem in services1)
                    {
                        有无参数.elemid = elem.Id.ToString();
                        有无参数.csmc = "项目划分";
                        有无参数 cs = new 有无参数();
                        cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                        int flag = 有无参数.gs;
                        if (flag > 0)
                        {
                            string gcslyz = "";
                            Parameter parameter = elem.LookupParameter("项目划分");
                            string fzz = parameter.AsString();
                            if (fzz != "")
                            {
                                string[] fzx = fzz.Split(',');
                                string cans = fzx[0] + "," + fzx[1] + "," + fzx[2] + "," + fzx[3];
                                string ycslx = fzx[0];
                                if (ycslx == "jd")
                                {
                                    有无参数.csmc = "数量";
                                    cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    int flags = 有无参数.gs;
                                    // Here an absent 数量 still appends ",", "" so the unit and
                                    // quantity cells stay empty and the later fields keep their
                                    // columns. An empty 单位 defaults to 台.
                                    if (flags != 0)
                                    {
                                        parameter = elem.LookupParameter("数量");
                                        gcslyz = parameter.AsString();
                                        string[] parameterssz = gcslyz.Split('=');
                                        string quejian = parameterssz[0];
                                        parameter = elem.LookupParameter("单位");
                                        string danwei = parameter.AsString();
                                        if (danwei == "")
                                        {
                                            danwei = "台";
                                        }
                                        cans += "," + danwei + "," + quejian;
                                    }
                                    else
                                    {
                                        cans += ",,";
                                    }
                                    // percentAdj is 安装单价 as a percentage of 设备单价, rounded to two
                                    // places. For example 1500 against 20000 gives 7.5.
                                    double percentAdj = 0; //定额名称为百分比时设置的百分比调整
                                    有无参数.csmc = "定额";
                                    cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    int flagd = 有无参数.gs;
                                    string dezz = "";
                                    if (flagd > 0)
                                    {
                                        parameter = elem.LookupParameter("定额");
                                        dezz = parameter.AsString();
                                        if (dezz.Trim() != "")
                                        {
                                            string[] dezx = dezz.Split(',');
                                            cans = cans + "," + dezx[0];
                                        }
                                        else
                                        {
                                            cans += ",";
                                        }

                                        // Column 5 receives 设备单价 and column 6 receives 安装单价, both
                                        // as the stored text. The numbers parsed from them are
                                        // used only for percentAdj.
                                        parameter = elem.LookupParameter("设备单价");
                                        string shebei = parameter.AsString();
                                        double shebeif = 0;
                                        if (shebei != "")
                                        {
                                            shebeif = double.Parse(shebei);
                                            cans = cans + "," + shebei;
                                        }
                                        else
                                        {
                                            cans += ",";
                                        }

                                        parameter = elem.LookupParameter("安装单价");
                                        string anzhuang = parameter.AsString();
                                        double anzhuangf = 0;
                                        if (anzhuang != "")
                                        {
                                            anzhuangf = double.Parse(anzhuang);
                                            percentAdj = Math.Round(anzhuangf / shebeif * 100, 2);
                                            cans = cans + "," + anzhuang;
                                        }
                                        else
                                        {
                                            cans += ",";
                                        }
                                    }

                                    //显示从模型中读取到的定额下的内容
                                    string[] cansa = cans.Split(',');
                                    // Field i lands in column i - 2: unit 2, quantity 3, code 4,
                                    // 设备单价 5, 安装单价 6. Without a 定额 parameter only columns 0 to 3
                                    // are filled.
                                    int flag1 = int.Parse(cansa[1]);
                                    for (int i = 2; i < cansa.Length; i++)
                                    {
                                        dataGridView9.Rows[flag1].Cells[i - 2].Value = cansa[i];
                                        if (i - 2 == 3)
                                        {
                                            dataGridView9.Rows[flag1].Cells[i - 2].ToolTipText = gcslyz;
                                        }
                                    }
                                    // A 定额 text ending in the three characters （%） gives the 安装单价
                                    // cell a tooltip such as 设备单价的7.5%, built from percentAdj.
                                    if (dezz != "")
                                    {
                                        if (dezz.Substring(dezz.Length - 3) == "（%）")
                                        {
                                            dataGridView9.Rows[flag1].Cells[6].ToolTipText = "设备单价的" + percentAdj.ToString() + "%";
                                        }
                                    }
                                    //已有定额编号的元素
                                    dataGridView9.Rows[flag1].Cells[9].Value = fzx[4];
                                }
                            }
                        }
                    }

                    // For each row with a code, the library is searched two folder levels down,
                    // and in each folder the first file whose name contains the code sets the
                    // tooltip, without ".txt". break leaves only the file loop, so a match in a
                    // later folder replaces an earlier one. Matching is by substring, not
                    // equality.
                    for (int jk = 0; jk < dataGridView9.Rows.Count; jk++)
                    {
                        if (Convert.ToString(dataGridView9.Rows[jk].Cells[4].Value) != "")
                        {
                            string dehao = Convert.ToString(dataGridView9.Rows[jk].Cells[4].Value);
                            // With no saved library the search is skipped and the code cells get
                            // no tooltip.
                            if (comboBox40.Text != "")
                            {
                                DirectoryInfo path = new DirectoryInfo(depath + comboBox40.Text + "\\");
                                DirectoryInfo[] folders = path.GetDirectories();
                                foreach (DirectoryInfo folder in folders)
                                {
                                    string folderPath = depath + comboBox40.Text + "\\" + folder.Name + "\\";
                                    DirectoryInfo subFolder = new DirectoryInfo(folderPath);
                                    DirectoryInfo[] folderss = subFolder.GetDirectories();
                                    foreach (DirectoryInfo fld in folderss)
                                    {
                                        string foldPath = folderPath + fld.Name;
                                        DirectoryInfo Fold = new DirectoryInfo(foldPath);
                                        FileInfo[] files = Fold.GetFiles();
                                        foreach (FileInfo fi in files)
                                        {
                                            if (fi.Name.Contains(dehao))
                                            {
                                                dataGridView9.Rows[jk].Cells[4].ToolTipText = fi.Name.Replace(".txt", "");
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // As on the 建筑 tab, the edit handler is attached after loading, on each pass
                    // through this branch.
                    dataGridView9.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView9_CellBeginEdit);

                    //改变DataGridView上的内容以后再运行以下代码：
                    //仅显示有内容的行
                    int dgvhscolu = dataGridView9.Rows.Count - 2;
                    for (int i = dgvhscolu; i > 0; i--)
                    {
                        if (Convert.ToString(dataGridView9.Rows[i].Cells[0].Value) == "")
                        {
                            dataGridView9.Rows.RemoveAt(i);
                        }
                    }
                    //设置右对齐
                    dataGridView9.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView9.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView9.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView9.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    button112.PerformClick();
                    #endregion
                }

                #endregion

                #region 金结--计算区域
                // The 金结 tab repeats the 机电 flow on dataGridView11 with the tag "jj" and
                // comboBox46 and comboBox45. It reads the same 安装定额库.txt, so both tabs show the
                // same installation library.
                if (tabControl2.SelectedTab.Text == "金结")
                {
                    toolStripMenuItem13.Enabled = false;
                    toolStripMenuItem14.Enabled = false;
                    设备单价ToolStripMenuItem.Enabled = false;
                    安装费率ToolStripMenuItem1.Enabled = false;
                    #region 金结--计算区域
                    label123.Visible = false;//始于2024年2月20日
                    dataGridView11.Height = tabControl2.Height - 75;//2023/6/29
                    dataGridView11.Rows.Clear();
                    dataGridView11.Rows.Add(1000);
                    dataGridView11.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    //加载选择定额库
                    comboBox46.Items.Clear();
                    DirectoryInfo Folder = new DirectoryInfo(depath);
                    DirectoryInfo[] FilesArray = Folder.GetDirectories();
                    foreach (DirectoryInfo folder in FilesArray)
                    {
                        comboBox46.Items.Add(folder.Name);
                    }

                    //存在定额库文件，选择为上次选择的定额库
                    if (File.Exists(docpath + "\\安装定额库.txt") == true)
                    {
                        comboBox46.SelectedIndex = int.Parse(File.ReadAllText(docpath + "\\安装定额库.txt"));
                        comboBox46.Enabled = false;
                        //判断定额库的定义文件，并加载"定额名称"工程名称
                        dekmcpath = depath + comboBox46.Text;
                        DirectoryInfo dekmcfolder = new DirectoryInfo(dekmcpath);
                        DirectoryInfo[] dekmcFilesArray = dekmcfolder.GetDirectories();
                        comboBox45.Items.Clear();
                        foreach (DirectoryInfo folder in dekmcFilesArray)
                        {
                            comboBox45.Items.Add(folder.Name);
                        }
                    }
                    else
                    {
                        comboBox46.Text = "";
                    }
                    dataGridView11.AutoResizeRows();
                    label128.Visible = false;
                    label127.Visible = false;
                    label126.Visible = false;
                    comboBox45.Visible = false;
                    comboBox44.Visible = false;
                    comboBox39.Visible = false;
                    //定额编号加载 
                    ElementId v = GlobalParametersManager.FindByName(doc, "金结");
                    if (v.ToString() == "-1")
                    {
                        MessageBox.Show("请先进行项目划分！");
                        return;
                    }
                    else
                    {
                        GlobalParameter gp = doc.GetElement(v) as GlobalParameter;
                        StringParameterValue spv = gp.GetValue() as StringParameterValue;
                        string sv = spv.Value;
                        string[] jsqy = sv.Split(';');
                        for (int jsqyindex = 0; jsqyindex < jsqy.Length; jsqyindex++)
                        {
                            string jsqx = jsqy[jsqyindex];
                            string[] zbz = jsqx.Split(',');
                            int dgvid = int.Parse(zbz[0]);
                            dataGridView11.Rows[dgvid].Cells[0].Value = zbz[1];
                            dataGridView11.Rows[dgvid].Cells[1].Value = zbz[2];
                            // As for 机电, the third breakdown field goes to column 9, and every
                            // breakdown row is bold.
                            dataGridView11.Rows[dgvid].Cells[9].Value = zbz[3];
                            dataGridView11.Rows[dgvid].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9, FontStyle.Bold);
                        }

                    }
                    //从模型获取定额
                    FilteredElementCollector New1 = new FilteredElementCollector(doc);
                    New1.OfClass(typeof(FamilyInstance));
                    IList<Element> services1 = New1.ToElements();
                    foreach (Element elem in services1)
                    {
                        有无参数.elemid = elem.Id.ToString();
                        有无参数.csmc = "项目划分";
                        有无参数 cs = new 有无参数();
                        cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                        int flag = 有无参数.gs;
                        if (flag > 0)
                        {
                            string gcslyz = "";
                            Parameter parameter = elem.LookupParameter("项目划分");
                            string fzz = parameter.AsString();
                            if (fzz != "")
                            {
                                string[] fzx = fzz.Split(',');
                                string cans = fzx[0] + "," + fzx[1] + "," + fzx[2] + "," + fzx[3];
                                string ycslx = fzx[0];
                                // Only elements tagged "jj" in field 0 of 项目划分 fill rows on this
                                // tab. The "jd" elements of the 机电 tab are skipped.
                                if (ycslx == "jj")
                                {
                                    有无参数.csmc = "数量";
                                    cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    int flags = 有无参数.gs;
                                    if (flags != 0)
                                    {
                                        parameter = elem.LookupParameter("数量");
                                        gcslyz = parameter.AsString();
                                        string[] parameterssz = gcslyz.Split('=');
                                        string quejian = parameterssz[0];
                                        parameter = elem.LookupParameter("单位");
                                        string danwei = parameter.AsString();
                                        if (danwei == "")
                                        {
                                            danwei = "台";
                                        }
                                        cans += "," + danwei + "," + quejian;
                                    }
                                    else
                                    {
                                        cans += ",,";
                                    }
                                    double percentAdj = 0; //定额名称为百分比时设置的百分比调整
                                    有无参数.csmc = "定额";
                                    cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    int flagd = 有无参数.gs;
                                    string dezz = "";
                                    if (flagd > 0)
                                    {
                                        parameter = elem.LookupParameter("定额");
                                        dezz = parameter.AsString();
                                        if (dezz.Trim() != "")
                                        {
                                            string[] dezx = dezz.Split(',');
                                            cans = cans + "," + dezx[0];
                                        }
                                        else
                                        {
                                            cans += ",";
                                        }

                                        parameter = elem.LookupParameter("设备单价");
                                        string shebei = parameter.AsString();
                                        double shebeif = 0;
                                        if (shebei != "")
                                        {
                                            shebeif = double.Parse(shebei);
                                            cans = cans + "," + shebei;
                                        }
                                        else
                                        {
                                            cans += ",";
                                        }

                                        parameter = elem.LookupParameter("安装单价");
                                        string anzhuang = parameter.AsString();
                                        double anzhuangf = 0;
                                        if (anzhuang != "")
                                        {
                                            anzhuangf = double.Parse(anzhuang);
                                            // Same percentage as on the 机电 tab: 安装单价 divided by
                                            // 设备单价, times 100, rounded to two places.
                                            percentAdj = Math.Round(anzhuangf / shebeif * 100, 2);
                                            cans = cans + "," + anzhuang;
                                        }
                                        else
                                        {
                                            cans += ",";
                                        }
                                    }
                                    //显示从模型中读取到的定额下的内容
                                    string[] cansa = cans.Split(',');
                                    int flag1 = int.Parse(cansa[1]);
                                    for (int i = 2; i < cansa.Length; i++)
                                    {
                                        dataGridView11.Rows[flag1].Cells[i - 2].Value = cansa[i];
                                        if (i - 2 == 3)
                                        {
                                            dataGridView11.Rows[flag1].Cells[i - 2].ToolTipText = gcslyz;
                                        }
                                    }
                                    if (dezz != "")
                                    {
                                        if (dezz.Substring(dezz.Length - 3) == "（%）")
                                        {
                                            dataGridView11.Rows[flag1].Cells[6].ToolTipText = "设备单价的" + percentAdj.ToString() + "%";
                                        }
                                    }
                                    //已有定额编号的元素
                                    dataGridView11.Rows[flag1].Cells[9].Value = fzx[4];
                                }
                            }
                        }
                    }

                    // The tooltip search walks the library chosen in comboBox46 two folder levels
                    // down, with the same substring matching and the same last-match-wins
                    // behaviour as the 机电 tab.
                    for (int jk = 0; jk < dataGridView11.Rows.Count; jk++)
                    {
                        if (Convert.ToString(dataGridView11.Rows[jk].Cells[4].Value) != "")
                        {
                            string dehao = Convert.ToString(dataGridView11.Rows[jk].Cells[4].Value);
                            if (comboBox46.Text != "")
                            {
                                DirectoryInfo path = new DirectoryInfo(depath + comboBox46.Text + "\\");
                                DirectoryInfo[] folders = path.GetDirectories();
                                foreach (DirectoryInfo folder in folders)
                                {
                                    string folderPath = depath + comboBox46.Text + "\\" + folder.Name + "\\";
                                    DirectoryInfo subFolder = new DirectoryInfo(folderPath);
                                    DirectoryInfo[] folderss = subFolder.GetDirectories();
                                    foreach (DirectoryInfo fld in folderss)
                                    {
                                        string foldPath = folderPath + fld.Name;
                                        DirectoryInfo Fold = new DirectoryInfo(foldPath);
                                        FileInfo[] files = Fold.GetFiles();
                                        foreach (FileInfo fi in files)
                                        {
                                            if (fi.Name.Contains(dehao))
                                            {
                                                dataGridView11.Rows[jk].Cells[4].ToolTipText = fi.Name.Replace(".txt", "");
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    dataGridView11.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView11_CellBeginEdit);

                    //改变DataGridView上的内容以后再运行以下代码：
                    //仅显示有内容的行
                    int dgvhscolu = dataGridView11.Rows.Count - 2;
                    for (int i = dgvhscolu; i > 0; i--)
                    {
                        if (Convert.ToString(dataGridView11.Rows[i].Cells[0].Value) == "")
                        {
                            dataGridView11.Rows.RemoveAt(i);
                        }
                    }
                    //设置右对齐
                    dataGridView11.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView11.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView11.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridView11.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // button113's click is raised last, after trimming and alignment.
                    button113.PerformClick();
                    #endregion
                }
                #endregion

                #region 临时--计算区域
                // The 临时 tab reuses the 建筑 quota library. comboBox10 is filled and selected by the
                // 建筑 branch, so without a selection there the handler stops with a message.
                if (tabControl2.SelectedTab.Text == "临时")
                {
                    if (comboBox10.SelectedIndex == -1)
                    {
                        MessageBox.Show("请先到“建筑”选项卡中选择定额库！");
                        return;
                    }
                    label123.Visible = false;//始于2024年2月20日
                    lsbchg = "0";
                    dataGridView12.Height = tabControl2.Height - 75;//2023/6/29
                    dataGridView12.Rows.Clear();
                    dataGridView12.Rows.Add(1000);
                    dataGridView12.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dataGridView12.AutoResizeRows();
                    粘贴定额编号ToolStripMenuItem.Enabled = false;
                    工程数量修改ToolStripMenuItem.Enabled = false;
                    合计数量扣除ToolStripMenuItem.Enabled = false;
                    // These two menu items, hidden by the 建筑 branch, are shown while this tab is
                    // being loaded.
                    施工文化福利ToolStripMenuItem.Visible = true;
                    其他施工临时ToolStripMenuItem.Visible = true;

                    dekmcpath = depath + comboBox10.Text;
                    DirectoryInfo dekmcfolder = new DirectoryInfo(dekmcpath);
                    // Unlike the other branches, the library's subfolders are sorted by name,
                    // ignoring case, before they fill comboBox53.
                    DirectoryInfo[] dekmcFilesArray = dekmcfolder.GetDirectories().OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase).ToArray();
                    comboBox53.Items.Clear();
                    foreach (DirectoryInfo folder in dekmcFilesArray)
                    {
                        comboBox53.Items.Add(folder.Name);
                    }

                    label134.Visible = false;
                    label133.Visible = false;
                    label132.Visible = false;
                    comboBox53.Visible = false;
                    comboBox52.Visible = false;
                    comboBox51.Visible = false;

                    comboBox50.Visible = false;
                    comboBox49.Visible = false;
                    comboBox48.Visible = false;
                    //定额编号加载 
                    ElementId v = GlobalParametersManager.FindByName(doc, "临时");
                    if (v.ToString() == "-1")
                    {
                        MessageBox.Show("请先进行项目划分！");
                        return;
                    }
                    else
                    {
                        GlobalParameter gp = doc.GetElement(v) as GlobalParameter;
                        StringParameterValue spv = gp.GetValue() as StringParameterValue;
                        string sv = spv.Value;
                        string[] jsqy = sv.Split(';');
                        for (int jsqyindex = 0; jsqyindex < jsqy.Length; jsqyindex++)
                        {
                            string jsqx = jsqy[jsqyindex];
                            string[] zbz = jsqx.Split(',');
                            int dgvid = int.Parse(zbz[0]);
                            dataGridView12.Rows[dgvid].Cells[0].Value = zbz[1];
                            dataGridView12.Rows[dgvid].Cells[1].Value = zbz[2];
                            dataGridView12.Rows[dgvid].Cells[7].Value = zbz[3];
                            if (zbz[3].Contains("H") == false)
                            {
                                dataGridView12.Rows[dgvid].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9, FontStyle.Bold);
                            }
                            else
                            {
                                dataGridView12.Rows[dgvid].DefaultCellStyle.BackColor = Color.LightGray;
                                dataGridView12.Rows[dgvid].Cells[0].Style.BackColor = Color.White;
                            }
                        }

                    }
                    //从模型获取定额
                    FilteredElementCollector New1 = new FilteredElementCollector(doc);
                    New1.OfClass(typeof(FamilyInstance));
                    IList<Element> services1 = New1.ToElements();
                    foreach (Element elem in services1)
                    {
                        有无参数.elemid = elem.Id.ToString();
                        有无参数.csmc = "项目划分";
                        有无参数 cs = new 有无参数();
                        cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                        int flag = 有无参数.gs;
                        if (flag > 0)
                        {
                            string yzytsl = "";
                            string yzytdw = "";
                            string gcslyz = "";
                            Parameter parameter = elem.LookupParameter("项目划分");
                            string fzz = parameter.AsString();
                            if (fzz != "")
                            {
                                string[] fzx = fzz.Split(',');
                                string cans = fzx[0] + "," + fzx[1] + "," + fzx[2] + "," + fzx[3];
                                string ycslx = fzx[0];
                                // Only elements tagged "ls" in field 0 of 项目划分 fill rows on this
                                // tab.
                                if (ycslx == "ls")
                                {
                                    string dezz1 = "";
                                    有无参数.csmc = "数量";
                                    cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    int flags = 有无参数.gs;
                                    if (flags != 0)
                                    {
                                        parameter = elem.LookupParameter("数量");
                                        gcslyz = parameter.AsString();
                                        string[] parameterssz = gcslyz.Split('=');
                                        string quejian = parameterssz[0];
                                        parameter = elem.LookupParameter("单位");
                                        string danwei = parameter.AsString();
                                        if (danwei == "")
                                        {
                                            danwei = "m3";
                                        }
                                        yzytdw = danwei;
                                        yzytsl = quejian;
                                        cans += "," + danwei + "," + quejian;
                                    }
                                    else
                                    {
                                        // The breakdown save gives temporary elements no 数量, so
                                        // the unit and quantity columns are kept empty, as on the
                                        // equipment tabs.
                                        cans += ",,";
                                    }

                                    有无参数.csmc = "定额";
                                    cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    int flagd = 有无参数.gs;
                                    if (flagd > 0)
                                    {
                                        parameter = elem.LookupParameter("定额");
                                        string dezz = parameter.AsString();
                                        if (dezz.Trim() != "")
                                        {
                                            string[] dezx = dezz.Split(',');
                                            cans = cans + "," + dezx[0];
                                            // The fourth field of 定额 is the norm name. It becomes
                                            // the tooltip of the code column once the row is
                                            // filled. A shorter 定额 leaves no tooltip.
                                            if (dezx.Length > 3)
                                            {
                                                dezz1 = dezx[3];
                                            }
                                        }
                                        else
                                        {
                                            cans += ",";
                                        }


                                        parameter = elem.LookupParameter("工程单价");
                                        string danjiazz = parameter.AsString();
                                        double danj = 0;
                                        if (danjiazz != "")
                                        {
                                            // Price parsing matches the 建筑 branch. For example
                                            // "350/10m3" with unit m3 gives 35, and a missing unit
                                            // in the stored text triggers the same rewrite through
                                            // 修改参数.
                                            int getid = danjiazz.IndexOf("/");
                                            string denominator = "";
                                            if (getid != -1)
                                            {
                                                denominator = danjiazz.Remove(getid);//获取分子部分
                                            }
                                            if (denominator == "")
                                            {
                                                denominator = "0";
                                            }
                                            string numerator = "";
                                            if (danjiazz.Contains(yzytdw) == false)
                                            {
                                                修改参数 gaicsm = new 修改参数();
                                                修改参数.elemid = elem.Id.ToString();
                                                修改参数.csmc = "工程单价";
                                                修改参数.csz = denominator + "/" + yzytdw;
                                                gaicsm.Execute(cmdDataForm, ref msgForm, elementsForm);
                                            }
                                            // Without 数量 there is no unit to strip.
                                            if (yzytdw != "" && danjiazz.Contains(yzytdw))
                                            {
                                                numerator = danjiazz.Substring(getid + 1).Replace(yzytdw, "");
                                            }
                                            if (danjiazz.Contains("t") || danjiazz.Contains("T") || numerator == "")
                                            {
                                                numerator = "1";
                                            }
                                            danj = Math.Round(double.Parse(denominator) / double.Parse(numerator), 2);
                                            cans = cans + "," + danj.ToString();
                                        }
                                        else
                                        {
                                            cans += ",0";
                                        }
                                        // A temporary element gets 数量 only when the user enters
                                        // it, so a missing quantity counts as 0 here.
                                        double quej = 0;
                                        if (yzytsl != "")
                                        {
                                            quej = double.Parse(yzytsl);
                                        }
                                        string heji = Math.Round(quej * danj, 2).ToString();
                                        cans = cans + "," + heji;
                                    }
                                    else
                                    {
                                        有无参数.csmc = "工程单价";
                                        cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        int flagds = 有无参数.gs;
                                        string danjiazz = "";
                                        if (flagds > 0)
                                        {
                                            parameter = elem.LookupParameter("工程单价");
                                            danjiazz = parameter.AsString();
                                            // Without a 定额 parameter the code column stays empty
                                            // and the price is the part before '/', as on the
                                            // building tab.
                                            int getid = danjiazz.IndexOf("/");
                                            if (getid != -1)
                                            {
                                                danjiazz = danjiazz.Remove(getid);//获取分子部分
                                            }
                                            cans = cans + ",," + danjiazz;

                                            double danj = 0;
                                            if (danjiazz != "")
                                            {
                                                danj = double.Parse(danjiazz);
                                            }
                                            double quej = 0;
                                            if (yzytsl != "")
                                            {
                                                quej = double.Parse(yzytsl);
                                            }
                                            string heji = Math.Round(quej * danj, 2).ToString();
                                            cans = cans + "," + heji;
                                        }
                                    }

                                    //显示从模型中读取到的定额下的内容
                                    string[] cansa = cans.Split(',');
                                    // Fields land in column i - 2 as on the 建筑 tab. The code
                                    // tooltip dezz1 is set here directly instead of by a later
                                    // pass over the grid.
                                    int flag1 = int.Parse(cansa[1]);
                                    for (int i = 2; i < cansa.Length; i++)
                                    {
                                        dataGridView12.Rows[flag1].Cells[i - 2].Value = cansa[i];
                                        if (i - 2 == 3)
                                        {
                                            dataGridView12.Rows[flag1].Cells[i - 2].ToolTipText = gcslyz;
                                        }
                                    }
                                    //已有定额编号的元素
                                    dataGridView12.Rows[flag1].Cells[7].Value = fzx[4];
                                    // When 定额 was absent or had fewer than four fields, dezz1 is
                                    // "" and the tooltip is cleared.
                                    dataGridView12.Rows[flag1].Cells[4].ToolTipText = dezz1;
                                }
                            }
                        }
                    }

                    dataGridView12.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dataGridView12_CellBeginEdit);

                    //改变DataGridView上的内容以后再运行以下代码：
                    //仅显示有内容的行
                    int dgvhscolu = dataGridView12.Rows.Count - 2;
                    // Same trimming as the other part tabs: the last row and row 0 are never
                    // removed.
                    for (int i = dgvhscolu; i > 0; i--)
                    {
                        if (Convert.ToString(dataGridView12.Rows[i].Cells[0].Value) == "")
                        {
                            dataGridView12.Rows.RemoveAt(i);
                        }
                    }
                    #region 临时-获取费率
                    ElementId gcxzfl = GlobalParametersManager.FindByName(doc, "其他直接费率");
                    ElementId gcxzlrl = GlobalParametersManager.FindByName(doc, "利润率");
                    ElementId gcxzsl = GlobalParametersManager.FindByName(doc, "税率");
                    #endregion
                    //从模型读取费率信息以后，先点击工程单价按钮
                    button126.PerformClick();

                }

                #endregion

                #region 独立费--计算区域

                // The 独立费 tab lets the user add rows. The grid's final row is therefore the
                // new-row placeholder, which the trimming loops start below.
                if (tabControl2.SelectedTab.Text == "独立费")
                {
                    toolStripMenuItem16.Enabled = false;
                    toolStripMenuItem17.Enabled = false;
                    toolStripMenuItem18.Enabled = false;
                    #region
                    label123.Visible = false;//始于2024年2月20日
                    dataGridView13.Height = tabControl2.Height - 75;//2023/6/29
                    dataGridView13.AllowUserToAddRows = true;

                    //如果没有选择过独立费，那么预设列表
                    ElementId v = GlobalParametersManager.FindByName(doc, "独立");
                    // With no 独立 global the grid gets a default list in rows 0 to 15, all bold,
                    // and the handler returns without raising button133.
                    if (v.ToString() == "-1")
                    {
                        dataGridView13.Rows.Clear();
                        dataGridView13.Rows.Add(200);
                        dataGridView13.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        dataGridView13.Rows[0].Cells[0].Value = "伍";
                        dataGridView13.Rows[0].Cells[1].Value = "独立费用";
                        dataGridView13.Rows[1].Cells[0].Value = "1";
                        dataGridView13.Rows[1].Cells[1].Value = "建设管理费";
                        dataGridView13.Rows[2].Cells[0].Value = "2";
                        dataGridView13.Rows[2].Cells[1].Value = "工程建设监理费";
                        dataGridView13.Rows[3].Cells[0].Value = "3";
                        dataGridView13.Rows[3].Cells[1].Value = "联合试运转费";
                        dataGridView13.Rows[4].Cells[0].Value = "4";
                        dataGridView13.Rows[4].Cells[1].Value = "生产准备费";
                        dataGridView13.Rows[5].Cells[0].Value = "4.1";
                        dataGridView13.Rows[5].Cells[1].Value = "生产及管理单位提前进场费";
                        dataGridView13.Rows[6].Cells[0].Value = "4.2";
                        dataGridView13.Rows[6].Cells[1].Value = "生产职工培训费";
                        dataGridView13.Rows[7].Cells[0].Value = "4.3";
                        dataGridView13.Rows[7].Cells[1].Value = "管理用具购置费";
                        dataGridView13.Rows[8].Cells[0].Value = "4.4";
                        dataGridView13.Rows[8].Cells[1].Value = "备品备件购置费";
                        dataGridView13.Rows[9].Cells[0].Value = "4.5";
                        dataGridView13.Rows[9].Cells[1].Value = "工器具及生产家具购置费";
                        dataGridView13.Rows[10].Cells[0].Value = "5";
                        dataGridView13.Rows[10].Cells[1].Value = "可研勘测设计费";
                        dataGridView13.Rows[11].Cells[0].Value = "5.1";
                        dataGridView13.Rows[11].Cells[1].Value = "工程科学研究试验费";
                        dataGridView13.Rows[12].Cells[0].Value = "5.2";
                        dataGridView13.Rows[12].Cells[1].Value = "工程勘测设计费";
                        dataGridView13.Rows[13].Cells[0].Value = "6";
                        dataGridView13.Rows[13].Cells[1].Value = "其他";
                        dataGridView13.Rows[14].Cells[0].Value = "6.1";
                        dataGridView13.Rows[14].Cells[1].Value = "工程保险费";
                        dataGridView13.Rows[15].Cells[0].Value = "6.2";
                        dataGridView13.Rows[15].Cells[1].Value = "其他税费";
                        //仅显示有内容的行
                        int dgvhscolu = dataGridView13.Rows.Count - 2;
                        // Every default row from 0 to 15 has column 0 filled, so this loop removes
                        // only the surplus blank rows beyond them.
                        for (int i = dgvhscolu; i > 0; i--)
                        {
                            if (Convert.ToString(dataGridView13.Rows[i].Cells[0].Value) == "")
                            {
                                dataGridView13.Rows.RemoveAt(i);
                            }
                        }
                        for(int i=0;i<=15;i++)
                        { 
                            dataGridView13.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9, FontStyle.Bold);
                        }
                        return;
                    }
                    else
                    {
                        // A saved 独立 global replaces the defaults. Row 0 is the fixed 伍 heading,
                        // and an entry that names row 0 overwrites it.
                        dataGridView13.Rows.Clear();
                        dataGridView13.Rows.Add(200);
                        dataGridView13.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                        dataGridView13.Rows[0].Cells[0].Value = "伍";
                        dataGridView13.Rows[0].Cells[1].Value = "独立费用";
                        dataGridView13.Rows[0].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9, FontStyle.Bold);
                        //定额编号加载                    
                        GlobalParameter gp = doc.GetElement(v) as GlobalParameter;
                        StringParameterValue spv = gp.GetValue() as StringParameterValue;
                        string sv = spv.Value;
                        // Each ';' entry has seven comma fields. Field 0 is the row, fields 1 to 5
                        // fill columns 0 to 4, and field 6 goes both to column 6 and to column 4's
                        // tooltip.
                        string[] jsqy = sv.Split(';');
                        for (int jsqyindex = 0; jsqyindex < jsqy.Length; jsqyindex++)
                        {
                            string jsqx = jsqy[jsqyindex];
                            string[] zbz = jsqx.Split(',');
                            int dgvid = int.Parse(zbz[0]);
                            dataGridView13.Rows[dgvid].Cells[0].Value = zbz[1];
                            dataGridView13.Rows[dgvid].Cells[1].Value = zbz[2];
                            dataGridView13.Rows[dgvid].Cells[2].Value = zbz[3];
                            dataGridView13.Rows[dgvid].Cells[3].Value = zbz[4];
                            dataGridView13.Rows[dgvid].Cells[4].Value = zbz[5];
                            dataGridView13.Rows[dgvid].Cells[4].ToolTipText = zbz[6];
                            dataGridView13.Rows[dgvid].Cells[6].Value = zbz[6];
                            dataGridView13.Rows[dgvid].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9, FontStyle.Bold);
                        }
                        //改变DataGridView上的内容以后再运行以下代码：
                        //仅显示有内容的行
                        int dgvhscolu = dataGridView13.Rows.Count - 2;
                        for (int i = dgvhscolu; i > 0; i--)
                        {
                            if (Convert.ToString(dataGridView13.Rows[i].Cells[0].Value) == "")
                            {
                                dataGridView13.Rows.RemoveAt(i);
                            }
                        }
                    }
                    // button133's click is raised only on this path, after the saved rows have
                    // been loaded and trimmed.
                    button133.PerformClick();
                    #endregion
                }


                #endregion

                #region 工程概算--计算区域
                // Selecting indexes 0 to 4 in turn makes tabControl2 raise SelectedIndexChanged
                // for each, so this handler runs the five part branches and their totals clicks
                // before row 0 of each grid is read below. This relies on the first five tabs
                // being those part tabs. The branch continues after the nested calls even though
                // SelectedTab has moved.
                if (tabControl2.SelectedTab.Text == "工程部分概算表")
                {
                    tabControl2.SelectedIndex = 0;
                    tabControl2.SelectedIndex = 1;
                    tabControl2.SelectedIndex = 2;
                    tabControl2.SelectedIndex = 3;
                    tabControl2.SelectedIndex = 4;
                    label123.Visible = false;//始于2024年2月20日
                    dataGridView14.Height = tabControl2.Height - 75;//2023/6/29
                    dataGridView14.AllowUserToAddRows = true;

                    dataGridView14.Rows.Clear();
                    dataGridView14.Rows.Add(200);
                    dataGridView14.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    // The layout has rows 0 to 7: the five parts, their sum, the base contingency
                    // row and the static-investment row. Row 6 carries the rate label in columns 2
                    // and 3 and the rate itself in column 4.
                    dataGridView14.Rows[0].Cells[0].Value = "壹";
                    dataGridView14.Rows[0].Cells[1].Value = "建筑工程";
                    dataGridView14.Rows[1].Cells[0].Value = "贰";
                    dataGridView14.Rows[1].Cells[1].Value = "机电设备及安装工程";
                    dataGridView14.Rows[2].Cells[0].Value = "叁";
                    dataGridView14.Rows[2].Cells[1].Value = "金属结构设备及安装工程";
                    dataGridView14.Rows[3].Cells[0].Value = "肆";
                    dataGridView14.Rows[3].Cells[1].Value = "施工临时工程";
                    dataGridView14.Rows[4].Cells[0].Value = "伍";
                    dataGridView14.Rows[4].Cells[1].Value = "独立费用";
                    dataGridView14.Rows[5].Cells[0].Value = "";
                    dataGridView14.Rows[5].Cells[1].Value = "一至五部分投资合计";
                    dataGridView14.Rows[6].Cells[0].Value = "";
                    dataGridView14.Rows[6].Cells[1].Value = "基本预备费";
                    dataGridView14.Rows[6].Cells[2].Value = "一至五部分";
                    dataGridView14.Rows[6].Cells[3].Value = "投资合计的%";
                    dataGridView14.Rows[6].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dataGridView14.Rows[6].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dataGridView14.Rows[7].Cells[0].Value = "";
                    dataGridView14.Rows[7].Cells[1].Value = "静态投资";
                    //读取五部分投资
                    string js1 = Convert.ToString(dataGridView2.Rows[0].Cells[6].Value);
                    string js2 = Convert.ToString(dataGridView9.Rows[0].Cells[8].Value);
                    string js3 = Convert.ToString(dataGridView11.Rows[0].Cells[8].Value);
                    string js5 = Convert.ToString(dataGridView12.Rows[0].Cells[6].Value);
                    string js2a = Convert.ToString(dataGridView9.Rows[0].Cells[7].Value);
                    string js3a = Convert.ToString(dataGridView11.Rows[0].Cells[7].Value);
                    string js5a = Convert.ToString(dataGridView13.Rows[0].Cells[5].Value);
                    // Each amount is divided by 10000 and rounded to two places; for example
                    // 1234567 becomes 123.46. Parts 壹 to 肆 get their first amount in column 2, 机电
                    // and 金结 their second in column 3, and 独立费 its amount in column 4.
                    dataGridView14.Rows[0].Cells[2].Value = Math.Round(double.Parse(js1) / 10000, 2);
                    dataGridView14.Rows[1].Cells[2].Value = Math.Round(double.Parse(js2) / 10000, 2);
                    dataGridView14.Rows[2].Cells[2].Value = Math.Round(double.Parse(js3) / 10000, 2);
                    dataGridView14.Rows[3].Cells[2].Value = Math.Round(double.Parse(js5) / 10000, 2);
                    dataGridView14.Rows[1].Cells[3].Value = Math.Round(double.Parse(js2a) / 10000, 2);
                    dataGridView14.Rows[2].Cells[3].Value = Math.Round(double.Parse(js3a) / 10000, 2);
                    dataGridView14.Rows[4].Cells[4].Value = Math.Round(double.Parse(js5a) / 10000, 2);
                    //仅显示有内容的行
                    int dgvhscolu = dataGridView14.Rows.Count - 2;
                    // Here rows are trimmed on column 1, because the summary rows have an empty
                    // column 0.
                    for (int i = dgvhscolu; i > 0; i--)
                    {
                        if (Convert.ToString(dataGridView14.Rows[i].Cells[1].Value) == "")
                        {
                            dataGridView14.Rows.RemoveAt(i);
                        }
                    }
                    for (int i = 0; i <= 7; i++)
                    {
                        dataGridView14.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9, FontStyle.Bold);
                    }
                    // A saved 基本预备费率.txt fills the rate cell of row 6, and button136_Click is then
                    // called directly. Without the file the cell shows a prompt asking for the
                    // percentage without the % sign.
                    if (File.Exists(docpath + "\\基本预备费率.txt"))
                    {
                        dataGridView14.Rows[6].Cells[4].Value = File.ReadAllText(docpath + "\\基本预备费率.txt");
                        button136_Click(button136, EventArgs.Empty);
                    }
                    else
                    {
                        dataGridView14.Rows[6].Cells[4].Value = "在此输入基本预备费比例，不要输%";
                    }
                    // Detaching the handler while index 5 is selected keeps that change from
                    // running this handler again, which would start the whole rebuild once more.
                    // It is reattached at once.
                    tabControl2.SelectedIndexChanged -= tabControl2_SelectedIndexChanged;
                    tabControl2.SelectedIndex = 5;
                    tabControl2.SelectedIndexChanged += tabControl2_SelectedIndexChanged;

                    #region 主要技术经济指标xxxx,年,月-xxxx,年.来源txt源文件
                    // Columns 5 and 6 of rows 0 to 4 are read as amount and percentage. In this
                    // branch only button136_Click can fill them, so without the rate file the
                    // sentence carries blanks.
                    string t111 = Convert.ToString(dataGridView14.Rows[0].Cells[5].Value);
                    string t112 = Convert.ToString(dataGridView14.Rows[0].Cells[6].Value) + "%";
                    string t121 = Convert.ToString(dataGridView14.Rows[1].Cells[5].Value);
                    string t122 = Convert.ToString(dataGridView14.Rows[1].Cells[6].Value) + "%";
                    string t131 = Convert.ToString(dataGridView14.Rows[2].Cells[5].Value);
                    string t132 = Convert.ToString(dataGridView14.Rows[2].Cells[6].Value) + "%";
                    string t141 = Convert.ToString(dataGridView14.Rows[3].Cells[5].Value);
                    string t142 = Convert.ToString(dataGridView14.Rows[3].Cells[6].Value) + "%";
                    string t151 = Convert.ToString(dataGridView14.Rows[4].Cells[5].Value);
                    string t152 = Convert.ToString(dataGridView14.Rows[4].Cells[6].Value) + "%";
                    string t171 = "建筑工程投资" + t111 + "万元，占一至五部分投资的" + t112 + "；";
                    string t172 = "机电设备及安装工程投资" + t121 + "万元，占一至五部分投资的" + t122 + "；";
                    string t173 = "金属结构设备及安装工程投资" + t131 + "万元，占一至五部分投资的" + t132 + "；";
                    string t174 = "施工临时工程投资" + t141 + "万元，占一至五部分投资的" + t142 + "；";
                    string t175 = "独立费用投资" + t151 + "万元，占一至五部分投资的" + t152 + "。";
                    string t170 = t171 + t172 + t173 + t174 + t175;

                    // The report folder is created when missing, and the sentence overwrites
                    // 工程部分投资.txt on every visit.
                    if (!Directory.Exists(docpath + "\\概算报告"))
                    {
                        Directory.CreateDirectory(docpath + "\\概算报告");
                    }
                    File.WriteAllText(docpath + "\\概算报告\\工程部分投资.txt", t170);
                    #endregion
                }
                #endregion

                #region 工程概算总表--计算区域
                // The summary tab builds a fixed layout of 30 rows, 0 to 29, on a grid that allows
                // a user row.
                if (tabControl2.SelectedTab.Text == "工程概算总表")
                {
                    #region 工程概算总表
                    label123.Visible = false;//始于2024年2月20日
                    dataGridView15.Height = tabControl2.Height - 75;//2023/6/29
                    dataGridView15.AllowUserToAddRows = true;

                    dataGridView15.Rows.Clear();
                    dataGridView15.Rows.Add(200);
                    dataGridView15.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dataGridView15.Rows[0].Cells[0].Value = "Ⅰ";
                    dataGridView15.Rows[0].Cells[1].Value = "工程部分投资";
                    dataGridView15.Rows[1].Cells[0].Value = "壹";
                    dataGridView15.Rows[1].Cells[1].Value = "建筑工程";
                    dataGridView15.Rows[2].Cells[0].Value = "贰";
                    dataGridView15.Rows[2].Cells[1].Value = "机电设备及安装工程";
                    dataGridView15.Rows[3].Cells[0].Value = "叁";
                    dataGridView15.Rows[3].Cells[1].Value = "金属结构设备及安装工程";
                    dataGridView15.Rows[4].Cells[0].Value = "肆";
                    dataGridView15.Rows[4].Cells[1].Value = "施工临时工程";
                    dataGridView15.Rows[5].Cells[0].Value = "伍";
                    dataGridView15.Rows[5].Cells[1].Value = "独立费用";
                    dataGridView15.Rows[6].Cells[0].Value = "";
                    dataGridView15.Rows[6].Cells[1].Value = "一至五部分投资合计";
                    dataGridView15.Rows[7].Cells[0].Value = "";
                    dataGridView15.Rows[7].Cells[1].Value = "基本预备费";
                    dataGridView15.Rows[8].Cells[0].Value = "";
                    dataGridView15.Rows[8].Cells[1].Value = "静态投资";
                    dataGridView15.Rows[9].Cells[0].Value = "Ⅱ";
                    dataGridView15.Rows[9].Cells[1].Value = "建设征地移民补偿投资";
                    dataGridView15.Rows[10].Cells[0].Value = "一";
                    dataGridView15.Rows[10].Cells[1].Value = "农村部分补偿费";
                    dataGridView15.Rows[11].Cells[0].Value = "二";
                    dataGridView15.Rows[11].Cells[1].Value = "城(集)镇部分补偿费";
                    dataGridView15.Rows[12].Cells[0].Value = "三";
                    dataGridView15.Rows[12].Cells[1].Value = "工业企业补偿费";
                    dataGridView15.Rows[13].Cells[0].Value = "四";
                    dataGridView15.Rows[13].Cells[1].Value = "专业项目补偿费";
                    dataGridView15.Rows[14].Cells[0].Value = "五";
                    dataGridView15.Rows[14].Cells[1].Value = "防护工程费";
                    dataGridView15.Rows[15].Cells[0].Value = "六";
                    dataGridView15.Rows[15].Cells[1].Value = "库底清理费";
                    dataGridView15.Rows[16].Cells[0].Value = "七";
                    dataGridView15.Rows[16].Cells[1].Value = "其他费用";
                    dataGridView15.Rows[17].Cells[0].Value = "";
                    dataGridView15.Rows[17].Cells[1].Value = "一至七项小计";
                    dataGridView15.Rows[18].Cells[0].Value = "";
                    dataGridView15.Rows[18].Cells[1].Value = "基本预备费";
                    dataGridView15.Rows[19].Cells[0].Value = "";
                    dataGridView15.Rows[19].Cells[1].Value = "有关税费";
                    dataGridView15.Rows[20].Cells[0].Value = "";
                    dataGridView15.Rows[20].Cells[1].Value = "静态投资";
                    dataGridView15.Rows[21].Cells[0].Value = "Ⅲ";
                    dataGridView15.Rows[21].Cells[1].Value = "环境保护工程投资";
                    dataGridView15.Rows[22].Cells[0].Value = "";
                    dataGridView15.Rows[22].Cells[1].Value = "静态投资";
                    dataGridView15.Rows[23].Cells[0].Value = "Ⅳ";
                    dataGridView15.Rows[23].Cells[1].Value = "水土保持工程投资";
                    dataGridView15.Rows[24].Cells[0].Value = "";
                    dataGridView15.Rows[24].Cells[1].Value = "静态投资";

                    dataGridView15.Rows[25].Cells[0].Value = "Ⅴ";
                    dataGridView15.Rows[25].Cells[1].Value = "工程投资总计(Ⅰ～Ⅳ合计)";
                    dataGridView15.Rows[26].Cells[0].Value = "";
                    dataGridView15.Rows[26].Cells[1].Value = "静态总投资";
                    dataGridView15.Rows[27].Cells[0].Value = "";
                    dataGridView15.Rows[27].Cells[1].Value = "价差预备费";
                    dataGridView15.Rows[28].Cells[0].Value = "";
                    dataGridView15.Rows[28].Cells[1].Value = "建设期融资利息";
                    dataGridView15.Rows[29].Cells[0].Value = "";
                    dataGridView15.Rows[29].Cells[1].Value = "总投资";

                    //试算表的部分内容 
                    if (dataGridView14.Rows.Count > 7)
                    {
                        //当前行
                        for (int i = 0; i <= 7; i++)
                        {
                            //当前列
                            for (int j = 0; j <= 5; j++)
                            {
                                // Rows 0 to 7, columns 0 to 5 of dataGridView14 are copied one row
                                // down, into rows 1 to 8. The copy happens only when that table
                                // has more than seven rows, as it does after the 工程部分概算表 branch
                                // has run.
                                dataGridView15.Rows[i + 1].Cells[j].Value = dataGridView14.Rows[i].Cells[j].Value;
                            }
                        }
                    }
                    //求静态投资

                    double jtzz = 0;
                    // The sum of column 5 over the 静态投资 rows is written into the 静态总投资 row, which
                    // comes after all of them. It runs before the saved figures are loaded, so at
                    // this point only the copied row 8 can contribute.
                    for (int i = 0; i < dataGridView15.Rows.Count; i++)
                    {
                        string jtzz1 = Convert.ToString(dataGridView15.Rows[i].Cells[1].Value);
                        if (jtzz1 == "静态投资")
                        {
                            if (Convert.ToString(dataGridView15.Rows[i].Cells[5].Value) != "")
                            {
                                double jtzz2 = double.Parse(Convert.ToString(dataGridView15.Rows[i].Cells[5].Value));
                                jtzz += jtzz2;
                            }
                        }
                        if (jtzz1 == "静态总投资")
                        {

                            dataGridView15.Rows[i].Cells[5].Value = jtzz;
                        }
                    }
                    //写入预存的征地、环保、水保投资
                    string jtzz111 = "";
                    // 征地环保水保.txt holds comma fields that go, in order, into column 5 of rows 10 to
                    // 28, so it needs at least 19 fields. Row 26, 静态总投资, is among the rows
                    // overwritten, and button139's click follows only when the file exists.
                    if (File.Exists(docpath + "\\征地环保水保.txt"))
                    {
                        jtzz111 = File.ReadAllText(docpath + "\\征地环保水保.txt");
                        string[] s = jtzz111.Split(',');//当前行                        
                        for (int i = 10; i <= 28; i++)
                        {
                            dataGridView15.Rows[i].Cells[5].Value = s[i - 10];
                        }
                        button139.PerformClick();
                    }
                    // Row 7 holds the copied base-contingency rate label and value, which are
                    // left-aligned like their source cells.
                    dataGridView15.Rows[7].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dataGridView15.Rows[7].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    //仅显示有内容的行
                    int dgvhscolu = dataGridView15.Rows.Count - 2;
                    for (int i = dgvhscolu; i > 0; i--)
                    {
                        if (Convert.ToString(dataGridView15.Rows[i].Cells[1].Value) == "")
                        {
                            dataGridView15.Rows.RemoveAt(i);
                        }
                    }
                    // Count - 1 leaves the new-row placeholder in the normal font.
                    for (int i = 0; i < dataGridView15.Rows.Count - 1; i++)
                    {
                        dataGridView15.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9, FontStyle.Bold);
                    }
                    //前9行
                    for (int i = 0; i <= 8; i++)
                    {
                        dataGridView15.Rows[i].ReadOnly = true;
                    }
                    #endregion
                }
                #endregion

                #region 导出Excel--计算区域
                if (tabControl2.SelectedTab.Text == "导出Excel")
                {
                    // Each visit to the export tab ticks these seven boxes again, so any box the
                    // user unticked last time is ticked once more.
                    checkBox18.Checked = true;
                    checkBox21.Checked = true;
                    checkBox23.Checked = true;
                    checkBox19.Checked = true;
                    checkBox25.Checked = true;
                    checkBox26.Checked = true;
                    checkBox24.Checked = true;
                }
                #endregion
            }
        }
    }
}
