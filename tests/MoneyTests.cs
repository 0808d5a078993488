/*
 * Pins down Money: it scales by 1000 per unit with letter names, carries across units in
 * arithmetic, ranks by unit before value, and converts implicitly from text. It also pins down the
 * shorter unit text of Utility.TranslateNumberUnit.
 */
using Lanvabex;
using Xunit;

// The Money rules the game's prices and rewards rest on, and the unit text of Utility.
public class MoneyTests
{
    [Fact]
    public void AmountsNormaliseIntoLetterUnits()
    {
        // 1500 becomes 1.50 A, unit 27 rolls past the single letters to AA, and values below 1000
        // keep their plain digits, such as 12.5.
        Assert.Equal("1.50 A", new Money(1500).ToString());
        Assert.Equal("12.5", new Money(12.5).ToString());
        Assert.Equal("1.00 AA", new Money(1, 27).ToString());
        Assert.Equal("2.00 B", new Money(2, 2).ToString());
        Assert.Equal("12", new Money(12).ToString("0", false));
    }

    [Fact]
    public void ArithmeticCarriesAcrossUnits()
    {
        // Operands are aligned before combining. 500 plus 2 A is 2500, shown as 2.50 A; 2 A times
        // 3 B is 6e9, which is unit C.
        Assert.Equal("2.50 A", (new Money(500) + new Money(2, 1)).ToString());
        Assert.Equal("1.50 A", (new Money(2, 1) - new Money(500)).ToString());
        Assert.Equal("6.00 C", (new Money(2, 1) * new Money(3, 2)).ToString());
        Assert.Equal("2.00 A", (new Money(6, 2) / new Money(3, 1)).ToString());
        // Casting to double gives the plain value, so unit 13 is 1000 to the 13th power, which is
        // 1e39.
        Assert.Equal(0.5, (double)(new Money(1) / new Money(2)), 3);
        Assert.Equal(1e39, (double)new Money(1, 13), 1e24);
    }

    [Fact]
    public void ComparisonRanksUnitBeforeValue()
    {
        // A higher unit outranks any value of a lower one, and negatives order by value within the
        // same unit.
        Assert.True(new Money(1, 1) > new Money(999));
        Assert.True(new Money(999) < new Money(1000));
        Assert.True(new Money(-2, 1) < new Money(-1, 1));
        Assert.True(new Money(1000) >= new Money(1, 1));
        Assert.True(new Money(5) == new Money(5));
    }

    [Fact]
    public void TextParsesBackAndBadTextIsZero()
    {
        // Text reads as a number with an optional unit letter: 2.5 B is 2,500,000, and text that
        // is not a number becomes 0.
        Money parsed = "2.5 B";
        Assert.Equal(new Money(2500000), parsed);
        Money plain = "1234";
        Assert.Equal("1.23 A", plain.ToString());
        Money bad = "gold";
        Assert.Equal(new Money(0), bad);
    }

    [Fact]
    public void TranslateNumberUnitTruncatesToTwoDecimals()
    {
        // TranslateNumberUnit cuts instead of rounding and drops trailing zeros, so 12345 gives
        // 12.34K and 1500000 gives 1.5M.
        Assert.Equal("999", Utility.TranslateNumberUnit(999));
        Assert.Equal("12.34K", Utility.TranslateNumberUnit(12345));
        Assert.Equal("1.5M", Utility.TranslateNumberUnit(1500000));
        Assert.Equal("9.99G", Utility.TranslateNumberUnit(9999999999));
        Assert.Equal("1.23T", Utility.TranslateNumberUnit(1234567890123));
        Assert.Equal("1.23P", Utility.TranslateNumberUnit(1234567890123456));
        Assert.Equal("1E", Utility.TranslateNumberUnit(1000000000000000000));
    }
}
