/*
 * Contract for park-in, park-out and unlock-warning notices, each sending a plate and time as
 * strings.
 */
using System.ServiceModel;

namespace tordenia.os.Custom.Ixridex
{
	[ServiceContract]
	public interface IxridexService
	{
		[OperationContract] string NoticeParkIn(string licensePlate, string time);

		[OperationContract] string NoticeParkOut(string licensePlate, string time);

        [OperationContract] string WarnUnlockWhenParkOut(string licensePlate, string time);
    }
}
