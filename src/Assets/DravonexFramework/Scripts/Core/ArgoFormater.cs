using System;
using System.Globalization;

namespace DravonexFramework
{
    /// <summary>
    /// Formats a time part by the custom specifiers "day", "hour", "min" and "sec": the number
    /// followed by d, h, m or s, so {0:hour} of 5 gives "5h". Other specifiers format as usual.
    /// </summary>
    public class ArgoFormater : IFormatProvider, ICustomFormatter
    {
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            switch (format)
            {
                case "day":
                    return arg + "d";
                case "hour":
                    return arg + "h";
                case "min":
                    return arg + "m";
                case "sec":
                    return arg + "s";
            }

            IFormattable formattable = arg as IFormattable;
            if (formattable != null)
            {
                return formattable.ToString(format, CultureInfo.CurrentCulture);
            }

            return arg != null ? arg.ToString() : string.Empty;
        }
    }
}
