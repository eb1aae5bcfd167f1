/*
 * Reads the BindAttribute on a method parameter once, at construction, and exposes its Format; a
 * parameter without the attribute keeps the enum's default value.
 */
using System;
using System.Reflection;
using TordeNia.Web.Handlers;

namespace TordeNia.CardSystem.Report
{
    internal class ReflectedParameterBindingInfo
    {
        private readonly ParameterInfo _parameterInfo;
        public ReflectedParameterBindingInfo(ParameterInfo parameterInfo)
        {
            _parameterInfo = parameterInfo;
            ReadSettingsFromBindAttribute();
        }
        void ReadSettingsFromBindAttribute()
        {
            // Attribute.GetCustomAttribute throws AmbiguousMatchException if the parameter carries
            // more than one BindAttribute.
            BindAttribute bindAttribute = (BindAttribute)Attribute.GetCustomAttribute(_parameterInfo, typeof(BindAttribute));
            if (bindAttribute != null)
            {
                _format = bindAttribute.Format;
            }
        }
        private Format _format;
        public Format Format
        {
            get
            {
                return _format;
            }
        }
    }
}
