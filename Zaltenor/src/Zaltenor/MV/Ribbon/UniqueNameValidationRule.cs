/*
 * Editor validation rule that fails when the entered text matches any string in the list given at
 * construction. An empty list always passes.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Windows.Forms;

namespace Zaltenor.MV.Ribbon
{
    public class UniqueNameValidationRule : ValidationRule
    {
        private List<string> values;
        public UniqueNameValidationRule(List<string> values)
        {
            this.values = values;
        }
        public override bool Validate(Control control, object value)
        {
            // A non-string value throws InvalidCastException here.
            string target = (string)value;

            foreach (string str in values)
                if (!ValidationHelper.Validate(target, ConditionOperator.NotEquals, str, null, null, false))
                    return false;

            return true;
        }
    }
}
