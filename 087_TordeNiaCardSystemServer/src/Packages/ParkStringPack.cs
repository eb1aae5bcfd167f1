/*
 * Converts packages to and from hexadecimal text, using an IPack for the byte layer; a BytePack is
 * used unless one is supplied.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    /// <summary>
    /// String pack for Park
    /// </summary>
    public class ParkStringPack : IStringPack
    {
        private IPack _p;

        public ParkStringPack() : this(new BytePack()) { }

        public ParkStringPack(IPack p)
        {
            _p = p;
        }

        public string Pack(Package data)
        {
            var bs = _p.Pack(data);
            StringBuilder sb = new StringBuilder();
            foreach (var b in bs)
            {
                // Convert.ToString gives lowercase hex without padding, so single digits get a
                // leading zero: 0x0A becomes "0a", and each byte always takes two characters.
                var tmp = Convert.ToString(b, 16);
                if (tmp.Length == 1)
                {
                    tmp = "0" + tmp;
                }
                sb.Append(tmp);
            }
            return sb.ToString();
        }

        public Package UnPack(string package)
        {
            // Null input, fewer than 30 characters (15 bytes) or an odd length yields null; a
            // non-hex pair makes byte.Parse throw instead.
            if (package == null || package.Length < 30 || package.Length % 2 != 0)
                return null;

            byte[] bytes = new byte[package.Length / 2];
            using (var stream = new MemoryStream())
            {
                for (int i = 0; i < package.Length; i += 2)
                {
                    string item = new string(new[] { package[i], package[i + 1] });
                    bytes[i / 2] = byte.Parse(item, NumberStyles.AllowHexSpecifier);
                }
            }

            return _p.UnPack(bytes);
        }
    }
}
