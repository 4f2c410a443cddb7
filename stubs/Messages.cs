/// <summary>
/// Stand-in for the program's hidden message table: each message returns its own name as the
/// key, never a text.
/// </summary>
public static class Messages
{
    public static string aia() { return "aia"; }
    public static string aip() { return "aip"; }
    public static string aku() { return "aku"; }
    public static string akv() { return "akv"; }
    public static string akr() { return "akr"; }
    public static string aks() { return "aks"; }
    public static string akt() { return "akt"; }
}
