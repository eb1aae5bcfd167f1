/*
 * Abstract base for responses that carry an integer code and a message. Derived types must chain
 * to one of the two constructors, and the code-only constructor leaves Message null.
 */
namespace MELTERIA.BLL.SDK
{
    public abstract class ResponseBase
    {
        private int _code;

        public int Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _message;

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public ResponseBase(int code)
        {
            Code = code;
        }

        public ResponseBase(int code, string message)
        {
            Code = code;
            Message = message;
        }
    }
}
