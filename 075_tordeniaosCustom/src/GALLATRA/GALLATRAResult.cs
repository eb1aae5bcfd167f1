/*
 * Plain holder of three string properties, data, success and message; success is text rather than
 * a bool, and no member validates or converts values.
 */
namespace tordenia.os.Custom.GALLATRA
{
    public class GALLATRAResult
    {
        private string _data;
        public string data
        {
            get { return _data; }
            set { _data = value; }
        }

        private string _success;
        public string success
        {
            get { return _success; }
            set { _success = value; }
        }

        private string _message;
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
    }

}
