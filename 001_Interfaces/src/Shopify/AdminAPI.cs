namespace Interfaces.Shopify.AdminAPI
{
    /// <summary>
    /// Commande d'une boutique Shopify jointe à une transaction (Request.Facturation).
    /// </summary>
    public class Order
    {
    }
}
