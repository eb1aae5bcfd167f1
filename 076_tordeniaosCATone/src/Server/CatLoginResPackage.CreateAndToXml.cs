/*
 * Gives the login response package a factory that stamps its command ID, and a text dump of its
 * header fields for logging or display.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;

namespace tordenia.os.CATone.Server
{
    public partial class CatLoginResPackage : ServerResPackage
    {
        /// <summary>
        /// Only the version comes from the caller; CommandID is always this class's PACKAGE_TYPE.
        /// </summary>
        public static Package Create(int version)
        {
            return new CatLoginResPackage { Version = version, CommandID = CatLoginResPackage.PACKAGE_TYPE };
        }
        public override string ToXml()
        {
            string s = string.Empty;
            // The output is a "Head:" label followed by CRLF-separated "name = value" lines, and
            // the last line has no trailing line break.
            s += string.Format("{0}: \r\n", "Head");
            s += string.Format("{0} = {1}\r\n", "Version", this.Version);
            s += string.Format("{0} = {1}\r\n", "Length", this.Length);
            s += string.Format("{0} = {1}\r\n", "Status", this.Status);
            s += string.Format("{0} = {1}", "CommandID", CommandID);
            return s;
        }
    }
}
