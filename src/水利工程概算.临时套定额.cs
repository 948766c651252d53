/*
 * Drives the water-conservancy bill grid dataGridView12 and three cascading pickers that attach a
 * norm item to a Revit element. A cell click selects and shows the element whose id is in column
 * 7, enables the context-menu items for the clicked column, opens the pickers under a column-4
 * cell, or folds the children of a column-0 chapter row. Choosing a category in comboBox53 lists
 * its folders in comboBox52. Choosing a folder sets jiepath and lists its item files in
 * comboBox51. Choosing an item parses that file and writes its parts and the rates into the
 * element's parameters. The pickers must be used in that order, since each handler reads the text
 * of the ones before it.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
	{
        /// <summary>
        /// Every click first disables the context-menu items, then re-enables only those valid for
        /// the clicked column, so no item stays enabled from an earlier click. 钢筋数量计算 is left
        /// as it is, as on the 建筑 bill: the rebar row's double-click turns it on for the clicks
        /// on the members that follow.
        /// </summary>
        private void dataGridView12_CellClick(object sender, DataGridViewCellEventArgs e)
        {
			复制定额编号ToolStripMenuItem.Enabled = false;
			清除定额编号ToolStripMenuItem.Enabled = false;
			粘贴定额编号ToolStripMenuItem.Enabled = false;
			工程数量调整ToolStripMenuItem.Enabled = false;
			工程数量修改ToolStripMenuItem.Enabled = false;
			合计数量扣除ToolStripMenuItem.Enabled = false;
			工程单位修改ToolStripMenuItem.Enabled = false;
			细部结构计算ToolStripMenuItem.Enabled = false;
			模板面积计算ToolStripMenuItem.Enabled = false;
			宿舍文化比例ToolStripMenuItem.Enabled = false;
			室外工程比例ToolStripMenuItem.Enabled = false;
			自定工程单价ToolStripMenuItem.Enabled = false;
			// Column 5 enables the custom unit price only for rows bound to an element, which the
			// code recognises by an id text in column 7 longer than three characters; the same
			// test recurs below.
			if (dataGridView12.CurrentCell.ColumnIndex == 5 && (Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value)).Length > 3)
            {
				自定工程单价ToolStripMenuItem.Enabled = true;
			}
			// 读模型钢筋量 is not reset at the top either, so after a 钢筋制安 row it stays off on later
			// clicks.
			if (Convert.ToString(dataGridView12.CurrentRow.Cells[0].Value).Contains("钢筋制安") && (Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value)).Length > 3)
			{ 
				钢筋数量计算ToolStripMenuItem.Enabled = true;
				读模型钢筋量ToolStripMenuItem.Enabled = false;
			}

			// Any column but 5 swaps the side panel back to elementHost1 and hides the column-5
			// editing controls.
			if (dataGridView12.CurrentCell.ColumnIndex != 5)
			{
				button10.Visible = true;
				elementHost1.Visible = true;
				dataGridView8.Visible = false;
				label109.Visible = false;
				label110.Visible = false;
				label111.Visible = false;
				textBox63.Visible = false;
				textBox64.Visible = false;
				textBox65.Visible = false;
				button97.Visible = false;
				button98.Visible = false;
				button103.Visible = false;
				groupBox22.Visible = false;
				groupBox23.Visible = false;
				pictureBox1.Visible = false;
			}
			// FullRowSelect is restored on each click; the chapter fold below switches it to
			// CellSelect.
			dataGridView12.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

			if (dataGridView12.CurrentRow != null)
			{
				if ((Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value)).Length > 3)
				{
					string id = Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value);
					int id1 = int.Parse(id);
					ElementId elemId = new ElementId(id1);

					Element elem11 = doc.GetElement(elemId);

					Autodesk.Revit.DB.View activeView = doc.ActiveView;
					// Selecting and showing happen only when the element exists and is not hidden
					// in the active view; otherwise the selection and label123 are left unchanged.
					if (elem11 != null && elem11.CanBeHidden(activeView))
					{
						if (!elem11.IsHidden(activeView))
						{
							ICollection<ElementId> elemIds = new List<ElementId>();
							elemIds.Add(elemId);

							// The selection is set inside a transaction that is committed right
							// away, before ShowElements brings the element into view.
							Transaction trans4 = new Transaction(doc, "选择模型");
							Selection sel = uidoc.Selection;
							trans4.Start();
							//让构件处于被选择状态
							sel.SetElementIds(elemIds);
							trans4.Commit();
							//捕捉到此构件
							// ShowElements is given the element id, so any element kind can be shown.
							uidoc.ShowElements(elemId);

							label123.Visible = true;
							// label123 shows the element's 名称 parameter, or empty text when the
							// element has none.
							Parameter mcParam = elem11.LookupParameter("名称");
							label123.Text = mcParam != null ? mcParam.AsString() : "";
						}
					}
				}
				else
				{
					// Rows without an element id hide the name label.
					label123.Visible = false;
				}
			}

			// Column 2 enables unit editing and column 3 the three quantity items, again only for
			// element rows; other columns switch them off.
			if (dataGridView12.CurrentCell.ColumnIndex == 2 && (Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value)).Length > 3)
            {
				工程单位修改ToolStripMenuItem.Enabled = true;
			}
			else
            {
				工程单位修改ToolStripMenuItem.Enabled = false;
			}
			if (dataGridView12.CurrentCell.ColumnIndex == 3 && (Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value)).Length > 3)
			{
				工程数量调整ToolStripMenuItem.Enabled = true;
				工程数量修改ToolStripMenuItem.Enabled = true;
				合计数量扣除ToolStripMenuItem.Enabled = true;
			}
			else
            {
				工程数量调整ToolStripMenuItem.Enabled = false;
				工程数量修改ToolStripMenuItem.Enabled = false;
				合计数量扣除ToolStripMenuItem.Enabled = false;
			}
			// Leaving column 4 hides the three pickers and their labels and restores tabControl2
			// to its stored width w1.
			if (!(dataGridView12.CurrentCell.ColumnIndex == 4))
            {
				label134.Visible = false;
				label133.Visible = false;
				label132.Visible = false;
				comboBox53.Visible = false;
				comboBox52.Visible = false;
				comboBox51.Visible = false;
				tabControl2.Width = w1;
			}

			if (dataGridView12.CurrentCell.ColumnIndex == 4 && (Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value)).Length > 3)
			{
				// k is reset so the auxiliary-item step in comboBox51_SelectedIndexChanged starts
				// from the first entry.
				k = 0;
				comboBox53.DroppedDown = false;
				if (Convert.ToString(dataGridView12.CurrentRow.Cells[4].Value) != "")
				{
					复制定额编号ToolStripMenuItem.Enabled = true;
					清除定额编号ToolStripMenuItem.Enabled = true;
				}
				else
				{
					复制定额编号ToolStripMenuItem.Enabled = false;
					清除定额编号ToolStripMenuItem.Enabled = false;
				}
				// Paste is allowed only while the copied cell fzcell is still marked red.
				if (fzcell != null)
				{
					粘贴定额编号ToolStripMenuItem.Enabled = fzcell.Style.BackColor == System.Drawing.Color.Red;
				}
				// The pickers are placed from the summed widths of the displayed columns left of
				// the cell and the summed heights from the first displayed row through the row
				// after the clicked one. Example: first displayed row 10 and clicked row 12 sum
				// rows 10 to 13; l then adds the row-header width and half the clicked column's
				// width, less 6.
				int w = 0;
				for (int i = dataGridView12.FirstDisplayedCell.ColumnIndex; i < e.ColumnIndex; i++)
				{
					w += dataGridView12.Columns[i].Width;
				}
				int h = 0;
				for (int i = dataGridView12.FirstDisplayedCell.RowIndex; i < e.RowIndex + 2; i++)
				{
					h += dataGridView12.Rows[i].Height;
				}
				double l = dataGridView12.RowHeadersWidth + w + dataGridView12.Columns[dataGridView12.CurrentCell.ColumnIndex].Width / 2 - 6;
				double t = dataGridView12.ColumnHeadersHeight + h - 5;

				// The three pickers sit side by side, each with its label 15 pixels above, and
				// tabControl2 is widened to reach past them.
				label134.Visible = true;
				label133.Visible = true;
				label132.Visible = true;
				comboBox53.Visible = true;
				comboBox52.Visible = true;
				comboBox51.Visible = true;

				label134.Left = Convert.ToInt32(l);
				label134.Top = Convert.ToInt32(t - 15);
				comboBox53.Left = Convert.ToInt32(l);
				comboBox53.Top = Convert.ToInt32(t);

				label133.Left = Convert.ToInt32(l + comboBox53.Width);
				label133.Top = Convert.ToInt32(t - 15);
				comboBox52.Left = Convert.ToInt32(l + comboBox53.Width);
				comboBox52.Top = Convert.ToInt32(t);

				label132.Left = Convert.ToInt32(l + comboBox53.Width + comboBox52.Width);
				label132.Top = Convert.ToInt32(t - 15);
				comboBox51.Left = Convert.ToInt32(l + comboBox53.Width + comboBox52.Width);
				comboBox51.Top = Convert.ToInt32(t);
				tabControl2.Width = Convert.ToInt32(l + comboBox53.Width + comboBox52.Width + comboBox52.Width + 10);

				#region 单元格选择对应定额类型
				// Every keyword test below runs, so a later match overrides an earlier one:
				// "混凝土垫层" first gets index 2 for 垫层 and ends at 3 for 混凝土. When the index changes,
				// setting SelectedIndex raises comboBox53_SelectedIndexChanged, which refills
				// comboBox52.
				string a = Convert.ToString(dataGridView12.CurrentRow.Cells[1].Value);
				//=== 选择土方定额类型
				if (a.Contains("土方开挖"))
				{
					comboBox53.SelectedIndex = 0;
				}
				//=== 选择石方定额类型
				if (a.Contains("石方开挖"))
				{
					comboBox53.SelectedIndex = 1;
				}
				//=== 选择砌体定额类型
				if (a.Contains("砌") || a.Contains("筑") || a.Contains("填") || a.Contains("压") || a.Contains("垫层"))
				{
					comboBox53.SelectedIndex = 2;
				}
				//=== 选择混凝土定额类型
				if (a.Contains("混凝土"))
				{
					comboBox53.SelectedIndex = 3;
					// For concrete, comboBox51 is filled straight from the category's subfolders,
					// leaving out the mixing and transport folders.
					string fpath = dekmcpath + "\\" + comboBox53.Text;
					DirectoryInfo folder = new DirectoryInfo(fpath);
					//获取目录、文件对象
					DirectoryInfo[] dictures = folder.GetDirectories();
					comboBox51.Items.Clear();
					foreach (DirectoryInfo item in dictures)
					{
						if (!(item.Name.Contains("拌制") || item.Name.Contains("运混凝土") || item.Name.Contains("运输")))
						{
							comboBox51.Items.Add(item.Name);
						}
					}
				}

				//=== 选择模板定额类型
				if (a.Contains("模板"))
				{
					comboBox53.SelectedIndex = 4;
				}

				// 选择灌浆类型
				if (a.Contains("灌浆"))
				{
					comboBox53.SelectedIndex = 6;
				}

				#endregion
			}
			else
            {
				复制定额编号ToolStripMenuItem.Enabled = false;
				清除定额编号ToolStripMenuItem.Enabled = false;
			}

			// Rows whose id text is shorter than three characters hide the pickers and restore w1.
			if (Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value).Length < 3)
			{
				label134.Visible = false;
				label133.Visible = false;
				label132.Visible = false;
				comboBox53.Visible = false;
				comboBox52.Visible = false;
				comboBox51.Visible = false;
				tabControl2.Width = w1;
			}

			#region 工程量清单简表中点击章节列，显示其包含的所有子项的工程部位

			if (dataGridView12.CurrentCell.ColumnIndex == 0)
			{
				int r0 = dataGridView12.CurrentCell.RowIndex;
				string fid = Convert.ToString(dataGridView12.Rows[r0].Cells[0].Value);
				for (int i = r0 + 1; i < dataGridView12.Rows.Count; i++)
                {
					string sid = Convert.ToString(dataGridView12.Rows[i].Cells[0].Value);
					string hh = Convert.ToString(dataGridView12.Rows[i].Cells[7].Value);//临时隐藏隶属子项
					if (sid.Length > fid.Length +1)
                    {
						if (sid.Substring(0, fid.Length+1) == fid + "." && !sid.Substring(fid.Length + 1).Contains("."))
                        {
							// Each child flips its visibility. The clicked cell turns red with
							// white text when a child is hidden, and back to white with black text
							// when one is shown.
							if (dataGridView12.Rows[i].Visible)
                            {
								dataGridView12.Rows[i].Visible = false;
								dataGridView12.SelectionMode = DataGridViewSelectionMode.CellSelect;
								dataGridView12.CurrentCell.Selected = false;
								dataGridView12.CurrentCell.Style.BackColor = System.Drawing.Color.Red;
								dataGridView12.CurrentCell.Style.ForeColor = System.Drawing.Color.White;
							}
                            else
                            {
								dataGridView12.Rows[i].Visible = true;
								dataGridView12.SelectionMode = DataGridViewSelectionMode.CellSelect;
								dataGridView12.CurrentCell.Selected = true;
								dataGridView12.CurrentCell.Style.BackColor = System.Drawing.Color.White;
								dataGridView12.CurrentCell.Style.ForeColor = System.Drawing.Color.Black;
							}
							//临时隐藏隶属子项
							if (hh.Contains("H"))
							{
								string lhh = hh.Replace("H", "").Trim();
								int hh1 = 0;
								if (lhh != "")
								{
									hh1 = int.Parse(lhh);
								}
								for (int j = i + 1; j <= i + hh1; j++)
								{
									if (!dataGridView12.Rows[i].Visible)
									{
										dataGridView12.Rows[j].Visible = false;
										dataGridView12.SelectionMode = DataGridViewSelectionMode.CellSelect;
										dataGridView12.CurrentCell.Selected = false;
										dataGridView12.CurrentCell.Style.BackColor = System.Drawing.Color.Red;
										dataGridView12.CurrentCell.Style.ForeColor = System.Drawing.Color.White;
									}
								}
							}
						}
					
					}
                }
				// The second pass brings the children in line with the first child it meets. If
				// that child is hidden, every direct child is hidden and the pass stops. If it is
				// visible, the inner loop checks only the first later row whose id is longer than
				// fid plus one character, and shows that row when it is a child.
				for (int i = r0 + 1; i < dataGridView12.Rows.Count; i++)
				{
					string sid = Convert.ToString(dataGridView12.Rows[i].Cells[0].Value);
					if (sid.Length > fid.Length + 1)
					{
						if (sid.Substring(0, fid.Length + 1) == fid + "." && !sid.Substring(fid.Length + 1).Contains("."))
						{
							if (dataGridView12.Rows[i].Visible)
							{
								for (int j = r0 + 1; j < dataGridView12.Rows.Count; j++)
								{
									string sid1 = Convert.ToString(dataGridView12.Rows[j].Cells[0].Value);
									if (sid1.Length > fid.Length + 1)
									{
										if (sid1.Substring(0, fid.Length + 1) == fid + "." && !sid1.Substring(fid.Length + 1).Contains("."))
										{
											dataGridView12.Rows[j].Visible = true;
											dataGridView12.SelectionMode = DataGridViewSelectionMode.CellSelect;
											dataGridView12.CurrentCell.Selected = true;
											dataGridView12.CurrentCell.Style.BackColor = System.Drawing.Color.White;
											dataGridView12.CurrentCell.Style.ForeColor = System.Drawing.Color.Black;
										}
										break;
									}
								}
							}
							else
                            {
								for (int j = r0 + 1; j < dataGridView12.Rows.Count; j++)
								{
									string sid1 = Convert.ToString(dataGridView12.Rows[j].Cells[0].Value);
									if (sid1.Length > fid.Length + 1)
									{
										if (sid1.Substring(0, fid.Length + 1) == fid + "." && !sid1.Substring(fid.Length + 1).Contains("."))
										{
											dataGridView12.Rows[j].Visible = false;
											dataGridView12.SelectionMode = DataGridViewSelectionMode.CellSelect;
											dataGridView12.CurrentCell.Selected = false;
											dataGridView12.CurrentCell.Style.BackColor = System.Drawing.Color.Red;
											dataGridView12.CurrentCell.Style.ForeColor = System.Drawing.Color.White;
										}
									}
								}
								break;
							}
						}
					}
				}
			}
			#endregion

		}
        /// <summary>
        /// Lists the subfolders of the chosen category under dekmcpath as sections in comboBox52
        /// and clears the text of both lower pickers; comboBox51's items are left as they are.
        /// </summary>
        private void comboBox53_SelectedIndexChanged(object sender, EventArgs e)
        {
			string fpath = dekmcpath + "\\" + comboBox53.Text;
			DirectoryInfo folder = new DirectoryInfo(fpath);
			//获取目录、文件对象
			DirectoryInfo[] dictures = folder.GetDirectories();
			comboBox52.Text = "";
			comboBox51.Text = "";
			comboBox52.Items.Clear();
			foreach (DirectoryInfo item in dictures)
			{
				comboBox52.Items.Add(item.Name);
			}
			
		}
        private void comboBox52_SelectedIndexChanged(object sender, EventArgs e)
        {
			// jiepath keeps the chosen section folder for comboBox51_SelectedIndexChanged, which
			// reads both the item file and the section's own file from it.
			jiepath = dekmcpath + "\\" + comboBox53.Text + "\\" + comboBox52.Text;
			DirectoryInfo folder = new DirectoryInfo(jiepath);
			FileInfo[] files = folder.GetFiles();//获取指定文件下的所有文件(html,txt,png...)
			comboBox51.Items.Clear();
			foreach (FileInfo item in files)
            {
				// Files whose names contain the section name, such as the section's own text file,
				// and the 上一个添加的定额名称 file are left out, so only item files are listed, without
				// their .txt extension.
				if (!(item.Name.Contains("上一个添加的定额名称") || item.Name.Contains(comboBox52.Text)))
				{
					comboBox51.Items.Add(item.Name.Replace(".txt",""));
				}
			}
		}
        /// <summary>
        /// Parses the chosen item's text file in a fixed line order and writes its parts and the
        /// four rates into parameters of the element whose id is in column 7, then puts the item
        /// number in the cell.
        /// </summary>
        private void comboBox51_SelectedIndexChanged(object sender, EventArgs e)
        {
			dataGridView12.Focus();
			dataGridView12.CurrentCell.Selected = true;
			dataGridView12.CurrentCell.ToolTipText = comboBox51.Text;

			string de = "";

			// de takes the whole section file, which is later written as 工序.
			de = System.IO.File.ReadAllText(jiepath + "\\" + comboBox52.Text + ".txt");
			string path = jiepath + "\\" + comboBox51.Text + ".txt"; ;
			StreamReader il = new StreamReader(path);
			//编号、定额名称和计量单位
			string adhnp = il.ReadLine() + "," + comboBox51.Text.Substring(5);
			string bdhnp = "";
			for (int i = 1; i <= 4; i++)
			{
				bdhnp = bdhnp + ";" + il.ReadLine();
			}
			bdhnp = il.ReadLine() + bdhnp;
			string cdhnp = il.ReadLine();
			string bd2 = cdhnp;
			string[] gs = bd2.Split(',');
			int d = int.Parse(gs[0].Replace("材料", "").Trim());
			string defhg = "";
			//工料机及损耗
			for (int i = 1; i <= d; i++)
			{
				string ed = il.ReadLine();
				string bd = ed;
				string[] fs = bd.Split(',');
				if (fs[2] != "")
				{
					//获得混凝土和砂浆的强度
					if (fs[0].Contains("混凝土") || fs[0].Contains("砂浆"))
					{
						string dca = Convert.ToString(dataGridView12.CurrentRow.Cells[1].Value);
						// Concrete and mortar entries take their grade from the row's column-1
						// text: "C" with the next two characters, or "M" with the next three,
						// cutting off a trailing 浆. Example: "C25混凝土衬砌" turns "混凝土,x,y" into
						// "C25混凝土,x,y", and "M10浆砌石" gives "M10". Only the first three fields are
						// kept.
						if (dca.Contains("混凝土") && dca.Contains("C"))
						{
							int ca = dca.IndexOf("C");
							string qd = dca.Substring(ca, 3);
							ed = qd + fs[0] + "," + fs[1] + "," + fs[2];
						}
						if (dca.Contains("M") && dca.Contains("浆"))
						{
							int ca = dca.IndexOf("M");
							string qd = dca.Substring(ca, 4);
							if (qd.Substring(3) == "浆")
							{
								qd = qd.Remove(3);
							}
							ed = qd + fs[0] + "," + fs[1] + "," + fs[2];
						}
					}

					// Each kept entry is added as "," + entry + ";" and the last ";" is removed,
					// so two entries A and B give ",A;,B".
					defhg = defhg + "," + ed + ";";
				}
			}
			if (defhg != "")
			{
				defhg = defhg.Remove(defhg.Length - 1);
			}
			string ded = il.ReadLine();
			string bf4 = ded;
			string[] fg = bf4.Split(',');
			// A 机械 count line follows, then that many machine entries, joined the same way without
			// filtering.
			int ee = int.Parse(fg[0].Replace("机械", "").Trim());
			string edfhg = "";
			for (int i = 1; i <= ee; i++)
			{
				edfhg = edfhg + "," + il.ReadLine() + ";";
			}
			if (edfhg != "")
			{
				edfhg = edfhg.Remove(edfhg.Length - 1);
			}
			string fdfhg = "";
			string ffdfhg = "";
			// All remaining non-empty lines are auxiliary items, each written as "," + line and
			// joined by "&".
			while ((fdfhg = il.ReadLine()) != null)
			{
				if (fdfhg != "")
				{
					ffdfhg = ffdfhg + "," + fdfhg + "&";
				}

			}
			il.Close();
			if (ffdfhg != "")
			{
				ffdfhg = ffdfhg.Remove(ffdfhg.Length - 1);
			}

			nameid = Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value);

			#region 添加或修改共用参数

			// The static fields are set before Execute reads them. A zero in 有无参数.gs leads to
			// adding the eight parameters listed here to the element before any of them is
			// written.
			有无参数.elemid = nameid;
			有无参数.csmc = "定额";
			有无参数 cspanduan = new 有无参数();
			cspanduan.Execute(cmdDataForm, ref msgForm, elementsForm);
			int b = 有无参数.gs;

			添加参数 cs = new 添加参数();
			添加参数.elemid = nameid;
			if (b == 0)
			{
				添加参数.csmc[1] = "定额";
				添加参数.csmc[2] = "人工";
				添加参数.csmc[3] = "材料";
				添加参数.csmc[4] = "机械";
				添加参数.csmc[5] = "配合";
				添加参数.csmc[6] = "工序";
				添加参数.csmc[7] = "费率";
				添加参数.csmc[8] = "工程单价";
				添加参数.csgs = 8;
				cs.Execute(cmdDataForm, ref msgForm, elementsForm);
			}
			#endregion

			#region 提取各项费率

			ElementId ff = GlobalParametersManager.FindByName(doc, "其他直接费率");
			ElementId gg = GlobalParametersManager.FindByName(doc, "利润率");
			ElementId hh = GlobalParametersManager.FindByName(doc, "税率");
			// As on the building tab, nothing is written until the three global rates exist.
			if (ff.ToString() == "-1" || gg.ToString() == "-1" || hh.ToString() == "-1")
			{
				MessageBox.Show("先点击“费率表”按钮设置费率！");
				return;
			}
			// 其他直接费率 is the last comma field of its global string value, so "a,b,3" gives "3"; 利润率
			// and 税率 are taken whole.
			GlobalParameter ii = doc.GetElement(ff) as GlobalParameter;
			StringParameterValue parameter = ii.GetValue() as StringParameterValue;
			string jj = parameter.Value;
			string[] kk = jj.Split(',');
			string 其他直接费率 = kk[kk.Length-1];
			GlobalParameter ll = doc.GetElement(gg) as GlobalParameter;
			StringParameterValue mm = ll.GetValue() as StringParameterValue;
			string 利润率 = mm.Value;
			GlobalParameter nn = doc.GetElement(hh) as GlobalParameter;
			StringParameterValue oo = nn.GetValue() as StringParameterValue;
			string 税率 = oo.Value;
			string[] zjfx = new string[15];
			// Lines 1–13 of 间接费率.txt go into zjfx[1..13]. Each line holds comma-separated rates
			// per project type: hub is 0, water diversion is 1, river course is 2. Without the file
			// nothing is written, as on the building tab.
			if (File.Exists(docpath + "\\" + "间接费率.txt"))
			{
				StreamReader pp = new StreamReader(docpath + "\\" + "间接费率.txt");
				for (int i = 1; i <= 13; i++)
				{
					zjfx[i] = pp.ReadLine();
				}
				pp.Close();
			}
			else
			{
				MessageBox.Show("点击“费率表”按钮设置间接费率！");
				return;
			}
			string 间接费率 = "";
			// The first digit of the item number picks the indirect-rate line. A digit outside 1–9
			// leaves g = 0, which has no line, and nothing is written.
			string c = comboBox51.Text.Substring(0, 1);
			int g = 0;
			switch (c)
			{
				case "1":
					g = 1;
					break;
				case "2":
					g = 2;
					break;
				case "3":
					g = 2;
					if (comboBox333.Text.Contains("土料"))
					{
						g = 1;//土料压实加工
					}
					break;
				case "4":
					g = 5;
					if (comboBox333.Text.Contains("钢筋"))
					{
						g = 6;//钢筋
					}
					break;
				case "5":
					g = 4;
					break;
				case "6":
					g = 3;
					break;
				case "7":
					g = 7;
					break;
				case "8":
					g = 9;
					break;
				case "9":
					g = 12;//材料补差
					break;
				default:
					break;
			}
			int hh2 = 0;
			// An unlisted project type leaves column 0, the 枢纽工程 rate.
			switch (comboBox38.Text)
            {
				case "枢纽工程":
					hh2 = 0;
					break;
				case "引水工程":
					hh2 = 1;
					break;
				case "河道工程":
					hh2 = 2;
					break;
				default:
					break;
			}
			if (g == 0)
			{
				MessageBox.Show("定额编号的首位不是1～9，没有对应的间接费率！");
				return;
			}
			间接费率 = zjfx[g].Split(',')[hh2];
			// The four rates are stored in this order: other direct, indirect, profit, tax.
			string rerecv = 其他直接费率 + "," + 间接费率 + "," + 利润率 + "," + 税率 ;
			#endregion

			// 费率 is written and the document saved before the item's parts are written; any return
			// above leaves all of them unwritten.
			修改参数 cs1 = new 修改参数();
			修改参数.elemid = nameid;
			修改参数.csmc = "费率";
			修改参数.csz = rerecv;
			cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

			doc.Save();

			修改参数.elemid = nameid;
			修改参数.csmc = "定额";
			修改参数.csz = adhnp;
			cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

			修改参数.csmc = "人工";
			修改参数.csz = bdhnp;
			cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

			修改参数.csmc = "材料";
			修改参数.csz = defhg;
			cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

			修改参数.csmc = "机械";
			修改参数.csz = edfhg;
			cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

			修改参数.csmc = "配合";
			修改参数.csz = ffdfhg;
			cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

			修改参数.csmc = "工序";
			修改参数.csz = de;
			cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

			// The cell shows the five-character item number, but it is blanked again when
			// auxiliary items exist.
			dataGridView12.CurrentCell.Value = comboBox51.Text.Substring(0,5);

			#region 计算配合定额数量

			if (ffdfhg!="")
            {
				dataGridView12.CurrentCell.Value = "";
				// phgx holds the auxiliary entries and phsl their count. With k at 0 from the cell
				// click, phgxmc is the first field of the first entry, taken at index 1 because
				// each entry starts with a comma, and it is passed to tphde1.
				phgx = ffdfhg.Split('&');
				phsl = phgx.Length;
				phgxmc = phgx[k].Split(',')[1];
				tphde1(phgxmc);
			}
            else
            {
				// Without auxiliary items, the six 配合 parameters are set to empty, but only when
				// the element already has 配合定额.
				有无参数.csmc = "配合定额";
				cspanduan.Execute(cmdDataForm, ref msgForm, elementsForm);
				int gx = 有无参数.gs;
				if (gx > 0)
				{
					修改参数.csmc = "配合定额";
					修改参数.csz = "";
					cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

					修改参数.csmc = "配合人工";
					修改参数.csz = "";
					cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

					修改参数.csmc = "配合材料";
					修改参数.csz = "";
					cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

					修改参数.csmc = "配合机械";
					修改参数.csz = "";
					cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

					修改参数.csmc = "配合单价";
					修改参数.csz = "";
					cs1.Execute(cmdDataForm, ref msgForm, elementsForm);

					修改参数.csmc = "配合工序";
					修改参数.csz = "";
					cs1.Execute(cmdDataForm, ref msgForm, elementsForm);
				}
			}

			#endregion


			// The pickers are hidden once the item is applied; an early return leaves them open.
			label134.Visible = false;
			label133.Visible = false;
			label132.Visible = false;
			comboBox51.Visible = false;
			comboBox52.Visible = false;
			comboBox53.Visible = false;
			comboBox52.DroppedDown = false;

		}
	}
}
