/// <summary>
/// Pairs a strength level's display name with its color.
/// </summary>
public struct StrengthLevel
{
    public string Name;
    public System.Drawing.Color Color;

    public StrengthLevel(string name, System.Drawing.Color color)
    {
        this.Name = name;
        this.Color = color;
    }
}
