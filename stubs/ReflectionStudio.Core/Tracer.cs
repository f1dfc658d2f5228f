// Stand-in for ReflectionStudio.Core: writes errors to the standard error stream. It touches no WPF type.
using System;

namespace ReflectionStudio.Core.Events
{
    public static class Tracer
    {
        public static void Error(string message, Exception error)
        {
            Console.Error.WriteLine(error.Message + Environment.NewLine + message);
        }
    }
}
