/*
 * Contract for recording one door event together with the controller's status and the room's
 * status.
 */
namespace ALROREN.Acss.Controller
{
    public interface ControllerDao
    {
        bool UpdateRecordState(string cardId, string controllerNo, int roomId, int doorNo, int doorState, string photo, int operId);
    }
}
