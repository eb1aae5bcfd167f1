/*
 * Decodes two 19-byte LCD text lines from the reply, bytes 0-18 and bytes 19-37, using
 * Encoding.Default.
 */
using System;
using System.Text;
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Packages
{
    public class X32C5ResPackage : ResPackage
    {
        public X32C5ResPackage() : base()
        {
        }

        public string LCD1Text
        {
            get
            {
                // GetString throws if the payload holds fewer than 19 bytes here, or fewer than 38
                // for the second line.
                string result = Encoding.Default.GetString(this.Data, 0, 19);
                // Trim removes only whitespace, so NUL characters decoded from zero bytes stay in
                // the string.
                result = result.Trim();
                return result;
            }
        }

        public string LCD2Text
        {
            get
            {
                string result = Encoding.Default.GetString(this.Data, 19, 19);
                result = result.Trim();
                return result;
            }
        }
    }
}
