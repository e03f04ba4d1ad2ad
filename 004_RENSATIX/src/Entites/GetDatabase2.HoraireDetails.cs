/*
 * Reads schedule rows (horaire, horaire_detail, horaire_assignation), availability records and
 * blocked-agenda periods, and updates detail statuses, all through a MySqlCommand the caller
 * supplies. Each method adds its parameters, sets CommandText, runs ExecuteReader, maps rows to
 * entity objects by column position, disposes the reader, and then clears the parameters. This
 * leaves the command ready for the next method, so calls on one command must run one after
 * another, and its connection must already be open. Because columns are read by position, changing
 * a table's column order changes which value lands in which property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ControlesRensatix;
using MySqlConnector;
namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Horaire
        {
            /// <summary>
            /// Returns the horaire with this id, or null when no row matches. Columns 4, 7 and 8
            /// may be NULL. The constructor gets null, null and an empty Lieu for them, and they
            /// are filled in below only when the column holds a value.
            /// </summary>
            public RENSATIX.Entites.Horaire GetHoraireParId(MySqlCommand commande, int idhoraire)
            {
                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = idhoraire;
                commande.CommandText = "select * from horaire where idhoraire = @idhoraire";
                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Horaire horaire = null;
                if (reader.Read())
                {
                    // Columns 5 and 6 are read as Int16 and cast to the TypeHoraire and
                    // DispositionMateriel enums. A stored number that no enum member names still
                    // casts without error.
                    horaire = new RENSATIX.Entites.Horaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), null, (RENSATIX.Entites.Horaire.TypeHoraire)reader.GetInt16(5), (RENSATIX.Entites.Horaire.DispositionMateriel)reader.GetInt16(6), null, string.Empty, reader.GetInt32(9));
                    if (!reader.IsDBNull(4)) horaire.IdTransaction = reader.GetInt32(4);                    
                    if (!reader.IsDBNull(7)) horaire.IdCategorieHoraire = reader.GetInt32(7);
                    if (!reader.IsDBNull(8)) horaire.Lieu = reader.GetString(8);
                }
                reader.Dispose();
                // Clearing here means the next method that uses this command starts with no
                // leftover @idhoraire parameter.
                commande.Parameters.Clear();
                return horaire;
            }

            /// <summary>
            /// Lists the horaires of a transaction that have at least one detail starting today or
            /// later, comparing dates only against the server's now(). The join gives one row per
            /// matching detail, and group by h.idhoraire folds them so each horaire appears once.
            /// For example, a horaire with three details, two of them upcoming, yields one entry.
            /// The list is empty when nothing matches.
            /// </summary>
            public List<RENSATIX.Entites.Horaire> GetLstProchainHoraireParIdTransaction(MySqlCommand commande, int idtransaction)
            {
                commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;
                commande.CommandText = "select h.* from horaire as h join horaire_detail as hd on hd.idhoraire = h.idhoraire where idtransaction = @idtransaction and date(hd.date_debut) >= date(now()) group by h.idhoraire;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Horaire> lstHoraire = new List<RENSATIX.Entites.Horaire>();
                while (reader.Read())
                {
                    RENSATIX.Entites.Horaire horaire = new RENSATIX.Entites.Horaire(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), null, (RENSATIX.Entites.Horaire.TypeHoraire)reader.GetInt16(5), (RENSATIX.Entites.Horaire.DispositionMateriel)reader.GetInt16(6), null, string.Empty, reader.GetInt32(9));
                    if (!reader.IsDBNull(4)) horaire.IdTransaction = reader.GetInt32(4);                    
                    if (!reader.IsDBNull(7)) horaire.IdCategorieHoraire = reader.GetInt32(7);
                    if (!reader.IsDBNull(8)) horaire.Lieu = reader.GetString(8);
                    lstHoraire.Add(horaire);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstHoraire;
            }

            /// <summary>
            /// Returns the first horaire_assignation row for this horaire, or null. Only columns 0
            /// and 1 are read.
            /// </summary>
            public RENSATIX.Entites.Horaire.HoraireAssignation GetHoraireAssignationParIdHoraire(MySqlCommand commande, int idhoraire)
            {
                commande.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = idhoraire;
                commande.CommandText = "select * from horaire_assignation where idhoraire = @idhoraire";
                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Horaire.HoraireAssignation horaire = null;
                if (reader.Read())
                {
                    horaire = new RENSATIX.Entites.Horaire.HoraireAssignation(reader.GetInt32(0), reader.GetInt32(1));
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return horaire;
            }

            /// <summary>
            /// Same lookup as GetHoraireAssignationParIdHoraire, keyed by the assignation id
            /// instead.
            /// </summary>
            public RENSATIX.Entites.Horaire.HoraireAssignation GetHoraireAssignationParIdAssignation(MySqlCommand commande, int idassignation)
            {
                commande.Parameters.Add("@idassignation", MySqlDbType.Int32).Value = idassignation;
                commande.CommandText = "select * from horaire_assignation where idassignation = @idassignation";
                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Horaire.HoraireAssignation horaire = null;
                if (reader.Read())
                {
                    horaire = new RENSATIX.Entites.Horaire.HoraireAssignation(reader.GetInt32(0), reader.GetInt32(1));
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return horaire;
            }

            /// <summary>
            /// Finds the detail linked to an occurrence through horaire_detail_occurence. If
            /// several details are linked, only the first row returned is read. Returns null when
            /// none is linked.
            /// </summary>
            public RENSATIX.Entites.Horaire.HoraireDetail GetHoraireDetailParIdOcc(MySqlCommand commande,int idocc)
            {
                commande.Parameters.Add("@idocc", MySqlDbType.Int32).Value = idocc;
                commande.CommandText = "SELECT hd.* from horaire_detail as hd join horaire_detail_occurence as hdc on hdc.idhoraire_detail = hd.idhoraire_detail where hdc.idoccurence = @idocc";
                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Horaire.HoraireDetail horaire = null;
                if (reader.Read())
                {
                    // Column 6, the comment, may be NULL, so the constructor gets an empty string
                    // and the value is set only when present.
                    horaire = new RENSATIX.Entites.Horaire.HoraireDetail(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetDateTime(3), reader.GetBoolean(4), reader.GetInt32(5),string.Empty);
                    if (!reader.IsDBNull(6)) horaire.Commentaire = reader.GetString(6);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return horaire;
            }

            /// <summary>
            /// Lists every detail of a transaction, enriched with place, schedule type, supplier
            /// names, status text and delivery number. When idfournisseur is above zero, only
            /// details tied to that supplier are kept; zero or a negative value keeps all. The
            /// status text and number come from the linked delivery's status when one exists,
            /// otherwise from the detail's own idstatut looked up among typeentite rows of Type 7.
            /// </summary>
            public List<RENSATIX.Entites.Horaire.HoraireDetail> GetLstHoraireDetailParIdTransac(MySqlCommand commande, int idtransaction, bool estAnglais, int idfournisseur = 0)
            {
                commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;
                // The parameter is added under the same condition that appends the clause using it
                // below, so the two always go together.
                if (idfournisseur > 0)commande.Parameters.Add("@idfournisseur", MySqlDbType.Int32).Value = idfournisseur;
                // The inner joins drop details that have no occurrence link or whose idstatut has
                // no Type 7 typeentite row. Every ifnull(l2, l) pair prefers a delivery linked
                // through idoccurence_livraison over one linked through idoccurence. Supplier
                // names are joined with "; ". The extra columns start at position 7, after the
                // seven columns of hd.*.
                commande.CommandText = "SELECT hd.*,ifnull(h.lieu,''),h.type_horaire, group_concat(ifnull(f.nom_affichage,f.nom) separator '; '), ifnull(tyLiv.descriptionfr, ty.descriptionfr), ifnull(tyLiv.descriptionan, ty.descriptionan), ifnull(tyLiv.Numero, ty.Numero), ifnull(l2.numero,l.numero) from horaire_detail as hd join horaire as h on h.idhoraire = hd.idhoraire LEFT JOIN horaire_detail_fournisseur_s AS hdfs ON hdfs.idhoraire_detail = hd.idhoraire_detail LEFT JOIN fournisseur_s as f on f.idfournisseur = hdfs.idfournisseur JOIN typeentite as ty on ty.Type = 7 and ty.Id = hd.idstatut join horaire_detail_occurence as hdo on hdo.idhoraire_detail = hd.idhoraire_detail join installationoccurence as occ on occ.Id = hdo.idoccurence left join livraisons as l on l.idoccurence = occ.id left join livraisons as l2 on l2.idoccurence_livraison = occ.id left join typeentite as tyLiv on tyLiv.id = ifnull(l2.statut,l.statut) where h.idtransaction = @idtransaction ";
                if (idfournisseur > 0)
                {
                    commande.CommandText += " and hdfs.idfournisseur = @idfournisseur ";
                }
                // Groups by detail and by delivery id, or by the detail id when no delivery is
                // linked. A detail with two deliveries therefore yields two entries, each with its
                // own number and status. Example: detail 10 linked to deliveries 3 and 4 gives two
                // entries with id 10.
                commande.CommandText += " group by hd.idhoraire_detail,ifnull(ifnull(l2.idlivraisons,l.idlivraisons),hd.idhoraire_detail)";
                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Horaire.HoraireDetail> lstHoraireDetail = new List<RENSATIX.Entites.Horaire.HoraireDetail>();
                while (reader.Read())
                {
                    RENSATIX.Entites.Horaire.HoraireDetail h = new RENSATIX.Entites.Horaire.HoraireDetail(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetDateTime(3), reader.GetBoolean(4), reader.GetInt32(5), string.Empty);
                    if (!reader.IsDBNull(6)) h.Commentaire = reader.GetString(6);
                    // No NULL check is needed because the query wraps h.lieu in ifnull(..., '').
                    h.Lieu = reader.GetString(7);
                    h.TypeDeHoraire = (RENSATIX.Entites.Horaire.TypeHoraire)reader.GetInt16(8);
                    h.TypeHoraireDescription = RENSATIX.Entites.Horaire.GetTypeToString(h.TypeDeHoraire, estAnglais);
                    h.NomFournisseur = string.Empty;
                    if (!reader.IsDBNull(9)) h.NomFournisseur = reader.GetString(9);
                    // Column 10 holds the French description and column 11 the English one. Both
                    // are read without a NULL check.
                    if (!estAnglais) h.StatutDescription = reader.GetString(10);
                    else h.StatutDescription= reader.GetString(11);
                    // When no status number is found, NumeroStatut is left unset.
                    if (!reader.IsDBNull(12)) h.NumeroStatut = reader.GetInt32(12);
                    if (!reader.IsDBNull(13)) h.NumeroLivraison = reader.GetString(13);
                    // These strings follow the current thread culture, so the same date reads
                    // differently under French and English settings.
                    h.DateDebutString = h.DateDebut.ToLongDateString();
                    h.HeureDebut = h.DateDebut.ToShortTimeString();
                    h.HeureFin = h.DateFin.ToShortTimeString();
                    lstHoraireDetail.Add(h);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstHoraireDetail;
            }

            /// <summary>
            /// Returns the detail with this id, or null when none exists.
            /// </summary>
            public RENSATIX.Entites.Horaire.HoraireDetail GetHoraireDetailParIdHoraireDtl(MySqlCommand commande, int idhoraire_detail)
            {
                commande.Parameters.Add("@idhoraire_detail", MySqlDbType.Int32).Value = idhoraire_detail;
                commande.CommandText = "SELECT hd.* from horaire_detail as hd  where hd.idhoraire_detail = @idhoraire_detail";
                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Horaire.HoraireDetail horaire = null;
                if (reader.Read())
                {
                    horaire = new RENSATIX.Entites.Horaire.HoraireDetail(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), reader.GetDateTime(3), reader.GetBoolean(4), reader.GetInt32(5), string.Empty);
                    if (!reader.IsDBNull(6)) horaire.Commentaire = reader.GetString(6);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return horaire;
            }

            public void UpdateHoraireDtlPourLivraison(MySqlCommand commande, int idLiv, int idOcc, int idAss, int statut, DateTime dateLiv, bool estInstalationAvantOccurence)
            {
                commande.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idAss;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
                commande.Parameters.Add("@date", MySqlDbType.Datetime).Value = dateLiv;
                // Singleton's LstStatutInstallation must contain entries with Numero 5 and 6.
                // Otherwise Find returns null and reading Id throws a NullReferenceException
                // before any SQL runs.
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 6).Id;
                // The upper bound is the earliest later occurrence of the same assignation that
                // carries a delivery; when there is none, it is one day after each occurrence's
                // own date, so no upper limit applies, as for the occurrences themselves. The min
                // sits in a derived table, a common way to avoid MySQL's error on selecting from a
                // table being updated. The count subquery skips occurrences tied, by either link,
                // to a delivery other than idLiv.
                commande.CommandText = "update  horaire_detail as hd join horaire_detail_occurence as hdc on hdc.idhoraire_detail = hd.idhoraire_detail join installationoccurence as occ on occ.id = hdc.idoccurence set hd.idstatut = @statut where occ.id <> @idOcc and occ.idassignation = @idAss and (select count(idlivraisons) from livraisons as liv where liv.idlivraisons <> @idLiv and (liv.idoccurence = occ.id or liv.idoccurence_livraison = id)) = 0 and occ.statut <> @ann and occ.statut <> @rep and occ.date >= @date and occ.date < ifnull((select sub.DateLiv from (select min(occur.date) DateLiv  from livraisons as l join installationoccurence as occur on (l.idoccurence = occur.id or l.idoccurence_livraison = occur.id) and occur.idassignation = @idAss where occur.date > @date and occur.statut<> @ann and occur.statut<> @rep) as sub),DATE_ADD(occ.date, INTERVAL 1 DAY));";
                // The update returns no rows. The reader is disposed at once so the connection is
                // free for the next command.
                MySqlDataReader reader = commande.ExecuteReader();
                reader.Dispose();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Runs the same update as UpdateHoraireDtlPourLivraison, but takes the status list as
            /// an argument instead of reading it from Singleton. lstStatut must contain the entries
            /// with Numero 5 and 6, or Find returns null and reading Id throws.
            /// </summary>
            public void UpdateHoraireDtlPourLivraisonDuMobile(MySqlCommand commande, int idLiv, int idOcc, int idAss, int statut, DateTime dateLiv,List<RENSATIX.Entites.TypeEntite> lstStatut)
            {
                commande.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idAss;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 5).Id;
                commande.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == 6).Id;
                commande.Parameters.Add("@date", MySqlDbType.Datetime).Value = dateLiv;
                // Bounds and exclusions match the update in UpdateHoraireDtlPourLivraison, so a
                // change to one query usually belongs in the other too.
                commande.CommandText = "update  horaire_detail as hd join horaire_detail_occurence as hdc on hdc.idhoraire_detail = hd.idhoraire_detail join installationoccurence as occ on occ.id = hdc.idoccurence set hd.idstatut = @statut where occ.id <> @idOcc and occ.idassignation = @idAss and (select count(idlivraisons) from livraisons as liv where liv.idlivraisons <> @idLiv and (liv.idoccurence = occ.id or liv.idoccurence_livraison = id)) = 0 and occ.statut <> @ann and occ.statut <> @rep and occ.date >= @date and date < ifnull((select sub.DateLiv from (select min(occur.date) DateLiv  from livraisons as l join installationoccurence as occur on (l.idoccurence = occur.id or l.idoccurence_livraison = occur.id) and occur.idassignation = @idAss where occur.date > @date and occur.statut<> @ann and occur.statut<> @rep) as sub),DATE_ADD(occ.date, INTERVAL 1 DAY));";
                MySqlDataReader reader = commande.ExecuteReader();
                reader.Dispose();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Lists availability records that overlap the range by calendar day. A record is kept
            /// when the range starts on or before its end and the record starts on or before the
            /// range's end. With a range of day 10 to 12, a record for days 12 to 15 is kept and
            /// one for days 13 to 15 is not. Time parts are dropped by .Date and by date(). The
            /// inner join drops records with no matching supplier.
            /// </summary>
            public List<Disponibilite> GetLstDisponibilesParDate(MySqlCommand commande,DateTime datedebut,DateTime datefin,bool estAnglais,string database = null,string address = null)
            {
                commande.Parameters.Add("@datestart", MySqlDbType.Date).Value = datedebut.Date;
                commande.Parameters.Add("@dateend", MySqlDbType.Date).Value = datefin.Date;
                commande.CommandText = "select d.*,ifnull(fs.nom_affichage, fs.nom) from disponibilite as d join fournisseur_s as fs on fs.idfournisseur = d.IdFournisseurService where (date(@datestart) <= date(d.datefin) and date(d.datedebut) <= date(@dateend)) ";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Disponibilite> lstDispo = new List<Disponibilite>();
                while (reader.Read())
                {
                    Disponibilite dispo = new Disponibilite(reader.GetInt32(0), reader.GetDateTime(1), reader.GetDateTime(2), reader.GetString(3), reader.GetInt32(4), reader.GetBoolean(5));
                    // Every returned record gets the same fixed label, chosen by language only.
                    if (estAnglais) dispo.StatutDisponibile = "UNAVAILABLE";
                    else dispo.StatutDisponibile = "INDISPONIBLE";
                    // Column 6 is the supplier name added after d.*. It is read without a NULL
                    // check.
                    dispo.NomAffichage = reader.GetString(6);
                    lstDispo.Add(dispo);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return lstDispo;
            }

            /// <summary>
            /// Lists blocked-agenda periods that overlap the range by calendar day and whose
            /// suspend flag for the requested type is set. Each branch below selects that flag
            /// column and the matching type label. A type outside the four handled returns an empty
            /// list without running a query.
            /// </summary>
            public List<RENSATIX.Entites.AgendaBloquer> GetLstAgendaBloquer(MySqlCommand commande, DateTime datedebut, DateTime datefin, InstallationAssignation.Type typeHor, bool estAnglais, string database =null, string address = null)
            {
                commande.Parameters.Add("@datestart", MySqlDbType.Date).Value = datedebut.Date;
                commande.Parameters.Add("@dateend", MySqlDbType.Date).Value = datefin.Date;
                string type = string.Empty;
                if (typeHor == RENSATIX.Entites.InstallationAssignation.Type.installation)
                {
                    commande.CommandText = "select ab.* from agenda_bloquer as ab where suspendre_installation = 1 and (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend)) ";
                    type = RENSATIX.Entites.Horaire.GetTypeToString(RENSATIX.Entites.Horaire.TypeHoraire.installation, estAnglais);
                }
                else if (typeHor == RENSATIX.Entites.InstallationAssignation.Type.livraison)
                {
                    commande.CommandText = "select ab.* from agenda_bloquer as ab where suspendre_livraison = 1 and (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend)) ";
                    type = RENSATIX.Entites.Horaire.GetTypeToString(RENSATIX.Entites.Horaire.TypeHoraire.livraison, estAnglais);
                }
                else if (typeHor == RENSATIX.Entites.InstallationAssignation.Type.cueillette)
                {
                    commande.CommandText = "select ab.* from agenda_bloquer as ab where suspendre_cueillette = 1 and (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend)) ";
                    type = RENSATIX.Entites.Horaire.GetTypeToString(RENSATIX.Entites.Horaire.TypeHoraire.cueillette, estAnglais);
                }
                else if (typeHor == RENSATIX.Entites.InstallationAssignation.Type.rendezvous)
                {
                    commande.CommandText = "select ab.* from agenda_bloquer as ab where suspendre_rendez_vous = 1 and (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend))";
                    type = RENSATIX.Entites.Horaire.GetTypeToString(RENSATIX.Entites.Horaire.TypeHoraire.rendezvous, estAnglais);
                }
                else
                {
                    return new List<RENSATIX.Entites.AgendaBloquer>();
                }
                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.AgendaBloquer> lstDispo = new List<RENSATIX.Entites.AgendaBloquer>();
                while (reader.Read())
                {
                    RENSATIX.Entites.AgendaBloquer dispo = new RENSATIX.Entites.AgendaBloquer(reader.GetInt32(0), reader.GetDateTime(1), reader.GetDateTime(2), reader.GetString(3));
                    // Columns 4 to 7 are read as Int16, and Convert.ToBoolean gives true for any
                    // nonzero value.
                    dispo.CommentaireInstallation = System.Convert.ToBoolean(reader.GetInt16(4));
                    dispo.CommentaireLivraison = System.Convert.ToBoolean(reader.GetInt16(5));
                    dispo.CommentaireCueillette = System.Convert.ToBoolean(reader.GetInt16(6));
                    dispo.CommentaireRendezVous = System.Convert.ToBoolean(reader.GetInt16(7));
                    // The query filters on a single type, so every entry gets the same label
                    // computed before the query.
                    dispo.TypeAgenda = type;
                    if (estAnglais) dispo.StatutAgenda = "SUSPENDED";
                    else dispo.StatutAgenda = "SUSPENDU";
                    lstDispo.Add(dispo);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return lstDispo;
            }
        }
    }
}
