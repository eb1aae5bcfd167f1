/*
 * ArgsToModel walks the posted JSON object as a name-to-value dictionary. For each value it finds
 * the writable ParkParameters property of the same name, compared case-sensitively, and sets it
 * through To<T> made generic for that property's type. To<T> converts through the value's ToString
 * and handles int, long, decimal, string and bool. Any other property type throws
 * NotSupportedException, which reaches the caller wrapped by the reflection Invoke.
 */
using System;
using Microsoft.SqlServer.Server;
using PELVOTO.Parameters;
using PELVOTO.WebUI.Base;

namespace PELVOTO.WebUI.Business.ParkInOutParams
{
	public partial class ParamsService : DefaultService
    {
        /// <summary>
        /// Copies the posted values onto the parameter properties of the same name, each converted
        /// by To&lt;T&gt; to the property's type.
        /// </summary>
        private void ArgsToModel(dynamic json, ParkParameters model)
        {
            // This finds the single public static To, which is made generic for each property
            // below.
            var to = typeof(StringExtension).GetMethod("To");
            foreach (var item in (System.Collections.Generic.IDictionary<string, object>)json)
            {
                var property = model.GetType().GetProperty(item.Key);
                // Unknown names, read-only properties and null values are skipped, so those
                // properties keep their current values.
                if (property == null || !property.CanWrite || item.Value == null)
                    continue;
                // For example, a posted "12" for an int property becomes 12, while "abc" becomes
                // 0.
                property.SetValue(model, to.MakeGenericMethod(property.PropertyType).Invoke(null, new[] { item.Value }), null);
            }
        }
    }

    public static class StringExtension
    {
        public static T To<T>(this object obj)
        {
            var str = obj.ToString();

            if (typeof(T) == typeof(Int32))
            {
                Object ret = null;
                try
                {
                    ret = Int32.Parse(str);
                }
                catch (Exception)
                {
                    // Any parse failure yields zero instead of an exception. The zero is a boxed
                    // int so that the cast to T unboxes exactly.
                    ret = 0;
                }
                return (T)ret;
            }
            else if (typeof(T) == typeof(Int64))
            {
                Object ret = null;
                try
                {
                    ret = Int64.Parse(str);
                }
                catch (Exception)
                {
                    // This zero has to be 0L, because unboxing a boxed int into a long T would
                    // throw InvalidCastException.
                    ret = 0L;
                }
                return (T)ret;
            }
            else if (typeof(T) == typeof(decimal))
            {
                Object ret = null;
                try
                {
                    // Decimal.Parse follows the current culture's separators.
                    ret = Decimal.Parse(str);
                }
                catch (Exception)
                {
                    ret = 0m;
                }
                return (T)ret;
            }
            else if (typeof(T) == typeof(string))
            {
                Object ret = str;
                return (T)ret;
            }
            else if (typeof(T) == typeof(bool))
            {
                // bool has no fallback: only "true" or "false" in any case parse, and "1" throws
                // FormatException.
                Object ret = Boolean.Parse(str);
                return (T)ret;
            }
            
            throw new NotSupportedException("type not support");
        }
    }
}
