/*
 * Handles mouse work on the estimate grid dataGridView11 and the dialogs it opens. A single click
 * does one or more of these: sets which context menu items are enabled, selects and shows the
 * row's Revit element, collapses or expands child rows from column 0, places quota selectors under
 * column 4, or fills an equipment price from 设备单价表.txt for column 5, opening a search dialog when
 * no line matches. A double click in column 6 loads a quota breakdown into dataGridView8 through
 * fmload, adds unpriced material rows, and turns one value of that breakdown into an installation
 * unit price. Prices go to the element through the static fields of 修改参数, then into the grid, and
 * then button113's Click handler is raised. A row counts as an element row only when cell 9 holds
 * more than three characters; that text is parsed as the element id. button21_Click repeats a
 * column 6 double click for each qualifying row of dataGridView9 through that grid's own handler.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;

using Form = System.Windows.Forms.Form;
using MessageBox = System.Windows.Forms.MessageBox;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        /// <summary>
        /// Single-click handler. Each block below tests CurrentCell.ColumnIndex on its own, so one
        /// click can run several of them: for example, column 5 runs the menu, model and equipment
        /// price blocks.
        /// </summary>
        private void dataGridView11_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView11.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            if (dataGridView11.CurrentRow != null)
            {
                // Columns 2, 3, 5 and 6 each enable one of the four context menu items and disable
                // the other three. A click in any other column leaves the four menu states as they
                // were.
                if (dataGridView11.CurrentCell.ColumnIndex == 2)
                {
                    toolStripMenuItem13.Enabled = true;
                    toolStripMenuItem14.Enabled = false;
                    设备单价ToolStripMenuItem.Enabled = false;
                    安装费率ToolStripMenuItem1.Enabled = false;
                }
                if (dataGridView11.CurrentCell.ColumnIndex == 3)
                {
                    toolStripMenuItem14.Enabled = true;
                    toolStripMenuItem13.Enabled = false;
                    设备单价ToolStripMenuItem.Enabled = false;
                    安装费率ToolStripMenuItem1.Enabled = false;
                }
                if (dataGridView11.CurrentCell.ColumnIndex == 5)
                {
                    设备单价ToolStripMenuItem.Enabled = true;
                    toolStripMenuItem13.Enabled = false;
                    toolStripMenuItem14.Enabled = false;
                    安装费率ToolStripMenuItem1.Enabled = false;
                }
                if (dataGridView11.CurrentCell.ColumnIndex == 6)
                {
                    安装费率ToolStripMenuItem1.Enabled = true;
                    设备单价ToolStripMenuItem.Enabled = false;
                    toolStripMenuItem13.Enabled = false;
                    toolStripMenuItem14.Enabled = false;
                }

                // Any column except 6 switches the right-hand area back to the model view host and
                // hides the quota panel controls that the column 6 double click shows.
                if (dataGridView11.CurrentCell.ColumnIndex != 6)
                {
                    button10.Visible = true;
                    elementHost1.Visible = true;
                    dataGridView8.Visible = false;
                    label109.Visible = false;
                    label110.Visible = false;
                    label111.Visible = false;
                    textBox63.Visible = false;
                    textBox64.Visible = false;
                    textBox65.Visible = false;
                    button97.Visible = false;
                    button98.Visible = false;
                    button103.Visible = false;
                    groupBox22.Visible = false;
                    groupBox23.Visible = false;
                    pictureBox1.Visible = false;
                    //分为具体构件行和分类行，只需显示具体构件行模型
                    if (Convert.ToString(dataGridView11.CurrentRow.Cells[9].Value).Length > 3)
                    {
                        string sd = Convert.ToString(dataGridView11.CurrentRow.Cells[9].Value);
                        // int.Parse throws a FormatException if cell 9 holds text that is not a
                        // whole number.
                        int sg = int.Parse(sd);

                        ElementId elemId = new ElementId(sg);
                        Element ele = doc.GetElement(elemId);
                        Autodesk.Revit.DB.View view = doc.ActiveView;
                        // Only an element that exists, can be hidden in the active view and is
                        // shown there now gets selected and captioned. Otherwise label123 keeps
                        // the state it already had.
                        if (ele != null && ele.CanBeHidden(view))
                        {
                            if (!ele.IsHidden(view))//显示隐藏族
                            {
                                IList<ElementId> ids = new List<ElementId>();
                                ids.Add(elemId);
                                // The selection is replaced by this one id, inside a transaction
                                // named "选择模型" that is committed right away.
                                Transaction trans = new Transaction(doc, "选择模型");
                                Selection selection = this.uidoc.Selection;
                                trans.Start();
                                selection.SetElementIds(ids);
                                trans.Commit();
                                // ShowElements is given the element id, so any element kind can be
                                // shown.
                                uidoc.ShowElements(elemId);
                                label123.Visible = true;
                                // The caption shows the element's "名称" parameter, or is empty when
                                // the element has none.
                                Parameter mcParam = ele.LookupParameter("名称");
                                label123.Text = mcParam != null ? mcParam.AsString() : "";
                            }
                        }
                    }
                    else
                    {
                        label123.Visible = false;
                    }
                }
            }

            #region 给数据表中的分类行所对应的具体构件行设置模型可见
            // Clicking column 0 collapses or expands the direct children of the clicked row. A
            // direct child is a later row whose column 0 text is the clicked text plus "." plus a
            // part with no further dot. With b = "1", "1.3" matches, while "1.3.2" and "12.1" do
            // not. The length test makes sure the part after the dot is not empty before Substring
            // runs.
            if (dataGridView11.CurrentCell.ColumnIndex == 0)
            {
                int a = dataGridView11.CurrentCell.RowIndex;
                string b = Convert.ToString(dataGridView11.Rows[a].Cells[0].Value);//选中的行“*.0”列值
                // The first pass flips each direct child's visibility. The clicked cell turns red
                // with white text when a child is hidden and white with black text when it is
                // shown, so the colour marks a collapsed group.
                for (int j = a + 1; j < dataGridView11.Rows.Count; j++)//给兄弟行/列设置为不可见
                {
                    string c = Convert.ToString(dataGridView11.Rows[j].Cells[0].Value);//选中的行下一行的“*.0”列值
                    if (c.Length > b.Length + 1)
                    {
                        if (c.Substring(0, b.Length + 1) == b + "." && !c.Substring(b.Length + 1).Contains("."))//当两行序号"*.0"中小数点前面部分一致时，比如"1."            
                        {
                            if (dataGridView11.Rows[j].Visible)//隐藏兄弟行
                            {
                                dataGridView11.Rows[j].Visible = false; //将某一行设置为不可见  
                                dataGridView11.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                dataGridView11.CurrentCell.Selected = false;
                                //改变背景色            
                                dataGridView11.CurrentCell.Style.BackColor = System.Drawing.Color.Red;
                                dataGridView11.CurrentCell.Style.ForeColor = System.Drawing.Color.White;
                            }
                            else//显示兄弟行
                            {
                                dataGridView11.Rows[j].Visible = true;//将某一行设置为可见
                                dataGridView11.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                dataGridView11.CurrentCell.Selected = true;
                                //改变背景色             
                                dataGridView11.CurrentCell.Style.BackColor = System.Drawing.Color.White;
                                dataGridView11.CurrentCell.Style.ForeColor = System.Drawing.Color.Black;
                            }
                        }
                    }
                }
                // The second pass walks the rows again after the flip. For each direct child it
                // finds visible, it looks at the first row after the clicked row that is long
                // enough to test, and shows it if it is a direct child. At the first direct child
                // it finds hidden, it hides every direct child below the clicked row and leaves
                // the outer loop.
                for (int j = a + 1; j < dataGridView11.Rows.Count; j++)//给对应行/列设置为可见或不可见
                {
                    string c = Convert.ToString(dataGridView11.Rows[j].Cells[0].Value);//选中的行下一行的“*.0”列值
                    if (c.Length > b.Length + 1)
                    {
                        if (c.Substring(0, b.Length + 1) == b + "." && !c.Substring(b.Length + 1).Contains("."))//当两行序号"*.0"中小数点前面部分一致时，比如"1."                      
                        {
                            if (dataGridView11.Rows[j].Visible)//隐藏
                            {
                                for (int m = a + 1; m < dataGridView11.Rows.Count; m++)
                                {
                                    string n = Convert.ToString(dataGridView11.Rows[m].Cells[0].Value);
                                    if (n.Length > b.Length + 1)
                                    {
                                        if (n.Substring(0, b.Length + 1) == b + "." && !n.Substring(b.Length + 1).Contains(".")) //当两序号"*.0"中小数点前面部分一致时，比如"1."                                               
                                        {
                                            dataGridView11.Rows[m].Visible = true;//将某一行设置为可见
                                            dataGridView11.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                            dataGridView11.CurrentCell.Selected = true;
                                            //改变背景色             
                                            dataGridView11.CurrentCell.Style.BackColor = System.Drawing.Color.White;
                                            dataGridView11.CurrentCell.Style.ForeColor = System.Drawing.Color.Black;
                                        }
                                        // The break follows the match test, so only the first row
                                        // long enough to compare is looked at, whether it matched
                                        // or not.
                                        break;
                                    }
                                }
                            }
                            else//显示
                            {
                                for (int m = a + 1; m < dataGridView11.Rows.Count; m++)
                                {
                                    string n = Convert.ToString(dataGridView11.Rows[m].Cells[0].Value);
                                    if (n.Length > b.Length + 1)
                                    {
                                        if (n.Substring(0, b.Length + 1) == b + "." && !n.Substring(b.Length + 1).Contains(".")) //当两序号"*.0"中小数点前面部分一致时，比如"1."                                               
                                        {
                                            dataGridView11.Rows[m].Visible = false; //将某一行设置为不可见                                                
                                            dataGridView11.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                            dataGridView11.CurrentCell.Selected = false;
                                            //改变背景色           
                                            dataGridView11.CurrentCell.Style.BackColor = System.Drawing.Color.Red;
                                            dataGridView11.CurrentCell.Style.ForeColor = System.Drawing.Color.White;
                                        }
                                    }
                                }
                                // This break ends the outer loop after the first hidden child has
                                // been handled.
                                break;
                            }
                        }
                    }
                }
            }
            #endregion

            //下面的语句用来隐藏三个定额选择控件
            if (dataGridView11.CurrentCell.ColumnIndex != 4)   //当当前列不是4列时即跳来跳去时把控件隐藏了
            {
                // Leaving column 4 hides the three quota selector combo boxes and their labels and
                // sets tabControl2 back to width w1.
                label128.Visible = false;
                label127.Visible = false;
                label126.Visible = false;
                comboBox45.Visible = false;
                comboBox44.Visible = false;
                comboBox39.Visible = false;
                tabControl2.Width = w1;
            }

            // A click on column 4 of an element row places the three quota selectors over the
            // grid, just under the clicked cell.
            if (dataGridView11.CurrentCell.ColumnIndex == 4 && Convert.ToString(dataGridView11.CurrentRow.Cells[9].Value).Length > 3)//当用鼠标点击的单元格列在4列时即“定额编号”列时
            {
                k = 0;
                comboBox45.DroppedDown = false;
                int cellx = 0, celly = 0, cellxx, cellyy;
                // cellx adds up the widths of the displayed columns to the left of the clicked
                // one, which gives that column's left edge inside the data area.
                for (int i = dataGridView11.FirstDisplayedCell.ColumnIndex; i < e.ColumnIndex; i++)
                {
                    cellx = cellx + dataGridView11.Columns[i].Width;//dataGridView11.FirstDisplayedCell.ColumnIndex从第几列开始显示
                }
                // The row loop runs through e.RowIndex + 1, so celly is the bottom edge of the row
                // below the clicked one, and the selectors sit there.
                for (int i = dataGridView11.FirstDisplayedCell.RowIndex; i < e.RowIndex + 2; i++)
                {
                    celly = celly + dataGridView11.Rows[i].Height;//dataGridView11.FirstDisplayedCell.RowIndex从第几行开始显示
                }
                // Example: row headers 40 px wide, first displayed column 0, columns 0–3 each 80
                // px and column 4 100 px. Then cellx = 320 and cellxx = 40 + 320 + 50 − 6 = 404,
                // close to the middle of the clicked cell.
                cellxx = dataGridView11.RowHeadersWidth + cellx + dataGridView11.Columns[dataGridView11.CurrentCell.ColumnIndex].Width / 2 - 6;              
                cellyy = dataGridView11.ColumnHeadersHeight + celly - 5;
                label128.Visible = true;
                label127.Visible = true;
                label126.Visible = true;
                comboBox45.Visible = true;
                comboBox44.Visible = true;
                comboBox39.Visible = true;
                // Each label sits 15 px above its combo box. The boxes are placed side by side,
                // shifted by the widths of comboBox43 and comboBox42.
                label128.Left = cellxx;
                label128.Top = cellyy - 15;
                comboBox45.Left = cellxx;
                comboBox45.Top = cellyy;
                label127.Left = cellxx + comboBox43.Width;
                label127.Top = cellyy - 15;
                comboBox44.Left = cellxx + comboBox43.Width;
                comboBox44.Top = cellyy;
                label126.Left = cellxx + comboBox43.Width + comboBox42.Width;
                label126.Top = cellyy - 15;
                comboBox39.Left = cellxx + comboBox43.Width + comboBox42.Width;
                comboBox39.Top = cellyy;
                // tabControl2 is widened so the third box plus 10 px fits. The column 4 test above
                // puts the width back when a different column is clicked.
                tabControl2.Width = cellxx + comboBox45.Width + comboBox44.Width + comboBox39.Width + 10;
            }

            // A click on column 5 of an element row sets the equipment unit price. If 设备单价表.txt
            // does not exist, nothing happens.
            if (dataGridView11.CurrentCell.ColumnIndex == 5 && Convert.ToString(dataGridView11.CurrentRow.Cells[9].Value).Length > 3)//当用鼠标点击的单元格列在5列时即“设备单价”列时
            {
                string nameid = Convert.ToString(dataGridView11.CurrentRow.Cells[9].Value);
                string eqname = Convert.ToString(dataGridView11.CurrentRow.Cells[1].Value);//需要与“设备类”的“名称”相匹配
                string moban = "";
                if (System.IO.File.Exists(docpath + "\\jcdj\\设备单价表.txt"))
                {
                    StreamReader streamReader = new StreamReader(docpath + "\\jcdj\\设备单价表.txt");
                    string lineStr = "";
                    // The file is read as comma-separated lines. The first line whose field 1
                    // equals the row name in cell 1 gives field 9 as the price, and no further
                    // lines are read.
                    while ((lineStr = streamReader.ReadLine()) != null)
                    {
                        string[] namesplit = lineStr.Split(new char[] { ',' });
                        if (eqname == namesplit[1])
                        {
                            moban = namesplit[9];                          
                            break;
                        }                       
                    }
                    streamReader.Close();
                    // An empty moban means no line matched, or the matching line had an empty
                    // field 9.
                    if (moban != "")
                    {
                        // The element id, parameter name and value are set on static fields of
                        // 修改参数 before Execute runs. The grid cell then gets the same value, and
                        // button113's Click handler is raised.
                        修改参数.elemid = nameid ;
                        修改参数 jj = new 修改参数();
                        修改参数.csmc = "设备单价";
                        修改参数.csz = moban;
                        jj.Execute(cmdDataForm, ref msgForm, elementsForm);

                        dataGridView11.CurrentRow.Cells[5].Value = moban;
                        button113.PerformClick();                
                    }
                    else
                    {
                        // With no match, a modal picker is built in code. sbForm, tb and sbcb are
                        // fields, not locals, so the dialog handlers qd1_Click, cx_Click and
                        // xj1_Click can reach them.
                        sbForm = new Form();
                        sbForm.Text = "设备对话框";
                        Label label;//创建标签控件
                        label = new Label(); //实例化标签
                        label.Text = "查询";
                        label.Left = 3;
                        label.Top = 6;
                        label.Parent = sbForm;
                        label.AutoSize = true;

                       tb = new System.Windows.Forms.TextBox();//创建一个文本框
                        tb.Text = "设备名称关键词";
                        tb.Left = label.Width + 5;
                        tb.Top = 3;
                        tb.Width = 100;
                    
                        Button button9 = new Button();
                        button9.Text = "查询";
                        button9.Left = tb.Left+ tb.Width+3;
                        button9.Top = tb.Top;
                        button9.Width = 40;
                        button9.Height = 22;
                        
                        sbcb = new System.Windows.Forms.ComboBox();//创建下拉列表框comboBox
                        sbcb.Left = 3;
                        // The query button is 22 px high, so the combo box starts at Top 25. 确定
                        // sits right of it at Top 24, and 新建 sits above 确定 at Top 3, in the same
                        // row as the query button.
                        sbcb.Top = button9.Height + 3;
                        sbcb.Width = label.Width + tb.Width + button9.Width + 10;

                        Button button8 = new Button();
                        button8.Text = "确定";
                        button8.Left = sbcb.Width + 3;
                        button8.Top = sbcb.Top-1;
                        button8.Width = 40;
                        button8.Height = 22;
                        button8.Text = "确定";                      

                        Button button1 = new Button();
                        button1.Text = "新建";
                        button1.Left = button8.Left;
                        button1.Top = button8.Top-21;
                        button1.Width = 40;
                        button1.Height = 22;

                        label.Parent = sbForm;
                        tb.Parent = sbForm;
                        button9.Parent = sbForm;
                        sbcb.Parent = sbForm;
                        button8.Parent = sbForm;
                        button1.Parent = sbForm;
                        sbForm.Width = sbcb.Width + button8.Width + 20;
                        sbForm.Height = 100;
                        sbForm.StartPosition = FormStartPosition.Manual;

                        // The dialog position uses the same cell-offset arithmetic as the quota
                        // selectors, moved 50 px to the right. StartPosition.Manual makes Left and
                        // Top take effect.
                        int cellx = 0, celly = 0, cellxx, cellyy;
                        for (int i = dataGridView11.FirstDisplayedCell.ColumnIndex; i < e.ColumnIndex; i++)
                        {
                            cellx = cellx + dataGridView11.Columns[i].Width;//dataGridView11.FirstDisplayedCell.ColumnIndex从第几列开始显示
                        }
                        for (int i = dataGridView11.FirstDisplayedCell.RowIndex; i < e.RowIndex + 2; i++)
                        {
                            celly = celly + dataGridView11.Rows[i].Height;//dataGridView11.FirstDisplayedCell.RowIndex从第几行开始显示
                        }
                        cellxx = dataGridView11.RowHeadersWidth + cellx + dataGridView11.Columns[dataGridView11.CurrentCell.ColumnIndex].Width / 2 - 6;
                        cellyy = dataGridView11.ColumnHeadersHeight + celly - 5;
                        sbForm.Left = cellxx + 50;
                        sbForm.Top = cellyy;

                        // The handlers are attached before ShowDialog, which blocks until the
                        // dialog is closed.
                        sbForm.Load += new System.EventHandler(sbForm_Load);
                        button8.Click += new System.EventHandler(qd1_Click);
                        button9.Click += new System.EventHandler(cx_Click);
                        button1.Click += new System.EventHandler(xj1_Click);
                        sbForm.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// "新建" copies the row name into a new row of the price list grid on tab 2, sub-tab 8,
        /// so a new equipment price can be entered there.
        /// </summary>
        private void xj1_Click(object sender, EventArgs e)
        {
            string name = Convert.ToString( dataGridView11. CurrentRow.Cells[1].Value);
            tabControl1.SelectedIndex = 2;//切换选项卡
            tabControl3.SelectedIndex = 8;
            // Both the name and the tab switches are handled before the picker closes, and the new
            // row is added after it.
            sbForm.Close();//关闭选择设备窗口，否则此函数无效
            // The name is put in a new row and the grid is scrolled to it.
            int h = dataGridView10.Rows.Add();
            dataGridView10.Rows[h].Cells[1].Value = name;
            dataGridView10.Rows[h].Cells[1].Selected = true;
            dataGridView10.FirstDisplayedScrollingRowIndex = h;
        }


        /// <summary>
        /// 确定 in the equipment picker looks up the combo box text in the same price file, with the
        /// same first-match rule. On a match it writes the price to the element and to cell 5 and
        /// sets a tooltip naming the chosen entry. The dialog closes whether or not a line matched.
        /// </summary>
        private void qd1_Click(object sender, EventArgs e)
        {
            string name = sbcb.Text;
            string moban = "";
            if (System.IO.File.Exists(docpath + "\\jcdj\\设备单价表.txt"))
            {
                StreamReader streamReader = new StreamReader(docpath + "\\jcdj\\设备单价表.txt");
                string lineStr = "";
                while ((lineStr = streamReader.ReadLine()) != null)
                {
                    string[] namesplit = lineStr.Split(new char[] { ',' });
                    if (name == namesplit[1])
                    {
                        moban = namesplit[9];                      
                        break;
                    }                   
                }
                streamReader.Close();
                if (moban != "")
                {
                    // The target is still the current row of dataGridView11, because the modal
                    // picker was opened from that row and the grid cannot change while it is open.
                    string nameid = Convert.ToString(dataGridView11.CurrentRow.Cells[9].Value);
                    修改参数.elemid = nameid;
                    修改参数 jj = new 修改参数();
                    修改参数.csmc = "设备单价";
                    修改参数.csz = moban;
                    jj.Execute(cmdDataForm, ref msgForm, elementsForm);

                    dataGridView11.CurrentRow.Cells[5].Value = moban;
                    button113.PerformClick();
                    dataGridView11.CurrentRow.Cells[5].ToolTipText = "用的是“" + sbcb.Text+"”的单价";
                }
            }
            sbForm.Close();
        }

        /// <summary>
        /// Double-click handler. On column 6 of an element row it builds the installation price
        /// breakdown in dataGridView8 and writes the resulting unit price to the element and to
        /// cell 6.
        /// </summary>
        private void dataGridView11_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Convert.ToString(dataGridView11.CurrentRow.Cells[9].Value).Length > 3)
            {
                if (dataGridView11.CurrentCell.ColumnIndex == 6)//当双击的是“安装单价”列是进行装载定额
                {
                    // Both comboBox13 and cell 4 (the quota number) must be filled. Each missing
                    // one shows a message and returns before any control changes.
                    if (comboBox13.Text == "")
                    {
                        MessageBox.Show("“基础单价”选项卡中的机械台时费单价的定额库不能为空！");
                        return;
                    }
                    string noload = "";
                    if (Convert.ToString(dataGridView11.CurrentRow.Cells[4].Value) != "")
                    {
                        tabControl1.Width = this.Width;
                        nameid = Convert.ToString(dataGridView11.CurrentRow.Cells[9].Value);
                        ElementId elemId = new ElementId(int.Parse(nameid));
                        Element ele = doc.GetElement(elemId);
                        // The "未计价材料" text read here is split further down into ';'-separated
                        // entries with ','-separated fields.
                        Parameter pr = ele.LookupParameter("未计价材料");
                        noload = pr.AsString();
                        // The picture comes from 族图片 and is named after the element. If it is
                        // missing, the handler stops and asks the user to press the 三维模型 button
                        // first.
                        if (System.IO.File.Exists(docpath + "\\族图片\\" + doc.GetElement(elemId).Name + ".jpg"))
                        {
                            StreamReader streamReader = new StreamReader(docpath + "\\族图片\\" + doc.GetElement(elemId).Name + ".jpg");
                            Stream stream = streamReader.BaseStream;
                            // The image is copied into a new Bitmap because an Image made by
                            // FromStream needs its stream open for its whole life. The copy lets
                            // the reader be closed.
                            using (Image tmp = Image.FromStream(stream))
                            {
                                pictureBox1.Image = new Bitmap(tmp);
                            }
                            streamReader.Close();
                        }
                        else
                        {
                            MessageBox.Show("先点击“三维模型”按钮！");
                            return;
                        }

                        // This is the reverse of the single-click swap: the model view is hidden,
                        // and the quota grid, totals boxes, group boxes and picture are shown.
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
                        dataGridView8.Height = dataGridView11.Height - groupBox22.Height + 5;//groupBox的高度加上dataGridView8的高度即为dataGridView11的高度,再加5是表格上面的边框高度
                        dataGridView8.Width = groupBox22.Width + groupBox23.Width;
                        groupBox22.Top = dataGridView8.Top + dataGridView8.Height;
                        groupBox23.Top = dataGridView8.Top + dataGridView8.Height;
                        // The picture is right-aligned with dataGridView8.
                        pictureBox1.Left = dataGridView8.Left + (dataGridView8.Width - pictureBox1.Width);//图片的左侧X与表格的左侧X等距
                        label109.Text = Convert.ToString(dataGridView11.CurrentRow.Cells[1].Value);
                        ValueChanged = "1";

                        //1先加载材料费
                        if (System.IO.File.Exists(docpath + "\\jcdj\\材料价格表.txt"))
                        {
                            comboBox4.Items.Clear();//清除材料库
                            comboBox3.Items.Clear();//清除材料类
                            StreamReader streamReader = new StreamReader(docpath + "\\jcdj\\材料价格表.txt");
                            string lineStr = "";
                            int i = 0;
                            while ((lineStr = streamReader.ReadLine()) != null)
                            {
                                // Each price list line is kept in cailiaos for the material
                                // matching below, and ki keeps the count. The array grows as needed
                                // to hold the whole file.
                                if (i == cailiaos.Length)
                                {
                                    Array.Resize(ref cailiaos, i * 2);
                                }
                                cailiaos[i] = lineStr;
                                string mm = cailiaos[i];
                                char[] separator = new char[] { ',' };
                                string[] namesplit = mm.Split(separator);
                                // comboBox4 gets field 0 of each price line and comboBox3 gets
                                // field 1.
                                comboBox4.Items.Add(namesplit[0]);
                                comboBox3.Items.Add(namesplit[1]);
                                i++;
                            }
                            streamReader.Close();
                            //将类别添加到comboBox3
                            //comboBox4存放规格型号
                            ki = i;


                        }

                        //3再加载机械费
                        jxpath = path + "suport\\jcdj\\jxdek\\";
                        // Each line of jxdefult.txt becomes an item. The first item is selected
                        // and the box is locked.
                        comboBox9.Items.Clear();
                        if (System.IO.File.Exists(jxpath + "jxdefult.txt"))
                        {
                            StreamReader streamReader = new StreamReader(jxpath + "jxdefult.txt");
                            string lineStr = "";
                            while ((lineStr = streamReader.ReadLine()) != null)
                            {
                                comboBox9.Items.Add(lineStr);
                            }
                            streamReader.Close();
                        }
                        comboBox9.SelectedIndex = 0;
                        comboBox9.Enabled = false;
                        int length = dataGridView11.CurrentRow.Cells[4].ToolTipText.Length;

                        // A quota whose cell 4 tooltip ends with the three characters "（%）"
                        // (full-width brackets) is rate-based. flazdjb fills dataGridView8,
                        // button113 is clicked, and the handler returns without loading a quota or
                        // working out a unit price.
                        if ((dataGridView11.CurrentRow.Cells[4].ToolTipText.Substring(length - 3)) == "（%）")//当费率为%时
                        {
                            flazdjb(dataGridView8, ele);
                            button113.PerformClick();
                            return;//退出该命令
                        }
                        // The quota load reads the labour rates, as the 建筑 sheet does.
                        if (!File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt"))
                        {
                            MessageBox.Show("请先到基础单价选项卡中设置人工预算单价！");
                            return;
                        }

                        //这里开始进行定额名称的匹配
                        fmload.zhuanye = "az";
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
                        fmload jz = new fmload();
                        jz.Execute(cmdDataForm, ref msgForm, elementsForm);
                        clsl = fmload.clsl;
                        jxsl = fmload.jxsl;
                        phsl = fmload.phsl;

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
                    }
                    else
                    {
                        MessageBox.Show("还没有套定额，请先点击该行“定额编号”列套定额！");
                        return;
                    }
                    //先将临时添加的行去掉五六七行（招号四，七，八行）
                    for (int i = dataGridView8.Rows.Count - 2; i > 0; i--)//倒序避免提前的改变后面的
                    {
                        if (Convert.ToString(dataGridView8.Rows[i].Cells[0].Value) == "")
                        {
                            dataGridView8.Rows.RemoveAt(i);
                        }
                    }
                    // A section row "五" is inserted at sjhh, and zzhh keeps its index. The old
                    // rows move down one place, so sjhh and hjhh are increased and relabelled. For
                    // example, sjhh = 20 and hjhh = 21 become 21 and 22, labelled 六 and 七.
                    DataGridViewRow row1 = new DataGridViewRow();//插入一整行
                    DataGridViewTextBoxCell aa1 = new DataGridViewTextBoxCell();
                    row1.Cells.Add(aa1);
                    dataGridView8.Rows.Insert(sjhh, row1);
                    zzhh = sjhh;
                    dataGridView8.Rows[zzhh].Cells[0].Value = "五";
                    dataGridView8.Rows[zzhh].Cells[2].Value = "未计价装置性材料费";
                    dataGridView8.Rows[zzhh].DefaultCellStyle.Font = new Font("宋体", 9, System.Drawing.FontStyle.Bold);
                    sjhh++;
                    hjhh++;
                    dataGridView8.Rows[sjhh].Cells[0].Value = "六";
                    dataGridView8.Rows[hjhh].Cells[0].Value = "七";

                    // Each unpriced material entry i becomes a row inserted at zzhh + i + 1 and
                    // numbered i + 1. Fields 0–3 fill cells 1–4.
                    if (noload != "")
                    {
                        string mm = noload;
                        char[] separator = new char[] { ';' };
                        string[] namesplit = mm.Split(separator);
                        for (int i = 0; i < namesplit.Length; i++)
                        {
                            string mmm = namesplit[i];//材料；名称1，单位，数量，单价，（1为措施费）
                            char[] fh = new char[] { ',' };
                            string[] splitsj = mmm.Split(fh);

                            DataGridViewRow row = new DataGridViewRow();//插入一整行
                            DataGridViewTextBoxCell aa = new DataGridViewTextBoxCell();
                            row.Cells.Add(aa);
                            dataGridView8.Rows.Insert(zzhh + i + 1, row);
                            dataGridView8.Rows[zzhh + i + 1].Cells[0].Value = i + 1;
                            dataGridView8.Rows[zzhh + i + 1].Cells[1].Value = splitsj[0];//规格型号
                            dataGridView8.Rows[zzhh + i + 1].Cells[2].Value = splitsj[1];//名称
                            dataGridView8.Rows[zzhh + i + 1].Cells[3].Value = splitsj[2];//单位
                            dataGridView8.Rows[zzhh + i + 1].Cells[4].Value = splitsj[3];//数量
                            //然后在材料类别专业表里匹配
                            for (int j = 0; j < ki; j++)
                            {
                                string aaa = cailiaos[j];
                                char[] separator1 = new char[] { ',' };
                                string[] namesplit1 = aaa.Split(separator1);
                                if (Convert.ToString(dataGridView8.Rows[zzhh + i + 1].Cells[2].Value) != "")
                                {
                                    if (namesplit1[1] == Convert.ToString(dataGridView8.Rows[zzhh + i + 1].Cells[2].Value))
                                    {
                                        dataGridView8.Rows[zzhh + i + 1].Cells[1].Value = namesplit1[0];
                                        dataGridView8.Rows[zzhh + i + 1].Cells[3].Value = namesplit1[2];
                                        dataGridView8.Rows[zzhh + i + 1].Cells[5].Value = namesplit1[11];
                                        if (Convert.ToString(dataGridView8.Rows[zzhh + i + 1].Cells[4].Value) != "")
                                        {
                                            double d = double.Parse(dataGridView8.Rows[zzhh + i + 1].Cells[4].Value.ToString());
                                            dataGridView8.Rows[zzhh + i + 1].Cells[6].Value = Math.Round((d * double.Parse(namesplit1[11])), 2);
                                        }

                                    }
                                }
                            }
                        }
                        // sjhh and hjhh move down by the number of entries, because that many rows
                        // were inserted above them.
                        sjhh = sjhh + namesplit.Length;
                        hjhh = hjhh + namesplit.Length;
                    }
                    //计算，先筛查单位；若模型参数单位为m³，定额单位为立方米，需先转化单位。       
                    //将模型参数单位统一为：m3或m2

                    button97.PerformClick();
                    // The cell 6 text of the row after sjhh gets "/" and the quota unit appended.
                    // n is the first '/', so bb1 is the cell text as long as that text has no
                    // slash, and an empty value counts as 0.
                    string dwb = Convert.ToString(dataGridView8.Rows[sjhh + 1].Cells[6].Value);                 
                    dwb = dwb + "/" + textBox64.Text;
                    double aaa1 = 0;
                    int n = dwb.IndexOf("/");
                    string bb1 = dwb.Remove(n);//取定额工程量
                    if (bb1 == "")
                    {
                        bb1 = "0";
                    }
                    string mxhcs = Convert.ToString(dataGridView11.CurrentRow.Cells[2].Value);//取模型参数
                    // The model unit in cell 2 is written with superscripts and is rewritten as
                    // "m3" or "m2" so it can be found in the quota unit text.
                    if (mxhcs == "m³")
                    {
                        mxhcs = "m3";
                    }
                    if (mxhcs == "m²")
                    {
                        mxhcs = "m2";
                    }
                    string cc1 = "1";
                    // If the quota unit does not contain the model unit, a warning is shown and
                    // the divisor stays 1. Otherwise the divisor is the quota unit with the model
                    // unit removed: "100m3" gives 100, and a bare "m3" gives an empty string, read
                    // as 1.
                    if (!textBox64.Text.Contains(mxhcs))
                    {
                        MessageBox.Show("概算表中的单位为“" + mxhcs + "”，而定额单位为“" + textBox64.Text + "”，请修改为一致！");
                    }
                    else
                    {
                        cc1 = dwb.Substring(n + 1).Replace(mxhcs, "");
                        if (cc1 == "")
                        {
                            cc1 = "1";
                        }
                    }
                    // Example: 12345.6 / 100 = 123.456, which rounds to 123.46.
                    aaa1 = Math.Round(double.Parse(bb1) / double.Parse(cc1), 2);

                    // The unit price goes to the element's "安装单价" parameter and to cell 6, and
                    // then button113's Click handler is raised.
                    修改参数 jj = new 修改参数();
                    修改参数.elemid = nameid ;
                    修改参数.csmc = "安装单价";
                    修改参数.csz = aaa1.ToString();
                    jj.Execute(cmdDataForm, ref msgForm, elementsForm);

                    dataGridView11.CurrentRow.Cells[6].Value = aaa1;
                    button113.PerformClick();
                  
                }
            }
        }

        /// <summary>
        /// Batch version of the double click. Each row of dataGridView9 with a filled cell 4 and a
        /// cell 9 longer than three characters is selected, scrolled into view and made current at
        /// column 6. dataGridView9_CellDoubleClick is then called with column 6 and that row, as if
        /// the user had double-clicked it.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView9.Rows.Count; i++)
            {
                if (Convert.ToString(dataGridView9.Rows[i].Cells[4].Value) != "" && Convert.ToString(dataGridView9.Rows[i].Cells[9].Value).Length > 3)
                {
                    dataGridView9.Rows[i].Selected = true;
                    // The scroll target is the largest multiple of 20 below i, capped at 580. For
                    // example, i = 45 scrolls to 40, i = 40 scrolls to 20, and i ≤ 20 does not
                    // scroll.
                    for (int j = 1; j < 30; j++)
                    {
                        if (i > 20 * j)
                        {
                            dataGridView9.FirstDisplayedScrollingRowIndex = 20 * j;
                        }
                    }
                    dataGridView9.CurrentCell = dataGridView9.Rows[i].Cells[6];
                    dataGridView9_CellDoubleClick(sender, new DataGridViewCellEventArgs(6, i));
                }
            }
        }
    }
}
