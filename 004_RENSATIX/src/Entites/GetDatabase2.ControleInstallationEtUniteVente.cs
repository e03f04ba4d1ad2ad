/*
 * Reads rows from the MySQL tables behind orders, installation controls, installation details,
 * sales units, unit mappings and per-product extension tables, and turns them into entity objects.
 * Every method uses the MySqlCommand the caller passes in: it adds any parameters, replaces
 * CommandText, opens a reader, and maps each row by column position. It then disposes the reader
 * and clears the parameters, so the same command can be reused for the next call. Single-row
 * lookups return null when nothing matches, and list lookups return an empty list.
 */
using MySqlConnector;
using static RENSATIX.Entites.Produit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        #region Rapport

        public partial class RapportCommande
        {
            /// <summary>
            /// Lists unconfirmed orders that still have quantity left to receive, optionally for
            /// one supplier, sorted by supplier name. Each order appears once, with its distributor
            /// order id attached.
            /// </summary>
            public List<Entites.CommandeFournisseur> GetLstCommandesNonConfirmeesCatalogueFournisseur(MySqlCommand commande, string fourn)
            {
                // The parameter is added only for a non-blank supplier, and the filter clause
                // below is appended under the same test, so the placeholder and its value always
                // go together.
                if (!string.IsNullOrWhiteSpace(fourn)) commande.Parameters.Add("@fourn", MySqlDbType.String).Value = fourn;
                // The inner join on detail_commande keeps only orders with at least one line where
                // ordered minus received is above zero. The join on commande_distributeur drops
                // orders that have no distributor row. Column 3 is the earliest planned delivery
                // date among lines that don't carry the placeholder date. If every line has the
                // placeholder, the coalesce returns the placeholder itself.
                commande.CommandText = @"select c.id, c.nocommande, c.date, coalesce((select dtl.datelivraisonprevue from detail_commande as dtl where dtl.datelivraisonprevue <> '0001-01-01' and dtl.idcommande = c.id order by dtl.datelivraisonprevue limit 1), '0001-01-01'), f.nom, concat(u.prenom, ' ', u.nom), s.nom, c.commentaire,cd.id OrderId from commande as c join detail_commande as dtl on dtl.idcommande = c.id and dtl.qtecommande - dtl.qterecu > 0 join fournisseur_s as f on f.numero = c.fournisseur join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join commande_distributeur as cd on cd.idcommande = c.id where c.confirme = 0 ";
                // The base query ends with a space after "c.confirme = 0", so this clause can be
                // concatenated directly. It must come before the group by that follows.
                if (!string.IsNullOrWhiteSpace(fourn)) commande.CommandText += "and c.fournisseur = @fourn ";
                // Grouping by c.id collapses the rows the detail join produces, one per open line,
                // into one row per order. With three open lines an order would otherwise be listed
                // three times.
                commande.CommandText += "group by c.id order by f.nom;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                List<Entites.CommandeFournisseur> lstC = new List<Entites.CommandeFournisseur>();
                while (dataReader.Read())
                {
                    // The constructor takes columns 0 to 7 in select order: id, number, order
                    // date, first planned delivery date, supplier name, "first last" user name,
                    // branch name and comment.
                    Entites.CommandeFournisseur c = new Entites.CommandeFournisseur(
                        dataReader.GetInt32(0),
                        dataReader.GetString(1),
                        dataReader.GetDateTime(2),
                        dataReader.GetDateTime(3),
                        dataReader.GetString(4),
                        dataReader.GetString(5),
                        dataReader.GetString(6),
                        dataReader.GetString(7));
                    // Column 8 comes from the inner join on commande_distributeur, so it is
                    // present for every row returned here.
                    c.OrderId_Distributeur = dataReader.GetString(8);
                    lstC.Add(c);
                }
                dataReader.Dispose();
                // Clearing the parameters lets the caller reuse the command without a duplicate
                // "@fourn" error on the next call.
                commande.Parameters.Clear();
                return lstC;
            }
        }

        #endregion Rapport

        #region Transaction

        public class ControleInstallation
        {
            public ControleInstallation() { }

            /// <summary>
            /// Returns the control row for a transaction line, or null when that line has none. If
            /// several rows match, only the first one read is used.
            /// </summary>
            public Transaction.ControleIns GetControle(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select * from transactions_controle_ins where idlignetransaction = @idLigneTransac;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                Transaction.ControleIns controlelIns = null;
                if (dataReader.Read())
                {
                    controlelIns = new Transaction.ControleIns(dataReader.GetInt32(0));
                    // Majoration is set only when column 1 is not NULL; otherwise it keeps
                    // whatever the ControleIns constructor gave it.
                    if (!dataReader.IsDBNull(1)) controlelIns.Majoration = dataReader.GetDecimal(1);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return controlelIns;
            }

            /// <summary>
            /// Tells whether a transaction line has at least one control detail row. The limit 1
            /// stops the scan at the first match, since only HasRows is checked.
            /// </summary>
            public bool UtiliseLeControleParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select idtransactions_controle_detail from transactions_controle_detail where idlignetransaction = @idLigneTransac limit 1;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                bool trouve = dataReader.HasRows;
                dataReader.Dispose();
                commande.Parameters.Clear();
                return trouve;
            }

            /// <summary>
            /// Loads every control detail row of a transaction line in table order. The list is
            /// empty when the line has no details.
            /// </summary>
            public List<Transaction.ControleIns.Detail> GetLstDetailParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select * from transactions_controle_detail where idlignetransaction = @idLigneTransac;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                List<Transaction.ControleIns.Detail> lstDetail = new List<Transaction.ControleIns.Detail>();
                while (dataReader.Read())
                {
                    // Columns 0, 1 and 2 of transactions_controle_detail go to the constructor.
                    // The mapping relies on the table's column order because the query uses select
                    // *.
                    Transaction.ControleIns.Detail detail = new Transaction.ControleIns.Detail(
                        dataReader.GetInt32(0),
                        dataReader.GetInt32(1),
                        dataReader.GetInt32(2));
                    detail.Description = dataReader.GetString(3);
                    detail.Quantite = dataReader.GetDecimal(4);
                    // Unit, product and price (columns 5, 7 and 8) are nullable and stay unset on
                    // NULL. Description, quantity and cost (3, 4 and 6) are read directly and must
                    // not be NULL.
                    if (!dataReader.IsDBNull(5)) detail.IdUniteMesure = dataReader.GetInt32(5);
                    detail.Cout = dataReader.GetDecimal(6);
                    if (!dataReader.IsDBNull(7)) detail.IdProduit = dataReader.GetInt32(7);
                    if (!dataReader.IsDBNull(8)) detail.Prix = dataReader.GetDecimal(8);
                    lstDetail.Add(detail);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return lstDetail;
            }

            /// <summary>
            /// Fetches one control detail by its own id with the same column mapping as
            /// GetLstDetailParIdLigneTransac, and returns null when the id is unknown. Keep both
            /// mappings in step if the table changes.
            /// </summary>
            public Transaction.ControleIns.Detail GetDetail(MySqlCommand commande, int idDetail)
            {
                commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDetail;
                commande.CommandText = "select * from transactions_controle_detail where idtransactions_controle_detail = @idDtl;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                Transaction.ControleIns.Detail detail = null;
                if (dataReader.Read())
                {
                    detail = new Transaction.ControleIns.Detail(
                        dataReader.GetInt32(0),
                        dataReader.GetInt32(1),
                        dataReader.GetInt32(2));
                    detail.Description = dataReader.GetString(3);
                    detail.Quantite = dataReader.GetDecimal(4);
                    if (!dataReader.IsDBNull(5)) detail.IdUniteMesure = dataReader.GetInt32(5);
                    detail.Cout = dataReader.GetDecimal(6);
                    if (!dataReader.IsDBNull(7)) detail.IdProduit = dataReader.GetInt32(7);
                    if (!dataReader.IsDBNull(8)) detail.Prix = dataReader.GetDecimal(8);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return detail;
            }
        }

        /// <summary>
        /// Reads the detailed installation rows of transaction lines, optionally interleaved with
        /// the delivery quantities recorded against them.
        /// </summary>
        public class InstallationDetaille
        {
            public InstallationDetaille() { }

            /// <summary>
            /// True when the transaction line has any detailed installation row. It gives the same
            /// answer as UtiliseInstallationDetailleParIdLigneTransac, which selects only the id
            /// column.
            /// </summary>
            public bool EstDetaille(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select * from transactions_installation_detaille where idlignetransaction = @idLigneTransac limit 1;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                bool detaille = dataReader.HasRows;
                dataReader.Dispose();
                commande.Parameters.Clear();
                return detaille;
            }

            /// <summary>
            /// Returns the installation detail rows of a transaction line. When avecLivraison is
            /// set, each detail row is followed by one extra row per delivery linked to it through
            /// livraisons_bon_de_travail.
            /// </summary>
            public List<Transaction.InstallationDetaille> GetLstDetailleParIdLigneTransac(MySqlCommand commande, int idLigneTransac, bool avecLivraison)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // Both query shapes put the product number, unit code and delivered sum at columns
                // 13, 14 and 15. For the select dtl.* form this holds only while
                // transactions_installation_detaille has exactly the 13 columns listed in the
                // union form. The union form tags detail rows with Type 0 and delivery rows with
                // Type 1, and sorts by Ordre, then Type. For example, a detail with ordre 3
                // delivered twice yields its Type 0 row (QteLivre is the sum of both), then two
                // Type 1 rows, each with its own quantity and delivery number.
                if (!avecLivraison)
                    commande.CommandText = "select dtl.*, ifnull(p.numero, ''), ifnull(um.codefr, ''), (select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_installation_detaille = dtl.idtransactions_installation_detaille) from transactions_installation_detaille as dtl left join produit as p on p.id = dtl.idproduit left join unite_vente as um on um.id = dtl.idunite_mesure where dtl.idlignetransaction = @idLigneTransac order by ordre;";
                else
                    commande.CommandText = @"select idtransactions_installation_detaille, idlignetransaction, idproduit, idunite_mesure, ordre Ordre, description, quantite, cout, prix, note, piece, cout_geler, dtl.budget, ifnull(p.numero, ''), ifnull(um.codefr, ''), (select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_installation_detaille = dtl.idtransactions_installation_detaille), '', 0 Type from transactions_installation_detaille as dtl left join produit as p on p.id = dtl.idproduit left join unite_vente as um on um.id = dtl.idunite_mesure where dtl.idlignetransaction = @idLigneTransac union all select dtl.idtransactions_installation_detaille, dtl.idlignetransaction, null, um.id, dtl.ordre Ordre, '', 0, 0, null, '', '', 0,0, '', ifnull(um.codefr, ''), bdt.quantite, l.numero, 1 Type from transactions_installation_detaille as dtl join livraisons_bon_de_travail as bdt on bdt.idtransactions_installation_detaille = dtl.idtransactions_installation_detaille join livraisons as l on l.idlivraisons = bdt.idlivraison left join unite_vente as um on um.id = dtl.idunite_mesure where dtl.idlignetransaction = @idLigneTransac order by Ordre, Type;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                List<Transaction.InstallationDetaille> lstDetail = new List<Transaction.InstallationDetaille>();
                while (dataReader.Read())
                {
                    // In delivery rows idproduit and prix are NULL literals, and the unit id is
                    // NULL when the left join finds no unit, so these three stay null for them.
                    int? idP = null;
                    if (!dataReader.IsDBNull(2)) idP = dataReader.GetInt32(2);
                    int? idUM = null;
                    if (!dataReader.IsDBNull(3)) idUM = dataReader.GetInt32(3);
                    decimal? prix = null;
                    if (!dataReader.IsDBNull(8)) prix = dataReader.GetDecimal(8);
                    string note = null;
                    if (!dataReader.IsDBNull(9)) note = dataReader.GetString(9);
                    string piece = null;
                    if (!dataReader.IsDBNull(10)) piece = dataReader.GetString(10);
                    Transaction.InstallationDetaille detail = new Transaction.InstallationDetaille(
                        dataReader.GetInt32(0), 
                        dataReader.GetInt32(1),
                        dataReader.GetInt32(4));
                    detail.IdProduit = idP;
                    detail.IdUniteMesure = idUM;
                    detail.Description = dataReader.GetString(5);
                    detail.Quantite = dataReader.GetDecimal(6);
                    detail.Cout = dataReader.GetDecimal(7);
                    detail.Prix = prix;
                    detail.Note = note;
                    detail.Piece = piece;
                    // The frozen-cost flag is stored as a number: any non-zero value reads as
                    // true. Delivery rows carry a literal 0, so they read as false.
                    detail.CoutGeler = Convert.ToBoolean(dataReader.GetInt16(11));
                    if (!dataReader.IsDBNull(12)) detail.Budget = dataReader.GetDecimal(12);
                    detail.Produit = dataReader.GetString(13);
                    detail.UM = dataReader.GetString(14);
                    // The subquery sum is NULL when no delivery references the detail, so QteLivre
                    // is then left unset rather than set to zero. In Type 1 rows this column holds
                    // that single delivery's quantity.
                    if (!dataReader.IsDBNull(15)) detail.QteLivre = dataReader.GetDecimal(15);
                    // Columns 16 and 17 exist only in the union form, so they are read only when
                    // avecLivraison is set. Column 17 is 0 or 1, cast to TypeLigne.
                    if (avecLivraison)
                    {
                        detail.Livraison = dataReader.GetString(16);
                        detail.TypeDeLigne = (Transaction.InstallationDetaille.TypeLigne)dataReader.GetInt16(17);
                    }
                    lstDetail.Add(detail);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return lstDetail;
            }

            /// <summary>
            /// Existence check on transactions_installation_detaille for a transaction line. limit
            /// 1 returns at most one row because only HasRows matters.
            /// </summary>
            public bool UtiliseInstallationDetailleParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select idtransactions_installation_detaille from transactions_installation_detaille where idlignetransaction = @idLigneTransac limit 1;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                bool trouve = dataReader.HasRows;
                dataReader.Dispose();
                commande.Parameters.Clear();
                return trouve;
            }

            /// <summary>
            /// Fetches one installation detail by its own id, or returns null. It fills the same
            /// fields as the list method except product number, unit code, delivered quantity and
            /// delivery data, which this select * does not produce.
            /// </summary>
            public Transaction.InstallationDetaille GetInstallationDetaille(MySqlCommand commande, int idInsDtl)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDtl;
                commande.CommandText = "select * from transactions_installation_detaille where idtransactions_installation_detaille = @id;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                Transaction.InstallationDetaille detail = null;
                if (dataReader.Read())
                {
                    int? idP = null;
                    if (!dataReader.IsDBNull(2)) idP = dataReader.GetInt32(2);
                    int? idUM = null;
                    if (!dataReader.IsDBNull(3)) idUM = dataReader.GetInt32(3);
                    decimal? prix = null;
                    if (!dataReader.IsDBNull(8)) prix = dataReader.GetDecimal(8);
                    string note = null;
                    if (!dataReader.IsDBNull(9)) note = dataReader.GetString(9);
                    string piece = null;
                    if (!dataReader.IsDBNull(10)) piece = dataReader.GetString(10);
                    detail = new Transaction.InstallationDetaille(
                        dataReader.GetInt32(0),
                        dataReader.GetInt32(1),
                        dataReader.GetInt32(4));
                    detail.IdProduit = idP;
                    detail.IdUniteMesure = idUM;
                    detail.Description = dataReader.GetString(5);
                    detail.Quantite = dataReader.GetDecimal(6);
                    detail.Cout = dataReader.GetDecimal(7);
                    detail.Prix = prix;
                    detail.Note = note;
                    detail.Piece = piece;
                    detail.CoutGeler = Convert.ToBoolean(dataReader.GetInt16(11));
                    // Budget is optional and stays unset when column 12 is NULL.
                    if (!dataReader.IsDBNull(12)) detail.Budget = dataReader.GetDecimal(12);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return detail;
            }
        }

        #endregion Transaction

        #region Produit

        /// <summary>
        /// Reads sales units from unite_vente, and the mapping rows that link external unit labels
        /// to a unit id.
        /// </summary>
        public class UniteVente
        {
            public UniteVente() { }

            /// <summary>
            /// Returns every sales unit in the order the server sends them. Each row maps its eight
            /// columns, in table order, to the Mesure constructor.
            /// </summary>
            public List<Mesure> GetLstUniteVente(MySqlCommand commande)
            {
                commande.CommandText = "select * from unite_vente;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                List<Mesure> LstUM = new List<Mesure>();
                // Column 7 is a smallint. It is widened to int before the cast to TypeUniteMesure,
                // so any stored number becomes an enum value even if no member is named for it.
                while (dataReader.Read()) LstUM.Add(new Mesure(
                    dataReader.GetInt32(0),
                    dataReader.GetString(1),
                    dataReader.GetString(2),
                    dataReader.GetString(3),
                    dataReader.GetString(4),
                    dataReader.GetDouble(5),
                    dataReader.GetBoolean(6),
                    (Mesure.TypeUniteMesure)(int)dataReader.GetInt16(7)));
                dataReader.Dispose();
                // No parameter is added here, so this clear only removes any the caller left on
                // the command.
                commande.Parameters.Clear();
                return LstUM;
            }

            /// <summary>
            /// Looks up one sales unit by id and returns null when the id is unknown.
            /// </summary>
            public Mesure GetMesureParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "SELECT * FROM unite_vente WHERE Id=@id";
                MySqlDataReader dataReader = commande.ExecuteReader();
                Mesure mesure = null;
                if (dataReader.Read()) mesure = new Mesure(
                        dataReader.GetInt32(0),
                        dataReader.GetString(1),
                        dataReader.GetString(2),
                        dataReader.GetString(3),
                        dataReader.GetString(4),
                        dataReader.GetDouble(5),
                        dataReader.GetBoolean(6),
                        (Mesure.TypeUniteMesure)(int)dataReader.GetInt16(7));
                dataReader.Dispose();
                commande.Parameters.Clear();
                return mesure;
            }

            /// <summary>
            /// Finds the sales unit of the product held in a stock entry by following stock to
            /// produit to unite_vente.
            /// </summary>
            public Mesure GetMesureParIdStock(MySqlCommand commande, int idStock)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;
                // All joins are inner, so the result is null both for an unknown stock id and for
                // a product whose unit id matches no unite_vente row.
                commande.CommandText = "SELECT um.* FROM stock as stck join produit as p on p.id = stck.idproduit join unite_vente as um on um.id = p.unitemesureproduit WHERE stck.id=@id;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                Mesure mesure = null;
                if (dataReader.Read()) mesure = new Mesure(
                        dataReader.GetInt32(0),
                        dataReader.GetString(1),
                        dataReader.GetString(2),
                        dataReader.GetString(3),
                        dataReader.GetString(4),
                        dataReader.GetDouble(5),
                        dataReader.GetBoolean(6),
                        (Mesure.TypeUniteMesure)(int)dataReader.GetInt16(7));
                dataReader.Dispose();
                commande.Parameters.Clear();
                return mesure;
            }

            /// <summary>
            /// Loads all unit mapping rows. Each row pairs a raw label and its normalized form with
            /// a unit id (column 3).
            /// </summary>
            public List<Mesure.ReferencementUniteMesure> GetLstReferencementUniteMesure(MySqlCommand commande)
            {
                List<Mesure.ReferencementUniteMesure> lstRef = new List<Mesure.ReferencementUniteMesure>();
                commande.CommandText = "select idreferencement, unite_tpl, unite_tpl_normalisee, id_um_rensatix from referencement_unite_mesure;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                while (dataReader.Read())
                {
                    Mesure.ReferencementUniteMesure refUM = new Mesure.ReferencementUniteMesure(
                        dataReader.GetInt32(0),
                        dataReader.GetString(1),
                        dataReader.GetString(2),
                        dataReader.GetInt32(3));
                    lstRef.Add(refUM);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return lstRef;
            }

            /// <summary>
            /// Finds the mapping for a normalized unit label, or returns null. If several rows
            /// share the label, limit 1 returns just one of them, with no order specified.
            /// </summary>
            public Mesure.ReferencementUniteMesure GetReferencementUniteMesureParUniteNormalisee(MySqlCommand commande, string uniteNormalisee)
            {
                commande.Parameters.Add("@uniteTplNorm", MySqlDbType.String).Value = uniteNormalisee;
                commande.CommandText = "select idreferencement, unite_tpl, unite_tpl_normalisee, id_um_rensatix from referencement_unite_mesure where unite_tpl_normalisee = @uniteTplNorm limit 1;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                Mesure.ReferencementUniteMesure refUM = null;
                if (dataReader.Read())
                {
                    refUM = new Mesure.ReferencementUniteMesure(
                        dataReader.GetInt32(0),
                        dataReader.GetString(1),
                        dataReader.GetString(2),
                        dataReader.GetInt32(3));
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return refUM;
            }
        }

        public partial class SolvaRia
        {
            public SolvaRia() { }

            /// <summary>
            /// Loads the extension row of a product from produit_solvaria, or returns null when the
            /// product has none.
            /// </summary>
            public ProduitSolvaria GetProduitSolvaria(MySqlCommand commande, int idproduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                commande.CommandText = "select * from produit_solvaria where idproduit = @idProd;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                ProduitSolvaria pFlo = null;
                if (dataReader.Read())
                {
                    // Column 2 is nullable, so the constructor receives null and DateRetrait is
                    // filled in below only when the column holds a value. Columns 3 to 6 are read
                    // as booleans directly.
                    pFlo = new ProduitSolvaria(
                        dataReader.GetInt32(0),
                        (StatutSolvaria)dataReader.GetInt16(1),
                        null,
                        dataReader.GetBoolean(3),
                        dataReader.GetBoolean(4),
                        dataReader.GetBoolean(5),
                        dataReader.GetBoolean(6));
                    if (!dataReader.IsDBNull(2)) pFlo.DateRetrait = dataReader.GetDateTime(2);
                    if (!dataReader.IsDBNull(7)) pFlo.NomProduitAbreger = dataReader.GetString(7);
                    // Columns 8 to 11 are read as Int16, and any non-zero value converts to true.
                    pFlo.ConceptF = Convert.ToBoolean(dataReader.GetInt16(8));
                    pFlo.HorsProgramme = Convert.ToBoolean(dataReader.GetInt16(9));
                    pFlo.Exclusivite = Convert.ToBoolean(dataReader.GetInt16(10));
                    pFlo.NePasSynchroniserAuxMarchands = Convert.ToBoolean(dataReader.GetInt16(11));
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return pFlo;
            }

            /// <summary>
            /// Returns the change row of one type for a product, or null. The type number is cast
            /// to TypeChangement, and only the first matching row is used.
            /// </summary>
            public ProduitSolvariaChangement GetProduitSolvariaChangement(MySqlCommand commande, int idproduit, int typeChangement)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                // The int argument is bound as Int16, so the stored type code is matched as a
                // small integer.
                commande.Parameters.Add("@typeChangement", MySqlDbType.Int16).Value = typeChangement;
                commande.CommandText = "select * from produit_solvaria_changement where idproduit = @idProd and type_changement = @typeChangement;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                ProduitSolvariaChangement pFlo = null;
                if (dataReader.Read())
                {
                    // Column 2, the text, goes in as the second argument and column 1, the type,
                    // as the third, so the argument order differs from the column order.
                    pFlo = new ProduitSolvariaChangement(
                        dataReader.GetInt32(0),
                        dataReader.GetString(2), 
                        (ProduitSolvariaChangement.TypeChangement)dataReader.GetInt16(1));
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return pFlo;
            }

            /// <summary>
            /// Returns all change rows of a product, of every type, mapped the same way as
            /// GetProduitSolvariaChangement. The list is empty when the product has none.
            /// </summary>
            public List<ProduitSolvariaChangement> GetLstChangementParIdProduit(MySqlCommand commande, int idproduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                commande.CommandText = "select * from produit_solvaria_changement where idproduit = @idProd";
                MySqlDataReader dataReader = commande.ExecuteReader();
                List<ProduitSolvariaChangement> lst = new List<ProduitSolvariaChangement>();
                while (dataReader.Read())
                {
                    ProduitSolvariaChangement pFlor = new ProduitSolvariaChangement(
                        dataReader.GetInt32(0),
                        dataReader.GetString(2),
                        (ProduitSolvariaChangement.TypeChangement)dataReader.GetInt16(1));
                    lst.Add(pFlor);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Reads the product's row from produit_acomba and passes its first three columns, an
            /// int and two strings, to the constructor. It returns null when no row exists for the
            /// product id.
            /// </summary>
            public ProduitAcomba GetProduitAcomba(MySqlCommand commande, int idproduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                commande.CommandText = "select * from produit_acomba where idproduit = @idProd;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                ProduitAcomba pAcomba = null;
                if (dataReader.Read())
                {
                    pAcomba = new ProduitAcomba(
                        dataReader.GetInt32(0),
                        dataReader.GetString(1),
                        dataReader.GetString(2));
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return pAcomba;
            }
        }

        #endregion Produit
    }
}
