/*
 * Holds the alarm type list, the alarm database path and a reader for per-language INI texts. The
 * type list starts as AlmType's description/value pairs. Replacing the whole list through the
 * setter raises AlarmTypeChanged. GetLocalString reads the file again on every call.
 */
using Garretor.Dispenser.Enums;
using Garretor.Dispenser.Extensions;
using Garretor.Internationalization;
using System;
using System.Collections.Generic;
using System.IO;

namespace Garretor.Dispenser.Managers.Alarms
{
    /// <summary>
    /// 报警管理器
    /// </summary>
    public class AlarmManager : IAlarmManager
    {
        private List<KeyValuePair<string, byte>> _alarmTypes = EnumExtension.ToNumDescList<AlmType, byte>();

        public List<KeyValuePair<string, byte>> AlarmType_KeyValuePairList
        {
            get { return _alarmTypes; }
            set
            {
                _alarmTypes = value;
                // The event is raised only when the list is replaced, not when its items are
                // changed in place.
                AlarmTypeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler AlarmTypeChanged;

        public string DatabasePath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Alarm.db");

        /// <summary>
        /// Reads key=value under [section] of Languages/&lt;current language&gt;.ini beside the program.
        /// </summary>
        public string GetLocalString(string section, string key, string defaultValue)
        {
            // The file is named after the current language, plus .ini.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", GlobalInternationalizationManager.Language.GetCurrentLanguage() + ".ini");
            if (!File.Exists(file)) return defaultValue;
            string currentSection = null;
            foreach (string rawLine in File.ReadAllLines(file))
            {
                string line = rawLine.Trim();
                // A bracketed line starts a new section; its name is trimmed. Lines before the
                // first header belong to a null section.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    currentSection = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                // index > 0 skips lines with no '=' and lines starting with '='. The first match
                // wins. The value is everything after the first '=', so "k=a=b" gives "a=b". Key
                // and section compare case-sensitively.
                int index = line.IndexOf('=');
                if (currentSection == section && index > 0 && line.Substring(0, index).Trim() == key)
                {
                    return line.Substring(index + 1).Trim();
                }
            }
            return defaultValue;
        }
    }
}
