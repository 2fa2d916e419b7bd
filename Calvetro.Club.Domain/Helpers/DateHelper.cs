/*
 * Formats a date's month as a three-letter Portuguese abbreviation and converts UTC date-times
 * into a time zone named by its system id.
 */
using System;

namespace Calvetro.Club.Domain.Helpers;

public static class DateHelper
{
    /// <summary>
    /// A date in August returns AGO and one in October returns OUT.
    /// </summary>
    public static string BuscarMes(DateTime data)
    {
        switch (data.Month)
        {
            case 1:
                return "JAN";
            case 2:
                return "FEV";
            case 3:
                return "MAR";
            case 4:
                return "ABR";
            case 5:
                return "MAI";
            case 6:
                return "JUN";
            case 7:
                return "JUL";
            case 8:
                return "AGO";
            case 9:
                return "SET";
            case 10:
                return "OUT";
            case 11:
                return "NOV";
            case 12:
                return "DEZ";
            default:
                return "JAN";
        }
    }

    /// <summary>
    /// Relabels the input as UTC whatever its Kind, without shifting it, then converts it into the
    /// target zone; e.g. 15:00 converted to a zone at UTC-3 gives 12:00. A null or empty zone falls
    /// back to the default id, and an unknown id makes FindSystemTimeZoneById throw
    /// TimeZoneNotFoundException.
    /// </summary>
    public static DateTime Safe(this DateTime pDateTime, string timeZone)
    {
        if (string.IsNullOrEmpty(timeZone))
        {
            timeZone = "E. South America Standard Time";
        }

        pDateTime = System.DateTime.SpecifyKind(pDateTime, System.DateTimeKind.Utc);

        TimeZoneInfo tmpSourceTimeZone = System.TimeZoneInfo.FindSystemTimeZoneById("UTC");
        TimeZoneInfo tmpDestinationTimeZone = System.TimeZoneInfo.FindSystemTimeZoneById(timeZone);

        pDateTime = System.TimeZoneInfo.ConvertTime(pDateTime, tmpSourceTimeZone, tmpDestinationTimeZone);

        return pDateTime;
    }
}
