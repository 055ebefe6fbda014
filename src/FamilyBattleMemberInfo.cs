/*
 * Holds one family member's entry in a battle listing and turns the elapsed time in ts into a
 * localized "time ago" label.
 */
using System;

public class FamilyBattleMemberInfo
{
	public int uid;
	public string memberName;
	public int power;
	public bool isOnline;
	public TimeSpan ts;
	public bool isInSubmitList;

	public string Text
	{
		// Picks the coarsest unit that applies: 400 days gives 1 year, 45 days gives 1 month, 0
		// days and 3 hours gives 3 hours, and anything under a minute still reads as 1 minute.
		get{
			int years = ts.Days / 365;
			int months = ts.Days / 30;
			if(years > 0)
			{
				return years + TEXT.LABEL("YEAR") + TEXT.LABEL("BEFORE");
			}
			if(months > 0)
			{
				return months + TEXT.LABEL("Month1") + TEXT.LABEL("BEFORE");
			}
			if(ts.Days > 0)
			{
				return ts.Days + TEXT.LABEL("DAYS") + TEXT.LABEL("BEFORE");
			}
			if(ts.Hours > 0)
			{
				return ts.Hours + TEXT.LABEL("HOURS") + TEXT.LABEL("BEFORE");
			}
			if(ts.Minutes > 0)
			{
				return ts.Minutes + TEXT.LABEL("MINUTES") + TEXT.LABEL("BEFORE");
			}
			return "1" + TEXT.LABEL("MINUTES") + TEXT.LABEL("BEFORE");
		}
	}
}
