/*
 * Supplies one shared required-field validation rule.
 */
using DevExpress.XtraEditors.DXErrorProvider;

namespace Activation
{
    internal class ValidationRuleProvider
    {
        static ConditionValidationRule requiredRule = null;
        /// <summary>
        /// Created on first call with an IsNotBlank condition and a critical error type, then
        /// reused. All callers share the instance, so changing its properties affects every control
        /// it is attached to.
        /// </summary>
        static public ConditionValidationRule GetRequiredRule()
        {
            if (requiredRule == null)
            {
                requiredRule = new ConditionValidationRule();
                requiredRule.ConditionOperator = ConditionOperator.IsNotBlank;
                requiredRule.ErrorText = Dialogs.Strings.ControlNotExists;
                requiredRule.ErrorType = ErrorType.Critical;
            }

            return requiredRule;
        }
    }
}
