/*
 * Reads and writes supplier orders in the MySQL commande table, with nested types for the
 * commande_adresse_livraison and commande_distributeur rows tied to an order, and turns order
 * states, sending methods and shipping modes into English or French text. Methods that take a
 * MySqlCommand expect the caller to have opened its connection, and most clear their parameters
 * afterwards so the caller can reuse the command. The other methods build their own Connexion,
 * open it, run their statement and close it. Saving is done by Enregistrer, which checks by Id
 * whether to update or insert; after an insert, AttribuerIdApresCreation must run on the same
 * command to learn the new id. Every loader that returns a CommandeFournisseur maps columns 0 to
 * 18 by position onto the long constructor, so the table's column order, the INSERT's VALUES list
 * and that constructor must stay aligned.
 */
namespace RENSATIX.Entites
{
    using MySqlConnector;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Syncfusion.Windows.Forms;
    using Google.Cloud.Storage.V1;
 
    /// <summary>
    /// Holds one row of the commande table. It also has public fields that describe a header or
    /// detail line, chosen by TypeDeLigne, and SetStatut reads those fields to derive the line's
    /// status.
    /// </summary>
    public class CommandeFournisseur
    {
        #region Variable
        /// <summary>
        /// Set by a constructor, or by AttribuerIdApresCreation after an insert. Enregistrer looks
        /// this value up to choose between UPDATE and INSERT, and uses it as the UPDATE's key.
        /// </summary>
        private int id;
        private int idSuccursale;
        private int usager;
        private int referenceRensatix;
        private int vendeur;
        private int idGrTaxes;
        private DateTime date;
        private string noCommande;
        private string referenceFournisseur;
        private string fournisseur;
        private string nomPrepose;
        private string taxeLibelle_0;
        private string taxeLibelle_1;
        private string commentaire;
        private string dateFormate;
        /// <summary>
        /// Stored as a MySQL double. It is written by Enregistrer, and by UpdateCommande and
        /// UpdateCommande2, which change only this column.
        /// </summary>
        private double fraisFixe;
        /// <summary>
        /// Stored as 0 or 1 through Convert.ToInt16 and read back from column 13 with
        /// Convert.ToBoolean. In SetStatut a header counts as confirmed only when none of the three
        /// exception flags is set.
        /// </summary>
        private bool confirme;
        /// <summary>
        /// Stored as its integer value in envoyer_par (column 14). Any value other than inconnu
        /// makes SetStatut treat an unconfirmed header as sent.
        /// </summary>
        public EnvoyerPar CommandeEnvoyerPar;
        public string Details;
        /// <summary>
        /// Filled by SetStatut for detail lines only. SetStatut resets it to empty for headers.
        /// </summary>
        public string Statut;
        public string CodeProduit;
        /// <summary>
        /// Filled by SetStatutFournisseur, which leaves the previous text in place when the type
        /// matches none of its cases.
        /// </summary>
        public string StatutFournisseur;
        public string DemandeModificationString;
        public string UM;
        public decimal QteCommande;
        public int IdUniteMesure;
        public int IdModeLivraison;
        public int IdFournisseur;
        public int IdLigneCommande;
        public bool Expanded;
        /// <summary>
        /// Backorder, Avisera and ReserveFournisseur are tested by SetStatut for header lines in
        /// the order Backorder, Avisera, ReserveFournisseur, and the first true one decides the
        /// status.
        /// </summary>
        public bool Avisera;
        public bool Backorder;
        public bool ReserveFournisseur;
        /// <summary>
        /// Defaults to entete, the first enum value, so SetStatut treats an object as a header
        /// unless this field is set to detail.
        /// </summary>
        public TypeLigne TypeDeLigne;
        public DetailCommande.Type TypeCommande;
        #endregion

        #region Public Variable
        public DateTime? DateExpedition;
        /// <summary>
        /// Written by SetStatut for header lines. Until then it holds enattente, the enum's zero
        /// value.
        /// </summary>
        public CommandeFournisseur.StatutCommande StatutDeLaCommande;
        public DetailCommande.DemandeModification.StatutDemande StatutDeLaDemande;
        public string InformationChezLeFournisseur;
        public bool ItemNonExistanteChezFournisseur;
        public bool ItemExistanteChezFournisseurSeulement;
        #endregion

        #region Enum
        /// <summary>
        /// Saved to the database as an integer (inconnu 0, courriel 1, telephone 2, portail 3).
        /// Reordering or inserting members would change the meaning of rows already stored.
        /// </summary>
        public enum EnvoyerPar
        {
            inconnu,
            courriel,
            telephone,
            portail
        }

        /// <summary>
        /// Not saved by this class. SetStatut derives it, TypeStatutCommandeToString turns it into
        /// text, and GetStatutCommandeFournisseurParDescription maps some texts back to it.
        /// </summary>
        public enum StatutCommande
        {
            enattente,
            envoyenonconfirme,
            backorder,
            avisera,
            reservefournisseur,
            confirme,
            encoursexpedition
        }
        /// <summary>
        /// The explicit numbers are what goes into mode_expedition, and they do not follow
        /// declaration order. For example, livraisonHodTransporteur is stored as 4 and
        /// cueilletteentrepot as 3, so a new member needs an unused number rather than a place in
        /// the list.
        /// </summary>
        public enum ModeDExpedition
        {
            na = 0,
            livraisonsuccursale = 1,
            livraisonclient = 2,
            livraisonHodTransporteur = 4,
            cueilletteentrepot = 3
        }

        public enum TypeLigne
        {
            entete,
            detail
        }
        #endregion

        #region Struct
        public struct stTotaux
        {
            public decimal SousTotal;
            public decimal Taxe1;
            public decimal Taxe2;
            public decimal Provision;
        }
        #endregion

        #region Class
        /// <summary>
        /// One row of commande_adresse_livraison. IdCommande is get-only, so each object stays tied
        /// to the order it was built for, while the address id and the three lines can change.
        /// </summary>
        public class AdresseLivraison
        {
            #region Constructeur
            public AdresseLivraison(int idComm, int idAdrLiv, string adrLiv, string adrLiv2, string adrLiv3)
            {
                this.IdCommande = idComm;
                this.IdAdresseLivraison = idAdrLiv;
                this.AdresseLivraison1 = adrLiv;
                this.AdresseLivraison2 = adrLiv2;
                this.AdresseLivraison3 = adrLiv3;
            }
            #endregion

