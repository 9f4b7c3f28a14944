/*
 * Serves a student photo as JPEG from an HTTP handler. The id query value must parse to an integer
 * and pass CommunityManager.IsFamilyMember. Otherwise the session's selected community is reset to
 * the logged-in user and an invalid id error is reported. The photo comes from the session's
 * CurrentStudentID rather than from id, and nothing is written when that record has no photo.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using Renvivik.Extensions;
using Renvivik.Utilities;
using Renvivik.CalnoNor.Web;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
	public  class showpic : SynHttpHandler
	{
        protected override void DoProcessRequest(HttpContext context)
        {
            base.DoProcessRequest(context);

            try
            {
                int communityID = ObjectX.IToInt(PageManager.GetQueryStringValue("id"), -1);
                if (communityID == -1)
                {
                    throw new Exception("Error, incorrect community id.");
                }
                if (!CommunityManager.IsFamilyMember(communityID))
                {
                    // default to the logged in user
                    // if the selected community is not valid
                    SynComPortSessionManager.Model.SelectedCommunityID = LoginManager.GetUserID();
                    ExceptionManager.HandleException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.InvalidID  , ObjectX.IToString(communityID)));
                }
                else
                {
                    int studentCommunityId = SynComPortSessionManager.Model.CurrentStudentID;
                    if (CommunityManager.GetCommunityHasPhotoFlag(studentCommunityId))
                    {
                        Response.ContentType = "image/JPEG";
                        byte[] binaryData = CommunityManager.GetCommunityPhoto(studentCommunityId);
                        Response.BinaryWrite(binaryData);
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                ExceptionManager.HandleException(ex.Message);
            }
            Response.End();
        }     
	}
}
