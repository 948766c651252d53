/*
 * Handles two actions on the hydraulic estimate form: refreshing a price summary, and exporting
 * every selected estimate table. The refresh reads the material price file in the document folder
 * and writes the wind, water and electricity prices into textBox79. The export copies the Excel
 * template into the document folder, sets static fields on 打开Excel表 before its Execute runs, then
 * clicks one hidden export button per checked tab.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.IO;
using System.Windows.Forms;

namespace 造价
{
    #region

    // 概算表设置
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        // 刷新设置按钮(水利工程)
        private void button176_Click(object sender, EventArgs e)
        {
            // If the file is missing, textBox79 is left unchanged but the closing message still
            // appears.
            if (File.Exists(docpath + "\\jcdj\\材料价格表.txt"))
            {
                StreamReader sr = new StreamReader(docpath + "\\jcdj\\材料价格表.txt");
                string allline;
                string af1 = "";
                string af2 = "";
                string af3 = "";
                // Field 1 holds the item name and field 3 its price; a later matching row
                // overwrites an earlier one, so the last row wins. For example, "x,水,t,3.5" sets
                // af2 to "3.5". Any item with no row stays empty in the text.
                while ((allline = sr.ReadLine()) != null)
                {
                    // Lines with fewer than four comma-separated fields are skipped.
                    string[] list = allline.Split(',');
                    if (list.Length < 4)
                    {
                        continue;
                    }
                    if (list[1] == "风")
                    {
                        af1 = list[3];
                    }
                    if (list[1] == "水")
                    {
                        af2 = list[3];
                    }
                    if (list[1] == "电")
                    {
                        af3 = list[3];
                    }
                }
                sr.Close();
                textBox79.Text = "风价" + af1 + "元/m³，水价" + af2 + "元/t，电价" + af3 + "元/kwh。";
            }
            MessageBox.Show(label166.Text + "已重新添加！");
        }

        // 重复打开报错问题
        private void app1_DocumentBeforeClose(Microsoft.Office.Interop.Word.Document Doc, ref bool Cancel)
        {
            app1 = null;
        }

        // 导出全部概算表
        private void button177_Click(object sender, EventArgs e)
        {
            // Any Excel instance held by 打开Excel表 is quit before the template copy overwrites the
            // target workbook.
            Microsoft.Office.Interop.Excel.Application excel = 打开Excel表.app;
            if (excel != null)
            {
                excel.Quit();
            }
            // For docpath "D:\proj\A" this gives fileName "A" and the target
            // "D:\proj\A\A概算表.xlsx". With no backslash, LastIndexOf returns -1 and the whole path
            // is used.
            int af = docpath.LastIndexOf("\\");
            string fileName = docpath.Substring(af + 1);

            File.Copy(path + "suport\\Excel模板\\概预算模板.xlsx", docpath + "\\" + fileName + "概算表.xlsx", true);
            // These are static fields, assigned before the instance is created and Execute runs.
            打开Excel表.filename = docpath + "\\" + fileName + "概算表.xlsx";
            打开Excel表.gzbmc = "建筑概算表";
            打开Excel表 AAAAA = new 打开Excel表();
            AAAAA.Execute(cmdDataForm, ref msgForm, elementsForm);
            // PerformClick raises Click only when the button can be selected, which needs it
            // visible. Each button is therefore shown just for the click, after its tab is
            // selected. Tabs run in order from 0 to 6.
            if (checkBox18.Checked)
            {
                tabControl2.SelectedIndex = 0;
                button15.Visible = true;
                button15.PerformClick();
                button15.Visible = false;
            }
            if (checkBox21.Checked)
            {
                tabControl2.SelectedIndex = 1;
                button16.Visible = true;
                button16.PerformClick();
                button16.Visible = false;
            }
            if (checkBox23.Checked)
            {
                tabControl2.SelectedIndex = 2;
                button114.Visible = true;
                button114.PerformClick();
                button114.Visible = false;
            }
            if (checkBox19.Checked)
            {
                tabControl2.SelectedIndex = 3;
                button17.Visible = true;
                button17.PerformClick();
                button17.Visible = false;
            }
            if (checkBox25.Checked)
            {
                tabControl2.SelectedIndex = 4;
                button121.Visible = true;
                button121.PerformClick();
                button121.Visible = false;
            }
            if (checkBox26.Checked)
            {
                tabControl2.SelectedIndex = 5;
                button122.Visible = true;
                button122.PerformClick();
                button122.Visible = false;
            }
            if (checkBox24.Checked)
            {
                tabControl2.SelectedIndex = 6;
                button124.Visible = true;
                button124.PerformClick();
                button124.Visible = false;
            }
            MessageBox.Show("导出完毕！");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
       
    #endregion


}
