#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MoreLinq;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using RENSATIX.VirtualMode;
using RENSATIX.Properties;
using static RENSATIX.Entites.Notification;
using static RENSATIX.Entites.Transaction;

#endregion

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
#if false // déjà déclaré dans frmBonPreparation.cs
        private List<VmLivraison> lstDetails;
        private int idLivraison, idOccurenceInstallation, idOccurenceLivraison;
        private Action action;
        private QToolItem qitmEnregistrer;
        private QToolItem qitmImprimer;
        private QToolItem qitmCourriel;
        private QToolItem qitmHoraireTransaction;
        private QToolItem qitmEtiquette;
        private QToolItem qitmImporter;
        private QMenuItem qitmBonDeTravail;
        private QMenuItem qitmCommandeFS;
        private QToolItem qitmAnnulerTout;
        private Label lblStatutLivraison;
        private Label lblTypeLivraison;
        private CustomPanel pnlLivraisonLieHoraire;
        private Label lblDateLivraison2;
        private Label lblDateIns2;
        private Label lblLivreur;
        private Label lblFournisseurService;
        private Button btnSelectionLivreur;
        private Button btnDateLivraison;
        private Button btnDateInstallation;
        private Button btnSelectionInstalleur;
        private TextBox txtNumero;
        private RichTextBox txtCommentaire;
        private CheckBox chkMaterielRemisSurPlace;
        private CheckBox chkDocRemisPoseur;
        private TextBox txtNbreUnites;
        private TextBox txtEtages;
        private TextBox txtHeuresReserve;
        private ComboBox cmbSuccursale;
        private ToolTip toolTip1;
        private Label lblStatut;
