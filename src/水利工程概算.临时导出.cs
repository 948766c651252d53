/*
 * Exports the temporary-works estimate grid (dataGridView12) into the project's Excel workbook,
 * opening or creating the workbook first, by copying a template when it is absent. Grid rows are
 * rewritten from sheet row 3. Column A's dotted codes drive bold headings, quantity-times-price
 * formulas and nested SUM subtotals in column G. Then, for each priced element row, the handler
 * selects the Revit element and refills the form through the double-click handler. From that it
 * appends a unit-price block to 建筑工程单价表 and a linked summary row to 建筑工程单价汇总表.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Data;
using System.Reflection;


//计算表格设置界面
namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        private void button17_Click(object sender, EventArgs e)
		{
			// A null application means no Excel instance is available. When Excel is running with
			// workbooks already open, neither branch runs and the existing 打开Excel表.wb is used as
			// it stands.
			Microsoft.Office.Interop.Excel._Application oXL = 打开Excel表.app;
						
			
			if (oXL == null)
			{
				// The workbook is named after the last folder of docpath: for "D:\proj\A", docname
				// is "A" and the file is "D:\proj\A\A概算表.xlsx".
				int pos = docpath.LastIndexOf("\\");
				string docname = docpath.Substring(pos + 1);
				if (!System.IO.File.Exists(docpath + @"\" + docname + "概算表.xlsx"))
				{
					// The template is copied only when the file is missing, so an existing
					// workbook is reopened rather than overwritten.
					System.IO.File.Copy(path + @"suport\Excel模板\概预算模板.xlsx", docpath + @"\" + docname + "概算表.xlsx");
				}
				打开Excel表.filename = docpath + @"\" + docname + "概算表.xlsx";
				// These static fields are set before Execute is called.
				打开Excel表.gzbmc = "施工临时概算表";
				打开Excel表 proapp = new 打开Excel表();
				proapp.Execute(cmdDataForm, ref msgForm, elementsForm);
				
				
			}
			else
			{
				if (oXL.Workbooks.Count == 0)
				{
					int pos = docpath.LastIndexOf("\\");
					string docname = docpath.Substring(pos + 1);
					if (!System.IO.File.Exists(docpath + @"\" + docname + "概算表.xlsx"))
					{
						System.IO.File.Copy(path + @"suport\Excel模板\概预算模板.xlsx", docpath + @"\" + docname + "概算表.xlsx");
					}
					打开Excel表.filename = docpath + @"\" + docname + "概算表.xlsx";
					打开Excel表.gzbmc = "施工临时概算表";
					打开Excel表 proapp = new 打开Excel表();
					proapp.Execute(cmdDataForm, ref msgForm, elementsForm);
				}
				
			}
			// The workbook is read from the static field after either branch, so all three sheets
			// must exist in it.
			Microsoft.Office.Interop.Excel._Workbook wb = 打开Excel表.wb;
			Microsoft.Office.Interop.Excel._Worksheet wsgc = wb.Worksheets["施工临时概算表"] as Microsoft.Office.Interop.Excel._Worksheet;			
			Microsoft.Office.Interop.Excel._Worksheet wsdg = wb.Worksheets["建筑工程单价表"] as Microsoft.Office.Interop.Excel._Worksheet;
			Microsoft.Office.Interop.Excel._Worksheet wsdgz = wb.Worksheets["建筑工程单价汇总表"] as Microsoft.Office.Interop.Excel._Worksheet;

			wsgc.Select(Missing.Value);
				
			// Clears everything from row 3 down. The + 1 is joined as text, so with 10 used rows
			// the range is "3:101".
			wsgc.Range["3:" + wsgc.UsedRange.Rows.Count + 1].Delete();
			wsgc.Select(Missing.Value);
			// Grid row i maps to sheet row i + 3, and cells 0–6 map to columns A–G. Rows whose
			// first cell is empty are skipped and leave a blank sheet row.
			for (int i = 0; i < dataGridView12.Rows.Count; i++)
            {
                string q = Convert.ToString(dataGridView12.Rows[i].Cells[0].Value);
                if (q != "")
                {
                    wsgc.Range["A" + (i + 3) + ":G" + (i + 3)].Select();
                    for (int j = 0; j <= 6; j++)
                    {
                        wsgc.Cells[i + 3, j + 1].value = Convert.ToString(dataGridView12.Rows[i].Cells[j].Value);
                    }
                }            
            }
			wsgc.Range["A3:G" + wsgc.UsedRange.Rows.Count].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
			wsgc.Range["A3:G" + wsgc.UsedRange.Rows.Count].RowHeight = 18;
			int gjoff = wsgc.UsedRange.Rows.Count;			
			for (int i = 0; i < dataGridView12.Rows.Count; i++)
            {
                // Cell 7 holds the element id. An id shorter than 3 characters with an empty
                // column D marks a heading row to bold. Ids longer than 3 characters that have a
                // quantity get G = D × F. A length of exactly 3 matches neither case.
                string id = Convert.ToString(dataGridView12.Rows[i].Cells[7].Value);
                if (id.Length < 3 && Convert.ToString(dataGridView12.Rows[i].Cells[3].Value) == "")
                {
                    wsgc.Range[(i + 3) + ":" + (i + 3)].Font.Bold = true;
                }
            }
			for (int i = 0; i < dataGridView12.Rows.Count; i++)
            {
                string id = Convert.ToString(dataGridView12.Rows[i].Cells[7].Value);
                if (id.Length > 3 && Convert.ToString(dataGridView12.Rows[i].Cells[3].Value) != "")
                {
                    wsgc.Cells[(i + 3), 7].formula = "=D" + (i + 3) + "*F" + (i + 3);
                }
            }
			//计算总价
			List<int> cel = new List<int>();//存储1级目录的行标
			// Starts at row 4, below row 3, which receives the grand total. A one-character code
			// in column A marks a top-level row.
			for (int i = 4; i <= wsgc.UsedRange.Rows.Count; i++)
			{
				string z = Convert.ToString(wsgc.Cells[i, 1].value);
				if (z != null)
				{
					if (z.Length == 1)
					{
						cel.Add(i);//记录1级目录
					}
				}
				wsgc.Cells[i, 7].NumberFormatLocal = "0.0";
			}
			// With top-level rows 5 and 9, this builds "=SUM(G5,G9)". cel is read here before the
			// loops below clear and reuse it.
			string total = "=SUM(";
			for (int k = 0; k < cel.Count; k++)
			{
				total = total + "G" + cel[k] + ",";
			}
			// With no top-level rows there is nothing to sum, so no total is written to G3.
			total = total.Substring(0, total.Length - 1) + ")";
			if (cel.Count > 0)
			{
				wsgc.Cells[3, 7].formula = total;
			}
			// For each one-character code such as "2", every later row is scanned for direct
			// children like "2.1" or "2.3", but not "2.1.1". The parent's G then becomes their
			// SUM, replacing any D × F formula written earlier.
			for (int i = 4; i <= wsgc.UsedRange.Rows.Count; i++)
            {
				string z = Convert.ToString(wsgc.Cells[i, 1].value);

				cel.Clear();
				if (z != null)
                {
					if (z.Length == 1)
                    {
						for (int j = i + 1; j <= wsgc.UsedRange.Rows.Count; j++)
						{
							string zz = Convert.ToString(wsgc.Cells[j, 1].value);
							if (zz != null)
							{
								if (zz.Length > (z.Length + 1))
								{
									if (zz.Substring(0, z.Length + 1) == z + "." && !(zz.Substring(z.Length + 1).Contains(".")))
									{
										cel.Add(j);//记录2级目录
									}

								}
							}
						}
						string line = "=SUM(";
						for (int k = 0; k < cel.Count; k++)
						{
							line = line + "G" + cel[k] + ",";
						}
						line = line.Substring(0,line.Length - 1) + ")";
						if (cel.Count > 0)
						{
							wsgc.Cells[i,7].formula = line;
						}
					}
				}
            }
			// Same pass for three-character codes such as "2.1", which collect children like
			// "2.1.4".
			for (int i = 4; i <= wsgc.UsedRange.Rows.Count; i++)
			{
				string z = Convert.ToString(wsgc.Cells[i, 1].value);
				cel.Clear();
				if (z != null)
				{
					if (z.Length == 3)
					{
						
						for (int j = i + 1; j <= wsgc.UsedRange.Rows.Count; j++)
						{
							string zz = Convert.ToString(wsgc.Cells[j, 1].value);
							if (zz != null)
							{
								if (zz.Length > (z.Length + 1))
								{
									if (zz.Substring(0, z.Length + 1) == z + "." && !(zz.Substring(z.Length + 1).Contains(".")))
									{
										cel.Add(j);//记录3级目录
									}

								}
							}
						}
						string line = "=SUM(";
						for (int k = 0; k < cel.Count; k++)
						{
							line = line + "G" + cel[k] + ",";
						}
						line = line.Substring(0, line.Length - 1) + ")";
						if (cel.Count > 0)
						{
							wsgc.Cells[i, 7].formula = line;
						}
						
					}
				}
			}
			// Same pass for five-character codes. Only code lengths 1, 3 and 5 receive subtotals,
			// so codes such as "10" or "2.10" are not treated as parents.
			for (int i = 4; i <= wsgc.UsedRange.Rows.Count; i++)
			{
				string z = Convert.ToString(wsgc.Cells[i, 1].value);
				cel.Clear();
				if (z != null)
				{
					if (z.Length == 5)
					{

						for (int j = i + 1; j <= wsgc.UsedRange.Rows.Count; j++)
						{
							string zz = Convert.ToString(wsgc.Cells[j, 1].value);
							if (zz != null)
							{
								if (zz.Length > (z.Length + 1))
								{
									if (zz.Substring(0, z.Length + 1) == z + "." && !(zz.Substring(z.Length + 1).Contains(".")))
									{
										cel.Add(j);//记录4级目录
									}

								}
							}
						}
						string line = "=SUM(";
						for (int k = 0; k < cel.Count; k++)
						{
							line = line + "G" + cel[k] + ",";
						}
						line = line.Substring(0, line.Length - 1) + ")";
						if (cel.Count > 0)
						{
							wsgc.Cells[i, 7].formula = line;
						}

					}
				}
			}
			//添加数量提示
			for (int i = 0; i < dataGridView12.Rows.Count; i++)
            {
				// Attaches the quantity cell's tooltip as an Excel comment on column E of the
				// matching sheet row.
				if (Convert.ToString(dataGridView12.Rows[i].Cells[4].Value) != "")
				{
					Microsoft.Office.Interop.Excel.Range cell = wsgc.Range["E" + (i + 3)];
					cell.AddComment(dataGridView12.Rows[i].Cells[4].ToolTipText);					
				}
			}
			int maxwjnunber = 0;
			for (int i = 0; i < dataGridView12.Rows.Count; i++)
            {
                string id = Convert.ToString(dataGridView12.Rows[i].Cells[7].Value);
				string dw = Convert.ToString(dataGridView12.Rows[i].Cells[4].Value);
				// Unit-price blocks are built only for element rows whose unit (cell 4) has no "%"
				// and whose cells 4 and 5 are both filled.
				if (id.Length > 3 && !(dw.Contains("%")))
                {
					string rvp= Convert.ToString(dataGridView12.Rows[i].Cells[4].Value);
					string d = Convert.ToString(dataGridView12.Rows[i].Cells[5].Value);
					if (rvp != "" && d != "")
                    {
						maxwjnunber ++;
						
						// The id must be numeric, or Convert.ToInt32 throws. The element is
						// selected inside a transaction and then shown in the view.
						int ss = Convert.ToInt32(id);
						ElementId elementId = new ElementId(ss);
						IList<ElementId> elementIds = new List<ElementId>();
						elementIds.Add(elementId);
						Transaction transaction1 = new Transaction(doc, "选择模型");
						Selection selection1 = uidoc.Selection;
						transaction1.Start();
						selection1.SetElementIds(elementIds);
						transaction1.Commit();
						uidoc.ShowElements(elementIds);
						wsdg.Select(Missing.Value);
						int pp = 1;//单价表中单个表格 起始行
						// An empty A5 means no block exists yet, so the first block reuses the
						// sheet's own header at row 1. Otherwise the four header rows are copied
						// two rows past the used range, for example row 32 when 30 rows are used.
						if (wsdg.Cells[5,1].value != null)
						{
							//复制表头
							wsdg.Range["A1:H4"].Copy();
							pp = wsdg.UsedRange.Rows.Count + 2;
							wsdg.Range["A" + pp].Select();
							wsdg.Paste(Missing.Value, Missing.Value);
						}

						dataGridView12.CurrentCell = dataGridView12.Rows[i].Cells[5];
						// The double-click handler fills label109, the text boxes and
						// dataGridView8 for this row, so it must run before those values are read.
						dataGridView12_CellDoubleClick(sender, new DataGridViewCellEventArgs(5, i));//生成单价表数据
						wsdg.Cells[pp, 1] = this.label109.Text;
						wsdg.Cells[pp + 1, 1] = this.textBox65.Text;
						wsdg.Cells[pp + 2, 2] = this.textBox63.Text;
						wsdg.Cells[pp + 2, 8] = this.textBox64.Text;
						// Data rows start below the four header rows of the block.
						int yy = pp+4;
						int ff = 0;
						for (int j = 0; j < dataGridView8.Rows.Count; j++)
						{
							wsdg.Range["A" + (j + yy) + ":H" + (j + yy)].Select();

							for(int k = 0; k <= 7; k++)
                            {
								wsdg.Cells[j + yy, k + 1] = dataGridView8[k, j].Value;
                            }
							// When the row style has no font, the exception is swallowed and the
							// row stays unbold.
							try
                            {
								if (dataGridView8.Rows[j].DefaultCellStyle.Font.Bold)
								{
                                    wsdg.Range["A" + (j + yy) + ":H" + (j + yy), Missing.Value].Font.Bold = true;
								}

                            }
							catch
                            {

                            }
							// ff ends as the last row index of dataGridView8, so it is 0 when the
							// grid has one row or none.
							ff = j;
							
						}
						wsdg.Range["A" + yy + ":H" + (ff+yy), Missing.Value].VerticalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;//添加垂直居中
						wsdg.Range["A" + yy + ":H" + (ff+yy), Missing.Value].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;//添加边框线
						// Spreads 500 points over the block: 20 rows give a height of 25. When ff
						// is 0, the divisor 24 is used instead.
						double ddd = 500.0 / (ff > 0 ? ff : 24);
						wsdg.Range["A" + (yy-4) + ":H" + (ff+yy), Missing.Value].RowHeight = ddd;
						wsdg.Range["A" + pp, Missing.Value].RowHeight = 24;
						// A page break below each block keeps every unit-price table on its own
						// page.
						wsdg.HPageBreaks.Add(wsdg.Range["H"+(ff+yy+1), Missing.Value]);//添加分页符
						int qqq = pp + 4;//数据风暴开始行
						int rrr = ff+yy;//数据分部结束行
						//复制分部分项数据
						wsdgz.Select(Missing.Value);
						// Summary rows start at row 7, so www − 6 numbers the first one as 1.
						int www= wsdgz.UsedRange.Rows.Count+1;
						wsdgz.Cells[www, 1].value = www-6;
						wsdgz.Cells[www, 2].formula = "=建筑工程单价表!A" + (qqq - 4);
						wsdgz.Cells[www, 3].formula = "=建筑工程单价表!H" + (qqq - 2);
						wsdgz.Cells[www, 4].formula = "=建筑工程单价表!B" + (qqq - 2);
						wsdgz.Cells[www, 5].formula = "=建筑工程单价表!G" + (rrr - 1);
						// Each VLOOKUP matches a header key from the summary sheet in column C of
						// this block only (rows qqq to rrr) and returns column G, the fifth column
						// of C:H.
						wsdgz.Cells[www, 6].formula = "=VLOOKUP($F$6,建筑工程单价表!C" + qqq + ":H" + rrr + ",5,FALSE)";
						wsdgz.Cells[www, 7].formula = "=VLOOKUP($G$6,建筑工程单价表!C" + qqq + ":H" + rrr + ",5,FALSE)";
						wsdgz.Cells[www, 8].formula = "=VLOOKUP($H$6,建筑工程单价表!C" + qqq + ":H" + rrr + ",5,FALSE)";
						wsdgz.Cells[www, 9].formula = "=VLOOKUP($I$5,建筑工程单价表!C" + qqq + ":H" + rrr + ",5,FALSE)";
						wsdgz.Cells[www, 10].formula = "=VLOOKUP($J$4,建筑工程单价表!C" + qqq + ":H" + rrr + ",5,FALSE)";
						wsdgz.Cells[www, 11].formula = "=VLOOKUP($K$4,建筑工程单价表!C" + qqq + ":H" + rrr + ",5,FALSE)";
						wsdgz.Cells[www, 12].formula = "=VLOOKUP($L$4,建筑工程单价表!C" + qqq + ":H" + rrr + ",5,FALSE)";
						wsdgz.Cells[www, 13].formula = "=VLOOKUP($M$4,建筑工程单价表!C" + qqq + ":H" + rrr + ",5,FALSE)";

					}

				}
			}
			// Borders run from row 7, the first summary data row.
			wsdgz.Range["A7:M" + wsdgz.UsedRange.Rows.Count].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
		}
		
		
		
    }
}
