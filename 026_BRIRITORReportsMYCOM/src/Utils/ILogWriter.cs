/*
 * Abstracts a sink that takes each log message as one string.
 */
namespace BRIRITOR.Reports.MY.COM.Utils
{
    public interface ILogWriter
    {
       void Write(string message);
    }
}
