/*
 * Draws two printed sections on the page: a delivery or pickup footer with an optional captured
 * signature, and a surface-measurement header followed by a list of measured lines that can
 * continue over several pages. PiedDePageLiv looks up the transaction either through `livraison`
 * or by parsing `reference`, then places bilingual labels and values in rows measured from y 915.
 * It overlays a signature that GetSignaturePourLiv or GetSignaturePourCueil reads as a base30
 * string and GetSignaturePNG turns into an image. EnteteMesure reloads `this.transaction` and
 * draws the client, shipping address, comment and column headings. LstDetailMesure then fills rows
 * under those headings, using the `compteur` field to resume where the previous page stopped.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace RENSATIX
{
    public partial class ImpTransaction : PrintDocument
    {
        /// <summary>
        /// Draws the footer. Row n sits at 915 + n × CORPSFont.Height. The left column starts at x
        /// 30 with its values at x 220, and the right column starts at x 500 with its values at x
        /// 650. Without `livraison`, `reference` must convert to an int or Convert.ToInt32 throws.
        /// The found transaction is dereferenced below without a check, so one of the two lookups
        /// must return it.
        /// </summary>
        private void PiedDePageLiv(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            System.Drawing.Graphics g = ev.Graphics;
            System.Drawing.SolidBrush s = new SolidBrush(Color.Black);
            System.Drawing.Font SmallFont = new Font("Segoe UI", 7);
            System.Drawing.Font CORPSFont = new Font("Segoe UI", 9);
            System.Drawing.Font grasFont = new Font("Segoe UI", 9, FontStyle.Bold);
            Entites.Transaction t;
            // A delivery gives the transaction id directly; otherwise the numeric reference is
            // used to find the transaction.
            if (this.livraison != null)
                t = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(
                this.livraison.IdTransaction, null, null, true);
            else
                t = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(
                Convert.ToInt32(this.reference), null, null);
            // French texts are the defaults and are replaced as a block when the English language
            // is active.
            string tentrepriseDeLivraison = "FOURNISSEUR DE SERVICE";
            string tvendeur = "VENDEUR";
            string tcommentaire = "COMMENTAIRE";
            string tmodeDeLivraison = "MODE LIVRAISON";
            string tnoTransac = "RÉFÉRENCE";
            string tDateInst = "DATE D'INSTALLATION";
            string tDateLiv = "DATE DE LIVRAISON";
            string tLieuCommande = "EMPL. DE LA COMMANDE PRÉP.";
            string tSignatureclient = "SIGNATURE CLIENT";
            string tremisPar = "REMIS PAR";
            string tlivreur = "LIVREUR";
            if (Langue.IsAnglais())
            {
                tentrepriseDeLivraison = "SERVICE PROVIDER";
                tvendeur = "SALESPERSON";
                tcommentaire = "COMMENT";
                tmodeDeLivraison = "DELIVERY MODE";
                tnoTransac = "REFERENCE";
                tDateInst = "INSTALLATION DATE";
                tDateLiv = "DELIVERY DATE";

                tLieuCommande = "LOCATION OF PREPARED ORDER";
                tSignatureclient = "CUSTOMER SIGNATURE";
                tremisPar = "SUBMITTED BY";
                tlivreur = "DELIVERY MAN";
            }
            // Left rows 0 and 1 carry the delivery-person and delivery-date labels only for a
            // delivery of type `livraison`. Every other case, including a null `livraison`, gets
            // the provider and installation-date labels.
            if (this.livraison != null &&
            this.livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraison)
            {
                g.DrawString(tlivreur, CORPSFont, s, new Rectangle(30, 915, 240, CORPSFont.Height));
                g.DrawString(tDateLiv, CORPSFont, s, new Rectangle(30, 915 + CORPSFont.Height, 240,
            CORPSFont.Height));
            }
            else
            {
                g.DrawString(tentrepriseDeLivraison, CORPSFont, s, new Rectangle(30, 915, 240, 
                CORPSFont.Height));
                g.DrawString(tDateInst, CORPSFont, s, new Rectangle(30, 915 + CORPSFont.Height, 240, 
                CORPSFont.Height));
            }

            // The provider name goes to x 220 on row 0, beside the left label. The display name is
            // used when it is not blank, else the plain name; a provider that is not found leaves
            // the cell empty.
            if (this.livraison != null)
            {
                Comptabilite.Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(this.livraison.IdFournService, false, null, null);
                if (fournisseur != null)
                    g.DrawString(!string.IsNullOrWhiteSpace(fournisseur.NomAffichage) ? fournisseur.NomAffichage : fournisseur.Nom, CORPSFont, s, new Rectangle(220, 915, 275, CORPSFont.Height));
            }
            // The seller user is dereferenced without a check, so the lookup must succeed. Trim
            // drops the leading space when the first name is empty.
            Entites.Usager use = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(
                t.IdUsagerVendeur, null, null, true);
            // The seller label and the comment label share row 2, with the seller at x 500 on the
            // right.
            g.DrawString(tvendeur, CORPSFont, s, new Rectangle(500, 915 + CORPSFont.Height * 2, 140, 
            CORPSFont.Height));

            g.DrawString((use.Prenom + " " + use.Nom).Trim(), CORPSFont, s, new Rectangle(650, 915 + CORPSFont.Height * 2, 200, 
            CORPSFont.Height));

            g.DrawString(tcommentaire, CORPSFont, s, new Rectangle(30, 915 + CORPSFont.Height * 2, 540, 
            CORPSFont.Height));
            // The delivery comment starts on row 3 in a box four rows tall and 450 wide, so long
            // text wraps within rows 3 to 6, above the signature row 7.
            if (livraison != null)
                g.DrawString(livraison.Commentaire, CORPSFont, s, new Rectangle(30, 915 + CORPSFont.Height * 3, 
            450, CORPSFont.Height * 4));

            // Right column: the delivery-mode label is on row 0, and the reference label and value
            // are on row 1.
            g.DrawString(tmodeDeLivraison, CORPSFont, s, new Rectangle(500, 915, 340, CORPSFont.Height));
            g.DrawString(tnoTransac, CORPSFont, s, new Rectangle(500, 915 + CORPSFont.Height, 340, 
            CORPSFont.Height));
            g.DrawString(t.Reference.ToString(), CORPSFont, s, new Rectangle(650, 915 + CORPSFont.Height, 540, 
            CORPSFont.Height));

            // When the delivery has an occurrence, its date and provider go to right rows 3 and 4
            // in bold, placed 5 px lower (base 920). The mode is then taken from the occurrence
            // rather than from the delivery, and the delivery's own date fills left row 1 in
            // regular weight.
            if (livraison != null && livraison.IdOccurenceLivraison > 0)
            {
                Entites.InstallationOccurence occ = Entites.InstallationOccurence.GetOccurenceParId(
                livraison.IdOccurenceLivraison);

                g.DrawString(tDateLiv, CORPSFont, s, new Rectangle(500, 920 + CORPSFont.Height * 3, 
                140, CORPSFont.Height));
                g.DrawString(occ.Date.ToLongDateString().ToUpper(), grasFont, s, new Rectangle(650, 920 + CORPSFont.Height * 3, 
                200, grasFont.Height));

                g.DrawString(livraison.Date.ToLongDateString().ToUpper(), CORPSFont, s, new Rectangle(220, 915 + CORPSFont.Height, 540, 
                CORPSFont.Height));

                // This provider belongs to the occurrence and is distinct from the delivery's
                // provider drawn on row 0. Both the label and the name are skipped when it is not
                // found.
                Comptabilite.Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(occ.IdFournService, false, null, null);
                if (fournisseur != null)
                {
                    g.DrawString(tlivreur, CORPSFont, s, new Rectangle(500, 920 + CORPSFont.Height * 4, 140, 
               CORPSFont.Height));
                    g.DrawString(!string.IsNullOrWhiteSpace(fournisseur.NomAffichage) ? fournisseur.NomAffichage : fournisseur.Nom, grasFont, s, new Rectangle(650, 920 + CORPSFont.Height * 4,
                200, grasFont.Height));
                }
                // Find returns null when no mode has that id, and the mode cell on row 0 then
                // stays blank.
                Entites.ModeLivraison mode = Entites.Singleton.GetInstance.LstModeLivraison.Find(
                m => m.IdModeLivraison == occ.ModeLivraison);
                if (mode != null)
                {
                    if (Langue.IsAnglais())
                        g.DrawString(mode.Anglais, CORPSFont, s, new Rectangle(650, 915, 
                    540, CORPSFont.Height));
                    else
                        g.DrawString(mode.Francais, CORPSFont, s, new Rectangle(650, 915, 
                    540, CORPSFont.Height));
                }
            }
            else
            {
                // Without an occurrence, the mode comes from the delivery itself and its date is
                // printed in bold on left row 1. With no delivery at all, today's date fills that
                // cell.
                if (livraison != null)
                {
                    Entites.ModeLivraison mode = Entites.Singleton.GetInstance.LstModeLivraison.Find(
                m => m.IdModeLivraison == livraison.ModeDeLivraison);
                    if (mode != null)
                    {
                        if (Langue.IsAnglais())
                            g.DrawString(mode.Anglais, CORPSFont, s, new Rectangle(650, 915, 
                        540, CORPSFont.Height));
                        else
                            g.DrawString(mode.Francais, CORPSFont, s, new Rectangle(650, 915, 
                        540, CORPSFont.Height));
                    }

                    g.DrawString(livraison.Date.ToLongDateString().ToUpper(), grasFont, s, new Rectangle(220, 915 + CORPSFont.Height, 540, 
                grasFont.Height));
                }
                else
                    g.DrawString(System.DateTime.Now.ToLongDateString().ToUpper(), grasFont, s,
                    new Rectangle(220, 915 + CORPSFont.Height, 540, grasFont.Height));
            }

            // Both signature lines sit on row 7: the client's at x 30 and "submitted by" at x 450.
            g.DrawString(tSignatureclient + " _____________________________________________________", 
            CORPSFont, s, new Rectangle(30, 915 + CORPSFont.Height * 7, 540, CORPSFont.Height));
            g.DrawString(tremisPar + " ____________________________________________", CORPSFont, s,
            new Rectangle(450, 915 + CORPSFont.Height * 7, 340, CORPSFont.Height));

            // The signature image spans rows 6 to 8 from x 145, so it lies over the client
            // signature line on row 7. This branch reads `livraison.IdLivraison`, so printing for
            // a delivery requires `livraison` to be set. A blank or missing signature string draws
            // nothing.
            if (this.appelePar == AppelePar.livraison)
            {
                string sigLiv = GetSignaturePourLiv(livraison.IdLivraison);
                if (!string.IsNullOrWhiteSpace(sigLiv))
                {
                    System.Drawing.Image sigImg = GetSignaturePNG(sigLiv);
                    g.DrawImage(sigImg, new RectangleF(145, 915 + CORPSFont.Height * 6,
                290, CORPSFont.Height * 3));
                }
            }
            else if (this.appelePar == AppelePar.Ceuillette)
            {
                // Pickup signatures are keyed by the transaction id, not by a delivery id.
                string sigLiv = GetSignaturePourCueil(t.IdTransaction);
                if (!string.IsNullOrWhiteSpace(sigLiv))
                {
                    System.Drawing.Image sigImg = GetSignaturePNG(sigLiv);
                    g.DrawImage(sigImg, new RectangleF(145f, (float)(915 + CORPSFont.Height * 6),
                290f, (float)(CORPSFont.Height * 3)));
                }
            }
        }

        /// <summary>
        /// Returns the base30 text of the first matching row in signature_livraison, or an empty
        /// string when there is none. The id is passed as a typed parameter. The connection is
        /// closed explicitly before the Connexion object is disposed by `using`.
        /// </summary>
        private string GetSignaturePourLiv(int idLiv)
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idLiv", MySqlConnector.MySqlDbType.Int32).Value = idLiv;

                cmd.CommandText = @"select base30 from signature_livraison where idlivraison = @idLiv;";

                cmd.Connection.Open();
                MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                string b30 = string.Empty;

                if (dr.Read())
                    b30 = dr.GetString(0);

                cmd.Connection.Close();

                // Parameters are removed after the query, leaving no `@idLiv` on the command once
                // the method returns.
                cmd.Parameters.Clear();

                return b30;
            }
        }
        /// <summary>
        /// Same steps as GetSignaturePourLiv, but reads signature_cueillette by transaction id. It
        /// returns an empty string when no row exists.
        /// </summary>
        private string GetSignaturePourCueil(int idTransac)
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;

                cmd.CommandText = @"select base30 from signature_cueillette where idtransaction = @idTransac;";

                cmd.Connection.Open();
                MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                string b30 = string.Empty;

                if (dr.Read())
                    b30 = dr.GetString(0);

                cmd.Connection.Close();

                cmd.Parameters.Clear();

                return b30;
            }
        }
        /// <summary>
        /// Converts in stages: base30 text to stroke point arrays through jSignature, then to SVG
        /// markup, then parsed into an SvgDocument from its ASCII bytes. The document is rendered
        /// to a bitmap and saved as PNG into memory, and the returned Image is loaded back from
        /// that memory.
        /// </summary>
        private System.Drawing.Image GetSignaturePNG(string sigBase30)
        {
            jSignature.Tools.Base30Converter Base30Convert = new jSignature.Tools.Base30Converter();
            int[][][] ReconvertedSig = Base30Convert.GetData(sigBase30);

            string ConvertedSVGSig = jSignature.Tools.SVGConverter.ToSVG(ReconvertedSig);

            Svg.SvgDocument svgDocument;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.ASCII.GetBytes(ConvertedSVGSig)))
            {
                svgDocument = Svg.SvgDocument.Open<Svg.SvgDocument>(stream);
            }
            
            System.IO.MemoryStream streamImage = new System.IO.MemoryStream();
            svgDocument.Draw().Save(streamImage, System.Drawing.Imaging.ImageFormat.Png);
            // Rewinds the stream after Save so FromStream reads the PNG from its first byte. The
            // stream is left open because an Image loaded from a stream needs that stream for its
            // lifetime.
            streamImage.Position = 0;
            System.Drawing.Image pic = System.Drawing.Image.FromStream(streamImage);
            return pic;
        }
        /// <summary>
        /// Draws the measurement page header. As a side effect it replaces `this.transaction` with
        /// the transaction found by parsing `reference`. Most y positions subtract
        /// CORPSFont.Height, which moves the client block up by one body row from its base of 155
        /// or 160.
        /// </summary>
        private void EnteteMesure(PrintPageEventArgs ev)
        {
            System.Drawing.Graphics g = ev.Graphics;
            System.Drawing.Font CORPSFont = new System.Drawing.Font("Segoe UI", 10);
            System.Drawing.Font grasFont = new System.Drawing.Font("Segoe UI", 9);
            System.Drawing.Font smallGrasFont = new System.Drawing.Font("Segoe UI", 8);
            System.Drawing.SolidBrush s = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

            System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Black);
            this.transaction = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(
            System.Convert.ToInt32(this.reference), null, null);
            Comptabilite.Client cli = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(
            this.transaction.IdClient, null, null, true);

            // `tel` has one slot per phone. A type other than the four handled leaves its slot
            // null, and DrawString then prints nothing there. `bol` is passed by ref to the
            // formatter, but its value is not read afterwards.
            System.Collections.Generic.List<Comptabilite.Client.Telephone> lst =
            Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(cli.IdClient, null, null);
            string[] tel = new string[lst.Count];
            bool bol = false;
            for (int i = 0; i < lst.Count; i++)
            {
                switch (lst[i].TypeTelephone)
                {
                    case Entites.Parametre.TypeTelephone.fax:
                        tel[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(lst[i].Numero, ref bol);
                        break;
                    case Entites.Parametre.TypeTelephone.cellulaire:
                        tel[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lst[i].Numero, ref bol);
                        break;
                    case Entites.Parametre.TypeTelephone.telephone:
                        tel[i] = "Téléphone/Phone : " + Methodes.formatTelephone(lst[i].Numero, ref bol);
                        break;
                    case Entites.Parametre.TypeTelephone.pagette:
                        tel[i] = "Pagette/Pager : " + Methodes.formatTelephone(lst[i].Numero, ref bol);
                        break;
                }
            }

            g.DrawString("CLIENT", smallGrasFont, s, new Rectangle(30, (155 - CORPSFont.Height), 240, 
            smallGrasFont.Height));
            g.DrawString(cli.Prenom + " " + cli.Nom, smallGrasFont, s, new Rectangle(50, (160 + smallGrasFont.Height - CORPSFont.Height), 
            500, smallGrasFont.Height));
            g.DrawString(cli.Adresse + " " + cli.Ville + " (" + Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(cli.IdProvince, null, null) + "), " + cli.CodePostal, 
            smallGrasFont, s, new Rectangle(50, (160 + (smallGrasFont.Height * 2) - CORPSFont.Height), 
            400, smallGrasFont.Height * 2));
            // Prints at most the first two phone entries, in rows i + 4 of the small font. For
            // example, i = 0 gives y = 160 + 4 × small height − body height, converted to an int.
            for (int i = 0; i < (tel.Length); i++)
            {
                if (i > 1) { break; }
                g.DrawString(tel[i], smallGrasFont, s, new Rectangle(50, 
                Convert.ToInt32(160 + (smallGrasFont.GetHeight() * (i + 4)) - CORPSFont.Height), 
                340, smallGrasFont.Height));
            }

            g.DrawString("EXPÉDIÉ À / DELIVERED TO :", smallGrasFont, s,
            new Rectangle(420, (155 - CORPSFont.Height), 240,
            smallGrasFont.Height));
            // A non-blank first ship-to line prints all four ship-to lines, the fourth being two
            // rows tall. Otherwise "MÊME / SAME" says the shipping address matches the client
            // address.
            if (!string.IsNullOrWhiteSpace(transaction.ExpedieA1))
            {
                g.DrawString(transaction.ExpedieA1, smallGrasFont, s, new Rectangle(440, 
                (160 + smallGrasFont.Height - CORPSFont.Height), 380, smallGrasFont.Height));
                g.DrawString(transaction.ExpedieA2, smallGrasFont, s, new Rectangle(440, 
                (160 + (smallGrasFont.Height * 2) - CORPSFont.Height), 380, smallGrasFont.Height));
                g.DrawString(transaction.ExpedieA3, smallGrasFont, s, new Rectangle(440, 
                (160 + (smallGrasFont.Height * 3) - CORPSFont.Height), 380, smallGrasFont.Height));
                g.DrawString(transaction.ExpedieA4, smallGrasFont, s, new Rectangle(440, 
                (160 + (smallGrasFont.Height * 4) - CORPSFont.Height), 380, smallGrasFont.Height * 2));
            }
            else
            {
                g.DrawString("MÊME / SAME", smallGrasFont, s, 
                new Rectangle(440, (160 + smallGrasFont.Height - CORPSFont.Height), 
                400, smallGrasFont.Height));
            }

            // The rule at y 215 separates the address block from the comment, ending 30 px before
            // the right page edge.
            g.DrawLine(p, 25, 215, ev.PageBounds.Width - 30, 215);
            if (Langue.IsAnglais())
                g.DrawString("Comment : ", CORPSFont, s, new Rectangle(30, 220, 100, CORPSFont.Height));
            else
                g.DrawString("Commentaire : ", CORPSFont, s, new Rectangle(30, 220, 100, CORPSFont.Height));
            // The measurement comment gets a two-row box running to the page's right edge from x
            // 130.
            g.DrawString(MesureSurface.Commentaire, CORPSFont, s, new Rectangle(130, 220, 
            ev.PageBounds.Width - 130, CORPSFont.Height * 2));

            g.DrawString("LIGNE", grasFont, s, new Rectangle(20, 270, 80, 
            CORPSFont.Height));
            g.DrawString("LINE", grasFont, s, new Rectangle(20, 270 + CORPSFont.Height, 80, 
            CORPSFont.Height));
            g.DrawString("DESCRIPTION", grasFont, s,
            new Rectangle(70, 270, 100, CORPSFont.Height));
            g.DrawString("QTÉ", grasFont, s,
            new Rectangle(460, 270, 80, CORPSFont.Height));
            g.DrawString("QTY", grasFont, s, new Rectangle(460, 270 + CORPSFont.Height, 80, 
            CORPSFont.Height));
            g.DrawString("UM", grasFont, s, new Rectangle(490, 270, 80, CORPSFont.Height));
            g.DrawString("MESURE", grasFont, s,
            new Rectangle(530, 270, 100, CORPSFont.Height));
            g.DrawString("MEASURE", grasFont, s,
            new Rectangle(530, 270 + CORPSFont.Height, 100, CORPSFont.Height));
            g.DrawString("COÛT MAIN D'OEUVRE", grasFont, s,
            new Rectangle(930, 270, 200, CORPSFont.Height));
            g.DrawString("LABOUR COST", grasFont, s,
            new Rectangle(930, 270 + CORPSFont.Height, 200, CORPSFont.Height));
        }

        /// <summary>
        /// Called for each page. It draws entries of LstDtlMesure starting at index `compteur` from
        /// y 325, just below the headings. It stops by returning when the list is exhausted, or by
        /// setting ev.HasMorePages when the next entry does not fit or the bottom margin has been
        /// reached with entries still left.
        /// </summary>
        public void LstDetailMesure(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            System.Drawing.Graphics g = ev.Graphics;
            System.Drawing.Font CORPSFont = new System.Drawing.Font("Segoe UI", 8);
            System.Drawing.SolidBrush s = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Black);
            System.Drawing.StringFormat far = new System.Drawing.StringFormat();
            far.Alignment = StringAlignment.Far;
            int y = 325;
            while (!ev.HasMorePages)
            {
                if (compteur >= LstDtlMesure.Count)
                {
                    return;
                }
                Entites.MesuresSurface.Detail ligne = LstDtlMesure[compteur];
                Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(ligne.IdLigneTransaction,
                null, null, 0, null, null);
                // Conditions are sorted by the numeric value of their type, so they always print
                // in the same order. Each one later takes one row in the left column.
                System.Collections.Generic.List<Entites.MesuresSurface.Conditions> lstC = Entites.MesuresSurface.Conditions.GetLstConditionsParIdLigneTransac(
                ligne.IdLigneTransaction).OrderBy(c => Convert.ToInt32(c.TypeDeCondition)).ToList();
                // For the fit test, the extra height is counted as conditions beyond four. For
                // example, 6 conditions give j = 5 and f = 2, and fewer than four give 0.
                int j = lstC.Count - 1;

                int f = j - 3;
                if (f < 0)
                    f = 0;

                // The entry must fit its first two rows plus f extra rows above a bottom margin of
                // four body rows. If it does not, the page ends without advancing `compteur`, so
                // the same entry opens the next page.
                if (y + CORPSFont.Height * 2 + (CORPSFont.Height * f) > (ev.PageBounds.Height - (CORPSFont.Height * 4)) &&
                compteur < LstDtlMesure.Count)
                {
                    ev.HasMorePages = true;
                    return;
                }

                g.DrawString(dtlTransac.Ligne.ToString(), CORPSFont, s,
                new Rectangle(20, y, 30, CORPSFont.Height));
                g.DrawString(dtlTransac.Description, CORPSFont, s,
                new Rectangle(70, y, 370, CORPSFont.Height * 6));
                // A missing sold quantity prints as 0. The `far` format right-aligns it inside its
                // 55-wide cell.
                g.DrawString(Methodes.DecimalToString(dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : 0m), CORPSFont, s,
                new Rectangle(430, y, 55, CORPSFont.Height), far);
                string UM = string.Empty;
                // A null unit id is looked up as 0. When no unit matches, the cell stays empty.
                Entites.Mesure mu = Entites.Singleton.GetInstance.LstMesures.Find(
                mm => mm.Id == (dtlTransac.IdUniteMesure.HasValue ? dtlTransac.IdUniteMesure.Value : 0));
                if (mu != null) UM = mu.Code;
                g.DrawString(UM, CORPSFont, s,
                new Rectangle(490, y, 40, CORPSFont.Height));
                g.DrawLine(p, 530, y + CORPSFont.Height, 945, y + CORPSFont.Height);
                if (!string.IsNullOrWhiteSpace(ligne.Mesure))
                    g.DrawString(ligne.Mesure, CORPSFont, s,
                    new Rectangle(530, y, 415, CORPSFont.Height));

                // The labour-cost box starts one row above `y` and is two rows tall, so it frames
                // the entry's first row and the row above it.
                g.DrawRectangle(p, new Rectangle(950, y - CORPSFont.Height, 110, CORPSFont.Height * 2));
                // A zero planned amount leaves the box empty. Nonzero amounts use the "C" currency
                // format of the current culture.
                if (ligne.MtnInstallationPrevue != 0f)
                    g.DrawString(ligne.MtnInstallationPrevue.ToString("C"), CORPSFont, s,
                    new Rectangle(1010, y, 50, CORPSFont.Height), far);

                // Moves down two rows to the details row, where the Details label and its two
                // ruled lines sit on the right.
                y += CORPSFont.Height * 2;
                if (Langue.IsAnglais())
                    g.DrawString("Details : ", CORPSFont, s, new Rectangle(460, y, 80, CORPSFont.Height));
                else
                    g.DrawString("Détails : ", CORPSFont, s, new Rectangle(460, y, 80, CORPSFont.Height));
                g.DrawLine(p, 530, y + CORPSFont.Height, ev.PageBounds.Width - 30, y + CORPSFont.Height);
                g.DrawLine(p, 530, y + CORPSFont.Height * 3, ev.PageBounds.Width - 30, y + CORPSFont.Height * 3);
                if (!string.IsNullOrWhiteSpace(ligne.Details))
                    g.DrawString(ligne.Details, CORPSFont, s, new Rectangle(530, y, ev.PageBounds.Width - 530, CORPSFont.Height * 3));


                // Conditions restart at the details row on the left. Each one gets its name at x
                // 20 and an answer line from x 300 to 440 at the bottom of its row.
                j = 0;
                foreach (var i in lstC)
                {
                    string nom = string.Empty;
                    if (Langue.IsAnglais())
                        nom = i.NomAnglais;
                    else
                        nom = i.Nom;
                    g.DrawString(nom, CORPSFont, s, new Rectangle(20, y + (CORPSFont.Height * j), 280, CORPSFont.Height));
                    g.DrawLine(p, 300, y + (CORPSFont.Height * j) + CORPSFont.Height, 440, y + (CORPSFont.Height * j) + CORPSFont.Height);
                    j++;
                }

                // Here j equals the full condition count, so conditions beyond three add height.
                // For example, 5 conditions give f = 2, and the entry uses 2 + 6 + 2 = 10 rows in
                // all.
                f = j - 3;
                if (f < 0)
                    f = 0;
                y += (CORPSFont.Height * 6) + (CORPSFont.Height * f);

                // The index advances only after the entry is drawn. Leaving the loop through
                // HasMorePages on this line makes the next page resume with the following entry.
                compteur++;
                if (y >= (ev.PageBounds.Height - (CORPSFont.Height * 4)) && compteur < LstDtlMesure.Count)
                    ev.HasMorePages = true;
            }



        }
    }
}
