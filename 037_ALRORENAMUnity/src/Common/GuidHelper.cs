/*
 * Returns a new random Guid in its default hyphenated 36-character text form.
 */
using System;

namespace ALROREN.AM.Unity.Common
{
    public class GuidHelper
    {
        public static string New()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
