/*
 * Builds a fresh SQLite database from the SQL script before each test and runs parameterised
 * scalar queries against it. The assembly attribute turns off parallel runs, because every test
 * shares this one file, the working folder and Api's static state.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TEST.Tests
{
    /// <summary>
    /// Makes a fresh hksswvendor.db from hksswvendor.sql beside the test assembly, the folder that
    /// DALv3 connBuilderData opens, and makes it the working folder that the relative paths open.
    /// </summary>
    public static class TestDatabase
    {
        public static string Create()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The working folder is set here so that code opening the database by a relative path
            // reaches this same file.
            Directory.SetCurrentDirectory(folder);
            string path = Path.Combine(folder, "hksswvendor.db");
            // Pooled connections can keep the file open, which would make the deletes below fail.
            SQLiteConnection.ClearAllPools();
            // The WAL and shared-memory files are removed too, so that no leftover journal from an
            // earlier run is applied to the new file. File.Delete does nothing for a file that is
            // missing.
            foreach (var file in new[] { path, path + "-wal", path + "-shm" })
                File.Delete(file);
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                // The whole script runs as one command, and SQLite executes its statements one
                // after another.
                using (var command = new SQLiteCommand(File.ReadAllText(Path.Combine(folder, "hksswvendor.sql")), connection))
                    command.ExecuteNonQuery();
            }
            return path;
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hksswvendor.db")))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                {
                    // Values bind by position: @p0 is the first value, @p1 the second, and so on.
                    for (int i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i]);
                    // Gives the first column of the first row, or null when the query returns no
                    // rows.
                    return command.ExecuteScalar();
                }
            }
        }
    }
}
