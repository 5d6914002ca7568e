/*
 * Builds alarm spreadsheets in the .xlsx format with NPOI and reads one back. ExportAlarmConfig
 * builds and saves a single-sheet configuration table in one call. ReadAlarmConfig parses a file
 * in that same layout from its fourth row on. The two log statistics exporters each add a sheet to
 * a workbook that the caller gets from CreateWorkbook and later passes to Save, so several sheets
 * can share one file. All exporters write values through SetContent and give every cell a fresh
 * style from the private style helpers, whose RGB fills need an XSSF workbook. ReloadResources
 * switches the culture of the resource strings that supply sheet names, titles and header labels.
 */
using Garretor.Dispenser.Alarms.Statistics.Resources;
using Garretor.Dispenser.Entities.Alarms;
using Garretor.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Garretor.Dispenser.DataExchange
{
    /// <summary>
    /// All members are static or nested data classes; the only state outside the arguments is the
    /// resource culture set by ReloadResources.
    /// </summary>
    internal class ExcelHelper
    {
        /// <summary>
        /// Values for the summary row (row index 1) of the configuration sheet.
        /// </summary>
        public class ConfigHeaderInformation
        {
            /// <summary>
            /// Defaults to the moment the object is constructed, not the moment of export, and is
            /// written as yyyy-MM-dd HH:mm:ss text.
            /// </summary>
            public DateTime ExportDate { get; set; } = DateTime.Now;
            /// <summary>
            /// Written as a number beside the first summary label; the exporter does not derive it
            /// from the data list.
            /// </summary>
            public int ItemsCount { get; set; }
        }

        /// <summary>
        /// Writes a complete configuration workbook to filePath: a title row, a summary row, a
        /// header row and one row per item from row index 3, with the top three rows frozen. Any
        /// existing file at the path is replaced because the stream opens with FileMode.Create. An
        /// empty list still produces the three header rows.
        /// </summary>
        public static void ExportAlarmConfig(string filePath, ConfigHeaderInformation header, List<AlarmConfigEditModel> datas)
        {
            // Arguments are checked before any workbook is built, so a rejected call creates no
            // file.
            if (string.IsNullOrEmpty(filePath))
                throw new ArgumentException("filePath is required", "filePath");
            if (header == null)
                throw new ArgumentNullException("header", "information is required");
            if (datas == null)
                throw new ArgumentNullException("datas", "datas is required");

            // XSSF is required here because the style helpers set RGB fills through a cast to
            // XSSFColor.
            IWorkbook workbook = new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(AlarmStatResources.StrStatExcel_SheetName);

            //标题空间的样式和内容
            IRow rowAt0 = sheet.CreateRow(0);
            // Heights scale the row's current default height, so 2.5 makes the title row two and a
            // half times normal.
            rowAt0.Height = Convert.ToInt16(rowAt0.Height * 2.5);
            IFont titleFont = workbook.CreateFont();
            titleFont.FontHeightInPoints = 18;
            titleFont.IsBold = true;
            ICell cell00 = rowAt0.CreateCell(0);
            // The header style is a new style object, so putting the title font on it changes no
            // other cell.
            ICellStyle titleStyle = CreateHeaderCellStyle(workbook);
            titleStyle.SetFont(titleFont);
            cell00.CellStyle = titleStyle;
            cell00.SetCellValue(AlarmStatResources.StrStatExcel_CellTitle);

            // Spans the title over columns 0 to 7, the same eight columns that the summary row
            // creates.
            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, 7)); // 标题合并  //8列数据

            //第2行：偶数列为列头样式
            IRow rowAt1 = sheet.CreateRow(1);
            rowAt1.Height = Convert.ToInt16(rowAt1.Height * 2.0);
            IFont font2 = workbook.CreateFont();
            font2.IsBold = true;
            // Eight cells: label, item count, label, export date, then four empty strings so that
            // every cell in columns 0 to 7 exists and carries a style.
            object[] headers1 = new object[] { AlarmStatResources.StrStatExcel_ColHeader1, header.ItemsCount, AlarmStatResources.StrStatExcel_ColHeader2, header.ExportDate.ToString("yyyy-MM-dd HH:mm:ss"), "", "", "", "" };
            for (int i = 0; i < headers1.Length; i++)
            {
                ICell cell1 = rowAt1.CreateCell(i);
                // Even columns hold labels and get the shaded bold header style; odd columns hold
                // values in the plain style. Each call creates a new style, so the alignment
                // change below touches only this cell.
                if (i % 2 == 0)
                {
                    ICellStyle style = CreateColumnHeaderCellStyle(workbook);
                    style.SetFont(font2);
                    cell1.CellStyle = style;
                }
                else
                {
                    cell1.CellStyle = CreateCellStyle(workbook);
                }
                // 第4列起靠左
                if (i >= 3)
                {
                    cell1.CellStyle.Alignment = HorizontalAlignment.Left;
                }
                SetContent(cell1, headers1[i]);
                // Widths are in 1/256 of a character: columns 0 to 5 get 3000, and columns 6 and 7
                // get 12000 for the longer text.
                if (i <= 5)
                {
                    sheet.SetColumnWidth(i, 3000);
                }
                else if (i == 6)
                {
                    sheet.SetColumnWidth(6, 12000);
                }
                else if (i == 7)
                {
                    sheet.SetColumnWidth(7, 12000);
                }
            }
            // The export date written in column 3 is the value shown across the merged span.
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 3, 7)); // 合并第4至8列

            //第3行的表头, 且第7,8列靠左
            IRow rowAt2 = sheet.CreateRow(2);
            rowAt2.Height = Convert.ToInt16(rowAt2.Height * 1.6);
            // Seven labels for columns 0 to 6; index 7 is never reached in this loop, so only
            // column 6 becomes left-aligned.
            string[] headers2 = new string[] { AlarmStatResources.StrStatExcel_ColHeader3, AlarmStatResources.StrStatExcel_ColHeader4, AlarmStatResources.StrStatExcel_ColHeader5, AlarmStatResources.StrStatExcel_ColHeader6, AlarmStatResources.StrStatExcel_ColHeader7, AlarmStatResources.StrStatExcel_ColHeader8, AlarmStatResources.StrStatExcel_ColHeader9 };
            for (int i = 0; i < headers2.Length; i++)
            {
                ICell cell2 = rowAt2.CreateCell(i);
                // A fresh style per cell keeps the left alignment of column 6 from spreading to
                // other headers.
                cell2.CellStyle = CreateColumnHeaderCellStyle(workbook);
                cell2.SetCellValue(headers2[i]);
                if (i == 6 || i == 7)
                {
                    cell2.CellStyle.Alignment = HorizontalAlignment.Left;
                }
            }

            //内容 
            for (int rowIndex = 0; rowIndex < datas.Count; rowIndex++)
            {
                AlarmConfigEditModel data = datas[rowIndex];

                // Data starts at row index 3, right under the header row; ReadAlarmConfig starts
                // reading at the same index.
                IRow rowOfData = sheet.CreateRow(rowIndex + 3);
                rowOfData.Height = Convert.ToInt16(rowOfData.Height * 1.2);
                // Column 0 holds a running number from 1, not a model value; ReadAlarmConfig reads
                // it back into RowNum.
                object[] content = new object[] { rowIndex + 1, data.Category, data.Type, data.PorgramNum, data.SubIndex, data.AlarmId, data.TitleCN };
                for (int j = 0; j < content.Length; j++)
                {
                    ICell cellData = rowOfData.CreateCell(j);
                    cellData.CellStyle = CreateCellStyle(workbook);
                    if (j == 6 || j == 7)
                    {
                        cellData.CellStyle.Alignment = HorizontalAlignment.Left;
                    }
                    // The boxed values in columns 3 and 4 are unboxed as byte, so they must be
                    // byte at run time. SetContent then stores them as numbers, which
                    // ReadAlarmConfig turns back into bytes with Convert.ToByte.
                    if (j == 3 || j == 4) // 编号，子编号保留byte类型
                    {
                        SetContent(cellData, (byte)content[j]);
                    }
                    else
                    {
                        SetContent(cellData, content[j]);
                    }
                }
            }

            //固定行列头
            sheet.CreateFreezePane(0, 3);

            // 保存文件
            using (var fileStream = new FileStream(filePath, FileMode.Create))
            {
                workbook.Write(fileStream, true);
            }
        }

        /// <summary>
        /// Log statistics exports start here, add one or more sheets, then call Save; the style
        /// helpers' XSSFColor casts need this XSSF type.
        /// </summary>
        public static IWorkbook CreateWorkbook()
        {
            return new XSSFWorkbook();
        }

        /// <summary>
        /// Settings for the top rows of a log statistics sheet.
        /// </summary>
        public class LogHeaderInformation
        {
            /// <summary>
            /// Shown in row 0, merged across the sheet's width.
            /// </summary>
            public string Title { get; set; }
            /// <summary>
            /// Passed straight to CreateSheet, so it has to differ from the names of sheets already
            /// in the workbook.
            /// </summary>
            public string SheetName { get; set; }
            /// <summary>
            /// Defaults to construction time and is written as yyyy-MM-dd HH:mm:ss text.
            /// </summary>
            public DateTime ExportDate { get; set; } = DateTime.Now;
            public int ItemsCount { get; set; }
            /// <summary>
            /// Sets the right edge of the merged title and summary rows and how many blank cells
            /// pad them; 10, for example, makes the merges end at column 9.
            /// </summary>
            public int TotalColumnCount { get; set; }
        }

        /// <summary>
        /// Ordered header texts for a log sheet. Its Count fixes the layout: column 0, then
        /// count/cost pairs, then three total columns, so a list of 8 holds two pairs.
        /// </summary>
        public class DataHeaderInformation : List<string>
        {
        }

        //概况sheet
        public class AlarmLogDataBody
        {
            /// <summary>
            /// Written as text in column 0 of the data row.
            /// </summary>
            public string ItemName { get; set; }
            /// <summary>
            /// Each entry j fills columns 1+2j and 2+2j, and the totals follow right after. Values
            /// sit under their headers only when the entries number (dataHeader.Count - 4) / 2.
            /// </summary>
            public List<AlarmLogItemData> ItemDatas { get; set; }
            public int TotalCount { get; set; }
            /// <summary>
            /// Written as a number with the 0.00% format, so 0.125 shows as 12.50%.
            /// </summary>
            public float TotalRatio { get; set; }
            /// <summary>
            /// Null boxes to null and takes SetContent's string path; a value is written as
            /// d.hh:mm:ss text.
            /// </summary>
            public TimeSpan? TotalCost { get; set; }
        }
        /// <summary>
        /// Count and time for one item within a data row.
        /// </summary>
        public class AlarmLogItemData
        {
            public int Count { get; set; }
            /// <summary>
            /// Defaults to zero, which SetContent writes as 0.00:00:00.
            /// </summary>
            public TimeSpan Cost { get; set; } = TimeSpan.Zero;
        }
        /// <summary>
        /// Adds one sheet to workbook with a title row, a summary row, two header rows and one row
        /// per entry of datas from row index 4, then freezes column 0 and the top four rows.
        /// Nothing is saved here, so Save has to be called afterwards. dataHeader is used without a
        /// null check.
        /// </summary>
        public static void ExportAlarmLogStatisticsHorizontal(IWorkbook workbook, LogHeaderInformation logHeader, DataHeaderInformation dataHeader, List<AlarmLogDataBody> datas)
        {
            if (logHeader == null)
                throw new ArgumentNullException("logHeader", "information is required");
            if (datas == null)
                throw new ArgumentNullException("datas", "datas is required");

            ISheet sheet = workbook.CreateSheet(logHeader.SheetName);

            #region ---------- Row #1
            // 表头
            IRow rowAt0 = sheet.CreateRow(0);
            rowAt0.Height = Convert.ToInt16(rowAt0.Height * 2.5);
            IFont titleFont = workbook.CreateFont();
            titleFont.FontHeightInPoints = 18;
            titleFont.IsBold = true;
            ICell cell00 = rowAt0.CreateCell(0);
            ICellStyle titleStyle = CreateHeaderCellStyle(workbook);
            titleStyle.SetFont(titleFont);
            cell00.CellStyle = titleStyle;
            cell00.SetCellValue(logHeader.Title);

            // 合并
            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, logHeader.TotalColumnCount - 1));
            #endregion

            #region ---------- Row #2
            // 本字段
            IRow rowAt1 = sheet.CreateRow(1);
            rowAt1.Height = Convert.ToInt16(rowAt1.Height * 2.2);
            IFont font2 = workbook.CreateFont();
            font2.IsBold = true;
            // Item count and export date share this row, unlike the vertical exporter, which gives
            // each its own row.
            var headers1 = new List<object>
                    {
                        AlarmStatResources.StrStatExcel_ColHeader10, logHeader.ItemsCount,
                        AlarmStatResources.StrStatExcel_ColHeader2, logHeader.ExportDate.ToString("yyyy-MM-dd HH:mm:ss")
                    };
            // Pads the row to TotalColumnCount cells: with 10, i runs from 3 to 8, adding six
            // blanks to the four entries.
            for (int i = 3; i < logHeader.TotalColumnCount - 1; i++)
            {
                headers1.AddLast("");
            }
            for (int i = 0; i < headers1.Count; i++)
            {
                ICell cell1 = rowAt1.CreateCell(i);
                // Same parity rule as the configuration sheet: labels on even columns, values on
                // odd ones, each with its own style.
                if (i % 2 == 0)
                {
                    ICellStyle headerStyle = CreateColumnHeaderCellStyle(workbook);
                    headerStyle.SetFont(font2);
                    cell1.CellStyle = headerStyle;
                }
                else
                {
                    cell1.CellStyle = CreateCellStyle(workbook);
                }
                if (i >= 3)
                {
                    cell1.CellStyle.Alignment = HorizontalAlignment.Left;
                }
                SetContent(cell1, headers1[i]);
                // Column widths are set only here, for the TotalColumnCount columns this row
                // covers.
                sheet.SetColumnWidth(i, 3450);
            }

            // The export date in column 3 spans to the last column.
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 3, logHeader.TotalColumnCount - 1));
            #endregion

            #region ---------- Row #3
            // 有效字段选择
            IRow rowAt2 = sheet.CreateRow(2);
            rowAt2.Height = Convert.ToInt16(rowAt2.Height * 1.8);
            // Every header text is written, but where cells are merged below, only the leftmost
            // text of each region is displayed.
            for (int i = 0; i < dataHeader.Count; i++)
            {
                ICell cell2 = rowAt2.CreateCell(i);
                ICellStyle headerStyle2 = CreateColumnHeaderCellStyle(workbook);
                headerStyle2.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Yellow.Index;
                headerStyle2.FillPattern = FillPattern.SolidForeground;
                cell2.CellStyle = headerStyle2;
                cell2.SetCellValue(dataHeader[i]);
            }
            // Joins the last three columns of this row into one header over the totals; with 8
            // headers these are columns 5 to 7.
            sheet.AddMergedRegion(new CellRangeAddress(2, 2, dataHeader.Count - 3, dataHeader.Count - 1)); //合计左面合并

            // 组合合并，一列
            int mergedCount = 0;
            // At each odd i, mergedCount equals (i - 1) / 2, so the start column reduces to i and
            // each merge covers columns i and i + 1. With 8 headers, i = 1 and 3 merge columns 1-2
            // and 3-4, one region per count/cost pair.
            for (int i = 1; i < dataHeader.Count - 3; i++)
            {
                if (i % 2 == 1)
                {
                    sheet.AddMergedRegion(new CellRangeAddress(2, 2, i * 2 - 1 - mergedCount * 2, i * 2 - mergedCount * 2));
                    mergedCount++;
                }
            }
            #endregion

            #region ---------- Row #4
            IRow rowAt3 = sheet.CreateRow(3);
            rowAt3.Height = Convert.ToInt16(rowAt3.Height * 1.2);
            // Starts at column 1 because column 0 is merged down from row 2 below.
            for (int i = 1; i < dataHeader.Count; i++)
            {
                ICell cell3 = rowAt3.CreateCell(i);
                ICellStyle headerStyle3 = CreateColumnHeaderCellStyle(workbook);
                headerStyle3.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.LightYellow.Index;
                headerStyle3.FillPattern = FillPattern.SolidForeground;
                cell3.CellStyle = headerStyle3;
                // The last three columns get the total labels; the rest alternate Count on odd and
                // Cost on even columns, matching where data rows put each pair's values.
                if (i >= dataHeader.Count - 3)
                {
                    switch (i)
                    {
                        case int ss when ss == dataHeader.Count - 3: { cell3.SetCellValue(AlarmStatResources.StrStatAlarmReport_Total); break; }
                        case int ss when ss == dataHeader.Count - 2: { cell3.SetCellValue(AlarmStatResources.StrStatAlarmReport_TotalRatio); break; }
                        case int ss when ss == dataHeader.Count - 1: { cell3.SetCellValue(AlarmStatResources.StrStatAlarmReport_TotalCost); break; }
                    }
                }
                else
                {
                    switch (i)
                    {
                        case int i1 when i1 % 2 == 1: { cell3.SetCellValue(AlarmStatResources.StrStatAlarmReport_Count); break; }
                        case int i1 when i1 % 2 == 0: { cell3.SetCellValue(AlarmStatResources.StrStatAlarmReport_Cost); break; }
                    }
                }
            }

            // This merge is why row 3 creates no cell at column 0: the first header spans rows 2
            // and 3.
            sheet.AddMergedRegion(new CellRangeAddress(2, 3, 0, 0)); // 第一列跨行合并
            #endregion

            // 内容 
            for (int i = 0; i < datas.Count; i++)
            {
                AlarmLogDataBody dataBody = datas[i];
                // Data rows start at index 4, below the two header rows.
                var rowOfData = sheet.CreateRow(i + 4);
                rowOfData.Height = Convert.ToInt16(rowOfData.Height * 1.4);
                ICell cellFirst = rowOfData.CreateCell(0);
                cellFirst.CellStyle = CreateCellStyle(workbook);
                SetContent(cellFirst, dataBody.ItemName);

                // Entry 0 lands in columns 1 and 2, entry 1 in 3 and 4, and so on.
                for (int j = 0; j < dataBody.ItemDatas.Count; j++)
                {
                    AlarmLogItemData itemData = dataBody.ItemDatas[j];
                    ICell cellContent = rowOfData.CreateCell(1 + (j * 2));
                    cellContent.CellStyle = CreateCellStyle(workbook);
                    SetContent(cellContent, itemData.Count);

                    ICell cellContent1 = rowOfData.CreateCell(1 + (j * 2) + 1);
                    cellContent1.CellStyle = CreateCellStyle(workbook);
                    SetContent(cellContent1, itemData.Cost);
                }

                // Total positions come from this row's ItemDatas.Count, not from dataHeader; with
                // two entries they fall in columns 5, 6 and 7.
                ICell cellContent3 = rowOfData.CreateCell(1 + (dataBody.ItemDatas.Count * 2));
                cellContent3.CellStyle = CreateCellStyle(workbook);
                SetContent(cellContent3, dataBody.TotalCount);

                ICell cellContent4 = rowOfData.CreateCell(1 + (dataBody.ItemDatas.Count * 2) + 1);
                cellContent4.CellStyle = CreateCellStyle(workbook);
                // Each cell has its own style, so the percent format stays on this cell.
                cellContent4.CellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00%");
                SetContent(cellContent4, dataBody.TotalRatio);

                ICell cellContent5 = rowOfData.CreateCell(1 + (dataBody.ItemDatas.Count * 2) + 2);
                cellContent5.CellStyle = CreateCellStyle(workbook);
                SetContent(cellContent5, dataBody.TotalCost);
            }

            // Freezes column 0 and rows 0 to 3, that is the title, summary and both header rows.
            sheet.CreateFreezePane(1, 4); // (列左侧)、（行下面）固定行列头
        }

        //转置export

        public static void ExportAlarmLogStatisticsVertical(IWorkbook workbook, LogHeaderInformation logHeader, DataHeaderInformation dataHeader, List<AlarmLogDataBody> datas)
        {
            // Builds the same table as the horizontal exporter, shifted down one row. Item count
            // and export date each get their own row (rows 1 and 2), the headers take rows 3 and
            // 4, and data starts at row 5. Ratios outside 0 to 1 are left blank and marked with a
            // diagonal line.
            if (logHeader == null)
                throw new ArgumentNullException("logHeader", "information is required");
            if (datas == null)
                throw new ArgumentNullException("datas", "datas is required");

            ISheet sheet = workbook.CreateSheet(logHeader.SheetName);

            #region ---------- Row #1
            // 表头
            IRow rowAt0 = sheet.CreateRow(0);
            rowAt0.Height = Convert.ToInt16(rowAt0.Height * 2.5);
            IFont titleFont = workbook.CreateFont();
            titleFont.FontHeightInPoints = 18;
            titleFont.IsBold = true;
            ICell cell00 = rowAt0.CreateCell(0);
            ICellStyle titleStyle = CreateHeaderCellStyle(workbook);
            titleStyle.SetFont(titleFont);
            cell00.CellStyle = titleStyle;
            cell00.SetCellValue(logHeader.Title);

            // 合并
            sheet.AddMergedRegion(new CellRangeAddress(0, 0, 0, logHeader.TotalColumnCount - 1));
            #endregion

            #region ---------- Row #2
            // 本字段
            IRow rowAt1 = sheet.CreateRow(1);
            rowAt1.Height = Convert.ToInt16(rowAt1.Height * 2.2);
            IFont font2 = workbook.CreateFont();
            font2.IsBold = true;
            // Label and item count; padding for i = 1 to TotalColumnCount - 2 brings the row to
            // TotalColumnCount cells, so 10 adds eight blanks.
            var headers1 = new List<object>
                    {
                        AlarmStatResources.StrStatExcel_ColHeader10, logHeader.ItemsCount,
                    };
            for (int i = 1; i < logHeader.TotalColumnCount - 1; i++)
            {
                headers1.AddLast("");
            }
            for (int i = 0; i < headers1.Count; i++)
            {
                ICell cell1 = rowAt1.CreateCell(i);
                if (i % 2 == 0)
                {
                    ICellStyle headerStyle = CreateColumnHeaderCellStyle(workbook);
                    headerStyle.SetFont(font2);
                    cell1.CellStyle = headerStyle;
                }
                else
                {
                    // Odd columns are already left-aligned here, so the i >= 3 rule below changes
                    // only even columns from 4 on.
                    cell1.CellStyle = CreateCellStyle(workbook);
                    cell1.CellStyle.Alignment = HorizontalAlignment.Left;
                }
                // 【导出】字段一致，靠左对齐
                if (i >= 3)
                {
                    cell1.CellStyle.Alignment = HorizontalAlignment.Left;
                }
                SetContent(cell1, headers1[i]);
                sheet.SetColumnWidth(i, 3450);
            }

            // The item count in column 1 spans to the last column.
            sheet.AddMergedRegion(new CellRangeAddress(1, 1, 1, logHeader.TotalColumnCount - 1));
            #endregion

            #region ---------- Row #3
            // 本字段
            IRow rowAt2 = sheet.CreateRow(2);
            rowAt2.Height = Convert.ToInt16(rowAt2.Height * 2.2);
            // Label and export date, padded the same way as row 1.
            var headers2 = new List<object>
                    {
                        AlarmStatResources.StrStatExcel_ColHeader2, logHeader.ExportDate.ToString("yyyy-MM-dd HH:mm:ss")
                    };
            for (int i = 1; i < logHeader.TotalColumnCount - 1; i++)
            {
                headers2.AddLast("");
            }
            for (int i = 0; i < headers2.Count; i++)
            {
                ICell cell2 = rowAt2.CreateCell(i);
                if (i % 2 == 0)
                {
                    ICellStyle headerStyle = CreateColumnHeaderCellStyle(workbook);
                    headerStyle.SetFont(font2);
                    cell2.CellStyle = headerStyle;
                }
                else
                {
                    cell2.CellStyle = CreateCellStyle(workbook);
                    cell2.CellStyle.Alignment = HorizontalAlignment.Left;
                }
                // 【导出】字段一致，靠左对齐
                if (i >= 3)
                {
                    cell2.CellStyle.Alignment = HorizontalAlignment.Left;
                }
                SetContent(cell2, headers2[i]);
                sheet.SetColumnWidth(i, 3450);
            }

            // The export date in column 1 spans to the last column.
            sheet.AddMergedRegion(new CellRangeAddress(2, 2, 1, logHeader.TotalColumnCount - 1));
            #endregion

            #region ---------- Row #4
            // 有效字段选择
            IRow rowAt3 = sheet.CreateRow(3);
            rowAt3.Height = Convert.ToInt16(rowAt3.Height * 1.8);
            for (int i = 0; i < dataHeader.Count; i++)
            {
                ICell cell3 = rowAt3.CreateCell(i);
                ICellStyle headerStyle3 = CreateColumnHeaderCellStyle(workbook);
                headerStyle3.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Yellow.Index;
                headerStyle3.FillPattern = FillPattern.SolidForeground;
                cell3.CellStyle = headerStyle3;
                cell3.SetCellValue(dataHeader[i]);

                // A header with a line break gets left alignment, wrapped text and a thin grey
                // backward diagonal border; distributed vertical alignment spreads its lines over
                // the cell height.
                if (dataHeader[i].IndexOf('\n') != -1)
                {
                    // A new default font goes onto this cell's own style only, since no other cell
                    // shares it.
                    IFont labelFont = workbook.CreateFont();
                    headerStyle3.SetFont(labelFont);
                    headerStyle3.Alignment = HorizontalAlignment.Left;
                    headerStyle3.VerticalAlignment = VerticalAlignment.Distributed;
                    //这句代码是加斜线
                    headerStyle3.BorderDiagonalLineStyle = BorderStyle.Thin;
                    headerStyle3.BorderDiagonal = BorderDiagonal.Backward;
                    headerStyle3.BorderDiagonalColor = NPOI.SS.UserModel.IndexedColors.Grey25Percent.Index;
                    headerStyle3.WrapText = true;
                }
            }

            sheet.AddMergedRegion(new CellRangeAddress(3, 3, dataHeader.Count - 3, dataHeader.Count - 1)); // 合计左面合并
            int mergedCount = 0;
            // As in the horizontal exporter, each odd i below Count - 3 merges columns i and i + 1
            // of this row.
            for (int i = 1; i < dataHeader.Count - 3; i++)
            {
                if (i % 2 == 1)
                {
                    sheet.AddMergedRegion(new CellRangeAddress(3, 3, i * 2 - 1 - mergedCount * 2, i * 2 - mergedCount * 2));
                    mergedCount++;
                }
            }
            #endregion

            #region ---------- Row #5
            IRow rowAt4 = sheet.CreateRow(4);
            rowAt4.Height = Convert.ToInt16(rowAt4.Height * 1.2);
            // Starts at column 1 because column 0 is merged across rows 3 and 4 below.
            for (int i = 1; i < dataHeader.Count; i++)
            {
                ICell cell4 = rowAt4.CreateCell(i);
                ICellStyle headerStyle4 = CreateColumnHeaderCellStyle(workbook);
                headerStyle4.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.LightYellow.Index;
                headerStyle4.FillPattern = FillPattern.SolidForeground;
                cell4.CellStyle = headerStyle4;
                if (i >= dataHeader.Count - 3)
                {
                    if (i == dataHeader.Count - 3) cell4.SetCellValue(AlarmStatResources.StrStatAlarmReport_Total);
                    else if (i == dataHeader.Count - 2) cell4.SetCellValue(AlarmStatResources.StrStatAlarmReport_TotalRatio);
                   else if (i == dataHeader.Count - 1) cell4.SetCellValue(AlarmStatResources.StrStatAlarmReport_TotalCost);
                }
                else
                {
                    if (i % 2 == 1) cell4.SetCellValue(AlarmStatResources.StrStatAlarmReport_Count);
                    else cell4.SetCellValue(AlarmStatResources.StrStatAlarmReport_Cost);
                }
            }
            // This merge is why row 4 creates no cell at column 0.
            sheet.AddMergedRegion(new CellRangeAddress(3, 4, 0, 0)); // 第一列跨行合并
            #endregion

            // 内容 
            for (int rowIndex = 0; rowIndex < datas.Count; rowIndex++)
            {
                AlarmLogDataBody dataBody = datas[rowIndex];
                // Data rows start at index 5, below the two header rows.
                var rowData = sheet.CreateRow(rowIndex + 5);
                rowData.Height = Convert.ToInt16(rowData.Height * 1.4);
                ICell cellFirst = rowData.CreateCell(0);
                cellFirst.CellStyle = CreateCellStyle(workbook);
                SetContent(cellFirst, dataBody.ItemName);

                for (int j = 0; j < dataBody.ItemDatas.Count; j++)
                {
                    AlarmLogItemData itemData = dataBody.ItemDatas[j];
                    ICell cellContent = rowData.CreateCell(1 + (j * 2));
                    cellContent.CellStyle = CreateCellStyle(workbook);
                    SetContent(cellContent, itemData.Count);

                    ICell cellContent1 = rowData.CreateCell(1 + (j * 2) + 1);
                    cellContent1.CellStyle = CreateCellStyle(workbook);
                    SetContent(cellContent1, itemData.Cost);
                }

                ICell cellContent3 = rowData.CreateCell(1 + (dataBody.ItemDatas.Count * 2));
                cellContent3.CellStyle = CreateCellStyle(workbook);
                SetContent(cellContent3, dataBody.TotalCount);

                ICell cellContent4 = rowData.CreateCell(1 + (dataBody.ItemDatas.Count * 2) + 1);
                cellContent4.CellStyle = CreateCellStyle(workbook);
                // A ratio below 0 or above 1 gets no value at all, only the borders and a grey
                // diagonal. Exactly 0 or 1 is still written, as 0.00% or 100.00%.
                if (dataBody.TotalRatio < 0 || dataBody.TotalRatio > 1) //条件不符合，设置斜线样式
                {
                    //这句代码是加斜线
                    cellContent4.CellStyle.BorderDiagonalLineStyle = BorderStyle.Thin;
                    cellContent4.CellStyle.BorderDiagonal = BorderDiagonal.Backward;
                    cellContent4.CellStyle.BorderDiagonalColor = NPOI.SS.UserModel.IndexedColors.Grey25Percent.Index;
                }
                else
                {
                    cellContent4.CellStyle.DataFormat = HSSFDataFormat.GetBuiltinFormat("0.00%");
                    SetContent(cellContent4, dataBody.TotalRatio);
                }


                ICell cellContent5 = rowData.CreateCell(1 + (dataBody.ItemDatas.Count * 2) + 2);
                cellContent5.CellStyle = CreateCellStyle(workbook);
                SetContent(cellContent5, dataBody.TotalCost);
            }

            // (列左侧)且(行下侧)固定行列头
            sheet.CreateFreezePane(1, 5);
        }

        /// <summary>
        /// Writes the workbook to filePath and replaces any existing file; only the path is
        /// checked.
        /// </summary>
        public static void Save(string filePath, IWorkbook workbook)
        {
            if (string.IsNullOrEmpty(filePath))
                throw new ArgumentException("filePath is required", "filePath");

            using (var fileStream = new FileStream(filePath, FileMode.Create))
            {
                workbook.Write(fileStream, true);
            }
        }

        /// <summary>
        /// Picks the cell type by pattern: byte, int and float become numeric cells, and bool a
        /// boolean cell. Anything else, including double or long, becomes text from ToString, and
        /// null is passed on as a null string.
        /// </summary>
        private static void SetContent(ICell cell, object content)
        {
            if (content is byte) cell.SetCellValue(Convert.ToByte(content));
            else if (content is bool) cell.SetCellValue(Convert.ToBoolean(content));
            else if (content is int) cell.SetCellValue(Convert.ToInt32(content));
            else if (content is float) cell.SetCellValue(Convert.ToSingle(content));
            else if (content is TimeSpan ts)
            {
                // Whole days, then two-digit hours, minutes and seconds: 1 day 2 h 3 min 4.7 s
                // gives 1.02:03:04, and the fraction of a second is dropped.
                cell.SetCellValue(string.Format("{0}.{1:D2}:{2:D2}:{3:D2}", (int)ts.TotalDays, ts.Hours, ts.Minutes, ts.Seconds));
            }
            else cell.SetCellValue(content?.ToString());
        }

        /// <summary>
        /// Title style: vertically centred, solid light grey fill of RGB 235,235,235 and thin black
        /// borders; horizontal alignment is left at its default.
        /// </summary>
        private static ICellStyle CreateHeaderCellStyle(IWorkbook workbook)
        {
            ICellStyle cellStyle = workbook.CreateCellStyle(); // Headerstyle
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            // An indexed colour is set first so the style holds a fill colour object. The
            // XSSFColor cast then overwrites it with RGB, and that cast fails on a workbook that
            // is not XSSF.
            cellStyle.FillForegroundColor = 0;
            cellStyle.FillPattern = FillPattern.SolidForeground;
            ((XSSFColor)cellStyle.FillForegroundColorColor).SetRgb(new byte[] { 235, 235, 235 });
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.TopBorderColor = NPOI.SS.UserModel.IndexedColors.Black.Index;
            cellStyle.BottomBorderColor = NPOI.SS.UserModel.IndexedColors.Black.Index;
            cellStyle.LeftBorderColor = NPOI.SS.UserModel.IndexedColors.Black.Index;
            cellStyle.RightBorderColor = NPOI.SS.UserModel.IndexedColors.Black.Index;
            return cellStyle;
        }

        /// <summary>
        /// Cell style plus a near-white RGB 250,250,250 fill, using the same index-then-RGB steps
        /// as the title style.
        /// </summary>
        private static ICellStyle CreateColumnHeaderCellStyle(IWorkbook workbook)
        {
            var cellStyle = CreateCellStyle(workbook);
            cellStyle.FillForegroundColor = 0;
            cellStyle.FillPattern = FillPattern.SolidForeground;
            ((XSSFColor)cellStyle.FillForegroundColorColor).SetRgb(new byte[] { 250, 250, 250 });
            return cellStyle;
        }

        /// <summary>
        /// Cell style plus a grey RGB 225,225,225 fill.
        /// </summary>
        private static ICellStyle CreateGrayDataCellStyle(IWorkbook workbook)
        {
            var cellStyle = CreateCellStyle(workbook);
            cellStyle.FillForegroundColor = 0;
            cellStyle.FillPattern = FillPattern.SolidForeground;
            ((XSSFColor)cellStyle.FillForegroundColorColor).SetRgb(new byte[] { 225, 225, 225 });
            return cellStyle;
        }

        /// <summary>
        /// Cell style plus a solid fill from the palette's red index.
        /// </summary>
        private static ICellStyle CreateRedDataCellStyle(IWorkbook workbook)
        {
            var cellStyle = CreateCellStyle(workbook);
            cellStyle.FillForegroundColor = IndexedColors.Red.Index;
            cellStyle.FillPattern = FillPattern.SolidForeground;
            return cellStyle;
        }

        /// <summary>
        /// Cell style plus a solid fill from the palette's light green index.
        /// </summary>
        private static ICellStyle CreateGreenDataCellStyle(IWorkbook workbook)
        {
            var cellStyle = CreateCellStyle(workbook);
            cellStyle.FillForegroundColor = IndexedColors.LightGreen.Index;
            cellStyle.FillPattern = FillPattern.SolidForeground;
            return cellStyle;
        }

        /// <summary>
        /// Fresh style on each call: centred both ways, with thin black borders on all sides.
        /// Callers change it freely because no other cell shares it.
        /// </summary>
        private static ICellStyle CreateCellStyle(IWorkbook workbook)
        {
            ICellStyle cellStyle = workbook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            cellStyle.BorderTop = BorderStyle.Thin;
            cellStyle.BorderBottom = BorderStyle.Thin;
            cellStyle.BorderLeft = BorderStyle.Thin;
            cellStyle.BorderRight = BorderStyle.Thin;
            cellStyle.TopBorderColor = NPOI.SS.UserModel.IndexedColors.Black.Index;
            cellStyle.BottomBorderColor = NPOI.SS.UserModel.IndexedColors.Black.Index;
            cellStyle.LeftBorderColor = NPOI.SS.UserModel.IndexedColors.Black.Index;
            cellStyle.RightBorderColor = NPOI.SS.UserModel.IndexedColors.Black.Index;
            return cellStyle;
        }

        /// <summary>
        /// Reads the first sheet of an .xlsx file laid out by ExportAlarmConfig, one model per
        /// existing row from index 3 to LastRowNum inclusive. Rows that were never created are
        /// skipped, and a sheet with no data rows yields an empty list.
        /// </summary>
        public static List<AlarmConfigEditModel> ReadAlarmConfig(string filePath)
        {
            List<AlarmConfigEditModel> list = new List<AlarmConfigEditModel>();

            // Opens the file read-only; the stream and workbook are used only inside this block.
            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook workbook = new XSSFWorkbook(fileStream);
                ISheet sheet = workbook.GetSheetAt(0);

                for (int i = 3; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row != null)
                    {
                        AlarmConfigEditModel data = new AlarmConfigEditModel();
                        // Each of the seven cells must exist and hold the type read: GetCell
                        // returns null for an absent cell, and reading a numeric cell as text
                        // throws.
                        data.RowNum = Convert.ToInt32(row.GetCell(0).NumericCellValue);
                        data.Category = row.GetCell(1).StringCellValue;
                        data.Type = row.GetCell(2).StringCellValue;
                        // Convert.ToByte rounds the stored double to the nearest whole number and
                        // throws OverflowException outside 0 to 255, so 3.6 reads as 4.
                        data.PorgramNum = Convert.ToByte(row.GetCell(3).NumericCellValue);
                        data.SubIndex = Convert.ToByte(row.GetCell(4).NumericCellValue);
                        data.AlarmId = row.GetCell(5).StringCellValue;
                        data.TitleCN = row.GetCell(6).StringCellValue;
                        list.Add(data);
                    }
                }
            }

            return list;
        }

        public static void ReloadResources(string language)
        {
            // Sets the static culture of the resource class, so later lookups of titles, sheet
            // names and header labels use that language.
            AlarmStatResources.Culture = new CultureInfo(language.ToDesignedCultureInfoName());
        }

    }
}
