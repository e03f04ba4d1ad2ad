using Dapper;
using MySqlConnector;
using System;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        /// <summary>
        /// Represente un ligne de transaction, ou le montant de retenu doit etre renverser APRES que la dite transaction est ecrite dans acomba<br/>
        /// Contient aussi l'Id de la facture de retenue, qui est identique a la facture de la transaction original, et l'Id la premiere ligne de transaction de la facture de retenue<br/>
        /// L'Id de la premiere ligne de transaction correspond a la ligne de transaction (la toute premiere ligne de transaction sauvgarder dans acomba) qui doit etre copier par l'utilisateur afin de creer la facture de renversement de retenue
        /// </summary>
        public class RetenueContractuelle
        {
            #region Proprietes
            public int IdRetenue { get; }
            /// <summary>
            /// Id de la facture original (celle qui a pas fait l'objet renversement de retenir) sur laquelle la retenue porte
            /// </summary>
            public int IdFactureOriginal { get; }
            /// <summary>
            /// Si le mode de retenu est par poucentage, ce pourcentage est celui entre par l'utilisateur<br/>
            /// Au cas contraire, si mode de retenu est par le montant, ce pourcentage est le pourcentage calcule equivalent au (montant entree par l'utilisateur)/(montant total de la facture)
            /// </summary>
            public decimal RetenuePourcentage { get; set; }
            public decimal RetenueMontant { get; set; }
            public bool RetenueFacturer { get; set; }
            public int? IdFactureRetenueFacturer { get; set; }
            public int IdLigneTransaction { get; set; }
            public int? IdLigneTransactionRetenueFacturer { get; set; }
            public int? IdLigneTransactionRetenueRenverser { get; set; }
            #endregion

            #region Constructeurs
            /// <summary>
            /// Only the two identifiers are fixed at construction; the amounts and the invoicing
            /// ids are set afterwards through their properties and default to 0, false or null.
            /// </summary>
            public RetenueContractuelle(int idRetenue, int idFactureOriginal)
            {
                this.IdRetenue = idRetenue;
                this.IdFactureOriginal = idFactureOriginal;
            }
            #endregion

            #region Methodes
            /// <summary>
            /// Opens its own connection for this single insert; use the overload taking a command
            /// when the row must be written in the same transaction as other statements.
            /// </summary>
            public void Insert()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idFact", DbType.Int32).Value = this.IdFactureOriginal;
                    commande.Parameters.Add("@idLigneTransac", DbType.Int32).Value = this.IdLigneTransaction;
                    commande.Parameters.Add("@retenueP", DbType.Decimal).Value = this.RetenuePourcentage;
                    commande.Parameters.Add("@retenueM", DbType.Decimal).Value = this.RetenueMontant;
                    commande.Connection.Open();
                    // The leading null lets the database assign the id, and the trailing 0 and
                    // three nulls start the holdback as not yet invoiced with no invoice or line
                    // ids; IdRetenue on this object is not updated with the new id.
                    commande.CommandText = $"insert into transactions_retenue_contractuelle values(null, @idFact, @idLigneTransac, @retenueP, @retenueM, 0, null, null, null);";
                    commande.ExecuteNonQuery();
                    // Closing before clearing means an exception from ExecuteNonQuery skips both,
                    // leaving cleanup to the disposal of the Connexion.
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same insert as above, but the caller owns the command, its connection and any
            /// transaction around it.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idFact", DbType.Int32).Value = this.IdFactureOriginal;
                commande.Parameters.Add("@idLigneTransac", DbType.Int32).Value = this.IdLigneTransaction;
                commande.Parameters.Add("@retenueP", DbType.Decimal).Value = this.RetenuePourcentage;
                commande.Parameters.Add("@retenueM", DbType.Decimal).Value = this.RetenueMontant;
                commande.CommandText = $"insert into transactions_retenue_contractuelle values(null, @idFact, @idLigneTransac, @retenueP, @retenueM, 0, null, null, null);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Only the percentage and amount are changed, keyed on IdRetenue; the invoiced flag
            /// and the linked invoice and line ids are left untouched.
            /// </summary>
            public void Update()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", DbType.Int32).Value = this.IdRetenue;
                    commande.Parameters.Add("@retenueP", DbType.Decimal).Value = this.RetenuePourcentage;
                    commande.Parameters.Add("@retenueM", DbType.Decimal).Value = this.RetenueMontant;
                    commande.CommandText = $"update transactions_retenue_contractuelle set retenue_pourcentage = @retenueP, retenue_montant = @retenueM where idtransactions_retenue_contractuelle = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Caller-owned command version of Update, with the same columns and key.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdRetenue;
                commande.Parameters.Add("@retenueP", DbType.Decimal).Value = this.RetenuePourcentage;
                commande.Parameters.Add("@retenueM", DbType.Decimal).Value = this.RetenueMontant;
                commande.CommandText = $"update transactions_retenue_contractuelle set retenue_pourcentage = @retenueP, retenue_montant = @retenueM where idtransactions_retenue_contractuelle = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Appeler seulement si la retenue a ete facturer
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idFacture"></param>
            public void UpdateRetenueFacturer(MySqlCommand commande, int idFacture, int idLigneTransaction)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdLigneTransaction;
                commande.Parameters.Add("@idFact", DbType.Int32).Value = idFacture;
                commande.Parameters.Add("@idLigneTransac", DbType.Int32).Value = idLigneTransaction;
                // Sets the invoiced flag to 1 and records the holdback invoice and its first
                // transaction line in the same statement, so the flag is never set without the two
                // ids.
                commande.CommandText = $"update transactions_retenue_contractuelle set retenue_facturer = 1, idfacture_retenue_facturer = @idFact, idlignetransaction_retenue_facturer = @idLigneTransac where idlignetransaction = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion

            #region VirtualMode (Class)
            /// <summary>
            /// Represente un ligne de transaction, ou le montant de retenu doit etre renverser APRES que la dite transaction est ecrite dans acomba<br/>
            /// Contient aussi l'Id de la facture de retenue, qui est identique a la facture de la transaction original, et l'Id la premiere ligne de transaction de la facture de retenue<br/>
            /// L'Id de la premiere ligne de transaction correspond a la ligne de transaction (la toute premiere ligne de transaction sauvgarder dans acomba) qui doit etre copier par l'utilisateur afin de creer la facture de renversement de retenue
            /// </summary>
            public class VirtualMode : RetenueContractuelle
            {
                #region Propriétés
                public int IdClient { get; set; }
                public int IdVendeur { get; set; }
                public int IdRecevable { get; set; }
                public int IdTaxeGroupe { get; set; }
                public int? IdDivision { get; set; }
                public int? IdTypeVente { get; set; }
                public int? IdProjet { get; set; }
                /// <summary>
                /// Numero de la facture
                /// </summary>
                public string Facture { get; set; }
                /// <summary>
                /// Date de la facture
                /// </summary>
                public DateTime Date { get; set; }
                /// <summary>
                /// Nom du client
                /// </summary>
                public string Client { get; set; }
                public string Projet { get; set; }
                public string Vendeur { get; set; }
                /// <summary>
                /// Propriété permettent la selection dans les grids
                /// </summary>
                public bool Selectionner { get; set; }
                #endregion

                #region Constructeurs
                /// <summary>
                /// Adds display and selection fields on top of the holdback; nothing here is saved
                /// by the inherited Insert or Update beyond the base fields.
                /// </summary>
                public VirtualMode(int idRetenue, int idFactureOriginal) : base(idRetenue, idFactureOriginal)
                {
                }
                #endregion
            }

            /// <summary>
            /// Represente un archive de facture de renversement de retenue contractuelle creer par le programme FactureRetenueContractuelleApp<br/>
            /// Contient aussi l'archive de la facture pour utilisation futur<br/>
            /// Contient aussi le projet durant la creation de l'archive pour pouvoir etablir un process de sortie de retenue contractuelle, n'est pas utiliser pour les transactions archiver avant la creation de cette pratique
            /// </summary>
            public class Archive
            {
                #region Proprietes
                public int IdArchive { get; }
                /// <summary>
                /// Id de la facture de renversement de la retenue ayant ete archiver
                /// </summary>
                public int IdFacture { get; }
                /// <summary>
                /// Date de l'archivage
                /// </summary>
                public DateTime Date { get; }
                public int? IdProjet { get; }
                #endregion

                #region Constructeurs
                /// <summary>
                /// All values are read-only after construction, so an archive is built complete and
                /// then inserted.
                /// </summary>
                public Archive(int idArch, int idFact, DateTime date, int? idProj)
                {
                    this.IdArchive = idArch;
                    this.IdFacture = idFact;
                    this.Date = date;
                    this.IdProjet = idProj;
                }
                #endregion

                #region Methodes
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idFact", DbType.Int32).Value = this.IdFacture;
                    // Only the date part is kept; the time of day in Date is dropped before the
                    // value is sent.
                    commande.Parameters.Add("@date", DbType.Date).Value = this.Date.Date;
                    // A null IdProjet is allowed and is stored as NULL, which is the case for
                    // archives made without a project.
                    commande.Parameters.Add("@idProj", DbType.Int32).Value = this.IdProjet;
                    // The id column gets null so the database assigns it; IdArchive on this object
                    // is not filled from the insert.
                    commande.CommandText = "insert into transactions_retenue_contractuelle_archive values(null,@idFact,@date,@idProj);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                #endregion

                #region VirtualMode (Class)
                /// <summary>
                /// Represente un archive de facture de renversement de retenue contractuelle creer par le programme FactureRetenueContractuelleApp<br/>
                /// Contient aussi l'archive de la facture pour utilisation futur<br/>
                /// Contient aussi le projet durant la creation de l'archive pour pouvoir etablir un process de sortie de retenue contractuelle, n'est pas utiliser pour les transactions archiver avant la creation de cette pratique
                /// </summary>
                public class VirtualMode : Archive
                {
                    #region Propriétés
                    /// <summary>
                    /// Id de la transaction de la facture de renversement de la retenue ayant ete archiver
                    /// </summary>
                    public int IdTransaction { get; set; }
                    /// <summary>
                    /// Numero de la facture de renversement de la retenue if ayant ete archiver
                    /// </summary>
                    public string Facture { get; set; }
                    /// <summary>
                    /// Nom du client de la facture de renversement ayant ete archiver
                    /// </summary>
                    public string Client { get; set; }
                    /// <summary>
                    /// Non du projet durant la creation de l'archive, n'est pas utiliser pour les transactions archiver avant la creation de cette pratique
                    /// </summary>
                    public string Projet { get; set; }
                    /// <summary>
                    /// Reference de la facture ayant ete archiver
                    /// </summary>
                    public string Reference { get; set; }
                    #endregion

                    #region Constructeurs
                    /// <summary>
                    /// Extra fields only serve display; Insert still writes just the invoice, date
                    /// and project of the base class.
                    /// </summary>
                    public VirtualMode(int idArch, int idFact, DateTime date, int? idProj) : base(idArch, idFact, date, idProj)
                    {
                    }
                    #endregion
                }
                #endregion
            }
            #endregion
        }
    }
}
