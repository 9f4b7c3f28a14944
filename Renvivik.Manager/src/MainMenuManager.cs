/*
 * Declares a callback signature that receives a DevExpress ASPxMenu after menu creation.
 */
using DevExpress.Web;

namespace Renvivik.Manager
{
    public delegate void TOnMainMenuCreated(ASPxMenu aspxMenu);
}
