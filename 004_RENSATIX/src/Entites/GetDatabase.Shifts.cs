/*
 * Reads work shifts from a MySQL database into Shift entities. GetShifts builds one large joined
 * query filtered by a date range and by optional approval, transfer, user and payment flags, and
 * groups it to one row per shift. It then maps each row by column position, filling nullable
 * values and derived labels such as the employee type and the address after construction. The two
 * GetShiftById overloads each load a single shift row, then run a second query on the same command
 * for its type-of-work ids. One of them opens its own connection from a database name and an
 * address; the other reuses a caller-supplied command whose connection must already be open.
 */
using RENSATIX.Entites;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static RENSATIX.Entites.Shift;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Shift
        {
            /// <summary>
            /// Returns the shifts whose arrival day is on or after startDate and whose departure
            /// day, or arrival day when there is no departure yet, is on or before endDate,
            /// narrowed further by each filter flag that is not null. isAnglais picks English or
            /// French for the type-of-work descriptions and for the employee type label. The
            /// ordinals read below depend on the exact SELECT order, so adding or moving a selected
            /// column shifts every later position.
            /// </summary>
            public List<RENSATIX.Entites.Shift> GetShifts(bool isAnglais, string database = null, string address = null, DateTime? startDate = null, DateTime? endDate = null, bool? isApproved = null, bool? dejaTransferer = null, int? idUsagerFiltre = null, bool? dejaPayer = null)
            {
                using Connexion conn = new Connexion(database, address);
                // The command belongs to the connection object, which the using declaration
                // disposes when the method returns.
                MySqlCommand cmd = conn.MySqlCommande;
                // The type-of-work joins yield one row per type attached to a shift; the GROUP BY
                // added later folds them back into one row, with GROUP_CONCAT producing a sorted
                // description list joined by ', ' and an id list. The pause subquery sums only
                // pauses that have ended and is NULL when there are none. diff_temps is zero for
                // an open shift. For an open shift, heure_depart is NULL, so the first date test
                // is not true and the IFNULL test compares the arrival day to endDate instead.
                cmd.CommandText = @"
					SELECT 
						s.id_shift,
						s.id_usager,
						s.id_projet,
						s.id_appelservice, 
						GROUP_CONCAT(DISTINCT 
							CASE WHEN @isAnglais = 1 
								THEN tt.descriptionan 
								ELSE tt.descriptionfr 
							END 
							ORDER BY tt.idtype_travail ASC SEPARATOR ', '
						) AS descriptions_type_travail, 
						s.heure_arrivee,
						s.heure_depart,
						s.heure_arrivee_original,
						s.heure_depart_original,
						s.heure_regulier,
						s.heure_demi,
						s.heure_double,
						s.latitude_arrivee,
						s.longitude_arrivee,
						s.latitude_depart,
						s.longitude_depart,
						s.type,
						s.note,
						CONCAT(u.prenom, ' ', u.nom) AS NomUsager,
						(SELECT SEC_TO_TIME(SUM(TIME_TO_SEC(TIMEDIFF(end_time, start_time)))) 
							FROM shift_pause WHERE id_shift = s.id_shift AND end_time IS NOT NULL) AS total_pause_time,
						(CASE WHEN s.heure_depart IS NULL 
								THEN TIMEDIFF('00:00:00', '00:00:00') 
								ELSE TIMEDIFF(s.heure_depart, s.heure_arrivee) END) AS diff_temps,
						s.approuver,
						p.Nom AS NomProjet,
						te.DescriptionFr,
						te.DescriptionAn,
						u.type_employe,
						IFNULL(t2.reference, IFNULL(l.numero, IFNULL(l2.numero, IFNULL(t.reference, '')))) AS AppelService, 
						s.hors_zone,
						s.idprojet_batiment,
						pcb.nom AS Batiment,
						tt.tag,
						s.depunched_by_system,
						GROUP_CONCAT(DISTINCT tts.id_type_travail ORDER BY tts.id_type_travail ASC) AS ids_type_travail,
						s.deja_transferer,
						IFNULL(t2.idtransactions, t.idtransactions) AS IdTransaction, 
						s.deja_payer,
						if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))),
						CONCAT(c.adresse, ', ', c.ville, ' ', c.code_postal, ', ', pr.nom_fr),
						CONCAT(p.adresse, ', ', p.ville, ' ', p.code_postal),
						if(t2.idtransactions is not null,concat(ifnull(t2.expedie_a1, ''), ' ', ifnull(t2.expedie_a2, '')),concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, ''))),
						s.shift_offline,
						fs.numero AS NumeroEmploye
					FROM shift AS s
					LEFT JOIN type_travail_shift tts ON s.id_shift = tts.id_shift
					LEFT JOIN projet_type_travail tt ON tts.id_type_travail = tt.idtype_travail
					JOIN usager AS u ON s.id_usager = u.Id
					LEFT JOIN fournisseur_s AS fs ON u.idfournisseurservice = fs.idfournisseur
					LEFT JOIN typeentite AS te ON fs.idtype_fournisseur_service = te.Id
					LEFT JOIN projet_contracteur AS p ON p.Id = s.id_projet
					LEFT JOIN installationoccurence AS occ ON s.id_appelservice = occ.Id
					LEFT JOIN installationassignation AS ass ON occ.idassignation = ass.id
					LEFT JOIN transactions AS t ON ass.noreference = t.reference
					LEFT JOIN transactions AS t2 ON t2.idtransactions = s.idtransaction 
					LEFT JOIN livraisons AS l ON l.idoccurence = occ.id
					LEFT JOIN livraisons AS l2 ON l2.idoccurence_livraison = occ.id
					LEFT JOIN projet_contracteur_batiment AS pcb ON s.idprojet_batiment = pcb.idprojet_batiment
					left join client_s as c on c.idclient = ifnull(t.idclient, ifnull(t2.idclient,p.idclient))
					left JOIN province_s AS pr ON pr.idprovince = c.idprovince
					WHERE DATE(s.heure_arrivee) >= @startDate 
						AND (DATE(s.heure_depart) <= @endDate 
							OR DATE(IFNULL(s.heure_depart, s.heure_arrivee)) <= @endDate) ";

                // Each optional filter is appended only when a value is given, and it must come
                // before the GROUP BY added below; a null flag leaves that column unfiltered.
                if (isApproved.HasValue)
                {
                    cmd.CommandText += " AND s.approuver = @isApproved";
                    cmd.Parameters.AddWithValue("@isApproved", isApproved.Value);
                }

                if (dejaTransferer.HasValue)
                {
                    cmd.CommandText += " AND s.deja_transferer = @dejaTransferer";
                    cmd.Parameters.AddWithValue("@dejaTransferer", dejaTransferer.Value);
                }

                if (idUsagerFiltre.HasValue)
                {
                    cmd.CommandText += " AND s.id_usager = @idUsagerFiltre";
                    cmd.Parameters.AddWithValue("@idUsagerFiltre", idUsagerFiltre.Value);
                }

                if (dejaPayer.HasValue)
                {
                    cmd.CommandText += " AND s.deja_payer = @dejaPayer";
                    cmd.Parameters.AddWithValue("@dejaPayer", dejaPayer.Value);
                }
                // Appended last so that all WHERE conditions precede it; without it the aggregates
                // would not yield one row per shift.
                cmd.CommandText += " GROUP BY s.id_shift;";

                // Dates are sent as yyyy-MM-dd strings so they compare by day with DATE(...) and
                // ignore the time of day. A missing date becomes NULL, and a comparison with NULL
                // is never true, so leaving out either bound returns no shifts.
                object startDateParam = startDate.HasValue ? (object)startDate.Value.ToString("yyyy-MM-dd") : DBNull.Value;
                object endDateParam = endDate.HasValue ? (object)endDate.Value.ToString("yyyy-MM-dd") : DBNull.Value;

                cmd.Parameters.AddWithValue("@startDate", startDateParam);
                cmd.Parameters.AddWithValue("@endDate", endDateParam);
                // Bound as a boolean and compared to 1 in the CASE, so true selects descriptionan
                // and false selects descriptionfr.
                cmd.Parameters.AddWithValue("@isAnglais", isAnglais);


                List<RENSATIX.Entites.Shift> shifts = new List<RENSATIX.Entites.Shift>();
                cmd.Connection.Open();

                MySqlDataReader reader = cmd.ExecuteReader();
                // Looked up once by name before reading, since the position is the same for every
                // row; it is the last selected column, 41.
                int numeroOrdinal = reader.GetOrdinal("NumeroEmploye");
                // Each grouped row becomes one shift. Columns that may be NULL are passed to the
                // constructor as null and set afterwards through properties, only when the reader
                // holds a value, because the typed getters throw on NULL.
                while (reader.Read())
                {
                    // Create a new shift object using the constructor.
                    RENSATIX.Entites.Shift shift = new RENSATIX.Entites.Shift(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        null, // Nullable: id_projet
                        null, // Nullable: id_appelservice
                        null, // TypesTravail
                        reader.GetDateTime(5), // heure_arrivee
                        null, // Nullable: heure_depart
                        null, // Nullable: heure_arrivee_original
                        null, // Nullable: heure_depart_original
                        null, // Nullable: heure_regulier
                        null, // Nullable: heure_demi
                        null, // Nullable: heure_double
                        reader.GetDecimal(12), // latitude_arrivee
                        reader.GetDecimal(13), // longitude_arrivee
                        reader.GetDecimal(14), // latitude_depart
                        reader.GetDecimal(15), // longitude_depart
                        (TypeShift)reader.GetSByte(16), // type
                        reader.IsDBNull(17) ? "" : reader.GetString(17), // note
                        reader.GetString(18), // NomUsager
                        null, // Nullable: TempsPause
                        null, // Nullable: TempsPoincon
                        reader.GetBoolean(21), // approuver
                        reader.GetBoolean(27),  // hors_zone
                        null,                   // IdShiftAssocie
                        null,                    // UsagerAssocie
                        reader.GetBoolean(31), // depunched_by_system
                        reader.GetBoolean(33),  // deja_transferer
                        reader.GetBoolean(35),  // DejaPayer
                        reader.GetBoolean(40) // shift_offline

                    );
                    // A user with no matching supplier row from the LEFT JOIN gets an empty number
                    // instead of null.
                    shift.NumeroEmploye = reader.IsDBNull(numeroOrdinal) ? string.Empty : reader.GetString(numeroOrdinal);
                    // Assign nullable property values.
                    if (!reader.IsDBNull(2)) shift.Id_Projet = reader.GetInt32(2);
                    if (!reader.IsDBNull(3)) shift.Id_AppelService = reader.GetInt32(3);
                    if (!reader.IsDBNull(4)) shift.TypeTravailDescriptions = reader.GetString(4);
                    if (!reader.IsDBNull(6)) shift.HeureDepart = reader.GetDateTime(6);
                    if (!reader.IsDBNull(7)) shift.HeureArriveeOriginal = reader.GetDateTime(7);
                    if (!reader.IsDBNull(8)) shift.HeureDepartOriginal = reader.GetDateTime(8);
                    // These three columns are read as TimeSpan, so they hold durations rather than
                    // points in time.
                    if (!reader.IsDBNull(9)) shift.HeureRegulier = reader.GetTimeSpan(9);
                    if (!reader.IsDBNull(10)) shift.HeureDemi = reader.GetTimeSpan(10);
                    if (!reader.IsDBNull(11)) shift.HeureDouble = reader.GetTimeSpan(11);
                    // TempsPause stays unset when the shift has no finished pause; TempsPoincon,
                    // from diff_temps, is 00:00:00 for a shift with no departure.
                    if (!reader.IsDBNull(19)) shift.TempsPause = reader.GetTimeSpan(19);
                    if (!reader.IsDBNull(20)) shift.TempsPoincon = reader.GetTimeSpan(20);
                    if (!reader.IsDBNull(22)) shift.NomProjet = reader.GetString(22);
                    // The value falls back from the shift's transaction reference to the two
                    // delivery numbers and then to the assignment's transaction reference, ending
                    // at an empty string, so a shift with none of them gets "".
                    if (!reader.IsDBNull(26)) shift.AppelService = reader.GetString(26);
                    if (!reader.IsDBNull(28)) shift.IdProjetBatiment = reader.GetInt32(28);
                    if (!reader.IsDBNull(29)) shift.Batiment = reader.GetString(29);
                    if (!reader.IsDBNull(30)) shift.Tag = reader.GetString(30);

                    // The id list uses GROUP_CONCAT's default comma separator, so "3,7,12" becomes
                    // [3, 7, 12]; it is NULL when the shift has no type of work, and TypesTravail
                    // is then left as the constructor built it.
                    if (!reader.IsDBNull(32))
                    {
                        var ids = reader.GetString(32);

                        List<int> typesTravail = ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => int.Parse(s)).ToList();

                        shift.TypesTravail = typesTravail;
                    }

                    // IdTransaction prefers the shift's own transaction over the one reached
                    // through the installation assignment.
                    if (!reader.IsDBNull(34))
                    {
                        shift.IdTransaction = reader.GetInt32(34);
                    }


                    // Assign TypeEmployee based on the reader's type_employe.
                    var typeEmploye = (RENSATIX.Entites.Usager.TypeEmploye)reader.GetInt16(25);
                    // Employee types other than these three get the standard label for their type.
                    // For the three listed, the label is the supplier's entity-type description in
                    // the chosen language (DescriptionAn when isAnglais, DescriptionFr otherwise),
                    // falling back to the standard label when that description is NULL, empty or
                    // whitespace.
                    if (typeEmploye != RENSATIX.Entites.Usager.TypeEmploye.autres &&
                        typeEmploye != RENSATIX.Entites.Usager.TypeEmploye.installateurexterne &&
                        typeEmploye != RENSATIX.Entites.Usager.TypeEmploye.installateurinterne)
                    {
                        shift.TypeEmployee = RENSATIX.Entites.Usager.TypeEmployeToString(typeEmploye, isAnglais);
                    }
                    else
                    {
                        string typeEmployee = string.Empty;
                        if (isAnglais)
                        {
                            if (!reader.IsDBNull(24)) typeEmployee = reader.GetString(24);
                        }
                        else
                        {
                            if (!reader.IsDBNull(23)) typeEmployee = reader.GetString(23);
                        }

                        if (!string.IsNullOrWhiteSpace(typeEmployee))
                        {
                            shift.TypeEmployee = typeEmployee;
                        }
                        else
                        {
                            shift.TypeEmployee = RENSATIX.Entites.Usager.TypeEmployeToString(typeEmploye, isAnglais);
                        }
                    }
                    // Column 36 is the client name: only nom when type_client is 1, otherwise
                    // prenom and nom joined by a space, with each missing part replaced by an
                    // empty string.
                    if (!reader.IsDBNull(36)) shift.Client = reader.GetString(36);
                    // The address is taken first from the transaction's shipping lines, then from
                    // the project address, then from the client address with its province. The
                    // shipping text is built with IFNULL, so with both lines missing it is " ",
                    // which IsNullOrWhiteSpace treats as empty, letting the fallback run. The
                    // project and client texts are NULL whenever any part is NULL, because MySQL's
                    // CONCAT returns NULL for a NULL argument.
                    if (!reader.IsDBNull(39)) shift.Adresse = reader.GetString(39);
                    if (string.IsNullOrWhiteSpace(shift.Adresse))
                        if (!reader.IsDBNull(38)) shift.Adresse = reader.GetString(38);
                    if (string.IsNullOrWhiteSpace(shift.Adresse))
                        if (!reader.IsDBNull(37)) shift.Adresse = reader.GetString(37);

                    shifts.Add(shift);
                }

                // Parameters are cleared so a later query on the same command does not carry over
                // names such as @startDate.
                cmd.Connection.Close();
                cmd.Parameters.Clear();

                return shifts;
            }

            /// <summary>
            /// Loads one shift by id over its own connection and returns null when no row has that
            /// id. Only shift table columns are read, so joined values such as the user name,
            /// project name, client or address stay unset. The type-of-work ids come from a second
            /// query on the same command and connection.
            /// </summary>
            public RENSATIX.Entites.Shift GetShiftById(int idShift, string database = null, string address = null)
            {
                using Connexion conn = new Connexion(database, address);
                MySqlCommand cmd = conn.MySqlCommande;

                cmd.CommandText = @" SELECT id_shift, id_projet, id_appelservice, heure_arrivee, heure_depart, heure_arrivee_original, heure_depart_original, heure_regulier, heure_demi, heure_double,
                   latitude_arrivee, longitude_arrivee, latitude_depart, longitude_depart, type, note, approuver, idprojet_batiment, id_usager, depunched_by_system, deja_transferer, deja_payer, shift_offline FROM shift WHERE id_shift = @id_shift";

                cmd.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = idShift;
                cmd.Connection.Open();
                MySqlDataReader reader = cmd.ExecuteReader();

                RENSATIX.Entites.Shift shift = null;
                if (reader.Read())
                {
                    // Nullable columns are checked with IsDBNull first because the typed getters
                    // throw on NULL. The values are gathered into locals and passed to the shorter
                    // constructor overload with an empty type-of-work list.
                    int IdShift = reader.GetInt32(0);
                    int? Id_Projet = reader.IsDBNull(1) ? null : reader.GetInt32(1);
                    int? Id_AppelService = reader.IsDBNull(2) ? null : reader.GetInt32(2);
                    DateTime HeureArrivee = reader.GetDateTime(3);
                    DateTime? HeureDepart = reader.IsDBNull(4) ? null : reader.GetDateTime(4);
                    DateTime? HeureArriveeOriginal = reader.IsDBNull(5) ? null : reader.GetDateTime(5);
                    DateTime? HeureDepartOriginal = reader.IsDBNull(6) ? null : reader.GetDateTime(6);
                    TimeSpan? HeureRegulier = reader.IsDBNull(7) ? null : reader.GetTimeSpan(7);
                    TimeSpan? HeureDemi = reader.IsDBNull(8) ? null : reader.GetTimeSpan(8);
                    TimeSpan? HeureDouble = reader.IsDBNull(9) ? null : reader.GetTimeSpan(9);
                    decimal LatitudeArrivee = reader.GetDecimal(10);
                    decimal LongitudeArrivee = reader.GetDecimal(11);
                    decimal LatitudeDepart = reader.GetDecimal(12);
                    decimal LongitudeDepart = reader.GetDecimal(13);
                    TypeShift Type = (TypeShift)reader.GetSByte(14);
                    string Note = reader.IsDBNull(15) ? "" : reader.GetString(15);
                    bool Approuver = reader.GetBoolean(16);
                    int? IdProjetBatiment = reader.IsDBNull(17) ? null : reader.GetInt32(17);
                    int IdUsager = reader.GetInt32(18);
                    bool DepunchedBySystem = reader.GetBoolean(19);
                    bool DejaTransferer = reader.GetBoolean(20);
                    bool DejaPayer = reader.GetBoolean(21);
                    bool hors_zone = reader.GetBoolean(22);

                    shift = new RENSATIX.Entites.Shift(
                        IdShift, Id_Projet, Id_AppelService, new List<int>(), HeureArrivee,
                        HeureDepart, HeureArriveeOriginal, HeureDepartOriginal,
                        HeureRegulier, HeureDemi, HeureDouble,
                        LatitudeArrivee, LongitudeArrivee,
                        LatitudeDepart, LongitudeDepart,
                        Type, Note, Approuver, IdProjetBatiment, IdUsager, DepunchedBySystem, DejaTransferer, DejaPayer, hors_zone);

                }

                // The first reader must be closed before the second query runs, because a MySQL
                // connection allows only one open data reader at a time.
                reader.Close();

                // Now fetch the TypesTravail if we have an active Shift object.
                if (shift != null)
                {
                    // Clearing removes @id_shift before the second query binds a parameter with a
                    // different name, @idShift.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@idShift", shift.IdShift);
                    cmd.CommandText = "SELECT id_type_travail FROM type_travail_shift WHERE id_shift = @idShift";

                    List<int> typesTravail = new List<int>();
                    using (MySqlDataReader typeReader = cmd.ExecuteReader())
                    {
                        while (typeReader.Read())
                        {
                            if (!typeReader.IsDBNull(0))
                                typesTravail.Add(typeReader.GetInt32(0));
                        }
                    }
                    // A shift with no type-of-work rows gets an empty list rather than null.
                    shift.TypesTravail = typesTravail;
                }

                cmd.Connection.Close();
                cmd.Parameters.Clear();

                return shift;
            }


            /// <summary>
            /// Same lookup as the overload above, but it runs on a command supplied by the caller,
            /// whose connection must already be open because it is neither opened nor closed here.
            /// The command's CommandText is replaced and its parameters are cleared before and
            /// after, so the caller must set both again before reusing it.
            /// </summary>
            public RENSATIX.Entites.Shift GetShiftById(MySqlCommand commande, int idShift)
            {
                // Removes any parameters left by the caller so the @id_shift binding does not
                // collide with them.
                commande.Parameters.Clear();
                commande.CommandText = @" SELECT id_shift, id_projet, id_appelservice, heure_arrivee, heure_depart, heure_arrivee_original, heure_depart_original, heure_regulier, heure_demi, heure_double,
				   latitude_arrivee, longitude_arrivee, latitude_depart, longitude_depart, type, note, approuver, idprojet_batiment, id_usager, depunched_by_system, deja_transferer, deja_payer, shift_offline FROM shift WHERE id_shift = @id_shift";

                commande.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = idShift;

                RENSATIX.Entites.Shift shift = null;
                // The using block disposes this reader before the type-of-work query, since the
                // connection can hold only one open reader.
                using (MySqlDataReader reader = commande.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        int IdShift = reader.GetInt32(0);
                        int? Id_Projet = reader.IsDBNull(1) ? null : reader.GetInt32(1);
                        int? Id_AppelService = reader.IsDBNull(2) ? null : reader.GetInt32(2);
                        DateTime HeureArrivee = reader.GetDateTime(3);
                        DateTime? HeureDepart = reader.IsDBNull(4) ? null : reader.GetDateTime(4);
                        DateTime? HeureArriveeOriginal = reader.IsDBNull(5) ? null : reader.GetDateTime(5);
                        DateTime? HeureDepartOriginal = reader.IsDBNull(6) ? null : reader.GetDateTime(6);
                        TimeSpan? HeureRegulier = reader.IsDBNull(7) ? null : reader.GetTimeSpan(7);
                        TimeSpan? HeureDemi = reader.IsDBNull(8) ? null : reader.GetTimeSpan(8);
                        TimeSpan? HeureDouble = reader.IsDBNull(9) ? null : reader.GetTimeSpan(9);
                        decimal LatitudeArrivee = reader.GetDecimal(10);
                        decimal LongitudeArrivee = reader.GetDecimal(11);
                        decimal LatitudeDepart = reader.GetDecimal(12);
                        decimal LongitudeDepart = reader.GetDecimal(13);
                        TypeShift Type = (TypeShift)reader.GetSByte(14);
                        string Note = reader.IsDBNull(15) ? "" : reader.GetString(15);
                        bool Approuver = reader.GetBoolean(16);
                        int? IdProjetBatiment = reader.IsDBNull(17) ? null : reader.GetInt32(17);
                        int IdUsager = reader.GetInt32(18);
                        bool DepunchedBySystem = reader.GetBoolean(19) ;
                        bool DejaTransferer = reader.GetBoolean(20);
                        bool DejaPayer = reader.GetBoolean(21);
                        bool hors_zone = reader.GetBoolean(22);
                        shift = new RENSATIX.Entites.Shift(IdShift, Id_Projet, Id_AppelService, new List<int>(), HeureArrivee,
                            HeureDepart, HeureArriveeOriginal, HeureDepartOriginal,
                            HeureRegulier, HeureDemi, HeureDouble,
                            LatitudeArrivee, LongitudeArrivee, LatitudeDepart, LongitudeDepart,
                            Type, Note, Approuver, IdProjetBatiment, IdUsager, DepunchedBySystem, DejaTransferer, DejaPayer, hors_zone);
                    }
                }
                // Cleared between the two queries so only @idShift is bound for the type-of-work
                // lookup.
                commande.Parameters.Clear();
                // Récupération des types de travail, si l'objet a été chargé.
                if (shift != null)
                {
                    commande.Parameters.AddWithValue("@idShift", shift.IdShift);
                    commande.CommandText = "SELECT id_type_travail FROM type_travail_shift WHERE id_shift = @idShift";
                    List<int> typesTravail = new List<int>();
                    using (MySqlDataReader typeReader = commande.ExecuteReader())
                    {
                        while (typeReader.Read())
                        {
                            if (!typeReader.IsDBNull(0))
                                typesTravail.Add(typeReader.GetInt32(0));
                        }
                    }
                    shift.TypesTravail = typesTravail;
                }

                // Cleared again so the caller gets the command back without this method's
                // parameters; CommandText still holds one of this method's queries.
                commande.Parameters.Clear();

                return shift;
            }
        }
    }
}
