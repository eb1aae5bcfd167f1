/*
 * Marks a class or parameter for binding with a Format that defaults to Plain; one per target,
 * inherited by subclasses.
 */
using System;

namespace TordeNia.Web.Handlers
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public class BindAttribute : Attribute
    {
        public Format Format
        {
            get;
            set;
        }

        public BindAttribute()
        {
            this.Format = Format.Plain;
        }
    }
}
