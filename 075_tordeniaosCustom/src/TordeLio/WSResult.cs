namespace tordenia.os.Custom.TordeLio
{
    /// <summary>
    /// The member platform's reply to a plate lookup, as PlateBusiness reads and returns it: a code and a message
    /// (written from its callers; the reply's other fields are not named by the code).
    /// </summary>
    public class WSResult
    {
        public int Code { get; set; }

        public string Msg { get; set; }
    }

    /// <summary>
    /// The member platform's token reply, as PlateBusiness.GetToken reads it (written from its caller).
    /// </summary>
    public class TokenModel
    {
        public string AccessToken { get; set; }

        public string Msg { get; set; }
    }
}
