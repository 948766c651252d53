/*
 * A DataGridView subclass that resynchronises FirstDisplayedCell with the top-left scrolled cell
 * before the base handling of paint, scroll, cell-enter and cell-click events.
 */
using System.Windows.Forms;

namespace 造价
{
    /// <summary>
    /// 工程表（建筑、机电、金结、临时）用的表格：套定额的下拉框按FirstDisplayedCell定位。
    /// Mono的DataGridView不随显示和滚动更新FirstDisplayedCell（一直为null），这里在绘制和滚动时
    /// 在绘制、滚动和进入、点击单元格时把它设为左上角显示的格，与.NET相同。
    /// </summary>
    public class 概算表格 : DataGridView
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            // This runs before base, so handlers raised by the base call already see the updated
            // cell.
            左上格();
            base.OnPaint(e);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            左上格();
            base.OnScroll(e);
        }

        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
            左上格();
            base.OnCellEnter(e);
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            左上格();
            base.OnCellClick(e);
        }

        void 左上格()
        {
            // Both indices are -1 when there are no rows or columns, and the bounds check returns
            // early then.
            int h = FirstDisplayedScrollingRowIndex;
            int l = FirstDisplayedScrollingColumnIndex;
            if (h < 0 || l < 0 || h >= Rows.Count || l >= Columns.Count)
            {
                return;
            }
            DataGridViewCell c = FirstDisplayedCell;
            // The cell is assigned only when it differs, so a paint does not set it again each
            // time.
            if (c == null || c.RowIndex != h || c.ColumnIndex != l)
            {
                FirstDisplayedCell = this[l, h];
            }
        }
    }
}
