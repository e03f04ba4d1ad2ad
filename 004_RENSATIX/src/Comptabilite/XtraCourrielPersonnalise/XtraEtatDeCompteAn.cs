/*
 * Builds the English account-statement message; SetClient fills the parameters its labels read, so
 * call it before rendering.
 */
using System;

namespace RENSATIX.Comptabilite.XtraCourrielPersonnalise
{
    public partial class XtraEtatDeCompteAn : DevExpress.XtraReports.UI.XtraReport
    {
        public XtraEtatDeCompteAn()
        {
            InitializeComponent();
        }

        public void SetClient(Client client, DateTime dateEtatDeCompte)
        {
            pDateDuJour.Value = DateTime.Now;
            pDateEtatDeCompte.Value = dateEtatDeCompte;
            pNumeroClient.Value = client.Numero;
            // Company clients show Nom alone; any other type shows Prenom, a space, then Nom.
            pNomClient.Value = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
            pCompagnie.Value = new Entites.Parametre.InfoCompagnie().Nom;
        }
    }
}
