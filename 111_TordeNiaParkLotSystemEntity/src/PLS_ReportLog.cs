/*
 * Internal class with only an empty constructor, so code outside this assembly cannot use it.
 */
namespace TordeNia.ParkLotSystem.Entity
{
	internal class PLS_ReportLog
	{
        public PLS_ReportLog() { }
	}
}
