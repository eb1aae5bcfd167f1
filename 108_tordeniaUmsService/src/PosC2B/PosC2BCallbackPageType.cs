/*
 * Distinguishes a callback page (0) from a notify page (1).
 */
namespace tordenia.UmsService.PosC2B
{
	public enum PosC2BCallbackPageType
	{
		Callback = 0,
		Notify = 1
	}
}
