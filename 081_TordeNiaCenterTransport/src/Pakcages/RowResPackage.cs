/*
 * Response package that adds a settable DataType string to the fields inherited from ResPackage.
 */
namespace TordeNia.Center.Transport.Pakcages
{
    public class RowResPackage : ResPackage
    {
        private string _dataType;
        public string DataType {
            get { return _dataType; }
            set { _dataType = value; }
        }
    }
}
