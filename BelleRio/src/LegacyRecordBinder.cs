/*
 * Controls which types a BinaryFormatter may create while it reads legacy record files. BindToType
 * resolves each requested type name and throws SerializationException unless IsAllowedType accepts
 * the type. Accepted types are those of the assembly that defines Record, primitives, enums,
 * string, decimal, DateTime, TimeSpan and ArrayList. Arrays of these are accepted, and so are
 * List<> or generic types of that assembly whose type arguments all pass.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;

namespace BelleRio {
    /// <summary>
    /// Limits legacy record files to record types and plain data types.
    /// </summary>
    sealed class LegacyRecordBinder : SerializationBinder {
        public override Type BindToType(string assemblyName, string typeName) {
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            // When the assembly-qualified lookup fails but the stored simple assembly name is that
            // of Record's assembly, the type is looked up there by name alone, so differing
            // version details in the stored name still resolve.
            if (type == null && new AssemblyName(assemblyName).Name == typeof(Record).Assembly.GetName().Name)
                type = typeof(Record).Assembly.GetType(typeName, false);
            if (type == null || !IsAllowedType(type))
                throw new SerializationException("Unexpected type in record file: " + typeName);
            return type;
        }

        private static bool IsAllowedType(Type type) {
            if (type.IsArray)
                return IsAllowedType(type.GetElementType());
            if (type.IsGenericType) {
                Type definition = type.GetGenericTypeDefinition();
                if (definition != typeof(System.Collections.Generic.List<>) && definition.Assembly != typeof(Record).Assembly)
                    return false;
                foreach (Type argument in type.GetGenericArguments())
                    if (!IsAllowedType(argument))
                        return false;
                return true;
            }
            // Non-generic case: int[] reaches here as int and passes as primitive, while a
            // Hashtable is refused because it is none of these.
            return type.Assembly == typeof(Record).Assembly || type.IsPrimitive || type.IsEnum
                || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(TimeSpan) || type == typeof(ArrayList);
        }
    }
}
