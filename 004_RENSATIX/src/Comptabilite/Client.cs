using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public int IdClient { get; set; }
        // num
        public string Numero { get; }

        public string CleTri { get; set; }

        public string Nom { get; set; }

        public string Prenom { get; set; }

        public string Adresse { get; set; }

        public string Ville { get; set; }

        public string CodePostal { get; set; }

        public int IdPays { get; set; }

        public int IdProvince { get; set; }

        public int? IdTaxeGroupe { get; set; }

        public int? IdTermePaiement { get; set; }

        public int IdRecevable { get; set; }

        public int? IdTypeVente { get; set; }

#if false // déjà déclaré dans Client.EntenteReferencementBanniere.cs
        /// <summary>
        /// Stored as (int)TypeDeClient with no explicit numbers, so members map to 0..3 by
        /// position. Inserting or reordering members changes the meaning of saved rows.
        /// </summary>
        public enum TypeClient { indefini, standard, organisme, compagnie }
#endif
        public TypeClient TypeDeClient { get; set; }

        public int IdCredit { get; set; }

        public decimal? LimiteCredit { get; set; }

        public string Courriel { get; set; }
        public string SiteWeb { get; set; }

        public int? IdVendeur { get; set; }

        public int? IdFacturerA { get; set; }

        public bool CompteCharge { get; set; }

        public bool AppliquerRabaisFacturation { get; set; }

        public Parametre.Langue LangueDuClient { get; set; }

        public bool Actif { get; set; }

        public bool DesactiverCourriel { get; set; }

        public decimal? RetenueContractuelle { get; set; }

        public string NumeroNEQ { get; set; }

        public bool ImprimerCodeProduit { get; set; }

        public DateTime? DateCreation { get; set; }

        /// <summary>
        /// Companies show only Nom; every other type shows "Prenom Nom". Because concatenation
        /// treats a null Prenom as empty, Prenom null with Nom "Tremblay" gives " Tremblay" with a
        /// leading space.
        /// </summary>
        public string NomToString
        {
            get
            {
                if (TypeDeClient == TypeClient.compagnie)
                    return Nom;
                return Prenom + " " + Nom;
            }
        }

        public bool DesactiverSuivis { get; set; }
        public string NumeroDOS { get; set; }
        public int? IdBanniere { get; set; }
#if false // déjà déclaré dans Client.EntenteReferencementBanniere.cs
        /// <summary>
        /// The explicit numbers are what is saved in the database. Keep them fixed when adding
        /// members.
        /// </summary>
        public enum EnvoieEtatDeCompte { aucun = 0, xQuinzaine = 1, mensuel = 2 }
#endif
        public EnvoieEtatDeCompte EnvoieEtatCompte { get; set; }
        public string NumeroMarchand { get; set; }
        public string NumeroCompteChezTransporteur { get; set; }
#if false // déjà déclaré dans Client.EntenteReferencementBanniere.cs
        /// <summary>
        /// The explicit numbers are what is saved in the database. Keep them fixed when adding
        /// members.
        /// </summary>
        public enum TypeDeFacturation { aucun = 0, centEnMillier = 1, candor = 2 }
