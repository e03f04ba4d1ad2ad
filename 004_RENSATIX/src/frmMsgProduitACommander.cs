/*
 * Lets the user decide how to act on a grouped selection of products to order or to transfer:
 * cancel, open one combined document, or open one document per group. The constructor used fixes
 * the mode (commande or transfert), which drives both the captions set by ChargerTraduction and
 * Chargement and the branch each button handler takes. Order paths read transaction details and
 * demand comments over one opened connection, build a CommandeFournisseur and open
 * frmBonDeCommande; transfer paths turn each line into a VmTransfert row and open frmLivraison2.
 * Every child form gets the stored MDI parent, and both action buttons close this dialog once
 * their forms are shown.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmMsgProduitACommander : QRibbonForm
    {
        #region Variables

        /// <summary>
        /// Order groups keyed by a string; set only by the order constructor and read only when
        /// appelePar is commande.
        /// </summary>
        IEnumerable<IGrouping<string, ProduitACommander>> lstSelectionne = null;
        /// <summary>
        /// Transfer groups keyed by an int; set only by the transfer constructor and read only when
        /// appelePar is transfert.
        /// </summary>
        IEnumerable<IGrouping<int, ProduitATransferer.Detail>> lstTransfertSelectionne = null;
        /// <summary>
        /// Becomes MdiParent of every order or transfer form opened from here.
        /// </summary>
        System.Windows.Forms.Form mdiParent = null;
        public enum AppelePar { commande, transfert }
        /// <summary>
        /// Must be set before ChargerTraduction runs, since it picks the captions and the branch
        /// taken in each click handler.
        /// </summary>
        AppelePar appelePar;
        /// <summary>
        /// Only the order constructor can make this true; Chargement then switches the captions to
        /// single-document wording.
        /// </summary>
        bool provientMemeBV = false;
        #endregion

        #region Constructeur

        public frmMsgProduitACommander(IEnumerable<IGrouping<string, ProduitACommander>> lstSelectionne, System.Windows.Forms.Form mdiParent, bool provientDuMemeBV = false)
        {
            InitializeComponent();
            appelePar = AppelePar.commande;
            provientMemeBV = provientDuMemeBV;

            // appelePar and provientMemeBV are assigned first because both caption methods read
            // them; the selection can be stored afterwards since neither method uses it.
            ChargerTraduction();
            Chargement();

            this.lstSelectionne = lstSelectionne;
            this.mdiParent = mdiParent;
        }

        public frmMsgProduitACommander(IEnumerable<IGrouping<int, ProduitATransferer.Detail>> lstSelectionne, System.Windows.Forms.Form mdiParent)
        {
            InitializeComponent();

            // provientMemeBV stays false here, so Chargement leaves the transfer captions
            // unchanged.
            this.appelePar = AppelePar.transfert;
            ChargerTraduction();
            Chargement();

            this.lstTransfertSelectionne = lstSelectionne;
            this.mdiParent = mdiParent;
        }
        #endregion

        /// <summary>
        /// In English every caption is replaced; in French, order mode keeps the designer texts and
        /// transfer mode replaces only the two action buttons, keeping the designer label.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                label1.Text = "The selected products do not all belong to the same purchase agreement. What do you want to do?";
                btnAnnuler.Text = "Cancel";

                if (appelePar == AppelePar.commande)
                {
                    btnCommandeStock.Text = "Start a store purchase order";
                    btnCommandeBv.Text = "Start a purchase order for each P.A.";
                }
                else if (appelePar == AppelePar.transfert)
                {
                    btnCommandeStock.Text = "Start a global transfer";
                    btnCommandeBv.Text = "Start a transfer for each P.A.";
                }
            }
            else
            {
                if (appelePar == AppelePar.transfert)
                {
                    btnCommandeStock.Text = "Démarrer un transfert magasin";
                    btnCommandeBv.Text = "Démarrer un transfert pour chaque bon de vente";
                }
            }
        }

        /// <summary>
        /// Runs after ChargerTraduction so these texts win; the French text is set first and
        /// overwritten when the language is English.
        /// </summary>
        private void Chargement()
        {
            if (provientMemeBV)
            {
                btnCommandeBv.Text = "Démarrer une commande pour le bon de vente";
                if (Langue.IsAnglais())
                    btnCommandeBv.Text = "Start a purchase order for the P.A.";

                label1.Text = "Que désirez-vous faire?";
                if (Langue.IsAnglais())
                    label1.Text = "What do you want to do?";
            }
        }

        /// <summary>
        /// Needs at least one product: the first one alone supplies the transaction (its Reference
        /// converted to int, which throws if not numeric) and the demand whose comment is copied.
        /// </summary>
        private void CreerBonDeCommande(List<ProduitACommander> lstProduitAComm)
        {
            List<RENSATIX.Entites.Transaction.Detail> lstDtlTransac = null;
            CommandeFournisseur cmdFourn = null;

            // One connection serves every lookup and is closed before the form opens.
            using (Connexion helper = new Connexion(true))
            {
                helper.MySqlCommande.Connection.Open();

                Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(helper.MySqlCommande, Convert.ToInt32(lstProduitAComm[0].Reference));
                string comm = string.Empty;

                var demande = Singleton.GetInstance.GetDatabase2.GetProduitACommander.GetDemande(helper.MySqlCommande, lstProduitAComm[0].IdDemande);
                if (demande != null)
                    comm = demande.Commentaire;

                Entites.Parametre.Comptabilite comptab = new Entites.Parametre.Comptabilite(helper.MySqlCommande, null, null);
                cmdFourn = new CommandeFournisseur()
                {
                    Date = DateTime.Now,
                    IdGrTaxes = Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut,
                    IdTransaction = transac.IdTransaction,
                    ReferenceRensatix = transac.Reference,
                    Commentaire = comm,
                    IdDevise = comptab.IdDeviseDefaut
                };

                // A configured order branch above zero wins; with 0, for example, the
                // transaction's own branch is used.
                if (Singleton.GetInstance.Parametre.IdSuccursaleCommande > 0)
                    cmdFourn.IdSuccursale = Singleton.GetInstance.Parametre.IdSuccursaleCommande;
                else
                    cmdFourn.IdSuccursale = transac.IdSuccursale;

                
                lstDtlTransac = new List<Entites.Transaction.Detail>();
                // Fetches one transaction detail per product, in list order, by its
                // IdLigneTransaction.
                lstProduitAComm.ForEach(p => lstDtlTransac.Add(Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(helper.MySqlCommande, p.IdLigneTransaction)));

                helper.MySqlCommande.Connection.Close();
            }

            // externe marks an order tied to the transaction set on cmdFourn above.
            frmBonDeCommande frm = new frmBonDeCommande(cmdFourn, frmBonDeCommande.Provenance.externe, lstDtlTransac);
            frm.MdiParent = mdiParent;
            frm.Show();
        }

        /// <summary>
        /// Each line is read through GetDatabase, without the shared connection used for orders.
        /// </summary>
        private void CreerTransfert(List<ProduitATransferer.Detail> lstProduitATransferer)
        {
            List<VmTransfert> lstVmTransf = new List<VmTransfert>();
            foreach (var transfert in lstProduitATransferer)
            {
                var dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(transfert.IdLigneTransaction);
                // A line with no unit looks for measure id 0; when no measure matches, the unit
                // code becomes empty.
                Mesure mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == (dtlTransac.IdUniteMesure.HasValue ? dtlTransac.IdUniteMesure.Value : 0));

                VmTransfert prdt = new VmTransfert(
                0,
                dtlTransac.IdLigneTransaction,
                dtlTransac.Ligne,
                transfert.Produit,
                transfert.Description,
                transfert.SuccursalePriorite,
                transfert.SuccursaleCible,
                dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : decimal.Zero ,
                transfert.IdSuccursaleDepart,
                transfert.IdSuccursaleCible,
                decimal.Zero,
                mesure != null ? mesure.Code : string.Empty,
                Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(dtlTransac.IdTransaction),
                VmTransfert.TypeLigne.entete
                );

                // The quantity to transfer comes from the selection, not from the sold quantity
                // passed to the constructor.
                prdt.QteATransferer = transfert.Quantite;

                lstVmTransf.Add(prdt);
            }

            // Rows are sorted by line number; the transaction and both branches come from the
            // first item only.
            frmLivraison2 frm = new frmLivraison2(lstProduitATransferer[0].IdTransaction, lstVmTransf.OrderBy(t => t.Ligne).ToList(), frmLivraison2.AppelePar.transfertBv, null, lstProduitATransferer[0].IdSuccursaleDepart, lstProduitATransferer[0].IdSuccursaleCible);
            frm.MdiParent = mdiParent;
            frm.Show();
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnCommandeBv_Click(object sender, EventArgs e)
        {
            // Builds one document per group, each opening its own form.
            if (appelePar == AppelePar.commande)
            {
                foreach (var item in lstSelectionne)
                {
                    CreerBonDeCommande(item.ToList());
                }
            }
            else if(appelePar == AppelePar.transfert)
            {
                foreach (var item in lstTransfertSelectionne)
                {
                    CreerTransfert(item.ToList());
                }
            }

            // Runs after the child forms are shown, in either mode.
            Close();
        }

        private void btnCommandeStock_Click(object sender, EventArgs e)
        {
            // Combines every group into one order: details from all groups go into one list and
            // the demand comments are concatenated.
            if (appelePar == AppelePar.commande)
            {
                CommandeFournisseur cmdFourn = null;
                List<RENSATIX.Entites.Transaction.Detail> lstDtlTransac = null;

                using (Connexion helper = new Connexion(true))
                {
                    helper.MySqlCommande.Connection.Open();

                    string comm = string.Empty;
                    lstDtlTransac = new List<Entites.Transaction.Detail>();
                    foreach (var produitGroup in lstSelectionne)
                    {
                        foreach (var item in produitGroup.ToList())
                        {
                            lstDtlTransac.Add(Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(helper.MySqlCommande, item.IdLigneTransaction));
                        }
                        // A failure while reading a group's demand is swallowed, so that group
                        // simply adds no comment.
                        try
                        {
                            var demande = Singleton.GetInstance.GetDatabase2.GetProduitACommander.GetDemande(helper.MySqlCommande, produitGroup.First().IdDemande);

                            if (demande != null)
                                comm += $" {demande.Commentaire}";
                        }
                        catch (Exception) { }
                    }

                    Entites.Parametre.Comptabilite comptab = new Entites.Parametre.Comptabilite(helper.MySqlCommande, null, null);
                    // Unlike CreerBonDeCommande, no transaction id or reference is set, since the
                    // details may come from several transactions.
                    cmdFourn = new CommandeFournisseur()
                    {
                        Date = DateTime.Now,
                        IdGrTaxes = Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut,
                        Commentaire = comm,
                        IdDevise = comptab.IdDeviseDefaut
                    };

                    // Falls back to the branch from Auth when no order branch above zero is
                    // configured.
                    if (Singleton.GetInstance.Parametre.IdSuccursaleCommande > 0)
                        cmdFourn.IdSuccursale = Singleton.GetInstance.Parametre.IdSuccursaleCommande;
                    else
                        cmdFourn.IdSuccursale = Auth.IdSuccursale;

                    helper.MySqlCommande.Connection.Close();
                }

                // interne marks the combined order, not tied to a single transaction.
                frmBonDeCommande frm = new frmBonDeCommande(cmdFourn, frmBonDeCommande.Provenance.interne, lstDtlTransac);
                frm.MdiParent = mdiParent;
                frm.Show();
            }
            else if(appelePar == AppelePar.transfert)
            {
                // Overwritten by each line, so the last line processed decides both branches; they
                // stay 0 if there are no lines.
                int idSrcCreation = 0;
                int idSuccCible = 0;

                List<VmTransfert> fromAllBv = new List<VmTransfert>();
                foreach (var transfertGroup in lstTransfertSelectionne)
                {
                    foreach (var transfert in transfertGroup.ToList())
                    {
                        var dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(transfert.IdLigneTransaction);
                        Mesure mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == (dtlTransac.IdUniteMesure.HasValue ? dtlTransac.IdUniteMesure.Value : 0));

                        VmTransfert prdt = new VmTransfert(
                        0,
                        dtlTransac.IdLigneTransaction,
                        dtlTransac.Ligne,
                        transfert.Produit,
                        transfert.Description,
                        transfert.SuccursalePriorite,
                        transfert.SuccursaleCible,
                        dtlTransac.QteVendue.HasValue ? dtlTransac.QteVendue.Value : decimal.Zero,
                        transfert.IdSuccursaleDepart,
                        transfert.IdSuccursaleCible,
                        decimal.Zero,
                        mesure != null ? mesure.Code : string.Empty,
                        Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(dtlTransac.IdTransaction),
                        VmTransfert.TypeLigne.entete
                        );

                        prdt.QteATransferer = transfert.Quantite;

                        fromAllBv.Add(prdt);

                        idSrcCreation = transfert.IdSuccursaleDepart;
                        idSuccCible = transfert.IdSuccursaleCible;
                    }
                }

                // Transaction id 0 and transfertDirect open one transfer across all groups instead
                // of one per group.
                frmLivraison2 frm = new frmLivraison2(0, fromAllBv.OrderBy(t => t.Ligne).ToList(), frmLivraison2.AppelePar.transfertDirect, null, idSrcCreation, idSuccCible);
                frm.MdiParent = mdiParent;
                frm.Show();
            }

            // Closes the dialog in both modes after the form is shown.
            Close();
        }
    }
}
