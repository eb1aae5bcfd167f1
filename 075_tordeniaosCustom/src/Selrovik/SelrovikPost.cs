/*
 * Plain property bag for the HIS POST request: AccessKey, AtmCode, patient ID and name,
 * HisMeassage text, an integer ChargeTotal and the OrderId.
 */
namespace tordenia.os.Custom.Selrovik
{
    /// <summary>
    /// 交付HIS(Post请求参数)
    /// </summary>
    public class SelrovikPost
    {
        public string AccessKey { get; set; }

        public string AtmCode { get; set; }

        public string PatientID { get; set; }

        public string PatientName { get; set; }

        public string HisMeassage { get; set; }

        public int ChargeTotal { get; set; }

        public string OrderId { get; set; }
    }
}
