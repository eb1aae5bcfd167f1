/*
 * Reads stored card charge records from Park_StoredCardChargeInfoMain: one row by AutoID, the
 * whole table, or one page with a total count through the shared Pageation procedure. The class
 * keeps no state and has no write methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;
using System.Data;
using PELVOTO.Entity;
using PELVOTO.Interface;

namespace PELVOTO.DAL
{
    public class Park_StoredCardChargeInfoMain: IPark_StoredCardChargeInfoMain
    {
        public PELVOTO.Entity.Park_StoredCardChargeInfoMain GetModel(int autoId)
        {
            // autoId is an int, so joining it into the SQL text yields only digits and a sign.
            // When no row matches, the reader is disposed and null is returned.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader($"select * from Park_StoredCardChargeInfoMain where AutoID={autoId}"))
            {
                if (dr.Read())
                {
                    return new PELVOTO.Entity.Park_StoredCardChargeInfoMain(dr);
                }
            }
            return null;
        }

       
        public IList<PELVOTO.Entity.Park_StoredCardChargeInfoMain> GetList()
        {
            IList<PELVOTO.Entity.Park_StoredCardChargeInfoMain> List = new List<PELVOTO.Entity.Park_StoredCardChargeInfoMain>();
            // Each row becomes one entity; an empty table gives an empty list.
            using (IDataReader dr = DbHelperMSSQL.ExecuteReader($"select * from Park_StoredCardChargeInfoMain"))
            {
                while (dr.Read())
                {
                    List.Add(new PELVOTO.Entity.Park_StoredCardChargeInfoMain(dr));
                }
            }
            return List;
        }

        public IList<PELVOTO.Entity.Park_StoredCardChargeInfoMain> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount)
        {
            // A blank condition becomes " where 2>1 ", which matches every row, so the page covers
            // the whole table.
            if(string.IsNullOrWhiteSpace(where))
            {
                where = " where 2>1 ";
            }
            SqlParameter[] parameters =
                {
                    new SqlParameter("@PageSize", SqlDbType.Int, 4),               		 
                    new SqlParameter("@PageIndex",SqlDbType.Int, 4),                    	
                    new SqlParameter("@Condition",SqlDbType.VarChar, 8000),
                    new SqlParameter("@TheTable",SqlDbType.VarChar, 8000),                  	
                    new SqlParameter("@SelectField",SqlDbType.VarChar, 8000),                   
                    new SqlParameter("@OrderBy",SqlDbType.VarChar, 8000),
                  	new SqlParameter("@TableID",SqlDbType.VarChar, 8000)};
            parameters[0].Value = pageSize;
            parameters[1].Value = pageIndex;
            parameters[2].Value = where;
            parameters[3].Value = "Park_StoredCardChargeInfoMain";
            parameters[4].Value = "*";
            parameters[5].Value = orderBy;
            parameters[6].Value = "AutoId";
            // Page rows come from the first result table and the total from the first cell of the
            // second. If the data set is null, the list is empty and recordCount keeps its
            // incoming value.
            DataSet ds = DbHelperMSSQL.RunProcedure("Pageation", parameters, "ds");
            IList<PELVOTO.Entity.Park_StoredCardChargeInfoMain> modelList = new List<PELVOTO.Entity.Park_StoredCardChargeInfoMain>();
            if (null != ds)
            {
                if (null != ds.Tables[0])
                {
                    modelList = PELVOTO.Entity.Park_StoredCardChargeInfoMain.GetList(ds.Tables[0]);
                }
                recordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
            }
            return modelList;
        }
    }
}
