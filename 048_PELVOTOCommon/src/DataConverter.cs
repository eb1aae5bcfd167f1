/*
 * Turns any object into a JSON string with Newtonsoft.Json. Dates are written as yyyy-MM-dd
 * HH:mm:ss, and members holding their type's default value are left out.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace PELVOTO.Common
{
	public class DataConverter
	{
		/// <summary>
		/// JSON序列化
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="t"></param>
		/// <returns></returns>
		public static string JsonSerializeWithFormat<T>(T t)
		{
			// A null argument yields the text "{}", an empty object, never "null", whatever T is.
			if (t == null)
			{
				return "{}";
			}
			IsoDateTimeConverter timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
			JsonSerializerSettings jsonSetting = new JsonSerializerSettings();
			// Ignore drops members equal to their default, so a count of 0, false or a null string
			// is absent from the output.
			jsonSetting.DefaultValueHandling = DefaultValueHandling.Ignore;
			jsonSetting.Converters.Add(timeConverter);
			return JsonConvert.SerializeObject(t,jsonSetting);
		}
		/// <summary>
		/// JSON快速序列化
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="t"></param>
		/// <returns></returns>
		public static string JsonSerialize<T>(T t)
		{
			if (t == null)
			{
				return "{}";
			}
			IsoDateTimeConverter timeConverter = new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd HH:mm:ss" };
			JsonSerializerSettings jsonSetting = new JsonSerializerSettings();
			jsonSetting.DefaultValueHandling = DefaultValueHandling.Ignore;
			jsonSetting.Formatting = Formatting.None;
			jsonSetting.Converters.Add(timeConverter);
			return JsonConvert.SerializeObject(t, jsonSetting);
		}
	}
}
