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

        internal static void BindFields(Int32 typemdt)
        {
            Type type = ManifestModule.ResolveType(0x02000000 + typemdt);
            MethodInfo vmethod;

            foreach (FieldInfo fd in type.GetFields())
            {
                vmethod = (MethodInfo) ManifestModule.ResolveMethod(fd.MetadataToken + 0x06000000);
                fd.SetValue(null, Delegate.CreateDelegate(type, vmethod));
            }
        }

        internal delegate void ObjectCallback(Object o);
    }
}
