// Stand-in for the UnityScript runtime helpers (Boo.Lang.Runtime, UnityScript.Lang) that the converted scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

        // A negative index counts back from the end.
        public static int NormalizeArrayIndex(Array array, int index) { return index < 0 ? index + array.Length : index; }
    }
}

namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(Array array) { return array.Length; }
    }
}
