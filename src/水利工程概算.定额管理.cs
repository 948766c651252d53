/*
 * Hooks tab-change handlers after the form loads and fills the quota-library page the first time
 * it is shown. Choosing tabPage2 or tabPage3 re-runs the handler of whichever sub-tab is already
 * selected, so that page gets loaded. Choosing tabPage4 fills comboBox31 with units from a
 * comma-separated file and comboBox32 with one library per line, then selects the library named in
 * defult.txt.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        // 窗体加载后挂上“定额库”页的选中事件（设计器里没有这一项）
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Both handlers run on every tab change and each checks the selected page itself, so
            // their order doesn't matter.
            tabControl1.SelectedIndexChanged += tabControl1_定额库;
            tabControl1.SelectedIndexChanged += tabControl1_子页;
        }

        // 打开“概算编制”“基础单价”页时载入已选中的子页（子页只在切换时载入）
        private void tabControl1_子页(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPage2)
            {
                tabControl2_SelectedIndexChanged(tabControl2, e);
            }
            if (tabControl1.SelectedTab == tabPage3)
            {
                tabControl3_SelectedIndexChanged(tabControl3, e);
            }
        }

        // 第一次打开“定额库”页时填定额库和定额单位列表
        private void tabControl1_定额库(object sender, EventArgs e)
        {
            // The empty-list test makes this load run once. If dek.txt is absent, the list stays
            // empty and every later visit tries again.
            if (tabControl1.SelectedTab == tabPage4 && comboBox32.Items.Count == 0)
            {
                加载定额库();
            }
        }

        // dek.txt 每行一个定额库，defult.txt 为上次选的库；定额单位.txt 逗号分隔
        private void 加载定额库()
        {
            comboBox31.Items.Clear();
            if (File.Exists(depath + "定额单位.txt"))
            {
                comboBox31.Items.AddRange(File.ReadAllText(depath + "定额单位.txt").Split(','));
            }
            comboBox32.Items.Clear();
            if (File.Exists(depath + "dek.txt"))
            {
                StreamReader sr = new StreamReader(depath + "dek.txt");
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    comboBox32.Items.Add(line);
                }
                sr.Close();
            }
            if (File.Exists(depath + "defult.txt"))
            {
                // The whole file text is compared exactly with each line, so a trailing newline in
                // defult.txt matches nothing and no library is selected. If several lines match,
                // the last one stays selected.
                string mr = File.ReadAllText(depath + "defult.txt");
                for (int i = 0; i < comboBox32.Items.Count; i++)
                {
                    if (mr == comboBox32.Items[i].ToString())
                    {
                        // 触发 comboBox32_SelectedIndexChanged 读入目录树
                        comboBox32.SelectedIndex = i;
                    }
                }
            }
        }
    }
}
