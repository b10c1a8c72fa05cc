/*
 * Checks a row being edited in a binding group and reports errors both as a ValidationResult and
 * through MyRibbonWindow.setErr. Only rows in edit mode are checked; for other rows the shared
 * error list is cleared with null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using System.Data;
using BridgeTool.PL;

namespace BridgeTool.PL.UserControls
{
    public class DomainValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = ValidationResult.ValidResult;

            BindingGroup bindingGroup = (BindingGroup)value;
            System.Collections.IList items = bindingGroup.Items;
            // Only the first item of the group is examined, and it is expected to be a
            // DataRowView.
            DataRowView rowView = items[0] as DataRowView;

            if (!rowView.IsEdit) {
                MyRibbonWindow.setErr(null);
                return result;
            }
            List<ErrorDispObj> lstStr = new List<ErrorDispObj>();

            // Only a leading space character is rejected: " abc" fails, while "abc " and a leading
            // tab pass.
            if (rowView["XMLValue"].ToString().StartsWith(" ")) {
                lstStr.Add(new ErrorDispObj("XMLValue cannot start with a space character. Press Esc to cancel editing", "error"));
                MyRibbonWindow.setErr(lstStr);
                return new ValidationResult(false,
                    string.Format("XMLValue cannot start with a space character. Press Esc to cancel editing"));
            }

            return result;
        }
    }
}
