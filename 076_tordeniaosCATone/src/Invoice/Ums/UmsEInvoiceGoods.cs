/*
 * Every new goods line starts with Index "1" and Attribute "0".
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Invoice.Ums
{
    [DataContract]
    public partial class UmsEInvoiceGoods
    {


        public UmsEInvoiceGoods()
        {
            this.Index = "1";
            this.Attribute = "0";
        }
    }
}
