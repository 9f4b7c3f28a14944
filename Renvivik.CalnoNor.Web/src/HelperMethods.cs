/*
 * Answers display questions for a member-details page about one member, whose ID is fixed in the
 * constructor and used in confirmation filters, menu URLs, contact lookups and parameter
 * substitution. Callers must assign the public lookup dictionaries, the confirmation table and the
 * two field-value objects before calling the methods that read them, because these methods read
 * them without null checks. Visibility and read-only checks build dotted keys and look them up in
 * LuMenuItems or LuFormItems; a missing key means visible and editable. Confirmation checks narrow
 * ConfirmationDetails with DataView row filters on the member ID and a column chosen through
 * FieldNames. Field-value methods prefer an unactioned change over the initial value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Renvivik.Common;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;

namespace Renvivik.CalnoNor.Web
{
    public class HelperMethods
    {
        int __MyDetailsMemeberID;

        /// <summary>
        /// Held as object but read back through a cast to Dictionary&lt;string, FieldChange&gt;, so
        /// assigning any other type makes those casts throw InvalidCastException.
        /// </summary>
        public object InitialFieldValues { get; set; }
        public object UnactionedFieldValues { get; set; }
        public string MenuItemNameSelected { get; set; }
        public DataTable ConfirmationDetails { get; set; }
        public Dictionary<string, MyDetailsManager.FormItem> LuFormItems { get; set; }
        public Dictionary<string, MyDetailsManager.FormItem> LuMenuItems { get; set; }
        public Dictionary<string, string> LuSectionNames { get; set; }
        public Dictionary<string, int> luConfirmationFlags { get; set; }

        /// <summary>
        /// Maps a menu item name to the ConfirmationDetails column that holds that section's
        /// confirmation state; a name not listed here throws KeyNotFoundException in the
        /// confirmation checks.
        /// </summary>
        Dictionary<string, string> FieldNames = new Dictionary<string, string>
        {
            { "personal", "Personal"},
            { "addresses", "Address"},
            { "occupation", "Occupation" },
            { "medical", "Medical" },
            { "immunisationshealthcare", "ImmHC"},
            { "requirements", "Reqs" },
            { "abilities", "Abilities" },
            { "legal", "Legal" },
            { "census", "Census"}
        };


        public HelperMethods(int myDetailsMemberID)
        {
            __MyDetailsMemeberID = myDetailsMemberID;
        }

        /// <summary>
        /// Contains is a substring test on the whole hide or show string. For contactType "A,B"
        /// with hide "A", "A" gives false and "B" gives true, so the result is true: the node is
        /// hidden only when no type escapes the hide list. A show match overrides a hide match for
        /// the same type. If both lists are empty, the first type returns true.
        /// </summary>
        public bool RenderNode(string contactType, string hideContactTypes = "", string showContactTypes = "")
        {
            bool renderFlag = true;
            var delim = contactType.ISplit(',');


            foreach (var ct in delim)
            {
                if (!hideContactTypes.IIsNullOrEmpty())
                    renderFlag = !hideContactTypes.Contains(ct);

                if (!showContactTypes.IIsNullOrEmpty())
                    renderFlag = showContactTypes.Contains(ct) || renderFlag;


                if (renderFlag)
                    break;

            }


            return renderFlag;
        }

        public bool IsMenuItemVisible(string menuID)
        {
            // The trailing dot with no section name selects the menu-level entry; no entry counts
            // as visible.
            string luMenuItemKey = "{0}.".IFormat(menuID.IToString(true));

            return !LuMenuItems.ContainsKey(luMenuItemKey) || !LuMenuItems[luMenuItemKey].HideFlag.IToBool();
        }

        public string GetSectionNameBannerDisplayText(string sectionName)
        {
            // Throws KeyNotFoundException when the section has no banner text.
            return LuSectionNames[sectionName];
        }

        public bool IsConfirmationRequired()
        {
            var ConfirmationView = new DataView(ConfirmationDetails);
            // The member ID is written into the filter as an unquoted number, so it is compared as
            // a numeric ID.
            ConfirmationView.RowFilter = " ID = {0} ".IFormat(__MyDetailsMemeberID.ToString());

            return ConfirmationView.Count > 0;
        }

        public bool HasBeenConfirmed(string menuItem)
        {
            //if all values confirmed to be able to confirm whole section
            bool confirmed = false;

            var ConfirmationView = new DataView(ConfirmationDetails);
            ConfirmationView.RowFilter = " ID = {0} ".IFormat(__MyDetailsMemeberID);

            // A member with no rows is reported as not confirmed, rather than trivially confirmed.
            if (ConfirmationView.Count != 0)
            {
                // Confirmed only when no row for the member has an empty or 'N/A' value in the
                // section's column.
                ConfirmationView.RowFilter = " ID = {0} AND {1} IN ('', 'N/A') ".IFormat(__MyDetailsMemeberID.ToString(), FieldNames[menuItem]);
                confirmed = ConfirmationView.Count == 0;
            }

            return confirmed;
        }

        public bool IsAwaitingConfirmation(string menuItem)
        {
            var ConfirmationView = new DataView(ConfirmationDetails);
            // Only an empty string counts as awaiting; 'N/A' does not match, so a section can be
            // neither awaiting nor confirmed.
            ConfirmationView.RowFilter = " ID = {0} AND {1} = '' ".IFormat(__MyDetailsMemeberID.ToString(), FieldNames[menuItem]);

            return ConfirmationView.Count != 0;
        }

        public string ConfirmationTitle()
        {
            var ConfirmationView = new DataView(ConfirmationDetails);
            ConfirmationView.RowFilter = " ID = {0} AND Confirmed = '' ".IFormat(__MyDetailsMemeberID.ToString());

            // Expects at least one unconfirmed row for the member; with none, indexing the first
            // row throws.
            return ConfirmationView[0]["ConfirmationDescription"].IToString();
        }

        public string FooterText(string menuItem)
        {
            // The member's Given value comes from the session's contact list, so a member ID
            // missing from that list fails here.
            return "I have reviewed all the above {0} details for {1} and confirm that the information provided is correct."
                    .IFormat(LuSectionNames[menuItem], SynComPortSessionManager.Model.CommunityPortalContactsList[__MyDetailsMemeberID].Given);
        }

        protected void ConfirmDetailsOnClick(object sender, EventArgs e)
        {


        }

        public bool IsSectionReadOnly(string menuID, string sectionID)
        {
            //check menu item
            string luMenuItemKey = "{0}.{1}".IFormat(menuID.IToString(true), sectionID.IToString(true));
            // Returns true only when a menu.section entry exists and its flag converts to true;
            // any other case is editable.
            if (LuMenuItems.ContainsKey(luMenuItemKey))
            {
                var readonlyFlag = LuMenuItems[luMenuItemKey].ReadonlyFlag;
                if (readonlyFlag.IToBool())
                {
                    return readonlyFlag.IToBool();
                }
            }
            return false;
        }

        public bool IsSectionVisible(string menuID, string sectionID)
        {
            //check menu item
            string luMenuItemKey = "{0}.{1}".IFormat(menuID.IToString(true), sectionID.IToString(true));
            // A section is hidden only by an explicit hide flag on its menu.section entry.
            if (LuMenuItems.ContainsKey(luMenuItemKey))
            {
                var hideFlag = LuMenuItems[luMenuItemKey].HideFlag;
                if (hideFlag.IToBool())
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsFieldReadOnly(string sectionID, string fieldID)
        {
            //check field

            string luFormItemKey = "{0}.{1}".IFormat(sectionID.IToString(true), fieldID.IToString(true));
            // Field entries are keyed section.field, so the same field ID can carry different
            // flags in different sections.
            if (LuFormItems.ContainsKey(luFormItemKey))
            {
                var readonlyFlag = LuFormItems[luFormItemKey].ReadonlyFlag;
                if (readonlyFlag.IToBool())
                {
                    return readonlyFlag.IToBool();
                }
            }

            return false;
        }

        public bool IsFieldVisible(string sectionID, string fieldID)
        {
            //check field
            string luFormItemKey = "{0}.{1}".IFormat(sectionID.IToString(true), fieldID.IToString(true));
            if (LuFormItems.ContainsKey(luFormItemKey))
            {
                var hideFlag = LuFormItems[luFormItemKey].HideFlag;
                if (hideFlag.IToBool())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when either the field entry or the section entry is marked read-only; the
        /// field check uses section.field and the section check uses menu.section.
        /// </summary>
        public bool GetLookupFieldsVisibility(string sectionID, string fieldID, string menuID)
        {

            var readOnly1 = IsFieldReadOnly(sectionID, fieldID);
            var readOnly2 = IsSectionReadOnly(menuID, sectionID);

            return readOnly1 || readOnly2;

        }

        private bool IsShowContactTypeForSelectedMyDetailsMember(string showContactTypesDelimmited)
        {
            // Indexes the session's contact list by the member ID, which throws if the member is
            // absent.
            ContactModel member = SynComPortSessionManager.Model.CommunityPortalContactsList[__MyDetailsMemeberID];

            foreach (var ct in showContactTypesDelimmited.Split(','))
            {
                PortalGlobal.CommunityMemberTypes cmt = CommunityManager.GetMemberTypeEnum(ct);
                // Returns true at the first listed contact type whose member-type flag is set on
                // the member.
                if (member.MemberType.HasFlag(cmt))
                {
                    return true;
                }
            }

            return false;

        }

        private Dictionary<string, FieldChange> GetUnactionedFieldsDictionary()
        {
            return (Dictionary<string, FieldChange>)UnactionedFieldValues;
        }

        public Dictionary<string, FieldChange> GetInitialFieldsDictionary()
        {
            return (Dictionary<string, FieldChange>)InitialFieldValues;
        }

        public object SetValue(string fieldName)
        {
            try
            {
                Dictionary<string, FieldChange> d = GetInitialFieldsDictionary();
                // Fields unknown to the initial values yield an empty string, even when an
                // unactioned change exists for them.
                if (!d.ContainsKey(fieldName))
                    return string.Empty;

                Dictionary<string, FieldChange> ud = GetUnactionedFieldsDictionary();
                object val = null;
                if (ud.ContainsKey(fieldName))
                    val = ud[fieldName].NewValue;
                else
                    val = d[fieldName].CurrentValue;

                // A null value fails here, in GetType, and goes to the catch block. A DBNull for a
                // name like "ActiveFlag" becomes "False", so checkbox bindings get a parsable
                // boolean; any other name gets an empty string.
                if (val.GetType() == typeof(DBNull))
                {
                    val = fieldName.EndsWith("Flag") ? "False" : string.Empty;
                }

                return val;
            }
            catch (Exception ex)
            {
                ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(),
                                                    ex,
                                                    SynComPortSessionManager.Model.CurrentLoggedInUserID,
                                                    HttpContext.Current.Request.UserAgent,
                                                    false);

                // Every failure, including unassigned dictionaries, is logged and then replaced by
                // an exception naming the field; the original exception is not attached.
                throw new Exception("ID property not found: {0}".IFormat(fieldName));
            }
        }

        public bool IsUnactionedChangeForField(string fieldName)
        {
            Dictionary<string, FieldChange> unactioned = GetUnactionedFieldsDictionary();
            Dictionary<string, FieldChange> initial = GetInitialFieldsDictionary();

            // The comparison ignores case, so a pending "SMITH" against a current "Smith" is not
            // reported as a change. A field present only in the unactioned dictionary throws
            // KeyNotFoundException on the initial lookup.
            return unactioned.ContainsKey(fieldName) && initial[fieldName].CurrentValue.IToString().ToLower() != unactioned[fieldName].NewValue.IToString().ToLower();

        }


        public string GetUnactionedChangeFieldValue(string fieldName)
        {
            var unactioned = GetUnactionedFieldsDictionary();
            // Throws KeyNotFoundException when the field has no pending change, so call it only
            // after IsUnactionedChangeForField returns true.
            return unactioned[fieldName].NewValue.IToString();
        }

        public string GetInitialFieldValue(string fieldName)
        {
            var initial = GetInitialFieldsDictionary();
            // Both a missing field and an empty value are shown as "N/A".
            var val = initial.ContainsKey(fieldName) ? initial[fieldName].CurrentValue.IToString() : string.Empty;

            if (!val.IIsNullOrEmpty())
                return val;

            return "N/A";

        }

        public string GetControlPropertyToUse(string formProperty, string groupProperty, string fieldProperty)
        {
            // The most specific non-empty setting wins: ("form", "group", "") returns "group", and
            // all three empty returns an empty string.
            if (!fieldProperty.IIsNullOrEmpty())
                return fieldProperty;

            if (!groupProperty.IIsNullOrEmpty())
                return groupProperty;

            if (!formProperty.IIsNullOrEmpty())
                return formProperty;

            return string.Empty;

        }


        public string GetMenuItemNameSelected()
        {
            // Builds an XPath to the group children of the menuItem whose name attribute equals
            // the selected name; the name is inserted as is, inside single quotes.
            return "menuItem[@name='{0}']/group".IFormat(MenuItemNameSelected);
        }


        public string GetMenuItemURL(string menuItemName)
        {
            // For page "/details.aspx", member 42 and item "medical" this gives
            // "/details.aspx?id=42&item=medical"; when the config flag is on, the URL is then
            // passed through FormatPortalUrl.
            var url = "{0}?id={1}&item={2}".IFormat(PageManager.GetCurrentPageWithNoQueryStrings(HttpContext.Current.Request), __MyDetailsMemeberID, menuItemName);
            if (ConfigManager.GetEncryptURLQueryStringEnabledFlag())
            {
                url = PageManager.FormatPortalUrl(url);
            }
            return url;
        }

        public object ReplaceParameterValues(string paramName)
        {
            // The names are matched case-sensitively; the ID is returned as an int, and any other
            // name gets an empty string.
            if (paramName == "ID" || paramName == "StudentID")
                return __MyDetailsMemeberID;

            return string.Empty;
        }

        public string ReplaceLineBreak(string val, bool isBooleanFlag)
        {
            // The arguments are forwarded in the reverse order to FormatTooltipHTML, flag first.
            return MyDetailsManager.FormatTooltipHTML(isBooleanFlag, val);
        }

    }
}
