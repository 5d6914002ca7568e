/*
 * Shows alarm statistics from a SQLite alarm database. A detail grid has one row per configured
 * item that occurred in a date range; a summary grid has one row per category, with a count and a
 * cost under each alarm type. LoadDatabase fills _configModels and _logs. RefreshReport filters
 * the logs through GetRange, rebuilds _statistics and _summaries, binds the detail grid and calls
 * FillSummaryGrid. Export writes the same summaries to two Excel sheets. Loading, item
 * configuration and a language change each end in RefreshReport; changes to StartTime, EndTime or
 * SegmentType appear only at the next refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garretor.Dispenser.DataExchange;
using Garretor.Dispenser.DatabaseAccessor;
using Garretor.Dispenser.Entities.Alarms;
using Garretor.Dispenser.Enums;
using Garretor.Dispenser.Managers.Alarms;
using Garretor.Dispenser.Models;
using Garretor.Dispenser.Sqlite;
using Garretor.Dispenser.UI.Forms.Alarms;
using Garretor.Internationalization;
using Garretor.Windows.Forms;
using NPOI.SS.UserModel;
using static Garretor.Dispenser.DataExchange.ExcelHelper;
using Resources = Garretor.Dispenser.Alarms.Statistics.Resources;

namespace Garretor.Dispenser.UI.UserControls.Alarms
{
    /// <summary>
    /// 报警统计报表
    /// </summary>
    public partial class UcAlarmReport : ThemeUserControl
    {
        /// <summary>
        /// Fetched from GlobalManager in the constructor. It supplies the alarm type list and the
        /// default database path.
        /// </summary>
        private IAlarmManager _alarmManager = null;
        private readonly RepositoryManager _repositoryManager = new RepositoryManager();
        /// <summary>
        /// 报警项目配置，加载数据库时由 AlarmEntity 生成，项目配置确认后替换
        /// </summary>
        private List<AlarmConfigEditModel> _configModels = new List<AlarmConfigEditModel>();
        /// <summary>
        /// 报警记录
        /// </summary>
        private List<AlarmLogEntity> _logs = new List<AlarmLogEntity>();
        /// <summary>
        /// The detail rows, bound to DgvStatistics. ExportButton_Click checks their count.
        /// </summary>
        private List<AlarmLogStatisticsModel> _statistics = new List<AlarmLogStatisticsModel>();
        /// <summary>
        /// Per-category aggregates. FillSummaryGrid and Export both read them.
        /// </summary>
        private List<LogSummaryAggregate> _summaries = new List<LogSummaryAggregate>();

        /// <summary>
        /// StartTime and EndTime are used only by GetRange's default branch, that is, for Custom.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public AlarmReportSegmentType SegmentType { get; set; }
        public Color SeriousAlarmColor { get; set; }
        public Color SecondaryAlarmColor { get; set; }
        /// <summary>
        /// When true, Load opens the manager's DatabasePath without asking.
        /// </summary>
        public bool IsUseCurrentDatabase { get; set; }

        public UcAlarmReport()
        {
            InitializeComponent();
            _alarmManager = GlobalManager.Instance.GetManager<IAlarmManager>("AlarmManager");
            // The handler removes the control from the static language event, which would
            // otherwise keep a reference to it.
            Disposed += UserControl_Disposed;
        }

        private void UserControl_Disposed(object sender, EventArgs e)
        {
            //取消事件监听
            if (!DesignMode)
            {
                GlobalInternationalizationManager.Language.OnLanguageChanged -= OnLanguageChanged;
            }
        }

        private void UcAlarmReport_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignMode)
                {
                    DgvStatistics.SetDoubleBuffered(true);
                    DgvSummary.SetDoubleBuffered(true);
                    // Without this, DataGridView would add a column for each public model property
                    // not already bound. Only the designer columns, matched by DataPropertyName,
                    // should show.
                    DgvStatistics.AutoGenerateColumns = false;
                    // Applies the current language once before subscribing. This also runs a first
                    // RefreshReport, so the range label is set even before data loads.
                    OnLanguageChanged(this, GlobalInternationalizationManager.Language.GetCurrentLanguage());
                    GlobalInternationalizationManager.Language.OnLanguageChanged += OnLanguageChanged;
                    if (IsUseCurrentDatabase)
                    {
                        // Any failure here, including opening the database, goes only to debug
                        // output; no message is shown.
                        LoadDatabase(_alarmManager.DatabasePath);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void LoadDatabaseButton_Click(object sender, EventArgs e)
        {
            try
            {
                using OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Title = Resources.AlarmStatResources.StrOpenFileDialog_Title;
                fileDialog.Filter = "db|*.db";
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadDatabase(fileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                // Failures from the dialog or from LoadDatabase are shown to the user.
                this.ShowMsg(ex.Message, Resources.AlarmStatResources.StrMsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces the items and the records with those of the database; a file without the record
        /// table leaves the report empty.
        /// </summary>
        private void LoadDatabase(string databasePath)
        {
            // Both lists are cleared before the table check. A file without the record table then
            // shows an empty report rather than data from the previously loaded database.
            _configModels = new List<AlarmConfigEditModel>();
            _logs = new List<AlarmLogEntity>();
            if (!SqliteHelper.TableExists(databasePath, nameof(AlarmLogEntity)))
            {
                RefreshReport();
                this.ShowMsg(string.Format(Resources.AlarmStatResources.StrMsgBox_ErrorInfo12, Path.GetFileName(databasePath)), Resources.AlarmStatResources.StrMsgBox_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var repository = _repositoryManager.LoadRepository(databasePath);
            // Item rows are turned into edit models by UcItemsConfig. The records are read in
            // full, and range filtering happens later in RefreshReport.
            _configModels = UcItemsConfig.ToConfigModels(_alarmManager, repository.Select<AlarmEntity>().ToList());
            _logs = repository.Select<AlarmLogEntity>().ToList();
            RefreshReport();
        }

        private void ItemsConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog starts from the current items. _configModels is replaced only on OK,
                // so Cancel leaves the report unchanged.
                using (FrmItemsConfig frm = new FrmItemsConfig() { ConfigModels = _configModels })
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        _configModels = frm.ConfigModels;
                        RefreshReport();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here go only to debug output.
                System.Diagnostics.Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Custom covers StartTime to EndTime; Day, Week (from Monday) and Month the whole current
        /// period, to its last tick.
        /// </summary>
        private (DateTime Start, DateTime End) GetRange()
        {
            DateTime today = DateTime.Today;
            switch (SegmentType)
            {
                case AlarmReportSegmentType.Day:
                    return (today, today.AddDays(1).AddTicks(-1));
                case AlarmReportSegmentType.Week:
                    // Moves back to Monday: Sunday (0) gives (0+6)%7 = 6 days back, Wednesday (3)
                    // gives 2 days back, Monday gives 0.
                    DateTime monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
                    return (monday, monday.AddDays(7).AddTicks(-1));
                case AlarmReportSegmentType.Month:
                    DateTime first = new DateTime(today.Year, today.Month, 1);
                    // AddMonths handles months of any length and the year rollover, so the end is
                    // always the last tick before the next month's first day.
                    return (first, first.AddMonths(1).AddTicks(-1));
                default:
                    // Both ends are inclusive and used as given. An EndTime at midnight therefore
                    // leaves out records later that day.
                    return (StartTime, EndTime);
            }
        }

        /// <summary>
        /// Counts the records of the configured items in the range. Ratios are shares of all the
        /// occurrences counted; a cost sums the recovered durations only.
        /// </summary>
        private void RefreshReport()
        {
            var range = GetRange();
            LblRange.Text = string.Format(Resources.AlarmStatResources.StrStatAlarmReport_Range, range.Start, range.End);
            var types = _alarmManager.AlarmType_KeyValuePairList;
            // Only CreationTime decides membership. A record raised before the start but recovered
            // inside the range is not counted.
            List<AlarmLogEntity> logs = _logs.Where(x => x.CreationTime >= range.Start && x.CreationTime <= range.End).ToList();
            _statistics = new List<AlarmLogStatisticsModel>();
            foreach (AlarmConfigEditModel config in _configModels)
            {
                // Records are matched to items by AlarmId. Items with no occurrence get no row,
                // and records whose AlarmId is in no item are not counted anywhere.
                List<AlarmLogEntity> occurrences = logs.Where(x => x.AlarmId == config.AlarmId).ToList();
                if (occurrences.Count == 0) continue;
                // Only recovered records add to Cost. Unrecovered ones still add to Count. With
                // none recovered, Cost is null and its cell stays blank.
                List<AlarmLogEntity> recovered = occurrences.Where(x => x.RecoveryTime.HasValue).ToList();
                // RowNum is read before Add, numbering the kept rows 1, 2, 3. The item's Type is a
                // type label: Level keeps that label and Type takes the matching number, and First
                // throws when no type has that label. Two recovered records lasting 30 s and 90 s
                // give a Cost of 2 minutes. CreationTime shows the latest occurrence.
                _statistics.Add(new AlarmLogStatisticsModel()
                {
                    RowNum = _statistics.Count + 1,
                    Category = config.Category,
                    AlarmId = config.AlarmId,
                    Level = config.Type,
                    Title = config.TitleCN,
                    Type = types.First(x => x.Key == config.Type).Value,
                    PorgramNum = config.PorgramNum,
                    SubIndex = config.SubIndex,
                    Count = occurrences.Count,
                    Cost = recovered.Count == 0 ? (TimeSpan?)null : new TimeSpan(recovered.Sum(x => (x.RecoveryTime.Value - x.CreationTime).Ticks)),
                    CreationTime = occurrences.Max(x => x.CreationTime).ToString("yyyy-MM-dd HH:mm:ss")
                });
            }
            // The grand total of in-range records of configured items. With no rows it is zero,
            // but nothing divides by it, since both loops below visit nothing.
            int total = _statistics.Sum(x => x.Count);
            // Counts of 3 and 1 give ratios of 0.75 and 0.25.
            _statistics.ForEach(x => x.Ratio = (float)x.Count / total);
            _summaries = new List<LogSummaryAggregate>();
            // GroupBy keeps categories in the order their first row appears.
            foreach (var group in _statistics.GroupBy(x => x.Category))
            {
                LogSummaryAggregate summary = new LogSummaryAggregate() { Category = group.Key };
                // Every type gets a block even at zero count. FillSummaryGrid and Export index
                // Blocks by every type label without checking.
                foreach (var type in types)
                {
                    List<AlarmLogStatisticsModel> ofType = group.Where(x => x.Type == type.Value).ToList();
                    LogSummaryBlock block = new LogSummaryBlock() { Count = ofType.Sum(x => x.Count) };
                    // The share is of the grand total, not of the category.
                    block.Ratio = (float)block.Count / total;
                    // Rows with a null Cost add zero.
                    block.Cost = new TimeSpan(ofType.Sum(x => x.Cost?.Ticks ?? 0));
                    summary.Blocks[type.Key] = block;
                    summary.TotalCount += block.Count;
                    summary.TotalCost += block.Cost;
                }
                // A category holding 3 of 4 records gets 0.75.
                summary.TotalRatio = (float)summary.TotalCount / total;
                _summaries.Add(summary);
            }
            // Binding raises DataBindingComplete, which colors the rows.
            DgvStatistics.DataSource = _statistics;
            FillSummaryGrid();
        }

        /// <summary>
        /// 严重、次级报警行着色
        /// </summary>
        private void DgvStatistics_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in DgvStatistics.Rows)
            {
                // Rows are colored by the numeric type. Other types keep the default background.
                AlarmLogStatisticsModel model = (AlarmLogStatisticsModel)row.DataBoundItem;
                if (model.Type == (byte)AlmType.Serious) row.DefaultCellStyle.BackColor = SeriousAlarmColor;
                else if (model.Type == (byte)AlmType.Secondary) row.DefaultCellStyle.BackColor = SecondaryAlarmColor;
            }
        }

        /// <summary>
        /// Category; a Count and a Cost column under each alarm type's name; then the totals, as in
        /// the Excel sheet.
        /// </summary>
        private void FillSummaryGrid()
        {
            var types = _alarmManager.AlarmType_KeyValuePairList;
            DgvSummary.Rows.Clear();
            // Columns are rebuilt on each refresh, so the headers follow the current type list and
            // language.
            DgvSummary.Columns.Clear();
            DgvSummary.Columns.Add("ColCategory", Resources.AlarmStatResources.StrStatExcel_ColHeader4);
            foreach (var type in types)
            {
                // One Count/Cost pair per type, giving 1 + 2 × types + 3 columns in the order the
                // row values are built below.
                DgvSummary.Columns.Add(new DataGridViewTextBoxColumnExt() { HeaderText = Resources.AlarmStatResources.StrStatAlarmReport_Count, HeaderExpandedColumns = 2, HeaderExpandedColumnsText = type.Key });
                DgvSummary.Columns.Add(new DataGridViewTextBoxColumnExt() { HeaderText = Resources.AlarmStatResources.StrStatAlarmReport_Cost });
            }
            DgvSummary.Columns.Add("ColTotal", Resources.AlarmStatResources.StrStatAlarmReport_Total);
            DgvSummary.Columns.Add("ColTotalRatio", Resources.AlarmStatResources.StrStatAlarmReport_TotalRatio);
            // Shows the ratio as a percentage with two decimals.
            DgvSummary.Columns["ColTotalRatio"].DefaultCellStyle.Format = "P2";
            DgvSummary.Columns.Add("ColTotalCost", Resources.AlarmStatResources.StrStatAlarmReport_TotalCost);
            foreach (LogSummaryAggregate summary in _summaries)
            {
                // Values are positional and must follow the column order: category, a count/cost
                // pair per type, then total, ratio and cost.
                List<object> values = new List<object>() { summary.Category };
                foreach (var type in types)
                {
                    values.Add(summary.Blocks[type.Key].Count);
                    values.Add(summary.Blocks[type.Key].Cost);
                }
                values.AddRange(new object[] { summary.TotalCount, summary.TotalRatio, summary.TotalCost });
                DgvSummary.Rows.Add(values.ToArray());
            }
        }

        private void ExportButton_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty report shows a message and never opens the save dialog.
                if (_statistics.Count == 0)
                {
                    this.ShowMsg(Resources.AlarmStatResources.StrMsgBox_ErrorInfo11, Resources.AlarmStatResources.StrMsgBox_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                using SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = Resources.AlarmStatResources.StrSaveFileDialog_Title;
                // The default name is the report title plus today's date.
                saveFileDialog.FileName = $"{Resources.AlarmStatResources.StrStatExcel_ReportTitle}-{DateTime.Now:yyyy-MM-dd}.xlsx";
                saveFileDialog.DefaultExt = "xlsx";
                saveFileDialog.Filter = "excel(*.xlsx)|*.xlsx";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                Export(saveFileDialog.FileName);
                // The success message appears only after Export returns. An Export failure is
                // caught below and shown instead.
                this.ShowMsg(Resources.AlarmStatResources.StrMsgBox_Info2, Resources.AlarmStatResources.StrMsgBox_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex.Message, Resources.AlarmStatResources.StrMsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes two sheets: rows of categories with a count/cost pair per alarm type, and its
        /// transpose, rows of alarm types with a pair per category.
        /// </summary>
        internal void Export(string fileName)
        {
            // Export reads _summaries from the last refresh; the detail rows are not exported.
            var types = _alarmManager.AlarmType_KeyValuePairList;
            IWorkbook workbook = ExcelHelper.CreateWorkbook();
            // One body per category. ItemDatas follow the type list order, which matches the
            // header items.
            List<AlarmLogDataBody> byCategory = _summaries.Select(x => new AlarmLogDataBody()
            {
                ItemName = x.Category,
                ItemDatas = types.Select(t => new AlarmLogItemData() { Count = x.Blocks[t.Key].Count, Cost = x.Blocks[t.Key].Cost }).ToList(),
                TotalCount = x.TotalCount,
                TotalRatio = x.TotalRatio,
                TotalCost = x.TotalCost
            }).ToList();
            ExcelHelper.ExportAlarmLogStatisticsHorizontal(workbook, CreateLogHeader(Resources.AlarmStatResources.StrStatExcel_SheetNameHorizontal, byCategory.Count, types.Count),
                CreateDataHeader(Resources.AlarmStatResources.StrStatExcel_ColHeader4, types.Select(t => t.Key)), byCategory);
            // The transpose: one body per type and one item per category. TotalRatio sums the
            // blocks' ratios, giving the type's share of the grand total.
            List<AlarmLogDataBody> byType = types.Select(t => new AlarmLogDataBody()
            {
                ItemName = t.Key,
                ItemDatas = _summaries.Select(x => new AlarmLogItemData() { Count = x.Blocks[t.Key].Count, Cost = x.Blocks[t.Key].Cost }).ToList(),
                TotalCount = _summaries.Sum(x => x.Blocks[t.Key].Count),
                TotalRatio = _summaries.Sum(x => x.Blocks[t.Key].Ratio),
                TotalCost = new TimeSpan(_summaries.Sum(x => x.Blocks[t.Key].Cost.Ticks))
            }).ToList();
            // The first header holds both names; the exporter draws it as a diagonally split cell.
            ExcelHelper.ExportAlarmLogStatisticsVertical(workbook, CreateLogHeader(Resources.AlarmStatResources.StrStatExcel_SheetNameVertical, byType.Count, _summaries.Count),
                CreateDataHeader($"{Resources.AlarmStatResources.StrStatExcel_ColHeader4}\n{Resources.AlarmStatResources.StrStatExcel_ColHeader5}", _summaries.Select(x => x.Category)), byType);
            ExcelHelper.Save(fileName, workbook);
        }

        /// <summary>
        /// With 2 types, TotalColumnCount is 1 + 4 + 3 = 8, which is the length of
        /// CreateDataHeader's list for 2 items.
        /// </summary>
        private static LogHeaderInformation CreateLogHeader(string sheetName, int rowCount, int itemCount)
        {
            return new LogHeaderInformation()
            {
                Title = Resources.AlarmStatResources.StrStatExcel_ReportTitle,
                SheetName = sheetName,
                ExportDate = DateTime.Now,
                ItemsCount = rowCount,
                TotalColumnCount = 1 + itemCount * 2 + 3
            };
        }

        /// <summary>
        /// The first header, each item's name over its count/cost pair, then the totals.
        /// </summary>
        private static DataHeaderInformation CreateDataHeader(string firstHeader, IEnumerable<string> items)
        {
            // Each item is added twice, so every column has a header entry. Items A and B give:
            // first header, A, A, B, B, total, ratio, cost.
            DataHeaderInformation header = new DataHeaderInformation() { firstHeader };
            foreach (string item in items)
            {
                header.Add(item);
                header.Add(item);
            }
            header.AddRange(new[] { Resources.AlarmStatResources.StrStatAlarmReport_Total, Resources.AlarmStatResources.StrStatAlarmReport_TotalRatio, Resources.AlarmStatResources.StrStatAlarmReport_TotalCost });
            return header;
        }

        #region 多语言
        private void OnLanguageChanged(object sender, string e)
        {
            try
            {
                // Invoke needs a created handle, so calls before the handle exists or after
                // disposal are skipped.
                if (!IsHandleCreated || IsDisposed) return;
                // Culture is static, so this changes the texts for every user of
                // AlarmStatResources. An unknown culture name throws and is written to debug
                // output below.
                Resources.AlarmStatResources.Culture = new CultureInfo(e.ToDesignedCultureInfoName());
                ExcelHelper.ReloadResources(e);
                // The summary headers and the range text come from AlarmStatResources, so the
                // report is refilled in the new language.
                this.Invoke(() =>
                {
                    this.SetLanguage(e);
                    RefreshReport();
                });
            }
            catch (Exception ex)
            {
                string message = ex.Message + Environment.NewLine + ex.StackTrace;
                System.Diagnostics.Debug.WriteLine(message);
            }
        }
        #endregion
    }
}
