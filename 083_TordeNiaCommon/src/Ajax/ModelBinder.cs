using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace TordeNia.Common.Ajax
{
    /// <summary>
    /// Copies the values of a posted JSON object (the dictionary JavaScriptSerializer gives) onto the
    /// writable public properties of a model, matching names without regard to case and converting to
    /// each property's type. Keys the model lacks are ignored; properties the JSON lacks keep their value.
    /// </summary>
    public class ModelBinder
    {
        public T BindModel<T>(object source) where T : new()
        {
            T model = new T();
            BindModel(source, model);
            return model;
        }

        public void BindModel(object source, object model)
        {
            IDictionary<string, object> values = source as IDictionary<string, object>;
            if (values == null || model == null)
                return;
            var lookup = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var item in values)
                lookup[item.Key] = item.Value;

            foreach (PropertyInfo property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                object value;
                if (!property.CanWrite || property.GetIndexParameters().Length > 0 || !lookup.TryGetValue(property.Name, out value))
                    continue;
                // Nested objects and arrays are bound only onto properties of their own type.
                if (value != null && !(value is IConvertible) && !property.PropertyType.IsInstanceOfType(value))
                    continue;
                property.SetValue(model, ConvertTo(value, property.PropertyType), null);
            }
        }

        /// <summary>
        /// null, or an empty string for a non-string type, gives the type's default (null for Nullable).
        /// </summary>
        private static object ConvertTo(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            bool emptyText = value is string && ((string)value).Trim().Length == 0 && target != typeof(string);
            if (value == null || emptyText)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value))
                return value;
            if (target.IsEnum)
                return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
            if (target == typeof(Guid))
                return new Guid(value.ToString());
            if (value is string && target != typeof(string))
                return TypeDescriptor.GetConverter(target).ConvertFromInvariantString((string)value);
            return Convert.ChangeType(value, target);
        }
    }
}
