/*
 * Holds one general-ledger account record: an identifier, a number fixed at construction,
 * description, category and active flag, a currency id, and bank settings kept in nullable ints
 * and strings.
 */
namespace Interfaces.Comptabilite
{
    public class CompteGL
    {
        public int IdCompteGL { get; set; }
        /// <summary>
        /// Get-only, so the account number can be set only through the constructor, while
        /// IdCompteGL stays settable afterwards.
        /// </summary>
        public string Numero { get; }
        public string Description { get; set; }
        public Categorie CategorieDuCompte { get; set; }

        public bool Actif { get; set; }

        public int IdDevise { get; set; }
        public bool CompteBancaire { get; set; }
        public int? NumeroCheque { get; set; }
        public int? NumeroDepot { get; set; }
        public bool DefautDepotDirect { get; set; }
        public int? IdInstitutionFinanciere { get; set; }
        public int? IdCentraleDeTraitement { get; set; }
        public string NumeroOrganismeEmetteur { get; set; }
        public string NumeroSuccursale { get; set; }
        public string NumeroCompte { get; set; }
        public string UrlTraitementEnLigne { get; set; }
        public string UsernameDepotDirect { get; set; }
        public int? NumeroFichierDDFournisseur { get; set; }

        public enum Categorie
        {
            /// <summary>
            /// Members number from 0 in this order (actif is 0, actifCirculant is 6), so inserting
            /// or reordering changes the integer behind each category.
            /// </summary>
            actif, passif, capitaux, revenus, depenses, avoirs, actifCirculant
        }

        public CompteGL(int idCompte, string num)
        {
            IdCompteGL = idCompte;
            Numero = num;
        }

    }
}
