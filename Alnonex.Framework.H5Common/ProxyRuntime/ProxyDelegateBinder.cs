using System;
using System.Reflection;

namespace ProxyRuntime
{
    internal class ProxyDelegateBinder
    {
        internal static Module ManifestModule;

        static ProxyDelegateBinder()
        {
            ModuleBootstrap.Initializer.Run();
            ManifestModule = typeof(ProxyDelegateBinder).Assembly.ManifestModule;
        }

        public ProxyDelegateBinder()
        {
            ModuleBootstrap.Initializer.Run();
        }

        internal static void BindFields(Int32 typeToken)
        {
            Type type = ManifestModule.ResolveType(0x02000000 + typeToken);
            MethodInfo method;

            foreach (FieldInfo field in type.GetFields())
            {
                method = (MethodInfo) ManifestModule.ResolveMethod(field.MetadataToken + 0x06000000);
                field.SetValue(null, Delegate.CreateDelegate(type, method));
            }
        }

        internal delegate void ObjectCallback(Object o);
    }
}
