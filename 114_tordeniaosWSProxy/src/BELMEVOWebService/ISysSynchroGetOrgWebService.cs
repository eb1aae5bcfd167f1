namespace tordenia.os.WSProxy.BELMEVOWebService {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://out.webservice.organization.sys.kmss.landray.com/", ConfigurationName="BELMEVOWebService.ISysSynchroGetOrgWebService")]
    public interface ISysSynchroGetOrgWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(BELMEVOWebService.Exception), Action="", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BELMEVOWebService.sysSynchroGetOrgContext))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getUpdatedElementsByTokenResponse getUpdatedElementsByToken(getUpdatedElementsByToken request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(BELMEVOWebService.Exception), Action="", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BELMEVOWebService.sysSynchroGetOrgContext))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getRoleConfCateInfoResponse getRoleConfCateInfo(getRoleConfCateInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(BELMEVOWebService.Exception), Action="", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BELMEVOWebService.sysSynchroGetOrgContext))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getRoleConfInfoResponse getRoleConfInfo(getRoleConfInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(BELMEVOWebService.Exception), Action="", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BELMEVOWebService.sysSynchroGetOrgContext))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getUpdatedElementsResponse getUpdatedElements(getUpdatedElements request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(BELMEVOWebService.Exception), Action="", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BELMEVOWebService.sysSynchroGetOrgContext))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getElementsBaseInfoResponse getElementsBaseInfo(getElementsBaseInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(BELMEVOWebService.Exception), Action="", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BELMEVOWebService.sysSynchroGetOrgContext))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getRoleInfoResponse getRoleInfo(getRoleInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(BELMEVOWebService.Exception), Action="", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BELMEVOWebService.sysSynchroGetOrgContext))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getRoleLineDefaultRoleInfoResponse getRoleLineDefaultRoleInfo(getRoleLineDefaultRoleInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(BELMEVOWebService.Exception), Action="", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BELMEVOWebService.sysSynchroGetOrgContext))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getRoleLineInfoResponse getRoleLineInfo(getRoleLineInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(BELMEVOWebService.Exception), Action="", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BELMEVOWebService.sysSynchroGetOrgContext))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getOrgGroupCateInfoResponse getOrgGroupCateInfo(getOrgGroupCateInfo request);
        
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.FaultContractAttribute(typeof(BELMEVOWebService.Exception), Action="", Name="Exception")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BELMEVOWebService.sysSynchroGetOrgContext))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getOrgStaffingLevelInfoResponse getOrgStaffingLevelInfo(getOrgStaffingLevelInfo request);
    }
}
