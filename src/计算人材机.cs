/*
 * Builds a basic direct-cost sheet in a DataGridView from three semicolon-separated lists (labor,
 * materials, machinery), each entry comma-separated into cells. Unit prices come from text files
 * under docpath and jxpath. Labor is laid out first, then materials, then machinery, and then a
 * 零星材料 surcharge that needs the labor and machinery totals already in the grid. The block totals
 * and the row positions of each block are kept in static fields. The grid is rebuilt from scratch
 * on every call to jsgcdj.
 */
using System;
using System.Windows.Forms;

namespace 造价
{
    class 计算人材机
    {
        public static double jbzjf = 0;//表一基本直接费

        /// <summary>
        /// Labor, material and machinery totals from the last jsgcdj run; they are summed into
        /// jbzjf at the end.
        /// </summary>
        public static double rgfff = 0;
        public static double clfff = 0;
        public static double jxfff = 0;
        public static int rgfhh = 0;//人工费所在 行 下标
        public static int clfhh = 0;//材料费所在 行 下标
        public static int jxfhh = 0;//机械费所在 行 下标
        /// <summary>
        /// Row just past the machinery block; it is computed but not written to by this method.
        /// </summary>
        public static int phfhh = 0;
        public static int jbzjfhh = 0;//基本直接费所在 行 下标


