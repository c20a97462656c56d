// Stands in for the weighing program that loads this plug-in: its helpers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Weighing
{
    public class AssemblyHelper
    {
        public static readonly AssemblyHelper Instance = new AssemblyHelper();

        // Every concrete class implementing T in the loaded assemblies, by full name.
        public Dictionary<string, Type> Load<T>()
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => a.GetTypes())
                .Where(t => t.IsClass && !t.IsAbstract && typeof(T).IsAssignableFrom(t))
                .ToDictionary(t => t.FullName);
        }
    }

    public static class LogHelper
    {
        public static void Error(string format, params object[] args)
        {
            Console.Error.WriteLine(format, args);
        }
    }

    public static class Extensions
    {
        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static decimal ToDecimal(this decimal? value)
        {
            return value ?? decimal.Zero;
        }

        // Zero where the text is not a number.
        public static long ToInt64(this string value)
        {
            long.TryParse(value, out var result);
            return result;
        }
    }
}
