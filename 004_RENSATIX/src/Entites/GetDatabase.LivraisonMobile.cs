/*
 * Data access for the mobile delivery screens: it reads a delivery's lines with their preparation
 * state, writes delivery and installation-occurrence statuses, counts related deliveries, stores a
 * signature, and reads shelf names and the audit trail of processed lines. Each method opens a
 * Connexion, adds parameters to its MySqlCommand, builds the SQL text in steps, runs it, then
 * closes the connection and clears the parameters. The status writers share one rule, written out
 * in several SQL strings: other occurrences of the same assignment take the new status when no
 * other delivery points to them, when they are neither cancelled nor postponed, and when their
 * date runs from a start date up to the next delivery-linked occurrence. The annule and reporte
 * status ids are looked up in the caller's lstStatut on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Livraison
        {
            /// <summary>
            /// Returns the lines of delivery idLiv as Traite objects of two kinds. The first kind
            /// is a summary row per transaction line and branch, with the delivered quantity summed
            /// and the prepared and shipped quantities attached. It is followed by one row per
            /// storage location the line is drawn from. An idSucc of zero or less means all
            /// branches. nepasafficherinstallationtasbleaubord also drops lines whose category has
            /// aucune_incidence equal to 1. lstSucc supplies the branch names added to location
            /// labels.
            /// </summary>
            public List<LivraisonsLocalisation.Traite> GetLstTraiteParLivraisonMobile(int idLiv, int idSucc,
                bool nepasafficherinstallationtasbleaubord, List<Entites.TypeEntite> lstStatut, List<Entites.Succursale> lstSucc, bool estanglais, bool provientfeuilleroute,
                string database = null, string address = null)
            {
                // The using block disposes the Connexion even when the query or a read throws.
                using (var c = new Connexion(database, address))
                {
                    MySqlCommand MyCommand = c.MySqlCommande;
                    // @idLiv is used by both halves of the union and by the livraison_traite join,
                    // so it is added once before the text is built.
                    MyCommand.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

                    // @idSucc is added only for a positive idSucc, under the same test as the text
                    // that uses it below, so the parameters and the SQL stay in step.
                    if (idSucc > 0)
                        MyCommand.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // First half (Type 0): grouped by transaction line and branch, it sums
                    // qte_livree over that branch's locations. IFNULL yields 0, empty text or
                    // 0001-01-01 when nothing has been prepared yet, so the reader never meets
                    // NULL in those columns. NumeroStock takes the stock number when it is above 1
                    // and the product number otherwise. Categories with aucune_incidence 0 are
                    // always excluded.
                    MyCommand.CommandText = "SELECT * FROM " +
                        "( SELECT l.idlivraisons IdLivraison, ll.iddetail_transac IdDetail, IFNULL(lt.idlocalisation, 0) TraiteLoc, IFNULL(lt.qte_reelle_livre, 0) QteExp, dtl.ligne Ligne, " +
                        "IF(stck.numero > 1, stck.numero, p.numero) NumeroStock, p.descriptionfr DescriptionFr, p.descriptionan DescriptionAn, IFNULL(loc.nometagere, '') NomEtage, " +
                        "SUM(ll.qte_livree) QteLivree, IFNULL(lt.qte_reelle_prepare, 0) QtePreparee, um.codefr CodeFr, loc2.idsuccursale IdSucc, IFNULL(lt.qte_retourne, 0) QteRetourne, " +
                        "IFNULL(lt.date_expedie, '0001-01-01') DateExpedie, IFNULL(lt.qte_reelle_complete, 0) QteComplete, '' Localisation, 0 Type,stck.contenant_total PcTotal, 0 LocId," +
                        "ifnull(dtl.idtransactions_ensemble,0), p.categorieproduit, p.largeur,ifnull(loc.idsuccursale,0) IdSuccPrep, 0 TypeLoc " +
                        "from livraisons as l " +
                        "join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons " +
                        "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac " +
                        "join produit as p on p.id = dtl.idproduit " +
                        "join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";

                    // Appended right after the categories join, so it extends that ON clause and
                    // also excludes aucune_incidence 1.
                    if (nepasafficherinstallationtasbleaubord)
                        MyCommand.CommandText += "and c.aucune_incidence <> 1 ";

                    MyCommand.CommandText += "join stock as stck on stck.id = dtl.idstock " +
                        "join unite_vente as um on p.unitemesureproduit = um.id " +
                        "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                        "join localisation as loc2 on loc2.id = ls.idlocalisation ";

                    // Appended to the ON clause of the inner join on localisation, so rows from
                    // other branches are removed rather than kept with nulls.
                    if (idSucc > 0)
                        MyCommand.CommandText += "and loc2.idsuccursale = @idSucc ";

                    // The livraison_traite match includes the branch, so each summary row reads
                    // the preparation state of its own branch only. After union all, the second
                    // half (Type 1) gives one row per line and location. It carries
                    // ll.detail_coupe as both descriptions, the shelf name as Localisation, loc.id
                    // and loc.Type, and zeros where the first half has quantities. Both halves
                    // list the same 25 columns in the same order, and the ordinal reads below
                    // depend on that order.
                    MyCommand.CommandText += "left join livraison_traite as lt on lt.idlivraison = @idLiv and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc2.idsuccursale " +
                        "left join localisation as loc on loc.id = lt.idlocalisation " +
                        "where l.idlivraisons = @idLiv " +
                        "group by ll.iddetail_transac, loc2.idsuccursale " +
                        " union all " +

                        "select l.idlivraisons IdLivraison, ll.iddetail_transac IdDetail, 0 TraiteLoc, 0 QteExp, dtl.ligne Ligne, 0 NumeroStock, ll.detail_coupe DescriptionFr, ll.detail_coupe DescriptionAn, " +
                        "'' NomEtage, ll.qte_livree QteLivree, 0 QtePreparee, um.codefr CodeFr, loc.idsuccursale IdSucc, 0 QteRetourne, '0001-01-01' DateExpedie, 0 QteComplete, " +
                        "IFNULL(loc.nometagere, '') Localisation, 1 Type, 0 PcTotal, loc.id LocId," +
                        "ifnull(dtl.idtransactions_ensemble,0), p.categorieproduit, p.largeur,0 IdSuccPrep, " +
                        "loc.Type TypeLoc " +
                        "FROM livraisons AS l JOIN livraisons_localisation AS ll ON ll.idlivraison = l.idlivraisons " +
                        "JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence <> 0 ";

                    // Same category rule as in the first half, repeated because the second half
                    // has its own join.
                    if (nepasafficherinstallationtasbleaubord)
                        MyCommand.CommandText += "and c.aucune_incidence <> 1  ";

                    MyCommand.CommandText += "JOIN unite_vente AS um ON p.unitemesureproduit = um.id " +
                        "JOIN localisationstock AS ls ON ls.id = ll.idlocalisation_stock " +
                        "JOIN localisation AS loc ON loc.id = ls.idlocalisation ";

                    // Same branch filter, applied here to the second half's localisation join.
                    if (idSucc > 0)
                        MyCommand.CommandText += " and loc.idsuccursale = @idSucc ";

                    // Grouping by line and location id gives one row per shelf for each line.
                    MyCommand.CommandText += " WHERE l.idlivraisons = @idLiv " +
                        "GROUP BY ll.iddetail_transac , loc.Id";

                    MyCommand.CommandText += " ) as x order by Ligne,IdDetail,IdSucc,Type;";


                    MyCommand.Connection.Open();
                    MySqlDataReader Reader = MyCommand.ExecuteReader();
                    List<LivraisonsLocalisation.Traite> lstTraite = new List<LivraisonsLocalisation.Traite>();

                    while (Reader.Read())
                    {
                        // Columns 0 to 15 and IdSuccPrep (23) go to the constructor, with
                        // NumeroStock read as text. Columns 16 to 22 and 24 are set as properties
                        // below.
                        var livtraite = new LivraisonsLocalisation.Traite(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetInt32(2), Reader.GetDecimal(3), Reader.GetInt32(4), Reader.GetString(5),
                            Reader.GetString(6), Reader.GetString(7), Reader.GetString(8), Reader.GetDecimal(9), Reader.GetDecimal(10), Reader.GetString(11), Reader.GetInt32(12), true, 
                            Reader.GetDecimal(13), Reader.GetDateTime(14), Reader.GetDecimal(15), true, lstStatut, lstSucc, estanglais, provientfeuilleroute, Reader.GetInt32(23));

                        livtraite.Localisation = Reader.GetString(16);
                        // Column 17 is the literal 0 or 1 of the union half the row came from,
                        // cast to TypeLigne.
                        livtraite.TypeLine = (LivraisonsLocalisation.Traite.TypeLigne)Reader.GetInt16(17);
                        // Rows of kind detail have their status texts cleared, so status shows
                        // only on the other kind of row.
                        if (livtraite.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail)
                            livtraite.StatutMobile = livtraite.Statut = string.Empty;
                        livtraite.PcTotal = Reader.GetDecimal(18);
                        // Only rows of kind detail take LocId. Other rows keep the location id the
                        // constructor gave them.
                        if (livtraite.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail)
                            livtraite.IdLocalisation = Reader.GetInt32(19);
                        livtraite.IdTransactionEnsemble = Reader.GetInt32(20);
                        livtraite.IdCategorie = Reader.GetInt32(21);
                        livtraite.Largeur = Reader.GetDecimal(22);

                        // A detail row's shelf label gets the name of the branch whose numero
                        // equals the row's IdSuccursale. For example, shelf A3 in a branch named
                        // Centre becomes "A3 (Centre)". An empty label or a branch missing from
                        // lstSucc leaves the text unchanged.
                        if (livtraite.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.detail && !string.IsNullOrWhiteSpace(livtraite.Localisation))
                        {
                            Entites.Succursale succ = lstSucc.Find(s => s.numero == livtraite.IdSuccursale);
                            if (succ != null)
                                livtraite.Localisation = string.Format("{0} ({1})", livtraite.Localisation, succ.nom);
                        }

                        // TypeLoc is the literal 0 in the summary half but loc.Type in the
                        // location half, which can be NULL. On NULL, TypeLocalisation keeps the
                        // value it already has.
                        if(!Reader.IsDBNull(24))
                            livtraite.TypeLocalisation = (Entites.Localisation.Type)Reader.GetInt16(24);

                        lstTraite.Add(livtraite);
                    }

                    // These two steps are skipped when a read throws, so the parameters are
                    // cleared only after a successful run.
                    MyCommand.Connection.Close();
                    MyCommand.Parameters.Clear();

                    return lstTraite;
                }
            }

            #region Mobile
            /// <summary>
            /// Sets the status of delivery idLiv, and also its date when dateIns is not 0001-01-01.
            /// It then applies the same status to installation occurrence idOccIns, delivery
            /// occurrence idOccLiv and their neighbouring occurrences. An occurrence id of zero or
            /// less skips that step. With creernouvelleoccurence the named occurrence itself is
            /// left as it is and only its neighbours change.
            /// </summary>
            public void UpdateStatutEtDateLivraisonMobile(int idLiv, int statut, int idOccIns, DateTime dateIns, int idOccLiv, 
                DateTime dateLiv, SuiviHoraire.Provenance prov, List<Entites.TypeEntite> lstStatut, 
                string database = null, string address = null, bool creernouvelleoccurence = false)
            {
                using (var c = new Connexion(database, address))
                {
                    MySqlCommand MyCommand = c.MySqlCommande;
                    MyCommand.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                    MyCommand.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
                    MyCommand.Parameters.Add("@date", MySqlDbType.Date).Value = dateIns.Date;
                    // Find returns null when lstStatut has no annule or reporte entry, and reading
                    // Id then throws. Both ids are needed to keep cancelled and postponed
                    // occurrences out of every update below.
                    MyCommand.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.annule).Id;
                    MyCommand.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.reporte).Id;
                    // @idOcc starts empty and gets a value before each occurrence update. @date
                    // and @statut are also rewritten between statements, so each block sets them
                    // before it runs.
                    MyCommand.Parameters.Add("@idOcc", MySqlDbType.Int32);

                    // 0001-01-01 means no date was given: the delivery keeps its stored date and
                    // only its status changes.
                    if (dateIns.Date != new DateTime(1, 1, 1).Date)
                        MyCommand.CommandText = "update livraisons set statut = @statut, date = @date where idlivraisons = @idLiv;";
                    else MyCommand.CommandText = "update livraisons set statut = @statut where idlivraisons = @idLiv;";
                    MyCommand.Connection.Open();

                    MyCommand.ExecuteNonQuery();


                    if (idOccIns > 0)
                    {
                        // Only the neighbours of idOccIns are updated here, starting at dateIns.
                        // If dateIns is 0001-01-01, every earlier occurrence also passes the lower
                        // bound.
                        if (creernouvelleoccurence)
                        {
                            MyCommand.Parameters["@idOcc"].Value = idOccIns;
                            MyCommand.Parameters["@date"].Value = dateIns.Date;
                            // The first statement stores the occurrence's assignment in the
                            // session variable @idAss. The update then targets other occurrences
                            // of that assignment that no delivery except idLiv points to and that
                            // are neither cancelled nor postponed. Their date must run from @date
                            // up to, but not including, the earliest later delivery-linked
                            // occurrence. If there is none, ifnull uses the row's own date plus
                            // one day, so no upper limit applies. Example: @date is the 10th and
                            // the next delivery-linked occurrence is the 15th, so the 10th through
                            // the 14th are updated.
                            MyCommand.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc); " +
                            "update installationoccurence set statut = @statut " +
                            "where id<> @idOcc and idassignation = @idAss and " +
                            "(select count(idlivraisons) from livraisons where idlivraisons<> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 " +
                            "and statut<> @ann and statut<> @rep and date >= @date and date < ifnull(" +
                            "(select sub.DateLiv from " +
                            "(select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep)" +
                            " as sub),DATE_ADD(date, INTERVAL 1 DAY)); ";
                            MyCommand.ExecuteNonQuery();
                        }
                        else
                        {
                            // Otherwise the occurrence itself takes the status first, and also the
                            // date when one is given, and then its neighbours do.
                            MyCommand.Parameters["@idOcc"].Value = idOccIns;
                            MyCommand.Parameters["@statut"].Value = statut;
                            MyCommand.Parameters["@date"].Value = dateIns.Date;

                            if (dateIns.Date != new DateTime(1, 1, 1).Date)
                            {
                                // The three statements run in order in one call on the same
                                // session: update the occurrence, load @idAss from it, then update
                                // the neighbours. The min() over later occurrences sits inside the
                                // derived table sub, so it is computed before
                                // installationoccurence is changed.
                                MyCommand.CommandText = "update installationoccurence set statut = @statut, date = @date where id = @idOcc;" +
                                "set @idAss := (select idassignation from installationoccurence where id = @idOcc);" +
                                "update installationoccurence set statut = @statut " +
                                "where id <> @idOcc and idassignation = @idAss and " +
                                "(select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 " +
                                "and statut <> @ann and statut <> @rep and date >= @date and date < ifnull(" +
                                "(select sub.DateLiv from " +
                                "(select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep)" +
                                " as sub),DATE_ADD(date, INTERVAL 1 DAY));";
                            }
                            else
                            {
                                // Without a date, the occurrence's stored date is read and used as
                                // the lower bound, so neighbours dated before it are left alone.
                                var occ = new GetDatabase.Occurence().GetOccurenceParId(idOccIns, database, address);

                                MyCommand.Parameters["@date"].Value = occ.Date;

                                MyCommand.CommandText = "update installationoccurence set statut = @statut where id = @idOcc;" +
                                    "set @idAss := (select idassignation from installationoccurence where id = @idOcc);" +
                                    "update installationoccurence set statut = @statut " +
                                    "where id <> @idOcc and idassignation = @idAss and " +
                                    "(select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 " +
                                    "and statut <> @ann and statut <> @rep and date >= @date and date < ifnull(" +
                                    "(select sub.DateLiv from " +
                                    "(select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep)" +
                                    " as sub),DATE_ADD(date, INTERVAL 1 DAY));";
                            }
                            MyCommand.ExecuteNonQuery();
                        }
                    }

                    // The same sequence runs for the delivery occurrence, driven by dateLiv.
                    if (idOccLiv > 0)
                    {
                        // Unlike the idOccIns case, the neighbours-only path needs a real dateLiv.
                        // With 0001-01-01, the else branch updates idOccLiv itself and bounds its
                        // neighbours by its stored date.
                        if (creernouvelleoccurence && dateLiv != new DateTime(1,1,1).Date)
                        {
                            MyCommand.Parameters["@idOcc"].Value = idOccLiv;
                            MyCommand.Parameters["@date"].Value = dateLiv.Date;
                            MyCommand.CommandText = "set @idAss := (select idassignation from installationoccurence where id = @idOcc); " +
                            "update installationoccurence set statut = @statut " +
                            "where id<> @idOcc and idassignation = @idAss and " +
                            "(select count(idlivraisons) from livraisons where idlivraisons<> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 " +
                            "and statut<> @ann and statut<> @rep and date >= @date and date < ifnull(" +
                            "(select sub.DateLiv from " +
                            "(select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep)" +
                            " as sub),DATE_ADD(date, INTERVAL 1 DAY)); ";
                            MyCommand.ExecuteNonQuery();
                        }
                        else
                        {
                            MyCommand.Parameters["@idOcc"].Value = idOccLiv;
                            MyCommand.Parameters["@statut"].Value = statut;
                            // The @statut and @date values left by the idOccIns step are replaced
                            // here before the next statement runs.
                            MyCommand.Parameters["@date"].Value = dateLiv.Date;

                            if (dateLiv.Date != new DateTime(1, 1, 1).Date)
                            {
                                MyCommand.CommandText = "update installationoccurence set statut = @statut, date = @date where id = @idOcc;" +
                                "set @idAss := (select idassignation from installationoccurence where id = @idOcc);" +
                                "update installationoccurence set statut = @statut " +
                                "where id <> @idOcc and idassignation = @idAss and " +
                                "(select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 " +
                                "and statut <> @ann and statut <> @rep and date >= @date and date < ifnull(" +
                                "(select sub.DateLiv from " +
                                "(select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep)" +
                                " as sub),DATE_ADD(date, INTERVAL 1 DAY)) ;";
                            }
                            else
                            {
                                // As for idOccIns, the stored date of idOccLiv becomes the lower
                                // bound when dateLiv is not given.
                                var occ = new GetDatabase.Occurence().GetOccurenceParId(idOccLiv, database, address);

                                MyCommand.Parameters["@date"].Value = occ.Date;

                                MyCommand.CommandText = "update installationoccurence set statut = @statut where id = @idOcc;" +
                                    "set @idAss := (select idassignation from installationoccurence where id = @idOcc);" +
                                    "update installationoccurence set statut = @statut " +
                                    "where id <> @idOcc and idassignation = @idAss and " +
                                    "(select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 " +
                                    "and statut <> @ann and statut <> @rep and date >= @date " +
                                    " and date < ifnull(" +
                                    "(select sub.DateLiv from " +
                                    "(select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @date and occ.statut<> @ann and occ.statut<> @rep)" +
                                    " as sub ),DATE_ADD(date, INTERVAL 1 DAY));";
                            }

                            MyCommand.ExecuteNonQuery();
                        }
                    }

                    MyCommand.Connection.Close();
                    MyCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Applies the neighbour rule directly to the known assignment idass, starting at
            /// dateLiv. The occurrences that change are those of that assignment other than idocc
            /// that no delivery except idlivraison points to and that are neither cancelled nor
            /// postponed. Unlike UpdateStatutEtDateLivraisonMobile, it does not read the assignment
            /// from an occurrence, and it leaves the delivery row and occurrence idocc untouched.
            /// </summary>
            public void UpdateOccurenceConnexeLivraisons(int idlivraison, int statut, int idocc, int idass, 
                List<Entites.TypeEntite> lstStatut, DateTime dateLiv, bool estlivraisonavantinstallation, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    MySqlCommand MyCommand = c.MySqlCommande;
                    MyCommand.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idlivraison;
                    MyCommand.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
                    MyCommand.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.annule).Id;
                    MyCommand.Parameters.Add("@rep", MySqlDbType.Int32).Value = lstStatut.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.reporte).Id;
                    MyCommand.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idass;
                    MyCommand.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idocc;

                    MyCommand.Parameters.Add("@dateLiv", MySqlDbType.Date).Value = dateLiv;
                        // When no later occurrence is linked to a delivery, ifnull falls back to
                        // each row's date plus one day, which every row meets, so only dateLiv
                        // limits the range.
                        MyCommand.CommandText = "update installationoccurence set statut = @statut " +
                       "where id <> @idOcc and idassignation = @idAss " +
                       " and (select count(idlivraisons) from livraisons where idlivraisons <> @idLiv and (idoccurence = id or idoccurence_livraison = id)) = 0 " +
                       "and statut <> @ann and statut <> @rep and date >= @dateLiv and date < ifnull(" +
                       "(select sub.DateLiv from " +
                       "(select min(occ.date) DateLiv from livraisons as l join installationoccurence as occ on (l.idoccurence = occ.id OR l.idoccurence_livraison = occ.id) and occ.idassignation = @idAss where occ.date > @dateLiv and occ.statut<> @ann and occ.statut<> @rep)" +
                       "as sub),DATE_ADD(date, INTERVAL 1 DAY));";

                    MyCommand.Connection.Open();

                    MyCommand.ExecuteNonQuery();

                    MyCommand.Connection.Close();
                    MyCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Counts deliveries other than idlivraison that are linked to an occurrence of
            /// assignment idass other than idocc, once through idoccurence and once through
            /// idoccurence_livraison. The two counts are added, so a delivery linked both ways is
            /// counted twice; for example, counts of 2 and 1 give 3.
            /// </summary>
            public int GetLivraisonConnexesCount(int idlivraison, int idocc, int idass, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    MySqlCommand MyCommand = c.MySqlCommande;
                    MyCommand.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idlivraison;
                    MyCommand.Parameters.Add("@idAss", MySqlDbType.Int32).Value = idass;
                    MyCommand.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idocc;

                    MyCommand.CommandText = "select count(idlivraisons) " +
                        "from livraisons as l join installationoccurence as occ on occ.id = l.idoccurence and occ.idassignation = @idAss and occ.id != @idOcc " +
                        "where l.idlivraisons <> @idLiv " +
                        "union all " +
                        "select count(idlivraisons) " +
                        "from livraisons as l join installationoccurence as occ on occ.id = l.idoccurence_livraison and occ.idassignation = @idAss and occ.id != @idOcc " +
                        " where l.idlivraisons<> @idLiv ";

                    MyCommand.Connection.Open();

                    MySqlDataReader Reader = MyCommand.ExecuteReader();
                    int nb = 0;
                    // The union all always returns exactly two rows, because count() without group
                    // by yields one row even when nothing matches.
                    while (Reader.Read())
                    {
                        nb += Reader.GetInt32(0);
                    }

                    MyCommand.Connection.Close();
                    MyCommand.Parameters.Clear();

                    return nb;
                }
            }

            
            /// <summary>
            /// Stores a signature for delivery idlivraison as a new row stamped with DateTime.Now
            /// from the local clock. The insert names no columns, so the three values must follow
            /// the table's column order. database and address have no defaults here.
            /// </summary>
            public void EnregistrerSignatureMobile(int idlivraison, string signature, string database, string address)
            {
                using (var c = new Connexion(database, address))
                {
                    MySqlCommand MyCommand = c.MySqlCommande;
                    MyCommand.Parameters.Add("@idlivraison", MySqlDbType.Int32).Value = idlivraison;
                    MyCommand.Parameters.Add("@signature", MySqlDbType.String).Value = signature;
                    MyCommand.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;

                    MyCommand.CommandText = "insert into signature_livraison values(@idlivraison,@signature,@date)";

                    MyCommand.Connection.Open();

                    MyCommand.ExecuteNonQuery();

                    MyCommand.Connection.Close();
                    MyCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns the distinct shelf names recorded in livraison_traite for the delivery,
            /// joined with ", ", for example "A1, B4". The aggregate always returns one row, but
            /// group_concat gives NULL when nothing matches, and the method then returns an empty
            /// string. The server's group_concat_max_len caps the length of the result.
            /// </summary>
            public string EmplacementPrepareToString(int idLivraison, string database = null, string address = null)
            {
                using (var c = new Connexion(database, address))
                {
                    MySqlCommand MyCommand = c.MySqlCommande;
                    MyCommand.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;

                    MyCommand.CommandText = "select group_concat(distinct(l.nometagere) separator ', ') from livraison_traite as lt join localisation as l on l.id = lt.idlocalisation where lt.idlivraison = @idLiv;";

                    MyCommand.Connection.Open();

                    MySqlDataReader Reader = MyCommand.ExecuteReader();
                    string loc = string.Empty;

                    if (Reader.Read() && !Reader.IsDBNull(0))
                    {
                        loc = Reader.GetString(0);
                    }

                    MyCommand.Connection.Close();
                    MyCommand.Parameters.Clear();

                    return loc;
                }
            }

            /// <summary>
            /// Reads the audit trail of the processed lines of delivery idliv, newest first. A
            /// filter applies only when it is set: a positive id for branch, line or user, a
            /// non-null action, or a du or au day bound. Descriptions and unit codes follow
            /// Langue.IsAnglais() rather than a parameter.
            /// </summary>
            public List<LivraisonsLocalisation.Traite.SuiviTraite> GetLstSuiviLignesTraites(int idliv, int idsuccursale, int idlignetransaction, int idusager, LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee? actionposee,
                DateTime? du, DateTime? au)
            {
                using (var c = new Connexion(true))
                {
                    MySqlCommand MyCommand = c.MySqlCommande;

                    if (du.HasValue)
                        MyCommand.Parameters.Add("@du", MySqlDbType.Date).Value = du.Value.Date;

                    if (au.HasValue)
                        MyCommand.Parameters.Add("@au", MySqlDbType.Date).Value = au.Value.Date;

                    if (idusager > 0)
                        MyCommand.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idusager;

                    if (idsuccursale > 0)
                        MyCommand.Parameters.Add("@idsucc", MySqlDbType.Int32).Value = idsuccursale;

                    MyCommand.Parameters.Add("@idliv", MySqlDbType.Int32).Value = idliv;

                    if (idlignetransaction > 0)
                        MyCommand.Parameters.Add("@idlignetransaction", MySqlDbType.Int32).Value = idlignetransaction;

                    if (actionposee != null)
                        MyCommand.Parameters.Add("@action", MySqlDbType.Int32).Value = (int)actionposee.Value;

                    // @choixloc lets the query turn valeurmodifie into a shelf name, read as a
                    // localisation id, only for ChoixLocalisation entries. Other actions get an
                    // empty Etagere.
                    MyCommand.Parameters.Add("@choixloc", MySqlDbType.Int16).Value = (int)LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.ChoixLocalisation;

                    // lts.* must yield exactly eight columns, at ordinals 0 to 7, for the
                    // SuiviTraite constructor. The added columns sit at fixed ordinals: 8 the
                    // user's first and last name, 9 the line, 10 and 11 the descriptions, 12 the
                    // stock number, 13 the shelf, 14 and 15 the unit codes.
                    MyCommand.CommandText = @"select lts.*,concat(u.prenom, ' ', u.nom),dtl.ligne, p.descriptionfr DescriptionFr, p.descriptionan DescriptionAn,IF(stck.numero > 1, stck.numero, p.numero) NumeroStock,if(lts.actionposee = @choixloc,(select ifnull(NomEtagere,'') from localisation where Id = lts.valeurmodifie),'') Etagere,um.codefr CodeFra,um.codean CodeAng from livraison_traite_suivi as lts join usager as u on u.Id = lts.idusager join transactions_detail as dtl on dtl.idtransactions_detail = lts.idlignetransaction join produit as p on p.id = dtl.idproduit join stock as stck on stck.id = dtl.idstock join unite_vente as um on p.unitemesureproduit = um.id where lts.idlivraison = @idliv ";
                    
                    // Each condition below matches a parameter added above under the same test, so
                    // the text never names a parameter that was not added.
                    if (idsuccursale > 0)
                        MyCommand.CommandText += " and lts.idsuccursale = @idsucc";

                    if (idlignetransaction > 0)
                            MyCommand.CommandText += " and lts.idlignetransaction = @idlignetransaction";

                    if (actionposee != null)
                        MyCommand.CommandText += " and lts.actionposee = @action";

                    if (idusager > 0)
                        MyCommand.CommandText += " and lts.idusager = @idusager";

                    // date() on both sides compares calendar days, so both bounds include entries
                    // at any time of their day.
                    if (au != null)
                        MyCommand.CommandText += " and date(lts.date) <= date(@au)";

                    if (du != null)
                        MyCommand.CommandText += " and date(lts.date) >= date(@du)";

                    MyCommand.CommandText += " order by lts.date desc";


                    MyCommand.Connection.Open();

                    MySqlDataReader Reader = MyCommand.ExecuteReader();
                    List<LivraisonsLocalisation.Traite.SuiviTraite> lst = new List<LivraisonsLocalisation.Traite.SuiviTraite>();

                    while (Reader.Read())
                    {
                        var r = new LivraisonsLocalisation.Traite.SuiviTraite(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetInt32(2), Reader.GetInt32(3), Reader.GetInt32(4), Reader.GetDateTime(5),
                            (LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee)Reader.GetInt16(6), Reader.GetString(7));

                        r.NomUsager = Reader.GetString(8);

                        r.Ligne = Reader.GetInt32(9);
                        
                        // Column 11 holds the English description and column 10 the French one.
                        if(Langue.IsAnglais())
                            r.Description = Reader.GetString(11);
                        else r.Description = Reader.GetString(10);

                        r.ProduitStock = Reader.GetString(12);
                        // For a location choice, Valeur becomes the shelf name. For other actions
                        // the unit code is appended to the existing Valeur, so a value of 12 with
                        // unit code U reads "12 U".
                        if (r.Action == LivraisonsLocalisation.Traite.SuiviTraite.ActionPosee.ChoixLocalisation)
                            r.Valeur = Reader.GetString(13);
                        else {
                            if(Langue.IsAnglais())
                                r.Valeur = r.Valeur + " " + Reader.GetString(15);
                            else r.Valeur = r.Valeur + " " + Reader.GetString(14);
                        }
                        
                        lst.Add(r);
                    }

                    MyCommand.Connection.Close();
                    MyCommand.Parameters.Clear();

                    return lst;

                }
            }


            #endregion
        }
    }
}
