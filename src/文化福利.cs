using System.Windows.Forms;

namespace 造价
{
    public partial class 文化福利 : Form
    {
        public static double jagzl = 0;

        public 文化福利()
        {
            // [H] 文化福利窗体待写
        }
    }
}
