using System;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;

namespace RENSATIX
{
    public partial class frmImportation2 : Form
    {
        public class RapportClient
        {
            public int IdInscriptionClient { get; set; }
            public string NoInscription { get; set; }
            public string Reference { get; set; }
            public DateTime Date { get; set; }
            public Comptabilite.Client.InscriptionClient.Type TypeInscription { get; set; }
            public int IdTermePaiement { get; set; }
            public string DescriptionTermePaiement { get; set; }
            public decimal Montant { get; set; }
            public decimal Paye { get; set; }
            /// <summary>
            /// Computed on each read from Montant and Paye, so it is never stored; a line of 100.00
            /// with 40.00 paid gives 60.00, and an overpayment gives a negative balance.
            /// </summary>
            public decimal Solde { get { return Montant - Paye; } }
            public int IdTransactionFacture { get; set; }
            public int IdTransaction { get; set; }
            public int IdDevise { get; set; }
            public string Devise { get; set; }
            public int IdClient { get; set; }
            public string NumeroClient { get; set; }
            public string NomClient { get; set; }
            public string AdresseClient1 { get; set; }
            public string AdresseClient2 { get; set; }
            public int IdRecevable { get; set; }
            public string Recevable { get; set; }
            /// <summary>
            /// This is the nested Type enum declared below, not System.Type.
            /// </summary>
            public Type TypeTransaction { get; set; }
            public Entites.Parametre.Langue LangueClient { get; set; }
            /// <summary>
            /// The label follows the customer's own language, whereas RapportsToString follows the
            /// application's current language through Langue.IsAnglais.
            /// </summary>
            public string TypeInscriptionToString { get { return Comptabilite.Client.InscriptionClient.TypeToString(TypeInscription, LangueClient); } }
            public string TypeTransactionToString { get
                {
                    // Only a deposit has a French form; "Transaction" is the same word in both
                    // languages, so the language is not checked for it.
                    switch (TypeTransaction)
                    {
                        case Type.depot:
                            return LangueClient == Entites.Parametre.Langue.anglais ? "Deposit" : "Dépôt";
                        case Type.transaction:
                            return "Transaction";
                    }
                    // Reached only by an enum value that is neither listed case, such as an
                    // integer cast to Type; callers get an empty label rather than an exception.
                    return string.Empty; 
                }
            }

            public static string RapportsToString(Rapports rapport)
            {
                switch (rapport)
                {
                    case Rapports.ageDesComptes:
                        return Langue.IsAnglais() ? "Accounts aging" : "Âge des comptes";
                    case Rapports.etatDeCompte:
                        return Langue.IsAnglais() ? "Account statement" : "État de compte";
                }
                // Returned for any value cast into Rapports that is not one of its two members.
                return string.Empty;
            }
            public enum Type
            {
                transaction,
                depot
            }

            public enum Rapports
            {
                etatDeCompte,
                ageDesComptes,
            }

            public enum InclusionAgeDesComptes
            {
                seulementFacture,
                seulementDepot, 
                tous 
            }
        }
#if false // déjà déclaré dans frmImportation2.CorrectionsEtBoutonsMigration.cs
        public class JumelerStock
        {
            public int IdProduit;
            public int IdStock;
            public int Numero;
            public string LotTeinture;
            public string CodeProduit;
            public string Produit;
            public double Cout;
        }
#endif

        public class ImageResult
        {
            public int Idimage { get; set; }
            public int IdProduit { get; set; }
            public string CodeProduit { get; set; }
            public string DescriptionProduit { get; set; }
            public string AltText { get; set; }
            public int Ordre { get; set; }
        }
        public class StockSyriVik
        {
            public int IdProduit { get; set; }
            public int IdStock { get; set; }

            /// <summary>
            /// Null when the stock has no link in the online store; the archived ID is kept apart
            /// so a former link can be told from a current one.
            /// </summary>
            public long? ShopifyID { get; set; }

            public long? ShopifyIDArchived { get; set; }

            public bool EnLigne { get; set; }
            public string Handle { get; set; }

            /// <summary>
            /// Only the two IDs are set here; the online-store fields stay null, false or null
            /// until assigned.
            /// </summary>
            public StockSyriVik(int idProduit, int idStck)
            {
                IdProduit = idProduit;
                IdStock = idStck;
            }
        }
        public class ProduitInventaire
        {
            public string CodeProduit;
            public string Produit;
            public string Categorie;
            public int NumeroStock;
            public int IdStock;
            public decimal EnMain;
            public decimal Reserve;
            public decimal EnCommande;
        }

        public class CatalogueFournisseur
        {
            public string Client;
            /// <summary>
            /// Number of catalogue entries counted for this client and supplier type.
            /// </summary>
            public int Count;
            public Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType Fournisseur;

            public CatalogueFournisseur(string client, int count, Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType fourn)
            {
                Client = client;
                Count = count;
                Fournisseur = fourn;
            }
        }
    }
}
