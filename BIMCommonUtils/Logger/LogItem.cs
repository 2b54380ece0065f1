using System;

namespace BIMCommonUtils.Logger
{
    public enum LogItemTypes
    {
        Info,
        Warning,
        Error,
        Exception
    }

    /// <summary>
    /// One entry of the calculation log.
    /// </summary>
    public class LogItem
    {
        public LogItem(LogItemTypes type, string message, int connectionId)
        {
            Type = type;
            Message = message;
            ConnectionId = connectionId;
            // Local time of creation.
            Time = DateTime.Now;
        }

        /// <summary>
        /// The module also serves as the message; connection id -1 means no connection.
        /// </summary>
        public LogItem(LogItemTypes type, string module, object data)
            : this(type, module, -1)
        {
            Module = module;
            Data = data;
        }

        public LogItemTypes Type { get; private set; }

        public string Message { get; private set; }

        public string Module { get; set; }

        public object Data { get; private set; }

        public int ConnectionId { get; private set; }

        public DateTime Time { get; private set; }

        public override string ToString()
        {
            // Data follows the message, e.g. "Load: 12".
            return Data == null ? Message : Message + ": " + Data;
        }
    }

    /// <summary>
    /// Calculation error carrying its log entry.
    /// </summary>
    public class CalculationArgumentException : Exception
    {
        public CalculationArgumentException(LogItem item)
            : base(item == null ? null : item.ToString())
        {
            Item = item;
        }

        public LogItem Item { get; private set; }
    }
}
