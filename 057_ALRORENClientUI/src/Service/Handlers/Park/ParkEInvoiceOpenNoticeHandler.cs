// Written for the build: the handler of the e-invoice notice the cloud (076 InvoiceBusiness.NotifyParkOpenResult, through
// 011 CaCenterUtil.NotifyEinvoiceOpenResult) posts to api.aspx (park.einvoice.open.notice) once an invoice is opened:
// the invoice is recorded through the park's invoice layer (005 InvoiceBusiness.AddEInvoice) and its orders (orderNo,
// comma-separated) linked to it. The cloud reads only status and code.
using System;
using System.Globalization;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using tordenia.os.Common;
using tordenia.os.Park.Invoice;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>
    /// park.einvoice.open.notice: the opened invoice (buyer, seller, code, number, url ...) of the orders named; the notice
    /// names no area, so the model keeps AreaID 0, the area the park's own orders (005 OrderBusiness.CreateOrder) carry.
    /// An order already invoiced answers AddEInvoice's code and message.
    /// </summary>
    public class ParkEInvoiceOpenNoticeHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            var einvoice = new EInvoiceModel
            {
                Gfmc = (string)data["gfmc"], Gfnsrsbh = (string)data["gfnsrsbh"], Gfdzdh = (string)data["gfdzdh"], Gfyhmczh = (string)data["gfyhmczh"],
                Email = (string)data["email"], Phone = (string)data["mobile"], Remark = (string)data["remark"],
                CreateTime = (DateTime)data["createTime"], OrderNos = (string)data["orderNo"],
                LicensePlate = (string)data["licensePlate"], Amount = decimal.Parse((string)data["amount"], CultureInfo.InvariantCulture),
                EInvoiceCode = (string)data["einvoiceCode"], EInvoiceNumber = (string)data["einvoiceNumber"], URL = (string)data["url"],
                PlatformType = int.Parse((string)data["platformType"]), Account = (string)data["account"], Xfnsrsbh = (string)data["xfnsrsbh"],
                Xfmc = (string)data["xfmc"], EInvoiceType = (string)data["einvoiceType"], TaxType = int.Parse((string)data["taxType"]),
                TaxDiskType = int.Parse((string)data["taxDiskType"]), Status = (int)EInvoiceStatus.开票成功,
            };
            var res = new InvoiceBusiness().AddEInvoice(einvoice);
            if (res.ErrCode != 0)
                throw new CenterException(res.ErrCode, res.ErrMsg);
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }
}
