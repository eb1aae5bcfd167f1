/*
 * Joins an exception's message with those of its nested inner exceptions, outermost first and
 * tab-separated, by recursing down the InnerException chain.
 */
using System;

namespace TordeNia.Common.Extensions
{
    public static class ExceptionExtensions
    {

        public static string GetAllMessage(this Exception e)
        {
            return e.Message + (e.InnerException != null ? "\t" + GetAllMessage(e.InnerException) : string.Empty);
        }

    }
}
