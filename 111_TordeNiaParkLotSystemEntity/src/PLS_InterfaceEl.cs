/*
 * Plain data classes: one row of an element-to-status mapping read from a data reader or data row,
 * an info class with no members, and a view object that pairs a switch record with a list of view
 * nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 接口元素实体
    /// </summary>
    [Serializable]
    public class PLS_InterfaceElStatus
    {
        public PLS_InterfaceElStatus()
        {
        }

        /// <summary>
        /// Unboxes each column directly, so AutoID must be a non-null int and the two strings must
        /// be strings or null; a DBNull or differently typed value throws InvalidCastException out
        /// of the constructor.
        /// </summary>
        public PLS_InterfaceElStatus(IDataReader dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._interfaceelno = (string)dr["InterfaceElNo"];
            this._statusno = (string)dr["StatusNo"];
        }

        /// <summary>
        /// Uses the same casts as the reader constructor, but a column absent from the row's table
        /// throws instead of yielding a default.
        /// </summary>
        public PLS_InterfaceElStatus(DataRow dr)
        {
            this._autoid = (int)dr["AutoID"];
            this._interfaceelno = (string)dr["InterfaceElNo"];
            this._statusno = (string)dr["StatusNo"];
        }

        #region Model
        private int _autoid;
        private string _interfaceelno;
        private string _statusno;
        public int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public string InterfaceElNo
        {
            set { _interfaceelno = value; }
            get { return _interfaceelno; }
        }
        public string StatusNo
        {
            set { _statusno = value; }
            get { return _statusno; }
        }
        #endregion Model
    }

    /// <summary>
    /// 接口元素信息
    /// </summary>
    public class InterfaceElInfo
    {
        public InterfaceElInfo()
        {
        }
    }

    /// <summary>
    /// 交换机实体
    /// </summary>
    public class PLS_ViewSwitch
    {
        public PLS_SwitchInfo SwitchInfo = null;
        IList<PLS_ViewNode> NodeList = null;
        public PLS_ViewSwitch()
        {
        }
    }

}
