/*
 * Renders a time span as text in a UILabel. SetFormater and SetFormats choose the format provider
 * and one format string per unit. SetValue picks the long or the short layout, wraps the result in
 * the optional template and writes it to TimeLabel. The long layout shows the largest unit of at
 * least one together with the unit below it, while the short layout shows the largest unit alone.
 */
using System;
using System.Text;

using UnityEngine;

using DravonexFramework;

public class TimerWidget : MonoBehaviour
{
    public UILabel TimeLabel;

    string _template;

	/// <summary>
	/// Passed to every AppendFormat call, so it controls how the day, hour, min and sec specifiers
	/// are rendered.
	/// </summary>
	private IFormatProvider formater = new ArgoFormater();

	/// <summary>
	/// Each format holds a single {0} number; the surrounding spaces separate parts that are
	/// appended back to back.
	/// </summary>
	private string dayFormat = "{0:day} ";
	private string hourFormat = " {0:hour} ";
	private string minFormat = " {0:min} ";
	private string secFormat = " {0:sec} ";

	public void SetFormater(IFormatProvider formatProvider)
	{
		formater = formatProvider;
	}

	public void SetFormats(string day, string hour, string min, string sec)
	{
		dayFormat = day;
		hourFormat = hour;
		minFormat = min;
		secFormat = sec;
	}

    public void SetTemplate( string template )
    {
        _template = template;
    }

    public void SetValue( int days, int hours, int mins, int secs )
    {
        // The TimeSpan constructor normalizes overflowing parts, so 0 days, 0 hours, 0 minutes and
        // 90 seconds become 1 minute 30 seconds.
        TimeSpan timeSpan = new TimeSpan( days, hours, mins, secs );
        SetValue( timeSpan );
    }

    public void SetValue( TimeSpan timeSpan, bool shortFormat = false, bool alwaysWithMinutes = false )
    {
        string timerValue = shortFormat ? CreateShortTimeString( timeSpan ) : CreateTimeString(timeSpan, alwaysWithMinutes);
        // The template receives the time text at {0}; a null or empty template leaves the text
        // unwrapped.
        if( !string.IsNullOrEmpty( _template ) )
            timerValue = string.Format( _template, timerValue );
        TimeLabel.text = timerValue;
    }

    string CreateShortTimeString( TimeSpan timeSpan )
    {
        StringBuilder timerBuilder = new StringBuilder();

        // The cast truncates, so 1.9 days counts as 1 and 0.9 days falls through to the hour
        // check.
        int totalDays = ( int )timeSpan.TotalDays;
        if( totalDays > 0 )
        {
			timerBuilder.AppendFormat(formater, dayFormat, totalDays);
            return timerBuilder.ToString();
        }

        if( timeSpan.TotalHours >= 1 )
        {
            AppendHours( timeSpan, timerBuilder );
            return timerBuilder.ToString();
        }

        if( timeSpan.TotalMinutes >= 1 )
        {
            AppendMinutes( timeSpan, timerBuilder );
            return timerBuilder.ToString();
        }

        AppendSeconds( timeSpan, timerBuilder );

        return timerBuilder.ToString();
    }

    /// <summary>
    /// Example: 1 day 5 hours 30 minutes gives the day format with 1, then the hour format with 5,
    /// and the minutes are dropped.
    /// </summary>
    string CreateTimeString( TimeSpan timeSpan, bool alwaysWithMinutes )
    {
        StringBuilder timerBuilder = new StringBuilder();

        int totalDays = ( int )timeSpan.TotalDays;
        if( totalDays > 0 )
        {
			timerBuilder.AppendFormat(formater, dayFormat, totalDays);
            AppendHours( timeSpan, timerBuilder );
            return timerBuilder.ToString();
        }

        if( timeSpan.TotalHours >= 1 )
        {
            AppendHours( timeSpan, timerBuilder );
            AppendMinutes( timeSpan, timerBuilder );
            return timerBuilder.ToString();
        }

        // alwaysWithMinutes forces the minute part even below one minute, so 45 seconds shows 0
        // minutes and 45 seconds.
        if( timeSpan.TotalMinutes >= 1 || alwaysWithMinutes )
        {
            AppendMinutes( timeSpan, timerBuilder );
            AppendSeconds( timeSpan, timerBuilder );
            return timerBuilder.ToString();
        }

        // A negative span fails every check above, so only its negative seconds component is
        // shown.
        AppendSeconds( timeSpan, timerBuilder );

        return timerBuilder.ToString();
    }

    void AppendHours( TimeSpan timeSpan, StringBuilder builder )
    {
		builder.AppendFormat(formater, hourFormat, timeSpan.Hours);
    }
    void AppendMinutes( TimeSpan timeSpan, StringBuilder builder )
    {
		builder.AppendFormat(formater, minFormat, timeSpan.Minutes);
    }
    void AppendSeconds( TimeSpan timeSpan, StringBuilder builder )
    {
		builder.AppendFormat(formater, secFormat, timeSpan.Seconds);
    }
}
