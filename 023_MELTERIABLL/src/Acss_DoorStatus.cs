/*
 * Business-layer wrapper for door status records, each identified by a controller number and a
 * door number. Every method passes its arguments unchanged to a data-access object from the
 * DataAccess factory and returns that object's result as is, with no checks or changes. The only
 * state is that one field, and no call order is needed.
 */
namespace MELTERIA.BLL
{
    using System;
    using System.Collections.Generic;
    using MELTERIA.Entity;
    using MELTERIA.Factory;
    using MELTERIA.Interface;

    /// <summary>
    /// Acss_DoorStatus
    /// </summary>
    public class Acss_DoorStatus
    {
        /// <summary>
        /// Set by the field initializer, so the factory is called once for each object that is
        /// constructed, and every method below delegates to it.
        /// </summary>
        private readonly IAcss_DoorStatus dal = DataAccess.CreateAcss_DoorStatus();
        public Acss_DoorStatus()
        { }
        #region  BasicMethod
        /// <summary>
        /// Returns a new object on every call rather than a shared one, so each call also creates a
        /// new data-access object.
        /// </summary>
        public static Acss_DoorStatus Instance()
        {
            return new Acss_DoorStatus();
        }

        /// <summary>
        /// Get DataModel
        /// </summary>		
        public MELTERIA.Entity.Acss_DoorStatus GetModel(string controllerNo, short doorNo)
        {
            return dal.GetModel(controllerNo, doorNo);
        }

        /// <summary>
        /// 获取所有的Finger门禁的状态
        /// </summary>
        /// <returns></returns>
        public List<Entity.Acss_DoorStatus> GetFingerCtrlDoorStatus()
        {
            return dal.GetFingerCtrlDoorStatus();
        }

        /// <summary>
        /// Update
        /// </summary>
        public bool Update(Entity.Acss_DoorStatus model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新AccessDoorInfo表里面指定控制器的Connected的状态信息
        /// </summary>
        public bool UpdateConnectedStatus(int connected, DateTime connectedChangeTime, string controllerNo, short doorNo)
        {
            return dal.UpdateConnectedStatus(connected, connectedChangeTime, controllerNo, doorNo);
        }

        /// <summary>
        /// 更新数据库中控制器门超时未关的状态
        /// </summary>
        public bool UpdateOpenedTimeoutStatus(string controllerNo, short doorNo, int status)
        {
            // No range check is made here on status before it reaches the data layer.
            return dal.UpdateOpenedTimeoutStatus(controllerNo, doorNo, status);
        }
        #endregion
    }
}
