/*
 * Exports the grid `dataGridView11` into the Excel workbook held by `打开Excel表`, opening the
 * workbook first and copying it from a template if it does not exist yet. Grid rows go to sheet
 * "金结概算表" starting at row 3. Dotted outline codes in column A are then turned into SUM formulas,
 * so each level totals its direct children. Each item row that carries a Revit element id is
 * selected in the model, and the grid's double-click handler is replayed for it. The values it
 * leaves in the form controls are appended as a block to "安装工程单价表". A linked summary row for that
 * block is added to "安装工程单价汇总表".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web;
using System.Reflection;
using WinForms = System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using Autodesk.Revit.UI.Selection;
namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        private void button114_Click(object sender, EventArgs e)
        {
            // The workbook is (re)opened when there is no Excel application or it has no
            // workbooks; both branches do the same work.
            if (打开Excel表.app == null)
            {
                int aa;
                string cc;
                // `cc` is the last folder name of `docpath`. For example, "D:\proj\水库" gives the
                // file "D:\proj\水库\水库概算表.xlsx".
                aa = docpath.LastIndexOf("\\");
                cc = docpath.Substring(aa + 1);
                // The template is copied only when the file is absent, so an existing workbook and
                // its other sheets are kept.
                if (!File.Exists(docpath + "\\" + cc + "概算表.xlsx"))
                    File.Copy(path + @"suport\Excel模板\概预算模板.xlsx", docpath + "\\" + cc + "概算表.xlsx");

                // These static fields are assigned before `Execute` is called, which then runs
                // with this file name and sheet name.
                打开Excel表.filename = docpath + "\\" + cc + "概算表.xlsx";
                打开Excel表.gzbmc = "金结概算表";
                打开Excel表 打开excelbiao = new 打开Excel表();
                打开excelbiao.Execute(cmdDataForm, ref msgForm, elementsForm);
            }
            else if (打开Excel表.app.Workbooks.Count == 0)
            {
                int aa;
                string cc;
                aa = docpath.LastIndexOf("\\");
                cc = docpath.Substring(aa + 1);
                if (!File.Exists(docpath + "\\" + cc + "概算表.xlsx"))
                    File.Copy(path + @"suport\Excel模板\概预算模板.xlsx", docpath + "\\" + cc + "概算表.xlsx");

                打开Excel表.filename = docpath + "\\" + cc + "概算表.xlsx";
                打开Excel表.gzbmc = "金结概算表";
                打开Excel表 打开excelbiao = new 打开Excel表();
                打开excelbiao.Execute(cmdDataForm, ref msgForm, elementsForm);
            }

            // The three sheets are looked up by name, so the workbook must contain all of them.
            Microsoft.Office.Interop.Excel.Workbook bk = 打开Excel表.wb;
            Microsoft.Office.Interop.Excel.Worksheet sheet = (Microsoft.Office.Interop.Excel.Worksheet)bk.Worksheets["金结概算表"];
            Microsoft.Office.Interop.Excel.Worksheet sheet2 = (Microsoft.Office.Interop.Excel.Worksheet)bk.Worksheets["安装工程单价表"];
            Microsoft.Office.Interop.Excel.Worksheet sheet3 = (Microsoft.Office.Interop.Excel.Worksheet)bk.Worksheets["安装工程单价汇总表"];

            sheet.Select();
            sheet.get_Range("3:" + sheet.UsedRange.Rows.Count + 1, Type.Missing).Delete(Type.Missing);//重新从第三行开始填写
            sheet.Select();
            // Rows whose first cell is empty are skipped but still use up their offset, so grid
            // row i always maps to sheet row i+3. Grid columns 0–8 fill A–I.
            for (int i = 0; i < dataGridView11.Rows.Count; i++)
            {
                string s = Convert.ToString(dataGridView11.Rows[i].Cells[0].Value);
                if (s != "")
                {
                    sheet.get_Range("A" + (i + 3), "I" + (i + 3)).Select();
                    for (int j = 0; j <= 8; j++)
                    {
                        sheet.Cells[i + 3, j + 1].value = Convert.ToString(dataGridView11.Rows[i].Cells[j].Value);
                    }
                }
            }
            sheet.get_Range("A3", "I" + sheet.UsedRange.Rows.Count).Borders.LineStyle = XlLineStyle.xlContinuous;
            sheet.get_Range("A3", "I" + sheet.UsedRange.Rows.Count).RowHeight = 18;
            int hs = sheet.UsedRange.Rows.Count;

            // Grid column 9 holds a code. Length under 3 marks a heading row and makes it bold.
            // Length over 3 is treated later as a Revit element id. Length exactly 3 gets neither
            // treatment.
            for (int i = 0; i < dataGridView11.Rows.Count; i++)
            {
                string h = Convert.ToString(dataGridView11.Rows[i].Cells[9].Value);
                if (h.Length < 3)
                {
                    sheet.get_Range((i + 3) + ":" + (i + 3)).Font.Bold = true;
                }
            }
            for (int i = 0; i < dataGridView11.Rows.Count; i++)
            {
                string h = Convert.ToString(dataGridView11.Rows[i].Cells[9].Value);
                if (h.Length > 3)
                {
                    // Item rows get H = D×F and I = D×G, so totals follow later edits to quantity
                    // or prices.
                    sheet.Cells[i + 3, 8].Formula = "=D" + (i + 3) + "*F" + (i + 3);
                    sheet.Cells[i + 3, 9].Formula = "=D" + (i + 3) + "*G" + (i + 3);
                }

            }
            // Scans from row 4 down. A column-A code of length 1 (for example "1") counts as a
            // top-level item, and row 3 becomes the sum of those rows.
            List<int> li = new List<int>();  //统计1级项
            for (int i = 4; i <= sheet.UsedRange.Rows.Count; i++)
            {
                string x = Convert.ToString(sheet.Cells[i, 1].value);
                if (x != null)
                {
                    if (x.Length == 1)
                    {
                        li.Add(i);
                    }
                }
                sheet.Cells[i, 8].NumberFormatLocal = "0.0";
                sheet.Cells[i, 9].NumberFormatLocal = "0.0";
            }
            string s1 = "=SUM(";
            for (int j = 0; j < li.Count; j++)
            {
                s1 = s1 + "H" + li[j] + ",";
            }
            s1 = s1.Substring(0, s1.Length - 1) + ")";
            if (li.Count > 0)
            {
                sheet.Cells[3, 8].Formula = s1;
                sheet.Cells[3, 9].Formula = s1.Replace("H", "I");
            }


            // For each length-1 code x, later rows whose code starts with x + "." and has no
            // further dot are its direct children. With x = "1", "1.2" is collected but "1.2.1" is
            // not. Levels are recognised only by total string length, so a code such as "10" is
            // not treated as top-level.
            for (int i = 4; i <= sheet.UsedRange.Rows.Count; i++)
            {
                string x = Convert.ToString(sheet.Cells[i, 1].value);
                li.Clear();
                if (x != null)
                {
                    if (x.Length == 1)
                    {
                        for (int j = i + 1; j <= sheet.UsedRange.Rows.Count; j++)
                        {
                            string x1 = Convert.ToString(sheet.Cells[j, 1].value);
                            if (x1 != null)
                            {
                                if (x1.Length > x.Length + 1)
                                    if (x1.Substring(0, x.Length + 1) == x + "." && !x1.Substring(x.Length + 1).Contains("."))
                                        li.Add(j);
                            }
                        }
                        s1 = "=SUM(";
                        for (int j = 0; j < li.Count; j++)
                        {
                            s1 = s1 + "H" + li[j] + ",";
                        }
                        s1 = s1.Substring(0, s1.Length - 1) + ")";
                        if (li.Count > 0)
                        {
                            sheet.Cells[i, 8].Formula = s1;
                            sheet.Cells[i, 9].Formula = s1.Replace("H", "I");
                        }
                    }
                }
            }

            // Same rollup for length-3 codes such as "1.2", whose children look like "1.2.4".
            for (int i = 4; i <= sheet.UsedRange.Rows.Count; i++)
            {
                string x = Convert.ToString(sheet.Cells[i, 1].value);
                li.Clear();
                if (x != null)
                {
                    if (x.Length == 3)
                    {
                        for (int j = i + 1; j <= sheet.UsedRange.Rows.Count; j++)
                        {
                            string x1 = Convert.ToString(sheet.Cells[j, 1].value);
                            if (x1 != null)
                            {
                                if (x1.Length > x.Length + 1)
                                    if (x1.Substring(0, x.Length + 1) == x + "." && !x1.Substring(x.Length + 1).Contains("."))
                                        li.Add(j);
                            }
                        }
                        s1 = "=SUM(";
                        for (int j = 0; j < li.Count; j++)
                        {
                            s1 = s1 + "H" + li[j] + ",";
                        }
                        s1 = s1.Substring(0, s1.Length - 1) + ")";
                        if (li.Count > 0)
                        {
                            sheet.Cells[i, 8].Formula = s1;
                            sheet.Cells[i, 9].Formula = s1.Replace("H", "I");
                        }
                    }
                }
            }

            // Third rollup, for length-5 codes such as "1.2.4". Deeper codes get no SUM and keep
            // the H/I product formulas.
            for (int i = 4; i <= sheet.UsedRange.Rows.Count; i++)
            {
                string x = Convert.ToString(sheet.Cells[i, 1].value);
                li.Clear();
                if (x != null)
                {
                    if (x.Length == 5)
                    {
                        for (int j = i + 1; j <= sheet.UsedRange.Rows.Count; j++)
                        {
                            string x1 = Convert.ToString(sheet.Cells[j, 1].value);
                            if (x1 != null)
                            {
                                if (x1.Length > x.Length + 1)
                                    if (x1.Substring(0, x.Length + 1) == x + "." && !x1.Substring(x.Length + 1).Contains("."))
                                        li.Add(j);
                            }
                        }
                        s1 = "=SUM(";
                        for (int j = 0; j < li.Count; j++)
                        {
                            s1 = s1 + "H" + li[j] + ",";
                        }
                        s1 = s1.Substring(0, s1.Length - 1) + ")";
                        if (li.Count > 0)
                        {
                            sheet.Cells[i, 8].Formula = s1;
                            sheet.Cells[i, 9].Formula = s1.Replace("H", "I");
                        }
                    }
                }

            }

            int aaaaaaa = 0;
            for (int i = 0; i < dataGridView11.Rows.Count; i++)
            {
                string h = Convert.ToString(dataGridView11.Rows[i].Cells[9].Value);
                // Only item rows (id-length code) with both column 4 and column 6 filled produce a
                // unit-price block.
                if (h.Length > 3)
                {
                    string dm, dl, dh;
                    dm = Convert.ToString(dataGridView11.Rows[i].Cells[4].Value);
                    dl = Convert.ToString(dataGridView11.Rows[i].Cells[6].Value);
                    // The tooltip of column 4 is checked below for the "（%）" suffix, which
                    // switches the summary row to percentages.
                    dh = dataGridView11.Rows[i].Cells[4].ToolTipText;
                    if (dm != "" && dl != "")
                    {
                        aaaaaaa = aaaaaaa + 1;
                        // `int.Parse` throws if the code is not an integer. The element is
                        // selected inside a transaction and then shown in the view.
                        int ic = int.Parse(h);
                        ElementId ij = new ElementId(ic);
                        IList<ElementId> ilit = new List<ElementId>();
                        ilit.Add(ij);
                        Transaction tr11 = new Transaction(doc, "选择模型");
                        Autodesk.Revit.UI.Selection.Selection Selkk = uidoc.Selection;
                        tr11.Start();
                        Selkk.SetElementIds(ilit);
                        tr11.Commit();
                        uidoc.ShowElements(ilit);
                        sheet2.Select();
                        int yyk;
                        yyk = 1;
                        // A value in A5 means a block already exists. The header rows A1:H4 are
                        // then copied and pasted two rows below the last used row; for example, 40
                        // used rows put the new block at row 42. Otherwise the first block is
                        // written from row 1.
                        if (sheet2.Cells[5, 1].value != null)
                        {
                            sheet2.get_Range("A1:H4").Copy(Type.Missing);
                            yyk = sheet2.UsedRange.Rows.Count + 2;
                            sheet2.get_Range("A" + yyk).Select();

                            sheet2.Paste(Type.Missing, Type.Missing);
                        }
                        // Replays a double-click on column 6 of row i. The label, text boxes and
                        // `dataGridView8` read right after this call supply the block's contents.
                        dataGridView11.CurrentCell = dataGridView11.Rows[i].Cells[6];
                        dataGridView11_CellDoubleClick(sender, new WinForms.DataGridViewCellEventArgs(6, i));
                        sheet2.Cells[yyk, 1].value = label109.Text;
                        sheet2.Cells[yyk + 1, 1].value = textBox65.Text;
                        sheet2.Cells[yyk + 2, 2].value = textBox63.Text;
                        sheet2.Cells[yyk + 2, 8].value = textBox64.Text;
                        // Detail rows start four rows below the block's first row, after the
                        // copied header.
                        int aa = yyk + 4;
                        int bb = 0;//安装总行数
                        for (int j = 0; j < dataGridView8.Rows.Count; j++)
                        {
                            sheet2.get_Range("A" + (j + aa), "H" + (j + aa)).Select();
                            for (int k = 0; k <= 7; k++)
                            {
                                // Copies `dataGridView8` columns 0–7 into A–H, one sheet row per
                                // grid row.
                                sheet2.Cells[j + aa, k + 1] = dataGridView8[k, j].Value;
                            }
                            // A row with no font of its own in `DefaultCellStyle` can leave `Font`
                            // null. The empty catch lets such rows go through unbolded.
                            try
                            {
                                if (dataGridView8.Rows[j].DefaultCellStyle.Font.Bold)
                                {
                                    sheet2.get_Range("A" + (j + aa), "H" + (j + aa)).Font.Bold = true;
                                }
                            }
                            catch
                            {

                            }
                            // `bb` ends as the index of the last detail row, or stays 0 when
                            // `dataGridView8` is empty.
                            bb = j;
                        }
                        sheet2.get_Range("A" + aa, "H" + (bb + aa)).VerticalAlignment = XlHAlign.xlHAlignCenter;
                        sheet2.get_Range("A" + aa, "H" + (bb + aa)).Borders.LineStyle = XlLineStyle.xlContinuous;
                        double aaa1;
                        // Spreads 500 points of height over the block. For example, bb = 20 gives
                        // 25 per row, and bb = 0 falls back to 500/24 ≈ 20.8.
                        aaa1 = 500.0 / (bb > 0 ? bb : 24);
                        sheet2.get_Range("A" + (aa - 4), "H" + (bb + aa)).RowHeight = aaa1;
                        sheet2.get_Range("A" + yyk).RowHeight = 24;
                        // Writes the marker text "sheet" in the row after the block and puts a
                        // page break below it, so each block prints on its own page.
                        sheet2.get_Range("A" + (bb + aa + 1)).set_Value(Type.Missing, "sheet");
                        sheet2.HPageBreaks.Add(sheet2.get_Range("A" + (bb + aa + 2)));//增加水平分页线
                        int ss1 = yyk + 4; //页面开始行
                        int ss2 = bb + aa; //页面结束行
                        sheet3.Select();
                        // Appends one summary row. Its number is `ss3` − 6, so with six used rows
                        // the first entry lands on row 7 as number 1.
                        int ss3 = sheet3.UsedRange.Rows.Count + 1;
                        sheet3.Cells[ss3, 1].value = ss3 - 6;
                        // B links to the block's title row (`yyk`), C to H at `yyk`+2 (where
                        // `textBox64` was written), and E to column G of the block's
                        // second-to-last detail row.
                        sheet3.Cells[ss3, 2].Formula = "=安装工程单价表!A" + (ss1 - 4);
                        sheet3.Cells[ss3, 3].Formula = "=安装工程单价表!H" + (ss1 - 2);
                        sheet3.Cells[ss3, 4].value = textBox63.Text;
                        sheet3.Cells[ss3, 5].Formula = "=安装工程单价表!G" + (ss2 - 1);
                        // Columns F–N look up each header key in column C of this block's detail
                        // rows and return the fifth column of C:H, which is G. A missing key
                        // yields #N/A.
                        sheet3.Cells[ss3, 6].Formula = "=VLOOKUP($F$6,安装工程单价表!C" + ss1 + ":H" + (bb + aa) + ",5,FALSE)";
                        sheet3.Cells[ss3, 7].Formula = "=VLOOKUP($G$6,安装工程单价表!C" + ss1 + ":H" + (bb + aa) + ",5,FALSE)";
                        sheet3.Cells[ss3, 8].Formula = "=VLOOKUP($H$6,安装工程单价表!C" + ss1 + ":H" + (bb + aa) + ",5,FALSE)";
                        sheet3.Cells[ss3, 9].Formula = "=VLOOKUP($I$5,安装工程单价表!C" + ss1 + ":H" + (bb + aa) + ",5,FALSE)";
                        sheet3.Cells[ss3, 10].Formula = "=VLOOKUP($J$4,安装工程单价表!C" + ss1 + ":H" + (bb + aa) + ",5,FALSE)";
                        sheet3.Cells[ss3, 11].Formula = "=VLOOKUP($K$4,安装工程单价表!C" + ss1 + ":H" + (bb + aa) + ",5,FALSE)";
                        sheet3.Cells[ss3, 12].Formula = "=VLOOKUP($L$4,安装工程单价表!C" + ss1 + ":H" + (bb + aa) + ",5,FALSE)";
                        sheet3.Cells[ss3, 13].Formula = "=VLOOKUP($M$4,安装工程单价表!C" + ss1 + ":H" + (bb + aa) + ",5,FALSE)";
                        sheet3.Cells[ss3, 14].Formula = "=VLOOKUP($N$4,安装工程单价表!C" + ss1 + ":H" + (bb + aa) + ",5,FALSE)";
                        // `Substring` throws when the tooltip is shorter than three characters.
                        // For percentage items, E–N are divided by 100 and formatted as
                        // percentages, and L and M are cleared.
                        if (dh.Substring(dh.Length - 3) == "（%）")
                        {
                            for (int g = 5; g <= 14; g++)
                            {
                                sheet3.Cells[ss3, g].Formula = sheet3.Cells[ss3, g].Formula + "/100";
                                sheet3.get_Range("E" + ss3, "N" + ss3).NumberFormat = "0.00%";
                            }
                            sheet3.Cells[ss3, 12].value = "";
                            sheet3.Cells[ss3, 13].value = "";
                        }
                    }
                }//统计汇总  
            }
            // Redraws borders over the whole summary table, from row 7 to its last used row.
            sheet3.get_Range("A7", "N" + sheet3.UsedRange.Rows.Count).Borders.LineStyle = XlLineStyle.xlContinuous;
        }
    }
}
