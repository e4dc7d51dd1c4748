using System;
using System.Collections.Generic;
using System.Reflection;
using com.syvanex.io;

/// <summary>
/// Maps each protocol type id to the nested Factory of its protocol class.
/// </summary>
public static class CodecManager
{
	private static readonly Dictionary<int, IFactory> factories = new Dictionary<int, IFactory>();

	/// <summary>
	/// Registers every protocol's nested Factory under its PROTOCOL_TYPE. Where two protocols
	/// share an id, the one whose full name sorts first keeps it.
	/// </summary>
	public static void Init()
	{
		List<Type> types = new List<Type>(typeof(CodecManager).Assembly.GetTypes());
		types.Sort((a, b) => string.CompareOrdinal(a.FullName, b.FullName));
		foreach (Type t in types)
		{
			if (!typeof(IFactory).IsAssignableFrom(t) || t.IsInterface || t.DeclaringType == null)
			{
				continue;
			}
			FieldInfo id = t.DeclaringType.GetField("PROTOCOL_TYPE", BindingFlags.Public | BindingFlags.Static);
			if (id != null && !factories.ContainsKey((int)id.GetValue(null)))
			{
				factories[(int)id.GetValue(null)] = (IFactory)Activator.CreateInstance(t);
			}
		}
	}

	/// <summary>
	/// A new blank protocol of the given type, or null for a type nobody registered.
	/// </summary>
	public static xio.Protocol getCodec(int type)
	{
		IFactory factory;
		return factories.TryGetValue(type, out factory) ? factory.Create() : null;
	}
}
