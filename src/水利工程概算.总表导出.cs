/*
 * Exports the cost-estimate grids of the 水利工程概算 form into a per-project Excel workbook, and
 * inserts rows into a material grid. The two export handlers follow the same path. They make sure
 * the static 打开Excel表 has a workbook open, creating the project's 概算表.xlsx from the template when
 * it is missing. They then clear the target sheet from row 3 down, copy the grid cells in, format
 * them, and write formulas that pull totals from the other estimate sheets. The third handler
 * inserts a grid row and renumbers rows after it using the form's sjhh and hjhh counters.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Media;


using Microsoft.Win32;
using System.Windows.Forms;

using Application = System.Windows.Forms.Application;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        private void button124_Click(object sender, EventArgs e)
        {
            //打开表格，并展示在最上层
            Excel.Application appWorkingapplication = 打开Excel表.app;
            // A workbook is opened when no Excel instance is held yet, or, in the else branch,
            // when an instance exists but has no workbook; an instance with a workbook open is
            // reused as is.
            if (appWorkingapplication == null)
            {
                // The workbook is named after the last folder of docpath: for a docpath ending in
                // \Dam, the file is docpath\Dam概算表.xlsx.
                int index = docpath.LastIndexOf("\\");
                string a;
                // The template is copied only when the file does not exist yet, so an earlier
                // workbook and its other sheets are kept.
                if (!System.IO.File.Exists(docpath + @"\" + (a = docpath.Substring(index + 1)) + @"概算表.xlsx"))
                {
                    System.IO.File.Copy(path + @"suport\Excel模板\概预算模板.xlsx", docpath + @"\" + a + @"概算表.xlsx");
                }
                // filename and gzbmc are static fields set before Execute runs; gzbmc gets the
                // name of the sheet this handler fills.
                打开Excel表.filename = docpath + @"\" + a + @"概算表.xlsx";
                打开Excel表.gzbmc = "工程概算总表";
                打开Excel表 T22 = new 打开Excel表();

                T22.Execute(cmdDataForm, ref msgForm, elementsForm);
            }
            else
            {
                if (appWorkingapplication.Workbooks.Count == 0)
                {
                    int index = docpath.LastIndexOf("\\");
                    string a;
                    if (!System.IO.File.Exists(docpath + @"\" + (a = docpath.Substring(index + 1)) + @"概算表.xlsx"))
                    {
                        System.IO.File.Copy(path + @"suport\Excel模板\概预算模板.xlsx", docpath + @"\" + a + @"概算表.xlsx");
                    }
                    打开Excel表.filename = docpath + @"\" + a + @"概算表.xlsx";
                    打开Excel表.gzbmc = "工程概算总表";
                    打开Excel表 T23 = new 打开Excel表();
                    T23.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
            }
            // wb is the static workbook left by Execute or by an earlier export.
            Excel.Workbook wb = 打开Excel表.wb;
            Excel.Worksheet sheet = wb.Worksheets["工程概算总表"];
            sheet.Select();
            // Deletes every row from 3 down to one past UsedRange's row count, keeping rows 1–2 as
            // the header; with rows 1 to 20 used, the range is 3:21.
            sheet.get_Range("3:" + (sheet.UsedRange.Rows.Count + 1) + "", Type.Missing).Delete(Type.Missing);
            sheet.Select();
            //保存表头
            for (int i = 0; i < dataGridView15.Rows.Count; i++)
            {
                for (int j = 0; j <= 5; j++)
                {
                    // Grid row i goes to sheet row i+3 in columns A–F; null cells become empty
                    // strings through Convert.ToString.
                    sheet.Cells[i + 3, j + 1].value = Convert.ToString(dataGridView15.Rows[i].Cells[j].Value);
                }
            }

            // UsedRange now ends at the last written row, so with 30 grid rows and rows 1–32 used,
            // the bordered range is A3:F32.
            sheet.get_Range("A3:F" + (sheet.UsedRange.Rows.Count) + "", Type.Missing).Borders.LineStyle = XlLineStyle.xlContinuous;
            sheet.get_Range("A3:F" + (sheet.UsedRange.Rows.Count) + "", Type.Missing).RowHeight = 18;
            for (int i = 0; i < dataGridView15.Rows.Count; i++)
            {
                sheet.get_Range((i + 3) + ":" + (i + 3) + "", Type.Missing).Font.Bold = true;
            }
            // These formulas are written after the grid copy, so they overwrite whatever the grid
            // put in those cells; each takes a total from another sheet and divides it by 10000.
            sheet.get_Range("C" + 4 + "", Type.Missing).Formula = "=建筑概算表!G3/10000";
            sheet.get_Range("C" + 5 + "", Type.Missing).Formula = "=机电概算表!I3/10000";
            sheet.get_Range("D" + 5 + "", Type.Missing).Formula = "=机电概算表!H3/10000";

            sheet.get_Range("C" + 6 + "", Type.Missing).Formula = "=金结概算表!I3/10000";
            sheet.get_Range("D" + 6 + "", Type.Missing).Formula = "=金结概算表!H3/10000";

            sheet.get_Range("C" + 7 + "", Type.Missing).Formula = "=施工临时概算表!G3/10000";

            sheet.get_Range("E" + 8 + "", Type.Missing).Formula = "=独立费!F3/10000";

            // Column F of rows 4–8 adds columns C to E, giving each row's total.
            for (int i = 4; i <= 8; i++)
            {
                sheet.get_Range("F" + i + "", Type.Missing).Formula = "=SUM(C" + i + ":E" + i + ")";
            }
            for (int i = 4; i <= 7; i++)
            {
                sheet.Cells[i, 3].NumberFormatLocal = "0.00";
            }
            sheet.Cells[5, 4].NumberFormatLocal = "0.00";
            sheet.Cells[6, 4].NumberFormatLocal = "0.00";
            sheet.Cells[8, 5].NumberFormatLocal = "0.00";
            // F9 sums those rows, F10 applies the rate in E10 as a percent (E10 of 5 gives 5% of
            // F9), and F11 adds both.
            sheet.get_Range("F9", Type.Missing).Formula = "=SUM(F4:F8)";
            sheet.get_Range("F10", Type.Missing).Formula = "=F9*E10/100";
            sheet.get_Range("F11", Type.Missing).Formula = "=F9+F10";

            for (int i = 4; i <= 11; i++)
            {
                sheet.Cells[i, 6].NumberFormatLocal = "0.00";
            }
            // Subtotals further down the fixed layout: F29 combines F11 with F23, F25 and F27, and
            // F32 adds F29 to F30 and F31.
            sheet.get_Range("F20", Type.Missing).Formula = "=SUM(F13:F19)";
            sheet.get_Range("F23", Type.Missing).Formula = "=SUM(F20:F22)";
            sheet.get_Range("F29", Type.Missing).Formula = "=SUM(F11,F23,F25,F27)";
            sheet.get_Range("F32", Type.Missing).Formula = "=SUM(F29:F31)";
        }

        /// <summary>
        /// Same flow as button124_Click, but for the 工程部分概算表 sheet, with seven columns from
        /// dataGridView14 and every formula row one higher, starting at row 3.
        /// </summary>
        private void button122_Click(object sender, EventArgs e)
        {
            //打开表格，并展示在最上层
            Excel.Application appWorkingapplication = 打开Excel表.app;
            if (appWorkingapplication == null)
            {
                int index = docpath.LastIndexOf("\\");
                string a;
                if (!System.IO.File.Exists(docpath + @"\" + (a = docpath.Substring(index + 1)) + @"概算表.xlsx"))
                {
                    System.IO.File.Copy(path + @"suport\Excel模板\概预算模板.xlsx", docpath + @"\" + a + @"概算表.xlsx");
                }
                打开Excel表.filename = docpath + @"\" + a + @"概算表.xlsx";
                打开Excel表.gzbmc = "工程部分概算表";
                打开Excel表 T22 = new 打开Excel表();

                T22.Execute(cmdDataForm, ref msgForm, elementsForm);
            }
            else
            {
                if (appWorkingapplication.Workbooks.Count == 0)
                {
                    int index = docpath.LastIndexOf("\\");
                    string a;
                    if (!System.IO.File.Exists(docpath + @"\" + (a = docpath.Substring(index + 1)) + @"概算表.xlsx"))
                    {
                        System.IO.File.Copy(path + @"suport\Excel模板\概预算模板.xlsx", docpath + @"\" + a + @"概算表.xlsx");
                    }
                    打开Excel表.filename = docpath + @"\" + a + @"概算表.xlsx";
                    打开Excel表.gzbmc = "工程部分概算表";
                    打开Excel表 T23 = new 打开Excel表();
                    T23.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
            }
            Excel.Workbook wb = 打开Excel表.wb;
            Excel.Worksheet sheet = wb.Worksheets["工程部分概算表"];
            sheet.Select();
            sheet.get_Range("3:" + (sheet.UsedRange.Rows.Count + 1) + "", Type.Missing).Delete(Type.Missing);
            sheet.Select();
            //保存表头
            for (int i = 0; i < dataGridView14.Rows.Count; i++)
            {
                sheet.get_Range("A" + (i + 3) + ":G" + (i + 3) + "", Type.Missing).Select();
                for (int j = 0; j <= 6; j++)
                {
                    // Columns A–G get cells 0–6 of grid row i at sheet row i+3.
                    sheet.Cells[i + 3, j + 1].value = Convert.ToString(dataGridView14.Rows[i].Cells[j].Value);
                }
            }

            sheet.get_Range("A3:G" + (sheet.UsedRange.Rows.Count) + "", Type.Missing).Borders.LineStyle = XlLineStyle.xlContinuous;
            sheet.get_Range("A3:G" + (sheet.UsedRange.Rows.Count) + "", Type.Missing).RowHeight = 18;
            for (int i = 0; i < dataGridView14.Rows.Count; i++)
            {
                sheet.get_Range((i + 3) + ":" + (i + 3) + "", Type.Missing).Font.Bold = true;
            }
            // Row 3 holds the 建筑概算表 total here, so each formula sits one row above its counterpart
            // in the total sheet.
            sheet.get_Range("C" + 3 + "", Type.Missing).Formula = "=建筑概算表!G3/10000";
            sheet.get_Range("C" + 4+ "", Type.Missing).Formula = "=机电概算表!I3/10000";
            sheet.get_Range("D" + 4+ "", Type.Missing).Formula = "=机电概算表!H3/10000";

            sheet.get_Range("C" + 5 + "", Type.Missing).Formula = "=金结概算表!I3/10000";
            sheet.get_Range("D" + 5 + "", Type.Missing).Formula = "=金结概算表!H3/10000";

            sheet.get_Range("C" + 6 + "", Type.Missing).Formula = "=施工临时概算表!G3/10000";

            sheet.get_Range("E" + 7 + "", Type.Missing).Formula = "=独立费!F3/10000";

            for (int i = 3; i <= 7; i++)
            {
                sheet.get_Range("F" + i + "", Type.Missing).Formula = "=SUM(C" + i + ":E" + i + ")";
            }
            for (int i = 3; i <= 6; i++)
            {
                sheet.Cells[i, 3].NumberFormatLocal = "0.00";
            }
            sheet.Cells[4, 4].NumberFormatLocal = "0.00";
            sheet.Cells[5, 4].NumberFormatLocal = "0.00";
            sheet.Cells[7, 5].NumberFormatLocal = "0.00";
            // F8 sums rows 3–7, F9 applies E9 as a percent of F8, and F10 is their sum.
            sheet.get_Range("F8", Type.Missing).Formula = "=SUM(F3:F7)";
            sheet.get_Range("F9", Type.Missing).Formula = "=F8*E9/100";
            sheet.get_Range("F10", Type.Missing).Formula = "=F8+F9";

            for (int i = 3; i <= 10; i++)
            {
                sheet.Cells[i, 6].NumberFormatLocal = "0.00";
            }
            for (int i = 3; i <= 8; i++)
            {
                // Column G gives each row's share of F8 as a whole percent; G8 divides F8 by
                // itself and shows 100%, and if F8 is 0 the cells show #DIV/0!.
                sheet.get_Range("G" + i + "", Type.Missing).Formula = "=F" + i + "/$F$8";
                sheet.get_Range("G" + i + "", Type.Missing).NumberFormat = "0%";
            }

        }

        /// <summary>
        /// Inserts an empty row under the current row of dataGridView8 and rewrites the sequence
        /// numbers in the first column from that row on.
        /// </summary>
        private void 添加未计价装置性材料ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A current row must exist; the new row goes directly below it.
            int currentindex = dataGridView8.CurrentRow.Index;
            dataGridView8.Rows.Insert(currentindex + 1);
            // sjhh and hjhh are form-level counters, and both move up by one for the inserted row;
            // sjhh also bounds the renumbering loop below.
            sjhh += 1;
            hjhh += 1;
            //序号自动增加
            int maxsort = 0;
            // Numbers rows from the inserted one up to index sjhh-1 as 1, 2, 3 and so on: with the
            // current row at index 2 and sjhh going from 5 to 6, rows 3, 4 and 5 get 1, 2 and 3.
            for (int i = currentindex + 1; i < sjhh; i++)
            {
                maxsort += 1;
                dataGridView8.Rows[i].Cells[0].Value = maxsort;
            }
        }
    }
}
