using System;
using SSA;
using Utility;

namespace Example
{
    /// <summary>
    ///     The caller's side of an AssemblyLoader instruction: hands out an EventLogger.
    /// </summary>
    public class EventLoggerLoadable : DORVODOR.ILoadable
    {
        public object GetInstance(string configPath, string interfaceExpected)
        {
            // Both arguments are ignored, so any instruction naming this class yields a new
            // EventLogger.
            return new EventLogger();
        }
    }

    class Program
    {
        /// <summary>
        ///     Loads args[0] with the ComponentLoader and logs args[1] through it as SSA.IEventLog.
        /// </summary>
        static void Main(string[] args)
        {
            // Needs two arguments. The cast throws InvalidCastException when the loaded object is
            // not an SSA.IEventLog.
            IEventLog log = (IEventLog)new ComponentLoader().Load(args[0]);
            log.LogEvent(args[1], "Example", LogType.Information);
            Console.WriteLine("Logged \"{0}\" through {1}", args[1], log.GetType().FullName);
        }
    }
}
