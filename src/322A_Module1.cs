public class MANUAL_NAME
{
    /// <summary>
    /// The leading ".\" resolves against the process working directory, not necessarily the folder
    /// holding the executable.
    /// </summary>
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

    internal class DataSummary
    {
        /// <summary>
        /// Each figure has a Has flag beside it, so a summary can mark a figure as absent
        /// separately from its number, such as an average over no readings.
        /// </summary>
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
                Minimum = Count == 0 ? data.Value : Math.Min(Minimum, data.Value);
                Maximum = Count == 0 ? data.Value : Math.Max(Maximum, data.Value);
                Total += data.Value;
                Count++;
            }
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

    public class InterpretedData
    {
        /// <summary>
        /// Each reading field has a b flag beside it, so whether a part was present is held apart
        /// from its default value.
        /// </summary>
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
        /// Each comparer matches Comparison&lt;InterpretedData&gt;, so it can be passed straight to
        /// List&lt;InterpretedData&gt;.Sort. That sort is not stable, so readings with equal keys
        /// may come out in any order.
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
        /// 32 hex digits with no hyphens, the Guid "N" text form.
        /// </summary>
        public const string PROJECT_GUID = "AE1D9761F9E84D608A772A4DDF472F3F";
        public const int cStdBufReadLen = 40;
        public const int cDefaultDuration = 10;
        /// <summary>
        /// 0x10000 is 65536, one more than the largest value a 16-bit unsigned counter can hold.
        /// </summary>
        public const int cMaxValueCount = 0x10000;
        public const int cMaxCountSessions = 500;
        public const int cValueSize = 500;
        public const string csLocation = "VALVAVIO.Resources.Sprachen.Texte";
        public const string csGlobal = "VALVAVIO.Properties.Resources";
        /// <summary>
        /// Ends with a backslash, so a subkey name can be appended directly without adding a
        /// separator.
        /// </summary>
        public const string csRegistry = @"Software\MITEZA Instruments\MITEZA-322A\";
        /// <summary>
        /// 0x1388 is 5000 and 0x3e8 is 1000, matching the plain 500 below. All three read as
        /// milliseconds if handed to a Windows Forms ToolTip.
        /// </summary>
        public const int ToolTipAutoDelay = 0x1388;
        public const int ToolTipInitialDelay = 0x3e8;
        public const int ToolTipReshowDelay = 500;

        public VALVAVIO_Globals()
        {
        }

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

        public static string SampleRateToText(GlobalSampleRate _rate)
        {
            switch (_rate)
            {
                case GlobalSampleRate.Rate0_5s:
                    return "0.5 s";
                case GlobalSampleRate.Rate1s:
                    return "1 s";
                case GlobalSampleRate.Rate2s:
                    return "2 s";
                case GlobalSampleRate.Rate5s:
                    return "5 s";
                case GlobalSampleRate.Rate10s:
                    return "10 s";
                case GlobalSampleRate.Rate60s:
                    return "60 s";
            }
            return null;
        }

        public static double SampleRateToSecond(GlobalSampleRate _rate)
        {
            switch (_rate)
            {
                case GlobalSampleRate.Rate0_5s:
                    return 0.5;
                case GlobalSampleRate.Rate1s:
                    return 1;
                case GlobalSampleRate.Rate2s:
                    return 2;
                case GlobalSampleRate.Rate5s:
                    return 5;
                case GlobalSampleRate.Rate10s:
                    return 10;
                case GlobalSampleRate.Rate60s:
                    return 60;
            }
            return 0.0;
        }

        public static int CalcCount(int duration, GlobalSampleRate rate)
        {
            return (int)Math.Floor(duration / SampleRateToSecond(rate));
        }
    }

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
        public List<InterpretedData> _values;

        public MSession()
        {
        }

        public MSession(GlobalGrading _g, GlobalRange _r, DateTime _d)
        {
        }

        public GlobalGrading Grading
        {
            get { return default(GlobalGrading); }
            set { }
        }

        public GlobalRange Range
        {
            get { return default(GlobalRange); }
            set { }
        }

        public GlobalSampleRate SampleRate
        {
            get { return default(GlobalSampleRate); }
            set { }
        }

        public DateTime Timestamp
        {
            get { return default(DateTime); }
            set { }
        }

        public string Guid
        {
            get { return null; }
        }

        public bool Changed
        {
            get { return true; }
            set { }
        }

        public string Filename
        {
            get { return null; }
            set { }
        }

        public int DataLoggerSampleRate
        {
            get { return 0; }
            set { }
        }

        public bool LoadData(string filename)
        {
            return true;
        }

        public bool SaveData(string filename)
        {
            return true;
        }

        /// <summary>
        /// The semicolon default is compiled into each caller that omits the argument, so changing
        /// it here does not change callers that are already built.
        /// </summary>
        public bool ExportData(string filename, MITEZA_GLOBALS_001.GlobalDateFormat dtfmt, MITEZA_GLOBALS_001.GlobalTimeFormat tmfmt, string delimiter = ";")
        {
            return true;
        }

        /// <summary>
        /// These match Comparison&lt;MSession&gt; for List&lt;MSession&gt;.Sort, with an Asc and a
        /// Desc version for each key. Sessions with equal keys may end up in any order.
        /// </summary>
        public static int CompareByDateAsc(MSession obj1, MSession obj2)
        {
            return 0;
        }

        public static int CompareByDateDesc(MSession obj1, MSession obj2)
        {
            return 0;
        }

        public static int CompareByTimeAsc(MSession obj1, MSession obj2)
        {
            return 0;
        }

        public static int CompareByTimeDesc(MSession obj1, MSession obj2)
        {
            return 0;
        }

        public static int CompareByGradingAsc(MSession obj1, MSession obj2)
        {
            return 0;
        }

        public static int CompareByGradingDesc(MSession obj1, MSession obj2)
        {
            return 0;
        }

        public static int CompareByRangeAsc(MSession obj1, MSession obj2)
        {
            return 0;
        }

        public static int CompareByRangeDesc(MSession obj1, MSession obj2)
        {
            return 0;
        }
    }
}
