/*
 * Defines the row types that the inventory report form fills from the database and hands to its
 * reports, plus the report catalogue and the store of inventory-count start dates. Each row class
 * keeps French and English descriptions side by side, and a computed property picks one through
 * Langue.IsAnglais() each time it is read. PriseInventaire.Date is the only type here that touches
 * the database: it reads, inserts and resets rows of date_priseinv. Each of its operations has two
 * overloads. One opens and closes its own Connexion. The other runs on a caller's MySqlCommand
 * whose connection is already open. Rapport maps each Type value to the label shown to the user.
 */
using ControlesRensatix;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRapportInventaire : QRibbonForm
    {
        /// <summary>
        /// Static and not readonly, so every instance of the form shares this one value, and any
        /// code in the class can change it for all of them.
        /// </summary>
        static int VALIDATION_DELAY = 500;

        #region Classes

        /// <summary>
        /// One product line of an inventory list. The three constructors chain to the first one, so
        /// each of them sets the product, category, quantity, supplier, unit, cost, price and
        /// reserve fields the same way.
        /// </summary>
        public class Inventaire
        {
            public string NumeroProduit { get; set; }
            public string DescriptionFrProduit { get; set; }
            public string DescriptionAnProduit { get; set; }
            /// <summary>
            /// Works the language out again on each read, so a language switch shows up in rows
            /// that already exist. It returns null when the field for the chosen language was never
            /// filled.
            /// </summary>
            public string DescriptionProduit { get { return Langue.IsAnglais() ? DescriptionAnProduit : DescriptionFrProduit; } }
            public string DescriptionFrCategorie { get; set; }
            public string DescriptionAnCategorie { get; set; }
            public string DescriptionCategorie { get { return Langue.IsAnglais() ? DescriptionAnCategorie : DescriptionFrCategorie; } }
            public string Fournisseur { get; set; }
            public string UniteMesure { get; set; }
            public string NomEtagere { get; set; }
            public decimal Quantite { get; set; }
            public decimal Reserve { get; set; }
            public decimal CoutAchat { get; set; }
            public decimal Prix { get; set; }
            public int IdLoc { get; set; }
            public int IdCat { get; set; }
            public string Succursale { get; set; }

            /// <summary>
            /// Base constructor. IdLoc and IdCat stay 0, and NomEtagere and Succursale stay null,
            /// unless a chained constructor sets them.
            /// </summary>
            public Inventaire(string numProd, string descripFrProd, string descripAnProd, string descripFrCat, string descripAnCat, decimal qte, string fourn, string um, decimal cout, decimal prix, decimal reserve)
            {
                NumeroProduit = numProd;
                DescriptionAnCategorie = descripAnCat;
                DescriptionAnProduit = descripAnProd;
                DescriptionFrCategorie = descripFrCat;
                DescriptionFrProduit = descripFrProd;
                Quantite = qte;
                Fournisseur = fourn;
                UniteMesure = um;
                CoutAchat = cout;
                Prix = prix;
                Reserve = reserve;
            }

            /// <summary>
            /// Same as the base constructor, plus the category id. The location fields stay at
            /// their defaults.
            /// </summary>
            public Inventaire(string numProd, string descripFrProd, string descripAnProd, string descripFrCat, string descripAnCat, decimal qte, string fourn, string um, decimal cout, decimal prix, int idCat, decimal reserve) : this(numProd, descripFrProd, descripAnProd, descripFrCat, descripAnCat, qte, fourn, um, cout, prix, reserve)
            {
                IdCat = idCat;

            }

            /// <summary>
            /// Takes prix before coutAchat and puts fournisseur and uniteMesure after them, then
            /// passes them to the base constructor in that constructor's own order. Callers must
            /// follow this signature and not the base one. IdCat stays 0 here.
            /// </summary>
            public Inventaire(string numProd, string descripFrProd, string descripAnProd, string descripFrCat, string descripAnCat, decimal qte, decimal prix, decimal coutAchat, string fournisseur, string uniteMesure,
                int idLoc, string loc, string succ, decimal reserve) : this(numProd, descripFrProd, descripAnProd, descripFrCat, descripAnCat, qte, fournisseur, uniteMesure, coutAchat, prix, reserve)
            {
                IdLoc = idLoc;
                NomEtagere = loc;
                Succursale = succ;
            }

        }

        /// <summary>
        /// One row of the inventory valuation. Which ids and category fields get filled depends on
        /// the constructor used.
        /// </summary>
        public class Evaluation
        {
            #region Propriétés

            public int IdFournisseur { get; set; }

            public int IdCat { get; set; }

            public string Produit { get; set; }

            public string DescriptionFrProduit { get; set; }

            public string DescriptionAnProduit { get; set; }

            public string DescriptionProduit { get { return Langue.IsAnglais() ? DescriptionAnProduit : DescriptionFrProduit; } }

            public string DescriptionFrCategorie { get; set; }

            public string DescriptionAnCategorie { get; set; }

            public string DescriptionCategorie { get { return Langue.IsAnglais() ? DescriptionAnCategorie : DescriptionFrCategorie; } }

            public string UM { get; set; }

            public decimal Cout { get; set; }

            public decimal Prix { get; set; }

            public decimal Quantite { get; set; }

            public string Fournisseur { get; set; }

            #endregion

            #region Constructeurs

            /// <summary>
            /// Leaves IdCat and IdFournisseur at 0 and Fournisseur at null.
            /// </summary>
            public Evaluation(string prod, string descripFrProd, string descripAnProd, decimal cout, decimal prix, decimal qte, string descripFrCat, string descripAnCat, string um)
            {
                Produit = prod;
                DescriptionFrProduit = descripFrProd;
                DescriptionAnProduit = descripAnProd;
                Cout = cout;
                Prix = prix;
                Quantite = qte;
                DescriptionFrCategorie = descripFrCat;
                DescriptionAnCategorie = descripAnCat;
                UM = um;
            }

            /// <summary>
            /// Chains to the category-aware constructor and then also records the category id.
            /// </summary>
            public Evaluation(string prod, string descripFrProd, string descripAnProd, decimal cout, decimal prix, decimal qte, string descripFrCat, string descripAnCat, int idCat, string um) : this(prod, descripFrProd, descripAnProd, cout, prix, qte, descripFrCat, descripAnCat, um)
            {
                IdCat = idCat;
            }

            /// <summary>
            /// Does not chain, so both category descriptions stay null and DescriptionCategorie
            /// returns null. IdCat stays 0. This is the supplier-keyed form of the row.
            /// </summary>
            public Evaluation(string prod, string descripFrProd, string descripAnProd, decimal cout, decimal prix, decimal qte, string um, int idFournisseur, string fournisseur)
            {
                Produit = prod;
                DescriptionFrProduit = descripFrProd;
                DescriptionAnProduit = descripAnProd;
                Cout = cout;
                Prix = prix;
                Quantite = qte;
                UM = um;

                IdFournisseur = idFournisseur;
                Fournisseur = fournisseur;

            }

            /// <summary>
            /// Lets callers build a row with an object initializer and set only the properties they
            /// need.
            /// </summary>
            public Evaluation() { }

            #endregion

            #region ProduitNonExpedier
            /// <summary>
            /// One stock movement that has not been shipped yet, tagged with branch, category and
            /// supplier ids so callers can group on them.
            /// </summary>
            public class ProduitNonExpedier
            {
                #region Propriétés

                public DateTime DateMouvement { get; set; }

                public decimal Quantite { get; set; }

                public decimal Cout { get; set; }

                public decimal ProvisionTransport { get; set; }

                public int IdSuccursale { get; set; }

                public int IdCategorie { get; set; }

                public int IdFournisseur { get; set; }

                /// <summary>
                /// Quantity times unit cost. For example, Quantite 4 and Cout 2.50 give 10.00.
                /// </summary>
                public decimal GetTotal { get { return Quantite * Cout; } }

                /// <summary>
                /// Adds the transport provision to each unit before multiplying. For example, 4 ×
                /// (2.50 + 0.25) = 11.00, against 10.00 from GetTotal.
                /// </summary>
                public decimal GetTotalAvecProvision { get { return Quantite * (Cout + ProvisionTransport); } }

                #endregion
            }
            #endregion

        }

        /// <summary>
        /// Holds the total value for one category or supplier, plus the value of unshipped
        /// products, which is kept apart. It has no constructor, so it is filled through its
        /// setters.
        /// </summary>
        public class EvalParCategorie
        {
            #region Propriétés

            public int IdCategorie { get; set; }

            public int IdFournisseur { get; set; }

            public string Code { get; set; }

            public string DescriptionFr { get; set; }

            public string DescriptionAn { get; set; }

            public string Description { get { return Langue.IsAnglais() ? DescriptionAn : DescriptionFr; } }

            public decimal Valeur { get; set; }

            public decimal ValeurProduitsNonExp { get; set; }
            #endregion
        }

        /// <summary>
        /// One line of the count sheet, giving the product, where it is stored, the quantity on
        /// hand and the dye lot.
        /// </summary>
        public class PriseInventaire
        {
            public string Produit { get; set; }

            public string DescriptionFr { get; set; }

            public string DescriptionAn { get; set; }

            public string DescriptionProduit { get { return Langue.IsAnglais() ? DescriptionAn : DescriptionFr; } }

            public string DescriptionFrCat { get; set; }

            public string DescriptionAnCat { get; set; }

            public string DescriptionCategorie { get { return Langue.IsAnglais() ? DescriptionAnCat : DescriptionFrCat; } }

            public string UM { get; set; }

            public string Succursale { get; set; }

            public string Localisation { get; set; }

            public decimal Quantite { get; set; }

            public string LotTeinture { get; set; }

            /// <summary>
            /// Copies every argument straight into its property, with nothing checked or converted.
            /// </summary>
            public PriseInventaire(string prod, string descripFr, string descripAn, string descripFrCat, string descripAnCat, string loc, decimal qte, string um,
                string succ, string lotTeinture)
            {
                Produit = prod;
                DescriptionFr = descripFr;
                DescriptionAn = descripAn;
                DescriptionFrCat = descripFrCat;
                DescriptionAnCat = descripAnCat;
                Localisation = loc;
                Quantite = qte;
                UM = um;
                Succursale = succ;
                LotTeinture = lotTeinture;
            }

            /// <summary>
            /// Lets callers build a row with an object initializer.
            /// </summary>
            public PriseInventaire() { }
            #region Date

            /// <summary>
            /// One row of date_priseinv, pairing a count start date with a category id. Both values
            /// are set only in the constructor, so an instance cannot change after it is built.
            /// </summary>
            public class Date
            {
                #region Propriétés & variables

                private DateTime date;
                /// <summary>
                /// Représente la date où la prise d'inventaire fut commencée.
                /// </summary>
                public DateTime DateDePrise { get { return date; } }

                private int idCategorie;

                public int IdCategorie { get { return idCategorie; } }

                #endregion

                #region Constructeurs

                public Date(DateTime date, int idCat)
                {
                    this.date = date;
                    idCategorie = idCat;
                }

                #endregion

                #region Fonctions/Procédures

                /// <summary>
                /// Insert dans la base de donnée une nouvelle date.
                /// </summary>
                public void Insert()
                {
                    // Opens its own connection for this single insert and closes it again before
                    // the using block disposes it.
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand cmd = c.MySqlCommande;
                        // Only the calendar day is stored, because .Date drops the time of day and
                        // the parameter is typed Date.
                        cmd.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                        cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;

                        // Gives no column list, so the values go in by table column order: date
                        // first, then category id.
                        cmd.CommandText = "insert into date_priseinv values(@date, @idCat);";

                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Runs on the caller's command, whose connection must already be open. The caller
                /// keeps control of the connection and of any transaction on it. Parameters are
                /// cleared afterwards so the same command can be reused, but this step is skipped
                /// if ExecuteNonQuery throws.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;

                    commande.CommandText = "insert into date_priseinv values(@date, @idCat);";

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Retourne la date en rapport avec la demande de prise d'inventaire.
                /// </summary>
                /// <param name="idCat">Categorie de produit</param>
                public static PriseInventaire.Date GetDate(int idCat)
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand cmd = c.MySqlCommande;

                        cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                        cmd.CommandText = "select date from date_priseinv where idcategorie = @idCat;";

                        cmd.Connection.Open();

                        MySqlDataReader reader = cmd.ExecuteReader();
                        PriseInventaire.Date d = null;

                        // Only the first row is read. If several rows match idCat, the others are
                        // ignored.
                        if (reader.Read())
                            d = new PriseInventaire.Date(reader.GetDateTime(0), idCat);

                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return d;
                    }
                }

                /// <summary>
                /// Same lookup on an open command supplied by the caller. The connection is not
                /// opened or closed here.
                /// </summary>
                public static PriseInventaire.Date GetDate(MySqlCommand commande, int idCat)
                {
                    commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                    commande.CommandText = "select date from date_priseinv where idcategorie = @idCat;";

                    MySqlDataReader reader = commande.ExecuteReader();
                    PriseInventaire.Date d = null;

                    if (reader.Read())
                        d = new PriseInventaire.Date(reader.GetDateTime(0), idCat);

                    // Disposes the reader before the method returns. MySqlConnector allows only
                    // one open reader per connection, so the caller's command could not run its
                    // next statement while this one stayed open.
                    reader.Dispose();
                    commande.Parameters.Clear();

                    return d;
                }

                /// <summary>
                /// On supprime la date de prise d'inventaire qui avait été assignée au double inventaire
                /// </summary>
                public static void Reset()
                {
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand cmd = c.MySqlCommande;

                        // Uses the local machine's clock, with the time removed.
                        cmd.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now.Date;
                        cmd.CommandText = "update date_priseinv set date = @date where idcategorie = 0;" +
                            "delete from date_priseinv where idcategorie > 0;";

                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Same reset on the caller's open command. It runs inside whatever transaction the
                /// caller already has open on that connection.
                /// </summary>
                public static void Reset(MySqlCommand commande)
                {
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now.Date;
                    commande.CommandText = "update date_priseinv set date = @date where idcategorie = 0;" +
                        "delete from date_priseinv where idcategorie > 0;";

                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                #endregion
            }

            #endregion
        }

        /// <summary>
        /// Lists the reports the form can produce and gives each one a display label in the current
        /// language.
        /// </summary>
        public class Rapport
        {
            #region Énumérations

            public enum Type
            {
                backorder,
                minimumMaximum,
                produitsEnCommande,
                commandesNonConfirmees,
                evaluationInventaire,
                listeInventaire,
                priseInventaire,
                ecartInventaire,
                mouvementInventaire,
                bonDeRetour,
                bonsDeLivraison,
                bonDeRetourClient,
                debutPriseInventaire,
                produitsARammasser
            }

            #endregion

            /// <summary>
            /// Backorder and minimumMaximum use the same label in both languages. Any Type value
            /// without a case returns an empty string.
            /// </summary>
            public static string RapportToString(Type rapport)
            {
                switch (rapport)
                {
                    case Type.backorder:
                        return "Backorder";
                    case Type.bonDeRetour:
                        return Langue.IsAnglais() ? "Merchandise Return (supplier)" : "Bons de retour fournisseur";
                    case Type.bonDeRetourClient:
                        return Langue.IsAnglais() ? "Merchandise Return (customer)" : "Bons de retour client";
                    case Type.commandesNonConfirmees:
                        return Langue.IsAnglais() ? "Unconfirmed Orders" : "Commandes non confirmées";
                    case Type.ecartInventaire:
                        return Langue.IsAnglais() ? "Discrepancy due to inventory audit" : "Écart dû à la prise d'inventaire";
                    case Type.evaluationInventaire:
                        return Langue.IsAnglais() ? "Inventory valuation" : "Évaluation de l'inventaire";
                    case Type.listeInventaire:
                        return Langue.IsAnglais() ? "List of Inventory" : "Liste de l'inventaire";
                    case Type.minimumMaximum:
                        return "Min-Max / Batch";
                    case Type.mouvementInventaire:
                        return Langue.IsAnglais() ? "Inventory Turnover" : "Mouvement de l'inventaire";
                    case Type.priseInventaire:
                        return Langue.IsAnglais() ? "Products to be inventoried" : "Produits à inventorier";
                    case Type.produitsEnCommande:
                        return Langue.IsAnglais() ? "Products on order" : "Produits en commande";
                    case Type.bonsDeLivraison:
                        return Langue.IsAnglais() ? "Preparation slips issued, prepared and partially shipped" : "Bons de préparation émis, préparés et partiellement expédiés";
                    case Type.debutPriseInventaire:
                        return Langue.IsAnglais() ? "Start inventory audit" : "Début prise d'inventaire";
                    case Type.produitsARammasser:
                        return Langue.IsAnglais() ? "Products to pickup" : "Produits à ramasser";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Gives the same labels, except that debutPriseInventaire, priseInventaire and
            /// ecartInventaire start with 1, 2 and 3. When labels are sorted as text, those three
            /// therefore come first, in that order. produitsARammasser has no case here, so it
            /// returns an empty string.
            /// </summary>
            public static string RapportToStringCustomTri(Type rapport)
            {
                switch (rapport)
                {
                    case Type.backorder:
                        return "Backorder";
                    case Type.bonDeRetour:
                        return Langue.IsAnglais() ? "Merchandise Return (supplier)" : "Bons de retour fournisseur";
                    case Type.bonDeRetourClient:
                        return Langue.IsAnglais() ? "Merchandise Return (customer)" : "Bons de retour client";
                    case Type.commandesNonConfirmees:
                        return Langue.IsAnglais() ? "Unconfirmed Orders" : "Commandes non confirmées";
                    case Type.ecartInventaire:
                        return Langue.IsAnglais() ? "3Discrepancy due to inventory audit" : "3Écart dû à la prise d'inventaire";
                    case Type.evaluationInventaire:
                        return Langue.IsAnglais() ? "Inventory valuation" : "Évaluation de l'inventaire";
                    case Type.listeInventaire:
                        return Langue.IsAnglais() ? "List of Inventory" : "Liste de l'inventaire";
                    case Type.minimumMaximum:
                        return "Min-Max / Batch";
                    case Type.mouvementInventaire:
                        return Langue.IsAnglais() ? "Inventory Turnover" : "Mouvement de l'inventaire";
                    case Type.priseInventaire:
                        return Langue.IsAnglais() ? "2Products to be inventoried" : "2Produits à inventorier";
                    case Type.produitsEnCommande:
                        return Langue.IsAnglais() ? "Products on order" : "Produits en commande";
                    case Type.bonsDeLivraison:
                        return Langue.IsAnglais() ? "Preparation slips issued, prepared and partially shipped" : "Bons de préparation émis, préparés et partiellement expédiés";
                    case Type.debutPriseInventaire:
                        return Langue.IsAnglais() ? "1Start inventory audit" : "1Début prise de l'inventaire";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// One product's count discrepancy, comparing the quantity before the count with the
        /// quantity after it, and priced at unit cost.
        /// </summary>
        public class EcartInventaire
        {
            #region Propriétés

            /// <summary>
            /// A public field, not a property. Only the full constructor sets it, so it stays
            /// DateTime.MinValue after the parameterless constructor.
            /// </summary>
            public DateTime Date;

            public string Produit { get; set; }

            public string Stock { get; set; }

            public string DescriptionFr { get; set; }

            public string DescriptionAn { get; set; }

            public string DescriptionProduit { get { return Langue.IsAnglais() ? DescriptionAn : DescriptionFr; } }

            public string DescriptionFrCat { get; set; }

            public string DescriptionAnCat { get; set; }

            public string DescriptionCategorie { get { return Langue.IsAnglais() ? DescriptionAnCat : DescriptionFrCat; } }

            public string Succursale { get; set; }

            public string UM { get; set; }

            public int IdUniteMesure { get; set; }

            public decimal QteAvant { get; set; }

            public decimal QteApres { get; set; }

            public decimal Cout { get; set; }

            public int IdCategorie { get; set; }

            public int IdFournisseur { get; set; }

            public string Fournisseur { get; set; }

            /// <summary>
            /// Not computed here. Together with EcartDollardGrouper it stays 0 unless calling code
            /// assigns it.
            /// </summary>
            public decimal EcartQuantiteGrouper { get; set; }

            public decimal EcartDollardGrouper { get; set; }

            /// <summary>
            /// For example, QteAvant 10, QteApres 7 and Cout 3 give a quantity gap of -3 and a
            /// dollar gap of -9. A negative value means the count found less stock than the system
            /// had recorded.
            /// </summary>
            public decimal GetEcartDollard { get { return Cout * GetEcartQuantite; } }

            public decimal GetEcartQuantite { get { return QteApres - QteAvant; } }

            #endregion

            #region Constructeurs

            /// <summary>
            /// Leaves Stock, IdUniteMesure, IdCategorie, IdFournisseur and Fournisseur at their
            /// defaults, so code that groups by category or supplier has to set them afterwards.
            /// </summary>
            public EcartInventaire(string prod, string descripFr, string descripAn, string descripFrCat, string descripAnCat, DateTime date,
                decimal qteAvant, decimal qteApres, decimal cout, string um, string succ)
            {
                Produit = prod;
                DescriptionFr = descripFr;
                DescriptionAn = descripAn;
                DescriptionFrCat = descripFrCat;
                DescriptionAnCat = descripAnCat;
                Date = date;
                QteAvant = qteAvant;
                QteApres = qteApres;
                Cout = cout;
                UM = um;
                Succursale = succ;
            }

            /// <summary>
            /// Lets callers build a row with an object initializer, which also leaves Date at
            /// DateTime.MinValue unless it is assigned.
            /// </summary>
            public EcartInventaire() { }

            #endregion
        }
        #endregion
    }
}
