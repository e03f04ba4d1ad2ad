using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using System.Collections.Generic;
using System.Drawing;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class ImpRapport
    {
#if false // déjà déclaré dans ImpRapport.cs
        /// <summary>
        /// Zero means no product filter. Any other value is looked up and its description is
        /// printed in the header.
        /// </summary>
        private int idProduit;
        /// <summary>
        /// Zero or less means all branches. The headers then print the "all branches" wording, or
        /// omit the branch line for the inventory evaluation reports.
        /// </summary>
        private int idSucc;
        private Rapport type;

        //Balance du compte de caisse industrielle
        private Balance balance;

        // Format du rapport type textuel ou détaillé
        private FormatDeRapport formatRapport;

        private SortedList<string, object[]> evaluationInvParCategorie;

        /// <summary>
        /// Page number printed in the header. It is read here and never advanced.
        /// </summary>
        public int page; // Numéro de la page

        private int largeur;
        /// <summary>
        /// Set by EntetePaysage from the orientation: 750 for landscape and 1000 for portrait.
        /// </summary>
        public int basDePage;  // position sur la page en pixel

        private bool ToutesSuccursales = false;

        /// <summary>
        /// Zero means no supplier filter, so no supplier line is printed in the header.
        /// </summary>
        private int idFournisseur = 0;
        /// <summary>
        /// Zero means no category filter. A non-zero id missing from the cached list prints nothing
        /// either.
        /// </summary>
        private int idCategorie = 0;

        /// <summary>
        /// Selects the transport-provision titles for the purchases-by-supplier, category and
        /// product reports.
        /// </summary>
        private bool isProvisionTransport = false;
#endif
        /// <summary>
        /// Draws the page header for the current report type. The width argument centres the titles
        /// and places the print date for purchase reports. The frame, shading and right-aligned
        /// branch names use largeur instead. formatRapport, type, idSucc and the filter ids must be
        /// set before this is called.
        /// </summary>
        public void EntetePaysage(Graphics graph, int width)
        {

            Font fonte9 = new Font("Times New Roman", 9);
            Font fonte7b = new Font("Times New Roman", 9, FontStyle.Bold);

            SolidBrush noir = new SolidBrush(Color.Black);
            SolidBrush brushLightGray = new SolidBrush(Color.LightGray);

            Pen p = new Pen(Color.Black);
            Pen p1 = new Pen(Color.LightGray, 5);

            float i = 10;
            int pos;
            string nomDuRaport = "";

            int posTitre = (int)ZoneVisible(graph).Width / 2;
            string formatAffichage = Langue.GetChaine(formatRapport.ToString()) ;

            StringFormat stringFormattitre = new StringFormat();
            stringFormattitre.Alignment = StringAlignment.Center;

            StringFormat stringFormatFond = new StringFormat();
            stringFormatFond.Alignment = StringAlignment.Far;
            int posHautGauche = 6;
            // Purchase and transport-provision reports draw no grey side bar at x 10–16, so their
            // branch and filter lines start further left, at x 15 instead of 6.
            if (this.type == Rapport.rapportAchatsParFourn || this.type == Rapport.rapportAchatsParCategorie || this.type == Rapport.rapportAchatsParProduit || this.type == Rapport.rapportProvisionTransportParFourn)
                posHautGauche = 15;

            // The cash receipts list always gets landscape dimensions, even when the page settings
            // are portrait. Every other report follows DefaultPageSettings.Landscape.
            if (type == Rapport.listeEncaissements || DefaultPageSettings.Landscape)
            {
                // largeur is the right edge of the header frame and shading. basDePage is the
                // vertical limit the report body is expected to respect.
                this.largeur = 1050;
                this.basDePage = 750;
            }
            else
            {
                this.largeur = 795;
                this.basDePage = 1000;

            }
            /*-----------------ENTÊTE DE RAPPORT---------------------(0)*/
            if (this.type != Rapport.rapportAchatsParFourn 
                && this.type != Rapport.rapportAchatsParCategorie 
                && this.type != Rapport.rapportAchatsParProduit 
                && this.type != Rapport.rapportAchatsParProduit 
                && this.type != Rapport.rapportProvisionTransportParFourn 
                && this.type != Rapport.statut)
            {
                // The title frame runs from y 10 to y 40 and from x 10 to largeur. The 5-pixel
                // light grey lines sit 2–3 pixels right of and below the black edges to give a
                // drop shadow.
                graph.DrawLine(p, 10, (int)i, largeur, (int)i);
                graph.DrawLine(p1, 12, (int)i + 33, largeur, (int)i + 33);
                graph.DrawLine(p, 10, (int)i + 30, largeur, (int)i + 30);

                graph.DrawLine(p, 10, (int)i, 10, (int)i + 30);//vertical
                graph.DrawLine(p1, largeur + 2, (int)i + 3, largeur + 2, (int)i + 36);//vertical
                graph.DrawLine(p, largeur, (int)i, largeur, (int)i + 30);//vertical
                // The vertical grey bar at the left of the company block spans three text lines
                // plus 20 pixels, starting at y 55.
                graph.FillRectangle(brushLightGray, new Rectangle(10, 55, 6, ((fonte9.Height * 3) + 20)));
            }


            string nomSucc = "";
            // Sales updates and the purchase reports show the branch name in place of the company
            // name. Any idSucc of 0 or less prints the "all branches" wording.
            if (this.type != Rapport.MAJVentes 
                && this.type != Rapport.rapportAchatsParFourn 
                && this.type != Rapport.rapportAchatsParCategorie 
                && this.type != Rapport.rapportAchatsParProduit 
                && this.type != Rapport.rapportAchatsParProduit
                && this.type != Rapport.rapportProvisionTransportParFourn 
                && this.type != Rapport.statut)
            {
                InfoCompagnie infoCompagnie = new InfoCompagnie(null, null, true);

                // Nom de la Compagnie
                graph.DrawString(infoCompagnie.Nom, fonte9, noir, (RectangleF)new Rectangle(16, 52, 180, fonte9.Height));

            }
            else
            {

                //------------nom de la succursale
                if (idSucc > 0)
                    nomSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(idSucc).ToUpper();
                else
                    if (Langue.IsAnglais())
                    nomSucc = "EVERY BRANCHES";
                else
                    nomSucc = "TOUTES LES SUCCURSALES";
                graph.DrawString(nomSucc, fonte9, noir, new Rectangle(posHautGauche, 52, 500, fonte9.Height));
            }

            if (this.type == Rapport.rapportAchatsParFourn 
                || this.type == Rapport.rapportAchatsParFourn
                || this.type == Rapport.rapportAchatsParCategorie
                || this.type == Rapport.rapportAchatsParProduit || this.type == Rapport.rapportProvisionTransportParFourn )
            {
                //------------nom du fournisseur
                string nomFourn = "Supplier : ";
                string nomCat = "Category : ";
                string nomProd = "Product : ";

                if (!Langue.IsAnglais())
                {
                    nomFourn = "Fournisseur : ";
                    nomCat = "Catégorie : ";
                    nomProd = "Produit : ";
                }
                // Filter lines stack downward from the line below the branch name. Each line is
                // drawn only when its id is non-zero, so absent filters leave no blank gap.
                int topNomSucc = 52 + fonte9.Height;
                if (this.idFournisseur != 0)
                {
                    Entites.GetDatabase.Fournisseur bdFourn = Singleton.GetInstance.GetDatabase.GetFournisseur;
                    Fournisseur fourn = bdFourn.GetFournisseurParId(this.idFournisseur, false);
                    graph.DrawString(nomFourn + (fourn != null ? fourn.Nom : string.Empty), fonte9, noir, new Rectangle(posHautGauche, topNomSucc, 500, fonte9.Height));
                    topNomSucc += fonte9.Height;

                }

                if (this.idCategorie != 0)
                {
                    Categories categorie = null;
                    // The category comes from the cached list. When it is not found, the line is
                    // skipped and takes no vertical space.
                    categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == this.idCategorie);
                    if (categorie != null)
                    {

                        if (Langue.IsAnglais())
                            graph.DrawString(nomCat + categorie.DescriptionAn, fonte9, noir, new Rectangle(posHautGauche, topNomSucc, 500, fonte9.Height));
                        else
                            graph.DrawString(nomCat + categorie.DescriptionFr, fonte9, noir, new Rectangle(posHautGauche, topNomSucc, 500, fonte9.Height));

                        topNomSucc +=  fonte9.Height;
                    }
                }
                
                if (this.idProduit != 0)
                {
                    graph.DrawString(nomProd + Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(this.idProduit).Description, fonte9, noir, new Rectangle(posHautGauche, topNomSucc, 500, fonte9.Height));
                    topNomSucc += fonte9.Height;

                }
                
                // For purchase reports the date and page number are placed near the right edge, at
                // width - 250, on the first two header lines. Their left side is already taken by
                // the branch and filter lines.
                graph.DrawString(Langue.GetChaine("impImprimeLe").ToUpper() + " " + System.DateTime.Now.ToLongDateString().ToUpper(), fonte9, noir, new Rectangle(width - 250, 52, 200, fonte9.Height));
                graph.DrawString("PAGE : " + this.page.ToString(), fonte9, noir, new Rectangle(width - 250, 52 + fonte9.Height, 200, fonte9.Height));

            }
            else
            {
                // For all other reports the date and page sit under the company name, on the
                // second and third lines, at x 16.
                graph.DrawString(Langue.GetChaine("impImprimeLe").ToUpper() + " " + System.DateTime.Now.ToLongDateString().ToUpper(), fonte9, noir, new Rectangle(16, 52 + fonte9.Height, 280, fonte9.Height));
                graph.DrawString("PAGE : " + this.page.ToString(), fonte9, noir, new Rectangle(16, 52 + (fonte9.Height * 2), 90, fonte9.Height));
            }

            switch (type)
            {
                case Rapport.qteMinimale:
                    graph.DrawString(Langue.GetChaine("impQuantiteMinimale").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);

                    break;
                case Rapport.listeFactures:
                    graph.DrawString(Langue.GetChaine("impListeFacture").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);

                    // Only the invoice list names its format, textual or detailed, right-aligned
                    // 50 pixels short of width.
                    nomDuRaport = Langue.GetChaine("impRapport").ToUpper() + " " + formatAffichage.ToUpper();
                    pos = largeurTexte(nomDuRaport, fonte9, graph);
                    graph.DrawString(nomDuRaport, fonte9, noir, new Rectangle(0, 52, width - 50, fonte9.Height), stringFormatFond);

                    break;
                case Rapport.journalVentes:
                    nomSucc = Langue.GetChaine("ToutesSuccursales");
                    if (idSucc > 0)
                        nomSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(idSucc);

                    graph.DrawString(Langue.GetChaine("impJournalVente").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    // The branch name is measured so that its rectangle ends exactly at largeur,
                    // which right-aligns it against the frame.
                    pos = largeurTexte(nomSucc, fonte9, graph);
                    graph.DrawString(nomSucc, fonte9, noir, new Rectangle(largeur - pos, 52, pos, fonte9.Height));
                    break;
                case Rapport.statistiqueVente:
                    graph.DrawString(Langue.GetChaine("impRapportVente").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.statsVenteParCategorie:
                    graph.DrawString(Langue.GetChaine("impVenteParCategorie").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                // The cash receipts list also forces landscape above, so largeur here is always
                // 1050.
                case Rapport.listeEncaissements:
                    nomSucc = Langue.GetChaine("ToutesSuccursales");
                    if (idSucc > 0)
                        nomSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(idSucc);
                    graph.DrawString(Langue.GetChaine("impJournalEncaissement").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    pos = largeurTexte(nomSucc, fonte9, graph);
                    graph.DrawString(nomSucc, fonte9, noir, new Rectangle(largeur - pos, 52, pos, fonte9.Height));
                    break;
                case Rapport.statsVenteParBatiment:
                    pos = largeurTexte(Langue.GetChaine("impVenteParBatiment").ToUpper(), fonte7b, graph);
                    graph.DrawString(Langue.GetChaine("impVenteParBatiment").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.statsVenteParProduit:
                    graph.DrawString(Langue.GetChaine("impVenteParProduit").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.evaluationInventaire:
                    graph.DrawString(Langue.GetChaine("impEvaluationInventaire").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.commissions:
                    graph.DrawString(Langue.GetChaine("impCommissions").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.BO:
                    graph.DrawString(Langue.GetChaine("impBO").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.produitEnCommande:
                    graph.DrawString(Langue.GetChaine("impProduitEnCommande").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.historiqueFacture:
                    graph.DrawString(Langue.GetChaine("impHistoriqueFacture").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.produitACommander:
                    graph.DrawString(Langue.GetChaine("impProduitACommander").ToUpper(), fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.evaluationInvParStock:
                    if (Langue.IsAnglais())
                        graph.DrawString("INVENTORY EVALUATION BY STOCK", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    else
                        graph.DrawString("ÉVALUATION DE L'INVENTAIRE PAR STOCK", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    // The branch line is printed only for a positive idSucc that exists in the
                    // cached branch list. Otherwise the header shows no branch at all.
                    if (idSucc > 0)
                    {
                        Succursale per = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc);
                        if (per != null)
                        {
                            string succursale;
                            if (Langue.IsAnglais())
                                succursale = "Branch : ";
                            else
                                succursale = "Succursale : ";
                            // Right-aligned against largeur at y 50, in bold, on the same band as
                            // the company name.
                            graph.DrawString(succursale + per.nom, fonte7b, noir, new Rectangle(0, 50, largeur, fonte7b.Height), stringFormatFond);
                        }
                    }

                    break;
                case Rapport.evaluationInvParCategorie:
                    if (Langue.IsAnglais())
                        graph.DrawString("INVENTORY EVALUATION BY CATEGORY", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    else
                        graph.DrawString("ÉVALUATION DE L'INVENTAIRE PAR CATÉGORIE", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    if (idSucc > 0)
                    {
                        Succursale per = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSucc);
                        if (per != null)
                        {
                            string succursale;
                            if (Langue.IsAnglais())
                                succursale = "Branch : ";
                            else
                                succursale = "Succursale : ";
                            graph.DrawString(succursale + per.nom, fonte7b, noir, new Rectangle(0, 50, largeur, fonte7b.Height), stringFormatFond);
                        }
                    }

                    break;
                case Rapport.listeInventaireParLocalisation:
                    if (Langue.IsAnglais())
                        graph.DrawString("INVENTORY BY LOCATION", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    else
                        graph.DrawString("INVENTAIRE PAR LOCALISATION", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.listeInventaire:
                case Rapport.listeInventairePourUneCategorie:
                    if (Langue.IsAnglais())
                        graph.DrawString("INVENTORY LIST", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    else
                        graph.DrawString("LISTE DE L'INVENTAIRE", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.listeInventaireParCategorie:
                    if (Langue.IsAnglais())
                        graph.DrawString("INVENTORY LIST BY CATEGORY", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    else
                        graph.DrawString("LISTE DE L'INVENTAIRE PAR CATÉGORIE", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.suiviTransaction:
                case Rapport.suiviTransactionDetail:
                    if (Langue.IsAnglais())
                        graph.DrawString("TRANSACTION TRACKING", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    else
                        graph.DrawString("SUIVI DES TRANSACTIONS", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.livraisonNonSorti:
                    if (Langue.IsAnglais())
                        graph.DrawString("DELIVERY SLIPS IN PROGRESS", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    else
                        graph.DrawString("BONS DE LIVRAISON EN COURS", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                // The language test is inverted compared with the other cases, so the French title
                // is in the first branch.
                case Rapport.commandesNonConfirmees:
                    if (!Langue.IsAnglais())
                        graph.DrawString("COMMANDE NON CONFIRMÉES", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    else
                        graph.DrawString("UNCONFIRMED PURCHASE ORDERS", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
                case Rapport.rapportAchatsParFourn:
                    // One report type carries two titles. isProvisionTransport decides whether it
                    // is labelled as purchases or as transport provision.
                    if (isProvisionTransport)
                    {
                        if (Langue.IsAnglais())
                            graph.DrawString("PROVISION OF TRANSPORT BY SUPPLIER (COMPARATIVE)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                        else
                            graph.DrawString("PROVISION DE TRANSPORT PAR FOURNISSEUR (COMPARATIF)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    }
                    else
                    {
                        if (Langue.IsAnglais())
                            graph.DrawString("PURCHASES BY SUPPLIER (COMPARATIVE)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                        else
                            graph.DrawString("ACHATS PAR FOURNISSEUR (COMPARATIF)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    }
                  
                    break;
                case Rapport.rapportAchatsParCategorie:
                    if (isProvisionTransport)
                    {
                        if (Langue.IsAnglais())
                            graph.DrawString("PROVISION OF TRANSPORT BY CATEGORY (COMPARATIVE)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                        else
                            graph.DrawString("PROVISION DE TRANSPORT PAR CATÉGORIE (COMPARATIF)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    }
                    else
                    {
                        if (Langue.IsAnglais())
                            graph.DrawString("PURCHASES BY CATEGORY (COMPARATIVE)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                        else
                            graph.DrawString("ACHATS PAR CATÉGORIE (COMPARATIF)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    }
                    break;
                case Rapport.rapportAchatsParProduit:
                    if (isProvisionTransport)
                    {
                        if (Langue.IsAnglais())
                            graph.DrawString("PROVISION OF TRANSPORT BY PRODUCT (COMPARATIVE)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                        else
                            graph.DrawString("PROVISION DE TRANSPORT PAR PRODUIT (COMPARATIF)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    }
                    else
                    {
                        if (Langue.IsAnglais())
                            graph.DrawString("PURCHASES BY PRODUCT (COMPARATIVE)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                        else
                            graph.DrawString("ACHATS PAR PRODUIT (COMPARATIF)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    }
                    break;
                // This type always gets the transport-provision title, with no flag involved.
                case Rapport.rapportProvisionTransportParFourn:
                    if (Langue.IsAnglais())
                        graph.DrawString("PROVISION OF TRANSPORT BY SUPPLIER (COMPARATIVE)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    else
                        graph.DrawString("PROVISION DE TRANSPORT PAR FOURNISSEUR (COMPARATIF)", fonte7b, noir, new Rectangle(0, (int)i + 7, width, fonte7b.Height), stringFormattitre);
                    break;
            }
            
            //------------Haut des colonnes
            int topCol = 0;
            // The detailed format reserves one more text line for column headings. With a font
            // height of 14 this gives 30 + 28 = 58 pixels, against 44 for the textual format.
            if (formatRapport == FormatDeRapport.Detaille)
            {
                topCol = (30 + ((fonte9.Height) * 2));
            }
            else
            {
                topCol = (30 + (fonte9.Height));
            }

            // Purchase, transport and status reports get neither the frame nor the shaded column
            // band. They lay out their own column headings.
            if (this.type != Rapport.rapportAchatsParFourn
                && this.type != Rapport.rapportAchatsParCategorie
                && this.type != Rapport.rapportAchatsParProduit
                && this.type != Rapport.rapportProvisionTransportParFourn
                && this.type != Rapport.statut)
            {
                // The column heading band starts five text lines plus 22 pixels below y 10, which
                // is y 102 for a font height of 14. It fades from light grey at the top to white
                // at the bottom, since the angle is 90 degrees. The brush rectangle matches the
                // filled rectangle, so the gradient covers exactly the band.
                var lb = new System.Drawing.Drawing2D.LinearGradientBrush(
                    new Rectangle(10, ((int)i) + (fonte9.Height * 5) + 22, largeur, topCol),
                    Color.LightGray,
                    Color.White,
                    90f);
                graph.FillRectangle(lb, new Rectangle(10, ((int)i) + (fonte9.Height * 5) + 22, largeur, topCol));

            }

        }

        /// <summary>
        /// Prints the user who owns the cash balance at the top right of the page. balance must be
        /// assigned before printing, because its idUsager is read here.
        /// </summary>
        public void EnteteBalanceCaisse(System.Drawing.Printing.PrintPageEventArgs ev)
        {
            Graphics graph = ev.Graphics;
            Font fonte = new Font("Times New Roman", 10);
            SolidBrush noir = new SolidBrush(Color.Black);
            string titreUsager = "";


            if (!Langue.IsAnglais())
            {

                titreUsager = "USAGER : ";

            }
            else
            {
                titreUsager = "USER : ";


            }
            // Fixed at x 600 and y 50 with a 200-pixel width, whatever the page orientation.
            // Longer names are clipped to that box.
            graph.DrawString(titreUsager + Usager.GetUsagerNomUsagerParId(balance.idUsager), fonte, noir, new Rectangle(600, 50, 200, fonte.Height));
        }

    }
}
