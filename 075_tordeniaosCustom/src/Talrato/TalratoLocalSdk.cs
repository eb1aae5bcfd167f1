/*
 * Response types for a token request: TokenResp carries a TokenData holding one token string.
 */
namespace tordenia.os.Custom.Talrato
{
    public class TokenResp : DataResp
    {
        private TokenData _data;

        public TokenData data { get => _data; set => _data = value; }
    }

    public class TokenData
    {
        private string _token;
        
        public string token { get => _token; set => _token = value; }
    }
}
