/*
 * Looks up equipment unit prices in a comma-separated file under docpath, adds numbered category
 * and merge rows to the code hierarchy in dataGridView1, and manages quota libraries kept as
 * folders and text files under depath. The library list is stored in dek.txt and mirrored in
 * comboBox32. Choosing a library loads its tree from an XML file through treexml, or
 * button79_Click rebuilds it from the folders with PaintTreeView and GetMultiNode. Selecting a
 * tree node stores that node's folder or file path in label107.Text, which the add and load steps
 * then reuse, and loads the node's text file into dataGridView7. node2 holds the previously
 * selected node so its colours can be restored, and desfbc.txt holds a flag that is read on
 * selection.
 */
using System.Windows.Forms;
using System.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using WForms = System.Windows.Forms;
using ComboBox = System.Windows.Forms.ComboBox;
using System.Xml;
using System.Data.OleDb;
using DataTable = System.Data.DataTable;
using  WInForms= System.Windows.Forms.Application;
using DataRow = System.Data.DataRow;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        /// <summary>
        /// Copies column 1 of the current equipment row into a new row added to dataGridView10. It
        /// switches tabs first so that grid is the one on display.
        /// </summary>
        private   void xj_Click(object sender, EventArgs e)
        {
            string fff = Convert.ToString(dataGridView9.CurrentRow.Cells[1].Value);
            tabControl1.SelectedIndex = 2;
            tabControl3.SelectedIndex = 8;
            // sbForm is the dialog whose list sbcb is filled by sbForm_Load. It is closed before
            // the new row is added.
            sbForm.Close();
            // Rows.Add returns the index of the new row, and that index is used to fill the row,
            // select it and scroll to it.
            int h = dataGridView10.Rows.Add();
            dataGridView10.Rows[h].Cells[1].Value = fff;
            dataGridView10.Rows[h].Cells[1].Selected = true;
            dataGridView10.FirstDisplayedScrollingRowIndex = h;





        }
        private   void cx_Click(object sender, EventArgs e)
        {
            // Rebuilds the list in sbcb from the price file, keeping each line's field 1 (the
            // equipment name) when it contains the text in tb. Contains is an ordinal,
            // case-sensitive match, and an empty search text matches every line.
            string czcl = tb.Text;
            sbcb.Items.Clear();

            // If the price file is missing, the list stays empty and no message is shown.
            if (File.Exists(docpath + "\\jcdj\\设备单价表.txt"))
            {
                StreamReader sr = new StreamReader(docpath + "\\jcdj\\设备单价表.txt");
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    string[] arry = line.Split(',');
                    string namecl = arry[1];
                    if (namecl.Contains(czcl))
                    {
                        sbcb.Items.Add(namecl);
                    }
                }
                sr.Close();
                // The combo box text reports the match count, or a not-found message, instead of
                // selecting an item.
                if (sbcb.Items.Count == 0)
                {
                    sbcb.Text = "没有包含“" + czcl + "”的设备";
                }
                else
                {
                    sbcb.Text = "共找到" + sbcb.Items.Count + "项包含“" + czcl + "”的设备";
                }
                
            }









        }
        private   void qd_Click(object sender, EventArgs e)
        {
            // Searches for an exact match on the name chosen in sbcb. Field 9 of the first
            // matching line is the unit price. If no line matches, dj stays empty and nothing is
            // written, but the dialog is still closed.
            string dj = "";
            string czcl = sbcb.Text;
            if (File.Exists(docpath + "\\jcdj\\设备单价表.txt"))
            {
                StreamReader sr = new StreamReader(docpath + "\\jcdj\\设备单价表.txt");
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    string[] arry = line.Split(',');

                    if (czcl == arry[1])
                    {
                        dj = arry[9];
                        break;
                    }

                }
                sr.Close();
                if (dj != "")
                {

                    // Column 9 of the current equipment row is the element id. 修改参数 takes its
                    // inputs through the static fields elemid, csmc and csz, all of which are set
                    // before Execute runs with the command, message and elements objects.
                    string elementid = Convert.ToString(dataGridView9.CurrentRow.Cells[9].Value);
                    修改参数.elemid = elementid;
                    修改参数 cs = new 修改参数();
                    修改参数.csmc = "设备单价";
                    修改参数.csz = dj;
                    cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                    // Column 5 of the grid is updated to match and button112 is then clicked in
                    // code. The tooltip records whose price was used.
                    dataGridView9.CurrentRow.Cells[5].Value = dj;
                    button112.PerformClick();
                    dataGridView9.CurrentRow.Cells[5].ToolTipText = "用的是“" + sbcb.Text + "”的单价";
                }
            }

            sbForm.Close();

        }
        private   void sbForm_Load(object sender, EventArgs e)
        {

            // Fills sbcb with field 1 of every line in the price file, so the dialog opens with
            // the full list before any search in cx_Click narrows it.
            sbcb.Items.Clear();
            if (File.Exists(docpath + "\\jcdj\\设备单价表.txt"))
            {
                StreamReader sr = new StreamReader(docpath + "\\jcdj\\设备单价表.txt");
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    string[] arry = line.Split(',');
                    string namecl = arry[1];
                    sbcb.Items.Add(namecl);


                }
                sr.Close();



            }
        }

        private void button7_Click_1(object sender, EventArgs e)
        {
            // A category can only be added under a row whose column 2 is "D". Any other row gets
            // the message, which says categories go under their parent level.
            if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value) != "D")
            {
                System.Windows.Forms.MessageBox.Show("“工程类别”不能在此添加，只能在它的上级下面添加！");
            }
            else
            {
                // Builds a modal dialog with a fixed list of categories in cb. Picking an item
                // fires cb_SelectedIndexChanged, which inserts the row and closes the dialog, so
                // ShowDialog returns only after a pick or after the dialog is closed by hand.
                gclbForm = new System.Windows.Forms.Form();
                gclbForm.MinimizeBox = false;
                gclbForm.MaximizeBox = false;
                gclbForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                gclbForm.Width = 420;
                gclbForm.Height = 150;
                gclbForm.Text = "选择工程类别对话框";
                System.Windows.Forms.Label lb = new Label();
                lb.Text = "请选择工程类别";
                lb.Left = 10;
                lb.Top = 20;
                lb.Parent = gclbForm;
                lb.AutoSize = true;
                cb = new System.Windows.Forms.ComboBox();
                cb.Left = 30;
                cb.Top = 45;
                cb.Width = 360;
                cb.Parent = gclbForm;
                cb.Items.Add("土方开挖工程");
                cb.Items.Add("石方开挖工程");
                cb.Items.Add("土石方回填工程");
                cb.Items.Add("模板工程");
                cb.Items.Add("混凝土工程");
                cb.Items.Add("钢筋工程");
                cb.Items.Add("帷幕灌浆钻孔");
                cb.Items.Add("帷幕灌浆工程");
                cb.Items.Add("砌石工程");
                cb.Items.Add("启闭机室");
                cb.Items.Add("细部结构工程");
                cb.Items.Add("房屋建筑工程");
                cb.Items.Add("供电设施工程");
                cb.Items.Add("其他建筑工程");

                // Picking this last item gives the new row the name of the selected row instead of
                // the item text.
                cb.Items.Add("无法分清类别工程");

                // dqxh keeps the selected row's code for cb_SelectedIndexChanged, which uses it as
                // the prefix of the new code.
                dqxh = Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value);
                cb.SelectedIndexChanged += new System.EventHandler(this.cb_SelectedIndexChanged);
                gclbForm.ShowDialog();
            }

        }

        /// <summary>
        /// Inserts the new category row after all rows already under the selected row, deeper ones
        /// included. Say the selected row is 2 and it already has 2.1 and 2.2: jishu is 2, so the
        /// new row goes at the current index + 3 and is numbered 2.3. The scan counts matching rows
        /// anywhere below the selection, not just a contiguous block.
        /// </summary>
        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            int jishu = 0;
            int shenceng = 0;
            int currentRowIndex = dataGridView1.CurrentRow.Index;
            int iii = currentRowIndex + 1;
            for (; iii < dataGridView1.Rows.Count; iii++)
            {
                string hmxnum = Convert.ToString(dataGridView1.Rows[iii].Cells[0].Value);
                // A code that is no longer than the prefix plus the dot cannot be a descendant.
                // This length check also keeps the Substring call within the string.
                if (hmxnum.Length > dqxh.Length + 1)
                {
                    if (hmxnum.Substring(0, dqxh.Length + 1) == dqxh + ".")
                    {
                        // Only direct children are numbered. A code such as 2.1.1 has a dot after
                        // the prefix and only moves the insert position down.
                        if (!hmxnum.Substring(dqxh.Length + 1).Contains("."))
                        {
                            jishu++;
                        }
                        else
                        {
                            shenceng++;
                        }
                    }
                }
            }
            int xinhang = currentRowIndex + 1 + jishu + shenceng;
            DataGridViewRow rw = new DataGridViewRow();
            var tcell = new DataGridViewTextBoxCell();
            rw.Cells.Add(tcell);
            dataGridView1.Rows.Insert(xinhang, rw);
            dataGridView1.Rows[xinhang].Cells[0].Value = dqxh + "." + (jishu + 1);
            if (cb.Text != "无法分清类别工程")
            {
                dataGridView1.Rows[xinhang].Cells[1].Value = cb.Text;
            }
            else
            {
                dataGridView1.Rows[xinhang].Cells[1].Value = dataGridView1.Rows[currentRowIndex].Cells[1].Value;
            }
            // Column 2 is set to "L", the marker that button5_Click_1 requires before it will add
            // a merge row under this one. The bold font and grey background set the row apart.
            dataGridView1.Rows[xinhang].Cells[2].Value = "L";
            dataGridView1.Rows[xinhang].DefaultCellStyle.Font = new Font("宋体", 9, FontStyle.Bold);
            dataGridView1.Rows[xinhang].DefaultCellStyle.BackColor = Color.LightGray;
            gclbForm.Close();
        }

        /// <summary>
        /// Adds a merge row marked "H" under a category row marked "L", after a confirmation and a
        /// name prompt. It uses the same placement as cb_SelectedIndexChanged: it counts the direct
        /// children (juj) and the deeper rows (bbha) below the selection, puts the new row after
        /// all of them, and numbers it path + "." + (juj + 1).
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow != null)
            {
                if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value) == "L")
                {
                    DialogResult er = WForms.MessageBox.Show("要在“" + Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value) + Convert.ToString(dataGridView1.CurrentRow.Cells[1].Value) + "”下面插入合并项吗？", "提示！", System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (er == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Whatever InputBox returns is used as the row name, including an empty
                        // string.
                        string hv = InputBox("输入合并项名称对话框", "请输入合并项的名称：", "");
                        string hvbepath = Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value);
                        int hhhin = dataGridView1.CurrentRow.Index;
                        int juj = 0;//统计需要增加的行数，
                        int bbha = 0;
                        for (int lss = hhhin + 1; lss < dataGridView1.Rows.Count; lss++)
                        {
                            string hkk = Convert.ToString(dataGridView1.Rows[lss].Cells[0].Value);
                            if (hkk != "")
                            {
                                if (hkk.Length > hvbepath.Length)
                                {
                                    if (hkk.Substring(0, hvbepath.Length + 1) == hvbepath + ".")
                                    {
                                        if (!hkk.Substring(hvbepath.Length + 1).Contains("."))
                                        {
                                            string hkee = hkk.Replace(hvbepath + ".", "").Trim();
                                            int hvvi = int.Parse(hkee);
                                            juj++;
                                        }
                                        else
                                        {
                                            bbha++;
                                        }
                                    }
                                }
                            }
                        }
                        int ggg = juj + bbha;
                        // Example: the selection is at index 4 with code 3, and below it are 3.1,
                        // 3.1.1 and 3.2. Then juj is 2 and bbha is 1, so lsi is 4 + 3 + 1 = 8 and
                        // the new row is numbered 3.3.
                        int lsi = hhhin + ggg + 1;
                        DataGridViewRow rwr = new DataGridViewRow();
                        var tce = new DataGridViewTextBoxCell();
                        rwr.Cells.Add(tce);
                        dataGridView1.Rows.Insert(lsi, rwr);
                        dataGridView1.Rows[lsi].Cells[0].Value = hvbepath + "." + (juj + 1).ToString();
                        dataGridView1.Rows[lsi].Cells[1].Value = hv;
                        dataGridView1.Rows[lsi].Cells[2].Value = "H";
                        dataGridView1.Rows[lsi].DefaultCellStyle.Font = new Font("宋体", 9, FontStyle.Regular);
                        dataGridView1.Rows[lsi].DefaultCellStyle.BackColor = Color.LightCyan;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    WForms.MessageBox.Show("选择的不是“工程类别”行，合并项只能在某一工程类别下添加！");
                }
            }
            else
            {
                WForms.MessageBox.Show("请先选择“工程类别”行，合并项只能在某一工程类别下添加！");
            }
        }

        private void dataGridView7_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicking row 4, column 2 adds up column 2 of rows 0 to 3, skipping blank cells,
                // and rounds the sum to one decimal. The result is written back only if row 4 is
                // labelled 合计 in column 0. Example: 1.2, 2.3, a blank and 0.46 give 3.96, which
                // rounds to 4 and shows as "4".
                if (dataGridView7.CurrentCell.RowIndex == 4 && dataGridView7.CurrentCell.ColumnIndex == 2)
                {
                    double a = 0;
                    for (int iii = 0; iii < 4; iii++)
                    {
                        object aaa = dataGridView7.Rows[iii].Cells[2].Value;
                        if (aaa != null && aaa.ToString().Trim() != "")
                        {
                            a += double.Parse(aaa.ToString().Trim());
                        }
                    }
                    a = Math.Round(a, 1);
                    if (Convert.ToString(dataGridView7.Rows[4].Cells[0].Value) == "合计")
                    {
                        dataGridView7.Rows[4].Cells[2].Value = a.ToString();
                    }
                }


            }
            catch
            {
                // Any parse failure, such as a letter in one of the four cells, ends up here and
                // leaves the total unchanged.
                WForms.MessageBox.Show("不能有非数字字符！");
            }

        }

        private void button78_Click(object sender, EventArgs e)
        {
            comboBox32.Enabled = true;
            string xin = InputBox("创建新定额库对话框", "请输入要创建的新定额库名称：", "");
            // An empty name ends the handler. A name that is already in comboBox32 is rejected
            // with a message.
            if (xin != "")
            {
                int i = 0;
                for (; i < comboBox32.Items.Count; i++)
                {
                    if (comboBox32.Items[i].ToString() == xin)
                    {
                        WForms.MessageBox.Show("“" + xin + "”已经存在！，请在定额库下拉列表框选择！");
                        return;
                    }
                }
                comboBox32.Items.Add(xin);
                // depath is joined to the name without a separator, so depath has to end with one
                // for the folder to be created inside it.
                if (!Directory.Exists(depath + xin)) { Directory.CreateDirectory(depath + xin); }
                // dek.txt is rewritten in full, in UTF-8, with one item per line, so the file
                // always holds the whole list rather than just the new entry.
                StreamWriter sw = new StreamWriter(depath + "dek.txt", false, Encoding.UTF8);
                i = 0;
                for (; i < comboBox32.Items.Count; i++)
                {
                    sw.WriteLine(comboBox32.Items[i].ToString());
                }
                sw.Close();
                // The new library is not selected here. The text only asks the user to pick it,
                // and picking it runs comboBox32_SelectedIndexChanged.
                comboBox32.Text = "请在下拉列表中选择新创建的定额库！";
            }
            else
            {
                return;
            }


        }
        private void button91_Click(object sender, EventArgs e)
        {
            // Unlocks the library combo box, which comboBox32_SelectedIndexChanged disables once a
            // library has loaded.
            comboBox32.Enabled = true;
        }


        /// <summary>
        /// Nodes are turned red while the confirmation is on screen, and turned back to white only
        /// when nothing is deleted.
        /// </summary>
        private void button77_Click(object sender, EventArgs e)
        {
            foreach (TreeNode node in treeView2.Nodes)
            {
                node.BackColor = Color.Red;
            }
            DialogResult result = WForms.MessageBox.Show("确实要删除“" + comboBox32.Text + "”吗？删除后将不能恢复！", "警告", MessageBoxButtons.YesNoCancel);
            // Deleting needs Yes, non-empty text and text that matches an existing item, so a name
            // typed freely into the combo box cannot pick an arbitrary folder under depath.
            if (result == DialogResult.Yes && comboBox32.Text != "" && comboBox32.Items.Contains(comboBox32.Text))
            {
                // The recursive Delete removes the library folder with all its chapters, sections
                // and item files.
                Directory.Delete(depath + comboBox32.Text, true);
                // The entry is removed by its name, so typed text that matches an entry works too.
                comboBox32.Items.Remove(comboBox32.Text);
                // dek.txt is rewritten from the remaining items so that it matches the combo box.
                StreamWriter sw = new StreamWriter(depath + "dek.txt", false, Encoding.UTF8);

                for (int i = 0; i < comboBox32.Items.Count; i++)
                {
                    sw.WriteLine(comboBox32.Items[i].ToString());
                }
                sw.Close();
            }
            else
            {
                foreach (TreeNode node in treeView2.Nodes)
                {
                    node.BackColor = Color.White;
                }
                return;
            }
            // The tree is cleared only when a deletion happened. The No and Cancel paths return
            // earlier, after turning the nodes white again.
            treeView2.Nodes.Clear();
        }

    
       
     
        
        private void comboBox32_SelectedIndexChanged(object sender, EventArgs e)
        {
            // dekmcpath and label107.Text take the library folder path. The chosen name is also
            // written to defult.txt in UTF-8.
            dekmcpath = depath + comboBox32.Text;
     
            if (comboBox32.Text != "")
            {
                // button134 is shown only for libraries whose name contains 设备安装.
                // treeView2_AfterSelect colours that button for each item.
                if (comboBox32.Text.Contains("设备安装"))
                {
                    button134.Visible = true;

                }
                else
                {
                    button134.Visible = false;
                }
                label107.Text = depath + comboBox32.Text;
                File.WriteAllText(depath + "defult.txt", comboBox32.Text, Encoding.UTF8);
                treeView2.Nodes.Clear();
                DirectoryInfo di = new DirectoryInfo(depath + comboBox32.Text);
                // An empty library folder shows a prompt, leaves the tree empty and keeps the
                // combo box enabled.
                if (di.GetFiles().Length + di.GetDirectories().Length == 0)
                {
                    WForms.MessageBox.Show(comboBox32.Text + "还没有添加任何内容，请点击添加按钮添加章节和定额子目！");
                    treeView2.Nodes.Clear();
                    comboBox32.ForeColor = Color.Black;
                }
                else
                {
                    // The tree comes from the XML file that sits beside the library folder. If
                    // that file is missing, the user is only told to update the directory.
                    if (File.Exists(depath + comboBox32.Text + ".xml"))
                    {

                        treeView2.Nodes.Clear();
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(depath + comboBox32.Text + ".xml");
                        treexml.RecursionTreeControl(xmlDoc.DocumentElement, treeView2.Nodes);
                        // In every section, child nodes are removed if they are helper files: the
                        // 上一个 record of the last item added, the section's own description file
                        // (section name + .txt), and the （未计价） variants. k runs backwards so that
                        // removing a node does not skip the next one, and the pruned tree is then
                        // saved back to the same XML file.
                        foreach (TreeNode i in treeView2.Nodes)
                        {
                            foreach (TreeNode j in i.Nodes)
                            {
                                for (int k = j.Nodes.Count - 1; k >= 0; k--)
                                {
                                    if (j.Nodes[k].Text.Contains("上一个") || j.Nodes[k].Text.Replace(".txt", "") == j.Text || j.Nodes[k].Text.Contains("（未计价）"))
                                    {
                                        j.Nodes[k].Remove();
                                    }
                                }
                            }
                        }
                        treexml.savexml(treeView2.Nodes, depath + comboBox32.Text + ".xml");

                    }
                    else
                    {
                        WForms.MessageBox.Show("点击“更新目录”按钮！");
                    }
                    // The combo box is locked once a non-empty library has loaded. button91_Click
                    // unlocks it.
                    comboBox32.Enabled = false;

                }
            }
            else
            {
                WForms.MessageBox.Show("请选择定额库！");
            }

        }
        private void button79_Click(object sender, EventArgs e)
        {
            // Rebuilds the tree from the folder layout instead of the XML file. It prunes the same
            // helper files as comboBox32_SelectedIndexChanged and then overwrites the library's
            // XML with the result.
            treeView2.Nodes.Clear();
            treeView2.Nodes.Clear();
            PaintTreeView(treeView2, depath + comboBox32.Text);
            foreach (TreeNode i in treeView2.Nodes)
            {
                foreach (TreeNode j in i.Nodes)
                {
                    for (int k = j.Nodes.Count - 1; k >= 0; k--)
                    {

                        if (j.Nodes[k].Text.Contains("上一个") || j.Nodes[k].Text.Replace(".txt", "") == j.Text || j.Nodes[k].Text.Contains("（未计价）"))
                        {
                            j.Nodes[k].Remove();
                        }
                    }
                }
            }
            treexml.savexml(treeView2.Nodes, depath + comboBox32.Text + ".xml");
        }
        private void PaintTreeView(TreeView treeView, string fullPath)
        {
            try
            {
                DirectoryInfo d = new DirectoryInfo(fullPath);
                // Folders and files are each sorted by name, ignoring case. Folders become root
                // nodes first, so treeView.Nodes[i] is dirs[i] only because the tree is empty when
                // this runs.
                DirectoryInfo[] dirs = d.GetDirectories().OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase).ToArray();
                FileInfo[] files = d.GetFiles().OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase).ToArray();
                int dirCount = dirs.Count();
                int fileCount = files.Count();

                for (int i = 0; i < dirCount; i++)
                {
                    //根节点
                    treeView.Nodes.Add(dirs[i].Name);
                    //依次添加每一个文件夹作为根节点
                    string curPath = fullPath + "\\" + dirs[i].Name;
                    //将当前路径下的子文件夹递归地添加为当前节点的子节点
                    GetMultiNode(treeView.Nodes[i], curPath);
                }
                //将当前路径下的所有文件放在各个文件夹子节点的后面
                for (int k = 0; k < fileCount; k++)
                {
                    // Files that sit directly in the library folder are added as root nodes after
                    // all the folders.
                    treeView.Nodes.Add(files[k].Name);

                }
            }
            catch (Exception ex)
            {
                // Any exception from reading the folders is shown together with the method name,
                // and the tree is left partly filled.
                WForms.MessageBox.Show(ex.Message + "\r\n出错的位置为：PaintTreeView()");
            }
        }
        private bool GetMultiNode(TreeNode treeNode, string path)
        {
            // Returns false for a missing or empty folder and true otherwise. Subfolders are added
            // before files, both sorted by name ignoring case.
            if (!Directory.Exists(path))
            {
                return false;
            }
            else
            {
                DirectoryInfo d = new DirectoryInfo(path);
                DirectoryInfo[] dirs = d.GetDirectories().OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase).ToArray();
                FileInfo[] files = d.GetFiles().OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase).ToArray();
                int dirCount = dirs.Count();
                int fileCount = files.Count();
                int nodesCount = dirCount + fileCount;

                if (nodesCount == 0)
                {
                    return false;
                }
                else
                {
                    for (int i = 0; i < dirCount; i++)
                    {
                        treeNode.Nodes.Add(dirs[i].Name);
                        string curPath = path + "\\" + dirs[i].Name;
                        // treeNode.Nodes[i] is the folder node just added, because the node starts
                        // empty and folders are added before any file.
                        GetMultiNode(treeNode.Nodes[i], curPath);
                    }
                    for (int i = 0; i < fileCount; i++)
                    {
                        var node= treeNode.Nodes.Add(files[i].Name);
                        // Files whose names contain the half-width marker (未完善) are shown in red.
                        // treeView2_AfterSelect checks the same marker when it restores a node's
                        // colour.
                        if (files[i].Name.Contains("(未完善)"))
                        {
                            node.ForeColor = Color.Red;
                        }
                    }
                    return true;
                }
            }
        }

        private void button90_Click(object sender, EventArgs e)
        {
            // Adds a node that depends on the selected level: a section under a chapter (and a
            // folder for it), an item under a section (and a text file for it), or a chapter when
            // nothing is selected. The tree is saved to XML after each add.
            TreeNode tn = null;
            if (treeView2.SelectedNode != null)
            {
                if (treeView2.SelectedNode.Level == 0)
                {
                    string jj = InputBox("添加节点对话框", "在“" + treeView2.SelectedNode.Text + "”下添加“节”名称：", "在此输入“节”名称");
                    if (jj != "")
                    {
                        tn = treeView2.SelectedNode.Nodes.Add(jj);
                        treexml.savexml(treeView2.Nodes, depath + comboBox32.Text + ".xml");
                        // label107.Text holds the chapter folder path, set by
                        // treeView2_AfterSelect, so the new section folder is created inside that
                        // chapter.
                        if (!Directory.Exists(label107.Text + "\\" + tn.Text))
                        {
                            Directory.CreateDirectory(label107.Text + "\\" + tn.Text);
                        }
                    }
                    else
                    {
                        return;
                    }

                }
                // After a section is added at level 0, SelectedNode is still the chapter, so this
                // block does not also run.
                if (treeView2.SelectedNode.Level == 1)
                {
                    string ss = "";
                    // The prompts are prefilled from 上一个添加的定额名称.txt in the section folder, which
                    // holds "code,name" of the last item added. If that file is missing, a stock
                    // pair is used.
                    if (File.Exists(label107.Text + "\\上一个添加的定额名称.txt"))
                    {
                        ss = File.ReadAllText(label107.Text + "\\上一个添加的定额名称.txt");
                    }
                    else
                    {
                        ss = "10001,在此输入定额全称";
                    }
                    string[] jnjk = ss.Split(',');

                    string jjnmh = InputBox("添加节点对话框", "在\"" + treeView2.SelectedNode.Text + "\"下添加定额编号：", jnjk[0]);
                    string jj = InputBox("添加节点对话框", "在\"" + treeView2.SelectedNode.Text + "\"下添加定额名称：", jnjk[1]);
                    if (jj != "")
                    {
                        if (!File.Exists(label107.Text + "\\" + jjnmh + jj + ".txt"))
                        {
                            // .txt is appended unless the typed name already contains it.
                            if (jj.Contains(".txt"))
                            {
                                tn = treeView2.SelectedNode.Nodes.Add(jjnmh + jj);
                            }
                            else
                            {
                                tn = treeView2.SelectedNode.Nodes.Add(jjnmh + jj + ".txt");
                            }

                            treexml.savexml(treeView2.Nodes, depath + comboBox32.Text + ".xml");
                            // The new item file starts with only the code on its first line.
                            // treeView2_AfterSelect reads a first line without a comma as a code
                            // on its own.
                            File.WriteAllText(label107.Text + "\\" + tn.Text, jjnmh);
                            File.WriteAllText(label107.Text + "\\上一个添加的定额名称.txt", jjnmh + "," + jj);
                            // Selecting tn raises treeView2_AfterSelect for the new file, which
                            // clears the grid and sets label107.Text to the file path. The header,
                            // code box and row-adding setting are applied after that.
                            treeView2.SelectedNode = tn;
                            dataGridView7.Columns[2].HeaderCell.Value = treeView2.SelectedNode.Text.Replace(".txt", "");
                            textBox44.Text = jjnmh;
                            dataGridView7.AllowUserToAddRows = true;
                        }
                        else
                        {
                            WForms.MessageBox.Show(jjnmh + jj + "已经存在！");
                            return;
                        }


                    }
                }

                // Copies the rows of the previous item file into the grid as a template when the
                // new node has a level-2 sibling before it. Every exception is swallowed,
                // including the one raised when no item was added and tn is null.
                try
                {
                    if (tn.PrevNode != null && tn.PrevNode.Level == 2)
                    {
                        dataGridView7.Columns[2].HeaderCell.Value = treeView2.SelectedNode.Text.Replace(".txt", "");
                        // The previous file's path is label107.Text, which now points to the new
                        // file, with the new node's name replaced by the sibling's name.
                        string dddd = label107.Text.Replace(tn.Text, tn.PrevNode.Text);
                        StreamReader sr = new StreamReader(dddd); string line = ""; string[] arry = new string[5];
                        int ijk = 0;
                        string ss = sr.ReadLine();
                        if (ss == null) { sr.Close(); return; }
                        string[] arry1 = ss.Split(',');
                        string djjnmh = arry1[0];
                        string jj = arry1[1];
                        // Every line after the first is split on commas and fills one grid row
                        // from column 0. ijk starts at 0 because the selection above has already
                        // cleared the grid.
                        while ((line = sr.ReadLine()) != null)
                        {
                            dataGridView7.Rows.Add();
                            string[] arrd = line.Split(',');
                            int ij = 0;
                            for (; ij < arrd.Length; ij++)
                            {
                                dataGridView7.Rows[ijk].Cells[ij].Value = arrd[ij];
                            }
                            ijk++;
                        }

                        sr.Close();
              
                        // The section's description file (section name + .txt) is shown in
                        // textBox57 when it exists.
                        string mnb = label107.Text.Replace(treeView2.SelectedNode.Text, treeView2.SelectedNode.Parent.Text + ".txt");
                        if (File.Exists(mnb))
                        {
                            textBox57.Text = File.ReadAllText(mnb);
                        }
                    }
                }
                catch
                {

                }
            }
            else
            {
                string jj = InputBox("添加节点对话框", "请添加“章”名称：", "在此输入“章”名称");
                if (jj != "")
                {
                    // label107.Text is expected to hold the library folder here, so the new
                    // chapter folder is created directly inside it.
                    tn = treeView2.Nodes.Add(jj);
                    treexml.savexml(treeView2.Nodes, depath + comboBox32.Text + ".xml");
                    if (!Directory.Exists(label107.Text + "\\" + tn.Text))
                    {
                        Directory.CreateDirectory(label107.Text + "\\" + tn.Text);
                    }
                }
            }
        }
        private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The description box is reset first. Libraries whose name contains 安装 default to 无.
            if (!comboBox32.Text.Contains("安装"))
            {
                textBox57.Text = "适用范围/工作内容：";
            }
            else
            {
                textBox57.Text = "适用范围/工作内容：无";
            }
            // The new selection is highlighted, and the previous node in node2 gets back white and
            // either red, for the (未完善) marker, or black.
            TreeNode node = treeView2.SelectedNode;
            node.BackColor = Color.Blue;
            node.ForeColor = Color.White;
                if (node2 != null)
                {
                    if (node2.Text.Contains("(未完善)"))
                    {
                        node2.ForeColor = Color.Red;
                    }
                    else
                    {
                        node2.ForeColor = Color.Black;
                    }
                    node2.BackColor = Color.White;
                }
            // label107.Text is rebuilt from depath, the library and the node's ancestors. Chapters
            // and sections get a folder path ending in a backslash, and items get the full file
            // path.
            switch (treeView2.SelectedNode.Level)
            {
                case 0:
                    label107.Text = depath + comboBox32.Text + "\\" + treeView2.SelectedNode.Text + "\\";
                    break;
                case 1:
                    label107.Text = depath + comboBox32.Text + "\\" + treeView2.SelectedNode.Parent.Text + "\\" + treeView2.SelectedNode.Text + "\\";
                    break;
                case 2:
                    label107.Text = depath + comboBox32.Text + "\\" + treeView2.SelectedNode.Parent.Parent.Text + "\\" + treeView2.SelectedNode.Parent.Text + "\\" + treeView2.SelectedNode.Text;
                    break;

            }

            if (treeView2.SelectedNode.Parent != null)

                if (treeView2.SelectedNode.Text == treeView2.SelectedNode.Parent.Text + ".txt")
                {

                    textBox57.Text = File.ReadAllText(label107.Text);
                    dataGridView7.Columns[2].HeaderCell.Value = treeView2.SelectedNode.Text.Replace(".txt", "");
                    dataGridView7.Rows.Clear();
                    dataGridView7.ClearSelection();
                    node2 = node;

                    File.WriteAllText(depath + "desfbc.txt", "1");
                    return;
                }
            // File.Exists is false for folder paths, so chapters and sections take this branch.
            // The grid is emptied and adding rows is turned off.
            if (!File.Exists(label107.Text))
            {
                dataGridView7.AllowUserToAddRows = false;
                comboBox31.Text = "";
                textBox44.Text = "";
                dataGridView7.Columns[2].HeaderCell.Value = treeView2.SelectedNode.Text.Replace(".txt", "");
                dataGridView7.Rows.Clear();
                dataGridView7.ClearSelection();
                node2 = node;
                File.WriteAllText(depath + "desfbc.txt", "1");


            }
            else
            {
                if (label107.Text.Contains(".txt"))
                {

                    if (File.Exists(label107.Text))
                    {
                        dataGridView7.AllowUserToAddRows = false;
                        comboBox31.Text = "";
                        dataGridView7.Rows.Clear();

                        dataGridView7.Columns[2].HeaderCell.Value = treeView2.SelectedNode.Text.Replace(".txt", "");
                        StreamReader sr = new StreamReader(label107.Text); string line = ""; string[] arry = new string[5];
                        int ijk = 0;
                        // The first line is the header: either a code alone or "code,name". The
                        // code goes to textBox44 and the name to comboBox31. Each later line fills
                        // one grid row, field by field, from column 0.
                        string dzl = sr.ReadLine();
                        string[] dzl1 = new string[5];
                        string djjnmh = "";
                        string jj = "";
                        if (dzl == null) { sr.Close(); node2 = node; return; }
                        if (!dzl.Contains(","))
                        {
                            djjnmh = dzl;
                        }
                        else
                        {
                            dzl1 = dzl.Split(',');
                            djjnmh = dzl1[0];
                            jj = dzl1[1];
                        }
                        while ((line = sr.ReadLine()) != null)
                        {
                            dataGridView7.Rows.Add();
                            arry = line.Split(',');
                            for (int ij = 0; ij < arry.Length; ij++)
                            {
                                dataGridView7.Rows[ijk].Cells[ij].Value = arry[ij];
                            }
                            ijk++;
                        }
                        sr.Close();
                        textBox44.Text = djjnmh;
                        comboBox31.Text = jj;
                        string yyy = label107.Text.Replace(treeView2.SelectedNode.Text, treeView2.SelectedNode.Parent.Text + ".txt");
                        if (File.Exists(yyy))
                        {
                            textBox57.Text = File.ReadAllText(yyy);

                        }
                    }
                    // button134 keeps the text 未计价 either way. It turns red only when a sibling
                    // file with （未计价） before .txt exists for this item.
                    if (File.Exists(label107.Text.Replace(".txt", "（未计价）.txt")))
                    {
                        button134.Text = "未计价";
                        button134.ForeColor = Color.Red;
                    }
                    else
                    {
                        button134.Text = "未计价";
                        button134.ForeColor = Color.Black;
                    }
                }
                else
                {
                    // An existing file without .txt in its path loads nothing, and the column
                    // header falls back to 定额子目.
                    dataGridView7.AllowUserToAddRows = false;
                    dataGridView7.Rows.Clear(); dataGridView7.Columns[2].HeaderCell.Value = "定额子目";
                }
                node2 = node;
                // button81 is clicked only when desfbc.txt holds "0" as a file is selected. The
                // description and folder paths above write "1" instead.
                if (File.ReadAllText(depath + "desfbc.txt") == "0")
                {
                    button81.PerformClick();
                }
            }

        }

        private void button89_Click(object sender, EventArgs e)
        {
            // Toggles the tree checkboxes. Each press also enables toolStripMenuItem15 and empties
            // cheknodes.
            if (treeView2.CheckBoxes)
            {

                treeView2.CheckBoxes = false;

            }
            else
            {
                treeView2.CheckBoxes = true;
            }
            toolStripMenuItem15.Enabled = true;
            cheknodes.Clear();
        }

        private void button87_Click(object sender, EventArgs e)
        {
            // The button text also serves as its state. 查找 runs a search and switches the text to
            // 取消; 取消 clears every highlight and switches it back.
            if (button87.Text == "查找")
            {
                string jj = InputBox("查找节点对话框", "请输入要查找的关键词：", "");
                if (jj != "")
                {
                    // czk is reset before findNode counts the matches for the message.
                    czk = 0;
                    findNode(treeView2.Nodes, jj);
                    WForms.MessageBox.Show("共找到" + czk.ToString() + "处！");
                    button87.Text = "取消";
                }
                else
                {
                    return;

                }
            }
            else
            {
                foreach (TreeNode node in treeView2.Nodes)
                {
                    node.BackColor = Color.White;
                    findallNode(node.Nodes);
                }
                button87.Text = "查找";
            }


        }

        public void findNode(TreeNodeCollection nods, string findtext)
        {
            // Walks the whole tree recursively. Only level-2 item nodes whose text contains the
            // key are counted, coloured, and have their section and chapter expanded. Chapters and
            // sections that match are searched below but not marked.
            foreach (TreeNode node in nods)
            {
                if (node.Text.Contains(findtext))
                {
                    if (node.Level == 2)
                    {
                        czk++;
                        node.Parent.Expand();
                        node.Parent.Parent.Expand();
                        node.BackColor = Color.CadetBlue;
                    }
                }
                findNode(node.Nodes, findtext);
            }
        }
        public void findallNode(TreeNodeCollection nods)
        {
            // Sets every node below the given collection back to white, recursively.
            // button87_Click resets the root nodes itself.
            foreach (TreeNode node in nods)
            {
                node.BackColor = Color.White;
                findallNode(node.Nodes);
            }
        }
        private void button80_Click(object sender, EventArgs e)
        {
            // Writes only the tree to the library's XML file. Folders and item files are left as
            // they are.
            treexml.savexml(treeView2.Nodes, depath + comboBox32.Text + ".xml");
            WForms.MessageBox.Show("树目录已保存！");
        }
        private void button83_Click(object sender, EventArgs e)
        {
            // Moves the selected node up one place among its siblings. The first sibling stays
            // where it is. TreeNode.Clone copies the subtree, and selecting the clone raises
            // treeView2_AfterSelect.
            TreeNode cnode = treeView2.SelectedNode;
            if (cnode != null)
            {
                TreeNode tn = new TreeNode();
                if (cnode.Index == 0)
                {
                    return;
                }
                else
                if (cnode.Index != 0)
                {
                    tn = (TreeNode)cnode.Clone();
                    if (cnode.Level == 0)
                    {
                        // Example: with siblings A, B, C and C selected, the clone is inserted at
                        // index 1, giving A, C', B, C. Removing C then leaves A, C', B. The new
                        // order is kept in the tree until button80_Click saves it.
                        treeView2.Nodes.Insert(cnode.PrevNode.Index, tn);
                    }
                    else
                    if (cnode.Level != 0)
                    {
                        cnode.Parent.Nodes.Insert(cnode.PrevNode.Index, tn);
                    }
                    cnode.Remove();
                    cnode = tn;
                    treeView2.SelectedNode = cnode;
                }
            }
        }
    }

}
