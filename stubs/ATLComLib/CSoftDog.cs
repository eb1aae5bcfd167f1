// Stand-in for the ATLComLib CSoftDog coclass (hardware licence dongle): no dongle is attached, so it ALWAYS refuses - nothing is read, every write fails.
namespace ATLComLib
{
    public class CSoftDog : ICSoftDog
    {
        /// <summary>No key: the string comes back empty, which the callers treat as "no licence".</summary>
        public void ReadString(ref string bstrString)
        {
            bstrString = null;
        }

        /// <summary>No key: every write fails (non-zero ret).</summary>
        public void WriteString(string @string, int address, ref int ret)
        {
            ret = 1;
        }
    }
}
