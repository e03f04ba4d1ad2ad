/*
 * Nested types of the partial Fournisseur class: enums used elsewhere for supplier and report
 * settings, and small record classes that each write themselves to a MySQL table. Every
 * persistence method follows the same path: take the command from a fresh Connexion, add typed
 * parameters from the object's properties, set the SQL text, open the connection, execute, close
 * and clear the parameters, with the using block disposing the Connexion. No state is shared
 * between calls, and each method reads only its own object's properties. CatalogueFournisseur adds
 * static helpers that map its FournisseurType enum to display text, to search text, and back from
 * a stored company name. Its write methods first empty Database for every type other than interne.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {
        /// <summary>
        /// Members have implicit values 0 to 4 in declaration order, so any code that stores or
        /// compares the numeric value depends on that order.
        /// </summary>
        public enum Type
        {
            achat,
            fournisseurService,
            divers,
            employe,
            transporteur
        }

        public enum TypeIdentification
        {
            numeroCompagnie,
            numeroNAS
        }

        /// <summary>
        /// Classe des réglages de rapport de fournisseur.
        /// </summary>
        public partial class RapportFournisseur
        {
            public enum Module
            {
                /// <summary>
                /// Lorsqu'on souhaite les réglages des transactions. 
                /// </summary>
                transaction,
                /// <summary>
                /// Lorsqu'on souhaite les réglages des dépôt.
                /// </summary>
                depot,
                /// <summary>
                /// Lorsqu'on souhaite les réglages des paiements.
                /// </summary>
                paiement,
                /// <summary>
                /// Lorsqu'on souhaite les réglages des soldes précédent.
                /// </summary>
                soldePrecedent
            }

            /// <summary>
            /// Type de rapport que l'on souhaite les réglages.
            /// </summary>
            public enum Rapports
            {
                ageDesComptes,
                etatDeCompte,
                releveFournisseur,
                listeDesFournisseurs,
                listeDesFactures,
                listeDesPaiements, 
                escomptesPermis,
                retenueContractuelle
            }

            public enum TriePar
            {
                numero, 
                nom, 
                cleTri,
                date, 
                reference
            }
        }


        /// <summary>
        /// One rate row of a supplier in fournisseur_s_taux_horaire. IdTauxHoraire keys Update and
        /// Delete, IdFournisseur is written only by Insert, and Description and Taux are the
        /// editable values.
        /// </summary>
        public class TauxHoraire
        {
            public int IdTauxHoraire { get; }
            public int IdFournisseur { get; }
            public string Description { get; set; }
            public decimal Taux { get; set; }

            /// <summary>
            /// Only the two ids are set here. Description stays null and Taux stays 0 until
            /// assigned, so callers set them before Insert or Update.
            /// </summary>
            public TauxHoraire(int idTauxHoraire, int idFourn)
            {
                this.IdTauxHoraire = idTauxHoraire;
                this.IdFournisseur = idFourn;
            }
            /// <summary>
            /// Inserts by column position: null for the first column, then supplier id, description
            /// and rate, so the table's column order must match. The id the database gives the new
            /// row is not read back, so IdTauxHoraire keeps the constructor value, and Update or
            /// Delete on this same object target that value.
            /// </summary>
            public void Insert()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                    lInsert.Parameters.Add("@descrip", MySqlDbType.String).Value = this.Description;
                    lInsert.Parameters.Add("@taux", MySqlDbType.Decimal).Value = this.Taux;

                    lInsert.CommandText = "insert into fournisseur_s_taux_horaire values(null, @idFourn, @descrip, @taux);";
                    // The connection is opened only after parameters and text are set, and closed
                    // right after the execute. If ExecuteNonQuery throws, the close and clear are
                    // skipped, leaving cleanup to the disposal of Connexion at the end of the
                    // using block.
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }
            /// <summary>
            /// Rewrites description and taux_horaire of the row whose key equals IdTauxHoraire; the
            /// supplier id is not changed. If no row has that key, nothing is updated and no error
            /// is raised, since ExecuteNonQuery just affects zero rows.
            /// </summary>
            public void Update()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTauxHoraire;
                    lInsert.Parameters.Add("@descrip", MySqlDbType.String).Value = this.Description;
                    lInsert.Parameters.Add("@taux", MySqlDbType.Decimal).Value = this.Taux;

                    lInsert.CommandText = "update fournisseur_s_taux_horaire set description = @descrip, taux_horaire = @taux where idfournisseur_taux_horaire = @id;";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }
            /// <summary>
            /// Removes only the row keyed by IdTauxHoraire; Description and Taux are not consulted.
            /// </summary>
            public void Delete()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTauxHoraire;

                    lInsert.CommandText = "delete from fournisseur_s_taux_horaire where idfournisseur_taux_horaire = @id;";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Holds a single supplier id for fournisseur_s_dratara.
        /// </summary>
        public class DrataRa
        {

            public int IdFournisseur { get; set; }
            public DrataRa(int idfournisseur)
            {
                this.IdFournisseur = idfournisseur;
            }

            /// <summary>
            /// Adds one row with IdFournisseur. Because the statement lists no columns and gives a
            /// single value, the table must have exactly one column. Calling it again for the same
            /// id adds another row unless the table forbids duplicates.
            /// </summary>
            public void Insert()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = this.IdFournisseur;

                    lInsert.CommandText = "insert into fournisseur_s_dratara values(@idFourn);";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }
            /// <summary>
            /// The where 1=1 clause matches every row, so every row of the table ends up holding
            /// this IdFournisseur. For example, two rows holding 4 and 9, updated with id 12, both
            /// become 12.
            /// </summary>
            public void Update()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdFournisseur;

                    lInsert.CommandText = "update fournisseur_s_dratara set idfournisseur = @id where 1=1;";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }
            /// <summary>
            /// Removes every row holding IdFournisseur, so duplicate rows for the same id are all
            /// removed together.
            /// </summary>
            public void Delete()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdFournisseur;

                    lInsert.CommandText = "delete from fournisseur_s_dratara where idfournisseur = @id";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Per-supplier delivery setting in fournisseur_s_livraison, matched on idfournisseur by
        /// Update.
        /// </summary>
        public class FournisseurLivraison
        {
            public int IdFournisseur { get; set; }
            public bool CompleterLivraisonSurExpedie { get; set; }

            public FournisseurLivraison(int idfournisseur, bool completerlivraisonsurexpedition)
            {
                this.IdFournisseur = idfournisseur;
                this.CompleterLivraisonSurExpedie = completerlivraisonsurexpedition;
            }


            /// <summary>
            /// database and address are passed unchanged to the Connexion constructor, so callers
            /// can direct the write to a given database and address. Both default to null, and
            /// Connexion decides what null means.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion laConnexion = new Connexion(database, address))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = this.IdFournisseur;
                    // The bool goes into an Int32 parameter, so true is written as 1 and false as
                    // 0.
                    lInsert.Parameters.Add("@completelivraisonexpedition", MySqlDbType.Int32).Value = this.CompleterLivraisonSurExpedie;

                    // Positional insert: the table's first column must be the supplier id and the
                    // second the flag.
                    lInsert.CommandText = "insert into fournisseur_s_livraison values(@idFourn,@completelivraisonexpedition);";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }

            /// <summary>
            /// Changes only complete_livraison_expedie for this supplier. If no row exists yet,
            /// nothing is written, so Insert must have run first for that supplier.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                using (Connexion laConnexion = new Connexion(database, address))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdFournisseur;
                    lInsert.Parameters.Add("@completelivraisonexpedition", MySqlDbType.Int32).Value = this.CompleterLivraisonSurExpedie;

                    lInsert.CommandText = "update fournisseur_s_livraison set complete_livraison_expedie = @completelivraisonexpedition where idfournisseur = @id;";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Data holder with no database code here. All values are set through properties after the
        /// empty constructor.
        /// </summary>
        public class ImpInstallationPayer
        {
			public int IdTransaction { get; set; }
			public int IdTransactionDetail { get; set; }
			public int IdFacture { get; set; }
			public int Reference { get; set; }
			public int Ligne { get; set; }
            public string Installation { get; set; }
            public string NumeroFournisseur { get; set; }
            public string NomFournisseur { get; set; }
            public string NumeroRBQ { get; set; }
            public string NumeroFacture { get; set; }
            public DateTime DateFacture { get; set; }
            public decimal MontantPayer { get; set; }
            public decimal CoutTotal { get; set; }
            public string Commentaire { get; set; }
            public int IdFournisseur { get; set; }

            public ImpInstallationPayer()
            {
            }
        }

        /// <summary>
        /// Catalogue link settings of a supplier in fournisseur_s_catalogue. TypeFournisseur picks
        /// the catalogue source. Database only matters for interne, where it holds the company name
        /// that GetCompagnie returns; the write methods blank it for every other type before
        /// saving.
        /// </summary>
        public class CatalogueFournisseur
        {
            /// <summary>
            /// The writes pass this enum through an Int16 parameter, so rows hold its numeric value
            /// in declaration order, with aucun as 0 and interne as 5 being the sixth member.
            /// Inserting or reordering members would change the meaning of stored rows.
            /// </summary>
            public enum FournisseurType
            {
                aucun,
                prosol,
                tapisbeaver,
                pavigres,
                cerodem,
                interne,
                quebois,
                ceramiqueetna,
                ipceramique,
                lumen,
                grandeurflooring,
                fenvevio,
                lumenprojet,
                thezainternational
            }

            public string FournisseurConfigure;
            public string Courriel;
            public bool Selectionne;

            public int IdFournisseur { get; set; }
            public string CleActivation { get; set; }
            public FournisseurType TypeFournisseur { get; set; }
            public string Database { get; set; }
            public string UsernameFournisseur { get; set; }
            public string PasswordFournisseur { get; set; }
            public string NumeroClientFournisseur { get; set; }
            public string NumeroEntrepotFournisseur { get; set; }

            /// <summary>
            /// fournisseurSelectionne is stored in Database. The three public fields and
            /// NomFournisseurInterne are not set by this constructor.
            /// </summary>
            public CatalogueFournisseur(int idFournisseur, string cleActivation, FournisseurType typeFournisseur, string fournisseurSelectionne, string usernameFournisseur, string passwordFournisseur, string numeroClientFournisseur, string numeroEntrepotFournisseur)
            {
                this.IdFournisseur = idFournisseur;
                this.CleActivation = cleActivation;
                this.TypeFournisseur = typeFournisseur;
                this.Database = fournisseurSelectionne;
                this.UsernameFournisseur = usernameFournisseur;
                this.PasswordFournisseur = passwordFournisseur;

                this.NumeroClientFournisseur = numeroClientFournisseur;
                this.NumeroEntrepotFournisseur = numeroEntrepotFournisseur;
            }

            /// <summary>
            /// Recupère le nom du fournisseur en fonction du TypeFournisseur.
            /// </summary>
            public string NomFournisseur { get { return TypeFournisseurToString(this.TypeFournisseur); } }

            /// <summary>
            /// Retourne le nom de la compagnie pour la configuration dans l'application.
            /// </summary>
            public string GetCompagnie
            {
                // For interne, the stored company name is returned; for any other type, the
                // lowercase enum member name, which GetTypeFournisseurParCompagnie parses back to
                // the same type. A company name that is not a member name parses back to interne,
                // but an interne object with an empty Database returns an empty string, which
                // parses to aucun instead.
                get
                {
                    if (this.TypeFournisseur == FournisseurType.interne) return this.Database;
                    else return this.TypeFournisseur.ToString();
                }
            }

            public string NomFournisseurInterne { get; set; }

            /// <summary>
            /// Listing the columns lets the table hold further columns with defaults. Database is
            /// blanked first for non-interne types, which changes this object's own property, so a
            /// later Delete on the same object matches the stored empty db_compagnie.
            /// </summary>
            public void Insert()
            {
                if (TypeFournisseur != FournisseurType.interne) this.Database = string.Empty;
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = this.IdFournisseur;
                    lInsert.Parameters.Add("@cleactivation", MySqlDbType.String).Value = this.CleActivation;
                    lInsert.Parameters.Add("@typeFourn", MySqlDbType.Int16).Value = this.TypeFournisseur;
                    lInsert.Parameters.Add("@db", MySqlDbType.String).Value = this.Database;
                    lInsert.Parameters.Add("@user", MySqlDbType.String).Value = this.UsernameFournisseur;
                    lInsert.Parameters.Add("@pwd", MySqlDbType.String).Value = this.PasswordFournisseur;
                    lInsert.Parameters.Add("@numcli", MySqlDbType.String).Value = this.NumeroClientFournisseur;
                    lInsert.Parameters.Add("@numentrepot", MySqlDbType.String).Value = this.NumeroEntrepotFournisseur;

                    lInsert.CommandText = "insert into fournisseur_s_catalogue (idfournisseur,cleactivation,type_fournisseur,db_compagnie,username_fournisseur,password_fournisseur,numero_client_fournisseur, numero_entrepot_fournisseur) values(@idfournisseur,@cleactivation,@typeFourn,@db,@user,@pwd,@numcli, @numentrepot);";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same insert on a command supplied by the caller, who owns its connection. The
            /// connection must already be open and is neither opened nor closed here, so several
            /// inserts can share one connection. Parameters are cleared only after a successful
            /// execute; if it throws, they remain on the caller's command.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (this.TypeFournisseur != FournisseurType.interne) this.Database = string.Empty;
                commande.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = this.IdFournisseur;
                commande.Parameters.Add("@cleactivation", MySqlDbType.String).Value = this.CleActivation;
                commande.Parameters.Add("@typeFourn", MySqlDbType.Int16).Value = this.TypeFournisseur;
                commande.Parameters.Add("@db", MySqlDbType.String).Value = this.Database;
                commande.Parameters.Add("@user", MySqlDbType.String).Value = this.UsernameFournisseur;
                commande.Parameters.Add("@pwd", MySqlDbType.String).Value = this.PasswordFournisseur;
                commande.Parameters.Add("@numcli", MySqlDbType.String).Value = this.NumeroClientFournisseur;
                commande.Parameters.Add("@numentrepot", MySqlDbType.String).Value = this.NumeroEntrepotFournisseur;

                commande.CommandText = "insert into fournisseur_s_catalogue (idfournisseur,cleactivation,type_fournisseur,db_compagnie,username_fournisseur,password_fournisseur,numero_client_fournisseur, numero_entrepot_fournisseur) values(@idfournisseur,@cleactivation,@typeFourn,@db,@user,@pwd,@numcli, @numentrepot);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Matched on idfournisseur alone, so if a supplier has several catalogue rows, all of
            /// them receive the same type, key, credentials and numbers. With no matching row,
            /// nothing changes.
            /// </summary>
            public void Update()
            {
                if (this.TypeFournisseur != FournisseurType.interne) this.Database = string.Empty;
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = this.IdFournisseur;
                    lInsert.Parameters.Add("@cleactivation", MySqlDbType.String).Value = this.CleActivation;
                    lInsert.Parameters.Add("@typeFourn", MySqlDbType.Int16).Value = this.TypeFournisseur;
                    lInsert.Parameters.Add("@db", MySqlDbType.String).Value = this.Database;
                    lInsert.Parameters.Add("@user", MySqlDbType.String).Value = this.UsernameFournisseur;
                    lInsert.Parameters.Add("@pwd", MySqlDbType.String).Value = this.PasswordFournisseur;
                    lInsert.Parameters.Add("@numcli", MySqlDbType.String).Value = this.NumeroClientFournisseur;
                    lInsert.Parameters.Add("@numentrepot", MySqlDbType.String).Value = this.NumeroEntrepotFournisseur;

                    lInsert.CommandText = "update fournisseur_s_catalogue set cleactivation = @cleactivation, type_fournisseur = @typeFourn, db_compagnie = @db, username_fournisseur = @user, password_fournisseur = @pwd, numero_client_fournisseur = @numcli, numero_entrepot_fournisseur = @numentrepot where idfournisseur = @idfournisseur;";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }

            /// <summary>
            /// Rows are found by type_fournisseur, and also by db_compagnie only when Database is
            /// non-blank, which after the blanking above can happen only for interne; the method
            /// then rewrites idfournisseur and cleactivation. For a non-interne type, every row of
            /// that type changes. For interne with Database set, only that company's rows change.
            /// For interne with a blank Database, every interne row changes.
            /// </summary>
            public void UpdateFournisseurEtCleParType()
            {
                if (this.TypeFournisseur != FournisseurType.interne) this.Database = string.Empty;
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = this.IdFournisseur;
                    lInsert.Parameters.Add("@cleactivation", MySqlDbType.String).Value = this.CleActivation;
                    lInsert.Parameters.Add("@typeFourn", MySqlDbType.Int16).Value = this.TypeFournisseur;
                    // The @db parameter and the extra condition use the same test, so the SQL
                    // refers to @db only when that parameter was added.
                    if (!string.IsNullOrWhiteSpace(this.Database))
                    lInsert.Parameters.Add("@db", MySqlDbType.String).Value = this.Database;

                    lInsert.CommandText = "update fournisseur_s_catalogue set idfournisseur = @idfournisseur,cleactivation = @cleactivation where type_fournisseur = @typeFourn ";
                    if (!string.IsNullOrWhiteSpace(this.Database))
                        lInsert.CommandText += " and db_compagnie = @db;";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }

            /// <summary>
            /// Finds rows the same way as UpdateFournisseurEtCleParType and sets username, password
            /// and client number on all of them. The warehouse number is not touched.
            /// </summary>
            public void UpdateFournisseurUsernameEtPassword()
            {
                if (this.TypeFournisseur != FournisseurType.interne) this.Database = string.Empty;
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = this.IdFournisseur;
                    lInsert.Parameters.Add("@typeFourn", MySqlDbType.Int16).Value = this.TypeFournisseur;
                    lInsert.Parameters.Add("@user", MySqlDbType.String).Value = this.UsernameFournisseur;
                    lInsert.Parameters.Add("@pwd", MySqlDbType.String).Value = this.PasswordFournisseur;
                    lInsert.Parameters.Add("@numcli", MySqlDbType.String).Value = this.NumeroClientFournisseur;
                    if (!string.IsNullOrWhiteSpace(this.Database))
                        lInsert.Parameters.Add("@db", MySqlDbType.String).Value = this.Database;

                    lInsert.CommandText = "update fournisseur_s_catalogue set username_fournisseur = @user, password_fournisseur = @pwd, numero_client_fournisseur = @numcli where type_fournisseur = @typeFourn";
                    if (!string.IsNullOrWhiteSpace(this.Database))
                        lInsert.CommandText += " and db_compagnie = @db;";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }

            /// <summary>
            /// Deletes by type and db_compagnie, not by idfournisseur. Database is not blanked
            /// here, so for a non-interne type it matches rows saved by the write methods only when
            /// this object's Database is already empty. Unlike the update methods, the db condition
            /// is always applied.
            /// </summary>
            public void Delete()
            {
                using (Connexion laConnexion = new Connexion(true))
                {
                    MySqlCommand lInsert = laConnexion.MySqlCommande;
                    lInsert.Parameters.Add("@typeFourn", MySqlDbType.Int16).Value = this.TypeFournisseur;
                    lInsert.Parameters.Add("@db", MySqlDbType.String).Value = this.Database;

                    lInsert.CommandText = "delete from fournisseur_s_catalogue  where type_fournisseur = @typeFourn and db_compagnie = @db;";
                    lInsert.Connection.Open();
                    lInsert.ExecuteNonQuery();
                    lInsert.Connection.Close();
                    lInsert.Parameters.Clear();
                }
            }

            /// <summary>
            /// Display name read by NomFournisseur. aucun and any value without a case, including
            /// interne and numbers outside the enum, give an empty string, so an interne supplier
            /// gets no display name from here.
            /// </summary>
            public static string TypeFournisseurToString(FournisseurType type)
            {
                switch (type)
                {
                    case FournisseurType.aucun:
                        return string.Empty;
                    case FournisseurType.prosol:
                        return "PROSOL";
                    case FournisseurType.tapisbeaver:
                        return "TAPIS BEAVER";
                    case FournisseurType.pavigres:
                        return "PAVIGRÈS";
                    case FournisseurType.cerodem:
                        return "CERODEM";
                    case FournisseurType.quebois:
                        return "LES PLANCHERS QUÉBOIS";
                    case FournisseurType.ceramiqueetna:
                        return "CÉRAMIQUE ETNA";
                    case FournisseurType.ipceramique:
                        return "IP CÉRAMIQUE";
                    case FournisseurType.lumen:
                        return "LUMEN";
                    case FournisseurType.grandeurflooring:
                        return "GRANDEUR FLOORING";
                    case FournisseurType.lumenprojet:
                        return "LUMEN PROJET";
                    case FournisseurType.fenvevio:
                        return "FENVEVIO";
                    case FournisseurType.thezainternational:
                        return "THEZA INTERNATIONAL";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Keyword form for searches. It differs from the display name for several members, and
            /// two members share the same keyword, so the result cannot be mapped back to a single
            /// type. Unmatched values, interne included, give an empty string.
            /// </summary>
            public static string TypeFournisseurToStringPourRecherche(FournisseurType type)
            {
                switch (type)
                {
                    case FournisseurType.aucun:
                        return string.Empty;
                    case FournisseurType.prosol:
                        return "PROSOL";
                    case FournisseurType.tapisbeaver:
                        return "BEAVER";
                    case FournisseurType.pavigres:
                        return "PAVIGRES";
                    case FournisseurType.cerodem:
                        return "CERODEM";
                    case FournisseurType.quebois:
                        return "QUEBOIS";
                    case FournisseurType.ceramiqueetna:
                        return "ETNA";
                    case FournisseurType.ipceramique:
                        return "IP CÉRAMIQUE";
                    case FournisseurType.lumen:
                        return "LUMEN";
                    case FournisseurType.lumenprojet:
                        return "LUMEN";
                    case FournisseurType.grandeurflooring:
                        return "GRANDEUR";
                    case FournisseurType.fenvevio:
                        return "FENVEVIO";
                    case FournisseurType.thezainternational:
                        return "THEZA INTERNATIONAL";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Returns false for the five listed members and true for everything else, including
            /// aucun, interne and values outside the enum.
            /// </summary>
            public static bool FournisseurRensatix(FournisseurType type)
            {
                if (type == FournisseurType.prosol) return false;
                else if (type == FournisseurType.lumen) return false;
                else if (type == FournisseurType.lumenprojet) return false;
                else if (type == FournisseurType.fenvevio) return false;
                else if (type == FournisseurType.grandeurflooring) return false;
                else return true;
            }

            /// <summary>
            /// True for exactly two members, the same two that share one search keyword above.
            /// </summary>
            public static bool FournisseurLumen(FournisseurType type)
            {
                if (type == FournisseurType.lumen || type == FournisseurType.lumenprojet) return true;
                else return false;
            }

            public static bool FournisseurPourNosDistributeurs(FournisseurType type)
            {
                return true;
            }

            /// <summary>
            /// Reverse of GetCompagnie. Blank or whitespace input gives aucun. Otherwise a
            /// case-insensitive match on a member name gives that member, and any other text gives
            /// interne, as an internal company name.
            /// </summary>
            public static FournisseurType GetTypeFournisseurParCompagnie(string compagnie)
            {
                if (string.IsNullOrWhiteSpace(compagnie)) return FournisseurType.aucun;
                else
                {
                    FournisseurType retour = FournisseurType.interne;
                    // Enum.TryParse also accepts numeric text, even for values without a member:
                    // "3" gives the fourth member, and "99" succeeds with the undefined value 99
                    // rather than interne. On failure, TryParse sets retour to 0, which is aucun,
                    // so the explicit return is what makes unmatched names map to interne.
                    if (!Enum.TryParse(compagnie, true, out retour))
                    {
                        return FournisseurType.interne;
                    }
                    else return retour;
                }
            }
        }
    }
}
