using System.Data.SQLite;

namespace TEST.DAL
{
    /// <summary>
    /// Connection helper of the main-window controller.
    /// </summary>
    public class SQLConn
    {
        /// <summary>
        /// Opens the program's database, the same file as DALv3 connBuilderData.
        /// </summary>
        public void ConnDB()
        {
            using (var conn = new SQLiteConnection(new TEST.DALv3.MainWindows().connBuilderData()))
            {
                conn.Open();
            }
        }
    }
}
