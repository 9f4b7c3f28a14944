// The EziDebit NonPCIService data contracts that INonPCIService and NonPCIServiceClient use (their generated
// reference code was not shipped): each EziResponseOf* carries the call's Data, an Error number (0 = success) and
// its ErrorMessage; the customer, payment and schedule records carry the fields the service's calls name.
#pragma warning disable 1591

namespace Renvivik.Payment.EziDebit.WebServices {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="EziResponseOfstring", Namespace="https://px.ezidebit.com.au/")]
    public partial class EziResponseOfstring {
        
        [DataMember]
        public string Data { get; set; }
        
        [DataMember]
        public int Error { get; set; }
        
        [DataMember]
        public string ErrorMessage { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="EziResponseOfNewCustomerhqQ2am2a", Namespace="https://px.ezidebit.com.au/")]
    public partial class EziResponseOfNewCustomerhqQ2am2a {
        
        [DataMember]
        public NewCustomer Data { get; set; }
        
        [DataMember]
        public int Error { get; set; }
        
        [DataMember]
        public string ErrorMessage { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="EziResponseOfCustomerDetailsTHgMB7oL", Namespace="https://px.ezidebit.com.au/")]
    public partial class EziResponseOfCustomerDetailsTHgMB7oL {
        
        [DataMember]
        public CustomerDetails Data { get; set; }
        
        [DataMember]
        public int Error { get; set; }
        
        [DataMember]
        public string ErrorMessage { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="EziResponseOfArrayOfScheduledPaymentTHgMB7oL", Namespace="https://px.ezidebit.com.au/")]
    public partial class EziResponseOfArrayOfScheduledPaymentTHgMB7oL {
        
        [DataMember]
        public ScheduledPayment[] Data { get; set; }
        
        [DataMember]
        public int Error { get; set; }
        
        [DataMember]
        public string ErrorMessage { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="EziResponseOfPaymentDetailTHgMB7oL", Namespace="https://px.ezidebit.com.au/")]
    public partial class EziResponseOfPaymentDetailTHgMB7oL {
        
        [DataMember]
        public PaymentDetail Data { get; set; }
        
        [DataMember]
        public int Error { get; set; }
        
        [DataMember]
        public string ErrorMessage { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="EziResponseOfPaymentDetailPlusNextPaymentInfoTHgMB7oL", Namespace="https://px.ezidebit.com.au/")]
    public partial class EziResponseOfPaymentDetailPlusNextPaymentInfoTHgMB7oL {
        
        [DataMember]
        public PaymentDetailPlusNextPaymentInfo Data { get; set; }
        
        [DataMember]
        public int Error { get; set; }
        
        [DataMember]
        public string ErrorMessage { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="EziResponseOfArrayOfPaymentTHgMB7oL", Namespace="https://px.ezidebit.com.au/")]
    public partial class EziResponseOfArrayOfPaymentTHgMB7oL {
        
        [DataMember]
        public Payment[] Data { get; set; }
        
        [DataMember]
        public int Error { get; set; }
        
        [DataMember]
        public string ErrorMessage { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="NewCustomer", Namespace="https://px.ezidebit.com.au/")]
    public partial class NewCustomer {
        
        [DataMember]
        public int CustomerRef { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="CustomerDetails", Namespace="https://px.ezidebit.com.au/")]
    public partial class CustomerDetails {
        
        [DataMember]
        public string EziDebitCustomerID { get; set; }
        
        [DataMember]
        public string YourSystemReference { get; set; }
        
        [DataMember]
        public string CustomerName { get; set; }
        
        [DataMember]
        public string CustomerFirstName { get; set; }
        
        [DataMember]
        public string Email { get; set; }
        
        [DataMember]
        public string StatusCode { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="Payment", Namespace="https://px.ezidebit.com.au/")]
    public partial class Payment {
        
        [DataMember]
        public string EziDebitCustomerID { get; set; }
        
        [DataMember]
        public string YourSystemReference { get; set; }
        
        [DataMember]
        public string PaymentReference { get; set; }
        
        [DataMember]
        public decimal PaymentAmount { get; set; }
        
        [DataMember]
        public System.DateTime? DebitDate { get; set; }
        
        [DataMember]
        public string PaymentStatus { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ScheduledPayment", Namespace="https://px.ezidebit.com.au/")]
    public partial class ScheduledPayment {
        
        [DataMember]
        public string EziDebitCustomerID { get; set; }
        
        [DataMember]
        public string YourSystemReference { get; set; }
        
        [DataMember]
        public string PaymentReference { get; set; }
        
        [DataMember]
        public double PaymentAmount { get; set; }
        
        [DataMember]
        public System.DateTime PaymentDate { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="PaymentDetail", Namespace="https://px.ezidebit.com.au/")]
    public partial class PaymentDetail {
        
        [DataMember]
        public string PaymentReference { get; set; }
        
        [DataMember]
        public decimal PaymentAmount { get; set; }
        
        [DataMember]
        public System.DateTime? DebitDate { get; set; }
        
        [DataMember]
        public string PaymentStatus { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="PaymentDetailPlusNextPaymentInfo", Namespace="https://px.ezidebit.com.au/")]
    public partial class PaymentDetailPlusNextPaymentInfo {
        
        [DataMember]
        public string PaymentReference { get; set; }
        
        [DataMember]
        public decimal PaymentAmount { get; set; }
        
        [DataMember]
        public System.DateTime? DebitDate { get; set; }
        
        [DataMember]
        public string PaymentStatus { get; set; }
        
        [DataMember]
        public decimal? NextPaymentAmount { get; set; }
        
        [DataMember]
        public System.DateTime? NextPaymentDebitDate { get; set; }
    }
}

#pragma warning restore 1591
