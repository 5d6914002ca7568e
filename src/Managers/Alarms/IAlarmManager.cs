using System;
using System.Collections.Generic;

namespace Garretor.Dispenser.Managers.Alarms
{
    /// <summary>
    /// 报警管理器
    /// </summary>
    public interface IAlarmManager
    {
        /// <summary>
        /// 报警类型（描述，值）
        /// </summary>
        List<KeyValuePair<string, byte>> AlarmType_KeyValuePairList { get; set; }
        /// <summary>
        /// 报警类型列表替换后触发
        /// </summary>
        event EventHandler AlarmTypeChanged;
        /// <summary>
        /// 当前报警数据库
        /// </summary>
        string DatabasePath { get; set; }
        /// <summary>
        /// 当前语言的本地文本，未找到时为默认值
        /// </summary>
        string GetLocalString(string section, string key, string defaultValue);
    }
}