            #region Propriete
            public int IdCommande { get; }
            public int IdAdresseLivraison { get; set; }
            public string AdresseLivraison1 { get; set; }
            public string AdresseLivraison2 { get; set; }
            public string AdresseLivraison3 { get; set; }
            #endregion

            #region Methode
            /// <summary>
            /// Runs on the caller's open command. The three address lines are sent positionally
            /// after the order id and address id, so the table's column order must match.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                // A blank or whitespace-only line is replaced by null on the object itself, so the
                // column receives NULL instead of an empty or space-filled string. The object
                // keeps the null after the call.
                if (string.IsNullOrWhiteSpace(this.AdresseLivraison1)) this.AdresseLivraison1 = null;
                if (string.IsNullOrWhiteSpace(this.AdresseLivraison2)) this.AdresseLivraison2 = null;
                if (string.IsNullOrWhiteSpace(this.AdresseLivraison3)) this.AdresseLivraison3 = null;

                // If ExecuteNonQuery throws, the Clear at the end is not reached and these
                // parameters remain on the caller's command.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdCommande;
                commande.Parameters.Add("@idAdrLiv", MySqlDbType.Int32).Value = this.IdAdresseLivraison;
                commande.Parameters.Add("@adr1", MySqlDbType.String).Value = this.AdresseLivraison1;
                commande.Parameters.Add("@adr2", MySqlDbType.String).Value = this.AdresseLivraison2;
                commande.Parameters.Add("@adr3", MySqlDbType.String).Value = this.AdresseLivraison3;

                commande.CommandText = "insert into commande_adresse_livraison values(@id, @idAdrLiv, @adr1, @adr2, @adr3);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Matches by idcommande, so every row stored for the order receives the same values.
            /// Blank lines are turned into null just as in Insert.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                if (string.IsNullOrWhiteSpace(this.AdresseLivraison1)) this.AdresseLivraison1 = null;
                if (string.IsNullOrWhiteSpace(this.AdresseLivraison2)) this.AdresseLivraison2 = null;
                if (string.IsNullOrWhiteSpace(this.AdresseLivraison3)) this.AdresseLivraison3 = null;

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdCommande;
                commande.Parameters.Add("@idAdrLiv", MySqlDbType.Int32).Value = this.IdAdresseLivraison;
                commande.Parameters.Add("@adr1", MySqlDbType.String).Value = this.AdresseLivraison1;
                commande.Parameters.Add("@adr2", MySqlDbType.String).Value = this.AdresseLivraison2;
                commande.Parameters.Add("@adr3", MySqlDbType.String).Value = this.AdresseLivraison3;

                // The columns are named adresse, adresse1 and adresse2 and take AdresseLivraison1,
                // AdresseLivraison2 and AdresseLivraison3, so the numbering is shifted by one
                // between code and table.
                commande.CommandText = "update commande_adresse_livraison set idadresse_livraison = @idAdrLiv, adresse = @adr1, adresse1 = @adr2, adresse2 =  @adr3 where idcommande = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }

        /// <summary>
        /// One row of commande_distributeur, linking an order id to a text id. Each write has two
        /// forms: one on the caller's command and one on its own connection.
        /// </summary>
        public class CommandeDistributeur
        {
            #region Constructeur
            public CommandeDistributeur(int idComm, string id)
            {
                this.IdCommande = idComm;
                this.Id = id;
            }
            #endregion

            #region Propriete
            public int IdCommande { get; }
            public string Id { get; set; }
            #endregion

            #region Methode
            /// <summary>
            /// Runs on the caller's open command without opening or closing it, and clears its
            /// parameters once the insert succeeds.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = this.IdCommande;
                commande.Parameters.Add("@id", MySqlDbType.String).Value = this.Id;

