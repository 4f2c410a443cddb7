using System;

/// <summary>
/// Calculates Password Strength
/// </summary>
public sealed class StrengthChecker
{
    public StrengthChecker()
    {
    }

    private static StrengthLevel VERY_WEAK = new StrengthLevel(Messages.aku(), System.Drawing.Color.IndianRed);
    private static StrengthLevel WEAK      = new StrengthLevel(Messages.akv(), System.Drawing.Color.LightCoral);
    private static StrengthLevel OK        = new StrengthLevel(Messages.akr(), System.Drawing.Color.DarkSeaGreen);
    private static StrengthLevel STRONG    = new StrengthLevel(Messages.aks(), System.Drawing.Color.LightGreen);
    private static StrengthLevel VERY_STRONG = new StrengthLevel(Messages.akt(), System.Drawing.Color.ForestGreen);

    /// <summary>
    /// Returns the longest translation of the strength names.
    /// </summary>
    /// <returns></returns>
    public static String GetStrongestLevel()
    {
        // Messages are read at call time, so the result follows the current translation rather
        // than the cached level names.
        String[] strings = { Messages.aku(), Messages.akv(), Messages.akr(), Messages.aks(), Messages.akt() };

        // The comparison sorts in ascending order of length, so the last element is the longest name.
        Array.Sort(strings, CompareByLength);

        return strings[strings.Length - 1];
    }

    public static StrengthLevel Rate(String aString)
    {
        // The score is always a multiple of 20 between 0 and 100.
        int score = calculateScore(aString);

        // Each band spans 20 points; e.g. "Abc12345" earns length, mixed case and digits for 60,
        // which rates OK.
        if (0 <= score && 20 >= score)
        {
            return VERY_WEAK;
        }
        else if (20 < score && 40 >= score)
        {
            return WEAK;
        }
        else if (40 < score && 60 >= score)
        {
            return OK;
        }
        else if (60 < score && 80 >= score)
        {
            return STRONG;
        }
        else
        {
            // Only a score of 100, with all five criteria met, reaches this branch.
            return VERY_STRONG;
        }
    }

    private static int calculateScore(String aString)
    {
        int score = 0;
        //length
        if (aString.Length > 4) { score += 20; }
        //if there is uppercase and lowercase
        if (aString.ToUpper() != aString && aString.ToLower() != aString) { score += 20; }

        //if there are numbers, but the whole string is not a number
        if (aString.IndexOfAny("1234567890".ToCharArray()) >= 0 && 
            !int.TryParse(aString,
                          out _))
        {
            score += 20;
        }
        //if there are special characters
        if (aString.IndexOfAny(".[!@#$%^&*?_~-(),]'".ToCharArray()) >= 0) { score += 20; }
        //if over 12 chars
        if (aString.Length > 12) { score += 20; }

        // The clamp cannot trigger with five 20-point criteria but bounds the range if more are
        // added.
        if (score > 100) { score = 100; }
        else if (score < 0) { score = 0; }

        return score;
    }

    private static int CompareByLength(string x, string y)
    {
        return x.Length.CompareTo(y.Length);
    }

}
