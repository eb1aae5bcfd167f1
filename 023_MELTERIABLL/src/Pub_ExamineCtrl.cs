/*
 * Handles controller records. Before saving it checks that the serial number and IP address are
 * unique, it rejects empty keys on single-record lookups, it builds the filter and sort clause for
 * paged lists, and it issues the next sequential controller number. Every method ends in a call on
 * one data-access object that the factory creates for each instance, so these checks and the data
 * layer's queries together decide what is stored.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MELTERIA.Entity;
using MELTERIA.Interface;
using MELTERIA.Factory;
using System.Collections;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Server;

namespace MELTERIA.BLL
{
    /// <summary>
    /// 控制器信息业务逻辑处理
    /// </summary>
    public class Pub_ExamineCtrl
    {
        private readonly MELTERIA.Interface.IPub_ExamineCtrl dal = MELTERIA.Factory.DataAccess.CreatePub_ExamineCtrl();

        public Pub_ExamineCtrl()
        { }

        /// <summary>
        /// 保存或者更新控制器信息
        /// </summary>
        /// <param name="model">控制器信息</param>
        /// <param name="isNew">是否是新对象</param>
        /// <param name="error">错误信息</param>
        public bool Save(MELTERIA.Entity.Pub_ExamineCtrl model, bool isNew, ref string error)
        {
            // The serial lookup runs only when a serial is given. With an empty serial, deviceInfo
            // stays null and both branches skip the duplicate-serial check.
            MELTERIA.Entity.Pub_ExamineCtrl deviceInfo = null;
            if (!string.IsNullOrEmpty(model.SerialNo))
            {
                //根据序列号获取控制器信息
                deviceInfo = dal.GetModelBySerialNo(model.SerialNo);
            }

            //如果是新对象
            if (isNew)
            {
               //检查序列号是否存在
                if (deviceInfo != null)
                {
                    // On failure the reason is written to error and false is returned. On success,
                    // error is left as it was passed in.
                    error = string.Format("序列号[{0}]已经存在", model.SerialNo);
                    return false;
                }
                //检查IP地址是否存在
                else if (dal.IsExistsIP(model.Address, null))
                {
                    // For a new controller, null is passed as the controller number, so any
                    // existing record with this address counts as a clash.
                    error = string.Format("IP地址[{0}]已经存在", model.Address);
                    return false;
                }
                else
                    return dal.Add(model);
            }
            else
            {
                //如果序列号存在且控制器编号和编辑对象的控制器编号不一致，说明序列号被其他控制器使用中
                if (deviceInfo != null && deviceInfo.ControllerNo != model.ControllerNo )
                {
                    // When editing, a serial found on the same ControllerNo belongs to the record
                    // itself and is allowed. Only a match on a different controller is rejected.
                    error = string.Format("序列号[{0}]已经存在", model.SerialNo);
                    return false;
                    //IP地址被占用
                }
                else if (dal.IsExistsIP(model.Address, model.ControllerNo))
                {
                    // Here the edited record's ControllerNo is passed to the IP check, so its own
                    // current address is not treated as taken.
                    error = string.Format("Ip地址[{0}]已经存在", model.Address);
                    return false;
                }
                else
                    return dal.Update(model);
            }
        }

        /// <summary>
        /// 添加控制器信息
        /// </summary>
        /// <param name="model">控制器信息</param>
        public bool Add(MELTERIA.Entity.Pub_ExamineCtrl model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新控制器信息
        /// </summary>
        /// <param name="model">控制器信息</param>
        public bool Update(MELTERIA.Entity.Pub_ExamineCtrl model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 根据控制器编号删除控制器信息
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        public bool Delete(string controllerNo)
        {
            return dal.Delete(controllerNo);
        }

        /// <summary>
        /// 根据控制器编号获取控制器信息
        /// </summary>
        /// <param name="controllerNo">设备编号</param>
        public MELTERIA.Entity.Pub_ExamineCtrl GetModel(string controllerNo)
        {
            // Null or empty numbers are rejected with ArgumentNullException before any query.
            // GetModelBySerialNo below throws a plain Exception for the same case.
            if (string.IsNullOrEmpty(controllerNo))
                throw new ArgumentNullException("controllerNo");
            return dal.GetModel(controllerNo);
        }

        /// <summary>
        /// 根据父控制器编号获取控制器信息
        /// </summary>
        /// <param name="pControllerNo">设备编号</param>
        public MELTERIA.Entity.Pub_ExamineCtrl GetModelByPControllerNo(string pControllerNo)
        {
            if (string.IsNullOrEmpty(pControllerNo))
                throw new ArgumentNullException("pControllerNo");
            return dal.GetModelByPControllerNo(pControllerNo);
        }
        
        /// <summary>
        /// 获取控制器
        /// </summary>
        public MELTERIA.Entity.Pub_ExamineCtrl GetModelBySerialNo(string serialNo)
        {
            if (string.IsNullOrEmpty(serialNo))
            {
                throw new Exception("设备序列号为空");
            }
            return dal.GetModelBySerialNo(serialNo);
        }

        /// <summary>
        /// 根据参数获取控制器信息列表
        /// </summary>
        public Hashtable GetListByPage(Pub_PageVM pageVM)
        {
            int recordCount = 0;
            Hashtable result = new Hashtable();
            // The order clause is written into pageVM itself using the same identifier pattern. A
            // blank or non-matching field leaves OrderByString empty, so no ordering is added.
            if (!string.IsNullOrWhiteSpace(pageVM.SortField) && Regex.IsMatch(pageVM.SortField, @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                pageVM.OrderByString = " order by " + pageVM.SortField + " " + (string.Equals((pageVM.SortOrder ?? "").Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
            }
            else
            {
                pageVM.OrderByString = "";
            }
            // Starting from " 1=1 " lets the keyword clause be appended with "and". With no key,
            // the filter matches every row.
            string filter = " 1=1 ";
            if (!string.IsNullOrEmpty(pageVM.Key))
            {
                // The key is matched as a substring of four columns after single quotes are
                // removed, so "O'Neil" searches for "ONeil".
                filter += string.Format(" and (ControllerNo like '%{0}%' or SerialNo like '%{0}%' or Address like '%{0}%' or FullName like '%{0}%') ", pageVM.Key.Replace("'", ""));
            }
            // pageVM carries Where and OrderByString into the data layer, and the caller's object
            // still holds both afterwards.
            pageVM.Where = filter;
            List<MELTERIA.Entity.Pub_ExamineCtrl> list = dal.GetListByPage(pageVM, ref recordCount);
            result.Add("data", list);
            // Unlike the Hashtable list methods in the other classes, "total" is added even when
            // the list is null.
            result.Add("total", recordCount);
            return result;
        }

        /// <summary>
        /// 根据关键词搜索匹配的控制器
        /// </summary>
        public List<MELTERIA.Entity.Pub_ExamineCtrl> Search(string keyWord)
        {
            return dal.Search(keyWord);
        }

        /// <summary>
        /// 获取新的控制器编号
        /// </summary>
        public string GetNewControllerNo()
        {
            // Numbers are "EC" followed by a seven-digit zero-padded counter. A maximum of
            // "EC0000041" strips to "0000041", parses as 41 and returns "EC0000042". With no
            // records, the result is "EC0000001".
            string maxNo = dal.GetMaxControllerNo();
            int newMax = 0;
            string prifx = "EC";
            if (string.IsNullOrEmpty(maxNo))
            {
                newMax = 1;
            }
            else
            {
                // The stored maximum must be at least two characters long and have an integer
                // after them; otherwise Substring or Convert.ToInt32 throws.
                maxNo = maxNo.Substring(prifx.Length,  maxNo.Length - prifx.Length);
                newMax = Convert.ToInt32(maxNo) + 1;
            }
            // PadLeft only pads and never truncates, so past 9999999 the number grows to eight
            // digits, as in "EC10000000".
            string newNo = string.Format("{0}{1}", prifx, newMax.ToString().PadLeft(7, '0'));
            return newNo;
        }
    }
}
