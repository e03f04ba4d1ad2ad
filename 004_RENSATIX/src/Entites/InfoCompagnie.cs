/*
 * Loads, saves and formats the single company-settings row and its phone numbers in MySQL. Both
 * loading constructors read row id 1 of parametre_compagnie by column position. When the id read
 * is positive, they reuse the same command to read that company's rows from
 * parametre_compagnie_telephone into LstTelephones. The company's Insert and Update write that
 * same fixed id 1, while each Telephone method opens its own connection and acts on one phone row.
 * GetAdresse, GetAdresse2 and GetProvince resolve IdProvince through a province lookup to build
 * display text or return the province.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        /// <summary>
        /// INFORMATION D'UNE COMPAGNIE, ADRESSE, TÉLÉPHONE, CONTACTS ET AUTRES...
        /// </summary>
        public class InfoCompagnie
        {
            #region Classe Téléphone

            /// <summary>
            /// TÉLÉPHONE(S) D'UNE COMPAGNIE.
            /// </summary>
            public class Telephone
            {
                #region Constructeur

                /// <summary>
                /// CONSTRUCTEUR...
                /// </summary>
                /// <param name="idTel"></param>
                /// <param name="idParam"></param>
                /// <param name="num"></param>
                /// <param name="poste"></param>
                /// <param name="type"></param>
                public Telephone(int idTel, int idParam, string num, string poste, TypeTelephone type)
                {
                    // Plain copy of the values; the loading constructors call it with the phone
                    // row's columns in order: id (0), company id (1), number (2), extension (3),
                    // type (4).
                    IdTelephone = idTel;
                    IdParametre = idParam;
                    Numero = num;
                    Poste = poste;
                    TypeTelephone = type;
                }

                #endregion

                #region Propriétés

                /// <summary>
                /// ID_TÉLÉPHONE.
                /// </summary>
                public int IdTelephone { get; set; }
                /// <summary>
                /// ID_PARAMÈTRE.
                /// </summary>
                public int IdParametre { get; set; }
                /// <summary>
                /// NUMÉRO.
                /// </summary>
                public string Numero { get; set; }
                /// <summary>
                /// POSTE.
                /// </summary>
                public string Poste { get; set; }
                /// <summary>
                /// TYPE DE TÉLÉPHONE.
                /// TELEPHONE / CELLULAIRE / FAX.
                /// </summary>
                public TypeTelephone TypeTelephone { get; set; }

                #endregion

                #region Méthodes

                /// <summary>
                /// MÉTHODE POUR INSÉRER UN NOUVEAU TÉLÉPHONE...
                /// </summary>
                public void Insert()
                {
                    // A blank or whitespace-only extension is stored as SQL NULL rather than as
                    // spaces, and the object itself is changed to null; the loaders read NULL back
                    // as a null Poste.
                    if (string.IsNullOrWhiteSpace(Poste))
                        Poste = null;

                    // Each call opens its own connection, so an insert here is not grouped with
                    // any other write of this class.
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = IdParametre;
                        commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                        commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                        // The enum is sent as its underlying number; the loaders read it back with
                        // GetInt16 and cast it to TypeTelephone, so enum member values must stay
                        // stable.
                        commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;
                        commande.CommandText = "insert into parametre_compagnie_telephone values(null, @idParam, @num, @poste, @type);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                        IdTelephone = Convert.ToInt32(commande.LastInsertedId);
                    }
                }

                /// <summary>
                /// MÉTHODE POUR METTRE 'À JOUR LES TÉLÉPHONES...
                /// </summary>
                public void Update()
                {
                    // Same normalisation as Insert, so clearing the extension in the UI stores
                    // NULL instead of an empty string.
                    if (string.IsNullOrWhiteSpace(Poste))
                        Poste = null;

                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;
                        commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                        commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                        commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;
                        // Only number, extension and type are written; IdParametre is not part of
                        // the update, so a phone cannot be moved to another company this way. An
                        // unknown IdTelephone simply affects no rows.
                        commande.CommandText = "update parametre_compagnie_telephone set numero = @num, poste = @poste, type = @type where idparametre_compagnie_telephone = @idTel;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// MÉTHODE POUR EFFACER UN TÉLÉPHONE
                /// </summary>
                public void Delete()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;
                        // Deletes by phone id only; the object and any LstTelephones list that
                        // holds it are left unchanged in memory, so the caller must remove it from
                        // the list.
                        commande.CommandText = "delete from parametre_compagnie_telephone where idparametre_compagnie_telephone = @idTel;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                #endregion
            }

            #endregion

            #region Propriétés

            /// <summary>
            /// ID_PARAMÈTRE.
            /// </summary>
            public int IdParametre { get; set; }
            /// <summary>
            /// NOM.
            /// </summary>
            public string Nom { get; set; }
            /// <summary>
            /// NOM ABRÉGÉ.
            /// </summary>
            public string NomAbrege { get; set; }
            /// <summary>
            /// ADRESSE.
            /// </summary>
            public string Adresse { get; set; }
            /// <summary>
            /// VILLE.
            /// </summary>
            public string Ville { get; set; }
            /// <summary>
            /// ID_PAYS.
            /// </summary>
            public int IdPays { get; set; }
            /// <summary>
            /// ID_PROVINCE.
            /// </summary>
            public int IdProvince { get; set; }
            /// <summary>
            /// CODE POSTAL.
            /// </summary>
            public string CodePostal { get; set; }
            /// <summary>
            /// COURRIEL.
            /// </summary>
            public string Courriel { get; set; }
            /// <summary>
            /// SITE WEB.
            /// </summary>
            public string SiteWeb { get; set; }
            /// <summary>
            /// LANGUE.
            /// </summary>
            public Parametre.Langue Langue { get; set; }
            /// <summary>
            /// RÉPERTOIRE XML SOLVARIA (NOTE DE VENTE).
            /// </summary>
            public string RepertoireSolvaRia { get; set; }
            /// <summary>
            /// RÉPERTOIRE XML CTRL (NOTE DE VENTE).
            /// </summary>
            public string RepertoireFichierCTRL { get; set; }
            /// <summary>
            /// MOT DE CONNEXTION POUR LA BASE DE DONNÉES SUR MYSQL POUR LA BOUTIQUE EN LIGNE
            /// </summary>
            public string BoutiqueEnLigneConnectionString { get; set; }
            /// <summary>
            /// LA FIN DE L'ESSAI ( NULLABLE ) 
            /// </summary>
            public DateTime? TrialEnd { get; set; }
            /// <summary>
            /// ID_MARCHAND_REGROUPEMENT POUR LE POS
            /// </summary>
            public int IdMarchandRegroupement { get; set; }

            /// <summary>
            /// LISTE DES TÉLÉPHONES D'UNE COMPAGNIE.
            /// </summary>
            public List<Telephone> LstTelephones { get; set; }

            #endregion

            #region Constructeur

            /// <summary>
            /// CONSTRUCTEUR PAR DÉFAUT.
            /// </summary>
            public InfoCompagnie(string database = null, string address = null, bool pooling = true)
            {
                // The optional database, address and pooling values are passed straight to
                // Connexion, which lets the settings be read from a database other than the
                // default one.
                using (Connexion c = new Connexion(database, address, pooling))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    // The company table is treated as holding one row, always read with id 1.
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = 1;
                    commande.CommandText = "select * from parametre_compagnie where idparametre_compagnie = @id;";
                    commande.Connection.Open();
                    MySqlDataReader r = commande.ExecuteReader();
                    // When no row exists, every property keeps its default value and LstTelephones
                    // stays null.
                    if (r.Read())
                    {
                        // Columns are read by position from select *, so this mapping must follow
                        // the table's column order. Columns 1 to 10 are read without a null check,
                        // so a NULL in any of them makes the reader throw.
                        IdParametre = r.GetInt32(0);                                    // idparametre
                        Nom = r.GetString(1);                                           // nom
                        Adresse = r.GetString(2);                                       // adresse
                        Ville = r.GetString(3);                                         // ville
                        IdPays = r.GetInt32(4);                                         // id pays
                        IdProvince = r.GetInt32(5);                                     // id province
                        CodePostal = r.GetString(6);                                    // code postal
                        Courriel = r.GetString(7);                                      // courriel
                        SiteWeb = r.GetString(8);                                       // site web
                        // The stored short is cast to Parametre.Langue without a range check, so
                        // an undefined number becomes an unnamed enum value.
                        Langue = (Langue)r.GetInt16(9);                    // type langue
                        NomAbrege = r.GetString(10);                                    // nom abrege
                        // Columns 11 to 14 may be NULL; in that case the property keeps its null
                        // default.
                        if (!r.IsDBNull(11))
                            RepertoireSolvaRia = r.GetString(11);                       // repertoire solvaria
                        if (!r.IsDBNull(12))
                            RepertoireFichierCTRL = r.GetString(12);                    // répertoire fichier ctrl
                        if (!r.IsDBNull(13))
                            BoutiqueEnLigneConnectionString = r.GetString(13);          //  boutique en ligne
                        // TrialEnd is only read here. Insert writes NULL into this column and
                        // Update leaves it alone, so this class never sets it.
                        if (!r.IsDBNull(14))
                            TrialEnd = r.GetDateTime(14);                               // trial end
                        IdMarchandRegroupement = r.GetInt32(15);                        // id marchand regroupement

                        // Phones are loaded only for a positive company id; otherwise
                        // LstTelephones stays null.
                        if (IdParametre > 0)
                        {
                            // The first reader must be disposed before the same command and
                            // connection can run a second query, because a connection can have
                            // only one open data reader at a time.
                            r.Dispose();
                            // The existing @id parameter is reused with the id just read, so no
                            // new parameter is added to the command.
                            commande.Parameters["@id"].Value = IdParametre;
                            commande.CommandText = "select * from parametre_compagnie_telephone where idparametre = @id;";
                            r = commande.ExecuteReader();
                            // The list is created only here. It is therefore null when there is no
                            // company row, and empty when the company has no phones.
                            LstTelephones = new List<InfoCompagnie.Telephone>();
                            while (r.Read())
                            {
                                // The extension column (3) is nullable, so it maps to a null
                                // Poste.
                                string poste = null;
                                if (!r.IsDBNull(3))
                                    poste = r.GetString(3);                    // poste tél

                                // Phone columns by position: id, company id, number, extension and
                                // type (read as a short and cast to TypeTelephone).
                                LstTelephones.Add(new InfoCompagnie.Telephone(r.GetInt32(0), r.GetInt32(1), r.GetString(2), poste, (TypeTelephone)r.GetInt16(4)));
                            }
                        }

                    }
                    // The connection is closed and the parameters are cleared before the Connexion
                    // is disposed by the using block.
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// CONSTRUCTEUR DYNAMIQUE.
            /// </summary>
            /// <param name="commande"></param>
            public InfoCompagnie(MySqlCommand commande)
            {
                // Works on the caller's command and never opens or closes its connection, so the
                // connection must already be open. The command should arrive without an @id
                // parameter, since one is added here.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = 1;
                commande.CommandText = "select * from parametre_compagnie where idparametre_compagnie = @id;";
                MySqlDataReader r = commande.ExecuteReader();
                if (r.Read())
                {
                    // Same positional mapping as the first constructor; when the table changes,
                    // both constructors must be changed in step.
                    IdParametre = r.GetInt32(0);                                    // idparametre
                    Nom = r.GetString(1);                                           // nom
                    Adresse = r.GetString(2);                                       // adresse
                    Ville = r.GetString(3);                                         // ville
                    IdPays = r.GetInt32(4);                                         // id pays
                    IdProvince = r.GetInt32(5);                                     // id province
                    CodePostal = r.GetString(6);                                    // code postal
                    Courriel = r.GetString(7);                                      // courriel
                    SiteWeb = r.GetString(8);                                       // site web
                    Langue = (Langue)r.GetInt16(9);                    // type langue
                    NomAbrege = r.GetString(10);                                    // nom abrege
                    if (!r.IsDBNull(11))
                        RepertoireSolvaRia = r.GetString(11);                       // repertoire solvaria
                    if (!r.IsDBNull(12))
                        RepertoireFichierCTRL = r.GetString(12);                    // repertoire fichier ctrl
                    if (!r.IsDBNull(13))
                        BoutiqueEnLigneConnectionString = r.GetString(13);          //  boutique en ligne
                    if (!r.IsDBNull(14))
                        TrialEnd = r.GetDateTime(14);                               // trial end
                    IdMarchandRegroupement = r.GetInt32(15);                        // id marchand regroupement

                    if (IdParametre > 0)
                    {
                        // The company reader is disposed before the phone query runs on the
                        // caller's command.
                        r.Dispose();
                        commande.Parameters["@id"].Value = IdParametre;
                        commande.CommandText = "select * from parametre_compagnie_telephone where idparametre = @id;";
                        r = commande.ExecuteReader();
                        LstTelephones = new List<InfoCompagnie.Telephone>();
                        while (r.Read())
                        {
                            string poste = null;
                            if (!r.IsDBNull(3))
                                poste = r.GetString(3);                    // poste tél

                            LstTelephones.Add(new InfoCompagnie.Telephone(r.GetInt32(0), r.GetInt32(1), r.GetString(2), poste, (TypeTelephone)r.GetInt16(4)));
                        }
                    }
                }
                // Disposes whichever reader is current: the company reader when no phones were
                // loaded, otherwise the phone reader. This leaves the caller's command free to run
                // other queries.
                r.Dispose();
                // Clears the @id parameter so that the caller can reuse the command with new
                // parameters.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// CONSTRUCTEUR QUAND C'EST UNE NOUVELLE SOCIÉTÉ
            /// </summary>
            /// <param name="nouvellesociete"></param>
            public InfoCompagnie(bool nouvellesociete)
            {

            }
            #endregion

            #region Méthodes 

            /// <summary>
            /// MÉTHODE POUR INSÉRER UNE NOUVELLE COMPAGNIE.
            /// (Normalement C'est peu probable que cette méthode soit utilisée.)
            /// </summary>
            public void Insert()
            {
                // Blank optional paths and the online-store connection string are stored as NULL,
                // matching the IsDBNull checks in the constructors.
                if (string.IsNullOrWhiteSpace(RepertoireSolvaRia))
                    RepertoireSolvaRia = null;
                if (string.IsNullOrWhiteSpace(RepertoireFichierCTRL))
                    RepertoireFichierCTRL = null;
                if (string.IsNullOrWhiteSpace(BoutiqueEnLigneConnectionString))
                    BoutiqueEnLigneConnectionString = null;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    // Insert writes the same fixed id 1 that the constructors read, instead of
                    // letting the database generate one.
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = 1;
                    commande.Parameters.Add("@nom", MySqlDbType.VarChar, 254).Value = Nom;
                    commande.Parameters.Add("@adr", MySqlDbType.VarChar, 254).Value = Adresse;
                    commande.Parameters.Add("@ville", MySqlDbType.VarChar, 254).Value = Ville;
                    commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
                    commande.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
                    commande.Parameters.Add("@codePostal", MySqlDbType.VarChar, 254).Value = CodePostal;
                    commande.Parameters.Add("@courriel", MySqlDbType.VarChar, 254).Value = Courriel;
                    commande.Parameters.Add("@siteWeb", MySqlDbType.VarChar, 254).Value = SiteWeb;
                    commande.Parameters.Add("@langue", MySqlDbType.Int16).Value = (int)Langue;
                    commande.Parameters.Add("@nomAbrege", MySqlDbType.VarChar, 254).Value = NomAbrege;
                    commande.Parameters.Add("@repertoireSolvaRia", MySqlDbType.VarChar, 254).Value = RepertoireSolvaRia;
                    commande.Parameters.Add("@repertoireFichierCTRL", MySqlDbType.VarChar, 254).Value = RepertoireFichierCTRL;
                    commande.Parameters.Add("@ecomm", MySqlDbType.VarChar, 254).Value = BoutiqueEnLigneConnectionString;
                    commande.Parameters.Add("@idmarchand", MySqlDbType.Int32).Value = IdMarchandRegroupement;
                    // Sixteen positional values follow the table's column order 0 to 15, with NULL
                    // in the trial-end position (14).
                    commande.CommandText = "insert into parametre_compagnie values(@id, @nom, @adr, @ville, @idPays, @idProv, @codePostal, @courriel, @siteWeb, @langue, @nomAbrege, @repertoireSolvaRia, @repertoireFichierCTRL, @ecomm, null,@idmarchand);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    IdParametre = Convert.ToInt32(commande.LastInsertedId);
                }
            }

            /// <summary>
            /// MÉTHODE POUR METTRE À JOUR LES INFORMATIONS DE LA COMPAGNIE.
            /// </summary>
            public void Update()
            {
                // Only these two optional values are normalised, because Update writes neither the
                // online-store connection string nor the trial end, which keep their stored
                // values.
                if (string.IsNullOrWhiteSpace(RepertoireSolvaRia))
                    RepertoireSolvaRia = null;
                if (string.IsNullOrWhiteSpace(RepertoireFichierCTRL))
                    RepertoireFichierCTRL = null;


                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    // Updates the single row with id 1, whatever IdParametre holds on this object.
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = 1;
                    commande.Parameters.Add("@nom", MySqlDbType.VarChar, 254).Value = Nom;
                    commande.Parameters.Add("@adr", MySqlDbType.VarChar, 254).Value = Adresse;
                    commande.Parameters.Add("@ville", MySqlDbType.VarChar, 254).Value = Ville;
                    commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
                    commande.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
                    commande.Parameters.Add("@codePostal", MySqlDbType.VarChar, 254).Value = CodePostal;
                    commande.Parameters.Add("@courriel", MySqlDbType.VarChar, 254).Value = Courriel;
                    commande.Parameters.Add("@siteWeb", MySqlDbType.VarChar, 254).Value = SiteWeb;
                    commande.Parameters.Add("@langue", MySqlDbType.Int16).Value = (int)Langue;
                    commande.Parameters.Add("@nomAbrege", MySqlDbType.VarChar, 254).Value = NomAbrege;
                    commande.Parameters.Add("@repertoireSolvaRia", MySqlDbType.VarChar, 254).Value = RepertoireSolvaRia;
                    commande.Parameters.Add("@repertoireFichierCTRL", MySqlDbType.VarChar, 254).Value = RepertoireFichierCTRL;
                    commande.Parameters.Add("@idmarchand", MySqlDbType.Int32).Value = IdMarchandRegroupement;
                    
                    // Written columns: everything except the online-store connection string and
                    // the trial end. A value set on those two properties is not saved by this
                    // method.
                    commande.CommandText = "update parametre_compagnie set nom = @nom, adresse = @adr, ville = @ville, idpays = @idPays, idprovince = @idProv, code_postal = @codePostal, courriel = @courriel, site_web = @siteWeb, langue = @langue, nom_abrege = @nomAbrege, repertoire_solvaria = @repertoireSolvaRia, repertoire_fichier_ctrl = @repertoireFichierCTRL,idmarchand_regroupement = @idmarchand where idparametre_compagnie = @id;";
                    
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// MÉTHODE POUR OBTENIR L'ADRESSE.
            /// </summary>
            /// <returns></returns>
            public string GetAdresse(string database = null, string address = null)
            {
                // A new lookup object is created for each call, and database and address are
                // passed through to it in the same way as in the first constructor.
                GetDatabase db = new GetDatabase();
                RENSATIX.Comptabilite.Province p = db.GetProvince.GetProvinceParId(IdProvince, database, address);
                // Formats as "address, city (province) postal code". For example, Adresse "A",
                // Ville "V", NomAn "P" and CodePostal "C" give "A, V (P) C". IdProvince must match
                // an existing province, since NomAn is read from the result directly.
                return string.Format("{0}, {1} ({2}) {3}", Adresse, Ville, p.NomAn, CodePostal);
            }

            /// <summary>
            /// MÉTHODE POUR OBTENIR L'ADRESSE.
            /// </summary>
            /// <returns></returns>
            public string GetAdresse2(MySqlCommand commande)
            {
                // Same formatting as GetAdresse, but the province lookup runs on the caller's
                // command, for use inside the caller's own connection.
                GetDatabase2 db = new GetDatabase2();
                RENSATIX.Comptabilite.Province p = db.GetProvince.GetProvinceParId(commande, IdProvince);
                return string.Format("{0}, {1} ({2}) {3}", Adresse, Ville, p.NomAn, CodePostal);
            }

            /// <summary>
            /// MÉTHODE POUR OBTENIR LE TÉLÉPHONE PRINCIPAL.
            /// </summary>
            /// <returns></returns>
            public string GetTelephonePrincipal()
            {
                // Returns an empty string when there is no list or no phone of the telephone type.
                string num = string.Empty;
                // Cellular and fax entries are ignored, and the first telephone-type entry in list
                // order wins. For example, [fax, telephone "A", telephone "B"] gives "A".
                if (LstTelephones != null && LstTelephones.Count(t => t.TypeTelephone == TypeTelephone.telephone) > 0)
                    num = LstTelephones.First(t => t.TypeTelephone == TypeTelephone.telephone).Numero;
                return num;
            }

            /// <summary>
            /// MÉTHODE POUR OBTENIR LA PROVINCE DU FOURNISSEUR.
            /// </summary>
            /// <returns></returns>
            public RENSATIX.Comptabilite.Province GetProvince(string database = null, string address = null)
            {
                // Looks up the province by IdProvince using the optional database and address, in
                // the same way as GetAdresse.
                GetDatabase db = new GetDatabase();
                RENSATIX.Comptabilite.Province p = db.GetProvince.GetProvinceParId(IdProvince, database, address);
                // When no province is found, an empty placeholder with zero numbers and empty
                // strings is returned, so callers of this method never receive null.
                if (p != null)
                    return p;
                else
                    return new RENSATIX.Comptabilite.Province(0, 0, string.Empty, string.Empty, string.Empty);
            }

            #endregion
        }
    }
}
