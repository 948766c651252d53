/*
 * Works out the unit prices of compressed air, water and electricity from form inputs. The plus
 * and minus buttons add or subtract a machine's hourly cost times its count into a group total,
 * and its capacity into a capacity total, and record each entry in 组内机械 under that total's text
 * box. A calculation routine reads every input through 读数, writes the rounded price into its
 * result box and returns a text trace; 写计算书 saves that trace under docpath\jcdj. Machine hourly
 * costs come from 选机械, which combines the chosen library file with the labour price file and the
 * fuel price file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        //各机械组加入的机械（按组的总台时费文本框），供计算书用
        Dictionary<TextBox, List<string>> 组内机械 = new Dictionary<TextBox, List<string>>();

        #region 风价
        private void button42_Click(object sender, EventArgs e)
        {
            算风价水泵冷却();
        }

        private void button43_Click(object sender, EventArgs e)
        {
            // With fh -1 the machine is subtracted. This pump group has no capacity total, so zrl
            // and rl are null.
            加减机械(-1, comboBox16, textBox46, textBox48, textBox47, null, null);
        }

        private void button44_Click(object sender, EventArgs e)
        {
            写计算书("风价计算书", 算风价水泵冷却());
        }

        private void button45_Click(object sender, EventArgs e)
        {
            // Only the saved file is previewed, so a 写计算书 call must have produced it first; the
            // trace shown on screen is not used.
            string wj = docpath + "\\jcdj\\风价计算书.txt";
            if (!File.Exists(wj))
            {
                MessageBox.Show("请先生成计算书！");
                return;
            }
            //没有打印机时预览做不出来
            if (PrinterSettings.InstalledPrinters.Count == 0)
            {
                MessageBox.Show("没有安装打印机！");
                return;
            }
            string[] hs = File.ReadAllLines(wj);
            int h = 0;
            PrintDocument pd = new PrintDocument();
            pd.DocumentName = "风价计算书";
            // Both handlers share the line index h. Resetting it at BeginPrint makes each new
            // rendering, such as printing again from the preview window, start at the first line
            // instead of past the end.
            pd.BeginPrint += (s, a) => h = 0;
            //逐行画出计算书，一页画不下转下一页
            pd.PrintPage += (s, a) =>
            {
                Font zt = new Font("宋体", 11);
                float y = a.MarginBounds.Top;
                // A line is drawn only if its full height fits above the bottom margin; the rest
                // goes to the next page. Example: 100 lines with room for 45 per page give pages
                // of 45, 45 and 10 lines.
                while (h < hs.Length && y + zt.GetHeight(a.Graphics) < a.MarginBounds.Bottom)
                {
                    a.Graphics.DrawString(hs[h], zt, Brushes.Black, a.MarginBounds.Left, y);
                    y += zt.GetHeight(a.Graphics);
                    h++;
                }
                // While lines remain, HasMorePages makes the handler run again for the next page.
                // An empty file gives one blank page.
                a.HasMorePages = h < hs.Length;
            };
            PrintPreviewDialog yl = new PrintPreviewDialog();
            yl.Document = pd;
            yl.ShowDialog();
        }

        private void button47_Click(object sender, EventArgs e)
        {
            加减机械(1, comboBox16, textBox46, textBox48, textBox47, null, null);
        }

        private void button48_Click(object sender, EventArgs e)
        {
            // The compressor group passes textBox49 as its capacity total, which 算风价水泵冷却 reads as
            // 总m³/min. Because rl is null, the capacity is taken from the machine name.
            加减机械(-1, comboBox17, textBox50, textBox52, textBox51, textBox49, null);
        }

        private void button49_Click(object sender, EventArgs e)
        {
            加减机械(1, comboBox17, textBox50, textBox52, textBox51, textBox49, null);
        }

        private void button50_Click(object sender, EventArgs e)
        {
            写计算书("风价计算书", 算风价循环冷却());
        }

        private void button53_Click(object sender, EventArgs e)
        {
            算风价循环冷却();
        }

        private void button54_Click(object sender, EventArgs e)
        {
            加减机械(-1, comboBox18, textBox60, textBox62, textBox61, textBox59, null);
        }

        private void button55_Click(object sender, EventArgs e)
        {
            加减机械(1, comboBox18, textBox60, textBox62, textBox61, textBox59, null);
        }

        //风价（水泵冷却）=（空压机+水泵总台时费）÷（总m³/min×60×K）÷（1-供风损耗率）+维修摊销
        private string 算风价水泵冷却()
        {
            double kt, bt, zl, k, sh, tx;
            // The || chain stops at the first empty or non-numeric field and shows one message.
            // The method then returns null and leaves the result box unchanged, and 写计算书 writes
            // nothing.
            if (!读数(textBox51, "空压机总台时费", out kt) || !读数(textBox47, "水泵总台时费", out bt) || !读数(textBox49, "总m³/min", out zl)
                || !读数(textBox45, "能量利用系数K", out k) || !读数(textBox43, "供风损耗", out sh) || !读数(textBox42, "维修摊销", out tx))
            {
                return null;
            }
            // Hourly air output is m³/min times 60 times K. The loss is a percent, so 10 means
            // dividing by 0.9. Example: kt 100, bt 20, zl 20, K 0.8, loss 10 and tx 0.01 give gf
            // 960; 120/960 = 0.125, /0.9 = 0.1389, +0.01 = 0.1489, shown as 0.15.
            double gf = zl * 60 * k;
            textBox41.Text = Math.Round((kt + bt) / gf / (1 - sh / 100) + tx, 2).ToString();
            // The trace is built after the result box is set, so it quotes the rounded price.
            return "风价计算（水泵冷却）\r\n" + 机械组("空压机", textBox51) + 机械组("水泵", textBox47)
                + "能量利用系数K：" + k + "\r\n供风损耗率：" + sh + "%\r\n维修摊销：" + tx + " 元/m³\r\n"
                + "台时供风量 = " + zl + " × 60 × " + k + " = " + Math.Round(gf, 4) + " m³\r\n"
                + "风价 = (" + kt + " + " + bt + ") ÷ " + Math.Round(gf, 4) + " ÷ (1 - " + sh + "%) + " + tx + " = " + textBox41.Text + " 元/m³\r\n";
        }

        //风价（循环冷却）= 总台时费 ÷（总排气量×60×K）÷（1-供风损耗率）+ 冷却水费 + 维修摊销
        private string 算风价循环冷却()
        {
            double kt, zl, k, sh, ls, tx;
            if (!读数(textBox61, "空压机总台时费", out kt) || !读数(textBox59, "总排气量", out zl) || !读数(textBox58, "能量利用系数K", out k)
                || !读数(textBox56, "供风损耗", out sh) || !读数(textBox53, "冷却水费", out ls) || !读数(textBox55, "维修摊销", out tx))
            {
                return null;
            }
            double gf = zl * 60 * k;
            // As in the pump-cooled case, but only the compressor cost is divided, and the cooling
            // water charge is added per m³ after the loss division.
            textBox54.Text = Math.Round(kt / gf / (1 - sh / 100) + ls + tx, 2).ToString();
            return "风价计算（循环冷却）\r\n" + 机械组("空压机", textBox61)
                + "能量利用系数K：" + k + "\r\n供风损耗率：" + sh + "%\r\n冷却水费：" + ls + " 元/m³\r\n维修摊销：" + tx + " 元/m³\r\n"
                + "台时供风量 = " + zl + " × 60 × " + k + " = " + Math.Round(gf, 4) + " m³\r\n"
                + "风价 = " + kt + " ÷ " + Math.Round(gf, 4) + " ÷ (1 - " + sh + "%) + " + ls + " + " + tx + " = " + textBox54.Text + " 元/m³\r\n";
        }
        #endregion

        #region 水价
        private void button56_Click(object sender, EventArgs e)
        {
            算水价();
        }

        private void button57_Click(object sender, EventArgs e)
        {
            写计算书("水价计算书", 算水价());
        }

        private void button60_Click(object sender, EventArgs e)
        {
            // Each pump's rated flow comes from textBox40 rather than the name. The flow times the
            // count goes into textBox35, the 额定总流量 that 算水价 reads.
            加减机械(-1, comboBox22, textBox26, textBox34, textBox32, textBox35, textBox40);
        }

        private void button61_Click(object sender, EventArgs e)
        {
            加减机械(1, comboBox22, textBox26, textBox34, textBox32, textBox35, textBox40);
        }

        //水价 = 总台时费 ÷（额定总流量×K）÷（1-供水损耗率）+ 维修摊销
        private string 算水价()
        {
            double bt, zl, k, sh, tx;
            if (!读数(textBox32, "水泵总台时费", out bt) || !读数(textBox35, "额定总流量", out zl) || !读数(textBox38, "能量利用系数K", out k)
                || !读数(textBox37, "供水损耗率", out sh) || !读数(textBox36, "维修摊销费", out tx))
            {
                return null;
            }
            // The flow is already hourly, so there is no factor of 60. Example: bt 50, zl 100, K
            // 0.75, loss 10 and tx 0.02 give 75 m³; 50/75 = 0.6667, /0.9 = 0.7407, +0.02 = 0.76.
            double gs = zl * k;
            textBox39.Text = Math.Round(bt / gs / (1 - sh / 100) + tx, 2).ToString();
            return "水价计算\r\n" + 机械组("水泵", textBox32)
                + "能量利用系数K：" + k + "\r\n供水损耗率：" + sh + "%\r\n维修摊销费：" + tx + " 元/m³\r\n"
                + "台时供水量 = " + zl + " × " + k + " = " + Math.Round(gs, 4) + " m³\r\n"
                + "水价 = " + bt + " ÷ " + Math.Round(gs, 4) + " ÷ (1 - " + sh + "%) + " + tx + " = " + textBox39.Text + " 元/m³\r\n";
        }
        #endregion

        #region 电价
        private void button62_Click(object sender, EventArgs e)
        {
            写计算书("电价计算书", 算综合电价());
        }

        private void button65_Click(object sender, EventArgs e)
        {
            算综合电价();
        }

        private void button66_Click(object sender, EventArgs e)
        {
            算自发电价水泵冷却();
        }

        private void button67_Click(object sender, EventArgs e)
        {
            加减机械(-1, comboBox26, textBox19, textBox21, textBox20, null, null);
        }

        private void button68_Click(object sender, EventArgs e)
        {
            加减机械(1, comboBox26, textBox19, textBox21, textBox20, null, null);
        }

        private void button69_Click(object sender, EventArgs e)
        {
            加减机械(-1, comboBox27, textBox16, textBox15, textBox14, textBox17, null);
        }

        private void button70_Click(object sender, EventArgs e)
        {
            加减机械(1, comboBox27, textBox16, textBox15, textBox14, textBox17, null);
        }

        private void button71_Click(object sender, EventArgs e)
        {
            算自发电价循环冷却();
        }

        private void button72_Click(object sender, EventArgs e)
        {
            加减机械(-1, comboBox28, textBox9, textBox11, textBox10, textBox8, null);
        }

        private void button73_Click(object sender, EventArgs e)
        {
            加减机械(1, comboBox28, textBox9, textBox11, textBox10, textBox8, null);
        }

        private void button74_Click(object sender, EventArgs e)
        {
            算外购电价();
        }

        //外购电价 = 基本电价 ÷（1-高压线路损耗率）÷（1-变配电路损耗率）+ 设施维修摊销费
        private string 算外购电价()
        {
            double jb, gy, bp, tx;
            if (!读数(textBox2, "基本电价", out jb) || !读数(textBox3, "高压线路损耗率", out gy) || !读数(textBox4, "变配电路损耗率", out bp)
                || !读数(textBox5, "设施维修摊销费", out tx))
            {
                return null;
            }
            // The two losses divide in turn. Example: jb 0.6, gy 5, bp 4 and tx 0.03 give 0.6/0.95
            // = 0.6316, /0.96 = 0.6579, +0.03 = 0.69.
            textBox6.Text = Math.Round(jb / (1 - gy / 100) / (1 - bp / 100) + tx, 2).ToString();
            return "外购电价计算\r\n"
                + "外购电价 = " + jb + " ÷ (1 - " + gy + "%) ÷ (1 - " + bp + "%) + " + tx + " = " + textBox6.Text + " 元/kw▪h\r\n";
        }

        //自发电价（水泵冷却）=（发电机+水泵总台时费）÷（总功率×K）÷（1-厂用电率）÷（1-线路损耗）+ 维修摊销
        private string 算自发电价水泵冷却()
        {
            double ft, bt, gl, k, cy, xs, tx;
            if (!读数(textBox14, "发电机总台时费", out ft) || !读数(textBox20, "水泵总台时费", out bt) || !读数(textBox17, "总功率", out gl)
                || !读数(textBox25, "出力系数K", out k) || !读数(textBox24, "厂用电率", out cy) || !读数(textBox23, "线路损耗", out xs)
                || !读数(textBox18, "维修摊销", out tx))
            {
                return null;
            }
            // Hourly output is total power times K; it is then reduced by the station's own use
            // and the line loss, one after the other.
            double fd = gl * k;
            textBox22.Text = Math.Round((ft + bt) / fd / (1 - cy / 100) / (1 - xs / 100) + tx, 2).ToString();
            return "自发电价计算（水泵冷却）\r\n" + 机械组("柴油发电机", textBox14) + 机械组("水泵", textBox20)
                + "台时发电量 = " + gl + " × " + k + " = " + Math.Round(fd, 4) + " kw▪h\r\n"
                + "自发电价 = (" + ft + " + " + bt + ") ÷ " + Math.Round(fd, 4) + " ÷ (1 - " + cy + "%) ÷ (1 - " + xs + "%) + " + tx + " = " + textBox22.Text + " 元/kw▪h\r\n";
        }

        //自发电价（循环冷却）= 总台时费 ÷（总功率×K）÷（1-厂用电率）÷（1-线路损耗）+ 冷却水费 + 维修摊销
        private string 算自发电价循环冷却()
        {
            double ft, gl, k, cy, xs, ls, tx;
            if (!读数(textBox10, "发电机总台时费", out ft) || !读数(textBox8, "总功率", out gl) || !读数(textBox29, "出力系数K", out k)
                || !读数(textBox28, "厂用电率", out cy) || !读数(textBox27, "线路损耗", out xs) || !读数(textBox31, "冷却水费", out ls)
                || !读数(textBox13, "维修摊销", out tx))
            {
                return null;
            }
            double fd = gl * k;
            textBox30.Text = Math.Round(ft / fd / (1 - cy / 100) / (1 - xs / 100) + ls + tx, 2).ToString();
            return "自发电价计算（循环冷却）\r\n" + 机械组("柴油发电机", textBox10)
                + "台时发电量 = " + gl + " × " + k + " = " + Math.Round(fd, 4) + " kw▪h\r\n"
                + "自发电价 = " + ft + " ÷ " + Math.Round(fd, 4) + " ÷ (1 - " + cy + "%) ÷ (1 - " + xs + "%) + " + ls + " + " + tx + " = " + textBox30.Text + " 元/kw▪h\r\n";
        }

        //综合电价 = 外购电价×外购电比例 + 自发电价×自发电比例（自发电按当前的水泵冷却/循环冷却页）
        private string 算综合电价()
        {
            // wg and zf start at 0, so a source with a zero share adds nothing and its inputs are
            // never read or checked.
            double wb, zb, wg = 0, zf = 0;
            if (!读数(textBox7, "外购电比例", out wb) || !读数(textBox12, "自发电比例", out zb))
            {
                return null;
            }
            string s = "";
            if (wb != 0)
            {
                string s1 = 算外购电价();
                if (s1 == null)
                {
                    return null;
                }
                s = s + s1;
                // The sub-price is read back from its result box, so the combination uses the
                // value already rounded to two decimals.
                wg = double.Parse(textBox6.Text);
            }
            if (zb != 0)
            {
                // Page 0 of tabControl5 selects the pump-cooled self-generation price; any other
                // page selects the circulating-cooled one.
                string s2 = tabControl5.SelectedIndex == 0 ? 算自发电价水泵冷却() : 算自发电价循环冷却();
                if (s2 == null)
                {
                    return null;
                }
                s = s + s2;
                zf = double.Parse(tabControl5.SelectedIndex == 0 ? textBox22.Text : textBox30.Text);
            }
            // The shares are percentages. Example: wg 0.69 at 80% and zf 1.5 at 20% give 0.552 +
            // 0.3 = 0.852, shown as 0.85.
            textBox33.Text = Math.Round(wg * wb / 100 + zf * zb / 100, 2).ToString();
            return s + "综合电价 = " + wg + " × " + wb + "% + " + zf + " × " + zb + "% = " + textBox33.Text + " 元/kw▪h\r\n";
        }
        #endregion

        #region 机械选择
        /// <summary>
        /// Choosing a library box (comboBox19, 21 or 25) refills every machine box of its groups.
        /// Choosing a machine fills that group's hourly-cost box.
        /// </summary>
        private void comboBox16_SelectedIndexChanged(object sender, EventArgs e)
        {
            选机械(comboBox19, comboBox16, textBox46);
        }

        private void comboBox17_SelectedIndexChanged(object sender, EventArgs e)
        {
            选机械(comboBox19, comboBox17, textBox50);
        }

        private void comboBox18_SelectedIndexChanged(object sender, EventArgs e)
        {
            选机械(comboBox19, comboBox18, textBox60);
        }

        private void comboBox19_SelectedIndexChanged(object sender, EventArgs e)
        {
            填机械(comboBox19, comboBox16, comboBox17, comboBox18);
        }

        private void comboBox21_SelectedIndexChanged(object sender, EventArgs e)
        {
            填机械(comboBox21, comboBox22);
        }

        private void comboBox22_SelectedIndexChanged(object sender, EventArgs e)
        {
            选机械(comboBox21, comboBox22, textBox26);
        }

        private void comboBox25_SelectedIndexChanged(object sender, EventArgs e)
        {
            填机械(comboBox25, comboBox26, comboBox27, comboBox28);
        }

        private void comboBox26_SelectedIndexChanged(object sender, EventArgs e)
        {
            选机械(comboBox25, comboBox26, textBox19);
        }

        private void comboBox27_SelectedIndexChanged(object sender, EventArgs e)
        {
            选机械(comboBox25, comboBox27, textBox16);
        }

        private void comboBox28_SelectedIndexChanged(object sender, EventArgs e)
        {
            选机械(comboBox25, comboBox28, textBox9);
        }

        private void textBox11_TextChanged(object sender, EventArgs e)
        {
            查台数(textBox11);
        }

        private void textBox15_TextChanged(object sender, EventArgs e)
        {
            查台数(textBox15);
        }

        private void textBox21_TextChanged(object sender, EventArgs e)
        {
            查台数(textBox21);
        }

        private void textBox34_TextChanged(object sender, EventArgs e)
        {
            查台数(textBox34);
        }

        private void textBox48_TextChanged(object sender, EventArgs e)
        {
            查台数(textBox48);
        }

        private void textBox52_TextChanged(object sender, EventArgs e)
        {
            查台数(textBox52);
        }

        private void textBox62_TextChanged(object sender, EventArgs e)
        {
            查台数(textBox62);
        }

        //所选机械定额库 <库>\<类别>\<编号><名称>.txt 的机械填入机械选择框
        private void 填机械(ComboBox jxk, params ComboBox[] jxs)
        {
            // The target boxes are cleared before the library is checked, so a blank or missing
            // library leaves them empty.
            foreach (ComboBox jx in jxs)
            {
                jx.Items.Clear();
            }
            if (jxk.Text == "" || !Directory.Exists(jxdepath + jxk.Text))
            {
                return;
            }
            // Only files one level down, inside each category folder, are listed. Every target box
            // gets the same list, with ".txt" removed from each name.
            foreach (DirectoryInfo lb in new DirectoryInfo(jxdepath + jxk.Text).GetDirectories())
            {
                foreach (FileInfo f in lb.GetFiles("*.txt"))
                {
                    foreach (ComboBox jx in jxs)
                    {
                        jx.Items.Add(f.Name.Replace(".txt", ""));
                    }
                }
            }
        }

        //按基础单价算所选机械的台时费：一类费用(第4行) + 人工工时×中级工单价 + 动力燃料×机械燃料价格（同机械台时费汇总表）
        private void 选机械(ComboBox jxk, ComboBox jx, TextBox tsf)
        {
            if (jx.SelectedIndex < 0)
            {
                return;
            }
            if (jxk.Text == "")
            {
                MessageBox.Show("机械定额库不能为空！");
                return;
            }
            string mc = jx.SelectedItem.ToString();
            string wj = "";
            if (Directory.Exists(jxdepath + jxk.Text))
            {
                // If several category folders hold a file of this name, the last one enumerated is
                // used.
                foreach (DirectoryInfo lb in new DirectoryInfo(jxdepath + jxk.Text).GetDirectories())
                {
                    if (File.Exists(Path.Combine(lb.FullName, mc + ".txt")))
                    {
                        wj = Path.Combine(lb.FullName, mc + ".txt");
                    }
                }
            }
            if (wj == "")
            {
                MessageBox.Show("没找到机械" + mc + "！");
                return;
            }
            if (!File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt"))
            {
                MessageBox.Show("没找到" + docpath + "\\jcdj\\人工单价查询结果.txt");
                return;
            }
            if (!File.Exists(docpath + "\\jcdj\\机械燃料价格.txt"))
            {
                MessageBox.Show("没找到" + docpath + "\\jcdj\\机械燃料价格.txt");
                return;
            }
            //空行为 0
            string[] hs = File.ReadAllLines(wj);
            double[] o = new double[16];
            // At most 16 lines are read. Missing and blank lines count as 0, but any other
            // non-numeric line makes double.Parse throw.
            for (int i = 0; i < hs.Length && i < 16; i++)
            {
                o[i] = hs[i].Trim() == "" ? 0 : double.Parse(hs[i]);
            }
            //人工单价查询结果第 5 行（中级工）的第 4 个字段
            double rg = double.Parse(File.ReadAllLines(docpath + "\\jcdj\\人工单价查询结果.txt")[4].Split(',')[3]);
            string[] rl = File.ReadAllText(docpath + "\\jcdj\\机械燃料价格.txt").Split(',');
            // The labour term is the 中级工 price times o[4], rounded half away from zero to cents.
            // Example: o[3] 10, rg 8, o[4] 1.5 and o[5] 2 with a first fuel price of 7 give 10 +
            // 12 + 14 = 36.
            double tsfy = o[3] + Math.Round(rg * o[4], 2, MidpointRounding.AwayFromZero);
            // Elements o[5] to o[10] pair in order with the first six comma fields of the fuel
            // price file. A zero quantity skips the price lookup for that field.
            for (int i = 5; i <= 10; i++)
            {
                if (o[i] != 0)
                {
                    tsfy = tsfy + o[i] * double.Parse(rl[i - 5]);
                }
            }
            // The total uses Math.Round's default rounding, which sends midpoints to the even
            // digit, unlike the labour step.
            tsf.Text = Math.Round(tsfy, 2).ToString();
        }

        //台数只能是数字
        private void 查台数(TextBox ts)
        {
            double d;
            if (ts.Text.Trim() != "" && !double.TryParse(ts.Text, out d))
            {
                MessageBox.Show("台数不能有非数字字符！");
                // Clearing the text raises TextChanged again; that call passes because empty text
                // is allowed.
                ts.Text = "";
            }
        }

        //“+”fh=1，“-”fh=-1：台时费×台数计入总台时费；容量×台数计入总容量 zrl（容量取 rl 框，rl 为 null 时取机械名称中的数，如 空压机9m3、柴油发电机200kW）
        private void 加减机械(int fh, ComboBox jx, TextBox tsf, TextBox ts, TextBox zts, TextBox zrl, TextBox rl)
        {
            double d, n, r = 0;
            // The hourly cost and the count must be numeric. rl is read only when a box is given.
            if (!读数(tsf, "台时费", out d) || !读数(ts, "台数", out n) || (rl != null && !读数(rl, "额定流量", out r)))
            {
                return;
            }
            if (rl == null)
            {
                // With no rl box, the capacity is the first integer or decimal number in the name
                // after its first four characters, or in the whole name if it has four or fewer.
                // Example: "0001空压机9m3" gives 9. r stays 0 when no number is found.
                Match m = Regex.Match(jx.Text.Length > 4 ? jx.Text.Substring(4) : jx.Text, @"\d+(\.\d+)?");
                if (m.Success)
                {
                    r = double.Parse(m.Value);
                }
            }
            double z;
            // A blank or non-numeric total counts as 0. Example: a total of 50 with d 35.5 and n 2
            // becomes 121 with fh 1, and -21 with fh -1.
            double.TryParse(zts.Text, out z);
            zts.Text = Math.Round(z + fh * d * n, 2).ToString();
            if (zrl != null)
            {
                double.TryParse(zrl.Text, out z);
                zrl.Text = Math.Round(z + fh * r * n, 2).ToString();
            }
            //记下组内机械，减去的机械从记录中去掉
            string jl = jx.Text + "  台时费 " + d + " 元/台时 × " + n + " 台";
            if (!组内机械.ContainsKey(zts))
            {
                组内机械[zts] = new List<string>();
            }
            if (fh > 0)
            {
                组内机械[zts].Add(jl);
            }
            else if (!组内机械[zts].Remove(jl))
            {
                组内机械[zts].Add("减去 " + jl);
            }
        }
        #endregion

        #region 计算书
        //读文本框中的数，空或非数字时提示并返回 false
        private bool 读数(TextBox t, string mc, out double d)
        {
            // d is 0 whenever false is returned, and the message names the field by mc.
            d = 0;
            if (t.Text.Trim() == "")
            {
                MessageBox.Show(mc + "不能为空！");
                return false;
            }
            if (!double.TryParse(t.Text, out d))
            {
                MessageBox.Show(mc + "不能有非数字字符！");
                return false;
            }
            return true;
        }

        //计算书中一组机械：各机械的台时费×台数及总台时费
        private string 机械组(string mc, TextBox zts)
        {
            string s = mc + "：\r\n";
            if (组内机械.ContainsKey(zts))
            {
                foreach (string jl in 组内机械[zts])
                {
                    s = s + "  " + jl + "\r\n";
                }
            }
            // The total is quoted from the text box as it stands when the trace is built.
            return s + "  总台时费 " + zts.Text + " 元/台时\r\n";
        }

        //计算书写到工程文件夹 jcdj 下
        private void 写计算书(string mc, string nr)
        {
            // A null content means a calculation failed validation and has already shown its
            // message, so no file is written.
            if (nr == null)
            {
                return;
            }
            Directory.CreateDirectory(docpath + "\\jcdj");
            // The file is overwritten each time as UTF-8, and its second line is the last segment
            // of the docpath path.
            StreamWriter sw = new StreamWriter(docpath + "\\jcdj\\" + mc + ".txt", false, System.Text.Encoding.UTF8);
            sw.WriteLine(mc);
            sw.WriteLine("工程：" + docpath.Substring(docpath.LastIndexOf("\\") + 1));
            sw.Write(nr);
            sw.Close();
            MessageBox.Show("计算书已生成！");
        }
        #endregion
    }
}
