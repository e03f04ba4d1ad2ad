/*
 * Defines the shared part of Request: connection and session values, module flags, and the
 * Facturation, Client and Produit sections, each created lazily and kept for as long as this
 * Request lives. ToString renders a multi-line summary of a few identifying values.
 */
namespace Interfaces.Http
{
    public partial class Request
    {
        public string MySqlUser { get; set; }
        public string MySqlPassword { get; set; }
        public string Database { get; set; }
        public int IdInstance { get; set; }
        public int IdUsager { get; set; }
        public int IdSuccursaleDeConnexion { get; set; }
        public string NomUsager { get; set; }
        public bool IsAnglais { get; set; }
        public bool ModuleDistributeurActif { get; set; }
        public bool ModuleCRMActif { get; set; }
        public bool ModuleSiegeSocialActif { get; set; }
        public bool ModuleCatalogueDistribueActif { get; set; }
        public bool ModuleCatalogueFournisseurActif { get; set; }
        public bool ModuleCatalogueInterneActif { get; set; }
        public bool ModuleInventaireCamionActif { get; set; }

        /// <summary>
        /// Creates the section on first read and returns it afterwards, so a chain such as
        /// GetFacturation.GetOpenEmptyTransaction.IdClient works without any setup.
        /// </summary>
        Request.Facturation facturation;
        public Request.Facturation GetFacturation
        {
            get
            {
                if(facturation == null)
                    facturation = new Request.Facturation();
                return facturation;
            }
        }

        Request.Client client;
        public Request.Client GetClient
        {
            get
            {
                if (client == null)
                    client = new Request.Client();
                return client;
            }
        }

        Request.Produit produit;
        public Request.Produit GetProduit
        {
            get
            {
                if (produit == null)
                    produit = new Request.Produit();
                return produit;
            }
        }

        #region Constructeur
        /// <summary>
        /// Does nothing, so each section stays null until its getter is read and every property
        /// keeps its default.
        /// </summary>
        public Request()
        {
        }
        #endregion

        #region Méthodes publiques
        /// <summary>
        /// Builds one line each for instance, database, user id, user name and MySQL user;
        /// MySqlPassword and the module flags are left out. A null string prints as empty, so a
        /// null Database gives "Database : ".
        /// </summary>
        public override string ToString()
        {
            return "Request ---" + System.Environment.NewLine +
                "IdInstance : " + IdInstance.ToString() +
                System.Environment.NewLine + "Database : " + Database +
                System.Environment.NewLine + "IdUsager : " + IdUsager.ToString() +
                System.Environment.NewLine + "Nom Usager : " + NomUsager +
                System.Environment.NewLine + "MySql User : " + MySqlUser;
        }
        #endregion
    }
}
