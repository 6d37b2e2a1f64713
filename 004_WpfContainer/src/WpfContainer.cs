using System;
using System.Reflection;

namespace WpfContainer
{
    public static class WpfContainer
    {

        public static void Init() {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => {
                // Get the assembly name from the args
                var assemblyName = new AssemblyName(args.Name).Name;

                // The resource name is the assembly name + .dll
                var resourceName = "WpfContainer." + assemblyName + ".dll";

                // Load the resource as a stream
                using (var resStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    if (resStream != null) {
                        byte[] resData = new byte[resStream.Length];
                        resStream.Read(resData, 0, resData.Length);
                        return Assembly.Load(resData);
                    }
                    else
                        return null;
                }
            };
        }

        public static void Shutdown() {	}
    }
}
