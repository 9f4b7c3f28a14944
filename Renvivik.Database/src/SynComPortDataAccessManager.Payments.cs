/*
 * Static data-access calls for the community portal: lookups, email text, ad-hoc queries and
 * procedures, database codes, user forms, access logging, localisation, online receipts and
 * payment options, payment posting and events. Each method follows the same path. It builds a
 * RenvivikSqlParameters object from GetRenvivikSqlParameters for the main database or
 * GetRenvivikSqlParametersFinance for the finance database, naming a stored procedure, or naming
 * nothing and setting SQLText. It then adds parameters and hands the object to
 * RenvivikSqlServerConnect, which returns a DataTable, maps rows to a typed sequence, or executes
 * so that output parameters can be read back afterwards. The only shared state read here is the
 * SynDatabases list exposed through the m_synDatabases field.
 */
using System.Collections.Generic;
using System.Linq;
using Renvivik.Common;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Model;

namespace Renvivik.Database
{
  //These are used by the Community Portal
  public static partial class SynComPortDataAccessManager
  {
    /// <summary>
    /// Runs the named lookup object on the main database; each dictionary key becomes a parameter
    /// name exactly as given, so keys need the same "@" prefix the fixed calls in this file use.
    /// </summary>
    public static System.Data.DataTable GetLookup(string aLookupObject, Dictionary<string, object> aParams) {
      RenvivikSqlParameters tmpSqlParams = GetRenvivikSqlParameters(aLookupObject);

      // A null or empty dictionary sends no parameters, so the object runs with whatever defaults
      // it declares.
      if (aParams != null && aParams.Count > 0) {
        foreach (var param in aParams)
          tmpSqlParams.AddParamItem(param.Key, param.Value);
      }

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);
    }

