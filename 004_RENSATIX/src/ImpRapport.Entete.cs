/*
 * Draws the page header of a printed report onto a Graphics surface: a framed title box with a
 * gray drop shadow, the company or branch name, the print date and page number, a title chosen by
 * the report type, and a gradient band below the header rows. The four purchase-type reports
 * (purchases by supplier, category or product, and transport provision by supplier) use a
 * different layout: no frame, a left margin of 50, a branch label instead of the company name, one
 * line per active filter, and the date and page in a right-hand column. Entete writes largeur,
 * basDePage and leCentre on the instance on every call, so those values follow the current visible
 * area. Text comes either from Langue.GetChaine resource keys or from inline English/French pairs
 * picked with Langue.IsAnglais.
 */
using DevExpress.XtraReports.UI;
using Microsoft.Identity.Client;
using RENSATIX;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.VirtualMode;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Printing;
using Printing = System.Drawing.Printing;
using Rectangle = System.Drawing.Rectangle;
using System;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class ImpRapport : System.Drawing.Printing.PrintDocument
    {
        /// <summary>
        /// Draws the whole header for the current page. The width parameter is the span used to
        /// centre titles and to place the right-hand column of purchase reports, while largeur,
        /// derived from ZoneVisible, bounds the frame lines. For example, with width 850 the
        /// purchase-report date box starts at x 600 and is 200 wide.
        /// </summary>
        public void Entete(Graphics graph, int width)
        {
            // The regular 9-point face is used for all secondary header text, and its Height is
            // the row step for every stacked line: 52, 52 + H, 52 + 2H, and so on.
            Font polTitre = new Font("Times New Roman", 9);
            // The bold face is used only for the report titles drawn by the switch below.
            Font polBold = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush pinceau = new SolidBrush(Color.Black);
            // The light gray brush fills the thin vertical bar at the left edge beside the
            // company, date and page rows.
            SolidBrush pinceauGris = new SolidBrush(Color.LightGray);

            Pen trait = new Pen(Color.Black);
            // The gray pen is 5 wide, so the lines drawn 3 px outside the black frame show as a
            // visible shadow on the right and bottom edges.
            Pen traitGris = new Pen(Color.LightGray, 5);

            // This is the localised label for the current format. Only the invoice-list title uses
            // it, in the right-hand text "report + format".
            string typeFormat = Langue.GetChaine(formatRapport.ToString());


            // This is the top y of the title frame. Every title is drawn 7 px below it, at y 17,
            // inside the 30 px high box.
            float hauteurLigneTitre = 10;
            int largeurDuTexte;
            string TexteTitre = "";
            // It is set after the switch from formatRapport and the report type, and it becomes
            // the height of the gradient band.
            int hauteurSommaireEtCentre = 0;
            // A fixed x of 400 serves as the centre for the four titles that are centred by
            // measurement (evaluationInventaire, MAJVentes, Requisition, AppelService) rather than
            // with a StringFormat.
            leCentre = 400;

            // The usable width is the visible width minus 10 px. For example, a visible width of
            // 800 gives largeur 790, so the frame runs from x 1 to 790 and the right shadow sits
            // at 792.
            largeur = (int)ZoneVisible(graph).Width - 10;
            // This keeps 80 px free at the bottom of the visible area. For example, a visible
            // height of 1050 gives basDePage 970.
            basDePage = (int)ZoneVisible(graph).Height - 80;

            // The default left margin is 6. The purchase-type reports move their left column to
            // 50, and that column holds the branch label and the filter lines.
            int gaucheCoordonne = 6;

            if (type == Rapport.rapportAchatsParFourn || type == Rapport.rapportAchatsParCategorie ||
                type == Rapport.rapportAchatsParProduit || type == Rapport.rapportProvisionTransportParFourn)
                gaucheCoordonne = 50;

            //ligne titre
            StringFormat centrer = new StringFormat();
            // Centre alignment applies within each rectangle. Titles use rectangles from 0 to
            // width, so they centre on the full width passed in, not on largeur.
            centrer.Alignment = StringAlignment.Center;
            // The frame is drawn only for non-purchase reports. The black box spans y 10 to 40
            // from x 1 to largeur, and the gray lines at +33 and largeur + 2, offset 3 px, form a
            // shadow on the bottom and right.
            if ((type != Rapport.rapportAchatsParFourn && 
                type != Rapport.rapportAchatsParCategorie && 
                type != Rapport.rapportAchatsParProduit) &&
                type != Rapport.rapportProvisionTransportParFourn)
            {
                //ligne frame
                graph.DrawLine(trait, 1, (int)hauteurLigneTitre, largeur, (int)hauteurLigneTitre);

                //ligne gris
                graph.DrawLine(traitGris, 3, (int)hauteurLigneTitre + 33, largeur, (int)hauteurLigneTitre + 33);

                //ligne frame
                graph.DrawLine(trait, 1, (int)hauteurLigneTitre + 30, largeur, (int)hauteurLigneTitre + 30);

                //horizontal Gauche
                graph.DrawLine(trait, 1, (int)hauteurLigneTitre, 1, (int)hauteurLigneTitre + 30);

                //ligne gris droite
                graph.DrawLine(traitGris, largeur + 2, (int)hauteurLigneTitre + 3, largeur + 2, (int)hauteurLigneTitre + 36);

                //horizontal Droite
                graph.DrawLine(trait, largeur, (int)hauteurLigneTitre, largeur, (int)hauteurLigneTitre + 30);

                // The gray bar starts at y 55 and is three text rows plus 20 high, so it runs
                // alongside the name, date and page lines. For example, if Height is 14 the bar is
                // 62 px tall.
                graph.FillRectangle(pinceauGris, new Rectangle(1, 55, 6, (polTitre.Height * 3) + 20));
            }

            //entete des informations sur la compagnie
            string xtra = "";
            // MAJVentes and the purchase-type reports show a branch label in this position. Every
            // other report shows the company name.
            if(type != Rapport.MAJVentes && type != Rapport.rapportAchatsParFourn && 
                type != Rapport.rapportAchatsParCategorie && type != Rapport.rapportAchatsParProduit && 
                type != Rapport.rapportProvisionTransportParFourn)
            {
                // The company info is built with two null arguments, and only its Nom is drawn, in
                // a 180 px wide box at y 52.
                InfoCompagnie info = new InfoCompagnie(null, null);

                graph.DrawString(info.Nom, polTitre, pinceau, new Rectangle(gaucheCoordonne, 52, 180, polTitre.Height));
            }
            else
            {
                // When idSucc is positive, the branch name is looked up and upper-cased. A zero or
                // negative idSucc shows the all-branches text instead, in a wider 300 px box.
                if (idSucc > 0) xtra = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(idSucc).ToUpper();
                else xtra = Langue.IsAnglais() ? "EVERY BRANCHES" : "TOUTES LES SUCCURSALES";
                graph.DrawString(xtra, polTitre, pinceau, new Rectangle(gaucheCoordonne, 52, 300, polTitre.Height));
            }

            // The purchase-type reports list their active filters under the branch label, one row
            // each.
            if (type == Rapport.rapportAchatsParFourn || type == Rapport.rapportAchatsParCategorie ||
                type == Rapport.rapportAchatsParProduit || type == Rapport.rapportProvisionTransportParFourn)
            {
                // The labels default to English and are replaced by French ones when the language
                // is not English.
                string rechercheFournisseur = "Supplier : ";
                string rechercheCategorie = "Category : ";
                string rechercheProduit = "Product : ";

                if (!Langue.IsAnglais())
                {
                    rechercheFournisseur = "Fournisseur : ";
                    rechercheCategorie = "Catégorie : ";
                    rechercheProduit = "Produit : ";
                }
                // The filter lines start one row below the branch label, and only a filter that is
                // drawn advances the position, so absent filters leave no gap. For example, with a
                // supplier and a product but no category, the supplier goes at 52 + H and the
                // product at 52 + 2H.
                int dessinPosition = 52 + polTitre.Height; ;
                if (idFournisseur != 0)
                {
                    // If no supplier is found for the id, the label is still drawn, followed by an
                    // empty name.
                    Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFournisseur);

                    graph.DrawString(rechercheFournisseur + (fournisseur != null ? fournisseur.Nom : string.Empty), polTitre, pinceau, new Rectangle(gaucheCoordonne, dessinPosition, 300, polTitre.Height));

                    dessinPosition += polTitre.Height;
                }

                if (idCategorie != 0)
                {
                    // The category is searched in the cached category list held by Singleton, not
                    // in the database. When it is not found, nothing is drawn and the position
                    // does not advance.
                    Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == idCategorie);
                    if (categorie != null)
                    {
                        // The description language follows the current interface language,
                        // matching the label chosen above.
                        if (Langue.IsAnglais())
                            graph.DrawString(rechercheCategorie + categorie.DescriptionAn, polTitre, pinceau, new Rectangle(gaucheCoordonne, dessinPosition, 300, polTitre.Height));
                        else
                            graph.DrawString(rechercheCategorie + categorie.DescriptionFr, polTitre, pinceau, new Rectangle(gaucheCoordonne, dessinPosition, 300, polTitre.Height));

                        dessinPosition += polTitre.Height;
                    }
                }

                if (idProduit != 0)
                {
                    // The product description is fetched from the database for each header drawn.
                    graph.DrawString(rechercheProduit + Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit).Description, polTitre, pinceau, new Rectangle(gaucheCoordonne, dessinPosition, 300, polTitre.Height));
                    dessinPosition += polTitre.Height;
                }
            }

            //Ligne de l'entete
            if (type != Rapport.rapportAchatsParFourn && type != Rapport.rapportAchatsParCategorie && 
                type != Rapport.rapportAchatsParProduit && 
                type != Rapport.rapportProvisionTransportParFourn)
            {
                // For the standard layout, the date and page sit in the left column under the
                // company name, at rows 52 + H and 52 + 2H. The date uses the pattern "d MMMM
                // yyyy", so the month name follows the current culture before it is upper-cased.
                graph.DrawString(Langue.GetChaine("impImprimeLe") + " " + DateTime.Now.ToString("d MMMM yyyy").ToUpper(), polTitre, pinceau, new Rectangle(6, 52 + polTitre.Height, 280, polTitre.Height));

                // The number shown comes from the instance field page, which Entete only reads.
                graph.DrawString("PAGE : " + page.ToString(), polTitre, pinceau, new Rectangle(6, 52 + (polTitre.Height * 2), 90, polTitre.Height));
            }
            else
            {
                // The purchase-type reports move the date and page to a right-hand column at width
                // - 250, at rows 52 and 52 + H, so they do not overlap the filter lines in the
                // left column.
                graph.DrawString(Langue.GetChaine("impImprimeLe") + " " + DateTime.Now.ToString("d MMMM yyyy").ToUpper(), polTitre, pinceau, new Rectangle(width - 250, 52, 200, polTitre.Height));
                graph.DrawString("PAGE : " + page.ToString(), polTitre, pinceau, new Rectangle(width - 250, 52 + polTitre.Height, 200, polTitre.Height));
            }
            // Each report type gets its own title, drawn at y 17 inside the frame. A type with no
            // case here gets no title, but the rest of the header is still drawn.
            switch (type)
            {

                case Rapport.qteMinimale:
                    {
                        graph.DrawString(Langue.GetChaine("impQuantiteMinimale").ToUpper(), polBold, pinceau,
                            new System.Drawing.Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                    }
                    break;
                case Rapport.listeFactures:
                    {

                        xtra = Langue.GetChaine("ToutesSuccursales");

                        if (idSucc > 0)
                            xtra = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(idSucc);

                        // The invoice list draws two labels: the centred title, and a
                        // right-aligned "report + format" text at row 52.
                        graph.DrawString(Langue.GetChaine("impListeFacture").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                        TexteTitre = Langue.GetChaine("impRapport") + " " + typeFormat.ToUpper();
                        largeurDuTexte = largeurTexte(TexteTitre, polTitre, graph);
                        // This text is right-aligned by hand against x 800. For example, a
                        // measured text width of 120 gives a box from 680 to 800.
                        graph.DrawString(TexteTitre, polTitre, pinceau, new Rectangle(800 - largeurDuTexte, 52, largeurDuTexte, polTitre.Height));


                    }
                    break;
                case Rapport.journalVentes:
                    {
                        // The sales journal defaults to the localised all-branches text and uses
                        // the branch name when idSucc is positive.
                        xtra = Langue.GetChaine("ToutesSuccursales");

                        if (idSucc > 0)
                            xtra = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(idSucc);

                        graph.DrawString(Langue.GetChaine("impJournalVente").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                        largeurDuTexte = largeurTexte(xtra, polTitre, graph);
                        // The branch text is right-aligned against largeur rather than 800. For
                        // example, with largeur 790 and a text width of 150 it starts at x 640, on
                        // the same row as the company name.
                        graph.DrawString(xtra, polTitre, pinceau, new Rectangle(largeur - largeurDuTexte, 52, largeurDuTexte, polTitre.Height));

                    }
                    break;
                case Rapport.listeEncaissements:
                    {
                        graph.DrawString(Langue.GetChaine("impJournalEncaissement").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                    }
                    break;
                case Rapport.listeTransactionsPoseur:
                    {
                        // This title uses an inline bilingual pair rather than a resource key, and
                        // it is upper-cased in both languages.
                        graph.DrawString(Langue.IsAnglais() ? "list of paid installations".ToUpper() : "liste des installations payées".ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                    }
                    break;
                case Rapport.statistiqueVente:
                    {
                        graph.DrawString(Langue.GetChaine("impRapportVente").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                    }
                    break;
                case Rapport.statsVenteParCategorie:
                    {
                        graph.DrawString(Langue.GetChaine("impVenteParCategorie").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                    }
                    break;
                case Rapport.commissions:
                    {
                        graph.DrawString(Langue.GetChaine("impCommissions").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                    }
                    break;
                case Rapport.statsVenteParBatiment:
                    {
                        graph.DrawString(Langue.GetChaine("impVenteParBatiment").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;
                case Rapport.statsVenteParProduit:
                    {
                        graph.DrawString(Langue.GetChaine("impVenteParProduit").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;

                case Rapport.venteDuJour:
                    {
                        graph.DrawString(Langue.GetChaine("impVenteJour").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;
                case Rapport.mouvementInv:
                    {
                        graph.DrawString(Langue.GetChaine("impRoulement").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;
                case Rapport.reserve:
                    {
                        graph.DrawString(Langue.GetChaine("impProduitEnReserve").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;
                case Rapport.transport:
                    {
                        graph.DrawString(Langue.GetChaine("EntentesTransport").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;
                case Rapport.historiqueFacture:
                    {
                        graph.DrawString(Langue.GetChaine("impHistoriqueFacture").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;
                case Rapport.listeDesTransactions:
                    {
                        graph.DrawString(Langue.GetChaine("impListeTransaction").ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                    }
                    break;
                case Rapport.Horaire:
                    {
                        graph.DrawString(Langue.IsAnglais() ? "SCHEDULE" : "HORAIRE", polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                    }
                    break;

                case Rapport.evaluationInventaire:
                    {
                        // The title includes DateEvaluation in short-date form. It is measured in
                        // bold so that it can be centred on leCentre: the box starts at 400 minus
                        // half the width and is fixed at 400 wide. For example, a text width of
                        // 240 gives x 280.
                        largeurDuTexte = largeurTexte((Langue.GetChaine("impEvaluationInventaireAu") + " " + DateEvaluation.ToShortDateString()).ToUpper(), polBold, graph);
                        graph.DrawString((Langue.GetChaine("impEvaluationInventaireAu") + " " + DateEvaluation.ToShortDateString()).ToUpper(), polBold, pinceau,
                              new Rectangle(leCentre - (largeurDuTexte / 2), (int)hauteurLigneTitre + 7, 400, polBold.Height));
                    }
                    break;

                case Rapport.MAJVentes:
                    {
                        // MAJVentes uses the same measured centring on leCentre as the evaluation
                        // title, without a date.
                        largeurDuTexte = largeurTexte(Langue.GetChaine("impMAJVente").ToUpper(), polBold, graph);
                        graph.DrawString(Langue.GetChaine("impMAJVente").ToUpper(), polBold, pinceau,
                            new Rectangle(leCentre - (largeurDuTexte / 2), (int)hauteurLigneTitre + 7, 400, polBold.Height));
                    }
                    break;

                case Rapport.Requisition:
                    {
                        // The requisition journal is centred the same way, and the band height for
                        // this type is overridden further down.
                        largeurDuTexte = largeurTexte(Langue.GetChaine("impJournalRequisition").ToUpper(), polBold, graph);
                        graph.DrawString(Langue.GetChaine("impJournalRequisition").ToUpper(), polBold, pinceau,
                              new Rectangle(leCentre - (largeurDuTexte / 2), (int)hauteurLigneTitre + 7, 400, polBold.Height));
                    }
                    break;

                case Rapport.AppelService:
                    {
                        // The service-call journal is also centred on leCentre, and its band
                        // height is fixed further down.
                        largeurDuTexte = largeurTexte(Langue.GetChaine("impJournalAS").ToUpper(), polBold, graph);
                        graph.DrawString(Langue.GetChaine("impJournalAS").ToUpper(), polBold, pinceau,
                              new Rectangle(leCentre - (largeurDuTexte / 2), (int)hauteurLigneTitre + 7, 400, polBold.Height));
                    }
                    break;

                case Rapport.balanceCaisse:
                    {
                        // The cash balance title takes its branch from balance.NumeroSuccursale
                        // rather than idSucc, so it always names a branch. It is upper-cased and
                        // appended after a dash.
                        graph.DrawString((Langue.IsAnglais() ? "CASH BALANCE" : "BALANCE DE CAISSE") + " - " + Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(balance.NumeroSuccursale).ToUpper(), polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;
                case Rapport.evaluationInvParStock:
                    {
                        graph.DrawString(Langue.IsAnglais() ? "INVENTORY EVALUATION BY STOCK" : "ÉVALUATION DE L'INVENTAIRE PAR STOCK", polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                        // The branch line appears only when idSucc is positive and the branch
                        // exists in the cached LstSuccursales. Otherwise only the title is drawn.
                        if (idSucc > 0)
                        {
                            Succursale succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc);

                            if (succursale != null)
                            {
                                // Far alignment pushes the branch text to the right end of the 0
                                // to largeur span at y 50, just above the company-name row.
                                StringFormat droite = new StringFormat();
                                droite.Alignment = StringAlignment.Far;
                                graph.DrawString((Langue.IsAnglais() ? "Branch : " : "Succursale : ") + succursale.nom, polBold, pinceau,
                                    new Rectangle(0, 50, largeur, polBold.Height), droite);
                            }
                        }
                    }
                    break;
                case Rapport.evaluationInvParCategorie:
                    {
                        graph.DrawString(Langue.IsAnglais() ? "INVENTORY EVALUATION BY CATEGORY" : "ÉVALUATION DE L'INVENTAIRE PAR CATÉGORIE", polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                        if (idSucc > 0)
                        {
                            // This is the same branch lookup and right-aligned line as for the
                            // evaluation by stock.
                            Succursale succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc);

                            if (succursale != null)
                            {
                                StringFormat droite = new StringFormat();
                                droite.Alignment = StringAlignment.Far;
                                graph.DrawString((Langue.IsAnglais() ? "Branch : " : "Succursale : ") + succursale.nom, polBold, pinceau,
                                    new Rectangle(0, 50, largeur, polBold.Height), droite);
                            }
                        }
                    }
                    break;
                case Rapport.evaluationInvPourUneCategorie:
                    {
                        graph.DrawString(Langue.IsAnglais() ? "INVENTORY EVALUATION" : "ÉVALUATION DE L'INVENTAIRE", polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);

                        if (idSucc > 0)
                        {
                            // This is the same branch lookup and right-aligned line again, for the
                            // single-category evaluation.
                            Succursale succursale = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc);

                            if (succursale != null)
                            {
                                StringFormat droite = new StringFormat();
                                droite.Alignment = StringAlignment.Far;
                                graph.DrawString((Langue.IsAnglais() ? "Branch : " : "Succursale : ") + succursale.nom, polBold, pinceau,
                                    new Rectangle(0, 50, largeur, polBold.Height), droite);
                            }
                        }
                    }
                    break;
                case Rapport.listeInventaire:
                    {
                        graph.DrawString(Langue.IsAnglais() ? "INVENTORY LIST" : "LISTE DE L'INVENTAIRE", polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;

                case Rapport.lstEchantillons:
                    {
                        graph.DrawString(Langue.IsAnglais() ? "SAMPLES NOT RETURNED" : "ÉCHANTILLONS NON RETOURNÉS", polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;
                case Rapport.listeInventaireParLocalisation:
                    {
                        graph.DrawString(Langue.IsAnglais() ? "INVENTORY BY LOCATION" : "INVENTAIRE PAR LOCALISATION", polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;

                case Rapport.rapportAchatsParFourn:
                    {
                        // The isProvisionTransport flag only switches the wording between
                        // purchases and transport provision. The layout stays the same.
                        if (isProvisionTransport)
                        {
                            graph.DrawString(Langue.IsAnglais() ? "PROVISION OF TRANSPORT BY SUPPLIER" : "PROVISION DE TRANSPORT PAR FOURNISSEUR", polBold, pinceau,
                                new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                        }
                        else
                        {
                            graph.DrawString(Langue.IsAnglais() ? "PURCHASES BY SUPPLIER" : "ACHATS PAR FOURNISSEUR", polBold, pinceau,
                                new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                        }
                    }
                    break;
                case Rapport.rapportAchatsParProduit:
                    {
                        // The product variant follows the same flag-driven choice of wording.
                        if (isProvisionTransport)
                        {
                            graph.DrawString(Langue.IsAnglais() ? "PROVISION OF TRANSPORT BY PRODUCT" : "PROVISION DE TRANSPORT PAR PRODUIT", polBold, pinceau,
                                new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                        }
                        else
                        {
                            graph.DrawString(Langue.IsAnglais() ? "PURCHASES BY PRODUCT" : "ACHATS PAR PRODUIT", polBold, pinceau,
                                new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                        }
                    }
                    break;
                case Rapport.rapportAchatsParCategorie:
                    {
                        // The category variant follows the same flag-driven choice of wording.
                        if (isProvisionTransport)
                        {
                            graph.DrawString(Langue.IsAnglais() ? "PROVISION OF TRANSPORT BY CATEGORY" : "PROVISION DE TRANSPORT PAR CATÉGORIE", polBold, pinceau,
                                new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                        }
                        else
                        {
                            graph.DrawString(Langue.IsAnglais() ? "PURCHASES BY CATEGORY" : "ACHATS PAR CATÉGORIE", polBold, pinceau,
                                new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                        }
                    }
                    break;

                case Rapport.rapportProvisionTransportParFourn:
                    {
                        // This type always gets the transport-provision wording, whatever
                        // isProvisionTransport holds.
                        graph.DrawString(Langue.IsAnglais() ? "PROVISION OF TRANSPORT BY SUPPLIER" : "PROVISION DE TRANSPORT PAR FOURNISSEUR", polBold, pinceau,
                            new Rectangle(0, (int)hauteurLigneTitre + 7, width, polBold.Height), centrer);
                    }
                    break;
            }



            //deuxieme ligne des champs


            if (formatRapport == ImpRapport.FormatDeRapport.Detaille)
            {

                // The detailed format gets a band two text rows plus 30 high, and other formats
                // get one row plus 30. For example, with a Height of 14 these are 58 and 44 px.
                hauteurSommaireEtCentre = 30 + (polTitre.Height * 2);
            }
            else
            {
                hauteurSommaireEtCentre = 30 + polTitre.Height;
            }


            // These checks come after the format choice, so they override it. Requisition always
            // gets four rows plus 30, whatever the format.
            if (type == Rapport.Requisition)
                hauteurSommaireEtCentre = 30 + (polTitre.Height * 4);

            // AppelService always gets two rows plus 30, so in a non-detailed format it is taller
            // than the default.
            if (type == Rapport.AppelService)
                hauteurSommaireEtCentre = 30 + (polTitre.Height * 2);

            // The purchase-type reports get no gradient band, consistent with having no frame.
            if (type != Rapport.rapportAchatsParFourn && type != Rapport.rapportAchatsParCategorie &&
                type != Rapport.rapportAchatsParProduit && type !=  Rapport.rapportProvisionTransportParFourn)
            {
                // The band starts at y 10 + 5H + 22, below all the stacked header rows. For
                // example, with a Height of 14 it starts at y 102. The 90-degree gradient runs top
                // to bottom from light gray to white, so it varies only vertically. The brush
                // rectangle being 8 px narrower than the filled area therefore does not change the
                // colours across the band.
                LinearGradientBrush linGrBrush = new LinearGradientBrush(new Rectangle(1, ((int)hauteurLigneTitre) + (polTitre.Height * 5) + 22, largeur - 8, hauteurSommaireEtCentre), Color.LightGray, Color.White, 90);
                graph.FillRectangle(linGrBrush, new Rectangle(1, ((int)hauteurLigneTitre) + (polTitre.Height * 5) + 22, largeur, hauteurSommaireEtCentre));
            } //fin if
        }
    }
}
