/*
 * Runs the return of the samples a client took against a deposit. The constructor keeps the sample
 * id, and every load, check and save looks the sample up again from that id. Chargement fills the
 * form: the product lines, the client's details and the past refunds, which come from payments,
 * settlements or both, depending on the accounting mode. Confirmer checks the amount and the date,
 * may send the refund through a payment terminal, then writes the refunded total, the payment and
 * settlement records, and the return state of each product, all on one connection. When every
 * product is back, it also closes the client's follow-up notes and reminders. Clicking the delete
 * icon on a refund row undoes that refund, including a void on the terminal when the refund went
 * through one.
 */
using WELMEVEX.Acomba.PocoContext;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    /// <summary>
    /// Formulaire du retour des échantillons
    /// </summary>
    public partial class frmRetourEchantillons : QRibbonForm
    {
        /// <summary>
        /// The sample id passed to the constructor. Each handler reloads the sample with this id
        /// instead of keeping an object, so it always works from the stored values.
        /// </summary>
        int idEchantillon;

        /// <summary>
        /// Constructeur du formulaire en charge par défaut
        /// </summary>
        /// <param name="idEchantillon"></param>
        public frmRetourEchantillons(int idEchantillon)
        {
            // Must run before ChargerTraduction and Chargement, because both write to the controls
            // created here.
            InitializeComponent();
            this.idEchantillon = idEchantillon;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Runs once from the constructor. Grid rows are filled by hand, so each row's hidden id
        /// cells are the only link back to its database record.
        /// </summary>
        private void Chargement()
        {
            // GestionDeLaComptabilite picks which refund sources are listed. With aucune, only
            // settlements (Reglement) are shown. With acomba, only payments (Paiement) are shown.
            // With any other value, both are shown.
            Entites.Parametre param = new Entites.Parametre();

            RENSATIX.EvenementControle evenementControle = new RENSATIX.EvenementControle(this);
            evenementControle.ActiverEntree(new Control[] { txtMtnRemis, cmbModePaiement, dtpDate.txtDate,
                                                            cmbSuccursale, chkPaiementMoto});

            // Only active branches that are not warehouses are offered, and the user's own branch
            // is preselected. Confirmer reads this combo's SelectedValue as the return branch even
            // when the combo is hidden below.
            List<Entites.Succursale> lstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true && s.EstEntrepot == false);
            cmbSuccursale.DisplayMember = "nom";
            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DataSource = lstSucc;
            cmbSuccursale.SelectedValue = Auth.IdSuccursale;

            // With zero or one branch there is nothing to choose, so the combo and its label are
            // hidden.
            if (lstSucc.Count <= 1)
            {
                cmbSuccursale.Visible = false;
                label6.Visible = false;
            }

            Entites.Echantillons dataEchan = Entites.Echantillons.GetEchantillonParId(idEchantillon);

            dtpDate.Date = System.DateTime.Now;

            txtNoEchantillon.Text = idEchantillon.ToString();
            txtDepot.Text = dataEchan.Depot.ToString("C");
            // Each product line becomes a row. A Retour date of 0001-01-01 means the line is not
            // yet returned; Confirmer uses the same rule. The branch column shows where the line
            // was returned, or the user's branch if it has not been returned yet.
            foreach (RENSATIX.Entites.Echantillons.Detail data in Entites.Singleton.GetInstance.GetDatabase.GetEchantillon.GetLstProduitsParEchantillon(idEchantillon))
            {
                int index = dgvProduit.Rows.Add();
                dgvProduit.Rows[index].Cells[ColIdEchanDtl.Index].Value = data.IdEchantillonDetail;
                dgvProduit.Rows[index].Cells[ColProduit.Index].Value = data.Produit;
                // Every row starts checked, whatever its stored state. Confirming without
                // unchecking anything therefore marks every product as returned. Confirmer casts
                // this cell to bool, which depends on this cell always being set.
                dgvProduit.Rows[index].Cells[ColRetourne.Index].Value = true;
                if (data.Retour.Date != new DateTime(1, 1, 1).Date)
                    dgvProduit.Rows[index].Cells[ColSucc.Index].Value = data.SuccursaleDeRetour;
                else
                    dgvProduit.Rows[index].Cells[ColSucc.Index].Value = Auth.IdSuccursale;
            }

            Comptabilite.Client donnee = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(dataEchan.IdClient);
            // The label starts with the client's name, then lists the client's phone numbers on
            // one line.
            lblInfo.Text = donnee.Prenom + " " + donnee.Nom + "\n";

            bool premier = true;
            bool afficherFaxEmail = true;
            // The premier flag keeps a separator from appearing before the first number. For
            // example, two numbers A and B give "A | B".
            foreach (RENSATIX.Comptabilite.Client.Telephone tel in Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(donnee.IdClient))
            {
                if (premier)
                {
                    lblInfo.Text += Methodes.formatTelephone(tel.Numero, ref afficherFaxEmail);
                    premier = false;
                }
                else
                    lblInfo.Text += " | " + Methodes.formatTelephone(tel.Numero, ref afficherFaxEmail);
            }

            lblInfo.Text += "\n\n" + Langue.GetChaine("Vendeur") + " : " + Entites.Usager.GetNomUsagerParId(dataEchan.IdUsager);
            lblInfo.Text += "\n" + Langue.GetChaine("Sortie") + " : " + dataEchan.Sortie.ToLongDateString();
            // The pieces line is added only when the text is not blank.
            if (!String.IsNullOrWhiteSpace(dataEchan.Pieces))
            {
                lblInfo.Text += "\n" + Langue.GetChaine("Pieces") + " : " + dataEchan.Pieces;
            }

            if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.aucune)
            {
                // Payment rows get 0 in ColIdReglement, and settlement rows get 0 in
                // ColIdRemboursement. Each row therefore carries exactly one real id, which
                // dgvRemboursement_CellClick uses to load the right record.
                foreach (Entites.Echantillons.Paiement data in Entites.Echantillons.Paiement.GetLstRemboursement(idEchantillon))
                {
                    int index = dgvRemboursement.Rows.Add();
                    dgvRemboursement.Rows[index].Cells[ColIdRemboursement.Index].Value = data.IdEchantillonPaiement;
                    dgvRemboursement.Rows[index].Cells[ColIdReglement.Index].Value = 0;
                    dgvRemboursement.Rows[index].Cells[ColDate.Index].Value = data.Date.ToShortDateString();
                    dgvRemboursement.Rows[index].Cells[ColReboursement.Index].Value = data.Montant.ToString("C");
                    Comptabilite.ModePaiement mode = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(data.IdModePaiement);
                    // The mode column is left empty when the mode id no longer matches a payment
                    // mode.
                    if (mode != null)
                        dgvRemboursement.Rows[index].Cells[ColMode.Index].Value = mode.Nom;
                }
            }

            if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba)
            {
                foreach (RENSATIX.Entites.Echantillons.Reglement data in Entites.Singleton.GetInstance.GetDatabase.GetEchantillon.GetLstReglementParIdEchantillon(idEchantillon))
                {
                    int index = dgvRemboursement.Rows.Add();
                    dgvRemboursement.Rows[index].Cells[ColIdRemboursement.Index].Value = 0;
                    dgvRemboursement.Rows[index].Cells[ColIdReglement.Index].Value = data.IdReglement;
                    dgvRemboursement.Rows[index].Cells[ColDate.Index].Value = data.Date.ToShortDateString();
                    // Settlement amounts are shown as absolute values, because Confirmer always
                    // stores refunds as negative amounts. For example, -25 is shown as 25 in
                    // currency format.
                    dgvRemboursement.Rows[index].Cells[ColReboursement.Index].Value = Math.Abs(data.Montant).ToString("C");
                    Comptabilite.ModePaiement mode = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(data.IdModePaiement);
                    if (mode != null)
                        dgvRemboursement.Rows[index].Cells[ColMode.Index].Value = mode.Nom;
                }
            }

            // The mode list is first built with no terminal bound yet. SelectedValue is null at
            // this point, and Convert.ToInt32 turns it into 0. Later changes to the terminal
            // selection rebuild the list through cmbTerminalPaiement_SelectedIndexChanged.
            ChargerModePaiement();

            //Ajouter la liste des terminaux
            List<TerminalPaiement> lstTerminaux = Entites.Singleton.GetInstance.GetDatabase.GetPOS.GetLstTerminauxParSuccursale(Auth.IdSuccursale);
            // A placeholder terminal with id 0 is put first. An id of 0 means "no terminal"
            // everywhere in this form, because every terminal lookup is guarded by idTerminal > 0,
            // so this entry's type never matters.
            lstTerminaux.Insert(0, new TerminalPaiement(0, Langue.IsAnglais() ? "NONE" : "AUCUN", Entites.TerminalPaiement.Type.pandapay, Auth.IdSuccursale, string.Empty, string.Empty, string.Empty, string.Empty, true));
            cmbTerminalPaiement.DisplayMember = "NomTerminal";
            cmbTerminalPaiement.ValueMember = "IdTerminal";
            cmbTerminalPaiement.DataSource = lstTerminaux;

            // The terminal saved by Methodes.EnregistrerTerminalPaiement in Confirmer is selected
            // again only if it is still in this branch's list; otherwise the placeholder is used.
            // The exact match with IdTerminal.ToString() also ensures that Convert.ToInt32 can
            // parse the text.
            string terminalEnCours = Methodes.LireTerminalPaiement();
            if (!string.IsNullOrWhiteSpace(terminalEnCours) && lstTerminaux.Any(t => t.IdTerminal.ToString() == terminalEnCours.ToString()))
            {
                cmbTerminalPaiement.SelectedValue = Convert.ToInt32(terminalEnCours);
            }
            else
            {
                cmbTerminalPaiement.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The designer texts are in French. This method replaces them only when the interface is
        /// in English, so French needs no code. Column headers are found through the Index of each
        /// column field.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Samples return";
                label1.Text = "Sample #";
                label2.Text = "Deposit";
                qitmConfirmer.Title = "Confirm";
                qitmQuitter.Title = "Cancel";
                label3.Text = "Amt remitted";
                label4.Text = "Payment mode";
                dgvProduit.Columns[ColProduit.Index].HeaderText = "Product";
                dgvProduit.Columns[ColRetourne.Index].HeaderText = "Returned";
                dgvProduit.Columns[ColSucc.Index].HeaderText = "Branch";
                dgvRemboursement.Columns[ColDate.Index].HeaderText = "Refund Date";
                dgvRemboursement.Columns[ColReboursement.Index].HeaderText = "Refund";
                dgvRemboursement.Columns[ColMode.Index].HeaderText = "Payment mode";
                label6.Text = "Branch";
                label7.Text = "Payment terminal";
                chkPaiementMoto.Text = "Is a remote payment (MOTO)";
            }
        }

        /// <summary>
        /// Closes without writing anything. Nothing is saved before Confirmer.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks the amount as soon as the field is left. A negative entry becomes 0. If the new
        /// amount plus the amount already refunded is more than the deposit, a warning is shown and
        /// the field is reset to 0. For example, with a deposit of 100, 60 already refunded and 50
        /// entered, 50 + 60 = 110 &gt; 100, so the field is reset. e.Cancel is never set, so the
        /// user can still leave the field.
        /// </summary>
        private void txtMtnRemis_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal remise = Methodes.champDecimal(txtMtnRemis.Text.Trim());
            if (remise < 0)
                remise = 0;
            Entites.Echantillons data = Entites.Echantillons.GetEchantillonParId(idEchantillon);

            // The stored total may be negative, because refunds are written as negative amounts,
            // so Math.Abs is applied before adding.
            decimal totalRembourser = Entites.Singleton.GetInstance.GetDatabase.GetEchantillon.GetTotalRembourser(idEchantillon);
            if (remise > 0 && (remise + Math.Abs(totalRembourser)) > data.Depot)
            {
                string Msg;
                if (Langue.IsAnglais())
                    Msg = "You can reimburse the customer up to the deposit";
                else
                    Msg = "Vous pouvez rembourser le client jusqu'à concurrence du dépôt";

                MessageBox.Show(Msg, "Attention");
                remise = 0;
                txtMtnRemis.Focus();
            }
            // The field is rewritten in currency format. Confirmer later parses this text again
            // with Methodes.champDecimal.
            txtMtnRemis.Text = remise.ToString("C");
        }

        private void txtMtnRemis_Click(object sender, EventArgs e)
        {
            // Selecting all the text lets the next keystroke replace the currency-formatted value
            // instead of adding to it.
            txtMtnRemis.SelectAll();
        }

        /// <summary>
        /// Called once the form is visible. It clears the selection each grid picked up while its
        /// rows were filled, so no row looks selected when the form opens.
        /// </summary>
        private void frmRetourEchantillons_Shown(object sender, EventArgs e)
        {
            dgvProduit.ClearSelection();
            dgvRemboursement.ClearSelection();
        }

        /// <summary>
        /// Saves the return. The checks run in order: the mode when the amount is not zero, the
        /// date, the deposit limit, and the accounting period. The first failing check shows its
        /// message and stops. Nothing is written until every check passes and any terminal refund
        /// has succeeded.
        /// </summary>
        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // A checkbox click stays pending until the cell commits, so without EndEdit the last
            // Retourné change would be missing from the loop below.
            if (dgvProduit.IsCurrentCellDirty)
                dgvProduit.EndEdit();

            Entites.Parametre param = new Entites.Parametre();

            // The period stays null under acomba. It is only looked up, and only passed to
            // GenererReglementEchantillon, when the mode is not acomba.
            Comptabilite.Exercice.Periode periode = null;
            // A non-zero amount needs a payment mode. No message is shown here; the combo is
            // highlighted and opened instead. With an amount of zero, no mode is needed and idMode
            // stays 0.
            if (Methodes.champDecimal(txtMtnRemis.Text) != 0 && cmbModePaiement.SelectedItem == null)
            {
                cmbModePaiement.BackColor = RENSATIX.Util.GetCouleurTextbox;
                cmbModePaiement.Focus();
                cmbModePaiement.DroppedDown = true;
            }
            else if (string.IsNullOrWhiteSpace(dtpDate.txtDate.Text) || dtpDate.Date.Date == new DateTime(1, 1, 1))
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "The reimbursement date is mandatory";
                else
                    msg = "La date de remboursement est obligatoire";
                MessageBox.Show(msg, "Attention");
                dtpDate.txtDate.Focus();
            }
            else
            {
                // The amount is always made zero or negative. Entering 25 gives -25. Entering -25
                // first gives 25, and the next step flips it back to -25.
                decimal montant = Methodes.champDecimal(txtMtnRemis.Text.Trim()) * -1;
                if (montant > 0)
                    montant *= -1;

                Entites.Echantillons data = Entites.Echantillons.GetEchantillonParId(idEchantillon);
                decimal totalRembourser = Entites.Singleton.GetInstance.GetDatabase.GetEchantillon.GetTotalRembourser(idEchantillon);
                // The deposit limit is checked again against the stored total at the moment of
                // confirming. For example, with a deposit of 100, 60 already refunded and a
                // montant of -50, 50 + 60 = 110 > 100, so the refund is refused.
                if ((Math.Abs(montant) + Math.Abs(totalRembourser)) > data.Depot)
                {
                    string msg;
                    if (Langue.IsAnglais())
                        msg = "You can reimburse the customer up to the deposit";
                    else
                        msg = "Vous pouvez rembourser le client jusqu'à concurrence du dépôt";

                    MessageBox.Show(msg, "Attention");
                    txtMtnRemis.Focus();
                    txtMtnRemis.SelectAll();
                }
                else
                {
                    // Outside acomba, the chosen date must fall inside an accounting period that
                    // exists and is open. Both checks return before the connection below is
                    // opened.
                    if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba)
                    {
                        periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(dtpDate.Date);

                        if (periode == null)
                        {
                            string Msg;
                            if (Langue.IsAnglais())
                                Msg = "This period does not exist. You must create a new fiscal year. To generate a new fiscal year, go to the \"Accounting\" tab \"Fiscal year & Period\" window.";
                            else
                                Msg = "Cette période n'existe pas. Vous devez créer un nouvel exercice financier. Pour générer un nouvel exercice financier, allez dans l'onglet « Comptabilité » fenêtre « Exercice financier & Période » .";

                            MessageBox.Show(Msg, "Attention");
                            return;
                        }

                        if (periode.Fermer)
                        {
                            string Msg;
                            if (Langue.IsAnglais())
                                Msg = string.Format("This period {0} - {1} is closed", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                            else
                                Msg = string.Format("Cette période {0} - {1} est fermé", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());

                            MessageBox.Show(Msg, "Attention");
                            return;
                        }
                    }

                    // All the reads and writes below go through this one command and connection.
                    // The connection is closed and disposed on the terminal-failure return and at
                    // the end.
                    Connexion con = new Connexion(true);
                    con.MySqlCommande.Connection.Open();

                    // This loads the sample's deposit payment. If it is null, no terminal refund
                    // and no payment or settlement record is made, but MtnRemis and the product
                    // lines are still updated.
                    RENSATIX.Entites.Echantillons.Paiement reglement = Entites.Singleton.GetInstance.GetDatabase2.GetEchantillon.GetDepot(con.MySqlCommande, idEchantillon);

                    // idMode stays 0 when no mode is selected.
                    int idMode = 0;
                    if (cmbModePaiement.SelectedValue != null)
                        idMode = (int)cmbModePaiement.SelectedValue;


                    //Pandapay
                    int idTerminal = Convert.ToInt32(cmbTerminalPaiement.SelectedValue);
                    int? refPaiementRensatix = null;
                    string refPaiementTerminal = null;

                    // The terminal is used only when a real terminal is selected, the amount is
                    // not zero, and a deposit payment exists.
                    if (idTerminal > 0 && montant != 0 && reglement != null)
                    {
                        Comptabilite.ModePaiement modePaiement = null;

                        Entites.Parametre.Comptabilite paramCompta = new Entites.Parametre.Comptabilite();

                        // au cas impossible ou le mode de paiement est null
                        if (idMode == 0)
                        {
                            System.Collections.Generic.List<Comptabilite.Recevable.ModePaiement> lstRecevableMode = Entites.Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstModePaiementParIdRec(con.MySqlCommande, paramCompta.IdRecevableDefaut, true);
                            Comptabilite.Recevable.ModePaiement recevableMode = lstRecevableMode.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.carteCredit);

                            if (recevableMode == null)
                                recevableMode = lstRecevableMode.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.debitPreAutorise);

                            if (recevableMode == null)
                                recevableMode = lstRecevableMode.Find(m => m.TypeModePaiement == Comptabilite.ModePaiement.Type.paiementDirect);

                            if (recevableMode != null)
                                modePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(con.MySqlCommande, recevableMode.IdModePaiement);
                        }
                        else
                        {
                            modePaiement = Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(con.MySqlCommande, idMode);
                        }

                        // The terminal is called only for card, pre-authorized debit or direct
                        // payment modes. Any other mode, or a missing terminal, falls through and
                        // the refund is recorded without one.
                        if (modePaiement != null && (modePaiement.TypeDePaiement == Comptabilite.ModePaiement.Type.carteCredit || modePaiement.TypeDePaiement == Comptabilite.ModePaiement.Type.debitPreAutorise || modePaiement.TypeDePaiement == Comptabilite.ModePaiement.Type.paiementDirect))
                        {
                            TerminalPaiement terminal = Entites.Singleton.GetInstance.GetDatabase2.GetPOS.GetTerminalParIdTerminal(con.MySqlCommande, idTerminal);

                            //Condition pour s'assurer qu'il s'agit d'un mode cc / db / directdebit et qu'un terminal physique est sélectionné
                            if (terminal != null)
                            {
                                //Traiter le paiement avec le terminal
                                string reponse = string.Empty;
                                try
                                {
                                    this.Cursor = Cursors.AppStarting;

                                    // The transaction id is "EP", the deposit payment id, "T", and
                                    // then the 14 digits of the current yyyyMMddHHmmss time. For
                                    // example, payment id 42 gives "EP42T" followed by those 14
                                    // digits.
                                    string transactionID = @"EP" + reglement.IdEchantillonPaiement.ToString() + @"T" + String.Join("", DateTime.Now.ToString("yyyy-MM-dd:HH-mm-ss").Where(char.IsDigit));
                                    if (terminal.TypeTerminal == Entites.TerminalPaiement.Type.pandapay)
                                    {
                                        Entites.TerminalPandaPay.TransactionType transactionType = Entites.TerminalPandaPay.TransactionType.Return;
                                        // idMode is passed by reference, so the mode recorded
                                        // below may be the one this call gives back instead of the
                                        // one selected.
                                        reponse = Entites.TerminalPandaPay.GetResponseTransactionRemboursementEchantillon(con.MySqlCommande,
                                                                                                                          terminal.TerminalID,
                                                                                                                          terminal.AuthKey,
                                                                                                                          transactionType,
                                                                                                                          Math.Abs(montant),
                                                                                                                          transactionID,
                                                                                                                          data.IdEchantillon.ToString(),
                                                                                                                          ref idMode,
                                                                                                                          paramCompta.IdRecevableDefaut);
                                    }
                                    else if (terminal.TypeTerminal == Entites.TerminalPaiement.Type.verifoneglobalpayment)
                                    {
                                        // The Verifone calls do not use the generated id. They
                                        // return their own transaction id by reference.
                                        transactionID = string.Empty;
                                        Entites.Transaction.Paiement paiementVerifoneGlobal = null;
                                        reponse = Entites.TerminalVerifoneGlobal.GetResponseTransactionPaiementPourDesktopApp(con.MySqlCommande, terminal.TerminalID, Entites.TerminalVerifoneGlobal.TransactionType.Return, Math.Abs(montant), ref paiementVerifoneGlobal, ref transactionID);
                                    }
                                    else if (terminal.TypeTerminal == Entites.TerminalPaiement.Type.verifonemonarksolution)
                                    {
                                        transactionID = string.Empty;
                                        Entites.Transaction.Paiement paiementVerifoneMonark = null;
                                        reponse = Entites.TerminalVerifoneMonark.GetResponseTransactionPaiementPourDesktopApp(con.MySqlCommande, terminal, Entites.TerminalVerifoneMonark.TransactionType.Return, Math.Abs(montant), data.IdEchantillon.ToString(), ref paiementVerifoneMonark, ref transactionID, chkPaiementMoto.Checked);
                                    }

                                    // An empty response means success. The terminal id and
                                    // transaction id are then passed to
                                    // GenererReglementEchantillon. dgvRemboursement_CellClick
                                    // later looks for these references on a settlement to void it
                                    // on the terminal.
                                    if (string.IsNullOrEmpty(reponse))
                                    {
                                        refPaiementRensatix = terminal.IdTerminal;
                                        refPaiementTerminal = transactionID;
                                    }
                                }
                                catch (Exception)
                                {
                                    // A response already received is kept when an exception
                                    // follows. A generic message is used only when none came back.
                                    if (string.IsNullOrWhiteSpace(reponse))
                                        reponse = Langue.IsAnglais() ? @"Impossible to handle this request, an error occured. Make sure the payment terminal is properly connected and not in use." : @"Impossible d'effectuer cette action, une erreur est survenue. Assurez-vous que le terminal de paiement est bien connecté et pas en utilisation.";
                                }
                                this.Cursor = Cursors.Default;

                                //Gérer toutes les réponses possibles du terminal
                                if (!string.IsNullOrWhiteSpace(reponse))
                                {
                                    // Any terminal message aborts here, before the sample,
                                    // payment, settlement or product rows are changed.
                                    MessageBox.Show(reponse, "Attention");
                                    con.MySqlCommande.Connection.Close();
                                    con.Dispose();
                                    return;
                                }
                            }
                        }
                    }
                    // The choice is saved even when it is the placeholder 0. Chargement reads it
                    // back the next time the form opens.
                    Methodes.EnregistrerTerminalPaiement(idTerminal);

                    // MtnRemis adds the absolute amount. For example, a montant of -25 raises it
                    // by 25.
                    data.MtnRemis += Math.Abs(montant);
                    data.Update(con.MySqlCommande);

                    // The records written follow the accounting mode: aucune writes only the
                    // settlement, acomba writes only the payment, and any other mode writes both.
                    // This matches what Chargement lists.
                    if (reglement != null && montant != 0)
                    {
                        if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.aucune)
                        {
                            // The payment record is dated now, while the settlement below uses the
                            // date chosen in dtpDate.
                            Entites.Echantillons.Paiement data2 = new Entites.Echantillons.Paiement(0, data.IdEchantillon, DateTime.Now, idMode, montant, Auth.Usager.Id, false, string.Empty,
                                Convert.ToInt32(cmbSuccursale.SelectedValue), 0, 0, false, false, null, null);
                            data2.Insert(con.MySqlCommande);
                        }

                        if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba)
                        {
                            Comptabilite.MethodesComptabilite.GenererReglementEchantillon(con.MySqlCommande, reglement, periode, dtpDate.Date, montant, idMode, Convert.ToInt32(cmbSuccursale.SelectedValue), refPaiementRensatix, refPaiementTerminal);
                        }
                    }

                    // Every row is reloaded and written back. A checked line that is not yet
                    // returned gets the current time, the current user and the branch from
                    // cmbSuccursale (not the one shown in ColSucc). An unchecked line that was
                    // returned gets the 0001-01-01 date back. Its return user and branch are left
                    // as they were.
                    for (int areturner = 0; areturner < dgvProduit.RowCount; areturner++)
                    {
                        RENSATIX.Entites.Echantillons.Detail dtl = Entites.Singleton.GetInstance.GetDatabase2.GetEchantillon.GetDtlParId(con.MySqlCommande, (int)dgvProduit.Rows[areturner].Cells[ColIdEchanDtl.Index].Value);

                        if (dtl.Retour.Date == new DateTime(1, 1, 1).Date && (bool)dgvProduit.Rows[areturner].Cells[ColRetourne.Index].Value)
                        {
                            dtl.Retour = DateTime.Now;
                            dtl.IdUsagerRetour = Auth.Usager.Id;
                            dtl.SuccursaleDeRetour = Convert.ToInt32(cmbSuccursale.SelectedValue);
                        }
                        else if (dtl.Retour.Date != new DateTime(1, 1, 1).Date && !(bool)dgvProduit.Rows[areturner].Cells[ColRetourne.Index].Value)
                        {
                            dtl.Retour = new DateTime(1, 1, 1);
                        }

                        dtl.Update(con.MySqlCommande);
                    }

                    // An empty list means every line of the sample is now returned. Only then is
                    // the follow-up work below closed.
                    List<Entites.Echantillons.Detail> lstProduitNonRetourner = Entites.Singleton.GetInstance.GetDatabase.GetEchantillon.GetLstProduitsParEchantillon(idEchantillon).FindAll(d => d.Retour.Date == new DateTime(1, 1, 1));

                    if (lstProduitNonRetourner.Count == 0)
                    {
                        // This looks up the client's follow-up activity of the sample type for
                        // this sample. If none is found, nothing more is done.
                        Comptabilite.Client.Activite act = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetActiviteParCtc(con.MySqlCommande, Entites.Singleton.GetInstance.GetDatabase2.GetEchantillon.GetEchantillonParId(con.MySqlCommande, idEchantillon).IdClient, idEchantillon
                           , (int)Comptabilite.Client.Activite.Category.suivi, (int)Comptabilite.Client.Activite.TypeActivite.echantillon);
                        if (act != null)
                        {
                            List<Comptabilite.Client.Note> lstNotes = Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteParIdActivite(con.MySqlCommande, act.IdActivite);
                            foreach (Comptabilite.Client.Note noteToUpdate in lstNotes)
                            {
                                // Each note is marked complete with no due date, and user id 1 is
                                // written as its user.
                                noteToUpdate.DateDu = null;
                                noteToUpdate.Statut = true;
                                noteToUpdate.StatutNote = Comptabilite.Client.Activite.Status.complete;
                                noteToUpdate.IdUsager = 1;
                                noteToUpdate.DateDeModification = DateTime.Now;
                                noteToUpdate.Update2(con.MySqlCommande);
                            }

                            if (lstNotes.Count > 0)
                                Methodes.updateActivite(act);

                            //Enlever le rappel de l'échantillon
                            List<Entites.Notification> lstNotification = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetLstNotificationNonTraiteParIdActivite(act.IdActivite);
                            // Reminders not yet handled are marked as handled by the current user,
                            // at the current time.
                            foreach (var notif in lstNotification)
                            {
                                notif.Traite = true;
                                notif.TraitePar = Auth.Usager.Id;
                                notif.DateTraite = DateTime.Now;
                                notif.Update(con.MySqlCommande);
                            }
                        }
                    }

                    con.MySqlCommande.Connection.Close();
                    con.Dispose();

                    this.Close();
                }
            }
        }

        /// <summary>
        /// The mode list depends on the terminal type, so it is rebuilt each time the selected
        /// terminal changes.
        /// </summary>
        private void cmbTerminalPaiement_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChargerModePaiement();
        }

        /// <summary>
        /// Builds the payment modes from the default receivable. Any real terminal shows the MOTO
        /// checkbox, whose value is only passed to the Monark terminal call. For a pandapay
        /// terminal whose card, debit and direct modes all have a specific card type, those modes
        /// are replaced by one "CRÉDIT / DÉBIT" entry, which is then preselected. In every other
        /// case no mode is selected.
        /// </summary>
        private void ChargerModePaiement()
        {
            Entites.Parametre.Comptabilite param = new Entites.Parametre.Comptabilite();
            List<RENSATIX.Comptabilite.Recevable.ModePaiement> lstModePaiementRecevable = Entites.Singleton.GetInstance.GetDatabase.GetRecevable.GetLstModePaiementParIdRec(param.IdRecevableDefaut, true);

            bool ajouterCarteCredtectDebit = false;

            // The checkbox is hidden first, so choosing the placeholder terminal hides it again.
            chkPaiementMoto.Visible = false;

            int idTerminal = Convert.ToInt32(cmbTerminalPaiement.SelectedValue);
            if (idTerminal > 0)
            {
                TerminalPaiement terminal = Entites.Singleton.GetInstance.GetDatabase.GetPOS.GetTerminalParIdTerminal(idTerminal);

                // For example, if the only card modes are Visa and Mastercard, each with its own
                // card type, none has TypeDeCarte na. The count is then 0, and the card modes are
                // merged into one entry.
                if (lstModePaiementRecevable.Count(p => (p.TypeModePaiement == Comptabilite.ModePaiement.Type.carteCredit || p.TypeModePaiement == Comptabilite.ModePaiement.Type.debitPreAutorise || p.TypeModePaiement == Comptabilite.ModePaiement.Type.paiementDirect) && p.TypeDeCarte == Comptabilite.ModePaiement.TypeDeCarte.na) == 0 && terminal != null && terminal.TypeTerminal == Entites.TerminalPaiement.Type.pandapay)
                {
                    lstModePaiementRecevable.RemoveAll(p => p.TypeModePaiement == Comptabilite.ModePaiement.Type.carteCredit || p.TypeModePaiement == Comptabilite.ModePaiement.Type.debitPreAutorise || p.TypeModePaiement == Comptabilite.ModePaiement.Type.paiementDirect);
                    Comptabilite.Recevable.ModePaiement mode = new Comptabilite.Recevable.ModePaiement(0, param.IdRecevableDefaut, 0, (Langue.IsAnglais() ? "CREDIT / DEBIT" : "CRÉDIT / DÉBIT"),
                                                             string.Empty, string.Empty, true, Comptabilite.ModePaiement.Type.carteCredit, Comptabilite.ModePaiement.TypeDeCarte.visa, null);
                    lstModePaiementRecevable.Insert(0, mode);

                    // Sorting by name moves the added entry away from the top. That is why it is
                    // selected by value below, not by index.
                    lstModePaiementRecevable = lstModePaiementRecevable.OrderBy(m => m.NomModePaiement).ToList();
                    ajouterCarteCredtectDebit = true;
                }
                chkPaiementMoto.Visible = true;
            }

            cmbModePaiement.DisplayMember = "ComboBoxDisplayMember";
            cmbModePaiement.ValueMember = "IdModePaiement";
            cmbModePaiement.DataSource = lstModePaiementRecevable;

            if (ajouterCarteCredtectDebit)
                cmbModePaiement.SelectedValue = 0;
            else
                cmbModePaiement.SelectedIndex = -1;
        }

        /// <summary>
        /// Undoes one refund when its delete icon is clicked. The accounting checks and the
        /// confirmation come first, then any terminal void. MtnRemis is updated and the records are
        /// deleted only after all of these succeed.
        /// </summary>
        private void dgvRemboursement_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Chargement sets both id cells on every row, to 0 or a real id, so every loaded row
            // passes the null check.
            if ((e.RowIndex > -1) && (e.ColumnIndex == ColSupprimer.Index) && dgvRemboursement.Rows[e.RowIndex].Cells[ColIdRemboursement.Index].Value != null)
            {
                Entites.Parametre param = new Entites.Parametre();

                string Msg = string.Empty;
                Entites.Echantillons.Reglement reglement = null;

                if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.acomba)
                {
                    // Payment rows hold 0 here, so only settlement rows normally return a
                    // settlement.
                    reglement = Entites.Singleton.GetInstance.GetDatabase.GetEchantillon.GetReglementParId((int)dgvRemboursement.Rows[e.RowIndex].Cells[ColIdReglement.Index].Value);

                    if (reglement != null)
                    {
                        Entites.Parametre.Comptabilite paramCompta = new Entites.Parametre.Comptabilite();
                        Comptabilite.Exercice.Periode periode = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(reglement.IdPeriode);
                        // With immediate GL impact, a settlement in a closed period cannot be
                        // deleted.
                        if (paramCompta.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.immediat && periode != null)
                        {
                            if (periode.Fermer)
                            {
                                if (Langue.IsAnglais())
                                    Msg = string.Format("This period {0} - {1} is closed. You can not delete this refund.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());
                                else
                                    Msg = string.Format("Cette période {0} - {1} est fermé. Vous ne pouvez pas supprimer ce remboursement.", periode.Debut.ToShortDateString(), periode.Fin.ToShortDateString());

                                MessageBox.Show(Msg, "Attention");
                                return;
                            }

                        }

                        // With transferred GL impact, a settlement already posted to the ledger
                        // cannot be deleted.
                        if (paramCompta.ImpactGL == Entites.Parametre.Comptabilite.ImpactAuGL.transfere)
                        {
                            if (reglement.InscritGL)
                            {
                                if (Langue.IsAnglais())
                                    Msg = "This refund can not be deleted as it is registered in the ledger";
                                else
                                    Msg = "Ce remboursement ne peut pas être supprimé car il est inscrit au grand livre";

                                MessageBox.Show(Msg, "Attention");
                                return;
                            }
                        }
                    }
                }

                Entites.Echantillons echantillon = Entites.Echantillons.GetEchantillonParId(this.idEchantillon);
                Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(echantillon.IdClient);
                // Settlement rows hold 0 in this cell, so only payment rows normally return a
                // payment.
                Entites.Echantillons.Paiement remboursement = Entites.Echantillons.Paiement.GetRemboursement((int)dgvRemboursement.Rows[e.RowIndex].Cells[ColIdRemboursement.Index].Value);

                if (Langue.IsAnglais())
                    Msg = "Would you like to cancel this refund?";
                else
                    Msg = "Désirez-vous supprimer ce remboursement?";

                if (reglement != null && reglement.IdTerminalPaiement > 0 && !string.IsNullOrWhiteSpace(reglement.RefIdTerminalPaiement))
                {
                    if (Langue.IsAnglais())
                        Msg += Environment.NewLine + Environment.NewLine + "*** This refund will also be cancelled from the payment terminal ***";
                    else
                        Msg += Environment.NewLine + Environment.NewLine + "*** Ce remboursement sera également annulé du terminal de paiement ***";
                }
                // Answering No stops before anything is changed.
                if (MessageBox.Show(Msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;


                // The amount is parsed back from the currency text shown in the row. MtnRemis
                // below uses its absolute value, so its sign does not matter there.
                decimal montant = Methodes.champDecimal(dgvRemboursement.Rows[e.RowIndex].Cells[ColReboursement.Index].Value);

                if (reglement != null && reglement.IdTerminalPaiement > 0 && !string.IsNullOrWhiteSpace(reglement.RefIdTerminalPaiement))
                {
                    // annuler stays false when the mode is not a card type or the terminal no
                    // longer exists. The refund is then refused below instead of being deleted
                    // without a void.
                    bool annuler = false;
                    Comptabilite.ModePaiement mode = Entites.Singleton.GetInstance.GetDatabase.GetModePaiement.GetModePaiementParId(reglement.IdModePaiement);
                    if (mode != null && (mode.TypeDePaiement == Comptabilite.ModePaiement.Type.carteCredit || mode.TypeDePaiement == Comptabilite.ModePaiement.Type.debitPreAutorise || mode.TypeDePaiement == Comptabilite.ModePaiement.Type.paiementDirect))
                    {
                        TerminalPaiement terminal = Entites.Singleton.GetInstance.GetDatabase.GetPOS.GetTerminalParIdTerminal((int)reglement.IdTerminalPaiement);

                        if (terminal != null)
                        {
                            this.Cursor = Cursors.AppStarting;


                            string reponse = string.Empty;
                            if (terminal.TypeTerminal == TerminalPaiement.Type.pandapay)
                            {
                                reponse = Entites.TerminalPandaPay.AnnulerPaiement(terminal.TerminalID, terminal.AuthKey, montant, reglement.RefIdTerminalPaiement);
                            }
                            else if (terminal.TypeTerminal == TerminalPaiement.Type.verifoneglobalpayment)
                            {
                                reponse = Entites.TerminalVerifoneGlobal.GetResponseAnnulationPaiement(terminal.TerminalID, reglement.RefIdTerminalPaiement, Entites.TerminalVerifoneGlobal.TransactionType.Void);
                            }
                            else if (terminal.TypeTerminal == TerminalPaiement.Type.verifonemonarksolution)
                            {
                                reponse = Entites.TerminalVerifoneMonark.GetResponseAnnulationPaiement(terminal,
                                                                                                        reglement.RefIdTerminalPaiement,
                                                                                                        Entites.TerminalVerifoneMonark.TransactionType.Void,
                                                                                                        Math.Abs(montant));
                            }

                            this.Cursor = Cursors.Default;

                            // A blank response means the terminal accepted the void.
                            if (string.IsNullOrWhiteSpace(reponse))
                            {
                                annuler = true;
                            }
                            else
                            {
                                Msg = @"Le paiement ne peut pas être annulé sur le terminal de paiement." + Environment.NewLine + reponse;
                                if (Langue.IsAnglais())
                                    Msg = @"The payment cannot be cancelled on the payment terminal." + Environment.NewLine + reponse;
                                MessageBox.Show(Msg, "Attention");
                                return;
                            }
                        }
                    }

                    if (!annuler)
                    {
                        Msg = @"Ce remboursement a été enregistré à partir d'un terminal de paiement et ne peut donc plus être annulé.";
                        if (Langue.IsAnglais())
                            Msg = @"This payment was entered from a payment terminal and can therefore no longer be canceled.";
                        MessageBox.Show(Msg, "Attention");
                        return;
                    }
                }


                // MtnRemis is lowered only when a settlement was found or the mode is acomba. For
                // example, undoing a refund of 25 lowers it by 25.
                if (reglement != null || param.GestionDeLaComptabilite == Entites.Parametre.GestionComptabilite.acomba)
                {
                    echantillon.MtnRemis -= Math.Abs(montant);
                    echantillon.Update();
                }

                // The payment and the settlement are each deleted only if one was found for this
                // row.
                if (remboursement != null)
                    remboursement.Delete();

                if (reglement != null)
                    reglement.Delete();

                // Only this row is removed. The other rows stay as they were and are not reloaded.
                dgvRemboursement.Rows.RemoveAt(e.RowIndex);
            }
        }

    }
}
