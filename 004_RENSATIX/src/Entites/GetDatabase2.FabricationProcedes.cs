/*
 * Loads manufacturing records and their process steps from MySQL into Produit.Fabrication and
 * Fabrication.Procede objects, and also deletes a step and checks whether production has started
 * on one. Every method borrows the caller's MySqlCommand: it adds parameters, sets CommandText,
 * runs it, disposes the reader, then clears the parameters so the same command can be reused by
 * the next call with the same parameter names. Rows are read by column position, not by name. The
 * Procede readers all share one layout: columns 0 to 10 come from pfp.* and feed the Procede
 * constructor, and computed columns are appended from index 11. Adding or reordering a column in
 * produit_fabrication_procede therefore shifts every appended index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Fabrication
        {
            /// <summary>
            /// Returns the manufacturing record tied to a transaction line, or null when no row
            /// matches; if several rows match, only the first one read is used. Columns 0 to 21 of
            /// produit_fabrication are read by position. Columns checked with IsDBNull become
            /// nullable values, and the rest are read directly on the assumption that they are
            /// never NULL.
            /// </summary>
            public Entites.Produit.Fabrication GetProduitFabricationParIdLigneTransaction(MySqlConnector.MySqlCommand commande, int idlignetransaction)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idlignetransaction;
                commande.CommandText = @"SELECT pf.* from produit_fabrication as pf where pf.idlignetransaction = @id;";
                MySqlConnector.MySqlDataReader dr = commande.ExecuteReader();
                Entites.Produit.Fabrication produitFabrication = null;
                if (dr.Read())
                {
                    int? idtransaction = null;
                    if (!dr.IsDBNull(1))
                        idtransaction = dr.GetInt32(1);
                    DateTime? datefinfabrication = null;
                    if (!dr.IsDBNull(5))
                        datefinfabrication = dr.GetDateTime(5);
                    DateTime? datedebutfabrication = null;
                    if (!dr.IsDBNull(6))
                        datedebutfabrication = dr.GetDateTime(6);
                    int? idFabricationDuProduitDeBase = null;
                    if (!dr.IsDBNull(8))
                        idFabricationDuProduitDeBase = dr.GetInt32(8);
                    decimal? quantiteRecu = null;
                    if (!dr.IsDBNull(13))
                        quantiteRecu = dr.GetDecimal(13);
                    decimal? coutMoMachineReel = null;
                    if (!dr.IsDBNull(14))
                        coutMoMachineReel = dr.GetDecimal(14);
                    decimal? coutMoManuelleReel = null;
                    if (!dr.IsDBNull(15))
                        coutMoManuelleReel = dr.GetDecimal(15);
                    string noLot = null;
                    if (!dr.IsDBNull(16))
                        noLot = dr.GetString(16);
                    DateTime? dateutilisation = null;
                    if (!dr.IsDBNull(17))
                        dateutilisation = dr.GetDateTime(17);
                    decimal? CoutMatiere = null;
                    if (!dr.IsDBNull(18))
                        CoutMatiere = dr.GetDecimal(18);
                    Int32? IdConversion = null;
                    if (!dr.IsDBNull(20))
                        IdConversion = dr.GetInt32(20);
                    // The constructor arguments follow column indexes 0 to 21 in order, with the
                    // nullable locals placed at their own indexes (1, 5, 6, 8, 13 to 18, 20).
                    produitFabrication = new Entites.Produit.Fabrication(dr.GetInt32(0), idtransaction, dr.GetInt32(2), dr.GetInt32(3), dr.GetDateTime(4), datefinfabrication, datedebutfabrication,
                  dr.GetInt32(7), idFabricationDuProduitDeBase, dr.GetInt32(9), dr.GetDecimal(10), dr.GetBoolean(11), dr.GetDecimal(12), quantiteRecu, coutMoMachineReel, coutMoManuelleReel, noLot,
                  dateutilisation, CoutMatiere, dr.GetInt32(19), IdConversion, dr.GetInt32(21));
                }
                // The reader is disposed before the parameters are cleared and the method returns,
                // because the connection cannot run the caller's next command while this reader is
                // still open.
                dr.Dispose();
                commande.Parameters.Clear();
                return produitFabrication;
            }

            /// <summary>
            /// Lists the process steps of one manufacturing record. Columns after pfp.* are: 11 the
            /// localized step name, 12 the approver's full name, 13 a flag set when an unfinished
            /// detail row exists, 14 the subcontracting flag, and 15 a flag set when a finished
            /// detail row exists. The steps come back in whatever order the database returns them,
            /// because the query has no ORDER BY.
            /// </summary>
            public List<Entites.Produit.Fabrication.Procede> GetLstProcedeParIdProduitFabrication(MySqlConnector.MySqlCommand commande, int idfabricationproduit, Boolean isAnglais)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idfabricationproduit;
                // The boolean is sent as 0 or 1 and compared with 1 in SQL. The English
                // description is used only when it is requested and is not NULL; otherwise the
                // default description is used.
                commande.Parameters.Add("@isAnglais", MySqlConnector.MySqlDbType.Int16).Value =Convert.ToInt16( isAnglais);
                // Each correlated subquery yields 1 when a matching detail row exists and NULL
                // otherwise. A detail row whose fin_production is NULL counts as work in progress.
                // Because of the LEFT JOIN and IFNULL, a step with no approver still gets a name
                // of a single space, never NULL.
                commande.CommandText = @"SELECT pfp.*,if(@isAnglais = 1 and pf.description_an is not null,pf.description_an,pf.description),concat(ifnull(u.prenom,''),' ',ifnull(u.nom,'')),(select 1 from produit_fabrication_procede_detail as pfpd where pfpd.idfabrication_produit = pfp.idfabrication_produit and pfpd.idprocede_fabrication = pfp.idprocede_fabrication and fin_production is null limit 1),pf.fabrique_soustraitance,(select 1 from produit_fabrication_procede_detail as pfpd where pfpd.idfabrication_produit = pfp.idfabrication_produit and pfpd.idprocede_fabrication = pfp.idprocede_fabrication and fin_production is not null limit 1) from produit_fabrication_procede as pfp join procede_fabrication as pf on pf.idprocede = pfp.idprocede_fabrication left join usager as u on u.id = pfp.idusager_approuve where pfp.idfabrication_produit = @id;";
                MySqlConnector.MySqlDataReader dr;
                dr = commande.ExecuteReader();
                List<Entites.Produit.Fabrication.Procede> lstProcedeFabricationProduit = new List<Entites.Produit.Fabrication.Procede>();
                Entites.Produit.Fabrication.Procede procedeFabrication;
                while (dr.Read())
                {
                    int idprocede = dr.GetInt32(0);
                    int ordreexecution = dr.GetInt32(1);
                    bool fabriqueenparallele = dr.GetBoolean(2);
                    int? dureetemp = null;
                    if (!dr.IsDBNull(3))
                        dureetemp = dr.GetInt32(3);
                    String notemp = null;
                    if (!dr.IsDBNull(4))
                        notemp = dr.GetString(4);
                    int? idposteAlloue = null;
                    if (!dr.IsDBNull(5))
                        idposteAlloue = dr.GetInt32(5);
                    bool declaredupleurEnCours = dr.GetBoolean(6);
                    int? idusagerApprouve = null;
                    if (!dr.IsDBNull(7))
                        idusagerApprouve = dr.GetInt32(7);
                    procedeFabrication = new Entites.Produit.Fabrication.Procede(idprocede, ordreexecution, fabriqueenparallele, dureetemp, notemp, idposteAlloue, declaredupleurEnCours
                        , idusagerApprouve, dr.GetBoolean(8),dr.IsDBNull(9) ? null : dr.GetString(9), dr.GetDecimal(10));
                    // Column 11 always holds a value here, because the inner join on
                    // procede_fabrication means every returned row has a description or
                    // description_an.
                    procedeFabrication.NomProcede = dr.GetString(11);
                    if (!dr.IsDBNull(12))
                        procedeFabrication.ApprouvePar = dr.GetString(12);
                    // EnCours is only ever set to true here. When no unfinished detail row exists,
                    // it keeps whatever value the Procede object already has.
                    if (!dr.IsDBNull(13))
                        procedeFabrication.EnCours = true;
                    procedeFabrication.PeutEtreFaitEnSousTraitance = dr.GetBoolean(14);
                    // The subquery returns either 1 or NULL, so Debute becomes true when a
                    // finished detail row exists and is otherwise left untouched.
                    if (!dr.IsDBNull(15))
                        procedeFabrication.Debute = dr.GetBoolean(15);
                    lstProcedeFabricationProduit.Add(procedeFabrication);
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstProcedeFabricationProduit;
            }
            /// <summary>
            /// Overload that fetches the steps of several manufacturing records in one query. It
            /// also fills a product description and a unit of measure for each step. A null or
            /// empty list returns an empty list right away, without adding parameters to or running
            /// the command.
            /// </summary>
            public List<Entites.Produit.Fabrication.Procede> GetLstProcedeParIdProduitFabrication(MySqlConnector.MySqlCommand commande, List<int> lstIdFabricationProduit, bool isAnglais)
            {
                if (lstIdFabricationProduit == null || lstIdFabricationProduit.Count == 0)
                {
                    return new List<Entites.Produit.Fabrication.Procede>();
                }
                // Parameters are matched by name, so it does not matter that @isAnglais is added
                // before the id parameters.
                commande.Parameters.Add("@isAnglais", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16( isAnglais);
                // Crée la chaine SQL
                string parameterConcatLstAchats = String.Join(",", lstIdFabricationProduit.Select((id, index) => String.Format("@id{0}", index)));

                // Ajoute chaque id dans Parameter
                for (int i = 0; i < lstIdFabricationProduit.Count; i++)
                {
                    // Each id is bound as its own parameter, and only the placeholder names go
                    // into the SQL text. For the list [42, 57, 9], the IN clause becomes
                    // "@id0,@id1,@id2", with @id0 = 42, @id1 = 57 and @id2 = 9.
                    commande.Parameters.Add(String.Format("@id{0}", i), MySqlConnector.MySqlDbType.Int32).Value = lstIdFabricationProduit[i];
                }


                // The inner joins to produit_fabrication, stock, produit and unite_vente drop any
                // step whose record lacks a stock, product or unit. Column 15 prefers the
                // transaction line's description and otherwise falls back to the localized product
                // description. Column 16 is the unit code, and column 17 is the finished-detail
                // flag, one index later than in the single-id overload.
                commande.CommandText = @"SELECT pfp.*, if(@isAnglais = 1 and pf.description_an is not null,pf.description_an,pf.description), CONCAT(IFNULL(u.prenom,''),' ',IFNULL(u.nom,'')), (SELECT 1 FROM produit_fabrication_procede_detail as pfpd WHERE pfpd.idfabrication_produit = pfp.idfabrication_produit AND pfpd.idprocede_fabrication = pfp.idprocede_fabrication AND fin_production IS NULL LIMIT 1), pf.fabrique_soustraitance,IFNULL(dtl.description, IF(@isAnglais = 1, p.descriptionan, p.descriptionfr)),um.codefr, (SELECT 1 FROM produit_fabrication_procede_detail as pfpd WHERE pfpd.idfabrication_produit = pfp.idfabrication_produit AND pfpd.idprocede_fabrication = pfp.idprocede_fabrication AND fin_production IS NOT NULL LIMIT 1) FROM produit_fabrication_procede as pfp JOIN procede_fabrication as pf ON pf.idprocede = pfp.idprocede_fabrication LEFT JOIN usager as u ON u.id = pfp.idusager_approuve join produit_fabrication as ppf on ppf.idfabrication_produit = pfp.idfabrication_produit join stock as s on s.id = ppf.idstock_initial join produit as p on p.id = s.idproduit LEFT JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = ppf.idlignetransaction join unite_vente as um on um.id = p.unitemesureproduit WHERE pfp.idfabrication_produit IN (" + parameterConcatLstAchats + ");";

               MySqlConnector.MySqlDataReader dr;
                dr = commande.ExecuteReader();
                List<Entites.Produit.Fabrication.Procede> lstProcedeFabricationProduit = new List<Entites.Produit.Fabrication.Procede>();
                Entites.Produit.Fabrication.Procede procedeFabrication;
                while (dr.Read())
                {
                    int idprocede = dr.GetInt32(0);
                    int ordreexecution = dr.GetInt32(1);
                    bool fabriqueenparallele = dr.GetBoolean(2);
                    int? dureetemp = null;
                    if (!dr.IsDBNull(3))
                        dureetemp = dr.GetInt32(3);
                    String notemp = null;
                    if (!dr.IsDBNull(4))
                        notemp = dr.GetString(4);
                    int? idposteAlloue = null;
                    if (!dr.IsDBNull(5))
                        idposteAlloue = dr.GetInt32(5);
                    bool declaredupleurEnCours = dr.GetBoolean(6);
                    int? idusagerApprouve = null;
                    if (!dr.IsDBNull(7))
                        idusagerApprouve = dr.GetInt32(7);
                    procedeFabrication = new Entites.Produit.Fabrication.Procede(idprocede, ordreexecution, fabriqueenparallele, dureetemp, notemp, idposteAlloue, declaredupleurEnCours
                        , idusagerApprouve, dr.GetBoolean(8), dr.IsDBNull(9) ? null : dr.GetString(9), dr.GetDecimal(10));
                    procedeFabrication.NomProcede = dr.GetString(11);
                    if (!dr.IsDBNull(12))
                        procedeFabrication.ApprouvePar = dr.GetString(12);
                    if (!dr.IsDBNull(13))
                        procedeFabrication.EnCours = true;
                    procedeFabrication.PeutEtreFaitEnSousTraitance = dr.GetBoolean(14);
                    if (!dr.IsDBNull(15))
                    {
                        // The manufacturing record id is left-padded to six digits: 42 gives
                        // "#000042 " followed by the description, while 1234567 has seven
                        // characters and is kept as "#1234567 ". A six-digit id looks the same
                        // either way.
                        procedeFabrication.DescriptionProduit = "#" + (procedeFabrication.IdFabricationProduit.ToString().Length < 6 ? procedeFabrication.IdFabricationProduit.ToString("D6") : procedeFabrication.IdFabricationProduit.ToString()) + " " + dr.GetString(15);
                    }
                    if (!dr.IsDBNull(16))
                        procedeFabrication.UM = dr.GetString(16);
                    // Here Debute is set to true directly rather than read with GetBoolean; the
                    // result is the same because the subquery only returns 1 or NULL.
                    if (!dr.IsDBNull(17))
                        procedeFabrication.Debute = true;
                    lstProcedeFabricationProduit.Add(procedeFabrication);
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstProcedeFabricationProduit;
            }

            /// <summary>
            /// Lists the steps attached to one subcontracting record, matched on
            /// pfp.idfabrication_soustraitant. The column layout matches the list overload except
            /// that no unit column is selected. Column 15 is therefore the product description and
            /// column 16 is the finished-detail flag.
            /// </summary>
            public List<Entites.Produit.Fabrication.Procede> GetLstProcedeParIdSousTraitance(MySqlConnector.MySqlCommand commande, int idfabrication_soustraitant, Boolean isAnglais)
            {
                commande.Parameters.Add("@isAnglais", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(isAnglais);
                commande.Parameters.Add("@idfabrication_soustraitant", MySqlConnector.MySqlDbType.Int32).Value = idfabrication_soustraitant;
                commande.CommandText = @"SELECT pfp.*, if(@isAnglais = 1 and pf.description_an is not null,pf.description_an,pf.description), CONCAT(IFNULL(u.prenom,''),' ',IFNULL(u.nom,'')), (SELECT 1 FROM produit_fabrication_procede_detail as pfpd WHERE pfpd.idfabrication_produit = pfp.idfabrication_produit AND pfpd.idprocede_fabrication = pfp.idprocede_fabrication AND fin_production IS NULL LIMIT 1), pf.fabrique_soustraitance,IFNULL(dtl.description, IF(@isAnglais = 1, p.descriptionan, p.descriptionfr)), (SELECT 1 FROM produit_fabrication_procede_detail as pfpd WHERE pfpd.idfabrication_produit = pfp.idfabrication_produit AND pfpd.idprocede_fabrication = pfp.idprocede_fabrication AND fin_production IS NOT NULL LIMIT 1) FROM produit_fabrication_procede as pfp JOIN procede_fabrication as pf ON pf.idprocede = pfp.idprocede_fabrication LEFT JOIN usager as u ON u.id = pfp.idusager_approuve join produit_fabrication as ppf on ppf.idfabrication_produit = pfp.idfabrication_produit join stock as s on s.id = ppf.idstock_initial join produit as p on p.id = s.idproduit LEFT JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = ppf.idlignetransaction WHERE pfp.idfabrication_soustraitant = @idfabrication_soustraitant;";
                MySqlConnector.MySqlDataReader dr;
                dr = commande.ExecuteReader();
                List<Entites.Produit.Fabrication.Procede> lstProcedeFabricationProduit = new List<Entites.Produit.Fabrication.Procede>();
                Entites.Produit.Fabrication.Procede procedeFabrication;
                while (dr.Read())
                {
                    int idprocede = dr.GetInt32(0);
                    int ordreexecution = dr.GetInt32(1);
                    bool fabriqueenparallele = dr.GetBoolean(2);
                    int? dureetemp = null;
                    if (!dr.IsDBNull(3))
                        dureetemp = dr.GetInt32(3);
                    String notemp = null;
                    if (!dr.IsDBNull(4))
                        notemp = dr.GetString(4);
                    int? idposteAlloue = null;
                    if (!dr.IsDBNull(5))
                        idposteAlloue = dr.GetInt32(5);
                    bool declaredupleurEnCours = dr.GetBoolean(6);
                    int? idusagerApprouve = null;
                    if (!dr.IsDBNull(7))
                        idusagerApprouve = dr.GetInt32(7);
                    procedeFabrication = new Entites.Produit.Fabrication.Procede(idprocede, ordreexecution, fabriqueenparallele, dureetemp, notemp, idposteAlloue, declaredupleurEnCours
                        , idusagerApprouve, dr.GetBoolean(8), dr.IsDBNull(9) ? null : dr.GetString(9), dr.GetDecimal(10));
                    procedeFabrication.NomProcede = dr.GetString(11);
                    if (!dr.IsDBNull(12))
                        procedeFabrication.ApprouvePar = dr.GetString(12);
                    if (!dr.IsDBNull(13))
                        procedeFabrication.EnCours = true;
                    procedeFabrication.PeutEtreFaitEnSousTraitance = dr.GetBoolean(14);
                    if (!dr.IsDBNull(15))
                    {
                        // The same six-digit "#" prefix is built as in the list overload; for
                        // example, record 815 gives "#000815 " followed by the description.
                        procedeFabrication.DescriptionProduit = "#" + (procedeFabrication.IdFabricationProduit.ToString().Length < 6 ? procedeFabrication.IdFabricationProduit.ToString("D6") : procedeFabrication.IdFabricationProduit.ToString()) + " " + dr.GetString(15); ;
                    }
                    if (!dr.IsDBNull(16))
                        procedeFabrication.Debute = true;
                    lstProcedeFabricationProduit.Add(procedeFabrication);
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstProcedeFabricationProduit;
            }
           
            /// <summary>
            /// Lists the steps of one record along with the workstation linked to each step's
            /// procedure. Because procede_fabrication_poste is LEFT JOINed, a procedure with
            /// several workstations yields one Procede per workstation. A procedure with none
            /// yields a single Procede whose IdPosteFabrication is not set.
            /// </summary>
            public List<Entites.Produit.Fabrication.Procede> GetLstProcedeParIdProduitFabricationAvecPosteFabrication(MySqlConnector.MySqlCommand commande, int idfabricationproduit)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idfabricationproduit;
                commande.CommandText = @"SELECT pfp.*,pfpp.idposte_fabrication,pf.fabrique_soustraitance  from produit_fabrication_procede as pfp join procede_fabrication as pf on pf.idprocede = pfp.idprocede_fabrication left join procede_fabrication_poste as pfpp on pfpp.idprocede = pfp.idprocede_fabrication where pfp.idfabrication_produit = @id;";
                MySqlConnector.MySqlDataReader dr;
                dr = commande.ExecuteReader();
                List<Entites.Produit.Fabrication.Procede> lstProcedeFabricationProduit = new List<Entites.Produit.Fabrication.Procede>();
                Entites.Produit.Fabrication.Procede procedeFabrication;
                while (dr.Read())
                {
                    int idprocede = dr.GetInt32(0);
                    int ordreexecution = dr.GetInt32(1);
                    bool fabriqueenparallele = dr.GetBoolean(2);
                    int? dureetemp = null;
                    if (!dr.IsDBNull(3))
                        dureetemp = dr.GetInt32(3);
                    String notemp = null;
                    if (!dr.IsDBNull(4))
                        notemp = dr.GetString(4);
                    int? idposteAlloue = null;
                    if (!dr.IsDBNull(5))
                        idposteAlloue = dr.GetInt32(5);
                    bool declaredupleurEnCours = dr.GetBoolean(6);
                    int? idusagerApprouve = null;
                    if (!dr.IsDBNull(7))
                        idusagerApprouve = dr.GetInt32(7);
                    procedeFabrication = new Entites.Produit.Fabrication.Procede(idprocede, ordreexecution, fabriqueenparallele, dureetemp, notemp, idposteAlloue, declaredupleurEnCours
                        , idusagerApprouve, dr.GetBoolean(8), dr.IsDBNull(9) ? null : dr.GetString(9), dr.GetDecimal(10));
                    // Column 11 is NULL when the LEFT JOIN found no workstation, so the property
                    // is assigned only when a value is present.
                    if (!dr.IsDBNull(11))
                        procedeFabrication.IdPosteFabrication = dr.GetInt32(11);
                    procedeFabrication.PeutEtreFaitEnSousTraitance = dr.GetBoolean(12);
                    lstProcedeFabricationProduit.Add(procedeFabrication);
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstProcedeFabricationProduit;
            }
            /// <summary>
            /// Returns the single step identified by a manufacturing record and a procedure, or
            /// null when none matches. Only the constructor fields are filled. NomProcede,
            /// ApprouvePar, EnCours, Debute and the other values computed by the list queries are
            /// not filled.
            /// </summary>
            public Entites.Produit.Fabrication.Procede GetProduitFabricationProcede(MySqlConnector.MySqlCommand commande, int idfabricationproduit, int idprocede)
            {
                commande.Parameters.Add("@idfabricationproduit", MySqlConnector.MySqlDbType.Int32).Value = idfabricationproduit;
                commande.Parameters.Add("@idprocede", MySqlConnector.MySqlDbType.Int32).Value = idprocede;
                commande.CommandText = @"SELECT pfp.* from produit_fabrication_procede as pfp where pfp.idfabrication_produit = @idfabricationproduit and pfp.idprocede_fabrication = @idprocede;";
                MySqlConnector.MySqlDataReader dr;
                dr = commande.ExecuteReader();
                Entites.Produit.Fabrication.Procede procedeFabrication = null;
                if (dr.Read())
                {
                    
                    // Named idprocede2 so that it does not clash with the method parameter
                    // idprocede. The value comes from column 0 of the row.
                    int idprocede2 = dr.GetInt32(0);
                    int ordreexecution = dr.GetInt32(1);
                    bool fabriqueenparallele = dr.GetBoolean(2);
                    int? dureetemp = null;
                    if (!dr.IsDBNull(3))
                        dureetemp = dr.GetInt32(3);
                    String notemp = null;
                    if (!dr.IsDBNull(4))
                        notemp = dr.GetString(4);
                    int? idposteAlloue = null;
                    if (!dr.IsDBNull(5))
                        idposteAlloue = dr.GetInt32(5);
                    bool declaredupleurEnCours = dr.GetBoolean(6);
                    int? idusagerApprouve = null;
                    if (!dr.IsDBNull(7))
                        idusagerApprouve = dr.GetInt32(7);
                    procedeFabrication = new Entites.Produit.Fabrication.Procede(idprocede2, ordreexecution, fabriqueenparallele, dureetemp, notemp, idposteAlloue, declaredupleurEnCours
                        , idusagerApprouve, dr.GetBoolean(8), dr.IsDBNull(9) ? null : dr.GetString(9), dr.GetDecimal(10));

                }
                dr.Dispose();
                commande.Parameters.Clear();
                return procedeFabrication;
            }

            /// <summary>
            /// Returns the step linked to a transaction detail line, or null when none is linked.
            /// Only the first row read is used, and as in GetProduitFabricationProcede, only the
            /// constructor fields are filled.
            /// </summary>
            public Entites.Produit.Fabrication.Procede GetProduitFabricationProcedeParIdTransactionDetailProcede(MySqlConnector.MySqlCommand commande, int idtransactiondetailprocede)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idtransactiondetailprocede;
                commande.CommandText = @"SELECT pfp.* from produit_fabrication_procede as pfp where pfp.idtransaction_detail_procede = @id;";
                MySqlConnector.MySqlDataReader dr;
                dr = commande.ExecuteReader();
                Entites.Produit.Fabrication.Procede procedeFabrication = null;
                if (dr.Read())
                {

                    int idprocede2 = dr.GetInt32(0);
                    int ordreexecution = dr.GetInt32(1);
                    bool fabriqueenparallele = dr.GetBoolean(2);
                    int? dureetemp = null;
                    if (!dr.IsDBNull(3))
                        dureetemp = dr.GetInt32(3);
                    String notemp = null;
                    if (!dr.IsDBNull(4))
                        notemp = dr.GetString(4);
                    int? idposteAlloue = null;
                    if (!dr.IsDBNull(5))
                        idposteAlloue = dr.GetInt32(5);
                    bool declaredupleurEnCours = dr.GetBoolean(6);
                    int? idusagerApprouve = null;
                    if (!dr.IsDBNull(7))
                        idusagerApprouve = dr.GetInt32(7);
                    procedeFabrication = new Entites.Produit.Fabrication.Procede(idprocede2, ordreexecution, fabriqueenparallele, dureetemp, notemp, idposteAlloue, declaredupleurEnCours
                        , idusagerApprouve, dr.GetBoolean(8), dr.IsDBNull(9) ? null : dr.GetString(9), dr.GetDecimal(10));

                }
                dr.Dispose();
                commande.Parameters.Clear();
                return procedeFabrication;
            }

            /// <summary>
            /// Deletes every produit_fabrication_procede row linked to the given transaction detail
            /// line. This statement does not touch produit_fabrication_procede_detail rows. The
            /// caller can use FabricationCommenceSurProcede beforehand to learn whether any detail
            /// rows exist.
            /// </summary>
            public void SupprimerFabricationProduitProcedeParIdTransactionDetail(MySqlConnector.MySqlCommand commande, int idtransactiondetailprocede)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idtransactiondetailprocede;
                commande.CommandText = @"delete pfp.* from produit_fabrication_procede as pfp where pfp.idtransaction_detail_procede = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear(); 
            }

            /// <summary>
            /// Reports whether production has started on the step linked to a transaction detail
            /// line, meaning at least one produit_fabrication_procede_detail row exists for it. The
            /// detail rows are matched on both the procedure and the manufacturing record, and
            /// LIMIT 1 lets the query stop at the first match.
            /// </summary>
            public bool FabricationCommenceSurProcede(MySqlConnector.MySqlCommand commande, int idtransactiondetailprocede)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idtransactiondetailprocede;
                commande.CommandText = @"SELECT 1 from produit_fabrication_procede as pfp join produit_fabrication_procede_detail as pfpd on pfpd.idprocede_fabrication = pfp.idprocede_fabrication and pfpd.idfabrication_produit = pfp.idfabrication_produit where pfp.idtransaction_detail_procede = @id limit 1;";
                MySqlConnector.MySqlDataReader dr;
                dr = commande.ExecuteReader();
                bool fabricationCommence = false;
                // HasRows is enough here, so no Read call is needed. An unknown id or a step with
                // no detail rows returns false.
                if (dr.HasRows)
                {
                    fabricationCommence = true;
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return fabricationCommence;
            }
        }
    }
}
