/*
 * Reads recent records from the Oracle table T_BSDT_CPHZJK and turns them into BookModel objects.
 * GetBookDate runs the query through the DBAccessor property, which creates the connection on
 * first use and reopens it when it has closed. The class passes itself as the row processor, so
 * each returned DataRow goes through ProcessResultSet. The query formats the date columns as text,
 * and ProcessResultSet parses that text back into DateTime values.
 */
namespace tordenia.os.Custom.BRADERA
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using tordenia.os.Util;

  class BRADERABookDaoOracle : DaoBase, BRADERABookDao, DBResultSetProcessor
  {
    private DBAccessor _dbAccessor;
    public BRADERABookDaoOracle(string conn)
    {
      this._connectString = conn;
    }

    /// <summary>
    /// The first access creates a DBAccessorOracle from the stored connection string and opens it.
    /// Later accesses reuse the same instance and call Open again if Closed is set, so callers get
    /// an accessor on which Open has been called.
    /// </summary>
    protected override DBAccessor DBAccessor
    {
      get
      {
        if (_dbAccessor == null)
        {
          _dbAccessor = new DBAccessorOracle(this._connectString);
          _dbAccessor.Open();
        }

        if (this._dbAccessor.Closed)
        {
          this._dbAccessor.Open();
        }
        return this._dbAccessor;
      }
    }

    /// <summary>
    /// Each column is copied only when it is not DBNull, so a null column leaves the matching
    /// BookModel property at its default.
    /// </summary>
    public object ProcessResultSet(DataRow row)
    {
      BookModel model = new BookModel();
      if (!(row["CPH"] is DBNull))
      {
        model.CPH = row["CPH"].ToString();
      }
      if (!(row["ID"] is DBNull))
      {
        model.ID = Convert.ToInt32(row["ID"]);
      }
      if (!(row["JBBM"] is DBNull))
      {
        model.JBBM = Convert.ToInt32(row["JBBM"]);
      }
      if (!(row["JBR"] is DBNull))
      {
        model.JBR = Convert.ToInt64(row["JBR"]);
      }
      if (!(row["JZRQ"] is DBNull))
      {
        model.JZRQ = Convert.ToDateTime(row["JZRQ"]);
      }
      if (!(row["LFRQ"] is DBNull))
      {
        model.LFRQ = Convert.ToDateTime(row["LFRQ"]);
      }
      if (!(row["LFRXM"] is DBNull))
      {
        model.LFRXM = row["LFRXM"].ToString();
      }
      if (!(row["SQRQ"] is DBNull))
      {
        model.SQRQ = Convert.ToDateTime(row["SQRQ"]);
      }
      return model;
    }

    public List<BookModel> GetBookDate()
    {
      try
      {
            
        // In Oracle, SYSDATE-1 means one day before now, so only rows whose LFRQ falls in the last
        // 24 hours are returned. The to_char aliases keep the column names that ProcessResultSet
        // reads.
        string strSql = @"SELECT ""ID"",""JBR"",""JBBM"",  to_char(""SQRQ"",'yyyy-MM-dd HH24:mi:ss') SQRQ, ""CPH"",""LFRXM"", to_char(""LFRQ"",'yyyy-MM-dd HH24:mi:ss') LFRQ, to_char(""JZRQ"",'yyyy-MM-dd HH24:mi:ss') JZRQ from ""T_BSDT_CPHZJK"" where ""LFRQ"" > SYSDATE-1";
        List<BookModel> lstModel = DBAccessor.Query<BookModel>(CommandType.Text, strSql, this, 0);
        return lstModel;
      }
      catch (Exception)
      {
        throw;
      }
    }
  }
}
