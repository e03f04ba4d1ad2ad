/*
 * Loads the stock, ordering, transfer, installation, manufacturing and billing status of
 * transaction lines from MySQL and turns status codes into display labels in the current language.
 * ReadStatutMobileRow maps one result row of 37 columns into a GetDatabase.StructStatut.
 * GetStatutMobileBatch uses it to fetch many lines at once into a dictionary keyed by line id.
 * ResoudreStatutMobile either applies such a pre-fetched status to the line through
 * AppliquerStatutMobile or falls back to GetStatutMobile, which queries and applies a single line.
 * Both query paths share the same MySqlCommand and build their SQL through
 * BuildStatutMobileSelectBody.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using MySqlConnector;

namespace RENSATIX.Entites {
    /// <summary>
    /// Représente la transaction (Soumission ou Bon de commande ou facture) d'un client
    /// </summary>
    public partial class Transaction {
        /// <summary>
        /// Représente le détail d'une ligne de transaction d'un client
        /// </summary>
        public partial class Detail {
            #region statut 
            /// <summary>
            /// Maps the current row of the reader into a new status struct and returns the line id
            /// from the last column through outKeyId. The reader must already be positioned on a
            /// row (Read returned true), and the column order must match the select built by
            /// BuildStatutMobileSelectBody: 0 to 35 are status values and 36 is the key. The line
            /// object itself is not touched.
            /// </summary>
            private static GetDatabase.StructStatut ReadStatutMobileRow(MySqlDataReader reader, out int outKeyId)
            {
                // A column that is NULL leaves its field at the struct default, so nullable fields
                // such as QteComplete or IdCategorie stay without a value and HasValue can be
                // tested later.
                var statut = new GetDatabase.StructStatut();
                if (!reader.IsDBNull(0)) statut.IdCategorie = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) statut.QteRetourne = reader.GetDecimal(1);
                if (!reader.IsDBNull(2)) statut.QteExpedie = reader.GetDecimal(2);
                if (!reader.IsDBNull(3)) statut.QteComplete = reader.GetDecimal(3);
                if (!reader.IsDBNull(4)) statut.QtePrepare = reader.GetDecimal(4);
                if (!reader.IsDBNull(5)) statut.QteCommandeRecu = reader.GetDecimal(5);
                if (!reader.IsDBNull(6)) statut.QteCommande = reader.GetDecimal(6);
                // Flag columns are read as small integers; Convert.ToBoolean turns any non-zero
                // value into true, so 0 gives false and 1 or 2 give true.
                if (!reader.IsDBNull(7)) statut.ReceptionFinale = Convert.ToBoolean(reader.GetInt16(7));
                if (!reader.IsDBNull(8)) statut.QteTransfertRecu = reader.GetDecimal(8);
                if (!reader.IsDBNull(9)) statut.QteTransfert = reader.GetDecimal(9);
                if (!reader.IsDBNull(10)) statut.PrioriteEnInv = reader.GetDecimal(10);
                if (!reader.IsDBNull(11)) statut.PrioriteEnComm = reader.GetDecimal(11);
                if (!reader.IsDBNull(12)) statut.PrioriteEnTrans = reader.GetDecimal(12);
                if (!reader.IsDBNull(13)) statut.AucunePriorite = reader.GetDecimal(13);
                if (!reader.IsDBNull(14)) statut.TransfertFinale = Convert.ToBoolean(reader.GetInt16(14));
                // The numeric code is cast straight to the enum without a range check, so a code
                // with no matching member is kept as an unnamed enum value.
                if (!reader.IsDBNull(15)) statut.StatutEnvoieAuCommande = (Statut)reader.GetInt16(15);
                if (!reader.IsDBNull(16)) statut.TypeCommande = (DetailCommande.Type)reader.GetInt16(16);
                if (!reader.IsDBNull(17)) statut.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(17));
                if (!reader.IsDBNull(18)) statut.QteEnInv = reader.GetDecimal(18);
                if (!reader.IsDBNull(19)) statut.QteEnComm = reader.GetDecimal(19);
                // Only the presence of a value counts here: any non-NULL column 20, whatever its
                // content, sets ATransferer to true, and NULL leaves it at its default.
                if (!reader.IsDBNull(20)) statut.ATransferer = Convert.ToBoolean(1);
                // Columns 21, 24 and 26 are read without an IsDBNull test, so the select must
                // return a non-NULL value for them; GetInt16 throws on NULL.
                statut.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(21));
                if (!reader.IsDBNull(22)) statut.PayeCommandeFS = reader.GetDecimal(22);
                if (!reader.IsDBNull(23)) statut.QteLivrerRestante = reader.GetDecimal(23);
                statut.ReserveAilleurs = Convert.ToBoolean(reader.GetInt16(24));
                if (!reader.IsDBNull(25)) statut.QteNonLivre = reader.GetDecimal(25);
                statut.ReserveUlterieure = Convert.ToBoolean(reader.GetInt16(26));
                if (!reader.IsDBNull(27)) statut.DateExpedition = reader.GetDateTime(27);
                // Columns 28 to 32 work as presence markers: a non-NULL value of any kind sets the
                // matching manufacturing flag to true.
                if (!reader.IsDBNull(28)) statut.EnFabrication = true;
                if (!reader.IsDBNull(29)) statut.FabricationTerminee = true;
                if (!reader.IsDBNull(30)) statut.FabricationEnApprobation = true;
                if (!reader.IsDBNull(31)) statut.DoitEtreFabriquer = true;
                if (!reader.IsDBNull(32)) statut.DoitSpecifierOptionSupp = true;
                if (!reader.IsDBNull(33)) statut.QteFacturerMultiTransaction = reader.GetDecimal(33);
                if (!reader.IsDBNull(34)) statut.ModeFacturation = (Facture.TypeDeFacture)reader.GetInt16(34);
                if (!reader.IsDBNull(35)) statut.EnAttenteFacturation = Convert.ToBoolean(reader.GetInt16(35));

                // A completed quantity overrides the not-delivered quantity: with QteComplete 3
                // and column 25 holding 2, QteNonLivre ends at 0. With QteComplete NULL or 0 the
                // value read from the row is kept.
                if (statut.QteComplete.HasValue && statut.QteComplete.Value > 0) {
                    statut.QteNonLivre = 0;
                }

                // The key is read without a NULL test; the caller uses it as the dictionary key
                // that links the row to its transaction line.
                outKeyId = reader.GetInt32(36);
                return statut;
            }

            /// <summary>
            /// Copies a status struct already read, usually from the batch dictionary, onto this
            /// line, the same fields that GetStatutMobile sets while reading. lstCats is searched
            /// to resolve the category id into a category object.
            /// </summary>
            private void AppliquerStatutMobile(GetDatabase.StructStatut statut, List<Categories> lstCats)
            {
                InstallationDetaille = statut.InstallationDetaille;
                if (statut.PayeCommandeFS.HasValue) PayeCommandeFS = statut.PayeCommandeFS;
                if (statut.QteLivrerRestante.HasValue) QteLivrerRestante = statut.QteLivrerRestante;
                ReserveAilleurs = statut.ReserveAilleurs;
                // QteNonLivre is copied first and then forced to 0 two lines below when
                // QteComplete is positive, so the order of these steps decides the final value.
                if (statut.QteNonLivre.HasValue) QteNonLivre = statut.QteNonLivre.Value;
                if (statut.IgnorerReserve.HasValue) IgnorerLaReserve = statut.IgnorerReserve.Value;
                if (statut.QteComplete.HasValue && statut.QteComplete.Value > 0) QteNonLivre = 0;
                // The category changes only for a positive id; when no item of lstCats has that
                // id, Find returns the default value and that is what Categorie receives.
                if (statut.IdCategorie.HasValue && statut.IdCategorie.Value > 0) Categorie = lstCats.Find(c => c.IdCategorie == statut.IdCategorie);
                // Assigned in every case, so a NULL shipping date in the struct also replaces any
                // earlier preparation date.
                DatePreparation = statut.DateExpedition;
            }

            /// <summary>
            /// Chooses between a status taken from the batch result and one read now from the
            /// database. Either way this line's fields are updated and the struct is returned to
            /// the caller.
            /// </summary>
            private GetDatabase.StructStatut ResoudreStatutMobile(MySqlCommand commande, bool retourBloque, List<Categories> lstCats, GetDatabase.StructStatut? statutBatch)
            {
                // A null statutBatch means the line had no pre-fetched status, for example because
                // it is absent from the dictionary built by GetStatutMobileBatch.
                if (statutBatch != null)
                {
                    var statut = statutBatch.Value;
                    AppliquerStatutMobile(statut, lstCats);
                    return statut;
                }
                // The fallback runs one query for this line alone, using IdLigneTransaction and
                // the shared command.
                return GetStatutMobile(commande, retourBloque, lstCats);
            }

            /// <summary>Charge le statut de toutes les lignes de transaction d'une transaction en un seul appel SQL (chunked par 1000 ids).</summary>
            public static Dictionary<int, GetDatabase.StructStatut> GetStatutMobileBatch(MySqlCommand commande, int idTransac, bool retourBloque, List<Categories> lstCats, List<int> lstIdLigneTransaction)
            {
                // Lines with no matching row get no entry, so callers must look keys up with a
                // presence test rather than assume every id is there.
                var dictionnaire = new Dictionary<int, GetDatabase.StructStatut>();
                // Null or empty input returns an empty dictionary without touching the command or
                // the database.
                if (lstIdLigneTransaction == null || lstIdLigneTransaction.Count == 0) return dictionnaire;

                // Caps the number of parameters per statement; 2 500 ids give three queries, of 1
                // 000, 1 000 and 500 ids.
                const int chunkSize = 1000;
                for (int index = 0; index < lstIdLigneTransaction.Count; index += chunkSize)
                {
                    // Math.Min trims the last slice: at index 2 000 with 2 500 ids the count is
                    // min(1 000, 500) = 500.
                    List<int> chunk = lstIdLigneTransaction.GetRange(index, Math.Min(chunkSize, lstIdLigneTransaction.Count - index));
                    // Cleared before each slice because every slice reuses the names @idLigne0,
                    // @idLigne1 and so on, which would otherwise collide with the previous slice
                    // or with parameters left on the shared command.
                    commande.Parameters.Clear();

                    var parametres = new System.Collections.Generic.List<string>();
                    for (int i = 0; i < chunk.Count; i++)
                    {
                        // Ids are bound as typed Int32 parameters; only the parameter names go
                        // into the SQL text.
                        string nomParam = "@idLigne" + i;
                        commande.Parameters.Add(nomParam, MySqlDbType.Int32).Value = chunk[i];
                        parametres.Add(nomParam);
                    }

                    // For a slice of three ids the filter becomes "in
                    // (@idLigne0,@idLigne1,@idLigne2)" applied to dtl.idtransactions_detail; the
                    // trailing semicolon ends the single statement.
                    commande.CommandText = BuildStatutMobileSelectBody(retourBloque, "dtl.idtransactions_detail", "in (" + String.Join(",", parametres) + ")") + ";";

                    // The using block closes the reader before the next slice runs, since a MySQL
                    // connection can have only one open reader at a time.
                    using (MySqlDataReader reader = commande.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int keyId;
                            var statut = ReadStatutMobileRow(reader, out keyId);
                            // Keyed by the id from column 36; if two rows carry the same id, the
                            // later row replaces the earlier one.
                            dictionnaire[keyId] = statut;
                        }
                    }
                    // Leaves the shared command with no parameters so the next user of the command
                    // starts clean.
                    commande.Parameters.Clear();
                }
                return dictionnaire;
            }

            /// <summary>
            /// Queries the status of this line alone, applies the main fields to the object while
            /// reading and returns the struct. The returned struct has the same content that
            /// ReadStatutMobileRow would build from the same row.
            /// </summary>
            private GetDatabase.StructStatut GetStatutMobile(MySqlCommand commande, bool retourBloque, List<Categories> lstCats)
            {
                // The parameter is added without clearing the collection first, so the command is
                // expected to reach this method with no parameter of this name.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                // Unlike the batch call, the key expression passed is the parameter itself and the
                // filter is an equality on it, so at most the first row returned is used.
                commande.CommandText = BuildStatutMobileSelectBody(retourBloque, "@idLigneTransac", "= @idLigneTransac") + ";";

                // The reader is disposed explicitly below rather than through using, so an
                // exception while reading leaves it open.
                MySqlDataReader rdr = commande.ExecuteReader();
                // When no row matches, this empty struct is returned and the fields set inside the
                // if block keep their previous values on the line.
                var statut = new GetDatabase.StructStatut();
                if (rdr.Read())
                {
                    if (!rdr.IsDBNull(0)) statut.IdCategorie = rdr.GetInt32(0);
                    if (!rdr.IsDBNull(1)) statut.QteRetourne = rdr.GetDecimal(1);
                    if (!rdr.IsDBNull(2)) statut.QteExpedie = rdr.GetDecimal(2);
                    if (!rdr.IsDBNull(3)) statut.QteComplete = rdr.GetDecimal(3);
                    if (!rdr.IsDBNull(4)) statut.QtePrepare = rdr.GetDecimal(4);
                    if (!rdr.IsDBNull(5)) statut.QteCommandeRecu = rdr.GetDecimal(5);
                    if (!rdr.IsDBNull(6)) statut.QteCommande = rdr.GetDecimal(6);
                    if (!rdr.IsDBNull(7)) statut.ReceptionFinale = Convert.ToBoolean(rdr.GetInt16(7));
                    if (!rdr.IsDBNull(8)) statut.QteTransfertRecu = rdr.GetDecimal(8);
                    if (!rdr.IsDBNull(9)) statut.QteTransfert = rdr.GetDecimal(9);
                    if (!rdr.IsDBNull(10)) statut.PrioriteEnInv = rdr.GetDecimal(10);
                    if (!rdr.IsDBNull(11)) statut.PrioriteEnComm = rdr.GetDecimal(11);
                    if (!rdr.IsDBNull(12)) statut.PrioriteEnTrans = rdr.GetDecimal(12);
                    if (!rdr.IsDBNull(13)) statut.AucunePriorite = rdr.GetDecimal(13);
                    if (!rdr.IsDBNull(14)) statut.TransfertFinale = Convert.ToBoolean(rdr.GetInt16(14));
                    if (!rdr.IsDBNull(15)) statut.StatutEnvoieAuCommande = (Statut)rdr.GetInt16(15);
                    if (!rdr.IsDBNull(16)) statut.TypeCommande = (DetailCommande.Type)rdr.GetInt16(16);
                    if (!rdr.IsDBNull(17)) statut.IgnorerReserve = Convert.ToBoolean(rdr.GetInt16(17));
                    if (!rdr.IsDBNull(18)) statut.QteEnInv = rdr.GetDecimal(18);
                    if (!rdr.IsDBNull(19)) statut.QteEnComm = rdr.GetDecimal(19);
                    if (!rdr.IsDBNull(20)) statut.ATransferer = Convert.ToBoolean(1);
                    statut.InstallationDetaille = Convert.ToBoolean(rdr.GetInt16(21));
                    // Each field is copied to the line as soon as it is read; ReserveUlterieure,
                    // the manufacturing flags and the billing fields stay only in the returned
                    // struct.
                    this.InstallationDetaille = statut.InstallationDetaille;

                    if (!rdr.IsDBNull(22)) { statut.PayeCommandeFS = rdr.GetDecimal(22); this.PayeCommandeFS = statut.PayeCommandeFS; }
                    if (!rdr.IsDBNull(23)) { statut.QteLivrerRestante = rdr.GetDecimal(23); this.QteLivrerRestante = statut.QteLivrerRestante; }
                    // ReserveAilleurs, like column 21, is read without a NULL test and copied to
                    // the line.
                    statut.ReserveAilleurs = Convert.ToBoolean(rdr.GetInt16(24)); ReserveAilleurs = statut.ReserveAilleurs;
                    if (!rdr.IsDBNull(25)) { statut.QteNonLivre = rdr.GetDecimal(25); QteNonLivre = statut.QteNonLivre.Value; }
                    statut.ReserveUlterieure = Convert.ToBoolean(rdr.GetInt16(26));
                    if (!rdr.IsDBNull(27)) statut.DateExpedition = rdr.GetDateTime(27);
                    if (!rdr.IsDBNull(28)) statut.EnFabrication = true;
                    if (!rdr.IsDBNull(29)) statut.FabricationTerminee = true;
                    if (!rdr.IsDBNull(30)) statut.FabricationEnApprobation = true;
                    if (!rdr.IsDBNull(31)) statut.DoitEtreFabriquer = true;
                    if (!rdr.IsDBNull(32)) statut.DoitSpecifierOptionSupp = true;
                    if (!rdr.IsDBNull(33)) statut.QteFacturerMultiTransaction = rdr.GetDecimal(33);
                    if (!rdr.IsDBNull(34)) statut.ModeFacturation = (Facture.TypeDeFacture)rdr.GetInt16(34);
                    if (!rdr.IsDBNull(35)) statut.EnAttenteFacturation = Convert.ToBoolean(rdr.GetInt16(35));

                    // IgnorerLaReserve changes only when column 17 was non-NULL.
                    if (statut.IgnorerReserve.HasValue) IgnorerLaReserve = statut.IgnorerReserve.Value;
                    // Same rule as ReadStatutMobileRow, applied to both the line and the struct so
                    // they agree: a positive completed quantity sets the not-delivered quantity to
                    // 0.
                    if (statut.QteComplete.HasValue && statut.QteComplete.Value > 0) { QteNonLivre = 0; statut.QteNonLivre = 0; }
                }
                // The reader must be closed before the command or its connection runs anything
                // else; the parameters are then cleared for the next user of the shared command.
                rdr.Dispose();
                commande.Parameters.Clear();

                // Runs after the reader is closed; when no row was found IdCategorie has no value
                // and Categorie stays unchanged.
                if (statut.IdCategorie.HasValue && statut.IdCategorie.Value > 0) this.Categorie = lstCats.Find(c => c.IdCategorie == statut.IdCategorie);
                // Runs even when no row was read, in which case DatePreparation gets the default
                // value of DateExpedition.
                this.DatePreparation = statut.DateExpedition;

                // The struct is returned by value, so later changes to it do not reach the line's
                // fields.
                return statut;
            }

            /// <summary>Retourne la traduction du statut passé en paramètre. Les paramètres disponibles sont: français; anglais</summary>
            public static string StatutToString(Statut statut) {
                // Each case tests Langue.IsAnglais() and returns the English label when it is
                // true, otherwise the French one. Statuses tied to installation steps take their
                // label from LstStatutInstallation instead of a fixed string.
                switch (statut) {
                    // Both statuses share one label, so the text alone cannot tell them apart.
                    case Entites.Transaction.Detail.Statut.aCommander:
                    case Entites.Transaction.Detail.Statut.qteConfirme:
                        if (Langue.IsAnglais()) return "To order";
                        else return "À commander";

                    case Entites.Transaction.Detail.Statut.aTransferer:
                        if (Langue.IsAnglais()) return "To transfer";
                        else return "À transférer";

                    // Returns an empty string so that no status label is shown, the same result as
                    // the default case.
                    case Entites.Transaction.Detail.Statut.aucuneIncidenceEnInventaire:
                        return String.Empty;

                    // Installation step 2 supplies this label, so editing that entry's description
                    // changes the text shown here.
                    case Entites.Transaction.Detail.Statut.blEmis:
                        // Find returns the first entry whose Numero is 2; the lookup runs again on
                        // every call.
                        var statutInstStruc = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2);
                        // The description is lowercased and then its first character is
                        // uppercased, so "BL ÉMIS" becomes "bl émis" and then "Bl émis". The
                        // description must have at least one character for blEmis[0] to exist.
                        var blEmis = (Langue.IsAnglais() ? statutInstStruc.DescriptionAn : statutInstStruc.DescriptionFr).ToLower();
                        return Char.ToUpper(blEmis[0]) + blEmis.Substring(1);

                    case Entites.Transaction.Detail.Statut.blPEmis:
                    case Entites.Transaction.Detail.Statut.blPEmisIns:
                        if (Langue.IsAnglais()) return "D.S. P. issued";
                        else return "B.L. P. émis";

                    case Entites.Transaction.Detail.Statut.commande:
                        if (Langue.IsAnglais()) return "Ordered";
                        else return "Commandé";

                    case Entites.Transaction.Detail.Statut.crediter:
                        if (Langue.IsAnglais()) return "Credited";
                        else return "Crédité";

                    case Entites.Transaction.Detail.Statut.enAttente:
                        if (Langue.IsAnglais()) return "Pending";
                        else return "En attente";

                    case Entites.Transaction.Detail.Statut.expedie:
                        // Same pattern with installation step 4; the cases below use steps 7, 10,
                        // 9, 8 and 3 in the same way.
                        var statutExp = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4);
                        var expedie = (Langue.IsAnglais() ? statutExp.DescriptionAn : statutExp.DescriptionFr).ToLower();
                        return Char.ToUpper(expedie[0]) + expedie.Substring(1);

                    case Entites.Transaction.Detail.Statut.facture:
                        if (Langue.IsAnglais()) return "Billed";
                        else return "Facturé";

                    case Entites.Transaction.Detail.Statut.Pexpedie:
                        var statutPExp = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7);
                        var pexpedie = (Langue.IsAnglais() ? statutPExp.DescriptionAn : statutPExp.DescriptionFr).ToLower();
                        return Char.ToUpper(pexpedie[0]) + pexpedie.Substring(1);

                    case Entites.Transaction.Detail.Statut.pRecu:
                        if (Langue.IsAnglais()) return "Order p. received";
                        else return "Commande p. reçue";

                    case Entites.Transaction.Detail.Statut.Preserve:
                        if (Langue.IsAnglais()) return "Partial res.";
                        else return "Rés. partielle";

                    case Entites.Transaction.Detail.Statut.recu:
                        if (Langue.IsAnglais()) return "Order received";
                        else return "Commande reçue";

                    case Entites.Transaction.Detail.Statut.reserveEnComm:
                        if (Langue.IsAnglais()) return "Res. on order";
                        else return "Rés. en commande";

                    case Entites.Transaction.Detail.Statut.reserveEnInv:
                        if (Langue.IsAnglais()) return "Res. on inventory";
                        else return "Rés. en inventaire";

                    case Entites.Transaction.Detail.Statut.reserveEnTrans:
                        if (Langue.IsAnglais()) return "Res. on transfer";
                        else return "Rés. en transfert";

                    case Entites.Transaction.Detail.Statut.retourne:
                        if (Langue.IsAnglais()) return "Returned";
                        else return "Retourné";

                    case Entites.Transaction.Detail.Statut.transfertEnCours:
                        if (Langue.IsAnglais()) return "Transfer in progress";
                        else return "Transfert en cours";

                    case Entites.Transaction.Detail.Statut.transfertPRecu:
                        if (Langue.IsAnglais()) return "Transfer p. received";
                        else return "Transfert p. reçu";

                    case Entites.Transaction.Detail.Statut.transfertRecu:
                        if (Langue.IsAnglais()) return "Transfer received";
                        else return "Transfert reçu";

                    case Entites.Transaction.Detail.Statut.reserveChezFournisseur:
                        if (Langue.IsAnglais()) return "Reserved at supplier's place";
                        else return "Réservé chez le fournisseur";

                    case Entites.Transaction.Detail.Statut.aReserveChezFournisseur:
                        if (Langue.IsAnglais()) return "To reserve at supplier's place";
                        else return "À Réserver chez le fournisseur";

                    case Entites.Transaction.Detail.Statut.avisera:
                        if (Langue.IsAnglais()) return "Will advise";
                        else return "Avisera";

                    // The word is the same in both languages, so the test on the language has no
                    // effect on the result.
                    case Entites.Transaction.Detail.Statut.backorder:
                        if (Langue.IsAnglais()) return "Backorder";
                        else return "Backorder";

                    case Entites.Transaction.Detail.Statut.enInventaire:
                        if (Langue.IsAnglais()) return "In inventory";
                        else return "En inventaire";

                    case Entites.Transaction.Detail.Statut.enCommande:
                        if (Langue.IsAnglais()) return "On order";
                        else return "En commande";

                    case Entites.Transaction.Detail.Statut.pEnInventaire:
                        if (Langue.IsAnglais()) return "Partially in inventory";
                        else return "Partiellement en inventaire";

                    case Entites.Transaction.Detail.Statut.pEnCommande:
                        if (Langue.IsAnglais()) return "Partially on order";
                        else return "Partiellement en commande";

                    case Entites.Transaction.Detail.Statut.enRupture:
                        if (Langue.IsAnglais()) return "Out of stock";
                        else return "En rupture de stock";

                    case Entites.Transaction.Detail.Statut.insGereParControle:
                        if (Langue.IsAnglais()) return "Managed by the control";
                        else return "Gérée par le contrôle";

                    case Entites.Transaction.Detail.Statut.installationDetaille:
                        if (Langue.IsAnglais()) return "Detailed installation";
                        else return "Installation détaillée";

                    case Entites.Transaction.Detail.Statut.pComplete:
                        var statutPcompl = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10);
                        var pComplete = (Langue.IsAnglais() ? statutPcompl.DescriptionAn : statutPcompl.DescriptionFr).ToLower();
                        return Char.ToUpper(pComplete[0]) + pComplete.Substring(1);

                    case Entites.Transaction.Detail.Statut.complete:
                        var statutCompl = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9);
                        var complete = (Langue.IsAnglais() ? statutCompl.DescriptionAn : statutCompl.DescriptionFr).ToLower();
                        return Char.ToUpper(complete[0]) + complete.Substring(1);

                    // pPretAPartir uses step 8 and pretAPartir, just below, uses step 3, so the
                    // partial and full forms draw their text from different entries.
                    case Statut.pPretAPartir:
                        var statutPPretAPartir = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8);
                        var pPretAPartir = (Langue.IsAnglais() ? statutPPretAPartir.DescriptionAn : statutPPretAPartir.DescriptionFr).ToLower();
                        return Char.ToUpper(pPretAPartir[0]) + pPretAPartir.Substring(1);

                    case Entites.Transaction.Detail.Statut.pretAPartir:
                        var statutPretAPartir = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3);
                        var pretAPartir = (Langue.IsAnglais() ? statutPretAPartir.DescriptionAn : statutPretAPartir.DescriptionFr).ToLower();
                        return Char.ToUpper(pretAPartir[0]) + pretAPartir.Substring(1);

                    case Entites.Transaction.Detail.Statut.commandeAnnule:
                        if (Langue.IsAnglais()) return "Cancelled purchase order";
                        else return "Commande annulée";

                    // These cases give the same English or French choice in a single conditional
                    // expression.
                    case Entites.Transaction.Detail.Statut.demandeModifCommande:
                        return Langue.IsAnglais() ? "Pending Edit" : "Modif. En attente";
                    case Entites.Transaction.Detail.Statut.demandeAnnulerCommande:
                        return Langue.IsAnglais() ? "Cancellation Pending" : "Annulation en attente";
                    case Entites.Transaction.Detail.Statut.reserveUlterieure:
                        return Langue.IsAnglais() ? "To reserve" : "À réserver";

                    case Entites.Transaction.Detail.Statut.enfabrication:
                        return Langue.IsAnglais() ? "In production" : "En fabrication";
                    case Entites.Transaction.Detail.Statut.enAttenteApprobationFabrication:
                        return Langue.IsAnglais() ? "Awaiting production" : "En attente de fabrication";
                    case Entites.Transaction.Detail.Statut.pFacturer:
                        return Langue.IsAnglais() ? "Partially billed" : "Partiellement facturé";
                    case Entites.Transaction.Detail.Statut.attenteFacturation:
                        return Langue.IsAnglais() ? "Pending billing" : "En attente de facturation";
                    // Any status without its own case, including values cast from unknown codes,
                    // returns an empty string.
                    default:
                        return string.Empty;
                }
            }
            #endregion
        }
    }
}
