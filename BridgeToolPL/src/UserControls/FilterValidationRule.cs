/*
 * Validates a DataRowView being edited through a row-level BindingGroup. The XMLTag cell must be
 * non-empty, MinValue and MaxValue must be empty or parse as numbers, and when both are filled the
 * minimum may not exceed the maximum. The first check that fails is pushed to
 * MyRibbonWindow.setErr as one error entry and also returned as an invalid ValidationResult. A row
 * that is not in edit clears the ribbon window's errors and passes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections;
using BridgeTool.BAL;
using System.Data;
using System.Windows;

namespace BridgeTool.PL.UserControls
{
    public class FilterValidationRule : System.Windows.Controls.ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            ValidationResult result = ValidationResult.ValidResult;

            BindingGroup bindingGroup = (BindingGroup)value;
            IList items = bindingGroup.Items;
            // Only the first item of the group is checked, taken as the row under edit.
            DataRowView rowView = items[0] as DataRowView;


            // Outside an edit there is nothing to check, so any earlier message in the ribbon
            // window is cleared.
            if (!rowView.IsEdit)
            {
                MyRibbonWindow.setErr(null);
                return result;
            }

            List<ErrorDispObj> errMessage = new List<ErrorDispObj>();
            // Checks run in order and the first failure returns, so only one message is shown at a
            // time.
            if (rowView["XMLTag"].ToString() == "")
            {
                errMessage.Add(new ErrorDispObj("XML Tag cannot be empty. Press Esc to cancel editing", "error"));
                MyRibbonWindow.setErr(errMessage);
                return new ValidationResult(false, string.Format("XML Tag cannot be empty. Press Esc to cancel editing"));
            }
            else if (!IsNumber(rowView["MinValue"].ToString()))
            {
                errMessage.Add(new ErrorDispObj("Minimum Value has to be number. Press Esc to cancel editing", "error"));
                MyRibbonWindow.setErr(errMessage);
                return new ValidationResult(false, string.Format("Minimum value has to be number. Press Esc to cancel editing"));

            }
            else if (!IsNumber( rowView["MaxValue"].ToString()))
            {
                errMessage.Add(new ErrorDispObj("Maximum value is not a number. Press Esc to cancel editing", "error"));
                MyRibbonWindow.setErr(errMessage);
                return new ValidationResult(false, string.Format("Maxmium value is not a number. Press Esc to cancel editing"));

            }
            else
            {
                if (IsNumber(rowView["MinValue"].ToString()) && IsNumber(rowView["MaxValue"].ToString()))
                {
                    // Empty values pass IsNumber but cannot be parsed, so the range check runs
                    // only when both are filled: Min "10" with Max "5" fails, while Min "" with
                    // Max "5" passes.
                    if (rowView["MinValue"].ToString() != "" && rowView["MaxValue"].ToString() != "")
                    {
                        if (Double.Parse(rowView["MinValue"].ToString()) >
                            Double.Parse(rowView["MaxValue"].ToString()))
                        {
                            errMessage.Add(new ErrorDispObj("Minimum value cannot be greater than maximum value. Press Esc to cancel editing", "error"));
                            MyRibbonWindow.setErr(errMessage);
                            return new ValidationResult(false, "Minimum value cannot be greater than maximum value. Press Esc to cancel editing");
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// An empty string counts as valid so a bound may be left blank; otherwise the result is
        /// whether double.Parse, using the current culture, accepts the text.
        /// </summary>
        private bool IsNumber(string text)
        {
            if (text.Length == 0)
                return true;

            try
            {
                double d = double.Parse(text);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
