/*
 * Builds four location objects, then either tests each one, sets one chosen by its one-based
 * number, or does neither, and finally prints one line per location with its number, name,
 * architecture, value and whether it can be changed. Bad arguments print the usage and return 1
 * with no listing; an access or security failure prints its message and returns 2.
 */
using System;
using System.Security;
using CheckVstPath.LocationMethods;

namespace CheckVstPath
{
    internal static class Program
    {
        const string Usage = "Usage: CheckVstPath.exe [test | set N [PATH]]";

        /// <summary>
        /// No arguments lists the locations; "test" tests each first; "set N PATH" sets location N,
        /// and "set N" removes it.
        /// </summary>
        internal static int Main(string[] args)
        {
            LocationMethod[] locations =
            {
                new EnvironmentVariableGlobal64bit(),
                new EnvironmentVariableGlobal32bit(),
                new EnvironmentVariableUser64bit(),
                new RegistryLocalMachine64bit()
            };
            try
            {
                if (args.Length == 1 && args[0] == "test")
                {
                    foreach (var location in locations)
                    {
                        location.TestCanBeChanged();
                    }
                }
                else if (args.Length >= 2 && args.Length <= 3 && args[0] == "set"
                    && int.TryParse(args[1], out var number) && number >= 1 && number <= locations.Length)
                {
                    // The number is one-based, so "set 1" picks index 0, and "set 5" fails the
                    // range check above and reaches the usage branch.
                    var location = locations[number - 1];
                    // "set 4" with no path writes ValueWhenEmpty, which the listing below then
                    // shows as "(empty)".
                    location.Value = args.Length == 3 ? args[2] : location.ValueWhenEmpty;
                }
                else if (args.Length != 0)
                {
                    Console.Error.WriteLine(Usage);
                    return 1;
                }
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is SecurityException)
            {
                // Other exception types are not caught here and propagate out of Main.
                Console.Error.WriteLine(e.Message);
                return 2;
            }
            // The listing runs after a test or set, so it shows the values as they stand
            // afterwards.
            for (var i = 0; i < locations.Length; i++)
            {
                var location = locations[i];
                var value = location.Value;
                Console.WriteLine($"{i + 1}. {location.Name} | {location.Architecture} | {(value == location.ValueWhenEmpty ? "(empty)" : value)} | can be changed: {location.CanBeChanged}");
            }
            return 0;
        }
    }
}