                commande.CommandText = "insert into commande_distributeur values(@idComm, @id);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Opens a fresh Connexion built from database and address, both null when omitted, and
            /// closes it after the single insert. A duplicate key surfaces as an exception from
            /// ExecuteNonQuery.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion nouvelleConnexion = new Connexion(database, address))
                {
                    MySqlCommand commande = nouvelleConnexion.MySqlCommande;

                    commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = this.IdCommande;
                    commande.Parameters.Add("@id", MySqlDbType.String).Value = this.Id;

                    commande.CommandText = "insert into commande_distributeur values(@idComm, @id);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// The insert turns into an update of id only when it collides on a primary or unique
            /// key of commande_distributeur. Which columns form that key is decided by the table,
            /// not by this code.
            /// </summary>
            public void Upsert(string database = null, string address = null)
            {
                using (Connexion nouvelleConnexion = new Connexion(database, address))
                {
                    MySqlCommand commande = nouvelleConnexion.MySqlCommande;

                    commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = this.IdCommande;
                    commande.Parameters.Add("@id", MySqlDbType.String).Value = this.Id;

                    commande.CommandText = "insert into commande_distributeur (idcommande, id) values(@idComm, @id) ON DUPLICATE KEY UPDATE id = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Deletes every row for IdCommande on its own connection. When no row matches, the
            /// statement simply affects nothing.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion nouvelleConnexion = new Connexion(database, address))
                {
                    MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                    commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = this.IdCommande;
                    commande.CommandText = "delete from commande_distributeur where idcommande = @idComm;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same delete as the overload above, run on the caller's open command.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = this.IdCommande;
                commande.CommandText = "delete from commande_distributeur where idcommande = @idComm;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }
        #endregion

        #region Propriete
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }
        public int IdSuccursale
        {
            get { return this.idSuccursale; }
            set { this.idSuccursale = value; }
        }
        public string NoCommande
        {
            get { return this.noCommande; }
            set { this.noCommande = value; }
        }
        public string ReferenceFournisseur
        {
            get { return this.referenceFournisseur; }
            set { this.referenceFournisseur = value; }
        }
        public int ReferenceRensatix
        {
            get { return this.referenceRensatix; }
            set { this.referenceRensatix = value; }
        }
        public string Fournisseur
        {
            get { return this.fournisseur; }
            set { this.fournisseur = value; }
        }
        public string NomPrepose
        {
            get { return this.nomPrepose; }
            set { this.nomPrepose = value; }
        }
        public double FraisFixe
        {
            get { return this.fraisFixe; }
            set { this.fraisFixe = value; }
        }

        public int IdGrTaxes
        {
            get { return this.idGrTaxes; }
            set { this.idGrTaxes = value; }
        }

        public string Commentaire
        {
            get { return this.commentaire; }
            set { this.commentaire = value; }
        }

        public int Usager
        {
            get { return this.usager; }
            set { this.usager = value; }
        }

        public int Vendeur
        {
            get { return this.vendeur; }
            set { this.vendeur = value; }
        }

        public string DateFormate
        {
            get { return this.dateFormate; }
            set { this.dateFormate = value; }
        }

        public int IdTransaction { get; set; }

        public bool Confirme
        {
            get { return this.confirme; }
            set { this.confirme = value; }
        }
        /// <summary>
        /// Filled only by the eight-argument constructor and by GetCommandeParNumeroPourCommNC; the
        /// other loaders leave it at DateTime.MinValue.
        /// </summary>
        public DateTime DateReceptionPrevue { get; set; }
        public string StrUsager { get; set; }
        public string StrSuccursale { get; set; }
        public int IdDevise { get; set; }
        /// <summary>
        /// Null when column 16 is NULL. Enregistrer replaces zero or negative rates with null
        /// before saving.
        /// </summary>
        public decimal? ExchangeRate { get; set; }
        public ModeDExpedition ModeExpedition { get; set; }
        public string CommentaireExpedition { get; set; }
        #endregion

        #region Constructeur
        /// <summary>
        /// Leaves every field at its default, including Id 0, which Enregistrer then treats as a
        /// new order unless a row with id 0 exists.
        /// </summary>
        public CommandeFournisseur()
        {
        }

        /// <summary>
        /// The parameter order matches columns 0 to 18 of commande, which is why the loaders can
        /// pass reader values straight through by position.
        /// </summary>
        public CommandeFournisseur(int id, int idSuccursale, string noCommande, DateTime date, string fournisseur, string referenceFournisseur, string nomPrepose, double fraisFixe, int noGroupeTaxes, string commentaire, int referenceRensatix, int usager, int vendeur, bool confirme, EnvoyerPar envoyePar, int idDevise, decimal? exchRate, ModeDExpedition mode_expedition, string commentaire_expedition = null)
        {
            this.Id = id;
            this.IdSuccursale = idSuccursale;
            this.NoCommande = noCommande;
            this.Date = date;
            this.Fournisseur = fournisseur;
            this.ReferenceFournisseur = referenceFournisseur;
            this.NomPrepose = nomPrepose;
            this.FraisFixe = fraisFixe;
            this.idGrTaxes = noGroupeTaxes;
            this.Commentaire = commentaire;
            this.ReferenceRensatix = referenceRensatix;
            this.Usager = usager;
            this.vendeur = vendeur;
            this.confirme = confirme;
            this.CommandeEnvoyerPar = envoyePar;
            this.IdDevise = idDevise;
            this.ExchangeRate = exchRate;
            this.ModeExpedition = mode_expedition;
            this.CommentaireExpedition = commentaire_expedition;
        }

        /// <summary>
        /// Fills only the listed fields. CommandeEnvoyerPar stays inconnu, ExchangeRate null and
        /// ModeExpedition na.
        /// </summary>
        public CommandeFournisseur(int idComm, string no, DateTime dateComm, DateTime receptionPrevue, string fourn, string user, string succursale, string comment)
        {
            this.id = idComm;
            this.noCommande = no;
            this.date = dateComm;
            this.DateReceptionPrevue = receptionPrevue;
            this.fournisseur = fourn;
            this.StrUsager = user;
            this.StrSuccursale = succursale;
            this.commentaire = comment;
        }

        /// <summary>
        /// A non-blank value makes SetStatut treat an unconfirmed header as sent, even when
        /// CommandeEnvoyerPar is inconnu.
        /// </summary>
        public string OrderId_Distributeur { get; set; }
        public int NumeroStock { get; set; }
        #endregion

        #region Méthode
        /// <summary>
        /// Replaces the command text but leaves the parameters alone. Enregistrer has already
        /// cleared them. Convert.ToInt32 narrows the 64-bit value MySQL returns and throws
        /// OverflowException above int.MaxValue. With no row read, id keeps its value.
        /// </summary>
        public void AttribuerIdApresCreation(MySqlCommand commande)
        {
            // Takes the id generated by the last insert on this command's connection, so inserts
            // made from other connections do not affect it.
            // It must run right after the INSERT in Enregistrer.
            commande.CommandText = "select last_insert_id();";
            // The reader is disposed before returning because a MySQL connection allows only one
            // open reader, and the caller will keep using the command.
            MySqlDataReader read = commande.ExecuteReader();
            if (read.Read())
                this.id = Convert.ToInt32(read.GetValue(0));
            read.Dispose();
        }

        public static bool IsExisteParId(MySqlCommand commande, int id)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            commande.CommandText = "SELECT id FROM commande WHERE id=@id";

            MySqlDataReader lecteur = commande.ExecuteReader();
            bool rows = lecteur.HasRows;
            lecteur.Dispose();
            commande.Parameters.Clear();
            return rows;
        }

        /// <summary>
        /// Sends either an UPDATE or an INSERT on the caller's command. After an INSERT the caller
        /// must call AttribuerIdApresCreation on that same command, before any other insert, to
        /// learn the new id.
        /// </summary>
        public void Enregistrer(MySqlCommand commande)
        {
            bool existeDeja = CommandeFournisseur.IsExisteParId(commande, this.Id);
            // The comparison on a nullable decimal is false when the value is null, so null stays
            // null. A rate of 0 or -1.5 becomes null and is stored as NULL.
            if (this.ExchangeRate <= 0)
                this.ExchangeRate = null;

            // @id is used only by the UPDATE's WHERE clause. The INSERT passes null for the id
            // column and lets the table assign it.
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.id;
            commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = this.IdSuccursale;
            commande.Parameters.Add("@noCommande", MySqlDbType.String).Value = this.NoCommande;
            commande.Parameters.Add("@Fournisseur", MySqlDbType.String).Value = this.Fournisseur;
            commande.Parameters.Add("@referenceFournisseur", MySqlDbType.String).Value = this.ReferenceFournisseur;
            commande.Parameters.Add("@nomPrepose", MySqlDbType.String).Value = this.NomPrepose;
            commande.Parameters.Add("@fraisFixe", MySqlDbType.Double).Value = this.FraisFixe;
            commande.Parameters.Add("@idGrTaxes", MySqlDbType.String).Value = this.idGrTaxes;
            commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = this.Commentaire;
            commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = this.date;
            commande.Parameters.Add("@referenceRensatix", MySqlDbType.Int32).Value = this.ReferenceRensatix;
            commande.Parameters.Add("@usager", MySqlDbType.Int32).Value = this.Usager;
            commande.Parameters.Add("@vendeur", MySqlDbType.Int32).Value = this.vendeur;
            // The bool becomes 0 or 1, matching how the loaders read column 13.
            commande.Parameters.Add("@confirme", MySqlDbType.Int16).Value = Convert.ToInt16(this.confirme);
            // The enum is stored by its integer value, for example portail as 3.
            commande.Parameters.Add("@env", MySqlDbType.Int16).Value = (int)this.CommandeEnvoyerPar;
            commande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = this.IdDevise;
            commande.Parameters.Add("@exchRate", MySqlDbType.Decimal).Value = this.ExchangeRate;
            commande.Parameters.Add("@modeexpedition", MySqlDbType.Int16).Value = (int)this.ModeExpedition;
            commande.Parameters.Add("@commentaireexpedition", MySqlDbType.String).Value = this.CommentaireExpedition;

            if (existeDeja)
            {
                // The update never changes usager, so the user who created the order is kept. The
                // SQL names @ReferenceRensatix while the parameter is added as @referenceRensatix,
                // so a match depends on the connector comparing parameter names without regard to
                // case.
                commande.CommandText = "UPDATE commande SET IdSuccursale=@idSuccursale,Date = @date, NoCommande=@noCommande,Fournisseur = @Fournisseur, ReferenceFournisseur=@referenceFournisseur, NomPrepose=@nomPrepose, FraisFixe=@fraisFixe, NoGroupeTaxes=@idGrTaxes, Commentaire=@commentaire, ReferenceRensatix = @ReferenceRensatix, vendeur = @vendeur, confirme = @confirme, envoyer_par = @env, iddevise = @idDev, exchange_rate = @exchRate,mode_expedition = @modeexpedition, commentaire_expedition = @commentaireexpedition  WHERE Id=@id;";
            }
            else
            {
                // The VALUES list has nineteen entries, null for the id followed by columns 1 to
                // 18 in table order. Adding or moving a column in commande breaks this statement
                // as well as the loaders.
                commande.CommandText = "INSERT INTO commande VALUES (null,@idSuccursale, @noCommande,@date,@Fournisseur, @referenceFournisseur, @nomPrepose, @fraisFixe, @idGrTaxes, @commentaire,@referenceRensatix, @usager, @vendeur, @confirme, @env,@idDev,@exchRate,@modeexpedition,@commentaireexpedition);";
            }

            commande.ExecuteNonQuery();
            // Clearing here lets the caller run AttribuerIdApresCreation or another statement on
            // the same command without parameter clashes.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Writes only the comment, by Id, on its own connection built with Connexion(true). If no
        /// row has this Id the statement changes nothing and no error is raised.
        /// </summary>
        public void EnregistrerCommentaire()
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.id;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = this.commentaire;
                commande.CommandText = "update commande set commentaire = @commentaire where id = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Matches by NoCommande rather than by Id, so every row sharing that number gets the new
        /// fixed fee. No other column is touched.
        /// </summary>
        public void UpdateCommande()
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@no", MySqlDbType.String).Value = this.noCommande;
                commande.Parameters.Add("@fraisFixe", MySqlDbType.Double).Value = this.fraisFixe;
                commande.CommandText = "update commande set fraisfixe = @fraisFixe where NoCommande = @no";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Updates only ReferenceFournisseur for this Id, on a connection built from database and
        /// address.
        /// </summary>
        public void UpdateReferenceFournisseur(string database = null, string address = null)
        {
            using (Connexion nouvelleConnexion = new Connexion(database, address))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@idCommande", MySqlDbType.Int32).Value = this.Id;
                commande.Parameters.Add("@referenceFournisseur", MySqlDbType.String).Value = this.ReferenceFournisseur;
                commande.CommandText = "update commande set ReferenceFournisseur = @referenceFournisseur where Id=@idCommande;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same statement as UpdateCommande, but it runs on the caller's open command so it takes
        /// part in whatever work the caller is doing on that connection.
        /// </summary>
        public void UpdateCommande2(MySqlCommand commande)
        {
            commande.Parameters.Add("@no", MySqlDbType.String).Value = this.noCommande;
            commande.Parameters.Add("@fraisFixe", MySqlDbType.Double).Value = this.fraisFixe;
            commande.CommandText = "update commande set fraisfixe = @fraisFixe where NoCommande = @no";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Uses a different rule for each line type. A detail line gets text in Statut from
        /// TypeCommande, and a header line gets StatutDeLaCommande from its flags. Example: a
        /// header with all three exception flags false, Confirme false, a blank
        /// OrderId_Distributeur and CommandeEnvoyerPar courriel ends as envoyenonconfirme.
        /// </summary>
        public void SetStatut(bool isAnglais)
        {
            // Resetting first means header lines end with an empty Statut, and so does a detail
            // line whose TypeCommande matches none of the cases.
            this.Statut = string.Empty;

            if (this.TypeDeLigne == TypeLigne.detail)
            {
                if (this.TypeCommande == DetailCommande.Type.commande)
                    this.Statut = string.Empty;
                else if (this.TypeCommande == DetailCommande.Type.backorder)
                    this.Statut = "BACKORDER";
                else if (this.TypeCommande == DetailCommande.Type.avisera)
                    this.Statut = isAnglais ? "WILL ADVISE" : "AVISERA";
                else if (this.TypeCommande == DetailCommande.Type.reserveChezFourn)
                    this.Statut = isAnglais ? "RESERVED AT SUPPLIER'S PLACE" : "RÉSERVÉ CHEZ LE FOURNISSEUR";
            }
            else
            {
                // The checks run from most specific to least. A header with both Backorder and
                // Confirme true ends as backorder, and one with only Confirme true ends as
                // confirme.
                if (this.Backorder)
                    this.StatutDeLaCommande = StatutCommande.backorder;
                else if (this.Avisera)
                    this.StatutDeLaCommande = StatutCommande.avisera;
                else if (this.ReserveFournisseur)
                    this.StatutDeLaCommande = StatutCommande.reservefournisseur;
                else if (this.Confirme)
                    this.StatutDeLaCommande = StatutCommande.confirme;
                else if (!string.IsNullOrWhiteSpace(this.OrderId_Distributeur) || this.CommandeEnvoyerPar != EnvoyerPar.inconnu)
                    this.StatutDeLaCommande = StatutCommande.envoyenonconfirme;
                else
                    this.StatutDeLaCommande = StatutCommande.enattente;
            }
        }

        /// <summary>
        /// Produces the same texts as the detail branch of SetStatut, but stores them in
        /// StatutFournisseur. Nothing is reset first, so a type outside the four cases keeps the
        /// previous text.
        /// </summary>
        public void SetStatutFournisseur(DetailCommande.Type type, bool isAnglais)
        {
            if (type == DetailCommande.Type.commande)
                this.StatutFournisseur = string.Empty;
            else if (type == DetailCommande.Type.backorder)
                this.StatutFournisseur = "BACKORDER";
            else if (type == DetailCommande.Type.avisera)
                this.StatutFournisseur = isAnglais ? "WILL ADVISE" : "AVISERA";
            else if (type == DetailCommande.Type.reserveChezFourn)
                this.StatutFournisseur = isAnglais ? "RESERVED AT SUPPLIER'S PLACE" : "RÉSERVÉ CHEZ LE FOURNISSEUR";
        }

        /// <summary>
        /// Returns an empty string when no order has this id. A NULL NoCommande would make
        /// GetString throw.
        /// </summary>
        public static string GetCommandeNoParId(int id)
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "SELECT NoCommande FROM commande WHERE Id=@id";

                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                string noCommande = "";
                if (lecteur.Read())
                    noCommande = lecteur.GetString(0);
                commande.Connection.Close();
                return noCommande;
            }
        }

        /// <summary>
        /// Matches NoCommande exactly and returns null when nothing matches, or the first row
        /// returned when several do. Only columns 16 and 18 are checked for NULL, so a NULL in any
        /// other column read here makes its getter throw.
        /// </summary>
        public static CommandeFournisseur GetCommandeParNumero(string numero)
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = numero;
                commande.CommandText = "SELECT * FROM commande WHERE NoCommande=@numero";

                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                CommandeFournisseur commandeF = null;
                if (lecteur.Read())
                {
                    // A NULL exchange rate stays null instead of throwing from GetDecimal.
                    decimal? exchangeRate = null;
                    if (!lecteur.IsDBNull(16))
                        exchangeRate = lecteur.GetDecimal(16);

                    commandeF = new CommandeFournisseur(
                            lecteur.GetInt32(0),
                            lecteur.GetInt32(1),
                            lecteur.GetString(2),
                            lecteur.GetDateTime(3),
                            lecteur.GetString(4),
                            lecteur.GetString(5),
                            lecteur.GetString(6),
                            lecteur.GetDouble(7),
                            lecteur.GetInt32(8),
                            lecteur.GetString(9),
                            lecteur.GetInt32(10),
                            lecteur.GetInt32(11),
                            lecteur.GetInt32(12),
                            Convert.ToBoolean(lecteur.GetInt16(13)),
                            (EnvoyerPar)lecteur.GetInt16(14),
                            lecteur.GetInt32(15),
                            exchangeRate,
                            (ModeDExpedition)lecteur.GetInt16(17),
                            null
                        );
                    // The constructor receives null for the shipping comment, which is filled in
                    // from column 18 only when that column is not NULL.
                    if (!lecteur.IsDBNull(18))
                        commandeF.CommentaireExpedition = lecteur.GetString(18);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return commandeF;
            }
        }

        /// <summary>
        /// Uses LIKE, so % and _ in numero act as wildcards. Column 19 is the earliest expected
        /// delivery date among the order's detail lines, skipping the excluded minimum date. When
        /// no line qualifies, the subquery yields no row and coalesce falls back to the order's own
        /// date.
        /// </summary>
        public static CommandeFournisseur GetCommandeParNumeroPourCommNC(string numero)
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = numero;
                commande.CommandText = "SELECT c.*, coalesce((select coalesce(dtl.datelivraisonprevue, '0001-01-01') from detail_commande as dtl where dtl.datelivraisonprevue <> '0001-01-01' and dtl.idcommande = c.id order by dtl.datelivraisonprevue limit 1), c.date) FROM commande as c WHERE c.NoCommande like @numero";

                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                CommandeFournisseur commandeF = null;
                if (lecteur.Read())
                {
                    decimal? exchangeRate = null;
                    if (!lecteur.IsDBNull(16))
                        exchangeRate = lecteur.GetDecimal(16);
                    commandeF = new CommandeFournisseur(
                            lecteur.GetInt32(0),
                            lecteur.GetInt32(1),
                            lecteur.GetString(2),
                            lecteur.GetDateTime(3),
                            lecteur.GetString(4),
                            lecteur.GetString(5),
                            lecteur.GetString(6),
                            lecteur.GetDouble(7),
                            lecteur.GetInt32(8),
                            lecteur.GetString(9),
                            lecteur.GetInt32(10),
                            lecteur.GetInt32(11),
                            lecteur.GetInt32(12),
                            Convert.ToBoolean(lecteur.GetInt16(13)),
                            (EnvoyerPar)lecteur.GetInt16(14),
                            lecteur.GetInt32(15),
                            exchangeRate,
                            (ModeDExpedition)lecteur.GetInt16(17),
                            null
                        );

                    if (!lecteur.IsDBNull(18))
                        commandeF.CommentaireExpedition = lecteur.GetString(18);

                    // Column 19 is the computed date appended after c.*, so it depends on commande
                    // having exactly nineteen columns.
                    commandeF.DateReceptionPrevue = lecteur.GetDateTime(19);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return commandeF;
            }
        }

        /// <summary>
        /// Takes the smallest NoCommande in string order. For example, "10-1" sorts before "9-1".
        /// LIMIT 1 means the while loop runs at most once, and the result is null on an empty
        /// table.
        /// </summary>
        public static CommandeFournisseur GetPremiereCommande()
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.CommandText = "SELECT * FROM commande ORDER BY NoCommande ASC LIMIT 1;";

                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                CommandeFournisseur commandeF = null;
                while (lecteur.Read())
                {
                    decimal? exchangeRate = null;
                    if (!lecteur.IsDBNull(16))
                        exchangeRate = lecteur.GetDecimal(16);

                    commandeF = new CommandeFournisseur(
                            lecteur.GetInt32(0),
                            lecteur.GetInt32(1),
                            lecteur.GetString(2),
                            lecteur.GetDateTime(3),
                            lecteur.GetString(4),
                            lecteur.GetString(5),
                            lecteur.GetString(6),
                            lecteur.GetDouble(7),
                            lecteur.GetInt32(8),
                            lecteur.GetString(9),
                            lecteur.GetInt32(10),
                            lecteur.GetInt32(11),
                            lecteur.GetInt32(12),
                            Convert.ToBoolean(lecteur.GetInt16(13)),
                            (EnvoyerPar)lecteur.GetInt16(14),
                            lecteur.GetInt32(15),
                            exchangeRate,
                            (ModeDExpedition)lecteur.GetInt16(17)
                            , null
                        );
                    if (!lecteur.IsDBNull(18))
                        commandeF.CommentaireExpedition = lecteur.GetString(18);
                }
                commande.Connection.Close();
                return commandeF;
            }
        }

