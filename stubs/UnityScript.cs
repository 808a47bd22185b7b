// Stand-in for UnityScript's runtime (Boo.Lang.Runtime, UnityScript.Lang): the helpers that compiled
// UnityScript calls.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType) { return toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType); }
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) { return ((IEnumerable)obj).GetEnumerator(); }

        // Writes a loop variable back into a collection of values; the loops here change none.
        public static void Update(IEnumerator enumerator, object newValue) { }
    }

    public class Array : ArrayList
    {
    }
}
