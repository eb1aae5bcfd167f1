/*
 * Holds one business name string that can be read or replaced, with no checks or default value.
 */
namespace PELVOTO.WebUI.Business.ParkCoupon
{
    public class Business
    {
        private string _BusinessName;
        public string BusinessName
        {
            get { return _BusinessName; }
            set { _BusinessName = value; }
        }
    }
}
