/*
 * Fills summary sheets of the project's estimate workbook from comma-separated text files. The
 * button handler first makes sure a workbook is open, using the static fields of 打开Excel表:
 * filename and gzbmc are set before Execute runs, and wb is read afterwards. If the project's
 * workbook file does not exist yet, a template is copied into the project folder first. Then, for
 * each ticked box from checkBox3 to checkBox8, it empties one named worksheet below its header,
 * copies the matching file under docpath\gsfb into it line by line, and sets borders and row
 * heights. A missing text file ends the whole handler, so sheets handled earlier in the same click
 * keep their new contents.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Excel = Microsoft.Office.Interop.Excel;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        /// <summary>
        /// The open sequence runs only when there is no Excel instance or it has no open workbooks;
        /// otherwise the workbook that 打开Excel表.wb already refers to is used as is.
        /// </summary>
        private void button161_Click(object sender, EventArgs e)
        {
            if (打开Excel表.app == null)
            {
                int index = 2;
                string name = "";
                // The workbook is named after the last folder of docpath: for a docpath ending in
                // "\DamA", name is "DamA" and the file is docpath\DamA概算表.xlsx. With no backslash,
                // LastIndexOf gives -1 and Substring(0) keeps the whole string.
                index = docpath.LastIndexOf("\\");
                name = docpath.Substring(index + 1);
                // The template is copied only when the file is absent, so an existing workbook is
                // never overwritten and earlier edits in it survive.
                if (!System.IO.File.Exists(docpath + "\\" + name + "概算表.xlsx"))
                {
                    System.IO.File.Copy(path + "suport\\Excel模板\\概预算模板.xlsx", docpath + "\\" + name + "概算表.xlsx");

                }
                // The target file and sheet name are handed over through static fields that are
                // set before Execute is called.
                打开Excel表.filename = docpath + "\\" + name + "概算表.xlsx";
                打开Excel表.gzbmc = "建筑概算表";
                打开Excel表 opencmd = new 打开Excel表();
                opencmd.Execute(cmdDataForm, ref msgForm, elementsForm);
            }
            else
            {
                // Excel is running but has no workbook open, so the same open sequence as above is
                // repeated.
                if (打开Excel表.app.Workbooks.Count == 0)
                {
                    int index = 2;
                    string name = "";
                    index = docpath.LastIndexOf("\\");
                    name = docpath.Substring(index + 1);
                    if (!System.IO.File.Exists(docpath + "\\" + name + "概算表.xlsx"))
                    {
                        System.IO.File.Copy(path + "suport\\Excel模板\\概预算模板.xlsx", docpath + "\\" + name + "概算表.xlsx");

                    }
                    打开Excel表.filename = docpath + "\\" + name + "概算表.xlsx";
                    打开Excel表.gzbmc = "建筑概算表";
                    打开Excel表 opencmd = new 打开Excel表();
                    opencmd.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
            }

            // The workbook comes from the static wb field after any opening above; the initial
            // 建筑概算表 lookup is replaced by whichever checked branch runs.
            Excel.Workbook b = 打开Excel表.wb;
            Excel.Worksheet aa = b.Worksheets["建筑概算表"];
            // Each ticked box runs the same pattern against its own sheet: clear old rows, fill
            // from the gsfb text file, then format. Boxes are handled in order from 3 to 8.
            if (checkBox3.Checked == true)
            {
                aa = b.Worksheets["主要材料预算价格汇总表"];
                aa.Select(Missing.Value);
                // Deletes whole rows starting at row 3, leaving the two header rows in place
                // before the new data is written.
                aa.get_Range("3:" + aa.UsedRange.Rows.Count + 1, Missing.Value).Delete(Missing.Value);
                aa.Select(Missing.Value);
                if (System.IO.File.Exists(docpath + "\\gsfb\\主要材料预算价格汇总表.txt"))
                {
                    // Each line of the text file becomes one worksheet row and each
                    // comma-separated field one cell, from column A onward. Values are written as
                    // strings, and a field that itself contains a comma spills into the next
                    // column.
                    System.IO.StreamReader sr = new System.IO.StreamReader(docpath + "\\gsfb\\主要材料预算价格汇总表.txt");
                    string hangStr = "";
                    // Data starts at row 3, directly under the header rows kept above.
                    int hang = 3;
                    while ((hangStr = sr.ReadLine()) != null)
                    {


                        string[] hangStr2 = hangStr.Split(',');
                        for (int i = 1; i <= hangStr2.Length; i++)
                        {
                            aa.Cells[hang, i].value = hangStr2[i - 1];

                        }
                        hang = hang + 1;
                    }
                    sr.Close();
                }
                else
                {
                    // Returning here skips the boxes after this one, while sheets already filled
                    // earlier in this click stay changed.
                    MessageBox.Show(checkBox3.Text + "还没有汇总或保存，请点击“主材价格”选项卡保存！");
                    return;
                }
                // Borders and an 18-point row height cover columns A to H, from row 3 down to the
                // used-range row count.
                aa.get_Range("A3:H" + (aa.UsedRange.Rows.Count), Missing.Value).Borders.LineStyle = XlLineStyle.xlContinuous;
                aa.get_Range("A3:H" + (aa.UsedRange.Rows.Count), Missing.Value).RowHeight = 18;
            }
            if (checkBox4.Checked == true)
            {
                aa = b.Worksheets["次要材料预算价格汇总表"];
                aa.Select(Missing.Value);
                aa.get_Range("3:" + aa.UsedRange.Rows.Count + 1, Missing.Value).Delete(Missing.Value);
                aa.Select(Missing.Value);
                if (System.IO.File.Exists(docpath + "\\gsfb\\次要材料预算价格汇总表.txt"))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(docpath + "\\gsfb\\次要材料预算价格汇总表.txt");
                    string hangStr = "";
                    int hang = 3;
                    while ((hangStr = sr.ReadLine()) != null)
                    {


                        string[] hangStr2 = hangStr.Split(',');
                        for (int i = 1; i <= hangStr2.Length; i++)
                        {
                            aa.Cells[hang, i].value = hangStr2[i - 1];

                        }
                        hang = hang + 1;
                    }
                    sr.Close();
                }
                else
                {
                    MessageBox.Show(checkBox3.Text + "还没有汇总或保存，请点击“次材价格”选项卡保存！");
                    return;
                }

                // This sheet is formatted over columns A to F only.
                aa.get_Range("A3:F" + (aa.UsedRange.Rows.Count), Missing.Value).Borders.LineStyle = XlLineStyle.xlContinuous;
                aa.get_Range("A3:F" + (aa.UsedRange.Rows.Count), Missing.Value).RowHeight = 18;
            }
            if (checkBox5.Checked == true)
            {
                aa = b.Worksheets["施工机械台时费汇总表"];
                aa.Select(Missing.Value);
                aa.get_Range("3:" + aa.UsedRange.Rows.Count + 1, Missing.Value).Delete(Missing.Value);
                aa.Select(Missing.Value);
                if (System.IO.File.Exists(docpath + "\\gsfb\\施工机械台时费汇总表.txt"))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(docpath + "\\gsfb\\施工机械台时费汇总表.txt");
                    string hangStr = "";
                    int hang = 3;
                    while ((hangStr = sr.ReadLine()) != null)
                    {


                        string[] hangStr2 = hangStr.Split(',');
                        for (int i = 1; i <= hangStr2.Length; i++)
                        {
                            aa.Cells[hang, i].value = hangStr2[i - 1];

                        }
                        hang = hang + 1;
                    }
                    sr.Close();
                }
                else
                {
                    MessageBox.Show(checkBox3.Text + "还没有汇总或保存，请点击“机械台时费”选项卡保存！");
                    return;
                }
                aa.get_Range("A3:H" + (aa.UsedRange.Rows.Count), Missing.Value).Borders.LineStyle = XlLineStyle.xlContinuous;
                aa.get_Range("A3:H" + (aa.UsedRange.Rows.Count), Missing.Value).RowHeight = 18;

            }
            if (checkBox6.Checked == true)
            {
                aa = b.Worksheets["主要工程量汇总表"];
                aa.Select(Missing.Value);
                // After clearing, the title in row 1 is merged across the current used columns.
                // The cells from C1 to the column past the used range in row 2 are then deleted,
                // removing the old column headings from C onward before the file supplies new
                // ones.
                aa.get_Range("3:" + aa.UsedRange.Rows.Count + 1, Missing.Value).Delete(Missing.Value);
                aa.Range[aa.Cells[1, 1], aa.Cells[1, aa.UsedRange.Columns.Count]].Merge();
                aa.Range[aa.Cells[1, 3], aa.Cells[2, aa.UsedRange.Columns.Count + 1]].Delete();
                aa.Select(Missing.Value);
                if (System.IO.File.Exists(docpath + "\\gsfb\\主要工程量汇总表.txt"))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(docpath + "\\gsfb\\主要工程量汇总表.txt");
                    string hangStr = "";
                    // Writing starts at row 2, so the file's first line supplies the column
                    // headings in row 2 and later lines supply the data rows.
                    int hang = 2;
                    while ((hangStr = sr.ReadLine()) != null)
                    {


                        string[] hangStr2 = hangStr.Split(',');
                        for (int i = 1; i <= hangStr2.Length; i++)
                        {
                            aa.Cells[hang, i].value = hangStr2[i - 1];

                        }
                        hang = hang + 1;
                    }
                    sr.Close();
                }
                else
                {
                    MessageBox.Show(checkBox3.Text + "还没有汇总或保存，请点击“主要工程量”选项卡保存！");
                    return;
                }
                // Column and row counts are read after writing, so borders, heights and the title
                // merge follow however many columns the file had. For example, 20 lines of 7
                // fields fill rows 2 to 21: row 1 is merged over A to G, and borders run from A2
                // to G21.
                int lie = aa.UsedRange.Columns.Count;
                int hang2 = aa.UsedRange.Rows.Count;
                // Borders include the heading row 2, while the fixed 18-point height starts at row
                // 3.
                aa.Range[aa.Cells[2, 1], aa.Cells[hang2, lie]].Borders.LineStyle = XlLineStyle.xlContinuous;
                aa.Range[aa.Cells[3, 1], aa.Cells[hang2, lie]].RowHeight = 18;
                // The title is merged again because the column count may have changed since the
                // merge made before deletion.
                aa.Range[aa.Cells[1, 1], aa.Cells[1, lie]].Merge();
            }
            if (checkBox7.Checked == true)
            {
                aa = b.Worksheets["主要材料量汇总表"];
                aa.Select(Missing.Value);

                // Same clear-and-rebuild of the heading columns as the 主要工程量汇总表 branch: rows from
                // 3 are deleted, row 1 is merged, and headings from column C are removed.
                aa.get_Range("3:" + aa.UsedRange.Rows.Count + 1, Missing.Value).Delete(Missing.Value);
                aa.Range[aa.Cells[1, 1], aa.Cells[1, aa.UsedRange.Columns.Count]].Merge();
                aa.Range[aa.Cells[1, 3], aa.Cells[2, aa.UsedRange.Columns.Count + 1]].Delete();
                aa.Select(Missing.Value);
                if (System.IO.File.Exists(docpath + "\\gsfb\\主要材料量汇总表.txt"))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(docpath + "\\gsfb\\主要材料量汇总表.txt");
                    string hangStr = "";
                    // As in the engineering-quantity branch, the file's first line lands in row 2
                    // and replaces the removed headings.
                    int hang = 2;
                    while ((hangStr = sr.ReadLine()) != null)
                    {


                        string[] hangStr2 = hangStr.Split(',');
                        for (int i = 1; i <= hangStr2.Length; i++)
                        {
                            aa.Cells[hang, i].value = hangStr2[i - 1];

                        }
                        hang = hang + 1;
                    }
                    sr.Close();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(checkBox3.Text + "还没有汇总或保存，请点击“主要材料量”选项卡保存！");
                    return;
                }
                // Formatting is sized from the written data, so borders and the row-1 merge match
                // the file's field count.
                int lie = aa.UsedRange.Columns.Count;
                int hang2 = aa.UsedRange.Rows.Count;
                aa.Range[aa.Cells[2, 1], aa.Cells[hang2, lie]].Borders.LineStyle = XlLineStyle.xlContinuous;
                aa.Range[aa.Cells[3, 1], aa.Cells[hang2, lie]].RowHeight = 18;
                aa.Range[aa.Cells[1, 1], aa.Cells[1, lie]].Merge();
            }
            if (checkBox8.Checked == true)
            {
                // The work-hour sheet keeps header rows 1 and 2, is filled from row 3, and is
                // formatted over columns A to D.
                aa = b.Worksheets["工时数量汇总表"];
                aa.Select(Missing.Value);
                aa.get_Range("3:" + aa.UsedRange.Rows.Count + 1, Missing.Value).Delete(Missing.Value);
                aa.Select(Missing.Value);
                if (System.IO.File.Exists(docpath + "\\gsfb\\工时数量汇总表.txt"))
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(docpath + "\\gsfb\\工时数量汇总表.txt");
                    string hangStr = "";
                    int hang = 3;
                    while ((hangStr = sr.ReadLine()) != null)
                    {


                        string[] hangStr2 = hangStr.Split(',');
                        for (int i = 1; i <= hangStr2.Length; i++)
                        {
                            aa.Cells[hang, i].value = hangStr2[i - 1];

                        }
                        hang = hang + 1;
                    }
                    sr.Close();
                }
                else
                {
                    MessageBox.Show(checkBox3.Text + "还没有汇总或保存，请点击“工时数量”选项卡保存！");
                    return;
                }
                aa.get_Range("A3:D" + (aa.UsedRange.Rows.Count), Missing.Value).Borders.LineStyle = XlLineStyle.xlContinuous;
                aa.get_Range("A3:D" + (aa.UsedRange.Rows.Count), Missing.Value).RowHeight = 18;
            }
        }
    }
}
