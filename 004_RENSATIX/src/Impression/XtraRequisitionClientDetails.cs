/*
 * Builds the printable bilingual merchandise-return document for one requisition. The constructor
 * looks up the linked transaction, branch, company, customer, phones and seller through
 * GetDatabase, passing database and address to each lookup. It writes the results into the report
 * parameters that the designer's expression bindings show in the page header, then binds the
 * detail lines. Any change to page settings rebuilds the document through CreateDocument, whether
 * it comes from the print system event or from TriggerPageSettingsChanged. PageHeader_BeforePrint
 * reads the return number when the header is rendered and adjusts the barcode.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;
using System.Linq;
using RENSATIX.Comptabilite;
using System.ComponentModel;

namespace RENSATIX.Impression
{
    public partial class XtraRequisitionClientDetails : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Set from the constructor argument before ChargerTraduction runs. It selects the English
        /// captions and the customer-order prefix, while the return-method text reads
        /// Langue.IsAnglais() instead.
        /// </summary>
        private Boolean isAnglais = false;

        #region Constructeur

        Parametre parametre;

        public XtraRequisitionClientDetails(Boolean estAnglais, RequisitionFournisseur requisition, List<RequisitionFournisseur.Detail> details, Boolean envoieCourriel, String database = null, String address = null)
        {
            InitializeComponent();

            // Copies the paper kind and orientation chosen in the print system back onto the
            // report, then regenerates the pages so the layout matches the new settings.
            this.PrintingSystem.PageSettingsChanged += (sender, e) =>
            {
                this.PaperKind = PrintingSystem.PageSettings.PaperKind;
                this.Landscape = PrintingSystem.PageSettings.Landscape;

                this.CreateDocument();
            };

            xrLabel23.Text = Methodes.ReportFooterFinePrints();
            isAnglais = estAnglais;

            // Must follow the assignment above, because ChargerTraduction reads isAnglais.
            ChargerTraduction();

            GetDatabase db = new GetDatabase();

            // The transaction supplies the branch, the customer, the invoice reference and the
            // customer order used below.
            Entites.Transaction transaction = db.GetFacturation.GetTransactionParId(requisition.IdTransaction, database, address);
            Succursale succursale = db.GetSuccursale.GetSuccursaleParId(transaction.IdSuccursale, database, address);

            System.Drawing.Image logoCompagnie = null;
            // The logo is stored compressed. Any failure while decompressing or converting it is
            // swallowed, which leaves the picture box without an image.
            try
            {
                if (succursale.LogoCompagnie != null)
                    logoCompagnie = new System.Drawing.ImageConverter().ConvertFrom(Methodes.DeCompressByteArray(succursale.LogoCompagnie)) as System.Drawing.Bitmap;
            }
            catch { }

            if (logoCompagnie != null)
                this.xrPictureBox1.Image = logoCompagnie;

            parametre = new Parametre(database, address);

            // Feeds both the large number label and the barcode, and PageHeader_BeforePrint later
            // measures its length.
            pNoRetour.Value = requisition.Numero.ToString();

            Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie(database, address);

            // When ImpNomSociete is set, the company name is printed; otherwise the branch name is
            // used.
            if (parametre.ImpNomSociete)
                pCompanyName.Value = infoCompagnie.Nom;
            else
                pCompanyName.Value = succursale.nom;

            pBranchAddress.Value = succursale.adresse;
            pBranchPhone.Value = succursale.GetTelephonePrincipal(database, address);
            pCompanyWebSite.Value = infoCompagnie.SiteWeb;

            RENSATIX.Comptabilite.Client client = db.GetClient.GetClientParId(transaction.IdClient, database, address);
            // Company customers show only Nom; all other types show "Prenom Nom".
            if (client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie)
                pCustomerName.Value = client.Nom;
            else
                pCustomerName.Value = client.Prenom + " " + client.Nom;

            // Gives a result such as "12 rue Principale Laval (Québec), H7A 1A1".
            pCustomerAddress.Value = client.Adresse + " " + client.Ville + " (" + db.GetProvince.GetNomProvinceParId(client.IdProvince, database, address) + "), " + client.CodePostal;
            List<RENSATIX.Comptabilite.Client.Telephone> lstTelephones = db.GetClient.GetLstTelephonesParClient(client.IdClient, database, address);
            bool invalid = false;
            // The first recognised phone sets the value and each later one is appended after "\n",
            // so the multiline cell shows one per line, e.g. "Télécopieur/Fax :
            // …\nCellulaire/Mobile : …". Phone types outside these four cases are skipped.
            for (Int32 i = 0; i < lstTelephones.Count; i++)
            {
                switch (lstTelephones[i].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        if (String.IsNullOrWhiteSpace((String)pCustomerPhone.Value))
                            pCustomerPhone.Value = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref invalid);
                        else
                            pCustomerPhone.Value += "\nTélécopieur/Fax : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref invalid);
                        break;
                    case Parametre.TypeTelephone.cellulaire:
                        if (String.IsNullOrWhiteSpace((String)pCustomerPhone.Value))
                            pCustomerPhone.Value = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref invalid);
                        else
                            pCustomerPhone.Value += "\nCellulaire/Mobile : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref invalid);
                        break;
                    case Parametre.TypeTelephone.telephone:
                        if (String.IsNullOrWhiteSpace((String)pCustomerPhone.Value))
                            pCustomerPhone.Value = "Téléphone/Phone : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref invalid);
                        else
                            pCustomerPhone.Value += "\nTéléphone/Phone : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref invalid);
                        break;
                    case Parametre.TypeTelephone.pagette:
                        if (String.IsNullOrWhiteSpace((String)pCustomerPhone.Value))
                            pCustomerPhone.Value = "Pagette/Pager : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref invalid);
                        else
                            pCustomerPhone.Value += "\nPagette/Pager : " + Methodes.formatTelephone(lstTelephones[i].Numero, ref invalid);
                        break;
                }
            }

            pDeliveredTo.Value = requisition.ExpedieA1;
            pDeliveredTo2.Value = requisition.ExpedieA2;
            pDeliveredTo3.Value = requisition.ExpedieA3;
            pDeliveredTo4.Value = requisition.ExpedieA4;

            // Filled only when the transaction has a non-blank customer order; otherwise the black
            // order cell stays empty.
            if (!String.IsNullOrWhiteSpace(transaction.CommandeClient))
            {
                if (isAnglais)
                    pCustomerOrder.Value = $"Customer order : {transaction.CommandeClient}";
                else
                    pCustomerOrder.Value = $"Commande du client : {transaction.CommandeClient}";
            }

            // Any return mode other than these three leaves pModeRetour unset.
            if (requisition.ModeRetour == RequisitionFournisseur.ModeDeRetour.notreCamion)
                pModeRetour.Value = Langue.IsAnglais() ? "Our truck" : "Notre camion";
            else if (requisition.ModeRetour == RequisitionFournisseur.ModeDeRetour.representant)
                pModeRetour.Value = Langue.IsAnglais() ? "Our representative" : "Notre représentant";
            else if (requisition.ModeRetour == RequisitionFournisseur.ModeDeRetour.transport)
                pModeRetour.Value = "Transport";

            pTransporteur.Value = requisition.Transporteur;
            pComment.Value = requisition.Description;
            pReferenceTransaction.Value = transaction.StrFacture;
            pDateOuverture.Value = requisition.DateOuverture.ToShortDateString();

            // For an emailed copy, a reminder about the return label is appended to the comment.
            // Two line breaks separate it from a non-blank description, and one is used when there
            // is no description. The reminder's language follows the customer's language, not
            // isAnglais.
            if (envoieCourriel)
            {
                if(!String.IsNullOrWhiteSpace(requisition.Description))
                    pComment.Value += Environment.NewLine + Environment.NewLine;
                else
                    pComment.Value += Environment.NewLine;

                if (client.LangueDuClient == Parametre.Langue.anglais)
                    pComment.Value += "*** Make sure to print the return label and stick it on the products to be returned ***";
                else
                    pComment.Value += "*** Assurez vous d'imprimer l'étiquette de retour et la coller sur les produits à retourner ***".ToUpper();
            }

            // Clears the carrier caption unless the mode is transport and a carrier name exists.
            if (String.IsNullOrWhiteSpace((String)pTransporteur.Value) || requisition.ModeRetour != RequisitionFournisseur.ModeDeRetour.transport)
                xrLabel7.Text = String.Empty;

            // Runs after the clearing step so it can restore the caption. For the representative
            // mode it puts the seller's full name in the carrier field, labelled in the customer's
            // language.
            if (requisition.ModeRetour == RequisitionFournisseur.ModeDeRetour.representant && client.IdVendeur != null && client.IdVendeur.Value > 0)
            {
                Usager vendeur = db.GetUsager.GetUsagerParId(client.IdVendeur.Value, database, address);

                if (vendeur != null)
                    pTransporteur.Value = vendeur.NomComplet();

                if (client.LangueDuClient == Parametre.Langue.anglais)
                    xrLabel7.Text = "Representative";
                else
                    xrLabel7.Text = "Représentant";
            }

            List<Livraisons.Impression> informationImpressionLstDetails = db.GetRequisitionFournisseur.GetInformationPourImpression(requisition.IdRequisitionFournisseur, database, address);
            // Weights are printed only when the raw Poid values sum above zero; otherwise both
            // labels stay blank. Each line's delivered quantity times its converted weight is
            // rounded to 2 decimals, away from zero, before summing, e.g. 2 × 1.2345 lb = 2.469 →
            // 2.47.
            if (informationImpressionLstDetails.Sum(p => p.Poid) > 0)
            {
                lblPoidTotalLB.Text = $"{informationImpressionLstDetails.Sum(p => Math.Round(p.QteLivre * p.PoidToPound(), 2, MidpointRounding.AwayFromZero)).ToString("N2")} lb";
                lblPoidTotalKG.Text = $"{informationImpressionLstDetails.Sum(p => Math.Round(p.QteLivre * p.PoidToKilogram(), 2, MidpointRounding.AwayFromZero)).ToString("N2")} kg";
            }

            // Replaces the designer's type-only source with the given list, so each detail row
            // binds CodeProduit, Description, Quantite and UM.
            lstDetails.DataSource = details;
        }

        #endregion Constructeur

        #region Methode(s)

        /// <summary>
        /// Lets a caller apply paper kind and orientation directly, with the same rebuild as the
        /// page-settings handler.
        /// </summary>
        public void TriggerPageSettingsChanged(DevExpress.Drawing.Printing.DXPaperKind paperKind, Boolean landscape)
        {
            this.PaperKind = paperKind;
            this.Landscape = landscape;

            this.CreateDocument();
        }

        /// <summary>
        /// Only English overrides exist; the French captions come from the designer. The
        /// constructor may later overwrite xrLabel7.
        /// </summary>
        private void ChargerTraduction()
        {
            if (isAnglais)
            {
                xrLabel5.Text = "Opening date";
                xrLabel24.Text = "Printed on";
                xrLabel6.Text = "Return method";
                xrLabel7.Text = "Carrier";
                xrLabel28.Text = "Total weight (lbs)";
                xrLabel33.Text = "Total weight (kg)";
            }
        }

        #endregion Methode(s)

        #region Evenement(s)

        private void PageHeader_BeforePrint(object sender, CancelEventArgs e)
        {
            // Return numbers longer than 4 characters turn on AutoModule, so the Code 128 bars are
            // sized to fit the fixed barcode width. Shorter numbers keep the default module width.
            if(pNoRetour.Value.ToString().Length > 4)
            {
                xrBarCode1.AutoModule = true;
            }
        }

        #endregion Évenement(s)
    }
}
