/*
 * Chains auxiliary rate processes onto the element of the current grid row, totals each row's
 * materials and machines, and handles the grid's double-click and preview-image actions. tphde1
 * reads per-process text files under docpath and appends each process's rate, labor, material and
 * machine strings to the shared fields phdes, phrgs, phcls, phjxs and gxss, joined by "&". After
 * each step it writes them into element parameters through 有无参数, 添加参数 and 修改参数, which are set up
 * through static fields (elemid, csmc, csz) before each Execute. It then recurses while phsl is
 * positive and clears the shared fields when the chain ends. button123 reads those parameters back
 * per row, scales amounts by the row quantity into lscj text files, and opens the 材机统计 dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using File = System.IO.File;
using System.Collections.Generic;
using System.Text;

namespace 造价
{
	public partial class 水利工程概算 : System.Windows.Forms.Form
	{
		#region form

		/// <summary>
		/// Applies the process named phgxmc, whose text file holds comma fields: field 0 names the
		/// process text file, and field 1 is a rate file name whose first five characters also name
		/// a file that gets deleted. If the process file is missing, the else branch shows
		/// cascading combo boxes over the current cell so the user can pick a rate.
		/// </summary>
		private void tphde1(string phgxmc)
		{
			if (File.Exists(docpath + "\\" + phgxmc + ".txt"))
			{
				string text = File.ReadAllText(docpath + "\\" + phgxmc + ".txt");
				string[] array = text.Split(',');
				// Deletes any file named by the five-character prefix of the rate name before the
				// rate file itself is read.
				if (File.Exists(docpath + "\\" + array[1].Substring(0, 5) + ".txt"))
				{
					File.Delete(docpath + "\\" + array[1].Substring(0, 5) + ".txt");
				}
				// Each call prepends "&", and the Substring(1) below drops it only when it leads
				// the text. On a second call within one chain gxss already holds text, so the
				// separator stays between the processes.
				gxss = gxss + "&" + File.ReadAllText(docpath + "\\" + array[0] + ".txt");
				if (gxss != "")
				{
					gxss = gxss.StartsWith("&") ? gxss.Substring(1) : gxss;
				}
				else
				{
					return;
				}
				// Rate file layout as read here: a header line, four lines that are skipped ahead,
				// a line put in front of them, a "材料N" count line with N material lines, then a
				// "机械M" count line with M machine lines.
				StreamReader streamReader = new StreamReader(docpath + "\\" + array[1] + ".txt");
				// The header line gets the rate name's text after its first five characters
				// appended as an extra comma field.
				string value = streamReader.ReadLine() + "," + array[1].Substring(5);
				string value2 = "";
				for (int i = 1; i <= 4; i++)
				{
					value2 = value2 + ";" + streamReader.ReadLine();
				}
				// For lines L2..L6 this gives "L6;L2;L3;L4;L5": the four lines read in the loop
				// each get a ";" in front, and the sixth line is put before them.
				value2 = streamReader.ReadLine() + value2;
				string text2 = streamReader.ReadLine();
				string[] array2 = text2.Split(',');
				// The count comes from the first comma field with "材料" removed, so "材料2,..." reads
				// two lines. Each line is stored as "," + line + ";", which gives ",a;,b;" and,
				// after the trailing ";" is cut, ",a;,b".
				int num = int.Parse(array2[0].Replace("材料", "").Trim());
				string value3 = "";
				for (int j = 1; j <= num; j++)
				{
					value3 = value3 + "," + streamReader.ReadLine() + ";";
				}
				// Like the machine block, this checks for empty first, so "材料0" leaves it empty.
				if (value3 != "")
				{
					value3 = value3.Remove(value3.Length - 1);
				}
				string text3 = streamReader.ReadLine();
				string[] array3 = text3.Split(',');
				// Machine lines are built the same way as material lines, using the count after
				// "机械". A count that is not a number makes int.Parse throw.
				int num2 = int.Parse(array3[0].Replace("机械", "").Trim());
				string text4 = "";
				for (int k = 1; k <= num2; k++)
				{
					text4 = text4 + "," + streamReader.ReadLine() + ";";
				}
				streamReader.Close();
				if (text4 != "")
				{
					text4 = text4.Remove(text4.Length - 1);
				}
				// Each process adds "&" plus its value. The fields are cleared when a chain ends,
				// so the first "&" always sits at index 0 and Substring(1) removes only that one.
				phdes = phdes + "&" + value;
				phrgs = phrgs + "&" + value2;
				phcls = phcls + "&" + value3;
				phjxs = phjxs + "&" + text4;
				string value4 = phdes.Substring(1);
				string value5 = phrgs.Substring(1);
				string value6 = phcls.Substring(1);
				string value7 = phjxs.Substring(1);
				// Column 7 of the current row holds the element id. It is set on the static elemid
				// of every parameter helper before any of them is created.
				nameid = Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value);
				有无参数.elemid = nameid;
				添加参数.elemid = nameid;
				修改参数.elemid = nameid;
				有无参数 有无参数1 = new 有无参数();
				添加参数 添加参数1 = new 添加参数();
				修改参数 修改参数1 = new 修改参数();
				有无参数.csmc = "配合定额";
				有无参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
				int gs = 有无参数.gs;
				// A count of zero from 有无参数 for "配合定额" means the element lacks the parameters. All
				// six are then added in slots 1 to 6 with csgs = 6 before any value is written.
				if (gs == 0)
				{
					添加参数.csmc[1] = "配合定额";
					添加参数.csmc[2] = "配合人工";
					添加参数.csmc[3] = "配合材料";
					添加参数.csmc[4] = "配合机械";
					添加参数.csmc[5] = "配合工序";
					添加参数.csmc[6] = "配合单价";
					添加参数.csgs = 6;
					添加参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
				}
				// One 修改参数 instance is reused for all writes. csmc and csz are static, so each
				// pair must be set just before its own Execute, otherwise the previous value goes
				// to the wrong parameter.
				修改参数.csmc = "配合定额";
				修改参数.csz = value4;
				修改参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
				修改参数.csmc = "配合工序";
				修改参数.csz = gxss;
				修改参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
				修改参数.csmc = "配合人工";
				修改参数.csz = value5;
				修改参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
				修改参数.csmc = "配合材料";
				修改参数.csz = value6;
				修改参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
				修改参数.csmc = "配合机械";
				修改参数.csz = value7;
				修改参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
				// phsl counts the processes still to apply in this chain. While it is positive,
				// the method calls itself for the next entry of phgx, whose second comma field is
				// the process name.
				phsl--;
				if (phsl > 0)
				{
					// k is the form's field, reset to 0 when the cell was clicked, not the loop
					// variable above, so it steps to the next process in phgx.
					k++;
					string[] array4 = phgx[k].Split(',');
					phgxmc = array4[1];
					tphde1(array4[1]);
				}
				else
				{
					// Once the chain is done, the "配合" parameter is rewritten. Each "&" entry is
					// split on commas, and field 1 names a process file; field 0 is replaced by
					// the first five characters of that file's second field, so "old,P,a,b"
					// becomes "<prefix from P.txt>,P,a,b".
					读取参数.elemid = nameid;
					读取参数 读取参数1 = new 读取参数();
					读取参数.csmc = "配合";
					读取参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
					string csz = 读取参数.csz;
					string[] array5 = csz.Split('&');
					int num3 = array5.Length;
					string value8 = "";
					for (int l = 0; l < num3; l++)
					{
						string[] array6 = array5[l].Split(',');
						text = File.ReadAllText(docpath + "\\" + array6[1] + ".txt");
						array = text.Split(',');
						string value9 = array[1].Substring(0, 5);
						value8 = value8 + "&" + value9 + "," + array6[1] + "," + array6[2] + "," + array6[3];
					}
					// Removes the "&" put before the first entry in the loop. An empty "配合" value
					// would leave one entry with too few fields for the indexing above.
					value8 = value8.Substring(1);
					修改参数.elemid = nameid;
					修改参数.csmc = "配合";
					修改参数.csz = value8;
					修改参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
					// Clears the shared accumulators so the next chain starts from empty strings,
					// then writes the first five characters of comboBox51's selection into the
					// clicked cell.
					phgxmc = "";
					phdes = "";
					phrgs = "";
					phcls = "";
					phjxs = "";
					gxs = "";
					gxss = "";
					dataGridView12.CurrentCell.Value = comboBox51.Text.Substring(0, 5);
				}
			}
			else
			{
				MessageBox.Show("需要给“" + phgxmc + "”套定额！");
				// Lists the rate-library folders under dekmcpath, sorted by name ignoring case,
				// and swaps the visible combo box set from 53/52/51 to 50/49/48.
				DirectoryInfo directoryInfo = new DirectoryInfo(dekmcpath);
				DirectoryInfo[] directories = directoryInfo.GetDirectories().OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase).ToArray();
				comboBox50.Items.Clear();
				DirectoryInfo[] array7 = directories;
				foreach (DirectoryInfo directoryInfo2 in array7)
				{
					comboBox50.Items.Add(directoryInfo2.Name);
				}
				comboBox53.Visible = false;
				comboBox52.Visible = false;
				comboBox51.Visible = false;
				comboBox50.Visible = true;
				comboBox49.Visible = true;
				comboBox48.Visible = true;
				// Adds up the widths of the columns from the first displayed one up to the current
				// column, not counting the current one.
				int num4 = 0;
				for (int m = dataGridView12.FirstDisplayedCell.ColumnIndex; m < dataGridView12.CurrentCell.ColumnIndex; m++)
				{
					num4 += dataGridView12.Columns[m].Width;
				}
				int num5 = 0;
				// The loop runs to RowIndex + 2, so it takes in the current row and the one below
				// it. With the first displayed row 0 and the current row 3, rows 0 to 4 are
				// summed, which puts the boxes below the clicked cell.
				for (int n = dataGridView12.FirstDisplayedCell.RowIndex; n < dataGridView12.CurrentCell.RowIndex + 2; n++)
				{
					num5 += dataGridView12.Rows[n].Height;
				}
				// Starts the boxes at the middle of the current column: row header width plus the
				// preceding columns plus half the cell width, minus 6 pixels.
				int left = dataGridView12.RowHeadersWidth + num4 + dataGridView12.Columns[dataGridView12.CurrentCell.ColumnIndex].Width / 2 - 6;
				int top = dataGridView12.ColumnHeadersHeight + num5 - 5;
				comboBox50.Left = left;
				comboBox50.Top = top;
				comboBox49.Left = left + comboBox53.Width;
				comboBox49.Top = top;
				comboBox48.Left = left + comboBox53.Width + comboBox52.Width;
				comboBox48.Top = top;
				// Widens the tab control and the form so that the three boxes placed side by side
				// fit.
				tabControl1.Width = left + comboBox53.Width + comboBox52.Width + comboBox51.Width + 10;
				Width = left + comboBox53.Width + comboBox52.Width + comboBox51.Width + 30;
				// The keyword checks below do not exclude each other. If a process name matches
				// more than one, the last match sets the library index and the comboBox49 list.
				if (phgxmc.Contains("拌制"))
				{
					// Index 3 and index 1 are positions in the rate library folder list,
					// sorted by name.
					comboBox50.SelectedIndex = 3;
					string path = dekmcpath + "\\" + comboBox50.Text;
					DirectoryInfo directoryInfo3 = new DirectoryInfo(path);
					DirectoryInfo[] directories2 = directoryInfo3.GetDirectories();
					comboBox49.Items.Clear();
					DirectoryInfo[] array8 = directories2;
					foreach (DirectoryInfo directoryInfo4 in array8)
					{
						if (directoryInfo4.ToString().Contains("拌制"))
						{
							comboBox49.Items.Add(directoryInfo4.Name);
						}
					}
				}
				if (phgxmc.Contains("混凝土运输"))
				{
					comboBox50.SelectedIndex = 3;
					string path2 = dekmcpath + "\\" + comboBox50.Text;
					DirectoryInfo directoryInfo5 = new DirectoryInfo(path2);
					DirectoryInfo[] directories3 = directoryInfo5.GetDirectories();
					comboBox49.Items.Clear();
					DirectoryInfo[] array8 = directories3;
					foreach (DirectoryInfo directoryInfo6 in array8)
					{
						if (directoryInfo6.ToString().Contains("运混凝土"))
						{
							comboBox49.Items.Add(directoryInfo6.Name);
						}
					}
				}
				if (phgxmc.Contains("石渣"))
				{
					comboBox50.SelectedIndex = 1;
					string path3 = dekmcpath + "\\" + comboBox50.Text;
					DirectoryInfo directoryInfo7 = new DirectoryInfo(path3);
					DirectoryInfo[] directories4 = directoryInfo7.GetDirectories();
					comboBox49.Items.Clear();
					DirectoryInfo[] array8 = directories4;
					foreach (DirectoryInfo directoryInfo8 in array8)
					{
						if (directoryInfo8.ToString().Contains("运输"))
						{
							comboBox49.Items.Add(directoryInfo8.Name);
						}
					}
				}
				// Opens the second-level list so the user can go on and pick a chapter.
				comboBox49.DroppedDown = true;
			}
		}

		#endregion

		/// <summary>
		/// These six handlers open each level's list while the mouse moves over it and close it
		/// when the mouse leaves.
		/// </summary>
		private void comboBox53_MouseMove(object sender, MouseEventArgs e)
		{
			comboBox53.DroppedDown = true;
		}

		private void comboBox53_MouseLeave(object sender, EventArgs e)
		{
			comboBox53.DroppedDown = false;
		}

		private void comboBox52_MouseMove(object sender, MouseEventArgs e)
		{
			comboBox52.DroppedDown = true;
		}

		private void comboBox52_MouseLeave(object sender, EventArgs e)
		{
			comboBox52.DroppedDown = false;
		}

		private void comboBox51_MouseMove(object sender, MouseEventArgs e)
		{
			comboBox51.DroppedDown = true;
		}

		private void comboBox51_MouseLeave(object sender, EventArgs e)
		{
			comboBox51.DroppedDown = false;
		}

		/// <summary>
		/// Rows whose column 7 holds three characters or fewer are ignored. Column 5 opens the
		/// unit-price table through gcdjb, which needs the machine-rate library in comboBox13.
		/// </summary>
		private void dataGridView12_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value).Length <= 3)
			{
				return;
			}
			if (dataGridView12.CurrentCell.ColumnIndex == 5)
			{
				if (comboBox13.Text == "")
				{
					MessageBox.Show("“基础单价”选项卡中的机械台时费单价的定额库不能为空！");
					return;
				}
				gcdjb(dataGridView12);
				return;
			}
			string text = Convert.ToString(dataGridView12.CurrentRow.Cells[1].Value);
			string unit = Convert.ToString(dataGridView12.CurrentRow.Cells[2].Value);
			mbgcid = Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value);
			// Formwork rows need the unit "m2". The row turns red, its index is kept in dqhh and
			// mbhh, and only the formwork-area menu item is enabled, so the later right-click
			// computes for this row.
			if (text.Contains("模板") && mbgcid.Length > 3)
			{
				if (unit != "m2")
				{
					MessageBox.Show("把模板的单位修改成“m2”后再双击这一行！");
					return;
				}
				dataGridView12.CurrentRow.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
				dataGridView12.CurrentRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
				MessageBox.Show("模板这一行变红后把需要立模的混凝土构件选中，然后按右键菜单中的模板面积计算！");
				dqhh = dataGridView12.CurrentRow.Index;
				mbhh = dqhh;
				模板统计.mbgcid = mbgcid;
				模板面积计算ToolStripMenuItem.Enabled = true;
				钢筋数量计算ToolStripMenuItem.Enabled = false;
				细部结构计算ToolStripMenuItem.Enabled = false;
			}
			// && binds tighter than ||, but ids of three characters or fewer have already returned
			// at the top, so either keyword reaches this block. The unit must be "t", and the row
			// index goes to gjzahh.
			if (text.Contains("钢筋制安") || text.Contains("钢筋工程") && mbgcid.Length > 3)
			{
				if (unit != "t")
				{
					MessageBox.Show("把钢筋的单位修改成“t”后再双击这一行！");
					return;
				}
				dataGridView12.CurrentRow.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
				dataGridView12.CurrentRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
				MessageBox.Show("钢筋这一行变红后把钢筋混凝土构件选中，然后按右键菜单中的钢筋数量计算！");
				dqhh = dataGridView12.CurrentRow.Index;
				gjzahh = dqhh;
				钢筋数量计算ToolStripMenuItem.Enabled = true;
				细部结构计算ToolStripMenuItem.Enabled = false;
				模板面积计算ToolStripMenuItem.Enabled = false;
			}
			// Detail-structure rows need the three fee-rate global parameters. A missing one
			// returns an invalid id whose text is "-1", and button24 is then highlighted to point
			// the user to the rate settings.
			if (text.Contains("细部结构") && mbgcid.Length > 3)
			{
				ElementId elementId = GlobalParametersManager.FindByName(doc, "其他直接费率");
				ElementId elementId2 = GlobalParametersManager.FindByName(doc, "利润率");
				ElementId elementId3 = GlobalParametersManager.FindByName(doc, "税率");
				if (elementId.ToString() == "-1" || elementId2.ToString() == "-1" || elementId3.ToString() == "-1")
				{
					MessageBox.Show("此项要先设置费率，再双击这一行！");
					button24.BackColor = System.Drawing.Color.Red;
					button24.ForeColor = System.Drawing.Color.White;
					return;
				}
				if (unit != "m3")
				{
					MessageBox.Show("把细部结构的单位修改成“m3”后再双击这一行！");
					return;
				}
				dataGridView12.CurrentRow.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
				dataGridView12.CurrentRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
				MessageBox.Show("细部结构这一行变红后去选择细部结构的计算基础，如：混凝土构件！然后按右键菜单中的细部结构计算！");
				dqhh = dataGridView12.CurrentRow.Index;
				xbjghh = dqhh;
				细部结构计算ToolStripMenuItem.Enabled = true;
				钢筋数量计算ToolStripMenuItem.Enabled = false;
				模板面积计算ToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Toggles column 8 with family preview images. Showing it fills each row that has an
		/// element id from a cached jpg, or creates that jpg and an rfa copy of the family first.
		/// </summary>
		private void button115_Click(object sender, EventArgs e)
		{
			if (!dataGridView12.Columns[8].Visible)
			{
				dataGridView12.Columns[8].Visible = true;
				for (int i = 0; i < dataGridView12.Rows.Count; i++)
				{
					// Skips rows with an empty column 0 or no element id. int.Parse throws if
					// column 7 holds text longer than three characters that is not a number.
					if (Convert.ToString(dataGridView12[0, i].Value) == "" || Convert.ToString(dataGridView12[7, i].Value).Length <= 3)
					{
						continue;
					}
					string s = Convert.ToString(dataGridView12[7, i].Value);
					int id = int.Parse(s);
					ElementId elementId = new ElementId(id);
					Element element = doc.GetElement(elementId);
					if (element == null)
					{
						continue;
					}
					// Both cache folders are created only when the image folder is missing. An
					// existing image folder without the family folder is left as it is.
					if (!Directory.Exists(docpath + "\\族图片"))
					{
						Directory.CreateDirectory(docpath + "\\族图片");
						Directory.CreateDirectory(docpath + "\\族文件");
					}
					if (File.Exists(docpath + "\\族图片\\" + element.Name + ".jpg"))
					{
						// The image comes from a stream that is closed right after. The cell keeps
						// a copy of the Image that does not depend on that stream.
						StreamReader streamReader = new StreamReader(docpath + "\\族图片\\" + element.Name + ".jpg");
						Stream stream = streamReader.BaseStream;
						using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
						{
							dataGridView12[8, i].Value = new System.Drawing.Bitmap(image);
						}
						streamReader.Close();
						continue;
					}
					// This path needs the element to be a FamilyInstance. Any other element is
					// skipped.
					FamilyInstance familyInstance = element as FamilyInstance;
					if (familyInstance == null)
					{
						continue;
					}
					FamilySymbol symbol = familyInstance.Symbol;
					Family family = symbol.Family;
					// Saves a 100×100 preview of the type, opens its family for editing, and saves
					// it as an rfa under 族文件, overwriting with at most one backup. The new jpg is
					// then loaded into the cell.
					System.Drawing.Image previewImage = symbol.GetPreviewImage(new System.Drawing.Size(100, 100));
					previewImage.Save((docpath + "\\族图片\\" + element.Name + ".jpg").Replace('\\', '/'));
					Document document = doc.EditFamily(family);
					SaveAsOptions saveAsOptions = new SaveAsOptions();
					saveAsOptions.OverwriteExistingFile = true;
					saveAsOptions.MaximumBackups = 1;
					document.SaveAs(docpath + "\\族文件\\" + element.Name + ".rfa", saveAsOptions);
					StreamReader streamReader2 = new StreamReader(docpath + "\\族图片\\" + element.Name + ".jpg");
					Stream stream2 = streamReader2.BaseStream;
					using (System.Drawing.Image image2 = System.Drawing.Image.FromStream(stream2))
					{
						dataGridView12[8, i].Value = new System.Drawing.Bitmap(image2);
					}
					streamReader2.Close();
				}
				dataGridView12.AutoResizeRows();
				dataGridView12.AutoResizeColumn(6);
				dataGridView12.AutoResizeColumn(8);
			}
			else
			{
				dataGridView12.Columns[8].Visible = false;
				dataGridView12.AutoResizeRows();
				dataGridView12.AutoResizeColumn(6);
			}
		}

		/// <summary>
		/// Switches to the totals tab and needs a machine-rate library in comboBox13. It deletes
		/// three stale lscj files, rewrites 材料统计.txt and 机械统计.txt, shows 材机统计, and may then insert
		/// new material rows.
		/// </summary>
		private void button123_Click(object sender, EventArgs e)
		{
			tabControl1.SelectedIndex = 2;
			tabControl3.SelectedIndex = 2;
			if (comboBox13.Text == "")
			{
				MessageBox.Show("“基础单价”选项卡中的机械台时费单价的定额库不能为空！");
				return;
			}
			材机统计.jxdekmc = comboBox13.Text;
			if (!Directory.Exists(docpath + "\\lscj"))
			{
				Directory.CreateDirectory(docpath + "\\lscj");
			}
			if (File.Exists(docpath + "\\lscj\\材料编号.txt"))
			{
				File.Delete(docpath + "\\lscj\\材料编号.txt");
			}
			if (File.Exists(docpath + "\\lscj\\机械编号.txt"))
			{
				File.Delete(docpath + "\\lscj\\机械编号.txt");
			}
			if (File.Exists(docpath + "\\lscj\\jxybh.txt"))
			{
				File.Delete(docpath + "\\lscj\\jxybh.txt");
			}
			StreamWriter streamWriter = new StreamWriter(docpath + "\\lscj\\材料统计.txt", false, Encoding.UTF8);
			for (int num = 0; num < dataGridView12.Rows.Count; num++)
			{
				// Only rows with a value in column 4 and an element id with more than three
				// characters are counted. Rows whose element lacks "定额" are skipped.
				if (Convert.ToString(dataGridView12.Rows[num].Cells[4].Value) == "" || Convert.ToString(dataGridView12.Rows[num].Cells[7].Value).Length <= 3)
				{
					continue;
				}
				string text = Convert.ToString(dataGridView12.Rows[num].Cells[7].Value);
				有无参数.elemid = text;
				有无参数.csmc = "定额";
				有无参数 有无参数1 = new 有无参数();
				有无参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
				if (有无参数.gs <= 0)
				{
					continue;
				}
				读取参数.elemid = text;
				读取参数.csmc = "定额";
				读取参数 读取参数1 = new 读取参数();
				读取参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
				string csz = 读取参数.csz;
				if (csz == "")
				{
					continue;
				}
				// The leading digits of the rate's second comma field give the rate unit divisor:
				// "100m3" gives 100, and text with no leading digits keeps 1.
				string[] array = csz.Split(',');
				string text2 = array[1];
				int num2 = 1;
				string cs = string.Empty;
				if (text2 != "")
				{
					for (int i = 0; i < text2.Length && char.IsDigit(text2[i]); i++)
					{
						cs += text2[i];
					}
					if (cs.Length > 0)
					{
						num2 = int.Parse(cs);
					}
				}
				double num3;
				// Column 3 is the row quantity. A row whose quantity does not parse as a number is
				// skipped completely, together with its auxiliary materials.
				if (!double.TryParse(Convert.ToString(dataGridView12.Rows[num].Cells[3].Value), out num3))
				{
					continue;
				}
				读取参数.csmc = "材料";
				读取参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
				string csz2 = 读取参数.csz;
				if (csz2 != "")
				{
					string[] array2 = csz2.Split(';');
					for (int j = 0; j < array2.Length; j++)
					{
						string[] array3 = array2[j].Split(',');
						string text4 = array3[1];
						if (array3[3] != "")
						{
							// Per-unit amount times quantity over the divisor, rounded to two
							// places: 3.5 per "100m3" with a quantity of 250 gives 8.75. "Other"
							// and "sundry" material fees are not written.
							string text5 = Math.Round(double.Parse(array3[3]) / num2 * num3, 2).ToString();
							if (text4 != "其他材料费" && text4 != "零星材料费" && text4 != "其他材料" && text4 != "零星材料")
							{
								streamWriter.WriteLine(array3[0] + "," + text4 + ',' + array3[2] + "," + text5 + "," + text);
							}
						}
					}
				}
				// Auxiliary materials are grouped by "&" per process, then ";" per line. They
				// always divide by 100, and each line is tagged "ph" plus the element id so it can
				// be told apart from the row's own materials.
				有无参数.csmc = "配合材料";
				有无参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
				if (有无参数.gs > 0)
				{
					读取参数.csmc = "配合材料";
					读取参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
					string csz3 = 读取参数.csz;
					if (csz3 != "")
					{
						string[] array4 = csz3.Split('&');
						for (int l = 0; l < array4.Length; l++)
						{
							string[] array5 = array4[l].Split(';');
							for (int n = 0; n < array5.Length; n++)
							{
								string[] array6 = array5[n].Split(',');
								string text4 = array6[1];
								if (array6[3] != "")
								{
									string text5 = Math.Round(double.Parse(array6[3]) / 100.0 * num3, 2).ToString();
									if (text4 != "其他材料费" && text4 != "零星材料费" && text4 != "其他材料" && text4 != "零星材料")
									{
										streamWriter.WriteLine(array6[0] + "," + text4 + ',' + array6[2] + ',' + text5 + ",ph" + text);
									}
								}
							}
						}
					}
				}
			}
			streamWriter.Close();
			// Machines are totalled the same way into 机械统计.txt, leaving out "other machine" fees,
			// with a fixed divisor of 100 for auxiliary machines.
			StreamWriter streamWriter2 = new StreamWriter(docpath + "\\lscj\\机械统计.txt", false, Encoding.UTF8);
			for (int num4 = 0; num4 < dataGridView12.Rows.Count; num4++)
			{
				if (Convert.ToString(dataGridView12.Rows[num4].Cells[4].Value) == "" || Convert.ToString(dataGridView12.Rows[num4].Cells[7].Value).Length <= 3)
				{
					continue;
				}
				string text6 = Convert.ToString(dataGridView12.Rows[num4].Cells[7].Value);
				有无参数.elemid = text6;
				有无参数.csmc = "定额";
				有无参数 有无参数2 = new 有无参数();
				有无参数2.Execute(cmdDataForm, ref msgForm, elementsForm);
				if (有无参数.gs <= 0)
				{
					continue;
				}
				读取参数.elemid = text6;
				读取参数.csmc = "定额";
				读取参数 读取参数2 = new 读取参数();
				读取参数2.Execute(cmdDataForm, ref msgForm, elementsForm);
				string csz4 = 读取参数.csz;
				if (csz4 == "")
				{
					continue;
				}
				string[] array7 = csz4.Split(',');
				string value = array7[1];
				string cs2 = string.Empty;
				int num5 = 1;
				if (value != "")
				{
					for (int m = 0; m < value.Length && char.IsDigit(value[m]); m++)
					{
						cs2 += value[m];
					}
					if (cs2.Length > 0)
					{
						num5 = int.Parse(cs2);
					}
				}
				double num6;
				if (!double.TryParse(Convert.ToString(dataGridView12.Rows[num4].Cells[3].Value), out num6))
				{
					continue;
				}
				读取参数.csmc = "机械";
				读取参数2.Execute(cmdDataForm, ref msgForm, elementsForm);
				string csz5 = 读取参数.csz;
				if (csz5 != "")
				{
					string[] array8 = csz5.Split(';');
					for (int n = 0; n < array8.Length; n++)
					{
						string[] array9 = array8[n].Split(',');
						string text8 = array9[1];
						if (array9[3] != "")
						{
							string text9 = Math.Round(double.Parse(array9[3]) / num5 * num6, 2).ToString();
							if (text8 != "其他机械费" && text8 != "其他机械")
							{
								streamWriter2.WriteLine(array9[0] + "," + text8 + ',' + array9[2] + "," + text9 + "," + text6);
							}
						}
					}
				}
				有无参数.csmc = "配合机械";
				有无参数2.Execute(cmdDataForm, ref msgForm, elementsForm);
				if (有无参数.gs > 0)
				{
					读取参数.csmc = "配合机械";
					读取参数2.Execute(cmdDataForm, ref msgForm, elementsForm);
					string csz6 = 读取参数.csz;
					if (csz6 != "")
					{
						string[] array10 = csz6.Split('&');
						for (int num7 = 0; num7 < array10.Length; num7++)
						{
							string[] array11 = array10[num7].Split(';');
							for (int num8 = 0; num8 < array11.Length; num8++)
							{
								string[] array12 = array11[num8].Split(',');
								string text8 = array12[1];
								if (array12[3] != "")
								{
									string text9 = Math.Round(double.Parse(array12[3]) / 100.0 * num6, 2).ToString();
									if (text8 != "其他机械费" && text8 != "其他机械")
									{
										streamWriter2.WriteLine(array12[0] + "," + text8 + ',' + array12[2] + "," + text9 + ",ph" + text6);
									}
								}
							}
						}
					}
				}
			}
			streamWriter2.Close();
			MessageBox.Show("统计完毕！");
			// zhuanye is set after the dialog is created but before ShowDialog, so the dialog
			// reads the lscj folder.
			材机统计 材机统计1 = new 材机统计(cmdDataForm, msgForm, elementsForm);
			材机统计.zhuanye = "lscj";
			材机统计1.ShowDialog();
			// When xinjan is "新建" after the dialog closes, each line of 需新建的材料.txt is inserted as
			// a material row in dataGridView4.
			if (xinjan == "新建")
			{
				tabControl1.SelectedIndex = 2;
				tabControl3.SelectedIndex = 1;
				string text10 = "";
				if (File.Exists(docpath + "\\lscj\\需新建的材料.txt"))
				{
					StreamReader streamReader = new StreamReader(docpath + "\\lscj\\需新建的材料.txt");
					int num9 = 0;
					while ((text10 = streamReader.ReadLine()) != null)
					{
						int num10 = 0;
						string[] array13 = text10.Split(',');
						// Each line searches again for the first row whose column 0 contains
						// "HNT", because every insert pushes it down. If none is found, the row
						// goes in at index 0.
						for (int num11 = 0; num11 < dataGridView4.Rows.Count; num11++)
						{
							if (Convert.ToString(dataGridView4.Rows[num11].Cells[0].Value).Contains("HNT"))
							{
								num10 = num11;
								break;
							}
						}
						num9++;
						dataGridView4.Rows.Insert(num10);
						dataGridView4.Rows[num10].Cells[1].Value = array13[0];
						dataGridView4.Rows[num10].Cells[2].Value = array13[1];
						dataGridView4.Rows[num10].Cells[1].Selected = true;
						// num9 counts the rows inserted so far. With the "HNT" row at 20 on the
						// first line, the view scrolls to row 19; otherwise it scrolls to row 1.
						if (num10 > num9)
						{
							dataGridView4.FirstDisplayedScrollingRowIndex = num10 - num9;
						}
						else
						{
							dataGridView4.FirstDisplayedScrollingRowIndex = 1;
						}
					}
					streamReader.Close();
				}
			}
			xinjan = "";
			// jxybh.txt was deleted before the totals were built, so if it exists now it was
			// written during this run. button119 is then highlighted and enabled.
			if (File.Exists(docpath + "\\lscj\\jxybh.txt"))
			{
				button119.BackColor = System.Drawing.Color.Red;
				button119.ForeColor = System.Drawing.Color.White;
				button119.Enabled = true;
			}
		}
	}
}
