/*
 * Edits a customer price agreement in a ribbon form: a header with name, dates, expiry flag and
 * default flag, plus grids of the agreement's customers, products and categories. The constructor
 * translates captions, wires the change and filter handlers, then shows the empty new-agreement
 * state. ententePrixClientEnCours is the loaded agreement, and the three list fields hold the rows
 * each grid shows, matched to grid rows by index. Filtering reloads a list from the database,
 * narrows it word by word and refills its grid without reloading. The timer callbacks run on a
 * thread-pool thread and marshal the filter back onto the UI thread, and filling the customer grid
 * can split an agreement whose customers differ in discounts or price type into several
 * agreements.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static RENSATIX.Entites.EntentePrixClient;
using static RENSATIX.Entites.EntentePrixClient.Categorie;
using Categorie = RENSATIX.Entites.EntentePrixClient.Categorie;
using Produit = RENSATIX.Entites.EntentePrixClient.Produit;

namespace RENSATIX
{
    public partial class frmRabais2 : QRibbonForm
    {
        /// <summary>
        /// Set by any header edit and cleared when the screen is emptied; it changes together with
        /// the Enabled state of the Save item.
        /// </summary>
        bool isModify = false;

        // Global
        Entites.EntentePrixClient ententePrixClientEnCours;
        /// <summary>
        /// Rows shown in the three grids: after a filter each list holds only the matching subset,
        /// and grid row i corresponds to element i of its list.
        /// </summary>
        List<Entites.EntentePrixClient.Client> clientsEntenteEnCours;
        List<Entites.EntentePrixClient.Produit> produitsEntenteEnCours;
        List<Entites.EntentePrixClient.Categorie> categoriesEntenteEnCours;

        bool enregistrement_produit_encours = false;
        bool enregistrement_client_encours = false;
        bool enregistrement_categorie_encours = false;

        Object token_produit = new Object();
        Object token_client = new Object();
        Object token_categorie = new Object();

        #region Initialization

        /// <summary>
        /// Order matters: the controls must exist before captions are translated, and Chargement
        /// ends with NouvelleEntente to set the status label.
        /// </summary>
        public frmRabais2()
        {
            InitializeComponent();

            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only the English branch rewrites captions and headers; the French branch sets just the
        /// four additional-discount tooltips, so every other caption keeps what InitializeComponent
        /// gave it.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Customer Price Agreement";
                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmEnregistrer.Title = "Save";
                qitmRechercherEntente.Title = "Search an existing agreement";
                qitmSupprimer.Title = "Delete";
                label6.Text = "Name";
                label9.Text = "Valid until";
                tabEntenteParProduit.Text = "Agreement per product";
                tabEntenteParCategorie.Text = "Agreement per category";
                label10.Text = "Customers in the agreement";
                txtFiltreClient.CueText = "Filter customer(s)";
                qitmAjouterClients.Title = "Add customer(s)";
                qToolItem3.Title = "Selected customer(s)";
                ColClientEntenteProduit.HeaderText = "Customer";
                ColEscompte.HeaderText = "Discount";
                ColEscompte02.HeaderText = "Add. Dis.";
                ColEscompte02.ToolTipText = "Additional discount";
                ColEscompte03.HeaderText = "Add. Dis.";
                ColEscompte03.ToolTipText = "Additional discount";
                ColPrix1Client.HeaderText = "Net price 1";
                ColPrix2Client.HeaderText = "Net price 2";
                ColPrix3Client.HeaderText = "Net price 3";
                qitmEnregistrerEscompte.Title = "Save a discount";
                qitmEnregistrerTypePrix.Title = "Save a price (price 1, price 2, price 3)";
                qitmRetirerClientsEntente.Title = "Remove from agreement";
                label11.Text = "Products in the agreement";
                txtProduitFiltre.CueText = "Filter product(s)";
                qitmAjouterProduit.Title = "Add product(s)";
                qToolItem1.Title = "Selected product(s)";
                ColProduit.HeaderText = "Product";
                ColCategorieProduit.HeaderText = "Category";
                ColPrixRegulier.HeaderText = "Regular price";
                ColPrixProduit.HeaderText = "Net price 1";
                ColPrix2.HeaderText = "Net price 2";
                ColPrix3.HeaderText = "Net price 3";
                qitmEnregistrerPrixProduit.Title = "Save a price";
                qitmAugmenterDiminuerPrix.Title = "Increase / Decrease a price";
                qitmImporterProduit.Title = "Import products from another agreement";
                qitmRetirerProduitsEntente.Title = "Remove from agreement";
                label2.Text = "Categories in the agreement";
                qitmAjouterCategorie.Title = "Add";
                qToolItem4.Title = "Selected category(ies)";
                qitmEnregistrerEscompteCategorie.Title = "Save a discount";
                qitmEnregistrerTypePrixCategorie.Title = "Save a price (price 1, price 2, price 3)";
                qitmImporterCategorie.Title = "Import categories from another agreement";
                qitmRetirerEntenteCategorie.Title = "Remove from agreement";
                ColCodeCategorie.HeaderText = "Category";
                ColEscompteCategorie.HeaderText = "Discount";
                ColEscompte2Categorie.HeaderText = "Add. Dis.";
                ColEscompte2Categorie.ToolTipText = "Additional discount";
                ColEscompte3Categorie.HeaderText = "Add. Dis.";
                ColEscompte3Categorie.ToolTipText = "Additional discount";
                ColPrix1Categorie.HeaderText = "Net price 1";
                ColPrix2Categorie.HeaderText = "Net price 2";
                ColPrix3Categorie.HeaderText = "Net price 3";
                ColPrixSpecial.HeaderText = "Special price";
                qitmEnvoieListeDePrix.Title = "Send price agreements to customers";
                label8.Text = "Effective date";
                ColCout.HeaderText = "Cost";
                label3.Text = "Manufacturer";
                chkDefaut.Text = "Default Agreement";
                this.qitmAjouterCategorie2.Title = "Category";
                this.qitmAjouterFabricant.Title = "Manufacturer";
            }
            else
            {
                ColEscompte02.ToolTipText = "Escompte additionnel";
                ColEscompte03.ToolTipText = "Escompte additionnel";
                ColEscompte2Categorie.ToolTipText = "Escompte additionnel";
                ColEscompte3Categorie.ToolTipText = "Escompte additionnel";
            }
        }

        private void Chargement()
        {
            // Eventhandler on input
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(txtNomEntente, dtpDateEntente.txtDate, dtpValideJusquau.txtDate);

            // Each date picker gets today's date and then its text box is blanked, so the picker
            // holds a date while the field looks empty.
            dtpDateEntente.Date = DateTime.Now;
            dtpValideJusquau.Date = DateTime.Now;
            dtpDateEntente.txtDate.ResetText();
            dtpValideJusquau.txtDate.ResetText();

            // The change handlers are attached only after the resets above; attached earlier,
            // those resets would raise TextChangedEvent and open the form already marked modified
            // with Save enabled.
            txtNomEntente.TextChanged += TextChangedEvent;
            dtpDateEntente.txtDate.TextChanged += TextChangedEvent;
            dtpValideJusquau.txtDate.TextChanged += TextChangedEvent;

            txtFiltreClient.TextChanged += FiltrerClientEvent;
            txtProduitFiltre.TextChanged += FiltrerProduitEvent;

            // The valid-until box carries two handlers, so DateChanged runs on each change in
            // addition to TextChangedEvent marking the form modified.
            dtpValideJusquau.txtDate.TextChanged += DateChanged;
            chkEntenteExpire.CheckedChanged += TextChangedEvent;
            chkDefaut.CheckedChanged += TextChangedEvent;

            // Users without the cost permission don't see the cost column; it is hidden, not
            // removed.
            if (!Auth.Usager.Permissions.VoirCoutProduits) ColCout.Visible = false;

            NouvelleEntente();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Shared by the name box, both date boxes and both check boxes, so sender is cast to the
        /// common base Control; it puts the sender back to the normal window background, flags the
        /// agreement as modified and enables Save.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        #endregion

        #region Loading and Clearing Functions

        /// <summary>
        /// Only sets the status label: with no agreement loaded it reads as a new agreement,
        /// otherwise as a change to an existing one, so it must be called after
        /// ententePrixClientEnCours changes.
        /// </summary>
        private void NouvelleEntente()
        {
            if (ententePrixClientEnCours == null)
                lblNouvelleEntente.Text = (Langue.IsAnglais() ? "New Agreement" : "Nouvelle entente");
            else lblNouvelleEntente.Text = (Langue.IsAnglais() ? "Modification of existing agreement " : "Modification entente existante");
        }

        /// <summary>
        /// Returns the screen to an empty new agreement. The change handlers are attached by now,
        /// so resetting the name and date boxes (and unchecking chkDefaut when it was checked)
        /// raises TextChangedEvent; clearing isModify and disabling Save therefore have to stay
        /// last.
        /// </summary>
        void ViderEntentePrixProduit()
        {
            txtNomEntente.ResetText();
            dtpDateEntente.Date = DateTime.Now;
            dtpValideJusquau.Date = DateTime.Now;
            dtpDateEntente.txtDate.ResetText();
            dtpValideJusquau.txtDate.ResetText();
            chkDefaut.Checked = false;

            dgvClientsEntenteProduit.Rows.Clear();
            dgvProduits.Rows.Clear();
            dgvCategories.Rows.Clear();
            cmbFabricant.Items.Clear();

            // The agreement must be null before NouvelleEntente so the label reads as a new
            // agreement; the lists are nulled too, so a later fill with loadFromDB false needs
            // them assigned again first.
            ententePrixClientEnCours = null;
            clientsEntenteEnCours = null;
            produitsEntenteEnCours = null;
            categoriesEntenteEnCours = null;

            NouvelleEntente();
            qitmSupprimer.Enabled = false;
            isModify = false;
            qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// Refills the customer grid from clientsEntenteEnCours, first reloading it for the current
        /// agreement when loadFromDB is true, which needs ententePrixClientEnCours set. Returns
        /// false only when the user accepts the split, in which case the screen has been emptied;
        /// otherwise true. Called from FiltrerClient with false, the list is the filtered subset,
        /// so the check and any split cover only the matching customers.
        /// </summary>
        private bool RemplirTblClient(MySqlCommand commande, bool loadFromDB)
        {
            dgvClientsEntenteProduit.Rows.Clear();

            if (loadFromDB)
            {
                clientsEntenteEnCours = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstClientsParEntentePourAffichage(commande, ententePrixClientEnCours.IdEntente);
            }

            #region Version <= 275 - Séparer l'entente en plusieurs selon la configuration client.
            // Version <= 275
            // Séparer l'entente en plusieurs selon la configuraton client s'il y a lieu.

            if (clientsEntenteEnCours.Count > 0)
            {
                // Adds one blank row per customer, so that row i stands for
                // clientsEntenteEnCours[i].
                dgvClientsEntenteProduit.Rows.Add(clientsEntenteEnCours.Count);

                Client premierClient = clientsEntenteEnCours.First();
                List<Client> ententeSeparer = new List<Client>();

                // Séparer le ou les clients ayant une config différente au premier client trouvé.
                foreach (Client ent in clientsEntenteEnCours)
                {
                    // A configuration is the three discounts plus the price type; one
                    // representative is kept per configuration that differs from the first
                    // customer's.
                    if (ent.Escompte != premierClient.Escompte ||
                       ent.Escompte02 != premierClient.Escompte02 ||
                       ent.Escompte03 != premierClient.Escompte03 ||
                       ent.TypePrix != premierClient.TypePrix)
                    {
                        if (!ententeSeparer.Exists(d => d.Escompte == ent.Escompte && d.Escompte02 == ent.Escompte02 &&
                        d.Escompte03 == ent.Escompte03 && d.TypePrix == ent.TypePrix))
                        {
                            ententeSeparer.Add(ent);
                        }
                    }
                }
                    

                // Example: A(10%, price 1), B(10%, price 1), C(15%, price 1), D(15%, price 1),
                // E(10%, price 2) gives representatives [C, E], so the message reports 2 + 1 = 3
                // configurations; the first customer's configuration is counted by the +1 and
                // never split off.
                if (ententeSeparer.Count > 0)
                {
                    string msg;

                    if (Langue.IsAnglais())
                    {
                        msg = "Since the version 276 update, it is no longer possible to have an agreement per product where customers have a different configuration. That is, an agreement where one customer could have, for example, net price 1 but another customer would have net price 2 or different discounts between customers. From now on, customers must all have the same discount and net price in the same agreement.";
                        msg += System.Environment.NewLine + System.Environment.NewLine;
                        msg += "This agreement contains different client configurations. If you wish, Rensatix can separate them into different agreements based on the number of distinct configurations. You are not required to accept this, but if you decline the operation and make a change to the agreement, all clients will be updated with the same configuration. Note that your agreement will still work even if clients have different configurations.";
                        msg += System.Environment.NewLine + System.Environment.NewLine;
                        msg += "Do you want to separate the agreement according to the number of distinct configurations ? Number of distinct configurations : " + (ententeSeparer.Count + 1);
                        msg += System.Environment.NewLine + System.Environment.NewLine;
                        msg += "P.S. The new agreements are fully modifiable thereafter.";
                    }
                    else
                    {
                        msg = "Depuis la mise à jour version 276, il n'est plus possible d'avoir une entente par produit où les clients ont une configuration différente. C'est-à-dire, une entente où un client pourrait avoir par exemple un prix net 1 mais un autre client aurait le prix net 2 ou bien des escomptes différentes entre client. Dorénavant, les clients doivent tous avoir le même escompte et prix net dans la même entente.";
                        msg += System.Environment.NewLine + System.Environment.NewLine;
                        msg += "Cette entente contient des configurations client différentes. Si vous le désirez, il est possible pour Rensatix de séparer en différentes ententes selon le nombre de configurations distinctes. Vous n'êtes pas obligé d'accepter mais si vous refusez l'opération et que vous effectuez une modification à l'entente, tous les clients seront mis à jour avec la même configuration. À noter que votre entente fonctionne toujours même si des clients possèdent des configurations différentes.";
                        msg += System.Environment.NewLine + System.Environment.NewLine;
                        msg += "Désirez-vous séparer l'entente selon le nombre de configurations distinctes ? Nombre de configurations distinctes : " + (ententeSeparer.Count + 1);
                        msg += System.Environment.NewLine + System.Environment.NewLine;
                        msg += "P.S. Les nouvelles ententes sont entièrement modifiables par la suite.";
                    }

                    // No leaves the data as it is and falls through to show the grid; Yes creates
                    // one new agreement per representative and moves the matching customers into
                    // it.
                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        this.Cursor = Cursors.AppStarting;
                        // Categories and products are read once from the original agreement,
                        // before the loop, and copied unchanged into each new agreement; the
                        // original keeps its own copies.
                        List<Entites.EntentePrixClient.Categorie> lstCategorieDefaut = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstCategoriesParEntente(commande, ententePrixClientEnCours.IdEntente, string.Empty);
                        List<Entites.EntentePrixClient.Produit> lstProduitDefaut = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstProduitsParEntente(commande, ententePrixClientEnCours.IdEntente);

                        // Suffix counter for the new names: an agreement named "Shop" splits into
                        // "Shop 02", "Shop 03" and so on; since " 0" is prefixed literally, cpt 10
                        // gives "Shop 010".
                        int cpt = 2;
                        foreach (Client ent_client in ententeSeparer)
                        {
                            // Creation d'une nouvelle entente selon la configuration d'un client.
                            Entites.EntentePrixClient entente = new Entites.EntentePrixClient(0);
                            entente.Nom = ententePrixClientEnCours.Nom + " 0" + cpt;
                            entente.Date = ententePrixClientEnCours.Date;
                            entente.ValideJusquau = ententePrixClientEnCours.ValideJusquau;
                            entente.EntenteExpire = ententePrixClientEnCours.EntenteExpire;
                            // Insert must come before the copies below, which build their rows
                            // from entente.IdEntente.
                            entente.Insert(commande);

                            // Copier les catégories par défaut dans l'entente.
                            foreach (Categorie c in lstCategorieDefaut)
                            {
                                Categorie ctgEnt = new Categorie(entente.IdEntente, c.IdCategorie, string.Empty);
                                ctgEnt.Escompte = c.Escompte;
                                ctgEnt.Escompte2 = c.Escompte2;
                                ctgEnt.Escompte3 = c.Escompte3;
                                ctgEnt.TypePrix = c.TypePrix;
                                ctgEnt.Insert(commande);
                            }

                            // Copier les prix spécials des produits par défaut dans l'entente.
                            foreach (Produit p in lstProduitDefaut)
                            {
                                Produit prodEnt = new Produit(entente.IdEntente, p.IdProduit);
                                prodEnt.PrixSpecial = p.PrixSpecial;
                                prodEnt.Insert(commande);
                            }

                            // Copier les configs client dans l'entente.
                            IList<Client> lstConfClient = clientsEntenteEnCours.FindAll(c =>
                                c.Escompte == ent_client.Escompte && c.Escompte02 == ent_client.Escompte02 &&
                                c.Escompte03 == ent_client.Escompte03 && c.TypePrix == ent_client.TypePrix);

                            foreach (Client client in lstConfClient)
                            {
                                Client clt = new Client(entente.IdEntente, client.IdClient);
                                clt.Escompte = client.Escompte;
                                clt.Escompte02 = client.Escompte02;
                                clt.Escompte03 = client.Escompte03;
                                clt.TypePrix = client.TypePrix;
                                clt.Insert(commande);

                                // Supprimer la config client de l'entente par défaut.
                                client.Delete(commande);
                            }

                            cpt++;
                        }

                        // The loaded agreement no longer matches the database, so the screen is
                        // emptied and the method returns before showing the special-price column.
                        ViderEntentePrixProduit();
                        this.Cursor = Cursors.Default;
                        return false;
                    }
                }
            }
            #endregion

            // Reached when all customers share one configuration or the user declined the split.
            ColPrixSpecial.Visible = true;
            dgvClientsEntenteProduit.ClearSelection();
            return true;
        }

        /// <summary>
        /// Refills the product grid from produitsEntenteEnCours, reloading it first with the
        /// application parameters when loadFromDB is true; with false the command is not used.
        /// </summary>
        private void RemplirTblProduit(MySqlCommand commande, bool loadFromDB)
        {
            dgvProduits.Rows.Clear();

            if (loadFromDB)
            {
                produitsEntenteEnCours = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstProduitsParEntentePourAffichage(commande, ententePrixClientEnCours.IdEntente, Singleton.GetInstance.Parametre);
            }

            if (produitsEntenteEnCours.Count > 0)
            {
                dgvProduits.Rows.Add(produitsEntenteEnCours.Count);

                // Relies on row i matching produitsEntenteEnCours[i]: each category cell's tooltip
                // gets that product's category name in the interface language.
                for (int i = 0; i < dgvProduits.Rows.Count; i++)
                {
                    dgvProduits.Rows[i].Cells["ColCategorieProduit"].ToolTipText = Langue.IsAnglais() ? produitsEntenteEnCours[i].CategorieAn : produitsEntenteEnCours[i].CategorieFr;
                }
            }

            dgvProduits.ClearSelection();
        }

        /// <summary>
        /// Only a reload from the database applies the manufacturer choice; with loadFromDB false
        /// the current category list is redisplayed as it is.
        /// </summary>
        private void RemplirTblCategorie(MySqlCommand commande, bool loadFromDB)
        {
            dgvCategories.Rows.Clear();

            if (loadFromDB)
            {
                string fab = string.Empty;
                // Index 0 means no manufacturer filter and passes an empty string; after
                // cmbFabricant is cleared its index is -1, which also passes an empty string.
                if (cmbFabricant.SelectedIndex > 0)
                    fab = (string)cmbFabricant.SelectedItem;

                categoriesEntenteEnCours = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstCategoriesPourAffichage(commande, ententePrixClientEnCours.IdEntente, fab);
            }

            if (categoriesEntenteEnCours.Count > 0)
                dgvCategories.Rows.Add(categoriesEntenteEnCours.Count);

            dgvCategories.ClearSelection();
        }

        /// <summary>
        /// Reloads all customers of the agreement, keeps those matching every word of the filter
        /// box and refills the grid from that subset.
        /// </summary>
        void FiltrerClient()
        {
            if (ententePrixClientEnCours == null) return;
            this.Cursor = Cursors.AppStarting;

            using (Connexion cnn = new Connexion(true))
            {
                cnn.MySqlCommande.Connection.Open();
                List<Entites.EntentePrixClient.Client> lstClients = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstClientsParEntentePourFiltre(cnn.MySqlCommande, ententePrixClientEnCours.IdEntente);
                // The connection stays open for the fill below, since a split accepted there still
                // needs the database.

                string[] s = txtFiltreClient.Text.Trim().Split(' ');
                // Each word must match at least one field (AND across words, OR across fields):
                // the first word filters the fresh list, each later one narrows the previous
                // result. For "Laval 12", customers containing "Laval" are kept, then those with
                // "12" in a field or a number starting with it. Contains and StartsWith are
                // case-sensitive; Province and BanniereRegion are upper-cased first, so they match
                // only upper-case words. An empty box yields one empty word, which every field
                // contains, so all customers stay.
                for (int i = 0; i < s.Length; i++)
                {
                    string filtre = s[i];
                    if (i == 0)
                    {
                        clientsEntenteEnCours = lstClients.FindAll(c => c.NomClient.Contains(filtre) || c.NumeroClient.StartsWith(filtre) || c.CleTri.Contains(filtre) || c.Adresse.Contains(filtre) || c.Ville.Contains(filtre) || c.CodePostal.StartsWith(filtre) || c.Province.ToUpper().Contains(filtre) || c.BanniereRegion.ToUpper().Contains(filtre));
                    }
                    else
                    {
                        clientsEntenteEnCours = clientsEntenteEnCours.FindAll(c => c.NomClient.Contains(filtre) || c.NumeroClient.StartsWith(filtre) || c.CleTri.Contains(filtre) || c.Adresse.Contains(filtre) || c.Ville.Contains(filtre) || c.CodePostal.StartsWith(filtre) || c.Province.ToUpper().Contains(filtre) || c.BanniereRegion.ToUpper().Contains(filtre));
                    }
                }
                // The return value is not checked; if a split was accepted here, the form is
                // emptied and ententePrixClientEnCours is null afterwards.
                RemplirTblClient(cnn.MySqlCommande, false);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same word-by-word scheme as FiltrerClient, except that Numero must start with a word
        /// while descriptions, categories and supplier must contain it.
        /// </summary>
        void FiltrerProduit()
        {
            if (ententePrixClientEnCours == null) return;
            this.Cursor = Cursors.AppStarting;
            using (Connexion cnn = new Connexion(true))
            {
                cnn.MySqlCommande.Connection.Open();
                List<Entites.EntentePrixClient.Produit> lstProduits = Singleton.GetInstance.GetDatabase2.GetEntentePrixClient.GetLstProduitsParEntentePourFiltre(cnn.MySqlCommande, ententePrixClientEnCours.IdEntente, Singleton.GetInstance.Parametre);
                // The connection can be closed before filling because RemplirTblProduit with
                // loadFromDB false doesn't touch the database.
                cnn.MySqlCommande.Connection.Close();

                string[] s = txtProduitFiltre.Text.Trim().Split(' ');
                for (int i = 0; i < s.Length; i++)
                {
                    string filtre = s[i];
                    if (i == 0)
                    {
                        produitsEntenteEnCours = lstProduits.FindAll(p => p.Numero.StartsWith(filtre) || p.DescriptionFr.Contains(filtre) || p.DescriptionAn.Contains(filtre) || p.CategorieFr.Contains(filtre) || p.CategorieAn.Contains(filtre) || p.Fournisseur.Contains(filtre));
                    }
                    else
                    {
                        produitsEntenteEnCours = produitsEntenteEnCours.FindAll(p => p.Numero.StartsWith(filtre) || p.DescriptionFr.Contains(filtre) || p.DescriptionAn.Contains(filtre) || p.CategorieFr.Contains(filtre) || p.CategorieAn.Contains(filtre) || p.Fournisseur.Contains(filtre));
                    }
                }
                RemplirTblProduit(cnn.MySqlCommande, false);
            }
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Timer

        /// <summary>
        /// One field serves both the client and the product callbacks; each callback disposes it
        /// before filtering.
        /// </summary>
        private System.Threading.Timer timer = null;


        /// <summary>
        /// Does nothing when no timer exists; setting the field to null keeps a second call from
        /// disposing the same timer again.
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
        /// Runs on a thread-pool thread when the timer fires; disposing first makes the timer fire
        /// only once, then the filter is handed to the UI thread.
        /// </summary>
        private void TimerElapsedClient(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReportClient();
        }

        private void CheckSyntaxAndReportClient()
        {
            // Invoke needs a window handle, so a disposed form or one without a handle skips the
            // filter; Invoke blocks the timer thread until FiltrerClient finishes on the UI
            // thread.
            if (this.IsDisposed || !this.IsHandleCreated) return;
            this.Invoke((Action)(() =>
            {
                FiltrerClient();
            }));
        }

        /// <summary>
        /// Product counterpart of TimerElapsedClient: it disposes the shared timer, then hands
        /// FiltrerProduit to the UI thread.
        /// </summary>
        private void TimerElapsedProduit(object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReportProduit();
        }

        private void CheckSyntaxAndReportProduit()
        {
            // Same handle check as the client version, since Invoke would fail without a handle;
            // the calling thread waits until FiltrerProduit returns.
            if (this.IsDisposed || !this.IsHandleCreated) return;
            this.Invoke((Action)(() =>
            {
                FiltrerProduit();
            }));
        }

        #endregion
    }
}
