/*
 * Declares two marker attributes, each usable once per property and not inherited by overrides.
 * Each has a single flag, Output or ShowField, that defaults to false unless set where the
 * attribute is applied.
 */
using System;

namespace ALROREN.AM.Entity
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class OutputAttribute : Attribute
    {
        private bool _isoutput = false;
        public bool Output
        {
            get { return _isoutput; }
            set { _isoutput = value; }
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ShowFieldAttribute : Attribute
    {
        private bool _isshowfield = false;
        public bool ShowField
        {
            get { return _isshowfield; }
            set { _isshowfield = value; }
        }
    }
}
