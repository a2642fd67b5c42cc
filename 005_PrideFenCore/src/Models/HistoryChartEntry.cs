/*
 * One history chart built from count entries titled "OK", "NOT OK" and "PROCESSING". Each count is
 * the Total of the first entry with that exact title, or null if none matches or ChartCounts is
 * null. Percentages turn a missing count into 0 and divide either by the sum of the three or by
 * their largest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrideFen.Core.Models
{
    public class HistoryChartEntry
    {
        public string Name { get; set; }
        public EndPoint ConcreteOperationEndPoint { get; set; }
        public EndPoint EndPoint { get; set; }
        public string DestinationAddress { get; set; }
        public DateTime EndDate { get; set; }
        public int[] InvalidStates { get; set; }
        public string[] Processes { get; set; }
        public int[] ProcessingStates { get; set; }
        public DateTime StartDate { get; set; }
        public int[] ValidStates { get; set; }
        public HistoryChartCountEntry[] ChartCounts { get; set; }

        /// <summary>
        /// Titles are matched exactly and case-sensitively; a duplicate title after the first is
        /// ignored.
        /// </summary>
        public int? OkValue => ChartCounts?.FirstOrDefault(c => c.Title == "OK")?.Total;
        public int? NotOkValue => ChartCounts?.FirstOrDefault(c => c.Title == "NOT OK")?.Total;
        public int? PendentValue => ChartCounts?.FirstOrDefault(c => c.Title == "PROCESSING")?.Total;

        /// <summary>
        /// False if any one of the three titles is missing, even when the other two are present.
        /// </summary>
        public bool HasValue => OkValue != null && NotOkValue != null && PendentValue != null;

        /// <summary>
        /// Example: OK 30, NOT OK 10, PROCESSING 20 give Sum 60, so 0.5, about 0.167 and about
        /// 0.333.
        /// </summary>
        public float OkPercetageGlobal => SafeDivision(OkValue.GetValueOrDefault(), Sum);
        public float NotOkPercetageGlobal => SafeDivision(NotOkValue.GetValueOrDefault(), Sum);
        public float PendentPercetageGlobal => SafeDivision(PendentValue.GetValueOrDefault(), Sum);


        /// <summary>
        /// With the same counts, GlobalMax is 30, giving 1.0, about 0.333 and about 0.667; the
        /// largest count always maps to 1.
        /// </summary>
        public float OkPercetageRelative => SafeDivision(OkValue.GetValueOrDefault(), GlobalMax);
        public float NotOkPercetageRelative => SafeDivision(NotOkValue.GetValueOrDefault(), GlobalMax);
        public float PendentPercetageRelative => SafeDivision(PendentValue.GetValueOrDefault(), GlobalMax);

        public float GlobalMax => new[] { OkValue.GetValueOrDefault(), NotOkValue.GetValueOrDefault(), PendentValue.GetValueOrDefault() }.Max();
        public float Sum => OkValue.GetValueOrDefault() + NotOkValue.GetValueOrDefault() + PendentValue.GetValueOrDefault();

        /// <summary>
        /// Returns 0 when the denominator is 0, as when all counts are missing or zero.
        /// </summary>
        private static float SafeDivision(float numerator, float denominator)
        {
            return denominator == 0 ? 0 : numerator / denominator;
        }
    }
}
