/*
 * Draws the header and product list of a return-of-merchandise-to-warehouse PDF page, and loads
 * undelivered delivery lines from MySQL. EnteteRetourMarchandiseAEntrepot writes a title, labelled
 * fields and one row per returned product onto a single Syncfusion page, using fixed coordinates
 * and Helvetica fonts, in English or French depending on Langue.IsAnglais(). LivraisonNonExpedie
 * is a plain record of one delivery line. Its static GetLstLivraisonNonExpedie fills a list of
 * these records from a two-part UNION query run on a connection that is shared by every call.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using MailKit.Security;
using MySqlConnector;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Barcode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using System.Text;
using Syncfusion.Pdf.Tables;

//------------------------------------------------------
//
//-----  Impression Transactions Installation
//
//------------------------------------------------------

namespace RENSATIX.PDF
{
    partial class ImpTransac
    {
        /// <summary>
        /// Paints everything directly on page.Graphics with absolute positions and never adds a
        /// page, so every product row lands on this one page. The caller supplies the page and a
        /// filled retour record; the method draws only and returns nothing.
        /// </summary>
        private void EnteteRetourMarchandiseAEntrepot(PdfPage page, frmNotificationRetour.StRetourMarchandiseAEntrepot retour)
        {
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont fontB15 = new PdfStandardFont(PdfFontFamily.Helvetica, 14f);
            PdfStandardFont fontR8 = new PdfStandardFont(PdfFontFamily.Helvetica, 8f);
            PdfStandardFont fontB8 = new PdfStandardFont(PdfFontFamily.Helvetica, 8f, PdfFontStyle.Bold);
            PdfStandardFont fontI7 = new PdfStandardFont(PdfFontFamily.Helvetica, 7f, PdfFontStyle.Italic);

            PdfSolidBrush blackBrush = new PdfSolidBrush(System.Drawing.Color.Black);
            PdfSolidBrush steelblueBrush = new PdfSolidBrush(System.Drawing.Color.SteelBlue);
            PdfSolidBrush whiteBrush = new PdfSolidBrush(System.Drawing.Color.White);

            PdfPen blackPen = new PdfPen(blackBrush);
            blackPen.Width = 0.5f;

            // formatter les text a gauche centrer et a droite
            PdfStringFormat stringFormatCenter = new PdfStringFormat();
            stringFormatCenter.Alignment = PdfTextAlignment.Center;

            PdfStringFormat stringFormatRight = new PdfStringFormat();
            // Right alignment is used only for the quantity column, so quantities line up on their
            // right edge whatever their length.
            stringFormatRight.Alignment = PdfTextAlignment.Right;

            // dessiner le titre
            if (Langue.IsAnglais())
                graphics.DrawString("RETURN OF MERCHANDISE TO WAREHOUSE", fontB15, blackBrush, new RectangleF(10f, 0, page.Size.Width, fontB15.Height));
            else
                graphics.DrawString("RETOUR DE MARCHANDISE À L'ENTREPÔT", fontB15, blackBrush, new RectangleF(10f, 0, page.Size.Width, fontB15.Height));

            // dessiner les noms des colonnes
            if (Langue.IsAnglais())
            {
                // Labels sit two fontR8 line heights apart, starting at y = 30. Left labels are at
                // x = 10 and right labels at half the page width. If fontR8.Height were 10, the
                // rows would fall at 30, 50, 70, and so on up to 150 for Detail.
                graphics.DrawString("Return date", fontB8, blackBrush, new RectangleF(10f, 30f, 100f, fontB8.Height));
                graphics.DrawString("Return branch", fontB8, blackBrush, new RectangleF(page.Size.Width / 2, 30f, 100f, fontB8.Height));
                graphics.DrawString("Return made by", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 2, 100f, fontB8.Height));
                graphics.DrawString("Reference", fontB8, blackBrush, new RectangleF(page.Size.Width / 2, 30f + fontR8.Height * 2, 100f, fontB8.Height));
                graphics.DrawString("Customer", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 4, 100f, fontB8.Height));
                graphics.DrawString("Delivery", fontB8, blackBrush, new RectangleF(page.Size.Width / 2, 30f + fontR8.Height * 4, 100f, fontB8.Height));
                graphics.DrawString("Salesperson", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 6, 100f, fontB8.Height));
                graphics.DrawString("Service provider", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 8, 100f, fontB8.Height));
                graphics.DrawString("Delivery address", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 10, 100f, fontB8.Height));
                graphics.DrawString("Detail", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 12, 100f, fontB8.Height));
            }
            else
            {
                // The French labels reuse exactly the same rectangles as the English ones, so the
                // value positions below serve both languages.
                graphics.DrawString("Date du retour", fontB8, blackBrush, new RectangleF(10f, 30f, 100f, fontB8.Height));
                graphics.DrawString("Succursale du retour", fontB8, blackBrush, new RectangleF(page.Size.Width / 2, 30f, 100f, fontB8.Height));
                graphics.DrawString("Retour effectué par", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 2, 100f, fontB8.Height));
                graphics.DrawString("Référence", fontB8, blackBrush, new RectangleF(page.Size.Width / 2, 30f + fontR8.Height * 2, 100f, fontB8.Height));
                graphics.DrawString("Client", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 4, 100f, fontB8.Height));
                graphics.DrawString("Livraison", fontB8, blackBrush, new RectangleF(page.Size.Width / 2, 30f + fontR8.Height * 4, 100f, fontB8.Height));
                graphics.DrawString("Vendeur", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 6, 100f, fontB8.Height));
                graphics.DrawString("Fournisseur de service", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 8, 100f, fontB8.Height));
                graphics.DrawString("Adresse de livraison", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 10, 100f, fontB8.Height));
                graphics.DrawString("Détail", fontB8, blackBrush, new RectangleF(10f, 30f + fontR8.Height * 12, 100f, fontB8.Height));
            }

            // dessiner les valeurs des colonnes
            graphics.DrawString(retour.DateRetour, fontR8, blackBrush,
                                new RectangleF(120f, 30f, page.Size.Width / 2, fontR8.Height));

            // Values in the right column start 100 points past the middle of the page, which
            // leaves room for the label drawn at the middle.
            graphics.DrawString(retour.SuccursaleDuRetour, fontR8, blackBrush,
                                new RectangleF(page.Size.Width / 2 + 100f, 30f, page.Size.Width / 2, fontR8.Height));

            graphics.DrawString(retour.EffectuePar, fontR8, blackBrush,
                                new RectangleF(120f, 30f + fontR8.Height * 2, page.Size.Width / 2, fontR8.Height));

            graphics.DrawString(retour.Reference, fontR8, blackBrush,
                                new RectangleF(page.Size.Width / 2 + 100f, 30f + fontR8.Height * 2, page.Size.Width / 2, fontR8.Height));

            // Client and Livraison are given narrower boxes (half the page minus 120) so the left
            // value cannot run into the right column. Vendeur and the lines below it span almost
            // the full width because they have no right-hand neighbour.
            graphics.DrawString(retour.Client, fontR8, blackBrush,
                                new RectangleF(120f, 30f + fontR8.Height * 4, page.Size.Width / 2 - 120, fontR8.Height));

            graphics.DrawString(retour.Livraison, fontR8, blackBrush,
                                new RectangleF(page.Size.Width / 2 + 100, 30f + fontR8.Height * 4, page.Size.Width / 2 - 120, fontR8.Height));

            graphics.DrawString(retour.Vendeur, fontR8, blackBrush,
                                new RectangleF(120f, 30f + fontR8.Height * 6, page.Size.Width - 140, fontR8.Height));

            graphics.DrawString(retour.FS, fontR8, blackBrush,
                                new RectangleF(120f, 30f + fontR8.Height * 8, page.Size.Width - 140, fontR8.Height));

            graphics.DrawString(retour.AdresseLivraison, fontR8, blackBrush,
                                new RectangleF(120f, 30f + fontR8.Height * 10, page.Size.Width - 140, fontR8.Height));

            // Detail gets a box three lines tall, so longer text can wrap. With a 10-point line
            // height it would occupy y = 150 to 180, which is exactly where the product band
            // starts.
            graphics.DrawString(retour.Detail, fontR8, blackBrush,
                                new RectangleF(120f, 30f + fontR8.Height * 12, page.Size.Width - 140, fontR8.Height * 3));

            // dessiner la zone des produits
            graphics.DrawRectangle(steelblueBrush, new RectangleF(5, 180, page.Size.Width - 20, 29));

            // The column headings of the product band are always drawn in both French and English,
            // on two stacked lines, whatever Langue says. They are white text on the steel-blue
            // band drawn just above.
            graphics.DrawString("LIVRAISON", fontR8, whiteBrush, new RectangleF(10f, 185, 300, fontR8.Height));
            graphics.DrawString("DELIVERY", fontR8, whiteBrush, new RectangleF(10f, 185 + fontR8.Height, 200, fontR8.Height));
            graphics.DrawString("LIGNE", fontR8, whiteBrush, new RectangleF(70f, 185, 100, fontR8.Height));
            graphics.DrawString("LINE", fontR8, whiteBrush, new RectangleF(70f, 185 + fontR8.Height, 100, fontR8.Height));
            graphics.DrawString("PRODUIT", fontR8, whiteBrush, new RectangleF(120f, 185, 300, fontR8.Height));
            graphics.DrawString("PRODUCT", fontR8, whiteBrush, new RectangleF(120f, 185 + fontR8.Height, 200, fontR8.Height));
            graphics.DrawString("LOCALISATION", fontR8, whiteBrush, new RectangleF(430f, 185, 150, fontR8.Height));
            graphics.DrawString("LOCATION", fontR8, whiteBrush, new RectangleF(430f, 185 + fontR8.Height, 150, fontR8.Height));
            graphics.DrawString("QUANTITÉ", fontR8, whiteBrush, new RectangleF(page.Size.Width - 70f, 185, 100f, fontR8.Height));
            graphics.DrawString("QUANTITY", fontR8, whiteBrush, new RectangleF(page.Size.Width - 70f, 185 + fontR8.Height, 100f, fontR8.Height));

            // dessiner les produits
            float Height = 220;

            // Rows start at y = 220, below the 29-point band that begins at 180. Each product
            // moves the cursor down by one fontR8 line.
            foreach (RENSATIX.Entites.Notification.Retour.Produit produit in retour.LstProduits)
            {
                graphics.DrawString(produit.Livraison, fontR8, blackBrush, new RectangleF(10f, Height, 55, fontR8.Height));
                // A line number of 0 is left blank rather than printed as "0".
                if (produit.Ligne != 0)
                {
                    graphics.DrawString(produit.Ligne.ToString(), fontR8, blackBrush, new RectangleF(70, Height, 45, fontR8.Height));
                }

                // The product box starts at x = 120 and is page width minus 250 wide. For a page
                // 600 points wide that gives a 350-point box.
                graphics.DrawString(produit.StrProduit, fontR8, blackBrush, new RectangleF(120, Height,
                                                                          page.Size.Width - 70f - 70f - 10f - 100, fontR8.Height));

                // When a quantity was relocated, the location column shows it as "quantity unit ->
                // new location", for example "2 EA -> A-12". Otherwise that column stays empty for
                // the row.
                if (produit.QteRelocalise > 0) // cest une relocalisation d un produit au comptoir
                {
                    string strRelocalise = String.Format("{0} {1}", Methodes.DecimalToString(produit.QteRelocalise), produit.UM);
                    strRelocalise += " -> " + produit.LocalisationRelocalise;
                    graphics.DrawString(strRelocalise, fontR8, blackBrush, new RectangleF(430, Height, 100, fontR8.Height));
                }

                string text = string.Format("{0} {1}", Methodes.DecimalToString(produit.Quantite), produit.UM);
                // The quantity with its unit is right-aligned inside a 70-point box that ends 30
                // points before the page edge.
                graphics.DrawString(text, fontR8, blackBrush, new RectangleF(page.Size.Width - 100f, Height, 70f, fontR8.Height), stringFormatRight);
                // The row height is fixed at one fontR8 line, so product text longer than its box
                // is clipped rather than wrapped.
                Height += fontR8.Height;
            }
        }

        /// <summary>
        /// Holds one row of the report of deliveries that are not yet fully shipped: one delivery
        /// crossed with one transaction detail line. The fields are public and set only through the
        /// constructor.
        /// </summary>
        public class LivraisonNonExpedie
        {
            /// <summary>
            /// This single static connection, with its command and parameter collection, is shared
            /// by every call to GetLstLivraisonNonExpedie. That is why the parameters are cleared
            /// both before and after each query.
            /// </summary>
            private static ConnexionMySQL connexion = new ConnexionMySQL();
            public string Livraison;
            public string StatutFr;
            public string StatutAn;
            public string EmplCommandePrepare;  // À quel employé est commande préparé (si le statut est préparé)
            public string Produit;
            public string DescriptionFr;
            public string DescriptionAn;
            public string Um;
            public string Localisation;
            public string Succursale;
            public DateTime DateLivraison;
            public DateTime DateInstallation;
            public decimal QteLivre;
            public decimal Cout;
            public decimal Prix;

            /// <summary>
            /// The constructor parameters are not in field order: the dates come right after the
            /// delivery number, and quantity comes before the unit. Callers must follow this order,
            /// as the reader loop below does.
            /// </summary>
            public LivraisonNonExpedie(string liv, DateTime dateLiv, DateTime dateIns, string statutFr, string statutAn, string emplCommPrep, string prod, string descripFr, string descripAn,
                                   decimal qte, string um, string loc, string succ, decimal cout, decimal prix)
            {
                this.Livraison = liv;
                this.DateLivraison = dateLiv;
                this.DateInstallation = dateIns;
                this.StatutFr = statutFr;
                this.StatutAn = statutAn;
                this.EmplCommandePrepare = emplCommPrep;
                this.Produit = prod;
                this.DescriptionFr = descripFr;
                this.DescriptionAn = descripAn;
                this.QteLivre = qte;
                this.Um = um;
                this.Localisation = loc;
                this.Succursale = succ;
                this.Cout = cout;
                this.Prix = prix;
            }

            /// <summary>
            /// Passing 0 or less for idSucc returns lines from every branch; a positive value
            /// restricts the rows to that branch. Results come back sorted by the Produit column.
            /// An empty result gives an empty list.
            /// </summary>
            public static List<LivraisonNonExpedie> GetLstLivraisonNonExpedie(int idSucc)
            {
                connexion.ViderParametres();
                // Each status parameter is the database Id of a status, found in the cached status
                // list by its enum Numero. Each of the five statuses must be present in that list,
                // or reading .Id on the Find result throws.
                connexion.Commande.Parameters.Add("@cmpl", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.Statut_Installation.CommandeComplete).Id;
                connexion.Commande.Parameters.Add("@exp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.Statut_Installation.LivraisonsExpediees).Id;
                connexion.Commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.Statut_Installation.LivraisonsAnnulees).Id;
                connexion.Commande.Parameters.Add("@pexp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.Statut_Installation.LivraisonsPartiellementExpediees).Id;
                connexion.Commande.Parameters.Add("@ppp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.Statut_Installation.CommandePartiellementPreparee).Id;

                // @idSucc is added only when it is used, and it is used only in the two query
                // fragments guarded by the same test.
                if (idSucc > 0)
                    connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                // First part of the union. Its columns are: delivery number; delivery occurrence
                // date, or 0001-01-01 when there is none; installation date; status text in French
                // and English; shelves listed in livraison_traite; product code; descriptions;
                // delivered quantity summed as decimal(12,4); unit code; stock shelves of the
                // detail line; branch name; cost; and price.
                connexion.Commande.CommandText = "select l.numero, ifnull(occLiv.date, '0001-01-01'), l.date DateIns, ty.descriptionfr, ty.descriptionan, ifnull((select group_concat(distinct(loc.nometagere) separator ', ') from livraison_traite as lp join localisation as loc on loc.id = lp.idlocalisation where lp.idlivraison = l.idlivraisons), ''), if (stck.numero > 1, stck.numero, p.numero) Produit, p.descriptionfr, p.descriptionan, sum(cast(ll.qte_livree as decimal(12,4))), um.codefr, ifnull((select group_concat(distinct(loc2.nometagere) separator ', ') from livraisons_localisation as ll2 join localisationstock as ls on ls.id = ll2.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll2.iddetail_transac = dtl.idtransactions_detail), ''), ifnull(s.nom, ''), ifnull(dtl.cout, 0), ifnull(dtl.prix, 0) from livraisons as l left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison join typeentite as ty on ty.id = l.statut join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons left join localisationstock as locStck on locStck.id = ll.idlocalisation_stock left join localisation as loc on loc.id = locStck.idlocalisation ";
                // This fragment is appended to the ON clause of the left join on localisation. The
                // branch test in the WHERE clause then also drops rows whose location does not
                // match the branch.
                if (idSucc > 0)
                    connexion.Commande.CommandText += "and loc.idsuccursale = @idSucc ";
                // The product code is the stock number when it is above 1, and the product number
                // otherwise. Categories are kept only when mode_reservation is not 3 or
                // aucune_incidence is 5. This first part keeps deliveries whose status is 0 or any
                // of the five looked-up statuses out. One row is produced per delivery and detail
                // line.
                connexion.Commande.CommandText +=
                        "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac " +
                                                         "join produit as p on p.id = dtl.idproduit " +
                                                         "join categories as c on c .idcategories = p.categorieproduit " +
                                                                                "and (c.mode_reservation <> 3 or c.aucune_incidence = 5) " +
                                                         "join stock as stck on stck.id = dtl.idstock " +
                                                         "join unite_vente as um on um.id = dtl.idunite_mesure " +
                        "left join succursale as s on s.numero = loc.idsuccursale " +
                        "where " + (idSucc > 0 ? "loc.idsuccursale = @idSucc and " : "") + "l.statut<> @exp " +
                            "and l.statut<> @ann " +
                            "and l.statut <> 0 " +
                            "and l.statut<> @pexp " +
                            "and l.statut<> @ppp " +
                            "and l.statut<> @cmpl " +
                        "group by l.idlivraisons, dtl.idtransactions_detail " +
                        "union all " +
                        "select l.numero, ifnull(occLiv.date, '0001-01-01'), l.date DateIns, ty.descriptionfr, ty.descriptionan, ifnull((select group_concat(distinct(loc.nometagere) separator ', ') from livraison_traite as lp join localisation as loc on loc.id = lp.idlocalisation where lp.idlivraison = l.idlivraisons), ''), if (stck.numero > 1, stck.numero, p.numero) Produit, p.descriptionfr, p.descriptionan, if (l.statut = @pexp, sum(cast(ll.qte_livree as decimal(12,4))) -(select qte_reelle_livre from livraison_traite where idlivraison = l.idlivraisons and idlignetransaction = ln.idlignetransaction), sum(cast(ll.qte_livree as decimal(12,4)))), um.codefr, ifnull((select group_concat(distinct(loc2.nometagere) separator ', ') from livraisons_localisation as ll2 join localisationstock as ls on ls.id = ll2.idlocalisation_stock join localisation as loc2 on loc2.id = ls.idlocalisation where ll2.iddetail_transac = dtl.idtransactions_detail), ''), ifnull(s.nom, ''), ifnull(dtl.cout, 0), ifnull(dtl.prix, 0) from livraisons as l left join installationoccurence as occLiv on occLiv.id = l.idoccurence_livraison join typeentite as ty on ty.id = l.statut join livraison_traite as ln on ln.idlivraison = l.idlivraisons join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons and ll.iddetail_transac = ln.idlignetransaction left join localisationstock as locStck on locStck.id = ll.idlocalisation_stock left join localisation as loc on loc.id = locStck.idlocalisation ";
                // Second part: only deliveries with the partially-shipped or partially-prepared
                // status, joined line by line through livraison_traite. For partially shipped
                // deliveries, the quantity is the remaining amount: a summed 10 minus a
                // qte_reelle_livre of 4 gives 6. Partially prepared deliveries keep the full sum.
                if (idSucc > 0)
                    connexion.Commande.CommandText += "and loc.idsuccursale = @idSucc ";
                connexion.Commande.CommandText +=
                        "join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac " +
                                                         "join produit as p on p.id = dtl.idproduit " +
                                                         "join categories as c on c .idcategories = p.categorieproduit " +
                                                                           "and (c.mode_reservation <> 3 or c.aucune_incidence = 5) " +
                                                         "join stock as stck on stck.id = dtl.idstock " +
                                                         "join unite_vente as um on um.id = dtl.idunite_mesure " +
                        "left join succursale as s on s.numero = loc.idsuccursale " +
                        "where " + (idSucc > 0 ? "loc.idsuccursale = @idSucc and " : "") + "(l.statut = @pexp " +
                           "or l.statut = @ppp) " +
                        "group by l.idlivraisons, dtl.idtransactions_detail " +
                        "order by Produit;";

                // Columns are read by position, so the order of the SELECT lists in both parts of
                // the union must match the indexes used below.
                MySqlDataReader reader = connexion.ExecuteReader();
                List<LivraisonNonExpedie> lstLivraison = new List<LivraisonNonExpedie>();

                while (reader.Read())
                {
                    // Column 5, the shelves from livraison_traite, goes into the constructor's
                    // emplCommPrep parameter. Column 11, the stock shelves of the detail line,
                    // goes into loc. Dates, quantity, cost and price are read with typed getters,
                    // which expect those exact types from the query.
                    lstLivraison.Add(new LivraisonNonExpedie(reader.GetString(0), reader.GetDateTime(1), reader.GetDateTime(2), reader.GetString(3), reader.GetString(4),
                                                         reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetDecimal(9),
                                                         reader.GetString(10), reader.GetString(11), reader.GetString(12), reader.GetDecimal(13), reader.GetDecimal(14)));
                }
                // After the connection is closed, the parameters are cleared so the next call on
                // the shared command does not start with stale values.
                connexion.Fermer();
                connexion.ViderParametres();

                return lstLivraison;
            }
        }
    }
}
