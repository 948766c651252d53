/*
 * Designer layout for part of the estimate form: the generator, pump, water-price,
 * electricity-price and concrete-material sections, with their inputs, tooltips and event wiring.
 */
#pragma warning disable 108, 114, 1591

namespace 造价
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
		private void InitializeComponentPart5()
        {
			this.groupBox19.Controls.Add(this.label95);
            this.groupBox19.Location = new System.Drawing.Point(3, 3);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(429, 57);
            this.groupBox19.TabIndex = 1;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "发电机台时费";
            // 
            // button54
            // 
            this.button54.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button54.Location = new System.Drawing.Point(194, 30);
            this.button54.Name = "button54";
            this.button54.Size = new System.Drawing.Size(29, 23);
            this.button54.TabIndex = 21;
            this.button54.Text = "-";
            this.button54.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button54.UseVisualStyleBackColor = true;
            this.button54.Click += new System.EventHandler(this.button54_Click);
            // 
            // label90
            // 
            this.label90.Location = new System.Drawing.Point(333, 15);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(98, 13);
            this.label90.TabIndex = 20;
            this.label90.Text = "总排气量m³/min：";
            // 
            // textBox59
            // 
            this.textBox59.Location = new System.Drawing.Point(329, 31);
            this.textBox59.Name = "textBox59";
            this.textBox59.Size = new System.Drawing.Size(97, 21);
            this.textBox59.TabIndex = 19;
            // 
            // label91
            // 
            this.label91.Location = new System.Drawing.Point(88, 16);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(53, 12);
            this.label91.TabIndex = 18;
            this.label91.Text = "台时费：";
            // 
            // textBox60
            // 
            this.textBox60.Location = new System.Drawing.Point(91, 31);
            this.textBox60.Name = "textBox60";
            this.textBox60.Size = new System.Drawing.Size(39, 21);
            this.textBox60.TabIndex = 17;
            // 
            // button55
            // 
            this.button55.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button55.Location = new System.Drawing.Point(166, 30);
            this.button55.Name = "button55";
            this.button55.Size = new System.Drawing.Size(29, 23);
            this.button55.TabIndex = 16;
            this.button55.Text = "+";
            this.button55.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button55.UseVisualStyleBackColor = true;
            this.button55.Click += new System.EventHandler(this.button55_Click);
            // 
            // label92
            // 
            this.label92.Location = new System.Drawing.Point(222, 15);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(117, 14);
            this.label92.TabIndex = 15;
            this.label92.Text = "总台时费(元/台时)";
            // 
            // textBox61
            // 
            this.textBox61.Location = new System.Drawing.Point(224, 31);
            this.textBox61.Name = "textBox61";
            this.textBox61.Size = new System.Drawing.Size(104, 21);
            this.textBox61.TabIndex = 14;
            // 
            // label93
            // 
            this.label93.Location = new System.Drawing.Point(127, 35);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(13, 12);
            this.label93.TabIndex = 13;
            this.label93.Text = "×";
            // 
            // label94
            // 
            this.label94.Location = new System.Drawing.Point(138, 16);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(41, 12);
            this.label94.TabIndex = 10;
            this.label94.Text = "台数：";
            // 
            // textBox62
            // 
            this.textBox62.Location = new System.Drawing.Point(141, 31);
            this.textBox62.Name = "textBox62";
            this.textBox62.Size = new System.Drawing.Size(24, 21);
            this.textBox62.TabIndex = 9;
            this.textBox62.TextChanged += new System.EventHandler(this.textBox62_TextChanged);
            // 
            // comboBox18
            // 
            this.comboBox18.DropDownWidth = 260;
            this.comboBox18.FormattingEnabled = true;
            this.comboBox18.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox18.Location = new System.Drawing.Point(4, 32);
            this.comboBox18.Name = "comboBox18";
            this.comboBox18.Size = new System.Drawing.Size(86, 20);
            this.comboBox18.TabIndex = 8;
            this.comboBox18.SelectedIndexChanged += new System.EventHandler(this.comboBox18_SelectedIndexChanged);
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(6, 17);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(77, 12);
            this.label95.TabIndex = 7;
            this.label95.Text = "空气压缩机：";
            // 
            // comboBox14
            // 
            this.comboBox14.DropDownWidth = 120;
            this.comboBox14.FormattingEnabled = true;
            this.comboBox14.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox14.Location = new System.Drawing.Point(591, 3);
            this.comboBox14.Name = "comboBox14";
            this.comboBox14.Size = new System.Drawing.Size(27, 20);
            this.comboBox14.TabIndex = 15;
            this.comboBox14.Visible = false;
            // 
            // comboBox15
            // 
            this.comboBox15.DropDownWidth = 120;
            this.comboBox15.FormattingEnabled = true;
            this.comboBox15.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox15.Location = new System.Drawing.Point(567, 3);
            this.comboBox15.Name = "comboBox15";
            this.comboBox15.Size = new System.Drawing.Size(24, 20);
            this.comboBox15.TabIndex = 14;
            this.comboBox15.Visible = false;
            // 
            // comboBox19
            // 
            this.comboBox19.FormattingEnabled = true;
            this.comboBox19.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox19.Location = new System.Drawing.Point(77, 6);
            this.comboBox19.Name = "comboBox19";
            this.comboBox19.Size = new System.Drawing.Size(264, 20);
            this.comboBox19.TabIndex = 13;
            this.comboBox19.SelectedIndexChanged += new System.EventHandler(this.comboBox19_SelectedIndexChanged);
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(3, 9);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(77, 12);
            this.label65.TabIndex = 12;
            this.label65.Text = "机械定额库：";
            // 
            // tabPage17
            // 
            this.tabPage17.Controls.Add(this.comboBox20);
            this.tabPage17.Controls.Add(this.comboBox21);
            this.tabPage17.Controls.Add(this.label63);
            this.tabPage17.Controls.Add(this.groupBox12);
            this.tabPage17.Location = new System.Drawing.Point(4, 22);
            this.tabPage17.Name = "tabPage17";
            this.tabPage17.Size = new System.Drawing.Size(858, 550);
            this.tabPage17.TabIndex = 4;
            this.tabPage17.Text = "水价";
            this.tabPage17.UseVisualStyleBackColor = true;
            // 
            // comboBox20
            // 
            this.comboBox20.DropDownWidth = 120;
            this.comboBox20.FormattingEnabled = true;
            this.comboBox20.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox20.Location = new System.Drawing.Point(478, 8);
            this.comboBox20.Name = "comboBox20";
            this.comboBox20.Size = new System.Drawing.Size(27, 20);
            this.comboBox20.TabIndex = 18;
            this.comboBox20.Visible = false;
            // 
            // comboBox21
            // 
            this.comboBox21.FormattingEnabled = true;
            this.comboBox21.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox21.Location = new System.Drawing.Point(77, 5);
            this.comboBox21.Name = "comboBox21";
            this.comboBox21.Size = new System.Drawing.Size(246, 20);
            this.comboBox21.TabIndex = 17;
            this.comboBox21.SelectedIndexChanged += new System.EventHandler(this.comboBox21_SelectedIndexChanged);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(3, 8);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(77, 12);
            this.label63.TabIndex = 16;
            this.label63.Text = "机械定额库：";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.label64);
            this.groupBox12.Controls.Add(this.textBox40);
            this.groupBox12.Controls.Add(this.groupBox13);
            this.groupBox12.Controls.Add(this.groupBox14);
            this.groupBox12.Controls.Add(this.label58);
            this.groupBox12.Controls.Add(this.textBox36);
            this.groupBox12.Controls.Add(this.label59);
            this.groupBox12.Controls.Add(this.textBox37);
            this.groupBox12.Controls.Add(this.label60);
            this.groupBox12.Controls.Add(this.textBox38);
            this.groupBox12.Controls.Add(this.label57);
            this.groupBox12.Controls.Add(this.textBox35);
            this.groupBox12.Controls.Add(this.button60);
            this.groupBox12.Controls.Add(this.label46);
            this.groupBox12.Controls.Add(this.button61);
            this.groupBox12.Controls.Add(this.textBox26);
            this.groupBox12.Controls.Add(this.label53);
            this.groupBox12.Controls.Add(this.textBox32);
            this.groupBox12.Controls.Add(this.label54);
            this.groupBox12.Controls.Add(this.label55);
            this.groupBox12.Controls.Add(this.textBox34);
            this.groupBox12.Controls.Add(this.comboBox22);
            this.groupBox12.Controls.Add(this.label56);
            this.groupBox12.Location = new System.Drawing.Point(3, 28);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(520, 113);
            this.groupBox12.TabIndex = 2;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "水泵台时费";
            // 
            // label64
            // 
            this.label64.Location = new System.Drawing.Point(136, 14);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(99, 15);
            this.label64.TabIndex = 37;
            this.label64.Text = "额定流量(m³/h)：";
            // 
            // textBox40
            // 
            this.textBox40.Location = new System.Drawing.Point(138, 31);
            this.textBox40.Name = "textBox40";
            this.textBox40.Size = new System.Drawing.Size(83, 21);
            this.textBox40.TabIndex = 36;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.button56);
            this.groupBox13.Controls.Add(this.label61);
            this.groupBox13.Controls.Add(this.textBox39);
            this.groupBox13.Controls.Add(this.label62);
            this.groupBox13.Location = new System.Drawing.Point(292, 58);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(154, 50);
            this.groupBox13.TabIndex = 35;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "计算结果";
            // 
            // button56
            // 
            this.button56.Location = new System.Drawing.Point(6, 26);
            this.button56.Name = "button56";
            this.button56.Size = new System.Drawing.Size(40, 22);
            this.button56.TabIndex = 13;
            this.button56.Text = "计算";
            this.button56.UseVisualStyleBackColor = true;
            this.button56.Click += new System.EventHandler(this.button56_Click);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(116, 32);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(35, 12);
            this.label61.TabIndex = 12;
            this.label61.Text = "元/m³";
            // 
            // textBox39
            // 
            this.textBox39.Location = new System.Drawing.Point(47, 26);
            this.textBox39.Name = "textBox39";
            this.textBox39.ReadOnly = true;
            this.textBox39.Size = new System.Drawing.Size(63, 21);
            this.textBox39.TabIndex = 1;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(59, 10);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(41, 12);
            this.label62.TabIndex = 0;
            this.label62.Text = "水价：";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.button57);
            this.groupBox14.Controls.Add(this.button58);
            this.groupBox14.Controls.Add(this.button59);
            this.groupBox14.Location = new System.Drawing.Point(449, 19);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(65, 89);
            this.groupBox14.TabIndex = 15;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "计算书";
            // 
            // button57
            // 
            this.button57.Location = new System.Drawing.Point(8, 19);
            this.button57.Name = "button57";
            this.button57.Size = new System.Drawing.Size(51, 22);
            this.button57.TabIndex = 16;
            this.button57.Text = "生成";
            this.button57.UseVisualStyleBackColor = true;
            this.button57.Click += new System.EventHandler(this.button57_Click);
            // 
            // button58
            // 
            this.button58.Location = new System.Drawing.Point(8, 65);
            this.button58.Name = "button58";
            this.button58.Size = new System.Drawing.Size(51, 22);
            this.button58.TabIndex = 15;
            this.button58.Text = "打印";
            this.button58.UseVisualStyleBackColor = true;
            // 
            // button59
            // 
            this.button59.Location = new System.Drawing.Point(8, 42);
            this.button59.Name = "button59";
            this.button59.Size = new System.Drawing.Size(51, 22);
            this.button59.TabIndex = 14;
            this.button59.Text = "浏览";
            this.button59.UseVisualStyleBackColor = true;
            // 
            // label58
            // 
            this.label58.Location = new System.Drawing.Point(192, 70);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(89, 12);
            this.label58.TabIndex = 34;
            this.label58.Text = "维修摊销费：";
            // 
            // textBox36
            // 
            this.textBox36.Location = new System.Drawing.Point(187, 86);
            this.textBox36.Name = "textBox36";
            this.textBox36.Size = new System.Drawing.Size(81, 21);
            this.textBox36.TabIndex = 33;
            this.toolTip1.SetToolTip(this.textBox36, "取0.04～0.05元/m3");
            // 
            // label59
            // 
            this.label59.Location = new System.Drawing.Point(109, 70);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(71, 12);
            this.label59.TabIndex = 32;
            this.label59.Text = "供水损耗率%：";
            // 
            // textBox37
            // 
            this.textBox37.Location = new System.Drawing.Point(104, 86);
            this.textBox37.Name = "textBox37";
            this.textBox37.Size = new System.Drawing.Size(82, 21);
            this.textBox37.TabIndex = 31;
            this.toolTip1.SetToolTip(this.textBox37, "取 6%～10%");
            // 
            // label60
            // 
            this.label60.Location = new System.Drawing.Point(10, 69);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(109, 12);
            this.label60.TabIndex = 30;
            this.label60.Text = "能量利用系数K：";
            // 
            // textBox38
            // 
            this.textBox38.Location = new System.Drawing.Point(3, 86);
            this.textBox38.Name = "textBox38";
            this.textBox38.Size = new System.Drawing.Size(100, 21);
            this.textBox38.TabIndex = 29;
            this.toolTip1.SetToolTip(this.textBox38, "取0.75～0.85");
            // 
            // label57
            // 
            this.label57.Location = new System.Drawing.Point(346, 16);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(105, 13);
            this.label57.TabIndex = 24;
            this.label57.Text = "额定总流量(m³/h)：";
            // 
            // textBox35
            // 
            this.textBox35.Location = new System.Drawing.Point(341, 32);
            this.textBox35.Name = "textBox35";
            this.textBox35.Size = new System.Drawing.Size(105, 21);
            this.textBox35.TabIndex = 23;
            // 
            // button60
            // 
            this.button60.Location = new System.Drawing.Point(262, 40);
            this.button60.Name = "button60";
            this.button60.Size = new System.Drawing.Size(20, 16);
            this.button60.TabIndex = 22;
            this.button60.Text = "-";
            this.button60.UseVisualStyleBackColor = true;
            this.button60.Click += new System.EventHandler(this.button60_Click);
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(90, 16);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(53, 12);
            this.label46.TabIndex = 18;
            this.label46.Text = "台时费：";
            // 
            // button61
            // 
            this.button61.Location = new System.Drawing.Point(262, 25);
            this.button61.Name = "button61";
            this.button61.Size = new System.Drawing.Size(20, 16);
            this.button61.TabIndex = 21;
            this.button61.Text = "+";
            this.button61.UseVisualStyleBackColor = true;
            this.button61.Click += new System.EventHandler(this.button61_Click);
            // 
            // textBox26
            // 
            this.textBox26.Location = new System.Drawing.Point(91, 31);
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new System.Drawing.Size(45, 21);
            this.textBox26.TabIndex = 17;
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(281, 16);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(65, 12);
            this.label53.TabIndex = 15;
            this.label53.Text = "总台时费：";
            // 
            // textBox32
            // 
            this.textBox32.Location = new System.Drawing.Point(283, 32);
            this.textBox32.Name = "textBox32";
            this.textBox32.Size = new System.Drawing.Size(56, 21);
            this.textBox32.TabIndex = 14;
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(222, 36);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(13, 12);
            this.label54.TabIndex = 13;
            this.label54.Text = "×";
            // 
            // label55
            // 
            this.label55.Location = new System.Drawing.Point(233, 17);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(41, 12);
            this.label55.TabIndex = 10;
            this.label55.Text = "台数：";
            // 
            // textBox34
            // 
            this.textBox34.Location = new System.Drawing.Point(236, 32);
            this.textBox34.Name = "textBox34";
            this.textBox34.Size = new System.Drawing.Size(24, 21);
            this.textBox34.TabIndex = 9;
            this.textBox34.TextChanged += new System.EventHandler(this.textBox34_TextChanged);
            // 
            // comboBox22
            // 
            this.comboBox22.DropDownWidth = 160;
            this.comboBox22.FormattingEnabled = true;
            this.comboBox22.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox22.Location = new System.Drawing.Point(4, 32);
            this.comboBox22.Name = "comboBox22";
            this.comboBox22.Size = new System.Drawing.Size(86, 20);
            this.comboBox22.TabIndex = 8;
            this.toolTip1.SetToolTip(this.comboBox22, "在算水泵台时费之前先计算外购电价，因为水泵的台时费要用到电价");
            this.comboBox22.SelectedIndexChanged += new System.EventHandler(this.comboBox22_SelectedIndexChanged);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(6, 17);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(41, 12);
            this.label56.TabIndex = 7;
            this.label56.Text = "水泵：";
            // 
            // tabPage18
            // 
            this.tabPage18.Controls.Add(this.comboBox23);
            this.tabPage18.Controls.Add(this.comboBox24);
            this.tabPage18.Controls.Add(this.comboBox25);
            this.tabPage18.Controls.Add(this.label50);
            this.tabPage18.Controls.Add(this.groupBox8);
            this.tabPage18.Controls.Add(this.groupBox5);
            this.tabPage18.Controls.Add(this.groupBox1);
            this.tabPage18.Location = new System.Drawing.Point(4, 22);
            this.tabPage18.Name = "tabPage18";
            this.tabPage18.Size = new System.Drawing.Size(858, 550);
            this.tabPage18.TabIndex = 5;
            this.tabPage18.Text = "电价";
            this.tabPage18.UseVisualStyleBackColor = true;
            // 
            // comboBox23
            // 
            this.comboBox23.DropDownWidth = 120;
            this.comboBox23.FormattingEnabled = true;
            this.comboBox23.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox23.Location = new System.Drawing.Point(591, 0);
            this.comboBox23.Name = "comboBox23";
            this.comboBox23.Size = new System.Drawing.Size(27, 20);
            this.comboBox23.TabIndex = 11;
            this.comboBox23.Visible = false;
            // 
            // comboBox24
            // 
            this.comboBox24.DropDownWidth = 120;
            this.comboBox24.FormattingEnabled = true;
            this.comboBox24.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox24.Location = new System.Drawing.Point(567, 0);
            this.comboBox24.Name = "comboBox24";
            this.comboBox24.Size = new System.Drawing.Size(24, 20);
            this.comboBox24.TabIndex = 10;
            this.comboBox24.Visible = false;
            // 
            // comboBox25
            // 
            this.comboBox25.FormattingEnabled = true;
            this.comboBox25.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox25.Location = new System.Drawing.Point(77, 3);
            this.comboBox25.Name = "comboBox25";
            this.comboBox25.Size = new System.Drawing.Size(264, 20);
            this.comboBox25.TabIndex = 9;
            this.comboBox25.SelectedIndexChanged += new System.EventHandler(this.comboBox25_SelectedIndexChanged);
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(3, 6);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(77, 12);
            this.label50.TabIndex = 8;
            this.label50.Text = "机械定额库：";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.groupBox11);
            this.groupBox8.Controls.Add(this.groupBox10);
            this.groupBox8.Controls.Add(this.groupBox9);
            this.groupBox8.Location = new System.Drawing.Point(377, 26);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(235, 124);
            this.groupBox8.TabIndex = 3;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "综合电价";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.button62);
            this.groupBox11.Controls.Add(this.button63);
            this.groupBox11.Controls.Add(this.button64);
            this.groupBox11.Location = new System.Drawing.Point(6, 82);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(224, 41);
            this.groupBox11.TabIndex = 14;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "计算书";
            // 
            // button62
            // 
            this.button62.Location = new System.Drawing.Point(69, 18);
            this.button62.Name = "button62";
            this.button62.Size = new System.Drawing.Size(51, 22);
            this.button62.TabIndex = 16;
            this.button62.Text = "生成";
            this.button62.UseVisualStyleBackColor = true;
            this.button62.Click += new System.EventHandler(this.button62_Click);
            // 
            // button63
            // 
            this.button63.Location = new System.Drawing.Point(171, 18);
            this.button63.Name = "button63";
            this.button63.Size = new System.Drawing.Size(51, 22);
            this.button63.TabIndex = 15;
            this.button63.Text = "打印";
            this.button63.UseVisualStyleBackColor = true;
            // 
            // button64
            // 
            this.button64.Location = new System.Drawing.Point(120, 18);
            this.button64.Name = "button64";
            this.button64.Size = new System.Drawing.Size(51, 22);
            this.button64.TabIndex = 14;
            this.button64.Text = "浏览";
            this.button64.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.button65);
            this.groupBox10.Controls.Add(this.label51);
            this.groupBox10.Controls.Add(this.textBox33);
            this.groupBox10.Controls.Add(this.label52);
            this.groupBox10.Location = new System.Drawing.Point(80, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(151, 73);
            this.groupBox10.TabIndex = 13;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "计算结果";
            // 
            // button65
            // 
            this.button65.Location = new System.Drawing.Point(102, 8);
            this.button65.Name = "button65";
            this.button65.Size = new System.Drawing.Size(40, 22);
            this.button65.TabIndex = 13;
            this.button65.Text = "计算";
            this.button65.UseVisualStyleBackColor = true;
            this.button65.Click += new System.EventHandler(this.button65_Click);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(82, 45);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(49, 12);
            this.label51.TabIndex = 12;
            this.label51.Text = "元/kw▪h";
            // 
            // textBox33
            // 
            this.textBox33.Location = new System.Drawing.Point(13, 39);
            this.textBox33.Name = "textBox33";
            this.textBox33.ReadOnly = true;
            this.textBox33.Size = new System.Drawing.Size(63, 21);
            this.textBox33.TabIndex = 1;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(12, 20);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(65, 12);
            this.label52.TabIndex = 0;
            this.label52.Text = "综合电价：";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.textBox7);
            this.groupBox9.Controls.Add(this.label24);
            this.groupBox9.Controls.Add(this.textBox12);
            this.groupBox9.Controls.Add(this.label17);
            this.groupBox9.Location = new System.Drawing.Point(3, 17);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(76, 62);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "比例(%)";
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(46, 14);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(25, 21);
            this.textBox7.TabIndex = 14;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(0, 41);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(41, 12);
            this.label24.TabIndex = 46;
            this.label24.Text = "自发电";
            // 
            // textBox12
            // 
            this.textBox12.Location = new System.Drawing.Point(46, 37);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new System.Drawing.Size(25, 21);
            this.textBox12.TabIndex = 47;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(0, 18);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 13;
            this.label17.Text = "外购电";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tabControl5);
            this.groupBox5.Location = new System.Drawing.Point(5, 154);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(607, 155);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "自发电价";
            // 
            // tabControl5
            // 
            this.tabControl5.Controls.Add(this.tabPage19);
            this.tabControl5.Controls.Add(this.tabPage20);
            this.tabControl5.Location = new System.Drawing.Point(7, 18);
            this.tabControl5.Name = "tabControl5";
            this.tabControl5.SelectedIndex = 0;
            this.tabControl5.Size = new System.Drawing.Size(595, 133);
            this.tabControl5.TabIndex = 0;
            // 
            // tabPage19
            // 
            this.tabPage19.Controls.Add(this.label41);
            this.tabPage19.Controls.Add(this.button66);
            this.tabPage19.Controls.Add(this.textBox22);
            this.tabPage19.Controls.Add(this.label45);
            this.tabPage19.Controls.Add(this.label35);
            this.tabPage19.Controls.Add(this.textBox18);
            this.tabPage19.Controls.Add(this.label42);
            this.tabPage19.Controls.Add(this.textBox23);
            this.tabPage19.Controls.Add(this.label43);
            this.tabPage19.Controls.Add(this.textBox24);
            this.tabPage19.Controls.Add(this.label44);
            this.tabPage19.Controls.Add(this.textBox25);
            this.tabPage19.Controls.Add(this.groupBox7);
            this.tabPage19.Controls.Add(this.groupBox6);
            this.tabPage19.Location = new System.Drawing.Point(4, 22);
            this.tabPage19.Name = "tabPage19";
            this.tabPage19.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage19.Size = new System.Drawing.Size(587, 107);
            this.tabPage19.TabIndex = 0;
            this.tabPage19.Text = "水泵冷却";
            this.tabPage19.UseVisualStyleBackColor = true;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(539, 89);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(49, 12);
            this.label41.TabIndex = 12;
            this.label41.Text = "元/kw▪h";
            // 
            // button66
            // 
            this.button66.Location = new System.Drawing.Point(418, 82);
            this.button66.Name = "button66";
            this.button66.Size = new System.Drawing.Size(40, 22);
            this.button66.TabIndex = 13;
            this.button66.Text = "计算";
            this.button66.UseVisualStyleBackColor = true;
            this.button66.Click += new System.EventHandler(this.button66_Click);
            // 
            // textBox22
            // 
            this.textBox22.Location = new System.Drawing.Point(470, 83);
            this.textBox22.Name = "textBox22";
            this.textBox22.ReadOnly = true;
            this.textBox22.Size = new System.Drawing.Size(63, 21);
            this.textBox22.TabIndex = 1;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(469, 68);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(65, 12);
            this.label45.TabIndex = 0;
            this.label45.Text = "自发电价：";
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(221, 68);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(109, 12);
            this.label35.TabIndex = 32;
            this.label35.Text = "维修摊销(元/kw▪h)";
            // 
            // textBox18
            // 
            this.textBox18.Location = new System.Drawing.Point(223, 84);
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new System.Drawing.Size(101, 21);
            this.textBox18.TabIndex = 31;
            this.toolTip1.SetToolTip(this.textBox18, "一般供电设施维修摊销费取0.04～0.05元/（kw•h）");
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(153, 68);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(71, 12);
            this.label42.TabIndex = 28;
            this.label42.Text = "线路损耗%：";
            // 
            // textBox23
            // 
            this.textBox23.Location = new System.Drawing.Point(150, 84);
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new System.Drawing.Size(72, 21);
            this.textBox23.TabIndex = 27;
            this.toolTip1.SetToolTip(this.textBox23, "低压损耗指变配电设备及配电线路损耗率，可按4％～7％计取");
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(80, 68);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(71, 12);
            this.label43.TabIndex = 26;
            this.label43.Text = "厂用电率%：";
            // 
            // textBox24
            // 
            this.textBox24.Location = new System.Drawing.Point(77, 84);
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new System.Drawing.Size(72, 21);
            this.textBox24.TabIndex = 25;
            this.toolTip1.SetToolTip(this.textBox24, "厂用电率取3%～5%，不要输入%");
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(7, 67);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(71, 12);
            this.label44.TabIndex = 24;
            this.label44.Text = "出力系数K：";
            // 
            // textBox25
            // 
            this.textBox25.Location = new System.Drawing.Point(4, 84);
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new System.Drawing.Size(72, 21);
            this.textBox25.TabIndex = 23;
            this.toolTip1.SetToolTip(this.textBox25, "发电机出力系数一般取0.8～0.85");
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.button67);
            this.groupBox7.Controls.Add(this.label36);
            this.groupBox7.Controls.Add(this.button68);
            this.groupBox7.Controls.Add(this.textBox19);
            this.groupBox7.Controls.Add(this.label37);
            this.groupBox7.Controls.Add(this.textBox20);
            this.groupBox7.Controls.Add(this.label38);
            this.groupBox7.Controls.Add(this.label39);
            this.groupBox7.Controls.Add(this.textBox21);
            this.groupBox7.Controls.Add(this.comboBox26);
            this.groupBox7.Controls.Add(this.label40);
            this.groupBox7.Location = new System.Drawing.Point(322, 7);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(259, 57);
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "水泵台时费";
            // 
            // button67
            // 
            this.button67.Location = new System.Drawing.Point(176, 39);
            this.button67.Name = "button67";
            this.button67.Size = new System.Drawing.Size(20, 16);
            this.button67.TabIndex = 22;
            this.button67.Text = "-";
            this.button67.UseVisualStyleBackColor = true;
            this.button67.Click += new System.EventHandler(this.button67_Click);
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(90, 16);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(53, 12);
            this.label36.TabIndex = 18;
            this.label36.Text = "台时费：";
            // 
            // button68
            // 
            this.button68.Location = new System.Drawing.Point(176, 24);
            this.button68.Name = "button68";
            this.button68.Size = new System.Drawing.Size(20, 16);
            this.button68.TabIndex = 21;
            this.button68.Text = "+";
            this.button68.UseVisualStyleBackColor = true;
            this.button68.Click += new System.EventHandler(this.button68_Click);
            // 
            // textBox19
            // 
            this.textBox19.Location = new System.Drawing.Point(91, 31);
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new System.Drawing.Size(45, 21);
            this.textBox19.TabIndex = 17;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(195, 15);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(65, 12);
            this.label37.TabIndex = 15;
            this.label37.Text = "总台时费：";
            // 
            // textBox20
            // 
            this.textBox20.Location = new System.Drawing.Point(197, 31);
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new System.Drawing.Size(56, 21);
            this.textBox20.TabIndex = 14;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(136, 35);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(13, 12);
            this.label38.TabIndex = 13;
            this.label38.Text = "×";
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(147, 16);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(41, 12);
            this.label39.TabIndex = 10;
            this.label39.Text = "台数：";
            // 
            // textBox21
            // 
            this.textBox21.Location = new System.Drawing.Point(150, 31);
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new System.Drawing.Size(24, 21);
            this.textBox21.TabIndex = 9;
            this.textBox21.TextChanged += new System.EventHandler(this.textBox21_TextChanged);
            // 
            // comboBox26
            // 
            this.comboBox26.DropDownWidth = 160;
            this.comboBox26.FormattingEnabled = true;
            this.comboBox26.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox26.Location = new System.Drawing.Point(4, 32);
            this.comboBox26.Name = "comboBox26";
            this.comboBox26.Size = new System.Drawing.Size(86, 20);
            this.comboBox26.TabIndex = 8;
            this.comboBox26.SelectedIndexChanged += new System.EventHandler(this.comboBox26_SelectedIndexChanged);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(6, 17);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(41, 12);
            this.label40.TabIndex = 7;
            this.label40.Text = "水泵：";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.button69);
            this.groupBox6.Controls.Add(this.label34);
            this.groupBox6.Controls.Add(this.textBox17);
            this.groupBox6.Controls.Add(this.label33);
            this.groupBox6.Controls.Add(this.textBox16);
            this.groupBox6.Controls.Add(this.button70);
            this.groupBox6.Controls.Add(this.label29);
            this.groupBox6.Controls.Add(this.textBox14);
            this.groupBox6.Controls.Add(this.label32);
            this.groupBox6.Controls.Add(this.label30);
            this.groupBox6.Controls.Add(this.textBox15);
            this.groupBox6.Controls.Add(this.comboBox27);
            this.groupBox6.Controls.Add(this.label31);
            this.groupBox6.Location = new System.Drawing.Point(5, 7);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(317, 57);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "发电机台时费";
            // 
            // button69
            // 
            this.button69.Location = new System.Drawing.Point(175, 39);
            this.button69.Name = "button69";
            this.button69.Size = new System.Drawing.Size(20, 16);
            this.button69.TabIndex = 17;
            this.button69.Text = "-";
            this.button69.UseVisualStyleBackColor = true;
            this.button69.Click += new System.EventHandler(this.button69_Click);
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(254, 15);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(65, 12);
            this.label34.TabIndex = 20;
            this.label34.Text = "总功率kw：";
            // 
            // textBox17
            // 
            this.textBox17.Location = new System.Drawing.Point(254, 31);
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new System.Drawing.Size(57, 21);
            this.textBox17.TabIndex = 19;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(90, 16);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(53, 12);
            this.label33.TabIndex = 18;
            this.label33.Text = "台时费：";
            // 
            // textBox16
            // 
            this.textBox16.Location = new System.Drawing.Point(91, 31);
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new System.Drawing.Size(45, 21);
            this.textBox16.TabIndex = 17;
            // 
            // button70
            // 
            this.button70.Location = new System.Drawing.Point(175, 24);
            this.button70.Name = "button70";
            this.button70.Size = new System.Drawing.Size(20, 16);
            this.button70.TabIndex = 16;
            this.button70.Text = "+";
            this.button70.UseVisualStyleBackColor = true;
            this.button70.Click += new System.EventHandler(this.button70_Click);
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(194, 15);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(65, 12);
            this.label29.TabIndex = 15;
            this.label29.Text = "总台时费：";
            // 
            // textBox14
            // 
            this.textBox14.Location = new System.Drawing.Point(196, 31);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new System.Drawing.Size(57, 21);
            this.textBox14.TabIndex = 14;
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(135, 35);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(13, 12);
            this.label32.TabIndex = 13;
            this.label32.Text = "×";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(146, 16);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(41, 12);
            this.label30.TabIndex = 10;
            this.label30.Text = "台数：";
            // 
            // textBox15
            // 
            this.textBox15.Location = new System.Drawing.Point(149, 31);
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new System.Drawing.Size(24, 21);
            this.textBox15.TabIndex = 9;
            this.textBox15.TextChanged += new System.EventHandler(this.textBox15_TextChanged);
            // 
            // comboBox27
            // 
            this.comboBox27.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox27.DropDownWidth = 200;
            this.comboBox27.FormattingEnabled = true;
            this.comboBox27.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox27.Location = new System.Drawing.Point(4, 32);
            this.comboBox27.Name = "comboBox27";
            this.comboBox27.Size = new System.Drawing.Size(86, 20);
            this.comboBox27.TabIndex = 8;
            this.comboBox27.SelectedIndexChanged += new System.EventHandler(this.comboBox27_SelectedIndexChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(6, 17);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(77, 12);
            this.label31.TabIndex = 7;
            this.label31.Text = "柴油发电机：";
            // 
            // tabPage20
            // 
            this.tabPage20.Controls.Add(this.label49);
            this.tabPage20.Controls.Add(this.textBox31);
            this.tabPage20.Controls.Add(this.groupBox4);
            this.tabPage20.Controls.Add(this.label26);
            this.tabPage20.Controls.Add(this.textBox13);
            this.tabPage20.Controls.Add(this.label27);
            this.tabPage20.Controls.Add(this.textBox27);
            this.tabPage20.Controls.Add(this.label28);
            this.tabPage20.Controls.Add(this.textBox28);
            this.tabPage20.Controls.Add(this.label47);
            this.tabPage20.Controls.Add(this.textBox29);
            this.tabPage20.Controls.Add(this.groupBox3);
            this.tabPage20.Location = new System.Drawing.Point(4, 22);
            this.tabPage20.Name = "tabPage20";
            this.tabPage20.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage20.Size = new System.Drawing.Size(587, 107);
            this.tabPage20.TabIndex = 1;
            this.tabPage20.Text = "循环冷却";
            this.tabPage20.UseVisualStyleBackColor = true;
            // 
            // label49
            // 
            this.label49.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label49.Location = new System.Drawing.Point(225, 68);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(101, 10);
            this.label49.TabIndex = 22;
            this.label49.Text = "冷却水费(元/kw▪h)";
            // 
            // textBox31
            // 
            this.textBox31.Location = new System.Drawing.Point(221, 82);
            this.textBox31.Name = "textBox31";
            this.textBox31.Size = new System.Drawing.Size(103, 21);
            this.textBox31.TabIndex = 42;
            this.toolTip1.SetToolTip(this.textBox31, "取0.05～0.07元/（kw•h）");
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.button71);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.textBox30);
            this.groupBox4.Controls.Add(this.label48);
            this.groupBox4.Location = new System.Drawing.Point(440, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(143, 101);
            this.groupBox4.TabIndex = 45;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "计算结果";
            // 
            // button71
            // 
            this.button71.Location = new System.Drawing.Point(102, 27);
            this.button71.Name = "button71";
            this.button71.Size = new System.Drawing.Size(40, 22);
            this.button71.TabIndex = 13;
            this.button71.Text = "计算";
            this.button71.UseVisualStyleBackColor = true;
            this.button71.Click += new System.EventHandler(this.button71_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(82, 64);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(49, 12);
            this.label25.TabIndex = 12;
            this.label25.Text = "元/kw▪h";
            // 
            // textBox30
            // 
            this.textBox30.Location = new System.Drawing.Point(13, 58);
            this.textBox30.Name = "textBox30";
            this.textBox30.ReadOnly = true;
            this.textBox30.Size = new System.Drawing.Size(63, 21);
            this.textBox30.TabIndex = 1;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(12, 39);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(65, 12);
            this.label48.TabIndex = 0;
            this.label48.Text = "自发电价：";
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label26.Location = new System.Drawing.Point(332, 68);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(97, 11);
            this.label26.TabIndex = 44;
            this.label26.Text = "维修摊销(元/kw▪h)";
            // 
            // textBox13
            // 
            this.textBox13.Location = new System.Drawing.Point(325, 82);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(107, 21);
            this.textBox13.TabIndex = 43;
            this.toolTip1.SetToolTip(this.textBox13, "取0.04～0.05元/（kw•h）");
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(151, 66);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(71, 12);
            this.label27.TabIndex = 42;
            this.label27.Text = "线路损耗%：";
            // 
            // textBox27
            // 
            this.textBox27.Location = new System.Drawing.Point(148, 82);
            this.textBox27.Name = "textBox27";
            this.textBox27.Size = new System.Drawing.Size(72, 21);
            this.textBox27.TabIndex = 41;
            this.toolTip1.SetToolTip(this.textBox27, "低压损耗指变配电设备及配电线路损耗率，可按4％～7％计取");
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(78, 66);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(71, 12);
            this.label28.TabIndex = 40;
            this.label28.Text = "厂用电率%：";
            // 
            // textBox28
            // 
            this.textBox28.Location = new System.Drawing.Point(75, 82);
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new System.Drawing.Size(72, 21);
            this.textBox28.TabIndex = 39;
            this.toolTip1.SetToolTip(this.textBox28, "厂用电率取3%～5%，不要输入%");
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(5, 65);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(71, 12);
            this.label47.TabIndex = 38;
            this.label47.Text = "出力系数K：";
            // 
            // textBox29
            // 
            this.textBox29.Location = new System.Drawing.Point(2, 82);
            this.textBox29.Name = "textBox29";
            this.textBox29.Size = new System.Drawing.Size(72, 21);
            this.textBox29.TabIndex = 37;
            this.toolTip1.SetToolTip(this.textBox29, "发电机出力系数一般取0.8～0.85");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button72);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.textBox8);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.textBox9);
            this.groupBox3.Controls.Add(this.button73);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.textBox10);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.textBox11);
            this.groupBox3.Controls.Add(this.comboBox28);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(429, 57);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "发电机台时费";
            // 
            // button72
            // 
            this.button72.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button72.Location = new System.Drawing.Point(194, 30);
            this.button72.Name = "button72";
            this.button72.Size = new System.Drawing.Size(29, 23);
            this.button72.TabIndex = 21;
            this.button72.Text = "-";
            this.button72.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button72.UseVisualStyleBackColor = true;
            this.button72.Click += new System.EventHandler(this.button72_Click);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(362, 15);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(65, 12);
            this.label18.TabIndex = 20;
            this.label18.Text = "总功率kw：";
            // 
            // textBox8
            // 
            this.textBox8.Location = new System.Drawing.Point(349, 31);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(77, 21);
            this.textBox8.TabIndex = 19;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(88, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(53, 12);
            this.label19.TabIndex = 18;
            this.label19.Text = "台时费：";
            // 
            // textBox9
            // 
            this.textBox9.Location = new System.Drawing.Point(91, 31);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new System.Drawing.Size(39, 21);
            this.textBox9.TabIndex = 17;
            // 
            // button73
            // 
            this.button73.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button73.Location = new System.Drawing.Point(166, 30);
            this.button73.Name = "button73";
            this.button73.Size = new System.Drawing.Size(29, 23);
            this.button73.TabIndex = 16;
            this.button73.Text = "+";
            this.button73.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button73.UseVisualStyleBackColor = true;
            this.button73.Click += new System.EventHandler(this.button73_Click);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(230, 16);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(119, 12);
            this.label20.TabIndex = 15;
            this.label20.Text = "总台时费(元/台时)：";
            // 
            // textBox10
            // 
            this.textBox10.Location = new System.Drawing.Point(224, 31);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(124, 21);
            this.textBox10.TabIndex = 14;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(127, 35);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(13, 12);
            this.label21.TabIndex = 13;
            this.label21.Text = "×";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(138, 16);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(41, 12);
            this.label22.TabIndex = 10;
            this.label22.Text = "台数：";
            // 
            // textBox11
            // 
            this.textBox11.Location = new System.Drawing.Point(141, 31);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new System.Drawing.Size(24, 21);
            this.textBox11.TabIndex = 9;
            this.textBox11.TextChanged += new System.EventHandler(this.textBox11_TextChanged);
            // 
            // comboBox28
            // 
            this.comboBox28.DropDownWidth = 200;
            this.comboBox28.FormattingEnabled = true;
            this.comboBox28.Items.AddRange(new object[] {
            "循环冷却",
            "水泵冷却"});
            this.comboBox28.Location = new System.Drawing.Point(4, 32);
            this.comboBox28.Name = "comboBox28";
            this.comboBox28.Size = new System.Drawing.Size(86, 20);
            this.comboBox28.TabIndex = 8;
            this.comboBox28.SelectedIndexChanged += new System.EventHandler(this.comboBox28_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 17);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(77, 12);
            this.label23.TabIndex = 7;
            this.label23.Text = "柴油发电机：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.label88);
            this.groupBox1.Controls.Add(this.textBox5);
            this.groupBox1.Controls.Add(this.label96);
            this.groupBox1.Controls.Add(this.label97);
            this.groupBox1.Controls.Add(this.textBox4);
            this.groupBox1.Controls.Add(this.label98);
            this.groupBox1.Controls.Add(this.label99);
            this.groupBox1.Controls.Add(this.textBox3);
            this.groupBox1.Controls.Add(this.label100);
            this.groupBox1.Controls.Add(this.label101);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.label102);
            this.groupBox1.Location = new System.Drawing.Point(5, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(369, 124);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "外购电价";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button74);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.textBox6);
            this.groupBox2.Controls.Add(this.label70);
            this.groupBox2.Location = new System.Drawing.Point(220, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(143, 98);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "计算结果";
            // 
            // button74
            // 
            this.button74.Location = new System.Drawing.Point(102, 23);
            this.button74.Name = "button74";
            this.button74.Size = new System.Drawing.Size(40, 22);
            this.button74.TabIndex = 13;
            this.button74.Text = "计算";
            this.button74.UseVisualStyleBackColor = true;
            this.button74.Click += new System.EventHandler(this.button74_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(82, 60);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(49, 12);
            this.label16.TabIndex = 12;
            this.label16.Text = "元/kw▪h";
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(13, 54);
            this.textBox6.Name = "textBox6";
            this.textBox6.ReadOnly = true;
            this.textBox6.Size = new System.Drawing.Size(63, 21);
            this.textBox6.TabIndex = 1;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(12, 35);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(65, 12);
            this.label70.TabIndex = 0;
            this.label70.Text = "外购电价：";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(165, 99);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(49, 12);
            this.label88.TabIndex = 11;
            this.label88.Text = "元/kw▪h";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(108, 96);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(54, 21);
            this.textBox5.TabIndex = 10;
            this.toolTip1.SetToolTip(this.textBox5, "取0.04～0.05元/（kw•h）");
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(5, 99);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(101, 12);
            this.label96.TabIndex = 9;
            this.label96.Text = "设施维修摊销费：";
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(165, 72);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(11, 12);
            this.label97.TabIndex = 8;
            this.label97.Text = "%";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(108, 69);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(54, 21);
            this.textBox4.TabIndex = 7;
            this.toolTip1.SetToolTip(this.textBox4, "变配电设备及配电线路损耗率可按4％～7％计取");
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(5, 72);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(101, 12);
            this.label98.TabIndex = 6;
            this.label98.Text = "变配电路损耗率：";
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(165, 46);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(11, 12);
            this.label99.TabIndex = 5;
            this.label99.Text = "%";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(108, 42);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(54, 21);
            this.textBox3.TabIndex = 4;
            this.toolTip1.SetToolTip(this.textBox3, "取3％～5％");
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(5, 46);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(101, 12);
            this.label100.TabIndex = 3;
            this.label100.Text = "高压线路损耗率：";
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(133, 19);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(49, 12);
            this.label101.TabIndex = 2;
            this.label101.Text = "元/kw▪h";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(73, 14);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(54, 21);
            this.textBox2.TabIndex = 1;
            this.toolTip1.SetToolTip(this.textBox2, "基本电价指按国家或工程所在地规定由供电部门收取的供电价格，可在工程所在地查询。");
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.Location = new System.Drawing.Point(6, 18);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(65, 12);
            this.label102.TabIndex = 0;
            this.label102.Text = "基本电价：";
            // 
            // tabPage21
            // 
            this.tabPage21.Location = new System.Drawing.Point(4, 22);
            this.tabPage21.Name = "tabPage21";
            this.tabPage21.Size = new System.Drawing.Size(858, 550);
            this.tabPage21.TabIndex = 6;
            this.tabPage21.Text = "自采砂石料单价";
            this.tabPage21.UseVisualStyleBackColor = true;
            // 
            // tabPage22
            // 
            this.tabPage22.Controls.Add(this.label150);
            this.tabPage22.Controls.Add(this.dataGridView24);
            this.tabPage22.Controls.Add(this.button75);
            this.tabPage22.Controls.Add(this.button76);
            this.tabPage22.Controls.Add(this.groupBox21);
            this.tabPage22.Controls.Add(this.label103);
            this.tabPage22.Controls.Add(this.comboBox29);
            this.tabPage22.Controls.Add(this.label104);
            this.tabPage22.Controls.Add(this.comboBox30);
            this.tabPage22.Location = new System.Drawing.Point(4, 22);
            this.tabPage22.Name = "tabPage22";
            this.tabPage22.Size = new System.Drawing.Size(858, 550);
            this.tabPage22.TabIndex = 7;
            this.tabPage22.Text = "混凝土材料单价";
            this.tabPage22.UseVisualStyleBackColor = true;
            // 
            // label150
            // 
            this.label150.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label150.Location = new System.Drawing.Point(194, 266);
            this.label150.Name = "label150";
            this.label150.Size = new System.Drawing.Size(105, 25);
            this.label150.TabIndex = 20;
            this.label150.Text = "水泥砂浆";
            // 
            // dataGridView24
            // 
            this.dataGridView24.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView24.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn116,
            this.dataGridViewTextBoxColumn117,
            this.dataGridViewTextBoxColumn118,
            this.dataGridViewTextBoxColumn119,
            this.dataGridViewTextBoxColumn120});
            this.dataGridView24.Location = new System.Drawing.Point(9, 291);
            this.dataGridView24.Name = "dataGridView24";
            this.dataGridView24.RowHeadersVisible = false;
            this.dataGridView24.RowTemplate.Height = 23;
            this.dataGridView24.Size = new System.Drawing.Size(501, 123);
            this.dataGridView24.TabIndex = 19;
            // 
            // dataGridViewTextBoxColumn116
            // 
            this.dataGridViewTextBoxColumn116.DividerWidth = 1;
            this.dataGridViewTextBoxColumn116.HeaderText = "标准材料名称";
            this.dataGridViewTextBoxColumn116.Name = "dataGridViewTextBoxColumn116";
            // 
            // dataGridViewTextBoxColumn117
            // 
            this.dataGridViewTextBoxColumn117.DividerWidth = 1;
            this.dataGridViewTextBoxColumn117.HeaderText = "采用材料名称";
            this.dataGridViewTextBoxColumn117.Name = "dataGridViewTextBoxColumn117";
            // 
            // dataGridViewTextBoxColumn118
            // 
            this.dataGridViewTextBoxColumn118.DividerWidth = 1;
            this.dataGridViewTextBoxColumn118.HeaderText = "采用材料编号";
            this.dataGridViewTextBoxColumn118.Name = "dataGridViewTextBoxColumn118";
            // 
            // dataGridViewTextBoxColumn119
            // 
            this.dataGridViewTextBoxColumn119.DividerWidth = 1;
            this.dataGridViewTextBoxColumn119.HeaderText = "预算价";
            this.dataGridViewTextBoxColumn119.Name = "dataGridViewTextBoxColumn119";
            // 
            // dataGridViewTextBoxColumn120
            // 
            this.dataGridViewTextBoxColumn120.DividerWidth = 1;
            this.dataGridViewTextBoxColumn120.HeaderText = "价差";
            this.dataGridViewTextBoxColumn120.Name = "dataGridViewTextBoxColumn120";
            // 
            // button75
            // 
            this.button75.Location = new System.Drawing.Point(567, 18);
            this.button75.Name = "button75";
            this.button75.Size = new System.Drawing.Size(48, 22);
            this.button75.TabIndex = 18;
            this.button75.Text = "查看";
            this.button75.UseVisualStyleBackColor = true;
            this.button75.Click += new System.EventHandler(this.button75_Click);
            // 
            // button76
            // 
            this.button76.Location = new System.Drawing.Point(520, 18);
            this.button76.Name = "button76";
            this.button76.Size = new System.Drawing.Size(48, 22);
            this.button76.TabIndex = 16;
            this.button76.Text = "计算";
            this.button76.UseVisualStyleBackColor = true;
            this.button76.Click += new System.EventHandler(this.button76_Click);
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.label151);
            this.groupBox21.Controls.Add(this.button160);
            this.groupBox21.Controls.Add(this.button159);
            this.groupBox21.Controls.Add(this.dataGridView6);
            this.groupBox21.Location = new System.Drawing.Point(0, 3);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(514, 254);
            this.groupBox21.TabIndex = 0;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "本工程砼所用材料";
            // 
            // label151
            // 
            this.label151.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label151.Location = new System.Drawing.Point(210, 16);
            this.label151.Name = "label151";
            this.label151.Size = new System.Drawing.Size(89, 19);
            this.label151.TabIndex = 21;
            this.label151.Text = "混凝土";
            // 
            // button160
            // 
            this.button160.Location = new System.Drawing.Point(461, 16);
            this.button160.Name = "button160";
            this.button160.Size = new System.Drawing.Size(48, 22);
            this.button160.TabIndex = 18;
            this.button160.Text = "保存";
            this.button160.UseVisualStyleBackColor = true;
            this.button160.Click += new System.EventHandler(this.button160_Click);
            // 
            // button159
            // 
            this.button159.Location = new System.Drawing.Point(414, 16);
            this.button159.Name = "button159";
            this.button159.Size = new System.Drawing.Size(48, 22);
            this.button159.TabIndex = 17;
            this.button159.Text = "删除";
            this.button159.UseVisualStyleBackColor = true;
            this.button159.Click += new System.EventHandler(this.button159_Click);
            // 
            // dataGridView6
            // 
            this.dataGridView6.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        }
    }
}
