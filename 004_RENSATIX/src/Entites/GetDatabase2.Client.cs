/*
 * Reads client data from MySQL: a filtered client search, lookups between a client's id and
 * number, the whole client table, and a client's phones, tax exemptions, activities and the notes
 * of an activity. Every method takes a MySqlCommand from the caller, replaces its CommandText,
 * adds the parameters it needs, runs a reader and maps columns by ordinal into a string, an id or
 * Comptabilite.Client objects and their nested types. The command is shared state across calls:
 * each method disposes its reader before returning, and the methods that add parameters also clear
 * them so the next call starts with none. Because columns are read by index, the SQL column order
 * and the reading code must change together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MySqlConnector;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Client
        {
            /// <summary>
            /// Builds one SELECT over client_s with its country, province and banner description,
            /// adding a filter only for each argument that is not blank, and returns at most 500
            /// clients. Filters on table columns go in WHERE; filters on the computed Nom, Adresse
            /// and Tel aliases and on the keyword go in HAVING, since MySQL lets HAVING refer to
            /// select aliases. Every multi-word value is split on spaces and each word must match,
            /// so the words act as AND.
            /// </summary>
            public List<Comptabilite.Client> GetLstClientPourRecherche(MySqlCommand commande, bool seulementActif, string numero, string tri, string nom, string adr, string tel, string courriel, int idBanniere, string motCle)
            {
                // The client number is matched as a prefix: "12" becomes "12%", which matches 120
                // and 1234 but not 312.
                if (!string.IsNullOrWhiteSpace(numero))
                    commande.Parameters.Add("@num", MySqlDbType.String).Value =
                        string.Format("{0}%", numero);
                // The e-mail is matched anywhere in the address: "gmail" becomes "%gmail%".
                if (!string.IsNullOrWhiteSpace(courriel))
                    commande.Parameters.Add("@courriel", MySqlDbType.String).Value =
                        string.Format("%{0}%", courriel);
                // Zero or a negative id means no banner filter; the same test guards the SQL
                // clause below, so the parameter and its placeholder are always added together.
                if (idBanniere > 0)
                    commande.Parameters.Add("@idBanniere", MySqlDbType.Int32).Value =
                        idBanniere;
                
                // The column order here is read by index below. Column 0 is the id, columns 1 to 6
                // are number, sort key, name, address, phones and e-mail, and column 7 is the
                // French banner description. Column 8, the English description, is selected but
                // never read.
                commande.CommandText =
                    "select c.idclient, c.numero Numero, ifnull(c.cle_tri, '') Tri, " +
                    "concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) Nom, " +
                    "concat(ifnull(c.adresse, ''), ' ', ifnull(c.ville, ''), ' (', p.nom_an, ' ', py.nom_an, ') ', ifnull(c.code_postal, '')) Adresse, " +
                    "ifnull((select group_concat(t.numero separator ', ') from client_s_telephone as t where t.idclient = c.idclient), '') Tel, " +
                    "ifnull(c.courriel, '') Courriel, ifnull(ty.descriptionfr,''), ifnull(ty.descriptionan,'') " +
                    "from client_s as c " +
                    "join pays_s as py on py.idpays = c.idpays " +
                    "join province_s as p on p.idprovince = c.idprovince " +
                    "left join typeentite as ty on ty.id = c.idbanniere " +
                    "where 1 = 1 ";

                // The "where 1 = 1" above lets each optional condition start with "and" whatever
                // conditions come before it.
                if (!string.IsNullOrWhiteSpace(numero))
                    commande.CommandText += "and c.numero like @num ";
                if (!string.IsNullOrWhiteSpace(courriel)) 
                    commande.CommandText += "and c.courriel like @courriel ";
                if (idBanniere > 0)
                    commande.CommandText += "and c.idbanniere = @idBanniere ";
                
                    // Each sort-key word gets its own numbered parameter. Example: "abc def" gives
                    // @tri0 = "%abc%" and @tri1 = "%def%", and both must appear in cle_tri.
                    // Apostrophes are turned into spaces before the word is wrapped, so "O'Neil"
                    // is searched as "%O Neil%".
                    if (!string.IsNullOrWhiteSpace(tri))
                {
                    var lstTri = tri.Split(new string[1] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    var iTri = 0;
                    foreach (var tris in lstTri)
                    {
                        commande.Parameters.Add($"@tri{iTri}", MySqlDbType.String).Value = $"%{tris.Replace('\'', ' ')}%";
                        commande.CommandText += $"and c.cle_tri like @tri{iTri} ";
                        iTri++;
                    }
                }

                // This is the last WHERE condition; it must be appended before the HAVING clause
                // below, or it would land in HAVING instead.
                if (seulementActif)
                    commande.CommandText += "and c.actif = 1 ";

                // HAVING is opened only when at least one of the alias filters below has text,
                // with "1 = 1" so each following filter can start with "and". This test must stay
                // in step with the guards of the four blocks that follow.
                if (!(string.IsNullOrWhiteSpace(nom) && string.IsNullOrWhiteSpace(adr) && string.IsNullOrWhiteSpace(tel)) || !string.IsNullOrWhiteSpace(motCle))
                    commande.CommandText += "having 1 = 1 ";

                // Matches against the Nom alias, first name, a space, then last name. Example:
                // "Jean Trem" gives two conditions, so "Jean Tremblay" matches and "Jeanne Roy"
                // does not.
                if (!string.IsNullOrWhiteSpace(nom))
                {
                    var lstNom = nom.Split(new string[1] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    var iNom = 0;
                    foreach (var noms in lstNom)
                    {
                        commande.Parameters.Add($"@nom{iNom}", MySqlDbType.String).Value = $"%{noms.Replace('\'', ' ')}%";
                        commande.CommandText += $"and Nom like @nom{iNom} ";
                        iNom++;
                    }
                }

                // Address words are matched in the Adresse alias, which joins street, city, the
                // province and country nom_an values and the postal code, so any of those parts
                // can be searched here.
                if (!string.IsNullOrWhiteSpace(adr))
                {
                    var lstAdresse = adr.Split(new string[1] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    var iAdr = 0;
                    foreach (var adrs in lstAdresse)
                    {
                        commande.Parameters.Add($"@adr{iAdr}", MySqlDbType.String).Value = $"%{adrs.Replace('\'', ' ')}%";
                        commande.CommandText += $"and Adresse like @adr{iAdr} ";
                        iAdr++;
                    }
                }

                // Phone words are matched against the comma-separated list of all the client's
                // phone numbers, so a word can match any one of them.
                if (!string.IsNullOrWhiteSpace(tel))
                {
                    var lsttele = tel.Split(new string[1] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    var iTel = 0;
                    foreach (var teles in lsttele)
                    {
                        commande.Parameters.Add($"@tel{iTel}", MySqlDbType.String).Value = $"%{teles.Replace('\'', ' ')}%";
                        commande.CommandText += $"and Tel like @tel{iTel} ";
                        iTel++;
                    }
                }

                // Each keyword must appear somewhere in the space-joined text of number, sort key,
                // name, address, phones and e-mail, so one keyword box can hit any of those
                // fields.
                if (!string.IsNullOrWhiteSpace(motCle))
                {
                    var lstMC = motCle.Split(new string[1] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    var iMC = 0;
                    foreach (var mc in lstMC)
                    {
                        commande.Parameters.Add($"@mc{iMC}", MySqlDbType.String).Value = $"%{mc.Replace('\'', ' ')}%";
                        commande.CommandText += $"and concat(Numero, ' ', Tri, ' ', Nom, ' ', Adresse, ' ', Tel, ' ', Courriel) like @mc{iMC} ";
                        iMC++;
                    }
                }

                // Rows are sorted by number and capped at 500; further matches are not returned.
                commande.CommandText += "order by c.numero limit 500;";
                var reader = commande.ExecuteReader();
                var retour = new List<Comptabilite.Client>();
                // Columns 2, 3, 5, 6 and 7 are wrapped in ifnull in the SQL, so they come back as
                // empty strings rather than null.
                while (reader.Read())
                    retour.Add(new Comptabilite.Client(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                        reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetString(6),
                        reader.GetString(7)));
                // Disposing the reader frees the connection for the next command, and clearing the
                // parameters keeps this search's values off the next query run on the same
                // command.
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }
            /// <summary>
            /// Returns the number of the client with the given id, or an empty string when no row
            /// matches.
            /// </summary>
            public string GetNumeroClient(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.CommandText = "select numero from client_s where idclient = @idClient;";
                var reader = commande.ExecuteReader();
                var numClient = string.Empty;
                if (reader.Read())
                    numClient = reader.GetString(0);
                reader.Dispose();
                commande.Parameters.Clear();
                return numClient;
            }
            /// <summary>
            /// Loads every row of client_s with select *, so each ordinal below depends on the
            /// table's column order. Nullable columns are tested with IsDBNull and left at their
            /// default when null; the others are read directly. Smallint flags become bools through
            /// Convert.ToBoolean, where any nonzero value gives true, and smallint codes are cast
            /// to their enums.
            /// </summary>
            public List<Comptabilite.Client> GetLstClient(MySqlCommand commande)
            {
                commande.CommandText = "select * from client_s;";
                var reader = commande.ExecuteReader();
                var lstClient = new List<Comptabilite.Client>();
                while (reader.Read())
                {
                    // Column 0 is the id and column 1 the number; both go to the constructor, and
                    // the rest are set afterwards.
                    var value = new Comptabilite.Client(reader.GetInt32(0), reader.GetString(1));
                    if (!reader.IsDBNull(2))
                        value.CleTri = reader.GetString(2);
                    if (!reader.IsDBNull(3))
                        value.Nom = reader.GetString(3);
                    if (!reader.IsDBNull(4))
                        value.Prenom = reader.GetString(4);
                    value.Adresse = reader.GetString(5);
                    value.Ville = reader.GetString(6);
                    value.CodePostal = reader.GetString(7);
                    value.IdPays = reader.GetInt32(8);
                    value.IdProvince = reader.GetInt32(9);
                    if (!reader.IsDBNull(10))
                        value.IdTaxeGroupe = new int?(reader.GetInt32(10));
                    if (!reader.IsDBNull(11))
                        value.IdTermePaiement = new int?(reader.GetInt32(11));
                    value.IdRecevable = reader.GetInt32(12);
                    if (!reader.IsDBNull(13))
                        value.IdTypeVente = new int?(reader.GetInt32(13));
                    // The stored code is cast as is, so a value with no matching member still
                    // becomes that enum value.
                    value.TypeDeClient = (Comptabilite.Client.TypeClient)reader.GetInt16(14);
                    value.IdCredit = reader.GetInt32(15);
                    if (!reader.IsDBNull(16))
                        value.LimiteCredit = new decimal?(reader.GetDecimal(16));
                    if (!reader.IsDBNull(17))
                        value.Courriel = reader.GetString(17);
                    if (!reader.IsDBNull(18))
                        value.SiteWeb = reader.GetString(18);
                    if (!reader.IsDBNull(19))
                        value.IdVendeur = new int?(reader.GetInt32(19));
                    if (!reader.IsDBNull(20))
                        value.IdFacturerA = new int?(reader.GetInt32(20));
                    value.CompteCharge = Convert.ToBoolean(reader.GetInt16(21));
                    value.AppliquerRabaisFacturation = Convert.ToBoolean(reader.GetInt16(22));
                    value.LangueDuClient = (Parametre.Langue)reader.GetInt16(23);
                    value.Actif = Convert.ToBoolean(reader.GetInt16(24));
                    value.DesactiverCourriel = Convert.ToBoolean(reader.GetInt16(25));
                    if (!reader.IsDBNull(26))
                        value.RetenueContractuelle = new decimal?(reader.GetDecimal(26));
                    if (!reader.IsDBNull(27))
                        value.NumeroNEQ = reader.GetString(27);
                    value.ImprimerCodeProduit = Convert.ToBoolean(reader.GetInt16(28));
                    if (!reader.IsDBNull(29))
                        value.DateCreation = new DateTime?(reader.GetDateTime(29));
                    value.DesactiverSuivis = Convert.ToBoolean(reader.GetInt16(30));
                    value.NumeroDOS = reader.GetString(31);
                    if (!reader.IsDBNull(32))
                        value.IdBanniere = new int?(reader.GetInt32(32));
                    value.EnvoieEtatCompte = (Comptabilite.Client.EnvoieEtatDeCompte)reader.GetInt16(33);
                    if (!reader.IsDBNull(34))
                        value.NumeroMarchand = reader.GetString(34);
                    if (!reader.IsDBNull(35))
                        value.NumeroCompteChezTransporteur = reader.GetString(35);
                    value.TypeFacturation = (Comptabilite.Client.TypeDeFacturation)reader.GetInt16(36);
                    lstClient.Add(value);
                }
                // No parameters were added here, so only the reader needs releasing.
                reader.Dispose();
                return lstClient;
            }
            /// <summary>
            /// Returns the client's phones; a null extension in column 3 is passed to the
            /// constructor as null.
            /// </summary>
            public List<Comptabilite.Client.Telephone> GetLstTelephonesParClient(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.CommandText = "select * from client_s_telephone where idclient = @idClient;";
                var reader = commande.ExecuteReader();
                var lstTel = new List<Comptabilite.Client.Telephone>();
                while (reader.Read())
                {
                    string extension = null;
                    if (!reader.IsDBNull(3))
                        extension = reader.GetString(3);
                    lstTel.Add(new Comptabilite.Client.Telephone(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), extension, (Parametre.TypeTelephone)reader.GetInt16(4)));
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstTel;
            }
            /// <summary>
            /// Joins each exemption to its tax and the tax's currency. Column 5 is built as ISO
            /// code then symbol in parentheses, for example "CAD ($)", and column 6 is the
            /// exemption number.
            /// </summary>
            public List<Comptabilite.Client.Exemption> GetLstExemptionParClient(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.CommandText = "select ex.idtaxe, ex.idclient, tx.abbreviation, tx.description, tx.taux, concat(d.iso_code, ' (', d.symbol, ')'), ex.numero_exemption " +
                                       "from client_s_exemption as ex " +
                                       "join taxe_s as tx on tx.idtaxe = ex.idtaxe " +
                                       "join devise as d on d.iddevise = tx.iddevise " +
                                       "where idclient = @idClient;";
                var reader = commande.ExecuteReader();
                var lstExemption = new List<Comptabilite.Client.Exemption>();
                while (reader.Read())
                    lstExemption.Add(new Comptabilite.Client.Exemption(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDecimal(4), reader.GetString(5), reader.GetString(6)));
                reader.Dispose();
                commande.Parameters.Clear();
                return lstExemption;
            }
            /// <summary>
            /// Looks up the client id by exact number, unlike the prefix match of the search; 0
            /// means no client has that number.
            /// </summary>
            public int GetIdClientParNumero(MySqlCommand commande, string numero)
            {
                commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                commande.CommandText = "select idclient from client_s where numero = @num;";
                var reader = commande.ExecuteReader();
                int id = 0;
                if (reader.Read())
                    id = reader.GetInt32(0);
                reader.Dispose();
                commande.Parameters.Clear();
                return id;
            }
            /// <summary>
            /// Keeps only activities whose type is 1 or 3 and whose category is neither 1 nor 3.
            /// Column 2 is passed before column 1 to match the constructor's argument order, and
            /// column 7, the type, goes before the date in column 5. Column 6 may be null, and
            /// DateDu is then left unset.
            /// </summary>
            public List<Comptabilite.Client.Activite> GetLstActiviteParIdClientTransacEtEchan(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.CommandText = "SELECT * from client_s_activite as a where a.idclient = @idClient and (a.type_activite = 1 or a.type_activite = 3) and a.categorie != 3 and a.categorie != 1 ";
                var reader = commande.ExecuteReader();
                var lstActivite = new List<Comptabilite.Client.Activite>();
                while (reader.Read())
                {
                    var temp = new Comptabilite.Client.Activite(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(1),
                            (Comptabilite.Client.Activite.Category)reader.GetInt16(3),
                            (Comptabilite.Client.Activite.Status)reader.GetInt16(4), (Comptabilite.Client.Activite.TypeActivite)reader.GetInt16(7)
                            , reader.GetDateTime(5), reader.GetInt32(8));
                    if (!reader.IsDBNull(6))
                    {
                        temp.DateDu = new DateTime?(reader.GetDateTime(6));
                    }
                    temp.Details_note = reader.GetString(9);
                    temp.IdNote = reader.GetInt32(10);
                    lstActivite.Add(temp);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstActivite;
            }
            /// <summary>
            /// Reads the activities tied to one transaction of a client and of one activity type.
            /// The mapping from column to field is the same as in the method above, so a change to
            /// client_s_activite's columns must update both.
            /// </summary>
            public List<Comptabilite.Client.Activite> GetLstActivitesToUpdatePourTransac(MySqlCommand commande, int idclient, int idtransaction, int type)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
                commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idtransaction;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = type;
                commande.CommandText = "select a.* from client_s_activite as a where a.idclient = @idClient and a.idtransaction = @idTransaction and a.type_activite = @type; ";
                var reader = commande.ExecuteReader();
                var lstActivite = new List<Comptabilite.Client.Activite>();
                while (reader.Read())
                {
                    var temp = new Comptabilite.Client.Activite(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(1),
                            (Comptabilite.Client.Activite.Category)reader.GetInt16(3),
                            (Comptabilite.Client.Activite.Status)reader.GetInt16(4), (Comptabilite.Client.Activite.TypeActivite)reader.GetInt16(7)
                            , reader.GetDateTime(5), reader.GetInt32(8));
                    if (!reader.IsDBNull(6))
                    {
                        temp.DateDu = new DateTime?(reader.GetDateTime(6));
                    }
                    temp.Details_note = reader.GetString(9);
                    temp.IdNote = reader.GetInt32(10);
                    lstActivite.Add(temp);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstActivite;
            }
            /// <summary>
            /// Returns up to the 500 most recent notes of an activity, newest first. After every
            /// note column (0 to 16) the query appends the attachment count (17), the rendezvous
            /// columns from a left join (18 to 26), the author's name (27), the last editor's name
            /// (28) and the rendezvous participants joined by commas (29). The author is an inner
            /// join, so a note whose user row is missing is not returned; the editor is a left join
            /// and may be null.
            /// </summary>
            public List<Comptabilite.Client.Note> GetLstNoteParIdActivite(MySqlCommand commande, int idactivite)
            {
                commande.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = idactivite;
                commande.CommandText = "select n.*,(select count(pj.idnote)  from client_s_note_pj as pj where pj.idnote = n.idclient_note) PJ,rv.*,u.nomusager,ue.nomusager,if(rv.idnote_rendezvous is null,null,(select group_concat(participant separator ', ') from client_s_note_rendezvous_participants where idnote = rv.idnote_rendezvous)) Participants from client_s_note as n left join client_s_note_rendezvous as rv on rv.idnote_rendezvous = n.idclient_note join usager as u on u.id = n.idusager left join usager as ue on ue.id = n.idusager_modif where n.idactivite = @idActivite order by n.date desc limit 500;";
                var reader = commande.ExecuteReader();
                var lstNote = new List<Comptabilite.Client.Note>();
                while (reader.Read())
                {
                    // The ninth argument is always null here; columns 10 and 13 are read for the
                    // constructor out of column order.
                    var nvNote = new Comptabilite.Client.Note(reader.GetInt32(0), reader.GetInt32(1),
                        reader.GetString(2), reader.GetString(3), reader.GetDateTime(4), (Comptabilite.Client.Note.Type)reader.GetInt16(5), Convert.ToBoolean(reader.GetInt16(6)),
                        reader.GetInt32(7), null, (Comptabilite.Client.Activite.Status)reader.GetInt16(10), (Comptabilite.Client.Activite.Category)reader.GetInt16(13));
                    nvNote.Statut = Convert.ToBoolean(reader.GetInt16(8));
                    if (!reader.IsDBNull(9))
                    {
                        nvNote.DateNote = new DateTime?(reader.GetDateTime(9));
                    }
                    nvNote.IdUsagerModif = reader.GetInt32(11);
                    if (!reader.IsDBNull(12))
                    {
                        nvNote.DateDeModification = new DateTime?(reader.GetDateTime(12));
                    }
                    else
                    {
                        nvNote.DateDeModification = null;
                    }
                    // Column 14 is read as a smallint and widened to int before the cast to the
                    // enum.
                    nvNote.NoteDuSysteme = (Comptabilite.Client.Note.NoteSysteme)(int)reader.GetInt16(14);
                    nvNote.IdLigneCommande = reader.GetInt32(15);
                    nvNote.IdUsagerDestination = reader.GetInt32(16);
                    // Only whether the attachment count is zero or more matters; the count itself
                    // is not kept.
                    if (reader.GetInt16(17) > 0)
                    {
                        nvNote.hasPieceJointe = true;
                    }
                    else
                    {
                        nvNote.hasPieceJointe = false;
                    }
                    // Column 18 is the rendezvous id; it is null when the note has no rendezvous
                    // row, and rv is then left unset.
                    if (!reader.IsDBNull(18))
                    {
                        nvNote.rv = new Comptabilite.Client.Note.RendezVousNote(reader.GetInt32(18), reader.GetInt32(19),
                                reader.GetDateTime(20), (Comptabilite.Client.Note.RendezVousNote.StatutRV)reader.GetInt16(21),
                                reader.GetString(22), reader.GetDateTime(23), Convert.ToBoolean(reader.GetInt16(24)), (Comptabilite.Client.Note.RendezVousNote.TempsRappel)reader.GetInt32(25));
                        // A null entry id becomes an empty string rather than null.
                        if (!reader.IsDBNull(26))
                            nvNote.rv.EntryID = reader.GetString(26);
                        else
                            nvNote.rv.EntryID = string.Empty;
                        // The SQL yields null participants when the note has no rendezvous or none
                        // are listed; the flag below records that participants were already loaded
                        // by this query.
                        if (!reader.IsDBNull(29))
                            nvNote.rv.Participants = reader.GetString(29);
                        nvNote.rv.requeteParticipantsDone = true;
                    }

                    nvNote.NomUsager = reader.GetString(27);
                    if (!reader.IsDBNull(28))
                        nvNote.NomUsagerModification = reader.GetString(28);
                    lstNote.Add(nvNote);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstNote;
            }
        }
    }
}
