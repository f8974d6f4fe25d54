/*
 * Keeps a static list of SQLiteCommand objects reported through the global
 * SQLiteConnection.Changed event, adding each new command and removing each disposed one. When any
 * connection reports Closed, it scans the list and drops commands whose connection is null or
 * already closed. For closed connections it also detaches the connection from the command.
 * Tracking starts only after Initialize subscribes the handler, and each extra call subscribes it
 * once more.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace Popis_ValviVia
{
    public static class ClearSQLiteCommandConnectionHelper
    {
        // SQLiteCommands that are open against a connection
        private static readonly List<SQLiteCommand> OpenCommands = new List<SQLiteCommand>();

        /// <summary>
        /// Automatically clears SQLiteCommands created for when a connection is closed/disposed
        /// </summary>
        public static void Initialize()
        {
            SQLiteConnection.Changed += SqLiteConnectionOnChanged;
        }

        /// <summary>
        /// Runs for every connection event in the process; only NewCommand, DisposingCommand and
        /// Closed change the list, and the Command is cast only after the type check.
        /// </summary>
        private static void SqLiteConnectionOnChanged(object sender, ConnectionEventArgs connectionEventArgs)
        {
            if (connectionEventArgs.EventType == SQLiteConnectionEventType.NewCommand &&
                connectionEventArgs.Command is SQLiteCommand)
            {
                OpenCommands.Add((SQLiteCommand)connectionEventArgs.Command);
            }
            else if (connectionEventArgs.EventType == SQLiteConnectionEventType.DisposingCommand &&
                connectionEventArgs.Command is SQLiteCommand)
            {
                OpenCommands.Remove((SQLiteCommand)connectionEventArgs.Command);
            }

            if (connectionEventArgs.EventType == SQLiteConnectionEventType.Closed)
            {
                // The loop removes items, so it walks a copy; removing from the list being
                // enumerated would throw InvalidOperationException.
                var openCommands = OpenCommands.ToList();
                
                foreach (var cmd in openCommands)
                {
                    if (cmd.Connection == null)
                    {
                        // No connection, get rid of this command
                        OpenCommands.Remove(cmd);
                        continue;
                    }

                    // A Closed event from one connection also prunes commands of any other
                    // connection whose state is Closed at that moment.
                    if (cmd.Connection.State == System.Data.ConnectionState.Closed)
                    {
                        // The connection has closed, get rid of the Command
                        cmd.Connection = null;
                        OpenCommands.Remove(cmd);
                    }
                }
            }
        }
    }
}
