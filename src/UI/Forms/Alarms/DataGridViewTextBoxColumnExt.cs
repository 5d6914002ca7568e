/*
 * Draws a two-level grouped header for a DataGridView, where one column's caption can span the
 * columns after it. The column's constructor swaps in a custom header cell. When that cell paints
 * a column with a span over one, it adds up the widths of the visible spanned columns and flags
 * them. It then paints a shared top band and centres the group caption in it. Each flagged column
 * draws its own header only in the bottom half, and flags are set only while painting, so the
 * split layout appears once the spanning column's header has painted.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace Garretor.Dispenser.UI.Forms.Alarms
{
    //显示数据   
    public class DataGridViewTextBoxColumnExt : DataGridViewTextBoxColumn
    {
        public DataGridViewTextBoxColumnExt()
        {
            // Wraps the default header cell so its text, style and tooltip carry over while
            // painting moves to the custom cell.
            HeaderCell = new DataGridViewColumnHeaderCellExt(HeaderCell);
        }


        /// <summary>
        /// Number of columns, counting this one, that the caption spans; 0 or 1 draws no group
        /// band.
        /// </summary>
        public int HeaderExpandedColumns { get; set; } = 0;
        public string HeaderExpandedColumnsText { get; set; }

        /// <summary>
        /// Set true by the spanning column's header paint; when true this column's own header is
        /// drawn in the bottom half.
        /// </summary>
        public bool InHeaderExpandedColumns { get; set; }
    }
    //显示标题
    public class DataGridViewColumnHeaderCellExt : DataGridViewColumnHeaderCell
    {
        public int ColumnOffset { get; set; }

        /// <summary>
        /// Copies the old cell's visible state, and copies Style only when the old cell has its
        /// own, so an inherited style stays inherited.
        /// </summary>
        public DataGridViewColumnHeaderCellExt(DataGridViewColumnHeaderCell oldCell)
        {
            ContextMenuStrip = oldCell.ContextMenuStrip;
            ErrorText = oldCell.ErrorText;
            Tag = oldCell.Tag;
            ToolTipText = oldCell.ToolTipText;
            Value = oldCell.Value;
            ValueType = oldCell.ValueType;
            if (oldCell.HasStyle)
                Style = oldCell.Style;
        }
        /// <summary>
        /// Rebuilds through the copy constructor so copies of the column keep the custom painting.
        /// </summary>
        public override object Clone()
        {
            return new DataGridViewColumnHeaderCellExt(this);
        }
        protected override void Paint(System.Drawing.Graphics graphics,
                          System.Drawing.Rectangle clipBounds,
                          System.Drawing.Rectangle cellBounds,
                          int rowIndex,
                          DataGridViewElementStates dataGridViewElementState,
                          object value,
                          object formattedValue,
                          string errorText,
                          DataGridViewCellStyle cellStyle,
                          DataGridViewAdvancedBorderStyle advancedBorderStyle,
                          DataGridViewPaintParts paintParts)
        {
            if (!OwningColumn.Visible)//判断所在列是否已被隐藏，是的话按正常思路绘制
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value,
                            formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
            else
            {
                if (OwningColumn is DataGridViewTextBoxColumnExt)
                //自绘
                {
                    int width = 0;
                    DataGridViewTextBoxColumnExt ext = OwningColumn as DataGridViewTextBoxColumnExt;
                    if (ext.HeaderExpandedColumns > 1)//头部文本跨列数量
                    {
                        // Walks by collection Index, not DisplayIndex, and skips indices past the
                        // end. Hidden or other-typed columns add no width and are not flagged.
                        // Example: span 3 at index 2 with widths 80, 100 and a hidden 60 gives
                        // width 180.
                        for (var i = ext.Index; i < ext.Index + ext.HeaderExpandedColumns; i++) //循环跨列列，并设置成已处理状态
                        {
                            if (i < OwningColumn.DataGridView.Columns.Count)
                            {
                                var col = OwningColumn.DataGridView.Columns[i] as DataGridViewTextBoxColumnExt;
                                if (col != null && col.Visible)
                                {
                                    width += col.Width;
                                    col.InHeaderExpandedColumns = true;
                                }
                            }
                        }

                        int x = cellBounds.Left, y = cellBounds.Top, height = cellBounds.Height;

                        // The extra pixel in width and height makes the band overlap the grid
                        // lines at its edges.
                        Rectangle childRectangle = new Rectangle(
                            x,
                            y,
                            width + 1,
                            cellBounds.Height / 2 + 1);
                        //绘制第一行矩形背景，并设置该区域为已绘制不重新绘制
                        using (Brush gridBrush = new SolidBrush(cellStyle.BackColor))
                        {
                            // Paints the band's background and borders with an empty value so the
                            // column's own caption does not appear in the top half.
                            base.Paint(graphics, childRectangle, childRectangle, rowIndex,
                                dataGridViewElementState, "", "", errorText, cellStyle, advancedBorderStyle, paintParts);
                        }

                        //绘制第一行标题居中文本
                        string text = ext.HeaderExpandedColumnsText;
                        if (text != "")
                        {
                            SizeF sizeF = graphics.MeasureString(text, cellStyle.Font);
                            // With width 180 and text 60 wide, left is 60; with height 40 and text
                            // 14 high, top is (20-14)/2 = 3.
                            float left = (width - sizeF.Width) / 2;//左部间距
                            float top = (height / 2 - sizeF.Height) / 2; //顶部间距
                            using (Brush gridBrush = new SolidBrush(cellStyle.ForeColor))
                            {
                                graphics.DrawString(text, cellStyle.Font, gridBrush, x + left, y + top,
                                    StringFormat.GenericDefault);//StringFormat类是绘制各种格式划线、画等详细信息
                            }
                        }
                    }
                    if (ext.InHeaderExpandedColumns)//上述处理过的绘制信息不再绘制并处于底部区域绘制
                    {
                        // For a 40-high header at Y 0 this gives Y 20 and height 20, the bottom
                        // half.
                        clipBounds = new Rectangle(
                            clipBounds.X,
                            clipBounds.Y + clipBounds.Height / 2,
                            clipBounds.Width,
                            clipBounds.Height / 2);
                        cellBounds = new Rectangle(
                            cellBounds.X,
                            cellBounds.Y + cellBounds.Height / 2,
                            cellBounds.Width,
                            cellBounds.Height / 2);
                    }

                    //绘制各个header的右侧的竖线，保证第一行所有header为一行显示
                    using (Pen gridLinePen = new Pen(DataGridView.GridColor))
                    {
                        // Starts one pixel above the bounds so the divider joins the line of the
                        // band above.
                        graphics.DrawLine(gridLinePen,
                                   new Point(cellBounds.X + cellBounds.Width - 1, cellBounds.Y - 1),
                                   new Point(cellBounds.X + cellBounds.Width - 1, cellBounds.Bottom));
                    }
                }
                // Draws the column's own caption in the possibly halved bounds; columns of other
                // types reach this line unchanged and paint normally.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value,
                            formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
        }


    }
}
