/*
 * Lists elevator controllers for the IElevCarController contract. GetNames runs one query over
 * ElevCar_Controller and turns each returned row into an entity carrying the controller number,
 * full name and workstation number.
 */
using TordeNia.CardSystem.Function;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using BELRANOR.Interface;
using System.Data.SqlClient;

namespace BELRANOR.DAL
{
    /// <summary>
    ///电梯-控制器
    /// </summary>
    public class ElevCarController : IElevCarController
    {

        public Entity.ElevCar_Controller Get(int id)
        {
            throw new NotImplementedException();
        }
        public void Add(Entity.ElevCar_Controller model)
        {
            throw new NotImplementedException();
        }
        public bool Delete(int id)
        {
            throw new NotImplementedException();

        }


        public bool Update(Entity.ElevCar_Controller model)
        {
            throw new NotImplementedException();
        }

        public bool IsExist(int id)
        {
            throw new NotImplementedException();
        }


        public IEnumerable<Entity.ElevCar_Controller> GetNames()
        {
            List<Entity.ElevCar_Controller> list = new List<Entity.ElevCar_Controller>();
            // The query selects three columns, so other properties of each returned entity keep
            // their defaults. It has no WHERE clause, so controllers from every workstation come
            // back.
            DataSet ds = DbHelperMSSQL.Query("select ControllerNo, FullName, WorkStationNo from ElevCar_Controller");
            // When Query hands back null, the caller gets an empty list rather than null and can
            // enumerate it without a check.
            if (ds == null)
            {
                return list;
            }
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // A DBNull column becomes "", so the three strings are never null. For example, a
                // row with FullName NULL yields FullName "".
                list.Add(new Entity.ElevCar_Controller()
                {
                    ControllerNo = dr["ControllerNo"] is DBNull ? "" : dr["ControllerNo"].ToString(),
                    FullName = dr["FullName"] is DBNull ? "" : dr["FullName"].ToString(),
                    WorkStationNo = dr["WorkStationNo"] is DBNull ? "" : dr["WorkStationNo"].ToString(),
                });
            }
            return list;
        }

        public IEnumerable<Entity.ElevCar_Controller> GetAll()
        {
            throw new NotImplementedException();
        }

        public IEnumerable<Entity.ElevCar_Controller> GetList(int pageSize, int pageIndex, string strWhere, string orderBy, ref int recordCount)
        {
            throw new NotImplementedException();
        }
    }
}
