/*
 * Runs a WinForms Timer every 50 ms that closes the modal dialogs opened by a form under test, so
 * the test code never stays blocked in ShowDialog. The timer ticks inside the dialog's own message
 * loop; each tick scans Application.OpenForms, records message-box text in 消息 and closes with 答,
 * feeds the next entry of 答复 to an input or choice dialog, and cancels any other modal form. Tests
 * set 答 and queue answers before the action that opens the dialog, and register their main form
 * with 保留.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace 造价.Tests
{
    /// <summary>
    /// 测试用：关闭模态消息框（答“答”，默认“确定”）并记下其文字，按给定答复回答输入框（带文本框的对话框）
    /// 或选择框（只带下拉框的对话框）。
    /// </summary>
    public class 对话框 : IDisposable
    {
        /// <summary>
        /// Message-box texts in the order the boxes appeared; tests mostly check the last one.
        /// </summary>
        public List<string> 消息 = new List<string>();
        /// <summary>
        /// A null entry cancels the next input dialog instead of filling it.
        /// </summary>
        public Queue<string> 答复 = new Queue<string>();
        public DialogResult 答 = DialogResult.OK;
        /// <summary>
        /// Forms cancelled because no fitting answer was queued.
        /// </summary>
        public List<Form> 已关 = new List<Form>();
        readonly HashSet<Form> 不动 = new HashSet<Form>();
        readonly Timer timer = new Timer();

        public 对话框(params Form[] 保留)
        {
            foreach (Form f in 保留) 不动.Add(f);
            timer.Interval = 50;
            timer.Tick += 处理;
            timer.Start();
        }

        public void 保留(Form f)
        {
            不动.Add(f);
        }

        void 处理(object sender, EventArgs e)
        {
            // The snapshot keeps the loop stable while forms are closed from inside it.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (不动.Contains(f) || !f.Visible || !f.Modal) continue;
                // A form counts as a message box when its type declares a non-public instance
                // field msgbox_text; setting DialogResult on a modal form ends its ShowDialog with
                // that result.
                FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (fi != null)
                {
                    消息.Add((string)fi.GetValue(f));
                    f.DialogResult = 答;
                    continue;
                }
                TextBox tb = 全部(f).OfType<TextBox>().FirstOrDefault();
                if (tb != null && 答复.Count > 0)
                {
                    string a = 答复.Dequeue();
                    if (a == null)
                    {
                        f.DialogResult = DialogResult.Cancel;
                        continue;
                    }
                    tb.Text = a;
                    // The OK button is clicked rather than DialogResult being set, so the dialog's
                    // own OK handler runs; AcceptButton is the fallback.
                    Button ok = 全部(f).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK) ?? f.AcceptButton as Button;
                    if (ok != null) ok.PerformClick(); else f.DialogResult = DialogResult.OK;
                }
                else
                {
                    ComboBox cb = 全部(f).OfType<ComboBox>().FirstOrDefault();
                    if (tb == null && cb != null && 答复.Count > 0)
                    {
                        // An answer not in the list gives IndexOf -1 and clears the selection; the
                        // form stays open until it closes itself or a later tick, with no answers
                        // left, cancels it.
                        cb.SelectedIndex = cb.Items.IndexOf(答复.Dequeue());
                    }
                    else
                    {
                        已关.Add(f);
                        f.DialogResult = DialogResult.Cancel;
                    }
                }
            }
        }

        static IEnumerable<Control> 全部(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in 全部(x)) yield return y;
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
