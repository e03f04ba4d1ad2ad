/*
 * Nests a serializable exception with a fixed French message saying a user record or permission
 * save did not complete.
 */
using System;

namespace RENSATIX
{
    class CustomExceptions
    {
        [Serializable]
        public class CorruptedPermissionException : Exception
        {
            public CorruptedPermissionException()
                : base("L'enregistrement de l'usager ou la permission n'a pas été complété")
            {

            }
        }
    }
}
