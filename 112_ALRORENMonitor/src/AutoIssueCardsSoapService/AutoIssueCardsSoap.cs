namespace ALROREN.Monitor.AutoIssueCardsSoapService {
    using System;
    
    
    /// <summary>
    /// 该类来自 WCF 服务的元数据。
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AutoIssueCardsSoapService.AutoIssueCardsSoap")]
    public interface AutoIssueCardsSoap {
        
        // CODEGEN: Parameter ‘IssueCardsResult‘ requires additional schema information that cannot be captured using the parameter mode. The specific attribute is ‘System.Xml.Serialization.XmlElementAttribute‘.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IssueCards", ReplyAction="*")]
        bool IssueCards(int opType);
    }
}
