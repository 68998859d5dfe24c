// Stand-ins for the runtimes of the engine's two old script languages (Boo.Lang's RuntimeServices and
// UnityScript's Array), with the members the scripts call: not those runtimes.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static float UnboxSingle(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }
    }
}

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items;
        public Array(params object[] items) { this.items = new List<object>(items); }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
    }
}
