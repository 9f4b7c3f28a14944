/*
 * Defines plain data models for purchase order lines, stock and creditor searches, tax and price
 * calculation, general ledger queries, requisition loading and report criteria. Most classes only
 * hold values, and no state is shared between them. The little logic there is sits in getters and
 * small methods. ValidateLineItem checks the order keys, and the CreditorID and ID getters report
 * any value below 1 as null. ReportDetailsClass can clear its fields and turn an empty integer
 * criterion into null. ReportCriteriaModel wraps private fields in plain get and set properties.
 */
using System;
using Renvivik.Common;
using Renvivik.Attributes;

namespace Renvivik.Model
{
    #region FinanceAndAssetsModels
    /// <summary>
    /// Holds one purchase order line, with the ordered and supplied quantities and costs side by
    /// side. The extended costs are stored as given; this class does not derive them from quantity
    /// and unit cost.
    /// </summary>
    public class PurchaseOrderLineItemModel
    {
        public int OrderNumber { get; set; }
        public int OrderLine { get; set; }
        public int CurrentOrderLine { get; set; }
        public DateTime? RequiredDate { get; set; }
        public string Description { get; set; }
        public string ItemCode { get; set; }
        public string SupplierItemCode { get; set; }
        public string GLCode { get; set; }
        public string GLSubAllocationCode { get; set; }
        public string Status { get; set; }
        public decimal? QuantityOrdered { get; set; }
        public decimal? UnitCostOrdered { get; set; }
        public decimal? ExtendedCostOrdered { get; set; }
        public decimal? QuantitySupplied { get; set; }
        public decimal? UnitCostSupplied { get; set; }
        public decimal? ExtendedCostSupplied { get; set; }
        public int? InvoiceNumber { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public int? DeliveryDocketNumber { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public int? PostingNumber { get; set; }
        public string PostingSource { get; set; }
        public int? Creditor { get; set; }
        public int? BackorderedAmount { get; set; }
        public string ReturnType { get; set; }
        public int? OriginatingLine { get; set; }
        public int? CreditorTransactionSeq { get; set; }
        public int? RootOriginatingLine { get; set; }
        public decimal? TaxAmountOrdered { get; set; }
        public string TaxCode { get; set; }
        public string TaxAmountSupplied { get; set; }
        public string OrderOrigin { get; set; }
        public bool TaxCodeFixedFlag { get; set; }

        /// <summary>
        /// Only OrderNumber and OrderLine are checked, and both must be above zero. Because int
        /// defaults to 0, a new instance reports false until both are set. For example, OrderNumber
        /// 1200 with OrderLine 0 gives false.
        /// </summary>
        public bool ValidateLineItem
        {
            get
            {
                if (OrderNumber > 0 && OrderLine > 0)
                {
                    return true;
                }
                return false;
            }
        }
    
        public bool RequiresSubAllocationFlag { get; set; }
        public decimal? UnitCost { get; set; }
        public bool IsQuantityDecimal { get; set; }
    }

    public class StockItemSearchModel
    {
        /// <summary>
        /// Three-state filter value used by the search options below.
        /// </summary>
        public enum YesNoIgnore
        {
            Y,
            N,
            I
        }

        YesNoIgnore _InStockItems = YesNoIgnore.I;
        YesNoIgnore _IncludeConsignmentStock = YesNoIgnore.N;
        /// <summary>
        /// The setter stores the raw value here, so this field can hold 0 or a negative number
        /// while the property reports null.
        /// </summary>
        int? _CreditorID;

        public string BusinessUnit { get; set; }
        public string ItemLookup { get; set; }
        public string Description { get; set; }
        public string ItemCode { get; set; }
        public string Category { get; set; }
        public string size { get; set; }
        public string barCode { get; set; }
        public string CreditorName { get; set; }
        // if the creditor ID is less than 1 then return null otherwise return the creditor ID
        public int? CreditorID
        {
            get
            {
                // The lifted comparison null < 1 is false, so a null field is returned as null. A
                // value of 0 or -5 becomes null, while 7 is returned as 7.
                return (this._CreditorID < 1) ? null : this._CreditorID;
            }
            set
            {
                this._CreditorID = value;
            }
        }
        public string CreditorPayeeName { get; set; }
        public string LoginName { get; set; }
        public YesNoIgnore InStockItems
        {
            get
            {
                return this._InStockItems;
            }
            set
            {
                this._InStockItems = value;
            }
        }
        public YesNoIgnore IncludeConsignmentStock
        {
            get
            {
                return this._IncludeConsignmentStock;
            }
            set
            {
                this._IncludeConsignmentStock = value;
            }
        }
        /// <summary>
        /// This property has no initializer, so it starts at the enum's zero value, which is Y,
        /// unlike the two properties above.
        /// </summary>
        public YesNoIgnore IncludeActiveStock { get; set; }
    }

    public class CreditorSeachModel
    {
        private int? _ID;
        public int? ID
        {
            get
            {
                
                // Same mapping as CreditorID: a null, 0 or negative stored value is reported as
                // null, and any value from 1 up is returned unchanged.
                return (this._ID < 1) ? null : this._ID;
            }
            set
            {
                this._ID = value;
            }
        }
        public string creditor { get; set; }
        public string ABN { get; set; }
        public bool SupplierStaffApprovedFlag { get; set; }
        /// <summary>
        /// Plain int, so an unset value reads as 0 and is not mapped to null the way ID is.
        /// </summary>
        public int OrderedByID { get; set; }
    }

    /// <summary>
    /// class to be used as the model for the WebMethod function: GetCalcTaxAndExtendedPrice
    /// </summary>
    public class GetCalcTaxAndExtendedPriceModel
    {
        public bool PricesIncludeTaxFlag { get; set; }
        public bool InclExclTaxFlag { get; set; }
        public decimal QuantitySold { get; set; }
        public decimal UnitPrice { get; set; }
        public string OriginalTaxCode { get; set; }
        public string TaxCode { get; set; }
        public string Discount1AmountIn { get; set; }
        public string Discount1PercentIn { get; set; }
        public string Discount2AmountIn { get; set; }
        public string Discount2PercentIn { get; set; }
        /// <summary>
        /// The Out properties are result slots kept as strings. Nothing in this class fills them.
        /// </summary>
        public string OutTaxAmount { get; set; }
        public string OutTaxFreePrice { get; set; }
        public string OutExtendedPrice { get; set; }
        public string OutTaxAmountInclOrExcl { get; set; }
        public string OutTaxFreePriceInclOrExcl { get; set; }
        public string OutExtendedPriceInclOrExcl { get; set; }
        public string OutDiscount1AmountOut { get; set; }
        public string OutDiscount2AmountOut { get; set; }
    }
    /// <summary>
    /// Filter values for a general ledger purchase order query; the three flags are independent
    /// booleans with no defaults beyond false.
    /// </summary>
    public class PurchaseOrderGeneralLedgerModel
    {
        public string GLCode { get; set; }
        public int GLYear { get; set; }
        public string BusinessUnitCode { get; set; }
        public bool ShowCompleteOrdersFlag { get; set; }
        public bool ShowIncompleteOrdersFlag { get; set; }
        public bool IncludeRequisitionsFlag { get; set; }
    }

    public class PurchaseOrderRequisitionLoadResultModel
    {
        /// <summary>
        /// Carries the requisition already serialized as a JSON string rather than as an object
        /// graph.
        /// </summary>
        public string PurchaseOrderRequisitionJson { get; set; }
        public string UserPreferenceStartPage { get; set; }
    }
    #endregion FinanceAndAssetsModels

    #region ReportModels
    /// <summary>
    /// Describes one criteria field of a report; ReportSeq ties the field to its report.
    /// </summary>
    public class ReportDetailsClass : IConstructibleCriteriaForSSRS
    {
        public int ReportSeq { get; set; }
        public string FieldName { get; set; }
        public string FieldType { get; set; }
        public string FieldDefault { get; set; }
        public string FieldSelectJoin { get; set; }
        public string FieldSelectOperator { get; set; }
        public string FieldSortOrder { get; set; }
        public string FieldSelectType { get; set; }
        public string FieldReference { get; set; }
        public string OriginalLookupSQL { get; set; }
        public bool MandatoryField { get; set; }
        public bool HasSubstParams { get; set; }

        /// <summary>
        /// Clears every field description, but ReportSeq and GetCriteriaValue are left as they
        /// were, so a reused instance keeps its sequence and delegate.
        /// </summary>
        public void Reset()
        {
            FieldName = "";
            FieldType = "";
            FieldDefault = "";
            FieldSelectJoin = "";
            FieldSelectOperator = "";
            FieldSortOrder = "";
            FieldSelectType = "";
            FieldReference = "";
            OriginalLookupSQL = "";
            MandatoryField = false;
            HasSubstParams = false;
        }
        /// <summary>
        /// Supplied by the caller so the value can be produced when needed; nothing in this class
        /// invokes it.
        /// </summary>
        public Func<string> GetCriteriaValue { get; set; }

        public string GetTextCriteriaValue(string valueToCheck)
        {
            // FieldType must be set before this is called, because ToLower is called on it; after
            // Reset it is an empty string. Lowercasing lets "Integer" match. For an integer field,
            // a null or empty value becomes null. For any other type the value passes through, so
            // "" with type "Text" returns "".
            return FieldType.ToLower() == "integer" && String.IsNullOrEmpty(valueToCheck)? null : valueToCheck;
        }
    }

    /// <summary>
    /// this model has all the required criteria to generated a report independat of application
    /// </summary>
    public class ReportCriteriaModel 
    {
        /// <summary>
        /// Backing fields start as null, and the flag starts as false, until their properties are
        /// set.
        /// </summary>
        string m_UserHTMLEmbeddedReportText;
        string m_ReportName;
        string m_RecordSelectionFormula;
        string m_WindowCaption;
        string m_WindowTarget;
        string m_StudentID;
        string m_UserID;
        bool m_OverwriteRecordSelectionFormulaFlag;


        public string UserHTMLEmbeddedReportText
        {
            get
            {
                return this.m_UserHTMLEmbeddedReportText;
            }
            set
            {
                this.m_UserHTMLEmbeddedReportText = value;
            }
        }

        public string ReportName
        {
            get
            {
                return this.m_ReportName;
            }
            set
            {
                this.m_ReportName = value;
            }
        }


        /// <summary>
        /// Stored exactly as given; this class does not combine it with
        /// OverwriteRecordSelectionFormulaFlag.
        /// </summary>
        public string RecordSelectionFormula
        {
            get
            {
                return this.m_RecordSelectionFormula;
            }
            set
            {
                this.m_RecordSelectionFormula = value;
            }
        }


        public string WindowCaption
        {
            get
            {
                return this.m_WindowCaption;
            }
            set
            {
                this.m_WindowCaption = value;
            }
        }


        public string WindowTarget
        {
            get
            {
                return this.m_WindowTarget;
            }
            set
            {
                this.m_WindowTarget = value;
            }
        }


        public string StudentID
        {
            get
            {
                return this.m_StudentID;
            }
            set
            {
                this.m_StudentID = value;
            }
        }


        public string UserID
        {
            get
            {
                return this.m_UserID;
            }
            set
            {
                this.m_UserID = value;
            }
        }


        /// <summary>
        /// Plain stored flag; no code in this class reads it to change RecordSelectionFormula.
        /// </summary>
        public bool OverwriteRecordSelectionFormulaFlag
        {
            get
            {
                return this.m_OverwriteRecordSelectionFormulaFlag;
            }
            set
            {
                this.m_OverwriteRecordSelectionFormulaFlag = value;
            }
        }


 
    }
    #endregion ReportModels
}
