/*
 * Edits one scheduled date (an occurrence) of an assignment, either alone or from a delivery slip
 * that is linked to that date. Each constructor loads the assignment, the occurrence and any
 * routing-sheet detail. It then calls Chargement, which fills the inputs while their change
 * handlers are detached, then attaches EventChanged so that later user edits set isModify and
 * enable Save. Enregistrer reads the inputs back and writes them to the occurrence, the schedule
 * entry, the delivery slips and the routing sheet. When only the current slip should change, it
 * first splits the date into a new occurrence. Changing the date runs checks, saves, and then
 * moves the occurrence; the toolbar can also cancel the date or open the related-dates dialog.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using static RENSATIX.Entites.Horaire;
using DevExpress.XtraEditors;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmModifierOccurence : QRibbonForm
    {
        /// <summary>
        /// Loaded by id in the constructor. Enregistrer overwrites its TypeDAssignation and
        /// DispositionDuMateriel and saves them before any other write.
        /// </summary>
        InstallationAssignation assignation = null;
        /// <summary>
        /// The occurrence being edited. Enregistrer can replace it with a newly split occurrence,
        /// the date handler replaces it with what ReporterOccurenceLivraison returns, and the
        /// related-dates handler reloads it. Later steps always work on whatever object it holds at
        /// that moment.
        /// </summary>
        InstallationOccurence occurence = null;
        /// <summary>
        /// Set only by the slip constructor; it stays null when the form is opened for a bare
        /// occurrence. Many branches test it before touching slip data.
        /// </summary>
        Livraisons livraisonEnCours = null;
        /// <summary>
        /// True when at least one other slip shares this occurrence. It drives the "apply to the
        /// other slips?" prompts and the decision to split the occurrence. It is only set by the
        /// slip constructor, so the plain constructor leaves it false.
        /// </summary>
        bool occurenceContientPlusieursLivraisons = false;
        /// <summary>
        /// Null when the occurrence is on no routing sheet. Enregistrer can delete the detail and
        /// set this to null, or point it at a detail chosen in frmRechercheRoutage.
        /// </summary>
        Routage.Detail routageDetail = null;
        /// <summary>
        /// Dirty flag read by FormClosing to offer a save. It is set by user edits and cleared at
        /// the end of Chargement, after a successful save, and when an unavailable provider is
        /// rejected.
        /// </summary>
        bool isModify = false;

        /// <summary>
        /// Opens the form for a bare occurrence. The routing detail is looked up by occurrence id
        /// and the assignment type and status list.
        /// </summary>
        public frmModifierOccurence(int idAss, int idOcc)
        {
            // Must come first: every later step reads or writes designer controls.
            InitializeComponent();
            assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(idAss);
            occurence = InstallationOccurence.GetOccurenceParId(idOcc);
            // Null when the occurrence is not on a routing sheet. This choice later decides
            // whether the reserved-time box accepts free text.
            routageDetail = Singleton.GetInstance.GetDatabase.GetRoutage.GetRoutageDetailParIdOccurence(occurence.Id, Singleton.GetInstance.LstStatutInstallation);
            // Translation runs before Chargement, so any text Chargement sets on these labels is
            // not overwritten.
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Opens the form from a delivery slip. Unlike the other constructor, it finds the routing
        /// detail through the slip and records whether other slips share the occurrence.
        /// </summary>
        public frmModifierOccurence(int idAss, int idOcc, Livraisons livraison)
        {
            InitializeComponent();
            // Written in French first and replaced when the interface language is English.
            lblLivraison.Text = "Bon de livraison #" + livraison.Numero;
            if (Langue.IsAnglais()) lblLivraison.Text = "Delivery slip #" + livraison.Numero;
            assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(idAss);
            occurence = InstallationOccurence.GetOccurenceParId(idOcc);
            livraisonEnCours = livraison;
            // The current slip is passed so that it is not counted among its own siblings; any
            // slip returned means the date is shared.
            List<Livraisons> lstLivraisons = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(occurence.Id, livraison.IdLivraison);
            if (lstLivraisons.Count > 0) occurenceContientPlusieursLivraisons = true;
            // Looked up by slip id, so only the routing line of this slip is edited, even when
            // other slips share the occurrence.
            routageDetail = Singleton.GetInstance.GetDatabase.GetRoutage.GetRoutageDetailParIdLivraison(livraison.IdLivraison, Singleton.GetInstance.LstStatutInstallation);
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Chargement
        /// </summary>
        private void Chargement()
        {
            // The date picker's inner text box is registered rather than the picker itself; all
            // nine inputs receive the same entry behaviour.
            EvenementControle controle = new EvenementControle(this);
            controle.ActiverEntree(new Control[] { txtFs, dtpDateDeReport.txtDate, cmbModeLivraison, cmbTempsReserve, cmbTypeHoraire, txtCommentaire, cmbCategorieHoraire, heureDebut, heureFin });

            #region Check report connexes

            // The related-dates action is hidden when the occurrence is cancelled or already
            // installed, or when the assignment has no other active related date for it.
            if (occurence.Statut == Singleton.GetInstance.LstStatutInstallation.Find(t => t.Numero == (int)TypeEntite.Installation.annule).Id || occurence.Statut == Singleton.GetInstance.LstStatutInstallation.Find(t => t.Numero == (int)TypeEntite.Installation.installer).Id || !Singleton.GetInstance.GetDatabase.GetOccurence.OccurenceADateConnexeActive(occurence.Id, assignation.Id))
            {
                ((QMenuItem)qitmReportConnexes).Visible = false;
            }

            #endregion

            #region Tempsreserve
            // The order of these items is relied on throughout the form: index 0 AvantMidi, 1
            // ApresMidi, 2 DansLaJournee, 3 JourneeComplete, 4 Aucun; -1 means typed free text.
            foreach (string tempsReserve in InstallationOccurence.GetLstTempsReserveToString())
            {
                cmbTempsReserve.Items.Add(tempsReserve);
            }
            #endregion

            #region ModeLivraison
            // Detached while the data source and the stored value are applied, so that loading is
            // not counted as a user edit. It is reattached right after SelectedValue is set below.
            cmbModeLivraison.SelectedIndexChanged -= new System.EventHandler(cmbModeLivraison_SelectedIndexChanged);
            cmbModeLivraison.ValueMember = "IdModeLivraison";

            if (Langue.IsAnglais()) cmbModeLivraison.DisplayMember = "Anglais";
            else cmbModeLivraison.DisplayMember = "Francais";

            // Only active delivery modes are offered. A stored mode that is now inactive cannot be
            // selected, so SelectedValue leaves the box without a selection.
            cmbModeLivraison.DataSource = Singleton.GetInstance.LstModeLivraison.FindAll(m => m.Actif == true);
            #endregion

            #region Type d'horaire
            // Indices map to assignment types: 0 installation, 1 livraison, 2 cueillette, 3
            // rendezvous. The same mapping is repeated in Enregistrer, the date handler and the
            // type handler.
            cmbTypeHoraire.Items.AddRange(InstallationAssignation.GetLstTypeToString());
            #endregion

            #region Ctaégorie horaire
            // The leading row (ID 0, empty text) stands for "no category". Enregistrer turns any
            // value that is not above 0 into a null category.
            DataTable dtCategoriesHoraire = new DataTable();
            dtCategoriesHoraire.Columns.Add("ID", typeof(int));
            dtCategoriesHoraire.Columns.Add("Description");
            dtCategoriesHoraire.Rows.Add(0, "");

            // The descriptions come in the current language; the matching DescriptionFr or
            // DescriptionAn is chosen per row.
            List<Horaire.HoraireCategorie> lstCats = Singleton.GetInstance.GetDatabase.GetHoraire.GetLstCategoriesHoraire(Langue.IsAnglais());

            foreach (Horaire.HoraireCategorie c in lstCats)
            {
                dtCategoriesHoraire.Rows.Add(c.IdHoraireCategorie, (Langue.IsAnglais()) ? c.DescriptionAn : c.DescriptionFr);
            }
            cmbCategorieHoraire.DisplayMember = "Description";
            cmbCategorieHoraire.ValueMember = "ID";
            cmbCategorieHoraire.DataSource = dtCategoriesHoraire;
            // Starts on the empty row; the schedule's stored category replaces it further down
            // when one exists.
            cmbCategorieHoraire.SelectedValue = 0;
            #endregion

            #region Numéros des fournisseurs
            // The providers currently on the occurrence are joined with a trailing semicolon. For
            // example, numbers 12 and 40 give "12;40;", the same format that the search dialog and
            // the validator produce.
            List<Fournisseur> lstFourns = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(occurence.Id);
            string numeros = String.Empty;
            foreach (Fournisseur f in lstFourns)
            {
                numeros += String.Format("{0};", f.Numero);
            }

            txtFs.Text = numeros;
            // Marks the text as changed before calling the validator directly. The validator
            // ignores its sender and event arguments, so nulls are passed. Providers already on
            // the occurrence skip the availability check, so loading never shows that warning.
            txtFs.Modified = true;
            txtFs_Validating(null, null);
            #endregion

            #region Autre
            // Later code compares dtpDateDeReport.Date with occurence.Date to detect a
            // postponement, so both start equal.
            dtpDateDeReport.Date = occurence.Date;

            txtCommentaire.Text = occurence.Commentaire;
            // A non-blank comment on the slip takes precedence over the occurrence comment.
            if (livraisonEnCours != null && !String.IsNullOrWhiteSpace(livraisonEnCours.Commentaire)) txtCommentaire.Text = livraisonEnCours.Commentaire;

            cmbModeLivraison.SelectedValue = occurence.ModeLivraison;
            // Reattached only after the stored mode is selected, so loading never marks the form
            // as modified.
            cmbModeLivraison.SelectedIndexChanged += new System.EventHandler(cmbModeLivraison_SelectedIndexChanged);

            #region Temps Réservé
            // With no routing line the box is editable (DropDown), so a typed value such as a time
            // range can be kept as free text with index -1. On a routing sheet it is restricted to
            // the five presets.
            if (routageDetail == null)
            {
                cmbTempsReserve.DropDownStyle = ComboBoxStyle.DropDown;
                // Stored free text wins over the enum. Otherwise the enum is mapped to its index,
                // and any value not listed falls back to index 4 (Aucun).
                if (!String.IsNullOrWhiteSpace(occurence.StrTempsReserve))
                    cmbTempsReserve.Text = occurence.StrTempsReserve;
                else
                {
                    switch (occurence.TempsReserve)
                    {
                        case InstallationTemps.AvantMidi:
                            cmbTempsReserve.SelectedIndex = 0;
                            break;
                        case InstallationTemps.ApresMidi:
                            cmbTempsReserve.SelectedIndex = 1;
                            break;
                        case InstallationTemps.JourneeComplete:
                            cmbTempsReserve.SelectedIndex = 3;
                            break;
                        case InstallationTemps.Aucun:
                            cmbTempsReserve.SelectedIndex = 4;
                            break;
                        case InstallationTemps.DansLaJournee:
                            cmbTempsReserve.SelectedIndex = 2;
                            break;
                        default:
                            cmbTempsReserve.SelectedIndex = 4;
                            break;
                    }
                }
            }
            else
            {
                // On a routing sheet the routing line, not the occurrence, holds the reserved
                // time, because several slips of one date can each have their own line.
                cmbTempsReserve.DropDownStyle = ComboBoxStyle.DropDownList;
                // Setting SelectedIndex runs cmbTempsReserve_SelectedIndexChanged, which writes
                // preset hours into the time editors; the stored hours loaded further down
                // overwrite them.
                switch (routageDetail.TempsReserve)
                {
                    case InstallationTemps.AvantMidi:
                        cmbTempsReserve.SelectedIndex = 0;
                        break;
                    case InstallationTemps.ApresMidi:
                        cmbTempsReserve.SelectedIndex = 1;
                        break;
                    case InstallationTemps.JourneeComplete:
                        cmbTempsReserve.SelectedIndex = 3;
                        break;
                    case InstallationTemps.Aucun:
                        cmbTempsReserve.SelectedIndex = 4;
                        break;
                    case InstallationTemps.DansLaJournee:
                        cmbTempsReserve.SelectedIndex = 2;
                        break;
                    default:
                        cmbTempsReserve.SelectedIndex = 4;
                        break;
                }
            }
            #endregion

            if (livraisonEnCours != null)
            {
                // The slip status is looked up in the shared status list to compare its Numero
                // with the delivery statuses.
                TypeEntite type = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == livraisonEnCours.Statut);
                // Delivered, partially delivered, collected or cancelled slips lock the provider
                // field and its search button.
                if (type.Numero == (int)TypeEntite.Livraison.livrer || type.Numero == (int)TypeEntite.Livraison.livrerPartiellement || type.Numero == (int)TypeEntite.Livraison.collecteEffectuer || type.Numero == (int)TypeEntite.Livraison.annule)
                {
                    txtFs.Enabled = false; btnRechercherFs.Enabled = false;
                }
                else
                {
                    txtFs.Enabled = true; btnRechercherFs.Enabled = true;
                }
                // The slip's free-text hours are shown only when the box accepts free text, which
                // is when the occurrence is not on a routing sheet.
                if (!string.IsNullOrWhiteSpace(livraisonEnCours.HeuresReserveAscenceur) && cmbTempsReserve.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    cmbTempsReserve.Text = livraisonEnCours.HeuresReserveAscenceur;
                }
            }

            // Catégorie Horaire (champ Horaire)
            var horaire = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireAssignationParIdAssignation(assignation.Id);
            // The category is taken from the schedule linked to the assignment, and only a
            // positive id is selected; otherwise the empty row stays selected.
            if (horaire != null)
            {
                var h = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireParId(horaire.IdHoraire);

                if (h != null && h.IdCategorieHoraire.HasValue && h.IdCategorieHoraire.Value > 0)
                    cmbCategorieHoraire.SelectedValue = h.IdCategorieHoraire.Value;
            }

            // Heure début / fin
            var hd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occurence.Id);
            // Runs after the reserved-time index was set, so the stored start and end replace the
            // preset hours written by the index handler.
            if (hd != null)
            {
                // Both time handlers are detached so that these assignments neither recompute the
                // reserved time nor mark the form as modified. They are reattached in the reverse
                // order.
                heureFin.EditValueChanged -= new System.EventHandler(heureFin_EditValueChanged);
                heureDebut.EditValueChanged -= new System.EventHandler(heureDebut_EditValueChanged);
                heureDebut.EditValue = hd.DateDebut.ToShortTimeString();
                heureFin.EditValue = hd.DateFin.ToShortTimeString();
                heureFin.EditValueChanged += new System.EventHandler(heureFin_EditValueChanged);
                heureDebut.EditValueChanged += new System.EventHandler(heureDebut_EditValueChanged);
            }

            #endregion

            #region Type d'horaire

            // Runs the type handler from the designer. Because the index matches the saved type,
            // the handler only adjusts which provider controls are enabled and returns before
            // marking anything as modified. For cueillette this disables the provider field even
            // if the slip status left it enabled. A type not listed leaves the box without a
            // selection.
            switch (assignation.TypeDAssignation)
            {
                case InstallationAssignation.Type.installation:
                    cmbTypeHoraire.SelectedIndex = 0;
                    break;
                case InstallationAssignation.Type.livraison:
                    cmbTypeHoraire.SelectedIndex = 1;
                    break;
                case InstallationAssignation.Type.cueillette:
                    cmbTypeHoraire.SelectedIndex = 2;
                    break;
                case InstallationAssignation.Type.rendezvous:
                    cmbTypeHoraire.SelectedIndex = 3;
                    break;
            }

            #endregion

            #region Disposition du matériel
            // Exactly one radio is checked for the three known values. For any other value the
            // designer default (Non applicable) stays checked.
            if (assignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.na)
                rdnNonApplicable.Checked = true;
            else if (assignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.materielSurPlace)
                rdnMaterielSurPlace.Checked = true;
            else if (assignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.aRamasserParFS)
                rdnRamasserParFS.Checked = true;
            #endregion

            // Dirty tracking is attached last so that none of the programmatic changes above count
            // as user edits. The delivery mode and the time editors use their own handlers
            // instead, and the date picker is not tracked here.
            txtFs.TextChanged += new System.EventHandler(EventChanged);
            cmbTempsReserve.SelectedIndexChanged += new System.EventHandler(EventChanged);
            cmbTempsReserve.TextChanged += new System.EventHandler(EventChanged);
            cmbTypeHoraire.SelectedIndexChanged += new System.EventHandler(EventChanged);
            txtCommentaire.TextChanged += new System.EventHandler(EventChanged);
            rdnMaterielSurPlace.CheckedChanged += new System.EventHandler(EventChanged);
            rdnNonApplicable.CheckedChanged += new System.EventHandler(EventChanged);
            rdnRamasserParFS.CheckedChanged += new System.EventHandler(EventChanged);
            cmbCategorieHoraire.SelectedIndexChanged += new System.EventHandler(EventChanged);

            // Clears anything the loading handlers may have set, so the form opens as unmodified
            // with Save disabled.
            qitmEnregistrer.Enabled = false;
            isModify = false;
        }

        /// <summary>
        /// Shared change handler. It resets the background that validation sets with
        /// Util.GetCouleurTextbox, so a field flagged as invalid returns to normal once edited.
        /// </summary>
        private void EventChanged(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.SystemColors.Window;
            // Save stays disabled until a first real edit; Chargement disables it again at the
            // end.
            qitmEnregistrer.Enabled = true;
            isModify = true;
        }
        /// <summary>
        /// Enregistrer
        /// </summary>
        /// <returns></returns>
        private bool Enregistrer()
        {
            bool returnValue = true;
            // Filled from the text box and used for every provider write below; numbers that match
            // no provider are dropped.
            List<Fournisseur> lstFourns = new List<Fournisseur>();

            // Vérification du FS
            if (string.IsNullOrWhiteSpace(txtFs.Text) && cmbTypeHoraire.SelectedIndex == 0)
            {
                // A provider is required only when the type index is 0 (installation). Returning
                // false here leaves everything unsaved and keeps the form open.
                txtFs.BackColor = Util.GetCouleurTextbox;
                txtFs.Focus();
                return false;
            }
            else
            {
                // Splitting "12;40;" gives "12", "40" and an empty last entry, which the blank
                // check skips.
                foreach (string numero in txtFs.Text.Trim().Split(new Char[] { ';' }))
                {
                    if (string.IsNullOrWhiteSpace(numero))
                    {
                        continue;
                    }

                    Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(numero);
                    if (f != null) lstFourns.Add(f);
                }

                // Every number given was unknown, so for an installation the field is flagged the
                // same way as an empty one.
                if (lstFourns.Count <= 0 && cmbTypeHoraire.SelectedIndex == 0)
                {
                    txtFs.BackColor = Util.GetCouleurTextbox;
                    txtFs.Focus();
                    return false;
                }
            }

            // Decides whether the provider set changed: different counts, or an id in the new list
            // that is not in the stored list. For example, stored {5, 8} and new {5, 9} have equal
            // counts, but 9 is not found, so the set has changed.
            var lstFournsExistant = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(occurence.Id);
            bool changerss = false;

            if (lstFourns.Count != lstFournsExistant.Count) changerss = true;
            if (!changerss)
            {
                foreach (var fourn in lstFourns)
                {
                    var existe = lstFournsExistant.Find(l => l.IdFournisseur == fourn.IdFournisseur);
                    if (existe == null)
                    {
                        changerss = true;
                        break;
                    }
                }
            }

            // A routing sheet belongs to one provider. If the date moves to a different single
            // provider or to several providers, its routing line will be removed, so the user can
            // back out here before anything is written.
            if (changerss && routageDetail != null)
            {
                Routage ro = Singleton.GetInstance.GetDatabase.GetRoutage.GetRoutageParId(routageDetail.IdRoutage);
                if ((lstFourns.Count == 1 && lstFourns[0].IdFournisseur != ro.IdFournisseurService) || lstFourns.Count > 1)
                {
                    string c = $"Cette date à l'horaire sera détruite de la feuille de route #{ro.IdRoutage}, désirez-vous continuer?";
                    if (Langue.IsAnglais())
                        c = $"This date will be removed from the routing sheet #{ro.IdRoutage}, would you like to continue?";
                    // Answering No returns false before any data is written, so the form stays
                    // open with the edits intact.
                    if (MessageBox.Show(c, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return false;
                }
            }

            // Temps réservé a changer ?
            bool tempsReserveAChange = false;
            // Maps the selected index to the enum; index -1 (free text) keeps the occurrence's
            // current value, so free text alone does not count as an enum change.
            InstallationTemps tempsReserve = occurence.TempsReserve;
            switch (cmbTempsReserve.SelectedIndex)
            {
                case 4:
                    tempsReserve = InstallationTemps.Aucun;
                    break;
                case 0:
                    tempsReserve = InstallationTemps.AvantMidi;
                    break;
                case 1:
                    tempsReserve = InstallationTemps.ApresMidi;
                    break;
                case 2:
                    tempsReserve = InstallationTemps.DansLaJournee;
                    break;
                case 3:
                    tempsReserve = InstallationTemps.JourneeComplete;
                    break;
            }

            HoraireDetail hDetail = null;
            if (returnValue)
            {
                // The schedule entry for this occurrence; the provider and time updates near the
                // end of the method use it. It is replaced when the occurrence is split.
                hDetail = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occurence.Id);
            }
            // A change is detected either from the enum or, for a slip whose text was typed
            // freely, by comparing the slip's TempsReserve text with the typed value.
            if (tempsReserve != occurence.TempsReserve)
                tempsReserveAChange = true;
            else
            {
                if (livraisonEnCours != null)
                {
                    if (cmbTempsReserve.SelectedIndex == -1)
                    {
                        if (livraisonEnCours.TempsReserve != cmbTempsReserve.Text.Trim())
                        {
                            tempsReserveAChange = true;
                        }
                    }
                }
            }

            // Vérifier si il y a d'autres livaisons sur cette occurence de livraison
            List<Livraisons> lstLivraisonsConnexe = new List<Livraisons>();
            // These two flags record the user's answers. A No answer (flag stays false) together
            // with a detected change later causes the occurrence to be split.
            bool changerTempsReserve = false;
            bool changerRessource = false;
            // The three prompts are exclusive. Both time and provider changed without a routing
            // line asks about both; a time change alone without a routing line asks about the
            // time; a provider change asks about the provider, which is also the case reached when
            // a routing line exists.
            if (routageDetail == null && occurenceContientPlusieursLivraisons == true && tempsReserveAChange == true && changerss == true)
            {
                lstLivraisonsConnexe = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(occurence.Id, livraisonEnCours.IdLivraison);
                string liv = String.Empty;
                bool premier = true;
                // Builds a comma-separated list of slip numbers, for example "1001, 1002", with no
                // leading separator.
                lstLivraisonsConnexe.ForEach(l => { if (premier) { liv += l.Numero; premier = false; } else liv = liv + ", " + l.Numero; });
                string message = String.Format("Désirez-vous changer le fournisseur de service et le temps réservé sur les autres bons de livraison {0} associés à cette date?", liv);
                if (Langue.IsAnglais())
                    message = String.Format("Would you like to change the service provider and the reserved time on other delivery slips {0} on this date?", liv);
                // Yes applies both the provider and the reserved time to the sibling slips. No
                // leaves the flags false, so the current slip is split onto its own occurrence
                // further down.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    changerTempsReserve = true;
                    changerRessource = true;
                }
            }
            else if (routageDetail == null && occurenceContientPlusieursLivraisons == true && tempsReserveAChange == true)
            {
                // Same sibling lookup as above, used when only the reserved time changed.
                lstLivraisonsConnexe = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(occurence.Id, livraisonEnCours.IdLivraison);
                string liv = String.Empty;
                bool premier = true;
                lstLivraisonsConnexe.ForEach(l => { if (premier) { liv += l.Numero; premier = false; } else liv = liv + ", " + l.Numero; });
                string message = String.Format("Désirez-vous changer le temps réservé sur les autres bons de livraison {0} associés à cette date?", liv);
                if (Langue.IsAnglais())
                    message = String.Format("Would you like to change the reserved time on other delivery slips {0} on this date?", liv);
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    changerTempsReserve = true;
                }
            }
            else if (occurenceContientPlusieursLivraisons == true && changerss == true)
            {
                // Reached for a provider-only change, and also for any provider change while a
                // routing line exists, since the earlier branches require no routing line.
                lstLivraisonsConnexe = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(occurence.Id, livraisonEnCours.IdLivraison);
                string liv = String.Empty;
                bool premier = true;
                lstLivraisonsConnexe.ForEach(l => { if (premier) { liv += l.Numero; premier = false; } else liv = liv + ", " + l.Numero; });
                string message = String.Format("Désirez-vous changer le fournisseur de service sur les autres bons de livraison {0} associés à cette date?", liv);
                if (Langue.IsAnglais())
                    message = String.Format("Would you like to change the service provider on other delivery slips {0} on this date?", liv);
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    changerRessource = true;
                }
            }

            // Busy cursor for the remaining database writes; it is reset just before the final
            // return.
            this.Cursor = Cursors.AppStarting;
            // Enregistrer le prochain déplacement
            assignation.DispositionDuMateriel = InstallationAssignation.DispositionMateriel.na;
            // The disposition is first reset to not applicable, then replaced by whichever radio
            // is checked.
            if (rdnMaterielSurPlace.Checked)
                assignation.DispositionDuMateriel = InstallationAssignation.DispositionMateriel.materielSurPlace;
            else if (rdnRamasserParFS.Checked)
                assignation.DispositionDuMateriel = InstallationAssignation.DispositionMateriel.aRamasserParFS;

            // The previous type and provider are kept so that later steps can decide on reordering
            // deliveries, removing routing lines, notifications and tracking entries.
            InstallationAssignation.Type old = assignation.TypeDAssignation;
            int oldFs = occurence.IdFournService;
            // The same index-to-type mapping as in Chargement; no selection falls back to
            // installation.
            if (cmbTypeHoraire.SelectedIndex == 0)
                assignation.TypeDAssignation = InstallationAssignation.Type.installation;
            else if (cmbTypeHoraire.SelectedIndex == 1)
                assignation.TypeDAssignation = InstallationAssignation.Type.livraison;
            else if (cmbTypeHoraire.SelectedIndex == 2)
                assignation.TypeDAssignation = InstallationAssignation.Type.cueillette;
            else if (cmbTypeHoraire.SelectedIndex == 3)
                assignation.TypeDAssignation = InstallationAssignation.Type.rendezvous;
            else
                assignation.TypeDAssignation = InstallationAssignation.Type.installation;
            // The assignment is saved immediately, before the occurrence is split or its providers
            // change.
            assignation.UpdateTypeHoraireEtDispositionMateriel();

            if (returnValue)
            {
                // Mirrors the assignment type and disposition onto the matching schedule values
                // and stores the chosen category on the linked schedule.
                var horaireAss = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireAssignationParIdAssignation(assignation.Id);
                if (horaireAss != null)
                {
                    var horaireCourant = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireParId(horaireAss.IdHoraire);

                    // Installation is the default; only cueillette, livraison and rendezvous map
                    // to other schedule types.
                    Horaire.TypeHoraire t = Horaire.TypeHoraire.installation;
                    if (assignation.TypeDAssignation == InstallationAssignation.Type.cueillette)
                        t = Horaire.TypeHoraire.cueillette;
                    else if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                        t = Horaire.TypeHoraire.livraison;
                    else if (assignation.TypeDAssignation == InstallationAssignation.Type.rendezvous)
                        t = Horaire.TypeHoraire.rendezvous;
                    // Endroit de la machine
                    Horaire.DispositionMateriel d = Horaire.DispositionMateriel.na;
                    if (assignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.materielSurPlace)
                        d = Horaire.DispositionMateriel.materielSurPlace;
                    else if (assignation.DispositionDuMateriel == InstallationAssignation.DispositionMateriel.aRamasserParFS)
                        d = Horaire.DispositionMateriel.aRamasserParFS;
                    // The empty row has value 0, so choosing it stores a null category.
                    int? idCat = null; if (Convert.ToInt32(cmbCategorieHoraire.SelectedValue) > 0) idCat = Convert.ToInt32(cmbCategorieHoraire.SelectedValue);
                    // Opérations
                    horaireCourant.TypeDeHoraire = t;
                    horaireCourant.DispositionDuMateriel = d;
                    horaireCourant.IdCategorieHoraire = idCat;
                    // One call writes the schedule type, the disposition and the category
                    // together.
                    horaireCourant.UpdateTypeHoraireEtDispositionMaterielEtCategorieHoraire();
                }
            }

            // The occurrence holds a single provider id. Several providers, or none, store 0, and
            // the full list is kept in the provider rows written below.
            if (lstFourns.Count == 1)
                occurence.IdFournService = lstFourns[0].IdFournisseur;
            else
                occurence.IdFournService = 0;

            // The slip type follows the new assignment type only when that type actually changed.
            // A delivery-before-installation slip stays as it is when the type becomes livraison,
            // and rendezvous leaves the slip type unchanged.
            if (livraisonEnCours != null && old != assignation.TypeDAssignation)
            {
                Livraisons.TypeLivraison type = livraisonEnCours.TypeDeLivraison;
                switch (assignation.TypeDAssignation)
                {
                    case InstallationAssignation.Type.installation:
                        type = Livraisons.TypeLivraison.installation;
                        break;
                    case InstallationAssignation.Type.livraison:
                        if (type != Livraisons.TypeLivraison.livraisonAvantInstallation) type = Livraisons.TypeLivraison.livraison;
                        break;
                    case InstallationAssignation.Type.cueillette:
                        type = Livraisons.TypeLivraison.cueilletteUlterieur;
                        break;
                }

                // Written only when the mapped type differs from the slip's current type.
                if (type != livraisonEnCours.TypeDeLivraison)
                {
                    livraisonEnCours.TypeDeLivraison = type;
                    livraisonEnCours.UpdateTypeLivraison();
                }
            }

            // Free text typed in the reserved-time box is stored as the slip's hours.
            if (livraisonEnCours != null && cmbTempsReserve.SelectedIndex == -1)
            {
                string temps = cmbTempsReserve.Text.Trim();
                livraisonEnCours.HeuresReserveAscenceur = temps;
                livraisonEnCours.Update();
            }

            // Because && binds tighter than ||, this reads as a shared occurrence where either the
            // provider changed and the user declined to change the siblings, or the time changed
            // and the user declined. In either case this slip is moved to its own copy of the
            // occurrence.
            if (livraisonEnCours != null && occurenceContientPlusieursLivraisons == true && (changerss == true && changerRessource == false || tempsReserveAChange == true && changerTempsReserve == false))
            {
                // The copy takes the old occurrence's fields. IdFournService already holds the new
                // single provider set above, while TempsReserve is still the old value.
                InstallationOccurence newOccurence = new InstallationOccurence();
                newOccurence.Commentaire = occurence.Commentaire;
                newOccurence.Date = occurence.Date;
                newOccurence.IdAssignation = assignation.Id;
                newOccurence.Statut = occurence.Statut;
                newOccurence.IdFournService = occurence.IdFournService;
                newOccurence.ModeLivraison = occurence.ModeLivraison;
                newOccurence.TempsReserve = occurence.TempsReserve;
                newOccurence.Ordre = occurence.Ordre;
                // Ajouter returns the new id, which is stored on the copy before anything links to
                // it.
                newOccurence.Id = newOccurence.Ajouter(assignation.Id);
                // From here on, occurence is the new copy, so the routing, provider, time and
                // comment steps below all apply to it rather than to the shared original.
                occurence = newOccurence;

                // Delivery occurrences of that day are renumbered to include the new one.
                if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                    Methodes.OrdonnerOccurenceLivraison(newOccurence.Date);

                // Gestion nouvelle horaire
                HoraireDetail newHDetail = null;
                #region Horaire
                if (returnValue)
                {
                    var assHor = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireAssignationParIdAssignation(assignation.Id);
                    if (assHor != null)
                    {
                        // The start and end come from the time editors on the occurrence's date.
                        // Reserved time JourneeComplete, DansLaJournee or Aucun makes the entry
                        // all-day; AvantMidi forces 06:00–12:00 and ApresMidi forces 12:00–23:00.
                        bool newAllDay = false;
                        DateTime newDateDebut = new DateTime(newOccurence.Date.Year, newOccurence.Date.Month, newOccurence.Date.Day, heureDebut.Time.Hour, heureDebut.Time.Minute, 0);
                        DateTime newDateFin = new DateTime(newOccurence.Date.Year, newOccurence.Date.Month, newOccurence.Date.Day, heureFin.Time.Hour, heureFin.Time.Minute, 0);

                        // Temps réservé
                        if (newOccurence.TempsReserve == InstallationTemps.JourneeComplete || newOccurence.TempsReserve == InstallationTemps.DansLaJournee || newOccurence.TempsReserve == InstallationTemps.Aucun) newAllDay = true;
                        else if (occurence.TempsReserve == InstallationTemps.AvantMidi) { newDateDebut = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 6, 0, 0); newDateFin = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 12, 0, 0); }
                        else if (occurence.TempsReserve == InstallationTemps.ApresMidi) { newDateDebut = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 12, 0, 0); newDateFin = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 23, 0, 0); }

                        // A new schedule entry under the same schedule as the assignment, with the
                        // copy's status and comment.
                        newHDetail = new HoraireDetail(0, assHor.IdHoraire, newDateDebut, newDateFin, newAllDay, newOccurence.Statut, newOccurence.Commentaire);
                        newHDetail.Insert();

                        // Links the new schedule entry to the new occurrence so that later lookups
                        // by occurrence find it.
                        HoraireDetail.HoraireDetailOccurence hdetailOcc = new HoraireDetail.HoraireDetailOccurence(newHDetail.IdHoraireDetail, newOccurence.Id);
                        hdetailOcc.Insert();
                    }
                }
                // Replaces the original entry, so the provider and time updates at the end of the
                // method target the new one. It stays null if the assignment has no schedule.
                hDetail = newHDetail;
                #endregion

                #region Suivi horaire
                // Builds a tracking entry with the nouvelleOccurence action for the new copy.
                SuiviHoraire sHoraire = new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignation.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignation.NoClient), assignation.IdUsagerVendeur, newOccurence.IdFournService, newOccurence.Statut, newOccurence.Date, assignation.TypeDAssignation, assignation.IdSuccursale, SuiviHoraire.Action.nouvelleOccurence, SuiviHoraire.Provenance.horaire);
                #endregion

                // Changer l'occurence sur Livraison/Routage
                if (livraisonEnCours.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                {
                    // A delivery-before-installation slip on a delivery assignment points to its
                    // date through IdOccurenceLivraison; every other slip points through
                    // IdOccurence.
                    livraisonEnCours.IdOccurenceLivraison = newOccurence.Id;
                    livraisonEnCours.UpdateOccurenceLivraison();
                }
                else
                {
                    livraisonEnCours.IdOccurence = newOccurence.Id;
                    livraisonEnCours.UpdateOccurence();
                }

                if (routageDetail != null)
                {
                    // The slip's routing line is moved onto the new occurrence as well.
                    routageDetail.IdOccurence = newOccurence.Id;
                    routageDetail.UpdateOccurence();
                }
            }
            else
            {
                // Enregistrer la ressource sur la livraison en cours
                if (livraisonEnCours != null && changerss)
                {
                    // Without a split, the current slip's provider rows are replaced. Only rows of
                    // the chosen type are deleted and reinserted, so a
                    // delivery-before-installation slip keeps its default providers and changes
                    // its additional ones.
                    Livraisons.FournisseurService.Type type = Livraisons.FournisseurService.Type.defaut;

                    if (livraisonEnCours.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                    {
                        type = Livraisons.FournisseurService.Type.fournisseurAdditionnelle;
                    }
                    Singleton.GetInstance.GetDatabase.GetLivraison.DeleteFournisseurServiceParLivraison(livraisonEnCours.IdLivraison, type);

                    // With an empty list this leaves the slip with no providers of that type.
                    foreach (Fournisseur f in lstFourns)
                    {
                        Livraisons.FournisseurService lfserv = new Livraisons.FournisseurService(livraisonEnCours.IdLivraison, f.IdFournisseur, type);
                        lfserv.Insert();
                    }
                }

                // Enregistrer la ressource sur les autres livraisons connexe
                if (occurenceContientPlusieursLivraisons && changerRessource && livraisonEnCours != null)
                {
                    // Applied only when the user answered Yes. The current slip is skipped because
                    // it was handled just above.
                    foreach (Livraisons l in lstLivraisonsConnexe.FindAll(l => l.IdLivraison != livraisonEnCours.IdLivraison))
                    {
                        // The type is chosen per sibling slip, using that slip's own type.
                        Livraisons.FournisseurService.Type type = Livraisons.FournisseurService.Type.defaut;

                        if (l.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                        {
                            type = Livraisons.FournisseurService.Type.fournisseurAdditionnelle;
                        }
                        Singleton.GetInstance.GetDatabase.GetLivraison.DeleteFournisseurServiceParLivraison(l.IdLivraison, type);

                        foreach (Fournisseur f in lstFourns)
                        {
                            Livraisons.FournisseurService lfserv = new Livraisons.FournisseurService(l.IdLivraison, f.IdFournisseur, type);
                            lfserv.Insert();
                        }
                    }
                }

                // Enregistrer l'heure réservé sur les autres livraisons connexe
                if (occurenceContientPlusieursLivraisons && changerTempsReserve && cmbTempsReserve.SelectedIndex == -1 && livraisonEnCours != null)
                {
                    // The typed hours are copied to the siblings only when the box holds free text
                    // and the user agreed to change the reserved time.
                    foreach (Livraisons l in lstLivraisonsConnexe.FindAll(l => l.IdLivraison != livraisonEnCours.IdLivraison))
                    {
                        l.HeuresReserveAscenceur = livraisonEnCours.HeuresReserveAscenceur;
                        l.Update();
                    }
                }
            }

            #region Routage

            // Si l'occurence ne bloque pas de TOA, il faut la supprimer de son routage
            if (changerss && routageDetail != null)
            {
                // Routing lines belong to one provider, so a provider change can take this date
                // off its sheet.
                Routage ro = Singleton.GetInstance.GetDatabase.GetRoutage.GetRoutageParId(routageDetail.IdRoutage);

                // Le routage ne contient pas le bon fournisseur
                if (occurence.IdFournService > 0 && occurence.IdFournService != ro.IdFournisseurService)
                {
                    // The routing-sheet row for this line is read before the line is deleted, so
                    // it can be offered to another sheet. IdClient is copied from the line onto
                    // that row.
                    var horDatRoutage = Routage.Detail.GetLstHoraireLivraison(ro.IdRoutage);
                    VmHoraireDuJour hData = horDatRoutage.Find(d => d.IdDtlRoutage == routageDetail.IdDetail);
                    hData.IdClient = routageDetail.IdClient;

                    // Once the line is deleted, routageDetail becomes null, so the reserved-time
                    // branch below treats the occurrence as not routed unless another sheet is
                    // picked.
                    routageDetail.Delete();
                    routageDetail = null;

                    // A sheet left with no lines is deleted as well.
                    var lstDetail = Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParRoutageMixte(ro.IdRoutage);
                    if (lstDetail.Count <= 0)
                    {
                        ro.Delete();
                    }

                    Fournisseur fourService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(occurence.IdFournService, false);
                    // Searches the sheets for the date in the picker and the new provider's
                    // display name, falling back to Nom when NomAffichage is blank. When saving as
                    // part of a postponement, this is the new date.
                    var ldRo = Singleton.GetInstance.GetDatabase.GetRoutage.GetLstRoutageParDatePourRecherche(dtpDateDeReport.Date, String.Empty, String.IsNullOrWhiteSpace(fourService.NomAffichage) ? fourService.Nom : fourService.NomAffichage, String.Empty);

                    if (ldRo.Count > 0)
                    {
                        string quest = "Désirez-vous ajouter cette date à une feuille de route existante?";
                        if (Langue.IsAnglais()) quest = "Would you like to add this date to an existing routing sheet?";
                        if (MessageBox.Show(quest, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            // Resetting the detail id to 0 makes the search form treat the row as
                            // a new line to add.
                            hData.IdDtlRoutage = 0;
                            List<VmHoraireDuJour> lstHor = new List<VmHoraireDuJour>();
                            lstHor.Add(hData);

                            frmRechercheRoutage fRecheRouteAjouter = new frmRechercheRoutage(dtpDateDeReport.Date, lstHor, String.IsNullOrWhiteSpace(fourService.NomAffichage) ? fourService.Nom : fourService.NomAffichage);

                            fRecheRouteAjouter.lstRoutage = ldRo;
                            // The sheets found above are passed in so the user can pick one.
                            fRecheRouteAjouter.ShowDialog();

                            // A positive id means the row was added; the new line then receives
                            // the reserved-time and comment updates below.
                            if (fRecheRouteAjouter.IdRoutageDetail > 0)
                                routageDetail = Singleton.GetInstance.GetDatabase.GetRoutage.GetDetailParId(fRecheRouteAjouter.IdRoutageDetail);
                        }
                    }
                }
                else if (occurence.IdFournService == 0)
                {
                    // With no single provider (IdFournService 0), the line is removed and no other
                    // sheet is offered. When the new single provider owns the sheet, the line is
                    // kept.
                    routageDetail.Delete();
                    routageDetail = null;

                    var lstDetail = Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParRoutageMixte(ro.IdRoutage);
                    if (lstDetail.Count <= 0)
                    {
                        ro.Delete();
                    }
                }
            }

            #endregion

            // Supprimer les Fournisseurs de l'occurence
            Singleton.GetInstance.GetDatabase.GetOccurence.DeleteFournisseurParOccurence(occurence.Id);

            #region Horaire
            // Supprimer les Fournisseurs de l'horaire
            if (returnValue)
            {
                if (hDetail != null)
                {
                    // Occurrence providers and schedule-entry providers are both cleared and then
                    // rebuilt from lstFourns, so an empty list leaves neither with any provider.
                    hDetail.DeleteFournisseurs();
                }
            }
            #endregion

            // Entrer les Fournisseurs modifiés
            foreach (Fournisseur f in lstFourns)
            {
                // One provider row per provider on the occurrence, using the current occurrence,
                // which may be the split copy.
                InstallationOccurence.FournisseurService insert = new InstallationOccurence.FournisseurService(occurence.Id, f.IdFournisseur);
                insert.Insert();

                #region Horaire
                // Entrer les Fournisseurs modifiés pour l'horaire
                if (returnValue)
                {
                    if (hDetail != null)
                    {
                        HoraireDetail.HoraireDetailFournisseur ins = new HoraireDetail.HoraireDetailFournisseur(hDetail.IdHoraireDetail, f.IdFournisseur);
                        ins.Insert();
                    }
                }
                #endregion

                // When the provider set changed and the date is today, each provider gets a
                // notification. A dedicated connection is opened and closed for each call.
                if (changerss && DateTime.Now.Date == occurence.Date.Date)
                {
                    Connexion conn = new Connexion(true);
                    conn.MySqlCommande.Connection.Open();
                    // The client id is resolved through GetDatabase2 with the same command object,
                    // so both calls share the open connection.
                    Methodes.EnvoyerNotificationNouvelleDateHoraire(conn.MySqlCommande, f.IdFournisseur, Singleton.GetInstance.GetDatabase2.GetClient.GetIdClientParNumero(conn.MySqlCommande, assignation.NoClient));
                    conn.MySqlCommande.Connection.Close();
                    conn.Dispose();
                }
            }

            // Stores the selected mode id, or 0 when nothing is selected.
            if (cmbModeLivraison.SelectedValue != null)
                occurence.ModeLivraison = (int)cmbModeLivraison.SelectedValue;
            else
                occurence.ModeLivraison = 0;

            // The occurrence comment is left alone when several slips share it; the slip comment
            // is always written when a slip is open.
            if (livraisonEnCours == null || !occurenceContientPlusieursLivraisons)
                occurence.Commentaire = txtCommentaire.Text.Trim();
            if (livraisonEnCours != null)
            {
                livraisonEnCours.Commentaire = txtCommentaire.Text.Trim();
                livraisonEnCours.UpdateCommentaire();
            }

            // Captured before any change. It is later compared with the new value to decide
            // whether deliveries are reordered.
            InstallationTemps oldTempsReserve = occurence.TempsReserve;
            // On a routing sheet, the reserved time lives on the routing line; the occurrence
            // value is only updated when no other slip shares it.
            if (routageDetail != null)
            {
                oldTempsReserve = routageDetail.TempsReserve;
                InstallationTemps newTempsReserve = routageDetail.TempsReserve;
                // Index -1 keeps the line's value, which should not happen here because a routed
                // box is a DropDownList.
                switch (cmbTempsReserve.SelectedIndex)
                {
                    case 4:
                        newTempsReserve = InstallationTemps.Aucun;
                        break;
                    case 0:
                        newTempsReserve = InstallationTemps.AvantMidi;
                        break;
                    case 1:
                        newTempsReserve = InstallationTemps.ApresMidi;
                        break;
                    case 2:
                        newTempsReserve = InstallationTemps.DansLaJournee;
                        break;
                    case 3:
                        newTempsReserve = InstallationTemps.JourneeComplete;
                        break;
                }

                // A blank comment never replaces the line's comment.
                if (routageDetail.Commentaire != txtCommentaire.Text && !String.IsNullOrWhiteSpace(txtCommentaire.Text))
                {
                    routageDetail.Commentaire = txtCommentaire.Text.Trim();
                    routageDetail.Update();
                }

                // When the line's time changes, every line of the sheet is sorted by the numeric
                // value of its TempsReserve, with ties kept in their previous Ordre, and then
                // renumbered 1, 2, 3…
                if (oldTempsReserve != newTempsReserve)
                {
                    routageDetail.TempsReserve = newTempsReserve;
                    routageDetail.Update();

                    // Changer l'ordre des occurences dans le routage.
                    var detaillst = Routage.Detail.GetLstDetailParRoutage(routageDetail.IdRoutage);
                    detaillst = detaillst.OrderBy(l => (int)l.TempsReserve).ThenBy(l => l.Ordre).ToList();
                    int ordre = 1;
                    detaillst.ForEach(l => { l.Ordre = ordre; ordre++; l.UpdateOrdre(); });
                }

                // Modifier le temps réservé sur l'occurence uniquement si il n'y a qu'une seule livraison associée à l'occurence
                if (!occurenceContientPlusieursLivraisons)
                {
                    // Presets clear StrTempsReserve, so the enum becomes the value shown next
                    // time.
                    occurence.TempsReserve = newTempsReserve;
                    occurence.StrTempsReserve = String.Empty;
                }
            }
            else
            {
                // Without a routing line, free text (-1) is stored in StrTempsReserve and the enum
                // is left as it was; choosing a preset stores the enum and clears the text.
                switch (cmbTempsReserve.SelectedIndex)
                {
                    case -1:
                        occurence.StrTempsReserve = cmbTempsReserve.Text.Trim();
                        break;
                    case 4:
                        occurence.TempsReserve = InstallationTemps.Aucun;
                        occurence.StrTempsReserve = String.Empty;
                        break;
                    case 0:
                        occurence.TempsReserve = InstallationTemps.AvantMidi;
                        occurence.StrTempsReserve = String.Empty;
                        break;
                    case 1:
                        occurence.TempsReserve = InstallationTemps.ApresMidi;
                        occurence.StrTempsReserve = String.Empty;
                        break;
                    case 2:
                        occurence.TempsReserve = InstallationTemps.DansLaJournee;
                        occurence.StrTempsReserve = String.Empty;
                        break;
                    case 3:
                        occurence.TempsReserve = InstallationTemps.JourneeComplete;
                        occurence.StrTempsReserve = String.Empty;
                        break;
                }
            }
            // A single write saves the provider, the reserved time, the delivery mode and the
            // comment of the current occurrence.
            occurence.UpdateFsTempsReserveModeLivComment();

            // Deliveries of the day are renumbered when the occurrence becomes a delivery, when a
            // delivery's reserved time changed, or when it stops being a delivery.
            if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison && (old != InstallationAssignation.Type.livraison || oldTempsReserve != occurence.TempsReserve))
                Methodes.OrdonnerOccurenceLivraison(occurence.Date);
            else if (old == InstallationAssignation.Type.livraison && old != assignation.TypeDAssignation)
                Methodes.OrdonnerOccurenceLivraison(occurence.Date);

            #region Horaire
            // Entrer les Fournisseurs modifiés pour l'horaire
            if (returnValue)
            {
                // The schedule entry takes the comment and the times from the editors. The same
                // reserved-time rule as for a split applies: all-day for three values, 06:00–12:00
                // for AvantMidi and 12:00–23:00 for ApresMidi.
                if (hDetail != null)
                {
                    hDetail.Commentaire = txtCommentaire.Text.Trim();
                    bool allDay = false;
                    DateTime dateDebut = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, heureDebut.Time.Hour, heureDebut.Time.Minute, 0);
                    DateTime dateFin = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, heureFin.Time.Hour, heureFin.Time.Minute, 0);

                    // Temps réservé
                    if (occurence.TempsReserve == InstallationTemps.JourneeComplete || occurence.TempsReserve == InstallationTemps.DansLaJournee || occurence.TempsReserve == InstallationTemps.Aucun) allDay = true;
                    else if (occurence.TempsReserve == InstallationTemps.AvantMidi) { dateDebut = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 6, 0, 0); dateFin = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 12, 0, 0); }
                    else if (occurence.TempsReserve == InstallationTemps.ApresMidi) { dateDebut = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 12, 0, 0); dateFin = new DateTime(occurence.Date.Year, occurence.Date.Month, occurence.Date.Day, 23, 0, 0); }

                    // These are recomputed from the occurrence's current TempsReserve, which is
                    // the value just saved above.
                    hDetail.DateDebut = dateDebut;
                    hDetail.DateFin = dateFin;
                    hDetail.AllDay = allDay;
                    hDetail.Update(null, null, true);
                }
            }
            #endregion

            #region Suivi horaire
            // Follow-up work that runs only when the assignment type changed.
            if (old != assignation.TypeDAssignation)
            {
                // Builds a tracking entry with the changementType action.
                SuiviHoraire sHoraire = new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignation.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignation.NoClient), assignation.IdUsagerVendeur, occurence.IdFournService, occurence.Statut, occurence.Date, assignation.TypeDAssignation, assignation.IdSuccursale, SuiviHoraire.Action.changementType, SuiviHoraire.Provenance.horaire);

                #region Notification
                // If the occurrence is on a routing sheet, the delivery follow-up group is
                // notified of the type change. NoReference must parse as an integer to find the
                // transaction; a blank reference means no notification is sent.
                if (Singleton.GetInstance.GetDatabase.GetRoutage.GetLstDetailParOccurence(occurence.Id).Count > 0)
                {
                    InstallationAssignation assGet = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occurence.IdAssignation);
                    Transaction trans = null;
                    if (!String.IsNullOrWhiteSpace(assGet.NoReference)) trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(assGet.NoReference));

                    if (trans != null)
                    {
                        Notification notif = new Notification();
                        // Sent to a group, not a person, so AUsager is 0.
                        notif.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                        notif.AUsager = 0;
                        notif.Date = DateTime.Now;
                        notif.DeUsager = Auth.Usager.Id;
                        notif.numReference = trans.Reference.ToString();
                        notif.typeNotification = Notification.TypeNotification.horaireModifier;
                        notif.IdSuccursale = trans.IdSuccursale;
                        if (Langue.IsAnglais())
                            notif.Commentaire = "A booking to the schedule, dated " + occurence.Date.ToShortDateString() + ", was modify. New schedule type : " + InstallationAssignation.GetTypeToString(assignation.TypeDAssignation);
                        else notif.Commentaire = "Une assignation à l'horaire, prévue le : " + occurence.Date.ToShortDateString() + ", a changé de type d'horaire. Nouveau type : " + InstallationAssignation.GetTypeToString(assignation.TypeDAssignation);
                        notif.commentaireGlobal = notif.Commentaire;
                        notif.Insert(true);
                    }
                }
                else if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison && Singleton.GetInstance.GetDatabase.GetRoutage.RoutageExisteParDate(occurence.Date))
                {
                    // Otherwise, a new delivery on a date that already has routing sheets notifies
                    // the same group, this time without a transaction lookup.
                    Notification notif = new Notification();
                    notif.AUsager = 0;
                    notif.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                    if (Langue.IsAnglais())
                        notif.Commentaire = "A new delivery, dated" + occurence.Date.ToLongDateString() + " has been booked to the schedule";
                    else
                        notif.Commentaire = "Une nouvelle livraison datant du " + occurence.Date.ToLongDateString() + " a été ajoutée à l'horaire";
                    notif.commentaireGlobal = String.Empty;
                    notif.Date = DateTime.Now;
                    notif.DeUsager = Auth.Usager.Id;
                    notif.numReference = assignation.NoReference;
                    notif.typeNotification = Notification.TypeNotification.nouvellelivraison;
                    notif.IdSuccursale = Auth.IdSuccursale;
                    notif.datePrevue = occurence.Date;
                    notif.Insert(true);
                }
                #endregion

                // A date that was a delivery is taken off all routing sheets when its type
                // changes.
                if (old == InstallationAssignation.Type.livraison)
                {
                    Singleton.GetInstance.GetDatabase.GetRoutage.DeleteOccurence(occurence.Id);
                }
            }

            // Builds a tracking entry with the changementFS action when the single stored provider
            // changed, which includes a change to or from 0.
            if (oldFs != occurence.IdFournService)
            {
                SuiviHoraire sHoraire = new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignation.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignation.NoClient), assignation.IdUsagerVendeur, occurence.IdFournService, occurence.Statut, occurence.Date, assignation.TypeDAssignation, assignation.IdSuccursale, SuiviHoraire.Action.changementFS, SuiviHoraire.Provenance.horaire);
            }
            #endregion

            this.Cursor = Cursors.Default;
            // Returns false only at the provider checks and the routing warning; each write above
            // is committed as it runs.
            return true;
        }

        /// <summary>
        /// Envoi la/les notifications de la mise à jour de cette occurence
        /// </summary>
        private void EnvoyerNotifReporte(InstallationOccurence occ)
        {
            // Notifies the seller of the assignment's base transaction. The transaction is found
            // by parsing NoReference as an integer, and nothing is sent when the reference is
            // blank or no transaction is found.
            Transaction transDeBase = null;
            if (!String.IsNullOrWhiteSpace(assignation.NoReference)) transDeBase = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(assignation.NoReference));

            if (transDeBase != null)
            {
                Notification notification = new Notification();
                notification.AGroupeUsager = Notification.GroupNotification.aucun;
                notification.AUsager = transDeBase.IdUsagerVendeur;
                notification.commentaireGlobal = String.Empty;
                notification.Date = DateTime.Now;
                notification.DeUsager = Auth.Usager.Id;
                notification.numReference = transDeBase.Reference.ToString();
                notification.typeNotification = Notification.TypeNotification.horaireModifier;
                notification.IdSuccursale = transDeBase.IdSuccursale;
                // Index 1 of the status description is used in English and index 0 in French,
                // followed by the occurrence comment.
                if (Langue.IsAnglais())
                    notification.Commentaire = "A booking to the schedule, dated " + occ.Date.ToShortDateString() + ", was modify. New status : " + Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(occ.Statut)[1] + " " + occ.Commentaire;
                else
                    notification.Commentaire = "Une assignation à l'horaire, prévue le : " + occ.Date.ToShortDateString() + ", a été modifiée. Nouveau statut : " + Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(occ.Statut)[0] + " " + occ.Commentaire;
                notification.commentaireGlobal = notification.Commentaire;

                notification.Insert(true);
            }
        }
        /// <summary>
        /// Envoi la/les notifications de la mise à jour de cette occurence
        /// </summary>
        private void EnvoyerNotif(InstallationOccurence occ, bool envoienotifresponsablelivraisons = false)
        {
            // Reloads the assignment from the occurrence's own IdAssignation. This local variable
            // hides the field, and a missing assignment sends nothing.
            InstallationAssignation assignation = Singleton.GetInstance.GetDatabase.GetOccurence.GetAssignationParId(occ.IdAssignation);
            if (assignation == null) return;
            Transaction transDeBase = null;
            if (!String.IsNullOrWhiteSpace(assignation.NoReference)) transDeBase = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(assignation.NoReference));

            if (transDeBase != null)
            {
                Notification notification = new Notification();
                notification.AGroupeUsager = Notification.GroupNotification.aucun;
                notification.AUsager = transDeBase.IdUsagerVendeur;
                notification.Date = DateTime.Now;
                notification.DeUsager = Auth.Usager.Id;
                notification.numReference = transDeBase.Reference.ToString();
                notification.typeNotification = Notification.TypeNotification.horaireModifier;
                notification.IdSuccursale = transDeBase.IdSuccursale;
                if (Langue.IsAnglais())
                    notification.Commentaire = "A booking to the schedule, dated " + occ.Date.ToShortDateString() + ", was modify. New status : " + Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(occ.Statut)[1];
                else
                    notification.Commentaire = "Une assignation à l'horaire, prévue le : " + occ.Date.ToShortDateString() + ", a été modifiée. Nouveau statut : " + Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(occ.Statut)[0];
                notification.commentaireGlobal = notification.Commentaire;

                notification.Insert(true);

                // The non-short-circuit & needs both conditions: delivery notifications are off in
                // the parameters, and the caller asked for the group notice.
                if (!Singleton.GetInstance.Parametre.NotificationLivraison & envoienotifresponsablelivraisons)
                {
                    // Reuses the same notification object, addressed to the delivery follow-up
                    // group instead of the seller, and inserts it a second time.
                    notification.AGroupeUsager = Notification.GroupNotification.responsableSuiviLivraison;
                    notification.AUsager = 0;
                    notification.Insert(true);
                }
            }
        }
        /// <summary>
        /// Charger la traduction
        /// </summary>
        private void ChargerTraduction()
        {
            // Only English needs work here; the French texts are the defaults set on the controls.
            if (Langue.IsAnglais())
            {
                this.qitmAnnulerDate.Title = "Cancel this date on schedule";
                this.label5.Text = "Service provider / Employee";
                this.label3.Text = "Postpone to a new date";
                this.label1.Text = "Reserved time";
                this.label2.Text = "Delivery mode";
                this.label4.Text = "Schedule type";
                this.label6.Text = "Comment";
                this.Text = "Edit this date on schedule";
                this.label7.Text = "Arrangement of the material";
                this.rdnNonApplicable.Text = "Not applicable";
                // These two radio labels come from the shared disposition text rather than from
                // literals.
                this.rdnMaterielSurPlace.Text = InstallationAssignation.DispositionDuMaterielToString(InstallationAssignation.DispositionMateriel.materielSurPlace);
                this.rdnRamasserParFS.Text = InstallationAssignation.DispositionDuMaterielToString(InstallationAssignation.DispositionMateriel.aRamasserParFS);
                this.qitmReportConnexes.Title = "Report related dates";
                this.lblCategorieHoraire.Text = "Schedule category";
                this.label8.Text = "Start time";
                this.label9.Text = "End time";
            }
        }

        #region Évènements du qtoolbar1
        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Closing goes through FormClosing, which offers to save when isModify is set.
            this.Close();
        }

        #endregion

        /// <summary>
        /// Turns the semicolon list into providers, shows their names, and refuses providers that
        /// are unavailable on the picker's date. Enregistrer, the search button, the type handler
        /// and Chargement all call it directly.
        /// </summary>
        private void txtFs_Validating(object sender, CancelEventArgs e)
        {
            // An empty field clears the name label and disables the schedule button, which needs
            // exactly one provider.
            if (String.IsNullOrWhiteSpace(txtFs.Text))
            {
                lblFs.ResetText();
                btnHoraireFs.Enabled = false;
            }
            else
            {
                // The providers already saved on the occurrence are not rechecked for availability
                // and are restored when a new one is refused.
                List<Fournisseur> existSss = Singleton.GetInstance.GetDatabase.GetOccurence.GetLstFournisseursParIdOccurence(occurence.Id);
                List<Fournisseur> lstFourns = new List<Fournisseur>();
                foreach (string numero in txtFs.Text.Trim().Split(new Char[] { ';' }))
                {
                    if (string.IsNullOrWhiteSpace(numero))
                    {
                        continue;
                    }

                    Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(numero);
                    if (f != null) lstFourns.Add(f);
                }

                if (lstFourns.Count == 1)
                {
                    lblFs.Text = !String.IsNullOrWhiteSpace(lstFourns[0].NomAffichage) ? lstFourns[0].NomAffichage : lstFourns[0].Nom;
                    // A single provider's text is normalised to its bare number without a
                    // semicolon. The schedule button relies on this format, since it looks up the
                    // whole text as one number.
                    txtFs.Text = lstFourns[0].Numero;
                    btnHoraireFs.Enabled = true;

                    // vérification de la disponibilité
                    if (existSss.Exists(f => f.IdFournisseur == lstFourns[0].IdFournisseur)) return;
                    // Availability is checked against dtpDateDeReport.Date, which can differ from
                    // the stored date while a postponement is being prepared.
                    bool retour = Disponibilite.EstNonDisponibleEtHoraireBloque(lstFourns[0].IdFournisseur, dtpDateDeReport.Date);
                    if (retour == true)
                    {
                        string msgg = "Vous ne pouvez pas ajouter ce fournisseur de service à l'horaire puisqu'il est indisponible dans la plage de date sélectionnée";
                        if (Langue.IsAnglais())
                            msgg = "You can not add this service provider to the schedule because he is not available in the selected date range";
                        // After the warning, the saved providers are put back and the validator
                        // runs again on them. Those providers are all in existSss, so the second
                        // run does not repeat the check.
                        MessageBox.Show(msgg, "Attention");
                        string numeros = String.Empty;
                        foreach (Fournisseur f in existSss)
                        {
                            numeros += String.Format("{0};", f.Numero);
                        }

                        txtFs.Text = numeros;
                        txtFs.Modified = true;
                        txtFs_Validating(null, null);
                        // The restore counts as no change, so Save is disabled and the dirty flag
                        // cleared.
                        qitmEnregistrer.Enabled = false;
                        isModify = false;
                    }
                }
                else if (lstFourns.Count > 1)
                {
                    // Builds "12;40;" style numbers and names while checking each new provider.
                    // The first unavailable provider restores the saved list and stops.
                    string numeros = String.Empty;
                    string noms = String.Empty;
                    foreach (Fournisseur fourn in lstFourns)
                    {
                        if (!existSss.Exists(f => f.IdFournisseur == fourn.IdFournisseur))
                        {
                            bool retour = Disponibilite.EstNonDisponibleEtHoraireBloque(fourn.IdFournisseur, dtpDateDeReport.Date);
                            if (retour == true)
                            {
                                string msgg = $"Vous ne pouvez pas ajouter {(!String.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom)} à l'horaire puisqu'il est indisponible dans la plage de date sélectionnée";
                                if (Langue.IsAnglais())
                                    msgg = $"You can not add {(!String.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom)} to the schedule because he is not available in the selected date range";
                                MessageBox.Show(msgg, "Attention");
                                numeros = String.Empty;
                                foreach (Fournisseur f in existSss)
                                {
                                    numeros += String.Format("{0};", f.Numero);
                                }

                                txtFs.Text = numeros;
                                txtFs.Modified = true;
                                txtFs_Validating(null, null);
                                qitmEnregistrer.Enabled = false;
                                isModify = false;
                                // Returns at once so the partially built list is not written over
                                // the restored text.
                                return;
                            }
                        }

                        numeros += String.Format("{0};", fourn.Numero);
                        noms += String.Format("{0};", (!String.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom));
                    }

                    // The full list does not fit the field, so the numbers and names are also
                    // shown as tooltips.
                    txtFs.Text = numeros;
                    toolTip1.SetToolTip(txtFs, numeros);
                    lblFs.Text = noms;
                    toolTip1.SetToolTip(lblFs, noms);
                }
                else
                {
                    // No number matched a provider: the field is flagged, selected for retyping,
                    // and the label and tooltips are cleared.
                    txtFs.BackColor = Util.GetCouleurTextbox;
                    txtFs.Focus();
                    txtFs.SelectAll();
                    lblFs.ResetText();
                    btnHoraireFs.Enabled = false;
                    toolTip1.SetToolTip(txtFs, String.Empty);
                    toolTip1.SetToolTip(lblFs, String.Empty);
                    return;
                }
            }
        }

        private void btnRechercherFs_Click(object sender, EventArgs e)
        {
            // The search uses the picker's date.
            frmRechercheFournService2 frfs = new frmRechercheFournService2(true, dtpDateDeReport.Date, true, frmRechercheFournService2.AppelerPar.autre, true, false);
            frfs.ShowDialog();

            // A cancelled or empty selection leaves the field unchanged.
            if (frfs.LstFournSelectionne != null && frfs.LstFournSelectionne.Count > 0)
            {
                string numeros = String.Empty;
                foreach (Fournisseur f in frfs.LstFournSelectionne)
                {
                    numeros += String.Format("{0};", f.Numero);
                }

                // The selection replaces the field and passes through the same validation as typed
                // input.
                txtFs.Text = numeros;
                txtFs.Modified = true;
                txtFs_Validating(null, null);
            }
        }

        private void btnHoraireFs_Click(object sender, EventArgs e)
        {
            // The whole trimmed text is looked up as one number, so this works once validation has
            // reduced the field to a single provider.
            if (String.IsNullOrWhiteSpace(txtFs.Text)) return;

            Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFs.Text.Trim());
            if (f != null)
            {
                frmHoraireHebdomadaire fhh;
                // Opens the provider's weekly schedule for the selected type, falling back to
                // installation when nothing is selected.
                if (cmbTypeHoraire.SelectedIndex == 0)
                    fhh = new frmHoraireHebdomadaire(f.IdFournisseur, dtpDateDeReport.Date, InstallationAssignation.Type.installation);
                else if (cmbTypeHoraire.SelectedIndex == 1)
                    fhh = new frmHoraireHebdomadaire(f.IdFournisseur, dtpDateDeReport.Date, InstallationAssignation.Type.livraison);
                else if (cmbTypeHoraire.SelectedIndex == 2)
                    fhh = new frmHoraireHebdomadaire(f.IdFournisseur, dtpDateDeReport.Date, InstallationAssignation.Type.cueillette);
                else if (cmbTypeHoraire.SelectedIndex == 3)
                    fhh = new frmHoraireHebdomadaire(f.IdFournisseur, dtpDateDeReport.Date, InstallationAssignation.Type.rendezvous);
                else
                    fhh = new frmHoraireHebdomadaire(f.IdFournisseur, dtpDateDeReport.Date, InstallationAssignation.Type.installation);
                fhh.ShowDialog();
            }
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A failed save keeps the form open.
            if (!Enregistrer()) return;
            // Cleared before closing so that FormClosing does not ask to save again.
            isModify = false;
            this.Close();
        }

        private void frmModifierOccurence_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes saves; No closes without saving.
            if (isModify)
            {
                string mess = "Certaines modifications ont été apporté à cette date à l'horaire. Désirez-vous enregistrer?";
                if (Langue.IsAnglais())
                    mess = "Some changes were made to this date on schedule. Do you want to save?";
                if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // A failed save cancels the close so the user can correct the input.
                    if (!Enregistrer()) e.Cancel = true;
                }
            }
        }

        private void cmbModeLivraison_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbModeLivraison.BackColor = System.Drawing.SystemColors.Window;
            // Index -1 occurs while the data source is being bound and is ignored.
            if (cmbModeLivraison.SelectedIndex == -1) return;
            // Only a mode different from the stored one counts as a change.
            if ((int)cmbModeLivraison.SelectedValue != occurence.ModeLivraison)
                EventChanged(cmbModeLivraison, e);
        }

        /// <summary>
        /// Runs when a date is confirmed in the picker. After the checks pass, it saves everything,
        /// moves the occurrence to the chosen date and closes the form; any failed check puts the
        /// picker back on the stored date.
        /// </summary>
        private void dtpDateDeReport_DateValide(object sender, EventArgs e)
        {
            // An empty entry, or the DateTime default value (year 1), puts the stored date back in
            // the picker.
            if (String.IsNullOrWhiteSpace(dtpDateDeReport.txtDate.Text) || dtpDateDeReport.Date.Date == new DateTime(1, 1, 1).Date)
            {
                dtpDateDeReport.Date = occurence.Date;
            }
            else
            {
                // Confirming the same day again does nothing.
                if (dtpDateDeReport.Date.Date == occurence.Date.Date) return;

                // Verifier si il y a d'autres livraisons sur cette occurence de livraison
                List<Livraisons> lstLivraisonsConnexe = new List<Livraisons>();
                bool changerDatePourHoraireComplet = false;
                if (occurenceContientPlusieursLivraisons)
                {
                    // Same sibling lookup and comma-separated list as in Enregistrer. Yes moves
                    // the whole occurrence; No moves only this slip.
                    lstLivraisonsConnexe = Singleton.GetInstance.GetDatabase.GetLivraison.GetLstLivraisonConnexeParIdOccurenceEtLivraison(occurence.Id, livraisonEnCours.IdLivraison);
                    string liv = String.Empty;
                    bool premier = true;
                    lstLivraisonsConnexe.ForEach(l => { if (premier) { liv += l.Numero; premier = false; } else liv = liv + ", " + l.Numero; });
                    string message = String.Format("Désirez-vous reporter la date sur les autres bons de livraison {0} associés à cette date?", liv);
                    if (Langue.IsAnglais())
                        message = String.Format("Would you like to change the date on other delivery slips {0} linked to this date?", liv);
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        changerDatePourHoraireComplet = true;
                    }
                }

                // Vérification du report : 
                // Livraison avant installation
                bool reporteImpossible = false;
                if (changerDatePourHoraireComplet)
                {
                    // Slips whose delivery date is this occurrence must not end up delivered after
                    // their installation. For example, a slip installed on the 10th refuses a move
                    // of the delivery to the 11th.
                    List<Livraisons> lstLivraisonsParOccurenceLivraison = Livraisons.GetLstLivraisonParIdOccurenceLivraison(occurence.Id);
                    foreach (Livraisons l in lstLivraisonsParOccurenceLivraison)
                    {
                        if (dtpDateDeReport.Date.Date > l.Date.Date)
                        {
                            reporteImpossible = true;
                            break;
                        }
                    }
                    if (reporteImpossible)
                    {
                        string avertissement = "Vous ne pouvez pas reporter une livraison après l'installation";
                        if (Langue.IsAnglais())
                            avertissement = "You can not postpone a delivery after an installation";
                        MessageBox.Show(avertissement, "Attention");
                        dtpDateDeReport.Date = occurence.Date;
                        return;
                    }

                    List<Livraisons> lstLivraisonsParOccurence = Livraisons.GetLstLivraisonParIdOccurence(occurence.Id);
                    // Slips on this occurrence that have their own delivery date must not be
                    // installed before that delivery, so the new date cannot be earlier than it.
                    foreach (Livraisons l in lstLivraisonsParOccurence.FindAll(o => o.IdOccurenceLivraison > 0))
                    {
                        InstallationOccurence o = InstallationOccurence.GetOccurenceParId(l.IdOccurenceLivraison);
                        if (o != null)
                        {
                            if (dtpDateDeReport.Date.Date < o.Date.Date)
                            {
                                reporteImpossible = true;
                                break;
                            }
                        }
                    }
                    if (reporteImpossible)
                    {
                        string avertissement = "Vous ne pouvez pas reporter une installation avant la livraison";
                        if (Langue.IsAnglais())
                            avertissement = "You can not postpone an installation before a delivery";
                        MessageBox.Show(avertissement, "Attention");
                        dtpDateDeReport.Date = occurence.Date;
                        return;
                    }
                }
                else if (livraisonEnCours != null)
                {
                    // The same two rules, checked against the current slip only. A
                    // delivery-before-installation slip on a delivery assignment cannot move past
                    // the slip's date.
                    if (livraisonEnCours.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                    {
                        if (dtpDateDeReport.Date.Date > livraisonEnCours.Date.Date)
                        {
                            reporteImpossible = true;
                        }
                    }
                    if (reporteImpossible)
                    {
                        string avertissement = "Vous ne pouvez pas reporter une livraison après l'installation";
                        if (Langue.IsAnglais())
                            avertissement = "You can not postpone a delivery after an installation";
                        MessageBox.Show(avertissement, "Attention");
                        dtpDateDeReport.Date = occurence.Date;
                        return;
                    }
                    if (livraisonEnCours.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation && assignation.TypeDAssignation == InstallationAssignation.Type.installation)
                    {
                        // An installation cannot move before the delivery date that the slip
                        // points to.
                        InstallationOccurence o = InstallationOccurence.GetOccurenceParId(livraisonEnCours.IdOccurenceLivraison);
                        if (o != null)
                        {
                            if (dtpDateDeReport.Date.Date < o.Date.Date)
                            {
                                reporteImpossible = true;
                            }
                        }
                    }
                    if (reporteImpossible)
                    {
                        string avertissement = "Vous ne pouvez pas reporter une installation avant la livraison";
                        if (Langue.IsAnglais())
                            avertissement = "You can not postpone an installation before a delivery";
                        MessageBox.Show(avertissement, "Attention");
                        dtpDateDeReport.Date = occurence.Date;
                        return;
                    }
                }

                // Vérification si l'horaire est bloqué
                InstallationAssignation.Type t = InstallationAssignation.Type.installation;
                // The type is taken from the combo box, which may not be saved yet, and a
                // suspended day for that type blocks the move unless the user may force it.
                switch (cmbTypeHoraire.SelectedIndex)
                {
                    case 0:
                        t = InstallationAssignation.Type.installation;
                        break;
                    case 1:
                        t = InstallationAssignation.Type.livraison;
                        break;
                    case 2:
                        t = InstallationAssignation.Type.cueillette;
                        break;
                    case 3:
                        t = InstallationAssignation.Type.rendezvous;
                        break;
                }

                if (Auth.Usager.Permissions.ForcerAssignationBloque == false && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtpDateDeReport.Date, t))
                {
                    string avertissement = $"Vous ne pouvez pas ajouter à l'horaire puisque les {InstallationAssignation.GetTypeToString(t)} sont suspendu(es)";
                    if (Langue.IsAnglais())
                        avertissement = $"You can not add to the schedule since these {InstallationAssignation.GetTypeToString(t)} are suspended";
                    MessageBox.Show(avertissement, "Attention");
                    dtpDateDeReport.Date = occurence.Date;
                    return;
                }

                // Vérification si les fournisseurs de services sont disponibles à la date à reporter
                Fournisseur fournisseurIndisponible = null;
                // Each provider in the field is checked for the new date, and the first
                // unavailable one stops the move.
                if (!String.IsNullOrWhiteSpace(txtFs.Text))
                {
                    foreach (string numero in txtFs.Text.Trim().Split(new Char[] { ';' }))
                    {
                        if (String.IsNullOrWhiteSpace(numero)) continue;
                        Fournisseur fx = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(numero.Trim());
                        if (fx != null && Disponibilite.EstNonDisponibleEtHoraireBloque(fx.IdFournisseur, dtpDateDeReport.Date))
                        {
                            fournisseurIndisponible = fx;
                            break;
                        }
                    }
                }
                if (fournisseurIndisponible != null)
                {
                    string avertissement = "Vous ne pouvez pas ajouter ce fournisseur de service à l'horaire puisqu'il est indisponible dans la plage de date sélectionnée";
                    if (Langue.IsAnglais())
                        avertissement = "You can not add this service provider to the schedule because he is not available in the selected date range";
                    MessageBox.Show(avertissement, "Attention");
                    dtpDateDeReport.Date = occurence.Date;
                    return;
                }

                // Sauvegarder les changement
                if (!Enregistrer()) return;

                // Report à la nouvelle date
                int idliv = 0;
                // The slip id is passed only when the date is shared and the user chose to move
                // this slip alone; 0 otherwise.
                if (occurenceContientPlusieursLivraisons && livraisonEnCours != null && !changerDatePourHoraireComplet)
                    idliv = livraisonEnCours.IdLivraison;
                // The moved occurrence is kept so that later code sees the new record.
                occurence = Methodes.ReporterOccurenceLivraison(occurence, assignation, dtpDateDeReport.Date, true, idliv, 0, SuiviHoraire.Provenance.horaire);
                // Cleared so that closing does not ask to save the changes already written.
                isModify = false;
                this.Close();
            }
        }

        private void qitmAnnulerDate_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string mess = String.Empty;
            // Counts the blocking reasons. All three checks run, so each applicable message is
            // shown before the cancel is refused.
            int l = 0;

            // Vérification si l'occurence est associée à une livraison
            if (Entites.Livraisons.ExisteParOccurence(occurence.Id))
            {
                // A date with attached slips, installer work orders or measure forms cannot be
                // cancelled here.
                if (Langue.IsAnglais())
                    mess = String.Format("You can not cancel this date : " + occurence.Date.ToShortDateString() + ". One or many delivery slips are attached. You must cancel or postpone delivery slips linked to this date.");
                else
                    mess = String.Format("Vous ne pouvez pas annuler cette date : " + occurence.Date.ToShortDateString() + ". Une ou plusieurs livraisons y sont associées. Veuillez d'abord annuler ou reporter les livraisons associées à cette date.");
                MessageBox.Show(mess, "Attention");
                l++;
            }

            // Vérification si il y a des bons de commande associé
            if (Entites.CommandePoseur.ExisteParOccurence(occurence.Id))
            {
                if (Langue.IsAnglais())
                    mess = String.Format("You can not cancel this date : " + occurence.Date.ToShortDateString() + ". One or many installer work orders are attached.");
                else
                    mess = String.Format("Vous ne pouvez pas annuler cette date : " + occurence.Date.ToShortDateString() + ". Un ou plusieurs bons de commande fournisseur de service y sont associés.");
                MessageBox.Show(mess, "Attention");
                l++;
            }

            // Vérification si il y a des bons de mesure MRCQ
            if (Entites.MesuresSurface.ExisteParOccurence(occurence.Id))
            {
                if (Langue.IsAnglais())
                    mess = String.Format("You can not cancel this date : " + occurence.Date.ToShortDateString() + ". One or many measures form are attached.");
                else
                    mess = String.Format("Vous ne pouvez pas annuler cette date : " + occurence.Date.ToShortDateString() + ". Un ou plusieurs bons de mesure y sont associés.");
                MessageBox.Show(mess, "Attention");
                l++;
            }

            // Annulation impossible
            if (l > 0) return;

            #region Continuer l'annulation normalement

            // Liés à une feuille de route
            List<Routage.Detail> rdLst = Routage.Detail.GetLstDetailParOccurence(occurence.Id);
            // When routing lines exist, the confirmation names the routing date and warns that the
            // lines will be removed.
            if (rdLst.Count > 0)
            {
                if (Langue.IsAnglais())
                    mess = String.Format("This {1} will be canceled and one or more deliveries associated with this date are part of a {0} routing sheet. These deliveries will be removed from the routing sheet. Do you want to continue?", occurence.Date.ToLongDateString(), InstallationAssignation.GetTypeToString(assignation.TypeDAssignation));
                else
                    mess = String.Format("Cette {1} sera annulée et une ou plusieurs livraisons associées à cette date font parties d'une feuille de route du {0}. Ces livraisons seront supprimées de la feuille de route. Désirez-vous continuer?", occurence.Date.ToLongDateString(), InstallationAssignation.GetTypeToString(assignation.TypeDAssignation));
            }
            else
            {
                if (Langue.IsAnglais())
                    mess = String.Format("This {0} will be canceled. Do you want to continue?", InstallationAssignation.GetTypeToString(assignation.TypeDAssignation));
                else
                    mess = String.Format("Cette {0} sera annulée. Désirez-vous continuer?", InstallationAssignation.GetTypeToString(assignation.TypeDAssignation));
            }
            // No stops before anything is changed.
            if (MessageBox.Show(mess, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;

            // Having had routing lines is what asks EnvoyerNotif to alert the delivery follow-up
            // group too.
            bool envoienotifresponsablelivraisons = rdLst.Count > 0 ? true : false;
            // Routing lines are deleted before the status changes.
            rdLst.ForEach(r => r.Delete());

            bool retour = true;

            // Annuler si aucun problème
            occurence.Statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParNumeroInstallation((int)TypeEntite.Installation.annule);
            // Saves the cancelled status found by its Numero.
            occurence.UpdateStatut();

            // Ordonner les livraisons de cette date
            if (assignation.TypeDAssignation == InstallationAssignation.Type.livraison)
                Methodes.OrdonnerOccurenceLivraison(occurence.Date);

            // The seller is notified, and the delivery group too when routing lines were removed.
            EnvoyerNotif(occurence, envoienotifresponsablelivraisons);

            #region Horaire  
            if (retour)
            {
                // The schedule entry takes the same cancelled status.
                Horaire.HoraireDetail hm = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occurence.Id);
                if (hm != null)
                {
                    hm.IdStatut = occurence.Statut;
                    hm.UpdateStatut();
                }
            }
            #endregion

            #region Suivi horaire
            // Builds a tracking entry with the annule action.
            SuiviHoraire sHoraire = new SuiviHoraire(0, DateTime.Now, Auth.Usager.Id, assignation.NoReference, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(assignation.NoClient), assignation.IdUsagerVendeur, occurence.IdFournService, occurence.Statut, occurence.Date, assignation.TypeDAssignation, assignation.IdSuccursale, SuiviHoraire.Action.annule, SuiviHoraire.Provenance.horaire);
            #endregion

            this.Close();
            #endregion
        }

        /// <summary>
        /// Also runs when Chargement sets the saved type, and when the blocked-day branch below
        /// restores it.
        /// </summary>
        private void cmbTypeHoraire_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbTypeHoraire.BackColor = System.Drawing.SystemColors.Window;
            // Index -1 is ignored.
            if (cmbTypeHoraire.SelectedIndex == -1) return;

            InstallationAssignation.Type t = InstallationAssignation.Type.installation;
            switch (cmbTypeHoraire.SelectedIndex)
            {
                case 0:
                    t = InstallationAssignation.Type.installation;
                    break;
                case 1:
                    t = InstallationAssignation.Type.livraison;
                    break;
                case 2:
                    t = InstallationAssignation.Type.cueillette;
                    break;
                case 3:
                    t = InstallationAssignation.Type.rendezvous;
                    break;
            }

            // A pickup (cueillette) never allows editing providers. For other types, a slip whose
            // status is delivered, partially delivered, collected or cancelled keeps the provider
            // field locked, as in Chargement.
            if (t == InstallationAssignation.Type.cueillette)
            {
                txtFs.Enabled = false; btnRechercherFs.Enabled = false;
            }
            else
            {
                if (livraisonEnCours != null)
                {
                    TypeEntite type = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == livraisonEnCours.Statut);
                    if (type.Numero == (int)TypeEntite.Livraison.livrer || type.Numero == (int)TypeEntite.Livraison.livrerPartiellement || type.Numero == (int)TypeEntite.Livraison.collecteEffectuer || type.Numero == (int)TypeEntite.Livraison.annule)
                    {
                        txtFs.Enabled = false; btnRechercherFs.Enabled = false;
                    }
                    else
                    {
                        txtFs.Enabled = true; btnRechercherFs.Enabled = true;
                    }
                }
                else
                {
                    txtFs.Enabled = true; btnRechercherFs.Enabled = true;
                }
            }

            // Selecting the saved type is not a change, so loading and restoring stop here without
            // marking the form as modified.
            if (t == assignation.TypeDAssignation) return;
            
            // A suspended day for the new type is checked on the picker's date unless the user may
            // force it. The selection is then reset to the saved type, which re-enters this
            // handler and stops at the check above.
            if (Auth.Usager.Permissions.ForcerAssignationBloque == false && Singleton.GetInstance.GetDatabase.GetAgendaBloquer.Bloquer(dtpDateDeReport.Date, t))
            {
                string avertissement = "Vous ne pouvez pas ajouter à l'horaire puisque les " + InstallationAssignation.GetTypeToString(t) + " sont suspendu(es)";
                if (Langue.IsAnglais())
                    avertissement = "You can not add to the schedule since " + InstallationAssignation.GetTypeToString(t) + " are suspended";
                MessageBox.Show(avertissement, "Attention");
                switch (assignation.TypeDAssignation)
                {
                    case InstallationAssignation.Type.installation:
                        cmbTypeHoraire.SelectedIndex = 0;
                        break;
                    case InstallationAssignation.Type.livraison:
                        cmbTypeHoraire.SelectedIndex = 1;
                        break;
                    case InstallationAssignation.Type.cueillette:
                        cmbTypeHoraire.SelectedIndex = 2;
                        break;
                    case InstallationAssignation.Type.rendezvous:
                        cmbTypeHoraire.SelectedIndex = 3;
                        break;
                }

                return;
            }

            // Any new type except rendezvous clears the providers, unless the slip status locks
            // them. The validator then clears the name label, and the text change itself marks the
            // form as modified.
            if (t != InstallationAssignation.Type.rendezvous)
            {
                bool fsVerrouille = false;
                if (livraisonEnCours != null)
                {
                    TypeEntite type = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == livraisonEnCours.Statut);
                    if (type.Numero == (int)TypeEntite.Livraison.livrer || type.Numero == (int)TypeEntite.Livraison.livrerPartiellement || type.Numero == (int)TypeEntite.Livraison.collecteEffectuer || type.Numero == (int)TypeEntite.Livraison.annule)
                    {
                        fsVerrouille = true;
                    }
                }

                if (!fsVerrouille)
                {
                    txtFs.Text = String.Empty;
                    txtFs_Validating(null, null);
                }
            }
            // The type change marks the form as modified.
            qitmEnregistrer.Enabled = true;
            isModify = true;
        }

        private void qitmReportConnexes_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Postponing related dates happens in that dialog, for the whole assignment.
            frmReporterDateConnexe frrdc = new frmReporterDateConnexe(assignation.Id);
            frrdc.ShowDialog();

            // Fermer cette fenêtre selon le nouveau statut de l'occurence
            occurence = InstallationOccurence.GetOccurenceParId(occurence.Id);
            // The occurrence was reloaded after the dialog; if it is now installed, editing it
            // makes no sense and the form closes.
            if (occurence.Statut == Singleton.GetInstance.LstStatutInstallation.Find(t => t.Numero == (int)TypeEntite.Installation.installer).Id)
            {
                this.Close();
            }
        }
        #region Horaire doté d'un temps réservé

        /// <summary>
        /// Writes preset hours into the time editors for the chosen reserved time: AvantMidi gives
        /// 6:00 to 12:00 and ApresMidi 12:00 to 23:00. Every other value, including free text (-1),
        /// gives 0:00 to 0:00.
        /// </summary>
        private void cmbTempsReserve_SelectedIndexChanged(object sender, EventArgs e)
        {
            InstallationTemps tempsReserve = InstallationTemps.Aucun;
            switch (cmbTempsReserve.SelectedIndex)
            {
                case 4:
                    tempsReserve = InstallationTemps.Aucun;
                    break;
                case 0:
                    tempsReserve = InstallationTemps.AvantMidi;
                    break;
                case 1:
                    tempsReserve = InstallationTemps.ApresMidi;
                    break;
                case 2:
                    tempsReserve = InstallationTemps.DansLaJournee;
                    break;
                case 3:
                    tempsReserve = InstallationTemps.JourneeComplete;
                    break;
            }

            // Both hours stay 0 unless one of the two half-day values was chosen.
            int h1 = 0; int h2 = 0;
            if (tempsReserve == InstallationTemps.AvantMidi)
            {
                h1 = 6;
                h2 = 12;
            }
            else if (tempsReserve == InstallationTemps.ApresMidi)
            {
                h1 = 12;
                h2 = 23;
            }
            // Detached so that the new hours do not run the reverse logic, which would rewrite the
            // selected index.
            heureFin.EditValueChanged -= new System.EventHandler(heureFin_EditValueChanged);
            heureDebut.EditValueChanged -= new System.EventHandler(heureDebut_EditValueChanged);
            heureDebut.EditValue = h1.ToString() + ":00";
            heureFin.EditValue = h2.ToString() + ":00";
            heureFin.EditValueChanged += new System.EventHandler(heureFin_EditValueChanged);
            heureDebut.EditValueChanged += new System.EventHandler(heureDebut_EditValueChanged);
        }

        /// <summary>
        /// Keeps the end after the start and derives the reserved time from the hours. Today's date
        /// only carries the times, because only TimeOfDay is compared.
        /// </summary>
        private void heureDebut_EditValueChanged(object sender, EventArgs e)
        {
            int h1 = heureDebut.Time.Hour;
            int m1 = heureDebut.Time.Minute;
            int h2 = heureFin.Time.Hour;
            int m2 = heureFin.Time.Minute;
            DateTime dateDebut = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, h1, m1, 0);
            DateTime dateFin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, h2, m2, 0);
            // A start after the end pushes the end to one hour after the start; for example, a
            // start of 14:30 with an end of 13:00 moves the end to 15:30.
            var cd = TimeSpan.Compare(dateDebut.TimeOfDay, dateFin.TimeOfDay);
            if (cd == 1)
            {
                dateFin = dateDebut.AddHours(1);
                heureFin.EditValueChanged -= new System.EventHandler(heureFin_EditValueChanged);
                heureFin.EditValue = dateFin.ToShortTimeString();
                heureFin.EditValueChanged += new System.EventHandler(heureFin_EditValueChanged);
            }

            // The current selection is the fallback used when the start hour is exactly 12, since
            // neither rule below applies to it.
            InstallationTemps t = InstallationTemps.Aucun;
            switch (cmbTempsReserve.SelectedIndex)
            {
                case 4:
                    t = InstallationTemps.Aucun;
                    break;
                case 0:
                    t = InstallationTemps.AvantMidi;
                    break;
                case 1:
                    t = InstallationTemps.ApresMidi;
                    break;
                case 2:
                    t = InstallationTemps.DansLaJournee;
                    break;
                case 3:
                    t = InstallationTemps.JourneeComplete;
                    break;
            }
            // A start at 11:59 or earlier gives AvantMidi if the end is at most 11:59 or exactly
            // 12:00, and DansLaJournee otherwise. For example, 9:00–12:00 gives index 0 and
            // 9:00–12:30 gives index 2. A start from 13:00 on gives ApresMidi.
            if (h1 <= 11)
            {
                if (h2 <= 11 || (h2 == 12 && m2 == 0))
                    t = InstallationTemps.AvantMidi;
                else
                    t = InstallationTemps.DansLaJournee;
            }
            else if (h1 > 12)
            {
                t = InstallationTemps.ApresMidi;
            }

            // Detached so that choosing the index does not write preset hours back over the times
            // just entered. The dirty-tracking handler still runs.
            cmbTempsReserve.SelectedIndexChanged -= new System.EventHandler(cmbTempsReserve_SelectedIndexChanged);
            switch (t)
            {
                case InstallationTemps.AvantMidi:
                    cmbTempsReserve.SelectedIndex = 0;
                    break;
                case InstallationTemps.ApresMidi:
                    cmbTempsReserve.SelectedIndex = 1;
                    break;
                case InstallationTemps.JourneeComplete:
                    cmbTempsReserve.SelectedIndex = 3;
                    break;
                case InstallationTemps.Aucun:
                    cmbTempsReserve.SelectedIndex = 4;
                    break;
                case InstallationTemps.DansLaJournee:
                    cmbTempsReserve.SelectedIndex = 2;
                    break;
                default:
                    cmbTempsReserve.SelectedIndex = 4;
                    break;
            }
            cmbTempsReserve.SelectedIndexChanged += new System.EventHandler(cmbTempsReserve_SelectedIndexChanged);

            // A time edit marks the form as modified even when the reserved time stays the same.
            qitmEnregistrer.Enabled = true;
            isModify = true;
        }
        /// <summary>
        /// Mirror of the start-time handler. It keeps the start before the end and derives the
        /// reserved time with the same rules.
        /// </summary>
        private void heureFin_EditValueChanged(object sender, EventArgs e)
        {
            int h1 = heureDebut.Time.Hour;
            int m1 = heureDebut.Time.Minute;
            int h2 = heureFin.Time.Hour;
            int m2 = heureFin.Time.Minute;
            DateTime dateDebut = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, h1, m1, 0);
            DateTime dateFin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, h2, m2, 0);
            var cd = TimeSpan.Compare(dateDebut.TimeOfDay, dateFin.TimeOfDay);
            // An end before the start pulls the start to one hour before the end; for example, an
            // end of 9:00 with a start of 10:15 moves the start to 8:00.
            if (cd == 1)
            {
                dateDebut = dateFin.AddHours(-1);
                heureDebut.EditValueChanged -= new System.EventHandler(heureDebut_EditValueChanged);
                heureDebut.EditValue = dateDebut.ToShortTimeString();
                heureDebut.EditValueChanged += new System.EventHandler(heureDebut_EditValueChanged);
            }

            // The fallback and the hour rules are identical to the start-time handler, so both
            // editors give the same index for the same pair of times.
            InstallationTemps t = InstallationTemps.Aucun;
            switch (cmbTempsReserve.SelectedIndex)
            {
                case 4:
                    t = InstallationTemps.Aucun;
                    break;
                case 0:
                    t = InstallationTemps.AvantMidi;
                    break;
                case 1:
                    t = InstallationTemps.ApresMidi;
                    break;
                case 2:
                    t = InstallationTemps.DansLaJournee;
                    break;
                case 3:
                    t = InstallationTemps.JourneeComplete;
                    break;
            }
            if (h1 <= 11)
            {
                if (h2 <= 11 || (h2 == 12 && m2 == 0))
                    t = InstallationTemps.AvantMidi;
                else
                    t = InstallationTemps.DansLaJournee;
            }
            else if (h1 > 12)
            {
                t = InstallationTemps.ApresMidi;
            }

            // Detached for the same reason as in the start-time handler: the preset hours must not
            // replace the entered times.
            cmbTempsReserve.SelectedIndexChanged -= new System.EventHandler(cmbTempsReserve_SelectedIndexChanged);
            switch (t)
            {
                case InstallationTemps.AvantMidi:
                    cmbTempsReserve.SelectedIndex = 0;
                    break;
                case InstallationTemps.ApresMidi:
                    cmbTempsReserve.SelectedIndex = 1;
                    break;
                case InstallationTemps.JourneeComplete:
                    cmbTempsReserve.SelectedIndex = 3;
                    break;
                case InstallationTemps.Aucun:
                    cmbTempsReserve.SelectedIndex = 4;
                    break;
                case InstallationTemps.DansLaJournee:
                    cmbTempsReserve.SelectedIndex = 2;
                    break;
                default:
                    cmbTempsReserve.SelectedIndex = 4;
                    break;
            }
            cmbTempsReserve.SelectedIndexChanged += new System.EventHandler(cmbTempsReserve_SelectedIndexChanged);

            // Marks the form as modified, as the start-time handler does.
            qitmEnregistrer.Enabled = true;
            isModify = true;
        }

        #endregion
    }
}
