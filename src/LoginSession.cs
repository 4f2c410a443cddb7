using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

/// <summary>
/// A session of the user, opened by unlocking the stored key pair with the password.
/// </summary>
public sealed class LoginSession
{
	private readonly X509Certificate2 keyPair;

	/// <summary>
	/// Throws when the password does not open the key pair; the exception's Data[0] is then "+",
	/// which tells the password dialog to ask again.
	/// </summary>
	public LoginSession(string password, string abn, string abe, string abf, byte[] keyPair, string abq, bool newUser)
	{
		try
		{
			this.keyPair = new X509Certificate2(keyPair, password);
		}
		catch (CryptographicException ex)
		{
			ex.Data[0] = "+";
			throw;
		}
	}
}
