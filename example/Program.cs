/*
 * Builds a session from command-line readings, saves it to a .ses file, loads that file into a
 * fresh session, prints the loaded reading count and grading, then exports the loaded session as
 * CSV.
 */
using System;
using System.Globalization;
using MITEZA_GLOBALS_001;
using VALVAVIO;

MSession session = new MSession(GlobalGrading.A, GlobalRange.Auto, DateTime.Now);
// args[0] is the base file name, so readings start at index 1; reading i is stamped i-1 seconds
// after the session start, e.g. args[3] gets start plus 2 s.
for (int i = 1; i < args.Length; i++)
{
    InterpretedData data = new InterpretedData();
    DateTime time = session.Timestamp.AddSeconds(i - 1);
    data.Number = i;
    // Invariant culture makes "61.5" parse under any locale; on failure bValue is false and Value
    // is 0.
    data.bValue = double.TryParse(args[i], NumberStyles.Float, CultureInfo.InvariantCulture, out data.Value);
    data.Date = time.Date;
    data.Hours = (byte)time.Hour;
    data.Minutes = (byte)time.Minute;
    data.Seconds = (byte)time.Second;
    data.bTime = true;
    data.Grading = session.Grading;
    data.bGrading = true;
    data.Range = session.Range;
    data.bRange = true;
    session._values.Add(data);
}
session._values.Sort(InterpretedData.CompareByValueDesc);
MSession loaded = new MSession();
session.SaveData(args[0] + ".ses");
loaded.LoadData(args[0] + ".ses");
Console.WriteLine(loaded._values.Count + " readings loaded, grading " + VALVAVIO_Globals.GradingToText(loaded.Grading));
loaded.ExportData(args[0] + ".csv", GlobalDateFormat.DDMMYYYY, GlobalTimeFormat.H24);
