using DevExpress.Web;
using Renvivik.Extensions;
using System.Web.UI;

namespace QUATAVIO.WebControls
{
    public static class ControlCommon
    {
        /// <summary>
        /// Checks if control's ClientInstanceName property is null or empty, then updates clientInstanceName variable by checking for '_'
        /// If '_' in the control's ID, uses last part of ID as clientInstanceName, otherwise assigns control's ID as clientInstanceName
        /// Example : anything_example_1 or just anything_1 can be example of a control id, in this condition clientInstanceName is added as 1
        /// </summary>
        /// <param name="control"> Control to work on </param>
        /// <param name="clientInstanceName"> ClientInstanceName string which might be updated in this function </param>
        /// <returns></returns>
        public static string UpdateClientInstanceName(Control control, string clientInstanceName)
        {
            if (control.ID != null && clientInstanceName.IIsNullOrEmpty())
            {
                string[] split = control.ID.Split('_');

                // Split always returns at least one element, so the Length check alone decides
                // whether an underscore was present.
                if (split.IAny() && split.Length > 1)
                {
                    clientInstanceName = split[split.Length - 1];
                }
                else
                {
                    clientInstanceName = control.ID;
                }
            }
            return clientInstanceName;
        }

        /// <summary>
        /// Walks the collection recursively and sets ClientEnabled on the known control types,
        /// matched by their full type name in lower case.
        /// </summary>
        public static void SetClientEnabledControls(bool value, ControlCollection coll)
        {
            foreach (Control ctrl in coll)
            {
                var ctrlType = ctrl.GetType().IToString().ToLower();
                // A type outside these cases is left untouched but its children are still visited.
                switch (ctrlType)
                {
                    case "quatavio.webcontrols.quatavioaspxtextbox":
                        QUATAVIOAspxTextBox tb = (QUATAVIOAspxTextBox)ctrl;
                        // A text box that is already client-disabled stays disabled, so passing
                        // true never re-enables it; the other types are always overwritten.
                        if (tb.ClientEnabled == false) { break; }
                        tb.ClientEnabled = value;
                        break;

                    case "quatavio.webcontrols.quataviocombobox":
                        QUATAVIOComboBox comboBox = (QUATAVIOComboBox)ctrl;
                        comboBox.ClientEnabled = value;
                        break;

                    case "quatavio.webcontrols.quatavioaspxcheckbox":
                        QUATAVIOAspxCheckBox checkBox = (QUATAVIOAspxCheckBox)ctrl;
                        checkBox.ClientEnabled = value;
                        break;

                    case "quatavio.webcontrols.quatavioaspxspinedit":
                        QUATAVIOAspxSpinEdit spinEdit = (QUATAVIOAspxSpinEdit)ctrl;
                        spinEdit.ClientEnabled = value;
                        break;

                    case "quatavio.webcontrols.quataviobutton":
                        QUATAVIOButton quatavioButton = (QUATAVIOButton)ctrl;
                        quatavioButton.ClientEnabled = value;
                        break;

                    case "quatavio.webcontrols.quataviodatetimeedit":
                        QUATAVIODateTimeEdit dateTimeEdit = (QUATAVIODateTimeEdit)ctrl;
                        dateTimeEdit.ClientEnabled = value;
                        break;

                    //add the memo to the settings because if we are disabling the control then
                    //I would assume that we do not allow it to be edited?
                    case "quatavio.webcontrols.quatavioaspxmemo":
                        QUATAVIOAspxMemo memo = (QUATAVIOAspxMemo)ctrl;
                        memo.ClientEnabled = value;
                        break;
                }

                if (ctrl.HasControls() || ctrl.Controls.Count > 0)
                {
                    ControlCommon.SetClientEnabledControls(value, ctrl.Controls);
                }
            }
        }
    }
}
