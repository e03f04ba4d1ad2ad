/*
 * Shows the current order's supplier-side status on the order form, but only when a supplier or
 * internal catalogue module is active and the current supplier's catalogue is configured. The work
 * runs on a background task, and every change to the status label and text box is marshalled to
 * the UI thread with BeginInvoke. Both controls are hidden first and shown again only when a
 * distributor order record exists. The status text comes from the catalogue and is replaced by the
 * localized wording when it matches a known status. The overload that takes a MySqlCommand calls
 * the parameterless version.
 */
using Google.Cloud.Storage.V1;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CatalalogueProduitFournisseur;
using RENSATIX.Entites;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using static RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {
        private void LoadStatutCommande()
        {
            // Le chargement du statut commande peut prendre du temps, se fait en tâche de fond et n'affectera pas le responsive du formulaire
            Task.Run(() =>
			{
                // Hiding both controls first keeps them hidden whenever any check below fails, so
                // the status of a previously loaded order does not stay on screen.
                lblStatutCommande.BeginInvoke((Action)(() =>
                {
                    lblStatutCommande.Visible = false;
                    lblStatutCommande.Refresh();
                }));

                txtStatutCommande.BeginInvoke((Action)(() =>
                {
                    txtStatutCommande.Visible = false;
                    txtStatutCommande.Refresh();
                }));

                if ((Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif) && commandeEnCours != null && fournisseurEnCours != null)
                {
                    // Find returns null when no catalogue key matches the current supplier's Id.
                    CatalogueFournisseur cf = lstClesCatalogueFournisseur.Find(c => c.IdFournisseur == fournisseurEnCours.IdFournisseur);
                    if (Methodes.EstCatalogueConfigured(cf))
                    {
                        // This database lookup runs on the background thread. A null result means
                        // there is no distributor order, and the controls stay hidden.
                        Entites.CommandeFournisseur.CommandeDistributeur cd = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeDistributeurParId(commandeEnCours.Id);
                        if (cd != null)
                        {
                            lblStatutCommande.BeginInvoke((Action)(() =>
                            {
                                lblStatutCommande.Visible = true;
                                lblStatutCommande.Refresh();
                            }));

                            txtStatutCommande.BeginInvoke((Action)(() =>
                            {
                                // Unlike the database lookup, the catalogue status lookup below
                                // runs inside this delegate, on the UI thread.
                                string strStatutCommande = string.Empty;
                                txtStatutCommande.Visible = true;
                                txtStatutCommande.Refresh();

                                // Lumen-type suppliers get fixed text without a catalogue call.
                                if (CatalogueFournisseur.FournisseurLumen(cf.TypeFournisseur))
                                {
                                    strStatutCommande = Langue.IsAnglais() ? "SYNCHRONIZED ORDER" : "COMMANDE SYNCHRONISÉE";
                                }
                                else if (cf.TypeFournisseur == CatalogueFournisseur.FournisseurType.fenvevio)
                                {
                                    // A non-numeric distributor Id, such as "A12", is passed as 0.
                                    // The fenvevio supplier type receives NoCommande as its
                                    // reference, while the other types receive
                                    // ReferenceFournisseur.
                                    strStatutCommande = CatalogueProduit.GetStatutCommande(cf.TypeFournisseur, int.TryParse(cd.Id, out var numero) ? numero : 0, cf, Langue.IsAnglais(), commandeEnCours.NoCommande);
                                }
                                else
                                {
									strStatutCommande = CatalogueProduit.GetStatutCommande(cf.TypeFournisseur, int.TryParse(cd.Id, out var numeroCommande) ? numeroCommande : 0, cf, Langue.IsAnglais(), commandeEnCours.ReferenceFournisseur);
								}

                                Entites.CommandeFournisseur.StatutCommande? statutCommande = null;
                                if (!string.IsNullOrWhiteSpace(strStatutCommande))
                                {
                                    // A recognised description becomes the enum value and is
                                    // redisplayed in the current language. Unrecognised or blank
                                    // text is shown unchanged.
                                    statutCommande = Entites.CommandeFournisseur.GetStatutCommandeFournisseurParDescription(strStatutCommande);
                                    if (statutCommande != null)
                                    {
                                        strStatutCommande = Entites.CommandeFournisseur.TypeStatutCommandeToString((Entites.CommandeFournisseur.StatutCommande)statutCommande, Langue.IsAnglais());
                                    }
                                }
                                txtStatutCommande.Text = strStatutCommande;
                            }));
                        }
                    }
                }
            });
        }

        private void LoadStatutCommande(MySqlCommand commande)
        {
            LoadStatutCommande();
        }
    }
}
