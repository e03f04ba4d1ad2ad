/*
 * Reads manufacturing data from MySQL into entity objects: procedure details, fabrication
 * comments, stock-location allocations, default-procedure existence and subcontractor rows. Each
 * method works on a MySqlCommand that the caller supplies. It adds its own parameters, sets the
 * SQL text and runs a reader. Where it builds objects, it maps columns by ordinal position into
 * constructors. It then disposes the reader and clears the parameters, so the same command can
 * serve the next call. Single-row lookups return null when nothing matches, and list lookups
 * return an empty list. Because mapping is by ordinal, the column order of each SELECT, including
 * the tables behind the * wildcards, must line up with the constructor arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Fabrication
        {
            /// <summary>
            /// Lists every detail row for one fabrication and one procedure. The command's
            /// connection must be open with no other reader active, because a MySQL connection
            /// serves one reader at a time. Columns 0 to 6 go to the Detail constructor in table
            /// order, and column 4 is the only one checked for NULL.
            /// </summary>
            public List<Entites.Produit.Fabrication.Procede.Detail> GetLstProcedeDetailParIdProduitFabricationEtProcede(MySqlCommand commande, int idfabricationproduit, int idprocedefabrication)
            {
                // Parameters are added, not reused, so the command must arrive with an empty
                // Parameters collection; every method in this class leaves it that way by clearing
                // at the end.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idfabricationproduit;
                commande.Parameters.Add("@idprocede", MySqlDbType.Int32).Value = idprocedefabrication;

                commande.CommandText = "SELECT pfpd.* from produit_fabrication_procede_detail as pfpd where pfpd.idfabrication_produit = @id and pfpd.idprocede_fabrication = @idprocede;";

                MySqlDataReader sqlReader = commande.ExecuteReader();
                List<Entites.Produit.Fabrication.Procede.Detail> detail = new List<Entites.Produit.Fabrication.Procede.Detail>();
                while (sqlReader.Read())
                {
                    int idfabricationprod = sqlReader.GetInt32(0);
                    int idprocedefab = sqlReader.GetInt32(1);
                    int idemploye = sqlReader.GetInt32(2);
                    DateTime datedebut = sqlReader.GetDateTime(3);
                    DateTime? datefin;
                    // A NULL end date becomes null, because GetDateTime would throw on DBNull.
                    if (!sqlReader.IsDBNull(4))
                        datefin = sqlReader.GetDateTime(4);
                    else
                        datefin = null;

                    Entites.Produit.Fabrication.Procede.Detail d = new Entites.Produit.Fabrication.Procede.Detail(idfabricationprod, idprocedefab, idemploye, datedebut, datefin, sqlReader.GetInt32(5), sqlReader.GetInt32(6));
                    detail.Add(d);
                }
                // Disposing the reader frees the connection for the next command. Clearing the
                // parameters keeps @id and @idprocede from lingering into whatever query the
                // caller runs next.
                sqlReader.Dispose();
                commande.Parameters.Clear();
                return detail;
            }

            /// <summary>
            /// Fetches one comment by its id and returns null when no row matches; only the first
            /// row is read.
            /// </summary>
            public Entites.Produit.Fabrication.Commentaire GetCommentaireFabrication(MySqlCommand commande, int idcommentaire)
            {
                commande.Parameters.Add("@idcommentaire", MySqlDbType.Int32).Value = idcommentaire;

                commande.CommandText = "SELECT pfc.* from produit_fabrication_commentaire as pfc where pfc.idcommentaire = @idcommentaire;";

                MySqlDataReader sqlReader = commande.ExecuteReader();
                Entites.Produit.Fabrication.Commentaire commentaire = null;
                if (sqlReader.Read())
                {
                    int idcommentaire2 = sqlReader.GetInt32(0);
                    int idfabrication = sqlReader.GetInt32(1);
                    int idtransaction = sqlReader.GetInt32(2);
                    int idusager = sqlReader.GetInt32(3);
                    DateTime date = sqlReader.GetDateTime(4);
                    string commentaireString = sqlReader.GetString(5);
                    // The type is read as a 16-bit value and cast to the Action enum with no range
                    // check, so a stored number outside the enum still produces an enum value
                    // carrying that number.
                    short inttypecommentaire = sqlReader.GetInt16(6);
                    decimal? montantajustement;
                    // The adjustment amount is the only nullable column here; NULL maps to a null
                    // decimal.
                    if (!sqlReader.IsDBNull(7))
                        montantajustement = sqlReader.GetDecimal(7);
                    else
                        montantajustement = null;
                    commentaire = new RENSATIX.Entites.Produit.Fabrication.Commentaire(idcommentaire2, idfabrication, idtransaction, idusager, date, commentaireString, (RENSATIX.Entites.Produit.Fabrication.Commentaire.Action)inttypecommentaire, montantajustement);


                }
                sqlReader.Dispose();
                commande.Parameters.Clear();
                return commentaire;
            }

            /// <summary>
            /// Lists a fabrication's comments with the author's name and post name attached, plus a
            /// creation date text and an action label localized by isAnglais. The inner join on
            /// usager keeps only comments whose user row exists. The left join on
            /// poste_fabrication, wrapped in ifnull, turns a missing post into an empty string.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Fabrication.Commentaire> GetLstCommentaireParIdFabrication(MySqlCommand commande, int idfabrication, bool isAnglais)
            {
                commande.Parameters.Add("@idfabrication", MySqlDbType.Int32).Value = idfabrication;

                commande.CommandText = "SELECT pfc.*,concat(u.prenom, ' ',u.nom),ifnull(pc.nom,'') from produit_fabrication_commentaire as pfc join usager as u on u.id = pfc.idusager left join poste_fabrication as pc on pc.idposte_fabrication = pfc.idpostefabrication where pfc.idfabrication_produit = @idfabrication;";

                MySqlDataReader sqlReader = commande.ExecuteReader();
                List<Entites.Produit.Fabrication.Commentaire> commentaires = new List<Entites.Produit.Fabrication.Commentaire>();
                // Both cultures are built once per call, outside the loop, and isAnglais decides
                // which one formats each row.
                System.Globalization.CultureInfo cinfo = new System.Globalization.CultureInfo("en-US");
                System.Globalization.CultureInfo cinfo2 = new System.Globalization.CultureInfo("fr-FR");
                while (sqlReader.Read())
                {
                    int idcommentaire = sqlReader.GetInt32(0);
                    int idfabrication2 = sqlReader.GetInt32(1);
                    int idtransaction = sqlReader.GetInt32(2);
                    int idusager = sqlReader.GetInt32(3);
                    DateTime date = sqlReader.GetDateTime(4);
                    string commentaireString = sqlReader.GetString(5);
                    short inttypecommentaire = sqlReader.GetInt16(6);
                    decimal? montantajustement;
                    if (!sqlReader.IsDBNull(7))
                        montantajustement = sqlReader.GetDecimal(7);
                    else
                        montantajustement = null;
                    Entites.Produit.Fabrication.Commentaire commentaire = new RENSATIX.Entites.Produit.Fabrication.Commentaire(idcommentaire, idfabrication2, idtransaction, idusager, date, commentaireString, (RENSATIX.Entites.Produit.Fabrication.Commentaire.Action)inttypecommentaire, montantajustement);
                    // Ordinals 8 and 9 are the two computed columns appended after pfc.*: first
                    // and last name joined by a space, then the post name or ''.
                    commentaire.NomUsager = sqlReader.GetString(8);
                    commentaire.PosteFabrication = sqlReader.GetString(9);

                    // The text is the culture's long date pattern followed by its short time
                    // pattern in parentheses; a comment made at 14:05 shows its time as "2:05 PM"
                    // in en-US and "14:05" in fr-FR.
                    if (isAnglais)
                        commentaire.StrDateCreation = commentaire.Date.ToString(cinfo.DateTimeFormat.LongDatePattern, cinfo) + " (" + commentaire.Date.ToString(cinfo.DateTimeFormat.ShortTimePattern, cinfo) + ")";
                    else
                        commentaire.StrDateCreation = commentaire.Date.ToString(cinfo2.DateTimeFormat.LongDatePattern, cinfo2) + " (" + commentaire.Date.ToString(cinfo2.DateTimeFormat.ShortTimePattern, cinfo2) + ")";

                    // The label comes from ActionPosee on the object just built, so it reflects
                    // the value cast from column 6.
                    commentaire.ActionToString = Entites.Produit.Fabrication.Commentaire.ActionPoseeToString(isAnglais, commentaire.ActionPosee);
                    commentaires.Add(commentaire);
                }
                sqlReader.Dispose();
                commande.Parameters.Clear();
                return commentaires;
            }

            /// <summary>
            /// Looks up one allocation that matches fabrication, stock, location and allocation
            /// type together, and returns null when none exists.
            /// </summary>
            public RENSATIX.Entites.Produit.Fabrication.StockLocalisation GetStockLocalisation(MySqlCommand commande, int idfabricationproduit, int idstock, int idlocalisation, RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type typeAllocation)
            {
                commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = idfabricationproduit;
                commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = idstock;
                commande.Parameters.Add("@idlocalisation", MySqlDbType.Int32).Value = idlocalisation;
                // The enum is sent as its number through Convert.ToInt16, the same width the
                // readers below use with GetInt16 to cast it back.
                commande.Parameters.Add("@typeallocation", MySqlDbType.Int16).Value = Convert.ToInt16(typeAllocation);
                commande.CommandText = "select * from produit_fabrication_stocklocalisation where idfabrication_produit=@idfabrication_produit and idstock=@idstock and idlocalisation=@idlocalisation and type =@typeallocation;";

                MySqlDataReader sqlReader = commande.ExecuteReader();
                RENSATIX.Entites.Produit.Fabrication.StockLocalisation res = null;
                if (sqlReader.Read())
                    res = new RENSATIX.Entites.Produit.Fabrication.StockLocalisation(sqlReader.GetInt32(0), sqlReader.GetInt32(1), sqlReader.GetInt32(2), sqlReader.GetDecimal(3), (RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type)sqlReader.GetInt16(4), sqlReader.GetBoolean(5));

                sqlReader.Dispose();
                commande.Parameters.Clear();
                return res;
            }

            /// <summary>
            /// A null typeAllocation drops the type filter and returns allocations of every type
            /// for the fabrication; a value restricts the result to that type.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Fabrication.StockLocalisation> GetLstStockLocalisationParIdFabrication(MySqlCommand commande, int idfabricationproduit, RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type? typeAllocation)
            {
                commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = idfabricationproduit;
                if (typeAllocation.HasValue)
                {
                    // @typeallocation is added only in the filtered branch, which is also the only
                    // SQL text that references it.
                    commande.Parameters.Add("@typeallocation", MySqlDbType.Int16).Value = Convert.ToInt16(typeAllocation.Value);
                    commande.CommandText = "select pfs.* from produit_fabrication_stocklocalisation as pfs where pfs.idfabrication_produit=@idfabrication_produit and pfs.type=@typeallocation;";
                }
                else
                {
                    commande.CommandText = "select pfs.* from produit_fabrication_stocklocalisation as pfs where pfs.idfabrication_produit=@idfabrication_produit;";
                }

                MySqlDataReader sqlReader = commande.ExecuteReader();
                List<RENSATIX.Entites.Produit.Fabrication.StockLocalisation> lstres = new List<Entites.Produit.Fabrication.StockLocalisation>();
                while (sqlReader.Read())
                    lstres.Add(new RENSATIX.Entites.Produit.Fabrication.StockLocalisation(sqlReader.GetInt32(0), sqlReader.GetInt32(1), sqlReader.GetInt32(2), sqlReader.GetDecimal(3), (RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type)sqlReader.GetInt16(4), sqlReader.GetBoolean(5)));

                sqlReader.Dispose();
                commande.Parameters.Clear();
                return lstres;
            }

            /// <summary>
            /// Gathers allocations for every fabrication tied to a transaction's detail lines,
            /// keeping only the extrant and produitPrincipal types. The joins run from allocation
            /// to produit_fabrication on idfabrication_produit, then to transactions_detail on
            /// idlignetransaction. An allocation whose fabrication has no matching detail line is
            /// therefore left out.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Fabrication.StockLocalisation> GetLstStockLocalisationParIdTransaction(MySqlCommand commande, int idtransaction)
            {
                commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;
                commande.Parameters.Add("@extrant", MySqlDbType.Int16).Value = Convert.ToInt16(RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type.extrant);
                commande.Parameters.Add("@pPrincipale", MySqlDbType.Int16).Value = Convert.ToInt16(RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type.produitPrincipal);

                commande.CommandText = "select pfs.*,pf.idlignetransaction from produit_fabrication_stocklocalisation as pfs join produit_fabrication as pf on pf.idfabrication_produit = pfs.idfabrication_produit join transactions_detail as dtl on dtl.idtransactions_detail = pf.idlignetransaction where dtl.idtransaction = @idtransaction and (pfs.type = @extrant or pfs.type = @pPrincipale); ";

                MySqlDataReader sqlReader = commande.ExecuteReader();
                List<RENSATIX.Entites.Produit.Fabrication.StockLocalisation> lstres = new List<Entites.Produit.Fabrication.StockLocalisation>();
                while (sqlReader.Read())
                {
                    RENSATIX.Entites.Produit.Fabrication.StockLocalisation res = new RENSATIX.Entites.Produit.Fabrication.StockLocalisation(sqlReader.GetInt32(0), sqlReader.GetInt32(1), sqlReader.GetInt32(2), sqlReader.GetDecimal(3), (RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type)sqlReader.GetInt16(4), sqlReader.GetBoolean(5));
                    // Column 6 is pf.idlignetransaction, appended after the six allocation
                    // columns, so each result records the transaction line its fabrication belongs
                    // to.
                    res.IdLigneTransaction = sqlReader.GetInt32(6);
                    lstres.Add(res);
                }

                sqlReader.Dispose();
                commande.Parameters.Clear();
                return lstres;
            }

            /// <summary>
            /// Builds display rows for one fabrication and type, adding product code, description,
            /// stock number, l.nometagere, unit code, product id and category to each allocation.
            /// Inner joins on stock, produit and unite_vente drop an allocation when any of those
            /// rows is missing. Only localisation is a left join, and ifnull gives '' when it is
            /// absent.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Fabrication.StockLocalisation> GetLstStockLocalisationParIdFabricationPourAffichage(MySqlCommand commande, int idfabricationproduit, bool isAnglais, RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type typeAllocation)
            {
                commande.Parameters.Add("@idfabrication_produit", MySqlDbType.Int32).Value = idfabricationproduit;
                commande.Parameters.Add("@typeallocation", MySqlDbType.Int16).Value = Convert.ToInt16(typeAllocation);

                commande.CommandText = "select pfs.*,p.numero,p.descriptionfr,p.descriptionan,s.numero,ifnull(l.nometagere,''),um.codefr,p.id,p.categorieproduit from produit_fabrication_stocklocalisation as pfs join stock as s on s.id = pfs.idstock join produit as p on p.id = s.idproduit left join localisation as l on l.id = pfs.idlocalisation join unite_vente as um on um.id = p.unitemesureproduit where pfs.idfabrication_produit=@idfabrication_produit and pfs.type=@typeallocation;";


                MySqlDataReader sqlReader = commande.ExecuteReader();
                List<RENSATIX.Entites.Produit.Fabrication.StockLocalisation> lstres = new List<Entites.Produit.Fabrication.StockLocalisation>();
                while (sqlReader.Read())
                {
                    RENSATIX.Entites.Produit.Fabrication.StockLocalisation res = new RENSATIX.Entites.Produit.Fabrication.StockLocalisation(sqlReader.GetInt32(0), sqlReader.GetInt32(1), sqlReader.GetInt32(2), sqlReader.GetDecimal(3), (RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type)sqlReader.GetInt16(4), sqlReader.GetBoolean(5));
                    res.CodeProduit = sqlReader.GetString(6);
                    // Ordinal 7 is descriptionfr and ordinal 8 is descriptionan; isAnglais picks
                    // which one is used.
                    res.DescriptionProduit = isAnglais ? sqlReader.GetString(8) : sqlReader.GetString(7);
                    // Ordinal 9 is s.numero read as an int. It replaces NumeroStock as text only
                    // when it is greater than 1: a stock numbered 3 shows "3", while 1, 0 or a
                    // negative value leaves the value the constructor set.
                    int size = sqlReader.GetInt32(9);
                    if (size > 1)
                        res.NumeroStock = size.ToString();
                    // This runs after the numbering step, so an extrant allocation with location
                    // id 0 gets an empty stock number even when s.numero was greater than 1.
                    if (res.TypeAllocation == RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type.extrant && res.IdLocalisation == 0)
                        res.NumeroStock = string.Empty;
                    // Ordinals 10 to 13 are the location name or '', codefr from unite_vente, the
                    // product id and its category.
                    res.Localisation = sqlReader.GetString(10);
                    res.CodeUM = sqlReader.GetString(11);
                    res.IdProduit = sqlReader.GetInt32(12);
                    res.IdCategorie = sqlReader.GetInt32(13);
                    lstres.Add(res);
                }

                sqlReader.Dispose();
                commande.Parameters.Clear();
                return lstres;
            }

            /// <summary>
            /// Tells whether the product's category has at least one default procedure whose row
            /// exists in procede_fabrication. HasRows is checked without reading a row. An unknown
            /// product id, or a category with no defaults, gives false.
            /// </summary>
            public bool ExisteProcedeFabricationDefautParProduit(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select cpf.* from categories_procedes_defaut as cpf join procede_fabrication as pf on pf.idprocede = cpf.idprocede join produit as p on p.categorieproduit = cpf.idcategories where p.id = @id;";

                MySqlDataReader sqlReader = commande.ExecuteReader();
                bool res = false;
                if (sqlReader.HasRows)
                    res = true;

                sqlReader.Dispose();
                commande.Parameters.Clear();
                return res;
            }

            /// <summary>
            /// Loads one subcontractor fabrication row by id and returns null when it is absent.
            /// Column 4 is the only one checked for NULL and becomes a null string.
            /// </summary>
            public Entites.Produit.Fabrication.SousTraitant GetFabricationSousTraitantParId(MySqlCommand commande, int idFabricationSousTraitant)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idFabricationSousTraitant;
                commande.CommandText = "SELECT * FROM produit_fabrication_soustraitant WHERE idfabrication_soustraitant = @id;";
                MySqlDataReader sqlReader = commande.ExecuteReader();

                RENSATIX.Entites.Produit.Fabrication.SousTraitant res = null;
                if (sqlReader.Read())
                    res = new RENSATIX.Entites.Produit.Fabrication.SousTraitant(sqlReader.GetInt32(0), sqlReader.GetInt32(1), sqlReader.GetDateTime(2), sqlReader.GetDateTime(3), sqlReader.IsDBNull(4) ? null : sqlReader.GetString(4), sqlReader.GetInt32(5), sqlReader.GetBoolean(6), sqlReader.GetInt32(7));

                sqlReader.Dispose();
                commande.Parameters.Clear();
                return res;

            }
        }

        /// <summary>
        /// A plain value holder with four public fields; as a struct it is copied on assignment,
        /// and its fields default to 0.
        /// </summary>
        public struct StructVentes
        {
            public int IdProduit;
            public int IdStock;
            public int IdSuccursale;
            public decimal QteVendue;
        }
    }
}
