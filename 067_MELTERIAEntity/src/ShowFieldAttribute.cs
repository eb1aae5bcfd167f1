/*
 * Marks a property, at most once and not inherited, with a ShowField flag that starts false and is
 * set as a named argument, as in [ShowField(ShowField = true)].
 */
using System;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 是否可以调整报表显示字段(BasicForm.xml中存在该属性设置则采用报表自定义字段的方式)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple=false, Inherited=false)]
    public class ShowFieldAttribute : Attribute
    {
        private bool _isshowfield = false;
        /// <summary>
        /// 可以调整报表显示字段
        /// </summary>
        public bool ShowField
        {
            set { _isshowfield = value; }
            get { return _isshowfield; }
        }

    }
}
