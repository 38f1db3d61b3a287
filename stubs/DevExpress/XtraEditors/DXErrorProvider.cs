// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.DXErrorProvider): validation rules and error info.
using System;
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }
    public enum ConditionOperator { None, Equals, NotEquals, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, BeginsWith, EndsWith, Contains, NotContains, Like, NotLike, IsBlank, IsNotBlank, AnyOf, NotAnyOf }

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

    public abstract class ValidationRuleBase
    {
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; } = ErrorType.Default;
        public abstract bool Validate(Control control, object value);
    }

    public abstract class ValidationRule : ValidationRuleBase { }

    public class ConditionValidationRule : ValidationRule
    {
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool CaseSensitive { get; set; }
        public override bool Validate(Control control, object value) => ValidationHelper.Validate(value, ConditionOperator, Value1, Value2, null, CaseSensitive);
    }

    public static class ValidationHelper
    {
        // Compares the value with value1 (and value2, or the values list) by the operator; strings compare as text.
        public static bool Validate(object value, ConditionOperator op, object value1, object value2, ICollection values, bool caseSensitive) {
            string s = value?.ToString() ?? string.Empty, s1 = value1?.ToString() ?? string.Empty;
            var cmp = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (op) {
                case ConditionOperator.None: return true;
                case ConditionOperator.IsBlank: return s.Trim().Length == 0;
                case ConditionOperator.IsNotBlank: return s.Trim().Length > 0;
                case ConditionOperator.Equals: return Compare(value, value1, cmp) == 0;
                case ConditionOperator.NotEquals: return Compare(value, value1, cmp) != 0;
                case ConditionOperator.Less: return Compare(value, value1, cmp) < 0;
                case ConditionOperator.Greater: return Compare(value, value1, cmp) > 0;
                case ConditionOperator.LessOrEqual: return Compare(value, value1, cmp) <= 0;
                case ConditionOperator.GreaterOrEqual: return Compare(value, value1, cmp) >= 0;
                case ConditionOperator.Between: return Compare(value, value1, cmp) >= 0 && Compare(value, value2, cmp) <= 0;
                case ConditionOperator.NotBetween: return !(Compare(value, value1, cmp) >= 0 && Compare(value, value2, cmp) <= 0);
                case ConditionOperator.BeginsWith: return s.StartsWith(s1, cmp);
                case ConditionOperator.EndsWith: return s.EndsWith(s1, cmp);
                case ConditionOperator.Contains: return s.IndexOf(s1, cmp) >= 0;
                case ConditionOperator.NotContains: return s.IndexOf(s1, cmp) < 0;
                case ConditionOperator.Like: return System.Text.RegularExpressions.Regex.IsMatch(s, LikePattern(s1), caseSensitive ? 0 : System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                case ConditionOperator.NotLike: return !System.Text.RegularExpressions.Regex.IsMatch(s, LikePattern(s1), caseSensitive ? 0 : System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                case ConditionOperator.AnyOf: case ConditionOperator.NotAnyOf:
                    bool any = false;
                    if (values != null) foreach (var v in values) if (Compare(value, v, cmp) == 0) { any = true; break; }
                    return op == ConditionOperator.AnyOf ? any : !any;
            }
            return false;
        }

        static string LikePattern(string like) => "^" + System.Text.RegularExpressions.Regex.Escape(like).Replace("%", ".*").Replace("_", ".") + "$";

        static int Compare(object a, object b, StringComparison cmp) {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is string || b is string) return string.Compare(a.ToString(), b.ToString(), cmp);
            if (a is IComparable c && a.GetType() == b.GetType()) return c.CompareTo(b);
            try { return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b)); }
            catch (Exception) { return string.Compare(a.ToString(), b.ToString(), cmp); }
        }
    }
}
