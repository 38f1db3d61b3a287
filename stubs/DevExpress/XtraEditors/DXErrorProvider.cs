// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.DXErrorProvider): validation rules and error info.
using System;
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical }
    public enum ConditionOperator { None, Equals, NotEquals, IsBlank, IsNotBlank }

    public class ErrorInfo
    {
        public string ErrorText { get; set; } = string.Empty;
        public ErrorType ErrorType { get; set; } = ErrorType.None;
    }

    public interface IDXDataErrorInfo
    {
        void GetPropertyError(string propertyName, ErrorInfo info);
        void GetError(ErrorInfo info);
    }

    public abstract class ValidationRule
    {
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; } = ErrorType.Default;
        public abstract bool Validate(Control control, object value);
    }

    public class ConditionValidationRule : ValidationRule
    {
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        /// <summary>
        /// This stub always compares case-insensitively and ignores the control. The DevExpress
        /// rule also offers a CaseSensitive setting and a second value for range operators.
        /// </summary>
        public override bool Validate(Control control, object value) => ValidationHelper.Validate(value, ConditionOperator, Value1, null, null, false);
    }

    public static class ValidationHelper
    {
        // Checks the value against value1 by the operator; text compares as text (case-insensitive unless asked).
        public static bool Validate(object value, ConditionOperator op, object value1, object value2, ICollection values, bool caseSensitive) {
            string s = value?.ToString() ?? string.Empty;
            bool equal = value == null || value1 == null ? value == value1
                : value is string || value1 is string ? string.Equals(s, value1.ToString(), caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)
                : Equals(value, value1);
            switch (op) {
                case ConditionOperator.None: return true;
                case ConditionOperator.Equals: return equal;
                case ConditionOperator.NotEquals: return !equal;
                case ConditionOperator.IsBlank: return s.Trim().Length == 0;
                case ConditionOperator.IsNotBlank: return s.Trim().Length > 0;
            }
            throw new NotSupportedException(op.ToString());
        }
    }
}
