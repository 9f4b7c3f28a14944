/*
 * Plain data holders for purchase orders. A search model treats any ID below 1 as "not set". An
 * email model carries subject, body and order identifiers. A requisition model pairs one order
 * header with an array of line items. The order model carries header, creditor, ordering and
 * authorisation fields. None of the classes validates or links its values, apart from the search
 * model's ID normalisation.
 */
namespace Renvivik.Model
{
    using System;

    /// <summary>
    /// Each nullable ID getter maps values below 1 to null and returns other values unchanged, so a
    /// 0 or negative value coming from a form reads as "no value". The stored field keeps the raw
    /// value.
    /// </summary>
    public class PurchaseOrderSearchModel
    {
        private int? _requisitionNumber;
        private int? _OrderNumber;
        private int? _orderedByID;
        private int? _creditorID;

        /// <summary>
        /// Example: setting 0 or -5 reads back as null, 42 reads back as 42, and null stays null.
        /// </summary>
        public int? OrderNumber
        {
            get { return (_OrderNumber.HasValue && _OrderNumber < 1) ? null : _OrderNumber; }
            set { _OrderNumber = value; }
        }

        public int? CreditorID
        {
            get { return (_creditorID.HasValue && _creditorID < 1) ? null : _creditorID; }
            set { _creditorID = value; }
        }

        public int? RequisitionNumber
        {
            get { return (_requisitionNumber.HasValue && _requisitionNumber < 1) ? null : _requisitionNumber; }
            set { _requisitionNumber = value; }
        }

        public int? OrderedByID
        {
            get { return (_orderedByID.HasValue && _orderedByID < 1) ? null : _orderedByID; }
            set { _orderedByID = value; }
        }

        public string OrderDate { get; set; }
        public string BusinessUnit { get; set; }
        public string RequiredDate { get; set; }
        public string GLSubAllocation { get; set; }
        public string OrderStatus { get; set; }
        public string OrderLineStatus { get; set; }
        public string Printed { get; set; }

        public string OrderdByCommentLIKE { get; set; }

        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public string Company { get; set; }
        public string Surname { get; set; }
        public string AuthorisationSatus { get; set; }
        public string or { get; set; }
        public string AuthoriserSurname { get; set; }
        public string AuthoriserCommentLIKE { get; set; }
    }

    public class PurchaseOrderRequisitionEmailModel
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public int OrderNumber { get; set; }
        public string OrderStationerySuffix { get; set; }
        public string BusinessUnit { get; set; }
    }

    /// <summary>
    /// Groups one order header with its line items. Neither property is initialised, so both are
    /// null until assigned.
    /// </summary>
    public class PurchaseOrderRequisitionModel
    {
        public PurchaseOrderModel PurchaseOrderData { get; set; }
        public PurchaseOrderLineItemModel[] LineItemsData { get; set; }
    }

    /// <summary>
    /// Order and required dates are nullable DateTime values, while CreatedDate and ModifiedDate
    /// are held as strings, so callers format and parse those two themselves.
    /// </summary>
    public class PurchaseOrderModel
    {
        private DateTime? _orderDate;
        private DateTime? _requiredDate;

        public DateTime? OrderDate { get { return _orderDate; } set { _orderDate = value; } }
        public DateTime? RequiredDate { get { return _requiredDate; } set { _requiredDate = value; } }

        public int OrderNumber { get; set; }
        public string BusinessUnit { get; set; }
        public string OrderType { get; set; }
        public int? RequisitionNumber { get; set; }
        public string DeliveryPoint { get; set; }
        public string GL { get; set; }
        public string GLSubAllocation { get; set; }
        public string Urgency { get; set; }
        public bool PrintPricesFlag { get; set; }
        public bool PricesIncludeTaxes { get; set; }
        public string Currency { get; set; }
        public string Status { get; set; }
        public string NotifyBy { get; set; }
        public string OrderHeader { get; set; }
        public string orderTrailer { get; set; }
        public string EmailOverride { get; set; }
        public int CreditorID { get; set; }
        public string CreditorName { get; set; }
        public string CreditorAddress { get; set; }
        public string CreditorPhone { get; set; }
        public string CreditorMobile { get; set; }
        public string CreditorEmail { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public string ModifiedDate { get; set; }
        public int OrderedByID { get; set; }
        public string OrderedByName { get; set; }
        public string OrderedByComment { get; set; }
        public int AuthoriserID { get; set; }
        public string AuthoriserName { get; set; }
        public string AuthStatus { get; set; }
        public string AuthoriedByComment { get; set; }
        public string lineItems { get; set; }
        public bool OrderPricesIncludeTaxFlag { get; set; }
        public DateTime? PurchaseOrdersRequisitionHoldDate { get; set; }
    }
}
