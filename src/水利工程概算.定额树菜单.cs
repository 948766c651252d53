/*
 * Handles the quota-tree context menu and several buttons on the estimate form, working on both
 * the open Revit document and a folder tree of quota items on disk. treeView2 mirrors a
 * three-level layout under depath plus the specialty chosen in comboBox32: chapter folders, then
 * section folders, then item files. The copy, paste, delete, rename and mark handlers change those
 * files and folders first, and most then rebuild or save the tree through PaintTreeView and
 * treexml.savexml. Copy and paste share yuanwjj (the source paths) and yuanlevel (their depth),
 * and each of them switches the other menu item on. The element handlers read and write Revit
 * parameters by setting static fields on the 有无参数, 添加参数, 读取参数 and 修改参数 commands and then calling
 * Execute, while AfterCheck collects nodes in cheknodes for the mark commands to use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Microsoft.Office.Interop.Excel;
using MessageBox = System.Windows.Forms.MessageBox;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form 
    {
        //隐藏模型
        private void button142_Click(object sender, EventArgs e)
        {
            //全部族实例
            FilteredElementCollector allstcol = new FilteredElementCollector(doc);
            // OfClass and WherePasses narrow the collector they are called on, so allstcol holds
            // every FamilyInstance in the whole document, not only those visible in the active
            // view.
            allstcol.OfClass(typeof(FamilyInstance));
            //全部钢筋
            FilteredElementCollector allwall = new FilteredElementCollector(doc);
            // Rebar is collected by category rather than by class, in a second collector that is
            // then merged into the first.
            ElementCategoryFilter fil2 = new ElementCategoryFilter(BuiltInCategory.OST_Rebar);
            allwall.WherePasses(fil2);
            //合并数组
            IList<ElementId> a1 = allstcol.ToElementIds().ToList<ElementId>();
            ICollection<ElementId> a2 = allwall.ToElementIds().ToList<ElementId>();
            foreach (ElementId etid in a2)
            {
                a1.Add(etid);
            }
            Autodesk.Revit.DB.View view = doc.ActiveView;
            Transaction txn = new Transaction(doc, "隐藏模型");
            // The transaction is only opened when there is at least one id to hide. HideElements
            // changes the view, so Revit requires it to run between Start and Commit.
            if (a1.Count != 0)
            {
                txn.Start();
                view.HideElements(a1);
                txn.Commit();
            }
        }
        //导出Excel表格
        private void button143_Click(object sender, EventArgs e)
        {
            // The output name comes from the last segment of docpath. Example: docpath "D:\工程\坝"
            // gives docmc "坝" and the workbook "D:\工程\坝\坝工程量表.xlsx". With no backslash,
            // LastIndexOf returns -1 and the whole docpath is used as docmc.
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            int po = docpath.LastIndexOf("\\");
            string docmc = docpath.Substring(po + 1);
            // The template is copied with overwrite set to true, so an earlier export for the same
            // project is replaced without any prompt.
            File.Copy(path + "suport\\Excel模板\\工程量表模板.xlsx", docpath + "\\" + docmc + "工程量表.xlsx", true);
            // 打开Excel表 takes its input through static fields set before Execute, and the opened
            // worksheet is read back from its static ws afterwards.
            打开Excel表.filename = docpath + "\\" + docmc + "工程量表.xlsx";
            打开Excel表.gzbmc = "工程量表";
            //该方法执行内容
            打开Excel表 test = new 打开Excel表();
            test.Execute(cmdDataForm, ref msgForm, elementsForm);
            //工作表
            Worksheet ws = 打开Excel表.ws;
            ws.Select(Missing.Value);
            // Rows 1 and 2 of the template are kept as headers. Everything from row 3 to row 1000
            // is deleted before the grid is written from row 3 downward.
            ws.Range["3:1000", Missing.Value].Delete(Type.Missing);
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                // Convert.ToString turns a null cell into "", so rows with no number are skipped.
                // They still use up sheet row i + 3, which leaves a blank line in the sheet.
                object xh1 = Convert.ToString(dataGridView2.Rows[i].Cells[0].Value);
                if ((string)xh1 != "")
                {
                    ws.Range["A" + (i + 3) + ":D" + (i + 3), Missing.Value].Select();
                    for (int k = 0; k <= 3; k++)
                    {
                        // Grid columns 0 to 3 map to sheet columns A to D. Grid row 0 goes to
                        // sheet row 3.
                        ws.Cells[i + 3, k + 1].value = Convert.ToString(dataGridView2.Rows[i].Cells[k].Value);
                    }
                }
            }
            // Borders run from A2 down to the row given by UsedRange's row count.
            ws.Range["A2:D" + ws.UsedRange.Rows.Count, Missing.Value].Borders.LineStyle = XlLineStyle.xlContinuous;
            for (int j = 0; j < dataGridView2.Rows.Count; j++)
            {
                // Rows whose column-7 value has fewer than three characters are set bold. The "L"
                // marker used for level rows elsewhere in this file has length 1, while element
                // rows hold longer ids.
                string dh = Convert.ToString(dataGridView2.Rows[j].Cells[7].Value);
                if (dh.Length < 3)
                {
                    ws.Range[j + 3 + ":" + (j + 3), Missing.Value].Font.Bold = true;//正体加粗
                }
            }

        }
        //复制
        private void toolStripMenuItem15_Click_1(object sender, EventArgs e)
        {
            // Source paths are built from dekmcpath without a trailing backslash, so each level
            // below adds its own separator.
            dekmcpath = depath + comboBox32.Text;//获取专业类型文件夹
            if (treeView2.SelectedNode == null)
            {
                MessageBox.Show("请选择，选择章、节、目都可以！");
            }
            else
            {
                List<string> zhj = new List<string>();//章级
                List<string> jj = new List<string>();//节级
                List<string> mj = new List<string>();//目级
                // yuanwjj is cleared here and then replaced by one of the three lists below. Any
                // earlier copy selection is lost even if the new selection turns out empty.
                yuanwjj.Clear();//清空

                //判断
                foreach (TreeNode trnr in treeView2.Nodes)
                {
                    //判断复制层级，优先章
                    if (trnr.IsSelected || trnr.Checked)
                    {
                        zhj.Add(dekmcpath + "\\" + trnr.Text);
                        yuanlevel = 0;
                    }
                    foreach (TreeNode jjtrnr in trnr.Nodes)
                    {
                        if (jjtrnr.IsSelected || jjtrnr.Checked)
                        {
                            jj.Add(dekmcpath + "\\" + jjtrnr.Parent.Text + "\\" + jjtrnr.Text);
                            yuanlevel = 1;
                        }
                        foreach (TreeNode mjtrnr in jjtrnr.Nodes)
                        {
                            if (mjtrnr.IsSelected || mjtrnr.Checked)
                            {
                                mj.Add(dekmcpath + "\\" + mjtrnr.Parent.Parent.Text + "\\" + mjtrnr.Parent.Text + "\\" + mjtrnr.Text);
                                yuanlevel = 2;
                            }
                        }
                    }
                }
                // yuanlevel keeps the value from the last marked node met in tree order. Only that
                // level's list is kept, so marked nodes at other levels are dropped. Example: a
                // checked chapter followed by a checked item inside it gives level 2, and only the
                // item is copied.
                switch (yuanlevel)
                {
                    case 0:
                        {
                            yuanwjj = zhj;
                            break;
                        }
                    case 1:
                        {
                            yuanwjj = jj;
                            break;
                        }
                    case 2:
                        {
                            yuanwjj = mj;
                            break;
                        }
                }
                // Copy stays disabled until a paste runs, which keeps yuanwjj and yuanlevel fixed
                // between the two steps.
                toolStripMenuItem15.Enabled = false;//禁用复制
                 粘贴ToolStripMenuItem1.Enabled = true;//粘贴

            }
        }
        //粘贴
        private void 粘贴ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The target root is read again from comboBox32 at paste time. If the specialty was
            // changed after copying, files are copied into the other specialty's folder tree.
            dekmcpath = depath + comboBox32.Text + "\\";//获取专业类型文件夹
            TreeNode selectnode = treeView2.SelectedNode;
            if (selectnode == null)
            {
                MessageBox.Show("请选择要粘贴到的节点！");
                return;
            }
            // The node text is kept because the tree is rebuilt below and the old node objects are
            // discarded.
            string selectnname = selectnode.Text;//记录节点
            //判断
            #region 将最后一级文件粘贴进节点
            if (yuanlevel == 2)//子目
            {
                // Items can only be pasted onto a section node. Each file keeps its name and is
                // copied into that section's folder, replacing any file of the same name.
                if (selectnode.Level != 1)
                {
                    MessageBox.Show("请选择要复制到哪一节下面！");
                    return;
                }
                else
                {
                    foreach (string wjj in yuanwjj)
                    {
                        string no = wjj;
                        int po = no.LastIndexOf("\\");
                        string name = no.Substring(po + 1);
                        // Example: source "…\第一章\土方\挖土.txt" pasted onto section "基础" of chapter
                        // "第二章" lands at dekmcpath + "第二章\基础\挖土.txt".
                        File.Copy(wjj, dekmcpath + selectnode.Parent.Text + @"\" + selectnode.Text + @"\" + name, true);
                    }
                }
            }
            #endregion
            #region 将倒数第二级文件夹模式粘贴进节点
            if (yuanlevel == 1)//节
            {
                // Sections can only be pasted onto a chapter node. The section folder is created
                // under it if it is missing, and the files in it are copied with overwrite.
                if (selectnode.Level != 0)
                {
                    MessageBox.Show("请选择要复制到哪一章下面！");
                    return;
                }
                else
                {
                    foreach (string jj in yuanwjj)
                    {
                        string no = jj;
                        int po = no.LastIndexOf("\\");
                        string partname = no.Substring(po + 1);
                        if (!Directory.Exists(dekmcpath + selectnode.Text + "\\" + partname))
                        {
                            Directory.CreateDirectory(dekmcpath + selectnode.Text + "\\" + partname);//创建目
                        }
                        // GetFiles lists only the files directly inside the source section, which
                        // matches the three-level layout where sections hold only item files.
                        string[] filewz = Directory.GetFiles(jj);
                        foreach (string nno in filewz)
                        {
                            string name = Path.GetFileName(nno);
                            File.Copy(nno, dekmcpath + selectnode.Text + "\\" + partname + "\\" + name, true);
                        }
                    }
                }
            }
            #endregion
            #region 将全部文件的文件夹模样复制到节点
            // Chapter paste does not check the target node. Each chapter is recreated at the top
            // level under its own name, whatever node is selected.
            if (yuanlevel == 0)//章
            {
                foreach (string zhj in yuanwjj)
                {
                    string no = zhj;//最后章文件夹
                    int po = no.LastIndexOf("\\");
                    string zhn = no.Substring(po + 1);//最后一章名
                    if (!Directory.Exists(dekmcpath + zhn))
                    {
                        Directory.CreateDirectory(dekmcpath + zhn);//创建章
                    }
                    // The copy goes one folder level deep. Each section folder is created if
                    // missing, and its files are copied with overwrite.
                    string[] jjwjj = Directory.GetDirectories(zhj);//最后章下面节文件夹
                    foreach (string jjj in jjwjj)
                    {
                        string jno = jjj;//节文件夹
                        string jn = Path.GetFileName(jjj);//节名
                        if (!Directory.Exists(dekmcpath + zhn + "\\" + jn))
                        {
                            Directory.CreateDirectory(dekmcpath + zhn + "\\" + jn);//创建节
                        }
                        string[] mwjj = Directory.GetFiles(jno);
                        foreach (string mj in mwjj)
                        {
                            string name = Path.GetFileName(mj);
                            File.Copy(mj, dekmcpath + zhn + "\\" + jn + @"\" + name, true);
                        }
                    }
                }
            }
            #endregion

            toolStripMenuItem15.Enabled = true;//启用复制
            粘贴ToolStripMenuItem1.Enabled = false;//粘贴

            // The tree is rebuilt from disk so that pasted folders and files appear. It is then
            // saved to the specialty's XML file.
            treeView2.Nodes.Clear();
            PaintTreeView(treeView2, depath + comboBox32.Text);//重新显示treeview
            treexml.savexml(treeView2.Nodes, depath + comboBox32.Text + ".xml");
            
            // The rebuilt nodes are new objects, so the paste target is found again by its text.
            // For a section paste the chapter is expanded, and for an item paste the section and
            // its chapter are expanded.
            if (yuanlevel == 1)//复制节
            {
                foreach (TreeNode trnr in treeView2.Nodes)
                {
                    if (trnr.Text == selectnname)
                    {
                        trnr.Expand();
                        break;
                    }
                }
            }
            else if (yuanlevel == 2)
            {
                foreach (TreeNode trnr in treeView2.Nodes)
                {
                    foreach (TreeNode jjtrnr in trnr.Nodes)
                    {
                        if (jjtrnr.Text == selectnname)
                        {
                            jjtrnr.Parent.Expand();
                            jjtrnr.Expand();
                            break;
                        }
                    }
                }
            }
        }
        //删除
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A trailing backslash is added here, so the paths below join folder names directly
            // after dekmcpath.
            dekmcpath = depath + comboBox32.Text + "\\";//获取专业类型文件夹
            if (treeView2.SelectedNode != null)
            {
                TreeNode So = treeView2.SelectedNode;
                DialogResult dr;
                // The depth of the selected node decides what is deleted. Every selected or
                // checked node at that depth is removed, at the top level for chapters and under
                // the selected node's parent for sections and items.
                if (So.Level == 0)//删除章
                {
                    // Any answer other than Yes returns at once, so the tree is not rebuilt.
                    dr = MessageBox.Show("确定要删除选中的章吗？", "提示", MessageBoxButtons.YesNoCancel);
                    if (dr == DialogResult.Yes)
                    {
                        foreach (TreeNode trnr in treeView2.Nodes)
                        {
                            if (trnr.IsSelected || trnr.Checked)
                            {
                                if (Directory.Exists(dekmcpath + trnr.Text))
                                {
                                    // The chapter folder is deleted recursively, together with all
                                    // its sections and item files.
                                    Directory.Delete(dekmcpath + trnr.Text, true);
                                }
                            }
                        }
                    }
                    else { return; }
                }
                if (So.Level == 1)//删除节
                {
                    dr = MessageBox.Show("确定要删除选中的节吗？", "提示", MessageBoxButtons.YesNoCancel);
                    if (dr == DialogResult.Yes)
                    {
                        // Only siblings of the selected section are looked at. Checked sections
                        // under other chapters stay on disk.
                        foreach (TreeNode trnr in So.Parent.Nodes)
                        {
                            if (trnr.IsSelected || trnr.Checked)
                            {
                                if (Directory.Exists(dekmcpath + So.Parent.Text + "\\" + trnr.Text))
                                {
                                    Directory.Delete(dekmcpath + So.Parent.Text + "\\" + trnr.Text, true);
                                }
                            }
                        }
                    }
                    else { return; }
                }
                if (So.Level == 2)//删除子目
                {
                    dr = MessageBox.Show("确定要删除选中的子目吗？", "提示", MessageBoxButtons.YesNoCancel);
                    if (dr == DialogResult.Yes)
                    {
                        foreach (TreeNode trnr in So.Parent.Nodes)
                        {
                            if (trnr.IsSelected || trnr.Checked)
                            {
                                // Items are files, not folders, so File.Delete is used. The Exists
                                // check skips nodes that have no file behind them.
                                if (File.Exists(dekmcpath + So.Parent.Parent.Text + @"\" + So.Parent.Text + @"\" + trnr.Text))
                                {
                                    File.Delete(dekmcpath + So.Parent.Parent.Text + @"\" + So.Parent.Text + @"\" + trnr.Text);
                                }                                       
                            }
                        }
                    }
                    else { return; }
                }
                // The parent's text and the level are saved before Clear, because So belongs to
                // the tree that is about to be discarded.
                string selectnname = "";
                int level = So.Level;
                if (So.Parent != null)
                {
                    selectnname = So.Parent.Text;
                }
                treeView2.Nodes.Clear();
                PaintTreeView(treeView2, depath + comboBox32.Text);//重新显示treeview
                treexml.savexml(treeView2.Nodes, depath + comboBox32.Text + ".xml");
                // After a rebuild, deleting a section expands its chapter again. Deleting an item
                // expands its section and that section's chapter, both found by text.
                if (level == 1)//删除节，展开所在章
                {
                    foreach (TreeNode trnr in treeView2.Nodes)
                    {
                        if (trnr.Text == selectnname)
                        {
                            trnr.Expand();
                            break;
                        }
                    }
                }
                else if (level == 2)
                {
                    foreach (TreeNode trnr in treeView2.Nodes)
                    {
                        foreach (TreeNode jjtrnr in trnr.Nodes)
                        {
                            if (jjtrnr.Text == selectnname)
                            {
                                jjtrnr.Parent.Expand();
                                jjtrnr.Expand();
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("请选择要删除的节点之一！");
            }
        }
        //重命名
        private void 重命名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView2.SelectedNode != null)
            {
                // InputBox is seeded with the current name. An empty answer ends the rename with
                // no change.
                string S = InputBox("重命名节点对话框", "请输入新的名称：", treeView2.SelectedNode.Text);
                if (S == "")
                { return; }
                if (S != treeView2.SelectedNode.Text)
                {
                    // label107 holds the full path of the selected node. A path containing ".txt"
                    // is moved as a file, otherwise as a folder. Only the last occurrence of the old
                    // text, the node's own name, is replaced.
                    string name = label107.Text;
                    // Example: label107 "D:\定额\建筑\第一章\土方\挖土.txt", node "挖土.txt" and S "挖沟.txt"
                    // give "D:\定额\建筑\第一章\土方\挖沟.txt".
                    int po = name.LastIndexOf(treeView2.SelectedNode.Text);
                    string newsoname = name.Substring(0, po) + S + name.Substring(po + treeView2.SelectedNode.Text.Length);
                    if (name.Contains(".txt"))
                    {
                        File.Move(name, newsoname);
                        // The item's unpriced-materials file follows it.
                        if (File.Exists(name.Replace(".txt", "（未计价）.txt")))
                        {
                            File.Move(name.Replace(".txt", "（未计价）.txt"), newsoname.Replace(".txt", "（未计价）.txt"));
                        }
                    }
                    else
                    {
                        // Chapter and section nodes are folders, so Directory.Move renames the
                        // whole subtree.
                        Directory.Move(name, newsoname);
                    }
                    // label107 is updated so that a second rename of the same node starts from the
                    // new path.
                    label107.Text = newsoname;
                    treeView2.SelectedNode.Text = S;
                    // The node text is changed in place and the XML is saved without repainting
                    // the tree.
                    treexml.savexml(treeView2.Nodes, depath + comboBox32.Text + ".xml");
                }
                else
                {
                    // Reached when the entered name equals the current one.
                    MessageBox.Show("请选择要重命名的节点！");
                }
            }
        }
        //重命名
        private void 重命名ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Column 2 of dataGridView1 holds the element id. Values of three characters or fewer
            // are not ids, and those rows are refused.
            string elemidStr = Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value);
            if (elemidStr.Length <= 3)
            {
                MessageBox.Show("此名称不能修改！"); 
                return;
            }
            else
            {
               string namestr = ""; 
               namestr = Convert.ToString(dataGridView1.CurrentRow.Cells[1].Value);
               string name = InputMC("模型名称设置对话框", "请输入选择部分在概预算中的名称：", namestr);
               if (name != "")
               {

                   // int.Parse needs a numeric id here. The id selects the Revit element whose 体积
                   // is read below.
                   int id2 = int.Parse(elemidStr);
                   ElementId elemid2 = new ElementId(id2);
                   Element selelem = doc.GetElement(elemid2);

                   // The parameter commands take their input through static fields. 有无参数.gs
                   // reports how many parameters with the name in csmc were found, and 名称 is added
                   // first if it is missing so that 修改参数 has something to set.
                   有无参数.elemid = elemidStr;
                   有无参数.csmc = "名称";
                   有无参数 youcs = new 有无参数();
                   添加参数 tjcs = new 添加参数();
                   修改参数 xgcs = new 修改参数();

                   //检查有无名称，保证可以修改
                   youcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                   int cscount = 有无参数.gs;
                   if (cscount == 0)
                   {
                       添加参数.elemid = elemidStr;
                       添加参数.csmc[1] = "名称";
                       添加参数.csgs = 1;
                       tjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                   }
                   //添加名称
                   修改参数.elemid = elemidStr;
                   修改参数.csmc = "名称";
                   修改参数.csz = name;
                   xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                   // The cell is made writable only for this assignment, so the user cannot edit
                   // the name directly in the grid.
                   dataGridView1.CurrentRow.Cells[1].ReadOnly = false;//改可写
                   dataGridView1.CurrentRow.Cells[1].Value = name;
                   dataGridView1.CurrentRow.Cells[1].ReadOnly = true;//改不可写

                   //计算体积
                   Autodesk.Revit.DB.Parameter para = selelem.LookupParameter("体积");
                   double volume = para.AsDouble();//模型体积
                   // Revit reports volume in cubic feet. Multiplying by 0.3048³ gives cubic
                   // metres, which are rounded to three decimals away from zero. Example: 100 ft³
                   // × 0.028316846592 = 2.83168… → 2.832.
                   double volume0 = Math.Round(volume * Math.Pow(0.3048, 3), 3, MidpointRounding.AwayFromZero);

                   //检查有无数量，保证可以修改
                   有无参数.csmc = "数量";
                   youcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                   cscount = 有无参数.gs;
                   // The quantity is stored as text in the form "total=体积volume×count". Without a
                   // usable multiplier in the name, the count is 1, for example "2.5=体积2.5×1".
                   if (cscount > 0)//已有数量的更换为体积
                   {
                       修改参数.elemid = selelem.Id.ToString();
                       修改参数.csmc = "数量";
                       string sl = volume0 + "=体积" + (volume0.ToString() + "×1");
                       //判断字符串里有没有数字，有就把数字提前；
                       if (name.Contains("×"))
                       {
                           // The text after the last "×" in the name is read as a whole-number
                           // multiplier. Example: name "墩×4" with volume0 = 2.5 gives
                           // "10=体积2.5×4". Text that is not an integer keeps the count 1.
                           int count = name.LastIndexOf("×");
                           int counts;
                           if (int.TryParse(name.Substring(count + 1), out counts))
                           {
                               double slsum = volume0 * counts;
                               sl = slsum + "=体积" + volume0 + "×" + counts;
                           }
                       }
                       修改参数.csz = sl;
                       xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                   }
                   else
                   {
                       // When 数量 is missing it is created first, and then filled using the same
                       // formatting as the branch above.
                       添加参数.elemid = selelem.Id.ToString();
                       添加参数.csmc[1] = "数量";
                       添加参数.csgs = 1;
                       tjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                       修改参数.elemid = selelem.Id.ToString();
                       修改参数.csmc = "数量";
                       string sl = volume0 + "=体积" + (volume0.ToString() + "×1");
                       if (name.Contains("×"))
                       {
                           int count = name.LastIndexOf("×");
                           int counts;
                           if (int.TryParse(name.Substring(count + 1), out counts))
                           {
                               double slsum = volume0 * counts;
                               sl = slsum + "=体积" + volume0 + "×" + counts;
                           }
                       }
                       修改参数.csz = sl;
                       xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                   }

                   //检查有无单位，保证可以修改
                   有无参数.csmc = "单位";
                   youcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                   cscount = 有无参数.gs;
                   if (cscount == 0)
                   {
                       添加参数.elemid = selelem.Id.ToString();
                       添加参数.csmc[1] = "单位";
                       添加参数.csgs = 1;
                       tjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                   }
               }
            }
        }
        //清空
        private void 清空ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the rows shown in dataGridView7 are removed. No file and no Revit parameter is
            // changed.
            dataGridView7.Rows.Clear();
        }
        //清除定额编号
        private void 清除定额编号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu is shared by the 建筑 and 临时 bills, which have the same columns.
            DataGridView qcb = tabControl2.SelectedTab.Text == "临时" ? dataGridView12 : dataGridView2;
            // Quota data is only cleared for element rows (id longer than 3 characters) that have
            // a quota number; otherwise, or when the user answers No, nothing is done.
            if (Convert.ToString(qcb.CurrentRow.Cells[4].Value) != "" && Convert.ToString(qcb.CurrentRow.Cells[7].Value).Length > 3)
            {
                string name = Convert.ToString(qcb.CurrentRow.Cells[1].Value);
                // The dialog result is compared as an int. Any answer but Yes returns without
                // changing anything.
                int result = (int)MessageBox.Show("确定要清除" + name + "的定额编号吗？", "警告", MessageBoxButtons.YesNo);
                if (result == (int)DialogResult.Yes)
                {
                    // Column 7 of an element row holds the element id that the parameter commands
                    // act on. Column 4, which shows the quota number, is blanked in the grid
                    // before the parameters are cleared.
                    string elid = Convert.ToString(qcb.CurrentRow.Cells[7].Value);
                    qcb.CurrentRow.Cells[4].Value = "";
                    修改参数 da = new 修改参数();
                    修改参数.elemid = elid;
                    修改参数.csmc = "定额";
                    // Each quota-related parameter is cleared, one Execute per parameter.
                    修改参数.csz = "";
                    da.Execute(cmdDataForm, ref msgForm, elementsForm);
                    修改参数.csmc = "人工";
                    修改参数.csz = "";
                    da.Execute(cmdDataForm, ref msgForm, elementsForm);
                    修改参数.csmc = "材料";
                    修改参数.csz = "";
                    da.Execute(cmdDataForm, ref msgForm, elementsForm);
                    修改参数.csmc = "机械";
                    修改参数.csz = "";
                    da.Execute(cmdDataForm, ref msgForm, elementsForm);
                    修改参数.csmc = "配合";
                    修改参数.csz = "";
                    da.Execute(cmdDataForm, ref msgForm, elementsForm);
                    修改参数.csmc = "工序";
                    修改参数.csz = "";
                    da.Execute(cmdDataForm, ref msgForm, elementsForm);
                    修改参数.csmc = "费率";
                    修改参数.csz = "";
                    da.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
                else { return; }
            }
            else { return; }

            // Only element rows get here, and their numbers contain a ".", so Substring(0, -1)
            // cannot throw. Example: "3.2.1" gives parent number "3.2".
            string Level = Convert.ToString(qcb.CurrentRow.Cells[0].Value);//混凝土级数
            int po = Level.LastIndexOf(".");
            string level1 = Level.Substring(0, po);
            string panduan = "";
            // The scan goes upward from the current row and stops before row 0. Each row marked
            // "L" whose number equals the parent number and whose name contains 混凝土 deletes the
            // concrete mixing and transport files in docpath. The scan does not stop at the first
            // match.
            for (int i = qcb.CurrentRow.Index; i > 0; i--)
            {
                panduan = Convert.ToString(qcb.Rows[i].Cells[7].Value);
                if (panduan == "L" && Convert.ToString(qcb.Rows[i].Cells[0].Value) == level1 && Convert.ToString(qcb.Rows[i].Cells[1].Value).Contains("混凝土"))
                {
                    if (File.Exists(docpath + @"\混凝土拌制.txt"))
                    {
                        File.Delete(docpath + @"\混凝土拌制.txt");
                    }
                    if (File.Exists(docpath + @"\混凝土运输.txt"))
                    {
                        File.Delete(docpath + @"\混凝土运输.txt");
                    }
                }
            }
            // The document is saved after the quota data has been cleared.
            doc.Save();
        }
        //合计数量扣除
        private void 合计数量扣除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Column 7 of dataGridView2 holds the element id. Rows with three characters or fewer
            // are not elements, and nothing happens for them.
            string elemidStr = Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value);
            if (elemidStr.Length > 3)
            {

                有无参数.elemid = elemidStr;
                有无参数.csmc = "数量扣减";
                有无参数 youcs = new 有无参数();
                读取参数 dqcs = new 读取参数();
                添加参数 tjcs = new 添加参数();
                修改参数 xgcs = new 修改参数();

                //检查有无数量扣减，保证可以修改
                youcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                int cscount = 有无参数.gs;
                // value stays "" when the parameter has just been added, so a first click always
                // goes to the "-1" branch.
                string value = "";
                if (cscount == 0)
                {
                    添加参数.elemid = elemidStr;
                    添加参数.csmc[1] = "数量扣减";
                    添加参数.csgs = 1;
                    tjcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
                if (cscount > 0)
                {
                    读取参数.elemid = elemidStr;
                    读取参数.csmc = "数量扣减";
                    dqcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                    value = 读取参数.csz;
                }
                // Each click toggles the deduction. Example: a value of "" becomes "-1", the
                // current cell is shown in red and column 9 shows -1. A second click clears the
                // value and puts the colour back to black.
                if (value != "-1")
                {
                    修改参数.elemid = elemidStr;
                    修改参数.csmc = "数量扣减";
                    修改参数.csz = "-1";
                    xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                    dataGridView2.CurrentCell.Style.ForeColor = System.Drawing.Color.Red;
                    dataGridView2.CurrentRow.Cells[9].Value = "-1";
                }
                else
                {
                    修改参数.elemid = elemidStr;
                    修改参数.csmc = "数量扣减";
                    修改参数.csz = "";
                    xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                    dataGridView2.CurrentCell.Style.ForeColor = System.Drawing.Color.Black;
                    dataGridView2.CurrentRow.Cells[9].Value = "";
                }
            }
        }
        //刷新
        private void button3_Click(object sender, EventArgs e)
        {
            treeView2.SelectedNode = null;
            // label107 goes back to the specialty root with a trailing backslash, so a rename
            // right after this works on the root path.
            label107.Text = depath + comboBox32.Text + "\\";
            // Only the top-level chapter nodes are recoloured. Sections and items keep the colours
            // set by the mark commands.
            foreach (TreeNode tn in treeView2.Nodes)
            {
                tn.ForeColor = System.Drawing.Color.Black;
                tn.BackColor = System.Drawing.Color.White;
            }
        }
        //未完善
        private void 未完善ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView2.SelectedNode != null)
            {
                // Only item nodes, whose text ends in a file name with ".txt", can be marked, and
                // a node already marked is skipped. Example: "挖土.txt" becomes "挖土(未完善).txt" both
                // on disk and in the tree, shown in red.
                if (!treeView2.SelectedNode.Text.Contains("(未完善)") && treeView2.SelectedNode.Text.Contains(".txt"))
                {
                    TreeNode node = treeView2.SelectedNode;
                    // The disk path is rebuilt from dekmcpath, as set by an earlier handler,
                    // joined with the chapter, section and item texts.
                    string name1 = dekmcpath + "\\" + node.Parent.Parent.Text + "\\" + node.Parent.Text + "\\" + node.Text;
                    string name2 = dekmcpath + "\\" + node.Parent.Parent.Text + "\\" + node.Parent.Text + "\\" + node.Text.Replace(".txt", "(未完善).txt");
                    File.Move(name1, name2);
                    node.Text = node.Text.Replace(".txt", "(未完善).txt");
                    node.ForeColor = System.Drawing.Color.Red;
                }
            }
            // cheknodes collects every check event, including unchecks and repeats, since the last
            // mark. Only nodes still checked are marked, and the Contains tests stop a node from
            // being renamed twice.
            for (int i = 0; i < cheknodes.Count; i++)
            {
                if (cheknodes[i].Checked && !cheknodes[i].Text.Contains("(未完善)") && cheknodes[i].Text.Contains(".txt"))
                {
                    string name1 = dekmcpath + "\\" + cheknodes[i].Parent.Parent.Text + "\\" + cheknodes[i].Parent.Text + "\\" + cheknodes[i].Text;
                    string name2 = dekmcpath + "\\" + cheknodes[i].Parent.Parent.Text + "\\" + cheknodes[i].Parent.Text + "\\" + cheknodes[i].Text.Replace(".txt", "(未完善).txt");
                    File.Move(name1, name2);
                    cheknodes[i].Text = cheknodes[i].Text.Replace(".txt", "(未完善).txt");
                    cheknodes[i].ForeColor = System.Drawing.Color.Red;
                }
            }
            // The list is emptied after each mark, so the next command only sees check events that
            // happen after this one.
            cheknodes.Clear();
        }
        private void treeView2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Every check-state change is appended, unchecks and repeats included. The mark
            // commands decide by reading each node's current Checked state.
            cheknodes.Add(e.Node);
        }
        //已完善
        private void 已完善ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView2.SelectedNode != null)
            {
                // This reverses 未完善. "(未完善).txt" is replaced by ".txt" in the file name and in the
                // node text, and the node goes back to black.
                if (treeView2.SelectedNode.Text.Contains("(未完善)") && treeView2.SelectedNode.Text.Contains(".txt"))
                {
                    TreeNode node = treeView2.SelectedNode;
                    string name1 = dekmcpath + "\\" + node.Parent.Parent.Text + "\\" + node.Parent.Text + "\\" + node.Text;
                    string name2 = dekmcpath + "\\" + node.Parent.Parent.Text + "\\" + node.Parent.Text + "\\" + node.Text.Replace("(未完善).txt", ".txt");
                    File.Move(name1, name2);
                    node.Text = node.Text.Replace("(未完善).txt", ".txt");
                    node.ForeColor = System.Drawing.Color.Black;
                }
            }
            // Only nodes that are still checked and still carry the marker are renamed back, so a
            // node that appears more than once in cheknodes is moved only once.
            for (int i = 0; i < cheknodes.Count; i++)
            {
                if (cheknodes[i].Checked && cheknodes[i].Text.Contains("(未完善)") && cheknodes[i].Text.Contains(".txt"))
                {
                    string name1 = dekmcpath + "\\" + cheknodes[i].Parent.Parent.Text + "\\" + cheknodes[i].Parent.Text + "\\" + cheknodes[i].Text;
                    string name2 = dekmcpath + "\\" + cheknodes[i].Parent.Parent.Text + "\\" + cheknodes[i].Parent.Text + "\\" + cheknodes[i].Text.Replace("(未完善).txt", ".txt");
                    File.Move(name1, name2);
                    cheknodes[i].Text = cheknodes[i].Text.Replace("(未完善).txt", ".txt");
                    cheknodes[i].ForeColor = System.Drawing.Color.Black;
                }
            }
            // Clearing here keeps check events from one command from being applied again by the
            // next mark or unmark.
            cheknodes.Clear();
        }

    }
}
