/*
 * XML reply models whose root element is named root: BaseRoot carries a code and message pair, and
 * InitSystemRoot adds an optional session identifier on top of them.
 */
using System.Xml.Serialization;

namespace tordenia.os.Custom.DORTATIA
{
    [XmlRoot("root")]
    public class BaseRoot
    {
        private string _code;
        private string _message;

        public string code { get => _code; set => _code = value; }

        public string message { get => _message; set => _message = value; }
    }

    [XmlRoot("root")]
    public class InitSystemRoot : BaseRoot
    {
        /// <summary>
        /// 可选
        /// </summary>
        private string _sessionId;

        public string sessionId { get => _sessionId; set => _sessionId = value; }

    }
}
