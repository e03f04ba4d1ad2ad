/*
 * Builds two invoices for the AcombaX accounting system: one for regular sale lines and one for
 * flat-rate lines. The constructor looks up the customer by number and links both invoices to it.
 * Only when the customer is found does it also create the MySQL command state that the loading
 * methods share. ChargerTransaction and ChargerTransactionPourLigneNonFacture read detail rows for
 * the stored transaction id from MySQL, while ChargerDetail takes in-memory details; all three
 * append lines to the sale invoice. ChargerForfaitaire fills the flat-rate invoice, and callers
 * read both invoices back through GetSale and GetForfaitaire.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    class CalculAcombaX
    {
        /// <summary>
        /// Both invoices are created in the constructor with the same invoice type and customer;
        /// sale receives priced lines, forfaitaire receives flat-rate lines.
        /// </summary>
        Sale sale, forfaitaire;
        int idTransaction;
        /// <summary>
        /// The connection and command are created only when the customer lookup succeeds, so the
        /// MySQL loading methods need a found customer; every loader reuses this one command.
        /// </summary>
        MySqlConnection connection;
        MySqlCommand commande;

        public Sale GetSale
        {
            get { return sale; }
            set { sale = value; }
        }

        public Sale GetForfaitaire
        {
            get { return forfaitaire; }
            set { forfaitaire = value; }
        }

        /// <summary>
        /// client is matched against Customer.Number; idTransac is kept for the later MySQL
        /// queries.
        /// </summary>
        public CalculAcombaX(int idTransac, string client)
        {
            // Create a new Sale and fill out its properties:
            sale = Data.acombax.GetNew<Sale>();
            sale.Type = "100_INVOICE";

            forfaitaire = Data.acombax.GetNew<Sale>();
            forfaitaire.Type = "100_INVOICE";

            QueryParameters<Customer> par = new QueryParameters<Customer>();
            par.AddWhere((x) => x.Number == client);

            Customer selectedCustomer = null;
            
            // First throws InvalidOperationException when no customer matches; catching it leaves
            // selectedCustomer null, so the not-found message is shown instead.
            try
            {
                selectedCustomer = Data.acombax.Read(par).First();
            }
            catch (InvalidOperationException) { }

            if (selectedCustomer == null)
            {
                string msg;

                if (Langue.IsAnglais())
                {
                    msg = $"This customer {client} doesn't exist in AcombaX";
                }
                else
                {
                    msg = $"Ce client {client} n'existe pas dans AcombaX";
                }
                
                MessageBox.Show(msg);
            }
            else
            {
                sale.SoldToCustomerId = selectedCustomer.Id;
                forfaitaire.SoldToCustomerId = selectedCustomer.Id;

                // A customer with no tax group, either null or the empty Guid, gets the first
                // receivable accounting setup attached to both invoices.
                if (selectedCustomer.TaxGroupId == null || selectedCustomer.TaxGroupId == new Guid())
                {
                    // Get the receivable account settings:
                    QueryParameters<ARAccountingSetup> setupsPars = new QueryParameters<ARAccountingSetup>();
                    // The first setup returned is used:
                    try
                    {
                        // If no setup exists, FirstOrDefault gives null, the Id access throws and
                        // the catch below swallows it, leaving the setup id unset.
                        var arSetup = Data.acombax.Read(setupsPars).FirstOrDefault();

                        sale.ARAccountingSetupId = arSetup.Id;
                        forfaitaire.ARAccountingSetupId = arSetup.Id;
                    }
                    catch (Exception) { }
                }

                idTransaction = idTransac;

                connection = new MySqlConnection(Util.GetConnectionString(null, true));
                commande = new MySqlCommand();
                commande.Connection = connection;
            }
        }

        public void ChargerTransaction()
        {
            // The parameter is added fresh on each call; the Clear at the end keeps a second call
            // from finding @idTransac already present.
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
            // Rows with statut 20 are excluded; escomptepourcentage is used as a fraction, not as
            // a percentage.
            commande.CommandText = "select qtecommande, prix, escomptepourcentage from detail_transaction " +
                "where idtransaction = @idTransac and statut != 20;";

            commande.Connection.Open();
            MySqlDataReader reader = commande.ExecuteReader();

            while (reader.Read())
            {
                SaleLine saleLine = Data.acombax.GetNew<SaleLine>();

                saleLine.EffectiveRate = 1;
                // qtecommande is read as a double and converted to decimal for both the charged
                // and the ordered quantity.
                saleLine.QuantityCharged = Convert.ToDecimal(reader.GetDouble(0));
                saleLine.QuantityOrdered = Convert.ToDecimal(reader.GetDouble(0));
                saleLine.PriceBeforeDiscount = reader.GetDecimal(1);
                saleLine.DiscountType = "100_INVOICE_PERCENT_DISCOUNT";
                saleLine.PriceDecimalPlace = "030_TWO";

                var esc = reader.GetDecimal(2);
                // The discount is stored as a percentage and applied to the price, which is
                // rounded to two places with midpoints away from zero: prix 19.99 with esc 0.15
                // gives PercentageDiscount 15 and Price 19.99 - 2.9985 = 16.9915, rounded to
                // 16.99.
                saleLine.PercentageDiscount = esc * 100;
                saleLine.Price = Math.Round(saleLine.PriceBeforeDiscount.Value -
                    (saleLine.PriceBeforeDiscount.Value * esc), 2, MidpointRounding.AwayFromZero);

                sale.SaleLines.Add(saleLine);
            }

            commande.Connection.Close();
            commande.Parameters.Clear();
        }

        public void ChargerTransactionPourLigneNonFacture()
        {
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
            // Same mapping as ChargerTransaction, except that rows with statut 8 and 14 are also
            // excluded.
            commande.CommandText = "select qtecommande, prix, escomptepourcentage from detail_transaction " +
                "where idtransaction = @idTransac and statut != 20 and statut != 8 and statut != 14;";

            commande.Connection.Open();
            MySqlDataReader reader = commande.ExecuteReader();

            while (reader.Read())
            {
                SaleLine saleLine = Data.acombax.GetNew<SaleLine>();

                saleLine.EffectiveRate = 1;
                saleLine.QuantityCharged = Convert.ToDecimal(reader.GetDouble(0));
                saleLine.QuantityOrdered = Convert.ToDecimal(reader.GetDouble(0));
                saleLine.PriceBeforeDiscount = reader.GetDecimal(1);
                saleLine.DiscountType = "100_INVOICE_PERCENT_DISCOUNT";
                saleLine.PriceDecimalPlace = "030_TWO";

                var esc = reader.GetDecimal(2);
                saleLine.PercentageDiscount = esc * 100;
                saleLine.Price = Math.Round(saleLine.PriceBeforeDiscount.Value -
                    (saleLine.PriceBeforeDiscount.Value * esc), 2, MidpointRounding.AwayFromZero);

                sale.SaleLines.Add(saleLine);
            }

            commande.Connection.Close();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Builds sale lines from in-memory details without touching MySQL, using the same discount
        /// and rounding as the database loaders.
        /// </summary>
        public void ChargerDetail(List<Transaction.Detail> lstDtl)
        {
            foreach (Transaction.Detail dtl in lstDtl)
            {
                SaleLine saleLine = Data.acombax.GetNew<SaleLine>();

                // A missing quantity, discount or price falls back to 0, so a detail with no price
                // yields a zero-price line, and a missing discount leaves Price equal to prix.
                decimal qteVendue = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0;
                decimal escompte = dtl.Escompte.HasValue ? dtl.Escompte.Value : 0;
                decimal prix = dtl.Prix.HasValue ? dtl.Prix.Value : 0;

                saleLine.EffectiveRate = 1;
                saleLine.QuantityCharged = qteVendue;
                saleLine.QuantityOrdered = qteVendue;
                saleLine.PriceBeforeDiscount = prix;
                saleLine.DiscountType = "100_INVOICE_PERCENT_DISCOUNT";
                saleLine.PriceDecimalPlace = "030_TWO";
                saleLine.PercentageDiscount = escompte * 100;
                saleLine.Price = Math.Round(saleLine.PriceBeforeDiscount.Value -
                    (saleLine.PriceBeforeDiscount.Value * escompte), 2, MidpointRounding.AwayFromZero);
                
                sale.SaleLines.Add(saleLine);
            }
        }

        /// <summary>
        /// Flat-rate lines go to the forfaitaire invoice; the price is copied as is with no
        /// discount, and both quantities come from i, which stays 1.
        /// </summary>
        public void ChargerForfaitaire(List<Transaction.Forfaitaire> lstDtl)
        {
            int i = 1;
            foreach (Transaction.Forfaitaire dtl in lstDtl)
            {
                SaleLine saleLine = Data.acombax.GetNew<SaleLine>();

                saleLine.EffectiveRate = 1;
                saleLine.QuantityCharged = i;
                saleLine.QuantityOrdered = i;
                saleLine.PriceBeforeDiscount = dtl.Prix;
                saleLine.Price = dtl.Prix;
                saleLine.DiscountType = "100_INVOICE_PERCENT_DISCOUNT";
                saleLine.PriceDecimalPlace = "030_TWO";

                forfaitaire.SaleLines.Add(saleLine);
            }
            commande.Connection.Close();
            commande.Parameters.Clear();
        }
    }
}
