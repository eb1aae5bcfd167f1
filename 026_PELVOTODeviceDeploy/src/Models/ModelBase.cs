/*
 * Base for models that raise property-change notifications and that list, by reflection, the
 * regular-expression rules on their public properties and whether each one is required. Subclasses
 * call OnPropertyChanged to notify listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace PELVOTO.DeviceDeploy.Models
{
    public abstract class ModelBase : INotifyPropertyChanged
    {
        public IEnumerable<RegExpInfo> GetRegExps()
        {
            Type type = this.GetType();

            PropertyInfo[] pies = type.GetProperties();

            // Gives one entry for each RegularExpressionAttribute on a property, so properties
            // without one are skipped. DefaultIfEmpty keeps the entry when there is no
            // RequiredAttribute, and attr1 is then null.
            var q = from prop in pies
                    from attr in prop.GetCustomAttributes(typeof(RegularExpressionAttribute), true).OfType<RegularExpressionAttribute>()
                    from attr1 in prop.GetCustomAttributes(typeof(RequiredAttribute), true).OfType<RequiredAttribute>().DefaultIfEmpty()
                    select new RegExpInfo() { 
                        Property = prop.Name,
                        Message = attr.ErrorMessage,
                        RegExp =attr.Pattern,
                        IsRequired = attr1==null?false: !attr1.AllowEmptyStrings
                    };

            // The query is deferred, so reflection runs again on each enumeration.
            return q;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, and raising it is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }
}
