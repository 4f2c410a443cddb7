using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Does the host program's part: stores the account with the key pair file, shows the password
/// dialog and, once it closes, says whether the session was opened.
/// Usage: Example.exe e-mail keypair.p12
/// </summary>
public static class Example
{
    [STAThread]
    public static void Main(string[] args)
    {
        AppStartup.Current = new AppStartup();
        AppStartup.Current.Account = new Account();
        AppStartup.Current.Account.KeyPair = Convert.ToBase64String(File.ReadAllBytes(args[1]));

        Application.Run(new PasswordDialog(args[0], false));

        Console.WriteLine(AppStartup.Current.Session != null ? "Session opened." : "No session opened.");
    }
}
