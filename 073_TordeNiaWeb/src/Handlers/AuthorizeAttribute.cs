/*
 * Tags a class or method with a string ID that is set once by the constructor and cannot be
 * changed afterwards.
 */
using System;
using System.Web;
using TordeNia.Common.Extensions;

namespace TordeNia.Web.Handlers
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class AuthorizeAttribute : Attribute
    {
        public string ID
        {
            get;
            private set;
        }

        public AuthorizeAttribute(string id)
        {
            ID = id;
        }
    }
}
