/*
 * Data access for one local SQLite file, covering settings, products, the drive-board row and
 * sales. Setting ids above 10000 go to the table named in SettingTable._SettingTable, and the rest
 * go to setting1, for both reads and writes. The readers return their input when no row matches,
 * so callers test for the echoed value; readDBv3_setting and readDBv3_product also catch errors,
 * show them in a message box and return the input. The update methods open a connection per call
 * and let exceptions reach the caller. Sale rows have most columns encrypted through ProtectB,
 * which uses Windows DPAPI for the current user with the assembly's full name as extra entropy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using TEST.Model;
using System.Net;

namespace TEST.DALv3
{
    /// <summary>
    /// Holds no connection; every method builds and disposes its own, so separate instances can be
    /// used side by side.
    /// </summary>
    public class MainWindows
    {
        public string mainImage_changepw;

        /// <summary>
        /// Only keeps the text of the last query built by readDBv3_setting or
        /// readDBv3_pw2_product2; each call overwrites it.
        /// </summary>
        public string sql = "";

        /// <summary>
        /// Returns the vkey column of setting row val, or group1 for any other _key. Ids above
        /// 10000 read SettingTable._SettingTable and the rest read setting1. When no row matches,
        /// or any error occurs (including a non-numeric val), the id string itself is returned. For
        /// example, a missing row 10301 gives "10301".
        /// </summary>
        public string readDBv3_setting(string val, string _key)
        {
            try
            {

                var connBuilderData = this.connBuilderData();

                SQLiteDataReader sqlite_datareader;

                using (var sqlite_conn = new SQLiteConnection(connBuilderData))
                {
                    sqlite_conn.Open();
                    // 10000 itself goes to setting1 because the test is strictly greater; 10001
                    // and up go to the configurable table.
                    if (Int32.Parse(val) > 10000)
                        sql = "SELECT group1, vkey FROM " + SettingTable._SettingTable + " WHERE id = @id";
                    else
                        sql = "SELECT group1, vkey FROM setting1 WHERE id = @id";

                    using (var Setting1 = new SQLiteCommand(sql, sqlite_conn))
                    {
                        Setting1.Parameters.AddWithValue("@id", val);

                        sqlite_datareader = Setting1.ExecuteReader();
                        // Only the first matching row is used. A NULL column gives an empty
                        // string, because DBNull's ToString returns "".
                        if (sqlite_datareader.Read())
                        {
                            if (_key == "vkey")
                            {
                                val = sqlite_datareader["vkey"].ToString();
                            }
                            else
                                val = sqlite_datareader["group1"].ToString();
                        }
                        sqlite_datareader.Close();
                        Setting1.Dispose();
                    }

                    sqlite_conn.Close();
                    sqlite_conn.Dispose();

                }

            }
            catch (Exception er)
            {
                // The message box blocks until dismissed, so a run of failing reads, as in
                // relocatAll, shows one box per read.
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + er.ToString() + " Exception Row ");

            }
            return val;
        }

        /// <summary>
        /// Returns column p03 or Quantity of the first product whose barcode equals val2, when val1
        /// names one of them. Any other val1, or no matching product, returns val1 unchanged:
        /// ("Quantity", "123") with no such barcode returns "Quantity". Errors are shown in a
        /// message box.
        /// </summary>
        public string readDBv3_product(string val1, string val2)
        {

            try
            {

                // CreateConnection opens the file beside the executable, as connBuilderData does.
                using (var sqlite_conn = CreateConnection())
                {
                    SQLiteDataReader sqlite_datareader;
                    SQLiteCommand sqlite_cmd;
                    sqlite_cmd = sqlite_conn.CreateCommand();

                    sqlite_cmd.CommandText = "SELECT * FROM product WHERE barcode = @barcode";
                    sqlite_cmd.Parameters.AddWithValue("@barcode", val2);

                    sqlite_datareader = sqlite_cmd.ExecuteReader();
                    if (sqlite_datareader.Read())
                    {
                        if (val1 == "p03")
                            val1 = sqlite_datareader["p03"].ToString();
                        if (val1 == "Quantity")
                            val1 = sqlite_datareader["Quantity"].ToString();
                    }
                    sqlite_datareader.Close();
                    sqlite_cmd.Dispose();
                }
            }
            catch (Exception err)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + err.ToString() + " Exception Row ");
            }

            return val1;
        }

        /// <summary>
        /// Opens the database file beside the executable. A failed Open is reported in a message
        /// box and the closed connection is still returned, so the caller's next command throws.
        /// The caller owns the connection and disposes it.
        /// </summary>
        static SQLiteConnection CreateConnection()
        {
            SQLiteConnection sqlite_conn;
            // Create a new database connection:
            sqlite_conn = new SQLiteConnection("Data Source=" + Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "hksswvendor.db") + "; Version = 3; New=True; Compress=True;");
            // Open the connection:
            try
            {
                sqlite_conn.Open();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
            return sqlite_conn;

        }

        /// <summary>
        /// Stores val2 in column p02 of the product whose barcode is val; readDBv3_pw2_product2
        /// reads it back. If no row matches, nothing changes and no error is raised.
        /// </summary>
        public void updateDBv3_pw1_product1(string val, string val2)
        {

            using (var sqlite_conn = CreateConnection())
            {
                SQLiteCommand sqlite_cmd;
                sqlite_cmd = sqlite_conn.CreateCommand();
                sqlite_cmd.CommandText = "UPDATE product SET p02 = @p02 WHERE Barcode = @barcode";
                sqlite_cmd.Parameters.AddWithValue("@p02", val2);
                sqlite_cmd.Parameters.AddWithValue("@barcode", val);
                sqlite_cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads p02 for barcode val and returns val itself when no product matches. Unlike
        /// readDBv3_setting, errors are not caught here.
        /// </summary>
        public string readDBv3_pw2_product2(string val, string val2)
        {
            

            var connBuilderData = this.connBuilderData();

            SQLiteDataReader sqlite_datareader;

            using (var sqlite_conn = new SQLiteConnection(connBuilderData))
            {
                sqlite_conn.Open();
                sql = "SELECT p02 FROM product WHERE barcode = @barcode";

                using (var SettingProduct2 = new SQLiteCommand(sql, sqlite_conn))
                {
                    SettingProduct2.Parameters.AddWithValue("@barcode", val);

                    sqlite_datareader = SettingProduct2.ExecuteReader();
                    if (sqlite_datareader.Read())
                    {
                        val = sqlite_datareader["p02"].ToString();
                    }
                    sqlite_datareader.Close();
                    SettingProduct2.Dispose();
                }

                sqlite_conn.Close();
                sqlite_conn.Dispose();
            }

            return val;
        }

        /// <summary>
        /// Sets the column named by val1 to val2 for barcode val3. A column name cannot be a
        /// parameter, so it is built into the SQL text inside quotes, with any quote in it doubled.
        /// </summary>
        public void updateDBv3_product(string val1, string val2, string val3)
        {

            using (var sqlite_conn = CreateConnection())
            {
                SQLiteCommand sqlite_cmd;
                sqlite_cmd = sqlite_conn.CreateCommand();
                sqlite_cmd.CommandText = "UPDATE product SET '" + val1?.Replace("'", "''") + "' = @value WHERE Barcode = @barcode";
                sqlite_cmd.Parameters.AddWithValue("@value", val2);
                sqlite_cmd.Parameters.AddWithValue("@barcode", val3);
                sqlite_cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes val2 as ComPort on every row of driveboard, since the statement has no WHERE
        /// clause.
        /// </summary>
        public void updateDBv3_driveboard(string val, string val2)
        {

            using (var sqlite_conn = CreateConnection())
            {
                SQLiteCommand sqlite_cmd;
                sqlite_cmd = sqlite_conn.CreateCommand();
                sqlite_cmd.CommandText = "Update driveboard Set ComPort = @comPort";
                sqlite_cmd.Parameters.AddWithValue("@comPort", val2);
                sqlite_cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes vkey with the same routing as readDBv3_setting: "10157" updates the row in
        /// SettingTable._SettingTable, "501" updates setting1. A non-numeric id throws
        /// FormatException to the caller.
        /// </summary>
        public void updateDBv3_setting(string val, string val2)
        {

            using (var sqlite_conn = CreateConnection())
            {
                SQLiteCommand sqlite_cmd;
                sqlite_cmd = sqlite_conn.CreateCommand();
                if (Int32.Parse(val) > 10000)
                {
                    sqlite_cmd.CommandText = "UPDATE " + SettingTable._SettingTable + " SET vkey = @vkey WHERE id = @id";
                    sqlite_cmd.Parameters.AddWithValue("@vkey", val2);
                    sqlite_cmd.Parameters.AddWithValue("@id", val);
                    sqlite_cmd.ExecuteNonQuery();
                }
                else
                {
                    sqlite_cmd.CommandText = "UPDATE setting1 SET vkey = @vkey WHERE id = @id";
                    sqlite_cmd.Parameters.AddWithValue("@vkey", val2);
                    sqlite_cmd.Parameters.AddWithValue("@id", val);
                    sqlite_cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Same routing as updateDBv3_setting, but writes group1, which readDBv3_setting returns
        /// for any key other than "vkey".
        /// </summary>
        public void updateDBv3_setting_group1(string val, string val2)
        {
            
            using (var sqlite_conn = CreateConnection())
            {
                SQLiteCommand sqlite_cmd;
                sqlite_cmd = sqlite_conn.CreateCommand();
                if (Int32.Parse(val) > 10000)
                    sqlite_cmd.CommandText = "UPDATE " + SettingTable._SettingTable + " SET group1 = @group1 WHERE id = @id";
                else
                    sqlite_cmd.CommandText = "UPDATE setting1 SET group1 = @group1 WHERE id = @id";

                sqlite_cmd.Parameters.AddWithValue("@group1", val2);
                sqlite_cmd.Parameters.AddWithValue("@id", val);
                sqlite_cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Encrypts str for the current Windows user with DPAPI and Base64-encodes it. It then
        /// inserts a random digit from 1 to 8 (Next's upper bound is exclusive) at index 9 and
        /// another at index 6. The second insert pushes the first digit to index 10, so
        /// UnprotectA's removals at 6 and then 9 undo both. Encoding.ASCII turns any non-ASCII
        /// character into '?' before encryption.
        /// </summary>
        public static string ProtectA(string str)
        {
            
            var random = new Random();

            byte[] optionalEntropy = Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().FullName);
            byte[] stringData = Encoding.ASCII.GetBytes(str);
            string encstr = Convert.ToBase64String(ProtectedData.Protect(stringData, optionalEntropy, DataProtectionScope.CurrentUser));
            string val = random.Next(1, 9).ToString();
            encstr = encstr.Insert(9, val);
            val = random.Next(1, 9).ToString();
            encstr = encstr.Insert(6, val);
            return encstr;
        }

        /// <summary>
        /// Removes the character at index 6, then the one at index 9 (the digits ProtectA inserted),
        /// and decrypts the rest. A different user or assembly identity makes Unprotect throw
        /// CryptographicException.
        /// </summary>
        public static string UnprotectA(string str)
        {
            str = str.Remove(6, 1);
            str = str.Remove(9, 1);
            byte[] stringData = Convert.FromBase64String(str);
            byte[] optionalEntropy = Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().FullName);
            string decstr = Encoding.ASCII.GetString(ProtectedData.Unprotect(stringData, optionalEntropy, DataProtectionScope.CurrentUser));
            return decstr;
        }

        /// <summary>
        /// Same as ProtectA, but the text is taken as UTF-8, so names in any script are kept, and the
        /// digits go in at index 8 and then index 5. Every protected sale column uses this variant.
        /// </summary>
        public static string ProtectB(string str)
        {

            var random = new Random();

            byte[] optionalEntropy = Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().FullName);
            byte[] stringData = Encoding.UTF8.GetBytes(str);
            string encstr = Convert.ToBase64String(ProtectedData.Protect(stringData, optionalEntropy, DataProtectionScope.CurrentUser));
            string val = random.Next(1, 9).ToString();
            encstr = encstr.Insert(8, val);
            val = random.Next(1, 9).ToString();
            encstr = encstr.Insert(5, val);
            return encstr;
        }

        /// <summary>
        /// Removes the character at index 5, then the one at index 8, and decrypts with the same
        /// entropy and scope as ProtectB.
        /// </summary>
        public static string UnprotectB(string str)
        {
            str = str.Remove(5, 1);
            str = str.Remove(8, 1);
            byte[] stringData = Convert.FromBase64String(str);
            byte[] optionalEntropy = Encoding.ASCII.GetBytes(Assembly.GetExecutingAssembly().FullName);
            string decstr = Encoding.UTF8.GetString(ProtectedData.Unprotect(stringData, optionalEntropy, DataProtectionScope.CurrentUser));
            return decstr;
        }

        /// <summary>
        /// Connection string for the database file in the executable's folder, with 1024-byte pages
        /// and WAL journaling, which lets readers proceed while a write is in progress.
        /// </summary>
        public string connBuilderData()
        {
            string AppLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            SQLiteConnectionStringBuilder connBuilder = new SQLiteConnectionStringBuilder();

            connBuilder.DataSource = Path.Combine(AppLocation, "hksswvendor.db");
            connBuilder.Version = 3;
            connBuilder.PageSize = 1024;
            connBuilder.JournalMode = SQLiteJournalModeEnum.Wal;

            return connBuilder.ToString();
        }

        /// <summary>
        /// Returns a connection string holding only a password setting and no data source.
        /// </summary>
        public string setBuilderData()
        {
            
            SQLiteConnectionStringBuilder connBuilder = new SQLiteConnectionStringBuilder();

            connBuilder.Password = "<database-password>";

            return connBuilder.ToString();
        }

        /// <summary>
        /// Inserts one sale row. The invoice number is "I", then the host name, then the time to
        /// the second (yyyyMMddHHmmss), so two sales from one host within the same second share a
        /// number. Errors end in a message box, and the method returns normally.
        /// </summary>
        public void AddInvoiceV3(string IProductName, string IProductModel, string IProductNo, string IProductQty, string IPrice, string paymentMethod)
        {

            try
            {

                string myHost = System.Net.Dns.GetHostName();
                // Stores the first address the host-name lookup returns; an empty list throws and
                // is caught below.
                string myIP = System.Net.Dns.GetHostByName(myHost).AddressList[0].ToString();
                var InvoiceDate = DateTime.Now;
                var InvoiceNo = "I" + myHost + DateTime.Now.ToString("yyyyMMddHHmmss");

                var connBuilderData = this.connBuilderData();
                using (var sqlite_conn = new SQLiteConnection(connBuilderData))
                {
                    sqlite_conn.Open();

                    string CommandText = "Insert into sale (InvoiceNo, InvoiceDate, ProductNo, Price, ProductName, ProductModel, PaymentMethod, ProductQty, PCName, companyName, location, myIP) values (@param1, @param2, @param3, @param4, @param5, @param6, @param7, @param8, @param9, @param10, @param11, @param12)";

                    using (SQLiteCommand cmd = new SQLiteCommand(CommandText, sqlite_conn))
                    {
                        cmd.Parameters.AddWithValue("@param1", InvoiceNo);
                        // InvoiceNo and InvoiceDate are stored as plain values. The other ten
                        // columns go through ProtectB and can only be read with UnprotectB under
                        // the same Windows user and assembly identity.
                        cmd.Parameters.AddWithValue("@param2", InvoiceDate);
                        cmd.Parameters.AddWithValue("@param3", ProtectB(IProductNo));
                        cmd.Parameters.AddWithValue("@param4", ProtectB(IPrice));
                        cmd.Parameters.AddWithValue("@param5", ProtectB(IProductName));
                        cmd.Parameters.AddWithValue("@param6", ProtectB(IProductModel));
                        cmd.Parameters.AddWithValue("@param7", ProtectB(paymentMethod));
                        cmd.Parameters.AddWithValue("@param8", ProtectB(IProductQty));
                        cmd.Parameters.AddWithValue("@param9", ProtectB(Environment.MachineName));
                        // Ids 176 and 177 are below 10000, so they come from setting1. A missing
                        // row makes the id string itself the value that gets encrypted.
                        cmd.Parameters.AddWithValue("@param10", ProtectB(readDBv3_setting("176", "vkey")));
                        cmd.Parameters.AddWithValue("@param11", ProtectB(readDBv3_setting("177", "vkey")));
                        cmd.Parameters.AddWithValue("@param12", ProtectB(myIP));

                        cmd.ExecuteNonQuery();

                        cmd.Dispose();
                    }

                    sqlite_conn.Close();
                    sqlite_conn.Dispose();

                }

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(MethodBase.GetCurrentMethod().Name + " " + ex.ToString() + " Exception Row ");
            }
        }



    }
}
