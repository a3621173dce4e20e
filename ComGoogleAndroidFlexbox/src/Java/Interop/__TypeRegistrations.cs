/*
 * Registers no package mappings with TypeManager, passing two empty arrays, and offers a lookup
 * from a Java type name to a managed Type.
 */
using System;
using System.Linq;
using Java.Interop;


namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{

			Java.Interop.TypeManager.RegisterPackages (
				new string[] { 
				},
				new System.Converter <string, Type>[] { 
				});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			if (t == null)
				return null;
			return global::System.Type.GetType (t);
		}
	}
}
