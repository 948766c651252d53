/*
 * Keeps the budget report text as one .txt file per section under docpath\概算报告. 报告段 reads one
 * section, 报告省份 lists the province files under 编规 or 定额, and 报告序号 reads the saved position in that
 * list. 读取概算报告 uses them to refill the page's text boxes and combo boxes. button166_Click writes
 * every section under the page's headings into one file and opens it through 打开Word.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        // 概算报告\编规、定额下存的省份，按名称排序（编规.txt、定额.txt 存的是这个次序里的序号）
        private List<string> 报告省份(string lb)
        {
            List<string> sfs = new List<string>();
            if (Directory.Exists(docpath + "\\概算报告\\" + lb))
            {
                foreach (FileInfo fi in new DirectoryInfo(docpath + "\\概算报告\\" + lb).GetFiles("*.txt"))
                {
                    // Replace strips ".txt", leaving the bare province name that 报告段 later joins
                    // back into a path.
                    sfs.Add(fi.Name.Replace(".txt", ""));
                }
            }
            // Sorting makes a saved position meaningful: both the combo boxes and button166_Click
            // count positions in this sorted order.
            sfs.Sort();
            return sfs;
        }

        // 存的序号，没有存过为 -1
        private int 报告序号(string lb)
        {
            string wj = docpath + "\\概算报告\\" + lb + ".txt";
            // A missing file gives -1; otherwise int.Parse needs the file to hold a whole number.
            return File.Exists(wj) ? int.Parse(File.ReadAllText(wj)) : -1;
        }

        /// <summary>
        /// Returns the saved text of a section, or an empty string when that section has no file. A
        /// segment such as 编规\&lt;省份&gt; reads a province file.
        /// </summary>
        private string 报告段(string dm)
        {
            string wj = docpath + "\\概算报告\\" + dm + ".txt";
            return File.Exists(wj) ? File.ReadAllText(wj) : "";
        }

        // 进“概算报告”页时按存下的文字重填
        private void 读取概算报告()
        {
            // button171 存的各段（概算报告\<段>.txt）与页上的框
            string[] bgdm = { "编制单位", "编制日期", "工程概况", "主要工程量", "主要材料量", "工程部分投资", "价格水平", "工程量", "人工预算单价", "主要材料预算价格", "其他材料预算价格", "风水电价格" };
            // tbs is parallel to bgdm, so entry i of one goes with entry i of the other and both
            // must change together.
            TextBox[] tbs = { textBox80, textBox81, textBox67, textBox77, textBox78, textBox68, textBox71, textBox72, textBox73, textBox74, textBox76, textBox79 };
            for (int i = 0; i < bgdm.Length; i++)
            {
                // A box whose section file is missing keeps the text it already has.
                if (File.Exists(docpath + "\\概算报告\\" + bgdm[i] + ".txt"))
                {
                    tbs[i].Text = 报告段(bgdm[i]);
                }
            }
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(报告省份("编规").ToArray());
            comboBox2.Items.Clear();
            comboBox2.Items.AddRange(报告省份("定额").ToArray());
            // 选中即由 comboBox1/2_SelectedIndexChanged 读出该省的文字
            int xh = 报告序号("编规");
            // -1 passes this test and clears the selection. A position past the end, as after a
            // province file is removed, leaves the selection as it was.
            if (xh < comboBox1.Items.Count)
            {
                comboBox1.SelectedIndex = xh;
            }
            xh = 报告序号("定额");
            if (xh < comboBox2.Items.Count)
            {
                comboBox2.SelectedIndex = xh;
            }
        }

        // 生成概算报告：按页上的标题把存下的各段写成 docpath\<工程>概算报告.doc（UTF-8 文本），用 Word 打开
        private void button166_Click(object sender, EventArgs e)
        {
            // The project name is the last folder of docpath, e.g. D:\工程\某水库 gives 某水库.
            int af = docpath.LastIndexOf("\\");
            string gcmc = docpath.Substring(af + 1);
            Label[] bts = { label153, label169, label170, label154, label155, label156, label157, label158, label159, label160, label162, label163, label164, label165, label166 };
            // dms is parallel to bts. An empty entry writes only the heading, and 编规/定额 read the
            // selected province's file instead of a plain section.
            string[] dms = { "工程概况", "主要工程量", "主要材料量", "工程部分投资", "", "", "编规", "定额", "价格水平", "工程量", "", "人工预算单价", "主要材料预算价格", "其他材料预算价格", "风水电价格" };
            List<string> bg = new List<string>();
            bg.Add(gcmc + "概算");
            bg.Add(报告段("编制单位") + "  " + 报告段("编制日期"));
            bg.Add("");
            bg.Add(label152.Text);
            for (int i = 0; i < bts.Length; i++)
            {
                bg.Add(bts[i].Text);
                string nr = "";
                if (dms[i] == "编规" || dms[i] == "定额")
                {
                    List<string> sfs = 报告省份(dms[i]);
                    int xh = 报告序号(dms[i]);
                    if (xh >= 0 && xh < sfs.Count)
                    {
                        nr = 报告段(dms[i] + "\\" + sfs[xh]);
                    }
                }
                else if (dms[i] != "")
                {
                    nr = 报告段(dms[i]);
                }
                // A heading whose section has no text gets no blank line after it.
                if (nr != "")
                {
                    bg.Add(nr);
                }
            }
            string wjm = docpath + "\\" + gcmc + "概算报告.doc";
            // The file is written as UTF-8 text lines under a .doc name and replaces any earlier
            // file.
            File.WriteAllLines(wjm, bg, Encoding.UTF8);
            打开Word.filename = wjm;
            打开Word dk = new 打开Word();
            dk.Execute();
        }
    }
}
