/*
 * Holds a sale's invoice number, date, product name and model behind field-backed properties;
 * SaleViewModel.SaveData copies these values into a Sale before saving.
 */
using System;

namespace TEST.Model
{
    public class SaleRecord
    {
        private string _invoiceNo;
        private DateTime _invoiceDate;
        private string _productName;
        private string _productModel;
        public string InvoiceNo { get => _invoiceNo; set => _invoiceNo = value; }
        public DateTime InvoiceDate { get => _invoiceDate; set => _invoiceDate = value; }
        public string ProductName { get => _productName; set => _productName = value; }
        public string ProductModel { get => _productModel; set => _productModel = value; }
    }
}
