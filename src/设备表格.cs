/*
 * Filters and defers the grid's cell events. OnCellValueChanged drops repeated values through 旧值
 * and parks a change made while editing the new row in 新行改值. OnCellEndEdit then parks the matching
 * end-edit in 新行结束, and OnCellLeave replays both, in that order, once the cell is left.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace 造价
{
    /// <summary>
    /// 设备单价表、材料价格表用的表格：CellValueChanged里把合计写回本表；“添加”重开新行（占位行）。
    /// .NET只在格的值真的变了（Equals不等）时引发CellValueChanged；Mono每次赋值都引发，写回合计就无限递归。
    /// 这里记下每格上次引发时的值，值没变就不再引发，与.NET相同。
    /// Mono在新行一成为当前行时就引发UserAddedRow并当作用户在添加行，这时关掉AllowUserToAddRows，
    /// 再打开也不出新行；.NET在用户开始编辑新行时才引发。这里只在编辑时引发，与.NET相同。
    /// .NET在用户一开始编辑新行时就把它变成普通行；Mono到结束编辑、引发CellValueChanged和CellEndEdit之后才变，
    /// 这两个事件里读这一行的格都是null。这里把这两个事件留到它成了普通行、离开这一格时再引发，与.NET相同。
    /// </summary>
    public class 设备表格 : DataGridView
    {
        Dictionary<DataGridViewCell, object> 旧值 = new Dictionary<DataGridViewCell, object>();
        DataGridViewCellEventArgs 新行改值, 新行结束;

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (IsCurrentCellInEditMode && e.RowIndex == NewRowIndex)
            {
                新行改值 = e;
                return;
            }
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                DataGridViewCell ge = this[e.ColumnIndex, e.RowIndex];
                object jz;
                // A cell's first change always passes. After that, Equals compares boxed values by
                // value, so assigning the same number twice counts as unchanged.
                if (旧值.TryGetValue(ge, out jz) && Equals(jz, ge.Value))
                {
                    return;
                }
                旧值[ge] = ge.Value;
            }
            base.OnCellValueChanged(e);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            if (新行改值 != null && e.RowIndex == NewRowIndex)
            {
                新行结束 = e;
                return;
            }
            base.OnCellEndEdit(e);
        }

        protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
            if (新行改值 != null)
            {
                DataGridViewCellEventArgs gz = 新行改值, js = 新行结束;
                // The fields are cleared before the replay so the replayed calls are not parked
                // again. The value change goes through this override, so the 旧值 check applies to
                // it too.
                新行改值 = null;
                新行结束 = null;
                OnCellValueChanged(gz);
                if (js != null)
                {
                    base.OnCellEndEdit(js);
                }
            }
            base.OnCellLeave(e);
        }

        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            if (IsCurrentCellInEditMode)
            {
                base.OnUserAddedRow(e);
            }
        }
    }
}
