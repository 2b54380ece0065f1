using System.Data.SQLite;
using System.IO;

/// <summary>
/// MakeDataBase script.sql database.sdf: runs the script into a new database file.
/// </summary>
static class MakeDataBase
{
    static void Main(string[] args)
    {
        File.Delete(args[1]);
        using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + args[1]))
        {
            connection.Open();
            using (SQLiteCommand command = new SQLiteCommand(File.ReadAllText(args[0]), connection))
                command.ExecuteNonQuery();
        }
    }
}
