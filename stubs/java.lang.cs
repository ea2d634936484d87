// Stand-in for the part of the Java class library's java.lang, as IKVM exposes it, that this
// project calls; no registry serves IKVM here.
using System.Reflection;

namespace java.lang
{
	[System.Serializable]
	public class Object
	{
		public virtual string toString()
		{
			return GetType().FullName + "@" + Integer.toHexString(GetHashCode());
		}
	}

	/// <summary> A class, found by its full name among the loaded assemblies.</summary>
	public sealed class Class : Object
	{
		private readonly System.Type type;

		private Class(System.Type type)
		{
			this.type = type;
		}

		/// <summary>
		/// callerID is ignored: the name is looked up as a .NET type name in each loaded assembly,
		/// not through the caller's class loader as in Java.
		/// </summary>
		public static Class forName(string name, ikvm.@internal.CallerID callerID)
		{
			return forName(name);
		}

		public static Class forName(string name)
		{
			foreach (Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
			{
				System.Type type = assembly.GetType(name);
				if (type != null)
				{
					return new Class(type);
				}
			}
			throw new ClassNotFoundException(name);
		}

		public bool isAssignableFrom(Class cls)
		{
			return type.IsAssignableFrom(cls.type);
		}

		public Object newInstance()
		{
			return (Object)System.Activator.CreateInstance(type);
		}
	}

	/// <summary> Java's String methods over System.String, with UTF-8 as the default charset.</summary>
	public static class String
	{
		public static string newhelper(byte[] bytes)
		{
			return System.Text.Encoding.UTF8.GetString(bytes);
		}

		public static byte[] instancehelper_getBytes(string str)
		{
			return System.Text.Encoding.UTF8.GetBytes(str);
		}
	}

	public sealed class StringBuffer : Object
	{
		private readonly System.Text.StringBuilder text = new System.Text.StringBuilder();

		public StringBuffer append(string str)
		{
			text.Append(str);
			return this;
		}

		public override string toString()
		{
			return text.ToString();
		}
	}

	public static class Integer
	{
		/// <summary> The value as unsigned hexadecimal, lower case, without leading zeros.</summary>
		public static string toHexString(int i)
		{
			return ((uint)i).ToString("x");
		}
	}

	public class Throwable : System.Exception
	{
		public Throwable(string message) : base(message)
		{
		}

		/// <summary>
		/// Java takes cause.toString() as the message; this stub passes none, so getMessage gives
		/// .NET's default text.
		/// </summary>
		public Throwable(Throwable cause) : base(null, cause)
		{
		}

		public string getMessage()
		{
			return Message;
		}

		public void printStackTrace()
		{
			instancehelper_printStackTrace(this);
		}

		public static void instancehelper_printStackTrace(System.Exception e)
		{
			System.Console.Error.WriteLine(e);
		}
	}

	public class RuntimeException : Throwable
	{
		public RuntimeException(string message) : base(message)
		{
		}
	}

	public class ArithmeticException : RuntimeException
	{
		public ArithmeticException(string message) : base(message)
		{
		}
	}

	public class NumberFormatException : RuntimeException
	{
		public NumberFormatException(string message) : base(message)
		{
		}
	}

	public class ClassNotFoundException : Throwable
	{
		public ClassNotFoundException(string message) : base(message)
		{
		}
	}

	public class NoClassDefFoundError : Throwable
	{
		public NoClassDefFoundError(string message) : base(message)
		{
		}
	}

	public class ExceptionInInitializerError : Throwable
	{
		public ExceptionInInitializerError(Throwable thrown) : base(thrown)
		{
		}
	}
}
