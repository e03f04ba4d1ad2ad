// Members of the Shopify REST order that 004's callers read (frmTransaction2.EnregistrerEnteteTransaction/.EvenementsGroupeEtImpression).
namespace ShopifySync.Poco
{
    public partial class Order
    {
        public string contact_email { get; set; }
        public Discount_Codes[] discount_codes { get; set; }

        public class Discount_Codes
        {
            public string code { get; set; }
            public string amount { get; set; }
            public string type { get; set; }
        }
    }
}
