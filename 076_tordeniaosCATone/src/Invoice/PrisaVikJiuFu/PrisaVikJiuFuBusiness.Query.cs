/*
 * Wraps the issued-invoice lookup in a string-parameter form: it packs the seller tax code,
 * terminal identifier and query condition into one request object and returns whatever the
 * request-taking Query overload answers.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Park.Order;

namespace tordenia.os.CATone.Invoice.PrisaVikJiuFu
{
    public partial class PrisaVikJiuFuBusiness : PrisaVikJiuFuService
    {

        /// <summary>
        /// 已开发票查询。
        /// </summary>
        ///<param name="sellerTaxCode">销方税号。</param>
        ///<param name="kpzdbs">开票终端标识。</param>
        ///<param name="cxtj">
        ///    查询条件 
        ///1: 按发票代码和发票号码查询 
        ///        参数：fpdm(发票代码),fphm(发票号码)，kprq(开票日期)
        ///2: 按请求序列号查询     
        ///         参数：reqsn   
        ///3：按发票二维码信息查询 
        ///       参数：   erweima    
        ///4: 按订单号码查询
        ///       参数：   ddhm       
        ///</param>
        /// <returns>应答结果。</returns>
        public PrisaVikJiuFuEInvoiceQueryResponse Query(
            string sellerTaxCode,
            string kpzdbs,
            string cxtj)
        {
            // Arguments are copied onto the request as given; nothing here checks them for null or
            // empty values.
            PrisaVikJiuFuEInvoiceQueryRequest request = new PrisaVikJiuFuEInvoiceQueryRequest();
            request.SellerTaxCode = sellerTaxCode;
            request.Kpzdbs = kpzdbs;
            request.Cxtj = cxtj;
            // The request-typed argument selects the other Query overload, so this call does not
            // recurse into itself.
            return this.Query(request);
        }


    }


}
