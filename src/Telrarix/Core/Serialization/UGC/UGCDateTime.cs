/*
 * Stores a calendar date and time as six integer fields that Newtonsoft.Json serializes by opt-in,
 * and converts them to and from System.DateTime. Comparison, sorting, subtraction and the DateTime
 * conversion all go through the static AsDateTime. AsDateTime maps a null reference to 2001-01-01
 * 01:01:01, the same moment that Zero holds. ConvertToString builds a zero-padded display string,
 * and TotalSeconds gives an approximate count of seconds from the fields.
 */
using Newtonsoft.Json;
using System;

[JsonObject(MemberSerialization.OptIn)]
public class UGCDateTime
{
   [JsonProperty]
   private int day;
   [JsonProperty]
   private int month;
   [JsonProperty]
   private int year;
   [JsonProperty]
   private int hour;
   [JsonProperty]
   private int minute;
   [JsonProperty]
   private int second;

   /// <summary>
   /// Copies only whole seconds; the DateTime's milliseconds and Kind are dropped.
   /// </summary>
   public UGCDateTime(DateTime zDateTime)
   {
      this.day = zDateTime.Day;
      this.month = zDateTime.Month;
      this.year = zDateTime.Year;
      this.hour = zDateTime.Hour;
      this.minute = zDateTime.Minute;
      this.second = zDateTime.Second;
   }

   /// <summary>
   /// Stores the values without checking them. An out-of-range field such as month 13 only fails
   /// later, when AsDateTime builds a DateTime and its constructor throws
   /// ArgumentOutOfRangeException.
   /// </summary>
   public UGCDateTime(int zYear, int zMonth, int zDay, int zHour, int zMinute, int zSecond)
   {
      this.year = zYear;
      this.month = zMonth;
      this.day = zDay;
      this.hour = zHour;
      this.minute = zMinute;
      this.second = zSecond;
   }

   [ObsoleteAttribute("Serialization only")]
   public UGCDateTime()
   {
   }
   
   public int Day
   {
      get
      {
         return this.day;
      }
   }

   public int Month
   {
      get
      {
         return this.month;
      }
   }

   public int Year
   {
      get
      {
         return this.year;
      }
   }

   public int Hour
   {
      get
      {
         return this.hour;
      }
   }

   public int Minute
   {
      get
      {
         return this.minute;
      }
   }

   public int Second
   {
      get
      {
         return this.second;
      }
   }

   public static UGCDateTime Now
   {
      get
      {
         return new UGCDateTime(DateTime.Now);
      }
   }

   /// <summary>
   /// Returns a fresh instance on every read, set to 2001-01-01 01:01:01.
   /// </summary>
   public static UGCDateTime Zero
   {
      get
      {
         return new UGCDateTime(2001, 1, 1, 1, 1, 1);
      }
   }

   public DateTime AsDateTime() { return AsDateTime(this); }

   public static DateTime AsDateTime( UGCDateTime zDateTime )
   {
      if (zDateTime == null)
      {
         return new DateTime(2001, 1, 1, 1, 1, 1);
      }

      return new DateTime(zDateTime.year, zDateTime.month, zDateTime.day, zDateTime.hour, zDateTime.minute, zDateTime.second);
   }

   /// <summary>
   /// Fits a Comparison&lt;UGCDateTime&gt; delegate, and null entries sort as the Zero moment.
   /// </summary>
   public static int Sort(UGCDateTime zA, UGCDateTime zB)
   {
      DateTime tA = UGCDateTime.AsDateTime(zA);
      DateTime tB = UGCDateTime.AsDateTime(zB);

      return tA.CompareTo(tB);
   }

   /// <summary>
   /// A null first argument returns -1 before the second is checked, so Compare(null, null) is -1.
   /// </summary>
   public static int Compare(UGCDateTime zA, UGCDateTime zB)
   {
      if ((zA == null) || (zA == UGCDateTime.Zero))
      {
         return -1;
      }
      if ((zB == null) || (zB == UGCDateTime.Zero))
      {
         return 1;
      }

      DateTime tA = UGCDateTime.AsDateTime(zA);
      DateTime tB = UGCDateTime.AsDateTime(zB);

      return tA.CompareTo(tB);
   }

   /// <summary>
   /// A null operand counts as the Zero moment; for example, 2001-01-01 01:01:31 minus null gives
   /// 30 seconds.
   /// </summary>
   public static TimeSpan operator -(UGCDateTime zA, UGCDateTime zB)
   {
      DateTime tA = UGCDateTime.AsDateTime(zA);
      DateTime tB = UGCDateTime.AsDateTime(zB);

      return tA - tB;
   }

   /// <summary>
   /// Produces "DD, MM, YYYY. HH:MM" and leaves out the seconds; for example, 5 March 2015 at 09:07
   /// gives "05, 03, 2015. 09:07". It reads the argument's properties, so zDateTime must not be
   /// null.
   /// </summary>
   public static string ConvertToString(UGCDateTime zDateTime)
   {
      string day = FormatIntToString(zDateTime.Day);
      string month = FormatIntToString(zDateTime.Month);
      string year = FormatIntToString(zDateTime.Year);
      string hour = FormatIntToString(zDateTime.Hour);
      string minute = FormatIntToString(zDateTime.Minute);

      string returnString = day + ", " + month + ", " + year + ". " + hour + ":" + minute;

      return returnString;
   }

   /// <summary>
   /// Only values 0 to 9 get a leading zero; 10 and above and negative numbers are printed as they
   /// are, so 7 gives "07" and -3 gives "-3".
   /// </summary>
   private static string FormatIntToString(int zDigit)
   {
      string returnString;
      if (zDigit < 10 && zDigit >= 0)
      {
         returnString = "0" + zDigit.ToString();
      }
      else
      {
         returnString = zDigit.ToString();
      }

      return returnString;
   }

   /// <summary>
   /// Approximates with fixed 365-day years and 30-day months, counted from year zero, so the
   /// result does not match DateTime ticks. Each product is widened to long. Example: 1 Jan 2001 at
   /// 00:00:00 gives 2001×31,536,000 + 2,592,000 + 86,400 = 63,106,214,400.
   /// </summary>
   public static long TotalSeconds(UGCDateTime zDateTime)
   {
      long secondsPerYear = 365 * 24 * 3600;
      long secondsPerMonth = 30 * 24 * 3600;
      long secondsPerDay = 24 * 3600;
      long secondsPerHour = 3600;
      long secondsPerMinute = 60;
   
      return zDateTime.second + (zDateTime.minute * secondsPerMinute) + (zDateTime.hour * secondsPerHour) +
      (zDateTime.day * secondsPerDay) + (zDateTime.month * secondsPerMonth) + (zDateTime.year * secondsPerYear);
   }

}
