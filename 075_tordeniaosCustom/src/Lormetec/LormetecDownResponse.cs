namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// The lower-case property names double as the field names when the object is serialized.
    /// </summary>
    public class LormetecDownResponse
    {
        public string resCode { get; set; }
        public string resMsg { get; set; }

        public LormetecDownResponse()
        {

        }

        public LormetecDownResponse(string code, string msg)
        {
            resCode = code;
            resMsg = msg;
        }
    }
    /// <summary>
    /// data is a plain string, so any payload such as LormetecPayParkingFeeResponseData has to be
    /// serialized into it separately.
    /// </summary>
    public class LormetecPayParkingFeeResponse : LormetecDownResponse
    {
        public string data { get; set; }
        public LormetecPayParkingFeeResponse()
        {

        }
        public LormetecPayParkingFeeResponse(string code, string msg)
        {
            resCode = code;
            resMsg = msg;
        }
    }

    public class LormetecPayParkingFeeResponseData
    {
        public long parkingTime { get; set; }
        public LormetecPayParkingFeeResponseData()
        {

        }
    }
}
