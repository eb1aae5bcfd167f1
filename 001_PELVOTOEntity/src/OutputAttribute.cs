/*
 * Property marker with one bool, Output, which stays false unless it is set where the attribute is
 * applied.
 */
using System;

namespace PELVOTO.Entity
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class OutputAttribute : Attribute
    {
        private bool _isoutput;

        public bool Output
        {
            get { return _isoutput; }
            set { _isoutput = value; }
        }
    }
}
