namespace TEST
{
    /// <summary>
    /// Shared module of the program; the windows import it with using static.
    /// </summary>
    public static class Module
    {
    }
}
