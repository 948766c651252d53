/*
 * Places a "no design" placeholder family instance in the Revit document when the form is clicked
 * with one of two radio buttons chosen, then asks for a name and unit and writes them into the
 * instance's parameters. Parameter work is done by helper command classes that are set up through
 * static fields before each Execute call, so the order of assignments matters. Each placed
 * instance is appended as "name,id" to a text file and to two combo boxes kept index-aligned: item
 * i of comboBox33 names the element whose id is item i of comboBox34. Choosing a name then selects
 * that element in Revit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Collections;
using System.IO;
namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        private void 水利工程概算_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicks are ignored unless one of the two "no design" kinds is chosen.
            if (radioButton4.Checked == false && radioButton5.Checked == false)
            {
                return;
            }
            Transaction ts = new Transaction(doc);
            ts.Start("载入族");
            Family fa = null;
            // Both families are loaded in one transaction on every click, whichever kind is
            // chosen; the family used is found afterwards by the collector, not through fa.
            bool FamilyIs = doc.LoadFamily(famlypath + "建筑无设计.rfa", out fa);
            bool FamilyIs1 = doc.LoadFamily(famlypath + "设备无设计.rfa", out fa);
            ts.Commit();
            d dx = new d();
            dx.zname1 = "";
            if (radioButton4.Checked == true)
            {
                dx.zname1 = "建筑无设计";
            }
            else if (radioButton5.Checked == true)
            {
                dx.zname1 = "设备无设计";
            }
            Family oFamily = new FilteredElementCollector(doc).OfClass(typeof(Family)).Select(p => p as Family).FirstOrDefault(dx.av);
            FamilySymbol FaSymbol = doc.GetElement(oFamily.GetFamilySymbolIds().First()) as FamilySymbol;
            // Revit requires an inactive symbol to be activated before an instance of it can be
            // created.
            if (FaSymbol.IsActive == false)
            {
                ts.Start("激活族类型");
                FaSymbol.Activate();
                ts.Commit();
            }
            // The click point is offset and its Y negated; for example, poin (250, 80) gives (150,
            // 120, 0).
            XYZ xyz = new XYZ(poin.X - 100, -poin.Y + 200, 0);
            FilteredElementCollector fe1 = new FilteredElementCollector(doc);
            fe1.OfClass(typeof(FamilyInstance));
            IList<Element> List = fe1.ToElements();
            // If any instance with a point location already sits at exactly these X and Y values,
            // the click is dropped so that a second instance is not stacked there; the comparison
            // is exact, so a nearby point does not count as a match.
            foreach (Element el3 in List)
            {
                LocationPoint lp3 = el3.Location as LocationPoint;
                if (lp3 == null)
                {
                    continue;
                }
                XYZ p3 = lp3.Point;
                if (p3.X == xyz.X && p3.Y == xyz.Y)
                {
                    return;
                }
            }
            ts.Start("创建实例");
            FamilyInstance fiNew = doc.Create.NewFamilyInstance(xyz, FaSymbol, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);
            ts.Commit();
            string composName = InputBox("无设计模型的名称", "请输入无设计模型的名称：", "");
            string composUnit = InputBox("计量单位", "请输入“" + composName + "”的计量单位：", "m3、m2、m、km、项、t、kg、台…等");

            // An empty name removes the instance just created, so cancelling leaves no unnamed
            // element; the unit prompt has already been shown by then.
            if (composName == "")
            {
                ts.Start("删除");
                doc.Delete(fiNew.Id);
                ts.Commit();
                return;
            }
            Element elemq = doc.GetElement(fiNew.Id);
            造价.有无参数 m1 = new 有无参数();
            造价.添加参数 m2 = new 添加参数();
            造价.修改参数 m3 = new 修改参数();
            // The check is set up through static fields and its result is read back from the
            // static gs; a value above zero means "数量" already exists, so only values are written.
            有无参数.elemid = fiNew.Id.ToString();
            有无参数.csmc = "数量";
            m1.Execute(cmdDataForm, ref msgForm, elementsForm);
            int cs = 有无参数.gs;
            if (cs > 0)
            {
                修改参数.elemid = fiNew.Id.ToString();
                修改参数.csmc = "名称";
                修改参数.csz = composName;
                m3.Execute(cmdDataForm, ref msgForm, elementsForm);

                修改参数.csmc = "数量";
                修改参数.csz = "1";
                m3.Execute(cmdDataForm, ref msgForm, elementsForm);

                修改参数.csmc = "单位";
                修改参数.csz = composUnit;
                m3.Execute(cmdDataForm, ref msgForm, elementsForm);
            }
            else
            {
                添加参数.elemid = fiNew.Id.ToString();
                // Parameter names fill indexes 1 to 3, and csgs gives the count.
                添加参数.csmc[1] = "名称";
                添加参数.csmc[2] = "数量";
                添加参数.csmc[3] = "单位";
                添加参数.csgs = 3;

                m2.Execute(cmdDataForm, ref msgForm, elementsForm);
                修改参数.elemid = fiNew.Id.ToString();
                修改参数.csmc = "名称";
                修改参数.csz = composName;
                m3.Execute(cmdDataForm, ref msgForm, elementsForm);
                修改参数.csmc = "数量";
                修改参数.csz = "1";
                m3.Execute(cmdDataForm, ref msgForm, elementsForm);
                修改参数.csmc = "单位";
                修改参数.csz = composUnit;
                m3.Execute(cmdDataForm, ref msgForm, elementsForm);

            }
            // This call runs with whatever csmc and csz the previous call left, which is the unit
            // here.
            修改参数.elemid = fiNew.Id.ToString();
            m3.Execute(cmdDataForm, ref msgForm, elementsForm);
            修改参数.csmc = "注释";
            if (radioButton4.Checked == true)
            {
                修改参数.csz = "建筑无设计";
            }
            else if (radioButton5.Checked == true)
            {
                修改参数.csz = "设备无设计";
            }
            m3.Execute(cmdDataForm, ref msgForm, elementsForm);

            // The file is opened in append mode, so every placement adds one UTF-8 line to
            // wsjmc.txt in docpath.
            StreamWriter sw = new StreamWriter(docpath + "\\wsjmc.txt", true, Encoding.UTF8);
            sw.WriteLine(composName + "," + fiNew.Id.ToString());
            sw.Close();
            comboBox33.Items.Add(composName);
            comboBox34.Items.Add(fiNew.Id.ToString());

            int s3;
            // When names repeat, the last match wins. Setting SelectedIndex raises
            // comboBox33_SelectedIndexChanged, which selects the new element in Revit.
            for (s3 = 0; s3 < comboBox33.Items.Count; s3++)
            {
                if (comboBox33.Items[s3].ToString() == composName)
                {
                    comboBox33.SelectedIndex = s3;
                }
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void button96_Click(object sender, EventArgs e)
        {
            tabControl1.Left = 3;
            label1.Visible = false;
            button12.Enabled = false;
        }

        private void pictureBox1_MouseMove_1(object sender, MouseEventArgs e)
        {

        }

        private void pictureBox1_MouseDown_1(object sender, MouseEventArgs e)
        {

        }

        private void comboBox33_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This relies on the two lists staying aligned; int.Parse throws if the mirrored text
            // is not a whole number.
            comboBox34.SelectedIndex = comboBox33.SelectedIndex;
            int a1 = int.Parse(comboBox34.Text);
            Autodesk.Revit.DB.ElementId aid1 = new Autodesk.Revit.DB.ElementId(a1);
            IList<Autodesk.Revit.DB.ElementId> elementId = new List<Autodesk.Revit.DB.ElementId>();
            elementId.Add(aid1);
            Autodesk.Revit.DB.Transaction trans1 = new Autodesk.Revit.DB.Transaction(doc, "选择模型");
            Autodesk.Revit.UI.Selection.Selection sel1 = uidoc.Selection;
            // The selection change is made inside a committed transaction named "选择模型".
            trans1.Start();
            sel1.SetElementIds(elementId);
            trans1.Commit();
        }
    }
}
