/*
 * Turns an enum's public constants into (label, number) pairs by reflection. The label is the
 * Description attribute's text when one is present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Garretor.Dispenser.Extensions
{
    public static class EnumExtension
    {
        /// <summary>
        /// (描述, 数值) 列表，按枚举定义顺序；无描述时用名称
        /// </summary>
        public static List<KeyValuePair<string, TNum>> ToNumDescList<TEnum, TNum>() where TEnum : Enum
        {
            List<KeyValuePair<string, TNum>> list = new List<KeyValuePair<string, TNum>>();
            foreach (FieldInfo field in typeof(TEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                DescriptionAttribute description = field.GetCustomAttribute<DescriptionAttribute>();
                // For AlmType with byte, Serious yields its description paired with 1. A value
                // that does not fit TNum makes ChangeType throw.
                TNum value = (TNum)Convert.ChangeType(field.GetValue(null), typeof(TNum));
                list.Add(new KeyValuePair<string, TNum>(description?.Description ?? field.Name, value));
            }
            return list;
        }
    }
}
