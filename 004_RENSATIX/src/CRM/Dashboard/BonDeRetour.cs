/*
 * Holds one return slip for the dashboard: elapsed time, supplier number, fees and opening date,
 * with Count set to 1 and SousTotal set to zero on construction. SommeSousTotal and
 * SommeFraisRetour are not set by the constructor and stay at zero until a caller assigns them.
 * The nested SousTotalVM carries a supplier number with a subtotal and a return fee.
 */
using System;

namespace RENSATIX.CRM.Dashboard
{
    public class BonDeRetour
    {
        public int Count { get; set; }
        public int TempsEcoule { get; set; }
        public string NumeroFournisseur { get; set; }
        public decimal Frais { get; set; }
        public decimal SousTotal { get; set; }
        public DateTime DateOuverture { get; set; }


        public decimal SommeSousTotal { get; set; }
        public decimal SommeFraisRetour { get; set; }

        public BonDeRetour(int tempsEcoules, string numero, decimal frais, DateTime dateOuverture)
        {
            this.Count = 1;
            this.TempsEcoule = tempsEcoules;
            this.NumeroFournisseur = numero;
            this.Frais = frais;
            // The subtotal is not derived from the fee here; it stays at zero until a caller
            // assigns it.
            this.SousTotal = decimal.Zero;
            this.DateOuverture = dateOuverture;
        }


        public class SousTotalVM
        {
            public string NumeroFournisseur { get; set; }
            public decimal SousTotal { get; set; }
            public decimal FraisRetour { get; set; }

            public SousTotalVM(string numero, decimal st, decimal frais)
            {
                this.NumeroFournisseur = numero;
                this.SousTotal = st;
                this.FraisRetour = frais;
            }


        }


    }




}