    /// <summary>
    /// Same as GetLookup but the command goes to the finance database.
    /// </summary>
    public static System.Data.DataTable GetLookupFinance(string aLookupObject, Dictionary<string, object> aParams) {
      RenvivikSqlParameters tmpSqlParams = GetRenvivikSqlParametersFinance(aLookupObject);

      if (aParams != null && aParams.Count > 0) {
        foreach (var param in aParams)
          tmpSqlParams.AddParamItem(param.Key, param.Value);
      }

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);
    }

    public static string GetSysEmailBodyText(string aEmailBodyRaw, bool aIsHtmlFlag, string aRecipientEmailAddress, int aRecipientID) {
      RenvivikSqlParameters tmpSqlParams = GetRenvivikSqlParameters("dbo.spgSysEmaiLGetBodyText");

      tmpSqlParams.AddParamItem("@EmailBodyRaw", aEmailBodyRaw);
      tmpSqlParams.AddParamItem("@IsHtmlFlag", aIsHtmlFlag);
      tmpSqlParams.AddParamItem("@RecipientID", aRecipientID);
      tmpSqlParams.AddParamItem("@RecipientEmailAddress", aRecipientEmailAddress);
      // Registered with a null value as an output slot; it is filled in by ExecuteSql and must be
      // read after that call returns.
      tmpSqlParams.AddParamItem("@OutputText", null, System.Data.ParameterDirection.Output);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);

      return tmpSqlParams.OutputParamValue("@OutputText").ToString();
    }

    #region RunStoredProc

    /// <summary>
    /// Runs any procedure on the main database with name/value pairs as parameters; a null
    /// dictionary runs it with no parameters.
    /// </summary>
    public static System.Data.DataTable RunStoredProc(string aProcName, Dictionary<string, object> aParamInputValuePairs, bool aReturnDataTable) {
      RenvivikSqlParameters tmpSqlParams = GetRenvivikSqlParameters(aProcName);

      if (aParamInputValuePairs != null) {
        foreach (KeyValuePair<string, object> key in aParamInputValuePairs)
          tmpSqlParams.AddParamItem(key.Key, key.Value);
      }

      // Both branches execute the procedure through GetSqlDataTable; the flag only decides whether
      // the table is handed back or discarded and null returned.
      if (aReturnDataTable)
        return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);

      RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);

      return null;
    }

    /// <summary>
    /// Runs free-form SQL on the main database: an empty command name is used and the text is
    /// placed in SQLText, then GetSqlDataTableFromQuery is used instead of the procedure path.
    /// </summary>
    public static System.Data.DataTable RunGeneralQuery(string aSQLQuery, Dictionary<string, object> aParamInputValuePairs) {
      RenvivikSqlParameters tmpSqlParams = GetRenvivikSqlParameters("");

      tmpSqlParams.SQLText = aSQLQuery;

      if (aParamInputValuePairs != null) {
        foreach (KeyValuePair<string, object> key in aParamInputValuePairs)
          tmpSqlParams.AddParamItem(key.Key, key.Value);
      }

      return RenvivikSqlServerConnect.GetSqlDataTableFromQuery(tmpSqlParams);
    }


    /// <summary>
    /// Same as the dictionary overload, but the pairs go in through AddParams as input parameters
    /// in one call, without the null check the dictionary overload makes.
    /// </summary>
    public static System.Data.DataTable RunGeneralQuery(string aSQLQuery, IEnumerable<KeyValuePair<string, object>> aParamInputValuePairs) {
      RenvivikSqlParameters tmpSqlParams = GetRenvivikSqlParameters("");

      tmpSqlParams.SQLText = aSQLQuery;

      tmpSqlParams.AddParams(aParamInputValuePairs, System.Data.ParameterDirection.Input);


      return RenvivikSqlServerConnect.GetSqlDataTableFromQuery(tmpSqlParams);
    }

    /// <summary>
    /// Runs free-form SQL on the finance database without any parameters, so any values must
    /// already be part of the text.
    /// </summary>
    public static System.Data.DataTable RunGeneraFinancelQuery(string aSQLQuery) {
      RenvivikSqlParameters tmpSqlParams = GetRenvivikSqlParametersFinance("");

      tmpSqlParams.SQLText = aSQLQuery;

      return RenvivikSqlServerConnect.GetSqlDataTableFromQuery(tmpSqlParams);
    }

    /// <summary>
    /// Executes a finance-database procedure and discards whatever it returns;
    /// RunUserProcWithParams relies on this for user procedures.
    /// </summary>
    public static void RunStoredProcFinance(string aProcName, Dictionary<string, object> aParamInputValuePairs) {
      RenvivikSqlParameters tmpSqlParams = GetRenvivikSqlParametersFinance(aProcName);

      if (aParamInputValuePairs != null) {
        foreach (KeyValuePair<string, object> key in aParamInputValuePairs)
          tmpSqlParams.AddParamItem(key.Key, key.Value);
      }

      RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);

    }
    #endregion

    #region  RunUserProcFinance
    /// <summary>
    /// Parameterised form of the finance query: the pairs are added as input parameters through
    /// AddParams before the text runs.
    /// </summary>
    public static System.Data.DataTable RunGeneralFinanceQuery(string aSQLQuery, Dictionary<string, object> aParamInputValuePairs) {
      RenvivikSqlParameters tmpSqlParams = GetRenvivikSqlParametersFinance("");

      tmpSqlParams.SQLText = aSQLQuery;
      tmpSqlParams.AddParams(aParamInputValuePairs, System.Data.ParameterDirection.Input);



      return RenvivikSqlServerConnect.GetSqlDataTableFromQuery(tmpSqlParams);
    }

    /// <summary>
    /// Looks the procedure name up through the finance procedure finance.spsFinanceUserProcExsists;
    /// any returned row counts as "exists", an empty result as "does not exist".
    /// </summary>
    public static bool GetUserFinanceProcExists(string procName) {
      var tmpSqlParams = GetRenvivikSqlParametersFinance("finance.spsFinanceUserProcExsists");
      tmpSqlParams.AddParamItem("@ProcName", procName);

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams).Rows.Count > 0;
    }

    /// <summary>
    /// Returns an empty string on success and an error text otherwise, so callers test the string
    /// rather than catch exceptions.
    /// </summary>
    public static string RunUserProcWithParams(string userPocName,
                                               Dictionary<string, object> paramInputValuePairs) {
      var error = string.Empty;
      try {
        // The existence check runs first, so a name not known to the finance lookup is never
        // executed.
        if (GetUserFinanceProcExists(userPocName)) {
          RunStoredProcFinance(userPocName, paramInputValuePairs);
        }
        else {
          error = "User stored procedure doesn't exist.";
        }
      }
      catch (System.Exception e) {
        error = e.Message;
      }
      return error;
    }

    #endregion

    #region Query Methods

    /// <summary>
    /// The sql argument is passed as the command name, the same slot other methods use for a
    /// procedure name; dbType selects the finance database for Finance, otherwise the main database.
    /// </summary>
    public static IEnumerable<T> Query<T>(string sql, IEnumerable<KeyValuePair<string, object>> sqlParams = null, RenvivikCommon.DatabaseType dbType = RenvivikCommon.DatabaseType.Renvivik) {
      // Finance selects the finance database; every other DatabaseType value, including the
      // default Renvivik, selects the main database.
      RenvivikSqlParameters tmpSqlParams = dbType == RenvivikCommon.DatabaseType.Finance
        ? GetRenvivikSqlParametersFinance(sql)
        : GetRenvivikSqlParameters(sql);
      // Parameters are added only when IAny reports at least one pair, so the default null
      // argument runs the command with no parameters.
      if (sqlParams.IAny()) {
        tmpSqlParams.AddParams(sqlParams, System.Data.ParameterDirection.Input);
      }
      return RenvivikSqlServerConnect.Query<T>(tmpSqlParams);
    }

    #endregion

    #region Renvivik Database Code

    /// <summary>
    /// Every lookup below filters this in-memory sequence, which is read through
    /// m_synDatabases.Value, instead of querying the database again.
    /// </summary>
    public static IEnumerable<SpsSynDatabasesRecord> SynDatabases { get { return m_synDatabases.Value; } }

    /// <summary>
    /// Returns the Code of the first record whose DatabaseName equals aDatabaseName exactly and
    /// whose SchemaName equals financeSchema ignoring case, or null when none match. For example,
    /// records (Main, "FINANCE", "F1") and (Main, "Finance", "F2") with arguments ("Main",
    /// "finance") both match, and "F1" is returned if it comes first in SynDatabases. A null
    /// financeSchema, or a record with a null SchemaName that has a matching name, throws on
    /// ToLower.
    /// </summary>
    public static string GetFinanceDatabaseCode(string aDatabaseName, string financeSchema) {
      var synDatabasesRecords = SynDatabases.Where(r => r.DatabaseName == aDatabaseName && r.SchemaName.ToLower() == financeSchema.ToLower());

      // The filter is deferred, so IAny and First each enumerate it; null is returned for no match
      // rather than letting First throw.
      if (synDatabasesRecords.IAny() == false)
        return null;

      return synDatabasesRecords.First().Code;
    }

    /// <summary>
    /// Returns the SchemaName of the first record with this exact database name, or null when there
    /// is none; when several schemas share one name, only the first in sequence order is reported.
    /// </summary>
    public static string GetDatabaseSchema(string aDatabaseName) {
      var synDatabasesRecords = SynDatabases.Where(r => r.DatabaseName == aDatabaseName);

      if (synDatabasesRecords.IAny() == false)
        return null;

      return synDatabasesRecords.First().SchemaName;
    }
    #endregion

    #region User Form
    //read from spsConfigResourceWebUserForm
    public static System.Data.DataTable GetCommunityPortalUserForms() {
      // Fetches the community portal's forms by passing only the master resource
      // "ComPortuserForm", with no sequence and no resource filter.
      return GetUserFormDataTable(null, null, "ComPortuserForm");
    }

    /// <summary>
    /// Filters the user forms by configuration sequence alone, leaving both resource filters null.
    /// </summary>
    public static System.Data.DataTable GetUserFormDataTable(int aConfigResourcesSeq) {
      return GetUserFormDataTable(aConfigResourcesSeq, null, null);
    }

    /// <summary>
    /// This overload calls DataAccessManager.GetUserFormDataTable, not the three-argument method in
    /// this class, with a null sequence.
    /// </summary>
    public static System.Data.DataTable GetUserFormDataTable(string aResource1, string aMasterResource1) {
      return DataAccessManager.GetUserFormDataTable(null, aResource1, aMasterResource1);
    }

    /// <summary>
    /// Any of the three filters may be null; all three are always sent, so the procedure receives
    /// explicit nulls for those not given.
    /// </summary>
    public static System.Data.DataTable GetUserFormDataTable(int? aConfigResourcesSeq, string aResource1, string aMasterResource1) {
      string procName = "dbo.spsConfigResourceWebUserForm";
      RenvivikSqlParameters tmpSqlParams = GetRenvivikSqlParameters(procName);

      tmpSqlParams.AddParamItem("@ConfigResourcesSeq", aConfigResourcesSeq);
      tmpSqlParams.AddParamItem("@Resource1", aResource1);
      tmpSqlParams.AddParamItem("@MasterResource1", aMasterResource1);

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);
    }
    #endregion

    /// <summary>
    /// Writes one access-log row for a page hit in the named application, with caller IP, ID, page
    /// name, URL and user agent; nothing is returned.
    /// </summary>
    public static void AddAccessLog(string RenvivikApplication, string IP, int ID, string PageName, string URL, string UserAgent) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spiAccessLog");

      tmpSqlParams.AddParamItem("@RenvivikApplication", RenvivikApplication);
      tmpSqlParams.AddParamItem("@IP", IP);
      tmpSqlParams.AddParamItem("@ID", ID);
      tmpSqlParams.AddParamItem("@PageName", PageName);
      tmpSqlParams.AddParamItem("@URL", URL);
      tmpSqlParams.AddParamItem("@UserAgent", UserAgent);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);
    }

    #region Localisation Resources
    public static System.Data.DataTable GetLocalisationResources(string cultureName, bool showASPXCodesFlag) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spsLocalisationResources");

      tmpSqlParams.AddParamItem("@Culture", cultureName);
      tmpSqlParams.AddParamItem("@ShowASPXCodesFlag", showASPXCodesFlag);

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);
    }

    /// <summary>
    /// Inserts one localisation entry identified by code and culture, with its text and a comment.
    /// </summary>
    public static void AddLocalisationResource(string code, string value, string cultureName, string comment) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spiRefLocalisation");

      tmpSqlParams.AddParamItem("@Code", code);
      tmpSqlParams.AddParamItem("@Value", value);
      tmpSqlParams.AddParamItem("@Culture", cultureName);
      tmpSqlParams.AddParamItem("@Comment", comment);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);
    }

    /// <summary>
    /// Deletes the localisation entry identified by the code and culture pair.
    /// </summary>
    public static void DeleteLocalisationResource(string code, string cultureName) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spdLocalisationResource");

      tmpSqlParams.AddParamItem("@Code", code);
      tmpSqlParams.AddParamItem("@Culture", cultureName);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);
    }

    /// <summary>
    /// Updates by the old key: existingResource supplies the code and culture used to find the row,
    /// and newResource supplies all new values, so both the code and the culture of an entry can be
    /// changed in one call.
    /// </summary>
    public static void UpdateLocalisationResource(LocalisationResourceModel newResource, LocalisationResourceModel existingResource) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spuLocalisationResource");

      tmpSqlParams.AddParamItem("@Code", newResource.Code);
      tmpSqlParams.AddParamItem("@Value", newResource.Value);
      tmpSqlParams.AddParamItem("@Culture", newResource.Culture);
      tmpSqlParams.AddParamItem("@Comment", newResource.Comment);

      tmpSqlParams.AddParamItem("@OldCulture", existingResource.Culture);
      tmpSqlParams.AddParamItem("@OldCode", existingResource.Code);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);
    }
    #endregion

    #region Payment Related
    /// <summary>
    /// Returns the stored credentials rows for one payment merchant sequence as a raw DataTable.
    /// </summary>
    public static System.Data.DataTable GetPaymentMerchantCredentials(int onlinePaymentMerchantsSeq) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spsOnlineMerchantCredential");
      tmpSqlParams.AddParamItem("@OnlinePaymentMerchantsSeq", onlinePaymentMerchantsSeq);

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);
    }

    /// <summary>
    /// Maps the receipt row for a transaction reference to a model; Single throws when the
    /// procedure returns no row or more than one, so callers get an exception instead of null.
    /// </summary>
    public static ReceiptsOnlineModel GetReceiptsOnline(string transactionReferenceID) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spsReceiptsOnline");
      tmpSqlParams.AddParamItem("@Reference", transactionReferenceID  , System.Data.ParameterDirection.Input);

      return RenvivikSqlServerConnect.Query<ReceiptsOnlineModel>(tmpSqlParams).Single();
    }

    /// <summary>
    /// Creates an online receipt and returns its new sequence number; the database also generates
    /// the transaction reference, which comes back through the out parameter.
    /// </summary>
    public static int AddReceiptsOnline(ReceiptsOnlineModel model, decimal totalAmount, out string transactionReferenceID) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spiReceiptsOnline");

      tmpSqlParams.AddParamItem("@ID", model.ID);
      tmpSqlParams.AddParamItem("@Comment", model.Comment);
      tmpSqlParams.AddParamItem("@TotalAmount", totalAmount);

      // Both values are assigned by the procedure, so they are declared as output slots with null
      // values and read only after ExecuteSql.
      tmpSqlParams.AddParamItem("@ReceiptsOnlineSeq", null, System.Data.ParameterDirection.Output);
      tmpSqlParams.AddParamItem("@Reference", null, System.Data.ParameterDirection.Output);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);

      transactionReferenceID = tmpSqlParams.OutputParamValue("@Reference").IToString();
      // The sequence output is converted with Convert.ToInt32 to give the int return value.
      return System.Convert.ToInt32(tmpSqlParams.OutputParamValue("@ReceiptsOnlineSeq"));
    }

    public static bool UpdateReceiptsOnlineFirstProcessingEndpoint(ReceiptsOnlineModel model) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spuROTmpPaymentParamsXMLConcurrenyCheck");

      tmpSqlParams.AddParamItem("@ReceiptsOnlineSeq", model.ReceiptsOnlineSeq);
      tmpSqlParams.AddParamItem("@TmpPaymentParamsXML", model.TmpPaymentParamsXML);

      tmpSqlParams.AddParamItem("@IsPaymentBeingProcessed", null, System.Data.ParameterDirection.Output);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);

      return tmpSqlParams.OutputParamValue("@IsPaymentBeingProcessed").IToBool();
    }

    /// <summary>
    /// Saves only the temporary payment parameters XML for the receipt, with no output flag.
    /// </summary>
    public static void UpdateReceiptsOnlineTmpPaymentParamsXML(ReceiptsOnlineModel model) {

      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spuUpdateReceiptsOnlineTmpPaymentParamsXML");

      tmpSqlParams.AddParamItem("@ReceiptsOnlineSeq", model.ReceiptsOnlineSeq);
      tmpSqlParams.AddParamItem("@TmpPaymentParamsXML", model.TmpPaymentParamsXML);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);
    }



    /// <summary>
    /// Writes the final receipt state from a TransactionModel: receipt fields come from m.Receipt,
    /// while the total, CRN and merchant sequence come from the transaction itself.
    /// </summary>
    public static void UpdateReceiptsOnline(TransactionModel m) {

      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spuReceiptsOnline");

      tmpSqlParams.AddParamItem("@ID", m.Receipt.ID);
      tmpSqlParams.AddParamItem("@Reference", m.Receipt.TransactionReferenceID);
      tmpSqlParams.AddParamItem("@Comment", m.Receipt.Comment);
      tmpSqlParams.AddParamItem("@TotalAmount", m.Amount);

      tmpSqlParams.AddParamItem("@ReceiptsOnlineSeq", m.Receipt.ReceiptsOnlineSeq);
      tmpSqlParams.AddParamItem("@CRN", m.CRN);

      tmpSqlParams.AddParamItem("@PostingNumber", m.Receipt.PostingNumber);
      tmpSqlParams.AddParamItem("@ReceiptNumber", m.Receipt.ReceiptNumber);

      tmpSqlParams.AddParamItem("@OnlineProcessedBankStatus", m.Receipt.OnlineProcessedBankStatus);
      tmpSqlParams.AddParamItem("@CreditCardReference", m.Receipt.CreditCardReference);
      tmpSqlParams.AddParamItem("@CreditCardType", m.Receipt.CreditCardType);
      tmpSqlParams.AddParamItem("@RenvivikImportXML", m.Receipt.RenvivikImportXML);

      tmpSqlParams.AddParamItem("@OnlinePaymentMerchantsSeq", m.OnlinePaymentMerchantsSeq);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);
    }

    /// <summary>
    /// Same procedure and parameter set as the TransactionModel overload, but the CRN, total and
    /// merchant sequence are passed as separate arguments instead of read from a transaction.
    /// </summary>
    public static void UpdateReceiptsOnline(ReceiptsOnlineModel model, string CRN, decimal totalAmount, int onlinePaymentMerchantsSeq) {

      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spuReceiptsOnline");

      tmpSqlParams.AddParamItem("@ID", model.ID);
      tmpSqlParams.AddParamItem("@Reference", model.TransactionReferenceID);
      tmpSqlParams.AddParamItem("@Comment", model.Comment);
      tmpSqlParams.AddParamItem("@TotalAmount", totalAmount);

      tmpSqlParams.AddParamItem("@ReceiptsOnlineSeq", model.ReceiptsOnlineSeq);
      tmpSqlParams.AddParamItem("@CRN", CRN);

      tmpSqlParams.AddParamItem("@PostingNumber", model.PostingNumber);
      tmpSqlParams.AddParamItem("@ReceiptNumber", model.ReceiptNumber);

      tmpSqlParams.AddParamItem("@OnlineProcessedBankStatus", model.OnlineProcessedBankStatus);
      tmpSqlParams.AddParamItem("@CreditCardReference", model.CreditCardReference);
      tmpSqlParams.AddParamItem("@CreditCardType", model.CreditCardType);

      tmpSqlParams.AddParamItem("@OnlinePaymentMerchantsSeq", onlinePaymentMerchantsSeq);

      tmpSqlParams.AddParamItem("@RenvivikImportXML", model.RenvivikImportXML);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);

    }

    #endregion

    #region Payment Options
    /// <summary>
    /// Lists the payment options for one member ID within one finance database code.
    /// </summary>
    public static System.Data.DataTable GetPaymentOptions(string finDatabaseCode, int id) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spsOnlinePaymentOptions");

      tmpSqlParams.AddParamItem("@FinanceDatabaseCode", finDatabaseCode);
      tmpSqlParams.AddParamItem("@ID", id);

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);
    }

    /// <summary>
    /// Fetches the first-level option row for the given sequence.
    /// </summary>
    public static System.Data.DataTable GetPaymentOptionsLevelOne(int onlinePaymentOptionLevelOneSeq) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spsOnlinePaymentOptionsLevelOne");
      tmpSqlParams.AddParamItem("@OnlinePaymentOptionLevelOneSeq", onlinePaymentOptionLevelOneSeq);

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);
    }

    /// <summary>
    /// Fetches second-level options filtered by sequence, payment type code and finance database
    /// code together.
    /// </summary>
    public static System.Data.DataTable GetPaymentOptionsLevelTwo(int onlinePaymentOptionLevelTwoSeq, string paymentTypeCode, string finDbCode) {
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spsOnlinePaymentOptionsLevelTwo");

      tmpSqlParams.AddParamItem("@OnlinePaymentOptionLevelTwoSeq", onlinePaymentOptionLevelTwoSeq);
      tmpSqlParams.AddParamItem("@PaymentTypeCode", paymentTypeCode);
      tmpSqlParams.AddParamItem("@FinanceDatabaseCode", finDbCode);

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);
    }

    /// <summary>
    /// Fetches third-level options under a second-level sequence; showOnlyPublishedFlag is passed
    /// through to limit the rows to published options.
    /// </summary>
    public static System.Data.DataTable GetPaymentOptionsLevelThree(int onlinePaymentOptionLevelThreeSeq, int onlinePaymentOptionLevelTwoSeq, bool showOnlyPublishedFlag) {

      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spsOnlinePaymentOptionsLevelThree");

      tmpSqlParams.AddParamItem("@OnlinePaymentOptionLevelThreeSeq", onlinePaymentOptionLevelThreeSeq);
      tmpSqlParams.AddParamItem("@onlinePaymentOptionLevelTwoSeq", onlinePaymentOptionLevelTwoSeq);
      tmpSqlParams.AddParamItem("@ShowOnlyPublishedFlag", showOnlyPublishedFlag);

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);
    }

    public static bool GetPaymentProviderValidFlag(int onlinePaymentOptionLevelTwoSeq, int onlinePaymentMerchantsSeq) {
      bool valid = false;
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spsOnlinePaymentProviderFlag");

      tmpSqlParams.AddParamItem("@OnlinePaymentOptionLevelTwoSeq", onlinePaymentOptionLevelTwoSeq);
      tmpSqlParams.AddParamItem("@OnlinePaymentMerchantsSeq", onlinePaymentMerchantsSeq);

      // The output slot is seeded with false; the value read after execution is what gets
      // returned.
      tmpSqlParams.AddParamItem("@ValidFlag", valid, System.Data.ParameterDirection.Output);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);
      valid = tmpSqlParams.OutputParamValue("@ValidFlag").IToBool();

      return valid;
    }

    /// <summary>
    /// Fetches the token key for a community ID through an output parameter and returns an empty
    /// string on any failure instead of throwing.
    /// </summary>
    public static string GetCurrentUserTokenKey(string communityId) {
      string token;
      try {
        var tmpSqlParams = GetRenvivikSqlParameters("dbo.spsReqTokenKey");

        tmpSqlParams.AddParamItem("@CommunityId", communityId);
        tmpSqlParams.AddParamItem("@TokenKey", null, System.Data.ParameterDirection.Output);
        RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);
        // Reads the output through the indexer; a null value makes ToString throw, which the catch
        // below also turns into an empty string.
        token = tmpSqlParams["@TokenKey"].ParamValue.ToString();
        return token;
      }
      catch (System.Exception ex) {
        // The error goes only to the console, so callers cannot tell an empty stored key from a
        // failed call.
        System.Console.Write(ex.Message);
        return "";
      }
    }

    /// <summary>
    /// Get all records
    /// </summary>
    public static System.Data.DataTable GetPaymentMerchant(int onlinePaymentOptionLevelTwoSeq, string finDBCode) {

      // Returns the merchants linked to a second-level option within the given finance database
      // code, which goes in as @SynFinanceDatabaseCode.
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spsOnlinePaymentMerchants");
      tmpSqlParams.AddParamItem("@OnlinePaymentOptionLevelTwoSeq", onlinePaymentOptionLevelTwoSeq);
      tmpSqlParams.AddParamItem("@SynFinanceDatabaseCode", finDBCode);

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);
    }

    #endregion

    #region Payment Transaction
    public static string ProcessPaymentTransaction(string bankCode, int receiptsOnlineSeq) {
      // Posts an online receipt into the finance database under the given bank code.
      var tmpSqlParams = GetRenvivikSqlParametersFinance("finance.spiDebtorAutoPaymentsLoadFileSYN");
      tmpSqlParams.AddParamItem("@BankCode", bankCode);
      tmpSqlParams.AddParamItem("@ReceiptsOnlineSeq", receiptsOnlineSeq);
      // The posting date is the local server clock at call time, and the security flag is always
      // set to true.
      tmpSqlParams.AddParamItem("@PostingDate", System.DateTime.Now);
      tmpSqlParams.AddParamItem("@IgnoreSecurityFlag", true);
      tmpSqlParams.AddParamItem("@ErrorMessage", null, System.Data.ParameterDirection.Output);
      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);

      // The returned string is the procedure's @ErrorMessage output, converted with IToString.
      return tmpSqlParams.OutputParamValue("@ErrorMessage").IToString();
    }

    /// <summary>
    /// Reads the bank code configured for community portal payments; the output slot is seeded with
    /// an empty string and replaced by the value the procedure writes.
    /// </summary>
    public static string GetPaymentBankCode() {
      var bankCode = string.Empty;

      var tmpSqlParams = GetRenvivikSqlParametersFinance("finance.spsBankCodePaymentCommPortal");
      tmpSqlParams.AddParamItem("@BankCode", bankCode, System.Data.ParameterDirection.Output);
      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);
      bankCode = tmpSqlParams.OutputParamValue("@BankCode").IToString();

      return bankCode;
    }
    #endregion

    #region  Event
    /// <summary>
    /// Get Event details for a community member
    /// </summary>
    /// <param name="id">Community ID</param>
    /// <param name="fromDate">Event From Date</param>
    /// <param name="toDate">Event To Date</param>
    /// <param name="eventStatus">Event Status</param>
    /// <param name="includeChildren">Include Members Children</param>
    /// <param name="refPaymentTypeCode">Type of event</param>
    /// <param name="eventsSeq">The event Sequence to retrieve.</param>
    /// <param name="isExcursion">If true, only exursions.</param>
    /// <returns>A datatable of events</returns>
    public static System.Data.DataTable GetEvents(int id, System.DateTime? fromDate, System.DateTime? toDate, string eventStatus, bool includeChildren, int onlinePaymentOptionLevelTwoSeq, string finDatabaseCode, string refPaymentTypeCode, int eventsSeq, bool isExcursion) {
      // Besides the documented filters, onlinePaymentOptionLevelTwoSeq and finDatabaseCode are
      // passed through so the events can be matched to a payment option and finance database.
      var tmpSqlParams = GetRenvivikSqlParameters("dbo.spsCommPortalEvents");

      //The communityId is required to identify a community member as parent when parameter @IncludeChildren = true
      tmpSqlParams.AddParamItem("@CommunityEventsCurrentID", id);
      tmpSqlParams.AddParamItem("@EventFromDate", fromDate);
      tmpSqlParams.AddParamItem("@EventToDate", toDate);
      tmpSqlParams.AddParamItem("@CommunityCurrEventStatus", eventStatus);
      tmpSqlParams.AddParamItem("@IncludeChildren", includeChildren);
      // Web-only filtering is always on; no caller of this method can turn it off.
      tmpSqlParams.AddParamItem("@ShowWebOnlyFlag", true);
      tmpSqlParams.AddParamItem("@OnlinePaymentOptionLevelTwoSeq", onlinePaymentOptionLevelTwoSeq);
      tmpSqlParams.AddParamItem("@FinanceDatabaseCode", finDatabaseCode);
      tmpSqlParams.AddParamItem("@RefPaymentTypeCode", refPaymentTypeCode);
      tmpSqlParams.AddParamItem("@EventsSeq", eventsSeq);
      tmpSqlParams.AddParamItem("@IsExcursion", isExcursion);

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqlParams);
    }

    /// <summary>
    /// Get Event Details
    /// </summary>
    /// <param name="eventsSeq">EventsSeq</param>
    /// <returns>Datatable of Event Details</returns>
    public static System.Data.DataTable GetEventDetail(int eventsSeq) {
      // Returns the detail rows for one event sequence.
      var sqlParams = GetRenvivikSqlParameters("dbo.spsEventDetails");
      sqlParams.AddParamItem("@EventsSeq", eventsSeq);
      return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
    }

    /// <summary>
    /// Fetches attribute rows for one member at one event, filtered by attribute type; the
    /// past-attendee flag is passed through unchanged.
    /// </summary>
    public static System.Data.DataTable GetEventCurrentAttributes(int eventSeq, int communityID, string attributeTypeIn, bool pastAttendeeFlag) {
      var tmpSqls = GetRenvivikSqlParameters("dbo.spspvCommunityEventsCurrentAttributes");
      tmpSqls.AddParamItem("@ID", communityID);
      tmpSqls.AddParamItem("@EventsSeq", eventSeq);
      tmpSqls.AddParamItem("@AttributeTypeIn", attributeTypeIn);
      tmpSqls.AddParamItem("@PastAttendeeFlag", pastAttendeeFlag);

      return RenvivikSqlServerConnect.GetSqlDataTable(tmpSqls);
    }

    /// <summary>
    /// Updates one attendee's event record from the model, keyed by ID and EventsSeq; every field
    /// is sent, so values left unset on the model are sent as they are.
    /// </summary>
    public static void UpdateEventCurrentAttendeeDetail(EventCommunityAttendeeCurrentModel model) {

      string spName = "dbo.spuCommunityEventsCurrent";

      var tmpSqlParams = GetRenvivikSqlParameters(spName);
      tmpSqlParams.AddParamItem("@ID", model.ID);
      tmpSqlParams.AddParamItem("@IDJoint", model.IDJoint);
      tmpSqlParams.AddParamItem("@EventsSeq", model.EventsSeq);
      tmpSqlParams.AddParamItem("@EventMailName", model.EventMailName);
      tmpSqlParams.AddParamItem("@EventFromDate", model.EventFromDate);
      tmpSqlParams.AddParamItem("@EventToDate", model.EventToDate);
      tmpSqlParams.AddParamItem("@EventComment", model.EventComment);
      tmpSqlParams.AddParamItem("@EventHours", model.EventHours);
      // The model's EventStatusCode is passed to the @EventStatus parameter.
      tmpSqlParams.AddParamItem("@EventStatus", model.EventStatusCode);
      tmpSqlParams.AddParamItem("@EventTableNumber", model.EventTableNumber);
      tmpSqlParams.AddParamItem("@EventTableCaptainFlag", model.EventTableCaptainFlag);
      tmpSqlParams.AddParamItem("@EventTableName", model.EventTableName);
      tmpSqlParams.AddParamItem("@EventTotalCost", model.EventTotalCost);
      tmpSqlParams.AddParamItem("@EventTotalReceived", model.EventTotalReceived);
      // The model's EventTickets value is sent as @AdditionalEventTickets.
      tmpSqlParams.AddParamItem("@AdditionalEventTickets", model.EventTickets);

      RenvivikSqlServerConnect.ExecuteSql(tmpSqlParams);
    }

    /// <summary>
    /// Updates event attributes.
    /// </summary>
    public static void UpdateEventCurrentAttendeeAttribute(EventCommunityAttributeCurrentModel model) {

      string spName = "dbo.spuCommunityEventsCurrentAttribute";

      var sqlParams = GetRenvivikSqlParameters(spName);

      // The event, attribute and member identifiers come first; the remaining fields are the
      // values written for that attribute.
      sqlParams.AddParamItem("@EventsSeq", model.EventsSeq);
      sqlParams.AddParamItem("@EventAttributesSeq", model.EventAttributesSeq);
      sqlParams.AddParamItem("@ID", model.ID);
      sqlParams.AddParamItem("@Quantity", model.Quantity);
      sqlParams.AddParamItem("@Comment", model.Comment);
      sqlParams.AddParamItem("@Flag", model.Flag);
      sqlParams.AddParamItem("@ExtendedCost", model.ExtendedCost);
      // The model's AdditionalQuantity is sent as @AdditionalEventTickets, the same parameter name
      // the attendee update uses for its ticket count.
      sqlParams.AddParamItem("@AdditionalEventTickets", model.AdditionalQuantity);

      RenvivikSqlServerConnect.ExecuteSql(sqlParams);
    }
    #endregion

  }
}
