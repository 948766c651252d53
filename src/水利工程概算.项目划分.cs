using System;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        private void 水利工程概算_MouseMove(object sender, MouseEventArgs e)
        {
            // [D] 待写
        }

        private void button12_Click_1(object sender, EventArgs e)
        {
            // [D] 待写
        }

        private void button4_Click_1(object sender, EventArgs e)
        {
            // [D] 待写
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // [D] 待写
        }

        private void toolStripMenuItem2_Click_1(object sender, EventArgs e)
        {
            // [D] 待写
        }

        private void toolStripMenuItem4_Click_1(object sender, EventArgs e)
        {
            // [D] 待写
        }

        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            // [D] 待写
        }
    }
}
