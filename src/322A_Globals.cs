// The settings of the meter and of the export, used by 322A_Module1.cs.
namespace VALVAVIO
{
    public enum GlobalGrading { A, C }

    public enum GlobalRange { Low, Middle, High, Auto }

    public enum GlobalSpeedMode { Fast, Slow }

    public enum GlobalMinMaxMode { Off, Min, Max }

    public enum GlobalOverUnderMode { Off, Over, Under }

    public enum GlobalSampleRate { Rate0_5s, Rate1s, Rate2s, Rate5s, Rate10s, Rate60s }
}

namespace MITEZA_GLOBALS_001
{
    public enum GlobalDateFormat { DDMMYYYY, MMDDYYYY, YYYYMMDD }

    public enum GlobalTimeFormat { H24, H12 }
}
