/*
 * Inserts upload records through a factory-created data object and returns the integer produced by
 * the data layer.
 */
namespace MELTERIA.BLL
{
    public class Pub_Upload
    {
        public static Pub_Upload Instance()
        {
            return new Pub_Upload();
        }
        private readonly MELTERIA.Interface.IPub_Upload dal = MELTERIA.Factory.DataAccess.CreatePub_Upload();
        #region  BasicMethod

        public Pub_Upload()
        { }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(MELTERIA.Entity.Pub_Upload model)
        {
            return dal.Add(model);
        }
        #endregion  BasicMethod
    }
}
