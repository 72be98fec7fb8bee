/*
 * Static helpers that take and return SQL types or plain .NET values, with no shared state between
 * them. They shift character codes, keep only the digits of a phone number, pick a max or min, and
 * left-pad numbers with zeros. They also build period keys from dates and round numbers in three
 * modes. _ANALIZGUNBUL dispatches to the date-key helpers, and the week key relies on WeekNumber.
 * _SAYIYUVARLA calls AsFrac for its round-up mode.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

public class UdfClass
{
    /// <summary>
    /// Adds Idx to each character's code, so calling again with -Idx restores the text; for example
    /// "AB" with 1 gives "BC". Convert.ToChar throws if a shifted code falls outside the char
    /// range.
    /// </summary>
    public static SqlString _ENDECRYPT(SqlString Str, int Idx)
    {
        string _st = Str.Value;
        string _result = "";
        char ch;
        for (int i = 0; !(i > _st.Length - 1); i++)
        {
            ch = _st[i];
            _result += System.Convert.ToChar(System.Convert.ToInt32(ch) + Idx);
        }
        return _result;
    }

    /// <summary>
    /// Keeps only the characters that parse as single digits. A 7-digit result gets AlanKodu
    /// prefixed, a 10-digit result gets "0" prefixed, and any other length is returned as the bare
    /// digits. For example, "(212) 555-12-34" becomes "2125551234" and then "02125551234".
    /// </summary>
    public static SqlString _TELEFONDUZENLE(SqlString Telefon, SqlString AlanKodu)
    {
        string _st = Telefon.Value;
        string _Result = "";
        int _num;
        for (int i = 0; !(i > _st.Length - 1); i++)
        {
            if (int.TryParse(_st[i].ToString(), out _num))
            {
                _Result = _Result + _st[i];
            }
        }
        if (_Result.Length == 7) _Result = AlanKodu.Value + _Result;
        else if (_Result.Length == 10) _Result = "0" + _Result;
        return _Result;
    }
    /// <summary>
    /// MaxMin equal to 1 selects the maximum; every other value selects the minimum.
    /// </summary>
    public static SqlDouble _MAXMINVAL(SqlDouble Value1, SqlDouble Value2, SqlInt32 MaxMin)
    {
        if (MaxMin.Value == 1)
        {
            return Math.Max(Value1.Value, Value2.Value);
        }
        else
        {
            return Math.Min(Value1.Value, Value2.Value);
        }
    }
    /// <summary>
    /// Pads with leading zeros to width BasSay only when the number has fewer characters than that;
    /// for example 42 with 5 gives "00042", and 123456 with 5 stays "123456".
    /// </summary>
    public static SqlString _NUMARAURET(SqlInt32 Numara, SqlInt32 BasSay)
    {
        string _sf = new string('0', BasSay.Value);
        SqlString _Result;
        bool @_IFRESULT = (BasSay > Numara.Value.ToString().Length).IsTrue;
        if (@_IFRESULT == true)
        {
            _Result = Numara.Value.ToString(_sf);
        }
        else
        {
            _Result = Numara.Value.ToString();
        }
        return _Result;
    }
    public static int WeekNumber(DateTime fromDate)
    {
        // Get jan 1st of the year
        DateTime startOfYear = fromDate.AddDays(-fromDate.Day + 1).AddMonths(-fromDate.Month + 1);
        // Get dec 31st of the year
        DateTime endOfYear = startOfYear.AddYears(1).AddDays(-1);
        // ISO 8601 weeks start with Monday 
        // The earliest day in a year that can be in week 01 is Monday 29 December
        // The latest day in a year that can be in week 01 is Thursday 4 January
        // Get the first day of the year and then add 7 for each day up 
        //  to the year's first Thursday
        int[] iso8601Correction = { 6, 7, 8, 9, 10, 4, 5 };
        // nds is the zero-based day of the year plus a correction indexed by DayOfWeek, where
        // Sunday is 0. For Monday 1 Jan 2024 the correction is 7, so nds = 7 and the week is 1.
        // For Friday 1 Jan 2021 the correction is 4, so nds = 4 and the week is 0.
        int nds = fromDate.Subtract(startOfYear).Days + iso8601Correction[((int)startOfYear.DayOfWeek)];
        int wk = nds / 7;
        switch (wk)
        {
            // For Dec 31, nds is at least 364 + 4, which gives week 52 or more, so this recursion
            // ends after one step.
            case 0:
                // Return weeknumber of dec 31st of the previous year
                return WeekNumber(startOfYear.AddDays(-1));
            // Example: 2020 starts on Wednesday (correction 9). Thursday 31 Dec is day 365, so nds
            // = 374 and the week is 53. Because Thursday is not before Thursday, 53 is kept.
            case 53:
                // If dec 31st falls before thursday it is week 01 of next year
                if (endOfYear.DayOfWeek < DayOfWeek.Thursday)
                    return 1;
                else
                    return wk;
            default: return wk;
        }
    }
    public static string HaftaBul(DateTime dt)
    {
        // Uses the calendar year with a two-digit ISO week and month. Friday 1 Jan 2021 therefore
        // gives "2021" + "53" + "01" = "20215301".
        return dt.Year.ToString() + WeekNumber(dt).ToString("00") + dt.Month.ToString("00");
    }
    public static string AyBul(DateTime dt)
    {
        return dt.Year.ToString() + dt.Month.ToString("00");
    }
    public static string UcAyBul(DateTime dt)
    {
        // Appends the quarter number 1–4 to the year; May 2023 gives "20232".
        if (dt.Month == 1 || dt.Month == 2 || dt.Month == 3) return dt.Year.ToString() + "1"; else if (dt.Month == 4 || dt.Month == 5 || dt.Month == 6) return dt.Year.ToString() + "2"; else if (dt.Month == 7 || dt.Month == 8 || dt.Month == 9) return dt.Year.ToString() + "3"; else if (dt.Month == 10 || dt.Month == 11 || dt.Month == 12) return dt.Year.ToString() + "4"; else return "";
    }
    public static string AltiAyBul(DateTime dt)
    {
        // Appends 1 for January–June and 2 for July–December.
        if (dt.Month >= 1 && dt.Month <= 6) return dt.Year.ToString() + "1"; else if (dt.Month >= 7 && dt.Month <= 12) return dt.Year.ToString() + "2"; else return "";
    }
    /// <summary>
    /// The key is the type digit followed by the period text. Type 3 with 10 May 2023 gives "3" +
    /// "20232" = "320232", and a type outside 0–5 yields just the type digit.
    /// </summary>
    public static SqlString _ANALIZGUNBUL(SqlInt32 AnalizTipi, SqlDateTime Tarih)
    {
        string _Dt = "";
        SqlString _Result;
        // A null AnalizTipi makes every IsTrue test false, and AnalizTipi.Value then throws at the
        // concatenation.
        bool @_IFRESULT = (AnalizTipi == 0).IsTrue;
        if (@_IFRESULT == true)
        {
            _Dt = Tarih.Value.Year.ToString() + Tarih.Value.Month.ToString("00") + Tarih.Value.Day.ToString("00");

        }
        else
        {
            @_IFRESULT = (AnalizTipi == 1).IsTrue;
            if (@_IFRESULT == true)
            {
                _Dt = HaftaBul(Tarih.Value);
            }
            else
            {
                @_IFRESULT = (AnalizTipi == 2).IsTrue;
                if (@_IFRESULT == true)
                {
                    _Dt = AyBul(Tarih.Value);
                }
                else
                {
                    @_IFRESULT = (AnalizTipi == 3).IsTrue;
                    if (@_IFRESULT == true)
                    {
                        _Dt = UcAyBul(Tarih.Value);
                    }
                    else
                    {
                        @_IFRESULT = (AnalizTipi == 4).IsTrue;
                        if (@_IFRESULT == true)
                        {
                            _Dt = AltiAyBul(Tarih.Value);
                        }
                        else
                        {
                            @_IFRESULT = (AnalizTipi == 5).IsTrue;
                            if (@_IFRESULT == true)
                            {
                                _Dt = Tarih.Value.Year.ToString();
                            }
                            else
                            {
                                _Dt = "";
                            }
                        }
                    }
                }
            }
        }
        _Result = AnalizTipi.Value.ToString() + _Dt;
        return _Result;
    }

    public static double AsFrac(double Value)
    {
        string _str = Value.ToString();
        // The text is printed with the current culture's number decimal separator. If it does not
        // appear in the text, the fraction is 0.
        int result = _str.IndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        if (result > -1)
        {
            _str = _str.Remove(0, result);
            _str = "0" + _str;
            return System.Convert.ToDouble(_str);
        }
        else return 0;
    }
    /// <summary>
    /// Hassasiyet is the number of decimals. A negative mode becomes 0, any mode other than 0–2
    /// returns 0, and a zero or null GelSayi returns 0.
    /// </summary>
    public static SqlDouble _SAYIYUVARLA(SqlDouble GelSayi, SqlInt32 Hassasiyet, SqlInt32 YuvarlamaTuru) //0: Normal, 1:Altta, 2:Üstte
    {
        bool @_IFRESULT = (YuvarlamaTuru < 0).IsTrue;
        if (@_IFRESULT == true)
        {
            YuvarlamaTuru = 0;
        }
        @_IFRESULT = (GelSayi != 0).IsTrue;
        double _PowResult, _CalcSay;
        SqlDouble _Result;
        if (@_IFRESULT == true)
        {
            // _CalcSay shifts the digits to round into the integer part; for 2.341 with 2 decimals
            // it is about 234.1.
            _PowResult = Math.Pow(10, Hassasiyet.Value);
            _CalcSay = GelSayi.Value * _PowResult;
            @_IFRESULT = (YuvarlamaTuru == 0).IsTrue;
            if (@_IFRESULT == true)
            {
                // Standart yuvarlama
                _Result = Math.Round(GelSayi.Value, Hassasiyet.Value, MidpointRounding.AwayFromZero);
            }
            else
            {
                @_IFRESULT = (YuvarlamaTuru == 1).IsTrue;
                if (@_IFRESULT == true)
                {
                    // Alt deger yuvarlama
                    _Result = Math.Floor(_CalcSay) / _PowResult;
                }
                else
                {
                    @_IFRESULT = (YuvarlamaTuru == 2).IsTrue;
                    if (@_IFRESULT == true)
                    {
                        // Ust deger yuvarlama
                        double _Floor = Math.Floor(_CalcSay);
                        int FracGreater;
                        // The fraction test works through text formatting, so the result depends
                        // on how the double prints.
                        if (AsFrac(_CalcSay) > 0)
                        {
                            FracGreater = 1;
                        }
                        else
                        {
                            FracGreater = 0;
                        }
                        _Result = (_Floor + FracGreater) / _PowResult;
                    }
                    else
                    {
                        _Result = 0;
                    }
                }
            }
        }
        else
        {
            _Result = 0;
        }
        return _Result;
    }
};
