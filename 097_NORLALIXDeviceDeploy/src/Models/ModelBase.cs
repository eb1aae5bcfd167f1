/*
 * Base for models that raise PropertyChanged and expose their validation attributes through
 * reflection. GetRegExps reads each public property's RegularExpression attributes and pairs each
 * one with the property's Required attributes. The result is one RegExpInfo per pair, carrying the
 * pattern, its message and a required flag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using TordeNia.Common;

namespace NORLALIX.DeviceDeploy.Models
{
    public abstract class ModelBase : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged 成员

        /// <summary>
        /// DefaultIfEmpty keeps properties without a Required attribute by pairing them with null,
        /// which gives IsRequired false. A Required attribute with AllowEmptyStrings also gives
        /// false. The query is deferred and reruns the reflection each time it is enumerated.
        /// </summary>
        public IEnumerable<RegExpInfo> GetRegExps()
        {
            var props = this.GetType().GetProperties();
            var ret = from prop in props
                      from attr in prop.GetCustomAttributes(typeof(RegularExpressionAttribute), true).OfType<RegularExpressionAttribute>()
                      from attr1 in
                          (from i in prop.GetCustomAttributes(typeof(RequiredAttribute), true).OfType<RequiredAttribute>() select i).DefaultIfEmpty<RequiredAttribute>()
                      select new RegExpInfo { Property = prop.Name, Message = attr.ErrorMessage, RegExp = attr.Pattern, IsRequired = attr1 != null ? !attr1.AllowEmptyStrings : false };
            return ret;
        }

        /// <summary>
        /// Subclasses call this with the changed property's name, and nothing is raised when no
        /// handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
