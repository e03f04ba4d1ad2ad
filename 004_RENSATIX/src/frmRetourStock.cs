/*
 * Records merchandise returned to the warehouse and ties it to a sale through a reference,
 * customer, salesperson, service provider, delivery or, with the distributor module, an R.M.A.
 * requisition number. Lookup boxes keep their resolved id in Tag; TextChangedEvent clears it on
 * every edit and the Validating handlers set it again. Each grid row's ColDescription Tag holds a
 * KeyValuePair whose Value is the transaction line id and whose Key is a delivery id or a
 * requisition detail id. Quantity edits are capped against shipped, returned and pending
 * quantities, and chosen locations wait in lstLocalisationRetour, keyed by line id and row index.
 * The handlers write to the database only on confirmation, which then closes the form.
 */
using DevExpress.XtraPrinting;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Retour = RENSATIX.Entites.Notification.Retour;
using Localisation = RENSATIX.Entites.Notification.Retour.Produit.Localisation;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;


namespace RENSATIX
{
    public partial class frmRetourStock : QRibbonForm
    {
        /// <summary>
        /// Requisition detail lines loaded by txtNumero_Validating for the selected R.M.A. In
        /// distributor mode the quantity caps look up the entry whose IdDetail equals a row's tag
        /// Key. They cap the returned quantity at that entry's QteExpedie. The list is replaced,
        /// not merged, whenever a new R.M.A. number validates.
        /// </summary>
        private List<Entites.RequisitionFournisseur.Detail> lstDetails;
        /// <summary>
        /// Location assignments made in the grid but not yet saved. Each entry is matched to its
        /// row by IdLigneTransaction plus Index, the grid row position. Two rows for the same
        /// transaction line therefore keep separate locations. Row deletion lowers the Index of
        /// later entries so they stay aligned. The entries are inserted only during confirmation.
        /// </summary>
        private List<Localisation> lstLocalisationRetour;
        /// <summary>
        /// Snapshot of one grid row, taken during confirmation before any dialog opens, so the
        /// saved values are those that passed the checks.
        /// </summary>
        private struct StructProduit
        {
            public string StrProduit;
            public decimal Quantite;
            public int? IdUniteMesure;
            public int? IdLivraison;
            public int? IdLigneTransaction;
            public bool ImprimerEtiquette;
            /// <summary>
            /// Grid row position at snapshot time, used to pick this row's entries out of
            /// lstLocalisationRetour when the product is saved.
            /// </summary>
            public int Index;
        }

        /// <summary>
        /// InitializeComponent must run first because the following lines use the designer-created
        /// controls.
        /// </summary>
        public frmRetourStock()
        {
            InitializeComponent();
            // An image column normally shows a placeholder picture for null cells. A null
            // NullValue leaves those cells blank until dgvProduit_RowsAdded puts the delete icon
            // in them.
            dgvProduit.Columns["ColSupprimer"].DefaultCellStyle.NullValue = null;
            ChargerTraduction(); //anglais
            Chargement();   //Chargement des fonctionnalités
        }

        /// <summary>
        /// Localizes the captions. The confirm title gains a billing suffix when the distributor
        /// module is active. In English the title is first replaced entirely, so the French suffix
        /// added above is dropped before the English one is appended.
        /// </summary>
        private void ChargerTraduction()
        {
            // This append happens before the language test, so French users see it too.
            if (Entites.Singleton.GetInstance.GetModuleDistributeurActif) qitmConfirmer.Title += " / facturation";

            if (Langue.IsAnglais())
            {
                Text = "Return of merchandise to warehouse";
                
                qitmFermer.Title = "Close";
                // Replacing the whole title here is what discards the French suffix added a few
                // lines earlier.
                qitmConfirmer.Title = "Confirm and send notification to the salesperson and/or the staff in charge of the returns";
                if (Entites.Singleton.GetInstance.GetModuleDistributeurActif) qitmConfirmer.Title += " / billing";

                label1.Text = "Customer";
                label5.Text = "Reference";
                label2.Text = "Salesperson";
                label6.Text = "Delivery";
                label8.Text = "Service provider";
                lblRechercherLivraison.Text = "Search deliveries";
                label3.Text = "Delivery address";
                label4.Text = "Detail";
                label7.Text = "Product / Stock";
                dgvProduit.Columns["ColQte"].HeaderText = "Qty returned";
                dgvProduit.Columns["ColEtiquette"].ToolTipText = "Print a tag for returned products";
                ColLocalisation.HeaderText = "Return location(s)";
                btnRelocaliserTout.Text = "Relocate all quantities currently unlocated";
                ColQteExpedie.HeaderText = "Qty shipped";
            }
        }

