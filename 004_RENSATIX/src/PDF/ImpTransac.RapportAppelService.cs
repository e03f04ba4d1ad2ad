/*
 * Renders a bilingual service-call report onto Syncfusion PDF pages as two methods of the same
 * partial class. EnteteRapportAppelService draws the top of one page: the title, company name,
 * page number, print date, the selected date range, status and filters, and a blue column-header
 * band. LstDetailRapportAppelService then draws rows from lstAppelService under that band,
 * starting at the entry indexed by the compteur field. It stops at the bottom margin and sets
 * hasMorePage, so the next page resumes at the first row that did not fit. The header's column x
 * positions (2, 55, 150, 470, 610, 745) must stay aligned with the x positions used for each
 * detail row.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using System;
using MySqlConnector;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using WELMEVEX;

namespace RENSATIX.PDF
{
    internal partial class ImpTransac
    {
        /// <summary>
        /// Draws the page header. A du or au equal to DateTime(1,1,1) is read as an open bound, and
        /// blank client, fs or fournisseur strings are left off the page.
        /// </summary>
        private void EnteteRapportAppelService(PdfPage page, DateTime du, DateTime au, string client, string fs, string fournisseur, ImpRapport.StatutAppelService statut, object typeAppel)
        {
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont titreFont = new PdfStandardFont(PdfFontFamily.Helvetica, 16);
            PdfStandardFont textFont = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
            PdfStandardFont textFont2 = new PdfStandardFont(PdfFontFamily.Helvetica, 9);
            PdfStandardFont textFontItalique = new PdfStandardFont(PdfFontFamily.Helvetica, 9, PdfFontStyle.Italic);

            PdfSolidBrush noir = new PdfSolidBrush(Color.Black);
            PdfSolidBrush bleu = new PdfSolidBrush(Color.SteelBlue);
            PdfSolidBrush blanc = new PdfSolidBrush(Color.White);

            PdfStringFormat centre = new PdfStringFormat();
            centre.Alignment = PdfTextAlignment.Center;

            PdfStringFormat droit = new PdfStringFormat();
            droit.Alignment = PdfTextAlignment.Right;

            if (Langue.IsAnglais())
            {
                graphics.DrawString("Service calls report", titreFont, noir, new RectangleF(0, 10, page.Size.Width, titreFont.Height), centre);
            }
            else
            {
                graphics.DrawString("Rapport des appels de service", titreFont, noir, new RectangleF(0, 10, page.Size.Width, titreFont.Height), centre);
            }

            // The company name is drawn at the left margin, on the same line as the centred date
            // range.
            Entites.Parametre.InfoCompagnie compagnie = new Entites.Parametre.InfoCompagnie(null, null, true);
            graphics.DrawString(compagnie.Nom, textFont, noir, new RectangleF(10, 40, page.Size.Width, textFont.Height));

            // this.page is the class field holding the page number, not the PdfPage parameter,
            // which has the same name and hides it.
            graphics.DrawString("Page : " + this.page.ToString(), textFontItalique, noir, new RectangleF(10, 40 + textFont.Height, 60, textFontItalique.Height));
            if (Langue.IsAnglais())
            {
                graphics.DrawString("Printed : " + DateTime.Now.ToLongDateString(), textFontItalique, noir, new RectangleF(80, 40 + textFont.Height, 200, textFontItalique.Height));
            }
            else
            {
                graphics.DrawString("Imprimé le : " + DateTime.Now.ToLongDateString(), textFontItalique, noir, new RectangleF(80, 40 + textFont.Height, 200, textFontItalique.Height));
            }

            // Builds the range text from the bounds that are set. If both are set it reads "From X
            // to Y", if only au is set it reads "... to Y", if only du is set it reads "From X to
            // ...", and if neither is set it stays empty and nothing is drawn.
            string dates = string.Empty;
            if (du.Date != new DateTime(1, 1, 1).Date)
            {
                if (Langue.IsAnglais())
                {
                    dates = "From " + du.ToLongDateString() + " ";
                }
                else
                {
                    dates = "Du " + du.ToLongDateString() + " ";
                }
            }
            // At this point dates is non-empty exactly when du was set, so these three branches
            // cover the three cases where at least one bound exists.
            if (au.Date != new DateTime(1, 1, 1).Date && !string.IsNullOrWhiteSpace(dates))
            {
                if (Langue.IsAnglais())
                {
                    dates = dates + "to " + au.ToLongDateString();
                }
                else
                {
                    dates = dates + "au " + au.ToLongDateString();
                }
            }
            else if (au.Date != new DateTime(1, 1, 1).Date && string.IsNullOrWhiteSpace(dates))
            {
                if (Langue.IsAnglais())
                {
                    dates = "... to " + au.ToLongDateString();
                }
                else
                {
                    dates = "... au " + au.ToLongDateString();
                }
            }
            else if (au.Date == new DateTime(1, 1, 1).Date && !string.IsNullOrWhiteSpace(dates))
            {
                if (Langue.IsAnglais())
                {
                    dates += "to ...";
                }
                else
                {
                    dates += "au ...";
                }
            }
            if (!string.IsNullOrWhiteSpace(dates))
            {
                graphics.DrawString(dates, textFont, noir, new RectangleF(0, 40, page.Size.Width, textFont.Height), centre);
            }

            // The status goes on the line just below the date range. A value outside the four
            // listed cases draws no status line.
            switch (statut)
            {
                case ImpRapport.StatutAppelService.EnAttente:
                    {
                        if (Langue.IsAnglais())
                        {
                            graphics.DrawString("Status : Pending", textFont, noir, new RectangleF(0, 40 + textFont.Height, page.Size.Width, textFont.Height), centre);
                        }
                        else
                        {
                            graphics.DrawString("Statut : En attente", textFont, noir, new RectangleF(0, 40 + textFont.Height, page.Size.Width, textFont.Height), centre);
                        }
                        break;
                    }
                case ImpRapport.StatutAppelService.Ferme:
                    {
                        if (Langue.IsAnglais())
                        {
                            graphics.DrawString("Status : Close", textFont, noir, new RectangleF(0, 40 + textFont.Height, page.Size.Width, textFont.Height), centre);
                        }
                        else
                        {
                            graphics.DrawString("Statut : Fermer", textFont, noir, new RectangleF(0, 40 + textFont.Height, page.Size.Width, textFont.Height), centre);
                        }
                        break;
                    }
                case ImpRapport.StatutAppelService.Ouvert:
                    {
                        if (Langue.IsAnglais())
                        {
                            graphics.DrawString("Status : Open", textFont, noir, new RectangleF(0, 40 + textFont.Height, page.Size.Width, textFont.Height), centre);
                        }
                        else
                        {
                            graphics.DrawString("Statut : Ouvert", textFont, noir, new RectangleF(0, 40 + textFont.Height, page.Size.Width, textFont.Height), centre);
                        }
                        break;
                    }
                case ImpRapport.StatutAppelService.Tous:
                    {
                        if (Langue.IsAnglais())
                        {
                            graphics.DrawString("Status : All", textFont, noir, new RectangleF(0, 40 + textFont.Height, page.Size.Width, textFont.Height), centre);
                        }
                        else
                        {
                            graphics.DrawString("Statut : Tous", textFont, noir, new RectangleF(0, 40 + textFont.Height, page.Size.Width, textFont.Height), centre);
                        }
                        break;
                    }
            }

            // ajout counts the filter labels already drawn. Each new label is placed one text line
            // higher than the previous one. For example, with client and fs both given, client
            // sits at 40 + h and fs at 40, where h is textFont.Height.
            int ajout = 0;
            if (!string.IsNullOrWhiteSpace(client))
            {
                graphics.DrawString(client, textFont, noir, new RectangleF(0, 40 + textFont.Height, page.Size.Width - 10, textFont.Height), droit);
                ajout++;
            }
            if (!string.IsNullOrWhiteSpace(fs))
            {
                graphics.DrawString(fs, textFont, noir, new RectangleF(0, 40 + textFont.Height - textFont.Height * ajout, page.Size.Width - 10, textFont.Height), droit);
                ajout++;
            }
            if (!string.IsNullOrWhiteSpace(fournisseur))
            {
                graphics.DrawString(fournisseur, textFont, noir, new RectangleF(0, 40 + textFont.Height - textFont.Height * ajout, page.Size.Width - 10, textFont.Height), droit);
                ajout++;
            }
            // GetType() is compared for an exact match, so a call type is printed only when
            // typeAppel is exactly Entites.TypeEntite, not a subclass or any other object.
            if (typeAppel.GetType() == typeof(Entites.TypeEntite))
            {
                if (Langue.IsAnglais())
                {
                    graphics.DrawString(((Entites.TypeEntite)typeAppel).DescriptionAn, textFont, noir, new RectangleF(0, 40 + textFont.Height - textFont.Height * ajout, page.Size.Width - 10, textFont.Height), droit);
                    ajout++;
                }
                else
                {
                    graphics.DrawString(((Entites.TypeEntite)typeAppel).DescriptionFr, textFont, noir, new RectangleF(0, 40 + textFont.Height - textFont.Height * ajout, page.Size.Width - 10, textFont.Height), droit);
                    ajout++;
                }
            }

            // The band runs from y 65 to 95, and the detail rows start at y 100, just below it.
            // Each column title is drawn in white on two lines, French above English.
            graphics.DrawRectangle(bleu, new RectangleF(0, 65, page.Size.Width, 30));

            graphics.DrawString("NUMÉRO", textFont2, blanc, new RectangleF(2, 70, 60, textFont2.Height));
            graphics.DrawString("NUMBER", textFont2, blanc, new RectangleF(2, 70 + textFont2.Height, 60, textFont2.Height));

            graphics.DrawString("DATE OUVERTURE", textFont2, blanc, new RectangleF(55, 70, 200, textFont2.Height));
            graphics.DrawString("STARTING DATE", textFont2, blanc, new RectangleF(55, 70 + textFont2.Height, 200, textFont2.Height));

            graphics.DrawString("CLIENT/ADRESSE", textFont2, blanc, new RectangleF(150, 70, 200, textFont2.Height));
            graphics.DrawString("CUSTOMER/ADDRESS", textFont2, blanc, new RectangleF(150, 70 + textFont2.Height, 200, textFont2.Height));

            graphics.DrawString("FOURN. DE SERVICE", textFont2, blanc, new RectangleF(470, 70, 200, textFont2.Height));
            graphics.DrawString("SERVICE PROVIDER", textFont2, blanc, new RectangleF(470, 70 + textFont2.Height, 200, textFont2.Height));

            graphics.DrawString("FOURNISSEUR", textFont2, blanc, new RectangleF(610, 70, 200, textFont2.Height));
            graphics.DrawString("SUPPLIER", textFont2, blanc, new RectangleF(610, 70 + textFont2.Height, 200, textFont2.Height));

            graphics.DrawString("STATUT", textFont2, blanc, new RectangleF(745, 70, 60, textFont2.Height));
            graphics.DrawString("STATUS", textFont2, blanc, new RectangleF(745, 70 + textFont2.Height, 60, textFont2.Height));
        }

        /// <summary>
        /// Draws as many service calls as fit on this page and advances compteur past each row
        /// drawn. hasMorePage must be false on entry, otherwise no row is drawn.
        /// </summary>
        private void LstDetailRapportAppelService(PdfPage page)
        {
            PdfGraphics graphics = page.Graphics;
            PdfStandardFont textFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8, PdfFontStyle.Bold);
            PdfStandardFont infoFont = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
            PdfSolidBrush noir = new PdfSolidBrush(Color.Black);
            PdfSolidBrush jaune = new PdfSolidBrush(Color.LightGray);

            // Rows start just under the header band drawn by EnteteRapportAppelService.
            float position = 100;
            while (!hasMorePage)
            {
                // When every call has been drawn, the method returns with hasMorePage still false,
                // so no further page is requested.
                if (compteur >= lstAppelService.Count)
                    break;

                RENSATIX.Entites.AppelService entite = lstAppelService[compteur];

                // The description goes on its own block two lines below the row's top, across the
                // full page width, under the column values.
                RectangleF positiontemporaire = new RectangleF(2, position + textFont.Height * 2, page.Size.Width, textFont.Height);
                SizeF tailleDetail = textFont.MeasureString(entite.description);

                // Estimates how many wrapped lines the description needs by taking one usable
                // width off the measured width at a time. For example, a description 2.5 times the
                // usable width loops twice and gets a block three lines high.
                while (tailleDetail.Width > page.Size.Width - 2)
                {
                    positiontemporaire.Height = positiontemporaire.Height + textFont.Height;
                    tailleDetail.Width = tailleDetail.Width - (page.Size.Width - 2);
                }
                // If the row would cross the 20-point bottom margin, it is not drawn and compteur
                // is not advanced, so the same call is drawn first on the next page.
                if (position + infoFont.Height * 2 + positiontemporaire.Height >= page.Size.Height - 20)
                {
                    hasMorePage = true;
                    break;
                }

                // Every other row, by odd compteur, is shaded. The shading covers the three info
                // lines plus the description block.
                if (compteur % 2 > 0)
                    graphics.DrawRectangle(jaune, new RectangleF(0, position, page.Size.Width, infoFont.Height * 3 + positiontemporaire.Height));

                graphics.DrawString(entite.numero.ToString(), infoFont, noir, new RectangleF(2, position, 50, infoFont.Height));

                graphics.DrawString(entite.dateOuverture.ToShortDateString(), infoFont, noir, new RectangleF(55, position, 65, infoFont.Height));

                // A company client shows only its Nom. Any other client type shows Prenom and Nom.
                // If no client is found, the text starts directly with " / ".
                string client = string.Empty;
                RENSATIX.Comptabilite.Client clientEntite = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(entite.client, null, null);
                if (clientEntite != null)
                {
                    if (clientEntite.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie)
                        client = clientEntite.Nom.Trim();
                    else
                        client = (clientEntite.Prenom + " " + clientEntite.Nom).Trim();
                }
                // The delivery name and the three address lines are joined with spaces and
                // trimmed, so empty address parts leave no spaces at the ends.
                client += " / " + (entite.livraisonNom + " " + entite.livraisonAdresse1 + " " + entite.livraisonAdresse2 + " " + entite.livraisonAdresse3).Trim();
                graphics.DrawString(client, infoFont, noir, new RectangleF(150, position, 315, infoFont.Height));

                // The service provider is looked up by id, while the supplier below is looked up
                // by number. The service provider shows NomAffichage when it is not blank, and Nom
                // otherwise.
                RENSATIX.Comptabilite.Fournisseur fournisseurServiceEntite = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(entite.fournisseurService, false, null, null);
                if (fournisseurServiceEntite != null)
                    graphics.DrawString(!string.IsNullOrWhiteSpace(fournisseurServiceEntite.NomAffichage) ? fournisseurServiceEntite.NomAffichage : fournisseurServiceEntite.Nom, infoFont, noir, new RectangleF(470, position, 140, infoFont.Height));

                RENSATIX.Comptabilite.Fournisseur fournisseurEntite = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(entite.fournisseur, null, null, 0, null, null);
                if (fournisseurEntite != null)
                    graphics.DrawString(fournisseurEntite.Nom, infoFont, noir, new RectangleF(610, position, 135, infoFont.Height));

                // Tous has no case here, so a row whose status is not one of the three listed
                // values leaves the status column empty.
                switch ((ImpRapport.StatutAppelService)entite.statut)
                {
                    case ImpRapport.StatutAppelService.EnAttente:
                        {
                            if (Langue.IsAnglais())
                            {
                                graphics.DrawString("Pending", infoFont, noir, new RectangleF(745, position, 100, infoFont.Height));
                            }
                            else
                            {
                                graphics.DrawString("En attente", infoFont, noir, new RectangleF(745, position, 100, infoFont.Height));
                            }
                            break;
                        }
                    case ImpRapport.StatutAppelService.Ferme:
                        {
                            if (Langue.IsAnglais())
                            {
                                graphics.DrawString("Close", infoFont, noir, new RectangleF(745, position, 100, infoFont.Height));
                            }
                            else
                            {
                                graphics.DrawString("Fermer", infoFont, noir, new RectangleF(745, position, 100, infoFont.Height));
                            }
                            break;
                        }
                    case ImpRapport.StatutAppelService.Ouvert:
                        {
                            if (Langue.IsAnglais())
                            {
                                graphics.DrawString("Open", infoFont, noir, new RectangleF(745, position, 100, infoFont.Height));
                            }
                            else
                            {
                                graphics.DrawString("Ouvert", infoFont, noir, new RectangleF(745, position, 100, infoFont.Height));
                            }
                            break;
                        }
                }

                graphics.DrawString(entite.description, textFont, noir, positiontemporaire);

                // compteur is advanced only after the whole row is drawn, so it always points at
                // the next call still to print.
                compteur++;

                // The next row starts after three info lines plus the description block. This is
                // the same height used for the shading.
                position = position + positiontemporaire.Height + infoFont.Height * 3;
                // If the cursor is already past the margin but calls remain, the next page is
                // requested here instead of on the next loop pass. When no calls remain,
                // hasMorePage stays false.
                if (position >= page.Size.Height - 20 && compteur < lstAppelService.Count)
                {
                    hasMorePage = true;
                    break;
                }
            }
        }
    }
}
