using System;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        private void button166_Click(object sender, EventArgs e)
        {
            // [J] 待写
        }
    }
}
