/*
 * Prints the per-rep commission totals of a report page, fetches the rep's lines that feed the
 * exception-rate amounts, and draws the header of the daily sales report.
 * TotalCommissionGroupeParFacture reads the shared fields lstCommissions, idVendeur and basDePage.
 * It also calls GetLstCommissionParVendeur, which queries the database again for the same rep over
 * the dateDHoraire–dateFHoraire period, narrowed by the shared idSucc and criteres fields. Running
 * out of page space is signalled only through ev.HasMorePages, after which the method returns with
 * the rest of the block undrawn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using MySqlConnector;

namespace RENSATIX
{
    /// <summary>
    /// Impression des commissions.
    /// </summary>
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Draws the grand total block for the rep in idVendeur: cost, sales, margin and margin
        /// percent, then the commission rate, the commission on regular lines, one pair of lines
        /// per exception-rate category, and a grey TOTAL PAID box. Since ligne is passed by value,
        /// every advance here stays local and the caller never sees how far the block went.
        /// </summary>
        private void TotalCommissionGroupeParFacture(Graphics graph, int ligne, Font font, Font miniBoldFont, SolidBrush brush, 
            StringFormat rightToLeft, PrintPageEventArgs ev, SolidBrush grayBrush)
        {
            var linePen = new Pen(Color.Black);
            // Leaves one blank row, draws the separator rule across the page, then leaves another
            // row before the totals.
            ligne += font.Height;
            graph.DrawLine(linePen, 20, ligne, ev.PageBounds.Width - 30, ligne);
            ligne += font.Height;

            // When the totals would start at or below basDePage, the method asks for another page
            // and returns without drawing anything else.
            if (ligne >= basDePage)
            {
                ev.HasMorePages = true;
                return;
            }
            graph.DrawString("GRAND TOTAL", miniBoldFont, brush, new Rectangle(20, ligne, 200, miniBoldFont.Height));
            // The same rep filter recurs throughout this method. Since && binds tighter than ||,
            // it keeps three kinds of line: own non-team lines, lines where the rep is the
            // teammate (IdEquipeVendeur), and team lines of this rep with no teammate set.
            graph.DrawString(lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur ||
                (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))).Sum(c => c.Cout).ToString("C"), miniBoldFont, brush, 
                new Rectangle(340, ligne, 100, miniBoldFont.Height), rightToLeft);

            // Total sales are printed one row below the cost total and further right, so cost and
            // sales sit on staggered rows.
            graph.DrawString(lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur ||
            (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))).Sum(c => c.Vente).ToString("C"),
                miniBoldFont, brush, new Rectangle(420, ligne + miniBoldFont.Height, 100, miniBoldFont.Height), rightToLeft);

            // Margin is total sales minus total cost; for example, sales of 1000 and cost of 600
            // give 400.
            float marge = lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur ||
                (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))).Sum(c => c.Vente) - lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur
                || c.IdEquipeVendeur == idVendeur || (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))
                .Sum(c => c.Cout);
            // With the figures above, 400 * 100 / 1000 prints 40.00%. When total sales are zero,
            // float division yields Infinity or NaN, and that is what gets printed.
            float margePourcentage = (marge * 100f /
                lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur ||
                    (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))).Sum(c => c.Vente));
            graph.DrawString(marge.ToString("C"), miniBoldFont, brush, new Rectangle(520, ligne, 80, miniBoldFont.Height), rightToLeft);
            graph.DrawString(margePourcentage.ToString("F") + "%", miniBoldFont, brush, new Rectangle(600, ligne + miniBoldFont.Height, 80, miniBoldFont.Height), rightToLeft);


            ligne += font.Height * 3;

            // The stored rate is a percentage, so a stored 5 becomes the fraction 0.05 used in the
            // multiplications below and is shown again as 5.00%.
            float txCommission = (float)(Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetTauxParUsager(idVendeur) / 100.0);

            graph.DrawString("Taux de commission/Commission rate", 
                miniBoldFont, brush, new Rectangle(20, ligne, 200, miniBoldFont.Height));
            graph.DrawString((txCommission * 100f).ToString("F") + "%", miniBoldFont, brush, new Rectangle(340, ligne, 100, miniBoldFont.Height), rightToLeft);
            ligne += miniBoldFont.Height;

            // This row position is saved so that the grey TOTAL PAID box can be drawn beside it at
            // the end, after every exception amount has been added in.
            int lignePay = ligne;
            graph.DrawString("Total des commissions versées/Total commissions paid", miniBoldFont, brush, new Rectangle(20, ligne, 300, miniBoldFont.Height));
            
            // Maps a category id to that category's own rate, held as a fraction: it is multiplied
            // directly into amounts and multiplied by 100 only for display.
            var lstExceptionCom = Usager.GetLstExceptionCommissionParUsager(idVendeur);

            // A separate database read for this rep only, used for the per-category exception
            // amounts; the regular commission below still comes from lstCommissions.
            var lstForGrandTotal = GetLstCommissionParVendeur(idVendeur);
            float deductible = 0.0f;
            float commissionPaye = 0.0f;

            // Déduire les catégories à taux d'exception
            foreach (var idCat in lstExceptionCom.Keys)
            {
                // Lines are matched to the category through this code, compared with each line's
                // Categorie value.
                var code = Categorie.GetCodeParIdCategorie(idCat);
                // The basis is taken from the first matching line only. When CommissionAppliqueSur
                // is 0 the commission is on sales, otherwise on margin (sales minus cost). Find
                // returns null when nothing matches, and the margin branch then sums nothing.
                if (lstForGrandTotal.Find(c => (!c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur ||
                    (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))?.CommissionAppliqueSur == 0)
                    deductible += lstForGrandTotal.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur ||
                    c.IdEquipeVendeur == idVendeur || (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(code))
                    .Sum(c => c.Vente);
                else
                    deductible += lstForGrandTotal.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur ||
                    c.IdEquipeVendeur == idVendeur || (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(code))
                    .Sum(c => c.Vente) - lstForGrandTotal.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur ||
                    c.IdEquipeVendeur == idVendeur || (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(code))
                    .Sum(c => c.Cout);

            }
            float commission = 0.0f;
            // The Count check only skips an empty list. Find can still return null when the list
            // holds no line for this rep, and the margin branch then sums nothing.
            if (lstCommissions.Count > 0)
            {
                if (lstCommissions.Find(c => (!c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur ||
                   (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))?.CommissionAppliqueSur == 0)
                    commission = lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur ||
                            (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))).Sum(c => c.Vente) - deductible;
                else
                    commission = lstCommissions.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur ||
                            (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0))).Sum(c => c.Vente) - lstCommissions.FindAll(c => 
                            (!c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur || (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))
                            .Sum(c => c.Cout) - deductible;
            }

            // Continuing the example, a base of 3000 at 0.05 adds 150 to the running total paid,
            // and 150 is printed on this row.
            commissionPaye += commission * txCommission;
            graph.DrawString((commission * txCommission).ToString("C"), miniBoldFont, brush, new Rectangle(340, ligne, 100, miniBoldFont.Height), rightToLeft);

            ligne += miniBoldFont.Height;
            // A page break here drops every exception line and the TOTAL PAID box for this call.
            if (ligne >= basDePage)
            {
                ev.HasMorePages = true;
                return;
            }
        
            // Article spécial...
            foreach (var idCat in lstExceptionCom.Keys)
            {
                // Reset on each pass so that each category line shows only its own amount, not the
                // sum carried over from the deduction loop above.
                deductible = 0.0f;
                ligne += miniBoldFont.Height;
                var code = Categorie.GetCodeParIdCategorie(idCat);
                // Only the first element returned for the category description is used in the
                // label.
                graph.DrawString("Taux/Rate " + Categorie.GetDescParIdCat(idCat)[0], 
                    miniBoldFont, 
                    brush, new Rectangle(20, ligne, 300, miniBoldFont.Height));

                graph.DrawString((lstExceptionCom[idCat] * 100f).ToString("F") + "%", miniBoldFont, brush, new Rectangle(340, ligne, 100, miniBoldFont.Height), rightToLeft);

                // The basis is chosen the same way as in the deduction loop, so the amount removed
                // from the regular base equals the amount paid here at the exception rate.
                if (lstForGrandTotal.Find(c => (!c.EstEquipe && c.IdVendeur == idVendeur || c.IdEquipeVendeur == idVendeur ||
                   (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)))?.CommissionAppliqueSur == 0)
                    deductible += lstForGrandTotal.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur ||
                    c.IdEquipeVendeur == idVendeur || (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(code))
                    .Sum(c => c.Vente);
                else
                    deductible += lstForGrandTotal.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur ||
                    c.IdEquipeVendeur == idVendeur || (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(code))
                    .Sum(c => c.Vente) - lstForGrandTotal.FindAll(c => (!c.EstEquipe && c.IdVendeur == idVendeur ||
                    c.IdEquipeVendeur == idVendeur || (c.EstEquipe && c.IdVendeur == idVendeur && c.IdEquipeVendeur == 0)) && c.Categorie.Equals(code))
                    .Sum(c => c.Cout);

                ligne += miniBoldFont.Height;
                graph.DrawString("Total des commissions versées/Total commissions paid", miniBoldFont, brush, new Rectangle(20, ligne, 300, miniBoldFont.Height));

                // Example: a category basis of 2000 at a rate of 0.03 prints and adds 60.
                graph.DrawString((deductible * lstExceptionCom[idCat]).ToString("C"), miniBoldFont, brush,
                    new Rectangle(340, ligne, 100, miniBoldFont.Height), rightToLeft);
                commissionPaye += deductible * lstExceptionCom[idCat];
                // The check runs after the category lines are drawn. Overflowing here returns
                // before the TOTAL PAID box, so that box appears only when every category fits.
                if (ligne >= basDePage)
                {
                    ev.HasMorePages = true;
                    return;
                }
            }
            // Drawn at the saved lignePay row to the right of the first commission-paid line, not
            // at the current bottom of the block.
            graph.FillRectangle(grayBrush, new Rectangle(470, lignePay, 175, miniBoldFont.Height));
            graph.DrawString("TOTAL VERSÉ/TOTAL PAID", miniBoldFont, brush, new Rectangle(480, lignePay, 200, miniBoldFont.Height));

            // The sum of the regular commission and every exception-category commission.
            graph.DrawString(commissionPaye.ToString("C"), miniBoldFont, brush, new Rectangle(710, lignePay, 100, miniBoldFont.Height), rightToLeft);
        }

        /// <summary>
        /// Récupérer les transactions par facture.
        /// </summary>
        private List<Commissions> GetLstCommissionParVendeur(int idVendeur)
        {
            // Opens a fresh connection for each call; the using block disposes it even if the
            // query throws.
            using(var connexion = new Connexion(true))
            {
                var cmd = connexion.MySqlCommande;
                
                // Only the date parts are bound, and the query compares date(f.date), so both ends
                // of the period are included whole.
                cmd.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = dateDHoraire.Date;
                cmd.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = dateFHoraire.Date;
                cmd.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = idVendeur;
                // @idSucc is always bound, but the SQL refers to it only when idSucc is above
                // zero. A value of zero or less leaves out the branch filter and covers every
                // branch.
                cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;

                // First of four union parts: regular invoice lines where the rep is the
                // transaction's seller. Cost is quantity times (cost + transport provision) and
                // sales are quantity times the discounted price, each rounded to 2 decimals.
                // Example: price 10, discount 0.1 and quantity 3 give 27.00. The ifnull defaults
                // keep the reader's GetString calls away from database nulls.
                cmd.CommandText = "select cli.numero, ifnull(u.novendeur, '???') Vendeur, ifnull(p.numero, ifnull(dtl.description, '')) Item, " +
                    "ifnull(c.code, ''), f.numero Fac, f.date, cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)) Cout, " +
                    "cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)) Vente, '', '', 0, t.idusager_vendeur, 0, " +
                    "ifnull(u.estequipe, 0), ifnull(u.commissionappliquea, 0)";
                // The branch and rep conditions are appended to the transactions join condition,
                // and transaction type 5 is left out.
                cmd.CommandText += "from transactions_facture as f join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture " +
                    "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
                if (idSucc > 0)
                    cmd.CommandText += "and t.idsuccursale = @idSucc ";

                cmd.CommandText += "and t.idusager_vendeur = @idUser ";

                // Keeps only lines with a nonzero quantity on invoices that have a non-empty
                // numero_acomba, are not of type 2, and fall within the period.
                cmd.CommandText += "left join usager as u on u.id = t.idusager_vendeur " +
                    "join client as cli on cli.id = t.idclient " +
                    "left join produit as p on p.id = dtl.idproduit " +
                    "left join categories as c on c.idcategories = p.categorieproduit " +
                    "where f.numero_acomba is not null and f.Numero_acomba <> '' and f.type <> 2 and date(f.date) >= date(@du) and date(f.date) <= date(@au) " +
                    "and dtl.qte_vendue is not null and dtl.qte_vendue <> 0 ";
                // Lines with no category (through the left joins) are always kept. In tous mode,
                // categories with aucune_incidence 2 are dropped; in any other mode, those with 1
                // are dropped as well.
                if (criteres == Criteres.tous)
                    cmd.CommandText += "and (c.idcategories is null or c.aucune_incidence <> 2) ";
                else
                    cmd.CommandText += "and (c.idcategories is null or (c.aucune_incidence <> 1 and c.aucune_incidence <> 2)) ";

                // Second part: the rep's share of team invoices. Cost and sales are scaled by
                // eqrep.participation, so a share of 0.5 on 27.00 of sales gives 13.50. The team
                // flag is forced to 1 and the teammate's id and commission basis are returned.
                cmd.CommandText += "union all select cli.numero, ifnull(equipe.novendeur, '???') Vendeur, ifnull(p.numero, ifnull(dtl.description, '')) Item, ifnull(c.code, ''), f.numero Fac, f.date, " +
                    "cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) * eqrep.participation as decimal(10, 2)) Cout, " +
                    "cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) * eqrep.participation as decimal(10,2)) Vente, equipier.nomusager, equipier.novendeur, " +
                    "eqrep.participation, t.idusager_vendeur, equipier.id, 1, ifnull(equipier.commissionappliquea, 0)";
                cmd.CommandText += "from transactions_facture as f join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture " +
                    "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
                if (idSucc > 0)
                    cmd.CommandText += "and t.idsuccursale = @idSucc ";

                // equipe_repartition is matched on the invoice number and restricted to rows where
                // the rep is the teammate, so each share row multiplies the invoice's lines.
                cmd.CommandText += "join usager as equipe on equipe.id = t.idusager_vendeur " +
                    "join equipe_repartition as eqrep on eqrep.nofacture = f.numero ";
                cmd.CommandText += "and eqrep.idvendeur = @idUser ";
                cmd.CommandText += "join usager as equipier on equipier.id = eqrep.idvendeur " +
                    "left join produit as p on p.id = dtl.idproduit " +
                    "left join categories as c on c.idcategories = p.categorieproduit " +
                    "join client as cli on cli.id = t.idclient where f.numero_acomba is not null and f.Numero_acomba <> '' " +
                    "and f.type <> 2 and date(f.date) >= date(@du) and date(f.date) <= date(@au) " +
                    "and dtl.qte_vendue is not null and dtl.qte_vendue <> 0 ";
                if (criteres == Criteres.tous)
                    cmd.CommandText += "and (c.idcategories is null or c.aucune_incidence <> 2) ";
                else
                    cmd.CommandText += "and (c.idcategories is null or (c.aucune_incidence <> 1 and c.aucune_incidence <> 2)) ";
                // Third part: type 2 invoices, which take cost and sales from detail_forfaitaire's
                // invoice amounts rather than from quantity times price; the item and category
                // come from the linked transaction line.
                cmd.CommandText += "union all select cli.numero, ifnull(u.novendeur, '???') Vendeur, ifnull(p.numero, ifnull(dtlTransac.description, '')) Item, ifnull(c.code, ''), " +
                    "f.numero Fac, f.date, dtl.coutant_facture Cout, dtl.vendant_facture Vente, '', '', 0, t.idusager_vendeur, 0, coalesce(u.estequipe, 0), coalesce(u.commissionappliquea, 0)";
                cmd.CommandText += "from transactions_facture as f join detail_forfaitaire as dtl on dtl.facture = f.numero " +
                    "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                    "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
                if (idSucc > 0)
                    cmd.CommandText += "and t.idsuccursale = @idSucc ";
                cmd.CommandText += "and t.idusager_vendeur = @idUser ";
                cmd.CommandText += "left join usager as u on u.id = t.idusager_vendeur " +
                    "join client as cli on cli.id = t.idclient " +
                    "left join produit as p on p.id = dtlTransac.idproduit " +
                    "left join categories as c on c.idcategories = p.categorieproduit " +
                    "where f.numero_acomba is not null and f.Numero_acomba <> '' and f.type = 2 and date(f.date) >= date(@du) and date(f.date) <= date(@au) ";

                if (criteres == Criteres.tous)
                    cmd.CommandText += "and (c.idcategories is null or c.aucune_incidence <> 2) ";
                else
                    cmd.CommandText += "and (c.idcategories is null or (c.aucune_incidence <> 1 and c.aucune_incidence <> 2)) ";
                // Fourth part: the rep's team share of type 2 invoices, with the invoice amounts
                // scaled by participation in the same way as the second part.
                cmd.CommandText += "union all select cli.numero, ifnull(equipe.novendeur, '???') Vendeur, ifnull(p.numero, ifnull(dtlTransac.description, '')) Item, ifnull(c.code, ''), f.numero Fac, f.date, " +
                    "cast(dtl.coutant_facture * eqrep.participation as decimal(10,2)) Cout, cast(dtl.vendant_facture * eqrep.participation as decimal(10,2)) Vente, equipier.nomusager, equipier.novendeur, eqrep.participation, t.idusager_vendeur, equipier.id, 1, ifnull(equipier.commissionappliquea, 0)";
                cmd.CommandText += "from transactions_facture as f join detail_forfaitaire as dtl on dtl.facture = f.numero " +
                    "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                    "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
                if (idSucc > 0)
                    cmd.CommandText += "and t.idsuccursale = @idSucc ";
                cmd.CommandText += "left join usager as equipe on equipe.id = t.idusager_vendeur " +
                    "join equipe_repartition as eqrep on eqrep.nofacture = f.numero ";
                cmd.CommandText += "and eqrep.idvendeur = @idUser ";
                cmd.CommandText += "join usager as equipier on equipier.id = eqrep.idvendeur " +
                    "join client as cli on cli.id = t.idclient " +
                    "left join produit as p on p.id = dtlTransac.idproduit " +
                    "left join categories as c on c.idcategories = p.categorieproduit " +
                    "where f.numero_acomba is not null and f.Numero_acomba <> '' and f.type = 2 and date(f.date) >= date(@du) and date(f.date) <= date(@au) ";
                if (criteres == Criteres.tous)
                    cmd.CommandText += "and (c.idcategories is null or c.aucune_incidence <> 2) ";
                else
                    cmd.CommandText += "and (c.idcategories is null or (c.aucune_incidence <> 1 and c.aucune_incidence <> 2)) ";

                // Orders the combined rows, with the union's column aliases, by rep, invoice and
                // item.
                cmd.CommandText += "order by Vendeur, fac, item;";

                cmd.Connection.Open();
                var rd = cmd.ExecuteReader();
                var lstCom = new List<Commissions>();
                while (rd.Read())
                {
                    // Columns are read by position, so the select lists of all four parts must
                    // keep this order and these types. Column 13 becomes true for any nonzero
                    // value, and the decimal amounts are read as float.
                    lstCom.Add(new Commissions(rd.GetString(0), rd.GetString(1), rd.GetString(2), rd.GetString(3), 
                        rd.GetString(4), rd.GetDateTime(5), rd.GetFloat(6), rd.GetFloat(7), rd.GetString(8), rd.GetString(9), 
                        rd.GetFloat(10), rd.GetInt32(11), rd.GetInt32(12), Convert.ToBoolean(rd.GetInt16(13)), rd.GetInt16(14)));
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return lstCom;
            }
        }

        /// <summary>
        /// Entête de la vente du jour.
        /// </summary>
        private void EnteteVenteDuJour(PrintPageEventArgs ev)
        {
            // Draws the period line and the two-row French/English column headings of the daily
            // sales report in 7-point Times New Roman.
            Graphics graph = ev.Graphics;
            Font font = new Font("Times New Roman", 7);
            SolidBrush brush = new SolidBrush(Color.Black);

            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;

            // The heading rows start ten font heights down the page, and each English label sits
            // one row below its French label.
            int EnteteY = font.Height * 10;
            // The period line is centred across the full page width, 52 units plus two font
            // heights from the top, in upper-case long-date form.
            graph.DrawString("DU " + dateDHoraire.ToLongDateString().ToUpper() + " AU " + dateFHoraire.ToLongDateString().ToUpper(), font, brush, new Rectangle(0, 52 + font.Height * 2, ev.PageBounds.Width, font.Height), center);

            graph.DrawString("DATE", font, brush, new Rectangle(20, EnteteY, 60, font.Height));
            graph.DrawString("STATUT", font, brush, new Rectangle(90, EnteteY, 60, font.Height));
            graph.DrawString("STATUS", font, brush, new Rectangle(90, EnteteY + font.Height, 60, font.Height));
            graph.DrawString("RÉFERENCE", font, brush, new Rectangle(160, EnteteY, 100, font.Height));
            graph.DrawString("REFERENCE", font, brush, new Rectangle(160, EnteteY + font.Height, 100, font.Height));
            graph.DrawString("VENDEUR", font, brush, new Rectangle(240, EnteteY, 80, font.Height));
            graph.DrawString("SALES REP.", font, brush, new Rectangle(240, EnteteY + font.Height, 80, font.Height));
            // CLIENT has a single row because the word is the same in both languages.
            graph.DrawString("CLIENT", font, brush, new Rectangle(320, EnteteY, 60, font.Height));
            graph.DrawString("SOUS TOTAL", font, brush, new Rectangle(455, EnteteY, 100, font.Height));
            graph.DrawString("SUBTOTAL", font, brush, new Rectangle(455, EnteteY + font.Height, 90, font.Height));
            graph.DrawString("PROFIT BRUT $", font, brush, new Rectangle(530, EnteteY, 100, font.Height));
            graph.DrawString("$ GROSS PROFIT", font, brush, new Rectangle(530, EnteteY + font.Height, 100, font.Height));
            graph.DrawString("PROFIT BRUT %", font, brush, new Rectangle(620, EnteteY, 100, font.Height));
            graph.DrawString("% GROSS PROFIT", font, brush, new Rectangle(620, EnteteY + font.Height, 100, font.Height));
            graph.DrawString("MARGE PROFIT %", font, brush, new Rectangle(720, EnteteY, 100, font.Height));
            graph.DrawString("% MARGIN PROFIT", font, brush, new Rectangle(720, EnteteY + font.Height, 100, font.Height));
        }
    }
}
