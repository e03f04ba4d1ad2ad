/*
 * Lets the user create or edit a dated reminder, optionally tied to a transaction reference and a
 * recipient user. When a transaction detail line is passed in, it instead creates, edits or
 * cancels a "reserve stock later" reminder for that line. The constructor stores the transaction
 * id and detail, then Chargement fills the fields: it turns the id into a reference and runs
 * txtTransaction_Validating, and for a detail line it loads the existing reminder or builds a
 * default comment from the remaining quantity. The Validating handlers look records up, fill the
 * grey info labels and highlight the box on failure, and the TextChanged handlers clear that
 * highlight. Saving writes one reminder, or one per member when the recipient is a team, then
 * closes the form.
 */
using System;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmRappelTransaction : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        # region Variables

        /// <summary>
        /// Only read by Chargement; a value of 0 or less leaves the reference box empty.
        /// </summary>
        private int idTransac;
        // Détail de transaction
        private Entites.Transaction.Detail dtlEnCours;

        # endregion

        # region Constructeurs

        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        /// <param name="idTransac">Identifiant de la transaction</param>
        /// <param name="dtlEnCours">Détail de la transaction</param>
        public frmRappelTransaction(int idTransac, Entites.Transaction.Detail dtlEnCours)
        {
            // Must run first, because ChargerTraduction and Chargement both set properties on the
            // controls it creates.
            InitializeComponent();

            ChargerTraduction();

            // Both fields are assigned before Chargement, which reads them to choose between
            // general and reserve-later mode.
            this.idTransac = idTransac;
            this.dtlEnCours = dtlEnCours;

            // Si détail en cours spécifié
            if (dtlEnCours != null)
                // Afficher le message 'Réserver ultérieurement'
                this.lblReserveUlterieur.Visible = true;

            // Appeler la méthode chargement
            Chargement();
        }

        # endregion

        # region Méthodes

        /// <summary>
        /// Replaces the designer's French texts with English ones when Langue.IsAnglais();
        /// otherwise the designer texts stay. label1 is set again later by
        /// frmRappelTransaction_Shown, so that text is the one the user sees.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "New reminder";
                this.qitmEnregistrer.Title = "Save";
                this.qitmAnnuler.Title = "Cancel";
                this.label3.Text = "Reference";
                this.label4.Text = "(Optional)";
                this.label1.Text = "Reminder date";
                this.label5.Text = "Send to";
                this.label6.Text = "(Optional)";
                this.label7.Text = "Detail";
                this.lblReserveUlterieur.Text = "Would you like to reserve later?";
            }
        }

        /// <summary>
        /// Gére le chargement des données.
        /// </summary>
        private void Chargement()
        {
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { this.txtTransaction, this.dtpDate, this.txtUsager });

            // The default reminder time is today at 06:00. Any ValueChanged event this raises
            // passes dtpDate_ValueChanged, because the date part is today.
            this.dtpDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 0, 0);

            // Si identifiant valide
            if (idTransac > 0)
            {
                // Afficher la référence de la transaction dans la zone de texte réservé à cet effet
                this.txtTransaction.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(idTransac).ToString();

                // Appeler la méthode txtTransaction_Validating
                txtTransaction_Validating(null, null);
            }

            // Si détail en cours spécifié
            if (dtlEnCours != null)
            {
                // Looks up an existing reserve-later reminder by the line's IdLigneTransaction;
                // null means the line has none yet.
                Entites.Transaction.Rappel rappel = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReserveUlterieure(dtlEnCours.IdLigneTransaction);

                // Si rappel existe
                if (rappel != null)
                {
                    // Renseigner les champs
                    this.dtpDate.Value = rappel.Date;
                    // An existing reminder overrides the 06:00 default and the generated comment.
                    // Showing qToolBar2 is the only path that makes the cancel action reachable.
                    this.txtCommentaire.Text = rappel.Commentaire;

                    // Afficher la barre d'outil d'annulation
                    this.qToolBar2.Visible = true;
                }
                else
                {
                    // Remaining quantity is sold minus shipped minus reserved, with each missing
                    // value counted as 0. For example, sold 10, shipped 3 and reserved 2 gives 5.
                    // Nothing clamps the result, so it can go below zero.
                    decimal qteRestant = (dtlEnCours.QteVendue.HasValue ? dtlEnCours.QteVendue.Value : 0) - (dtlEnCours.QteExpedie.HasValue ? dtlEnCours.QteExpedie.Value : 0);
                    qteRestant -= (dtlEnCours.QteReserve.HasValue ? dtlEnCours.QteReserve.Value : 0);

                    // The unit code stays empty when the line has no unit id, the id is 0 or less,
                    // or LstMesures holds no match. The comment then ends with a trailing space.
                    string uniteMesure = string.Empty;
                    Mesure mesure = null;

                    if (dtlEnCours.IdUniteMesure.HasValue && dtlEnCours.IdUniteMesure.Value > 0)
                        mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtlEnCours.IdUniteMesure.Value);

                    if (mesure != null)
                        uniteMesure = mesure.Code;

                    if (Langue.IsAnglais())
                    {
                        this.Text = "Reserve stock later";
                        this.txtCommentaire.Text = string.Format("RESERVE {0}\nLINE {1} - QUANTITY TO RESERVE : {2} {3}", dtlEnCours.Description, dtlEnCours.Ligne, Methodes.DecimalToString(qteRestant), uniteMesure); 
                    }
                    else
                    {
                        this.Text = "Réserver le stock ultérieurement";
                        this.txtCommentaire.Text = string.Format("RÉSERVER {0}\nLIGNE {1} - QUANTITÉ À RÉSERVER : {2} {3}", dtlEnCours.Description, dtlEnCours.Ligne, Methodes.DecimalToString(qteRestant), uniteMesure);
                    }
                }

                // In reserve-later mode the transaction is locked and the recipient row is hidden.
                // txtUsager therefore holds only the seller name that txtTransaction_Validating
                // put there earlier in Chargement, and saving resolves that name as the recipient.
                this.txtTransaction.Enabled = false;
                this.btnRechercherTransaction.Enabled = false;

                this.label4.Visible = false;
                this.label5.Visible = false;
                this.label6.Visible = false;
                this.txtUsager.Visible = false;
                this.btnRechercherUsager.Visible = false;
                this.lblUsager.Visible = false;
            }
        }

        # endregion

        # region Evènements

        /// <summary>
        /// Closes without writing anything.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the reminder(s) and closes. Any early return leaves the form open, with the
        /// offending box highlighted.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Entites.Transaction ooTransaction = null;

            // An empty or whitespace comment blocks saving. txtCommentaire_TextChanged restores
            // the normal colour once the user types.
            if (string.IsNullOrWhiteSpace(this.txtCommentaire.Text))
            {
                this.txtCommentaire.BackColor = Util.GetCouleurTextbox;
                return;
            }

            // Si une transaction a été saisie
            if (!string.IsNullOrWhiteSpace(this.txtTransaction.Text))
            {
                // The reference is parsed again here rather than taken from validation. If
                // GetTransactionParRef finds nothing, ooTransaction stays null and the reminder is
                // stored with transaction id 0.
                int idTransaction;

                try
                {
                    idTransaction = Convert.ToInt32(this.txtTransaction.Text.Trim());
                }
                catch (FormatException)
                {
                    this.txtTransaction.BackColor = Util.GetCouleurTextbox;
                    this.txtTransaction.Focus();
                    this.txtTransaction.SelectAll();
                    return;
                }

                ooTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(idTransaction);
            }

            // The logged-in user is the default recipient. It is used when no user is entered, the
            // user is not found, or the user is a team with no members.
            int idUsager = Auth.Usager.Id;
            System.Collections.Generic.List<int> lstClients = new System.Collections.Generic.List<int>();

            // Si un usager a été saisi
            if (!string.IsNullOrWhiteSpace(this.txtUsager.Text))
            {
                // Uses the same lookup as txtUsager_Validating. For a team, idUsager keeps its
                // default and each member's IdVendeur is collected instead.
                Entites.Usager oUsa = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtUsager.Text.Trim());

                if (oUsa != null)
                {
                    if (oUsa.EstEquipe)
                    {
                        foreach (Entites.Equipe oEqu in Entites.Equipe.getListeDesmembres(oUsa.Id))
                            lstClients.Add(oEqu.IdVendeur);
                    }
                    else
                        // Renseigner l'identifiant de l'usager
                        idUsager = oUsa.Id;
                }
            }

            // Stays null for general reminders. In reserve-later mode it links the reminder to the
            // detail line, which is how GetReserveUlterieure finds it again later.
            int? idLigneTransaction = null;

            if (dtlEnCours != null)
                idLigneTransaction = dtlEnCours.IdLigneTransaction;


            // This is the single-recipient path. In reserve-later mode it updates the line's
            // existing reminder; otherwise it inserts a new one with id 0 and Auth.Usager.Id as
            // the last argument.
            if (lstClients.Count <= 0)
            {
                // Instancier le rappel
                Entites.Transaction.Rappel ooRappel = null;

                // Si détail en cours spécifié
                if (dtlEnCours != null)
                    ooRappel = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReserveUlterieure(dtlEnCours.IdLigneTransaction);

                // Si rappel existe
                if (ooRappel != null)
                {
                    // Donner à l'objet les valeurs à modifier
                    ooRappel.Date = this.dtpDate.Value;
                    // The update path stores the trimmed comment as typed, while the insert path
                    // below also upper-cases it.
                    ooRappel.Commentaire = this.txtCommentaire.Text.Trim();

                    // Faire la modification
                    ooRappel.Update();
                }
                else
                {
                    // Donner à l'objet les valeurs à insérer
                    ooRappel = new Entites.Transaction.Rappel(0, ooTransaction != null ? ooTransaction.IdTransaction : 0, idUsager, this.dtpDate.Value,
                                                            this.txtCommentaire.Text.Trim().ToUpper(), idLigneTransaction, Auth.Usager.Id);

                    // Faire l'insertion en base de données
                    ooRappel.Insert();
                }
            }
            else
            {
                // Team path: each member gets a reminder. In reserve-later mode, each member's
                // existing reminder is looked up by both line and member, so it is updated rather
                // than duplicated.
                foreach (int idClient in lstClients)
                {
                    // Instancier le rappel
                    Entites.Transaction.Rappel ooRappel = null;

                    // Si détail en cours spécifié
                    if (dtlEnCours != null)
                        ooRappel = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReserveUlterieureParUsager(dtlEnCours.IdLigneTransaction, idClient);
                    // Si rappel existe
                    if (ooRappel != null)
                    {
                        // Donner à l'objet les valeurs à modifier
                        ooRappel.Date = this.dtpDate.Value;
                        ooRappel.Commentaire = this.txtCommentaire.Text.Trim();

                        // Faire la modification
                        ooRappel.Update();
                    }
                    else
                    {
                        // Donner à l'objet les valeurs à insérer
                        ooRappel = new Entites.Transaction.Rappel(0, ooTransaction != null ? ooTransaction.IdTransaction : 0, idClient, this.dtpDate.Value,
                                                                this.txtCommentaire.Text.Trim().ToUpper(), idLigneTransaction, Auth.Usager.Id);

                        // Faire l'insertion en base de données
                        ooRappel.Insert();
                    }
                }
            }

            // Reached only after every insert or update has run.
            this.Close();
        }

        /// <summary>
        /// Clears the highlight that an empty-comment save attempt set.
        /// </summary>
        private void txtCommentaire_TextChanged(object sender, EventArgs e)
        {
            this.txtCommentaire.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Runs after the constructor, so in English it overwrites the label1 text that
        /// ChargerTraduction set.
        /// </summary>
        private void frmRappelTransaction_Shown(object sender, EventArgs e)
        {
            if (Langue.IsAnglais())
            {
                label1.Text = "Date of reminder";
                label2.Text = "Comment";
            }
        }

        /// <summary>
        /// WinForms calls this when focus leaves the box. Chargement and
        /// btnRechercherTransaction_Click also call it directly with null arguments, which works
        /// because e is never read.
        /// </summary>
        private void txtTransaction_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty reference is allowed, since the field is optional; it just clears the info
            // label.
            if (string.IsNullOrWhiteSpace(this.txtTransaction.Text))
            {
                this.lblInfoTransac.ResetText();
                return;
            }

            int idTransaction = 0;

            try
            {
                // The text is a transaction reference, not an internal id, so the lookup below
                // goes through GetTransactionParRef.
                idTransaction = Convert.ToInt32(this.txtTransaction.Text.Trim());
            }
            catch (FormatException)
            {
                this.lblInfoTransac.ResetText();
                this.txtTransaction.BackColor = Util.GetCouleurTextbox;
                this.txtTransaction.Focus();
                this.txtTransaction.SelectAll();
                return;
            }

            // On regarde en base de données si la transaction existe
            Transaction ooTransaction = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(idTransaction);

            // An unknown reference clears the info label, highlights the box and reselects its
            // text for correction.
            if (ooTransaction == null)
            {
                this.lblInfoTransac.ResetText();
                this.txtTransaction.BackColor = Util.GetCouleurTextbox;
                this.txtTransaction.Focus();
                this.txtTransaction.SelectAll();
                return;
            }

            Comptabilite.Client ooCli = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(ooTransaction.IdClient, null, null, true);

            // A company client shows its name only; any other client shows first name then last
            // name. The four ship-to lines follow: the first on a new line, the rest separated by
            // tabs.
            this.lblInfoTransac.Text = ooCli.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? ooCli.Nom : (ooCli.Prenom + " " + ooCli.Nom);

            this.lblInfoTransac.Text += string.Format("\n{0}", ooTransaction.ExpedieA1);
            this.lblInfoTransac.Text += string.Format("\t{0}", ooTransaction.ExpedieA2);
            this.lblInfoTransac.Text += string.Format("\t{0}", ooTransaction.ExpedieA3);
            this.lblInfoTransac.Text += string.Format("\t{0}", ooTransaction.ExpedieA4);

            // Si détail en cours spécifié
            if (dtlEnCours != null)
            {
                // Obtenir l'usager
                Usager ooUsager = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(ooTransaction.IdUsagerVendeur, null, null, true);

                // Only in reserve-later mode, the transaction's seller becomes the prefilled
                // recipient.
                if (ooUsager != null)
                    this.txtUsager.Text = ooUsager.NomUsager;
            }
        }

        /// <summary>
        /// Clears the highlight as soon as the reference is edited.
        /// </summary>
        private void txtTransaction_TextChanged(object sender, EventArgs e)
        {
            this.txtTransaction.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Only the date part is compared, so an earlier hour today is accepted. A past date shows
        /// the message and resets to today at 06:00; the ValueChanged event that reset raises
        /// passes this check.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // Si date sélectionnée inférieure à la date du jour
            if (this.dtpDate.Value.Date < DateTime.Now.Date)
            {
                string message;

                if (Langue.IsAnglais())
                    message = "You can not select a reminder date that is less than the current date";

                else
                    message = "Vous ne pouvez pas sélectionner une date de rappel inférieure à la date du jour";

                MessageBox.Show(message, "Attention");
                this.dtpDate.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 6, 0, 0);

                return;
            }
        }

        /// <summary>
        /// When the name resolves, the box is normalised to NomUsager, which raises TextChanged and
        /// clears any highlight, and the full name is shown. When it does not resolve, the box is
        /// highlighted but e.Cancel is left unset, so focus can still move on.
        /// </summary>
        private void txtUsager_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtUsager.Text))
            {
                this.lblUsager.ResetText();
                return;
            }

            Usager ooUsa = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtUsager.Text.Trim());

            // Si usager existe
            if (ooUsa != null)
            {
                this.txtUsager.Text = ooUsa.NomUsager;
                this.lblUsager.Text = string.Format("{0} {1}", ooUsa.Prenom, ooUsa.Nom);
            }
            else
            {
                this.lblUsager.ResetText();
                this.txtUsager.BackColor = Util.GetCouleurTextbox;
                this.txtUsager.Focus();
                this.txtUsager.SelectAll();
            }
        }

        /// <summary>
        /// Clears the highlight as soon as the user name is edited.
        /// </summary>
        private void txtUsager_TextChanged(object sender, EventArgs e)
        {
            this.txtUsager.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Opens the user search modally. Closing without a selection leaves the box unchanged. A
        /// selection is validated directly, because setting the text does not raise Validating.
        /// </summary>
        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            // Ouvrir le formulaire de recherche d'usager
            frmRechercheUsagers ofrm = new frmRechercheUsagers(true, false);
            ofrm.ShowDialog();

            // Si un usager a été sélectionné
            if (ofrm.usagerSelectionne == null)
                return;

            this.txtUsager.Text = ofrm.usagerSelectionne.NomUsager;

            this.txtUsager_Validating(null, null);
        }

        /// <summary>
        /// The search returns a transaction id. The box shows that transaction's reference instead,
        /// because txtTransaction_Validating parses references.
        /// </summary>
        private void btnRechercherTransaction_Click(object sender, EventArgs e)
        {
            // Insantier le formulaire de recherche de transactions
            frmRechercheTransaction ofrm = new frmRechercheTransaction(false, false);
            ofrm.ShowDialog(); // Afficher le formulaire

            // Si une transaction a été sélectionnée
            if (ofrm.IdTransactionSelectionne > 0)
            {
                // Obtenir la transaction sélectionnée
                this.txtTransaction.Text = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(ofrm.IdTransactionSelectionne).ToString();

                // Appeler la méthode txtTransaction_Validating
                this.txtTransaction_Validating(null, null);
            }
        }

        /// <summary>
        /// qToolBar2 becomes visible only after Chargement finds an existing reminder for the line,
        /// so dtlEnCours is set here. On "Yes", the reminder is fetched again by line id and
        /// deleted; on "No", the form stays open.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            string message;

            if (Langue.IsAnglais())
                message = "Do you want to cancel this reminder ?";

            else
                message = "Désirez-vous annuler ce rappel ?";


            // Demander confirmation
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // Obtenir le rappel à supprimer
            Entites.Transaction.Rappel ooRappel = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReserveUlterieure(dtlEnCours.IdLigneTransaction);

            // Supprimer le rappel
            ooRappel.Delete();

            this.Close();
        }

        # endregion
    }
}
