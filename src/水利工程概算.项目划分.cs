/*
 * Event handlers for the project breakdown part of the estimate form. They record the mouse point
 * where a 无设计模型 is placed, open the side panel that lists the placed 无设计模型, and keep a flag in
 * bcxmhf.txt that marks the breakdown grid as changed ("0") or saved ("1"). When the form closes
 * and the flag is "0", the user is asked whether to save.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        private void 水利工程概算_MouseMove(object sender, MouseEventArgs e)
        {
            //记下鼠标位置，无设计模型放在这一点
            poin = e.Location;
        }

        private void button12_Click_1(object sender, EventArgs e)
        {
            //右移选项卡，露出窗体放无设计模型
            tabControl1.Left = label1.Width + 3;
            label1.Visible = true;
            //已放的无设计模型
            comboBox33.Items.Clear();
            comboBox34.Items.Clear();
            // Each line of wsjmc.txt must hold at least two comma-separated fields. The first
            // field goes to comboBox33 and the second to comboBox34, so index i in one list
            // matches index i in the other.
            if (File.Exists(docpath + "\\wsjmc.txt"))
            {
                foreach (string wsj in File.ReadAllLines(docpath + "\\wsjmc.txt"))
                {
                    string[] mcid = wsj.Split(',');
                    comboBox33.Items.Add(mcid[0]);
                    comboBox34.Items.Add(mcid[1]);
                }
            }
        }

        private void button4_Click_1(object sender, EventArgs e)
        {
            if (File.Exists(docpath + "\\bcxmhf.txt"))
            {
                if (File.ReadAllText(docpath + "\\bcxmhf.txt") == "0")
                {
                    DialogResult result = MessageBox.Show("是否保存“项目划分”最后的修改？", "警告", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        button6.PerformClick();
                    }
                }
                // The flag is set to "1" whatever the answer, so a declined save is not asked
                // about again until a cell changes.
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }
            this.Close();
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //划分表已改，未保存（载入后写“1”）
            File.WriteAllText(docpath + "\\bcxmhf.txt", "0");
        }

        private void toolStripMenuItem2_Click_1(object sender, EventArgs e)
        {
            button7.PerformClick();
        }

        private void toolStripMenuItem4_Click_1(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow != null && !dataGridView1.CurrentRow.IsNewRow)
            {
                //构件行退回模型列表
                if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value).Length > 3)
                {
                    button2.PerformClick();
                }
                else
                {
                    // Removing a row raises no CellValueChanged, so the unsaved flag is written
                    // here by hand.
                    dataGridView1.Rows.RemoveAt(dataGridView1.CurrentRow.Index);
                    File.WriteAllText(docpath + "\\bcxmhf.txt", "0");
                }
            }
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            button14.PerformClick();
        }
    }
}
