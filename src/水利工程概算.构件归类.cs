/*
 * Moves Revit family instances between listView1 and a numbered grouping table in dataGridView1,
 * keeping their visibility in the active view of doc in step. The list is rebuilt from family
 * instances that are not hidden. Moving an item into the table hides its element and adds a child
 * row under the current row. Returning it unhides the element and puts the list item back by its
 * number. Table rows hold a dotted number, a name, an element id or a marker ("L", "D", "J", "H"
 * with a count) and the list number. Red buttons among 92 to 95 choose a marker-aware mode or a
 * position-only mode.
 */
#pragma warning disable CA1416

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using View = Autodesk.Revit.DB.View;

namespace 造价
{
    public partial class 水利工程概算 : Form
{
        /// <summary>
        /// Builds a fixed-size modal prompt in code and returns the typed text when OK or Enter
        /// confirms it. Cancel or closing the window returns an empty string, so a caller cannot
        /// tell a cancel from an empty entry.
        /// </summary>
        private static string InputBox(string Caption, string Hint, string Default)
        {
            Form Prompt = new Form();
            Prompt.MinimizeBox = false;
            Prompt.MaximizeBox = false;
            Prompt.StartPosition = FormStartPosition.CenterScreen;
            Prompt.Width = 420;
            Prompt.Height = 150;
            Prompt.Text = Caption;
            Label lb= new Label();
            lb.Text = Hint;
            lb.Left = 10;
            lb.Top = 20;
            lb.Parent = Prompt;
            lb.AutoSize = true;
            TextBox textBox = new TextBox();
            textBox.Left = 30;
            textBox.Top = 45;
            textBox.Width = 360;
            textBox.Parent = Prompt;
            textBox.Text = Default;
            textBox.SelectAll();
            Button buttonOK = new Button();
            buttonOK.Left = 230;
            buttonOK.Top = 80;
            buttonOK.Parent = Prompt;
            buttonOK.Text = "确定";
            Prompt.AcceptButton = buttonOK;
            // Setting DialogResult on each button makes a click close the modal form, and that
            // value becomes the ShowDialog result checked below.
            buttonOK.DialogResult = DialogResult.OK;
            Button buttonCancel = new Button();
            buttonCancel.Left = 315;
            buttonCancel.Top = 80;
            buttonCancel.Parent = Prompt;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;
            try
            {
                if (Prompt.ShowDialog() == DialogResult.OK)
                {
                    return textBox.Text;
                }
                else
                {
                    textBox.Text = "";
                    return textBox.Text;
                }
            }
            finally
            {
                // The return value is evaluated before the finally block runs, so the text is read
                // before the form and its controls are disposed.
                Prompt.Dispose();
            }
        }
        /// <summary>
        /// Rebuilds listView1 from every FamilyInstance in the document. Labels are collected in
        /// aa, with ids in cccc at the same index. The list is filled in a second pass, so
        /// numbering follows collection order.
        /// </summary>
        private void button11_Click_1(object sender, EventArgs e)
        {
            FilteredElementCollector projectSettings = new FilteredElementCollector(doc);
            projectSettings.OfClass(typeof(FamilyInstance));
            IList<Element> elements = projectSettings.ToElements();
            IList<String> aa = new List<String>();
            IList<String> bbb = new List<String>();
            IList<String> cccc = new List<String>();
            int i = 0;
            有无参数 f= new 有无参数();
            添加参数 f1 = new 添加参数();
            修改参数 xg = new 修改参数();
            foreach (Element bg in elements)
            {
                // The list is emptied here and filled only after the loop ends. With no family
                // instances the loop never runs, and the old items stay in the list.
                listView1.Items.Clear();
                // The static fields elemid and csmc are set before Execute, and the static gs is
                // read after it, so these lines must keep this order. A gs above zero sends the
                // element to the "名称" path.
                有无参数.elemid = bg.Id.ToString();
                有无参数.csmc = "名称";
                f.Execute(cmdDataForm, ref msgForm, elementsForm);
                int shu = 有无参数.gs;
                if (shu > 0)
                {
                    Parameter h = bg.LookupParameter("名称");
                    String str = h.AsString();
                    // An empty or unset "名称" value falls back to family name plus type name, which
                    // is the same label used when the parameter is absent.
                    if (!string.IsNullOrEmpty(str))
                    {
                        aa.Add(str);
                        cccc.Add(bg.Id.ToString());
                    }
                    else
                    {
                        // The cast relies on the OfClass filter above, which only yields
                        // FamilyInstance elements.
                        FamilyInstance fam = bg as FamilyInstance;
                        FamilySymbol fam2 = fam.Symbol;
                        Family singleFamilyName = fam2.Family;
                        aa.Add(singleFamilyName.Name + fam2.Name);
                        cccc.Add(bg.Id.ToString());
                    }
                }
                else
                {
                    FamilyInstance fam = bg as FamilyInstance;

                    FamilySymbol fam2 = fam.Symbol;
                    Family singleFamilyName = fam2.Family;

                    // A family that cannot be edited gets the "不能编辑" suffix. The list later paints
                    // it red, and button1's first mode refuses to move it.
                    if (singleFamilyName.IsEditable == true)
                    {
                        aa.Add(singleFamilyName.Name + fam2.Name);
                    }
                    else
                    {
                        aa.Add(singleFamilyName.Name + fam2.Name + "不能编辑");
                    }
                    cccc.Add(bg.Id.ToString());
                }
            }

            // The number shown is i+1. It later ends up in table column 3, and button2 uses it to
            // put the item back in ascending order.
            for (i = 0; i < aa.Count; i++)
            {
                System.Windows.Forms.ListViewItem lv = new System.Windows.Forms.ListViewItem();
                lv.Text = (i + 1).ToString();
                lv.SubItems.Add(aa[i]);
                lv.SubItems.Add(cccc[i]);
                if (aa[i].Contains("不能编辑"))
                {
                    lv.ForeColor = System.Drawing.Color.Red;
                }
                // The id text is parsed back with int.Parse to look the element up. The number was
                // already fixed from i, so hidden elements leave gaps. Example: if item 2 of 3 is
                // hidden, the list shows 1 and 3.
                int id = int.Parse(cccc[i]);
                ElementId id1 = new ElementId(id);
                Element array1 = doc.GetElement(id1);
                IList<ElementId> aa16 = new List<ElementId>();
                aa16.Add(id1);
                View activeview2 = doc.ActiveView;
                // Elements already hidden in the active view, such as ones moved into the table by
                // button1, are left out of the list.
                if (array1.IsHidden(activeview2) == false)
                {
                    listView1.Items.Add(lv);
                }

                // Alignment is reset on every pass: the number column is right-aligned and the
                // name column left-aligned.
                listView1.Columns[0].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                listView1.Columns[1].TextAlign = System.Windows.Forms.HorizontalAlignment.Left;

            }
        }
        /// <summary>
        /// Unhides, in the active view and in one transaction, every FamilyInstance plus every
        /// element of the structural connections category.
        /// </summary>
        private void button10_Click_1(object sender, EventArgs e)
        {
            //重现过滤器模型
            FilteredElementCollector aa = new FilteredElementCollector(doc);
            aa.OfClass(typeof(FamilyInstance));
            FilteredElementCollector filterByCategory = new FilteredElementCollector(doc);
            ElementCategoryFilter filter = new ElementCategoryFilter(BuiltInCategory.OST_StructConnections);
            filterByCategory.WherePasses(filter);
            // The two id sets are merged without removing overlaps, so an element that is in both
            // appears twice in ids.
            IList<ElementId> ids = aa.ToElementIds().ToList();
            ICollection<ElementId> ids2 = filterByCategory.ToElementIds().ToList();
            foreach (ElementId idsa in ids2)
            {
                ids.Add(idsa);
            }
            // The transaction is only started when at least one id remains, so an empty set leaves
            // the view untouched.
            Transaction trans = new Transaction(doc, "重现模型");
            View acview = doc.ActiveView;
            // UnhideElements refuses the whole set if one element cannot be hidden in the view.
            ids = ids.Where(i => doc.GetElement(i).CanBeHidden(acview)).ToList();


            if (ids.Count != 0)
            {
                trans.Start();
                acview.UnhideElements(ids);
                trans.Commit();
            }


        }



