/*
 * Property marker carrying one bool, ShowField, which stays false unless it is set when the
 * attribute is applied.
 */
using System;

namespace PELVOTO.Entity
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ShowFieldAttribute : Attribute
    {
        private bool _isshowfield;

        public bool ShowField
        {
            get { return _isshowfield; }
            set { _isshowfield = value; }
        }
}
}