        /// <summary>
        /// Finds the next order by string comparison under the column's collation. For example,
        /// from "9-1" with rows "10-1" and "9-2", it returns "9-2", because "10-1" sorts before
        /// "9-1". It returns null past the last order.
        /// </summary>
        public static CommandeFournisseur GetProchaineCommande(string code)
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = code;
                commande.CommandText = "SELECT * FROM commande WHERE NoCommande > @num ORDER BY noCommande ASC LIMIT 1;";

                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                CommandeFournisseur commandeF = null;
                if (lecteur.Read())
                {
                    decimal? exchangeRate = null;
                    if (!lecteur.IsDBNull(16))
                        exchangeRate = lecteur.GetDecimal(16);

                    commandeF = new CommandeFournisseur(
                            lecteur.GetInt32(0),
                            lecteur.GetInt32(1),
                            lecteur.GetString(2),
                            lecteur.GetDateTime(3),
                            lecteur.GetString(4),
                            lecteur.GetString(5),
                            lecteur.GetString(6),
                            lecteur.GetDouble(7),
                            lecteur.GetInt32(8),
                            lecteur.GetString(9),
                            lecteur.GetInt32(10),
                            lecteur.GetInt32(11),
                            lecteur.GetInt32(12),
                            Convert.ToBoolean(lecteur.GetInt16(13)),
                            (EnvoyerPar)lecteur.GetInt16(14),
                            lecteur.GetInt32(15),
                            exchangeRate,
                            (ModeDExpedition)lecteur.GetInt16(17),
                            null
                        );
                    if (!lecteur.IsDBNull(18))
                        commandeF.CommentaireExpedition = lecteur.GetString(18);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return commandeF;
            }
        }

