/*
 * Response package, like RowResPackage, that carries a DataType string besides its inherited
 * fields.
 */
namespace TordeNia.Center.Transport.Pakcages
{
    public class RowsResPackage : ResPackage
    {
        private string _dataType;
        public string DataType {
            get { return _dataType; }
            set { _dataType = value; }
        }
    }
}
