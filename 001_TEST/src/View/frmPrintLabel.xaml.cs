/*
 * Window that shows the text passed to its constructor as a Code 39 barcode in two image controls.
 * The text is wrapped in asterisks and drawn in a barcode font into a bitmap. The bitmap takes its
 * width from the measured text and is fixed at 30 pixels high. Its GDI handle is then converted
 * into a WPF image source for each control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Net.NetworkInformation;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Drawing;
using QRCoder;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.SQLite;

namespace TEST.View
{
    /// <summary>
    /// Interaction logic for frmPrintLabel.xaml
    /// </summary>
    public partial class frmPrintLabel : Window
    {
        public frmPrintLabel(string data)
        {
            InitializeComponent();
            CreateBarcode(data);
        }

        public void CreateBarcode(string data)
        {
            // Code 39 marks both ends of a symbol with an asterisk, so for data "AB12" the drawn
            // string is "*AB12*".
            string strCode39 = "*" + data + "*";
            // This 1x1 bitmap exists only to get a Graphics object for measuring; it is replaced
            // once the size is known.
            Bitmap objBitmap = new Bitmap(1, 1);
            Font objFont = new Font("Free 3 of 9 Extended", 31, System.Drawing.FontStyle.Regular, GraphicsUnit.Point);
            Graphics objGraphics = Graphics.FromImage(objBitmap);
            SizeF objSize = objGraphics.MeasureString(strCode39, objFont);
            // The height is forced to 30 whatever the font measures, so only the top 30 pixels of
            // the bars are kept; the width keeps the measured value, truncated by ToSize.
            objSize.Height = 30;
            // The Bitmap(image, size) constructor scales the old 1x1 image to the new size; its
            // pixels are wiped by the Clear that follows.
            objBitmap = new Bitmap(objBitmap, objSize.ToSize());
            objGraphics = Graphics.FromImage(objBitmap);
            objGraphics.Clear(System.Drawing.Color.White);
            // Single-bit rendering turns off anti-aliasing, so the bar edges stay pure black on
            // white.
            objGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
            objGraphics.DrawString(strCode39, objFont, new SolidBrush(System.Drawing.Color.Black), 0, 0);
            objGraphics.Flush();
            objFont.Dispose();
            objGraphics.Dispose();

            // One GDI handle feeds both image sources, so the two controls show identical bars.
            IntPtr hBitmap = objBitmap.GetHbitmap();
            imgBarcode1.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            imgBarcode2.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

        }
    }
}
