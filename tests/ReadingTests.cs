/*
 * Unit tests for the reading comparers, for the totals DataSummary reports over a list of
 * readings, for the text forms of settings and for the sample counts from CalcCount. Each test
 * checks concrete outputs against small hand-made readings.
 */
using System.Collections.Generic;
using System.Globalization;
using Reporting;
using VALVAVIO;
using Xunit;

public class ReadingTests
{
    /// <summary>
    /// Only number, value, value flag and time of day are set, so grading and range keep their
    /// defaults and are equal across readings.
    /// </summary>
    private static InterpretedData Reading(int number, double value, bool bValue, byte hours, byte minutes)
    {
        return new InterpretedData { Number = number, Value = value, bValue = bValue, Hours = hours, Minutes = minutes };
    }

    [Fact]
    public void ComparersSortReadings()
    {
        List<InterpretedData> list = new List<InterpretedData> { Reading(1, 60.0, true, 9, 30), Reading(2, 50.0, true, 10, 5), Reading(3, 70.0, true, 9, 45) };
        // Values 60, 50, 70 in ascending order give numbers 2, 1, 3.
        list.Sort(InterpretedData.CompareByValueAsc);
        Assert.Equal(new[] { 2, 1, 3 }, list.ConvertAll(data => data.Number));
        // Times 10:05, 9:45, 9:30 in descending order give 2, 3, 1.
        list.Sort(InterpretedData.CompareByTimeDesc);
        Assert.Equal(new[] { 2, 3, 1 }, list.ConvertAll(data => data.Number));
        // Both readings hold the default range, so the comparer reports them equal.
        Assert.Equal(0, InterpretedData.CompareByRangeAsc(list[0], list[1]));
    }

    [Fact]
    public void SummaryLeavesOutReadingsWithoutValue()
    {
        DataSummary summary = new DataSummary();
        // Reading 2 has no valid value, so its 99 is skipped: count 2, total 110, average 55,
        // minimum 50, maximum 60.
        summary.Load(new List<InterpretedData> { Reading(1, 60.0, true, 0, 0), Reading(2, 99.0, false, 0, 0), Reading(3, 50.0, true, 0, 0) });
        Assert.Equal(new object[] { 2, 110.0, 55.0, 50.0, 60.0, true }, new object[] { summary.Count, summary.Total, summary.Average, summary.Minimum, summary.Maximum, summary.HasMaximum });
        summary.Load(new List<InterpretedData> { Reading(1, 60.0, false, 0, 0) });
        // With no valid value, count and total are 0 yet still flagged present, while average,
        // minimum and maximum report none.
        Assert.Equal(new object[] { 0, 0.0, true, true, false, false, false }, new object[] { summary.Count, summary.Total, summary.HasCount, summary.HasTotal, summary.HasAverage, summary.HasMinimum, summary.HasMaximum });
    }

    [Fact]
    public void SettingsGiveTexts()
    {
        // A German culture checks that the texts ignore the current culture, e.g. "0.5 s" keeps
        // its dot.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Assert.Equal("dBC", VALVAVIO_Globals.GradingToText(GlobalGrading.C));
        Assert.Equal("Middle", VALVAVIO_Globals.RangeToText(GlobalRange.Middle));
        Assert.Equal("0.5 s", VALVAVIO_Globals.SampleRateToText(GlobalSampleRate.Rate0_5s));
    }

    [Fact]
    public void SampleRatesGiveCounts()
    {
        // Ten seconds at two samples a second gives 20; 125 seconds at one a minute gives 2.
        Assert.Equal(20, VALVAVIO_Globals.CalcCount(10, GlobalSampleRate.Rate0_5s));
        Assert.Equal(2, VALVAVIO_Globals.CalcCount(125, GlobalSampleRate.Rate60s));
    }
}
