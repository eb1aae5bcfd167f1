/*
 * Response to the record-deletion request, and its data payload is a plain string.
 */
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
    public class YFDeleteRecordResPackage : YFResPackage<string>
    {
        public override string GetPackageName()
        {
            return "识别记录删除";
        }
    }
}
