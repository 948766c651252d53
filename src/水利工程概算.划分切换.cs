/*
 * Shows and edits the cost-estimate division table of the open Revit project in dataGridView1. The
 * constructor keeps the active document and the command arguments, and shows a preview of the
 * active view. Loading sizes the layout, builds support-folder and per-project folder paths,
 * restores the saved project type and fills the machinery-library list from text files. Three
 * buttons switch the grid between the 建筑, 机电 and 金结 divisions. Each loads that division's rows
 * from a string global parameter of the same name, or builds a default layout when the parameter
 * is absent, and then overlays rows taken from each family instance's "项目划分" parameter. The file
 * bcxmhf.txt in the project folder acts as a shared flag: "0" makes a switch offer to save the
 * division being left through button6, and the switch then sets the flag back to "1".
 */
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using System.Drawing;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Win32;
using Color = System.Drawing.Color;

namespace 造价
{
    public partial class 水利工程概算: Form
    {
        /// <summary>
        /// Active Revit UI document, set in the constructor; every global-parameter lookup,
        /// transaction and element collection below runs against its Document.
        /// </summary>
        UIDocument uidoc = null;
        //获取当前文档doc
        Document doc = null;
        /// <summary>
        /// Element set received from the external command; it is stored here and passed to each
        /// 有无参数.Execute call.
        /// </summary>
        private ElementSet elementsForm = new ElementSet();
        string depath = "";
        string dekmcpath = "";
        string famlypath = "";
        /// <summary>
        /// Folder holding jxdek.txt, jxdefult.txt and one subfolder per machinery library, as set
        /// up in 水利工程概算_Load.
        /// </summary>
        string jxdepath = "";
        string jcdjpath = "";

