/*
 * Checks that switching the shared language through TestData.SetLanguage relabels forms that are
 * already open: the items dialog, its Excel headers and the report. It also checks that the items
 * control follows the chosen language rather than the thread's UI culture, and that GetLocalString
 * reads per-language ini files from the Languages folder. Each test that switches language sets it
 * back to Chinese in a finally block, because the language is static state shared by all tests.
 */
using Garretor.Dispenser.DataExchange;
using Garretor.Dispenser.Entities.Alarms;
using Garretor.Dispenser.UI.Forms.Alarms;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Garretor.Dispenser.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void LanguageChangeSwitchesTheItemsDialogAndItsExcelHeaders()
        {
            TestData.SetLanguage("zh_CN");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                using (FrmItemsConfig dialog = new FrmItemsConfig() { ConfigModels = new List<AlarmConfigEditModel>() })
                {
                    dialog.Show();
                    Application.DoEvents();
                    // Sets a Chinese baseline before the switch, so the later asserts show a real
                    // change.
                    Assert.Equal("加载数据库", TestData.Find<Button>(dialog, "LoadDatabaseButton").Text);

                    // The dialog is already shown, so the switch must relabel its title, buttons
                    // and grid headers in place without reopening it.
                    TestData.SetLanguage("en_US");

                    Assert.Equal("Alarm items configuration", dialog.Text);
                    Assert.Equal("Load database", TestData.Find<Button>(dialog, "LoadDatabaseButton").Text);
                    Assert.Equal("Confirm", TestData.Find<Button>(dialog, "SetConfigButton").Text);
                    Assert.Equal("Category", TestData.Find<DataGridView>(dialog, "DgvMain").Columns["ColCategory"].HeaderText);
                    // Exported after the switch, so the sheet name and headers must come out in
                    // English. Row 2, cell 1 holds the first header.
                    ExcelHelper.ExportAlarmConfig(file, new ExcelHelper.ConfigHeaderInformation(), new List<AlarmConfigEditModel>());
                }
                using (var stream = File.OpenRead(file))
                {
                    var sheet = new XSSFWorkbook(stream).GetSheetAt(0);
                    Assert.Equal("Alarm config", sheet.SheetName);
                    Assert.Equal("Category", sheet.GetRow(2).GetCell(1).StringCellValue);
                }
            }
            finally
            {
                TestData.SetLanguage("zh_CN");
            }
        }

        [Fact]
        public void ItemsControlFollowsTheChosenLanguageOverARegionalUiCulture()
        {
            TestData.SetLanguage("zh_CN");
            CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
            // Sets an English UI culture while Chinese is the chosen language. The control must
            // take its texts from the chosen language, not from the thread's culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            try
            {
                using (Form form = new Form())
                {
                    var control = new UI.Forms.Alarms.UcItemsConfig();
                    form.Controls.Add(control);
                    form.Show();
                    Application.DoEvents();
                    Assert.Equal("加载数据库", TestData.Find<Button>(control, "LoadDatabaseButton").Text);
                }
            }
            finally
            {
                // Restores the thread culture so later tests on this thread are unaffected.
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }
        }

        [Fact]
        public void LanguageChangeSwitchesTheReport()
        {
            TestData.SetLanguage("zh_CN");
            TestData.Manager.DatabasePath = TestData.CreateDatabase(new[] { ("Valve", (byte)1, "A1", "阀堵塞") }, new[] { ("A1", DateTime.Now.AddMinutes(-1), (DateTime?)null) });
            try
            {
                using (FrmAlarmReport report = new FrmAlarmReport() { IsUseCurrentDatabase = true })
                {
                    report.Show();
                    Application.DoEvents();
                    Assert.Equal("项目配置", TestData.Find<Button>(report, "ItemsConfigButton").Text);

                    TestData.SetLanguage("en_US");

                    Assert.Equal("Alarm statistics report", report.Text);
                    Assert.Equal("Items config", TestData.Find<Button>(report, "ItemsConfigButton").Text);
                    Assert.Equal("Count", TestData.Find<DataGridView>(report, "DgvStatistics").Columns["ColCount"].HeaderText);
                    Assert.Equal("Total ratio", TestData.Find<DataGridView>(report, "DgvSummary").Columns["ColTotalRatio"].HeaderText);
                    // The range label is rebuilt with the English prefix as well.
                    Assert.StartsWith("Range:", TestData.Find<Label>(report, "LblRange").Text);
                }
            }
            finally
            {
                TestData.SetLanguage("zh_CN");
            }
        }

        [Fact]
        public void LocalStringsComeFromTheCurrentLanguageFile()
        {
            TestData.SetLanguage("zh_CN");
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
            Directory.CreateDirectory(folder);
            // Writes a Chinese language file in which Title1 sits under [UcAlarmEdit] with spaces
            // around "=", while Title2 exists only under [Other].
            File.WriteAllText(Path.Combine(folder, "zh_CN.ini"), "[Other]\nTitle2=别处\n[UcAlarmEdit]\nTitle1 = 本地标题\nCategory1=本地类别\n");
            try
            {
                // Spaces around the key and value are trimmed, so Title1 is found. Title2 falls
                // back to the default because keys from another section do not count.
                Assert.Equal("本地标题", TestData.Manager.GetLocalString("UcAlarmEdit", "Title1", "默认"));
                Assert.Equal("默认", TestData.Manager.GetLocalString("UcAlarmEdit", "Title2", "默认"));
                TestData.Manager.DatabasePath = TestData.CreateDatabase(new[] { ("Valve", (byte)1, "A1", "阀堵塞") }, new[] { ("A1", DateTime.Now.AddMinutes(-1), (DateTime?)null) });
                using (FrmAlarmReport report = new FrmAlarmReport() { IsUseCurrentDatabase = true })
                {
                    report.Show();
                    Application.DoEvents();
                    DataGridViewRow row = TestData.Find<DataGridView>(report, "DgvStatistics").Rows[0];
                    // The report shows the ini file's category and title for A1 in place of the
                    // database text.
                    Assert.Equal("本地类别", row.Cells["ColCategory"].Value);
                    Assert.Equal("本地标题", row.Cells["ColTitle"].Value);
                }
                TestData.SetLanguage("en_US");
                // Only zh_CN.ini was written, so in English the default comes back.
                Assert.Equal("默认", TestData.Manager.GetLocalString("UcAlarmEdit", "Title1", "默认"));
            }
            finally
            {
                TestData.SetLanguage("zh_CN");
                // Deleting the folder removes the ini file so later tests do not read it.
                Directory.Delete(folder, true);
            }
        }
    }
}
