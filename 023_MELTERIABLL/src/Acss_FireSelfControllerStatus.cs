/*
 * Business-layer access to fire controller status, keyed by controller number and loop number.
 * Single lookups, the full status list, whole-record updates and connected-state updates all go
 * directly to a data-access object from the DataAccess factory, and each returns that object's
 * result unchanged.
 */
namespace MELTERIA.BLL
{
    using System;
    using System.Collections.Generic;
    using MELTERIA.Entity;
    using MELTERIA.Factory;
    using MELTERIA.Interface;

    /// <summary>
    /// Acss_FireSelfControllerStatus
    /// </summary>
    public partial class Acss_FireSelfControllerStatus
    {
        /// <summary>
        /// Created once for each constructed object; every method in this class delegates to it.
        /// </summary>
        private readonly IAcss_FireSelfControllerStatus dal = DataAccess.CreateAcss_FireSelfControllerStatus();
        public Acss_FireSelfControllerStatus()
        { }
        #region  BasicMethod
        public static Acss_FireSelfControllerStatus Instance()
        {
            return new Acss_FireSelfControllerStatus();
        }

        /// <summary>
        /// Get DataModel
        /// </summary>		
        public Entity.Acss_FireSelfControllerStatus GetModel(string controllerNo, short loopNo)
        {
            // A status record is identified by the pair of controller number and loop number, not
            // by the controller number alone.
            return dal.GetModel(controllerNo, loopNo);
        }

        /// <summary>
        /// 获取所有的消防控制器的状态
        /// </summary>
        /// <returns></returns>
        public List<Entity.Acss_FireSelfControllerStatus> GetFireCtrlStatusList()
        {
            return dal.GetFireCtrlStatusList();
        }

        /// <summary>
        /// Update
        /// </summary>
        public bool Update(Entity.Acss_FireSelfControllerStatus modelController)
        {
            return dal.Update(modelController);
        }

        /// <summary>
        /// 更新AccessDoorInfo表里面指定控制器的Connected的状态信息
        /// </summary>
        public bool UpdateConnectedStatus(int connected, System.DateTime connectedChangeTime, string controllerNo, short loopNo)
        {
            // The connected value and change time are passed on without checks, and the boolean
            // result comes straight from the data layer.
            return dal.UpdateConnectedStatus(connected, connectedChangeTime, controllerNo, loopNo);
        }        
        #endregion
    }
}