        /// <summary>
        /// Builds the next order number for a sales reference in the form reference-n. When no
        /// order matches, it returns the reference plus "-1". Otherwise it takes the row with the
        /// highest id, which is not necessarily the largest suffix, and adds one to that row's
        /// suffix.
        /// </summary>
        public static string GetNumProchaineCommandeAvecBonVente(string referenceRensatix)
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = referenceRensatix;
                commande.CommandText = "select nocommande from commande where ReferenceRensatix like @ref order by id desc;";

                commande.Connection.Open();

                List<string> noCommandes = new List<string>();
                MySqlDataReader lecteur = commande.ExecuteReader();
                if (!lecteur.HasRows)
                {
                    // With no matching row the reference itself starts the numbering, for example
                    // "1234" gives "1234-1".
                    string commandeDefaut = referenceRensatix;
                    commandeDefaut += "-1";
                    commande.Connection.Close();
                    return commandeDefaut;
                }
                while (lecteur.Read())
                {
                    noCommandes.Add(lecteur.GetString(0));
                }

                if (noCommandes.Count > 0)
                {
                    // Trace: "1234-3" has its first "-" at index 4, so the text after it, "3",
                    // becomes 4, Remove keeps "1234", and the result is "1234-4". A number such as
                    // "A-B-3" gives "B-3", which Convert.ToInt32 rejects. A number with no "-"
                    // parses whole, then Remove(-1) throws.
                    string dernierNo = noCommandes[0];
                    int separateur = dernierNo.IndexOf("-");
                    int numero = Convert.ToInt32(dernierNo.Substring(separateur + 1));
                    dernierNo = dernierNo.Remove(separateur);
                    numero++;
                    dernierNo = dernierNo + "-" + numero.ToString();
                    commande.Connection.Close();
                    return dernierNo;
                }

