/*
 * Holds one product category's flags, margins and two descriptions, and moves that record to and
 * from the categorie table. Every static method shares the single static connexion: it sets
 * CommandText, and sometimes parameters, on connexion.Commande, runs the command, reads only the
 * rows it needs and then calls Fermer; some also call ViderParametres. The readers that build
 * whole objects index the SELECT * row by position, so they, the first constructor and the
 * positional INSERT in Ajouter all depend on the same 21-column order. Ajouter inserts a new row
 * or, when the code already exists, hands the object to Modifier. The four ChangerPour methods
 * reload matching detail_transaction lines, recompute each line's quantity to follow and its
 * status against current inventory, and save each line back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public class Categorie
    {
        /// <summary>
        /// One connection and one command shared by every instance and every static method, so
        /// calls must not interleave: CommandText and Parameters set by one method sit on the same
        /// command object that the next method uses.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL(); 
        /// <summary>
        /// Category code. Ajouter, Modifier and GetCategorieParCode use it as the key matched
        /// against the Code column, and Modifier never changes it.
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// Backing fields for the properties below. The readers fill them from columns 2 to 10
        /// through the first constructor: stockRequis from 2, pasDIncidence from 3, allocation from
        /// 4, rapportVente from 5, installation from 6, calculerQteBoite from 7, escompte from 8,
        /// profitMinimum from 9 and decoration from 10.
        /// </summary>
        private bool stockRequis;
        private bool pasDIncidence;
        private bool allocation;
        private bool rapportVente;
        private bool installation;
        private bool calculerQteBoite;
        private bool escompte;
        private double profitMinimum;
        private int decoration;
        /// <summary>
        /// Read from column 13 and written to DescriptionFr; Description returns it whenever
        /// Langue.IsAnglais() is false.
        /// </summary>
        public string Desc0 { get; set; }
        /// <summary>
        /// Read from column 14 and written to DescriptionAn; Description returns it when
        /// Langue.IsAnglais() is true.
        /// </summary>
        public string Desc1 { get; set; }
        /// <summary>
        /// Read from column 11 and written to the CalculDeProfits column.
        /// </summary>
        public double calculDeProfit { get; set; }
        /// <summary>
        /// Read from column 12 as a string, while GetGroupeAcombaParCodeCategorie converts the same
        /// column to an int.
        /// </summary>
        public string groupeAcomba { get; set; }
        public string Num { get; set; }
        /// <summary>
        /// Column 0 in the readers. The second constructor leaves it at 0 and the INSERT sends null
        /// for this column, so after Ajouter the stored value reaches the object only when
        /// AttribuerIdApresCreation runs.
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// NonRetournable reads and writes this same property, so both names always hold the same
        /// value; the readers set it from column 17.
        /// </summary>
        public bool nonRetournable { get; set; }
        #region Getters & Setters

        public Categorie()
        {
        }
        /// <summary>
        /// Builds a category from columns 0 to 14 of a table row, in order. Transport,
        /// RecreerStock, NonRetournable, EstUnService, AjusterMorceau and the reserve flag stay
        /// false here, so every reader that uses this constructor sets them right afterwards from
        /// columns 15 to 20.
        /// </summary>
        public Categorie(int id, string code, bool stockRequis, bool pasDIncidence, bool allocation, bool rapportVente, bool Installation, bool CalculerQteBoite,bool Escompte, double profitMinimum, int decoration,double calculDeProfit, string groupeAcomba, string Desc0, string Desc1)
        {
            this.id = id;
            this.code = code;
            this.stockRequis = stockRequis;
            this.pasDIncidence = pasDIncidence;
            this.allocation = allocation;
            this.rapportVente = rapportVente;
            this.installation = Installation;
            this.calculerQteBoite = CalculerQteBoite;
            this.escompte = Escompte;
            this.profitMinimum = profitMinimum;
            this.decoration = decoration;
            this.calculDeProfit = calculDeProfit;
            this.groupeAcomba = groupeAcomba;
            this.Desc0 = Desc0;
            this.Desc1 = Desc1;
        }

        /// <summary>
        /// Builds a category without an id, so id stays 0. It also takes Transport, RecreerStock
        /// and NonRetournable, while EstUnService, AjusterMorceau and the reserve flag stay false
        /// until they are set through their properties.
        /// </summary>
        public Categorie(string code, bool stockRequis, bool pasDIncidence, bool allocation, bool rapportVente, bool Installation, bool CalculerQteBoite, bool Escompte, double profitMinimum, int decoration, double calculDeProfit, string groupeAcomba, string Desc0, string Desc1, bool transport, bool recreerStock, bool nonRetournable)
        {
            this.code = code;
            this.stockRequis = stockRequis;
            this.pasDIncidence = pasDIncidence;
            this.allocation = allocation;
            this.rapportVente = rapportVente;
            this.installation = Installation;
            this.calculerQteBoite = CalculerQteBoite;
            this.escompte = Escompte;
            this.profitMinimum = profitMinimum;
            this.decoration = decoration;
            this.calculDeProfit = calculDeProfit;
            this.groupeAcomba = groupeAcomba;
            this.Desc0 = Desc0;
            this.Desc1 = Desc1;
            this.Transport = transport;
            this.RecreerStock = recreerStock;
            this.NonRetournable = nonRetournable;
        }

        public int Decoration
        {
            get
            {
                return decoration;
            }
            set
            {
                decoration = value;
            }
        }

        public bool StockRequis
        {
            get
            {
                return stockRequis;
            }
            set
            {
                stockRequis = value;
            }
        }

        public bool RapportVente
        {
            get
            {
                return rapportVente;
            }
            set
            {
                rapportVente = value;
            }
        }

        public bool Installation
        {
            get
            {
                return installation;
            }
            set
            {
                installation = value;
            }
        }

        public bool CalculerQteBoite
        {
            get
            {
                return calculerQteBoite;
            }
            set
            {
                calculerQteBoite = value;
            }
        }

        public bool Escompte
        {
            get
            {
                return escompte;
            }
            set
            {
                escompte = value;
            }
        }

        public double ProfitMinimum
        {
            get
            {
                return profitMinimum;
            }
            set
            {
                profitMinimum = value;
            }
        }

        public bool PasDIncidence
        {
            get
            {
                return pasDIncidence;
            }
            set
            {
                pasDIncidence = value;
            }
        }

        public bool Allocation
        {
            get
            {
                return allocation;
            }
            set
            {
                allocation = value;
            }
        }

        /// <summary>
        /// Read-only. It chooses between the two descriptions from the current Langue setting on
        /// every read, so the same object returns different text after the language changes.
        /// </summary>
        public string Description
        {
            get
            {
                if (Langue.IsAnglais())
                    return Desc1;
                return Desc0;
            }
        }public bool Transport { get; set; }
        /// <summary>
        /// Backed by the recreerStock field declared below, which the readers set directly from
        /// column 16.
        /// </summary>
        public bool RecreerStock { 
            get { 
                return recreerStock; 
            } 
            set {
                recreerStock = value;
            } 
        }public bool NonRetournable
        {
            get
            {
                return nonRetournable;
            }
            set
            {
                nonRetournable = value;
            }
        }public bool EstUnService { get; set; }
        public bool AjusterMorceau { get; set; }
        private bool recreerStock;
        private bool reserveDisponible;

        /// <summary>
        /// Set-only. The value is read back through GetReserveDisponible, which can combine it with
        /// a setting on one product.
        /// </summary>
        public bool ReserveDisponible { set => reserveDisponible = value; }

        #endregion
        /// <summary>
        /// When idProduit is greater than 0, this returns true only if the category flag is true
        /// and the product's GetIgnorerReserveDispo answers false. When the id is 0 or negative, it
        /// returns the raw category flag, and Ajouter and Modifier use this to store the flag.
        /// Example: flag true and a product set to ignore gives false; flag false gives false
        /// without any product lookup.
        /// </summary>
        public bool GetReserveDisponible(int idProduit)
        {
            if (idProduit > 0)
            {
                if (!reserveDisponible) { return false; }
                // The product is asked only when the category flag is true, so a product setting
                // can turn the reserve off for that one product but can never turn it on.
                bool ignorer = Singleton.GetInstance.GetDatabase.GetProduit.GetIgnorerReserveDispo(idProduit);
                if (ignorer) { return false; }
                else { return true; }
            }
            else { return reserveDisponible; }
        }
        /// <summary>
        /// Takes the largest id in categorie. It therefore gives this object the id of the row just
        /// inserted only when it is called right after that insert and before any other insert. On
        /// an empty table MAX returns NULL, so the scalar is DBNull and the cast to int throws.
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            connexion.Commande.CommandText = "select max(id) from categorie;";
            connexion.Ouvrir();
            id = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
        }
        /// <summary>
        /// Returns the code from the first matching row of the categories table, or an empty string
        /// when no row matches.
        /// </summary>
        public static string GetCodeParIdCategorie(int idCategorie)
        {
            connexion.Commande.CommandText = "select code from categories where idcategories =" + idCategorie + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            string retour = string.Empty;
            if (reader.Read())
            {
                retour = reader.GetString(0);
            }
            connexion.Fermer();
            return retour;
        }
        /// <summary>
        /// Returns a two-element array, with index 0 from descriptionfr and index 1 from
        /// descriptionan. When no row matches, both entries stay empty strings;
        /// GetNomParIdCategorie leaves them null in that case.
        /// </summary>
        public static string[] GetDescParIdCat(int idCat)
        {
            connexion.Commande.CommandText = "select descriptionfr, descriptionan from categories where idcategories = " + idCat + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            string[] retour = new string[] { "", "" };
            if (reader.Read())
            {
                retour[0] = reader.GetString(0);
                retour[1] = reader.GetString(1);
                connexion.Fermer();
                return retour;
            }
            else
            {
                connexion.Fermer();
                return retour;
            }
        }
        /// <summary>
        /// Builds one [French, English] pair per row, in the order the database returns them, since
        /// the query has no ORDER BY. With seulementNonCommandable true, only rows where
        /// pasdincidence is 0 or service is 1 are kept, so a service category is listed even when
        /// its pasdincidence flag is set. Returns an empty list when nothing matches.
        /// </summary>
        public static List<string[]> GetNomCategorieFrAn(bool seulementNonCommandable)
        {
            if (!seulementNonCommandable)
                connexion.Commande.CommandText = "select descriptionfr, descriptionan from categorie;";
            else
                connexion.Commande.CommandText = "select descriptionfr, descriptionan from categorie where pasdincidence = 0 or service = 1;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<string[]> donnees = new List<string[]>();
            while (reader.Read())
            {
                donnees.Add(new string[] { reader.GetString(0), reader.GetString(1) });
            }
            connexion.Fermer();
            return donnees;
        }
        /// <summary>
        /// Matches with LIKE against both description columns, so % and _ in the argument act as
        /// wildcards. Returns the id of the first row read, or 0 when none matches.
        /// </summary>
        public static int GetCategorieIdParDesc(string description)
        {
            connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = description;
            connexion.Commande.CommandText = "select id from categorie where descriptionfr like @descrip or descriptionan like @descrip;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int retour = 0;
            if (reader.Read())
                retour = reader.GetInt32(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }
        /// <summary>
        /// Reads calculdeprofits for the id. It returns 0 when the id has no row, so callers see a
        /// missing category and a stored zero as the same value.
        /// </summary>
        public static double GetCalculProfitParIdCategorie(int idCategorie)
        {
            connexion.Commande.CommandText = "select calculdeprofits from categorie where id = " + idCategorie + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            double retour = 0;
            if (reader.Read())
                retour = reader.GetDouble(0);
            connexion.Fermer();
            return retour;
        }
        /// <summary>
        /// Reads profitminimum for the id. It returns 0 both for a missing row and for a stored
        /// zero.
        /// </summary>
        public static double GetProfitMinimumParIdCategorie(int idCategorie)
        {
            connexion.Commande.CommandText = "select profitminimum from categorie where id = " + idCategorie + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            double retour = 0;
            if (reader.Read())
                retour = reader.GetDouble(0);
            connexion.Fermer();
            return retour;
        }
        /// <summary>
        /// The small-integer column is turned into a bool, so any nonzero value gives true; an
        /// unknown id gives false.
        /// </summary>
        public static bool GetPasDincidenceParCategorie(int idCategorie)
        {
            connexion.Commande.CommandText = "select pasdincidence from categorie where id = " + idCategorie + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool retour = false;
            if (reader.Read())
                retour = Convert.ToBoolean(reader.GetInt16(0));
            connexion.Fermer();
            return retour;
        }
        /// <summary>
        /// Reads the service column the same way: nonzero gives true, and an unknown id gives
        /// false.
        /// </summary>
        public static bool GetEstUnService(int idCategorie)
        {
            connexion.Commande.CommandText = "select service from categorie where id = " + idCategorie + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool retour = false;
            if (reader.Read())
                retour = Convert.ToBoolean(reader.GetInt16(0));
            connexion.Fermer();
            return retour;
        }
        /// <summary>
        /// Looks up by exact code rather than by id. An unknown code gives true, unlike
        /// GetPasDincidenceParCategorie, because retour starts at true and only a found row
        /// replaces it.
        /// </summary>
        public static bool GetPasDincidenceParCode(string code)
        {
            connexion.Commande.Parameters.Add("@code", MySqlConnector.MySqlDbType.String).Value = code;
            connexion.Commande.CommandText = "select pasdincidence from categorie where code = @code;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool retour = true;
            if (reader.Read())
                retour = Convert.ToBoolean(reader.GetInt16(0));
            connexion.Fermer();
            return retour;
        }
        /// <summary>
        /// Returns [descriptionfr, descriptionan] for the id. With no row, both entries are null,
        /// because the array is allocated but never filled.
        /// </summary>
        public static string[] GetNomParIdCategorie(int idCategorie)
        {
            connexion.Commande.CommandText = "select descriptionfr, descriptionan from categorie where id = " + idCategorie + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            string[] retour = new string[2];
            if (reader.Read())
            {
                retour[0] = reader.GetString(0);
                retour[1] = reader.GetString(1);
            }
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// GroupeAcomba is read as text and converted to an int. Any failure inside the try, such
        /// as a non-numeric value or a null column, leaves 0. Example: "12" gives 12, "A1" gives 0,
        /// and an unknown code also gives 0.
        /// </summary>
        public static int GetGroupeAcombaParCodeCategorie(string codeCategorie)
        {
            connexion.Commande.Parameters.Add("@codeCategorie", MySqlConnector.MySqlDbType.String).Value = codeCategorie;
            connexion.Commande.CommandText = "select GroupeAcomba from categorie where Code = @codeCategorie;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int retour = 0;
            if (reader.Read())
            {
                try
                {
                    retour = Convert.ToInt32(reader.GetString(0));
                }
                catch { }
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

        /// <summary>
        /// Reads the allocation column for the id and turns it into a bool, with nonzero meaning
        /// true; an unknown id gives false.
        /// </summary>
        public static bool GetReservationAutomatique(int idCategorie)
        {
            connexion.Commande.CommandText = "select allocation from categorie where id = " + idCategorie + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool retour = false;
            if (reader.Read())
                retour = Convert.ToBoolean(reader.GetInt16(0));
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Loads every category sorted by code. Columns 0 to 14 go through the constructor, then 15
        /// sets Transport, 16 recreerStock, 17 nonRetournable, 18 EstUnService, 19 AjusterMorceau
        /// and 20 the reserve flag. An empty table gives an empty list.
        /// </summary>
        public static List<Categorie> GetListeCategorie()
        {
            List<Categorie> retour = new List<Categorie>();
            connexion.Commande.CommandText = "SELECT * FROM categorie order by code";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                Categorie c = new Categorie(reader.GetInt32(0), reader.GetString(1), Convert.ToBoolean(reader.GetInt16(2)), Convert.ToBoolean(reader.GetInt16(3)), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), Convert.ToBoolean(reader.GetInt16(7)), Convert.ToBoolean(reader.GetInt16(8)), reader.GetDouble(9), reader.GetInt32(10), reader.GetDouble(11), reader.GetString(12), reader.GetString(13), reader.GetString(14));
                c.Transport = Convert.ToBoolean(reader.GetInt16(15));
                c.recreerStock = Convert.ToBoolean(reader.GetInt16(16));
                c.nonRetournable = Convert.ToBoolean(reader.GetInt16(17));
                c.EstUnService = Convert.ToBoolean(reader.GetInt16(18));
                c.AjusterMorceau = Convert.ToBoolean(reader.GetInt16(19));
                c.reserveDisponible = Convert.ToBoolean(reader.GetInt16(20));
                retour.Add(c);
            }
            connexion.Fermer();
            return retour;
        }public static List<Categorie> GetListeCategorieOrdered() {
            List<Categorie> retour = new List<Categorie>();
            if (Langue.IsAnglais())
                connexion.Commande.CommandText = "SELECT * FROM categorie ORDER BY DescriptionAn";
            else
                connexion.Commande.CommandText = "SELECT * FROM categorie ORDER BY DescriptionFr";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                Categorie c = new Categorie(reader.GetInt32(0), reader.GetString(1), Convert.ToBoolean(reader.GetInt16(2)), Convert.ToBoolean(reader.GetInt16(3)), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), Convert.ToBoolean(reader.GetInt16(7)), Convert.ToBoolean(reader.GetInt16(8)), reader.GetDouble(9), reader.GetInt32(10), reader.GetDouble(11), reader.GetString(12), reader.GetString(13), reader.GetString(14));
                c.Transport = Convert.ToBoolean(reader.GetInt16(15));
                c.recreerStock = Convert.ToBoolean(reader.GetInt16(16));
                c.nonRetournable = Convert.ToBoolean(reader.GetInt16(17));
                c.EstUnService = Convert.ToBoolean(reader.GetInt16(18));
                c.AjusterMorceau = Convert.ToBoolean(reader.GetInt16(19));
                c.reserveDisponible = Convert.ToBoolean(reader.GetInt16(20));
                retour.Add(c);
            }
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Inserts or updates, keyed on code. If GetCategorieParCode finds a row, the call becomes
        /// Modifier(cat); otherwise a new row is inserted. In both cases cat.id is neither read nor
        /// changed.
        /// </summary>
        public static void Ajouter(Categorie cat)
        {
            Categorie c = Categorie.GetCategorieParCode(cat.code);
            if (c != null)
            {
                Categorie.Modifier(cat);
            }
            else
            {
                // The values are positional: column 0 receives null and the 20 parameters follow
                // the table's column order, so adding or moving a table column means changing this
                // list too. Booleans are stored as 0 or 1 through Convert.ToInt16. @resDispo takes
                // the raw category flag, because GetReserveDisponible(0) skips the product lookup.
                connexion.Commande.CommandText = "INSERT INTO categorie VALUES (null,@code,@stockRequis,@pasDIncidence,@allocation,@rapportVente,@Installation,@CalculerQteBoite,@Escompte,@profitMinimum,@decoration,@calculeDeProfit,@groupeAcomba,@DescriptionFr,@DescriptionAn, @transport, @recreerStock, @nonRetournable, @service, @ajuster, @resDispo);";
                connexion.Commande.Parameters.Add("@code", MySqlConnector.MySqlDbType.String).Value = cat.code;
                connexion.Commande.Parameters.Add("@stockRequis", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.StockRequis);
                connexion.Commande.Parameters.Add("@pasDIncidence", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.pasDIncidence);
                connexion.Commande.Parameters.Add("@allocation", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.Allocation);
                connexion.Commande.Parameters.Add("@rapportVente", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.RapportVente);
                connexion.Commande.Parameters.Add("@Installation", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.Installation);
                connexion.Commande.Parameters.Add("@CalculerQteBoite", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.CalculerQteBoite);
                connexion.Commande.Parameters.Add("@Escompte", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.Escompte);
                connexion.Commande.Parameters.Add("@profitMinimum", MySqlConnector.MySqlDbType.Double).Value = cat.ProfitMinimum;
                connexion.Commande.Parameters.Add("@decoration", MySqlConnector.MySqlDbType.Int32).Value = cat.decoration;
                connexion.Commande.Parameters.Add("@calculeDeProfit", MySqlConnector.MySqlDbType.Double).Value = cat.calculDeProfit;
                connexion.Commande.Parameters.Add("@DescriptionFr", MySqlConnector.MySqlDbType.String).Value = cat.Desc0;
                connexion.Commande.Parameters.Add("@DescriptionAn", MySqlConnector.MySqlDbType.String).Value = cat.Desc1;
                connexion.Commande.Parameters.Add("@groupeAcomba", MySqlConnector.MySqlDbType.String).Value = cat.groupeAcomba;
                connexion.Commande.Parameters.Add("@transport", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.Transport);
                connexion.Commande.Parameters.Add("@recreerStock", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.RecreerStock);
                connexion.Commande.Parameters.Add("@nonRetournable", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.NonRetournable);
                connexion.Commande.Parameters.Add("@service", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.EstUnService);
                connexion.Commande.Parameters.Add("@ajuster", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.AjusterMorceau);
                connexion.Commande.Parameters.Add("@resDispo", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.GetReserveDisponible(0));
                connexion.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Overwrites every stored field of the row whose Code equals cat.code, including fields
        /// the object holds as false or 0, so the object must be fully loaded before the call. If
        /// no row has that code, the UPDATE changes nothing. Neither the id nor the code is ever
        /// changed here.
        /// </summary>
        public static void Modifier(Categorie cat)
        {
            connexion.Commande.CommandText = "UPDATE categorie SET StockRequis=@stockRequis, PasDIncidence=@pasDIncidence, Allocation=@allocation, RapportVente=@rapportVente, Installation=@Installation, CalculerQteBoite=@CalculerQteBoite, Escompte=@Escompte, ProfitMinimum=@profitMinimum, decoration=@decoration,CalculDeProfits = @calculeDeProfit, GroupeAcomba = @groupeAcomba, DescriptionFr = @DescriptionFr, DescriptionAn = @DescriptionAn, transport = @transport, RecreerStock = @recreerStock, NonRetournable = @nonRetournable, service = @service, ajuster_morceau = @ajuster, reserve_disponible = @resDispo WHERE Code=@code;";
            connexion.Commande.Parameters.Add("@code", MySqlConnector.MySqlDbType.String).Value = cat.code;
            connexion.Commande.Parameters.Add("@stockRequis", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.StockRequis);
            connexion.Commande.Parameters.Add("@pasDIncidence", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.pasDIncidence);
            connexion.Commande.Parameters.Add("@allocation", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.Allocation);
            connexion.Commande.Parameters.Add("@rapportVente", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.RapportVente);
            connexion.Commande.Parameters.Add("@Installation", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.Installation);
            connexion.Commande.Parameters.Add("@CalculerQteBoite", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.CalculerQteBoite);
            connexion.Commande.Parameters.Add("@Escompte", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.Escompte);
            connexion.Commande.Parameters.Add("@profitMinimum", MySqlConnector.MySqlDbType.Double).Value = cat.ProfitMinimum;
            connexion.Commande.Parameters.Add("@decoration", MySqlConnector.MySqlDbType.Int32).Value = cat.decoration;
            connexion.Commande.Parameters.Add("@calculeDeProfit", MySqlConnector.MySqlDbType.Double).Value = cat.calculDeProfit;
            connexion.Commande.Parameters.Add("@DescriptionFr", MySqlConnector.MySqlDbType.String).Value = cat.Desc0;
            connexion.Commande.Parameters.Add("@DescriptionAn", MySqlConnector.MySqlDbType.String).Value = cat.Desc1;
            connexion.Commande.Parameters.Add("@groupeAcomba", MySqlConnector.MySqlDbType.String).Value = cat.groupeAcomba;
            connexion.Commande.Parameters.Add("@transport", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.Transport);
            connexion.Commande.Parameters.Add("@recreerStock", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.RecreerStock);
            connexion.Commande.Parameters.Add("@nonRetournable", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.NonRetournable);
            connexion.Commande.Parameters.Add("@service", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.EstUnService);
            connexion.Commande.Parameters.Add("@ajuster", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.AjusterMorceau);
            connexion.Commande.Parameters.Add("@resDispo", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(cat.GetReserveDisponible(0));
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Exact match on Code. It returns null when no row is found, which Ajouter relies on to
        /// choose between insert and update; only the first row read is used.
        /// </summary>
        public static Categorie GetCategorieParCode(string code)
        {
            connexion.Commande.CommandText = "SELECT * FROM categorie WHERE Code = @code";
            connexion.Commande.Parameters.Add("@code", MySqlConnector.MySqlDbType.String).Value = code;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            Categorie retour = null;
            if (reader.Read())
            {
                retour = new Categorie(reader.GetInt32(0), reader.GetString(1), Convert.ToBoolean(reader.GetInt16(2)), Convert.ToBoolean(reader.GetInt16(3)), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), Convert.ToBoolean(reader.GetInt16(7)), Convert.ToBoolean(reader.GetInt16(8)), reader.GetDouble(9), reader.GetInt32(10), reader.GetDouble(11), reader.GetString(12), reader.GetString(13), reader.GetString(14));
                retour.Transport = Convert.ToBoolean(reader.GetInt16(15));
                retour.recreerStock = Convert.ToBoolean(reader.GetInt16(16));
                retour.nonRetournable = Convert.ToBoolean(reader.GetInt16(17));
                retour.EstUnService = Convert.ToBoolean(reader.GetInt16(18));
                retour.AjusterMorceau = Convert.ToBoolean(reader.GetInt16(19));
                retour.reserveDisponible = Convert.ToBoolean(reader.GetInt16(20));
            }
            connexion.Fermer();
            return retour;
        }
        /// <summary>
        /// Returns the id of the first matching row, or 0 when the code is unknown. HasRows is
        /// checked before Read, so the empty case never reads a column.
        /// </summary>
        public static int GetCategorieIdParCode(string code)
        {
            connexion.Commande.CommandText = "SELECT id FROM categorie WHERE Code = @code";
            connexion.Commande.Parameters.Add("@code", MySqlConnector.MySqlDbType.String).Value = code;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool vide = reader.HasRows;
            if (vide)
            {
                reader.Read();
                int id = reader.GetInt32(0);
                connexion.Fermer();
                connexion.ViderParametres();
                return id;
            }
            else
            {
                connexion.Fermer();
                connexion.ViderParametres();
                return 0;
            }
        }
        public static Categorie GetCategorieParId(int id) {
            return new Categorie();
        }
        /// <summary>
        /// Loads the first category whose French or English description matches the LIKE pattern,
        /// with % and _ acting as wildcards, and returns null when none matches. The query has no
        /// ORDER BY, so when several rows match, the database decides which comes first.
        /// </summary>
        public static Categorie GetCategorieParDesc(string description)
        {
            connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = description;
            connexion.Commande.CommandText = "select * from categorie where descriptionfr like @descrip or descriptionan like @descrip;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            Categorie retour = null;
            if (reader.Read())
            {
                retour = new Categorie(reader.GetInt32(0), reader.GetString(1), Convert.ToBoolean(reader.GetInt16(2)), Convert.ToBoolean(reader.GetInt16(3)), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), Convert.ToBoolean(reader.GetInt16(7)), Convert.ToBoolean(reader.GetInt16(8)), reader.GetDouble(9), reader.GetInt32(10), reader.GetDouble(11), reader.GetString(12), reader.GetString(13), reader.GetString(14));
                retour.Transport = Convert.ToBoolean(reader.GetInt16(15));
                retour.recreerStock = Convert.ToBoolean(reader.GetInt16(16));
                retour.nonRetournable = Convert.ToBoolean(reader.GetInt16(17));
                retour.EstUnService = Convert.ToBoolean(reader.GetInt16(18));
                retour.AjusterMorceau = Convert.ToBoolean(reader.GetInt16(19));
                retour.reserveDisponible = Convert.ToBoolean(reader.GetInt16(20));
            }
            connexion.Fermer();
            return retour;
        }
        /// <summary>
        /// Works like GetCategorieParDesc but also tries the pattern on the code column, so one
        /// search value can find a category by its code or by either description. Returns null when
        /// nothing matches; when several rows match, the first row read is used.
        /// </summary>
        public static Categorie GetCategorieParCodeOuDescrip(string str)
        {
            connexion.Commande.Parameters.Add("@str", MySqlConnector.MySqlDbType.String).Value = str;
            connexion.Commande.CommandText = "select * from categorie where code like @str or descriptionfr like @str or descriptionan like @str;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            Categorie retour = null;
            if (reader.Read())
            {
                retour = new Categorie(reader.GetInt32(0), reader.GetString(1), Convert.ToBoolean(reader.GetInt16(2)), Convert.ToBoolean(reader.GetInt16(3)), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), Convert.ToBoolean(reader.GetInt16(6)), Convert.ToBoolean(reader.GetInt16(7)), Convert.ToBoolean(reader.GetInt16(8)), reader.GetDouble(9), reader.GetInt32(10), reader.GetDouble(11), reader.GetString(12), reader.GetString(13), reader.GetString(14));
                retour.Transport = Convert.ToBoolean(reader.GetInt16(15));
                retour.recreerStock = Convert.ToBoolean(reader.GetInt16(16));
                retour.nonRetournable = Convert.ToBoolean(reader.GetInt16(17));
                retour.EstUnService = Convert.ToBoolean(reader.GetInt16(18));
                retour.AjusterMorceau = Convert.ToBoolean(reader.GetInt16(19));
                retour.reserveDisponible = Convert.ToBoolean(reader.GetInt16(20));
            }
            connexion.Fermer();
            return retour;
        }
        /// <summary>
        /// Returns true when at least one product row points at idCat through categorieproduit.
        /// LIMIT 1 stops the query at the first such row, and only HasRows is checked, so no column
        /// is read.
        /// </summary>
        public static bool EstUtilise(int idCat)
        {
            connexion.Commande.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCat;
            connexion.Commande.CommandText = "select id from produit where categorieproduit = @idCat limit 1;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool retour = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }
        /// <summary>
        /// Donne tous les produit de la catégorie à réserve disponible
        /// </summary>
        /// <param name="idCat"></param>
        public static void ChangerPourResDispo(int idCat)
        {
            // The command holds two statements. The first selects open detail lines (qteasuivre
            // above 0 and statut 0, 3, 11 or 12) for the category's products, newest line first.
            // The second sets ignorer_reserve to 0 on every product of the category. Rows are
            // copied into DetailTransaction objects by position, columns 0 to 27, and the
            // connection is closed before the loop calls any other code.
            connexion.Commande.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCat;
            connexion.Commande.CommandText = "select dtl.* from detail_transaction as dtl join produit as p on p.id = dtl.idproduit and p.categorieproduit = @idCat where dtl.qteasuivre > 0 and (dtl.statut = 0 or dtl.statut = 3 or dtl.statut = 11 or dtl.statut = 12) order by dtl.idlignetransaction desc;" +
                "update produit set ignorer_reserve = 0 where categorieproduit = @idCat;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<DetailTransaction> donnees = new List<DetailTransaction>();
            while (reader.Read())
                donnees.Add(new DetailTransaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetString(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetDouble(10), reader.GetInt32(11), reader.GetDecimal(12), reader.GetDecimal(13), reader.GetDecimal(14), reader.GetString(15), reader.GetString(16), reader.GetDecimal(17), reader.GetInt32(18), reader.GetDateTime(19), reader.GetDateTime(20), reader.GetString(21), reader.GetInt32(22), reader.GetInt32(23), reader.GetDecimal(24), reader.GetString(25), reader.GetBoolean(26), reader.GetInt32(27)));
            connexion.Fermer();
            connexion.ViderParametres();
            //Correction de la qte a suivre de chaque detail et sauvegarde de chaque detail
            foreach (DetailTransaction d in donnees)
            {
                // Adds the line's own QteASuivre back to the inventory disponible, so the quantity
                // this line already holds counts as available to it. Example: disponible 3 and
                // QteASuivre 4 give dispoPossible 7.
                double dispoPossible = Convert.ToDouble(Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduitEtSucc(d.IdProduit, d.IdSuccursale, false).disponible) + d.QteASuivre;
                double restantAExpedier = d.QteCommande - d.QteExpedie;
                // QteASuivre becomes the smaller of the quantity still to ship and dispoPossible.
                // Example: QteCommande 10, QteExpedie 2 and dispoPossible 7 give restantAExpedier
                // 8 and QteASuivre 7; with dispoPossible 9, QteASuivre becomes 8.
                if (restantAExpedier <= dispoPossible)
                    d.QteASuivre = restantAExpedier;
                if (restantAExpedier > dispoPossible)
                    d.QteASuivre = dispoPossible;
                if (d.QteASuivre < 0)//correction d'un bug introduit dans le passé où la qtéàsuivre pouvait devenir négative
                    d.QteASuivre = 0;
                //Correction des statuts
                if (d.Statut == 0 || d.Statut == 11 || d.Statut == 12)
                {
                    // Only lines in status 0, 11 or 12 get a new status; status 3 lines have their
                    // quantity changed but keep their status. Nothing held and nothing shipped
                    // gives 0. A partial hold with nothing shipped gives 21. A hold equal to
                    // QteCommande gives 12. Any other case, such as a partly shipped line, keeps
                    // its status. Example: QteCommande 10, QteExpedie 0 and dispoPossible 7 give
                    // QteASuivre 7 and status 21.
                    if (d.QteASuivre <= 0 && d.QteExpedie <= 0)
                        d.Statut = 0;
                    else if (d.QteASuivre > 0 && d.QteASuivre < d.QteCommande && d.QteExpedie <= 0)
                        d.Statut = 21;
                    else if (d.QteASuivre > 0 && d.QteASuivre == d.QteCommande)
                        d.Statut = 12;
                }
                // Each line is saved inside the loop, one call per line, so an exception partway
                // through leaves earlier lines saved and later ones unchanged.
                d.Enregistrer(d.IdTransaction);
            }
        }
        /// <summary>
        /// Donne le produit à réserve disponible
        /// </summary>
        /// <param name="idProd"></param>
        public static void ChangerPourResDispoParProduit(int idProd)
        {
            // Applies the same correction as ChangerPourResDispo, but to one product's lines,
            // selected directly on idproduit, and without updating the produit table.
            connexion.Commande.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProd;
            connexion.Commande.CommandText = "select dtl.* from detail_transaction as dtl where dtl.idproduit = @idProd and dtl.qteasuivre > 0 and (dtl.statut = 0 or dtl.statut = 3 or dtl.statut = 11 or dtl.statut = 12) order by dtl.idlignetransaction desc;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<DetailTransaction> donnees = new List<DetailTransaction>();
            while (reader.Read())
                donnees.Add(new DetailTransaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetString(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetDouble(10), reader.GetInt32(11), reader.GetDecimal(12), reader.GetDecimal(13), reader.GetDecimal(14), reader.GetString(15), reader.GetString(16), reader.GetDecimal(17), reader.GetInt32(18), reader.GetDateTime(19), reader.GetDateTime(20), reader.GetString(21), reader.GetInt32(22), reader.GetInt32(23), reader.GetDecimal(24), reader.GetString(25), reader.GetBoolean(26), reader.GetInt32(27)));
            connexion.Fermer();
            connexion.ViderParametres();
            //Correction de la qte a suivre de chaque detail et sauvegarde de chaque detail
            foreach (DetailTransaction d in donnees)
            {
                // Follows the same rule as the category version: the line's held quantity counts
                // as available to it, and QteASuivre is then capped at both the remaining quantity
                // and that total.
                double dispoPossible = Convert.ToDouble(Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduitEtSucc(d.IdProduit, d.IdSuccursale, false).disponible) + d.QteASuivre;
                double restantAExpedier = d.QteCommande - d.QteExpedie;
                if (restantAExpedier <= dispoPossible)
                    d.QteASuivre = restantAExpedier;
                if (restantAExpedier > dispoPossible)
                    d.QteASuivre = dispoPossible;
                if (d.QteASuivre < 0)//correction d'un bug introduit dans le passé où la qtéàsuivre pouvait devenir négative
                    d.QteASuivre = 0;
                //Correction des statuts
                if (d.Statut == 0 || d.Statut == 11 || d.Statut == 12)
                {
                    // The status rules match the category version. Example: QteCommande 5,
                    // QteExpedie 0, disponible 2 and QteASuivre 3 give dispoPossible 5, QteASuivre
                    // 5 and status 12; a line with QteExpedie above 0 and a hold below QteCommande
                    // keeps its status.
                    if (d.QteASuivre <= 0 && d.QteExpedie <= 0)
                        d.Statut = 0;
                    else if (d.QteASuivre > 0 && d.QteASuivre < d.QteCommande && d.QteExpedie <= 0)
                        d.Statut = 21;
                    else if (d.QteASuivre > 0 && d.QteASuivre == d.QteCommande)
                        d.Statut = 12;
                }
                d.Enregistrer(d.IdTransaction);
            }
        }
        /// <summary>
        /// Donne tous les produit de la catégorie à Allocation du stock
        /// </summary>
        /// <param name="idCat"></param>
        public static void ChangerPourAllocationDuStock(int idCat)
        {
            // Selects lines of the category's products that belong to transactions with
            // typetransaction 2 and have statut 0, 3, 12 or 21, oldest line first, with no filter
            // on qteasuivre. The product and transaction filters sit in the join conditions, so
            // the WHERE clause holds only the status choices. The second statement sets
            // ignorer_reserve_dispo to 0 for every product of the category.
            connexion.Commande.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCat;
            connexion.Commande.CommandText = "select dtl.* from detail_transaction as dtl join produit as p on p.id = dtl.idproduit and p.categorieproduit = @idCat join transaction as t on t.id = dtl.idtransaction and t.typetransaction = 2 where dtl.statut = 0 or dtl.statut = 3 or dtl.statut = 12 or dtl.statut = 21 order by dtl.idlignetransaction asc;" +
                "update produit set ignorer_reserve_dispo = 0 where categorieproduit = @idCat;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<DetailTransaction> donnees = new List<DetailTransaction>();
            while (reader.Read())
                donnees.Add(new DetailTransaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetString(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetDouble(10), reader.GetInt32(11), reader.GetDecimal(12), reader.GetDecimal(13), reader.GetDecimal(14), reader.GetString(15), reader.GetString(16), reader.GetDecimal(17), reader.GetInt32(18), reader.GetDateTime(19), reader.GetDateTime(20), reader.GetString(21), reader.GetInt32(22), reader.GetInt32(23), reader.GetDecimal(24), reader.GetString(25), reader.GetBoolean(26), reader.GetInt32(27)));
            connexion.Fermer();
            connexion.ViderParametres();
            //Correction de la qte a suivre de chaque detail et sauvegarde de chaque detail
            foreach (DetailTransaction d in donnees)
            {
                // dispoPossible is read before QteASuivre is overwritten, so it includes the
                // line's old hold. Unlike the reserve version, the hold is not capped here:
                // QteASuivre becomes the full remaining quantity, and dispoPossible only decides
                // the status below.
                double dispoPossible = Convert.ToDouble(Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduitEtSucc(d.IdProduit, d.IdSuccursale, false).disponible) + d.QteASuivre;
                d.QteASuivre = d.QteCommande - d.QteExpedie;
                if (d.QteASuivre < 0)//correction d'un bug introduit dans le passé où la qtéàsuivre pouvait devenir négative
                    d.QteASuivre = 0;
                //Correction des statuts
                if (d.Statut == 0 || d.Statut == 21 || d.Statut == 12)
                {
                    // Applies to status 0, 21 or 12. Nothing to follow and nothing shipped gives
                    // 0, a remaining quantity covered by dispoPossible gives 12, and otherwise the
                    // status becomes 11; status 3 lines keep their status. Example: QteCommande
                    // 10, QteExpedie 0, old QteASuivre 7 and disponible 1 give dispoPossible 8,
                    // QteASuivre 10 and status 11; with disponible 3 the status is 12. A fully
                    // shipped line, with QteCommande 4 and QteExpedie 4, skips the first test and
                    // becomes 12 whenever dispoPossible is at least 0.
                    if (d.QteASuivre <= 0 && d.QteExpedie <= 0)
                        d.Statut = 0;
                    else if (d.QteASuivre <= dispoPossible)
                        d.Statut = 12;
                    else if (d.QteASuivre > dispoPossible)
                        d.Statut = 11;
                }
                d.Enregistrer(d.IdTransaction);
            }
        }
        /// <summary>
        /// Donne le produit à Allocation du stock
        /// </summary>
        /// <param name="idProd"></param>
        public static void ChangerPourAllocationDuStockParProduit(int idProd)
        {
            // The per-product form of ChangerPourAllocationDuStock: it uses the same transaction
            // type and status filter, takes the oldest line first, and does not update the produit
            // table.
            connexion.Commande.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProd;
            connexion.Commande.CommandText = "select dtl.* from detail_transaction as dtl join transaction as t on t.id = dtl.idtransaction and t.typetransaction = 2 where dtl.idproduit = @idProd and (dtl.statut = 0 or dtl.statut = 3 or dtl.statut = 12 or dtl.statut = 21) order by dtl.idlignetransaction asc;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<DetailTransaction> donnees = new List<DetailTransaction>();
            while (reader.Read())
                donnees.Add(new DetailTransaction(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetString(6), reader.GetString(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetDouble(10), reader.GetInt32(11), reader.GetDecimal(12), reader.GetDecimal(13), reader.GetDecimal(14), reader.GetString(15), reader.GetString(16), reader.GetDecimal(17), reader.GetInt32(18), reader.GetDateTime(19), reader.GetDateTime(20), reader.GetString(21), reader.GetInt32(22), reader.GetInt32(23), reader.GetDecimal(24), reader.GetString(25), reader.GetBoolean(26), reader.GetInt32(27)));
            connexion.Fermer();
            connexion.ViderParametres();
            //Correction de la qte a suivre de chaque detail et sauvegarde de chaque detail
            foreach (DetailTransaction d in donnees)
            {
                // As in the category version, availability is read before QteASuivre is reset to
                // QteCommande minus QteExpedie.
                double dispoPossible = Convert.ToDouble(Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduitEtSucc(d.IdProduit, d.IdSuccursale, false).disponible) + d.QteASuivre;
                d.QteASuivre = d.QteCommande - d.QteExpedie;
                if (d.QteASuivre < 0)//correction d'un bug introduit dans le passé où la qtéàsuivre pouvait devenir négative
                    d.QteASuivre = 0;
                //Correction des statuts
                if (d.Statut == 0 || d.Statut == 21 || d.Statut == 12)
                {
                    // The status rules are the same, so a line whose remaining quantity exceeds
                    // dispoPossible becomes 11. Example: QteCommande 6, QteExpedie 1, disponible 0
                    // and old QteASuivre 2 give dispoPossible 2, QteASuivre 5 and status 11.
                    if (d.QteASuivre <= 0 && d.QteExpedie <= 0)
                        d.Statut = 0;
                    else if (d.QteASuivre <= dispoPossible)
                        d.Statut = 12;
                    else if (d.QteASuivre > dispoPossible)
                        d.Statut = 11;
                }
                d.Enregistrer(d.IdTransaction);
            }
        }
    }
}
