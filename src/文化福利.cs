/*
 * Dialog that computes the welfare-building fee for a hub project from the static jagzl. Each band
 * of the amount is multiplied by its editable rate, and the band results are added. The label
 * recomputes on every rate edit. OK stores the result in 水利工程概算.whfl.
 */
using System;
using System.Windows.Forms;

namespace 造价
{
    public partial class 文化福利 : Form
    {
        /// <summary>
        /// Amount in yuan; it must be set before the form is built, because the constructor shows
        /// it and computes the first result from it.
        /// </summary>
        public static double jagzl = 0;

        //枢纽工程按建安工作量分档累进，分档上限（万元）和默认费率%
        double[] sx = { 50000, 100000, 200000, 500000, double.MaxValue };
        string[] fd = { "≤50000万元", "50000～100000万元", "100000～200000万元", "200000～500000万元", ">500000万元" };
        string[] mr = { "1.5", "1", "0.8", "0.5", "0.4" };
        TextBox[] tbs = new TextBox[5];
        Label lbjg;

        public 文化福利()
        {
            this.Text = "办公、生活及文化福利建筑（枢纽工程）";
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Width = 420;
            this.Height = 320;
            Label lb = new Label();
            lb.Text = "建安工作量：" + jagzl + "元";
            lb.Left = 10;
            lb.Top = 10;
            lb.AutoSize = true;
            lb.Parent = this;
            for (int i = 0; i < 5; i++)
            {
                lb = new Label();
                lb.Text = fd[i] + "  费率%：";
                lb.Left = 10;
                lb.Top = 43 + i * 30;
                lb.Width = 200;
                lb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                lb.Parent = this;
                tbs[i] = new TextBox();
                tbs[i].Left = 215;
                tbs[i].Top = 43 + i * 30;
                tbs[i].Width = 80;
                // The default text is set before the handler is attached, so no recompute runs
                // while lbjg is still null.
                tbs[i].Text = mr[i];
                tbs[i].Parent = this;
                // Each edit recomputes the label from all five boxes.
                tbs[i].TextChanged += (s, e) => lbjg.Text = "文化福利费：" + 计算() + "元";
            }
            lbjg = new Label();
            lbjg.Left = 10;
            lbjg.Top = 200;
            lbjg.AutoSize = true;
            lbjg.Text = "文化福利费：" + 计算() + "元";
            lbjg.Parent = this;
            Button btnok = new Button();
            btnok.Text = "确定";
            btnok.Left = 220;
            btnok.Top = 240;
            btnok.Parent = this;
            btnok.Click += new EventHandler(btnok_Click);
            this.AcceptButton = btnok;
            Button btnqx = new Button();
            btnqx.Text = "取消";
            btnqx.Left = 310;
            btnqx.Top = 240;
            btnqx.Parent = this;
            btnqx.DialogResult = DialogResult.Cancel;
            this.CancelButton = btnqx;
        }

        /// <summary>
        /// 各档建安工作量乘本档费率后相加（元）。
        /// </summary>
        double 计算()
        {
            double je = 0;
            double xx = 0;
            for (int i = 0; i < 5; i++)
            {
                double fl = 0;
                // Text that does not parse counts as a 0% rate.
                double.TryParse(tbs[i].Text, out fl);
                // Upper bounds are in 万元 and are converted to yuan; the last band's bound becomes
                // infinity, and Math.Min still handles that.
                double sxy = sx[i] * 10000;
                // Bands starting at or above the amount add nothing.
                if (jagzl > xx)
                {
                    je += (Math.Min(jagzl, sxy) - xx) * fl / 100;
                }
                xx = sxy;
            }
            return Math.Round(je, 2);
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            foreach (TextBox tb in tbs)
            {
                // Only blank boxes are refused; non-numeric text still passes and counts as 0.
                if (tb.Text.Trim() == "")
                {
                    MessageBox.Show("费率不能为空！");
                    return;
                }
            }
            水利工程概算.whfl = 计算();
            this.DialogResult = DialogResult.OK;
        }
    }
}
