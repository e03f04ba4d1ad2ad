/*
 * Builds and prepares the rows of a delivery or picking slip report, then formats them while the
 * report prints. SQL text for delivery rows (stock rows plus installation and control work-order
 * rows) and for picking rows is assembled from the grouperParProduit and parametre settings.
 * Fabrication processes are read on a caller-opened command and spliced after their parent
 * transaction line, and rows of one product that share a fabrication line are merged. Stored
 * base30 signatures are loaded and drawn as small PNG images. BeforePrint handlers hide cells,
 * alternate panel shading through the shared compteur counter, and write box or linear-foot
 * quantities in the language chosen by isAnglais.
 */
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.Utils.Extensions;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MySqlConnector;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;


namespace RENSATIX.Impression.Client
{
    public partial class XtraLivraison : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Merges normal delivery rows that share a product, description, unit and fabrication
        /// transaction line, so they print as one line. One row of each group becomes the
        /// reference. It gets a "Stock #" note, every row gets its own stock number under its
        /// location, and every row takes the reference's IdLigneTransaction and Ligne. Groups with
        /// a single row are left untouched.
        /// </summary>
        private void GrouperLivraisonsParProduitFabrication(List<Livraison> lstLivraisons, List<Entites.Produit.Fabrication.StockLocalisation> lstStockLocalisationTransaction)
        {
            // A null delivery list, or a null or empty stock-location list, leaves nothing to
            // merge. Only normal rows with a positive IdStock found in the stock-location list are
            // kept as candidates.
            if (lstLivraisons == null || lstStockLocalisationTransaction == null || lstStockLocalisationTransaction.Count == 0)
                return;

            //On récupère les livraisons par produit et on groupe.
            List<Livraison> lstItemsFab = lstLivraisons.FindAll(l => l.TypeDeLivraison == RENSATIX.Impression.Client.Livraison.TypeLivraison.normal &&
                                                                     l.IdStock > 0 &&
                                                                     lstStockLocalisationTransaction.Exists(slt => slt.IdStock == l.IdStock));

            Func<Livraison, int> getIdLigneTransactionFabrication = l =>
            {
                Entites.Produit.Fabrication.StockLocalisation stockLocalisation = lstStockLocalisationTransaction.FirstOrDefault(slt => slt.IdStock == l.IdStock && slt.IdLigneTransaction == l.IdLigneTransaction);
                if (stockLocalisation == null)
                    stockLocalisation = lstStockLocalisationTransaction.First(slt => slt.IdStock == l.IdStock);

                return stockLocalisation.IdLigneTransaction;
            };

            // Tuple keys compare by value, so rows whose four values are equal fall into one
            // group. Groups of one are dropped before any row is changed.
            IGrouping<Tuple<string, string, string, int>, Livraison>[] grpItemsFab =
                 lstItemsFab.GroupBy(l => new Tuple<string, string, string, int>(l.Produit, l.Description, l.UM, getIdLigneTransactionFabrication(l)))
                 .Where(g => g.Count() > 1).ToArray();

            foreach (IGrouping<Tuple<string, string, string, int>, Livraison> grpLiv in grpItemsFab)
            {
                // The reference is the first row whose own stock and line pair appears in the
                // list, or else the group's first row. Its line number is what the whole group
                // prints under.
                Livraison livRef = grpLiv.FirstOrDefault(l => lstStockLocalisationTransaction.Exists(slt => slt.IdStock == l.IdStock && slt.IdLigneTransaction == l.IdLigneTransaction));
                if (livRef == null)
                    livRef = grpLiv.First();

                // Empty stock numbers are skipped and duplicates removed. The query returns an
                // empty Stock when the stock number is not above 1. Example: stocks "2", "", "3",
                // "2" give "Stock #: 2, 3". A null Note yields a note that starts with the
                // newline.
                livRef.Note = livRef.Note + Environment.NewLine + "Stock #: " + String.Join(", ", grpLiv.Where(d => !String.IsNullOrEmpty(d.Stock)).Select(d => d.Stock).Distinct());
                // Every row, the reference included, gets its own stock number appended on a new
                // line of its location. A row with an empty Stock gets " (#)".
                grpLiv.ForEach(l => l.Localisation = l.Localisation + Environment.NewLine + " (#" + l.Stock + ")");

                foreach (Livraison liv in grpLiv)
                {
                    // Rows already on the reference line keep their values. The others are
                    // re-pointed, which is what lets the xrTableCell34 to 36 handlers see several
                    // rows on one line.
                    if (liv.IdLigneTransaction == livRef.IdLigneTransaction)
                        continue;

                    liv.IdLigneTransaction = livRef.IdLigneTransaction;
                    liv.Ligne = livRef.Ligne;
                }
            }
        }

