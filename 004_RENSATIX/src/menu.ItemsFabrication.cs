/*
 * Handles ribbon menu items for fabrication, import, billing and dashboards. Four handlers open a
 * desktop form as an MDI child of this menu. Each one returns early if estUnique<T>() returns
 * false, then creates the form and attaches it to this window. It then sets any child named
 * frmHoraire to Normal state and shows the new form. The other three handlers open web pages
 * through Methodes.OuvrirApplicationWeb, passing two route names, a window title and the same
 * trailing flags. Dispose releases the designer components before the base form.
 */
using ControlesRensatix;
using PechkinBindings;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components.Styles;
using Qios.DevSuite.Components.Theming;
using RENSATIX.Comptabilite;
using System.Windows.Forms;

namespace RENSATIX
{
  public partial class menu : QRibbonForm
  {
    private void qitmImportationAvancer_ItemActivated(object sender, QCompositeEventArgs e)
    {
      // When estUnique returns false, no form is created, so the menu item does nothing.
      if (!this.estUnique<frmImporterProduitAvancer>())
        return;
      frmImporterProduitAvancer importerProduitAvancer = new frmImporterProduitAvancer();
      ((Form) importerProduitAvancer).MdiParent = (Form) this;
      foreach (Form mdiChild in this.MdiChildren)
      {
        // Matching uses the Name property with an exact, case-sensitive compare, so children with
        // other names keep their window state.
        if (mdiChild.Name == "frmHoraire")
          mdiChild.WindowState = FormWindowState.Normal;
      }
      ((Control) importerProduitAvancer).Show();
    }

    private void qitmDashboardSolvaria_ItemActivated(object sender, QCompositeEventArgs e)
    {
      // The title is fixed in French here, unlike the later web handlers, which choose the
      // language.
      Methodes.OuvrirApplicationWeb("DashboardSolvaria", "IndexBureau", "Statistiques du regroupement", (Form) this, false, true, "", true);
    }

    private void qbtnPosteFabrication_ItemActivated(object sender, QCompositeEventArgs e)
    {
      if (!this.estUnique<frmCreationPosteFabrication>())
        return;
      frmCreationPosteFabrication creationPosteFabrication = new frmCreationPosteFabrication();
      ((Form) creationPosteFabrication).MdiParent = (Form) this;
      foreach (Form mdiChild in this.MdiChildren)
      {
        if (mdiChild.Name == "frmHoraire")
          mdiChild.WindowState = FormWindowState.Normal;
      }
      ((Control) creationPosteFabrication).Show();
    }

    private void qbtnCreationProcedeFabrication_ItemActivated(object sender, QCompositeEventArgs e)
    {
      if (!this.estUnique<frmProcedeFabrication>())
        return;
      frmProcedeFabrication procedeFabrication = new frmProcedeFabrication();
      ((Form) procedeFabrication).MdiParent = (Form) this;
      foreach (Form mdiChild in this.MdiChildren)
      {
        if (mdiChild.Name == "frmHoraire")
          mdiChild.WindowState = FormWindowState.Normal;
      }
      ((Control) procedeFabrication).Show();
    }

    private void qitmFacturationMultiTransaction_ItemActivated(object sender, QCompositeEventArgs e)
    {
      if (!this.estUnique<RENSATIX.Comptabilite.frmMultiTransaction>())
        return;
      RENSATIX.Comptabilite.frmMultiTransaction multiTransaction = new RENSATIX.Comptabilite.frmMultiTransaction();
      ((Form) multiTransaction).MdiParent = (Form) this;
      foreach (Form mdiChild in this.MdiChildren)
      {
        if (mdiChild.Name == "frmHoraire")
          mdiChild.WindowState = FormWindowState.Normal;
      }
      ((Control) multiTransaction).Show();
    }

    private void qitmTableauFabrication_ItemActivated(object sender, QCompositeEventArgs e)
    {
      // Langue.IsAnglais() picks the title: true gives "Production table", and false gives the
      // French title.
      Methodes.OuvrirApplicationWeb("Fabrication", "TableauFabricationBureau", Langue.IsAnglais() ? "Production table" : "Tableau de fabrication", (Form) this, false, true, "", true);
    }

    private void qitmPreparationCommandeClients_ItemActivated(object sender, QCompositeEventArgs e)
    {
      Methodes.OuvrirApplicationWeb("TableauPreparationTransaction", "frmTableauPreparationTransactionBureau", Langue.IsAnglais() ? "Customer orders preparation table" : "Tableau de préparation des commandes clients", (Form) this, false, true, "", true);
    }

    protected override void Dispose(bool disposing)
    {
      // The null check skips disposing the container when it was never created, and base.Dispose
      // still runs in every case.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
  }
}
