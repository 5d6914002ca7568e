using System;
using System.Collections.Generic;

namespace Garretor.Dispenser.Models
{
    /// <summary>
    /// 汇总聚合
    /// </summary>
    public class LogSummaryAggregate
    {
        /// <summary>
        /// 类别
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// 总数
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 占比
        /// </summary>
        public float TotalRatio { get; set; }
        /// <summary>
        /// 报警块
        /// </summary>
        public Dictionary<string,LogSummaryBlock> Blocks { get; set; } =new Dictionary<string,LogSummaryBlock>();  
        /// <summary>
        /// 总计耗时
        /// </summary>
        public TimeSpan TotalCost { get; set; }=TimeSpan.Zero;
    }
    /// <summary>
    /// 日志块
    /// </summary>
    public class LogSummaryBlock
    {
        /// <summary>
        /// 数量
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 占比
        /// </summary>
        public float Ratio { get; set; }
        /// <summary>
        /// 耗时
        /// </summary>
        public TimeSpan Cost { get; set; }=TimeSpan.Zero;
    }
}
