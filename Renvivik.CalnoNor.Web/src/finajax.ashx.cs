/*
 * Handles an AJAX request that saves a debtor's instalment frequency and answers with JSON. The
 * action query value selects the operation. For saveInstallmentFrequency, the submitted code is
 * checked against the lookup table, the debtor ID and debtor student ID are read from session, the
 * update goes through DebtorManager, and the code is cached in session. Any failure sets err to
 * "1" and adds the failure's message. The finally block always writes the dictionary as the
 * response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{ // http://localhost/intranetdev/finajax.ashx?action=saveInstallmentFrequency&installmentFrequencyCode=W
  public class finajax : System.Web.UI.Page
  {
    // main action
    private enum TAction
    {
      saveInstallmentFrequency,
    }

    private const string __q_InstallmentFrequencyCode = "installmentFrequencyCode";

    private const string __q_Action = "action";

    protected void Page_Load(object sender, EventArgs e)
    {
      var result = new Dictionary<string, string>();
      result.Add("err", "0");

      try
      {
        HttpRequest request = HttpContext.Current.Request;


        // Enum.Parse matches names case-sensitively and throws on a missing or unknown action;
        // such a request is answered with err "1".
        TAction aAction = (TAction)Enum.Parse(typeof(TAction), request[__q_Action]);


        switch (aAction)
        {
          case TAction.saveInstallmentFrequency:
            string aInstallmentFrequencyCode = request[__q_InstallmentFrequencyCode].IToString("");


            // Validate submitted item code against lookup
            DataTable aLookupFrequency = DebtorManager.GetLookupInstalmentFrequency();
            if (!aLookupFrequency.IGotRows())
            {
              throw new Exception("Data table for lookup is empty.");
            }

            // A code that is not in the lookup's Code column is rejected before any session value
            // is read.
            if (aLookupFrequency.ILookup<string>("Code", aInstallmentFrequencyCode) == null)
            {
              throw new Exception("Code '{0}' is not found in lookup table.".IFormat(aInstallmentFrequencyCode));
            }

            // Get debtor info (we must have Debtor ID and Student ID)
            int aDebtorId = Session["8170B278-6561-460E-8CAE-9E2DCD000401"].IToInt(-1);
            if (aDebtorId < 0)
            {
              throw new Exception("Debtor ID '{0}' is not valid".IFormat(aDebtorId));
            }

            // Get debtor info (we must have Debtor ID and Student ID)
            int aDebtorStudentId = Session["49F1EC98-455B-4FCB-A4C3-8393996BA563"].IToInt(-1);
            if (aDebtorStudentId < 0)
            {
              throw new Exception("Debtor Student ID '{0}' is not valid".IFormat(aDebtorStudentId));
            }


            // Do update
            string aApiErrorMessage = "";
            DebtorManager.UpdateDebtorInstalmentFreq(aDebtorId, aDebtorStudentId, aInstallmentFrequencyCode, out aApiErrorMessage);


            // The update reports failure through its out message rather than by throwing, so a
            // non-empty message is turned into an exception here.
            if (!aApiErrorMessage.IIsNullOrEmpty(true))
            {
              throw new Exception(aApiErrorMessage);
            }

            // Cache value to Session
            string aSessionKeyName = "569B6C34-3A1E-4586-8902-B522E86725A9" + aDebtorId.ToString() + aDebtorStudentId.ToString();
            Session[aSessionKeyName] = aInstallmentFrequencyCode;

            // End Case
            break;


          default:
            break;
        }
        // Report on success (just err flag, no message)
      }
      catch (Exception ex)
      {
        result["err"] = "1";
        result.Add("errorMessage", ex.Message);
      }
      finally
      {
        // make sure cache is off
        Response.Expires = -1;

        Response.ContentType = "application/json";
        Response.Write(result.IToJSON());
        Response.End();
      }
    }
  }
}
