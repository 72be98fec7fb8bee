/*
 * Checks UdfClass's static functions with xUnit, calling each directly and comparing the Value of
 * its result with an expected value.
 */
using System;
using System.Data.SqlTypes;
using Xunit;

public class UdfClassTests
{
    [Fact]
    public void EndecryptShiftsAndNegativeIdxUndoesIt()
    {
        SqlString shifted = UdfClass._ENDECRYPT("abc", 1);
        Assert.Equal("bcd", shifted.Value);
        Assert.Equal("abc", UdfClass._ENDECRYPT(shifted, -1).Value);
    }

    [Fact]
    public void EndecryptOutsideCharRangeThrows()
    {
        // 'a' is 97, so a shift of -98 gives -1, which lies below the char range.
        Assert.Throws<OverflowException>(() => UdfClass._ENDECRYPT("a", -98));
    }

    /// <summary>
    /// Punctuation is dropped, a seven-digit number gets the area code in front, a ten-digit one
    /// gets a leading 0, and a four-digit one stays as it is.
    /// </summary>
    [Theory]
    [InlineData("123 45 67", "0212", "02121234567")]
    [InlineData("(532) 123-45-67", "0212", "05321234567")]
    [InlineData("12-34", "0212", "1234")]
    public void TelefonDuzenle(string telefon, string alanKodu, string expected)
    {
        Assert.Equal(expected, UdfClass._TELEFONDUZENLE(telefon, alanKodu).Value);
    }

    /// <summary>
    /// Passing 1 returns the larger of the two values and 0 the smaller.
    /// </summary>
    [Theory]
    [InlineData(1, 7.0)]
    [InlineData(0, 3.5)]
    public void MaxMinVal(int maxMin, double expected)
    {
        Assert.Equal(expected, UdfClass._MAXMINVAL(3.5, 7.0, maxMin).Value);
    }

    /// <summary>
    /// The number is zero-padded to basSay digits, and a longer number is kept whole.
    /// </summary>
    [Theory]
    [InlineData(42, 5, "00042")]
    [InlineData(123456, 3, "123456")]
    public void NumaraUret(int numara, int basSay, string expected)
    {
        Assert.Equal(expected, UdfClass._NUMARAURET(numara, basSay).Value);
    }

    /// <summary>
    /// The result starts with the type digit and then the calendar year, even when the ISO week
    /// belongs to another year. Type 1 adds week and month, 2 adds month, 3 adds quarter, 4 adds
    /// half, 5 adds nothing, and 6 is the digit alone.
    /// </summary>
    [Theory]
    [InlineData(0, 2024, 5, 17, "020240517")]
    [InlineData(1, 2024, 5, 17, "120242005")]
    [InlineData(2, 2024, 5, 17, "2202405")]
    [InlineData(3, 2024, 5, 17, "320242")]
    [InlineData(4, 2024, 5, 17, "420241")]
    [InlineData(5, 2024, 5, 17, "52024")]
    [InlineData(6, 2024, 5, 17, "6")]
    // Saturday 1 January 2022 lies in week 52 of 2021.
    [InlineData(1, 2022, 1, 1, "120225201")]
    // Tuesday 31 December 2024 lies in week 01 of 2025.
    [InlineData(1, 2024, 12, 31, "120240112")]
    // Thursday 31 December 2020 lies in week 53.
    [InlineData(1, 2020, 12, 31, "120205312")]
    public void AnalizGunBul(int analizTipi, int year, int month, int day, string expected)
    {
        Assert.Equal(expected, UdfClass._ANALIZGUNBUL(analizTipi, new DateTime(year, month, day)).Value);
    }

    /// <summary>
    /// Types 0 and -1 round half away from zero, 1 rounds down, 2 rounds up, and 3 returns 0.
    /// </summary>
    [Theory]
    [InlineData(0.125, 2, 0, 0.13)]
    [InlineData(2.789, 2, 1, 2.78)]
    [InlineData(2.781, 2, 2, 2.79)]
    [InlineData(2.5, 1, 2, 2.5)]
    [InlineData(0.125, 2, -1, 0.13)]
    [InlineData(0.125, 2, 3, 0.0)]
    [InlineData(0.0, 2, 0, 0.0)]
    public void SayiYuvarla(double gelSayi, int hassasiyet, int yuvarlamaTuru, double expected)
    {
        Assert.Equal(expected, UdfClass._SAYIYUVARLA(gelSayi, hassasiyet, yuvarlamaTuru).Value);
    }
}
