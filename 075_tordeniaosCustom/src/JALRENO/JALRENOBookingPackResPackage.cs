/*
 * Builds the reply packet for a parking-space booking request. PackBody first sets failure status
 * values, then runs a chain of checks: the park code must match the configured one, the order
 * number must not already be stored, the booking end time must still be in the future, and the
 * remaining bookable count must be above zero. If every check passes, it stores a new
 * BookingOrderModel. A failing check only overwrites ExecMessage, so the first check that fails
 * decides the reply text. PackData then joins the reply fields into a pipe-separated, GB-encoded
 * body and records its byte length.
 */
using System;
using System.Collections;

using tordenia.os.Util;
using tordenia.os.Park;
using tordenia.os.Park.Booking;
using tordenia.os.Park.Area;

namespace tordenia.os.Custom.JALRENO
{
    /// <summary>
    /// 预约车位应答报文类
    /// </summary>
    public class JALRENOBookingPackResPackage : JALRENOBookingPackReqPackage
    {
        #region 1,预约车位应答 [PPRPA]

        /// <summary>
        /// 请求报文序号
        /// </summary>
        public string ResReqNo { get; set; }

        /// <summary>
        /// 预约号
        /// </summary>
        public string ResPackOrderNo { get; set; }

        /// <summary>
        /// 预约车场编号
        /// </summary>
        public string ResPackNum { get; set; }

        /// <summary>
        ///       预约状态    	
        ///          失败      	
        ///          成功      
        /// </summary>
        public string BookingStatus { get; set; }

        /// <summary>
        ///      应答描述信息 
        /// </summary>
        public string ResMessage { get; set; }

        /// <summary>
        ///     补充说明信息 
        /// </summary>
        public string SubjoinMessage { get; set; }

        /// <summary>
        ///   	执行时间	        
        /// </summary>
        public DateTime	ExecTime { get; set; }
 
        #endregion 

        #region 补充服务端内存数据存储格式

        /// <summary>
        /// Reply status code written into the body. It is "1" until a booking is stored and "0"
        /// after; the inline comment in PackBody gives 0 as success and 1 as failure.
        /// </summary>
        private string	ExecStats   { get; set; }

        private string	ExecMessage { get; set; }

        /// <summary>
        /// Short success or failure text placed in the body. It is set to the success value only
        /// together with ExecStats "0".
        /// </summary>
        private string	AuthMessage { get; set; }

        /// <summary>
        /// The res* properties carry the booking details that PackBody copies into the stored
        /// BookingOrderModel. resBookingEndTime also gates the booking, which is refused unless it
        /// is later than DateTime.Now.
        /// </summary>
        public string	resCredential{ get; set; }
 
        public string	resPersonMobileTel{ get; set; }

        public DateTime	resBookingTime{ get; set; } 

        public DateTime	resBookingEndTime{ get; set; }

        public int	resPerioDate{ get; set; } 

        #endregion

        /// <summary>
        /// 打包组装内容成数据包主体部分.
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            byte[] result = null;
            try
            {

                // These defaults describe a failed, unauthenticated request, so every path that
                // stops at an earlier check still packs a complete failure reply without setting
                // each field again.
                ExecStats = "1"; // 执行状态 0-成功，1-失败
                SubjoinMessage = "预约失败";
                AuthMessage = "失败";
                ExecMessage = "指令未通过认证"; // 执行说明

                // ResPackNum is compared with Equals, so a null ResPackNum throws and goes to the
                // catch block instead of producing the invalid-park-code reply.
                if (this.ResPackNum.Equals(Config.Get("config.server.PackCodeNum")))// parkCode
                {
                    #region 预约请求检测

                    // This service is used both for the duplicate order-number check and for
                    // storing the order, so an existing order number is refused before any insert
                    // is attempted.
                    BookingOrderService orderService = ObjectFactory.GetService<BookingOrderService>();

                    // 检测预约号是否冲突不允许预约
                    if (!orderService.ExistBookingOrderNo(this.ResPackOrderNo))
                    {
                        // 预约结束时间须大于当前时间
                        if (this.resBookingEndTime > DateTime.Now)
                        {
                            #region 根据预约参数检索可预约车场

                            AreaService	areaService = ObjectFactory.GetService<AreaService>();
                            AreaParamsModel	areaCount	= areaService.GetRealtimeSpaces();
                            BookingOrderService checkService = ObjectFactory.GetService<BookingOrderService>();
                            // Only the count from GetPackResidueCount decides whether booking
                            // proceeds. A result of 0 or less gives the zero-bookable-spaces
                            // reply.
                            int residueCount = checkService.GetPackResidueCount();
                            if (residueCount > 0)
                            {
                                // CredentialType is fixed to 1 (plate number per its inline
                                // comment) and Status to 1 for a newly created order. StoreNo is
                                // the park code already matched against configuration.
                                var model = new BookingOrderModel
                                {
                                    OrderNo = this.ResPackOrderNo,
                                    StoreNo = this.ResPackNum,
                                    ApplyNo = this.ResReqNo,
                                    Credential = this.resCredential,
                                    BookingPersonTel = this.resPersonMobileTel,
                                    CredentialType = 1, // 0:表示无牌车号 1:表示车牌号
                                    StartTime = this.resBookingTime,
                                    EndTime = this.resBookingEndTime,
                                    Period = this.resPerioDate,
                                    Status = 1, // add:new order created.
                                    CDateTime = DateTime.Now,
                                };

                                bool isSuccess = false;
                                // Only a true result from AddBookingOrder switches all four status
                                // fields to success. A false result keeps the failure defaults and
                                // reports a database error.
                                isSuccess = orderService.AddBookingOrder(model);

                                if (isSuccess)
                                {
                                    AuthMessage = "成功";
                                    ExecStats = "0";
                                    ExecMessage = "成功";
                                    this.SubjoinMessage = "预约成功";
                                }
                                else
                                {
                                    ExecMessage = "数据库操作异常";
                                }
                            }
                            else
                            {
                                AuthMessage = "失败";
                                ExecMessage = "可预订车位数为[0]";
                                this.SubjoinMessage = "预约失败";
                            }

                            #endregion
                        }
                        else
                        {
                            ExecMessage = "预约时间已过期";
                        }
                    }
                    else
                    {
                        ExecMessage = "预定号已存在";
                    } 
                    #endregion
                }
                else
                {
                    ExecMessage = "停车场编号无效";
                }

                // Reached on every non-throwing path, so the reply carries whichever status and
                // message the checks left.
                result = PackData();

            }
            catch (Exception e)
            {
                ExecMessage = "预约车位失败";
                Logger.GetRoot().Info(string.Format("执行预约车位应答报文出错:......[{0}]", e.Message));
                // The reply is still packed here, which sets CommandFlag and DataLength, before
                // the exception is rethrown. The caller receives the exception rather than these
                // bytes.
                result = PackData();
                throw e;
            }

