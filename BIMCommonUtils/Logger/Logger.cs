using System;
using System.Collections.Generic;
using System.Linq;

namespace BIMCommonUtils.Logger
{
    /// <summary>
    /// Calculation log shared by all instances: items are kept per connection id. Changes raise
    /// OnLogChanged (for the methods with a notify flag, only when it is set).
    /// </summary>
    public class Logger
    {
        public delegate void LogChanged(object sender, EventArgs e);

        public static event LogChanged OnLogChanged;

        static readonly List<LogItem> items = new List<LogItem>();
        static readonly object sync = new object();
        static string operation;

        public int ItemsCount
        {
            get
            {
                lock (sync)
                {
                    return items.Count;
                }
            }
        }

        public List<LogItem> GetAllItems()
        {
            lock (sync)
            {
                return items.ToList();
            }
        }

        /// <summary>
        /// Starts a section of the log: later items name the operation (e.g. the connection mark) as their module.
        /// </summary>
        public void StartOperation(string operationName)
        {
            operation = operationName;
        }

        public void WriteError(LogItem item)
        {
            Add(item, true);
        }

        public void WriteException(Exception exception, string message)
        {
            WriteException(exception, message, -1);
        }

        public void WriteException(Exception exception, string message, int connectionId)
        {
            Add(new LogItem(LogItemTypes.Exception, message + " " + exception.Message, connectionId), true);
        }

        public void DATAERROR(string message, bool notify, int connectionId)
        {
            Add(new LogItem(LogItemTypes.Error, message, connectionId), notify);
        }

        public void Log(string message, bool notify, int connectionId)
        {
            Add(new LogItem(LogItemTypes.Info, message, connectionId), notify);
        }

        /// <summary>
        /// Removes the items of the connection, or all items for -1.
        /// </summary>
        public void Clear(bool notify, int connectionId)
        {
            lock (sync)
            {
                if (connectionId == -1)
                {
                    items.Clear();
                }
                else
                {
                    items.RemoveAll(i => i.ConnectionId == connectionId);
                }
            }
            Changed(notify);
        }

        void Add(LogItem item, bool notify)
        {
            if (item.Module == null)
            {
                item.Module = operation;
            }
            lock (sync)
            {
                items.Add(item);
            }
            Changed(notify);
        }

        void Changed(bool notify)
        {
            LogChanged handler = OnLogChanged;
            if (notify && handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
