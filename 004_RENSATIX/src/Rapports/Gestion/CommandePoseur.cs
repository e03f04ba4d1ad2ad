using System;

namespace RENSATIX.Rapports.Gestion
{
    //La classe CommandePoseur  ne se rattache pas directement à aucun tableau dans la bd. C'est une classe qui balance des valeurs
    //	tirés de quelques tables sql. Un des but est d'être utilisé dans les états.

    public class CommandePoseur
    {
        /// <summary>
        /// Row for one line of an installer work order: header, supplier, client, shipping and
        /// detail values kept together, so header values repeat on every line.
        /// </summary>
        public int IdCommandePoseur
        {
            get;
            set;
        }

        public string Numero
        {
            get;
            set;
        }

        /// <summary>
        /// Debut des travaux
        /// </summary>
        /// <value>5/2/2015 11:01:06 AM</value>
        public DateTime DebutTravaux
        {
            get;
            set;
        }

        /// <summary>
        /// Fin des travaux
        /// </summary>
        /// <value>5/4/2015 11:01:06 AM</value>
        public DateTime FinTravaux
        {
            get;
            set;
        }
        /// <summary>
        /// Enum from the entity layer; the string form below is built from it on each read.
        /// </summary>
        public RENSATIX.Entites.CommandePoseur.Type TypeCommande
        {
            get;
            set;
        }
        public string TypeCommandeToString => RENSATIX.Entites.CommandePoseur.TypeCommandeToString(TypeCommande); // Type de commande en mode string.

        public int IdFournisseur
        {
            get;
            set;
        }

        public string NomFournisseur
        {
            get;
            set;
        }

        public string RBQFournisseur
        {
            get;
            set;
        }

        public string NEQFournisseur
        {
            get;
            set;
        }

        public int IdTransaction
        {
            get;
            set;
        }

        /// <summary>
        /// Numero de la transaction
        /// </summary>
        public int Reference
        {
            get;
            set;
        }

        public int IdClient
        {
            get;
            set;
        }

        public string NomClient
        {
            get;
            set;
        }

        /// <summary>
        /// Numéro de la ligne de la soumission
        /// </summary>
        /// <value>1</value>
        public string Ligne
        {
            get;
            set;
        }

        public string Code
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
        public decimal Quantite
        {
            get;
            set;
        }

        public string UM
        {
            get;
            set;
        }

        public decimal Cout
        {
            get;
            set;
        }

        public decimal TauxHoraire
        {
            get;
            set;
        }

        public decimal PayeFS
        {
            get;
            set;
        }

        /// <summary>
        /// Four free-text lines of the shipping address, in print order.
        /// </summary>
        public string ExpedieA1
        {
            get;
            set;
        }

        public string ExpedieA2
        {
            get;
            set;
        }

        public string ExpedieA3
        {
            get;
            set;
        }

        public string ExpedieA4
        {
            get;
            set;
        }

        public string DescriptionTauxHoraire
        {
            get;
            set;
        }

        public int IdCommandePoseurDetail
        {
            get;
            set;
        }

        public bool Payer
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable: a line can exist without a shift.
        /// </summary>
        public int? IdShift
        {
            get;
            set;
        }

        /// <summary>
        /// Computed on each read, never stored; rounded to cents with halves away from zero, so 2.5
        /// × 1.01 = 2.525 gives 2.53 instead of banker's 2.52.
        /// </summary>
        public decimal Total
        {
            get
            {
                return Math.Round(Quantite * Cout, 2, MidpointRounding.AwayFromZero);
            }
        }
    }
}
