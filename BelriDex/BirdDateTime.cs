/*
 * Formats a DateTime with the ru-RU culture, choosing a pattern from a small set of
 * case-insensitive format keys. Each call builds its own culture object and overwrites one of its
 * patterns. It then formats with a standard specifier ('M', 'm' or 't') that reads that pattern
 * back, so the changes never leak between calls.
 */
using System;
using System.Globalization;

namespace BelriDex
{
    /// <summary>
    /// 获取时间样式
    /// </summary>
    public class BirdDateTime
    {
        public static string DateTimeFormat(DateTime dt,string strFormat)
        {
            DateTimeFormatInfo dtFormat = new CultureInfo("ru-RU").DateTimeFormat;
            string strResult = "";
            // ToLower makes the keys case-insensitive; a null strFormat throws here.
            switch (strFormat.ToLower())
            {
                // Both month keys give the same full month name, since 'M' formats through
                // MonthDayPattern, which is set here to MMMM.
                case "mmm":
                    dtFormat.MonthDayPattern = "MMMM";
                    strResult = dt.ToString("M", dtFormat);
                    break;
                case "mmmm":
                    dtFormat.MonthDayPattern = "MMMM";
                    strResult = dt.ToString("M", dtFormat);
                    break;
                case "24-hours":
                    dtFormat.ShortTimePattern = "HH:mm";
                    strResult = dt.ToString("t", dtFormat);//不建议使用ToShortTimeString()，因可随系统设定而修改
                    break;
                case "12-hours":
                    dtFormat.ShortTimePattern = "hh:mm";
                    strResult = dt.ToString("t", dtFormat);
                    // The designator comes from the ru-RU culture and is chosen by hour: hours 12
                    // through 23 take the PM one.
                    if (dt.Hour >= 12)
                    {
                        strResult = strResult + " " + dtFormat.PMDesignator;
                    }
                    else
                    {
                        strResult = strResult + " " + dtFormat.AMDesignator;
                    }
                    break;
                case "12-hours-short":
                    dtFormat.ShortTimePattern = "hh:mm";
                    strResult = dt.ToString("t", dtFormat);
                    if (dt.Hour >= 12)
                    {
                        strResult = strResult + " " + dtFormat.PMDesignator;
                    }
                    else
                    {
                        strResult = strResult + " " + dtFormat.AMDesignator;
                    }
                    // Drops the last character of the time-plus-designator text.
                    strResult = strResult.Substring(0, strResult.Length - 1);
                    break;
                // 'm' is the same specifier as 'M', so replacing MonthDayPattern with a full date
                // pattern yields year, month and day.
                case "yyyy/mm/dd":
                    dtFormat.MonthDayPattern = "yyyy/MM/dd";
                    strResult = dt.ToString("m", dtFormat);
                    break;
                case "yyyy.mm.dd":
                    dtFormat.MonthDayPattern = "yyyy.MM.dd";
                    strResult = dt.ToString("m", dtFormat);
                    break;
                case "mm.dd.yyyy":
                    dtFormat.MonthDayPattern = "MM.dd.yyyy";//不建议使用ToLongDateString()，可随系统设定而修改
                    strResult = dt.ToString("m", dtFormat);
                    break;
                // Any unmatched key, including an empty one, falls back to day.month.year.
                default:
                    dtFormat.MonthDayPattern = "dd.MM.yyyy";//不建议使用ToLongDateString()，可随系统设定而修改
                    strResult = dt.ToString("m", dtFormat);
                    break;
            }
            return strResult;
        }
    }
}
