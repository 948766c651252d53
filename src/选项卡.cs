/*
 * OnMouseDown and OnKeyDown raise a flag only for the span of the base call.
 * OnSelectedIndexChanged reads that flag to tell a user switch from a code switch, and drops
 * nested events only while a code switch is being handled.
 */
using System;
using System.Windows.Forms;

namespace 造价
{
    /// <summary>
    /// 概算附表的选项卡（tabControl6）：有的页在SelectedIndexChanged里先切到别的页装数据，再切回本页。
    /// .NET处理用户点选（鼠标、键盘）引起的SelectedIndexChanged时，代码切页照样引发事件；处理代码切页引起的
    /// SelectedIndexChanged时，再切页只换页、不引发事件。Mono每次切页都引发，“主要材料量”页切回本页就无限递归。
    /// 这里照.NET的做法。
    /// </summary>
    public class 选项卡 : TabControl
    {
        bool 用户;
        bool 代码;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            用户 = true;
            try
            {
                base.OnMouseDown(e);
            }
            finally
            {
                用户 = false;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            用户 = true;
            try
            {
                base.OnKeyDown(e);
            }
            finally
            {
                用户 = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (代码)
            {
                return;
            }
            // A change outside mouse or key handling counts as made by code. Clearing 用户 keeps a
            // later switch made by code inside the handler from passing as a user switch.
            代码 = !用户;
            用户 = false;
            try
            {
                base.OnSelectedIndexChanged(e);
            }
            finally
            {
                代码 = false;
            }
        }
    }
}