        /// <summary>
        /// Wires the input behaviour and creates both lists, so this must run before any handler
        /// that reads lstDetails or lstLocalisationRetour. In distributor mode the delivery
        /// magnifier button and the R.M.A. panel are shown and the text link is hidden. Otherwise
        /// the link is moved into the area the hidden panel occupies.
        /// </summary>
        public void Chargement()
        {
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtReference, txtLivraison, txtClient, txtVendeur, txtAdresseLivraison, txtDetail, txtFs, txtNumero });
            // Any change to these boxes, typed or assigned in code, drops the resolved id. Code
            // that fills one of them must set Text first and Tag after, as the lookup handlers do.
            txtReference.TextChanged += TextChangedEvent;
            txtVendeur.TextChanged += TextChangedEvent;
            txtClient.TextChanged += TextChangedEvent;
            txtFs.TextChanged += TextChangedEvent;
            txtNumero.TextChanged += TextChangedEvent;
            // The delivery box has no id to clear. It instead triggers the debounced delivery
            // search.
            txtLivraison.TextChanged += TextChangedEventSearch;
            lstDetails = new List<Entites.RequisitionFournisseur.Detail>();
            lstLocalisationRetour = new List<Localisation>();
            if (Entites.Singleton.GetInstance.GetModuleDistributeurActif)
            {
                lblRechercherLivraison.Visible = false;
                btnRechercheLivraison.Visible = true;
                pnlRetour.Visible = true;
            }
            else
            {
                // Non-distributor layout: pnlRetour stays hidden at (500, 134), so the link takes
                // that spot.
                lblRechercherLivraison.Location = new Point(507, 142);
            }

        }

        /// <summary>
        /// The colour reset removes the error highlight that a failed lookup applied. Clearing Tag
        /// makes confirmation treat the value as unresolved until validation succeeds again.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            ((Control)sender).Tag = null;
        }

        /// <summary>
        /// Appends one grid row per selected delivery line without clearing the existing rows, so
        /// current row indexes and buffered locations stay valid. The tag pairs IdLivraison (Key)
        /// with IdLigneTransaction (Value). The returned quantity starts at 0.00 and must be
        /// entered before confirmation. The method then fills the reference, customer, salesperson
        /// and address from the first line's transaction. It also appends the delivery numbers and
        /// fills the service provider when that box is still empty.
        /// </summary>
        private void ValiderRecherche(List<frmRechercheLivraison.VMLivraison> lstLivraisons)
        {
            foreach (frmRechercheLivraison.VMLivraison l in lstLivraisons)
            {
                int index = dgvProduit.Rows.Add();
                var tag = new KeyValuePair<int, int>(l.IdLivraison, l.IdLigneTransaction);
                dgvProduit.Rows[index].Cells["ColDescription"].Tag = tag;
                dgvProduit.Rows[index].Cells["ColDescription"].Value = l.Description;
                // A zero shipped quantity leaves the cell empty instead of showing "0".
                if (l.Quantite != 0) dgvProduit.Rows[index].Cells["ColQteExpedie"].Value = string.Format("{0} {1}", Methodes.DecimalToString(l.Quantite), l.Um);
                dgvProduit.Rows[index].Cells["ColQte"].Value = 0.ToString("N2");
                dgvProduit.Rows[index].Cells["ColUm"].Value = l.Um;
                dgvProduit.Rows[index].Cells["ColUm"].Tag = l.IdUM;
            }

            // First() needs a non-empty list. Both callers return early when the selection is null
            // or empty.
            int IdTransaction = lstLivraisons.Select(l => l.IdTransaction).First();
            Transaction trx = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(IdTransaction, null, null, true);
            // afficher la référence si pas déjà afficher
            txtReference.Text = trx.Reference.ToString();
            // Assigning Text resets Modified. Setting it back to true keeps the box marked as
            // edited, and the call below resolves the transaction and fills the customer,
            // salesperson and address boxes.
            txtReference.Modified = true;
            txtReference_Validating(null, null);
            //la livraison
            txtLivraison.TextChanged -= TextChangedEventSearch;

            // One entry is written per distinct delivery. For example, lines from deliveries L12,
            // L12 and L15 written into an empty box give "L12, L15". If the box already held "L9",
            // they give "L9, L12, L15".
            IEnumerable<IGrouping<int, frmRechercheLivraison.VMLivraison>> lstParLivraison = lstLivraisons.GroupBy(l => l.IdLivraison);
            foreach (IGrouping<int, frmRechercheLivraison.VMLivraison> group in lstParLivraison)
            {
                if (string.IsNullOrWhiteSpace(txtLivraison.Text)) txtLivraison.Text = group.ToList().First().Livraison;
                else txtLivraison.Text += string.Format(", {0}", group.ToList().First().Livraison);
            }

            txtLivraison.TextChanged += TextChangedEventSearch;
            // Any delivery text disables the R.M.A. panel. Together with txtNumero_TextChanged,
            // this keeps the delivery and R.M.A. entries mutually exclusive.
            if (string.IsNullOrWhiteSpace(txtLivraison.Text)) pnlRetour.Enabled = true;
            else pnlRetour.Enabled = false;
            //le fournisseur de service
            int IdFS = 0;
            // The first line with a positive IdFs supplies the service provider. Later lines are
            // not checked.
            foreach (frmRechercheLivraison.VMLivraison l in lstLivraisons)
            {
                if (l.IdFs > 0)
                {
                    IdFS = l.IdFs;
                    break;
                }
            }

            // A provider already in the box is left alone, so a user's choice is never
            // overwritten.
            if (IdFS > 0 && string.IsNullOrWhiteSpace(txtFs.Text))
            {
                Fournisseur fs = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(IdFS, false, null, null);
                txtFs.Text = !string.IsNullOrWhiteSpace(fs.NomAffichage) ? fs.NomAffichage : fs.Nom;
                txtFs.Tag = fs.IdFournisseur;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Disposing the timer first stops the periodic callback, so
        /// the check runs once per pause in typing.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        /// <summary>
        /// Called both from the UI thread on each keystroke and from the timer callback. Setting
        /// the field to null lets the next keystroke see that no timer is pending.
        /// </summary>
        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        /// <summary>
        /// Guarded because the form may close or lose its handle during the delay, and Invoke would
        /// then fail. Invoke runs the block synchronously on the UI thread, where control access
        /// and dialogs are allowed. An empty delivery box re-enables the R.M.A. panel. A delivery
        /// number that exists opens the delivery search filtered on it, and the selected lines are
        /// added through ValiderRecherche.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            if (IsDisposed || !IsHandleCreated) return;
            Invoke(new Action(() =>
            {
                if (string.IsNullOrWhiteSpace(txtLivraison.Text)) pnlRetour.Enabled = true;
                else
                {
                    pnlRetour.Enabled = false;
                    if (Entites.Singleton.GetInstance.GetDatabase.GetLivraison.ExistParNumero(txtLivraison.Text.Trim()))
                    {
                        // The trimmed delivery number is the only non-empty filter, passed in the
                        // fourth position.
                        frmRechercheLivraison recherche = new frmRechercheLivraison(string.Empty, string.Empty, string.Empty, txtLivraison.Text.Trim(), string.Empty);
                        recherche.ShowDialog();
                        // This return only leaves the lambda, so nothing follows when the user
                        // picks no line.
                        if (recherche.LstSelectionne == null || recherche.LstSelectionne.Count <= 0) return;
                        ValiderRecherche(recherche.LstSelectionne);
                    }
                }
            }));
        }

        /// <summary>
        /// Reacts only while the box has focus, so text written by code does not start a search.
        /// Each keystroke replaces the pending timer. For example, typing "L1" and then "L12" 200
        /// ms apart gives a single check 500 ms after the last key.
        /// </summary>
        private void TextChangedEventSearch(object sender, EventArgs e)
        {
            Control c = sender as Control;
            if (!c.ContainsFocus) return;
            DisposeTimer();// Kill it if alive
            this.timer = new System.Threading.Timer(new TimerCallback(TimerElapsed), null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        /// <summary>
        /// Neither sender nor e is read, which lets other methods call this with nulls after
        /// filling the box. It runs whether or not the text was modified. An integer reference that
        /// matches a transaction fills the customer, salesperson and address and stores
        /// IdTransaction in Tag. Text that is not an integer, or a number with no transaction,
        /// clears Tag, highlights the box and refocuses it.
        /// </summary>
        private void txtReference_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //recherche par référence
            if (string.IsNullOrWhiteSpace(txtReference.Text)) txtReference.Tag = null;
            else
            {
                int Reference = 0;
                try
                {
                    Reference = Convert.ToInt32(txtReference.Text.Trim());
                }
                catch (FormatException)
                {
                    txtReference.Tag = null;
                    txtReference.BackColor = Util.GetCouleurTextbox;
                    txtReference.Focus();
                    txtReference.SelectAll();
                    return;
                }
                Transaction trx = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Reference);
                if (trx == null)
                {
                    txtReference.Tag = null;
                    txtReference.BackColor = Util.GetCouleurTextbox;
                    txtReference.Focus();
                    txtReference.SelectAll();
                }
                else
                {
                    Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(trx.IdClient, null, null, true);
                    // Companies show their name alone; other customers show first name then last
                    // name. Tag is set after Text because the Text change clears it.
                    txtClient.Text = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                    txtClient.Tag = client.IdClient;

                    Usager usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(trx.IdUsagerVendeur, null, null, true);
                    txtVendeur.Text = usager.Prenom + " " + usager.Nom;
                    txtVendeur.Tag = usager.Id;

                    // Both shipping lines are joined by a space. If both are empty the result is a
                    // single space, which IsNullOrWhiteSpace still treats as empty at
                    // confirmation.
                    txtAdresseLivraison.Text = string.Format("{0} {1}", trx.ExpedieA1, trx.ExpedieA2);
                    txtReference.Tag = trx.IdTransaction;
                }
            }
        }

        /// <summary>
        /// The search returns a transaction id, zero or less when nothing is chosen. The id is
        /// turned back into its reference number so that the normal reference validation fills the
        /// other boxes.
        /// </summary>
        private void btnRechercherReference_Click(object sender, EventArgs e)
        {
            frmRechercheTransaction recherche = new frmRechercheTransaction(false, false);
            recherche.ShowDialog();
            if (recherche.IdTransactionSelectionne <= 0) return;
            var refer = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(recherche.IdTransactionSelectionne, null, null, true).ToString();
            txtReference.Text = refer;
            txtReference_Validating(null, null);
        }

        /// <summary>
        /// The lookup runs only when Modified is set. After a successful lookup the box holds a
        /// display name, and because assigning Text resets Modified, that name is not looked up
        /// again as a customer number. A number with no customer only clears Tag and leaves the
        /// text as typed.
        /// </summary>
        private void txtClient_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //recherche par numéro client
            if (string.IsNullOrWhiteSpace(txtClient.Text)) txtClient.Tag = null;
            else if (txtClient.Modified)
            {
                Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                if (client == null) txtClient.Tag = null;
                else
                {
                    txtClient.Text = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                    txtClient.Tag = client.IdClient;
                }
            }
        }

        /// <summary>
        /// The search dialog supplies the customer number. Modified is set again because assigning
        /// Text cleared it, and validation then replaces the number with the display name and the
        /// id.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient recherche = new frmRechercheClient(false, true);
            recherche.ShowDialog();
            if (recherche.ClientSelectionne == null) return;
            txtClient.Text = recherche.ClientSelectionne.Numero;
            txtClient.Modified = true;
            txtClient_Validating(null, null);
        }

        /// <summary>
        /// The lookup runs only when Modified is set, so the "first last" name it writes back is
        /// not searched again. No match clears Tag and highlights the box, and confirmation then
        /// refuses to proceed.
        /// </summary>
        private void txtVendeur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //recherche par nom d'usager
            if (string.IsNullOrWhiteSpace(txtVendeur.Text)) txtVendeur.Tag = null;
            else if (txtVendeur.Modified)
            {
                Usager u = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim());
                if (u == null)
                {
                    txtVendeur.Tag = null;
                    txtVendeur.BackColor = Util.GetCouleurTextbox;
                    txtVendeur.Focus();
                    txtVendeur.SelectAll();
                }
                else
                {
                    txtVendeur.Text = u.Prenom + " " + u.Nom;
                    txtVendeur.Tag = u.Id;
                }
            }
        }

        /// <summary>
        /// The chosen user's login name goes into the box and is resolved by the same validation
        /// used for typed input.
        /// </summary>
        private void btnRechercherVendeur_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers recherche = new frmRechercheUsagers();
            recherche.ShowDialog();
            if (recherche.usagerSelectionne == null) return;
            txtVendeur.Text = recherche.usagerSelectionne.NomUsager;
            txtVendeur.Modified = true;
            txtVendeur_Validating(null, null);
        }

        /// <summary>
        /// The checks run in order, and the first failure stops the method before anything is
        /// written. The pending grid edit is committed first. Then at least one of customer,
        /// address or detail must be filled, the salesperson must be resolved, every described row
        /// needs a positive quantity, and at least one row must qualify. Then the return header,
        /// its recipients and notifications are saved. The product rows, stock locations and labels
        /// follow, and the form closes.
        /// </summary>
        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region test des valeurs saisies

            // Le bug de la grille.. il faut que je flush le dernier changement avant de faire quoi que ce soit
            if (dgvProduit.IsCurrentCellDirty) dgvProduit.EndEdit();
            string message;
            // Whitespace-only text counts as empty in all three boxes.
            if (string.IsNullOrWhiteSpace(txtClient.Text) && string.IsNullOrWhiteSpace(txtAdresseLivraison.Text) && string.IsNullOrWhiteSpace(txtDetail.Text))
            {
                message = "Vous devez remplir obligatoirement l'un des trois champs suivants : Client, Adresse de livraison, Détail";
                if (Langue.IsAnglais()) message = "You must fill in one of the following three fields: Customer, Delivery address, Detail";
                MessageBox.Show(message, "Attention");
                return;
            }

            // The salesperson must have a resolved id, not just text. The Tag is null after any
            // edit that was not followed by a successful lookup. The box is highlighted and
            // focused, but no message is shown.
            if (txtVendeur.Tag == null || Convert.ToInt32(txtVendeur.Tag) <= 0)
            {
                txtVendeur.BackColor = Util.GetCouleurTextbox;
                txtVendeur.Focus();
                return;
            }

            List<StructProduit> lstProduits = new List<StructProduit>();
            // RowCount includes the grid's new-row placeholder. Its description is null, so the
            // skip test below passes over it.
            for (int i = 0; i < dgvProduit.RowCount; ++i)
            {
                // One described row without a positive quantity aborts the whole confirmation
                // instead of being skipped.
                if (!string.IsNullOrWhiteSpace((string)dgvProduit.Rows[i].Cells["ColDescription"].Value) && Methodes.champDecimal(dgvProduit.Rows[i].Cells["ColQte"].Value) <= 0)
                {
                    message = "Vous avez oublié de saisir une quantité pour un de vos produits retournés";
                    if (Langue.IsAnglais()) message = "You forgot to enter a quantity for one of your returned products";
                    MessageBox.Show(message, "Attention");
                    return;
                }
                // Rows with no description are skipped without complaint.
                if (string.IsNullOrWhiteSpace((string)dgvProduit.Rows[i].Cells["ColDescription"].Value) || Methodes.champDecimal(dgvProduit.Rows[i].Cells["ColQte"].Value) <= 0) continue;
                StructProduit stp = new StructProduit();
                stp.StrProduit = (string)dgvProduit.Rows[i].Cells["ColDescription"].Value;
                stp.Quantite = Methodes.champDecimal(dgvProduit.Rows[i].Cells["ColQte"].Value);
                // A row without a unit Tag (a free row where no unit was picked) saves a null
                // unit.
                if (dgvProduit.Rows[i].Cells["ColUm"].Tag != null) stp.IdUniteMesure = Convert.ToInt32(dgvProduit.Rows[i].Cells["ColUm"].Tag);
                // For rows filled from an R.M.A. the tag Key holds a requisition detail id, not a
                // delivery id. The delivery is therefore taken only when the R.M.A. box is
                // disabled or empty.
                if (dgvProduit.Rows[i].Cells["ColDescription"].Tag != null && (!txtNumero.Enabled || string.IsNullOrWhiteSpace(txtNumero.Text))) //en mode distributeur, le retour est initié par la livraison
                    stp.IdLivraison = ((KeyValuePair<int, int>)dgvProduit.Rows[i].Cells["ColDescription"].Tag).Key;
                if (dgvProduit.Rows[i].Cells["ColDescription"].Tag != null)
                    stp.IdLigneTransaction = ((KeyValuePair<int, int>)dgvProduit.Rows[i].Cells["ColDescription"].Tag).Value;
                // An unchecked-and-never-touched checkbox cell is null, which leaves
                // ImprimerEtiquette false.
                if (dgvProduit.Rows[i].Cells["ColEtiquette"].Value != null) stp.ImprimerEtiquette = (bool)dgvProduit.Rows[i].Cells["ColEtiquette"].Value;
                // Stores the row position so that the matching lstLocalisationRetour entries can
                // be found when the product is inserted.
                stp.Index = i;
                lstProduits.Add(stp);
            }

            if (lstProduits.Count <= 0)
            {
                message = "Vous devez saisir au moins un produit / stock avec quantité";
                if (Langue.IsAnglais()) message = "You must enter at least one product / stock with quantity";
                MessageBox.Show(message, "Attention");
                return;
            }

            int? IdUsagerDemandeur = null;
            // Always set at this point, since the salesperson check above already required a
            // positive id.
            if (txtVendeur.Tag != null && Convert.ToInt32(txtVendeur.Tag) > 0) IdUsagerDemandeur = Convert.ToInt32(txtVendeur.Tag);
            int? IdTransacReference = null;
            // Each optional id is kept only when its box resolved to a positive value. Otherwise
            // null is saved.
            if (txtReference.Tag != null && Convert.ToInt32(txtReference.Tag) > 0) IdTransacReference = Convert.ToInt32(txtReference.Tag);
            int? IdClient = null;
            if (txtClient.Tag != null && Convert.ToInt32(txtClient.Tag) > 0) IdClient = Convert.ToInt32(txtClient.Tag);
            int? IdFournisseur = null;
            if (txtFs.Tag != null && Convert.ToInt32(txtFs.Tag) > 0) IdFournisseur = Convert.ToInt32(txtFs.Tag);
            int? idRequisition = null; //en Distri: l'id de la r.m.a. 
            // The R.M.A. number is resolved again here. A non-numeric entry or an unknown number
            // leaves idRequisition null without warning.
            if (!string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                int numero = 0;
                try
                {
                    numero = Convert.ToInt32(txtNumero.Text);
                    Entites.RequisitionFournisseur rf = Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParNum(numero);
                    if (rf != null) idRequisition = rf.IdRequisitionFournisseur;
                }
                catch (FormatException) { }
            }

            //enregistrer l'entrée du retour
            Retour retour = new Retour(0, Auth.Usager.Id, IdTransacReference, IdClient, txtClient.Text.Trim(), txtLivraison.Text.Trim(), txtAdresseLivraison.Text.Trim(), txtDetail.Text.Trim(), DateTime.Now, IdFournisseur, Auth.IdSuccursale, idRequisition);
            // The header is inserted before its recipients and products, whose rows are created
            // with retour.IdRetour as their parent id.
            retour.Insert();

            // construction du message
            Entites.Parametre.InfoCompagnie info = new Entites.Parametre.InfoCompagnie(null, null, true);
            // For example, reference "1234" gives "Réf. #1234: Un retour ..."; with no reference
            // only the sentence is sent. The English text follows the same pattern.
            string message_fr = (!string.IsNullOrWhiteSpace(txtReference.Text)) ? string.Format("Réf. #{0}: {1}", txtReference.Text, "Un retour de marchandise a été retourné à l'entrepôt pour un de vos client. SVP traiter ce retour.")
                                                                                                                           : "Un retour de marchandise a été retourné à l'entrepôt pour un de vos client. SVP traiter ce retour.";
            string message_en = (!string.IsNullOrWhiteSpace(txtReference.Text)) ? string.Format("Ref. #{0}: {1}", txtReference.Text, "Merchandise has been returned to the warehouse for one of your customers. Please process this return.")
                                                                                                                                : "Merchandise has been returned to the warehouse for one of your customers. Please process this return.";
            // Titles are prefixed with the uppercase short company name taken from the company
            // settings.
            string title_fr = string.Format("{0}: {1}", info.NomAbrege.ToUpper(), "Retour de marchandise à l'entrepôt");
            string title_en = string.Format("{0}: {1}", info.NomAbrege.ToUpper(), "Return of merchandise to warehouse");

            string action = "return-of-merchandise-to-warehouse"; //on peut pas mettre d'accent. la page de l'app va afficher ces infos il faut ce soit clair pour mainto et mgr

            //distributeur -> faire suivre la notification au vendeur habituel si celui-ci s'est fait remplacer au comptoir en cours de route (pour étre certain que le vendeur habituel reçoivent la notification)
            if (IdUsagerDemandeur != null && IdUsagerDemandeur > 0 && (!txtNumero.Enabled || string.IsNullOrWhiteSpace(txtNumero.Text))) //en mode distributeur on fait suivre la notification au responsable retour
            {
                // When IdTransacReference is null this comparison is false, so no redirection
                // lookup is made. If the sale's own salesperson is the requester and a redirection
                // user is set, that user replaces the requester.
                if (IdTransacReference > 0)
                {
                    Transaction Transac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId((int)IdTransacReference, null, null, true);
                    if (Transac.IdUsagerVendeur == IdUsagerDemandeur && Transac.IdUsagerNotifRedirection > 0)
                    {
                        IdUsagerDemandeur = Transac.IdUsagerNotifRedirection;
                    }
                }

                // A user who is not flagged as a team is linked to the return and sent the push
                // directly. For a team, the team's redirection target is linked to the return when
                // one exists. The push call then passes usagVendeur.Id, and nothing is sent when
                // no target exists.
                Usager usagVendeur = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId((int)IdUsagerDemandeur, null, null, true);
                if (!usagVendeur.EstEquipe)
                {
                    Retour.Usager ru = new Retour.Usager(0, retour.IdRetour, IdUsagerDemandeur, null, false, false);
                    ru.Insert();
                    Entites.Notification.SendPushNotificationGlobal(title_fr, message_fr, title_en, message_en, action, usagVendeur.Id, 0, Util.DatabaseLoggedOn, (int)Entites.Notification.TypeNotification.retourMarchandise);
                }
                else
                {
                    Usager.Redirection redirection = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetRedirection(IdUsagerDemandeur.Value, null, null, true);
                    if (redirection != null && redirection.IdUsagerDesRedirections > 0)
                    {
                        Retour.Usager ru = new Retour.Usager(0, retour.IdRetour, redirection.IdUsagerDesRedirections, null, false, false);
                        ru.Insert();
                        Entites.Notification.SendPushNotificationGlobal(title_fr, message_fr, title_en, message_en, action, usagVendeur.Id, 0, Util.DatabaseLoggedOn, (int)Entites.Notification.TypeNotification.retourMarchandise);
                    }
                }
            }

            // Whether an R.M.A. is in use decides which group is linked to the return and
            // notified. An enabled, non-empty R.M.A. box links the billing group; otherwise the
            // returns group is linked. The push goes to a group, with 0 as the user id.
            if (txtNumero.Enabled && !string.IsNullOrWhiteSpace(txtNumero.Text))//en distributeur notifier le participant à la facturation
            {
                Retour.Usager ru = new Retour.Usager(0, retour.IdRetour, null, Entites.Notification.GroupNotification.responsableFacturation, false, false);
                ru.Insert();
                Entites.Notification.SendPushNotificationGlobal(title_fr, message_fr, title_en, message_en, action, 0, 5, Util.DatabaseLoggedOn, (int)Entites.Notification.TypeNotification.retourMarchandise);
            }
            else
            {
                Retour.Usager ru = new Retour.Usager(0, retour.IdRetour, null, Entites.Notification.GroupNotification.retourMarchandise, false, false);
                ru.Insert();
                Entites.Notification.SendPushNotificationGlobal(title_fr, message_fr, title_en, message_en, action, 0, 4, Util.DatabaseLoggedOn, (int)Entites.Notification.TypeNotification.retourMarchandise);
            }

            message = "Désirez-vous imprimer une étiquette de retour pour chacun des produits cochés";
            if (Langue.IsAnglais()) message = "Would you like to print a return tag for each checked product";
            // The question appears only when at least one saved row is checked. Otherwise the
            // answer is taken as No and no label dialog opens.
            DialogResult result = (lstProduits.Count(s => s.ImprimerEtiquette) > 0) ? MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo) : DialogResult.No;
            frmEtiquette frmEtiquette = null;
            if (result == DialogResult.Yes)
            {
                // The label dialog supplies the printer settings used in the product loop. When it
                // yields none, no label is printed.
                frmEtiquette = new frmEtiquette(frmEtiquette.AppelePar.retourEntrepot);
                frmEtiquette.ShowDialog();
            }


            // A single opened connection is shared by every product insert, location-stock update
            // and location insert in the loop. It is closed and disposed after the last row.
            Connexion cnx = new Connexion(true); //handle le lost conn.
            cnx.MySqlCommande.Connection.Open();
            foreach (StructProduit s in lstProduits)
            {
                // The product is inserted first, so its IdProduit can be stored on each of its
                // location entries below.
                Retour.Produit prod = new Retour.Produit(0, retour.IdRetour, s.StrProduit, s.Quantite, s.IdUniteMesure, s.IdLivraison, s.IdLigneTransaction, false);
                prod.Insert(cnx.MySqlCommande);

                //relocaliser les qté
                if (s.IdLigneTransaction != null)
                {
                    // Only entries for this transaction line and this snapshot row are saved, so
                    // rows without a line id never write stock locations.
                    foreach (Localisation loc in lstLocalisationRetour.FindAll(c => c.IdLigneTransaction == (int)s.IdLigneTransaction && c.Index == s.Index))
                    {
                        //ajout de l'entrée dans la table localisation_stock 
                        LocalisationStock locStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(cnx.MySqlCommande, loc.IdLocalisation, loc.IdStock); //cnx
                        // With no existing record for this location and stock, a new one is built
                        // from the entry's quantity and branch. Otherwise the quantity is added:
                        // 10 already stored plus 3 returned gives 13.
                        if (locStock == null)
                        {
                            locStock = new LocalisationStock();
                            locStock.idLocalisation = loc.IdLocalisation;
                            locStock.idStock = loc.IdStock;
                            locStock.quantite = loc.Quantite;
                            locStock.idSuccursale = loc.IdSuccursale;
                        }
                        else locStock.quantite = locStock.quantite + loc.Quantite;

                        // The branch used when saving is taken from the record, which is the
                        // entry's branch for new records and the stored branch for existing ones.
                        LocalisationStock.Enregistrer2(cnx.MySqlCommande, locStock, locStock.idSuccursale); //cnx

                        //ajout dans mouvement inventaire
                        MouvementInv mv = new MouvementInv(Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParIdStck(cnx.MySqlCommande, loc.IdStock).id, loc.IdStock, IdTransacReference > 0 ? txtReference.Text : string.Empty, string.Empty, Convert.ToDouble(loc.Quantite), MouvementInv.Provenance.retourMarchandiseEntrepot, MouvementInv.ActionPosee.modifier, loc.IdSuccursale, loc.IdLocalisation);

                        // Uses the record's id after saving, so Enregistrer2 must run first. The
                        // location row then points both to the stock-location record and to the
                        // product just inserted.
                        loc.IdLocStock = locStock.Id;
                        loc.IdNotificationRetourProduit = prod.IdProduit;
                        loc.Insert(cnx.MySqlCommande);
                    }
                }

                // A label prints only for checked rows, and only when the user answered Yes and
                // the label dialog returned printer settings.
                if (result == DialogResult.Yes && frmEtiquette != null && frmEtiquette.PrinterSettings != null && s.ImprimerEtiquette)
                {
                    Mesure m = null;
                    // The unit code shown on the label comes from the cached unit list. An id not
                    // in that list leaves prod.UM unchanged.
                    if (prod.IdUniteMesure != null && prod.IdUniteMesure.Value > 0) m = Entites.Singleton.GetInstance.LstMesures.Find(c => c.Id == prod.IdUniteMesure.Value);
                    if (m != null) prod.UM = m.Code;
                    ImpressionAutre ia = new ImpressionAutre(ObjetImprime.etiRetour, frmEtiquette.PrinterSettings, prod);
                    ia.Print();
                }
            }
            cnx.MySqlCommande.Connection.Close();
            cnx.Dispose();

            // The form closes only after every insert and print call has finished.
            Close();

            #endregion
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The lookup runs only when Modified is set, so the display name written back is not
        /// searched again as a number. No match clears Tag, highlights the box and refocuses it.
        /// </summary>
        private void txtFs_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //recherche par numéro Fs
            if (string.IsNullOrWhiteSpace(txtFs.Text)) txtFs.Tag = null;
            else if (txtFs.Modified)
            {
                Fournisseur fs = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFs.Text.Trim());
                if (fs == null)
                {
                    txtFs.Tag = null;
                    txtFs.BackColor = Util.GetCouleurTextbox;
                    txtFs.Focus();
                    txtFs.SelectAll();
                }
                else
                {
                    txtFs.Text = !string.IsNullOrWhiteSpace(fs.NomAffichage) ? fs.NomAffichage : fs.Nom;
                    txtFs.Tag = fs.IdFournisseur;
                }
            }
        }

        /// <summary>
        /// The first selected provider is used. Text is assigned before Tag because the Text change
        /// clears Tag. Assigning Text also resets Modified, so validation does not look up the
        /// display name as a provider number.
        /// </summary>
        private void btnRechercherFs_Click(object sender, EventArgs e)
        {
            frmRechercheFournService2 recher = new frmRechercheFournService2(false, new DateTime(1, 1, 1), false, frmRechercheFournService2.AppelerPar.autre, true, false);
            recher.ShowDialog();
            if (recher.LstFournSelectionne == null || recher.LstFournSelectionne.Count <= 0) return;
            Fournisseur fs = recher.LstFournSelectionne[0];
            txtFs.Text = !string.IsNullOrWhiteSpace(fs.NomAffichage) ? fs.NomAffichage : fs.Nom;
            txtFs.Tag = fs.IdFournisseur;
        }

        /// <summary>
        /// Only the description and returned-quantity columns are handled. A description is cut to
        /// 255 characters and uppercased. A quantity on a free row (no tag) is only floored at
        /// zero. On a tagged row the quantity is zeroed for non-returnable categories and adjusted
        /// to containers. It is then raised to the amount already located, capped by the delivered
        /// or R.M.A. amount, and capped again by the quantity still returnable.
        /// </summary>
        private void dgvProduit_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1) return;
            object objQte = dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            switch (dgvProduit.Columns[e.ColumnIndex].Name)
            {
                case "ColDescription":
                    if (objQte == null) return;
                    if (objQte.ToString().Length > 255)
                    {
                        string message = "La description du produit ne peut pas excéder 255 caractères";
                        if (Langue.IsAnglais()) message = "Product description can not exceed 255 characters";
                        MessageBox.Show(message, "Attention");
                        // Remove(255) keeps the first 255 characters.
                        objQte = objQte.ToString().Remove(255); //max 255 charactères
                    }
                    dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = objQte.ToString().ToUpper();
                    return;
                case "ColQte":
                    break;
                default:
                    return;
            }
            //cas colQté
            decimal qte = Methodes.champDecimal(objQte);
            // Negative or unparseable input becomes zero before any cap is applied.
            if (qte <= 0) qte = 0;
            if (dgvProduit.Rows[e.RowIndex].Cells["ColDescription"].Tag != null)
            {
                KeyValuePair<int, int> pair = (KeyValuePair<int, int>)dgvProduit.Rows[e.RowIndex].Cells["ColDescription"].Tag;
                Transaction.Detail dtl = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(pair.Value, null, null); //pair.Value
                //qte < = line despatched - return - return pas traité (notif)
                //return pas traité => notification pas traité
                //return => pour la ligne ID {d} / Log avec quantité retournée


                Produit prod = null;
                if (dtl != null && dtl.IdProduit.HasValue && dtl.IdProduit.Value > 0)
                    prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value, null, null, true);
                Stock stck = null;
                if (dtl != null && dtl.IdStock.HasValue && dtl.IdStock.Value > 0)
                    stck = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.IdStock.Value, null, null, true);
                Categories cat = null;
                if (prod != null) cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                //cas des produits non retournable
                if (cat != null && cat.RetourEnInv == Categories.Retour.nonRetournable)
                {
                    qte = 0;
                    string message = string.Format("Les produits « {0} » ne sont pas retournables", cat.DescriptionFr);
                    if (Langue.IsAnglais()) message = string.Format("\" {0} \" Products are not returnable", cat.DescriptionAn);
                    MessageBox.Show(message, "Attention");
                    dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Methodes.DecimalToString(qte);
                    return;
                }

                // ajuster qte au contenant etc..
                if (prod != null && stck != null && cat!=null) Methodes.AjusterQuantite(prod, stck, cat, ref qte, true, false);

                //la quantité retournée peut pas être plus petite que la quantité localisée or.. le distributeur peut localiser une partie seulement
                decimal qteSommeDejaLOc = lstLocalisationRetour.FindAll(d => d.IdLigneTransaction == dtl.IdLigneTransaction && d.Index == e.RowIndex).Sum(d => d.Quantite); //somme des qté déjà relocalisé
                // For example, with 4 already located, entering 3 is raised back to 4 with a
                // message. The non-short-circuit & gives the same result as && here.
                if (qteSommeDejaLOc > 0 & qte < qteSommeDejaLOc)
                {
                    qte = qteSommeDejaLOc;
                    string message = "Vous ne pouvez pas entrer une quantité inférieure à la quantité déjà relocalisé";
                    if (Langue.IsAnglais()) message = "You cannot enter a quantity less than the quantity already relocated";
                    MessageBox.Show(message, "Attention");
                }

                //on veut savoir la quantité expédié pour la ligne de la transaction
                decimal QteRetour = Entites.Singleton.GetInstance.GetDatabase.GetRetour.GetTotalRetourne(pair.Value, null, null);
                // QteExp stays 0 unless the category reserves stock or is not inventory-managed,
                // or when no category was found. A zero QteExp makes QteDispo zero, so any nonzero
                // entry ends at zero with the "maximum reached" message.
                decimal QteExp = 0;
                if (cat != null && (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                {
                    // An unbilled line uses the delivered total while delivery tracking is on. A
                    // billed line, or tracking turned off, uses the line's own shipped quantity.
                    if ((dtl.IdFacture == null || dtl.IdFacture.Value <= 0) && !Entites.Singleton.GetInstance.Parametre.DesactiverSuiviLivraison)
                        QteExp = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetTotalExpedieParIdLigneTransac(dtl.IdLigneTransaction);
                    else QteExp = dtl.QteExpedie.GetValueOrDefault();
                }

                //qté de retour non traité
                decimal QteRetourNonTraite = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetSommeQteDejaRetourneEntrepotNonTraite(pair.Value, null, null);

                //qté disponible retournable
                decimal QteDispo = QteExp - QteRetour - QteRetourNonTraite;
                // For example, 10 shipped, 6 already returned and 3 pending give 1 returnable. An
                // entry of 5 then ends at 1.
                if (QteDispo < 0) QteDispo = 0;
                // Control.Enabled also reads false when pnlRetour is disabled, which happens
                // whenever the delivery box holds text. This branch therefore applies when the
                // R.M.A. box is empty and either it or its panel is disabled.
                if (!txtNumero.Enabled && string.IsNullOrWhiteSpace(txtNumero.Text)) //si mode comptoir: la qté retournée peut pas être plus grande que la qté livrée
                {
                    // The tag Key is the delivery and the Value is the line, so the cap is what
                    // that delivery shipped for that line.
                    decimal qteLivre = System.Convert.ToDecimal(LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransacEtIdLivraison(pair.Value, pair.Key));
                    if (qte > qteLivre) qte = qteLivre;
                }
                else //mode distributeur: la qté retournée peut pas dépasser celle de la R.M.A
                {
                    // A row whose Key matches no requisition detail keeps its quantity unchanged
                    // by this step.
                    Entites.RequisitionFournisseur.Detail dtltemp = lstDetails.Find(c => c.IdDetail == pair.Key);
                    if (dtltemp != null && qte > dtltemp.QteExpedie) qte = dtltemp.QteExpedie;
                }
                // The message fires only when nothing remains returnable and something nonzero was
                // requested. The next line then forces the quantity to zero.
                if (QteDispo == 0 && qte != 0)
                {
                    string message = string.Format("La quantité maximale ({0}) pouvant être retournée est atteinte, vous ne pouvez pas retourner de nouveau ce produit", QteExp.ToString("N2"));
                    if (Langue.IsAnglais()) message = string.Format("The maximum quantity ({0}) that can be returned has been reached, you cannot return this product again.", QteExp.ToString("N2"));
                    MessageBox.Show(message, "Attention");
                }
                if (qte > QteDispo) qte = QteDispo;
                if (qte < 0) qte = 0;
            }
            // Every path through the quantity branch writes back the final value, formatted by
            // DecimalToString.
            dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Methodes.DecimalToString(qte);
        }

        private void dgvProduit_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Clicks on headers and on the description, shipped and label columns are ignored.
        /// Clicking the unit cell picks a unit, clicking the quantity cell may open a
        /// container-based quantity chooser, and clicking the location cell assigns a storage
        /// location. The only other column that gets through is the delete column, whose click
        /// removes the row.
        /// </summary>
        private void dgvProduit_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || (dgvProduit.Columns[e.ColumnIndex].Name != "ColSupprimer" && dgvProduit.Columns[e.ColumnIndex].Name != ColQte.Name
                && dgvProduit.Columns[e.ColumnIndex].Name != ColUm.Name && dgvProduit.Columns[e.ColumnIndex].Name != ColLocalisation.Name))
                return;
            if (dgvProduit.Columns[e.ColumnIndex].Name == ColUm.Name)
            {
                frmRechercheCategoriesUM frm = new frmRechercheCategoriesUM(frmRechercheCategoriesUM.Recherche.uniteMesure);
                frm.ShowDialog();
                if (frm.Selectionne == null) return;
                // The code is shown and the unit id is kept in Tag, which confirmation reads as
                // the unit.
                dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = ((Mesure)frm.Selectionne).Code;
                dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = ((Mesure)frm.Selectionne).Id;
            }
            else if (dgvProduit.Columns[e.ColumnIndex].Name == ColQte.Name)
            {
                // Nothing changes for free rows or for products without containers or a PMP-style
                // conversion; the click then only reads the current value.
                decimal qte = Methodes.champDecimal(dgvProduit.Rows[e.RowIndex].Cells["ColQte"].Value);
                if (qte <= 0) qte = 0;
                if (dgvProduit.Rows[e.RowIndex].Cells["ColDescription"].Tag != null)
                {
                    KeyValuePair<int, int> pair = (KeyValuePair<int, int>)dgvProduit.Rows[e.RowIndex].Cells["ColDescription"].Tag;
                    Transaction.Detail dtl = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(pair.Value, null, null, 0, null, null); //pair.Value
                    Produit prod = null;
                    if (dtl != null && dtl.IdProduit.HasValue && dtl.IdProduit.Value > 0)
                        prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value, null, null, true);
                    Stock stck = null;
                    if (dtl != null && dtl.IdStock.HasValue && dtl.IdStock.Value > 0)
                        stck = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.IdStock.Value, null, null, true);
                    Categories cat = null;
                    if (prod != null) cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    //cas des produits non retournable
                    if (cat != null && cat.RetourEnInv == Categories.Retour.nonRetournable)
                    {
                        qte = 0;
                        string message = string.Format("Les produits « {0} » ne sont pas retournables", cat.DescriptionFr);
                        if (Langue.IsAnglais()) message = string.Format("\" {0} \" Products are not returnable", cat.DescriptionAn);
                        MessageBox.Show(message, "Attention");
                        dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Methodes.DecimalToString(qte);
                        return;
                    }
                    //si un contenant total existe ou que c'est un produit avec de la conversion metre carré UM autre que le PMP, on veut un chois de boites
                    else if (prod != null && stck != null && cat != null && ((stck.ContenantTotal > 0 || prod.ConversionMetreCarre == Produit.TypeConversion.pmp) || Methodes.UniteDeMesureAvecConversionPMP(Entites.Singleton.GetInstance.LstMesures.Find(c => c.Id == prod.uniteMesure))))
                    {
                        // This prompt is reused as the chooser's caption, and the variable is
                        // later reused for the warning texts.
                        string message = "Veuillez saisir la quantité à retourner";
                        if (Langue.IsAnglais()) message = "Please enter the quantity to return";
                        // The chooser opens with the current quantity as its starting value.
                        frmChoixBoiteQuantite frmChx = new frmChoixBoiteQuantite(message, prod, stck, cat, qte, choixvisible: true, frmChoixBoiteQuantite.Provenance.na); //même si distri essayer de tout retourner à l'entrepôt en boite complete, un produit peut contenir different contenant que ceux que le distributeur prend, mais càrt faire sans
                        frmChx.ShowDialog();
                        // Cancelling leaves the cell as it was.
                        if (frmChx.Cancel) { return; }
                        qte = frmChx.QteSaisie;

                        // ajuster qte au contenant etc..
                        if (prod != null && stck != null && cat!=null) Methodes.AjusterQuantite(prod, stck, cat, ref qte, true, false);

                        //la quantité retournée peut pas être plus petite que la quantité localisée or.. le distributeur peut localiser une partie seulement
                        decimal qteSommeDejaLOc = lstLocalisationRetour.FindAll(d => d.IdLigneTransaction == dtl.IdLigneTransaction && d.Index == e.RowIndex).Sum(d => d.Quantite); //somme des qté déjà relocalisé
                        if (qteSommeDejaLOc > 0 & qte < qteSommeDejaLOc)
                        {
                            qte = qteSommeDejaLOc;
                            message = "Vous ne pouvez pas entrer une quantité inférieure à la quantité déjà relocalisé";
                            if (Langue.IsAnglais()) message = "You cannot enter a quantity less than the quantity already relocated";
                            MessageBox.Show(message, "Attention");
                        }

                        //on veut savoir la quantité expédié pour la ligne de la transaction
                        decimal QteRetour = Entites.Singleton.GetInstance.GetDatabase.GetRetour.GetTotalRetourne(pair.Value, null, null);
                        decimal QteExp = 0;
                        // cat is known to be non-null here because the enclosing condition
                        // required it.
                        if (cat.ModeDeReservation != Categories.ModeReservation.nonApplicable || cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                        {
                            if ((dtl.IdFacture == null || dtl.IdFacture.Value <= 0) && !Entites.Singleton.GetInstance.Parametre.DesactiverSuiviLivraison)
                                QteExp = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetTotalExpedieParIdLigneTransac(dtl.IdLigneTransaction);
                            else QteExp = dtl.QteExpedie.GetValueOrDefault();
                        }

                        //qté de retour non traité
                        decimal QteRetourNonTraite = Entites.Singleton.GetInstance.GetDatabase.GetNotification.GetSommeQteDejaRetourneEntrepotNonTraite(pair.Value, null, null);

                        //qté disponible retournable
                        decimal QteDispo = QteExp - QteRetour - QteRetourNonTraite;
                        if (QteDispo < 0) QteDispo = 0;

                        // Same R.M.A.-panel logic as in dgvProduit_CellEndEdit: the delivered cap
                        // applies only when the R.M.A. box is empty and disabled.
                        if (!txtNumero.Enabled && string.IsNullOrWhiteSpace(txtNumero.Text)) //si mode comptoir: la qté retournée peut pas être plus grande que la qté livrée
                        {
                            decimal qteLivre = System.Convert.ToDecimal(LivraisonsLocalisation.GetQuantiteLivreParIdDtlTransacEtIdLivraison(pair.Value, pair.Key));
                            if (qte > qteLivre) qte = qteLivre;
                        }
                        else //mode distributeur: la qté retournée peut pas dépasser celle de la R.M.A
                        {
                            Entites.RequisitionFournisseur.Detail dtltemp = lstDetails.Find(c => c.IdDetail == pair.Key);
                            if (dtltemp != null && qte > dtltemp.QteExpedie) qte = dtltemp.QteExpedie;
                        }
                        if (QteDispo == 0 && qte != 0)
                        {
                            message = string.Format("La quantité maximale ({0}) pouvant être retournée est atteinte, vous ne pouvez pas retourner de nouveau ce produit", QteExp.ToString("N2"));
                            if (Langue.IsAnglais()) message = string.Format("The maximum quantity ({0}) that can be returned has been reached, you cannot return this product again.", QteExp.ToString("N2"));
                            MessageBox.Show(message, "Attention");
                        }
                        if (qte > QteDispo) qte = QteDispo;
                        if (qte < 0) qte = 0;
                        // The value is written only on this path. A non-returnable category writes
                        // zero above, and the other paths leave the cell untouched.
                        dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Methodes.DecimalToString(qte);
                    }
                }
            }
            else if (dgvProduit.Columns[e.ColumnIndex].Name == ColLocalisation.Name)
            {
                // A positive returned quantity must be entered before locations can be assigned.
                decimal qte = Methodes.champDecimal(dgvProduit.Rows[e.RowIndex].Cells["ColQte"].Value);
                if (qte <= 0)
                {
                    string message = "Veuillez saisir la quantité à retourner";
                    if (Langue.IsAnglais()) message = "Please enter the quantity to return";
                    MessageBox.Show(message, "Attention");
                    return;
                }

                // Free rows have no transaction line, so they cannot be located.
                if (dgvProduit.Rows[e.RowIndex].Cells["ColDescription"].Tag != null)
                {
                    KeyValuePair<int, int> pair = (KeyValuePair<int, int>)dgvProduit.Rows[e.RowIndex].Cells["ColDescription"].Tag;
                    Transaction.Detail dtl = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(pair.Value, null, null, 0, null, null); //pair.Value
                    if (dtl == null) return;
                    Produit prod = null;
                    if (dtl != null && dtl.IdProduit.HasValue && dtl.IdProduit.Value > 0)
                        prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value, null, null, true);
                    Stock stck = null;
                    if (dtl != null && dtl.IdStock.HasValue && dtl.IdStock.Value > 0)
                        stck = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.IdStock.Value, null, null, true);
                    Categories cat = null;
                    if (prod != null) cat = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                    // The location dialog needs a stock id, so lines without stock stop here.
                    if (stck == null) return;

                    //on veut que le distributeur relocalise la totalité seulement (quantité retourné - sommeQte des localisation de l'enregistrement.)
                    decimal qteSommeDejaLOc = lstLocalisationRetour.FindAll(d => d.IdLigneTransaction == dtl.IdLigneTransaction && d.Index == e.RowIndex).Sum(d => d.Quantite); //somme des qté déjà relocalisé
                    // The dialog is offered only the quantity not yet located. For example, 10
                    // returned with 6 located offers 4.
                    qte = qte - qteSommeDejaLOc;
                    // A fully located row can be reset. After confirmation its entries and the
                    // cell text are cleared, and the full returned quantity is offered again.
                    if (qte <= 0) //supprimer l'ancienne localisation de l'index
                    {
                        string message = "Ce produit a été relocalisé au complet. Désirez-vous annuler les quantités relocalisées et recommencer?";
                        if (Langue.IsAnglais()) message = "This product has been completely relocated. Would you like to cancel the relocated quantities and start over?";
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                        lstLocalisationRetour.RemoveAll(c => c.IdLigneTransaction == dtl.IdLigneTransaction && c.Index == e.RowIndex);
                        dgvProduit.Rows[e.RowIndex].Cells["ColLocalisation"].Value = string.Empty;
                        // faire comme si la quantité à relocaliser = qté retournée
                        qte = qte + qteSommeDejaLOc;
                    }
                    frmChangerLocalisation frm = new frmChangerLocalisation(stck.id, Auth.IdSuccursale, Convert.ToDecimal(prod.coutMoyen), Convert.ToDecimal(stck.coutAchat), true, qte, false);
                    frm.ShowDialog();
                    // Both a quantity and a location must come back from the dialog; otherwise
                    // nothing is recorded.
                    if (frm.QuantiteRelocalise == null || frm.IdLocalisationSelectionne == null) return;

                    //le libellé de la localisation est enregistré dans notification_retour_produit_location à l'enregistrement final
                    Localisation loc = lstLocalisationRetour.Find(d => d.IdLigneTransaction == dtl.IdLigneTransaction && d.IdLocalisation == frm.IdLocalisationSelectionne && d.Index == e.RowIndex);
                    // Choosing the same location twice for a row merges the two picks. For
                    // example, 4 and then 2 at the same place give a single entry of 6.
                    if (loc == null)
                    {
                        loc = new Localisation(0, 0, (decimal)frm.QuantiteRelocalise);
                        loc.IdStock = stck.id;
                        loc.IdLocalisation = (int)frm.IdLocalisationSelectionne;
                        loc.IdLigneTransaction = dtl.IdLigneTransaction;
                        loc.NomLocalisation = frm.NomLocalisation;
                        loc.IdSuccursale = frm.IdSuccursale;
                        loc.Index = e.RowIndex;
                        lstLocalisationRetour.Add(loc);
                    }
                    else loc.Quantite = loc.Quantite + (decimal)frm.QuantiteRelocalise;

                    //màj de la grille
                    string nouvelleLocs = string.Empty;
                    // Rebuilds the cell text from all of the row's entries. For example, entries
                    // at A and B show "A, B".
                    bool premier = true;
                    lstLocalisationRetour.FindAll(d => d.IdLigneTransaction == dtl.IdLigneTransaction && d.Index == e.RowIndex).ForEach(d =>
                    {
                        if (premier) nouvelleLocs += d.NomLocalisation; else nouvelleLocs = nouvelleLocs + ", " + d.NomLocalisation;
                        premier = false;
                    });
                    dgvProduit.Rows[e.RowIndex].Cells["ColLocalisation"].Value = nouvelleLocs;
                }
            }
            else
            {
                // Only the delete column reaches here. The location entries are adjusted before
                // RemoveAt, while e.RowIndex still identifies the clicked row. Any exception
                // during the deletion is swallowed.
                try
                {
                    // Free rows have no locations to drop. Tagged rows drop their own locations.
                    // In both cases later rows have Index lowered by one to follow the grid's renumbering.
                    if (dgvProduit.Rows[e.RowIndex].Cells["ColDescription"].Tag != null)
                    {
                        KeyValuePair<int, int> pair = (KeyValuePair<int, int>)dgvProduit.Rows[e.RowIndex].Cells["ColDescription"].Tag;
                        lstLocalisationRetour.RemoveAll(d => d.IdLigneTransaction == pair.Value && d.Index == e.RowIndex);
                    }
                    lstLocalisationRetour.FindAll(dt => dt.Index > e.RowIndex).ForEach(d =>
                    {
                        d.Index--;
                    }); //ajuster les index
                    dgvProduit.Rows.RemoveAt(e.RowIndex);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Also wired to the delivery magnifier button. At least one of five filters must be
        /// filled; the delivery box is not among them. The selected lines are appended to the grid.
        /// </summary>
        private void lblRechercherLivraison_Click(object sender, EventArgs e)
        {
            #region remplissage de la grille
            frmRechercheLivraison fr;
            if (string.IsNullOrWhiteSpace(txtClient.Text) && string.IsNullOrWhiteSpace(txtVendeur.Text) && string.IsNullOrWhiteSpace(txtFs.Text) && string.IsNullOrWhiteSpace(txtReference.Text) && string.IsNullOrWhiteSpace(txtAdresseLivraison.Text))
            {
                string message = "Vous devez avoir saisi au moins un filtre parmi les suivants : Client, Vendeur, Fournisseur de service, Référence, Adresse de livraison";
                if (Langue.IsAnglais()) message = "You must have entered at least one of the following filter : Customer, Salesperson, Service Provider, Reference, Delivery Address";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                fr = new frmRechercheLivraison(txtClient.Text.Trim(), txtVendeur.Text.Trim(), txtFs.Text.Trim(), txtReference.Text.Trim(), txtAdresseLivraison.Text.Trim());
                fr.ShowDialog();
                if (fr.LstSelectionne == null || fr.LstSelectionne.Count <= 0) return;
                ValiderRecherche(fr.LstSelectionne);
            }
            #endregion
        }

        /// <summary>
        /// Replaces the blank header of the label column with the first icon of imgColumnHeader.
        /// The icon is centred horizontally and drawn 3 px below the top edge. For example, a 30 px
        /// column and a 16 px image give an offset of (30 - 16) / 2 = 7. Setting Handled stops the
        /// grid from painting over it.
        /// </summary>
        private void dgvProduit_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvProduit.Columns[e.ColumnIndex].Name == "ColEtiquette")
            {
                // false omits the selection highlight from the header background.
                e.PaintBackground(e.ClipBounds, false);
                Point p1 = e.CellBounds.Location;
                var x = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                p1.X += x;
                p1.Y += 3;
                imgColumnHeader.Draw(e.Graphics, p1, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Acts only on edited text, or when a caller sets Modified. Clearing the box empties the
        /// grid and both lists. A valid R.M.A. number also empties them, then reloads the grid from
        /// the requisition, so no location entry points at a replaced row. Text that is not a
        /// number, or a number with no requisition, highlights the box and keeps the current rows.
        /// </summary>
        private void txtNumero_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtNumero.Modified) return;
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                dgvProduit.Rows.Clear();
                lstDetails.Clear();
                lstLocalisationRetour.Clear();
                return;
            }
            else
            {
                int numero = 0;
                try
                {
                    numero = Convert.ToInt32(txtNumero.Text);
                }
                catch (FormatException)
                {
                    txtNumero.BackColor = Util.GetCouleurTextbox;
                    txtNumero.Focus();
                    txtNumero.SelectAll();
                    return;
                }

                Entites.RequisitionFournisseur re = Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParNum(numero);
                if (re == null)
                {
                    txtNumero.BackColor = Util.GetCouleurTextbox;
                    txtNumero.Focus();
                    txtNumero.SelectAll();
                }
                else
                {
                    dgvProduit.Rows.Clear();
                    lstDetails.Clear();
                    lstLocalisationRetour.Clear();
                    // The requisition's transaction fills the reference, and validating the
                    // reference fills the customer, salesperson and address.
                    Transaction trx = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(re.IdTransaction, null, null, true);
                    // afficher la référence si pas déjà afficher
                    txtReference.Text = trx.Reference.ToString();
                    txtReference.Modified = true;
                    txtReference_Validating(null, null);
                    lstDetails = Entites.Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetLstDtlParIdRequisitionFournisseurPourAffichage(re.IdRequisitionFournisseur);
                    foreach (Entites.RequisitionFournisseur.Detail dtl in lstDetails)
                    {
                        int index = dgvProduit.Rows.Add();
                        // Rows from an R.M.A. carry the requisition detail id as Key. Confirmation
                        // and the quantity caps rely on that.
                        KeyValuePair<int, int> tag = new KeyValuePair<int, int>(dtl.IdDetail, dtl.IdLigneTransaction);
                        dgvProduit.Rows[index].Cells["ColDescription"].Tag = tag;
                        dgvProduit.Rows[index].Cells["ColDescription"].Value = dtl.Description;
                        dgvProduit.Rows[index].Cells["ColQteExpedie"].Value = dtl.Quantite.ToString("N2");
                        // The returned quantity starts at the full requisition quantity, so these
                        // rows pass confirmation without editing.
                        dgvProduit.Rows[index].Cells["ColQte"].Value = dtl.Quantite.ToString("N2");
                        dgvProduit.Rows[index].Cells["ColUm"].Value = dtl.UM;
                        dgvProduit.Rows[index].Cells["ColUm"].Tag = dtl.IdUm;
                    }
                }
            }
        }

        /// <summary>
        /// The selected requisition's number is put in the box and validated as if typed, which
        /// reloads the grid.
        /// </summary>
        private void btnRechercherBonRetourFournisseur_Click(object sender, EventArgs e)
        {
            frmRechercheRequisition frm = new frmRechercheRequisition(string.Empty, true);
            frm.ShowDialog();
            if (frm.requisitionFournisseurSelectionnee == null) return;
            txtNumero.Text = frm.requisitionFournisseurSelectionnee.Numero.ToString();
            txtNumero.Modified = true;
            txtNumero_Validating(null, null);
        }

        /// <summary>
        /// A non-empty R.M.A. number disables the delivery entry and its search button. Clearing
        /// the number re-enables them.
        /// </summary>
        private void txtNumero_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtLivraison.Enabled = true;
                btnRechercheLivraison.Enabled = true;
            }
            else
            {
                txtLivraison.Enabled = false;
                btnRechercheLivraison.Enabled = false;
            }
        }

        /// <summary>
        /// First sums the returned and already-located quantities over tagged rows; when the two
        /// totals are equal nothing is left to place. For example, rows of 5 and 3 with 5 located
        /// give 8 against 5, so the dialog opens. The chosen location then receives each tagged
        /// row's unlocated remainder.
        /// </summary>
        private void btnRelocaliserTout_Click(object sender, EventArgs e)
        {
            decimal qteExigeLoc = 0;
            decimal qteDejaLoc = 0;
            for (int i = 0; i < dgvProduit.RowCount; ++i)
            {
                if (dgvProduit.Rows[i].Cells["ColDescription"].Tag != null)
                {
                    KeyValuePair<int, int> pair = (KeyValuePair<int, int>)dgvProduit.Rows[i].Cells["ColDescription"].Tag;
                    qteExigeLoc += Methodes.champDecimal(dgvProduit.Rows[i].Cells["ColQte"].Value);
                    qteDejaLoc += lstLocalisationRetour.FindAll(dt => dt.IdLigneTransaction == pair.Value && dt.Index == i).Sum(d => d.Quantite);
                }
            }
            if (qteExigeLoc == qteDejaLoc)
            {
                string message = "Il n'existe plus aucune quantité pouvant être localisé";
                if (Langue.IsAnglais()) message = "There are no longer any quantities that can be located";
                MessageBox.Show(message, "Attention");
                return;
            }

            // Faire afficher le frmLoaction
            frmChangerLocalisation frm = new frmChangerLocalisation(0, Auth.IdSuccursale, 0, 0, retourEntrepot: true, 0, true); //relocaliser la totalité
            frm.ShowDialog();
            // Only a chosen location is required, because each row's quantity comes from its own
            // remainder.
            if (!frm.IdLocalisationSelectionne.HasValue) return;

            for (int i = 0; i < dgvProduit.RowCount; ++i)
            {
                if (dgvProduit.Rows[i].Cells["ColDescription"].Tag != null)
                {
                    KeyValuePair<int, int> pair = (KeyValuePair<int, int>)dgvProduit.Rows[i].Cells["ColDescription"].Tag;
                    Transaction.Detail dtl = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(pair.Value, null, null, 0, null, null); //pair.Value
                    // Lines without stock cannot be located and are passed over.
                    if (dtl.IdStock == null) continue;

                    //on veut que le distributeur relocalise la totalité seulement (quantité retourné - sommeQte des localisation de l'enregistrement.)
                    qteDejaLoc = lstLocalisationRetour.FindAll(d => d.IdLigneTransaction == dtl.IdLigneTransaction && d.Index == i).Sum(d => d.Quantite); //somme des qté déjà relocalisé
                    // For example, the row with 5 returned and 5 located gives 0 and is skipped.
                    // The row with 3 returned and none located gives 3.
                    var qte = Methodes.champDecimal(dgvProduit.Rows[i].Cells["ColQte"].Value) - qteDejaLoc;
                    if (qte <= 0) continue;

                    // As with a single-row pick, an existing entry at the same location for this
                    // row is increased instead of duplicated.
                    var loc = lstLocalisationRetour.Find(d => d.IdLigneTransaction == dtl.IdLigneTransaction && d.IdLocalisation == frm.IdLocalisationSelectionne && d.Index == i);
                    if (loc == null)
                    {
                        loc = new Localisation(0, 0, qte);
                        loc.IdStock = (int)dtl.IdStock;
                        loc.IdLocalisation = (int)frm.IdLocalisationSelectionne;
                        loc.IdLigneTransaction = dtl.IdLigneTransaction;
                        loc.NomLocalisation = frm.NomLocalisation;
                        loc.IdSuccursale = frm.IdSuccursale;
                        loc.Index = i;
                        lstLocalisationRetour.Add(loc);
                    }
                    else loc.Quantite = loc.Quantite + qte;

                    //màj de la grille
                    string nouvelleLocs = string.Empty;
                    bool premier = true;
                    lstLocalisationRetour.FindAll(d => d.IdLigneTransaction == dtl.IdLigneTransaction && d.Index == i).ForEach(d =>
                    {
                        if (premier) nouvelleLocs += d.NomLocalisation; else nouvelleLocs = nouvelleLocs + ", " + d.NomLocalisation;
                        premier = false;
                    });
                    dgvProduit.Rows[i].Cells["ColLocalisation"].Value = nouvelleLocs;

                }
            }

        }

        /// <summary>
        /// Puts the delete icon in the first row and in each newly added row. Out-of-range indexes
        /// are ignored, and any exception while setting the cells is swallowed.
        /// </summary>
        private void dgvProduit_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Why doesnt it appear by default?
            if (e.RowIndex <= -1 || e.RowIndex >= dgvProduit.Rows.Count) return;
            try
            {
                if (dgvProduit.Rows.Count > 0)
                    dgvProduit.Rows[0].Cells["ColSupprimer"].Value = RENSATIX.Properties.Resources.supprimer;
                dgvProduit.Rows[e.RowIndex].Cells["ColSupprimer"].Value = RENSATIX.Properties.Resources.supprimer;

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Repeats the first-row icon assignment once the form is on screen, when rows may already
        /// exist.
        /// </summary>
        private void frmRetourStock_Shown(object sender, EventArgs e)
        {
            // Why doesnt it appear by default?
            try
            {
                if (dgvProduit.Rows.Count > 0)
                    dgvProduit.Rows[0].Cells["ColSupprimer"].Value = RENSATIX.Properties.Resources.supprimer;
            }
            catch (Exception) { }
        }
    }
}
