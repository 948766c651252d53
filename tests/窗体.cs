/*
 * Reflection helpers that let tests read private instance fields of 水利工程概算, call its private
 * instance methods and click its buttons by member name.
 */
using System.Reflection;
using System.Windows.Forms;

namespace 造价.Tests
{
    /// <summary>
    /// 测试用：按名字取主窗体的私有字段（控件）、调私有方法、点按钮。
    /// </summary>
    static class 窗体
    {
        public static T 取<T>(水利工程概算 f, string mc)
        {
            // A misspelled name makes GetField return null, which then throws; a wrong T throws
            // InvalidCastException.
            return (T)typeof(水利工程概算).GetField(mc, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        public static void 调(水利工程概算 f, string mc, params object[] cs)
        {
            typeof(水利工程概算).GetMethod(mc, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, cs);
        }

        public static void 点(水利工程概算 f, string mc)
        {
            取<Button>(f, mc).PerformClick();
        }
    }
}
