using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace MELTERIA.Unity.Common
{
    /// <summary>
    /// 枚举扩展类
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// 获取枚举注释的扩展方法
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="value">枚举项</param>
        /// <returns>注释</returns>
        public static string GetDesc<T>(this T value) where T : struct
        {
            // Falls back to the member name when no DescriptionAttribute is present.
            string description = value.ToString();
            Type genericEnumType = typeof(T);

            // A value that matches no declared member, such as a combined flag or an undefined
            // number, gives a null FieldInfo and keeps the name.
            FieldInfo fieldInfo = genericEnumType.GetField(value.ToString());
            if (fieldInfo == null)
                return description;

            object[] attribs = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), true);

            if (attribs != null && attribs.FirstOrDefault() != null)
            {
                description = (attribs.First() as DescriptionAttribute).Description;
            }
            return description;
        }

        /// <summary>
        /// 获取枚举值的扩展方法
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="value">枚举项</param>
        /// <returns>值</returns>
        public static int GetValue<T>(this T value) where T : struct
        {
            // Boxing lets Convert handle any enum whose range fits in an int; a long-backed value
            // outside that range throws OverflowException.
            return Convert.ToInt32((object)value);
        }

        public static T GetValue<T>(this string value) where T : struct
        {
            // Matching ignores case, and a numeric string is accepted even if no member has that
            // value.
            if (Enum.TryParse<T>(value, true, out var result))
                return result;

            throw new ArgumentException(string.Format("{0} 未能找到对应的枚举.", value));
        }
    }
}
