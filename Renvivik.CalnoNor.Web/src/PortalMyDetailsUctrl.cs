namespace Renvivik.CalnoNor.Web
{
    using Renvivik.Common;
    using Renvivik.Common.SynComPort;
    using Renvivik.Extensions;
    using Renvivik.CalnoNor.Manager;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// This class should represent the base for user controls that show data relative to My Details. The my details controls have actions to perform such as Edit, Update, Cancel. These actions should ship
    /// with the User Controls and be adhered to the functionality the user control provides such as showing the appropriate buttons when Edit or Cancel is clicked. This class was added to reduce the number
    /// of repeat actions that were being added to each of the sub controls.
    /// </summary>
    public class PortalMyDetailsUctrl : PortalBaseUctrl
    {

        private string _MyDetailsPendingChangesPrefix;

        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Fetched once per control instance and cached. An empty result is fetched again on the
        /// next access.
        /// </summary>
        private string MyDetailsPendingChangesPrefix
        {
            get
            {
                if (_MyDetailsPendingChangesPrefix.IToString().IIsNullOrEmpty())
                {
                    _MyDetailsPendingChangesPrefix = MyDetailsManager.GetPendingValuePrefix();
                }
                return _MyDetailsPendingChangesPrefix;
            }
        }

        public string GetCurrentValueWithoutPrefixes(object obj)
        {
            return MyDetailsManager.GetCurrentValueWithoutPrefixes(obj);
        }

        public string GetPendingValueWithPrefixOnly(object obj)
        {
            return MyDetailsManager.GetPendingValueWithPrefixOnly(obj);
        }

        public bool GetBool(object obj)
        {
            return obj.IToBool();
        }

        public decimal GetDecimal(object obj)
        {
            return obj.IToDecimal();
        }

        public DateTime GetDate(string dateString)
        {
            // Empty input gives DateTime.MinValue. Any other text that is not a date makes
            // DateTime.Parse throw, and parsing follows the current culture.
            if(dateString.IIsNullOrEmpty())
            {
                return DateTime.MinValue;
            }
            return DateTime.Parse(dateString);
        }

        /// <summary>
        /// A value on today's date shows as a time, and any other day shows as a date.
        /// </summary>
        public string GetDateOrTime(string dateString)
        {
            if(dateString.IIsNullOrEmpty())
            {
                return "";
            }
            DateTime d = DateTime.Parse(dateString);
            
            if (d.Date == DateTime.Today)
            {
                return d.IToDatehhmmtt();
            }
            return d.IToDateddMMyyyy();
        }

        /// <summary>
        /// Empty input is written as the SQL string for DateTime.MinValue.
        /// </summary>
        public string GetDateTimeString(string dateString)
        {
            if (dateString.IIsNullOrEmpty())
            {
                return DateTimeX.IToSQLStringDateTime(DateTime.MinValue);
            }
            return DateTimeX.IToSQLStringDateTime(DateTime.Parse(dateString));
        }

        public string GetDateString(string dateString)
        {
            if (dateString.IIsNullOrEmpty())
            {
                return string.Empty;
            }
            return DateTime.Parse(dateString).IToDateddMMyyyy();
        }

        public enum GridActionEnum
        {
            None = 0,
            EditMode = 1,
            Cancel = 2,
            Save = 3,
            MedicationDisplayMedicalConditions = 10
        }

        protected DataTable DataSource { get; set; }

        #region GetBaseData

        public string ConvertJSONToXMLString(object json)
        {
            return json.IToString().IConvertJSONToXMLString();
        }

        public string SaveGridView(List<FieldChange> changes, bool medicalFlag)
        {
            // The cast throws unless the control sits on a MyDetailsPage. Changes are saved
            // against the selected community, not the logged-in user.
            return ((MyDetailsPage)this.Page).SaveGridView(SynComPortSessionManager.Model.SelectedCommunityID, medicalFlag, changes);
        }

        /// <summary>
        /// Adds a field change with the action type set to 'create' - used in the situation where the GridView does not contain a FieldChangeXML column, and EditMode is not set to EditMode.Update
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tableName"></param>
        /// <param name="seq"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        protected FieldChange AddNewlyCreatedRowField(string name, string tableName, int seq, object newValue)
        {
            // TableSeq 0 with Insert matches what FieldChange.SetActionType picks for a row with
            // no table or related sequence.
            return new FieldChange
            {
                Name = name,
                TableName = tableName,
                Seq = seq,
                NewValue = MyDetailsManager.SetValueObject(newValue),
                TableSeq = 0,
                ActionType = PortalGlobal.FieldActionTypeEnum.Insert,
            };
        }

        /// <summary>
        /// CurrentValue keeps only the pending-prefixed form. IsPendingValueFlag is set when the
        /// raw value starts with the pending prefix. SetActionType later uses TableSeq,
        /// RelatedXfriCommunityDetailSeq and this flag to choose between insert and update.
        /// </summary>
        protected FieldChange AddRowFieldData(string name ,string tableName, int seq, object currentValue, int tableSeq, int? relatedXfriCommunityDetailSeq)
        {
            return new FieldChange
            {
                Name = name,
                TableName = tableName,
                Seq = seq,
                CurrentValue = MyDetailsManager.GetPendingValueWithPrefixOnly(currentValue),
                TableSeq = tableSeq,
                RelatedXfriCommunityDetailSeq = relatedXfriCommunityDetailSeq,
                IsPendingValueFlag = currentValue.IToString().StartsWith(MyDetailsManager.GetPendingValuePrefix())
            };
        }

        /// <summary>
        /// Same manager call as GenerateDatabaseValueTooltipHTML, but the last argument is true for
        /// checkbox display.
        /// </summary>
        public string GenerateDatabaseValueTooltipCheckboxHTML(object val)
        {
            return MyDetailsManager.GenerateDatabaseValueTooltipHTML(val, false, true);
        }

        public string GenerateImmunisationChildren(object val)
        {
            return MyDetailsManager.GenerateImmunisationInclusions(val);
        }
        public string GenerateDatabaseValueTooltipHTML(object val)
        {
            return MyDetailsManager.GenerateDatabaseValueTooltipHTML(val, false, false);
        }
        #endregion

    }
}
