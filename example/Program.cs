using java.security;
using java.security.spec;

namespace mitevel.merchant.crypto.example
{
	/// <summary> Turns a dotted-hex key text into a private and a public key through the RSA
	/// KeyFactory, prints them, then reads their encodings back and prints the keys it gets.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				System.Console.Error.WriteLine("usage: dotnet run --project example -- <key text, such as ca1.11.ac1.35.3d>");
				return 1;
			}
			KeyFactory factory = KeyFactory.getInstance("RSA", new RSAProvider());
			AsciiEncodedKeySpec spec = new AsciiEncodedKeySpec(java.lang.String.instancehelper_getBytes(args[0]));
			PrivateKey privateKey = factory.generatePrivate(spec);
			print(privateKey);
			byte[] encoded = privateKey.getEncoded();
			// A two-part text gives a plain key, whose encoding is its text again.
			print(factory.generatePrivate(privateKey.getFormat() == "ASCII" ? new AsciiEncodedKeySpec(encoded) : new PKCS8EncodedKeySpec(encoded)));
			PublicKey publicKey = factory.generatePublic(spec);
			print(publicKey);
			print(factory.generatePublic(new X509EncodedKeySpec(publicKey.getEncoded())));
			return 0;
		}

		private static void print(Key key)
		{
			System.Console.WriteLine(key.GetType().Name + " (" + key.getFormat() + "): " + ((java.lang.Object)key).toString());
			System.Console.WriteLine("  encoded: " + System.Convert.ToHexString(key.getEncoded()).ToLowerInvariant());
		}
	}
}
