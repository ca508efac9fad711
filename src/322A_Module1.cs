/// <summary>
/// Stores measurement sessions made of readings, where each reading field is paired with a flag
/// saying whether it was set. MSession holds the session settings and its list of InterpretedData.
/// It saves and loads them in a binary format, and LoadData accepts a file only if it starts with
/// the project marker string. It also writes a delimited text export whose columns use the text
/// conversions in VALVAVIO_Globals. DataSummary reduces a list of readings to count, total,
/// minimum, maximum and average over the readings whose value is set. Static comparison methods on
/// both record types support sorting, and each descending variant swaps the arguments of its
/// ascending one.
/// </summary>
public class MANUAL_NAME
{
    public const string csManual = @".\Manual\man-software-miteza-322A-de-en.pdf";

    public MANUAL_NAME()
    {
    }
}

namespace Reporting
{
    using VALVAVIO;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Statistics over one list of readings; the Has flags stay false until Load runs, and then
    /// tell which results are meaningful.
    /// </summary>
    internal class DataSummary
    {
        public int Count;
        public bool HasCount;
        public double Average;
        public bool HasAverage;
        public double Minimum;
        public bool HasMinimum;
        public double Maximum;
        public bool HasMaximum;
        public double Total;
        public bool HasTotal;

        public DataSummary()
        {
        }

        /// <summary>
        /// Only readings with bValue set are counted. For example, values 3, (unset), 5, 1 give
        /// Count 3, Minimum 1, Maximum 5, Total 9 and Average 3. An empty list, or one with no set
        /// values, leaves all results 0 with HasCount and HasTotal true but the other three flags
        /// false. The list itself must not be null.
        /// </summary>
        public void Load(List<InterpretedData> d)
        {
            Count = 0;
            Total = 0.0;
            Minimum = 0.0;
            Maximum = 0.0;
            foreach (InterpretedData data in d)
            {
                if (!data.bValue)
                {
                    continue;
                }
                // The first counted value seeds Minimum and Maximum, so the 0.0 reset above never
                // wins over real data such as all-negative values.
                Minimum = Count == 0 ? data.Value : Math.Min(Minimum, data.Value);
                Maximum = Count == 0 ? data.Value : Math.Max(Maximum, data.Value);
                Total += data.Value;
                Count++;
            }
            // Guarding on Count avoids a 0/0 division, which would give NaN for a list with no set
            // values.
            Average = Count > 0 ? Total / Count : 0.0;
            HasCount = true;
            HasTotal = true;
            HasAverage = Count > 0;
            HasMinimum = Count > 0;
            HasMaximum = Count > 0;
        }
    }
}

