/*
 * Provides one shared not-blank rule, built on first access with a critical error type and a
 * localized message.
 */
using DevExpress.XtraEditors.DXErrorProvider;

namespace Zaltenor.MV.Ribbon
{
    public class ValidationRulesHelper
    {
        private static ConditionValidationRule ruleIsNotBlank;

        public static ConditionValidationRule RuleIsNotBlank
        {
            get
            {
                // Every caller gets the same instance, so changing its properties affects every
                // editor that uses it.
                if (ruleIsNotBlank == null)
                {
                    ruleIsNotBlank = new ConditionValidationRule();
                    ruleIsNotBlank.ConditionOperator = ConditionOperator.IsNotBlank;
                    ruleIsNotBlank.ErrorText = Local.ERR_TEXT.CAN_NOT_BLANK;
                    ruleIsNotBlank.ErrorType = ErrorType.Critical;
                }
                return ruleIsNotBlank;
            }
        }
    }
}
