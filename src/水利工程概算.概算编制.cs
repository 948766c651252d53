using System;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        private void button18_Click(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void button22_Click(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void button24_Click(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void button99_Click(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void comboBox4_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void comboBox9_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void comboBox35_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void comboBox36_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void comboBox37_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void dataGridView2_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // [E] 待写
        }

        private void dataGridView2_Scroll(object sender, ScrollEventArgs e)
        {
            // [E] 待写
        }

        private void dataGridView8_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // [E] 待写
        }

        private void 设备单价ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // [E] 待写
        }

        private void gcdjb(DataGridView dgv)
        {
            // [E] 待写
        }
    }
}
