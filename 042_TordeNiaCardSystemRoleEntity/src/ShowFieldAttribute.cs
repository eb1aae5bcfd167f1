/*
 * Marks a property with one bool flag, ShowField, false until set; a property can carry it once,
 * and overrides don't inherit it.
 */
using System;

namespace TordeNia.CardSystem.Role.Entity
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ShowFieldAttribute : Attribute
    {
        private bool _isshowfield;

        public ShowFieldAttribute()
        { }

        public bool ShowField
        {
            set { _isshowfield = value; }
            get { return _isshowfield; }
        }
    }
}
