/*
 * Abstract Json.NET converter base whose CanConvert accepts only DateTime and nullable DateTime;
 * the reading and writing that JsonConverter leaves abstract must come from subclasses.
 */
using System;
using Newtonsoft.Json;

namespace TordeNia.CardSystem.Function.Utils
{
    public abstract class DateTimeConverterBase : JsonConverter
    {
        #region Overrides of JsonConverter

        /// <summary>
        /// 检查传入的类型是否是是我们这个转换器所支持的数据类型
        /// </summary>
        /// <param name="objectType">类型</param>
        /// <returns></returns>
        public override bool CanConvert(Type objectType)
        {
            //此处限制可序列化的类型,这里只要时间类型我们才进行处理.
            //其他类型的我们保持原样输出.
            if (objectType != typeof(DateTime) && objectType != typeof(DateTime?))
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
