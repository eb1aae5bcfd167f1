namespace tordenia.Util
{
    /// <summary>
    /// tordenia.Util's name for ObjectFactory, built in tordenia.os.Util
    /// </summary>
    public class ObjectFactory : tordenia.os.Util.ObjectFactory
    {
    }

    /// <summary>
    /// tordenia.Util's name for DefaultHttpCommunicate, built in tordenia.os.Util.CaCenter
    /// </summary>
    public class DefaultHttpCommunicate : tordenia.os.Util.CaCenter.DefaultHttpCommunicate
    {
        public DefaultHttpCommunicate(string uri) : base(uri)
        {
        }
    }
}

namespace tordenia.Util
{
    /// <summary>
    /// tordenia.Util's name for HttpHelper (TordeNia.Common.HttpHelper through tordenia.os.Util)
    /// </summary>
    public class HttpHelper : tordenia.os.Util.HttpHelper
    {
    }
}
