/*
 * Converts between strings and the Month, DayOfWeek and Autodiscover DomainSettingName
 * enumerations in both directions. Each Parse method compares its input against strings returned
 * by aa.ecv, and the matching Format method returns the string for the same aa.ecv code, so every
 * listed member round-trips through Format and then Parse.
 */
using System;

internal partial class d
{
	
	/// <summary>
	/// Uses ordinary string equality, so a match must be exact and case-sensitive. Any input that
	/// matches none of the twelve codes, including one that differs only in case, returns
	/// Month.None instead of throwing.
	/// </summary>
	internal static Independentsoft.Exchange.Month ParseMonth(string value)
	{
		if (value == aa.ecv(24865))
			return Independentsoft.Exchange.Month.January;
		else if (value == aa.ecv(15627))
			return Independentsoft.Exchange.Month.February;
		else if (value == aa.ecv(15669))
			return Independentsoft.Exchange.Month.March;
		else if (value == aa.ecv(15629))
			return Independentsoft.Exchange.Month.April;
		else if (value == aa.ecv(15671))
			return Independentsoft.Exchange.Month.May;
		else if (value == aa.ecv(13183))
			return Independentsoft.Exchange.Month.June;
		else if (value == aa.ecv(15625))
			return Independentsoft.Exchange.Month.July;
		else if (value == aa.ecv(13169))
			return Independentsoft.Exchange.Month.August;
		else if (value == aa.ecv(13171))
			return Independentsoft.Exchange.Month.September;
		else if (value == aa.ecv(13173))
			return Independentsoft.Exchange.Month.October;
		else if (value == aa.ecv(13128))
			return Independentsoft.Exchange.Month.November;
		else if (value == aa.ecv(13131))
			return Independentsoft.Exchange.Month.December;
		else
			return Independentsoft.Exchange.Month.None;
	}

	/// <summary>
	/// Uses the same aa.ecv code for each month as ParseMonth, so ParseMonth(FormatMonth(m)) gives
	/// back m for January through December. Any other value, including Month.None, falls to the
	/// final branch and returns aa.ecv(22959).
	/// </summary>
	internal static string FormatMonth(Independentsoft.Exchange.Month month)
	{
		if (month == Independentsoft.Exchange.Month.January)
			return aa.ecv(24865);
		else if (month == Independentsoft.Exchange.Month.February)
			return aa.ecv(15627);
		else if (month == Independentsoft.Exchange.Month.March)
			return aa.ecv(15669);
		else if (month == Independentsoft.Exchange.Month.April)
			return aa.ecv(15629);
		else if (month == Independentsoft.Exchange.Month.May)
			return aa.ecv(15671);
		else if (month == Independentsoft.Exchange.Month.June)
			return aa.ecv(13183);
		else if (month == Independentsoft.Exchange.Month.July)
			return aa.ecv(15625);
		else if (month == Independentsoft.Exchange.Month.August)
			return aa.ecv(13169);
		else if (month == Independentsoft.Exchange.Month.September)
			return aa.ecv(13171);
		else if (month == Independentsoft.Exchange.Month.October)
			return aa.ecv(13173);
		else if (month == Independentsoft.Exchange.Month.November)
			return aa.ecv(13128);
		else if (month == Independentsoft.Exchange.Month.December)
			return aa.ecv(13131);
		else
			return aa.ecv(22959);
	}

	/// <summary>
	/// Beyond the seven named days, three more codes map to the grouped values Day, Weekday and
	/// WeekendDay. Input that matches none of the ten codes returns DayOfWeek.None.
	/// </summary>
	internal static Independentsoft.Exchange.DayOfWeek ParseDayOfWeek(string value)
	{
		if (value == aa.ecv(12305))
			return Independentsoft.Exchange.DayOfWeek.Monday;
		else if (value == aa.ecv(12392))
			return Independentsoft.Exchange.DayOfWeek.Tuesday;
		else if (value == aa.ecv(12384))
			return Independentsoft.Exchange.DayOfWeek.Wednesday;
		else if (value == aa.ecv(12410))
			return Independentsoft.Exchange.DayOfWeek.Thursday;
		else if (value == aa.ecv(12403))
			return Independentsoft.Exchange.DayOfWeek.Friday;
		else if (value == aa.ecv(12362))
			return Independentsoft.Exchange.DayOfWeek.Saturday;
		else if (value == aa.ecv(12355))
			return Independentsoft.Exchange.DayOfWeek.Sunday;
		else if (value == aa.ecv(12378))
			return Independentsoft.Exchange.DayOfWeek.Day;
		else if (value == aa.ecv(12382))
			return Independentsoft.Exchange.DayOfWeek.Weekday;
		else if (value == aa.ecv(12374))
			return Independentsoft.Exchange.DayOfWeek.WeekendDay;
		else
			return Independentsoft.Exchange.DayOfWeek.None;
	}

	/// <summary>
	/// Uses the same ten codes as ParseDayOfWeek, in the same order. Any unlisted value, including
	/// DayOfWeek.None, returns aa.ecv(1154).
	/// </summary>
	internal static string FormatDayOfWeek(Independentsoft.Exchange.DayOfWeek day)
	{
		if (day == Independentsoft.Exchange.DayOfWeek.Monday)
			return aa.ecv(12305);
		else if (day == Independentsoft.Exchange.DayOfWeek.Tuesday)
			return aa.ecv(12392);
		else if (day == Independentsoft.Exchange.DayOfWeek.Wednesday)
			return aa.ecv(12384);
		else if (day == Independentsoft.Exchange.DayOfWeek.Thursday)
			return aa.ecv(12410);
		else if (day == Independentsoft.Exchange.DayOfWeek.Friday)
			return aa.ecv(12403);
		else if (day == Independentsoft.Exchange.DayOfWeek.Saturday)
			return aa.ecv(12362);
		else if (day == Independentsoft.Exchange.DayOfWeek.Sunday)
			return aa.ecv(12355);
		else if (day == Independentsoft.Exchange.DayOfWeek.Day)
			return aa.ecv(12378);
		else if (day == Independentsoft.Exchange.DayOfWeek.Weekday)
			return aa.ecv(12382);
		else if (day == Independentsoft.Exchange.DayOfWeek.WeekendDay)
			return aa.ecv(12374);
		else
			return aa.ecv(1154);
	}

	/// <summary>
	/// Checks only one code, and every other input maps to ExternalEwsVersion. For example, a
	/// string that matches neither aa.ecv(12449) nor aa.ecv(12464) still yields ExternalEwsVersion,
	/// and this method never compares its input with aa.ecv(12464).
	/// </summary>
	internal static Independentsoft.Exchange.Autodiscover.DomainSettingName ParseDomainSettingName(string value)
	{
		if (value == aa.ecv(12449))
			return Independentsoft.Exchange.Autodiscover.DomainSettingName.ExternalEwsUrl;
		else
			return Independentsoft.Exchange.Autodiscover.DomainSettingName.ExternalEwsVersion;
	}

	/// <summary>
	/// Any setting other than ExternalEwsUrl returns aa.ecv(12464). Parsing that string gives back
	/// ExternalEwsVersion, because ParseDomainSettingName maps every input other than aa.ecv(12449)
	/// to that value.
	/// </summary>
	internal static string FormatDomainSettingName(Independentsoft.Exchange.Autodiscover.DomainSettingName setting)
	{
		if (setting == Independentsoft.Exchange.Autodiscover.DomainSettingName.ExternalEwsUrl)
			return aa.ecv(12449);
		else
			return aa.ecv(12464);
	}
}
