using Garretor.Dispenser.DataExchange;
using System;

namespace Garretor.Dispenser.Entities.Alarms
{
    /// <summary>
    /// 报警编辑配置模型
    /// </summary>
    public class AlarmConfigEditModel
    {
        /// <summary>
        /// 行号
        /// </summary>
        [Export(Ignore =true)]
        public int RowNum { get; set; }
        /// <summary>
        /// 类别全称
        /// <para>System.Dispenser</para>
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        [Export(Alias ="报警类型",Order =1)]
        public string Type { get; set; }
        /// <summary>
        /// 程序号
        /// </summary>
        [Export(Alias = "程序号", Order = 2)]
        public byte PorgramNum { get; set; }
        /// <summary>
        /// 对象号
        /// </summary>
        [Export(Alias = "对象号", Order = 3)]
        public byte SubIndex { get; set; }

        /// <summary>
        /// 报警Id
        /// </summary>
        [Export(Alias = "报警ID", Order = 6)]
        public string AlarmId { get; set; }
        /// <summary>
        /// 中文名称
        /// <para>
        ///  张三-伺服电机-使能状态切换则会导致丢步-常见原因分析
        /// </para>
        /// </summary>
        [Export(Alias = "报警(中文)", Order = 8)]
        public string TitleCN { get; set; }
        /// <summary>
        /// 英语名称
        /// </summary>
        [Export(Alias = "报警(英文)", Order = 9)]
        public string TitleEN { get; set; }
    }

    /// <summary>
    /// 报警编辑日志统计模型
    /// </summary>
    public class AlarmLogStatisticsModel
    {
        /// <summary>
        /// 行号
        /// </summary>
        public int RowNum { get; set; }
        /// <summary>
        /// 类别全称
        /// <para>System.Dispenser</para>
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// 报警Id
        /// </summary>
        public string AlarmId { get; set; }
        /// <summary>
        /// 报警级别
        /// </summary>
        public string Level { get; set; }
        /// <summary>
        /// 中文名称
        /// <para>
        ///  张三-伺服电机-使能状态切换则会导致丢步-常见原因分析
        /// </para>
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 警告类型
        /// </summary>
        public byte Type { get; set; }
        /// <summary>
        /// 程序号
        /// </summary>
        public byte PorgramNum { get; set; }
        /// <summary>
        /// 对象号
        /// </summary>
        public byte SubIndex { get; set; }
        /// <summary>
        /// 记录数
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 占比
        /// </summary>
        public float Ratio { get; set; }
        /// <summary>
        /// 报警时间
        /// </summary>
        public TimeSpan? Cost { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreationTime { get; set; }
    }
}
