/*
 * Adds a sub-address and a format string to LedBase and derives the text an LED shows from its
 * remaining lot count.
 */
using System;

namespace TordeNia.ParkLotSystem.Server.Models
{
    /// <summary>
    /// LED使用
    /// </summary>
    public abstract class ComLed : LedBase
    {
        private int _subAddress;
        /// <summary>
        /// 子地址
        /// </summary>
        public int SubAddress
        {
            get { return _subAddress; }
            set { _subAddress = value; }
        }

        private string _format;

        /// <summary>
        /// 显示格式
        /// </summary>
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        /// <summary>
        /// 显示方式
        /// </summary>
        public virtual byte DisplayMethod
        {
            // Fixed at 0x3B unless a subclass overrides it.
            get { return 0x3B; }
        }

        /// <summary>
        /// 显示文本
        /// </summary>
        public virtual string Display
        {
            get
            {
                int remain = this.Remain;
                string result = null;//格式化后需要显示的车位数

                remain = remain < 0 ? 0 : remain;//确保剩余车位不能为负    

                // Format must be non-null; a format without "{0}" is shown as it stands, whatever
                // the count.
                if (!Format.Contains("{0}"))//如果格式化字符中没有{0}则将格式化字符替换成剩余车位否则将剩余车位显示在设置的位置
                    result = Format;

                // Only when the count is 0 and LEDFullTip splits into exactly two parts on '|':
                // the first part is replaced by the second inside Format and shown unformatted,
                // e.g. Format "P{0}" with tip "{0}|FULL" shows "PFULL".
                if (result == null && remain <= 0 && !string.IsNullOrEmpty(Settings.LEDFullTip))
                {
                    string[] temp = Settings.LEDFullTip.Split('|');
                    if (temp != null && temp.Length == 2)
                    {
                        result = Format.Replace(temp[0], temp[1]);
                    }
                }

                // Otherwise the count is left-padded with '0' to LEDWidth: Format "P{0}", LEDWidth
                // 3, count 7 gives "P007"; longer numbers are not cut.
                if (result == null)
                    result = string.Format(Format, remain.ToString().PadLeft(Settings.LEDWidth, '0'));

                return result;
            }
        }

    }
}
