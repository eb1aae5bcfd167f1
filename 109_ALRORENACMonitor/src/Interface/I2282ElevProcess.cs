/*
 * Contract for one handler in the chain that DefaultX2282ElevProcess runs for each resolved device
 * and X2282ResPackage.
 */
using ALROREN.AC.Monitor.Models;
using ALROREN.AC.Services.Packages;

namespace ALROREN.AC.Monitor.Interface
{
	public interface I2282ElevProcess
	{
		void Process(ElevDevice device, X2282ResPackage package);
	}
}
