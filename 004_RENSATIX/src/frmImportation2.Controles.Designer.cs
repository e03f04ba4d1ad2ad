// Bloc Designer de frmImportation2 (manquant) : les contrôles que le code utilise, créés et rangés simplement en grille.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    partial class frmImportation2
    {
        private static T C<T>(Control parent, string nom, string texte = null) where T : Control, new() => DispositionControles.C<T>(parent, nom, texte);
        private static T P<T>(Control parent, T c) where T : Control => DispositionControles.P(parent, c);

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            btnUTF8 = C<Button>(this, "btnUTF8");
            pbQuantite = C<ProgressBar>(this, "pbQuantite");
            lblQuantite = C<Label>(this, "lblQuantite");
            btnMigrerModePmtEtTaxes = C<Button>(this, "btnMigrerModePmtEtTaxes");
            btnMigrerPayable = C<Button>(this, "btnMigrerPayable");
            btnMigrerTermePaiement = C<Button>(this, "btnMigrerTermePaiement");
            btnMigrerRecevable = C<Button>(this, "btnMigrerRecevable");
            btnMigrerCompteGL = C<Button>(this, "btnMigrerCompteGL");
            btnMigrerDevise = C<Button>(this, "btnMigrerDevise");
            btnMigrerExerciceEtPeriode = C<Button>(this, "btnMigrerExerciceEtPeriode");
            btnMigrerChampManquantTaxe = C<Button>(this, "btnMigrerChampManquantTaxe");
            btnMigrerInscriptionClient = C<Button>(this, "btnMigrerInscriptionClient");
            btnMigrerecritureComptable = C<Button>(this, "btnMigrerecritureComptable");
            btnMigrerClientRecevable = C<Button>(this, "btnMigrerClientRecevable");
            chkParAnnee = C<CheckBox>(this, "chkParAnnee");
            btnAjouterTotauxFactureFournisseur = C<Button>(this, "btnAjouterTotauxFactureFournisseur");
            btnMigrerTermePmtPayable = C<Button>(this, "btnMigrerTermePmtPayable");
            btnMigrerAgeCompte = C<Button>(this, "btnMigrerAgeCompte");
            btnMigrerPaiementClient = C<Button>(this, "btnMigrerPaiementClient");
            btnMigrerParametrageTaxe = C<Button>(this, "btnMigrerParametrageTaxe");
            btnMigrerConciliationBancaire = C<Button>(this, "btnMigrerConciliationBancaire");
            btnMigrerContactDepotDirect = C<Button>(this, "btnMigrerContactDepotDirect");
            btnMigrerPmtFournisseur = C<Button>(this, "btnMigrerPmtFournisseur");
            btnMigrerFactureFournisseur = C<Button>(this, "btnMigrerFactureFournisseur");
            btnMigrerChampManquantFourn = C<Button>(this, "btnMigrerChampManquantFourn");
            btnAgeDesComptes = C<Button>(this, "btnAgeDesComptes");
            btnChangerProduitDeCategorie = C<Button>(this, "btnChangerProduitDeCategorie");
            btnMigrerGLAccountExcel = C<Button>(this, "btnMigrerGLAccountExcel");
            btnMigrerClientsExcel = C<Button>(this, "btnMigrerClientsExcel");
            btnMigrerFournisseurExcel = C<Button>(this, "btnMigrerFournisseurExcel");
            btnChangerModeDeReservationCategorie = C<Button>(this, "btnChangerModeDeReservationCategorie");
            btnEntentePrixLorribex = C<Button>(this, "btnEntentePrixLorribex");
            btnJumelerStck = C<Button>(this, "btnJumelerStck");
            btnCorrigerErreur = C<Button>(this, "btnCorrigerErreur");
            btnMigrerClientDistributeur = C<Button>(this, "btnMigrerClientDistributeur");
            btnUpdateClientDepuis = C<Button>(this, "btnUpdateClientDepuis");
            btnInsertClientRegroupementSuccursale = C<Button>(this, "btnInsertClientRegroupementSuccursale");
            customPanel1 = C<RENSATIX.Flickering.CustomPanel>(null, "customPanel1");
            btnScriptDescriptionProduitEnPlainText = C<Button>(customPanel1, "btnScriptDescriptionProduitEnPlainText");
            btnAjusterPrixVelvaVan = C<Button>(customPanel1, "btnAjusterPrixVelvaVan");
            btnRapportMegaPixelImage = C<Button>(customPanel1, "btnRapportMegaPixelImage");
            btnImporterModeleDeCharte = C<Button>(customPanel1, "btnImporterModeleDeCharte");
            btnMAJIdSuccTransactionPriorite = C<Button>(customPanel1, "btnMAJIdSuccTransactionPriorite");
            btnMelviTix = C<Button>(customPanel1, "btnMelviTix");
            btnSyriVikShopify = C<Button>(customPanel1, "btnSyriVikShopify");
            btnScriptHorsProgramme = C<Button>(customPanel1, "btnScriptHorsProgramme");
            btnScriptEvbeVia = C<Button>(customPanel1, "btnScriptEvbeVia");
            btnScriptNomAbreger = C<Button>(customPanel1, "btnScriptNomAbreger");
            btnMettreFournisseurInactif = C<Button>(customPanel1, "btnMettreFournisseurInactif");
            btnModifierTemplateChequeFournisseur = C<Button>(customPanel1, "btnModifierTemplateChequeFournisseur");
            btnAnnulerBV = C<Button>(customPanel1, "btnAnnulerBV");
            btnUpdateIdSuccursaleEchantillonReglement = C<Button>(customPanel1, "btnUpdateIdSuccursaleEchantillonReglement");
            btnSupprimerProduits = C<Button>(customPanel1, "btnSupprimerProduits");
            btnSupprimerInventaire = C<Button>(customPanel1, "btnSupprimerInventaire");
            btnCreateNewEvent = C<Button>(customPanel1, "btnCreateNewEvent");
            btnImporterRegionAdmn = C<Button>(customPanel1, "btnImporterRegionAdmn");
            btnCatalogueFourn = C<Button>(customPanel1, "btnCatalogueFourn");
            btnCorrectionEtiquette = C<Button>(customPanel1, "btnCorrectionEtiquette");
            btnSupprimerDoublonLocStck = C<Button>(customPanel1, "btnSupprimerDoublonLocStck");
            btnChangerCategorieViaFichierExcel = C<Button>(customPanel1, "btnChangerCategorieViaFichierExcel");
            txtNumeroFacture = C<TextBox>(customPanel1, "txtNumeroFacture");
            btnRecalculerFactureForfaitaire = C<QButton>(customPanel1, "btnRecalculerFactureForfaitaire");
            btnIdentifierDoublonEcriture = C<Button>(customPanel1, "btnIdentifierDoublonEcriture");
            btnReajusterTransactionPrioriteOriginale = C<Button>(customPanel1, "btnReajusterTransactionPrioriteOriginale");
            btnUpdateSEOProduits = C<Button>(customPanel1, "btnUpdateSEOProduits");
            btnMAJProduitsViaExcel = C<Button>(customPanel1, "btnMAJProduitsViaExcel");
            btnAssocierVendeur = C<Button>(customPanel1, "btnAssocierVendeur");
            P(this, customPanel1);

            // Événements
            btnModifierTemplateChequeFournisseur.Click += btnModifierTemplateChequeFournisseur_Click;
            btnUpdateIdSuccursaleEchantillonReglement.Click += btnUpdateIdSuccursaleEchantillonReglement_Click;
            btnAnnulerBV.Click += btnAnnulerBV_Click; btnSupprimerProduits.Click += btnSupprimerProduits_Click;
            btnSupprimerInventaire.Click += btnSupprimerInventaire_Click; btnMigrerTermePmtPayable.Click += btnMigrerTermePmtPayable_Click;
            btnMigrerPmtFournisseur.Click += btnMigrerPmtFournisseur_Click;
            btnMigrerContactDepotDirect.Click += btnMigrerContactDepotDirect_Click;
            btnMigrerConciliationBancaire.Click += btnMigrerConciliationBancaire_Click;
            btnMigrerParametrageTaxe.Click += btnMigrerParametrageTaxe_Click;
            btnChangerProduitDeCategorie.Click += btnChangerProduitDeCategorie_Click;
            btnChangerModeDeReservationCategorie.Click += btnChangerModeDeReservationCategorie_Click;
            btnMigrerGLAccountExcel.Click += btnMigrerGLAccountExcel_Click; btnMigrerClientsExcel.Click += btnMigrerClientsExcel_Click;
            btnMigrerFournisseurExcel.Click += btnMigrerFournisseurExcel_Click; btnEntentePrixLorribex.Click += btnEntentePrixLorribex_Click;
            btnJumelerStck.Click += btnJumelerStck_Click; btnCorrigerErreur.Click += btnCorrigerErreur_Click;
            btnMigrerClientDistributeur.Click += btnMigrerClientDistributeur_Click;
            btnUpdateClientDepuis.Click += btnUpdateClientDepuis_Click;
            btnInsertClientRegroupementSuccursale.Click += btnInsertClientRegroupementSuccursale_Click;
            btnScriptDescriptionProduitEnPlainText.Click += btnScriptDescriptionProduitEnPlainText_Click;
            btnAjusterPrixVelvaVan.Click += btnAjusterPrixVelvaVan_Click; btnRapportMegaPixelImage.Click += btnRapportMegaPixelImage_Click;
            btnImporterModeleDeCharte.Click += btnImporterModeleDeCharte_Click; btnCreateNewEvent.Click += btnCreateNewEvent_Click;
            btnUTF8.Click += btnUTF8_Click; btnMigrerModePmtEtTaxes.Click += btnMigrerModePmtEtTaxes_Click;
            btnMigrerTermePaiement.Click += btnMigrerTermePaiement_Click; btnMigrerDevise.Click += btnMigrerDevise_Click;
            btnMigrerCompteGL.Click += btnMigrerCompteGL_Click; btnMigrerExerciceEtPeriode.Click += btnMigrerExerciceEtPeriode_Click;
            btnMigrerRecevable.Click += btnMigrerRecevable_Click; btnMigrerPayable.Click += btnMigrerPayable_Click;
            btnMigrerChampManquantTaxe.Click += btnMigrerChampManquantTaxe_Click;
            btnMigrerClientRecevable.Click += btnMigrerClientRecevable_Click;
            btnMigrerecritureComptable.Click += btnMigrerecritureComptable_Click;
            btnMigrerInscriptionClient.Click += btnMigrerInscriptionClient_Click;
            btnMigrerPaiementClient.Click += btnMigrerPaiementClient_Click; btnAgeDesComptes.Click += btnAgeDesComptes_Click;
            btnMigrerAgeCompte.Click += btnMigrerAgeCompte_Click; btnMigrerChampManquantFourn.Click += btnMigrerChampManquantFourn_Click;
            btnMigrerFactureFournisseur.Click += btnMigrerFactureFournisseur_Click;
            btnAjouterTotauxFactureFournisseur.Click += btnAjouterTotauxFactureFournisseur_Click;
            btnCatalogueFourn.Click += btnCatalogueFourn_Click; btnImporterRegionAdmn.Click += btnImporterRegionAdmn_Click;
            btnCorrectionEtiquette.Click += btnCorrectionEtiquette_Click;
            btnSupprimerDoublonLocStck.Click += btnSupprimerDoublonLocStck_Click;
            btnChangerCategorieViaFichierExcel.Click += btnChangerCategorieViaFichierExcel_Click;
            btnRecalculerFactureForfaitaire.Click += btnRecalculerFactureForfaitaire_Click;
            btnIdentifierDoublonEcriture.Click += btnIdentifierDoublonEcriture_Click;
            btnUpdateSEOProduits.Click += btnUpdateSEOProduits_Click;
            btnReajusterTransactionPrioriteOriginale.Click += btnReajusterTransactionPrioriteOriginale_Click;
            btnMAJProduitsViaExcel.Click += btnMAJProduitsViaExcel_Click; btnAssocierVendeur.Click += btnAssocierVendeur_Click;
            btnMAJIdSuccTransactionPriorite.Click += btnMAJIdSuccTransactionPriorite_Click;
            btnSyriVikShopify.Click += btnSyriVikShopify_Click; btnScriptHorsProgramme.Click += btnScriptHorsProgramme_Click;
            btnScriptNomAbreger.Click += btnScriptNomAbreger_Click; btnMettreFournisseurInactif.Click += btnMettreFournisseurInactif_Click;
            btnMelviTix.Click += btnPlancherAlnoDor_Click; btnScriptEvbeVia.Click += btnScriptConceptF_Click;

            AutoScroll = true;
            ClientSize = new Size(1000, 700);
            Name = "frmImportation2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Importation 2";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
