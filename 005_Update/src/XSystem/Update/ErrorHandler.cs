using System;

namespace XSystem.Update
{
    /// <summary>
    /// Handles a failed check: the exception, or null when the service answered nothing.
    /// </summary>
    public delegate void ErrorHandler(Exception ex);
}
