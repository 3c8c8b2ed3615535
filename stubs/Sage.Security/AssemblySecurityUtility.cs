// Stand-in for Sage.Security.Cryptography.AssemblySecurityUtility of the maker's Sage.Security
// library: lets through only callers signed like the assembly that calls the check.
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;

namespace Sage.Security.Cryptography
{
    public static class AssemblySecurityUtility
    {
        /// <summary>Throws when the caller of the checking method bears another public key than the checking assembly.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ValidateCallingAssembly()
        {
            Assembly checking = Assembly.GetCallingAssembly();
            System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
            for (int i = 1; i < trace.FrameCount; i++)
            {
                MethodBase method = trace.GetFrame(i).GetMethod();
                Assembly caller = method == null || method.DeclaringType == null ? null : method.DeclaringType.Assembly;
                if (caller != null && caller != checking && caller != typeof(AssemblySecurityUtility).Assembly)
                {
                    if (!SameKey(caller.GetName().GetPublicKeyToken(), checking.GetName().GetPublicKeyToken()))
                    {
                        throw new SecurityException(caller.GetName().Name + " may not call " + checking.GetName().Name + ".");
                    }
                    return;
                }
            }
        }

        private static bool SameKey(byte[] a, byte[] b)
        {
            a = a ?? new byte[0];
            b = b ?? new byte[0];
            if (a.Length != b.Length)
            {
                return false;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