        /// <summary>
        /// Width of tabControl2 recorded in 水利工程概算_Load; w1 records the same width earlier, right
        /// after InitializeComponent.
        /// </summary>
        int wtab2 = 0;
        string dqxh = "";
        string tishi = "";
        string lsbchg = "";
        int w1 = 0;
        int w2 = 0;
        int k = 0;
        string jiepath = "";
        string nameid = "";
        string mcs = "";
        string dws = "";
        string sls = "";
        string xzxss = "";
        string[] phgx = new string[5];
        string gxss = "";
        string phgxmc = "";
        string phdes = "";
        string phrgs = "";
        string phcls = "";
        string phjxs = "";
        string gxs = "";
        string[] cailiaos = new string[500];
        string ValueChanged = "";
        Label lbl = new Label();
        int ki = 0;
        string jxpath = "";
        string[] phdebh = new string[3];
        int bsh = 0;
        int clsl = 0;
        int jxsl = 0;
        int phsl = 0;
        int czk = 0;
        string clchg = "";
        string fzdebh = "";
        string fzmxid = "";
        string denr = "";
        string rgnr = "";
        string clnr = "";
        string jxnr = "";
        string phnr = "";
        string gxnr = "";
        string flnr = "";
        string phdenr = "";
        string phrgnr = "";
        string phclnr = "";
        string phjxnr = "";
        string phgxnr = "";
        string phdjnr = "";
        DataGridViewCell fzcell = null;
        int dqhh = 0;
        int mbhh = 0;
        string mbgcid = "";
        int gjzahh = 0;
        int xbjghh = 0;
        TreeNode node2 = null;
        string sbpath = "";
        string fdjpath = "";
        List<string> yuanwjj = new List<string>();
        int yuanlevel = 5;
        List<TreeNode> cheknodes = new List<TreeNode>();
        List<string> clmcs = new List<string>();
        List<string> clsls = new List<string>();
        List<string> jxbhs = new List<string>();
        List<string> jxsls = new List<string>();
        List<string> cljgbs = new List<string>();
        /// <summary>
        /// Word application taken from 打开Word.app when the form instance is created.
        /// </summary>
        Word.Application app1 = 打开Word.app;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Needs the command data of a running Revit external command, because the active UI
        /// document and its active view are read from it; the message and element set are kept for
        /// the later 有无参数.Execute calls.
        /// </summary>
        public 水利工程概算(ExternalCommandData cmdData, String msg, ElementSet elements)
        {
            InitializeComponent();
            // Read right after InitializeComponent, so this is the designer width, before
            // 水利工程概算_Load maximizes the form.
            w1 = tabControl2.Width;
            UIApplication uiApp = cmdData.Application;
            uidoc = uiApp.ActiveUIDocument;
            doc = uidoc.Document;
            cmdDataForm = cmdData;
            msgForm = msg;
            elementsForm = elements;
            // PreviewControl is the Revit UI control that renders a view; here it shows the
            // document's active view inside elementHost1.
            PreviewHost.Child = new PreviewControl(doc, doc.ActiveView.Id);
        }
        /// <summary>
        /// Exposes the designer's elementHost1 so that the constructor can assign the preview
        /// control as its WPF child.
        /// </summary>
        public System.Windows.Forms.Integration.ElementHost PreviewHost
        {
            get { return elementHost1; }
        }
        /// <summary>
        /// Runs once when the form is shown. The early return below, taken when no project type has
        /// been saved, also skips loading the machinery libraries.
        /// </summary>
        private void 水利工程概算_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
            // These heights are derived from the maximized form height, so they must be set after
            // the WindowState change.
            this.tabControl1.Height = this.Height-50;
            this.tabControl1.Left = 3;
            this.elementHost1.Height = this.Height - 100;
            this.listView1.Height = this.Height - 100;
            this.dataGridView1.Height = this.Height - 100;
            this.button5.Visible = false;
            this.button7.Visible = false;
            this.label123.Visible= false;
            this.radioButton4.Checked = false;
            this.radioButton5.Checked = false;
            this.button12.Enabled = false;
            wtab2 = this.tabControl2.Width;
            // Columns 1 and 2 hold the item name and the division code; only the numbering in
            // column 0 can be typed into directly.
            this.dataGridView1.Columns[1].ReadOnly = true;
            this.dataGridView1.Columns[2].ReadOnly = true;
            this.添加未计价装置性材料ToolStripMenuItem.Visible = false;
            this.删除未计价装置性材料ToolStripMenuItem.Visible = false;
            this.button134.Visible = false;
            //获取当前文件的路径
            String exepath = doc.PathName;
            //获取程序所在位置
            path = typeof(水利工程概算).Assembly.Location.Replace("BIM与造价.dll", "");
            //获取造价文件夹路径
            docpath = exepath.Replace(".rvt", "").Trim();
            //获取定额位置
            depath = path + "suport\\dek\\";
            //获取族库位置
            famlypath = path + "suport\\族库\\";
            //获取机械定额库位置
            jxdepath = path + "suport\\jcdj\\jxdek\\";
            // docpath is the .rvt path with its extension removed, so a project file named 工程.rvt
            // gets a folder named 工程 beside it; the per-project files 工程性质.txt and bcxmhf.txt live
            // in that folder.
            jcdjpath = path + "suport\\jcdj\\";
            //如果该项目没有创建文件夹则创建一个
            if (!Directory.Exists(docpath))
            {
                Directory.CreateDirectory(docpath);
            }
            //获取工程性质选择框内容
            comboBox38.Items.Clear();
            // comboBox38 and comboBox12 get the same three project types in the same order, so a
            // stored index picks the same entry in either list.
            comboBox38.Items.Add("枢纽工程");
            comboBox38.Items.Add("引水工程");
            comboBox38.Items.Add("河道工程");
            comboBox38.Text = "工程性质";
            comboBox12.Items.Clear();
            comboBox12.Items.Add("枢纽工程");
            comboBox12.Items.Add("引水工程");
            comboBox12.Items.Add("河道工程");
            if (File.Exists(docpath + "\\工程性质.txt"))
            {
                // 工程性质.txt holds the zero-based index of the chosen project type: "1" selects
                // 引水工程. The index is also kept in gcxzint.
                comboBox38.SelectedIndex =int.Parse(File.ReadAllText(docpath + "\\工程性质.txt"));
                gcxzint = comboBox38.SelectedIndex;
            }
            else
            {
                MessageBox.Show("请选择工程性质！");
                // Without a stored project type loading stops here, so comboBox13 stays empty and
                // no default machinery library is selected.
                return;
            }
            //判断机械定额库文件路径是否存在
            if (File.Exists(jxdepath + "jxdek.txt"))
            {
                // jxdek.txt lists one library name per line; each name becomes an item of
                // comboBox13 and gets a subfolder under jxdepath if it has none.
                System.IO.StreamReader sl = new System.IO.StreamReader(jxdepath + "jxdek.txt");
                string slinfo = "";
                this.comboBox13.Items.Clear();
                while((slinfo= sl.ReadLine())!=null)
                {
                    this.comboBox13.Items.Add(slinfo);
                    //如果没有该定额库文件路径则创建一个
                    if (!Directory.Exists(jxdepath + slinfo))
                    {
                        Directory.CreateDirectory(jxdepath + slinfo);
                    }
                }
                sl.Close();
            }
            else { 
                MessageBox.Show("缺少jxdek.txt文件！,请创建" + jxdepath + "jxdek.txt文件！");
            }
            //判断默认机械定额库文件是否存在
            if (File.Exists(jxdepath + "jxdefult.txt"))
            {
                // jxdefult.txt holds the default library name, compared with each item without
                // trimming; if no line matches nothing is selected, and if several match the last
                // one wins.
                string jxdek = File.ReadAllText(jxdepath + "jxdefult.txt");
                for (int i = 0; i < this.comboBox13.Items.Count; i++)
                {
                    if (jxdek == this.comboBox13.Items[i].ToString())
                    {
                        this.comboBox13.SelectedIndex = i;
                    }
                }
            }
            else
            {
                // With no default library the combo box shows a blue prompt, and both tab controls
                // open on their page at index 2 so a library can be chosen there.
                this.comboBox13.Text = "请先选择机械定额库！";
                this.comboBox13.ForeColor = Color.Blue;
                this.tabControl1.SelectedIndex = 2;
                this.tabControl3.SelectedIndex = 2;
            }
        }
        #region 切换辅助工程划分方式

