using System;

namespace Garretor.Dispenser.DataExchange
{
    /// <summary>
    /// 导出设置
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExportAttribute : Attribute
    {
        /// <summary>
        /// 导出列名
        /// </summary>
        public string Alias { get; set; }
        /// <summary>
        /// 导出顺序
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// 不导出
        /// </summary>
        public bool Ignore { get; set; }
    }
}
