/*
 * Nested helper types for the frmScriptCloud form: four delegate signatures taking an int or a
 * string, a StockEnLigne row type, and a ProduitDoublon2 row type. StockEnLigne's static methods
 * each open their own Connexion, run one MySQL command and close it. One method lists online stock
 * rows that share a Shopify id, and the other removes a stock item's online link. ProduitDoublon2
 * holds a product's sku, id, title and collection, and returns any one of them by column through
 * GetValue.
 */
#region

using ClosedXML.Excel;
using ControlesRensatix;
using CsvHelper;
using Google.Cloud.Storage.V1;
using Ionic.Zip;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using ShopifySync;
using ShopifySync.Poco;
using RENSATIX.Entites;
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Barcode;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using Syncfusion.WinForms.PdfViewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Color = System.Drawing.Color;
using Keys = System.Windows.Forms.Keys;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

#endregion

namespace RENSATIX
{
    public partial class frmScriptCloud : QRibbonForm
    {
        public delegate void myDelegate(int Value);

        public delegate void myMaxDelegate(int Value);

        public delegate void myLabelDelegate(string Value);

        public delegate void myButtonDelegate(int Value);

        /// <summary>
        /// Links a stock row to its Shopify id and its product, as read back by
        /// GetLstDoublonsEnLigne.
        /// </summary>
        public class StockEnLigne
        {
            public int IdStock { get; set; }
            public long ShopifyId { get; set; }
            public int IdProduit { get; set; }

            public StockEnLigne(int idstock, long shopifyid, int idproduit)
            {
                IdStock = idstock;
                ShopifyId = shopifyid;
                IdProduit = idproduit;
            }

            /// <summary>
            /// The subquery groups stock_en_ligne rows that have a non-null shopify_id and a
            /// matching stock row by shopify_id, and keeps the ids seen more than once; the outer
            /// join then returns every row carrying such an id. Example: three rows with Shopify id
            /// 55 give three results, while a Shopify id used once gives none.
            /// </summary>
            public static List<StockEnLigne> GetLstDoublonsEnLigne()
            {
                using (var conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    {
                        command.CommandText = "select se.idstock, se.shopify_id,s.idproduit from stock_en_ligne as se join (SELECT count(sel.idstock) Counter, sel.idstock IdStock ,sel.shopify_id ShopifyId FROM stock_en_ligne as sel join stock as s on s.id = sel.idstock where shopify_id is not null group by shopify_id having Counter > 1) as x on x.ShopifyId = se.shopify_id join stock as s on s.id = se.idstock;";

                        command.Connection.Open();

                        MySqlDataReader reader = command.ExecuteReader();

                        var lst = new List<StockEnLigne>();

                        while (reader.Read())
                        {
                            // Column order 0, 1, 2 follows the select list (idstock, shopify_id,
                            // idproduit) and matches the constructor's parameter order.
                            lst.Add(new StockEnLigne(reader.GetInt32(0), reader.GetInt64(1), reader.GetInt32(2)));
                        }

                        command.Connection.Close();

                        return lst;
                    }
                }
            }

            /// <summary>
            /// Runs three statements in one command: it removes the stock item's link, sets its
            /// stock en_ligne flag to 0, and deletes every produit_en_ligne row for the product,
            /// whatever the stock item.
            /// </summary>
            public static void DeleteStockEnLigne(int idstock, int idprod)
            {
                using (var conn = new Connexion(true))
                {
                    var com = conn.MySqlCommande;
                    {
                        com.Parameters.Add("@idstck", MySqlDbType.Int32).Value = idstock;
                        com.Parameters.Add("@idprod", MySqlDbType.Int32).Value = idprod;
                        com.CommandText =
                            "delete from stock_en_ligne where idstock = @idstck;update stock set en_ligne = 0 where id = @idstck;delete from produit_en_ligne where idproduit = @idprod;";

                        com.Connection.Open();

                        com.ExecuteNonQuery();

                        com.Connection.Close();

                        com.Parameters.Clear();
                    }
                }
            }
        }

        #region Doublon

        public class ProduitDoublon2
        {
            public string Sku { get; set; }
            public string ID { get; set; }
            public string Title { get; set; }
            public string CollectionShopify { get; set; }

            public ProduitDoublon2(string sku, string id, string title)
            {
                Sku = sku;
                ID = id;
                Title = title;
            }

            /// <summary>
            /// CollectionShopify is not set by the constructor, so the collection column returns
            /// null until it is assigned; any enum value outside the four cases also yields null.
            /// </summary>
            public object GetValue(LogProduitDoublon column)
            {
                switch (column)
                {
                    case LogProduitDoublon.id:
                        return ID;
                    case LogProduitDoublon.sku:
                        return Sku;
                    case LogProduitDoublon.title:
                        return Title;
                    case LogProduitDoublon.collection:
                        return CollectionShopify;
                    default: return null;
                }
            }

            /// <summary>
            /// Names the columns GetValue can return, one per property of ProduitDoublon2.
            /// </summary>
            public enum LogProduitDoublon
            {
                id,
                sku,
                title,
                collection
            }
        }

        #endregion
    }
}
