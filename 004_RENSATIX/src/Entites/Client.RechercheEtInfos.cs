/*
 * Reads client records and related data (phones, tax exemptions, notes, balances, shipping-address
 * geolocation) from MySQL through MySqlConnector, and updates one client flag. Each method opens
 * its own Connexion in a using block and takes its command from MySqlCommande. It binds
 * parameters, opens the connection, maps reader columns by ordinal into domain objects, then
 * closes the connection and clears the parameters. The methods share no state beyond what
 * Connexion supplies, so they can be called in any order. The search method assembles its SQL
 * piece by piece: WHERE conditions on table columns, then HAVING conditions on computed aliases,
 * capped at 500 rows.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Client
        {
            /// <summary>
            /// Loads every row of client_s with select *, so the column ordinals 0–36 read below
            /// depend on the table's column order. A column added or moved in the table shifts
            /// every mapping after it.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client> GetLstClientPourRdvErreur()
            {
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.CommandText = "select * from client_s;";
                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lstClient = new List<RENSATIX.Comptabilite.Client>();
                    while (dr.Read())
                    {
                        // Columns 0–1, 5–9, 12, 14, 15, 21–25, 28, 30, 31, 33 and 36 are read
                        // without an IsDBNull check, so a NULL in any of them makes the typed
                        // getter throw and ends the whole load.
                        var client = new RENSATIX.Comptabilite.Client(dr.GetInt32(0), dr.GetString(1));
                        // Nullable columns are tested with IsDBNull first. When the value is NULL
                        // the property keeps whatever the Client constructor gave it.
                        if (!dr.IsDBNull(2)) client.CleTri = dr.GetString(2);
                        if (!dr.IsDBNull(3)) client.Nom = dr.GetString(3);
                        if (!dr.IsDBNull(4)) client.Prenom = dr.GetString(4);
                        client.Adresse = dr.GetString(5);
                        client.Ville = dr.GetString(6);
                        client.CodePostal = dr.GetString(7);
                        client.IdPays = dr.GetInt32(8);
                        client.IdProvince = dr.GetInt32(9);
                        if (!dr.IsDBNull(10)) client.IdTaxeGroupe = dr.GetInt32(10);
                        if (!dr.IsDBNull(11)) client.IdTermePaiement = dr.GetInt32(11);
                        client.IdRecevable = dr.GetInt32(12);
                        if (!dr.IsDBNull(13)) client.IdTypeVente = dr.GetInt32(13);
                        // Enum columns are read as 16-bit integers and cast directly. A stored
                        // number with no matching enum member still casts without error and yields
                        // an undefined enum value.
                        client.TypeDeClient = (RENSATIX.Comptabilite.Client.TypeClient)dr.GetInt16(14);
                        client.IdCredit = dr.GetInt32(15);
                        if (!dr.IsDBNull(16)) client.LimiteCredit = dr.GetDecimal(16);
                        // Courriel is the one nullable column given an explicit fallback: NULL
                        // becomes an empty string instead of leaving the property untouched.
                        if (!dr.IsDBNull(17)) client.Courriel = dr.GetString(17); else client.Courriel = "";
                        if (!dr.IsDBNull(18)) client.SiteWeb = dr.GetString(18);
                        if (!dr.IsDBNull(19)) client.IdVendeur = dr.GetInt32(19);
                        if (!dr.IsDBNull(20)) client.IdFacturerA = dr.GetInt32(20);
                        // Flag columns stored as small integers become bool through
                        // Convert.ToBoolean, so 0 gives false and any non-zero value, such as 2,
                        // gives true.
                        client.CompteCharge = Convert.ToBoolean(dr.GetInt16(21));
                        client.AppliquerRabaisFacturation = Convert.ToBoolean(dr.GetInt16(22));
                        client.LangueDuClient = (Parametre.Langue)dr.GetInt16(23);
                        client.Actif = Convert.ToBoolean(dr.GetInt16(24));
                        client.DesactiverCourriel = Convert.ToBoolean(dr.GetInt16(25));
                        if (!dr.IsDBNull(26)) client.RetenueContractuelle = dr.GetDecimal(26);
                        if (!dr.IsDBNull(27)) client.NumeroNEQ = dr.GetString(27);
                        client.ImprimerCodeProduit = Convert.ToBoolean(dr.GetInt16(28));
                        if (!dr.IsDBNull(29)) client.DateCreation = dr.GetDateTime(29);
                        client.DesactiverSuivis = Convert.ToBoolean(dr.GetInt16(30));
                        client.NumeroDOS = dr.GetString(31);
                        if (!dr.IsDBNull(32)) client.IdBanniere = dr.GetInt32(32);
                        client.EnvoieEtatCompte = (Comptabilite.Client.EnvoieEtatDeCompte)dr.GetInt16(33);
                        if (!dr.IsDBNull(34)) client.NumeroMarchand = dr.GetString(34);
                        if (!dr.IsDBNull(35)) client.NumeroCompteChezTransporteur = dr.GetString(35);
                        client.TypeFacturation = (Comptabilite.Client.TypeDeFacturation)dr.GetInt16(36);

                        lstClient.Add(client);
                    }
                    cmd.Connection.Close();

                    return lstClient;
                }
            }

            /// <summary>
            /// Builds one search query from optional filters. A text filter is skipped when it is
            /// null or whitespace, and idBanniere is skipped when it is zero or negative. With no
            /// filters at all, the query returns the first 500 clients by number. Each returned
            /// Client carries only the eight display columns, not the full record.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client> GetLstClientPourRecherche(bool seulementActif, string numero, string tri, string nom, string adr, string tel, string courriel, int idBanniere, string motCle, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address, true))
                {
                    var cmd = connexion.MySqlCommande;

                    // Each parameter is added under the same guard that later appends its
                    // condition, so no placeholder is left without a value. The number matches as
                    // a prefix: "12" becomes "12%", which finds 12, 120 and 1234 but not 312.
                    if (!String.IsNullOrWhiteSpace(numero)) cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = string.Format("{0}%", numero);
                    // The email matches anywhere in the column: "abc" becomes "%abc%".
                    if (!String.IsNullOrWhiteSpace(courriel)) cmd.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = string.Format("%{0}%", courriel);
                    if (idBanniere > 0) cmd.Parameters.Add("@idBanniere", MySqlConnector.MySqlDbType.Int32).Value = idBanniere;

                    // The select yields the aliases Numero, Tri, Nom, Adresse, Tel and Courriel
                    // that the HAVING filters refer to by name. Nom is just nom when type_client
                    // is 1, otherwise "prenom nom". Tel holds all of the client's numbers joined
                    // with ", ". The inner joins on pays_s and province_s drop clients whose ids
                    // have no match. "where 1 = 1 " lets every later condition start with "and ".
                    cmd.CommandText = "select c.idclient, c.numero Numero, ifnull(c.cle_tri, '') Tri, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Nom, concat(ifnull(c.adresse, ''), ' ', ifnull(c.ville, ''), ' (', p.nom_an, ' ', py.nom_an, ') ', ifnull(c.code_postal, '')) Adresse, ifnull((select group_concat(t.numero separator ', ') from client_s_telephone as t where t.idclient = c.idclient), '') Tel, ifnull(c.courriel, '') Courriel, ifnull(ty.descriptionfr,''), ifnull(ty.descriptionan,'') from client_s as c join pays_s as py on py.idpays = c.idpays join province_s as p on p.idprovince = c.idprovince left join typeentite as ty on ty.id = c.idbanniere where 1 = 1 ";
                    if (!String.IsNullOrWhiteSpace(numero)) cmd.CommandText += "and c.numero like @num ";
                    if (!String.IsNullOrWhiteSpace(courriel)) cmd.CommandText += "and c.courriel like @courriel ";
                    if (idBanniere > 0) cmd.CommandText += "and c.idbanniere = @idBanniere ";
                    if (!String.IsNullOrWhiteSpace(tri))
                    {
                        // The sort-key text is split on spaces, and each word becomes its own
                        // AND-ed LIKE. So "ab cd" requires both "%ab%" and "%cd%" in cle_tri, in
                        // any order. Single quotes in a word are replaced by spaces before the
                        // word is wrapped.
                        var lstMot = tri.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lstMot.Length; i++)
                        {
                            cmd.CommandText += string.Format("and c.cle_tri like @tri{0} ", i);
                            cmd.Parameters.Add("@tri" + i, MySqlConnector.MySqlDbType.String).Value = string.Format("%{0}%", lstMot[i].Replace('\'', ' '));
                        }
                    }
                    // The active filter is still in the WHERE section, so it tests the table
                    // column c.actif directly.
                    if (seulementActif) cmd.CommandText += "and c.actif = 1 ";
                    // HAVING is opened only when one of the four alias-based filters is present,
                    // because MySQL accepts select-list aliases such as Nom and Tel in HAVING but
                    // not in WHERE. This guard must stay in step with the four blocks below.
                    // Otherwise their "and Nom like" conditions would land in the WHERE clause,
                    // where the aliases are unknown.
                    if (!String.IsNullOrWhiteSpace(nom) || !String.IsNullOrWhiteSpace(adr) || !String.IsNullOrWhiteSpace(tel) || !String.IsNullOrWhiteSpace(motCle)) cmd.CommandText += "having 1 = 1 ";
                    if (!String.IsNullOrWhiteSpace(nom))
                    {
                        // Name words are matched against the computed Nom, so for a row whose
                        // type_client is not 1, a Nom of "Abc Def" is found by the search "de ab".
                        var lstMot = nom.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lstMot.Length; i++)
                        {
                            cmd.CommandText += string.Format("and Nom like @nom{0} ", i);
                            cmd.Parameters.Add("@nom" + i, MySqlConnector.MySqlDbType.String).Value = string.Format("%{0}%", lstMot[i].Replace('\'', ' '));
                        }
                    }
                    if (!String.IsNullOrWhiteSpace(adr))
                    {
                        // Address words are matched against the combined street, city, province,
                        // country and postal-code string, so "qc 123" can match the province and
                        // the street number at once.
                        var lstMot = adr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lstMot.Length; i++)
                        {
                            cmd.CommandText += string.Format("and Adresse like @adr{0} ", i);
                            cmd.Parameters.Add("@adr" + i, MySqlConnector.MySqlDbType.String).Value = string.Format("%{0}%", lstMot[i].Replace('\'', ' '));
                        }
                    }
                    if (!String.IsNullOrWhiteSpace(tel))
                    {
                        // Phone words are matched against the comma-joined list, so one word can
                        // hit any of a client's several numbers, and "555" matches inside any of
                        // them.
                        var lstMot = tel.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lstMot.Length; i++)
                        {
                            cmd.CommandText += string.Format("and Tel like @tel{0} ", i);
                            cmd.Parameters.Add("@tel" + i, MySqlConnector.MySqlDbType.String).Value = string.Format("%{0}%", lstMot[i].Replace('\'', ' '));
                        }
                    }
                    if (!String.IsNullOrWhiteSpace(motCle))
                    {
                        // Each keyword must appear somewhere in the space-separated concatenation
                        // of number, sort key, name, address, phones and email, and different
                        // keywords may match different fields. Because words are split on spaces,
                        // one keyword cannot span two fields. Distinct prefixes plus an index keep
                        // parameter names such as @nom0 and @motCle0 from colliding.
                        var lstMot = motCle.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < lstMot.Length; i++)
                        {
                            cmd.CommandText += string.Format("and concat(Numero, ' ', Tri, ' ', Nom, ' ', Adresse, ' ', Tel, ' ', Courriel) like @motCle{0} ", i);
                            cmd.Parameters.Add("@motCle" + i, MySqlConnector.MySqlDbType.String).Value = string.Format("%{0}%", lstMot[i].Replace('\'', ' '));
                        }
                    }

                    // The ordering by c.numero is applied before the limit, so the result is the
                    // first 500 matches in number order.
                    cmd.CommandText += "order by c.numero limit 500;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lstClient = new List<RENSATIX.Comptabilite.Client>();
                    // Columns 2, 3 and 5–8 come through ifnull in the query, so GetString sees ''
                    // rather than NULL for them, including the banner descriptions from the left
                    // join.
                    while (dr.Read())
                        lstClient.Add(new RENSATIX.Comptabilite.Client(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetString(5), dr.GetString(6), dr.GetString(7)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstClient;
                }
            }

            /// <summary>
            /// Returns true when at least one client has exactly this number. The comparison is
            /// equality, not LIKE, so % or _ in num have no wildcard effect. HasRows is checked
            /// without reading any row.
            /// </summary>
            public bool ExisteParNum(string num, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address, true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
                    cmd.CommandText = "select idclient from client_s where numero = @num;";
                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var result = dr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Returns the client number for the id, or string.Empty when no row matches; only the
            /// first row is read.
            /// </summary>
            public string GetNumeroClient(int idClient, string database = null, string address = null, bool pooling = true)
            {
                using (var connexion = new Connexion(database, address, pooling))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    cmd.CommandText = "select numero from client_s where idclient = @idClient;";
                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    string result = string.Empty;
                    if (dr.Read()) result = dr.GetString(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Looks up by exact number and returns 0 when no client has it. If several rows share
            /// the number, the first row the server returns wins.
            /// </summary>
            public int GetIdClientParNumero(string numero, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address, true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numero;
                    cmd.CommandText = "select idclient from client_s where numero = @num;";
                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    int result = 0;
                    if (dr.Read()) result = dr.GetInt32(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Lists a client's open items: invoice transactions whose numero_acomba is NULL,
            /// optionally followed by transactions of type_transaction 2. Putting the idclient test
            /// in the inner join's ON clause filters rows just as a WHERE clause would.
            /// </summary>
            public List<frmSoldeClient.Solde> GetSoldeParClient(int idClient, bool inclureBv)
            {
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    cmd.CommandText = "select t.idtransactions, f.numero, f.date Date, t.reference from transactions_facture as f join transactions as t on t.idtransactions = f.idtransaction and t.idclient = @idClient where f.numero_acomba is null";
                    // The second branch has no invoice number, so '' fills column 1. UNION ALL
                    // needs both branches to supply four compatible columns in the same order, and
                    // duplicates are kept.
                    if (inclureBv) cmd.CommandText += " union all select t.idtransactions, '', t.date_transaction, t.reference from transactions as t where t.idclient = @idClient and t.type_transaction = 2;";
                    else cmd.CommandText += ";";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lstSolde = new List<frmSoldeClient.Solde>();
                    while (dr.Read())
                        lstSolde.Add(new frmSoldeClient.Solde(dr.GetInt32(0), dr.GetString(1), dr.GetDateTime(2), dr.GetInt32(3)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstSolde;
                }
            }

            /// <summary>
            /// The update has no where clause, so it sets imprimer_code_produit on every row of
            /// client_s at once. Convert.ToInt16 stores true as 1 and false as 0.
            /// </summary>
            public void UpdateImprimerCodeProduit(bool imprimer)
            {
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@imp", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(imprimer);
                    cmd.CommandText = "update client_s set imprimer_code_produit = @imp;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns the geolocation points of one shipping address ordered by
            /// id_geolocalisation. The constructor receives id, address id, longitude and latitude,
            /// in that column order, with both coordinates read as decimals.
            /// </summary>
            public List<Comptabilite.Client.AdresseExpedition.GeolocalisationAdresseClient> GetLstGeolocalisationParIdAdresse(int idAdresse, string database = null, string address = null, bool pooling = true)
            {
                using (var connexion = new Connexion(database, address, pooling))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idAdresse;
                    cmd.CommandText = "select id_geolocalisation, idadresse, longitude, latitude from client_s_adresse_expedition_geolocalisation where idadresse = @id order by id_geolocalisation;";
                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lstAdresse = new List<Comptabilite.Client.AdresseExpedition.GeolocalisationAdresseClient>();
                    Comptabilite.Client.AdresseExpedition.GeolocalisationAdresseClient geo;
                    while (dr.Read())
                    {
                        geo = new Comptabilite.Client.AdresseExpedition.GeolocalisationAdresseClient(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetDecimal(2),
                            dr.GetDecimal(3));
                        lstAdresse.Add(geo);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstAdresse;
                }
            }

            /// <summary>
            /// Relies on the column order of client_s_telephone through select *. Only column 3 is
            /// null-checked; when it is NULL the phone gets null there, not an empty string.
            /// </summary>
            public List<Comptabilite.Client.Telephone> GetLstTelephonesParClient(int idClient, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address, true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    cmd.CommandText = "select * from client_s_telephone where idclient = @idClient;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lstTelephone = new List<Comptabilite.Client.Telephone>();
                    while (dr.Read())
                    {
                        string tel_comp = null;
                        if (!dr.IsDBNull(3)) tel_comp = dr.GetString(3);
                        // Column 4 is cast to Parametre.TypeTelephone with no range check.
                        lstTelephone.Add(new Comptabilite.Client.Telephone(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), tel_comp, (Parametre.TypeTelephone)dr.GetInt16(4)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstTelephone;
                }
            }

            /// <summary>
            /// Returns true when an exemption row exists for this exact tax and client pair.
            /// </summary>
            public bool ExemptionExist(int idTaxe, int idClient, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address, true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idTaxe", MySqlConnector.MySqlDbType.Int32).Value = idTaxe;
                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    cmd.CommandText = "select idtaxe from client_s_exemption where idtaxe = @idTaxe and idclient = @idClient;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var result = dr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Joins each exemption to its tax and that tax's currency. The currency is shown as
            /// "iso_code (symbol)", for example "CAD ($)". The inner joins drop exemptions whose
            /// tax or currency row is missing.
            /// </summary>
            public List<Comptabilite.Client.Exemption> GetLstExemptionParClient(int idClient, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address, true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    cmd.CommandText = "select ex.idtaxe, ex.idclient, tx.abbreviation, tx.description, tx.taux, concat(d.iso_code, ' (', d.symbol, ')'), ex.numero_exemption from client_s_exemption as ex join taxe_s as tx on tx.idtaxe = ex.idtaxe join devise as d on d.iddevise = tx.iddevise where idclient = @idClient;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lstTelephone = new List<Comptabilite.Client.Exemption>();
                    while (dr.Read()) lstTelephone.Add(new Comptabilite.Client.Exemption(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetString(3), dr.GetDecimal(4), dr.GetString(5), dr.GetString(6)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstTelephone;
                }
            }

            public List<Comptabilite.Client.Note> GetLstNoteParIdClient(int idClient)
            {
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = 3;
                    // The second branch lists 15 columns, so UNION ALL needs n.* to supply exactly
                    // 11 columns before the four added ones. In that branch the text column holds
                    // the attachment path when cheminpiecejointe is non-empty, otherwise the note
                    // text, and the type column is 1 or 0 to match. Module is 0 for client notes
                    // and 1 for attachment notes.
                    cmd.CommandText = "select n.*, ifnull(concat(u.prenom, ' ', u.nom), ''), '', 0, 0 Module from client_s_note as n join usager as u on u.id = n.idusager where n.idclient = @idClient union all select n.id, t.idclient, n.idusager, n.titre, if (n.cheminpiecejointe <> '', n.CheminPieceJointe, n.note), n.datenote, if (n.cheminpiecejointe <> '', 1, 0), n.afficher, null, n.idusager,t.idtransactions, ifnull(concat(u.prenom, ' ', u.nom), ''), t.reference, n.idnotepj, 1 Module from note_pj as n join transactions as t on t.idtransactions = n.idnotepj and t.idclient = @idClient join usager as u on u.id = n.idusager where n.typenote = @type;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lstNote = new List<Comptabilite.Client.Note>();
                    Comptabilite.Client.Note note;
                    while (dr.Read())
                    {
                        // Ordinals 0–7 line up across both branches and feed the constructor the
                        // same way for either source.
                        note = new Comptabilite.Client.Note(
                            dr.GetInt32(0),
                            dr.GetInt32(1),
                            dr.GetInt32(2),
                            dr.GetString(3),
                            dr.GetString(4),
                            dr.GetDateTime(5),
                            (Comptabilite.Client.Note.Type)dr.GetInt16(6),
                            Convert.ToBoolean(dr.GetInt16(7)));
                        if (!dr.IsDBNull(8)) note.IdTransaction = dr.GetInt32(8);
                        // Column 11 is "prenom nom" of the user, or ''. Column 12 is '' for client
                        // notes and the transaction reference for attachment notes.
                        note.Usager = dr.GetString(11);
                        note.Transaction = dr.GetString(12);
                        note.IdTransaction = dr.GetInt32(13);
                        // Column 14 tells the two sources apart: 0 for client_s_note rows, 1 for
                        // note_pj rows.
                        note.ModuleNote = (Comptabilite.Client.Note.Module)dr.GetInt16(14);

                        lstNote.Add(note);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstNote;
                }
            }

            /// <summary>
            /// Reads only client_s_note rows, mapping the first eight columns of select * to the
            /// constructor. Without the joined columns, Usager, Transaction and ModuleNote keep
            /// their constructor values.
            /// </summary>
            public List<Comptabilite.Client.Note> GetLstNoteParIdClientPasCRM(int idClient)
            {
                using (var connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;

                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    cmd.CommandText = "select * from client_s_note where idclient = @idClient;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();
                    var lstNote = new List<Comptabilite.Client.Note>();
                    while (dr.Read()) lstNote.Add(new Comptabilite.Client.Note(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetString(3), dr.GetString(4), dr.GetDateTime(5), (Comptabilite.Client.Note.Type)dr.GetInt16(6), Convert.ToBoolean(dr.GetInt16(7))));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstNote;
                }
            }
        }
    }
}
