/*
 * Gathers the inputs of one charge request. These are the credential and its type, the plate and
 * car type, the end time to calculate up to, the request source and its type, area flags, a forced
 * type and any number of discount credentials. RequestContext carries it into the calculation
 * alongside the IO context.
 */
using PELVOTO.Charge.BeginTimeComputers;
using PELVOTO.Charge.Cards;
using PELVOTO.Charge.Discount;
using PELVOTO.Charge.PeriodComputer;
using PELVOTO.Charge.Services;
using System;
using System.Collections.Generic;
namespace PELVOTO.Charge
{
    /// <summary>
    /// 计费中涉及到的参数
    /// </summary>
    public class Parameters
    {
        /// <summary>
        /// Discount credentials stay in insertion order.
        /// </summary>
        List<DiscountCredential> _discountCredentials;

        /// <summary>
        /// The list is created here, so DiscountCredentials is never null, even when no credential
        /// has been added.
        /// </summary>
        public Parameters()
        {
            _discountCredentials = new List<DiscountCredential>();
        }

        /// <summary>
        /// 一卡通卡号
        /// </summary>
        public string Credential { get; set; }
        /// <summary>
        /// 卡类型
        /// </summary>
        public CredentialType CredentialType { get; set; }

        /// <summary>
        /// 预算结束时间
        /// </summary>
        public DateTime CalcEndTime { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        public string License { get; set; }

        /// <summary>
        /// 区域类型,停车场不需要设置
        /// </summary>
        public int AreaChargeType { get; set; }

        /// <summary>
        /// 是否区域自主计费
        /// </summary>
        public bool IsAreaCalcSelf { get; set; }

        /// <summary>
        /// 来源
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 来源类型
        /// </summary>
        public SourceType SourceType { get; set; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        public int CarType { get; set; }

        /// <summary>
        /// 强制类型
        /// </summary>
        public int ForceType { get; set; }

        public IEnumerable<DiscountCredential> DiscountCredentials
        {
            get { return _discountCredentials; }
        }

        /// <summary>
        /// Appends without any null or duplicate check, so a credential added twice appears twice.
        /// </summary>
        public void AddDiscountCredential(DiscountCredential credential)
        {
            _discountCredentials.Add(credential);
        } 
    }
}
