using Garretor.Dispenser;
using Garretor.Dispenser.Managers.Alarms;
using Garretor.Internationalization;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Garretor.Dispenser.Tests
{
    /// <summary>
    /// Alarm databases made from the shipped schema, and the AlarmManager the forms read.
    /// </summary>
    internal static class TestData
    {
        public static AlarmManager Manager { get; } = new AlarmManager();

        public static string NewPath() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        /// <summary>
        /// alarms: (Category, Type, AlarmId, TitleCN); logs: (AlarmId, CreationTime, RecoveryTime).
        /// </summary>
        public static string CreateDatabase((string, byte, string, string)[] alarms, (string, DateTime, DateTime?)[] logs)
        {
            string path = NewPath();
            using (var connection = new SQLiteConnection($"Data Source={path};Version=3;"))
            {
                connection.Open();
                Execute(connection, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlarmSchema.sql")));
                foreach (var a in alarms)
                {
                    Execute(connection, "INSERT INTO AlarmEntity (Category, Type, PorgramNum, SubIndex, AlarmId, TitleCN, TitleEN) VALUES (@p0, @p1, 3, 4, @p2, @p3, @p4)", a.Item1, a.Item2, a.Item3, a.Item4, a.Item3 + " en");
                }
                foreach (var l in logs)
                {
                    Execute(connection, "INSERT INTO AlarmLogEntity (AlarmId, CreationTime, RecoveryTime) VALUES (@p0, @p1, @p2)", l.Item1, l.Item2, l.Item3);
                }
            }
            return path;
        }

        private static void Execute(SQLiteConnection connection, string sql, params object[] values)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Clicks the button and answers each modal dialog it opens with the dialog's accept button,
        /// after typing the file name into a file dialog; returns the dialogs' captions in order.
        /// </summary>
        public static List<string> ClickAccepting(Button button, string fileName)
        {
            var captions = new List<string>();
            var answered = new HashSet<Form>();
            using (var timer = new Timer() { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(x => x.Modal && answered.Add(x)).ToList())
                    {
                        captions.Add(dialog.Text);
                        ComboBox name = dialog.Controls.OfType<ComboBox>().FirstOrDefault(x => x.Text.EndsWith(".xlsx"));
                        if (name != null) name.Text = fileName;
                        dialog.BeginInvoke(new Action(((Button)dialog.AcceptButton).PerformClick));
                    }
                };
                timer.Start();
                button.PerformClick();
            }
            return captions;
        }

        /// <summary>
        /// Registers the AlarmManager as the start does, then sets the current language as the host
        /// program's language setting would.
        /// </summary>
        public static void SetLanguage(string language)
        {
            GlobalManager.Instance.RegisterManager("AlarmManager", Manager);
            GlobalInternationalizationManager.Language.SetCurrentLanguage(language);
            Application.DoEvents();
        }
    }
}
