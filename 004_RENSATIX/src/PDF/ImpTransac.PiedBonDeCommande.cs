/*
 * Draws the footer of a purchase-order PDF page and looks up product descriptions for printing.
 * The footer puts reference rows on the left of a vertical separator and totals on the right.
 * Sales rep and supplying user names are read through the database singleton from ids on the
 * order. The totals block is skipped when the print parameter is set; otherwise totals come from
 * Methodes.CalculerTotauxCommande and use the class members deviseEtrangere and devise.
 * GetDescriptionProduit reads a product's private-brand text from the produit table and falls back
 * to the transaction line's description.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Tables;

using System;
using System.Data;
using System.Drawing;

using static RENSATIX.Entites.CommandeFournisseur;


namespace RENSATIX.PDF
{
    /// <summary>Importer une transaction dans un document PDF</summary>
    internal partial class ImpTransac
    {
        #region IMPRIME BON DE COMMANDE
        /// <summary>Produire le pied de page du bon de commande</summary>
        private void PiedDePageCommande(PdfPage page, RENSATIX.Entites.CommandeFournisseur commande, decimal poidKG, decimal poidLB)
        {
            // Coordinates are in page points with y growing downward; both footer blocks are laid
            // out as rows starting at y = 680.
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont fonteRTfoot = new PdfStandardFont(PdfFontFamily.TimesRoman, 8f, PdfFontStyle.Italic);
            PdfStandardFont fonteInfo = new PdfStandardFont(PdfFontFamily.TimesRoman, 10f);

            PdfStandardFont fonteMonto = new PdfStandardFont(PdfFontFamily.TimesRoman, 10f, PdfFontStyle.Bold);

            PdfSolidBrush brush = new PdfSolidBrush(new PdfColor(Color.Black));
            PdfPen stylo = new PdfPen(brush);
            stylo.Width = 0.5f;
            // Right alignment lets every amount end on the right edge (530 + 60 = 590) of its
            // value box.
            PdfStringFormat formatDepot = new PdfStringFormat();
            formatDepot.Alignment = PdfTextAlignment.Right;

            // The separator at x = 380 splits the left reference rows from the totals column,
            // which starts at x = 390.
            graphics.DrawLine(stylo, 380, 670, 380, 760);

            //Références
            graphics.DrawString("RÉF. FOURN./REF VENDOR : ", fonteInfo, brush, new RectangleF(20, 680 - fonteInfo.Height, 540, fonteInfo.Height));
            // Labels sit at x = 20 and values at x = 220. Row k is at 680 + k × font height, and
            // this first row sits one height above 680.
            graphics.DrawString(commande.ReferenceFournisseur, fonteInfo, brush, new RectangleF(220, 680 - fonteInfo.Height, 540, fonteInfo.Height));
            graphics.DrawString("PRÉPOSÉ FOURN./ATTENDANT VENDOR : ", fonteInfo, brush, new RectangleF(20, 680, 540, fonteInfo.Height));
            graphics.DrawString(commande.NomPrepose, fonteInfo, brush, new RectangleF(220, 680, 540, fonteInfo.Height));
            graphics.DrawString("POID/WEIGHT : ", fonteInfo, brush, new RectangleF(20, 680 + fonteInfo.Height, 540, fonteInfo.Height));
            graphics.DrawString(poidKG.ToString("N2") + " kg / " + poidLB.ToString("N2") + " lb", fonteInfo, brush, new RectangleF(220, 680 + fonteInfo.Height, 540, fonteInfo.Height));

            graphics.DrawString("VENDEUR/SALES REP. : ", fonteInfo, brush, new RectangleF(20, 680 + fonteInfo.Height * 2, 540, fonteInfo.Height));
            // The order stores user ids, so each name is resolved at print time.
            graphics.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(commande.Vendeur, null, null), fonteInfo, brush, new RectangleF(220, 680 + fonteInfo.Height * 2, 540, fonteInfo.Height));

            graphics.DrawString("APPROVISIONNEMENT/SUPPLYING : ", fonteInfo, brush, new RectangleF(20, 680 + fonteInfo.Height * 3, 540, fonteInfo.Height));
            graphics.DrawString(Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerNomParId(commande.Usager, null, null), fonteInfo, brush, new RectangleF(220, 680 + fonteInfo.Height * 3, 540, fonteInfo.Height));

            graphics.DrawString("COMMENTAIRE/COMMENT :", fonteInfo, brush, new RectangleF(20, 680 + fonteInfo.Height * 4, 540, fonteInfo.Height));
            // The comment box starts on row 5 and is 365 wide, ending at x = 385 near the
            // separator. It is three rows tall, so longer text can wrap.
            graphics.DrawString(commande.Commentaire, fonteInfo, brush, new RectangleF(20, 680 + fonteInfo.Height * 5, 365, fonteInfo.Height * 3));

            // When this parameter is set, no subtotal, fee, tax or total line is printed.
            if (!Entites.Singleton.GetInstance.Parametre.NePasImprimerCoutEtTotauxBonCommande)
            {
                // Totals are computed with the currency choice from
                // frmBonDeCommande.DeviseSelectionner passed in.
                RENSATIX.Entites.CommandeFournisseur.stTotaux stTotaux = Methodes.CalculerTotauxCommande(commande, true, frmBonDeCommande.DeviseSelectionner.deviseEtrangere);

                // Tax rows are drawn only when deviseEtrangere is false; a foreign-currency order
                // gets just a total label carrying the ISO code.
                if (!deviseEtrangere)
                {
                    //Montants taxes
                    graphics.DrawString("TPS/GST :", fonteInfo, brush, new RectangleF(390, 680 + fonteInfo.Height * 3, 220, fonteInfo.Height));
                    // Tax amounts use the current culture's "C" format, while the subtotal, fee
                    // and total below use a culture built from symboleMonnaie.
                    graphics.DrawString(stTotaux.Taxe1.ToString("C"), fonteInfo, brush, new RectangleF(530, 680 + fonteInfo.Height * 3, 60, fonteInfo.Height), formatDepot);

                    graphics.DrawString("TVP/PST :", fonteInfo, brush, new RectangleF(390, 680 + fonteInfo.Height * 4, 220, fonteInfo.Height));
                    graphics.DrawString(stTotaux.Taxe2.ToString("C"), fonteInfo, brush, new RectangleF(530, 680 + fonteInfo.Height * 4, 60, fonteInfo.Height), formatDepot);

                    //Total
                    graphics.DrawString("TOTAL :", fonteMonto, brush, new RectangleF(390, 680 + fonteInfo.Height * 6, 220, fonteMonto.Height));
                }
                else
                {
                    graphics.DrawString("TOTAL " + devise.IsoCode + " :", fonteMonto, brush, new RectangleF(390, 680 + fonteInfo.Height * 6, 220, fonteMonto.Height));
                }

                // With no devise the current culture's currency symbol is used.
                string symboleMonnaie = devise != null ? devise.Symbol : System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol;
                graphics.DrawString("SOUS-TOTAL/SUB TOTAL :", fonteInfo, brush, new RectangleF(390, 680, 300, fonteInfo.Height));
                graphics.DrawString(stTotaux.SousTotal.ToString("C", Methodes.GetCultureWithCurrencySymbol(symboleMonnaie)), fonteInfo, brush, new RectangleF(530, 680, 60, fonteInfo.Height), formatDepot);

                graphics.DrawString("FRAIS/FEE :", fonteInfo, brush, new RectangleF(390, 680 + fonteInfo.Height, 220, fonteInfo.Height));
                graphics.DrawString(commande.FraisFixe.ToString("C", Methodes.GetCultureWithCurrencySymbol(symboleMonnaie)), fonteInfo, brush, new RectangleF(530, 680 + fonteInfo.Height, 60, fonteInfo.Height), formatDepot);

                // Taxe1 and Taxe2 are summed in both branches. Example: subtotal 100, fee 10,
                // taxes 5 and 9.975 give 124.975, which "C" rounds to the culture's currency
                // digits.
                decimal total = stTotaux.SousTotal + Convert.ToDecimal(commande.FraisFixe) + stTotaux.Taxe1 + stTotaux.Taxe2;
                graphics.DrawString(total.ToString("C", Methodes.GetCultureWithCurrencySymbol(symboleMonnaie)), fonteMonto, brush, new RectangleF(530, 680 + fonteInfo.Height * 6, 60, fonteMonto.Height), formatDepot);
            }
        }

        #endregion
        #region IMPRESSION INVENTAIRE
        /// <summary>Obtenir les descriptions d'un produit dans la langue sélectionnée</summary>
        /// <param name="idProduit">Numéro identifiant du produit</param>
        private string GetDescriptionProduit(int idProduit, bool marquePrivee, Entites.DetailTransaction dtlTransac)
        {
            // Four empty slots mean that if no product row is found, the blank private-brand
            // entries send the result to the fallback.
            string[] infos = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
            using (Connexion connex= new Connexion(true))
            {
                var cmd = connex.MySqlCommande;
                // The product id is bound as a parameter rather than concatenated into the SQL.
                cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                cmd.CommandText = "select descriptionfr, descriptionan, marquepriveefr, marquepriveean from produit where id = @idProd;";
                cmd.Connection.Open();
                MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                // At most one row is read; it fills slots 0–3 in the column order of the select.
                if (dr.Read())
                {
                    infos[0] = dr.GetString(0);
                    infos[1] = dr.GetString(1);
                    infos[2] = dr.GetString(2);
                    infos[3] = dr.GetString(3);
                }
                cmd.Connection.Close();
                // Clearing parameters leaves the command without @idProd after the connection is
                // closed.
                cmd.Parameters.Clear();
            }
            // English uses slot 3 (marquepriveean) and French uses slot 2 (marquepriveefr). In
            // both cases a regular description comes from dtlTransac.Description.
            if (Langue.IsAnglais() == true)
            {
                // A blank or whitespace-only private-brand text counts as missing and falls back
                // to the line description.
                if (marquePrivee == true && string.IsNullOrWhiteSpace(infos[3]) == false) return infos[3];
                else return dtlTransac.Description;
            }
            else
            {
                if (marquePrivee == true && string.IsNullOrWhiteSpace(infos[2]) == false) return infos[2];
                else return dtlTransac.Description;
            }
        }
        #endregion
    }
}
