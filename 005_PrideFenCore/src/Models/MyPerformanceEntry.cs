/*
 * Wraps any value with an id and a collapsed flag; two read-only checks test the value's runtime
 * type against HistoryChartEntry and DummyEntry, whose title is fixed.
 */
namespace PrideFen.Core.Models
{
	using System;

	public class MyPerformanceEntry
	{
		public MyPerformanceEntry ()
		{
		}

		public MyPerformanceEntry (Object value)
		{
			Value = value;
		}
		public string Id {
			get;
			set;
		}

		public bool Collapsed {
			get;
			set;
		}

		public Object Value {
			get;
			set;
		}

		public bool HasHistoryChartEntryValue {
			get{ return Value is HistoryChartEntry; }
		}

		public bool HasDummyEntryValueValue {
			get{ return Value is DummyEntry; }
		}
	}	

	public class DummyEntry
	{
		public string Title {
			get { return "Dummy Title"; }	
		}
	}
}
