/*
 * Provides the pieces the signing code passes to Gson and to Collections.sort: type tokens that
 * name the map type to parse into, and comparers that order map entries by key. The sign set and
 * the verify set are identical, so both sides sort the same way.
 */
namespace welrovex.tools.algorithmic
{
	internal sealed class SignMapTypeToken : global::com.google.gson.reflect.TypeToken
	{
		internal SignMapTypeToken()
			: base()
		{
		}
	}

	internal sealed class SignKeyComparer : global::java.lang.Object, global::java.util.Comparator
	{
		/// <summary>
		/// Compares keys with String.compareTo, by UTF-16 code unit and case-sensitive; a key that
		/// is not a string throws on the cast.
		/// </summary>
		public int compare(global::java.util.Map.Entry first, global::java.util.Map.Entry second)
		{
			return global::java.lang.String.instancehelper_compareTo((string)(object)first.getKey(), (string)(object)second.getKey());
		}

		/// <summary>
		/// Entry point that Collections.sort calls; it casts both items to Map.Entry and delegates
		/// to the typed overload.
		/// </summary>
		public int compare(object first, object second)
		{
			return compare((global::java.util.Map.Entry)first, (global::java.util.Map.Entry)second);
		}

		bool global::java.util.Comparator.equals(object other)
		{
			return global::java.lang.Object.instancehelper_equals(this, other);
		}

		internal SignKeyComparer()
			: base()
		{
		}
	}

	internal sealed class VerifyMapTypeToken : global::com.google.gson.reflect.TypeToken
	{
		internal VerifyMapTypeToken()
			: base()
		{
		}
	}

	internal sealed class VerifyKeyComparer : global::java.lang.Object, global::java.util.Comparator
	{
		public int compare(global::java.util.Map.Entry first, global::java.util.Map.Entry second)
		{
			return global::java.lang.String.instancehelper_compareTo((string)(object)first.getKey(), (string)(object)second.getKey());
		}

		public int compare(object first, object second)
		{
			return compare((global::java.util.Map.Entry)first, (global::java.util.Map.Entry)second);
		}

		bool global::java.util.Comparator.equals(object other)
		{
			return global::java.lang.Object.instancehelper_equals(this, other);
		}

		internal VerifyKeyComparer()
			: base()
		{
		}
	}
}
