#pragma warning disable 1591

namespace 造价
{
    partial class 水利工程概算
    {
        /// <summary>
        /// Slice 6 of InitializeComponent: the rest of the 混凝土材料单价 page, the 设备单价 page, the
        /// 定额库 editor (tabPage4) with its two context menus, and the first pages of tabControl6
        /// (建筑单价, 安装单价, 主材价格). InitializeComponentPart7 continues with dataGridView18's
        /// third column.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle60 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle61 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle62 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle63 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle64 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle65 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle66 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle67 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle68 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle69 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle70 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle71 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle72 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle73 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle74 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle75 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle76 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle77 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle78 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle79 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle80 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("主要材料");
            this.dataGridView6.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn33,
            this.dataGridViewTextBoxColumn34,
            this.dataGridViewTextBoxColumn35,
            this.dataGridViewTextBoxColumn36,
            this.dataGridViewTextBoxColumn38});
            this.dataGridView6.Location = new System.Drawing.Point(9, 40);
            this.dataGridView6.Name = "dataGridView6";
            this.dataGridView6.RowHeadersVisible = false;
            this.dataGridView6.RowTemplate.Height = 23;
            this.dataGridView6.Size = new System.Drawing.Size(501, 208);
            this.dataGridView6.TabIndex = 16;
            // 
            // dataGridViewTextBoxColumn33
            // 
            this.dataGridViewTextBoxColumn33.DividerWidth = 1;
            this.dataGridViewTextBoxColumn33.HeaderText = "标准材料名称";
            this.dataGridViewTextBoxColumn33.Name = "dataGridViewTextBoxColumn33";
            // 
            // dataGridViewTextBoxColumn34
            // 
            this.dataGridViewTextBoxColumn34.DividerWidth = 1;
            this.dataGridViewTextBoxColumn34.HeaderText = "采用材料名称";
            this.dataGridViewTextBoxColumn34.Name = "dataGridViewTextBoxColumn34";
            // 
            // dataGridViewTextBoxColumn35
            // 
            this.dataGridViewTextBoxColumn35.DividerWidth = 1;
            this.dataGridViewTextBoxColumn35.HeaderText = "采用材料编号";
            this.dataGridViewTextBoxColumn35.Name = "dataGridViewTextBoxColumn35";
            // 
            // dataGridViewTextBoxColumn36
            // 
            this.dataGridViewTextBoxColumn36.DividerWidth = 1;
            this.dataGridViewTextBoxColumn36.HeaderText = "预算价";
            this.dataGridViewTextBoxColumn36.Name = "dataGridViewTextBoxColumn36";
            // 
            // dataGridViewTextBoxColumn38
            // 
            this.dataGridViewTextBoxColumn38.DividerWidth = 1;
            this.dataGridViewTextBoxColumn38.HeaderText = "价差";
            this.dataGridViewTextBoxColumn38.Name = "dataGridViewTextBoxColumn38";
            // 
            // label103
            // 
            this.label103.Location = new System.Drawing.Point(520, 56);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(66, 12);
            this.label103.TabIndex = 3;
            this.label103.Text = "砼标号：";
            // 
            // comboBox29
            // 
            this.comboBox29.FormattingEnabled = true;
            this.comboBox29.Location = new System.Drawing.Point(590, 52);
            this.comboBox29.Name = "comboBox29";
            this.comboBox29.Size = new System.Drawing.Size(121, 20);
            this.comboBox29.TabIndex = 2;
            // 
            // label104
            // 
            this.label104.Location = new System.Drawing.Point(520, 82);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(66, 12);
            this.label104.TabIndex = 1;
            this.label104.Text = "砂浆标号：";
            // 
            // comboBox30
            // 
            this.comboBox30.FormattingEnabled = true;
            this.comboBox30.Location = new System.Drawing.Point(590, 78);
            this.comboBox30.Name = "comboBox30";
            this.comboBox30.Size = new System.Drawing.Size(121, 20);
            this.comboBox30.TabIndex = 0;
            // 
            // tabPage23
            // 
            this.tabPage23.Controls.Add(this.label139);
            this.tabPage23.Controls.Add(this.button111);
            this.tabPage23.Controls.Add(this.button110);
            this.tabPage23.Controls.Add(this.button109);
            this.tabPage23.Controls.Add(this.button108);
            this.tabPage23.Controls.Add(this.dataGridView10);
            this.tabPage23.Location = new System.Drawing.Point(4, 22);
            this.tabPage23.Name = "tabPage23";
            this.tabPage23.Size = new System.Drawing.Size(858, 550);
            this.tabPage23.TabIndex = 8;
            this.tabPage23.Text = "设备单价";
            this.tabPage23.UseVisualStyleBackColor = true;
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label139.Location = new System.Drawing.Point(340, 6);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(109, 19);
            this.label139.TabIndex = 5;
            this.label139.Text = "设备单价表";
            // 
            // button111
            // 
            this.button111.Location = new System.Drawing.Point(168, 4);
            this.button111.Name = "button111";
            this.button111.Size = new System.Drawing.Size(40, 22);
            this.button111.TabIndex = 4;
            this.button111.Text = "保存";
            this.button111.UseVisualStyleBackColor = true;
            this.button111.Click += new System.EventHandler(this.button111_Click);
            // 
            // button110
            // 
            this.button110.Location = new System.Drawing.Point(117, 4);
            this.button110.Name = "button110";
            this.button110.Size = new System.Drawing.Size(52, 22);
            this.button110.TabIndex = 3;
            this.button110.Text = "删除行";
            this.button110.UseVisualStyleBackColor = true;
            this.button110.Click += new System.EventHandler(this.button110_Click);
            // 
            // button109
            // 
            this.button109.Location = new System.Drawing.Point(55, 4);
            this.button109.Name = "button109";
            this.button109.Size = new System.Drawing.Size(63, 22);
            this.button109.TabIndex = 2;
            this.button109.Text = "允许加行";
            this.button109.UseVisualStyleBackColor = true;
            this.button109.Click += new System.EventHandler(this.button109_Click);
            // 
            // button108
            // 
            this.button108.Location = new System.Drawing.Point(3, 4);
            this.button108.Name = "button108";
            this.button108.Size = new System.Drawing.Size(53, 22);
            this.button108.TabIndex = 1;
            this.button108.Text = "插入行";
            this.button108.UseVisualStyleBackColor = true;
            this.button108.Click += new System.EventHandler(this.button108_Click);
            // 
            // dataGridView10
            // 
            dataGridViewCellStyle60.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle60.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle60.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle60.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle60.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle60.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle60.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView10.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle60;
            this.dataGridView10.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView10.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column20,
            this.Column21,
            this.Column22,
            this.Column23,
            this.Column24,
            this.Column27,
            this.Column28,
            this.dataGridViewTextBoxColumn39,
            this.dataGridViewTextBoxColumn40,
            this.dataGridViewTextBoxColumn41});
            this.dataGridView10.Location = new System.Drawing.Point(3, 30);
            this.dataGridView10.Name = "dataGridView10";
            this.dataGridView10.RowHeadersVisible = false;
            this.dataGridView10.RowTemplate.Height = 23;
            this.dataGridView10.Size = new System.Drawing.Size(852, 517);
            this.dataGridView10.TabIndex = 0;
            this.dataGridView10.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView10_CellClick);
            this.dataGridView10.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView10_CellEndEdit);
            this.dataGridView10.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView10_CellValueChanged);
            // 
            // Column20
            // 
            dataGridViewCellStyle61.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column20.DefaultCellStyle = dataGridViewCellStyle61;
            this.Column20.DividerWidth = 1;
            this.Column20.HeaderText = "编号";
            this.Column20.Name = "Column20";
            this.Column20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column20.Width = 60;
            // 
            // Column21
            // 
            this.Column21.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column21.DividerWidth = 1;
            this.Column21.HeaderText = "名称及规格";
            this.Column21.Name = "Column21";
            this.Column21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column22
            // 
            dataGridViewCellStyle62.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column22.DefaultCellStyle = dataGridViewCellStyle62;
            this.Column22.DividerWidth = 1;
            this.Column22.HeaderText = "单位";
            this.Column22.Name = "Column22";
            this.Column22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column22.Width = 50;
            // 
            // Column23
            // 
            dataGridViewCellStyle63.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column23.DefaultCellStyle = dataGridViewCellStyle63;
            this.Column23.DividerWidth = 1;
            this.Column23.HeaderText = "原价";
            this.Column23.Name = "Column23";
            this.Column23.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column23.Width = 80;
            // 
            // Column24
            // 
            dataGridViewCellStyle64.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column24.DefaultCellStyle = dataGridViewCellStyle64;
            this.Column24.DividerWidth = 1;
            this.Column24.HeaderText = "运杂费率%";
            this.Column24.Name = "Column24";
            this.Column24.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column24.Width = 70;
            // 
            // Column27
            // 
            dataGridViewCellStyle65.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column27.DefaultCellStyle = dataGridViewCellStyle65;
            this.Column27.DividerWidth = 1;
            this.Column27.HeaderText = "运杂费";
            this.Column27.Name = "Column27";
            this.Column27.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column27.Width = 70;
            // 
            // Column28
            // 
            dataGridViewCellStyle66.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column28.DefaultCellStyle = dataGridViewCellStyle66;
            this.Column28.DividerWidth = 1;
            this.Column28.HeaderText = "采保费";
            this.Column28.Name = "Column28";
            this.Column28.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column28.Width = 70;
            // 
            // dataGridViewTextBoxColumn39
            // 
            dataGridViewCellStyle67.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn39.DefaultCellStyle = dataGridViewCellStyle67;
            this.dataGridViewTextBoxColumn39.DividerWidth = 1;
            this.dataGridViewTextBoxColumn39.HeaderText = "运保费率%";
            this.dataGridViewTextBoxColumn39.Name = "dataGridViewTextBoxColumn39";
            this.dataGridViewTextBoxColumn39.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn39.Width = 70;
            // 
            // dataGridViewTextBoxColumn40
            // 
            dataGridViewCellStyle68.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn40.DefaultCellStyle = dataGridViewCellStyle68;
            this.dataGridViewTextBoxColumn40.DividerWidth = 1;
            this.dataGridViewTextBoxColumn40.HeaderText = "运输保险费";
            this.dataGridViewTextBoxColumn40.Name = "dataGridViewTextBoxColumn40";
            this.dataGridViewTextBoxColumn40.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn40.Width = 80;
            // 
            // dataGridViewTextBoxColumn41
            // 
            dataGridViewCellStyle69.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn41.DefaultCellStyle = dataGridViewCellStyle69;
            this.dataGridViewTextBoxColumn41.DividerWidth = 1;
            this.dataGridViewTextBoxColumn41.HeaderText = "设备预算价";
            this.dataGridViewTextBoxColumn41.Name = "dataGridViewTextBoxColumn41";
            this.dataGridViewTextBoxColumn41.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn41.Width = 90;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label105);
            this.tabPage4.Controls.Add(this.comboBox32);
            this.tabPage4.Controls.Add(this.button91);
            this.tabPage4.Controls.Add(this.button78);
            this.tabPage4.Controls.Add(this.button106);
            this.tabPage4.Controls.Add(this.button77);
            this.tabPage4.Controls.Add(this.label107);
            this.tabPage4.Controls.Add(this.button3);
            this.tabPage4.Controls.Add(this.button90);
            this.tabPage4.Controls.Add(this.button105);
            this.tabPage4.Controls.Add(this.button83);
            this.tabPage4.Controls.Add(this.button82);
            this.tabPage4.Controls.Add(this.button87);
            this.tabPage4.Controls.Add(this.button89);
            this.tabPage4.Controls.Add(this.button79);
            this.tabPage4.Controls.Add(this.button80);
            this.tabPage4.Controls.Add(this.label106);
            this.tabPage4.Controls.Add(this.textBox44);
            this.tabPage4.Controls.Add(this.label108);
            this.tabPage4.Controls.Add(this.comboBox31);
            this.tabPage4.Controls.Add(this.button134);
            this.tabPage4.Controls.Add(this.button81);
            this.tabPage4.Controls.Add(this.textBox57);
            this.tabPage4.Controls.Add(this.button86);
            this.tabPage4.Controls.Add(this.button88);
            this.tabPage4.Controls.Add(this.button85);
            this.tabPage4.Controls.Add(this.button84);
            this.tabPage4.Controls.Add(this.button107);
            this.tabPage4.Controls.Add(this.button140);
            this.tabPage4.Controls.Add(this.dataGridView7);
            this.tabPage4.Controls.Add(this.treeView2);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(1352, 661);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "定额库";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label105
            // 
            this.label105.AutoSize = true;
            this.label105.Location = new System.Drawing.Point(3, 10);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(53, 12);
            this.label105.TabIndex = 30;
            this.label105.Text = "定额库：";
            // 
            // comboBox32
            // 
            this.comboBox32.FormattingEnabled = true;
            this.comboBox32.Location = new System.Drawing.Point(58, 6);
            this.comboBox32.Name = "comboBox32";
            this.comboBox32.Size = new System.Drawing.Size(240, 20);
            this.comboBox32.TabIndex = 29;
            this.comboBox32.SelectedIndexChanged += new System.EventHandler(this.comboBox32_SelectedIndexChanged);
            // 
            // button91
            // 
            this.button91.Location = new System.Drawing.Point(300, 5);
            this.button91.Name = "button91";
            this.button91.Size = new System.Drawing.Size(40, 22);
            this.button91.TabIndex = 28;
            this.button91.Text = "更换";
            this.button91.UseVisualStyleBackColor = true;
            this.button91.Click += new System.EventHandler(this.button91_Click);
            // 
            // button78
            // 
            this.button78.Location = new System.Drawing.Point(340, 5);
            this.button78.Name = "button78";
            this.button78.Size = new System.Drawing.Size(52, 22);
            this.button78.TabIndex = 27;
            this.button78.Text = "新建库";
            this.button78.UseVisualStyleBackColor = true;
            this.button78.Click += new System.EventHandler(this.button78_Click);
            // 
            // button106
            // 
            this.button106.Location = new System.Drawing.Point(391, 5);
            this.button106.Name = "button106";
            this.button106.Size = new System.Drawing.Size(64, 22);
            this.button106.TabIndex = 26;
            this.button106.Text = "重命名库";
            this.button106.UseVisualStyleBackColor = true;
            this.button106.Click += new System.EventHandler(this.button106_Click);
            // 
            // button77
            // 
            this.button77.Location = new System.Drawing.Point(454, 5);
            this.button77.Name = "button77";
            this.button77.Size = new System.Drawing.Size(52, 22);
            this.button77.TabIndex = 25;
            this.button77.Text = "删除库";
            this.button77.UseVisualStyleBackColor = true;
            this.button77.Click += new System.EventHandler(this.button77_Click);
            // 
            // label107
            // 
            this.label107.AutoEllipsis = true;
            this.label107.ForeColor = System.Drawing.Color.Blue;
            this.label107.Location = new System.Drawing.Point(516, 10);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(750, 12);
            this.label107.TabIndex = 24;
            this.label107.Text = "label107";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(3, 31);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(40, 22);
            this.button3.TabIndex = 23;
            this.button3.Text = "刷新";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button90
            // 
            this.button90.Location = new System.Drawing.Point(42, 31);
            this.button90.Name = "button90";
            this.button90.Size = new System.Drawing.Size(40, 22);
            this.button90.TabIndex = 22;
            this.button90.Text = "添加";
            this.button90.UseVisualStyleBackColor = true;
            this.button90.Click += new System.EventHandler(this.button90_Click);
            // 
            // button105
            // 
            this.button105.Location = new System.Drawing.Point(81, 31);
            this.button105.Name = "button105";
            this.button105.Size = new System.Drawing.Size(52, 22);
            this.button105.TabIndex = 21;
            this.button105.Text = "重命名";
            this.button105.UseVisualStyleBackColor = true;
            this.button105.Click += new System.EventHandler(this.button105_Click);
            // 
            // button83
            // 
            this.button83.Location = new System.Drawing.Point(132, 31);
            this.button83.Name = "button83";
            this.button83.Size = new System.Drawing.Size(40, 22);
            this.button83.TabIndex = 20;
            this.button83.Text = "上移";
            this.button83.UseVisualStyleBackColor = true;
            this.button83.Click += new System.EventHandler(this.button83_Click);
            // 
            // button82
            // 
            this.button82.Location = new System.Drawing.Point(171, 31);
            this.button82.Name = "button82";
            this.button82.Size = new System.Drawing.Size(40, 22);
            this.button82.TabIndex = 19;
            this.button82.Text = "下移";
            this.button82.UseVisualStyleBackColor = true;
            this.button82.Click += new System.EventHandler(this.button82_Click);
            // 
            // button87
            // 
            this.button87.Location = new System.Drawing.Point(210, 31);
            this.button87.Name = "button87";
            this.button87.Size = new System.Drawing.Size(40, 22);
            this.button87.TabIndex = 18;
            this.button87.Text = "查找";
            this.button87.UseVisualStyleBackColor = true;
            this.button87.Click += new System.EventHandler(this.button87_Click);
            // 
            // button89
            // 
            this.button89.Location = new System.Drawing.Point(249, 31);
            this.button89.Name = "button89";
            this.button89.Size = new System.Drawing.Size(40, 22);
            this.button89.TabIndex = 17;
            this.button89.Text = "勾选";
            this.button89.UseVisualStyleBackColor = true;
            this.button89.Click += new System.EventHandler(this.button89_Click);
            // 
            // button79
            // 
            this.button79.Location = new System.Drawing.Point(288, 31);
            this.button79.Name = "button79";
            this.button79.Size = new System.Drawing.Size(64, 22);
            this.button79.TabIndex = 16;
            this.button79.Text = "更新目录";
            this.button79.UseVisualStyleBackColor = true;
            this.button79.Click += new System.EventHandler(this.button79_Click);
            // 
            // button80
            // 
            this.button80.Location = new System.Drawing.Point(351, 31);
            this.button80.Name = "button80";
            this.button80.Size = new System.Drawing.Size(64, 22);
            this.button80.TabIndex = 15;
            this.button80.Text = "保存目录";
            this.button80.UseVisualStyleBackColor = true;
            this.button80.Click += new System.EventHandler(this.button80_Click);
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Location = new System.Drawing.Point(516, 36);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(65, 12);
            this.label106.TabIndex = 14;
            this.label106.Text = "定额编号：";
            // 
            // textBox44
            // 
            this.textBox44.Location = new System.Drawing.Point(583, 32);
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new System.Drawing.Size(100, 21);
            this.textBox44.TabIndex = 13;
            // 
            // label108
            // 
            this.label108.AutoSize = true;
            this.label108.Location = new System.Drawing.Point(693, 36);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(65, 12);
            this.label108.TabIndex = 12;
            this.label108.Text = "定额单位：";
            // 
            // comboBox31
            // 
            this.comboBox31.FormattingEnabled = true;
            this.comboBox31.Location = new System.Drawing.Point(760, 32);
            this.comboBox31.Name = "comboBox31";
            this.comboBox31.Size = new System.Drawing.Size(100, 20);
            this.comboBox31.TabIndex = 11;
            this.comboBox31.Leave += new System.EventHandler(this.comboBox31_Leave);
            // 
            // button134
            // 
            this.button134.Location = new System.Drawing.Point(870, 31);
            this.button134.Name = "button134";
            this.button134.Size = new System.Drawing.Size(52, 22);
            this.button134.TabIndex = 10;
            this.button134.Text = "未计价";
            this.button134.UseVisualStyleBackColor = true;
            this.button134.Visible = false;
            this.button134.Click += new System.EventHandler(this.button134_Click);
            // 
            // button81
            // 
            this.button81.Location = new System.Drawing.Point(921, 31);
            this.button81.Name = "button81";
            this.button81.Size = new System.Drawing.Size(64, 22);
            this.button81.TabIndex = 9;
            this.button81.Text = "保存定额";
            this.button81.UseVisualStyleBackColor = true;
            this.button81.Click += new System.EventHandler(this.button81_Click);
            // 
            // textBox57
            // 
            this.textBox57.Location = new System.Drawing.Point(516, 58);
            this.textBox57.Multiline = true;
            this.textBox57.Name = "textBox57";
            this.textBox57.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox57.Size = new System.Drawing.Size(750, 80);
            this.textBox57.TabIndex = 8;
            this.textBox57.Text = "适用范围/工作内容：";
            // 
            // button86
            // 
            this.button86.Location = new System.Drawing.Point(516, 143);
            this.button86.Name = "button86";
            this.button86.Size = new System.Drawing.Size(52, 22);
            this.button86.TabIndex = 7;
            this.button86.Text = "插入行";
            this.button86.UseVisualStyleBackColor = true;
            this.button86.Click += new System.EventHandler(this.button86_Click);
            // 
            // button88
            // 
            this.button88.Location = new System.Drawing.Point(567, 143);
            this.button88.Name = "button88";
            this.button88.Size = new System.Drawing.Size(52, 22);
            this.button88.TabIndex = 6;
            this.button88.Text = "删除行";
            this.button88.UseVisualStyleBackColor = true;
            this.button88.Click += new System.EventHandler(this.button88_Click);
            // 
            // button85
            // 
            this.button85.Location = new System.Drawing.Point(618, 143);
            this.button85.Name = "button85";
            this.button85.Size = new System.Drawing.Size(52, 22);
            this.button85.TabIndex = 5;
            this.button85.Text = "行上移";
            this.button85.UseVisualStyleBackColor = true;
            this.button85.Click += new System.EventHandler(this.button85_Click);
            // 
            // button84
            // 
            this.button84.Location = new System.Drawing.Point(669, 143);
            this.button84.Name = "button84";
            this.button84.Size = new System.Drawing.Size(52, 22);
            this.button84.TabIndex = 4;
            this.button84.Text = "行下移";
            this.button84.UseVisualStyleBackColor = true;
            this.button84.Click += new System.EventHandler(this.button84_Click);
            // 
            // button107
            // 
            this.button107.Location = new System.Drawing.Point(720, 143);
            this.button107.Name = "button107";
            this.button107.Size = new System.Drawing.Size(64, 22);
            this.button107.TabIndex = 3;
            this.button107.Text = "允许加行";
            this.button107.UseVisualStyleBackColor = true;
            this.button107.Click += new System.EventHandler(this.button107_Click);
            // 
            // button140
            // 
            this.button140.Location = new System.Drawing.Point(783, 143);
            this.button140.Name = "button140";
            this.button140.Size = new System.Drawing.Size(64, 22);
            this.button140.TabIndex = 2;
            this.button140.Text = "序号显隐";
            this.button140.UseVisualStyleBackColor = true;
            this.button140.Click += new System.EventHandler(this.button140_Click);
            // 
            // dataGridView7
            // 
            this.dataGridView7.AllowUserToAddRows = false;
            dataGridViewCellStyle70.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle70.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle70.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle70.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle70.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle70.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle70.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView7.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle70;
            this.dataGridView7.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView7.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn14,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16});
            this.dataGridView7.ContextMenuStrip = this.contextMenuStrip4;
            this.dataGridView7.Location = new System.Drawing.Point(516, 168);
            this.dataGridView7.Name = "dataGridView7";
            this.dataGridView7.RowHeadersVisible = false;
            this.dataGridView7.RowTemplate.Height = 23;
            this.dataGridView7.Size = new System.Drawing.Size(750, 487);
            this.dataGridView7.TabIndex = 1;
            this.dataGridView7.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView7_CellClick);
            this.dataGridView7.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView7_CellEndEdit);
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DividerWidth = 1;
            this.dataGridViewTextBoxColumn14.HeaderText = "项目";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn14.Width = 200;
            // 
            // dataGridViewTextBoxColumn15
            // 
            dataGridViewCellStyle71.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn15.DefaultCellStyle = dataGridViewCellStyle71;
            this.dataGridViewTextBoxColumn15.DividerWidth = 1;
            this.dataGridViewTextBoxColumn15.HeaderText = "单位";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn15.Width = 80;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle72.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle72;
            this.dataGridViewTextBoxColumn16.DividerWidth = 1;
            this.dataGridViewTextBoxColumn16.HeaderText = "定额子目";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制ToolStripMenuItem,
            this.粘贴ToolStripMenuItem,
            this.粘贴一列ToolStripMenuItem,
            this.清空ToolStripMenuItem});
            this.contextMenuStrip4.Name = "contextMenuStrip4";
            this.contextMenuStrip4.Size = new System.Drawing.Size(125, 92);
            // 
            // 复制ToolStripMenuItem
            // 
            this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            this.复制ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.复制ToolStripMenuItem.Text = "复制";
            this.复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
            // 
            // 粘贴ToolStripMenuItem
            // 
            this.粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
            this.粘贴ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.粘贴ToolStripMenuItem.Text = "粘贴";
            this.粘贴ToolStripMenuItem.Click += new System.EventHandler(this.粘贴ToolStripMenuItem_Click);
            // 
            // 粘贴一列ToolStripMenuItem
            // 
            this.粘贴一列ToolStripMenuItem.Name = "粘贴一列ToolStripMenuItem";
            this.粘贴一列ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.粘贴一列ToolStripMenuItem.Text = "粘贴一列";
            this.粘贴一列ToolStripMenuItem.Click += new System.EventHandler(this.粘贴一列ToolStripMenuItem_Click);
            // 
            // 清空ToolStripMenuItem
            // 
            this.清空ToolStripMenuItem.Name = "清空ToolStripMenuItem";
            this.清空ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.清空ToolStripMenuItem.Text = "清空";
            this.清空ToolStripMenuItem.Click += new System.EventHandler(this.清空ToolStripMenuItem_Click);
            // 
            // treeView2
            // 
            this.treeView2.ContextMenuStrip = this.contextMenuStrip8;
            this.treeView2.Location = new System.Drawing.Point(3, 58);
            this.treeView2.Name = "treeView2";
            this.treeView2.Size = new System.Drawing.Size(503, 597);
            this.treeView2.TabIndex = 0;
            this.treeView2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterCheck);
            this.treeView2.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView2_BeforeSelect);
            this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
            // 
            // contextMenuStrip8
            // 
            this.contextMenuStrip8.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem15,
            this.粘贴ToolStripMenuItem1,
            this.删除ToolStripMenuItem,
            this.重命名ToolStripMenuItem,
            this.未完善ToolStripMenuItem,
            this.已完善ToolStripMenuItem});
            this.contextMenuStrip8.Name = "contextMenuStrip8";
            this.contextMenuStrip8.Size = new System.Drawing.Size(113, 136);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItem15.Text = "复制";
            this.toolStripMenuItem15.Click += new System.EventHandler(this.toolStripMenuItem15_Click_1);
            // 
            // 粘贴ToolStripMenuItem1
            // 
            this.粘贴ToolStripMenuItem1.Enabled = false;
            this.粘贴ToolStripMenuItem1.Name = "粘贴ToolStripMenuItem1";
            this.粘贴ToolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
            this.粘贴ToolStripMenuItem1.Text = "粘贴";
            this.粘贴ToolStripMenuItem1.Click += new System.EventHandler(this.粘贴ToolStripMenuItem1_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 重命名ToolStripMenuItem
            // 
            this.重命名ToolStripMenuItem.Name = "重命名ToolStripMenuItem";
            this.重命名ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.重命名ToolStripMenuItem.Text = "重命名";
            this.重命名ToolStripMenuItem.Click += new System.EventHandler(this.重命名ToolStripMenuItem_Click);
            // 
            // 未完善ToolStripMenuItem
            // 
            this.未完善ToolStripMenuItem.Name = "未完善ToolStripMenuItem";
            this.未完善ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.未完善ToolStripMenuItem.Text = "未完善";
            this.未完善ToolStripMenuItem.Click += new System.EventHandler(this.未完善ToolStripMenuItem_Click);
            // 
            // 已完善ToolStripMenuItem
            // 
            this.已完善ToolStripMenuItem.Name = "已完善ToolStripMenuItem";
            this.已完善ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.已完善ToolStripMenuItem.Text = "已完善";
            this.已完善ToolStripMenuItem.Click += new System.EventHandler(this.已完善ToolStripMenuItem_Click);
            // 
            // tabPage25
            // 
            this.tabPage25.Controls.Add(this.tabControl6);
            this.tabPage25.Location = new System.Drawing.Point(4, 22);
            this.tabPage25.Name = "tabPage25";
            this.tabPage25.Size = new System.Drawing.Size(1352, 661);
            this.tabPage25.TabIndex = 4;
            this.tabPage25.Text = "概算附表";
            this.tabPage25.UseVisualStyleBackColor = true;
            // 
            // tabControl6
            // 
            this.tabControl6.Controls.Add(this.tabPage26);
            this.tabControl6.Controls.Add(this.tabPage27);
            this.tabControl6.Controls.Add(this.tabPage28);
            this.tabControl6.Controls.Add(this.tabPage29);
            this.tabControl6.Controls.Add(this.tabPage30);
            this.tabControl6.Controls.Add(this.tabPage31);
            this.tabControl6.Controls.Add(this.tabPage32);
            this.tabControl6.Controls.Add(this.tabPage33);
            this.tabControl6.Controls.Add(this.tabPage34);
            this.tabControl6.Controls.Add(this.tabPage35);
            this.tabControl6.Controls.Add(this.tabPage36);
            this.tabControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl6.Location = new System.Drawing.Point(0, 0);
            this.tabControl6.Name = "tabControl6";
            this.tabControl6.SelectedIndex = 0;
            this.tabControl6.Size = new System.Drawing.Size(1352, 661);
            this.tabControl6.TabIndex = 0;
            this.tabControl6.SelectedIndexChanged += new System.EventHandler(this.tabControl6_SelectedIndexChanged);
            // 
            // tabPage26
            // 
            this.tabPage26.Controls.Add(this.label131);
            this.tabPage26.Controls.Add(this.label140);
            this.tabPage26.Controls.Add(this.button135);
            this.tabPage26.Controls.Add(this.button138);
            this.tabPage26.Controls.Add(this.button137);
            this.tabPage26.Controls.Add(this.dataGridView16);
            this.tabPage26.Location = new System.Drawing.Point(4, 22);
            this.tabPage26.Name = "tabPage26";
            this.tabPage26.Size = new System.Drawing.Size(1344, 635);
            this.tabPage26.TabIndex = 0;
            this.tabPage26.Text = "建筑单价";
            this.toolTip1.SetToolTip(this.tabPage26, "建筑工程单价汇总表");
            this.tabPage26.UseVisualStyleBackColor = true;
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label131.Location = new System.Drawing.Point(520, 6);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(172, 19);
            this.label131.TabIndex = 5;
            this.label131.Text = "建筑工程单价汇总表";
            // 
            // label140
            // 
            this.label140.Location = new System.Drawing.Point(1190, 11);
            this.label140.Name = "label140";
            this.label140.Size = new System.Drawing.Size(64, 12);
            this.label140.TabIndex = 4;
            this.label140.Text = "单位：元";
            // 
            // button135
            // 
            this.button135.Location = new System.Drawing.Point(85, 4);
            this.button135.Name = "button135";
            this.button135.Size = new System.Drawing.Size(40, 22);
            this.button135.TabIndex = 3;
            this.button135.Text = "打印";
            this.button135.UseVisualStyleBackColor = true;
            this.button135.Click += new System.EventHandler(this.button135_Click);
            // 
            // button138
            // 
            this.button138.Location = new System.Drawing.Point(44, 4);
            this.button138.Name = "button138";
            this.button138.Size = new System.Drawing.Size(40, 22);
            this.button138.TabIndex = 2;
            this.button138.Text = "保存";
            this.button138.UseVisualStyleBackColor = true;
            this.button138.Click += new System.EventHandler(this.button138_Click);
            // 
            // button137
            // 
            this.button137.Location = new System.Drawing.Point(3, 4);
            this.button137.Name = "button137";
            this.button137.Size = new System.Drawing.Size(40, 22);
            this.button137.TabIndex = 1;
            this.button137.Text = "生成";
            this.button137.UseVisualStyleBackColor = true;
            this.button137.Click += new System.EventHandler(this.button137_Click);
            // 
            // dataGridView16
            // 
            dataGridViewCellStyle73.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle73.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle73.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle73.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle73.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle73.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle73.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView16.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle73;
            this.dataGridView16.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView16.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn77,
            this.dataGridViewTextBoxColumn78,
            this.dataGridViewTextBoxColumn79,
            this.dataGridViewTextBoxColumn80,
            this.dataGridViewTextBoxColumn81,
            this.dataGridViewTextBoxColumn82,
            this.dataGridViewTextBoxColumn83,
            this.dataGridViewTextBoxColumn84,
            this.dataGridViewTextBoxColumn85,
            this.dataGridViewTextBoxColumn86,
            this.dataGridViewTextBoxColumn87,
            this.dataGridViewTextBoxColumn88,
            this.dataGridViewTextBoxColumn89});
            this.dataGridView16.Location = new System.Drawing.Point(3, 28);
            this.dataGridView16.Name = "dataGridView16";
            this.dataGridView16.RowHeadersVisible = false;
            this.dataGridView16.RowTemplate.Height = 23;
            this.dataGridView16.Size = new System.Drawing.Size(1251, 604);
            this.dataGridView16.TabIndex = 0;
            // 
            // dataGridViewTextBoxColumn77
            // 
            dataGridViewCellStyle74.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn77.DefaultCellStyle = dataGridViewCellStyle74;
            this.dataGridViewTextBoxColumn77.DividerWidth = 1;
            this.dataGridViewTextBoxColumn77.HeaderText = "序号";
            this.dataGridViewTextBoxColumn77.Name = "dataGridViewTextBoxColumn77";
            this.dataGridViewTextBoxColumn77.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn77.Width = 40;
            // 
            // dataGridViewTextBoxColumn78
            // 
            this.dataGridViewTextBoxColumn78.DividerWidth = 1;
            this.dataGridViewTextBoxColumn78.HeaderText = "名称";
            this.dataGridViewTextBoxColumn78.Name = "dataGridViewTextBoxColumn78";
            this.dataGridViewTextBoxColumn78.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn78.Width = 200;
            // 
            // dataGridViewTextBoxColumn79
            // 
            this.dataGridViewTextBoxColumn79.DefaultCellStyle = dataGridViewCellStyle74;
            this.dataGridViewTextBoxColumn79.DividerWidth = 1;
            this.dataGridViewTextBoxColumn79.HeaderText = "单位";
            this.dataGridViewTextBoxColumn79.Name = "dataGridViewTextBoxColumn79";
            this.dataGridViewTextBoxColumn79.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn79.Width = 50;
            // 
            // dataGridViewTextBoxColumn80
            // 
            this.dataGridViewTextBoxColumn80.DefaultCellStyle = dataGridViewCellStyle74;
            this.dataGridViewTextBoxColumn80.DividerWidth = 1;
            this.dataGridViewTextBoxColumn80.HeaderText = "定额编号";
            this.dataGridViewTextBoxColumn80.Name = "dataGridViewTextBoxColumn80";
            this.dataGridViewTextBoxColumn80.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn80.Width = 80;
            // 
            // dataGridViewTextBoxColumn81
            // 
            dataGridViewCellStyle75.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn81.DefaultCellStyle = dataGridViewCellStyle75;
            this.dataGridViewTextBoxColumn81.DividerWidth = 1;
            this.dataGridViewTextBoxColumn81.HeaderText = "单价";
            this.dataGridViewTextBoxColumn81.Name = "dataGridViewTextBoxColumn81";
            this.dataGridViewTextBoxColumn81.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn81.Width = 80;
            // 
            // dataGridViewTextBoxColumn82
            // 
            this.dataGridViewTextBoxColumn82.DefaultCellStyle = dataGridViewCellStyle75;
            this.dataGridViewTextBoxColumn82.DividerWidth = 1;
            this.dataGridViewTextBoxColumn82.HeaderText = "人工费";
            this.dataGridViewTextBoxColumn82.Name = "dataGridViewTextBoxColumn82";
            this.dataGridViewTextBoxColumn82.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn82.Width = 80;
            // 
            // dataGridViewTextBoxColumn83
            // 
            this.dataGridViewTextBoxColumn83.DefaultCellStyle = dataGridViewCellStyle75;
            this.dataGridViewTextBoxColumn83.DividerWidth = 1;
            this.dataGridViewTextBoxColumn83.HeaderText = "材料费";
            this.dataGridViewTextBoxColumn83.Name = "dataGridViewTextBoxColumn83";
            this.dataGridViewTextBoxColumn83.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn83.Width = 80;
            // 
            // dataGridViewTextBoxColumn84
            // 
            this.dataGridViewTextBoxColumn84.DefaultCellStyle = dataGridViewCellStyle75;
            this.dataGridViewTextBoxColumn84.DividerWidth = 1;
            this.dataGridViewTextBoxColumn84.HeaderText = "机械使用费";
            this.dataGridViewTextBoxColumn84.Name = "dataGridViewTextBoxColumn84";
            this.dataGridViewTextBoxColumn84.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn84.Width = 80;
            // 
            // dataGridViewTextBoxColumn85
            // 
            this.dataGridViewTextBoxColumn85.DefaultCellStyle = dataGridViewCellStyle75;
            this.dataGridViewTextBoxColumn85.DividerWidth = 1;
            this.dataGridViewTextBoxColumn85.HeaderText = "其他直接费";
            this.dataGridViewTextBoxColumn85.Name = "dataGridViewTextBoxColumn85";
            this.dataGridViewTextBoxColumn85.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn85.Width = 80;
            // 
            // dataGridViewTextBoxColumn86
            // 
            this.dataGridViewTextBoxColumn86.DefaultCellStyle = dataGridViewCellStyle75;
            this.dataGridViewTextBoxColumn86.DividerWidth = 1;
            this.dataGridViewTextBoxColumn86.HeaderText = "间接费";
            this.dataGridViewTextBoxColumn86.Name = "dataGridViewTextBoxColumn86";
            this.dataGridViewTextBoxColumn86.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn86.Width = 80;
            // 
            // dataGridViewTextBoxColumn87
            // 
            this.dataGridViewTextBoxColumn87.DefaultCellStyle = dataGridViewCellStyle75;
            this.dataGridViewTextBoxColumn87.DividerWidth = 1;
            this.dataGridViewTextBoxColumn87.HeaderText = "利润";
            this.dataGridViewTextBoxColumn87.Name = "dataGridViewTextBoxColumn87";
            this.dataGridViewTextBoxColumn87.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn87.Width = 80;
            // 
            // dataGridViewTextBoxColumn88
            // 
            this.dataGridViewTextBoxColumn88.DefaultCellStyle = dataGridViewCellStyle75;
            this.dataGridViewTextBoxColumn88.DividerWidth = 1;
            this.dataGridViewTextBoxColumn88.HeaderText = "价差";
            this.dataGridViewTextBoxColumn88.Name = "dataGridViewTextBoxColumn88";
            this.dataGridViewTextBoxColumn88.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn88.Width = 80;
            // 
            // dataGridViewTextBoxColumn89
            // 
            this.dataGridViewTextBoxColumn89.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn89.DefaultCellStyle = dataGridViewCellStyle75;
            this.dataGridViewTextBoxColumn89.DividerWidth = 1;
            this.dataGridViewTextBoxColumn89.HeaderText = "税金";
            this.dataGridViewTextBoxColumn89.Name = "dataGridViewTextBoxColumn89";
            this.dataGridViewTextBoxColumn89.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabPage27
            // 
            this.tabPage27.Controls.Add(this.label135);
            this.tabPage27.Controls.Add(this.label141);
            this.tabPage27.Controls.Add(this.button144);
            this.tabPage27.Controls.Add(this.button145);
            this.tabPage27.Controls.Add(this.dataGridView17);
            this.tabPage27.Location = new System.Drawing.Point(4, 22);
            this.tabPage27.Name = "tabPage27";
            this.tabPage27.Size = new System.Drawing.Size(1344, 635);
            this.tabPage27.TabIndex = 1;
            this.tabPage27.Text = "安装单价";
            this.toolTip1.SetToolTip(this.tabPage27, "安装工程单价汇总表");
            this.tabPage27.UseVisualStyleBackColor = true;
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label135.Location = new System.Drawing.Point(520, 6);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(172, 19);
            this.label135.TabIndex = 4;
            this.label135.Text = "安装工程单价汇总表";
            // 
            // label141
            // 
            this.label141.Location = new System.Drawing.Point(1190, 11);
            this.label141.Name = "label141";
            this.label141.Size = new System.Drawing.Size(64, 12);
            this.label141.TabIndex = 3;
            this.label141.Text = "单位：元";
            // 
            // button144
            // 
            this.button144.Location = new System.Drawing.Point(44, 4);
            this.button144.Name = "button144";
            this.button144.Size = new System.Drawing.Size(40, 22);
            this.button144.TabIndex = 2;
            this.button144.Text = "保存";
            this.button144.UseVisualStyleBackColor = true;
            this.button144.Click += new System.EventHandler(this.button144_Click);
            // 
            // button145
            // 
            this.button145.Location = new System.Drawing.Point(3, 4);
            this.button145.Name = "button145";
            this.button145.Size = new System.Drawing.Size(40, 22);
            this.button145.TabIndex = 1;
            this.button145.Text = "生成";
            this.button145.UseVisualStyleBackColor = true;
            this.button145.Click += new System.EventHandler(this.button145_Click);
            // 
            // dataGridView17
            // 
            dataGridViewCellStyle76.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle76.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle76.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle76.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle76.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle76.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle76.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView17.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle76;
            this.dataGridView17.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView17.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column32,
            this.Column33,
            this.Column34,
            this.Column35,
            this.Column36,
            this.Column37,
            this.Column38,
            this.Column39,
            this.Column40,
            this.Column41,
            this.Column42,
            this.Column43,
            this.Column44,
            this.Column45});
            this.dataGridView17.Location = new System.Drawing.Point(3, 28);
            this.dataGridView17.Name = "dataGridView17";
            this.dataGridView17.RowHeadersVisible = false;
            this.dataGridView17.RowTemplate.Height = 23;
            this.dataGridView17.Size = new System.Drawing.Size(1251, 604);
            this.dataGridView17.TabIndex = 0;
            // 
            // Column32
            // 
            dataGridViewCellStyle77.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column32.DefaultCellStyle = dataGridViewCellStyle77;
            this.Column32.DividerWidth = 1;
            this.Column32.HeaderText = "序号";
            this.Column32.Name = "Column32";
            this.Column32.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column32.Width = 40;
            // 
            // Column33
            // 
            this.Column33.DividerWidth = 1;
            this.Column33.HeaderText = "名称";
            this.Column33.Name = "Column33";
            this.Column33.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column33.Width = 200;
            // 
            // Column34
            // 
            this.Column34.DefaultCellStyle = dataGridViewCellStyle77;
            this.Column34.DividerWidth = 1;
            this.Column34.HeaderText = "单位";
            this.Column34.Name = "Column34";
            this.Column34.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column34.Width = 50;
            // 
            // Column35
            // 
            this.Column35.DefaultCellStyle = dataGridViewCellStyle77;
            this.Column35.DividerWidth = 1;
            this.Column35.HeaderText = "定额编号";
            this.Column35.Name = "Column35";
            this.Column35.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column35.Width = 80;
            // 
            // Column36
            // 
            dataGridViewCellStyle78.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column36.DefaultCellStyle = dataGridViewCellStyle78;
            this.Column36.DividerWidth = 1;
            this.Column36.HeaderText = "单价";
            this.Column36.Name = "Column36";
            this.Column36.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column36.Width = 80;
            // 
            // Column37
            // 
            this.Column37.DefaultCellStyle = dataGridViewCellStyle78;
            this.Column37.DividerWidth = 1;
            this.Column37.HeaderText = "人工费";
            this.Column37.Name = "Column37";
            this.Column37.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column37.Width = 80;
            // 
            // Column38
            // 
            this.Column38.DefaultCellStyle = dataGridViewCellStyle78;
            this.Column38.DividerWidth = 1;
            this.Column38.HeaderText = "材料费";
            this.Column38.Name = "Column38";
            this.Column38.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column38.Width = 80;
            // 
            // Column39
            // 
            this.Column39.DefaultCellStyle = dataGridViewCellStyle78;
            this.Column39.DividerWidth = 1;
            this.Column39.HeaderText = "机械使用费";
            this.Column39.Name = "Column39";
            this.Column39.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column39.Width = 80;
            // 
            // Column40
            // 
            this.Column40.DefaultCellStyle = dataGridViewCellStyle78;
            this.Column40.DividerWidth = 1;
            this.Column40.HeaderText = "其他直接费";
            this.Column40.Name = "Column40";
            this.Column40.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column40.Width = 80;
            // 
            // Column41
            // 
            this.Column41.DefaultCellStyle = dataGridViewCellStyle78;
            this.Column41.DividerWidth = 1;
            this.Column41.HeaderText = "间接费";
            this.Column41.Name = "Column41";
            this.Column41.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column41.Width = 80;
            // 
            // Column42
            // 
            this.Column42.DefaultCellStyle = dataGridViewCellStyle78;
            this.Column42.DividerWidth = 1;
            this.Column42.HeaderText = "利润";
            this.Column42.Name = "Column42";
            this.Column42.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column42.Width = 80;
            // 
            // Column43
            // 
            this.Column43.DefaultCellStyle = dataGridViewCellStyle78;
            this.Column43.DividerWidth = 1;
            this.Column43.HeaderText = "价差";
            this.Column43.Name = "Column43";
            this.Column43.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column43.Width = 80;
            // 
            // Column44
            // 
            this.Column44.DefaultCellStyle = dataGridViewCellStyle78;
            this.Column44.DividerWidth = 1;
            this.Column44.HeaderText = "未计价装置性材料费";
            this.Column44.Name = "Column44";
            this.Column44.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column44.Width = 80;
            // 
            // Column45
            // 
            this.Column45.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column45.DefaultCellStyle = dataGridViewCellStyle78;
            this.Column45.DividerWidth = 1;
            this.Column45.HeaderText = "税金";
            this.Column45.Name = "Column45";
            this.Column45.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabPage28
            // 
            this.tabPage28.Controls.Add(this.button150);
            this.tabPage28.Controls.Add(this.button153);
            this.tabPage28.Controls.Add(this.button156);
            this.tabPage28.Controls.Add(this.label124);
            this.tabPage28.Controls.Add(this.textBox66);
            this.tabPage28.Controls.Add(this.button154);
            this.tabPage28.Controls.Add(this.button155);
            this.tabPage28.Controls.Add(this.button152);
            this.tabPage28.Controls.Add(this.button151);
            this.tabPage28.Controls.Add(this.treeView3);
            this.tabPage28.Controls.Add(this.dataGridView18);
            this.tabPage28.Controls.Add(this.label142);
            this.tabPage28.Location = new System.Drawing.Point(4, 22);
            this.tabPage28.Name = "tabPage28";
            this.tabPage28.Size = new System.Drawing.Size(1344, 635);
            this.tabPage28.TabIndex = 2;
            this.tabPage28.Text = "主材价格";
            this.toolTip1.SetToolTip(this.tabPage28, "主要材料预算价格汇总表");
            this.tabPage28.UseVisualStyleBackColor = true;
            // 
            // button150
            // 
            this.button150.Location = new System.Drawing.Point(3, 4);
            this.button150.Name = "button150";
            this.button150.Size = new System.Drawing.Size(40, 22);
            this.button150.TabIndex = 11;
            this.button150.Text = "添加";
            this.button150.UseVisualStyleBackColor = true;
            this.button150.Click += new System.EventHandler(this.button150_Click);
            // 
            // button153
            // 
            this.button153.Location = new System.Drawing.Point(42, 4);
            this.button153.Name = "button153";
            this.button153.Size = new System.Drawing.Size(40, 22);
            this.button153.TabIndex = 10;
            this.button153.Text = "删除";
            this.button153.UseVisualStyleBackColor = true;
            this.button153.Click += new System.EventHandler(this.button153_Click);
            // 
            // button156
            // 
            this.button156.Location = new System.Drawing.Point(81, 4);
            this.button156.Name = "button156";
            this.button156.Size = new System.Drawing.Size(64, 22);
            this.button156.TabIndex = 9;
            this.button156.Text = "保存目录";
            this.button156.UseVisualStyleBackColor = true;
            this.button156.Click += new System.EventHandler(this.button156_Click);
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.Location = new System.Drawing.Point(660, 9);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(53, 12);
            this.label124.TabIndex = 8;
            this.label124.Text = "关键词：";
            // 
            // textBox66
            // 
            this.textBox66.Location = new System.Drawing.Point(715, 5);
            this.textBox66.Name = "textBox66";
            this.textBox66.Size = new System.Drawing.Size(100, 21);
            this.textBox66.TabIndex = 7;
            // 
            // button154
            // 
            this.button154.Location = new System.Drawing.Point(816, 4);
            this.button154.Name = "button154";
            this.button154.Size = new System.Drawing.Size(40, 22);
            this.button154.TabIndex = 6;
            this.button154.Text = "查找";
            this.button154.UseVisualStyleBackColor = true;
            this.button154.Click += new System.EventHandler(this.button154_Click);
            // 
            // button155
            // 
            this.button155.Location = new System.Drawing.Point(855, 4);
            this.button155.Name = "button155";
            this.button155.Size = new System.Drawing.Size(64, 22);
            this.button155.TabIndex = 5;
            this.button155.Text = "显示全部";
            this.button155.UseVisualStyleBackColor = true;
            this.button155.Click += new System.EventHandler(this.button155_Click);
            // 
            // button152
            // 
            this.button152.Location = new System.Drawing.Point(918, 4);
            this.button152.Name = "button152";
            this.button152.Size = new System.Drawing.Size(40, 22);
            this.button152.TabIndex = 4;
            this.button152.Text = "清除";
            this.button152.UseVisualStyleBackColor = true;
            this.button152.Click += new System.EventHandler(this.button152_Click);
            // 
            // button151
            // 
            this.button151.Location = new System.Drawing.Point(957, 4);
            this.button151.Name = "button151";
            this.button151.Size = new System.Drawing.Size(40, 22);
            this.button151.TabIndex = 3;
            this.button151.Text = "保存";
            this.button151.UseVisualStyleBackColor = true;
            this.button151.Click += new System.EventHandler(this.button151_Click);
            // 
            // treeView3
            // 
            this.treeView3.HideSelection = false;
            this.treeView3.Location = new System.Drawing.Point(3, 28);
            this.treeView3.Name = "treeView3";
            treeNode1.Name = "节点0";
            treeNode1.Text = "主要材料";
            this.treeView3.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeView3.Size = new System.Drawing.Size(150, 604);
            this.treeView3.TabIndex = 1;
            this.treeView3.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView3_AfterSelect);
            // 
            // dataGridView18
            // 
            dataGridViewCellStyle79.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle79.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle79.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle79.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle79.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle79.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle79.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView18.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle79;
            this.dataGridView18.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView18.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn90,
            this.dataGridViewTextBoxColumn91,
            this.dataGridViewTextBoxColumn92,
            this.dataGridViewTextBoxColumn93,
            this.dataGridViewTextBoxColumn94,
            this.dataGridViewTextBoxColumn95,
            this.dataGridViewTextBoxColumn96,
            this.dataGridViewTextBoxColumn97,
            this.xzk});
            this.dataGridView18.Location = new System.Drawing.Point(156, 28);
            this.dataGridView18.Name = "dataGridView18";
            this.dataGridView18.RowHeadersVisible = false;
            this.dataGridView18.RowTemplate.Height = 23;
            this.dataGridView18.Size = new System.Drawing.Size(841, 604);
            this.dataGridView18.TabIndex = 0;
            // 
            // dataGridViewTextBoxColumn90
            // 
            dataGridViewCellStyle80.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn90.DefaultCellStyle = dataGridViewCellStyle80;
            this.dataGridViewTextBoxColumn90.DividerWidth = 1;
            this.dataGridViewTextBoxColumn90.HeaderText = "序号";
            this.dataGridViewTextBoxColumn90.Name = "dataGridViewTextBoxColumn90";
            this.dataGridViewTextBoxColumn90.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn90.Width = 40;
            // 
            // dataGridViewTextBoxColumn91
            // 
            this.dataGridViewTextBoxColumn91.DividerWidth = 1;
            this.dataGridViewTextBoxColumn91.HeaderText = "名称及规格";
            this.dataGridViewTextBoxColumn91.Name = "dataGridViewTextBoxColumn91";
            this.dataGridViewTextBoxColumn91.Width = 200;
        }
    }
}
