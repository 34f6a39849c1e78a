/*
 * Copies a DateTime into CustomDate's six plain fields and back, dropping fractions of a second
 * and the DateTime's Kind.
 */
using System;

/// <summary>
/// Converts between DateTime and CustomDate, to the second.
/// </summary>
public static class DateUtils {

    public static CustomDate DateTime2CustomDate(DateTime date) {
        CustomDate customDate = new CustomDate();
        customDate.year = date.Year;
        customDate.month = date.Month;
        customDate.day = date.Day;
        customDate.hour = date.Hour;
        customDate.minute = date.Minute;
        customDate.second = date.Second;
        return customDate;
    }

    /// <summary>
    /// A fresh CustomDate, all zeros, throws ArgumentOutOfRangeException here, since month and day
    /// start at 1.
    /// </summary>
    public static DateTime CustomDate2DateTime(CustomDate date) {
        return new DateTime(date.year, date.month, date.day, date.hour, date.minute, date.second);
    }
}
