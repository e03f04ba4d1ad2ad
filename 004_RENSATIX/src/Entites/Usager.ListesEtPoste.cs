/*
 * Reads user rows from the usager table into Usager objects, and writes the poste and email
 * signature template columns for chosen users. The list readers call nouvelleConnexion to set up
 * the shared static connexion and run a SELECT * with a filter. Each row becomes a Usager by
 * column position, MapAdditionalFields then reads from the same row, and Fermer closes the
 * connection at the end. The writers instead build their own Connexion from the database and
 * adresseIP arguments. Inside a transaction they lock the target rows with SELECT ... FOR UPDATE
 * and then run the UPDATE with the same conditions, so the rows cannot change between the check
 * and the write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Usager
    {
        /// <summary>
        /// Returns non-template users with Id above zero, ordered by nomusager. With the default
        /// false, rows whose usagercomptoir is not 0 are left out; passing true keeps them. An
        /// empty result gives an empty list, never null.
        /// </summary>
        public static List<Usager> GetListeUsagers(Boolean avecUsagerComptoir = false)
        {
            List<Usager> ListeU = new List<Usager>();

            // Prepares the shared static connexion, whose Commande receives the query text next
            // and runs it through ExecuteReader, so these steps must stay in this order.
            nouvelleConnexion();

            if (!avecUsagerComptoir)
                connexion.Commande.CommandText = "SELECT * FROM usager WHERE Modele=0 and usagercomptoir = 0 AND Id > 0 ORDER BY nomusager";
            else
                connexion.Commande.CommandText = "SELECT * FROM usager WHERE Modele=0 AND Id > 0 ORDER BY nomusager";
            var liste = connexion.ExecuteReader();



            while (liste.Read())
            {
                // Columns are read by position, so this mapping depends on the column order that
                // SELECT * returns for the usager table; adding or moving a column shifts every
                // later read. The same block is repeated in the other three list readers and must
                // be changed in all of them together.
                int id = liste.GetInt32(0);
                string nomUsager = liste.GetString(1);
                int idSuccursale = liste.GetInt32(2);
                string nom = liste.GetString(3);
                string prenom = liste.GetString(4);
                // Flag columns are read as 16-bit integers and turned into bool: 0 gives false,
                // any other value gives true.
                Boolean actif = Convert.ToBoolean(liste.GetInt16(5));
                Boolean modele = Convert.ToBoolean(liste.GetInt16(6));
                string noVendeur = liste.GetString(7);
                double taux = liste.GetDouble(8);
                int menuParDefaut = liste.GetInt32(9);
                string courriel = liste.GetString(10);
                string commentaires = liste.GetString(11);
                string motDePasse = liste.GetString(12);
                Boolean estEquipe = liste.GetBoolean(13);
                int langue = liste.GetInt32(14);
                Boolean commissionAppliqueA = liste.GetBoolean(15);
                Boolean usagerAcomba = Convert.ToBoolean(liste.GetInt16(16));
                Boolean usagerComptoir = Convert.ToBoolean(liste.GetInt16(17));
                int idModele = liste.GetInt32(18);
                Boolean couponCaisse = Convert.ToBoolean(liste.GetInt16(19));
                string impCouponCaisse = liste.GetString(20);
                int idFs = liste.GetInt32(21);
                string impEtiExpedition = liste.GetString(22);
                Int16 nbreInstance = liste.GetInt16(23);
                string impRecuDefault = liste.GetString(24);

                string motDePasseCourriel = liste.GetString(26);
                // Casting a number to an enum does not check it, so a stored value with no
                // matching member is kept as that raw number.
                PlatformeCourriel platformeCourriel = (PlatformeCourriel)liste.GetInt16(27);
                string pin = liste.GetString(28);
                Visibilite visibilite = (Visibilite)liste.GetInt16(29);
                License lic = (License)liste.GetInt16(30);
                TypeEmploye typeEmploye = (TypeEmploye)liste.GetInt16(31);
                // Only columns 32 to 35 are tested with IsDBNull; the other columns go straight to
                // typed getters, which throw when the stored value is NULL.
                TimeSpan? rappelPoinconApresDebutTravail = liste.IsDBNull(32) ? (TimeSpan?)null : liste.GetTimeSpan(32);
                TimeSpan? depoinconApresDebutTravail = liste.IsDBNull(33) ? (TimeSpan?)null : liste.GetTimeSpan(33);
                TimeSpan? depoinconHeureJournee = liste.IsDBNull(34) ? (TimeSpan?)null : liste.GetTimeSpan(34);
                string totpSecretKey = liste.IsDBNull(35) ? null : liste.GetString(35);
                bool totpValidated = Convert.ToBoolean(liste.GetInt16(36));

                // menuParDefaut is read as an int and cast to DefaultMenu only here, while the
                // other enum columns are read as Int16 above.
                var usager = new Usager(id, nomUsager, idSuccursale, nom, prenom, actif, modele, noVendeur, taux, (DefaultMenu)menuParDefaut, courriel, commentaires, motDePasse, estEquipe, langue,
                                     commissionAppliqueA, usagerAcomba, usagerComptoir, idModele, couponCaisse, impCouponCaisse, idFs, impEtiExpedition, nbreInstance,
                                     impRecuDefault, motDePasseCourriel, platformeCourriel, pin,
                                     visibilite, lic, typeEmploye,
                                     rappelPoinconApresDebutTravail, depoinconApresDebutTravail, depoinconHeureJournee,
                                     totpSecretKey, totpValidated);

                // Called after the constructor while the reader is still on the current row, so it
                // can read more columns of that row before Read moves on.
                MapAdditionalFields(usager, liste);

                ListeU.Add(usager);
            }

            // The shared connection is closed only after the loop, because the reader depends on
            // it until its last row has been read.
            connexion.Fermer();
            return ListeU;
        }

        /// <summary>
        /// Liste des utilisateurs ACTIFS uniquement (Actif = 1, non modèles).
        /// </summary>
        public static List<Usager> GetListeUsagersActifs()
        {
            // Uses the same row mapping as GetListeUsagers, but the filter keeps only Actif = 1
            // and ignores usagercomptoir, so counter users are included.
            var ListeU = new List<Usager>();

            nouvelleConnexion();

            // Filtre sur Actif = 1
            connexion.Commande.CommandText =
                "SELECT * FROM usager WHERE Modele = 0 AND Id > 0 AND Actif = 1 ORDER BY NomUsager";

            var liste = connexion.ExecuteReader();

            while (liste.Read())
            {
                int id = liste.GetInt32(0);
                string nomUsager = liste.GetString(1);
                int idSuccursale = liste.GetInt32(2);
                string nom = liste.GetString(3);
                string prenom = liste.GetString(4);
                Boolean actif = Convert.ToBoolean(liste.GetInt16(5));
                Boolean modele = Convert.ToBoolean(liste.GetInt16(6));
                string noVendeur = liste.GetString(7);
                double taux = liste.GetDouble(8);
                int menuParDefaut = liste.GetInt32(9);
                string courriel = liste.GetString(10);
                string commentaires = liste.GetString(11);
                string motDePasse = liste.GetString(12);
                Boolean estEquipe = liste.GetBoolean(13);
                int langue = liste.GetInt32(14);
                Boolean commissionAppliqueA = liste.GetBoolean(15);
                Boolean usagerAcomba = Convert.ToBoolean(liste.GetInt16(16));
                Boolean usagerComptoir = Convert.ToBoolean(liste.GetInt16(17));
                int idModele = liste.GetInt32(18);
                Boolean couponCaisse = Convert.ToBoolean(liste.GetInt16(19));
                string impCouponCaisse = liste.GetString(20);
                int idFs = liste.GetInt32(21);
                string impEtiExpedition = liste.GetString(22);
                Int16 nbreInstance = liste.GetInt16(23);
                string impRecuDefault = liste.GetString(24);

                string motDePasseCourriel = liste.GetString(26);
                PlatformeCourriel platformeCourriel = (PlatformeCourriel)liste.GetInt16(27);
                string pin = liste.GetString(28);
                Visibilite visibilite = (Visibilite)liste.GetInt16(29);
                License lic = (License)liste.GetInt16(30);
                TypeEmploye typeEmploye = (TypeEmploye)liste.GetInt16(31);
                TimeSpan? rappelPoinconApresDebutTravail = liste.IsDBNull(32) ? (TimeSpan?)null : liste.GetTimeSpan(32);
                TimeSpan? depoinconApresDebutTravail = liste.IsDBNull(33) ? (TimeSpan?)null : liste.GetTimeSpan(33);
                TimeSpan? depoinconHeureJournee = liste.IsDBNull(34) ? (TimeSpan?)null : liste.GetTimeSpan(34);
                string totpSecretKey = liste.IsDBNull(35) ? null : liste.GetString(35);
                bool totpValidated = Convert.ToBoolean(liste.GetInt16(36));

                var usager = new Usager(id, nomUsager, idSuccursale, nom, prenom, actif, modele, noVendeur, taux, (DefaultMenu)menuParDefaut, courriel, commentaires, motDePasse, estEquipe, langue,
                                     commissionAppliqueA, usagerAcomba, usagerComptoir, idModele, couponCaisse, impCouponCaisse, idFs, impEtiExpedition, nbreInstance,
                                     impRecuDefault, motDePasseCourriel, platformeCourriel, pin,
                                     visibilite, lic, typeEmploye,
                                     rappelPoinconApresDebutTravail, depoinconApresDebutTravail, depoinconHeureJournee,
                                     totpSecretKey, totpValidated);

                MapAdditionalFields(usager, liste);


                ListeU.Add(usager);
            }

            connexion.Fermer();
            return ListeU;
        }

        /// <summary>
        /// Sets or clears the poste of one active, non-template user and reports whether a row
        /// matched. Unlike SetUsersPoste, bad input returns false instead of throwing, a blank
        /// title clears the column, and team rows are not excluded.
        /// </summary>
        public static bool UpdatePoste(int userId, string poste, string database = null, string adresseIP = null)
        {
            // Blank or whitespace-only input becomes null, which means the column is cleared; any
            // other text is trimmed, so "  Vendeur " is stored as "Vendeur".
            poste = string.IsNullOrWhiteSpace(poste) ? null : poste.Trim();
            // The 255 limit is checked after trimming and matches the VarChar size of @poste.
            // Because && binds tighter than ||, a null poste skips the length test.
            if (userId <= 0 || poste != null && poste.Length > 255)
                return false;

            // This local connexion shadows the shared static one, so the readers' connection is
            // not touched; the using block disposes it on every return path.
            using (var connexion = new Connexion(database, adresseIP, true))
            {
                var command = connexion.MySqlCommande;
                command.Parameters.Add("@id", MySqlDbType.Int32).Value = userId;
                // A null poste is sent as DBNull.Value, so the UPDATE writes SQL NULL and clears
                // the column.
                command.Parameters.Add("@poste", MySqlDbType.VarChar, 255).Value = (object)poste ?? DBNull.Value;

                // Both parameters are added before the connection opens, and both statements below
                // reuse them on the same command object.
                command.Connection.Open();
                using (var transaction = command.Connection.BeginTransaction())
                {
                    command.Transaction = transaction;
                    // Locks the row for the rest of the transaction, so it cannot become inactive
                    // or a template between this check and the UPDATE.
                    command.CommandText = "SELECT id FROM usager WHERE id = @id AND actif = 1 AND modele = 0 FOR UPDATE;";
                    // When no row matches, the method returns false without Commit; disposing the
                    // uncommitted transaction rolls it back and releases the lock.
                    if (command.ExecuteScalar() == null)
                        return false;

                    // Repeats the locking conditions, so exactly the row that was checked and held
                    // gets updated; Commit then makes the change visible and releases the lock.
                    command.CommandText = "UPDATE usager SET poste = @poste WHERE id = @id AND actif = 1 AND modele = 0;";
                    command.ExecuteNonQuery();
                    transaction.Commit();
                    return true;
                }
            }
        }

        /// <summary>
        /// Applies one normalized title, in a single transaction with company
        /// context, to active, non-template, non-team user rows only.
        /// </summary>
        public static List<int> SetUsersPoste(IEnumerable<int> userIds, string poste, string database, string adresseIP)
        {
            // Duplicates are removed first, so [7, 3, 7] becomes [7, 3] and each id gets one
            // placeholder. A null sequence becomes empty and is rejected just below.
            var ids = (userIds ?? Enumerable.Empty<int>()).Distinct().ToList();
            poste = poste?.Trim();
            // Any id of zero or less rejects the whole call, unlike SetEmailSignatureTemplate,
            // which drops such ids without error.
            if (ids.Count == 0 || ids.Any(id => id <= 0))
                throw new ArgumentException("At least one valid user ID is required.", nameof(userIds));
            // Here a blank title is an error rather than a request to clear the column, so @poste
            // is never NULL in the queries below.
            if (string.IsNullOrWhiteSpace(poste) || poste.Length > 255)
                throw new ArgumentException("A title of 1 to 255 characters is required.", nameof(poste));
            if (string.IsNullOrWhiteSpace(database) || string.IsNullOrWhiteSpace(adresseIP))
                throw new ArgumentException("The company database context is required.");

            using (var connexion = new Connexion(database, adresseIP, true))
            {
                var command = connexion.MySqlCommande;
                var placeholders = new List<string>();
                // Builds one named parameter per id (@user0, @user1 and so on) so the IN list
                // stays parameterized. For [7, 3] the list reads @user0,@user1 with the values 7
                // and 3.
                for (int i = 0; i < ids.Count; i++)
                {
                    string parameter = "@user" + i;
                    placeholders.Add(parameter);
                    command.Parameters.Add(parameter, MySqlDbType.Int32).Value = ids[i];
                }

                // The VarChar size of 255 matches the length check made on the trimmed title
                // above.
                command.Parameters.Add("@poste", MySqlDbType.VarChar, 255).Value = poste;
                // Shared by the SELECT and the UPDATE, so both statements touch the same rows. The
                // <=> operator is null-safe equality, so a NULL poste counts as different and gets
                // updated. BINARY makes the comparison byte-exact, so "vendeur" is replaced by
                // "Vendeur", while a row already holding "Vendeur" is skipped.
                string eligibilityWhere =
                    $" WHERE id IN ({string.Join(",", placeholders)})" +
                    " AND actif = 1 AND modele = 0 AND estequipe = 0" +
                    " AND NOT (BINARY poste <=> BINARY @poste)";

                command.Connection.Open();
                using (var transaction = command.Connection.BeginTransaction())
                {
                    command.Transaction = transaction;
                    try
                    {
                        var eligibleIds = new List<int>();
                        // Locks and collects the eligible ids. Ids that are inactive, templates,
                        // teams, missing or already carrying this exact title are left out, so the
                        // list may be empty.
                        command.CommandText = "SELECT id FROM usager" + eligibilityWhere + " FOR UPDATE;";
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read()) eligibleIds.Add(reader.GetInt32(0));
                        }

                        command.CommandText = "UPDATE usager SET poste = @poste" + eligibilityWhere + ";";
                        int updated = command.ExecuteNonQuery();
                        // The WHERE clause already excludes rows whose title would not change, so
                        // the affected count equals the locked count whether the server reports
                        // found or changed rows. Any other count aborts through the catch below.
                        if (updated != eligibleIds.Count)
                            throw new InvalidOperationException("The updated user count did not match the locked rows.");

                        transaction.Commit();
                        // The returned ids are the rows actually changed, which can be fewer than
                        // requested; an empty list means nothing was written.
                        return eligibleIds;
                    }
                    catch
                    {
                        // Rolls back every change and releases the locks, then rethrows the
                        // original exception to the caller.
                        transaction.Rollback();
                        throw;
                    }
                    finally
                    {
                        // Runs after either Commit or the rethrow, and removes the @user and
                        // @poste parameters from the command object.
                        command.Parameters.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the template of several users in one transaction, or clears it when
        /// emailSignatureTemplateId is null, all or nothing. It returns false and changes nothing
        /// if the template is missing or any listed user is not active and non-template. Database
        /// errors are rethrown after a rollback.
        /// </summary>
        public static bool SetEmailSignatureTemplate(
            IEnumerable<int> userIds, int? emailSignatureTemplateId,
            string database = null, string adresseIP = null)
        {
            // Ids of zero or less are dropped and duplicates merged, so [5, 5, -1, 9] becomes [5,
            // 9]. If nothing remains, false is returned before any connection is made.
            var normalized = (userIds ?? Enumerable.Empty<int>()).Where(id => id > 0).Distinct().ToList();
            if (normalized.Count == 0) return false;
            using (var connexion = new Connexion(database, adresseIP, true))
            {
                var command = connexion.MySqlCommande;
                command.Connection.Open();
                using (var transaction = command.Connection.BeginTransaction())
                {
                    command.Transaction = transaction;
                    try
                    {
                        // The template row is locked first so it stays in place while users are
                        // pointed at it; a null id skips this check.
                        if (emailSignatureTemplateId.HasValue)
                        {
                            command.Parameters.Add("@templateId", MySqlDbType.Int32).Value = emailSignatureTemplateId.Value;
                            command.CommandText = "SELECT id FROM email_signature_template WHERE id = @templateId FOR UPDATE;";
                            // Rolls back explicitly and returns. No exception is thrown, so the
                            // catch block does not run, but finally still clears the parameters.
                            if (command.ExecuteScalar() == null) { transaction.Rollback(); return false; }
                        }
                        var parameters = new List<string>();
                        for (int i = 0; i < normalized.Count; i++)
                        {
                            string parameter = "@user" + i;
                            parameters.Add(parameter);
                            command.Parameters.Add(parameter, MySqlDbType.Int32).Value = normalized[i];
                        }
                        string inList = string.Join(",", parameters);
                        // Counts the rows locked for the requested ids, which shows whether every
                        // one of them qualifies.
                        command.CommandText = $"SELECT id FROM usager WHERE id IN ({inList}) AND actif = 1 AND modele = 0 FOR UPDATE;";
                        int locked = 0;
                        using (var reader = command.ExecuteReader()) while (reader.Read()) locked++;
                        // With [5, 9] where 9 is inactive, only 1 row is locked against 2
                        // requested, so the call returns false and neither user changes.
                        if (locked != normalized.Count) { transaction.Rollback(); return false; }
                        // A null template id is sent as DBNull so the column is cleared. The
                        // earlier @templateId parameter stays on the command but this statement
                        // does not use it.
                        command.Parameters.Add("@emailSignatureTemplateId", MySqlDbType.Int32).Value =
                            emailSignatureTemplateId.HasValue ? (object)emailSignatureTemplateId.Value : DBNull.Value;
                        // Repeats the conditions of the locking SELECT. Every requested row is
                        // already locked and checked, so the update covers all of them.
                        command.CommandText = $"UPDATE usager SET email_signature_template_id = @emailSignatureTemplateId WHERE id IN ({inList}) AND actif = 1 AND modele = 0;";
                        command.ExecuteNonQuery();
                        transaction.Commit();
                        return true;
                    }
                    catch
                    {
                        transaction.Rollback();
                        throw;
                    }
                    finally
                    {
                        command.Parameters.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Returns active users with a non-empty novendeur. The filter tests neither Modele nor Id
        /// and has no ORDER BY, so template rows with a seller number can appear, and rows come in
        /// whatever order the server returns.
        /// </summary>
        public static List<Usager> GetListeUsagersVendeur()
        {
            List<Usager> ListeU = new List<Usager>();

            nouvelleConnexion();
            connexion.Commande.CommandText = "SELECT * FROM usager WHERE novendeur <> '' and actif = 1;";
            var liste = connexion.ExecuteReader();

            while (liste.Read())
            {
                int id = liste.GetInt32(0);
                string nomUsager = liste.GetString(1);
                int idSuccursale = liste.GetInt32(2);
                string nom = liste.GetString(3);
                string prenom = liste.GetString(4);
                Boolean actif = Convert.ToBoolean(liste.GetInt16(5));
                Boolean modele = Convert.ToBoolean(liste.GetInt16(6));
                string noVendeur = liste.GetString(7);
                double taux = liste.GetDouble(8);
                int menuParDefaut = liste.GetInt32(9);
                string courriel = liste.GetString(10);
                string commentaires = liste.GetString(11);
                string motDePasse = liste.GetString(12);
                Boolean estEquipe = liste.GetBoolean(13);
                int langue = liste.GetInt32(14);
                Boolean commissionAppliqueA = liste.GetBoolean(15);
                Boolean usagerAcomba = Convert.ToBoolean(liste.GetInt16(16));
                Boolean usagerComptoir = Convert.ToBoolean(liste.GetInt16(17));
                int idModele = liste.GetInt32(18);
                Boolean couponCaisse = Convert.ToBoolean(liste.GetInt16(19));
                string impCouponCaisse = liste.GetString(20);
                int idFs = liste.GetInt32(21);
                string impEtiExpedition = liste.GetString(22);
                Int16 nbreInstance = liste.GetInt16(23);
                string impRecuDefault = liste.GetString(24);

                string motDePasseCourriel = liste.GetString(26);
                PlatformeCourriel platformeCourriel = (PlatformeCourriel)liste.GetInt16(27);
                string pin = liste.GetString(28);
                Visibilite visibilite = (Visibilite)liste.GetInt16(29);
                License lic = (License)liste.GetInt16(30);
                TypeEmploye typeEmploye = (TypeEmploye)liste.GetInt16(31);
                TimeSpan? rappelPoinconApresDebutTravail = liste.IsDBNull(32) ? (TimeSpan?)null : liste.GetTimeSpan(32);
                TimeSpan? depoinconApresDebutTravail = liste.IsDBNull(33) ? (TimeSpan?)null : liste.GetTimeSpan(33);
                TimeSpan? depoinconHeureJournee = liste.IsDBNull(34) ? (TimeSpan?)null : liste.GetTimeSpan(34);
                string totpSecretKey = liste.IsDBNull(35) ? null : liste.GetString(35);
                bool totpValidated = Convert.ToBoolean(liste.GetInt16(36));

                var usager = new Usager(id, nomUsager, idSuccursale, nom, prenom, actif, modele, noVendeur, taux, (DefaultMenu)menuParDefaut, courriel, commentaires, motDePasse, estEquipe, langue,
                                     commissionAppliqueA, usagerAcomba, usagerComptoir, idModele, couponCaisse, impCouponCaisse, idFs, impEtiExpedition, nbreInstance,
                                     impRecuDefault, motDePasseCourriel, platformeCourriel, pin,
                                     visibilite, lic, typeEmploye,
                                     rappelPoinconApresDebutTravail, depoinconApresDebutTravail, depoinconHeureJournee,
                                     totpSecretKey, totpValidated);

                MapAdditionalFields(usager, liste);

                ListeU.Add(usager);
            }

            connexion.Fermer();
            return ListeU;
        }


        /// <summary>
        /// Returns only template rows (Modele = 1) with Id above zero, in no set order, using the
        /// same positional mapping as the other readers.
        /// </summary>
        public static List<Usager> GetListeModeles()
        {
            List<Usager> ListeU = new List<Usager>();

            nouvelleConnexion();
            connexion.Commande.CommandText = "SELECT * FROM usager WHERE Modele=1 AND Id > 0";
            var liste = connexion.ExecuteReader();



            while (liste.Read())
            {
                int id = liste.GetInt32(0);
                string nomUsager = liste.GetString(1);
                int idSuccursale = liste.GetInt32(2);
                string nom = liste.GetString(3);
                string prenom = liste.GetString(4);
                Boolean actif = Convert.ToBoolean(liste.GetInt16(5));
                Boolean modele = Convert.ToBoolean(liste.GetInt16(6));
                string noVendeur = liste.GetString(7);
                double taux = liste.GetDouble(8);
                int menuParDefaut = liste.GetInt32(9);
                string courriel = liste.GetString(10);
                string commentaires = liste.GetString(11);
                string motDePasse = liste.GetString(12);
                Boolean estEquipe = liste.GetBoolean(13);
                int langue = liste.GetInt32(14);
                Boolean commissionAppliqueA = liste.GetBoolean(15);
                Boolean usagerAcomba = Convert.ToBoolean(liste.GetInt16(16));
                Boolean usagerComptoir = Convert.ToBoolean(liste.GetInt16(17));
                int idModele = liste.GetInt32(18);
                Boolean couponCaisse = Convert.ToBoolean(liste.GetInt16(19));
                string impCouponCaisse = liste.GetString(20);
                int idFs = liste.GetInt32(21);
                string impEtiExpedition = liste.GetString(22);
                Int16 nbreInstance = liste.GetInt16(23);
                string impRecuDefault = liste.GetString(24);

                string motDePasseCourriel = liste.GetString(26);
                PlatformeCourriel platformeCourriel = (PlatformeCourriel)liste.GetInt16(27);
                string pin = liste.GetString(28);
                Visibilite visibilite = (Visibilite)liste.GetInt16(29);
                License lic = (License)liste.GetInt16(30);
                TypeEmploye typeEmploye = (TypeEmploye)liste.GetInt16(31);
                TimeSpan? rappelPoinconApresDebutTravail = liste.IsDBNull(32) ? (TimeSpan?)null : liste.GetTimeSpan(32);
                TimeSpan? depoinconApresDebutTravail = liste.IsDBNull(33) ? (TimeSpan?)null : liste.GetTimeSpan(33);
                TimeSpan? depoinconHeureJournee = liste.IsDBNull(34) ? (TimeSpan?)null : liste.GetTimeSpan(34);
                string totpSecretKey = liste.IsDBNull(35) ? null : liste.GetString(35);
                bool totpValidated = Convert.ToBoolean(liste.GetInt16(36));

                var usager = new Usager(id, nomUsager, idSuccursale, nom, prenom, actif, modele, noVendeur, taux, (DefaultMenu)menuParDefaut, courriel, commentaires, motDePasse, estEquipe, langue,
                                     commissionAppliqueA, usagerAcomba, usagerComptoir, idModele, couponCaisse, impCouponCaisse, idFs, impEtiExpedition, nbreInstance,
                                     impRecuDefault, motDePasseCourriel, platformeCourriel, pin,
                                     visibilite, lic, typeEmploye,
                                     rappelPoinconApresDebutTravail, depoinconApresDebutTravail, depoinconHeureJournee,
                                     totpSecretKey, totpValidated);

                MapAdditionalFields(usager, liste);

                ListeU.Add(usager);
            }

            connexion.Fermer();
            return ListeU;
        }
    }
}
