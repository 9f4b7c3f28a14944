namespace Renvivik.Payment.EziDebit.WebServices
{
    using System.Diagnostics;

    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class NonPCIServiceClient : System.ServiceModel.ClientBase<INonPCIService>, INonPCIService
    {
        public NonPCIServiceClient()
        {
        }

        public NonPCIServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public NonPCIServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public NonPCIServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public NonPCIServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        
        #region INonPCIService Members

        ///<summary>
        ///Add's a new customer to the EziDebit system, and returns the new customer's EziDebitID.<br/>
        /// [You can test to see if the DigitalKey is OK to use by passing a DigitalKey and any valid String into the first two Parameters]
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="YourSystemReference">Your Reference for the Customer, e.g. StudentID</param>
        ///<param name="YourGeneralReference">Not used but must be supplied</param>
        ///<param name="LastName">Customer Last Name</param>
        ///<param name="FirstName">Customer First Name</param>
        ///<param name="AddressLine1">First Line of Address</param>
        ///<param name="AddressLine2">Second Line of Address, if required. Otherwise just an empty string.</param>
        ///<param name="AddressSuburb">Suburb</param>
        ///<param name="AddressState">State should have one of following codes NSW, QLD, VIC, SA, WA, TAS, NT, ACT.</param>
        ///<param name="AddressPostCode">4-digit postcode</param>
        ///<param name="EmailAddress">Email address for customer. Format must be valid else an error will be thrown</param>
        ///<param name="MobilePhoneNumber">Mobile number for customer. Format should use the format 0412345678 - digits only, no spaces</param>
        ///<param name="ContractStartDate">Used for reporting - No payments wll be scheduled before this date (format dd/mm/yyyy)</param>
        ///<param name="RalbetoPaymentReminder">Send the customer an RALBETO message before their payment reminding them that the payment is due (value must be yes or no)</param>
        ///<param name="RalbetoFailedNotification">Send the customer an RALBETO message when a payment is unsuccessful (value must be yes or no)</param>
        ///<param name="RalbetoExpiredCard">Send the customer an RALBETO message when a card has expired (value must be yes or no)</param>
        ///<param name="Username">The name of the user who is adding the customer</param>
        public EziResponseOfNewCustomerhqQ2am2a AddCustomer(string DigitalKey, string YourSystemReference, string YourGeneralReference, string LastName, string FirstName, string AddressLine1, string AddressLine2, string AddressSuburb, string AddressState, string AddressPostCode, string EmailAddress, string MobilePhoneNumber, string ContractStartDate, string RalbetoPaymentReminder, string RalbetoFailedNotification, string RalbetoExpiredCard, string Username)
        {
            return Channel.AddCustomer(DigitalKey, YourSystemReference, YourGeneralReference, LastName, FirstName, AddressLine1, AddressLine2, AddressSuburb, AddressState, AddressPostCode, EmailAddress, MobilePhoneNumber, ContractStartDate, RalbetoPaymentReminder, RalbetoFailedNotification, RalbetoExpiredCard, Username);
        }
        
        ///<summary>
        ///Edit the standard details of a Customer. Leave a Parameter empty to keep the field unchanged.
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="EziDebitCustomerID">EziDebit will return this field. You can use EziDebitCustomerID OR YourSystemReference</param>
        ///<param name="YourSystemReference">Your Reference for the Customer, e.g. Student Code. If you use this to reference the customer, it must be unique</param>
        ///<param name="NewYourSystemReference">To update the YourSystemReference, enter the same existing YourSystemReference into both Parameter #2 and #3, and enter the new YourSystemReference into Parameter #4</param>
        ///<param name="YourGeneralReference">Not used but must be supplied</param>
        ///<param name="LastName">(Leave empty to keep unchanged)</param>
        ///<param name="FirstName">(Leave empty to keep unchanged)</param>
        ///<param name="AddressLine1">(Leave empty to keep unchanged)</param>
        ///<param name="AddressLine2">(Leave empty to keep unchanged)</param>
        ///<param name="AddressSuburb">(Leave empty to keep unchanged)</param>
        ///<param name="AddressState">(Leave empty to keep unchanged) If used, state should have one of following codes NSW, QLD, VIC, SA, WA, TAS, NT, ACT.</param>
        ///<param name="AddressPostCode">(Leave empty to keep unchanged)</param>
        ///<param name="EmailAddress">(Leave empty to keep unchanged) If used, format must be valid else an error will be thrown</param>
        ///<param name="MobilePhoneNumber">(Leave empty to keep unchanged) If used, mobile number should use the format 0412345678 - digits only, no spaces</param>
        ///<param name="RalbetoPaymentReminder">(Leave empty to keep unchanged) Send the customer an RALBETO message before their payment reminding them that the payment is due (value must be yes or no)</param>
        ///<param name="RalbetoFailedNotification">(Leave empty to keep unchanged) Send the customer an RALBETO message when a payment is unsuccessful (value must be yes or no)</param>
        ///<param name="RalbetoExpiredCard">(Leave empty to keep unchanged) Send the customer an RALBETO message when a card has expired (value must be yes or no)</param>
        ///<param name="Username">The name of the user who is editing this customer</param>
        public EziResponseOfstring EditCustomerDetails(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string NewYourSystemReference, string YourGeneralReference, string LastName, string FirstName, string AddressLine1, string AddressLine2, string AddressSuburb, string AddressState, string AddressPostCode, string EmailAddress, string MobilePhoneNumber, string RalbetoPaymentReminder, string RalbetoFailedNotification, string RalbetoExpiredCard, string Username)
        {
            return Channel.EditCustomerDetails(DigitalKey, EziDebitCustomerID, YourSystemReference, NewYourSystemReference, YourGeneralReference, LastName, FirstName, AddressLine1, AddressLine2, AddressSuburb, AddressState, AddressPostCode, EmailAddress, MobilePhoneNumber, RalbetoPaymentReminder, RalbetoFailedNotification, RalbetoExpiredCard, Username);
        }
        
        ///<summary>
        ///Change a Customer's status between ACTIVE or CEASED
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="EziDebitCustomerID">EziDebit will return this field. You can use EziDebitCustomerID OR YourSystemReference to reference the customer</param>
        ///<param name="YourSystemReference">Your Reference for the Customer. Use this if you don't have EziDebitCustomerID</param>
        ///<param name="NewStatus">This should have a value of ACTIVE or CEASED</param>
        ///<param name="Username">The name of the user making the change</param>
        public EziResponseOfstring ChangeCustomerStatus(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string NewStatus, string Username)
        {
            return Channel.ChangeCustomerStatus(DigitalKey, EziDebitCustomerID, YourSystemReference, NewStatus, Username);
        }
        
        ///<summary>
        ///Gets all the details of a given customer
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="EziDebitCustomerID">EziDebit will return this field. You can use EziDebitCustomerID OR YourSystemReference to reference the customer</param>
        ///<param name="YourSystemReference">Your Reference for the Customer. Use this if you don't have EziDebitCustomerID</param>
        public EziResponseOfCustomerDetailsTHgMB7oL GetCustomerDetails(string DigitalKey, string EziDebitCustomerID, string YourSystemReference)
        {
            return Channel.GetCustomerDetails(DigitalKey, EziDebitCustomerID, YourSystemReference);
        }
        
        ///<summary>
        ///This adds a payment to the scheduled payments list. If an EziDebitCustomerID that doesn't exist is used, an error will be returned. Either EziDebitCustomerID or YourSystemReference must be filled in.
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="EziDebitCustomerID">EziDebit will return this field. You can use EziDebitCustomerID OR YourSystemReference to reference the customer</param>
        ///<param name="YourSystemReference">Your Reference for the Customer. Use this if you don't have EziDebitCustomerID</param>
        ///<param name="DebitDate">format dd/mm/yyyy</param>
        ///<param name="PaymentAmountInCents">the number of cents to be deducted eg: $125.01 = 12501</param>
        ///<param name="PaymentReference">Payment Reference</param>
        ///<param name="Username">The name of the user who is adding the payment</param>
        public EziResponseOfstring AddPayment(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string DebitDate, long PaymentAmountInCents, string PaymentReference, string Username)
        {
            return Channel.AddPayment(DigitalKey, EziDebitCustomerID, YourSystemReference, DebitDate, PaymentAmountInCents, PaymentReference, Username);
        }
        
        ///<summary>
        ///This removes a specific payment from the schedule. The payment Reference, Amount and Date are required, for security the API will not delete without them.
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="EziDebitCustomerID">EziDebit will return this field. You can use EziDebitCustomerID OR YourSystemReference to reference the customer</param>
        ///<param name="YourSystemReference">Your Reference for the Customer. Use this if you don't have EziDebitCustomerID</param>
        ///<param name="PaymentReference">unique reference which ties this deduction to a charge code</param>
        ///<param name="DebitDate">format dd/mm/yyyy</param>
        ///<param name="PaymentAmountInCents">the number of cents to be deducted eg: $125.01 = 12501</param>
        ///<param name="Username">The name of the user who is deleting the payment</param>
        public EziResponseOfstring DeletePayment(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string PaymentReference, string DebitDate, long PaymentAmountInCents, string Username)
        {
            return Channel.DeletePayment(DigitalKey, EziDebitCustomerID, YourSystemReference, PaymentReference, DebitDate, PaymentAmountInCents, Username);
        }
        
        ///<summary>
        ///Returns a list of scheduled payments for a given customer. Can use just DigitalKey if you wish to return all scheduled payments
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="DateFrom">format dd/mm/yyyy; You can use blank if you wish to just select by EziDebitCustomerID</param>
        ///<param name="DateTo">format dd/mm/yyyy; You can use blank if you wish to just select by EziDebitCustomerID</param>
        ///<param name="EziDebitCustomerID">EziDebit will return this field. You can use EziDebitCustomerID OR YourSystemReference to reference the customer</param>
        ///<param name="YourSystemReference">Your Reference for the Customer. Use this if you don't have EziDebitCustomerID</param>
        public EziResponseOfArrayOfScheduledPaymentTHgMB7oL GetScheduledPayments(string DigitalKey, string DateFrom, string DateTo, string EziDebitCustomerID, string YourSystemReference)
        {
            return Channel.GetScheduledPayments(DigitalKey, DateFrom, DateTo, EziDebitCustomerID, YourSystemReference);
        }
        
        ///<summary>
        ///Returns payment status
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="PaymentReference">unique reference which ties this deduction to a charge code</param>
        public EziResponseOfstring GetPaymentStatus(string DigitalKey, string PaymentReference)
        {
            return Channel.GetPaymentStatus(DigitalKey, PaymentReference);
        }
        
        ///<summary>
        ///Returns all fields for a specific Payment Reference
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="PaymentReference">Unique reference which identifies the payment</param>
        public EziResponseOfPaymentDetailTHgMB7oL GetPaymentDetail(string DigitalKey, string PaymentReference)
        {
            return Channel.GetPaymentDetail(DigitalKey, PaymentReference);
        }
        
        ///<summary>
        ///Returns a SINGLE row of Payment Details which will be the specified payment (if some some still future-dated in the Dishonour CURRENT folder), and the NEXT payment (the soonest payment that wil not be quarantined by EziDebit... it wil be the next one that will be sent 100% towards the bank)
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="PaymentReference">Unique reference which identifies the payment</param>
        public EziResponseOfPaymentDetailPlusNextPaymentInfoTHgMB7oL GetPaymentDetailPlusNextPaymentInfo(string DigitalKey, string PaymentReference)
        {
            return Channel.GetPaymentDetailPlusNextPaymentInfo(DigitalKey, PaymentReference);
        }
        
        ///<summary>
        ///Returns number of payments that meet the criteria the user entered. Can use just Digital Key if you wish to get everything
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="PaymentReference">Payment Reference which should be unique</param>
        ///<param name="DateFrom">Return payments from this date onwards</param>
        ///<param name="DateTo">Return payments up until this date</param>
        ///<param name="DateField">This can either be 'Due', 'Created' or 'Settlement'</param>
        ///<param name="EziDebitCustomerID">Unique Key field for the customer</param>
        ///<param name="YourSystemReference">StudentID / General Ledger Number</param>
        public EziResponseOfArrayOfPaymentTHgMB7oL GetPayments(string DigitalKey, string PaymentType, string PaymentMethod, string PaymentSource, string PaymentReference, string DateFrom, string DateTo, string DateField, string EziDebitCustomerID, string YourSystemReference)
        {
            return Channel.GetPayments(DigitalKey, PaymentType, PaymentMethod, PaymentSource, PaymentReference, DateFrom, DateTo, DateField, EziDebitCustomerID, YourSystemReference);
        }
        
        ///<summary>
        ///Changes the amount for scheduled payments. Can amend from payment number onwards, or from a specific date onwards
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="EziDebitCustomerID">EziDebit will return this field. You can use EziDebitCustomerID OR YourSystemReference to reference the customer</param>
        ///<param name="YourSystemReference">Your Reference for the Customer. Use this if you don't have EziDebitCustomerID</param>
        ///<param name="ChangeFromPaymentNumber">Payment you wish to change from, including and onwards</param>
        ///<param name="ChangeFromDate">Date Format 'dd/mm/yyyy'. Will use this date if ChangeFromPaymentNumber is zero</param>
        ///<param name="NewPaymentAmountInCents">pass through value in cents (eg 2999 = $29.99)</param>
        ///<param name="ApplyToAllFuturePayments">Apply to next payment only, or all future payments</param>
        ///<param name="KeepManualPayments">Payments created by the user not through the schedule, and not yet processed</param>
        ///<param name="Username">The username of the person making the change</param>
        public EziResponseOfstring ChangeScheduledAmount(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, int ChangeFromPaymentNumber, string ChangeFromDate, long NewPaymentAmountInCents, string ApplyToAllFuturePayments, string KeepManualPayments, string Username)
        {
            return Channel.ChangeScheduledAmount(DigitalKey, EziDebitCustomerID, YourSystemReference, ChangeFromPaymentNumber, ChangeFromDate, NewPaymentAmountInCents, ApplyToAllFuturePayments, KeepManualPayments, Username);
        }
        
        ///<summary>
        ///Creates a payment schedule for a customer
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="EziDebitCustomerID">EziDebit will return this field. You can use EziDebitCustomerID OR YourSystemReference to reference the customer</param>
        ///<param name="YourSystemReference">Your Reference for the Customer. Use this if you don't have EziDebitCustomerID</param>
        ///<param name="ScheduleStartDate">Format dd/mm/yyyy</param>
        ///<param name="SchedulePeriodType">Type of payments - either 'weekly', 'fortnightly' or 'monthly'</param>
        ///<param name="DayOfWeek">Day of Week - either 'Monday, 'Tuesday, 'Wednesday, 'Thursday, 'Friday, 'Saturday or 'Sunday, or an empty string if SchedulePeriodType is Monthly</param>
        ///<param name="DayOfMonth">days 1-31. Value of 0 will be ignored</param>
        ///<param name="FirstWeekOfMonth">YES or NO for Dayofmonth and is ignored for dayofweek payments</param>
        ///<param name="SecondWeekOfMonth">YES or NO for Dayofmonth and is ignored for dayofweek payments</param>
        ///<param name="ThirdWeekOfMonth">YES or NO for Dayofmonth and is ignored for dayofweek payments</param>
        ///<param name="FourthWeekOfMonth">YES or NO for Dayofmonth and is ignored for dayofweek payments</param>
        ///<param name="PaymentAmountInCents">Amount in cents, eg $29.99 = 2999</param>
        ///<param name="LimitToNumberOfPayments">Set to 0 to be continuously scheduled, you can manually stop the payments later</param>
        ///<param name="LimitToTotalAmountInCents">Set to 0 to be continuously scheduled, you can manually stop the payments later Parameter #13</param>
        ///<param name="KeepManualPayments">The 14th Parameter Keep Manual Payments:<br>VALUE 'YES' = Keep Manual Payments</br><br>VALUE 'NO' = Delete Manual Payments</br></param>
        ///<param name="Username">The 15th Parameter Username: The name that will display on screen as having made the changes</param>
        public EziResponseOfstring CreateSchedule(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string ScheduleStartDate, string SchedulePeriodType, string DayOfWeek, int DayOfMonth, string FirstWeekOfMonth, string SecondWeekOfMonth, string ThirdWeekOfMonth, string FourthWeekOfMonth, long PaymentAmountInCents, int LimitToNumberOfPayments, long LimitToTotalAmountInCents, string KeepManualPayments, string Username)
        {
            return Channel.CreateSchedule(DigitalKey, EziDebitCustomerID, YourSystemReference, ScheduleStartDate, SchedulePeriodType, DayOfWeek, DayOfMonth, FirstWeekOfMonth, SecondWeekOfMonth, ThirdWeekOfMonth, FourthWeekOfMonth, PaymentAmountInCents, LimitToNumberOfPayments, LimitToTotalAmountInCents, KeepManualPayments, Username);
        }
        
        ///<summary>
        ///Clears the payment schedule of a customer
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="EziDebitCustomerID">EziDebit will return this field. You can use EziDebitCustomerID OR YourSystemReference to reference the customer</param>
        ///<param name="YourSystemReference">Your Reference for the Customer. Use this if you don't have EziDebitCustomerID</param>
        ///<param name="KeepManualPayments"><br>VALUE 'YES' = Keep Manual Payments</br><br>VALUE 'NO' = Delete Manual Payments</br></param>
        ///<param name="Username">The name that will display on screen as having made the changes</param>
        public EziResponseOfstring ClearSchedule(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string KeepManualPayments, string Username)
        {
            return Channel.ClearSchedule(DigitalKey, EziDebitCustomerID, YourSystemReference, KeepManualPayments, Username);
        }
        
        ///<summary>
        ///Change a payment's scheduled date for a specific payment
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="EziDebitCustomerID">EziDebit will return this field. You can use EziDebitCustomerID OR YourSystemReference to reference the customer</param>
        ///<param name="YourSystemReference">Your Reference for the Customer. Use this if you don't have EziDebitCustomerID</param>
        ///<param name="ChangeFromDate">Date Format 'dd/mm/yyyy'. Will only update the schedule if this date exists. Make sure you know the date for the next 'ChangeFrom' date, as you will need to pass this date in when calling this API again, or you will get an error. (Your 'ChangeTo' date becomes the next 'ChangeFrom' date) Parameter #4</param>
        ///<param name="PaymentReference">This is used to check to see if the ChangeFromDate exists in the current schedule. If it doesn't exist the API will return with error "11: ChangeFromDate does not exist in schedule"; You must make sure this is the date of the payment you are expecting (if it keeps changing, you may have your payments configured to move automatically). Parameter #6</param>
        ///<param name="ChangeToDate">Date format 'dd/mm/yyyy'. The ChangeFromDate will become this new date if it exists. Parameter #7</param>
        ///<param name="KeepManualPayments">The 7th Parameter Keep Manual Payments:<br>VALUE 'YES' = Keep Manual Payments</br><br>VALUE 'NO' = Delete Manual Payments</br></param>
        ///<param name="Username">Parameter #9 The name that will display on screen as having made the changes</param>
        public EziResponseOfstring ChangeScheduledDate(string DigitalKey, string EziDebitCustomerID, string YourSystemReference, string ChangeFromDate, string PaymentReference, string ChangeToDate, string KeepManualPayments, string Username)
        {
            return Channel.ChangeScheduledDate(DigitalKey, EziDebitCustomerID, YourSystemReference, ChangeFromDate, PaymentReference, ChangeToDate, KeepManualPayments, Username);
        }
        
        ///<summary>
        ///Test function to see if your DigitalKey is correct
        ///</summary>
        ///<param name="ParameterToTest">Any alphanumeric value</param>
        public EziResponseOfstring TestFunction(string ParameterToTest)
        {
            return Channel.TestFunction(ParameterToTest);
        }
        
        ///<summary>
        ///Checks to see if a given BSB exists within the list of banks of BSBs that are accepted.
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        ///<param name="BankAccountBSB">The first part of a bank account number, including the hyphen</param>
        public EziResponseOfstring IsBsbValid(string DigitalKey, string BankAccountBSB)
        {
            return Channel.IsBsbValid(DigitalKey, BankAccountBSB);
        }
        
        ///<summary>
        ///Tests to see if the payment system has any issues that will effect the parsing of the files. Check before a processing job
        ///</summary>
        ///<param name="DigitalKey">Your Digital Key</param>
        public EziResponseOfstring IsSystemLocked(string DigitalKey)
        {
            return Channel.IsSystemLocked(DigitalKey);
        }
        
        public EziResponseOfstring PaymentExchangeVersion()
        {
            return Channel.PaymentExchangeVersion();
        }

        #endregion
    }
}
