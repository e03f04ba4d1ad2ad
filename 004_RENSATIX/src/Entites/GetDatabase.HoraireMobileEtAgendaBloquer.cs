/*
 * Reads and updates scheduling data in MySQL for the nested Horaire and Routage classes of
 * GetDatabase. Each method opens its own Connexion from the optional database and address, adds
 * typed parameters to that connection's single command, runs one SQL statement, and maps rows into
 * entity objects by column position. It then closes the connection and clears the parameters. The
 * two update methods copy a status onto the schedule details of an assignation's occurrences, from
 * a delivery date up to the next delivered occurrence. The read methods return unavailabilities,
 * blocked agenda periods filtered by schedule type, assignations with no schedule link, and
 * routings.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Horaire
        {

            /// <summary>
            /// Returns nothing, so the caller gets no count of changed rows. Unlike the variant
            /// below, occurrences already tied to another delivery are left unchanged.
            /// </summary>
            public void UpdateHoraireDtlPourLivraisonDuMobile(int idLiv, int idOcc, int idAss, int statut, DateTime dateLiv, List<Entites.TypeEntite> lstStatut, string database = null, string address = null)
            {
                // The using block disposes c when the method exits, even on an exception. The
                // explicit Close and Parameters.Clear at the end run only when the query succeeds.
                using (var c = new Connexion(database, address))
                {
                    var cd = c.MySqlCommande;
                    cd.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idAss;
                    cd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    cd.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                    cd.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
                    // lstStatut must hold entries numbered 5 and 6. Otherwise Find returns null
                    // and reading Id throws before any SQL is sent.
                    cd.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 5).Id;
                    cd.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 6).Id;
                    // Bound as DateTime, so the time of day takes part in the occ.date
                    // comparisons. The variant below binds its date with MySqlDbType.Date instead.
                    cd.Parameters.Add("@date", MySqlDbType.DateTime).Value = dateLiv;
                    // Sets every schedule entry linked to another occurrence of the same
                    // assignation, dated from @date up to the first later occurrence that has a
                    // delivery, or up to one day after that occurrence when no later delivered
                    // occurrence exists. Occurrences whose status is the one numbered 5 or 6 in
                    // lstStatut are skipped both as targets and as the bound. The count subquery
                    // keeps only occurrences tied, by either link, to no delivery other than
                    // @idLiv. Example: deliveries on the 3rd and the 10th of a month, @date on the
                    // 3rd: occurrences from the 3rd to the 9th are updated and the occurrence
                    // @idOcc itself is left alone.
                    cd.CommandText =
                    "update " +
                    "  horaire_detail as hd join horaire_detail_occurence as hdc on hdc.idhoraire_detail = hd.idhoraire_detail " +
                    "  join installationoccurence as occ on occ.id = hdc.idoccurence " +
                    "set " +
                    "  hd.idstatut = @statut " +
                    "where " +
                    "  occ.id <> @idOcc  " +
                    "   and occ.idassignation = @idAss " +
                    "  and (select count(idlivraisons) from livraisons as liv where liv.idlivraisons <> @idLiv and (liv.idoccurence = occ.id or liv.idoccurence_livraison = id)) = 0 " +
                    "  and occ.statut <> @ann  " +
                    "   and occ.statut <> @rep " +
                    "   and occ.date >= @date " +
                    "   and date < ifnull((" +
                    "   select sub.DateLiv from ( " +
                    "   select min(occur.date) DateLiv " +
                    "    from livraisons as l  " +
                    "    join installationoccurence as occur on (l.idoccurence = occur.id or l.idoccurence_livraison = occur.id) " +
                    "    and occur.idassignation = @idAss " +
                    "    where occur.date > @date and occur.statut<> @ann and occur.statut<> @rep) as sub),DATE_ADD(occ.date, INTERVAL 1 DAY));";
                    // The connection is opened only after the parameters and command text are in
                    // place. The command is then run once as a reader.
                    c.MySqlCommande.Connection.Open();
                    var r = c.MySqlCommande.ExecuteReader();
                    c.MySqlCommande.Connection.Close();
                    // Clearing the parameters keeps the command free of stale @ names if the same
                    // Connexion command is reused.
                    c.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same status propagation as UpdateHoraireDtlPourLivraisonDuMobile but without the
            /// count subquery. Occurrences of the assignation that already have their own delivery
            /// are updated as well.
            /// </summary>
            public void UpdateHoraireDtlPourLivraisonDuMobileSansValidation(int idLiv, int idOcc, int idAss, int statut, DateTime dateLiv, bool estlivraisonavantinstallation, List<Entites.TypeEntite> lstStatut, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cd = c.MySqlCommande;
                    cd.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idAss;
                    cd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    cd.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                    cd.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
                    // Same precondition as above: statuses numbered 5 and 6 must be present in
                    // lstStatut, or Id is read from null and an exception is thrown.
                    cd.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 5).Id;
                    cd.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 6).Id;
                    cd.Parameters.Add("@dateLiv", MySqlDbType.Date).Value = dateLiv;
                    // The upper bound is the earliest occurrence date of the same assignation,
                    // after @dateLiv, that is linked to any delivery by either column and whose
                    // status is not @ann or @rep. Example: @dateLiv on the 3rd and delivered
                    // occurrences on the 5th and 12th give a bound of the 5th, so occurrences on
                    // the 3rd and 4th are updated. When no such occurrence exists, the fallback
                    // occ.date plus one day is always greater than occ.date, so every occurrence
                    // from @dateLiv on is updated.
                    cd.CommandText =
                    "update " +
                    "  horaire_detail as hd join horaire_detail_occurence as hdc on hdc.idhoraire_detail = hd.idhoraire_detail " +
                    "  join installationoccurence as occ on occ.id = hdc.idoccurence " +
                    "set " +
                    "  hd.idstatut = @statut " +
                    "where " +
                    "  occ.id <> @idOcc " +
                    "  and occ.idassignation = @idAss " +
                    "  and occ.statut <> @ann " +
                    "  and occ.statut <> @rep " +
                    "  and occ.date >= @dateLiv " +
                    "  and occ.date < ifnull((select sub.DateLiv from (select min(occur.date) DateLiv " +
                    "  from livraisons as l " +
                    "  join installationoccurence as occur on (l.idoccurence = occur.id OR l.idoccurence_livraison = occur.id) " +
                    "  and occur.idassignation = @idAss  where occur.date > @dateLiv and occur.statut<> @ann and occur.statut<> @rep)as sub),DATE_ADD(occ.date, INTERVAL 1 DAY));";
                    // The statement is executed through ExecuteReader. No rows are read from r
                    // before the connection is closed.
                    c.MySqlCommande.Connection.Open();
                    var r = c.MySqlCommande.ExecuteReader();
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();

                }
            }

            /// <summary>
            /// Returns every disponibilite row whose period overlaps the requested range, with the
            /// supplier's display name and a localized unavailable label.
            /// </summary>
            public List<Disponibilite> GetLstDisponibilesParDate(DateTime datedebut, DateTime datefin, bool estAnglais, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cd = c.MySqlCommande;
                    // Both ends are reduced to their date with .Date, and the SQL also wraps every
                    // side in date(), so times never affect the overlap test.
                    cd.Parameters.Add("@datestart", MySqlDbType.Date).Value = datedebut.Date;
                    cd.Parameters.Add("@dateend", MySqlDbType.Date).Value = datefin.Date;
                    // The overlap is inclusive at both ends. Example: a request for the 10th to
                    // the 12th includes a row from the 12th to the 15th, but excludes one from the
                    // 13th to the 15th.
                    cd.CommandText = "select d.*,ifnull(fs.nom_affichage, fs.nom) from disponibilite as d join fournisseur_s as fs " +
                        "on fs.idfournisseur = d.IdFournisseurService " +
                        "where (date(@datestart) <= date(d.datefin) and date(d.datedebut) <= date(@dateend)) ";
                    c.MySqlCommande.Connection.Open();
                    var r = c.MySqlCommande.ExecuteReader();
                    var lstdispo = new List<Disponibilite>();
                    while (r.Read())
                    {
                        // Columns 0 to 5 come from d.* in table order, so this relies on
                        // disponibilite having those six columns first with these types.
                        // GetString(3) throws if that column is NULL.
                        var dispo = new Disponibilite(r.GetInt32(0), r.GetDateTime(1), r.GetDateTime(2), r.GetString(3), r.GetInt32(4), r.GetBoolean(5));
                        // Every row gets the same label, chosen only by the language flag.
                        if (estAnglais)
                            dispo.StatutDisponibile = "UNAVAILABLE";
                        else 
                            dispo.StatutDisponibile = "INDISPONIBLE";
                        // Column 6 is ifnull(nom_affichage, nom): the display name when set, else
                        // the plain name. If both are NULL, GetString throws.
                        dispo.NomAffichage = r.GetString(6);
                        lstdispo.Add(dispo);
                    }

                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    return lstdispo;
                }
            }

            /// <summary>
            /// Returns agenda_bloquer periods overlapping the date range whose suspend flag for
            /// typeHor is set. Any other schedule type returns an empty list without opening the
            /// connection.
            /// </summary>
            public List<Entites.AgendaBloquer> GetLstAgendaBloquer(DateTime datedebut, DateTime datefin, Entites.Horaire.TypeHoraire typeHor, bool estAnglais, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cd = c.MySqlCommande;
                    cd.Parameters.Add("@datestart", MySqlDbType.Date).Value = datedebut.Date;
                    cd.Parameters.Add("@dateend", MySqlDbType.Date).Value = datefin.Date;
                    // Holds the localized name of the schedule type. It is copied to every
                    // returned row, since each branch filters on that type only.
                    string type = string.Empty;
                    if (typeHor == Entites.Horaire.TypeHoraire.installation)
                    {
                        // Each branch differs only in which suspendre_ column must equal 1. The
                        // overlap test on du and au is the same inclusive one used for
                        // disponibilite.
                        cd.CommandText = "select ab.* from agenda_bloquer as ab where suspendre_installation = 1 " +
                                     "and (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend)) ";

                        type = Entites.Horaire.GetTypeToString(Entites.Horaire.TypeHoraire.installation, estAnglais);
                    }
                    else if (typeHor == Entites.Horaire.TypeHoraire.livraison)
                    {
                        cd.CommandText = "select ab.* from agenda_bloquer as ab where suspendre_livraison = 1 " +
                               "and (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend)) ";
                        type = Entites.Horaire.GetTypeToString(Entites.Horaire.TypeHoraire.livraison, estAnglais);
                    }
                    else if (typeHor == Entites.Horaire.TypeHoraire.cueillette)
                    {
                        cd.CommandText = "select ab.* from agenda_bloquer as ab where suspendre_cueillette = 1 " +
                                "and (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend)) ";
                        type = Entites.Horaire.GetTypeToString(Entites.Horaire.TypeHoraire.cueillette, estAnglais);
                    }
                    else if (typeHor == Entites.Horaire.TypeHoraire.rendezvous)
                    {
                        cd.CommandText = "select ab.* from agenda_bloquer as ab where suspendre_rendez_vous = 1 " +
                                "and (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend))";
                        type = Entites.Horaire.GetTypeToString(Entites.Horaire.TypeHoraire.rendezvous, estAnglais);
                    }
                    else
                        return new List<Entites.AgendaBloquer>();
                    // Reached only when one of the four branches set CommandText.
                    c.MySqlCommande.Connection.Open();
                    var r = c.MySqlCommande.ExecuteReader();
                    var lstAgenda = new List<Entites.AgendaBloquer>();
                    while (r.Read())
                    {
                        // Column 3 is read with GetString, which throws on a NULL comment.
                        // GetLstAgendaBloquerAvecCommentaires maps NULL to an empty string
                        // instead.
                        Entites.AgendaBloquer ab = new Entites.AgendaBloquer(r.GetInt32(0), r.GetDateTime(1), r.GetDateTime(2), r.GetString(3));
                        // Columns 4 to 7 are read as 16-bit integers. Convert.ToBoolean turns any
                        // non-zero value into true.
                        ab.CommentaireInstallation = Convert.ToBoolean(r.GetInt16(4));
                        ab.CommentaireLivraison = Convert.ToBoolean(r.GetInt16(5));
                        ab.CommentaireCueillette = Convert.ToBoolean(r.GetInt16(6));
                        ab.CommentaireRendezVous = Convert.ToBoolean(r.GetInt16(7));
                        // Every row is labelled suspended because the query kept only rows with
                        // the type's suspend flag set.
                        ab.TypeAgenda = type;
                        if (estAnglais)
                            ab.StatutAgenda = "SUSPENDED";
                        else
                            ab.StatutAgenda = "SUSPENDU";
                        lstAgenda.Add(ab);
                    }

                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    return lstAgenda;
                }
            }

            /// <summary>
            /// Like GetLstAgendaBloquer, but also keeps periods where only the comment flag for
            /// typeHor is set. It reads all eight flags and derives a status per row.
            /// </summary>
            public List<Entites.AgendaBloquer> GetLstAgendaBloquerAvecCommentaires(DateTime datedebut, DateTime datefin, Entites.Horaire.TypeHoraire typeHor, bool estAnglais, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cd = c.MySqlCommande;
                    cd.Parameters.Add("@datestart", MySqlDbType.Date).Value = datedebut.Date;
                    cd.Parameters.Add("@dateend", MySqlDbType.Date).Value = datefin.Date;
                    string type = string.Empty;
                    if (typeHor == Entites.Horaire.TypeHoraire.installation)
                    {
                        // The parentheses around the two flags keep the OR from escaping the date
                        // overlap condition.
                        cd.CommandText = "select ab.* from agenda_bloquer as ab where (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend)) and (commentaire_installation = 1 or suspendre_installation = 1)";

                        type = Entites.Horaire.GetTypeToString(Entites.Horaire.TypeHoraire.installation, estAnglais);
                    }
                    else if (typeHor == Entites.Horaire.TypeHoraire.livraison)
                    {
                        cd.CommandText = "select ab.* from agenda_bloquer as ab where (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend)) and (commentaire_livraison = 1 or suspendre_livraison = 1)";
                        type = Entites.Horaire.GetTypeToString(Entites.Horaire.TypeHoraire.livraison, estAnglais);
                    }
                    else if (typeHor == Entites.Horaire.TypeHoraire.cueillette)
                    {
                        cd.CommandText = "select ab.* from agenda_bloquer as ab where (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend)) and (commentaire_cueillette = 1 or suspendre_cueillette = 1)";
                        type = Entites.Horaire.GetTypeToString(Entites.Horaire.TypeHoraire.cueillette, estAnglais);
                    }
                    else if (typeHor == Entites.Horaire.TypeHoraire.rendezvous)
                    {
                        cd.CommandText = "select ab.* from agenda_bloquer as ab where (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend)) and (commentaire_rendez_vous = 1 or suspendre_rendez_vous = 1)";
                        type = Entites.Horaire.GetTypeToString(Entites.Horaire.TypeHoraire.rendezvous, estAnglais);
                    }
                    else
                        return new List<Entites.AgendaBloquer>();
                    c.MySqlCommande.Connection.Open();
                    var r = c.MySqlCommande.ExecuteReader();
                    var lstAgenda = new List<Entites.AgendaBloquer>();
                    while (r.Read())
                    {
                        // A NULL comment becomes an empty string here and again in ab.Commentaire
                        // below, so later checks never see null.
                        Entites.AgendaBloquer ab = new Entites.AgendaBloquer(r.GetInt32(0), r.GetDateTime(1), r.GetDateTime(2), r.IsDBNull(3) ? "" : r.GetString(3));
                        ab.CommentaireInstallation = Convert.ToBoolean(r.GetInt16(4));
                        ab.CommentaireLivraison = Convert.ToBoolean(r.GetInt16(5));
                        ab.CommentaireCueillette = Convert.ToBoolean(r.GetInt16(6));
                        ab.CommentaireRendezVous = Convert.ToBoolean(r.GetInt16(7));
                        // Columns 8 to 11 hold the suspend flags. Their position depends on the
                        // order of columns in agenda_bloquer.
                        ab.SuspendreInstallation = Convert.ToBoolean(r.GetInt16(8));
                        ab.SuspendreLivraison = Convert.ToBoolean(r.GetInt16(9));
                        ab.SuspendreCueillette = Convert.ToBoolean(r.GetInt16(10));
                        ab.SuspendreRendezVous = Convert.ToBoolean(r.GetInt16(11));

                        ab.TypeAgenda = type;
                        if (!r.IsDBNull(3))
                            ab.Commentaire = r.GetString(3);
                        else
                            ab.Commentaire = "";

                        // A suspend flag for any type wins over a comment, not only the flag for
                        // typeHor. Example: a row returned for installation because
                        // commentaire_installation is 1, but with suspendre_livraison at 1, is
                        // still labelled suspended. A row with no suspend flag and an empty
                        // comment gets an empty status.
                        if (ab.SuspendreInstallation || ab.SuspendreLivraison || ab.SuspendreCueillette || ab.SuspendreRendezVous)
                        {
                            ab.StatutAgenda = estAnglais ? "SUSPENDED" : "SUSPENDU";                                
                        }
                        else if (!string.IsNullOrEmpty(ab.Commentaire))
                        {
                            ab.StatutAgenda = estAnglais ? "COMMENT" : "COMMENTAIRE";
                        }
                        else
                        {
                            ab.StatutAgenda = "";
                        }
                        lstAgenda.Add(ab);
                    }

                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    return lstAgenda;
                }
            }

            /// <summary>
            /// Returns one InstallationAssignation per assignation that has at least one occurrence
            /// on or after date and no row in horaire_assignation.
            /// </summary>
            public List<InstallationAssignation> GetLstAssignationPourImportation(DateTime date, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cd = c.MySqlCommande;

                    cd.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                    // The left join combined with ha.idassignation is null keeps only assignations
                    // absent from horaire_assignation. Group by ass.Id collapses an assignation
                    // with several matching occurrences into a single row.
                    cd.CommandText = 
                        "select ass.* from installationoccurence as occ " +
                        " join installationassignation as ass on ass.id = occ.idassignation " +
                        "left join horaire_assignation as ha on ha.idassignation = ass.id " +
                        "where occ.Date >= @date " +
                        "and ha.idassignation is null " +
                        "group by ass.Id;";

                    c.MySqlCommande.Connection.Open();
                    var r = c.MySqlCommande.ExecuteReader();
                    var lstass = new List<InstallationAssignation>();
                    while (r.Read())
                    {
                        // Column 3 is read as an integer and turned into a string. Columns 6 and 7
                        // are cast straight to the enums, so a stored number with no named member
                        // still yields an enum value without error.
                        var ass = new InstallationAssignation(r.GetInt32(0), r.GetInt32(1), r.GetInt32(2), Convert.ToString(r.GetInt32(3)), r.GetInt32(4), r.GetString(5), (InstallationAssignation.Type)r.GetInt16(6), (InstallationAssignation.DispositionMateriel)r.GetInt16(7));
                        lstass.Add(ass);
                    }

                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    return lstass;
                }
            }

        }
        public partial class Routage
        {

            /// <summary>
            /// Parameterless constructor with no setup; the query methods take everything they need
            /// as arguments.
            /// </summary>
            public Routage()
            {

            }
            /// <summary>
            /// Obtenir le routage par son identifiant
            /// </summary>
            public Entites.Routage GetRoutageParId(int idRoutage, string database = null, string address = null)
            {
                // The optional database and address are passed through to Connexion, as in every
                // method here.
                using (var c = new Connexion(database, address))
                {
                    var cd = c.MySqlCommande;
                    cd.Parameters.Add("@id", MySqlDbType.Int32).Value = idRoutage;
                    cd.CommandText = "select * from routage where idroutage = @id;";
                    c.MySqlCommande.Connection.Open();
                    var r = c.MySqlCommande.ExecuteReader();
                    // Stays null when no routage row has this id, so callers must check for null.
                    Entites.Routage rt = null;
                    if (r.Read())
                    {
                      // Columns are read by position: 0 is the id, 1 the supplier, 2 the vehicle
                      // and 3 the date. This relies on the column order of select * from routage.
                      rt = new Entites.Routage(r.GetInt32(0), r.GetDateTime(3));
                        rt.IdFournisseurService = r.GetInt32(1);
                        rt.IdVehicule = r.GetInt32(2);
                    }
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    return rt;
                }
            }
            /// <summary>
            /// Obtenir le routage par son  identifiant de fournisseur,  identifiant de véhicule et date
            /// </summary>
            public Entites.Routage GetRoutageParFournisseurEtVehiculeEtDate(int idfourn, int idvehicule, DateTime date, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    var cd = c.MySqlCommande;
                    cd.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idfourn;
                    cd.Parameters.Add("@idvehicule", MySqlDbType.Int32).Value = idvehicule;
                    // The date is bound as DateTime and matched with plain equality, unlike the
                    // date() ranges used in the Horaire queries.
                    cd.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                    cd.CommandText = "select * from routage where idfournisseur_service = @idfourn and idvehicule = @idvehicule and date = @date;";
                    c.MySqlCommande.Connection.Open();
                    var r = c.MySqlCommande.ExecuteReader();
                    Entites.Routage rt = null;
                    // Only the first matching row is read. The query has no ORDER BY, so if
                    // several routings share supplier, vehicle and date, which one is returned is
                    // up to the server.
                    if (r.Read())
                    {
                        rt = new Entites.Routage(r.GetInt32(0), r.GetDateTime(3));
                        rt.IdFournisseurService = r.GetInt32(1);
                        rt.IdVehicule = r.GetInt32(2);
                    }
                    c.MySqlCommande.Connection.Close();
                    c.MySqlCommande.Parameters.Clear();
                    // Null means no routage exists for this supplier, vehicle and date.
                    return rt;
                }
            }

        }
    }
}
