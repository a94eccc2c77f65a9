using System;
using System.Globalization;

public static class Commons
{
	// Short chip text: 1500 is "1.5K", 2000000 is "2M", smaller amounts are shown whole.
	public static string GetPokStyleChips(long chips)
	{
		long abs = Math.Abs(chips);
		if (abs >= 1000000)
		{
			return ((double)chips / 1000000).ToString("0.##", CultureInfo.InvariantCulture) + "M";
		}
		if (abs >= 1000)
		{
			return ((double)chips / 1000).ToString("0.##", CultureInfo.InvariantCulture) + "K";
		}
		return chips.ToString(CultureInfo.InvariantCulture);
	}
}
