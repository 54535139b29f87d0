using System;

/// <summary>
/// Formats a number with the time-unit specifiers "day", "hour", "min" and "sec" as 2d, 5h, 30m,
/// 15s; any other format goes to the value's own formatting.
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
            return formattable.ToString(format, null);
        }

        return arg == null ? string.Empty : arg.ToString();
    }
}
