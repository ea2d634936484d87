using java.security;

namespace mitevel.merchant.crypto
{
	/// <summary> A provider that registers RSAKeyFactory as the key factory for "RSA", so that
	/// KeyFactory.getInstance("RSA", provider) reaches it.
	/// </summary>
	public class RSAProvider : Provider
	{
		public RSAProvider() : base("RSAProvider", 1.0, "RSA key factory")
		{
			put("KeyFactory.RSA", "mitevel.merchant.crypto.RSAKeyFactory");
		}
	}
}
