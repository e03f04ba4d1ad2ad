/*
 * Holds one supplier payment record: ids, amount, optional discount and exchange rate, cheque
 * details, general-ledger flags and plain strings such as Fournisseur and Facture. Its only
 * database action, Autoriser, sets paiement_autorise to 1 on the fournisseur_s_paiement row
 * matching IdPaiement. IdPaiement must therefore be set through the constructor before that call.
 */
using MySqlConnector;
using Newtonsoft.Json.Linq;
using System;

namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {
        public partial class Paiement
        {
            #region Variables public.
            public string Fournisseur;
            public string Facture;
            public string ModePaiement;
            public string Usager;
            public string Devise;
            public string Payable;
            public string RefRensatix;
            public int Reference;
            public int Ordre;
            public int NbrePage;
            public bool Selectionner = false;
            public bool ChampManquantDepotDirect = false;
            #endregion

            #region Variables get/set.
            public int IdPaiement { get; set; }
            public int Numero { get; set; }
            public int IdFournisseur { get; set; }
            public int IdPayable { get; set; }
            public int IdPeriode { get; set; }
            public int IdModePaiement { get; set; }
            public DateTime Date { get; set; }
            public decimal Montant { get; set; }
            public decimal? Escompte { get; set; }
            public string Description { get; set; }
            public bool PaiementAutorise { get; set; }
            public bool ImprimerEnvoyer { get; set; }
            public bool ImpactGL { get; set; }
            public bool InscritGL { get; set; }
            public decimal? ExchangeRate { get; set; }
            public int IdUsager { get; set; }
            public Type TypePaiement { get; set; }
            public int? NumeroCheque { get; set; }
            public bool ChequeAnnule { get; set; }
            public string NumeroChequeFournisseur { get; set; }
            public int IdSuccursale { get; set; }
            public int IdDevise { get; set; }
            public bool Renverser { get; set; }
            #endregion

            #region Constructeur.
            /// <summary>
            /// Sets only IdPaiement and Numero; every other member keeps its default until
            /// assigned.
            /// </summary>
            public Paiement(int idPmt, int num)
            {
                IdPaiement = idPmt;
                Numero = num;
            }
            #endregion

            #region Méthodes.
            /// <summary>
            /// Only the stored row changes; the PaiementAutorise property on this object keeps its
            /// current value. The connection is opened and closed around the single update inside
            /// the using block that disposes the Connexion.
            /// </summary>
            public void Autoriser()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = IdPaiement;

                    commande.CommandText += "update fournisseur_s_paiement set paiement_autorise = 1 where idfournisseur_paiement = @idPmt;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            #endregion
        }
    }
}
