#pragma warning disable 1591

namespace 造价
{
    partial class 水利工程概算
    {
        private void InitializeComponentPart7()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle82 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle83 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle84 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle85 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle86 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle87 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle88 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle89 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle90 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle91 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle92 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle93 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle94 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle95 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle96 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle97 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle98 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle99 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle100 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle101 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle102 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle103 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle104 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle105 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle82.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn92.DefaultCellStyle = dataGridViewCellStyle82;
            dataGridViewTextBoxColumn92.DividerWidth = 1;
            dataGridViewTextBoxColumn92.HeaderText = "单位";
            dataGridViewTextBoxColumn92.Name = "dataGridViewTextBoxColumn92";
            dataGridViewTextBoxColumn92.Width = 50;
            dataGridViewCellStyle83.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn93.DefaultCellStyle = dataGridViewCellStyle83;
            dataGridViewTextBoxColumn93.DividerWidth = 1;
            dataGridViewTextBoxColumn93.HeaderText = "预算价格";
            dataGridViewTextBoxColumn93.Name = "dataGridViewTextBoxColumn93";
            dataGridViewTextBoxColumn93.Width = 80;
            dataGridViewCellStyle84.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn94.DefaultCellStyle = dataGridViewCellStyle84;
            dataGridViewTextBoxColumn94.DividerWidth = 1;
            dataGridViewTextBoxColumn94.HeaderText = "原价";
            dataGridViewTextBoxColumn94.Name = "dataGridViewTextBoxColumn94";
            dataGridViewTextBoxColumn94.Width = 60;
            dataGridViewCellStyle85.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn95.DefaultCellStyle = dataGridViewCellStyle85;
            dataGridViewTextBoxColumn95.DividerWidth = 1;
            dataGridViewTextBoxColumn95.HeaderText = "运杂费";
            dataGridViewTextBoxColumn95.Name = "dataGridViewTextBoxColumn95";
            dataGridViewTextBoxColumn95.Width = 60;
            dataGridViewCellStyle86.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn96.DefaultCellStyle = dataGridViewCellStyle86;
            dataGridViewTextBoxColumn96.DividerWidth = 1;
            dataGridViewTextBoxColumn96.HeaderText = "运输保险费";
            dataGridViewTextBoxColumn96.Name = "dataGridViewTextBoxColumn96";
            dataGridViewTextBoxColumn96.Width = 60;
            dataGridViewTextBoxColumn97.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle87.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn97.DefaultCellStyle = dataGridViewCellStyle87;
            dataGridViewTextBoxColumn97.DividerWidth = 1;
            dataGridViewTextBoxColumn97.HeaderText = "采购及保管费";
            dataGridViewTextBoxColumn97.Name = "dataGridViewTextBoxColumn97";
            xzk.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            xzk.HeaderText = "选择";
            xzk.Name = "xzk";
            // 
            // label142
            // 
            label142.AutoSize = true;
            label142.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label142.Location = new System.Drawing.Point(398, 6);
            label142.Name = "label142";
            label142.Size = new System.Drawing.Size(229, 19);
            label142.TabIndex = 10;
            label142.Text = "主要材料预算价格汇总表";
            // 
            // tabPage29
            // 
            tabPage29.Controls.Add(label143);
            tabPage29.Controls.Add(button148);
            tabPage29.Controls.Add(dataGridView19);
            tabPage29.Controls.Add(label144);
            tabPage29.Location = new System.Drawing.Point(4, 22);
            tabPage29.Name = "tabPage29";
            tabPage29.Size = new System.Drawing.Size(1337, 582);
            tabPage29.TabIndex = 3;
            tabPage29.Text = "次材价格";
            toolTip1.SetToolTip(this.tabPage29, "次要材料预算价格汇总表");
            tabPage29.UseVisualStyleBackColor = true;
            // 
            // label143
            // 
            label143.Location = new System.Drawing.Point(371, 10);
            label143.Name = "label143";
            label143.Size = new System.Drawing.Size(64, 12);
            label143.TabIndex = 19;
            label143.Text = "单位：元";
            // 
            // button148
            // 
            button148.Location = new System.Drawing.Point(496, 5);
            button148.Name = "button148";
            button148.Size = new System.Drawing.Size(45, 22);
            button148.TabIndex = 18;
            button148.Text = "保存";
            button148.UseVisualStyleBackColor = true;
            button148.Click += new System.EventHandler(this.button148_Click);
            // 
            // dataGridView19
            // 
            dataGridViewCellStyle88.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle88.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle88.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle88.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle88.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle88.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle88.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView19.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle88;
            dataGridView19.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView19.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumn98,
            dataGridViewTextBoxColumn99,
            dataGridViewTextBoxColumn100,
            dataGridViewTextBoxColumn102,
            dataGridViewTextBoxColumn103,
            dataGridViewTextBoxColumn105});
            dataGridView19.Location = new System.Drawing.Point(3, 28);
            dataGridView19.Name = "dataGridView19";
            dataGridView19.RowHeadersVisible = false;
            dataGridView19.RowTemplate.Height = 23;
            dataGridView19.Size = new System.Drawing.Size(537, 551);
            dataGridView19.TabIndex = 16;
            // 
            // dataGridViewTextBoxColumn98
            // 
            dataGridViewCellStyle89.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn98.DefaultCellStyle = dataGridViewCellStyle89;
            dataGridViewTextBoxColumn98.DividerWidth = 1;
            dataGridViewTextBoxColumn98.FillWeight = 20F;
            dataGridViewTextBoxColumn98.HeaderText = "序号";
            dataGridViewTextBoxColumn98.Name = "dataGridViewTextBoxColumn98";
            dataGridViewTextBoxColumn98.Width = 30;
            // 
            // dataGridViewTextBoxColumn99
            // 
            dataGridViewTextBoxColumn99.DividerWidth = 1;
            dataGridViewTextBoxColumn99.HeaderText = "名称及规格";
            dataGridViewTextBoxColumn99.Name = "dataGridViewTextBoxColumn99";
            dataGridViewTextBoxColumn99.Width = 200;
            // 
            // dataGridViewTextBoxColumn100
            // 
            dataGridViewCellStyle90.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn100.DefaultCellStyle = dataGridViewCellStyle90;
            dataGridViewTextBoxColumn100.DividerWidth = 1;
            dataGridViewTextBoxColumn100.HeaderText = "单位";
            dataGridViewTextBoxColumn100.Name = "dataGridViewTextBoxColumn100";
            dataGridViewTextBoxColumn100.Width = 60;
            // 
            // dataGridViewTextBoxColumn102
            // 
            dataGridViewCellStyle91.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn102.DefaultCellStyle = dataGridViewCellStyle91;
            dataGridViewTextBoxColumn102.DividerWidth = 1;
            dataGridViewTextBoxColumn102.HeaderText = "原价";
            dataGridViewTextBoxColumn102.Name = "dataGridViewTextBoxColumn102";
            dataGridViewTextBoxColumn102.Width = 80;
            // 
            // dataGridViewTextBoxColumn103
            // 
            dataGridViewCellStyle92.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn103.DefaultCellStyle = dataGridViewCellStyle92;
            dataGridViewTextBoxColumn103.DividerWidth = 1;
            dataGridViewTextBoxColumn103.HeaderText = "运杂费";
            dataGridViewTextBoxColumn103.Name = "dataGridViewTextBoxColumn103";
            dataGridViewTextBoxColumn103.Width = 80;
            // 
            // dataGridViewTextBoxColumn105
            // 
            dataGridViewTextBoxColumn105.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle93.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn105.DefaultCellStyle = dataGridViewCellStyle93;
            dataGridViewTextBoxColumn105.DividerWidth = 1;
            dataGridViewTextBoxColumn105.HeaderText = "合计";
            dataGridViewTextBoxColumn105.Name = "dataGridViewTextBoxColumn105";
            // 
            // label144
            // 
            label144.AutoSize = true;
            label144.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label144.Location = new System.Drawing.Point(128, 5);
            label144.Name = "label144";
            label144.Size = new System.Drawing.Size(229, 19);
            label144.TabIndex = 15;
            label144.Text = "次要材料预算价格汇总表";
            // 
            // tabPage30
            // 
            tabPage30.Controls.Add(label145);
            tabPage30.Controls.Add(button146);
            tabPage30.Controls.Add(dataGridView20);
            tabPage30.Controls.Add(label146);
            tabPage30.Location = new System.Drawing.Point(4, 22);
            tabPage30.Name = "tabPage30";
            tabPage30.Size = new System.Drawing.Size(1337, 582);
            tabPage30.TabIndex = 4;
            tabPage30.Text = "机械台时费";
            toolTip1.SetToolTip(this.tabPage30, "施工机械台时费汇总表");
            tabPage30.UseVisualStyleBackColor = true;
            // 
            // label145
            // 
            label145.Location = new System.Drawing.Point(566, 11);
            label145.Name = "label145";
            label145.Size = new System.Drawing.Size(64, 12);
            label145.TabIndex = 23;
            label145.Text = "单位：元";
            // 
            // button146
            // 
            button146.Location = new System.Drawing.Point(691, 6);
            button146.Name = "button146";
            button146.Size = new System.Drawing.Size(45, 22);
            button146.TabIndex = 22;
            button146.Text = "保存";
            button146.UseVisualStyleBackColor = true;
            button146.Click += new System.EventHandler(this.button146_Click);
            // 
            // dataGridView20
            // 
            dataGridViewCellStyle94.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle94.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle94.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle94.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle94.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle94.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle94.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView20.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle94;
            dataGridView20.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView20.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumn101,
            dataGridViewTextBoxColumn104,
            dataGridViewTextBoxColumn106,
            dataGridViewTextBoxColumn107,
            dataGridViewTextBoxColumn108,
            dataGridViewTextBoxColumn109,
            Column46,
            Column47});
            dataGridView20.Location = new System.Drawing.Point(3, 28);
            dataGridView20.Name = "dataGridView20";
            dataGridView20.RowHeadersVisible = false;
            dataGridView20.RowTemplate.Height = 23;
            dataGridView20.Size = new System.Drawing.Size(733, 551);
            dataGridView20.TabIndex = 21;
            // 
            // dataGridViewTextBoxColumn101
            // 
            dataGridViewCellStyle95.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn101.DefaultCellStyle = dataGridViewCellStyle95;
            dataGridViewTextBoxColumn101.DividerWidth = 1;
            dataGridViewTextBoxColumn101.FillWeight = 20F;
            dataGridViewTextBoxColumn101.HeaderText = "序号";
            dataGridViewTextBoxColumn101.Name = "dataGridViewTextBoxColumn101";
            dataGridViewTextBoxColumn101.Width = 30;
            // 
            // dataGridViewTextBoxColumn104
            // 
            dataGridViewTextBoxColumn104.DividerWidth = 1;
            dataGridViewTextBoxColumn104.HeaderText = "名称及规格";
            dataGridViewTextBoxColumn104.Name = "dataGridViewTextBoxColumn104";
            dataGridViewTextBoxColumn104.Width = 200;
            // 
            // dataGridViewTextBoxColumn106
            // 
            dataGridViewCellStyle96.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn106.DefaultCellStyle = dataGridViewCellStyle96;
            dataGridViewTextBoxColumn106.DividerWidth = 1;
            dataGridViewTextBoxColumn106.HeaderText = "台时费";
            dataGridViewTextBoxColumn106.Name = "dataGridViewTextBoxColumn106";
            dataGridViewTextBoxColumn106.Width = 60;
            // 
            // dataGridViewTextBoxColumn107
            // 
            dataGridViewCellStyle97.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn107.DefaultCellStyle = dataGridViewCellStyle97;
            dataGridViewTextBoxColumn107.DividerWidth = 1;
            dataGridViewTextBoxColumn107.HeaderText = "折旧费";
            dataGridViewTextBoxColumn107.Name = "dataGridViewTextBoxColumn107";
            dataGridViewTextBoxColumn107.Width = 80;
            // 
            // dataGridViewTextBoxColumn108
            // 
            dataGridViewCellStyle98.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn108.DefaultCellStyle = dataGridViewCellStyle98;
            dataGridViewTextBoxColumn108.DividerWidth = 1;
            dataGridViewTextBoxColumn108.HeaderText = "修理及替换设备费";
            dataGridViewTextBoxColumn108.Name = "dataGridViewTextBoxColumn108";
            dataGridViewTextBoxColumn108.Width = 80;
            // 
            // dataGridViewTextBoxColumn109
            // 
            dataGridViewTextBoxColumn109.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle99.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewTextBoxColumn109.DefaultCellStyle = dataGridViewCellStyle99;
            dataGridViewTextBoxColumn109.DividerWidth = 1;
            dataGridViewTextBoxColumn109.HeaderText = "安拆费";
            dataGridViewTextBoxColumn109.Name = "dataGridViewTextBoxColumn109";
            // 
            // Column46
            // 
            Column46.DividerWidth = 1;
            Column46.HeaderText = "人工费";
            Column46.Name = "Column46";
            // 
            // Column47
            // 
            Column47.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column47.HeaderText = "动力燃料费";
            Column47.Name = "Column47";
            // 
            // label146
            // 
            label146.AutoSize = true;
            label146.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label146.Location = new System.Drawing.Point(248, 5);
            label146.Name = "label146";
            label146.Size = new System.Drawing.Size(209, 19);
            label146.TabIndex = 20;
            label146.Text = "施工机械台时费汇总表";
            // 
            // tabPage31
            // 
            tabPage31.Controls.Add(button164);
            tabPage31.Controls.Add(button149);
            tabPage31.Controls.Add(button147);
            tabPage31.Controls.Add(dataGridView21);
            tabPage31.Controls.Add(label148);
            tabPage31.Location = new System.Drawing.Point(4, 22);
            tabPage31.Name = "tabPage31";
            tabPage31.Size = new System.Drawing.Size(1337, 582);
            tabPage31.TabIndex = 5;
            tabPage31.Text = "主要工程量";
            toolTip1.SetToolTip(this.tabPage31, "主要工程量汇总表");
            tabPage31.UseVisualStyleBackColor = true;
            // 
            // button164
            // 
            button164.Location = new System.Drawing.Point(579, 6);
            button164.Name = "button164";
            button164.Size = new System.Drawing.Size(69, 22);
            button164.TabIndex = 29;
            button164.Text = "重新汇总";
            toolTip1.SetToolTip(this.button164, "重新汇总主要工程量");
            button164.UseVisualStyleBackColor = true;
            button164.Click += new System.EventHandler(this.button164_Click);
            // 
            // button149
            // 
            button149.Location = new System.Drawing.Point(647, 6);
            button149.Name = "button149";
            button149.Size = new System.Drawing.Size(45, 22);
            button149.TabIndex = 28;
            button149.Text = "删除";
            button149.UseVisualStyleBackColor = true;
            button149.Click += new System.EventHandler(this.button149_Click);
            // 
            // button147
            // 
            button147.Location = new System.Drawing.Point(691, 6);
            button147.Name = "button147";
            button147.Size = new System.Drawing.Size(45, 22);
            button147.TabIndex = 26;
            button147.Text = "保存";
            button147.UseVisualStyleBackColor = true;
            button147.Click += new System.EventHandler(this.button147_Click);
            // 
            // dataGridView21
            // 
            dataGridViewCellStyle100.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle100.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle100.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle100.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle100.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle100.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle100.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView21.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle100;
            dataGridView21.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView21.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumn110,
            dataGridViewTextBoxColumn111});
            dataGridView21.Location = new System.Drawing.Point(3, 28);
            dataGridView21.Name = "dataGridView21";
            dataGridView21.RowHeadersVisible = false;
            dataGridView21.RowTemplate.Height = 23;
            dataGridView21.Size = new System.Drawing.Size(733, 551);
            dataGridView21.TabIndex = 25;
            // 
            // dataGridViewTextBoxColumn110
            // 
            dataGridViewCellStyle101.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn110.DefaultCellStyle = dataGridViewCellStyle101;
            dataGridViewTextBoxColumn110.DividerWidth = 1;
            dataGridViewTextBoxColumn110.FillWeight = 20F;
            dataGridViewTextBoxColumn110.HeaderText = "序号";
            dataGridViewTextBoxColumn110.Name = "dataGridViewTextBoxColumn110";
            dataGridViewTextBoxColumn110.Width = 30;
            // 
            // dataGridViewTextBoxColumn111
            // 
            dataGridViewTextBoxColumn111.DividerWidth = 1;
            dataGridViewTextBoxColumn111.HeaderText = "项目";
            dataGridViewTextBoxColumn111.Name = "dataGridViewTextBoxColumn111";
            // 
            // label148
            // 
            label148.AutoSize = true;
            label148.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label148.Location = new System.Drawing.Point(283, 5);
            label148.Name = "label148";
            label148.Size = new System.Drawing.Size(169, 19);
            label148.TabIndex = 24;
            label148.Text = "主要工程量汇总表";
            // 
            // tabPage32
            // 
            tabPage32.Controls.Add(button157);
            tabPage32.Controls.Add(button158);
            tabPage32.Controls.Add(dataGridView22);
            tabPage32.Controls.Add(label147);
            tabPage32.Location = new System.Drawing.Point(4, 22);
            tabPage32.Name = "tabPage32";
            tabPage32.Size = new System.Drawing.Size(1337, 582);
            tabPage32.TabIndex = 6;
            tabPage32.Text = "主要材料量";
            toolTip1.SetToolTip(this.tabPage32, "主要材料量汇总表");
            tabPage32.UseVisualStyleBackColor = true;
            // 
            // button157
            // 
            button157.Location = new System.Drawing.Point(623, 6);
            button157.Name = "button157";
            button157.Size = new System.Drawing.Size(69, 22);
            button157.TabIndex = 32;
            button157.Text = "重新汇总";
            toolTip1.SetToolTip(this.button157, "重新汇总主要工程量");
            button157.UseVisualStyleBackColor = true;
            button157.Click += new System.EventHandler(this.button157_Click);
            // 
            // button158
            // 
            button158.Location = new System.Drawing.Point(691, 6);
            button158.Name = "button158";
            button158.Size = new System.Drawing.Size(45, 22);
            button158.TabIndex = 31;
            button158.Text = "保存";
            button158.UseVisualStyleBackColor = true;
            button158.Click += new System.EventHandler(this.button158_Click);
            // 
            // dataGridView22
            // 
            dataGridViewCellStyle102.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle102.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle102.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle102.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle102.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle102.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle102.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView22.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle102;
            dataGridView22.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView22.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumn112,
            dataGridViewTextBoxColumn113});
            dataGridView22.Location = new System.Drawing.Point(3, 28);
            dataGridView22.Name = "dataGridView22";
            dataGridView22.RowHeadersVisible = false;
            dataGridView22.RowTemplate.Height = 23;
            dataGridView22.Size = new System.Drawing.Size(733, 551);
            dataGridView22.TabIndex = 30;
            // 
            // dataGridViewTextBoxColumn112
            // 
            dataGridViewCellStyle103.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn112.DefaultCellStyle = dataGridViewCellStyle103;
            dataGridViewTextBoxColumn112.DividerWidth = 1;
            dataGridViewTextBoxColumn112.FillWeight = 20F;
            dataGridViewTextBoxColumn112.HeaderText = "序号";
            dataGridViewTextBoxColumn112.Name = "dataGridViewTextBoxColumn112";
            dataGridViewTextBoxColumn112.Width = 30;
            // 
            // dataGridViewTextBoxColumn113
            // 
            dataGridViewTextBoxColumn113.DividerWidth = 1;
            dataGridViewTextBoxColumn113.HeaderText = "项目";
            dataGridViewTextBoxColumn113.Name = "dataGridViewTextBoxColumn113";
            // 
            // label147
            // 
            label147.AutoSize = true;
            label147.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label147.Location = new System.Drawing.Point(283, 5);
            label147.Name = "label147";
            label147.Size = new System.Drawing.Size(169, 19);
            label147.TabIndex = 29;
            label147.Text = "主要材料量汇总表";
            // 
            // tabPage33
            // 
            tabPage33.Controls.Add(button163);
            tabPage33.Controls.Add(button162);
            tabPage33.Controls.Add(dataGridView23);
            tabPage33.Controls.Add(label149);
            tabPage33.Location = new System.Drawing.Point(4, 22);
            tabPage33.Name = "tabPage33";
            tabPage33.Size = new System.Drawing.Size(1337, 582);
            tabPage33.TabIndex = 7;
            tabPage33.Text = "工时数量";
            toolTip1.SetToolTip(this.tabPage33, "工时数量汇总表");
            tabPage33.UseVisualStyleBackColor = true;
            // 
            // button163
            // 
            button163.Location = new System.Drawing.Point(311, 6);
            button163.Name = "button163";
            button163.Size = new System.Drawing.Size(68, 22);
            button163.TabIndex = 37;
            button163.Text = "重新汇总";
            button163.UseVisualStyleBackColor = true;
            button163.Click += new System.EventHandler(this.button163_Click);
            // 
            // button162
            // 
            button162.Location = new System.Drawing.Point(378, 6);
            button162.Name = "button162";
            button162.Size = new System.Drawing.Size(45, 22);
            button162.TabIndex = 35;
            button162.Text = "保存";
            button162.UseVisualStyleBackColor = true;
            button162.Click += new System.EventHandler(this.button162_Click);
            // 
            // dataGridView23
            // 
            dataGridViewCellStyle104.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle104.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle104.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle104.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle104.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle104.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle104.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView23.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle104;
            dataGridView23.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView23.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            dataGridViewTextBoxColumn114,
            dataGridViewTextBoxColumn115,
            Column48,
            Column49});
            dataGridView23.Location = new System.Drawing.Point(3, 28);
            dataGridView23.Name = "dataGridView23";
            dataGridView23.RowHeadersVisible = false;
            dataGridView23.RowTemplate.Height = 23;
            dataGridView23.Size = new System.Drawing.Size(419, 551);
            dataGridView23.TabIndex = 34;
            // 
            // dataGridViewTextBoxColumn114
            // 
            dataGridViewCellStyle105.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn114.DefaultCellStyle = dataGridViewCellStyle105;
            dataGridViewTextBoxColumn114.DividerWidth = 1;
            dataGridViewTextBoxColumn114.FillWeight = 20F;
            dataGridViewTextBoxColumn114.HeaderText = "序号";
            dataGridViewTextBoxColumn114.Name = "dataGridViewTextBoxColumn114";
            dataGridViewTextBoxColumn114.Width = 30;
            // 
            // dataGridViewTextBoxColumn115
            // 
            dataGridViewTextBoxColumn115.DividerWidth = 1;
            dataGridViewTextBoxColumn115.HeaderText = "项目";
            dataGridViewTextBoxColumn115.Name = "dataGridViewTextBoxColumn115";
            // 
            // Column48
            // 
            Column48.DividerWidth = 1;
            Column48.HeaderText = "工时数量";
            Column48.Name = "Column48";
            // 
            // Column49
            // 
            Column49.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column49.DividerWidth = 1;
            Column49.HeaderText = "备注";
            Column49.Name = "Column49";
            // 
            // label149
            // 
            label149.AutoSize = true;
            label149.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label149.Location = new System.Drawing.Point(67, 6);
            label149.Name = "label149";
            label149.Size = new System.Drawing.Size(149, 19);
            label149.TabIndex = 33;
            label149.Text = "工时数量汇总表";
            // 
            // tabPage34
            // 
            tabPage34.Controls.Add(button161);
            tabPage34.Controls.Add(groupBox24);
            tabPage34.Location = new System.Drawing.Point(4, 22);
            tabPage34.Name = "tabPage34";
            tabPage34.Size = new System.Drawing.Size(1337, 582);
            tabPage34.TabIndex = 8;
            tabPage34.Text = "导出Excel";
            tabPage34.UseVisualStyleBackColor = true;
            // 
            // button161
            // 
            button161.Location = new System.Drawing.Point(173, 10);
            button161.Name = "button161";
            button161.Size = new System.Drawing.Size(71, 30);
            button161.TabIndex = 36;
            button161.Text = "导出Excel";
            button161.UseVisualStyleBackColor = true;
            button161.Click += new System.EventHandler(this.button161_Click);
            // 
            // groupBox24
            // 
            groupBox24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            groupBox24.Controls.Add(checkBox3);
            groupBox24.Controls.Add(checkBox8);
            groupBox24.Controls.Add(checkBox1);
            groupBox24.Controls.Add(checkBox7);
            groupBox24.Controls.Add(checkBox2);
            groupBox24.Controls.Add(checkBox6);
            groupBox24.Controls.Add(checkBox4);
            groupBox24.Controls.Add(checkBox5);
            groupBox24.Location = new System.Drawing.Point(3, 3);
            groupBox24.Name = "groupBox24";
            groupBox24.Size = new System.Drawing.Size(168, 221);
            groupBox24.TabIndex = 8;
            groupBox24.TabStop = false;
            groupBox24.Text = "概算附表";
            // 
            // checkBox3
            // 
            checkBox3.AutoSize = true;
            checkBox3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox3.Location = new System.Drawing.Point(6, 76);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new System.Drawing.Size(156, 16);
            checkBox3.TabIndex = 2;
            checkBox3.Text = "主要材料预算价格汇总表";
            checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox8
            // 
            checkBox8.AutoSize = true;
            checkBox8.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox8.Location = new System.Drawing.Point(54, 186);
            checkBox8.Name = "checkBox8";
            checkBox8.Size = new System.Drawing.Size(108, 16);
            checkBox8.TabIndex = 7;
            checkBox8.Text = "工时数量汇总表";
            checkBox8.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox1.Location = new System.Drawing.Point(30, 32);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(132, 16);
            checkBox1.TabIndex = 0;
            checkBox1.Text = "建筑工程单价汇总表";
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            checkBox7.AutoSize = true;
            checkBox7.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox7.Location = new System.Drawing.Point(42, 164);
            checkBox7.Name = "checkBox7";
            checkBox7.Size = new System.Drawing.Size(120, 16);
            checkBox7.TabIndex = 6;
            checkBox7.Text = "主要材料量汇总表";
            checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox2.Location = new System.Drawing.Point(30, 54);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new System.Drawing.Size(132, 16);
            checkBox2.TabIndex = 1;
            checkBox2.Text = "安装工程单价汇总表";
            checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            checkBox6.AutoSize = true;
            checkBox6.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox6.Location = new System.Drawing.Point(42, 142);
            checkBox6.Name = "checkBox6";
            checkBox6.Size = new System.Drawing.Size(120, 16);
            checkBox6.TabIndex = 5;
            checkBox6.Text = "主要工程量汇总表";
            checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            checkBox4.AutoSize = true;
            checkBox4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox4.Location = new System.Drawing.Point(6, 98);
            checkBox4.Name = "checkBox4";
            checkBox4.Size = new System.Drawing.Size(156, 16);
            checkBox4.TabIndex = 3;
            checkBox4.Text = "次要材料预算价格汇总表";
            checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            checkBox5.AutoSize = true;
            checkBox5.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox5.Location = new System.Drawing.Point(18, 120);
            checkBox5.Name = "checkBox5";
            checkBox5.Size = new System.Drawing.Size(144, 16);
            checkBox5.TabIndex = 4;
            checkBox5.Text = "施工机械台时费汇总表";
            checkBox5.UseVisualStyleBackColor = true;
            // 
            // tabPage35
            // 
            tabPage35.Controls.Add(button165);
            tabPage35.Controls.Add(groupBox25);
            tabPage35.Location = new System.Drawing.Point(4, 22);
            tabPage35.Name = "tabPage35";
            tabPage35.Padding = new System.Windows.Forms.Padding(3);
            tabPage35.Size = new System.Drawing.Size(1352, 661);
            tabPage35.TabIndex = 5;
            tabPage35.Text = "概算附件";
            tabPage35.UseVisualStyleBackColor = true;
            // 
            // button165
            // 
            button165.Location = new System.Drawing.Point(216, 16);
            button165.Name = "button165";
            button165.Size = new System.Drawing.Size(71, 30);
            button165.TabIndex = 10;
            button165.Text = "导出Excel";
            button165.UseVisualStyleBackColor = true;
            button165.Click += new System.EventHandler(this.button165_Click);
            // 
            // groupBox25
            // 
            groupBox25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            groupBox25.Controls.Add(checkBox17);
            groupBox25.Controls.Add(checkBox9);
            groupBox25.Controls.Add(checkBox11);
            groupBox25.Controls.Add(checkBox13);
            groupBox25.Controls.Add(checkBox14);
            groupBox25.Controls.Add(checkBox15);
            groupBox25.Controls.Add(checkBox16);
            groupBox25.Controls.Add(checkBox10);
            groupBox25.Controls.Add(checkBox12);
            groupBox25.Location = new System.Drawing.Point(6, 6);
            groupBox25.Name = "groupBox25";
            groupBox25.Size = new System.Drawing.Size(168, 221);
            groupBox25.TabIndex = 9;
            groupBox25.TabStop = false;
            groupBox25.Text = "概算附件";
            groupBox25.Enter += new System.EventHandler(this.groupBox25_Enter);
            // 
            // checkBox17
            // 
            checkBox17.AutoSize = true;
            checkBox17.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox17.Location = new System.Drawing.Point(28, 24);
            checkBox17.Name = "checkBox17";
            checkBox17.Size = new System.Drawing.Size(132, 16);
            checkBox17.TabIndex = 8;
            checkBox17.Text = "人工预算单价计算表";
            checkBox17.UseVisualStyleBackColor = true;
            // 
            // checkBox9
            // 
            checkBox9.AutoSize = true;
            checkBox9.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox9.Location = new System.Drawing.Point(28, 90);
            checkBox9.Name = "checkBox9";
            checkBox9.Size = new System.Drawing.Size(132, 16);
            checkBox9.TabIndex = 2;
            checkBox9.Text = "施工用电价格计算书";
            checkBox9.UseVisualStyleBackColor = true;
            // 
            // checkBox11
            // 
            checkBox11.AutoSize = true;
            checkBox11.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox11.Location = new System.Drawing.Point(4, 46);
            checkBox11.Name = "checkBox11";
            checkBox11.Size = new System.Drawing.Size(156, 16);
            checkBox11.TabIndex = 0;
            checkBox11.Text = "主要材料运输费用计算表";
            checkBox11.UseVisualStyleBackColor = true;
            // 
            // checkBox13
            // 
            checkBox13.AutoSize = true;
            checkBox13.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox13.Location = new System.Drawing.Point(4, 68);
            checkBox13.Name = "checkBox13";
            checkBox13.Size = new System.Drawing.Size(156, 16);
            checkBox13.TabIndex = 1;
            checkBox13.Text = "主要材料预算价格计算表";
            checkBox13.UseVisualStyleBackColor = true;
            // 
            // checkBox14
            // 
            checkBox14.AutoSize = true;
            checkBox14.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox14.Location = new System.Drawing.Point(16, 156);
            checkBox14.Name = "checkBox14";
            checkBox14.Size = new System.Drawing.Size(144, 16);
            checkBox14.TabIndex = 5;
            checkBox14.Text = "混凝土材料单价计算表";
            checkBox14.UseVisualStyleBackColor = true;
            // 
            // checkBox15
            // 
            checkBox15.AutoSize = true;
            checkBox15.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox15.Location = new System.Drawing.Point(28, 112);
            checkBox15.Name = "checkBox15";
            checkBox15.Size = new System.Drawing.Size(132, 16);
            checkBox15.TabIndex = 3;
            checkBox15.Text = "施工用水价格计算书";
            checkBox15.UseVisualStyleBackColor = true;
            // 
            // checkBox16
            // 
            checkBox16.AutoSize = true;
            checkBox16.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox16.Location = new System.Drawing.Point(28, 134);
            checkBox16.Name = "checkBox16";
            checkBox16.Size = new System.Drawing.Size(132, 16);
            checkBox16.TabIndex = 4;
            checkBox16.Text = "施工用风价格计算书";
            checkBox16.UseVisualStyleBackColor = true;
            // 
            // checkBox10
            // 
            checkBox10.AutoSize = true;
            checkBox10.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox10.Location = new System.Drawing.Point(52, 200);
            checkBox10.Name = "checkBox10";
            checkBox10.Size = new System.Drawing.Size(108, 16);
            checkBox10.TabIndex = 7;
            checkBox10.Text = "安装工程单价表";
            checkBox10.UseVisualStyleBackColor = true;
            // 
            // checkBox12
            // 
            checkBox12.AutoSize = true;
            checkBox12.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            checkBox12.Location = new System.Drawing.Point(52, 178);
            checkBox12.Name = "checkBox12";
            checkBox12.Size = new System.Drawing.Size(108, 16);
            checkBox12.TabIndex = 6;
            checkBox12.Text = "建筑工程单价表";
            checkBox12.UseVisualStyleBackColor = true;
            // 
            // tabPage36
            // 
            tabPage36.Controls.Add(textBox81);
            tabPage36.Controls.Add(textBox80);
            tabPage36.Controls.Add(button176);
            tabPage36.Controls.Add(textBox79);
            tabPage36.Controls.Add(button175);
            tabPage36.Controls.Add(button174);
            tabPage36.Controls.Add(button173);
            tabPage36.Controls.Add(button172);
            tabPage36.Controls.Add(textBox78);
            tabPage36.Controls.Add(label170);
            tabPage36.Controls.Add(textBox77);
            tabPage36.Controls.Add(label169);
            tabPage36.Controls.Add(button171);
            tabPage36.Controls.Add(button169);
            tabPage36.Controls.Add(button170);
            tabPage36.Controls.Add(label168);
            tabPage36.Controls.Add(comboBox2);
            tabPage36.Controls.Add(button168);
            tabPage36.Controls.Add(button167);
            tabPage36.Controls.Add(label167);
            tabPage36.Controls.Add(comboBox1);
            tabPage36.Controls.Add(label166);
            tabPage36.Controls.Add(textBox76);
            tabPage36.Controls.Add(label165);
            tabPage36.Controls.Add(textBox75);
            tabPage36.Controls.Add(label164);
            tabPage36.Controls.Add(textBox74);
            tabPage36.Controls.Add(label163);
            tabPage36.Controls.Add(textBox73);
            tabPage36.Controls.Add(label162);
            tabPage36.Controls.Add(label161);
            tabPage36.Controls.Add(label160);
            tabPage36.Controls.Add(textBox72);
            tabPage36.Controls.Add(label159);
            tabPage36.Controls.Add(textBox71);
            tabPage36.Controls.Add(label158);
            tabPage36.Controls.Add(textBox70);
            tabPage36.Controls.Add(label157);
            tabPage36.Controls.Add(label156);
            tabPage36.Controls.Add(label155);
            tabPage36.Controls.Add(textBox69);
            tabPage36.Controls.Add(label154);
            tabPage36.Controls.Add(textBox68);
            tabPage36.Controls.Add(label153);
            tabPage36.Controls.Add(textBox67);
            tabPage36.Controls.Add(label152);
            tabPage36.Controls.Add(button166);
            tabPage36.Location = new System.Drawing.Point(4, 22);
            tabPage36.Name = "tabPage36";
            tabPage36.Size = new System.Drawing.Size(1352, 661);
            tabPage36.TabIndex = 6;
            tabPage36.Text = "概算报告";
            tabPage36.UseVisualStyleBackColor = true;
            // 
            // textBox81
            // 
            textBox81.Location = new System.Drawing.Point(423, 28);
            textBox81.Name = "textBox81";
            textBox81.Size = new System.Drawing.Size(140, 21);
            textBox81.TabIndex = 46;
            textBox81.Text = "编制日期";
            // 
            // textBox80
            // 
            textBox80.Location = new System.Drawing.Point(171, 28);
            textBox80.Name = "textBox80";
            textBox80.Size = new System.Drawing.Size(249, 21);
            textBox80.TabIndex = 45;
            textBox80.Text = "编制单位";
            // 
            // button176
            // 
            button176.Location = new System.Drawing.Point(879, 398);
            button176.Name = "button176";
            button176.Size = new System.Drawing.Size(45, 22);
            button176.TabIndex = 44;
            button176.Text = "添加";
            button176.UseVisualStyleBackColor = true;
            button176.Click += new System.EventHandler(this.button176_Click);
            // 
            // textBox79
            // 
            textBox79.Location = new System.Drawing.Point(742, 423);
            textBox79.Multiline = true;
            textBox79.Name = "textBox79";
            textBox79.Size = new System.Drawing.Size(594, 34);
            textBox79.TabIndex = 43;
            // 
            // button175
            // 
            button175.Location = new System.Drawing.Point(868, 65);
            button175.Name = "button175";
            button175.Size = new System.Drawing.Size(45, 22);
            button175.TabIndex = 42;
            button175.Text = "添加";
            button175.UseVisualStyleBackColor = true;
            button175.Click += new System.EventHandler(this.button175_Click);
            // 
            // button174
            // 
            button174.Location = new System.Drawing.Point(149, 182);
            button174.Name = "button174";
            button174.Size = new System.Drawing.Size(40, 20);
            button174.TabIndex = 41;
            button174.Text = "添加";
            button174.UseVisualStyleBackColor = true;
            button174.Click += new System.EventHandler(this.button174_Click);
            // 
            // button173
            // 
            button173.Location = new System.Drawing.Point(149, 121);
            button173.Name = "button173";
            button173.Size = new System.Drawing.Size(40, 20);
            button173.TabIndex = 40;
            button173.Text = "添加";
            button173.UseVisualStyleBackColor = true;
            button173.Click += new System.EventHandler(this.button173_Click);
            // 
            // button172
            // 
            button172.Location = new System.Drawing.Point(193, 593);
            button172.Name = "button172";
            button172.Size = new System.Drawing.Size(57, 22);
            button172.TabIndex = 39;
            button172.Text = "费率表";
            button172.UseVisualStyleBackColor = true;
            button172.Click += new System.EventHandler(this.button172_Click);
            // 
            // textBox78
            // 
            textBox78.Location = new System.Drawing.Point(32, 202);
            textBox78.Multiline = true;
            textBox78.Name = "textBox78";
            textBox78.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            textBox78.Size = new System.Drawing.Size(691, 36);
            textBox78.TabIndex = 38;
            // 
            // label170
            // 
            label170.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label170.Location = new System.Drawing.Point(29, 186);
            label170.Name = "label170";
            label170.Size = new System.Drawing.Size(160, 20);
            label170.TabIndex = 37;
            label170.Text = "1.2、主要材料量";
            // 
            // textBox77
            // 
            textBox77.Location = new System.Drawing.Point(32, 141);
            textBox77.Multiline = true;
            textBox77.Name = "textBox77";
            textBox77.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            textBox77.Size = new System.Drawing.Size(691, 40);
            textBox77.TabIndex = 36;
            // 
            // label169
            // 
            label169.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label169.Location = new System.Drawing.Point(29, 125);
            label169.Name = "label169";
            label169.Size = new System.Drawing.Size(160, 20);
            label169.TabIndex = 35;
            label169.Text = "1.1、主要工程量";
            // 
            // button171
            // 
            button171.Location = new System.Drawing.Point(674, 25);
            button171.Name = "button171";
            button171.Size = new System.Drawing.Size(50, 25);
            button171.TabIndex = 34;
            button171.Text = "保存";
            button171.UseVisualStyleBackColor = true;
            button171.Click += new System.EventHandler(this.button171_Click);
            // 
            // button169
            // 
            button169.Location = new System.Drawing.Point(388, 419);
            button169.Name = "button169";
            button169.Size = new System.Drawing.Size(40, 22);
            button169.TabIndex = 33;
            button169.Text = "删除";
            button169.UseVisualStyleBackColor = true;
            button169.Click += new System.EventHandler(this.button169_Click);
            // 
            // button170
            // 
            button170.Location = new System.Drawing.Point(349, 419);
            button170.Name = "button170";
            button170.Size = new System.Drawing.Size(40, 22);
            button170.TabIndex = 32;
            button170.Text = "添加";
            button170.UseVisualStyleBackColor = true;
            button170.Click += new System.EventHandler(this.button170_Click);
            // 
            // label168
            // 
            label168.Location = new System.Drawing.Point(162, 423);
            label168.Name = "label168";
            label168.Size = new System.Drawing.Size(71, 17);
            label168.TabIndex = 31;
            label168.Text = "选择省份：";
            // 
            // comboBox2
            // 
            comboBox2.FormattingEnabled = true;
            comboBox2.Location = new System.Drawing.Point(234, 420);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new System.Drawing.Size(115, 20);
            comboBox2.TabIndex = 30;
            comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // button168
            // 
            button168.Location = new System.Drawing.Point(388, 352);
            button168.Name = "button168";
            button168.Size = new System.Drawing.Size(40, 22);
            button168.TabIndex = 29;
            button168.Text = "删除";
            button168.UseVisualStyleBackColor = true;
            button168.Click += new System.EventHandler(this.button168_Click);
            // 
            // button167
            // 
            button167.Location = new System.Drawing.Point(349, 352);
            button167.Name = "button167";
            button167.Size = new System.Drawing.Size(40, 22);
            button167.TabIndex = 28;
            button167.Text = "添加";
            button167.UseVisualStyleBackColor = true;
            button167.Click += new System.EventHandler(this.button167_Click);
            // 
            // label167
            // 
            label167.Location = new System.Drawing.Point(162, 356);
            label167.Name = "label167";
            label167.Size = new System.Drawing.Size(71, 17);
            label167.TabIndex = 27;
            label167.Text = "选择省份：";
            // 
            // comboBox1
            // 
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new System.Drawing.Point(234, 353);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(115, 20);
            comboBox1.TabIndex = 26;
            comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label166
            // 
            label166.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label166.Location = new System.Drawing.Point(739, 402);
            label166.Name = "label166";
            label166.Size = new System.Drawing.Size(156, 18);
            label166.TabIndex = 25;
            label166.Text = "(4)风、水、电价格";
            // 
            // textBox76
            // 
            textBox76.Location = new System.Drawing.Point(742, 334);
            textBox76.Multiline = true;
            textBox76.Name = "textBox76";
            textBox76.Size = new System.Drawing.Size(594, 60);
            textBox76.TabIndex = 24;
            // 
            // label165
            // 
            label165.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label165.Location = new System.Drawing.Point(739, 313);
            label165.Name = "label165";
            label165.Size = new System.Drawing.Size(156, 18);
            label165.TabIndex = 23;
            label165.Text = "(3)其他材料预算价格";
            // 
            // textBox75
            // 
            textBox75.Location = new System.Drawing.Point(742, 334);
            textBox75.Multiline = true;
            textBox75.Name = "textBox75";
            textBox75.Size = new System.Drawing.Size(594, 60);
            textBox75.TabIndex = 22;
            // 
            // label164
            // 
            label164.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            label164.Location = new System.Drawing.Point(739, 160);
            label164.Name = "label164";
            label164.Size = new System.Drawing.Size(156, 18);
        }
}
}

#pragma warning restore 1591
