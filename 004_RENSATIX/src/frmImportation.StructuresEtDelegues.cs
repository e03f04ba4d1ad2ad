/*
 * Declares the records that the import form passes between its steps: private structs for
 * invoices, Solvaria products, requests, payments, supplier invoices and client entries, and
 * public classes for client report rows, JALRINEX journal lines, Acomba products and JALRINEX
 * flags. FactureInutiliserJALRINEX and FlaggerBvJalrinex write themselves through a MySqlCommand
 * supplied by the caller. Each adds its parameters, runs one insert and clears the parameters so
 * the same command can carry the next record. stProduitSolvaria instead opens and closes its own
 * connection for each update. Four delegate types at the end each take a single string or int.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using CsvHelper;
using DevExpress.Charts.Native;
using DevExpress.Data.Svg;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.iCalendar.Native.Events;
using DevExpress.XtraSplashScreen;
using FieldInfo = System.Reflection.FieldInfo;
using File = System.IO.File;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        #region " Structure "
        /// <summary>
        /// Ties a Rensatix invoice number to an Acomba invoice number, with the transaction id, the
        /// transaction line id and the date.
        /// </summary>
        private struct StructFacture
        {
            public string facturerensatix;
            public string factureacomba;
            public int idtransaction, idLigneTransaction;
            public DateTime date;

            /// <summary>
            /// The parameter order differs from the field order. The date comes fourth and the line
            /// id last, so positional callers must pass them in that order.
            /// </summary>
            public StructFacture(string factSurf, string factAcom, int idTransac, DateTime date, int idLigneTransac)
            {
                this.facturerensatix = factSurf;
                this.factureacomba = factAcom;
                this.idtransaction = idTransac;
                this.date = date;
                this.idLigneTransaction = idLigneTransac;
            }
        }
        /// <summary>
        /// One row of a client report, holding the entry, its payment term, currency, client and
        /// receivable details, plus the language used to render its labels.
        /// </summary>
        public class RapportClient
        {
            #region " Enum "
            public enum Type
            {
                transaction,
                depot,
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
                tous,
            }

            #endregion


            #region " Property "

            public int IdInscriptionClient { get; set; }
            public string NoInscription { get; set; }
            public string Reference { get; set; }
            public DateTime Date { get; set; }
            public Comptabilite.Client.InscriptionClient.Type TypeInscription { get; set; }
            public int IdTermePaiement { get; set; }
            public string DescriptionTermePaiement { get; set; }
            public decimal Montant { get; set; }
            /// <summary>
            /// Computed on every read and never stored. For example, Montant 100 and Paye 30 give
            /// 70, and an overpayment gives a negative balance.
            /// </summary>
            public decimal Solde => (this.Montant - this.Paye);
            public decimal Paye { get; set; }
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
            public Type TypeTransaction { get; set; }

            public Entites.Parametre.Langue LangueClient { get; set; }
            #endregion
            #region " Methode "
            /// <summary>
            /// Uses the client's own language rather than the application's. If LangueClient is
            /// never set, the enum's default value decides the wording.
            /// </summary>
            public string TypeInscriptionToString => Comptabilite.Client.InscriptionClient.TypeToString(TypeInscription, LangueClient);
            /// <summary>
            /// A deposit reads "Deposit" only for an English client and "Dépôt" otherwise. A
            /// transaction reads "Transaction" in both languages, and any other value yields an
            /// empty string.
            /// </summary>
            public string TypeTransactionToString => TypeTransaction == Type.depot ? LangueClient == Entites.Parametre.Langue.anglais ? "Deposit" : "Dépôt" : TypeTransaction == Type.transaction ? "Transaction" : string.Empty;

            /// <summary>
            /// Unlike the instance labels, this static method follows the application language
            /// through Langue.IsAnglais, because it has no client to consult. An unknown report
            /// value yields an empty string.
            /// </summary>
            public static string RapportsToString(Rapports rapport) => rapport == Rapports.etatDeCompte ? Langue.IsAnglais() ? "Account statement" : "État de compte" : rapport == Rapports.ageDesComptes ? Langue.IsAnglais() ? "Accounts aging" : "Âge des comptes" : string.Empty;

            #endregion
        }
        /// <summary>
        /// A flat record of one journal line, holding quantity, cost, selling and billed amounts as
        /// decimals.
        /// </summary>
        public class JALRINEXEntry
        {
            public string Transaction { get; set; }
            public DateTime Date { get; set; }
            public string NumeroProjet { get; set; }
            public string Projet { get; set; }
            public string NumeroClient { get; set; }
            public string Client { get; set; }
            public string CodeProduit { get; set; }
            public string Produit { get; set; }
            public decimal Quantite { get; set; }
            public decimal Coutant { get; set; }
            public decimal Vendant { get; set; }
            public decimal Facturer { get; set; }
        }

        public class ProduitAcomba
        {
            public string Code { get; set; }

            public string Description { get; set; }

            public string CodeCategorieRensatix { get; set; }

            /// <summary>
            /// CodeCategorieRensatix stays null with this overload.
            /// </summary>
            public ProduitAcomba(string code, string descrip)
            {
                Code = code;
                Description = descrip;
            }

            /// <summary>
            /// Use this overload when the product's Rensatix category code is known.
            /// </summary>
            public ProduitAcomba(string code, string descrip, string codeCatSurf)
            {
                Code = code;
                Description = descrip;
                CodeCategorieRensatix = codeCatSurf;
            }
        }
        /// <summary>
        /// A transaction's subtotal and two taxes with their labels, stored in
        /// facture_inutilise_jalrinex by Insert.
        /// </summary>
        public class FactureInutiliserJALRINEX
        {
            public int IdTransaction { get; set; }
            public DateTime Date { get; set; }
            public decimal SousTotal { get; set; }
            public decimal Taxe1 { get; set; }
            public decimal Taxe2 { get; set; }
            public string LibelleTaxe1 { get; set; }
            public string LibelleTaxe2 { get; set; }

            public FactureInutiliserJALRINEX(int idTransac, DateTime date, decimal st, decimal tx1, decimal tx2, string lblTx1, string lblTx2)
            {
                this.IdTransaction = idTransac; this.Date = date; this.SousTotal = st; this.Taxe1 = tx1; this.Taxe2 = tx2; this.LibelleTaxe1 = lblTx1; this.LibelleTaxe2 = lblTx2;
            }

            /// <summary>
            /// Does not open the connection, so the caller must open it first, and the caller keeps
            /// ownership of it. If ExecuteNonQuery throws, the Clear call is skipped and the
            /// parameters stay on the command.
            /// </summary>
            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@date", DbType.Date).Value = this.Date;
                commande.Parameters.Add("@st", DbType.Decimal).Value = this.SousTotal;
                commande.Parameters.Add("@tx1", DbType.Decimal).Value = this.Taxe1;
                commande.Parameters.Add("@tx2", DbType.Decimal).Value = this.Taxe2;
                commande.Parameters.Add("@lblTx1", DbType.String).Value = this.LibelleTaxe1;
                commande.Parameters.Add("@lblTx2", DbType.String).Value = this.LibelleTaxe2;
                // The column list is omitted, so the seven values must match the table's column
                // order exactly; adding or reordering a column in facture_inutilise_jalrinex breaks
                // this insert.
                commande.CommandText = "insert into facture_inutilise_jalrinex values(@id,@date,@st,@tx1,@tx2,@lblTx1,@lblTx2);";
                commande.ExecuteNonQuery();
                // Clearing the parameters lets the caller reuse the command for the next record
                // without adding a duplicate @id.
                commande.Parameters.Clear();
            }
        }
        public class FlaggerBvJalrinex
        {
            /// <summary>
            /// Set once in the constructor and read-only afterwards, so a flag always names the
            /// transaction it was created for.
            /// </summary>
            public int IdTransaction { get; }

            public FlaggerBvJalrinex(int idTransac)
            {
                this.IdTransaction = idTransac;
            }

            /// <summary>
            /// Expects an open connection on the supplied command, like
            /// FactureInutiliserJALRINEX.Insert, so many transactions can be flagged on one connection.
            /// </summary>
            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdTransaction;
                // The second column is always written as 0 for a newly flagged transaction; the
                // insert relies on transactions_jalrinex having exactly two columns in this order.
                commande.CommandText = "insert into transactions_jalrinex values(@id,0);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// A Solvaria product paired with the original product it maps to. Each method opens a
        /// fresh connection, so no open connection is needed beforehand. Because this is a struct,
        /// the methods read the field values of the copy they are called on.
        /// </summary>
        private struct stProduitSolvaria
        {
            public int IdProduitSolvaria;
            public int IdProduitOriginal;
            public string CodeProduitSolvaria;
            public string CodeFournisseur;
            public string CodeProduitOriginal;

            public void Inactif()
            {
                // The command comes from Connexion, and its connection is opened and closed here
                // for a single statement.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", DbType.Int32).Value = this.IdProduitSolvaria;
                    // This deactivates only the Solvaria product's row. The original product is
                    // not changed here.
                    commande.CommandText = "update produit set actif = 0 where id = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    // If ExecuteNonQuery throws, Close and Clear are skipped, and cleanup is left
                    // to the disposal of connexion.
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Writes CodeFournisseur onto the original product, keyed by IdProduitOriginal, not
            /// onto the Solvaria product that Inactif deactivates.
            /// </summary>
            public void UpdateCodeFournisseur()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;
                    // A null CodeFournisseur is passed as is; what it becomes in code_solvaria
                    // depends on the provider's handling of null parameter values.
                    commande.Parameters.Add("@id", DbType.Int32).Value = this.IdProduitOriginal;
                    commande.Parameters.Add("@code", DbType.String).Value = this.CodeFournisseur;
                    commande.CommandText = "update produit set code_solvaria = @code where id = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }
        #endregion
        #region " Propriété "

        /// <summary>
        /// Carries a request with its creation date, required date, global and line comments,
        /// priority, target branch and quantity.
        /// </summary>
        private struct DemandeALAppro
        {
            public DateTime Date, DateRequise;
            public string CommentaireGlobal, Commentaire;
            public int IdTransaction, IdLigneTransaction, IdPriorite, IdSuccursaleCible;
            public decimal Quantite;
        }

        /// <summary>
        /// One payment detail linked to an invoice, a transaction, a client entry and an Acomba
        /// number.
        /// </summary>
        private struct PmtObnovo
        {
            public int IdDetailPmt;
            public int IdFacture;
            public int IdTransaction;
            public int IdInscriptionClient;
            public string NumeroAcomba;
            public decimal Montant;
            /// <summary>
            /// Nullable, so a payment with no discount can be told apart from one with a discount
            /// of zero.
            /// </summary>
            public decimal? Escompte;
            public DateTime Date;
        }
        #endregion

        #region "Delegate"
        /// <summary>
        /// Takes a single string, while the next three delegates each take a single int. Those
        /// three have the same signature but are separate types, so a variable of one cannot be
        /// assigned to another.
        /// </summary>
        public delegate void myLabelDelegate(string Value);
        public delegate void myDelegate(int Value);
        public delegate void myMaxDelegate(int Value);
        public delegate void myButtonDelegate(int Value);
        #endregion
        /// <summary>
        /// A supplier invoice with its amount and amount paid. Unlike RapportClient, it derives no
        /// balance, so callers must subtract Paye themselves.
        /// </summary>
        private struct stFactureFournisseur
        {
            public int IdFacture;
            public string NumeroFournisseur;
            public string Fournisseur;
            public string Facture;
            public DateTime Date;
            public decimal Montant;
            public decimal Paye;

        }

        /// <summary>
        /// Links an invoice to a client entry, together with its receivable amount.
        /// </summary>
        private struct stInscriptionClient
        {
            public int IdFacture;
            public int IdInscriptionClient;
            public decimal MtnCompteARecevoir;
        }
    }
}
