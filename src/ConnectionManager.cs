/*
 * Holds one connection string taken from the string table and hands out a new, unopened
 * SqlConnection on every call.
 */
using System.Data.SqlClient;
using App.Strings;

namespace Launcher;

internal class ConnectionManager
{
    private static readonly string connectionString = StringTable.GetText194();
    public static string ConnectionString => connectionString;

    public static SqlConnection GetConnection()
    {
        return new SqlConnection(connectionString);
    }
}
