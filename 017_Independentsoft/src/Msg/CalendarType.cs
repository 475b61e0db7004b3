/*
 * Translates a 16-bit calendar code into a CalendarType value. This file only reads codes and has
 * no way to turn a CalendarType back into a stored number. Codes 1 to 23 are listed with gaps, and
 * any code not listed becomes None.
 */
namespace Independentsoft.Msg
{
	/// <summary>
	/// A calendar type defines the current calendar being used.
	/// </summary>
    public enum CalendarType
    {
        /// <summary>
        /// Ordinals match the stored codes only from Gregorian (1) through
        /// GregorianTransliteratedFrench (12). JapaneseLunar is ordinal 13 but code 14, so casting
        /// between the enum and the code gives the wrong calendar; GetCalendarType must be used
        /// instead.
        /// </summary>
        None, 
        Gregorian,
        GregorianUS,
        JapaneseEmperorEra,
        Taiwan,
        KoreanTangunEra,
        Hijri,
        Thai,
        HebrewLunar,
        GregorianMiddleEastFrench,
        GregorianArabic,
        GregorianTransliteratedEnglish,
        GregorianTransliteratedFrench,
        JapaneseLunar,
        ChineseLunar,
        SakaEra,
        LunarETOChinese,
        LunarETOKorean,
        LunarRokuyou,
        KoreanLunar, 
        UmAlQura
    }

    internal static class CalendarTypeHelper
    {
        /// <summary>
        /// The parameter is a short, so a negative code falls to the default and returns None. So
        /// does any code missing from the switch, such as 0, 13, 21 or 22.
        /// </summary>
        internal static CalendarType GetCalendarType(short status)
        {
            switch (status)
            {
                case 1:
                    return CalendarType.Gregorian;
                case 2:
                    return CalendarType.GregorianUS;
                case 3:
                    return CalendarType.JapaneseEmperorEra;
                case 4:
                    return CalendarType.Taiwan;
                case 5:
                    return CalendarType.KoreanTangunEra;
                case 6:
                    return CalendarType.Hijri;
                case 7:
                    return CalendarType.Thai;
                case 8:
                    return CalendarType.HebrewLunar;
                case 9:
                    return CalendarType.GregorianMiddleEastFrench;
                case 10:
                    return CalendarType.GregorianArabic;
                case 11:
                    return CalendarType.GregorianTransliteratedEnglish;
                case 12:
                    return CalendarType.GregorianTransliteratedFrench;
                case 14:
                    return CalendarType.JapaneseLunar;
                case 15:
                    return CalendarType.ChineseLunar;
                case 16:
                    return CalendarType.SakaEra;
                case 17:
                    return CalendarType.LunarETOChinese;
                case 18:
                    return CalendarType.LunarETOKorean;
                case 19:
                    return CalendarType.LunarRokuyou;
                case 20:
                    return CalendarType.KoreanLunar;
                // Code 23 comes after the gap at 21 and 22, so UmAlQura is the last member with
                // ordinal 20 but stored code 23.
                case 23:
                    return CalendarType.UmAlQura;
                default:
                    return CalendarType.None;
            }
        }
    }
}
