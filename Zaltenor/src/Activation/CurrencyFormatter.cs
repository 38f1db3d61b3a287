/*
 * Renders numeric arguments rounded to whole numbers through a resource format string.
 */
using System;
using App.Resources;

namespace Activation
{
    class CurrencyFormatter : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type type) => this;

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (decimal.TryParse(arg.ToString(), out decimal r))
                return string.Format(StringTable.RoundedNumberFormat(), Math.Round(r, 0));

            return string.Empty;
        }
    }
}
