using System.Drawing;
using Xunit;

public sealed class StrengthCheckerTests
{
    [Theory]
    [InlineData("abc", "IndianRed")]             // nothing: 0
    [InlineData("123456", "IndianRed")]          // length only: a whole number earns no digit points
    [InlineData("12345a", "LightCoral")]         // length and digits: 40
    [InlineData("Abcdef", "LightCoral")]         // length and mixed case: 40
    [InlineData("Abc12345", "DarkSeaGreen")]     // and digits: 60
    [InlineData("Abc12345!", "LightGreen")]      // and a special character: 80
    [InlineData("Abc12345!xyzw", "ForestGreen")] // and over 12 characters: 100
    public void RateCountsEachCriterionOnce(string password, string color)
    {
        Assert.Equal(Color.FromName(color), StrengthChecker.Rate(password).Color);
    }

    [Fact]
    public void GetStrongestLevelIsTheLongestName()
    {
        string longest = StrengthChecker.GetStrongestLevel();
        string[] names = { Messages.aku(), Messages.akv(), Messages.akr(), Messages.aks(), Messages.akt() };
        Assert.Contains(longest, names);
        foreach (string name in names)
        {
            Assert.True(longest.Length >= name.Length);
        }
    }
}
