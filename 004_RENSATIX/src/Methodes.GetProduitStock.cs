/*
 * Turns a typed search string into a product, a product set or a stock record, trying several
 * lookups in a fixed order: CUP, then an optional set code, then product number in MySQL, then
 * stock number. When both a product and a stock match, a dialog lets the user pick one. The chosen
 * item is then checked against the requested quantity condition using inventory lookups; if the
 * quantity is short, a warning in French or English is shown and null is returned. One
 * ConnexionMySQL command object is reused for both SQL queries, so its parameters accumulate
 * across them. The result is typed object, so callers must test its runtime type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security;
using ClosedXML.Excel;
using MySqlConnector;
using RENSATIX.Entites;
using DevExpress.XtraReports.UI;
using RENSATIX.Ensemble_produits;
using DevExpress.XtraCharts.Native;
using static RENSATIX.Entites.GetDatabase;

using DevExpress.XtraExport.Helpers;
using static RENSATIX.Entites.Produit;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;

using Newtonsoft.Json;
using Svg;
using System.Net.Http;
using DevExpress.Xpo.DB;

using System.Net.Mail;

using System.Text;
using WELMEVEX;
using DevExpress.Drawing.Printing.Internal;
using Produit = RENSATIX.Entites.Produit;
using Stock = RENSATIX.Entites.Stock;
using EnsembleProduit = RENSATIX.Ensemble_produits.EnsembleProduit;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Returns a Produit, EnsembleProduit or Stock, or null when nothing matches, the user
        /// cancels or the quantity condition fails. actifSeulement filters the product query and
        /// joins the stock query to active products. regarderEnsembleProduit turns on the set-code
        /// lookup.
        /// </summary>
        public static object GetProduitStock(string input, TypeDeRecherche typeDeRecherche, bool actifSeulement, bool regarderEnsembleProduit = false)
        {

            // Null, empty or blank input returns before any database access.
            if (string.IsNullOrWhiteSpace(input))
                return null;
            Produit produit = null;
            Stock stock = null;
            EnsembleProduit ensProd = null;
            // vérifier si le produit est  (CUP)
            produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParCup(input);
            // A CUP match is returned at once, before actifSeulement and typeDeRecherche are
            // applied.
            if (produit != null)
                return produit;


            // Set codes are tried only when asked for. A match is also returned without any
            // quantity check.
            if (regarderEnsembleProduit)
            {
                ensProd = Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(input);
                if (ensProd != null)
                    return ensProd;
            }
            //vérifier si c'est le numero du produit
            ConnexionMySQL connection = new ConnexionMySQL();
            // The same command is reused for the stock query below, so @input stays in its
            // Parameters collection when @numStck is added.
            connection.Commande.Parameters.Add("@input", MySqlDbType.VarChar).Value = input;
            // The trailing space before the closing quote lets the active filter be appended as
            // valid SQL.
            connection.Commande.CommandText = "select * from produit  where numero = @input ";
            if (actifSeulement)
                connection.Commande.CommandText += "and actif = 1;";
            MySqlDataReader Lecteur = connection.ExecuteReader();
            // Only the first row is read. If several products share the number, the first row the
            // server returns wins.
            if (Lecteur.Read())
            {

                // Columns are read by position from select *, so the produit table's column order
                // must match these indexes. Column 16 is never read. Columns 0 to 29 are read
                // without null checks, so a NULL in any of them makes the read throw.
                produit = new Produit(Lecteur.GetInt32(0), Lecteur.GetString(1), Lecteur.GetString(2), Lecteur.GetString(3), Lecteur.GetString(4), Lecteur.GetString(5), Lecteur.GetInt32(6), Lecteur.GetInt32(7), Lecteur.GetDouble(8), Lecteur.GetDouble(9), Lecteur.GetString(10));
                produit.actif = Convert.ToBoolean(Lecteur.GetInt16(11));
                produit.Prix1 = Lecteur.GetFloat(12);
                produit.Prix2 = Lecteur.GetFloat(13);
                produit.Prix3 = Lecteur.GetFloat(14);
                produit.CUP = Lecteur.GetString(15);
                produit.ControleQuantite = (Produit.ControleDeLaQuantite)Lecteur.GetInt16(17);
                produit.Style = Lecteur.GetString(18);
                produit.Couleur = Lecteur.GetString(19);
                produit.IdUniteAchat = Lecteur.GetInt32(20);
                produit.Longueur = Lecteur.GetFloat(21);
                produit.Largeur = Lecteur.GetFloat(22);
                produit.CoutPromotion = Lecteur.GetFloat(23);
                produit.PrixPromotion = Lecteur.GetFloat(24);
                produit.DuPromotion = Lecteur.GetDateTime(25);
                produit.AuPromotion = Lecteur.GetDateTime(26);
                produit.IgnorerReserve = Convert.ToBoolean(Lecteur.GetInt16(27));
                produit.ENFacturationForfaitaire = (Produit.FacturationForfaitaire)Lecteur.GetInt16(28);
                produit.InstallationDetaille = Convert.ToBoolean(Lecteur.GetInt16(29));
                // From here on, most columns are nullable. When a column is NULL, the property
                // keeps whatever value the Produit instance already holds.
                if (!Lecteur.IsDBNull(30))
                    produit.SurchargeAchat = Lecteur.GetDecimal(30);
                if (!Lecteur.IsDBNull(31))
                    produit.FinPromoCoutant = Lecteur.GetDateTime(31);
                if (!Lecteur.IsDBNull(32))
                    produit.CodeSolvaria = Lecteur.GetString(32);
                if (!Lecteur.IsDBNull(33))
                    produit.Collection = Lecteur.GetString(33);
                if (!Lecteur.IsDBNull(34))
                    produit.Poid = Lecteur.GetDecimal(34);
                if (!Lecteur.IsDBNull(35))
                    produit.UniteMesurePoid = (Produit.MesurePoid)Lecteur.GetInt16(35);
                // Column 36 is read without a null check, unlike its neighbours.
                produit.ConversionMetreCarre = (Produit.TypeConversion)Lecteur.GetInt16(36);

                if (!Lecteur.IsDBNull(37))
                    produit.EscomptePromotion = Lecteur.GetDecimal(37);

                // Column 38 is read directly as a boolean with no null check.
                produit.EstNonTaxable = Lecteur.GetBoolean(38);


                if (!Lecteur.IsDBNull(39))
                    produit.DebutEntentePrix = Lecteur.GetDateTime(39);

                if (!Lecteur.IsDBNull(40))
                    produit.FinEntentePrix = Lecteur.GetDateTime(40);

                if (!Lecteur.IsDBNull(41))
                    produit.PrixEntente = Lecteur.GetDecimal(41);

                if (!Lecteur.IsDBNull(42))
                    produit.CoutEntente = Lecteur.GetDecimal(42);


                if (!Lecteur.IsDBNull(43))
                    produit.EscompteEntente = Lecteur.GetDecimal(43);

                if (!Lecteur.IsDBNull(44))
                    produit.UrlHandle = Lecteur.GetString(44);

                if (!Lecteur.IsDBNull(45))
                    produit.Epaisseur = Lecteur.GetDecimal(45);


                if (!Lecteur.IsDBNull(46))
                    produit.EnMultipleDe = Lecteur.GetDecimal(46);


                if (!Lecteur.IsDBNull(47))
                    produit.EmplacementPlancher = Lecteur.GetString(47);


                if (!Lecteur.IsDBNull(48))
                    produit.TypeVente = Lecteur.GetString(48);


                if (!Lecteur.IsDBNull(49))
                    produit.IdPays = Lecteur.GetInt32(49);

                if (!Lecteur.IsDBNull(50))
                    produit.Fabricant = Lecteur.GetString(50);

                if (!Lecteur.IsDBNull(51))
                    produit.Importateur = Lecteur.GetString(51);
                if (!Lecteur.IsDBNull(52))
                    produit.PDSF = Lecteur.GetDecimal(52);
                if (!Lecteur.IsDBNull(53))
                    produit.CodeHS = Lecteur.GetString(53);
                if (!Lecteur.IsDBNull(54))
                    produit.Couvrance = Lecteur.GetDecimal(54);
                if (!Lecteur.IsDBNull(55))
                    produit.FacteurMultipleProcede = Lecteur.GetDecimal(55);

                if (!Lecteur.IsDBNull(56))
                    produit.Essence = Lecteur.GetString(56);
                if (!Lecteur.IsDBNull(57))
                    produit.Grade = Lecteur.GetString(57);
                if (!Lecteur.IsDBNull(58))
                    produit.Modele = Lecteur.GetString(58);
                if (!Lecteur.IsDBNull(59))
                    produit.Surface = Lecteur.GetString(59);
                if (!Lecteur.IsDBNull(60))
                    produit.Attache = Lecteur.GetString(60);
                if (!Lecteur.IsDBNull(61))
                    produit.Etat = Lecteur.GetString(61);



            }
            // The reader must be closed before the command runs again for the stock search.
            connection.Fermer();
            Lecteur.Close();
            try
            {
                // Only numeric input can be a stock number. "AB12" throws FormatException and
                // "99999999999" throws OverflowException. Both are caught, so the stock search is
                // skipped and only the product result counts.
                int numStck = Convert.ToInt32(input);
                connection.Commande.Parameters.Add("@numStck", MySqlDbType.Int32).Value = numStck;
                // When actifSeulement is set, the join keeps only stock rows whose product has
                // actif = 1.
                connection.Commande.CommandText = "select stck.* from stock as stck ";
                if (actifSeulement)
                    connection.Commande.CommandText += "join produit as p on p.id = stck.idproduit and p.actif = 1 ";
                // The where clause is appended last so that it follows the optional join.
                connection.Commande.CommandText += "where stck.numero = @numStck;";

                Lecteur = connection.ExecuteReader();
                if (Lecteur.Read())
                {

                    // Columns 20, 21, 22 and 24 may be NULL. They become null, or an empty string
                    // for the order unit, before being passed to the constructor.
                    decimal? epaisseur = null;
                    if (!Lecteur.IsDBNull(20))
                        epaisseur = Lecteur.GetDecimal(20);
                    decimal? fmp = null;
                    if (!Lecteur.IsDBNull(21))
                        fmp = Lecteur.GetDecimal(21);
                    DateTime? dernCommande = null;
                    if (!Lecteur.IsDBNull(22))
                        dernCommande = Lecteur.GetDateTime(22);
                    string unitecommande = string.Empty;
                    if (!Lecteur.IsDBNull(24))
                        unitecommande = Lecteur.GetString(24);

                    // Positional reads must follow the stock table's column order and the order of
                    // the Stock constructor arguments.
                    stock = new Stock(Lecteur.GetInt32(0),
                                      Lecteur.GetInt32(1),
                                      Lecteur.GetInt32(2),
                                      Lecteur.GetDateTime(3),
                                      Lecteur.GetDateTime(4),
                                      Lecteur.GetString(5),
                                      Lecteur.GetString(6),
                                      Lecteur.GetDouble(7),
                                      Lecteur.GetDecimal(8),
                                      Lecteur.GetString(9),
                                      Lecteur.GetString(10),
                                      Lecteur.GetDouble(11),
                                      Lecteur.GetDouble(12),
                                      Lecteur.GetInt32(13),
                                      Lecteur.GetDouble(14),
                                      Lecteur.GetDecimal(15),
                                      Lecteur.GetDecimal(16),
                                      Convert.ToBoolean(Lecteur.GetInt16(17)),
                                      Convert.ToBoolean(Lecteur.GetInt16(18)),
                                      Convert.ToBoolean(Lecteur.GetInt16(19)),
                                      epaisseur,
                                      fmp,
                                      dernCommande,
                                      Lecteur.GetBoolean(23),
                                      unitecommande);



                }
            }
            catch (FormatException)
            { }
            catch (OverflowException)
            { }

            // This close also runs when the stock query was skipped, in which case both objects
            // were already closed above. Any exception here is swallowed.
            try
            {
                connection.Fermer();
                Lecteur.Close();
            }
            catch { }


            // With no product and no stock, the CUP and set lookups having already failed, the
            // search has no result.
            if (produit == null && stock == null)
                return null;
            else
            {

                if (produit != null && stock != null)
                {
                    // Both matched, for example when input "1234" is both a product number and a
                    // stock number. The user picks one in a modal dialog. Both variables are then
                    // cleared so that only the chosen item goes on to the quantity checks.
                    frmProduitEtStckTrouve f = new frmProduitEtStckTrouve(produit, stock);
                    f.ShowDialog();
                    produit = null;
                    stock = null;
                    // Cancelling the dialog returns null. The types are compared exactly, so any
                    // other selected type returns null.
                    if (f.ItemSelectionne == null) return null;
                    if (f.ItemSelectionne.GetType() == typeof(Produit))
                    {
                        produit = (Produit)f.ItemSelectionne;
                    }
                    else if (f.ItemSelectionne.GetType() == typeof(Stock))
                    {
                        stock = (Stock)f.ItemSelectionne;
                    }
                    else
                    {
                        return null;
                    }
                }

                // A stock result, whether from the stock-number search or from the dialog, is
                // checked against its own inventory.
                if (stock != null)
                {
                    // AucuneCondition skips inventory entirely.
                    if (typeDeRecherche == TypeDeRecherche.AucuneCondition)
                        return stock;
                    else
                    {
                        // SeulementAvecQteDispo requires disponible above zero and QtEnMains
                        // requires enmain above zero. A value of exactly zero, or any other enum
                        // value, falls through to the warning.
                        GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStck(stock.id, true);
                        if (typeDeRecherche == TypeDeRecherche.SeulementAvecQteDispo && inv.disponible > 0)
                            return stock;
                        else if (typeDeRecherche == TypeDeRecherche.QtEnMains && inv.enmain > 0)
                            return stock;
                        else
                        {
                            string msg;
                            // The message language follows Langue.IsAnglais. The dialog title
                            // stays "Attention" in both languages.
                            if (Langue.IsAnglais()) msg = "Insufficient quantity"; else msg = "Quantité insuffisante";
                            MessageBox.Show(msg, "Attention");
                            return null;
                        }
                    }
                }
                else if (produit != null)
                {
                    if (typeDeRecherche == TypeDeRecherche.AucuneCondition)
                        return produit;
                    else
                    {

                        // The product's category comes from the cached list LstCategories2, not
                        // from a fresh query.
                        var listeCateg = Singleton.GetInstance.LstCategories2;
                        Categories categ = listeCateg.Find(c => c.IdCategorie == produit.categorie);

                        // An unknown category returns null without showing any message to the
                        // user.
                        if (categ == null)
                            return null;




                        // In genereStock mode a product cannot be reserved directly. The user must
                        // pick a concrete stock in frmRechercheInv3, and that stock, not the
                        // product, is returned.
                        if (categ.ModeDeReservation == Categories.ModeReservation.genereStock)
                        {
                            string msg;
                            if (Langue.IsAnglais()) msg = "Please select a stock"; else msg = "Veuillez sélectionner un stock";
                            MessageBox.Show(msg, "Attention");
                            frmRechercheInv3 f3 = new frmRechercheInv3(produit.numero, false, false);
                            f3.ShowDialog();
                            // Closing the search without a selection returns null.
                            if (f3.StockSelectionne == null)
                                return null;
                            // The branch number picked in the search form decides how inventory is
                            // counted below.
                            int numSucc = f3.SuccursaleSelectionne.numero;
                            // The chosen stock is reloaded by its id, so the checks use the
                            // database record and not the form's row.
                            stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(f3.StockSelectionne.IdStock);

                            GetDatabase.StructInventaire inv;
                            // A positive branch number restricts the inventory to that branch.
                            // Otherwise the stock-only lookup is used.
                            if (numSucc > 0)
                                inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(stock.id, numSucc);
                            else
                                inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStck(stock.id, false);
                            // The same thresholds as the direct stock path apply: disponible > 0
                            // or enmain > 0.
                            if (typeDeRecherche == TypeDeRecherche.SeulementAvecQteDispo && inv.disponible > 0)
                                return stock;
                            else if (typeDeRecherche == TypeDeRecherche.QtEnMains && inv.enmain > 0)
                                return stock;
                            else
                            {

                                if (Langue.IsAnglais()) msg = "Insufficient quantity"; else msg = "Quantité insuffisante";
                                MessageBox.Show(msg, "Attention");
                                return null;

                            }


                        }
                        else
                        {
                            // Other reservation modes check quantity at the product level and
                            // return the product itself.
                            var inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduit(produit.id, false);
                            if (typeDeRecherche == TypeDeRecherche.SeulementAvecQteDispo && inv.disponible > 0)
                                return produit;
                            else if (typeDeRecherche == TypeDeRecherche.QtEnMains && inv.enmain > 0)
                                return produit;
                            else
                            {
                                // A failure here gets the same warning and null as the stock
                                // paths, so callers cannot tell "not found" from "not enough
                                // quantity" by the return value alone.
                                string msg;
                                if (Langue.IsAnglais()) msg = "Insufficient quantity"; else msg = "Quantité insuffisante";
                                MessageBox.Show(msg, "Attention");
                                return null;
                            }
                        }

                    }

                }
                else
                    return null;


            }
        }
    }
}
