namespace Intel.Zenvovia.MediaShare.Client.Model
{
    using System;

    /// <summary>
    ///     ZenvoVia Core exception handling class
    /// </summary>
    public class ZenvoViaException : Exception
    {
        /// <summary>
        ///     Initialize the ZenvoVia exception
        /// </summary>
        /// <param name="message">exception message</param>
        /// <param name="innerException">inner exception</param>
        public ZenvoViaException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