#endif

        /// <summary>
        /// Also zeroes idLivraison and both occurrence ids, so later saves act on no existing slip
        /// until new ids are loaded.
        /// </summary>
        private void ViderChampsEntete()
        {
            lblDateLivraison2.ResetText();
            lblDateIns2.ResetText();
            lblFournisseurService.Tag = null;
            toolTip1.SetToolTip(btnSelectionInstalleur, string.Empty);
            lblFournisseurService.ResetText();
            lblLivreur.Tag = null;
            lblLivreur.ResetText();
            toolTip1.SetToolTip(btnSelectionLivreur, string.Empty);
            pnlLivraisonLieHoraire.Visible = false;
            txtCommentaire.ResetText();
            lblStatut.ResetText();
            txtNumero.Modified = false;
            chkDocRemisPoseur.Checked = false;
            chkMaterielRemisSurPlace.Checked = false;
            lblStatutLivraison.ResetText();
            lblTypeLivraison.ResetText();
            txtNbreUnites.ResetText();
            txtEtages.ResetText();
            txtHeuresReserve.ResetText();
            idOccurenceInstallation = 0;
            idOccurenceLivraison = 0;
            idLivraison = 0;
        }

        /// <summary>
        /// Locks every header input and ribbon action and hides the delivery type, e.g. while no
        /// slip is loaded.
        /// </summary>
        private void BloquerChampEntete()
        {
            qitmHoraireTransaction.Enabled = false;
            btnSelectionInstalleur.Enabled = false;
            btnSelectionLivreur.Enabled = false;
            btnDateInstallation.Enabled = false;
            btnDateLivraison.Enabled = false;
            txtCommentaire.Enabled = false;
            qitmEnregistrer.Enabled = false;
            qitmImprimer.Enabled = false;
            qitmCourriel.Enabled = false;
            qitmAnnulerTout.Enabled = false;
            qitmEtiquette.Enabled = false;
            qitmBonDeTravail.Enabled = false;
            qitmCommandeFS.Enabled = false;
            qitmEnregistrer.Enabled = false;
            qitmImporter.Enabled = false;
            chkDocRemisPoseur.Enabled = false;
            chkMaterielRemisSurPlace.Enabled = false;
            lblTypeLivraison.Enabled = false;
            lblTypeLivraison.Visible = false;
            cmbSuccursale.Enabled = false;
            txtNbreUnites.Enabled = false;
            txtEtages.Enabled = false;
            txtHeuresReserve.Enabled = false;
        }

        private void DebloquerChampEntete(Livraisons liv)
        {
            // Slips handed over by the warehouse or by the customer have no installation, so the
            // installation date stays locked for them. A null slip leaves it enabled.
            if (liv != null && (liv.TypeDeLivraison == Livraisons.TypeLivraison.remisParEntrepot ||
                                liv.TypeDeLivraison == Livraisons.TypeLivraison.remisParVous))
                btnDateInstallation.Enabled = false;
            else btnDateInstallation.Enabled = true;
            qitmHoraireTransaction.Enabled = true;
            btnSelectionInstalleur.Enabled = true;
            btnSelectionLivreur.Enabled = true;
            btnDateLivraison.Enabled = true;
            txtCommentaire.Enabled = true;
            // qitmEnregistrer is enabled again unconditionally a few lines below, so this
            // condition has no effect on the final state.
            if (action == Action.creation || idLivraison > 0) qitmEnregistrer.Enabled = true;
            qitmImprimer.Enabled = true;
            qitmCourriel.Enabled = true;
            qitmBonDeTravail.Enabled = true;
            qitmCommandeFS.Enabled = true;
            qitmEtiquette.Enabled = true;
            qitmAnnulerTout.Enabled = true;
            qitmEnregistrer.Enabled = true;
            qitmImporter.Enabled = true;
            chkDocRemisPoseur.Enabled = true;
            chkMaterielRemisSurPlace.Enabled = true;
            lblTypeLivraison.Enabled = true;
            lblTypeLivraison.Visible = true;
            cmbSuccursale.Enabled = true;
            txtNbreUnites.Enabled = true;
            txtEtages.Enabled = true;
            txtHeuresReserve.Enabled = true;
        }

        /// <summary>
        /// Appends "on/le &lt;date&gt; at/à &lt;time&gt; by/par &lt;name&gt;" to lblStatutLivraison
        /// for the furthest stage reached. It is the completed stage if the status is number 9 or
        /// 10, else shipped for 4 or 7, else prepared for 3 or 8. The label text must already hold
        /// the status description, since this only adds to it.
        /// </summary>
        private void RefreshInformationUsager(MySqlCommand commande)
        {
            var idFrm = Langue.IsAnglais() ? " on " : " le ";
            var vmInfo = Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(commande, idLivraison);
            var liv = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(commande, idLivraison);
            if (vmInfo != null)
            {
                var responsable = string.Empty;
                var carrier = string.Empty;

                // The carrier name replaces the user name for the completed and shipped stages
                // only, and only when EasyPost is active and the record has a non-blank carrier.
                // The preparation stage always shows the user.
                if (Singleton.GetInstance.GetEasyPostActif)
                {
                    var easyPost = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonEasypost(commande, vmInfo.IdLivraisons);
                    if (easyPost != null && !string.IsNullOrWhiteSpace(easyPost.Carrier))
                        carrier = easyPost.Carrier;
                }
                // The branches are checked from completed down to prepared, so only one
                // responsible party is shown even when all three user ids are set. Each branch
                // also requires the current status to match, so a slip moved back to an earlier
                // status shows that earlier stage's person.
                if (vmInfo.IdUsagerComplete > 0 &&
                    (Singleton.GetInstance.LstStatutInstallation.Find(e => e.Numero == 9).Id == liv.Statut ||
                     Singleton.GetInstance.LstStatutInstallation.Find(e => e.Numero == 10).Id == liv.Statut))
                    responsable = idFrm + vmInfo.DateComplete.Value.ToLongDateString() +
                                  (Langue.IsAnglais() ? " at " : " à ") +
                                  vmInfo.DateComplete.Value.ToLongTimeString() + (Langue.IsAnglais() ? " by " : " par ") +
                                  (string.IsNullOrWhiteSpace(carrier) ? Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, vmInfo.IdUsagerComplete).NomUsager : carrier);
                else if (vmInfo.IdUsagerExpedie > 0 &&
                         (Singleton.GetInstance.LstStatutInstallation.Find(e => e.Numero == 4).Id == liv.Statut ||
                          Singleton.GetInstance.LstStatutInstallation.Find(e => e.Numero == 7).Id == liv.Statut))
                    responsable = idFrm + vmInfo.DateExpedie.Value.ToLongDateString() +
                                  (Langue.IsAnglais() ? " at " : " à ") + vmInfo.DateExpedie.Value.ToLongTimeString() +
                                  (Langue.IsAnglais() ? " by " : " par ") + (string.IsNullOrWhiteSpace(carrier) ? Singleton.GetInstance
                                  .GetDatabase2.GetUsager.GetUsagerParId(commande, vmInfo.IdUsagerExpedie).NomUsager : carrier);
                else if (vmInfo.IdUsagerPreparation > 0 &&
                         (Singleton.GetInstance.LstStatutInstallation.Find(e => e.Numero == 3).Id == liv.Statut ||
                          Singleton.GetInstance.LstStatutInstallation.Find(e => e.Numero == 8).Id == liv.Statut))
                    responsable = idFrm + vmInfo.DatePreparation.Value.ToLongDateString() +
                                  (Langue.IsAnglais() ? " at " : " à ") +
                                  vmInfo.DatePreparation.Value.ToLongTimeString() +
                                  (Langue.IsAnglais() ? " by " : " par ") +
                                  Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, vmInfo.IdUsagerPreparation).NomUsager;
                // When no branch matches, responsable stays empty and the label only gains a
                // trailing space.
                lblStatutLivraison.Text += " " + responsable;
            }
        }

        /// <summary>
        /// Builds one notification listing each distinct supplier once, in the order the detail
        /// lines first mention them. For example, lines from suppliers 4, 7, 4 give "…chez Nom4,
        /// Nom7".
        /// </summary>
        private void NotifRamasseChezFourn(MySqlCommand commande, Livraisons liv)
        {
            var transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, liv.IdTransaction);

            // DistinctBy keeps the first line per supplier, so the names follow line order rather
            // than id order.
            var idFourn = lstDetails.DistinctBy(l => l.IdFournisseur)
                .Select(l => l.IdFournisseur).ToArray();

            var notification = new Entites.Notification();

            if (Langue.IsAnglais()) notification.Commentaire = "The customer will pick up the merchandise at ";
            else notification.Commentaire = "Le client ramassera la marchandise chez ";

            var first = true;
            foreach (var item in idFourn)
            {
                var fourn = Singleton.GetInstance.GetDatabase2.GetFournisseur.GetFournisseurParId(commande, item, false);
                // The first name is appended without a separator and later ones with ", ", so the
                // comment never starts with a comma.
                if (first)
                {
                    notification.Commentaire += fourn.Nom;
                    first = false;
                }
                else notification.Commentaire = notification.Commentaire + ", " + fourn.Nom;
            }

            notification.AGroupeUsager = GroupNotification.responsableRamasseChezFournisseur;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = Auth.Usager.Id;
            notification.IdSuccursale = transac.IdSuccursale;
            notification.numReference = liv.Numero;
            // Unlike the cancellation notice, this one carries the planned slip date.
            notification.datePrevue = liv.Date;
            notification.typeNotification = TypeNotification.rammaseChezFourn;
            notification.Insert2(commande);
        }

        private void NotifLivraisonAnnule(MySqlCommand commande, Livraisons liv)
        {
            var transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, liv.IdTransaction);

            var notification = new Entites.Notification();

            if (Langue.IsAnglais()) notification.Commentaire = "This delivery slip is canceled";
            else notification.Commentaire = "Ce bon de livraison est annulé";

            notification.AGroupeUsager = GroupNotification.responsableEntrepot;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = Auth.Usager.Id;
            notification.IdSuccursale = transac.IdSuccursale;
            notification.numReference = liv.Numero;
            notification.typeNotification = TypeNotification.livraisonAnnule;
            notification.Insert2(commande);
        }

        /// <summary>
        /// This overload reports a quantity change on one line, from livLoc.Avant to qte. Both
        /// values are written in the unit of measure of the transaction line.
        /// </summary>
        private void NotifLivraisonModifie(MySqlCommand commande, Livraisons liv, LivraisonsLocalisation livLoc,
            Detail dtlTransac, decimal qte, VmLivraison entete)
        {
            Categories categorie = null;
            if (dtlTransac.IdProduit.HasValue)
                categorie = Singleton.GetInstance.GetDatabase2.GetCategorie.GetCategorieParIdProduit(
                    commande, dtlTransac.IdProduit.Value);

            var Uni = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);
            var notification = new Entites.Notification();

            // The status shown is DescriptionFr in both languages.
            if (Langue.IsAnglais())
                notification.Commentaire = string.Format(
                    "This product (Line " + dtlTransac.Ligne + ") : {0} has been modified in the delivery slip : {1} ({2}). The quantity was changed from {3} {4} to {5} {6}. Be sure to consult the new delivery slip printed.",
                    entete.Description,
                    liv.Numero,
                    Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr,
                    Methodes.DecimalToString(livLoc.Avant),
                    Uni.Code,
                    Methodes.DecimalToString(qte),
                    Uni.Code);
            else notification.Commentaire = string.Format(
                "Ce produit (Ligne " + dtlTransac.Ligne + ") : {0} a été modifié dans le bon de livraison : {1} ({2}). La quantité a été modifiée de {3} {4} à {5} {6}. Veuillez consulter le nouveau bon de livraison imprimé.",
                entete.Description,
                liv.Numero,
                Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr,
                Methodes.DecimalToString(livLoc.Avant),
                Uni.Code,
                Methodes.DecimalToString(qte),
                Uni.Code);

            // Stock-generating categories also get the stock number, so the warehouse can find the
            // exact unit. Lines without a product have no category and skip this step.
            if (categorie != null && categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                notification.Commentaire = notification.Commentaire + " Stock #" + entete.Produit;

            notification.AGroupeUsager = GroupNotification.responsableEntrepot;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = Auth.Usager.Id;
            notification.idLigneTransaction = dtlTransac.IdLigneTransaction;
            notification.numReference = liv.Numero;
            notification.typeNotification = TypeNotification.livraisonModifier;
            notification.Insert2(commande);
        }

        /// <summary>
        /// This overload reports a location change on one line. The text shows the old location
        /// then the new one, e.g. "A1 =&gt; B3".
        /// </summary>
        private void NotifLivraisonModifie(MySqlCommand commande, Livraisons liv, LivraisonsLocalisation livLoc,
            Detail dtlTransac, string nouvelleLoc, string VieilleLoc, VmLivraison entete)
        {
            var Uni = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlTransac.IdUniteMesure);

            var notification = new Entites.Notification();
            if (Langue.IsAnglais())
                notification.Commentaire = string.Format(
                    "The location of this product (Line " + dtlTransac.Ligne + ") : {0} has been modified in the delivery slip : {1} ({2}). {3} => {4} - Be sure to consult the new delivery slip printed.",
                    entete.Description,
                    liv.Numero,
                    Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr,
                    VieilleLoc, nouvelleLoc);
            else
                notification.Commentaire = string.Format(
                    "La localisation de ce produit (Ligne " + dtlTransac.Ligne + ") : {0} a été modifiée dans le bon de livraison : {1} ({2}). {3} => {4} - Veuillez consulter le nouveau bon de livraison imprimé.",
                    entete.Description,
                    liv.Numero,
                    Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut).DescriptionFr,
                    VieilleLoc, nouvelleLoc);

            notification.AGroupeUsager = GroupNotification.responsableEntrepot;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = Auth.Usager.Id;
            notification.idLigneTransaction = dtlTransac.IdLigneTransaction;
            notification.numReference = liv.Numero;
            notification.typeNotification = TypeNotification.livraisonModifier;
            notification.Insert2(commande);
        }

        /// <summary>
        /// Sends a notice about a schedule booking. If routing details already exist for the
        /// occurrence, the notice says its type changed. If none exist, but a delivery booking
        /// falls on a date that already has routing, the notice says a new delivery was booked. In
        /// every other case nothing is sent.
        /// </summary>
        private void EnvoieNotifTypeModifie(MySqlCommand commande, InstallationOccurence occurence, InstallationAssignation ins)
        {
            // A null assignation means there is nothing to report.
            if (ins == null) return;
            if (Singleton.GetInstance.GetDatabase2.GetRoutage.GetLstDetailParOccurence(commande,occurence.Id).Count > 0)
            {
                Transaction transac = null;
                // NoReference is parsed as an integer transaction reference. A blank value leaves
                // transac null and no notice is sent.
                if (!string.IsNullOrWhiteSpace(ins.NoReference))
                    transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(commande, Convert.ToInt32(ins.NoReference));

                if (transac != null)
                {
                    var notification = new Entites.Notification();
                    notification.AGroupeUsager = GroupNotification.responsableSuiviLivraison;
                    notification.AUsager = 0;
                    notification.Date = DateTime.Now;
                    notification.DeUsager = Auth.Usager.Id;
                    notification.numReference = transac.Reference.ToString();
                    notification.typeNotification = TypeNotification.horaireModifier;
                    notification.IdSuccursale = transac.IdSuccursale;

                    if (Langue.IsAnglais())
                        notification.Commentaire = "A booking to the schedule, dated " + occurence.Date.ToShortDateString() +
                                                   ", was modify. New schedule type : " + InstallationAssignation.GetTypeToString(ins.TypeDAssignation);
                    else
                        notification.Commentaire = "Une assignation à l'horaire, prévue le : " + occurence.Date.ToShortDateString() +
                                                   ", a changé de type d'horaire. Nouveau type : " + InstallationAssignation.GetTypeToString(ins.TypeDAssignation);
                    // Here the global comment repeats the message, while the other notices leave
                    // it empty.
                    notification.commentaireGlobal = notification.Commentaire;
                    notification.Insert2(commande);
                }
            }
            else if (ins.TypeDAssignation == InstallationAssignation.Type.livraison &&
                     Singleton.GetInstance.GetDatabase2.GetRoutage.RoutageExisteParDate(commande, occurence.Date))
            {
                var notification = new Entites.Notification();
                notification.AUsager = 0;
                notification.AGroupeUsager = GroupNotification.responsableSuiviLivraison;

                if (Langue.IsAnglais())
                    notification.Commentaire = "A new delivery, dated " + occurence.Date.ToLongDateString() + " has been booked to the schedule";
                else notification.Commentaire = "Une nouvelle livraison datant du " + occurence.Date.ToLongDateString() +
                                                " a été ajoutée à l'horaire";

                notification.commentaireGlobal = string.Empty;
                notification.Date = DateTime.Now;
                notification.DeUsager = Auth.Usager.Id;
                notification.numReference = ins.NoReference;
                notification.typeNotification = TypeNotification.nouvellelivraison;
                // No transaction is loaded on this path, so the branch comes from the logged-in
                // user rather than from the transaction.
                notification.IdSuccursale = Auth.IdSuccursale;
                notification.datePrevue = occurence.Date;
                notification.Insert2(commande);
            }
        }

        /// <summary>
        /// Offers to cancel a booking for this transaction, assignation type and supplier that is
        /// not linked to this slip. It does nothing when no such occurrence exists, or when the
        /// user answers No.
        /// </summary>
        private void SupprimerALHoraire(MySqlCommand commande, Transaction transac, InstallationAssignation.Type typeAssignation, int idFournisseur)
        {
            var occ = Singleton.GetInstance.GetDatabase2.GetOccurence.GetOccurenceNonLieALivraison(commande, idLivraison, transac.Reference,
                    typeAssignation, idFournisseur, Singleton.GetInstance.LstStatutInstallation);

            if (occ != null)
            {
                var ins = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParIdOccurence(commande, occ.Id);
                var statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == occ.Statut);
                var strFourns = string.Empty;
                // Suppliers are joined with ", ". The display name is used when it is not blank,
                // and the legal name otherwise.
                Singleton.GetInstance.GetDatabase2.GetOccurence.GetLstFournisseursParIdOccurence(commande, occ.Id).ForEach(f =>
                {
                    if (string.IsNullOrWhiteSpace(strFourns))
                        strFourns = !string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom;
                    else strFourns = strFourns + ", " + (!string.IsNullOrWhiteSpace(f.NomAffichage) ? f.NomAffichage : f.Nom);
                });
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Do you want to cancel, for this project, this following booking : \n\n{0}, {1}\n{2} {3}",
                        occ.Date.ToLongDateString().ToUpper(), strFourns, InstallationAssignation.GetTypeToString(ins.TypeDAssignation).ToUpper(),
                        statut.DescriptionAn);
                else
                    message = string.Format("Désirez-vous annuler, pour ce dossier, l'occurence à l'horaire suivante : \n\n{0}, {1}\n{2} {3}",
                        occ.Date.ToLongDateString().ToUpper(), strFourns, InstallationAssignation.GetTypeToString(ins.TypeDAssignation).ToUpper(),
                        statut.DescriptionFr);
                if (MessageBox.Show(message, "Attention",
                        MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // Status number 5 is applied to both the occurrence and its schedule detail,
                    // so the two stay in step.
                    occ.Statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 5).Id;
                    occ.UpdateStatut2(commande);

                    var horaireDetail = Singleton.GetInstance.GetDatabase2.GetHoraire.GetHoraireDetailParIdOcc(commande, occ.Id);
                    if (horaireDetail != null)
                    {
                        horaireDetail.IdStatut = occ.Statut;
                        horaireDetail.Update2(commande);
                    }

                    var assignationOcc = Singleton.GetInstance.GetDatabase2.GetOccurence.GetAssignationParId(commande, occ.IdAssignation);
                    // Cancelling a delivery booking reorders the remaining deliveries on that
                    // date. Other assignation types are left as they are.
                    if (assignationOcc != null && assignationOcc.TypeDAssignation == InstallationAssignation.Type.livraison)
                        Methodes.OrdonnerOccurenceLivraison(commande, occ.Date, Singleton.GetInstance.LstStatutInstallation);
                }
            }
        }
    }
}
