using System;

/// <summary>
/// The weekend sale: it runs on Saturdays and Sundays.
/// </summary>
public class SaleManager
{
	/// <summary>
	/// The clock the sale is judged by.
	/// </summary>
	public static Func<DateTime> Clock = delegate { return DateTime.Now; };
	
	public static bool IsSaleDay()
	{
		DayOfWeek day = Clock().DayOfWeek;
		return day == DayOfWeek.Saturday || day == DayOfWeek.Sunday;
	}
	
	/// <summary>
	/// "hh:mm:ss" left until the sale ends at midnight after Sunday.
	/// </summary>
	public static string TimeUntilSaleEnd()
	{
		DateTime now = Clock();
		TimeSpan left = now.Date.AddDays(now.DayOfWeek == DayOfWeek.Saturday ? 2 : 1) - now;
		return string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
	}
}
