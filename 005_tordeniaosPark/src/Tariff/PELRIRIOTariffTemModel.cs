/*
 * Holds a per-car-type tariff summary in public string fields; MaxCharge and FreeLeaveMinute stay
 * unparsed text.
 */
namespace tordenia.os.Park.Tariff
{
	public class PELRIRIOTariffTemModel
	{
        public string TariffID;
        public string CarType;
        public string CarTypeName;
        public string FreeLeaveMinute;
        public string MaxCharge;
		public string ChargeStr;
	}
}
