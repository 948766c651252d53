/*
 * Copies the rows of dataGridView13 into the "独立费" worksheet of the project's estimate workbook
 * and turns them into live formulas. First it makes sure a workbook is open through the static
 * fields of 打开Excel表, copying the template next to the project when the file is missing. It then
 * clears the sheet below its two header rows and copies six grid columns per row. Rows with a rate
 * in column E get F = D*E/100. Parent rows coded "1", "1.2" or "1.2.3" get F as the SUM of their
 * direct children, and F3 sums the one-character codes. A final pass links column D to row-3
 * totals of the other estimate sheets and rewrites F for every rated row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace 造价
{
	public partial class 水利工程概算 : Form
	{
		/// <summary>
		/// Grid row i always lands on sheet row i + 3, so a grid row with an empty first cell
		/// leaves a blank sheet row instead of closing the gap.
		/// </summary>
		private void button121_Click(object sender, EventArgs e)
        {
            // A null application and an application with no workbooks take the same steps: build
            // the file name, copy the template if needed, and call Execute, which must leave
            // 打开Excel表.wb set for the code after these branches.
            Microsoft.Office.Interop.Excel.Application excel = 打开Excel表.app;
            if (excel == null)
            {
                // title is the last folder name of docpath, so a docpath ending in "\Dam" gives
                // "Dam概算表.xlsx" inside that folder.
                int i2 = docpath.LastIndexOf("\\");
                string title = docpath.Substring(i2 + 1);

                if (!File.Exists(docpath + "\\" + title + "概算表.xlsx"))
                {
                    // File.Copy without the overwrite flag throws when the target exists, so
                    // copying only a missing file keeps an existing workbook's contents.
                    System.IO.File.Copy(path + "suport\\Excel模板\\概预算模板.xlsx", docpath + "\\" + title + "概算表.xlsx");
                }

                打开Excel表.filename = docpath + "\\" + title + "概算表.xlsx";
                打开Excel表.gzbmc = "独立费";
                打开Excel表 a9 = new 打开Excel表();
                a9.Execute(cmdDataForm, ref msgForm, elementsForm);

            }
            else if (excel.Workbooks.Count == 0) //在Excel软件上无新建工作簿
            {
                int i2 = docpath.LastIndexOf("\\");
                string title = docpath.Substring(i2 + 1);

                if (!File.Exists(docpath + "\\" + title + "概算表.xlsx"))
                {
                    System.IO.File.Copy(path + "suport\\Excel模板\\概预算模板.xlsx", docpath + "\\" + title + "概算表.xlsx");
                }

                打开Excel表.filename = docpath + "\\" + title + "概算表.xlsx";
                打开Excel表.gzbmc = "独立费";
                打开Excel表 a9 = new 打开Excel表();
                a9.Execute(cmdDataForm, ref msgForm, elementsForm);
            }

            // When Excel already has a workbook open, neither branch runs and the workbook already
            // held in 打开Excel表.wb is used.
            Microsoft.Office.Interop.Excel.Workbook wb = 打开Excel表.wb;
            Microsoft.Office.Interop.Excel._Worksheet worksheet = wb.Worksheets["独立费"];
            worksheet.Select(Missing.Value);
            // The row count is appended as text before the digit 1, so a used range of 12 rows
            // gives "3:121", clearing from row 3 well past the old data while keeping rows 1 and
            // 2.
            worksheet.get_Range("3:" + worksheet.UsedRange.Rows.Count + 1, Missing.Value).Delete(Missing.Value);
            worksheet.Select(Missing.Value);


            for (int i = 0; i < dataGridView13.Rows.Count; i++)
            {
                // Rows whose first cell is null or empty are not copied, but their sheet row is
                // still reserved.
                if (Convert.ToString(dataGridView13.Rows[i].Cells[0].Value) != "")
                {
                    worksheet.get_Range("A" + (i + 3) + ":F" + (i + 3), Missing.Value).Select();

                    for (int j = 0; j <= 5; j++)
                    {
                        worksheet.Cells[i + 3, j + 1].value = Convert.ToString(dataGridView13.Rows[i].Cells[j].Value);
                    }

                }
            }

            // Borders and height reach only as far as the used range after the copy.
            worksheet.get_Range("A3:F" + worksheet.UsedRange.Rows.Count, Missing.Value).Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            worksheet.get_Range("A3:F" + worksheet.UsedRange.Rows.Count, Missing.Value).RowHeight = 18;
            int rows = worksheet.UsedRange.Rows.Count;


            for (int i = 0; i < dataGridView13.Rows.Count; i++)
            {
                worksheet.get_Range((i + 3) + ":" + (i + 3), Missing.Value).Font.Bold = true;
            }

            // Column E holds a percentage: D = 2000 and E = 5 give F = 100.
            for (int i = 0; i < dataGridView13.Rows.Count; i++)
            {
                string ty = Convert.ToString(dataGridView13.Rows[i].Cells[4].Value);
                if (ty != "")
                {

                    worksheet.Cells[i + 3, 6].formula = ("=D" + (i + 3) + "*E" + (i + 3) + "/100");

                }
            }



            List<int> aa = new List<int>();

            // Row 3 is skipped because it receives the grand total; a one-character code in column
            // A marks a top-level item, and every F cell scanned gets a one-decimal format.
            for (int i = 4; i <= worksheet.UsedRange.Rows.Count; i++)
            {
                string t2 = Convert.ToString(worksheet.Cells[i, 1].value);
                if (t2 != null)
                {
                    if (t2.Length == 1)
                    {
                        aa.Add(i);
                    }
                }



               

                worksheet.Cells[i, 6].NumberFormatLocal = "0.0";

            }

            // Top-level rows 4 and 9 give "=SUM(F4,F9)"; the Substring drops the trailing comma,
            // and with no rows the text would be "=SUM)", so it is written only when aa has
            // entries.
            string b2 = "=SUM(";
            for (int i = 0; i < aa.Count; i++)
            {
                b2 += "F" + aa[i] + ",";
            }
            b2 = b2.Substring(0, b2.Length - 1) + ")";
            if (aa.Count > 0)
            {
                worksheet.Cells[3, 6].formula = b2;
            }


            //parent

            for (int i = 4; i <= worksheet.UsedRange.Rows.Count; i++)
            {
                string t2 = Convert.ToString(worksheet.Cells[i, 1].value);
                // aa is reused from the total above and emptied for each candidate parent.
                aa.Clear();
                
                if (t2 != null)
                {

                    // For a parent "2", later rows "2.1" and "2.3" are collected, while "2.1.1"
                    // fails the no-further-dot test and "2." fails the length test; the resulting
                    // SUM overwrites the rate formula written earlier.
                    if (t2.Length == 1)
                    {

                        for (int j = i + 1; j <= worksheet.UsedRange.Rows.Count; j++)
                        {
                            //sub level directly
                            string t1 = Convert.ToString(worksheet.Cells[j, 1].value);
                            if (t1 != null)
                            {

                                if (t1.Length > t2.Length + 1)
                                {
                                    //logic for position of "."
                                    if (t1.Substring(0, t2.Length + 1) == t2 + "." && !t1.Substring(t2.Length + 1).Contains("."))
                                    {
                                        aa.Add(j);
                                    }
                                }
                                
                            }
                        }

                        string b1 = "=SUM(";
                        for (int m = 0; m < aa.Count; m++)
                        {
                            b1 += "F" + aa[m] + ",";
                        }
                        b1 = b1.Substring(0, b1.Length - 1) + ")";
                        if (aa.Count > 0)
                        {
                            worksheet.Cells[i, 6].formula = b1;
                        }

                    }

                }
            }


            // The same search for three-character codes such as "1.2"; the pass lengths 1, 3 and 5
            // fit only single-character segments, so codes like "10" or "1.10" never receive a
            // sum.
            for (int i = 4; i <= worksheet.UsedRange.Rows.Count; i++)
            {
                string t2 = Convert.ToString(worksheet.Cells[i, 1].value);
                aa.Clear();

                if (t2 != null)
                {
                    if (t2.Length == 3)
                    {

                        
                        for (int j = i + 1; j <= worksheet.UsedRange.Rows.Count; j++)
                        {
                            
                            string t1 = Convert.ToString(worksheet.Cells[j, 1].value);

                            
                            if (t1 != null)
                            {
                                if (t1.Length > t2.Length + 1)
                                {
                                    if (t1.Substring(0, t2.Length + 1) == t2 + "." && !t1.Substring(t2.Length + 1).Contains("."))
                                    {
                                        aa.Add(j);
                                    }
                                }

                                
                            }
                        }
                        string b1 = "=SUM(";
                        for (int m = 0; m < aa.Count; m++)
                        {
                            b1 += "F" + aa[m] + ",";
                        }
                        b1 = b1.Substring(0, b1.Length - 1) + ")";
                        if (aa.Count > 0)
                        {
                            worksheet.Cells[i, 6].formula = b1;
                        }

                    }

                }
            }

            for (int i = 4; i <= worksheet.UsedRange.Rows.Count; i++)
            {
                string t2 = Convert.ToString(worksheet.Cells[i, 1].value);
                aa.Clear();
                
                if (t2 != null)
                {
                    if (t2.Length == 5)
                    {

                        for (int j = i + 1; j <= worksheet.UsedRange.Rows.Count; j++)
                        {
                            
                            string t1 = Convert.ToString(worksheet.Cells[j, 1].value);

                            
                            if (t1 != null)
                            {

                                
                                if (t1.Length > t2.Length + 1)
                                {
                                    if (t1.Substring(0, t2.Length + 1) == t2 + "." && !t1.Substring(t2.Length + 1).Contains("."))
                                    {
                                        aa.Add(j);
                                    }
                                }


                            }
                        }
                        string b1 = "=SUM(";
                        for (int m = 0; m < aa.Count; m++)
                        {
                            b1 += "F" + aa[m] + ",";
                        }
                        b1 = b1.Substring(0, b1.Length - 1) + ")";
                        if (aa.Count > 0)
                        {
                            worksheet.Cells[i, 6].formula = b1;
                        }

                    }

                }
            }


            // This pass runs last, so for every row with a rate its D and F formulas replace any
            // SUM written by the parent passes.
            for (int i = 0; i < dataGridView13.Rows.Count; i++)
            {
                string ty = Convert.ToString(dataGridView13.Rows[i].Cells[4].Value);
                if (ty != "")
                {
                    // The base in D depends on the item text: rows naming 设备费 take only the H3
                    // totals of two sheets, the 一至四部分投资合计 row takes both H3 and I3 plus the other
                    // sheets' G3, and all other rows take G3 and I3 without H3.
                    if (Convert.ToString(dataGridView13.Rows[i].Cells[2].Value).Contains("设备费"))
                    {
                        worksheet.Cells[i + 3, 4].Formula = ("=机电概算表!H3+金结概算表!H3");
                    }
                    else if (Convert.ToString(dataGridView13.Rows[i].Cells[2].Value).Contains("一至四部分投资合计"))
                    {
                        worksheet.Cells[i + 3, 4].Formula = ("=建筑概算表!G3+机电概算表!H3+机电概算表!I3+金结概算表!H3+金结概算表!I3+施工临时概算表!G3");
                    }
                    else
                    {
                        worksheet.Cells[i + 3, 4].Formula = ("=建筑概算表!G3+机电概算表!I3+金结概算表!I3+施工临时概算表!G3");
                    }

                    Microsoft.Office.Interop.Excel.Range comment = worksheet.Cells[i + 3, 5];
                    // The rate cell's tooltip from the grid becomes an Excel comment on column E;
                    // the rows were deleted at the start, so these cells begin without notes.
                    comment.AddComment(dataGridView13.Rows[i].Cells[4].ToolTipText);
                    // Rewriting F here also replaces F3's grand total if grid row 0 carries a
                    // rate.
                    worksheet.Cells[i + 3, 6].formula = ("=D" + (i + 3) + "*E" + (i + 3) + "/100");
                }
            }

        }
	}
}
