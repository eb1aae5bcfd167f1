/*
 * Stores and loads rows of the Gat2_TimeSectState table, where each row holds one ControllerNo's
 * plan for one WeekNo: eight numbered sections, each with a start time, an end time, a state and a
 * busy-mode flag, plus the operator and time of the last change. Every method builds a SQL string,
 * binds its values through a SqlParameter array and passes both to DbHelperMSSQL. The class keeps
 * no state of its own beyond the SQL_SELECT column list. Rows are found either by AutoID or by the
 * ControllerNo and WeekNo pair, and Update matches only on the pair.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using NORLALIX.Entity;
using TordeNia.CardSystem.Function;
using NORLALIX.Interface;
namespace NORLALIX.DAL
{
	/// <summary>
	/// 数据访问类:Gat2_TimeSectState
	/// </summary>
	public class Gat2_TimeSectState:IGat2_TimeSectState
	{
		#region  BasicMethod

		/// <summary>
		/// Column list shared by both GetModel overloads, which append their own FROM and WHERE
		/// parts. Section 5 lists BusyMode5 before State5, unlike the other sections. GetModel by
		/// AutoID reads columns by name, so the order does not matter there, but any code that
		/// reads this result by position must expect it.
		/// </summary>
		const string SQL_SELECT = "select AutoID, ControllerNo, WeekNo, Start1, End1, State1, BusyMode1, Start2, End2, State2, BusyMode2, Start3, End3, State3, BusyMode3, Start4, End4, State4, BusyMode4, Start5, End5, BusyMode5, State5, Start6, End6, State6, BusyMode6, Start7, End7, State7, BusyMode7, Start8, End8, State8, BusyMode8, LMOperID, LMDateTime";
		

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(long autoID)
		{
			// Sends a count(1) query for the given AutoID and returns whatever
			// DbHelperMSSQL.Exists reports for that count.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Gat2_TimeSectState");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = autoID;

			return DbHelperMSSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(NORLALIX.Entity.Gat2_TimeSectState model)
		{
			// Inserts one row with every column except AutoID, which this statement never
			// supplies. The new key is read back in the same round trip.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Gat2_TimeSectState(");
			// The column list here, the placeholder list below and the parameter array must stay
			// in the same order. All three put BusyMode5 before State5 in section 5, so they line
			// up with each other.
			strSql.Append("ControllerNo,WeekNo,Start1,End1,State1,BusyMode1,Start2,End2,State2,BusyMode2,Start3,End3,State3,BusyMode3,Start4,End4,State4,BusyMode4,Start5,End5,BusyMode5,State5,Start6,End6,State6,BusyMode6,Start7,End7,State7,BusyMode7,Start8,End8,State8,BusyMode8,LMOperID,LMDateTime");
			strSql.Append(") values (");
			strSql.Append("@ControllerNo,@WeekNo,@Start1,@End1,@State1,@BusyMode1,@Start2,@End2,@State2,@BusyMode2,@Start3,@End3,@State3,@BusyMode3,@Start4,@End4,@State4,@BusyMode4,@Start5,@End5,@BusyMode5,@State5,@Start6,@End6,@State6,@BusyMode6,@Start7,@End7,@State7,@BusyMode7,@Start8,@End8,@State8,@BusyMode8,@LMOperID,@LMDateTime");
			strSql.Append(") ");
			// A second statement in the same batch returns the identity value produced by the
			// insert as a single cell, which GetSingle picks up.
			strSql.Append(";select @@IDENTITY");
			// Array positions run from 0 for ControllerNo to 35 for LMDateTime. Positions 20 and
			// 21 are BusyMode5 and then State5, mirroring the SQL text above.
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@State1", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode1", SqlDbType.Bit,1),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@State2", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode2", SqlDbType.Bit,1),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@State3", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode3", SqlDbType.Bit,1),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@State4", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode4", SqlDbType.Bit,1),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@BusyMode5", SqlDbType.Bit,1),
					new SqlParameter("@State5", SqlDbType.SmallInt,2),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@State6", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode6", SqlDbType.Bit,1),
					new SqlParameter("@Start7", SqlDbType.DateTime),
					new SqlParameter("@End7", SqlDbType.DateTime),
					new SqlParameter("@State7", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode7", SqlDbType.Bit,1),
					new SqlParameter("@Start8", SqlDbType.DateTime),
					new SqlParameter("@End8", SqlDbType.DateTime),
					new SqlParameter("@State8", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode8", SqlDbType.Bit,1),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// Values are set by index, not by name. Adding or removing a column means shifting
			// every later index both here and in the array above.
			parameters[0].Value = model.ControllerNo;
			parameters[1].Value = model.WeekNo;
			parameters[2].Value = model.Start1;
			parameters[3].Value = model.End1;
			parameters[4].Value = model.State1;
			parameters[5].Value = model.BusyMode1;
			parameters[6].Value = model.Start2;
			parameters[7].Value = model.End2;
			parameters[8].Value = model.State2;
			parameters[9].Value = model.BusyMode2;
			parameters[10].Value = model.Start3;
			parameters[11].Value = model.End3;
			parameters[12].Value = model.State3;
			parameters[13].Value = model.BusyMode3;
			parameters[14].Value = model.Start4;
			parameters[15].Value = model.End4;
			parameters[16].Value = model.State4;
			parameters[17].Value = model.BusyMode4;
			parameters[18].Value = model.Start5;
			parameters[19].Value = model.End5;
			parameters[20].Value = model.BusyMode5;
			parameters[21].Value = model.State5;
			parameters[22].Value = model.Start6;
			parameters[23].Value = model.End6;
			parameters[24].Value = model.State6;
			parameters[25].Value = model.BusyMode6;
			parameters[26].Value = model.Start7;
			parameters[27].Value = model.End7;
			parameters[28].Value = model.State7;
			parameters[29].Value = model.BusyMode7;
			parameters[30].Value = model.Start8;
			parameters[31].Value = model.End8;
			parameters[32].Value = model.State8;
			parameters[33].Value = model.BusyMode8;
			parameters[34].Value = model.LMOperID;
			parameters[35].Value = model.LMDateTime;

            // Convert.ToInt32 accepts any boxed numeric type the batch returns. For example, a
            // decimal 57 becomes the int 57.
            object newId = DbHelperMSSQL.GetSingle(strSql.ToString(), parameters);
            if (newId == null)
			{
                // A null result means no value came back, and the caller receives 0 instead of a
                // key.
                return 0;
            }
			else
			{
				return Convert.ToInt32(newId);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(NORLALIX.Entity.Gat2_TimeSectState model)
		{
			// Overwrites every column of the rows whose ControllerNo and WeekNo equal the model's.
			// ControllerNo and WeekNo are also in the SET list, but they are assigned the same
			// values they were matched on, so they stay as they were.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Gat2_TimeSectState set ");
			strSql.Append(" ControllerNo = @ControllerNo , ");
			strSql.Append(" WeekNo = @WeekNo , ");
			strSql.Append(" Start1 = @Start1 , ");
			strSql.Append(" End1 = @End1 , ");
			strSql.Append(" State1 = @State1 , ");
			strSql.Append(" BusyMode1 = @BusyMode1 , ");
			strSql.Append(" Start2 = @Start2 , ");
			strSql.Append(" End2 = @End2 , ");
			strSql.Append(" State2 = @State2 , ");
			strSql.Append(" BusyMode2 = @BusyMode2 , ");
			strSql.Append(" Start3 = @Start3 , ");
			strSql.Append(" End3 = @End3 , ");
			strSql.Append(" State3 = @State3 , ");
			strSql.Append(" BusyMode3 = @BusyMode3 , ");
			strSql.Append(" Start4 = @Start4 , ");
			strSql.Append(" End4 = @End4 , ");
			strSql.Append(" State4 = @State4 , ");
			strSql.Append(" BusyMode4 = @BusyMode4 , ");
			strSql.Append(" Start5 = @Start5 , ");
			strSql.Append(" End5 = @End5 , ");
			strSql.Append(" BusyMode5 = @BusyMode5 , ");
			strSql.Append(" State5 = @State5 , ");
			strSql.Append(" Start6 = @Start6 , ");
			strSql.Append(" End6 = @End6 , ");
			strSql.Append(" State6 = @State6 , ");
			strSql.Append(" BusyMode6 = @BusyMode6 , ");
			strSql.Append(" Start7 = @Start7 , ");
			strSql.Append(" End7 = @End7 , ");
			strSql.Append(" State7 = @State7 , ");
			strSql.Append(" BusyMode7 = @BusyMode7 , ");
			strSql.Append(" Start8 = @Start8 , ");
			strSql.Append(" End8 = @End8 , ");
			strSql.Append(" State8 = @State8 , ");
			strSql.Append(" BusyMode8 = @BusyMode8 , ");
			strSql.Append(" LMOperID = @LMOperID , ");
			strSql.Append(" LMDateTime = @LMDateTime  ");
			// The row is chosen by the pair, not by the model's AutoID. If several rows share one
			// ControllerNo and WeekNo, all of them receive the same values.
			strSql.Append(" where ControllerNo=@ControllerNo ");
			strSql.Append(" and WeekNo=@WeekNo ");
			// This array has 37 entries, one more than Add. Index 0 is @AutoID, which the SQL text
			// never references, so every other index is one higher than in Add.
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt,2),
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,20),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1),
					new SqlParameter("@Start1", SqlDbType.DateTime),
					new SqlParameter("@End1", SqlDbType.DateTime),
					new SqlParameter("@State1", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode1", SqlDbType.Bit,1),
					new SqlParameter("@Start2", SqlDbType.DateTime),
					new SqlParameter("@End2", SqlDbType.DateTime),
					new SqlParameter("@State2", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode2", SqlDbType.Bit,1),
					new SqlParameter("@Start3", SqlDbType.DateTime),
					new SqlParameter("@End3", SqlDbType.DateTime),
					new SqlParameter("@State3", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode3", SqlDbType.Bit,1),
					new SqlParameter("@Start4", SqlDbType.DateTime),
					new SqlParameter("@End4", SqlDbType.DateTime),
					new SqlParameter("@State4", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode4", SqlDbType.Bit,1),
					new SqlParameter("@Start5", SqlDbType.DateTime),
					new SqlParameter("@End5", SqlDbType.DateTime),
					new SqlParameter("@BusyMode5", SqlDbType.Bit,1),
					new SqlParameter("@State5", SqlDbType.SmallInt,2),
					new SqlParameter("@Start6", SqlDbType.DateTime),
					new SqlParameter("@End6", SqlDbType.DateTime),
					new SqlParameter("@State6", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode6", SqlDbType.Bit,1),
					new SqlParameter("@Start7", SqlDbType.DateTime),
					new SqlParameter("@End7", SqlDbType.DateTime),
					new SqlParameter("@State7", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode7", SqlDbType.Bit,1),
					new SqlParameter("@Start8", SqlDbType.DateTime),
					new SqlParameter("@End8", SqlDbType.DateTime),
					new SqlParameter("@State8", SqlDbType.SmallInt,2),
					new SqlParameter("@BusyMode8", SqlDbType.Bit,1),
					new SqlParameter("@LMOperID", SqlDbType.SmallInt,2),
					new SqlParameter("@LMDateTime", SqlDbType.DateTime)};
			// Because of that shift, ControllerNo is at index 1, BusyMode5 at 21, State5 at 22 and
			// LMDateTime at 36. Keep these in step with the array above.
			parameters[0].Value = model.AutoID;
			parameters[1].Value = model.ControllerNo;
			parameters[2].Value = model.WeekNo;
			parameters[3].Value = model.Start1;
			parameters[4].Value = model.End1;
			parameters[5].Value = model.State1;
			parameters[6].Value = model.BusyMode1;
			parameters[7].Value = model.Start2;
			parameters[8].Value = model.End2;
			parameters[9].Value = model.State2;
			parameters[10].Value = model.BusyMode2;
			parameters[11].Value = model.Start3;
			parameters[12].Value = model.End3;
			parameters[13].Value = model.State3;
			parameters[14].Value = model.BusyMode3;
			parameters[15].Value = model.Start4;
			parameters[16].Value = model.End4;
			parameters[17].Value = model.State4;
			parameters[18].Value = model.BusyMode4;
			parameters[19].Value = model.Start5;
			parameters[20].Value = model.End5;
			parameters[21].Value = model.BusyMode5;
			parameters[22].Value = model.State5;
			parameters[23].Value = model.Start6;
			parameters[24].Value = model.End6;
			parameters[25].Value = model.State6;
			parameters[26].Value = model.BusyMode6;
			parameters[27].Value = model.Start7;
			parameters[28].Value = model.End7;
			parameters[29].Value = model.State7;
			parameters[30].Value = model.BusyMode7;
			parameters[31].Value = model.Start8;
			parameters[32].Value = model.End8;
			parameters[33].Value = model.State8;
			parameters[34].Value = model.BusyMode8;
			parameters[35].Value = model.LMOperID;
			parameters[36].Value = model.LMDateTime;

			// Returns true when at least one row matched the pair and was rewritten. It returns
			// false when no row has that ControllerNo and WeekNo.
			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int autoID)
		{
			
			// Removes the row with the given AutoID and reports whether any row was deleted.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Gat2_TimeSectState ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = autoID;

			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string controllerNo,int weekNo)
		{
			
			// Removes every row carrying this ControllerNo and WeekNo, so a duplicated pair is
			// cleared in one call.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Gat2_TimeSectState ");
			strSql.Append(" where ControllerNo=@ControllerNo and WeekNo=@WeekNo");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,100),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt)			};
			parameters[0].Value = controllerNo;
			parameters[1].Value = weekNo;

			// Returns true if one or more rows were deleted and false when nothing matched.
			int rows=DbHelperMSSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public NORLALIX.Entity.Gat2_TimeSectState GetModel(int autoID)
		{
			
			// The full query is the shared column list followed by the FROM clause and an AutoID
			// filter.
			StringBuilder strSql=new StringBuilder(SQL_SELECT);
			strSql.Append(" from Gat2_TimeSectState ");
			strSql.Append(" where AutoID=@AutoID");
			SqlParameter[] parameters = {
					new SqlParameter("@AutoID", SqlDbType.SmallInt)			};
			parameters[0].Value = autoID;

			// The entity is created before the query runs but is returned only when a row is
			// found. Otherwise the method returns null and the empty entity is dropped.
			NORLALIX.Entity.Gat2_TimeSectState model=new NORLALIX.Entity.Gat2_TimeSectState();
			DataSet ds=DbHelperMSSQL.Query(strSql.ToString(),parameters);
			// Only the first row of the first table is read. Callers must check for the null
			// returned when no row matches.
			if(ds.Tables[0].Rows.Count>0)
			{
				//AutoID
				if(ds.Tables[0].Rows[0]["AutoID"].ToString()!="")
				{
					// Numbers travel through their text form: the field is turned into a string
					// and parsed back with int.Parse.
					model.AutoID=int.Parse(ds.Tables[0].Rows[0]["AutoID"].ToString());
				}
				//ControllerNo
				model.ControllerNo=ds.Tables[0].Rows[0]["ControllerNo"].ToString();
				//WeekNo
				if(ds.Tables[0].Rows[0]["WeekNo"].ToString()!="")
				{
					model.WeekNo=int.Parse(ds.Tables[0].Rows[0]["WeekNo"].ToString());
				}
				//Start1
				if(ds.Tables[0].Rows[0]["Start1"].ToString()!="")
				{
					// A date is written as text with DateTime's default format and parsed back
					// with DateTime.Parse. The default format has no fraction of a second, so any
					// milliseconds stored in the column are not carried into the entity.
					model.Start1=DateTime.Parse(ds.Tables[0].Rows[0]["Start1"].ToString());
				}
				//End1
				if(ds.Tables[0].Rows[0]["End1"].ToString()!="")
				{
					model.End1=DateTime.Parse(ds.Tables[0].Rows[0]["End1"].ToString());
				}
				//State1
				if(ds.Tables[0].Rows[0]["State1"].ToString()!="")
				{
					model.State1=int.Parse(ds.Tables[0].Rows[0]["State1"].ToString());
				}
				//BusyMode1
				if(ds.Tables[0].Rows[0]["BusyMode1"].ToString()!="")
				{
					// A bit column comes back as a bool whose text is "True" or "False".
					// Lowercasing it turns "True" into "true", which sets the flag. A value of "1"
					// is also accepted, and any other text sets false.
					if((ds.Tables[0].Rows[0]["BusyMode1"].ToString()=="1")||(ds.Tables[0].Rows[0]["BusyMode1"].ToString().ToLower()=="true"))
					{
						model.BusyMode1=true;
					}
					else
					{
						model.BusyMode1=false;
					}
				}
				//Start2
				if(ds.Tables[0].Rows[0]["Start2"].ToString()!="")
				{
					model.Start2=DateTime.Parse(ds.Tables[0].Rows[0]["Start2"].ToString());
				}
				//End2
				if(ds.Tables[0].Rows[0]["End2"].ToString()!="")
				{
					model.End2=DateTime.Parse(ds.Tables[0].Rows[0]["End2"].ToString());
				}
				//State2
				if(ds.Tables[0].Rows[0]["State2"].ToString()!="")
				{
					model.State2=int.Parse(ds.Tables[0].Rows[0]["State2"].ToString());
				}
				//BusyMode2
				if(ds.Tables[0].Rows[0]["BusyMode2"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["BusyMode2"].ToString()=="1")||(ds.Tables[0].Rows[0]["BusyMode2"].ToString().ToLower()=="true"))
					{
						model.BusyMode2=true;
					}
					else
					{
						model.BusyMode2=false;
					}
				}
				//Start3
				if(ds.Tables[0].Rows[0]["Start3"].ToString()!="")
				{
					model.Start3=DateTime.Parse(ds.Tables[0].Rows[0]["Start3"].ToString());
				}
				//End3
				if(ds.Tables[0].Rows[0]["End3"].ToString()!="")
				{
					model.End3=DateTime.Parse(ds.Tables[0].Rows[0]["End3"].ToString());
				}
				//State3
				if(ds.Tables[0].Rows[0]["State3"].ToString()!="")
				{
					model.State3=int.Parse(ds.Tables[0].Rows[0]["State3"].ToString());
				}
				//BusyMode3
				if(ds.Tables[0].Rows[0]["BusyMode3"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["BusyMode3"].ToString()=="1")||(ds.Tables[0].Rows[0]["BusyMode3"].ToString().ToLower()=="true"))
					{
						model.BusyMode3=true;
					}
					else
					{
						model.BusyMode3=false;
					}
				}
				//Start4
				if(ds.Tables[0].Rows[0]["Start4"].ToString()!="")
				{
					model.Start4=DateTime.Parse(ds.Tables[0].Rows[0]["Start4"].ToString());
				}
				//End4
				if(ds.Tables[0].Rows[0]["End4"].ToString()!="")
				{
					model.End4=DateTime.Parse(ds.Tables[0].Rows[0]["End4"].ToString());
				}
				//State4
				if(ds.Tables[0].Rows[0]["State4"].ToString()!="")
				{
					model.State4=int.Parse(ds.Tables[0].Rows[0]["State4"].ToString());
				}
				//BusyMode4
				if(ds.Tables[0].Rows[0]["BusyMode4"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["BusyMode4"].ToString()=="1")||(ds.Tables[0].Rows[0]["BusyMode4"].ToString().ToLower()=="true"))
					{
						model.BusyMode4=true;
					}
					else
					{
						model.BusyMode4=false;
					}
				}
				//Start5
				if(ds.Tables[0].Rows[0]["Start5"].ToString()!="")
				{
					model.Start5=DateTime.Parse(ds.Tables[0].Rows[0]["Start5"].ToString());
				}
				//End5
				if(ds.Tables[0].Rows[0]["End5"].ToString()!="")
				{
					model.End5=DateTime.Parse(ds.Tables[0].Rows[0]["End5"].ToString());
				}
				//BusyMode5
				if(ds.Tables[0].Rows[0]["BusyMode5"].ToString()!="")
				{
					// Section 5 reads BusyMode5 before State5 to follow the column order. Because
					// lookup is by name, swapping these two blocks would change nothing.
					if((ds.Tables[0].Rows[0]["BusyMode5"].ToString()=="1")||(ds.Tables[0].Rows[0]["BusyMode5"].ToString().ToLower()=="true"))
					{
						model.BusyMode5=true;
					}
					else
					{
						model.BusyMode5=false;
					}
				}
				//State5
				if(ds.Tables[0].Rows[0]["State5"].ToString()!="")
				{
					model.State5=int.Parse(ds.Tables[0].Rows[0]["State5"].ToString());
				}
				//Start6
				if(ds.Tables[0].Rows[0]["Start6"].ToString()!="")
				{
					model.Start6=DateTime.Parse(ds.Tables[0].Rows[0]["Start6"].ToString());
				}
				//End6
				if(ds.Tables[0].Rows[0]["End6"].ToString()!="")
				{
					model.End6=DateTime.Parse(ds.Tables[0].Rows[0]["End6"].ToString());
				}
				//State6
				if(ds.Tables[0].Rows[0]["State6"].ToString()!="")
				{
					model.State6=int.Parse(ds.Tables[0].Rows[0]["State6"].ToString());
				}
				//BusyMode6
				if(ds.Tables[0].Rows[0]["BusyMode6"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["BusyMode6"].ToString()=="1")||(ds.Tables[0].Rows[0]["BusyMode6"].ToString().ToLower()=="true"))
					{
						model.BusyMode6=true;
					}
					else
					{
						model.BusyMode6=false;
					}
				}
				//Start7
				if(ds.Tables[0].Rows[0]["Start7"].ToString()!="")
				{
					model.Start7=DateTime.Parse(ds.Tables[0].Rows[0]["Start7"].ToString());
				}
				//End7
				if(ds.Tables[0].Rows[0]["End7"].ToString()!="")
				{
					model.End7=DateTime.Parse(ds.Tables[0].Rows[0]["End7"].ToString());
				}
				//State7
				if(ds.Tables[0].Rows[0]["State7"].ToString()!="")
				{
					model.State7=int.Parse(ds.Tables[0].Rows[0]["State7"].ToString());
				}
				//BusyMode7
				if(ds.Tables[0].Rows[0]["BusyMode7"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["BusyMode7"].ToString()=="1")||(ds.Tables[0].Rows[0]["BusyMode7"].ToString().ToLower()=="true"))
					{
						model.BusyMode7=true;
					}
					else
					{
						model.BusyMode7=false;
					}
				}
				//Start8
				if(ds.Tables[0].Rows[0]["Start8"].ToString()!="")
				{
					model.Start8=DateTime.Parse(ds.Tables[0].Rows[0]["Start8"].ToString());
				}
				//End8
				if(ds.Tables[0].Rows[0]["End8"].ToString()!="")
				{
					model.End8=DateTime.Parse(ds.Tables[0].Rows[0]["End8"].ToString());
				}
				//State8
				if(ds.Tables[0].Rows[0]["State8"].ToString()!="")
				{
					model.State8=int.Parse(ds.Tables[0].Rows[0]["State8"].ToString());
				}
				//BusyMode8
				if(ds.Tables[0].Rows[0]["BusyMode8"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["BusyMode8"].ToString()=="1")||(ds.Tables[0].Rows[0]["BusyMode8"].ToString().ToLower()=="true"))
					{
						model.BusyMode8=true;
					}
					else
					{
						model.BusyMode8=false;
					}
				}
				//LMOperID
				if(ds.Tables[0].Rows[0]["LMOperID"].ToString()!="")
				{
					// The operator id is parsed as an int, the same way AutoID and the state
					// values are.
					model.LMOperID=int.Parse(ds.Tables[0].Rows[0]["LMOperID"].ToString());
				}
				//LMDateTime
				if(ds.Tables[0].Rows[0]["LMDateTime"].ToString()!="")
				{
					// The last-change time goes through the same text round trip as the section
					// times, so it also loses any fraction of a second.
					model.LMDateTime=DateTime.Parse(ds.Tables[0].Rows[0]["LMDateTime"].ToString());
				}
				// The model is returned with every non-NULL column filled in.
				return model;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public NORLALIX.Entity.Gat2_TimeSectState GetModel(string controllerNo,int weekNo)
		{
			
			// Same column list as the AutoID overload, filtered on the ControllerNo and WeekNo
			// pair instead.
			StringBuilder strSql=new StringBuilder(SQL_SELECT);
			strSql.Append(" from Gat2_TimeSectState ");
			strSql.Append(" where ControllerNo=@ControllerNo and WeekNo=@WeekNo");
			SqlParameter[] parameters = {
					new SqlParameter("@ControllerNo", SqlDbType.VarChar,100),
					new SqlParameter("@WeekNo", SqlDbType.TinyInt,1)			};
			parameters[0].Value = controllerNo;
			parameters[1].Value = weekNo;			

			// The using block closes the reader on both return paths. The entity constructor
			// therefore has to take everything it needs from the current row before the method
			// returns.
			using (IDataReader dr =DbHelperMSSQL.ExecuteReader(strSql.ToString(),parameters))
			{
				// Only the first row is used. Without an ORDER BY, which of several rows sharing
				// the pair comes first is up to the database.
				if(dr.Read())
				{
					// Here the current reader row is handed straight to the entity's constructor,
					// unlike the field-by-field parsing in the AutoID overload.
					return new NORLALIX.Entity.Gat2_TimeSectState(dr);
					
				}
				else
				{
					return null;
				}

			}
			
		}
		#region  ExtensionMethod

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Returns all columns of the table. A non-blank strWhere is appended verbatim after "
			// where ", and an empty or whitespace-only strWhere returns every row. A null strWhere
			// throws on the Trim call.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM Gat2_TimeSectState ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// No parameters are passed, so the filter text must already be complete SQL with its
			// values written inline.
			return DbHelperMSSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(int top,string strWhere,string orderFields)
		{
			// Builds a list query with an optional row limit. For example, top = 10 with strWhere
			// "WeekNo=1" and orderFields "ControllerNo" gives "select  top 10 * FROM
			// Gat2_TimeSectState  where WeekNo=1 order by ControllerNo".
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A top of zero or less adds no TOP clause, so every matching row is returned.
			if(top>0)
			{
				strSql.Append(" top "+top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM Gat2_TimeSectState ");
			// The filter is handled the same way as in the one-argument overload: blank means all
			// rows, and null throws on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The ORDER BY clause is always appended. An empty orderFields therefore leaves "
			// order by " with no column, and SQL Server rejects that statement.
			strSql.Append(" order by " + orderFields);
			return DbHelperMSSQL.Query(strSql.ToString());
		}

		#endregion  ExtensionMethod
		#endregion  BasicMethod
	}
}
