/*
 * Keeps the monitor's controller-side state in process memory and writes door open modes to the
 * database. The flags and both dictionaries are static, so every instance reads and writes the
 * same values. The volatile flags and concurrent dictionaries let several threads use them without
 * a lock. Warning counts and map states are keyed by joining two values with a bar, and a key
 * never written reads back as 0. UpdateRecordState is the only member that reaches the database.
 */
using System.Collections.Concurrent;
using ALROREN.AM.Entity;
using TordeNia.CardSystem.Function;

namespace ALROREN.AM.Business
{
    /// <summary>
    /// Controller-side state the monitor keeps between packages: the fire and cancel-fire flags, the count of
    /// failed swipes per card and warning type, the map (common) state per controller room, and the door state
    /// written back to the door settings.
    /// </summary>
    public interface IAcssControllerService
    {
        bool GetCancelFireStatus();

        void SaveCancelFireStatus(bool status);

        void SaveFireFlag(bool fire);

        int GetCardWarnTotal(string cardNo, int warnType);

        void SaveCardWarnTotal(string cardNo, int warnType, int total);

        void ClearCardWarnTotal(string cardNo, int warnType);

        int GetCommonState(string controllerNo, int roomID);

        void UpdateCommonState(string controllerNo, int roomID, int state);

        int WgSetControllerDoorState(string controllerSn, string channel, int openDelay, int state);

        void UpdateRecordState(Acss_DoorSet door, int state);
    }

    public class AcssControllerService : IAcssControllerService
    {
        private static volatile bool _cancelFire;
        private static volatile bool _fire;
        /// <summary>
        /// Keyed as cardNo|warnType, so card A12 with type 277 is stored under "A12|277".
        /// </summary>
        private static readonly ConcurrentDictionary<string, int> _warnTotals = new ConcurrentDictionary<string, int>();
        /// <summary>
        /// Keyed as controllerNo|roomID. A pair that was never written reads back as 0 through
        /// GetCommonState.
        /// </summary>
        private static readonly ConcurrentDictionary<string, int> _commonStates = new ConcurrentDictionary<string, int>();

        public bool GetCancelFireStatus()
        {
            return _cancelFire;
        }

        public void SaveCancelFireStatus(bool status)
        {
            _cancelFire = status;
        }

        public void SaveFireFlag(bool fire)
        {
            _fire = fire;
        }

        public int GetCardWarnTotal(string cardNo, int warnType)
        {
            int total;
            return _warnTotals.TryGetValue(cardNo + "|" + warnType, out total) ? total : 0;
        }

        public void SaveCardWarnTotal(string cardNo, int warnType, int total)
        {
            // The indexer adds or overwrites, so saving the same card and type twice keeps only
            // the last total.
            _warnTotals[cardNo + "|" + warnType] = total;
        }

        public void ClearCardWarnTotal(string cardNo, int warnType)
        {
            int total;
            // After removal the next GetCardWarnTotal for this pair returns 0. Removing a pair
            // that is absent does nothing.
            _warnTotals.TryRemove(cardNo + "|" + warnType, out total);
        }

        public int GetCommonState(string controllerNo, int roomID)
        {
            int state;
            return _commonStates.TryGetValue(controllerNo + "|" + roomID, out state) ? state : 0;
        }

        public void UpdateCommonState(string controllerNo, int roomID, int state)
        {
            _commonStates[controllerNo + "|" + roomID] = state;
        }

        /// <summary>The 32-bit (WG) controllers are reached through their maker's SDK only, which is absent: 0, not set.</summary>
        public int WgSetControllerDoorState(string controllerSn, string channel, int openDelay, int state)
        {
            return 0;
        }

        public void UpdateRecordState(Acss_DoorSet door, int state)
        {
            // Values go in as parameters, and the row is matched on both controller and door
            // numbers. UpdateTime takes the database server's clock through GETDATE().
            DbHelperMSSQL.ExecuteSql("UPDATE Acss_DoorStatus SET OpenMode=@OpenMode,UpdateTime=GETDATE() WHERE ControllerNo=@ControllerNo AND DoorNo=@DoorNo",
                new System.Data.SqlClient.SqlParameter("@OpenMode", state),
                new System.Data.SqlClient.SqlParameter("@ControllerNo", door.ControllerNo),
                new System.Data.SqlClient.SqlParameter("@DoorNo", door.DoorNo));
        }
    }
}
