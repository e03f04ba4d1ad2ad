/*
 * Rescales the quantities stored in ensemble_produit_detail for one product by the ratio of a new
 * factor to an old one. It also declares two plain data structs, one of profitability decimals and
 * one of status values. The structs hold no logic, and nothing here ties them to the update
 * method.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Windows.Forms;
namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Hidden

        //==================================================================
        public partial class EnsembleProduit
        {
            /// <summary>
            /// Updates every ensemble_produit_detail row whose idproduit matches, setting quantite
            /// to quantite times nouveaufacteur divided by vieuxfacteur. The database and address
            /// arguments are passed to Connexion unchanged.
            /// </summary>
            public void UpdateQteEnsembleProduitDetailParIdProduitAjusterMorceau(int idproduit, decimal nouveaufacteur, decimal vieuxfacteur, string database = null, string address = null)
            {
                using (Connexion foo = new Connexion(database, address, true))
                {
                    // The command comes from the Connexion object, so its connection and parameter
                    // list belong to foo.
                    MySqlCommand command = foo.MySqlCommande;
                    // The values are bound as typed parameters, not joined into the SQL text.
                    command.Parameters.Add("@idprod", MySqlDbType.Int32).Value = idproduit;
                    command.Parameters.Add("@nouveau", MySqlDbType.Decimal).Value = nouveaufacteur;
                    command.Parameters.Add("@vieux", MySqlDbType.Decimal).Value = vieuxfacteur;
                    // The multiplication happens first and is cast to decimal(12,4), then the
                    // division is cast again, so each step keeps four decimal places. For example,
                    // quantite 3 with @nouveau 2 and @vieux 4 gives 6.0000, then 1.5000.
                    command.CommandText = "update ensemble_produit_detail set quantite = " +
                            "cast(cast(quantite * @nouveau as decimal(12,4)) " +
                            " / @vieux as decimal(12,4)) where idproduit = @idprod " +
                            "";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    // The parameters are cleared after the update runs.
                    command.Parameters.Clear();
                }
            }
        }

        //==================================================================
        public struct StructProfitabilite
        {
            /// <summary>
            /// Every field is a plain decimal, so a new struct starts with all fifteen values at
            /// zero.
            /// </summary>
            public decimal CoutantMateriaux;
            public decimal VendantMateriaux;
            public decimal CoutantInstallation;
            public decimal VendantInstallation;
            public decimal CoutantTotal;
            public decimal VendantTotal;
            public decimal ProfitMateriaux;
            public decimal ProfitInstallation;
            public decimal ProfitTotal;
            public decimal MarginMateriaux;
            public decimal MarginInstallation;
            public decimal MarginTotal;
            public decimal GrossMateriaux;
            public decimal GrossInstallation;
            public decimal GrossTotal;

        }
        //==================================================================

        public struct StructStatut
        {
            /// <summary>
            /// Nullable fields can tell a value that was never set apart from a real zero or false.
            /// </summary>
            public int? IdCategorie;
            public decimal? QteRetourne;
            public decimal? QteComplete;
            public decimal? QteExpedie;
            public decimal? QtePrepare;
            public decimal? QteCommandeRecu;
            public decimal? QteCommande;
            public decimal? QteTransfertRecu;
            public decimal? QteTransfert;
            public decimal? PrioriteEnInv;
            public decimal? PrioriteEnComm;
            public decimal? PrioriteEnTrans;
            public decimal? AucunePriorite;
            public decimal? QteEnInv;
            public decimal? QteEnComm;
            public decimal? QteFacturerMultiTransaction;
            public bool? ReceptionFinale;
            public bool? TransfertFinale;
            public bool? IgnorerReserve;
            public bool? InsGereParControle;
            public bool? ATransferer;
            /// <summary>
            /// The non-nullable bools from here on default to false when they are not set.
            /// </summary>
            public bool ReserveUlterieure;
            public bool EnFabrication;
            public bool FabricationTerminee;
            public bool FabricationEnApprobation;
            public bool DoitEtreFabriquer;
            public bool DoitSpecifierOptionSupp;
            public bool EnAttenteFacturation;
            public Transaction.Detail.Statut? StatutEnvoieAuCommande;
            public DetailCommande.Type? TypeCommande;
            public DateTime? DateExpedition;
            public Entites.Transaction.Facture.TypeDeFacture? ModeFacturation;
            public bool InstallationDetaille;
            public decimal? PayeCommandeFS;
            public decimal? QteLivrerRestante;
            public decimal? QteNonLivre;
            public bool ReserveAilleurs;
        }
        #endregion
    }
}
