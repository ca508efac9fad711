/*
 * Tests that a session keeps every value through a save and load, that loading fails on a corrupt
 * or missing file, that CSV export writes the expected lines in two formats, and that the session
 * comparers order by date, time of day and range.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MITEZA_GLOBALS_001;
using VALVAVIO;
using Xunit;

public class SessionTests
{
    /// <summary>
    /// Holds one fully set reading and one with only its number, so save, load and export all meet
    /// both a filled and an empty reading.
    /// </summary>
    private static MSession Session()
    {
        MSession session = new MSession(GlobalGrading.C, GlobalRange.High, new DateTime(2026, 6, 7, 14, 30, 15));
        session.SampleRate = GlobalSampleRate.Rate5s;
        session.DataLoggerSampleRate = 3;
        session._values.Add(new InterpretedData { bReady = true, Number = 1, Grading = GlobalGrading.C, bGrading = true, Range = GlobalRange.High, bRange = true, SpeedMode = GlobalSpeedMode.Slow, bSpeedMode = true, MinMaxMode = GlobalMinMaxMode.Max, OverUnderMode = GlobalOverUnderMode.Under, bOverUnderMode = true, Hours = 14, Minutes = 30, Seconds = 16, Date = new DateTime(2026, 6, 7), bTime = true, Value = 61.5, bValue = true });
        session._values.Add(new InterpretedData { Number = 2 });
        return session;
    }

    [Fact]
    public void SavedSessionLoadsBack()
    {
        string file = Path.GetTempFileName();
        MSession saved = Session();
        MSession loaded = new MSession();
        Assert.True(saved.SaveData(file) && loaded.LoadData(file));
        // After loading, Filename is the loaded path and Changed is false; the count of 2 shows
        // the empty reading survives as well.
        Assert.Equal(new object[] { saved.Guid, saved.Grading, saved.Range, saved.SampleRate, saved.Timestamp, saved.DataLoggerSampleRate, 2, file, false }, new object[] { loaded.Guid, loaded.Grading, loaded.Range, loaded.SampleRate, loaded.Timestamp, loaded.DataLoggerSampleRate, loaded._values.Count, loaded.Filename, loaded.Changed });
        // Reflection compares each public field, so any field the saved file drops fails the test.
        foreach (FieldInfo field in typeof(InterpretedData).GetFields())
        {
            Assert.Equal(field.GetValue(saved._values[0]), field.GetValue(loaded._values[0]));
        }
        // Content of 200 'x' characters and a missing path both make LoadData return false rather
        // than throw.
        File.WriteAllText(file, new string('x', 200));
        Assert.False(loaded.LoadData(file));
        Assert.False(loaded.LoadData(file + ".missing"));
    }

    [Fact]
    public void ExportWritesLines()
    {
        string file = Path.GetTempFileName();
        Assert.True(Session().ExportData(file, GlobalDateFormat.DDMMYYYY, GlobalTimeFormat.H24));
        // With the default separator ";" the empty reading gives only separators; the date is
        // written dd.MM.yyyy and the time in 24-hour form.
        Assert.Equal(new[] { "No;Date;Time;Value;Grading;Range", "1;07.06.2026;14:30:16;61.5;dBC;High", "2;;;;;" }, File.ReadAllLines(file));
        // The fourth argument sets the separator; H12 turns 14:30:16 into 02:30:16 PM and YYYYMMDD
        // writes 2026-06-07.
        Session().ExportData(file, GlobalDateFormat.YYYYMMDD, GlobalTimeFormat.H12, ",");
        Assert.Equal("1,2026-06-07,02:30:16 PM,61.5,dBC,High", File.ReadAllLines(file)[1]);
    }

    [Fact]
    public void ComparersSortSessions()
    {
        // The A session is 8 June at 09:00 with Low range; the C session is 7 June at 14:30:15
        // with High range.
        List<MSession> list = new List<MSession> { new MSession(GlobalGrading.A, GlobalRange.Low, new DateTime(2026, 6, 8, 9, 0, 0)), Session() };
        list.Sort(MSession.CompareByDateAsc);
        Assert.Equal(GlobalGrading.C, list[0].Grading);
        // By time of day alone 09:00 comes before 14:30, so A leads even though its date is later.
        list.Sort(MSession.CompareByTimeAsc);
        Assert.Equal(GlobalGrading.A, list[0].Grading);
        // Descending range puts High before Low, so C leads.
        list.Sort(MSession.CompareByRangeDesc);
        Assert.Equal(GlobalGrading.C, list[0].Grading);
    }
}