                int refSur = Parametre.GetProchainCommandeEtIncrementer();
                string defaut = refSur.ToString();
                defaut += "-1";
                commande.Connection.Close();
                return defaut;
            }
        }

        /// <summary>
        /// Same numbering rule as GetNumProchaineCommandeAvecBonVente, but run on the caller's open
        /// command. Each return disposes the reader and clears the parameters so the caller can go
        /// on using the command.
        /// </summary>
        public static string GetNumProchaineCommandeAvecBonVente2(MySqlCommand commande, string referenceRensatix)
        {
            commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = referenceRensatix;
            commande.CommandText = "select nocommande from commande where ReferenceRensatix like @ref order by id desc;";

            List<string> noCommandes = new List<string>();
            MySqlDataReader lecteur = commande.ExecuteReader();
            if (!lecteur.HasRows)
            {
                string commandeDefaut = referenceRensatix;
                commandeDefaut += "-1";
                lecteur.Dispose();
                commande.Parameters.Clear();
                return commandeDefaut;
            }

            // The reader is fully read before it is disposed, and only the first collected number,
            // from the highest id, is used.
            while (lecteur.Read())
            {
                noCommandes.Add(lecteur.GetString(0));
            }

            if (noCommandes.Count > 0)
            {
                string dernierNo = noCommandes[0];
                int separateur = dernierNo.IndexOf("-");
                int numero = Convert.ToInt32(dernierNo.Substring(separateur + 1));
                dernierNo = dernierNo.Remove(separateur);
                numero++;
                dernierNo = dernierNo + "-" + numero.ToString();
                lecteur.Dispose();
                commande.Parameters.Clear();
                return dernierNo;
            }

            int refSur = Parametre.GetProchainCommandeEtIncrementer2(commande);
            string defaut = refSur.ToString();
            defaut += "-1";
            lecteur.Dispose();
            commande.Parameters.Clear();
            return defaut;
        }

        /// <summary>
        /// Mirror of GetProchaineCommande: the greatest NoCommande that sorts below code, or null
        /// when code is the first.
        /// </summary>
        public static CommandeFournisseur GetPrecedenteCommande(string code)
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = code;
                commande.CommandText = "SELECT * FROM commande WHERE NoCommande < @num ORDER BY NoCommande DESC LIMIT 1";

                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                CommandeFournisseur commandeF = null;
                if (lecteur.Read())
                {
                    decimal? exchangeRate = null;
                    if (!lecteur.IsDBNull(16))
                        exchangeRate = lecteur.GetDecimal(16);

                    commandeF = new CommandeFournisseur(
                            lecteur.GetInt32(0),
                            lecteur.GetInt32(1),
                            lecteur.GetString(2),
                            lecteur.GetDateTime(3),
                            lecteur.GetString(4),
                            lecteur.GetString(5),
                            lecteur.GetString(6),
                            lecteur.GetDouble(7),
                            lecteur.GetInt32(8),
                            lecteur.GetString(9),
                            lecteur.GetInt32(10),
                            lecteur.GetInt32(11),
                            lecteur.GetInt32(12),
                            Convert.ToBoolean(lecteur.GetInt16(13)),
                            (EnvoyerPar)lecteur.GetInt16(14),
                            lecteur.GetInt32(15),
                            exchangeRate,
                            (ModeDExpedition)lecteur.GetInt16(17),
                            null
                        );
                    if (!lecteur.IsDBNull(18))
                        commandeF.CommentaireExpedition = lecteur.GetString(18);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return commandeF;
            }
        }

        /// <summary>
        /// Takes the row with the highest id, whatever its NoCommande, or null on an empty table.
        /// </summary>
        public static CommandeFournisseur GetDerniereCommande()
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.CommandText = "SELECT * FROM commande ORDER BY id DESC LIMIT 1;";

                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                CommandeFournisseur commandeF = null;
                if (lecteur.Read())
                {
                    decimal? exchangeRate = null;
                    if (!lecteur.IsDBNull(16))
                        exchangeRate = lecteur.GetDecimal(16);

                    commandeF = new CommandeFournisseur(
                            lecteur.GetInt32(0),
                            lecteur.GetInt32(1),
                            lecteur.GetString(2),
                            lecteur.GetDateTime(3),
                            lecteur.GetString(4),
                            lecteur.GetString(5),
                            lecteur.GetString(6),
                            lecteur.GetDouble(7),
                            lecteur.GetInt32(8),
                            lecteur.GetString(9),
                            lecteur.GetInt32(10),
                            lecteur.GetInt32(11),
                            lecteur.GetInt32(12),
                            Convert.ToBoolean(lecteur.GetInt16(13)),
                            (EnvoyerPar)lecteur.GetInt16(14),
                            lecteur.GetInt32(15),
                            exchangeRate,
                            (ModeDExpedition)lecteur.GetInt16(17),
                            null
                        );
                    if (!lecteur.IsDBNull(18))
                        commandeF.CommentaireExpedition = lecteur.GetString(18);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return commandeF;
            }
        }

        /// <summary>
        /// LIKE makes % and _ in noCommande act as wildcards. The method returns 0 when nothing
        /// matches and the first row returned when several do.
        /// </summary>
        public static int GetIdCommandeParNoCommande(string noCommande)
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = noCommande;
                commande.CommandText = "select id from commande where nocommande like @num;";

                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                int idCommande = 0;
                if (lecteur.Read())
                    idCommande = lecteur.GetInt32(0);
                commande.Connection.Close();
                commande.Parameters.Clear();
                return idCommande;
            }
        }

        /// <summary>
        /// Returns an empty string when no order has this id.
        /// </summary>
        public static string GetNoCommandeParIdCommande(int idCommande)
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommande;
                commande.CommandText = "select nocommande from commande where id = @id;";

                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                string noCommande = string.Empty;
                if (lecteur.Read())
                    noCommande = lecteur.GetString(0);
                commande.Connection.Close();
                commande.Parameters.Clear();
                return noCommande;
            }
        }

        /// <summary>
        /// Returns an empty string when no order has this id.
        /// </summary>
        public static string GetFournisseurParCommande(int idCommande)
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommande;
                commande.CommandText = "select fournisseur from commande where id = @id;";

                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                string fournisseur = string.Empty;
                if (lecteur.Read())
                    fournisseur = lecteur.GetString(0);
                commande.Connection.Close();
                commande.Parameters.Clear();
                return fournisseur;
            }
        }

        /// <summary>
        /// Renames the supplier on every order whose fournisseur matches vieux through LIKE, so
        /// wildcards in vieux widen the set. The number of changed rows is not returned.
        /// </summary>
        public static void UpdateNumFournisseur(string vieux, string nouveau)
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@vieux", MySqlDbType.String).Value = vieux;
                commande.Parameters.Add("@nouveau", MySqlDbType.String).Value = nouveau;
                commande.CommandText = "update commande set fournisseur = @nouveau where fournisseur like @vieux;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
            }
        }

        /// <summary>
        /// Finds the order that holds the detail line with this sequence_bv. The join can return
        /// several rows for the same value, and only the first one is mapped. The method returns
        /// null when no detail line matches.
        /// </summary>
        public static CommandeFournisseur GetCommandeParIdLigneTransac(int idLigneTransaction)
        {
            using (Connexion nouvelleConnexion = new Connexion(true))
            {
                MySqlCommand commande = nouvelleConnexion.MySqlCommande;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.CommandText = "select c.* from detail_commande as dtl join commande as c on c.id = dtl.idcommande where dtl.sequence_bv = @idLigneTransac;";

                commande.Connection.Open();
                MySqlDataReader lecteur = commande.ExecuteReader();
                CommandeFournisseur commandeF = null;
                if (lecteur.Read())
                {
                    decimal? exchangeRate = null;
                    if (!lecteur.IsDBNull(16))
                        exchangeRate = lecteur.GetDecimal(16);

                    commandeF = new CommandeFournisseur(
                            lecteur.GetInt32(0),
                            lecteur.GetInt32(1),
                            lecteur.GetString(2),
                            lecteur.GetDateTime(3),
                            lecteur.GetString(4),
                            lecteur.GetString(5),
                            lecteur.GetString(6),
                            lecteur.GetDouble(7),
                            lecteur.GetInt32(8),
                            lecteur.GetString(9),
                            lecteur.GetInt32(10),
                            lecteur.GetInt32(11),
                            lecteur.GetInt32(12),
                            Convert.ToBoolean(lecteur.GetInt16(13)),
                            (EnvoyerPar)lecteur.GetInt16(14),
                            lecteur.GetInt32(15),
                            exchangeRate,
                            (ModeDExpedition)lecteur.GetInt16(17),
                            null
                        );
                    if (!lecteur.IsDBNull(18))
                        commandeF.CommentaireExpedition = lecteur.GetString(18);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return commandeF;
            }
        }

        /// <summary>
        /// Each of the seven statuses has a text, and backorder reads the same in both languages. A
        /// value outside the enum, such as one cast from 99, falls to default and gives an empty
        /// string.
        /// </summary>
        public static string TypeStatutCommandeToString(StatutCommande type, bool isAnglais)
        {
            switch (type)
            {
                case StatutCommande.backorder:
                    if (isAnglais)
                        return "BACKORDER";
                    else return "BACKORDER";
                case StatutCommande.avisera:
                    if (isAnglais)
                        return "WILL ADVISE";
                    else return "AVISERA";
                case StatutCommande.reservefournisseur:
                    if (isAnglais)
                        return "RESERVED AT SUPPLIER'S PLACE";
                    else return "RÉSERVÉ CHEZ LE FOURNISSEUR";
                case StatutCommande.confirme:
                    if (isAnglais)
                        return "CONFIRMED";
                    else return "CONFIRMÉ";
                case StatutCommande.envoyenonconfirme:
                    if (isAnglais)
                        return "SENT NOT CONFIRMED";
                    else return "ENVOYÉ NON CONFIRMÉ";
                case StatutCommande.encoursexpedition:
                    if (isAnglais)
                        return "SHIPPING IN PROGRESS";
                    else return "EXPÉDITION EN COURS";
                case StatutCommande.enattente:
                    if (isAnglais)
                        return "PENDING";
                    else return "EN ATTENTE";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Exact, case-sensitive mapping from display text to status, covering only four statuses.
        /// Six texts map to encoursexpedition. "CONFIRMÉ" and "EN ATTENTE", as produced by
        /// TypeStatutCommandeToString, return null, while "CONFIRMÉ NON PRÉPARÉ" and "NOUVELLE
        /// COMMANDE" do match.
        /// </summary>
        public static StatutCommande? GetStatutCommandeFournisseurParDescription(string description)
        {
            switch (description)
            {
                case "SHIPPED NOT INVOICED":
                case "EXPÉDIÉ NON FACTURÉ":
                case "PREPARED NOT SHIPPED":
                case "PRÉPARÉ NON EXPÉDIÉ":
                case "EXPÉDITION EN COURS":
                case "SHIPPING IN PROGRESS":
                    return StatutCommande.encoursexpedition;
                case "CONFIRMÉ NON PRÉPARÉ":
                case "CONFIRMED NOT PREPARED":
                    return StatutCommande.confirme;
                case "NOUVELLE COMMANDE":
                case "NEW ORDER":
                    return StatutCommande.enattente;
                case "ENVOYÉ NON CONFIRMÉ":
                case "SENT NOT CONFIRMED":
                    return StatutCommande.envoyenonconfirme;
                default: return null;
            }
        }

        public static string TypeEnvoyerParToString(EnvoyerPar type, int orderid_fournisseur, bool isAnglais)
        {
            // Any positive supplier order id takes precedence over the sending method. For
            // example, id 7 with telephone still gives the synchronized-order text.
            if (orderid_fournisseur > 0)
            {
                if (isAnglais)
                    return "SYNCHRONIZED ORDER";
                else
                    return "COMMANDE SYNCHRONISÉE";
            }
            else
            {
                // With no supplier order id the text follows the method. For example, telephone in
                // English gives "PHONE / FAX", and inconnu gives an empty string.
                switch (type)
                {
                    case EnvoyerPar.inconnu:
                        return "";
                    case EnvoyerPar.courriel:
                        if (isAnglais)
                            return "EMAIL";
                        else return "COURRIEL";
                    case EnvoyerPar.telephone:
                        if (isAnglais)
                            return "PHONE / FAX";
                        else return "TÉLÉPHONE / FAX";
                    case EnvoyerPar.portail:
                        if (isAnglais)
                            return "PORTAL";
                        else return "PORTAIL";
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns false for a null or blank list, otherwise does a plain substring search for the
        /// status's integer value. A status whose value is 1 therefore also matches a list that
        /// holds only 10 or 21.
        /// </summary>
        public static bool ContientDemandeModification(DetailCommande.DemandeModification.StatutDemande demande, string lstDemandes)
        {
            if (string.IsNullOrWhiteSpace(lstDemandes))
                return false;
            else if (lstDemandes.Contains(((int)demande).ToString()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns empty text for na and for any value outside the enum, so callers can print the
        /// result without a null check.
        /// </summary>
        public static string ModeExpeditionToString(ModeDExpedition adresse, bool isAnglais)
        {
            switch (adresse)
            {
                case ModeDExpedition.na:
                    return string.Empty;
                case ModeDExpedition.livraisonsuccursale:
                    if (isAnglais)
                        return "DELIVERY TO OUR BRANCH";
                    else return "LIVRAISON À NOTRE SUCCURSALE";
                case ModeDExpedition.livraisonclient:
                    if (isAnglais)
                        return "DELIVERY TO CUSTOMER ADDRESS";
                    else return "LIVRAISON À L'ADRESSE DU CLIENT";
                case ModeDExpedition.livraisonHodTransporteur:
                    if (isAnglais)
                        return "DELIVERY \"HOLD ON DOCK\" CARRIER";
                    else return "LIVRAISON « HOLD ON DOCK » TRANSPORTEUR";
                case ModeDExpedition.cueilletteentrepot:
                    if (isAnglais)
                        return "PICK UP AT YOUR WAREHOUSE";
                    else return "CUEILLETTE À VOTRE ENTREPÔT";
                default: return string.Empty;
            }
        }
        #endregion
    }
}
