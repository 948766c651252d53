/*
 * Manages the project-breakdown tables of a water-project cost estimate that is stored in the open
 * Revit document. The reclassify handler checks the four section buttons in order, and a red back
 * color marks a section as active. The building and temporary-works sections rebuild dataGridView1
 * from a fixed hierarchy, serialize it into a text global parameter, and save the document. The
 * mechanical and metal-structure sections pass the chosen project type to jd or jj. Small text
 * files under docpath and depath hold flags and saved choices. The dataGridView9 click handler
 * adjusts menus, selects the row's Revit element, folds child rows, places the cascading combo
 * boxes and looks up equipment prices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Form = System.Windows.Forms.Form;
using View = Autodesk.Revit.DB.View;
using Selection = Autodesk.Revit.UI.Selection.Selection;

namespace 造价
{
	public partial class 水利工程概算 : Form
	{
		//重新分类
		private void button13_Click_1(object sender, EventArgs e)
		{
			//建筑工程，重新划分
			if (this.button92.BackColor == Color.Red)
			{
				// The sections are tested one after another rather than with else-if, so every red
				// section is processed in turn. Answering No or Cancel in any of them returns from
				// the whole handler, and any section tested later is skipped.
				DialogResult dialogResult = MessageBox.Show("确实要重新划分吗？", "警告", MessageBoxButtons.YesNoCancel);
				if (dialogResult == DialogResult.Yes)
				{
					// Clearing and then adding 1000 blank rows guarantees that rows 0 to 10 exist
					// for the fixed assignments below. The pruning loop removes the surplus rows
					// afterwards.
					this.dataGridView1.Rows.Clear();
					this.dataGridView1.Rows.Add(1000);
					this.dataGridView1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
					// Column 0 holds the outline number, column 1 the item name and column 2 the
					// item code; the serializer below reads all three.
					this.dataGridView1.Rows[0].Cells[0].Value = "壹";
					this.dataGridView1.Rows[0].Cells[1].Value = "建筑工程";
					this.dataGridView1.Rows[0].Cells[2].Value = "jz";
					this.dataGridView1.Rows[1].Cells[0].Value = "1";
					this.dataGridView1.Rows[1].Cells[1].Value = "主体建筑工程";
					this.dataGridView1.Rows[1].Cells[2].Value = "Z";
					this.dataGridView1.Rows[2].Cells[0].Value = "1.1";
					this.dataGridView1.Rows[2].Cells[1].Value = "XX水闸工程";
					this.dataGridView1.Rows[2].Cells[2].Value = "D";
					this.dataGridView1.Rows[3].Cells[0].Value = "2";
					this.dataGridView1.Rows[3].Cells[1].Value = "交通工程";
					this.dataGridView1.Rows[3].Cells[2].Value = "J";
					this.dataGridView1.Rows[4].Cells[0].Value = "3";
					this.dataGridView1.Rows[4].Cells[1].Value = "房屋建筑工程";
					this.dataGridView1.Rows[4].Cells[2].Value = "F";
					this.dataGridView1.Rows[5].Cells[0].Value = "3.1";
					this.dataGridView1.Rows[5].Cells[1].Value = "永久房屋建筑";
					this.dataGridView1.Rows[5].Cells[2].Value = "YJ";
					this.dataGridView1.Rows[6].Cells[0].Value = "3.1.1";
					this.dataGridView1.Rows[6].Cells[1].Value = "生产办公房屋建筑";
					this.dataGridView1.Rows[6].Cells[2].Value = "L";
					this.dataGridView1.Rows[7].Cells[0].Value = "3.1.2";
					this.dataGridView1.Rows[7].Cells[1].Value = "值班宿舍及文化福利房屋建筑";
					this.dataGridView1.Rows[7].Cells[2].Value = "L";
					this.dataGridView1.Rows[8].Cells[0].Value = "3.2";
					this.dataGridView1.Rows[8].Cells[1].Value = "室外工程";
					this.dataGridView1.Rows[8].Cells[2].Value = "SW";
					this.dataGridView1.Rows[9].Cells[0].Value = "4";
					this.dataGridView1.Rows[9].Cells[1].Value = "供电设施工程";
					this.dataGridView1.Rows[9].Cells[2].Value = "G";
					this.dataGridView1.Rows[10].Cells[0].Value = "5";
					this.dataGridView1.Rows[10].Cells[1].Value = "其他建筑工程";
					this.dataGridView1.Rows[10].Cells[2].Value = "Q";
					// Walks backwards so that RemoveAt does not shift rows not yet visited. It
					// starts at Count - 2, so the last row is never tested, and it stops before
					// row 0. With 1011 rows, rows 11 to 1009 that have an empty column 0 are
					// removed.
					int i = this.dataGridView1.Rows.Count - 2;
					while (i > 0)
					{
						if (Convert.ToString(this.dataGridView1.Rows[i].Cells[0].Value) == "")
						{
							this.dataGridView1.Rows.RemoveAt(i);
						}
						i--;
					}
					i = 0;
					while (i < this.dataGridView1.Rows.Count)
					{
						// Every row that remains after pruning gets the same bold 9-point font.
						this.dataGridView1.Rows[i].DefaultCellStyle.Font = new Font("宋体", 9f, FontStyle.Bold);
						i++;
					}
					// One Transaction object is used for two separate Start/Commit pairs: one
					// creates the parameter, the other writes its value.
					Transaction transaction = new Transaction(this.doc, "创建全局参数");
					ElementId elementId = GlobalParametersManager.FindByName(this.doc, "建筑");
					// A missing global parameter comes back as the invalid id, whose text is "-1".
					// Only in that case is the Text parameter created.
					bool flag2 = elementId.ToString() == "-1";
					if (flag2)
					{
						transaction.Start();
						GlobalParameter.Create(this.doc, "建筑", ParameterType.Text);
						transaction.Commit();
					}
					// Looks the id up again, because the first result is the invalid id whenever
					// the parameter was just created.
					elementId = GlobalParametersManager.FindByName(this.doc, "建筑");
					GlobalParameter globalParameter = this.doc.GetElement(elementId) as GlobalParameter;
					string str = "";
					// Builds one string from the rows that have a number. Each row adds
					// ";row,number,name,code", so row 1 adds ";1,1,主体建筑工程,Z". The row index is the
					// position after pruning.
					for (i = 0; i < this.dataGridView1.Rows.Count; i++)
					{
						string a = Convert.ToString(this.dataGridView1.Rows[i].Cells[0].Value);
						bool flag3 = a != "";
						if (flag3)
						{
							string str2 = Convert.ToString(this.dataGridView1.Rows[i].Cells[1].Value);
							string str4 = Convert.ToString(this.dataGridView1.Rows[i].Cells[2].Value);

							// Rows whose code is made only of digits are left out. An empty code
							// does not match ^\d+$, so rows with an empty code are still included.
							bool flag4 = !new Regex("^\\d+$").IsMatch(str4);
							if (flag4)
							{
								string str3 = str;
								string[] array = new string[9];
								array[0] = str3;
								array[1] = ";";
								array[2] = i.ToString();
								array[3] = ",";
								array[4] = a;
								array[5] = ",";
								array[6] = str2;
								array[7] = ",";
								array[8] = str4;
								str = string.Concat(array);
							}
						}
					}
					// The fixed rows always give at least one entry, so the string is not empty.
					// Remove(0, 1) drops the leading ";" so the stored text starts directly with
					// "0,壹,…".
					str = str.Trim().Remove(0, 1);
					// Takes the parameter's current StringParameterValue, replaces its text, and
					// writes it back in a second transaction. doc.Save then persists the change.
					StringParameterValue stringParameterValue = globalParameter.GetValue() as StringParameterValue;
					stringParameterValue.Value = str;
					transaction.Start();
					globalParameter.SetValue(stringParameterValue);
					transaction.Commit();
					this.doc.Save();
				}
				else
				{
					// No and Cancel both end the handler, so nothing in the grid or the document
					// is changed.
					bool flag6 = dialogResult == DialogResult.No;
					if (flag6)
					{
						return;
					}
					else
					{
						bool flag7 = dialogResult == DialogResult.Cancel;
						if (flag7)
						{
							return;
						}
					}
				}
			}
			//机电设备；重新分类
			if (this.button93.BackColor == Color.Red)
			{
				// The project-type combo must have a value first. Its text and the grid are handed
				// to jd, and if the text is empty the user is told to choose one.
				this.comboBox38.Enabled = true;
				bool flag8 = this.comboBox38.Text == "";
				if (flag8)
				{
					MessageBox.Show("先选择工程性质，再点击“重新划分”按钮！");
					return;
				}
				DialogResult dialogResult = MessageBox.Show("确实要重新划分吗？", "警告", MessageBoxButtons.YesNoCancel);
				if (dialogResult == DialogResult.Yes)
				{
					this.jd(this.comboBox38.Text, this.dataGridView1);
				}
				else
				{
					bool flag9 = dialogResult == DialogResult.No;
					if (flag9)
					{
						return;
					}
					else
					{
						bool flag10 = dialogResult == DialogResult.Cancel;
						if (flag10)
						{
							return;
						}
					}
				}
			}
			//金属结构；重新分类
			if (this.button94.BackColor == Color.Red)
			{
				// Same guard as the mechanical section; the chosen text and the grid go to jj
				// instead.
				this.comboBox38.Enabled = true;
				bool flag11 = this.comboBox38.Text == "";
				if (flag11)
				{
					MessageBox.Show("先选择工程性质，再点击“重新划分”按钮！");
					return;
				}
				DialogResult dialogResult = MessageBox.Show("确实要重新划分吗？", "警告", MessageBoxButtons.YesNoCancel);
				if (dialogResult == DialogResult.Yes)
				{
					this.jj(this.comboBox38.Text, this.dataGridView1);
				}
				else
				{
					bool flag12 = dialogResult == DialogResult.No;
					if (flag12)
					{
						return;
					}
					else
					{
						bool flag13 = dialogResult == DialogResult.Cancel;
						if (flag13)
						{
							return;
						}
					}
				}
			}
			//施工临时工程,重新分类
			if (this.button95.BackColor == Color.Red)
			{
				// Follows the same flow as the building section, but it stores into the "临时"
				// global parameter and leaves column 2 unset. Because an empty code fails the
				// digits test, every numbered row is serialized with an empty code, for example
				// ";1,1,导流工程,".
				DialogResult dialogResult = MessageBox.Show("确实要重新划分吗？", "警告", MessageBoxButtons.YesNoCancel);
				if (dialogResult == DialogResult.Yes)
				{
					this.dataGridView1.Rows.Clear();
					this.dataGridView1.Rows.Add(1000);
					this.dataGridView1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
					// The top row carries "肆" and the section name only; no code is written for
					// any row in this section.
					this.dataGridView1.Rows[0].Cells[0].Value = "肆";
					this.dataGridView1.Rows[0].Cells[1].Value = "施工临时工程";
					this.dataGridView1.Rows[1].Cells[0].Value = "1";
					this.dataGridView1.Rows[1].Cells[1].Value = "导流工程";
					this.dataGridView1.Rows[2].Cells[0].Value = "1.1";
					this.dataGridView1.Rows[2].Cells[1].Value = "导流明渠工程";
					this.dataGridView1.Rows[3].Cells[0].Value = "1.2";
					this.dataGridView1.Rows[3].Cells[1].Value = "导流洞工程";
					this.dataGridView1.Rows[4].Cells[0].Value = "1.3";
					this.dataGridView1.Rows[4].Cells[1].Value = "土石围堰工程";
					this.dataGridView1.Rows[5].Cells[0].Value = "1.4";
					this.dataGridView1.Rows[5].Cells[1].Value = "混凝土围堰工程";
					this.dataGridView1.Rows[6].Cells[0].Value = "1.5";
					this.dataGridView1.Rows[6].Cells[1].Value = "蓄水期下游断流补偿设施工程";
					this.dataGridView1.Rows[7].Cells[0].Value = "1.6";
					this.dataGridView1.Rows[7].Cells[1].Value = "金属结构制作及安装工程";
					this.dataGridView1.Rows[8].Cells[0].Value = "2";
					this.dataGridView1.Rows[8].Cells[1].Value = "施工交通工程";
					this.dataGridView1.Rows[9].Cells[0].Value = "2.1";
					this.dataGridView1.Rows[9].Cells[1].Value = "公路工程";
					this.dataGridView1.Rows[10].Cells[0].Value = "2.2";
					this.dataGridView1.Rows[10].Cells[1].Value = "铁路工程";
					this.dataGridView1.Rows[11].Cells[0].Value = "2.3";
					this.dataGridView1.Rows[11].Cells[1].Value = "桥梁工程";
					this.dataGridView1.Rows[12].Cells[0].Value = "2.4";
					this.dataGridView1.Rows[12].Cells[1].Value = "施工支洞工程";
					this.dataGridView1.Rows[13].Cells[0].Value = "2.5";
					this.dataGridView1.Rows[13].Cells[1].Value = "码头工程";
					this.dataGridView1.Rows[14].Cells[0].Value = "2.6";
					this.dataGridView1.Rows[14].Cells[1].Value = "转运站工程";
					this.dataGridView1.Rows[15].Cells[0].Value = "3";
					this.dataGridView1.Rows[15].Cells[1].Value = "施工供电工程";
					this.dataGridView1.Rows[16].Cells[0].Value = "3.1";
					this.dataGridView1.Rows[16].Cells[1].Value = "220KV供电线路";
					this.dataGridView1.Rows[17].Cells[0].Value = "3.2";
					this.dataGridView1.Rows[17].Cells[1].Value = "110KV供电线路";
					this.dataGridView1.Rows[18].Cells[0].Value = "3.3";
					this.dataGridView1.Rows[18].Cells[1].Value = "35KV供电线路";
					this.dataGridView1.Rows[19].Cells[0].Value = "3.4";
					this.dataGridView1.Rows[19].Cells[1].Value = "10KV供电线路";
					this.dataGridView1.Rows[20].Cells[0].Value = "3.5";
					this.dataGridView1.Rows[20].Cells[1].Value = "变配电设施设备(场内除外)";
					this.dataGridView1.Rows[21].Cells[0].Value = "4";
					this.dataGridView1.Rows[21].Cells[1].Value = "施工房屋建筑工程";
					this.dataGridView1.Rows[22].Cells[0].Value = "4.1";
					this.dataGridView1.Rows[22].Cells[1].Value = "施工仓库";
					this.dataGridView1.Rows[23].Cells[0].Value = "4.2";
					this.dataGridView1.Rows[23].Cells[1].Value = "办公、生活及文化福利建筑";
					this.dataGridView1.Rows[24].Cells[0].Value = "5";
					this.dataGridView1.Rows[24].Cells[1].Value = "其他施工临时工程";
					// Same backward pruning as above: rows from index 25 up to Count - 2 with an
					// empty number are removed.
					int i = this.dataGridView1.Rows.Count - 2;
					while (i > 0)
					{
						if (Convert.ToString(this.dataGridView1.Rows[i].Cells[0].Value) == "")
						{
							this.dataGridView1.Rows.RemoveAt(i);
						}
						i--;
					}
					i = 0;
					while (i < this.dataGridView1.Rows.Count)
					{
						this.dataGridView1.Rows[i].DefaultCellStyle.Font = new Font("宋体", 9f, FontStyle.Bold);
						i++;
					}
					Transaction transaction = new Transaction(this.doc, "创建全局参数");
					// Looks for the "临时" parameter the same way, creating it as Text if the id
					// text is "-1", and then looks it up again.
					ElementId elementId = GlobalParametersManager.FindByName(this.doc, "临时");
					bool flag14 = elementId.ToString() == "-1";
					if (flag14)
					{
						transaction.Start();
						GlobalParameter.Create(this.doc, "临时", ParameterType.Text);
						transaction.Commit();
					}
					elementId = GlobalParametersManager.FindByName(this.doc, "临时");
					GlobalParameter globalParameter = this.doc.GetElement(elementId) as GlobalParameter;
					string str = "";
					for (i = 0; i < this.dataGridView1.Rows.Count; i++)
					{
						string a = Convert.ToString(this.dataGridView1.Rows[i].Cells[0].Value);
						bool flag15 = a != "";
						if (flag15)
						{
							string str2 = Convert.ToString(this.dataGridView1.Rows[i].Cells[1].Value);
							string str4 = Convert.ToString(this.dataGridView1.Rows[i].Cells[2].Value);
							bool flag16 = !new Regex("^\\d+$").IsMatch(str4);
							if (flag16)
							{
								string str3 = str;
								string[] array = new string[9];
								array[0] = str3;
								array[1] = ";";
								array[2] = i.ToString();
								array[3] = ",";
								array[4] = a;
								array[5] = ",";
								array[6] = str2;
								array[7] = ",";
								array[8] = str4;
								str = string.Concat(array);
							}
						}
					}
					// The fixed rows keep this string non-empty, and dropping the first character
					// removes the leading ";".
					str = str.Trim().Remove(0, 1);
					StringParameterValue stringParameterValue = globalParameter.GetValue() as StringParameterValue;
					stringParameterValue.Value = str;
					transaction.Start();
					globalParameter.SetValue(stringParameterValue);
					transaction.Commit();
					this.doc.Save();
				}
				else
				{
					bool flag18 = dialogResult == DialogResult.No;
					if (flag18)
					{
						return;
					}
					else
					{
						bool flag19 = dialogResult == DialogResult.Cancel;
						if (flag19)
						{
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Overwrites 安装定额库.txt with the selected index so the choice can be read back later. The
		/// combo is then disabled until button29 enables it again.
		/// </summary>
		private void comboBox40_SelectedIndexChanged(object sender, EventArgs e)
		{
			//保存选择的序号
			File.WriteAllText(docpath + "\\安装定额库.txt", this.comboBox40.SelectedIndex.ToString());
			//首先使“定额库”下拉框失效
			this.comboBox40.Enabled = false;
			//取得定额库的绝对路径
			this.dekmcpath = this.depath + this.comboBox40.Text;
			// dekmcpath is depath joined to the selected text with no separator, so depath has to
			// end with one. Each subdirectory name fills comboBox43, and a missing folder makes
			// GetDirectories throw.
			DirectoryInfo directoryInfo = new DirectoryInfo(this.dekmcpath);
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			//清空乙级名称下拉框的所有内容
			this.comboBox43.Items.Clear();
			DirectoryInfo[] array = directories;
			for (int i = 0; i < array.Length; i++)
			{
				DirectoryInfo directoryInfo2 = array[i];
				//在乙级名称下拉框添加内容
				this.comboBox43.Items.Add(directoryInfo2.Name);
			}
		}

		/// <summary>
		/// Enables comboBox10 again so a new choice can be made.
		/// </summary>
		private void button23_Click(object sender, EventArgs e)
		{
			this.comboBox10.Enabled = true;
		}

		/// <summary>
		/// Enables comboBox40 again after its selection handler disabled it.
		/// </summary>
		private void button29_Click(object sender, EventArgs e)
		{
			this.comboBox40.Enabled = true;
		}

		private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
		{
			//建筑部分
			if (this.button92.BackColor == Color.Red)
			{
				// bcxmhf.txt works as a saved flag, where "0" means there are unsaved changes.
				// ReadAllText throws if the file is absent.
				string a = File.ReadAllText(docpath + "\\bcxmhf.txt");
				bool flag = a == "0";
				if (flag)
				{
					DialogResult dialogResult = MessageBox.Show("是否保存“建筑”最后的修改？", "警告", MessageBoxButtons.YesNo);
					bool flag2 = dialogResult == DialogResult.Yes;
					if (flag2)
					{
						//保存划分的项目
						this.button6.PerformClick();
					}
				}
				// The flag is set to "1" whatever the answer, so the save prompt is not repeated
				// on the next tab change.
				File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
			}
			//机电部分
			if (this.button93.BackColor == Color.Red)
			{
				string a = File.ReadAllText(docpath + "\\bcxmhf.txt");
				bool flag3 = a == "0";
				if (flag3)
				{
					DialogResult dialogResult = MessageBox.Show("是否保存“机电”最后的修改？", "警告", MessageBoxButtons.YesNo);
					bool flag4 = dialogResult == DialogResult.Yes;
					if (flag4)
					{
						//保存划分的项目
						this.button6.PerformClick();
					}
				}
				File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
			}
			//金结部分
			if (this.button94.BackColor == Color.Red)
			{
				string a = File.ReadAllText(docpath + "\\bcxmhf.txt");
				bool flag5 = a == "0";
				if (flag5)
				{
					DialogResult dialogResult = MessageBox.Show("是否保存“金结”最后的修改？", "警告", MessageBoxButtons.YesNo);
					bool flag6 = dialogResult == DialogResult.Yes;
					if (flag6)
					{
						//保存划分的项目
						this.button6.PerformClick();
					}
				}
				File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
			}
			//添加补充定额
			bool flag7 = !this.label107.Text.Contains(".txt");
			if (!flag7)
			{
				// A content of exactly "0" triggers button81.
				bool flag8 = File.ReadAllText(this.depath + "desfbc.txt") == "0";
				if (flag8)
				{
					this.button81.PerformClick();
				}
			}
		}

		//当选中单元格更换时，每次都执行。点击在修改前面的“+、-”号
		private void dataGridView9_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// Full-row selection is set first; the fold code further down switches to cell
			// selection when it recolors the clicked number cell.
			this.dataGridView9.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			if (this.dataGridView9.CurrentRow != null)
			{
				//如果选中第3列，则数量才可以修改
				if (this.dataGridView9.CurrentCell.ColumnIndex == 2)
				{
					//允许修改数量
					this.toolStripMenuItem13.Enabled = true;
					//禁止修改材料类型
					this.toolStripMenuItem14.Enabled = false;
					// Only one of the four edit menu items is enabled at a time, chosen by the
					// clicked column: 2 for quantity, 3 for material type, 5 for equipment price,
					// 6 for install rate.
					this.设备单价ToolStripMenuItem.Enabled = false;
					this.安装费率ToolStripMenuItem1.Enabled = false;
				}
				//如果选中第4列，则材料类型可以修改
				if (this.dataGridView9.CurrentCell.ColumnIndex == 3)
				{
					//允许修改材料类型
					this.toolStripMenuItem14.Enabled = true;
					//禁止修改数量
					this.toolStripMenuItem13.Enabled = false;
					this.设备单价ToolStripMenuItem.Enabled = false;
					this.安装费率ToolStripMenuItem1.Enabled = false;
				}
				//如果选中第6列，则设备单价可以修改
				if (this.dataGridView9.CurrentCell.ColumnIndex == 5)
				{
					//允许修改设备单价
					this.设备单价ToolStripMenuItem.Enabled = true;
					//禁止修改数量
					this.toolStripMenuItem13.Enabled = false;
					this.toolStripMenuItem14.Enabled = false;
					this.安装费率ToolStripMenuItem1.Enabled = false;
				}
				//如果选中第7列，则安装费率可以修改
				if (this.dataGridView9.CurrentCell.ColumnIndex == 6)
				{
					//允许修改安装费率
					this.安装费率ToolStripMenuItem1.Enabled = true;
					//禁止修改数量
					this.设备单价ToolStripMenuItem.Enabled = false;
					this.toolStripMenuItem13.Enabled = false;
					this.toolStripMenuItem14.Enabled = false;
				}
				// For any column except 6, the element preview and button10 are shown and the
				// rate-editing controls are hidden.
				if (this.dataGridView9.CurrentCell.ColumnIndex != 6)
				{
					this.button10.Visible = true;
					this.elementHost1.Visible = true;
					this.dataGridView8.Visible = false;
					this.label109.Visible = false;
					this.label110.Visible = false;
					this.label111.Visible = false;
					this.textBox63.Visible = false;
					this.textBox64.Visible = false;
					this.textBox65.Visible = false;
					this.button97.Visible = false;
					this.button98.Visible = false;
					this.button103.Visible = false;
					this.groupBox22.Visible = false;
					this.groupBox23.Visible = false;
					this.pictureBox1.Visible = false;
					// Column 9 holds the Revit element id as text. Only values longer than three
					// characters are treated as ids, and int.Parse throws if the text is not
					// numeric.
					bool flag2 = Convert.ToString(this.dataGridView9.CurrentRow.Cells[9].Value).Length > 3;
					if (flag2)
					{
						string s = Convert.ToString(this.dataGridView9.CurrentRow.Cells[9].Value);
						int ii = int.Parse(s);
						ElementId elementId = new ElementId(ii);
						Autodesk.Revit.DB.Element element = this.doc.GetElement(elementId);
						View activeView = this.doc.ActiveView;
						// Selects and shows the element only when it exists, can be hidden in the
						// active view and is not hidden there now. Otherwise label123 keeps its
						// previous state.
						bool flag3 = element != null && element.CanBeHidden(activeView);
						if (flag3)
						{
							bool flag4 = !element.IsHidden(activeView);
							if (flag4)
							{
								IList<ElementId> list = new List<ElementId>();
								list.Add(elementId);
								// The new selection is set between Start and Commit of a
								// transaction, and ShowElements then brings the element into view.
								Transaction transaction = new Transaction(this.doc, "选择模型");
								Selection selection = this.uidoc.Selection;
								transaction.Start();
								selection.SetElementIds(list);
								transaction.Commit();
								this.uidoc.ShowElements(element);
								this.label123.Visible = true;
								// Shows the element's "名称" parameter, or nothing if the element
								// has no such parameter.
								Parameter mcParam = element.LookupParameter("名称");
								this.label123.Text = mcParam != null ? mcParam.AsString() : "";
							}
						}
					}
					else
					{
						// Rows without an id hide the name label.
						this.label123.Visible = false;
					}
				}
			}
			// Clicking a number in column 0 folds or unfolds its direct children. A direct child's
			// number is the clicked number plus "." plus one dot-free segment: for "2" that is
			// "2.1" or "2.6", but not "2.1.1" and not "21".
			if (this.dataGridView9.CurrentCell.ColumnIndex == 0)
			{
				int num = this.dataGridView9.CurrentCell.RowIndex;
				string text = Convert.ToString(this.dataGridView9.Rows[num].Cells[0].Value);
				int i = num + 1;
				while (i < this.dataGridView9.Rows.Count)
				{
					string text2 = Convert.ToString(this.dataGridView9.Rows[i].Cells[0].Value);
					// The length check keeps Substring in range; it also skips shorter numbers
					// such as siblings and parents. The scan runs to the end of the grid, not just
					// the end of the subtree.
					bool flag13 = text2.Length > text.Length + 1;
					if (flag13)
					{
						bool flag14 = text2.Substring(0, text.Length + 1) == text + "." && !text2.Substring(text.Length + 1).Contains(".");
						if (flag14)
						{
							// Each direct child's visibility is flipped. Hiding a child marks the
							// clicked cell red on white, and showing one restores it to black on
							// white.
							bool visible = this.dataGridView9.Rows[i].Visible;
							if (visible)
							{
								this.dataGridView9.Rows[i].Visible = false;
								this.dataGridView9.SelectionMode = DataGridViewSelectionMode.CellSelect;
								this.dataGridView9.CurrentCell.Selected = false;
								this.dataGridView9.CurrentCell.Style.BackColor = Color.Red;
								this.dataGridView9.CurrentCell.Style.ForeColor = Color.White;
							}
							else
							{
								this.dataGridView9.Rows[i].Visible = true;
								this.dataGridView9.SelectionMode = DataGridViewSelectionMode.CellSelect;
								this.dataGridView9.CurrentCell.Selected = true; //selectable
								this.dataGridView9.CurrentCell.Style.BackColor = Color.White; //恢复成白色
								this.dataGridView9.CurrentCell.Style.ForeColor = Color.Black;
							}
						}
					}
					i++;
				}
				// A second pass settles the state after the flip using the first direct child it
				// meets. If that child is hidden, every direct child is hidden, the cell is marked
				// red and the scan stops.
				int j = num + 1;
				while (j < this.dataGridView9.Rows.Count)
				{
					string text2 = Convert.ToString(this.dataGridView9.Rows[j].Cells[0].Value);
					bool flag16 = text2.Length > text.Length + 1;
					if (flag16)
					{
						bool flag17 = text2.Substring(0, text.Length + 1) == text + "." && !text2.Substring(text.Length + 1).Contains(".");
						if (flag17)
						{
							bool visible = this.dataGridView9.Rows[j].Visible;
							if (visible)
							{
								// Finds the first row below with a longer number. It is made
								// visible only if it is a direct child, and the search then stops
								// either way.
								i = num + 1;
								while (i < this.dataGridView9.Rows.Count)
								{
									string text3 = Convert.ToString(this.dataGridView9.Rows[i].Cells[0].Value);
									bool flag18 = text3.Length > text.Length + 1;
									if (flag18)
									{
										bool flag19 = text3.Substring(0, text.Length + 1) == text + "." && !text3.Substring(text.Length + 1).Contains(".");

										if (flag19)
										{
											this.dataGridView9.Rows[i].Visible = true;
											this.dataGridView9.SelectionMode = DataGridViewSelectionMode.CellSelect;
											this.dataGridView9.CurrentCell.Selected = true; //selectable
											this.dataGridView9.CurrentCell.Style.BackColor = Color.White; //恢复成白色
											this.dataGridView9.CurrentCell.Style.ForeColor = Color.Black;
										}
										break;
									}
									i++;
								}
							}
							else
							{
								// Hides every direct child below the clicked row. The outer scan
								// then breaks, so only the first hidden child decides the outcome.
								i = num + 1;
								while (i < this.dataGridView9.Rows.Count)
								{
									string text3 = Convert.ToString(this.dataGridView9.Rows[i].Cells[0].Value);
									bool flag22 = text3.Length > text.Length + 1;
									if (flag22)
									{
										bool flag23 = text3.Substring(0, text.Length + 1) == text + "." && !text3.Substring(text.Length + 1).Contains(".");
										if (flag23)
										{
											this.dataGridView9.Rows[i].Visible = false;
											this.dataGridView9.SelectionMode = DataGridViewSelectionMode.CellSelect;
											this.dataGridView9.CurrentCell.Selected = false;
											this.dataGridView9.CurrentCell.Style.BackColor = Color.Red;
											this.dataGridView9.CurrentCell.Style.ForeColor = Color.White;
										}
									}
									i++;
								}
								break;
							}
						}
					}
					j++;
				}
			}
			// Leaving column 4 hides the three cascading combo boxes and their labels, and puts
			// tabControl2 back to the width saved in w1.
			if (this.dataGridView9.CurrentCell.ColumnIndex != 4)
			{
				this.label122.Visible = false;
				this.label121.Visible = false;
				this.label120.Visible = false;
				this.comboBox43.Visible = false;
				this.comboBox42.Visible = false;
				this.comboBox41.Visible = false;
				this.tabControl2.Width = this.w1;
			}
			// Column 4 on a row with an element id shows the three combo boxes just below the
			// clicked cell.
			if (this.dataGridView9.CurrentCell.ColumnIndex == 4 && Convert.ToString(this.dataGridView9.CurrentRow.Cells[9].Value).Length > 3)
			{
				this.k = 0;
				this.comboBox43.DroppedDown = false;

				int num3 = 0;
				// num3 adds up the widths of the visible columns to the left of the clicked one.
				// num4 adds up the row heights from the first displayed row through the row after
				// the clicked one. With rows 22 high, first row 0 and clicked row 3, num4 is 5 ×
				// 22 = 110.
				for (int i = this.dataGridView9.FirstDisplayedCell.ColumnIndex; i < e.ColumnIndex; i++)
				{
					num3 += this.dataGridView9.Columns[i].Width;
				}
				int num4 = 0;
				for (int j = this.dataGridView9.FirstDisplayedCell.RowIndex; j < e.RowIndex + 2; j++)
				{
					num4 += this.dataGridView9.Rows[j].Height;
				}
				// Horizontal anchor: row header width plus the preceding columns plus half the
				// clicked column, minus 6. Vertical anchor: column header height plus num4, minus
				// 5.
				int num5 = this.dataGridView9.RowHeadersWidth + num3 + this.dataGridView9.Columns[this.dataGridView9.CurrentCell.ColumnIndex].Width / 2 - 6;
				int num6 = this.dataGridView9.ColumnHeadersHeight + num4 - 5;
				this.label122.Visible = true;
				this.label121.Visible = true;
				this.label120.Visible = true;
				this.comboBox43.Visible = true;
				this.comboBox42.Visible = true;
				this.comboBox41.Visible = true;
				// Labels sit 15 pixels above their combos, and the combos are laid out left to
				// right. tabControl2 is widened to reach the right edge of the last combo plus 10.
				this.label122.Left = num5;
				this.label122.Top = num6 - 15;
				this.comboBox43.Left = num5;
				this.comboBox43.Top = num6;
				this.label121.Left = num5 + this.comboBox43.Width;
				this.label121.Top = num6 - 15;
				this.comboBox42.Left = num5 + this.comboBox43.Width;
				this.comboBox42.Top = num6;
				this.label120.Left = num5 + this.comboBox43.Width + this.comboBox42.Width;
				this.label120.Top = num6 - 15;
				this.comboBox41.Left = num5 + this.comboBox43.Width + this.comboBox42.Width;
				this.comboBox41.Top = num6;
				this.tabControl2.Width = num5 + this.comboBox43.Width + this.comboBox42.Width + this.comboBox41.Width + 10;
			}
			// Column 5 on a row with an element id looks up the equipment price. If 设备单价表.txt does
			// not exist, nothing happens.
			if (this.dataGridView9.CurrentCell.ColumnIndex == 5 && Convert.ToString(this.dataGridView9.CurrentRow.Cells[9].Value).Length > 3)
			{
				string text4 = Convert.ToString(this.dataGridView9.CurrentRow.Cells[9].Value);
				string text5 = Convert.ToString(this.dataGridView9.CurrentRow.Cells[1].Value);
				string text6 = "";
				bool flag26 = File.Exists(docpath + "\\jcdj\\设备单价表.txt");
				if (flag26)
				{
					StreamReader streamReader = new StreamReader(docpath + "\\jcdj\\设备单价表.txt");
					string a;
					while ((a = streamReader.ReadLine()) != null)
					{
						// Each line is comma-split: field 1 is matched against the row's name in
						// column 1, and field 9 is taken as the price. The first matching line
						// wins, and a matching line with fewer than ten fields would throw.
						string[] array = a.Split(new char[] { ',' });
						bool flag27 = text5 == array[1];
						if (flag27)
						{
							text6 = array[9];
							break;
						}
					}
					streamReader.Close();
					bool flag28 = text6 != "";
					if (flag28)
					{
						// The static fields elemid, csmc and csz are set before Execute runs, so
						// the command sees this element, parameter name and value. The cell is
						// then updated and button112 is clicked.
						修改参数.elemid = text4;
						修改参数 command = new 修改参数();
						修改参数.csmc = "设备单价";
						修改参数.csz = text6;
						command.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
						this.dataGridView9.CurrentRow.Cells[5].Value = text6;
						this.button112.PerformClick();
					}
					else
					{
						// When no price is found, a small modal dialog is built by hand. It has a
						// keyword box with a search button, a result combo, and confirm and new
						// buttons.
						this.sbForm = new Form();
						this.sbForm.Text = "设备对话框";
						Label label = new Label();
						label.Text = "查询";
						label.Left = 3;
						label.Top = 6;
						label.Parent = this.sbForm;
						label.AutoSize = true;
						// tb, sbcb and sbForm are stored in fields, where the handlers attached
						// below can reach them.
						this.tb = new TextBox();
						this.tb.Text = "设备名称关键词";
						this.tb.Left = label.Width + 5;
						this.tb.Top = 3;
						this.tb.Width = 100;
						Button button = new Button();
						button.Text = "查询";
						button.Left = this.tb.Left + this.tb.Width + 3;
						button.Top = this.tb.Top;
						button.Width = 40;
						button.Height = 22;
						this.sbcb = new ComboBox();
						this.sbcb.Left = 3;
						this.sbcb.Top = button.Height + 3;
						this.sbcb.Width = label.Width + this.tb.Width + button.Width + 10;
						Button button2 = new Button();
						button2.Text = "确定";
						button2.Left = this.sbcb.Width + 3;
						button2.Top = this.sbcb.Top - 1;
						button2.Width = 40;
						button2.Height = 22;
						button2.Text = "确定";
						Button button3 = new Button();
						button3.Text = "新建";
						button3.Left = button2.Left;
						button3.Top = button2.Top - 21;
						button3.Width = 40;
						button3.Height = 22;
						label.Parent = this.sbForm;
						this.tb.Parent = this.sbForm;
						button.Parent = this.sbForm;
						this.sbcb.Parent = this.sbForm;
						button2.Parent = this.sbForm;
						button3.Parent = this.sbForm;
						this.sbForm.Width = this.sbcb.Width + button2.Width + 20;
						this.sbForm.Height = 100;
						this.sbForm.StartPosition = FormStartPosition.Manual;
						// Uses the same cell-position arithmetic as the column-4 case; the dialog
						// opens 50 pixels to the right of that anchor.
						int num3 = 0;
						for (int i = this.dataGridView9.FirstDisplayedCell.ColumnIndex; i < e.ColumnIndex; i++)
						{
							num3 += this.dataGridView9.Columns[i].Width;
						}
						int num4 = 0;
						for (int j = this.dataGridView9.FirstDisplayedCell.RowIndex; j < e.RowIndex + 2; j++)
						{
							num4 += this.dataGridView9.Rows[j].Height;
						}
						int num5 = this.dataGridView9.RowHeadersWidth + num3 + this.dataGridView9.Columns[this.dataGridView9.CurrentCell.ColumnIndex].Width / 2 - 6;
						int num6 = this.dataGridView9.ColumnHeadersHeight + num4 - 5;
						this.sbForm.Left = num5 + 50;
						this.sbForm.Top = num6;
						// The handlers are attached before ShowDialog so that sbForm_Load runs
						// when the dialog opens. ShowDialog blocks until the dialog closes.
						this.sbForm.Load += this.sbForm_Load;
						button2.Click += this.qd_Click;
						button.Click += this.cx_Click;
						button3.Click += this.xj_Click;
						this.sbForm.ShowDialog();
					}
				}
			}
		}
	}
}
