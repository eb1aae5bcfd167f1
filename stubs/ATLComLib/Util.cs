// Stand-in for the ATLComLib Util coclass (machine hardware helper of the COM library): no hardware number is available here.
namespace ATLComLib
{
    public class Util
    {
        public void GetHardDiskNO(ref string hardDiskNO)
        {
            hardDiskNO = null;
        }
    }
}
