/*
 * Tests ComponentLoader and EventLogger with xUnit. One case loads a test class through an
 * AssemblyLoader instruction and expects back exactly what its GetInstance built. A theory expects
 * ArgumentException for bad instructions, and a third case writes two entries and reads them back
 * from the "SSA" event log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SSA;
using Utility;
using Xunit;

namespace Tests
{
    public class EchoLoadable : DORVODOR.ILoadable
    {
        public object GetInstance(string configPath, string interfaceExpected)
        {
            // Joining both arguments lets the assertion show which config path and interface name
            // reached GetInstance.
            return configPath + "|" + interfaceExpected;
        }
    }

    public class Tests
    {
        [Fact]
        public void AssemblyLoaderReturnsWhatGetInstanceBuilds()
        {
            // The bracketed part becomes configPath and the last segment becomes
            // interfaceExpected, giving "app.config|SSA.IEventLog".
            Assert.Equal("app.config|SSA.IEventLog", new ComponentLoader().Load("AssemblyLoader[app.config];Tests/Tests.EchoLoadable/SSA.IEventLog"));
        }

        /// <summary>
        /// Cases: no entries, an unknown loader name, a missing interface segment, a blank assembly
        /// name, an absent assembly, and a type that is not an ILoadable.
        /// </summary>
        [Theory]
        [InlineData("AssemblyLoader")]
        [InlineData("NoSuchLoader;Tests/Tests.EchoLoadable/X")]
        [InlineData("AssemblyLoader;Tests/Tests.EchoLoadable")]
        [InlineData("AssemblyLoader; /Tests.EchoLoadable/X")]
        [InlineData("AssemblyLoader;NoSuchAssembly/Tests.EchoLoadable/X")]
        [InlineData("AssemblyLoader;mscorlib/System.Object/X")]
        public void BadInstructionsThrowArgumentException(string loadString)
        {
            Assert.Throws<ArgumentException>(() => new ComponentLoader().Load(loadString));
        }

        [Fact]
        public void LogEventAndHandleMessageWriteToSsaLog()
        {
            // A new temporary log store for each run means the read below sees only this test's
            // entries.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
            EventLogger logger = new EventLogger();
            logger.LogEvent("disk full", "Disk", LogType.Error);
            ((ILogHandler)logger).HandleMessage("disk checked", "Disk", LogLevel.Info, LogType.SuccessAudit, DateTime.Now);

            // Pairing each message with its entry type checks both the order and how each LogType
            // is recorded.
            var entries = new EventLog("SSA").Entries.Cast<EventLogEntry>().Select(e => e.Message + "/" + e.EntryType);
            Assert.Equal(new[] { "disk full/Error", "disk checked/SuccessAudit" }, entries);
        }
    }
}
