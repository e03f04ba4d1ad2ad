/*
 * Lets the user narrow a schedule shown in another form by supplier, client, salesperson,
 * installer type, and whether canceled or postponed dates appear. Each instance is tied to one
 * schedule form, either the weekly one or the other one, through whichever constructor built it.
 * Each control handler writes its filter value onto that form and calls its Rafraichir to reload
 * the table. Supplier, client and salesperson each work the same way: typing then leaving the box,
 * picking in a search dialog, or pressing F1 all end in the box's Validating handler, and the
 * remove button clears that filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmFiltrerHoraire : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Only the field passed to the constructor is set, so the other stays null. Every handler
        /// tests the weekly form first and reaches the other form only through an else-if.
        /// </summary>
        frmHoraireHebdomadaire frmHoraireHebdo;
        frmHoraire frmHoraire;

        /// <summary>
        /// InitializeComponent must run first, because ChargerTraduction overwrites the French
        /// texts it sets and Chargement binds controls it creates.
        /// </summary>
        public frmFiltrerHoraire(frmHoraireHebdomadaire frm)
        {
            InitializeComponent();
            this.frmHoraireHebdo = frm;

            ChargerTraduction();
            Chargement();
        } 
        
        public frmFiltrerHoraire(frmHoraire frm)
        {
            InitializeComponent();
            this.frmHoraire = frm;

            ChargerTraduction();
            Chargement();
        }

        #region Methodes

        /// <summary>
        /// Fills the installer-type list. It needs no filter state, since every item starts
        /// unchecked and the target form's type list starts out as it was given.
        /// </summary>
        private void Chargement()
        {
            //Chargement des evenements des controles            
            EvenementControle evenementControle = new EvenementControle(this);
            evenementControle.ActiverEntree(txtFs, txtClient, txtVendeur); // Activer le listener 

            // Only types of the FournisseurService kind are loaded. They are then ordered by the
            // description in the current language, so the list reads alphabetically in English or
            // French.
            var lst = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.FournisseurService, null, null, true);
            lst = lst.OrderBy(t => Langue.IsAnglais() ? t.DescriptionAn : t.DescriptionFr).ToList();
            // The display and value member names are set before DataSource, so the list binds once
            // with the right members. Items are shown through the property named Description, even
            // though the sort used DescriptionAn or DescriptionFr.
            chkTypeInstallateur.DisplayMember = "Description";
            chkTypeInstallateur.ValueMember = "Id";
            chkTypeInstallateur.DataSource = lst;
        }

        /// <summary>
        /// Only English is handled. In any other language the French texts set by the designer stay
        /// in place.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Filter schedule";
                label1.Text = "Service provider";
                label2.Text = "Installer Type";
                label3.Text = "Customer";
                label4.Text = "Salesperson";
                chkAfficherAnnule.Text = "Show canceled or postponed dates";
            }
        }
        #endregion

        #region Evenements

        //Permet de gerer la case X en haut a droite, sinon l'application est detruite et on ne peut plus ouvrir d'autre fenetre.
        private void frmFiltrerHoraire_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding keeps this instance alive. Its text boxes, labels
            // and checks still hold the current filters when the form is shown again.
            e.Cancel = true;
            Hide();
        }

        /// <summary>
        /// The CancelEventArgs is never read and Validating is never cancelled. This lets the
        /// search button and its F1 shortcut call this handler with null arguments. Three outcomes
        /// are possible: a blank box clears the supplier filter, an unknown number clears it and
        /// flags the box, and a known supplier becomes the filter.
        /// </summary>
        private void txtFs_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFs.Text))
            {
                lblFS.ResetText();
                // The reset and reload happen only when a supplier id above 0 was active. Leaving
                // an empty box again therefore does not reload the schedule.
                if (frmHoraireHebdo != null && frmHoraireHebdo.IdFournEnCours > 0)
                {
                    frmHoraireHebdo.IdFournEnCours = 0;
                    frmHoraireHebdo.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
                }
                else if (frmHoraire != null && frmHoraire.IdFournEnCours > 0)
                {
                    frmHoraire.IdFournEnCours = 0;
                    frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
                }
            }
            else
            {
                // The lookup uses the trimmed text, so " 123 " and "123" find the same supplier.
                // CharacterCasing.Upper has already made the text upper case.
                Fournisseur s = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFs.Text.Trim(), null, null, 0, null, null);

                if (s == null)
                {
                    lblFS.ResetText();

                    if (frmHoraireHebdo != null && frmHoraireHebdo.IdFournEnCours > 0)
                    {
                        frmHoraireHebdo.IdFournEnCours = 0;
                        frmHoraireHebdo.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
                    }
                    else if (frmHoraire != null && frmHoraire.IdFournEnCours > 0)
                    {
                        frmHoraire.IdFournEnCours = 0;
                        frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
                    }

                    // The text is selected so the user can retype it at once. The warning
                    // background set here lasts until txtFs_TextChanged puts SystemColors.Window
                    // back on the next edit.
                    txtFs.Focus();
                    txtFs.SelectAll();
                    txtFs.BackColor = Util.GetCouleurTextbox;
                }
                else
                {
                    // When the found supplier is already the active filter, the method returns
                    // before touching the text or reloading. For example, with supplier 12 active,
                    // tabbing out again with its number does nothing.
                    if (frmHoraireHebdo != null && s.IdFournisseur == frmHoraireHebdo.IdFournEnCours) return;
                    if (frmHoraire != null && s.IdFournisseur == frmHoraire.IdFournEnCours) return;

                    // The box is rewritten with the stored number, which fires TextChanged and
                    // clears any warning color. The label shows NomAffichage when it is not blank,
                    // and Nom otherwise.
                    txtFs.Text = s.Numero;
                    lblFS.Text = !string.IsNullOrWhiteSpace(s.NomAffichage) ? s.NomAffichage : s.Nom;

                    if (frmHoraireHebdo != null)
                    {
                        frmHoraireHebdo.IdFournEnCours = s.IdFournisseur;
                        frmHoraireHebdo.Rafraichir(); //Recharger pour rafraichir le tableau et afficher le filtre.
                    }
                    else if (frmHoraire != null)
                    {
                        frmHoraire.IdFournEnCours = s.IdFournisseur;
                        frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau et afficher le filtre.
                    }
                }
            }
        }

        /// <summary>
        /// Only the first selected supplier is used. A null entry leaves the box empty, so the
        /// Validating call below takes the blank path and removes the supplier filter.
        /// </summary>
        private void btnRechercherFourn_Click(object sender, EventArgs e)
        {
            frmRechercheFournService2 frmRechercheFournService = new frmRechercheFournService2(false, DateTime.Now, false, frmRechercheFournService2.AppelerPar.autre, true, false);

            frmRechercheFournService.ShowDialog();

            if (frmRechercheFournService.LstFournSelectionne != null && frmRechercheFournService.LstFournSelectionne.Count > 0)
            {
                Fournisseur s = frmRechercheFournService.LstFournSelectionne[0];
                txtFs.Text = s != null ? s.Numero : string.Empty;
                txtFs_Validating(null, null);
            }
        }

        private void txtFs_TextChanged(object sender, EventArgs e)
        {
            txtFs.BackColor = SystemColors.Window;
        }

        private void txtFs_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnRechercherFourn_Click(null, null); //Touche F1 raccourci pour rechercher un fournisseur.
        }

        /// <summary>
        /// Clearing the box here does not raise Validating, so the filter is reset directly. When
        /// the box is left later, Validating sees a blank box with id 0 and does nothing.
        /// </summary>
        private void btnRetirerFs_Click(object sender, EventArgs e)
        {
            txtFs.ResetText();
            lblFS.ResetText();

            if (frmHoraireHebdo != null && frmHoraireHebdo.IdFournEnCours > 0)
            {
                frmHoraireHebdo.IdFournEnCours = 0;
                frmHoraireHebdo.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
            }
            else if (frmHoraire != null && frmHoraire.IdFournEnCours > 0)
            {
                frmHoraire.IdFournEnCours = 0;
                frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
            }
        }

        /// <summary>
        /// Mirrors txtFs_Validating, except for the key kept for each form. The weekly form stores
        /// the client by IdClientEnCours, where 0 means no filter. The other form stores it by
        /// NumeroClientEnCours, where an empty string means no filter.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                lblClient.ResetText();

                if (frmHoraireHebdo != null && frmHoraireHebdo.IdClientEnCours > 0)
                {
                    frmHoraireHebdo.IdClientEnCours = 0;
                    frmHoraireHebdo.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
                }
                else if (frmHoraire != null && !string.IsNullOrWhiteSpace(frmHoraire.NumeroClientEnCours))
                {
                    frmHoraire.NumeroClientEnCours = string.Empty;
                    frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
                }
            }
            else
            {
                // The trimmed text is looked up as a client number.
                Client c = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim(), null, null);

                if (c == null)
                {
                    lblClient.ResetText();

                    if (frmHoraireHebdo != null && frmHoraireHebdo.IdClientEnCours > 0)
                    {
                        frmHoraireHebdo.IdClientEnCours = 0;
                        frmHoraireHebdo.Rafraichir(); 
                    }
                    else if (frmHoraire != null && !string.IsNullOrWhiteSpace(frmHoraire.NumeroClientEnCours))
                    {
                        frmHoraire.NumeroClientEnCours = string.Empty;
                        frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
                    }

                  
                    txtClient.Focus();
                    txtClient.SelectAll();
                    txtClient.BackColor = Util.GetCouleurTextbox;
                }
                else
                {
                    if (frmHoraireHebdo != null && c.IdClient == frmHoraireHebdo.IdClientEnCours) return;
                    // For the non-weekly form, the comparison is on the client number, not the id,
                    // because that form keeps the number. Unlike the supplier and salesperson
                    // boxes, the text box keeps what was typed.
                    if (frmHoraire != null && c.Numero == frmHoraire.NumeroClientEnCours) return;

                    // A company shows only Nom. Any other client type shows Prenom and Nom joined
                    // by one space.
                    if (c.TypeDeClient == Client.TypeClient.compagnie) lblClient.Text = c.Nom;
                    else lblClient.Text = c.Prenom + " " + c.Nom;

                    if (frmHoraireHebdo != null)
                    {
                        frmHoraireHebdo.IdClientEnCours = c.IdClient;
                        frmHoraireHebdo.Rafraichir(); //Recharger pour rafraichir le tableau.
                    }
                    else if (frmHoraire != null)
                    {
                        frmHoraire.NumeroClientEnCours = c.Numero;
                        frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau.
                    }
                }             
            }
        }

        /// <summary>
        /// A client is applied only when the dialog exposes ClientSelectionne after it closes. Its
        /// number is then put in the box and passed through the same validation as typed input.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient frmRechercheClient = new frmRechercheClient(false, true);

            frmRechercheClient.ShowDialog();

            if (frmRechercheClient.ClientSelectionne != null)
            {
                txtClient.Text = frmRechercheClient.ClientSelectionne.Numero;
                txtClient_Validating(null, null);
            }
        }

        private void txtClient_TextChanged(object sender, EventArgs e)
        {
            txtClient.BackColor = SystemColors.Window;
        }

        private void txtClient_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnRechercherClient_Click(null, null); //Touche F1 raccourci pour rechercher un client.
        }

        private void btnRetirerClient_Click(object sender, EventArgs e)
        {
            txtClient.ResetText();
            lblClient.ResetText();

            if (frmHoraireHebdo != null && frmHoraireHebdo.IdClientEnCours > 0)
            {
                frmHoraireHebdo.IdClientEnCours = 0;
                frmHoraireHebdo.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
            }
            else if (frmHoraire != null && !string.IsNullOrWhiteSpace(frmHoraire.NumeroClientEnCours))
            {
                frmHoraire.NumeroClientEnCours = string.Empty;
                frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
            }
        }

        /// <summary>
        /// Works like the supplier version, with the filter keyed by the user's Id on both forms,
        /// where 0 means no filter.
        /// </summary>
        private void txtVendeur_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtVendeur.Text))
            {
                lblVendeur.ResetText();

                if (frmHoraireHebdo != null && frmHoraireHebdo.IdVendeurEnCours > 0)
                {
                    frmHoraireHebdo.IdVendeurEnCours = 0;
                    frmHoraireHebdo.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
                }
                else if (frmHoraire != null && frmHoraire.IdVendeurEnCours > 0)
                {
                    frmHoraire.IdVendeurEnCours = 0;
                    frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
                }
            }
            else
            {
                // The trimmed text goes to GetUsagerIndetermine. A null result takes the
                // unknown-user path.
                Usager u = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text.Trim(), null, null);

                if (u == null)
                {
                    lblVendeur.ResetText();

                    if (frmHoraireHebdo != null && frmHoraireHebdo.IdVendeurEnCours > 0)
                    {
                        frmHoraireHebdo.IdVendeurEnCours = 0;
                        frmHoraireHebdo.Rafraichir();
                    }
                    else if (frmHoraire != null && frmHoraire.IdVendeurEnCours > 0)
                    {
                        frmHoraire.IdVendeurEnCours = 0;
                        frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
                    }

                    txtVendeur.Focus();
                    txtVendeur.SelectAll();
                    txtVendeur.BackColor = Util.GetCouleurTextbox;
                }
                else
                {
                    if (frmHoraireHebdo != null && u.Id == frmHoraireHebdo.IdVendeurEnCours) return;
                    if (frmHoraire != null && u.Id == frmHoraire.IdVendeurEnCours) return;

                    // The box is rewritten with NomUsager, and the label shows Prenom and Nom
                    // joined by one space.
                    txtVendeur.Text = u.NomUsager;
                    lblVendeur.Text = u.Prenom + " " + u.Nom;

                    if (frmHoraireHebdo != null)
                    {
                        frmHoraireHebdo.IdVendeurEnCours = u.Id;
                        frmHoraireHebdo.Rafraichir(); //Recharger pour rafraichir le tableau.
                    }
                    else if (frmHoraire != null)
                    {
                        frmHoraire.IdVendeurEnCours = u.Id;
                        frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau.
                    }
                }
            }
        }

        /// <summary>
        /// The chosen user's NomUsager is placed in the box. The Validating call then looks the
        /// user up again from that text.
        /// </summary>
        private void btnRechercherVendeur_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frmRechercheUsagers = new frmRechercheUsagers(false);

            frmRechercheUsagers.ShowDialog();

            if (frmRechercheUsagers.usagerSelectionne != null)
            {
                txtVendeur.Text = frmRechercheUsagers.usagerSelectionne.NomUsager;
                txtVendeur_Validating(null, null);
            }
        }

        private void txtVendeur_TextChanged(object sender, EventArgs e)
        {
            txtVendeur.BackColor = SystemColors.Window;
        }

        private void txtVendeur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnRechercherVendeur_Click(null, null); //Touche F1 raccourci pour rechercher un vendeur.
        }

        private void btnRetirerVendeur_Click(object sender, EventArgs e)
        {
            txtVendeur.ResetText();
            lblVendeur.ResetText();

            if (frmHoraireHebdo != null && frmHoraireHebdo.IdVendeurEnCours > 0)
            {
                frmHoraireHebdo.IdVendeurEnCours = 0;
                frmHoraireHebdo.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
            }
            else if (frmHoraire != null && frmHoraire.IdVendeurEnCours > 0)
            {
                frmHoraire.IdVendeurEnCours = 0;
                frmHoraire.Rafraichir(); //Recharger pour rafraichir le tableau et enlever le filtre.
            }

        }

        /// <summary>
        /// Every change copies the checkbox state to AfficherAnnule and reloads at once, with no
        /// comparison to the previous value.
        /// </summary>
        private void chkAfficherAnnule_CheckedChanged(object sender, EventArgs e)
        {
            if (frmHoraireHebdo != null)
            {
                frmHoraireHebdo.AfficherAnnule = chkAfficherAnnule.Checked;
                frmHoraireHebdo.Rafraichir();
            }
            else if (frmHoraire != null)
            {
                frmHoraire.AfficherAnnule = chkAfficherAnnule.Checked;
                frmHoraire.Rafraichir();
            }
        }

        /// <summary>
        /// ItemCheck is raised before the checked state changes. The handler therefore reads
        /// e.NewValue rather than the list's checked items.
        /// </summary>
        private void chkTypeInstallateur_ItemCheck(object sender, ItemCheckEventArgs e)
        {          
            // The bound items are the TypeEntite objects from the list loaded in Chargement, so
            // each can be cast back directly.
            TypeEntite type = (TypeEntite)chkTypeInstallateur.Items[e.Index];

            if (frmHoraireHebdo != null)
            {
                // The target form's list is created on first use, so a null list is never
                // dereferenced.
                if (frmHoraireHebdo.LstTypesInstallateur == null)
                    frmHoraireHebdo.LstTypesInstallateur = new List<TypeEntite>();

                // Membership is matched by Id, not by reference. Checking a type already present
                // adds no duplicate, and unchecking removes every entry with that Id. A NewValue
                // of Indeterminate changes nothing, but the form still reloads.
                if (e.NewValue == CheckState.Checked && !frmHoraireHebdo.LstTypesInstallateur.Exists(t => t.Id == type.Id))
                    frmHoraireHebdo.LstTypesInstallateur.Add(type);
                else if (e.NewValue == CheckState.Unchecked) frmHoraireHebdo.LstTypesInstallateur.RemoveAll(t => t.Id == type.Id);

                frmHoraireHebdo.Rafraichir();
            }
            else if(frmHoraire != null)
            {
                if (frmHoraire.LstTypesInstallateur == null)
                    frmHoraire.LstTypesInstallateur = new List<TypeEntite>();

                if (e.NewValue == CheckState.Checked && !frmHoraire.LstTypesInstallateur.Exists(t => t.Id == type.Id))
                    frmHoraire.LstTypesInstallateur.Add(type);
                else if (e.NewValue == CheckState.Unchecked) frmHoraire.LstTypesInstallateur.RemoveAll(t => t.Id == type.Id);

                frmHoraire.Rafraichir();
            }
        }
        #endregion
    }
}
