#pragma warning disable 1591

namespace Renvivik.Payment.EziDebit.WebServices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://px.ezidebit.com.au/", ConfigurationName="EziDebit.WebServices.INonPCIService")]
    public interface INonPCIService {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/AddCustomer", ReplyAction="https://px.ezidebit.com.au/INonPCIService/AddCustomerResponse")]
        EziResponseOfNewCustomerhqQ2am2a AddCustomer(string DigitalKey, string YourSystemReference, string YourGeneralReference, string LastName, string FirstName, string AddressLine1, string AddressLine2, string AddressSuburb, string AddressState, string AddressPostCode, string EmailAddress, string MobilePhoneNumber, string ContractStartDate, string RalbetoPaymentReminder, string RalbetoFailedNotification, string RalbetoExpiredCard, string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/EditCustomerDetails", ReplyAction="https://px.ezidebit.com.au/INonPCIService/EditCustomerDetailsResponse")]
        EziResponseOfstring EditCustomerDetails(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string NewYourSystemReference, string YourGeneralReference, string LastName, string FirstName, string AddressLine1, string AddressLine2, string AddressSuburb, string AddressState, string AddressPostCode, string EmailAddress, string MobilePhoneNumber, string RalbetoPaymentReminder, string RalbetoFailedNotification, string RalbetoExpiredCard, string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/ChangeCustomerStatus", ReplyAction="https://px.ezidebit.com.au/INonPCIService/ChangeCustomerStatusResponse")]
        EziResponseOfstring ChangeCustomerStatus(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string NewStatus, string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/GetCustomerDetails", ReplyAction="https://px.ezidebit.com.au/INonPCIService/GetCustomerDetailsResponse")]
        EziResponseOfCustomerDetailsTHgMB7oL GetCustomerDetails(string DigitalKey, string EziDebitCustomerID, string YourSystemReference);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/AddPayment", ReplyAction="https://px.ezidebit.com.au/INonPCIService/AddPaymentResponse")]
        EziResponseOfstring AddPayment(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string DebitDate, long PaymentAmountInCents, string PaymentReference, string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/DeletePayment", ReplyAction="https://px.ezidebit.com.au/INonPCIService/DeletePaymentResponse")]
        EziResponseOfstring DeletePayment(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string PaymentReference, string DebitDate, long PaymentAmountInCents, string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/GetScheduledPayments", ReplyAction="https://px.ezidebit.com.au/INonPCIService/GetScheduledPaymentsResponse")]
        EziResponseOfArrayOfScheduledPaymentTHgMB7oL GetScheduledPayments(string DigitalKey, string DateFrom, string DateTo, string EziDebitCustomerID, string YourSystemReference);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/GetPaymentStatus", ReplyAction="https://px.ezidebit.com.au/INonPCIService/GetPaymentStatusResponse")]
        EziResponseOfstring GetPaymentStatus(string DigitalKey, string PaymentReference);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/GetPaymentDetail", ReplyAction="https://px.ezidebit.com.au/INonPCIService/GetPaymentDetailResponse")]
        EziResponseOfPaymentDetailTHgMB7oL GetPaymentDetail(string DigitalKey, string PaymentReference);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/GetPaymentDetailPlusNextPaymentInfo", ReplyAction="https://px.ezidebit.com.au/INonPCIService/GetPaymentDetailPlusNextPaymentInfoResponse")]
        EziResponseOfPaymentDetailPlusNextPaymentInfoTHgMB7oL GetPaymentDetailPlusNextPaymentInfo(string DigitalKey, string PaymentReference);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/GetPayments", ReplyAction="https://px.ezidebit.com.au/INonPCIService/GetPaymentsResponse")]
        EziResponseOfArrayOfPaymentTHgMB7oL GetPayments(string DigitalKey, string PaymentType, string PaymentMethod, string PaymentSource, string PaymentReference, string DateFrom, string DateTo, string DateField, string EziDebitCustomerID, string YourSystemReference);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/ChangeScheduledAmount", ReplyAction="https://px.ezidebit.com.au/INonPCIService/ChangeScheduledAmountResponse")]
        EziResponseOfstring ChangeScheduledAmount(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, int ChangeFromPaymentNumber, string ChangeFromDate, long NewPaymentAmountInCents, string ApplyToAllFuturePayments, string KeepManualPayments, string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/CreateSchedule", ReplyAction="https://px.ezidebit.com.au/INonPCIService/CreateScheduleResponse")]
        EziResponseOfstring CreateSchedule(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string ScheduleStartDate, string SchedulePeriodType, string DayOfWeek, int DayOfMonth, string FirstWeekOfMonth, string SecondWeekOfMonth, string ThirdWeekOfMonth, string FourthWeekOfMonth, long PaymentAmountInCents, int LimitToNumberOfPayments, long LimitToTotalAmountInCents, string KeepManualPayments, string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/ClearSchedule", ReplyAction="https://px.ezidebit.com.au/INonPCIService/ClearScheduleResponse")]
        EziResponseOfstring ClearSchedule(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string KeepManualPayments, string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/ChangeScheduledDate", ReplyAction="https://px.ezidebit.com.au/INonPCIService/ChangeScheduledDateResponse")]
        EziResponseOfstring ChangeScheduledDate(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string ChangeFromDate, string PaymentReference, string ChangeToDate, string KeepManualPayments, string Username);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/TestFunction", ReplyAction="https://px.ezidebit.com.au/INonPCIService/TestFunctionResponse")]
        EziResponseOfstring TestFunction(string ParameterToTest);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/IsBsbValid", ReplyAction="https://px.ezidebit.com.au/INonPCIService/IsBsbValidResponse")]
        EziResponseOfstring IsBsbValid(string DigitalKey, string BankAccountBSB);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/IsSystemLocked", ReplyAction="https://px.ezidebit.com.au/INonPCIService/IsSystemLockedResponse")]
        EziResponseOfstring IsSystemLocked(string DigitalKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://px.ezidebit.com.au/INonPCIService/PaymentExchangeVersion", ReplyAction="https://px.ezidebit.com.au/INonPCIService/PaymentExchangeVersionResponse")]
        EziResponseOfstring PaymentExchangeVersion();
    }
}

#pragma warning restore 1591
