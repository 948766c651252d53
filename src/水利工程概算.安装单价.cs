/*
 * Keeps the installation unit-price sheets of the form up to date. It totals the equipment rows in
 * dataGridView10 and saves them to a comma-separated file, shows element pictures in
 * dataGridView9, and builds a price sheet in dataGridView8 when column 6 of a dataGridView9 row is
 * double-clicked. On that double-click, the handler reads the Revit element whose ElementId sits
 * in column 9. It loads the material price list into the shared cailiaos/ki buffer, then fills
 * dataGridView8 either from the element's rate parameters through flazdjb or by running the fmload
 * quota command, whose section row indexes it copies into form fields. It then inserts rows for
 * unpriced materials, clicks button97 to recompute, divides the total by the quota quantity, and
 * writes the result to the element's "安装单价" parameter and to the grid. The double-click stops
 * unless the element's picture exists under docpath\族图片, and button20 is what creates those
 * pictures.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.UI.Selection;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs on every cell edit and recomputes all rows, not just the edited one. Column 9
        /// becomes the sum of columns 3, 5, 6 and 8; columns 4 and 7 only get tooltips and are not
        /// added in. For example, 100 + 5 + 0.74 + 0.2 puts 105.94 in column 9.
        /// </summary>
        private void dataGridView10_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            
            for (int ii = 0; ii < dataGridView10.Rows.Count; ii++)
            {
                // These reset for each row, so a value from the previous row never carries into a
                // row whose cell is blank.
                double jzsb = 0;
                double xlyzf = 0;
                double zyygjfj = 0;
                double dsbccygjfj = 0;
                double dsbfhjjbxj = 0;
                // The tooltips are written again on every pass, so rows added later also get them.
                dataGridView10.Rows[ii].Cells[4].ToolTipText = "主要设备运杂费率按铁路公路运距计算。其他设备运杂费率：东北、华北、华东、华中、华南3-5；西北、西南5-7";
                dataGridView10.Rows[ii].Cells[6].ToolTipText = "采保费按设备原价、运杂费之和的0.7%计算";
                dataGridView10.Rows[ii].Cells[7].ToolTipText = "运输保险费按设备原价乘以运保费率计算";
                // Blank cells are skipped, and any other non-numeric text is counted as 0.
                if (Convert.ToString(dataGridView10.Rows[ii].Cells[3].Value) != "")
                {
                    double.TryParse(Convert.ToString(dataGridView10.Rows[ii].Cells[3].Value), out jzsb);
                }
                if (Convert.ToString(dataGridView10.Rows[ii].Cells[5].Value) != "")
                {
                    double.TryParse(Convert.ToString(dataGridView10.Rows[ii].Cells[5].Value), out xlyzf);
                }
                if (Convert.ToString(dataGridView10.Rows[ii].Cells[6].Value) != "")
                {
                    double.TryParse(Convert.ToString(dataGridView10.Rows[ii].Cells[6].Value), out zyygjfj);
                }               
                if (Convert.ToString(dataGridView10.Rows[ii].Cells[8].Value) != "")
                {
                    double.TryParse(Convert.ToString(dataGridView10.Rows[ii].Cells[8].Value), out dsbccygjfj);
                }                
                dsbfhjjbxj = jzsb + xlyzf + zyygjfj + dsbccygjfj;
                // A zero sum leaves column 9 unchanged, so a total shown earlier stays after all
                // four inputs are cleared.
                if (dsbfhjjbxj != 0)
                {
                    dataGridView10.Rows[ii].Cells[9].Value = dsbfhjjbxj;
                }
            }
        }

        /// <summary>
        /// Saves the equipment grid. The loop runs from the last row down to index 1, so row 0 is
        /// never checked or removed. A row with an empty column 0 but text in column 1 stops the
        /// save with a message before the file is opened. A row with both columns empty is deleted.
        /// Going backwards keeps the indexes of the rows not yet visited valid after RemoveAt.
        /// </summary>
        private void button111_Click(object sender, EventArgs e)
        {
            // Turning this off drops the grid's placeholder new row, so it is neither scanned nor
            // written as an empty line.
            dataGridView10.AllowUserToAddRows = false;
            for (int ii = dataGridView10.Rows.Count - 1; ii > 0; ii--)
            {
                if (Convert.ToString(dataGridView10.Rows[ii].Cells[0].Value) == "")
                {
                    if (Convert.ToString(dataGridView10.Rows[ii].Cells[1].Value) != "")
                    {
                        MessageBox.Show("请输入编号！");
                        return;
                    }
                    else
                    {
                        dataGridView10.Rows.RemoveAt(ii);
                    }

                }
            }
            
            // Opened with append set to false, so the whole file is replaced. The jcdj folder
            // under docpath must already exist.
            StreamWriter sw = new StreamWriter(docpath + @"\jcdj\设备单价表.txt", false, Encoding.UTF8);

            for (int i = 0; i < dataGridView10.RowCount; i++)

            {
                String str = "";

                // Exactly columns 0 to 9 are written, giving ten fields per line; any later column
                // is not saved.
                for (int j = 0; j <= 9; j++)

                {

                    // Null cells are set to "" in the grid itself, not only in the output, so the
                    // ToString below always has a value.
                    if (dataGridView10.Rows[i].Cells[j].Value == null)

                    {

                        dataGridView10.Rows[i].Cells[j].Value = "";

                    }

                    String sw0 = dataGridView10.Rows[i].Cells[j].Value.ToString() + ",";

                    str += sw0;

                }

                // Drops the trailing comma, so "a,b," becomes "a,b".
                str = str.Remove(str.Length - 1, 1);

                sw.WriteLine(str);

            }
            sw.Close();
            MessageBox.Show("保存成功！");
        }

        /// <summary>
        /// Fills a rate-based price sheet from the element's parameters 定额, 人工, 材料, 机械 and 费率, each
        /// a comma list. The sheet is a fixed 11-row layout: rows 0 and 1 are headings, rows 2 to 5
        /// are the cost lines, and rows 6 to 10 are the percentage items and the unit price. A
        /// missing parameter, or a list with too few fields, throws before the grid is cleared.
        /// </summary>
        private void flazdjb(DataGridView dataGridView1, Element elem )
        {
            
            Parameter eledian = elem.LookupParameter("定额");
            string ding = eledian.AsString();
            Parameter elerengong = elem.LookupParameter("人工");
            string rengong = elerengong.AsString();
            Parameter elecailiao = elem.LookupParameter("材料");
            string cailiao = elecailiao.AsString();
            string cailiao1 = cailiao;
            // 材料 holds two lists joined by ';': the first is the material list and the second the
            // 装置性材料 list. A value without ';' throws at cailiao2[1].
            string[] cailiao2 = cailiao1.Split(';');
            string clcn = cailiao2[0];
            string zzxcn = cailiao2[1];
            Parameter elejixiecn = elem.LookupParameter("机械");
            string jixiecn = elejixiecn.AsString();
            Parameter elesuanfeicn = elem.LookupParameter("费率");
            string suanfeicn = elesuanfeicn.AsString();
            dataGridView1.Rows.Clear();
            // Adds 1000 blank rows so that the fixed indexes up to 10 exist; blank rows are
            // removed further down.
            dataGridView1.Rows.Add(1000);
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.ClearSelection();
            dataGridView1.Rows[0].Cells[0].Value = "一";
            dataGridView1.Rows[0].Cells[2].Value = "直接费";
            dataGridView1.Rows[1].Cells[0].Value = "1";
            dataGridView1.Rows[1].Cells[2].Value = "基本直接费";
            dataGridView1.Rows[0].DefaultCellStyle.Font = new System.Drawing.Font("宋体", (float)(9.0), System.Drawing.FontStyle.Bold);
            dataGridView1.Rows[1].DefaultCellStyle.Font = new System.Drawing.Font("宋体", (float)(9.0), System.Drawing.FontStyle.Bold);
            dataGridView1.Rows[2].Cells[0].Value = "1.1";
            dataGridView1.Rows[2].Cells[2].Value = "人工费";
            dataGridView1.Rows[3].Cells[0].Value = "1.2";
            dataGridView1.Rows[3].Cells[2].Value = "材料费";
            dataGridView1.Rows[4].Cells[0].Value = "1.3";
            dataGridView1.Rows[4].Cells[2].Value = "装置性材料费";
            dataGridView1.Rows[5].Cells[0].Value = "1.4";
            dataGridView1.Rows[5].Cells[2].Value = "机械使用费";

            // Fixed row positions of the sheet, from labour at row 2 to the unit price at row 10.
            int rgf = 2;
            int clf = 3;
            int zzxclf = 4;
            int jxf = 5;
            int qtzjf = 6;
            int jjf = 7;
            int lr = 8;
            int sj = 9;
            int hj = 10;



            string[] ding2 = ding.Split(',');
            string[] rengong2 = rengong.Split(',');
            string[] cailiao3 = clcn.Split(',');
            string[] zhuangzhiciaiLiao3 = zzxcn.Split(',');
            string[] jixie3 = jixiecn.Split(',');
            string[] suanfei3 = suanfeicn.Split(',');

            // Field 0 of 定额 goes to textBox63 and field 1 to textBox64. For labour, material,
            // installed material and machinery, field 1 goes to column 3 and field 2 to column 4,
            // and field 0 is not used. The four 费率 fields feed the rates of rows 6 to 9.
            textBox63.Text = ding2[0];
            textBox64.Text = ding2[1];

            dataGridView1.Rows[rgf].Cells[3].Value = rengong2[1];
            dataGridView1.Rows[rgf].Cells[4].Value = rengong2[2];
            dataGridView1.Rows[rgf].Cells[5].Value = 1;
            dataGridView1.Rows[clf].Cells[3].Value = cailiao3[1];
            dataGridView1.Rows[clf].Cells[4].Value = cailiao3[2];
            dataGridView1.Rows[clf].Cells[5].Value = 1;
            dataGridView1.Rows[zzxclf].Cells[3].Value = zhuangzhiciaiLiao3[1];
            dataGridView1.Rows[zzxclf].Cells[4].Value = zhuangzhiciaiLiao3[2];
            dataGridView1.Rows[zzxclf].Cells[5].Value = 1;
            dataGridView1.Rows[jxf].Cells[3].Value = jixie3[1];
            dataGridView1.Rows[jxf].Cells[4].Value = jixie3[2];
            dataGridView1.Rows[jxf].Cells[5].Value = 1;
            dataGridView1.Rows[qtzjf].Cells[0].Value = "2";
            dataGridView1.Rows[qtzjf].Cells[2].Value = "其他直接费";
            dataGridView1.Rows[qtzjf].Cells[3].Value = "%";
            dataGridView1.Rows[qtzjf].Cells[4].Value = suanfei3[0];
            dataGridView1.Rows[jjf].Cells[0].Value = "二";
            dataGridView1.Rows[jjf].Cells[2].Value = "间接费";
            dataGridView1.Rows[jjf].Cells[3].Value = "%";
            dataGridView1.Rows[jjf].Cells[4].Value = suanfei3[1];
            dataGridView1.Rows[lr].Cells[0].Value = "三";
            dataGridView1.Rows[lr].Cells[2].Value = "利润";
            dataGridView1.Rows[lr].Cells[3].Value = "%";
            dataGridView1.Rows[lr].Cells[4].Value = suanfei3[2];
            dataGridView1.Rows[sj].Cells[0].Value = "四";
            dataGridView1.Rows[sj].Cells[2].Value = "税金";
            dataGridView1.Rows[sj].Cells[3].Value = "%";
            dataGridView1.Rows[sj].Cells[4].Value = suanfei3[3];
            dataGridView1.Rows[hj].Cells[0].Value = "五";
            dataGridView1.Rows[hj].Cells[2].Value = "工程单价";
            dataGridView1.Rows[hj].Cells[3].Value = "%";

            dataGridView1.Rows[qtzjf].DefaultCellStyle.Font = new System.Drawing.Font("宋体", (float)(9.0), System.Drawing.FontStyle.Bold);
            dataGridView1.Rows[jjf].DefaultCellStyle.Font = new System.Drawing.Font("宋体", (float)(9.0), System.Drawing.FontStyle.Bold);
            dataGridView1.Rows[lr].DefaultCellStyle.Font = new System.Drawing.Font("宋体", (float)(9.0), System.Drawing.FontStyle.Bold);
            dataGridView1.Rows[sj].DefaultCellStyle.Font = new System.Drawing.Font("宋体", (float)(9.0), System.Drawing.FontStyle.Bold);
            dataGridView1.Rows[hj].DefaultCellStyle.Font = new System.Drawing.Font("宋体", (float)(9.0), System.Drawing.FontStyle.Bold);

            //将其他直接费以下部分的空行全部删除
            for (int ii = dataGridView1.Rows.Count - 2; ii > 0; ii--)
            {
                // Starting at Count-2 leaves the last row, the grid's new-row placeholder when
                // adding is allowed, untouched. Only the rows filled above have text in column 0,
                // so they are the ones that stay.
                if (Convert.ToString(dataGridView1.Rows[ii].Cells[0].Value) == "")
                {
                    dataGridView1.Rows.RemoveAt(ii);
                }
            }
            // Sets "%" in column 3 of every remaining row except the last, which replaces the
            // values written into column 3 of rows 2 to 5 above.
            for (int ii = 0; ii < dataGridView1.Rows.Count - 1; ii++)
            {
                dataGridView1.Rows[ii].Cells[3].Value = "%";
            }

            for (int ii = rgf; ii <= jxf; ii++)
            {
                dataGridView1.Rows[ii].Cells[5].Value = 1;
            }
            // Runs button97's handler on the finished sheet to compute the amounts, so all values
            // must be in place first.
            button97.PerformClick();
        }

        /// <summary>
        /// Acts only on a double-click in column 6 of a row whose column 9 holds more than three
        /// characters, the element id. A shorter value is ignored silently. The row must already
        /// have a quota in column 4, or the user is told to apply one first.
        /// </summary>
        private void dataGridView9_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {


            if (Convert.ToString(dataGridView9.CurrentRow.Cells[9].Value).Length > 3)
            {
                if (dataGridView9.CurrentCell.ColumnIndex == 6)
                {
                    if (comboBox13.Text == "")
                    {
                        MessageBox.Show("“基础单价”选项卡中的机械台时费单价的定额库不能为空！");
                        return;
                    }

                    string weijijia = "";
                    if (Convert.ToString(dataGridView9.CurrentRow.Cells[4].Value) != "")
                    {
                        tabControl1.Width = this.Width;
                        nameid = Convert.ToString(dataGridView9.CurrentRow.Cells[9].Value);//模型中构件的ElementId
                        // int.Parse throws if column 9 holds non-numeric text.
                        ElementId elementId1 = new ElementId(int.Parse(nameid));
                        Element elem1 = doc.GetElement(elementId1);
                        Parameter elecailiao1 = elem1.LookupParameter("未计价材料");
                        // Kept in weijijia for the unpriced-material rows built after the sheet is
                        // loaded. Its entries are separated by ';' and fields by ','.
                        weijijia = elecailiao1.AsString();

                        // The picture file is named after the element and is written by button20.
                        // Without it the method returns before anything in the layout changes.
                        if (File.Exists(docpath + "\\族图片\\" + doc.GetElement(elementId1).Name + ".jpg"))
                        {
                            // The picture box keeps a copy of the image, so it does not depend on
                            // the stream, which is closed afterwards.
                            StreamReader sr = new StreamReader(docpath + "\\族图片\\" + doc.GetElement(elementId1).Name + ".jpg");
                            Stream s = sr.BaseStream;
                            using (Image tmp = Image.FromStream(s))
                            {
                                pictureBox1.Image = new Bitmap(tmp);
                            }
                            sr.Close();
                        }
                        else
                        {
                            MessageBox.Show("先点击“三维模型”按钮！");
                            return;
                        }
                        label123.Visible = false;
                        button10.Visible = false;
                        elementHost1.Visible = false;

                        dataGridView8.Visible = true;
                        label109.Visible = true;
                        label110.Visible = true;
                        label111.Visible = true;
                        textBox63.Visible = true;
                        textBox64.Visible = true;
                        textBox65.Visible = true;
                        button97.Visible = true;
                        button98.Visible = true;
                        button103.Visible = true;
                        groupBox22.Visible = true;
                        groupBox23.Visible = true;
                        pictureBox1.Visible = true;


                        // Places the sheet above the two group boxes, with the picture aligned to
                        // the sheet's right edge.
                        dataGridView8.Height = dataGridView9.Height - (groupBox22.Height) + 5; ;
                        dataGridView8.Width = groupBox22.Width + groupBox23.Width;
                        groupBox22.Top = dataGridView8.Top + dataGridView8.Height;
                        groupBox23.Top = dataGridView8.Top + dataGridView8.Height;
                        pictureBox1.Left = dataGridView8.Left + (dataGridView8.Width - pictureBox1.Width);


                        label109.Text = Convert.ToString(dataGridView9.CurrentRow.Cells[1].Value);
                        ValueChanged = "1";
                        if (File.Exists(docpath + @"\jcdj\材料价格表.txt"))
                        {
                            comboBox4.Items.Clear();
                            comboBox3.Items.Clear();
                            // Each line of the price file needs at least two comma fields: field 0
                            // goes to comboBox4 and field 1 to comboBox3.
                            StreamReader sr = new StreamReader(docpath + @"\jcdj\材料价格表.txt");
                            string line;
                            int hh = 0;
                            // Fills the cailiaos buffer from the material price file; it grows when
                            // the file has more lines. ki records how many entries are valid for the
                            // lookup below.
                            while ((line = sr.ReadLine()) != null)
                            {
                                // The buffer doubles when full; for example, a 100-entry array
                                // grows to 200 when the 101st line is read.
                                if (hh == cailiaos.Length)
                                {
                                    Array.Resize(ref cailiaos, hh * 2);
                                }
                                cailiaos[hh] = line;
                                string[] fenge = cailiaos[hh].Split(',');
                                comboBox4.Items.Add(fenge[0]);
                                comboBox3.Items.Add(fenge[1]);
                                hh++;
                            }
                            sr.Close();
                            ki = hh;
                        }
                        // The machinery folder is under path, not docpath like the other files.
                        jxpath = path + "suport\\jcdj\\jxdek\\";
                        //缺省机械
                        comboBox9.Items.Clear();
                        if (File.Exists(jxpath + "jxdefult.txt"))
                        {
                            StreamReader sr = new StreamReader(jxpath + "jxdefult.txt");
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                comboBox9.Items.Add(line);
                            }
                            sr.Close();
                        }
                        // If the default machinery file is missing or empty, the list is empty and
                        // selecting index 0 throws.
                        comboBox9.SelectedIndex = 0;
                        comboBox9.Enabled = false;

                        // A column 4 tooltip ending in "（%）" marks a rate-priced element. In that
                        // case flazdjb builds the sheet, button112 runs, and the method returns.
                        // This skips the unpriced-material rows and the write-back to the element
                        // below.
                        int strtt = dataGridView9.CurrentRow.Cells[4].ToolTipText.Length;
                        if (strtt > 3)
                        {
                            if (dataGridView9.CurrentRow.Cells[4].ToolTipText.Substring(strtt - 3) == "（%）")
                            {
                                flazdjb(dataGridView8, elem1);
                                button112.PerformClick();
                                return;

                            }
                        }
                        // The quota load reads the labour rates, as the 建筑 sheet does.
                        if (!File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt"))
                        {
                            MessageBox.Show("请先到基础单价选项卡中设置人工预算单价！");
                            return;
                        }
                        // fmload takes its inputs through static fields, so they must all be set
                        // before Execute runs. It writes into the grid and boxes passed here.
                        fmload.zhuanye = "az";
                        fmload.nameid = nameid;
                        fmload.docpath = docpath;
                        fmload.jxpath = jxpath;
                        fmload.dataGridView1 = dataGridView8;
                        fmload.textBox1 = textBox65;
                        fmload.textBox2 = textBox63;
                        fmload.textBox3 = textBox64;
                        fmload.comboBox3 = comboBox37;
                        fmload.comboBox4 = comboBox36;
                        fmload.comboBox5 = comboBox35;
                        fmload.comboBox6 = comboBox9;
                        fmload.comboBox7 = comboBox10;
                        //套定额
                        fmload cs = new fmload();
                        cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                        // After Execute, the counts and section row indexes fmload found are
                        // copied into form fields; the row insertions below rely on sjhh and hjhh.
                        clsl = fmload.clsl;
                        jxsl = fmload.jxsl;
                        phsl = fmload.phsl;

                        //全局变量
                        rgfhh = fmload.rgfhh;
                        clfhh = fmload.clfhh;
                        jxfhh = fmload.jxfhh;
                        phfhh = fmload.phfhh;
                        zjfhh = fmload.zjfhh;
                        qtzjfhh = fmload.qtzjfhh;
                        jjfhh = fmload.jjfhh;
                        lrhh = fmload.lrhh;
                        jchh = fmload.jchh;
                        sjhh = fmload.sjhh;
                        hjhh = fmload.hjhh;
                    }
                    else
                    {
                        MessageBox.Show("还没有套定额，请先点击该行“定额编号”列套定额！");
                        return;
                    }
                    #region 装置性材料费
                    //将定额计算表下边部分的空行全部删除
                    for (int ii = dataGridView8.Rows.Count - 2; ii > 0; ii--)
                    {
                        if (Convert.ToString(dataGridView8.Rows[ii].Cells[0].Value) == "")
                        {
                            dataGridView8.Rows.RemoveAt(ii);

                        }
                    }

                    // Inserts a heading row at the tax row's index, so the tax and total rows move
                    // down one and their indexes are incremented to follow. For example, with sjhh
                    // 12 and hjhh 13, the heading goes to row 12, tax moves to 13 (labelled 六) and
                    // total to 14 (labelled 七).
                    DataGridViewRow newRow = new DataGridViewRow();
                    DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                    newRow.Cells.Add(cell);
                    dataGridView8.Rows.Insert(sjhh, newRow);
                    zzhh = sjhh;
                    dataGridView8.Rows[zzhh].Cells[0].Value = "五";
                    dataGridView8.Rows[zzhh].Cells[2].Value = "未计价装置性材料费";
                    dataGridView8.Rows[zzhh].DefaultCellStyle.Font = new System.Drawing.Font("宋体", (float)(9.0), System.Drawing.FontStyle.Bold);
                    sjhh++;
                    hjhh++;
                    dataGridView8.Rows[sjhh].Cells[0].Value = "六";
                    dataGridView8.Rows[hjhh].Cells[0].Value = "七";
                    // Each entry is "code,name,unit,quantity" and needs all four fields. Entries
                    // are inserted under the heading and numbered from 1. Each name is looked up
                    // against field 1 of the price list. On a match, code, unit and price (field
                    // 11) are replaced, and column 6 becomes quantity × price rounded to 2 places,
                    // for example 2.5 × 12.34 = 30.85. If several lines match, the last one wins.
                    if (weijijia != "")
                    {
                        string[] weijijia1 = weijijia.Split(';');
                        for (int ii = 0; ii < weijijia1.Length; ii++)
                        {
                            string[] weijijia2 = weijijia1[ii].Split(',');

                            DataGridViewRow newRow1 = new DataGridViewRow();
                            DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
                            newRow1.Cells.Add(cell1);
                            dataGridView8.Rows.Insert(zzhh + ii + 1, newRow1);
                            dataGridView8.Rows[zzhh + ii + 1].Cells[0].Value = ii + 1;
                            dataGridView8.Rows[zzhh + ii + 1].Cells[1].Value = weijijia2[0];
                            dataGridView8.Rows[zzhh + ii + 1].Cells[2].Value = weijijia2[1];
                            dataGridView8.Rows[zzhh + ii + 1].Cells[3].Value = weijijia2[2];
                            dataGridView8.Rows[zzhh + ii + 1].Cells[4].Value = weijijia2[3];
                            for (int j = 0; j < ki; j++)
                            {
                                string[] fenge = cailiaos[j].Split(',');
                                if (Convert.ToString(dataGridView8.Rows[zzhh + ii + 1].Cells[2].Value) != "")
                                {
                                    if (fenge[1] == Convert.ToString(dataGridView8.Rows[zzhh + ii + 1].Cells[2].Value))
                                    {
                                        dataGridView8.Rows[zzhh + ii + 1].Cells[1].Value = fenge[0];
                                        dataGridView8.Rows[zzhh + ii + 1].Cells[3].Value = fenge[2];
                                        dataGridView8.Rows[zzhh + ii + 1].Cells[5].Value = fenge[11];

                                        if (Convert.ToString(dataGridView8.Rows[zzhh + ii + 1].Cells[4].Value) != "")
                                        {
                                            double sl = double.Parse(dataGridView8.Rows[zzhh + ii + 1].Cells[4].Value.ToString());
                                            dataGridView8.Rows[zzhh + ii + 1].Cells[6].Value = Math.Round(sl * double.Parse(fenge[11]), 2);
                                        }
                                    }
                                }
                            }
                        }
                        // Shifts the tax and total indexes past all the inserted material rows.
                        sjhh = sjhh + weijijia1.Length;
                        hjhh = hjhh + weijijia1.Length;
                    }
                    #endregion 装置性材料费
                    // Recomputes the sheet, then reads the total from the row just below the tax
                    // row.
                    button97.PerformClick();
                    // Joins the total and the quota unit, for example "1234.6/100m3". The text
                    // before the first "/" is the total, taken as 0 if empty.
                    string dejo = Convert.ToString(dataGridView8.Rows[sjhh + 1].Cells[6].Value);
                    dejo = dejo + "/" + textBox64.Text;
                    double dezj = 0;
                    int dejohh = dejo.IndexOf("/");
                    string deone = dejo.Remove(dejohh);
                    if (deone == "")
                    {
                        deone = "0";
                    }
                    String danwei = Convert.ToString(dataGridView9.CurrentRow.Cells[2].Value);
                    // Turns superscript units into plain text so they can match the quota unit in
                    // textBox64.
                    if (danwei == "m³")
                    {
                        danwei = "m3";
                    }
                    if (danwei == "m²")
                    {
                        danwei = "m2";
                    }
                    string f = "1";
                    // On a mismatch the message is shown but the method goes on with f = "1", so
                    // the total is written undivided.
                    if (!textBox64.Text.Contains(danwei))
                    {
                        MessageBox.Show(textBox63.Text + "的定额单位有问题，请到定额管理选项卡中修改一下，然后再套一下定额！");
                    }
                    else
                    {
                        // Removing the unit leaves the quota quantity; "100m3" gives 100, and a
                        // bare "m3" gives "" and so 1.
                        f = dejo.Substring(dejohh + 1).Replace(danwei, "");
                        if (f == "")
                        {
                            f = "1";
                        }
                    }

                    // For example, 1234.6 / 100 gives 12.35.
                    dezj = Math.Round(double.Parse(deone) / double.Parse(f), 2);
                    // 修改参数 also reads static fields set before Execute, and it writes dezj into
                    // the element's 安装单价 parameter.
                    修改参数 wjzd = new 修改参数();
                    修改参数.elemid = nameid;
                    修改参数.csmc = "安装单价";
                    修改参数.csz = dezj.ToString();
                    wjzd.Execute(cmdDataForm, ref msgForm, elementsForm);
                    dataGridView9.CurrentRow.Cells[6].Value = dezj;
                    button112.PerformClick();
                }

            }
            
        }

        /// <summary>
        /// Toggles picture column 10. When shown, column 1 is narrowed to 130, and each row with
        /// text in column 0 and an id longer than three characters gets the element's cached
        /// picture. If no picture is cached, the picture and the family file are created first.
        /// When hidden, column 1 is widened back to 230.
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            if (dataGridView9.Columns[10].Visible == false)
            {
                dataGridView9.Columns[10].Visible = true;
                dataGridView9.Columns[1].Width = 130;
                for (int ii = 0; ii < dataGridView9.Rows.Count; ii++)
                {

                    if (Convert.ToString(dataGridView9[0, ii].Value) != "")
                    {
                        if (Convert.ToString(dataGridView9[9, ii].Value).Length > 3)
                        {
                            string str = Convert.ToString(dataGridView9[9, ii].Value);
                            int nameid = int.Parse(str);
                            ElementId id = new ElementId(nameid);
                            Element elem = doc.GetElement(id);
                            // Both folders are created together, and only when the 族图片 folder is
                            // absent.
                            if (!Directory.Exists(docpath + "\\族图片"))
                            {
                                Directory.CreateDirectory(docpath + "\\族图片");
                                Directory.CreateDirectory(docpath + "\\族文件");
                            }
                            if (File.Exists(docpath + "\\族图片\\" + elem.Name + ".jpg"))
                            {
                                StreamReader sr = new StreamReader(docpath + "\\族图片\\" + elem.Name + ".jpg");
                                Stream s = sr.BaseStream;
                                using (Image tmp = Image.FromStream(s))
                                {
                                    dataGridView9[10, ii].Value = new Bitmap(tmp);
                                }
                                sr.Close();
                            }
                            else
                            {
                                // Only a FamilyInstance has a preview. Any other element gives
                                // null here and its row is skipped.
                                FamilyInstance ddegwa = elem as FamilyInstance;
                                if (ddegwa == null)
                                {
                                    continue;
                                }
                                FamilySymbol fs = ddegwa.Symbol;
                                Family ddeq = fs.Family;
                                Image aImg = fs.GetPreviewImage(new System.Drawing.Size(100, 100));
                                aImg.Save((docpath + "\\族图片\\" + elem.Name + ".jpg").Replace('\\', '/'));
                                // Opens the family for editing and saves it to 族文件 as an .rfa
                                // named after the element, overwriting any earlier copy and
                                // keeping one backup.
                                Document fdoc = doc.EditFamily(ddeq);
                                SaveAsOptions sao = new SaveAsOptions();
                                sao.OverwriteExistingFile = true;
                                sao.MaximumBackups = 1;
                                fdoc.SaveAs(docpath + "\\族文件\\" + elem.Name + ".rfa", sao);

                                // The new picture is read back from disk, so both branches fill
                                // the cell the same way.
                                StreamReader sr = new StreamReader(docpath + "\\族图片\\" + elem.Name + ".jpg");
                                Stream s = sr.BaseStream;
                                using (Image tmp = Image.FromStream(s))
                                {
                                    dataGridView9[10, ii].Value = new Bitmap(tmp);
                                }
                                sr.Close();
                            }
                        }
                    }
                }
                dataGridView9.AutoResizeRows();
                dataGridView9.AutoResizeColumn(6);
                dataGridView9.AutoResizeColumn(8);

            }
            else
            {
                dataGridView9.Columns[10].Visible = false;
                dataGridView9.Columns[1].Width = 230;
                dataGridView9.AutoResizeRows();
                dataGridView9.AutoResizeColumn(6);
            }
        }
    }
}