#endif
        public TypeDeFacturation TypeFacturation { get; set; }

        /// <summary>
        /// IdClient may be a placeholder here; a successful Insert overwrites it with the generated
        /// key.
        /// </summary>
        public Client(int idClient, string numero)
        {
            IdClient = idClient;
            Numero = numero;
            DesactiverSuivis = false;

        }

        public string NomContact { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public string Ville_geo { get; set; }

        /// <summary>
        /// These public fields hold display values loaded alongside the client. Insert does not
        /// write them.
        /// </summary>
        public string StrTelephone;
        public string GetTelephone => StrTelephone;

        public string Pays;
        public string GetPays => Pays;

        public string Province;
        public string GetProvince => Province;

        public string Vendeur;
        public string GetVendeur => Vendeur;

        public string Banniere;
        public string GetBanniere => Banniere;

        public string Ententes;

        /// <summary>
        /// Solde and Selectionner are not part of the insert; they only carry state for display and
        /// selection.
        /// </summary>
        public decimal Solde;

        public bool Selectionner;

        /// <summary>
        /// This uses the Province text field, not IdProvince, so it must be filled before display.
        /// For example, Adresse "12 rue Principale", Ville "LAVAL", Province "QC" and CodePostal
        /// "H7A 1A1" give "12 rue Principale, Laval (QC) H7A 1A1", assuming the helper keeps only
        /// the first letter in capitals.
        /// </summary>
        public string GetAdresseConcatener => $"{Adresse}, {Methodes.ToLowerFirstLetterCapitalize(Ville)} ({this.Province}) {CodePostal}";

        public Parametre.TypeContact TypeContact;
        public int? IdModele;

        /// <summary>
        /// TypeContact aucun yields an empty string instead of its label.
        /// </summary>
        public string GetTypeContactToString => TypeContact == Parametre.TypeContact.aucun ? string.Empty : Parametre.TypeDeContactToString(TypeContact);

        public Client(int idClient, string num, string tri, string nom, string adr, string tel, string courriel, string banniere)
        {
            IdClient = idClient;
            Numero = num;
            CleTri = tri;
            Nom = nom;
            Adresse = adr;
            StrTelephone = tel;
            Courriel = courriel;
            Banniere = banniere;
            DesactiverSuivis = false;
        }

        /// <summary>
        /// Links this client to a price agreement with up to three discount values. It opens and
        /// closes its own connection, so it does not join any transaction held by the caller.
        /// </summary>
        public void AjouterAEntente(int idEntente, decimal? esc, decimal? esc2, decimal esc3, EntentePrixClient.TypeDePrix type)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;

                commande.Parameters.Add("@idEnt", System.Data.DbType.Int32).Value = idEntente;
                commande.Parameters.Add("@idCli", System.Data.DbType.Int32).Value = IdClient;
                commande.Parameters.Add("@esc", System.Data.DbType.Decimal).Value = esc;
                commande.Parameters.Add("@esc2", System.Data.DbType.Decimal).Value = esc2;
                commande.Parameters.Add("@esc3", System.Data.DbType.Decimal).Value = esc3;
                // The price type is stored as its integer value, so renumbering
                // EntentePrixClient.TypeDePrix changes the meaning of rows already saved.
                commande.Parameters.Add("@type", System.Data.DbType.Int16).Value = (int)type;

                // The values are positional and follow the column order of
                // entente_prix_client_client. esc and esc2 may be null; esc3 always has a value.
                commande.CommandText = "insert into entente_prix_client_client values(@idEnt,@idCli,@esc,@esc2,@esc3,@type);";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }
        public void Insert(string database = null, string address = null)
        {
            // Clear
            if (string.IsNullOrWhiteSpace(CleTri)) CleTri = null;
            if (string.IsNullOrWhiteSpace(Nom)) Nom = null;
            if (string.IsNullOrWhiteSpace(Prenom)) Prenom = null;
            if (IdTaxeGroupe <= 0) IdTaxeGroupe = null;
            if (IdTermePaiement <= 0) IdTermePaiement = null;
            if (IdTypeVente <= 0) IdTypeVente = null;
            if (LimiteCredit <= 0) LimiteCredit = null;
            if (string.IsNullOrWhiteSpace(Courriel)) Courriel = null;
            if (string.IsNullOrWhiteSpace(SiteWeb)) SiteWeb = null;
            if (IdVendeur <= 0) IdVendeur = null;
            if (IdFacturerA <= 0) IdFacturerA = null;
            if (RetenueContractuelle <= 0) RetenueContractuelle = null;
            if (string.IsNullOrWhiteSpace(NumeroNEQ)) NumeroNEQ = null;
            if (IdBanniere <= 0) IdBanniere = null;
            if (string.IsNullOrWhiteSpace(NumeroMarchand)) NumeroMarchand = null;
            if (string.IsNullOrWhiteSpace(NumeroCompteChezTransporteur)) NumeroCompteChezTransporteur = null;
            using (Connexion cnn = new Connexion(database, address, true))
            {
                MySqlCommand commande = cnn.MySqlCommande;

                commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                commande.Parameters.Add("@cleTri", MySqlDbType.String).Value = CleTri;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.Parameters.Add("@prenom", MySqlDbType.String).Value = Prenom;
                commande.Parameters.Add("@adr", MySqlDbType.String).Value = Adresse;
                commande.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
                commande.Parameters.Add("@postal", MySqlDbType.String).Value = CodePostal;
                commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
                commande.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
                commande.Parameters.Add("@idTxGr", MySqlDbType.Int32).Value = IdTaxeGroupe;
                commande.Parameters.Add("@idTermeP", MySqlDbType.Int32).Value = IdTermePaiement;
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                commande.Parameters.Add("@typeVente", MySqlDbType.Int32).Value = IdTypeVente;
                commande.Parameters.Add("@typeClient", MySqlDbType.Int16).Value = (int)TypeDeClient;
                commande.Parameters.Add("@idCredit", MySqlDbType.Int32).Value = IdCredit;
                commande.Parameters.Add("@limit", MySqlDbType.Decimal).Value = LimiteCredit;
                commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
                commande.Parameters.Add("@siteWeb", MySqlDbType.String).Value = SiteWeb;
                commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = IdVendeur;
                commande.Parameters.Add("@idFactA", MySqlDbType.Int32).Value = IdFacturerA;
                commande.Parameters.Add("@compteCharge", MySqlDbType.Int16).Value = Convert.ToInt16(CompteCharge);
                commande.Parameters.Add("@appRabaisClient", MySqlDbType.Int16).Value = Convert.ToBoolean(AppliquerRabaisFacturation); ;
                commande.Parameters.Add("@langue", MySqlDbType.Int16).Value = (int)LangueDuClient;
                commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToBoolean(Actif);
                commande.Parameters.Add("@desactiverCourriel", MySqlDbType.Int16).Value = Convert.ToBoolean(DesactiverCourriel);
                commande.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = RetenueContractuelle;
                commande.Parameters.Add("@neq", MySqlDbType.String).Value = NumeroNEQ;
                commande.Parameters.Add("@impCode", MySqlDbType.Int16).Value = Convert.ToInt16(ImprimerCodeProduit);
                commande.Parameters.Add("@desactiverSuivis", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverSuivis);
                commande.Parameters.Add("@numerodos", MySqlDbType.String).Value = NumeroDOS;
                commande.Parameters.Add("@idBanniere", MySqlDbType.Int32).Value = IdBanniere;
                commande.Parameters.Add("@envEtatCompte", MySqlDbType.Int16).Value = (int)EnvoieEtatCompte;
                commande.Parameters.Add("@numMarchand", MySqlDbType.String).Value = NumeroMarchand;
                commande.Parameters.Add("@compteTransporteur", MySqlDbType.String).Value = NumeroCompteChezTransporteur;
                commande.Parameters.Add("@typeFact", MySqlDbType.Int16).Value = (int)TypeFacturation;

                // The values are positional, so their order must match the column order of
                // client_s exactly; adding or moving a column there means editing this list. The
                // leading null lets the database assign the key, and curdate() stamps the creation
                // date on the server, so DateCreation is never written from this object.
                commande.CommandText =
                    "insert into client_s values(null, @num, @cleTri, @nom, @prenom, @adr, @ville, @postal, @idPays, @idProv," +
                    " @idTxGr, @idTermeP, @idRec, @typeVente, @typeClient, @idCredit, @limit, @courriel, @siteWeb, @idVendeur, @idFactA, @compteCharge," +
                    " @appRabaisClient, @langue, @actif, @desactiverCourriel, @retenue, @neq, @impCode, curdate(), @desactiverSuivis,@numerodos,@idBanniere,@envEtatCompte," +
                    "@numMarchand,@compteTransporteur,@typeFact);";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
                // LastInsertedId is read only after the insert has run and replaces any IdClient
                // passed to the constructor with the key the database generated.
                IdClient = Convert.ToInt32(commande.LastInsertedId);
            }
        }
        /// <summary>
        /// The caller owns the command: its connection must already be open, and any transaction
        /// set on it covers this insert. The connection is not closed here, so the same command can
        /// be reused for the next statement.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            if (string.IsNullOrWhiteSpace(CleTri)) CleTri = null;
            if (string.IsNullOrWhiteSpace(Nom)) Nom = null;
            if (string.IsNullOrWhiteSpace(Prenom)) Prenom = null;
            if (IdTaxeGroupe <= 0) IdTaxeGroupe = null;
            if (IdTermePaiement <= 0) IdTermePaiement = null;
            if (IdTypeVente <= 0) IdTypeVente = null;
            if (LimiteCredit <= 0) LimiteCredit = null;
            if (string.IsNullOrWhiteSpace(Courriel)) Courriel = null;
            if (string.IsNullOrWhiteSpace(SiteWeb)) SiteWeb = null;
            if (IdVendeur <= 0) IdVendeur = null;
            if (IdFacturerA <= 0) IdFacturerA = null;
            if (RetenueContractuelle <= 0) RetenueContractuelle = null;
            if (string.IsNullOrWhiteSpace(NumeroNEQ)) NumeroNEQ = null;
            if (IdBanniere <= 0) IdBanniere = null;
            if (string.IsNullOrWhiteSpace(NumeroMarchand)) NumeroMarchand = null;
            if (string.IsNullOrWhiteSpace(NumeroCompteChezTransporteur)) NumeroCompteChezTransporteur = null;

            commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
            commande.Parameters.Add("@cleTri", MySqlDbType.String).Value = CleTri;
            commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
            commande.Parameters.Add("@prenom", MySqlDbType.String).Value = Prenom;
            commande.Parameters.Add("@adr", MySqlDbType.String).Value = Adresse;
            commande.Parameters.Add("@ville", MySqlDbType.String).Value = Ville;
            commande.Parameters.Add("@postal", MySqlDbType.String).Value = CodePostal;
            commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
            commande.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
            commande.Parameters.Add("@idTxGr", MySqlDbType.Int32).Value = IdTaxeGroupe;
            commande.Parameters.Add("@idTermeP", MySqlDbType.Int32).Value = IdTermePaiement;
            commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
            commande.Parameters.Add("@typeVente", MySqlDbType.Int32).Value = IdTypeVente;
            commande.Parameters.Add("@typeClient", MySqlDbType.Int16).Value = (int)TypeDeClient;
            commande.Parameters.Add("@idCredit", MySqlDbType.Int32).Value = IdCredit;
            commande.Parameters.Add("@limit", MySqlDbType.Decimal).Value = LimiteCredit;
            commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
            commande.Parameters.Add("@siteWeb", MySqlDbType.String).Value = SiteWeb;
            commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = IdVendeur;
            commande.Parameters.Add("@idFactA", MySqlDbType.Int32).Value = IdFacturerA;
            commande.Parameters.Add("@compteCharge", MySqlDbType.Int16).Value = Convert.ToInt16(CompteCharge);
            commande.Parameters.Add("@appRabaisClient", MySqlDbType.Int16).Value = Convert.ToBoolean(AppliquerRabaisFacturation); ;
            commande.Parameters.Add("@langue", MySqlDbType.Int16).Value = (int)LangueDuClient;
            commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToBoolean(Actif);
            commande.Parameters.Add("@desactiverCourriel", MySqlDbType.Int16).Value = Convert.ToBoolean(DesactiverCourriel);
            commande.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = RetenueContractuelle;
            commande.Parameters.Add("@neq", MySqlDbType.String).Value = NumeroNEQ;
            commande.Parameters.Add("@impCode", MySqlDbType.Int16).Value = Convert.ToInt16(ImprimerCodeProduit);
            commande.Parameters.Add("@desactiverSuivis", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverSuivis);
            commande.Parameters.Add("@numerodos", MySqlDbType.String).Value = NumeroDOS;
            commande.Parameters.Add("@idBanniere", MySqlDbType.Int32).Value = IdBanniere;
            commande.Parameters.Add("@envEtatCompte", MySqlDbType.Int16).Value = (int)EnvoieEtatCompte;
            commande.Parameters.Add("@numMarchand", MySqlDbType.String).Value = NumeroMarchand;
            commande.Parameters.Add("@compteTransporteur", MySqlDbType.String).Value = NumeroCompteChezTransporteur;
            commande.Parameters.Add("@typeFact", MySqlDbType.Int16).Value = (int)TypeFacturation;

            // This uses the same positional column list as the other Insert; keep the two in step
            // when the client_s table changes.
            commande.CommandText =
                "insert into client_s values(null, @num, @cleTri, @nom, @prenom, @adr, @ville, @postal, @idPays, @idProv," +
                " @idTxGr, @idTermeP, @idRec, @typeVente, @typeClient, @idCredit, @limit, @courriel, @siteWeb, @idVendeur, @idFactA, @compteCharge," +
                " @appRabaisClient, @langue, @actif, @desactiverCourriel, @retenue, @neq, @impCode, curdate(), @desactiverSuivis,@numerodos,@idBanniere,@envEtatCompte," +
                "@numMarchand,@compteTransporteur,@typeFact);";

            commande.ExecuteNonQuery();
            // Parameters are cleared so the caller can reuse the command. If ExecuteNonQuery
            // throws, this line is skipped and the parameters stay on the command.
            commande.Parameters.Clear();
            IdClient = Convert.ToInt32(commande.LastInsertedId);
        }
        /// <summary>
        /// Returns true when at least one client_s row already has this Numero. The caller must
        /// supply a command on an open connection.
        /// </summary>
        public bool Exist(MySqlCommand commande)
        {
            commande.Parameters.Add("@num", System.Data.DbType.String).Value = Numero;
            commande.CommandText = "select idclient from client_s where numero = @num;";
            var reader = commande.ExecuteReader();
            bool rows = reader.HasRows;
            // The reader is disposed before the parameters are cleared so that the command can run
            // another statement on the same connection.
            reader.Dispose();
            commande.Parameters.Clear();
            return rows;
        }
    }
}
