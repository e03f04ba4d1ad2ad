/*
 * Loads supplier records from MySQL into Comptabilite.Fournisseur objects, either as full records
 * or as light search rows, and checks whether a supplier number exists. Every method opens its own
 * Connexion in a using block and works through that connexion's command: it adds parameters,
 * builds the SQL text, opens, reads, closes, then clears the parameters. The search methods add
 * optional WHERE clauses on table columns and optional HAVING clauses on computed aliases, and
 * split free text into words that must all match. The full reads map fournisseur_s columns by
 * position, so their indexes follow that table's column order.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows;
using MySqlConnector;
using RENSATIX.Comptabilite;
using CProvince = RENSATIX.Comptabilite.Province;
using System.Linq;
using System.Text;
using RENSATIX.Entites;
using WELMEVEX;
using DevExpress.XtraRichEdit;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Fournisseur
        {
            /// <summary>
            /// Returns full supplier records that can deliver or install: suppliers whose service
            /// type is a delivery type, plus transporteur suppliers, each either without a linked
            /// usager or linked to a delivery or installer employee. When seulementActif is true,
            /// inactive suppliers and inactive linked users are excluded.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurServciceLivreurs(bool seulementActif, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // The enum values are sent as Int16 parameters so the SQL compares them with
                    // the stored numeric type codes, and no number is written into the text.
                    cmd.Parameters.Add("@typeFS", MySqlDbType.Int16).Value = (int)TypesEntite.FournisseurService;
                    cmd.Parameters.Add("@transporteur", MySqlDbType.Int16).Value = (int)Comptabilite.Fournisseur.Type.transporteur;
                    cmd.Parameters.Add("@livreur", MySqlDbType.Int16).Value = (int)Entites.Usager.TypeEmploye.livreur;
                    cmd.Parameters.Add("@installateurext", MySqlDbType.Int16).Value = (int)Entites.Usager.TypeEmploye.installateurexterne;
                    cmd.Parameters.Add("@installateurint", MySqlDbType.Int16).Value = (int)Entites.Usager.TypeEmploye.installateurinterne;

                    // The service-type conditions sit in the ON clause of the left join, so t.id
                    // is null whenever the supplier's service type is not a delivery type of kind
                    // @typeFS. The WHERE then keeps such suppliers only if they are transporteurs.
                    // Each matching usager row yields its own result row, so a supplier linked to
                    // two qualifying users appears twice.
                    cmd.CommandText = "select f.*,ifnull(f.nom_affichage,f.nom) " +
                                      "from fournisseur_s as f " +
                                      "left join typeentite as t on f.idtype_fournisseur_service = t.Id " +
                                      "and t.Type = @typeFS and t.est_livraison = 1 " +
                                      "left join usager as u on u.idfournisseurservice = f.idfournisseur " +
                                      "where if(t.id is null,f.type_fournisseur = @transporteur,1=1) " +
                                      "and (u.id is null or u.type_employe = @livreur or u.type_employe = @installateurext or u.type_employe = @installateurint) ";
                    // The usager condition keeps "u.id is null" so that active suppliers with no
                    // linked user still pass the active filter.
                    if (seulementActif) cmd.CommandText += " and f.actif = 1 and (u.id is null or u.actif = 1)";

                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    var lstFourn = new List<Comptabilite.Fournisseur>();

                    while (rdr.Read())
                    {
                        // Columns are read by position from f.*, so indexes 0 to 42 follow the
                        // column order of fournisseur_s. Columns guarded by IsDBNull may be null.
                        // The others are read directly and must hold a value.
                        Comptabilite.Fournisseur fourn = new Comptabilite.Fournisseur(rdr.GetInt32(0), rdr.GetString(1)) { Nom = rdr.GetString(2), Adresse = rdr.GetString(3), Ville = rdr.GetString(4), IdPays = rdr.GetInt32(5), IdProvince = rdr.GetInt32(6), CodePostal = rdr.GetString(7) };
                        if (!rdr.IsDBNull(8)) fourn.CleTri = rdr.GetString(8);
                        if (!rdr.IsDBNull(9)) fourn.Courriel = rdr.GetString(9);
                        if (!rdr.IsDBNull(10)) fourn.SiteWeb = rdr.GetString(10);
                        // Type codes are stored as small integers and cast straight to the enums.
                        // A code with no matching enum member still casts and is kept as that
                        // number.
                        fourn.TypeFournisseur = (Comptabilite.Fournisseur.Type)rdr.GetInt16(11);
                        fourn.Langue = (Parametre.Langue)rdr.GetInt16(12);
                        // actif is stored as a small integer. Convert.ToBoolean maps 0 to false
                        // and any other value to true.
                        fourn.Actif = Convert.ToBoolean(rdr.GetInt16(13));
                        if (!rdr.IsDBNull(14)) fourn.IdTaxeGroupe = rdr.GetInt32(14);
                        if (!rdr.IsDBNull(15)) fourn.IdTermePaiement = rdr.GetInt32(15);
                        fourn.IdPayable = rdr.GetInt16(16);
                        if (!rdr.IsDBNull(17)) fourn.IdModePaiement = rdr.GetInt32(17);
                        if (!rdr.IsDBNull(18)) fourn.IdCompteAchat = rdr.GetInt32(18);
                        if (!rdr.IsDBNull(19)) fourn.IdPayeA = rdr.GetInt32(19);
                        if (!rdr.IsDBNull(20)) fourn.NumeroTPS = rdr.GetString(20);
                        if (!rdr.IsDBNull(21)) fourn.NumeroTVQ = rdr.GetString(21);
                        if (!rdr.IsDBNull(22)) fourn.LimiteAchat = rdr.GetDecimal(22);
                        fourn.DesactiverCourrielAutomatique = Convert.ToBoolean(rdr.GetInt16(23));
                        if (!rdr.IsDBNull(24)) fourn.IdTypeFournisseurService = rdr.GetInt32(24);
                        if (!rdr.IsDBNull(25)) fourn.IdModeLivraison = rdr.GetInt32(25);
                        if (!rdr.IsDBNull(26)) fourn.IdVehicule = rdr.GetInt32(26);
                        if (!rdr.IsDBNull(27)) fourn.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)rdr.GetInt16(27);
                        if (!rdr.IsDBNull(28)) fourn.NumeroIdentification = rdr.GetString(28);
                        if (!rdr.IsDBNull(29)) fourn.NumeroRBQ = rdr.GetString(29);
                        if (!rdr.IsDBNull(30)) fourn.NumeroCCQ = rdr.GetString(30);
                        if (!rdr.IsDBNull(31)) fourn.NumeroNEQ = rdr.GetString(31);
                        if (!rdr.IsDBNull(32)) fourn.Escompte = rdr.GetDecimal(32);
                        if (!rdr.IsDBNull(33)) fourn.InstitutionDD = rdr.GetString(33);
                        if (!rdr.IsDBNull(34)) fourn.SuccursaleDD = rdr.GetString(34);
                        if (!rdr.IsDBNull(35)) fourn.CompteDD = rdr.GetString(35);
                        if (!rdr.IsDBNull(36)) fourn.EscompteCoutImport = rdr.GetDecimal(36);
                        if (!rdr.IsDBNull(37)) fourn.MargePrixImport = rdr.GetDecimal(37);
                        if (!rdr.IsDBNull(38)) fourn.NomAffichage = rdr.GetString(38);
                        if (!rdr.IsDBNull(39)) fourn.Commentaire = rdr.GetString(39);
                        // TypeHoraire and IdDevise are read without a null check, so these columns
                        // must never be null for the row to load.
                        fourn.TypeHoraire = (InstallationAssignation.Type)rdr.GetInt16(40);
                        fourn.IdDevise = rdr.GetInt32(41);
                        if (!rdr.IsDBNull(42)) fourn.CouleurHoraire = rdr.GetString(42);
                        // Index 43 is read as the extra ifnull(nom_affichage, nom) column placed
                        // after f.*. It holds the display name, or the plain name when no display
                        // name is set.
                        fourn.AffichageHoraire = rdr.GetString(43);
                        lstFourn.Add(fourn);
                    }

                    // The connection is closed and the parameters cleared before returning. The
                    // using block then disposes the Connexion.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstFourn;
                }
            }

            /// <summary>
            /// Search for the supplier lookup screen. Empty or whitespace filters are ignored,
            /// numero is a prefix match, courriel matches anywhere in the address, and typeFourn of
            /// -1 or less means any type. tri, nom, adr and tel are split on spaces, and every word
            /// must match. The result holds at most 500 light records ordered by number.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurPourRecherche(bool seulementActif, string numero, string tri, string nom, string adr, string tel, string courriel, int typeFourn, bool creationEmploye, string database = null, string address = null)
            {
                using (var connexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@typeFS", MySqlDbType.Int16).Value = (int)Comptabilite.Fournisseur.Type.fournisseurService;
                    cmd.Parameters.Add("@typeTransporteur", MySqlDbType.Int16).Value = (int)Comptabilite.Fournisseur.Type.transporteur;
                    cmd.Parameters.Add("@typeEmp", MySqlDbType.Int16).Value = (int)Comptabilite.Fournisseur.Type.employe;
                    // The numero filter gets a trailing wildcard, so "12" matches 12, 120 and 1250
                    // but not 312. The courriel filter is wrapped on both sides and matches
                    // anywhere.
                    if (!string.IsNullOrWhiteSpace(numero)) cmd.Parameters.Add("@num", MySqlDbType.String).Value = $"{numero}%";
                    if (!string.IsNullOrWhiteSpace(courriel)) cmd.Parameters.Add("@courriel", MySqlDbType.String).Value = $"%{courriel}%";
                    if (typeFourn > -1) cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = typeFourn;

                    // The aliases Tri, Nom, Adresse, Tel and Aff exist so the HAVING clauses below
                    // can filter on computed values. Adresse is built as "<adresse> <ville>
                    // (<province> <pays>) <code postal>" with English province and country names,
                    // and Tel joins all phone numbers with ", ", or gives "" when there are none.
                    cmd.CommandText = "select f.idfournisseur, f.numero, ifnull(f.cle_tri, '') Tri, ifnull(f.nom, '') Nom, " +
                                      "concat(f.adresse, ' ', f.ville, ' (', p.nom_an, ' ', py.nom_an, ') ', f.code_postal) Adresse, " +
                                      "ifnull((select group_concat(t.numero separator ', ') from fournisseur_s_telephone as t where t.idfournisseur = f.idfournisseur), '') Tel, " +
                                      "ifnull(f.courriel, ''), f.nom_affichage Aff, f.type_fournisseur, u.type_employe, f.actif from fournisseur_s as f " +
                                      "join pays_s as py on py.idpays = f.idpays " +
                                      "join province_s as p on p.idprovince = f.idprovince " +
                                      "left join usager as u on u.idfournisseurservice = f.idfournisseur " +
                                     " where 1 = 1 ";
                    // When creating an employee, only service suppliers and employee suppliers are
                    // offered.
                    if (creationEmploye)
                    {
                        cmd.CommandText += " and (f.type_fournisseur = @typeFS or f.type_fournisseur = @typeEmp) ";
                    }
                    if (!string.IsNullOrWhiteSpace(numero)) cmd.CommandText += "and f.numero like @num ";

                    if (!string.IsNullOrWhiteSpace(courriel)) cmd.CommandText += "and f.courriel like @courriel ";

                    if (typeFourn > -1) cmd.CommandText += "and f.type_fournisseur = @type ";

                    if (!string.IsNullOrWhiteSpace(tri))
                    {
                        // Each word gets its own numbered parameter (@tri0, @tri1 and so on),
                        // joined with AND. "abc def" therefore requires cle_tri to contain both
                        // "abc" and "def", in any order. Single quotes inside a word are replaced
                        // with spaces before the wildcards are added.
                        var tableau = tri.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        foreach (string mot in tableau)
                        {
                            cmd.Parameters.Add($"@tri{i}", MySqlDbType.String).Value = $"%{mot.Replace('\'', ' ')}%";
                            cmd.CommandText += $"and f.cle_tri like @tri{i} ";
                            i++;
                        }
                    }

                    if (seulementActif) cmd.CommandText += "and f.actif = 1 ";
                    // Grouping by supplier id collapses the extra rows produced by the usager
                    // join, so each supplier appears once. It must come after every WHERE fragment
                    // and before HAVING.
                    cmd.CommandText += "group by f.idfournisseur ";
                    // HAVING is opened when nom, adr or tel is given. For example, with only tel
                    // filled in, the first part is false and the second true, so "having 1 = 1" is
                    // added and the tel words follow with "and".
                    if (!(string.IsNullOrWhiteSpace(nom) && string.IsNullOrWhiteSpace(adr)) || !string.IsNullOrWhiteSpace(tel))
                        cmd.CommandText += "having 1 = 1 ";

                    // A name word matches if it appears in the name, the sort key or the display
                    // name. With two words, each word must match one of the three, but not
                    // necessarily the same one.
                    if (!string.IsNullOrWhiteSpace(nom))
                    {
                        var tableau = nom.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        foreach (string mot in tableau)
                        {
                            cmd.Parameters.Add($"@nom{i}", MySqlDbType.String).Value = $"%{mot.Replace('\'', ' ')}%";
                            cmd.CommandText += $"and (Nom like @nom{i} or Tri like @nom{i} or Aff like @nom{i}) ";
                            i++;
                        }
                    }

                    // Address words are matched against the built Adresse string, so a word can
                    // hit the street, the city, the province or country name, or the postal code.
                    if (!string.IsNullOrWhiteSpace(adr))
                    {
                        var tableau = adr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        foreach (string mot in tableau)
                        {
                            cmd.Parameters.Add($"@adr{i}", MySqlDbType.String).Value = $"%{mot.Replace('\'', ' ')}%";
                            cmd.CommandText += $"and Adresse like @adr{i} ";
                            i++;
                        }
                    }

                    // Phone words are matched against the joined list of numbers. A single word
                    // can therefore match any one of a supplier's phone numbers.
                    if (!string.IsNullOrWhiteSpace(tel))
                    {
                        var tableau = tel.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        foreach (string mot in tableau)
                        {
                            cmd.Parameters.Add($"@tel{i}", MySqlDbType.String).Value = $"%{mot.Replace('\'', ' ')}%";
                            cmd.CommandText += $"and Tel like @tel{i} ";
                            i++;
                        }
                    }

                    // Ordering comes before the limit, so the 500 rows kept are the first ones by
                    // supplier number.
                    cmd.CommandText += "order by f.numero limit 500;";

                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    var lstFourn = new List<Comptabilite.Fournisseur>();

                    while (rdr.Read())
                    {
                        // The constructor takes id, number, sort key, name, built address, phones,
                        // email and type from index 8. Aff at index 7 is selected only for the
                        // name filter and is not passed on.
                        Comptabilite.Fournisseur fourn = new Comptabilite.Fournisseur(rdr.GetInt32(0), rdr.GetString(1), rdr.GetString(2), rdr.GetString(3), rdr.GetString(4), rdr.GetString(5), rdr.GetString(6), (Comptabilite.Fournisseur.Type)rdr.GetInt16(8));
                        // type_employe is null when no user is linked, in which case TypeEmployer
                        // is left unset.
                        if (!rdr.IsDBNull(9)) fourn.TypeEmployer = (Entites.Usager.TypeEmploye)rdr.GetInt16(9);
                        fourn.Actif = Convert.ToBoolean(rdr.GetInt16(10));
                        lstFourn.Add(fourn);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstFourn;
                }
            }

            /// <summary>
            /// Search used for the installer order screen. It takes the same filters as
            /// GetLstFournisseurPourRecherche but always limits results to service or employee
            /// suppliers with no linked user or with a delivery or installer user. It has no
            /// active-user check and no creationEmploye flag, and it returns at most 500 records
            /// ordered by number.
            /// </summary>
            public List<Comptabilite.Fournisseur> GetLstFournisseurPourRechercheCommandePoseur(bool seulementActif, string numero, string tri, string nom, string adr, string tel, string courriel, int typeFourn)
            {
                // This method always connects through Connexion(true) and takes no database or
                // address arguments.
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    if (!string.IsNullOrWhiteSpace(numero)) cmd.Parameters.Add("@num", MySqlDbType.String).Value = $"{numero}%";
                    if (!string.IsNullOrWhiteSpace(courriel)) cmd.Parameters.Add("@courriel", MySqlDbType.String).Value = $"%{courriel}%";
                    if (typeFourn > -1) cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = typeFourn;
                    cmd.Parameters.Add("@typeService", MySqlDbType.Int16).Value = (int)Comptabilite.Fournisseur.Type.fournisseurService;
                    cmd.Parameters.Add("@typeEmploye", MySqlDbType.Int16).Value = (int)Comptabilite.Fournisseur.Type.employe;
                    cmd.Parameters.Add("@livreur", MySqlDbType.Int16).Value = (int)Entites.Usager.TypeEmploye.livreur;
                    cmd.Parameters.Add("@installateurext", MySqlDbType.Int16).Value = (int)Entites.Usager.TypeEmploye.installateurexterne;
                    cmd.Parameters.Add("@installateurint", MySqlDbType.Int16).Value = (int)Entites.Usager.TypeEmploye.installateurinterne;
                    // The select list matches the other search apart from the last two columns:
                    // type_employe and actif are not selected, so the records built here carry
                    // only the constructor values.
                    cmd.CommandText = "select f.idfournisseur, f.numero, ifnull(f.cle_tri, '') Tri, ifnull(f.nom, '') Nom, " +
                                      "concat(f.adresse, ' ', f.ville, ' (', p.nom_an, ' ', py.nom_an, ') ', f.code_postal) Adresse, " +
                                      "ifnull((select group_concat(t.numero separator ', ') from fournisseur_s_telephone as t where t.idfournisseur = f.idfournisseur), '') Tel, " +
                                      "ifnull(f.courriel, ''), f.nom_affichage Aff, f.type_fournisseur from fournisseur_s as f " +
                                      "join pays_s as py on py.idpays = f.idpays " +
                                      "join province_s as p on p.idprovince = f.idprovince " +
                                      "left join usager as u on u.idfournisseurservice = f.idfournisseur " +
                                      "where (f.type_fournisseur = @typeService or f.type_fournisseur = @typeEmploye) " +
                                      "and (u.id is null or u.type_employe = @livreur or u.type_employe = @installateurext or u.type_employe = @installateurint) ";

                    if (!string.IsNullOrWhiteSpace(numero)) cmd.CommandText += "and f.numero like @num ";

                    if (!string.IsNullOrWhiteSpace(courriel)) cmd.CommandText += "and f.courriel like @courriel ";

                    if (typeFourn > -1) cmd.CommandText += "and f.type_fournisseur = @type ";

                    if (!string.IsNullOrWhiteSpace(tri))
                    {
                        var tableau = tri.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        foreach (string mot in tableau)
                        {
                            // In this search the words are used exactly as typed inside the
                            // wildcards, with no replacement of single quotes.
                            cmd.Parameters.Add($"@tri{i}", MySqlDbType.String).Value = $"%{mot}%";
                            cmd.CommandText += $"and f.cle_tri like @tri{i} ";
                            i++;
                        }
                    }

                    // Only the supplier's own actif flag is checked here. The linked user's active
                    // state is not tested.
                    if (seulementActif) cmd.CommandText += "and f.actif = 1 ";

                    // The same rule opens HAVING as in the other search: it is added when a name,
                    // address or phone filter is present. This query has no GROUP BY, so HAVING
                    // applies to the joined rows as they are.
                    if (!(string.IsNullOrWhiteSpace(nom) && string.IsNullOrWhiteSpace(adr)) || !string.IsNullOrWhiteSpace(tel))
                        cmd.CommandText += "having 1 = 1 ";

                    if (!string.IsNullOrWhiteSpace(nom))
                    {
                        var tableau = nom.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        foreach (string mot in tableau)
                        {
                            cmd.Parameters.Add($"@nom{i}", MySqlDbType.String).Value = $"%{mot}%";
                            cmd.CommandText += $"and (Nom like @nom{i} or Tri like @nom{i} or Aff like @nom{i}) ";
                            i++;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(adr))
                    {
                        var tableau = adr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        foreach (string mot in tableau)
                        {
                            cmd.Parameters.Add($"@adr{i}", MySqlDbType.String).Value = $"%{mot}%";
                            cmd.CommandText += $"and Adresse like @adr{i} ";
                            i++;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(tel))
                    {
                        var tableau = tel.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        foreach (string mot in tableau)
                        {
                            cmd.Parameters.Add($"@tel{i}", MySqlDbType.String).Value = $"%{mot}%";
                            cmd.CommandText += $"and Tel like @tel{i} ";
                            i++;
                        }
                    }

                    cmd.CommandText += "order by f.numero limit 500;";

                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    var lstFourn = new List<Comptabilite.Fournisseur>();

                    while (rdr.Read())
                    {
                        // Each row becomes a light record with only the constructor fields: no
                        // employee type or active flag is set.
                        lstFourn.Add(new Comptabilite.Fournisseur(rdr.GetInt32(0), rdr.GetString(1), rdr.GetString(2), rdr.GetString(3), rdr.GetString(4), rdr.GetString(5), rdr.GetString(6), (Comptabilite.Fournisseur.Type)rdr.GetInt16(8)));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstFourn;
                }
            }

            /// <summary>
            /// Reports whether at least one supplier has exactly this number. The match is exact,
            /// with no wildcard, and HasRows is checked without reading any row.
            /// </summary>
            public bool ExisteParNum(string num)
            {
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = num;
                    // Only the id is selected because the method needs to know whether a row
                    // exists, not what it holds.
                    cmd.CommandText = "select idfournisseur from fournisseur_s where numero = @num;";
                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    bool v = rdr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return v;
                }
            }

            /// <summary>
            /// Returns the full record of the supplier with the lowest number, or null when
            /// fournisseur_s is empty.
            /// </summary>
            public Comptabilite.Fournisseur GetPremierFournisseur()
            {
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // "limit 1" after ordering by numero gives the first supplier in the
                    // database's ordering of that column.
                    cmd.CommandText = "select * from fournisseur_s order by numero limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    Comptabilite.Fournisseur fourn = null;

                    // A single Read is enough because at most one row comes back. When there is
                    // none, fourn stays null.
                    if (rdr.Read())
                    {
                        // The mapping repeats the positional reads of
                        // GetLstFournisseurServciceLivreurs for indexes 0 to 42. Changes to the
                        // fournisseur_s column order must be made in both places.
                        fourn = new Comptabilite.Fournisseur(rdr.GetInt32(0), rdr.GetString(1)) { Nom = rdr.GetString(2), Adresse = rdr.GetString(3), Ville = rdr.GetString(4), IdPays = rdr.GetInt32(5), IdProvince = rdr.GetInt32(6), CodePostal = rdr.GetString(7) };
                        if (!rdr.IsDBNull(8)) fourn.CleTri = rdr.GetString(8);
                        if (!rdr.IsDBNull(9)) fourn.Courriel = rdr.GetString(9);
                        if (!rdr.IsDBNull(10)) fourn.SiteWeb = rdr.GetString(10);
                        fourn.TypeFournisseur = (Comptabilite.Fournisseur.Type)rdr.GetInt16(11);
                        fourn.Langue = (Parametre.Langue)rdr.GetInt16(12);
                        fourn.Actif = Convert.ToBoolean(rdr.GetInt16(13));
                        if (!rdr.IsDBNull(14)) fourn.IdTaxeGroupe = rdr.GetInt32(14);
                        if (!rdr.IsDBNull(15)) fourn.IdTermePaiement = rdr.GetInt32(15);
                        fourn.IdPayable = rdr.GetInt16(16);
                        if (!rdr.IsDBNull(17)) fourn.IdModePaiement = rdr.GetInt32(17);
                        if (!rdr.IsDBNull(18)) fourn.IdCompteAchat = rdr.GetInt32(18);
                        if (!rdr.IsDBNull(19)) fourn.IdPayeA = rdr.GetInt32(19);
                        if (!rdr.IsDBNull(20)) fourn.NumeroTPS = rdr.GetString(20);
                        if (!rdr.IsDBNull(21)) fourn.NumeroTVQ = rdr.GetString(21);
                        if (!rdr.IsDBNull(22)) fourn.LimiteAchat = rdr.GetDecimal(22);
                        fourn.DesactiverCourrielAutomatique = Convert.ToBoolean(rdr.GetInt16(23));
                        if (!rdr.IsDBNull(24)) fourn.IdTypeFournisseurService = rdr.GetInt32(24);
                        if (!rdr.IsDBNull(25)) fourn.IdModeLivraison = rdr.GetInt32(25);
                        if (!rdr.IsDBNull(26)) fourn.IdVehicule = rdr.GetInt32(26);
                        if (!rdr.IsDBNull(27)) fourn.TypeIdentificationFournisseur = (Comptabilite.Fournisseur.TypeIdentification)rdr.GetInt16(27);
                        if (!rdr.IsDBNull(28)) fourn.NumeroIdentification = rdr.GetString(28);
                        if (!rdr.IsDBNull(29)) fourn.NumeroRBQ = rdr.GetString(29);
                        if (!rdr.IsDBNull(30)) fourn.NumeroCCQ = rdr.GetString(30);
                        if (!rdr.IsDBNull(31)) fourn.NumeroNEQ = rdr.GetString(31);
                        if (!rdr.IsDBNull(32)) fourn.Escompte = rdr.GetDecimal(32);
                        if (!rdr.IsDBNull(33)) fourn.InstitutionDD = rdr.GetString(33);
                        if (!rdr.IsDBNull(34)) fourn.SuccursaleDD = rdr.GetString(34);
                        if (!rdr.IsDBNull(35)) fourn.CompteDD = rdr.GetString(35);
                        if (!rdr.IsDBNull(36)) fourn.EscompteCoutImport = rdr.GetDecimal(36);
                        if (!rdr.IsDBNull(37)) fourn.MargePrixImport = rdr.GetDecimal(37);
                        if (!rdr.IsDBNull(38)) fourn.NomAffichage = rdr.GetString(38);
                        if (!rdr.IsDBNull(39)) fourn.Commentaire = rdr.GetString(39);
                        fourn.TypeHoraire = (InstallationAssignation.Type)rdr.GetInt16(40);
                        fourn.IdDevise = rdr.GetInt32(41);
                        // The select * here has no extra computed column, so AffichageHoraire is
                        // not set by this method.
                        if (!rdr.IsDBNull(42)) fourn.CouleurHoraire = rdr.GetString(42);
                    }

                    // The connection is closed before returning, whether or not a supplier was
                    // found.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return fourn;
                }
            }
        }
    }
}
