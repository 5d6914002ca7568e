using System;

namespace Garretor.Dispenser.Entities.Alarms
{
    /// <summary>
    /// 报警项目（表 AlarmEntity）
    /// </summary>
    public class AlarmEntity
    {
        public int Id { get; set; }
        /// <summary>
        /// 类别全称
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// 报警类型（AlmType）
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
        /// 报警Id
        /// </summary>
        public string AlarmId { get; set; }
        public string TitleCN { get; set; }
        public string TitleEN { get; set; }
    }

    /// <summary>
    /// 报警记录（表 AlarmLogEntity），每次发生一行
    /// </summary>
    public class AlarmLogEntity
    {
        public int Id { get; set; }
        /// <summary>
        /// 报警Id，对应 AlarmEntity.AlarmId
        /// </summary>
        public string AlarmId { get; set; }
        /// <summary>
        /// 发生时间
        /// </summary>
        public DateTime CreationTime { get; set; }
        /// <summary>
        /// 恢复时间，未恢复时为空
        /// </summary>
        public DateTime? RecoveryTime { get; set; }
    }
}
