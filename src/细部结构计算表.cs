/*
 * Builds a unit-price breakdown for detail structures in a Revit add-in form and writes the result
 * back to the model. On load it reads the chosen index from a text file and asks the user to
 * confirm it. It then fills the grid in a chain of cost steps: base direct cost, other direct
 * cost, indirect cost, profit and tax. Each step is a percentage of the running subtotal, and the
 * steps are summed into gcdj. The confirm button then runs three parameter commands, which share
 * data through their static fields, to make sure a "工程单价" parameter exists, set its value and save
 * the document.
 */
#region Namespaces
using System;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using System.IO;
using System.Linq;

#endregion

namespace 造价
{
    public partial class 细部结构计算表 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Static, so every instance shares it; the button handler copies it into the element-id
        /// fields of the three parameter commands.
        /// </summary>
        public static string xbjgid = "";
        /// <summary>
        /// Static total from the last confirmed load; the button writes it unformatted with a "/m3"
        /// suffix, not the rounded "0.00" text shown in the grid.
        /// </summary>
        public static double gcdj = 0;
        /// <summary>
        /// Per-instance flag that becomes true only after a load where the user answered Yes and
        /// every row was computed.
        /// </summary>
        private bool djComputed = false;
        public 细部结构计算表
            (
            ExternalCommandData cmdData,
            string msg,
            ElementSet elements

            )
        {
            // Must run first so that dataGridView1 and button1 exist before Load fills them. The
            // command data, message and element set are kept because button1_Click passes them to
            // each parameter command's Execute.
            InitializeComponent();
            UIApplication uiapp = cmdData.Application;
            uidoc = uiapp.ActiveUIDocument;
            doc = uidoc.Document;
            cmdDataForm = cmdData;
            msgForm = msg;
            elementsForm = elements;
        }
        private Autodesk.Revit.UI.UIDocument uidoc = null;
        private Autodesk.Revit.DB.Document doc = null;

