/*
 * Maps one row of the transactions_detail_commande_client table to an object and writes it back
 * with parameterized MySqlConnector commands. Insert, Update and Delete each come in two forms.
 * One builds its own Connexion from an optional database and address, then opens and closes the
 * connection around a single statement. The other runs on a command supplied by the caller, whose
 * connection must already be open. Before Insert or Update writes, zero ids, empty strings and
 * DateTime.MinValue dates on the object are set to null, and booleans are sent as 0 or 1. Each
 * method clears the command's parameters after the statement runs.
 */
using System;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            /// <summary>
            /// Holds the customer-order part of one transaction line. Update finds its row by
            /// IdLigneTransaction together with IdDetailCommandeClient. Delete uses
            /// IdLigneTransaction alone.
            /// </summary>
            public class CommandeClient
            {
                #region Proprietes

                /// <summary>
                /// Delete matches only this value, so deleting removes every row with this line id,
                /// whatever its detail id.
                /// </summary>
                public int IdLigneTransaction { get; set; }
                public int IdDetailCommandeClient { get; set; }
                /// <summary>
                /// Sent as a MySQL Decimal parameter and written by both Insert and Update.
                /// </summary>
                public decimal QteACommander { get; set; }
                /// <summary>
                /// Like the other bool flags here, this is stored as an Int16: 1 for true and 0 for
                /// false.
                /// </summary>
                public bool Avisera { get; set; }
                /// <summary>
                /// Only Insert writes this value. Update's statement has no date_requise column, so
                /// changing this property after insertion does not change the stored row. Being
                /// non-nullable, it is never converted to null; DateTime.MinValue is sent as is.
                /// </summary>
                public DateTime DateRequise { get; set; }
                public bool DemandeAjustement { get; set; }
                
                /// <summary>
                /// Nullable. Insert and Update turn 0 into null before sending it, so 0 and null
                /// end up stored the same way.
                /// </summary>
                public int? IdUsagerClient { get; set; }

                /// <summary>
                /// An empty string is replaced with null before writing. A string of spaces is not
                /// empty and is written as given.
                /// </summary>
                public string NomUsagerClient { get; set; }

                /// <summary>
                /// Same rule as the name: an empty string becomes null before Insert or Update.
                /// </summary>
                public string Courriel { get; set; }

                /// <summary>
                /// An empty string becomes null before writing.
                /// </summary>
                public string ModeLivraison { get; set; }
                /// <summary>
                /// DateTime.MinValue counts as "no date" here and is replaced with null before
                /// writing.
                /// </summary>
                public DateTime? DateDemandeAjustement { get; set; }
                public bool DemandeAnnulation { get; set; }
                /// <summary>
                /// An empty string becomes null before writing.
                /// </summary>
                public string CommentaireDetaillant { get; set; }

                public bool AjustementApprouve { get; set; }
                public bool AnnulationApprouve { get; set; }
                /// <summary>
                /// A value of 0 becomes null before writing, the same as IdUsagerClient.
                /// </summary>
                public int? IdUsagerApprouve { get; set; }
                /// <summary>
                /// DateTime.MinValue becomes null before writing.
                /// </summary>
                public DateTime? DateApprouve { get; set; }
                /// <summary>
                /// Only Insert writes this value. Update's statement does not touch idtransaction,
                /// so the stored row keeps its original value.
                /// </summary>
                public int IdTransaction { get; set; }
                /// <summary>
                /// Unlike the other strings, an empty unit is not converted to null and is sent as
                /// an empty string.
                /// </summary>
                public string UniteMesure { get; set; }
                #endregion Proprietes

                #region Constructeur

                /// <summary>
                /// Copies each argument into its property with no checks. The zero, empty and
                /// MinValue conversions happen only when Insert or Update runs. The argument order
                /// is the same as the placeholder order in Insert's values list.
                /// </summary>
                public CommandeClient(int idlignetransac, int iddetailcommande, decimal qtecommande, bool avisera, DateTime daterequise, bool demandeajustement, int? idusager, string nomuser, string courriel, string modelivraison, DateTime? dateAjustement, bool demandeannulation, string commentaire,
                    bool ajustementapprouve, bool annulationapprouve, int? idusagerapprouve, DateTime? dateapprouve, int idtransaction, string unitedemesure)
                {
                    IdLigneTransaction = idlignetransac;
                    IdDetailCommandeClient = iddetailcommande;
                    QteACommander = qtecommande;
                    Avisera = avisera;
                    DateRequise = daterequise;
                    DemandeAjustement = demandeajustement;
                    IdUsagerClient = idusager;
                    NomUsagerClient = nomuser;
                    Courriel = courriel;
                    ModeLivraison = modelivraison;
                    DateDemandeAjustement = dateAjustement;
                    DemandeAnnulation = demandeannulation;
                    CommentaireDetaillant = commentaire;
                    AjustementApprouve = ajustementapprouve;
                    AnnulationApprouve = annulationapprouve;
                    IdUsagerApprouve = idusagerapprouve;
                    DateApprouve = dateapprouve;
                    IdTransaction = idtransaction;
                    UniteMesure = unitedemesure;
            }

                #endregion Constructeur

                #region Methodes

                /// <summary>
                /// Inserts this row using its own connection. database and address default to null
                /// and are passed unchanged to Connexion, which decides what null selects.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    // These conversions change this object itself, so after the call a property
                    // that was 0, empty or MinValue reads back as null. Example: IdUsagerClient =
                    // 0 becomes null here. A property that is already null stays null, because
                    // null == 0 is false.
                    if (this.IdUsagerClient == 0) this.IdUsagerClient = null;
                    if (NomUsagerClient == string.Empty) NomUsagerClient = null;
                    if (Courriel == string.Empty) Courriel = null;
                    if (ModeLivraison == string.Empty) ModeLivraison = null;
                    // For a null value the lifted comparison is false, so only an actual MinValue
                    // is replaced.
                    if (DateDemandeAjustement == DateTime.MinValue) DateDemandeAjustement = null;
                    if (CommentaireDetaillant == string.Empty) CommentaireDetaillant = null;
                    if (this.IdUsagerApprouve == 0) this.IdUsagerApprouve = null;
                    if (DateApprouve == DateTime.MinValue) DateApprouve = null;

                    using (Connexion connexion = new Connexion(database, address))
                    {
                        // Parameters are added to this command by name, and each name must match a
                        // placeholder in CommandText.
                        MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;
                        commande.Parameters.Add("@idDetailCommande", MySqlConnector.MySqlDbType.Int32).Value = IdDetailCommandeClient;
                        commande.Parameters.Add("@qtecomm", MySqlConnector.MySqlDbType.Decimal).Value = QteACommander;
                        // Convert.ToInt16 turns true into 1 and false into 0 for the Int16
                        // parameter.
                        commande.Parameters.Add("@avisera", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(Avisera);
                        commande.Parameters.Add("@dateRequise", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;
                        commande.Parameters.Add("@demandeAjustement", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(DemandeAjustement);
                        commande.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = IdUsagerClient;
                        commande.Parameters.Add("@nomusager", MySqlConnector.MySqlDbType.String).Value = NomUsagerClient;
                        commande.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = Courriel;
                        commande.Parameters.Add("@modelivraison", MySqlConnector.MySqlDbType.String).Value = ModeLivraison;
                        commande.Parameters.Add("@dateAjustement", MySqlConnector.MySqlDbType.DateTime).Value = DateDemandeAjustement;
                        commande.Parameters.Add("@demandeAnnulation", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(DemandeAnnulation);
                        commande.Parameters.Add("@commentaire", MySqlConnector.MySqlDbType.String).Value = CommentaireDetaillant;
                        commande.Parameters.Add("@ajustementapprouve", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(AjustementApprouve);
                        commande.Parameters.Add("@annulationapprouve", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(AnnulationApprouve);
                        commande.Parameters.Add("@idusagerapprouve", MySqlConnector.MySqlDbType.Int32).Value = IdUsagerApprouve;
                        commande.Parameters.Add("@dateapprouve", MySqlConnector.MySqlDbType.DateTime).Value = DateApprouve;
                        commande.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32).Value = IdTransaction;
                        commande.Parameters.Add("@unitemesure", MySqlConnector.MySqlDbType.String).Value = UniteMesure;

                        // There is no column list, so the 19 placeholders are bound by position.
                        // Their order and count must match the table's columns. Inserting or
                        // moving a placeholder shifts every value after it into a different
                        // column.
                        commande.CommandText = "insert into transactions_detail_commande_client values(@idLigneTransac, @idDetailCommande,@qtecomm,@avisera,@dateRequise,@demandeAjustement,@idusager,@nomusager,@courriel,@modelivraison,@dateAjustement,@demandeAnnulation,@commentaire,@ajustementapprouve,@annulationapprouve,@idusagerapprouve,@dateapprouve,@idTransaction,@unitemesure);";
                        // The connection opens only after every parameter and the text are set,
                        // and it closes right after the single statement.
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        // If ExecuteNonQuery throws, neither Close nor Clear runs and the
                        // exception passes out through the using block.
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Version for a command the caller manages. It neither opens nor closes the
                /// connection, so the caller must open it first and can run several statements on
                /// the same command in turn.
                /// </summary>
                public void Insert(MySqlConnector.MySqlCommand commande)
                {
                    // Same null conversions as the other Insert, and they also change this
                    // object's properties.
                    if (this.IdUsagerClient == 0) this.IdUsagerClient = null;
                    if (NomUsagerClient == string.Empty) NomUsagerClient = null;
                    if (Courriel == string.Empty) Courriel = null;
                    if (ModeLivraison == string.Empty) ModeLivraison = null;
                    if (DateDemandeAjustement == DateTime.MinValue) DateDemandeAjustement = null;
                    if (CommentaireDetaillant == string.Empty) CommentaireDetaillant = null;
                    if (this.IdUsagerApprouve == 0) this.IdUsagerApprouve = null;
                    if (DateApprouve == DateTime.MinValue) DateApprouve = null;

                    commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idDetailCommande", MySqlConnector.MySqlDbType.Int32).Value = IdDetailCommandeClient;
                    commande.Parameters.Add("@qtecomm", MySqlConnector.MySqlDbType.Decimal).Value = QteACommander;
                    commande.Parameters.Add("@avisera", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(Avisera);
                    commande.Parameters.Add("@dateRequise", MySqlConnector.MySqlDbType.DateTime).Value = DateRequise;
                    commande.Parameters.Add("@demandeAjustement", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(DemandeAjustement);
                    commande.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = IdUsagerClient;
                    commande.Parameters.Add("@nomusager", MySqlConnector.MySqlDbType.String).Value = NomUsagerClient;
                    commande.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = Courriel;
                    commande.Parameters.Add("@modelivraison", MySqlConnector.MySqlDbType.String).Value = ModeLivraison;
                    commande.Parameters.Add("@dateAjustement", MySqlConnector.MySqlDbType.DateTime).Value = DateDemandeAjustement;
                    commande.Parameters.Add("@demandeAnnulation", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(DemandeAnnulation);
                    commande.Parameters.Add("@commentaire", MySqlConnector.MySqlDbType.String).Value = CommentaireDetaillant;
                    commande.Parameters.Add("@ajustementapprouve", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(AjustementApprouve);
                    commande.Parameters.Add("@annulationapprouve", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(AnnulationApprouve);
                    commande.Parameters.Add("@idusagerapprouve", MySqlConnector.MySqlDbType.Int32).Value = IdUsagerApprouve;
                    commande.Parameters.Add("@dateapprouve", MySqlConnector.MySqlDbType.DateTime).Value = DateApprouve;
                    commande.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32).Value = IdTransaction;
                    commande.Parameters.Add("@unitemesure", MySqlConnector.MySqlDbType.String).Value = UniteMesure;

                    commande.CommandText = "insert into transactions_detail_commande_client values(@idLigneTransac, @idDetailCommande,@qtecomm,@avisera,@dateRequise,@demandeAjustement,@idusager,@nomusager,@courriel,@modelivraison,@dateAjustement,@demandeAnnulation,@commentaire,@ajustementapprouve,@annulationapprouve,@idusagerapprouve,@dateapprouve,@idTransaction,@unitemesure);";
                    // Runs on whatever connection and transaction the caller has attached to the
                    // command.
                    commande.ExecuteNonQuery();
                    // Clearing keeps the caller's next statement from inheriting these parameters.
                    // Without it, a second call would add another @idLigneTransac next to the old
                    // one. If execution throws, the parameters stay on the caller's command.
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Rewrites the changeable columns of the stored row using its own connection.
                /// date_requise and idtransaction are not in the statement, and the two ids only
                /// locate the row.
                /// </summary>
                public void Update(string database = null, string address = null)
                {
                    // Same null conversions as Insert, applied before the parameters are built.
                    if (this.IdUsagerClient == 0) this.IdUsagerClient = null;
                    if (NomUsagerClient == string.Empty) NomUsagerClient = null;
                    if (Courriel == string.Empty) Courriel = null;
                    if (ModeLivraison == string.Empty) ModeLivraison = null;
                    if (DateDemandeAjustement == DateTime.MinValue) DateDemandeAjustement = null;
                    if (CommentaireDetaillant == string.Empty) CommentaireDetaillant = null;
                    if (this.IdUsagerApprouve == 0) this.IdUsagerApprouve = null;
                    if (DateApprouve == DateTime.MinValue) DateApprouve = null;

                    using (Connexion connexion = new Connexion(database, address))
                    {
                        MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;

                        commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;
                        // The row is matched on the line id and the detail id together.
                        commande.Parameters.Add("@idDetailCommande", MySqlConnector.MySqlDbType.Int32).Value = IdDetailCommandeClient;
                        // No @dateRequise or @idTransaction parameter is added, because neither
                        // appears in the set list below.
                        commande.Parameters.Add("@qtecomm", MySqlConnector.MySqlDbType.Decimal).Value = QteACommander;
                        commande.Parameters.Add("@avisera", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(Avisera);
                        commande.Parameters.Add("@demandeAjustement", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(DemandeAjustement);
                        commande.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = IdUsagerClient;
                        commande.Parameters.Add("@nomusager", MySqlConnector.MySqlDbType.String).Value = NomUsagerClient;
                        commande.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = Courriel;
                        commande.Parameters.Add("@modelivraison", MySqlConnector.MySqlDbType.String).Value = ModeLivraison;
                        commande.Parameters.Add("@dateAjustement", MySqlConnector.MySqlDbType.DateTime).Value = DateDemandeAjustement;
                        commande.Parameters.Add("@demandeAnnulation", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(DemandeAnnulation);
                        commande.Parameters.Add("@commentaire", MySqlConnector.MySqlDbType.String).Value = CommentaireDetaillant;
                        commande.Parameters.Add("@ajustementapprouve", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(AjustementApprouve);
                        commande.Parameters.Add("@annulationapprouve", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(AnnulationApprouve);
                        commande.Parameters.Add("@idusagerapprouve", MySqlConnector.MySqlDbType.Int32).Value = IdUsagerApprouve;
                        commande.Parameters.Add("@dateapprouve", MySqlConnector.MySqlDbType.DateTime).Value = DateApprouve;
                        commande.Parameters.Add("@unitemesure", MySqlConnector.MySqlDbType.String).Value = UniteMesure;

                        // If no row has both ids, the statement changes nothing and no error is
                        // raised. The affected-row count returned by ExecuteNonQuery is ignored.
                        commande.CommandText = "update transactions_detail_commande_client set qte_commande = @qtecomm," +
                            "avisera = @avisera," +
                            "demande_ajustement = @demandeAjustement," +
                            "idusager = @idusager," +
                            "nomusager = @nomusager," +
                            "courriel = @courriel," +
                            "mode_livraison = @modelivraison," +
                            "date_demande_ajustement = @dateAjustement," +
                            "demande_annulation = @demandeAnnulation," +
                            "commentaire_detaillant = @commentaire," +
                            "ajustement_approuve = @ajustementapprouve," +
                            "annulation_approuve = @annulationapprouve," +
                            "idusager_approuve = @idusagerapprouve," +
                            "date_approuve = @dateapprouve," +
                            "unite_mesure = @unitemesure" +
                            " where idlignetransaction = @idLigneTransac and iddetail_commande = @idDetailCommande;";
                        // The connection opens only after the text and parameters are ready, and
                        // it closes right after.
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Version of Update for a caller-managed command: the connection must already be
                /// open, and it is left open afterward.
                /// </summary>
                public void Update(MySqlConnector.MySqlCommand commande)
                {
                    // Same conversions as the other Update, applied to this object before binding.
                    if (this.IdUsagerClient == 0) this.IdUsagerClient = null;
                    if (NomUsagerClient == string.Empty) NomUsagerClient = null;
                    if (Courriel == string.Empty) Courriel = null;
                    if (ModeLivraison == string.Empty) ModeLivraison = null;
                    if (DateDemandeAjustement == DateTime.MinValue) DateDemandeAjustement = null;
                    if (CommentaireDetaillant == string.Empty) CommentaireDetaillant = null;
                    if (this.IdUsagerApprouve == 0) this.IdUsagerApprouve = null;
                    if (DateApprouve == DateTime.MinValue) DateApprouve = null;

                    commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idDetailCommande", MySqlConnector.MySqlDbType.Int32).Value = IdDetailCommandeClient;
                    commande.Parameters.Add("@qtecomm", MySqlConnector.MySqlDbType.Decimal).Value = QteACommander;
                    commande.Parameters.Add("@avisera", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(Avisera);
                    commande.Parameters.Add("@demandeAjustement", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(DemandeAjustement);
                    commande.Parameters.Add("@idusager", MySqlConnector.MySqlDbType.Int32).Value = IdUsagerClient;
                    commande.Parameters.Add("@nomusager", MySqlConnector.MySqlDbType.String).Value = NomUsagerClient;
                    commande.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = Courriel;
                    commande.Parameters.Add("@modelivraison", MySqlConnector.MySqlDbType.String).Value = ModeLivraison;
                    commande.Parameters.Add("@dateAjustement", MySqlConnector.MySqlDbType.DateTime).Value = DateDemandeAjustement;
                    commande.Parameters.Add("@demandeAnnulation", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(DemandeAnnulation);
                    commande.Parameters.Add("@commentaire", MySqlConnector.MySqlDbType.String).Value = CommentaireDetaillant;
                    commande.Parameters.Add("@ajustementapprouve", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(AjustementApprouve);
                    commande.Parameters.Add("@annulationapprouve", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(AnnulationApprouve);
                    commande.Parameters.Add("@idusagerapprouve", MySqlConnector.MySqlDbType.Int32).Value = IdUsagerApprouve;
                    commande.Parameters.Add("@dateapprouve", MySqlConnector.MySqlDbType.DateTime).Value = DateApprouve;
                    commande.Parameters.Add("@unitemesure", MySqlConnector.MySqlDbType.String).Value = UniteMesure;

                    commande.CommandText = "update transactions_detail_commande_client set qte_commande = @qtecomm," +
                        "avisera = @avisera," +
                        "demande_ajustement = @demandeAjustement," +
                        "idusager = @idusager," +
                        "nomusager = @nomusager," +
                        "courriel = @courriel," +
                        "mode_livraison = @modelivraison," +
                        "date_demande_ajustement = @dateAjustement," +
                        "demande_annulation = @demandeAnnulation," +
                        "commentaire_detaillant = @commentaire," +
                        "ajustement_approuve = @ajustementapprouve," +
                        "annulation_approuve = @annulationapprouve," +
                        "idusager_approuve = @idusagerapprouve," +
                        "date_approuve = @dateapprouve," +
                        "unite_mesure = @unitemesure" +
                        " where idlignetransaction = @idLigneTransac and iddetail_commande = @idDetailCommande;";
                    // The row count is ignored here as well, so the caller is not told when no row
                    // matched.
                    commande.ExecuteNonQuery();
                    // Cleared so the caller's command holds none of these parameters for its next
                    // statement.
                    commande.Parameters.Clear();
                }

                

                /// <summary>
                /// Deletes by line id only, without IdDetailCommandeClient, so every customer-order
                /// row under this line is removed. No null conversions run because only the key is
                /// sent.
                /// </summary>
                public void Delete(string database = null, string address = null)
                {
                    using (Connexion connexion = new Connexion(database, address))
                    {
                        MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;

                        // The only parameter this statement needs.
                        commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;

                        commande.CommandText = "delete from transactions_detail_commande_client where idlignetransaction = @idLigneTransac;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Version of Delete for a caller-managed command, with the same line-id-only
                /// match. The connection must be open and stays open.
                /// </summary>
                public void Delete(MySqlConnector.MySqlCommand commande)
                {
                    commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;

                    commande.CommandText = "delete from transactions_detail_commande_client where idlignetransaction = @idLigneTransac;";
                    commande.ExecuteNonQuery();
                    // Cleared so no leftover @idLigneTransac carries into the caller's next
                    // statement.
                    commande.Parameters.Clear();
                }
                #endregion Methodes
            }
        }
    }
}
