/*
 * Service contract for recording a door event, returning whether the write succeeded.
 */
namespace ALROREN.Acss.Controller
{
    public interface IControllerService
    {
        bool UpdateRecordState(string cardId, string controllerNo, int roomId, int doorNo, int doorState, string photo, int operId);
    }
}
