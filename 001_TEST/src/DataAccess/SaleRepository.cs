/*
 * Writes sale rows with parameterised SQL. ExecuteWrite opens a new connection per call to
 * "./hksswvendor.db". That path resolves against the current directory, not the executable's
 * folder that MainWindows uses. It binds each dictionary entry by its key and runs the statement,
 * and errors propagate to the caller.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using TEST.Model;

namespace TEST.DataAccess
{
    public class SaleRepository
    {
        public void ExecuteWrite(string query, Dictionary<string, object> args)
        {
            using (var dbConnection = new SQLiteConnection("Data Source=./hksswvendor.db;"))
            {
                dbConnection.Open();
                using (var command = new SQLiteCommand(query, dbConnection))
                {
                    foreach (var argument in args)
                    {
                        command.Parameters.AddWithValue(argument.Key, argument.Value);
                    }
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Stores the invoice number, date, product name and product number as plain values, unlike
        /// AddInvoiceV3's encrypted columns.
        /// </summary>
        public void AddSale(Sale sale){

            var args = new Dictionary<string, object>{
                {"@invoiceNo", sale.invoiceNo},
                {"@invoiceDate", sale.invoiceDate},
                {"@productName", sale.productName},
                {"@productNo", sale.productNo}
            };
            
            //Add new sql data to sqlite database 
            ExecuteWrite("INSERT INTO sale(invoiceNo, invoiceDate, productName, productNo) VALUES(@invoiceNo, @invoiceDate, @productName, @productNo)", args);
        }
    }
}
