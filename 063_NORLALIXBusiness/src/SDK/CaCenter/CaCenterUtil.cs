/*
 * Builds signed JSON requests to a central server and returns the parsed replies. The upload
 * methods put one gate passage record into a JObject, join the static ServerAddress with an
 * endpoint path through CombinePath and hand everything to Request. Request fills a ReqJsonPacket
 * with source and branch values from configuration, signs it with the static PrivateKey and sends
 * it. It uses the pluggable ServerCommunicatorReqeust delegate only for protocol 1 when one is
 * set, otherwise HTTP; the uploads always pass protocol 0. GetResponse is a separate path that
 * takes its branch number and data type from the caller and always uses HTTP.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using TordeNia.CardSystem.Server.Communicate;
using NORLALIX.Packages;

namespace NORLALIX.Business.SDK.CaCenter
{
    public class CaCenterUtil
    {
        /// <summary>
        /// Hook for another transport; it is null by default, and Request calls it only when
        /// protocol is 1.
        /// </summary>
        public delegate Newtonsoft.Json.Linq.JObject ServerCommunicatorReqeustEvent( int parkId, string requestUrl, string reqData, int timeout = 10000 );
        public static ServerCommunicatorReqeustEvent ServerCommunicatorReqeust = null;

        //服务站点
        private static string _ServerAddress;
        /// <summary>
        /// Shared by the whole process. It must be set before any upload, since CombinePath reads
        /// its last character and a null or empty address throws.
        /// </summary>
        public static string ServerAddress { get => _ServerAddress; set => _ServerAddress = value; }

        //私钥
        private static string _PrivateKey;
        /// <summary>
        /// Shared by the whole process and passed to Signs for every upload; GetResponse takes its
        /// key as an argument instead.
        /// </summary>
        public static string PrivateKey { get => _PrivateKey; set => _PrivateKey = value; }

        //入场写卡记录
        public static ResJsonPacket UploadInGateIoRecord( long autoId, string numNo, DateTime iODateTime, string userNo, string userName, string mobile,
                                                                string controllerNo, string controllNoName, int openMode, string openModelName, string caToneAreaId,int souceType = 2, int timeout = 10000 )
        {
            // Short form: it forwards with idCard, videoCtrlNo and videoCtrlName all null, so
            // those keys are left out of the payload.
            return UploadInGateIoRecord( autoId, numNo, iODateTime, userNo, userName, mobile,
                                                                controllerNo, controllNoName, openMode, openModelName, caToneAreaId, null, null, null, souceType, timeout );
        }

        public static ResJsonPacket UploadInGateIoRecord( long autoId, string numNo, DateTime iODateTime, string userNo, string userName, string mobile,
                                                                string controllerNo, string controllNoName, int openMode, string openModelName, string caToneAreaId, string idCard, string videoCtrlNo, string videoCtrlName, int souceType = 2, int timeout = 10000 )
        {
            string _requestUrl = CombinePath( ServerAddress, "api.aspx/cat.upload.indata" );
            JObject _dataField = new JObject();

            // The record id goes under cardInId for both entry and exit uploads.
            _dataField[ "cardInId" ] = autoId;
            _dataField[ "cardNo" ] = numNo;
            // Local time is sent as text with a 24-hour clock and no zone, e.g. 9:05:07 PM becomes
            // 21:05:07.
            _dataField[ "inDate" ] = iODateTime.ToString( "yyyy-MM-dd HH:mm:ss" );
            _dataField[ "userno" ] = userNo;
            _dataField[ "username" ] = userName;
            _dataField[ "mobile" ] = mobile;
            _dataField[ "gateno" ] = controllerNo;
            _dataField[ "gatename" ] = controllNoName;
            _dataField[ "openmode" ] = openMode;
            _dataField[ "openmodename" ] = openModelName;
            _dataField[ "areaId" ] = caToneAreaId;
            _dataField[ "sourceType" ] = souceType;

            // Optional fields are added only when not null; an empty string is still sent.
            if ( null != idCard )
            {
                _dataField[ "idCard" ] = idCard; //身份证号
            }
            if ( null != videoCtrlNo )
            {
                _dataField[ "videoCtrlNo" ] = videoCtrlNo; //视频控制器
            }
            if ( null != videoCtrlName )
            {
                _dataField[ "videoCtrlName" ] = videoCtrlName; //视频控制器名称
            }

            // protocol 0 and parkId 0 send the request over HTTP, so ServerCommunicatorReqeust is
            // never used for uploads.
            return CaCenterUtil.Request( _requestUrl, PrivateKey, _dataField, 0, 0, null, timeout );
        }

        //出场写卡记录
        public static ResJsonPacket UploadOutGateOutRecord( long autoId, string numNo, DateTime iODateTime, string userNo, string userName, string mobile,
                                                                string controllerNo, string controllNoName, int openMode, string openModelName, string caToneAreaId, int souceType = 2, int timeout = 10000 )
        {
            // Same short form as the entry upload: the three optional fields go through as null.
            return UploadOutGateOutRecord( autoId, numNo, iODateTime, userNo, userName, mobile,
                                                                controllerNo, controllNoName, openMode, openModelName, caToneAreaId, null, null, null, souceType, timeout );
        }
        public static ResJsonPacket UploadOutGateOutRecord( long autoId, string numNo, DateTime iODateTime, string userNo, string userName, string mobile,
                                                                string controllerNo, string controllNoName, int openMode, string openModelName, string caToneAreaId, string idCard, string videoCtrlNo, string videoCtrlName, int souceType = 2, int timeout = 10000 )
        {
            // Same payload as the entry upload, apart from the endpoint and the outDate key.
            string _requestUrl = CombinePath( ServerAddress, "api.aspx/cat.upload.outdata" );
            JObject _dataField = new JObject();

            _dataField[ "cardInId" ] = autoId;
            _dataField[ "cardNo" ] = numNo;
            _dataField[ "outDate" ] = iODateTime.ToString( "yyyy-MM-dd HH:mm:ss" );
            _dataField[ "userno" ] = userNo;
            _dataField[ "username" ] = userName;
            _dataField[ "mobile" ] = mobile;
            _dataField[ "gateno" ] = controllerNo;
            _dataField[ "gatename" ] = controllNoName;
            _dataField[ "openmode" ] = openMode;
            _dataField[ "openmodename" ] = openModelName;
            _dataField[ "areaId" ] = caToneAreaId;
            _dataField[ "sourceType" ] = souceType;

            if ( null != idCard )
            {
                _dataField[ "idCard" ] = idCard; //身份证号
            }
            if ( null != videoCtrlNo )
            {
                _dataField[ "videoCtrlNo" ] = videoCtrlNo; //视频控制器
            }
            if ( null != videoCtrlName )
            {
                _dataField[ "videoCtrlName" ] = videoCtrlName; //视频控制器名称
            }

            return CaCenterUtil.Request( _requestUrl, PrivateKey, _dataField, 0, 0, null, timeout );
        }
        
        #region Static Method

        private static ResJsonPacket Request( string requestUrl, string pk, JObject data, int protocol = 0, int parkId = 0, JObject queryFormat = null, int timeout = 10000 )
        {
            ReqJsonPacket _reqPacket = new ReqJsonPacket();
            // From and BranchNo are read again from the center.from and center.branchNo
            // configuration keys on every call.
            _reqPacket.From = Config.Get("center.from");
            _reqPacket.BranchNo = Config.Get( "center.branchNo" );
            _reqPacket.QueryFormat = queryFormat;
            _reqPacket.Data = data;
            // Signs runs after From, BranchNo, QueryFormat and Data are in place; no Timestamp is
            // set on this path, unlike GetResponse.
            _reqPacket.Signs( pk );

            // The packet is serialized without indentation before sending.
            string _reqData = _reqPacket.ToJObject().ToString( Newtonsoft.Json.Formatting.None );
            JObject _resJObj = null;
            // Both conditions must hold; protocol 1 with no delegate set falls back to HTTP.
            if ( 1 == protocol && null != ServerCommunicatorReqeust )
            {
                _resJObj = ServerCommunicatorReqeust( parkId, requestUrl, _reqData, timeout );
            }
            else
            {
                var _httpClient = new DefaultHttpCommunicate( requestUrl );
                _resJObj = _httpClient.Send( _reqData, timeout ); 
            }
            return ResJsonPacket.Create(_resJObj);
        }

        public static string CombinePath( string url1, string url2 )
        {
            // Both arguments must be non-empty, since Substring on an empty or null string throws.
            bool _url1IsEndChar = ( url1.Substring( url1.Length - 1 ) == "/" );
            bool _url2IsFirstChar = ( url2.Substring( 0, 1 ) == "/" );
            if ( ( _url1IsEndChar && !_url2IsFirstChar ) || ( !_url1IsEndChar && _url2IsFirstChar ) )
            {
                return url1 + url2;
            }
            else if ( !_url1IsEndChar && !_url2IsFirstChar )
            {
                return url1 + "/" + url2;
            }
            else
            {
                return url1 + url2.Substring( 1 );
            }
        }
        #endregion
    
        //通用方法
        public static ResJsonPacket GetResponse<TData>( string requestUrl, string pk, string branchNo, TData dataField, JObject queryFormat = null ) where TData : class
        {
            // Unlike Request, the branch number comes from the caller and the data can be any
            // class, placed by JsonPacketWrapper.SetData.
            ReqJsonPacket _reqPacket = new ReqJsonPacket();
            _reqPacket.From = Config.Get("center.from");
            _reqPacket.BranchNo = branchNo;
            // The timestamp is the caller's local time at the moment of the call.
            _reqPacket.Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _reqPacket.QueryFormat = queryFormat;
            // The constructor has already set the nonce: a random 32-bit value, a string between
            // "0" and "4294967295".
            JsonPacketWrapper.SetData<TData>(_reqPacket, dataField);

            // Signing follows SetData, so the data is in the packet when Signs runs.
            _reqPacket.Signs( pk );
            string _reqData = _reqPacket.ToJObject().ToString( Newtonsoft.Json.Formatting.None );
            JObject _resJObj = null;

            var _httpClient = new DefaultHttpCommunicate( requestUrl );
            // The timeout is fixed at 10000, with no parameter to change it.
            _resJObj = _httpClient.Send( _reqData, 10000 ); 
            return ResJsonPacket.Create( _resJObj );
        }

    }
}
