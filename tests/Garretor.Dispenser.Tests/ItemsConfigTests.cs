/*
 * Tests the alarm items configuration in four ways: an Excel export and read round trip through
 * ExcelHelper, the FrmItemsConfig dialog handing edited rows back on confirm, the dialog removing
 * its AlarmTypeChanged handler from the shared AlarmManager when disposed, and an error message
 * when the save target is locked. Models builds two new rows on each call, so edits made in one
 * test never reach another.
 */
using Garretor.Dispenser.Alarms.Statistics.Resources;
using Garretor.Dispenser.DataExchange;
using Garretor.Dispenser.Entities.Alarms;
using Garretor.Dispenser.Managers.Alarms;
using Garretor.Dispenser.UI.Forms.Alarms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Garretor.Dispenser.Tests
{
    public class ItemsConfigTests
    {
        /// <summary>
        /// RowNum values 7 and 9 and the English titles are set so the round trip shows which
        /// fields the file keeps. Program numbers 1 and 255 and sub-indexes 2 and 0 include both
        /// ends of the byte range.
        /// </summary>
        private static List<AlarmConfigEditModel> Models() => new List<AlarmConfigEditModel>()
        {
            new AlarmConfigEditModel() { RowNum = 7, Category = "Valve", Type = "严重报警", PorgramNum = 1, SubIndex = 2, AlarmId = "A1", TitleCN = "阀堵塞", TitleEN = "Valve blocked" },
            new AlarmConfigEditModel() { RowNum = 9, Category = "Motor", Type = "次级报警", PorgramNum = 255, SubIndex = 0, AlarmId = "M1", TitleCN = "电机过载", TitleEN = "Motor overload" },
        };

        [Fact]
        public void ConfigExcelRoundTripKeepsTheLayoutFields()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            ExcelHelper.ExportAlarmConfig(file, new ExcelHelper.ConfigHeaderInformation() { ItemsCount = 2 }, Models());

            List<AlarmConfigEditModel> read = ExcelHelper.ReadAlarmConfig(file);

            // Row numbers are renumbered from 1 on read rather than kept as 7 and 9.
            Assert.Equal(new[] { 1, 2 }, read.Select(x => x.RowNum));
            Assert.Equal(new[] { "Valve", "Motor" }, read.Select(x => x.Category));
            Assert.Equal(new[] { "严重报警", "次级报警" }, read.Select(x => x.Type));
            Assert.Equal(new byte[] { 1, 255 }, read.Select(x => x.PorgramNum));
            Assert.Equal(new byte[] { 2, 0 }, read.Select(x => x.SubIndex));
            Assert.Equal(new[] { "A1", "M1" }, read.Select(x => x.AlarmId));
            Assert.Equal(new[] { "阀堵塞", "电机过载" }, read.Select(x => x.TitleCN));
            // The English titles do not come back from the file.
            Assert.All(read, x => Assert.Null(x.TitleEN));

            // An export with no items reads back as an empty list rather than failing.
            ExcelHelper.ExportAlarmConfig(file, new ExcelHelper.ConfigHeaderInformation(), new List<AlarmConfigEditModel>());
            Assert.Empty(ExcelHelper.ReadAlarmConfig(file));
        }

        [Fact]
        public void ConfirmHandsTheEditedRowsBack()
        {
            TestData.SetLanguage("zh_CN");
            using (FrmItemsConfig form = new FrmItemsConfig() { ConfigModels = Models() })
            {
                form.Show();
                Application.DoEvents();
                DataGridView grid = TestData.Find<DataGridView>(form, "DgvMain");
                Assert.Equal(new object[] { "严重报警", "次级报警" }, grid.Rows.Cast<DataGridViewRow>().Select(x => x.Cells["ColType"].Value));
                Assert.Equal("阀堵塞", grid.Rows[0].Cells["ColAlarmCN"].Value);
                // Edits the cell directly, so the confirm below must take the change from the
                // grid.
                grid.Rows[0].Cells["ColType"].Value = "次级报警";

                TestData.Find<Button>(form, "SetConfigButton").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Both rows are now secondary and keep the order in which they were given.
                Assert.Equal(new[] { "次级报警", "次级报警" }, form.ConfigModels.Select(x => x.Type));
                Assert.Equal(new[] { "A1", "M1" }, form.ConfigModels.Select(x => x.AlarmId));
            }
        }

        [Fact]
        public void DisposedItemsDialogLeavesTheAlarmManager()
        {
            TestData.SetLanguage("zh_CN");
            // A field-like event keeps its handlers in a private instance field of the same name,
            // which is read here by reflection. A null field means no handlers and is counted as
            // 0.
            FieldInfo handlers = typeof(AlarmManager).GetField(nameof(AlarmManager.AlarmTypeChanged), BindingFlags.Instance | BindingFlags.NonPublic);
            int before = ((Delegate)handlers.GetValue(TestData.Manager))?.GetInvocationList().Length ?? 0;
            using (FrmItemsConfig form = new FrmItemsConfig() { ConfigModels = Models() })
            {
                form.Show();
                Application.DoEvents();
            }
            // The count after disposal must equal the count before, which shows the dialog removed
            // its subscription.
            Assert.Equal(before, ((Delegate)handlers.GetValue(TestData.Manager))?.GetInvocationList().Length ?? 0);
        }

        [Fact]
        public void SaveConfigFailureIsShown()
        {
            TestData.SetLanguage("zh_CN");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            using (Form form = new Form())
            using (new FileStream(file, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                var control = new UI.Forms.Alarms.UcItemsConfig() { ConfigModels = Models() };
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();

                List<string> captions = TestData.ClickAccepting(TestData.Find<Button>(control, "SaveConfigButton"), file);

                // The last message caption shown during the click is expected to be the error
                // caption.
                Assert.Equal(AlarmStatResources.StrMsgBox_Error, captions.Last());
            }
        }
    }
}
