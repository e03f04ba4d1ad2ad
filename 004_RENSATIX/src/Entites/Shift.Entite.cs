/*
 * Shift maps a row of the MySQL shift table and runs the SQL that writes it, its pauses
 * (shift_pause), its work types (type_travail_shift), its audit rows (shift_log) and linked
 * expense lines (commande_poseur_detail). Most writers come in pairs. One overload opens a
 * Connexion from database and address and passes its MySqlCommand to an overload that works on a
 * caller-supplied command and clears parameters around its statements. Hour values go through
 * RoundWorkedTime before being written. The activity methods need the caller's open transaction,
 * lock shift rows in ascending id order, and record AuditDetails JSON in shift_log through
 * Log.Insert.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Holds both the stored shift columns and display values. Instances come from the constructors
    /// below or from object initializers such as the one in ApplyPaymentAction.
    /// </summary>
    public class Shift
    {
        // Identifiants principaux
        public int IdShift { get; set; }
        /// <summary>
        /// Employee id written to shift.id_usager. ApplyPaymentAction compares it with ownerId to
        /// treat other employees' shifts as unavailable.
        /// </summary>
        public int IdUsager { get; set; }

        /// <summary>
        /// Set only by the first full constructor; none of the SQL statements in this class writes
        /// it.
        /// </summary>
        public string NomUsager { get; set; }
        // Relations optionnelles
        public int? Id_Projet { get; set; }
        /// <summary>
        /// Id_Projet and Id_AppelService treat 0 and null alike as "none". Insert and Update turn a
        /// 0 into null on the object before binding, so the column receives NULL rather than 0.
        /// </summary>
        public int? Id_AppelService { get; set; }
        /// <summary>
        /// Written only by UpdateTransactionRows, which clears id_appelservice in the same
        /// statement. InsertShift likewise drops the service call when a transaction id is given.
        /// </summary>
        public int? IdTransaction { get; set; }

        // Horaires
        public DateTime HeureArrivee { get; set; }
        /// <summary>
        /// Null while the shift is still open. Every writer binds NULL for heure_depart in that
        /// case.
        /// </summary>
        public DateTime? HeureDepart { get; set; }
        /// <summary>
        /// The stored original columns are filled by the IF expressions in UpdateRows the first
        /// time a start or end time actually changes.
        /// </summary>
        public DateTime? HeureArriveeOriginal { get; set; }
        public DateTime? HeureDepartOriginal { get; set; }

        // Heures travaillées
        public TimeSpan? HeureRegulier { get; set; }
        /// <summary>
        /// Stored in TIME columns. UpdateRows and InsertShift round HeureDemi and HeureDouble the
        /// same way as HeureRegulier, while Update rounds and writes only HeureRegulier.
        /// </summary>
        public TimeSpan? HeureDemi { get; set; }
        public TimeSpan? HeureDouble { get; set; }

        // Détails supplémentaires
        public decimal LatitudeArrivee { get; set; }
        /// <summary>
        /// Coordinates are non-nullable decimals, so a position that was never set is written as 0,
        /// never NULL.
        /// </summary>
        public decimal LongitudeArrivee { get; set; }
        public decimal LatitudeDepart { get; set; }
        public decimal LongitudeDepart { get; set; }
        /// <summary>
        /// Writers bind NULL for a null or empty note. InsertShift also treats a whitespace-only
        /// note as empty.
        /// </summary>
        public string Note_Shift { get; set; }
        public TypeShift Type { get; set; }
        /// <summary>
        /// ApplyPaymentAction refuses to mark a shift paid unless this flag is true in the
        /// database.
        /// </summary>
        public bool Approuver { get; set; }
        /// <summary>
        /// Written by Update. InsertShift always inserts false for this column.
        /// </summary>
        public bool HorsZone { get; set; }

        // Liste des pauses liées
        public List<Pause> Pauses { get; set; }
        /// <summary>
        /// Context a shift belongs to: a project, a service call, or neither.
        /// </summary>
        public enum TypeShift
        {
            projet,
            appelservice,
            na

        }

        /// <summary>
        /// Null and 0 both mean "no building". Every writer turns 0 into null before binding, so
        /// the column gets NULL in both cases.
        /// </summary>
        public int? IdProjetBatiment { get; set; }

        public TimeSpan? TempsPause { get; set; }

        public TimeSpan? TempsPoincon { get; set; }
        public string Tag { get; set; }

        /// <summary>
        /// The stored depunched_by_system flag is set to 1 by UpdateHeureDepartSystem, which leaves
        /// this property unchanged.
        /// </summary>
        public bool DepunchedBySystem { get; set; }
        /// <summary>
        /// The stored deja_transferer flag is changed by ApplyActivityFlag (Transfer) and
        /// UpdateDejaTransferer. LockActivityShifts can reject shifts whose flag is set.
        /// </summary>
        public bool DejaTransferer { get; set; }

        /// <summary>
        /// ApplyPaymentAction loads deja_payer into this property and compares it with the
        /// requested state to choose each result.
        /// </summary>
        public bool DejaPayer { get; set; }

        /// <summary>
        /// Written only by Insert. InsertShift always stores false.
        /// </summary>
        public bool ShiftOffline { get; set; }

        /// <summary>
        /// Starts as an empty list so UpdateRows can enumerate it without a null check. The
        /// constructors also replace a null argument with a new empty list.
        /// </summary>
        public List<int> TypesTravail { get; set; } = new List<int>();



        /// <summary>
        /// Used by object initializers, for example when ApplyPaymentAction builds shifts from
        /// locked rows.
        /// </summary>
        public Shift() { }

        /// <summary>
        /// Full constructor that copies every argument to its property. A null typesTravail becomes
        /// an empty list; Pauses stays null.
        /// </summary>
        public Shift(int idShift, int idUsager, int? idProjet, int? idAppelService, List<int> typesTravail, DateTime heureArrivee, DateTime? heureDepart, DateTime? heureArriveeOriginal, DateTime? heureDepartOriginal, TimeSpan? heureRegulier, TimeSpan? heureDemi, TimeSpan? heureDouble, decimal latitudeArrivee, decimal longitudeArrivee, decimal latitudeDepart, decimal longitudeDepart, TypeShift type, string noteShift,
            string nomUsager, TimeSpan? tempspause, TimeSpan? tempspoincon, bool approuver, bool horszone, int? idProjetBatiment, string tag, bool depunchedbysystem, bool dejatransferer, bool dejapayer, bool shiftoffline)
        {
            IdShift = idShift;
            IdUsager = idUsager;
            Id_Projet = idProjet;
            Id_AppelService = idAppelService;
            TypesTravail = typesTravail ?? new List<int>();
            HeureArrivee = heureArrivee;
            HeureDepart = heureDepart;
            HeureArriveeOriginal = heureArriveeOriginal;
            HeureDepartOriginal = heureDepartOriginal;
            HeureRegulier = heureRegulier;
            HeureDemi = heureDemi;
            HeureDouble = heureDouble;
            LatitudeArrivee = latitudeArrivee;
            LongitudeArrivee = longitudeArrivee;
            LatitudeDepart = latitudeDepart;
            LongitudeDepart = longitudeDepart;
            Type = type;
            Note_Shift = noteShift;
            NomUsager = nomUsager;
            TempsPause = tempspause;
            TempsPoincon = tempspoincon;
            Approuver = approuver;
            HorsZone = horszone;
            IdProjetBatiment = idProjetBatiment;
            Tag = tag;
            DepunchedBySystem = depunchedbysystem;
            DejaTransferer = dejatransferer;
            DejaPayer = dejapayer;
            ShiftOffline = shiftoffline;
        }
        /// <summary>
        /// Like the full constructor without nomUsager, the pause and punch durations, horszone and
        /// tag, which keep their defaults (null or false). Note that idusager comes after
        /// idProjetBatiment in this signature.
        /// </summary>
        public Shift(int idShift, int? idProjet, int? idAppelService, List<int> typesTravail, DateTime heureArrivee, DateTime? heureDepart, DateTime? heureArriveeOriginal, DateTime? heureDepartOriginal, TimeSpan? heureRegulier, TimeSpan? heureDemi, TimeSpan? heureDouble, decimal latitudeArrivee, decimal longitudeArrivee, decimal latitudeDepart, decimal longitudeDepart, TypeShift type, string noteShift, bool approuver, int? idProjetBatiment, int idusager, bool depunchedbysystem, bool dejatransferer, bool dejapayer, bool shiftoffline)
        {
            IdShift = idShift;
            Id_Projet = idProjet;
            Id_AppelService = idAppelService;
            TypesTravail = typesTravail ?? new List<int>();
            HeureArrivee = heureArrivee;
            HeureDepart = heureDepart;
            HeureArriveeOriginal = heureArriveeOriginal;
            HeureDepartOriginal = heureDepartOriginal;
            HeureRegulier = heureRegulier;
            HeureDemi = heureDemi;
            HeureDouble = heureDouble;
            LatitudeArrivee = latitudeArrivee;
            LongitudeArrivee = longitudeArrivee;
            LatitudeDepart = latitudeDepart;
            LongitudeDepart = longitudeDepart;
            Type = type;
            Note_Shift = noteShift;
            Approuver = approuver;
            IdProjetBatiment = idProjetBatiment;
            IdUsager = idusager;
            DepunchedBySystem = depunchedbysystem;
            DejaTransferer = dejatransferer;
            DejaPayer = dejapayer;
            ShiftOffline = shiftoffline;
        }

        /// <summary>
        /// pauses is stored as given, so Pauses can be null here. TypesTravail keeps its empty
        /// default.
        /// </summary>
        public Shift(int idShift, int idUsager, int? idProjet, DateTime heureArrivee, string noteShift, List<Pause> pauses, int? idProjetBatiment)
        {
            IdShift = idShift;
            IdUsager = idUsager;
            Id_Projet = idProjet;
            HeureArrivee = heureArrivee;
            Note_Shift = noteShift;
            Pauses = pauses;
            IdProjetBatiment = idProjetBatiment;
        }

        /// <summary>
        /// Unlike the previous overload, a null pauses or typesTravail becomes an empty list, so
        /// both can be enumerated without checks.
        /// </summary>
        public Shift(int idShift, int idUsager, int? idProjet, DateTime heureArrivee, string noteShift, List<Pause> pauses, List<int> typesTravail, int? idAppelService, int? idProjetBatiment)
        {
            IdShift = idShift;
            IdUsager = idUsager;
            Id_Projet = idProjet;
            HeureArrivee = heureArrivee;
            Note_Shift = noteShift;
            Pauses = pauses ?? new List<Pause>();
            TypesTravail = typesTravail ?? new List<int>();
            Id_AppelService = idAppelService;
            IdProjetBatiment = idProjetBatiment;
        }

        /// <summary>
        /// Minimal shift with only the id, employee and the two times. Every other property keeps
        /// its default.
        /// </summary>
        public Shift(int idShift, int idUsager, DateTime heureArrivee, DateTime? heureDepart)
        {
            IdShift = idShift;
            IdUsager = idUsager;
            HeureArrivee = heureArrivee;
            HeureDepart = heureDepart;
        }

        /// <summary>
        /// Descriptive values carried with the shift, from NomProjet down to Adresse. None of the
        /// SQL statements in this class reads or writes them.
        /// </summary>
        public string NomProjet { get; set; }
        public string NumeroEmploye { get; set; }
        public string TypeEmployee { get; set; }
        public string AppelService { get; set; }
        public decimal HeuresEnCours { get; set; }
        public decimal HeuresBudgetes { get; set; }
        public decimal HeuresPayes { get; set; }
        public decimal MontantPaye { get; set; }
        public decimal MontantBudgete { get; set; }
        public string TypeTravail { get; set; }
        public string TypeTravailDescriptions { get; set; }
        public string Batiment { get; set; }
        public string Client { get; set; }
        public string Adresse { get; set; }

        /// <summary>
        /// Rounds a duration to the configured interval. The ShiftRoundInterval value is multiplied
        /// by TicksPerMinute, so it is used as a count of minutes. The remainder of the duration
        /// modulo that interval chooses the result. With an interval of 15 and 7h22, the remainder
        /// is 7 min: Floor gives 7h15, Ceiling 7h30, and Nearest 7h15 because 2×7 &lt; 15. With
        /// 7h23, 2×8 ≥ 15, so Nearest gives 7h30. An exact half interval rounds up.
        /// </summary>
        public static TimeSpan? RoundWorkedTime(TimeSpan? workedTime, Parametre parametre)
        {
            // A null duration returns null before parametre is checked, so a null parametre throws
            // only when there is a value to round.
            if (!workedTime.HasValue) return null;
            if (parametre == null) throw new ArgumentNullException(nameof(parametre));
            if (workedTime.Value < TimeSpan.Zero) throw new ArgumentOutOfRangeException(nameof(workedTime), workedTime, "Worked time cannot be negative.");
            // None returns the value untouched, before the interval setting is examined.
            if (parametre.ShiftRoundingMethod == Parametre.ShiftRoundMethod.None) return workedTime;
            long multiplicateur;
            // Only the five listed interval members are accepted. Any other value throws
            // ArgumentOutOfRangeException.
            switch (parametre.ShiftRoundingInterval)
            {
                case Parametre.ShiftRoundInterval.Minutes5:
                case Parametre.ShiftRoundInterval.Minutes10:
                case Parametre.ShiftRoundInterval.Minutes15:
                case Parametre.ShiftRoundInterval.Minutes30:
                case Parametre.ShiftRoundInterval.Minutes60:
                    multiplicateur = (long)parametre.ShiftRoundingInterval;
                    break;
                default: throw new ArgumentOutOfRangeException(nameof(parametre.ShiftRoundingInterval), parametre.ShiftRoundingInterval, "Invalid shift rounding interval.");
            }
            const long ticksPerMinute = TimeSpan.TicksPerMinute;
            long intervalTicks = multiplicateur * ticksPerMinute;
            long ticks = workedTime.Value.Ticks;
            long remainder = ticks % intervalTicks;
            // A value already on a boundary, including zero, comes back unchanged whatever the
            // method.
            if (remainder == 0) return workedTime;
            // rounded starts as the floor value. Ceiling, and Nearest past the half, add one
            // interval to it.
            long rounded = ticks - remainder;
            switch (parametre.ShiftRoundingMethod)
            {
                case Parametre.ShiftRoundMethod.Floor:
                    break;
                case Parametre.ShiftRoundMethod.Ceiling:
                    // checked makes a sum beyond the long range throw OverflowException instead of
                    // wrapping to a negative duration.
                    rounded = checked(rounded + intervalTicks);
                    break;
                case Parametre.ShiftRoundMethod.Nearest:
                    if (remainder * 2L >= intervalTicks) rounded = checked(rounded + intervalTicks);
                    break;
                default: throw new ArgumentOutOfRangeException(nameof(parametre.ShiftRoundingMethod), parametre.ShiftRoundingMethod, "Invalid shift rounding method.");
            }
            // The result is always a whole multiple of the interval.
            return TimeSpan.FromTicks(rounded);
        }

        // ✅ Insertion d'un Shift via `Connexion`
        public void Insert(List<int> idsTypeTravail = null, string database = null, string address = null)
        {
            // Opens its own connection and delegates. No transaction is started here, so the shift
            // row and its work-type rows are written by separate statements.
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Connection.Open();
                Insert(commande, idsTypeTravail);

            }
        }

        // ✅ Insertion d'un Shift
        public void Insert(MySqlCommand commande, List<int> idsTypeTravail)
        {
            // Inserts only arrival-side columns; departure, hours and departure coordinates are
            // left to Update. Zero ids are normalized first, and the normalized values stay on the
            // object.
            if (Id_Projet != null && Id_Projet == 0) Id_Projet = null;
            if (Id_AppelService != null && Id_AppelService == 0) Id_AppelService = null;
            if (IdProjetBatiment == null || IdProjetBatiment == 0) IdProjetBatiment = null;

            // ✅ Nettoyage des paramètres pour éviter les conflits
            commande.Parameters.Clear();
            commande.Parameters.Add("@id_projet", MySqlDbType.Int32).Value = Id_Projet.HasValue ? (object)Id_Projet.Value : DBNull.Value;
            commande.Parameters.Add("@id_appelservice", MySqlDbType.Int32).Value = Id_AppelService.HasValue ? (object)Id_AppelService.Value : DBNull.Value;
            commande.Parameters.Add("@heure_arrivee", MySqlDbType.DateTime).Value = HeureArrivee;
            commande.Parameters.Add("@latitude_arrivee", MySqlDbType.Decimal).Value = LatitudeArrivee;
            commande.Parameters.Add("@longitude_arrivee", MySqlDbType.Decimal).Value = LongitudeArrivee;
            commande.Parameters.Add("@id_usager", MySqlDbType.Int32).Value = IdUsager;
            // An empty note is stored as NULL, but a whitespace-only note is kept as is.
            commande.Parameters.Add("@note", MySqlDbType.Text).Value = !string.IsNullOrEmpty(Note_Shift) ? Note_Shift : (object)DBNull.Value;
            commande.Parameters.Add("@approuver", MySqlDbType.Bit).Value = Approuver;
            commande.Parameters.Add("@idprojet_batiment", MySqlDbType.Int32).Value = IdProjetBatiment ?? (object)DBNull.Value;
            commande.Parameters.Add("@shift_offline", MySqlDbType.Bit).Value = ShiftOffline;




            // ✅ Insérer le shift dans la base de données
            commande.CommandText = @" INSERT INTO shift (id_projet, id_appelservice, heure_arrivee, latitude_arrivee, longitude_arrivee, note, id_usager, approuver, idprojet_batiment, shift_offline) VALUES (@id_projet, @id_appelservice, @heure_arrivee, @latitude_arrivee, @longitude_arrivee, @note, @id_usager, @approuver, @idprojet_batiment, @shift_offline); ";
            // After this INSERT, LastInsertedId holds the generated key. It is cast to int into
            // IdShift and then bound for every work-type row.
            commande.ExecuteNonQuery();

            // ✅ Récupérer l'ID du shift inséré
            IdShift = (int)commande.LastInsertedId;

            // ✅ Nettoyer les paramètres après l'insertion du shift
            commande.Parameters.Clear();

            // ✅ Insérer les types de travail si applicable
            if (idsTypeTravail != null && idsTypeTravail.Count > 0)
            {
                // Each id becomes one row, duplicates included; Update, by contrast, inserts
                // Distinct ids. A null or empty list inserts nothing.
                foreach (var idTypeTravail in idsTypeTravail)
                {
                    // Nettoyage et configuration des paramètres pour l'insertion du type de travail
                    commande.Parameters.Clear();
                    commande.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = IdShift;
                    commande.Parameters.Add("@id_type_travail", MySqlDbType.Int32).Value = idTypeTravail;
                    commande.CommandText = " INSERT INTO type_travail_shift (id_shift, id_type_travail) VALUES (@id_shift, @id_type_travail);";
                    commande.ExecuteNonQuery();
                }
            }

            // ✅ Nettoyer les paramètres après l'insertion du type de travail
            commande.Parameters.Clear();
        }


        // ✅ Modification d'un Shift via `Connexion`
        public void Update(List<int> idsTypeTravail = null, string database = null, string address = null)
        {
            // Opens its own connection, with no transaction, and delegates to the command
            // overload.
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Connection.Open();
                Update(commande, idsTypeTravail);

            }
        }

        /// <summary>
        /// Writes departure time and coordinates, note, regular hours, project, service call,
        /// outside-zone flag and building for an existing shift, found by IdShift. heure_arrivee,
        /// heure_demi and heure_double are not part of this statement.
        /// </summary>
        public void Update(MySqlCommand commande, List<int> idsTypeTravail)
        {
            // Same zero-to-null normalization as Insert, applied to the object before binding.
            if (Id_Projet != null && Id_Projet == 0) Id_Projet = null;
            if (Id_AppelService != null && Id_AppelService == 0) Id_AppelService = null;
            if (IdProjetBatiment == null || IdProjetBatiment == 0) IdProjetBatiment = null;

            // ✅ Nettoyer les paramètres avant de les ajouter
            commande.Parameters.Clear();

            // ✅ Ajouter les paramètres de manière sécurisée
            var parametre = new Parametre(commande, null, null, true);
            // The Parametre instance is built from this same command after the clear and before
            // any parameter is added. Only HeureRegulier is rounded, and the rounded value is kept
            // on the object.
            HeureRegulier = RoundWorkedTime(HeureRegulier, parametre);
            commande.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = IdShift;
            commande.Parameters.Add("@id_projet", MySqlDbType.Int32).Value = Id_Projet.HasValue ? (object)Id_Projet.Value : DBNull.Value;
            commande.Parameters.Add("@id_appelservice", MySqlDbType.Int32).Value = Id_AppelService.HasValue ? (object)Id_AppelService.Value : DBNull.Value;
            commande.Parameters.Add("@heure_depart", MySqlDbType.DateTime).Value = HeureDepart.HasValue ? (object)HeureDepart.Value : DBNull.Value;
            commande.Parameters.Add("@latitude_depart", MySqlDbType.Decimal).Value = LatitudeDepart;
            commande.Parameters.Add("@longitude_depart", MySqlDbType.Decimal).Value = LongitudeDepart;
            commande.Parameters.Add("@note_shift", MySqlDbType.Text).Value = !string.IsNullOrEmpty(Note_Shift) ? Note_Shift : (object)DBNull.Value;
            commande.Parameters.Add("@heure_regulier", MySqlDbType.Time).Value = HeureRegulier.HasValue ? (object)HeureRegulier.Value : DBNull.Value;
            commande.Parameters.Add("@hors_zone", MySqlDbType.Bit).Value = HorsZone;
            commande.Parameters.Add("@idprojet_batiment", MySqlDbType.Int32).Value = IdProjetBatiment ?? (object)DBNull.Value;


            // ✅ Exécuter la mise à jour du shift
            commande.CommandText = @" UPDATE shift SET heure_depart = @heure_depart, latitude_depart = @latitude_depart, longitude_depart = @longitude_depart, note = @note_shift, heure_regulier = @heure_regulier, id_projet = @id_projet, id_appelservice = @id_appelservice, hors_zone = @hors_zone,
                  idprojet_batiment = @idprojet_batiment WHERE id_shift = @id_shift; ";
            commande.ExecuteNonQuery();

            // ✅ Mise à jour des types de travail si applicable
            if (idsTypeTravail != null)
            {
                // Suppression des anciens types de travail
                commande.CommandText = "DELETE FROM type_travail_shift WHERE id_shift = @id_shift";
                // The DELETE reuses @id_shift, still bound from the UPDATE above, which is why
                // parameters are not cleared between the statements. A null idsTypeTravail skips
                // this block and leaves existing work types alone; an empty list deletes them all
                // and inserts none.
                commande.ExecuteNonQuery();

                // Insertion des nouveaux types de travail
                commande.CommandText = "INSERT INTO type_travail_shift (id_shift, id_type_travail) VALUES (@id_shift, @id_type_travail)";
                // The parameter object is added once and only its Value changes per row. The other
                // shift parameters stay on the command but this INSERT does not use them.
                var idTypeTravailParam = commande.Parameters.Add("@id_type_travail", MySqlDbType.Int32);
                // Distinct keeps the same work type from being inserted twice for one shift, e.g.
                // [4, 4, 7] inserts 4 and 7.
                foreach (int idTypeTravail in idsTypeTravail.Distinct())
                {
                    idTypeTravailParam.Value = idTypeTravail;
                    commande.ExecuteNonQuery();
                }
            }

            // ✅ Nettoyer les paramètres après la mise à jour
            commande.Parameters.Clear();
        }

        // Mise à jour de l'heure de départ par le système (si absence d'employé)
        public void UpdateHeureDepartSystem(string database = null, string address = null)
        {
            // Opens its own connection and delegates.
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Connection.Open();
                UpdateHeureDepartSystem(commande);

            }
        }

        /// <summary>
        /// Closes the shift on the employee's behalf. It writes HeureDepart (NULL if unset) and
        /// sets depunched_by_system to 1, and touches no other column.
        /// </summary>
        public void UpdateHeureDepartSystem(MySqlCommand commande)
        {
            commande.Parameters.Clear();
            commande.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = this.IdShift;
            commande.Parameters.Add("@heure_depart", MySqlDbType.DateTime).Value = HeureDepart.HasValue ? (object)HeureDepart.Value : DBNull.Value;
            commande.CommandText = @" UPDATE shift  SET  heure_depart = @heure_depart, depunched_by_system = 1 WHERE id_shift = @id_shift; ";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        // Update des heures pour Validation
        public void UpdateRows(string database = null, string address = null)
        {
            // Opens its own connection, with no transaction, and delegates.
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Connection.Open();
                UpdateRows(commande);

            }
        }

        /// <summary>
        /// Rewrites times, hour buckets, project and building during validation, then replaces
        /// every work-type row with TypesTravail. Only the building id is normalized from 0 to null
        /// here, and the service call is not written.
        /// </summary>
        public void UpdateRows(MySqlCommand commande)
        {
            if (IdProjetBatiment == null || IdProjetBatiment == 0) IdProjetBatiment = null;

            commande.Parameters.Clear();
            var parametre = new Parametre(commande, null, null, true);
            // All three buckets are rounded with one Parametre instance and stored back on the
            // object before binding.
            this.HeureRegulier = RoundWorkedTime(HeureRegulier, parametre);
            this.HeureDemi = RoundWorkedTime(HeureDemi, parametre);
            this.HeureDouble = RoundWorkedTime(HeureDouble, parametre);
            commande.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = this.IdShift;
            commande.Parameters.Add("@id_projet", MySqlDbType.Int32).Value = Id_Projet.HasValue ? (object)Id_Projet.Value : DBNull.Value;
            commande.Parameters.Add("@heure_arrivee", MySqlDbType.DateTime).Value = this.HeureArrivee;
            commande.Parameters.Add("@heure_depart", MySqlDbType.DateTime).Value = HeureDepart.HasValue ? (object)HeureDepart.Value : DBNull.Value;
            commande.Parameters.Add("@heure_arrivee_original", MySqlDbType.DateTime).Value = HeureArriveeOriginal.HasValue ? (object)HeureArriveeOriginal.Value : DBNull.Value;
            commande.Parameters.Add("@heure_depart_original", MySqlDbType.DateTime).Value = HeureDepartOriginal.HasValue ? (object)HeureDepartOriginal.Value : DBNull.Value;
            commande.Parameters.Add("@heure_regulier", MySqlDbType.Time).Value = HeureRegulier.HasValue ? (object)HeureRegulier.Value : DBNull.Value;
            commande.Parameters.Add("@heure_demi", MySqlDbType.Time).Value = HeureDemi.HasValue ? (object)HeureDemi.Value : DBNull.Value;
            commande.Parameters.Add("@heure_double", MySqlDbType.Time).Value = HeureDouble.HasValue ? (object)HeureDouble.Value : DBNull.Value;
            commande.Parameters.Add("@idprojet_batiment", MySqlDbType.Int32).Value = IdProjetBatiment ?? (object)DBNull.Value;

            // The original columns take the old value only the first time the time actually
            // changes, so later saves keep the first recorded value.
            commande.CommandText = @" UPDATE shift SET id_projet = @id_projet, heure_arrivee_original = IF(heure_arrivee != @heure_arrivee AND heure_arrivee_original IS NULL, heure_arrivee, heure_arrivee_original), heure_depart_original = IF(heure_depart != @heure_depart AND heure_depart_original IS NULL, heure_depart, heure_depart_original), heure_arrivee = @heure_arrivee,
                  heure_depart = @heure_depart, heure_regulier = @heure_regulier, heure_demi = @heure_demi, heure_double = @heure_double, idprojet_batiment = @idprojet_batiment
                  WHERE id_shift = @id_shift; ";

            // MySQL evaluates single-table UPDATE assignments left to right. The original columns
            // are listed before heure_arrivee and heure_depart are reassigned, so they copy the
            // old stored values; moving them later would copy the new ones. When either departure
            // value is NULL, != yields NULL, so IF keeps heure_depart_original unchanged.
            commande.ExecuteNonQuery();

            // Traitement des types de travail
            commande.Parameters.Clear();
            // Parameters are reset to just @id_shift, which is all the DELETE needs.
            commande.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = this.IdShift;

            // Suppression des anciens types de travail
            commande.CommandText = "DELETE FROM type_travail_shift WHERE id_shift = @id_shift";
            // The DELETE runs unconditionally, so an empty TypesTravail clears every work type of
            // the shift. Duplicates in the list are inserted as separate rows.
            commande.ExecuteNonQuery();

            // Insertion des nouveaux types de travail
            if (TypesTravail != null && TypesTravail.Count > 0)
            {

                foreach (int idTypeTravail in TypesTravail)
                {
                    // Préparation pour chaque type de travail
                    commande.Parameters.Clear();
                    commande.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = this.IdShift;
                    commande.Parameters.Add("@id_type_travail", MySqlDbType.Int32).Value = idTypeTravail;

                    commande.CommandText = @"INSERT INTO type_travail_shift (id_shift, id_type_travail)
                                         VALUES (@id_shift, @id_type_travail)";
                    commande.ExecuteNonQuery();
                }
            }

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Rounds and writes only heure_regulier. The caller supplies parametre, so one instance
        /// can serve many shifts on the same command. Parameters are cleared after rounding.
        /// </summary>
        public void UpdateRegularTime(MySqlCommand commande, Parametre parametre)
        {
            HeureRegulier = RoundWorkedTime(HeureRegulier, parametre);
            commande.Parameters.Clear();
            commande.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = this.IdShift;
            commande.Parameters.Add("@heure_regulier", MySqlDbType.Time).Value = HeureRegulier.HasValue ? (object)HeureRegulier.Value : DBNull.Value;
            commande.CommandText = "UPDATE shift SET heure_regulier = @heure_regulier WHERE id_shift = @id_shift";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Opens its own connection and delegates.
        /// </summary>
        public void UpdateTransactionRows(string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Connection.Open();
                UpdateTransactionRows(commande);

            }
        }

        /// <summary>
        /// Links the shift to IdTransaction and sets id_appelservice to NULL in one statement. A
        /// null IdTransaction writes NULL and still clears the service call. The object's
        /// Id_AppelService is not changed.
        /// </summary>
        public void UpdateTransactionRows(MySqlCommand commande)
        {
            commande.Parameters.Clear();
            commande.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = IdShift;
            commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = IdTransaction.HasValue ? (object)IdTransaction.Value : DBNull.Value;
            commande.CommandText = @"
            UPDATE shift
            SET idtransaction = @idtransaction,
                id_appelservice = null
            WHERE id_shift = @id_shift;
        ";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Opens its own connection and delegates.
        /// </summary>
        public void UpdateNote(string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Connection.Open();
                UpdateNote(commande);

            }
        }

        /// <summary>
        /// Writes the departure time, departure coordinates and note together. A null HeureDepart
        /// writes NULL, and zero coordinates are stored as 0.
        /// </summary>
        public void UpdateNote(MySqlCommand commande)
        {
            commande.Parameters.Clear();
            // ajout de paramètres pour requete
            commande.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = this.IdShift;
            commande.Parameters.Add("@heure_depart", MySqlDbType.DateTime).Value = HeureDepart.HasValue ? (object)HeureDepart.Value : DBNull.Value;
            commande.Parameters.Add("@latitude_depart", MySqlDbType.Decimal).Value = LatitudeDepart;
            commande.Parameters.Add("@longitude_depart", MySqlDbType.Decimal).Value = LongitudeDepart;
            commande.Parameters.Add("@note", MySqlDbType.Text).Value = !string.IsNullOrEmpty(Note_Shift) ? Note_Shift : (object)DBNull.Value;
            commande.CommandText = "UPDATE shift SET heure_depart = @heure_depart, latitude_depart = @latitude_depart, longitude_depart = @longitude_depart, note = @note WHERE id_shift = @id_shift";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Sets approuver for every listed id in one statement, with no transaction or audit row,
        /// and uses no state of this instance. The ints are joined as text into the IN list; an
        /// empty list gives "IN ()", which MySQL rejects, so callers pass at least one id.
        /// </summary>
        public void UpdateApproval(List<int> idShifts, string database = null, string address = null)
        {
            using (Connexion Cn = new Connexion(database, address))

            {
                MySqlCommand Cmd = Cn.MySqlCommande;

                string ids = string.Join(",", idShifts); // Transforme la liste en chaîne "1, 2, 3"
                Cmd.CommandText = "UPDATE shift SET approuver = TRUE WHERE id_shift IN (" + ids + ")";

                Cmd.Connection.Open();
                Cmd.ExecuteNonQuery();
                Cmd.Connection.Close();

                Cmd.Parameters.Clear();
            }
        }


        /// <summary>
        /// Marks the listed shifts paid, then every commande_poseur_detail line linked to them. A
        /// null or empty list returns before any connection is opened. The two UPDATEs run without
        /// a transaction, so if the second fails the shifts stay marked.
        /// </summary>
        public void UpdateDejaPayer(List<int> idShifts, string database = null, string address = null)
        {
            if (idShifts == null || idShifts.Count == 0)
                return;

            using (Connexion cn = new Connexion(database, address))
            {
                MySqlCommand cmd = cn.MySqlCommande;

                // Paramètres dynamiques (PARAMÈTRES, PAS string.Join)
                var paramNames = idShifts
                    .Select((id, index) => $"@idShift{index}")
                    .ToList();

                // Example: ids [12, 40] give "@idShift0,@idShift1", and the loop below binds 12
                // and 40 to those names. The same placeholder list and parameters serve both
                // statements.
                string idsList = string.Join(",", paramNames);

                // UPDATE des shifts
                cmd.CommandText = $@"
                    UPDATE shift
                    SET deja_payer = TRUE
                    WHERE id_shift IN ({idsList});";

                cmd.Parameters.Clear();

                for (int i = 0; i < idShifts.Count; i++)
                {
                    cmd.Parameters.AddWithValue(paramNames[i], idShifts[i]);
                }

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();

                // UPDATE des commandes liées
                cmd.CommandText = $@"
                    UPDATE commande_poseur_detail
                    SET payer = TRUE
                    WHERE idshift IS NOT NULL
                      AND idshift IN ({idsList});";

                // Reuses the parameters bound for the first statement; they are cleared only at
                // the end.
                cmd.ExecuteNonQuery();

                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }




        //INSERT - select
        public static void InsertShift(
            int idUsager,
            int? idProjet,
            int? idAppelService,
            int? idTransaction,
            List<int> idsTypeTravail,
            DateTime heureArrivee,
            DateTime? heureDepart,
            TimeSpan? heureRegulier,
            TimeSpan? heureDemi,
            TimeSpan? heureDouble,
            List<Pause> pauses,
            string noteShift,
            int? idProjetBatiment,
            bool approuver,
            string database = null,
            string address = null)
        {
            // Forwards with onInserted null, so neither the four-table InnoDB check nor a callback
            // happens.
            InsertShift(idUsager, idProjet, idAppelService, idTransaction, idsTypeTravail, heureArrivee, heureDepart, heureRegulier, heureDemi, heureDouble, pauses, noteShift, idProjetBatiment, approuver, null, database, address);
        }

        /// <summary>
        /// Creates a complete shift (times, rounded hours, work types and pauses) in one
        /// transaction on its own connection. When onInserted is given, it runs with the command
        /// and the new id inside the same transaction. The caller's extra writes therefore commit
        /// or roll back with the shift.
        /// </summary>
        public static void InsertShift(int idUsager, int? idProjet, int? idAppelService, int? idTransaction, List<int> idsTypeTravail, DateTime heureArrivee, DateTime? heureDepart, TimeSpan? heureRegulier, TimeSpan? heureDemi, TimeSpan? heureDouble, List<Pause> pauses, string noteShift, int? idProjetBatiment, bool approuver, Action<MySqlCommand, int> onInserted, string database, string address)
        {
            // ✅ Normalisation des valeurs nulles ou de 0
            if (idProjet != null && idProjet == 0) idProjet = null;
            // Zero ids become null. A null building stays null.
            if (idAppelService != null && idAppelService == 0) idAppelService = null;
            if (idProjetBatiment == null || idProjetBatiment == 0) idProjetBatiment = null;
            if (idTransaction != null && idTransaction == 0) idTransaction = null;
            // A transaction id takes precedence over a service call: once idTransaction survives
            // normalization, idAppelService is dropped, matching UpdateTransactionRows.
            if (idTransaction != null) idAppelService = null;

            int IdShift;

            using (Connexion cn = new Connexion(database, address))
            {
                MySqlCommand commande = cn.MySqlCommande;
                commande.Connection.Open();
                // With a callback, all four tables that may be written must be InnoDB; a table
                // without transaction support would keep its rows after a rollback.
                if (onInserted != null)
                    RequireActivityTransactions(commande, "shift", "shift_pause", "type_travail_shift", "shift_log");
                if (pauses != null && pauses.Count > 0)
                {
                    // With pauses, the three tables written here are counted by name. Fewer than 3
                    // InnoDB tables throws before anything is written.
                    commande.CommandText = "SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME IN ('shift', 'shift_pause', 'type_travail_shift') AND ENGINE = 'InnoDB'";
                    if (Convert.ToInt32(commande.ExecuteScalar()) != 3) throw new InvalidOperationException("Shift, break and work-type tables must support InnoDB transactions before creating a shift with breaks.");
                }
                // The engine checks run before the transaction begins. Every statement from here
                // on joins it, because commande.Transaction is set on the next line.
                MySqlTransaction transaction = commande.Connection.BeginTransaction();
                // If anything throws before Commit, the finally disposes the uncommitted
                // transaction, which rolls it back, and the exception propagates. The Close and
                // Clear after the finally run only on success.
                try
                {
                    commande.Transaction = transaction;
                    // ✅ Ajout des paramètres
                    var parametre = new Parametre(commande, null, null, true);
                    // Each bucket is rounded with the configured rule before binding. Null stays
                    // null and is stored as NULL.
                    heureRegulier = RoundWorkedTime(heureRegulier, parametre);
                    heureDemi = RoundWorkedTime(heureDemi, parametre);
                    heureDouble = RoundWorkedTime(heureDouble, parametre);
                    commande.Parameters.Add("@id_usager", MySqlDbType.Int32).Value = idUsager;
                    commande.Parameters.Add("@id_projet", MySqlDbType.Int32).Value = idProjet.HasValue ? (object)idProjet.Value : DBNull.Value;
                    commande.Parameters.Add("@id_appelservice", MySqlDbType.Int32).Value = idAppelService.HasValue ? (object)idAppelService.Value : DBNull.Value;
                    commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idTransaction.HasValue ? (object)idTransaction.Value : DBNull.Value;
                    commande.Parameters.Add("@heure_arrivee", MySqlDbType.DateTime).Value = heureArrivee;
                    commande.Parameters.Add("@heure_depart", MySqlDbType.DateTime).Value = heureDepart.HasValue ? (object)heureDepart.Value : DBNull.Value;
                    commande.Parameters.Add("@heure_regulier", MySqlDbType.Time).Value = heureRegulier.HasValue ? (object)heureRegulier.Value : DBNull.Value;
                    commande.Parameters.Add("@heure_demi", MySqlDbType.Time).Value = heureDemi.HasValue ? (object)heureDemi.Value : DBNull.Value;
                    commande.Parameters.Add("@heure_double", MySqlDbType.Time).Value = heureDouble.HasValue ? (object)heureDouble.Value : DBNull.Value;
                    commande.Parameters.Add("@approuver", MySqlDbType.Bit).Value = approuver;
                    // Shifts created this way are always stored as inside the zone and not
                    // offline.
                    commande.Parameters.Add("@hors_zone", MySqlDbType.Bit).Value = false;
                    // Unlike Insert, a whitespace-only note is also stored as NULL.
                    commande.Parameters.Add("@note", MySqlDbType.Text).Value = !string.IsNullOrWhiteSpace(noteShift) ? noteShift : (object)DBNull.Value;
                    commande.Parameters.Add("@idprojet_batiment", MySqlDbType.Int32).Value = idProjetBatiment.HasValue ? (object)idProjetBatiment.Value : DBNull.Value;
                    commande.Parameters.Add("@shift_offline", MySqlDbType.Bit).Value = false;

                    // ✅ Insérer le shift dans la base de données
                    commande.CommandText = @" INSERT INTO shift (id_usager, id_projet, id_appelservice, idtransaction, heure_arrivee, heure_depart, heure_regulier, heure_demi, heure_double, approuver, hors_zone, note, idprojet_batiment, shift_offline) VALUES (@id_usager, @id_projet, @id_appelservice, @idtransaction, @heure_arrivee, @heure_depart, @heure_regulier, @heure_demi, @heure_double, @approuver, @hors_zone, @note, @idprojet_batiment, @shift_offline); ";
                    commande.ExecuteNonQuery();

                    // ✅ Récupérer l'ID du shift inséré
                    IdShift = (int)commande.LastInsertedId;

                    // ✅ Nettoyer les paramètres après l'insertion du shift
                    commande.Parameters.Clear();

                    // ✅ Insérer les types de travail si applicable
                    if (idsTypeTravail != null && idsTypeTravail.Count > 0)
                    {
                        // One row per id, duplicates included.
                        foreach (var idTypeTravail in idsTypeTravail)
                        {
                            // Nettoyage et configuration des paramètres pour l'insertion du type de travail
                            commande.Parameters.Clear();
                            commande.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = IdShift;
                            commande.Parameters.Add("@id_type_travail", MySqlDbType.Int32).Value = idTypeTravail;
                            commande.CommandText = "INSERT INTO type_travail_shift (id_shift, id_type_travail) VALUES (@id_shift, @id_type_travail);";
                            commande.ExecuteNonQuery();
                        }
                    }
                    //Ajouter les pauses
                    if ((pauses != null && pauses.Count > 0))
                    {
                        foreach (var pause in pauses)
                        {

                            // ShiftId is set on each Pause, and InsertPause on the shared command
                            // stores the generated id in pause.Id. The caller's objects show those
                            // ids even if the transaction later rolls back.
                            pause.ShiftId = IdShift;
                            pause.InsertPause(commande, IdShift, pause.StartTime, pause.EndTime);
                        }
                    }
                    // Runs last, once the shift, its work types and pauses exist, so the callback
                    // can rely on them through the id.
                    if (onInserted == null) { }
                    else onInserted(commande, IdShift);
                    // Commit, then detach the transaction from the command so no later statement
                    // refers to a finished transaction.
                    transaction.Commit();
                    commande.Transaction = null;
                }
                finally { if (transaction != null) transaction.Dispose(); }
                // Reached only after a successful commit.
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        // ✅ Suppression d'un Shift via `Connexion`
        public static void DeleteShifts(List<int> idShifts, string database = null, string address = null)
        {
            // Removes pause rows, then shift rows, for the listed ids, with no transaction, lock
            // or audit row; the MySqlCommand overload logs each deletion. An empty list gives "IN
            // ()", which MySQL rejects.
            using (Connexion cn = new Connexion(database, address))

            {
                MySqlCommand Cmd = cn.MySqlCommande;
                // Convertir la liste en chaîne avec des virgules
                string ids = string.Join(",", idShifts);
                // Pauses go first so no shift_pause row is left referring to a removed shift.
                Cmd.CommandText = "DELETE FROM shift_pause WHERE id_shift IN (" + ids + ")";
                // Ouvrir la connexion et exécuter la commande
                Cmd.Connection.Open();
                Cmd.ExecuteNonQuery();

                // Supprimer les shifts
                Cmd.CommandText = "DELETE FROM shift WHERE id_shift IN (" + ids + ")";
                Cmd.ExecuteNonQuery();

                Cmd.Connection.Close();
                Cmd.Parameters.Clear();
            }

        }

        public static void UpdateDejaTransferer(List<int> idsShift, bool value, string database = null, string address = null)
        {
            if (idsShift == null || idsShift.Count == 0)
                throw new Exception("idsShift vide.");

            var ids = idsShift.Where(x => x > 0).Distinct().ToList();
            if (ids.Count == 0)
                throw new Exception("idsShift invalides.");

            using (Connexion cn = new Connexion(database, address))
            {
                var cmd = cn.MySqlCommande;

                // paramètres dynamiques
                var paramNames = new System.Collections.Generic.List<string>();
                for (int i = 0; i < ids.Count; i++)
                {
                    string p = "@id" + i;
                    paramNames.Add(p);
                    cmd.Parameters.Add(p, MySqlDbType.Int32).Value = ids[i];
                }

                // The flag is bound once and shared by every row of the IN list.
                cmd.Parameters.Add("@val", MySqlDbType.Bit).Value = value;

                cmd.CommandText = $@"
                    UPDATE shift
                    SET deja_transferer = @val
                    WHERE id_shift IN ({string.Join(",", paramNames)});
                ";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same effect as UpdateDejaPayer, except the ids are written into both IN lists directly
        /// as text rather than bound as parameters. A null or empty list returns without
        /// connecting.
        /// </summary>
        public static void UpdateDejaPayer2(List<int> idShifts, string database = null, string address = null)
        {
            if (idShifts == null || idShifts.Count == 0)
                return;

            using (Connexion cn = new Connexion(database, address))
            {
                MySqlCommand cmd = cn.MySqlCommande;
                string ids = string.Join(",", idShifts);

                // 1) UPDATE shift
                cmd.CommandText = $@"
                    UPDATE shift
                    SET deja_payer = TRUE
                    WHERE id_shift IN ({ids});";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();

                // 2) UPDATE commande_poseur_detail
                cmd.CommandText = $@"
                    UPDATE commande_poseur_detail
                    SET payer = TRUE
                    WHERE idshift IS NOT NULL
                      AND idshift IN ({ids});";


                cmd.ExecuteNonQuery();


                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Checks that every named table in the current schema uses the InnoDB engine. Names are
        /// deduplicated first so the expected count matches: ('shift','shift','shift_log') expects
        /// 2. A table that doesn't exist is not counted and also throws. The command is left with
        /// no parameters.
        /// </summary>
        public static void RequireActivityTransactions(MySqlCommand command, params string[] tables)
        {
            command.Parameters.Clear();
            var names = tables.Distinct().ToList();
            for (int i = 0; i < names.Count; i++) command.Parameters.AddWithValue("@table" + i, names[i]);
            // Each name is bound as @table0, @table1 and so on, and the IN list is built from
            // those placeholders.
            command.CommandText = "SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND ENGINE = 'InnoDB' AND TABLE_NAME IN (" + string.Join(",", names.Select((name, i) => "@table" + i)) + ")";
            if (Convert.ToInt32(command.ExecuteScalar()) != names.Count) throw new InvalidOperationException("Shift activity and business tables must support InnoDB transactions.");
            command.Parameters.Clear();
        }

        /// <summary>
        /// Takes row locks on the listed shifts inside the caller's transaction and returns the ids
        /// that exist, ascending. Ids are kept if positive, deduplicated and sorted so every caller
        /// locks rows in the same order: [9, 2, 9, 0] locks 2 then 9. Ids that don't exist are left
        /// out of the result. With rejectTransferred, the first transferred row throws, while the
        /// caller's transaction keeps the locks taken so far.
        /// </summary>
        public static List<int> LockActivityShifts(MySqlCommand command, IEnumerable<int> shiftIds, bool rejectTransferred = false)
        {
            if (command.Transaction == null) throw new InvalidOperationException("An active business transaction is required for shift activity operations.");
            var ids = (shiftIds ?? Enumerable.Empty<int>()).Where(id => id > 0).Distinct().OrderBy(id => id).ToList();
            command.Parameters.Clear();
            // Nothing to lock: the empty list is returned without a query, and parameters are
            // already cleared.
            if (ids.Count == 0) return ids;
            for (int i = 0; i < ids.Count; i++) command.Parameters.AddWithValue("@shift" + i, ids[i]);
            command.CommandText = "SELECT id_shift, deja_transferer FROM shift WHERE id_shift IN (" + string.Join(",", ids.Select((id, i) => "@shift" + i)) + ") ORDER BY id_shift FOR UPDATE";
            var found = new List<int>();
            using (MySqlDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    // A NULL deja_transferer counts as not transferred.
                    if (rejectTransferred && !reader.IsDBNull(1) && reader.GetBoolean(1)) throw new InvalidOperationException("A shift has already been transferred.");
                    found.Add(reader.GetInt32(0));
                }
            command.Parameters.Clear();
            return found;
        }

        /// <summary>
        /// Forwards with no precomputed transfer snapshots, so Transfer reads its own.
        /// </summary>
        public static void ApplyActivityFlag(MySqlCommand command, IEnumerable<int> shiftIds, ShiftLogOperation operation, int actor)
        {
            ApplyActivityFlag(command, shiftIds, operation, actor, null);
        }

        /// <summary>
        /// Sets one flag column to TRUE on each locked shift and writes a shift_log row for each
        /// shift whose flag actually changed. Only Approve, Pay and Transfer map to a column; any
        /// other operation throws before a lock is taken. The UPDATE only matches rows where the
        /// flag is FALSE or NULL, so a shift already flagged reports 0 rows and gets no log.
        /// </summary>
        public static void ApplyActivityFlag(MySqlCommand command, IEnumerable<int> shiftIds, ShiftLogOperation operation, int actor, IDictionary<int, Newtonsoft.Json.Linq.JObject> transferBefore)
        {
            if (actor <= 0) throw new ArgumentOutOfRangeException(nameof(actor));
            string column;
            switch (operation)
            {
                case ShiftLogOperation.Approve: column = "approuver"; break;
                case ShiftLogOperation.Pay: column = "deja_payer"; break;
                case ShiftLogOperation.Transfer: column = "deja_transferer"; break;
                default: throw new ArgumentOutOfRangeException(nameof(operation));
            }
            var ids = LockActivityShifts(command, shiftIds);
            foreach (int idShift in ids)
            {
                // For Transfer, the before snapshot comes from transferBefore when it is given,
                // otherwise it is read now with allocations. A supplied dictionary must contain
                // every locked id, or its indexer throws.
                Newtonsoft.Json.Linq.JObject before = operation == ShiftLogOperation.Transfer
                    ? transferBefore != null ? transferBefore[idShift] : AuditDetails.ReadShift(command, idShift, true)
                    : null;
                // ReadShift clears parameters, so @id is bound only after the snapshot has been
                // taken.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@id", idShift);
                // The column name comes from the switch above; only the id is bound.
                command.CommandText = "UPDATE shift SET " + column + " = TRUE WHERE id_shift = @id AND (" + column + " = FALSE OR " + column + " IS NULL)";
                int updated = command.ExecuteNonQuery();

                if (operation == ShiftLogOperation.Pay)
                {
                    // Keep paid expense lines aligned with the shift status that users manage here.
                    command.CommandText = "UPDATE commande_poseur_detail SET payer = TRUE WHERE idshift = @id";
                    // This runs on every Pay, whether or not the shift row changed, so lines of an
                    // already-paid shift are also set to paid.
                    command.ExecuteNonQuery();
                }
                if (updated > 0)
                {
                    // Details are recorded only for Transfer and limited to the allocations field.
                    // If allocations did not change, Changes returns null and the log's motif is
                    // NULL. Log.Insert uses its own command, so this loop's command is not
                    // disturbed.
                    new Log(0, idShift, null, operation, actor, DateTime.Now,
                        before == null ? null : AuditDetails.Changes("shift.transferred", before,
                            AuditDetails.ReadShift(command, idShift, true), new[] { "allocations" })).Insert(command);
                }
            }
            command.Parameters.Clear();
        }

        /// <summary>
        /// Sets or clears the paid state for a batch of shifts inside the caller's transaction and
        /// returns one result per valid requested id, ascending. ownerId, when given, limits the
        /// action to that employee's shifts. Paying goes through ApplyActivityFlag, logged as Pay;
        /// unpaying goes through ReverseActivityPayment, logged as Update.
        /// </summary>
        public static List<PaymentActionResult> ApplyPaymentAction(MySqlCommand command, IEnumerable<int> shiftIds, bool paid, int actor, int? ownerId)
        {
            if (actor <= 0) throw new ArgumentOutOfRangeException(nameof(actor));
            // A null shiftIds makes Where throw ArgumentNullException. Ids of zero or below, and
            // duplicates, produce no result entry at all.
            var requested = shiftIds.Where(id => id > 0).Distinct().OrderBy(id => id).ToList();
            // Only ids that exist come back, already locked, so the query below binds found ids
            // only.
            var found = LockActivityShifts(command, requested);
            var shifts = new Dictionary<int, Shift>();
            if (found.Count > 0)
            {
                for (int i = 0; i < found.Count; i++) command.Parameters.AddWithValue("@shift" + i, found[i]);
                // Read under the locks just taken, so approval and paid state cannot change before
                // the decisions below.
                command.CommandText = "SELECT id_shift, id_usager, approuver, deja_payer, heure_arrivee FROM shift WHERE id_shift IN (" + string.Join(",", found.Select((id, i) => "@shift" + i)) + ") ORDER BY id_shift FOR UPDATE";
                using (MySqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        // A NULL approval or paid column reads as false.
                        var shift = new Shift
                        {
                            IdShift = reader.GetInt32(0),
                            IdUsager = reader.GetInt32(1),
                            Approuver = !reader.IsDBNull(2) && reader.GetBoolean(2),
                            DejaPayer = !reader.IsDBNull(3) && reader.GetBoolean(3),
                            HeureArrivee = reader.GetDateTime(4)
                        };
                        shifts.Add(shift.IdShift, shift);
                    }
                command.Parameters.Clear();
            }
            // Shifts of other employees are dropped here, so their expense lines are never locked
            // or inspected.
            var eligible = shifts.Values.Where(shift => !ownerId.HasValue || shift.IdUsager == ownerId.Value)
                .OrderBy(shift => shift.IdShift).ToList();
            var lockedNotes = new HashSet<int>();
            if (eligible.Count > 0)
            {
                for (int i = 0; i < eligible.Count; i++) command.Parameters.AddWithValue("@shift" + i, eligible[i].IdShift);
                // Locks the linked expense lines and records each shift that has at least one line
                // whose payer is NULL or differs from the requested value.
                command.CommandText = "SELECT idshift, payer FROM commande_poseur_detail WHERE idshift IN (" + string.Join(",", eligible.Select((shift, i) => "@shift" + i)) + ") ORDER BY idshift, idcommande_poseur_detail FOR UPDATE";
                using (MySqlDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        if (reader.IsDBNull(1) || reader.GetBoolean(1) != paid)
                            lockedNotes.Add(reader.GetInt32(0));
                command.Parameters.Clear();
            }
            var results = new List<PaymentActionResult>();
            var transferIds = new List<int>();
            // Example with paid true: shift 5 already paid but with a line payer = FALSE gives
            // Inconsistent; shift 6 unpaid and unapproved gives NotApproved; shift 7 approved and
            // unpaid is queued and gives Updated; shift 8 of another employee gives Unavailable.
            foreach (int idShift in requested)
            {
                Shift shift;
                if (!shifts.TryGetValue(idShift, out shift) || (ownerId.HasValue && shift.IdUsager != ownerId.Value))
                {
                    // A shift owned by another employee remains indistinguishable from a missing id.
                    results.Add(new PaymentActionResult { IdShift = idShift, Status = PaymentActionStatus.Unavailable });
                    continue;
                }
                var result = new PaymentActionResult { IdShift = idShift, Start = shift.HeureArrivee };
                // Unpaying needs no approval; only paying checks Approuver.
                if (shift.DejaPayer == paid) result.Status = lockedNotes.Contains(idShift) ? PaymentActionStatus.Inconsistent : PaymentActionStatus.Unchanged;
                else if (paid && !shift.Approuver) result.Status = PaymentActionStatus.NotApproved;
                else
                {
                    // Pays are batched into one ApplyActivityFlag call after the loop, which locks
                    // the same rows this transaction already holds. Reversals run immediately, one
                    // shift at a time.
                    if (paid) transferIds.Add(idShift);
                    else ReverseActivityPayment(command, idShift, actor);
                    result.Status = PaymentActionStatus.Updated;
                }
                results.Add(result);
            }
            if (transferIds.Count > 0)
                ApplyActivityFlag(command, transferIds, ShiftLogOperation.Pay, actor);
            // The results include skipped ids so callers can report each one. Nothing is committed
            // here; the caller's transaction decides.
            return results;
        }

        /// <summary>
        /// Clears the paid state of one shift that the caller has locked and found paid. The
        /// snapshots leave out allocations, and Changes keeps only the paid field, so the log motif
        /// lists just paid changing from true to false.
        /// </summary>
        private static void ReverseActivityPayment(MySqlCommand command, int idShift, int actor)
        {
            Newtonsoft.Json.Linq.JObject before = AuditDetails.ReadShift(command, idShift, false);
            command.Parameters.Clear();
            command.Parameters.AddWithValue("@id", idShift);
            command.CommandText = "UPDATE shift SET deja_payer = FALSE WHERE id_shift = @id AND deja_payer = TRUE";
            // The row is locked and known to be paid, so any count other than 1 means its state
            // changed anyway. Throwing lets the caller roll back the whole batch.
            if (command.ExecuteNonQuery() != 1) throw new InvalidOperationException("The locked shift payment state changed unexpectedly.");
            // NULL payer lines are set to FALSE too, matching the Inconsistent test that treats
            // NULL as differing.
            command.CommandText = "UPDATE commande_poseur_detail SET payer = FALSE WHERE idshift = @id AND (payer = TRUE OR payer IS NULL)";
            command.ExecuteNonQuery();
            string changes = AuditDetails.Changes("shift.updated", before, AuditDetails.ReadShift(command, idShift, false), new[] { "paid" });
            new Log(0, idShift, null, ShiftLogOperation.Update, actor, DateTime.Now, changes).Insert(command);
            command.Parameters.Clear();
        }

        // Deletes shifts within the caller's business transaction.
        public static void DeleteShifts(MySqlCommand command, IEnumerable<int> shiftIds, int actor)
        {
            // Each shift is locked, its employee name and times are captured, then its pauses and
            // the shift row are deleted. A log row is written only when the shift DELETE removed a
            // row. The Deletion JSON keeps the captured values because the row itself is gone.
            if (actor <= 0) throw new ArgumentOutOfRangeException(nameof(actor));
            var ids = LockActivityShifts(command, shiftIds);
            foreach (int idShift in ids)
            {
                Newtonsoft.Json.Linq.JObject before = AuditDetails.ReadShiftDeletion(command, idShift);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@id", idShift);
                command.CommandText = "DELETE FROM shift_pause WHERE id_shift = @id";
                command.ExecuteNonQuery();
                command.CommandText = "DELETE FROM shift WHERE id_shift = @id";
                if (command.ExecuteNonQuery() > 0)
                    new Log(0, idShift, null, ShiftLogOperation.Delete, actor, DateTime.Now,
                        AuditDetails.Deletion("shift.deleted", before)).Insert(command);
            }
            command.Parameters.Clear();
        }

        /// <summary>
        /// Start is the shift's heure_arrivee and stays null for Unavailable entries.
        /// </summary>
        public class PaymentActionResult
        {
            public int IdShift { get; set; }
            public DateTime? Start { get; set; }
            public PaymentActionStatus Status { get; set; }
        }

        /// <summary>
        /// Updated means the state changed; Unchanged, already at the requested state; NotApproved,
        /// payment refused for an unapproved shift; Unavailable, the id is missing or belongs to
        /// another employee; Inconsistent, already at the requested state while some expense lines
        /// are not.
        /// </summary>
        public enum PaymentActionStatus
        {
            Updated,
            Unchanged,
            NotApproved,
            Unavailable,
            Inconsistent
        }

        /// <summary>
        /// Builds the JSON stored in shift_log.motif. Snapshots are read FOR UPDATE inside the
        /// caller's transaction, then turned into a compact diff or deletion record that carries
        /// the version field v = 1.
        /// </summary>
        public static class AuditDetails
        {
            /// <summary>
            /// Gives database values one JSON form so before and after snapshots compare reliably
            /// with DeepEquals. DBNull becomes JSON null. DateTime uses the invariant format with
            /// up to six fraction digits and trailing zeros dropped. TimeSpan uses the constant "c"
            /// format, so 7h30 becomes 07:30:00.
            /// </summary>
            private static Newtonsoft.Json.Linq.JToken Value(object value)
            {
                if (value == null || value == DBNull.Value) return Newtonsoft.Json.Linq.JValue.CreateNull();
                if (value is DateTime) return new Newtonsoft.Json.Linq.JValue(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFF", CultureInfo.InvariantCulture));
                if (value is TimeSpan) return new Newtonsoft.Json.Linq.JValue(((TimeSpan)value).ToString("c", CultureInfo.InvariantCulture));
                return Newtonsoft.Json.Linq.JToken.FromObject(value);
            }

            /// <summary>
            /// Runs the command's current query and returns its first row, keyed by column name or
            /// alias. No row throws "Shift not found.", which aborts the caller's operation.
            /// </summary>
            private static Newtonsoft.Json.Linq.JObject ReadRow(MySqlCommand command)
            {
                var values = new Newtonsoft.Json.Linq.JObject();
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read()) throw new InvalidOperationException("Shift not found.");
                    for (int i = 0; i < reader.FieldCount; i++) values[reader.GetName(i)] = Value(reader.GetValue(i));
                }
                return values;
            }

            public static Newtonsoft.Json.Linq.JObject ReadShift(MySqlCommand command, int idShift, bool includeAllocations = false)
            {
                if (command.Transaction == null) throw new InvalidOperationException("An active business transaction is required.");
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@id", idShift);
                command.CommandText = @"SELECT id_usager AS employee_id, id_projet AS project, id_appelservice AS service_call,
                    idtransaction AS reference, heure_arrivee AS start_datetime, heure_depart AS end_datetime,
                    heure_arrivee_original AS original_start_datetime, heure_depart_original AS original_end_datetime,
                    heure_regulier AS regular_time, heure_demi AS overtime_time, heure_double AS double_time,
                    latitude_arrivee AS start_latitude, longitude_arrivee AS start_longitude,
                    latitude_depart AS end_latitude, longitude_depart AS end_longitude, type AS work_context, note, hors_zone AS outside_zone,
                    idprojet_batiment AS building, depunched_by_system AS system_punch_out, approuver AS approved,
                    deja_transferer AS transferred, deja_payer AS paid, shift_offline AS offline
                    FROM shift WHERE id_shift = @id FOR UPDATE";
                var result = ReadRow(command);

                // @id stays bound from the first query and is reused here and for allocations.
                command.CommandText = "SELECT DISTINCT id_type_travail FROM type_travail_shift WHERE id_shift = @id ORDER BY id_type_travail";
                var types = new Newtonsoft.Json.Linq.JArray();
                using (MySqlDataReader reader = command.ExecuteReader())
                    while (reader.Read()) types.Add(Value(reader.GetValue(0)));
                result["work_type"] = types;

                if (includeAllocations)
                {
                    // Lines are ordered by detail id so two snapshots list them in the same order,
                    // and DeepEquals compares the arrays element by element.
                    command.CommandText = @"SELECT d.idcommande_poseur AS order_id, d.idlignetransaction AS transaction_line,
                        d.idtransactions_installation_detaille AS installation, d.quantite AS quantity, d.cout AS cost,
                        c.idtransaction AS reference, c.idfournisseurservice AS supplier, c.idtaux_horaire AS rate_id,
                        c.taux_horaire AS hourly_rate, c.debut_travaux AS period_start_datetime, c.fin_travaux AS period_end_datetime
                        FROM commande_poseur_detail d JOIN commande_poseur c ON c.idcommande_poseur = d.idcommande_poseur
                        WHERE d.idshift = @id ORDER BY d.idcommande_poseur_detail FOR UPDATE";
                    var allocations = new Newtonsoft.Json.Linq.JArray();
                    using (MySqlDataReader reader = command.ExecuteReader())
                        while (reader.Read()) {
                            var values = new Newtonsoft.Json.Linq.JObject();
                            for (int i = 0; i < reader.FieldCount; i++) values[reader.GetName(i)] = Value(reader.GetValue(i));
                            allocations.Add(values);
                        }
                    result["allocations"] = allocations;
                }
                command.Parameters.Clear();
                return result;
            }

            /// <summary>
            /// The LEFT JOIN keeps the row when the employee record is missing, giving a null
            /// employee_name. A missing shift still throws in ReadRow.
            /// </summary>
            public static Newtonsoft.Json.Linq.JObject ReadShiftDeletion(MySqlCommand command, int idShift)
            {
                if (command.Transaction == null) throw new InvalidOperationException("An active business transaction is required.");
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@id", idShift);
                command.CommandText = @"SELECT u.nomusager AS employee_name, s.heure_arrivee AS start_datetime,
                    s.heure_depart AS end_datetime FROM shift s LEFT JOIN usager u ON u.id = s.id_usager
                    WHERE s.id_shift = @id FOR UPDATE";
                var result = ReadRow(command);
                command.Parameters.Clear();
                return result;
            }

            /// <summary>
            /// Uses the same start_datetime and end_datetime keys and formatting as the shift
            /// snapshots. An open pause has a null end.
            /// </summary>
            public static Newtonsoft.Json.Linq.JObject PauseValues(Pause pause)
            {
                return new Newtonsoft.Json.Linq.JObject { ["start_datetime"] = Value(pause.StartTime), ["end_datetime"] = Value(pause.EndTime) };
            }

            /// <summary>
            /// Compares every field present in before.
            /// </summary>
            public static string Changes(string key, Newtonsoft.Json.Linq.JObject before, Newtonsoft.Json.Linq.JObject after)
            {
                return Changes(key, before, after, before.Properties().Select(field => field.Name));
            }

            /// <summary>
            /// Lists only fields that are in both before and fields and whose values differ; fields
            /// present only in after are ignored. Example: before paid true, after paid false,
            /// fields ["paid"] gives
            /// {"v":1,"key":"shift.updated","changes":[{"field":"paid","old":true,"new":false}]}.
            /// No difference returns null, which the log stores as NULL.
            /// </summary>
            public static string Changes(string key, Newtonsoft.Json.Linq.JObject before, Newtonsoft.Json.Linq.JObject after, IEnumerable<string> fields)
            {
                if (fields == null) throw new ArgumentNullException(nameof(fields));
                var restricted = new HashSet<string>(fields, StringComparer.Ordinal);
                var changed = new Newtonsoft.Json.Linq.JArray();
                foreach (var field in before.Properties()) if (restricted.Contains(field.Name) && !Newtonsoft.Json.Linq.JToken.DeepEquals(field.Value, after[field.Name]))
                    changed.Add(new Newtonsoft.Json.Linq.JObject { ["field"] = field.Name, ["old"] = field.Value.DeepClone(), ["new"] = after[field.Name].DeepClone() });
                return changed.Count == 0 ? null : new Newtonsoft.Json.Linq.JObject { ["v"] = 1, ["key"] = key, ["changes"] = changed }.ToString(Newtonsoft.Json.Formatting.None);
            }

            public static string Deletion(string key, Newtonsoft.Json.Linq.JObject values)
            {
                // Keeps the whole snapshot under values, since a deleted row cannot be read again
                // later.
                return new Newtonsoft.Json.Linq.JObject { ["v"] = 1, ["key"] = key, ["values"] = values }.ToString(Newtonsoft.Json.Formatting.None);
            }
        }

        /// <summary>
        /// shift_log.operation stores these numbers and GetOperationName reads them back, so
        /// existing members must keep their values.
        /// </summary>
        public enum ShiftLogOperation
        {
            Create = 1,
            Update = 2,
            Delete = 3,
            PunchIn = 4,
            PunchOut = 5,
            PauseCreate = 6,
            PauseUpdate = 7,
            PauseDelete = 8,
            Approve = 9,
            Unapprove = 10,
            Transfer = 11,
            Pay = 12,
            SystemUpdate = 13
        }

        /// <summary>
        /// One shift_log row. IdPause is set for pause operations and IdUsager holds the acting
        /// user.
        /// </summary>
        public class Log
        {
            public long IdLog { get; set; }
            public int IdShift { get; set; }
            public int? IdPause { get; set; }
            public ShiftLogOperation Operation { get; set; }
            public int? IdUsager { get; set; }
            public DateTime DateOperation { get; set; }
            public string Motif { get; set; }
            public string NomUsager { get; set; }

            public Log() { }

            public Log(long idLog, int idShift, int? idPause, ShiftLogOperation operation,
                       int? idUsager, DateTime dateOperation, string motif)
            {
                IdLog = idLog;
                IdShift = idShift;
                IdPause = idPause;
                Operation = operation;
                IdUsager = idUsager;
                DateOperation = dateOperation;
                Motif = motif;
            }

            /// <summary>
            /// Validates the entry, then inserts it with a new command on the caller's open
            /// connection and transaction, leaving the caller's CommandText and parameters
            /// untouched. It stores and returns the generated id; any IdLog given to the
            /// constructor is overwritten. NomUsager is not written.
            /// </summary>
            public long Insert(MySqlCommand command)
            {
                if (command == null) throw new ArgumentNullException(nameof(command));
                // The connection must already be open; this method never opens or closes it.
                if (command.Connection == null || command.Connection.State != ConnectionState.Open) throw new InvalidOperationException("An open caller-owned connection is required.");
                if (IdShift <= 0) throw new ArgumentOutOfRangeException(nameof(IdShift));
                if (IdPause.HasValue && IdPause.Value <= 0) throw new ArgumentOutOfRangeException(nameof(IdPause));
                if (IdUsager.HasValue && IdUsager.Value <= 0) throw new ArgumentOutOfRangeException(nameof(IdUsager));
                // Rejects a number cast to the enum that has no named member.
                if (!Enum.IsDefined(typeof(ShiftLogOperation), Operation)) throw new ArgumentOutOfRangeException(nameof(Operation));
                using (MySqlCommand insertCommand = command.Connection.CreateCommand())
                {
                    // Sharing the caller's transaction makes the log row commit or roll back with
                    // the change it records.
                    insertCommand.Transaction = command.Transaction;
                    insertCommand.CommandTimeout = command.CommandTimeout;
                    insertCommand.CommandText = @"INSERT INTO shift_log (id_shift, idpause, operation, id_usager, date_operation, motif)
                        VALUES (@id_shift, @idpause, @operation, @id_usager, @date_operation, @motif)";
                    insertCommand.Parameters.Add("@id_shift", MySqlDbType.Int32).Value = IdShift;
                    insertCommand.Parameters.Add("@idpause", MySqlDbType.Int32).Value = (object)IdPause ?? DBNull.Value;
                    insertCommand.Parameters.Add("@operation", MySqlDbType.Byte).Value = (int)Operation;
                    insertCommand.Parameters.Add("@id_usager", MySqlDbType.Int32).Value = (object)IdUsager ?? DBNull.Value;
                    insertCommand.Parameters.Add("@date_operation", MySqlDbType.DateTime).Value = DateOperation;
                    insertCommand.Parameters.Add("@motif", MySqlDbType.Text).Value = (object)Motif ?? DBNull.Value;
                    insertCommand.ExecuteNonQuery();
                    IdLog = insertCommand.LastInsertedId;
                    return IdLog;
                }
            }

            /// <summary>
            /// Values without a named case fall to default and show their number: 42 in English
            /// gives "Unknown operation (42)".
            /// </summary>
            public static string GetOperationName(ShiftLogOperation operation, bool isEnglish)
            {
                switch (operation)
                {
                    case ShiftLogOperation.Create: return isEnglish ? "Creation" : "Création";
                    case ShiftLogOperation.Update: return isEnglish ? "Update" : "Modification";
                    case ShiftLogOperation.Delete: return isEnglish ? "Deletion" : "Suppression";
                    case ShiftLogOperation.PunchIn: return isEnglish ? "Punch in" : "Pointage d'arrivée";
                    case ShiftLogOperation.PunchOut: return isEnglish ? "Punch out" : "Pointage de départ";
                    case ShiftLogOperation.PauseCreate: return isEnglish ? "Break created" : "Création de pause";
                    case ShiftLogOperation.PauseUpdate: return isEnglish ? "Break updated" : "Modification de pause";
                    case ShiftLogOperation.PauseDelete: return isEnglish ? "Break deleted" : "Suppression de pause";
                    case ShiftLogOperation.Approve: return isEnglish ? "Approval" : "Approbation";
                    case ShiftLogOperation.Unapprove: return isEnglish ? "Unapproval" : "Retrait de l'approbation";
                    case ShiftLogOperation.Transfer: return isEnglish ? "Transfer" : "Transfert";
                    case ShiftLogOperation.Pay: return isEnglish ? "Payment" : "Paiement";
                    case ShiftLogOperation.SystemUpdate: return isEnglish ? "Automatic update" : "Modification automatique";
                    default: return (isEnglish ? "Unknown operation" : "Opération inconnue") + " (" + ((int)operation).ToString(CultureInfo.InvariantCulture) + ")";
                }
            }
        }

        // Classe interne pour représenter une pause
        public class Pause
        {
            /// <summary>
            /// Id is 0 until a row is inserted; Insert relies on this to avoid inserting twice.
            /// </summary>
            public int Id { get; set; }
            public int ShiftId { get; set; }
            public DateTime StartTime { get; set; }
            /// <summary>
            /// A null EndTime means the pause is still open.
            /// </summary>
            public DateTime? EndTime { get; set; }

            public Pause() { }

            public Pause(int id, int shiftid, DateTime starttime, DateTime? endtime = null)
            {
                Id = id;
                ShiftId = shiftid;
                StartTime = starttime;
                EndTime = endtime;
            }
            /// <summary>
            /// Inserts only start_time, on its own connection, and only while Id is still 0. Once
            /// the generated id is stored, another call does nothing.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address))
                {
                    MySqlCommand Cmd = cn.MySqlCommande;
                    if (this.Id == 0)
                    {
                        Cmd.Parameters.Add("@shift_id", MySqlDbType.Int32).Value = ShiftId;
                        Cmd.Parameters.Add("@start_time", MySqlDbType.DateTime).Value = StartTime;
                        Cmd.CommandText = "INSERT INTO shift_pause (id_shift, start_time ) VALUES (@shift_id, @start_time)";
                        Cmd.Connection.Open();
                        Cmd.ExecuteNonQuery();
                        this.Id = (int)Cmd.LastInsertedId;
                        Cmd.Connection.Close();
                        Cmd.Parameters.Clear();

                    }
                }
            }

            /// <summary>
            /// Only closes the pause: writes end_time when Id is set and EndTime has a value;
            /// otherwise it does nothing.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address))
                {
                    MySqlCommand Cmd = cn.MySqlCommande;

                    if (this.Id != 0 && this.EndTime.HasValue)
                    {
                        Cmd.Parameters.Add("@idpause", MySqlDbType.Int32).Value = this.Id;
                        Cmd.Parameters.Add("@end_time", MySqlDbType.DateTime).Value = EndTime.Value;
                        Cmd.CommandText = "UPDATE shift_pause SET end_time = @end_time WHERE idpause = @idpause";

                        // Ouvrir la connexion et exécuter la commande
                        Cmd.Connection.Open();
                        Cmd.ExecuteNonQuery();
                        Cmd.Connection.Close();
                        Cmd.Parameters.Clear();
                    }
                }
            }

            /// <summary>
            /// Deletes the listed pause ids without using this instance. The ids are joined into
            /// the IN list, and an empty list gives "IN ()", which MySQL rejects.
            /// </summary>
            public void Delete(List<int> idPauses, string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address))
                {
                    MySqlCommand Cmd = cn.MySqlCommande;

                    //supprimer les pauses

                    Cmd.CommandText = "DELETE FROM shift_pause WHERE idpause IN (";
                    string ids = string.Join(",", idPauses); // Transforme la liste en chaîne "1, 2, 3"
                    Cmd.CommandText += ids + ")";
                    // Ouvrir la connexion et exécuter la commande
                    Cmd.Connection.Open();
                    Cmd.ExecuteNonQuery();
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Always inserts, even when Id is already set, and overwrites Id with the new row's
            /// id.
            /// </summary>
            public void InsertPause(int shiftId, DateTime startTime, DateTime? endTime = null, string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cn.MySqlCommande;

                    // Ajouter les paramètres
                    cmd.Parameters.Add("@shift_id", MySqlDbType.Int32).Value = shiftId;
                    cmd.Parameters.Add("@start_time", MySqlDbType.DateTime).Value = startTime;

                    // Si endTime est fourni, l'insérer, sinon insérer uniquement start_time
                    if (endTime.HasValue)
                    {
                        cmd.Parameters.Add("@end_time", MySqlDbType.DateTime).Value = endTime.Value;
                        cmd.CommandText = @"INSERT INTO shift_pause (id_shift,start_time, end_time) VALUES (@shift_id, @start_time, @end_time)";
                    }
                    else
                    {
                        cmd.CommandText = @"INSERT INTO shift_pause (id_shift, start_time) VALUES (@shift_id, @start_time)";
                    }

                    // Exécuter la commande
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();

                    this.Id = (int)cmd.LastInsertedId;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Form used by InsertShift: it runs on the caller's command and transaction, clears
            /// parameters before and after, and returns the new id, which it also stores in Id.
            /// </summary>
            public int InsertPause(MySqlCommand commande, int shiftId, DateTime startTime, DateTime? endTime = null)
            {
                commande.Parameters.Clear();

                // Ajouter les paramètres
                commande.Parameters.Add("@shift_id", MySqlDbType.Int32).Value = shiftId;
                commande.Parameters.Add("@start_time", MySqlDbType.DateTime).Value = startTime;
                // Si endTime est fourni, l'insérer, sinon insérer uniquement start_time
                if (endTime.HasValue)
                {
                    commande.Parameters.Add("@end_time", MySqlDbType.DateTime).Value = endTime.Value;
                    commande.CommandText = @"INSERT INTO shift_pause (id_shift,start_time, end_time) VALUES (@shift_id, @start_time, @end_time)";
                }
                else
                {
                    commande.CommandText = @"INSERT INTO shift_pause (id_shift, start_time) VALUES (@shift_id, @start_time)";
                }

                // Exécuter la commande
                commande.ExecuteNonQuery();
                this.Id = (int)commande.LastInsertedId;
                commande.Parameters.Clear();
                return Id;
            }

            // Update des heures pour Validation
            public void UpdatePauseRows(string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Connection.Open();
                    UpdatePauseRows(commande);

                }
            }

            /// <summary>
            /// Writes both times by Id. A null EndTime writes NULL and so clears the stored end.
            /// </summary>
            public void UpdatePauseRows(MySqlCommand commande)
            {
                commande.Parameters.Clear();
                commande.Parameters.Add("@idpause", MySqlDbType.Int32).Value = this.Id;
                commande.Parameters.Add("@start_time", MySqlDbType.DateTime).Value = this.StartTime;
                commande.Parameters.Add("@end_time", MySqlDbType.DateTime).Value = EndTime.HasValue ? (object)EndTime.Value : DBNull.Value;
                commande.CommandText = @"UPDATE shift_pause SET start_time = @start_time, end_time = @end_time WHERE idpause = @idpause";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }


        }

        // Classe interne pour Emplacement_Punch
        public class EmplacementPunch
        {
            /// <summary>
            /// Punch location. Its nested classes hold the location's coordinates and its user
            /// assignments.
            /// </summary>
            public int IdEmplacementPunch { get; set; }
            public string Nom { get; set; }
            public bool Selectionner { get; set; }
            public bool SelectionnerOriginale { get; set; }

            public EmplacementPunch(int id, string nom)
            {
                IdEmplacementPunch = id;
                Nom = nom;
            }

            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = this.Nom;
                commande.CommandText = "INSERT INTO emplacement_punch VALUES(null,@nom);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                this.IdEmplacementPunch = Convert.ToInt32(commande.LastInsertedId);
            }

            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdEmplacementPunch;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = this.Nom;
                commande.CommandText = "UPDATE emplacement_punch SET nom=@nom WHERE idemplacement_punch = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdEmplacementPunch;
                // Three statements in one CommandText remove the location, its user links and its
                // coordinates in a single call.
                commande.CommandText = "delete from emplacement_punch WHERE idemplacement_punch = @id;delete from emplacement_punch_usager WHERE idemplacement_punch = @id;delete from emplacement_punch_geolocalisation where idemplacement_punch = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            // Classe interne pour Emplacement_Punch_Geolocalisation
            public class Geolocalisation
            {
                public int IdGeolocalisation { get; set; }
                public int IdEmplacementPunch { get; set; }
                public decimal Longitude { get; set; }
                public decimal Latitude { get; set; }

                /// <summary>
                /// Note the argument order: longitude comes before latitude.
                /// </summary>
                public Geolocalisation(int idgeoloc, int idemplacement_punch, decimal longitude, decimal latitude)
                {
                    IdGeolocalisation = idgeoloc;
                    IdEmplacementPunch = idemplacement_punch;
                    Longitude = longitude;
                    Latitude = latitude;
                }

                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idemplacement_punch", MySqlDbType.Int32).Value = IdEmplacementPunch;
                    commande.Parameters.Add("@long", MySqlDbType.Decimal).Value = Longitude;
                    commande.Parameters.Add("@lat", MySqlDbType.Decimal).Value = Latitude;
                    commande.CommandText = "INSERT INTO emplacement_punch_geolocalisation VALUES(null,@idemplacement_punch,@long,@lat);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    this.IdGeolocalisation = Convert.ToInt32(commande.LastInsertedId);
                }
                /// <summary>
                /// Removes every coordinate row of one location by its id.
                /// </summary>
                public static void DeleteGeolocalisationParIdEmplacementPunch(MySqlCommand commande, int idemplacement_punch)
                {
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idemplacement_punch;
                    commande.CommandText = "delete from emplacement_punch_geolocalisation where idemplacement_punch = @id;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }

            public class EmplacementPunchUsager
            {
                public int IdEmplacementPunch { get; set; }
                public int IdUsager { get; set; }

                public EmplacementPunchUsager(int idemplacement, int idusager)
                {
                    this.IdEmplacementPunch = idemplacement;
                    IdUsager = idusager;
                }

                /// <summary>
                /// Positional insert of the pair: location id, then user id.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idemplacement", MySqlDbType.Int32).Value = this.IdEmplacementPunch;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = this.IdUsager;
                    commande.CommandText = "INSERT INTO emplacement_punch_usager VALUES(@idemplacement,@idusager);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idemplacement", MySqlDbType.Int32).Value = this.IdEmplacementPunch;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = this.IdUsager;
                    commande.CommandText = "delete from emplacement_punch_usager WHERE idemplacement_punch = @idemplacement and idusager = @idusager;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Static form of Delete for when only the two ids are at hand.
                /// </summary>
                public static void DeleteEmplacementPunchUsager(MySqlCommand commande, int idemplacementpunch, int idusager)
                {
                    commande.Parameters.Add("@idemplacement", MySqlDbType.Int32).Value = idemplacementpunch;
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idusager;
                    commande.CommandText = "delete from emplacement_punch_usager WHERE idemplacement_punch = @idemplacement and idusager = @idusager;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }
        }
    }
}
