/*
 * Searches delivery slips in the MySQL database for the search screens by building one SQL
 * statement piece by piece. Only the filters that are non-empty add a clause, and each one binds
 * its value as a command parameter. The main search unions two selects: one collapsed row per slip
 * (line kind 0), then one row per delivered line (kind 1). Both halves repeat the same filters, so
 * a slip's header appears when at least one of its lines passes them, and the sort puts each
 * header just before its lines. Parameters are created while the first half is built and are
 * reused by name in the second half, so the two halves must be changed together. A second, simpler
 * query lists the slips of one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static RENSATIX.Entites.GetDatabase;
using MySqlConnector;

namespace RENSATIX.Entites

{
    public partial class GetDatabase
    {
        public partial class Livraison
        {
            /// <summary>
            /// Retourne la liste des numéros de livraison d'après le(s) critère(s) de recherche.
            /// </summary>
            /// <param name="livraison">La livraison à rechercher. Le numéro n'a pas besoin d'être complet.</param>
            /// <param name="fs">Filtre sur le code ou le nom du fournisseur de service</param>
            /// <param name="date">La date de la livraison minimum</param>
            /// <param name="dateIns">Filtre sur la date de la livraison. Peut contenir l'année 2017, l'année et le mois 201711 ou l'année, le mois et le jour 20171123</param>
            /// <param name="client">Filtre sur le numéro de client ou sont nom de famille</param>
            /// <param name="vendeur">Filtre sur le numéro ou le nom du vendeur.</param>
            /// <param name="livreA">Filtre sur les noms et les adresses du destinataire</param>
            /// <param name="produit">Filtre sur les numéros de produits, de stock ou les UPC</param>
            /// <param name="description">Filtre sur la description du produit de livraison</param>
            /// <param name="idSucc">Filtre sur la succursale. S'il vaut 0, on récupère tous les stocks de toutes les succursales.</param>
            /// <param name="database">La base de données à utiliser</param>
            /// <param name="address">Spécifie une connexion TCP/IP</param>
            /// <param name="motsCles">Filtre sur les mots clés entrés dans la région visuelle, recherchés dans les numéros, les noms, les adresses et les descriptions.</param>
            /// <param name="idTransaction">Filtre pour n'afficher que les BL d'une transaction</param>
            public List<frmRechercheLivraison.VMLivraison> GetLstLivraisonPourRecherche(string livraison, string fs, DateTime? date, string dateIns, string client, string vendeur, string livreA,
                string produit, string description, int idSucc, string database = null,
                string address = null, string motsCles = null, int idTransaction = 0)
            {
                // Apostrophes in the address and description filters become spaces, and both
                // filters are later split on spaces into separate terms, so "l'Érable" gives the
                // two terms "l" and "Érable". Both arguments must be non-null, because Contains is
                // called on them before any check.
                if (livreA.Contains('\'')) livreA = livreA.Replace("'", " ");
                if (description.Contains('\'')) description = description.Replace("'", " ");

                // The connection is opened and closed by hand below, and the using block still
                // disposes the Connexion if the query throws.
                using (Connexion svr = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = svr.MySqlCommande;
                    int year = 0, month = 0, day = 0;
                    // @ann is always bound, and both halves use it to drop slips whose type equals
                    // 3.
                    cmd.Parameters.Add("@ann", MySqlDbType.Int16).Value = 3;
                    // Each parameter is added only when its filter is given, and its SQL clause is
                    // appended further down under the same condition, so the two conditions must
                    // be kept in step.
                    if (idSucc > 0) cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    if (idTransaction > 0) cmd.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idTransaction;
                    // Keywords are trimmed and matched as one substring, not split into words,
                    // against every searchable column, so "rue du" becomes "%rue du%".
                    if (!string.IsNullOrWhiteSpace(motsCles)) cmd.Parameters.Add("@motsCles", MySqlDbType.String).Value = string.Format("%{0}%", motsCles.Trim());
                    // Numbers and codes use prefix patterns ("{0}%"), so "12" matches "1234" but
                    // not "5123"; names use substring patterns ("%{0}%").
                    if (!string.IsNullOrWhiteSpace(livraison)) cmd.Parameters.Add("@liv", MySqlDbType.String).Value = string.Format("{0}%", livraison);
                    // The provider filter needs two patterns: @codeFs is a prefix tested on
                    // number, display name and sort key, and @fs is a substring tested on the
                    // name.
                    if (!string.IsNullOrWhiteSpace(fs))
                    {
                        cmd.Parameters.Add("@codeFs", MySqlDbType.String).Value = string.Format("{0}%", fs);
                        cmd.Parameters.Add("@fs", MySqlDbType.String).Value = string.Format("%{0}%", fs);
                    }
                    // Only the date part is bound, and the SQL compares date(l.date) >=
                    // date(@date), so the minimum day is included whatever its time.
                    if (date.HasValue) cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value.Date;

                    if (!string.IsNullOrWhiteSpace(client))
                    {
                        // @client is matched as a substring against the displayed client name,
                        // which is the company name for client type 1 and otherwise first name
                        // plus last name; @noClient is matched as a prefix against the client
                        // number.
                        cmd.Parameters.Add("@client", MySqlDbType.String).Value = string.Format("%{0}%", client);
                        cmd.Parameters.Add("@noClient", MySqlDbType.String).Value = string.Format("{0}%", client);
                    }

                    if (!string.IsNullOrWhiteSpace(vendeur))
                    {
                        // @noVendeur matches the salesperson number as a prefix, and @vendeur
                        // matches "first last" as a substring.
                        cmd.Parameters.Add("@vendeur", MySqlDbType.String).Value = string.Format("%{0}%", vendeur);
                        cmd.Parameters.Add("@noVendeur", MySqlDbType.String).Value = string.Format("{0}%", vendeur);
                    }
                    if (!string.IsNullOrWhiteSpace(produit)) cmd.Parameters.Add("@prod", MySqlDbType.String).Value = string.Format("{0}%", produit);
                    // A dateIns of length 4, 6 or 8 gives year, year and month, or year, month and
                    // day. Any other length sets nothing, so "20171" adds no date filter.
                    if (!string.IsNullOrWhiteSpace(dateIns) && dateIns.Length >= 4)
                    {
                        // A non-numeric part throws FormatException, which is swallowed, but
                        // values parsed before the failure remain, so "2017AB" still filters on
                        // year 2017 alone.
                        try
                        {
                            if (dateIns.Length == 8)
                            {
                                year = Convert.ToInt32(dateIns.Substring(0, 4));
                                month = Convert.ToInt32(dateIns.Substring(4, 2));
                                day = Convert.ToInt32(dateIns.Substring(6, 2));
                            }
                            else if (dateIns.Length == 6)
                            {
                                year = Convert.ToInt32(dateIns.Substring(0, 4));
                                month = Convert.ToInt32(dateIns.Substring(4, 2));
                            }
                            else if (dateIns.Length == 4) year = Convert.ToInt32(dateIns);
                        }
                        catch (FormatException) { }
                        // Zero or negative parts add neither parameter nor clause; month 13 or day
                        // 32 are not range-checked and simply match no rows.
                        if (year > 0) cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (month > 0) cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                        if (day > 0) cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                    }

                    // The first half returns one row per slip. Constant placeholders fill the
                    // line-only columns so that column count and positions match the second
                    // select, and columns 1 and 18 are 0, marking a header. The provider join is a
                    // left join when no provider filter is given, so slips without a provider keep
                    // an empty display name.
                    cmd.CommandText = "select l.idlivraisons Id, 0, l.numero, ifnull(fs.nom_affichage, ''), l.date Date, "
                        + "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), "
                        + "concat(u.prenom, ' ', u.nom), c.adresse AdrClient, "
                        + "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, ''), ' ', ifnull(t.expedie_a3, ''), ' ', ifnull(t.expedie_a4, '')) LivreA, "
                        + "'', '', 0, '', '', 0, "
                        + "l.idtransaction, l.idfourn_service, 0, 0 Type, 0,0,0 from livraisons as l "
                        + (string.IsNullOrWhiteSpace(fs) ? "left " : "") + "join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service ";
                    // When a service provider filter is given this join is inner, so slips of a
                    // non-matching provider are removed. The client and
                    // salesperson filters below are on inner joins and do remove rows.
                    if (!string.IsNullOrWhiteSpace(fs)) cmd.CommandText += "and (fs.numero like @codeFs or fs.nom like @fs or fs.nom_affichage like @codeFs or fs.cle_tri like @codeFs) ";
                    // The transaction, client and salesperson joins are inner, so a slip appears
                    // only when all three rows exist.
                    cmd.CommandText += "join transactions as t on t.idtransactions = l.idtransaction "
                        + "join client_s as c on c.idclient = t.idclient ";
                    if (!string.IsNullOrWhiteSpace(client)) cmd.CommandText += "and (c.numero like @noClient or if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) like @client) ";
                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur ";
                    if (!string.IsNullOrWhiteSpace(vendeur)) cmd.CommandText += "and (u.novendeur like @noVendeur or concat(u.prenom, ' ', u.nom) like @vendeur) ";
                    // These line-level joins exist only to let the product, description, keyword
                    // and branch filters test the slip's lines; the group by below collapses them
                    // back to one row per slip. The category condition removes lines in both
                    // halves.
                    cmd.CommandText += "join livraisons_localisation as ll2 on ll2.idlivraison = l.idlivraisons "
                        + "join transactions_detail as dtl2 on dtl2.idtransactions_detail = ll2.iddetail_transac "
                        + "join produit as p2 on p2.id = dtl2.idproduit "
                        + "join categories as cat2 on cat2.idcategories = p2.categorieproduit "
                        + "and (cat2.mode_reservation <> 3 or cat2.aucune_incidence = 5) "
                        + "join stock as stck on stck.id = dtl2.idstock ";
                    // With a branch filter, a header survives only if at least one of its lines
                    // comes from a stock location of that branch.
                    if (idSucc > 0) cmd.CommandText += "join localisationstock as ls on ls.id = ll2.idlocalisation_stock /*left*/ "
                        + "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";
                    // Lines whose delivered quantity is zero or less are ignored, so a slip with
                    // nothing delivered yields no header.
                    cmd.CommandText += "where l.type <> @ann and ll2.qte_livree > 0 "
                        + "/*and ifnull((select count(lt.idlignetransaction) from livraison_traite as lt where lt.idlivraison = l.idlivraisons), 0) > 0*/ ";
                    if (idTransaction > 0) cmd.CommandText += "and l.idtransaction = @idTransaction ";
                    // The provider may be left-joined and missing, so its columns are wrapped in
                    // ifnull and compared as empty strings rather than null.
                    if (!string.IsNullOrWhiteSpace(motsCles)) cmd.CommandText += "and (l.numero like @motsCles or ifnull(fs.numero, '') like @motsCles or ifnull(fs.nom, '') like @motsCles or ifnull(fs.nom_affichage, '') like @motsCles or "
                                                                                    + "c.numero like @motsCles or if(c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) like @motsCles or "
                                                                                    + "u.novendeur like @motsCles or concat(u.prenom, ' ', u.nom) like @motsCles or concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, ''), ' ', ifnull(t.expedie_a3, ''), ' ', ifnull(t.expedie_a4, '')) like @motsCles or "
                                                                                    + "p2.numero like @motsCles or stck.numero like @motsCles or p2.cup like @motsCles or p2.descriptionfr like @motsCles or p2.descriptionan like @motsCles) ";
                    if (!string.IsNullOrWhiteSpace(livraison)) cmd.CommandText += "and l.numero like @liv ";
                    if (date.HasValue) cmd.CommandText += "and date(l.date) >= date(@date) ";
                    // Each given part adds an equality on l.date, so "20171123" requires year
                    // 2017, month 11 and day 23.
                    if (year > 0) cmd.CommandText += "and year(l.date) = @year ";
                    if (month > 0) cmd.CommandText += "and month(l.date) = @month ";
                    if (day > 0) cmd.CommandText += "and day(l.date) = @day ";
                    if (!string.IsNullOrWhiteSpace(produit)) cmd.CommandText += "and (p2.numero like @prod or stck.numero like @prod or p2.cup like @prod) ";
                    // Each description word gets its own parameter @desc0, @desc1… and all of them
                    // must appear, in any order, in the French or the English description: "vis
                    // bois" needs both "%vis%" and "%bois%". These parameters are created only
                    // here and are reused by the second half.
                    if (!string.IsNullOrWhiteSpace(description)) { var items = description.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries); for (int n = 0; n < items.Length; n++) { cmd.Parameters.Add("@desc" + n, MySqlDbType.String).Value = "%" + items[n] + "%"; cmd.CommandText += "and (p2.descriptionfr like @desc" + n + " or p2.descriptionan like @desc" + n + ") "; } }
                    // This collapses the line joins to one header row per slip. The slip,
                    // provider, transaction, client and salesperson values are the same on every
                    // joined row of that slip.
                    cmd.CommandText += "group by l.idlivraisons ";
                    if (!string.IsNullOrWhiteSpace(livreA))
                    {
                        // "having 1 = 1" gives a fixed start, so every address term can be
                        // appended with "and". HAVING is used because the terms test the select
                        // aliases AdrClient and LivreA.
                        cmd.CommandText += "having 1 = 1 ";

                      
                            var items = livreA.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            for (int n = 0; n < items.Length; n++)
                            {
                                // Each address word must appear in either the client address or
                                // the concatenated ship-to lines.
                                cmd.Parameters.Add("@livreA" + n, MySqlDbType.String).Value = "%" + items[n] + "%";
                                cmd.CommandText += "and (AdrClient like @livreA" + n + " or LivreA like @livreA" + n + ") ";
                            }
                        
                    }

                    //On joint les données de la table «livraison_traite» car autant la livraison peut être traité car autant est-ce que la ligne peut aussi l'être.
                    cmd.CommandText += "union all select l.idlivraisons Id, dtl.idtransactions_detail, l.numero, ifnull(nom_affichage, ''), l.date Date, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), "
                        + "concat(u.prenom, ' ', u.nom), c.adresse AdrClient, "
                        + "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, ''), ' ', ifnull(t.expedie_a3, ''), ' ', ifnull(t.expedie_a4, '')) LivreA, p.numero, ifnull(dtl.description, '') Description, "
                        + "ll.qte_livree, ifnull(um.codefr, ''), ifnull(s.nom, ''), ifnull(um.id, 0), "
                        + "l.idtransaction, l.idfourn_service, stck.numero, 1, stck.id, stck.idproduit, t.reference Type from livraisons as l "
                        + "join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons "
                        + "left join livraison_traite as lt on lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac "
                        + "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac "
                        + "join produit as p on p.id = dtl.idproduit "
                        + "join categories as cat on cat.idcategories = p.categorieproduit "
                        + "and (cat.mode_reservation <> 3 or cat.aucune_incidence = 5) "
                        + "join stock as stck on stck.id = dtl.idstock "
                        + "/*left*/ join localisationstock as ls on ls.id = ll.idlocalisation_stock "
                        + "/*left*/ join localisation as loc on loc.id = ls.idlocalisation ";
                    // The second half, started by the union all above, returns one row per
                    // delivered line with kind 1 and the quantity, unit, branch and stock columns
                    // filled. Its location joins are always inner, so the branch filter is only an
                    // extra join condition here.
                    if (idSucc > 0) cmd.CommandText += "and loc.idsuccursale = @idSucc ";
                    // The provider, client and salesperson joins repeat the first half's
                    // conditions with the same parameters, so lines are filtered exactly like
                    // their header.
                    cmd.CommandText += "/*left*/ join succursale as s on s.numero = loc.idsuccursale "
                        + (string.IsNullOrWhiteSpace(fs) ? "left " : "") + "join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service ";
                    if (!string.IsNullOrWhiteSpace(fs)) cmd.CommandText += "and (fs.numero like @codeFs or fs.nom like @fs or fs.cle_tri like @codeFs or fs.nom_affichage like @codeFs) ";
                    cmd.CommandText += "join transactions as t on t.idtransactions = l.idtransaction "
                        + "join client_s as c on c.idclient = t.idclient ";
                    if (!string.IsNullOrWhiteSpace(client)) cmd.CommandText += "and (c.numero like @noClient or if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) like @client) ";
                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur ";
                    if (!string.IsNullOrWhiteSpace(vendeur)) cmd.CommandText += "and (u.novendeur like @noVendeur or concat(u.prenom, ' ', u.nom) like @vendeur) ";
                    // The unit join is a left join, so a line without a unit gets an empty code
                    // and id 0.
                    cmd.CommandText += "left join unite_vente as um on um.id = dtl.idunite_mesure "
                        + "where l.type <> @ann and ll.qte_livree > 0 ";
                    if (idTransaction > 0) cmd.CommandText += "and l.idtransaction = @idTransaction ";
                    // The keyword clause mirrors the first half but tests this half's line aliases
                    // p and stck.
                    if (!string.IsNullOrWhiteSpace(motsCles)) cmd.CommandText += "and (l.numero like @motsCles or ifnull(fs.numero, '') like @motsCles or ifnull(fs.nom, '') like @motsCles or ifnull(fs.nom_affichage, '') like @motsCles or "
                                                                                    + "c.numero like @motsCles or if(c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) like @motsCles or "
                                                                                    + "u.novendeur like @motsCles or concat(u.prenom, ' ', u.nom) like @motsCles or concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, ''), ' ', ifnull(t.expedie_a3, ''), ' ', ifnull(t.expedie_a4, '')) like @motsCles or "
                                                                                    + "p.numero like @motsCles or stck.numero like @motsCles or p.cup like @motsCles or p.descriptionfr like @motsCles or p.descriptionan like @motsCles) ";
                    if (!string.IsNullOrWhiteSpace(livraison)) cmd.CommandText += "and l.numero like @liv ";
                    if (date.HasValue) cmd.CommandText += "and date(l.date) >= date(@date) ";
                    if (year > 0) cmd.CommandText += "and year(l.date) = @year ";
                    if (month > 0) cmd.CommandText += "and month(l.date) = @month ";
                    if (day > 0) cmd.CommandText += "and day(l.date) = @day ";
                    if (!string.IsNullOrWhiteSpace(produit)) cmd.CommandText += "and (p.numero like @prod or stck.numero like @prod or p.cup like @prod) ";
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        var items = description.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        // The @desc parameters added in the first half are reused here. The same
                        // string is split the same way, so the numbering matches.
                        for (int n = 0; n < items.Length; n++) cmd.CommandText += "and (p.descriptionfr like @desc" + n + " or p.descriptionan like @desc" + n + ") ";
                    }
                    if (!string.IsNullOrWhiteSpace(livreA))
                    {
                        // The same address terms are applied per line, reusing the @livreA
                        // parameters created in the first half.
                        cmd.CommandText += "having 1 = 1 ";
                        var items = livreA.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int n = 0; n < items.Length; n++) cmd.CommandText += "and (AdrClient like @livreA" + n + " or LivreA like @livreA" + n + ") ";
                    }
                    // A union takes its column names from the first select, so Type here means
                    // column 18. Slips are sorted newest first, then by Id, and each header (0)
                    // comes before its lines (1): slips 7 and 9 of the same day give header 7,
                    // lines of 7, header 9, lines of 9.
                    cmd.CommandText += "order by Date desc, Id, Type;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<frmRechercheLivraison.VMLivraison> ret = new List<frmRechercheLivraison.VMLivraison>();

                    // Columns are read by position, so both selects must keep the order the
                    // VMLivraison constructor expects. Column 18 is read as Int16 and cast to
                    // TypeLigne.
                    while (reader.Read()) ret.Add(new frmRechercheLivraison.VMLivraison(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDateTime(4), reader.GetString(5),
                        reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetString(9), reader.GetString(10), reader.GetDecimal(11), reader.GetString(12), reader.GetString(13),
                        reader.GetInt32(14), reader.GetInt32(15), reader.GetInt32(16), reader.GetInt32(17), (frmRechercheLivraison.VMLivraison.TypeLigne)reader.GetInt16(18), reader.GetInt32(19), reader.GetInt32(20), reader.GetInt32(21)));
                    cmd.Connection.Close();
                    return ret;
                }
            }

            /// <summary>
            /// Lists every slip of one transaction without any type filter, newest id first. The
            /// left join gives an empty display name to slips without a provider.
            /// </summary>
            public List<frmRechercheLivraisonBP.VMLivraison> GetLstBonPreparationPourRecherche(int idtransaction, string database = null, string address = null)
            {
                using (Connexion svr = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = svr.MySqlCommande;
                    cmd.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;

                    cmd.CommandText = "select l.idlivraisons Id, l.numero, ifnull(fs.nom_affichage, ''), l.date Date,l.statut,l.commentaire,l.type from livraisons as l "
                        + "left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service "
                        + "where l.idtransaction = @idtransaction ";
                    cmd.CommandText += "order by l.idlivraisons desc;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<frmRechercheLivraisonBP.VMLivraison> ret = new List<frmRechercheLivraisonBP.VMLivraison>();

                    while (reader.Read()) ret.Add(new frmRechercheLivraisonBP.VMLivraison(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetDateTime(3), idtransaction,reader.GetInt32(4), reader.GetString(5), (Livraisons.TypeLivraison)reader.GetInt32(6)));
                    cmd.Connection.Close();
                    // The bound parameter is removed from the command after use.
                    cmd.Parameters.Clear();
                    return ret;
                }
            }
        }
    }
}
