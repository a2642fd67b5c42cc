/*
 * Registers no Java packages with the type manager, and resolves a Java type name to a managed
 * Type.
 */
namespace Java.Interop {
	class __TypeRegistrations {
		public static void RegisterPackages ()
		{
			global::Java.Interop.TypeManager.RegisterPackages (
					new string[]{

					},
					new global::System.Converter<string, global::System.Type>[]{

					}
			);
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			var mapping = global::Java.Interop.TypeManager.LookupTypeMapping (mappings, javaType);
			// Null when no mapping is found.
			return mapping == null ? null : global::System.Type.GetType (mapping);
		}
	}
}
