/*
 * Root response object: four lazy get-only properties each build their nested payload
 * (Facturation, Parametre, Client, Produit) on first read and return that same instance
 * afterwards, so each Response owns its own set of payloads.
 */
namespace Interfaces.Http
{
    public partial class Response
    {
        private Facturation facturation;
        private Parametre parametre;
        private Client client;
        private Produit produit;

        /// <summary>
        /// A plain settable property that stays null until assigned; UpdateInventaireEnLigne has no
        /// parameterless constructor, so the lazy new() pattern used below could not build it.
        /// </summary>
        public UpdateInventaireEnLigne ProcederUpdateInventaireEnLigne { get; set; }

        public Facturation GetFacturation
        {
            get
            {
                if (facturation == null)
                {
                    facturation = new Facturation();
                }

                return facturation;
            }
        }
        public Parametre GetParametre
        {
            get
            {
                if (parametre == null)
                {
                    parametre = new Parametre();
                }

                return parametre;
            }
        }
        public Client GetClient
        {
            get
            {
                if (client == null)
                {
                    client = new Client();
                }

                return client;
            }
        }
        public Produit GetProduit
        {
            get
            {
                if (produit == null)
                {
                    produit = new Produit();
                }

                return produit;
            }
        }
    }
}