        /// <summary>
        /// Reads the fabrication processes of the distinct transaction lines of normal delivery
        /// rows. It uses the caller's command without opening its connection, so the connection
        /// must already be open. Each result row becomes a procedeFabrication Livraison with an
        /// indented "   + " description. Rows are ordered by line, then by process id, which is the
        /// order AjouterProcedesFabrication inserts them in. An empty input or no positive line ids
        /// returns an empty list without querying.
        /// </summary>
        private List<Livraison> GetLstProcedeFabrication(MySqlCommand commande, List<Livraison> lstLivraisons)
        {
            List<Livraison> lst = new List<Livraison>();

            if (lstLivraisons == null || lstLivraisons.Count == 0)
                return lst;

            //On récupère les procédés de fabrications des items
            List<int> lstIdLigneTransaction = lstLivraisons.Where(l => l.TypeDeLivraison == RENSATIX.Impression.Client.Livraison.TypeLivraison.normal && l.IdLigneTransaction > 0).Select(l => l.IdLigneTransaction).Distinct().ToList();

            if (lstIdLigneTransaction.Count == 0)
                return lst;

            // The ids are ints, joined into the IN list. The English description is used only when
            // isAnglais is set and description_an is not null; otherwise the base description is
            // used.
            commande.CommandText = "select tdpf.idtransactions_detail, tdpf.idtransactions_detail_procede, pf.code, if(@isAnglais = 1 and pf.description_an is not null, pf.description_an, pf.description), tdpf.option_supplementaire " +
                                   "from transactions_detail_procede_fabrication as tdpf " +
                                   "join procede_fabrication as pf on pf.idprocede = tdpf.idprocede_fabrication " +
                                   "where tdpf.idtransactions_detail in (" + String.Join(",", lstIdLigneTransaction) + ") " +
                                   "order by tdpf.idtransactions_detail, tdpf.idtransactions_detail_procede;";

            // The boolean is sent as 1 or 0 to match the @isAnglais = 1 test in the query.
            commande.Parameters.Add("@isAnglais", MySqlDbType.Int16).Value = Convert.ToInt16(this.isAnglais);

            MySqlDataReader reader = commande.ExecuteReader();

            while (reader.Read())
            {
                Livraison liv = new Livraison();
                liv.IdLigneTransaction = reader.GetInt32(0);
                liv.IdLigneTransactionProcede = reader.GetInt32(1);
                liv.Produit = reader.GetString(2);
                liv.Description = "   + " + reader.GetString(3);

                // The supplementary option is appended in parentheses only when it is non-null and
                // not blank.
                if (!reader.IsDBNull(4) && !String.IsNullOrWhiteSpace(reader.GetString(4)))
                    liv.Description += " (" + reader.GetString(4) + ")";

                liv.TypeDeLivraison = RENSATIX.Impression.Client.Livraison.TypeLivraison.procedeFabrication;
                lst.Add(liv);
            }
            // The reader is disposed before the parameters are cleared, so the same command can
            // run its next query on that connection.
            reader.Dispose();

            commande.Parameters.Clear();
            return lst;
        }

        private void AjouterProcedesFabrication(List<Livraison> lstLivraisons, List<Livraison> lstProcedesFabrication)
        {
            if (lstLivraisons == null || lstProcedesFabrication == null || lstProcedesFabrication.Count == 0)
                return;

            foreach (IGrouping<int, Livraison> groupe in lstProcedesFabrication.GroupBy(p => p.IdLigneTransaction).ToList())
            {
                int indexLigneCourante = lstLivraisons.FindLastIndex(l => l.IdLigneTransaction == groupe.Key);

                if (indexLigneCourante < 0)
                    continue;

                lstLivraisons.InsertRange(indexLigneCourante + 1, groupe.ToList());
            }
        }

