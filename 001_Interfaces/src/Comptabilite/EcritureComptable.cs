/*
 * Header of an accounting entry: number, period, currency, date, description, optional exchange
 * rate and branch. The partial class also nests Archive, Cheque, Detail, Imp and Modele, and
 * declares the enums they share, such as TypeInscription used by Archive.Detail.
 */
using System;
using Interfaces.Entites;

namespace Interfaces.Comptabilite
{
    public partial class EcritureComptable
    {
        public int IdEcritureComptable { get; set; }
        public int Numero { get; set; }
        public int IdPeriode { get; set; }
        public int IdDevise { get; set; }
        public DateTime Date { get; set; }
        public string Description { get; set; }
        public decimal? ExchangeRate { get; set; }
        public Module ModuleEcriture { get; }
        /// <summary>
        /// TypeEcriture starts as ecriture, its 0 member, unless a caller sets it.
        /// </summary>
        public TypeEcritureComptable TypeEcriture { get; set; }
        public bool Annule { get; }
        public bool Renverser { get; set; }
        public int IdSuccursale { get; set; }
        public EcritureComptable(int idEcriture, int num)
        {
            IdEcritureComptable = idEcriture;
            Numero = num;
        }

        public enum Module
        {
            comptabilite, client, fournisseur
        }

        public enum TypeEcritureComptable
        {
            ecriture, ecritureOuverture, cheque, depot, ajustement, transfertClient, transfertFournisseur
        }

        public enum TypeInscription
        {
            /// <summary>
            /// Values count from 0 in declaration order (ajustement is 0, ecartCaisse is 9), so new
            /// members go at the end if stored numbers must keep their meaning.
            /// </summary>
            ajustement, chargeInteret, facture, credit, depot, paiement, remboursement, paiementAnnule, echantillon, ecartCaisse
        }
    }
}
