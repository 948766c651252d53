/*
 * Exports the equipment-and-installation estimate grid to an Excel workbook. If no workbook is
 * open, it first opens the project's workbook, creating it from a template when needed. Rows of
 * dataGridView9 go to the 机电概算表 sheet, which then gets cost formulas and parent subtotals built
 * from the dotted item codes in column A. For each model item row that has a quota, the Revit
 * element is selected and the grid's double-click handler is run for that row. The resulting unit
 * price table is appended as a block to 安装工程单价表, and one row of cross-sheet formulas per block is
 * added to 安装工程单价汇总表.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        /// <summary>
        /// The workbook must contain the three sheets named below; indexing Worksheets by a name
        /// that is not there raises an error.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Excel.Workbook wb;
            // The workbook is opened only when Excel has not been started or has no workbook open;
            // otherwise the workbook already held in 打开Excel表.wb is reused. The two opening
            // branches are identical.
            if (打开Excel表.app == null)
            {
                // The project name is the last folder of docpath: for a docpath ending in \水库 the
                // file is 水库概算表.xlsx in that folder. The template is copied only if that file does
                // not exist yet, so earlier edits to it are kept.
                int n = docpath.LastIndexOf("\\");
                string xmmc = docpath.Substring(n + 1);
                if (!File.Exists(docpath + "\\" + xmmc + "概算表.xlsx"))
                    System.IO.File.Copy(path + @"suport\Excel模板\概预算模板.xlsx", docpath + "\\" + xmmc + "概算表.xlsx");
                // filename and gzbmc are static fields that Execute reads, so they are set before
                // the call.
                打开Excel表.filename = docpath + "\\" + xmmc + "概算表.xlsx";
                打开Excel表.gzbmc = "机电概算表";
                打开Excel表 excelstart1 = new 打开Excel表();
                excelstart1.Execute(cmdDataForm, ref msgForm, elementsForm);
            }
            else if (打开Excel表.app.Workbooks.Count == 0)
            {
                int n = docpath.LastIndexOf("\\");
                string xmmc = docpath.Substring(n + 1);
                if (!File.Exists(docpath + "\\" + xmmc + "概算表.xlsx"))
                    System.IO.File.Copy(path + @"suport\Excel模板\概预算模板.xlsx", docpath + "\\" + xmmc + "概算表.xlsx");
                打开Excel表.filename = docpath + "\\" + xmmc + "概算表.xlsx";
                打开Excel表.gzbmc = "机电概算表";
                打开Excel表 excelstart1 = new 打开Excel表();
                excelstart1.Execute(cmdDataForm, ref msgForm, elementsForm);
            }
            wb = 打开Excel表.wb;
            Microsoft.Office.Interop.Excel.Worksheet ws_gp = wb.Worksheets["机电概算表"];
            Microsoft.Office.Interop.Excel.Worksheet ws_gzl = wb.Worksheets["安装工程单价表"];
            Microsoft.Office.Interop.Excel.Worksheet ws_gzlhz = wb.Worksheets["安装工程单价汇总表"];
            // Each sheet keeps its header rows (1–2, 1–4 and 1–6) and everything below them is
            // deleted, so a repeated export starts from empty tables.
            ws_gp.Select();
            ws_gp.Range["3:" + ws_gp.UsedRange.Rows.Count + 1].Delete();
            ws_gzl.Select();
            ws_gzl.Range["5:" + ws_gzl.UsedRange.Rows.Count + 1].Delete();
            ws_gzlhz.Select();
            ws_gzlhz.Range["7:" + ws_gzlhz.UsedRange.Rows.Count + 1].Delete();
            // ws_gp is selected again so that the range Select calls below act on the active
            // sheet.
            ws_gp.Select();
            // Grid row i goes to sheet row i + 3. A row with an empty code is not written but
            // still keeps its place, so sheet rows stay aligned with grid indexes, which the later
            // loops rely on.
            for (int i = 0; i < this.dataGridView9.Rows.Count; i++)
            {
                string cell_09 = Convert.ToString(dataGridView9.Rows[i].Cells[0].Value);
                if (cell_09 != "")
                {
                    ((dynamic)ws_gp.Range["A" + (i + 3) + ":I" + (i + 3)]).Select();
                    for (int j = 0; j <= 8; j++)
                    {
                        ((dynamic)ws_gp.Cells[i + 3, j + 1]).value = Convert.ToString(dataGridView9.Rows[i].Cells[j].Value);
                    }
                }
            }

            // Borders and an 18-point row height cover the table from row 3 to the last used row.
            ws_gp.Range["A3:I" + ws_gp.UsedRange.Rows.Count].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            ws_gp.Range["A3:I" + ws_gp.UsedRange.Rows.Count].RowHeight = 18;

            int hang = ws_gp.UsedRange.Rows.Count;
            // Column 9 decides the row kind. A value shorter than three characters, including an
            // empty one, marks a heading, which is set in bold. A value longer than three
            // characters marks a model item whose element id is stored there. A value of exactly
            // three characters matches neither case.
            for (int i = 0; i < this.dataGridView9.Rows.Count; i++)
            {
                string mc = Convert.ToString(dataGridView9.Rows[i].Cells[9].Value);
                if (mc.Length < 3)
                {
                    ws_gp.Range[(i + 3) + ":" + (i + 3)].Font.Bold = true;
                }
            }
            // Item rows get H = D × F and I = D × G; for sheet row 7 these are =D7*F7 and =D7*G7.
            for (int i = 0; i < this.dataGridView9.Rows.Count; i++)
            {
                string mc = Convert.ToString(dataGridView9.Rows[i].Cells[9].Value);
                if (mc.Length > 3)
                {
                    ((dynamic)ws_gp.Cells[i + 3, 8]).formula = "=D" + (i + 3) + "*F" + (i + 3);
                    ((dynamic)ws_gp.Cells[i + 3, 9]).formula = "=D" + (i + 3) + "*G" + (i + 3);
                }
            }
            List<int> zzgc = new List<int>();
            for (int i = 4; i <= ws_gp.UsedRange.Rows.Count; i++)
            {
                string bh = Convert.ToString(((dynamic)ws_gp.Cells[i, 1]).value);
                if (bh != null)
                {
                    if (bh.Length == 1)
                    {
                        zzgc.Add(i);
                    }
                }
            }
            string gs = "=SUM(";
            for (int i = 0; i < zzgc.Count; i++)
            {
                gs = gs + "H" + zzgc[i] + ",";
            }
            // If no row matched, gs is "=SUM)", which is why the formula is written only when zzgc
            // is not empty.
            gs = gs.Substring(0, gs.Length - 1) + ")";
            if (zzgc.Count > 0)
            {
                ((dynamic)ws_gp.Cells[3, 8]).formula = gs;
                ((dynamic)ws_gp.Cells[3, 9]).formula = gs.Replace("H", "I");
            }
            // This and the next two passes give each parent code of length 1, 3 and 5 the sum of
            // its direct children. A child must start with the parent code plus a dot and contain
            // no further dot: for parent "1", "1.1" and "1.2" match but "1.1.1" does not. The
            // search runs to the last used row rather than stopping at the next sibling.
            for (int i = 4; i <= ws_gp.UsedRange.Rows.Count; i++)
            {
                string bh = Convert.ToString(((dynamic)ws_gp.Cells[i, 1]).value);
                zzgc.Clear();
                if (bh != null)
                {
                    if (bh.Length == 1)
                    {
                        for (int h = i + 1; h <= ws_gp.UsedRange.Rows.Count; h++)
                        {
                            string bh1 = Convert.ToString(((dynamic)ws_gp.Cells[h, 1]).value);
                            if (bh1 != null)
                            {
                                if (bh1.Length > bh.Length + 1)
                                {
                                    if (bh1.Substring(0, bh.Length + 1) == bh + "." && !bh1.Substring(bh.Length + 1).Contains("."))
                                    {
                                        zzgc.Add(h);
                                    }
                                }
                            }
                        }
                        gs = "=SUM(";
                        for (int h = 0; h < zzgc.Count; h++)
                        {
                            gs = gs + "H" + zzgc[h] + ",";
                        }
                        gs = gs.Substring(0, gs.Length - 1) + ")";
                        if (zzgc.Count > 0)
                        {
                            ((dynamic)ws_gp.Cells[i, 8]).formula = gs;
                            ((dynamic)ws_gp.Cells[i, 9]).formula = gs.Replace("H", "I");
                        }
                    }
                }
            }
            // Second level: only codes of exactly three characters, such as "1.1", are taken as
            // parents here.
            for (int i = 4; i <= ws_gp.UsedRange.Rows.Count; i++)
            {
                string bh = Convert.ToString(((dynamic)ws_gp.Cells[i, 1]).value);
                zzgc.Clear();
                if (bh != null)
                {
                    if (bh.Length == 3)
                    {
                        for (int h = i + 1; h <= ws_gp.UsedRange.Rows.Count; h++)
                        {
                            string bh1 = Convert.ToString(((dynamic)ws_gp.Cells[h, 1]).value);
                            if (bh1 != null)
                            {
                                if (bh1.Length > bh.Length + 1)
                                {
                                    if (bh1.Substring(0, bh.Length + 1) == bh + "." && !bh1.Substring(bh.Length + 1).Contains("."))
                                    {
                                        zzgc.Add(h);
                                    }
                                }
                            }
                        }
                        gs = "=SUM(";
                        for (int h = 0; h < zzgc.Count; h++)
                        {
                            gs = gs + "H" + zzgc[h] + ",";
                        }
                        gs = gs.Substring(0, gs.Length - 1) + ")";
                        if (zzgc.Count > 0)
                        {
                            ((dynamic)ws_gp.Cells[i, 8]).formula = gs;
                            ((dynamic)ws_gp.Cells[i, 9]).formula = gs.Replace("H", "I");
                        }
                    }
                }
            }
            // Third level: codes of exactly five characters, such as "1.1.1".
            for (int i = 4; i <= ws_gp.UsedRange.Rows.Count; i++)
            {
                string bh = Convert.ToString(((dynamic)ws_gp.Cells[i, 1]).value);
                zzgc.Clear();
                if (bh != null)
                {
                    if (bh.Length == 5)
                    {
                        for (int h = i + 1; h <= ws_gp.UsedRange.Rows.Count; h++)
                        {
                            string bh1 = Convert.ToString(((dynamic)ws_gp.Cells[h, 1]).value);
                            if (bh1 != null)
                            {
                                if (bh1.Length > bh.Length + 1)
                                {
                                    if (bh1.Substring(0, bh.Length + 1) == bh + "." && !bh1.Substring(bh.Length + 1).Contains("."))
                                    {
                                        zzgc.Add(h);
                                    }
                                }
                            }
                        }
                        gs = "=SUM(";
                        for (int h = 0; h < zzgc.Count; h++)
                        {
                            gs = gs + "H" + zzgc[h] + ",";
                        }
                        gs = gs.Substring(0, gs.Length - 1) + ")";
                        if (zzgc.Count > 0)
                        {
                            ((dynamic)ws_gp.Cells[i, 8]).formula = gs;
                            ((dynamic)ws_gp.Cells[i, 9]).formula = gs.Replace("H", "I");
                        }
                    }
                }
            }
            // sl numbers the exported unit price blocks and becomes the sequence number in the
            // summary sheet.
            int sl = 0;
            for (int i = 0; i < this.dataGridView9.Rows.Count; i++)
            {
                string mc = Convert.ToString(dataGridView9.Rows[i].Cells[9].Value);
                // Only item rows with both column 4 and column 6 filled get a unit price block.
                // The tooltip of column 4 is kept for the percentage check at the end.
                if (mc.Length > 3)
                {
                    string cell4 = Convert.ToString(dataGridView9.Rows[i].Cells[4].Value);
                    string cell6 = Convert.ToString(dataGridView9.Rows[i].Cells[6].Value);
                    string mr = dataGridView9.Rows[i].Cells[4].ToolTipText;
                    if ((cell4) != "" && (cell6) != "")
                    {
                        sl += 1;
                        // Column 9 must parse as an integer, or Int32.Parse throws. The element is
                        // selected inside a transaction and shown in the Revit view before its
                        // block is built.
                        int ii = Int32.Parse(mc);
                        ElementId exitem = new ElementId(ii);
                        IList<ElementId> exitem2 = new List<ElementId>();
                        exitem2.Add(exitem);
                        Transaction tran1 = new Transaction(doc, "选择模型");
                        Selection sel1 = uidoc.Selection;
                        tran1.Start();
                        sel1.SetElementIds(exitem2);
                        tran1.Commit();
                        uidoc.ShowElements(exitem2);
                        ws_gzl.Select();

                        // The first block starts at row 1 and uses the template header in rows
                        // 1–4. When A5 already holds data, the header A1:H4 is copied to two rows
                        // below the used range. ws_gzl was selected above because Paste writes at
                        // the active sheet's selection.
                        int hs1 = 1;
                        if (((dynamic)ws_gzl.Cells[5, 1]).value != null)
                        {
                            ws_gzl.Range["A1:H4"].Copy();
                            hs1 = ws_gzl.UsedRange.Rows.Count + 2;
                            ((dynamic)ws_gzl.Range["A" + hs1]).Select();
                            ws_gzl.Paste();
                        }
                        // The double-click handler of column 6 is invoked for this row. The title,
                        // note and unit values and the dataGridView8 rows written next are read
                        // after that handler returns.
                        dataGridView9.CurrentCell = this.dataGridView9.Rows[i].Cells[6];
                        dataGridView9_CellDoubleClick(sender, new DataGridViewCellEventArgs(this.dataGridView9.Columns[6].Index, i));
                        ((dynamic)ws_gzl.Cells[hs1, 1]).value = label109.Text;
                        ((dynamic)ws_gzl.Cells[hs1 + 1, 1]).value = textBox65.Text;
                        ((dynamic)ws_gzl.Cells[hs1 + 2, 2]).value = textBox63.Text;
                        ((dynamic)ws_gzl.Cells[hs1 + 2, 8]).value = textBox64.Text;
                        // The body starts four rows below the block's first row. Turning off
                        // AllowUserToAddRows keeps the blank new-row line out of the export.
                        int zzgcsx = hs1 + 4;
                        int max = 0;
                        this.dataGridView8.AllowUserToAddRows = false;
                        for (int j = 0; j <= dataGridView8.Rows.Count - 1; j++)
                        {
                            ((dynamic)ws_gzl.Range["A" + (j + zzgcsx) + ":H" + (j + zzgcsx)]).Select();
                            for (int k = 0; k <= 7; k++)
                            {
                                ((dynamic)ws_gzl.Cells[j + zzgcsx, k + 1]).value = dataGridView8[k, j].Value;
                            }
                            // DefaultCellStyle.Font is null when a row has no font of its own, and
                            // the try keeps that case from stopping the export.
                            try
                            {
                                if (dataGridView8.Rows[j].DefaultCellStyle.Font.Bold)
                                {
                                    ((dynamic)ws_gzl.Range["A" + (j + zzgcsx) + ":H" + (j + zzgcsx)]).Font.Bold = true;
                                }
                            }
                            catch
                            { }
                            // max ends as the index of the last body row, or stays 0 if
                            // dataGridView8 has no rows.
                            max = j;
                        }
                        ((dynamic)ws_gzl.Range["A" + zzgcsx + ":H" + (max + zzgcsx)]).VerticalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                        ((dynamic)ws_gzl.Range["A" + zzgcsx + ":H" + (max + zzgcsx)]).Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                        // Row heights are spread over a fixed 500 points: any max below 15 counts
                        // as 24, and the height is 500 divided by max. With 10 rows, max 9 becomes
                        // 24 and each row is about 20.8 high. With 30 rows, max is 29 and each row
                        // is about 17.2 high. A raised max also moves the marker and the page
                        // break further down.
                        if (max < 15)
                        {
                            max = 24;
                        }
                        double height = 500.0 / max;
                        ((dynamic)ws_gzl.Range["A" + (zzgcsx - 4) + ":H" + (max + zzgcsx)]).RowHeight = height;
                        ((dynamic)ws_gzl.Range["A" + hs1]).RowHeight = 24;
                        ((dynamic)ws_gzl.Range["A" + (max + zzgcsx + 1)]).value = "sheet";
                        // The word "sheet" goes in column A just after the block, with a page
                        // break below it. For a first block of 10 body rows, hs1 = 1, the body
                        // starts at row 5, the marker is at A30 and the break is above row 31.
                        // With the used range ending at row 30, the next header is pasted at row
                        // 32.
                        ws_gzl.HPageBreaks.Add(((dynamic)ws_gzl.Range["A" + (max + zzgcsx + 2)]));
                        // zgh is the first body row and zggh the last row counted for the block;
                        // together they bound the ranges that the summary formulas refer to.
                        int zgh = hs1 + 4;
                        int zggh = max + zzgcsx;
                        ws_gzlhz.Select();

                        // Each block adds one summary row after the used range. A takes sl, B and
                        // C link to the block's title cell and the H cell two rows below it, and E
                        // links to column G of the row above zggh. F to N each look up the label
                        // in their own header cell, exactly, in column C of the block and return
                        // column G of the matching row. A missing label gives #N/A.
                        int hs2 = ws_gzlhz.UsedRange.Rows.Count + 1;
                        ((dynamic)ws_gzlhz.Cells[hs2, 1]).value = sl;
                        ((dynamic)ws_gzlhz.Cells[hs2, 2]).formula = "=安装工程单价表!A" + (zgh - 4);
                        ((dynamic)ws_gzlhz.Cells[hs2, 3]).formula = "=安装工程单价表!H" + (zgh - 2);
                        ((dynamic)ws_gzlhz.Cells[hs2, 4]).value = textBox63.Text;
                        ((dynamic)ws_gzlhz.Cells[hs2, 5]).formula = "=安装工程单价表!G" + (zggh - 1);
                        ((dynamic)ws_gzlhz.Cells[hs2, 6]).formula = "=VLOOKUP($F$6,安装工程单价表!C" + zgh + ":H" + zggh + ",5,FALSE)";
                        ((dynamic)ws_gzlhz.Cells[hs2, 7]).formula = "=VLOOKUP($G$6,安装工程单价表!C" + zgh + ":H" + zggh + ",5,FALSE)";
                        ((dynamic)ws_gzlhz.Cells[hs2, 8]).formula = "=VLOOKUP($H$6,安装工程单价表!C" + zgh + ":H" + zggh + ",5,FALSE)";
                        ((dynamic)ws_gzlhz.Cells[hs2, 9]).formula = "=VLOOKUP($I$5,安装工程单价表!C" + zgh + ":H" + zggh + ",5,FALSE)";
                        ((dynamic)ws_gzlhz.Cells[hs2, 10]).formula = "=VLOOKUP($J$4,安装工程单价表!C" + zgh + ":H" + zggh + ",5,FALSE)";
                        ((dynamic)ws_gzlhz.Cells[hs2, 11]).formula = "=VLOOKUP($K$4,安装工程单价表!C" + zgh + ":H" + zggh + ",5,FALSE)";
                        ((dynamic)ws_gzlhz.Cells[hs2, 12]).formula = "=VLOOKUP($L$4,安装工程单价表!C" + zgh + ":H" + zggh + ",5,FALSE)";
                        ((dynamic)ws_gzlhz.Cells[hs2, 13]).formula = "=VLOOKUP($M$4,安装工程单价表!C" + zgh + ":H" + zggh + ",5,FALSE)";
                        ((dynamic)ws_gzlhz.Cells[hs2, 14]).formula = "=VLOOKUP($N$4,安装工程单价表!C" + zgh + ":H" + zggh + ",5,FALSE)";
                        // A column 4 tooltip ending in the full-width "（%）" marks a percentage
                        // item. In that case, E to N are divided by 100 and shown as percentages,
                        // and L and M are cleared. A tooltip shorter than three characters makes
                        // Substring throw.
                        if (mr.Substring(mr.Length - 3) == "（%）")
                        {
                            for (int j = 5; j <= 14; j++)
                            {
                                ((dynamic)ws_gzlhz.Cells[hs2, j]).formula = ((dynamic)ws_gzlhz.Cells[hs2, j]).formula + "/100";
                                ws_gzlhz.Range["E" + hs2 + ":N" + hs2].NumberFormat = "0.00%";
                            }
                            ((dynamic)ws_gzlhz.Cells[hs2, 12]).value = "";
                            ((dynamic)ws_gzlhz.Cells[hs2, 13]).value = "";
                        }
                    }
                }
            }
            // Borders are drawn once over the whole summary, starting at row 7, the first row
            // after its six header rows.
            ws_gzlhz.Range["A7:N" + ws_gzlhz.UsedRange.Rows.Count].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
        }
    }
}
