/*
 * Runs a Revit login command against account files kept on an SFTP server. Execute asks for
 * "user,password" through InputBox, then downloads the matching account text file and checks the
 * password and the expiry date. On success it enables the ribbon panel and can run a password
 * change that rewrites and uploads the file. Last, it compares a remote release date with this
 * assembly's write time to offer an upgrade notice. InputBox and Execute share ckvalue, yhmtext
 * and the two text boxes: the login dialog sets ckvalue, and a later InputBox call reads it to
 * switch into change-password mode.
 */
#region Namespaces
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using System.Drawing;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using 造价;
using Form = System.Windows.Forms.Form;
using TextBox = System.Windows.Forms.TextBox;
using Label = System.Windows.Forms.Label;
using CheckBox = System.Windows.Forms.CheckBox;
using Button = System.Windows.Forms.Button;
using MessageBox = System.Windows.Forms.MessageBox;
using Color = System.Drawing.Color;

#endregion

namespace 造价
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class 登录 : IExternalCommand
    {
        /// <summary>
        /// Local folder that downloaded files are copied into and read back from; Execute resets it
        /// on every run.
        /// </summary>
        public static string Path;
        /// <summary>
        /// Remote root folder; account files, jg.txt and rjrq.txt are all fetched from its gys/
        /// subfolder.
        /// </summary>
        public static string ycml;
        /// <summary>
        /// Expiry date taken from field 2 of the matched account file; it is set before the
        /// password is checked, so it holds a value even when login fails.
        /// </summary>
        public static DateTime jzqx;
        /// <summary>
        /// Text read from jg.txt and appended to the expired-licence message.
        /// </summary>
        public static string jg="";
        /// <summary>
        /// Holds the raw dialog result first, and later the full account line that is written back
        /// on a password change.
        /// </summary>
        String yhmc = "";

        private Autodesk.Revit.UI.ExternalCommandData cmdDataForm;
        private string msgForm;
        private ElementSet elementsForm = new ElementSet();
        /// <summary>
        /// Set from the login dialog's checkbox; while true, the next InputBox call shows the
        /// stored user name read-only and hides the checkbox and the forgot-password button.
        /// </summary>
        private bool ckvalue = false;
        private TextBox pb, tb;
        /// <summary>
        /// User name typed in the last normal login dialog, reused as the fixed name in
        /// change-password mode.
        /// </summary>
        private string yhmtext = "";


        public Result Execute(ExternalCommandData cmdData, ref string msg, ElementSet elements)
        {
            this.cmdDataForm = cmdData;
            this.msgForm = msg;
            this.elementsForm = elements;
           
            Path = @"C:\ProgramData\";
            ycml = @"/usr/appuser/data/";
                string zh = "";
                string mm = "";
            // InputBox returns "" on cancel, and in that case the command ends as succeeded
            // without connecting.
            yhmc = InputBox("用户登录", "请输入用户名称和密码：", "");
            if (yhmc != "")
            {
               // A full-width comma is turned into an ASCII comma so both separators work; for
               // example "zhang，123" becomes "zhang,123", giving zh "zhang" and mm "123".
               if(yhmc.Contains("，"))
                {
                    yhmc = yhmc.Replace("，", ",");
                }
                string[] zhmm = yhmc.Split(',');
                zh = zhmm[0];
                // Input with no comma leaves the password empty; anything after a second comma is
                // ignored.
                mm = zhmm.Length > 1 ? zhmm[1] : "";
            }
            else
            {
                return Result.Succeeded;
            }
            ArrayList filenames = new ArrayList();
            sftpHelper file = new sftpHelper("203.0.113.10", "appuser", "<sftp-password>", "22");
            file.Connect();
            
                // Only .txt names under gys/ are considered; each file stands for one account
                // whose user name is the file name.
                filenames = file.GetFileList(ycml + "gys/", "txt");
            string cs = "";
            string mm1 = "";
            string jzrq1 = "";
            string jzrq2 = "";
            string jzrq3 = "";
            string jzrq4 = "";
            foreach (string name in filenames)
            {
                // Removing ".txt" from "zhang.txt" gives "zhang", which must equal the typed user
                // name exactly.
                string name1 = name.Replace(".txt", "");
             if(name1 == zh)
                {
                    file.Get(ycml + "gys/" + name, Path + name);
                    file.Get(ycml + "gys/jg.txt", Path + "jg.txt");
                    file.Get(ycml + "gys/rjrq.txt", Path + "rjrq.txt");

                    // An account file is one comma-separated line: field 1 is the password, field
                    // 2 the expiry date, and field 5 an exemption marker; fewer than six fields
                    // make the indexing below throw.
                    string readText = File.ReadAllText(Path + name, Encoding.UTF8);
                    string[] zhmm = readText.Split(',');
                    cs = zhmm[0];
                    mm1 = zhmm[1];
                    jzrq2 = zhmm[2];
                    jzrq3 = zhmm[3];
                    jzrq4 = zhmm[4];
                    jzrq1 = zhmm[5];
                    jg = File.ReadAllText(Path + "jg.txt", Encoding.UTF8);
                   
                    // Parsing uses the current culture, so the stored date must be in a format
                    // that culture accepts.
                    DateTime jzrq = DateTime.Parse(zhmm[2]);
                    jzqx = jzrq;
                    // Every failing return disconnects first, because the method returns before
                    // the shared Disconnect further down.
                    if (mm1 != mm)
                    {
                         MessageBox.Show("密码错误！");
                        file.Disconnect();
                        return Result.Succeeded;
                    }
                    // This branch copies every long-named account file into an Excel sheet, one
                    // file per row, with its six fields in columns 1 to 6.
                    if(mm1=="<admin-password>")
                    {
                        if (!Directory.Exists(@"c:\概预算用户"))
                        {
                            Directory.CreateDirectory(@"c:\概预算用户");
                        }
                        打开Excel表.filename = @"c:\概预算用户\用户信息表.xlsx";
                        打开Excel表.gzbmc = "用户信息表";
                        打开Excel表 打开ExcelForm = new 打开Excel表();
                        打开ExcelForm.Execute(cmdDataForm, ref msgForm, elementsForm);
                        Microsoft.Office.Interop.Excel.Worksheet ws = 打开Excel表.ws;
                        ws.Select();
                        int n = 0;
                        foreach (string filename in filenames)
                        {
                            // Names shorter than 15 characters, such as "jg.txt", are skipped,
                            // which keeps jg.txt and rjrq.txt out of the sheet.
                            if (filename.Length >= 15)
                            {
                                file.Get(ycml + "gys/" + filename, @"c:\概预算用户\" + filename);
                                string ReadText = File.ReadAllText(@"c:\概预算用户\" + filename, Encoding.UTF8);
                                // The row counter goes up only for copied files, so rows stay
                                // contiguous starting at 1.
                                string[] wn = ReadText.Split(','); n++;
                                ws.Cells[n, 1].Value = wn[0];
                                ws.Cells[n, 2].Value = wn[1];
                                ws.Cells[n, 3].Value = wn[2];
                                ws.Cells[n, 4].Value = wn[3];
                                ws.Cells[n, 5].Value = wn[4];
                                ws.Cells[n, 6].Value = wn[5];
                            }
                        }

                    }
                    // The expiry date is enforced only when field 5 is empty; any non-empty value
                    // lets login go on after the date.
                    if (jzrq1 == "")
                    {
                        if (System.DateTime.Now > jzrq)
                        {
                            System.Windows.Forms.MessageBox.Show("软件使用期限已过，请致电13000000000或加微信wx_example联系缴费！"+jg);
                            file.Disconnect();
                            return Result.Succeeded;

                        }
                    }
                    
                    MessageBox.Show("登陆成功！软件使用到期时间："+jzrq.ToString());
                    // The panel is enabled only after the password and expiry checks pass.
                    Ribb1.ribbonSamplePanel1.Enabled = true;
                    if (ckvalue == true)
                    {
                        // Because ckvalue is true here, this dialog returns "name,newpassword"
                        // with the name fixed to the one used at login.
                        yhmc = InputBox("修改密码", "请输入用户名称和密码：", "");
                        if (yhmc != "")
                        {
                        // Fields 2–5 are appended in their original order, so "zhang,456" plus the
                        // stored fields gives a line with the same layout as before, with only the
                        // password changed.
                        this.yhmc =yhmc+","+jzrq2+","+jzrq3+","+jzrq4+","+jzrq1;
                        File.WriteAllText(Path + name, yhmc, Encoding.UTF8);
                        file.Put(Path + name, ycml + "gys/" + name);
                        string[] xgmm = yhmc.Split(',');
                        System.Windows.Forms.MessageBox.Show("密码已修改为：" + xgmm[1] + "，请注意保存！用户名仍为：" + xgmm[0] + "，若要修改用户名，请用本人电话致电13000000000或加微信wx_example。");
                        }
                    }
                        // The connection is closed before the update check; rjrq.txt was already
                        // downloaded together with the account file.
                        file.Disconnect();

                        string file1 = typeof(水利工程概算).Assembly.Location;
                        FileInfo fi = new FileInfo(file1);
                        // The loaded assembly's last write time stands in for the installed build
                        // date.
                        DateTime fileTime1 = fi.LastWriteTime;
                        string readText1 = File.ReadAllText(Path + "rjrq.txt", Encoding.UTF8);
                        string[] rjrqcs = readText1.Split(',');
                        DateTime rjrq = DateTime.Parse(rjrqcs[0]);
                        // A release date later than the local file's write time opens a non-modal
                        // notice; otherwise nothing is shown.
                        if (rjrq > fileTime1)
                        {
                             Form form =new Form();
                            // 启动窗口时,屏幕居中显示窗口
                            form.StartPosition =FormStartPosition.CenterScreen;
                            // 窗口的宽度
                            form.Width = 640;
                            // 窗口的高度
                            form.Height = 120;
                            // 窗口标题
                            form.Text = "软件升级";
                            //文本标签
                            Label label = new Label();

                            label.Text = "“本软件已经升级，请用百度网盘下载替换“BIM与造价.dll”文件！";
                            label.Left = 10;
                            label.Top = 10;
                            label.Parent = form;
                            label.AutoSize = true;
                            TextBox ht = new TextBox();
                            ht.Left = 10;
                            ht.Top = 30;
                            ht.Width = 600;
                            ht.Parent = form;
                            // The second field of rjrq.txt is shown in an editable box so the user
                            // can copy it.
                            ht.Text = rjrqcs[1].Replace("tiquma", "提取码");
                            Label label1 = new Label();
                            label1.Text = "下载后替换" + file1+",注意替换时退出Revit！";
                            label1.Left = 10;
                            label1.Top = 60;
                            label1.Parent = form;
                            label1.AutoSize = true;
                            // 显示窗口
                            form.Show();
                        }
                        // Returning inside the loop means the matched user never reaches the
                        // unknown-user message below.
                        return Result.Succeeded;

                }
            }
            // Reached only when no file name matched the typed user name.
            file.Disconnect();
            System.Windows.Forms.MessageBox.Show("没有" + zh + "这个用户，可自动申请一个！");

            return Result.Succeeded;
        }

        /// <summary>
        /// Builds a modal dialog and returns "user,password" on OK or "" on cancel; the text boxes
        /// are kept in fields so the forgot-password handler can read the user name.
        /// </summary>
        private string InputBox(string Caption, string Hint, string Default)
        {
           
               
            Form form = new Form();
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Width = 320;
            form.Height = 150;
            form.Text = Caption;
            CheckBox ck1 = new CheckBox();
            ck1.Text = "登录成功后修改密码";
            ck1.Left = 10;
            ck1.Top = 10;
            ck1.Parent = form;
            ck1.AutoSize = true;
            ck1.Checked = false;
            Button btn1 = new Button();
            btn1.Left = 215;
            btn1.Top = 5;
            btn1.Parent = form;
            btn1.Text = "忘记密码";
            btn1.ForeColor = Color.Blue;
            btn1.Click += btn_Click;
            Label label = new Label();
            label.Text = Hint;
            label.Left = 10;
            label.Top = 40;
            label.Parent = form;
            label.AutoSize = true;
             Label lbtitle = new Label();
            lbtitle.Left = 0;
            lbtitle.Top = 0;
            lbtitle.AutoSize = false;
            lbtitle.Width = form.Width;
            lbtitle.Height = 40;
            lbtitle.Parent = form;
            tb = new TextBox();
            tb.Left = 30;
            tb.Top = 60;
            tb.Width = 129;
            tb.Parent = form;
            // The same dialog serves both login and password change, and ckvalue picks the mode.
            if (ckvalue == true)
            {
                tb.Text = yhmtext;
                tb.ReadOnly = true;
            }
            else
            {
                this.tb.Text = "用户名";
                this.tb.ReadOnly = false;
            }
            this.tb.SelectAll();
            pb = new TextBox();
            pb.Left = 161;
            pb.Top = 60;
            pb.Width = 129;
            pb.Parent = form;
            this.pb.Text = "密码"; this.pb.SelectAll();
            this.pb.TextChanged += pb_TextChanged;
            //同样创建一个按钮
            Button buttonOk = new Button();
            buttonOk.Left = 130;
            buttonOk.Top = 85;
            buttonOk.Parent = form;
            buttonOk.Text = "确定";
            // Enter triggers OK, and ShowDialog returns the button's DialogResult.
            form.AcceptButton = buttonOk;
            buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            Button buttonCancel = new Button();
            buttonCancel.Left = 215;
            buttonCancel.Top = 85;
            buttonCancel.Parent = form;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            if(ckvalue ==true)
            {
                ck1.Visible = false;
                btn1.Visible = false;
            }
            //  上面的操作都是创建要显示的内容，下面是进行操作
            try
            {
                //   当点击了OK,执行if条件语句
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // In change-password mode ckvalue is left as it is and yhmtext is not
                    // overwritten.
                    if (ckvalue == true)
                    {
                        ck1.Visible = false;
                        btn1.Visible = false;
                        string xgmm = this.tb.Text + "," + this.pb.Text;
                        return xgmm;
                    }
                    // The user name is remembered before the checkbox decides whether the next
                    // call runs in change-password mode.
                    yhmtext = tb.Text;
                    string zh = this.tb.Text + "," + this.pb.Text;
                    if(ck1.Checked)
                    {
                        ckvalue = true;
                    }
                    else
                    {
                        ckvalue = false;
                    }
                    return zh;
                }
                // Cancel or close returns an empty string, which callers read as "do nothing".
                tb.Text = "";
                return this.tb.Text;
            }
            finally
            {
                // The form is disposed on every path, including the early returns inside try.
                form.Dispose();
            }
        }
        // 点击忘记密码按钮进行的操作
        void btn_Click(object sender, EventArgs e)
        {
            // "用户名" is the placeholder put in by InputBox, so an unchanged box counts as no name
            // entered.
            if (this.tb.Text == "用户名")
            {
               
                System.Windows.Forms.MessageBox.Show("请先输入用户名再点击“忘记密码”！");
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请用" + this.tb.Text + "致电13000000000获取密码！");
            }
                
        }

        void pb_TextChanged(object sender, EventArgs e)
        {
            // Masking starts at the first edit, so the "密码" placeholder shows as plain text until
            // the user types.
            this.pb.PasswordChar = Convert.ToChar("*");
        }

    }
     
}
