/*
 * Static helpers that run SQL or stored procedures on an FbConnection the caller has opened and
 * keeps. ExecuteReader, ExecuteScalar and ExecuteNonQuery build their command through
 * CreateCommand with the given CommandType and parameters. ExecuteScalarBatch runs plain SQL texts
 * in one transaction on the same connection.
 */
using System.Collections;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace com.zentevik.velvatix.eap.db.io
{
    /// <summary>
    /// Runs commands on an open connection.
    /// </summary>
    public static class FireBirdHelper
    {
        public static FbDataReader ExecuteReader(FbConnection connection, CommandType commandType,
            string commandText, params FbParameter[] parameters)
        {
            // The reader is returned open, and the caller disposes it when done reading.
            return CreateCommand(connection, commandType, commandText, parameters).ExecuteReader();
        }

        /// <summary>
        /// The first value of the result, or the first output of a procedure.
        /// </summary>
        public static object ExecuteScalar(FbConnection connection, CommandType commandType,
            string commandText, params FbParameter[] parameters)
        {
            // The command is disposed after the call; the connection stays open for the caller.
            using (FbCommand command = CreateCommand(connection, commandType, commandText, parameters))
            {
                return command.ExecuteScalar();
            }
        }

        public static int ExecuteNonQuery(FbConnection connection, CommandType commandType,
            string commandText, params FbParameter[] parameters)
        {
            using (FbCommand command = CreateCommand(connection, commandType, commandText, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the SQL texts in one transaction, rolled back when one fails.
        /// </summary>
        public static void ExecuteScalarBatch(FbConnection connection, ArrayList commandTexts)
        {
            // An empty list commits an empty transaction. Each text runs through ExecuteScalar and
            // its result is discarded.
            using (FbTransaction transaction = connection.BeginTransaction())
            {
                try
                {
                    // An item that is not a string throws on this cast inside the try, so it also
                    // rolls back.
                    foreach (string commandText in commandTexts)
                    {
                        using (FbCommand command = new FbCommand(commandText, connection, transaction))
                        {
                            command.ExecuteScalar();
                        }
                    }
                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();
                    // Rethrows the original exception, with its stack, after the rollback.
                    throw;
                }
            }
        }

        private static FbCommand CreateCommand(FbConnection connection, CommandType commandType,
            string commandText, FbParameter[] parameters)
        {
            FbCommand command = new FbCommand(commandText, connection);
            command.CommandType = commandType;
            // parameters is null only when a caller passes null explicitly; a call with no
            // parameters gives an empty array, which adds nothing.
            if (parameters != null)
                command.Parameters.AddRange(parameters);
            return command;
        }
    }
}
