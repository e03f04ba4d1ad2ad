/*
 * Payment term record: a term type, nullable due-day, discount and periodic-payment fields, and
 * two display strings built from Numero.
 */
namespace Interfaces.Comptabilite
{
    public partial class TermePaiement
    {
        public int IdTermePaiement { get; set; }
        public string Numero { get; set; }
        public string Abreviation { get; set; }
        public string Description { get; set; }
        public TypeDeTerme TypeTerme { get; set; }
        public int? PaiementDu { get; set; }
        public decimal? Escompte { get; set; }
        public int? EscomptePermis { get; set; }
        public TypeDePeriodicite? TypePeriodicite { get; set; }
        public int? NbrePaiement { get; set; }
        public int? IntervallePaiement { get; set; }
        public int? NbreMoisSuivant { get; set; }
        public int? NbreMoisSuivantEsc { get; set; }

        /// <summary>
        /// Joins Numero and Abreviation with " - "; a null part becomes empty, so a null
        /// Abreviation gives "N30 - ".
        /// </summary>
        public string ComboBoxDisplayMember { get => $"{Numero} - {Abreviation}"; }
        /// <summary>
        /// Pads Numero to 8 characters before adding a space and the description, so "N30" becomes
        /// "N30" plus five spaces; a null Numero throws NullReferenceException.
        /// </summary>
        public string ComboBoxDisplayMember2 { get => $"{Numero.PadRight(8, ' ')} {Description}"; }

        public TermePaiement()
        {
        }

        public TermePaiement(int idTerme, string num)
        {
            IdTermePaiement = idTerme;
            Numero = num;
        }

        public enum TypeDeTerme
        {
            /// <summary>
            /// payableSurLivraison is 0, the value TypeTerme holds until it is set.
            /// </summary>
            payableSurLivraison, payableSelonDateFacture, payableSelonDateFixe, payableFinDuMois, paiementPeriodique
        }

        public enum TypeDePeriodicite
        {
            journaliere, hebdomadaire, deuxSemaine, mensuelle, trimestrielle, semestrielle
        }
    }
}
