/*
 * Runs the database reads and deletes behind route searches, route details, vehicles, purchase
 * units, a mobile parameter, surface measures and label templates. Each method builds its own
 * Connexion from the optional database and address arguments and uses that Connexion's
 * MySqlCommand. It fills the parameters and SQL text, opens the connection and executes. It then
 * maps rows by column position into entity objects, closes the connection and clears the
 * parameters. The methods keep no fields between calls, so they can be called in any order. The
 * label-template reader is the one method that writes: when it finds no rows, it creates a default
 * template and reads again.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Contient toutes les fonctions de la classe GetDatabase dont l'attribut est Routage
        /// </summary>
        public partial class Routage
        {
            /// <summary>
            /// Va chercher tous les routages pour la date donnée, peut filtrer avec num, fournisseur et véhicule (si le string est vide alors pas de filtre)
            /// </summary>
            public List<Entites.Routage> GetLstRoutageParDatePourRecherche(DateTime date, string numero, string fourn, string vehicule, string database = null, string address = null)
            {
                // The database and address arguments, null by default, go unchanged to Connexion.
                // The using block disposes the Connexion when the method leaves, including when a
                // read throws.
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    // Only the day part is bound, and the SQL wraps both sides in date(), so a
                    // route at any hour of that day matches.
                    command.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    // The number filter is a prefix match. For example, numero "12" becomes "12%",
                    // which matches route ids 12, 120 and 1234, because like compares the id as
                    // text.
                    if (!string.IsNullOrWhiteSpace(numero))
                        command.Parameters.Add("@num", MySqlDbType.String).Value = $"{numero}%";
                    // ifnull takes nom_affichage when it is set and falls back to nom. The reads
                    // below expect r.* to give exactly four columns: id, supplier, vehicle and
                    // date at index 3. The supplier name then lands at index 4 and the vehicle
                    // name at index 5.
                    command.CommandText = "select r.*,ifnull(f.nom_affichage,f.nom),v.nom from routage as r join fournisseur_s as f on f.idfournisseur = r.idfournisseur_service " +
                        "join vehicule as v on r.idvehicule = v.idvehicule where date(r.date) = date(@date) ";
                    // The clause is appended under the same test that added @num above, so the SQL
                    // text and its parameters stay in step.
                    if (!string.IsNullOrWhiteSpace(numero))
                        command.CommandText += "and r.idroutage like @num ";
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        // Each space-separated word becomes its own condition, joined with and, so
                        // every word must appear in the name. For example, "ab cd" gives @fourn0 =
                        // "%ab%" and @fourn1 = "%cd%". RemoveEmptyEntries means repeated spaces
                        // add no empty words.
                        string[] strings = fourn.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < strings.Length; i++)
                        {
                            // Apostrophes in a word are turned into spaces before the word is
                            // wrapped in % wildcards.
                            command.Parameters.Add($"@fourn{i}", MySqlDbType.String).Value = $"%{strings[i].Replace('\'', ' ')}%";
                            // Parameter names carry the loop index so each word binds to a
                            // distinct name. The vehicle loop uses the @veh prefix, so the two
                            // sets never collide.
                            command.CommandText += $"and ifnull(f.nom_affichage,f.nom) like @fourn{i} ";
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(vehicule))
                    {
                        // Uses the same word-by-word and filtering as the supplier name, applied
                        // to the vehicle name.
                        string[] strings = vehicule.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < strings.Length; i++)
                        {
                            command.Parameters.Add($"@veh{i}", MySqlDbType.String).Value = $"%{strings[i].Replace('\'', ' ')}%";
                            command.CommandText += $"and v.nom like @veh{i} ";
                        }
                    }
                    // The connection is opened only after the SQL text and all parameters are
                    // complete.
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    List<Entites.Routage> lstrout = new List<Entites.Routage>();
                    while (data.Read())
                    {
                        // The route id and date go to the constructor, and DisplayValue repeats
                        // the id as text. Indexes 4 and 5 are read with GetString and no null
                        // test, so a null supplier name or vehicle name makes the read throw.
                        Entites.Routage rout = new Entites.Routage(data.GetInt32(0), data.GetDateTime(3))
                        {
                            IdFournisseurService = data.GetInt32(1),
                            IdVehicule = data.GetInt32(2),
                            DisplayValue = data.GetInt32(0).ToString(),
                            NomFournisseur = data.GetString(4),
                            NomVehicule = data.GetString(5),
                        };
                        lstrout.Add(rout);
                    }
                    // These two steps run only on the normal path. If an earlier line throws, only
                    // the disposal of the Connexion at the end of the using block happens.
                    command.Connection.Close();
                    // Clearing removes the @date, @num, @fourn and @veh entries added for this
                    // search.
                    command.Parameters.Clear();
                    return lstrout;

                }
            }
            /// <summary>
            /// Supprime la routageDetail à l'idoccurence
            /// </summary>
            public void DeleteOccurence(int idoccurence, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    command.Parameters.Add("@occ", MySqlDbType.Int32).Value = idoccurence;
                    // Deletes every routage_detail row with that occurrence id, not just one. When
                    // no row matches, nothing happens and no error is raised.
                    command.CommandText = "delete from routage_detail where idoccurence = @occ ";
                    command.Connection.Open();
                    // The affected-row count is discarded, so the caller cannot tell whether
                    // anything was deleted.
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Trouve si un routage existe pour la date
            /// </summary>
            public bool RoutageExisteParDate(DateTime date, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    command.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    // limit 1 stops at the first route of that day. Only whether a row comes back
                    // matters, not its content.
                    command.CommandText = "select * from routage where date(date) = date(@date) limit 1;";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    bool retour = false;
                    // A first row means at least one route exists on the date. An empty result
                    // leaves retour false.
                    if (data.Read())
                    {
                        retour = true;
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return retour;
                }
            }
            /// <summary>
            /// Trouve tous les fournisseurs service ayant fait une opération dans routage
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurServicePourFiltre(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    // The derived table lists each distinct supplier id used in routage. So a
                    // supplier with many routes appears once, and suppliers with no route are left
                    // out. The indexed reads below follow the fournisseur_s column order of f.*.
                    command.CommandText = "select f.*,ifnull(f.nom_affichage,f.nom) from fournisseur_s as f join (select distinct(idfournisseur_service) IdFourn from routage) as fr on fr.IdFourn = f.idfournisseur";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    List<Comptabilite.Fournisseur> lst = new List<Comptabilite.Fournisseur>();
                    while (data.Read())
                    {
                        // Columns 0 to 7, 11, 12, 13, 16, 23, 40, 41 and 43 are read without an
                        // IsDBNull test, so a null in any of them throws. The guarded columns
                        // simply keep the property's default when null.
                        var f4s = new Comptabilite.Fournisseur(data.GetInt32(0), data.GetString(1))
                        {
                            Nom = data.GetString(2), //Nom
                            Adresse = data.GetString(3), //Adresse
                            Ville = data.GetString(4), //ville
                            IdPays = data.GetInt32(5), //idpays
                            IdProvince = data.GetInt32(6), //idprovince
                            CodePostal = data.GetString(7) //codepostal
                        };
                        if (!data.IsDBNull(8)) f4s.CleTri = data.GetString(8);//cletri
                        if (!data.IsDBNull(9)) f4s.Courriel = data.GetString(9);//courriel
                        if (!data.IsDBNull(10)) f4s.SiteWeb = data.GetString(10);//siteweb
                        // Stored small-integer codes are cast straight to the enums. A value with
                        // no matching member still passes through as an unnamed enum value.
                        f4s.TypeFournisseur = (Comptabilite.Fournisseur.Type)data.GetInt16(11);//typefournisseur
                        f4s.Langue = (Parametre.Langue)data.GetInt16(12);//langue
                        // Convert.ToBoolean on a short maps 0 to false and any other value to
                        // true. Column 23 below follows the same rule.
                        f4s.Actif = Convert.ToBoolean(data.GetInt16(13));//actif
                        if (!data.IsDBNull(14)) f4s.IdTaxeGroupe = data.GetInt32(14);//idtaxegroupe
                        if (!data.IsDBNull(15)) f4s.IdTermePaiement = data.GetInt32(15);//idtermepaiement
                        // This column is read as a 16-bit integer, unlike the other id columns,
                        // which are read with GetInt32.
                        f4s.IdPayable = data.GetInt16(16);//idcomptepayable
                        if (!data.IsDBNull(17)) f4s.IdModePaiement = data.GetInt32(17);//idmodepaiement
                        if (!data.IsDBNull(18)) f4s.IdCompteAchat = data.GetInt32(18);//idcompteachat
                        if (!data.IsDBNull(19)) f4s.IdPayeA = data.GetInt32(19);//idpayea
                        if (!data.IsDBNull(20)) f4s.NumeroTPS = data.GetString(20);//numerotps
                        if (!data.IsDBNull(21)) f4s.NumeroTVQ = data.GetString(21);//numerotvq
                        if (!data.IsDBNull(22)) f4s.LimiteAchat = data.GetDecimal(22);//limiteachat
                        f4s.DesactiverCourrielAutomatique = Convert.ToBoolean(data.GetInt16(23));//desactivercourrielauto
                        if (!data.IsDBNull(24)) f4s.IdTypeFournisseurService = data.GetInt32(24);//idtypefournisseur
                        if (!data.IsDBNull(25)) f4s.IdModeLivraison = data.GetInt32(25);//idmodelivraison
                        if (!data.IsDBNull(26)) f4s.IdVehicule = data.GetInt32(26);//idvehicule
                        if (!data.IsDBNull(27)) f4s.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)data.GetInt16(27);//typeidentification
                        if (!data.IsDBNull(28)) f4s.NumeroIdentification = data.GetString(28);//numeroidentification
                        if (!data.IsDBNull(29)) f4s.NumeroRBQ = data.GetString(29);//numerorbq
                        if (!data.IsDBNull(30)) f4s.NumeroCCQ = data.GetString(30);//numeroccq
                        if (!data.IsDBNull(31)) f4s.NumeroNEQ = data.GetString(31);//numeroneq
                        if (!data.IsDBNull(32)) f4s.Escompte = data.GetDecimal(32);//escompte
                        if (!data.IsDBNull(33)) f4s.InstitutionDD = data.GetString(33);//institutiondd
                        if (!data.IsDBNull(34)) f4s.SuccursaleDD = data.GetString(34);//succursaledd
                        if (!data.IsDBNull(35)) f4s.CompteDD = data.GetString(35);//comptedd
                        if (!data.IsDBNull(36)) f4s.EscompteCoutImport = data.GetDecimal(36);//escomptecoutimport
                        if (!data.IsDBNull(37)) f4s.MargePrixImport = data.GetDecimal(37);//margeprixmimport
                        if (!data.IsDBNull(38)) f4s.NomAffichage = data.GetString(38);//nomaffichage
                        if (!data.IsDBNull(39)) f4s.Commentaire = data.GetString(39);//commentaire
                        // The schedule type code is cast to InstallationAssignation.Type, not to a
                        // Fournisseur enum.
                        f4s.TypeHoraire = (InstallationAssignation.Type)data.GetInt16(40);//typehoraire
                        f4s.IdDevise = data.GetInt32(41);//iddevise
                        if (!data.IsDBNull(42)) f4s.CouleurHoraire = data.GetString(42);//couleurhoraire
                        f4s.AffichageHoraire = data.GetString(43);//affichagehoraire

                        lst.Add(f4s);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Supprime la routagedetail à l'idlivraison
            /// </summary>
            public void DeleteRoutageDetailParIdLivraison(int idlivraison, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    command.Parameters.Add("@idliv", MySqlDbType.Int32).Value = idlivraison;
                    // Removes all routage_detail rows of that delivery. There is no idroutage
                    // filter, so every route holding the delivery loses it.
                    command.CommandText = "delete from routage_detail where idlivraison = @idliv ";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Trouve le max de l'ordre dans la routagedetail
            /// </summary>
            public int GetMaxOrdreParIdRoutage(int idroutage, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    command.Parameters.Add("@idRoutage", MySqlDbType.Int32).Value = idroutage;
                    // max over no rows returns one row holding null rather than no row at all,
                    // which is why the read below tests IsDBNull.
                    command.CommandText = "select max(ordre) from routage_detail where idroutage = @idRoutage";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    int retour = 0;
                    // For example, orders 1, 2 and 5 give 5, while a route without detail rows
                    // gives 0. A next order computed as result + 1 therefore starts at 1 on an
                    // empty route.
                    if (data.Read() && !data.IsDBNull(0))
                    {
                        retour = data.GetInt32(0);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return retour;
                }
            }
            /// <summary>
            /// Trouve le nom du véhicule à l'id donné
            /// </summary>
            public string GetNomVehiculeParId(int id, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    command.CommandText = "select nom from vehicule where idvehicule = @id;";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    // An unknown id returns the empty string rather than null.
                    string nom = string.Empty;
                    if (data.Read())
                        nom = data.GetString(0);
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return nom;
                }
            }
            /// <summary>
            /// Va chercher tous les vehicules pour la table
            /// </summary>
            public List<Entites.Vehicule> GetLstVehiculesPourCmb(List<Entites.Succursale> lstSucc, string database = null, string address = null)//V7
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    // Every vehicle is read, sorted by its plain name before any branch suffix is
                    // added. select * is mapped by position over columns 0 to 9.
                    command.CommandText = "SELECT * FROM vehicule ORDER BY nom;";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    List<Entites.Vehicule> lst = new List<Entites.Vehicule>();
                    while (data.Read())
                    {
                        // Nullable columns 3 to 9 fall back to empty text, DateTime.MinValue or
                        // zero. Nom and IdSuccursale are read without a null test.
                        Entites.Vehicule vehicule = new Entites.Vehicule(data.GetInt32(0))
                        {
                            Nom = data.GetString(1),
                            IdSuccursale = data.GetInt32(2),
                            AdresseDepart = data.IsDBNull(3) ? string.Empty : data.GetString(3),
                            AdresseArrivee = data.IsDBNull(4) ? string.Empty : data.GetString(4),
                            HeureDepart = data.IsDBNull(5) ? DateTime.MinValue : data.GetDateTime(5),
                            CoutParHeure = data.IsDBNull(6) ? 0 : data.GetDecimal(6),
                            CoutParKm = data.IsDBNull(7) ? 0 : data.GetDecimal(7),
                            PoidsMax = data.IsDBNull(8) ? 0 : data.GetDecimal(8),
                            PalettesMax = data.IsDBNull(9) ? 0 : data.GetInt32(9),
                        }; //V7
                        // An IdSuccursale of 0 or less skips the lookup, so vehicles without a
                        // branch keep their plain name.
                        if (vehicule.IdSuccursale > 0)
                        {
                            // Find returns the first branch whose numero equals the vehicle's
                            // branch id, or null. lstSucc must not be null whenever a vehicle has
                            // a positive branch id, since Find is called on it.
                            Entites.Succursale succ = lstSucc.Find(s => s.numero == vehicule.IdSuccursale); //V7
                            if (succ != null)
                            {
                                // For example, vehicle "Camion 3" in branch "Nord" becomes "Camion
                                // 3 | Nord". The list stays in the SQL order of the names without
                                // the suffix.
                                vehicule.Nom += " | " + succ.nom; //V7
                            }
                        }
                        lst.Add(vehicule);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Va chercher tous les vehicules pour la table
            /// </summary>
            public List<Entites.Vehicule> GetLstVehiculesPourInventaireCamion(List<Entites.Succursale> lstSucc, string database = null, string address = null)//V7
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    // The join keeps only vehicles referenced by at least one localisation row.
                    // group by v.idvehicule collapses a vehicle with several localisations into a
                    // single row.
                    command.CommandText = "SELECT v.* FROM vehicule AS v JOIN localisation AS l ON l.idvehicule = v.idvehicule GROUP BY v.idvehicule ORDER BY nom;";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    List<Entites.Vehicule> lst = new List<Entites.Vehicule>();
                    while (data.Read())
                    {
                        // Mapping, null fallbacks and the branch suffix follow the same rules as
                        // GetLstVehiculesPourCmb, including the need for a non-null lstSucc.
                        Entites.Vehicule vehicule = new Entites.Vehicule(data.GetInt32(0))
                        {
                            Nom = data.GetString(1),
                            IdSuccursale = data.GetInt32(2),
                            AdresseDepart = data.IsDBNull(3) ? string.Empty : data.GetString(3),
                            AdresseArrivee = data.IsDBNull(4) ? string.Empty : data.GetString(4),
                            HeureDepart = data.IsDBNull(5) ? DateTime.MinValue : data.GetDateTime(5),
                            CoutParHeure = data.IsDBNull(6) ? 0 : data.GetDecimal(6),
                            CoutParKm = data.IsDBNull(7) ? 0 : data.GetDecimal(7),
                            PoidsMax = data.IsDBNull(8) ? 0 : data.GetDecimal(8),
                            PalettesMax = data.IsDBNull(9) ? 0 : data.GetInt32(9),
                        }; //V7
                        if (vehicule.IdSuccursale > 0)
                        {
                            Entites.Succursale succ = lstSucc.Find(s => s.numero == vehicule.IdSuccursale); //V7
                            if (succ != null)
                            {
                                vehicule.Nom += " | " + succ.nom; //V7
                            }
                        }
                        lst.Add(vehicule);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lst;
                }
            }
        }
        /// <summary>
        /// Reads purchase units. Unlike the other readers here, its Connexion also receives
        /// pooling, port, user and password arguments.
        /// </summary>
        public class UniteAchat
        {
            public UniteAchat() { }
            /// <summary>
            /// Returns every unite_achat row in the order the server gives, since there is no order
            /// by. Columns 1 and 2 are read into descriptionFr and descriptionAn without null
            /// tests.
            /// </summary>
            public List<UAchat> GetListeUniteAchat(string database = null, string address = null, bool pooling = true, Int32 port = 0, string user = null, string pwd = null)
            {
                // The extra arguments go unchanged to Connexion. When the caller gives none, it
                // passes pooling true, port 0 and null user and password.
                using (Connexion cnn = new Connexion(database, address, pooling, port, user, pwd))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    command.CommandText = "select * from unite_achat;";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    List<UAchat> lst = new List<UAchat>();
                    while (data.Read())
                    {
                        UAchat mtc = new UAchat();
                        mtc.id = data.GetInt32(0);
                        mtc.descriptionFr = data.GetString(1);
                        mtc.descriptionAn = data.GetString(2);
                        lst.Add(mtc);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lst;
                }
            }
        }
        public class ParametreMobile
        {
            public ParametreMobile() { }
            public int GetDernierMoisParDefault(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    // Reads only the parameter row numbered 1.
                    command.CommandText = "select derniermoispardefault from parametre where numero = 1;";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    int mois = 0;
                    // A missing row leaves 0. The value is read as a 16-bit integer and widened to
                    // int, and a null in an existing row makes GetInt16 throw.
                    if (data.Read())
                        mois = data.GetInt16(0);
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return mois;
                }
            }
        }
        public class MesuresSurface
        {
            public MesuresSurface() { }
            public bool ExisteParOccurence(Int32 idOcc, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    command.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                    command.CommandText = "select idmesure from mesure where idoccurence = @idOcc limit 1;";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    // HasRows is known right after ExecuteReader without calling Read. limit 1
                    // keeps the result to at most one id.
                    bool rowexiste = data.HasRows;
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return rowexiste;
                }
            }
            /// <summary>
            /// Moves mesure rows from one occurrence id to another. Only idoccurence is changed,
            /// and no date column is touched.
            /// </summary>
            public void UpdateDate(Int32 vieuxIdOcc, Int32 newIdOcc, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    command.Parameters.Add("@vieux", MySqlDbType.Int32).Value = vieuxIdOcc;
                    command.Parameters.Add("@new", MySqlDbType.Int32).Value = newIdOcc;
                    // Every row of the old occurrence is moved. If newIdOcc already has measures,
                    // the moved rows join them, and if vieuxIdOcc has none, nothing changes.
                    command.CommandText = "update mesure set idoccurence = @new where idoccurence = @vieux;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
        }
        public partial class Etiquette
        {
            public Etiquette() { }
            /// <summary>
            /// Va chercher tous les modèles d'étiquettes, crée le modèle par défaut s'il n'en existe aucun
            /// </summary>
            public List<Etiquettes.ModeleEtiquette> GetLstModeleEtiquettes(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    // Columns are read by position: id, name, two decimals, text, a dimension
                    // code, raw bytes and a boolean flag.
                    command.CommandText = "select * from modele_etiquette;";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    List<Etiquettes.ModeleEtiquette> lst = new List<Etiquettes.ModeleEtiquette>();
                    while (data.Read())
                    {
                        // Column 6 is fetched with GetValue and cast to byte[]. A null there
                        // yields DBNull, and that cast throws.
                        Etiquettes.ModeleEtiquette m = new Etiquettes.ModeleEtiquette(
                            data.GetInt32(0),
                            data.GetString(1),
                            data.GetDecimal(2),
                            data.GetDecimal(3),
                            data.GetString(4),
                            (Etiquettes.ModeleEtiquette.Dimension)data.GetInt16(5),
                            (byte[])data.GetValue(6),
                            data.GetBoolean(7)
                            );
                        lst.Add(m);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    // When the table is empty, a default template is created and the list is read
                    // again, both on the database and address given to this call. The repeat call
                    // ends only once modele_etiquette holds at least one row.
                    if (lst.Count == 0)
                    {
                        Etiquettes.ModeleEtiquette.CreerModeleDefaut(database, address);
                        // The re-read goes through the Singleton instance, not this object, while
                        // this call's Connexion is still open inside its using block.
                        return Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes(database, address);
                    }
                    return lst;
                }
            }
            /// <summary>
            /// Obtenir un modele d'etiquette par id
            /// </summary>
            public Etiquettes.ModeleEtiquette GetModeleEtiquetteParId(Int32 idmodele, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = idmodele;
                    command.CommandText = "select * from modele_etiquette where idmodele = @id;";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    // Stays null when no template has that id, so callers receive null rather than
                    // an exception.
                    Etiquettes.ModeleEtiquette lst = null;
                    if (data.Read())
                    {
                        lst = new Etiquettes.ModeleEtiquette(
                          data.GetInt32(0),
                          data.GetString(1),
                          data.GetDecimal(2),
                          data.GetDecimal(3),
                          data.GetString(4),
                          (Etiquettes.ModeleEtiquette.Dimension)data.GetInt16(5),
                          (byte[])data.GetValue(6),
                          data.GetBoolean(7)
                          );
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Retourne le nom de l'imprimante de l'étiquette
            /// </summary>
            public string GetNomImprimanteEtiquetteParId(Int32 idmodele, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand command = cnn.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = idmodele;
                    command.CommandText = "select imprimantedefaut from modele_etiquette where idmodele = @id;";
                    command.Connection.Open();
                    MySqlDataReader data = command.ExecuteReader();
                    string lst = string.Empty;
                    if (data.Read())
                    {
                        // An unknown id gives the empty string. A null imprimantedefaut on an
                        // existing row makes GetString throw.
                        lst = data.GetString(0);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
