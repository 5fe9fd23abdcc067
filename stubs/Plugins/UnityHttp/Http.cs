// Replacement for UnityHttp's URL encoding.
using System;

namespace UnityHttp
{
    public static class Http
    {
        public static string UrlEncode(string value) { return Uri.EscapeDataString(value); }
    }
}
