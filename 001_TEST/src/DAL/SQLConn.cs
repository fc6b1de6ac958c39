using System.Data.SQLite;

namespace TEST.DAL
{
    /// <summary>
    /// Connection helper of the main-window controller.
    /// </summary>
    public class SQLConn
    {
        /// <summary>
        /// Opens the program's database, the same file as DALv3 connBuilderData, and runs sqL on it.
        /// </summary>
        public void ConnDB(string sqL)
        {
            using (var conn = new SQLiteConnection(new TEST.DALv3.MainWindows().connBuilderData()))
            {
                conn.Open();
                using (var command = new SQLiteCommand(sqL, conn))
                    command.ExecuteNonQuery();
            }
        }
    }
}