        /// <summary>
        /// Moves the selected list item into the table as a new child row of the current row, and
        /// hides its element in the active view. The two mode checks are separate if statements, so
        /// each block runs whenever its own buttons are red.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            // First mode: the current row's column 2 marker decides where the child lands, and "H"
            // cells keep their child counts up to date.
            if (button92.BackColor == System.Drawing.Color.Red || button95.BackColor == System.Drawing.Color.Red)
            {
                if (listView1.SelectedItems.Count > 0)
                {
                    //保存一个隐藏的模型点。
                    int numzanshi = listView1.SelectedItems[0].Index;
                    String ss1 = listView1.Items[numzanshi].SubItems[0].Text;
                    String ss2 = listView1.Items[numzanshi].SubItems[1].Text;
                    String ss3 = listView1.Items[numzanshi].SubItems[2].Text;
                    // Items labelled "不能编辑" are refused in this mode without a message.
                    if (ss2.Contains("不能编辑"))
                    {
                        return;
                    }
                    //datagridview插入一空行
                    int Hsh = 0;
                    int hrow = 0;
                    int intcurrenrow = dataGridView1.CurrentRow.Index;
                    string rowcell1 = Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value);
                    string rowcell2 = Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value);
                    // For an "L" row, every row below is scanned for direct children: numbers made
                    // of the parent number, a dot, and one more part with no further dot. Example:
                    // under "2", "2.1" counts, but "2.1.3" and "20.1" do not.
                    if (rowcell2.Contains("L"))
                    {
                        for (int iih = intcurrenrow + 1; iih < dataGridView1.Rows.Count; iih++)
                        {
                            string curnum = Convert.ToString(dataGridView1.Rows[iih].Cells[0].Value);
                            // The length check keeps Substring in range, because the prefix taken
                            // is one character longer than the parent number.
                            if (curnum.Length > rowcell1.Length)
                            {
                                if (curnum.Substring(0, rowcell1.Length + 1) == rowcell1 + "." && curnum.Substring(rowcell1.Length + 1).Contains(".") == false)
                                {
                                    Hsh++;
                                    hrow++;

                                    string rowk = Convert.ToString(dataGridView1.Rows[iih].Cells[2].Value);
                                    // A child that is itself a group adds its "H" count to Hsh but
                                    // not to hrow. Example: under "2" (L), children "2.1" with
                                    // "H3" and "2.2" give Hsh 5 and hrow 2. The new row goes in 6
                                    // rows down, numbered "2.3".
                                    if (rowk.Contains("H"))
                                    {
                                        string stv7 = rowk.Replace("H", "").Trim();
                                        int inthigh1 = 0;
                                        if (stv7 != "")
                                        {
                                            inthigh1 = int.Parse(stv7);
                                        }
                                        Hsh = Hsh + inthigh1;
                                    }
                                }

                            }
                        }
                    }
                    // An "H" row stores its child count in the cell instead of being scanned, and
                    // a bare "H" counts as 0. Example: "2.1" with "H3" gives Hsh and hrow 3. The
                    // cell becomes "H4", and the new row "2.1.4" goes 4 rows below.
                    if (rowcell2.Contains("H"))
                    {
                        string stv7 = rowcell2.Replace("H", "").Trim();
                        int inthigh = 0;
                        if (stv7 != "")
                        {
                            inthigh = int.Parse(stv7);
                        }
                        Hsh = Hsh + inthigh;
                        hrow = hrow + inthigh;
                        dataGridView1.CurrentRow.Cells[2].Value = "H" + (inthigh + 1).ToString();
                    }
                    DataGridViewRow dgr = new DataGridViewRow();
                    DataGridViewTextBoxCell tbc = new DataGridViewTextBoxCell();
                    dgr.Cells.Add(tbc);
                    // The insert index assumes the counted rows sit contiguously right under the
                    // current row. Column 3 receives the list number that button2 later uses to
                    // restore the list order.
                    dataGridView1.Rows.Insert(intcurrenrow + Hsh + 1, dgr);
                    dataGridView1.Rows[intcurrenrow + Hsh + 1].Cells[0].Value = Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value) + "." + (hrow + 1);
                    dataGridView1.Rows[intcurrenrow + Hsh + 1].Cells[1].Value = ss2;
                    dataGridView1.Rows[intcurrenrow + Hsh + 1].Cells[2].Value = ss3;
                    dataGridView1.Rows[intcurrenrow + Hsh + 1].Cells[3].Value = ss1;

