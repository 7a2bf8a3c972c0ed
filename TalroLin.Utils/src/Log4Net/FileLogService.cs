using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace TalroLin.Utils.Log4Net
{
    /// <summary>
    /// Logs through log4net to RotaryTable.log in the application's folder. The file is opened for
    /// each entry only (MinimalLock), so several programs can append to it at once.
    /// </summary>
    public class FileLogService : ILogService
    {
        private const string LOG_FILE_NAME = "RotaryTable.log";

        private ILog m_Log;

        /// <summary>
        /// log4net is configured once per process, before the first logger is made.
        /// </summary>
        static FileLogService()
        {
            FileAppender appender = new FileAppender();
            appender.File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LOG_FILE_NAME);
            appender.AppendToFile = true;
            appender.LockingModel = new FileAppender.MinimalLock();
            appender.Layout = new PatternLayout("%date %-5level %logger - %message%newline");
            appender.ActivateOptions();
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(FileLogService).Assembly), appender);
        }

        public FileLogService(Type type)
        {
            m_Log = LogManager.GetLogger(type);
        }

        public void Debug(string message)
        {
            m_Log.Debug(message);
        }

        public void Info(string message)
        {
            m_Log.Info(message);
        }

        public void Error(string message)
        {
            m_Log.Error(message);
        }
    }
}
