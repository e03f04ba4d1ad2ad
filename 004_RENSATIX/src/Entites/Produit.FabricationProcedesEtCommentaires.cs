using System;
using System.Linq;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        #region Fabrication
        /// <summary>
        /// Informations sur la production d'un produit fabriqué
        /// </summary>
        public partial class Fabrication
        {
            public partial class Procede
            {
                /// <summary>
                /// Met à jour les informations modifiables du procédé de fabrication dans la table produit_fabrication_procede
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    // Blank or whitespace-only text is stored as SQL NULL, so the column never
                    // holds an empty string for "no option". The same rule applies to ErreurDetail
                    // further down.
                    if (string.IsNullOrWhiteSpace(OptionSupplementaire))
                    {
                        OptionSupplementaire = null;
                    }

                    // Zero means "no approving user" and is sent as NULL. A literal 0 is therefore
                    // never written to idusager_approuve. The property must be nullable for this
                    // assignment to compile.
                    if (IdUsagerApprouve == 0)
                    {
                        IdUsagerApprouve = null;
                    }

                    if (string.IsNullOrWhiteSpace(ErreurDetail))
                    {
                        ErreurDetail = null;
                    }

                    // A subcontracting id of 0 means "not subcontracted" and is written as NULL,
                    // so the column only ever holds a real produit_fabrication_soustraitant id or
                    // nothing.
                    if (IdFabricationSousTraitance == 0)
                    {
                        IdFabricationSousTraitance = null;
                    }

                    // The two identifiers together form the row key used in the WHERE clause. If
                    // neither matches, the update affects no row and raises no error.
                    commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                    commande.Parameters.Add("@idprocede_fabrication", MySqlDbType.Int32).Value = IdProcedeFabrication;
                    // The boolean flags are sent as 0/1 smallints, because the columns are numeric
                    // flags rather than a native boolean type.
                    commande.Parameters.Add("@complete", MySqlDbType.Int16).Value = Convert.ToInt16(Complete);
                    commande.Parameters.Add("@option_supplementaire", MySqlDbType.String).Value = OptionSupplementaire;
                    commande.Parameters.Add("@idusager_approuve", MySqlDbType.Int32).Value = IdUsagerApprouve;
                    commande.Parameters.Add("@erreursignalee", MySqlDbType.Int16).Value = Convert.ToInt16(ErreurSignalee);
                    commande.Parameters.Add("@idfabsoustraitant", MySqlDbType.Int32).Value = IdFabricationSousTraitance;
                    commande.Parameters.Add("@doitetreapprouve", MySqlDbType.Int16).Value = Convert.ToInt16(DoitEtreApprouve);
                    commande.Parameters.Add("@erreurdetail", MySqlDbType.String).Value = ErreurDetail;
                    commande.Parameters.Add("@qteproduite", MySqlDbType.Decimal).Value = QteProduite;

                    // IdFabricationProduit and IdProcedeFabrication are only used to find the row
                    // and are never changed here. Every other editable column is overwritten with
                    // the current property values, including nulls.
                    commande.CommandText = "update produit_fabrication_procede set " +
                        "complete = @complete, " +
                        "option_supplementaire = @option_supplementaire," +
                        "idusager_approuve = @idusager_approuve," +
                        "erreur_signalee = @erreursignalee," +
                        "idfabrication_soustraitant = @idfabsoustraitant, " +
                        "doit_etre_approuve = @doitetreapprouve, " +
                        "erreur_detail = @erreurdetail, " +
                        "qte_produite = @qteproduite " +
                        "where idfabrication_produit = @idfabrication_produit and idprocede_fabrication = @idprocede_fabrication;";
                    commande.ExecuteNonQuery();
                    // Parameters are cleared after every execution so the same command object can
                    // be reused by the next call. Without this, the next Add of an identical name
                    // such as @idfabrication_produit would clash.
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Met à jour la quantité produite du procédé de fabrication dans la table produit_fabrication_procede
                /// </summary>
                public void UpdateQteProduite(MySqlCommand commande)
                {
                    // These normalisations have no effect on the SQL below, which only writes
                    // qte_produite. They only change the in-memory object, so that a later Update
                    // sees the same nulls.
                    if (string.IsNullOrWhiteSpace(OptionSupplementaire))
                    {
                        OptionSupplementaire = null;
                    }

                    if (IdUsagerApprouve == 0)
                    {
                        IdUsagerApprouve = null;
                    }

                    if (string.IsNullOrWhiteSpace(ErreurDetail))
                    {
                        ErreurDetail = null;
                    }

                    if (IdFabricationSousTraitance == 0)
                    {
                        IdFabricationSousTraitance = null;
                    }

                    commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                    commande.Parameters.Add("@idprocede_fabrication", MySqlDbType.Int32).Value = IdProcedeFabrication;
                    commande.Parameters.Add("@qteproduite", MySqlDbType.Decimal).Value = QteProduite;

                    // Only qte_produite changes. Completion, approval and error flags on the row
                    // are left as they are.
                    commande.CommandText = "update produit_fabrication_procede set qte_produite = @qteproduite " +
                        "where idfabrication_produit = @idfabrication_produit and idprocede_fabrication = @idprocede_fabrication;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Mets à jour l'option supplémentaire du procédé de fabrication, ainsi que la transaction correspondante si associée à une transaction (IdTransactionDetailProcede utilisé)
                /// </summary>
                public void UpdateOptionSupplementaire(MySqlCommand commande)
                {
                    // An empty option is cleared to NULL, both in produit_fabrication_procede and
                    // in the linked transaction line when there is one.
                    if (string.IsNullOrWhiteSpace(OptionSupplementaire)) OptionSupplementaire = null;

                    commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                    commande.Parameters.Add("@idprocede_fabrication", MySqlDbType.Int32).Value = IdProcedeFabrication;
                    commande.Parameters.Add("@option_supplementaire", MySqlDbType.String).Value = OptionSupplementaire;
                    commande.CommandText = "update produit_fabrication_procede set option_supplementaire = @option_supplementaire " +
                        "where idfabrication_produit = @idfabrication_produit and idprocede_fabrication = @idprocede_fabrication;";
                    // When the step came from a transaction line, the same option text is copied
                    // to that line in a second statement on the same command. Both statements
                    // share @option_supplementaire and run in one ExecuteNonQuery call.
                    if (IdTransactionDetailProcede > 0)
                    {
                        commande.Parameters.Add("@idtransactiondetail", MySqlDbType.Int32).Value = IdTransactionDetailProcede;
                        // The text is appended after the first statement's terminating semicolon,
                        // so the provider sends a two-statement batch. Any other statement added
                        // here must also end with ';'.
                        commande.CommandText += "update transactions_detail_procede_fabrication set option_supplementaire = @option_supplementaire where idtransactions_detail_procede = @idtransactiondetail;";
                    }
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                #region Detail
                /// <summary>
                /// A timed work session on one manufacturing step: start, optional end, and the
                /// users who opened and closed it.
                /// </summary>
                public class Detail
                {
                    /// <summary>
                    /// Id de l'enregistrement
                    /// </summary>
                    public int IdFabricationProcedeDetail { get; set; }
                    /// <summary>
                    /// Id de de la liste de fabrication du produit à fabriquer
                    /// </summary>
                    public int IdFabricationProduit { get; set; }
                    /// <summary>
                    /// Id du procédé de fabrication du produit
                    /// </summary>
                    public int IdProcedeFabrication { get; set; }
                    /// <summary>
                    /// Date/Heure du début de fabrication du procédé
                    /// </summary>
                    public DateTime DebutProduction { get; set; }
                    /// <summary>
                    /// [Opt] Date/Heure de fin de la fabrication du procédé
                    /// </summary>
                    public DateTime? FinProduction { get; set; }
                    /// <summary>
                    /// Usager ayant crée l'enregistrement
                    /// </summary>
                    public int IdUsagerDebut { get; set; }
                    /// <summary>
                    /// [Opt] Usager ayant complèté/interrompu (un-fini) enregistrement
                    /// </summary>
                    public int IdUsagerFin { get; set; }

                    /// <summary>
                    /// Constructeur d'enregistrement
                    /// </summary>
                    /// <param name="idfabricationprocededetail">Identifiant de l'enregistrement</param>
                    /// <param name="idfabricationproduit">Identifiant de la liste de fabrication produit</param>
                    /// <param name="idprocede">Identifiant du procédé de fabrication</param>
                    /// <param name="debutprod">Date de début d'enregistrement</param>
                    /// <param name="finprod">[Opt] Date de finalisation enregistrement</param>
                    /// <param name="idusagerdebut">Id usager initial</param>
                    /// <param name="idusagerfin">[Opt] Id usager final</param>
                    public Detail(int idfabricationprocededetail, int idfabricationproduit, int idprocede, DateTime debutprod, DateTime? finprod, int idusagerdebut, int idusagerfin)
                    {
                        IdFabricationProcedeDetail = idfabricationprocededetail;
                        IdFabricationProduit = idfabricationproduit;
                        IdProcedeFabrication = idprocede;
                        DebutProduction = debutprod;
                        FinProduction = finprod;
                        IdUsagerDebut = idusagerdebut;
                        IdUsagerFin = idusagerfin;
                    }

                    /// <summary>
                    /// Ajout d'un enregistrement détail d'un procédé de fabrication dans la table produit_fabrication_procede_detail
                    /// </summary>
                    /// <param name="commande">Commande PDV</param>
                    public void Insert(MySqlCommand commande)
                    {
                        // DateTime.MinValue is treated as "not finished yet" and stored as NULL,
                        // so an open session can be passed in without a nullable value.
                        if (FinProduction == DateTime.MinValue) FinProduction = null;
                        commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                        commande.Parameters.Add("@idprocede_fabrication", MySqlDbType.Int32).Value = IdProcedeFabrication;
                        commande.Parameters.Add("@debut", MySqlDbType.DateTime).Value = DebutProduction;
                        commande.Parameters.Add("@fin", MySqlDbType.DateTime).Value = FinProduction;
                        commande.Parameters.Add("@idusagerdebut", MySqlDbType.Int32).Value = IdUsagerDebut;
                        // IdUsagerFin is an int and is written as is, so an open session stores 0
                        // here rather than NULL.
                        commande.Parameters.Add("@idusagerfin", MySqlDbType.Int32).Value = IdUsagerFin;
                        // The leading null lets the database assign the auto-increment id. The
                        // value list follows the table's column order: product list, step, start,
                        // end, start user, end user. A change in the column order would shift the
                        // data.
                        commande.CommandText = "insert into produit_fabrication_procede_detail values(null,@idfabrication_produit,@idprocede_fabrication, @debut, @fin,@idusagerdebut, @idusagerfin);";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }

                    /// <summary>
                    /// Met à jour les informations de l'enregistrement détail d'un procédé de fabrication
                    /// </summary>
                    /// <param name="commande">Commande de la table produit_fabrication_procede_detail</param>
                    public void Update(MySqlCommand commande)
                    {
                        // Only the end time and the closing user are changed. The start of the
                        // session and its owner stay fixed once inserted.
                        commande.Parameters.Add("@idproduit_fabrication_procede_detail", MySqlDbType.Int32).Value = IdFabricationProcedeDetail;
                        // Unlike Insert, MinValue is not converted here, so FinProduction should
                        // be null or a real end time before calling this.
                        commande.Parameters.Add("@fin", MySqlDbType.DateTime).Value = FinProduction;
                        commande.Parameters.Add("@idusagerfin", MySqlDbType.Int32).Value = IdUsagerFin;

                        commande.CommandText = "update produit_fabrication_procede_detail set fin_production = @fin, idusager_fin = @idusagerfin where idproduit_fabrication_procede_detail = @idproduit_fabrication_procede_detail;";
                        commande.ExecuteNonQuery();
                        commande.Parameters.Clear();
                    }

                }
                #endregion

            }

            #region "Commentaire sur le procédé de fab"
            /// <summary>
            /// One line in the history of a manufactured product: who did what at which station,
            /// with an optional free comment and quantity.
            /// </summary>
            public class Commentaire
            {
                #region Enumeration
                /// <summary>
                /// The numeric value of each member is what gets stored in the action column. Add
                /// new members only at the end: inserting or reordering them would change the
                /// meaning of rows already saved.
                /// </summary>
                public enum Action
                {
                    assignationposte,
                    assignationsoustraitance,
                    debutfabrication,
                    finfabrication,
                    pausefabrication,
                    problemesignale,
                    problemeapprouve,
                    modificationqteproduite,
                    approbationfabrication,
                    soustraitancecomplete,
                    soustraitanceannule,
                    fabricationterminee,
                    commentairemodifie
                }
                #endregion

                /// <summary>
                /// Identifiant de l'enregistrement (Null = a être ajouté)
                /// </summary>
                public int IdCommentaire { get; set; }
                /// <summary>
                /// Identifiant de la liste de fabrication du produit
                /// </summary>
                public int IdFabricationProduit { get; set; }
                /// <summary>
                /// Identifiant de l'usager ayant crée le commentaire
                /// </summary>
                public int IdUsager { get; set; }
                /// <summary>
                /// Identifiant du poste de fabrication
                /// </summary>
                public int IdPosteFabrication { get; set; }
                /// <summary>
                /// Date de création commentaire
                /// </summary>
                public DateTime Date { get; set; }
                /// <summary>
                /// Commentaire/Détail action
                /// </summary>
                public string Detail { get; set; }
                /// <summary>
                /// Action poséé par l'usager ci-présente
                /// </summary>
                public Action ActionPosee { get; set; }
                /// <summary>
                /// Quantité produite associée à l'action poséé
                /// </summary>
                public decimal? QteProduite { get; set; }

                /// <summary>
                /// Constructeur de commentaire
                /// </summary>
                /// <param name="idcommentaire">Identifiant de l'enregistrement (Null = a être ajouté)</param>
                /// <param name="idfabricationproduit">Identifiant de la liste de fabrication du produit</param>
                /// <param name="idusager">Identifiant de l'usager ayant crée le commentaire</param>
                /// <param name="idpostefabrication">Identifiant du poste de fabrication</param>
                /// <param name="date">Date de création commentaire</param>
                /// <param name="detail">Commentaire/Détail action</param>
                /// <param name="actionposee">Action poséé par l'usager ci-présente</param>
                /// <param name="qteproduire">Quantité produite associée à l'action poséé</param>
                public Commentaire(int idcommentaire, int idfabricationproduit, int idusager, int idpostefabrication, DateTime date, string detail, Action actionposee, decimal? qteproduire)
                {
                    IdCommentaire = idcommentaire;
                    IdFabricationProduit = idfabricationproduit;
                    IdUsager = idusager;
                    IdPosteFabrication = idpostefabrication;
                    Date = date;
                    Detail = detail;
                    ActionPosee = actionposee;
                    QteProduite = qteproduire;
                }

                #region Attributs complémentaires
                /// <summary>
                /// Description du poste de fabrication (attribut complémentaire)
                /// </summary>
                public string PosteFabrication { get; set; }
                /// <summary>
                /// Nom de l'usager (attribut complémentaire)
                /// </summary>
                public string NomUsager { get; set; }
                /// <summary>
                /// Date de création en format string yyyy-MM-dd HH:mm (attribut complémentaire)
                /// </summary>
                public string StrDateCreation { get; set; }
                /// <summary>
                /// Description de l'action posée (attribut complémentaire)
                /// </summary>
                public string ActionToString { get; set; }
                #endregion

                #region Méthodes
                /// <summary>
                /// Insert le commentaire dans la table produit_fabrication_commentaire
                /// </summary>
                /// <param name="commande">Commande DCR</param>
                public void Insert(MySqlCommand commande)
                {
                    // A missing, zero or negative quantity is stored as NULL. A null QteProduite
                    // stays null, because a lifted comparison with null is false. For example, 0
                    // or -2 becomes NULL and 3.5 is kept.
                    if (QteProduite <= 0) QteProduite = null;

                    commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@idpostefabrication", MySqlDbType.Int32).Value = IdPosteFabrication;
                    commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                    commande.Parameters.Add("@detail", MySqlDbType.String).Value = Detail;
                    // The enum is stored as its underlying number. For example, debutfabrication
                    // is 2 and commentairemodifie is 12.
                    commande.Parameters.Add("@action", MySqlDbType.Int32).Value = Convert.ToInt16(ActionPosee);
                    commande.Parameters.Add("@qteproduite", MySqlDbType.Decimal).Value = QteProduite;
                    // The first null lets the database assign idcommentaire, so IdCommentaire is
                    // ignored on insert and is not read back afterwards.
                    commande.CommandText = "insert into produit_fabrication_commentaire values(null,@idfabrication_produit, @idusager, @idpostefabrication,@date, @detail, @action, @qteproduite);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Retire le commentaire dans la table produit_fabrication_commentaire
                /// </summary>
                /// <param name="commande">Commande DCR</param>
                public void Delete(MySqlCommand commande)
                {
                    // Rows are removed only by their id. An IdCommentaire of 0 from an object that
                    // was never inserted matches nothing.
                    commande.Parameters.Add("@idcommentaire", MySqlDbType.Int32).Value = IdCommentaire;
                    commande.CommandText = "delete from produit_fabrication_commentaire where idcommentaire = @idcommentaire;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                #endregion
                #region Utilitaires
                /// <summary>
                /// Convertit l'énumération Action en string (en langue demandée)
                /// </summary>
                /// <param name="isAnglais">Bool anglais (true = en anglais, false = en français)</param>
                /// <param name="action">Enumeration action</param>
                /// <returns>string de l'énumération en fonction de langue</returns>
                public static string ActionPoseeToString(bool isAnglais, Commentaire.Action action)
                {
                    // Each action has one English and one French label. An action value outside
                    // the enum falls to default and gives an empty string, so a new member must
                    // also be added here to get a label.
                    switch (action)
                    {
                        case Action.assignationposte: return isAnglais ? "Assignment to manufacturing station" : "Assignation poste de fabrication";
                        case Action.assignationsoustraitance: return isAnglais ? "Assigned to subcontracting" : "Assigné en sous-traitance";
                        case Action.debutfabrication: return isAnglais ? "Start of production" : "Début fabrication";
                        case Action.finfabrication: return isAnglais ? "End of production" : "Fin de fabrication";
                        case Action.pausefabrication: return isAnglais ? "Production break" : "Pause fabrication";
                        case Action.problemesignale: return isAnglais ? "Reported issue" : "Problème signalé";
                        case Action.problemeapprouve: return isAnglais ? "Issue resolved" : "Problème résolu";
                        case Action.modificationqteproduite: return isAnglais ? "Modified quantity produced" : "Quantité produite modifiée";
                        case Action.approbationfabrication: return isAnglais ? "Approved production" : "Fabrication approuvée";
                        case Action.soustraitancecomplete: return isAnglais ? "Subcontracting completed" : "Sous-traitance complétée";
                        case Action.soustraitanceannule: return isAnglais ? "Subcontracting canceled" : "Sous-traitance annulée";
                        case Action.fabricationterminee: return isAnglais ? "Production completed" : "Fabrication terminée";
                        case Action.commentairemodifie: return isAnglais ? "Comment edited" : "Commentaire modifié";
                        default: return String.Empty;
                    }
                }
                #endregion
            }
            #endregion

            /// <summary>
            /// A stock/location allocation for one manufacturing list. The row is identified by
            /// list, stock, location and allocation type together, so the same stock can appear
            /// once as an input and again as an output.
            /// </summary>
            public class StockLocalisation
            {
                /// <summary>
                /// Identifiant de la liste de fabrication du produit
                /// </summary>
                public int IdFabricationProduit { get; set; }
                /// <summary>
                /// Identifiant stock
                /// </summary>
                public int IdStock { get; set; }
                /// <summary>
                /// [Opt] Identifiant localisation (optionnel)
                /// </summary>
                public int IdLocalisation { get; set; }
                /// <summary>
                /// Quantité (compatible UM Primaire en fonction de l'enregistrement dans table produit_fabrication_stocklocalisation)
                /// </summary>
                public decimal Quantite { get; set; }
                /// <summary>
                /// Enumération type d'allocation de fabrication
                /// </summary>
                public enum Type
                {
                    /// <summary>
                    /// Stored as an integer: intrant 0, extrant 1, produitPrincipal 2. The order
                    /// must stay the same for rows already written.
                    /// </summary>
                    intrant = 0,
                    extrant,
                    produitPrincipal
                }
                /// <summary>
                /// Type d'allocation dans fabrication (Intrant, Extrant ou Produit principal)
                /// </summary>
                public Type TypeAllocation { get; set; }
                /// <summary>
                /// Indique si le stock/localisation est utilisé pour une transaction (s'il est utilisé par une transaction)
                /// </summary>
                public bool PourTransaction { get; set; }

                /// <summary>
                /// Constructeur du stock/localisation associé à une fabrication
                /// </summary>
                /// <param name="idfabricationproduit">Identifiant de la liste de fabrication du produit</param>
                /// <param name="idstock">Identifiant stock</param>
                /// <param name="idloc">Identifiant localisation</param>
                /// <param name="qte">Quantité Stock/Localisation</param>
                /// <param name="type">Type d'usage Stock/LOC par rapport à la fabrication (Intrant, Extrant, Produit Principal)</param>
                /// <param name="pourTransaction">Indique si le stock/LOC est utilisé par une transaction ou non</param>
                public StockLocalisation(int idfabricationproduit, int idstock, int idloc, decimal qte, Type type, bool pourTransaction)
                {
                    IdFabricationProduit = idfabricationproduit;
                    IdStock = idstock;
                    IdLocalisation = idloc;
                    Quantite = qte;
                    TypeAllocation = type;
                    PourTransaction = pourTransaction;
                }

                /// <summary>
                /// [Attr] Code du produit associé au Stock (sert pour récupérer la quantité nécessaire pour fabriquer le produit demandé)
                /// </summary>
                public string CodeProduit { get; set; }
                /// <summary>
                /// [Attr] Description du produit associé au Stock (sert pour récupérer la quantité nécessaire pour fabriquer le produit demandé)
                /// </summary>
                public string DescriptionProduit { get; set; }
                /// <summary>
                /// [Attr] Localisation de l'emplacement
                /// </summary>
                public string Localisation { get; set; }
                /// <summary>
                /// [Attr] Numéro du stock
                /// </summary>
                public string NumeroStock { get; set; }
                /// <summary>
                /// [Attr] Code UM du produit associé au Stock (sert pour récupérer la quantité nécessaire pour fabriquer le produit demandé)
                /// </summary>
                public string CodeUM { get; set; }
                /// <summary>
                /// [Attr] Identifiant du produit associé au Stock
                /// </summary>
                public int IdProduit { get; set; }
                /// <summary>
                /// [Attr] Identifiant catégorie du produit associé au Stock
                /// </summary>
                public int IdCategorie { get; set; }
                /// <summary>
                /// [Attr] Identifiant ligne transaction Vente OU Transfert associé au Stock (sert pour localiser manuellement l'intrant utilisé dans le processus de fabrication à partir d'une facture)
                /// </summary>
                public int IdLigneTransaction { get; set; }
                /// <summary>
                /// Procédure d'insertion du stock/localisation associés à un enregistrement de liste de fabrication produit dans la table produit_fabrication_stocklocalisation
                /// </summary>
                /// <param name="commande">Commande SYS</param>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                    commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = IdStock;
                    // Location 0 is written as a real value and not as NULL, so "no location" rows
                    // are matched with idlocalisation = 0, as in UpdateIdLocZero.
                    commande.Parameters.Add("@idlocalisation", MySqlDbType.Int32).Value = IdLocalisation;
                    commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                    commande.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)TypeAllocation;
                    commande.Parameters.Add("@pourtransaction", MySqlDbType.Int16).Value = Convert.ToInt16(PourTransaction);
                    // There is no auto-increment column: the value list maps directly onto the
                    // table's columns in order.
                    commande.CommandText = "insert into produit_fabrication_stocklocalisation values(@idfabrication_produit, @idstock, @idlocalisation, @qte, @type, @pourtransaction);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Mise à jour de la quantité du stock/localisation associés à un enregistrement de liste de fabrication produit dans la table produit_fabrication_stocklocalisation
                /// </summary>
                /// <param name="commande">Commande SYS</param>
                public void Update(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                    commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = IdStock;
                    commande.Parameters.Add("@idlocalisation", MySqlDbType.Int32).Value = IdLocalisation;
                    commande.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)TypeAllocation;
                    commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                    commande.Parameters.Add("@pourtransaction", MySqlDbType.Int16).Value = Convert.ToInt16(PourTransaction);
                    // The quantity and the transaction flag are the only columns changed. The four
                    // key columns must match an existing row exactly, or nothing is updated.
                    commande.CommandText = "update produit_fabrication_stocklocalisation set quantite = @qte,pour_transaction = @pourtransaction " +
                                           "where idfabrication_produit = @idfabrication_produit and idstock = @idstock and idlocalisation = @idlocalisation and type = @type ;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Mise à jour de la quantité du stock/localisation associés à un enregistrement de liste de fabrication produit dans la table produit_fabrication_stocklocalisation
                /// où l'identifiant de localisation est nul
                /// </summary>
                /// <param name="commande">Commande SYS</param>
                public void UpdateIdLocZero(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                    commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = IdStock;
                    commande.Parameters.Add("@idlocalisation", MySqlDbType.Int32).Value = IdLocalisation;
                    commande.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)TypeAllocation;
                    commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                    // This gives a location to a row that was saved without one, matching on
                    // location 0 and writing IdLocalisation in its place. It also replaces the
                    // quantity. If IdLocalisation is still 0, only the quantity changes.
                    commande.CommandText = "update produit_fabrication_stocklocalisation set quantite = @qte,idlocalisation = @idlocalisation " +
                                           "where idfabrication_produit = @idfabrication_produit and idstock = @idstock and idlocalisation = 0 and type = @type ;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Mise à jour de l'Id Stock du stock/localisation associés à un enregistrement de liste de fabrication produit dans la table produit_fabrication_stocklocalisation
                /// </summary>
                /// <param name="commande">Commande SYS</param>
                public void UpdateIdStock(MySqlCommand commande, int nouveauidstock)
                {
                    commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                    commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = IdStock;
                    commande.Parameters.Add("@nouveauidstock", MySqlDbType.Int32).Value = nouveauidstock;
                    commande.Parameters.Add("@idlocalisation", MySqlDbType.Int32).Value = IdLocalisation;
                    commande.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)TypeAllocation;
                    // @qte is bound but not used by this statement.
                    commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                    // The stock id is part of the row key. The old IdStock is used to find the
                    // row, and the object is switched to the new id only after the statement
                    // succeeds.
                    commande.CommandText = "update produit_fabrication_stocklocalisation set idstock = @nouveauidstock " +
                                           "where idfabrication_produit = @idfabrication_produit and idstock = @idstock and idlocalisation = @idlocalisation and type = @type ;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    // This is assigned last, so if ExecuteNonQuery throws, the object still holds
                    // the id that matches the database row.
                    IdStock = nouveauidstock;
                }

                /// <summary>
                /// Supprime le stock/localisation associés à un enregistrement de liste de fabrication produit dans la table produit_fabrication_stocklocalisation
                /// </summary>
                /// <param name="commande">Commande SYS</param>
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = IdFabricationProduit;
                    commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = IdStock;
                    commande.Parameters.Add("@idlocalisation", MySqlDbType.Int32).Value = IdLocalisation;
                    commande.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)TypeAllocation;
                    // All four key parts are required, so only the allocation of this one type and
                    // location is removed.
                    commande.CommandText = "delete from produit_fabrication_stocklocalisation " +
                                           "where idfabrication_produit = @idfabrication_produit and idstock = @idstock and idlocalisation = @idlocalisation and type = @type;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }

            public partial class SousTraitant
            {
                /// <summary>
                /// Identifiant enregistrement
                /// </summary>
                public int IdFabricationSousTraitant { get; set; }
                /// <summary>
                /// Id Fournisseur service
                /// </summary>
                public int IdFournisseurService { get; set; }
                /// <summary>
                /// Date de début des travaux
                /// </summary>
                public DateTime DebutTravaux { get; set; }
                /// <summary>
                /// Date de fin des travaux
                /// </summary>
                public DateTime FinTravaux { get; set; }
                /// <summary>
                /// [Opt] Commentaire des travaux
                /// </summary>
                public string Commentaire { get; set; }
                /// <summary>
                /// [Opt] Id succursale de destination (si null si on doit expedier au client)
                /// </summary>
                public int IdSuccursaleDestination { get; set; }
                /// <summary>
                /// Indique si fournisseur doit envoyer les produits au client (true = Expedier au client; false = Expedier à IdSuccursaleDestination)
                /// </summary>
                public bool ExpedieAuClient { get; set; }
                /// <summary>
                /// Id Usager création enregistrement
                /// </summary>
                public int IdUsagerCreation { get; set; }

                /// <summary>
                /// Constructeur d'enregistrement de liste de fabrication pour la table produit_fabrication_soustraitant
                /// </summary>
                /// <param name="idFabricationSousTraitant">Id enregistrement</param>
                /// <param name="idFournisseurService">Id Fournisseur service</param>
                /// <param name="debutTravaux">Date de début des travaux</param>
                /// <param name="finTravaux">Date de fin des travaux</param>
                /// <param name="commentaire">[Opt] Commentaire des travaux</param>
                /// <param name="idsuccdestination">[Opt] Id succursale de destination (mettre à null si on doit expedier au client)</param>
                /// <param name="expedieclient">Expedier au client = true(ou null si on doit expedier à idsuccdestination); Expedier à idsuccdestination = false</param>
                /// <param name="idusagercreation">Id Usager création enregistrement</param>
                public SousTraitant(int idFabricationSousTraitant, int idFournisseurService, DateTime debutTravaux, DateTime finTravaux, string commentaire, int idsuccdestination, bool expedieclient, int idusagercreation)
                {
                    IdFabricationSousTraitant = idFabricationSousTraitant;
                    IdFournisseurService = idFournisseurService;
                    DebutTravaux = debutTravaux;
                    FinTravaux = finTravaux;
                    Commentaire = commentaire;
                    IdSuccursaleDestination = idsuccdestination;
                    ExpedieAuClient = expedieclient;
                    IdUsagerCreation = idusagercreation;
                }

                /// <summary>
                /// Ajout d'un enregistrement de fabrication en sous-traitance dans la table produit_fabrication_soustraitant
                /// </summary>
                /// <param name="commande">Commande DCR</param>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idfournisseur_service", MySqlDbType.Int32).Value = IdFournisseurService;
                    // Only the date part is sent, because the start and end columns are dates
                    // without a time.
                    commande.Parameters.Add("@debut_travaux", MySqlDbType.Date).Value = DebutTravaux;
                    commande.Parameters.Add("@fin_travaux", MySqlDbType.Date).Value = FinTravaux;
                    // A null comment is sent explicitly as DBNull.Value. Every other value here is
                    // non-nullable and is written as is.
                    commande.Parameters.Add("@commentaire", MySqlDbType.MediumText).Value = Commentaire ?? (object)DBNull.Value;
                    // This is an int, so "no destination branch" reaches the database as 0, not
                    // NULL, even though the documentation above says null.
                    commande.Parameters.Add("@succursaledestination", MySqlDbType.Int32).Value = IdSuccursaleDestination;
                    commande.Parameters.Add("@expedieclient", MySqlDbType.Int16).Value = Convert.ToInt16(ExpedieAuClient);
                    commande.Parameters.Add("@idusagercreation", MySqlDbType.Int32).Value = IdUsagerCreation;
                    commande.CommandText = "INSERT INTO produit_fabrication_soustraitant " +
                                            "VALUES (NULL, @idfournisseur_service, @debut_travaux, @fin_travaux, @commentaire,@succursaledestination, @expedieclient,@idusagercreation);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    // LastInsertedId comes from the insert just run on this command's connection.
                    // The new id is copied into the object so a step can be linked to it through
                    // IdFabricationSousTraitance.
                    IdFabricationSousTraitant = Convert.ToInt32(commande.LastInsertedId);
                }

                /// <summary>
                /// Assigne une soustraitance de fabrication à un enregistrement de fabrication dont la valeur est 0 (aucune sous-traitance de fabrication)
                /// </summary>
                /// <param name="commande">Commande DCR</param>
                public void Update(MySqlCommand commande)
                {
                    // The record is found by its own id, so Insert, or an id loaded from the
                    // database, must have set IdFabricationSousTraitance first. With 0, no row
                    // matches.
                    commande.Parameters.Add("@idfabrication_soustraitant", MySqlDbType.Int32).Value = IdFabricationSousTraitant;
                    commande.Parameters.Add("@idfournisseur_service", MySqlDbType.Int32).Value = IdFournisseurService;
                    commande.Parameters.Add("@debut_travaux", MySqlDbType.Date).Value = DebutTravaux;
                    commande.Parameters.Add("@fin_travaux", MySqlDbType.Date).Value = FinTravaux;
                    commande.Parameters.Add("@commentaire", MySqlDbType.MediumText).Value = Commentaire ?? (object)DBNull.Value;
                    commande.Parameters.Add("@succursaledestination", MySqlDbType.Int32).Value = IdSuccursaleDestination;
                    commande.Parameters.Add("@expedieclient", MySqlDbType.Int16).Value = Convert.ToInt16(ExpedieAuClient);
                    // IdUsagerCreation is never changed here, so the creating user stays the one
                    // recorded at insert.
                    commande.CommandText = "UPDATE produit_fabrication_soustraitant " +
                                           "SET idfournisseur_service = @idfournisseur_service,debut_travaux = @debut_travaux, fin_travaux = @fin_travaux, commentaire = @commentaire," +
                                           "idsuccursale_destination = @succursaledestination, expedie_au_client = @expedieclient " +
                                           "WHERE idfabrication_soustraitant = @idfabrication_soustraitant;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }
        }
        #endregion

    }

}
