/*
 * Holds a read-only credit setting with French and English descriptions and one of four Type
 * values, and does no database work.
 */
using System;
using System.Data.Common;
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public class Credit
    {
        public int IdCredit { get; }
        public string DescriptionFr { get; }
        public string DescriptionAn { get; }
        public Type TypeDeCredit { get; }

        public Credit(int idCredit, string descripFr, string descripAn, Type typeCredit)
        {
            this.IdCredit = idCredit;
            this.DescriptionFr = descripFr;
            this.DescriptionAn = descripAn;
            this.TypeDeCredit = typeCredit;
        }

        /// <summary>
        /// Members have no explicit numbers, so they map to 0 to 3 in declaration order.
        /// </summary>
        public enum Type
        {
            autorisation,
            verification,
            aucun,
            illimite
        }
    }
}
