/*
 * Builds one large MySQL query that lists deliveries, runs it, and turns each row into a
 * VmLivraisonNonSorti with its display fields filled in. The query is a UNION ALL of two halves
 * built from the same flags. The first half covers deliveries whose type is not 2 and filters on
 * l.date. The second covers type 2 deliveries joined to installationoccurence and filters on
 * occ.date. Both halves share one command and one parameter set, and the reader loop reads 38
 * columns by position, so both SELECT lists must keep the same column order.
 */
using MySqlConnector;
using Svg;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Policy;
using System.Text;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Svg.Transforms;
using RENSATIX.VirtualMode;
using System.Runtime.CompilerServices;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Livraison
        {
            /// <summary>
            /// Filter flags combine in a fixed precedence. seulementNonLivres skips all date, type
            /// and exclusion filters. Otherwise appliquerdate (du..au, inclusive) wins over
            /// affichertout, which wins over aPartireDe. motscles, when not blank, disables the
            /// default date window and the exclureexpedie filter. typehoraire 0, 1 or 2 restricts
            /// delivery types; any other value adds no type filter. lstStatuts must hold an entry
            /// for each Numero from 1 to 10.
            /// </summary>
            public List<RENSATIX.VirtualMode.VmLivraisonNonSorti> GetLstLivraisonNonSortiTableauBordExpedition(DateTime? aPartireDe, int idSucc, List<Entites.TypeEntite> lstStatuts,
                bool nepasafficherinstallationtableaubord, bool estAnglais, int prochainJours, bool exclureexpedie, bool exclureblemis, bool exclurepap, bool exclurepapef, DateTime du, DateTime au, bool appliquerdate,
                    string motscles, bool seulementNonLivres, bool affichertout, int typehoraire, string motsclesproduit, string numeroLivraison, String database = null, String address = null)
            {

                // The Connexion owns the command used below and is disposed when the method
                // returns, including on the return from inside this block.
                using (var oConnexion = new Connexion(database: database, address: address))
                {
                    MySqlCommand cmd = oConnexion.MySqlCommande;
                    // @idSucc is only added when a branch is requested, which matches the joins
                    // below that reference it only in that case.
                    if (idSucc > 0)
                        cmd.Parameters.Add(new MySqlParameter("@idSucc", MySqlDbType.Int32)).Value = idSucc;
                    // Each status Numero is turned into its database id. If lstStatuts has no
                    // entry with that Numero, Find returns null and reading .Id throws a
                    // NullReferenceException before any SQL runs.
                    cmd.Parameters.Add(new MySqlParameter("@enAtt", MySqlDbType.Int32)).Value = lstStatuts.Find(ty => ty.Numero == 1).Id;
                    cmd.Parameters.Add(new MySqlParameter("@reporte", MySqlDbType.Int32)).Value = lstStatuts.Find(ty => ty.Numero == 6).Id;
                    cmd.Parameters.Add(new MySqlParameter("@annule", MySqlDbType.Int32)).Value = lstStatuts.Find(ty => ty.Numero == 5).Id;
                    cmd.Parameters.Add(new MySqlParameter("@exp", MySqlDbType.Int32)).Value = lstStatuts.Find(ty => ty.Numero == 4).Id;
                    cmd.Parameters.Add(new MySqlParameter("@pExp", MySqlDbType.Int32)).Value = lstStatuts.Find(ty => ty.Numero == 7).Id;
                    cmd.Parameters.Add(new MySqlParameter("@pPret", MySqlDbType.Int32)).Value = lstStatuts.Find(ty => ty.Numero == 8).Id;
                    cmd.Parameters.Add(new MySqlParameter("@pCom", MySqlDbType.Int32)).Value = lstStatuts.Find(ty => ty.Numero == 10).Id;
                    cmd.Parameters.Add(new MySqlParameter("@pret", MySqlDbType.Int32)).Value = lstStatuts.Find(ty => ty.Numero == 3).Id;
                    cmd.Parameters.Add(new MySqlParameter("@comp", MySqlDbType.Int32)).Value = lstStatuts.Find(ty => ty.Numero == 9).Id;
                    cmd.Parameters.Add(new MySqlParameter("@blemis", MySqlDbType.Int32)).Value = lstStatuts.Find(ty => ty.Numero == 2).Id;

                    // The two supplier-link types select which suppliers are concatenated in
                    // column 2: @fsDefault in the first union half, @fsAdditionnelle in the
                    // second.
                    cmd.Parameters.Add(new MySqlParameter("@fsDefault", MySqlDbType.Int16)).Value = 0;
                    cmd.Parameters.Add(new MySqlParameter("@fsAdditionnelle", MySqlDbType.Int16)).Value = 1;

                    // @date is only defined when aPartireDe is set, and only the aPartireDe branch
                    // of the date filters references it.
                    if (aPartireDe.HasValue)
                        cmd.Parameters.Add(new MySqlParameter("@date", MySqlDbType.Date)).Value = aPartireDe.Value.Date;
                    // The upper bound of the default window is today plus prochainJours. For
                    // example, prochainJours = 3 keeps deliveries dated up to three days from now,
                    // compared by date only in SQL.
                    cmd.Parameters.Add(new MySqlParameter("@nbrjourssuivant", MySqlDbType.Date)).Value = DateTime.Now.AddDays(prochainJours);
                    // DateTime(1,1,1) is used throughout as "no date". The first union half
                    // selects the literal '0001-01-01' for its occurrence-date column, and the
                    // reader loop tests for that same value.
                    cmd.Parameters.Add(new MySqlParameter("@minvaluedate", MySqlDbType.Date)).Value = new DateTime(1, 1, 1).Date;

                    cmd.Parameters.Add(new MySqlParameter("@remisentrepot", MySqlDbType.Int16)).Value = 7;

                    cmd.Parameters.Add(new MySqlParameter("@remisvous", MySqlDbType.Int16)).Value = 4;
                    cmd.Parameters.Add(new MySqlParameter("@facturedirecte", MySqlDbType.Int16)).Value = 8;
                    cmd.Parameters.Add(new MySqlParameter("@factureTypeTransac", MySqlDbType.Int16)).Value = 3;

                    cmd.Parameters.Add(new MySqlParameter("@cueilletteulterieur", MySqlDbType.Int16)).Value = 6;
                    cmd.Parameters.Add(new MySqlParameter("@livraison", MySqlDbType.Int16)).Value = 10;
                    cmd.Parameters.Add(new MySqlParameter("@livavantins", MySqlDbType.Int16)).Value = 2;
                    cmd.Parameters.Add(new MySqlParameter("@installation", MySqlDbType.Int16)).Value = 1;
                    cmd.Parameters.Add(new MySqlParameter("@dateactuel", MySqlDbType.DateTime)).Value = DateTime.Now.Date;
                    cmd.Parameters.Add(new MySqlParameter("@livModifie", MySqlDbType.Int16)).Value = 26;
                    cmd.Parameters.Add(new MySqlParameter("@suiviLivraison", MySqlDbType.Int16)).Value = 23;
                    // The delivery number filter is exact equality, unlike the LIKE keyword
                    // filters, and it also disables the seulementNonLivres condition at the end of
                    // each half.
                    if (!string.IsNullOrWhiteSpace(numeroLivraison))
                        cmd.Parameters.Add(new MySqlParameter("@numeroLiv", MySqlDbType.String)).Value = numeroLivraison;
                    // Column order here is read positionally by the loop below. The eight constant
                    // columns ('' and 0) fill constructor slots this query does not load. Column
                    // 24 is the occurrence date (fixed sentinel here), column 29 is the
                    // assignation type of the delivery occurrence, else the installation
                    // occurrence, else 0. Column 36 is either 1 or a notification date.
                    cmd.CommandText = "select l.idlivraisons idLiv, l.numero, " +
                        "(select ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), '') from livraisons_fournisseur as livFs " +
                        "join fournisseur_s as fs on fs.idfournisseur = livFs.idfournisseur where livFs.idlivraison = l.idlivraisons and livFs.type = @fsDefault), " +
                        "l.date dateLiv, ty.descriptionfr, ty.descriptionan, 0 Ligne, '', '', '', 0, '', '', '', 0, t.idsuccursale, ty.couleur, l.idoccurence, l.statut, '', ty.numero, " +
                        "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                        "concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, '0001-01-01', l.type, l.mode, t.type_transaction, l.idtransaction," +
                        "if(l.idoccurence_livraison > 0,(select assig.type from installationassignation as assig join installationoccurence as occur on occur.IdAssignation = assig.Id where occur.Id = l.idoccurence_livraison)," +
                        "if(l.idoccurence > 0,(select assig.type from installationassignation as assig join installationoccurence as occur on occur.IdAssignation = assig.Id where occur.Id = l.idoccurence ),0))," +
                        "ty.Numero,concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')),concat(ifnull(c.adresse,''), ', ',ifnull(c.ville,'')),t.commande_client,l.idsuccursale,l.imprime, " +
                        "if((SELECT id FROM notification WHERE numeroreference = l.numero AND type = @livModifie  and modification_faite = 0 limit 1 ) is not null, 1," +
                        "(SELECT date FROM notification WHERE numeroreference = l.numero AND type = @suiviLivraison ORDER BY id DESC LIMIT 1)), " +
                        "(select idlivraison from transfert_routage_detail as trd where trd.idlivraison = l.idlivraisons and receptionne = 0 limit 1)/*, " +
                        "(select 1 from livraisons_localisation as ll2 join localisationstock as ls2 on ls2.id = ll2.idlocalisation_stock join localisation as local on local.id = ls2.idlocalisation " +
                        "left join livraison_traite as lt2 on lt2.idlivraison = ll2.idlivraison and lt2.idlignetransaction = ll2.iddetail_transac and lt2.idsuccursale = local.idsuccursale where " +
                        "lt2.idlivraison is null and ll2.idlivraison = l.idlivraisons limit 1)*/ " +
                        "from livraisons as l join transactions as t on t.idtransactions = l.idtransaction join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons " +
                        "left join transactions_facture as tf on tf.idtransaction = t.idtransactions ";
                    // Joining through the stock locations keeps a delivery if it belongs to the
                    // branch itself, in which case every location passes, or if at least one of
                    // its locations is in that branch.
                    if (idSucc > 0)
                        cmd.CommandText += "join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and if(l.idsuccursale = @idSucc,1=1, loc.idsuccursale = @idSucc) ";
                    // These joins multiply rows, one per location line, and more when products and
                    // stock are joined. The GROUP BY on l.idlivraisons at the end of each half
                    // folds them back to one row per delivery.
                    cmd.CommandText += "join typeentite as ty on ty.id = l.statut join client_s as c on c.idclient = t.idclient ";
                    // Product tables are joined when either the category exclusion or the product
                    // keyword search needs them; the two flags share one join so it is never added
                    // twice.
                    if (nepasafficherinstallationtableaubord || !string.IsNullOrWhiteSpace(motsclesproduit))
                        cmd.CommandText += "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as cat on cat.idcategories = p.categorieproduit ";
                    // This condition is appended right after the categories join, so it becomes
                    // part of that join's ON clause. Lines in such categories are dropped, and a
                    // delivery survives only through its other lines.
                    if (nepasafficherinstallationtableaubord)
                        cmd.CommandText += " and cat.aucune_incidence <> 1 ";
                    if (!string.IsNullOrWhiteSpace(motsclesproduit))
                    {
                        // The stock join is only needed for the s.numero match in the product
                        // keyword search.
                        cmd.CommandText += " join stock as s on s.idproduit = p.id ";
                    }
                    if (!string.IsNullOrWhiteSpace(motsclesproduit))
                    {
                        // Product keywords are split on spaces, and each word must match at least
                        // one product field. For "vis 10" the clause becomes (… like '%vis%' …)
                        // and (… like '%10%' …). Because it follows the stock join, the group is
                        // attached to that join's ON clause.
                        string[] oMotCles = motsclesproduit.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (oMotCles.Length > 0)
                            cmd.CommandText += " and (";
                        int oCpt = 0;
                        foreach (string oMot in oMotCles)
                        {
                            oCpt++;
                            string oNomParam = "@motProduit" + oCpt;
                            // The Contains check lets the second union half reuse @motProduitN
                            // instead of adding a duplicate parameter; identical words produce
                            // identical names there.
                            if (!cmd.Parameters.Contains(oNomParam))
                                cmd.Parameters.Add(new MySqlParameter(oNomParam, MySqlDbType.VarChar)).Value = "%" + oMot.Replace('\'', ' ') + "%";
                            cmd.CommandText += "  (p.numero like  " + oNomParam + " or p.descriptionfr like " + oNomParam + " or " +
                        "p.descriptionan like " + oNomParam + " or p.MarquePriveeFr like " + oNomParam + " or p.MarquePriveeAn like " + oNomParam + " or " +
                        "s.numero like " + oNomParam + " or dtl.description like " + oNomParam + ")  ";
                            // Closes the group after the last word and joins the others with AND.
                            // Split with RemoveEmptyEntries on a non-blank string always yields at
                            // least one word, so the opening "(" is always matched.
                            if (oCpt != oMotCles.Length)
                            {
                                cmd.CommandText += " and ";
                            }
                            else
                            {
                                cmd.CommandText += " ) ";
                            }
                        }
                    }
                    // The WHERE clause of the first half starts only after every join, so every
                    // filter appended from here on applies to rows rather than join conditions.
                    // Type 2 deliveries are left to the second half.
                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur  where l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> 0 and l.type <> 2 ";
                    if (!string.IsNullOrWhiteSpace(numeroLivraison))
                        cmd.CommandText += " and l.numero = @numeroLiv ";
                    // With seulementNonLivres, none of the date, exclusion or type filters below
                    // are added; only keywords and the final not-delivered condition apply.
                    if (!seulementNonLivres)
                    {
                        if (appliquerdate)
                        {
                            // The range uses date(l.date) on both ends, so both du and au are
                            // included whole. For du = au the result is exactly one day.
                            cmd.CommandText += string.Format(" and date(l.date) >= '{0}' and date(l.date) <= '{1}' ", du.ToString("yyyy-MM-dd"), au.ToString("yyyy-MM-dd"));
                        }
                        else if (affichertout)
                        {
                            // affichertout adds a no-op condition, which only keeps the date
                            // filter from applying.
                            cmd.CommandText += " and 1=1 ";
                        }
                        else if (aPartireDe.HasValue && string.IsNullOrWhiteSpace(motscles))
                            cmd.CommandText += " and date(l.date) >= date(@date) and date(l.date) <= date(@nbrjourssuivant) ";
                        else if (string.IsNullOrWhiteSpace(motscles))
                            cmd.CommandText += " and date(l.date) <= date(@nbrjourssuivant) ";
                        // With keywords, shipped and completed deliveries stay visible so that a
                        // search can find them.
                        if (exclureexpedie && string.IsNullOrWhiteSpace(motscles))
                            cmd.CommandText += "and (l.statut <> @exp and l.statut <> @comp) ";
                        // typehoraire 2 limits to the four pickup/warehouse types and skips the
                        // ready-to-ship and BL-issued exclusions in the else branch. 0 keeps
                        // installations, 1 keeps deliveries and deliveries-before-installation.
                        if (typehoraire > -1 && typehoraire == 2)
                        {
                            cmd.CommandText += " and (l.type = @remisentrepot or l.type = @remisvous or l.type = @facturedirecte or l.type = @cueilletteulterieur) ";
                        }
                        else
                        {
                            if (typehoraire > -1 && typehoraire == 0)
                            {
                                cmd.CommandText += " and (l.type = @installation) ";
                            }
                            else if (typehoraire > -1 && typehoraire == 1)
                            {
                                cmd.CommandText += " and (l.type = @livraison or l.type = @livavantins) ";
                            }
                            // exclurepap takes priority; exclurepapef only applies when exclurepap
                            // is false, and it also removes transactions of type
                            // @factureTypeTransac.
                            if (exclurepap)
                                cmd.CommandText += " and (l.statut <> @pret) ";
                            else if (exclurepapef)
                                cmd.CommandText += " and (l.statut <> @pret and t.type_transaction <> @factureTypeTransac) ";
                            if (exclureblemis)
                                cmd.CommandText += " and (l.statut <> @blemis) ";
                        }
                    }
                    // Each general keyword must match at least one of the listed delivery, client,
                    // seller, transaction, invoice or address fields. Words are ANDed and fields
                    // are ORed, the same scheme as the product keywords but with @motCleN
                    // parameters.
                    if (!string.IsNullOrWhiteSpace(motscles))
                    {
                        string[] oMotCles = motscles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (oMotCles.Length > 0)
                            cmd.CommandText += " and (";
                        int oCpt = 0;
                        foreach (string oMot in oMotCles)
                        {
                            oCpt++;
                            string oNomParam = "@motCle" + oCpt;
                            if (!cmd.Parameters.Contains(oNomParam))
                                cmd.Parameters.Add(new MySqlParameter(oNomParam, MySqlDbType.VarChar)).Value = "%" + oMot.Replace('\'', ' ') + "%";
                            cmd.CommandText += "  (l.numero like  " + oNomParam + " or ty.descriptionfr like " + oNomParam + " or " +
                        "ty.descriptionan like " + oNomParam + " or concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like " + oNomParam + " or " +
                        "concat(u.prenom, ' ', u.nom) like " + oNomParam + " or l.date like " + oNomParam + " or " +
                        "t.reference like " + oNomParam + " or ifnull(t.facture,'') like " + oNomParam + " or " +
                        "ifnull(tf.numero,'') like " + oNomParam + " or u.NomUsager like " + oNomParam + " or " +
                        "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')) like " + oNomParam + " or " +
                        "ifnull(c.adresse,'') like " + oNomParam + " or " +
                        "ifnull(t.commande_client,'') like " + oNomParam + ")  ";
                            if (oCpt != oMotCles.Length)
                            {
                                cmd.CommandText += " and ";
                            }
                            else
                            {
                                cmd.CommandText += " ) ";
                            }
                        }
                    }
                    // Keeps deliveries in the @pCom status, or with a positive total returned
                    // quantity, and never completed or shipped ones. When numeroLivraison is
                    // given, this condition is skipped so that any status of that number can be
                    // found.
                    if (seulementNonLivres && string.IsNullOrWhiteSpace(numeroLivraison))
                    {
                        cmd.CommandText += " and (l.statut = @pCom or (select sum(ltr.qte_retourne) from livraison_traite as ltr where ltr.idlivraison = l.idlivraisons) > 0) and l.statut <> @comp and l.statut <> @exp ";
                    }
                    // Grouping by delivery id collapses the rows multiplied by the location and
                    // product joins; the other columns come from one of the grouped rows.
                    cmd.CommandText += " group by l.idlivraisons ";
                    // The second half has the same columns as the first. It takes the supplier
                    // list from @fsAdditionnelle, the date from occ.date at column 24 and the mode
                    // from occ.modelivraison at column 26.
                    cmd.CommandText += " union all select l.idlivraisons idLiv, l.numero, (select ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), '') from livraisons_fournisseur as livFs " +
                        "join fournisseur_s as fs on fs.idfournisseur = livFs.idfournisseur where livFs.idlivraison = l.idlivraisons and livFs.type = @fsAdditionnelle) , l.date dateLiv, ty.descriptionfr, ty.descriptionan, 0 Ligne, '', '', '', 0, '', '', '', 0, t.idsuccursale, ty.couleur, l.idoccurence, l.statut, '', ty.numero, " +
                        "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                        "concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, occ.date, l.type, occ.modelivraison, t.type_transaction, l.idtransaction," +
                        "if(l.idoccurence_livraison > 0,(select assig.type from installationassignation as assig join installationoccurence as occur on occur.IdAssignation = assig.Id where occur.Id = l.idoccurence_livraison)," +
                        "if(l.idoccurence > 0,(select assig.type from installationassignation as assig join installationoccurence as occur on occur.IdAssignation = assig.Id where occur.Id = l.idoccurence ),0))," +
                        "ty.Numero,concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')), concat(ifnull(c.adresse,''), ', ',ifnull(c.ville,'')) ,t.commande_client,l.idsuccursale,l.imprime, " +
                        "if((SELECT id FROM notification WHERE numeroreference = l.numero AND type = @livModifie  and modification_faite = 0 limit 1 ) is not null, 1," +
                        "(SELECT date FROM notification WHERE numeroreference = l.numero AND type = @suiviLivraison ORDER BY id DESC LIMIT 1)), " +
                        "(select idlivraison from transfert_routage_detail as trd where trd.idlivraison = l.idlivraisons and receptionne = 0 limit 1)/*, " +
                        "(select 1 from livraisons_localisation as ll2 join localisationstock as ls2 on ls2.id = ll2.idlocalisation_stock join localisation as local on local.id = ls2.idlocalisation " +
                        "left join livraison_traite as lt2 on lt2.idlivraison = ll2.idlivraison and lt2.idlignetransaction = ll2.iddetail_transac and lt2.idsuccursale = local.idsuccursale where " +
                        "lt2.idlivraison is null and ll2.idlivraison = l.idlivraisons limit 1)*/ " +
                        "from livraisons as l join transactions as t on t.idtransactions = l.idtransaction " +
                        "join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons left join transactions_facture as tf on tf.idtransaction = t.idtransactions ";
                    // Branch, product and keyword joins mirror the first half exactly, so the same
                    // flags give the same restrictions on both halves.
                    if (idSucc > 0)
                        cmd.CommandText += "join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and if(l.idsuccursale = @idSucc,1=1, loc.idsuccursale = @idSucc) ";
                    cmd.CommandText += "join typeentite as ty on ty.id = l.statut join client_s as c on c.idclient = t.idclient ";
                    if (nepasafficherinstallationtableaubord || !string.IsNullOrWhiteSpace(motsclesproduit))
                        cmd.CommandText += "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as cat on cat.idcategories = p.categorieproduit ";
                    if (nepasafficherinstallationtableaubord)
                        cmd.CommandText += " and cat.aucune_incidence <> 1 ";
                    if (!string.IsNullOrWhiteSpace(motsclesproduit))
                    {
                        cmd.CommandText += " join stock as s on s.idproduit = p.id ";
                    }
                    if (!string.IsNullOrWhiteSpace(motsclesproduit))
                    {
                        string[] oMotCles = motsclesproduit.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (oMotCles.Length > 0)
                            cmd.CommandText += " and (";
                        int oCpt = 0;
                        foreach (string oMot in oMotCles)
                        {
                            oCpt++;
                            string oNomParam = "@motProduit" + oCpt;
                            if (!cmd.Parameters.Contains(oNomParam))
                                cmd.Parameters.Add(new MySqlParameter(oNomParam, MySqlDbType.VarChar)).Value = "%" + oMot.Replace('\'', ' ') + "%";
                            cmd.CommandText += "  (p.numero like  " + oNomParam + " or p.descriptionfr like " + oNomParam + " or " +
                        "p.descriptionan like " + oNomParam + " or p.MarquePriveeFr like " + oNomParam + " or p.MarquePriveeAn like " + oNomParam + " or " +
                        "s.numero like " + oNomParam + " or dtl.description like " + oNomParam + ")  ";
                            if (oCpt != oMotCles.Length)
                            {
                                cmd.CommandText += " and ";
                            }
                            else
                            {
                                cmd.CommandText += " ) ";
                            }
                        }
                    }
                    // The inner join to installationoccurence drops type 2 deliveries whose
                    // l.idoccurence_livraison has no matching occurrence.
                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur join installationoccurence as occ on occ.id = l.idoccurence_livraison ";
                    // These date conditions follow the occurrence join, so they are part of its ON
                    // clause. Since the join is inner, the effect is the same as filtering on
                    // occ.date.
                    if (!seulementNonLivres)
                    {
                        if (appliquerdate)
                        {
                            cmd.CommandText += string.Format(" and date(occ.date) >= '{0}' and date(occ.date) <= '{1}' ", du.ToString("yyyy-MM-dd"), au.ToString("yyyy-MM-dd"));
                        }
                        else if (affichertout)
                        {
                            cmd.CommandText += " and 1=1 ";
                        }
                        else if (aPartireDe.HasValue && string.IsNullOrWhiteSpace(motscles))
                            cmd.CommandText += " and date(occ.date) >= date(@date) and date(occ.date) <= date(@nbrjourssuivant) ";
                        else if (string.IsNullOrWhiteSpace(motscles))
                            cmd.CommandText += " and date(occ.date) <= date(@nbrjourssuivant) ";
                    }
                    // This half only takes type 2 deliveries. When typehoraire is 0, 1 or 2, the
                    // type filter below also requires a type from its list, which combines with
                    // l.type = 2.
                    cmd.CommandText += " where l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> 0 and l.type = 2 ";
                    if (!string.IsNullOrWhiteSpace(numeroLivraison))
                        cmd.CommandText += " and l.numero = @numeroLiv ";
                    if (!seulementNonLivres)
                    {
                        // The exclusions mirror the first half, except that the date window was
                        // already applied on the occurrence join above.
                        if (exclureexpedie && string.IsNullOrWhiteSpace(motscles))
                            cmd.CommandText += "and (l.statut <> @exp and l.statut <> @comp) ";
                        if (typehoraire > -1 && typehoraire == 2)
                        {
                            cmd.CommandText += "and (l.type = @remisentrepot or l.type = @remisvous or l.type = @facturedirecte or l.type = @cueilletteulterieur) ";
                        }
                        else
                        {
                            if (typehoraire > -1 && typehoraire == 0)
                            {
                                cmd.CommandText += "and (l.type = @installation) ";
                            }
                            else if (typehoraire > -1 && typehoraire == 1)
                            {
                                cmd.CommandText += "and (l.type = @livraison or l.type = @livavantins) ";
                            }
                            if (exclurepap)
                                cmd.CommandText += "and (l.statut <> @pret) ";
                            else if (exclurepapef)
                                cmd.CommandText += "and (l.statut <> @pret and t.type_transaction <> @factureTypeTransac) ";
                            if (exclureblemis)
                                cmd.CommandText += "and (l.statut <> @blemis) ";
                        }
                    }
                    // The keyword search matches l.date, not occ.date, even in this half.
                    if (!string.IsNullOrWhiteSpace(motscles))
                    {
                        string[] oMotCles = motscles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (oMotCles.Length > 0)
                            cmd.CommandText += " and (";
                        int oCpt = 0;
                        foreach (string oMot in oMotCles)
                        {
                            oCpt++;
                            string oNomParam = "@motCle" + oCpt;
                            if (!cmd.Parameters.Contains(oNomParam))
                                cmd.Parameters.Add(new MySqlParameter(oNomParam, MySqlDbType.VarChar)).Value = "%" + oMot.Replace('\'', ' ') + "%";
                            cmd.CommandText += "  (l.numero like  " + oNomParam + " or ty.descriptionfr like " + oNomParam + " or " +
                        "ty.descriptionan like " + oNomParam + " or concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like " + oNomParam + " or " +
                        "concat(u.prenom, ' ', u.nom) like " + oNomParam + " or l.date like " + oNomParam + " or " +
                        "t.reference like " + oNomParam + " or ifnull(t.facture,'') like " + oNomParam + " or " +
                        "ifnull(tf.numero,'') like " + oNomParam + " or u.NomUsager like " + oNomParam + " or " +
                        "concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')) like " + oNomParam + " or " +
                        "ifnull(c.adresse,'') like " + oNomParam + " or " +
                        "ifnull(t.commande_client,'') like " + oNomParam + ")  ";
                            if (oCpt != oMotCles.Length)
                            {
                                cmd.CommandText += " and ";
                            }
                            else
                            {
                                cmd.CommandText += " ) ";
                            }
                        }
                    }
                    // The same not-delivered condition as the first half, applied to type 2
                    // deliveries.
                    if (seulementNonLivres && string.IsNullOrWhiteSpace(numeroLivraison))
                    {
                        cmd.CommandText += " and (l.statut = @pCom or (select sum(ltr.qte_retourne) from livraison_traite as ltr where ltr.idlivraison = l.idlivraisons) > 0) and l.statut <> @comp and l.statut <> @exp ";
                    }
                    cmd.CommandText += " group by l.idlivraisons ";
                    // ORDER BY applies to the whole union and refers to the aliases of the first
                    // half. Without keywords the order is oldest first; with keywords it is newest
                    // first.
                    if (string.IsNullOrWhiteSpace(motscles))
                        cmd.CommandText += "order by dateLiv , idLiv, Ligne;";
                    else
                        cmd.CommandText += "order by dateLiv desc, idLiv, Ligne;";
                    // The command's connection is opened here, after the text and all parameters
                    // are complete.
                    cmd.Connection.Open();
                    MySqlDataReader oReader = cmd.ExecuteReader();
                    List<VmLivraisonNonSorti> lstLiv = new List<VmLivraisonNonSorti>();
                    // The two cultures give the long date formats used for the mobile installation
                    // date: "dddd, MMMM d, yyyy" in en-US and "dddd d MMMM yyyy" in fr-FR.
                    System.Globalization.CultureInfo ci = new CultureInfo("en-US");
                    System.Globalization.CultureInfo cifr = new CultureInfo("fr-FR");
                    while (oReader.Read())
                    {
                        // Columns 11 and 19 are the only constant string slots checked for NULL
                        // before reading; they are passed as empty strings otherwise.
                        string vAN = string.Empty;
                        if (!oReader.IsDBNull(11))
                            vAN = oReader.GetString(11);
                        string vGPE = string.Empty;
                        if (!oReader.IsDBNull(19))
                            vGPE = oReader.GetString(19);
                        // The constructor receives columns 0 to 28 in order. Column 10 is not
                        // read, and Decimal.Zero is passed in its place. Columns 14, 25 and 27 are
                        // cast to their enums from the raw integers.
                        VmLivraisonNonSorti oLiv = new VmLivraisonNonSorti(oReader.GetInt32(0), oReader.GetString(1), oReader.GetString(2), oReader.GetDateTime(3), oReader.GetString(4),
             oReader.GetString(5), oReader.GetInt32(6), oReader.GetString(7), oReader.GetString(8), oReader.GetString(9), Decimal.Zero, vAN, oReader.GetString(12), oReader.GetString(13),
                 (VmLivraisonNonSorti.Type)oReader.GetInt16(14), oReader.GetInt32(15), oReader.GetString(16), oReader.GetInt32(17), oReader.GetInt32(18), vGPE, oReader.GetInt32(20),
                 oReader.GetString(21), oReader.GetString(22), oReader.GetInt32(23), oReader.GetDateTime(24), (Livraisons.TypeLivraison)oReader.GetInt16(25), oReader.GetInt32(26),
                 (RENSATIX.Entites.Notification.TypeTransaction)oReader.GetInt32(27), oReader.GetInt32(28), estAnglais);
                        // The Mobile fields copy the values already parsed by the constructor, so
                        // they always match the main properties at this point.
                        oLiv.NumeroMobile = oLiv.Numero;
                        oLiv.VendeurMobile = oLiv.Vendeur;
                        oLiv.FSMobile = oLiv.FS;
                        // The mobile date is only set for header rows. The occurrence date wins;
                        // the installation date is used only when the occurrence date is the
                        // 0001-01-01 sentinel.
                        if (oLiv.DateLivraisonOccurence.Date != new DateTime(1, 1, 1).Date && oLiv.TypeRequete == VmLivraisonNonSorti.Type.entete)
                            oLiv.DateMobile = oLiv.DateLivraisonOccurence.ToLongDateString();
                        else if (oLiv.TypeRequete == VmLivraisonNonSorti.Type.entete && oLiv.DateInstallation.Date != new DateTime(1, 1, 1).Date)
                            oLiv.DateMobile = oLiv.DateInstallation.ToLongDateString();

                        // When an occurrence date exists, it replaces DateInstallation itself, not
                        // just its display text, so later readers of DateInstallation see the
                        // occurrence date.
                        if (estAnglais)
                        {
                            if (oLiv.DateLivraisonOccurence.Date != new DateTime(1, 1, 1).Date)
                            {
                                oLiv.DateInstallation = oLiv.DateLivraisonOccurence;
                                oLiv.DateInstallationMobile = oLiv.DateLivraisonOccurence.ToString(ci.DateTimeFormat.LongDatePattern, ci);
                            }
                            else if (oLiv.DateInstallation.Date != new DateTime(1, 1, 1).Date)
                                oLiv.DateInstallationMobile = oLiv.DateInstallation.ToString(ci.DateTimeFormat.LongDatePattern, ci);
                        }
                        else
                        {
                            if (oLiv.DateLivraisonOccurence.Date != new DateTime(1, 1, 1).Date)
                            {
                                oLiv.DateInstallation = oLiv.DateLivraisonOccurence;
                                oLiv.DateInstallationMobile = oLiv.DateLivraisonOccurence.ToString(cifr.DateTimeFormat.LongDatePattern, cifr);
                            }
                            else if (oLiv.DateInstallation.Date != new DateTime(1, 1, 1).Date)
                                oLiv.DateInstallationMobile = oLiv.DateInstallation.ToString(cifr.DateTimeFormat.LongDatePattern, cifr);
                        }

                        // The assignation type from column 29 gives the default mode label; it is
                        // 0 when the delivery has no occurrence of either kind.
                        oLiv.ModeLivraisonMobile = InstallationAssignation.GetTypeToString((InstallationAssignation.Type)oReader.GetInt32(29), estAnglais);

                        // Warehouse-handed and direct-invoice deliveries, and handed-by-you
                        // deliveries, get fixed upper-case labels that replace the
                        // assignation-based label.
                        if (oLiv.TypeLivraison == Livraisons.TypeLivraison.factureDirecte || oLiv.TypeLivraison == Livraisons.TypeLivraison.remisParEntrepot)
                        {
                            if (estAnglais)
                                oLiv.ModeLivraisonMobile = "Given by the warehouse".ToUpper();
                            else
                                oLiv.ModeLivraisonMobile = "Remis par l'entrepôt".ToUpper();
                        }
                        else if (oLiv.TypeLivraison == Livraisons.TypeLivraison.remisParVous)
                        {
                            if (estAnglais)
                                oLiv.ModeLivraisonMobile = "Pick up".ToUpper();
                            else
                                oLiv.ModeLivraisonMobile = "Cueillette".ToUpper();
                        }
                        oLiv.CouleurMobile = oLiv.Couleur;

                        // The status label follows the language flag, choosing between the French
                        // and English descriptions of the status type.
                        if (estAnglais)
                            oLiv.StatutMobile = oLiv.StatutAn;
                        else
                            oLiv.StatutMobile = oLiv.StatutFr;

                        oLiv.ClientMobile = oLiv.Client;
                        // Column 30 repeats ty.Numero, read here as a 16-bit value for the mobile
                        // status number.
                        oLiv.NumeroStatutMobile = oReader.GetInt16(30);
                        // The ship-to lines are preferred. The concat always returns at least a
                        // space, which IsNullOrWhiteSpace treats as empty, and the client's
                        // "address, city" is then used.
                        oLiv.LivreAMobile = oLiv.LivreA = oReader.GetString(31);
                        if (string.IsNullOrWhiteSpace(oLiv.LivreA))
                            oLiv.LivreAMobile = oLiv.LivreA = oReader.GetString(32);
                        if (!oReader.IsDBNull(33))
                            oLiv.CommandeClient = oReader.GetString(33);

                        // The delivery's own branch is optional; a NULL leaves IdSuccursaleDepart
                        // at its default.
                        if (!oReader.IsDBNull(34))
                            oLiv.IdSuccursaleDepart = oReader.GetInt32(34);
                        oLiv.Imprime = oReader.GetBoolean(35);
                        // Column 36 holds 1 when an unhandled modification notification exists,
                        // otherwise the date of the latest follow-up notification, or NULL.
                        // Converting a date value to Int16 throws, which routes it to the catch as
                        // a follow-up date. The integer 1 sets the flag to true.
                        if (!oReader.IsDBNull(36))
                        {
                            object oDateSuiviOuNotifier = oReader.GetValue(36);
                            try
                            {
                                oLiv.ExisteParNumReferenceEtTypeNotif = Convert.ToBoolean(Convert.ToInt16(oDateSuiviOuNotifier));
                            }
                            catch
                            {
                                oLiv.DateSuiviLivraison = Convert.ToDateTime(oDateSuiviOuNotifier);
                            }
                        }
                        else
                        {
                            // Without any notification, both the follow-up date and the
                            // modification flag are reset.
                            oLiv.DateSuiviLivraison = null;
                            oLiv.ExisteParNumReferenceEtTypeNotif = false;
                        }
                        // Column 37 is an id from an unreceived routing transfer line, or NULL;
                        // any non-null value is read as a boolean to mark the delivery as in
                        // transit.
                        if (!oReader.IsDBNull(37))
                            oLiv.EnTransit = oReader.GetBoolean(37);
                        lstLiv.Add(oLiv);
                    }
                    // Closing the connection and clearing the parameters leaves the command empty
                    // before the Connexion is disposed by the using block.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstLiv;
                }
            }
        }
    }
}
