// Stand-in for the part of IKVM's runtime that src/ calls; no registry serves IKVM here.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace IKVM.Attributes
{
	public enum Modifiers
	{
		Synchronized
	}

	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(Modifiers modifiers)
		{
		}
	}

	public sealed class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(int lineNumber)
		{
		}

		public LineNumberTableAttribute(byte[] table)
		{
		}
	}

	public sealed class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(string[] classes)
		{
		}
	}

	public sealed class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces)
		{
		}
	}

	public sealed class HideFromJavaAttribute : Attribute
	{
	}
}

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		public static void arraycopy_primitive_1(Array src, int srcPos, Array dest, int destPos, int length)
		{
			Array.Copy(src, srcPos, dest, destPos, length);
		}
	}
}

namespace ikvm.@internal
{
	/// <summary> Names the class that asks for another class by name.</summary>
	public abstract class CallerID
	{
	}

	/// <summary> Copies every instance field of an object, those of its base classes included,
	/// into a SerializationInfo and back.
	/// </summary>
	public static class Serialization
	{
		public static void writeObject(object obj, SerializationInfo info)
		{
			foreach (FieldInfo field in fields(obj))
			{
				info.AddValue(field.Name, field.GetValue(obj));
			}
		}

		public static void readObject(object obj, SerializationInfo info)
		{
			foreach (FieldInfo field in fields(obj))
			{
				field.SetValue(obj, info.GetValue(field.Name, field.FieldType));
			}
		}

		private static IEnumerable<FieldInfo> fields(object obj)
		{
			for (Type type = obj.GetType(); type != null; type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					yield return field;
				}
			}
		}
	}
}
