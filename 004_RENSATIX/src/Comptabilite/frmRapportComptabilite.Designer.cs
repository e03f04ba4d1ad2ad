namespace RENSATIX.Comptabilite
{
    partial class frmRapportComptabilite
    {
        public enum AppelePar
        {
            rapportsFinancier = 0,
            declarationTaxes = 1
        }
    }
}
