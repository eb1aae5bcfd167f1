/*
 * Business-layer wrapper for the administrator password record: every method forwards unchanged to
 * a data-access object made by the DataAccess factory, and the read takes no key.
 */
using TordeNia.ParkLotSystem.Factory;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Interface;

namespace TordeNia.ParkLotSystem.BLL {
    public class PLS_AdminPassword {
        /// <summary>
        /// Builds a new object on each call rather than handing out a shared one.
        /// </summary>
        public static PLS_AdminPassword Instance() { return new PLS_AdminPassword(); }
        private readonly IPLS_AdminPassword dal = DataAccess.CreatePLS_AdminPassword();

    	public 	PLS_AdminPassword() { }
		
		#region  成员方法
        public bool Update(TordeNia.ParkLotSystem.Entity.PLS_AdminPassword model)
        {
            return dal.Update(model);
        }
        public TordeNia.ParkLotSystem.Entity.PLS_AdminPassword GetModel()
		{
			
			return dal.GetModel();
		}
        public bool DataBaseInit() {
            return dal.DataBaseInit();
        }
		#endregion
        
    }
}
