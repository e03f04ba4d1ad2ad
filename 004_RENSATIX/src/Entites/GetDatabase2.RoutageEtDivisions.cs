/*
 * Reads and deletes MySQL rows for supplier requisitions, routes (routage) with their detail
 * stops, vehicles and divisions, and turns each row into an entity object by reading its columns
 * by position. Every method works on a MySqlCommand the caller creates and owns. It adds
 * parameters, sets the SQL text, runs it, disposes the reader and clears the parameters, so the
 * same command can be passed straight to the next call. Single-row lookups return null when
 * nothing matches, and list methods return an empty list. ControleRensatix hands out one Archive,
 * created the first time it is asked for.
 */
using System.Collections.Generic;
using System;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        #region RequisitionsFournisseur
        public partial class RequisitionsFournisseur
        {
            /// <summary>
            /// Returns the supplier requisitions linked through requisition_fournisseur_detail to
            /// one transaction line, with the user's full name appended. Because of the inner
            /// joins, a requisition with no matching usager row is left out. A requisition with two
            /// detail rows on the same line comes back twice.
            /// </summary>
            public List<RequisitionFournisseur.VirtualMode> GetRequisitionFournisseurParIdLigneTransaction(MySqlCommand commande, int idLigneTransaction)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransaction;
                // r.* fills ordinals 0 to 15 in the table's column order, and the concatenated
                // name lands at ordinal 16. The reads below depend on that order. With prenom
                // "Ana" and a NULL nom, the name is "Ana " and not NULL, so GetString(16) never
                // sees a NULL.
                commande.CommandText = "select r.*, concat(ifnull(u.prenom,''), ' ', ifnull(u.nom,'')) from requisition_fournisseur_detail as dtl join requisition_fournisseur as r on r.idrequisition_fournisseur = dtl.idrequisition_fournisseur join usager as u on u.id = r.idusager where dtl.idligne_transaction = @id;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<RequisitionFournisseur.VirtualMode> lst = new List<RequisitionFournisseur.VirtualMode>();
                // Every row is read, so the list holds each requisition that shares this
                // transaction line.
                while (lecteur.Read())
                {
                    // Ordinals 0 and 1 go to the constructor, and ordinals 2, 3, 7, 8 and 15 are
                    // read with no null check, so those columns must not be NULL. The nullable
                    // ones keep the property's default value when NULL.
                    RequisitionFournisseur.VirtualMode r = new RequisitionFournisseur.VirtualMode(lecteur.GetInt32(0), lecteur.GetInt32(1));
                    r.IdTransaction = lecteur.GetInt32(2);
                    r.DateOuverture = lecteur.GetDateTime(3);
                    if (!lecteur.IsDBNull(4))
                        r.DateFermeture = lecteur.GetDateTime(4);
                    if (!lecteur.IsDBNull(5))
                        r.DateEnCours = lecteur.GetDateTime(5);
                    if (!lecteur.IsDBNull(6))
                        r.DateEnTransit = lecteur.GetDateTime(6);
                    // The smallint status and return-mode codes are cast straight to the enums. A
                    // code with no matching member still casts, to an unnamed enum value.
                    r.Statut = (RequisitionFournisseur.Status)lecteur.GetInt16(7);
                    r.ModeRetour = (RequisitionFournisseur.ModeDeRetour)lecteur.GetInt16(8);
                    if (!lecteur.IsDBNull(9))
                        r.Transporteur = lecteur.GetString(9);
                    if (!lecteur.IsDBNull(10))
                        r.ExpedieA1 = lecteur.GetString(10);
                    if (!lecteur.IsDBNull(11))
                        r.ExpedieA2 = lecteur.GetString(11);
                    if (!lecteur.IsDBNull(12))
                        r.ExpedieA3 = lecteur.GetString(12);
                    if (!lecteur.IsDBNull(13))
                        r.ExpedieA4 = lecteur.GetString(13);
                    if (!lecteur.IsDBNull(14))
                        r.Description = lecteur.GetString(14);
                    r.IdUsager = lecteur.GetInt32(15);
                    r.Usager = lecteur.GetString(16);
                    lst.Add(r);
                }
                // The reader must be closed before the command can run again, and clearing the
                // parameters stops a later call from finding a duplicate "@id".
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
        }
        #endregion

        #region Routage
        /// <summary>
        /// Database access for routes, their detail rows and the vehicles offered for them. Detail
        /// rows are always mapped the same way: ordinals 0, 1, 2, 8 and 9 go to the Detail
        /// constructor, then ordinals 3 to 7 fill the other fields.
        /// </summary>
        public class Routage
        {
            public Routage()
            {
            }

            /// <summary>
            /// Returns the route with this id, or null. The route's date comes from ordinal 3 and
            /// goes into the constructor, while ordinals 1 and 2 are read as non-null integers.
            /// </summary>
            public RENSATIX.Entites.Routage GetRoutageParId(MySqlCommand commande, int idRoutage)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idRoutage;
                commande.CommandText = "select * from routage where idroutage = @id;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                RENSATIX.Entites.Routage r = null;
                if (lecteur.Read())
                {
                    r = new Entites.Routage(lecteur.GetInt32(0), lecteur.GetDateTime(3));
                    r.IdFournisseurService = lecteur.GetInt32(1);
                    r.IdVehicule = lecteur.GetInt32(2);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return r;
            }

            /// <summary>
            /// Returns every detail row of one occurrence, in whatever order the server returns
            /// them. The rows are not sorted by Ordre. Adresse, Heure and Commentaire are read with
            /// GetString, so those columns must not be NULL.
            /// </summary>
            public List<RENSATIX.Entites.Routage.Detail> GetLstDetailParOccurence(MySqlCommand commande, int idOcc)
            {
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                commande.CommandText = "select * from routage_detail where idoccurence = @idOcc;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<RENSATIX.Entites.Routage.Detail> lst = new List<RENSATIX.Entites.Routage.Detail>();
                while (lecteur.Read())
                {
                    RENSATIX.Entites.Routage.Detail d = new RENSATIX.Entites.Routage.Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(8), lecteur.GetInt32(9));
                    d.Ordre = lecteur.GetInt16(3);
                    d.Adresse = lecteur.GetString(4);
                    d.TempsReserve = (InstallationTemps)lecteur.GetInt16(5);
                    d.Heure = lecteur.GetString(6);
                    d.Commentaire = lecteur.GetString(7);
                    lst.Add(d);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Tells whether any route falls on the calendar day of the given date. Both sides are
            /// reduced to a date, so a route stored at 14:30 matches a call made with midnight of
            /// that day. "limit 1" stops the search at the first hit.
            /// </summary>
            public Boolean RoutageExisteParDate(MySqlCommand commande, DateTime date)
            {
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                commande.CommandText = "select * from routage where date(date) = date(@date) limit 1;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                Boolean existe = false;
                if (lecteur.Read())
                {
                    existe = true;
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return existe;
            }
            /// <summary>
            /// Removes every routage_detail row for the delivery, whatever its occurrence or route.
            /// The number of rows removed is not reported.
            /// </summary>
            public void DeleteRoutageDetailParIdLivraison(MySqlCommand commande, int idlivraison)
            {
                commande.Parameters.Add("@idliv", MySqlDbType.Int32).Value = idlivraison;
                commande.CommandText = "delete from routage_detail where idlivraison = @idliv ";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns all vehicles sorted by their stored name, for a drop-down list. Nullable
            /// columns become "", DateTime.MinValue or 0. lstSucc is searched only for vehicles
            /// with a positive IdSuccursale.
            /// </summary>
            public List<Vehicule> GetLstVehiculesPourCmb(MySqlCommand commande, List<Entites.Succursale> lstSucc)
            {
                commande.CommandText = "SELECT * FROM vehicule ORDER BY nom;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Vehicule> lst = new List<Vehicule>();
                while (lecteur.Read())
                {
                    Vehicule veh = new Vehicule(lecteur.GetInt32(0));
                    veh.Nom = lecteur.GetString(1);
                    veh.IdSuccursale = lecteur.GetInt32(2);
                    veh.AdresseDepart = lecteur.IsDBNull(3) ? "" : lecteur.GetString(3);
                    veh.AdresseArrivee = lecteur.IsDBNull(4) ? "" : lecteur.GetString(4);
                    veh.HeureDepart = lecteur.IsDBNull(5) ? DateTime.MinValue : lecteur.GetDateTime(5);
                    veh.CoutParHeure = lecteur.IsDBNull(6) ? 0 : lecteur.GetDecimal(6);
                    veh.CoutParKm = lecteur.IsDBNull(7) ? 0 : lecteur.GetDecimal(7);
                    veh.PoidsMax = lecteur.IsDBNull(8) ? 0 : lecteur.GetDecimal(8);
                    veh.PalettesMax = lecteur.IsDBNull(9) ? 0 : lecteur.GetInt32(9);
                    // The branch name is added only when a matching succursale exists. Otherwise
                    // the stored name is kept as is. The text before the first '|' is kept, so a
                    // name that already has a suffix is not suffixed twice. For example, "Camion 3
                    // | Sud" with a branch named "Nord" becomes "Camion 3 | Nord".
                    if (veh.IdSuccursale > 0)
                    {
                        Entites.Succursale succ = lstSucc.Find(s => s.numero == veh.IdSuccursale);
                        if (succ != null)
                        {
                            String[] l = veh.Nom.Split('|');
                            String nom = l[0].Trim();
                            veh.Nom = nom + " | " + succ.nom;
                        }
                    }
                    lst.Add(veh);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
            /// <summary>
            /// Same mapping and renaming as GetLstVehiculesPourCmb. It also counts the
            /// fournisseur_s rows that point at each vehicle, through a left join grouped per
            /// vehicle, so a vehicle with no supplier still appears, with a count of 0.
            /// </summary>
            public List<Vehicule> GetLstVehiculesPourHoraireEtRoutage(MySqlCommand commande, List<Entites.Succursale> lstSucc)
            {
                // v.* must take up exactly ordinals 0 to 9. If a column were added to the vehicule
                // table, the count and idfournisseur would move past ordinals 10 and 11.
                commande.CommandText = "SELECT v.*,count(f.idvehicule) NbreFournisseur,f.idfournisseur FROM vehicule as v left join fournisseur_s as f on f.idvehicule = v.idvehicule  group by v.idvehicule ORDER BY nom;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Vehicule> lst = new List<Vehicule>();
                while (lecteur.Read())
                {
                    Vehicule veh = new Vehicule(lecteur.GetInt32(0));
                    veh.Nom = lecteur.GetString(1);
                    veh.IdSuccursale = lecteur.GetInt32(2);
                    veh.AdresseDepart = lecteur.IsDBNull(3) ? "" : lecteur.GetString(3);
                    veh.AdresseArrivee = lecteur.IsDBNull(4) ? "" : lecteur.GetString(4);
                    veh.HeureDepart = lecteur.IsDBNull(5) ? DateTime.MinValue : lecteur.GetDateTime(5);
                    veh.CoutParHeure = lecteur.IsDBNull(6) ? 0 : lecteur.GetDecimal(6);
                    veh.CoutParKm = lecteur.IsDBNull(7) ? 0 : lecteur.GetDecimal(7);
                    veh.PoidsMax = lecteur.IsDBNull(8) ? 0 : lecteur.GetDecimal(8);
                    veh.PalettesMax = lecteur.IsDBNull(9) ? 0 : lecteur.GetInt32(9);

                    // f.idfournisseur is not aggregated, so with several suppliers it comes from
                    // just one of them. It is used only when the count is exactly 1. With two
                    // suppliers the count is 2 and IdFournisseur keeps its default value.
                    if (!lecteur.IsDBNull(10) && lecteur.GetInt32(10) == 1)
                    {
                        if (!lecteur.IsDBNull(11))
                            veh.IdFournisseur = lecteur.GetInt32(11);
                    }

                    if (veh.IdSuccursale > 0)
                    {
                        Entites.Succursale succ = lstSucc.Find(s => s.numero == veh.IdSuccursale);
                        if (succ != null)
                        {
                            String[] l = veh.Nom.Split('|');
                            String nom = l[0].Trim();
                            veh.Nom = nom + " | " + succ.nom;
                        }
                    }
                    lst.Add(veh);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
            /// <summary>
            /// Returns the detail rows that match both the occurrence and the delivery. The mapping
            /// is the same as in GetLstDetailParOccurence.
            /// </summary>
            public List<RENSATIX.Entites.Routage.Detail> GetLstDetailParOccurenceEtLivraison(MySqlCommand commande, int idOcc, int idlivraison)
            {
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                commande.Parameters.Add("@livraison", MySqlDbType.Int32).Value = idlivraison;
                commande.CommandText = "select * from routage_detail where idoccurence = @idOcc and idlivraison = @livraison;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<RENSATIX.Entites.Routage.Detail> lst = new List<RENSATIX.Entites.Routage.Detail>();
                while (lecteur.Read())
                {
                    RENSATIX.Entites.Routage.Detail d = new RENSATIX.Entites.Routage.Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(8), lecteur.GetInt32(9));
                    d.Ordre = lecteur.GetInt16(3);
                    d.Adresse = lecteur.GetString(4);
                    d.TempsReserve = (InstallationTemps)lecteur.GetInt16(5);
                    d.Heure = lecteur.GetString(6);
                    d.Commentaire = lecteur.GetString(7);
                    lst.Add(d);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
            /// <summary>
            /// Deletes only the occurrence's rows in routage_detail. The occurrence row in
            /// installationoccurence is not touched by this statement.
            /// </summary>
            public void DeleteOccurence(MySqlCommand commande, int idoccurence)
            {
                commande.Parameters.Add("@occ", MySqlDbType.Int32).Value = idoccurence;
                commande.CommandText = "delete from routage_detail where idoccurence = @occ ";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Returns one detail row for the delivery whose occurrence status is neither of the
            /// two excluded ones, or null. The excluded status ids are the Id values of the
            /// lstStatut entries with Numero 5 and Numero 6. If either entry is missing, Find
            /// returns null and reading .Id throws before the query runs.
            /// </summary>
            public RENSATIX.Entites.Routage.Detail GetRoutageDetailParIdLivraison(MySqlCommand commande, int idlivraison, List<RENSATIX.Entites.TypeEntite> lstStatut)
            {
                commande.Parameters.Add("@idliv", MySqlDbType.Int32).Value = idlivraison;
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 5).Id;
                commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 6).Id;
                // Without an ORDER BY, when several rows qualify, "limit 1" returns whichever row
                // the server reads first.
                commande.CommandText = "select rd.* from routage_detail as rd join installationoccurence as occ on occ.id = rd.idoccurence where rd.idlivraison = @idliv and occ.Statut != @ann and occ.statut != @rep limit 1;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                RENSATIX.Entites.Routage.Detail d = null;
                if (lecteur.Read())
                {
                    d = new RENSATIX.Entites.Routage.Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(8), lecteur.GetInt32(9));
                    d.Ordre = lecteur.GetInt16(3);
                    d.Adresse = lecteur.GetString(4);
                    d.TempsReserve = (InstallationTemps)lecteur.GetInt16(5);
                    d.Heure = lecteur.GetString(6);
                    d.Commentaire = lecteur.GetString(7);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return d;
            }
            /// <summary>
            /// Returns every detail row attached directly to one route through idroutage, whatever
            /// its occurrence.
            /// </summary>
            public List<RENSATIX.Entites.Routage.Detail> GetLstDetailParRoutageMixte(MySqlCommand commande, int idRoutage)
            {
                commande.Parameters.Add("@idroutage", MySqlDbType.Int32).Value = idRoutage;
                commande.CommandText = "select * from routage_detail where idroutage = @idroutage;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<RENSATIX.Entites.Routage.Detail> lst = new List<RENSATIX.Entites.Routage.Detail>();
                while (lecteur.Read())
                {
                    RENSATIX.Entites.Routage.Detail d = new RENSATIX.Entites.Routage.Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(8), lecteur.GetInt32(9));
                    d.Ordre = lecteur.GetInt16(3);
                    d.Adresse = lecteur.GetString(4);
                    d.TempsReserve = (InstallationTemps)lecteur.GetInt16(5);
                    d.Heure = lecteur.GetString(6);
                    d.Commentaire = lecteur.GetString(7);
                    lst.Add(d);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
        }
        #endregion

        #region Division
        /// <summary>
        /// Database access for divisions and their phone numbers.
        /// </summary>
        public class Division
        {
            public Division()
            {

            }

            /// <summary>
            /// Returns the full division with this id, or null. Only the name, at ordinal 1, and
            /// the two flags, at ordinals 10 and 11, are required to be non-null.
            /// </summary>
            public RENSATIX.Entites.Division GetDivisionParID(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "select * from division where iddivision = @id;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                RENSATIX.Entites.Division d = null;
                if (lecteur.Read())
                {
                    d = new RENSATIX.Entites.Division();
                    d.IdDivision = lecteur.GetInt32(0);
                    d.Nom = lecteur.GetString(1);
                    if (!lecteur.IsDBNull(2))
                        d.Adresse = lecteur.GetString(2);
                    if (!lecteur.IsDBNull(3))
                        d.Ville = lecteur.GetString(3);
                    if (!lecteur.IsDBNull(4))
                        d.IdPays = lecteur.GetInt32(4);
                    if (!lecteur.IsDBNull(5))
                        d.IdProvince = lecteur.GetInt32(5);
                    if (!lecteur.IsDBNull(6))
                        d.CodePostal = lecteur.GetString(6);
                    if (!lecteur.IsDBNull(7))
                        d.Courriel = lecteur.GetString(7);
                    if (!lecteur.IsDBNull(8))
                        d.SiteWeb = lecteur.GetString(8);
                    // The logo blob is taken through GetValue and cast to a byte array. It stays
                    // null when the column is NULL.
                    if (!lecteur.IsDBNull(9))
                        d.Logo = (Byte[])lecteur.GetValue(9);
                    // Each smallint flag becomes true for any nonzero value. For example, 2 gives
                    // true and 0 gives false.
                    d.Actif = Convert.ToBoolean(lecteur.GetInt16(10));
                    d.ImprimerNomSurDocument = Convert.ToBoolean(lecteur.GetInt16(11));
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return d;
            }

            /// <summary>
            /// Fills only IdDivision and Nom, sorted by name. The other properties keep their
            /// defaults, so these objects are meant for display lists and not for editing.
            /// </summary>
            public List<RENSATIX.Entites.Division> GetLstDivisionsPourAffichage(MySqlCommand commande)
            {
                commande.CommandText = "select iddivision, nom from division order by nom;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<RENSATIX.Entites.Division> lst = new List<RENSATIX.Entites.Division>();
                while (lecteur.Read())
                {
                    RENSATIX.Entites.Division d = new Entites.Division();
                    d.IdDivision = lecteur.GetInt32(0);
                    d.Nom = lecteur.GetString(1);
                    lst.Add(d);
                }
                lecteur.Dispose();
                // No parameter was added here, so this call clears whatever parameters the caller
                // had left on the command.
                commande.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Returns every phone number of a division. The extension (poste) is passed as null
            /// when its column is NULL. The smallint at ordinal 4 is cast to
            /// Parametre.TypeTelephone.
            /// </summary>
            public List<RENSATIX.Entites.Division.Telephone> GetLstTelephonesParDivision(MySqlCommand commande, int idDiv)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idDiv;
                commande.CommandText = "select * from division_telephone where iddivision = @id;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<RENSATIX.Entites.Division.Telephone> lst = new List<RENSATIX.Entites.Division.Telephone>();
                while (lecteur.Read())
                {
                    String poste = null;
                    if (!lecteur.IsDBNull(3))
                        poste = lecteur.GetString(3);
                    lst.Add(new RENSATIX.Entites.Division.Telephone(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetString(2), poste, (Parametre.TypeTelephone)lecteur.GetInt16(4)));
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
        }
        #endregion

        #region ControleRensatix
        public partial class ControleRensatix
        {
            #region Archive
            /// <summary>
            /// Backing field for GetArchive. It stays null until the property is read for the first
            /// time.
            /// </summary>
            Archive archive;
            public Archive GetArchive
            {
                get
                {
                    // The Archive is built on first use, and every later read returns that same
                    // instance.
                    if (archive == null)
                        archive = new Archive();
                    return archive;
                }
            }
            #endregion
            public ControleRensatix()
            {
            }
        }
        #endregion
    }
}
