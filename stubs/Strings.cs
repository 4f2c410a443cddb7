/// <summary>
/// Stand-in for the program's hidden string table: it returns the number asked for as the key,
/// never a text.
/// </summary>
public static class Strings
{
    public static string acl(int id)
    {
        return id.ToString();
    }
}
