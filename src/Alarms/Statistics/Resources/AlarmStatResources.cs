/*
 * Gives the alarm statistics report its localized texts through one ResourceManager bound to a
 * named resource in this assembly. Each property reads its text again on every access, using the
 * shared static Culture. So after Culture is assigned, the next read of any property returns text
 * in the new culture. A null Culture makes the lookup use the current UI culture, and a culture
 * with no resources of its own falls back to the neutral resources.
 */
using System.Globalization;
using System.Resources;

namespace Garretor.Dispenser.Alarms.Statistics.Resources
{
    /// <summary>
    /// 报警统计的文本资源（中文为默认，英文见 AlarmStatResources.en.resx）
    /// </summary>
    internal static class AlarmStatResources
    {
        /// <summary>
        /// The base name must match the embedded resource's full name exactly. If it does not,
        /// every property read throws MissingManifestResourceException instead of returning text.
        /// </summary>
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("Garretor.Dispenser.Alarms.Statistics.Resources.AlarmStatResources", typeof(AlarmStatResources).Assembly);

        /// <summary>
        /// 查找文本所用的区域性；为空时用当前界面区域性
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the key is absent in every culture searched. Callers that
        /// format or display these texts then receive null.
        /// </summary>
        internal static string StrMsgBox_Error => ResourceManager.GetString("StrMsgBox_Error", Culture);
        internal static string StrMsgBox_ErrorInfo11 => ResourceManager.GetString("StrMsgBox_ErrorInfo11", Culture);
        /// <summary>
        /// The report formats this with the database file name as {0}, to tell the user that the
        /// file has no record table.
        /// </summary>
        internal static string StrMsgBox_ErrorInfo12 => ResourceManager.GetString("StrMsgBox_ErrorInfo12", Culture);
        internal static string StrMsgBox_ErrorInfo13 => ResourceManager.GetString("StrMsgBox_ErrorInfo13", Culture);
        internal static string StrMsgBox_Info2 => ResourceManager.GetString("StrMsgBox_Info2", Culture);
        internal static string StrMsgBox_Warn => ResourceManager.GetString("StrMsgBox_Warn", Culture);
        internal static string StrMsgBox_title => ResourceManager.GetString("StrMsgBox_title", Culture);
        internal static string StrOpenFileDialog_Title => ResourceManager.GetString("StrOpenFileDialog_Title", Culture);
        internal static string StrSaveFileDialog_FileName_AlmStatConfig => ResourceManager.GetString("StrSaveFileDialog_FileName_AlmStatConfig", Culture);
        internal static string StrSaveFileDialog_Title => ResourceManager.GetString("StrSaveFileDialog_Title", Culture);
        internal static string StrStatAlarmReport_Cost => ResourceManager.GetString("StrStatAlarmReport_Cost", Culture);
        internal static string StrStatAlarmReport_Count => ResourceManager.GetString("StrStatAlarmReport_Count", Culture);
        /// <summary>
        /// The report formats this with the range start as {0} and the range end as {1}.
        /// </summary>
        internal static string StrStatAlarmReport_Range => ResourceManager.GetString("StrStatAlarmReport_Range", Culture);
        internal static string StrStatAlarmReport_Total => ResourceManager.GetString("StrStatAlarmReport_Total", Culture);
        internal static string StrStatAlarmReport_TotalCost => ResourceManager.GetString("StrStatAlarmReport_TotalCost", Culture);
        internal static string StrStatAlarmReport_TotalRatio => ResourceManager.GetString("StrStatAlarmReport_TotalRatio", Culture);
        internal static string StrStatExcel_CellTitle => ResourceManager.GetString("StrStatExcel_CellTitle", Culture);
        internal static string StrStatExcel_ColHeader1 => ResourceManager.GetString("StrStatExcel_ColHeader1", Culture);
        internal static string StrStatExcel_ColHeader10 => ResourceManager.GetString("StrStatExcel_ColHeader10", Culture);
        internal static string StrStatExcel_ColHeader2 => ResourceManager.GetString("StrStatExcel_ColHeader2", Culture);
        /// <summary>
        /// The report uses ColHeader4 as the category column header. The vertical sheet joins it
        /// with ColHeader5 on two lines.
        /// </summary>
        internal static string StrStatExcel_ColHeader3 => ResourceManager.GetString("StrStatExcel_ColHeader3", Culture);
        internal static string StrStatExcel_ColHeader4 => ResourceManager.GetString("StrStatExcel_ColHeader4", Culture);
        internal static string StrStatExcel_ColHeader5 => ResourceManager.GetString("StrStatExcel_ColHeader5", Culture);
        internal static string StrStatExcel_ColHeader6 => ResourceManager.GetString("StrStatExcel_ColHeader6", Culture);
        internal static string StrStatExcel_ColHeader7 => ResourceManager.GetString("StrStatExcel_ColHeader7", Culture);
        internal static string StrStatExcel_ColHeader8 => ResourceManager.GetString("StrStatExcel_ColHeader8", Culture);
        internal static string StrStatExcel_ColHeader9 => ResourceManager.GetString("StrStatExcel_ColHeader9", Culture);
        internal static string StrStatExcel_ReportTitle => ResourceManager.GetString("StrStatExcel_ReportTitle", Culture);
        internal static string StrStatExcel_SheetName => ResourceManager.GetString("StrStatExcel_SheetName", Culture);
        internal static string StrStatExcel_SheetNameHorizontal => ResourceManager.GetString("StrStatExcel_SheetNameHorizontal", Culture);
        internal static string StrStatExcel_SheetNameVertical => ResourceManager.GetString("StrStatExcel_SheetNameVertical", Culture);
    }
}
