/*
 * Logging at three levels; FileLogService writes each message to RotaryTable.log.
 */
namespace TalroLin.Utils.Log4Net
{
    public interface ILogService
    {
        void Debug(string message);
        void Info(string message);
        void Error(string message);
    }
}
