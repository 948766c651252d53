using System.Collections.Generic;
using System.Windows.Forms;

namespace 造价
{
    /// <summary>
    /// 设备单价表用的表格：CellValueChanged里把合计写回本表。
    /// .NET只在格的值真的变了（Equals不等）时引发CellValueChanged；Mono每次赋值都引发，写回合计就无限递归。
    /// 这里记下每格上次引发时的值，值没变就不再引发，与.NET相同。
    /// </summary>
    public class 设备表格 : DataGridView
    {
        Dictionary<DataGridViewCell, object> 旧值 = new Dictionary<DataGridViewCell, object>();

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                DataGridViewCell ge = this[e.ColumnIndex, e.RowIndex];
                object jz;
                if (旧值.TryGetValue(ge, out jz) && Equals(jz, ge.Value))
                {
                    return;
                }
                旧值[ge] = ge.Value;
            }
            base.OnCellValueChanged(e);
        }
    }
}
