using System.Data;
using BookingApp.Data.DatabaseContexts;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;

namespace BookingApp.Data.Helpers;

/// <summary>
/// Runs one stored procedure on the context's database through MySqlConnector. A procedure
/// parameter the caller did not add is sent as NULL, since MariaDB procedures have no defaults.
/// </summary>
public class SQLHelper
{
    public string _connectionString;
    public MySqlCommand _objCommand;

    public SQLHelper(BookingAppContext context)
    {
        _connectionString = context.Database.GetConnectionString()!;
        _objCommand = new MySqlCommand { CommandType = CommandType.StoredProcedure };
    }

    public string StoredProcedureName
    {
        get => _objCommand.CommandText;
        set => _objCommand.CommandText = value;
    }

    public MySqlParameterCollection Parameters => _objCommand.Parameters;

    public DataTable ExecDataTable()
    {
        return ExecDataTable(_connectionString, _objCommand);
    }

    public DataTable ExecDataTable(string connectionString, MySqlCommand command)
    {
        return Exec(connectionString, command).Tables[0];
    }

    public DataSet ExecDataSet()
    {
        return Exec(_connectionString, _objCommand);
    }

    private static DataSet Exec(string connectionString, MySqlCommand command)
    {
        using var connection = new MySqlConnection(connectionString);
        connection.Open();
        var procedure = new MySqlCommand(command.CommandText, connection) { CommandType = CommandType.StoredProcedure };
        MySqlCommandBuilder.DeriveParameters(procedure);
        foreach (MySqlParameter parameter in procedure.Parameters)
        {
            if (!command.Parameters.Contains(parameter.ParameterName))
                command.Parameters.AddWithValue(parameter.ParameterName, DBNull.Value);
        }
        command.Connection = connection;
        var result = new DataSet();
        new MySqlDataAdapter(command).Fill(result);
        if (result.Tables.Count == 0)
            result.Tables.Add(new DataTable());
        return result;
    }
}

public static class SqlParameterExtensions
{
    /// <summary>
    /// Takes the SQL Server type the callers name; MySqlConnector infers the type from the value.
    /// </summary>
    public static MySqlParameter Add(this MySqlParameterCollection parameters, string name, SqlDbType type)
    {
        return parameters.Add(new MySqlParameter(name, DBNull.Value));
    }
}
