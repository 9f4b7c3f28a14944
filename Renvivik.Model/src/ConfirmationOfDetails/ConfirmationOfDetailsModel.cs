/*
 * Data carriers for confirmation of details: a view model with open confirmations held in a
 * DataTable, a filter, and request shapes for bulk and single confirmations.
 */
using System;
using System.Data;

namespace Renvivik.Model.ConfirmationOfDetails
{
    public class ConfirmationOfDetailsModel
  {
    public DataTable OpenConfirmations {get;set;}
    public string Message {get;set;}
    public bool IsStudentFlag {get;set;}
    public bool IsContactFlag {get;set;}
  }

  public class ConfirmationFilterModel
  {
    public int ConfirmeeID { get; set; }
    /// <summary>
    /// Flag IDs travel as one string rather than a collection; this class does not parse its
    /// format.
    /// </summary>
    public string ConfirmationFlagIDList { get; set; }
    /// <summary>
    /// FromDate and ToDate are strings, so no date validation happens here.
    /// </summary>
    public string FromDate { get; set; }
    public string ToDate { get; set; }
  }

  public class NewBulkConfirmationModel
  {
    public int ConfirmeeID { get; set; }
    public string ConfirmationFlagIDList { get; set; }
    public int ConfirmedBy { get; set; }
    public DateTime ConfirmedDate { get; set; }
    public int ModifiedBy { get; set; }
    public string ManualReason { get; set; }
  }

  public class NewConfirmationModel
  {
    public int ConfirmeeID { get; set; }
    public int ConfirmationFlagID { get; set; }
    public int ConfirmedBy { get; set; }
    public int ModifiedBy { get; set; }
    public string ManualReason { get; set; }
    public string Snapshot { get; set; }
  }
}