namespace VALVAVIO
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// One reading. Each data field has a companion flag (bGrading, bRange, bTime, bValue and so
    /// on) saying whether that field holds data; ExportData and DataSummary check these flags
    /// before using the field.
    /// </summary>
    public class InterpretedData
    {
        public bool bReady;
        public int Number;
        public GlobalGrading Grading;
        public bool bGrading;
        public GlobalRange Range;
        public bool bRange;
        public GlobalSpeedMode SpeedMode;
        public bool bSpeedMode;
        public GlobalMinMaxMode MinMaxMode;
        public bool bMinMaxMode;
        public GlobalOverUnderMode OverUnderMode;
        public bool bOverUnderMode;
        public byte Hours;
        public byte Minutes;
        public byte Seconds;
        public DateTime Date;
        public bool bTime;
        public double Value;
        public bool bValue;

        public InterpretedData()
        {
        }

        /// <summary>
        /// Each Compare method matches Comparison&lt;InterpretedData&gt;, so it can be passed
        /// straight to List.Sort.
        /// </summary>
        public static int CompareByNumberAsc(InterpretedData obj1, InterpretedData obj2)
        {
            if (obj1.Number != obj2.Number)
            {
                return obj1.Number.CompareTo(obj2.Number);
            }
            return 0;
        }

        public static int CompareByNumberDesc(InterpretedData obj1, InterpretedData obj2)
        {
            return CompareByNumberAsc(obj2, obj1);
        }

        public static int CompareByValueAsc(InterpretedData obj1, InterpretedData obj2)
        {
            if (obj1.Value != obj2.Value)
            {
                return obj1.Value.CompareTo(obj2.Value);
            }
            return 0;
        }

        public static int CompareByValueDesc(InterpretedData obj1, InterpretedData obj2)
        {
            return CompareByValueAsc(obj2, obj1);
        }

        public static int CompareByDateAsc(InterpretedData obj1, InterpretedData obj2)
        {
            if (obj1.Date != obj2.Date)
            {
                return obj1.Date.CompareTo(obj2.Date);
            }
            return 0;
        }

        public static int CompareByDateDesc(InterpretedData obj1, InterpretedData obj2)
        {
            return CompareByDateAsc(obj2, obj1);
        }

        /// <summary>
        /// Orders by Hours, then Minutes, then Seconds, ignoring Date. For example, 10:05:30 sorts
        /// before 10:07:00 because Minutes decide.
        /// </summary>
        public static int CompareByTimeAsc(InterpretedData obj1, InterpretedData obj2)
        {
            if (obj1.Hours != obj2.Hours)
            {
                return obj1.Hours.CompareTo(obj2.Hours);
            }
            if (obj1.Minutes != obj2.Minutes)
            {
                return obj1.Minutes.CompareTo(obj2.Minutes);
            }
            if (obj1.Seconds != obj2.Seconds)
            {
                return obj1.Seconds.CompareTo(obj2.Seconds);
            }
            return 0;
        }

        public static int CompareByTimeDesc(InterpretedData obj1, InterpretedData obj2)
        {
            return CompareByTimeAsc(obj2, obj1);
        }

        /// <summary>
        /// Orders by the numeric values of the GlobalGrading members; the same holds for Range
        /// below.
        /// </summary>
        public static int CompareByGradingAsc(InterpretedData obj1, InterpretedData obj2)
        {
            if (obj1.Grading != obj2.Grading)
            {
                return obj1.Grading.CompareTo(obj2.Grading);
            }
            return 0;
        }

        public static int CompareByGradingDesc(InterpretedData obj1, InterpretedData obj2)
        {
            return CompareByGradingAsc(obj2, obj1);
        }

        public static int CompareByRangeAsc(InterpretedData obj1, InterpretedData obj2)
        {
            if (obj1.Range != obj2.Range)
            {
                return obj1.Range.CompareTo(obj2.Range);
            }
            return 0;
        }

        public static int CompareByRangeDesc(InterpretedData obj1, InterpretedData obj2)
        {
            return CompareByRangeAsc(obj2, obj1);
        }
    }

    public class VALVAVIO_Globals
    {
        /// <summary>
        /// Written as the first string of every saved file, and checked by LoadData before anything
        /// else is read.
        /// </summary>
        public const string PROJECT_GUID = "AE1D9761F9E84D608A772A4DDF472F3F";
        public const int cStdBufReadLen = 40;
        public const int cDefaultDuration = 10;
        public const int cMaxValueCount = 0x10000;
        public const int cMaxCountSessions = 500;
        public const int cValueSize = 500;
        public const string csLocation = "VALVAVIO.Resources.Sprachen.Texte";
        public const string csGlobal = "VALVAVIO.Properties.Resources";
        public const string csRegistry = @"Software\MITEZA Instruments\MITEZA-322A\";
        public const int ToolTipAutoDelay = 0x1388;
        public const int ToolTipInitialDelay = 0x3e8;
        public const int ToolTipReshowDelay = 500;

        public VALVAVIO_Globals()
        {
        }

        /// <summary>
        /// Returns null for any other member; string.Join in ExportData writes a null as an empty
        /// cell.
        /// </summary>
        public static string GradingToText(GlobalGrading _grading)
        {
            switch (_grading)
            {
                case GlobalGrading.A:
                    return "dBA";
                case GlobalGrading.C:
                    return "dBC";
            }
            return null;
        }

        public static string RangeToText(GlobalRange _range)
        {
            switch (_range)
            {
                case GlobalRange.Low:
                    return "Low";
                case GlobalRange.Middle:
                    return "Middle";
                case GlobalRange.High:
                    return "High";
                case GlobalRange.Auto:
                    return "Auto";
            }
            return null;
        }

        /// <summary>
        /// Uses invariant culture, so the decimal point is always '.', e.g. "0.5 s"; rates outside
        /// the table give null.
        /// </summary>
        public static string SampleRateToText(GlobalSampleRate _rate)
        {
            if (SampleRateToSecond(_rate) > 0.0)
            {
                return SampleRateToSecond(_rate).ToString(CultureInfo.InvariantCulture) + " s";
            }
            return null;
        }

        /// <summary>
        /// The enum's numeric value indexes the array, so the lookup relies on Rate0_5s to Rate60s
        /// being numbered 0 to 5 in this order; anything outside that range yields 0.0.
        /// </summary>
        public static double SampleRateToSecond(GlobalSampleRate _rate)
        {
            double[] seconds = { 0.5, 1.0, 2.0, 5.0, 10.0, 60.0 };
            if (_rate >= GlobalSampleRate.Rate0_5s && _rate <= GlobalSampleRate.Rate60s)
            {
                return seconds[(int)_rate];
            }
            return 0.0;
        }

        /// <summary>
        /// Number of whole samples fitting in the duration. For example, duration 10 at the
        /// 2-second rate gives 5, and at the 60-second rate gives 0.
        /// </summary>
        public static int CalcCount(int duration, GlobalSampleRate rate)
        {
            return (int)Math.Floor(duration / SampleRateToSecond(rate));
        }
    }

    /// <summary>
    /// One recorded session: its settings, the list of readings, and the file it was last loaded
    /// from or saved to. Changed starts true for a new session and is cleared by a successful load
    /// or save.
    /// </summary>
    public class MSession
    {
        private GlobalGrading _grading;
        private GlobalRange _range;
        private GlobalSampleRate _sampleRate;
        private DateTime _timestamp;
        private string _guid;
        private bool _changed;
        private string _filename;
        private int _dataLoggerSampleRate;
        /// <summary>
        /// LoadData replaces this list object, so references to the old list do not see the loaded
        /// readings.
        /// </summary>
        public List<InterpretedData> _values;

        public MSession()
        {
            _values = new List<InterpretedData>();
            // Format "N" gives 32 hex digits without hyphens; LoadData overwrites this with the
            // stored id.
            _guid = System.Guid.NewGuid().ToString("N");
            _changed = true;
        }

        /// <summary>
        /// Chains to the default constructor, so the value list and id exist before the settings
        /// are assigned.
        /// </summary>
        public MSession(GlobalGrading _g, GlobalRange _r, DateTime _d)
            : this()
        {
            _grading = _g;
            _range = _r;
            _timestamp = _d;
        }

        public GlobalGrading Grading
        {
            get { return _grading; }
            set { _grading = value; }
        }

        public GlobalRange Range
        {
            get { return _range; }
            set { _range = value; }
        }

        public GlobalSampleRate SampleRate
        {
            get { return _sampleRate; }
            set { _sampleRate = value; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public string Guid
        {
            get { return _guid; }
        }

        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        public int DataLoggerSampleRate
        {
            get { return _dataLoggerSampleRate; }
            set { _dataLoggerSampleRate = value; }
        }

        /// <summary>
        /// Reads fields in exactly the order SaveData writes them, so any change to one method must
        /// be mirrored in the other. A wrong marker returns false before any field changes. Any
        /// exception also returns false, but fields read before the failure keep their new values,
        /// while Filename and Changed stay untouched.
        /// </summary>
        public bool LoadData(string filename)
        {
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(filename)))
                {
                    if (reader.ReadString() != VALVAVIO_Globals.PROJECT_GUID)
                    {
                        return false;
                    }
                    _guid = reader.ReadString();
                    _grading = (GlobalGrading)reader.ReadInt32();
                    _range = (GlobalRange)reader.ReadInt32();
                    _sampleRate = (GlobalSampleRate)reader.ReadInt32();
                    // FromBinary restores both the ticks and the DateTime kind stored by ToBinary.
                    _timestamp = DateTime.FromBinary(reader.ReadInt64());
                    _dataLoggerSampleRate = reader.ReadInt32();
                    // The stored count alone bounds the loop; a file shorter than it claims ends
                    // in an exception and a false result.
                    int count = reader.ReadInt32();
                    _values = new List<InterpretedData>();
                    for (int i = 0; i < count; i++)
                    {
                        InterpretedData data = new InterpretedData();
                        data.bReady = reader.ReadBoolean();
                        data.Number = reader.ReadInt32();
                        data.Grading = (GlobalGrading)reader.ReadInt32();
                        data.bGrading = reader.ReadBoolean();
                        data.Range = (GlobalRange)reader.ReadInt32();
                        data.bRange = reader.ReadBoolean();
                        data.SpeedMode = (GlobalSpeedMode)reader.ReadInt32();
                        data.bSpeedMode = reader.ReadBoolean();
                        data.MinMaxMode = (GlobalMinMaxMode)reader.ReadInt32();
                        data.bMinMaxMode = reader.ReadBoolean();
                        data.OverUnderMode = (GlobalOverUnderMode)reader.ReadInt32();
                        data.bOverUnderMode = reader.ReadBoolean();
                        data.Hours = reader.ReadByte();
                        data.Minutes = reader.ReadByte();
                        data.Seconds = reader.ReadByte();
                        data.Date = DateTime.FromBinary(reader.ReadInt64());
                        data.bTime = reader.ReadBoolean();
                        data.Value = reader.ReadDouble();
                        data.bValue = reader.ReadBoolean();
                        _values.Add(data);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            _filename = filename;
            _changed = false;
            return true;
        }

        /// <summary>
        /// File.Create overwrites an existing file. On success the session adopts the new file name
        /// and is marked unchanged.
        /// </summary>
        public bool SaveData(string filename)
        {
            try
            {
                using (BinaryWriter writer = new BinaryWriter(File.Create(filename)))
                {
                    // BinaryWriter writes strings with a length prefix, which ReadString in
                    // LoadData relies on.
                    writer.Write(VALVAVIO_Globals.PROJECT_GUID);
                    writer.Write(_guid);
                    writer.Write((int)_grading);
                    writer.Write((int)_range);
                    writer.Write((int)_sampleRate);
                    writer.Write(_timestamp.ToBinary());
                    writer.Write(_dataLoggerSampleRate);
                    writer.Write(_values.Count);
                    foreach (InterpretedData data in _values)
                    {
                        writer.Write(data.bReady);
                        writer.Write(data.Number);
                        writer.Write((int)data.Grading);
                        writer.Write(data.bGrading);
                        writer.Write((int)data.Range);
                        writer.Write(data.bRange);
                        writer.Write((int)data.SpeedMode);
                        writer.Write(data.bSpeedMode);
                        writer.Write((int)data.MinMaxMode);
                        writer.Write(data.bMinMaxMode);
                        writer.Write((int)data.OverUnderMode);
                        writer.Write(data.bOverUnderMode);
                        // Written as single bytes, matching the ReadByte calls in LoadData.
                        writer.Write(data.Hours);
                        writer.Write(data.Minutes);
                        writer.Write(data.Seconds);
                        writer.Write(data.Date.ToBinary());
                        writer.Write(data.bTime);
                        writer.Write(data.Value);
                        writer.Write(data.bValue);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            _filename = filename;
            _changed = false;
            return true;
        }

        /// <summary>
        /// Writes a header row and then one row per reading, leaving a cell empty when its flag is
        /// unset. The enum values of dtfmt and tmfmt index the two format arrays. Unlike SaveData,
        /// this does not touch Filename or Changed. Any exception, including an out-of-range format
        /// index, returns false.
        /// </summary>
        public bool ExportData(string filename, MITEZA_GLOBALS_001.GlobalDateFormat dtfmt, MITEZA_GLOBALS_001.GlobalTimeFormat tmfmt, string delimiter = ";")
        {
            string[] dateFormats = { "dd.MM.yyyy", "MM/dd/yyyy", "yyyy-MM-dd" };
            string[] timeFormats = { "HH:mm:ss", "hh:mm:ss tt" };
            try
            {
                using (StreamWriter writer = new StreamWriter(filename))
                {
                    writer.WriteLine(string.Join(delimiter, "No", "Date", "Time", "Value", "Grading", "Range"));
                    foreach (InterpretedData data in _values)
                    {
                        // Adding the time span to DateTime.MinValue makes a DateTime whose
                        // time-of-day can be formatted with the time patterns. For example,
                        // 14:05:09 with format index 1 prints "02:05:09 PM".
                        DateTime time = DateTime.MinValue.Add(new TimeSpan(data.Hours, data.Minutes, data.Seconds));
                        // Date and time cells share the bTime flag, and numbers use invariant
                        // culture so the decimal point is always '.' whatever the machine's
                        // locale.
                        writer.WriteLine(string.Join(delimiter, data.Number.ToString(CultureInfo.InvariantCulture),
                            data.bTime ? data.Date.ToString(dateFormats[(int)dtfmt], CultureInfo.InvariantCulture) : "",
                            data.bTime ? time.ToString(timeFormats[(int)tmfmt], CultureInfo.InvariantCulture) : "",
                            data.bValue ? data.Value.ToString(CultureInfo.InvariantCulture) : "",
                            data.bGrading ? VALVAVIO_Globals.GradingToText(data.Grading) : "",
                            data.bRange ? VALVAVIO_Globals.RangeToText(data.Range) : ""));
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares only the calendar date of the session timestamps; sessions on the same day are
        /// equal here, whatever the time.
        /// </summary>
        public static int CompareByDateAsc(MSession obj1, MSession obj2)
        {
            if (obj1._timestamp.Date != obj2._timestamp.Date)
            {
                return obj1._timestamp.Date.CompareTo(obj2._timestamp.Date);
            }
            return 0;
        }

        public static int CompareByDateDesc(MSession obj1, MSession obj2)
        {
            return CompareByDateAsc(obj2, obj1);
        }

        /// <summary>
        /// Compares only the time of day, so 08:00 on a later day sorts before 09:00 on an earlier
        /// one.
        /// </summary>
        public static int CompareByTimeAsc(MSession obj1, MSession obj2)
        {
            if (obj1._timestamp.TimeOfDay != obj2._timestamp.TimeOfDay)
            {
                return obj1._timestamp.TimeOfDay.CompareTo(obj2._timestamp.TimeOfDay);
            }
            return 0;
        }

        public static int CompareByTimeDesc(MSession obj1, MSession obj2)
        {
            return CompareByTimeAsc(obj2, obj1);
        }

        public static int CompareByGradingAsc(MSession obj1, MSession obj2)
        {
            if (obj1._grading != obj2._grading)
            {
                return obj1._grading.CompareTo(obj2._grading);
            }
            return 0;
        }

        public static int CompareByGradingDesc(MSession obj1, MSession obj2)
        {
            return CompareByGradingAsc(obj2, obj1);
        }

        public static int CompareByRangeAsc(MSession obj1, MSession obj2)
        {
            if (obj1._range != obj2._range)
            {
                return obj1._range.CompareTo(obj2._range);
            }
            return 0;
        }

        public static int CompareByRangeDesc(MSession obj1, MSession obj2)
        {
            return CompareByRangeAsc(obj2, obj1);
        }
    }
}
