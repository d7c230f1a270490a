using System;

namespace valbetor.Common
{
    /// <summary>A failure of the business layer, with the message shown to the user.</summary>
    public class BusinessException : Exception
    {
        public string AppMsg { get; private set; }

        public BusinessException(string appMsg, Exception inner) : base(appMsg, inner)
        {
            AppMsg = appMsg;
        }
    }
}
