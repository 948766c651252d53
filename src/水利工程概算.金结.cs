/*
 * Keeps the dataGridView11 cost grid in step with Revit element parameters, and does the same for
 * the dataGridView9 grid when a unit or quantity is edited; each data row names its element by the
 * id in column 9. button113_Click prices rows and rolls costs up through dotted codes into row 0.
 * comboBox46, 45, 44 and 39 cascade through quota library folders. Picking a file in comboBox39
 * parses it and writes its parts and fee rates to the current row's element through 修改参数, whose
 * static fields are set before each Execute. Menu items edit one row's unit or quantity, and
 * button116_Click toggles cached family preview images.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using System.Security.Cryptography;
using System.Security.AccessControl;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        /// <summary>
        /// Recomputes the cost columns of dataGridView11 in five passes: per-row prices, then three
        /// roll-up passes from the deepest code level up, then the grand total in row 0. The order
        /// matters because each roll-up reads the sums the pass before it wrote. Row 0 is skipped
        /// everywhere except as the total target. A non-numeric cell makes double.Parse throw and
        /// stops the work part way.
        /// </summary>
        private void button113_Click(object sender, EventArgs e)
        {
            int f = 1;
            for (; f < dataGridView11.Rows.Count; f++)
            {
                // Only rows tied to an element (an id of more than three characters in column 9)
                // are priced here; heading rows get their values from the roll-ups.
                string g = Convert.ToString(dataGridView11.Rows[f].Cells[9].Value);
                if (g.Length > 3)
                {
                    string m, p, n;
                    double l, q, r;
                    m = Convert.ToString(dataGridView11.Rows[f].Cells[3].Value);
                    n = Convert.ToString(dataGridView11.Rows[f].Cells[5].Value);
                    p = Convert.ToString(dataGridView11.Rows[f].Cells[6].Value);
                    // Empty cells count as zero. With no quantity in column 3, both costs become
                    // 0. With no unit price in column 5, column 7 is left as it was and a "%" rate
                    // yields 0.
                    l = 0;
                    q = 0;
                    r = 0;
                    if (m != "")
                    {
                        l = double.Parse(m);
                    }
                    if (n != "")
                    {
                        q = double.Parse(n);
                        // Column 7 is quantity times equipment unit price, e.g. 2 × 8000 = 16000,
                        // rounded to two places and stored as text.
                        dataGridView11.Rows[f].Cells[7].Value = (Math.Round(l * q, 2)).ToString();
                    }
                    if (p != "")
                    {
                        // A rate with "%" is a percentage of the equipment unit price in column
                        // 5, as the 安装费率 menu and a (%) quota compute it. So "5%" on a price
                        // of 8000 with a quantity of 2 gives 800.
                        if (p.Contains("%"))
                        {
                            r = q * double.Parse(p.Replace("%", "")) / 100;
                        }
                        else
                        {
                            // A rate without "%" is taken as an installation unit price, so column
                            // 8 becomes quantity times that value.
                            r = double.Parse(p);
                        }
                        dataGridView11.Rows[f].Cells[8].Value = (Math.Round(l * r, 2)).ToString();
                    }
                }
            }

            f = 1;
            for (; f < dataGridView11.Rows.Count; f++)
            {
                string g = Convert.ToString(dataGridView11.Rows[f].Cells[0].Value);
                string[] array = g.Split('.');
                if (array.Length == 3)
                {
                    double sumhl, sumrg;
                    sumhl = 0;
                    sumrg = 0;
                    int hh = f + 1;
                    for (; hh < dataGridView11.Rows.Count; hh++)
                    {
                        string ss = Convert.ToString(dataGridView11.Rows[hh].Cells[0].Value);
                        string[] array1 = ss.Split('.');
                        if (array1.Length == 4)
                        {
                            int ik = ss.LastIndexOf(".");
                            if (ss.Substring(0, ik) == g)
                            {
                                string hlp, rgp;
                                hlp = Convert.ToString(dataGridView11.Rows[hh].Cells[7].Value);
                                if (hlp != "")
                                {
                                    sumhl = sumhl + double.Parse(hlp);
                                    // The parent cell is written only when some child has a value,
                                    // so a parent whose children are all empty keeps what it held
                                    // before. Sums are stored as unrounded doubles, not text.
                                    dataGridView11.Rows[f].Cells[7].Value = sumhl;
                                }
                                rgp = Convert.ToString(dataGridView11.Rows[hh].Cells[8].Value);
                                if (rgp != "")
                                {
                                    sumrg = sumrg + double.Parse(rgp);
                                    dataGridView11.Rows[f].Cells[8].Value = sumrg;
                                }
                            }
                        }
                    }
                }
            }

            // Same roll-up one level up: two-part codes such as "1.2" collect their three-part
            // children, which already hold the sums from the pass above.
            f = 1;
            for (; f < dataGridView11.Rows.Count; f++)
            {
                string g = Convert.ToString(dataGridView11.Rows[f].Cells[0].Value);
                string[] array = g.Split('.');
                if (array.Length == 2)
                {
                    double sumhl, sumrg;
                    sumhl = 0;
                    sumrg = 0;
                    int hh = f + 1;
                    for (; hh < dataGridView11.Rows.Count; hh++)
                    {
                        string ss = Convert.ToString(dataGridView11.Rows[hh].Cells[0].Value);
                        string[] array1 = ss.Split('.');
                        if (array1.Length == 3)
                        {
                            int ik = ss.LastIndexOf(".");
                            if (ss.Substring(0, ik) == g)
                            {
                                string hlp, rgp;
                                hlp = Convert.ToString(dataGridView11.Rows[hh].Cells[7].Value);
                                if (hlp != "")
                                {
                                    sumhl = sumhl + double.Parse(hlp);
                                    dataGridView11.Rows[f].Cells[7].Value = sumhl;
                                }
                                rgp = Convert.ToString(dataGridView11.Rows[hh].Cells[8].Value);
                                if (rgp != "")
                                {
                                    sumrg = sumrg + double.Parse(rgp);
                                    dataGridView11.Rows[f].Cells[8].Value = sumrg;
                                }
                            }
                        }
                    }
                }
            }


            // Codes without a dot collect only their two-part children, so "1" gets "1.1" and
            // "1.2" but never "1.2.3" directly.
            f = 1;
            for (; f < dataGridView11.Rows.Count; f++)
            {
                string g = Convert.ToString(dataGridView11.Rows[f].Cells[0].Value);
           
                if (!g.Contains("."))
                {
                    double sumhl, sumrg;
                    sumhl = 0;
                    sumrg = 0;
                    int hh = f + 1;
                    for (; hh < dataGridView11.Rows.Count; hh++)
                    {
                        string ss = Convert.ToString(dataGridView11.Rows[hh].Cells[0].Value);
                        string[] array1 = ss.Split('.');
                        if (array1.Length == 2)
                        {
                            int ik = ss.LastIndexOf(".");
                            if (ss.Substring(0, ik) == g)
                            {
                                string hlp, rgp;
                                hlp = Convert.ToString(dataGridView11.Rows[hh].Cells[7].Value);
                                if (hlp != "")
                                {
                                    sumhl = sumhl + double.Parse(hlp);
                                    dataGridView11.Rows[f].Cells[7].Value = sumhl;
                                }
                                rgp = Convert.ToString(dataGridView11.Rows[hh].Cells[8].Value);
                                if (rgp != "")
                                {
                                    sumrg = sumrg + double.Parse(rgp);
                                    dataGridView11.Rows[f].Cells[8].Value = sumrg;
                                }
                            }
                        }
                    }
                }
            }

            // Grand totals: every row from row 1 on whose code has no dot, including an empty
            // code, adds into row 0. For example, top rows of 100 and 250 leave 350 in row 0,
            // column 7.
            double z1, z2;
            z1 = 0;
            z2 = 0;

            f = 1;
            for (; f < dataGridView11.Rows.Count; f++)
            {
                string g = Convert.ToString(dataGridView11.Rows[f].Cells[0].Value);
                
                if (!g.Contains("."))
                {
                    string s1 = Convert.ToString(dataGridView11.Rows[f].Cells[7].Value);
                    if (s1 != "")
                    {
                        z1 = z1 + double.Parse(s1);
                        dataGridView11.Rows[0].Cells[7].Value = z1;
                    }
                    string s2 = Convert.ToString(dataGridView11.Rows[f].Cells[8].Value);
                    if (s2 != "")
                    {
                        z2 = z2 + double.Parse(s2);
                        dataGridView11.Rows[0].Cells[8].Value = z2;
                    }
                }
            }
        }

        /// <summary>
        /// Toggles image column 10. Showing it loads a preview for each element row, grows the rows
        /// and narrows column 1 to 130; hiding it restores column 1 to 230.
        /// </summary>
        private void button116_Click(object sender, EventArgs e)
        {
        
            if (dataGridView11.Columns[10].Visible == false)
            {
                dataGridView11.Columns[10].Visible = true;
                dataGridView11.Columns[1].Width = 130;

                for (int f = 0; f < dataGridView11.Rows.Count; f++)
                {
                    // Rows with an empty code are passed over, and of the rest only those whose
                    // column 9 holds an id longer than three characters get an image.
                    if (Convert.ToString(dataGridView11[0, f].Value) != "")
                    {
                        string j = Convert.ToString(dataGridView11[9, f].Value);
                        if (j.Length > 3)
                        {
                            int pd = int.Parse(j);
                            Autodesk.Revit.DB.ElementId elempdid = new Autodesk.Revit.DB.ElementId(pd);
                            Autodesk.Revit.DB.Element x = doc.GetElement(elempdid);
                            // The family folder is created only together with the image folder, at
                            // the moment the image folder does not yet exist.
                            if (!Directory.Exists(docpath + "\\族图片"))
                            {
                                Directory.CreateDirectory(docpath + "\\族图片");
                                Directory.CreateDirectory(docpath + "\\族文件");
                            }
                            // Images are cached by element name, so elements sharing a name share
                            // one file, and a cached file is shown without asking Revit again.
                            if (File.Exists(docpath + "\\族图片\\" + x.Name + ".jpg"))
                            {
                                // The grid keeps a copy of the image, so it does not depend on the
                                // reader, which is closed afterwards.
                                StreamReader sr = new StreamReader(docpath + "\\族图片\\" + x.Name + ".jpg");
                                Stream stream = sr.BaseStream;
                                using (Image tmp = Image.FromStream(stream))
                                {
                                    dataGridView11[10, f].Value = new Bitmap(tmp);
                                }
                                sr.Close();
                            }
                            else
                            {
                                // On a cache miss the element is read as a family instance. Its
                                // type's 100 by 100 preview is saved, and its family is opened for
                                // editing and saved as an .rfa beside the images, overwriting any
                                // earlier copy and keeping at most one backup.
                                Autodesk.Revit.DB.FamilyInstance famin = x as Autodesk.Revit.DB.FamilyInstance;
                                Autodesk.Revit.DB.FamilySymbol tt = famin.Symbol;
                                Autodesk.Revit.DB.Family fy = tt.Family;
                               
                                Image asImage = tt.GetPreviewImage(new Size(100, 100));
                                asImage.Save((docpath + "\\族图片\\" + x.Name + ".jpg").Replace('\\', '/'));

                                Autodesk.Revit.DB.Document edoc = doc.EditFamily(fy);             
                                Autodesk.Revit.DB.SaveAsOptions op = new SaveAsOptions();
                                op.OverwriteExistingFile = true;
                                op.MaximumBackups = 1;
                                edoc.SaveAs(docpath + "\\族文件\\" + x.Name + ".rfa",op);

                                // Reads back the file just written, so both branches load the
                                // image the same way.
                                StreamReader sr = new StreamReader(docpath + "\\族图片\\" + x.Name + ".jpg");
                                Stream stream = sr.BaseStream;
                                using (Image tmp = Image.FromStream(stream))
                                {
                                    dataGridView11[10, f].Value = new Bitmap(tmp);
                                }
                                sr.Close();
                            }
                        }
                    }
                }
                // Rows grow to fit the images, and columns 6 and 8 are refitted to the new layout.
                dataGridView11.AutoResizeRows();
                dataGridView11.AutoResizeColumn(6);
                dataGridView11.AutoResizeColumn(8);
            }
            else
            {
                dataGridView11.Columns[10].Visible = false;
                dataGridView11.Columns[1].Width = 230;
                dataGridView11.AutoResizeRows();
                dataGridView11.AutoResizeColumn(6);
            }
      
        }
        /// <summary>
        /// Second step of the cascade: clears comboBox44, then lists the subfolders of the chosen
        /// folder under dekmcpath. GetDirectories throws if that folder does not exist.
        /// </summary>
        private void comboBox45_SelectedIndexChanged(object sender, EventArgs e)
        {
            string path1 = dekmcpath + "\\" + comboBox45.Text;
            DirectoryInfo TheFolder = new DirectoryInfo(path1);
            DirectoryInfo[] folders = TheFolder.GetDirectories();
            comboBox44.Items.Clear();
            foreach (DirectoryInfo folder in folders)
            {
                comboBox44.Items.Add(folder.Name);
            }
        }

        private void comboBox44_SelectedIndexChanged(object sender, EventArgs e)
        {
            // jiepath keeps the chosen quota folder for comboBox39_SelectedIndexChanged, which
            // reads both the quota file and the folder's process file from it.
            jiepath = dekmcpath + "\\" + comboBox45.Text + "\\" + comboBox44.Text;
            DirectoryInfo TheFolder1 = new DirectoryInfo(jiepath);
            FileInfo[] Files = TheFolder1.GetFiles();
            comboBox39.Items.Clear();
            foreach (FileInfo file in Files)
            {
                // Leaves out the "last added" record file, the unpriced files and the file named
                // after the folder itself, which holds the process text (工序) read later.
                if (!file.Name.Contains("上一个添加的定额名称") && !file.Name.Contains(comboBox44.Text) && !file.Name.Contains("（未计价）"))
                {
                    // Items are file names without ".txt", so the selection handler adds the
                    // extension back when it opens the file.
                    comboBox39.Items.Add(file.Name.Replace(".txt", ""));
                }
            }
        }

        /// <summary>
        /// Applies the chosen quota to the current row of dataGridView11. It parses the quota file
        /// into 定额, 人工, 材料, 机械 and 未计价材料 strings and makes sure the element has its parameters. It
        /// builds the fee rate string from global parameters and the 工程性质 setting, writes
        /// everything to the element and puts the quota code in the grid cell.
        /// </summary>
        private void comboBox39_SelectedIndexChanged(object sender, EventArgs e)
        {
            dataGridView11.Focus();
            dataGridView11.CurrentCell.Selected = true;
            dataGridView11.CurrentCell.ToolTipText = comboBox39.Text;
            string gsmc = "";
            // The process text is the whole file named after the chosen folder, the same file the
            // comboBox44 list leaves out.
            gsmc = File.ReadAllText(jiepath + "\\" + comboBox44.Text + ".txt");

            string ss = jiepath + "\\" + comboBox39.Text + ".txt";

            string ddname, rgname, clname, jxname, wjjl;
            ddname = "";
            rgname = "";
            clname = "";
            jxname = "";
            wjjl = "";

            // The equipment unit price is taken from column 5 of the current row and later stored
            // in 设备单价.
            string dj = System.Convert.ToString(dataGridView11.CurrentRow.Cells[5].Value);

            // Items ending in the three characters "（%）" are percentage quotas with a fixed
            // five-line layout: header, labour, materials, other materials and machinery. The
            // other materials are joined to the materials with ";".
            if (comboBox39.Text.Substring(comboBox39.Text.Length - 3) == "（%）")
            {
                StreamReader sr = new StreamReader(ss);
                // The first five characters of the item are the quota code, which is later put in
                // the cell. The rest of the item text is appended to the file's first line after a
                // comma, so the item must be at least five characters long.
                ddname = sr.ReadLine() + "," + comboBox39.Text.Substring(5);
                rgname = sr.ReadLine();
                clname = sr.ReadLine();
                string qtcl = sr.ReadLine();
                jxname = sr.ReadLine();
                sr.Close();
                clname = clname + ";" + qtcl;

            }
            else
            {
                StreamReader sr = new StreamReader(ss);
                ddname = sr.ReadLine() + "," + comboBox39.Text.Substring(5);
                // Lines two to five are appended, each behind a ";", and then line six is put in
                // front, so 人工 reads line6;line2;line3;line4;line5.
                for (int f = 1; f <= 4; f++)
                {
                    rgname = rgname + ";" 
                        + sr.ReadLine();
                }
                rgname = sr.ReadLine() + rgname;

                // The next line is a header whose first comma field is "材料" plus a count N; for
                // example "材料 3,…" gives 3. Exactly N material lines follow, and a missing or bad
                // count throws.
                string cla = sr.ReadLine();
                string[] array = cla.Split(',');
                int ha = int.Parse(array[0].Replace("材料", "").Trim());

                for (int f = 1; f <= ha; f++)
                {
                    string ck = sr.ReadLine();
                    string[] array2 = ck.Split(',');
                    // Only lines with a non-empty third field are kept, each as "," + line + ";".
                    // Two kept lines "a,b,c" and "d,e,f" end as ",a,b,c;,d,e,f" once the trailing
                    // ";" is cut.
                    if (array2[2] != "")
                    {
                        clname = clname + "," + ck + ";";
                    }
                }
                if (clname != "")
                {
                    clname = clname.Remove(clname.Length - 1);
                }


                // The machinery block has the same shape: a "机械" count header, then that many
                // lines, filtered and joined like the materials.
                string jxa = sr.ReadLine();
                string[] array1 = jxa.Split(',');
                int jx = int.Parse(array1[0].Replace("机械", "").Trim());
                for (int f = 1; f <= jx; f++)
                {
                    string jx1 = sr.ReadLine();
                    string[] array3 = jx1.Split(',');
                    if (array3[2] != "")
                    {
                        jxname = jxname + "," + jx1 + ";";
                    }
                }
                if (jxname != "")
                {
                    jxname = jxname.Remove(jxname.Length - 1);
                }
                sr.Close();

                // Unpriced materials come from a companion file with "（未计价）" before the extension.
                // Each line gets a leading comma and lines are joined by ";", so lines "x" and "y"
                // give ",x;,y". Without that file, and for every percentage quota, the value stays
                // empty.
                if (File.Exists(ss.Replace(".txt", "（未计价）.txt")))
                {
                    StreamReader wjj = new StreamReader(ss.Replace(".txt", "（未计价）.txt"));
                    string line;
                    while ((line = wjj.ReadLine()) != null)
                    {
                        line = "," + line;
                        wjjl = wjjl + ";" + line;
                    }
                    wjjl = wjjl.Remove(0, 1);
                }
            }

            // The other commands are driven through static fields set before Execute. Here 有无参数 is
            // asked about the 定额 parameter of the row's element and reports back in its static gs.
            nameid = System.Convert.ToString(dataGridView11.CurrentRow.Cells[9].Value);
            有无参数.elemid = nameid;
            有无参数.csmc = "定额";
            有无参数 csgl = new 有无参数();
            csgl.Execute(cmdDataForm, ref msgForm, elementsForm);
            int panduan = 有无参数.gs;

            添加参数 cs = new 添加参数();
            添加参数.elemid = nameid;

            // When gs is 0, all nine parameters written below are created on the element in one
            // 添加参数 run, using slots 1 to 9 of csmc and csgs as the count.
            if (panduan == 0)
            {
                添加参数.csmc[1] = "定额";
                添加参数.csmc[2] = "人工";
                添加参数.csmc[3] = "材料";
                添加参数.csmc[4] = "机械";
                添加参数.csmc[5] = "设备单价";
                添加参数.csmc[6] = "工序";
                添加参数.csmc[7] = "费率";
                添加参数.csmc[8] = "安装单价";
                添加参数.csmc[9] = "未计价材料";
                添加参数.csgs = 9;
                cs.Execute(cmdDataForm, ref msgForm, elementsForm);
            }

            // The fee rate string needs three project global parameters holding text. For 其他直接费率
            // only the part after its last comma is used; for example "x,y,3.5" gives "3.5".
            Autodesk.Revit.DB.ElementId gpss1 = Autodesk.Revit.DB.GlobalParametersManager.FindByName(doc, "其他直接费率");
            Autodesk.Revit.DB.ElementId gpss2 = Autodesk.Revit.DB.GlobalParametersManager.FindByName(doc, "利润率");
            Autodesk.Revit.DB.ElementId gpss3 = Autodesk.Revit.DB.GlobalParametersManager.FindByName(doc, "税率");

            Autodesk.Revit.DB.GlobalParameter gpelem1 = doc.GetElement(gpss1) as
            Autodesk.Revit.DB.GlobalParameter;
            Autodesk.Revit.DB.StringParameterValue gpelemvale1 = gpelem1.GetValue() as
            Autodesk.Revit.DB.StringParameterValue;
            string zys1 = gpelemvale1.Value;
            string[] ary = zys1.Split(',');
            string zys = ary[ary.Length - 1];

            Autodesk.Revit.DB.GlobalParameter gpelem2 = doc.GetElement(gpss2) as
            Autodesk.Revit.DB.GlobalParameter;
            Autodesk.Revit.DB.StringParameterValue gpelemvale2 = gpelem2.GetValue() as
            Autodesk.Revit.DB.StringParameterValue;
            string zys2 = gpelemvale2.Value;

            Autodesk.Revit.DB.GlobalParameter gpelem3 = doc.GetElement(gpss3) as
            Autodesk.Revit.DB.GlobalParameter;
            Autodesk.Revit.DB.StringParameterValue gpelemvale3 = gpelem3.GetValue() as
            Autodesk.Revit.DB.StringParameterValue;
            string zys3 = gpelemvale3.Value;

            string gc = "";
            string jd = "";
            // 工程性质.txt holds an index: "0" maps to 75, and "1" or "2" map to 70. Any other content
            // leaves this part empty. If the file is missing, the user is told to choose it and
            // nothing is written, though any parameters added above stay on the element.
            if (System.IO.File.Exists(docpath + "\\工程性质.txt"))
            {
                gc = File.ReadAllText(docpath + "\\工程性质.txt");
                switch (gc)
                {
                    case "0":
                        jd = "75";
                        break;
                    case "1":
                        jd = "70";
                        break;
                    case "2":
                        jd = "70";
                        break;
                }
            }
            else
            {
                MessageBox.Show("到项目划分选项卡中选择机电工程的工程性质！");
                return;
            }

            // The parts are comma-joined in a fixed order: other direct rate, the 75/70 value,
            // profit rate, tax rate, e.g. "3.5,75,7,9".
            string fllow = zys + "," + jd + "," + zys2 + "," + zys3;

            修改参数 cs2 = new 修改参数();
            修改参数.elemid = nameid;
            修改参数.csmc = "费率";
            修改参数.csz = fllow;
            // Only this write comes before doc.Save(); this method does not save the writes that
            // follow it.
            cs2.Execute(cmdDataForm, ref msgForm, elementsForm);
            doc.Save();

            // cs2 is reused: each Execute writes the csz value into the parameter named by csmc on
            // the same element, so both static fields are set before each call.
            修改参数.elemid = nameid;
            修改参数.csmc = "定额";
            修改参数.csz = ddname;
            cs2.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc= "人工";
            修改参数.csz = rgname;
            cs2.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "材料";
            修改参数.csz = clname;
            cs2.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "未计价材料";
            修改参数.csz = wjjl;
            cs2.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "机械";
            修改参数.csz = jxname;
            cs2.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "工序";
            修改参数.csz = gsmc;
            cs2.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "设备单价";
            修改参数.csz = dj;
            cs2.Execute(cmdDataForm, ref msgForm, elementsForm);
            // 安装单价 is cleared, so no installation price from an earlier quota stays with the new
            // one.
            修改参数.csmc="安装单价";
            修改参数.csz= "";
            cs2.Execute(cmdDataForm, ref msgForm, elementsForm);

            // The current cell, whatever its column, gets only the five-character code; the full
            // item text stays in its tooltip.
            dataGridView11.CurrentCell.Value = comboBox39.Text.Substring(0, 5);
            dataGridView11.CurrentCell.ToolTipText = comboBox39.Text;

            // Hides the quota pickers and gives the tab control back the width kept in w1.
            label128.Visible = false;
            label127.Visible = false;
            label126.Visible = false;
            comboBox45.Visible = false;
            comboBox44.Visible = false;
            comboBox39.Visible = false;
            tabControl2.Width = w1;
        }


        /// <summary>
        /// Edits the unit in column 2 of the single selected row on the 机电 or 金结 tab. For rows tied
        /// to an element, it also writes the unit to the element's 单位 parameter; an empty answer
        /// changes nothing. The menu item is disabled at the end unless more than one row was
        /// selected.
        /// </summary>
        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
            if (tabControl2.SelectedTab.Text == "机电")
            {
                if (dataGridView9.CurrentRow != null)
                {
                    if (dataGridView9.SelectedRows.Count > 1)
                    {
                        MessageBox.Show("一次只能选择一项！");
                        return;
                    }
                    if (dataGridView9.CurrentCell.ColumnIndex == 2)
                    {
                        string q = InputBox("设备单位输入或修改", "请输入或修改设备单位：", Convert.ToString(dataGridView9.CurrentCell.Value));
                        if (q != "")
                        {
                            dataGridView9.CurrentCell.Value = q;
                            // Rows without an id longer than three characters are heading rows, so
                            // for them only the grid changes.
                            string skmdm = System.Convert.ToString(dataGridView9.CurrentRow.Cells[9].Value);
                            if (skmdm.Length > 3)
                            {
                                修改参数 xgcs = new 修改参数();
                                修改参数.elemid = skmdm;
                                修改参数.csmc = "单位";
                                修改参数.csz = q;
                                xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                            }
                        }
                    }
                }
            }
            if (tabControl2.SelectedTab.Text == "金结")
            {
                if (dataGridView11.CurrentRow != null)
                {
                    if (dataGridView11.SelectedRows.Count > 1)
                    {
                        MessageBox.Show("一次只能选择一项！");
                        return;
                    }
                    if (dataGridView11.CurrentCell.ColumnIndex == 2)
                    {
                        string q = InputBox("设备单位输入或修改", "请输入或修改设备单位：", Convert.ToString(dataGridView11.CurrentCell.Value));
                        if (q != "")
                        {
                            dataGridView11.CurrentCell.Value = q;
                            string skmdm = System.Convert.ToString(dataGridView11.CurrentRow.Cells[9].Value);
                            if (skmdm.Length > 3)
                            {
                                修改参数 xgcs = new 修改参数();
                                修改参数.elemid = skmdm;
                                修改参数.csmc = "单位";
                                修改参数.csz = q;
                                xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                            }
                        }
                    }
                }
            }
            toolStripMenuItem13.Enabled = false;
        }

        /// <summary>
        /// Edits the quantity in column 3 of an element row on the 机电 or 金结 tab and writes it into
        /// the element's 数量 parameter inside a transaction. It then recalculates the tab through
        /// its price button (button112 or button113), even when nothing was edited.
        /// </summary>
        private void toolStripMenuItem14_Click(object sender, EventArgs e)
        {
            if (tabControl2.SelectedTab.Text == "机电")
            {
                if (dataGridView9.CurrentRow != null)
                {
                    if (dataGridView9.SelectedRows.Count > 1)
                    {
                        MessageBox.Show("一次只能选择一项！");
                        return;
                    }
                    if (dataGridView9.CurrentCell.ColumnIndex == 3)
                    {
                        string skmdm = System.Convert.ToString(dataGridView9.CurrentRow.Cells[9].Value);
                        if (skmdm.Length > 3)
                        {
                            string q = InputBox("工程数量修改", "请修改工程数量：", Convert.ToString(dataGridView9.CurrentCell.Value));
                            if (q != "")
                            {
                                dataGridView9.CurrentCell.Value = q;
                                // The tooltip marks the quantity as entered by hand.
                                dataGridView9.CurrentCell.ToolTipText = "自己修改的工程量";
                                // 补参数 runs first so that LookupParameter finds 数量. int.Parse
                                // throws if the id is not a whole number.
                                补参数(skmdm, "数量");
                                Autodesk.Revit.DB.ElementId elempdida = new Autodesk.Revit.DB.ElementId(int.Parse(skmdm));
                                Autodesk.Revit.DB.Element aa = doc.GetElement(elempdida);
                                Autodesk.Revit.DB.Parameter bb = aa.LookupParameter("数量");
                                Autodesk.Revit.DB.Transaction tt = new Autodesk.Revit.DB.Transaction(doc, "修改工程量");
                                tt.Start();
                                // The quantity is set as text, so 数量 must be a string
                                // parameter; a missing one was added above.
                                bb.Set(q);
                                tt.Commit();
                            }
                        }
                    }
                }
                button112.PerformClick();
            }
            if (tabControl2.SelectedTab.Text == "金结")
            {
                if (dataGridView11.CurrentRow != null)
                {
                    if (dataGridView11.SelectedRows.Count > 1)
                    {
                        MessageBox.Show("一次只能选择一项！");
                        return;
                    }
                    if (dataGridView11.CurrentCell.ColumnIndex == 3)
                    {
                        string skmdm = System.Convert.ToString(dataGridView11.CurrentRow.Cells[9].Value);
                        if (skmdm.Length > 3)
                        {
                            string q = InputBox("工程数量修改", "请修改工程数量：", Convert.ToString(dataGridView11.CurrentCell.Value));
                            if (q != "")
                            {
                                dataGridView11.CurrentCell.Value = q;
                                dataGridView11.CurrentCell.ToolTipText = "自己修改的工程量";
                                补参数(skmdm, "数量");
                                Autodesk.Revit.DB.ElementId elempdida = new Autodesk.Revit.DB.ElementId(int.Parse(skmdm));
                                Autodesk.Revit.DB.Element aa = doc.GetElement(elempdida);
                                Autodesk.Revit.DB.Parameter bb = aa.LookupParameter("数量");
                                Autodesk.Revit.DB.Transaction tt = new Autodesk.Revit.DB.Transaction(doc, "修改工程量");
                                tt.Start();
                                bb.Set(q);
                                tt.Commit();
                            }
                        }
                    }
                }
                button113.PerformClick();
            }
            toolStripMenuItem14.Enabled = false;
        }

        /// <summary>
        /// First step of the cascade: stores the chosen library index in 安装定额库.txt in the project
        /// folder and locks the box, so the library is chosen once. It then lists the library's
        /// subfolders into comboBox45.
        /// </summary>
        private void comboBox46_SelectedIndexChanged(object sender, EventArgs e)
        {
            File.WriteAllText(docpath + "\\安装定额库.txt", comboBox46.SelectedIndex.ToString());
            comboBox46.Enabled = false;
            // depath is joined to the item text with no separator added, so it must end with one
            // itself.
            dekmcpath = depath + comboBox46.Text;
            DirectoryInfo TheFolder = new DirectoryInfo(dekmcpath);
            DirectoryInfo[] folders = TheFolder.GetDirectories();
            comboBox45.Items.Clear();
            foreach (DirectoryInfo folder in folders)
            {
                comboBox45.Items.Add(folder.Name);
            }
        }

        /// <summary>
        /// Each of the three picker boxes opens its list while the mouse is over it and closes it
        /// when the mouse leaves.
        /// </summary>
        private void comboBox45_MouseMove(object sender, MouseEventArgs e)
        {
            comboBox45.DroppedDown = true;
        }

        private void comboBox45_MouseLeave(object sender, EventArgs e)
        {
            comboBox45.DroppedDown = false;
        }

        private void comboBox44_MouseMove(object sender, MouseEventArgs e)
        {
            comboBox44.DroppedDown = true;
        }

        private void comboBox44_MouseLeave(object sender, EventArgs e)
        {
            comboBox44.DroppedDown = false;
        }

        private void comboBox39_MouseMove(object sender, MouseEventArgs e)
        {
            comboBox39.DroppedDown = true;
        }

        private void comboBox39_MouseLeave(object sender, EventArgs e)
        {
            comboBox39.DroppedDown = false;
        }
    }
}
