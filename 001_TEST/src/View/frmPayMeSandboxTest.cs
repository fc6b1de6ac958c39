namespace TEST.View
{
    /// <summary>
    /// The PayMe test tool aimed at the sandbox; its base URL is given in the tool's box.
    /// </summary>
    public class frmPayMeSandboxTest : frmPayMeLiveTest
    {
    }
}
