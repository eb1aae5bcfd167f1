/*
 * Holds a tariff record, including its charge and a TempChargeID, as public string fields.
 */
namespace tordenia.os.Park.Tariff
{
	public class PELRIRIOTariffLongModel
	{
        public string TariffID;
        public string TariffName;
        public string CarTypeID;
        public string Charge;
        public string Remark;
        public string TempChargeID;
	}
}
