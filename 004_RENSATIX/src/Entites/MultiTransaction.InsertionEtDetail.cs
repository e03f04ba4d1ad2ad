/*
 * Writes invoicing multi-transaction headers and their detail lines to MySQL, on a command the
 * caller supplies with an open connection. The header's Insert fills IdMultiTransaction from the
 * generated id, and detail lines point to their header through that same id. Update rewrites the
 * editable header columns, and Delete removes project links, detail rows and the header in one
 * command. The header's Insert and Update turn blank text into null, and a detail Insert turns
 * zero ids into null. Only a detail line marked as a complete transaction stores its transaction
 * id, description and GL account.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using WELMEVEX;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class MultiTransaction
        {
            public int IdMultiTransaction { get; set; }
            /// <summary>
            /// Get-only, so the reference is fixed by the constructor, and Update never writes it.
            /// </summary>
            public int Reference { get; }
            /// <summary>
            /// Read by neither Insert nor Update. Insert stores today's date instead, and Update
            /// leaves date_transaction unchanged.
            /// </summary>
            public DateTime DateTransaction { get; set; }
            public DateTime? DateFacture { get; set; }
            public int IdClient { get; set; }
            public int IdGroupeTaxe { get; set; }
            public int IdTermePaiement { get; set; }
            public int IdSuccursale { get; set; }
            public string CommandeClient { get; set; }
            public string CommentaireInterne { get; set; }
            public string CommentaireFacturation { get; set; }
            public string ExpedieA1 { get; set; }
            public string ExpedieA2 { get; set; }
            public string ExpedieA3 { get; set; }
            public Facture.TypeDeFacture ModeFacturation { get; set; }
            public MultiTransaction.ModeTransaction Mode { get; set; }

            /// <summary>
            /// Both values are kept as given; Insert later replaces IdMultiTransaction with the
            /// generated id.
            /// </summary>
            public MultiTransaction(int idTransaction, int reference)
            {
                this.IdMultiTransaction = idTransaction;
                this.Reference = reference;
            }


            /// <summary>
            /// Blank or whitespace-only texts become null first, so empty strings are never stored.
            /// date_transaction gets DateTime.Now.Date, the current local date with no time,
            /// whatever DateTransaction holds.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (string.IsNullOrWhiteSpace(this.CommandeClient)) this.CommandeClient = null;
                if (string.IsNullOrWhiteSpace(this.CommentaireInterne)) this.CommentaireInterne = null;
                if (string.IsNullOrWhiteSpace(this.CommentaireFacturation)) this.CommentaireFacturation = null;
                if (string.IsNullOrWhiteSpace(this.ExpedieA1)) this.ExpedieA1 = null;
                if (string.IsNullOrWhiteSpace(this.ExpedieA2)) this.ExpedieA2 = null;
                if (string.IsNullOrWhiteSpace(this.ExpedieA3)) this.ExpedieA3 = null;
                commande.Parameters.Add("@ref", DbType.Int32).Value = this.Reference;
                commande.Parameters.Add("@dateTransac", DbType.Date).Value = DateTime.Now.Date;
                commande.Parameters.Add("@dateFact", DbType.Date).Value = this.DateFacture;
                commande.Parameters.Add("@idClient", DbType.Int32).Value = this.IdClient;
                commande.Parameters.Add("@idTx", DbType.Int32).Value = this.IdGroupeTaxe;
                commande.Parameters.Add("@idTerme", DbType.Int32).Value = this.IdTermePaiement;
                commande.Parameters.Add("@idSucc", DbType.Int32).Value = this.IdSuccursale;
                commande.Parameters.Add("@commClient", DbType.String).Value = this.CommandeClient;
                commande.Parameters.Add("@commInterne", DbType.String).Value = this.CommentaireInterne;
                commande.Parameters.Add("@commFacturation", DbType.String).Value = this.CommentaireFacturation;
                commande.Parameters.Add("@expedieA1", DbType.String).Value = this.ExpedieA1;
                commande.Parameters.Add("@expedieA2", DbType.String).Value = this.ExpedieA2;
                commande.Parameters.Add("@expedieA3", DbType.String).Value = this.ExpedieA3;
                // Both enums go in as their int values on Int16 parameters.
                commande.Parameters.Add("@mode", DbType.Int16).Value = (int)this.ModeFacturation;
                commande.Parameters.Add("@modeTransaction", DbType.Int16).Value = (int)this.Mode;
                commande.CommandText = "insert into facturation_multitransaction (reference,date_transaction,date_facture,idclient,idgroupe_taxe,idterme_paiement,idsuccursale,commande_client,commentaire_interne,commentaire_facturation,expedie_a1,expedie_a2,expedie_a3,mode_facturation,mode_transaction) values(@ref,@dateTransac,@dateFact,@idClient,@idTx,@idTerme,@idSucc,@commClient,@commInterne,@commFacturation,@expedieA1,@expedieA2,@expedieA3,@mode,@modeTransaction);";
                commande.ExecuteNonQuery();
                // The generated id is read right after the insert, before anything else runs on
                // the command.
                this.IdMultiTransaction = Convert.ToInt32(commande.LastInsertedId);
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Applies the same blank-to-null rule as Insert. Updates every column except reference
            /// and date_transaction on the row matched by IdMultiTransaction, which must come from
            /// Insert or the constructor, or no row changes.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                if (string.IsNullOrWhiteSpace(this.CommandeClient)) this.CommandeClient = null;
                if (string.IsNullOrWhiteSpace(this.CommentaireInterne)) this.CommentaireInterne = null;
                if (string.IsNullOrWhiteSpace(this.CommentaireFacturation)) this.CommentaireFacturation = null;
                if (string.IsNullOrWhiteSpace(this.ExpedieA1)) this.ExpedieA1 = null;
                if (string.IsNullOrWhiteSpace(this.ExpedieA2)) this.ExpedieA2 = null;
                if (string.IsNullOrWhiteSpace(this.ExpedieA3)) this.ExpedieA3 = null;
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdMultiTransaction;
                commande.Parameters.Add("@dateFact", DbType.Date).Value = this.DateFacture;
                commande.Parameters.Add("@idClient", DbType.Int32).Value = this.IdClient;
                commande.Parameters.Add("@idTx", DbType.Int32).Value = this.IdGroupeTaxe;
                commande.Parameters.Add("@idTerme", DbType.Int32).Value = this.IdTermePaiement;
                commande.Parameters.Add("@idSucc", DbType.Int32).Value = this.IdSuccursale;
                commande.Parameters.Add("@commClient", DbType.String).Value = this.CommandeClient;
                commande.Parameters.Add("@commInterne", DbType.String).Value = this.CommentaireInterne;
                commande.Parameters.Add("@commFacturation", DbType.String).Value = this.CommentaireFacturation;
                commande.Parameters.Add("@expedieA1", DbType.String).Value = this.ExpedieA1;
                commande.Parameters.Add("@expedieA2", DbType.String).Value = this.ExpedieA2;
                commande.Parameters.Add("@expedieA3", DbType.String).Value = this.ExpedieA3;
                commande.Parameters.Add("@mode", DbType.Int16).Value = (int)this.ModeFacturation;
                commande.Parameters.Add("@modeTransaction", DbType.Int16).Value = (int)this.Mode;
                commande.CommandText = "update facturation_multitransaction set date_facture = @dateFact, idclient = @idClient, idgroupe_taxe = @idTx, idterme_paiement = @idTerme, idsuccursale = @idSucc, commande_client = @commClient, commentaire_interne = @commInterne, commentaire_facturation = @commFacturation, expedie_a1 = @expedieA1, expedie_a2 = @expedieA2, expedie_a3 = @expedieA3, mode_facturation = @mode, mode_transaction = @modeTransaction where idmultitransaction = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdMultiTransaction;
                commande.CommandText = "delete from facturation_multitransaction_projet where idtransaction = @id;" +
                    "delete from facturation_multitransaction_detail where idmultitransaction = @id;" +
                    "delete from facturation_multitransaction where idmultitransaction = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public partial class Detail
            {
                public int IdDetail { get; set; }
                public int IdMultiTransaction { get; set; }
                public int? IdLigneTransaction { get; set; }
                public int? IdGroupeTransaction { get; set; }
                public int? IdEnsembleTransaction { get; set; }
                public int? IdTransaction { get; set; }
                public string Description { get; set; }
                public int? IdCompteGL { get; set; }
                public decimal QuantiteFacturer { get; set; }
                public Facture.TypeDeFacture ModeFacturation { get; set; }
                /// <summary>
                /// Sent as 1 or 0 through Convert.ToInt16; a holdback line is never a complete
                /// transaction.
                /// </summary>
                public bool RetenueContractuelle { get; set; }
                public decimal? RetenueMontant { get; set; }
                /// <summary>
                /// True only when all of these hold: IdTransaction is above 0 (a null value
                /// compares as false), the line, group and set ids are each null or 0, and the line
                /// is not a contractual holdback. For IdTransaction 12, the other ids null and
                /// RetenueContractuelle false, it is true. Setting IdLigneTransaction to 5 makes it
                /// false.
                /// </summary>
                public bool EstTransactionComplete
                {
                    get => IdTransaction > 0 && IdLigneTransaction.GetValueOrDefault() == 0 && IdGroupeTransaction.GetValueOrDefault() == 0 && IdEnsembleTransaction.GetValueOrDefault() == 0 && RetenueContractuelle == false;
                }
                /// <summary>
                /// IdTransaction, Description, IdCompteGL, the quantity, the mode and the holdback
                /// values stay at their defaults here and are set through the properties.
                /// </summary>
                public Detail(int idDetail, int idMultiTransac, int? idLigneTransac, int? idGroupeTransac, int? idEnsembleTransac)
                {
                    this.IdDetail = idDetail;
                    this.IdMultiTransaction = idMultiTransac;
                    this.IdLigneTransaction = idLigneTransac;
                    this.IdGroupeTransaction = idGroupeTransac;
                    this.IdEnsembleTransaction = idEnsembleTransac;
                }
                public void Insert(MySqlCommand commande)
                {
                    // A holdback amount or an id of 0 becomes null, so 0 is never stored as a real
                    // amount or reference.
                    if (this.RetenueMontant == 0) this.RetenueMontant = default;
                    if (this.IdLigneTransaction == 0) this.IdLigneTransaction = default;
                    if (this.IdGroupeTransaction == 0) this.IdGroupeTransaction = default;
                    if (this.IdEnsembleTransaction == 0) this.IdEnsembleTransaction = default;
                    // IdMultiTransaction must be the header's id, as filled in by
                    // MultiTransaction.Insert, for this line to belong to that header.
                    commande.Parameters.Add("@idMultiTransac", DbType.Int32).Value = this.IdMultiTransaction;
                    commande.Parameters.Add("@idLigneTransac", DbType.Int32).Value = this.IdLigneTransaction;
                    commande.Parameters.Add("@idGrTransac", DbType.Int32).Value = this.IdGroupeTransaction;
                    commande.Parameters.Add("@idEnsTransac", DbType.Int32).Value = this.IdEnsembleTransaction;
                    commande.Parameters.Add("@qte", DbType.Decimal).Value = this.QuantiteFacturer;
                    commande.Parameters.Add("@mode", DbType.Int16).Value = (int)this.ModeFacturation;
                    commande.Parameters.Add("@ret", DbType.Int16).Value = Convert.ToInt16(this.RetenueContractuelle);
                    commande.Parameters.Add("@retMtn", DbType.Decimal).Value = this.RetenueMontant;
                    // For a line that is not a complete transaction, default here is null of the
                    // conditional's nullable type. So idtransaction, description and idcomptegl
                    // are written as null, and only complete transactions keep these three values.
                    commande.Parameters.Add("@idTransaction", DbType.Int32).Value = this.EstTransactionComplete == false ? default : this.IdTransaction;
                    commande.Parameters.Add("@description", DbType.String).Value = this.EstTransactionComplete == false ? default : this.Description;
                    commande.Parameters.Add("@idCompteGL", DbType.Int32).Value = this.EstTransactionComplete == false ? default : this.IdCompteGL;
                    commande.CommandText = "insert into facturation_multitransaction_detail (idmultitransaction,idlignetransaction,idgroupe_transaction,idensemble_transaction,quantite_facturer,mode_facturation,retenue_contractuelle,retenue_montant,idtransaction,description,idcomptegl) values(@idMultiTransac,@idLigneTransac,@idGrTransac,@idEnsTransac,@qte,@mode,@ret,@retMtn,@idTransaction,@description,@idCompteGL);";
                    commande.ExecuteNonQuery();
                    // The generated id goes into IdDetail so that Update can find the row later.
                    this.IdDetail = Convert.ToInt32(commande.LastInsertedId);
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Changes only the quantity, the mode and the three complete-transaction columns,
                /// with the same null rule as Insert. The line, group, set and holdback columns
                /// stay as they were inserted.
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    commande.Parameters.Add("@id", DbType.Int32).Value = this.IdDetail;
                    commande.Parameters.Add("@qte", DbType.Decimal).Value = this.QuantiteFacturer;
                    commande.Parameters.Add("@mode", DbType.Int16).Value = (int)this.ModeFacturation;
                    commande.Parameters.Add("@idTransaction", DbType.Int32).Value = this.EstTransactionComplete == false ? null : this.IdTransaction;
                    commande.Parameters.Add("@description", DbType.String).Value = this.EstTransactionComplete == false ? null : this.Description;
                    commande.Parameters.Add("@idCompteGL", DbType.Int32).Value = this.EstTransactionComplete == false ? null : this.IdCompteGL;
                    commande.CommandText = "update facturation_multitransaction_detail set quantite_facturer = @qte, mode_facturation = @mode, idtransaction = @idTransaction, description = @description, idcomptegl = @idCompteGL where iddetail = @id;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }
        }
    }
}
