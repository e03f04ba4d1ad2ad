/*
 * Holds a product's stock figures (available, on hand, reserved and ordered) with its supplier,
 * required date and branch, and the related sale lines in SelonBv; the class has no logic.
 */
using System.Collections.Generic;
using RENSATIX.BO;
using MySqlConnector;
using RENSATIX.Calendrier;
using System.Data.Common;

namespace RENSATIX.BO
{
    public class Produit
    {
        private int idProduit;
        private int idStock;
        public string Code { get; set; }
        public string Description { get; set; }
        public string UM { get; set; }
        public double Dispo { get; set; }
        public double EnMain { get; set; }
        public double Reserve { get; set; }
        public double Commande { get; set; }
        public string Fourn { get; set; }
        public string DateReq { get; set; }
        public int Suc { get; set; }
        public List<BV> SelonBv { get; set; }

        public Produit() { }
    }
}