        private string GetQueryLivraison()
        {
            // The stock number appears only when it is greater than 1; otherwise it is an empty
            // string, which the "Stock #" note skips.
            string commande = "select dtl.idtransactions_detail IdLigneTransaction, dtl.ligne Ligne, p.numero Produit, if (stck.numero > 1, stck.numero, '') Stock, ";

            // With the imprimerAbbreviation setting, the supplier's cle_tri is appended in
            // parentheses to the description. The same expression is repeated in the GROUP BY
            // below, so grouping matches the selected text.
            if (this.parametre.ImpressionFournisseurSurBL != Entites.Parametre.ImpressionFournisseurBL.imprimerAbbreviation)
                commande += "ifnull(dtl.description, '') Description, ";
            else
                commande += "concat(ifnull(dtl.description, ''), ifnull(concat(' (', f.cle_tri, ')'), '')) Description, ";

            commande += "ifnull(loc.nometagere, '') Localisation, ";

            // When grouping by product, quantities are summed per stock location, cut detail,
            // pieces and description. Otherwise there is one row per transaction line and stock
            // location.
            if (grouperParProduit)
                commande += "sum(livLoc.qte_livree) Quantite, ";
            else
                commande += "livLoc.qte_livree Quantite, ";

            commande += "  ifnull(um.codefr, '') UM, ifnull(f.nom, '') Fournisseur, stck.lotteinture Lot, ifnull(livLoc.pieces, '') Piece, ifnull(livLoc.detail_coupe, '') Note, p.categorieproduit IdCategorie, p.boite_complete BoitePleine, stck.nbre_unite NbreUnite, stck.contenant_total PiedCarreTotal, '' Description2, ifnull(loc.id, 0) IdLocalisation, ifnull(loc.idsuccursale, 0) IdSuccursale, 0 TypeDeLivraison, stck.id IdStock, p.largeur Largeur, ifnull(p.code_hs,'') CodeHS  from livraisons as l join livraisons_localisation as livLoc on livLoc.idlivraison = l.idlivraisons left join localisationstock as ls on ls.id = livLoc.idlocalisation_stock left join localisation as loc on loc.id = ls.idlocalisation join transactions_detail as dtl on dtl.idtransactions_detail = livLoc.iddetail_transac join produit as p ON p.id = dtl.idproduit join stock as stck on stck.id = dtl.idstock left join unite_vente as um on um.id = dtl.idunite_mesure left join fournisseur_s as f on f.idfournisseur = dtl.idfournisseur where l.idlivraisons = @idLiv ";

            if (grouperParProduit)
            {
                commande += "group by livLoc.idlocalisation_stock,ifnull(livLoc.detail_coupe, ''), ifnull(livLoc.pieces, '') ";

                if (this.parametre.ImpressionFournisseurSurBL != Entites.Parametre.ImpressionFournisseurBL.imprimerAbbreviation)
                    commande += ",ifnull(dtl.description, '') ";
                else
                    commande += ",concat(ifnull(dtl.description, ''), ifnull(concat(' (', f.cle_tri, ')'), '')) ";
            }
            else
                commande += "group by livLoc.iddetail_transac, livLoc.idlocalisation_stock";

            // The two work-order branches fill the stock-only columns with constants, so all three
            // branches have the same column count and order. Each work-order row is grouped on its
            // own id, and its Description2 carries the installation or control detail text.
            commande += " union all select dtl.idtransactions_detail IdLigneTransaction, dtl.ligne Ligne, ifnull(p.numero, '') Produit, '' Stock, ifnull(dtl.description, '') Description, '' Localisation, bdt.quantite Quantite, ifnull(um.codefr, '') UM, '' Fournisseur, '' Lot, ifnull(bdt.pieces, '') Piece, ifnull(bdt.details_coupe, '') Note, 0 IdCategorie, 0 BoitePleine, 0 NbreUnite, 0 PiedCarreTotal, insDtl.description Description2, 0 IdLocalisation, 0 IdSuccursale, 1 TypeDeLivraison,0 IdStock,0 Largeur, ifnull(p.code_hs,'') CodeHS from livraisons_bon_de_travail as bdt join transactions_installation_detaille as insDtl on insDtl.idtransactions_installation_detaille = bdt.idtransactions_installation_detaille join transactions_detail as dtl on dtl.idtransactions_detail = insDtl.idlignetransaction left join produit as p on p.id = insDtl.idproduit left join unite_vente as um on um.id = insDtl.idunite_mesure where bdt.idlivraison = @idLiv group by bdt.idlivraisons_bon_de_travail " +
            " union all select dtl.idtransactions_detail IdLigneTransaction, dtl.ligne Ligne, ifnull(p.numero, '') Produit, '' Stock, ifnull(dtl.description, '') Description, '' Localisation, bdt.quantite Quantite, ifnull(um.codefr, '') UM, '' Fournisseur, '' Lot, ifnull(bdt.pieces, '') Piece, ifnull(bdt.details_coupe, '') Note, 0 IdCategorie, 0 BoitePleine, 0 NbreUnite, 0 PiedCarreTotal, insCtrl.description Description2, 0 IdLocalisation, 0 IdSuccursale, 2 TypeDeLivraison,0 IdStock,0 Largeur, ifnull(p.code_hs,'') CodeHS  from livraisons_bon_de_travail as bdt join transactions_controle_detail as insCtrl on insCtrl.idtransactions_controle_detail = bdt.idtransactions_controle_detail join transactions_detail as dtl on dtl.idtransactions_detail = insCtrl.idlignetransaction left join produit as p on p.id = insCtrl.idproduit left join unite_vente as um on um.id = insCtrl.idunite_mesure where bdt.idlivraison = @idLiv group by bdt.idlivraisons_bon_de_travail order by Ligne;";

            return commande;
        }

