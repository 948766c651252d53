/*
 * Lays out three picker combo boxes and their labels just under the entered cell of
 * dataGridView2's column 4, and preselects a category in comboBox444 from keywords in that row's
 * column 1 text. It also fills a grid with a fixed outline of equipment and installation items for
 * one of three project types, through jd. The other handlers are small: comboBox5 opens and closes
 * its list on hover, and comboBox38 locks itself once chosen, copies its index to comboBox12 and
 * writes that index to a text file. The handlers depend on fields not declared here, namely w1, k,
 * dekmcpath and docpath.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Security.Policy;
using Microsoft.Win32;
using System.Data.Common;
using System.Drawing.Imaging;
using System.Security.Principal;
using static 造价.水利工程概算;
using System.Data.SqlClient;
using System.IO.Compression;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Diagnostics.Tracing;
namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        private void dataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)//输入框事件
        {
            // Entering any column other than 4 hides all six picker controls and restores
            // tabControl2 to the stored width w1. The "H" check at the end of the method can hide
            // them again even for column 4.
            if (dataGridView2.CurrentCell.ColumnIndex != 4)
            {
                label8.Visible = false;
                label7.Visible = false;
                label4.Visible = false;
                comboBox444.Visible = false;
                comboBox222.Visible = false;
                comboBox333.Visible = false;
                tabControl2.Width = w1;
            }
            // For column 4, the picker position is computed in pixels relative to the grid's
            // visible area. It is worked out from the first displayed column and row, not from
            // column 0 and row 0, so scrolling changes the result.
            if (dataGridView2.CurrentCell.ColumnIndex == 4)
            {
                k = 0;
                // Any open list on comboBox222 is closed before the control is moved and possibly
                // refilled below.
                comboBox222.DroppedDown = false;
                // x1 adds up the widths of the visible columns to the left of the entered column.
                // For example, if the first displayed column is 0 and columns 0 to 3 are 40, 100,
                // 80 and 60 pixels wide, entering column 4 gives x1 = 280.
                int x1 = 0;
                for (int j = dataGridView2.FirstDisplayedCell.ColumnIndex; j < e.ColumnIndex; j++)
                {
                    x1 = x1 + dataGridView2.Columns[j].Width;
                }
                int x2 = 0;
                // The loop stops at e.RowIndex + 2, so it also counts the current row and the row
                // below it. With 22-pixel rows, the first visible row at 0 and the current row at
                // 3, x2 = 5 × 22 = 110, which places the pickers under the next row and leaves the
                // current cell visible. If the current row is the last row, the count stops at
                // that row.
                for (int j = dataGridView2.FirstDisplayedCell.RowIndex; j < Math.Min(e.RowIndex + 2, dataGridView2.Rows.Count); j++)
                {
                    x2 = x2 + dataGridView2.Rows[j].Height;
                }
                // The left edge is the row header width, plus x1, plus half the current column
                // width, minus 6, so the first picker starts near the middle of the cell. With a
                // 41-pixel row header, x1 = 280 and a 100-pixel column, x3 = 41 + 280 + 50 − 6 =
                // 365.
                int x3 = dataGridView2.RowHeadersWidth + x1 + dataGridView2.Columns[dataGridView2.CurrentCell.ColumnIndex].Width / 2 - 6;
                // The top edge is the column header height plus x2, minus 5. With a 23-pixel
                // header and x2 = 110, x4 = 128.
                int x4 = dataGridView2.ColumnHeadersHeight + x2 - 5;
                label8.Visible = true;
                label7.Visible = true;
                label4.Visible = true;
                comboBox444.Visible = true;
                comboBox222.Visible = true;
                comboBox333.Visible = true;
                // Each label sits 15 pixels above its combo box. The three boxes are laid out left
                // to right with no gap: comboBox444 at x3, comboBox222 at x3 plus the first box's
                // width, and comboBox333 after both.
                label8.Left = x3;
                label8.Top = x4 - 15;
                comboBox444.Left = x3;
                comboBox444.Top = x4;
                label7.Left = x3 + comboBox444.Width;
                label7.Top = x4 - 15;
                comboBox222.Left = x3 + comboBox444.Width;
                comboBox222.Top = x4;
                label4.Left = x3 + comboBox444.Width + comboBox222.Width;
                label4.Top = x4 - 15;
                comboBox333.Left = x3 + comboBox444.Width + comboBox222.Width;
                comboBox333.Top = x4;
                // tabControl2 is widened to the right edge of comboBox333 plus 10 pixels. With x3
                // = 365 and three 120-pixel boxes, that is 365 + 360 + 10 = 735.
                tabControl2.Width = x3 + comboBox444.Width + comboBox222.Width + comboBox333.Width+10;
                // Convert.ToString turns a null cell into an empty string, so an empty description
                // matches none of the keywords below. In that case comboBox444 keeps whatever it
                // selected before.
                string shuju1 = Convert.ToString(dataGridView2.CurrentRow.Cells[1].Value);
                // The keyword blocks are separate ifs, not else-ifs, so a description that matches
                // several keywords ends on the last matching block. For example, "混凝土垫层" first
                // selects the 砌筑 item through 垫层, then the 混凝土 item. Inside each loop there is no
                // break, so if several items contain the keyword, the last one is selected.
                if (shuju1.Contains("土方开挖"))
                {

                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("土方开挖"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                }
                if (shuju1.Contains("石方开挖"))
                {
                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("石方开挖"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                }
                // Five different keywords, 砌, 筑, 填, 压 and 垫层, all lead to the comboBox444 item
                // that contains 砌筑.
                if (shuju1.Contains("砌") || shuju1.Contains("筑") || shuju1.Contains("填") || shuju1.Contains("压") || shuju1.Contains("垫层"))
                {
                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("砌筑"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                }
                // Only the concrete case reloads comboBox222 here. For every other keyword,
                // comboBox222 keeps the list it already had.
                if (shuju1.Contains("混凝土"))
                {
                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("混凝土"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                    // The subfolder is named after comboBox444's current text. If no item contains
                    // 混凝土, that text is whatever was selected before. GetDirectories throws if the
                    // folder does not exist, and because the clear comes after it, comboBox222's
                    // old items survive such a failure.
                    DirectoryInfo theFolder = new DirectoryInfo($"{dekmcpath}\\{comboBox444.Text}");
                    DirectoryInfo[] dir = theFolder.GetDirectories();
                    comboBox222.Items.Clear();
                    foreach (DirectoryInfo file in dir)
                    {
                        // Folders whose names contain 拌制, 运混凝土 or 运输 are left out, so only the
                        // remaining concrete subfolders are offered in comboBox222.
                        if (!file.Name.Contains("拌制") && !file.Name.Contains("运混凝土")&&!file.Name.Contains("运输"))
                        {
                            comboBox222.Items.Add(file.Name);
                        }
                    }

                }
                if (shuju1.Contains("模板"))
                {
                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("模板"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                }
                if (shuju1.Contains("灌浆"))
                {
                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("灌浆"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                }
            }
            // This check runs after the layout and preselection, whichever column was entered. A
            // row whose column 7 text contains "H" never shows the pickers, although for column 4
            // the selections made above still remain in the combo boxes.
            if (Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Contains("H"))
            {
                label8.Visible = false;
                label7.Visible = false;
                label4.Visible = false;
                comboBox444.Visible = false;
                comboBox222.Visible = false;
                comboBox333.Visible = false;
                tabControl2.Width = w1;
            }
        }
        /// <summary>
        /// MouseMove fires again and again while the pointer is over comboBox5, so its list is
        /// reopened on every move. The MouseLeave handler below closes it again.
        /// </summary>
        private void comboBox5_MouseMove(object sender, MouseEventArgs e)
        {
            comboBox5.DroppedDown = true;
        }

        private void comboBox5_MouseLeave(object sender, EventArgs e)
        {
            comboBox5.DroppedDown = false;
        }

        /// <summary>
        /// comboBox38 disables itself right after any selection, so it cannot be changed again
        /// through this control while it stays disabled.
        /// </summary>
        private void comboBox38_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox38.Enabled = false;
            // The same index is copied into comboBox12, which assumes both lists have items in the
            // same order. If comboBox12 has fewer items, setting SelectedIndex throws.
            comboBox12.SelectedIndex = comboBox38.SelectedIndex;
            // Only the index is saved, as plain text, and the file is overwritten each time.
            // Reading it back therefore needs the same item order in comboBox38.
            File.WriteAllText($"{docpath}\\工程性质.txt", comboBox38.SelectedIndex.ToString());
            label138.Text = comboBox38.Text;
        }

        /// <summary>
        /// Rebuilds the given grid as a fixed outline for the project type gcxz. Each row gets an
        /// outline code in column 0 and an item name in column 1, and any text other than the three
        /// case labels leaves the grid untouched. All other columns start empty.
        /// </summary>
        void jd(string gcxz, DataGridView dataGridView1)
        {
            switch (gcxz)
            {
                // This case produces 30 rows: the heading 贰, then groups 1 (1.1–1.6), 2 (2.1–2.3)
                // and 3 (3.1–3.17).
                case "枢纽工程":
                    // Clearing first makes sure no rows from an earlier template or user entry
                    // survive. The 1000 blank rows that follow are far more than any template
                    // fills, and the unused ones are removed further down.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Rows.Add(1000);
                    dataGridView1.Rows[0].Cells[0].Value = "贰";
                    dataGridView1.Rows[0].Cells[1].Value = "机电设备及安装工程";
                    dataGridView1.Rows[1].Cells[0].Value = "1";
                    dataGridView1.Rows[1].Cells[1].Value = "发电设备及安装工程";
                    dataGridView1.Rows[2].Cells[0].Value = "1.1";
                    dataGridView1.Rows[2].Cells[1].Value = "水轮机设备及安装工程";
                    dataGridView1.Rows[3].Cells[0].Value = "1.2";
                    dataGridView1.Rows[3].Cells[1].Value = "发电机设备及安装工程";
                    dataGridView1.Rows[4].Cells[0].Value = "1.3";
                    // Two statements share this line: the name for row 4, and the code "1.4" for
                    // row 5.
                    dataGridView1.Rows[4].Cells[1].Value = "主阀设备及安装工程"; dataGridView1.Rows[5].Cells[0].Value = "1.4";
                    dataGridView1.Rows[5].Cells[1].Value = "起重设备及安装工程";
                    dataGridView1.Rows[6].Cells[0].Value = "1.5";
                    dataGridView1.Rows[6].Cells[1].Value = "水力机械辅助设备及安装工程";
                    dataGridView1.Rows[7].Cells[0].Value = "1.6";
                    dataGridView1.Rows[7].Cells[1].Value = "电气设备及安装工程";
                    dataGridView1.Rows[8].Cells[0].Value = "2";
                    dataGridView1.Rows[8].Cells[1].Value = "升压变电设备及安装工程";
                    dataGridView1.Rows[9].Cells[0].Value = "2.1";
                    dataGridView1.Rows[9].Cells[1].Value = "主变压器设备及安装工程";
                    dataGridView1.Rows[10].Cells[0].Value = "2.2";
                    dataGridView1.Rows[10].Cells[1].Value = "高压电器设备及安装工程";
                    dataGridView1.Rows[11].Cells[0].Value = "2.3";
                    dataGridView1.Rows[11].Cells[1].Value = "一次拉线及其他安装工程";
                    dataGridView1.Rows[12].Cells[0].Value = "3";
                    dataGridView1.Rows[12].Cells[1].Value = "公用设备及安装工程";
                    dataGridView1.Rows[13].Cells[0].Value = "3.1";
                    dataGridView1.Rows[13].Cells[1].Value = "通信设备及安装工程";
                    dataGridView1.Rows[14].Cells[0].Value = "3.2";
                    dataGridView1.Rows[14].Cells[1].Value = "通风采暖设备及安装工程";
                    dataGridView1.Rows[15].Cells[0].Value = "3.3";
                    dataGridView1.Rows[15].Cells[1].Value = "机修设备及安装工程";
                    dataGridView1.Rows[16].Cells[0].Value = "3.4";
                    dataGridView1.Rows[16].Cells[1].Value = "计算机监控系统";
                    dataGridView1.Rows[17].Cells[0].Value = "3.5";
                    dataGridView1.Rows[17].Cells[1].Value = "工业电视系统";
                    dataGridView1.Rows[18].Cells[0].Value = "3.6";
                    dataGridView1.Rows[18].Cells[1].Value = "管理自动化系统";
                    dataGridView1.Rows[19].Cells[0].Value = "3.7";
                    dataGridView1.Rows[19].Cells[1].Value = "全厂接地及保护网";
                    dataGridView1.Rows[20].Cells[0].Value = "3.8";
                    dataGridView1.Rows[20].Cells[1].Value = "电梯设备及安装工程";
                    dataGridView1.Rows[21].Cells[0].Value = "3.9";
                    dataGridView1.Rows[21].Cells[1].Value = "坝区馈电设备及安装工程";
                    dataGridView1.Rows[22].Cells[0].Value = "3.10";
                    dataGridView1.Rows[22].Cells[1].Value = "厂坝区供水、排水、供热设备及安装工程";
                    dataGridView1.Rows[23].Cells[0].Value = "3.11";
                    dataGridView1.Rows[23].Cells[1].Value = "水文、泥沙监测设备及安装工程";
                    dataGridView1.Rows[24].Cells[0].Value = "3.12";
                    dataGridView1.Rows[24].Cells[1].Value = "水清自动测报系统设备及安装工程";
                    dataGridView1.Rows[25].Cells[0].Value = "3.13";
                    dataGridView1.Rows[25].Cells[1].Value = "视频安防监控设备及安装工程";
                    dataGridView1.Rows[26].Cells[0].Value = "3.14";
                    dataGridView1.Rows[26].Cells[1].Value = "安全监测设备及安装工程";
                    dataGridView1.Rows[27].Cells[0].Value = "3.15";
                    dataGridView1.Rows[27].Cells[1].Value = "消防设备";
                    dataGridView1.Rows[28].Cells[0].Value = "3.16";
                    dataGridView1.Rows[28].Cells[1].Value = "劳动安全与工业卫生设备及安装工程";
                    dataGridView1.Rows[29].Cells[0].Value = "3.17";
                    dataGridView1.Rows[29].Cells[1].Value = "交通设备";
                    // Rows with an empty code are removed. The loop runs backward so that
                    // RemoveAt, which shifts the later rows up, does not disturb the rows still to
                    // be checked. It starts at Count − 2, so the last row is never examined, and
                    // it stops before index 0, which always holds "贰". With 30 filled rows, every
                    // blank row from index 30 up to the next-to-last row is removed.
                    for (int i=dataGridView1.Rows.Count-2;i>0; i--)
                    {
                        if (Convert.ToString(dataGridView1.Rows[i].Cells[0].Value) == "") 
                        {
                            dataGridView1.Rows.RemoveAt(i);
                        }
                    }
                    // Every remaining row, headings and sub-items alike, gets bold 宋体 9pt. A new
                    // Font object is created for each row.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
                    }
                    break;
                // This case produces 29 rows: the heading, then groups 1 (1.1–1.6), 2 (2.1–2.2),
                // 3, 4 (4.1) and 5 (5.1–5.14). Group 3 has no sub-items.
                case "引水工程":
                    dataGridView1.Rows.Clear();
                    dataGridView1.Rows.Add(1000);
                    dataGridView1.Rows[0].Cells[0].Value = "贰";
                    dataGridView1.Rows[0].Cells[1].Value = "机电设备及安装工程";
                    dataGridView1.Rows[1].Cells[0].Value = "1";
                    dataGridView1.Rows[1].Cells[1].Value = "泵站设备及安装工程";
                    dataGridView1.Rows[2].Cells[0].Value = "1.1";
                    dataGridView1.Rows[2].Cells[1].Value = "水泵设备及安装工程";
                    dataGridView1.Rows[3].Cells[0].Value = "1.2";
                    dataGridView1.Rows[3].Cells[1].Value = "电动机设备及安装工程";
                    dataGridView1.Rows[4].Cells[0].Value = "1.3";
                    // As in the first case, this line also sets the code "1.4" for row 5.
                    dataGridView1.Rows[4].Cells[1].Value = "主阀设备及安装工程"; dataGridView1.Rows[5].Cells[0].Value = "1.4";
                    dataGridView1.Rows[5].Cells[1].Value = "起重设备及安装工程";
                    dataGridView1.Rows[6].Cells[0].Value = "1.5";
                    dataGridView1.Rows[6].Cells[1].Value = "水力机械辅助设备及安装工程";
                    dataGridView1.Rows[7].Cells[0].Value = "1.6";
                    dataGridView1.Rows[7].Cells[1].Value = "电气设备及安装工程";
                    dataGridView1.Rows[8].Cells[0].Value = "2";
                    dataGridView1.Rows[8].Cells[1].Value = "水闸设备及安装工程";
                    dataGridView1.Rows[9].Cells[0].Value = "2.1";
                    dataGridView1.Rows[9].Cells[1].Value = "电气一次设备及安装工程";
                    dataGridView1.Rows[10].Cells[0].Value = "2.2";
                    dataGridView1.Rows[10].Cells[1].Value = "电气二次设备及安装工程";
                    dataGridView1.Rows[11].Cells[0].Value = "3";
                    dataGridView1.Rows[11].Cells[1].Value = "电站设备及安装工程";
                    dataGridView1.Rows[12].Cells[0].Value = "4";
                    dataGridView1.Rows[12].Cells[1].Value = "供电设备及安装工程";
                    dataGridView1.Rows[13].Cells[0].Value = "4.1";
                    dataGridView1.Rows[13].Cells[1].Value = "变电站设备及安装工程";
                    dataGridView1.Rows[14].Cells[0].Value = "5";
                    dataGridView1.Rows[14].Cells[1].Value = "公用设备及安装工程";
                    dataGridView1.Rows[15].Cells[0].Value = "5.1";
                    dataGridView1.Rows[15].Cells[1].Value = "通信设备及安装工程";
                    dataGridView1.Rows[16].Cells[0].Value = "5.2";
                    dataGridView1.Rows[16].Cells[1].Value = "通风采暖设备及安装工程";
                    dataGridView1.Rows[17].Cells[0].Value = "5.3";
                    dataGridView1.Rows[17].Cells[1].Value = "机修设备及安装工程";
                    dataGridView1.Rows[18].Cells[0].Value = "5.4";
                    dataGridView1.Rows[18].Cells[1].Value = "计算机监控系统";
                    dataGridView1.Rows[19].Cells[0].Value = "5.5";
                    dataGridView1.Rows[19].Cells[1].Value = "管理自动化系统";
                    dataGridView1.Rows[20].Cells[0].Value = "5.6";
                    dataGridView1.Rows[20].Cells[1].Value = "全厂接地及保护网";
                    dataGridView1.Rows[21].Cells[0].Value = "5.7";
                    dataGridView1.Rows[21].Cells[1].Value = "厂坝区供水、排水、供热备及安装工程";
                    dataGridView1.Rows[22].Cells[0].Value = "5.8";
                    dataGridView1.Rows[22].Cells[1].Value = "水文、泥沙监测设备及安装工程";
                    dataGridView1.Rows[23].Cells[0].Value = "5.9";
                    dataGridView1.Rows[23].Cells[1].Value = "水情自动测报系统设备及安装工程";
                    dataGridView1.Rows[24].Cells[0].Value = "5.10";
                    dataGridView1.Rows[24].Cells[1].Value = "视频安防监控设备及安装工程";
                    dataGridView1.Rows[25].Cells[0].Value = "5.11";
                    dataGridView1.Rows[25].Cells[1].Value = "安全监测设备及安装工程";
                    dataGridView1.Rows[26].Cells[0].Value = "5.12";
                    dataGridView1.Rows[26].Cells[1].Value = "消防设备";
                    dataGridView1.Rows[27].Cells[0].Value = "5.13";
                    dataGridView1.Rows[27].Cells[1].Value = "劳动安全与工业卫生设备及安装工程";
                    dataGridView1.Rows[28].Cells[0].Value = "5.14";
                    dataGridView1.Rows[28].Cells[1].Value = "交通设备";

                    // This is the same backward removal of blank-coded rows as in the first case.
                    // It keeps the 29 filled rows plus the last row, which is never examined.
                    for (int i = dataGridView1.Rows.Count - 2; i > 0; i--)
                    {
                        if (Convert.ToString(dataGridView1.Rows[i].Cells[0].Value) == "")
                        {
                            dataGridView1.Rows.RemoveAt(i);
                        }
                    }
                    // As in the first case, all remaining rows are set in bold 宋体 9pt.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
                    }
                    break;
                // This case writes exactly the same 29 codes and names as the 引水工程 case. A change
                // to either list needs the same change here if the two are meant to stay
                // identical.
                case "河道工程":
                    dataGridView1.Rows.Clear();
                    dataGridView1.Rows.Add(1000);
                    dataGridView1.Rows[0].Cells[0].Value = "贰";
                    dataGridView1.Rows[0].Cells[1].Value = "机电设备及安装工程";
                    dataGridView1.Rows[1].Cells[0].Value = "1";
                    dataGridView1.Rows[1].Cells[1].Value = "泵站设备及安装工程";
                    dataGridView1.Rows[2].Cells[0].Value = "1.1";
                    dataGridView1.Rows[2].Cells[1].Value = "水泵设备及安装工程";
                    dataGridView1.Rows[3].Cells[0].Value = "1.2";
                    dataGridView1.Rows[3].Cells[1].Value = "电动机设备及安装工程";
                    dataGridView1.Rows[4].Cells[0].Value = "1.3";
                    // The name for row 4 and the code "1.4" for row 5 again share one line.
                    dataGridView1.Rows[4].Cells[1].Value = "主阀设备及安装工程"; dataGridView1.Rows[5].Cells[0].Value = "1.4";
                    dataGridView1.Rows[5].Cells[1].Value = "起重设备及安装工程";
                    dataGridView1.Rows[6].Cells[0].Value = "1.5";
                    dataGridView1.Rows[6].Cells[1].Value = "水力机械辅助设备及安装工程";
                    dataGridView1.Rows[7].Cells[0].Value = "1.6";
                    dataGridView1.Rows[7].Cells[1].Value = "电气设备及安装工程";
                    dataGridView1.Rows[8].Cells[0].Value = "2";
                    dataGridView1.Rows[8].Cells[1].Value = "水闸设备及安装工程";
                    dataGridView1.Rows[9].Cells[0].Value = "2.1";
                    dataGridView1.Rows[9].Cells[1].Value = "电气一次设备及安装工程";
                    dataGridView1.Rows[10].Cells[0].Value = "2.2";
                    dataGridView1.Rows[10].Cells[1].Value = "电气二次设备及安装工程";
                    dataGridView1.Rows[11].Cells[0].Value = "3";
                    dataGridView1.Rows[11].Cells[1].Value = "电站设备及安装工程";
                    dataGridView1.Rows[12].Cells[0].Value = "4";
                    dataGridView1.Rows[12].Cells[1].Value = "供电设备及安装工程";
                    dataGridView1.Rows[13].Cells[0].Value = "4.1";
                    dataGridView1.Rows[13].Cells[1].Value = "变电站设备及安装工程";
                    dataGridView1.Rows[14].Cells[0].Value = "5";
                    dataGridView1.Rows[14].Cells[1].Value = "公用设备及安装工程";
                    dataGridView1.Rows[15].Cells[0].Value = "5.1";
                    dataGridView1.Rows[15].Cells[1].Value = "通信设备及安装工程";
                    dataGridView1.Rows[16].Cells[0].Value = "5.2";
                    dataGridView1.Rows[16].Cells[1].Value = "通风采暖设备及安装工程";
                    dataGridView1.Rows[17].Cells[0].Value = "5.3";
                    dataGridView1.Rows[17].Cells[1].Value = "机修设备及安装工程";
                    dataGridView1.Rows[18].Cells[0].Value = "5.4";
                    dataGridView1.Rows[18].Cells[1].Value = "计算机监控系统";
                    dataGridView1.Rows[19].Cells[0].Value = "5.5";
                    dataGridView1.Rows[19].Cells[1].Value = "管理自动化系统";
                    dataGridView1.Rows[20].Cells[0].Value = "5.6";
                    dataGridView1.Rows[20].Cells[1].Value = "全厂接地及保护网";
                    dataGridView1.Rows[21].Cells[0].Value = "5.7";
                    dataGridView1.Rows[21].Cells[1].Value = "厂坝区供水、排水、供热备及安装工程";
                    dataGridView1.Rows[22].Cells[0].Value = "5.8";
                    dataGridView1.Rows[22].Cells[1].Value = "水文、泥沙监测设备及安装工程";
                    dataGridView1.Rows[23].Cells[0].Value = "5.9";
                    dataGridView1.Rows[23].Cells[1].Value = "水情自动测报系统设备及安装工程";
                    dataGridView1.Rows[24].Cells[0].Value = "5.10";
                    dataGridView1.Rows[24].Cells[1].Value = "视频安防监控设备及安装工程";
                    dataGridView1.Rows[25].Cells[0].Value = "5.11";
                    dataGridView1.Rows[25].Cells[1].Value = "安全监测设备及安装工程";
                    dataGridView1.Rows[26].Cells[0].Value = "5.12";
                    dataGridView1.Rows[26].Cells[1].Value = "消防设备";
                    dataGridView1.Rows[27].Cells[0].Value = "5.13";
                    dataGridView1.Rows[27].Cells[1].Value = "劳动安全与工业卫生设备及安装工程";
                    dataGridView1.Rows[28].Cells[0].Value = "5.14";
                    dataGridView1.Rows[28].Cells[1].Value = "交通设备";
                    // The cleanup starts at Count − 2 and stops before row 0, removing blank-coded
                    // rows from the bottom up as in the other two cases.
                    for (int i = dataGridView1.Rows.Count - 2; i > 0; i--)
                    {
                        if (Convert.ToString(dataGridView1.Rows[i].Cells[0].Value) == "")
                        {
                            dataGridView1.Rows.RemoveAt(i);
                        }
                    }
                    // Bold 宋体 9pt is applied to every row left after the cleanup, matching the
                    // other templates.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
                    }
                    break;

            }
        }
    }

}
