/*
 * Marks a property, at most once and not inherited, with a single Output flag that is false unless
 * it is set as a named argument, as in [Output(Output = true)].
 */
using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 对外公布的属性(Get/Set接口时是否包含该属性)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple=false, Inherited=false)]
    public class OutputAttribute : Attribute
    {
        private bool _isoutput;

        /// <summary>
        /// 是否对外公开 true:公开(Get/Set接口时是否包含该属性)
        /// </summary>
        public bool Output
        {
            set { _isoutput = value; }
            get { return _isoutput; }
        }
    }
}
