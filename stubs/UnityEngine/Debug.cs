// Stand-in for Unity's Debug and UnityEngine.Assertions.Assert: logs go to standard output / error.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        internal static void Write(LogType type, string text)
        {
            switch (type)
            {
                case LogType.Log: Console.Out.WriteLine(text); break;
                case LogType.Warning: Console.Out.WriteLine("Warning: " + text); break;
                case LogType.Error: Console.Error.WriteLine("Error: " + text); break;
                case LogType.Assert: Console.Error.WriteLine("Assertion failed: " + text); break;
                default: Console.Error.WriteLine(text); break;
            }
            Application.RaiseLog(text, null, type);
        }

        public static void Log(object message) { Write(LogType.Log, Text(message)); }
        public static void LogWarning(object message) { Write(LogType.Warning, Text(message)); }
        public static void LogError(object message) { Write(LogType.Error, Text(message)); }
        /// <summary>
        /// The log text is the whole exception.ToString(), stack trace included. Unity logs an
        /// exception as its type and message, with the stack trace kept apart.
        /// </summary>
        public static void LogException(Exception exception) { Write(LogType.Exception, exception == null ? "Null" : exception.ToString()); }
    }
}

namespace UnityEngine.Assertions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message, string userMessage) : base(userMessage == null ? message : message + "\n" + userMessage) { }
    }
}
