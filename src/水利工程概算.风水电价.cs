using System;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        private void button42_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button43_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button44_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button45_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button47_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button48_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button49_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button50_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button53_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button54_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button55_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button56_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button57_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button60_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button61_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button62_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button65_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button66_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button67_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button68_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button69_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button70_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button71_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button72_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button73_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void button74_Click(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void comboBox16_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void comboBox17_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void comboBox18_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void comboBox21_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void comboBox22_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void comboBox25_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void comboBox26_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void comboBox27_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void comboBox28_SelectedIndexChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void textBox11_TextChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void textBox15_TextChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void textBox21_TextChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void textBox34_TextChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void textBox48_TextChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void textBox52_TextChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }

        private void textBox62_TextChanged(object sender, EventArgs e)
        {
            // [G] 待写
        }
    }
}
