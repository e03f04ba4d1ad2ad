/*
 * Builds and shows a sales report from the filters on the statistics form when the "produce" menu
 * item is activated. The handler first checks the inputs and turns the selected groups into
 * numbered levels. It then fills a report header and reads invoice lines from MySQL through
 * Dapper, re-reading them for the year before when a comparison is asked for. The rows are then
 * trimmed by the user's exclusions, team sales are split among the team members, and the list goes
 * to one of four report classes: comparison, summary, detailed or chart. That class is set up with
 * groups, page breaks, visible columns and sort order, then shown in a print window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using DevExpress.XtraReports.UI;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Rapports;
using RENSATIX.Rapports.Vente;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
   public partial class frmStatistiqueVente2 : QRibbonForm
   {
      /// <summary>
      /// Runs the whole report in one pass: validation, header, query, row filtering, team
      /// redistribution, then report layout. It returns early with a bilingual message box when a
      /// check fails. The checks run in a fixed order, so only the first problem found is reported.
      /// </summary>
      private void qProduire_MenuItemActivated(object sender, QMenuEventArgs e)
      {
         // A date editor left empty holds DateTime's default value (year 1, January 1), so that
         // date counts as "not selected".
         if (dtpDu.DateTime.Date == new DateTime(1, 1, 1).Date || dtpAu.DateTime.Date == new DateTime(1, 1, 1).Date)
         {
            string txt;
            if (Langue.IsAnglais())
               txt = "You must select a start date and an end date";
            else
               txt = "Vous devez sélectionner une date de début et une date de fin";
            MessageBox.Show(txt, "Attention");
            return;
         }
         else if (cmbCategorieDe.SelectedIndex <= 0 && cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0 && cmbCategorieA.SelectedIndex <= 0)
         {
            string txt;
            if (Langue.IsAnglais())
               txt = "You must select a category \"From\" \"To\"";
            else
               txt = "Vous devez sélectionner une catégorie « De » « À »";
            MessageBox.Show(txt, "Attention");
            return;
         }
         else if (string.IsNullOrWhiteSpace(txtProduitDe.Text) && !string.IsNullOrWhiteSpace(txtProduitA.Text) || 
             !string.IsNullOrWhiteSpace(txtProduitDe.Text) && string.IsNullOrWhiteSpace(txtProduitA.Text))
         {
            string txt;
            if (Langue.IsAnglais())
               txt = "You must select a product \"From\" \"To\"";
            else
               txt = "Vous devez sélectionner un produit « De » « À »";
            MessageBox.Show(txt, "Attention");
            return;
         }
         else if (rdnGraph.Checked && lstViewGroupSelectionne.Items.Count != 1)
         {
            string txt;
            if (Langue.IsAnglais())
               txt = "You must select exactly one group when you want to output a chart";
            else
               txt = "Vous devez sélectionner exactement un groupe lorsque vous voulez sortir un graphique";
            MessageBox.Show(txt, "Attention");
            return;
         }

         // The busy cursor is set back to Default only just before a report window opens.
         Cursor = Cursors.AppStarting;

         // Each selected list item's Tag holds a group id, looked up in lstGroups. The first item
         // gets the highest Niveau and the last gets 0. For example, three items get levels 2, 1,
         // 0, so ordering by Niveau later enables them from the last item to the first.
         List<Group> lstGps = new List<Group>();
         int niveau = lstViewGroupSelectionne.Items.Count - 1;
         foreach (ListViewItem item in lstViewGroupSelectionne.Items)
         {
            // The found Group object is changed in place, so its Niveau stays set on the shared
            // lstGroups entry.
            Group g = lstGroups.Find(gr => gr.IdGroup == (int)item.Tag);
            g.Niveau = niveau;
            lstGps.Add(g);
            niveau--;
         }

         #region Créatation d'objet pour les en-tête du rapport InvoiceReportHeader
         // The header only carries the text printed at the top of the report; the data filters are
         // built separately below.
         InfoCompagnie info = new InfoCompagnie();
         ReportHeader header = new ReportHeader();
         header.Company = info.Nom;
         // The branch name is printed only when more than one branch has statut set; with a single
         // active branch it would add nothing.
         if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
            header.Branch = cmbSuccursale.Text;
         header.FromDate = dtpDu.DateTime;
         header.ToDate = dtpAu.DateTime;
         header.PostalCode = txtCodePostal.Text.Trim();
         header.ProduitDe = txtProduitDe.Text.Trim();
         header.ProduitA = txtProduitA.Text.Trim();
         // Each combo's index 0 is the "all" entry, so a header field is filled only when a real
         // choice was made.
         if (cmbVendeur.SelectedIndex > 0)
            header.Salesperson = cmbVendeur.Text;
         if (cmbTypeVente.SelectedIndex > 0)
            header.SaleType = cmbTypeVente.Text;
         if (cmbCategorieA.SelectedIndex > 0)
            header.CategorieA = cmbCategorieA.Text;
         if (cmbCategorieDe.SelectedIndex > 0)
            header.CategorieDe = cmbCategorieDe.Text;
         if (cmbSuccursale.SelectedIndex > 0)
            header.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
         if (cmbProvince.SelectedIndex > 0)
            header.Province = cmbProvince.Text;
         if (cmbFormat.SelectedIndex > 0)
            header.Format = cmbFormat.Text;
         if (cmbBanniere.SelectedIndex > 0)
            header.Banniere = cmbBanniere.Text;
         if (cmbEmplacementPlancher.SelectedIndex > 0)
            header.EmplacementPlancher = cmbEmplacementPlancher.Text;
         if (cmbTypeVenteProduit.SelectedIndex > 0)
            header.TypeVenteProduit = cmbTypeVenteProduit.Text;
         if (cmbFabricant.SelectedIndex > 0)
            header.Fabricant = cmbFabricant.Text;
         if (cmbImportateur.SelectedIndex > 0)
            header.Importateur = cmbImportateur.Text;
         if (cmbPaysOrigine.SelectedIndex > 0)
            header.PaysOrigine = cmbPaysOrigine.Text;
         // Installation text is printed only for the two restricting radio choices; otherwise the
         // header field stays unset.
         if (rdnInstallationSeulement.Checked)
            header.Installation = Langue.IsAnglais() ? "Only installation" : "Installation seulement";
         else if (rdnSansInstallation.Checked)
            header.Installation = Langue.IsAnglais() ? "Without installation" : "Sans installation";

         // The customer number is resolved to a display name: company customers show Nom only,
         // individual customers show first name then Nom. An unknown number leaves the field
         // empty.
         if (!string.IsNullOrWhiteSpace(txtClient.Text))
         {
            Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
            if (client != null && client.TypeDeClient == Client.TypeClient.compagnie)
               header.Customer = client.Nom;
            else if (client != null && client.TypeDeClient == Client.TypeClient.particulier)
               header.Customer = client.Prenom + " " + client.Nom;
         }
         if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
         {
            Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
            if (fournisseur != null)
               header.Supplier = fournisseur.Nom;
         }
         // A project can be given by number or name. Once it is found, the header also shows its
         // door count, service-call count and its customer's display name, using the same
         // company/individual rule as above.
         if (!string.IsNullOrWhiteSpace(txtProjet.Text))
         {
            ProjetContracteur projet = Singleton.GetInstance.GetDatabase.GetProjet.GetProjetParNoOuNom(txtProjet.Text.Trim());
            if (projet != null)
            {
               header.ProjectNumber = projet.Num;
               header.ProjectName = projet.Nom;
               header.ProjectDoors = Singleton.GetInstance.GetDatabase.GetProjet.GetNbrePorteParProjet(projet.Id);
               header.ProjectServiceCalls = Singleton.GetInstance.GetDatabase.GetProjet.GetNbreASParProjet(projet.Id);
               Client cl = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(projet.IdClient);
               if(cl != null)
                  header.ProjectCustomer = cl.TypeDeClient == Client.TypeClient.compagnie ? cl.Nom : cl.Prenom + " " + cl.Nom;
            }
         }

         // The title is the only header text chosen by language here; the other fields come
         // straight from the controls.
         if (Langue.IsAnglais())
            header.Title = "SALES REPORT";
         else
            header.Title = "RAPPORT DES VENTES";
         #endregion

         #region Requête
         List<InvoiceDetail> lstInvoiceDetails;
         // The connection is disposed at the end of the using block, after both the current-period
         // read and the comparison read.
         using (IDbConnection conn = new MySqlConnection(Util.GetConnectionString()))
         {
            // Parameters are added only for filters that are set, so the parameter set changes
            // from run to run; only @du and @au are always present.
            DynamicParameters paramameters = new DynamicParameters();
            paramameters.Add("@du", dtpDu.DateTime, DbType.Date, ParameterDirection.Input);
            paramameters.Add("@au", dtpAu.DateTime, DbType.Date, ParameterDirection.Input);
            // The trailing % is the SQL wildcard, which turns the typed postal code into a prefix
            // pattern.
            if (!string.IsNullOrWhiteSpace(txtCodePostal.Text.Trim()))
               paramameters.Add("@postal", txtCodePostal.Text.Trim() + "%", DbType.String, ParameterDirection.Input);
            if (!string.IsNullOrWhiteSpace(txtClient.Text))
               paramameters.Add("@client", txtClient.Text.Trim(), DbType.String, ParameterDirection.Input);
            if (!string.IsNullOrWhiteSpace(txtProduitDe.Text))
               paramameters.Add("@prodDe", txtProduitDe.Text, DbType.String, ParameterDirection.Input);
            if (!string.IsNullOrWhiteSpace(txtProduitA.Text))
               paramameters.Add("@prodA", txtProduitA.Text, DbType.String, ParameterDirection.Input);
            if (cmbSuccursale.SelectedIndex > 0)
               paramameters.Add("@succ", Convert.ToInt32(cmbSuccursale.SelectedValue), DbType.Int32, ParameterDirection.Input);
            if (cmbVendeur.SelectedIndex > 0)
               paramameters.Add("@idUser", Convert.ToInt32(cmbVendeur.SelectedValue), DbType.Int32, ParameterDirection.Input);
            if (cmbTypeVente.SelectedIndex > 0)
               paramameters.Add("@vente", Convert.ToInt32(cmbTypeVente.SelectedValue), DbType.Int32, ParameterDirection.Input);
            // Unlike the other combos, the banner filter tests the selected value itself (> 0)
            // rather than the index.
            if (Convert.ToInt32(cmbBanniere.SelectedValue) > 0)
               paramameters.Add("@idBan", Convert.ToInt32(cmbBanniere.SelectedValue), DbType.Int32, ParameterDirection.Input);
            if (cmbProvince.SelectedIndex > 0)
               paramameters.Add("@idProv", Convert.ToInt32(cmbProvince.SelectedValue), DbType.Int32, ParameterDirection.Input);
            if (cmbFormat.SelectedIndex > 0)
               paramameters.Add("@format", cmbFormat.Text, DbType.String, ParameterDirection.Input);
            // The customer-type filter treats any value of 0 or more as a real choice, so -1 is
            // the "all" marker. The value is an integer but is passed as DbType.String.
            if (Convert.ToInt32(cmbTypeClient.SelectedValue) > -1)
               paramameters.Add("@typeClient", Convert.ToInt32(cmbTypeClient.SelectedValue), DbType.String, ParameterDirection.Input);
            // These four filters test the combo's text, not its index, so any non-blank text,
            // typed or picked, becomes a parameter.
            if(!string.IsNullOrWhiteSpace(cmbEmplacementPlancher.Text))
               paramameters.Add("@emplPlancher", cmbEmplacementPlancher.Text, DbType.String, ParameterDirection.Input);
            if(!string.IsNullOrWhiteSpace(cmbTypeVenteProduit.Text))
               paramameters.Add("@typeVenteProduit", cmbTypeVenteProduit.Text, DbType.String, ParameterDirection.Input);
            if(!string.IsNullOrWhiteSpace(cmbFabricant.Text))
               paramameters.Add("@fabricant", cmbFabricant.Text, DbType.String, ParameterDirection.Input);
            if(!string.IsNullOrWhiteSpace(cmbImportateur.Text))
               paramameters.Add("@importateur", cmbImportateur.Text, DbType.String, ParameterDirection.Input);
            if (cmbPaysOrigine.SelectedIndex > 0)
               paramameters.Add("@idPays", Convert.ToInt32(cmbPaysOrigine.SelectedValue), DbType.Int32, ParameterDirection.Input);
            // The combo holds the category id, but the parameter sent is that category's Code,
            // found in Singleton.GetInstance.LstCategories2.
            if (cmbCategorieDe.SelectedIndex > 0)
            {
               Categories categorieDe = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmbCategorieDe.SelectedValue));
               paramameters.Add("@deCat", categorieDe.Code, DbType.String, ParameterDirection.Input);
            }
            if (cmbCategorieA.SelectedIndex > 0)
            {
               Categories categorieA = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmbCategorieA.SelectedValue));
               paramameters.Add("@aCat", categorieA.Code, DbType.String, ParameterDirection.Input);
            }
            // The supplier and project are looked up again here to get their database ids. An
            // unknown number or name adds no parameter, so that filter is silently dropped.
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
               Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
               if (fournisseur != null)
                  paramameters.Add("@idFourn", fournisseur.IdFournisseur, DbType.Int32, ParameterDirection.Input);
            }
            if (!string.IsNullOrWhiteSpace(txtProjet.Text))
            {
               ProjetContracteur projet = Singleton.GetInstance.GetDatabase.GetProjet.GetProjetParNoOuNom(txtProjet.Text.Trim());
               if (projet != null)
                  paramameters.Add("@idProj", projet.Id, DbType.Int32, ParameterDirection.Input);
            }
            // Dapper opens a closed connection by itself, but opening it explicitly keeps it open
            // across the two Query calls.
            if (conn.State == ConnectionState.Closed)
               conn.Open();

            // The cast to List works because Dapper's Query buffers by default and returns a List.
            // The chart output uses a different query built from the selected groups.
            if (!rdnGraph.Checked)
               lstInvoiceDetails = (List<InvoiceDetail>)conn.Query<InvoiceDetail>(GetQuery(), paramameters, commandType: CommandType.Text);
            else
               lstInvoiceDetails = (List<InvoiceDetail>)conn.Query<InvoiceDetail>(GetQueryGraph(lstGps), paramameters, commandType: CommandType.Text);

            if (chkComparatif.Checked) //Comparatif
            {
               // Dapper's DynamicParameters keeps one entry per name, so adding @du and @au again
               // replaces the dates. Every other filter carries over unchanged to the year-earlier
               // read.
               paramameters.Add("@du", dtpDu.DateTime.AddYears(-1), DbType.Date, ParameterDirection.Input);
               paramameters.Add("@au", dtpAu.DateTime.AddYears(-1), DbType.Date, ParameterDirection.Input);

               // The comparison read uses the same query choice as the first read, with both dates
               // shifted back one year.
               var ventesAnPasse = (List<InvoiceDetail>)conn.Query<InvoiceDetail>(rdnGraph.Checked ? GetQueryGraph(lstGps) : GetQuery(), paramameters, commandType: CommandType.Text);
               // Last year's figures are moved into the "vs" fields and the current fields are
               // zeroed. Appending these rows to this year's rows then lets sums over the whole
               // list give this year and last year side by side. For example, a past row with Sale
               // 500 becomes Sale 0 and Salevs 500.
               foreach (InvoiceDetail venteAnPasse in ventesAnPasse)
               {
                  venteAnPasse.QteVenduevs = venteAnPasse.QteVendue;
                  venteAnPasse.QteVendue = 0;
                  venteAnPasse.Costvs = venteAnPasse.Cost;
                  venteAnPasse.Cost = 0;
                  venteAnPasse.Salevs = venteAnPasse.Sale;
                  venteAnPasse.Sale = 0;
               }
               lstInvoiceDetails.AddRange(ventesAnPasse);
            }
         }
         #endregion

         #region Exclure de certaines sélections
         // lstSelection holds the include/exclude choices; only entries with Selectionner false
         // act here, each removing every row whose matching key equals the excluded id.
         if (lstSelection != null && lstSelection.Count > 0)
         {
            foreach (frmRapportInclureExclure.Selection selection in lstSelection.FindAll(s => s.Selectionner == false))
            {
               switch (selection.Group)
               {
                  case EnumGroup.vendeur:
                     lstInvoiceDetails.RemoveAll(inv => inv.VendeurID == selection.ID);
                     break;
                  case EnumGroup.annee:
                     lstInvoiceDetails.RemoveAll(inv => inv.Annee == selection.ID);
                     break;
                  case EnumGroup.mois:
                     lstInvoiceDetails.RemoveAll(inv => inv.Mois == selection.ID);
                     break;
                  case EnumGroup.semaine:
                     lstInvoiceDetails.RemoveAll(inv => inv.Semaine == selection.ID);
                     break;
                  case EnumGroup.jour:
                     // Day exclusions compare the invoice date with DateID, while invoice, postal
                     // code, format and province compare text through StrID; the other cases
                     // compare numeric ID.
                     lstInvoiceDetails.RemoveAll(inv => inv.DateFacture == selection.DateID);
                     break;
                  case EnumGroup.succursale:
                     lstInvoiceDetails.RemoveAll(inv => inv.NumeroSuccursale == selection.ID);
                     break;
                  case EnumGroup.categorie:
                     lstInvoiceDetails.RemoveAll(inv => inv.CategorieID == selection.ID);
                     break;
                  case EnumGroup.facture:
                     lstInvoiceDetails.RemoveAll(inv => inv.NumeroFacture == selection.StrID);
                     break;
                  case EnumGroup.typeVente:
                     lstInvoiceDetails.RemoveAll(inv => inv.IdTypeVente == selection.ID);
                     break;
                  case EnumGroup.client:
                     lstInvoiceDetails.RemoveAll(inv => inv.ClientID == selection.ID);
                     break;
                  case EnumGroup.codePostal:
                     lstInvoiceDetails.RemoveAll(inv => inv.CodePostal == selection.StrID);
                     break;
                  case EnumGroup.fournisseur:
                     lstInvoiceDetails.RemoveAll(inv => inv.FournisseurID == selection.ID);
                     break;
                  case EnumGroup.produit:
                     lstInvoiceDetails.RemoveAll(inv => inv.ProduitID == selection.ID);
                     break;
                  case EnumGroup.projet:
                     lstInvoiceDetails.RemoveAll(inv => inv.IdProjet == selection.ID);
                     break;
                  case EnumGroup.banniere:
                     lstInvoiceDetails.RemoveAll(inv => inv.IdBanniere == selection.ID);
                     break;
                  case EnumGroup.format:
                     lstInvoiceDetails.RemoveAll(inv => inv.Format == selection.StrID);
                     break;
                  case EnumGroup.province:
                     lstInvoiceDetails.RemoveAll(inv => inv.Province == selection.StrID);
                     break;
               }
            }
         }
         #endregion

         #region Inclure les ventes d'équipe
         // Team redistribution runs only when team sales are included and the salesperson matters,
         // either as a grouping level or as a filter.
         if (chkInclureVenteEquipe.Checked &&
             (lstGps.Exists(gr => gr.enumGroup == EnumGroup.vendeur) || cmbVendeur.SelectedIndex > 0))
         {
            List<Usager> lstVendeurEquipe = Singleton.GetInstance.GetDatabase.GetEquipe.GetLstEquipe();
            List<repartition> lstRepart = Singleton.GetInstance.GetDatabase.GetEquipe.GetLstRepartition();
            List<Usager> lstUsager = Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagers();
            foreach (Usager equipe in lstVendeurEquipe)
            {
               // FindAll returns a separate list, so adding split rows to lstInvoiceDetails inside
               // the loops does not disturb the iteration.
               List<InvoiceDetail> lstVenteEquipe = lstInvoiceDetails.FindAll(i => i.VendeurID == equipe.Id);
               foreach (InvoiceDetail vente in lstVenteEquipe)
               {
                  // Each team invoice can have several sharing rows, one per member, each with the
                  // member's participation.
                  List<repartition> lstRepartParFacture = lstRepart.FindAll(r => r.NoFacture == vente.NumeroFacture);
                  foreach (repartition repartition in lstRepartParFacture)
                  {
                     decimal partition = Convert.ToDecimal(repartition.Participation);
                     // For tables, each team row is copied once per member, with Cost and Sale
                     // scaled by the participation while quantity is kept whole. For example, a
                     // Sale of 400 with participation 0.25 gives the member a row with Sale 100
                     // and the same QteVendue.
                     if (!rdnGraph.Checked)
                     {
                        Usager user = lstUsager.Find(u => u.Id == repartition.IdVendeur);
                        InvoiceDetail inv = new InvoiceDetail();
                        inv.Annee = vente.Annee;
                        inv.AucunGrouping = vente.AucunGrouping;
                        inv.CategorieAn = vente.CategorieAn;
                        inv.CategorieFr = vente.CategorieFr;
                        inv.CategorieID = vente.CategorieID;
                        inv.Client = vente.Client;
                        inv.ClientID = vente.ClientID;
                        inv.ClientProjet = vente.ClientProjet;
                        inv.CodePostal = vente.CodePostal;
                        inv.Cost = (vente.Cost * partition);
                        inv.Counter = vente.Counter;
                        inv.DateFacture = vente.DateFacture;
                        inv.Description = vente.Description;
                        inv.Equipe = vente.Equipe;
                        inv.Fournisseur = vente.Fournisseur;
                        inv.FournisseurID = vente.FournisseurID;
                        inv.IdProjet = vente.IdProjet;
                        inv.IdTypeVente = vente.IdTypeVente;
                        inv.Jour = vente.Jour;
                        inv.Ligne = vente.Ligne;
                        inv.Mois = vente.Mois;
                        inv.NomProjet = vente.NomProjet;
                        // The copy is credited to the member: salesperson number, display name and
                        // VendeurID come from the sharing row and the user list, not from the team
                        // row.
                        inv.NoVendeur = user.NoVendeur;
                        inv.NumeroCategorie = vente.NumeroCategorie;
                        inv.NumeroClient = vente.NumeroClient;
                        inv.NumeroFacture = vente.NumeroFacture;
                        inv.NumeroProduit = vente.NumeroProduit;
                        inv.NumeroSuccursale = vente.NumeroSuccursale;
                        inv.NumProjet = vente.NumProjet;
                        inv.Participation = partition;
                        inv.Product = vente.Product;
                        inv.ProduitID = vente.ProduitID;
                        inv.QteVendue = vente.QteVendue;
                        inv.Sale = (vente.Sale * partition);
                        inv.Semaine = vente.Semaine;
                        inv.Succursale = vente.Succursale;
                        inv.TypeVenteAn = vente.TypeVenteAn;
                        inv.TypeVenteFr = vente.TypeVenteFr;
                        inv.UniteMesure = vente.UniteMesure;
                        inv.UniteMesureID = vente.UniteMesureID;
                        inv.Vendeur = user.Prenom + " " + user.Nom;
                        inv.VendeurID = repartition.IdVendeur;
                        lstInvoiceDetails.Add(inv);
                     }
                     else if(rdnGraph.Checked)
                     {
                        //il faut modifier seulement les ventes du vendeur initial car les ventes des employées
                        //seront dans les ventes totale using calcul.
                        InvoiceDetail inv = lstInvoiceDetails.Find(i => i.VendeurID == repartition.IdVendeur);
                        if(inv != null)
                        {
                           inv.Cost = inv.Cost + (vente.Cost * partition);
                           inv.Sale = inv.Sale + (vente.Sale * partition);
                        }
                     }
                  }
               }
               // Once split, the team's own rows are removed, so team totals are not counted a
               // second time next to the members' shares.
               lstInvoiceDetails.RemoveAll(i => i.VendeurID == equipe.Id);
            }
         }
         #endregion

         #region S'il y a un filtrage par vendeur à la fois que l'on veut inclure les équipes
         // Run after the split, this keeps only rows credited to the selected salesperson, so that
         // person's share of team sales stays in the report.
         if (chkInclureVenteEquipe.Checked && cmbVendeur.SelectedIndex > 0)
           lstInvoiceDetails.RemoveAll(i => i.VendeurID != Convert.ToInt32(cmbVendeur.SelectedValue));
         #endregion

         #region Comparatif
         // Comparison mode takes priority over the summary, detailed and chart choices.
         if (chkComparatif.Checked)
         {
            XtraVentesComparatif comparatif = new XtraVentesComparatif(header, lstInvoiceDetails);
            comparatif.DisableAllGroups();
            // With no grouping, header 0 is enabled as a single overall group and the report
            // footer is removed.
            if (lstGps.Count == 0)
            {
               comparatif.EnableGroupHeader(0);
               comparatif.RemoveReportFooter();
            }
            else
            {
               // Groups are enabled in ascending Niveau, which is the reverse of the selected list
               // order. AdjustGroupHeaderLevel then receives the number of levels used.
               lstGps = lstGps.OrderBy(g => g.Niveau).ToList();
               foreach (Group group in lstGps)
               {
                  comparatif.EnableGroupHeader(group.IdGroup);
               }
               comparatif.AdjustGroupHeaderLevel(lstGps.Count);
            }

            #region Page break
            // The checked page-break items come back as one comma-separated string of group ids;
            // each id enables a page break on that group's header.
            string idGrouping = (string)cmbPageBreak.Properties.GetCheckedItems();
            if (!string.IsNullOrWhiteSpace(idGrouping))
            {
               var idsGroupe = idGrouping.Split(',');
               foreach (var idGroupe in idsGroupe)
                  comparatif.EnableGroupHeaderPageBreak(Convert.ToInt32(idGroupe));
            }
            #endregion

            #region triage
            // The sort expression also chooses the compared column below, so the default choice
            // falls back to "Sale".
            string expression = "";
            if (!rdnTriDefault.Checked)
            {
               XRColumnSortOrder sort = XRColumnSortOrder.Ascending;
               if (rdnTriDecroissant.Checked)
                  sort = XRColumnSortOrder.Descending;
               SortingSummaryFunction function = SortingSummaryFunction.Sum;
               if (rdnTriVentes.Checked) expression = "Sale";
               else if (rdnTriProfit.Checked) expression = "Profit";
               else if (rdnTriProfitBrut.Checked) 
               { 
                  // Sorting by gross profit needs both sale and cost, so it uses a custom summary
                  // function instead of a plain Sum.
                  expression = "getSaleAndCost"; 
                  function = SortingSummaryFunction.Custom; 
               }
               else expression = "QteVendue";
               comparatif.SetSortMode(expression, function, sort);
            }
            else
            {
               expression = "Sale";
            }
            #endregion

            comparatif.SetColumn(expression);
            comparatif.SetColumnVariation(expression);
            comparatif.SetColumnVariationPourReportFooter(expression);

            // Columns are removed from the highest index to the lowest, so an earlier removal does
            // not shift the positions of later ones if removal moves cells left. The pairs 6 and 3
            // follow one checkbox, and 4 and 1 the other.
            if (!chkAffColBrut.Checked)
            {
               comparatif.RemoveColumn(6);
               comparatif.RemoveColumnHeader(6);
            }

            if (!chkAffColVendue.Checked)
            {
               comparatif.RemoveColumn(4);
               comparatif.RemoveColumnHeader(4);
            }
            if (!chkAffColBrut.Checked)
            {
               comparatif.RemoveColumn(3);
               comparatif.RemoveColumnHeader(3);
            }
            if (!chkAffColVendue.Checked)
            {
               comparatif.RemoveColumn(1);
               comparatif.RemoveColumnHeader(1);
            }

            // By operator precedence this reads as (quantity shown and no grouping) or (any
            // non-product group). The quantity warning is therefore set whenever some group is not
            // by product, even if quantities are hidden.
            if (chkAffColVendue.Checked && lstGps.Count == 0 || lstGps.Count(g => g.enumGroup != EnumGroup.produit) > 0)
            { 
               comparatif.SetQuantityWarning(); 
            }

            comparatif.CreateDocument();
            Cursor = Cursors.Default;
            var frm = new frmPrint(comparatif);
            frm.Show();
         }
         #endregion
         #region Sommaire
         else if (rdnSommaire.Checked)
         {
            // With no grouping, the summary enables header 0 and turns off its no-grouping footer.
            XtraVentesSommaire sommaire = new XtraVentesSommaire(header, lstInvoiceDetails);
            sommaire.DisableAllGroups();
            if (lstGps.Count == 0)
            {
               sommaire.EnableGroupHeader(0);
               sommaire.DisableAucunFooter();
            }
            else
            {
               lstGps = lstGps.OrderBy(g => g.Niveau).ToList();
               foreach (Group group in lstGps)
               {
                  sommaire.EnableGroupHeader(group.IdGroup);
               }
               sommaire.AdjustGroupHeaderLevel(lstGps.Count);
            }

            #region Page break
            string idGrouping = (string)cmbPageBreak.Properties.GetCheckedItems();
            if (!string.IsNullOrWhiteSpace(idGrouping))
            {
               var idsGroupe = idGrouping.Split(',');
               foreach (var idGroupe in idsGroupe)
                  sommaire.EnableGroupHeaderPageBreak(Convert.ToInt32(idGroupe));
            }
            #endregion

            // Cell and header indexes differ by two from here down because the availability and
            // quantity options each remove two cells but only one header. For example, proportion
            // is cell 10 and header 8.
            if (!chkAffColProportion.Checked)
            {
               sommaire.RemoveColumn(10);
               sommaire.RemoveColumnHeader(8);
            }
            if (!chkAffColBrut.Checked)
            {
               sommaire.RemoveColumn(9);
               sommaire.RemoveColumnHeader(7);
            }
            if (!chkAffColMaj.Checked)
            {
               sommaire.RemoveColumn(8);
               sommaire.RemoveColumnHeader(6);
            }
            if (!chkAffColProfit.Checked)
            {
               sommaire.RemoveColumn(7);
               sommaire.RemoveColumnHeader(5);
            }
            if (!chkAffColCout.Checked)
            {
               sommaire.RemoveColumn(5);
               sommaire.RemoveColumnHeader(3);
            }
            // Availability stays only in two cases: the option is checked and both product bounds
            // name the same non-blank product, or the option is checked and there is a product
            // grouping. For example, checked with bounds "A1" to "A1" skips the removal. Checked
            // with "A1" to "B2" keeps the columns only with a product group.
            if (!(chkAffColDispo.Checked && 
                !string.IsNullOrWhiteSpace(txtProduitDe.Text) && !string.IsNullOrWhiteSpace(txtProduitA.Text)) ||
                txtProduitDe.Text != txtProduitA.Text)
            {
               if (!chkAffColDispo.Checked || lstGps.Count(g => g.enumGroup == EnumGroup.produit) <= 0)
               {
                  sommaire.RemoveColumn(4);
                  sommaire.RemoveColumn(3);
                  sommaire.RemoveColumnHeader(2);
               }
            }
            if (!chkAffColVendue.Checked)
            {
               sommaire.RemoveColumn(2);
               sommaire.RemoveColumn(1);
               sommaire.RemoveColumnHeader(1);
            }
            else
            {
               // When quantities are shown, the warning appears with no grouping or with any
               // non-product group, since quantities of different products are then added
               // together.
               if (lstGps.Count <= 0 || lstGps.Count(g => g.enumGroup != EnumGroup.produit) > 0)
               {
                  sommaire.SetQuantityWarning();
               }
            }

            #region triage
            // Sorting is set only when a non-default order is chosen; unlike the comparison
            // report, no fallback expression is needed here.
            if (!rdnTriDefault.Checked)
            {
               XRColumnSortOrder sort = XRColumnSortOrder.Ascending;
               if (rdnTriDecroissant.Checked)
                  sort = XRColumnSortOrder.Descending;
               SortingSummaryFunction function = SortingSummaryFunction.Sum;
               string expression = "";
               if (rdnTriVentes.Checked) expression = "Sale";
               else if (rdnTriProfit.Checked) expression = "Profit";
               else if (rdnTriProfitBrut.Checked) 
               { 
                  expression = "getSaleAndCost"; 
                  function = SortingSummaryFunction.Custom; 
               }
               else expression = "QteVendue";
               sommaire.SetSortMode(expression, function, sort);
            }
            #endregion

            sommaire.CreateDocument();
            Cursor = Cursors.Default;
            var frm = new frmPrint(sommaire);
            frm.Show();
         }
         #endregion
         #region Détaillé
         else if (rdnDetaille.Checked)
         {
            // The detailed report enables no group header when no grouping is chosen, unlike the
            // other two tables.
            XtraVentesDetaille detaille = new XtraVentesDetaille(header, lstInvoiceDetails);
            detaille.DisableAllGroups();
            if (lstGps.Count > 0)
            {
               lstGps = lstGps.OrderBy(g => g.Niveau).ToList();
               foreach (Group group in lstGps)
                  detaille.EnableGroupHeader(group.IdGroup);
               detaille.AdjustGroupHeaderLevel(lstGps.Count);
            }

            #region Page break
            string idGrouping = (string)cmbPageBreak.Properties.GetCheckedItems();
            if (!string.IsNullOrWhiteSpace(idGrouping))
            {
               var idsGroupe = idGrouping.Split(',');
               foreach (var idGroupe in idsGroupe)
                  detaille.EnableGroupHeaderPageBreak(Convert.ToInt32(idGroupe));
            }
            #endregion

            if (!chkAffColProportion.Checked)
            {
               detaille.RemoveColumn(10);
               detaille.RemoveColumnHeader(8);
            }
            if (!chkAffColBrut.Checked)
            {
               detaille.RemoveColumn(9);
               detaille.RemoveColumnHeader(7);
            }
            if (!chkAffColMaj.Checked)
            {
               detaille.RemoveColumn(8);
               detaille.RemoveColumnHeader(6);
            }
            if (!chkAffColProfit.Checked)
            {
               detaille.RemoveColumn(7);
               detaille.RemoveColumnHeader(5);
            }
            if (!chkAffColCout.Checked)
            {
               detaille.RemoveColumn(5);
               detaille.RemoveColumnHeader(3);
            }
            // Availability columns are kept only when the option is checked and a product grouping
            // exists; the bound values are not considered here.
            if (!chkAffColDispo.Checked || (chkAffColDispo.Checked && lstGps.Count(p => p.enumGroup == EnumGroup.produit) <= 0))
            {
               detaille.RemoveColumn(4);
               detaille.RemoveColumn(3);
               detaille.RemoveColumnHeader(2);
            }
            if (!chkAffColVendue.Checked)
            {
               detaille.RemoveColumn(2);
               detaille.RemoveColumn(1);
               detaille.RemoveColumnHeader(1);
            }

            #region triage
            if (!rdnTriDefault.Checked)
            {
               XRColumnSortOrder sort = XRColumnSortOrder.Ascending;
               if (rdnTriDecroissant.Checked)
                  sort = XRColumnSortOrder.Descending;
               SortingSummaryFunction function = SortingSummaryFunction.Sum;
               string expression = "";
               if (rdnTriVentes.Checked) expression = "Sale";
               else if (rdnTriProfit.Checked) expression = "Profit";
               else if (rdnTriProfitBrut.Checked) 
               { 
                  expression = "getSaleAndCost"; 
                  function = SortingSummaryFunction.Custom; 
               }
               else expression = "QteVendue";
               detaille.SetSortMode(expression, function, sort);
            }
            #endregion

            detaille.CreateDocument();
            Cursor = Cursors.Default;
            var frm = new frmPrint(detaille);
            frm.Show();
         }
         #endregion
         #region Graphique
         else if (rdnGraph.Checked)
         {
            // The chart gets the single selected group, checked at the start, and is marked as
            // grouped by product when that group is the product.
            XtraVentesGraph graph = new XtraVentesGraph(header, lstInvoiceDetails, lstGps);
            if (lstGps.Count(g => g.enumGroup == EnumGroup.produit) > 0)
               graph.GroupeParProduit = true;
            graph.CreateDocument();
            Cursor = Cursors.Default;
            var frm = new frmPrint(graph);
            frm.Show();
         }
         #endregion
      }
   }
}
