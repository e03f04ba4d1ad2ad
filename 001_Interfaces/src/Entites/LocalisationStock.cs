/*
 * Records the quantity of one stock held at one location, with the location's names and type
 * carried alongside as public fields.
 */
using System;

namespace Interfaces.Entites
{
    public class LocalisationStock
    {
        public int IdSuccursale;
        public string NomLocalisation;
        public string NomLocalisationAn;
        public Localisation.Type TypeLocalisation;
        public int IdLocalisationStock { get; set; }
        public int IdLocalisation { get; set; }
        public int IdStock { get; set; }
        public decimal Quantite { get; set; }
        public DateTime PriseInventaire { get; set; }

        /// <summary>
        /// Sets only IdLocalisationStock, and every other member stays at its default.
        /// </summary>
        public LocalisationStock(int idLocStck)
        {
            this.IdLocalisationStock = idLocStck;
        }
    }
}
