/*
 * Keeps an item library as text files and folders under depath, shown in treeView2, and copies a
 * chosen item into Revit element parameters. dataGridView7 edits the item whose file path label107
 * holds: button134 loads that file or its （未计价） file, button81 writes it back, and renames move
 * the matching file or folder and save the tree with treexml.savexml. desfbc.txt holds an edit
 * flag, "0" after a cell edit and "1" after a save, which tree selection and the view switch check
 * before moving on. Under dekmcpath, comboBox43, comboBox42 and comboBox41 pick a library folder,
 * a subfolder and an item file. The item's lines are parsed into strings and written through the
 * 修改参数 command to the element named in dataGridView9. dataGridView10 handlers toggle columns and
 * compute percentage amounts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.IO.Compression;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        #region 定额库
        /// <summary>
        /// Moves the selected node one place down among its siblings. TreeNode.Clone copies the
        /// subtree, so the children move with it. A node that is already last among its siblings
        /// stays put, and nothing happens with no selection.
        /// </summary>
        private void button82_Click(object sender, EventArgs e)
        {
            TreeNode thisnode = treeView2.SelectedNode;

            if (thisnode != null)
            {
                TreeNode Up = new TreeNode();
                // Root nodes move within treeView2.Nodes and deeper nodes move within their
                // parent's Nodes; the steps are otherwise the same.
                if (thisnode.Level == 0)
                {
                    if (thisnode.Index == treeView2.Nodes.Count - 1)
                    {

                    }
                    else
                    {
                        Up = (TreeNode)thisnode.Clone();
                        // The clone goes in after the next sibling, and removing the original
                        // closes the gap. Example: at index 2 with its next sibling at 3, the
                        // clone is inserted at 4 and sits at 3 after the removal.
                        treeView2.Nodes.Insert(thisnode.NextNode.Index + 1, Up);
                        thisnode.Remove();
                        thisnode = Up;
                        // The original node is gone from the tree, so the selection moves onto the
                        // clone.
                        treeView2.SelectedNode = thisnode;
                    }
                }
                else if (thisnode.Level != 0)
                {
                    if (thisnode.Index == thisnode.Parent.Nodes.Count - 1)
                    {

                    }
                    else
                    {
                        Up = (TreeNode)thisnode.Clone();
                        thisnode.Parent.Nodes.Insert(thisnode.NextNode.Index + 1, Up);
                        thisnode.Remove();
                        thisnode = Up;
                        treeView2.SelectedNode = thisnode;
                    }
                }
            }
        }
        /// <summary>
        /// Inserts an empty row at the current row's index, so the current row and the rows below
        /// it shift down by one.
        /// </summary>
        private void button86_Click(object sender, EventArgs e)
        {
            if (dataGridView7.CurrentRow.Index >= 0)
            {
                DataGridViewRow newRow = new DataGridViewRow();
                DataGridViewTextBoxCell newCel = new DataGridViewTextBoxCell();
                newRow.Cells.Add(newCel);
                dataGridView7.Rows.Insert(this.dataGridView7.CurrentRow.Index, newRow);
            }
        }
        /// <summary>
        /// Deletes the row that holds the current cell.
        /// </summary>
        private void button88_Click(object sender, EventArgs e)
        {
            dataGridView7.Rows.RemoveAt(this.dataGridView7.CurrentRow.Index);
        }

        /// <summary>
        /// Switches dataGridView7 between an item's own rows and its （未计价） rows. The button text
        /// names the view that the next click opens. The text "返回" means the unpriced view is
        /// showing, so this click reloads the item file named in label107; any other text opens the
        /// unpriced view. Green marks the unpriced view, and button81 checks that colour to choose
        /// which file to write.
        /// </summary>
        private void button134_Click(object sender, EventArgs e)
        {
            // desfbc.txt holds "0" after a cell edit and "1" after a save. Any pending edit is
            // saved before either view replaces the grid, while the colour still tells button81
            // which file is showing.
            if (File.ReadAllText(depath + "desfbc.txt") == "0")
            {
                this.button81.PerformClick();
            }
            if (button134.Text == "返回")
            {
                if (System.IO.File.Exists(this.label107.Text))
                {
                    // The new-row line stays off while an item is shown; button107 turns it back
                    // on.
                    dataGridView7.AllowUserToAddRows = false;
                    this.comboBox31.Text = "";
                    dataGridView7.Rows.Clear();
                    // Column 2's header shows the selected node's name without its extension.
                    dataGridView7.Columns[2].HeaderCell.Value = treeView2.SelectedNode.Text.Replace(".txt", "");
                    StreamReader dekfr = new StreamReader(this.label107.Text);
                    string str;
                    string[] words = new string[5];
                    int n = 0;
                    // The first line is a header: a code, then optionally a unit after a comma.
                    // Example: "A1,m3" puts A1 in textBox44 and m3 in comboBox31. A line without a
                    // comma is all code and leaves the unit empty.
                    string deka = dekfr.ReadLine();
                    string[] words1 = new string[5];
                    string dekstr = "";
                    string dekzwjl = "";
                    if (deka != null)
                    {
                        if (!deka.Contains(","))
                        {
                            dekstr = deka;
                        }
                        else
                        {
                            words1 = deka.Split(',');
                            dekstr = words1[0];
                            dekzwjl = words1[1];
                        }
                        // Every further line becomes one row, and its comma fields go into the
                        // cells of the same index. A line may therefore carry no more fields than
                        // the grid has columns.
                        while ((str = dekfr.ReadLine()) != null)
                        {
                            dataGridView7.Rows.Add();
                            //赋值
                            words = str.Split(',');
                            for (int i = 0; i < words.Length; i++)
                            {
                                dataGridView7.Rows[n].Cells[i].Value = words[i];
                            }
                            n++;
                        }
                        dekfr.Close();
                        this.textBox44.Text = dekstr;
                        this.comboBox31.Text = dekzwjl;
                        //工作内容
                        string gznrs = this.label107.Text.Replace(treeView2.SelectedNode.Text, treeView2.SelectedNode.Parent.Text + ".txt");
                        if (File.Exists(gznrs))
                        {
                            this.textBox57.Text = File.ReadAllText(gznrs);
                        }
                    }
                    else
                    {
                        // An item file with no header line ends the click here, before the text
                        // changes, so button134 keeps its "返回" text and green colour.
                        dekfr.Close();
                        return;
                    }
                }

                // The text and colour change even when label107 names no existing file. Red shows
                // that an unpriced file exists for this item.
                button134.Text = "未计价";
                button134.ForeColor = System.Drawing.Color.Black;
                if (System.IO.File.Exists(this.label107.Text.Replace(".txt", "（未计价）.txt")))
                {
                    button134.ForeColor = System.Drawing.Color.Red;
                }
            }
            else
            {
                // Green and "返回" are set before loading, so an item without an unpriced file opens
                // an empty grid in this view.
                button134.ForeColor = System.Drawing.Color.Green;
                button134.Text = "返回";
                if (System.IO.File.Exists(this.label107.Text.Replace(".txt", "（未计价）.txt")))
                {
                    dataGridView7.Rows.Clear();
                    StreamReader dekfr = new StreamReader(this.label107.Text.Replace(".txt", "（未计价）.txt"));
                    string str;
                    int n = 0;
                    while ((str = dekfr.ReadLine()) != null)
                    {
                        // Each line of the unpriced file fills the first three cells, so it must
                        // hold at least three comma fields.
                        string[] jjs = str.Split(',');
                        dataGridView7.Rows.Add();
                        dataGridView7.Rows[n].Cells[0].Value = jjs[0];
                        dataGridView7.Rows[n].Cells[1].Value = jjs[1];
                        dataGridView7.Rows[n].Cells[2].Value = jjs[2];
                        n++;
                    }
                    dekfr.Close();
                }
                else
                {
                    dataGridView7.Rows.Clear();
                }
            }
        }

        /// <summary>
        /// Saves dataGridView7 to the file label107 names, or to that item's （未计价） file when
        /// button134 is green. The checks show a message for an empty field; a label107 path
        /// without ".txt" means no item is selected, and nothing is written. A finished save writes
        /// "1" to desfbc.txt, so button134 and treeView2_BeforeSelect do not save again.
        /// </summary>
        private void button81_Click(object sender, EventArgs e)
        {
            if (this.textBox57.Text == "适用范围/工作内容：")
            {
                System.Windows.Forms.MessageBox.Show("\"适用范围/工作内容：\"忘记写了！");
            }
            if (this.comboBox31.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("定额单位不能为空！");
            }
            if (this.textBox44.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("定额编号不能为空！");
            }
            if (!this.label107.Text.Contains(".txt"))
            {
                System.Windows.Forms.MessageBox.Show("请在左侧树目录中选中定额子目！");
            }
            else
            {
                // Drops rows whose first cell is empty, walking backwards so a removal never
                // shifts a row still to be checked. The loop starts at Count - 2, which skips the
                // last row (the new-row line while adding is on), and stops before row 0, which is
                // kept even when empty. Example: rows 0-4 plus the new-row line give Count 6, and
                // rows 4 down to 1 are checked.
                for (int i = dataGridView7.Rows.Count - 2; i > 0; i--)
                {
                    if (Convert.ToString(dataGridView7.Rows[i].Cells[0].Value) == "")
                    {
                        dataGridView7.Rows.RemoveAt(i);
                    }
                }
                // With the new-row line off, Rows.Count below counts only real rows.
                dataGridView7.AllowUserToAddRows = false;
                // Green means the （未计价） view is showing, so only that file is written and the
                // method returns.
                if (button134.ForeColor == System.Drawing.Color.Green)
                {
                    if (treeView2.SelectedNode.Text.Contains(".txt"))
                    {
                        if (dataGridView7.RowCount > 0)
                        {
                            //保存未计价材料
                            StreamWriter dekfw3;
                            // Each row is written as its first three cells joined by commas, the
                            // layout that button134 reads back.
                            dekfw3 = new StreamWriter(this.label107.Text.Replace(".txt", "（未计价）.txt"), false, Encoding.UTF8);
                            for (int i = 0; i < dataGridView7.Rows.Count; i++)
                            {
                                string bh = Convert.ToString(dataGridView7.Rows[i].Cells[0].Value);
                                string mc = Convert.ToString(dataGridView7.Rows[i].Cells[1].Value);
                                string dw = Convert.ToString(dataGridView7.Rows[i].Cells[2].Value);
                                dekfw3.WriteLine(bh + "," + mc + "," + dw);
                            }
                            dekfw3.Close();
                            System.Windows.Forms.MessageBox.Show("未计价材料已保存！");
                            // The flag is set and the method ends here. An empty grid in this view
                            // falls through and writes nothing, because the steps below also need
                            // rows.
                            File.WriteAllText(depath + "desfbc.txt", "1");
                            return;
                        }
                    }
                }

                if (dataGridView7.RowCount > 0)
                {
                    // A "%" in row 0's second cell marks a percentage item, whose node and file
                    // name gain "（%）" before ".txt". Example: "A.txt" becomes "A（%）.txt". label107
                    // changes the same way, so the write below goes to the new name.
                    if (Convert.ToString(dataGridView7.Rows[0].Cells[1].Value) == "%")
                    {
                        if (!treeView2.SelectedNode.Text.Contains("（%）.txt"))
                        {
                            treeView2.SelectedNode.Text = treeView2.SelectedNode.Text.Replace(".txt", "（%）.txt");
                            this.label107.Text = label107.Text.Replace(".txt", "（%）.txt");
                        }
                        StreamWriter dekfwn;
                        dekfwn = new StreamWriter(this.label107.Text, false, Encoding.UTF8);
                        // The header holds the code, the unit and the library name from
                        // comboBox32; button134 reads back only the first two.
                        dekfwn.WriteLine(this.textBox44.Text + "," + this.comboBox31.Text + "," + this.comboBox32.Text);
                        for (int i = 0; i < dataGridView7.Rows.Count; i++)
                        {
                            string bh = Convert.ToString(dataGridView7.Rows[i].Cells[0].Value);
                            string mc = Convert.ToString(dataGridView7.Rows[i].Cells[1].Value);
                            string dw = Convert.ToString(dataGridView7.Rows[i].Cells[2].Value);
                            dekfwn.WriteLine(bh + "," + mc + "," + dw);
                        }
                        dekfwn.Close();
                        System.Windows.Forms.MessageBox.Show(treeView2.SelectedNode.Text + "已保存！");
                        // The file under the name without "（%）" is removed, so a renamed item
                        // leaves no old copy. The node text has changed, so the tree is then saved
                        // to the library's .xml.
                        if (File.Exists(label107.Text.Replace("（%）.txt", ".txt")))
                        {
                            File.Delete(label107.Text.Replace("（%）.txt", ".txt"));
                        }
                        /////////保存树
                        treexml.savexml(treeView2.Nodes, depath + comboBox32.Text + ".xml");
                    }
                    else
                    {
                        StreamWriter dekfw;
                        dekfw = new StreamWriter(this.label107.Text, false, Encoding.UTF8);
                        dekfw.WriteLine(this.textBox44.Text + "," + this.comboBox31.Text + "," + this.comboBox32.Text);
                        int m = dataGridView7.Rows.Count;
                        for (int i = 0; i < m; i++)
                        {
                            // Every column is trimmed and joined with commas. qulstr has three
                            // entries, so this write assumes the grid has at most three columns.
                            // Example: cells "R1", " 工 " and an empty cell give ",R1,工,", the
                            // leading comma is dropped, and "R1,工," is written.
                            string jutxt = "";
                            string[] qulstr = new string[3];
                            for (int j = 0; j < dataGridView7.ColumnCount; j++)
                            {
                                if (dataGridView7.Rows[i].Cells[j].Value != null && dataGridView7.Rows[i].Cells[j].Value.ToString() != "")
                                {
                                    qulstr[j] = dataGridView7.Rows[i].Cells[j].Value.ToString().Trim();
                                }
                                else
                                {
                                    qulstr[j] = "";
                                }
                                jutxt = jutxt + "," + qulstr[j];
                            }
                            jutxt = jutxt.Trim().Remove(0, 1);
                            dekfw.WriteLine(jutxt);
                        }
                        dekfw.Close();
                        System.Windows.Forms.MessageBox.Show(treeView2.SelectedNode.Text.Replace(".txt", "") + "已保存！");
                    }

                    //材料工作内容
                    string gznrs = this.label107.Text.Replace(treeView2.SelectedNode.Text, treeView2.SelectedNode.Parent.Text + ".txt");
                    // The work-content text goes to the parent-named file that button134 reads,
                    // for both percentage and ordinary items.
                    File.WriteAllText(gznrs, this.textBox57.Text, Encoding.UTF8);

                    //删除定额编号
                    gznrs = this.label107.Text.Replace(".txt", "定额编号.txt");
                    // A file named after the item with "定额编号" added is deleted after each save.
                    if (File.Exists(gznrs))
                    {
                        File.Delete(gznrs);
                    }
                    // The edit flag goes back to "1"; only an ordinary or percentage save with at
                    // least one row reaches this line.
                    File.WriteAllText(depath + "desfbc.txt", "1");
                }
            }
        }
        /// <summary>
        /// Moves the current row up by swapping its cell values with the row above, while the rows
        /// themselves stay in place. The values are first copied as strings, so the moved row's
        /// cells hold strings afterwards and null becomes an empty string.
        /// </summary>
        private void button85_Click(object sender, EventArgs e)
        {
            int indext = dataGridView7.CurrentRow.Index;
            if (indext == 0)
            {
                System.Windows.Forms.MessageBox.Show("已经是第一行了!");
                return;
            }
            // The new-row line holds nothing to move, and a row moved into it would be dropped.
            if (dataGridView7.CurrentRow.IsNewRow)
            {
                return;
            }
            List<string> newList = new List<string>();
            for (int i = 0; i < dataGridView7.Columns.Count; i++)
            {
                newList.Add(Convert.ToString(dataGridView7.Rows[indext].Cells[i].Value));
            }
            for (int i = 0; i < dataGridView7.Columns.Count; i++)
            {
                dataGridView7.Rows[indext].Cells[i].Value = dataGridView7.Rows[indext - 1].Cells[i].Value;
                dataGridView7.Rows[indext - 1].Cells[i].Value = newList[i].ToString();
            }
            // The selection and the current cell follow the moved values to indext - 1, so
            // repeated clicks keep moving the same row.
            dataGridView7.Rows[indext - 1].Selected = true;
            dataGridView7.Rows[indext].Selected = false;
            dataGridView7.CurrentCell = dataGridView7.Rows[indext - 1].Cells[0];
        }

        /// <summary>
        /// Moves the current row down by the same value swap as button85_Click. Nothing moves when
        /// the current row is the grid's last row, which is the new-row line while adding is on.
        /// </summary>
        private void button84_Click(object sender, EventArgs e)
        {
            var indext = dataGridView7.CurrentRow.Index;
            if (indext == dataGridView7.RowCount - 1)
            {
                System.Windows.Forms.MessageBox.Show("已经是最后一行了!");
                return;
            }

            List<string> newList = new List<string>();
            for (int i = 0; i < dataGridView7.Columns.Count; i++)
            {
                newList.Add(Convert.ToString(dataGridView7.Rows[indext].Cells[i].Value));
            }
            for (int i = 0; i < dataGridView7.Columns.Count; i++)
            {
                dataGridView7.Rows[indext].Cells[i].Value = dataGridView7.Rows[indext + 1].Cells[i].Value;
                dataGridView7.Rows[indext + 1].Cells[i].Value = newList[i].ToString();
            }
            dataGridView7.Rows[indext + 1].Selected = true;
            dataGridView7.Rows[indext].Selected = false;
            dataGridView7.CurrentCell = dataGridView7.Rows[indext + 1].Cells[0];
        }

        /// <summary>
        /// Any finished cell edit on a loaded item sets desfbc.txt to "0", so the next tree
        /// selection or view switch saves first.
        /// </summary>
        private void dataGridView7_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.label107.Text.Contains(".txt"))
            {
                File.WriteAllText(depath + "desfbc.txt", "0");
            }
        }

        /// <summary>
        /// Before the selection leaves a node with a pending edit, button81 saves it. Because this
        /// runs before the change, the save uses the path label107 holds at that moment.
        /// </summary>
        private void treeView2_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (this.label107.Text.Contains(".txt"))
            {
                if (File.ReadAllText(depath + "desfbc.txt") == "0")
                {
                    this.button81.PerformClick();
                }
            }
        }

        /// <summary>
        /// Renames the selected node and its file or folder on disk. The new path comes from
        /// putting the new name in place of the last occurrence of the node text inside label107. A
        /// path with ".txt" is a file and any other path is a folder.
        /// </summary>
        private void button105_Click(object sender, EventArgs e)
        {
            if (treeView2.SelectedNode != null)
            {
                string st = InputBox("重命名节点对话框", "请输入新的名称：", treeView2.SelectedNode.Text);
                // An empty answer leaves everything unchanged.
                if (st == "")
                {
                    return;
                }
                else
                {
                    if (st != treeView2.SelectedNode.Text)
                    {
                        string lj = this.label107.Text;
                        int po = lj.LastIndexOf(treeView2.SelectedNode.Text);
                        // Example: label107 "...\节\A.txt", node "A.txt" and answer "B.txt" give
                        // "...\节\B.txt". An item's node text includes ".txt", so the answer
                        // replaces the extension too, and the file keeps it only if the user types
                        // it.
                        string lj2 = lj.Substring(0, po) + st + lj.Substring(po + treeView2.SelectedNode.Text.Length);
                        //文件
                        if (lj.Contains(".txt"))
                        {
                            // The file branch is chosen from the old path, whatever the new name
                            // holds.
                            File.Move(lj, lj2);
                            // The item's unpriced-materials file follows it.
                            if (File.Exists(lj.Replace(".txt", "（未计价）.txt")))
                            {
                                File.Move(lj.Replace(".txt", "（未计价）.txt"), lj2.Replace(".txt", "（未计价）.txt"));
                            }
                        }
                        else
                        {
                            Directory.Move(lj, lj2);
                        }
                        //节点        
                        this.label107.Text = lj2;
                        // label107 and the node text are updated together, so later saves and
                        // renames use the new path.
                        treeView2.SelectedNode.Text = st;

                        //保存树
                        treexml.savexml(treeView2.Nodes, depath + comboBox32.Text + ".xml");
                    }
                    else
                    {
                        // An answer equal to the current name shows this message and changes
                        // nothing.
                        System.Windows.Forms.MessageBox.Show("请选择要重命名的节点！");
                    }
                }
            }
        }
        /// <summary>
        /// Renames the library folder under depath and its tree .xml. dek.txt is then rewritten from
        /// the combo items, so it keeps listing the libraries.
        /// </summary>
        private void button106_Click(object sender, EventArgs e)
        {
            // Only a name already in comboBox32's list can be renamed.
            if (comboBox32.Text != "" && comboBox32.Items.Contains(comboBox32.Text))
            {
                string st = "请输入新的定额库名称：";
                string st1 = comboBox32.Text;
                st1 = InputBox("重命名定额库名称对话框", st, comboBox32.Text);

                if (st1 == "")
                {
                    return;
                }
                else
                {
                    if (st1 != comboBox32.Text)
                    {
                        string lj = depath + comboBox32.Text;
                        string lj1 = depath + st1;

                        // The folder moves first; the tree .xml is then copied with overwrite, and
                        // its old copy is deleted.
                        Directory.Move(lj, lj1);
                        if (File.Exists(lj + ".xml"))
                        {
                            File.Copy(lj + ".xml", lj1 + ".xml", true);
                            File.Delete(lj + ".xml");
                        }
                        // The new name is appended to the list, so in dek.txt the renamed library
                        // moves from its old place to the end.
                        comboBox32.Items.Remove(comboBox32.Text);
                        comboBox32.Items.Add(st1);
                        StreamWriter dekfw = new StreamWriter(depath + "dek.txt", false, Encoding.UTF8);
                        for (int i = 0; i < comboBox32.Items.Count; i++)
                        {
                            dekfw.WriteLine(comboBox32.Items[i].ToString());
                        }
                        dekfw.Close();
                    }
                    else
                    {
                        // Answering with the same name only shows this message.
                        System.Windows.Forms.MessageBox.Show("请选择要重命名的节点！");
                    }

                }
            }
        }
        #endregion
        /// <summary>
        /// Copies the selected cells of dataGridView7 to the clipboard in the formats DataGridView
        /// provides, including tab-separated text.
        /// </summary>
        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewEnableCopy(dataGridView7);
        }
        public void DataGridViewEnableCopy(DataGridView dgv)
        {
            Clipboard.SetDataObject(dgv.GetClipboardContent());
        }
        private void 粘贴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGirdViewCellPaste(dataGridView7);
        }
        /// <summary>
        /// Appends clipboard text to dgv as new rows: each non-blank line is one row, and its
        /// tab-separated fields fill the columns from the left. Trimming the whole text drops
        /// leading and trailing blank lines, and TrimEnd('\r') strips the carriage return left by
        /// splitting on '\n'. Example: "1\t2\r\n3\t4" adds rows (1,2) and (3,4). Any exception is
        /// swallowed, so rows added before a failing line stay.
        /// </summary>
        public void DataGirdViewCellPaste(DataGridView dgv)
        {
            try
            {
                //获取剪切板的内容，并按行分割
                string pasteText = Clipboard.GetText();
                if (string.IsNullOrEmpty(pasteText))
                    return;
                string psttxt = pasteText.Trim();
                string[] lines;

                lines = psttxt.Split('\n');
                foreach (string line in lines)
                {
                    if (string.IsNullOrEmpty(line.Trim()))
                        continue;
                    string[] vals = line.TrimEnd('\r').Split('\t');//split data by tab
                    dgv.Rows.Add(vals);
                }

            }
            catch { }
        }

        /// <summary>
        /// Writes clipboard lines down the current column, one per row, starting at the current
        /// cell. Line endings are normalised and trailing newlines cut, so no empty last line
        /// overwrites a cell. When there are more lines than rows below, the index past the end
        /// throws and the catch stops the loop. Example: three lines pasted from row 5 of a 7-row
        /// grid fill rows 5 and 6 only.
        /// </summary>
        private void 粘贴一列ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                //获取剪切板的内容，并按行分割
                string pasteText = Clipboard.GetText();
                string[] lines = pasteText.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
                int m = dataGridView7.CurrentRow.Index;
                int n = dataGridView7.CurrentCell.ColumnIndex;
                foreach (string line in lines)
                {
                    dataGridView7.Rows[m].Cells[n].Value = line;
                    m++;
                }

            }
            catch { }
        }

        /// <summary>
        /// Turns the new-row line back on; button134 and button81 turn it off.
        /// </summary>
        private void button107_Click(object sender, EventArgs e)
        {
            dataGridView7.AllowUserToAddRows = true;
        }

        #region 选择定额库
        /// <summary>
        /// Fills comboBox42 with the subfolder names of the library folder chosen in comboBox43
        /// under dekmcpath.
        /// </summary>
        private void comboBox43_SelectedIndexChanged(object sender, EventArgs e)
        {
            string dekwjj = this.dekmcpath + "\\" + comboBox43.Text;
            DirectoryInfo dirInfo = new DirectoryInfo(dekwjj);
            DirectoryInfo[] dekux = dirInfo.GetDirectories();
            comboBox42.Items.Clear();
            foreach (DirectoryInfo infoi in dekux)
            {
                comboBox42.Items.Add(infoi.Name);
            }
        }

        /// <summary>
        /// jiepath keeps the chosen subfolder for comboBox41_SelectedIndexChanged. Files are listed
        /// without ".txt", leaving out names that contain "上一个添加的定额名称", the subfolder's own name
        /// (the name of the file read below for 工序) or "（未计价）".
        /// </summary>
        private void comboBox42_SelectedIndexChanged(object sender, EventArgs e)
        {
            jiepath = dekmcpath + "\\" + comboBox43.Text + "\\" + comboBox42.Text;
            DirectoryInfo dirInfo = new DirectoryInfo(jiepath);
            FileInfo[] deku = dirInfo.GetFiles();
            comboBox41.Items.Clear();
            foreach (FileInfo infoi in deku)
            {
                if (!infoi.Name.Contains("上一个添加的定额名称") && !infoi.Name.Contains(comboBox42.Text) && !infoi.Name.Contains("（未计价）"))
                {
                    comboBox41.Items.Add(infoi.Name.Replace(".txt", ""));
                }
            }
        }

        /// <summary>
        /// Hovering over a picker opens its list and leaving it closes the list; the other two
        /// pickers below work the same way.
        /// </summary>
        private void comboBox42_MouseMove(object sender, MouseEventArgs e)
        {
            comboBox42.DroppedDown = true;
        }
        private void comboBox42_MouseLeave(object sender, EventArgs e)
        {
            comboBox42.DroppedDown = false;
        }
        private void comboBox41_MouseMove(object sender, MouseEventArgs e)
        {
            comboBox41.DroppedDown = true;
        }
        private void comboBox41_MouseLeave(object sender, EventArgs e)
        {
            comboBox41.DroppedDown = false;
        }
        private void comboBox43_MouseMove(object sender, MouseEventArgs e)
        {
            comboBox43.DroppedDown = true;
        }
        private void comboBox43_MouseLeave(object sender, EventArgs e)
        {
            comboBox43.DroppedDown = false;
        }

        /// <summary>
        /// Reads the chosen item file and writes its parts into parameters of the element whose ID
        /// is in column 9 of dataGridView9's current row. It then shows the item's code in the
        /// current cell and hides the pickers. The parameters may be added first, and the rates
        /// string is written and the project saved before the item values.
        /// </summary>
        private void comboBox41_SelectedIndexChanged(object sender, EventArgs e)
        {
            dataGridView9.Focus();
            dataGridView9.CurrentCell.Selected = true;
            dataGridView9.CurrentCell.ToolTipText = comboBox41.Text;
            string dekgyww = "";
            // The subfolder-named file in jiepath, the file button81 writes work content into,
            // supplies the 工序 value.
            dekgyww = File.ReadAllText(jiepath + "\\" + comboBox42.Text + ".txt");
            string dekwjlj = jiepath + "\\" + comboBox41.Text + ".txt";
            string dekstr = "";
            string dekxxrg = "";
            string dekxxcl = "";
            string dekxxjx = "";
            string dekxxwjc = "";
            string dekxxsbdj = "";
            // Column 5 of the current row becomes the 设备单价 value.
            string dekxzwz = Convert.ToString(this.dataGridView9.CurrentRow.Cells[5].Value);
            // A name ending in "（%）" marks a percentage item, whose file is read as fixed lines
            // without counts.
            if (comboBox41.Text.Substring(comboBox41.Text.Length - 3) == "（%）")
            {
                StreamReader dekfr = new StreamReader(dekwjlj);
                // dekstr is the header line plus the item name from its sixth character on; the
                // first five characters go into the cell at the end. Example: "12345XYZ" adds
                // ",XYZ" to the header and shows "12345".
                dekstr = dekfr.ReadLine() + "," + comboBox41.Text.Substring(5);
                dekxxrg = dekfr.ReadLine();
                dekxxcl = dekfr.ReadLine();
                dekxxjx = dekfr.ReadLine();
                dekxxwjc = dekfr.ReadLine();
                dekfr.Close();
                dekxxcl = dekxxcl + ";" + dekxxjx;
            }
            else
            {
                StreamReader dekfr = new StreamReader(dekwjlj);
                dekstr = dekfr.ReadLine() + "," + comboBox41.Text.Substring(5);
                for (int i = 1; i <= 4; i++)
                {
                    dekxxrg = dekxxrg + ";" + dekfr.ReadLine();
                }
                dekxxrg = dekfr.ReadLine() + dekxxrg;
                // The next line starts with 材料 and a count of the lines that follow; "材料 3,..."
                // gives 3. Only lines with a non-empty third field are kept, each as "," + line +
                // ";", and the last ";" is then cut. Example: "a,b,1" and "c,d,2" give
                // ",a,b,1;,c,d,2".
                string htx = dekfr.ReadLine();
                string[] rrt = htx.Split(',');
                int cln = int.Parse(rrt[0].Replace("材料", "").Trim());
                for (int i = 1; i <= cln; i++)
                {
                    string cltxt = dekfr.ReadLine();
                    string[] csr = cltxt.Split(',');
                    if (csr[2] != "")
                    {
                        dekxxcl = dekxxcl + "," + cltxt + ";";
                    }
                }
                if (dekxxcl != "")
                {
                    dekxxcl = dekxxcl.Remove(dekxxcl.Length - 1);
                }
                // The 机械 block follows with the same layout and filtering.
                string htx1 = dekfr.ReadLine();
                string[] rst1 = htx1.Split(',');
                int rst1n = int.Parse(rst1[0].Replace("机械", "").Trim());
                for (int i = 1; i <= rst1n; i++)
                {
                    string rtxt = dekfr.ReadLine();
                    string[] rst = rtxt.Split(',');
                    if (rst[2] != "")
                    {
                        dekxxjx = dekxxjx + "," + rtxt + ";";
                    }
                }
                if (dekxxjx != "")
                {
                    dekxxjx = dekxxjx.Remove(dekxxjx.Length - 1);
                }
                dekfr.Close();
                //查找”未计价“                
                string dekwjljwjj = dekwjlj.Replace(".txt", "（未计价）.txt");
                if (System.IO.File.Exists(dekwjljwjj))
                {
                    StreamReader dekwjjw = new StreamReader(dekwjljwjj);
                    string dekwjjwv = "";
                    while ((dekwjjwv = dekwjjw.ReadLine()) != null)
                    {
                        dekwjjwv = "," + dekwjjwv;
                        dekxxwjc = dekxxwjc + ";" + dekwjjwv;
                    }
                    dekxxwjc = dekxxwjc.Remove(0, 1);
                }
            }
            nameid = Convert.ToString(this.dataGridView9.CurrentRow.Cells[9].Value);//第9项是族的ID作为识别构件的方式
            //判断读写遗漏参数
            有无参数 dekbwpdxz = new 有无参数();
            有无参数.elemid = nameid;
            有无参数.csmc = "定额";
            dekbwpdxz.Execute(cmdDataForm, ref msgForm, elementsForm);
            添加参数 dekbttj = new 添加参数();
            添加参数.elemid = nameid;
            if (有无参数.gs == 0)
            {
                添加参数.csmc[1] = "定额";
                添加参数.csmc[2] = "人工";
                添加参数.csmc[3] = "材料";
                添加参数.csmc[4] = "机械";
                添加参数.csmc[5] = "设备单价";
                添加参数.csmc[6] = "工序";
                添加参数.csmc[7] = "费率";
                添加参数.csmc[8] = "安装单价";
                添加参数.csmc[9] = "未计价材料";
                添加参数.csgs = 9;
                dekbttj.Execute(cmdDataForm, ref msgForm, elementsForm);
            }
            ElementId fl;
            // The three rates come from Revit global parameters read as strings; of 其他直接费率, only
            // the part after the last comma is used.
            fl = GlobalParametersManager.FindByName(doc, "其他直接费率");
            ElementId lr;
            lr = GlobalParametersManager.FindByName(doc, "利润率");
            ElementId sl;
            sl = GlobalParametersManager.FindByName(doc, "税率");
            Autodesk.Revit.DB.GlobalParameter para = doc.GetElement(fl) as Autodesk.Revit.DB.GlobalParameter;
            StringParameterValue sValue = para.GetValue() as StringParameterValue;
            string theValue = sValue.Value;
            string[] currentValue = theValue.Split(',');
            string pbxs = currentValue[currentValue.Length - 1];
            Autodesk.Revit.DB.GlobalParameter para1 = doc.GetElement(lr) as Autodesk.Revit.DB.GlobalParameter;
            StringParameterValue sValue1 = para1.GetValue() as StringParameterValue;
            string theValue1 = sValue1.Value;
            Autodesk.Revit.DB.GlobalParameter para2 = doc.GetElement(sl) as Autodesk.Revit.DB.GlobalParameter;
            StringParameterValue sValue2 = para2.GetValue() as StringParameterValue;
            string theValue2 = sValue2.Value;
            string jxxz = "";
            string jxxsl = "";
            // 工程性质.txt in docpath sets jxxsl: "0" gives "75", "1" or "2" give "70", and any other
            // content leaves it empty. Without the file a message is shown and no value is
            // written, though the parameters above may already have been added.
            if (File.Exists(docpath + "\\工程性质.txt"))
            {
                jxxz = File.ReadAllText(docpath + "\\工程性质.txt");
                switch (jxxz)
                {
                    case "0":
                        jxxsl = "75";
                        break;
                    case "1":
                    case "2":
                        jxxsl = "70";
                        break;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("到项目划分选项卡中选择机电工程的工程性质！");
                return;
            }

            // The rates value joins four parts with commas. Example: pbxs "3", jxxsl "70" and the
            // rates "7" and "9" give "3,70,7,9".
            string fvstr = pbxs + "," + jxxsl + "," + theValue1 + "," + theValue2;
            //修改参数
            修改参数 dekbtxg = new 修改参数();
            修改参数.elemid = nameid;
            修改参数.csmc = "费率";
            修改参数.csz = fvstr;
            dekbtxg.Execute(cmdDataForm, ref msgForm, elementsForm);//执行写入参数操作
            // The project is saved here, after the rates write and before the item values.
            doc.Save();//保存项目

            // 修改参数 is reused: elemid stays set, and each Execute writes the csmc and csz values
            // set just before it. 安装单价 is written as an empty string.
            修改参数.elemid = nameid;
            修改参数.csmc = "定额";
            修改参数.csz = dekstr;
            dekbtxg.Execute(cmdDataForm, ref msgForm, elementsForm);//执行写入参数操作
            修改参数.csmc = "人工";
            修改参数.csz = dekxxrg;
            dekbtxg.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "材料";
            修改参数.csz = dekxxcl;
            dekbtxg.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "未计价材料";
            修改参数.csz = dekxxwjc;
            dekbtxg.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "机械";
            修改参数.csz = dekxxjx;
            dekbtxg.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "工序";
            修改参数.csz = dekgyww;
            dekbtxg.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "设备单价";
            修改参数.csz = dekxzwz;
            dekbtxg.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "安装单价";
            修改参数.csz = "";
            dekbtxg.Execute(cmdDataForm, ref msgForm, elementsForm);
            // The cell keeps the first five characters of the item name, with the full name as its
            // tooltip. The pickers are then hidden, and tabControl2 returns to width w1.
            dataGridView9.CurrentCell.Value = comboBox41.Text.Substring(0, 5);
            dataGridView9.CurrentCell.ToolTipText = comboBox41.Text;
            label122.Visible = false;
            label121.Visible = false;
            label120.Visible = false;
            comboBox43.Visible = false;
            comboBox42.Visible = false;
            comboBox41.Visible = false;
            this.tabControl2.Width = w1;
        }
        #endregion

        /// <summary>
        /// Either level choice enables button12.
        /// </summary>
        private void radioButton4_Click(object sender, EventArgs e)
        {
            //选择一级项目后 定额类型按钮
            button12.Enabled = true;
        }

        private void radioButton5_Click(object sender, EventArgs e)
        {
            //选择二级项目后 定额类型按钮
            button12.Enabled = true;
        }

        #region 独立费表格设置
        /// <summary>
        /// A click on column 5 or 8 shows or hides column 4 or 7. A click on column 6 fills it as
        /// (col3 + col5) × 0.7 / 100, rounded to two places; for example, 1000 and 200 give 8.4.
        /// Text that fails to parse counts as 0 through TryParse, but an empty column 3 or 5 leaves
        /// column 6 unchanged.
        /// </summary>
        private void dataGridView10_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView10.CurrentCell.ColumnIndex == 5)
            {
                if (dataGridView10.Columns[4].Visible)
                {
                    dataGridView10.Columns[4].Visible = false;
                }
                else
                {
                    dataGridView10.Columns[4].Visible = true;
                }
                dataGridView10.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            if (dataGridView10.CurrentCell.ColumnIndex == 6)
            {
                dataGridView10.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                if (Convert.ToString(dataGridView10.CurrentRow.Cells[3].Value) != "")
                {
                    double d2;
                    Double.TryParse(Convert.ToString(dataGridView10.CurrentRow.Cells[3].Value), out d2);
                    if (Convert.ToString(dataGridView10.CurrentRow.Cells[5].Value) != "")
                    {
                        double d1;
                        Double.TryParse(Convert.ToString(dataGridView10.CurrentRow.Cells[5].Value), out d1);
                        double ssf = (d2 + d1) * 0.7 / 100;
                        ssf = Math.Round(ssf, 2);
                        dataGridView10.CurrentRow.Cells[6].Value = ssf;
                    }
                }
            }
            if (dataGridView10.CurrentCell.ColumnIndex == 8)
            {
                if (dataGridView10.Columns[7].Visible)
                {
                    dataGridView10.Columns[7].Visible = false;
                }
                else
                {
                    dataGridView10.Columns[7].Visible = true;
                }
                dataGridView10.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }
        /// <summary>
        /// Ending an edit in column 4 sets column 5 to col3 × col4 / 100, and an edit in column 7
        /// sets column 8 the same way, both rounded to two places. Example: 1000 and 3 give 30.
        /// Column 6 is not recalculated here; it changes only when clicked.
        /// </summary>
        private void dataGridView10_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            if (dataGridView10.CurrentCell.ColumnIndex == 4)
            {
                dataGridView10.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                if (Convert.ToString(dataGridView10.CurrentRow.Cells[3].Value) != "")
                {
                    double d2;
                    Double.TryParse(Convert.ToString(dataGridView10.CurrentRow.Cells[3].Value), out d2);
                    if (Convert.ToString(dataGridView10.CurrentCell.Value) != "")
                    {
                        double d1;
                        Double.TryParse(Convert.ToString(dataGridView10.CurrentCell.Value), out d1);
                        double sj = d2 * d1 / 100;
                        sj = Math.Round(sj, 2);
                        dataGridView10.CurrentRow.Cells[5].Value = sj;
                    }
                }
            }
            if (dataGridView10.CurrentCell.ColumnIndex == 7)
            {
                dataGridView10.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                if (Convert.ToString(dataGridView10.CurrentRow.Cells[3].Value) != "")
                {
                    double d2;
                    Double.TryParse(Convert.ToString(dataGridView10.CurrentRow.Cells[3].Value), out d2);
                    if (Convert.ToString(dataGridView10.CurrentCell.Value) != "")
                    {
                        double d1;
                        Double.TryParse(Convert.ToString(dataGridView10.CurrentCell.Value), out d1);
                        double sj = d2 * d1 / 100;
                        sj = Math.Round(sj, 2);
                        dataGridView10.CurrentRow.Cells[8].Value = sj;
                    }
                }
            }
        }
        #endregion
    }
}