            return result;
        }

        private byte[] PackData()
        {
            byte[] bresult = null;

            // Overwrites any command flag held by the inherited request package, so the packed
            // reply is tagged PRPRA.
            this.CommandFlag = "PRPRA";

            //--body----------------------------------
            ArrayList arrBody = new ArrayList();

            // Body field order is fixed: request number, order number, park code, auth text,
            // supplementary text, current time, exec status, exec message. Each string goes
            // through ReplaceMathString except the timestamp, which is formatted from DateTime.Now
            // at packing time.
            arrBody.Add(ExternalBitConverter.ReplaceMathString(ResReqNo)	    );
            arrBody.Add(ExternalBitConverter.ReplaceMathString(ResPackOrderNo)	);
            arrBody.Add(ExternalBitConverter.ReplaceMathString(ResPackNum)	    );
            arrBody.Add(ExternalBitConverter.ReplaceMathString(AuthMessage)	    );
            arrBody.Add(ExternalBitConverter.ReplaceMathString(SubjoinMessage)	);
            arrBody.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
 
            arrBody.Add(ExternalBitConverter.ReplaceMathString(this.ExecStats));
            arrBody.Add(ExternalBitConverter.ReplaceMathString(this.ExecMessage));

            // The eight fields are joined with '|' and encoded with GetBytesStrGB. DataLength is
            // then the encoded byte count padded to four digits, e.g. a 57-byte body gives "0057".
            bresult = ExternalBitConverter.GetBytesStrGB(string.Join<string>("|", (string[])arrBody.ToArray(typeof(string))));

            //----------------------------------------
            base.DataLength = bresult.Length.ToString().PadLeft(4, '0');

            return bresult;
        }

        public override string GetPackageName()
        {
            return "预约车位应答报文";
        }

        public override string ToXml()
        {
            // Builds CRLF-separated "label = value" text from the inherited request properties
            // (ReqNo, OrderNo, PackNumber and the rest), not from the Res* reply fields.
            string txt = string.Empty;
            txt += string.Format("{0}: \r\n", GetPackageName());
            txt += string.Format("{0} = {1}\r\n", "请求序号:", this.ReqNo);
            txt += string.Format("{0} = {1}\r\n", "预约号:", this.OrderNo);
            txt += string.Format("{0} = {1}\r\n", "预定车场编号:", this.PackNumber);
            txt += string.Format("{0} = {1}\r\n", "车牌号:", this.Credential);
            txt += string.Format("{0} = {1}\r\n", "预约手机:", this.PersonMobileTel);
            txt += string.Format("{0} = {1}\r\n", "预约时长:", this.PerioDate);
            txt += string.Format("{0} = {1}\r\n", "预约开始时间:", this.BookingTime.ToString("yyyy-MM-dd HH:mm:ss"));
            txt += string.Format("{0} = {1}\r\n", "预约结束时间:", this.BookingEndTime.ToString("yyyy-MM-dd HH:mm:ss"));
            return txt;
        }
 
    }
}
