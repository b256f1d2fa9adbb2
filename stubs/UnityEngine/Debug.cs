// Stand-in for Unity's UnityEngine.Debug: each call writes one line to EngineLoop.Output.
using System;
using System.Reflection;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { EngineLoop.Emit(Text(message)); }
        public static void LogWarning(object message) { EngineLoop.Emit("Warning: " + Text(message)); }
        public static void LogError(object message) { EngineLoop.Emit("Error: " + Text(message)); }
        /// <summary>
        /// Writes a single line with no stack trace, unlike Unity, whose logged exception carries
        /// its stack trace.
        /// </summary>
        public static void LogException(Exception exception) { EngineLoop.Emit("Exception: " + Describe(exception)); }

        static string Text(object message)
        {
            if (message == null) return "Null";
            return message is Exception e ? Describe(e) : message.ToString();
        }

        // One line: type, message and the method that threw.
        static string Describe(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            MethodBase at = e.TargetSite;
            if (at == null || at.DeclaringType == null) return e.GetType().Name + ": " + e.Message;
            Type type = at.DeclaringType;
            string method = at.Name;
            if (type.Name.StartsWith("<") && type.DeclaringType != null)  // a coroutine's iterator: <Name>d__N
            {
                method = type.Name.Substring(1, type.Name.IndexOf('>') - 1);
                type = type.DeclaringType;
            }
            return e.GetType().Name + ": " + e.Message + " (at " + type.Name + "." + method + ")";
        }
    }
}