        /// <summary>
        /// Entry counts from splitting cl and jx. Split on an empty string still yields one
        /// element, so clsl is at least 1.
        /// </summary>
        public static int clsl = 0;
        public static int jxsl = 0;
        /// <summary>
        /// Column layout used throughout: 0 sequence number, 1 code, 2 name, 4 quantity, 5 unit
        /// price, 6 amount, 7 second amount. The combo boxes are driven to pick the machinery price
        /// file, so their items must follow the format parsed below.
        /// </summary>
        public static void jsgcdj(DataGridView dataGridView1, string rg, string cl, string jx, string docpath, string jxpath, ComboBox comboBox3, ComboBox comboBox4, ComboBox comboBox5, ComboBox comboBox6)
        {
            string[] rgs = rg.Split(';');//取人工信息
            string[] cls = cl.Split(';');//取材料信息
            string[] jxs = jx.Split(';');//取机械信息
            clsl = cls.Length;
            jxsl = jxs.Length;
            // Worked layout: with 3 materials and 2 machines, clfhh=7, materials use rows 8–10,
            // jxfhh=11, machines use rows 12–13, phfhh=14.
            jbzjfhh = 1;
            rgfhh = 2 ;
            clfhh = 7;
            jxfhh = clfhh + clsl + 1;
            phfhh = jxfhh + jxsl + 1;

            dataGridView1.RowHeadersVisible = false;
            dataGridView1.Rows.Clear();
            // Creates a fixed 1000 empty rows; all later writes index into these.
            dataGridView1.Rows.Add(1000);

            #region 表1
            dataGridView1.Rows[0].Cells[0].Value = "一";
            dataGridView1.Rows[0].Cells[2].Value = "直接费";
            dataGridView1.Rows[1].Cells[0].Value = "1";
            dataGridView1.Rows[1].Cells[2].Value = "基本直接费";
            dataGridView1.Rows[0].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            dataGridView1.Rows[1].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            dataGridView1.Rows[2].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            dataGridView1.Rows[7].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            dataGridView1.ClearSelection();

            string[] js = new string[5];
            //人工信息
            for (int i = 2; i < 2 + rgs.Length; i++)
            {
                // Row 2 briefly gets "1.1.0", which is overwritten just below, so labor detail
                // rows start at 1.1.1.
                dataGridView1.Rows[i].Cells[0].Value = "1.1." + (i - 2);//带序号

                js = rgs[i - 2].Split(',');
                for (int j = 2; j < 2 + js.Length; j++)
                {
                    // Labor fields fill columns 2 onward, so the fourth field lands in quantity
                    // column 4.
                    dataGridView1.Rows[i].Cells[j].Value = js[j - 2];
                }
            }
            dataGridView1.Rows[2].Cells[0].Value = "1.1";//带序号
            dataGridView1.Rows[2].Cells[2].Value = "人工费";
            System.IO.StreamReader sw = new System.IO.StreamReader(docpath + "\\jcdj\\人工单价查询结果.txt");
            
            string s1 = sw.ReadLine();
            string s2 = sw.ReadLine();

            string[] rgdj = new string[7];
            for (int i = 3; i <= 6; i++)
            {
                rgdj[i] = sw.ReadLine();

                string[] ss = rgdj[i].Split(',');
                dataGridView1.Rows[i].Cells[5].Value = ss[3];
            }
            sw.Close();
            double rgfsum = 0;
            double rgdj1 = 0;
            // Amount = quantity × price rounded to 2 places, e.g. 2.5 × 10.4 = 26.0. If a row's
            // price cell is empty, rgdj1 keeps the previous row's value.
            for (int i = 3; i <= 6; i++)
            {
                object objgzl = dataGridView1.Rows[i].Cells[4].Value;
                object objgzdj = dataGridView1.Rows[i].Cells[5].Value;

                if (objgzdj != null && objgzdj.ToString().Trim() != "")
                {
                    rgdj1 = double.Parse(dataGridView1.Rows[i].Cells[5].Value.ToString().Trim());
                }
                if (objgzl != null && objgzl.ToString().Trim() != "")
                {
                    dataGridView1.Rows[i].Cells[6].Value = Math.Round(double.Parse(objgzl.ToString().Trim()) * rgdj1, 2);
                    rgfsum += Math.Round(double.Parse(objgzl.ToString().Trim()) * rgdj1, 2);
                }
            }
            // The labor heading row holds the sum of the rounded row amounts.
            dataGridView1.Rows[2].Cells[6].Value = rgfsum;

            rgfff = rgfsum;

            //材料信息
            string[] js1 = new string[5];
            dataGridView1.Rows[clfhh].Cells[0].Value = "1.2";//带序号
            dataGridView1.Rows[clfhh].Cells[2].Value = "材料费";

            int kk1 = 0;
            // Material fields fill columns 1–4 (fewer if the entry is shorter). The code in field
            // 0 names an optional tooltip text file.
            for (int i = 8; i <= 7 + clsl; i++)//材料第一行从8行
            {
                kk1++;
                js1 = cls[i - 8].Split(',');
                dataGridView1.Rows[i].Cells[0].Value = "1.2." + kk1;//带序号
                for (int j = 1; j <= 4 && j <= js1.Length; j++)
                {
                    dataGridView1.Rows[i].Cells[j].Value = js1[j - 1];
                }
                if (System.IO.File.Exists(docpath + "\\jzcj\\提示信息\\" + js1[0] + ".txt"))
                {
                    dataGridView1.Rows[i].Cells[2].ToolTipText = System.IO.File.ReadAllText(docpath + "\\jzcj\\提示信息\\" + js1[0] + ".txt");
                }
            }
            #region 材料库
            int kkkll = 0;//材料价格表条数
            // The price table is read into an array that starts at 200 lines and grows as needed.
            string[] cljgs = new string[200];//关键
            // If the price table is missing, kkkll stays 0 and no material row is priced.
            if (System.IO.File.Exists(docpath + "\\jcdj\\材料价格表.txt"))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(docpath + "\\jcdj\\材料价格表.txt");
                string aa = "";
                int num = 0;

                while ((aa = sr.ReadLine()) != null)
                {
                    if (num == cljgs.Length)
                    {
                        // Capacity doubles when full, e.g. the 201st line grows the array from 200
                        // to 400.
                        Array.Resize(ref cljgs, num * 2);
                    }
                    cljgs[num] = aa;
                    num++;
                }
                sr.Close();
                kkkll = num;
            }
            #endregion
            double clj1 = 0;//材料价格表添加的材料费
            double cljj2 = 0;//定额表1添加的材料价格
            for (int i = clfhh + 1; i <= clfhh + clsl; i++)//+1 材料名称不填了
            {
                string objclmc = Convert.ToString(dataGridView1.Rows[i].Cells[1].Value);
                if (objclmc != "")
                {
                    // The scan does not stop at a match, so if a code appears twice the last
                    // matching line wins.
                    for (int j = 0; j < kkkll; j++)
                    {
                        string[] cmc = cljgs[j].Split(',');
                        if (cmc[0] == objclmc)//记录名称与所选链接相同取其余列
                        {
                            dataGridView1.Rows[i].Cells[2].Value = cmc[1];
                            dataGridView1.Rows[i].Cells[3].Value = cmc[2];
                            // Field 11 is the unit price shown and used for column 6. Field 10
                            // feeds column 7. Example: quantity 1.5 at price 4.2 gives 6.3 in
                            // column 6.
                            dataGridView1.Rows[i].Cells[5].Value = cmc[11];
                            string objclk = Convert.ToString(dataGridView1.Rows[i].Cells[4].Value);
                            if (objclk != "") 
                            {
                                double clkk = double.Parse(objclk.ToString());//每行的材料用量
                                dataGridView1.Rows[i].Cells[6].Value = Math.Round(clkk * double.Parse(cmc[11]), 2);
                                clj1 += Math.Round(clkk * double.Parse(cmc[11]), 2);//材料价格表添加的材料费
                                dataGridView1.Rows[i].Cells[7].Value = Math.Round(clkk * double.Parse(cmc[10]), 2);
                                cljj2 += Math.Round(clkk * double.Parse(cmc[10]), 2);//定额表1添加的材料价格

                            }

                        }
                    }
                }

                // A 其他材料 row is a percentage of the material amount accumulated from rows above
                // it. For example, clj1=100 and column 4 = 5 give 5.00, and clj1 becomes 105. Rows
                // below it are not included.
                string objtyclsz = Convert.ToString(dataGridView1.Rows[i].Cells[2].Value);
                if (objtyclsz != "")
                {
                    if (objtyclsz.ToString().Trim().Length >= 4)
                    {
                        if (objtyclsz.ToString().Trim().Substring(0, 4) == "其他材料")
                        {
                            string objqtclfy = Convert.ToString(dataGridView1.Rows[i].Cells[4].Value);
                            if (objqtclfy != "")
                            {
                                double qtclkk = double.Parse(objqtclfy.ToString().Trim()) / 100;
                                dataGridView1.Rows[i].Cells[6].Value = Math.Round(clj1 * qtclkk, 2);
                                clj1 += Math.Round(clj1 * qtclkk, 2);
                            }
                        }
                    }
                }

            }
            dataGridView1.Rows[clfhh].Cells[6].Value = clj1;
            dataGridView1.Rows[clfhh].Cells[7].Value = cljj2;
            #region 机械信息
            // With an empty jx string the else branch writes a zero machinery heading instead.
            if (jx != "")
            {

                string[] js3 = new string[5];
                dataGridView1.Rows[jxfhh].Cells[0].Value = "1.3";//带序号
                dataGridView1.Rows[jxfhh].Cells[2].Value = "机械使用费";
                dataGridView1.Rows[jxfhh].Cells[6].Value = "0";
                dataGridView1.Rows[jxfhh].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
                // Each machinery entry must have at least four comma fields, since all four are
                // read unconditionally.
                for (int i = jxfhh + 1; i <= jxfhh + jxsl; i++)
                {
                    dataGridView1.Rows[i].Cells[0].Value = "1.3." + (i - jxfhh);//带序号
                    js3 = jxs[i - (jxfhh + 1)].Split(',');
                    for (int j = 1; j <= 4; j++)
                    {
                        dataGridView1.Rows[i].Cells[j].Value = js3[j - 1];
                    }
                    if (System.IO.File.Exists(docpath + "\\jzcj\\提示信息\\" + js3[0] + ".txt"))
                    {
                        dataGridView1.Rows[i].Cells[2].ToolTipText = System.IO.File.ReadAllText(docpath + "\\jzcj\\提示信息\\" + js3[0] + ".txt");
                    }
                }

                // The first character of the machine code is matched against the second character
                // of each comboBox3 item to pick the class. The file path then uses comboBox6,
                // comboBox3 and comboBox4 texts, and comboBox4 is never set directly here.
                comboBox6.SelectedIndex = 0;
                for (int i = jxfhh + 1; i <= jxfhh + jxsl; i++)
                {
                    string objjxmc = Convert.ToString(dataGridView1.Rows[i].Cells[1].Value);
                    if (objjxmc != "")
                    {
                        int aaa = int.Parse(objjxmc.ToString().Trim().Substring(0, 1));//行列听个表头失败 临时固定给第一行

                        for (int j = 0; j < comboBox3.Items.Count; j++)
                        {
                            if (aaa == int.Parse(comboBox3.Items[j].ToString().Substring(1, 1)))//comb列名中机械类别大类
                            {
                                comboBox3.SelectedIndex = j;
                                break;
                            }
                        }
                        comboBox5.Text = objjxmc.ToString().Trim();

                        System.IO.StreamReader jxck = new System.IO.StreamReader(jxpath + comboBox6.Text + "\\" + comboBox3.Text + "\\" + comboBox4.Text + ".txt");
                        string a1 = "";
                        // Holds up to 16 lines of the machine's price file; blank lines are stored
                        // as "0" so they parse as zero.
                        string[] a2 = new string[16];
                        int num = 0;
                        while ((a1 = jxck.ReadLine()) != null)
                        {
                            a2[num] = a1.Trim();
                            if (a2[num] == "")
                            {
                                a2[num] = "0";
                            }
                            num++;
                        }
                        jxck.Close();

                        string gzdj1 = "";
                        double jxrgdj = 0;
                        if (System.IO.File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt"))
                        {
                            string[] s = new string[6];
                            System.IO.StreamReader sw1 = new System.IO.StreamReader(docpath + "\\jcdj\\人工单价查询结果.txt");

                            // Reads five lines and keeps the fourth field of the fifth line as the
                            // labor unit price for machinery.
                            for (int k = 1; k <= 5; k++)
                            {
                                string s111 = sw1.ReadLine();
                                s = s111.Split(',');
                            }
                            sw1.Close();

                            gzdj1 = s[3];
                        }
                        // Machine labor cost = that price × a2[4], rounded to 2 places.
                        jxrgdj = Math.Round(double.Parse(gzdj1) * double.Parse(a2[4]), 2);
                        if (System.IO.File.Exists(docpath + "\\jcdj\\机械燃料价格.txt"))
                        {
                            string rlj = System.IO.File.ReadAllText(docpath + "\\jcdj\\机械燃料价格.txt");
                            string[] rljs = rlj.Split(',');
                            // Unit price = a2[3] + Σ a2[5..10] × fuel prices rljs[0..5] + labor
                            // cost. For example, a2[3]=20, a2[5]=2, rljs[0]=7.5, others 0, and
                            // labor 30 give 65.
                            double cbjg = double.Parse(a2[3]);
                            for (int n = 5; n <= 10; n++)
                            {
                                if (a2[n] != string.Empty)
                                {
                                    cbjg = cbjg + double.Parse(a2[n]) * double.Parse(rljs[n-5]);
                                }
                            }
                            cbjg += jxrgdj;
                            dataGridView1.Rows[i].Cells[5].Value = Math.Round(cbjg, 2);

                            #region    mydgv6-8
                            double jx6 = 0;
                            for (int n = 5; n <= 6; n++)//5成本计算   6人工费计算
                            {
                                if (a2[n] != string.Empty)
                                {
                                    // Column 7 rate combines a2[5] and a2[6] with fuel-file fields
                                    // 6 and 7.
                                    jx6 = jx6 + double.Parse(a2[n]) * double.Parse(rljs[n + 1]);

                                }
                            }

                            //计算得值
                            string obj_jxgzl = Convert.ToString(dataGridView1.Rows[i].Cells[4].Value);
                            if (obj_jxgzl != "")
                            {
                                double jxpb4 = double.Parse(dataGridView1.Rows[i].Cells[4].Value.ToString());
                                dataGridView1.Rows[i].Cells[6].Value = Math.Round(jxpb4 * cbjg, 2);

                                double rg1 = double.Parse(obj_jxgzl.ToString());
                                // Column 6 = quantity × unit price; column 7 = quantity × the rate
                                // above.
                                dataGridView1.Rows[i].Cells[6].Value = Math.Round(rg1 * cbjg, 2);
                                dataGridView1.Rows[i].Cells[7].Value = Math.Round(rg1 * jx6, 2);
                            }
                            #endregion


                            // Totals are recomputed over every machinery row on each pass of the
                            // outer loop, so the values left after the last machine are the ones
                            // that stay.
                            double jxfvvv6 = 0;
                            double jxfvvv8 = 0;

                            for(int z=jxfhh+1;z<=jxfhh+jxsl;z++)
                            {
                                string obj6 = Convert.ToString(dataGridView1.Rows[z].Cells[6].Value);
                                string obj8 = Convert.ToString(dataGridView1.Rows[z].Cells[7].Value);
                                if(obj6!="")
                                {
                                    // Appending text guarantees at least four characters before
                                    // Substring, so short names do not throw.
                                    string ss2 = dataGridView1.Rows[z].Cells[2].Value.ToString().Trim() + "机械名称";
                                    if (ss2.Substring(0, 4) != "其他机械")
                                    {//不是其他机械 求和
                                        jxfvvv6 += double.Parse(obj6.ToString().Trim());
                                        jxfvvv8 += double.Parse(obj8.ToString().Trim());
                                    }
                                }

                            }
                            for (int i2 = jxfhh + 1; i2 <= jxfhh + jxsl; i2++)//+1 材料名称不填了
                            {
                                string objxszqt = Convert.ToString(dataGridView1.Rows[i2].Cells[2].Value);
                                if (objxszqt != "")
                                {
                                    if (objxszqt.ToString().Trim().Length >= 4)
                                    {
                                        // A 其他机械 row is a percentage of the non-其他 machinery total
                                        // over all rows, including rows below it. Its share is
                                        // added to the column 6 total only, not to column 7.
                                        if (objxszqt.ToString().Trim().Substring(0, 4) == "其他机械")
                                        {
                                            object objjxqt = dataGridView1.Rows[i2].Cells[4].Value;
                                            if (objjxqt != null && objjxqt.ToString().Trim() != "")
                                            {

                                                double clkk = double.Parse(objjxqt.ToString().Trim()) / 100;
                                                dataGridView1.Rows[i2].Cells[6].Value = Math.Round(jxfvvv6 * clkk, 2);
                                                jxfvvv6 += Math.Round(jxfvvv6 * clkk, 2);

                                            }
                                        }
                                    }
                                }
                            }
                            dataGridView1.Rows[jxfhh].Cells[6].Value = jxfvvv6;
                            dataGridView1.Rows[jxfhh].Cells[7].Value = jxfvvv8;

                        }
                        else { System.Windows.Forms.MessageBox.Show("没找到" + docpath + "\\jcdj\\机械燃料价格.txt"); }

                        // Keeps the machinery heading numeric when the fuel price file was
                        // missing.
                        string objjxf = Convert.ToString(dataGridView1.Rows[jxfhh].Cells[6].Value);
                        if (objjxf == "")
                        {
                            dataGridView1.Rows[jxfhh].Cells[6].Value = "0";
                        }

                    }
                }
            }
            else
            {
                // Only the count is reset; jxfhh and phfhh keep the values computed from the
                // one-element split.
                jxsl = 0;
                dataGridView1.Rows[jxfhh].Cells[0].Value = "1.3";//带序号
                dataGridView1.Rows[jxfhh].Cells[2].Value = "机械使用费";
                dataGridView1.Rows[jxfhh].Cells[6].Value = "0";
                dataGridView1.Rows[jxfhh].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            }
            #endregion

            #region 零星材料计算
                // Only the first 零星材料 row is handled (break). Its amount is a percentage of labor
                // plus machinery totals, e.g. (200 + 50) × 4% = 10.00. Parse failures in this
                // block are swallowed.
                double lxclf = 0;
                for (int i = clfhh + 1; i <= clfhh + clsl; i++)
                {
                    string objclsz = Convert.ToString(dataGridView1.Rows[i].Cells[2].Value);
                    if (objclsz != "")
                    {
                        if (objclsz.ToString().Trim().Length >= 4)
                        {
                            try
                            {
                                if (objclsz.ToString().Trim().Substring(0, 4) == "零星材料")
                                {
                                    object objlxclfy = dataGridView1.Rows[i].Cells[4].Value;
                                    if (objlxclfy != null && objlxclfy.ToString().Trim() != "")
                                    {
                                        double rgff = double.Parse(Convert.ToString(dataGridView1.Rows[rgfhh].Cells[6].Value).Trim());
                                        double jxff = double.Parse(Convert.ToString(dataGridView1.Rows[jxfhh].Cells[6].Value).Trim());
                                        double lxqtclkk = double.Parse(objlxclfy.ToString().Trim()) / 100;
                                        dataGridView1.Rows[i].Cells[6].Value = Math.Round((rgff + jxff) * lxqtclkk, 2);
                                        lxclf = Math.Round((rgff + jxff) * lxqtclkk, 2);
                                    }
                                    break;
                                }
                            }
                            catch { };
                        }
                    }
                }

            string Materialcost = Convert.ToString(dataGridView1.Rows[clfhh].Cells[6].Value);
            if (Materialcost == null || Materialcost.ToString().Trim() == "")
            {
                dataGridView1.Rows[clfhh].Cells[6].Value = "0";
            }
            // Overwrites any earlier value; the material total is the priced rows plus 其他材料 plus
            // 零星材料.
            dataGridView1.Rows[clfhh].Cells[6].Value = clj1 + lxclf;
            clfff = double.Parse(Convert.ToString(dataGridView1.Rows[clfhh].Cells[6].Value));
            #endregion
            // An empty machinery heading is treated as zero.
            if(Convert.ToString(dataGridView1.Rows[jxfhh].Cells[6].Value)!="")
                jxfff = double.Parse(Convert.ToString(dataGridView1.Rows[jxfhh].Cells[6].Value));
            else
            {
                dataGridView1.Rows[jxfhh].Cells[6].Value = 0;
                jxfff = 0;
            }

            // The grid shows the unrounded sum, while jbzjf keeps the sum rounded to 2 places.
            dataGridView1.Rows[jbzjfhh].Cells[6].Value = rgfff + clfff + jxfff;
            jbzjf = Math.Round(rgfff + clfff + jxfff, 2);
            #endregion

        }


    }
}
