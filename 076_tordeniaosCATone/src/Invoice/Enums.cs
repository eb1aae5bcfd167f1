// Written for the build: the e-invoice enums InvoiceBusiness and NuoNuoSdkUtil name, which stand nowhere in the tree.
// Numbers from the tree where it gives them: e-invoice status as 070 InvoiceUtil.GetEInvoiceStatusName and the 076
// platforms set it (1 issued, 2 issuing timed out/pushed, 3 reversed, 4 reversing, 9 issuing), platform codes as
// 033 Controls/AreaEdit lists them (0..7) and WSProxyFactory reads 0..2, 516 as PiaoTongUtil/NuoNuoSdkUtil throw for "still issuing".
namespace tordenia.os.CATone.Invoice
{
    public static class Enums
    {
        public enum ErrorCode
        {
            OK = 0,
            Error = 1,
            ErrCodePiaotongRequestCodeOpenProcessing = 516,
            // no number stands for it anywhere in the tree: follows on after 516
            ErrCodeOpeningDispose = 517,
            // AutoOpenInvoiceManager drops an order's invoice ID on 518, the answer UpdateEInvoiceOpenResult gives for a missing record
            ErrCodeSubmitEinvoiceResultEinvoiceModelIsNull = 518,
            // the park's answer codes, as 013 tordenia.os.Common.ErrorCode holds them
            ErrCodeParkProcessOrderWhenCaCallWarrantFail = tordenia.os.Common.ErrorCode.ErrCodeParkProcessOrderWhenCaCallWarrantFail,
            ErrCodeParkProcessOrderWhenCaUseWarrantFail = tordenia.os.Common.ErrorCode.ErrCodeParkProcessOrderWhenCaUseWarrantFail,
            ErrCodeParkProcessOrderWhenCallWarrantFail = tordenia.os.Common.ErrorCode.ErrCodeParkProcessOrderWhenCallWarrantFail,
        }

        /// <summary>
        /// EInvoiceModel.Status as the CATone platform stores it
        /// </summary>
        public enum EInvoiceStatus
        {
            Success = 1,
            SuccessPush = 2,
            RedSuccess = 3,
            RedConfirm = 4,
            Pending = 9,
            // no number stands for it anywhere in the tree: follows on after 11 (已拆分)
            RedFail = 12,
        }

        /// <summary>
        /// Pay_EInvoiceAccount.PlatformType
        /// </summary>
        public enum PlatformTypeEnum
        {
            TCIS = 0,
            Prisavik = 1,
            PrisaVikJiuFu = 2,
            NuoNuo = 3,
            NuoNuoGuoxin = 4,
            Ums = 5,
            NuoNuoSdk = 6,
            PiaoTong = 7,
        }

        /// <summary>
        /// Areas with a fixed number: 0 is the platform's own area (WSProxyFactory.GetAreaParams(0) elsewhere in 076)
        /// </summary>
        public enum EnumAreaNo
        {
            TordeNiaOS = 0,
        }

        /// <summary>
        /// EInvoiceModel.Status as NuoNuoSdkUtil names it (005's EInvoiceModel holds no such enum): 1 issued and 4 reversing
        /// as 070 InvoiceUtil names them; no number stands for CANCEL_PROCESSING anywhere, so it follows on after RedFail
        /// </summary>
        public enum EnumStatus
        {
            OPEN_SUCCESS = 1,
            RED_PROCESSING = 4,
            CANCEL_PROCESSING = 13,
        }

        public enum EInvoiceTaxTypeEnum
        {
            // no number stands for it in the tree (005 EInvoiceModel names 11 and 12 for the others)
            None = 0,
        }
    }
}
