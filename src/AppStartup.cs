/// <summary>
/// The running program: the stored account and, once the password dialog has unlocked it, the session.
/// </summary>
public sealed class AppStartup
{
	public static AppStartup Current;
	public Account Account;
	public LoginSession Session;
}

/// <summary>
/// The stored account; KeyPair holds the user's key pair as base64 PKCS#12, protected by the user's password.
/// </summary>
public sealed class Account
{
	public string abn;
	public string abe;
	public string abf;
	public string KeyPair;
	public string abq;
}
