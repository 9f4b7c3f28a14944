/*
 * Renders a TimeSpan as a short phrase such as "1 Day 2 Hours", starting at its largest non-zero
 * unit.
 */
#region Usings

using System;
using System.Linq;

#endregion

namespace Renvivik.Extensions
{
	#region ONE LINER EXTENSIONS
	public static class TimeSpanX
	{
		// example usage
		//    var friendlyDisplay = (DateTime.UtcNow - dateTime).IToFriendlyDisplay(2);
		//
		// from: http://stackoverflow.com/questions/4423734/c-sharp-timespan-to-friendly-string-describing-y-m-d-h-m-s
		public static string IToFriendlyDisplay( this TimeSpan timeSpan, int maxFraction = 2 )
		{
			// Clamps to 1..5, so 0 becomes 1 and 9 becomes 5.
			maxFraction = Math.Max( Math.Min( maxFraction, 5 ), 1 );
			// Only leading zero or negative parts are skipped, so 1 day 0 hours with 2 gives "1
			// Day 0 Hour", and a zero or negative span gives an empty string.
			var parts = new[]
			{
				Tuple.Create(TimeSpanElement.Day, timeSpan.Days),
				Tuple.Create(TimeSpanElement.Hour, timeSpan.Hours),
				Tuple.Create(TimeSpanElement.Minute, timeSpan.Minutes),
				Tuple.Create(TimeSpanElement.Second, timeSpan.Seconds),
				Tuple.Create(TimeSpanElement.Millisecond, timeSpan.Milliseconds),
			}
				.SkipWhile(i => i.Item2 <= 0)
				.Take(maxFraction);

			return string.Join(" ", parts.Select(p => $"{p.Item2} {p.Item1}{(p.Item2 > 1 ? "s" : string.Empty)}"));
		}

		private enum TimeSpanElement
		{
			Millisecond,
			Second,
			Minute,
			Hour,
			Day
		}
	}
	#endregion
}
