/*
 * Starts the WinForms application. It registers an AlarmManager, then runs the report form on the
 * manager's current database.
 */
using Garretor.Dispenser.Managers.Alarms;
using Garretor.Dispenser.UI.Forms.Alarms;
using System;
using System.Windows.Forms;

namespace Garretor.Dispenser
{
    internal static class Program
    {
        /// <summary>
        /// 程序入口：注册报警管理器，打开当前数据库的报警统计报表
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // UcAlarmReport looks up its manager by this exact name in its constructor, so
            // registration must come before any report is built.
            GlobalManager.Instance.RegisterManager("AlarmManager", new AlarmManager());
            Application.Run(new FrmAlarmReport() { IsUseCurrentDatabase = true });
        }
    }
}
