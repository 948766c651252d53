/*
 * These handlers work out the independent-cost items and the summary totals of a budget form.
 * Clicking a cell of dataGridView13 sets a tooltip and a rate for that item, based on the item
 * name and on a project-type code read from a file in docpath. A menu item fills in a basis
 * amount. button133 turns each basis and rate into an amount and rolls the amounts up a dotted
 * code hierarchy into row 0. dataGridView14 totals the parts and a contingency. Its edit handler
 * saves the contingency rate to a file that button136 reads back. dataGridView15's edit handler
 * totals fixed rows, writes rows 10 to 28 to a comma-separated file, and then clicks button139.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;


namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        private DataGridView dataGridView2;
        private DataGridView dataGridView9;
        private DataGridView dataGridView11;
        /// <summary>
        /// As the handlers below use dataGridView13, column 0 holds a dotted item code, 1 the item
        /// name, 2 the basis label, 3 the basis amount in yuan, 4 the rate in percent, 5 the
        /// amount, and 6 a note copied from the rate tooltip.
        /// </summary>
        private DataGridView dataGridView12;
        private DataGridView dataGridView13;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripMenuItem toolStripMenuItem18;
        private DataGridView dataGridView14;
        private DataGridView dataGridView15;
        private Button button139;

        private ComboBox comboBox38;

        /// <summary>
        /// Runs on every cell click. All three basis menu items are disabled first, so only the
        /// item that matches the clicked row can be enabled below.
        /// </summary>
        private void dataGridView13_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //右键菜单21个基本预备费计算编制规定定额数据
            toolStripMenuItem16.Enabled = false;
            toolStripMenuItem17.Enabled = false;
            toolStripMenuItem18.Enabled = false;

            // A click in the basis column labels the cell with the basis the item uses and enables
            // one menu item. Item 16 covers the four items based on construction work, 17 the two
            // based on equipment cost, and 18 the insurance item based on total investment. Any
            // other name leaves all three disabled.
            if (dataGridView13.CurrentCell.ColumnIndex == 2)
            {
                var cl = Convert.ToString(dataGridView13.CurrentRow.Cells[1].Value);
                switch (cl)
                {
                    case "建设管理费":
                        dataGridView13.CurrentRow.Cells[2].ToolTipText = "以一至四部分建安工作量为计算基础";
                        toolStripMenuItem16.Enabled = true;
                        break;
                    case "生产及管理单位提前进场费":
                        dataGridView13.CurrentRow.Cells[2].ToolTipText = "以一至四部分建安工作量为计算基础";
                        toolStripMenuItem16.Enabled = true;
                        break;
                    case "生产职工培训费":
                        dataGridView13.CurrentRow.Cells[2].ToolTipText = "以一至四部分建安工作量为计算基础";
                        toolStripMenuItem16.Enabled = true;
                        break;
                    case "管理用具购置费":
                        dataGridView13.CurrentRow.Cells[2].ToolTipText = "以一至四部分建安工作量为计算基础";
                        toolStripMenuItem16.Enabled = true;
                        break;

                    case "备品备件购置费":
                        dataGridView13.CurrentRow.Cells[2].ToolTipText = "以设备费（电站、泵站同容量、同型号机组超过一台时，只计算一台的设备费，请手工计算）为计算基础";
                        toolStripMenuItem17.Enabled = true;
                        break;
                    case "工器具及生产家具购置费":
                        dataGridView13.CurrentRow.Cells[2].ToolTipText = "以设备费为计算基础";
                        toolStripMenuItem17.Enabled = true;
                        break;
                    case "工程保险费":
                        dataGridView13.CurrentRow.Cells[2].ToolTipText = "以一至四部分投资合计为计算基础";
                        toolStripMenuItem18.Enabled = true;
                        break;

                }

            }

            // A click in the rate column fills column 4 with a percentage, chosen first by project
            // type and then by item name.
            if (dataGridView13.CurrentCell.ColumnIndex == 4)    /////费率
            {
                string f = comboBox38.Text;                        ////工程性质
                // The project type is taken from the file when it exists. If the file is missing,
                // a message asks the user to choose the type, and the method returns before any
                // rate is touched.
                if (File.Exists(docpath + "\\工程性质.txt"))
                {
                    f = File.ReadAllText(docpath + "\\工程性质.txt");
                }
                else { MessageBox.Show("到项目划分选项卡中选择工程性质！"); return; }

                //一至四部分建安工作量
                var m = Convert.ToString(dataGridView13.CurrentRow.Cells[3].Value);
                double p = 0;
                // Column 3 is in yuan; dividing by 10000 gives p in 万元 so it can be compared with
                // the tier bounds. For example, 600000000 becomes 60000. An empty cell leaves p at
                // 0.
                if (m != "")
                {
                    p = double.Parse(m) / 10000;
                }

                // Only the codes "0", "1" and "2" set a rate. Any other value falls through to the
                // note copy at the end of this block.
                switch (f)
                {
                    case "0"://枢纽工程
                        var cl = Convert.ToString(dataGridView13.CurrentRow.Cells[1].Value);
                        switch (cl)
                        {
                            case "建设管理费":
                                // Each tier adds a fixed part to a marginal rate and turns the
                                // result into an effective percentage of p, rounded to two places.
                                // At p = 100000: (3500 + 500) / 100000 × 100 = 4. At p = 50000 the
                                // second formula gives 4.5, which matches the first tier, so the
                                // tiers join. A p of 0 or less matches no tier and leaves column 4
                                // as it was.
                                if (p <= 50000 && p > 0)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = 4.5;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "枢纽工程：一至四部分建安工作量50000万元及以内4.5%+辅助参数0万元";
                                }
                                if (p > 50000 && p <= 100000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.035 + 500) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "枢纽工程：一至四部分建安工作量50000～100000万元之间3.5%+辅助参数500万元";
                                }
                                if (p > 100000 && p <= 200000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.025 + 1500) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "枢纽工程：一至四部分建安工作量100000～200000万元之间2.5%+辅助参数1500万元";
                                }
                                if (p > 200000 && p <= 500000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.018 + 2900) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "枢纽工程：一至四部分建安工作量200000～500000万元之间1.8%+辅助参数2900万元";
                                }
                                if (p > 500000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.006 + 8900) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "枢纽工程：一至四部分建安工作量在500000万元以上0.6%+辅助参数8900万元";
                                }
                                break;
                            case "生产及管理单位提前进场费":
                                // The other items ask through InputBox, with the allowed range as
                                // the default text. Any non-empty reply is stored exactly as
                                // typed. A range such as "0.15～0.35" left unchanged is stored as
                                // text, and button133 skips it because it does not parse as a
                                // number.
                                string as1 = InputBox("生产及管理单位提前进场费", "枢纽工程按一至四部分建安工作量的0.15%～0.35%", "0.15～0.35");
                                if (as1 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as1;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "枢纽工程：按一至四部分建安工作量的0.15%～0.35%";
                                }
                                break;
                            case "生产职工培训费":
                                string as2 = InputBox("生产职工培训费", "按一至四部分建安工作量的0.35%～0.55%，枢纽工程取中上限", "0.35～0.55");
                                if (as2 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as2;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按一至四部分建安工作量的0.35%～0.55%，枢纽工程取中上限";
                                }
                                break;
                            case "管理用具购置费":
                                string as3 = InputBox("管理用具购置费", "枢纽工程按一至四部分建安工作量的0.04%～0.06%计算，大（1）型工程取小值，大（2）型工程取大值", "0.04～0.06");
                                if (as3 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as3;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "枢纽工程按一至四部分建安工作量的0.04%～0.06%计算，大（1）型工程取小值，大（2）型工程取大值";
                                }
                                break;
                            case "备品备件购置费":
                                string as4 = InputBox("备品备件购置费", "按占设备费的0.4%～0.6%计算，大（1）型工程取下限，其他工程取中、上限", "0.4～0.6");
                                if (as4 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as4;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按占设备费的0.4%～0.6%计算，大（1）型工程取下限，其他工程取中、上限";
                                }
                                break;
                            case "工器具及生产家具购置费":
                                string as5 = InputBox("工器具及生产家具购置费", "按占设备费的0.1%～0.2%计算，枢纽工程取下限", "0.1～0.2");
                                if (as5 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as5;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按占设备费的0.1%～0.2%计算，枢纽工程取下限";
                                }
                                break;
                            case "工程保险费":
                                string as6 = InputBox("工程保险费", "按工程一至四部分投资合计的 4.5‰～5.0‰计算", "0.45～0.5");
                                if (as6 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as6;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按工程一至四部分投资合计的 4.5‰～5.0‰计算";
                                }
                                break;
                        }
                        break;
                    case "1"://引水工程
                        var cl1 = Convert.ToString(dataGridView13.CurrentRow.Cells[1].Value);
                        switch (cl1)
                        {
                            case "建设管理费":
                                // Same tiered scheme as above, with other constants. At p =
                                // 100000: (3100 + 550) / 100000 × 100 = 3.65.
                                if (p <= 50000 && p > 0)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = 4.2;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "引水工程：一至四部分建安工作量50000万元及以内4.2%+辅助参数0万元";
                                }
                                if (p > 50000 && p <= 100000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.031 + 550) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "引水工程：一至四部分建安工作量50000～100000万元之间3.1%+辅助参数550万元";
                                }
                                if (p > 100000 && p <= 200000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.022 + 1450) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "引水工程：一至四部分建安工作量100000～200000万元之间2.2%+辅助参数1450万元";
                                }
                                if (p > 200000 && p <= 500000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.016 + 2650) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "引水工程：一至四部分建安工作量200000～500000万元之间1.6%+辅助参数2650万元";
                                }
                                if (p > 500000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.005 + 8150) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "引水工程：一至四部分建安工作量在500000万元以上0.5%+辅助参数8150万元";
                                }
                                break;
                            case "生产及管理单位提前进场费":
                                string as1 = InputBox("生产及管理单位提前进场费", "引水工程参照枢纽工程按一至四部分建安工作量的0.15%～0.35%", "0.15～0.35");
                                if (as1 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as1;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "引水工程参照枢纽工程：按一至四部分建安工作量的0.15%～0.35%";
                                }
                                break;
                            case "生产职工培训费":
                                string as2 = InputBox("生产职工培训费", "按一至四部分建安工作量的0.35%～0.55%，引水工程取中上限", "0.35～0.55");
                                if (as2 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as2;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按一至四部分建安工作量的0.35%～0.55%，引水工程取中上限";
                                }
                                break;
                            case "管理用具购置费":
                                string as3 = InputBox("管理用具购置费", "引水工程按一至四部分建安工作量的0.03%计算", "0.03");
                                if (as3 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as3;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "引水工程按一至四部分建安工作量的0.03%计算";
                                }
                                break;
                            case "备品备件购置费":
                                string as4 = InputBox("备品备件购置费", "按占设备费的0.4%～0.6%计算，大（1）型工程取下限，其他工程取中、上限", "0.4～0.6");
                                if (as4 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as4;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按占设备费的0.4%～0.6%计算，大（1）型工程取下限，其他工程取中、上限";
                                }
                                break;
                            case "工器具及生产家具购置费":
                                string as5 = InputBox("工器具及生产家具购置费", "按占设备费的0.1%～0.2%计算，引水工程取中、上限", "0.1～0.2");
                                if (as5 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as5;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按占设备费的0.1%～0.2%计算，引水工程取中、上限";
                                }
                                break;
                            case "工程保险费":
                                string as6 = InputBox("工程保险费", "按工程一至四部分投资合计的 4.5‰～5.0‰计算", "0.45～0.5");
                                if (as6 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as6;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按工程一至四部分投资合计的 4.5‰～5.0‰计算";
                                }
                                break;
                        }
                        break;
                    case "2"://河道工程
                        var cl2 = Convert.ToString(dataGridView13.CurrentRow.Cells[1].Value);
                        switch (cl2)
                        {
                            case "建设管理费":
                                // The first tier here ends at 10000 instead of 50000. For example,
                                // p = 50000 falls in the second tier: (1200 + 110) / 50000 × 100 =
                                // 2.62.
                                if (p <= 10000 && p > 0)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = 3.5;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "河道工程：一至四部分建安工作量10000万元及以内3.5%+辅助参数0万元";
                                }
                                if (p > 10000 && p <= 50000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.024 + 110) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "河道工程：一至四部分建安工作量10000～50000万元之间2.4%+辅助参数110万元";
                                }
                                if (p > 50000 && p <= 100000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.017 + 460) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "河道工程：一至四部分建安工作量50000～100000万元之间1.7%+辅助参数460万元";
                                }
                                if (p > 100000 && p <= 200000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.009 + 1260) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "河道工程：一至四部分建安工作量100000～200000万元之间0.9%+辅助参数1260万元";
                                }
                                if (p > 200000 && p <= 500000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.004 + 2260) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "河道工程：一至四部分建安工作量200000～500000万元之间0.4%+辅助参数2260万元";
                                }
                                if (p > 500000)
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = Math.Round((p * 0.002 + 3260) / p * 100, 2);
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "河道工程：一至四部分建安工作量在500000万元以上0.2%+辅助参数3260万元";
                                }
                                break;

                            case "生产及管理单位提前进场费":
                                // For river works this item only shows the note. Column 4 is left
                                // as it was.
                                string as1 = InputBox("生产及管理单位提前进场费", "河道工程、除险加固工程、田间工程原则上不计此项费用", "");
                                break;

                            case "生产职工培训费":
                                string as2 = InputBox("生产职工培训费", "按一至四部分建安工作量的0.35%～0.55%，河道工程取下限", "0.35～0.55");
                                if (as2 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as2;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按一至四部分建安工作量的0.35%～0.55%，河道工程取下限";
                                }
                                break;
                            case "管理用具购置费":
                                string as3 = InputBox("管理用具购置费", "河道工程按一至四部分建安工作量的0.02%计算", "0.02");
                                if (as3 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as3;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "河道工程按一至四部分建安工作量的0.02%计算";
                                }
                                break;
                            case "备品备件购置费":
                                string as4 = InputBox("备品备件购置费", "按占设备费的0.4%～0.6%计算,大(1)型工程取下限,其他工程取中、上限", "0.4～0.6");
                                if (as4 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as4;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按占设备费的0.4%～0.6%计算,大(1)型工程取下限,其他工程取中、上限";
                                }
                                break;
                            case "工器具及生产家具购置费":
                                string as5 = InputBox("工器具及生产家具购置费", "按占设备费的0.1%～0.2%计算，河道工程取中、上限", "0.1～0.2");
                                if (as5 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as5;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按占设备费的0.1%～0.2%计算，河道工程取中、上限";
                                }
                                break;
                            case "工程保险费":
                                string as6 = InputBox("工程保险费", "按工程一至四部分投资合计的 4.5‰～5.0‰计算，田间工程原则上不计此项费用", "0.45～0.5");
                                if (as6 != "")
                                {
                                    dataGridView13.CurrentRow.Cells[4].Value = as6;
                                    dataGridView13.CurrentRow.Cells[4].ToolTipText = "按工程一至四部分投资合计的 4.5‰～5.0‰计算";
                                }
                                break;
                        }
                        break;
                }

                // This runs after every branch, so the note column follows the source of the rate.
                // When no case set a tooltip, the cell's existing tooltip is copied instead.
                dataGridView13.CurrentRow.Cells[6].Value = dataGridView13.CurrentRow.Cells[4].ToolTipText;
            }
        }

        /// <summary>
        /// Has no body, so the event does nothing.
        /// </summary>
        private void toolStripSeparator13_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the current dataGridView13 row with the total-investment basis. It adds first-row
        /// cells from dataGridView2 and dataGridView12 to two columns each of dataGridView9 and
        /// dataGridView11. Empty cells count as zero, but any non-numeric text makes double.Parse
        /// throw.
        /// </summary>
        private void toolStripMenuItem18_Click(object sender, EventArgs e)
        {
            var a1 = Convert.ToString(dataGridView2.Rows[0].Cells[6].Value);
            var a2 = Convert.ToString(dataGridView9.Rows[0].Cells[8].Value);
            var a3 = Convert.ToString(dataGridView11.Rows[0].Cells[8].Value);
            var a4 = Convert.ToString(dataGridView12.Rows[0].Cells[6].Value);
            var a5 = Convert.ToString(dataGridView9.Rows[0].Cells[7].Value);
            var a6 = Convert.ToString(dataGridView11.Rows[0].Cells[7].Value);
            double a11 = 0, a21 = 0, a31 = 0, a41 = 0, a51 = 0, a61 = 0;
            if (a1 != "")
            {
                a11 = double.Parse(a1);
            }
            if (a2 != "")
            {
                a21 = double.Parse(a2);
            }
            if (a3 != "")
            {
                a31 = double.Parse(a3);
            }
            if (a4 != "")
            {
                a41 = double.Parse(a4);
            }
            if (a5 != "")
            {
                a51 = double.Parse(a5);
            }
            if (a6 != "")
            {
                a61 = double.Parse(a6);
            }
            dataGridView13.CurrentRow.Cells[2].Value = "一至四部分投资合计";
            dataGridView13.CurrentRow.Cells[3].Value = a11 + a21 + a31 + a41 + a51 + a61;
        }

        /// <summary>
        /// Recomputes every item amount and then rolls them up from the deepest code level to the
        /// top. Each pass reads the sums the previous pass wrote. Row 0 is left out of every pass
        /// and only receives the grand total at the end.
        /// </summary>
        private void button133_Click(object sender, EventArgs e)
        {
            int i = 1;
            for (; i < dataGridView13.Rows.Count; i++)                //dataGridView13 21个项目
            {
                string d12 = Convert.ToString(dataGridView13.Rows[i].Cells[3].Value);
                string d13 = Convert.ToString(dataGridView13.Rows[i].Cells[4].Value);
                double d120 = 0;
                double d130 = 0;
                if (d12 != "")
                {
                    d120 = double.Parse(d12);
                }
                // An item with no numeric rate keeps its previous amount, even if the basis changed.
                // Example: basis 200000 at rate 0.5 gives 1000.
                if (d13 != "" && double.TryParse(d13, out d130))
                {

                    // The amount is basis × rate / 100, rounded to two places and stored as a
                    // string.
                    dataGridView13.Rows[i].Cells[5].Value = Math.Round(d120 * d130 / 100, 2).ToString();
                }

            }
            //-----------------------------判断统计条目是不是三级
            i = 1;
            // A code that splits into three parts, such as "1.2.3", becomes the sum of its
            // four-part children. Children are only looked for in rows below the parent.
            for (; i < dataGridView13.Rows.Count; i++)                //dataGridView13 21个项目
            {
                string cell1 = Convert.ToString(dataGridView13.Rows[i].Cells[0].Value);
                string[] pass1 = cell1.Split('.');

                if (pass1.Length == 3)
                {
                    double value = 0;
                    for (int j = i + 1; j < dataGridView13.Rows.Count; j++)
                    {
                        string cell2 = Convert.ToString(dataGridView13.Rows[j].Cells[0].Value);
                        string[] pass2 = cell2.Split('.');
                        if (pass2.Length == 4)
                        {
                            var a = cell2.LastIndexOf(".");
                            if (cell2.Substring(0, a) == cell1)
                            {
                                var cell3 = Convert.ToString(dataGridView13.Rows[j].Cells[5].Value);
                                if (cell3 != "")
                                {
                                    value = value + double.Parse(cell3);
                                    // The parent is written only when a child has an amount. A
                                    // parent with no such child keeps whatever value it had
                                    // before.
                                    dataGridView13.Rows[i].Cells[5].Value = value;
                                }
                            }
                        }
                    }
                }
            }
            //------------------------判断统计条目是不是二级
            i = 1;
            // Two-part codes add up their three-part children. This pass runs after the three-part
            // pass, so those parent sums are already current.
            for (; i < dataGridView13.Rows.Count; i++)                //dataGridView13 21个项目
            {
                string cell1 = Convert.ToString(dataGridView13.Rows[i].Cells[0].Value);
                string[] pass1 = cell1.Split('.');

                if (pass1.Length == 2)
                {
                    double value = 0;
                    for (int j = i + 1; j < dataGridView13.Rows.Count; j++)
                    {
                        string cell2 = Convert.ToString(dataGridView13.Rows[j].Cells[0].Value);
                        string[] pass2 = cell2.Split('.');
                        if (pass2.Length == 3)
                        {
                            var a = cell2.LastIndexOf(".");
                            if (cell2.Substring(0, a) == cell1)
                            {
                                var cell3 = Convert.ToString(dataGridView13.Rows[j].Cells[5].Value);
                                if (cell3 != "")
                                {
                                    value = value + double.Parse(cell3);
                                    dataGridView13.Rows[i].Cells[5].Value = value;
                                }
                            }
                        }
                    }
                }
            }
            //------------------------判断统计条目是不是一级
            i = 1;
            for (; i < dataGridView13.Rows.Count; i++)                //dataGridView13 21个项目
            {
                string cell1 = Convert.ToString(dataGridView13.Rows[i].Cells[0].Value);
                // Codes with no dot are treated as top level. This includes a row whose code is
                // empty, because Convert.ToString turns a null value into "".
                if (!cell1.Contains("."))                           //统计条目是一级
                {

                    double value = 0;
                    for (int j = i + 1; j < dataGridView13.Rows.Count; j++)
                    {
                        string cell2 = Convert.ToString(dataGridView13.Rows[j].Cells[0].Value);
                        string[] pass2 = cell2.Split('.');
                        // Only one-dot codes are counted as children of a top-level row. Deeper
                        // rows reach it only through the sums the earlier passes wrote.
                        if (pass2.Length == 2)
                        {
                            var a = cell2.LastIndexOf(".");
                            if (cell2.Substring(0, a) == cell1)
                            {
                                var cell3 = Convert.ToString(dataGridView13.Rows[j].Cells[5].Value);
                                if (cell3 != "")
                                {
                                    value = value + double.Parse(cell3);
                                    dataGridView13.Rows[i].Cells[5].Value = value;
                                }
                            }
                        }
                    }
                }
            }
            //------最后统计金额

            double value1 = 0;
            // The grand total adds column 5 of every top-level row into row 0. Row 0 is written
            // only if at least one of those rows has an amount.
            i = 1;
            for (; i < dataGridView13.Rows.Count; i++)                //dataGridView13 21个项目
            {
                string cell1 = Convert.ToString(dataGridView13.Rows[i].Cells[0].Value);
                if (!cell1.Contains("."))                       //统计条目是一级
                {
                    var cell2 = Convert.ToString(dataGridView13.Rows[i].Cells[5].Value);
                    if (cell2 != "")
                    {
                        value1 = value1 + double.Parse(cell2);

                        dataGridView13.Rows[0].Cells[5].Value = value1;
                    }
                }
            }
        }



        /// <summary>
        /// Has no body, so the event does nothing.
        /// </summary>
        private void dataGridView14_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Recalculates the dataGridView14 summary on demand. Rows 0 to 4 each sum columns 2 to 4
        /// into column 5, and row 5 holds their total. Row 6 holds the contingency and row 7 the
        /// total plus contingency. Column 6 shows each part's share.
        /// </summary>
        private void button136_Click(object sender, EventArgs e)
        {
            //合计部分

            double hj1 = 0;
            for (int i = 0; i <= 4; i++)
            {
                double hj2 = 0;
                for (int j = 2; j <= 4; j++)
                {
                    if (Convert.ToString(dataGridView14.Rows[i].Cells[j].Value) != "")
                    { hj2 = hj2 + double.Parse(Convert.ToString(dataGridView14.Rows[i].Cells[j].Value)); };
                }
                // Only the displayed value is rounded. The running total adds the unrounded row
                // sum.
                dataGridView14.Rows[i].Cells[5].Value = Math.Round(hj2, 2);
                hj1 = hj1 + hj2;
            }
            dataGridView14.Rows[5].Cells[5].Value = hj1;
            //基本预备费

            double j3 = 0;
            // The contingency rate comes from the rate file that the grid edit handler saves.
            // Without the file or a rate in it, the contingency counts as zero and row 6 is left as it was.
            // Example: total 1000 at rate 10 gives 100, so row 7 shows 1100.
            double txt;
            if (File.Exists(docpath + "\\基本预备费率.txt") && double.TryParse(File.ReadAllText(docpath + "\\基本预备费率.txt"), out txt))
            {
                j3 = Math.Round(hj1 * txt / 100);
                dataGridView14.Rows[6].Cells[5].Value = j3;
            }

            dataGridView14.Rows[7].Cells[5].Value = hj1 + j3;

            // Each part's share is its amount divided by the total, as a percentage rounded to two
            // places, with no "%" sign here. For example, 250 of 1000 gives "25". Row 5 is not
            // given a share by this loop.
            for (int i = 0; i <= 4; i++)
            {
                string cell1 = Convert.ToString(dataGridView14.Rows[i].Cells[5].Value);
                if (cell1 != "")
                {
                    double hj3 = double.Parse(cell1);
                    double hj4 = Math.Round(hj3 / hj1 * 100, 2);
                    dataGridView14.Rows[i].Cells[6].Value = hj4.ToString();          //保留小数点
                    dataGridView14.Rows[i].Cells[6].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
        }

        /// <summary>
        /// Runs after any cell edit and repeats the totals of button136. The difference is that the
        /// contingency rate is read from row 6, column 4, of the grid itself.
        /// </summary>
        private void dataGridView14_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //合计部分

            double hj1 = 0;
            for (int i = 0; i <= 4; i++)
            {
                double hj2 = 0;
                for (int j = 2; j <= 4; j++)
                {
                    if (Convert.ToString(dataGridView14.Rows[i].Cells[j].Value) != "")
                    { hj2 = hj2 + double.Parse(Convert.ToString(dataGridView14.Rows[i].Cells[j].Value)); };
                }
                dataGridView14.Rows[i].Cells[5].Value = Math.Round(hj2, 2);
                hj1 = hj1 + hj2;
            }
            dataGridView14.Rows[5].Cells[5].Value = hj1;
            //基本预备费

            double j3 = 0;
            if (Convert.ToString(dataGridView14.Rows[6].Cells[4].Value) != "")
            {
                var txt = double.Parse(Convert.ToString(dataGridView14.Rows[6].Cells[4].Value));
                // Math.Round with no digit count rounds to a whole number. For example, a total of
                // 1234 at rate 8 gives 98.72, shown as 99.
                j3 = Math.Round(hj1 * txt / 100);
                dataGridView14.Rows[6].Cells[5].Value = j3;
            }
            dataGridView14.Rows[7].Cells[5].Value = hj1 + j3;

            // This loop also covers row 5, so the total row shows "100%". The shares here carry a
            // "%" sign.
            for (int i = 0; i <= 5; i++)
            {
                string cell1 = Convert.ToString(dataGridView14.Rows[i].Cells[5].Value);
                if (cell1 != "")
                {
                    double hj3 = double.Parse(cell1);
                    double hj4 = Math.Round(hj3 / hj1 * 100, 2);
                    dataGridView14.Rows[i].Cells[6].Value = hj4.ToString() + "%";          //保留小数点
                    dataGridView14.Rows[i].Cells[6].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            // The rate text is saved even when it is empty. In that case button136 cannot parse it
            // and counts the contingency as zero.
            File.WriteAllText(docpath + "\\基本预备费率.txt", Convert.ToString(dataGridView14.Rows[6].Cells[4].Value), Encoding.UTF8);
        }

        /// <summary>
        /// Runs after any cell edit. It rebuilds fixed-row totals in column 5, saves rows 10 to 28
        /// to a file, and then triggers button139.
        /// </summary>
        private void dataGridView15_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //征迁环保水保合计
            double hj1 = 0;
            // Rows 10 to 16 are summed into row 17. Empty cells count as zero, and non-numeric
            // text throws.
            for (int i = 10; i <= 16; i++)
            {
                if (Convert.ToString(dataGridView15.Rows[i].Cells[5].Value) != "")
                { hj1 = hj1 + double.Parse(Convert.ToString(dataGridView15.Rows[i].Cells[5].Value)); };
            }
            dataGridView15.Rows[17].Cells[5].Value = hj1;

            //静态投资小结
            double hj2 = 0;
            if (Convert.ToString(dataGridView15.Rows[18].Cells[5].Value) != "")
            {
                hj2 = double.Parse(Convert.ToString(dataGridView15.Rows[18].Cells[5].Value));
            }
            double hj3 = 0;
            if (Convert.ToString(dataGridView15.Rows[19].Cells[5].Value) != "")
            {
                hj3 = double.Parse(Convert.ToString(dataGridView15.Rows[19].Cells[5].Value));
            }
            // Row 20 is the sum of row 17 plus rows 18 and 19.
            dataGridView15.Rows[20].Cells[5].Value = hj1 + hj2 + hj3;
            //静态投资合计
            double hj4 = 0;
            // Every row named 静态投资 is added in scan order. A row named 静态总投资 receives only the sum
            // of those above it, because it is written during the same scan.
            for (int i = 0; i < dataGridView15.Rows.Count; i++)
            {
                string cell1 = Convert.ToString(dataGridView15.Rows[i].Cells[1].Value);
                if (cell1 == "静态投资")
                {
                    if (Convert.ToString(dataGridView15.Rows[i].Cells[5].Value) != "")
                    {
                        double cell2 = double.Parse(Convert.ToString(dataGridView15.Rows[i].Cells[5].Value));
                        hj4 = hj4 + cell2;
                    }

                }
                if (cell1 == "静态总投资")
                {
                    dataGridView15.Rows[i].Cells[5].Value = hj4;
                }
            }
            //动态投资
            double hj5 = 0;
            // Rows 26 to 28 are summed into row 29.
            if (Convert.ToString(dataGridView15.Rows[26].Cells[5].Value) != "")
            { hj5 = hj5 + double.Parse(Convert.ToString(dataGridView15.Rows[26].Cells[5].Value)); };
            if (Convert.ToString(dataGridView15.Rows[27].Cells[5].Value) != "")
            { hj5 = hj5 + double.Parse(Convert.ToString(dataGridView15.Rows[27].Cells[5].Value)); };
            if (Convert.ToString(dataGridView15.Rows[28].Cells[5].Value) != "")
            { hj5 = hj5 + double.Parse(Convert.ToString(dataGridView15.Rows[28].Cells[5].Value)); };
            dataGridView15.Rows[29].Cells[5].Value = hj5;

            string k1 = "";
            // Each of the 19 cells is joined with a leading comma, and the first comma is then
            // removed. An empty cell keeps its place: the values "1", "" and "3" give "1,,3".
            for (int i = 10; i <= 28; i++)
            {
                k1 = k1 + "," + Convert.ToString(dataGridView15.Rows[i].Cells[5].Value);
            }
            k1 = k1.Remove(0, 1);
            File.WriteAllText(docpath + "\\征地环保水保.txt", k1, Encoding.UTF8);

            // The file is written before button139's click handler runs.
            button139.PerformClick();
        }

    }
}
