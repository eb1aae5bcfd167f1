using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace tordenia.Util.Packets
{
	/// <summary>
	/// JSON 序列化辅助类
	/// </summary>
	public static class JsonUtility
	{
		/// <summary>
		/// 将对象集合序列化为 JSON 数组对象
		/// </summary>
		/// <param name="list">对象序列</param>
		/// <returns></returns>
		public static JArray ConvertTo( IEnumerable<dynamic> list )
		{
			// Each item goes through the single-item overload, which returns null for anything
			// that is not a string-keyed dictionary.
			JArray array = new JArray();

			foreach ( var item in list )
				array.Add( ConvertTo( item ) );

			return array;
		}

		/// <summary>
		///  将序列化 JSON 数组对象反序列化为对象集合
		/// </summary>
		/// <param name="arr"> JSON 数组对象</param>
		/// <returns></returns>
		public static IEnumerable<object> ConvertTo( JArray arr )
		{
			if ( arr == null )
				return null;

			List<object> list = new List<object>();
			// Every element must be a JSON object; the typed foreach casts each one, so any other
			// element throws InvalidCastException.
			foreach ( JObject item in arr )
			{
				list.Add( ConvertTo( item ) );
			}

			return list;
		}

		/// <summary>
		/// 将序列化 JSON 对象反序列化为对象
		/// </summary>
		/// <param name="obj">JSON对象</param>
		/// <returns></returns>
		public static dynamic ConvertTo( JObject obj )
		{
			dynamic d = new ExpandoObject();

			var dictionary = ( IDictionary<string, object> )d;

			foreach ( var item in obj )
			{
				// Every value is stored as its string text, so numbers, booleans and nested
				// objects all come back as strings.
				dictionary.Add( item.Key, item.Value.ToString() );
			}

			return d;
		}

		/// <summary>
		/// 将对象序列化为 JSON 格式对象
		/// </summary>
		/// <param name="item">对象</param>
		/// <returns></returns>
		public static JObject ConvertTo( dynamic item )
		{
			// Only string-keyed dictionaries such as ExpandoObject are converted; anything else
			// returns null.
			var dictionary = item as IDictionary<string, object>;
			if ( dictionary == null )
				return null;

			JObject jObj = new JObject();
			foreach ( KeyValuePair<string, object> pair in dictionary )
			{
				if ( pair.Value == null )
					jObj[pair.Key] = null;
				else if ( pair.Value is DateTime )
                {
					// The format gives 24-hour time with milliseconds. Other values use ToString,
					// which follows the current culture.
					jObj[pair.Key] = ( ( DateTime )pair.Value ).ToString("yyyy-MM-dd HH:mm:ss.fff");
				}
				else
					jObj[pair.Key] = pair.Value.ToString();
			}

			return jObj;
		}
	}
}