        /// <summary>
        /// Switches the grid to the 建筑 division. Unlike the 机电 and 金结 handlers, it neither offers
        /// to save the division being left nor reads bcxmhf.txt before replacing the rows.
        /// </summary>
        private void button92_Click(object sender, EventArgs e)
        {
            // A red background marks the division the grid currently holds; the other switch
            // handlers test it to know which division they are leaving.
            button92.BackColor = Color.Red;
            button92.ForeColor = Color.White;
            button93.BackColor = Color.Transparent;
            button93.ForeColor = Color.Black;
            button94.BackColor = Color.Transparent;
            button94.ForeColor = Color.Black;
            button95.BackColor = Color.Transparent;
            button95.ForeColor = Color.Black;
            //引入辅助工程按钮
            this.button5.Visible=true;
            this.button7.Visible=true;
            // Project-type selection is hidden while 建筑 is shown, and the two 建筑-only buttons
            // above are shown.
            this.comboBox38.Visible=false;
            this.dataGridView1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // FindByName returns an ElementId, and an invalid id prints as "-1", which means the
            // document has no global parameter named 建筑 yet.
            if (GlobalParametersManager.FindByName(doc, "建筑").ToString() == "-1")
            {
                this.dataGridView1.Rows.Clear();
                // 1000 blank rows allow rows to be addressed by fixed index, since stored entries
                // and element tags both name a row number directly.
                this.dataGridView1.Rows.Add(1000);
                // Default layout: column 0 is the item number, column 1 the name and column 2 the
                // division code.
                this.dataGridView1.Rows[0].Cells[0].Value = "壹";
                this.dataGridView1.Rows[0].Cells[1].Value = "建筑工程";
                this.dataGridView1.Rows[0].Cells[2].Value = "jz";
                this.dataGridView1.Rows[1].Cells[0].Value = "1";
                this.dataGridView1.Rows[1].Cells[1].Value = "主体建筑工程";
                this.dataGridView1.Rows[1].Cells[2].Value = "Z";
                this.dataGridView1.Rows[2].Cells[0].Value = "1.1";
                this.dataGridView1.Rows[2].Cells[1].Value = "XX水闸工程";
                this.dataGridView1.Rows[2].Cells[2].Value = "D";
                this.dataGridView1.Rows[3].Cells[0].Value = "2";
                this.dataGridView1.Rows[3].Cells[1].Value = "交通工程";
                this.dataGridView1.Rows[3].Cells[2].Value = "J";
                this.dataGridView1.Rows[4].Cells[0].Value = "3";
                this.dataGridView1.Rows[4].Cells[1].Value = "房屋建筑工程";
                this.dataGridView1.Rows[4].Cells[2].Value = "F";
                this.dataGridView1.Rows[5].Cells[0].Value = "3.1";
                this.dataGridView1.Rows[5].Cells[1].Value = "永久房屋建筑";
                this.dataGridView1.Rows[5].Cells[2].Value = "YJ";
                this.dataGridView1.Rows[6].Cells[0].Value = "3.1.1";
                this.dataGridView1.Rows[6].Cells[1].Value = "生产办公房屋建筑";
                this.dataGridView1.Rows[6].Cells[2].Value = "L";
                this.dataGridView1.Rows[7].Cells[0].Value = "3.1.2";
                this.dataGridView1.Rows[7].Cells[1].Value = "值班宿舍及文化福利房屋建筑";
                this.dataGridView1.Rows[7].Cells[2].Value = "L";
                this.dataGridView1.Rows[8].Cells[0].Value = "3.2";
                this.dataGridView1.Rows[8].Cells[1].Value = "室外工程";
                this.dataGridView1.Rows[8].Cells[2].Value = "SW";
                this.dataGridView1.Rows[9].Cells[0].Value = "4";
                this.dataGridView1.Rows[9].Cells[1].Value = "供电设施工程";
                this.dataGridView1.Rows[9].Cells[2].Value = "G";
                this.dataGridView1.Rows[10].Cells[0].Value = "5";
                this.dataGridView1.Rows[10].Cells[1].Value = "其他建筑工程";
                this.dataGridView1.Rows[10].Cells[2].Value = "Q";
                // Bolds the eleven default rows, indexes 0 to 10. In this branch no blank rows are
                // removed, so the grid keeps all 1000 rows.
                for (int k = 0; k <= 10; k++)
                {
                    this.dataGridView1.Rows[k].DefaultCellStyle.Font = new Font("宋体", 9, System.Drawing.FontStyle.Bold);
                }
            }
            else
            {
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Rows.Add(1000);
                // The stored table is read as the text of a string global parameter.
                GlobalParameter nslgg = doc.GetElement(GlobalParametersManager.FindByName(doc, "建筑")) as GlobalParameter;
                StringParameterValue esv = nslgg.GetValue() as StringParameterValue;
                string dbwz = esv.Value;

                // An empty stored table is discarded, and the handler runs again to build the
                // default layout.
                if (dbwz == "")
                {
                    // The deletion needs an open transaction. Committing it before PerformClick
                    // means the re-entered handler finds no 建筑 parameter and takes the default
                    // branch.
                    Transaction ts = new Transaction(doc, "删除全局参数");
                    ts.Start();
                    doc.Delete(GlobalParametersManager.FindByName(doc, "建筑"));
                    ts.Commit();
                    this.button92.PerformClick();   
                }
                else
                {
                    string path = dbwz;
                    // Entries are separated by ';' and each has the form "row,number,name,code".
                    // For example, "2,1.1,XX水闸工程,D" fills row 2 with 1.1, XX水闸工程 and D. The row
                    // index must parse as an integer below 1000.
                    foreach (string s in path.Split(';'))
                    {
                        string[] info = s.Split(',');
                        int infi = int.Parse(info[0]);
                        this.dataGridView1.Rows[infi].Cells[0].Value = info[1];
                        this.dataGridView1.Rows[infi].Cells[1].Value = info[2];
                        this.dataGridView1.Rows[infi].Cells[2].Value = info[3];
                        this.dataGridView1.Rows[infi].DefaultCellStyle.Font = new Font("宋体", 9, System.Drawing.FontStyle.Bold);
                        // A code containing "L" gives the row a gray background; one containing
                        // "H" gives regular-weight number and name cells on cyan. A code with both
                        // ends up cyan, because that color is applied second.
                        if (info[3].Contains("L"))
                        {
                            this.dataGridView1.Rows[infi].DefaultCellStyle.BackColor = Color.LightGray;
                        }
                        if (info[3].Contains("H"))
                        {
                            this.dataGridView1.Rows[infi].Cells[0].Style.Font = new Font("宋体", 9, System.Drawing.FontStyle.Regular);
                            this.dataGridView1.Rows[infi].Cells[1].Style.Font = new Font("宋体", 9, System.Drawing.FontStyle.Regular);
                            this.dataGridView1.Rows[infi].DefaultCellStyle.BackColor = Color.LightCyan;
                        }
                    }
                    //解析族，校验数据
                    FilteredElementCollector col = new FilteredElementCollector(doc);
                    //找出全部族实例
                    col.OfClass(typeof(FamilyInstance));
                    IList<Element> collection1 = col.ToElements();
                    foreach (Element elem in collection1)
                    {
                        // 有无参数 exchanges data through static members: elemid and csmc must be set
                        // before Execute, and gs is read after it. A gs above 0 is taken to mean
                        // that the element has a 项目划分 parameter.
                        有无参数 cs = new 有无参数();
                        有无参数.elemid = elem.Id.ToString();
                        有无参数.csmc = "项目划分";
                        cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                        int cscs = 有无参数.gs;
                        if (cscs > 0)
                        {
                            Parameter parameter = elem.LookupParameter("项目划分");
                            // The tag format is "division,row,cell0,cell1,…". Only "jz" tags apply
                            // here; for example, "jz,6,3.1.1,生产办公房屋建筑,L" writes those three values
                            // into row 6. Tags of other divisions are ignored.
                            string jhdm = parameter.AsString();
                            if (!string.IsNullOrEmpty(jhdm))
                            {
                                string[] jhdm1 = jhdm.Split(',');
                                switch (jhdm1[0])
                                {
                                    case "jz":
                                        int hhs = int.Parse(jhdm1[1]);
                                        for (int k = 2; k < jhdm1.Length; k++)
                                        {
                                            this.dataGridView1.Rows[hhs].Cells[k - 2].Value = jhdm1[k];
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    for(int a = 0; a < this.dataGridView1.Rows.Count; a++)
                    {
                        string jbxs = System.Convert.ToString(this.dataGridView1.Rows[a].Cells[2].Value);
                        if (jbxs.Contains("H"))
                        {
                            int l = 0;
                            string jhmc = System.Convert.ToString(this.dataGridView1.Rows[a].Cells[0].Value);
                            for (int i = a + 1; i < this.dataGridView1.Rows.Count; i++)
                            {
                                string jhmc1 = System.Convert.ToString(this.dataGridView1.Rows[i].Cells[0].Value);
                                if (jhmc1.Contains(jhmc))
                                {
                                    if (jhmc1.Replace(jhmc+ ".", "").Contains(".") == false)
                                    {
                                    l++;
                                    }
                                }
                               
                            }
                            this.dataGridView1.Rows[a].Cells[2].Value = "H" + l;
                        }
                    }
                    // After the stored table is rebuilt, "1" marks that nothing is pending. The
                    // other switch handlers offer to save only when the file reads "0".
                    System.IO.File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
                    #region 删除
                    // Removes rows whose number cell is empty, walking backwards so that a removal
                    // does not shift rows still to be checked; row 0 and the last row are never
                    // tested.
                    for (int k = this.dataGridView1.Rows.Count - 2; k > 0; k--)
                    {
                        if (System.Convert.ToString(this.dataGridView1.Rows[k].Cells[0].Value) == "")
                        {
                            this.dataGridView1.Rows.RemoveAt(k);
                        }
                    }
                    #endregion
                }
                    
            }
        }
        /// <summary>
        /// Switches the grid to the 機电 division, first offering to save whichever division is
        /// currently highlighted if bcxmhf.txt reads "0".
        /// </summary>
        private void button93_Click(object sender, EventArgs e)
        {
            // Each shown switch handler leaves only its own button red, so at most one of these
            // three blocks normally runs. The flag is reset to "1" whether or not the user chooses
            // to save.
            if (button92.BackColor == Color.Red)
            {
                string tstmp = File.ReadAllText(docpath + "\\bcxmhf.txt");
                if (tstmp == "0")
                {
                    DialogResult result = MessageBox.Show("是否保存“建筑”最后的修改？", "警告", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        // Runs button6's click handler while the grid still holds the division
                        // being left, before its rows are replaced below.
                        button6.PerformClick();
                    }
                }
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }
            if (button94.BackColor == Color.Red)
            {
                string tstmp = File.ReadAllText(docpath + "\\bcxmhf.txt");
                if (tstmp == "0")
                {
                    DialogResult result = MessageBox.Show("是否保存“金结”最后的修改？", "警告", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        button6.PerformClick();
                    }
                }
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }
            if (button95.BackColor == Color.Red)
            {
                string tstmp = File.ReadAllText(docpath + "\\bcxmhf.txt");
                if (tstmp == "0")
                {
                    DialogResult result = MessageBox.Show("是否保存“临时”最后的修改？", "警告", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        button6.PerformClick();
                    }
                }
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }
            button92.BackColor = Color.Transparent;
            button92.ForeColor = Color.Black;
            button93.BackColor = Color.Red;
            button93.ForeColor = Color.White;
            button94.BackColor = Color.Transparent;
            button94.ForeColor = Color.Black;
            button95.BackColor = Color.Transparent;
            button95.ForeColor = Color.Black;
            //引入辅助工程按钮
            this.button5.Visible = false;
            this.button7.Visible = false;
            this.dataGridView1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // With no 机电 global parameter, the project-type text from comboBox38 and the grid are
            // handed to jd.
            if (GlobalParametersManager.FindByName(doc, "机电").ToString() == "-1")
            {
                jd(comboBox38.Text, this.dataGridView1);
            }
            else
            {
                //清空
                this.dataGridView1.Rows.Clear();
                // This stored branch does not test for an empty value, applies no L or H styling,
                // counts no child rows and leaves bcxmhf.txt unchanged.
                this.dataGridView1.Rows.Add(1000);
                GlobalParameter nslgg = doc.GetElement(GlobalParametersManager.FindByName(doc, "机电")) as GlobalParameter;
                StringParameterValue esv = nslgg.GetValue() as StringParameterValue;
                string dbwz = esv.Value;
                string path = dbwz;
                // Same "row,number,name,code" entry format as the 建筑 table, separated by ';'.
                foreach (string s in path.Split(';'))
                {
                    string[] info = s.Split(',');
                    int infi = int.Parse(info[0]);
                    this.dataGridView1.Rows[infi].Cells[0].Value = info[1];
                    this.dataGridView1.Rows[infi].Cells[1].Value = info[2];
                    this.dataGridView1.Rows[infi].Cells[2].Value = info[3];
                    this.dataGridView1.Rows[infi].DefaultCellStyle.Font = new Font("宋体", 9, System.Drawing.FontStyle.Bold);
                }
                //解析族，校验数据
                FilteredElementCollector col = new FilteredElementCollector(doc);
                //找出全部族实例
                col.OfClass(typeof(FamilyInstance));
                IList<Element> collection1 = col.ToElements();
                foreach (Element elem in collection1)
                {
                    // Same static protocol: set elemid and csmc, call Execute, then read gs.
                    有无参数 cs = new 有无参数();
                    有无参数.elemid = elem.Id.ToString();
                    有无参数.csmc = "项目划分";
                    cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int cscs = 有无参数.gs;
                    if (cscs > 0)
                    {
                        Parameter parameter = elem.LookupParameter("项目划分");
                        string jhdm = parameter.AsString();
                        if (!string.IsNullOrEmpty(jhdm))
                        {
                            string[] jhdm1 = jhdm.Split(',');
                            switch (jhdm1[0])
                            {
                                // Only tags starting with "jd" are applied; the row index comes
                                // from the second field, and the remaining fields fill cells from
                                // column 0 onward.
                                case "jd":
                                    int hhs = int.Parse(jhdm1[1]);
                                    for (int k = 2; k < jhdm1.Length; k++)
                                    {
                                        this.dataGridView1.Rows[hhs].Cells[k - 2].Value = jhdm1[k];
                                    }
                                    break;
                            }
                        }
                    }
                }
            } 
            #region 删除
            // Here the blank-row removal runs for both branches, so rows that jd leaves with an
            // empty number cell are removed as well.
            for (int k = this.dataGridView1.Rows.Count - 2; k > 0; k--)
            {
                if (System.Convert.ToString(this.dataGridView1.Rows[k].Cells[0].Value) == "")
                {
                    this.dataGridView1.Rows.RemoveAt(k);
                }
            }
            #endregion
        }
        /// <summary>
        /// Switches the grid to the 金结 division, with the same save prompt for the division being
        /// left as the 机电 handler.
        /// </summary>
        private void button94_Click(object sender, EventArgs e)
        {
            // At most one of these blocks normally runs, since only the active division's button
            // is red; the flag becomes "1" whatever the user answers.
            if (button92.BackColor == Color.Red)
            {
                string tstmp = File.ReadAllText(docpath + "\\bcxmhf.txt");
                if (tstmp == "0")
                {
                    DialogResult result = MessageBox.Show("是否保存“建筑”最后的修改？", "警告", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        // Saving goes through button6's click handler while the grid still shows
                        // the old division's rows.
                        button6.PerformClick();
                    }
                }
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }
            if (button93.BackColor == Color.Red)
            {
                string tstmp = File.ReadAllText(docpath + "\\bcxmhf.txt");
                if (tstmp == "0")
                {
                    DialogResult result = MessageBox.Show("是否保存“机电”最后的修改？", "警告", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        button6.PerformClick();
                    }
                }
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }
            if (button95.BackColor == Color.Red)
            {
                string tstmp = File.ReadAllText(docpath + "\\bcxmhf.txt");
                if (tstmp == "0")
                {
                    DialogResult result = MessageBox.Show("是否保存“临时”最后的修改？", "警告", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        button6.PerformClick();
                    }
                }
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }
            button92.BackColor = Color.Transparent;
            button92.ForeColor = Color.Black;
            button93.BackColor = Color.Transparent;
            button93.ForeColor = Color.Black;
            button94.BackColor = Color.Red;
            button94.ForeColor = Color.White;
            button95.BackColor = Color.Transparent;
            button95.ForeColor = Color.Black;
            //引入辅助工程按钮
            this.button5.Visible = false;
            this.button7.Visible = false;
            this.dataGridView1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // With no 金结 global parameter, the project-type text and the grid are handed to jj.
            if (GlobalParametersManager.FindByName(doc, "金结").ToString() == "-1")
            {
                jj(comboBox38.Text, this.dataGridView1);
            }
            else
            {
                //清空
                this.dataGridView1.Rows.Clear();
                // As for 机电, the stored rows are loaded with bold text only, without L or H
                // styling or child counting.
                this.dataGridView1.Rows.Add(1000);
                GlobalParameter jjgg = doc.GetElement(GlobalParametersManager.FindByName(doc, "金结")) as GlobalParameter;
                StringParameterValue esv = jjgg.GetValue() as StringParameterValue;
                string dbwz = esv.Value;
                string path = dbwz;
                // Entries are separated by ';' and have the form "row,number,name,code", with a
                // row index below 1000.
                foreach (string s in path.Split(';'))
                {
                    string[] info = s.Split(',');
                    int infi = int.Parse(info[0]);
                    this.dataGridView1.Rows[infi].Cells[0].Value = info[1];
                    this.dataGridView1.Rows[infi].Cells[1].Value = info[2];
                    this.dataGridView1.Rows[infi].Cells[2].Value = info[3];
                    this.dataGridView1.Rows[infi].DefaultCellStyle.Font = new Font("宋体", 9, System.Drawing.FontStyle.Bold);
                }
                //解析族，校验数据
                FilteredElementCollector col = new FilteredElementCollector(doc);
                //找出全部族实例
                col.OfClass(typeof(FamilyInstance));
                IList<Element> collection1 = col.ToElements();
                foreach (Element elem in collection1)
                {
                    // 有无参数 is driven through its static members: elemid and csmc are set before
                    // Execute, and gs is read afterwards.
                    有无参数 cs = new 有无参数();
                    有无参数.elemid = elem.Id.ToString();
                    有无参数.csmc = "项目划分";
                    cs.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int cscs = 有无参数.gs;
                    if (cscs > 0)
                    {
                        Parameter parameter = elem.LookupParameter("项目划分");
                        string jhdm = parameter.AsString();
                        if (!string.IsNullOrEmpty(jhdm))
                        {
                            string[] jhdm1 = jhdm.Split(',');
                            switch (jhdm1[0])
                            {
                                // Only "jj" tags are applied, writing their values into the tagged
                                // row starting at column 0.
                                case "jj":
                                    int hhs = int.Parse(jhdm1[1]);
                                    for (int k = 2; k < jhdm1.Length; k++)
                                    {
                                        this.dataGridView1.Rows[hhs].Cells[k - 2].Value = jhdm1[k];
                                    }
                                    break;
                            }
                        }
                    }
                }
            } 
            #region 删除
            // Removes rows with an empty number cell from the bottom up; row 0 and the last row
            // stay.
            for (int k = this.dataGridView1.Rows.Count - 2; k > 0; k--)
            {
                if (System.Convert.ToString(this.dataGridView1.Rows[k].Cells[0].Value) == "")
                {
                    this.dataGridView1.Rows.RemoveAt(k);
                }
            }
            #endregion
        }
        #endregion
    }
}
