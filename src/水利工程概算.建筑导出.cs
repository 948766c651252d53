/*
 * Exports the building-cost estimate from dataGridView2 into three sheets of an Excel workbook,
 * and opens or creates that workbook first if none is open. It clears old content, writes one
 * sheet row per grid row and lays summary formulas over column G, using the grid's column 7 code
 * to choose each row's role. For each element row it also selects that element in the Revit model,
 * runs the grid's double-click handler, and copies the resulting form fields and dataGridView8
 * into a unit-price block. Each block is then linked into a summary sheet by formulas. Grid row i
 * always maps to sheet row i + 3, and every formula reference relies on that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Excel = Microsoft.Office.Interop.Excel;

namespace 造价
{
    /// <summary>
    /// 水利工程概算类
    /// </summary>
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        private void button15_Click(object sender, EventArgs e)
        {
            Excel.Application excelApp = 打开Excel表.app;
            if (excelApp == null|| excelApp.Workbooks.Count==0)
            {
                // The workbook is named after the last folder of docpath and kept inside it; the
                // template is copied only when that file is missing, so an existing workbook is
                // reused. The static filename and sheet name are set before Execute runs the open
                // command.
                int lo = docpath.LastIndexOf("\\");
                string wjm = docpath.Substring(lo + 1);
                if (!System.IO.File.Exists(docpath + "\\" + wjm + "概算表.xlsx"))
                {
                    System.IO.File.Copy(path + "suport\\Excel模板\\概预算模板.xlsx", docpath + "\\" + wjm + "概算表.xlsx");
                }
                打开Excel表.filename = docpath + "\\" + wjm + "概算表.xlsx";
                打开Excel表.gzbmc = "建筑概算表";
                打开Excel表 dk1 = new 打开Excel表();
                dk1.Execute(cmdDataForm, ref msgForm, elementsForm);//打开打开excel表命令
            }
            // Reads the workbook from the static field that the open command fills, so this also
            // works when Excel was already open and the block above was skipped.
            Excel.Workbook mywb = 打开Excel表.wb;
            Excel.Worksheet myws = mywb.Worksheets["建筑概算表"];
            Excel.Worksheet myws1 = mywb.Worksheets["建筑工程单价表"];
            Excel.Worksheet myws2 = mywb.Worksheets["建筑工程单价汇总表"];

            myws.Select(Type.Missing);
            // The row count and "1" are joined as text, so 10 used rows give the range "3:101".
            // Rows 1–2 of the estimate sheet, 1–4 of the unit-price sheet and 1–6 of the summary
            // sheet are kept as headers.
            myws.Range["3:" + myws.UsedRange.Rows.Count + 1].Delete();
            myws1.Select(Type.Missing);
            myws1.Range["5:" + myws1.UsedRange.Rows.Count + 1].Delete();
            myws2.Select(Type.Missing);
            myws2.Range["7:" + myws2.UsedRange.Rows.Count + 1].Delete();

            myws.Select(Type.Missing);
            int i = 0;
            for (; i < dataGridView2.Rows.Count; i++)
            {
                string xmbdm = Convert.ToString(dataGridView2.Rows[i].Cells[0].Value);
                // Rows with an empty code in column 0 leave their sheet row blank, but the row
                // numbering still advances, which keeps the i + 3 mapping intact.
                if (xmbdm != "")
                {
                    myws.Range["A" + (i + 3) + ":G" + (i + 3)].Select();//第二行保留，只复制第三行
                    for (int j = 0; j <= 6; j++)
                    {
                        // Only grid columns 0–6 go to A–G; the role code in column 7 is never
                        // written to the sheet.
                        myws.Cells[i + 3, j + 1].value = Convert.ToString(dataGridView2.Rows[i].Cells[j].Value);
                    }
                }
            }
            myws.Range["A3:G" + myws.UsedRange.Rows.Count].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            // The used row count is captured here, before any formulas are written, and later
            // bounds the scan for top-level codes.
            int ae = myws.UsedRange.Rows.Count;
            //根据是否子项加粗
            for (i = 0; i < dataGridView2.Rows.Count; i++)//所有栏目加粗
            {
                string dm = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                // Short role codes such as "L", "D" or "H5" mark heading and subtotal rows, and
                // these rows are set in bold.
                if (dm.Length < 3)
                {
                    myws.Range[(i + 3) + ":" + (i + 3)].Font.Bold = true;
                }
            }
            for (i = 0; i < dataGridView2.Rows.Count; i++)
            {
                string dm = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                // Role codes longer than three characters belong to element rows; the unit-price
                // export below parses them as Revit element ids. Their amount is quantity D times
                // unit price F.
                if (dm.Length > 3)
                {
                    myws.Cells[i + 3, 7].Formula = "=D" + (i + 3) + "*F" + (i + 3);
                    myws.Cells[i + 3, 7].NumberFormatLocal = "0.00";
                }
            }
            for (i = 0; i < dataGridView2.Rows.Count; i++)//小计
            {
                string dm = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                // An "H" code carries a row count. For example, "H3" on grid row 2 (sheet row 5)
                // gives =SUM(G6:G8). int.Parse throws if anything other than digits and spaces
                // remains.
                if (dm.Contains("H"))
                {
                    string dm1 = dm.Replace("H", "").Trim();
                    int sjjg = 0;
                    if (dm1 != "")
                    {
                        sjjg = int.Parse(dm1);
                    }
                    if (sjjg > 0)
                    {
                        myws.Cells[i + 3, 7].Formula = "=SUM(G" + (i + 4) + ":G" + (i + 3 + sjjg) + ")";
                    }
                }
            }
            List<int> hzid = new List<int>();
            for (i = 0; i < dataGridView2.Rows.Count; i++)//一级子项
            {
                hzid.Clear();
                string dm = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                // An "L" row sums its direct children, meaning codes that are its own code plus
                // "." and a final segment with no further dot. For parent "2" on sheet row 4, rows
                // "2.1" at 5 and "2.3" at 7 give =SUM(G5,G7), and "2.1.1" is skipped.
                if (dm == "L")
                {
                    string dm2 = Convert.ToString(dataGridView2.Rows[i].Cells[0].Value);
                    for (int j = i + 1; j < dataGridView2.Rows.Count; j++)
                    {
                        string bdmj = Convert.ToString(dataGridView2.Rows[j].Cells[0].Value);
                        if (bdmj.Length > dm2.Length + 1)
                        {
                            if (bdmj.Substring(0, dm2.Length + 1) == dm2 + "." && bdmj.Substring(dm2.Length + 1).Contains(".") == false)
                            {
                                hzid.Add(j + 3);
                            }
                        }
                    }
                    string hzgs = "=SUM(";
                    for (int k = 0; k < hzid.Count; k++)
                    {
                        hzgs = hzgs + "G" + hzid[k] + ",";
                    }
                    hzgs = hzgs.Substring(0, hzgs.Length - 1) + ")";
                    // With no children the text becomes "=SUM)", which has no "G", so the cell
                    // keeps its copied value.
                    if (hzgs.Contains("G"))
                    {
                        myws.Cells[i + 3, 7].Formula = hzgs;
                    }
                }
            }
            for (i = 0; i < dataGridView2.Rows.Count; i++)//二级子项按工程类别汇总
            {
                hzid.Clear();
                string dm = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                // A "D" row uses the same child rule but counts only children whose own role is
                // "L". The L totals are written first, so they exist before these formulas point
                // at them.
                if (dm == "D")
                {
                    string dm2 = Convert.ToString(dataGridView2.Rows[i].Cells[0].Value);
                    for (int j = i + 1; j < dataGridView2.Rows.Count; j++)
                    {
                        string bdmj1 = Convert.ToString(dataGridView2.Rows[j].Cells[7].Value);
                        string bdmj = Convert.ToString(dataGridView2.Rows[j].Cells[0].Value);
                        if (bdmj.Length > dm2.Length + 1)
                        {
                            if (bdmj.Substring(0, dm2.Length + 1) == dm2 + "." && bdmj.Substring(dm2.Length + 1).Contains(".") == false && bdmj1 == "L")
                            {
                                hzid.Add(j + 3);
                            }
                        }
                    }
                    string hzgs = "=SUM(";
                    for (int k = 0; k < hzid.Count; k++)
                    {
                        hzgs = hzgs + "G" + hzid[k] + ",";
                    }
                    hzgs = hzgs.Substring(0, hzgs.Length - 1) + ")";
                    if (hzgs.Contains("G"))
                    {
                        myws.Cells[i + 3, 7].Formula = hzgs;
                    }
                }
            }
            List<int> hzid1 = new List<int>();
            for (i = 0; i < dataGridView2.Rows.Count; i++)
            {
                string dm = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                if (dm == "D")
                {
                    hzid1.Add(i + 3);
                }
            }
            string hzgs1 = "=SUM(";
            for (int k = 0; k < hzid1.Count; k++)
            {
                hzgs1 = hzgs1 + "G" + hzid1[k] + ",";
            }
            hzgs1 = hzgs1.Substring(0, hzgs1.Length - 1) + ")";
            if (hzid1.Count > 0)
            {
                // Sheet row 4 is grid row 1. Its column G is overwritten with the total of all "D"
                // rows, and only when at least one exists.
                myws.Cells[4, 7].Formula = hzgs1;
            }
            myws.Range["A3", Missing.Value].Select();
            hzid1.Clear();
            // The grand total in G3 is built from the sheet rather than the grid: it sums every
            // row from 4 to ae whose column A code is a single character.
            for (i = 4; i <= ae; i++)//第6列求和
            {
                string cjbm = Convert.ToString(myws.Cells[i, 1].value);
                if (cjbm.Length == 1)
                {
                    hzid1.Add(i);
                }
            }
            string hzgs2 = "=SUM(";
            for (int k = 0; k < hzid1.Count; k++)
            {
                hzgs2 = hzgs2 + "G" + hzid1[k] + ",";
            }
            hzgs2 = hzgs2.Substring(0, hzgs2.Length - 1) + ")";
            if (hzid1.Count > 0)
            {
                myws.Cells[3, 7].Formula = hzgs2;
            }
            int xh = 0;
            for (i = 0; i < dataGridView2.Rows.Count; i++)//输出基础单价表
            {
                string dm = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                // Only element rows with both grid columns 4 and 5 filled get a unit-price block;
                // xh numbers these blocks 1, 2, 3 for the summary sheet.
                if (dm.Length > 3)
                {
                    string zl = Convert.ToString(dataGridView2.Rows[i].Cells[4].Value);
                    string zh = Convert.ToString(dataGridView2.Rows[i].Cells[5].Value);
                    if (zl != "" && zh != "")
                    {
                        xh = xh + 1;
                        int dmi = int.Parse(dm);
                        ElementId elId = new ElementId(dmi);
                        IList<ElementId> selIds = new List<ElementId>();
                        selIds.Add(elId);

                        // The selection change runs inside a committed transaction, and
                        // ShowElements then brings the element into view.
                        Transaction tx = new Transaction(doc, "选择模型");
                        Selection sel = uidoc.Selection;
                        tx.Start();
                        sel.SetElementIds(selIds);
                        tx.Commit();
                        uidoc.ShowElements(selIds);
                        myws1.Select(Type.Missing);
                        int cz = 1;
                        // The first block writes into the template header at rows 1–4. Once row 5
                        // holds data, rows A1:H4 are copied to two rows below the used range, and
                        // cz becomes the new block's first row.
                        if (myws1.Cells[5, 1].Value != null)
                        {
                            myws1.Range["A1:H4", Type.Missing].Copy();
                            cz = myws1.UsedRange.Rows.Count + 2;
                            myws1.Range["A" + cz, Type.Missing].Select();
                            myws1.Paste();
                        }
                        dataGridView2.CurrentCell = dataGridView2.Rows[i].Cells[5];
                        // The lines below read label109, textBox65, textBox63, textBox64 and
                        // dataGridView8 in whatever state this handler leaves them for grid row i.
                        dataGridView2_CellDoubleClick(sender, new DataGridViewCellEventArgs(5, i));
                        myws1.Cells[cz, 1] = label109.Text;
                        myws1.Cells[cz + 1, 1] = textBox65.Text;
                        myws1.Cells[cz + 2, 2] = textBox63.Text;
                        myws1.Cells[cz + 2, 8] = textBox64.Text;
                        // Detail rows start four rows below the block's first row, just after the
                        // copied header.
                        int cz1 = cz + 4;
                        int hs = 0;
                        for (int j = 0; j < dataGridView8.Rows.Count; j++)
                        {
                            myws1.Range["A" + (j + cz1) + ":H" + (j + cz1)].Select();
                            for (int k = 0; k <= 7; k++)
                            {
                                myws1.Cells[j + cz1, k + 1] = dataGridView8[k, j].Value;
                            }
                            try
                            {
                                // The catch covers rows whose DefaultCellStyle.Font is null.
                                // Reading Bold on a null font throws, and such rows stay unbolded.
                                bool bl = dataGridView8.Rows[j].DefaultCellStyle.Font.Bold == true;
                                if (bl == true)
                                {
                                    myws1.Range["A" + (j + cz1) + ":H" + (j + cz1)].Font.Bold = true;//字体加粗
                                }
                            }
                            catch { }
                            // After the loop, hs holds the index of the last detail row.
                            hs = j;
                        }
                        myws1.Range["A" + cz1 + ":H" + (hs + cz1)].VerticalAlignment = Excel.XlHAlign.xlHAlignCenter;//居中
                        myws1.Range["A" + cz1 + ":H" + (hs + cz1)].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;//所有边框加直线
                        // With 20 detail rows (hs 20) each row gets height 25. hs is the index of
                        // the last row, so an empty or single-row grid gives 0 and the table is
                        // sized as the 机电 export sizes a short one, by 24.
                        double gd = 500.0 / (hs > 0 ? hs : 24);
                        myws1.Range["A" + (cz1 - 4) + ":H" + (hs + cz1)].RowHeight = gd;
                        myws1.Range["A" + (cz)].RowHeight = 24;
                        // The "sheet" marker goes on the row after the last detail row, and the
                        // page break goes below that row, so each block prints on its own page.
                        myws1.Range["A" + (hs + cz1 + 1)].Value = "sheet";
                        myws1.HPageBreaks.Add(myws1.Range["A" + (hs + cz1 + 2)]);

                        // hjl1 and hjh1 are the first and last detail rows of this block, and the
                        // summary formulas below refer to them.
                        int hjl1 = cz + 4;
                        int hjh1 = hs + cz1;
                        myws2.Select(Type.Missing);
                        // The summary sheet grows by one row per block, placed just below its
                        // current used range.
                        int hs1 = myws2.UsedRange.Rows.Count + 1;
                        myws2.Cells[hs1, 1] = xh;
                        // Name, header fields and total are live references into the block: A of
                        // its first row, H and B of its third row, and G of the second-to-last
                        // detail row.
                        myws2.Cells[hs1, 2].Formula = "=建筑工程单价表!A" + (hjl1 - 4);
                        myws2.Cells[hs1, 3].Formula = "=建筑工程单价表!H" + (hjl1 - 2);
                        myws2.Cells[hs1, 4].Formula = "=建筑工程单价表!B" + (hjl1 - 2);
                        myws2.Cells[hs1, 5].Formula = "=建筑工程单价表!G" + (hjh1 - 1);
                        // Each VLOOKUP matches a header cell of the summary sheet against column C
                        // of the block's detail rows and returns the 5th column of C:H, which is
                        // G. The key cells sit in rows 6, 5 or 4 depending on the column.
                        myws2.Cells[hs1, 6].Formula = "=VLOOKUP($F$6,建筑工程单价表!C" + hjl1 + ":H" + hjh1 + ",5,FALSE)";
                        myws2.Cells[hs1, 7].Formula = "=VLOOKUP($G$6,建筑工程单价表!C" + hjl1 + ":H" + hjh1 + ",5,FALSE)";
                        myws2.Cells[hs1, 8].Formula = "=VLOOKUP($H$6,建筑工程单价表!C" + hjl1 + ":H" + hjh1 + ",5,FALSE)";
                        myws2.Cells[hs1, 9].Formula = "=VLOOKUP($I$5,建筑工程单价表!C" + hjl1 + ":H" + hjh1 + ",5,FALSE)";
                        myws2.Cells[hs1, 10].Formula = "=VLOOKUP($J$4,建筑工程单价表!C" + hjl1 + ":H" + hjh1 + ",5,FALSE)";
                        myws2.Cells[hs1, 11].Formula = "=VLOOKUP($K$4,建筑工程单价表!C" + hjl1 + ":H" + hjh1 + ",5,FALSE)";
                        myws2.Cells[hs1, 12].Formula = "=VLOOKUP($L$4,建筑工程单价表!C" + hjl1 + ":H" + hjh1 + ",5,FALSE)";
                        myws2.Cells[hs1, 13].Formula = "=VLOOKUP($M$4,建筑工程单价表!C" + hjl1 + ":H" + hjh1 + ",5,FALSE)";
                    }
                }
            }
            // Borders are drawn from row 7, the first data row under the summary sheet's kept
            // header rows.
            myws2.Range["A7:M" + myws2.UsedRange.Rows.Count].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
        }
    }
}
