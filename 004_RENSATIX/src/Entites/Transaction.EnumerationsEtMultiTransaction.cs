/*
 * Declares the enumerations shared by Transaction and the nested types that store, check and
 * display multi-transaction data. Every database method here takes a MySqlCommand from the caller,
 * adds its parameters, sets CommandText, executes it and then clears the parameters, so one
 * command can be reused for the next call. The search view models derive from MultiTransaction and
 * Detail and build display text and billing amounts from their fields. Suivi writes one history
 * row per action, and DemandeFacturation stores a percentage billing request and reads back the id
 * the database assigned to it.
 */
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using Google.Apis.Logging;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Windows.Forms;
using System.Xml.Serialization;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Entites.Transaction.MultiTransaction;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        /// <summary>
        /// The members have explicit numbers, so casting to and from int is fixed by these values;
        /// renumbering a member changes what any stored integer means.
        /// </summary>
        public enum TypeDeTransaction
        {
            soumission = 1,
            bonDeVente = 2,
            facture = 3,
            factureDirecte = 4,
            annule = 5,
            appelservice = 6,
            nonapplicable = 7,
            complete = 8
        }

        /// <summary>
        /// Separates header lines (0) from detail lines (1).
        /// </summary>
        public enum TypeLigne
        {
            entete = 0,
            detail = 1
        }

        public enum StatutCommande
        {
            nouvellecommande = 0,
            confirme = 1,
            prepare = 2,
            expedie = 3
        }

        /// <summary>
        /// No explicit values, so appelservice is 0 and transaction is 1.
        /// </summary>
        public enum TypeRecherche
        {
            appelservice,
            transaction
        }

        public partial class MultiTransaction
        {

            public partial class Detail
            {
                /// <summary>
                /// Removes the detail row matching IdDetail. It runs on the caller's command, so it
                /// belongs to whatever connection and transaction that command carries.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@id", DbType.Int32).Value = IdDetail;
                    commande.CommandText = "delete from facturation_multitransaction_detail where iddetail = @id;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Links a multi-transaction to a project. The pair (IdTransaction, IdProjet) is the
            /// only key that Delete and Exist use to find the row.
            /// </summary>
            public class Projet
            {
                public int IdTransaction { get; }
                public int IdProjet { get; }

                public Projet(int idTransac, int idProj)
                {
                    IdTransaction = idTransac;
                    IdProjet = idProj;
                }

                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idTransac", DbType.Int32).Value = IdTransaction;
                    commande.Parameters.Add("@idProj", DbType.Int32).Value = IdProjet;
                    // The insert has no column list, so it depends on the table's columns being
                    // the transaction id and then the project id.
                    commande.CommandText = "insert into facturation_multitransaction_projet values (@idTransac,@idProj);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idTransac", DbType.Int32).Value = IdTransaction;
                    commande.Parameters.Add("@idProj", DbType.Int32).Value = IdProjet;
                    commande.CommandText = "delete from facturation_multitransaction_projet where idtransaction = @idTransac and idprojet = @idProj;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Reports whether the link row is present by checking only HasRows. No row data is
                /// read.
                /// </summary>
                public bool Exist(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idTransac", DbType.Int32).Value = IdTransaction;
                    commande.Parameters.Add("@idProj", DbType.Int32).Value = IdProjet;
                    commande.CommandText = "select * from facturation_multitransaction_projet where idtransaction = @idTransac and idprojet = @idProj;";
                    MySqlDataReader dr = commande.ExecuteReader();
                    // The reader is disposed before the method returns. A MySqlConnector
                    // connection cannot run another command while a reader is still open.
                    bool exist = dr.HasRows; dr.Dispose();
                    commande.Parameters.Clear();
                    return exist;
                }
            }

            /// <summary>
            /// A search result row for one multi-transaction. Client, project, reference, invoice
            /// number and comment are plain fields that the caller fills in.
            /// </summary>
            public class VMRechercheTransaction : MultiTransaction
            {
                public string Statut
                {
                    get
                    {
                        // An invoice number that is empty or only whitespace marks the transaction
                        // as a draft; any other text marks it as billed. The label follows the
                        // current language.
                        if (string.IsNullOrWhiteSpace(Facture))
                            return Langue.IsAnglais() ? "Draft" : "Brouillon";
                        else
                            return Langue.IsAnglais() ? "Billed" : "Facturé";
                    }
                }

                public string Client;
                public string Projet;
                public string ReferenceRensatix;
                public string Facture;
                public string Commentaire;

                public string GetDateFacture
                {
                    get
                    {
                        // The date is shown only for a billed row that also has a DateFacture
                        // value. A draft row returns empty even when it has a date.
                        if (string.IsNullOrWhiteSpace(Facture)) return string.Empty;
                        else if (DateFacture.HasValue) return DateFacture.Value.ToShortDateString();
                        else return string.Empty;
                    }
                }

                public VMRechercheTransaction(int idTransac, int reference) : base(idTransac, reference)
                {

                }
            }

            /// <summary>
            /// One detail line as shown in a search, with the amounts needed to decide how much can
            /// still be billed.
            /// </summary>
            public class VMRechercheDetailTransac : Detail
            {
                public int IdTransaction
                {
                    // Hides the nullable base IdTransaction and returns 0 when it holds no value.
                    get { return base.IdTransaction.GetValueOrDefault(); }
                }
                public int IdProduit { get; set; }
                public CompteGL CompteRevenu { get; set; }
                public string Client { get; set; }
                public string Projet { get; set; }
                public string CommandeClient { get; set; }
                public int Reference { get; set; }
                public DateTime DateTransaction { get; set; }
                public int Ligne { get; set; }
                public string CodeProduit { get; set; }
                public decimal QuantiteVendue { get; set; }
                public decimal QuantitePreparer { get; set; }
                public decimal QuantiteTotalFacturer { get; set; }
                public Nullable<decimal> QuantiteOriginal { get; set; }
                public Nullable<decimal> TotalOriginal { get; set; }
                public Nullable<decimal> MontantFacture { get; set; }
                public decimal MontantDejaFacture { get; set; }
                /// <summary>
                /// The remaining amount keeps the sign of Total and never crosses zero. Example:
                /// Total 100 with 30 already billed gives 70, and with 120 already billed gives
                /// max(0, -20) = 0. A credit with Total -50 and -20 already billed gives min(0,
                /// -30) = -30. A Total of zero always gives 0.
                /// </summary>
                public decimal MontantRestantAFacturer
                {
                    get
                    {
                        if (Total > 0) return Math.Max(0, Total - MontantDejaFacture);
                        else if (Total < 0) return Math.Min(0, Total - MontantDejaFacture);
                        else return 0;
                    }
                }

                /// <summary>
                /// The amount is rounded to cents (away from zero) and accepted if it lies between
                /// 0 and the remaining amount, inclusive, whatever the sign of that amount. Example
                /// with 70 remaining: 70.004 rounds to 70.00 and is accepted, while 70.005 rounds
                /// to 70.01 and is rejected. With -30 remaining, anything from -30 to 0 is
                /// accepted.
                /// </summary>
                public bool EstMontantFacturable(decimal montant)
                {
                    montant = Math.Round(montant, 2, MidpointRounding.AwayFromZero);
                    decimal montantRestant = this.MontantRestantAFacturer;
                    return (montant >= Math.Min(0, montantRestant) && montant <= Math.Max(0, montantRestant));
                }

                public decimal Prix { get; set; }
                public decimal Escompte { get; set; }
                public decimal Total
                {
                    get
                    {
                        // The discount is a fraction of the unit price, rounded to cents before it
                        // is subtracted. Example: Prix 19.99 and Escompte 0.15 give 2.9985,
                        // rounded to 3.00, so the net price is 16.99. A QuantiteVendue of 3 then
                        // gives 50.97.
                        return Math.Round(QuantiteVendue * (Prix - Math.Round(Prix * Escompte, 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
                    }
                }
                public string ExpedieA { get; set; }
                public bool NonTaxable { get; set; }
                public bool Facturer { get; set; }

                /// <summary>
                /// The checks run in order and the first match wins. A stored billed amount on a
                /// complete transaction takes priority over contract retention, and retention takes
                /// priority over every billing mode.
                /// </summary>
                public decimal TotalAFacturer
                {
                    get
                    {
                        if (EstTransactionComplete && MontantFacture.HasValue) return MontantFacture.Value;
                        else if (RetenueContractuelle)
                        {
                            // Requires RetenueMontant to have a value whenever
                            // RetenueContractuelle is set; otherwise reading .Value throws. Unlike
                            // the other cases, the product is not rounded.
                            return QuantiteFacturer * RetenueMontant.Value;
                        }
                        else if (EstTransactionComplete && ModeFacturation == Facture.TypeDeFacture.multiFacturationParMontant)
                        {
                            // In per-amount mode, QuantiteFacturer is taken as the amount itself,
                            // rounded to cents. A per-amount line on a transaction that is not
                            // complete matches no later case and returns 0.
                            return Math.Round(QuantiteFacturer, 2, MidpointRounding.AwayFromZero);
                        }
                        else if (ModeFacturation == Facture.TypeDeFacture.multiFacturationParQuantite)
                        {
                            // Uses the same net unit price as Total. Example: QuantiteFacturer 2
                            // at a net price of 16.99 gives 33.98.
                            decimal prixNet = Prix - Math.Round(Prix * Escompte, 2, MidpointRounding.AwayFromZero);
                            return Math.Round(QuantiteFacturer * prixNet, 2, MidpointRounding.AwayFromZero);
                        }
                        else if (ModeFacturation == Facture.TypeDeFacture.multiFacturationParPourcentage)
                        {
                            // QuantiteFacturer is read as a percentage of the line total. Example:
                            // 25 with a line total of 50.97 gives 0.25 × 50.97 = 12.7425, which
                            // rounds to 12.74.
                            decimal totalProduit = Math.Round(QuantiteVendue * (Prix - Math.Round(Prix * Escompte, 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
                            decimal pourcentage = QuantiteFacturer / 100;
                            return Math.Round(pourcentage * totalProduit, 2, MidpointRounding.AwayFromZero);
                        }
                        else return 0;
                    }
                }
                public Categories.ModeReservation ModeReservation { get; set; }
                public bool Selectionner { get; set; }

                /// <summary>
                /// Detail's constructor takes no transaction id, so idTransac is stored through the
                /// base property after the base constructor has run.
                /// </summary>
                public VMRechercheDetailTransac(int idDetail, int idMultiTransac, int idTransac, int? idLigneTransac, int? idGroupeTransac, int? idEnsembleTransac) : base(idDetail, idMultiTransac, idLigneTransac, idGroupeTransac, idEnsembleTransac)
                {
                    base.IdTransaction = idTransac;
                }
            }

            /// <summary>
            /// A history entry, fixed at construction, recording one action on a multi-transaction
            /// together with the totals, product data, billing mode and status at that moment.
            /// </summary>
            public class Suivi
            {
                public int IdSuivi { get; }
                public int IdMultiTransaction { get; }
                public int Reference { get; }
                public DateTime Date { get; }
                public string Client { get; }
                public string Usager { get; }
                public string Succursale { get; }
                public string NouvelleValeur { get; }
                public decimal SousTotal { get; }
                public decimal TotalPaye { get; }
                public string CodeProduit { get; }
                public string Produit { get; }
                public decimal QuantiteProduit { get; }
                public decimal TotalProduit { get; }
                public Facture.TypeDeFacture ModeFacturation { get; }
                public Statut StatutTransaction { get; }
                public Action ActionPoser { get; }

                public Suivi(int idSuivi, int idMultiTransac, int reference, DateTime date, string client, string usager, string succursale, string nouvelleValeur, decimal sousTotal, decimal totalPaye,
                    string codeProduit, string produit, decimal quantiteProduit, decimal totalProduit, Facture.TypeDeFacture modeFacturation, Statut statut, Action action)
                {
                    IdSuivi = idSuivi;
                    IdMultiTransaction = idMultiTransac;
                    Reference = reference;
                    Date = date;
                    Client = client;
                    Usager = usager;
                    Succursale = succursale;
                    NouvelleValeur = nouvelleValeur;
                    SousTotal = sousTotal;
                    TotalPaye = totalPaye;
                    CodeProduit = codeProduit;
                    Produit = produit;
                    QuantiteProduit = quantiteProduit;
                    TotalProduit = totalProduit;
                    ModeFacturation = modeFacturation;
                    StatutTransaction = statut;
                    ActionPoser = action;
                }

                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idMultiTransac", DbType.Int32).Value = IdMultiTransaction;
                    commande.Parameters.Add("@ref", DbType.Int32).Value = Reference;
                    commande.Parameters.Add("@date", DbType.DateTime).Value = Date;
                    // Each string is cut to a fixed maximum length (255 here, 45 for the product
                    // code, 500 for the product name), so longer text is stored truncated. Every
                    // string field must be non-null, because Substring is called on it directly.
                    commande.Parameters.Add("@client", DbType.String).Value = Client.Substring(0, Math.Min(Client.Length, 255));
                    commande.Parameters.Add("@user", DbType.String).Value = Usager.Substring(0, Math.Min(Usager.Length, 255));
                    commande.Parameters.Add("@succ", DbType.String).Value = Succursale.Substring(0, Math.Min(Succursale.Length, 255));
                    commande.Parameters.Add("@valeur", DbType.String).Value = NouvelleValeur.Substring(0, Math.Min(NouvelleValeur.Length, 255));
                    commande.Parameters.Add("@sousTotal", DbType.Decimal).Value = SousTotal;
                    commande.Parameters.Add("@totalPayer", DbType.Decimal).Value = TotalPaye;
                    commande.Parameters.Add("@codeProd", DbType.String).Value = CodeProduit.Substring(0, Math.Min(CodeProduit.Length, 45));
                    commande.Parameters.Add("@produit", DbType.String).Value = Produit.Substring(0, Math.Min(Produit.Length, 500));
                    commande.Parameters.Add("@qteProd", DbType.Decimal).Value = QuantiteProduit;
                    commande.Parameters.Add("@totalProd", DbType.Decimal).Value = TotalProduit;
                    // The three enums are stored as their numeric values. Changing the numbers in
                    // Action or Statut changes how existing rows are read.
                    commande.Parameters.Add("@mode", DbType.Int16).Value = (short)ModeFacturation;
                    commande.Parameters.Add("@statut", DbType.Int16).Value = (short)StatutTransaction;
                    commande.Parameters.Add("@action", DbType.Int16).Value = (short)ActionPoser;
                    // The leading null lets the database assign the id. The remaining values are
                    // placed by position, in the table's column order.
                    commande.CommandText = "insert into facturation_multitransaction_suivi values(null, @idMultiTransac, @ref, @date, @client, @user, @succ, @valeur, @sousTotal, @totalPayer, @codeProd, @produit, @qteProd, @totalProd, @mode, @statut, @action);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Returns the English or French label for an action, depending on the current
                /// language. A value with no case, such as an undefined number cast to Action,
                /// returns an empty string.
                /// </summary>
                public static string ActionToString(Action action)
                {
                    switch (action)
                    {
                        case Action.changementClient:
                            return Langue.IsAnglais() ? "Change of client" : "Changement de client";
                        case Action.changementDateFacture:
                            return Langue.IsAnglais() ? "Change of invoice date" : "Changement de date de facture";
                        case Action.changementModeFacturation:
                            return Langue.IsAnglais() ? "Change in billing method" : "Changement de mode de facturation";
                        case Action.facturer:
                            return Langue.IsAnglais() ? "Bill" : "Facturé";
                        case Action.nouveauPaiement:
                            return Langue.IsAnglais() ? "Payment accounted" : "Paiement comptabilisé";
                        case Action.nouveauProduit:
                            return Langue.IsAnglais() ? "Product added" : "Produit ajouté";
                        case Action.nouvelleTransaction:
                            return Langue.IsAnglais() ? "New transaction" : "Nouvelle transaction";
                        case Action.produitSupprimer:
                            return Langue.IsAnglais() ? "Deleted product" : "Produit supprimé";
                        case Action.quantiterModifier:
                            return Langue.IsAnglais() ? "Quantity changed" : "Quantité modifiée";
                        case Action.renverser:
                            return Langue.IsAnglais() ? "Reversed invoice" : "Facture renversée";
                        case Action.retrograder:
                            return Langue.IsAnglais() ? "Downgraded invoice" : "Facture rétrogradée";
                        case Action.supprimer:
                            return Langue.IsAnglais() ? "Deleted transaction" : "Transaction supprimée";
                        case Action.paiementSupprimer:
                            return Langue.IsAnglais() ? "Deleted payment" : "Paiement supprimé";
                        case Action.soustotalModifier:
                            return Langue.IsAnglais() ? "Changed subtotal" : "Sous-total modifié";
                    }
                    return string.Empty;
                }

                public enum Action
                {
                    nouvelleTransaction = 0,
                    changementClient = 1,
                    nouveauPaiement = 2,
                    facturer = 3,
                    changementDateFacture = 4,
                    supprimer = 5,
                    retrograder = 6,
                    renverser = 7,
                    changementModeFacturation = 8,
                    paiementSupprimer = 9,
                    nouveauProduit = 10,
                    produitSupprimer = 11,
                    quantiterModifier = 12,
                    soustotalModifier = 13
                }

                public enum Statut
                {
                    brouillon = 0,
                    facturer = 1
                }
            }

            /// <summary>
            /// Distinguishes a multi-transaction built from products (0) from one built from
            /// transactions (1).
            /// </summary>
            public enum ModeTransaction
            {
                produits = 0,
                transactions = 1
            }
        }

        /// <summary>
        /// A request to bill a percentage of a group, a line or a set line. Each target id is
        /// nullable, and Traite records whether the request has been processed.
        /// </summary>
        public class DemandeFacturation
        {
            public int IdDemandeFacturation { get; set; }
            public int? IdGroupeTransaction { get; set; }
            public int? IdLigneTransaction { get; set; }
            public int? IdLigneTransactionEnsemble { get; set; }
            public decimal PourcentageAFacturer { get; set; }
            public bool Traite { get; set; }

            public DemandeFacturation(int idDemandeFacturation, int? idGroupeTransaction, int? idLigneTransaction, int? idLigneTransactionEnsemble, decimal pourcentageAFacturer, bool traite)
            {
                IdDemandeFacturation = idDemandeFacturation;
                IdGroupeTransaction = idGroupeTransaction;
                IdLigneTransaction = idLigneTransaction;
                IdLigneTransactionEnsemble = idLigneTransactionEnsemble;
                PourcentageAFacturer = pourcentageAFacturer;
                Traite = traite;
            }

            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idGroupeTransac", DbType.Int32).Value = IdGroupeTransaction;
                commande.Parameters.Add("@idLigneTransac", DbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idLigneTransacEnsemble", DbType.Int32).Value = IdLigneTransactionEnsemble;
                commande.Parameters.Add("@pourcentageAFacturer", DbType.Decimal).Value = PourcentageAFacturer;
                commande.Parameters.Add("@traite", DbType.Boolean).Value = Traite;
                commande.CommandText = "insert into transactions_demande_facturation values(null,@idGroupeTransac,@idLigneTransac,@idLigneTransacEnsemble,@pourcentageAFacturer,@traite);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                // LastInsertedId is still available after the parameters are cleared. Copying it
                // here makes later Delete, UpdatePourcentage and MarquerTraite calls on this
                // object target the new row.
                IdDemandeFacturation = Convert.ToInt32(commande.LastInsertedId);
            }

            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idDemandeFacturation", DbType.Int32).Value = IdDemandeFacturation;
                commande.CommandText = "delete from transactions_demande_facturation where iddemande_facturation = @idDemandeFacturation;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Writes the current PourcentageAFacturer, so the property must be set before this
            /// method is called. Only the percentage column is changed.
            /// </summary>
            public void UpdatePourcentage(MySqlCommand commande)
            {
                commande.Parameters.Add("@idDemandeFacturation", DbType.Int32).Value = IdDemandeFacturation;
                commande.Parameters.Add("@pourcentageAFacturer", DbType.Decimal).Value = PourcentageAFacturer;
                commande.CommandText = "update transactions_demande_facturation set pourcentage_facturation = @pourcentageAFacturer where iddemande_facturation = @idDemandeFacturation;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Sets traite to 1 in the database only. The Traite property on this object is left as
            /// it was.
            /// </summary>
            public void MarquerTraite(MySqlCommand commande)
            {
                commande.Parameters.Add("@idDemandeFacturation", DbType.Int32).Value = IdDemandeFacturation;
                commande.CommandText = "update transactions_demande_facturation set traite = 1 where iddemande_facturation = @idDemandeFacturation;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
    }
}