        ExternalCommandData cmdDataForm;
        string msgForm;
        ElementSet elementsForm = new ElementSet();
        private void 细部结构计算表_Load(object sender, EventArgs e)
        {
            string txtpath = 水利工程概算.docpath;
            // Without the index file nothing is filled and djComputed stays false, so the button
            // only closes the form.
            if (System.IO.File.Exists(txtpath + "\\细部结构指标.txt"))
            {
                string zbb = System.IO.File.ReadAllText(txtpath + "\\细部结构指标.txt");
                DialogResult dialogResult = MessageBox.Show("选择的细部结构综合指标是：" + zbb + "吗？", "提示！", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Rows.Add(8);
                    dataGridView1[0, 0].Value = "一";
                    dataGridView1[1, 0].Value = "直接费";
                    // The index text is split on '|', and field 1 holds the base direct cost per
                    // unit. An empty field gives 0, and a missing field throws
                    // IndexOutOfRangeException.
                    var zbs = zbb.Split('|');
                    dataGridView1[0, 1].Value = "1";
                    dataGridView1[1, 1].Value = "基本直接费";
                    dataGridView1[4, 1].Value = "按综合指标";
                    double zjjf = 0;
                    if (zbs[1] != "")
                    {
                        zjjf = double.Parse(zbs[1]);
                    }
                    dataGridView1[5, 1].Value = zjjf.ToString("0.00");
                    //第2部分 其他直接费
                    ElementId gpid0 = GlobalParametersManager.FindByName(doc, "其他直接费率");
                    GlobalParameter gp0 = doc.GetElement(gpid0) as GlobalParameter;
                    StringParameterValue spv0 = gp0.GetValue() as StringParameterValue;
                    // The global parameter holds a comma-separated list of rates, and element 6 is
                    // the rate used here. If the name is not a string-valued global parameter, an
                    // as-cast yields null and reading .Value throws.
                    string qtzjs = spv0.Value;
                    var qtzjss = qtzjs.Split(',');
                    dataGridView1[0, 2].Value = "2";
                    dataGridView1[1, 2].Value = "其他直接费";
                    dataGridView1[2, 2].Value = "%";
                    dataGridView1[3, 2].Value = qtzjss[6];
                    dataGridView1[4, 2].Value = "基本直接费";
                    double qtzj = 0;
                    if (qtzjss[6] != "")
                    {
                        // Rates are percentages. With a base of 100.00 and a rate of "2", this
                        // gives 2.00, so row 0 holds a direct cost of 102 as an unformatted
                        // double.
                        qtzj = Math.Round(double.Parse(qtzjss[6]) / 100 * zjjf, 2);
                    }
                    dataGridView1[5, 2].Value = qtzj.ToString("0.00");
                    var zjf = zjjf + qtzj;
                    dataGridView1[5, 0].Value = zjf;
                    // 第3部分 间接费
                    StreamReader rjjfl = new StreamReader(txtpath + "\\间接费率.txt");
                    string[] rjjfl1 = new string[12];
                    for (int i = 0; i < 12; i++)
                    {
                        rjjfl1[i] = rjjfl.ReadLine();
                    }
                    rjjfl.Close();
                    var gjjfls = rjjfl1[11].Split(',');
                    string gcxz1 = System.IO.File.ReadAllText(txtpath + "\\工程性质.txt");
                    int gcxz = int.Parse(gcxz1);

                    dataGridView1[0, 3].Value = "二";
                    dataGridView1[1, 3].Value = "间接费";
                    dataGridView1[2, 3].Value = "%";
                    dataGridView1[3, 3].Value = gjjfls[gcxz];
                    dataGridView1[4, 3].Value = "直接费";
                    double jjf = 0;
                    if (gjjfls[gcxz] != "")
                    {
                        // Continuing the example, a 10% rate on 102 gives 10.20.
                        jjf = Math.Round(double.Parse(gjjfls[gcxz]) / 100 * zjf, 2);
                    }
                    dataGridView1[5, 3].Value = jjf.ToString("0.00");
                    ///第4部分 利润
                    ElementId gpid3 = GlobalParametersManager.FindByName(doc, "利润率");
                    GlobalParameter gp3 = doc.GetElement(gpid3) as GlobalParameter;
                    StringParameterValue spv3 = gp3.GetValue() as StringParameterValue;
                    string lrls = spv3.Value;

                    dataGridView1[0, 4].Value = "三";
                    dataGridView1[1, 4].Value = "利润";
                    dataGridView1[2, 4].Value = "%";
                    dataGridView1[3, 4].Value = lrls;
                    dataGridView1[4, 4].Value = "直接费+间接费";
                    double lr = 0;
                    if (lrls != "")
                    {
                        // Profit is charged on direct plus indirect cost: 7% of 112.20 is 7.854,
                        // rounded to 7.85.
                        lr = Math.Round(double.Parse(lrls) / 100 * (zjf + jjf), 2);
                    }
                    dataGridView1[5, 4].Value = lr.ToString("0.00");
                    //第5部分 税金
                    ElementId gpid4 = GlobalParametersManager.FindByName(doc, "税率");
                    GlobalParameter gp4 = doc.GetElement(gpid4) as GlobalParameter;
                    StringParameterValue spv4 = gp4.GetValue() as StringParameterValue;
                    string sjls = spv4.Value;

                    dataGridView1[0, 5].Value = "四";
                    dataGridView1[1, 5].Value = "税金";
                    dataGridView1[2, 5].Value = "%";
                    dataGridView1[3, 5].Value = sjls;
                    dataGridView1[4, 5].Value = "直接费+间接费+利润";
                    double sj = 0;
                    if (sjls != "")
                    {
                        // Tax covers all earlier parts: 9% of 120.05 is 10.8045, rounded to 10.80.
                        sj = Math.Round(double.Parse(sjls) / 100 * (zjf + jjf + lr), 2);
                    }
                    dataGridView1[5, 5].Value = sj.ToString("0.00");
                    dataGridView1[0, 6].Value = "五";
                    dataGridView1[1, 6].Value = "工程单价";
                    // Adds the already rounded parts, 102 + 10.20 + 7.85 + 10.80 = 130.85 in the
                    // example. The flag is set only after this, so the button never writes a
                    // partial total.
                    gcdj = zjf + jjf + lr + sj;
                    djComputed = true;
                    dataGridView1[5, 6].Value = gcdj.ToString("0.00");

                    //设置datagridview 长和宽 
                    dataGridView1.AutoResizeColumns();
                    // After the columns are auto-sized, the grid takes the summed width of the
                    // visible columns and the height of the visible rows plus 60. The form and the
                    // button are then placed to fit the grid.
                    dataGridView1.Width = dataGridView1.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width);
                    dataGridView1.Height = dataGridView1.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + 60;
                    this.Height = dataGridView1.Top + dataGridView1.Height;
                    this.Width = dataGridView1.Width + 20;
                    dataGridView1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridView1.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridView1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridView1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    button1.Left = dataGridView1.Width - button1.Width;

                }
                else MessageBox.Show("先执行“选择指标表”命令,选择正确的细部结构综合指标！");
            }
            else MessageBox.Show("先执行“选择指标表”命令,选择细部结构综合指标！");
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Without a confirmed calculation, the form closes without touching the model.
            if (!djComputed)
            {
                this.Close();
                return;
            }
            有无参数.elemid = xbjgid;
            添加参数.elemid = xbjgid;
            修改参数.elemid = xbjgid;
            有无参数 yw = new 有无参数();
            添加参数 tj = new 添加参数();
            修改参数 xg = new 修改参数();
            有无参数.csmc = "工程单价";
            // 有无参数 reports its result through its static gs field. A value of 0 means the
            // parameter was not found, so 添加参数 creates it, with the single name in slot 1, before
            // the value is set.
            yw.Execute(cmdDataForm, ref msgForm, elementsForm);
            var ss = 有无参数.gs;
            if (ss==0)
            {
                #region  param add

                添加参数.csmc[1] = "工程单价";
                添加参数.csgs = 1;

                tj.Execute(cmdDataForm, ref msgForm, elementsForm);


                #endregion
            }

            #region //参数修改 
            // 修改参数 always runs, whether the parameter already existed or was just added.
            修改参数.csmc = "工程单价";
            修改参数.csz = gcdj.ToString() + "/m3";
            xg.Execute(cmdDataForm, ref msgForm, elementsForm);
            #endregion
            // The form is closed before the document is saved, so the save still runs with the
            // form gone.
            this.Close();
            doc.Save();
        }
    }
}
