// Stand-in for Microsoft.ApplicationBlocks.Data2 (the Data Access Application Block), which no
// registry serves: only ExecuteDataset, the one member the DAOs call. It hands the call on to
// MySqlConnector, so the stored procedures run on MariaDB with the SqlParameters' names and values.
using System.Data;
using System.Data.SqlClient;
using MySqlConnector;

namespace Microsoft.ApplicationBlocks.Data2
{
    public sealed class SqlHelper
    {
        private SqlHelper() {}

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (MySqlCommand command = new MySqlCommand(commandText, connection))
            {
                command.CommandType = commandType;
                foreach (SqlParameter parameter in commandParameters)
                    command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
                DataSet dataSet = new DataSet();
                new MySqlDataAdapter(command).Fill(dataSet);
                return dataSet;
            }
        }
    }
}
