/*
 * Used instead of a plain DataGridView so that adding a column also gives the placeholder new row
 * a cell for it before the base handler runs.
 */
using System.Windows.Forms;

namespace 造价
{
    /// <summary>
    /// 主要工程量、主要材料量用的表格：汇总或读回汇总表时按结果加列。
    /// Mono的DataGridView加列时不给新行（占位行）补格；占位行一成为当前行，Mono就当作用户在添加行，
    /// 之后也不再重建占位行，于是它的格比列少，一绘制就抛异常。这里在加列时给占位行补上这一列的格，与.NET相同。
    /// </summary>
    public class 汇总表格 : DataGridView
    {
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // The cell is inserted at the column's own index to keep cells aligned with columns;
            // the count check skips rows that already have the cell.
            if (NewRowIndex >= 0 && Rows[NewRowIndex].Cells.Count < Columns.Count)
            {
                Rows[NewRowIndex].Cells.Insert(e.Column.Index, (DataGridViewCell)e.Column.CellTemplate.Clone());
            }
            base.OnColumnAdded(e);
        }
    }
}
