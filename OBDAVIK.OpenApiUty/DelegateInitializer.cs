using System;
using System.Windows.Forms;

using OBDAVIK.OpenApiUty.Auth;
using System.Security.Cryptography;
using System.Reflection;

namespace OBDAVIK.OpenApiUty
{
    internal class DelegateInitializer
    {
        internal static Module module;

        static DelegateInitializer()
        {
            module = typeof(DelegateInitializer).Assembly.ManifestModule;
        }

        internal static void InitializeDelegates(int typeToken)
        {
            System.Type type = module.ResolveType(33554432 + typeToken, null, null);
            foreach (FieldInfo fieldInfo in type.GetFields())
            {
                MethodInfo methodInfo = (MethodInfo)module.ResolveMethod(fieldInfo.MetadataToken + 100663296);
                fieldInfo.SetValue(null, (MulticastDelegate)Delegate.CreateDelegate(type, methodInfo));
            }
        }

        internal delegate void ProxyCallback(object o);
    }
}
