/*
 * Keeps a time-ordered series of numeric samples with a size cap. Static helpers add samples into
 * a dictionary of such series by key, and drop any series whose key was missing from the latest
 * update.
 */
using System;
using System.Collections.Generic;

namespace XenAdmin.Core
{
    /// <summary>
    /// Holds the performance data for a given VM/host/SR/PIF on a given connection.
    /// </summary>
    public class PerformanceData
    {
        public readonly SortedDictionary<DateTime, double> Samples = new SortedDictionary<DateTime, double>();
        public string Label;

        public void Add(DateTime t, double d)
        {
            Samples[t] = d;
            // A repeated timestamp overwrites its sample. Once the count passes the cap, the first
            // key, which is the oldest time, is removed and the method returns at once, so the
            // foreach never continues over the changed collection.
            if (Samples.Count > Program.Globals.MetricsSamples)
            {
                foreach (DateTime time in Samples.Keys)
                {
                    Samples.Remove(time);
                    return;
                }
            }
        }

        public void Clear()
        {
            Samples.Clear();
        }

        public static void AddTo(Dictionary<string, PerformanceData> perfData, string key, DateTime t, double data, string friendlyName)
        {
            if (!perfData.ContainsKey(key))
            {
                // The label is set only when the series is created; later calls with another name
                // leave it as it was.
                perfData[key] = new PerformanceData();
                perfData[key].Label = friendlyName;

            }
            perfData[key].Add(t, data);
        }

        public static void RemoveMissingKeys(List<string> updatedKeys, Dictionary<string, PerformanceData> data)
        {
            // Keys are gathered first because removing from the dictionary while enumerating its
            // keys would throw.
            List<string> markedForRemoval = new List<string>();
            foreach (string key in data.Keys)
                if (!updatedKeys.Contains(key))
                    markedForRemoval.Add(key);

            foreach (string key in markedForRemoval)
                data.Remove(key);
        }
    }
}
