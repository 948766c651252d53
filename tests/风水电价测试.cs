/*
 * Tests drive the 水利工程概算 form without displaying its tab pages, reaching its controls only through
 * reflection. Each test calls 打开 to write seed files under 示例工程 and open the form. It then selects
 * combo box items, fills text boxes and invokes button Click handlers by name, checking the
 * machine-hour costs and the wind, water and electricity prices in the text boxes. Calculation
 * sheets are read back as text files from the jcdj folder. A machine library is always chosen with
 * 选库 before any machine is picked from the machine combo boxes.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace 造价.Tests
{
    /// <summary>
    /// 基础单价 → 风价、水价、电价：机械选择、台时费“+”“-”、计算、计算书。
    /// 人工中级工 8.9 元/工时；燃料价 汽油 3.08、柴油 2.99、电 0.9。
    /// 按基础单价的台时费：空压机9m3 = 12.19 + 1.3×8.9 + 46×0.9 = 65.16；
    /// 离心水泵22kW = 5.44 + 11.57 + 20×0.9 = 35.01；柴油发电机200kW = 44.12 + 2.7×8.9 + 39×2.99 = 184.76。
    /// </summary>
    public class 风水电价测试
    {
        /// <summary>
        /// This is the only item 选库 leaves in the library combo box, so selecting index 0 always
        /// picks it.
        /// </summary>
        const string 机械库 = "水利工程施工机械台时费定额";

        /// <summary>
        /// The seed files give 中级工 a rate of 8.90, the labour rate in the summary's machine-hour
        /// costs. The fuel file is one comma-separated line whose first three values are the
        /// petrol, diesel and electricity prices used in those costs.
        /// </summary>
        static 水利工程概算 打开(模型 m, 对话框 dk)
        {
            Directory.CreateDirectory(Path.Combine(m.Dir, "示例工程", "jcdj"));
            File.WriteAllText(Path.Combine(m.Dir, "示例工程", "工程性质.txt"), "0");
            File.WriteAllLines(Path.Combine(m.Dir, "示例工程", "jcdj", "人工单价查询结果.txt"), new[] {
                "枢纽工程", "一类区", "1,工长,工时,11.55", "2,高级工,工时,10.67", "3,中级工,工时,8.90", "4,初级工,工时,6.13" });
            File.WriteAllText(Path.Combine(m.Dir, "示例工程", "jcdj", "机械燃料价格.txt"), "3.08,2.99,0.9,0.15,0.5,0.3,5.0,4.0\r\n");
            水利工程概算 form = new 水利工程概算(m.Cmd, "", new Autodesk.Revit.DB.ElementSet());
            dk.保留(form);
            form.Show();
            return form;
        }

        static T 控件<T>(水利工程概算 form, string mc)
        {
            // GetField returns null for an unknown name, so a misspelled control name surfaces as
            // a NullReferenceException; a control of another type fails the cast with
            // InvalidCastException.
            return (T)typeof(水利工程概算).GetField(mc, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(form);
        }

        static string 文本(水利工程概算 form, string mc)
        {
            return 控件<TextBox>(form, mc).Text;
        }

        static void 填(水利工程概算 form, string mc, string z)
        {
            控件<TextBox>(form, mc).Text = z;
        }

        //选机械定额库（另一处在进入页面时填库名，这里直接填）
        static void 选库(水利工程概算 form, string mc)
        {
            ComboBox k = 控件<ComboBox>(form, mc);
            // Clearing first keeps the library at index 0, so the SelectedIndex assignment below
            // is a real change and fires the combo box's SelectedIndexChanged event.
            k.Items.Clear();
            k.Items.Add(机械库);
            k.SelectedIndex = 0;
        }

        //选机械、填台数、按“+”或“-”
        static void 加(水利工程概算 form, string jx, string 机械, string ts, string ts数, string an)
        {
            ComboBox c = 控件<ComboBox>(form, jx);
            // If the machine is not in the list, IndexOf gives -1, which clears the selection
            // instead of throwing, so the later assertions are what fail.
            c.SelectedIndex = c.Items.IndexOf(机械);
            填(form, ts, ts数);
            按(form, an);
        }

        //按钮在未显示的页上，直接调其 Click 处理
        static void 按(水利工程概算 form, string an)
        {
            // The handler name is the button's field name plus "_Click", and the button itself is
            // passed as sender; any exception inside the handler arrives wrapped in a
            // TargetInvocationException.
            typeof(水利工程概算).GetMethod(an + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { 控件<Button>(form, an), EventArgs.Empty });
        }

        static string 计算书(模型 m, string mc)
        {
            return File.ReadAllText(Path.Combine(m.Dir, "示例工程", "jcdj", mc + ".txt"));
        }

        [Fact]
        public void 风价按空压机和水泵组计算并生成计算书()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 form = 打开(m, dk);
                选库(form, "comboBox19");
                Assert.True(控件<ComboBox>(form, "comboBox17").Items.Contains("4002空压机9m3"));
                加(form, "comboBox17", "4002空压机9m3", "textBox52", "2", "button49");
                // Two compressors have been added, but this box still shows one machine's cost,
                // 12.19 + 11.57 + 41.4 = 65.16.
                Assert.Equal("65.16", 文本(form, "textBox50"));
                加(form, "comboBox16", "4003离心水泵22kW", "textBox48", "1", "button47");
                // The group total is 2 × 65.16 = 130.32, and the air capacity is 2 × 9 m3 = 18.
                Assert.Equal("130.32", 文本(form, "textBox51"));
                Assert.Equal("18", 文本(form, "textBox49"));
                Assert.Equal("35.01", 文本(form, "textBox47"));
                // The 8 is a percentage, entering the formula as (1 - 8%); the 0.8 multiplies the
                // capacity and the 0.005 is added last.
                填(form, "textBox45", "0.8");
                填(form, "textBox43", "8");
                填(form, "textBox42", "0.005");
                按(form, "button42");
                // (130.32 + 35.01) ÷ (18×60×0.8) ÷ (1-8%) + 0.005 = 165.33 ÷ 864 ÷ 0.92 + 0.005 = 0.213
                Assert.Equal("0.21", 文本(form, "textBox41"));
                按(form, "button44");
                string s = 计算书(m, "风价计算书");
                Assert.Contains("4002空压机9m3  台时费 65.16 元/台时 × 2 台", s);
                Assert.Contains("台时供风量 = 18 × 60 × 0.8 = 864 m³", s);
                Assert.Contains("= 0.21 元/m³", s);
                // 打印：有打印机时打开打印预览（由对话框关闭），没有时提示
                按(form, "button45");
                // The assertion accepts either outcome, so the test passes on machines with or
                // without a printer.
                Assert.True(PrinterSettings.InstalledPrinters.Count > 0 || dk.消息.Contains("没有安装打印机！"));

                // 循环冷却：空压机一台
                加(form, "comboBox18", "4002空压机9m3", "textBox62", "1", "button55");
                填(form, "textBox58", "0.8");
                填(form, "textBox56", "8");
                填(form, "textBox53", "0.007");
                填(form, "textBox55", "0.005");
                按(form, "button53");
                // 65.16 ÷ (9×60×0.8) ÷ 0.92 + 0.007 + 0.005 = 0.176
                Assert.Equal("0.18", 文本(form, "textBox54"));
                // The message was raised earlier, when button44 wrote the wind price sheet.
                Assert.Contains("计算书已生成！", dk.消息);
                form.Close();
            }
        }

        [Fact]
        public void 水价按水泵组计算并生成计算书()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 form = 打开(m, dk);
                选库(form, "comboBox21");
                填(form, "textBox40", "100");
                加(form, "comboBox22", "4003离心水泵22kW", "textBox34", "2", "button61");
                Assert.Equal("35.01", 文本(form, "textBox26"));
                Assert.Equal("70.02", 文本(form, "textBox32"));
                // 200 is 2 pumps times the 100 entered in textBox40.
                Assert.Equal("200", 文本(form, "textBox35"));
                填(form, "textBox38", "0.8");
                填(form, "textBox37", "8");
                填(form, "textBox36", "0.04");
                按(form, "button56");
                // 70.02 ÷ (200×0.8) ÷ 0.92 + 0.04 = 0.516
                Assert.Equal("0.52", 文本(form, "textBox39"));
                按(form, "button57");
                // 200 × 0.8 = 160 is the hourly water supply shown in the sheet.
                Assert.Contains("水价 = 70.02 ÷ 160 ÷ (1 - 8%) + 0.04 = 0.52 元/m³", 计算书(m, "水价计算书"));
                form.Close();
            }
        }

        [Fact]
        public void 电价按外购和自发电计算综合电价并生成计算书()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 form = 打开(m, dk);
                选库(form, "comboBox25");
                填(form, "textBox2", "0.6");
                填(form, "textBox3", "4");
                填(form, "textBox4", "5");
                填(form, "textBox5", "0.04");
                按(form, "button74");
                // 0.6 ÷ 0.96 ÷ 0.95 + 0.04 = 0.698
                Assert.Equal("0.7", 文本(form, "textBox6"));
                加(form, "comboBox27", "4001柴油发电机200kW", "textBox15", "1", "button70");
                加(form, "comboBox26", "4003离心水泵22kW", "textBox21", "1", "button68");
                Assert.Equal("184.76", 文本(form, "textBox14"));
                // Only the generator's 200 kW counts as capacity; the pump in the second group
                // adds its 35.01 to the cost but no capacity.
                Assert.Equal("200", 文本(form, "textBox17"));
                填(form, "textBox25", "0.8");
                填(form, "textBox24", "4");
                填(form, "textBox23", "5");
                填(form, "textBox18", "0.04");
                按(form, "button66");
                // (184.76 + 35.01) ÷ (200×0.8) ÷ 0.96 ÷ 0.95 + 0.04 = 1.546
                Assert.Equal("1.55", 文本(form, "textBox22"));
                填(form, "textBox7", "80");
                填(form, "textBox12", "20");
                按(form, "button65");
                // 0.7×80% + 1.55×20% = 0.87
                Assert.Equal("0.87", 文本(form, "textBox33"));
                按(form, "button62");
                string s = 计算书(m, "电价计算书");
                Assert.Contains("外购电价 = 0.6 ÷ (1 - 4%) ÷ (1 - 5%) + 0.04 = 0.7", s);
                Assert.Contains("4001柴油发电机200kW  台时费 184.76 元/台时 × 1 台", s);
                Assert.Contains("综合电价 = 0.7 × 80% + 1.55 × 20% = 0.87", s);

                // 循环冷却：发电机一台
                加(form, "comboBox28", "4001柴油发电机200kW", "textBox11", "1", "button73");
                填(form, "textBox29", "0.8");
                填(form, "textBox28", "4");
                填(form, "textBox27", "5");
                填(form, "textBox31", "0.06");
                填(form, "textBox13", "0.04");
                按(form, "button71");
                // 184.76 ÷ 160 ÷ 0.96 ÷ 0.95 + 0.06 + 0.04 = 1.366
                Assert.Equal("1.37", 文本(form, "textBox30"));
                form.Close();
            }
        }

        [Fact]
        public void 台时费的人工费逢五进一()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 form = 打开(m, dk);
                // The labour file is rewritten after the form is open, and the 11.55 rate still
                // shows in the result, so the form reads labour rates after opening.
                File.WriteAllLines(Path.Combine(m.Dir, "示例工程", "jcdj", "人工单价查询结果.txt"), new[] {
                    "枢纽工程", "一类区", "1,工长,工时,12.5", "2,高级工,工时,11.9", "3,中级工,工时,11.55", "4,初级工,工时,6.13" });
                选库(form, "comboBox25");
                ComboBox c = 控件<ComboBox>(form, "comboBox27");
                c.SelectedIndex = c.Items.IndexOf("4001柴油发电机200kW");
                // 44.12 + 2.7×11.55 (31.185 → 31.19) + 39×2.99 = 191.92
                Assert.Equal("191.92", 文本(form, "textBox16"));
                form.Close();
            }
        }

        [Fact]
        public void 加减按钮使总台时费和总容量随之增减()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 form = 打开(m, dk);
                选库(form, "comboBox19");
                // 空压机组：两台加入，再减去一台
                加(form, "comboBox17", "4002空压机9m3", "textBox52", "2", "button49");
                // button48 subtracts one compressor from the two added, so the total and the
                // capacity drop back to a single machine.
                加(form, "comboBox17", "4002空压机9m3", "textBox52", "1", "button48");
                Assert.Equal("65.16", 文本(form, "textBox51"));
                Assert.Equal("9", 文本(form, "textBox49"));
                // 水泵组：两种机械，减去选错的一种
                加(form, "comboBox16", "4003离心水泵22kW", "textBox48", "1", "button47");
                加(form, "comboBox16", "4001柴油发电机200kW", "textBox48", "1", "button47");
                // The pump and the generator give 35.01 + 184.76 = 219.77.
                Assert.Equal("219.77", 文本(form, "textBox47"));
                // The generator is still the selected item, and button43 must leave only the
                // pump's 35.01.
                按(form, "button43");
                Assert.Equal("35.01", 文本(form, "textBox47"));
                填(form, "textBox45", "0.8");
                填(form, "textBox43", "8");
                填(form, "textBox42", "0.005");
                按(form, "button44");
                string s = 计算书(m, "风价计算书");
                Assert.Contains("4002空压机9m3  台时费 65.16 元/台时 × 1 台", s);
                // The removed generator must not appear anywhere in the sheet.
                Assert.DoesNotContain("柴油发电机", s);
                form.Close();
            }
        }

        [Fact]
        public void 空或非数字输入只提示不算()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 form = 打开(m, dk);
                // The empty pump total is only reported; the result box stays empty.
                按(form, "button56");
                Assert.Contains("水泵总台时费不能为空！", dk.消息);
                Assert.Equal("", 文本(form, "textBox39"));
                // Setting the text alone triggers the check; the non-numeric entry is reported and
                // cleared without any button.
                填(form, "textBox34", "a");
                Assert.Contains("台数不能有非数字字符！", dk.消息);
                Assert.Equal("", 文本(form, "textBox34"));
                填(form, "textBox26", "35.01");
                按(form, "button61");
                Assert.Contains("台数不能为空！", dk.消息);
                Assert.Equal("", 文本(form, "textBox32"));
                按(form, "button57");
                // No calculation succeeded here, so no water sheet file may be written.
                Assert.False(File.Exists(Path.Combine(m.Dir, "示例工程", "jcdj", "水价计算书.txt")));
                // Printing before any sheet exists produces only the message below.
                按(form, "button45");
                Assert.Contains("请先生成计算书！", dk.消息);
                form.Close();
            }
        }
    }
}
