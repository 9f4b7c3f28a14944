/*
 * Purchase-order data access for the finance stored procedures, as one part of the static
 * DataAccessManager class. Every method follows the same path: it builds a parameter set for one
 * finance procedure with GetRenvivikSqlParamsFinance, adds named values from its arguments or a
 * model, and then runs it. Reads go through GetSqlDataTable or GetSqlDataSet, and writes go
 * through ExecuteSQL. Where a procedure hands back a new key or a message, the method reads that
 * output parameter only after execution. The class keeps no state of its own here; the only
 * outside input is the session login used for GL security. Requisition holds are keyed by Seq,
 * which SavePurchaseOrdersRequisition produces and the update and by-Seq lookup consume.
 */
using System;
using System.Data;
using log4net;
using Renvivik.Common;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Model;
using System.Data.SqlClient;
using Renvivik.Utilities;

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        /// <summary>
        /// Parameterless overload for callers that want the lookup in its default form; it forwards
        /// a fixed flag of -1 to the overload below.
        /// </summary>
        public static DataTable GetLookupRefPurchOrdDetailsStatusTable()
        {
            return GetLookupRefPurchOrdDetailsStatusTable(-1); //returns default to include "Not selected" item
        }
        /// <summary>
        /// The flag is nullable, so a caller may also pass null; the procedure decides how null and
        /// other values shape the returned rows.
        /// </summary>
        public static DataTable GetLookupRefPurchOrdDetailsStatusTable(int? IncludeNotSelectedFlag)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.LookupRefPurchOrdDetailsStatus");

            parms.AddParamItem("@IncludeNotSelectedFlag", IncludeNotSelectedFlag);

            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// Convenience overload that always sends 0 as the ID, so the ledger lookup for the year is
        /// filtered only by the year argument at this level.
        /// </summary>
        public static DataTable GetGeneralLedger(int glYear)
        {
            return (GetGeneralLedger(glYear, 0));
        }

        /// <summary>
        /// Both values are passed straight through; this method does no range checking on the year
        /// or ID, and any filtering is done inside the procedure.
        /// </summary>
        public static DataTable GetGeneralLedger(int glYear, int id)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.LookupGeneralLedger");

            parms.AddParamItem("@GLYear", glYear);
            parms.AddParamItem("@ID", id);

            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// The result depends on who is logged in, because the login name is read from the current
        /// session model on every call rather than passed in by the caller.
        /// </summary>
        public static DataTable GetConfigGLSecurity()
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spsConfigGLSecurity");

            parms.AddParamItem("@LoginName", GetSessionModel().LoginName);

            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// The email table comes back with its fields already replaced by the procedure. The order
        /// number and business unit code together select which order's email is built.
        /// </summary>
        public static DataTable GetPurchaseOrderEmail(int orderNumber, string businessUnitCode)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spsPOEmailWithReplacedFields");

            parms.AddParamItem("@OrderNumber", orderNumber);
            parms.AddParamItem("@BusinessUnitCode", businessUnitCode);

            return GetSqlDataTable(parms); //return the replaced email table
        }

        /// <summary>
        /// Both the current and the new creditor IDs are sent, so the caller must know the order's
        /// present creditor as well as the one it wants to change to.
        /// </summary>
        public static void UpdatePurchaseOrderChangeCreditor(int orderNumber, int currentCreditor, int newCreditor)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spuPurchaseOrderChangeCreditor");

            parms.AddParamItem("@PurchaseOrderID", orderNumber);
            parms.AddParamItem("@CurrentCreditorID", currentCreditor);
            parms.AddParamItem("@NewCreditorID", newCreditor);

            ExecuteSQL(parms);
        }

        /// <summary>
        /// Sets the printed flag for one order to the given value; passing false sends false rather
        /// than skipping the update.
        /// </summary>
        public static void UpdatePurchaseOrderOrderPrintedFlag(int orderNumber, bool orderPrintedFlag)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spuPurchaseOrderOrderPrintedFlag");

            parms.AddParamItem("@OrderNumber", orderNumber);
            parms.AddParamItem("@OrderPrintedFlag", orderPrintedFlag);

            ExecuteSQL(parms);
        }
        
        /// <summary>
        /// Writes the header fields of an existing order identified by OrderNumber. It does not
        /// touch line items, the creditor or the business unit, which have their own procedures in
        /// this file.
        /// </summary>
        public static void UpdatePurchaseOrderGeneralDetails(PurchaseOrderModel model)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spuPurchaseOrder");

            parms.AddParamItem("@PurchaseOrderID", model.OrderNumber);
            parms.AddParamItem("@OrderType", model.OrderType);
            parms.AddParamItem("@OrderDate", model.OrderDate);
            parms.AddParamItem("@RequisitionNumber", model.RequisitionNumber);
            parms.AddParamItem("@DeliveryPoint", model.DeliveryPoint);
            // When RequiredDate is null, DBNull.Value is added explicitly so the column is written
            // as SQL NULL.
            if (model.RequiredDate == null) //param is set to allow nulls, however intellisense complains
                parms.AddParamItem("@RequiredDate", DBNull.Value);
            else
                parms.AddParamItem("@RequiredDate", model.RequiredDate);
            parms.AddParamItem("@GLSubAllocationCode", model.GLSubAllocation);
            parms.AddParamItem("@Urgency", model.Urgency);
            parms.AddParamItem("@Status", model.Status);
            parms.AddParamItem("@ForeignCurrencyCode", model.Currency);
            parms.AddParamItem("@AuthoriserID", model.AuthoriserID);
            parms.AddParamItem("@OrderedByComment", model.OrderedByComment);
            parms.AddParamItem("@AuthoriserComment", model.AuthoriedByComment);
            parms.AddParamItem("@AuthorisationStatus", model.AuthStatus);
            parms.AddParamItem("@OrderHeader", model.OrderHeader);
            parms.AddParamItem("@OrderTrailer", model.orderTrailer);
            parms.AddParamItem("@OrderPricesIncludeTaxFlag", model.PricesIncludeTaxes);

            ExecuteSQL(parms);
        }

        /// <summary>
        /// Only the order number is sent; all tax arithmetic for the order's detail lines happens
        /// inside the procedure.
        /// </summary>
        public static void UpdatePurchaseOrderDetailTaxAmounts(int purchaseOrderNumber)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spuPurchaseOrderDetailTaxAmounts");

            parms.AddParamItem("@OrderNumber", purchaseOrderNumber);

            ExecuteSQL(parms);
        }

        /// <summary>
        /// Creates the order header and its line items in a single call. The lines travel as one
        /// XML value, so the procedure receives header and lines together, and the new order number
        /// is returned through the out parameter.
        /// </summary>
        public static void CreateNewPurchaseOrder(PurchaseOrderModel model, out int PurchaseOrderID)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spiPurchaseOrders");

            parms.AddParamItem("@BusinessUnitCode", model.BusinessUnit);
            parms.AddParamItem("@CreditorID", model.CreditorID);
            parms.AddParamItem("@OrderType", model.OrderType);
            parms.AddParamItem("@OrderDate", model.OrderDate);
            parms.AddParamItem("@RequisitionNumber", model.RequisitionNumber);
            parms.AddParamItem("@DeliveryPoint", model.DeliveryPoint);
            // Only a date later than 1/01/0001 is sent. That string parses to the earliest
            // DateTime, which equals an unset default(DateTime), so an unset date becomes
            // DBNull.Value instead of that minimum date. If RequiredDate is nullable, a null also
            // lands in the else branch, because a lifted comparison with null is false.
            if (model.RequiredDate > Convert.ToDateTime("1/01/0001 12:00:00 AM"))
                parms.AddParamItem("@RequiredDate", model.RequiredDate);
            else
                parms.AddParamItem("@RequiredDate", DBNull.Value);
            parms.AddParamItem("@GLSubAllocationCode", model.GLSubAllocation);
            parms.AddParamItem("@GLCode", model.GL);
            parms.AddParamItem("@Urgency", model.Urgency);
            parms.AddParamItem("@PrintPricesFlag", model.PrintPricesFlag);
            parms.AddParamItem("@OrderHeader", model.OrderHeader);
            parms.AddParamItem("@OrderTrailer", model.orderTrailer);
            parms.AddParamItem("@OrderedByID", model.OrderedByID);
            parms.AddParamItem("@PurchaseOrderNotifyMethod", model.NotifyBy);
            parms.AddParamItem("@EmailOverride", model.EmailOverride);
            parms.AddParamItem("@OrderedByComment", model.OrderedByComment);
            parms.AddParamItem("@LineItemsXML", model.lineItems); //process xml line items in stored procedure
            parms.AddParamItem("@OrderPricesIncludeTaxFlag", model.OrderPricesIncludeTaxFlag);
            // Added as an output parameter with no input value; the procedure fills it with the
            // number of the order it created.
            parms.AddParamItem("@OrderNumber", null, ParameterDirection.Output);

            ExecuteSQL(parms);
            // The output is read only after ExecuteSQL returns, because an output parameter holds
            // its value only once the procedure has run. IToInt is given -1 as its argument when
            // converting the value.
            PurchaseOrderID = parms.OutputParamValue("@OrderNumber").IToInt(-1);
        }

        /// <summary>
        /// Takes just the order number; the procedure determines the authorisation status from data
        /// already stored for that order.
        /// </summary>
        public static void UpdatePurchaseOrderAuthorizationStatus(int purchaseOrderNumber)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spuPurchaseOrderAuthorisationStatus");

            parms.AddParamItem("@OrderNumber", purchaseOrderNumber);

            ExecuteSQL(parms);
        }

        //V8.6 Feature#Purchase Order Requisition
        public static void SavePurchaseOrdersRequisition(PurchaseOrderModel model, out int seq)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spiPurchaseOrdersRequisitionHold");

            parms.AddParamItem("@BusinessUnitCode", model.BusinessUnit);
            parms.AddParamItem("@CreditorID", model.CreditorID);
            parms.AddParamItem("@OrderType", model.OrderType);
            parms.AddParamItem("@OrderDate", model.OrderDate);
            parms.AddParamItem("@RequisitionNumber", model.RequisitionNumber);
            parms.AddParamItem("@DeliveryPoint", model.DeliveryPoint);
            // Same rule as in CreateNewPurchaseOrder: an unset date equal to DateTime.MinValue is
            // stored as NULL rather than as that minimum date.
            if (model.RequiredDate > Convert.ToDateTime("1/01/0001 12:00:00 AM"))
                parms.AddParamItem("@RequiredDate", model.RequiredDate);
            else
                parms.AddParamItem("@RequiredDate", DBNull.Value);
            parms.AddParamItem("@GLCode", model.GL);
            parms.AddParamItem("@GLSubAllocationCode", model.GLSubAllocation);
            parms.AddParamItem("@Urgency", model.Urgency);
            parms.AddParamItem("@PrintPricesFlag", model.PrintPricesFlag);

            parms.AddParamItem("@OrderPricesIncludeTaxFlag", model.OrderPricesIncludeTaxFlag);
            parms.AddParamItem("@OrderHeader", model.OrderHeader);
            parms.AddParamItem("@OrderTrailer", model.orderTrailer);
            parms.AddParamItem("@OrderedByID", model.OrderedByID);
            parms.AddParamItem("@PurchaseOrderNotifyMethod", model.NotifyBy);
            parms.AddParamItem("@EmailOverride", model.EmailOverride);
            parms.AddParamItem("@OrderedByComment", model.OrderedByComment);
            parms.AddParamItem("@LineItemsXML", model.lineItems); //process xml line items in stored procedure
            // The output is declared with a null value, and the procedure fills it with the key of
            // the hold row it inserted.
            parms.AddParamItem("@Seq", null, ParameterDirection.Output);

            ExecuteSQL(parms);
            seq = parms.OutputParamValue("@Seq").IToInt(-1);
        }

        public static void UpdatePurchaseOrdersRequisition(PurchaseOrderModel model, int seq)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spuPurchaseOrdersRequisitionHold");

            parms.AddParamItem("@BusinessUnitCode", model.BusinessUnit);
            parms.AddParamItem("@CreditorID", model.CreditorID);
            parms.AddParamItem("@OrderType", model.OrderType);
            parms.AddParamItem("@OrderDate", model.OrderDate);
            parms.AddParamItem("@RequisitionNumber", model.RequisitionNumber);
            parms.AddParamItem("@DeliveryPoint", model.DeliveryPoint);
            parms.AddParamItem("@ForeignCurrencyCode", model.Currency);

            // The required date is handled the same way as on insert, so an unset date stays NULL
            // on update as well.
            if (model.RequiredDate > Convert.ToDateTime("1/01/0001 12:00:00 AM"))
                parms.AddParamItem("@RequiredDate", model.RequiredDate);
            else
                parms.AddParamItem("@RequiredDate", DBNull.Value);
            parms.AddParamItem("@GLCode", model.GL);
            parms.AddParamItem("@GLSubAllocationCode", model.GLSubAllocation);
            parms.AddParamItem("@Urgency", model.Urgency);
            parms.AddParamItem("@PrintPricesFlag", model.PrintPricesFlag);
            parms.AddParamItem("@OrderPricesIncludeTaxFlag", model.OrderPricesIncludeTaxFlag);
            parms.AddParamItem("@OrderHeader", model.OrderHeader);
            parms.AddParamItem("@OrderTrailer", model.orderTrailer);
            parms.AddParamItem("@OrderedByID", model.OrderedByID);
            parms.AddParamItem("@PurchaseOrderNotifyMethod", model.NotifyBy);
            parms.AddParamItem("@EmailOverride", model.EmailOverride);
            parms.AddParamItem("@OrderedByComment", model.OrderedByComment);
            parms.AddParamItem("@LineItemsXML", model.lineItems); //process xml line items in stored procedure
            // Here seq is an input that selects the hold row, unlike the save, where @Seq is an
            // output.
            parms.AddParamItem("@Seq", seq);

            ExecuteSQL(parms);
        }

        public static DataSet GetPurchaseOrdersRequisitionByOrderByID(int orderedByID)
        { 
            var parms = GetRenvivikSqlParamsFinance("finance.spsPurchaseOrdersRequisitionHold");

            parms.AddParamItem("@OrderedByID", orderedByID);

            return GetSqlDataSet(parms);  //V8.6 #Purchase Order Requisition
        }

        /// <summary>
        /// Same procedure as the by-person lookup, filtered instead by the seq that
        /// SavePurchaseOrdersRequisition returned.
        /// </summary>
        public static DataSet GetPurchaseOrdersRequisitionBySeq(int seq)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spsPurchaseOrdersRequisitionHold");

            parms.AddParamItem("@Seq", seq);

            return GetSqlDataSet(parms);  //V8.6 #Purchase Order Requisition
        }

        public static void UpdateLineItem(PurchaseOrderLineItemModel model)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spuPurchaseOrderLineItem");

            parms.AddParamItem("@PurchaseOrderID", model.OrderNumber);
            parms.AddParamItem("@OrderLine", model.OrderLine);
            parms.AddParamItem("@CurrentOrderLine", model.CurrentOrderLine);
            parms.AddParamItem("@Description", model.Description);
            parms.AddParamItem("@ItemCode", model.ItemCode);
            parms.AddParamItem("@SupplierItemCode", model.SupplierItemCode);
            parms.AddParamItem("@GLCode", model.GLCode);
            parms.AddParamItem("@GLSubAllocationCode", model.GLSubAllocationCode);
            parms.AddParamItem("@OrderOrigin", model.OrderOrigin);
            parms.AddParamItem("@Status", model.Status);
            parms.AddParamItem("@QuantityOrdered", model.QuantityOrdered);
            parms.AddParamItem("@UnitCostOrdered", model.UnitCostOrdered);
            parms.AddParamItem("@ExtendedCostOrdered", model.ExtendedCostOrdered);
            parms.AddParamItem("@QuantitySupplied", model.QuantitySupplied);
            parms.AddParamItem("@UnitCostSupplied", model.UnitCostSupplied);
            parms.AddParamItem("@ExtendedCostSupplied", model.ExtendedCostOrdered);
            parms.AddParamItem("@CreditorID", model.Creditor);
            parms.AddParamItem("@InvoiceNumber", model.InvoiceNumber);
            // Invoice and delivery dates are passed as the model holds them, without the DBNull
            // substitution used for RequiredDate on the order header.
            parms.AddParamItem("@InvoiceDate", model.InvoiceDate);
            parms.AddParamItem("@DeliveryDocketNumber", model.DeliveryDocketNumber);
            parms.AddParamItem("@DeliveryDate", model.DeliveryDate);
            parms.AddParamItem("@BackorderedAmount", model.BackorderedAmount);
            parms.AddParamItem("@ReturnType", model.ReturnType);
            parms.AddParamItem("@OriginatingLine", model.OriginatingLine);
            parms.AddParamItem("@CreditorTransactionSeq", model.CreditorTransactionSeq);
            parms.AddParamItem("@PostingNumber", model.PostingNumber);
            parms.AddParamItem("@PostingSource", model.PostingSource);
            parms.AddParamItem("@TaxCode", model.TaxCode);
            parms.AddParamItem("@TaxAmountOrdered", model.TaxAmountOrdered);
            parms.AddParamItem("@TaxAmountSupplied", model.TaxAmountSupplied);
            parms.AddParamItem("@RootOriginatingLine", model.RootOriginatingLine);
            parms.AddParamItem("@RootOriginatingLine", model.RootOriginatingLine);

            ExecuteSQL(parms);
        }

        /// <summary>
        /// Inserts one detail line on an order already identified by model.OrderNumber, so that
        /// order must exist before this is called.
        /// </summary>
        public static void CreateLineItem(PurchaseOrderLineItemModel model)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spiPurchaseOrderLineItem");

            // CreateNewPurchaseOrder instead sends its lines as XML; this method adds a single
            // line with every column given as its own parameter.
            parms.AddParamItem("@PurchaseOrderID", model.OrderNumber);
            parms.AddParamItem("@OrderLine", model.OrderLine);
            parms.AddParamItem("@Description", model.Description);
            parms.AddParamItem("@ItemCode", model.ItemCode);
            parms.AddParamItem("@SupplierItemCode", model.SupplierItemCode);
            parms.AddParamItem("@GLCode", model.GLCode);
            parms.AddParamItem("@GLSubAllocationCode", model.GLSubAllocationCode);
            parms.AddParamItem("@OrderOrigin", model.OrderOrigin);
            parms.AddParamItem("@Status", model.Status);
            parms.AddParamItem("@QuantityOrdered", model.QuantityOrdered);
            parms.AddParamItem("@UnitCostOrdered", model.UnitCostOrdered);
            parms.AddParamItem("@ExtendedCostOrdered", model.ExtendedCostOrdered);
            parms.AddParamItem("@QuantitySupplied", model.QuantitySupplied);
            parms.AddParamItem("@UnitCostSupplied", model.UnitCostSupplied);
            parms.AddParamItem("@ExtendedCostSupplied", model.ExtendedCostOrdered);
            parms.AddParamItem("@CreditorID", model.Creditor);
            parms.AddParamItem("@InvoiceNumber", model.InvoiceNumber);
            parms.AddParamItem("@InvoiceDate", model.InvoiceDate);
            parms.AddParamItem("@DeliveryDocketNumber", model.DeliveryDocketNumber);
            parms.AddParamItem("@DeliveryDate", model.DeliveryDate);
            parms.AddParamItem("@BackorderedAmount", model.BackorderedAmount);
            parms.AddParamItem("@ReturnType", model.ReturnType);
            parms.AddParamItem("@OriginatingLine", model.OriginatingLine);
            parms.AddParamItem("@CreditorTransactionSeq", model.CreditorTransactionSeq);
            parms.AddParamItem("@PostingNumber", model.PostingNumber);
            parms.AddParamItem("@PostingSource", model.PostingSource);
            parms.AddParamItem("@TaxCode", model.TaxCode);
            parms.AddParamItem("@TaxAmountOrdered", model.TaxAmountOrdered);
            parms.AddParamItem("@TaxAmountSupplied", model.TaxAmountSupplied);
            parms.AddParamItem("@RootOriginatingLine", model.RootOriginatingLine);

            ExecuteSQL(parms);
        }

        /// <summary>
        /// Returns the status history rows for one order, read through a single procedure call.
        /// </summary>
        public static DataTable GetPurchOrderStatusHistoryDatatable(int orderID)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spsPurchaseOrderStatusHistory");
            parms.AddParamItem("@OrderID", orderID);
            return GetSqlDataTable(parms);
        }

        /// <summary>
        /// The line number comes first in this method's signature but is added second. Values are
        /// bound by parameter name, so the add order does not matter, but callers must still pass
        /// the line before the order number.
        /// </summary>
        public static void DeletePurchaseOrderLineItem(int orderLine, int orderNumber)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spdPurchaseOrderDetails");

            parms.AddParamItem("@OrderNumber", orderNumber);
            parms.AddParamItem("@OrderLine", orderLine);

            ExecuteSQL(parms);
        }

        /// <summary>
        /// Deletes an order and returns the procedure's text message instead of throwing or
        /// returning a flag, so callers must inspect the string to learn the outcome.
        /// </summary>
        public static string DeletePurchaseOrder(int purchaseOrderNumber)
        {
            var parms = GetRenvivikSqlParamsFinance("finance.spdPurchaseOrders");
            
            parms.AddParamItem("@OrderNumber", purchaseOrderNumber);
            // False is sent for the verify flag, so this call runs the delete procedure rather
            // than asking it only to check.
            parms.AddParamItem("@VerifyOnlyFlag", false);
            parms.AddParamItem("@Message", null, ParameterDirection.Output);
  
            ExecuteSQL(parms);

            // The message is read after execution, when the procedure has set the output value,
            // and is converted with ToString before being returned.
            return parms.OutputParamValue("@Message").ToString();
        }
    }
}
