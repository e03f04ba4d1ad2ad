/*
 * Stores invoice totals in the facture table, reads them back by invoice number, and records
 * invoice numbers in facture_inutilise. A Facture cannot change once built: every value comes
 * through the constructor and is exposed through read-only properties. The instance and static
 * methods share one static connexion, and Exist and GetFacture call Fermer and then
 * ViderParametres after each query. The Inutilise.Insert overload that takes a MySqlCommand works
 * on the caller's command instead and clears that command's parameters afterwards.
 */
using MySqlConnector;
using System;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public class Facture
    {
        private string facture;
        private string libelleTaxe1, libelleTaxe2;
        private string factureAcomba;
        private decimal sousTotal;
        private decimal taxe1, taxe2;
        private decimal tauxTaxe1, tauxTaxe2;
        private DateTime dateFacture;
        private DateTime dateMaj;

        /// <summary>
        /// This field is private and static, so it is shared by every Facture and by the nested
        /// Inutilise class, which uses it directly.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        public string NoFacture { get { return this.facture; } }
        public decimal SousTotal { get { return this.sousTotal; } }
        public decimal Taxe1 { get { return this.taxe1; } }
        public decimal Taxe2 { get { return this.taxe2; } }
        public decimal TauxTaxe1 { get { return this.tauxTaxe1; } }
        public decimal TauxTaxe2 { get { return this.tauxTaxe2; } }
        public DateTime DateFacture { get { return this.dateFacture; } }
        public string LibelleTaxe1 { get { return this.libelleTaxe1; } }
        public string LibelleTaxe2 { get { return this.libelleTaxe2; } }
        public string FactureAcomba { get { return this.factureAcomba; } }
        public DateTime DateMaj { get { return this.dateMaj; } }

        /// <summary>
        /// The argument order matches the table's column order, which GetFacture relies on when it
        /// reads columns 0 to 10. That order is: number, date, subtotal, the two tax amounts, the
        /// two rates, the two labels, the Acomba invoice number and the update date.
        /// </summary>
        public Facture(string fac, DateTime dateFac, decimal sousTotal, decimal taxe1, decimal taxe2, decimal taux1, decimal taux2, string libelle1, string libelle2, string facAcomba, DateTime dateMaj)

        {
            this.facture = fac;
            this.dateFacture = dateFac;
            this.sousTotal = sousTotal;
            this.taxe1 = taxe1;
            this.taxe2 = taxe2;
            this.tauxTaxe1 = taux1;
            this.tauxTaxe2 = taux2;
            this.libelleTaxe1 = libelle1;
            this.libelleTaxe2 = libelle2;
            this.factureAcomba = facAcomba;
            this.dateMaj = dateMaj;
        }

        public void Insert()
        {
            connexion.Commande.Parameters.Add("@facture", MySqlDbType.String).Value = this.facture;
            // Only the date part is sent, so any time of day on dateFacture or dateMaj is dropped.
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.dateFacture.Date;
            connexion.Commande.Parameters.Add("@sousTotal", MySqlDbType.Decimal).Value = this.sousTotal;
            connexion.Commande.Parameters.Add("@taxe1", MySqlDbType.Decimal).Value = this.taxe1;
            connexion.Commande.Parameters.Add("@taxe2", MySqlDbType.Decimal).Value = this.taxe2;
            connexion.Commande.Parameters.Add("@taux1", MySqlDbType.Decimal).Value = this.tauxTaxe1;
            connexion.Commande.Parameters.Add("@taux2", MySqlDbType.Decimal).Value = this.tauxTaxe2;
            connexion.Commande.Parameters.Add("@libelle1", MySqlDbType.String).Value = this.libelleTaxe1;
            connexion.Commande.Parameters.Add("@libelle2", MySqlDbType.String).Value = this.libelleTaxe2;
            connexion.Commande.Parameters.Add("@facAcomba", MySqlDbType.String).Value = this.factureAcomba;
            connexion.Commande.Parameters.Add("@dateMaj", MySqlDbType.Date).Value = this.dateMaj.Date;
            // Values are given by position, so the eleven placeholders must stay in the table's
            // column order.
            connexion.Commande.CommandText = "insert into facture values(@facture, @date, @sousTotal, @taxe1, @taxe2, @taux1, @taux2, @libelle1, @libelle2, @facAcomba, @dateMaj);";
            connexion.ExecuteNonQuery();
        }
        public static bool Exist(string facture)
        {
            connexion.Commande.Parameters.Add("@facture", MySqlDbType.String).Value = facture;
            connexion.Commande.CommandText = "select facture from facture where facture = @facture;";
            MySqlDataReader reader = connexion.ExecuteReader();
            // HasRows alone answers the question, so no row is actually read.
            bool existe = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return existe;
        }

        public static Facture GetFacture(string facture)
        {
            connexion.Commande.Parameters.Add("@facture", MySqlDbType.String).Value = facture;
            connexion.Commande.CommandText = "select * from facture where facture = @facture;";
            MySqlDataReader reader = connexion.ExecuteReader();
            Facture fac = null;
            // Returns null when no invoice has that number. Columns 7 to 9 are read with
            // GetString, which throws on a database NULL, so those columns must hold values.
            if (reader.Read())
            {
                fac = new Facture(reader.GetString(0), reader.GetDateTime(1), reader.GetDecimal(2), reader.GetDecimal(3),
                reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6), reader.GetString(7),
                reader.GetString(8), reader.GetString(9), reader.GetDateTime(10));
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return fac;
        }


        /// <summary>
        /// Records invoice numbers in facture_inutilise, whose insert supplies a single value per
        /// row.
        /// </summary>
        public class Inutilise
        {
            /// <summary>
            /// Uses Facture's shared static connexion.
            /// </summary>
            public static void Insert(string facture)
            {
                connexion.Commande.Parameters.Add("@fact", MySqlDbType.String).Value = facture;
                connexion.Commande.CommandText = "insert into facture_inutilise values(@fact);";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Runs on the caller's command and clears its parameters afterwards, following the
            /// same pattern as the EDI write methods.
            /// </summary>
            public static void Insert(MySqlCommand commande, string facture)
            {
                commande.Parameters.Add("@fact", MySqlDbType.String).Value = facture;
                commande.CommandText = "insert into facture_inutilise values(@fact);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
    }
}
