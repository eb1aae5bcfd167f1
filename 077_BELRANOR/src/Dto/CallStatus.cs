/*
 * Defines the numeric codes stored for a call's status; the values are persisted, so renumbering a
 * member changes what stored rows mean.
 */
namespace BELRANOR.Dto
{
    /// <summary>
    /// 呼梯状态（ElevCar_Calls.CallStatus）：等待中为 0，之后按呼梯过程依次递增
    /// </summary>
    public enum CallStatus
    {
        Waiting = 0,
        Sent = 1,
        Replied = 2,
        Entering = 3,
        InElev = 4,
        Finish = 5,
        WaitTimeout = 6,
        Arrived = 7,
        Leaving = 8,
        InBuilding = 9,
        Allowed = 10
    }
}
