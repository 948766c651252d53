/*
 * Writes every row of dataGridView23 except the last as a comma-separated UTF-8 line to
 * gsfb\工时数量汇总表.txt under docpath, replacing any earlier file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using System.IO;


namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        private void button162_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(docpath + "\\gsfb"))
            {
                Directory.CreateDirectory(docpath + "\\gsfb");
            }
            StreamWriter sw = new StreamWriter(docpath + "\\gsfb\\工时数量汇总表.txt", false, Encoding.UTF8);

            // The loop stops one short of Rows.Count, so the grid's last row is never written.
            for (int i = 0; i < dataGridView23.Rows.Count - 1; i++)
            {
                string str = "";
                for (int j = 0; j < dataGridView23.Columns.Count; j++)
                {
                    // Each cell gets a leading comma, and a null cell becomes an empty field.
                    str = str + "," + Convert.ToString(dataGridView23.Rows[i].Cells[j].Value);
                }
                // Drops the leading comma from the first cell, so three cells A, B, C give
                // "A,B,C".
                str = str.Remove(0, 1);
                sw.WriteLine(str);
            }

            sw.Close();
            MessageBox.Show("保存成功！");
        }
    }
}