                    // The id is parsed from the list text. The element is hidden in the active
                    // view in its own transaction, and the list item is removed, so it stays out
                    // of the list until button2 returns it.
                    int result = int.Parse(ss3);
                    ElementId id2 = new ElementId(result);
                    var cats = new List<ElementId>();
                    cats.Add(id2);
                    Transaction trans = new Transaction(doc, "隐藏模型");
                    trans.Start();
                    doc.ActiveView.HideElements(cats);
                    trans.Commit();
                    listView1.SelectedItems[0].Remove();
                }
                else
                {
                    MessageBox.Show("没有选中模型列表中的项！");
                }
            }
            //新款

            //datagridview插入一空行
            if (button93.BackColor == System.Drawing.Color.Red || button94.BackColor == System.Drawing.Color.Red)
            {
                // Second mode: no marker or "不能编辑" checks. Only direct children of the current row
                // are counted, whatever its column 2 holds. Example: "4" with children "4.1" and
                // "4.2" gets a new row "4.3" three rows down.
                if (listView1.SelectedItems.Count > 0)
                {
                    //保存一个隐藏的模型点。
                    int numzanshi = listView1.SelectedItems[0].Index;
                    String ss1 = listView1.Items[numzanshi].SubItems[0].Text;
                    String ss2 = listView1.Items[numzanshi].SubItems[1].Text;
                    String ss3 = listView1.Items[numzanshi].SubItems[2].Text;
                    int Hsh = 0;
                    int hrow = 0;
                    int intcurrenrow = dataGridView1.CurrentRow.Index;
                    string rowcell1 = Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value);
                    for (int iih = intcurrenrow + 1; iih < dataGridView1.Rows.Count; iih++)
                    {
                        string curnum = Convert.ToString(dataGridView1.Rows[iih].Cells[0].Value);
                        if (curnum.Length > rowcell1.Length)
                        {
                            if (curnum.Substring(0, rowcell1.Length + 1) == rowcell1 + "." && curnum.Substring(rowcell1.Length + 1).Contains(".") == false)
                            {
                                Hsh++;
                                hrow++;
                            }

                        }
                    }
                    DataGridViewRow dgr = new DataGridViewRow();
                    DataGridViewTextBoxCell tbc = new DataGridViewTextBoxCell();
                    dgr.Cells.Add(tbc);
                    dataGridView1.Rows.Insert(intcurrenrow + Hsh + 1, dgr);
                    dataGridView1.Rows[intcurrenrow + Hsh + 1].Cells[0].Value = Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value) + "." + (hrow + 1);
                    dataGridView1.Rows[intcurrenrow + Hsh + 1].Cells[1].Value = ss2;
                    dataGridView1.Rows[intcurrenrow + Hsh + 1].Cells[2].Value = ss3;
                    dataGridView1.Rows[intcurrenrow + Hsh + 1].Cells[3].Value = ss1;

                    // Hiding the element and removing the list item work the same way as in the
                    // first mode.
                    int result = int.Parse(ss3);
                    ElementId id2 = new ElementId(result);
                    var cats = new List<ElementId>();
                    cats.Add(id2);
                    Transaction trans = new Transaction(doc, "隐藏模型");
                    trans.Start();
                    doc.ActiveView.HideElements(cats);
                    trans.Commit();
                    listView1.SelectedItems[0].Remove();
                }
                else
                {
                    MessageBox.Show("没有选中模型列表中的项！");
                }
            }

        }

        /// <summary>
        /// Returns the current table row to the model list. It unhides the element, puts the list
        /// item back by its number and removes the row. In the first mode it also lowers the "H"
        /// count of its parent row. button14 is clicked last.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            if (button92.BackColor == System.Drawing.Color.Red || button95.BackColor == System.Drawing.Color.Red)
            {
                if (dataGridView1.CurrentRow != null)
                {
                    String st4 = Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value);
                    // Only rows whose column 2 text is longer than three characters are handled.
                    // This skips marker cells such as "L", "D" or "H12" and keeps element-id rows.
                    if (st4.Length > 3)
                    {
                        String st1 = Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value);
                        int result = int.Parse(st1);
                        ElementId id2 = new ElementId(result);
                        Element SElem = doc.GetElement(id2);
                        IList<ElementId> selectedIds = new List<ElementId>();
                        selectedIds.Add(id2);

                        // The transaction is opened and committed even when the element is
                        // missing, cannot be hidden or is already visible. Only the unhide call
                        // itself is conditional.
                        Transaction trans1 = new Transaction(doc, "重现模型");
                        trans1.Start();
                        View acview = doc.ActiveView;
                        if (SElem != null && SElem.CanBeHidden(acview) == true)
                        {

                            if (SElem.IsHidden(acview) == true)
                            {
                                acview.UnhideElements(selectedIds);
                            }
                        }
                        trans1.Commit();
                        String st2 = Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value);
                        String st3 = Convert.ToString(dataGridView1.CurrentRow.Cells[1].Value);
                        String st4a = Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value);
                        String st5a = Convert.ToString(dataGridView1.CurrentRow.Cells[3].Value);
                        int intcurrenrow = dataGridView1.CurrentRow.Index;
                        int rowinta = int.Parse(st4a);
                        int rowintb = int.Parse(st5a);
                        ListViewItem lvi = new ListViewItem();
                        int i = 0;
                        // If the list already holds an item with this number, the method returns
                        // here. The element has already been unhidden, but the table row and the
                        // "H" counts stay as they are.
                        for (i = 0; i < listView1.Items.Count; i++)
                        {
                            lvi = listView1.Items[i];
                            string sta = lvi.SubItems[0].Text;
                            int intsta = int.Parse(sta);
                            if (rowintb == intsta)
                            {
                                return;
                            }
                        }
                        // The first item with a larger number marks the insert slot. If none is
                        // larger, i ends at Count and the item is appended. Example: numbers 1, 4
                        // and 7 with a row number of 5 give i = 2, between 4 and 7.
                        for (i = 0; i < listView1.Items.Count; i++)
                        {
                            lvi = listView1.Items[i];
                            string sta = lvi.SubItems[0].Text;
                            int intsta = int.Parse(sta);

                            if (rowintb < intsta)
                            {
                                break;
                            }
                        }
                        ListViewItem lv = new ListViewItem();
                        lv.Text = st5a;
                        lv.SubItems.Add(st3);
                        lv.SubItems.Add(st4a);
                        listView1.Items.Insert(i, lv);
                        // A blue background marks items returned from the table. Items added by
                        // button11 keep the default colour.
                        lv.BackColor = System.Drawing.Color.Blue;

                        //往上取一格处Cell[2]缺两层的“H”变成1层

                        for (int ih1 = intcurrenrow - 1; ih1 > 0; ih1--)
                        {
                            // The upward scan stops before index 0 and does not end at the first
                            // match. The parent is the "H" row one level shallower whose number
                            // prefixes this one. Example: "3.2" with "H4" above "3.2.4" becomes
                            // "H3", undoing button1's increment.
                            string row1 = Convert.ToString(dataGridView1.Rows[ih1].Cells[2].Value);

                            if (row1.Contains("H"))
                            {
                                int ccc1 = st2.Split('.').Length - 1;
                                string roww1 = Convert.ToString(dataGridView1.Rows[ih1].Cells[0].Value);

                                int ddd2 = roww1.Split('.').Length - 1;
                                if (ccc1 - ddd2 == 1 && st2.StartsWith(roww1 + "."))
                                {
                                    string ee1 = row1.Replace("H", "").Trim();
                                    // A bare "H" carries no count to lower.
                                    if (ee1 != "")
                                    {
                                        int intc = int.Parse(ee1);
                                        dataGridView1.Rows[ih1].Cells[2].Value = "H" + (intc - 1).ToString();
                                    }
                                }


                            }
                        }

                        // The row is removed only after its values were copied into the list item.
                        // button14's click then runs on the shortened table.
                        dataGridView1.Rows.RemoveAt(dataGridView1.CurrentRow.Index);
                        button14.PerformClick();
                    }
                }
            }

            //新款
            //带对对象中的模型进行删除操作
            if (button93.BackColor == System.Drawing.Color.Red || button94.BackColor == System.Drawing.Color.Red)
            {
                // Second mode repeats the return path but leaves all "H" counts untouched.
                if (dataGridView1.CurrentRow != null)
                {
                    String st4 = Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value);
                    if (st4.Length > 3)
                    {
                        String st1 = Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value);
                        int result = int.Parse(st1);
                        ElementId id2 = new ElementId(result);
                        Element SElem = doc.GetElement(id2);
                        IList<ElementId> selectedIds = new List<ElementId>();
                        selectedIds.Add(id2);

                        Transaction trans1 = new Transaction(doc, "重现模型");
                        trans1.Start();
                        View acview = doc.ActiveView;
                        if (SElem != null && SElem.CanBeHidden(acview) == true)
                        {

                            if (SElem.IsHidden(acview) == true)
                            {
                                acview.UnhideElements(selectedIds);
                            }
                        }
                        trans1.Commit();
                        String st2 = Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value);
                        String st3 = Convert.ToString(dataGridView1.CurrentRow.Cells[1].Value);
                        String st4a = Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value);
                        String st5a = Convert.ToString(dataGridView1.CurrentRow.Cells[3].Value);
                        int intcurrenrow = dataGridView1.CurrentRow.Index;
                        int rowinta = int.Parse(st4a);
                        int rowintb = int.Parse(st5a);
                        ListViewItem lvi = new ListViewItem();
                        int i = 0;
                        for (i = 0; i < listView1.Items.Count; i++)
                        {
                            lvi = listView1.Items[i];
                            string sta = lvi.SubItems[0].Text;
                            int intsta = int.Parse(sta);
                            if (rowintb == intsta)
                            {
                                return;
                            }
                        }
                        for (i = 0; i < listView1.Items.Count; i++)
                        {
                            lvi = listView1.Items[i];
                            string sta = lvi.SubItems[0].Text;
                            int intsta = int.Parse(sta);

                            if (rowintb < intsta)
                            {
                                break;
                            }
                        }
                        ListViewItem lv = new ListViewItem();
                        lv.Text = st5a;
                        lv.SubItems.Add(st3);
                        lv.SubItems.Add(st4a);
                        listView1.Items.Insert(i, lv);
                        lv.BackColor = System.Drawing.Color.Blue;
                        dataGridView1.Rows.RemoveAt(dataGridView1.CurrentRow.Index);
                        button14.PerformClick();
                    }
                }
            }


        }

        /// <summary>
        /// Moves the current table row up. In the first mode an "L" row swaps with the row above
        /// only when it has no children. An "H" row moves with its direct children, and an element
        /// row may jump over a whole group. Numbers in column 0 travel with their rows and are not
        /// renumbered.
        /// </summary>
        private void button8_Click_1(object sender, EventArgs e)
        {
            if (button92.BackColor == System.Drawing.Color.Red || button95.BackColor == System.Drawing.Color.Red)
            {

                // A row is fixed when its column 2 text is shorter than three characters and holds
                // neither "H" nor "L", such as "D", "J" or an empty cell.
                if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value).Length < 3 && Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value).Contains("H") == false && Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value).Contains("L") == false)
                {
                    MessageBox.Show("此行不能移动！");
                    return;
                }
                //核对FID
                String fid1 = Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value);
                int intcurrenrow21 = dataGridView1.CurrentRow.Index;
                // This branch matches an exact "L" cell. A "D" row directly above is the upper
                // limit.
                if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value) == "L")
                {
                    if (Convert.ToString(dataGridView1.Rows[intcurrenrow21 - 1].Cells[2].Value) == "D")
                    {

                        MessageBox.Show("不能再往上移了！");
                        return;
                    }
                    // canhsk counts direct children, and an "L" row with any child is refused, so
                    // only an empty one moves.
                    int canhsk = 0;
                    for (int ih1 = intcurrenrow21 + 1; ih1 < dataGridView1.Rows.Count; ih1++)
                    {
                        string roww1 = Convert.ToString(dataGridView1.Rows[ih1].Cells[0].Value);
                        if (roww1.Length > fid1.Length + 1)
                        {
                            if (roww1.Substring(0, fid1.Length + 1) == fid1 + "." && roww1.Substring(fid1.Length + 1).Contains(".") == false)
                            {
                                canhsk++;
                            }

                        }
                    }
                    if (canhsk == 0)
                    {
                        // The row above is taken out and put back at the current index, so the
                        // current row rises one place. CurrentCell is then set so the selection
                        // follows it.
                        DataGridViewRow tfg = dataGridView1.Rows[intcurrenrow21 - 1];
                        dataGridView1.Rows.RemoveAt(intcurrenrow21 - 1);
                        dataGridView1.Rows.Insert(intcurrenrow21, tfg);
                        dataGridView1.CurrentCell = dataGridView1.Rows[intcurrenrow21 - 1].Cells[0];
                        intcurrenrow21 = dataGridView1.CurrentRow.Index;
                    }
                    else
                    {
                        MessageBox.Show("此行不能移动！");
                        return;
                    }

                }
                else
                {

                    // An "H" row moves together with its direct children, and an "L" row right
                    // above stops it.
                    if (Convert.ToString(dataGridView1.Rows[intcurrenrow21].Cells[2].Value).Contains("H"))
                    {

                        if (Convert.ToString(dataGridView1.Rows[intcurrenrow21 - 1].Cells[2].Value) == "L")
                        {
                            MessageBox.Show("不能再往上移了！");
                            return;
                        }
                        // Hsh2 counts only direct children, not rows nested under them.
                        int Hsh2 = 0;
                        for (int ih1 = intcurrenrow21 + 1; ih1 < dataGridView1.Rows.Count; ih1++)
                        {
                            string roww1 = Convert.ToString(dataGridView1.Rows[ih1].Cells[0].Value);
                            if (roww1.Length > fid1.Length + 1)
                            {
                                if (roww1.Substring(0, fid1.Length + 1) == fid1 + "." && roww1.Substring(fid1.Length + 1).Contains(".") == false)
                                {
                                    Hsh2++;
                                }
                            }
                        }

                        // Removing the row above shifts the group up one, so reinserting at
                        // intcurrenrow21 + Hsh2 puts that row just after the group. Example: "H"
                        // at 5 with children at 6 and 7 loses row 4. The group moves to 4 to 6,
                        // and the old row 4 goes to 7.
                        DataGridViewRow tfg = dataGridView1.Rows[intcurrenrow21 - 1];
                        dataGridView1.Rows.RemoveAt(intcurrenrow21 - 1);
                        dataGridView1.Rows.Insert(intcurrenrow21 + Hsh2, tfg);
                        dataGridView1.CurrentCell = dataGridView1.Rows[intcurrenrow21 - 1].Cells[0];
                    }
                    else
                    {
                        // A plain row cannot pass a "D" row. When the row above is deeper (more
                        // dots), the scan upward stops at the nearest "H" row, the group above,
                        // and takes its count as Hsh3. The row then jumps up by Hsh3+1. Example:
                        // at index 10 with Hsh3 = 2, it is reinserted at 7.
                        if (Convert.ToString(dataGridView1.Rows[intcurrenrow21 - 1].Cells[2].Value) == "D")
                        {
                            MessageBox.Show("不能再往上移了！");
                            return;
                        }
                        String aa = fid1;
                        String aa1 = Convert.ToString(dataGridView1.Rows[intcurrenrow21 - 1].Cells[0].Value);
                        int ccc1 = aa.Split('.').Length - 1;

                        int ddd2 = aa1.Split('.').Length - 1;
                        int Hsh3 = 0;
                        if (ddd2 > ccc1)
                        {
                            for (int ih1 = intcurrenrow21 - 2; ih1 > 0; ih1--)
                            {
                                string row1 = Convert.ToString(dataGridView1.Rows[ih1].Cells[2].Value);

                                if (row1.Contains("H"))
                                {
                                    string ee1 = row1.Replace("H", "").Trim();
                                    if (ee1 != "")
                                    {
                                        Hsh3 = int.Parse(ee1);
                                    }
                                    break;
                                }
                            }

                        }
                        // Here the current row itself is moved. When the row above is not deeper,
                        // Hsh3 stays 0 and the row rises by one place.
                        DataGridViewRow tfg = dataGridView1.CurrentRow;
                        intcurrenrow21 = dataGridView1.CurrentRow.Index;
                        dataGridView1.Rows.RemoveAt(intcurrenrow21);
                        dataGridView1.Rows.Insert(intcurrenrow21 - Hsh3 - 1, tfg);
                        dataGridView1.CurrentCell = tfg.Cells[0];
                    }
                }
            }
            // Second mode: a plain swap with the row above, refused only on the first row.
            if (button93.BackColor == System.Drawing.Color.Red || button94.BackColor == System.Drawing.Color.Red)
            {

                if (dataGridView1.CurrentRow.Index == 0)
                {
                    MessageBox.Show("不能往上移了！");
                    return;
                }
                else
                {
                    int intf = dataGridView1.CurrentRow.Index;
                    DataGridViewRow row1 = dataGridView1.Rows[intf - 1]; //保存需要移动的行  
                    dataGridView1.Rows.RemoveAt(intf - 1);
                    // Reinserting the upper row at the old index puts the current row one place
                    // higher. The current cell is moved to follow it.
                    dataGridView1.Rows.Insert(intf, row1);
                    dataGridView1.CurrentCell = dataGridView1.Rows[intf - 1].Cells[0];
                }
            }
        }


        /// <summary>
        /// Moves the current table row down, mirroring button8. An empty "L" row swaps down, an "H"
        /// row lets the element row after its group move above it, and an element row can jump over
        /// a following group.
        /// </summary>
        private void button9_Click_1(object sender, EventArgs e)
        {
            if (button92.BackColor == System.Drawing.Color.Red || button95.BackColor == System.Drawing.Color.Red)
            {

                // The same rule as the upward move decides which rows are fixed.
                if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value).Length < 3 && Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value).Contains("H") == false && Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value).Contains("L") == false)
                {
                    MessageBox.Show("此行不能移动！");
                    return;
                }
                //核对FID
                String fid1 = Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value);
                int intcurrenrow21 = dataGridView1.CurrentRow.Index;
                if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value) == "L")
                {

                    // An "L" row stops at a "D" or "J" row below. One with direct children is
                    // refused, as in the upward move.
                    if (Convert.ToString(dataGridView1.Rows[intcurrenrow21 + 1].Cells[2].Value) == "D" || Convert.ToString(dataGridView1.Rows[intcurrenrow21 + 1].Cells[2].Value) == "J")
                    {
                        MessageBox.Show("不能再往下移了！");
                        return;
                    }
                    int canhsk = 0;
                    for (int ih1 = intcurrenrow21 + 1; ih1 < dataGridView1.Rows.Count; ih1++)
                    {
                        string roww1 = Convert.ToString(dataGridView1.Rows[ih1].Cells[0].Value);
                        if (roww1.Length > fid1.Length + 1)
                        {
                            if (roww1.Substring(0, fid1.Length + 1) == fid1 + "." && roww1.Substring(fid1.Length + 1).Contains(".") == false)
                            {
                                canhsk++;
                            }

                        }
                    }
                    if (canhsk == 0)
                    {
                        // The row below is moved to the current index, which pushes the current
                        // row down one place.
                        DataGridViewRow tfg = dataGridView1.Rows[intcurrenrow21 + 1];
                        dataGridView1.Rows.RemoveAt(intcurrenrow21 + 1);
                        dataGridView1.Rows.Insert(intcurrenrow21, tfg);
                        dataGridView1.CurrentCell = dataGridView1.Rows[intcurrenrow21 + 1].Cells[0];
                        intcurrenrow21 = dataGridView1.CurrentRow.Index;
                    }
                    else
                    {
                        MessageBox.Show("此行不能移动！");
                        return;
                    }

                }
                else
                {


                    // For an "H" row the count in its cell stands for its children, so the row
                    // after them is at intcurrenrow21 + inthh + 1. A bare "H" counts as 0.
                    if (Convert.ToString(dataGridView1.Rows[intcurrenrow21].Cells[2].Value).Contains("H"))
                    {

                        string stbb = Convert.ToString(dataGridView1.Rows[intcurrenrow21].Cells[2].Value).Replace("H", "").Trim();
                        int inthh = 0;
                        if (stbb != "")
                        {
                            inthh = int.Parse(stbb);
                        }
                        // Any column 2 text shorter than three characters at that row, such as
                        // "L", "D", "J" or "H5", stops the move. Only a longer cell, like an
                        // element id, can pass above the group.
                        if (Convert.ToString(dataGridView1.Rows[intcurrenrow21 + inthh + 1].Cells[2].Value).Length < 3)
                        {
                            MessageBox.Show("不能再往下移了！");
                            return;
                        }
                        // That row is put at the group's old index, so the group shifts down one.
                        // Example: "H2" at 5, children at 6 and 7, and an element row at 8. The
                        // element goes to 5, the group to 6 to 8, and the current cell to 6.
                        DataGridViewRow tfg = dataGridView1.Rows[intcurrenrow21 + inthh + 1];
                        dataGridView1.Rows.RemoveAt(intcurrenrow21 + inthh + 1);
                        dataGridView1.Rows.Insert(intcurrenrow21, tfg);
                        dataGridView1.CurrentCell = dataGridView1.Rows[intcurrenrow21 + 1].Cells[0];
                    }
                    else
                    {
                        // A plain row stops at a short marker below unless that marker holds "H"
                        // or "L".
                        if (Convert.ToString(dataGridView1.Rows[intcurrenrow21 + 1].Cells[2].Value).Length < 3 && Convert.ToString(dataGridView1.Rows[intcurrenrow21 + 1].Cells[2].Value).Contains("H") == false && Convert.ToString(dataGridView1.Rows[intcurrenrow21 + 1].Cells[2].Value).Contains("L") == false)
                        {
                            MessageBox.Show("不能再往下移了！");
                            return;
                        }
                        int Hsh2 = 0;
                        // When the next row is an "H" group, Hsh2 takes its count so the row jumps
                        // past the whole group. Example: current row at 10 and "H2" at 11 with
                        // children at 12 and 13. After removal they sit at 10 to 12, and the row
                        // is reinserted at 13. Below an "L" row, Hsh2 stays 0 and the row moves
                        // one place.
                        if (Convert.ToString(dataGridView1.Rows[intcurrenrow21 + 1].Cells[2].Value).Contains("H"))
                        {
                            string stbb = Convert.ToString(dataGridView1.Rows[intcurrenrow21 + 1].Cells[2].Value).Replace("H", "").Trim();

                            if (stbb != "")
                            {
                                Hsh2 = int.Parse(stbb);
                            }
                        }
                        DataGridViewRow tfg = dataGridView1.CurrentRow;
                        intcurrenrow21 = dataGridView1.CurrentRow.Index;
                        dataGridView1.Rows.RemoveAt(intcurrenrow21);
                        dataGridView1.Rows.Insert(intcurrenrow21 + Hsh2 + 1, tfg);
                        dataGridView1.CurrentCell = dataGridView1.Rows[intcurrenrow21 + Hsh2 + 1].Cells[0];
                    }
                }
            }
            // Second mode: the move is refused when the current row is one of the last two grid
            // rows, so the final row never takes part in a swap.
            if (button93.BackColor == System.Drawing.Color.Red || button94.BackColor == System.Drawing.Color.Red)
            {

                int intf = dataGridView1.CurrentRow.Index;
                if (intf >= dataGridView1.Rows.Count - 2)
                {
                    MessageBox.Show("不能再往下移了！");
                }
                else
                {
                    DataGridViewRow row1 = dataGridView1.Rows[intf + 1]; //保存需要移动的行  
                    dataGridView1.Rows.RemoveAt(intf + 1);
                    // As in the upward swap, the neighbour is reinserted at the current index, and
                    // the current cell follows the moved row.
                    dataGridView1.Rows.Insert(intf, row1);
                    dataGridView1.CurrentCell = dataGridView1.Rows[intf + 1].Cells[0];
                    intf = dataGridView1.CurrentRow.Index;
                }
            }
        }
        private void toolStripMenuItem1_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Inserts a blank one-cell row at the current row's index, which pushes the current row
        /// down. Numbers and markers of the other rows are not changed.
        /// </summary>
        private void 在上方插入空行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow.Index >= 0)
            {
                DataGridViewRow dgr = new DataGridViewRow();
                DataGridViewTextBoxCell tbc = new DataGridViewTextBoxCell();
                dgr.Cells.Add(tbc);
                dataGridView1.Rows.Insert(dataGridView1.CurrentRow.Index, dgr);
            }
        }

        /// <summary>
        /// Works like the insert above but uses the next index, so the blank row lands under the
        /// current row.
        /// </summary>
        private void 在下方插入空行ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow.Index >= 0)
            {
                DataGridViewRow dgr = new DataGridViewRow();
                DataGridViewTextBoxCell tbc = new DataGridViewTextBoxCell();
                dgr.Cells.Add(tbc);
                dataGridView1.Rows.Insert(dataGridView1.CurrentRow.Index + 1, dgr);
            }
        }
    }
}
