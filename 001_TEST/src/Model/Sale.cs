/*
 * Plain sale data that SaleViewModel fills and SaleRepository.AddSale writes.
 */
using System;

namespace TEST.Model
{
    public class Sale
    {
        public string invoiceNo { get; set; }
        public DateTime invoiceDate { get; set; }

        public string productName { get; set; }
        public string productModel { get; set; }
        public string productNo { get; set; }
    }
}
