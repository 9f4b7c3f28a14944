#pragma warning disable 1591

namespace Renvivik.CalnoNor.Web.D2LWebServiceV2 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GuidSoap", Namespace="http://desire2learn.com/")]
    public partial class Guid : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ValidateGuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback GenerateExpiringGuidOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public event ValidateGuidCompletedEventHandler ValidateGuidCompleted;
        
        /// <remarks/>
        public event GenerateExpiringGuidCompletedEventHandler GenerateExpiringGuidCompleted;
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://desire2learn.com/ValidateGuid", RequestNamespace="http://desire2learn.com/", ResponseNamespace="http://desire2learn.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
        public ValidationReply ValidateGuid(string GuidValue, GuidType GuidType, string InstitutionCode, string KeyValue, string UserName, string IdentityInfo) {
            object[] results = this.Invoke("ValidateGuid", new object[] {
                        GuidValue,
                        GuidType,
            InstitutionCode,
            KeyValue,
            UserName,
            IdentityInfo});
            return ((ValidationReply)(results[0]));
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://desire2learn.com/")]
    public enum ValidationReply {
        OK,
        EXPIRED,
        INVALID_GUID,
        ERROR,
        UNKNOWN_VERSION,
        INVALID_DATA,
        NO_DB_CONNECTION,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://desire2learn.com/")]
    public enum GuidType {
        SSO,
        Export,
        Import,
        Verify,
        AssetGrabber,
        UserEnrollment,
        FederatedSearch,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void ValidateGuidCompletedEventHandler(object sender, ValidateGuidCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    public delegate void GenerateExpiringGuidCompletedEventHandler(object sender, GenerateExpiringGuidCompletedEventArgs e);
}

#pragma warning restore 1591
