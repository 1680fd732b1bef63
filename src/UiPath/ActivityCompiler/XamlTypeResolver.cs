/*
 * Resolves XAML types that the base schema context cannot find by loading the assembly named in a
 * clr-namespace string and searching its defined types. GetXamlType first asks the base lookup. If
 * that returns null, it adds the generic arity to the name and calls TryGetXamlType. That method
 * parses the namespace, loads the assembly, matches the type by name and namespace, closes
 * generics through GetConcreteType, and then returns the XamlType for the resulting Type. Any
 * exception during this is swallowed and null is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xaml;

namespace UiPath.ActivityCompiler
{
    /// <summary>
    /// An implementation of <see cref="XamlSchemaContext"/> which resolves custom xaml types defined in the main project.
    /// </summary>
    internal class XamlTypeResolver : XamlSchemaContext
    {
        public XamlTypeResolver(IEnumerable<Assembly> referenceAssemblies) : base(referenceAssemblies)
        {
        }

        protected override XamlType GetXamlType(string xamlNamespace, string name, params XamlType[] typeArguments)
        {
            var toRet = base.GetXamlType(xamlNamespace, name, typeArguments);
            if (toRet != null)
            {
                return toRet;
            }

            var resolvedName = name;
            if (typeArguments != null && typeArguments.Length > 0)
            {
                // Reflection names generic type definitions with a backtick and arity, so "List"
                // with one type argument is looked up as "List`1".
                resolvedName = name + "`" + typeArguments.Length;
            }

            return TryGetXamlType(xamlNamespace, resolvedName, typeArguments);
        }

        private XamlType TryGetXamlType(string xamlNamespace, string unresolvedName, XamlType[] typeArguments)
        {
            if (xamlNamespace.StartsWith("clr-namespace"))
            {
                try
                {
                    // The expected form is "clr-namespace:Ns;assembly=Asm": ';' separates the
                    // namespace part from the assembly part, and ':' and '=' then isolate each
                    // value.
                    var assemblyNamespace = xamlNamespace.Split(';');
                    if (assemblyNamespace.Count() < 2)
                    {
                        return null;
                    }
                    var clrNamespace = assemblyNamespace[0].Split(':');
                    var assemblyPartWithName = assemblyNamespace[1].Split('=');
                    if (assemblyPartWithName.Count() < 2 || clrNamespace.Count() < 2)
                    {
                        return null;
                    }

                    var namespaceName = clrNamespace[1];
                    // The first defined type whose simple name and namespace both match is taken.
                    var type = Assembly
                        .Load(assemblyPartWithName[1])
                        .DefinedTypes
                        .FirstOrDefault(s => s.Name == unresolvedName && s.Namespace == namespaceName);

                    if (type != null)
                    {
                        var concreteType = GetConcreteType(type.AsType(), typeArguments);
                        return GetXamlType(concreteType);
                    }
                }
                catch (Exception) {}
            }

            return null;
        }

        private static Type GetConcreteType(Type type, XamlType[] typeArgs)
        {
            if (typeArgs == null || typeArgs.Length == 0)
            {
                return type;
            }

            var args = typeArgs.Select(s => s.UnderlyingType).ToArray();
            // A closed generic type cannot be built if any type argument has no CLR type.
            if (args.Any(t => t == null))
            {
                return null;
            }

            return type.MakeGenericType(args);
        }
    }
}
