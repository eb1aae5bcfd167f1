/*
 * Marks a property with one bool flag, Output, which stays false until set; a property can carry
 * it once, and overrides don't inherit it.
 */
using System;

namespace TordeNia.CardSystem.Role.Entity
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class OutputAttribute : Attribute
    {
        private bool _isoutput;

        public OutputAttribute()
        { }

        public bool Output
        {
            set { _isoutput = value; }
            get { return _isoutput; }
        }
    }
}
