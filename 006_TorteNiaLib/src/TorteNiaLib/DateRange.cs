/*
 * Pairs a modified and finish time; only modified is checked against a fixed cutoff.
 */
using System;

namespace TorteNiaLib
{
	class DateRange
	{
		public DateTime modified, finish;

		public DateRange(DateTime _modified, DateTime _finish)
		{
			modified = _modified;
			finish = _finish;
		}

		public bool isFirstDownload()
		{
			DateTime limit = new DateTime(2005,1,1);

			return modified < limit;
		}
	}
}
