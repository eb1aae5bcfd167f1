/*
 * Base for entities that holds a row id plus creator and last-modifier ids and times, filled from
 * an indexable row by ToBaseEntity.
 */
using System;
using System.Data;

namespace BELRANOR.Entity {
  public abstract class Entity {
    #region 资料库栏位

    public EntityState EState { get; set; }
    public int AutoId { get; set; }
    public int? COperID { get; set; }
    public DateTime? CDateTime { get; set; }
    public int? LMOperID { get; set; }
    public DateTime? LMDateTime { get; set; }

    #endregion

    #region 其他方法

    public override string ToString() {
      return string.Format("{0} {1}", GetType().Name, AutoId);
    }

    public void ToBaseEntity(dynamic data) {
      // If any step throws, the rest are skipped silently and fields set earlier keep their new
      // values.
      try {
        // Reads "AutoID" first and falls back to "AutoId" only when that yields 0.
        AutoId = Convert.ToInt32(data["AutoID"]);
        if (AutoId == 0)
          AutoId = Convert.ToInt32(data["AutoId"]);
        // DBNull becomes null; other values pass through ToString before parsing, so "42" gives
        // 42.
        COperID = data["COperID"] is DBNull ? null : (int?) Convert.ToInt32(data["COperID"].ToString());
        CDateTime = data["CDateTime"] is DBNull ? null : (DateTime?) Convert.ToDateTime(data["CDateTime"].ToString());
        LMDateTime = data["LMDateTime"] is DBNull ? null : (DateTime?) Convert.ToDateTime(data["LMDateTime"].ToString());
        LMOperID = data["LMOperID"] is DBNull ? null : (int?) Convert.ToInt32(data["LMOperID"].ToString());
      }
      catch (Exception) {
      }
    }

    #endregion
  }
}
