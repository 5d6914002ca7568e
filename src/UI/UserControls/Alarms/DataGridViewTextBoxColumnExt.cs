/*
 * Paints merged, two-level column headers in a DataGridView: a column whose HeaderExpandedColumns
 * is greater than 1 draws one shared caption band across the top half of itself and the following
 * columns, and each covered column draws its own caption in the bottom half. The column type swaps
 * in the custom header cell at construction. That cell's Paint both reads the span settings and
 * sets InHeaderExpandedColumns on every covered column, so a covered column only switches to half
 * height once the spanning header has painted.
 */
using System.Windows.Forms;

namespace Garretor.Dispenser.UI.UserControls.Alarms
{
    /// <summary>
    /// 自定义表头
    /// </summary>
    public class DataGridViewTextBoxColumnExt : DataGridViewTextBoxColumn
    {
        public DataGridViewTextBoxColumnExt()
        {
            // Builds the custom cell from the existing header cell, so text, tooltip, tag and
            // style already set on it carry over.
            HeaderCell = new DataGridViewColumnHeaderCellExt(HeaderCell);
        }

        /// <summary>
        /// 表头要合并的列数量，如果大于1，则标题显示“HeaderExpandedColumnsText”的值。
        /// </summary>
        public int HeaderExpandedColumns { get; set; }

        /// <summary>
        /// 表头合并列后的文本。
        /// </summary>
        public string HeaderExpandedColumnsText { get; set; }

        /// <summary>
        /// Set to true by the spanning column's header paint on every visible covered column, the
        /// spanning one included; when true, that column's own caption is drawn in the lower half
        /// only.
        /// </summary>
        public bool InHeaderExpandedColumns { get; set; }
    }

    public class DataGridViewColumnHeaderCellExt : DataGridViewColumnHeaderCell
    {
        public DataGridViewColumnHeaderCellExt(DataGridViewColumnHeaderCell oldCell)
        {
            ContextMenuStrip = oldCell.ContextMenuStrip;
            ErrorText = oldCell.ErrorText;
            Tag = oldCell.Tag;
            ToolTipText = oldCell.ToolTipText;
            Value = oldCell.Value;
            ValueType = oldCell.ValueType;
            // Copies the style only when one was set, so an unset style stays unset on the new
            // cell.
            if (oldCell.HasStyle) Style = oldCell.Style;
        }
        public int ColumnOffset { get; set; }

        public override object Clone()
        {
            // Cloning through the copy constructor keeps the custom painting on cloned columns.
            return new DataGridViewColumnHeaderCellExt(this);
        }

        protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            try
            {
                if (OwningColumn.Visible == false)
                {
                    // Hidden columns skip all span handling and paint normally.
                    base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                    return;
                }
                if (OwningColumn is DataGridViewTextBoxColumnExt)
                {
                    int width = 0;
                    DataGridViewTextBoxColumnExt cur = OwningColumn as DataGridViewTextBoxColumnExt;
                    if (cur.HeaderExpandedColumns > 1)
                    {
                        // Sums the widths of the visible columns of this type from this one onward,
                        // stopping at the last column. Spanning 3 columns of 80, 60 (hidden) and
                        // 100 gives 180.
                        for (int i = cur.Index; i < cur.Index + cur.HeaderExpandedColumns; i++)
                        {
                            if (i < OwningColumn.DataGridView.Columns.Count)
                            {
                                DataGridViewTextBoxColumnExt tempCol = OwningColumn.DataGridView.Columns[i] as DataGridViewTextBoxColumnExt;
                                if (tempCol == null || tempCol.Visible == false)
                                {
                                    continue;
                                }
                                width += tempCol.Width;

                                // Covered columns lie at consecutive Index positions, counted by
                                // Index order and not by display order.
                                tempCol.InHeaderExpandedColumns = true;
                            }
                        }

                        ////获取当前cell单元格的位置
                        int x = cellBounds.Left;
                        int y = cellBounds.Top;
                        int height = cellBounds.Height;

                        ////创建一个和单元格大小一样的矩形
                        System.Drawing.Rectangle tempRect = new System.Drawing.Rectangle(x, y, width + 1, cellBounds.Height / 2 + 1);
                        ////重绘在cell单元格上
                        using (System.Drawing.SolidBrush backColorBrush = new System.Drawing.SolidBrush(cellStyle.BackColor))
                        {
                            // Paints the background and borders of the merged band with an empty
                            // value, so no caption is drawn in it yet. With a 40-pixel header and
                            // 180 pixels of span, the band is 181 by 21 pixels.
                            base.Paint(graphics, tempRect, tempRect, rowIndex, dataGridViewElementState, "", "", errorText, cellStyle, advancedBorderStyle, paintParts);
                        }

                        ////获取显示的文本内容
                        string text = cur.HeaderExpandedColumnsText;
                        ////如果文本内容不为空，则进行显示
                        if (text != "")
                        {
                            ////计算文本对象在默认大小下的宽高
                            System.Drawing.SizeF sizeText = graphics.MeasureString(text, cellStyle.Font);

                            ////计算文本的真实宽度
                            float fWidth = (width - sizeText.Width) / 2;
                            // Centres the text vertically within the top half; height / 2 is
                            // integer division, so a 40-pixel cell with 16-pixel text gives (20 -
                            // 16) / 2 = 2.
                            float fHeight = (height / 2 - sizeText.Height) / 2;

                            ////创建文本显示的画笔
                            using (System.Drawing.Brush foreColorBrush = new System.Drawing.SolidBrush(cellStyle.ForeColor))
                            {
                                ////进行文本内容的绘制
                                graphics.DrawString(text, cellStyle.Font, foreColorBrush, x + fWidth, y + fHeight, System.Drawing.StringFormat.GenericDefault);
                            }
                        }
                    }

                    //列头可裁剪区域处理的分裂
                    if (cur.InHeaderExpandedColumns)
                    {
                        // Moves the clip and cell rectangles into the lower half, so the final
                        // base paint puts this column's own caption below the band. A 40-pixel
                        // cell at Y 0 becomes Y 20, height 20.
                        clipBounds = new System.Drawing.Rectangle(clipBounds.X, clipBounds.Y + clipBounds.Height / 2, clipBounds.Width, clipBounds.Height / 2);
                        cellBounds = new System.Drawing.Rectangle(cellBounds.X, cellBounds.Y + cellBounds.Height / 2, cellBounds.Width, cellBounds.Height / 2);
                    }
                    //垂直banner
                    using (System.Drawing.Pen gridLinePen = new System.Drawing.Pen(DataGridView.GridColor))
                    {
                        // Draws the right-hand grid line, over the lower half only for a covered
                        // column.
                        graphics.DrawLine(gridLinePen, new System.Drawing.Point(cellBounds.X + cellBounds.Width - 1, cellBounds.Y - 1), new System.Drawing.Point(cellBounds.X + cellBounds.Width - 1, cellBounds.Bottom));
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are only written to debug output; painting still falls through to the
                // base paint below.
                System.Diagnostics.Debug.WriteLine(ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            // Draws this column's own header within the bounds chosen above.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }
    }
}
