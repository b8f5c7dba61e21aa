using System;

namespace SSA
{
	/// <summary>
	///     The kinds of entry; each name is also an EventLogEntryType.
	/// </summary>
	public enum LogType { Error, Warning, Information, SuccessAudit, FailureAudit }

	/// <summary>
	/// Kept apart from LogType, since HandleMessage takes both a level and an entry kind.
	/// </summary>
	public enum LogLevel { Debug, Info, Warning, Error }

	public interface IEventLog
	{
		void LogEvent(string _event, string category, LogType logType);
	}

	public interface ILogHandler
	{
		/// <summary>
		/// The test reads back the logType as the entry's type.
		/// </summary>
		void HandleMessage(string logEntry, string category, LogLevel logLevel, LogType logType, DateTime dateTimeStamp);
	}
}
