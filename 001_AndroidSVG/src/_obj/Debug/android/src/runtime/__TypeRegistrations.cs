/*
 * Registers an empty set of Java package mappings with TypeManager; Lookup maps a Java type name
 * to a .NET Type.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string[]{  }, new Converter <string, Type> [] {  });
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			// An unmapped name returns null without calling Type.GetType.
			if (type == null)
				return null;
			return Type.GetType (type);
		}

	}
}
