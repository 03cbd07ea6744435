/*
 * Checks Debuger through its public calls: where each Log form, warning and error is printed, the
 * timestamped text each adds to the history, how EnableLog governs the history and the log file,
 * the thousand-line trim, and that GetLogger hands back a copy. Each test gets a fresh temp file
 * and redirected console, both undone in Dispose.
 */
using System;
using System.IO;
using Xunit;

// Debuger and the console are static: no test may run beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IxtaBex
{
    public class DebugerTests : IDisposable
    {
        /// <summary>
        /// Start of each history line: a four-digit year, then two-digit month, day, hour, minute
        /// and second and three more digits, each followed by its unit character, then a space.
        /// </summary>
        const string Stamp = @"^\d{4}年\d\d月\d\d日\d\d时\d\d分\d\d秒\d{3} ";
        readonly string m_Path = Path.GetTempFileName();
        readonly StringWriter m_Out = new StringWriter();
        readonly StringWriter m_Error = new StringWriter();
        readonly TextWriter m_OldOut = Console.Out;
        readonly TextWriter m_OldError = Console.Error;

        public DebugerTests()
        {
            // History clears only when saving goes from off to on (see the fourth test), so
            // turning saving off first lets the second call drop lines left by earlier tests and
            // empty the file.
            Debuger.EnableLog(true, false, m_Path);
            Debuger.EnableLog(true, true, m_Path);
            // Redirected after EnableLog, so the writers hold only what the test body prints.
            Console.SetOut(m_Out);
            Console.SetError(m_Error);
        }

        public void Dispose()
        {
            Console.SetOut(m_OldOut);
            Console.SetError(m_OldError);
            File.Delete(m_Path);
        }

        static string[] Lines(StringWriter writer)
        {
            // Dropping empty entries keeps the trailing newline from adding a blank last item.
            return writer.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void Log_EachForm_GoesToConsoleAndHistory()
        {
            Debuger.Log("a");
            Debuger.Log("b", "Scene");
            Debuger.Log("c", "Scene", "Player");
            Debuger.Log("d", "Scene", "Player", "Update");

            var history = Debuger.GetLogger();
            Assert.Equal(history, Lines(m_Out));
            Assert.Matches(Stamp + "=> a$", history[0]);
            Assert.Matches(Stamp + "～ Scene => b$", history[1]);
            Assert.Matches(Stamp + "～ Scene ～ Player => c$", history[2]);
            Assert.Matches(Stamp + "～ Scene ～ Player ～ Update => d$", history[3]);
        }

        [Fact]
        public void LogWarningAndLogError_GoToErrorConsoleAndHistory()
        {
            Debuger.LogWarning("w");
            Debuger.LogError("e");

            var history = Debuger.GetLogger();
            Assert.Equal(history, Lines(m_Error));
            Assert.Matches(Stamp + "=> w$", history[0]);
            Assert.Matches(Stamp + "=> e$", history[1]);
        }

        [Fact]
        public void EnableLog_WithSave_AppendsToAFileItCreatesEmpty()
        {
            Debuger.Log("a");
            Debuger.LogError("e");
            // The file has \r\n after every line, the last included, whatever the platform's
            // newline.
            Assert.Equal(string.Join("\r\n", Debuger.GetLogger()) + "\r\n", File.ReadAllText(m_Path));

            // Saving was already on, so this call empties the file but keeps both history lines.
            Debuger.EnableLog(true, true, m_Path);
            Assert.Equal("", File.ReadAllText(m_Path));
            Assert.Equal(2, Debuger.GetLogger().Count);
        }

        [Fact]
        public void EnableLog_OffAddsNothing_WithoutSaveFileStaysEmpty_SaveOnClearsHistory()
        {
            Debuger.EnableLog(false, true, m_Path);
            Debuger.Log("a");
            Debuger.LogWarning("w");
            Assert.Empty(Debuger.GetLogger());
            Assert.Equal("", m_Out.ToString() + m_Error);

            Debuger.EnableLog(true, false, m_Path);
            Debuger.Log("b");
            Assert.Single(Debuger.GetLogger());
            Assert.Equal("", File.ReadAllText(m_Path));

            Debuger.EnableLog(true, true, m_Path);
            Assert.Empty(Debuger.GetLogger());
        }

        [Fact]
        public void GetLogger_IsACopy_PastAThousandLinesTheOldestFiveHundredGo()
        {
            Debuger.EnableLog(true, false, m_Path);
            for (int i = 0; i < 1002; i++)
            {
                Debuger.Log(i);
            }
            var history = Debuger.GetLogger();
            Assert.Equal(502, history.Count);
            Assert.EndsWith("=> 500", history[0]);

            // Clearing the returned list leaves Debuger's own count unchanged.
            history.Clear();
            Assert.Equal(502, Debuger.GetLogger().Count);
        }

        [Fact]
        public void DebugShow_PrintsHowToCallLog()
        {
            Debuger.DebugShow();
            Assert.StartsWith("Debuger.Log(\"Data\", Application.loadedLevelName, this, ", m_Out.ToString());
        }

        [Fact]
        public void GetUtf8_ReturnsTheText()
        {
            Assert.Equal("玩家得分：100", Debuger.get_uft8("玩家得分：100"));
        }
    }
}
