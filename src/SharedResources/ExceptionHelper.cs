using System;
using System.Diagnostics;

namespace SharedResources
{
    public static class ExceptionHelper
    {
        /// <summary>
        /// Returns the source line of the frame that threw, or 0 where the stack trace has no file
        /// information.
        /// </summary>
        public static int GetExceptionLine(Exception ex)
        {
            StackFrame frame = new StackTrace(ex, true).GetFrame(0);
            return frame != null ? frame.GetFileLineNumber() : 0;
        }
    }
}
