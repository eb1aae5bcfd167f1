/*
 * Lets JavaScriptSerializer turn JSON objects into dynamic values. When the serializer asks for
 * type object, Deserialize wraps the parsed dictionary in DynamicJsonObject. That wrapper answers
 * dynamic member reads from the dictionary, wrapping nested dictionaries and converting ArrayList
 * values to List<object> as they are read. It passes every IDictionary call straight to the same
 * dictionary, so reads, writes and removals through either view change one shared store. ToString
 * renders the store back as a JavaScript-style object literal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;

namespace TordeNia.CardSystem.Report
{
    public class DynamicJsonConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            if (dictionary == null)
                throw new ArgumentNullException("dictionary");

            // Any other target type yields null. SupportedTypes lists only object, which is the
            // case that returns a wrapper.
            return type == typeof(object) ? new DynamicJsonObject(dictionary) : null;
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            throw new NotImplementedException();
        }

        public override IEnumerable<Type> SupportedTypes
        {
            // A new read-only collection holding only typeof(object) is built on each read.
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<Type>(new List<Type>(new Type[] { typeof(object) })); }
        }

        public sealed class DynamicJsonObject : DynamicObject, IDictionary<string, object>
        {
            /// <summary>
            /// This is the caller's dictionary itself, not a copy, and every member below reads or
            /// writes it directly.
            /// </summary>
            private readonly IDictionary<string, object> _dictionary;

            public DynamicJsonObject(IDictionary<string, object> dictionary)
            {
                if (dictionary == null)
                    throw new ArgumentNullException("dictionary");
                _dictionary = dictionary;
            }

            /// <summary>
            /// Returns the live dictionary, so callers can change the wrapped data through it.
            /// </summary>
            public IDictionary<string, object> GetProperties()
            {
                return this._dictionary;
            }

            /// <summary>
            /// Keys are written unquoted, string values in double quotes, and other values in their
            /// default formatting. For example, a="x", b=1 and c=[1,"y"] give
            /// {a:"x",b:1,c:[1,"y"]}.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder("{");
                ToString(sb);
                return sb.ToString();
            }

            /// <summary>
            /// Writes the body and the closing brace of one object. The caller must already have
            /// written the opening brace, which is why ToString and both nested branches append "{"
            /// before recursing.
            /// </summary>
            private void ToString(StringBuilder sb)
            {
                bool firstInDictionary = true;

                foreach (var pair in _dictionary)
                {
                    // A comma goes only between entries, so an empty dictionary renders as {}.
                    if (!firstInDictionary)
                        sb.Append(",");
                    firstInDictionary = false;
                    object value = pair.Value;
                    string name = pair.Key;
                    if (value is string)
                    {
                        sb.AppendFormat("{0}:\"{1}\"", name, value);
                    }
                    else if (value is IDictionary<string, object>)
                    {
                        sb.Append(name + ":{");
                        new DynamicJsonObject((IDictionary<string, object>)value).ToString(sb);
                    }
                    else if (value is ArrayList)
                    {
                        sb.Append(name + ":[");
                        bool firstInArray = true;
                        foreach (var arrayValue in (ArrayList)value)
                        {
                            if (!firstInArray)
                                sb.Append(",");
                            firstInArray = false;
                            // Array elements are handled like members but without names:
                            // dictionaries recurse, strings are quoted, and anything else uses its
                            // default formatting.
                            if (arrayValue is IDictionary<string, object>)
                            {
                                sb.Append("{");
                                new DynamicJsonObject((IDictionary<string, object>)arrayValue).ToString(sb);
                            }
                            else if (arrayValue is string)
                                sb.AppendFormat("\"{0}\"", arrayValue);
                            else
                                sb.AppendFormat("{0}", arrayValue);
                        }
                        sb.Append("]");
                    }
                    else
                    {
                        sb.AppendFormat("{0}:{1}", name, value);
                    }
                }
                sb.Append("}");
            }

            /// <summary>
            /// Nested dictionaries come back wrapped, so chained member reads keep working
            /// dynamically. Non-empty ArrayList values become a new List&lt;object&gt;, and every
            /// other value is returned unchanged.
            /// </summary>
            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                if (!_dictionary.TryGetValue(binder.Name, out result))
                {
                    // return null to avoid exception.  caller can check for null this way...
                    result = null;
                    return true;
                }

                var dictionary = result as IDictionary<string, object>;
                if (dictionary != null)
                {
                    result = new DynamicJsonObject(dictionary);
                    return true;
                }

                var arrayList = result as ArrayList;
                // An empty ArrayList fails this test and is returned as the ArrayList itself, not
                // as a List<object>.
                if (arrayList != null && arrayList.Count > 0)
                {
                    // Only the first element decides. If it is a dictionary, every element is cast
                    // to one, so a list that mixes dictionaries with other values throws
                    // InvalidCastException while the List is filled.
                    if (arrayList[0] is IDictionary<string, object>)
                        result = new List<object>(arrayList.Cast<IDictionary<string, object>>().Select(x => new DynamicJsonObject(x)));
                    else
                        result = new List<object>(arrayList.Cast<object>());
                }
                return true;
            }

            /// <summary>
            /// Assignment through dynamic code only updates keys that already exist. A new key must
            /// go through Add or the indexer; otherwise a plain Exception naming the member is
            /// thrown.
            /// </summary>
            public override bool TrySetMember(SetMemberBinder binder, object value)
            {
                if (!_dictionary.ContainsKey(binder.Name))
                {
                    throw new Exception(string.Format("对象不存在'{0}'属性", binder.Name));
                }
                _dictionary[binder.Name] = value;
                return true;
            }

            #region "IDictionary<string,object> Interface"

            /// <summary>
            /// The IDictionary members below forward unchanged to the wrapped dictionary, so
            /// duplicate keys, missing keys and read-only behaviour follow that dictionary's own
            /// rules.
            /// </summary>
            public void Add(string key, object value)
            {
                _dictionary.Add(key, value);
            }

            public bool ContainsKey(string key)
            {
                return _dictionary.ContainsKey(key);
            }

            public ICollection<string> Keys
            {
                get { return _dictionary.Keys; }
            }

            public bool Remove(string key)
            {
                return _dictionary.Remove(key);
            }

            public bool TryGetValue(string key, out object value)
            {
                return _dictionary.TryGetValue(key, out value);
            }

            public ICollection<object> Values
            {
                get { return _dictionary.Values; }
            }

            public object this[string key]
            {
                get
                {
                    return _dictionary[key];
                }
                set
                {
                    _dictionary[key] = value;
                }
            }

            public void Add(KeyValuePair<string, object> item)
            {
                _dictionary.Add(item);
            }

            public void Clear()
            {
                _dictionary.Clear();
            }

            public bool Contains(KeyValuePair<string, object> item)
            {
                return _dictionary.Contains(item);
            }

            public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
            {
                _dictionary.CopyTo(array, arrayIndex);
            }

            public int Count
            {
                get { return _dictionary.Count; }
            }

            public bool IsReadOnly
            {
                get { return _dictionary.IsReadOnly; }
            }

            public bool Remove(KeyValuePair<string, object> item)
            {
                return _dictionary.Remove(item);
            }

            public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
            {
                return _dictionary.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
            #endregion         
        }
    }
}
