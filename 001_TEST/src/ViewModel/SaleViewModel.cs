/*
 * Saves the bound SaleRecord by copying it into a Sale and passing that to SaleRepository.AddSale,
 * then reports success or the error in a message box.
 */
using System;
using TEST.DataAccess;
using TEST.Model;
using System.Windows;

namespace TEST.ViewModel
{
    public class SaleViewModel
    {
        /// <summary>
        /// The same Sale instance is reused for every save, with its fields overwritten each time.
        /// </summary>
        Sale _saleEntity = new Sale();
        private SaleRepository _repository = new SaleRepository();

        public SaleRecord SaleRecord { get; set; }

        /// <summary>
        /// SaleRecord must be set first: a null record throws before the try block, so that error
        /// is not turned into a message.
        /// </summary>
        public void SaveData(){
            _saleEntity.invoiceNo = SaleRecord.InvoiceNo;
            _saleEntity.invoiceDate = SaleRecord.InvoiceDate;
            _saleEntity.productName = SaleRecord.ProductName;
            _saleEntity.productModel = SaleRecord.ProductModel;

            try
            {
                _repository.AddSale(_saleEntity);
                MessageBox.Show("New record successfully saved.");
            }
            catch(Exception ex)
            {
                // The inner exception is appended to the message, or the exception itself when
                // it has none.
                MessageBox.Show("Error occured while saving. " + (ex.InnerException ?? ex));
            }
        }
    }
}
