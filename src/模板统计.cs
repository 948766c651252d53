/*
 * Lets the user measure formwork area per concrete component in Revit: choosing a component in the
 * combo box hides every other element, lists the component's faces in the tree, and checking faces
 * sums their areas in square metres. The confirm button saves the checked face indices and the
 * total into the component's "模板面积" parameter. The "有相同" and "复制" buttons copy a saved value to
 * other components that have none. The exit button sums all saved totals into the "数量" parameter
 * of the element whose id is in mbgcid, then closes the form and saves the document. The static
 * lists below must be filled by the caller before the form loads, and the handlers share the
 * selected component, face list and model-line list through fields.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI.Selection;
using System.Drawing;


namespace 造价
{
    public partial class 模板统计 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Display names of the selectable components, index-aligned with eleids: combo item i
        /// always stands for eleids[i].
        /// </summary>
        public static List<string> hntgjmcs = new List<string>();
        public static IList<ElementId> eleids = new List<ElementId>();
        /// <summary>
        /// Every element that is hidden while one component is examined and shown again afterwards.
        /// </summary>
        public static IList<ElementId> alleleids = new List<ElementId>();
        /// <summary>
        /// Id of the element whose "数量" parameter receives the grand total when the form exits.
        /// </summary>
        public static string mbgcid = "";
        /// <summary>
        /// Faces of the current component, filled by 创建面的模型线; tree child i and listFace[i] refer to
        /// the same face.
        /// </summary>
        public static List<Face> listFace = new List<Face>();

        UIDocument uidoc = null;
        Document doc = null;

        /* 选择构件计算统计 */
        ElementSet elementsForm = new ElementSet();
        /// <summary>
        /// Elements hidden by the last combo selection, kept so they can be unhidden on the next
        /// selection or on exit.
        /// </summary>
        IList<ElementId> hideleids = new List<ElementId>();
        /// <summary>
        /// Id of the component currently chosen in the combo box; the confirm and copy handlers
        /// read and write its parameter.
        /// </summary>
        ElementId mxid2 = null;

        /// <summary>
        /// Model lines drawn on the selected face; each handler deletes them before drawing new
        /// ones or leaving.
        /// </summary>
        List<ModelCurve> listMline = 创建面的模型线.listMline;

        /// <summary>
        /// node1 is the tree node just selected and node2 the one selected before it, so its
        /// highlight can be cleared.
        /// </summary>
        TreeNode node2 = null;
        TreeNode node1 = null;

        /// <summary>
        /// Component ids listed in copy mode, index-aligned with the tree's child nodes built by
        /// button3_Click.
        /// </summary>
        IList<ElementId> eleids1 = new List<ElementId>();

        public 模板统计(ExternalCommandData cmdData, string msg, ElementSet elements)
        {
            InitializeComponent();

            UIApplication uiapp = cmdData.Application;
            uidoc = uiapp.ActiveUIDocument;
            doc = uidoc.Document;

            cmdDataForm = cmdData;
            msgForm = msg;
            elementsForm = elements;

            // Hosts a Revit preview of the document's active view inside the WinForms ElementHost.
            PreviewHost.Child = new PreviewControl(doc, doc.ActiveView.Id);
        }

        public System.Windows.Forms.Integration.ElementHost PreviewHost
        {
            get { return elementHost1; }
        }

        /// <summary>
        /// Fills the combo box, prefixing "✔" to components whose "模板面积" parameter exists and is
        /// non-empty, so already measured components stand out.
        /// </summary>
        private void 模板统计_Load(object sender, EventArgs e)
        {
            ControlBox = false;

            comboBox1.Items.Clear();

            // Indexes eleids by the position in hntgjmcs, so eleids must hold at least as many ids
            // as there are names.
            for (int i = 0; i < hntgjmcs.Count; i++)
            {
                string eleid = eleids[i].ToString();

                有无参数 有无参数 = new 有无参数();
                有无参数.elemid = eleid;
                有无参数.csmc = "模板面积";
                有无参数.Execute(cmdDataForm, ref msgForm, elementsForm);
                int gs = 有无参数.gs;

                if (gs != 0)
                {
                    // 读取参数 takes its inputs through static fields set before Execute and returns
                    // the value in the static field 读取参数.csz.
                    读取参数.elemid = eleid;
                    读取参数.csmc = "模板面积";
                    读取参数 读取参数1 = new 读取参数();
                    读取参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
                    string csz = 读取参数.csz;
                    if (csz != "")
                    {
                        comboBox1.Items.Add("✔" + hntgjmcs[i]);
                    }
                    else
                    {
                        comboBox1.Items.Add(hntgjmcs[i]);
                    }
                }
                else
                {
                    comboBox1.Items.Add(hntgjmcs[i]);
                }
            }

            comboBox1.Text = "请选择混凝土构件！";
        }

        /// <summary>
        /// In face mode (button1 enabled), highlights the chosen node, deletes old model lines,
        /// shows the face's area and draws and selects model lines around it.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (button1.Enabled)
            {
                node1 = treeView1.SelectedNode;
                node1.BackColor = System.Drawing.Color.Blue;
                node1.ForeColor = System.Drawing.Color.White;

                if (node2 != null)
                {
                    node2.BackColor = System.Drawing.Color.White;
                    node2.ForeColor = System.Drawing.Color.Black;
                }

                //删除之前生成的模型线
                Transaction tranS = new Transaction(doc);
                // Each deletion runs in its own transaction; if a delete throws, the catch commits
                // the open transaction.
                try
                {
                    if (listMline.Count != 0)
                    {
                        for (int i = 0; i < listMline.Count; i++)
                        {
                            tranS.Start("删除模型线");
                            doc.Delete(listMline[i].Id);
                            tranS.Commit();
                        }
                    }
                }
                catch
                {
                    tranS.Commit();
                }


                //创建面的模型线
                string name = treeView1.SelectedNode.Text;
                // The root node stands for the whole component and has no face, so it is only
                // remembered for un-highlighting.
                if (treeView1.SelectedNode.Parent == null)
                {
                    node2 = node1;
                    return;
                }
                //获取树形图的选中
                int index = treeView1.SelectedNode.Index;

                // Revit returns areas in square feet; multiplying by 0.3048 twice gives square
                // metres, e.g. 10 ft² becomes 0.93 m².
                double area = listFace[index].Area * 0.3048 * 0.3048;
                textBox1.Text = Math.Round(area, 2).ToString();
                string na2 = name.Replace("面", "").Trim();
                // Child nodes are named "面" plus a 1-based number, so "面3" gives index 2, the same
                // face as the node index.
                int num = int.Parse(na2) - 1;
                创建面的模型线.FaceNewModelLine(doc, listFace[num].Reference);

                // FaceNewModelLine refreshes the static list, so the field is reread to delete
                // these lines later.
                listMline = 创建面的模型线.listMline;

                IList<ElementId> mids = new List<ElementId>();
                mids.Clear();
                for (int i = 0; i < listMline.Count; i++)
                {
                    mids.Add(listMline[i].Id);
                }

                // Selects the new model lines and zooms to them so the chosen face is visible in
                // the view.
                Transaction tran = new Transaction(doc, "选择模型线");
                Selection selection = uidoc.Selection;
                tran.Start();
                selection.SetElementIds(mids);
                tran.Commit();
                uidoc.ShowElements(mids);

                node2 = node1;
            }
        }

        /// <summary>
        /// Recomputes the total of all checked faces after each click, rounding each face to two
        /// decimals before adding.
        /// </summary>
        private void treeView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (button1.Enabled)
            {
                double zarea = 0;

                textBox2.Text = "";
                for (int i = 0; i < treeView1.Nodes[0].Nodes.Count; i++)
                {
                    if (treeView1.Nodes[0].Nodes[i].Checked == true)
                    {
                        double area = listFace[i].Area * 0.3048 * 0.3048;
                        zarea = zarea + Math.Round(area, 2);
                    }
                }
                textBox2.Text = zarea.ToString();
            }
        }

        /// <summary>
        /// Saves the checked faces to the current component as "i,j,...,total" in "模板面积", adding
        /// the parameter when it is absent.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // An empty total means no face has been checked since the component was chosen, so
            // nothing is written.
            if (textBox2.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("请先给需要立模的面打勾！");
            }
            else
            {
                //删除之前生成的模型线
                Transaction tranS = new Transaction(doc);
                try
                {
                    if (listMline.Count != 0)
                    {
                        for (int i = 0; i < listMline.Count; i++)
                        {
                            tranS.Start("删除模型线");
                            doc.Delete(listMline[i].Id);
                            tranS.Commit();
                        }
                    }
                }
                catch
                {
                    tranS.Commit();
                }

                //将面积写到构件上
                有无参数 有无参数 = new 有无参数();
                有无参数.elemid = mxid2.ToString();
                有无参数.csmc = "模板面积";
                有无参数.Execute(cmdDataForm, ref msgForm, elementsForm);
                int gs = 有无参数.gs;

                if (gs == 0)
                {
                    添加参数 添加参数 = new 添加参数();
                    添加参数.elemid = mxid2.ToString();
                    添加参数.csmc[1] = "模板面积";
                    添加参数.csgs = 1;
                    添加参数.Execute(cmdDataForm, ref msgForm, elementsForm);
                }

                // Collects checked child indices, e.g. faces 1 and 3 checked gives ",0,2", trimmed
                // to "0,2" below.
                string data = "";
                for (int i = 0; i < treeView1.Nodes[0].Nodes.Count; i++)
                {
                    if (treeView1.Nodes[0].Nodes[i].Checked == true)
                    {
                        data = data + "," + i.ToString();
                    }
                }
                data = data == "" ? data : data.Substring(1);

                double mj = double.Parse(textBox2.Text);

                // A name with "×" carries a multiplier after the last "×"; for "柱×4" the user is
                // asked whether to multiply the total by 4.
                if (comboBox1.Text.Contains("×"))
                {
                    int xabiao = comboBox1.Text.LastIndexOf("×");

                    string fms = comboBox1.Text.Substring(xabiao + 1);
                    int bs = 0;
                    // When nothing follows the last "×", bs stays 0.
                    if (fms != "")
                    {
                        bs = int.Parse(fms);
                    }
                    int dr = (int)System.Windows.Forms.MessageBox.Show("模板面积是否需要×" + bs + "？", "询问", System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (dr == (int)DialogResult.Yes)
                    {
                        mj = mj * bs;
                        textBox2.Text = mj.ToString();
                    }
                }

                // Appends the total as the last item, e.g. "0,2" and 12.5 give "0,2,12.5"; with no
                // face checked only the total is stored.
                data = (data == "" ? "" : data + ",") + mj.ToString();

                修改参数 修改参数 = new 修改参数();
                修改参数.elemid = mxid2.ToString();
                修改参数.csmc = "模板面积";
                修改参数.csz = data;
                修改参数.Execute(cmdDataForm, ref msgForm, elementsForm);

                System.Windows.Forms.MessageBox.Show("已把合计的面积保存到" + comboBox1.Text + "模型！");

                //刷新复选框的参数
                comboBox1.Items.Clear();
                // Rebuilds the combo list so the "✔" prefixes reflect the newly saved value.
                for (int i = 0; i < hntgjmcs.Count; i++)
                {
                    string eleid = eleids[i].ToString();

                    有无参数 有无参数1 = new 有无参数();
                    有无参数.elemid = eleid;
                    有无参数.csmc = "模板面积";
                    有无参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int gs1 = 有无参数.gs;
                    if (gs1 != 0)
                    {
                        读取参数.elemid = eleid;
                        读取参数.csmc = "模板面积";
                        读取参数 读取参数1 = new 读取参数();
                        读取参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
                        string csz = 读取参数.csz;
                        if (csz != "")
                        {
                            comboBox1.Items.Add("✔" + hntgjmcs[i]);
                        }
                        else
                        {
                            comboBox1.Items.Add(hntgjmcs[i]);
                        }
                    }
                    else
                    {
                        comboBox1.Items.Add(hntgjmcs[i]);
                    }
                }

                // The copy workflow becomes available only after a value has been saved for the
                // current component.
                button3.Enabled = true;
                System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
                toolTip1.SetToolTip(button3, "是否有与" + comboBox1.Text + "相同的构件?");
            }
        }

        /// <summary>
        /// Switches to a new component: clears totals, deletes model lines, restores hidden
        /// elements, hides all others, rebuilds the face tree and restores saved checks.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            button3.Enabled = false;
            button4.Enabled = false;

            //删除之前生成的模型线
            Transaction tranS = new Transaction(doc);
            try
            {
                if (listMline.Count != 0)
                {
                    for (int i = 0; i < listMline.Count; i++)
                    {
                        tranS.Start("删除模型线");
                        doc.Delete(listMline[i].Id);
                        tranS.Commit();
                    }
                }
            }
            catch
            {
                tranS.Commit();
            }

            //在选择前为复选框可用
            button1.Enabled = true;
            button3.Enabled = false;
            button4.Enabled = false;
            //清空参数
            textBox1.Text = "";
            textBox2.Text = "";

            //复原之前隐藏的图元
            Transaction tran3 = new Transaction(doc, "重现模型");
            if (hideleids.Count > 0)
            {
                tran3.Start();
                doc.ActiveView.UnhideElements(hideleids);
                tran3.Commit();
            }

            // Relies on combo item order matching eleids, as built in the Load and refresh loops.
            mxid2 = eleids[comboBox1.SelectedIndex];
            Element ele = doc.GetElement(mxid2);

            //隐藏其他模型
            hideleids.Clear();
            // Hides every element in alleleids except the chosen one, so only its faces are
            // visible in the view.
            for (int i = 0; i < alleleids.Count; i++)
            {
                if (alleleids[i] != mxid2)
                {
                    hideleids.Add(alleleids[i]);
                }
            }
            Transaction tran2 = new Transaction(doc, "隐藏模型");
            tran2.Start();
            doc.ActiveView.HideElements(hideleids);
            tran2.Commit();

            Autodesk.Revit.DB.FamilyInstance mindFsc = doc.GetElement(mxid2) as Autodesk.Revit.DB.FamilyInstance;
            uidoc.ShowElements(eleids);

            //创建模型线
            创建面的模型线.ele = ele;

            // 创建面的模型线 reads the element from its static ele field and publishes the faces in its
            // static listFace.
            创建面的模型线 创建面的模型线1 = new 创建面的模型线();
            创建面的模型线1.Execute(cmdDataForm, ref msgForm, elementsForm);
            listFace = 创建面的模型线.listFace;

            //显示在树状图中
            treeView1.Nodes.Clear();
            treeView1.Nodes.Add(comboBox1.Text + "的所有面");
            for (int i = 0; i < listFace.Count; i++)
            {
                treeView1.Nodes[0].Nodes.Add("面" + (i + 1));
            }
            treeView1.Nodes[0].ExpandAll();
            treeView1.CheckBoxes = true;

            //读参数(为空则说明是第一次；不为空则读出构件已经保存的数据)
            有无参数 有无参数 = new 有无参数();
            有无参数.elemid = mxid2.ToString();
            有无参数.csmc = "模板面积";
            有无参数.Execute(cmdDataForm, ref msgForm, elementsForm);
            int gs = 有无参数.gs;
            // A missing or empty parameter means the component was never measured; otherwise the
            // checks and total are restored.
            if (gs != 0)
            {
                读取参数.elemid = mxid2.ToString();
                读取参数.csmc = "模板面积";
                读取参数 读取参数1 = new 读取参数();
                读取参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
                string csz = 读取参数.csz;
                if (csz != "")
                {
                    string[] strs = csz.Split(',');
                    // Every item except the last is a face index; the last item is the saved
                    // total, shown in textBox2.
                    for (int i = 0; i < strs.Length - 1; i++)
                    {
                        int value1 = int.Parse(strs[i]);
                        treeView1.Nodes[0].Nodes[value1].Checked = true;
                    }

                    textBox2.Text = strs.Last();
                }
            }
        }

        /// <summary>
        /// Deletes model lines, adds up every component's saved total, writes it to mbgcid's "数量"
        /// parameter, unhides elements, then closes and saves.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            //删除之前生成的模型线
            Transaction tranS = new Transaction(doc);
            try
            {
                if (listMline.Count != 0)
                {
                    for (int i = 0; i < listMline.Count; i++)
                    {
                        tranS.Start("删除模型线");
                        doc.Delete(listMline[i].Id);
                        tranS.Commit();
                    }
                }
            }
            catch
            {
                tranS.Commit();
            }

            //复原之前隐藏的图元
            Transaction tran3 = new Transaction(doc, "重现模型");

            // Each component's total is the last comma-separated item of its "模板面积" value;
            // components without one add nothing.
            double allArea = 0;
            for (int i = 0; i < comboBox1.Items.Count; i++)
            {
                string eleid = eleids[i].ToString();
                有无参数 有无参数 = new 有无参数();
                有无参数.elemid = eleid;
                有无参数.csmc = "模板面积";
                有无参数.Execute(cmdDataForm, ref msgForm, elementsForm);
                int gs = 有无参数.gs;//获取参数数量，便于判断是否有面积参数

                if (gs != 0)
                {
                    读取参数.elemid = eleid;
                    读取参数.csmc = "模板面积";
                    读取参数 读取参数1 = new 读取参数();
                    读取参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
                    string csz = 读取参数.csz;
                    if (csz != "")
                    {
                        string[] strs = csz.Split(',');
                        string value = strs.Last();
                        if (value != "")
                        {
                            allArea = allArea + double.Parse(value);
                        }
                    }
                }
            }

            //将总的面积写到图元上
            修改参数 修改参数1 = new 修改参数();
            // 修改参数 also takes its inputs through static fields before Execute.
            修改参数.elemid = mbgcid;
            修改参数.csmc = "数量";
            修改参数.csz = allArea.ToString();
            修改参数1.Execute(cmdDataForm, ref msgForm, elementsForm);

            // Hidden elements are shown again before saving so the saved view keeps all components
            // visible.
            if (hideleids.Count != 0)
            {
                tran3.Start();
                doc.ActiveView.UnhideElements(hideleids);
                tran3.Commit();
            }

            // The document is saved after the form is closed, once the model lines are deleted
            // and the hidden elements are shown again.
            Close();
            doc.Save();
        }

        /// <summary>
        /// Enters copy mode: button1 is disabled so the tree handlers stop treating nodes as faces,
        /// and the tree lists unmeasured components.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            button1.Enabled = false;
            eleids1.Clear();

            treeView1.Nodes.Clear();
            treeView1.Nodes.Add("与" + comboBox1.Text + "模板相同的有：");
            for (int i = 0; i < comboBox1.Items.Count; i++)
            {
                // Only components without the "✔" prefix, i.e. without a saved value, are offered
                // as copy targets.
                if (comboBox1.Items[i].ToString().Substring(0, 1) != "✔")
                {
                    treeView1.Nodes[0].Nodes.Add(comboBox1.Items[i].ToString());
                    eleids1.Add(eleids[i]);
                }
            }
            treeView1.CheckBoxes = true;
            button4.Enabled = true;

        }

        private void button4_Click(object sender, EventArgs e)
        {
            //取出需要复制的值
            读取参数.elemid = mxid2.ToString();
            // The source value is the current component's full "模板面积" string, face indices and
            // total included.
            读取参数.csmc = "模板面积";
            读取参数 读取参数1 = new 读取参数();
            读取参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
            string csz = 读取参数.csz;

            for (int i = 0; i < treeView1.Nodes[0].Nodes.Count; i++)
            {
                if (treeView1.Nodes[0].Nodes[i].Checked == true)
                {
                    var jkm = treeView1.Nodes[0].Nodes[i].Text;
                    // eleids1 was filled in the same order as the tree children, so child i maps
                    // to eleids1[i].
                    var eleid = eleids1[i].ToString();

                    有无参数 有无参数 = new 有无参数();
                    有无参数.elemid = eleid;
                    有无参数.csmc = "模板面积";
                    有无参数.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int gs = 有无参数.gs;
                    // Creates the parameter on the target first when it is absent, so the
                    // following write has a parameter to set.
                    if (gs == 0)
                    {
                        添加参数 添加参数 = new 添加参数();
                        添加参数.elemid = eleid;
                        添加参数.csmc[1] = "模板面积";
                        添加参数.csgs = 1;
                        添加参数.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }

                    修改参数 修改参数 = new 修改参数();
                    修改参数.elemid = eleid;
                    修改参数.csmc = "模板面积";
                    修改参数.csz = csz;
                    修改参数.Execute(cmdDataForm, ref msgForm, elementsForm);

                    // Substring(1) drops the first character of the combo text, which is the "✔"
                    // prefix once the source has a saved value.
                    System.Windows.Forms.MessageBox.Show("已把" + comboBox1.Text.Substring(1) + "的模板面积复制到" + jkm + "！");
                }
            }

            //刷新复选框的参数
            comboBox1.Items.Clear();
            // Refreshes the combo list so copied components now show the "✔" prefix.
            for (int i = 0; i < hntgjmcs.Count; i++)
            {
                string eleid = eleids[i].ToString();
                有无参数 有无参数1 = new 有无参数();
                有无参数.elemid = eleid;
                有无参数.csmc = "模板面积";
                有无参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
                int gs1 = 有无参数.gs;
                if (gs1 != 0)
                {
                    读取参数.elemid = eleid;
                    读取参数.csmc = "模板面积";
                    读取参数1.Execute(cmdDataForm, ref msgForm, elementsForm);
                    string csz1 = 读取参数.csz;
                    if (csz1 != "")
                    {
                        comboBox1.Items.Add("✔" + hntgjmcs[i]);
                    }
                    else
                    {
                        comboBox1.Items.Add(hntgjmcs[i]);
                    }
                }
                else
                {
                    comboBox1.Items.Add(hntgjmcs[i]);
                }
            }
        }
    }
}
