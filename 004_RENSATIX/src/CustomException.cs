/*
 * Wraps an exception in a serializable object that only stores it.
 */
using System;

namespace RENSATIX
{
    [Serializable]
    public class CustomException
    {
        private Exception ex;
        
        public CustomException(Exception ex)
        {
            this.ex = ex;
        }
    }
}
