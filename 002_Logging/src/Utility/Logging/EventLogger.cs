/*
 * Writes log messages to the Windows event log under the "SSA" source, creating that source when
 * it is missing. HandleMessage passes only the text and LogType on to LogEvent.
 */
using System;
using System.Diagnostics;
using SSA;
using System.Runtime.InteropServices;

namespace Utility
{
	[ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("9F980F4B-FA8F-4ebe-9953-2BE1AB2956C8")]
    [ProgId("Utility.EventLogger")]
    public class EventLogger : IEventLog, ILogHandler
	{
		public void LogEvent(string _event, string category, LogType logType)
		{
			if(!EventLog.SourceExists("SSA"))
				EventLog.CreateEventSource("SSA", "SSA");
			EventLog MyLog = new EventLog();
			MyLog.Source = "SSA";
			MyLog.WriteEntry (_event, LogEntryTypeFromLogType(logType));
		}
		public static EventLogEntryType LogEntryTypeFromLogType(LogType type)
		{
			// Maps by member name, so a LogType name with no matching EventLogEntryType name makes
			// Enum.Parse throw ArgumentException.
			return (EventLogEntryType)Enum.Parse(typeof(EventLogEntryType), type.ToString());
		}

        #region ILogHandler Members

        public void HandleMessage(string logEntry, string category, LogLevel logLevel, LogType logType, DateTime dateTimeStamp)
        {
            LogEvent(logEntry, category, logType);
        }

        #endregion
    }
}
