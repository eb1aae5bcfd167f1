/*
 * Pairs a property name with an error message; both are plain settable strings with no defaults or
 * checks.
 */
namespace NORLALIX.DeviceDeploy.Models
{
    public class ErrorInfo
    {
        private string _property;
        public string Property
        {
            get { return _property; }
            set { _property = value; }
        }
        private string _message;
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
