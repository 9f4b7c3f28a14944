namespace Renvivik.CalnoNor.Web { 
	using System;
	using System.Linq;
	using System.Xml.Linq;
    using Renvivik.Common.SynComPort;
    using Renvivik.Extensions;
    using Renvivik.CalnoNor.Manager;
    using static Renvivik.Common.SynComPort.PortalGlobal;

    /// <summary>
    /// Class used to hold a change to a field, individual field changes are managed by the MyDetails controls
    /// </summary>
    [Serializable]
    public class FieldChange
    {
        public object CurrentValue { get; set; }
        public object NewValue { get; set; }
        public string TableName { get; set; }
        public int TableSeq { get; set; } 
        public FieldActionTypeEnum ActionType { get; set; }
        public int Seq { get; set; }
        public int? RelatedXfriCommunityDetailSeq { get; set; }
        public bool IsPendingValueFlag { get; set; }
        public bool IgnoreSaveFlag { get; set; }
        public LinkFieldChange LinkFieldChange { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// String members start as empty strings rather than null, so serialization and object
        /// initializers begin from non-null text. ActionType, TableSeq and Seq keep their defaults.
        /// </summary>
        public FieldChange()
        {
            this.CurrentValue = string.Empty;
            this.NewValue = string.Empty;
            this.TableName = string.Empty;
            this.Name = string.Empty;
        }

        /// <summary>
        /// Unlike the parameterless constructor, NewValue defaults to null here and Name is left
        /// null.
        /// </summary>
        public FieldChange(object currentValue, object newValue = null, FieldActionTypeEnum action = FieldActionTypeEnum.None, string tableName = "", int tableSeq = 0, int seq = 0, int? relatedXfriCommunityDetailSeq = null)
        {
            this.CurrentValue = currentValue;
            this.NewValue = newValue;
            this.ActionType = action;
            this.TableName = tableName;
            this.TableSeq = tableSeq;
            this.Seq = seq;
            this.RelatedXfriCommunityDetailSeq = relatedXfriCommunityDetailSeq;
        }

        /// <summary>
        /// Sets the action type to edit or update based on the current values stored and the new value passed
        /// </summary>
        /// <param name="newValueObj"></param>
        /// <returns>The action type that was set</returns>
        public FieldActionTypeEnum SetActionType(object newValueObj)
        {
            // The new value is normalised through the manager first. The insert or update choice
            // below depends only on the sequences and the pending flag, never on the value itself.
            this.NewValue = MyDetailsManager.SetValueObject(newValueObj);
            // Insert only when there is no table sequence, no related detail sequence and no
            // pending value. Any one of these marks an existing or pending record, so the change
            // is treated as an update.
            if ((this.TableSeq == 0) && (this.RelatedXfriCommunityDetailSeq.HasValue == false) && (this.IsPendingValueFlag == false))
            {
                this.ActionType = FieldActionTypeEnum.Insert;
                // An insert has no prior value to compare against, so the current value is
                // cleared.
                this.CurrentValue = string.Empty;
            }
            else
            {

                this.ActionType = FieldActionTypeEnum.Update;
            }

            return this.ActionType;
        }
      
    }

    /// <summary>
	/// Container object for so we can track changes made to each row of a page level gridview 
	/// </summary>
	[Serializable]
    public class LinkFieldChange
    {
        public FieldActionTypeEnum ActionType { get; set; }
        public string TableName { get; set; }

        public int Table1Seq { get; set; }
        public string Table1FieldName { get; set; }

        public int Table2Seq { get; set; }
        public string Table2FieldName { get; set; }


        public int Related1XfriCommunityDetailSeq { get; set; }
        public int Related2XfriCommunityDetailSeq { get; set; }

        public string XfriCommunityDetailFieldNameDisplayText { get; set; }
        public string XfriCommunityDetailNewValueDisplayText { get; set; }

        /// <summary>
        /// Returns itself serialized into the XML being used in the SaveMyDetails wcf service
        /// </summary>
        /// <returns></returns>
        public XElement GetXML()
        {
            // The element names written here are what the save XML carries. Renaming one changes
            // what the receiving service reads.
            XElement retVal = new XElement("LinkField");

            //Add each of the elements from this class
            retVal.Add(new XElement("ActionType", ActionType));
            // ActionType is written as its enum name. A null string property produces an empty
            // element rather than being left out.
            retVal.Add(new XElement("TableName", TableName));
            retVal.Add(new XElement("Table1FieldName", Table1FieldName));
            retVal.Add(new XElement("Table1Seq", Table1Seq));
            retVal.Add(new XElement("Table2FieldName", Table2FieldName));
            retVal.Add(new XElement("Table2Seq", Table2Seq));
            retVal.Add(new XElement("Related1XfriCommunityDetailSeq", Related1XfriCommunityDetailSeq));
            retVal.Add(new XElement("Related2XfriCommunityDetailSeq", Related2XfriCommunityDetailSeq));
            retVal.Add(new XElement("XfriCommunityDetailFieldNameDisplayText", XfriCommunityDetailFieldNameDisplayText));
            retVal.Add(new XElement("XfriCommunityDetailNewValueDisplayText", XfriCommunityDetailNewValueDisplayText));
            return retVal;
        }


        /// <summary>
        /// Sets the TableSeq represented by this object
        /// </summary>
        /// <param name="tableSeq">The sequence in string format</param>
        /// <param name="isTable1Flag">Table1 or Table2</param>
        public void SetTableSeq(string tableSeq,bool isTable1Flag)
        {
            // A value carrying the pending prefix sends the number to the related detail sequence
            // instead of the table sequence. Prefixes are stripped before the text is converted to
            // an int.
            bool valuePendingFlag;
            valuePendingFlag = MyDetailsManager.IsValuePendingFlag(tableSeq);
            int seq;
            seq = MyDetailsManager.GetCurrentValueWithoutPrefixes(tableSeq).IToInt();

            // Each call sets only one of the four sequence properties. The others keep whatever
            // they held before.
            if(valuePendingFlag)
            {
                if(isTable1Flag)
                {
                    this.Related1XfriCommunityDetailSeq = seq;
                }
                else
                {
                    this.Related2XfriCommunityDetailSeq = seq;
                }
            }
            else
            {
                if (isTable1Flag)
                {
                    this.Table1Seq = seq;
                }
                else
                {
                    this.Table2Seq = seq;
                }
            }
        }
    }
}
