/*
 * Recomputes a unit-price table held in dataGridView8 and writes it back as named parameters.
 * button101_Click prices the current machine row from text files, rebuilds the machine and
 * material subtotals, then clicks button97. button97_Click runs a fixed percentage chain in rows
 * 0–10 for "%" tables on the "机电"/"金结" tabs; otherwise it calls dataValueChanged, which fills the
 * fee rows located by row-index members (jjfhh, lrhh, jchh, zzhh, sjhh). button103_Click turns the
 * table into strings, sends each one through 修改参数 by setting its static csmc/csz and calling
 * Execute, pushes the final price into the owning grid and, on its non-"%" paths, calls doc.Save.
 * The handlers share the row-index members, phsl, bsh and ValueChanged, so their call order
 * decides which rows are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Reflection.Emit;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Picks a path from the selected tab and the marker in row 0 column 3. A "%" table on
        /// "机电"/"金结" is computed here and the method returns. Any other "机电"/"金结" table goes to
        /// dataValueChanged with zj = 1, and every other tab with zj = 0.
        /// </summary>
        private void button97_Click(object sender, EventArgs e)
        {
            // Passed on as zy. 0 makes slz the base for the jjfhh fee and 1 makes rgf the base; on
            // "机电"/"金结", 1 also turns on the summing of rows zzhh+1..sjhh-1.
            int zj = 0;
            if (tabControl2.SelectedTab.Text == "机电" || tabControl2.SelectedTab.Text == "金结")
            {
                // Convert.ToString(null) returns "", so an empty marker cell is simply not "%" and
                // takes the dataValueChanged path.
                string tszz = Convert.ToString(dataGridView8.Rows[0].Cells[3].Value);
                if (tszz == "%")
                {
                    // Only the numbers matter in the "%" layout. Rows 2–5 are quantity×price
                    // products, row 1 is their sum, rows 6–9 are percentage fees, row 0 is a
                    // running total and row 10 is the grand figure.
                    int numbh = 0;
                    int jlf = 1;
                    int jlclf = 2;
                    int jlclj = 3;
                    int jlclfjlqt = 4;
                    int jlclfzc = 5;
                    int jlclfqt = 6;
                    int jlclfzh = 7;
                    int jyljf = 8;
                    int qylr = 9;
                    int sj = 10;
                    // Each of rows 2, 3, 4 and 5 gets column 4 × column 5 in column 6, for example
                    // 1.5 × 20 = 30. double.Parse throws on an empty cell, so all eight input
                    // cells must hold numbers.
                    double jlclfjl = double.Parse(Convert.ToString(dataGridView8.Rows[jlclf].Cells[4].Value));
                    double jlclfzhz = double.Parse(Convert.ToString(dataGridView8.Rows[jlclf].Cells[5].Value));
                    double jlclfqtje = jlclfjl * jlclfzhz;
                    dataGridView8.Rows[jlclf].Cells[6].Value = jlclfqtje;

                    double jlclfzc1 = double.Parse(Convert.ToString(dataGridView8.Rows[jlclj].Cells[4].Value));
                    double jlclfzc2 = double.Parse(Convert.ToString(dataGridView8.Rows[jlclj].Cells[5].Value));
                    double jlclfzcje = jlclfzc1 * jlclfzc2;
                    dataGridView8.Rows[jlclj].Cells[6].Value = jlclfzcje;

                    double jlclfzh1 = double.Parse(Convert.ToString(dataGridView8.Rows[jlclfjlqt].Cells[4].Value));
                    double jlclfzh2 = double.Parse(Convert.ToString(dataGridView8.Rows[jlclfjlqt].Cells[5].Value));
                    double jlclfzhje = jlclfzh1 * jlclfzh2;
                    dataGridView8.Rows[jlclfjlqt].Cells[6].Value = jlclfzhje;


                    double jlclfgs = double.Parse(Convert.ToString(dataGridView8.Rows[jlclfzc].Cells[4].Value));
                    double jlclfgz = double.Parse(Convert.ToString(dataGridView8.Rows[jlclfzc].Cells[5].Value));
                    double jlclfgtje = jlclfgs * jlclfgz;
                    dataGridView8.Rows[jlclfzc].Cells[6].Value = jlclfgtje;

                    // Row 1 is the sum of the four products without rounding, for example 30 + 10
                    // + 5 + 5 = 50.
                    double jlclslje = jlclfqtje + jlclfzcje + jlclfzhje + jlclfgtje;
                    dataGridView8.Rows[jlf].Cells[6].Value = jlclslje;

                    // Row 6 column 4 is a percentage of row 1, rounded to 2 places: 50 × 3 / 100 =
                    // 1.5, so row 0 becomes 51.5.
                    double jyjfl = double.Parse(Convert.ToString(dataGridView8.Rows[jlclfqt].Cells[4].Value));
                    double jyjflje = Math.Round(jlclslje * jyjfl / 100, 2);
                    dataGridView8.Rows[jlclfqt].Cells[6].Value = jyjflje;

                    double jllrgs = jlclslje + jyjflje;
                    dataGridView8.Rows[numbh].Cells[6].Value = jllrgs;

                    // This percentage is applied only to the row 2 product, not to the running
                    // total: 30 × 10 / 100 = 3.
                    double qylrl = double.Parse(Convert.ToString(dataGridView8.Rows[jlclfzh].Cells[4].Value));
                    double qylrje = Math.Round(jlclfqtje * qylrl / 100, 2);
                    dataGridView8.Rows[jlclfzh].Cells[6].Value = qylrje;

                    // Row 8 takes its percentage of row 0 plus row 7: (51.5 + 3) × 4 / 100 = 2.18.
                    double zflqz = double.Parse(Convert.ToString(dataGridView8.Rows[jyljf].Cells[4].Value));
                    double zflqzje = Math.Round((jllrgs + qylrje) * zflqz / 100, 2);
                    dataGridView8.Rows[jyljf].Cells[6].Value = zflqzje;

                    // Row 9 compounds on everything before it: (54.5 + 2.18) × 10 / 100 = 5.668,
                    // which rounds to 5.67.
                    double sjfl = double.Parse(Convert.ToString(dataGridView8.Rows[qylr].Cells[4].Value));
                    double sjfje = Math.Round((jllrgs + qylrje + zflqzje) * sjfl / 100, 2);
                    dataGridView8.Rows[qylr].Cells[6].Value = sjfje;

                    // Row 10 = 51.5 + 3 + 2.18 + 5.67 = 62.35. It is treated as a percent of the
                    // equipment price, and button103_Click reads this same cell.
                    double jlclfslz = jllrgs + qylrje + zflqzje + sjfje;
                    dataGridView8.Rows[sj].Cells[6].Value = jlclfslz;

                    if (tabControl2.SelectedTab.Text == "机电")
                    {
                        // The current equipment row's column 5 is the price; an empty cell counts
                        // as 0 but other non-numeric text throws. For 2000 × 62.35 / 100 = 1247,
                        // the result goes into whichever cell is current, and the tooltip records
                        // the percent used.
                        string jldjs = Convert.ToString(dataGridView9.CurrentRow.Cells[5].Value);
                        double jldj = 0;
                        if (jldjs != "")
                            jldj = double.Parse(jldjs);
                        double jlclfwjzj = Math.Round(jldj * jlclfslz / 100, 2);
                        dataGridView9.CurrentCell.Value = jlclfwjzj.ToString();
                        dataGridView9.CurrentCell.ToolTipText = "设备单价的" + jlclfslz.ToString() + "%";

                        this.button112.PerformClick();
                    }
                    if (tabControl2.SelectedTab.Text == "金结")
                    {
                        // Same steps on dataGridView11, followed by button113 instead of
                        // button112.
                        string jldjs = Convert.ToString(dataGridView11.CurrentRow.Cells[5].Value);
                        double jldj = 0;
                        if (jldjs != "")
                            jldj = double.Parse(jldjs);
                        double jlclfwjzj = Math.Round(jldj * jlclfslz / 100, 2);
                        dataGridView11.CurrentCell.Value = jlclfwjzj.ToString();
                        dataGridView11.CurrentCell.ToolTipText = "设备单价的" + jlclfslz.ToString() + "%";

                        this.button113.PerformClick();
                    }
                    // Returning here keeps dataValueChanged from overwriting rows 0–10 with the
                    // other layout.
                    return;
                }
                else
                {
                    zj = 1;
                }
            }
            else
            {
                zj = 0;
            }
            // dataValueChanged also reads jjfhh, lrhh, jchh, zzhh and sjhh directly from the
            // class, so all of these must already point at the current table's rows.
            dataValueChanged(dataGridView8, rgfhh, clfhh, jxfhh, phfhh, phsl, qtzjfhh, zj);
        }

        /// <summary>
        /// Fills column 6 of a fee cascade. It reads column-6 subtotals and column-4 percentages;
        /// rows 0 and 1 are fixed, and the other rows come from the arguments and the class's
        /// row-index members. Row sjhh+1 ends up holding the final total.
        /// </summary>
        private void dataValueChanged(DataGridView dataGridView1,int rgfhh, int clfhh, int jxfhh, int phfhh,int phsl,int qtzjfhh,int zy)
        {
            double rgf = 0;
            double clf = 0;
            double jxf = 0;
            double phf = 0;

            // These three column-6 cells must parse; an empty one throws. This is why
            // button101_Click writes "0" into an empty jxfhh total before parsing.
            rgf = double.Parse(Convert.ToString(dataGridView1.Rows[rgfhh].Cells[6].Value));
            clf = double.Parse(Convert.ToString(dataGridView1.Rows[clfhh].Cells[6].Value));
            jxf = double.Parse(Convert.ToString(dataGridView1.Rows[jxfhh].Cells[6].Value));
            // Sums column 6 of the phsl rows starting at phfhh and skips empty cells. For example,
            // phfhh = 20 and phsl = 2 read rows 20 and 21; phsl = 0 leaves phf at 0.
            if (phsl > 0)
            {
                for (int i = phfhh; i < phfhh + phsl; i++)
                {
                    if (Convert.ToString(dataGridView1.Rows[i].Cells[6].Value) != "")
                        phf = phf + double.Parse(Convert.ToString(dataGridView1.Rows[i].Cells[6].Value));
                }
            }
            dataGridView1.Rows[1].Cells[6].Value = rgf + clf + jxf + phf;

            double jlf = double.Parse(Convert.ToString(dataGridView1.Rows[1].Cells[6].Value));
            // Row qtzjfhh column 4 is a percent of row 1. With row 1 = 100 and 2%, this gives 2,
            // so row 0 = slz = 102.
            double jlqtzj = double.Parse(Convert.ToString(dataGridView1.Rows[qtzjfhh].Cells[4].Value));
            double jlqtzjje = Math.Round(jlf * jlqtzj / 100, 2);
            dataGridView1.Rows[qtzjfhh].Cells[6].Value = jlqtzjje;

            double slz = jlf + jlqtzjje;
            dataGridView1.Rows[0].Cells[6].Value = slz;

            // With zy 0 the base is slz, so 102 × 10% = 10.2; with zy 1 the base is rgf, so 40 ×
            // 10% = 4. Any other zy leaves the fee at 0.
            double jjfl = double.Parse(Convert.ToString(dataGridView1.Rows[jjfhh].Cells[4].Value));
            double jjfje=0;
            if (zy == 0)
            {
                jjfje = Math.Round(slz * jjfl / 100, 2);
            }
            else if(zy==1)
            {
                jjfje = Math.Round(rgf * jjfl / 100, 2);
            }
            dataGridView1.Rows[jjfhh].Cells[6].Value = jjfje;

   
            // The lrhh fee is taken on slz plus the jjfhh fee: (102 + 10.2) × 7 / 100 = 7.854,
            // which rounds to 7.85.
            double lr = double.Parse(Convert.ToString(dataGridView1.Rows[lrhh].Cells[4].Value));
            double lrje = Math.Round((slz + jjfje) * lr / 100, 2);
            dataGridView1.Rows[lrhh].Cells[6].Value = lrje;

            // Column 7 of the clfhh and jxfhh rows is copied into column 6 of rows jchh+1 and
            // jchh+2, with 0 when empty. Row jchh then holds their sum. button101_Click writes the
            // jxfhh row's column 7.
            string clzjs = Convert.ToString(dataGridView1.Rows[clfhh].Cells[7].Value);
            string jxzjs = Convert.ToString(dataGridView1.Rows[jxfhh].Cells[7].Value);
            if (clzjs!= "")
            {
                dataGridView1.Rows[jchh + 1].Cells[6].Value = dataGridView1.Rows[clfhh].Cells[7].Value;
            }
            else
            {
                dataGridView1.Rows[jchh + 1].Cells[6].Value = 0;
            }
            if (jxzjs != "")
            {
                dataGridView1.Rows[jchh + 2].Cells[6].Value = dataGridView1.Rows[jxfhh].Cells[7].Value;
            }
            else
            {
                dataGridView1.Rows[jchh + 2].Cells[6].Value = 0;
            }

            double clzj = double.Parse(Convert.ToString(dataGridView1.Rows[jchh + 1].Cells[6].Value));
            double jxzj = double.Parse(Convert.ToString(dataGridView1.Rows[jchh + 2].Cells[6].Value));
            double jczj = clzj + jxzj;
            dataGridView1.Rows[jchh].Cells[6].Value = jczj;
            // Only on "机电"/"金结" is row zzhh written. With zy 1 it gets the sum of the non-empty
            // rows strictly between zzhh and sjhh; otherwise it gets 0. On other tabs wjzj stays 0
            // and row zzhh is left untouched.
            double wjzj = 0;
            if (tabControl2.SelectedTab.Text == "机电" || tabControl2.SelectedTab.Text == "金结")
            {
                if (zy == 1)
                {
                    if (zzhh + 1 < sjhh)
                    {
                        for (int i = zzhh + 1; i < sjhh; i++)
                        {
                            if (Convert.ToString(dataGridView1.Rows[i].Cells[6].Value) != "")
                                wjzj = wjzj + double.Parse(Convert.ToString(dataGridView1.Rows[i].Cells[6].Value));
                        }
                    }
                }
                dataGridView1.Rows[zzhh].Cells[6].Value = wjzj;
            }

            // The sjhh percent covers every part before it: (102 + 10.2 + 7.85 + 0 + 0) × 9 / 100
            // = 10.8045, which rounds to 10.8. Row sjhh+1 then gets 130.85, the value
            // button103_Click saves as the price.
            double sjl = double.Parse(Convert.ToString(dataGridView1.Rows[sjhh].Cells[4].Value));
            double sjje = Math.Round((slz + jjfje + lrje + jczj+wjzj) * sjl / 100, 2);
            dataGridView1.Rows[sjhh].Cells[6].Value = sjje;


            dataGridView1.Rows[sjhh + 1].Cells[6].Value = slz + jjfje + lrje + jczj + wjzj + sjje;

        }

        /// <summary>
        /// Saves first through button103. It then copies the dataGridView8 rows whose column 2 cell
        /// is selected into dataGridView4, inserting them before the first row whose column 0
        /// contains "HNT", or at row 0 if none does.
        /// </summary>
        private void button100_Click(object sender, EventArgs e)
        {
            //dataGridView8新建
            this.button103.PerformClick();
            List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();

            for (int i = 0; i < dataGridView8.Rows.Count; i++)
                if (dataGridView8.Rows[i].Cells[2].Selected)
                    selectedRows.Add(dataGridView8.Rows[i]);

            if (selectedRows.Count == 0)
                MessageBox.Show("请选择需要新建的材料名称！");
            else
            {
                tabControl1.SelectedIndex = 2; tabControl3.SelectedIndex = 1;
                int hh = 0;
                for (int i = 0; i < dataGridView4.Rows.Count; i++)
                    if (Convert.ToString(dataGridView4.Rows[i].Cells[0].Value).Contains("HNT"))
                    { hh = i; break; }

                // Going backwards while inserting at the same index hh keeps the selected rows in
                // their original order. Each new row takes column 2 into column 1 and column 3
                // into column 2.
                for (int i = selectedRows.Count - 1; i >= 0; i--)
                {
                    dataGridView4.Rows.Insert(hh); dataGridView4.Rows[hh].Cells[1].Value = selectedRows[i].Cells[2].Value; dataGridView4.Rows[hh].Cells[2].Value = selectedRows[i].Cells[3].Value; dataGridView4.Rows[hh].Cells[1].Selected = true;
                }
                dataGridView4.FirstDisplayedScrollingRowIndex = hh;
            }
        }

        /// <summary>
        /// Works only when the current cell is in column 1 of a row with an index from 8+clsl to
        /// 8+clsl+jxsl. It prices that machine from text files, rebuilds the machine and material
        /// subtotals and row 1, and then clicks button97 for the fee cascade.
        /// </summary>
        private void button101_Click(object sender, EventArgs e)
        {
            if (dataGridView8.CurrentCell.ColumnIndex == 1 && dataGridView8.CurrentRow.Index > 7 + clsl && dataGridView8.CurrentRow.Index <= 8 + clsl + jxsl)
            {
                dataGridView8.CurrentRow.Cells[1].Value = comboBox35.Text;
                // Column 2 gets the comboBox36 text with every occurrence of the comboBox35 text
                // removed.
                dataGridView8.CurrentRow.Cells[2].Value = comboBox36.Text.Replace(comboBox35.Text, "");

                // Blank lines become "0" so they parse. The file may hold at most 16 lines, and it
                // needs at least 11, since jxs[3] to jxs[10] are parsed below and unread entries
                // stay null.
                StreamReader FileJX = new StreamReader(jxpath + comboBox9.Text + "\\" + comboBox37.Text + "\\" + comboBox36.Text + ".txt");
                string aJX;
                string[] jxs = new string[16];
                
                int k = 0;
                while ((aJX = FileJX.ReadLine()) != null)
                {
                    jxs[k] = aJX.Trim();
                    if (jxs[k] == "")
                        jxs[k] = "0";
                    k = k + 1;
                }
                FileJX.Close();

                string rgdj = "";
                double rgdj1 = 0;
                if (File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt"))
                {
                    string[] dqdd = new string[6];
                    StreamReader rgf = new StreamReader(docpath + "\\jcdj\\人工单价查询结果.txt");
                    // The value used is field 3 of the fifth line of the labour-rate file. If that
                    // file is missing, rgdj stays "" and the labour cost stays 0.
                    for (int ii = 1; ii <= 5; ii++)
                    {
                        string strValue = rgf.ReadLine();
                        dqdd = strValue.Split(',');
                    }
                    rgf.Close();
                    rgdj = dqdd[3];
                }

                // rgdj1 = rate × jxs[4], for example 10.5 × 2 = 21.
                if (rgdj != "") { rgdj1 = Math.Round(double.Parse(rgdj) * double.Parse(jxs[4]), 2); }


                // Without this second price file, everything up to the end of this block is
                // skipped. The row's price and the machine subtotals are then left as they were.
                if(File.Exists(docpath + "\\jcdj\\机械燃料价格.txt"))
                {
                    string jxrl = File.ReadAllText(docpath + "\\jcdj\\机械燃料价格.txt");
                    string[] jsrl = jxrl.Split(',');

                    double jxz = double.Parse(jxs[3]);
                    for (int i=5; i<= 10; i++)
                    {
                        if (jxs[i] != string.Empty)
                        {
                            jxz = jxz + double.Parse(jxs[i]) * double.Parse(jsrl[i-5]);
                        }
                    }
                    jxz = jxz + rgdj1;
                    dataGridView8.CurrentRow.Cells[5].Value = Math.Round(jxz, 2);

                    double jxzj = 0;
                    for (int i = 5; i <= 6; i++)
                    {
                        if (jxs[i] != string.Empty)
                        {
                            jxzj = jxzj + double.Parse(jxs[i]) * double.Parse(jsrl[i+1]);
                        }
                    }
                    // A null column 4 skips both products; a non-null value that is not a number
                    // throws.
                    if (dataGridView8.CurrentRow.Cells[4].Value != null)
                    {
                        double jxcl = double.Parse(dataGridView8.CurrentRow.Cells[4].Value.ToString());

                        dataGridView8.CurrentRow.Cells[6].Value = Math.Round(jxcl * jxz, 2);
                        dataGridView8.CurrentRow.Cells[7].Value = Math.Round(jxcl * jxzj, 2);
                    }

                    //建安费部分计算
                    double jxf = 0;
                    // First pass over the machine rows. It totals columns 6 and 7 for each
                    // non-empty row whose name does not start with "其他机械". Appending "机械名称" gives
                    // the name at least four characters, so Substring(0, 4) cannot throw on short
                    // names.
                    double rgf = 0;
                    for (int i = jxfhh + 1; i <= jxfhh + jxsl; i++)
                    {
                        string jxzjes = Convert.ToString(dataGridView8.Rows[i].Cells[6].Value);
                        string rgzjes = Convert.ToString(dataGridView8.Rows[i].Cells[7].Value);
                        if (jxzjes != "" && jxzjes.Trim()!="")
                        {
                            string mcs = dataGridView8.Rows[i].Cells[2].Value.ToString().Trim()+"机械名称";
                            if (mcs.Substring(0, 4) != "其他机械")
                            {
                                jxf = jxf + double.Parse(jxzjes);
                                if (rgzjes != "")
                                {
                                    rgf = rgf + double.Parse(rgzjes);
                                }
                            }                         
                        }                        
                    }

                    // Second pass. Each "其他机械" row with a column 4 percent gets that share of the
                    // running jxf, and jxf grows by it, so a later such row compounds: 200 at 5%
                    // gives 10 and jxf becomes 210.
                    for (int i = jxfhh + 1; i <= jxfhh+jxsl; i++)
                    {
                        object mcsk = dataGridView8.Rows[i].Cells[2].Value;
                        if (mcsk != null && mcsk.ToString().Trim()!="")
                        {
                            if (mcsk.ToString().Trim().Length >= 4)
                            {
                                string mcsa = mcsk.ToString().Trim();
                                mcsa = mcsa.Substring(0, 4);
                                if (mcsa == "其他机械")
                                {
                                    object qtf = dataGridView8.Rows[i].Cells[4].Value;
                                    if (qtf != null && qtf.ToString().Trim() != "")
                                    {
                                        double qtfbx = double.Parse(qtf.ToString().Trim()) / 100;
                                        dataGridView8.Rows[i].Cells[6].Value = Math.Round(jxf * qtfbx, 2);
                                        jxf += Math.Round(jxf * qtfbx, 2);
                                    }
                                    
                                }                              
                            }                           
                        }
                    }    
                    
                    // The jxfhh row keeps the machine sum in column 6 and the column-7 sum in
                    // column 7. dataValueChanged later copies that column 7 into row jchh+2.
                    dataGridView8.Rows[jxfhh].Cells[6].Value = jxf;
                    dataGridView8.Rows[jxfhh].Cells[7].Value = rgf;
                }
            }
            else
            {
                // Returning here skips the material recalculation and button97, so nothing else in
                // the table changes.
                MessageBox.Show("先把光标放在单价表中编号列！");
                return;
            }
            

            if (dataGridView8.CurrentCell.ColumnIndex == 1 && dataGridView8.CurrentRow.Index <= jxfhh+jxsl)
            {
                double qtclfs = 0;
                double qtclf = 0;
                // Sums column 6 of the material rows until the first row whose name contains
                // "零星材料". That row gets (rgf + jxf) × its column 4 percent, for example (100 +
                // 210) × 3 / 100 = 9.3, and the loop stops, so rows after it are not counted.
                for (int i = clfhh + 1; i <= clfhh + clsl; i++)
                {
                    object clmcsk = dataGridView8.Rows[jxfhh].Cells[6].Value;
                    if (clmcsk == null || clmcsk.ToString().Trim() == "")
                    {
                        dataGridView8.Rows[jxfhh].Cells[6].Value = "0";
                    }

                    double rgf = double.Parse(dataGridView8.Rows[rgfhh].Cells[6].Value.ToString().Trim());
                    double jxf = double.Parse(dataGridView8.Rows[jxfhh].Cells[6].Value.ToString().Trim());

                    string mcs = System.Convert.ToString(dataGridView8.Rows[i].Cells[2].Value);
                    if (mcs != null && mcs.ToString().Trim() != "")
                    {
                        if (mcs.Contains("零星材料"))
                        {
                            object qtf = dataGridView8.Rows[i].Cells[4].Value;
                            if (qtf != null && qtf.ToString().Trim() != "")
                            {
                                double qtfbx = double.Parse(qtf.ToString().Trim()) / 100;
                                dataGridView8.Rows[i].Cells[6].Value = Math.Round((rgf + jxf) * qtfbx, 2);
                                qtclf = Math.Round((rgf + jxf) * qtfbx, 2);
                            }
                            break;
                        }
                        else
                        {
                            string clzjes = System.Convert.ToString(dataGridView8.Rows[i].Cells[6].Value);
                            if (clzjes != "" && clzjes.ToString().Trim() != "")
                            {
                                qtclfs = qtclfs + double.Parse(clzjes.Trim());
                            }
                        }
                    }
                }

                object qtclfsk = dataGridView8.Rows[clfhh].Cells[6].Value;
                if (qtclfsk == null || qtclfsk.ToString().Trim() == "")
                {
                    dataGridView8.Rows[clfhh].Cells[6].Value = "0";     
                }

                // The clfhh subtotal is the sum of the rows above the "零星材料" row plus that row's
                // amount.
                dataGridView8.Rows[clfhh].Cells[6].Value = qtclfs+ qtclf;
            }

           

            // Row 1 is set from three subtotals here. button97 then recomputes it through
            // dataValueChanged, which also adds the phf rows.
            double rgfs = double.Parse(dataGridView8.Rows[rgfhh].Cells[6].Value.ToString().Trim());
            double clfs = double.Parse(dataGridView8.Rows[clfhh].Cells[6].Value.ToString().Trim());
            double jxfs = double.Parse(dataGridView8.Rows[jxfhh].Cells[6].Value.ToString().Trim());
            dataGridView8.Rows[1].Cells[6].Value = Math.Round(rgfs+ clfs+ jxfs, 2);
            this.button97.PerformClick();
        }

        /// <summary>
        /// Saves the table as named parameters. Each save sets the static 修改参数.csmc (name) and csz
        /// (value), then calls elem2.Execute, with elemid set once from nameid. A "%" table on
        /// "机电"/"金结" saves only "安装单价" and returns without doc.Save.
        /// </summary>
        private void button103_Click(object sender, EventArgs e)
        {
            修改参数 elem2 = new 修改参数();
            修改参数.elemid = nameid;

            if (tabControl2.SelectedTab.Text == "机电"|| tabControl2.SelectedTab.Text == "金结")
            {
                string tszz = Convert.ToString(dataGridView8.Rows[0].Cells[3].Value);
                if (tszz == "%")
                {                   
                    // Row 10 column 6 is the percent produced by button97. As there, 2000 × 62.35
                    // / 100 = 1247 is written into the current cell and saved as "安装单价".
                    string wjbcljs = Convert.ToString(dataGridView8.Rows[10].Cells[6].Value);
                    double wjbclj = 0;
                    if(wjbcljs!="")
                    wjbclj = double.Parse(wjbcljs);
                    string jldjs= Convert.ToString(dataGridView9.CurrentRow.Cells[5].Value);
                    double jldj = 0;
                    if (jldjs != "")
                        jldj = double.Parse(jldjs);
                    double xzfwzj = Math.Round(jldj * wjbclj / 100, 2);
                    if (tabControl2.SelectedTab.Text == "机电")
                    {
                        dataGridView9.CurrentCell.Value = xzfwzj.ToString();
                        dataGridView9.CurrentCell.ToolTipText = "设备单价的" + wjbcljs + "%";
                        修改参数.csmc = "安装单价";
                        修改参数.csz = xzfwzj.ToString();
                        elem2.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                    if (tabControl2.SelectedTab.Text == "金结")
                    {
                        dataGridView11.CurrentCell.Value = xzfwzj.ToString();
                        dataGridView11.CurrentCell.ToolTipText = "设备单价的" + wjbcljs + "%";
                        修改参数.csmc = "安装单价";
                        修改参数.csz = xzfwzj.ToString();
                        elem2.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                    return;
                }
            }
            // Material rows 8 to 7+clsl. Columns 1–4 of each row are joined with ",", and rows are
            // joined with ";", for example "A,B,m3,1.2;C,D,t,0.5". Remove(0,1) drops the leading
            // separator, so clsl must be at least 1 here, since Remove(0,1) on "" throws.
            修改参数.csmc = "材料";
            string wzzdj = "";
            for (int h = 8; h <= 7 + clsl; h++)
            {
                string wzzdj0 = "";
                string[] wydddj = new string[5];
                for (int w = 1; w <= 4; w++)
                {
                    if (Convert.ToString(dataGridView8.Rows[h].Cells[w].Value) != "")
                    {
                        wydddj[w] = dataGridView8.Rows[h].Cells[w].Value.ToString().Trim();
                    }
                    else
                        wydddj[w] = "";
                    wzzdj0 = wzzdj0 + "," + wydddj[w];
                }     
                wzzdj0 = wzzdj0.Trim();
                wzzdj0 = wzzdj0.Remove(0, 1);
                wzzdj = wzzdj + ";" + wzzdj0;
            }
            修改参数.csz = wzzdj.Remove(0, 1);
            elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

            if (tabControl2.SelectedTab.Text == "机电"|| tabControl2.SelectedTab.Text == "金结")
            {
                // The rows between zzhh and sjhh use the same format. When there are none, "" is
                // saved instead of calling Remove on an empty string.
                修改参数.csmc = "未计价材料";
                string wjbcl = "";
                if (sjhh > zzhh + 1)
                {
                    for (int h = zzhh + 1; h < sjhh; h++)
                    {
                        string wjbcl0 = "";
                        string[] wydddj = new string[5];
                        for (int w = 1; w <= 4; w++)
                        {
                            if (Convert.ToString(dataGridView8.Rows[h].Cells[w].Value) != "")
                            {
                                wydddj[w] = dataGridView8.Rows[h].Cells[w].Value.ToString().Trim();
                            }
                            else
                                wydddj[w] = "";
                            wjbcl0 = wjbcl0 + "," + wydddj[w];
                        }
                        wjbcl0 = wjbcl0.Trim();
                        wjbcl0 = wjbcl0.Remove(0, 1);
                        wjbcl = wjbcl + ";" + wjbcl0;
                    }
                    修改参数.csz = wjbcl.Remove(0, 1);
                    elem2.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
                else
                {
                    修改参数.csz = wjbcl;
                    elem2.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
            }

            修改参数.csmc = "机械";
            string jxdj = "";
            // Machine rows 9+clsl to 8+clsl+jxsl use the same format. jxsl = 0 saves "".
            for (int h = 9 + clsl; h <= 8 + clsl + jxsl; h++)
            {
                string jxdj0 = "";
                string[] jxddj = new string[5];
                for (int j = 1; j <= 4; j++)
                {
                    if (Convert.ToString(dataGridView8.Rows[h].Cells[j].Value) != "")
                    {
                        jxddj[j] = dataGridView8.Rows[h].Cells[j].Value.ToString().Trim();
                    }
                    else
                        jxddj[j] = "";
                    jxdj0 = jxdj0 + "," + jxddj[j];
                }          
                jxdj0 = jxdj0.Trim();
                jxdj0 = jxdj0.Remove(0, 1);
                jxdj = jxdj + ";" + jxdj0;
            }
            if (jxdj != "")
                修改参数.csz = jxdj.Remove(0, 1);
            else
                修改参数.csz = jxdj; 
            elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

            if (tabControl2.SelectedTab.Text == "建筑" || tabControl2.SelectedTab.Text == "临时")
            {
                // Rescans every row from phfhh to the end for column 0 equal to "1.4" or "1.5" and
                // recounts phsl, which dataValueChanged later uses. Matched rows are joined with
                // "&" and saved again after each match, so the last save holds them all.
                修改参数.csmc = "配合";
                string phdjs = "";
                phsl = 0;
                for (int h = phfhh; h < dataGridView8.Rows.Count; h++)
                {
                    if (Convert.ToString(dataGridView8.Rows[h].Cells[0].Value) == "1.4" || Convert.ToString(dataGridView8.Rows[h].Cells[0].Value) == "1.5")
                    {
                        string phdj0 = "";
                        string[] phddj = new string[5];
                        for (int j = 1; j <= 4; j++)
                        {
                            if (Convert.ToString(dataGridView8.Rows[h].Cells[j].Value) != "")
                            {
                                phddj[j] = Convert.ToString(dataGridView8.Rows[h].Cells[j].Value);
                            }
                            else
                                phddj[j] = "";
                            phdj0 = phdj0 + "," + phddj[j];
                        }
                        phdj0 = phdj0.Trim();
                        phdj0 = phdj0.Remove(0, 1);
                        phdjs = phdjs + "&" + phdj0;
                        // Column 1 is stored at position h−phfhh+1. The loop below reads phdebh[1]
                        // to phdebh[phsl].
                        phdebh[h - phfhh + 1] = phddj[1];
                        phsl++;
                        修改参数.csz = phdjs.Remove(0, 1);
                        elem2.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                }

                // With no matching rows, "配合" is cleared. The six "配合…" parameters are cleared
                // only when 有无参数 reports "配合人工" present (gs > 0), and "模板面积" is cleared under the
                // same kind of check.
                if (phsl == 0)
                {
                    修改参数.csmc = "配合";
                    修改参数.csz = "";
                    elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                    有无参数 elemw = new 有无参数();
                    有无参数.elemid = nameid;
                    有无参数.csmc = "配合人工";
                    elemw.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int jsl = 有无参数.gs;
                    if (jsl > 0)
                    {
                        修改参数.csmc = "配合人工";
                        修改参数.csz = "";
                        elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                        修改参数.csmc = "配合材料";
                        修改参数.csz = "";
                        elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                        修改参数.csmc = "配合机械";
                        修改参数.csz = "";
                        elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                        修改参数.csmc = "配合定额";
                        修改参数.csz = "";
                        elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                        修改参数.csmc = "配合工序";
                        修改参数.csz = "";
                        elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                        修改参数.csmc = "配合单价";
                        修改参数.csz = "";
                        elem2.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                    jsl = 0;

                    有无参数.elemid = nameid;
                    有无参数.csmc = "模板面积";
                    elemw.Execute(cmdDataForm, ref msgForm, elementsForm);
                    jsl = 有无参数.gs;
                    if (jsl > 0)
                    {
                        修改参数.csmc = "模板面积";
                        修改参数.csz = "";
                        elem2.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                    
                }

                if (phsl != 0)
                {
                    string phdebhw="";
                    string phdebhg = "";
                    string phdebhr = "";
                    string phdebhc = "";
                    string phdebhj = "";
                    string phdebhd = "";
                    

                    // For each name that has a docpath file, its first six lines are appended to
                    // six accumulators and all six are saved. Then "&" is appended to each, so two
                    // files save values like "w1&w2". A missing file is skipped and the earlier
                    // text is kept.
                    for (int i = 1; i <= phsl; i++)
                    {
                        
                        if (File.Exists(docpath + "\\" + phdebh[i] + ".txt"))
                        {
                            StreamReader f1 = new StreamReader(docpath + "\\" + phdebh[i] + ".txt");
 
                            phdebhw = phdebhw + f1.ReadLine();
                            phdebhg = phdebhg + f1.ReadLine();
                            phdebhr = phdebhr + f1.ReadLine();
                            phdebhc = phdebhc + f1.ReadLine();
                            phdebhj = phdebhj + f1.ReadLine();
                            phdebhd = phdebhd + f1.ReadLine();
                            f1.Close();

                            修改参数.csmc = "配合定额";
                            修改参数.csz = phdebhw;
                            elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                            修改参数.csmc = "配合工序";
                            修改参数.csz = phdebhg;
                            elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                            修改参数.csmc = "配合人工";
                            修改参数.csz = phdebhr;
                            elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                            修改参数.csmc = "配合材料";
                            修改参数.csz = phdebhc;
                            elem2.Execute(cmdDataForm, ref msgForm, elementsForm);
                            修改参数.csmc = "配合机械";
                            修改参数.csz = phdebhj;
                            elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                            修改参数.csmc = "配合单价";
                            修改参数.csz = phdebhd;
                            elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                            phdebhw = phdebhw + "&";
                            phdebhg = phdebhg + "&";
                            phdebhr = phdebhr + "&";
                            phdebhc = phdebhc + "&";
                            phdebhj = phdebhj + "&";
                            phdebhd = phdebhd + "&";
                        }
                    }
                }
            }

            //费率部分

            jjfhh = qtzjfhh + 1;
            // jjfhh and lrhh are set as the two rows after qtzjfhh. dataValueChanged reads these
            // members, so they only hold these rows after this line has run. The four column 4
            // values are saved as "费率", for example "2,10,7,9".
            lrhh = jjfhh + 1;

            string qtfl = Convert.ToString(dataGridView8.Rows[qtzjfhh].Cells[4].Value);
            string jjfl = Convert.ToString(dataGridView8.Rows[jjfhh].Cells[4].Value);
            string lrl = Convert.ToString(dataGridView8.Rows[lrhh].Cells[4].Value);
            string sjl = Convert.ToString(dataGridView8.Rows[sjhh].Cells[4].Value);

            string flzd = qtfl + "," + jjfl + "," + lrl + "," + sjl;

            修改参数.csmc = "费率";
            修改参数.csz = flzd;
            elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

            // Row sjhh+1 holds the final total from dataValueChanged. When it is empty, no price
            // is written, but doc.Save still runs.
            string gccljs = Convert.ToString(dataGridView8.Rows[sjhh + 1].Cells[6].Value);
            if (gccljs != "")
            {
                if (tabControl2.SelectedTab.Text == "建筑" || tabControl2.SelectedTab.Text == "临时")
                {
                    DataGridView gcb = tabControl2.SelectedTab.Text == "建筑" ? dataGridView2 : dataGridView12;
                    修改参数.csmc = "工程单价";
                    修改参数.csz = gccljs + "/" + textBox64.Text;
                    elem2.Execute(cmdDataForm, ref msgForm, elementsForm);

                    // The message is shown only when bsh is 0; dataGridView2_MouseMove sets bsh to
                    // 1 to save without it. Setting ValueChanged to "1" stops that handler from
                    // saving again.
                    File.WriteAllText(docpath + "\\sfbc.txt", "1");
                    if (bsh == 0)
                    {
                        MessageBox.Show("保存成功！");
                    }
                    ValueChanged = "1";

                    // The text before the first "/" is the total, and the part after it, with the
                    // grid unit removed, is the divisor. For example, "1300/100m3" with unit "m³"
                    // (normalised to "m3") gives 1300 / 100 = 13. An empty remainder, or any "t"
                    // or "T" in the string, makes the divisor 1.
                    gccljs = gccljs + "/" + textBox64.Text;
                    double gccljss = 0;

                    int xgg = gccljs.IndexOf("/");
                    string jsgc = gccljs.Remove(xgg);
                    if (jsgc== "")
                    {
                        jsgc = "0";
                    }
                    string zdgcdw = Convert.ToString(gcb.CurrentRow.Cells[2].Value);
                    if (zdgcdw == "m³")
                    {
                        zdgcdw = "m3";
                    }
                    if (zdgcdw == "m²")
                    {
                        zdgcdw = "m2";
                    }
                    string jsgccljdw = gccljs.Substring(xgg + 1).Replace(zdgcdw, "");
                    if (jsgccljdw == "")
                    {
                        jsgccljdw = "1";
                    }
                    if (gccljs.Contains("t") || gccljs.Contains("T"))
                    {
                        jsgccljdw = "1";
                    }
                    // Column 5 gets the unit price, and column 6 gets column 3 × that price, for
                    // example 20 × 13 = 260. Column 3 must parse.
                    gccljss = Math.Round(double.Parse(jsgc) / double.Parse(jsgccljdw),2);
                    gcb.CurrentRow.Cells[5].Value = gccljss;
               
                    string tzdtjl = Convert.ToString(gcb.CurrentRow.Cells[3].Value);
                    string jizj = Math.Round(double.Parse(tzdtjl) * gccljss, 2).ToString();
                    gcb.CurrentRow.Cells[6].Value = jizj;
                    if (gcb == dataGridView2)
                        this.button125.PerformClick();
                    else
                        this.button126.PerformClick();
                }
                else if(tabControl2.SelectedTab.Text == "机电" || tabControl2.SelectedTab.Text == "金结")
                {
                    // Equipment tabs use the same split. If textBox64 lacks the normalised grid
                    // unit, a message is shown and the divisor stays 1. The result is saved as
                    // "安装单价", written into column 6 of the current row, and followed by a click on
                    // button112 or button113.
                    DataGridView sbb = tabControl2.SelectedTab.Text == "机电" ? dataGridView9 : dataGridView11;
                    gccljs = Convert.ToString(dataGridView8.Rows[sjhh + 1].Cells[6].Value);
                    gccljs = gccljs + "/" + textBox64.Text;                  
                    double gccljss = 0;

                    int xgg = gccljs.IndexOf("/");
                    string jsgc = gccljs.Remove(xgg);
                    if (jsgc == "")
                    {
                        jsgc = "0";
                    }
                    string zdgcdw = Convert.ToString(sbb.CurrentRow.Cells[2].Value);
                    if (zdgcdw == "m³")
                    {
                        zdgcdw = "m3";
                    }
                    if (zdgcdw == "m²")
                    {
                        zdgcdw = "m2";
                    }
                    string jsgccljdw = "1";
                    if (!textBox64.Text.Contains(zdgcdw))
                    {
                        MessageBox.Show(textBox63.Text + "的定额单位有问题，请到定额管理选项卡中修改一下，然后再套一下定额！");
                    }
                    else
                    {
                        jsgccljdw = gccljs.Substring(xgg + 1).Replace(zdgcdw, "");
                        if(jsgccljdw== "")
                        {
                            jsgccljdw = "1";
                        }
                    }
                    
                    gccljss = Math.Round(double.Parse(jsgc) / double.Parse(jsgccljdw), 2);
                    修改参数.elemid = nameid;
                    修改参数.csmc = "安装单价";
                    修改参数.csz = gccljss.ToString();
                    elem2.Execute(cmdDataForm, ref msgForm, elementsForm);
                    sbb.CurrentRow.Cells[6].Value = gccljss;           
                    if (sbb == dataGridView9)
                        this.button112.PerformClick();
                    else
                        this.button113.PerformClick();
                }
            }

            // Reached on every non-"%" path, including when the final total is empty.
            doc.Save();
        }

        private void button102_Click(object sender, EventArgs e)
        {
            
        }

        private void label109_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Saves silently each time the mouse moves over dataGridView2 while ValueChanged is "0".
        /// bsh is raised only for the duration of the click so that no message appears, and it
        /// keeps happening until a save sets ValueChanged to "1".
        /// </summary>
        private void dataGridView2_MouseMove(object sender, MouseEventArgs e)
        {
            if (ValueChanged == "0")
            {
                bsh = 1; button103.PerformClick(); bsh = 0;
            }
        }
    }
}
