/*
 * Sets layout, captions, cell styles and event handlers for the form's buttons, grids, context
 * menus and tab pages.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every control field it touches must already be constructed, because it only sets
        /// properties and attaches handlers.
        /// </summary>
        private void InitializeComponentPart2()
        {
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(水利工程概算));
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();

            this.button142.Size = new System.Drawing.Size(65, 22);
            this.button142.TabIndex = 63;
            this.button142.Text = "隐藏模型";
            this.button142.UseVisualStyleBackColor = true;
            this.button142.Click += new System.EventHandler(this.button142_Click);
            // 
            // button141
            // 
            this.button141.Location = new System.Drawing.Point(737, 2);
            this.button141.Name = "button141";
            this.button141.Size = new System.Drawing.Size(40, 22);
            this.button141.TabIndex = 62;
            this.button141.Text = "更改";
            this.button141.UseVisualStyleBackColor = true;
            this.button141.Click += new System.EventHandler(this.button141_Click);
            // 
            // radioButton4
            // 
            this.radioButton4.Location = new System.Drawing.Point(128, 6);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(47, 18);
            this.radioButton4.TabIndex = 60;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "建筑";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.Click += new System.EventHandler(this.radioButton4_Click);
            // 
            // radioButton5
            // 
            this.radioButton5.Location = new System.Drawing.Point(181, 6);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(47, 18);
            this.radioButton5.TabIndex = 59;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "设备";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.Click += new System.EventHandler(this.radioButton5_Click);
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.BackColor = System.Drawing.Color.Blue;
            this.label123.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label123.ForeColor = System.Drawing.Color.White;
            this.label123.Location = new System.Drawing.Point(6, 50);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(106, 21);
            this.label123.TabIndex = 58;
            this.label123.Text = "label123";
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(1164, 2);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(40, 22);
            this.button14.TabIndex = 57;
            this.button14.Text = "重排";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // comboBox38
            // 
            this.comboBox38.ForeColor = System.Drawing.Color.Red;
            this.comboBox38.FormattingEnabled = true;
            this.comboBox38.Location = new System.Drawing.Point(651, 3);
            this.comboBox38.Name = "comboBox38";
            this.comboBox38.Size = new System.Drawing.Size(85, 20);
            this.comboBox38.TabIndex = 56;
            this.comboBox38.Text = "工程性质";
            this.comboBox38.SelectedIndexChanged += new System.EventHandler(this.comboBox38_SelectedIndexChanged);
            // 
            // comboBox34
            // 
            this.comboBox34.FormattingEnabled = true;
            this.comboBox34.Location = new System.Drawing.Point(66, 3);
            this.comboBox34.Name = "comboBox34";
            this.comboBox34.Size = new System.Drawing.Size(29, 20);
            this.comboBox34.TabIndex = 55;
            this.comboBox34.Visible = false;
            // 
            // comboBox33
            // 
            this.comboBox33.FormattingEnabled = true;
            this.comboBox33.Location = new System.Drawing.Point(115, 25);
            this.comboBox33.Name = "comboBox33";
            this.comboBox33.Size = new System.Drawing.Size(128, 20);
            this.comboBox33.TabIndex = 54;
            this.comboBox33.SelectedIndexChanged += new System.EventHandler(this.comboBox33_SelectedIndexChanged);
            // 
            // button96
            // 
            this.button96.Location = new System.Drawing.Point(243, 24);
            this.button96.Name = "button96";
            this.button96.Size = new System.Drawing.Size(51, 22);
            this.button96.TabIndex = 53;
            this.button96.Text = "关闭";
            this.button96.UseVisualStyleBackColor = true;
            this.button96.Click += new System.EventHandler(this.button96_Click);
            // 
            // button95
            // 
            this.button95.Location = new System.Drawing.Point(871, 122);
            this.button95.Name = "button95";
            this.button95.Size = new System.Drawing.Size(21, 35);
            this.button95.TabIndex = 52;
            this.button95.Text = "临时";
            this.button95.UseVisualStyleBackColor = true;
            this.button95.Click += new System.EventHandler(this.button95_Click);
            // 
            // button94
            // 
            this.button94.Location = new System.Drawing.Point(871, 89);
            this.button94.Name = "button94";
            this.button94.Size = new System.Drawing.Size(21, 35);
            this.button94.TabIndex = 51;
            this.button94.Text = "金结";
            this.button94.UseVisualStyleBackColor = true;
            this.button94.Click += new System.EventHandler(this.button94_Click);
            // 
            // button93
            // 
            this.button93.Location = new System.Drawing.Point(871, 56);
            this.button93.Name = "button93";
            this.button93.Size = new System.Drawing.Size(21, 35);
            this.button93.TabIndex = 50;
            this.button93.Text = "机电";
            this.button93.UseVisualStyleBackColor = true;
            this.button93.Click += new System.EventHandler(this.button93_Click);
            // 
            // button92
            // 
            this.button92.Location = new System.Drawing.Point(871, 24);
            this.button92.Name = "button92";
            this.button92.Size = new System.Drawing.Size(21, 35);
            this.button92.TabIndex = 49;
            this.button92.Text = "建筑";
            this.button92.UseVisualStyleBackColor = true;
            this.button92.Click += new System.EventHandler(this.button92_Click);
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(1203, 2);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(62, 22);
            this.button13.TabIndex = 48;
            this.button13.Text = "重新划分";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click_1);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(1022, 2);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(50, 22);
            this.button5.TabIndex = 47;
            this.button5.Text = "合并项";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click_1);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(1113, 2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(40, 22);
            this.button4.TabIndex = 46;
            this.button4.Text = "退出";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(961, 2);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(62, 22);
            this.button7.TabIndex = 45;
            this.button7.Text = "工程类别";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click_1);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(1074, 2);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(40, 22);
            this.button6.TabIndex = 44;
            this.button6.Text = "保存";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(890, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 12);
            this.label3.TabIndex = 43;
            this.label3.Text = "项目划分：";
            // 
            // dataGridView1
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridView1.Location = new System.Drawing.Point(892, 24);
            this.dataGridView1.Name = "dataGridView1";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(373, 435);
            this.dataGridView1.TabIndex = 42;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            // 
            // Column1
            // 
            this.Column1.DividerWidth = 1;
            this.Column1.HeaderText = "序号";
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 80;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle13;
            this.Column2.HeaderText = "工程名称";
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "ID号";
            this.Column3.Name = "Column3";
            this.Column3.Width = 40;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "标记";
            this.Column4.Name = "Column4";
            this.Column4.Visible = false;
            this.Column4.Width = 30;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.重命名ToolStripMenuItem1,
            this.toolStripSeparator1,
            this.toolStripMenuItem4,
            this.toolStripSeparator2,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripSeparator3,
            this.toolStripMenuItem7,
            this.toolStripSeparator4,
            this.toolStripMenuItem8,
            this.toolStripSeparator5,
            this.toolStripMenuItem9});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 254);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.在上方插入空行ToolStripMenuItem,
            this.在下方插入空行ToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem1.Text = "插入空行";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click_1);
            // 
            // 在上方插入空行ToolStripMenuItem
            // 
            this.在上方插入空行ToolStripMenuItem.Name = "在上方插入空行ToolStripMenuItem";
            this.在上方插入空行ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.在上方插入空行ToolStripMenuItem.Text = "在上方插入空行";
            this.在上方插入空行ToolStripMenuItem.Click += new System.EventHandler(this.在上方插入空行ToolStripMenuItem_Click);
            // 
            // 在下方插入空行ToolStripMenuItem
            // 
            this.在下方插入空行ToolStripMenuItem.Name = "在下方插入空行ToolStripMenuItem";
            this.在下方插入空行ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.在下方插入空行ToolStripMenuItem.Text = "在下方插入空行";
            this.在下方插入空行ToolStripMenuItem.Click += new System.EventHandler(this.在下方插入空行ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem2.Text = "插入工程类别";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click_1);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem3.Text = "插入合并项";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click_1);
            // 
            // 重命名ToolStripMenuItem1
            // 
            this.重命名ToolStripMenuItem1.Name = "重命名ToolStripMenuItem1";
            this.重命名ToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.重命名ToolStripMenuItem1.Text = "重命名";
            this.重命名ToolStripMenuItem1.Click += new System.EventHandler(this.重命名ToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(145, 6);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem4.Text = "删除行";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click_1);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(145, 6);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem5.Text = "剪切行";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem6.Text = "粘贴行";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem7.Text = "重排序号";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(145, 6);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem8.Text = "粗体";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(145, 6);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem9.Text = "重现模型";
            // 
            // button9
            // 
            this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
            this.button9.Location = new System.Drawing.Point(869, 384);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(21, 33);
            this.button9.TabIndex = 41;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click_1);
            // 
            // button8
            // 
            this.button8.Image = ((System.Drawing.Image)(resources.GetObject("button8.Image")));
            this.button8.Location = new System.Drawing.Point(869, 165);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(21, 33);
            this.button8.TabIndex = 40;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click_1);
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(779, 294);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(109, 84);
            this.button2.TabIndex = 39;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(779, 204);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(109, 84);
            this.button1.TabIndex = 38;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(537, 2);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(40, 22);
            this.button11.TabIndex = 36;
            this.button11.Text = "刷新";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click_1);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(477, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 12);
            this.label2.TabIndex = 35;
            this.label2.Text = "模型列表：";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(477, 24);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(300, 434);
            this.listView1.TabIndex = 34;
            this.toolTip1.SetToolTip(this.listView1, "双击修改名称");
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged_1);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "序号";
            this.columnHeader1.Width = 40;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "名称";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 200;
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(64, 24);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(51, 22);
            this.button12.TabIndex = 33;
            this.button12.Text = "无设计";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click_1);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(3, 24);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(62, 22);
            this.button10.TabIndex = 31;
            this.button10.Text = "重现模型";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click_1);
            // 
            // elementHost1
            // 
            this.elementHost1.Location = new System.Drawing.Point(3, 47);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(471, 411);
            this.elementHost1.TabIndex = 1;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button103);
            this.tabPage2.Controls.Add(this.pictureBox1);
            this.tabPage2.Controls.Add(this.groupBox23);
            this.tabPage2.Controls.Add(this.groupBox22);
            this.tabPage2.Controls.Add(this.button97);
            this.tabPage2.Controls.Add(this.button98);
            this.tabPage2.Controls.Add(this.textBox65);
            this.tabPage2.Controls.Add(this.textBox64);
            this.tabPage2.Controls.Add(this.label111);
            this.tabPage2.Controls.Add(this.textBox63);
            this.tabPage2.Controls.Add(this.label110);
            this.tabPage2.Controls.Add(this.label109);
            this.tabPage2.Controls.Add(this.dataGridView8);
            this.tabPage2.Controls.Add(this.tabControl2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1352, 661);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "概算编制";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button103
            // 
            this.button103.Location = new System.Drawing.Point(1059, 53);
            this.button103.Name = "button103";
            this.button103.Size = new System.Drawing.Size(40, 22);
            this.button103.TabIndex = 39;
            this.button103.Text = "保存";
            this.button103.UseVisualStyleBackColor = true;
            this.button103.Visible = false;
            this.button103.Click += new System.EventHandler(this.button103_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Location = new System.Drawing.Point(1212, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(110, 72);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 38;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.button101);
            this.groupBox23.Controls.Add(this.comboBox9);
            this.groupBox23.Controls.Add(this.label114);
            this.groupBox23.Controls.Add(this.comboBox35);
            this.groupBox23.Controls.Add(this.label115);
            this.groupBox23.Controls.Add(this.comboBox36);
            this.groupBox23.Controls.Add(this.label116);
            this.groupBox23.Controls.Add(this.comboBox37);
            this.groupBox23.Controls.Add(this.label117);
            this.groupBox23.Location = new System.Drawing.Point(983, 537);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(371, 75);
            this.groupBox23.TabIndex = 37;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "机械";
            this.groupBox23.Visible = false;
            // 
            // button101
            // 
            this.button101.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button101.Location = new System.Drawing.Point(325, 34);
            this.button101.Name = "button101";
            this.button101.Size = new System.Drawing.Size(40, 21);
            this.button101.TabIndex = 9;
            this.button101.Text = "确定";
            this.button101.UseVisualStyleBackColor = true;
            this.button101.Click += new System.EventHandler(this.button101_Click);
            // 
            // comboBox9
            // 
            this.comboBox9.FormattingEnabled = true;
            this.comboBox9.Location = new System.Drawing.Point(80, 13);
            this.comboBox9.Name = "comboBox9";
            this.comboBox9.Size = new System.Drawing.Size(285, 20);
            this.comboBox9.TabIndex = 8;
            this.toolTip1.SetToolTip(this.comboBox9, "只有到基础单价选项卡中的机械台时单价中改变定额库");
            this.comboBox9.SelectedIndexChanged += new System.EventHandler(this.comboBox9_SelectedIndexChanged);
            // 
            // label114
            // 
            this.label114.Location = new System.Drawing.Point(4, 17);
            this.label114.Name = "label114";
            this.label114.Size = new System.Drawing.Size(79, 15);
            this.label114.TabIndex = 7;
            this.label114.Text = "机械定额库：";
            // 
            // comboBox35
            // 
            this.comboBox35.FormattingEnabled = true;
            this.comboBox35.Location = new System.Drawing.Point(291, 55);
            this.comboBox35.Name = "comboBox35";
            this.comboBox35.Size = new System.Drawing.Size(75, 20);
            this.comboBox35.TabIndex = 5;
            this.comboBox35.SelectedIndexChanged += new System.EventHandler(this.comboBox35_SelectedIndexChanged);
            // 
            // label115
            // 
            this.label115.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label115.Location = new System.Drawing.Point(291, 39);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(41, 12);
            this.label115.TabIndex = 4;
            this.label115.Text = "编号：";
            // 
            // comboBox36
            // 
            this.comboBox36.DropDownWidth = 260;
            this.comboBox36.FormattingEnabled = true;
            this.comboBox36.Location = new System.Drawing.Point(127, 55);
            this.comboBox36.Name = "comboBox36";
            this.comboBox36.Size = new System.Drawing.Size(163, 20);
            this.comboBox36.TabIndex = 3;
            this.comboBox36.SelectedIndexChanged += new System.EventHandler(this.comboBox36_SelectedIndexChanged);
            // 
            // label116
            // 
            this.label116.Location = new System.Drawing.Point(125, 39);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(41, 12);
            this.label116.TabIndex = 2;
            this.label116.Text = "名称：";
            // 
            // comboBox37
            // 
            this.comboBox37.FormattingEnabled = true;
            this.comboBox37.Location = new System.Drawing.Point(6, 55);
            this.comboBox37.Name = "comboBox37";
            this.comboBox37.Size = new System.Drawing.Size(120, 20);
            this.comboBox37.TabIndex = 1;
            this.comboBox37.SelectedIndexChanged += new System.EventHandler(this.comboBox37_SelectedIndexChanged);
            // 
            // label117
            // 
            this.label117.Location = new System.Drawing.Point(6, 38);
            this.label117.Name = "label117";
            this.label117.Size = new System.Drawing.Size(41, 12);
            this.label117.TabIndex = 0;
            this.label117.Text = "类别：";
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.button27);
            this.groupBox22.Controls.Add(this.button99);
            this.groupBox22.Controls.Add(this.button100);
            this.groupBox22.Controls.Add(this.comboBox3);
            this.groupBox22.Controls.Add(this.label112);
            this.groupBox22.Controls.Add(this.comboBox4);
            this.groupBox22.Controls.Add(this.label113);
            this.groupBox22.Location = new System.Drawing.Point(746, 537);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(236, 75);
            this.groupBox22.TabIndex = 36;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "材料";
            this.groupBox22.Visible = false;
            // 
            // button27
            // 
            this.button27.Location = new System.Drawing.Point(190, 15);
            this.button27.Name = "button27";
            this.button27.Size = new System.Drawing.Size(40, 22);
            this.button27.TabIndex = 6;
            this.button27.Text = "查找";
            this.toolTip1.SetToolTip(this.button27, "打开材料表进行编辑、修改、添加和删除");
            this.button27.UseVisualStyleBackColor = true;
            this.button27.Click += new System.EventHandler(this.button27_Click_1);
            // 
            // button99
            // 
            this.button99.Location = new System.Drawing.Point(43, 15);
            this.button99.Name = "button99";
            this.button99.Size = new System.Drawing.Size(40, 22);
            this.button99.TabIndex = 5;
            this.button99.Text = "确定";
            this.toolTip1.SetToolTip(this.button99, "将选中的材料编号添加到表中的当前行");
            this.button99.UseVisualStyleBackColor = true;
            this.button99.Click += new System.EventHandler(this.button99_Click);
            // 
            // button100
            // 
            this.button100.Location = new System.Drawing.Point(150, 15);
            this.button100.Name = "button100";
            this.button100.Size = new System.Drawing.Size(40, 22);
            this.button100.TabIndex = 4;
            this.button100.Text = "新建";
            this.toolTip1.SetToolTip(this.button100, "打开材料表进行编辑、修改、添加和删除");
            this.button100.UseVisualStyleBackColor = true;
            this.button100.Click += new System.EventHandler(this.button100_Click);
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownWidth = 260;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(83, 37);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(147, 20);
            this.comboBox3.TabIndex = 3;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // label112
            // 
            this.label112.AutoSize = true;
            this.label112.Location = new System.Drawing.Point(83, 20);
            this.label112.Name = "label112";
            this.label112.Size = new System.Drawing.Size(41, 12);
            this.label112.TabIndex = 2;
            this.label112.Text = "名称：";
            // 
            // comboBox4
            // 
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new System.Drawing.Point(7, 37);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(75, 20);
            this.comboBox4.TabIndex = 1;
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
            // 
            // label113
            // 
            this.label113.AutoSize = true;
            this.label113.Location = new System.Drawing.Point(6, 20);
            this.label113.Name = "label113";
            this.label113.Size = new System.Drawing.Size(41, 12);
            this.label113.TabIndex = 0;
            this.label113.Text = "编号：";
            // 
            // button97
            // 
            this.button97.Location = new System.Drawing.Point(1020, 53);
            this.button97.Name = "button97";
            this.button97.Size = new System.Drawing.Size(40, 22);
            this.button97.TabIndex = 35;
            this.button97.Text = "合计";
            this.button97.UseVisualStyleBackColor = true;
            this.button97.Visible = false;
            this.button97.Click += new System.EventHandler(this.button97_Click);
            // 
            // button98
            // 
            this.button98.Location = new System.Drawing.Point(1144, 52);
            this.button98.Name = "button98";
            this.button98.Size = new System.Drawing.Size(68, 22);
            this.button98.TabIndex = 34;
            this.button98.Text = "导出Excel";
            this.button98.UseVisualStyleBackColor = true;
            this.button98.Visible = false;
            // 
            // textBox65
            // 
            this.textBox65.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox65.Location = new System.Drawing.Point(757, 27);
            this.textBox65.Multiline = true;
            this.textBox65.Name = "textBox65";
            this.textBox65.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.textBox65.Size = new System.Drawing.Size(445, 24);
            this.textBox65.TabIndex = 27;
            this.textBox65.Text = "工作范围/工作内容：";
            this.textBox65.Visible = false;
            // 
            // textBox64
            // 
            this.textBox64.Location = new System.Drawing.Point(957, 56);
            this.textBox64.Multiline = true;
            this.textBox64.Name = "textBox64";
            this.textBox64.Size = new System.Drawing.Size(53, 18);
            this.textBox64.TabIndex = 26;
            this.textBox64.Visible = false;
            // 
            // label111
            // 
            this.label111.Location = new System.Drawing.Point(884, 60);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(70, 13);
            this.label111.TabIndex = 25;
            this.label111.Text = "定额单位：";
            this.label111.Visible = false;
            // 
            // textBox63
            // 
            this.textBox63.Location = new System.Drawing.Point(822, 56);
            this.textBox63.Multiline = true;
            this.textBox63.Name = "textBox63";
            this.textBox63.Size = new System.Drawing.Size(53, 18);
            this.textBox63.TabIndex = 24;
            this.textBox63.Visible = false;
            // 
            // label110
            // 
            this.label110.Location = new System.Drawing.Point(748, 59);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(71, 13);
            this.label110.TabIndex = 23;
            this.label110.Text = "定额编号：";
            this.label110.Visible = false;
            // 
            // label109
            // 
            this.label109.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label109.Location = new System.Drawing.Point(757, 3);
            this.label109.Name = "label109";
            this.label109.Size = new System.Drawing.Size(449, 24);
            this.label109.TabIndex = 3;
            this.label109.Text = "工程名称";
            this.label109.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label109.Visible = false;
            this.label109.TextChanged += new System.EventHandler(this.label109_TextChanged);
            // 
            // dataGridView8
            // 
            this.dataGridView8.AllowUserToOrderColumns = true;
            this.dataGridView8.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView8.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridView8.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView8.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn18,
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20,
            this.dataGridViewTextBoxColumn21,
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewTextBoxColumn23,
            this.dataGridViewTextBoxColumn24});
            this.dataGridView8.ContextMenuStrip = this.contextMenuStrip3;
            this.dataGridView8.Location = new System.Drawing.Point(749, 75);
            this.dataGridView8.Name = "dataGridView8";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView8.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridView8.RowHeadersVisible = false;
            this.dataGridView8.RowTemplate.Height = 23;
            this.dataGridView8.Size = new System.Drawing.Size(573, 455);
            this.dataGridView8.TabIndex = 2;
            this.dataGridView8.Visible = false;
            this.dataGridView8.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView8_CellClick);
            this.dataGridView8.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView8_CellEndEdit);
            this.dataGridView8.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView8_CellValueChanged);
            // 
            // dataGridViewTextBoxColumn17
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewTextBoxColumn17.DividerWidth = 1;
            this.dataGridViewTextBoxColumn17.HeaderText = "序号";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn17.Width = 50;
            // 
            // dataGridViewTextBoxColumn18
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn18.DefaultCellStyle = dataGridViewCellStyle17;
            this.dataGridViewTextBoxColumn18.DividerWidth = 1;
            this.dataGridViewTextBoxColumn18.HeaderText = "编号";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn18.Width = 50;
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn19.DefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewTextBoxColumn19.DividerWidth = 1;
            this.dataGridViewTextBoxColumn19.HeaderText = "名称及规格";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn20
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn20.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn20.DividerWidth = 1;
            this.dataGridViewTextBoxColumn20.HeaderText = "单位";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn20.Width = 50;
            // 
            // dataGridViewTextBoxColumn21
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn21.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn21.DividerWidth = 1;
            this.dataGridViewTextBoxColumn21.HeaderText = "数量";
            this.dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            this.dataGridViewTextBoxColumn21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn21.Width = 75;
            // 
            // dataGridViewTextBoxColumn22
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn22.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn22.DividerWidth = 1;
            this.dataGridViewTextBoxColumn22.HeaderText = "单价（元）";
            this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
            this.dataGridViewTextBoxColumn22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn22.Width = 76;
            // 
            // dataGridViewTextBoxColumn23
            // 
            this.dataGridViewTextBoxColumn23.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn23.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewTextBoxColumn23.DividerWidth = 1;
            this.dataGridViewTextBoxColumn23.HeaderText = "合计（元）";
            this.dataGridViewTextBoxColumn23.Name = "dataGridViewTextBoxColumn23";
            this.dataGridViewTextBoxColumn23.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn24
            // 
            this.dataGridViewTextBoxColumn24.HeaderText = "价差";
            this.dataGridViewTextBoxColumn24.Name = "dataGridViewTextBoxColumn24";
            this.dataGridViewTextBoxColumn24.Width = 50;
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加未计价装置性材料ToolStripMenuItem,
            this.删除未计价装置性材料ToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(197, 48);
            // 
            // 添加未计价装置性材料ToolStripMenuItem
            // 
            this.添加未计价装置性材料ToolStripMenuItem.Name = "添加未计价装置性材料ToolStripMenuItem";
            this.添加未计价装置性材料ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.添加未计价装置性材料ToolStripMenuItem.Text = "添加未计价装置性材料";
            this.添加未计价装置性材料ToolStripMenuItem.Click += new System.EventHandler(this.添加未计价装置性材料ToolStripMenuItem_Click);
            // 
            // 删除未计价装置性材料ToolStripMenuItem
            // 
            this.删除未计价装置性材料ToolStripMenuItem.Name = "删除未计价装置性材料ToolStripMenuItem";
            this.删除未计价装置性材料ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.删除未计价装置性材料ToolStripMenuItem.Text = "删除未计价装置性材料";
            this.删除未计价装置性材料ToolStripMenuItem.Click += new System.EventHandler(this.删除未计价装置性材料ToolStripMenuItem_Click);
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Controls.Add(this.tabPage7);
            this.tabControl2.Controls.Add(this.tabPage8);
            this.tabControl2.Controls.Add(this.tabPage9);
            this.tabControl2.Controls.Add(this.tabPage10);
            this.tabControl2.Controls.Add(this.tabPage24);
            this.tabControl2.Controls.Add(this.tabPage37);
            this.tabControl2.Location = new System.Drawing.Point(6, -3);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(740, 603);
            this.tabControl2.TabIndex = 1;
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.button143);
            this.tabPage5.Controls.Add(this.label138);
            this.tabPage5.Controls.Add(this.button125);
            this.tabPage5.Controls.Add(this.button15);
            this.tabPage5.Controls.Add(this.label6);
            this.tabPage5.Controls.Add(this.button18);
            this.tabPage5.Controls.Add(this.button19);
            this.tabPage5.Controls.Add(this.label5);
            this.tabPage5.Controls.Add(this.button22);
            this.tabPage5.Controls.Add(this.comboBox5);
            this.tabPage5.Controls.Add(this.comboBox6);
            this.tabPage5.Controls.Add(this.comboBox7);
            this.tabPage5.Controls.Add(this.label4);
            this.tabPage5.Controls.Add(this.label7);
            this.tabPage5.Controls.Add(this.label8);
            this.tabPage5.Controls.Add(this.comboBox333);
            this.tabPage5.Controls.Add(this.comboBox222);
            this.tabPage5.Controls.Add(this.comboBox444);
            this.tabPage5.Controls.Add(this.button23);
            this.tabPage5.Controls.Add(this.label9);
            this.tabPage5.Controls.Add(this.comboBox10);
            this.tabPage5.Controls.Add(this.button24);
            this.tabPage5.Controls.Add(this.button25);
            this.tabPage5.Controls.Add(this.dataGridView2);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(732, 577);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "建筑";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // button143
            // 
            this.button143.Location = new System.Drawing.Point(589, 3);
            this.button143.Name = "button143";
            this.button143.Size = new System.Drawing.Size(75, 22);
            this.button143.TabIndex = 45;
            this.button143.Text = "导出工程量";
            this.button143.UseVisualStyleBackColor = true;
            this.button143.Click += new System.EventHandler(this.button143_Click);
            // 
            // label138
            // 
            this.label138.Location = new System.Drawing.Point(245, 10);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(79, 12);
            this.label138.TabIndex = 44;
            this.label138.Text = "工程性质";
            // 
            // button125
            // 
            this.button125.Location = new System.Drawing.Point(626, 25);
            this.button125.Name = "button125";
            this.button125.Size = new System.Drawing.Size(40, 22);
            this.button125.TabIndex = 43;
            this.button125.Text = "合计";
            this.button125.UseVisualStyleBackColor = true;
            this.button125.Click += new System.EventHandler(this.button125_Click);
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(664, 3);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(68, 22);
            this.button15.TabIndex = 42;
            this.button15.Text = "导出Excel";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Visible = false;
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(339, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 40;
            this.label6.Text = "4.套定额：";
            // 
            // button18
            // 
            this.button18.Location = new System.Drawing.Point(479, 25);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(75, 22);
            this.button18.TabIndex = 38;
            this.button18.Text = "6.基础单价";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.button18_Click);
            // 
            // button19
            // 
            this.button19.Location = new System.Drawing.Point(664, 25);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(68, 22);
            this.button19.TabIndex = 37;
            this.button19.Text = "三维模型";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new System.EventHandler(this.button19_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(174, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 12);
            this.label5.TabIndex = 33;
            this.label5.Text = "3.工程性质：";
            // 
            // button22
            // 
            this.button22.Location = new System.Drawing.Point(553, 25);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(74, 22);
            this.button22.TabIndex = 32;
            this.button22.Text = "7.工程单价";
            this.button22.UseVisualStyleBackColor = true;
            this.button22.Click += new System.EventHandler(this.button22_Click);
            // 
            // comboBox5
            // 
            this.comboBox5.BackColor = System.Drawing.Color.Blue;
            this.comboBox5.DropDownWidth = 480;
            this.comboBox5.ForeColor = System.Drawing.Color.White;
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new System.Drawing.Point(392, 279);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(340, 20);
            this.comboBox5.TabIndex = 31;
            this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.comboBox5_SelectedIndexChanged);
            this.comboBox5.MouseLeave += new System.EventHandler(this.comboBox5_MouseLeave);
            this.comboBox5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.comboBox5_MouseMove);
            // 
            // comboBox6
            // 
            this.comboBox6.BackColor = System.Drawing.Color.Blue;
            this.comboBox6.DropDownWidth = 250;
            this.comboBox6.ForeColor = System.Drawing.Color.White;
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Location = new System.Drawing.Point(191, 279);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(200, 20);
            this.comboBox6.TabIndex = 30;
            this.comboBox6.SelectedIndexChanged += new System.EventHandler(this.comboBox6_SelectedIndexChanged);
            // 
            // comboBox7
            // 
            this.comboBox7.BackColor = System.Drawing.Color.Blue;
            this.comboBox7.DropDownWidth = 150;
            this.comboBox7.ForeColor = System.Drawing.Color.White;
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Location = new System.Drawing.Point(10, 279);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new System.Drawing.Size(180, 20);
            this.comboBox7.TabIndex = 29;
            this.comboBox7.SelectedIndexChanged += new System.EventHandler(this.comboBox7_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(394, 215);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 26;
            this.label4.Text = "目：";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(189, 214);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 24;
            this.label7.Text = "节：";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(9, 213);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 22;
            this.label8.Text = "章：";
            // 
            // comboBox333
            // 
            this.comboBox333.BackColor = System.Drawing.Color.Blue;
            this.comboBox333.DropDownWidth = 480;
            this.comboBox333.ForeColor = System.Drawing.Color.White;
            this.comboBox333.FormattingEnabled = true;
            this.comboBox333.Location = new System.Drawing.Point(392, 229);
            this.comboBox333.Name = "comboBox333";
            this.comboBox333.Size = new System.Drawing.Size(340, 20);
            this.comboBox333.TabIndex = 27;
            this.comboBox333.SelectedIndexChanged += new System.EventHandler(this.comboBox333_SelectedIndexChanged);
            this.comboBox333.MouseLeave += new System.EventHandler(this.comboBox333_MouseLeave);
            this.comboBox333.MouseMove += new System.Windows.Forms.MouseEventHandler(this.comboBox333_MouseMove);
            // 
            // comboBox222
            // 
            this.comboBox222.BackColor = System.Drawing.Color.Blue;
            this.comboBox222.DropDownWidth = 250;
            this.comboBox222.ForeColor = System.Drawing.Color.White;
            this.comboBox222.FormattingEnabled = true;
            this.comboBox222.Location = new System.Drawing.Point(191, 229);
            this.comboBox222.Name = "comboBox222";
            this.comboBox222.Size = new System.Drawing.Size(200, 20);
            this.comboBox222.TabIndex = 25;
            this.comboBox222.SelectedIndexChanged += new System.EventHandler(this.comboBox222_SelectedIndexChanged);
            this.comboBox222.MouseLeave += new System.EventHandler(this.comboBox222_MouseLeave);
            this.comboBox222.MouseMove += new System.Windows.Forms.MouseEventHandler(this.comboBox222_MouseMove);
            // 
            // comboBox444
            // 
            this.comboBox444.BackColor = System.Drawing.Color.Blue;
            this.comboBox444.DropDownWidth = 150;
            this.comboBox444.ForeColor = System.Drawing.Color.White;
            this.comboBox444.FormattingEnabled = true;
            this.comboBox444.Location = new System.Drawing.Point(10, 229);
            this.comboBox444.Name = "comboBox444";
            this.comboBox444.Size = new System.Drawing.Size(180, 20);
            this.comboBox444.TabIndex = 23;
            this.comboBox444.SelectedIndexChanged += new System.EventHandler(this.comboBox444_SelectedIndexChanged);
            // 
            // button23
            // 
            this.button23.Location = new System.Drawing.Point(67, 4);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(40, 22);
            this.button23.TabIndex = 21;
            this.button23.Text = "更换";
            this.button23.UseVisualStyleBackColor = true;
            this.button23.Click += new System.EventHandler(this.button23_Click);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 16);
            this.label9.TabIndex = 20;
            this.label9.Text = "1.定额库：";
            // 
            // comboBox10
            // 
            this.comboBox10.FormattingEnabled = true;
            this.comboBox10.Location = new System.Drawing.Point(4, 26);
            this.comboBox10.Name = "comboBox10";
            this.comboBox10.Size = new System.Drawing.Size(332, 20);
            this.comboBox10.TabIndex = 19;
            this.comboBox10.SelectedIndexChanged += new System.EventHandler(this.comboBox10_SelectedIndexChanged);
            // 
            // button24
            // 
            this.button24.BackColor = System.Drawing.Color.Transparent;
            this.button24.Location = new System.Drawing.Point(106, 4);
            this.button24.Name = "button24";
            this.button24.Size = new System.Drawing.Size(65, 22);
            this.button24.TabIndex = 2;
            this.button24.Text = "2.费率表";
            this.button24.UseVisualStyleBackColor = false;
            this.button24.Click += new System.EventHandler(this.button24_Click);
            // 
            // button25
            // 
            this.button25.Location = new System.Drawing.Point(405, 25);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(75, 22);
            this.button25.TabIndex = 1;
            this.button25.Text = "5.材机统计";
            this.button25.UseVisualStyleBackColor = true;
            this.button25.Click += new System.EventHandler(this.button25_Click);
            // 
            // dataGridView2
            // 
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.Column7,
            this.Column5,
            this.Column6,
            this.Column8,
            this.Column9,
            this.Column31});
            this.dataGridView2.ContextMenuStrip = this.contextMenuStrip2;
            this.dataGridView2.Location = new System.Drawing.Point(4, 47);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersVisible = false;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.Size = new System.Drawing.Size(727, 428);
            this.dataGridView2.TabIndex = 0;
            this.dataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            this.dataGridView2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellDoubleClick);
            this.dataGridView2.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellEndEdit);
            this.dataGridView2.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellEnter);
            this.dataGridView2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridView2_Scroll);
            this.dataGridView2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView2_KeyPress);
            this.dataGridView2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView2_MouseMove);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DividerWidth = 1;
            this.dataGridViewTextBoxColumn1.HeaderText = "序号";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 80;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DividerWidth = 1;
            this.dataGridViewTextBoxColumn2.HeaderText = "工程或费用名称";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 200;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn3.DividerWidth = 1;
            this.dataGridViewTextBoxColumn3.HeaderText = "单位";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 40;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewTextBoxColumn4.DividerWidth = 1;
            this.dataGridViewTextBoxColumn4.HeaderText = "数量";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Width = 80;
            // 
            // Column7
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle26;
            this.Column7.DividerWidth = 1;
            this.Column7.HeaderText = "定额编号";
            this.Column7.Name = "Column7";
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 80;
            // 
            // Column5
            // 
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle27;
            this.Column5.DividerWidth = 1;
            this.Column5.HeaderText = "    单价      （元）";
            this.Column5.Name = "Column5";
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 80;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle28;
            this.Column6.DividerWidth = 1;
            this.Column6.HeaderText = "            合价              （元）";
            this.Column6.Name = "Column6";
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column8
            // 
            this.Column8.DividerWidth = 1;
            this.Column8.HeaderText = "模型ID";
            this.Column8.Name = "Column8";
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column8.Visible = false;
            this.Column8.Width = 50;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "模型";
            this.Column9.Name = "Column9";
            this.Column9.Visible = false;
            // 
            // Column31
            // 
            this.Column31.HeaderText = "量扣减";
            this.Column31.Name = "Column31";
            this.Column31.Visible = false;
            this.Column31.Width = 30;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制定额编号ToolStripMenuItem,
            this.粘贴定额编号ToolStripMenuItem,
            this.清除定额编号ToolStripMenuItem,
            this.toolStripSeparator7,
            this.工程数量调整ToolStripMenuItem,
            this.工程数量修改ToolStripMenuItem,
            this.合计数量扣除ToolStripMenuItem,
            this.工程单位修改ToolStripMenuItem,
            this.toolStripSeparator8,
            this.钢筋数量计算ToolStripMenuItem,
            this.细部结构计算ToolStripMenuItem,
            this.toolStripSeparator9,
            this.模板面积计算ToolStripMenuItem,
            this.toolStripSeparator10,
            this.宿舍文化比例ToolStripMenuItem,
            this.室外工程比例ToolStripMenuItem,
            this.自定工程单价ToolStripMenuItem,
            this.清除工程单价ToolStripMenuItem,
            this.施工文化福利ToolStripMenuItem,
            this.其他施工临时ToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(193, 380);
            // 
            // 复制定额编号ToolStripMenuItem
            // 
            this.复制定额编号ToolStripMenuItem.Name = "复制定额编号ToolStripMenuItem";
            this.复制定额编号ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt;
            this.复制定额编号ToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.复制定额编号ToolStripMenuItem.Text = "复制定额编号";
            this.复制定额编号ToolStripMenuItem.Click += new System.EventHandler(this.复制定额编号ToolStripMenuItem_Click);
            // 
            // 粘贴定额编号ToolStripMenuItem
            // 
            this.粘贴定额编号ToolStripMenuItem.Name = "粘贴定额编号ToolStripMenuItem";
            this.粘贴定额编号ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Alt;
            this.粘贴定额编号ToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.粘贴定额编号ToolStripMenuItem.Text = "粘贴定额编号";
            this.粘贴定额编号ToolStripMenuItem.Click += new System.EventHandler(this.粘贴定额编号ToolStripMenuItem_Click);
            // 
            // 清除定额编号ToolStripMenuItem
            // 
            this.清除定额编号ToolStripMenuItem.Name = "清除定额编号ToolStripMenuItem";
            this.清除定额编号ToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.清除定额编号ToolStripMenuItem.Text = "清除定额编号";
            this.清除定额编号ToolStripMenuItem.Click += new System.EventHandler(this.清除定额编号ToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(189, 6);
            // 
            // 工程数量调整ToolStripMenuItem
            // 
            this.工程数量调整ToolStripMenuItem.Name = "工程数量调整ToolStripMenuItem";
            this.工程数量调整ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Alt;
            this.工程数量调整ToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.工程数量调整ToolStripMenuItem.Text = "工程数量调整";
            this.工程数量调整ToolStripMenuItem.Click += new System.EventHandler(this.工程数量调整ToolStripMenuItem_Click);
            // 
            // 工程数量修改ToolStripMenuItem
            // 
            this.工程数量修改ToolStripMenuItem.Name = "工程数量修改ToolStripMenuItem";
            this.工程数量修改ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt;
            this.工程数量修改ToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.工程数量修改ToolStripMenuItem.Text = "工程数量修改";
            this.工程数量修改ToolStripMenuItem.Click += new System.EventHandler(this.工程数量修改ToolStripMenuItem_Click);
            // 
            // 合计数量扣除ToolStripMenuItem
            // 
            this.合计数量扣除ToolStripMenuItem.Name = "合计数量扣除ToolStripMenuItem";
            this.合计数量扣除ToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.合计数量扣除ToolStripMenuItem.Text = "合计数量扣除";
            this.合计数量扣除ToolStripMenuItem.Click += new System.EventHandler(this.合计数量扣除ToolStripMenuItem_Click);
            // 
            // 工程单位修改ToolStripMenuItem
            // 
            this.工程单位修改ToolStripMenuItem.Name = "工程单位修改ToolStripMenuItem";
            this.工程单位修改ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Alt;
            this.工程单位修改ToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.工程单位修改ToolStripMenuItem.Text = "工程单位修改";
            this.工程单位修改ToolStripMenuItem.Click += new System.EventHandler(this.工程单位修改ToolStripMenuItem_Click);
        }
    }
}
