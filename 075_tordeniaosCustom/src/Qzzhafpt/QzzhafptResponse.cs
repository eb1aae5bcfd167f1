namespace tordenia.os.Custom.Qzzhafpt
{
    /// <summary>
    /// The platform's reply as QzzhafptBusiness reads it (written from its caller: ErrCode 0 is success, else ErrCode
    /// and ErrMsg are handed on; the code names no other wire name for them).
    /// </summary>
    public class QzzhafptResponse
    {
        public int ErrCode { get; set; }

        public string ErrMsg { get; set; }
    }
}
