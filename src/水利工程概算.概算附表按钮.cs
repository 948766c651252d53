/*
 * Builds, shows and saves the estimate's appendix tables as comma-separated text files under
 * docpath, in its gsfb and jcdj\zycl folders. The install summary is filled by driving the row
 * double-click handlers of dataGridView9 and dataGridView11 and copying results out of
 * dataGridView8. The material tree treeView3 drives dataGridView18: a node shows either its saved
 * file under jcdj\zycl or rows built by matching the name list clmcs against the comma-split price
 * lines cljgbs. Saving a node's file marks the node red, and reselecting or deleting it removes
 * that file, so the folder's contents decide what later selections show.
 */
#define TRACE
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace 造价
{
	public partial class 水利工程概算 : System.Windows.Forms.Form
	{
		private void button145_Click(object sender, EventArgs e)
		{
			// The old saved install summary is removed before rebuilding, so a stale file cannot
			// outlive the grid; only a later save through button144 writes it again.
			if (File.Exists(水利工程概算.docpath + "\\gsfb\\安装单价汇总表.txt"))
			{
				File.Delete(水利工程概算.docpath + "\\gsfb\\安装单价汇总表.txt");
			}
			this.dataGridView17.Rows.Clear();
			this.tabControl1.SelectedIndex = 1;
			this.tabControl2.SelectedIndex = 1;
			// rowIndex is shared by both loops below, so numbering carries on: with three rows
			// from dataGridView9, the first row from dataGridView11 is numbered 4.
			int rowIndex = 0;
			for (int i = 0; i < this.dataGridView9.Rows.Count; i++)
			{
				// Only rows whose column 4 is non-empty get a summary line; blank rows are skipped
				// and leave no gap in the numbering.
				if (Convert.ToString(this.dataGridView9.Rows[i].Cells[4].Value) != "")
				{
					this.dataGridView9.CurrentCell = this.dataGridView9.Rows[i].Cells[6];
					// The code below reads dataGridView8, label109, textBox64 and textBox63, so it
					// relies on this call having refreshed them for row i before anything is
					// copied.
					this.dataGridView9_CellDoubleClick(sender, new DataGridViewCellEventArgs(6, i));
					// Each index stays 0 when its label is not found in column 2 of dataGridView8,
					// and the copy then takes row 0's value. If a label appears twice, the later
					// row wins because the scan does not stop.
					int num = 0;
					int num2 = 0;
					int num3 = 0;
					int num4 = 0;
					int num5 = 0;
					int num6 = 0;
					int num7 = 0;
					int num8 = 0;
					int num9 = 0;
					int num10 = 0;
					for (int j = 0; j < this.dataGridView8.Rows.Count; j++)
					{
						switch (Convert.ToString(this.dataGridView8.Rows[j].Cells[2].Value))
						{
						case "人工费":
							num = j;
							break;
						case "材料费":
							num2 = j;
							break;
						case "机械使用费":
							num3 = j;
							break;
						case "其他直接费":
							num4 = j;
							break;
						case "间接费":
							num5 = j;
							break;
						case "利润":
							num6 = j;
							break;
						case "价差":
							num7 = j;
							break;
						case "未计价装置性材料费":
							num8 = j;
							break;
						case "税金":
							num9 = j;
							break;
						case "工程单价":
							num10 = j;
							break;
						}
					}
					// Summary columns: 0 number, 1 to 3 the texts of label109, textBox64 and
					// textBox63, 4 the unit price, 5 to 13 the cost parts in the order matched
					// above, each taken from column 6 of its detail row.
					this.dataGridView17.Rows.Add();
					this.dataGridView17.Rows[rowIndex].Cells[0].Value = rowIndex + 1;
					this.dataGridView17.Rows[rowIndex].Cells[1].Value = this.label109.Text;
					this.dataGridView17.Rows[rowIndex].Cells[2].Value = this.textBox64.Text;
					this.dataGridView17.Rows[rowIndex].Cells[3].Value = this.textBox63.Text;
					this.dataGridView17.Rows[rowIndex].Cells[4].Value = this.dataGridView8.Rows[num10].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[5].Value = this.dataGridView8.Rows[num].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[6].Value = this.dataGridView8.Rows[num2].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[7].Value = this.dataGridView8.Rows[num3].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[8].Value = this.dataGridView8.Rows[num4].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[9].Value = this.dataGridView8.Rows[num5].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[10].Value = this.dataGridView8.Rows[num6].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[11].Value = this.dataGridView8.Rows[num7].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[12].Value = this.dataGridView8.Rows[num8].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[13].Value = this.dataGridView8.Rows[num9].Cells[6].Value;
					string toolTipText = this.dataGridView9.Rows[i].Cells[4].ToolTipText;
					// Rows whose column 4 tooltip ends in the three characters （%） are rated
					// items. Substring needs a tooltip of at least three characters here.
					if (toolTipText.Substring(toolTipText.Length - 3) == "（%）")
					{
						// Columns 4 to 13 get a percent sign appended, so a value of 12.5 is shown
						// as 12.5%.
						for (int j = 4; j <= 13; j++)
						{
							this.dataGridView17.Rows[rowIndex].Cells[j].Value = Convert.ToString(this.dataGridView17.Rows[rowIndex].Cells[j].Value) + "%";
						}
						// Columns 11 and 12 are overwritten so that together they read as one
						// label. This reads row 4 of dataGridView8 directly, not a row found by
						// the label scan: with a value of 5 there, column 12 becomes 性材料5%.
						this.dataGridView17.Rows[rowIndex].Cells[11].Value = "装置";
						this.dataGridView17.Rows[rowIndex].Cells[12].Value = ("性材料" + Convert.ToString(this.dataGridView8.Rows[4].Cells[6].Value) + "%");
					}
					rowIndex++;
				}
			}
			this.tabControl1.SelectedIndex = 1;
			this.tabControl2.SelectedIndex = 2;
			// This second pass repeats the first for dataGridView11 but has no percent branch, so
			// its rows keep plain values.
			for (int i = 0; i < this.dataGridView11.Rows.Count; i++)
			{
				if (Convert.ToString(this.dataGridView11.Rows[i].Cells[4].Value) != "")
				{
					this.dataGridView11.CurrentCell = this.dataGridView11.Rows[i].Cells[6];
					this.dataGridView11_CellDoubleClick(sender, new DataGridViewCellEventArgs(6, i));
					int num = 0;
					int num2 = 0;
					int num3 = 0;
					int num4 = 0;
					int num5 = 0;
					int num6 = 0;
					int num7 = 0;
					int num8 = 0;
					int num9 = 0;
					int num10 = 0;
					for (int j = 0; j < this.dataGridView8.Rows.Count; j++)
					{
						switch (Convert.ToString(this.dataGridView8.Rows[j].Cells[2].Value))
						{
						case "人工费":
							num = j;
							break;
						case "材料费":
							num2 = j;
							break;
						case "机械使用费":
							num3 = j;
							break;
						case "其他直接费":
							num4 = j;
							break;
						case "间接费":
							num5 = j;
							break;
						case "利润":
							num6 = j;
							break;
						case "价差":
							num7 = j;
							break;
						case "未计价装置性材料费":
							num8 = j;
							break;
						case "税金":
							num9 = j;
							break;
						case "工程单价":
							num10 = j;
							break;
						}
					}
					this.dataGridView17.Rows.Add();
					this.dataGridView17.Rows[rowIndex].Cells[0].Value = rowIndex + 1;
					this.dataGridView17.Rows[rowIndex].Cells[1].Value = this.label109.Text;
					this.dataGridView17.Rows[rowIndex].Cells[2].Value = this.textBox64.Text;
					this.dataGridView17.Rows[rowIndex].Cells[3].Value = this.textBox63.Text;
					this.dataGridView17.Rows[rowIndex].Cells[4].Value = this.dataGridView8.Rows[num10].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[5].Value = this.dataGridView8.Rows[num].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[6].Value = this.dataGridView8.Rows[num2].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[7].Value = this.dataGridView8.Rows[num3].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[8].Value = this.dataGridView8.Rows[num4].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[9].Value = this.dataGridView8.Rows[num5].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[10].Value = this.dataGridView8.Rows[num6].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[11].Value = this.dataGridView8.Rows[num7].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[12].Value = this.dataGridView8.Rows[num8].Cells[6].Value;
					this.dataGridView17.Rows[rowIndex].Cells[13].Value = this.dataGridView8.Rows[num9].Cells[6].Value;
					rowIndex++;
				}
			}
			// The form ends on page 4, sub-page 1, where dataGridView17 is listed.
			this.tabControl1.SelectedIndex = 4;
			this.tabControl6.SelectedIndex = 1;
		}

		/// <summary>
		/// Lists the materials for the selected tree node in dataGridView18. The root's text shows
		/// the checked rows from every child's saved file; any other node shows its own saved file
		/// or, with none, rows built from clmcs and cljgbs.
		/// </summary>
		private void treeView3_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode selectedNode = this.treeView3.SelectedNode;
			// The new node is highlighted and the node remembered in node2 from the last selection
			// is set back to white.
			selectedNode.BackColor = Color.Blue;
			if (this.node2 != null)
			{
				this.node2.BackColor = Color.White;
			}
			this.dataGridView18.Rows.Clear();
			string text = this.treeView3.SelectedNode.Text;
			if (text == "主要材料")
			{
				int num = 0;
				// Each child node of the first root has its own file; children with no saved file
				// add nothing.
				for (int i = 0; i < this.treeView3.Nodes[0].Nodes.Count; i++)
				{
					if (File.Exists(水利工程概算.docpath + "\\jcdj\\zycl\\" + this.treeView3.Nodes[0].Nodes[i].Text + ".txt"))
					{
						StreamReader streamReader = new StreamReader(水利工程概算.docpath + "\\jcdj\\zycl\\" + this.treeView3.Nodes[0].Nodes[i].Text + ".txt");
						string text2 = "";
						while ((text2 = streamReader.ReadLine()) != null)
						{
							string[] array = text2.Split(new char[]{','});
							// Lines need at least nine fields. Field 8 is the check value, and
							// button151 writes it from a bool cell, so a checked row is saved as
							// True and matches here.
							if (array[8] == "True")
							{
								this.dataGridView18.Rows.Add();
								// Cells 1 up to the second-to-last column come from the
								// same-numbered fields; the saved number in field 0 is replaced by
								// a fresh running number, so rows from several files number 1, 2,
								// 3 in order.
								for (int j = 1; j < this.dataGridView18.Columns.Count - 1; j++)
								{
									this.dataGridView18.Rows[num].Cells[j].Value = array[j];
								}
								this.dataGridView18.Rows[num].Cells[0].Value = num + 1;
								this.dataGridView18.Columns[8].Visible = false;
								num++;
							}
						}
						streamReader.Close();
					}
				}
			}
			else
			{
				// The check column is shown again here because the root branch hides it.
				this.dataGridView18.Columns[8].Visible = true;
				if (File.Exists(水利工程概算.docpath + "\\jcdj\\zycl\\" + this.treeView3.SelectedNode.Text + ".txt"))
				{
					StreamReader streamReader = new StreamReader(水利工程概算.docpath + "\\jcdj\\zycl\\" + this.treeView3.SelectedNode.Text + ".txt");
					string text2 = "";
					int num = 0;
					while ((text2 = streamReader.ReadLine()) != null)
					{
						this.dataGridView18.Rows.Add();
						string[] array = text2.Split(new char[]{','});
						// Every column but the last is filled as text; the last, the check column
						// at index 8, is set apart as a bool below.
						for (int j = 0; j < this.dataGridView18.Columns.Count - 1; j++)
						{
							this.dataGridView18.Rows[num].Cells[j].Value = array[j];
						}
						// An empty check field reads as unchecked. bool.Parse accepts True or
						// false in any letter case and throws FormatException on any other text.
						if (array[8] == "")
						{
							array[8] = "false";
						}
						this.dataGridView18.Rows[num].Cells[8].Value = bool.Parse(array[8]);
						num++;
					}
					streamReader.Close();
				}
				else
				{
					int num = 0;
					for (int i = 0; i < this.clmcs.Count; i++)
					{
						// Substring match: a node name such as "钢材" only picks up names that
						// contain it. Concrete items are excluded here, and the 钢材 and 木材
						// branches below skip what this one took, so no name is added twice.
						if (this.clmcs[i].Contains(text))
						{
							if (!this.clmcs[i].Contains("混凝土"))
							{
								for (int j = 0; j < this.cljgbs.Count; j++)
								{
									// In a price line, field 1 is the name matched against clmcs.
									// The mapping to cells is 1←1, 2←2, 3←8, 4←3, 5←5, 6←7, 7←6,
									// and every row built this way starts checked.
									string[] array = this.cljgbs[j].Split(new char[]{','});
									if (array[1] == this.clmcs[i])
									{
										this.dataGridView18.Rows.Add();
										this.dataGridView18.Rows[num].Cells[0].Value = num + 1;
										this.dataGridView18.Rows[num].Cells[1].Value = array[1];
										this.dataGridView18.Rows[num].Cells[2].Value = array[2];
										this.dataGridView18.Rows[num].Cells[3].Value = array[8];
										this.dataGridView18.Rows[num].Cells[4].Value = array[3];
										this.dataGridView18.Rows[num].Cells[5].Value = array[5];
										this.dataGridView18.Rows[num].Cells[6].Value = array[7];
										this.dataGridView18.Rows[num].Cells[7].Value = array[6];
										this.dataGridView18.Rows[num].Cells[8].Value = true;
										num++;
									}
								}
							}
						}
						if (text == "钢材")
						{
							// For the 钢材 node, names that contain 钢 but not 钢筋 are also taken,
							// such as 钢板; 钢筋 names are left out of this branch.
							if (!this.clmcs[i].Contains("钢筋") && this.clmcs[i].Contains("钢") && !(this.clmcs[i].Contains(text) && !this.clmcs[i].Contains("混凝土")))
							{
								for (int j = 0; j < this.cljgbs.Count; j++)
								{
									string[] array = this.cljgbs[j].Split(new char[]{','});
									if (array[1] == this.clmcs[i])
									{
										this.dataGridView18.Rows.Add();
										this.dataGridView18.Rows[num].Cells[0].Value = num + 1;
										this.dataGridView18.Rows[num].Cells[1].Value = array[1];
										this.dataGridView18.Rows[num].Cells[2].Value = array[2];
										this.dataGridView18.Rows[num].Cells[3].Value = array[8];
										this.dataGridView18.Rows[num].Cells[4].Value = array[3];
										this.dataGridView18.Rows[num].Cells[5].Value = array[5];
										this.dataGridView18.Rows[num].Cells[6].Value = array[7];
										this.dataGridView18.Rows[num].Cells[7].Value = array[6];
										this.dataGridView18.Rows[num].Cells[8].Value = true;
										num++;
									}
								}
							}
						}
						if (text == "木材")
						{
							// For the 木材 node, any name containing 木 is also taken, unless the
							// first branch already took it.
							if (this.clmcs[i].Contains("木") && !(this.clmcs[i].Contains(text) && !this.clmcs[i].Contains("混凝土")))
							{
								for (int j = 0; j < this.cljgbs.Count; j++)
								{
									string[] array = this.cljgbs[j].Split(new char[]{','});
									if (array[1] == this.clmcs[i])
									{
										this.dataGridView18.Rows.Add();
										this.dataGridView18.Rows[num].Cells[0].Value = num + 1;
										this.dataGridView18.Rows[num].Cells[1].Value = array[1];
										this.dataGridView18.Rows[num].Cells[2].Value = array[2];
										this.dataGridView18.Rows[num].Cells[3].Value = array[8];
										this.dataGridView18.Rows[num].Cells[4].Value = array[3];
										this.dataGridView18.Rows[num].Cells[5].Value = array[5];
										this.dataGridView18.Rows[num].Cells[6].Value = array[7];
										this.dataGridView18.Rows[num].Cells[7].Value = array[6];
										this.dataGridView18.Rows[num].Cells[8].Value = true;
										num++;
									}
								}
							}
						}
					}
				}
			}
			// Kept so the next selection can reset this node's highlight.
			this.node2 = selectedNode;
		}

		/// <summary>
		/// Saves dataGridView18. With the root selected it writes a gsfb summary of every column
		/// and a jcdj\zycl root file without the last column; otherwise it writes the selected
		/// node's file, which the tree reads back when the node is next selected.
		/// </summary>
		private void button151_Click(object sender, EventArgs e)
		{
			if (this.treeView3.SelectedNode.Text == "主要材料")
			{
				if (!Directory.Exists(水利工程概算.docpath + "\\gsfb"))
				{
					Directory.CreateDirectory(水利工程概算.docpath + "\\gsfb");
				}
				StreamWriter streamWriter = new StreamWriter(水利工程概算.docpath + "\\gsfb\\主要材料预算价格汇总表.txt", false, Encoding.UTF8);
				for (int i = 0; i < this.dataGridView18.Rows.Count; i++)
				{
					string text = "";
					for (int j = 0; j < this.dataGridView18.Columns.Count; j++)
					{
						text = text + "," + Convert.ToString(this.dataGridView18.Rows[i].Cells[j].Value);
					}
					text = text.Remove(0, 1);
					streamWriter.WriteLine(text);
				}
				streamWriter.Close();
				StreamWriter streamWriter2 = new StreamWriter(水利工程概算.docpath + "\\jcdj\\zycl\\主要材料.txt", false, Encoding.UTF8);
				for (int i = 0; i < this.dataGridView18.Rows.Count; i++)
				{
					string text = "";
					for (int j = 0; j < this.dataGridView18.Columns.Count - 1; j++)
					{
						text = text + "," + Convert.ToString(this.dataGridView18.Rows[i].Cells[j].Value);
					}
					text = text.Remove(0, 1);
					streamWriter2.WriteLine(text);
				}
				streamWriter2.Close();
				MessageBox.Show("保存成功！");
				return;
			}
			if (!Directory.Exists(水利工程概算.docpath + "\\jcdj\\zycl"))
			{
				Directory.CreateDirectory(水利工程概算.docpath + "\\jcdj\\zycl");
			}
			StreamWriter streamWriter3 = new StreamWriter(水利工程概算.docpath + "\\jcdj\\zycl\\" + this.treeView3.SelectedNode.Text + ".txt", false, Encoding.UTF8);
			for (int i = 0; i < this.dataGridView18.Rows.Count; i++)
			{
				string text = "";
				string text2 = Convert.ToString(this.dataGridView18.Rows[i].Cells[0].Value);
				string text3 = Convert.ToString(this.dataGridView18.Rows[i].Cells[1].Value);
				string text4 = Convert.ToString(this.dataGridView18.Rows[i].Cells[2].Value);
				string text5 = Convert.ToString(this.dataGridView18.Rows[i].Cells[3].Value);
				string text6 = Convert.ToString(this.dataGridView18.Rows[i].Cells[4].Value);
				string text7 = Convert.ToString(this.dataGridView18.Rows[i].Cells[5].Value);
				string text8 = Convert.ToString(this.dataGridView18.Rows[i].Cells[6].Value);
				string text9 = Convert.ToString(this.dataGridView18.Rows[i].Cells[7].Value);
				// Cell 8 holds a bool, so it is written as True or False, which the tree load
				// turns back into a checkbox.
				string text10 = Convert.ToString(this.dataGridView18.Rows[i].Cells[8].Value);
				text = string.Concat(new string[]
				{
					text2,
					",",
					text3,
					",",
					text4,
					",",
					text5,
					",",
					text6,
					",",
					text7,
					",",
					text8,
					",",
					text9,
					",",
					text10
				});
				streamWriter3.WriteLine(text);
			}
			streamWriter3.Close();
			MessageBox.Show("保存成功！");
			// Red marks a node whose list has been saved to its own file; button152 sets it back
			// to black.
			this.treeView3.SelectedNode.ForeColor = Color.Red;
		}

		/// <summary>
		/// Throws away the selected node's saved list and rebuilds it from clmcs and cljgbs. Only
		/// the substring match without concrete is used here, so the extra 钢材 and 木材 rules of the
		/// tree load do not apply.
		/// </summary>
		private void button152_Click(object sender, EventArgs e)
		{
			if (this.treeView3.SelectedNode != null)
			{
				if (File.Exists(水利工程概算.docpath + "\\jcdj\\zycl\\" + this.treeView3.SelectedNode.Text + ".txt"))
				{
					File.Delete(水利工程概算.docpath + "\\jcdj\\zycl\\" + this.treeView3.SelectedNode.Text + ".txt");
				}
				this.dataGridView18.Rows.Clear();
				string text = this.treeView3.SelectedNode.Text;
				int num = 0;
				int i;
				for (i = 0; i < this.clmcs.Count; i++)
				{
					if (this.clmcs[i].Contains(text) && !this.clmcs[i].Contains("混凝土"))
					{
						for (int j = 0; j < this.cljgbs.Count; j++)
						{
							string[] array = this.cljgbs[j].Split(new char[]{','});
							if (array[1] == this.clmcs[i])
							{
								this.dataGridView18.Rows.Add();
								this.dataGridView18.Rows[num].Cells[0].Value = num + 1;
								this.dataGridView18.Rows[num].Cells[1].Value = array[1];
								this.dataGridView18.Rows[num].Cells[2].Value = array[2];
								this.dataGridView18.Rows[num].Cells[3].Value = array[8];
								this.dataGridView18.Rows[num].Cells[4].Value = array[3];
								this.dataGridView18.Rows[num].Cells[5].Value = array[5];
								this.dataGridView18.Rows[num].Cells[6].Value = array[7];
								this.dataGridView18.Rows[num].Cells[7].Value = array[6];
								this.dataGridView18.Rows[num].Cells[8].Value = true;
								num++;
							}
						}
					}
				}
				this.treeView3.SelectedNode.ForeColor = Color.Black;
				return;
			}
			MessageBox.Show("先选择材料名称后再重选！");
		}

		private void button148_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists(水利工程概算.docpath + "\\gsfb"))
			{
				Directory.CreateDirectory(水利工程概算.docpath + "\\gsfb");
			}
			StreamWriter streamWriter = new StreamWriter(水利工程概算.docpath + "\\gsfb\\次要材料预算价格汇总表.txt", false, Encoding.UTF8);
			// This file leaves out the grid's last row, while the jcdj\zycl file below writes
			// every row but drops the last column.
			for (int i = 0; i < this.dataGridView19.Rows.Count - 1; i++)
			{
				string text = "";
				for (int j = 0; j < this.dataGridView19.Columns.Count; j++)
				{
					text = text + "," + Convert.ToString(this.dataGridView19.Rows[i].Cells[j].Value);
				}
				text = text.Remove(0, 1);
				streamWriter.WriteLine(text);
			}
			streamWriter.Close();
			StreamWriter streamWriter2 = new StreamWriter(水利工程概算.docpath + "\\jcdj\\zycl\\次要材料.txt", false, Encoding.UTF8);
			for (int i = 0; i < this.dataGridView19.Rows.Count; i++)
			{
				string text = "";
				for (int j = 0; j < this.dataGridView19.Columns.Count - 1; j++)
				{
					text = text + "," + Convert.ToString(this.dataGridView19.Rows[i].Cells[j].Value);
				}
				text = text.Remove(0, 1);
				streamWriter2.WriteLine(text);
			}
			streamWriter2.Close();
			MessageBox.Show("保存成功！");
		}

		private void button144_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists(水利工程概算.docpath + "\\gsfb"))
			{
				Directory.CreateDirectory(水利工程概算.docpath + "\\gsfb");
			}
			// This is the file that button145 deletes before rebuilding the grid.
			StreamWriter streamWriter = new StreamWriter(水利工程概算.docpath + "\\gsfb\\安装单价汇总表.txt", false, Encoding.UTF8);
			// The loop stops at the blank new-row placeholder, if the grid has one.
			for (int i = 0; i < this.dataGridView17.Rows.Count && !this.dataGridView17.Rows[i].IsNewRow; i++)
			{
				string text = "";
				for (int j = 0; j < this.dataGridView17.Columns.Count; j++)
				{
					text = text + "," + Convert.ToString(this.dataGridView17.Rows[i].Cells[j].Value);
				}
				text = text.Remove(0, 1);
				streamWriter.WriteLine(text);
			}
			streamWriter.Close();
			MessageBox.Show("保存成功！");
		}

		private void button146_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists(水利工程概算.docpath + "\\gsfb"))
			{
				Directory.CreateDirectory(水利工程概算.docpath + "\\gsfb");
			}
			StreamWriter streamWriter = new StreamWriter(水利工程概算.docpath + "\\gsfb\\施工机械台时费汇总表.txt", false, Encoding.UTF8);
			// The grid's last row is left out of the file.
			for (int i = 0; i < this.dataGridView20.Rows.Count - 1; i++)
			{
				string text = "";
				for (int j = 0; j < this.dataGridView20.Columns.Count; j++)
				{
					text = text + "," + Convert.ToString(this.dataGridView20.Rows[i].Cells[j].Value);
				}
				text = text.Remove(0, 1);
				streamWriter.WriteLine(text);
			}
			streamWriter.Close();
			MessageBox.Show("保存成功！");
		}

		/// <summary>
		/// Removes the column holding the current cell, sets the grid width to 100 pixels per
		/// remaining column (five columns give 500), then lets the last column fill the rest.
		/// </summary>
		private void button149_Click(object sender, EventArgs e)
		{
			if (this.dataGridView21.CurrentCell != null)
			{
				this.dataGridView21.Columns.RemoveAt(this.dataGridView21.CurrentCell.ColumnIndex);
				this.dataGridView21.Width = 100 * this.dataGridView21.Columns.Count;
			}
			this.dataGridView21.Columns[this.dataGridView21.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		}

		private void button147_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists(水利工程概算.docpath + "\\gsfb"))
			{
				Directory.CreateDirectory(水利工程概算.docpath + "\\gsfb");
			}
			// The first line of the file holds the column headers, so the file carries its own
			// column layout for whatever columns the user has kept.
			string text = "";
			for (int i = 0; i < this.dataGridView21.Columns.Count; i++)
			{
				text = text + "," + this.dataGridView21.Columns[i].HeaderText;
			}
			text = text.Remove(0, 1);
			StreamWriter streamWriter = new StreamWriter(水利工程概算.docpath + "\\gsfb\\主要工程量汇总表.txt", false, Encoding.UTF8);
			streamWriter.WriteLine(text);
			// The grid's last row is left out.
			for (int j = 0; j < this.dataGridView21.Rows.Count - 1; j++)
			{
				string text2 = "";
				for (int i = 0; i < this.dataGridView21.Columns.Count; i++)
				{
					text2 = text2 + "," + Convert.ToString(this.dataGridView21.Rows[j].Cells[i].Value);
				}
				text2 = text2.Remove(0, 1);
				streamWriter.WriteLine(text2);
			}
			streamWriter.Close();
			MessageBox.Show("保存成功！");
		}

		/// <summary>
		/// Removes the selected node together with its saved file. The node list itself is only
		/// rewritten on disk by button156.
		/// </summary>
		private void button153_Click(object sender, EventArgs e)
		{
			if (this.treeView3.SelectedNode != null)
			{
				if (File.Exists(水利工程概算.docpath + "\\jcdj\\zycl\\" + this.treeView3.SelectedNode.Text + ".txt"))
				{
					File.Delete(水利工程概算.docpath + "\\jcdj\\zycl\\" + this.treeView3.SelectedNode.Text + ".txt");
				}
				this.treeView3.SelectedNode.Remove();
				return;
			}
			MessageBox.Show("选中要删除的节点！");
		}

		private void button150_Click(object sender, EventArgs e)
		{
			TreeNode treeNode = null;
			if (this.treeView3.SelectedNode.Text == "主要材料")
			{
				// The new material is added as a child of the first root node; a blank entry adds
				// nothing.
				string text = InputBox("添加节点对话框", "请输入要添加的材料名称：", "");
				if (text != "")
				{
					treeNode = this.treeView3.Nodes[0].Nodes.Add(text);
					return;
				}
			}
			else
			{
				MessageBox.Show("先选中主要材料再按添加按钮！");
			}
		}

		/// <summary>
		/// Lists every price line whose name contains the keyword. Unlike the tree load, concrete
		/// names are not excluded here.
		/// </summary>
		private void button154_Click(object sender, EventArgs e)
		{
			string text = this.textBox66.Text;
			if (text == "")
			{
				MessageBox.Show(" 请输入关键词！");
				return;
			}
			this.dataGridView18.Rows.Clear();
			int num = 0;
			// Rows follow clmcs order; a name with several price lines gives several rows, and a
			// name listed twice in clmcs gives its rows twice.
			for (int i = 0; i < this.clmcs.Count; i++)
			{
				if (this.clmcs[i].Contains(text))
				{
					for (int j = 0; j < this.cljgbs.Count; j++)
					{
						string[] array = this.cljgbs[j].Split(new char[]{','});
						if (array[1] == this.clmcs[i])
						{
							this.dataGridView18.Rows.Add();
							this.dataGridView18.Rows[num].Cells[0].Value = num + 1;
							this.dataGridView18.Rows[num].Cells[1].Value = array[1];
							this.dataGridView18.Rows[num].Cells[2].Value = array[2];
							this.dataGridView18.Rows[num].Cells[3].Value = array[8];
							this.dataGridView18.Rows[num].Cells[4].Value = array[3];
							this.dataGridView18.Rows[num].Cells[5].Value = array[5];
							this.dataGridView18.Rows[num].Cells[6].Value = array[7];
							this.dataGridView18.Rows[num].Cells[7].Value = array[6];
							this.dataGridView18.Rows[num].Cells[8].Value = true;
							num++;
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears the keyword and lists the price lines of every name in clmcs, with the same field
		/// mapping as the keyword search.
		/// </summary>
		private void button155_Click(object sender, EventArgs e)
		{
			this.textBox66.Text = "";
			this.dataGridView18.Rows.Clear();
			int num = 0;
			for (int i = 0; i < this.clmcs.Count; i++)
			{
				for (int j = 0; j < this.cljgbs.Count; j++)
				{
					string[] array = this.cljgbs[j].Split(new char[]{','});
					if (array[1] == this.clmcs[i])
					{
						this.dataGridView18.Rows.Add();
						this.dataGridView18.Rows[num].Cells[0].Value = num + 1;
						this.dataGridView18.Rows[num].Cells[1].Value = array[1];
						this.dataGridView18.Rows[num].Cells[2].Value = array[2];
						this.dataGridView18.Rows[num].Cells[3].Value = array[8];
						this.dataGridView18.Rows[num].Cells[4].Value = array[3];
						this.dataGridView18.Rows[num].Cells[5].Value = array[5];
						this.dataGridView18.Rows[num].Cells[6].Value = array[7];
						this.dataGridView18.Rows[num].Cells[7].Value = array[6];
						this.dataGridView18.Rows[num].Cells[8].Value = true;
						num++;
					}
				}
			}
		}

		private void button156_Click(object sender, EventArgs e)
		{
			// Writes one child name per line under the first root, in tree order. Nothing else
			// here reads this file back.
			StreamWriter streamWriter = new StreamWriter(水利工程概算.docpath + "\\jcdj\\zycl\\主材目录.txt", false, Encoding.UTF8);
			for (int i = 0; i < this.treeView3.Nodes[0].Nodes.Count; i++)
			{
				streamWriter.WriteLine(this.treeView3.Nodes[0].Nodes[i].Text);
			}
			streamWriter.Close();
		}

		private void button159_Click(object sender, EventArgs e)
		{
			// Turning on user-added rows lets the user type in new rows after a deletion;
			// button160 turns it off again before saving.
			this.dataGridView6.AllowUserToAddRows = true;
			if (this.dataGridView6.CurrentRow != null)
			{
				this.dataGridView6.Rows.RemoveAt(this.dataGridView6.CurrentRow.Index);
			}
		}

		private void button160_Click(object sender, EventArgs e)
		{
			// Turning off user-added rows removes the blank placeholder row, so the loop below
			// writes only real rows.
			this.dataGridView6.AllowUserToAddRows = false;
			StreamWriter streamWriter = new StreamWriter(水利工程概算.docpath + "\\jcdj\\砼所用材料.txt");
			for (int i = 0; i < this.dataGridView6.Rows.Count; i++)
			{
				string text = "";
				for (int j = 0; j <= 4; j++)
				{
					// Exactly five cells per row are saved. An empty cell is written as an empty
					// field.
					text = text + Convert.ToString(this.dataGridView6.Rows[i].Cells[j].Value) + ",";
				}
				// The last trailing comma is cut, so five cells give four separators. This
				// StreamWriter uses the default UTF-8 encoding with no byte-order mark, unlike the
				// files above.
				text = text.Substring(0, text.Length - 1);
				streamWriter.WriteLine(text);
			}
			streamWriter.Close();
			this.dataGridView24.AllowUserToAddRows = false;
			StreamWriter streamWriter2 = new StreamWriter(水利工程概算.docpath + "\\jcdj\\水泥砂浆所用材料.txt");
			for (int i = 0; i < this.dataGridView24.Rows.Count; i++)
			{
				string text = "";
				for (int j = 0; j <= 4; j++)
				{
					text = text + Convert.ToString(this.dataGridView24.Rows[i].Cells[j].Value) + ",";
				}
				text = text.Substring(0, text.Length - 1);
				streamWriter2.WriteLine(text);
			}
			streamWriter2.Close();
			MessageBox.Show("保存成功！");
		}

		private void button163_Click(object sender, EventArgs e)
		{
			this.dataGridView23.Rows.Clear();
			// Clearing the selection first makes setting index 7 raise a change event even when
			// that page is already showing.
			this.tabControl6.SelectedTab = null;
			this.tabControl6.SelectedIndex = 7;
		}

		private void button164_Click(object sender, EventArgs e)
		{
			// Removes every column from the end down to index 2, keeping the first two: with six
			// columns, indexes 5, 4, 3 and 2 go.
			for (int i = this.dataGridView21.Columns.Count - 1; i > 1; i--)
			{
				this.dataGridView21.Columns.RemoveAt(i);
			}
			if (File.Exists(水利工程概算.docpath + "\\gsfb\\主要工程量汇总表.txt"))
			{
				File.Delete(水利工程概算.docpath + "\\gsfb\\主要工程量汇总表.txt");
			}
			// Clearing the selection first makes sure that setting index 5 raises a change event,
			// even when tab 5 is already showing, so the summary page is rebuilt.
			this.tabControl1.SelectedIndex = 1;
			this.tabControl1.SelectedIndex = 4;
			this.tabControl6.SelectedTab = null;
			this.tabControl6.SelectedIndex = 5;
		}

		/// <summary>
		/// Saves dataGridView22 in the same layout as button147: a header line of column titles,
		/// then every row but the last.
		/// </summary>
		private void button158_Click(object sender, EventArgs e)
		{
			if (!Directory.Exists(水利工程概算.docpath + "\\gsfb"))
			{
				Directory.CreateDirectory(水利工程概算.docpath + "\\gsfb");
			}
			string text = "";
			for (int i = 0; i < this.dataGridView22.Columns.Count; i++)
			{
				text = text + "," + this.dataGridView22.Columns[i].HeaderText;
			}
			text = text.Remove(0, 1);
			StreamWriter streamWriter = new StreamWriter(水利工程概算.docpath + "\\gsfb\\主要材料量汇总表.txt", false, Encoding.UTF8);
			streamWriter.WriteLine(text);
			for (int j = 0; j < this.dataGridView22.Rows.Count - 1; j++)
			{
				string text2 = "";
				for (int i = 0; i < this.dataGridView22.Columns.Count; i++)
				{
					text2 = text2 + "," + Convert.ToString(this.dataGridView22.Rows[j].Cells[i].Value);
				}
				text2 = text2.Remove(0, 1);
				streamWriter.WriteLine(text2);
			}
			streamWriter.Close();
			MessageBox.Show("保存成功！");
		}

		private void button157_Click(object sender, EventArgs e)
		{
			// Resets the material-quantity grid to its first two columns and deletes its saved
			// file.
			for (int i = this.dataGridView22.Columns.Count - 1; i > 1; i--)
			{
				this.dataGridView22.Columns.RemoveAt(i);
			}
			if (File.Exists(水利工程概算.docpath + "\\gsfb\\主要材料量汇总表.txt"))
			{
				File.Delete(水利工程概算.docpath + "\\gsfb\\主要材料量汇总表.txt");
			}
			this.tabControl1.SelectedIndex = 1;
			this.tabControl1.SelectedIndex = 4;
			this.tabControl6.SelectedIndex = 6;
			// Tab 6 is already showing, so its handler is run directly, as a click on the tab runs
			// it: a change raised by code would not raise the page switches that the handler makes
			// to load the other pages first.
			this.tabControl6_SelectedIndexChanged(this.tabControl6, EventArgs.Empty);
		}
	}
}
