/*
 * Row holder with three string properties, quantity, product and price, each null until set.
 */
namespace TEST.View {
    public class dgv {
        public string Qty { get; set; }
        public string Product { get; set; }
        public string Price { get; set; }

        public dgv() { }
    }
}
