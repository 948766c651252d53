/*
 * Drives the material-price grid (dataGridView4) and the copy and paste of quota data between rows
 * of two element grids, inside a Revit add-in form. Editing or double-clicking a price row
 * recalculates its totals only while the shared clchg field is "1". The save button resets clchg
 * to "0" after writing the grid and a fuel-price line to text files under docpath\jcdj. Copying
 * reads about a dozen named parameters of one element into form fields and colours the source
 * cell. Pasting writes those fields to every selected element, adding missing parameters first,
 * and then clears the fields, so each copy serves one paste.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        /// <summary>
        /// Rejects a material name that already appears in column 1 of any other row, whichever
        /// column was edited. A rejected edit selects the clashing row and returns before clchg is
        /// raised, so the row is not recalculated.
        /// </summary>
        private void dataGridView4_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Convert.ToString turns a null cell into "", so an empty name counts as a duplicate
            // of any other row whose name cell is null or empty.
            string mc = Convert.ToString(dataGridView4.CurrentRow.Cells[1].Value);
            if (dataGridView4.CurrentRow.Index > 0)
            {
                // Rows above the current one are scanned first, from nearest to farthest. The
                // first match found is the row that gets selected.
                for (int i = dataGridView4.CurrentRow.Index - 1; i >= 0; i--)
                {
                    if (Convert.ToString(dataGridView4.Rows[i].Cells[1].Value) == mc)
                    {
                        MessageBox.Show("已经有“" + mc + "”这项材料！");
                        dataGridView4.Rows[i].Selected = true;
                        return;
                    }
                }
            }
            // Rows below are scanned next, up to and including the grid's new-row line if it is
            // shown.
            for (int i = dataGridView4.CurrentRow.Index + 1; i < dataGridView4.Rows.Count; i++)
            {
                if (Convert.ToString(dataGridView4.Rows[i].Cells[1].Value) == mc)
                {
                    MessageBox.Show("已经有“" + mc + "”这项材料！");
                    dataGridView4.Rows[i].Selected = true;
                    return;
                }
            }
            // This flag gates the totals in dataGridView4_CellValueChanged. It stays "1" until the
            // save button resets it to "0". CellValueChanged ran before this, so the edit is totalled here.
            clchg = "1";
            // Called directly with the same event arguments, so the totals are computed for the
            // current row even though the grid itself raised no new value change.
            dataGridView4_CellValueChanged(sender, e);
        }

        /// <summary>
        /// A double-click on column 6 or 7 computes a fee from a rate the user types in. A
        /// double-click on column 5 opens the 运杂费 dialog and copies its result into the cell. A
        /// double-click on any other column does nothing.
        /// </summary>
        private void dataGridView4_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The row index is captured once. Every later write in this handler goes to this row.
            int curr=dataGridView4.CurrentRow.Index;

            // The cell is set read-only while the prompt is open and made writable again once the
            // new fee has been written.
            if (dataGridView4.CurrentCell.ColumnIndex == 6)
            {
                dataGridView4.CurrentCell.ReadOnly = true;
                string rec;
                // The prompt repeats until the reply contains no "%". The rate is typed as a plain
                // number, such as 3 for three percent.
                while (true)
                {
                    rec = InputBox("输入采保费率", "请输入采保费率%：", "水泥、碎(砾)石、砂、块石按3%；钢材、油料按2%；其他材料2.5%");
                    if (!rec.Contains("%"))
                    {
                        break;
                    }
                    MessageBox.Show("不要输\"%\"!");
                }                
                // An empty reply ends the handler and leaves the cell's value unchanged.
                if(rec=="")
                {
                    return;
                }
                double rec_;
                if (!double.TryParse(rec, out rec_))
                {
                    MessageBox.Show("采保费率必须为数字！");
                    return;
                }
                if (rec != "")
                {
                     // Non-numeric text, for example "3 percent", was refused above.
                     rec_ = double.Parse(rec) / 100;
                }
                else
                {
                     rec_ = 0;
                }
                double jg = 0;
                // Empty cells in columns 3 to 5 are first set to "0" so that double.Parse can read
                // them. The three values are then added together.
                for (int i=3;i<=5;i++)
                {
                    if (dataGridView4.Rows[curr].Cells[i].Value == null || dataGridView4.Rows[curr].Cells[i].Value.ToString() == "")
                    {
                        dataGridView4.Rows[curr].Cells[i].Value="0";
                    }
                    string cc = dataGridView4.Rows[curr].Cells[i].Value.ToString();
                    jg =jg+ double.Parse(cc);
                }
                // Example: columns 3, 4 and 5 hold 300, 10 and 40, so jg is 350. A reply of "3"
                // gives rec_ 0.03, and cb is Math.Round(10.5, 2), which is 10.5.
                double cb = Math.Round(jg * rec_, 2);
                // Raised before the cell is written, so the CellValueChanged that the write raises
                // recomputes the row totals.
                clchg = "1";                
                dataGridView4.Rows[curr].Cells[6].Value = cb.ToString();
                dataGridView4.CurrentCell.ReadOnly = false;
                // The tooltip keeps the rate exactly as typed, for example "10.5=(原价+包装费+运杂费)×3%".
                dataGridView4.Rows[curr].Cells[6].ToolTipText = cb.ToString() + "=(原价+包装费+运杂费)×" + rec + "%";
            }
            // Same prompt-and-validate flow as column 6, except that the fee is based on column 3
            // alone.
            if (dataGridView4.CurrentCell.ColumnIndex == 7)
            {
                dataGridView4.CurrentCell.ReadOnly = true;
                string rec;
                while (true)
                {
                    rec = InputBox("输入运保费率", "请输入运保费率%：", "不要输入%");
                    if (!rec.Contains("%"))
                    {
                        break;
                    }
                    MessageBox.Show("不要输\"%\"!");
                }                
                if (rec == "")
                {
                    return;
                }
                double rec_;
                if (!double.TryParse(rec, out rec_))
                {
                    MessageBox.Show("运保费率必须为数字！");
                    return;
                }
                if (rec != "")
                {
                    rec_ = double.Parse(rec) / 100;
                }
                else
                {
                    rec_ = 0;
                }
                double yb =0;
                // A null or empty column 3 is read as 0. Example: 300 with a reply of "2" gives
                // Math.Round(300 × 0.02, 2), which is 6.
                if(Convert.ToString(dataGridView4.CurrentRow.Cells[3].Value)!="")
                {
                    yb=double.Parse(Convert.ToString(dataGridView4.CurrentRow.Cells[3].Value));
                }
               
                double yun = Math.Round(yb * rec_, 2);
                clchg = "1";
                dataGridView4.Rows[curr].Cells[7].Value = yun.ToString();
                dataGridView4.CurrentCell.ReadOnly = false;
                dataGridView4.Rows[curr].Cells[7].ToolTipText = yun.ToString() + "=原价×" + rec + "%";
            }
            // The dialog takes its inputs from static fields that must be set before it is
            // constructed: the path, plus the name, code and unit from columns 1, 0 and 2.
            if (dataGridView4.CurrentCell.ColumnIndex == 5)
            {
                运杂费.docpath = docpath;
                运杂费.clmc = Convert.ToString(dataGridView4.CurrentRow.Cells[1].Value);
                运杂费.clbh = Convert.ToString(dataGridView4.CurrentRow.Cells[0].Value);
                运杂费.cldw = Convert.ToString(dataGridView4.CurrentRow.Cells[2].Value);
                // ShowDialog blocks, so the static yunzafei below is read only after the dialog
                // has closed.
                运杂费 yzf = new 运杂费(cmdDataForm, msgForm, elementsForm);
                yzf.ShowDialog();
                // clchg is not changed here, so the row totals update from this write only if
                // clchg is already "1".
                dataGridView4.CurrentRow.Cells[5].Value = 运杂费.yunzafei;
            }
            
        }

        /// <summary>
        /// Recompute the row totals, but only while clchg is "1". Any edit that fails the duplicate
        /// check skips this; CellEndEdit totals the edit that raises clchg.
        /// </summary>
        private void dataGridView4_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Every write below goes to the current row, not to e.RowIndex. Each of these writes
            // is itself a cell value change.
            if(clchg=="1")
            {
                int curr=dataGridView4.CurrentRow.Index;
                double kk = 0;
                // Empty cells in columns 3 to 11 become "0" first, so that every later
                // double.Parse sees a number.
                for(int i=3;i<=11;i++)
                {
                    if (dataGridView4.Rows[curr].Cells[i].Value == null || dataGridView4.Rows[curr].Cells[i].Value.ToString() == "")
                    {
                        dataGridView4.Rows[curr].Cells[i].Value = "0";
                    }
                }
                // Column 8 is the sum of columns 3 to 7. Example: 100, 0, 20, 3 and 2 give 125.
                for(int i=3;i<=7;i++)
                {
                    object cl = dataGridView4.Rows[curr].Cells[i].Value;
                    if (cl != null&&cl.ToString().Trim()!="")
                    {
                        string bn = cl.ToString().Trim();
                        double ih = double.Parse(bn);
                        kk += ih;
                    }
                }
                dataGridView4.Rows[curr].Cells[8].Value = kk.ToString();
                double bu = 0;
                // Column 9 is a reference price. A value of "0" means no comparison, so bu stays
                // 0. Otherwise bu is the amount by which the total in column 8 exceeds it.
                object rb = dataGridView4.Rows[curr].Cells[9].Value;
                if(rb!=null&&rb.ToString().Trim()!="")
                {
                    string bsh = rb.ToString();
                    if (bsh == "0")
                    {
                        bu = 0;
                    }
                    else
                    {
                        bu = kk - double.Parse(bsh);
                    }
                }
                // Column 10 never goes negative. An excess of zero or less is stored as "0".
                if (bu <= 0)
                {
                    dataGridView4.Rows[curr].Cells[10].Value ="0";
                }
                else
                {
                    dataGridView4.Rows[curr].Cells[10].Value = bu.ToString();
                }
                // Column 11 is kk − bu, which equals the column 9 value, whenever there is an
                // excess. Otherwise it copies column 8. With a total of 125: column 9 at 110 gives
                // 15 and 110, and column 9 at 150 gives "0" and 125.
                if (dataGridView4.Rows[curr].Cells[10].Value.ToString() != "0")
                {
                    double bb = kk - bu;
                    dataGridView4.Rows[curr].Cells[11].Value = bb.ToString();
                }
                else
                {
                    dataGridView4.Rows[curr].Cells[11].Value =dataGridView4.Rows[curr].Cells[8].Value;
                }

            }
        }

        /// <summary>
        /// Saves the material grid. It refuses to save while any non-empty name appears twice. It
        /// then writes the price table and a single fuel-price line, and clears clchg.
        /// </summary>
        private void button32_Click(object sender, EventArgs e)
        {
            int i = 0;
            // Clears all selection so that only the duplicate pair found below ends up
            // highlighted.
            for (i = 0; i < dataGridView4.Rows.Count; i++)
            {
                dataGridView4.Rows[i].Selected = false;
            }
            // Each non-empty name is compared with every later row. Empty names are skipped here,
            // unlike in CellEndEdit. The first pair found selects both rows and stops the save
            // before any file is written.
            for (i = 0; i < dataGridView4.Rows.Count; i++)
            {
                string mc = Convert.ToString(dataGridView4.Rows[i].Cells[1].Value);
                if(mc!="")
                {
                for (int j = i + 1; j < dataGridView4.Rows.Count; j++)
                { 
                     if (mc == Convert.ToString(dataGridView4.Rows[j].Cells[1].Value))
                    {
                        MessageBox.Show("有两个相同的“" + mc + "”！要删除一个");
                        dataGridView4.Rows[i].Selected = true;
                        dataGridView4.Rows[j].Selected = true;
                        return;
                    }
                }
                }
            }
            // One line per row, with the 12 cells joined by commas and written as UTF-8. The file
            // is overwritten each time. A null cell is written back as "" so the row always has
            // exactly 12 fields. The new-row line (on after 添加) is no material and is left out.
            StreamWriter sw00 = new StreamWriter(docpath + "\\jcdj\\材料价格表.txt", false, System.Text.Encoding.UTF8);            
            // The loop stops at the first new-row line, so rows after it are not written.
            for (i = 0; i < dataGridView4.RowCount && !dataGridView4.Rows[i].IsNewRow; i++)
            {
                string hh = "";
                // Null cells are set to "" in the grid itself, not only in the output line.
                for (int j =0; j < 12; j++)
                {
                    if (dataGridView4.Rows[i].Cells[j].Value == null)
                    {
                        dataGridView4.Rows[i].Cells[j].Value = "";
                    }
                    string oo = dataGridView4.Rows[i].Cells[j].Value.ToString()+",";
                    hh =hh+ oo;
                }
                // Drops the comma left after the twelfth cell.
                hh = hh.Remove(hh.Length - 1, 1);
                sw00.WriteLine(hh);
            }
            sw00.Close();
            // Despite their names, the first string collects column 11 values of several named
            // materials and the second collects column 10 values of two of them, in the order the
            // rows are met.
            string gasoline = "";
            string diesel = "";
            for (i = 0; i < dataGridView4.RowCount; i++)
            {
                if (Convert.ToString(dataGridView4.Rows[i].Cells[1].Value) == "汽油")
                {
                    // Values for 汽油 and 柴油 are divided by 1000 and rounded to two places. Example:
                    // 9000 becomes "9" and 1500 becomes "1.5". Only these two enter the second
                    // string.
                    gasoline = Math.Round((double.Parse(Convert.ToString(dataGridView4.Rows[i].Cells[11].Value))) / 1000, 2).ToString();
                    diesel = Math.Round((double.Parse(Convert.ToString(dataGridView4.Rows[i].Cells[10].Value))) / 1000, 2).ToString();
                }
                if (Convert.ToString(dataGridView4.Rows[i].Cells[1].Value) == "柴油")
                {
                    gasoline = gasoline + "," + Math.Round(double.Parse(Convert.ToString(dataGridView4.Rows[i].Cells[11].Value)) / 1000, 2).ToString();
                    diesel = diesel + "," + Math.Round(double.Parse(Convert.ToString(dataGridView4.Rows[i].Cells[10].Value)) / 1000, 2).ToString();
                }
                // 电, 风, 水 and 煤 are appended from column 11 as text, without division or rounding.
                if (Convert.ToString(dataGridView4.Rows[i].Cells[1].Value) == "电")
                {
                    gasoline = gasoline + "," + Convert.ToString(dataGridView4.Rows[i].Cells[11].Value);
                }
                if (Convert.ToString(dataGridView4.Rows[i].Cells[1].Value) == "风")
                {
                    gasoline = gasoline + "," + Convert.ToString(dataGridView4.Rows[i].Cells[11].Value);
                }
                if (Convert.ToString(dataGridView4.Rows[i].Cells[1].Value) == "水")
                {
                    gasoline = gasoline + "," + Convert.ToString(dataGridView4.Rows[i].Cells[11].Value);
                }
                if (Convert.ToString(dataGridView4.Rows[i].Cells[1].Value) == "煤")
                {
                    gasoline = gasoline + "," + Convert.ToString(dataGridView4.Rows[i].Cells[11].Value);
                    // Scanning ends at the first 煤 row, so any material placed below it, 汽油 and 柴油
                    // included, is left out of the line.
                    break;
                }
            }
            // Example, with rows in the order 汽油, 柴油, 电, 风, 水, 煤 and the figures above plus 8,
            // 0.8, 0.2, 0.5 and 600: the line is "9,8,0.8,0.2,0.5,600,1.5,1.2".
            gasoline = gasoline + "," + diesel;
            StreamWriter sw = new StreamWriter(docpath + "\\jcdj\\机械燃料价格.txt", false, System.Text.Encoding.UTF8);            
            sw.WriteLine(gasoline);
            sw.Close();
            // From here on, cell edits no longer recalculate totals until something sets clchg
            // back to "1".
            clchg = "0";
            // The success message is shown only while the form field bsh equals 0.
            if(bsh==0)
            {
            MessageBox.Show("保存成功！");
            }
        }

        /// <summary>
        /// After a Yes, inserts a new row directly below the current material. Answering No, or
        /// having no current row, changes nothing.
        /// </summary>
        private void button28_Click(object sender, EventArgs e)
        {
            if (dataGridView4.CurrentRow != null)
            {
                DialogResult res = MessageBox.Show("在“" + Convert.ToString(dataGridView4.CurrentRow.Cells[1].Value) + "”下方添加材料吗？", "提示！", MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    // The new-row line is excluded, so rows are inserted only below real rows.
                    if (dataGridView4.CurrentRow.Index >= 0 && !dataGridView4.CurrentRow.IsNewRow)
                    {
                        DataGridViewRow row = new DataGridViewRow();
                        DataGridViewTextBoxCell item = new DataGridViewTextBoxCell();
                        row.Cells.Add(item);
                        this.dataGridView4.Rows.Insert(dataGridView4.CurrentRow.Index + 1, row);
                    }
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Shows the grid's new-row line, where a material can be typed in at the bottom. The save
        /// loop stops at that line.
        /// </summary>
        private void button30_Click(object sender, EventArgs e)
        {
            dataGridView4.AllowUserToAddRows = true;
        }

        /// <summary>
        /// Deletes the current row after confirmation, except when it is the grid's last row.
        /// </summary>
        private void button31_Click(object sender, EventArgs e)
        {
            if (dataGridView4.CurrentRow != null)
            {
                DialogResult res = MessageBox.Show("确定要删除“" + Convert.ToString(dataGridView4.CurrentRow.Cells[1].Value) + "”这一行吗？", "提示！", MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    // The last row is kept. When the new-row line is shown that row is the
                    // placeholder. Otherwise it is the last real material, which this button
                    // cannot remove.
                    if (dataGridView4.CurrentRow.Index != dataGridView4.RowCount - 1)
                    {
                        dataGridView4.Rows.RemoveAt(dataGridView4.CurrentRow.Index);
                    }
                    else
                    {
                        MessageBox.Show("最后这一行不能删除，其他行随便删！");
                    }
                }
                else
                {
                    return;
                }
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Copies the quota data of one element row so it can be pasted onto other rows. The tab's
        /// caption chooses the grid: "建筑" uses dataGridView2 and "临时" uses dataGridView12. Results
        /// are kept in form fields shared by both tabs, so a copy made on one tab can be pasted on
        /// the other.
        /// </summary>
        private void 复制定额编号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(tabControl2.SelectedTab.Text=="建筑")
            {
                
                    // More than one selected full row is refused. A selection of single cells does
                    // not count toward SelectedRows.
                    if (dataGridView2.SelectedRows.Count > 1)
                    {
                        MessageBox.Show("只能选择一个定额编号！");
                        return;
                    }
                    if (dataGridView2.CurrentRow != null)
                    {
                        // Column 4 must hold a quota number and column 7 an element id longer than
                        // three characters. Otherwise the row cannot be copied.
                        if (Convert.ToString(dataGridView2.CurrentRow.Cells[4].Value) != "" && Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length > 3)
                        {
                            fzmxid = Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value);
                            // The parameter helpers take their input through static fields, so
                            // elemid and csmc must be set before every Execute, and the result is
                            // read back from static members afterwards.
                            有无参数.elemid = fzmxid;
                            有无参数.csmc = "定额";
                            有无参数 wwcs = new 有无参数();
                            wwcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int ddagn = 有无参数.gs;
                            // A gs of 0 means the check found no 定额 parameter on the element, and
                            // the copy is refused with a message.
                            if (ddagn != 0)
                            {

                                读取参数.elemid = fzmxid;
                                读取参数.csmc = "定额";
                                读取参数 gsqj = new 读取参数();
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                denr = 读取参数.csz;
                            if (denr == "")
                            {
                                MessageBox.Show("还没有为“" + Convert.ToString(dataGridView2.CurrentRow.Cells[1].Value) + "”套定额，请先套定额！");
                                return;
                            }
                            else
                            {
                                
                                
                                // fzdebh is set only after a non-empty 定额 value has been read. The
                                // paste guard relies on fzdebh, so a failed copy cannot be pasted.
                                fzdebh = Convert.ToString(dataGridView2.CurrentRow.Cells[4].Value);
                                // The same reader instance is reused. Only csmc changes, because
                                // elemid stays at fzmxid. Each value is read into its own field
                                // straight after its Execute.
                                读取参数.csmc = "人工";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                rgnr = 读取参数.csz;
                                读取参数.csmc = "材料";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                clnr = 读取参数.csz;
                                读取参数.csmc = "机械";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                jxnr = 读取参数.csz;
                                读取参数.csmc = "工序";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                gxnr = 读取参数.csz;
                                读取参数.csmc = "配合";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phnr = 读取参数.csz;
                                读取参数.csmc = "费率";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                flnr = 读取参数.csz;
                                // Paste becomes available only after all seven main values have
                                // been read.
                                粘贴定额编号ToolStripMenuItem.Enabled = true;
                            }
                        }
                        else
                        {
                            MessageBox.Show("还没有为“" + Convert.ToString(dataGridView2.CurrentRow.Cells[1].Value) + "”套定额，请先套定额！");
                            return;
                        }
                        // The 配合 parameters are optional. phdenr is cleared first, so it stays
                        // empty unless the element has a 配合定额 parameter.
                        phdenr = "";
                        // The checker instance created above is reused with the same element id,
                        // only for the 配合定额 name.
                        有无参数.elemid = fzmxid;
                        有无参数.csmc = "配合定额";
                        wwcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                        int ddqu = 有无参数.gs;
                        
                        if(ddqu!=0)
                        {
                                读取参数.elemid = fzmxid;
                            读取参数 gsqj = new 读取参数();
                            读取参数.csmc = "配合定额";
                            // The five other 配合 values are read only when 配合定额 is non-empty.
                            // Otherwise those fields keep whatever they held before.
                            gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                            phdenr = 读取参数.csz;
                            if (phdenr != "")
                            {
                                读取参数.csmc = "配合人工";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phrgnr = 读取参数.csz;
                                读取参数.csmc = "配合材料";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phclnr = 读取参数.csz;
                                读取参数.csmc = "配合机械";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phjxnr = 读取参数.csz;
                                读取参数.csmc = "配合工序";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phgxnr = 读取参数.csz;
                                读取参数.csmc = "配合单价";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phdjnr = 读取参数.csz;
                            }
                        }
                        // The copied cell is kept and coloured red on white so the paste can find
                        // it again and restore its colours.
                        fzcell = dataGridView2.CurrentCell;
                        fzcell.Style.BackColor = System.Drawing.Color.Red;
                        fzcell.Style.ForeColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        MessageBox.Show("当前选择行的定额编号不能复制！");
                        return;
                    }
                }
            }
            // Same steps as the "建筑" branch on dataGridView12, with each failure ending in an
            // if/else chain instead of a return.
            if(tabControl2.SelectedTab.Text=="临时")
            {
                if (dataGridView12.SelectedRows.Count > 1)
                {
                    MessageBox.Show("只能选择一个定额编号！");
                }
                else if (dataGridView12.CurrentRow != null)
                {
                    if (Convert.ToString(dataGridView12.CurrentRow.Cells[4].Value) != "" && Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value).Length > 3)
                    {
                        fzmxid = Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value);
                        有无参数.elemid = fzmxid;
                        有无参数.csmc = "定额";
                        有无参数 wwcs = new 有无参数();
                        wwcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                        int ddagn = 有无参数.gs;
                        if (ddagn != 0)
                        {

                            读取参数.elemid = fzmxid;
                            读取参数.csmc = "定额";
                            读取参数 gsqj = new 读取参数();
                            gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                            denr = 读取参数.csz;
                            if (denr == "")
                            {
                                MessageBox.Show("还没有为“" + Convert.ToString(dataGridView12.CurrentRow.Cells[1].Value) + "”套定额，请先套定额！");
                                return;
                            }
                            else
                            {


                                fzdebh = Convert.ToString(dataGridView12.CurrentRow.Cells[4].Value);
                                读取参数.csmc = "人工";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                rgnr = 读取参数.csz;
                                读取参数.csmc = "材料";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                clnr = 读取参数.csz;
                                读取参数.csmc = "机械";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                jxnr = 读取参数.csz;
                                读取参数.csmc = "工序";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                gxnr = 读取参数.csz;
                                读取参数.csmc = "配合";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phnr = 读取参数.csz;
                                读取参数.csmc = "费率";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                flnr = 读取参数.csz;
                                粘贴定额编号ToolStripMenuItem.Enabled = true;
                            }
                        }
                        else
                        {
                            MessageBox.Show("还没有为“" + Convert.ToString(dataGridView12.CurrentRow.Cells[1].Value) + "”套定额，请先套定额！");
                            return;
                        }
                        // Cleared before the check, so that a 配合 set from an earlier copy is not
                        // pasted with this one.
                        phdenr = "";
                        有无参数.elemid = fzmxid;
                        有无参数.csmc = "配合定额";
                        wwcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                        int ddqu = 有无参数.gs;
                        if (ddqu != 0)
                        {
                            读取参数.elemid = fzmxid;
                            读取参数 gsqj = new 读取参数();
                            读取参数.csmc = "配合定额";
                            gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                            phdenr = 读取参数.csz;
                            if (phdenr != "")
                            {
                                读取参数.csmc = "配合人工";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phrgnr = 读取参数.csz;
                                读取参数.csmc = "配合材料";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phclnr = 读取参数.csz;
                                读取参数.csmc = "配合机械";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phjxnr = 读取参数.csz;
                                读取参数.csmc = "配合工序";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phgxnr = 读取参数.csz;
                                读取参数.csmc = "配合单价";
                                gsqj.Execute(cmdDataForm, ref msgForm, elementsForm);
                                phdjnr = 读取参数.csz;
                            }
                        }
                        // The source is the current cell, which can be in any column of the copied
                        // row.
                        fzcell = dataGridView12.CurrentCell;
                        fzcell.Style.BackColor = System.Drawing.Color.Red;
                        fzcell.Style.ForeColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        MessageBox.Show("当前选择行的定额编号不能复制！");
                    }
                }
            }
        }

        /// <summary>
        /// Writes the copied values to every selected row of the grid on the active tab. Each
        /// qualifying element gets its parameters created if missing and then overwritten.
        /// Afterwards the source cell's colours are reset and all copied fields are cleared, so a
        /// second paste needs a fresh copy.
        /// </summary>
        private void 粘贴定额编号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl2.SelectedTab.Text == "建筑")
            {
                // Both values are non-empty only after a successful copy that has not yet been
                // pasted.
                if (fzdebh != "" && fzmxid != "")
                {
                    // Only fully selected rows count, so selecting single cells gives this
                    // message.
                    if (dataGridView2.SelectedRows.Count == 0)
                    {
                        MessageBox.Show("请选择一行或多行进行粘贴！");
                        return;
                    }
                    // Every row is visited and its Selected flag tested, so rows are pasted in
                    // grid order.
                    for (int i = 0; i < dataGridView2.Rows.Count; i++)
                    {
                        if (dataGridView2.Rows[i].Selected)
                        {
                            string elmid = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                            // Rows without an element id longer than three characters are skipped
                            // quietly, but the fields are still cleared after the loop.
                            if (elmid.Length > 3)
                            {
                                有无参数.elemid = elmid;
                                有无参数.csmc = "定额";
                                有无参数 wwcs = new 有无参数();
                                wwcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                int ddagn = 有无参数.gs;
                                // When the element has no 定额 parameter, nine parameters are
                                // created first, using slots 1 to 9 of the static name array with
                                // csgs set to the count. 名称 and 工程单价 are created here but not
                                // written below.
                                if (ddagn == 0)
                                {
                                    添加参数 djht = new 添加参数();
                                    添加参数.elemid = elmid;
                                    添加参数.csmc[1] = "名称";
                                    添加参数.csmc[2] = "定额";
                                    添加参数.csmc[3] = "人工";
                                    添加参数.csmc[4] = "材料";
                                    添加参数.csmc[5] = "机械";
                                    添加参数.csmc[6] = "配合";
                                    添加参数.csmc[7] = "工序";
                                    添加参数.csmc[8] = "费率";
                                    添加参数.csmc[9] = "工程单价";
                                    添加参数.csgs = 9;
                                    djht.Execute(cmdDataForm, ref msgForm, elementsForm);
                                }
                                // The grid shows the copied quota number at once, before the
                                // parameter writes that follow.
                                dataGridView2.Rows[i].Cells[4].Value = fzdebh;
                                // The seven main values are written one by one by setting the
                                // static name and value before each Execute. The order matches the
                                // order they were read in.
                                修改参数 bjcs = new 修改参数();
                                修改参数.elemid = elmid;
                                修改参数.csmc = "定额";
                                修改参数.csz = denr;
                                bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                修改参数.csmc = "人工";
                                修改参数.csz = rgnr;
                                bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                修改参数.csmc = "材料";
                                修改参数.csz = clnr;
                                bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                修改参数.csmc = "机械";
                                修改参数.csz = jxnr;
                                bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                修改参数.csmc = "配合";
                                修改参数.csz = phnr;
                                bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                修改参数.csmc = "工序";
                                修改参数.csz = gxnr;
                                bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                修改参数.csmc = "费率";
                                修改参数.csz = flnr;
                                bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                // Disabled inside the loop, so the menu is off after the first
                                // element that qualifies. If no row qualifies, it stays enabled
                                // even though the fields are cleared below.
                                粘贴定额编号ToolStripMenuItem.Enabled = false;
                                // The six 配合 values are written only when the copy found a
                                // non-empty 配合定额. Any missing 配合 parameters are created first, six
                                // at once.
                                if (phdenr != "")
                                {
                                    有无参数.elemid = elmid;
                                    有无参数.csmc = "配合定额";
                                    wwcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    int ddqu = 有无参数.gs;
                                    if (ddqu == 0)
                                    {
                                        添加参数 djht = new 添加参数();
                                        添加参数.elemid = elmid;
                                        添加参数.csmc[1] = "配合定额";
                                        添加参数.csmc[2] = "配合人工";
                                        添加参数.csmc[3] = "配合材料";
                                        添加参数.csmc[4] = "配合机械";
                                        添加参数.csmc[5] = "配合工序";
                                        添加参数.csmc[6] = "配合单价";
                                        添加参数.csgs = 6;
                                        djht.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    }
                                    修改参数.elemid = elmid;
                                    修改参数.csmc = "配合定额";
                                    修改参数.csz = phdenr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    修改参数.csmc = "配合人工";
                                    修改参数.csz = phrgnr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    修改参数.csmc = "配合材料";
                                    修改参数.csz = phclnr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    修改参数.csmc = "配合机械";
                                    修改参数.csz = phjxnr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    修改参数.csmc = "配合工序";
                                    修改参数.csz = phgxnr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    修改参数.csmc = "配合单价";
                                    修改参数.csz = phdjnr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                }
                            }
                        }
                    }
                    // fzcell is non-null at this point, because a copy that sets fzdebh always
                    // sets it too.
                    fzcell.Style.BackColor = System.Drawing.Color.White;
                    fzcell.Style.ForeColor = System.Drawing.Color.Black;
                    MessageBox.Show("粘贴完成！");
                    // Every copied field goes back to "", which turns the next paste into the
                    // "还没有复制定额编号" message.
                    fzcell = null;
                    fzdebh = "";
                    fzmxid = "";
                    denr = "";
                    rgnr = "";
                    clnr = "";
                    jxnr = "";
                    phnr = "";
                    gxnr = "";
                    flnr = "";
                    phdenr = "";
                    phrgnr = "";
                    phclnr = "";
                    phjxnr = "";
                    phgxnr = "";
                    phdjnr = "";
                }
                else
                {
                    MessageBox.Show("还没有复制定额编号！");
                    return;
                }
            }
            // Same steps as the "建筑" paste on dataGridView12. The empty-selection case ends in an
            // else branch here, so the colours and fields are left as they are.
            if (tabControl2.SelectedTab.Text == "临时")
            {

                if (fzdebh != "" && fzmxid != "")
                {
                    if (dataGridView12.SelectedRows.Count == 0)
                    {
                        MessageBox.Show("请选择一行或多行进行粘贴！");
                    }
                    else
                    {
                        for (int i = 0; i < dataGridView12.Rows.Count; i++)
                        {
                            if (dataGridView12.Rows[i].Selected)
                            {
                                string elmid = Convert.ToString(dataGridView12.Rows[i].Cells[7].Value);
                                // Same rule as above: an id of three characters or fewer skips the
                                // row.
                                if (elmid.Length > 3)
                                {
                                    有无参数.elemid = elmid;
                                    有无参数.csmc = "定额";
                                    有无参数 wwcs = new 有无参数();
                                    wwcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    int ddagn = 有无参数.gs;
                                    if (ddagn == 0)
                                    {
                                        添加参数 djht = new 添加参数();
                                        添加参数.elemid = elmid;
                                        添加参数.csmc[1] = "名称";
                                        添加参数.csmc[2] = "定额";
                                        添加参数.csmc[3] = "人工";
                                        添加参数.csmc[4] = "材料";
                                        添加参数.csmc[5] = "机械";
                                        添加参数.csmc[6] = "配合";
                                        添加参数.csmc[7] = "工序";
                                        添加参数.csmc[8] = "费率";
                                        添加参数.csmc[9] = "工程单价";
                                        添加参数.csgs = 9;
                                        djht.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    }
                                    dataGridView12.Rows[i].Cells[4].Value = fzdebh;
                                    修改参数 bjcs = new 修改参数();
                                    修改参数.elemid = elmid;
                                    修改参数.csmc = "定额";
                                    修改参数.csz = denr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    修改参数.csmc = "人工";
                                    修改参数.csz = rgnr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    修改参数.csmc = "材料";
                                    修改参数.csz = clnr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    修改参数.csmc = "机械";
                                    修改参数.csz = jxnr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    修改参数.csmc = "配合";
                                    修改参数.csz = phnr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    修改参数.csmc = "工序";
                                    修改参数.csz = gxnr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    修改参数.csmc = "费率";
                                    修改参数.csz = flnr;
                                    bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    粘贴定额编号ToolStripMenuItem.Enabled = false;
                                    if (phdenr != "")
                                    {
                                        有无参数.elemid = elmid;
                                        有无参数.csmc = "配合定额";
                                        wwcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        int ddqu = 有无参数.gs;
                                        if (ddqu == 0)
                                        {
                                            添加参数 djht = new 添加参数();
                                            添加参数.elemid = elmid;
                                            添加参数.csmc[1] = "配合定额";
                                            添加参数.csmc[2] = "配合人工";
                                            添加参数.csmc[3] = "配合材料";
                                            添加参数.csmc[4] = "配合机械";
                                            添加参数.csmc[5] = "配合工序";
                                            添加参数.csmc[6] = "配合单价";
                                            添加参数.csgs = 6;
                                            djht.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        }
                                        修改参数.elemid = elmid;
                                        修改参数.csmc = "配合定额";
                                        修改参数.csz = phdenr;
                                        bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        修改参数.csmc = "配合人工";
                                        修改参数.csz = phrgnr;
                                        bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        修改参数.csmc = "配合材料";
                                        修改参数.csz = phclnr;
                                        bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        修改参数.csmc = "配合机械";
                                        修改参数.csz = phjxnr;
                                        bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        修改参数.csmc = "配合工序";
                                        修改参数.csz = phgxnr;
                                        bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        修改参数.csmc = "配合单价";
                                        修改参数.csz = phdjnr;
                                        bjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    }
                                }
                            }
                        }
                        // Reached only when at least one row was selected, whether or not any of
                        // them qualified.
                        fzcell.Style.BackColor = System.Drawing.Color.White;
                        fzcell.Style.ForeColor = System.Drawing.Color.Black;
                        MessageBox.Show("粘贴完成！");
                        fzcell = null;
                        fzdebh = "";
                        fzmxid = "";
                        denr = "";
                        rgnr = "";
                        clnr = "";
                        jxnr = "";
                        phnr = "";
                        gxnr = "";
                        flnr = "";
                        phdenr = "";
                        phrgnr = "";
                        phclnr = "";
                        phjxnr = "";
                        phgxnr = "";
                        phdjnr = "";
                    }
                }
                else
                {
                    MessageBox.Show("还没有复制定额编号！");
                }
            }
        }
    }
    
}
