/*
 * After a client is created, this method switches the form back to the general-activities view and
 * loads the activity held in ActiviteEnCours. It first clears any pending attachment and note
 * ribbon items. If currentType was not already 0, it resets the per-category flags and the ribbon
 * state. It then takes the category and type from ActiviteEnCours and looks up the reference of
 * the linked record for that type. Finally it refills the note and message table and enables the
 * activity content.
 */
using WELMEVEX;
using ControlesRensatix;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Activite = RENSATIX.Comptabilite.Client.Activite;
using static RENSATIX.Comptabilite.Client;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void AfficherActiviteLeadApresCreationClient()
        {
            // Returns without doing anything until the DevExpress controls exist, because every
            // later step touches them.
            if (!devExpressComponentsInitialized) return;

            if (PJnoteEnCours)
            {
                pgeGroupPiecesJointeNotes.ItemLinks.Clear();
                stringPJ = "";
                pgeGroupPiecesJointeNotes.Ribbon.Visible = false;
            }

            // When the form is already on general activities (type 0), only the check mark is set
            // and the activity is not reloaded.
            if (currentType == 0)
            {
                barActiviteGenerales.Checked = true;
            }
            else
            {
                // Each flag array gets one slot per category name, so the arrays stay the same
                // length as the category list.
                isFilled = new bool[Activite.GetCategoriesString().Length];
                activiteAvenir = new bool[Activite.GetCategoriesString().Length];
                activitePasser = new bool[Activite.GetCategoriesString().Length];
                activitePresent = new bool[Activite.GetCategoriesString().Length];
                btnAjouterRDV.Enabled = true;
                barActiviteGenerales.Checked = true;
                barTransaction.Checked = false;
                System.Drawing.Font itemCheckBold = new System.Drawing.Font(itemCheck, System.Drawing.FontStyle.Bold);

                labTextType.Text = Langue.IsAnglais() ? "General activities " : "Activités générales ";
                barActiviteGenerales.ItemAppearance.Normal.Font = itemCheckBold;
                barTransaction.ItemAppearance.Normal.Font = new System.Drawing.Font(itemCheck, System.Drawing.FontStyle.Regular);
                // These defaults are replaced a few lines below by values from ActiviteEnCours.
                currentType = 0;
                currentCategory = 2;
                premiereSelection = false;
                barStaticTransaction.Caption = "";
                dgvCategories.Enabled = true;
                dgvCategories.Visible = true;
                ribbonPageGroup1.Enabled = true;

                // The category and type of the current activity replace the defaults set above.
                currentCategory = (int)ActiviteEnCours.Categorie;
                currentType = (int)ActiviteEnCours.TypeAct;
                // A new-lead category is shown under category 2.
                if (ActiviteEnCours.Categorie == Activite.Category.nouveauLead)
                {
                    currentCategory = 2;
                }

                // Category values 0 to 3 are kept and larger ones fall back to 2. For example, 5
                // becomes 2 and 3 stays 3. Negative values pass through unchanged.
                if (currentCategory > 2 && currentCategory != 3)
                {
                    currentCategory = 2;
                }
                // -1 means no status filter is selected.
                currentStatut = -1;

                labTextType.Text = Langue.IsAnglais() ? "General activities " : "Activités générales ";
                barTransaction.Checked = false;
                barActiviteGenerales.Checked = true;
                // An IdTypeActivite above 0 means the activity is linked to a record. The branch
                // on currentType decides which table supplies its reference. Types outside 1 to 6
                // set no reference.
                if (ActiviteEnCours.IdTypeActivite > 0)
                {
                    if (currentType == 1)
                    {
                        // Only the transaction type (1) fills barStaticTransaction's caption. For
                        // the other types it stays empty, as it was cleared above.
                        ActiviteEnCours.ReferenceTransaction = Convert.ToString(Entites.Singleton.GetInstance.GetDatabase.GetFacturation
                        .GetReferenceParTransac(ActiviteEnCours.IdTypeActivite));
                        referenceTransaction = Convert.ToInt32(ActiviteEnCours.ReferenceTransaction);
                        barStaticTransaction.Caption = "Transaction #" + referenceTransaction;
                    }
                    else
                        if (currentType == 4)
                        ActiviteEnCours.ReferenceTransaction = Entites.Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ActiviteEnCours.IdTypeActivite).Numero.ToString();
                    else
                            if (currentType == 6)
                        ActiviteEnCours.ReferenceTransaction = Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ActiviteEnCours.IdTypeActivite).Numero.ToString();
                    else
                                if (currentType == 2)
                        ActiviteEnCours.ReferenceTransaction = Entites.Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ActiviteEnCours.IdTypeActivite).numero.ToString();
                    else
                                    if (currentType == 3)
                        ActiviteEnCours.ReferenceTransaction = Entites.Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(ActiviteEnCours.IdTypeActivite).IdEchantillon.ToString();
                    else if (currentType == 5)
                    {
                        // For an order (type 5), the order number is also kept in
                        // referenceCommande.
                        ActiviteEnCours.ReferenceTransaction = Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite).NoCommande;
                        referenceCommande = ActiviteEnCours.ReferenceTransaction;
                    }
                }
                else
                {
                    // An unlinked activity clears both reference fields and the caption.
                    referenceTransaction = 0;
                    referenceCommande = "";
                    barStaticTransaction.Caption = "";
                }
                // This runs only after currentIdType, currentType and currentCategory are final,
                // so the refill and the content activation work from the loaded activity.
                currentIdType = ActiviteEnCours.IdTypeActivite;
                RemplirTblNoteMessage(true);
                premiereSelection = false;
                activerContenuActivite();
            }
        }
    }
}
