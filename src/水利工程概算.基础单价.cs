using System;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        private void tabControl3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [F] 待写
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // [F] 待写
        }

        private void comboBox11_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [F] 待写
        }

        private void comboBox12_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [F] 待写
        }

        private void button26_Click(object sender, EventArgs e)
        {
            // [F] 待写
        }

        private void button33_Click(object sender, EventArgs e)
        {
            // [F] 待写
        }

        private void button36_Click(object sender, EventArgs e)
        {
            // [F] 待写
        }

        private void button38_Click(object sender, EventArgs e)
        {
            // [F] 待写
        }

        private void button39_Click(object sender, EventArgs e)
        {
            // [F] 待写
        }

        private void button40_Click(object sender, EventArgs e)
        {
            // [F] 待写
        }

        private void button75_Click(object sender, EventArgs e)
        {
            // [F] 待写
        }

        private void button76_Click(object sender, EventArgs e)
        {
            // [F] 待写
        }
    }
}
