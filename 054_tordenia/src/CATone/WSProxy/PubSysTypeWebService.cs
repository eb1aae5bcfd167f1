namespace tordenia.CATone.WSProxy {
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using tordenia.CATone.WSModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PubSysTypeWebService.SysTypeService")]
    public interface PubSysTypeWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysTypeService/GetDictCategory", ReplyAction="http://tempuri.org/SysTypeService/GetDictCategoryResponse")]
        tordenia.CATone.WSModel.DictCategoryModel GetDictCategory(string code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysTypeService/GetDictCategoryList", ReplyAction="http://tempuri.org/SysTypeService/GetDictCategoryListResponse")]
        tordenia.CATone.WSModel.DictCategoryModel[] GetDictCategoryList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysTypeService/GetValidDictCategoryList", ReplyAction="http://tempuri.org/SysTypeService/GetValidDictCategoryListResponse")]
        tordenia.CATone.WSModel.DictCategoryModel[] GetValidDictCategoryList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysTypeService/GetVersion", ReplyAction="http://tempuri.org/SysTypeService/GetVersionResponse")]
        int GetVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysTypeService/GetSysTypeByID", ReplyAction="http://tempuri.org/SysTypeService/GetSysTypeByIDResponse")]
        tordenia.CATone.WSModel.SysTypeModel GetSysTypeByID(long seqNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysTypeService/GetSysTypeByItemID", ReplyAction="http://tempuri.org/SysTypeService/GetSysTypeByItemIDResponse")]
        tordenia.CATone.WSModel.SysTypeModel GetSysTypeByItemID(string sysType, int itemID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysTypeService/GetSysTypeListByType", ReplyAction="http://tempuri.org/SysTypeService/GetSysTypeListByTypeResponse")]
        tordenia.CATone.WSModel.SysTypeModel[] GetSysTypeListByType(int langID, string sysType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysTypeService/GetValidSysTypeListByType", ReplyAction="http://tempuri.org/SysTypeService/GetValidSysTypeListByTypeResponse")]
        tordenia.CATone.WSModel.SysTypeModel[] GetValidSysTypeListByType(int langID, string sysType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysTypeService/GetSysTypeList", ReplyAction="http://tempuri.org/SysTypeService/GetSysTypeListResponse")]
        tordenia.CATone.WSModel.SysTypeModel[] GetSysTypeList(tordenia.CATone.WSModel.SysTypeConditionModel condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SysTypeService/GetAbnormalTypeList", ReplyAction="http://tempuri.org/SysTypeService/GetAbnormalTypeListResponse")]
        tordenia.CATone.WSModel.SysTypeModel[] GetAbnormalTypeList();
    }
}
