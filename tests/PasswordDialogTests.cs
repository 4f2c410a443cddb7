/*
 * Drives the password dialog non-modally against a real key pair file and checks the outcomes of
 * OK: the right password opens the session and hides the dialog, a wrong one clears the box and
 * shows a message, and an empty one is refused.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class PasswordDialogTests
{
    private const string EMail = "user@example.org";

    /// <summary>
    /// Does the host's part: the stored account holds the test key pair (password "secret"), and the dialog is shown.
    /// </summary>
    private static PasswordDialog ShowDialog()
    {
        // A fresh AppStartup per test stops a session left by an earlier test from skewing the
        // Session checks.
        AppStartup.Current = new AppStartup();
        AppStartup.Current.Account = new Account();
        AppStartup.Current.Account.KeyPair = Convert.ToBase64String(File.ReadAllBytes(
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "keypair.p12")));
        PasswordDialog dialog = new PasswordDialog(EMail, false);
        dialog.Show();
        return dialog;
    }

    private static TextBox Find(Form dialog, int key)
    {
        return (TextBox)dialog.Controls.Find(Strings.acl(key), true)[0];
    }

    /// <summary>
    /// Types the password and clicks OK; returns whether a message box came up (it is closed at once).
    /// </summary>
    private static bool ClickOK(PasswordDialog dialog, string password)
    {
        Find(dialog, 124773278).Text = password;
        bool messageShown = false;
        // PerformClick blocks while a modal window is up, and that window's message loop still
        // fires this WinForms timer; without such a window the timer is disposed before it ever
        // ticks.
        Timer timer = new Timer();
        timer.Interval = 200;
        timer.Tick += delegate
        {
            // Copied to an array first because closing a form removes it from OpenForms mid-loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToArray())
            {
                messageShown = true;
                form.Close();
            }
        };
        timer.Start();
        ((Button)dialog.AcceptButton).PerformClick();
        timer.Dispose();
        return messageShown;
    }

    [Fact]
    public void RightPasswordOpensTheSessionAndCloses()
    {
        PasswordDialog dialog = ShowDialog();
        TextBox eMail = Find(dialog, 124775703);
        Assert.Equal(EMail, eMail.Text);
        Assert.True(eMail.ReadOnly);

        Assert.False(ClickOK(dialog, "secret"));

        Assert.NotNull(AppStartup.Current.Session);
        Assert.False(dialog.Visible);
    }

    [Fact]
    public void WrongPasswordClearsTheBoxAndTellsTheUser()
    {
        PasswordDialog dialog = ShowDialog();

        Assert.True(ClickOK(dialog, "wrong"));

        Assert.Null(AppStartup.Current.Session);
        Assert.Equal("", Find(dialog, 124773278).Text);
        Assert.True(dialog.Visible);
        dialog.Close();
    }

    [Fact]
    public void EmptyPasswordIsRefusedAndCancelCloses()
    {
        PasswordDialog dialog = ShowDialog();
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        // Captures whatever Logger writes during the click.
        Console.SetOut(log);

        Assert.True(ClickOK(dialog, ""));

        // Restored before any assertion so a failure cannot leave the console redirected for later
        // tests.
        Console.SetOut(console);
        Assert.Equal("", log.ToString()); // refused before any unlock was tried, so nothing failed
        Assert.Null(AppStartup.Current.Session);
        Assert.True(dialog.Visible);
        ((Button)dialog.CancelButton).PerformClick();
        Assert.False(dialog.Visible);
    }
}
