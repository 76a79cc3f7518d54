/*
 * Checks that PerformanceData keeps a bounded, time-ordered sample store, and checks the static
 * helpers that keep a dictionary of series keyed by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XenAdmin.Core;
using Xunit;

namespace XenAdmin.Tests
{
    public class PerformanceDataTests
    {
        [Fact]
        public void SamplesStayOrderedOverwriteAndDropTheOldest()
        {
            var data = new PerformanceData();
            DateTime t0 = new DateTime(2026, 1, 1);
            // Adds MetricsSamples + 1 samples, newest first; with MetricsSamples = 3, times 3, 2,
            // 1 and 0 go in and 1 to 3 remain, so the oldest is dropped even though it was added
            // last.
            for (int i = Program.Globals.MetricsSamples; i >= 0; i--)
                data.Add(t0.AddSeconds(i), i);
            // Reuses an existing time, so its value is replaced with 50 and the count does not
            // grow.
            data.Add(t0.AddSeconds(5), 50);

            Assert.Equal(Program.Globals.MetricsSamples, data.Samples.Count);
            Assert.Equal(t0.AddSeconds(1), data.Samples.Keys.First());
            Assert.Equal(50, data.Samples[t0.AddSeconds(5)]);
            Assert.True(data.Samples.Keys.SequenceEqual(data.Samples.Keys.OrderBy(t => t)));
        }

        [Fact]
        public void AddToCreatesOnceAndRemoveMissingKeysDropsTheRest()
        {
            var perf = new Dictionary<string, PerformanceData>();
            DateTime t0 = new DateTime(2026, 1, 1);
            PerformanceData.AddTo(perf, "cpu0", t0, 1, "CPU 0");
            // A second AddTo for cpu0 adds a sample but keeps the label from the first call.
            PerformanceData.AddTo(perf, "cpu0", t0.AddSeconds(1), 2, "other");
            PerformanceData.AddTo(perf, "memory", t0, 3, "Memory");

            Assert.Equal("CPU 0", perf["cpu0"].Label);
            Assert.Equal(2, perf["cpu0"].Samples.Count);

            // Removes every series whose key is not in the list, keeping only memory.
            PerformanceData.RemoveMissingKeys(new List<string> { "memory" }, perf);
            Assert.Equal(new[] { "memory" }, perf.Keys.ToArray());
        }
    }
}
