/*
 * Marks a class or parameter for binding and carries a Format, which is Plain unless the attribute
 * usage sets it.
 */
using System;
using TordeNia.Common;

namespace TordeNia.CardSystem.Report
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public class BindAttribute : Attribute
    {
        public Format Format { get; set; }
        public BindAttribute()
        {
            Format = Format.Plain;
        }
    }
}
