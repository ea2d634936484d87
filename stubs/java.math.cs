// Stand-in for the Java class library's java.math.BigInteger, as IKVM exposes it, over
// System.Numerics.BigInteger; no registry serves IKVM here.
using java.lang;
using Number = System.Numerics.BigInteger;

namespace java.math
{
	[System.Serializable]
	public class BigInteger : java.lang.Object
	{
		private const string DIGITS = "0123456789abcdefghijklmnopqrstuvwxyz";

		private readonly Number value;

		private BigInteger(Number value)
		{
			this.value = value;
		}

		/// <summary> Reads big-endian two's complement bytes.</summary>
		public BigInteger(byte[] val)
		{
			value = new Number(val, false, true);
		}

		/// <summary> Reads digits of the given radix, with an optional leading '-'.</summary>
		public BigInteger(string val, int radix)
		{
			int start = val.StartsWith("-") ? 1 : 0;
			if (start == val.Length)
			{
				throw new NumberFormatException("No digits in \"" + val + "\"");
			}
			for (int i = start; i < val.Length; i++)
			{
				int digit = DIGITS.IndexOf(char.ToLowerInvariant(val[i]));
				if (digit < 0 || digit >= radix)
				{
					throw new NumberFormatException("Not a radix " + radix + " number: \"" + val + "\"");
				}
				value = value * radix + digit;
			}
			if (start == 1)
			{
				value = -value;
			}
		}

		public static BigInteger valueOf(long val)
		{
			return new BigInteger(new Number(val));
		}

		public int compareTo(BigInteger val)
		{
			return value.CompareTo(val.value);
		}

		public BigInteger subtract(BigInteger val)
		{
			return new BigInteger(value - val.value);
		}

		/// <summary> The remainder of truncating division: its sign is this value's.</summary>
		public BigInteger remainder(BigInteger val)
		{
			return new BigInteger(Number.Remainder(value, val.value));
		}

		/// <summary> The x in [0, m) with this * x = 1 modulo m, by the extended Euclidean algorithm.</summary>
		public BigInteger modInverse(BigInteger m)
		{
			if (m.value.Sign <= 0)
			{
				throw new ArithmeticException("Modulus not positive: " + m.toString(10));
			}
			Number r0 = m.value, r1 = ((value % m.value) + m.value) % m.value;
			Number t0 = 0, t1 = 1;
			while (!r1.IsZero)
			{
				Number q = r0 / r1;
				(r0, r1) = (r1, r0 - q * r1);
				(t0, t1) = (t1, t0 - q * t1);
			}
			if (!r0.IsOne)
			{
				throw new ArithmeticException("No inverse modulo " + m.toString(10));
			}
			return new BigInteger(t0.Sign < 0 ? t0 + m.value : t0);
		}

		/// <summary> The minimal big-endian two's complement bytes.</summary>
		public byte[] toByteArray()
		{
			return value.ToByteArray(false, true);
		}

		/// <summary> Lower-case digits without leading zeros, after a '-' when negative.</summary>
		public string toString(int radix)
		{
			if (value.IsZero)
			{
				return "0";
			}
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			for (Number rest = Number.Abs(value); !rest.IsZero; rest /= radix)
			{
				text.Insert(0, DIGITS[(int)(rest % radix)]);
			}
			return (value.Sign < 0 ? "-" : "") + text;
		}
	}
}
