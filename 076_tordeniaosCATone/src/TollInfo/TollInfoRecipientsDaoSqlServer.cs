/*
 * Stores which users receive each toll entry in Cat_TollInfoRecipients. Inserts use named
 * parameters, deletes remove every row for one TollID, and reads join Cat_User so each recipient
 * carries a user name, mapped by ProcessResultSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using tordenia.os.Util;

namespace tordenia.os.CATone.TollInfo 
{
	public class TollInfoRecipientsDaoSqlServer : DaoBase, TollInfoRecipientsDao, DBResultSetProcessor
	{
		private string sql_insert=@"INSERT INTO Cat_TollInfoRecipients(TollID ,UserID)VALUES
                                    (@TollID,@UserID)";

		private string sql_del=@"delete from Cat_TollInfoRecipients 
                                   where TollID={0}";

		private string sql_get=@"select a.TollID ,a.UserID,b.UserName from Cat_TollInfoRecipients a left join Cat_User b
                                      on a.UserID=b.UserID";

		public bool AddTollInfoRecipients(TollInfoRecipients model) 
		{
			
 			// Parameters are staged on the shared DBAccessor and cleared after the insert so they
 			// do not carry into the next command.
 			DBAccessor.CreateParameters(2);
			DBAccessor.AddParameters(0,"@TollID",model.TollID);
			DBAccessor.AddParameters(1,"@UserID",model.UserID);
			int res=DBAccessor.ExecuteNonQuery(sql_insert);
			DBAccessor.ClearParameters();

			return res>=0;		
		}
		

		/// <summary>
		/// autoId is formatted in as the TollID, so all recipients of that toll are removed.
		/// </summary>
		public bool DelTollInfoRecipients(long autoId) 
		{
			
 			int res=DBAccessor.ExecuteNonQuery(String.Format(sql_del, autoId));

			return res>=0;		
		}


        public List<TollInfoRecipients> GetTollInfoRecList(int autoId)
        {
            return DBAccessor.Query<TollInfoRecipients>(String.Format("{0} WHERE a.TollID = {1}", sql_get, autoId), this, 0);
        }

        public object ProcessResultSet(DataRow row)
        {
            TollInfoRecipients model=new TollInfoRecipients();
            model.TollID=Convert.ToInt32(row["TollID"]);
            model.UserID=Convert.ToInt32(row["UserID"]);
            // With the left join, a user missing from Cat_User gives DBNull, whose ToString yields
            // an empty name.
            model.UserName=row["userName"].ToString();
            return model;
        }
    }
}
