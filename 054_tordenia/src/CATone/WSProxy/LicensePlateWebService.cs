namespace tordenia.CATone.WSProxy {
    using tordenia.CATone.WSModel;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LicensePlateWebService.LicensePlateService")]
    public interface LicensePlateWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/BindLicensePlate", ReplyAction="http://tempuri.org/LicensePlateService/BindLicensePlateResponse")]
        tordenia.CATone.WSModel.ResResult BindLicensePlate(string openID, string licensePlate, string licenseColor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/BindDefaultLicensePlate", ReplyAction="http://tempuri.org/LicensePlateService/BindDefaultLicensePlateResponse")]
        tordenia.CATone.WSModel.ResResult BindDefaultLicensePlate(string openID, string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/DeleteLicensePlate", ReplyAction="http://tempuri.org/LicensePlateService/DeleteLicensePlateResponse")]
        int DeleteLicensePlate(string openID, string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/SetDefaultLicensePlate", ReplyAction="http://tempuri.org/LicensePlateService/SetDefaultLicensePlateResponse")]
        tordenia.CATone.WSModel.ResResult SetDefaultLicensePlate(string openID, string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/ExistLicensePlate", ReplyAction="http://tempuri.org/LicensePlateService/ExistLicensePlateResponse")]
        bool ExistLicensePlate(string openID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/GetDefaultLicensePlate", ReplyAction="http://tempuri.org/LicensePlateService/GetDefaultLicensePlateResponse")]
        tordenia.CATone.WSModel.LicensePlateModel GetDefaultLicensePlate(string openID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/GetLicensePlate", ReplyAction="http://tempuri.org/LicensePlateService/GetLicensePlateResponse")]
        tordenia.CATone.WSModel.LicensePlateModel GetLicensePlate(string openID, string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/GetLicensePlateList", ReplyAction="http://tempuri.org/LicensePlateService/GetLicensePlateListResponse")]
        tordenia.CATone.WSModel.LicensePlateModel[] GetLicensePlateList(string openID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/GetHistoryLPCount", ReplyAction="http://tempuri.org/LicensePlateService/GetHistoryLPCountResponse")]
        tordenia.CATone.WSModel.ResResult GetHistoryLPCount(string openID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/GetHistoryLPList", ReplyAction="http://tempuri.org/LicensePlateService/GetHistoryLPListResponse")]
        tordenia.CATone.WSModel.ResResult GetHistoryLPList(string openID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/SetDefaultHistoryLP", ReplyAction="http://tempuri.org/LicensePlateService/SetDefaultHistoryLPResponse")]
        tordenia.CATone.WSModel.ResResult SetDefaultHistoryLP(string openID, string licensePlate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/LicensePlateService/GetDefaultHistoryLP", ReplyAction="http://tempuri.org/LicensePlateService/GetDefaultHistoryLPResponse")]
        tordenia.CATone.WSModel.ResResult GetDefaultHistoryLP(string openID);

        [System.ServiceModel.OperationContractAttribute(Action= "http://tempuri.org/LicensePlateService/GetLicensePlateListOfPage", ReplyAction = "http://tempuri.org/LicensePlateService/GetLicensePlateListOfPageResponse")]
        tordenia.CATone.WSModel.ResResult GetLicensePlateListOfPage(tordenia.CATone.WSModel.DBQueryFormat queryFormat, tordenia.CATone.WSModel.LicensePlateModel model);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/LicensePlateService/OpenNoPswPay", ReplyAction = "http://tempuri.org/LicensePlateService/OpenNoPswPayResponse")]
        tordenia.CATone.WSModel.ResResult OpenNoPswPay(tordenia.CATone.WSModel.NoPswPayOpenModel noPswPayOpen);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/LicensePlateService/DeleteNoPswPay", ReplyAction = "http://tempuri.org/LicensePlateService/DeleteNoPswPayResponse")]
        tordenia.CATone.WSModel.ResResult DeleteNoPswPay(int areaId, int userId, string licensePlate);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/LicensePlateService/GetNoPswPayOpen", ReplyAction = "http://tempuri.org/LicensePlateService/GetNoPswPayOpenResponse")]
        tordenia.CATone.WSModel.ResResult GetNoPswPayOpen(int areaId, int userId, string licensePlate);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/LicensePlateService/GetNoPswPayOpenList", ReplyAction = "http://tempuri.org/LicensePlateService/GetNoPswPayOpenListResponse")]
        tordenia.CATone.WSModel.ResResult GetNoPswPayOpenList(int userId, string licensePlate);

    }
}
