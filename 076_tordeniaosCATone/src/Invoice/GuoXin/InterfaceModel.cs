/*
 * Gives the GuoXin request models their starting values: a new GuoXinInterface always owns
 * non-null global info, return state and data objects, and its string fields start empty rather
 * than null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.GuoXin
{
    public partial class GuoXinInterface
    {
        public GuoXinInterface()
        {
            this.globalInfo = new GuoXinGlobalInfo();
            this.returnStateInfo = new GuoXinReturnStateInfo();
            this.Data = new GuoXinData();
        }
    }
    public partial class GuoXinGlobalInfo
    {
        public GuoXinGlobalInfo()
        {
            // Only the two codes are preset; every other identifier starts as an empty string.
            this.requestCode = "DZFPQZ";
            this.responseCode = "DS";
            this.appId = "";
            this.interfaceId = "";
            this.requestTime = "";
            this.dataExchangeId = "";
            this.interfaceCode = "";
        }
    }
    public partial class GuoXinReturnStateInfo
    {
    }
    public partial class GuoXinData
    {
        public GuoXinData()
        {
            this.dataDescription = new GuoXinZipInfo();
            this.content = "";
            this.contentKey = "";
        }
    }
}
