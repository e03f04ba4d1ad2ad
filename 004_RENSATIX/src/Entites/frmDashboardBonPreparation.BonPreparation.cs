// Ligne du tableau des bons de préparation (formulaire frmDashboardBonPreparation absent), écrite d'après GetDatabase2.Facturation.GetLstBonsPreparation.
using System;

namespace RENSATIX
{
    public partial class frmDashboardBonPreparation
    {
        /// <summary>
        /// Plain data holder for one preparation-slip row, with settable properties and no
        /// validation or defaults beyond those of the types.
        /// </summary>
        public class BonPreparation
        {
            public int IdTransaction { get; set; }
            public int Reference { get; set; }
            public DateTime DateTransaction { get; set; }
            /// <summary>
            /// Nullable, unlike DateTransaction, so a row can exist without any required date.
            /// </summary>
            public DateTime? DateRequise { get; set; }
            public string Facture { get; set; }
            public string Client { get; set; }
            public string AdresseClient { get; set; }
            public string ExpedieA { get; set; }
            public string ExpedieA2 { get; set; }
        }
    }
}
