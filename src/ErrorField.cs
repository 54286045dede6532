namespace CassiniDev
{
    /// <summary>
    /// The setting that a CassiniException points at.
    /// </summary>
    internal enum ErrorField
    {
    }
}
