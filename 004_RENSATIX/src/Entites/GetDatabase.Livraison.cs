/*
 * Builds and runs one MySQL query that lists deliveries for a mobile schedule view, then turns
 * each row into a VmLivraisonNonSorti with display strings in English or French. The query is a
 * UNION ALL of two halves built on the same command and parameter set. The first half covers
 * deliveries whose type is not 2 and dates them by l.date. The second covers type 2 deliveries and
 * dates them by their installation occurrence. Caller flags add branch, status, date-window,
 * schedule-type, keyword and "not yet delivered" conditions to both halves, and rows are then read
 * back strictly by column position.
 */
using System;
using System.Collections.Generic;
using RENSATIX.VirtualMode;
using System.Globalization;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Livraison
        {
            /// <summary>
            /// Returns the deliveries matching the filters, ordered by date. lstStatuts must hold
            /// every status looked up below. When seulementNonLivres is true, the date, shipped,
            /// schedule-type and ready/blemis filters are all skipped and only the keyword and
            /// not-delivered conditions apply. Passing idSucc of 0 or less skips the branch
            /// restriction entirely.
            /// </summary>
            public List<VmLivraisonNonSorti> GetLstLivraisonNonSortiMobile(DateTime? aPartireDe, int idSucc,
               List<Entites.TypeEntite> lstStatuts, bool nepasafficherinstallationtableaubord, bool estAnglais,
               int prochainJours, bool exclureexpedie, bool exclureblemis, bool exclurepap, bool exclurepapef, DateTime du, DateTime au,
              bool appliquerdate, string motscles, bool seulementNonLivres, bool affichertout, int typehoraire,
              string database = null, string address = null)
            {
                using (var cn = new Connexion(database, address))
                {
                    // The command is shared by both union halves, so every parameter added here is
                    // visible to both, and parameter names must stay unique across them.
                    MySqlCommand cmd = cn.MySqlCommande;
                    // @idSucc is only added when positive, which matches the branch join below
                    // that is only emitted under the same condition.
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // Each status id is resolved by its Numero in lstStatuts, and the Id is read
                    // from the Find result with no check, so lstStatuts must contain every one of
                    // these statuses.
                    cmd.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = lstStatuts.Find(ty => ty.Numero == (int)Entites.TypeEntite.Numerotation.enatt).Id;
                    cmd.Parameters.Add("@reporte", MySqlDbType.Int32).Value = lstStatuts.Find(ty => ty.Numero == (int)Entites.TypeEntite.Numerotation.reporte).Id;
                    cmd.Parameters.Add("@annule", MySqlDbType.Int32).Value = lstStatuts.Find(ty => ty.Numero == (int)Entites.TypeEntite.Numerotation.annule).Id;
                    cmd.Parameters.Add("@exp", MySqlDbType.Int32).Value = lstStatuts.Find(ty => ty.Numero == (int)Entites.TypeEntite.Numerotation.expedie).Id;
                    cmd.Parameters.Add("@pExp", MySqlDbType.Int32).Value = lstStatuts.Find(ty => ty.Numero == (int)Entites.TypeEntite.Numerotation.prealablement_expedie).Id;
                    cmd.Parameters.Add("@pPret", MySqlDbType.Int32).Value = lstStatuts.Find(ty => ty.Numero == (int)Entites.TypeEntite.Numerotation.prealablement_pret).Id;
                    cmd.Parameters.Add("@pCom", MySqlDbType.Int32).Value = lstStatuts.Find(ty => ty.Numero == (int)Entites.TypeEntite.Numerotation.prealablement_commande).Id;
                    cmd.Parameters.Add("@pret", MySqlDbType.Int32).Value = lstStatuts.Find(ty => ty.Numero == (int)Entites.TypeEntite.Numerotation.pret).Id;
                    cmd.Parameters.Add("@comp", MySqlDbType.Int32).Value = lstStatuts.Find(ty => ty.Numero == (int)Entites.TypeEntite.Numerotation.complete).Id;
                    cmd.Parameters.Add("@blemis", MySqlDbType.Int32).Value = lstStatuts.Find(ty => ty.Numero == (int)Entites.TypeEntite.Numerotation.blemis).Id;
                    // These two values select which supplier rows the supplier-name subquery
                    // concatenates: the first half uses @fsDefault and the second half uses
                    // @fsAdditionnelle.
                    cmd.Parameters.Add("@fsDefault", MySqlDbType.Int16).Value = 0; //type fournisseur de base
                    cmd.Parameters.Add("@fsAdditionnelle", MySqlDbType.Int16).Value = 1; //type fournisseur additionnelle
                    // @date is only added when aPartireDe has a value, and the SQL that references
                    // it is only emitted under that same condition.
                    if (aPartireDe.HasValue)
                        cmd.Parameters.Add("@date", MySqlDbType.Date).Value = aPartireDe.Value.Date;
                    // Upper bound of the default window: today plus prochainJours days, e.g.
                    // prochainJours 7 gives a bound one week ahead. The SQL wraps it in date(), so
                    // the time of day is ignored.
                    cmd.Parameters.Add("@nbrjourssuivant", MySqlDbType.Date).Value = DateTime.Now.AddDays(prochainJours);
                    cmd.Parameters.Add("@minvaluedate", MySqlDbType.Date).Value = new DateTime(1, 1, 1).Date;
                    cmd.Parameters.Add("@remisentrepot", MySqlDbType.Int16).Value = (int)Livraisons.TypeLivraison.remisParEntrepot;
                    cmd.Parameters.Add("@remisvous", MySqlDbType.Int16).Value = (int)Livraisons.TypeLivraison.remisParVous;
                    cmd.Parameters.Add("@facturedirecte", MySqlDbType.Int16).Value = (int)Livraisons.TypeLivraison.factureDirecte;
                    // Compared with t.type_transaction only in the exclurepapef filter, to drop
                    // ready deliveries of that transaction type.
                    cmd.Parameters.Add("@factureTypeTransac", MySqlDbType.Int16).Value = 3;
                    cmd.Parameters.Add("@cueilletteulterieur", MySqlDbType.Int16).Value = (int)Livraisons.TypeLivraison.cueilletteUlterieur;
                    cmd.Parameters.Add("@livraison", MySqlDbType.Int16).Value = (int)Livraisons.TypeLivraison.livraison;
                    cmd.Parameters.Add("@livavantins", MySqlDbType.Int16).Value = (int)Livraisons.TypeLivraison.livraisonAvantInstallation;
                    cmd.Parameters.Add("@installation", MySqlDbType.Int16).Value = (int)Livraisons.TypeLivraison.installation;
                    // @dateactuel is added to the command but not referenced in the SQL built
                    // here.
                    cmd.Parameters.Add("@dateactuel", MySqlDbType.DateTime).Value = DateTime.Now.Date;

                    // The select list has 35 columns, read by index in the loop below, so any
                    // column added, removed or moved must be changed identically in the second
                    // half and in the reader calls. The first half emits the literal '0001-01-01'
                    // at position 24 and l.mode at 26, where the second half has occ.date and
                    // occ.modelivraison. Column 29 yields the assignation type of the linked
                    // occurrence, preferring idoccurence_livraison over idoccurence, and falls
                    // back to 0 when neither is set.
                    cmd.CommandText = "select l.idlivraisons idLiv, l.numero, (select ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), '') from livraisons_fournisseur as livFs join fournisseur_s as fs on fs.idfournisseur = livFs.idfournisseur where livFs.idlivraison = l.idlivraisons and livFs.type = @fsDefault), l.date dateLiv, ty.descriptionfr, ty.descriptionan, 0 Ligne, '', '', '', 0, '', '', '', 0, t.idsuccursale, ty.couleur, l.idoccurence, l.statut, '', ty.numero, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, '0001-01-01', l.type, l.mode, t.type_transaction, l.idtransaction,if(l.idoccurence_livraison > 0,(select assig.type from installationassignation as assig join installationoccurence as occur on occur.IdAssignation = assig.Id where occur.Id = l.idoccurence_livraison),if(l.idoccurence > 0,(select assig.type from installationassignation as assig join installationoccurence as occur on occur.IdAssignation = assig.Id where occur.Id = l.idoccurence ),0)),ty.Numero,concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')),concat(ifnull(c.adresse,''), ', ',ifnull(c.ville,'')),t.commande_client,l.idsuccursale from livraisons as l join transactions as t on t.idtransactions = l.idtransaction join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons left join transactions_facture as tf on tf.idtransaction = t.idtransactions ";
                    // Keeps a delivery if it belongs to branch @idSucc, or otherwise if one of its
                    // stock localisations is in that branch. Because this joins per localisation
                    // row, one delivery can produce several rows before the group by.
                    if (idSucc > 0)
                        cmd.CommandText += "join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and if(l.idsuccursale = @idSucc,1=1, loc.idsuccursale = @idSucc) ";
                    cmd.CommandText += "join typeentite as ty on ty.id = l.statut join client_s as c on c.idclient = t.idclient ";

                    // Inner joins through the transaction detail to the product category and drops
                    // lines whose category has aucune_incidence = 1. A delivery with no other line
                    // disappears from the result.
                    if (nepasafficherinstallationtableaubord)
                        cmd.CommandText += "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as cat on cat.idcategories = p.categorieproduit and cat.aucune_incidence <> 1 ";

                    // Cancelled, waiting, postponed and zero statuses are excluded. l.type <> 2
                    // keeps this half disjoint from the second half, which takes only type 2.
                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur  where l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> 0 and l.type <> 2 ";

                    // All date and type filtering is bypassed when only undelivered deliveries are
                    // requested.
                    if (!seulementNonLivres)
                    {
                        if (appliquerdate)
                        {
                            // An explicit inclusive range on the calendar day of l.date, formatted
                            // as yyyy-MM-dd and written into the SQL text. It takes precedence
                            // over affichertout and aPartireDe.
                            cmd.CommandText += string.Format(" and date(l.date) >= '{0}' and date(l.date) <= '{1}' ", du.ToString("yyyy-MM-dd"), au.ToString("yyyy-MM-dd"));
                        }
                        else if (affichertout)
                        {
                            // A no-op condition, so "show all" imposes no date limit at all.
                            cmd.CommandText += " and 1=1 ";
                        }
                        else if (aPartireDe.HasValue && string.IsNullOrWhiteSpace(motscles))
                            cmd.CommandText += " and date(l.date) >= date(@date) and date(l.date) <= date(@nbrjourssuivant) ";
                        else
                            cmd.CommandText += " and date(l.date) <= date(@nbrjourssuivant) ";

                        // Shipped and completed deliveries are hidden only when no keyword search
                        // is active.
                        if (exclureexpedie && string.IsNullOrWhiteSpace(motscles))
                            cmd.CommandText += "and (l.statut <> @exp and l.statut <> @comp) ";

                        // typehoraire of -1 or any unmatched value adds no type restriction. The
                        // Installations filter selects the warehouse, pickup, direct-invoice and
                        // later-pickup types.
                        if (typehoraire > -1 && typehoraire == (int)ScheduleFilter.Types.Installations)
                        {
                            cmd.CommandText += " and (l.type = @remisentrepot or l.type = @remisvous or l.type = @facturedirecte or l.type = @cueilletteulterieur) ";
                        }
                        else
                        {

                            if (typehoraire > -1 && typehoraire == (int)ScheduleFilter.Types.LivraisonsAmenagement)
                            {
                                cmd.CommandText += " and (l.type = @installation) ";
                            }
                            else if (typehoraire > -1 && typehoraire == (int)ScheduleFilter.Types.LivraisonsExternes)
                            {
                                cmd.CommandText += " and (l.type = @livraison or l.type = @livavantins) ";
                            }

                            // exclurepap wins over exclurepapef. The latter additionally excludes
                            // transactions of type @factureTypeTransac together with the ready
                            // status.
                            if (exclurepap)
                                cmd.CommandText += " and (l.statut <> @pret) ";
                            else if (exclurepapef)
                                cmd.CommandText += " and (l.statut <> @pret and t.type_transaction <> @factureTypeTransac) ";

                            // Applies only outside the Installations schedule type, like the
                            // ready-status filters above.
                            if (exclureblemis)
                                cmd.CommandText += " and (l.statut <> @blemis) ";
                        }
                    }


                    // Each space-separated word must match somewhere, so words are ANDed while
                    // columns are ORed per word. For "dupont 42" this adds @mot1 = '%dupont%' and
                    // @mot2 = '%42%', giving " and ( (…@mot1…) and (…@mot2…) ) ".
                    if (!string.IsNullOrWhiteSpace(motscles))
                    {
                        // Splitting only on spaces with RemoveEmptyEntries means repeated spaces
                        // create no empty words. A non-whitespace motscles always yields at least
                        // one word, so the opening parenthesis is always closed by the last
                        // iteration.
                        string[] mots = motscles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (mots.Length > 0)
                            cmd.CommandText += " and (";
                        int incrementerator = 0;
                        foreach (string mot in mots)
                        {
                            incrementerator++;
                            // Numbered names @mot1, @mot2… keep one parameter per word. The second
                            // half uses @motOcc… because both halves share one parameter
                            // collection.
                            string nomParam = "@mot" + incrementerator;
                            // The word is passed as a bound parameter wrapped in % for a contains
                            // match, and single quotes in it are turned into spaces.
                            cmd.Parameters.Add(nomParam, MySqlDbType.VarChar).Value = "%" + mot.Replace('\'', ' ') + "%";
                            cmd.CommandText += "  (l.numero like  " + nomParam + " or " +
                                "ty.descriptionfr like " + nomParam + " or " +
                                "ty.descriptionan like " + nomParam + " or " +
                               " concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like " + nomParam + " or " +
                                "concat(u.prenom, ' ', u.nom) like " + nomParam + " or " +
                               " l.date like " + nomParam + " or " +
                                "t.reference like " + nomParam + " or " +
                               " ifnull(t.facture,'') like " + nomParam + " or " +
                                "ifnull(tf.numero,'') like " + nomParam + " or " +
                                "u.NomUsager like " + nomParam + " or concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')) " +
                                "like " + nomParam + " or ifnull(c.adresse,'') like " + nomParam + " or ifnull(t.commande_client,'') like " + nomParam + ")  ";
                            // The counter reaches mots.Length on the final word, which closes the
                            // group instead of chaining another and.
                            if (incrementerator != mots.Length)
                            {
                                cmd.CommandText += " and ";
                            }
                            else
                            {
                                cmd.CommandText += " ) ";
                            }
                        }
                    }

                    // Keeps deliveries in the previously-ordered status, or with a positive total
                    // returned quantity in livraison_traite, and excludes completed or shipped
                    // ones. With no livraison_traite rows the sum is NULL, so only the status test
                    // can match.
                    if (seulementNonLivres)
                    {
                        cmd.CommandText += " and (l.statut = @pCom or (select sum(ltr.qte_retourne) from livraison_traite as ltr where ltr.idlivraison = l.idlivraisons) > 0) and l.statut <> @comp and l.statut <> @exp ";
                    }
                    // Collapses the duplicate rows produced by the localisation and detail joins
                    // to one row per delivery.
                    cmd.CommandText += " group by l.idlivraisons ";



                    // Same column layout as the first half, but with the additional-supplier list.
                    // Columns 24 and 26 come from the installation occurrence instead of literals
                    // and l.mode.
                    cmd.CommandText += " union all select l.idlivraisons idLiv, l.numero, (select ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), '') from livraisons_fournisseur as livFs join fournisseur_s as fs on fs.idfournisseur = livFs.idfournisseur where livFs.idlivraison = l.idlivraisons and livFs.type = @fsAdditionnelle) , l.date dateLiv, ty.descriptionfr, ty.descriptionan, 0 Ligne, '', '', '', 0, '', '', '', 0, t.idsuccursale, ty.couleur, l.idoccurence, l.statut, '', ty.numero, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), l.idoccurence_livraison, occ.date, l.type, occ.modelivraison, t.type_transaction, l.idtransaction,if(l.idoccurence_livraison > 0,(select assig.type from installationassignation as assig join installationoccurence as occur on occur.IdAssignation = assig.Id where occur.Id = l.idoccurence_livraison),if(l.idoccurence > 0,(select assig.type from installationassignation as assig join installationoccurence as occur on occur.IdAssignation = assig.Id where occur.Id = l.idoccurence ),0)),ty.Numero,concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')),concat(ifnull(c.adresse,''), ', ',ifnull(c.ville,'')),t.commande_client,l.idsuccursale from livraisons as l join transactions as t on t.idtransactions = l.idtransaction join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons left join transactions_facture as tf on tf.idtransaction = t.idtransactions ";
                    if (idSucc > 0)
                        cmd.CommandText += "join localisationstock as ls on ls.id = ll.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and if(l.idsuccursale = @idSucc,1=1, loc.idsuccursale = @idSucc) ";
                    cmd.CommandText += "join typeentite as ty on ty.id = l.statut join client_s as c on c.idclient = t.idclient ";

                    if (nepasafficherinstallationtableaubord)
                        cmd.CommandText += "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as cat on cat.idcategories = p.categorieproduit and cat.aucune_incidence <> 1 ";

                    // The inner join to installationoccurence drops any type 2 delivery without a
                    // matching occurrence row.
                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur join installationoccurence as occ on occ.id = l.idoccurence_livraison ";

                    // These date conditions are appended directly after the occurrence join, so
                    // they extend its ON clause. Because that join is inner, they still filter out
                    // the rows, here by occ.date instead of l.date.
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
                        else
                            cmd.CommandText += " and date(occ.date) <= date(@nbrjourssuivant) ";
                    }

                    // The WHERE clause of the second half comes after its date conditions and
                    // selects only type 2 deliveries, mirroring the first half's exclusions.
                    cmd.CommandText += " where l.statut <> @enAtt and l.statut <> @annule and l.statut <> @reporte and l.statut <> 0 and l.type = 2 ";

                    if (!seulementNonLivres)
                    {
                        // Same shipped and completed exclusion as in the first half, again only
                        // when there is no keyword search.
                        if (exclureexpedie && string.IsNullOrWhiteSpace(motscles))
                            cmd.CommandText += "and (l.statut <> @exp and l.statut <> @comp) ";

                        // The schedule-type and status filters repeat the first half's rules so
                        // both halves honour the same flags.
                        if (typehoraire > -1 && typehoraire == (int)ScheduleFilter.Types.Installations)
                        {
                            cmd.CommandText += "and (l.type = @remisentrepot or l.type = @remisvous or l.type = @facturedirecte or l.type = @cueilletteulterieur) ";
                        }
                        else
                        {

                            if (typehoraire > -1 && typehoraire == (int)ScheduleFilter.Types.LivraisonsAmenagement)
                            {
                                cmd.CommandText += "and (l.type = @installation) ";
                            }
                            else if (typehoraire > -1 && typehoraire == (int)ScheduleFilter.Types.LivraisonsExternes)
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
                    // Same keyword matching as the first half, with its own @motOcc parameters so
                    // the names do not clash with @mot1….
                    if (!string.IsNullOrWhiteSpace(motscles))
                    {
                        string[] mots = motscles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (mots.Length > 0)
                            cmd.CommandText += " and (";
                        int incrementerator = 0;
                        foreach (string mot in mots)
                        {
                            incrementerator++;
                            string nomParam = "@motOcc" + incrementerator;
                            cmd.Parameters.Add(nomParam, MySqlDbType.VarChar).Value = "%" + mot.Replace('\'', ' ') + "%";
                            cmd.CommandText += "  (l.numero like  " + nomParam + " or " +
                                "ty.descriptionfr like " + nomParam + " or " +
                                "ty.descriptionan like " + nomParam + " or " +
                               " concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) like " + nomParam + " or " +
                                "concat(u.prenom, ' ', u.nom) like " + nomParam + " or " +
                               " l.date like " + nomParam + " or " +
                                "t.reference like " + nomParam + " or " +
                               " ifnull(t.facture,'') like " + nomParam + " or " +
                                "ifnull(tf.numero,'') like " + nomParam + " or " +
                                "u.NomUsager like " + nomParam + " or concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')) " +
                                "like " + nomParam + " or ifnull(c.adresse,'') like " + nomParam + " or ifnull(t.commande_client,'') like " + nomParam + ")  ";
                            if (incrementerator != mots.Length)
                            {
                                cmd.CommandText += " and ";
                            }
                            else
                            {
                                cmd.CommandText += " ) ";
                            }
                        }
                    }

                    // Same undelivered condition as the first half, applied to the type 2 rows.
                    if (seulementNonLivres)
                    {
                        cmd.CommandText += " and (l.statut = @pCom or (select sum(ltr.qte_retourne) from livraison_traite as ltr where ltr.idlivraison = l.idlivraisons) > 0) and l.statut <> @comp and l.statut <> @exp ";
                    }

                    // Groups the second half per delivery, like the first.
                    cmd.CommandText += " group by l.idlivraisons ";

                    // ORDER BY applies to the whole union through the first half's aliases.
                    // Listings run oldest first, and keyword searches run newest first.
                    if (string.IsNullOrWhiteSpace(motscles))
                        cmd.CommandText += "order by dateLiv , idLiv, Ligne;";
                    else
                        cmd.CommandText += "order by dateLiv desc, idLiv, Ligne;";

                    // The connection is opened only once the full SQL text and every parameter are
                    // in place.
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<VmLivraisonNonSorti> lstLiv = new List<VmLivraisonNonSorti>();
                    // Explicit cultures make the long-date strings follow the requested language
                    // rather than the thread culture.
                    CultureInfo enCulture = new CultureInfo("en-US");
                    CultureInfo frCulture = new CultureInfo("fr-FR");
                    while (reader.Read())
                    {
                        // Column 11 is read as the colour only when it is not NULL, otherwise it
                        // stays empty.
                        string couleur = string.Empty;
                        if (!reader.IsDBNull(11))
                            couleur = reader.GetString(11);

                        string fs = string.Empty;
                        if (!reader.IsDBNull(19))
                            fs = reader.GetString(19);

                        // Values are passed to the constructor by column index, so this order is
                        // tied to the select lists above. Column 10 is not read, and decimal.Zero
                        // is passed in its place.
                        VmLivraisonNonSorti vmLiv = new VmLivraisonNonSorti(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                        reader.GetDateTime(3), reader.GetString(4), reader.GetString(5), reader.GetInt32(6),
                        reader.GetString(7), reader.GetString(8), reader.GetString(9), decimal.Zero, couleur, reader.GetString(12),
                        reader.GetString(13), (VmLivraisonNonSorti.Type)reader.GetInt16(14),
                        reader.GetInt32(15), reader.GetString(16), reader.GetInt32(17),
                        reader.GetInt32(18), fs, reader.GetInt32(20), reader.GetString(21), reader.GetString(22),
                        reader.GetInt32(23), reader.GetDateTime(24), (Livraisons.TypeLivraison)reader.GetInt16(25),
                        reader.GetInt32(26), (Entites.Notification.TypeTransaction)reader.GetInt32(27), reader.GetInt32(28),
                        estAnglais);
                        // The *Mobile properties are copies of values already computed, filled in
                        // for the mobile display.
                        vmLiv.NumeroMobile = vmLiv.Numero;
                        vmLiv.VendeurMobile = vmLiv.Vendeur;
                        vmLiv.FSMobile = vmLiv.FS;
                        // 0001-01-01 marks "no date". DateMobile is set only for entete rows,
                        // preferring the occurrence date over the installation date.
                        // ToLongDateString follows the current thread culture, unlike
                        // DateInstallationMobile below.
                        if (vmLiv.DateLivraisonOccurence.Date != new DateTime(1, 1, 1).Date && vmLiv.TypeRequete == VmLivraisonNonSorti.Type.entete) vmLiv.DateMobile = vmLiv.DateLivraisonOccurence.ToLongDateString();
                        else if (vmLiv.TypeRequete == VmLivraisonNonSorti.Type.entete && vmLiv.DateInstallation.Date != new DateTime(1, 1, 1).Date) vmLiv.DateMobile = vmLiv.DateInstallation.ToLongDateString();
                        // When an occurrence date exists, it replaces DateInstallation before
                        // formatting. Otherwise DateInstallation is formatted if set, and
                        // DateInstallationMobile is left untouched when neither is set.
                        if (estAnglais)
                        {
                            if (vmLiv.DateLivraisonOccurence.Date != new DateTime(1, 1, 1).Date)
                            { vmLiv.DateInstallation = vmLiv.DateLivraisonOccurence; vmLiv.DateInstallationMobile = vmLiv.DateLivraisonOccurence.ToString(enCulture.DateTimeFormat.LongDatePattern, enCulture); }
                            else if (vmLiv.DateInstallation.Date != new DateTime(1, 1, 1).Date) vmLiv.DateInstallationMobile = vmLiv.DateInstallation.ToString(enCulture.DateTimeFormat.LongDatePattern, enCulture);
                        }
                        else
                        {
                            if (vmLiv.DateLivraisonOccurence.Date != new DateTime(1, 1, 1).Date)
                            { vmLiv.DateInstallation = vmLiv.DateLivraisonOccurence; vmLiv.DateInstallationMobile = vmLiv.DateLivraisonOccurence.ToString(frCulture.DateTimeFormat.LongDatePattern, frCulture); }
                            else if (vmLiv.DateInstallation.Date != new DateTime(1, 1, 1).Date) vmLiv.DateInstallationMobile = vmLiv.DateInstallation.ToString(frCulture.DateTimeFormat.LongDatePattern, frCulture);
                        }
                        // Starts from the assignation type in column 29, which is 0 when the
                        // delivery has no occurrence. The checks below then override it for
                        // warehouse-given and pickup deliveries.
                        vmLiv.ModeLivraisonMobile = InstallationAssignation.GetTypeToString((InstallationAssignation.Type)reader.GetInt32(29), estAnglais);

                        // Direct-invoice and warehouse-given deliveries share the same label,
                        // shown in upper case in the chosen language.
                        if (vmLiv.TypeLivraison == Livraisons.TypeLivraison.factureDirecte || vmLiv.TypeLivraison == Livraisons.TypeLivraison.remisParEntrepot)
                        {
                            if (estAnglais) vmLiv.ModeLivraisonMobile = "Given by the warehouse".ToUpper();
                            else vmLiv.ModeLivraisonMobile = "Remis par l'entrepôt".ToUpper();
                        }
                        else if (vmLiv.TypeLivraison == Livraisons.TypeLivraison.remisParVous)
                        {
                            if (estAnglais) vmLiv.ModeLivraisonMobile = "Pick up".ToUpper();
                            else vmLiv.ModeLivraisonMobile = "Cueillette".ToUpper();
                        }

                        vmLiv.CouleurMobile = vmLiv.Couleur;
                        // The status label is taken from the language matching estAnglais.
                        if (estAnglais)
                            vmLiv.StatutMobile = vmLiv.StatutAn;
                        else
                            vmLiv.StatutMobile = vmLiv.StatutFr;
                        vmLiv.ClientMobile = vmLiv.Client;
                        // Column 30 is read as a 16-bit value for the status number.
                        vmLiv.NumeroStatutMobile = reader.GetInt16(30);

                        // The ship-to names come first. When both are NULL the concat yields a
                        // single space, which IsNullOrWhiteSpace treats as empty, so the client's
                        // "address, city" from column 32 is used instead.
                        vmLiv.LivreAMobile = vmLiv.LivreA = reader.GetString(31);
                        if (string.IsNullOrWhiteSpace(vmLiv.LivreA))
                            vmLiv.LivreAMobile = vmLiv.LivreA = reader.GetString(32);

                        // Columns 33 and 34 can be NULL, so they are read only when present and
                        // otherwise keep the model's existing values.
                        if (!reader.IsDBNull(33))
                            vmLiv.CommandeClient = reader.GetString(33);
                        if (!reader.IsDBNull(34))
                            vmLiv.IdSuccursaleDepart = reader.GetInt32(34);
                        lstLiv.Add(vmLiv);
                    }
                    // The connection is closed and the parameters cleared after reading, so the
                    // command object no longer carries this query's parameters.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstLiv;
                }
            }
        }
    }
}
