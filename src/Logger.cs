using System;

/// <summary>
/// The program's trace: each message is written as one line to the console.
/// </summary>
public sealed class Logger
{
    public static readonly Logger Instance = new Logger();

    private Logger()
    {
    }

    public void Log(string message)
    {
        Console.WriteLine(message);
    }
}
