/*
 * Shows a delivery's dates, a four-step status bar and a "prepared / shipped / completed on … by
 * …" summary, and records who did each step and when. AfficherLivraison colours the step labels
 * from the form's livraison and statut fields. EnregistrerInformationLivraison reloads the
 * delivery's information record and stamps or clears its preparation, shipping and completion
 * pairs. It chooses by the new status and the qtePrepareeModifie / qteExpedieModifie flags, saves,
 * then calls RefreshInformationUsager to rebuild lblInfoLivraison from informationLivraison. The
 * overload taking a MySqlCommand does the same lookups through GetDatabase2 on the caller's
 * command.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Complements = RENSATIX;

namespace RENSATIX
{
   public partial class frmLivraisonTraite : QRibbonForm
   {
      #region INTERFACE
      /// <summary>
      /// Reloads the delivery by id and fills the date labels. For a pre-installation delivery, the
      /// delivery label gets the linked occurrence's date, or empty text when no occurrence is
      /// found, and the installation label gets the delivery's own date. Every other type only sets
      /// the delivery label.
      /// </summary>
      private void RefreshLivraisonDates()
      {
         Entites.Livraisons livTemp = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(livraison.IdLivraison);

         // The type test reads the form's current livraison, not livTemp, because the field is
         // only replaced at the end of the method.
         if (livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.livraisonAvantInstallation)
         {
            Entites.InstallationOccurence lo = Entites.InstallationOccurence.GetOccurenceParId(livTemp.IdOccurenceLivraison);
            lblDateLivraison.Text = (lo != null) ? lo.Date.ToLongDateString() : string.Empty;
            lblDateInstallation.Text = livTemp.Date.ToLongDateString();
         }
         else
            lblDateLivraison.Text = livTemp.Date.ToLongDateString();

         // Replacing the field after the labels are filled lets later calls such as
         // AfficherLivraison see the reloaded statut-independent data.
         livraison = livTemp;
      }
      /// <summary>
      /// Greys out a step label by giving it a transparent background and grey text. Its text is
      /// left as is, so it keeps whatever description AfficherLivraison gave it.
      /// </summary>
      private void DeactivateStatus(Label sender)
      {
         sender.BackColor = Color.Transparent;
         sender.ForeColor = SystemColors.GrayText;
      }

      /// <summary>
      /// Shrinks the font one point at a time until the measured text is narrower than the label
      /// width minus a 15-pixel margin. Example: a 115-pixel label gives a 100-pixel limit. If the
      /// text measures 120 at 10pt, 9pt is tried; at 98 pixels the loop stops and 9pt is applied.
      /// Each smaller font keeps the style but is recreated in the fixed family named here.
      /// </summary>
      private void AdjustFontSize(Label sender, Font font)
      {
         // The Graphics object is only used for measuring and is released by the using block.
         using (Graphics g = sender.CreateGraphics())
         {
            SizeF sizeF = g.MeasureString(sender.Text, font);

            while (sizeF.Width > sender.Size.Width - 15)
            {
               font = new Font("Microsoft Sans Serif", font.SizeInPoints - 1, font.Style);
               sizeF = g.MeasureString(sender.Text, font);
            }

            // When the text already fits, the font passed in is assigned without change.
            sender.Font = font;
         }
      }

      /// <summary>
      /// Paints the four step labels in two passes. First each gets the default description and
      /// colour of statuses 2, 3, 4 and 9. Then the current statut overrides one label, greys the
      /// later ones and, for advanced statuses, fills earlier steps from the delivery's own derived
      /// statuses. Both livraison and statut must be set before the call.
      /// </summary>
      private void AfficherLivraison()
      {
         // Statuses are looked up by their Numero in the cached list, and the matching entry's
         // fields are read directly.
         Entites.TypeEntite sPreparer = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2);
         Entites.TypeEntite expedie = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3);
         Entites.TypeEntite aRammasser = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4);
         Entites.TypeEntite aLivrer = Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9);

         // Every label text picks the English or French description depending on the current
         // language.
         lblEtape1.Text = Complements.Langue.IsAnglais() ? sPreparer.DescriptionAn : sPreparer.DescriptionFr;
         lblEtape1.BackColor = ColorTranslator.FromHtml(sPreparer.Couleur);

         lblEtape2.Text = Complements.Langue.IsAnglais() ? expedie.DescriptionAn : expedie.DescriptionFr;
         lblEtape2.BackColor = ColorTranslator.FromHtml(expedie.Couleur);

         lblEtape3.Text = Complements.Langue.IsAnglais() ? aRammasser.DescriptionAn : aRammasser.DescriptionFr;
         lblEtape3.BackColor = ColorTranslator.FromHtml(aRammasser.Couleur);

         lblEtape4.Text = Complements.Langue.IsAnglais() ? aLivrer.DescriptionAn : aLivrer.DescriptionFr;
         lblEtape4.BackColor = ColorTranslator.FromHtml(aLivrer.Couleur);

         // Only these four delivery types enable the confirm button. Nothing here disables it, so
         // for other types it keeps its previous state.
         if (livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.factureDirecte || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParEntrepot ||
            livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.remisParVous || livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.rammasseChezFournisseur)
            btnConfirmer.Enabled = true;

         #region STATUT BARRE
         // Statuses 1 and 2 show the real status in step 1 and grey out all later steps.
         if (statut.Numero == 1 || statut.Numero == 2)
         {
            lblEtape1.Text = Complements.Langue.IsAnglais() ? statut.DescriptionAn : statut.DescriptionFr;
            lblEtape1.BackColor = ColorTranslator.FromHtml(statut.Couleur);

            DeactivateStatus(lblEtape2);
            DeactivateStatus(lblEtape3);
            DeactivateStatus(lblEtape4);
         }
         else if (statut.Numero == 3 || statut.Numero == 8)
         {
            // Statuses 3 and 8 go in step 2. ForeColor is reset because an earlier display may
            // have greyed this label. Step 1 keeps its default status-2 look.
            lblEtape2.Text = Complements.Langue.IsAnglais() ? statut.DescriptionAn : statut.DescriptionFr;
            lblEtape2.ForeColor = SystemColors.ControlText;
            lblEtape2.BackColor = ColorTranslator.FromHtml(statut.Couleur);

            DeactivateStatus(lblEtape3);
            DeactivateStatus(lblEtape4);
         }
         else if (statut.Numero == 4 || statut.Numero == 7)
         {
            // Statuses 4 and 7 put the real status in step 3 and grey step 4. Step 2 is then
            // overwritten with the status the delivery derives through DeterminerPretAPartir.
            lblEtape2.ForeColor = SystemColors.ControlText;

            lblEtape3.Text = Complements.Langue.IsAnglais() ? statut.DescriptionAn : statut.DescriptionFr;
            lblEtape3.ForeColor = SystemColors.ControlText;
            lblEtape3.BackColor = ColorTranslator.FromHtml(statut.Couleur);

            DeactivateStatus(lblEtape4);

            // The derived status replaces the default status-3 text and colour set at the top of
            // the method.
            Entites.TypeEntite sPret = livraison.DeterminerPretAPartir();
            lblEtape2.Text = Complements.Langue.IsAnglais() ? sPret.DescriptionAn : sPret.DescriptionFr;
            lblEtape2.ForeColor = SystemColors.ControlText;
            lblEtape2.BackColor = ColorTranslator.FromHtml(sPret.Couleur);
         }
         else if (statut.Numero == 9 || statut.Numero == 10)
         {
            // Statuses 9 and 10 show the real status in step 4. Steps 2 and 3 are filled from the
            // delivery's derived "ready" and "shipped" statuses instead of the defaults.
            lblEtape2.ForeColor = SystemColors.ControlText;
            lblEtape3.ForeColor = SystemColors.ControlText;

            lblEtape4.Text = Complements.Langue.IsAnglais() ? statut.DescriptionAn : statut.DescriptionFr;
            lblEtape4.ForeColor = SystemColors.ControlText;
            lblEtape4.BackColor = ColorTranslator.FromHtml(statut.Couleur);

            Entites.TypeEntite sPret = livraison.DeterminerPretAPartir();
            lblEtape2.Text = Complements.Langue.IsAnglais() ? sPret.DescriptionAn : sPret.DescriptionFr;
            lblEtape2.ForeColor = SystemColors.ControlText;
            lblEtape2.BackColor = ColorTranslator.FromHtml(sPret.Couleur);

            Entites.TypeEntite sExpedier = livraison.DeterminerExpedie();
            lblEtape3.Text = Complements.Langue.IsAnglais() ? sExpedier.DescriptionAn : sExpedier.DescriptionFr;
            lblEtape3.ForeColor = SystemColors.ControlText;
            lblEtape3.BackColor = ColorTranslator.FromHtml(sExpedier.Couleur);
         }
         else
         {
            // Any other status number is shown in step 2 and step 3 is greyed. Step 4 is not
            // touched, so it keeps its default status-9 look.
            lblEtape2.Text = Complements.Langue.IsAnglais() ? statut.DescriptionAn : statut.DescriptionFr;
            lblEtape2.ForeColor = SystemColors.ControlText;
            lblEtape2.BackColor = ColorTranslator.FromHtml(statut.Couleur);

            DeactivateStatus(lblEtape3);
         }
         #endregion STATUT BARRE

         #region FONT
         // Every label starts again at 10pt bold before fitting, so a font shrunk by an earlier
         // display does not carry over.
         AdjustFontSize(lblEtape1, new Font("Microsoft Sans Serif", 10, FontStyle.Bold));
         AdjustFontSize(lblEtape2, new Font("Microsoft Sans Serif", 10, FontStyle.Bold));
         AdjustFontSize(lblEtape3, new Font("Microsoft Sans Serif", 10, FontStyle.Bold));
         AdjustFontSize(lblEtape4, new Font("Microsoft Sans Serif", 10, FontStyle.Bold));

         // For statuses 4, 7 and 10, step 4 is refitted with an underline and drawn in hot-track
         // colour with a hand cursor. This overrides the grey set by DeactivateStatus for 4 and 7.
         if (statut.Numero == 4 || statut.Numero == 7 || statut.Numero == 10)
         {
            AdjustFontSize(lblEtape4, new Font("Microsoft Sans Serif", 10, FontStyle.Bold | FontStyle.Underline));
            lblEtape4.ForeColor = SystemColors.HotTrack;
            lblEtape4.Cursor = Cursors.Hand;
         }
         else
         {
            // Refitting with the same bold font gives the same result as the pass above. Only the
            // cursor reset matters here.
            AdjustFontSize(lblEtape4, new Font("Microsoft Sans Serif", 10, FontStyle.Bold));
            lblEtape4.Cursor = Cursors.Default;
         }
         #endregion FONT

         #region QMENUITEM
         // The "delivery modified" menu item appears only when modification notifications exist
         // for this delivery number. Nothing here hides it when none exist.
         if (Entites.Singleton.GetInstance.GetDatabase.GetNotification.ExistParNumReferenceEtTypeNotif(livraison.Numero, Entites.Notification.TypeNotification.livraisonModifier))
         {
            qitmLivraisonModifie.Visible = true;

            List<Entites.Notification> lstnotifications = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetLstNotificationParNumReferenceEtType(livraison.Numero, Entites.Notification.TypeNotification.livraisonModifier);

            // The icon switches when every notification has ModificationFaite set. Example: 3 done
            // out of 3 gives 3 >= 3, so the icon changes; 2 out of 3 leaves it. An empty list also
            // passes, since 0 >= 0.
            if (lstnotifications.Count(n => n.ModificationFaite == true) >= lstnotifications.Count)
               qitmLivraisonModifie.Icon = Properties.Resources.exclamationgreenico;
         }
         #endregion QMENUITEM
      }

      /// <summary>
      /// Rebuilds the info label from informationLivraison. When that record is null, the label
      /// keeps its previous text. A non-empty carrier name replaces the user's name on the shipped
      /// and completed lines, but never on the prepared line.
      /// </summary>
      private void RefreshInformationUsager()
      {
         string strExpedier = Complements.Langue.IsAnglais() ? "Shipped on " : "Expédié le ";
         string strComplete = Complements.Langue.IsAnglais() ? "Completed on " : "Complété le ";
         string strPreparer = Complements.Langue.IsAnglais() ? "Prepared on " : "Préparé le ";

         if (informationLivraison != null)
         {
            string carrier = string.Empty;
            Entites.Livraisons.EasyPost easypost;

            // The carrier lookup runs only when the singleton's carrier flag is on. Otherwise
            // carrier stays empty and user names are used.
            if (Entites.Singleton.GetInstance.GetEasyPostActif)
            {
               easypost = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonEasypost(informationLivraison.IdLivraisons);

               if (easypost != null && !string.IsNullOrWhiteSpace(easypost.Carrier))
                  carrier = easypost.Carrier;
            }

            // The label is cleared first because each branch below builds the text with +=.
            lblInfoLivraison.Text = string.Empty;

            // The branch depends on which user ids are above zero: shipped and completed, shipped
            // only, completed only, or prepared only. Example: IdUsagerExpedie 5, IdUsagerComplete
            // 0, IdUsagerPreparation 2 takes the second branch. It gives "Prepared on … by" user
            // 2's name, a line break, then "Shipped on … by" the carrier or user 5's name.
            if (informationLivraison.IdUsagerExpedie > 0 && informationLivraison.IdUsagerComplete > 0)
            {
               // The prepared line ends with a new line because a shipped or completed line is
               // always appended after it in this branch.
               if (informationLivraison.IdUsagerPreparation > 0)
                  lblInfoLivraison.Text = strPreparer + informationLivraison.DatePreparation.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DatePreparation.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(informationLivraison.IdUsagerPreparation).NomUsager + Environment.NewLine;

               lblInfoLivraison.Text += strExpedier + informationLivraison.DateExpedie.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DateExpedie.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + (string.IsNullOrWhiteSpace(carrier) ? Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(informationLivraison.IdUsagerExpedie).NomUsager : carrier) + Environment.NewLine +
                                       strComplete + informationLivraison.DateComplete.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DateComplete.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + (string.IsNullOrWhiteSpace(carrier) ? Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(informationLivraison.IdUsagerComplete).NomUsager : carrier);
            }
            else if (informationLivraison.IdUsagerExpedie > 0)
            {
               if (informationLivraison.IdUsagerPreparation > 0)
                  lblInfoLivraison.Text = strPreparer + informationLivraison.DatePreparation.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DatePreparation.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(informationLivraison.IdUsagerPreparation).NomUsager + Environment.NewLine;

               lblInfoLivraison.Text += strExpedier + informationLivraison.DateExpedie.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DateExpedie.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + (string.IsNullOrWhiteSpace(carrier) ? Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(informationLivraison.IdUsagerExpedie).NomUsager : carrier);
            }
            else if (informationLivraison.IdUsagerComplete > 0)
            {
               if (informationLivraison.IdUsagerPreparation > 0)
                  lblInfoLivraison.Text = strPreparer + informationLivraison.DatePreparation.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DatePreparation.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(informationLivraison.IdUsagerPreparation).NomUsager + Environment.NewLine;

               lblInfoLivraison.Text += strComplete + informationLivraison.DateComplete.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DateComplete.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + (string.IsNullOrWhiteSpace(carrier) ? Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(informationLivraison.IdUsagerComplete).NomUsager : carrier);
            }
            else if (informationLivraison.IdUsagerPreparation > 0)
            {
               // When only preparation is recorded, it is the sole line and has no trailing new
               // line.
               lblInfoLivraison.Text += strPreparer + informationLivraison.DatePreparation.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DatePreparation.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(informationLivraison.IdUsagerPreparation).NomUsager;
            }
         }
      }

      /// <summary>
      /// Builds the same text as the parameterless overload, but runs the carrier and user lookups
      /// through GetDatabase2 with the caller's command. Any change to the wording or branches has
      /// to be made in both overloads to keep them consistent.
      /// </summary>
      private void RefreshInformationUsager(MySqlCommand commande)
      {
         string strExpedier = Complements.Langue.IsAnglais() ? "Shipped on " : "Expédié le ";
         string strComplete = Complements.Langue.IsAnglais() ? "Completed on " : "Complété le ";
         string strPreparer = Complements.Langue.IsAnglais() ? "Prepared on " : "Préparé le ";

         if (informationLivraison != null)
         {
            string carrier = string.Empty;
            Entites.Livraisons.EasyPost easypost;

            if (Entites.Singleton.GetInstance.GetEasyPostActif)
            {
               // The carrier record is read with the supplied command rather than through
               // GetDatabase.
               easypost = Entites.Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonEasypost(commande, informationLivraison.IdLivraisons);

               if (easypost != null && !string.IsNullOrWhiteSpace(easypost.Carrier))
                  carrier = easypost.Carrier;
            }

            lblInfoLivraison.Text = string.Empty;

            // The branch order and line layout are identical to the parameterless overload,
            // including the carrier replacing names on the shipped and completed lines.
            if (informationLivraison.IdUsagerExpedie > 0 && informationLivraison.IdUsagerComplete > 0)
            {
               if (informationLivraison.IdUsagerPreparation > 0)
                  lblInfoLivraison.Text = strPreparer + informationLivraison.DatePreparation.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DatePreparation.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + Entites.Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, informationLivraison.IdUsagerPreparation).NomUsager + Environment.NewLine;

               lblInfoLivraison.Text += strExpedier + informationLivraison.DateExpedie.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DateExpedie.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + (string.IsNullOrWhiteSpace(carrier) ? Entites.Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, informationLivraison.IdUsagerExpedie).NomUsager : carrier) + Environment.NewLine +
                                       strComplete + informationLivraison.DateComplete.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DateComplete.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + (string.IsNullOrWhiteSpace(carrier) ? Entites.Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, informationLivraison.IdUsagerComplete).NomUsager : carrier);
            }
            else if (informationLivraison.IdUsagerExpedie > 0)
            {
               if (informationLivraison.IdUsagerPreparation > 0)
                  lblInfoLivraison.Text = strPreparer + informationLivraison.DatePreparation.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DatePreparation.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + Entites.Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, informationLivraison.IdUsagerPreparation).NomUsager + Environment.NewLine;

               lblInfoLivraison.Text += strExpedier + informationLivraison.DateExpedie.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DateExpedie.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + (string.IsNullOrWhiteSpace(carrier) ? Entites.Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, informationLivraison.IdUsagerExpedie).NomUsager : carrier);
            }
            else if (informationLivraison.IdUsagerComplete > 0)
            {
               if (informationLivraison.IdUsagerPreparation > 0)
                  lblInfoLivraison.Text = strPreparer + informationLivraison.DatePreparation.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DatePreparation.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + Entites.Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, informationLivraison.IdUsagerPreparation).NomUsager + Environment.NewLine;

               lblInfoLivraison.Text += strComplete + informationLivraison.DateComplete.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DateComplete.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + (string.IsNullOrWhiteSpace(carrier) ? Entites.Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, informationLivraison.IdUsagerComplete).NomUsager : carrier);
            }
            else if (informationLivraison.IdUsagerPreparation > 0)
            {
               lblInfoLivraison.Text += strPreparer + informationLivraison.DatePreparation.Value.ToLongDateString() + (Complements.Langue.IsAnglais() ? " at " : " à ") + informationLivraison.DatePreparation.Value.ToLongTimeString() + (Complements.Langue.IsAnglais() ? " by " : " par ") + Entites.Singleton.GetInstance.GetDatabase2.GetUsager.GetUsagerParId(commande, informationLivraison.IdUsagerPreparation).NomUsager;
            }
         }
      }
      #endregion INTERFACE

      #region TRANSACTION

      #region GENERALE
      /// <summary>
      /// Stamps the delivery's information record to match livencours's new status, then saves and
      /// redisplays it. An idusager of 0 means the signed-in user. The record itself is always
      /// reloaded for the form's livraison id, so any copy held in memory is replaced.
      /// </summary>
      private void EnregistrerInformationLivraison(Entites.Livraisons livencours, int idusager = 0)
      {
         if (idusager == 0)
            idusager = Auth.Usager.Id;

         // A null result means no record exists yet, and the branches below then insert one
         // instead of updating.
         informationLivraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetInformationLivraison(livraison.IdLivraison);

         // Statut holds a status Id, so it is compared with the Id of the cached status that has
         // each Numero. Statuses 3 and 8 form the default group.
         if (livencours.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 3).Id || livencours.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 8).Id)// PAR DEFAUT  
         {
            if (informationLivraison == null)
            {
               // The last user/time pair passed here is the one the next lines clear when prepared
               // quantities did not change, so a new record is stamped as prepared only if they
               // did.
               informationLivraison = new Entites.Livraisons.Information(livraison.IdLivraison, 0, null, 0, null, idusager, DateTime.Now);

               if (!qtePrepareeModifie)
               {
                  informationLivraison.IdUsagerPreparation = 0;
                  informationLivraison.DatePreparation = null;
               }

               informationLivraison.Insert(); 
            }
            else
            {
               // For an existing record, returning to this group wipes the shipped and completed
               // stamps. The preparation stamp is renewed only when prepared quantities changed;
               // otherwise it is kept.
               informationLivraison.IdUsagerExpedie = 0;
               informationLivraison.DateExpedie = null;
               informationLivraison.IdUsagerComplete = 0;
               informationLivraison.DateComplete = null;

               if (qtePrepareeModifie)
               {
                  informationLivraison.IdUsagerPreparation = idusager;
                  informationLivraison.DatePreparation = DateTime.Now;
               }

               informationLivraison.Update();
            }
         }
         else if (livencours.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id || livencours.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id)// PARTIEL
         {
            // Statuses 4 and 7 form the partial group.
            if (informationLivraison == null)
            {
               // The first pair passed here is the one cleared below when shipped quantities did
               // not change.
               informationLivraison = new Entites.Livraisons.Information(livraison.IdLivraison, idusager, DateTime.Now, 0, null, 0, null);

               // Preparation is stamped only when prepared quantities changed and at least one
               // header line has a prepared quantity above zero.
               if (qtePrepareeModifie && lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count > 0)
               {
                  informationLivraison.IdUsagerPreparation = idusager;
                  informationLivraison.DatePreparation = DateTime.Now;
               }

               if (!qteExpedieModifie)
               {
                  informationLivraison.IdUsagerExpedie = 0;
                  informationLivraison.DateExpedie = null;
               }

               informationLivraison.Insert(); 
            }
            else
            {
               // An existing shipped stamp is kept unless shipped quantities changed, in which
               // case it moves to this user and now.
               if (qteExpedieModifie)
               {
                  informationLivraison.IdUsagerExpedie = idusager;
                  informationLivraison.DateExpedie = DateTime.Now;
               }

               // A partial status cannot be complete, so any completion stamp is removed.
               informationLivraison.IdUsagerComplete = 0;
               informationLivraison.DateComplete = null;

               if (qtePrepareeModifie && lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count > 0)
               {
                  informationLivraison.IdUsagerPreparation = idusager;
                  informationLivraison.DatePreparation = DateTime.Now;
               }
               else if (lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count == 0)
               {
                  informationLivraison.IdUsagerPreparation = 0;
                  informationLivraison.DatePreparation = null;
               }

               informationLivraison.Update(); 
            }
         }
         else if (livencours.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 9).Id || livencours.Statut == Entites.Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 10).Id)// COMPLET
         {
            // Statuses 9 and 10 form the complete group.
            if (informationLivraison == null)
            {
               // The middle pair passed here is the completion stamp. The preparation and shipped
               // stamps are added only by the checks that follow.
               informationLivraison = new Entites.Livraisons.Information(livraison.IdLivraison, 0, null, idusager, DateTime.Now, 0, null);

               if (qtePrepareeModifie && lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count > 0)
               {
                  informationLivraison.IdUsagerPreparation = idusager;
                  informationLivraison.DatePreparation = DateTime.Now;
               }

               if (qteExpedieModifie)
               {
                  informationLivraison.IdUsagerExpedie = idusager;
                  informationLivraison.DateExpedie = DateTime.Now;
               }

               informationLivraison.Insert(); 
            }
            else
            {
               // Every update in this group re-stamps completion with this user and the current
               // time, even if the record was already complete.
               informationLivraison.IdUsagerComplete = idusager;
               informationLivraison.DateComplete = DateTime.Now;

               if (qtePrepareeModifie && lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count > 0)
               {
                  informationLivraison.IdUsagerPreparation = idusager;
                  informationLivraison.DatePreparation = DateTime.Now;
               }
               else if (lstLigneTransaction.FindAll(l => l.QteReellePrepare > 0 && l.TypeLine == Entites.LivraisonsLocalisation.Traite.TypeLigne.entete).Count == 0)
               {
                  informationLivraison.IdUsagerPreparation = 0;
                  informationLivraison.DatePreparation = null;
               }

               // The shipped stamp moves only when shipped quantities changed; otherwise the
               // earlier one is kept.
               if (qteExpedieModifie)
               {
                  informationLivraison.IdUsagerExpedie = idusager;
                  informationLivraison.DateExpedie = DateTime.Now;
               }

               informationLivraison.Update();
            }
         }
         else
         {
            // Any other status wipes all three stamps but keeps the record. When no record exists,
            // nothing is inserted.
            if (informationLivraison != null)
            {
               informationLivraison.IdUsagerPreparation = informationLivraison.IdUsagerExpedie = informationLivraison.IdUsagerComplete = 0;
               informationLivraison.DatePreparation = informationLivraison.DateExpedie = informationLivraison.DateComplete = null;
               informationLivraison.Update();
            }
         }

         // The label is rebuilt from the record just saved, using the overload that reads through
         // GetDatabase.
         RefreshInformationUsager();
      }
      #endregion GENERALE
      #endregion TRANSACTION
   }
}
