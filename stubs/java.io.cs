// Stand-in for the part of the Java class library's java.io, as IKVM exposes it, that this
// project calls; no registry serves IKVM here.
namespace java.io
{
	public static class Serializable
	{
		public interface __Interface
		{
		}
	}

	public class IOException : java.lang.Throwable
	{
		public IOException(string message) : base(message)
		{
		}
	}

	public abstract class InputStream : java.lang.Object
	{
		/// <summary> The next byte as 0 to 255, or -1 at the end.</summary>
		public abstract int read();
	}

	public class ByteArrayInputStream : InputStream
	{
		private readonly byte[] buf;

		private int pos;

		public ByteArrayInputStream(byte[] buf)
		{
			this.buf = buf;
		}

		public override int read()
		{
			return pos < buf.Length ? buf[pos++] : -1;
		}

		/// <summary> Skips up to n bytes, fewer at the end, and returns how many.</summary>
		public long skip(long n)
		{
			int count = (int)System.Math.Max(0, System.Math.Min(n, buf.Length - pos));
			pos += count;
			return count;
		}
	}

	public class DataInputStream : InputStream
	{
		private readonly InputStream input;

		public DataInputStream(InputStream input)
		{
			this.input = input;
		}

		public override int read()
		{
			return input.read();
		}

		/// <summary> Fills b, and throws an IOException when the input ends first.</summary>
		public void readFully(byte[] b)
		{
			for (int i = 0; i < b.Length; i++)
			{
				int c = read();
				if (c < 0)
				{
					throw new IOException("Input ended after " + i + " of " + b.Length + " bytes");
				}
				b[i] = (byte)c;
			}
		}
	}

	public abstract class OutputStream : java.lang.Object
	{
		/// <summary> Writes the low byte of b.</summary>
		public abstract void write(int b);

		public virtual void write(byte[] b)
		{
			foreach (byte x in b)
			{
				write(x);
			}
		}
	}

	public class ByteArrayOutputStream : OutputStream
	{
		private readonly System.IO.MemoryStream buf = new System.IO.MemoryStream();

		public override void write(int b)
		{
			buf.WriteByte((byte)b);
		}

		public byte[] toByteArray()
		{
			return buf.ToArray();
		}
	}
}