        public string GetQueryPourCueillette()
        {
            string cmd = "select dtl.idtransactions_detail IdLigneTransaction, dtl.ligne Ligne, p.numero Produit, if (stck.numero > 1, stck.numero, '') Stock, ";

            if (this.parametre.ImpressionFournisseurSurBL != Entites.Parametre.ImpressionFournisseurBL.imprimerAbbreviation)
                cmd += "ifnull(dtl.description, '') Description, ";
            else
                cmd += "concat(ifnull(dtl.description, ''), ifnull(concat(' (', f.cle_tri, ')'), '')) Description, ";

            cmd += "ifnull(loc.nometagere, '') Localisation, ";

            if (grouperParProduit)
                cmd += " sum(c.quantite) Quantite, ";
            else
                cmd += " c.quantite Quantite, ";

            // NbreUnite and PiedCarreTotal are cast to decimal(12,4).
            cmd += " ifnull(um.codefr, '') UM, ifnull(f.nom, '') Fournisseur, stck.lotteinture Lot, ifnull(dtl.piece, '') Piece, ifnull(dtl.note, '') Note, p.categorieproduit IdCategorie, p.boite_complete BoitePleine, cast(stck.nbre_unite as decimal(12,4)) NbreUnite, cast(stck.contenant_total as decimal(12,4)) PiedCarreTotal, '' Description2, 0 TypeDeLivraison,stck.id IdStock, ifnull(loc.idsuccursale, 0) IdSuccursale, ifnull(p.code_hs,'') CodeHS  from transactions_detail as dtl join transactions_cueillette as c on c.idlignetransaction = dtl.idtransactions_detail join localisation as loc on loc.id = c.idlocalisation join produit as p on p.id = dtl.idproduit join stock as stck on stck.id = dtl.idstock left join unite_vente as um on um.id = p.unitemesureproduit left join fournisseur_s as f on f.numero = stck.fournisseur join transactions as t on t.idtransactions = dtl.idtransaction where dtl.idtransaction = @idTransac ";

            if (grouperParProduit)
            {
                cmd += " group by c.idlocalisation,stck.id,dtl.note ";

                if (this.parametre.ImpressionFournisseurSurBL != Entites.Parametre.ImpressionFournisseurBL.imprimerAbbreviation)
                    cmd += ",ifnull(dtl.description, '') ";
                else
                    cmd += ",concat(ifnull(dtl.description, ''), ifnull(concat(' (', f.cle_tri, ')'), '')) ";
            }

            return cmd;
        }

        /// <summary>
        /// Reads the stored base30 signature of a delivery on its own connection, which the using
        /// block disposes. It returns an empty string when there is no row.
        /// </summary>
        private string GetSignaturePourLiv(int idLiv)
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.CommandText = "select base30 from signature_livraison where idlivraison = @idLiv;";

                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();

                string signature = string.Empty;

