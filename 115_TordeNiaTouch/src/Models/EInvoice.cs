// Written for the build: the e-invoice the cash page fills and pushes to the invoice service (CaCenterUtil.PostEinvoiceQrcode).
using System;

namespace TordeNia.Touch.Models
{
    public class EInvoice
    {
        public string CmtID { get; set; }
        public string CmtName { get; set; }
        public string GateNo { get; set; }
        public string GateName { get; set; }
        public string InvoiceCode { get; set; }
        public string InvoiceID { get; set; }
        public string TicketNo { get; set; }
        public int TicketCode { get; set; }
        public string CarNo { get; set; }
        public DateTime TicketDate { get; set; }
        public string ParkingID { get; set; }
        public string CarParkingID { get; set; }
        public string ParkingName { get; set; }
        public string ParkName { get; set; }
        public DateTime BeginTime { get; set; }
        public int PayType { get; set; }
        public DateTime EndTime { get; set; }
        public decimal ParkingMoney { get; set; }
        public bool Active { get; set; }
        public int Type { get; set; }
        public int ParkType { get; set; }
        public int CarType { get; set; }
        /// <summary>The QR picture's file text.</summary>
        public string InvoiceDataInfo { get; set; }
    }
}
