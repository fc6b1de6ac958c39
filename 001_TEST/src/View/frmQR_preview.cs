namespace TEST.View
{
    /// <summary>
    /// The control panel's QR preview: frmQR's page as it stands.
    /// </summary>
    public class frmQR_preview : frmQR
    {
    }
}
