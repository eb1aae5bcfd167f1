namespace tordenia.CATone.WSProxy
{
    using tordenia.CATone.WSModel;
    using System;
    using System.ServiceModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CAToneBerthWebServiceClient : System.ServiceModel.ClientBase<CAToneBerthWebService>, CAToneBerthWebService
    {
        
        public CAToneBerthWebServiceClient()
        {
        }
        
        public CAToneBerthWebServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public CAToneBerthWebServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneBerthWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public CAToneBerthWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public tordenia.CATone.WSModel.ResResult GetBerthTotal(int areaId)
        {
            return base.Channel.GetBerthTotal(areaId);
        }
        
        public tordenia.CATone.WSModel.ResResult GetAllFindCarFlags(int areaID)
        {
            return base.Channel.GetAllFindCarFlags(areaID);
        }

        public tordenia.CATone.WSModel.ResResult GetAllBerths(int areaID)
        {
            return base.Channel.GetAllBerths(areaID);
        }
        
        public tordenia.CATone.WSModel.ResResult GetBerthByNo(int areaID, string no)
        {
            return base.Channel.GetBerthByNo(areaID, no);
        }

        public tordenia.CATone.WSModel.ResResult GetBerthByName(int areaID, string name)
        {
            return base.Channel.GetBerthByName(areaID, name);
        }
        
        public tordenia.CATone.WSModel.ResResult GetAllBerthGroups(int areaID)
        {
            return base.Channel.GetAllBerthGroups(areaID);
        }
        
        public tordenia.CATone.WSModel.ResResult GetBerthGroupByNo(int areaID, string no)
        {
            return base.Channel.GetBerthGroupByNo(areaID, no);
        }

        public tordenia.CATone.WSModel.ResResult GetFindCarRouting(int areaID, string findCarFlagID, string licensePlate)
        {
            return base.Channel.GetFindCarRouting(areaID, findCarFlagID, licensePlate);
        }
        
        public tordenia.CATone.WSModel.ResResult GetFindCarRoutingByBerth(int areaID, string findCarFlagID, string berthNo)
        {
            return base.Channel.GetFindCarRoutingByBerth(areaID, findCarFlagID, berthNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetBerthMapInfoList(int areaID)
        {
            return base.Channel.GetBerthMapInfoList(areaID);
        }
        
        public tordenia.CATone.WSModel.ResResult GetBerthMapInfoListFromArea(int areaID)
        {
            return base.Channel.GetBerthMapInfoListFromArea(areaID);
        }
        
        public tordenia.CATone.WSModel.ResResult GetBerthMapInfo(int areaID, string mapNo)
        {
            return base.Channel.GetBerthMapInfo(areaID, mapNo);
        }
        
        public tordenia.CATone.WSModel.ResResult GetCarPositionInfo(int areaId, string credential, int credentialType)
        {
            return base.Channel.GetCarPositionInfo(areaId, credential, credentialType);
        }

        public tordenia.CATone.WSModel.ResResult GetBerthStatusByLP(int areaID, string licensePlate)
        {
            return base.Channel.GetBerthStatusByLP(areaID, licensePlate);
        }
        
        public tordenia.CATone.WSModel.ResResult ReportBerthStatus(int areaID, string parkLotNo, string licensePlate, System.DateTime indate)
        {
            return base.Channel.ReportBerthStatus(areaID, parkLotNo, licensePlate, indate);
        }
        
        public tordenia.CATone.WSModel.ResResult ResetBerthStatus(int areaID, string licensePlate)
        {
            return base.Channel.ResetBerthStatus(areaID, licensePlate);
        }
        
        public tordenia.CATone.WSModel.ResResult GetFindGroupRouting(int areaID, string srcNo, string groupName)
        {
            return base.Channel.GetFindGroupRouting(areaID, srcNo, groupName);
        }
        
        public tordenia.CATone.WSModel.ResResult GetParkLotByOutdoorDetectionDevMac(string mac)
        {
            return base.Channel.GetParkLotByOutdoorDetectionDevMac(mac);
        }
    }
}
