/*
 * Holds state shared by the parts of this form: the Revit command data and message passed on when
 * the export opens Excel, row positions used by the unit-price table, run-time dialog controls,
 * and a static result other forms can read.
 */
using System.Windows.Forms;
using Autodesk.Revit.UI;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        ExternalCommandData cmdDataForm;
        string msgForm;
        //单价分析表各行的行号
        int zzhh = 0;
        int sjhh = 0;
        int jxfhh = 0;
        int clfhh = 0;
        int hjhh = 0;
        int rgfhh = 0;
        int jchh = 0;
        int jjfhh = 0;
        int lrhh = 0;
        int qtzjfhh = 0;
        int phfhh = 0;
        int zjfhh = 0;
        int gcxzint = 0;
        //无设计构件的放置点
        System.Drawing.Point poin;
        //运行时创建的对话框
        DataGridView dataview;
        Form qtzjflForm;
        Form gclbForm;
        Form sbForm;
        Button btnok;
        ComboBox cb;
        ComboBox sbcb;
        TextBox tb;
        //文化福利窗体的计算结果
        public static double whfl = 0;
    }
}
