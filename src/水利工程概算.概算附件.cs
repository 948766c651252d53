/*
 * Event handlers for the estimate form. They move saved project data between text files under the
 * project folder (docpath), the Excel estimate workbook and the report-text boxes. button165 opens
 * the workbook through 打开Excel表 if needed, creating it from the template under path, then rewrites
 * whichever attachment sheets are ticked. Other handlers keep one 编规 text file and one 定额 text
 * file per province, save each report paragraph to its own file, and rebuild paragraphs from
 * summary files. Every path is built from the static docpath, so it must be set before any handler
 * runs.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;

namespace 造价
{
	public partial class 水利工程概算 : System.Windows.Forms.Form
	{

		/// <summary>
		/// Fills the ticked attachment sheets in a fixed order: labour, transport, material price,
		/// then concrete. A missing input file shows a message and returns, so later ticked sheets
		/// are skipped for that click.
		/// </summary>
		private void button165_Click(object sender, EventArgs e)
		{
			// A workbook is opened only when Excel is not running or has no workbook; otherwise
			// the already open 打开Excel表.wb is used as it is.
			Microsoft.Office.Interop.Excel.Application application = 打开Excel表.app;
			if (application == null)
			{
				// The workbook is named after the project folder's last path segment; for docpath
				// "D:\工程\渠道" the file is "D:\工程\渠道\渠道概算表.xlsx".
				int num = 水利工程概算.docpath.LastIndexOf("\\");
				string text = 水利工程概算.docpath.Substring(num + 1);
				if (!File.Exists(string.Concat(new string[]
				{
					水利工程概算.docpath,
					"\\",
					text,
					"概算表.xlsx"
				})))
				{
					// Runs only when that file does not exist yet, so an existing workbook is
					// never overwritten by the template.
					File.Copy(水利工程概算.path + "suport\\Excel模板\\概预算模板.xlsx", string.Concat(new string[]
					{
						水利工程概算.docpath,
						"\\",
						text,
						"概算表.xlsx"
					}));
				}
				打开Excel表.filename = string.Concat(new string[]
				{
					水利工程概算.docpath,
					"\\",
					text,
					"概算表.xlsx"
				});
				// filename and gzbmc are static fields read by 打开Excel表, so they must be set
				// before Execute is called.
				打开Excel表.gzbmc = "建筑概算表";
				new 打开Excel表().Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
			}
			else if (application.Workbooks.Count == 0)
			{
				int num2 = 水利工程概算.docpath.LastIndexOf("\\");
				string text2 = 水利工程概算.docpath.Substring(num2 + 1);
				if (!File.Exists(string.Concat(new string[]
				{
					水利工程概算.docpath,
					"\\",
					text2,
					"概算表.xlsx"
				})))
				{
					File.Copy(水利工程概算.path + "suport\\Excel模板\\概预算模板.xlsx", string.Concat(new string[]
					{
						水利工程概算.docpath,
						"\\",
						text2,
						"概算表.xlsx"
					}));
				}
				打开Excel表.filename = string.Concat(new string[]
				{
					水利工程概算.docpath,
					"\\",
					text2,
					"概算表.xlsx"
				});
				打开Excel表.gzbmc = "建筑概算表";
				new 打开Excel表().Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
			}
			Microsoft.Office.Interop.Excel.Workbook workbook = 打开Excel表.wb;
			Microsoft.Office.Interop.Excel.Worksheet worksheet = workbook.Worksheets["建筑概算表"];
			if (this.checkBox17.Checked)
			{
				worksheet = workbook.Worksheets["人工预算单价计算表"];
				worksheet.Select(Type.Missing);
				// The first two lines of the file go to B2 and D2. Each later line is split on
				// commas, field k goes to column k, and rows start at row 4.
				if (File.Exists(水利工程概算.docpath + "\\jcdj\\人工单价查询结果.txt"))
				{
					StreamReader streamReader = new StreamReader(水利工程概算.docpath + "\\jcdj\\人工单价查询结果.txt");
					string value = streamReader.ReadLine();
					string value2 = streamReader.ReadLine();
					worksheet.Range["B2"].Value = value;
					worksheet.Range["D2"].Value = value2;
					string text3 = "";
					int num3 = 4;
					while ((text3 = streamReader.ReadLine()) != null)
					{
						string[] array = text3.Split(new char[]
						{
							','
						});
						for (int i = 1; i <= array.Length; i++)
						{
							worksheet.Cells[num3, i].value = array[i - 1];
						}
						num3++;
					}
					streamReader.Close();
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("人工预算单价还没有查询或保存，请点击“基础单价”中的“人工预算单价”选项卡查询保存！");
					return;
				}
			}
			if (this.checkBox11.Checked)
			{
				worksheet = workbook.Worksheets["主要材料运输费用计算表"];
				worksheet.Select(Type.Missing);
				// Clears earlier output from row 4 down. The block header template in A2:J3 is
				// kept, because it is copied for every file after the first.
				worksheet.Range["4:" + worksheet.UsedRange.Rows.Count + 1].Delete(Type.Missing);
				// Each file in yunzaf is one material. Its first line is a header, with name, then
				// fields 2 and 3 going to B, F and J. Its other lines are detail rows written two
				// rows below the header.
				DirectoryInfo directoryInfo = new DirectoryInfo(水利工程概算.docpath + "\\jcdj\\yunzaf\\");
				FileInfo[] files = directoryInfo.GetFiles();
				int num4 = 2;
				int num5 = 0;
				foreach (FileInfo fileInfo in files)
				{
					StreamReader streamReader2 = new StreamReader(fileInfo.FullName);
					string text4 = streamReader2.ReadLine();
					string[] array2 = text4.Split(new char[]
					{
						','
					});
					worksheet.Range["B" + num4].Value = array2[0];
					worksheet.Range["F" + num4].Value = array2[2];
					worksheet.Range["J" + num4].Value = array2[3];
					string text5 = "";
					int num6 = num4 + 2;
					while ((text5 = streamReader2.ReadLine()) != null)
					{
						string[] array3 = text5.Split(new char[]
						{
							','
						});
						for (int j = 1; j <= array3.Length; j++)
						{
							worksheet.Cells[num6, j].value = array3[j - 1];
						}
						num6++;
					}
					streamReader2.Close();
					// The used range's row count is taken as the last written row. The next block
					// starts two rows further down, so a block ending at row 9 puts the next
					// header at 11 and its data at 13.
					int num7 = worksheet.UsedRange.Rows.Count;
					worksheet.Range["A" + (num4 + 2) + ":J" + num7].Borders.LineStyle = XlLineStyle.xlContinuous;
					worksheet.Range["A" + (num4 + 2) + ":J" + num7].RowHeight = 18;
					num4 = num7 + 2;
					num5++;
					// The header template is pasted only between blocks, so no empty header trails
					// the last file.
					if (num5 < files.Length)
					{
						worksheet.Range["A2:J3"].Copy(Type.Missing);
						worksheet.Range["A" + num4].Select();
						worksheet.Paste(Type.Missing, Type.Missing);
					}
				}
			}
			if (this.checkBox13.Checked)
			{
				worksheet = workbook.Worksheets["主要材料预算价格计算表"];
				worksheet.Select(Type.Missing);
				worksheet.Range["4:" + worksheet.UsedRange.Rows.Count + 1].Delete(Type.Missing);
				// Reads the same yunzaf files as the transport sheet, taking only their first
				// line, and writes one row per file from row 4.
				DirectoryInfo directoryInfo2 = new DirectoryInfo(水利工程概算.docpath + "\\jcdj\\yunzaf\\");
				FileInfo[] files2 = directoryInfo2.GetFiles();
				int num8 = 4;
				foreach (FileInfo fileInfo2 in files2)
				{
					StreamReader streamReader3 = new StreamReader(fileInfo2.FullName);
					string text6 = streamReader3.ReadLine();
					streamReader3.Close();
					string[] array4 = text6.Split(new char[]
					{
						','
					});
					worksheet.Range["A" + num8].Value = array4[1];
					worksheet.Range["B" + num8].Value = array4[0];
					worksheet.Range["C" + num8].Value = array4[2];
					worksheet.Range["E" + num8].Value = array4[3];
					// MATCH finds the material's header row in the transport sheet's column B.
					// INDEX then returns column J five rows lower. A header at row 2 therefore
					// reads J7.
					worksheet.Range["F" + num8].Formula = string.Concat(new string[]
					{
						"=INDEX(主要材料运输费用计算表!A:J,MATCH(B",
						num8.ToString(),
						",主要材料运输费用计算表!B$1:B$1000,0)+5,10)"
					});
					// Columns G to K look up columns 4, 5, 7, 6 and 3 of B:H in the price summary
					// sheet by the material name in column B.
					worksheet.Range["G" + num8].Formula = "=VLOOKUP(B" + num8 + ",主要材料预算价格汇总表!B:H,4,FALSE)";
					worksheet.Range["H" + num8].Formula = "=VLOOKUP(B" + num8 + ",主要材料预算价格汇总表!B:H,5,FALSE)";
					worksheet.Range["I" + num8].Formula = "=VLOOKUP(B" + num8 + ",主要材料预算价格汇总表!B:H,7,FALSE)";
					worksheet.Range["J" + num8].Formula = "=VLOOKUP(B" + num8 + ",主要材料预算价格汇总表!B:H,6,FALSE)";
					worksheet.Range["K" + num8].Formula = "=VLOOKUP(B" + num8 + ",主要材料预算价格汇总表!B:H,3,FALSE)";
					num8++;
				}
				int num9 = worksheet.UsedRange.Rows.Count;
				worksheet.Range["A4:K" + num9].Borders.LineStyle = XlLineStyle.xlContinuous;
				worksheet.Range["A4:K" + num9].RowHeight = 18;
			}
			if (this.checkBox14.Checked)
			{
				worksheet = workbook.Worksheets["混凝土材料单价计算表"];
				worksheet.Select(Type.Missing);
				worksheet.Range["4:" + worksheet.UsedRange.Rows.Count + 1].Delete(Type.Missing);
				// Only summary lines containing both "混凝土" and "级配" are treated as concrete mixes.
				// All other lines are skipped.
				if (File.Exists(水利工程概算.docpath + "\\jcdj\\zycl\\不重复主要材料.txt"))
				{
					StreamReader streamReader4 = new StreamReader(水利工程概算.docpath + "\\jcdj\\zycl\\不重复主要材料.txt");
					string text7 = "";
					string text8 = "";
					string text9 = "";
					int num10 = 4;
					while ((text7 = streamReader4.ReadLine()) != null)
					{
						if (text7.Contains("混凝土") && text7.Contains("级配"))
						{
							if (File.Exists(水利工程概算.docpath + "\\jcdj\\本工程纯混凝土材料预算量表.txt"))
							{
								// The quantity table is reread from the start for each mix. Every
								// line whose first field equals the mix name adds one sheet row,
								// so duplicates produce duplicate rows.
								StreamReader streamReader5 = new StreamReader(水利工程概算.docpath + "\\jcdj\\本工程纯混凝土材料预算量表.txt");
								string text10 = "";
								while ((text10 = streamReader5.ReadLine()) != null)
								{
									string[] array5 = text10.Split(new char[]
									{
										','
									});
									if (array5[0] == text7)
									{
										// Columns B to K take the name and fields 2, 3, 5, 6, 8,
										// 9, 11 and 12 of the matching quantity line.
										worksheet.Range["B" + num10].Value = text7;
										worksheet.Range["D" + num10].Value = array5[2];
										worksheet.Range["E" + num10].Value = array5[3];
										worksheet.Range["F" + num10].Value = array5[5];
										worksheet.Range["G" + num10].Value = array5[6];
										worksheet.Range["H" + num10].Value = array5[8];
										worksheet.Range["I" + num10].Value = array5[9];
										worksheet.Range["J" + num10].Value = array5[11];
										worksheet.Range["K" + num10].Value = array5[12];
										text8 = array5[4];
										text9 = array5[7];
										StreamReader streamReader6 = new StreamReader(水利工程概算.docpath + "\\jcdj\\材料价格表.txt");
										string text11 = "";
										while ((text11 = streamReader6.ReadLine()) != null)
										{
											string[] array6 = text11.Split(new char[]
											{
												','
											});
											// Fills A, C and L from fields 0, 2 and 8 of the price
											// line whose second field is the mix name. If several
											// lines match, the last one wins.
											if (array6[1] == text7)
											{
												worksheet.Range["A" + num10].Value = array6[0];
												worksheet.Range["C" + num10].Value = array6[2];
												worksheet.Range["L" + num10].Value = array6[8];
											}
										}
										streamReader6.Close();
										num10++;
									}
								}
								streamReader5.Close();
							}
							else
							{
								// This return happens after the sheet's old rows were already
								// deleted and some mix rows may have been written.
								System.Windows.Forms.MessageBox.Show("还没有进行混凝土材料组价，请点击“基础单价”中的“混凝土材料单价”选项卡计算！");
								return;
							}
						}
					}
					streamReader4.Close();
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("还没有进行主要材料汇总，请点击“概算附表”中的“主材价格”选项卡汇总主要材料！");
					return;
				}
				// Borders and row height are applied through the used-range row count, as in the
				// other sheets.
				int num11 = worksheet.UsedRange.Rows.Count;
				worksheet.Range["A4:L" + num11].Borders.LineStyle = XlLineStyle.xlContinuous;
				worksheet.Range["A4:L" + num11].RowHeight = 18;
			}
		}

		/// <summary>
		/// Saves the 编规 text for the typed province as &lt;province&gt;.txt under 概算报告\编规, creating
		/// the folder when needed.
		/// </summary>
		private void button167_Click(object sender, EventArgs e)
		{
			if (this.comboBox1.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("省份不能为空！");
				return;
			}
			if (!Directory.Exists(水利工程概算.docpath + "\\概算报告\\编规"))
			{
				Directory.CreateDirectory(水利工程概算.docpath + "\\概算报告\\编规");
			}
			File.WriteAllText(string.Concat(new string[]
			{
				水利工程概算.docpath,
				"\\概算报告\\编规\\",
				this.comboBox1.Text,
				".txt"
			}), this.textBox69.Text);
			// Adds the province to the list only when no existing item matches its text exactly,
			// so saving again does not duplicate it.
			int num = 0;
			for (int i = 0; i < this.comboBox1.Items.Count; i++)
			{
				if (this.comboBox1.Text == this.comboBox1.Items[i].ToString())
				{
					num = 1;
					break;
				}
			}
			if (num == 0)
			{
				this.comboBox1.Items.Add(this.comboBox1.Text);
			}
			// Clears both boxes after saving, ready for the next province.
			this.comboBox1.Text = "";
			this.textBox69.Text = "";
		}

		/// <summary>
		/// Loads the saved text for the chosen province, if its file exists. It also sets the 定额
		/// box to the same province.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (File.Exists(string.Concat(new string[]
			{
				水利工程概算.docpath,
				"\\概算报告\\编规\\",
				this.comboBox1.Text,
				".txt"
			})))
			{
				this.textBox69.Text = File.ReadAllText(string.Concat(new string[]
				{
					水利工程概算.docpath,
					"\\概算报告\\编规\\",
					this.comboBox1.Text,
					".txt"
				}));
				this.comboBox2.Text = this.comboBox1.Text;
			}
		}

		/// <summary>
		/// Deletes the province's 编规 file only after the user confirms with Yes. Nothing happens if
		/// the file does not exist.
		/// </summary>
		private void button168_Click(object sender, EventArgs e)
		{
			if (this.comboBox1.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("省份不能为空！");
				return;
			}
			if (File.Exists(string.Concat(new string[]
			{
				水利工程概算.docpath,
				"\\概算报告\\编规\\",
				this.comboBox1.Text,
				".txt"
			})))
			{
				DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("确实要删除" + this.comboBox1.Text + "编规吗？", "警告！", MessageBoxButtons.YesNo);
				if (dialogResult == DialogResult.Yes)
				{
					File.Delete(string.Concat(new string[]
					{
						水利工程概算.docpath,
						"\\概算报告\\编规\\",
						this.comboBox1.Text,
						".txt"
					}));
					this.comboBox1.Text = "";
					this.textBox69.Text = "";
				}
			}
		}

		/// <summary>
		/// Same saving as the 编规 handler, but writes under 概算报告\定额 from comboBox2 and textBox70.
		/// </summary>
		private void button170_Click(object sender, EventArgs e)
		{
			if (this.comboBox2.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("省份不能为空！");
				return;
			}
			if (!Directory.Exists(水利工程概算.docpath + "\\概算报告\\定额"))
			{
				Directory.CreateDirectory(水利工程概算.docpath + "\\概算报告\\定额");
			}
			File.WriteAllText(string.Concat(new string[]
			{
				水利工程概算.docpath,
				"\\概算报告\\定额\\",
				this.comboBox2.Text,
				".txt"
			}), this.textBox70.Text);
			int num = 0;
			for (int i = 0; i < this.comboBox2.Items.Count; i++)
			{
				if (this.comboBox2.Text == this.comboBox2.Items[i].ToString())
				{
					num = 1;
					break;
				}
			}
			if (num == 0)
			{
				this.comboBox2.Items.Add(this.comboBox2.Text);
			}
			this.comboBox2.Text = "";
			this.textBox70.Text = "";
		}

		/// <summary>
		/// Deletes the chosen province's 定额 file after a Yes confirmation.
		/// </summary>
		private void button169_Click(object sender, EventArgs e)
		{
			if (this.comboBox2.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("省份不能为空！");
				return;
			}
			if (File.Exists(string.Concat(new string[]
			{
				水利工程概算.docpath,
				"\\概算报告\\定额\\",
				this.comboBox2.Text,
				".txt"
			})))
			{
				DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("确实要删除" + this.comboBox2.Text + "定额吗？", "警告！", MessageBoxButtons.YesNo);
				if (dialogResult == DialogResult.Yes)
				{
					File.Delete(string.Concat(new string[]
					{
						水利工程概算.docpath,
						"\\概算报告\\定额\\",
						this.comboBox2.Text,
						".txt"
					}));
					this.comboBox2.Text = "";
					this.textBox70.Text = "";
				}
			}
		}

		/// <summary>
		/// Loads the saved 定额 text for the chosen province when its file exists.
		/// </summary>
		private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (File.Exists(string.Concat(new string[]
			{
				水利工程概算.docpath,
				"\\概算报告\\定额\\",
				this.comboBox2.Text,
				".txt"
			})))
			{
				this.textBox70.Text = File.ReadAllText(string.Concat(new string[]
				{
					水利工程概算.docpath,
					"\\概算报告\\定额\\",
					this.comboBox2.Text,
					".txt"
				}));
			}
		}

		/// <summary>
		/// Writes each report paragraph box to its own text file under 概算报告, overwriting any
		/// earlier content.
		/// </summary>
		private void button171_Click(object sender, EventArgs e)
		{
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\编制单位.txt", this.textBox80.Text);
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\编制日期.txt", this.textBox81.Text);
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\工程概况.txt", this.textBox67.Text);
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\主要工程量.txt", this.textBox77.Text);
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\主要材料量.txt", this.textBox78.Text);
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\工程部分投资.txt", this.textBox68.Text);
			// These save the positions in the provinces sorted by name, as the page's loader fills
			// the lists next time, so -1 when no saved province is chosen.
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\编规.txt", this.报告省份("编规").IndexOf(this.comboBox1.Text).ToString());
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\定额.txt", this.报告省份("定额").IndexOf(this.comboBox2.Text).ToString());
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\价格水平.txt", this.textBox71.Text);
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\工程量.txt", this.textBox72.Text);
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\人工预算单价.txt", this.textBox73.Text);
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\主要材料预算价格.txt", this.textBox74.Text);
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\其他材料预算价格.txt", this.textBox76.Text);
			File.WriteAllText(水利工程概算.docpath + "\\概算报告\\风水电价格.txt", this.textBox79.Text);
			System.Windows.Forms.MessageBox.Show("保存成功！");
		}

		private void button172_Click(object sender, EventArgs e)
		{
			// These static fields are read by 费率表, so they are set before the dialog is
			// constructed.
			费率表.gcxzs = this.comboBox38.Text;
			费率表.yywz = 1;
			费率表 f = new 费率表(this.cmdDataForm, this.msgForm, this.elementsForm);
			f.ShowDialog();
		}

		private void groupBox25_Enter(object sender, EventArgs e)
		{
		}

		private void button173_Click(object sender, EventArgs e)
		{
			// Line one of the summary file holds item names and line two their quantities. Fields
			// from index 2 onward are paired up.
			string text = "";
			if (File.Exists(水利工程概算.docpath + "\\gsfb\\主要工程量汇总表.txt"))
			{
				StreamReader streamReader = new StreamReader(水利工程概算.docpath + "\\gsfb\\主要工程量汇总表.txt");
				string text2 = streamReader.ReadLine();
				string text3 = streamReader.ReadLine();
				streamReader.Close();
				string[] array = text2.Split(new char[]
				{
					','
				});
				string[] array2 = text3.Split(new char[]
				{
					','
				});
				// Names "a,b,土方,混凝土" with quantities "x,y,100,50" give "土方100，混凝土50，". The last
				// comma is then replaced to end "土方100，混凝土50。".
				for (int i = 2; i < array.Length; i++)
				{
					text = string.Concat(new string[]
					{
						text,
						array[i],
						array2[i],
						"，"
					});
				}
				// Needs at least three fields on the first line. Otherwise the text is empty and
				// Remove is given a negative index.
				text = text.Remove(text.Length - 1) + "。";
				this.textBox77.Text = text;
			}
			// This message is shown even when the summary file is missing and the box was left
			// unchanged.
			System.Windows.Forms.MessageBox.Show(this.label169.Text + "已重新添加！");
		}

		/// <summary>
		/// Same pairing as the quantity handler, but built from the material summary into
		/// textBox78.
		/// </summary>
		private void button174_Click(object sender, EventArgs e)
		{
			string text = "";
			if (File.Exists(水利工程概算.docpath + "\\gsfb\\主要材料量汇总表.txt"))
			{
				StreamReader streamReader = new StreamReader(水利工程概算.docpath + "\\gsfb\\主要材料量汇总表.txt");
				string text2 = streamReader.ReadLine();
				string text3 = streamReader.ReadLine();
				streamReader.Close();
				string[] array = text2.Split(new char[]
				{
					','
				});
				string[] array2 = text3.Split(new char[]
				{
					','
				});
				for (int i = 2; i < array.Length; i++)
				{
					text = string.Concat(new string[]
					{
						text,
						array[i],
						array2[i],
						"，"
					});
				}
				text = text.Remove(text.Length - 1) + "。";
				this.textBox78.Text = text;
			}
			System.Windows.Forms.MessageBox.Show(this.label170.Text + "已重新添加！");
		}

		private void button175_Click(object sender, EventArgs e)
		{
			// Uses the same labour result file that button165 writes to the labour sheet.
			if (File.Exists(水利工程概算.docpath + "\\jcdj\\人工单价查询结果.txt"))
			{
				StreamReader streamReader = new StreamReader(水利工程概算.docpath + "\\jcdj\\人工单价查询结果.txt");
				string text = "";
				string text2 = streamReader.ReadLine();
				string text3 = streamReader.ReadLine();
				string text4 = "";
				int num = 0;
				string text5 = "";
				// Each data line adds its name (field 0) and price (field 3) followed by "元/工时，".
				// The price of the third data line is kept for the closing sentence.
				while ((text = streamReader.ReadLine()) != null)
				{
					string[] array = text.Split(new char[]
					{
						','
					});
					if (num == 2)
					{
						text5 = array[3];
					}
					text4 = text4 + array[0] + array[3] + "元/工时，";
					num++;
				}
				streamReader.Close();
				// The two heading lines come first, then the per-grade prices, then the closing
				// sentence with the saved third-line price.
				text4 = string.Concat(new string[]
				{
					text2,
					"，",
					text3,
					"，",
					text4,
					"机械工采用中级工",
					text5,
					"元/工时。"
				});
				this.textBox73.Text = text4;
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("先到“基础单价”选项卡中选择“人工预算单价”选项卡！");
			}
			// Shown in both cases, so after the missing-file warning the user also sees this
			// message.
			System.Windows.Forms.MessageBox.Show(this.label163.Text + "已重新添加！");
		}
	}
}
