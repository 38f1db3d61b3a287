/*
 * A DevExpress validation rule that fails when the value equals any string in a given banned list.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;

namespace Activation
{
    internal class ListValidationRule : ValidationRule
    {
        private List<string> bannedStrings;

        public ListValidationRule(List<string> bannedStrings)
        {
            this.bannedStrings = bannedStrings;
        }

        /// <summary>
        /// The value is cast to string, so a non-string value throws here. Each banned string is
        /// checked with a NotEquals condition, and the first match returns false. An empty list
        /// always validates.
        /// </summary>
        public override bool Validate(Control control, object value)
        {
            string targetValue = (string)value;
            foreach (string bannedValue in bannedStrings)
            {
                bool result = ValidationHelper.Validate(targetValue, ConditionOperator.NotEquals, bannedValue, null, null, false);
                if (!result)
                    return false;
            }

            return true;
        }
    }
}
