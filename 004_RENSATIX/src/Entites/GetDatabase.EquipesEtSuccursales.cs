/*
 * Gives the application's database helpers for invoice transport totals, teams and their cost
 * splits, tax numbers and branches, each as a method that runs one MySQL query and returns entity
 * objects or a single value. Every method follows the same sequence: open a fresh Connexion in a
 * using declaration, take its MySqlCommand, bind parameters, set CommandText, open the connection,
 * read, close, and usually clear the parameters. No state is kept between calls, so the methods
 * can be called in any order. Methods taking database and address pass them to the Connexion
 * constructor so the same query can target another database or server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing.Design;
using static RENSATIX.Entites.GetDatabase;
using System.ServiceModel;
using static RENSATIX.Entites.Usager;
using System.Data.Common;
using System.Windows.Forms;
using static RENSATIX.Entites.Succursale;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class PayableFournisseur
        {
            /// <summary>
            /// Sums the transport amounts of supplier payments whose invoice date falls in [du,
            /// au]. With no branch, category or product filter the query is a plain SUM over
            /// paiement_fournisseur. Any filter requires joins to detail rows, and those joins
            /// repeat each payment once per matching detail line. The filtered form therefore
            /// groups by payment inside a subquery and sums outside it. Example: a payment with
            /// transport 20 and three matching detail lines gives three joined rows, one grouped
            /// row, and adds 20, not 60.
            /// </summary>
            public decimal GetTransportComptabiliseTotal(DateTime du, DateTime au, int idSucc, string deCat, string aCat, string deProd, string aProd)
            {
                using Connexion con = new();
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du;
                cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au;
                // Both category bounds are bound as soon as either one is non-blank, so the
                // BETWEEN added later always has both parameters. A blank bound is passed through
                // unchanged.
                if (!string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat))
                {
                    cmd.Parameters.Add("@deCat", MySqlDbType.String).Value = deCat;
                    cmd.Parameters.Add("@aCat", MySqlDbType.String).Value = aCat;
                }
                if (!string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                {
                    cmd.Parameters.Add("@deProd", MySqlDbType.String).Value = deProd;
                    cmd.Parameters.Add("@aProd", MySqlDbType.String).Value = aProd;
                }
                // A branch id of 0 or less means no branch filter, and the parameter is then never
                // bound.
                if (idSucc > 0)
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                // The filtered case opens the outer SUM and the inner select that the group by and
                // ") x" added further down close. The unfiltered case needs no subquery because no
                // join repeats payment rows.
                if (idSucc > 0 || !string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat)
                    || !string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                    cmd.CommandText += "select sum(Transport) from (SELECT pf.transport Transport FROM paiement_fournisseur AS pf ";
                else
                    cmd.CommandText = "SELECT sum(pf.transport) Transport FROM paiement_fournisseur AS pf ";
                if (idSucc > 0 || !string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat)
                    || !string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                {
                    // These two joins link each payment to its order lines through
                    // detail_paiement_fournisseurs. Every filter below builds on the dtlComm alias
                    // they create.
                    cmd.CommandText += "join detail_paiement_fournisseurs as dtl on dtl.idpaiementfournisseur = pf.id join detail_commande as dtlComm on dtlComm.idlignecommande = dtl.idlignecommande ";
                    // The product join is needed for both category and product filters, because
                    // the category code is reached through p.categorieproduit.
                    if (!string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat)
                    || !string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                        cmd.CommandText += "join produit as p on p.id = dtlComm.idproduit ";
                    // This text has no keyword of its own and extends the ON clause of the produit
                    // join just appended. It must come straight after that join and before any
                    // other join.
                    if (!string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                        cmd.CommandText += "and p.numero between @deProd and @aProd ";
                    // The category join refers to alias p, so it can only follow the produit join
                    // above. The code range is applied inside its ON clause.
                    if (!string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat))
                        cmd.CommandText += "join categories as cat on cat.idcategories = p.categorieproduit and cat.code between @deCat and @aCat ";
                    // The branch filter goes through the order header, which holds idsuccursale,
                    // joined from the order line's idcommande.
                    if (idSucc > 0)
                        cmd.CommandText += "join commande as c on c.id = dtlComm.idcommande and c.idsuccursale = @idSucc ";
                }

                // Wrapping both sides in date() compares calendar days only. An invoice stamped
                // late in the day of au is still included, and the range is inclusive at both
                // ends.
                cmd.CommandText += "where date(pf.Date_Facture) BETWEEN date(@du) AND date(@au) ";

                // Grouping by payment id collapses the join duplicates to one row per payment
                // before the outer SUM. The alias x is required by MySQL for a derived table.
                if (idSucc > 0 || !string.IsNullOrWhiteSpace(deCat) || !string.IsNullOrWhiteSpace(aCat)
                    || !string.IsNullOrWhiteSpace(deProd) || !string.IsNullOrWhiteSpace(aProd))
                    cmd.CommandText += "group by pf.id) x";


                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                // SUM over no matching rows returns one row holding NULL. The IsDBNull check
                // therefore leaves the result at 0 for an empty period rather than throwing.
                decimal result = 0;
                if (dataReader.Read())
                {
                    if (!dataReader.IsDBNull(0))
                        result = dataReader.GetDecimal(0);
                }
                cmd.Connection.Close();
                // Clearing after Close empties the command's parameter collection, so leftover
                // @du/@au bindings do not remain on it.
                cmd.Parameters.Clear();
                return result;

            }

        }
        /// <summary>
        /// Groups queries about teams: users flagged as teams, per-invoice split rows in
        /// equipe_repartition, and membership rows in equipes.
        /// </summary>
        public class Equipe
        {
            public Equipe() { }

            /// <summary>
            /// Returns every usager row with estequipe = 1 as a Usager, mapping columns by
            /// position. The table's column order must therefore match these ordinals. Column 25 is
            /// skipped, column 35 is not read and null goes in its slot, and only columns 32 to 34
            /// are checked for NULL. Several flags are stored as small integers and turned into
            /// booleans with Convert.ToBoolean, where any non-zero value becomes true. Columns 13
            /// and 15 are read directly with GetBoolean.
            /// </summary>
            public List<Entites.Usager> GetLstEquipe()
            {
                using Connexion con = new Connexion();
                MySqlCommand cmd = con.MySqlCommande;
                cmd.CommandText = "select * from usager where estequipe = 1;";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                List<Entites.Usager> lst = new List<Entites.Usager>();
                while (dataReader.Read())
                {
                    lst.Add(new Entites.Usager(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetInt32(2), dataReader.GetString(3), dataReader.GetString(4),
                        Convert.ToBoolean(dataReader.GetInt16(5)), Convert.ToBoolean(dataReader.GetInt16(6)), dataReader.GetString(7), dataReader.GetDouble(8), (DefaultMenu)dataReader.GetInt32(9),
                        dataReader.GetString(10), dataReader.GetString(11), dataReader.GetString(12),
                        dataReader.GetBoolean(13), dataReader.GetInt32(14)
                        , dataReader.GetBoolean(15), Convert.ToBoolean(dataReader.GetInt16(16)),
                        Convert.ToBoolean(dataReader.GetInt16(17)), dataReader.GetInt32(18), Convert.ToBoolean(dataReader.GetInt16(19)), dataReader.GetString(20), dataReader.GetInt32(21), dataReader.GetString(22),
                        dataReader.GetInt16(23), dataReader.GetString(24), dataReader.GetString(26), (PlatformeCourriel)dataReader.GetInt16(27), dataReader.GetString(28), (Visibilite)(int)dataReader.GetInt16(29), (License)(int)dataReader.GetInt16(30), (TypeEmploye)(int)dataReader.GetInt16(31),
                         dataReader.IsDBNull(32) ? null : dataReader.GetTimeSpan(32),
                         dataReader.IsDBNull(33) ? null : dataReader.GetTimeSpan(33),
                         dataReader.IsDBNull(34) ? null : dataReader.GetTimeSpan(34),
                         null,
                         Convert.ToBoolean(dataReader.GetInt16(36))));
                    // lst[lst.Count - 1] is the Usager just added. MapAdditionalFields receives it
                    // while the reader is still on the same row, so it can read further columns
                    // before the next Read moves on.
                    Entites.Usager.MapAdditionalFields(lst[lst.Count - 1], dataReader);
                }

                cmd.Connection.Close();
                return lst;
            }

            /// <summary>
            /// Loads every split row unfiltered, mapping the first five columns by position into
            /// repartition.
            /// </summary>
            public List<repartition> GetLstRepartition()
            {
                using Connexion con = new();
                MySqlCommand cmd = con.MySqlCommande;
                cmd.CommandText = "select * from equipe_repartition;";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                List<repartition> lst = new List<repartition>();

                while (dataReader.Read())
                {
                    lst.Add(new repartition(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetInt32(2), dataReader.GetDouble(3), dataReader.GetDouble(4)));
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Same mapping as GetLstRepartition, limited to rows whose nofacture equals fact
            /// exactly.
            /// </summary>
            public List<repartition> GetLstRepartitionParFacture(string fact)
            {
                using Connexion con = new();
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@fact", MySqlDbType.String).Value = fact;
                cmd.CommandText = "select * from equipe_repartition where nofacture = @fact;";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                List<repartition> lst = new List<repartition>();

                while (dataReader.Read())
                {
                    lst.Add(new repartition(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetInt32(2), dataReader.GetDouble(3), dataReader.GetDouble(4)));
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Reports whether any split row exists for the invoice, and LIMIT 1 stops at the first
            /// match. Because the test uses LIKE, % or _ inside facture act as wildcards, unlike
            /// the equality in GetLstRepartitionParFacture. HasRows is captured before Close
            /// because the reader cannot be queried once the connection is closed.
            /// </summary>
            public bool RepartitionExiste(string facture)
            {
                using Connexion con = new();
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@fact", MySqlDbType.String).Value = facture;
                cmd.CommandText = "select id from equipe_repartition where nofacture like @fact limit 1;";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                bool result = dataReader.HasRows;
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return result;
            }


            /// <summary>
            /// Returns the equipes rows whose id column equals idEquipe, each mapped from its first
            /// three columns. An unknown id yields an empty list, not null.
            /// </summary>
            public List<Entites.Equipe> GetLstMembres(int idEquipe, string database = null, string address = null)
            {
                using Connexion con = new(database, address);
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@idEquipe", MySqlDbType.Int32).Value = idEquipe;
                cmd.CommandText = "SELECT * FROM equipes WHERE id=@idEquipe";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                List<Entites.Equipe> liste = new List<Entites.Equipe>();
                while (dataReader.Read())
                {
                    liste.Add(new Entites.Equipe(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetDouble(2)));
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();

                return liste;
            }
        }

        /// <summary>
        /// Looks up the tax number for a tax id and returns an empty string when no taxe row
        /// matches.
        /// </summary>
        public class TaxeAcombaX
        {
            public TaxeAcombaX() { }

            public string GetNumeroTaxeParId(int idTaxe)
            {
                using Connexion con = new();
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@idTax", MySqlDbType.Int32).Value = idTaxe;
                cmd.CommandText = "select numero from taxe where idtaxe = @idTax;";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                string result = string.Empty;
                if (dataReader.Read())
                    result = dataReader.GetString(0);
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return result;
            }
        }
        public partial class Succursale
        {

            public Succursale() { }

            /// <summary>
            /// Builds display rows from an explicit column list, so the ordinals below follow that
            /// list, not the table layout. Phone numbers from succursale_telephone are merged into
            /// one string, so two numbers A and B give "A, B". ifnull turns a branch with no phone
            /// into '' so GetString(8) receives text instead of NULL. Rows come back sorted by
            /// name.
            /// </summary>
            public List<Entites.Succursale> GetLstSuccursalePourAffichage(string database = null, string address = null)
            {
                using Connexion con = new Connexion(database, address);
                MySqlCommand cmd = con.MySqlCommande;
                cmd.CommandText = "select s.numero, s.nom, s.adresse, s.statut, s.ville, s.idpays, s.idprovince, s.code_postal, ifnull((select group_concat(t.numero separator ', ') from succursale_telephone as t where t.idsuccursale = s.numero), '')," +
                    " s.e_cueillette_na,s.est_entrepot from succursale as s order by nom;";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                List<Entites.Succursale> lst = new List<Entites.Succursale>();
                while (dataReader.Read())
                {
                    Entites.Succursale s = new Entites.Succursale();
                    s.numero = dataReader.GetInt32(0);
                    s.nom = dataReader.GetString(1);
                    s.adresse = dataReader.GetString(2);
                    s.statut = Convert.ToBoolean(dataReader.GetInt16(3));
                    s.Ville = dataReader.GetString(4);
                    s.IdPays = dataReader.GetInt32(5);
                    s.IdProvince = dataReader.GetInt32(6);
                    s.CodePostal = dataReader.GetString(7);
                    s.telephone = dataReader.GetString(8);
                    s.ECueilletteNA = Convert.ToBoolean(dataReader.GetInt16(9));
                    s.EstEntrepot = Convert.ToBoolean(dataReader.GetInt16(10));

                    lst.Add(s);
                }

                cmd.Connection.Close();
                return lst;
            }

            /// <summary>
            /// Returns branches as full entities, optionally only those with Statut = 1. The
            /// constructor takes columns 0 to 26 and 30 by position, and null goes in the slot
            /// after the column 26 flag. Column 29 is never read. The logo (27) and Shopify
            /// location (28) may be NULL, so they are assigned after construction only when
            /// present.
            /// </summary>
            public List<Entites.Succursale> GetLstSuccursales(bool seulementActif = false, string database = null, string address = null)
            {
                using Connexion con = new Connexion(database, address);
                MySqlCommand cmd = con.MySqlCommande;
                if (seulementActif)
                    cmd.CommandText = "SELECT * FROM succursale where Statut=1;";
                else
                    cmd.CommandText = "SELECT * FROM succursale;";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                List<Entites.Succursale> lst = new List<Entites.Succursale>();
                while (dataReader.Read())
                {
                    Entites.Succursale s = new Entites.Succursale(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), dataReader.GetString(3),
                        Convert.ToBoolean(dataReader.GetValue(4)), dataReader.GetString(5), dataReader.GetString(6), dataReader.GetString(7), dataReader.GetString(8),
                        dataReader.GetString(9), dataReader.GetString(10), dataReader.GetString(11), dataReader.GetString(12), dataReader.GetString(13),
                        dataReader.GetInt32(14), dataReader.GetString(15), dataReader.GetString(16),
                        dataReader.GetInt16(17), Convert.ToBoolean(dataReader.GetInt16(18)),
                        dataReader.GetInt16(19), Convert.ToBoolean(dataReader.GetInt16(20)), dataReader.GetString(21),
                        dataReader.GetInt32(22), dataReader.GetInt32(23), dataReader.GetString(24), (Parametre.Langue)dataReader.GetInt16(25), Convert.ToBoolean(dataReader.GetInt16(26)),
                        null,
                        dataReader.GetBoolean(30));
                    if (!dataReader.IsDBNull(27))
                        s.LogoCompagnie = (byte[])dataReader.GetValue(27);
                    if (!dataReader.IsDBNull(28))
                        s.IdShopifyLocation = dataReader.GetInt64(28);
                    lst.Add(s);
                }
                cmd.Connection.Close();
                return lst;
            }

            /// <summary>
            /// Returns the branch whose Numero equals id, or null when none matches. The mapping
            /// matches GetLstSuccursales, except column 28 is never read here, so IdShopifyLocation
            /// is not set from the database by this method.
            /// </summary>
            public Entites.Succursale GetSuccursaleParId(int id, string database = null, string address = null)
            {
                using Connexion con = new Connexion(database, address);
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@Numero", MySqlDbType.Int32).Value = id;
                cmd.CommandText = "SELECT * FROM succursale WHERE @Numero = Numero";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                Entites.Succursale s = null;
                if (dataReader.Read())
                {
                    {
                        s = new Entites.Succursale(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), dataReader.GetString(3),
                        Convert.ToBoolean(dataReader.GetValue(4)), dataReader.GetString(5), dataReader.GetString(6), dataReader.GetString(7), dataReader.GetString(8),
                        dataReader.GetString(9), dataReader.GetString(10), dataReader.GetString(11), dataReader.GetString(12), dataReader.GetString(13),
                        dataReader.GetInt32(14), dataReader.GetString(15), dataReader.GetString(16),
                        dataReader.GetInt16(17), Convert.ToBoolean(dataReader.GetInt16(18)),
                        dataReader.GetInt16(19), Convert.ToBoolean(dataReader.GetInt16(20)), dataReader.GetString(21),
                        dataReader.GetInt32(22), dataReader.GetInt32(23), dataReader.GetString(24), (Parametre.Langue)dataReader.GetInt16(25), Convert.ToBoolean(dataReader.GetInt16(26)),
                        null,
                        dataReader.GetBoolean(30));
                        if (!dataReader.IsDBNull(27))
                            s.LogoCompagnie = (byte[])dataReader.GetValue(27);
                    }
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return s;
            }

            /// <summary>
            /// Returns one branch with statut = 1, or null if none is active. With LIMIT 1 and no
            /// ORDER BY, the query does not say which active branch comes back when there are
            /// several. The pooling flag is passed to Connexion along with database and address.
            /// </summary>
            public Entites.Succursale GetPremiereSuccursaleActive(string database = null, string address = null, bool pooling = true)
            {
                using Connexion con = new Connexion(database, address, pooling);
                MySqlCommand cmd = con.MySqlCommande;
                cmd.CommandText = "SELECT * FROM succursale where statut = 1 limit 1;";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                Entites.Succursale s = null;
                if (dataReader.Read())
                {
                    {
                        s = new Entites.Succursale(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), dataReader.GetString(3), Convert.ToBoolean(dataReader.GetValue(4)), dataReader.GetString(5), dataReader.GetString(6), dataReader.GetString(7), dataReader.GetString(8),
                        dataReader.GetString(9), dataReader.GetString(10), dataReader.GetString(11), dataReader.GetString(12), dataReader.GetString(13),
                        dataReader.GetInt32(14), dataReader.GetString(15), dataReader.GetString(16),
                        dataReader.GetInt16(17), Convert.ToBoolean(dataReader.GetInt16(18)),
                        dataReader.GetInt16(19), Convert.ToBoolean(dataReader.GetInt16(20)), dataReader.GetString(21),
                        dataReader.GetInt32(22), dataReader.GetInt32(23), dataReader.GetString(24), (Parametre.Langue)dataReader.GetInt16(25), Convert.ToBoolean(dataReader.GetInt16(26)),
                        null,
                        dataReader.GetBoolean(30));
                        if (!dataReader.IsDBNull(27))
                            s.LogoCompagnie = (byte[])dataReader.GetValue(27);
                    }
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return s;
            }

            /// <summary>
            /// Returns the numero of the first branch whose name matches nom under LIKE, or 0 when
            /// none does. Wildcards in nom can match several branches, and only the first row read
            /// is used.
            /// </summary>
            public int GetIdSuccursaleParNom(string nom)
            {
                using Connexion con = new Connexion();
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                cmd.CommandText = "select numero from succursale where nom like @nom;";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                int id = 0;
                if (dataReader.Read())
                    id = dataReader.GetInt32(0);
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return id;
            }

            /// <summary>
            /// Lists the names of active branches in ascending order. Inactive branches are left
            /// out, unlike GetLstSuccursales with its default argument.
            /// </summary>
            public List<string> GetListeNomSuccursale()
            {
                using Connexion con = new();
                MySqlCommand cmd = con.MySqlCommande;
                cmd.CommandText = "select nom from succursale where statut = 1 order by nom asc;";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                List<string> list = new List<string>();
                while (dataReader.Read())
                {
                    list.Add(dataReader.GetString(0));
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return list;
            }

            /// <summary>
            /// Returns the name of the branch whose Numero equals id, or an empty string when none
            /// matches. The loop overwrites nom on each row, so with several matches the last row
            /// read wins.
            /// </summary>
            public string GetSuccursaleNomParId(int id, string database = null, string address = null)
            {
                using Connexion con = new Connexion(database, address);
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@Numero", MySqlDbType.Int32).Value = id;
                cmd.CommandText = "SELECT Nom FROM succursale WHERE @Numero = Numero";
                cmd.Connection.Open();
                MySqlDataReader dataReader = cmd.ExecuteReader();
                string nom = "";
                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        nom = dataReader.GetString(0);
                    }
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return nom;
            }
        }
    }
}