                if (reader.Read())
                    signature = reader.GetString(0);

                commande.Connection.Close();
                commande.Parameters.Clear();

                return signature;
            }
        }

        /// <summary>
        /// Same lookup on a caller's command whose connection is already open. The reader is
        /// disposed and the parameters cleared so the command can be reused.
        /// </summary>
        private string GetSignaturePourLiv(MySqlCommand commande, int idLiv)
        {
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            commande.CommandText = "select base30 from signature_livraison where idlivraison = @idLiv;";

            MySqlDataReader reader = commande.ExecuteReader();

            string signature = string.Empty;

            if (reader.Read())
                signature = reader.GetString(0);
            reader.Dispose();

            commande.Parameters.Clear();

            return signature;
        }

        /// <summary>
        /// Reads the picking signature for a transaction on its own connection. It returns an empty
        /// string when none is stored.
        /// </summary>
        private string GetSignaturePourCueil(int idTransac)
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select base30 from signature_cueillette where idtransaction = @idTransac;";

                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();

                string signature = string.Empty;

                if (reader.Read())
                    signature = reader.GetString(0);

                commande.Connection.Close();
                commande.Parameters.Clear();

                return signature;
            }
        }

        /// <summary>
        /// Picking-signature lookup on a caller's open command. The reader is disposed and the
        /// parameters cleared afterwards for reuse.
        /// </summary>
        private string GetSignaturePourCueil(MySqlCommand commande, int idTransac)
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
            commande.CommandText = "select base30 from signature_cueillette where idtransaction = @idTransac;";

            MySqlDataReader reader = commande.ExecuteReader();

            string signature = string.Empty;

            if (reader.Read())
                signature = reader.GetString(0);
            reader.Dispose();

            commande.Parameters.Clear();

            return signature;
        }

        /// <summary>
        /// Converts a base30 signature into stroke data, then into SVG text, then into an in-memory
        /// PNG. The PNG is reloaded and redrawn as a new bitmap of fixed size 235×23. The new
        /// Bitmap holds its own pixels, so it stays valid after the source image and streams are
        /// disposed.
        /// </summary>
        private System.Drawing.Image GetSignaturePNG(string sigBase30)
        {
            jSignature.Tools.Base30Converter base30Converter = new jSignature.Tools.Base30Converter();
            var data = base30Converter.GetData(sigBase30);
            var svg = jSignature.Tools.SVGConverter.ToSVG(data);
            Svg.SvgDocument svgDoc;

            using (MemoryStream ms = new MemoryStream(Encoding.ASCII.GetBytes(svg)))
            {
                svgDoc = Svg.SvgDocument.Open<Svg.SvgDocument>(ms);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    svgDoc.Draw().Save(memoryStream, System.Drawing.Imaging.ImageFormat.Png);
                    // Rewinds the stream so Image.FromStream reads the PNG from its start.
                    memoryStream.Position = 0;

                    using (Image img = Image.FromStream(memoryStream))
                        return new Bitmap(img, new Size(235, 23));

                }
            }
        }

        /// <summary>
        /// Replaces label texts with English ones only when isAnglais is set; otherwise the labels
        /// keep their designed text.
        /// </summary>
        private void ChargerTraduction()
        {
            if (isAnglais)
            {
                xrLabel24.Text = "Printed on";
                xrLabel5.Text = "Delivery date";
                xrLabel6.Text = "Delivery man";
                xrLabel7.Text = "Delivery method";
                xrLabel11.Text = "Installation date";
                xrLabel12.Text = "Service provider";
                xrLabel26.Text = "Printed by";
                xrLabel28.Text = "Total weight (lbs)";
                xrLabel33.Text = "Total weight (kg)";
                xrTableCell49.Text = "Unit number";
                xrTableCell51.Text = "Floor number";
                xrTableCell53.Text = "Reserved time on site";
            }
        }

        /// <summary>
        /// Cancelling hides the control for this row when the row's Count is 1 or less.
        /// xrTableCell32_BeforePrint applies the opposite test, so the two show on complementary
        /// rows.
        /// </summary>
        private void BeforePrintLocalisation(object sender, CancelEventArgs e)
        {
            Livraison livCourante = (Livraison)this.GetCurrentRow();

            if (livCourante == null)
                return;

            if (livCourante.Count <= 1)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Odd compteur values shade the panel ButtonFace and even values leave it transparent.
        /// Example: compteur 3 gives ButtonFace.
        /// </summary>
        private void xrPanel2_BeforePrint(object sender, CancelEventArgs e)
        {
            if (compteur % 2 > 0)
                ((XRPanel)sender).BackColor = System.Drawing.SystemColors.ButtonFace;
            else
                ((XRPanel)sender).BackColor = Color.Transparent;
        }

        /// <summary>
        /// Same shading rule as xrPanel2, driven by the same counter, so both panels share one
        /// shade within a group.
        /// </summary>
        private void xrPanel3_BeforePrint(object sender, CancelEventArgs e)
        {
            if (compteur % 2 > 0)
                ((XRPanel)sender).BackColor = System.Drawing.SystemColors.ButtonFace;
            else
                ((XRPanel)sender).BackColor = Color.Transparent;
        }

        /// <summary>
        /// Advancing the counter after each group footer is what alternates the panel shading from
        /// one group to the next.
        /// </summary>
        private void GroupFooter1_AfterPrint(object sender, EventArgs e)
        {
            compteur += 1;
        }

        /// <summary>
        /// Same odd/even shading rule as the other panels.
        /// </summary>
        private void xrPanel4_BeforePrint(object sender, CancelEventArgs e)
        {
            if (compteur % 2 > 0)
                ((XRPanel)sender).BackColor = System.Drawing.SystemColors.ButtonFace;
            else
                ((XRPanel)sender).BackColor = Color.Transparent;
        }

        /// <summary>
        /// Hides the cell unless the row is normal and at least two rows of the Livraison data
        /// source share its IdLigneTransaction, for example rows merged by
        /// GrouperLivraisonsParProduitFabrication. The data source is cast to
        /// List&lt;Livraison&gt;.
        /// </summary>
        private void xrTableCell34_BeforePrint(object sender, CancelEventArgs e)
        {
            Livraison liv = (Livraison)this.GetCurrentRow();

            if (liv != null)
            {
                if (((List<Livraison>)Livraison.DataSource).Where(l => l.IdLigneTransaction == liv.IdLigneTransaction).Count() <= 1 ||
                    liv.TypeDeLivraison != RENSATIX.Impression.Client.Livraison.TypeLivraison.normal)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Same visibility rule as xrTableCell34, applied to this cell.
        /// </summary>
        private void xrTableCell35_BeforePrint(object sender, CancelEventArgs e)
        {
            Livraison liv = (Livraison)this.GetCurrentRow();

            if (liv != null)
            {
                if (((List<Livraison>)Livraison.DataSource).Where(l => l.IdLigneTransaction == liv.IdLigneTransaction).Count() <= 1 ||
                    liv.TypeDeLivraison != RENSATIX.Impression.Client.Livraison.TypeLivraison.normal)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Same visibility rule as xrTableCell34, applied to this cell.
        /// </summary>
        private void xrTableCell36_BeforePrint(object sender, CancelEventArgs e)
        {
            Livraison liv = (Livraison)this.GetCurrentRow();

            if (liv != null)
            {
                if (((List<Livraison>)Livraison.DataSource).Where(l => l.IdLigneTransaction == liv.IdLigneTransaction).Count() <= 1 ||
                    liv.TypeDeLivraison != RENSATIX.Impression.Client.Livraison.TypeLivraison.normal)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Picks the quantity annotation in the first matching case. It shows whole boxes for
        /// products sold by the box, boxes and units for categories that show a box count, or
        /// linear feet with a width for square-foot or square-yard categories. Otherwise the text
        /// is empty. Each division is guarded by a positive divisor.
        /// </summary>
        private void xrTableCell38_BeforePrint(object sender, CancelEventArgs e)
        {
            Livraison liv = (Livraison)this.GetCurrentRow();

            if (liv == null)
                return;

            Entites.Categories cat = lstCategories.Find(c => c.IdCategorie == liv.IdCategorie);

            if (liv.BoitePleine == Entites.Produit.ControleDeLaQuantite.seVendALaBoite && liv.PiedCarreTotal > 0)
            {
                // Example: Quantite 45 with PiedCarreTotal 15 prints "3 Boîte(s)", or "3 Box(es)"
                // in English.
                var quant = liv.Quantite / liv.PiedCarreTotal;
                if (!isAnglais)
                    xrTableCell38.Text = quant.ToString() + " Boîte(s)";
                else
                    xrTableCell38.Text = quant.ToString() + " Box(es)";
            }
            else if (cat != null && cat.AffNbreBoiteLivraison && liv.PiedCarreTotal > 0 && liv.NbreUnite > 0)
            {
                // The box and unit split comes from Methodes.CalculDeLaQuantite, given the total
                // per box, the units per box and the quantity.
                var stCalcule = Methodes.CalculDeLaQuantite(liv.PiedCarreTotal, liv.NbreUnite, liv.Quantite);

                if (!isAnglais)
                    xrTableCell38.Text = stCalcule.Boite.ToString() + " Boîte(s) et " + stCalcule.Unite.ToString() + " unité(s)";
                else
                    xrTableCell38.Text = stCalcule.Boite.ToString() + " Box(es) and " + stCalcule.Unite.ToString() + " unit(s)";

                if (liv.NbreUnite > 0)
                {
                    if (!isAnglais)
                        xrTableCell38.Text += "\n(" + liv.NbreUnite.ToString() + " par boîte)";
                    else
                        xrTableCell38.Text += "\n(" + liv.NbreUnite.ToString() + " per box)";

                }

            }
            else if (cat != null && liv.BoitePleine == Entites.Produit.ControleDeLaQuantite.aucun && cat.CalculQuantite == Entites.Categories.CalculDeLaQuantite.piedCarreAPiedLineaire && liv.Largeur > 0)
            {
                // Square feet divided by the width give linear feet, rounded to two decimals. The
                // fraction becomes inches, rounded up. Example: 100 and width 12 give 8.33, then
                // 0.33 × 12 = 3.96, which rounds up to 4, printing "8' 4\" X 12".
                var quantLinear = Math.Round(liv.Quantite / liv.Largeur, 2, MidpointRounding.AwayFromZero);
                var decim = quantLinear - Math.Truncate(quantLinear);
                var pouces = Math.Ceiling(12 * decim);
                quantLinear = Math.Truncate(quantLinear);

                // When there are no leftover inches, only the whole feet are printed.
                if (pouces != 0)
                    xrTableCell38.Text = (isAnglais ? "Linear foot : " : "Pied linéaire : ") + quantLinear.ToString() + "' " + pouces.ToString() + "\" X " + liv.Largeur.ToString();
                else
                    xrTableCell38.Text = (isAnglais ? "Linear foot : " : "Pied linéaire : ") + quantLinear.ToString() + "' X " + liv.Largeur.ToString();
            }
            else if (cat != null && liv.BoitePleine == Entites.Produit.ControleDeLaQuantite.aucun && cat.CalculQuantite == Entites.Categories.CalculDeLaQuantite.vergeCarreAPiedLineaire && liv.Largeur > 0)
            {
                // Square yards are multiplied by 9 to get square feet before dividing by the
                // width. Example: 10 and width 12 give 7.5, which prints "7' 6\" X 12".
                var quantLinear = Math.Round(liv.Quantite * 9 / liv.Largeur, 2, MidpointRounding.AwayFromZero);
                var decim = quantLinear - Math.Truncate(quantLinear);
                var pouces = Math.Ceiling(12 * decim);
                quantLinear = Math.Truncate(quantLinear);

                if (pouces != 0)
                    xrTableCell38.Text = (isAnglais ? "Linear foot : " : "Pied linéaire : ") + quantLinear.ToString() + "' " + pouces.ToString() + "\" X " + liv.Largeur.ToString();
                else
                    xrTableCell38.Text = (isAnglais ? "Linear foot : " : "Pied linéaire : ") + quantLinear.ToString() + "' X " + liv.Largeur.ToString();
            }
            else
                xrTableCell38.Text = string.Empty;
        }

        /// <summary>
        /// Hides the control when the row's Count is above 1. It shows exactly on the rows the
        /// localisation handler hides.
        /// </summary>
        private void xrTableCell32_BeforePrint(object sender, CancelEventArgs e)
        {
            Livraison livCourante = (Livraison)this.GetCurrentRow();

            if (livCourante == null)
                return;

            if (livCourante.Count > 1)
            {
                e.Cancel = true;
            }
        }

        #region Designer

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base class then
            // releases the report's own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
