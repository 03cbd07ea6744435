/*
 * Static logger that stamps each message with the local time, sends it to the Unity console at
 * log, error or warning level, keeps recent lines in memory and can append them to a text file.
 * EnableLog sets the switches and file path, then each Log, LogError and LogWarning call builds
 * one line and hands it to saveLog, which trims the buffer and writes the file. All state is
 * static and shared, so EnableLog must set a path before saving to a file can work.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Collections.Generic;

namespace IxtaBex
{
    public class Debuger
    {
        static private bool m_EnableLog = true;
        static bool m_EnableSave = false;
        /// <summary>
        /// Recent log lines, kept whether or not file saving is on; saveLog keeps it at roughly
        /// 1000 entries.
        /// </summary>
        static List<string> m_listInfo = new List<string>();
        static string m_LogPath = "";

        public static void EnableLog(bool enable, bool save, string path)
        {
            m_EnableLog = enable;
            m_LogPath = path;
            // The buffer is cleared only when saving turns from off to on, so the buffer and the
            // new file start out together.
            if (m_EnableSave == false && save == true)
                m_listInfo.Clear();
            m_EnableSave = save;
            // FileMode.Create runs whatever the value of save, so each call creates or empties the
            // file at path.
            FileStream fs = new FileStream(m_LogPath, FileMode.Create, FileAccess.Write);
            fs.Close();
        }

        public static List<string> GetLogger()
        {
            // Returns a copy, so callers can't change the shared buffer.
            List<string> TempListInfo = new List<string>();
            for (int i = 0; i < m_listInfo.Count; i++)
            {
                TempListInfo.Add(m_listInfo[i]);
            }
            return TempListInfo;
        }

        public static void Log(object message)
        {
            if (m_EnableLog == false) return;
            // The message follows the time after " => ", and a null message adds nothing.
            string strDateTime = System.DateTime.Now.ToString("yyyy年MM月dd日HH时mm分ss秒fff => ");
            UnityEngine.Debug.Log(strDateTime + message);
            saveLog(strDateTime + message);
        }

        public static void Log(object message, object m_SceneName)
        {
            if (m_EnableLog == false) return;
            // The overloads with scene, class and function names put " ～ " between the parts and "
            // => " before the message.
            string strDateTime = System.DateTime.Now.ToString("yyyy年MM月dd日HH时mm分ss秒fff ～ ");
            UnityEngine.Debug.Log(strDateTime + m_SceneName + " => " + message);
            saveLog(strDateTime + m_SceneName + " => " + message);
        }

        public static void Log(object message, object m_SceneName, object m_ClassName)
        {
            if (m_EnableLog == false) return;
            string strDateTime = System.DateTime.Now.ToString("yyyy年MM月dd日HH时mm分ss秒fff ～ ");
            UnityEngine.Debug.Log(strDateTime + m_SceneName + " ～ " + m_ClassName + " => " + message);
            saveLog(strDateTime + m_SceneName + " ～ " + m_ClassName + " => " + message);
        }

        public static void Log(object message, object m_SceneName, object m_ClassName, object m_FuncName)
        {
            if (m_EnableLog == false) return;
            string strDateTime = System.DateTime.Now.ToString("yyyy年MM月dd日HH时mm分ss秒fff ～ ");
            UnityEngine.Debug.Log(strDateTime + m_SceneName + " ～ " + m_ClassName + " ～ " + m_FuncName + " => " + message);
            saveLog(strDateTime + m_SceneName + " ～ " + m_ClassName + " ～ " + m_FuncName + " => " + message);
        }

        public static void DebugShow()
        {
            // Prints a sample call to copy into code, not a log entry, and ignores m_EnableLog.
            UnityEngine.Debug.Log(@"Debuger.Log(""Data"", Application.loadedLevelName, this, new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name);");
        }

        public static void LogError(object message)
        {
            if (m_EnableLog == false) return;
            string strDateTime = System.DateTime.Now.ToString("yyyy年MM月dd日HH时mm分ss秒fff => ");
            UnityEngine.Debug.LogError(strDateTime + message);
            saveLog(strDateTime + message);
        }

        public static void LogWarning(object message)
        {
            if (m_EnableLog == false) return;
            string strDateTime = System.DateTime.Now.ToString("yyyy年MM月dd日HH时mm分ss秒fff => ");
            UnityEngine.Debug.LogWarning(strDateTime + message);
            saveLog(strDateTime + message);
        }

        private static void saveLog(string strLog)
        {
            // Trimming happens before the add: at 1001 entries the oldest 500 go, leaving 501, and
            // the new line makes 502.
            if (m_listInfo.Count > 1000)
            {
                m_listInfo.RemoveRange(0, 500);
            }
            m_listInfo.Add(strLog);
            if (m_EnableSave == false) return;

            // The file is opened, appended with a CRLF line ending, and closed on every line.
            FileStream fs = new FileStream(m_LogPath, FileMode.Append, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(strLog + "\r\n");
            sw.Flush();
            sw.Close();
            fs.Close();
        }
        /// <summary>
        /// utf8转化类
        /// </summary>
        /// <param name="unicodeString">字符串</param>
        public static string get_uft8(string unicodeString)
        {
            // Encoding to UTF-8 and decoding again returns an equal string for well-formed input,
            // and unpaired surrogates come back as U+FFFD.
            UTF8Encoding utf8 = new UTF8Encoding();
            Byte[] encodedBytes = utf8.GetBytes(unicodeString);
            return utf8.GetString(encodedBytes);
        }
    }
}
