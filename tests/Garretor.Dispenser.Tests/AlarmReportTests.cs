/*
 * Drives the alarm statistics report form end to end against a small SQLite database built by
 * TestData. OpenReport sets the shared language to Chinese, points the shared manager at a fresh
 * database, opens the form over a fixed ten-day range and pumps messages so the form fills its
 * grids. The facts then check the statistics and summary grids, the exported workbook, the range
 * label for each segment type, and the regrouping after the items dialog is edited. Each test
 * disposes its form, but the manager and the language are static state shared by all tests, so
 * OpenReport resets them each time.
 */
using Garretor.Dispenser.Enums;
using Garretor.Dispenser.UI.Forms.Alarms;
using Garretor.Dispenser.UI.UserControls.Alarms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Garretor.Dispenser.Tests
{
    public class AlarmReportTests
    {
        /// <summary>
        /// Anchors both the seeded logs and the custom range. The range Day to Day+10 keeps five of
        /// the seven logs and drops N1 at Day−10 and the A1 log at Day+30.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 1, 10);

        /// <summary>
        /// Valve: A1 serious (recovered 10 min + unrecovered), A2 secondary (unrecovered only);
        /// Motor: M1 serious (recovered 1 h + unrecovered); N1 and one A1 record outside the range.
        /// </summary>
        private static FrmAlarmReport OpenReport(AlarmReportSegmentType segmentType = AlarmReportSegmentType.Custom)
        {
            TestData.SetLanguage("zh_CN");
            TestData.Manager.DatabasePath = TestData.CreateDatabase(
                new[] { ("Valve", (byte)1, "A1", "阀堵塞"), ("Valve", (byte)2, "A2", "胶量低"), ("Motor", (byte)1, "M1", "电机过载"), ("Motor", (byte)2, "N1", "原点丢失") },
                new[]
                {
                    ("A1", Day.AddHours(8), (DateTime?)Day.AddHours(8).AddMinutes(10)),
                    ("A1", Day.AddDays(1), null),
                    ("A2", Day.AddDays(2), null),
                    ("M1", Day.AddDays(3), Day.AddDays(3).AddHours(1)),
                    ("M1", Day.AddDays(4), null),
                    ("N1", Day.AddDays(-10), Day.AddDays(-10).AddHours(1)),
                    ("A1", Day.AddDays(30), null),
                });
            FrmAlarmReport form = new FrmAlarmReport() { IsUseCurrentDatabase = true, StartTime = Day, EndTime = Day.AddDays(10), SegmentType = segmentType };
            // Show raises the form's Load, and DoEvents processes the pending messages before the
            // caller inspects the controls.
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Flattens a row into its cell values in column order, so a whole row can be compared with
        /// one array. An empty cell comes back as null, as A2's recovery time does below.
        /// </summary>
        private static object[] Values(DataGridViewRow row) => row.Cells.Cast<DataGridViewCell>().Select(x => x.Value).ToArray();

        [Fact]
        public void ReportCountsTheConfiguredAlarmsInTheRange()
        {
            using (FrmAlarmReport form = OpenReport())
            {
                DataGridView statistics = TestData.Find<DataGridView>(form, "DgvStatistics");
                // Expects three rows: A1, A2 and M1 have logs in range, while N1 is configured but
                // its only log lies outside, so it gets no row.
                Assert.Equal(3, statistics.Rows.Count);
                // Ratios are shares of the five in-range logs: A1 is 2/5 = 0.4, A2 is 1/5 = 0.2
                // and M1 is 2/5 = 0.4. The recovery column sums only recovered logs, so A1 shows
                // the 10 minutes from its one recovered log. The last column holds the latest
                // occurrence, which is Day+1 for A1.
                Assert.Equal(new object[] { 1, "Valve", "A1", "严重报警", "阀堵塞", (byte)1, (byte)3, (byte)4, 2, 0.4f, TimeSpan.FromMinutes(10), "2026-01-11 00:00:00" }, Values(statistics.Rows[0]));
                // A2 has no recovered log, so its recovery cell is null rather than zero. Its
                // latest occurrence is Day+2.
                Assert.Equal(new object[] { 2, "Valve", "A2", "次级报警", "胶量低", (byte)2, (byte)3, (byte)4, 1, 0.2f, null, "2026-01-12 00:00:00" }, Values(statistics.Rows[1]));
                Assert.Equal(new object[] { 3, "Motor", "M1", "严重报警", "电机过载", (byte)1, (byte)3, (byte)4, 2, 0.4f, TimeSpan.FromHours(1), "2026-01-14 00:00:00" }, Values(statistics.Rows[2]));
                // Row back colour follows the alarm type: the serious row is expected in red and
                // the secondary row in this green.
                Assert.Equal(Color.Red, statistics.Rows[0].DefaultCellStyle.BackColor);
                Assert.Equal(Color.FromArgb(0, 241, 0), statistics.Rows[1].DefaultCellStyle.BackColor);

                DataGridView summary = TestData.Find<DataGridView>(form, "DgvSummary");
                // Summary rows are per category: a count and time pair for each type, then the
                // totals. Valve has 2 serious logs (10 minutes) and 1 secondary log with no
                // recovered time, which shows as zero here rather than null as in the statistics
                // grid. That makes 3 in all, or 3/5 = 0.6 of the range.
                Assert.Equal(new object[] { "Valve", 2, TimeSpan.FromMinutes(10), 1, TimeSpan.Zero, 3, 0.6f, TimeSpan.FromMinutes(10) }, Values(summary.Rows[0]));
                Assert.Equal(new object[] { "Motor", 2, TimeSpan.FromHours(1), 0, TimeSpan.Zero, 2, 0.4f, TimeSpan.FromHours(1) }, Values(summary.Rows[1]));
                // Column 3 starts the secondary pair. Its header is expected to span both columns
                // under the type name.
                var typeHeader = (UI.UserControls.Alarms.DataGridViewTextBoxColumnExt)summary.Columns[3];
                Assert.Equal(2, typeHeader.HeaderExpandedColumns);
                Assert.Equal("次级报警", typeHeader.HeaderExpandedColumnsText);
            }
        }

        [Fact]
        public void ExportWritesBothSheets()
        {
            // A random name in the temp folder keeps runs from colliding.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            using (FrmAlarmReport form = OpenReport())
            {
                // Exports while the form is alive; the file is opened only after the form is
                // disposed.
                form.Controls.OfType<UcAlarmReport>().Single().Export(file);
            }
            using (var stream = File.OpenRead(file))
            {
                IWorkbook workbook = new XSSFWorkbook(stream);
                // In the by-category sheet, row 2 carries the type headers over their column
                // pairs, and each category has one row from row 4 onward.
                ISheet byCategory = workbook.GetSheet("按类别统计");
                Assert.Equal("严重报警", byCategory.GetRow(2).GetCell(1).StringCellValue);
                Assert.Equal("次级报警", byCategory.GetRow(2).GetCell(3).StringCellValue);
                Assert.Equal("Valve", byCategory.GetRow(4).GetCell(0).StringCellValue);
                // Cells 1, 3 and 5 hold the serious count, the secondary count and the total for
                // Valve: 2, 1 and 3. Durations are written as text in d.hh:mm:ss form, so 10
                // minutes reads "0.00:10:00".
                Assert.Equal(new[] { 2.0, 1, 3 }, new[] { 1, 3, 5 }.Select(i => byCategory.GetRow(4).GetCell(i).NumericCellValue));
                Assert.Equal("0.00:10:00", byCategory.GetRow(4).GetCell(7).StringCellValue);
                Assert.Equal(0.6, byCategory.GetRow(4).GetCell(6).NumericCellValue, 5);
                Assert.Equal("Motor", byCategory.GetRow(5).GetCell(0).StringCellValue);

                // The by-type sheet is transposed. Row 3 opens with a two-line corner cell, and
                // each category heads a pair of columns: Valve at 1 and Motor at 3.
                ISheet byType = workbook.GetSheet("按报警类型统计");
                Assert.Equal("类别\n报警类型", byType.GetRow(3).GetCell(0).StringCellValue);
                Assert.Equal("Valve", byType.GetRow(3).GetCell(1).StringCellValue);
                Assert.Equal("Motor", byType.GetRow(3).GetCell(3).StringCellValue);
                Assert.Equal("严重报警", byType.GetRow(5).GetCell(0).StringCellValue);
                // The serious row holds Valve 2, Motor 2 and a total of 4. Cell 4 is Motor's
                // serious time of one hour, and cell 7 is the total of 10 min + 1 h =
                // "0.01:10:00". Row 6's ratio of 0.2 is the one secondary log out of five.
                Assert.Equal(new[] { 2.0, 2, 4 }, new[] { 1, 3, 5 }.Select(i => byType.GetRow(5).GetCell(i).NumericCellValue));
                Assert.Equal("0.01:00:00", byType.GetRow(5).GetCell(4).StringCellValue);
                Assert.Equal("0.01:10:00", byType.GetRow(5).GetCell(7).StringCellValue);
                Assert.Equal(0.2, byType.GetRow(6).GetCell(6).NumericCellValue, 5);
            }
        }

        [Theory]
        [InlineData(AlarmReportSegmentType.Custom)]
        [InlineData(AlarmReportSegmentType.Day)]
        [InlineData(AlarmReportSegmentType.Week)]
        [InlineData(AlarmReportSegmentType.Month)]
        public void RangeFollowsTheSegmentType(AlarmReportSegmentType segmentType)
        {
            DateTime today = DateTime.Today;
            // Finds Monday of the current week. DayOfWeek counts Sunday as 0, so (d + 6) % 7 gives
            // the days since Monday: 6 for a Sunday, 2 for a Wednesday.
            DateTime monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            DateTime month = new DateTime(today.Year, today.Month, 1);
            // Gives the expected start and exclusive end for each segment type. Only Custom keeps
            // the form's own StartTime and EndTime.
            var expected = segmentType == AlarmReportSegmentType.Custom ? (Day, Day.AddDays(10))
                : segmentType == AlarmReportSegmentType.Day ? (today, today.AddDays(1))
                : segmentType == AlarmReportSegmentType.Week ? (monday, monday.AddDays(7))
                : (month, month.AddMonths(1));
            using (FrmAlarmReport form = OpenReport(segmentType))
            {
                string text = TestData.Find<Label>(form, "LblRange").Text;
                Assert.Contains(expected.Item1.ToString("yyyy-MM-dd HH:mm:ss"), text);
                // For period types the label shows the last included second, so a Day segment ends
                // at today 23:59:59. The custom range shows its end as given.
                string end = (segmentType == AlarmReportSegmentType.Custom ? expected.Item2 : expected.Item2.AddSeconds(-1)).ToString("yyyy-MM-dd HH:mm:ss");
                Assert.Contains(end, text);
                // The test records lie in January 2026, outside every current period.
                Assert.Equal(segmentType == AlarmReportSegmentType.Custom ? 3 : 0, TestData.Find<DataGridView>(form, "DgvStatistics").Rows.Count);
            }
        }

        [Fact]
        public void ItemsConfigRoundTripRegroupsTheReport()
        {
            using (FrmAlarmReport form = OpenReport())
            {
                // The test relies on the click not returning while the dialog is open. A timer
                // polling every 100 ms therefore does the editing from inside the dialog's message
                // loop.
                Timer timer = new Timer() { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    FrmItemsConfig dialog = Application.OpenForms.OfType<FrmItemsConfig>().FirstOrDefault();
                    // A tick may fire before the dialog exists or is visible. Stopping the timer
                    // before editing keeps a later tick from editing a second time.
                    if (dialog == null || !dialog.Visible) return;
                    timer.Stop();
                    DataGridView grid = TestData.Find<DataGridView>(dialog, "DgvMain");
                    // Expects four rows, one per configured alarm: A1, A2, M1 and N1.
                    Assert.Equal(4, grid.Rows.Count);
                    // Moves A2 into a new category "Glue"; the next line makes M1 secondary.
                    grid.Rows[1].Cells["ColCategory"].Value = "Glue";
                    grid.Rows[2].Cells["ColType"].Value = "次级报警";
                    // The dialog's rows are replaced only by loading; its list loses the first row.
                    ((System.Collections.IList)grid.DataSource).RemoveAt(0);
                    // Confirming is expected to close the dialog and let the outer click return
                    // with the new grouping.
                    TestData.Find<Button>(dialog, "SetConfigButton").PerformClick();
                };
                timer.Start();
                TestData.Find<Button>(form, "ItemsConfigButton").PerformClick();
                timer.Dispose();

                DataGridView summary = TestData.Find<DataGridView>(form, "DgvSummary");
                // With A1 removed, its two logs no longer count, which leaves three in range. Glue
                // holds A2's one secondary log (1/3). Motor holds M1's two logs, now secondary
                // with one hour recovered (2/3). N1 keeps Motor listed but adds nothing to it.
                Assert.Equal(2, summary.Rows.Count);
                Assert.Equal(new object[] { "Glue", 0, TimeSpan.Zero, 1, TimeSpan.Zero, 1, 1 / 3f, TimeSpan.Zero }, Values(summary.Rows[0]));
                Assert.Equal(new object[] { "Motor", 0, TimeSpan.Zero, 2, TimeSpan.FromHours(1), 2, 2 / 3f, TimeSpan.FromHours(1) }, Values(summary.Rows[1]));
            }
        }
    }
}
