// Stand-in for Firebase.Analytics.FirebaseAnalytics: keeps the collection flag, the user id and
// every logged event so that a run or a test can read them, and prints each event as one line.
// Thread safe: the game calls it from a task continuation.
using System;
using System.Collections.Generic;

namespace Firebase.Analytics
{
    // One logged event: its name, its one parameter and that parameter's value.
    public readonly record struct LoggedEvent(string Name, string Parameter, int Value);

    public static class FirebaseAnalytics
    {
        static readonly object gate = new object();
        static readonly List<LoggedEvent> events = new List<LoggedEvent>();
        static bool collectionEnabled;
        static string userId;

        public static void SetAnalyticsCollectionEnabled(bool enabled)
        {
            lock (gate)
            {
                collectionEnabled = enabled;
            }
        }

        public static void SetUserId(string id)
        {
            lock (gate)
            {
                userId = id;
            }
        }

        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            lock (gate)
            {
                events.Add(new LoggedEvent(name, parameterName, parameterValue));
                Console.WriteLine("[Analytics] " + name + " " + parameterName + "=" + parameterValue);
            }
        }

        // For the host and tests.
        public static bool CollectionEnabled
        {
            get { lock (gate) { return collectionEnabled; } }
        }

        public static string UserId
        {
            get { lock (gate) { return userId; } }
        }

        // A copy of the events logged so far, oldest first.
        public static IReadOnlyList<LoggedEvent> Events
        {
            get { lock (gate) { return events.ToArray(); } }
        }

        // Forgets the flag, the user id and the events.
        public static void Reset()
        {
            lock (gate)
            {
                events.Clear();
                collectionEnabled = false;
                userId = null;
            }
        }
    }
}
