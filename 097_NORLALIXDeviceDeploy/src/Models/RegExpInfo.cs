/*
 * Describes one property's validation rule: its name, a message, a regular expression string and
 * whether a value is required. Values are stored as given, and nothing here compiles or applies
 * the expression.
 */
namespace NORLALIX.DeviceDeploy.Models
{
    public class RegExpInfo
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
        private string _regExp;
        public string RegExp
        {
            get { return _regExp; }
            set { _regExp = value; }
        }
        private bool _isRequired;
        public bool IsRequired
        {
            get { return _isRequired; }
            set { _isRequired = value; }
        }
    }
}
