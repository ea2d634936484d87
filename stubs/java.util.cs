// Stand-in for the Java class library's java.util.StringTokenizer, as IKVM exposes it; no
// registry serves IKVM here.
namespace java.util
{
	/// <summary> Splits a text at any of the delimiter characters, skipping empty parts.</summary>
	public class StringTokenizer : java.lang.Object
	{
		private readonly string[] tokens;

		private int next;

		public StringTokenizer(string str, string delim)
		{
			tokens = str.Split(delim.ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
		}

		public int countTokens()
		{
			return tokens.Length - next;
		}

		public string nextToken()
		{
			return tokens[next++];
		}
	}
}
