/*
 * Copies an object's public instance property values into a new ExpandoObject keyed by property
 * name, giving a dynamic snapshot of the object; null input yields null.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;

namespace TordeNia.Common.Extensions
{
    public static class ObjectExtensions
    {
        public static dynamic ToExpando(this object obj)
        {
            if (obj == null) return null;
            Type type = obj.GetType();

            PropertyInfo[] fields = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetProperty);

            ExpandoObject result = new ExpandoObject();
            IDictionary<string, Object> dictionary = result;

            foreach (var field in fields)
            {
                // Values are read once, at call time. An indexer property makes GetValue throw,
                // because no index is passed.
                dictionary.Add(field.Name, field.GetValue(obj, null));
            }
            return result;
        }
    }
}
