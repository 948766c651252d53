/*
 * Shows a fixed table of sixteen structure types, each with a unit and a composite indicator, and
 * lets the user pick one indicator to pass back through a text file. The Load handler fills the
 * grid and sizes the grid and form to the rows. The confirm button then reads the current row,
 * writes it into the folder held in 水利工程概算.docpath and closes the form.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace 造价
{
    public partial class 细部结构指标 : Form
    {
        public 细部结构指标()
        {
            InitializeComponent();
        }

        private void 细部结构指标_Load(object sender, EventArgs e)
        {

            dataGridView1.Rows.Clear();
            // Adds 16 empty rows at once, and the assignments below fill indices 0 to 15, so
            // adding or removing an entry means changing this count as well. The designer turns
            // off the new-row line, so no extra blank row appears.
            dataGridView1.Rows.Add(16);
            dataGridView1.Rows[0].Cells[0].Value = "混凝土重力坝、重力拱坝、宽缝重力坝、支墩坝";
            dataGridView1.Rows[0].Cells[1].Value = "元/m³(坝体方)";
            // Indicators are stored as strings, and button1_Click writes them out unchanged.
            dataGridView1.Rows[0].Cells[2].Value = "16.2";
            dataGridView1.Rows[1].Cells[0].Value = "混凝土双曲拱坝";
            dataGridView1.Rows[1].Cells[1].Value = "元/m³(坝体方)";
            dataGridView1.Rows[1].Cells[2].Value = "17.2";
            dataGridView1.Rows[2].Cells[0].Value = "土坝、堆石坝";
            dataGridView1.Rows[2].Cells[1].Value = "元/m³(坝体方)";
            dataGridView1.Rows[2].Cells[2].Value = "1.15";
            dataGridView1.Rows[3].Cells[0].Value = "水闸";
            dataGridView1.Rows[3].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[3].Cells[2].Value = "48";
            dataGridView1.Rows[4].Cells[0].Value = "冲沙闸、泄洪闸";
            dataGridView1.Rows[4].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[4].Cells[2].Value = "42";
            dataGridView1.Rows[5].Cells[0].Value = "进水口、进水塔";
            dataGridView1.Rows[5].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[5].Cells[2].Value = "19";
            dataGridView1.Rows[6].Cells[0].Value = "溢洪道";
            dataGridView1.Rows[6].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[6].Cells[2].Value = "18.1";
            dataGridView1.Rows[7].Cells[0].Value = "隧洞";
            dataGridView1.Rows[7].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[7].Cells[2].Value = "15.3";
            dataGridView1.Rows[8].Cells[0].Value = "竖井、调压井";
            dataGridView1.Rows[8].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[8].Cells[2].Value = "19";
            dataGridView1.Rows[9].Cells[0].Value = "高压管道";
            dataGridView1.Rows[9].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[9].Cells[2].Value = "4";
            dataGridView1.Rows[10].Cells[0].Value = "电(泵)站地面厂房";
            dataGridView1.Rows[10].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[10].Cells[2].Value = "37";
            dataGridView1.Rows[11].Cells[0].Value = "电(泵)站地下厂房";
            dataGridView1.Rows[11].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[11].Cells[2].Value = "57";
            dataGridView1.Rows[12].Cells[0].Value = "船闸";
            dataGridView1.Rows[12].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[12].Cells[2].Value = "30";
            dataGridView1.Rows[13].Cells[0].Value = "倒虹吸、暗渠";
            dataGridView1.Rows[13].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[13].Cells[2].Value = "17.7";
            dataGridView1.Rows[14].Cells[0].Value = "渡槽";
            dataGridView1.Rows[14].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[14].Cells[2].Value = "54";
            dataGridView1.Rows[15].Cells[0].Value = "明渠(衬砌)";
            dataGridView1.Rows[15].Cells[1].Value = "元/m³(混凝土)";
            dataGridView1.Rows[15].Cells[2].Value = "8.45";

            // Resizing runs after every value is set, because sizes are computed from the current
            // cell contents. Only the name column is fitted to its text.
            dataGridView1.AutoResizeRows();
            dataGridView1.AutoResizeColumn(0);

            // The grid height becomes the total height of the visible rows plus 60 pixels. The
            // form height is then the grid's top offset plus that height.
            dataGridView1.Height = dataGridView1.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + 60;
           this.Height = dataGridView1.Top + dataGridView1.Height;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only a cell in the indicator column (index 2) counts as a choice. If a name or unit
            // cell is selected, the prompt is shown and the form stays open.
            if (dataGridView1.CurrentCell.ColumnIndex == 2)
            {
                var name = Convert.ToString(dataGridView1.CurrentRow.Cells[0].Value);
                var danwei = Convert.ToString(dataGridView1.CurrentRow.Cells[1].Value);
                var zonghe = Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value);
                string path1 = 水利工程概算.docpath;
                // Overwrites the file each time with one line in the order name|indicator|unit.
                // For example, picking the 1.15 cell in row 2 writes 土坝、堆石坝|1.15|元/m³(坝体方). The
                // indicator comes before the unit here, unlike the grid's column order.
                File.WriteAllText(path1 + "\\细部结构指标.txt", name + "|" + zonghe + "|" + danwei, Encoding.UTF8);
                // Close is reached only after the file is written. If writing throws, the form
                // stays open.
                this.Close();
            }
            else
            {
                MessageBox.Show("请选中某一综合指标后再按确定！");
            }
        }
    }
}
