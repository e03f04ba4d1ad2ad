/*
 * Reads billing records from a MySQL database and turns the result rows into the program's entity
 * objects: contractor projects, contractual holdbacks and their archives, later reminders,
 * installation requests with their attachments, and expenses. Every method uses the same steps. It
 * opens a Connexion in a using block, takes its MySqlCommand, adds parameters, sets the SQL text,
 * opens the connection, reads the result, then closes the connection and clears the parameters
 * before returning. Single-record lookups read only the first row and return null when nothing
 * matches. List lookups return an empty list. The methods keep no state of their own between
 * calls.
 */
using MySqlConnector;
using Syncfusion;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Facturation
        {
            /// <summary>
            /// Retourne la liste de project contracteur trier par nom. Le nom et le numero de la liste doit correspondre au filtre.
            /// </summary>
            /// <param name="filter"></param>
            /// <returns></returns>
            public List<ProjetContracteur> GetListeProjetContracteurParNumeroEtNom(string filter)
            {
                // Both lookups on projet_contracteur build the object from the column positions of
                // SELECT *. The table's column order must therefore match the indices read below,
                // and adding or reordering a column shifts every later index.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@filter", MySqlDbType.String).Value = filter;
                    // The filter is compared for exact equality, not with LIKE, so a partial
                    // number or name returns nothing. Rows matching on either Num or Nom are
                    // sorted by nom, and an empty list is returned when nothing matches.
                    command.CommandText = "SELECT * FROM projet_contracteur WHERE Num = @filter OR Nom = @filter ORDER BY nom;";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<ProjetContracteur> listeProjets = new List<ProjetContracteur>();
                    while (reader.Read())
                    {
                        int? numeroContrat;
                        // Only columns 4, 6 and 14 are checked for NULL and mapped to null. The
                        // other Get calls in the constructor below would throw if their column
                        // held NULL.
                        if (!reader.IsDBNull(4)) numeroContrat = reader.GetInt32(4);
                        else numeroContrat = null;

                        DateTime? date;
                        if (!reader.IsDBNull(6)) date = reader.GetDateTime(6);
                        else date = null;

                        decimal? budget;
                        if (!reader.IsDBNull(14)) budget = reader.GetDecimal(14);
                        else budget = null;

                        // Column 5 is read as a 16-bit integer and cast straight to the Statut
                        // enum, so a number with no named member still becomes an enum holding
                        // that number.
                        ProjetContracteur projet = new ProjetContracteur(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3), numeroContrat,
                            (ProjetContracteur.Statut)reader.GetInt16(5), date, reader.GetInt32(7), reader.GetString(8), reader.GetString(9), reader.GetString(10), reader.GetInt32(11),
                            reader.GetInt32(12), reader.GetBoolean(13), budget);

                        listeProjets.Add(projet);
                    }
                    // If reading throws, this Close and the Clear below are skipped, and only the
                    // using block's disposal of connexion runs.
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return listeProjets;
                }
            }
            /// <summary>
            /// Retourne un projet contracteur
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
            public ProjetContracteur GetProjetContracteurParId(int id)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    command.CommandText = "SELECT * FROM projet_contracteur WHERE id = @id;";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    ProjetContracteur projet = null;
                    // Only the first row is read. With no match the method returns null, so
                    // callers must check for null.
                    if (reader.Read())
                    {
                        int? numeroContrat;
                        if (!reader.IsDBNull(4)) numeroContrat = reader.GetInt32(4);
                        else numeroContrat = null;

                        DateTime? date;
                        if (!reader.IsDBNull(6)) date = reader.GetDateTime(6);
                        else date = null;

                        decimal? budget;
                        if (!reader.IsDBNull(14)) budget = reader.GetDecimal(14);
                        else budget = null;

                        projet = new ProjetContracteur(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3), numeroContrat,
                            (ProjetContracteur.Statut)reader.GetInt16(5), date, reader.GetInt32(7), reader.GetString(8), reader.GetString(9), reader.GetString(10), reader.GetInt32(11),
                            reader.GetInt32(12), reader.GetBoolean(13), budget);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return projet;
                }
            }
            /// <summary>
            /// Reports whether any holdback row points, through its original invoice, to an invoice
            /// belonging to transaction idTransac.
            /// </summary>
            public bool RetenueAppliquerSurTransaction(int idTransac)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@id", DbType.Int32).Value = idTransac;
                    // The transaction filter sits in the join condition, so the join keeps only
                    // holdbacks whose original invoice carries this transaction's id. The selected
                    // column itself is never read.
                    command.CommandText = "select r.idlignetransaction from transactions_retenue_contractuelle as r join transactions_facture as f on f.idtransactions_facture = r.idfacture_original and f.idtransaction = @id;";
                    command.Connection.Open();

                    MySqlDataReader myReader = command.ExecuteReader();
                    // HasRows answers without calling Read. It is true as soon as one matching
                    // holdback exists and false for a transaction id with none.
                    bool retenueAppliquer = myReader.HasRows;

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return retenueAppliquer;
                }
            }
            /// <summary>
            /// Returns the holdback that has idFacture as its original invoice, or null when there
            /// is none. The query has no ORDER BY, so if several rows match, the first one the
            /// server returns is used.
            /// </summary>
            public Transaction.RetenueContractuelle GetRetenueContractuelleParFacture(int idFacture)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@id", DbType.Int32).Value = idFacture;
                    command.CommandText = "select * from transactions_retenue_contractuelle where idfacture_original = @id;";
                    command.Connection.Open();

                    MySqlDataReader myReader = command.ExecuteReader();
                    Transaction.RetenueContractuelle retenueContractuelle = null;
                    if (myReader.Read())
                    {
                        // Columns 0 and 1 go to the constructor, and columns 2 to 5 must be
                        // non-NULL. Column 5 is stored as a small integer, and any nonzero value
                        // means the holdback has been billed.
                        retenueContractuelle = new Transaction.RetenueContractuelle(myReader.GetInt32(0), myReader.GetInt32(1));
                        retenueContractuelle.IdLigneTransaction = myReader.GetInt32(2);
                        retenueContractuelle.RetenuePourcentage = myReader.GetDecimal(3);
                        retenueContractuelle.RetenueMontant = myReader.GetDecimal(4);
                        retenueContractuelle.RetenueFacturer = Convert.ToBoolean(myReader.GetInt16(5));
                        // Columns 6 to 8 link the holdback to the invoice and lines that billed or
                        // reversed it. When a column is NULL, the property keeps whatever the
                        // constructor set.
                        if (!myReader.IsDBNull(6)) retenueContractuelle.IdFactureRetenueFacturer = myReader.GetInt32(6);
                        if (!myReader.IsDBNull(7)) retenueContractuelle.IdLigneTransactionRetenueFacturer = myReader.GetInt32(7);
                        if (!myReader.IsDBNull(8)) retenueContractuelle.IdLigneTransactionRetenueRenverser = myReader.GetInt32(8);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return retenueContractuelle;
                }
            }
            /// <summary>
            /// Looks up the holdback attached to transaction line idDetailForfaitaire, but only
            /// when the invoice in its idfacture column is of the forfaitaire type. Otherwise it
            /// returns null.
            /// </summary>
            public Transaction.RetenueContractuelle GetRetenueContractuelleForfaitaire(int idDetailForfaitaire)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@id", DbType.Int32).Value = idDetailForfaitaire;
                    command.Parameters.Add("@type", DbType.Int16).Value = (int)Transaction.Facture.TypeDeFacture.forfaitaire;
                    // This join uses r.idfacture, while the two queries above join on
                    // r.idfacture_original.
                    command.CommandText = "select r.* from transactions_retenue_contractuelle as r join transactions_facture as f on f.idtransactions_facture = r.idfacture and f.type = @type where r.idlignetransaction = @id;";
                    command.Connection.Open();

                    MySqlDataReader myReader = command.ExecuteReader();
                    Transaction.RetenueContractuelle retenueContractuelle = null;
                    if (myReader.Read())
                    {
                        retenueContractuelle = new Transaction.RetenueContractuelle(myReader.GetInt32(0), myReader.GetInt32(1));
                        retenueContractuelle.IdLigneTransaction = myReader.GetInt32(2);
                        retenueContractuelle.RetenuePourcentage = myReader.GetDecimal(3);
                        retenueContractuelle.RetenueMontant = myReader.GetDecimal(4);
                        retenueContractuelle.RetenueFacturer = Convert.ToBoolean(myReader.GetInt16(5));
                        if (!myReader.IsDBNull(6)) retenueContractuelle.IdFactureRetenueFacturer = myReader.GetInt32(6);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return retenueContractuelle;
                }
            }
            /// <summary>
            /// Searches the holdback archives with optional filters: an archive id above zero, a
            /// date, an invoice number prefix, and client, project and reference text. Empty or
            /// whitespace filters are ignored. Each active filter adds its SQL fragment and its
            /// parameter under the same condition, so every placeholder in the text has a value.
            /// </summary>
            public List<Transaction.RetenueContractuelle.Archive.VirtualMode> GetArchivesRetenueContractuelle(int idArchive, string date, string facture, string client, string projet, string reference)
            {
                // The date parts stay 0 unless parsed, and 0 means that part is not filtered.
                int year = 0;
                int month = 0;
                int day = 0;

                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    if (idArchive > 0) command.Parameters.Add("@id", DbType.Int32).Value = idArchive;
                    if (!string.IsNullOrWhiteSpace(facture)) command.Parameters.Add("@fact", DbType.String).Value = facture + "%";
                    if (!string.IsNullOrWhiteSpace(client)) command.Parameters.Add("@numClient", DbType.String).Value = client + "%";
                    // A string shorter than four characters, or of length 5, 7 or more than 8,
                    // sets no date part and adds no date filter.
                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        try
                        {
                            // The string is read as year, month and day digits. For example,
                            // "12345678" gives year 1234, month 56 and day 78. Values are not
                            // range-checked, and MySQL month() only returns 1 to 12, so a month of
                            // 56 matches no archive.
                            if (date.Length == 8)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                                day = Convert.ToInt32(date.Substring(6, 2));
                            }
                            else if (date.Length == 6)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                            }
                            else if (date.Length == 4) year = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }

                        if (year > 0) command.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (month > 0) command.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                        if (day > 0) command.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                    }

                    // Column 4 shows the client's nom alone when type_client is 1; otherwise it
                    // shows prenom and nom, treating a missing prenom as empty. Column 6, aliased
                    // Reference, lists the numbers of the original invoices whose holdbacks were
                    // billed on this archive's invoice, joined with commas, or an empty string
                    // when there are none.
                    command.CommandText = "select ar.idtransactions_retenue_contractuelle_archive, ar.idfacture, ar.date, f.numero, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom,''), ' ', c.nom)), ifnull(concat(p.num, ' ', p.nom),''), ifnull((select group_concat(f2.numero separator ', ') from transactions_retenue_contractuelle as r join transactions_facture as f2 on f2.idtransactions_facture = r.idfacture_original where r.idfacture_retenue_facturer = ar.idfacture),'') Reference, f.idtransaction from transactions_retenue_contractuelle_archive as ar join transactions_facture as f on f.idtransactions_facture = ar.idfacture ";
                    // The invoice filter is a prefix match placed in the inner join's ON clause,
                    // so archives whose invoice number does not start with the text are dropped.
                    if (!string.IsNullOrWhiteSpace(facture)) command.CommandText += "and f.numero like @fact ";
                    // The remaining text is appended in SQL clause order (joins, then WHERE,
                    // HAVING and ORDER BY), so any new fragment must be added in its matching
                    // section.
                    command.CommandText += "join transactions as t on t.idtransactions = f.idtransaction join client_s as c on c.idclient = t.idclient ";
                    if (!string.IsNullOrWhiteSpace(client))
                    {
                        // A client matches when its numero starts with the text, or when every
                        // space-separated word occurs somewhere in "prenom nom". For "ab cd" the
                        // parameters are @client0 = %ab% and @client1 = %cd%, and both must match.
                        command.CommandText += "and (c.numero like @numClient or (1=1 ";
                        var arrPart = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < arrPart.Length; i++)
                        {
                            command.CommandText += "and concat(ifnull(c.prenom,''), ' ', c.nom) like @client" + i + " ";
                            // Apostrophes are removed from each word before it is wrapped in %
                            // wildcards.
                            command.Parameters.Add("@client" + i, DbType.String).Value = "%" + arrPart[i].Replace("'", "") + "%";
                        }
                        command.CommandText += ")) ";
                    }
                    if (!string.IsNullOrWhiteSpace(projet))
                    {
                        // With a project filter the join is inner, so archives without a project
                        // disappear, and each word must occur in the project's "num nom". Without
                        // the filter, a left join keeps those archives and their column 5 becomes
                        // an empty string.
                        command.CommandText += "join projet_contracteur as p on p.id = ar.idprojet ";
                        var arrPart = projet.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < arrPart.Length; i++)
                        {
                            command.CommandText += "and concat(p.num, ' ', p.nom) like @projet" + i + " ";
                            command.Parameters.Add("@projet" + i, DbType.String).Value = "%" + arrPart[i].Replace("'", "") + "%";
                        }
                    }
                    else command.CommandText += "left join projet_contracteur as p on p.id = ar.idprojet ";
                    // WHERE 1=1 is emitted only when at least one of the following conditions will
                    // be added, so each of them can start with "and".
                    if (idArchive > 0 || year > 0 || month > 0 || day > 0) command.CommandText += "where 1=1 ";
                    if (idArchive > 0) command.CommandText += "and ar.idtransactions_retenue_contractuelle_archive = @id ";
                    if (year > 0) command.CommandText += "and year(ar.date) = @year ";
                    if (month > 0) command.CommandText += "and month(ar.date) = @month ";
                    if (day > 0) command.CommandText += "and day(ar.date) = @day ";
                    // Reference is a select alias, so it is filtered in HAVING, which MySQL
                    // accepts on aliases even without GROUP BY. Every word must occur in the
                    // comma-joined invoice list.
                    if (!string.IsNullOrWhiteSpace(reference))
                    {
                        command.CommandText += "having 1=1 ";
                        var arrPart = reference.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < arrPart.Length; i++)
                        {
                            command.CommandText += "and Reference like @reference" + i + " ";
                            command.Parameters.Add("@reference" + i, DbType.String).Value = "%" + arrPart[i].Replace("'", "") + "%";
                        }
                        // With a reference filter, results come in ascending archive id order with
                        // no row limit. Without it, only the newest 500 archives by id are
                        // returned.
                        command.CommandText += "order by ar.idtransactions_retenue_contractuelle_archive;";
                    }
                    else command.CommandText += "order by ar.idtransactions_retenue_contractuelle_archive desc limit 500;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    List<Transaction.RetenueContractuelle.Archive.VirtualMode> listeArchives = new List<Transaction.RetenueContractuelle.Archive.VirtualMode>();
                    while (reader.Read())
                    {
                        // The project and reference columns fall back to empty strings through
                        // ifnull, so they read as "" when an archive has no project or no billed
                        // holdback.
                        Transaction.RetenueContractuelle.Archive.VirtualMode archive = new Transaction.RetenueContractuelle.Archive.VirtualMode(reader.GetInt32(0),
                            reader.GetInt32(1), reader.GetDateTime(2), null);
                        archive.Facture = reader.GetString(3);
                        archive.Client = reader.GetString(4);
                        archive.Projet = reader.GetString(5);
                        archive.Reference = reader.GetString(6);
                        archive.IdTransaction = reader.GetInt32(7);
                        listeArchives.Add(archive);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return listeArchives;
                }
            }
            /// <summary>
            /// Returns the first later-reminder row for transaction line idLigneTransac, or null
            /// when none exists. Column 5 is optional, and the other columns read here must be
            /// non-NULL.
            /// </summary>
            public Transaction.Rappel GetReserveUlterieure(int idLigneTransac)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idLigneTransac", DbType.Int32).Value = idLigneTransac;
                    command.CommandText = "select * from transactions_rappel where idlignetransaction = @idLigneTransac;";
                    command.Connection.Open();

                    MySqlDataReader myReader = command.ExecuteReader();
                    Transaction.Rappel rappel = null;
                    if (myReader.Read())
                    {
                        // The constructor takes columns 0, 1 and 6. The remaining columns are set
                        // afterwards, and column 5 is left unset when NULL.
                        rappel = new Transaction.Rappel(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(6));
                        rappel.IdUsager = myReader.GetInt32(2);
                        rappel.Date = myReader.GetDateTime(3);
                        rappel.Commentaire = myReader.GetString(4);
                        if (!myReader.IsDBNull(5)) rappel.IdLigneTransaction = myReader.GetInt32(5);
                        rappel.DateCreation = myReader.GetDateTime(7);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return rappel;
                }
            }
            /// <summary>
            /// Uses the same lookup and column mapping as GetReserveUlterieure, but keeps only rows
            /// whose idusager equals idUsager.
            /// </summary>
            public Transaction.Rappel GetReserveUlterieureParUsager(int idLigneTransac, int idUsager)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idLigneTransac", DbType.Int32).Value = idLigneTransac;
                    command.Parameters.Add("@idUser", DbType.Int32).Value = idUsager;
                    command.CommandText = "select * from transactions_rappel where idlignetransaction = @idLigneTransac and idusager = @idUser;";
                    command.Connection.Open();

                    MySqlDataReader myReader = command.ExecuteReader();
                    Transaction.Rappel rappel = null;
                    if (myReader.Read())
                    {
                        rappel = new Transaction.Rappel(myReader.GetInt32(0), myReader.GetInt32(1), myReader.GetInt32(6));
                        rappel.IdUsager = myReader.GetInt32(2);
                        rappel.Date = myReader.GetDateTime(3);
                        rappel.Commentaire = myReader.GetString(4);
                        if (!myReader.IsDBNull(5)) rappel.IdLigneTransaction = myReader.GetInt32(5);
                        rappel.DateCreation = myReader.GetDateTime(7);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return rappel;
                }
            }
            /// <summary>
            /// Loads one installation request by id. The database and address arguments are
            /// forwarded unchanged to the Connexion constructor, as in the two attachment queries
            /// below.
            /// </summary>
            public Transaction.DemandeInstallation GetDemandeInstallationParId(int idDemandeInstallation, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@iddemande", MySqlDbType.Int32).Value = idDemandeInstallation;
                    command.CommandText = "SELECT * FROM transactions_demande_installation WHERE iddemande_installation = @iddemande;";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Transaction.DemandeInstallation demande = null;
                    if (reader.Read())
                    {
                        int id = reader.GetInt32(0);
                        // Nullable text columns become empty strings, nullable dates and ids
                        // become null, and a NULL column 6 becomes false. Columns 0, 2 to 4, 7 to
                        // 9, 11 and 16 are read without a NULL check.
                        string noSoumission = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                        int idAdresseClient = reader.GetInt32(2);
                        DateTime lancepar_le = reader.GetDateTime(3);
                        DateTime datelimite = reader.GetDateTime(4);
                        string noPermis = reader.IsDBNull(5) ? string.Empty : reader.GetString(5);
                        bool copieSurPlace = reader.IsDBNull(6) ? false : Convert.ToBoolean(reader.GetInt16(6));
                        int lanceParUsager = reader.GetInt32(7);
                        int modifParUsager = reader.GetInt32(8);
                        DateTime lastModif = reader.GetDateTime(9);
                        int? envoyeAuxUsagers = reader.IsDBNull(10) ? (int?)null : reader.GetInt32(10);
                        int typeContrat = reader.GetInt32(11);
                        string observation = reader.IsDBNull(12) ? string.Empty : reader.GetString(12);
                        DateTime? dateVisite = reader.IsDBNull(13) ? (DateTime?)null : reader.GetDateTime(13);
                        DateTime? datePavage = reader.IsDBNull(14) ? (DateTime?)null : reader.GetDateTime(14);
                        int? idFrnMarquageLimites = reader.IsDBNull(15) ? (int?)null : reader.GetInt32(15);
                        bool facturerSurPlace = reader.GetBoolean(16);
                        demande = new Transaction.DemandeInstallation(id, noSoumission, idAdresseClient, lancepar_le, datelimite,
                        noPermis, copieSurPlace, (Transaction.DemandeInstallation.Statut)lanceParUsager, modifParUsager, lastModif,
                        envoyeAuxUsagers, typeContrat, observation, dateVisite, datePavage, idFrnMarquageLimites, facturerSurPlace);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return demande;
                }
            }
            /// <summary>
            /// Lists the attachment links of installation request iddemande_ins, each built from
            /// columns 0 and 1. An id with no links gives an empty list.
            /// </summary>
            public List<Transaction.DemandeInstallation.PieceJointe> GetLstDemandeInstallationPieceJointe(int iddemande_ins, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@iddemande_ins", MySqlDbType.Int32).Value = iddemande_ins;
                    command.CommandText = "select * from transactions_demande_installation_pj where iddemande_installation = @iddemande_ins;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    List<Transaction.DemandeInstallation.PieceJointe> liste = new List<Transaction.DemandeInstallation.PieceJointe>();
                    while (reader.Read()) liste.Add(new Transaction.DemandeInstallation.PieceJointe(reader.GetInt32(0), reader.GetInt32(1)));

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return liste;
                }
            }
            /// <summary>
            /// Collects, as Note_PJ objects for an email, the client note attachments that are
            /// linked to installation request iddemande_ins and belong to a transaction-type
            /// activity of transaction idTransac.
            /// </summary>
            public List<Note_PJ> GetLstDemandeInstallationPieceJointePourCourriel(int idTransac, int iddemande_ins, bool loadAttachment = false, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    command.Parameters.Add("@iddemande_ins", MySqlDbType.Int32).Value = iddemande_ins;
                    command.Parameters.Add("@typeActivite", MySqlDbType.Int16).Value = (int)Comptabilite.Client.Activite.TypeActivite.transaction;
                    command.Parameters.Add("@type", MySqlDbType.Int16).Value = 3;
                    // The select follows the Note_PJ constructor's positions, with literal values
                    // in columns 4 (''), 6 (3) and 7 (0).
                    command.CommandText = "select n.idclient_note,pj.idclient_s_note_pj,pj.nom,n.note,'',n.date,3,0,n.idusager,";
                    // Column 9 is NULL unless loadAttachment is true, so attachment contents are
                    // transferred only when asked for, and PieceJointe then stays unset.
                    if (!loadAttachment) command.CommandText += "null,";
                    else command.CommandText += "pj.piece_jointe,";
                    // The usager join is a left join, so notes without a matching user still
                    // appear, with an empty name in column 10. The other joins are inner and drop
                    // notes whose activity or attachment link does not match.
                    command.CommandText += "ifnull(concat(u.prenom, ' ', u.nom), ''),1 Type,pj.extension from client_s_note as n join client_s_note_pj as pj on pj.idnote = n.idclient_note left join usager as u on u.id = n.idusager join client_s_activite as a on a.idactivite = n.idactivite and a.type_activite = @typeActivite and a.idtransaction = @idTransac join transactions_demande_installation_pj as tdipj on tdipj.idpiece_jointe = pj.idclient_s_note_pj where tdipj.iddemande_installation = @iddemande_ins; ";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    List<Note_PJ> liste = new List<Note_PJ>();
                    while (reader.Read())
                    {
                        // The constructor's ninth argument is the user name from column 10, and
                        // its last argument is null; column 9 is handled on the next line.
                        Note_PJ note = new Note_PJ(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetDateTime(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetString(10), null);
                        if (!reader.IsDBNull(9)) note.PieceJointe = (byte[])reader.GetValue(9);
                        // Column 11 is always the literal 1 from the query, cast to TypePJ.
                        note.TypePieceJointe = (Note_PJ.TypePJ)reader.GetInt16(11);
                        // Empty or whitespace note text falls back to the titre property.
                        if (String.IsNullOrWhiteSpace(note.note)) note.note = note.titre;
                        if (!reader.IsDBNull(12)) note.Extension = reader.GetString(12);

                        liste.Add(note);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return liste;
                }
            }
            /// <summary>
            /// Returns the first expense row linked to transaction line idLigneTransaction, or
            /// null. The supplier invoice and accounting entry ids in columns 4 and 5 are set only
            /// when not NULL.
            /// </summary>
            public Transaction.Depense GetDepenseParIdLigneTransaction(int idLigneTransaction)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@id", DbType.Int32).Value = idLigneTransaction;
                    command.CommandText = "select * from transactions_depense where idlignetransaction = @id;";
                    command.Connection.Open();

                    MySqlDataReader reader = command.ExecuteReader();
                    Transaction.Depense depense = null;
                    if (reader.Read())
                    {
                        depense = new Transaction.Depense(reader.GetInt32(0));
                        depense.IdLigneTransaction = reader.GetInt32(1);
                        depense.IdUsager = reader.GetInt32(2);
                        depense.TimeStamp = reader.GetDateTime(3);
                        if (!reader.IsDBNull(4)) depense.IdFactureFournisseur = reader.GetInt32(4);
                        if (!reader.IsDBNull(5)) depense.IdEcritureComptable = reader.GetInt32(5);
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return depense;
                }
            }
        }
    }
}
