namespace ALROREN.Center.WSProxy.ShakeWebService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetQrCodeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetQrCode", Namespace="http://tempuri.org/", Order=0)]
        public GetQrCodeRequestBody Body;
        
        public GetQrCodeRequest() {
        }
        
        public GetQrCodeRequest(GetQrCodeRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetQrCodeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetQrCodeResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetQrCodeResponseBody Body;
        
        public GetQrCodeResponse() {
        }
        
        public GetQrCodeResponse(GetQrCodeResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegisterGuestRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterGuest", Namespace="http://tempuri.org/", Order=0)]
        public RegisterGuestRequestBody Body;
        
        public RegisterGuestRequest() {
        }
        
        public RegisterGuestRequest(RegisterGuestRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class RegisterGuestRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int credentialType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string credential;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string guestCardNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string name;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int gender;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int identityType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string identityNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string mobile;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string licensePlateNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string applyCausation;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.DateTime usefulDate;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.DateTime invaliDate;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string facePhoto;
        
        public RegisterGuestRequestBody() {
        }
        
        public RegisterGuestRequestBody(int credentialType, string credential, string guestCardNo, string name, int gender, int identityType, string identityNo, string mobile, string companyName, string licensePlateNo, string applyCausation, System.DateTime usefulDate, System.DateTime invaliDate, string facePhoto) {
            this.credentialType = credentialType;
            this.credential = credential;
            this.guestCardNo = guestCardNo;
            this.name = name;
            this.gender = gender;
            this.identityType = identityType;
            this.identityNo = identityNo;
            this.mobile = mobile;
            this.companyName = companyName;
            this.licensePlateNo = licensePlateNo;
            this.applyCausation = applyCausation;
            this.usefulDate = usefulDate;
            this.invaliDate = invaliDate;
            this.facePhoto = facePhoto;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegisterGuestResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterGuestResponse", Namespace="http://tempuri.org/", Order=0)]
        public RegisterGuestResponseBody Body;
        
        public RegisterGuestResponse() {
        }
        
        public RegisterGuestResponse(RegisterGuestResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class RegisterGuest2RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int credentialType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string credential;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string guestCardNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string name;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int gender;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int identityType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string identityNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string mobile;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string licensePlateNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string applyCausation;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.DateTime usefulDate;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.DateTime invaliDate;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string facePhoto;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public int visitedCell;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public int visitedCompany;
        
        public RegisterGuest2RequestBody() {
        }
        
        public RegisterGuest2RequestBody(int credentialType, string credential, string guestCardNo, string name, int gender, int identityType, string identityNo, string mobile, string companyName, string licensePlateNo, string applyCausation, System.DateTime usefulDate, System.DateTime invaliDate, string facePhoto, int visitedCell, int visitedCompany) {
            this.credentialType = credentialType;
            this.credential = credential;
            this.guestCardNo = guestCardNo;
            this.name = name;
            this.gender = gender;
            this.identityType = identityType;
            this.identityNo = identityNo;
            this.mobile = mobile;
            this.companyName = companyName;
            this.licensePlateNo = licensePlateNo;
            this.applyCausation = applyCausation;
            this.usefulDate = usefulDate;
            this.invaliDate = invaliDate;
            this.facePhoto = facePhoto;
            this.visitedCell = visitedCell;
            this.visitedCompany = visitedCompany;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RegisterGuest2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterGuest2Response", Namespace="http://tempuri.org/", Order=0)]
        public RegisterGuest2ResponseBody Body;
        
        public RegisterGuest2Response() {
        }
        
        public RegisterGuest2Response(RegisterGuest2ResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class RegisterGuest3RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int credentialType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string credential;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string guestCardNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string name;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int gender;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int identityType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string identityNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string mobile;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string companyName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string licensePlateNo;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string applyCausation;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.DateTime usefulDate;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.DateTime invaliDate;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string facePhoto;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public int visitedCell;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public int visitedCompany;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string identityPhoto;
        
        public RegisterGuest3RequestBody() {
        }
        
        public RegisterGuest3RequestBody(int credentialType, string credential, string guestCardNo, string name, int gender, int identityType, string identityNo, string mobile, string companyName, string licensePlateNo, string applyCausation, System.DateTime usefulDate, System.DateTime invaliDate, string facePhoto, int visitedCell, int visitedCompany, string identityPhoto) {
            this.credentialType = credentialType;
            this.credential = credential;
            this.guestCardNo = guestCardNo;
            this.name = name;
            this.gender = gender;
            this.identityType = identityType;
            this.identityNo = identityNo;
            this.mobile = mobile;
            this.companyName = companyName;
            this.licensePlateNo = licensePlateNo;
            this.applyCausation = applyCausation;
            this.usefulDate = usefulDate;
            this.invaliDate = invaliDate;
            this.facePhoto = facePhoto;
            this.visitedCell = visitedCell;
            this.visitedCompany = visitedCompany;
            this.identityPhoto = identityPhoto;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class LogoutFaceDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LogoutFaceData", Namespace="http://tempuri.org/", Order=0)]
        public LogoutFaceDataRequestBody Body;
        
        public LogoutFaceDataRequest() {
        }
        
        public LogoutFaceDataRequest(LogoutFaceDataRequestBody Body) {
            this.Body = Body;
        }
    }
}
