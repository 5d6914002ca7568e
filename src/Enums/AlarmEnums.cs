using System.ComponentModel;

namespace Garretor.Dispenser.Enums
{
    /// <summary>
    /// 报警类型
    /// </summary>
    public enum AlmType : byte
    {
        [Description("严重报警")]
        Serious = 1,
        [Description("次级报警")]
        Secondary = 2,
    }

    /// <summary>
    /// 报表日期段类型
    /// </summary>
    public enum AlarmReportSegmentType
    {
        /// <summary>
        /// 自定义：开始时间至结束时间
        /// </summary>
        Custom,
        /// <summary>
        /// 当天
        /// </summary>
        Day,
        /// <summary>
        /// 本周（周一起）
        /// </summary>
        Week,
        /// <summary>
        /// 本月
        /// </summary>
        Month,
    }
}
