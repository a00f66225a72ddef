using System;

namespace XGXTCrocodile
{
    /// <summary>
    /// The message which is usually sent as a return value.
    /// </summary>
    [Serializable]
    public class XOutput
    {
        /// <summary>
        /// if true it means the EXECUTED ACTION GENERATED AN ERROR, and the Message contains the error description.
        /// if false it means it all went fine and dandy.
        /// </summary>
        public bool IsException;
        /// <summary>
        /// The message for this point in time.
        /// </summary>
        public string Message; 
        /// <summary>
        /// Extra information. Can be set to Empty or sth.
        /// </summary>
        public string OtherInfo;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="message">The X Message to be sent.</param>
        /// <param name="otherinfo">Extra information attached with this message.</param>
        /// <param name="isException">Whether an error occured.</param>
        public XOutput(string message, string otherinfo, bool isException)
        {
            // Message holds the error description when isException is true and a normal status
            // text otherwise.
            Message = message;
            OtherInfo = otherinfo;
            // Callers check IsException, not Message, to tell failure from success.
            IsException = isException;
        }
    }
}
