/*
 * Reads and writes DER-encoded integers and their length fields on Java streams. readDERint reads
 * a tag with readTag and a length with readLen, then reads exactly that many content bytes.
 * writeDERint writes the tag, calls writeDERlen for the length, then writes the content, and
 * returns the total number of bytes written. The static constructor sets the tag constants and two
 * prebuilt byte encodings.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.math;

namespace mitevel.merchant.crypto
{
	[Modifiers(Modifiers.Synchronized)]
	internal sealed class DER : java.lang.Object
	{
		
		/// <summary>
		/// readDERint checks the tag against this value, and writeDERint writes it first.
		/// </summary>
		internal static int INTEGER;
		
		internal static int BIT_STRING;
		
		internal static int OCTET_STRING;
		
		internal static int SEQUENCE;
		
		internal static int CONSTRUCTED;
		
		internal static byte[] version;
		
		internal static byte[] rsaEncryptionAlgorithmIdentifier;
		
		[LineNumberTable(69)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		internal static int readTag(InputStream d)
		{
			return d.read();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			3,
			103,
			136,
			98,
			104,
			105,
			47,
			166,
			130
		})]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		internal static int readLen(InputStream d)
		{
			// A first byte up to 127 is the length itself. A larger first byte means its low seven
			// bits count the big-endian length bytes that follow; for example, 0x82 0x01 0x2C
			// gives a count of 2 and a length of 300.
			int len = d.read();
			if (len > 127)
			{
				int value = 0;
				// Clearing the high bit leaves only the count of length bytes.
				len ^= 128;
				for (int i = 0; i < len; i++)
				{
					value = value * 256 + d.read();
				}
				len = value;
			}
			return len;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			36,
			136,
			98,
			107,
			135,
			107,
			135,
			107,
			98,
			110,
			141,
			103,
			232,
			61,
			231,
			70,
			162,
			104
		})]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		internal static int writeDERlen(OutputStream d, int i)
		{
			// Lengths up to 127 fit in one byte. Larger ones get a prefix byte carrying the high
			// bit and the byte count, so the method returns lenBytes + 1.
			if (i > 127)
			{
				int lenBytes = 1;
				// These thresholds choose the fewest bytes that hold the value; for example, 70000
				// is at least 65536, so it takes 3 bytes.
				if (i >= 16777216)
				{
					lenBytes = 4;
				}
				else if (i >= 65536)
				{
					lenBytes = 3;
				}
				else if (i >= 256)
				{
					lenBytes = 2;
				}
				d.write(lenBytes | 128);
				// Shifting starts at the top byte; for 300, lenBytes is 2, so 0x01 then 0x2C follow
				// the 0x82 prefix.
				int shift = (lenBytes - 1) * 8;
				while (shift >= 0)
				{
					d.write(i >> shift);
					shift -= 8;
				}
				return lenBytes + 1;
			}
			d.write(i);
			return 1;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			176,
			103,
			103,
			103,
			107,
			127,
			16,
			139,
			191,
			16,
			103,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		internal static BigInteger readDERint(InputStream d)
		{
			DataInputStream dataInputStream = new DataInputStream(d);
			// The method consumes both tag and length before it checks the tag.
			int tag = DER.readTag(dataInputStream);
			int len = DER.readLen(dataInputStream);
			if (tag != DER.INTEGER)
			{
				throw new RuntimeException(new StringBuffer().append("Expecting tag[0x02] got ").append(Integer.toHexString(tag)).toString());
			}
			// Lengths above 5096 are rejected before the buffer is allocated.
			if (len > 5096)
			{
				throw new RuntimeException(new StringBuffer().append("Length value seems a little big ").append(Integer.toHexString(len)).toString());
			}
			byte[] b = new byte[len];
			// readFully throws if the stream ends before len bytes arrive.
			dataInputStream.readFully(b);
			// The content is read as big-endian two's complement, so a leading 0x80 byte yields a
			// negative value.
			return new BigInteger(b);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			25,
			103,
			101,
			107,
			107,
			103
		})]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		internal static int writeDERint(OutputStream d, BigInteger i)
		{
			// toByteArray gives minimal two's complement, so 128 becomes 00 80. The count is then
			// 2 content bytes, plus 1 tag byte, plus 1 length byte, which makes 4.
			byte[] byteArray = i.toByteArray();
			int count = byteArray.Length + 1;
			d.write(DER.INTEGER);
			count += DER.writeDERlen(d, byteArray.Length);
			d.write(byteArray);
			return count;
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			170,
			102
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal DER()
		{
		}
		
		[LineNumberTable(new byte[]
		{
			159,
			156,
			102,
			102,
			102,
			103,
			103,
			183
		})]
		static DER()
		{
			DER.INTEGER = 2;
			DER.BIT_STRING = 3;
			DER.OCTET_STRING = 4;
			DER.SEQUENCE = 16;
			DER.CONSTRUCTED = 32;
			DER.version = new byte[]
			{
				2,
				1,
				0
			};
			DER.rsaEncryptionAlgorithmIdentifier = new byte[]
			{
				48,
				13,
				6,
				9,
				42,
				134,
				72,
				134,
				247,
				13,
				1,
				1,
				1,
				5,
				0
			};
		}
	}
}
