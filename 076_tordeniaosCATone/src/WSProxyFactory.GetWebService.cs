/*
 * Hands out one WCF channel proxy per park and service contract type, kept in the shared
 * _webservices cache so later calls for the same pair reuse it. A cached proxy is reopened when
 * its state isn't Opened. If that fails, it is dropped and rebuilt. A new proxy comes from the
 * named endpoint configuration, with its address rebased onto the park's service URL through
 * CreateEndpointAddress and the park's app key and secret attached through InspectorBehavior.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;

using tordenia.os.CATone.Area;
using tordenia.os.CATone.Invoice.Prisavik;
using tordenia.os.CATone.Invoice.PrisaVikJiuFu;
using tordenia.os.CATone.Invoice.TCIS;
using tordenia.os.Common;
using tordenia.os.Park.Area;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.Util;

using AreaService = tordenia.os.Park.Area.AreaService;
using BusinessSetService = tordenia.os.Park.BusinessSet.BusinessSetService;
using CarService = tordenia.os.Park.Car.CarService;
using CardService = tordenia.os.Park.Card.CardService;
using AcssCardService = tordenia.os.Acss.Card.CardService;
using DiscountSetService = tordenia.os.Park.DiscountSet.DiscountSetService;
// (alias for OrderHanddleSoapClient moved with GetOrderHanddleSoap to WSProxyFactory.Blocked.cs)
using TariffService = tordenia.os.Park.Tariff.TariffService;
using TollDataService = tordenia.os.Park.TollData.TollDataService;

namespace tordenia.os.CATone
{
    /// <summary>
    /// WebService代理工厂
    /// </summary>
    public partial class WSProxyFactory
    {

#region 车场数据缓存
#endregion
#region 车场参数更新事件
#endregion
#region 车场信息列表
#endregion
#region 获取收费标准定义信息服务
#endregion
#region 获取系统参数设置服务
#endregion
#region 费率服务
#endregion
#region 卡片服务
#endregion
#region 分区服务
#endregion
#region 通道服务
#endregion
#region 减免服务
#endregion
#region 提成服务
#endregion
#region 车辆服务
#endregion
#region 门禁卡服务
        #endregion

        #region 通用获取数据集服务

        /// <summary>
        /// 通用获取数据集服务
        /// </summary>
        /// <param name="parkId">车场Id</param>
        /// <param name="endpointConfigurationName"></param>
        public static T GetWebService<T>(int parkId, string endpointConfigurationName)
        {
            // The key joins the park id and the contract's full type name, so park 7 asking for
            // contract A.IFoo uses "7A.IFoo".
            var key = parkId + typeof(T).FullName;
            // A null result counts as no cached proxy and goes straight to building one.
            var service = _webservices[key];
            if (service != null)
            {
                try
                {
                    // A cached object that isn't a communication object fails this cast and is
                    // evicted in the catch below.
                    var comService = (ICommunicationObject)service;
                    if (comService.State != CommunicationState.Opened)
                    {
                        // WCF throws when Open is called on a Faulted or Closed channel, so such
                        // proxies end up in the catch and get replaced.
                        comService.Open();
                    }

                    return (T)service;
                }
                catch (Exception ex)
                {
                    // Removing the key here keeps the Add at the end from hitting an existing
                    // entry.
                    _webservices.Remove(key);

                    Logger.GetRoot().Warn("从已打开服务列表中获取服务代理失败。", ex);
                }
            }

            // The park parameters supply both the service URL used for the address and the
            // credentials used for the inspector.
            AreaParamsModel areaParams = GetAreaParams(parkId);

            //请求服务的车场与配置文件不一致时，要更换请求服务的地址
            var factory = new ChannelFactory<T>(endpointConfigurationName);

            factory.Endpoint.Address = CreateEndpointAddress(factory.Endpoint.Address, areaParams.ServiceUrl);

            // When the endpoint configuration already declares an InspectorBehavior, that one and
            // its credentials are kept.
            var inspectorBehavior = factory.Endpoint.Behaviors.Find<InspectorBehavior>();
            if (inspectorBehavior == null)
            {
                //将验证参数传到WCF服务里
                factory.Endpoint.Behaviors.Add(new InspectorBehavior(areaParams.AppKey, areaParams.AppSecret));
            }

            // The channel is cached without an explicit Open; the cached path above opens it on a
            // later request if needed.
            var result = factory.CreateChannel();

            _webservices.Add(key, result);
            return result;
        }

#endregion
#region 获取中心服务Url
#endregion
#region 获取缓存中的车场信息
#endregion
#region 获取车场参数
#endregion
#region 获取车场参数（根据当次访问次数判断是否重新加载缓存次数）
#endregion
#region 获取后台备用车场参数
#endregion
#region 保存车场参数到缓存中
#endregion
#region 广告缓存
#region 更新入场上传状态
#endregion
#region 更新出场上传状态
#endregion
#region 增加广告厂商信息
#endregion
#region 修改广告厂商信息
#endregion
#region 删除广告厂商信息
#endregion
#region 增加广告配置信息
#endregion
#region 修改广告配置信息
#endregion
#region 删除广告配置信息
#endregion
#region 删除所有车场广告配置信息
#endregion
#endregion
#region 从缓存中移除车场
#endregion
#region 从缓存中移除备用车场
#endregion
#region 更新场区参数缓存
#endregion
#region 更新场区参数缓存
#endregion
#region 根据支付类型获取支付配置
#endregion
#region 获取移动支付相关的支付配置
#endregion
#region 根据支付类型获取支付配置（聚合支付正扫）
#endregion
#region 根据支付类型获取免密支付配置
#endregion
#region 注册缓存代理
        #endregion


        #region 创建终结点地址
        /// <summary>
        /// 创建终结点地址
        /// </summary>
        /// <param name="oldEndpointAddress">旧的终结点地址</param>
        /// <param name="newServiceUrl">新服务地址</param>
        private static EndpointAddress CreateEndpointAddress(EndpointAddress oldEndpointAddress, string newServiceUrl)
        {
            var wcfBaseAddress = Config.Get("system.wsproxy.baseAddress");
            // Only the configured base address part is swapped. With base B and configured address
            // B/Area.svc, park URL N gives N/Area.svc. If B isn't found, the address stays the
            // same, and string.Replace throws when B is null or empty.
            var uriString = oldEndpointAddress.Uri.OriginalString.Replace(wcfBaseAddress, newServiceUrl);
            if (string.IsNullOrEmpty(uriString)) throw new NotSupportedException("this url isn`t Null or Empty!");

            var endpointAddress = new EndpointAddress(uriString);
            return endpointAddress;
        }

#endregion
#region 缓存代理标志
        #endregion
    }
}
