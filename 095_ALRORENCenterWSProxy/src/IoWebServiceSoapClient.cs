namespace ALROREN.Center.WSProxy {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class IoWebServiceSoapClient : System.ServiceModel.ClientBase<IoWebServiceSoap>, IoWebServiceSoap {
        
        public IoWebServiceSoapClient() {
        }

        public IoWebServiceSoapClient(string endpointConfigurationName)
                : base(endpointConfigurationName) {
        }
        
        public IoWebServiceSoapClient(string endpointConfigurationName, string remoteAddress)
                : base(endpointConfigurationName, remoteAddress) {
        }
        
        public IoWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
                : base(endpointConfigurationName, remoteAddress) {
        }
        
        public IoWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
                : base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        queryBillInfoResponse IoWebServiceSoap.queryBillInfo(queryBillInfoRequest request) {
            return base.Channel.queryBillInfo(request);
        }
        
        public bool queryBillInfo(string strIn, ref string strOut) {
            queryBillInfoRequest inValue = new queryBillInfoRequest();
            inValue.Body = new queryBillInfoRequestBody();
            inValue.Body.strIn = strIn;
            inValue.Body.strOut = strOut;
            queryBillInfoResponse retVal = ((IoWebServiceSoap)(this)).queryBillInfo(inValue);
            strOut = retVal.Body.strOut;
            return retVal.Body.queryBillInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        queryVIPInfoResponse IoWebServiceSoap.queryVIPInfo(queryVIPInfoRequest request) {
            return base.Channel.queryVIPInfo(request);
        }
        
        public bool queryVIPInfo(string strIn, ref string strOut) {
            queryVIPInfoRequest inValue = new queryVIPInfoRequest();
            inValue.Body = new queryVIPInfoRequestBody();
            inValue.Body.strIn = strIn;
            inValue.Body.strOut = strOut;
            queryVIPInfoResponse retVal = ((IoWebServiceSoap)(this)).queryVIPInfo(inValue);
            strOut = retVal.Body.strOut;
            return retVal.Body.queryVIPInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        queryCarNoInfoResponse IoWebServiceSoap.queryCarNoInfo(queryCarNoInfoRequest request) {
            return base.Channel.queryCarNoInfo(request);
        }
        
        public bool queryCarNoInfo(string strIn, ref string strOut) {
            queryCarNoInfoRequest inValue = new queryCarNoInfoRequest();
            inValue.Body = new queryCarNoInfoRequestBody();
            inValue.Body.strIn = strIn;
            inValue.Body.strOut = strOut;
            queryCarNoInfoResponse retVal = ((IoWebServiceSoap)(this)).queryCarNoInfo(inValue);
            strOut = retVal.Body.strOut;
            return retVal.Body.queryCarNoInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetUseInfoResponse IoWebServiceSoap.SetUseInfo(SetUseInfoRequest request) {
            return base.Channel.SetUseInfo(request);
        }
        
        public bool SetUseInfo(string strIn, ref string strOut) {
            SetUseInfoRequest inValue = new SetUseInfoRequest();
            inValue.Body = new SetUseInfoRequestBody();
            inValue.Body.strIn = strIn;
            inValue.Body.strOut = strOut;
            SetUseInfoResponse retVal = ((IoWebServiceSoap)(this)).SetUseInfo(inValue);
            strOut = retVal.Body.strOut;
            return retVal.Body.SetUseInfoResult;
        }
    }
}
