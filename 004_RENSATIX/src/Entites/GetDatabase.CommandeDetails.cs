/*
 * Loads the lines of a purchase order (detail_commande rows) from MySQL into DetailCommande
 * objects in several shapes: plain rows, display rows enriched with transaction, product, stock
 * and supplier data plus cancelled lines and instruction pseudo-lines, and print rows that can be
 * merged per product. It also finds a stock record already used on another line of the same order,
 * and the modification request attached to a line. Each method opens its own Connexion in a using
 * block, binds parameters, reads columns by ordinal, then closes the connection and clears the
 * parameters before returning. Because fields are mapped by position, any change to a table's
 * column order or to a SELECT list must be matched in the reader code.
 */
using ControlesRensatix;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using static RENSATIX.Entites.Produit;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Commande
        {
            /// <summary>
            /// Returns every line of the order, one DetailCommande per row, or an empty list when
            /// the order has no lines. The optional database and address are passed unchanged to
            /// Connexion.
            /// </summary>
            public List<DetailCommande> GetLstDetailParCommande(int idCommande, string database = null, string address = null)
            {
                using (Connexion Cnx = new Connexion(database, address))
                {
                    MySqlCommand Cmd = Cnx.MySqlCommande;

                    // The order id is bound as a typed parameter instead of being written into the
                    // SQL text.
                    Cmd.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;
                    // SELECT * makes the ordinals below follow the physical column order of
                    // detail_commande. Columns 0 to 19 and 23 are read without a null check, so a
                    // NULL in any of them makes the typed getter throw.
                    Cmd.CommandText = "SELECT * FROM detail_commande WHERE idcommande=@idComm;";

                    Cmd.Connection.Open();
                    MySqlDataReader Rd = Cmd.ExecuteReader();
                    List<DetailCommande> LstDtlComm = new List<DetailCommande>();

                    while (Rd.Read())
                    {
                        DetailCommande dtlComm = new DetailCommande();
                        dtlComm.idLigneCommande = Rd.GetInt32(0);
                        dtlComm.idCommande = Rd.GetInt32(1);
                        dtlComm.idSuccursale = Rd.GetInt32(2);
                        dtlComm.idStock = Rd.GetInt32(3);
                        dtlComm.idProduit = Rd.GetInt32(4);
                        dtlComm.qteCommande = Rd.GetDecimal(5);
                        dtlComm.qteRecu = Rd.GetDecimal(6);
                        dtlComm.cout = Rd.GetDouble(7);
                        dtlComm.etiquette = Rd.GetString(8);
                        dtlComm.fraisTransport = Rd.GetDouble(9);
                        dtlComm.dateReception = Rd.GetDateTime(10);
                        dtlComm.dateLivraisonPrevue = Rd.GetDateTime(11);
                        dtlComm.idUMesure = Rd.GetInt32(12);
                        dtlComm.SequenceBv = Rd.GetInt32(13);
                        // The flag is stored as a small integer, so any nonzero value becomes true
                        // and only 0 becomes false.
                        dtlComm.ReceptionFinale = Convert.ToBoolean(Rd.GetInt16(14));
                        dtlComm.ACommander = Rd.GetDecimal(15);
                        // The integer is cast to the enum without validation, so a value with no
                        // matching member is kept as a raw number.
                        dtlComm.TypeDeCommande = (DetailCommande.Type)Rd.GetInt16(16);
                        dtlComm.Service = Convert.ToBoolean(Rd.GetInt16(17));
                        dtlComm.PrixDetail = Rd.GetDouble(18);
                        dtlComm.ModeLivraison = Rd.GetInt32(19);
						if (!Rd.IsDBNull(20)) dtlComm.SurchargeAchat = Rd.GetDecimal(20);
						if (!Rd.IsDBNull(21)) dtlComm.CoutDeviseEtrangere = Rd.GetDecimal(21);
						if (!Rd.IsDBNull(22)) dtlComm.QuantiteMC = Rd.GetDecimal(22);
						dtlComm.ConversionMetreCarre = (Entites.Produit.TypeConversion)Rd.GetInt16(23);
                        if (!Rd.IsDBNull(24)) dtlComm.IdExterneFournisseur = Rd.GetInt32(24);
                        // The description is found by column name rather than by position. The
                        // ordinal is looked up twice: once for the null check and once for the
                        // read.
                        if (!Rd.IsDBNull(Rd.GetOrdinal("description"))) dtlComm.Description = Rd.GetString(Rd.GetOrdinal("description"));

                        // The mobile labels use the application's current language.
                        // GetLstDetailPourAffichage uses a language flag passed in by the caller
                        // instead.
                        if (Langue.IsAnglais())
                        {
                            dtlComm.QteCommandeMobile = "Quantity ordered: " + Methodes.DecimalToString(dtlComm.qteCommande);
                            dtlComm.QteRecuMobile = "Quantity received: " + Methodes.DecimalToString(dtlComm.qteRecu);
                        }
                        else
                        {
                            dtlComm.QteCommandeMobile = "Quantité commandée " + Methodes.DecimalToString(dtlComm.qteCommande);
                            dtlComm.QteRecuMobile = "Quantité reçue: " + Methodes.DecimalToString(dtlComm.qteRecu);
                        }
                        LstDtlComm.Add(dtlComm);
                    }

                    // If reading throws, Close and Clear are skipped. Only the disposal of the
                    // Connexion at the end of the using block still runs.
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();

                    return LstDtlComm;
                }
            }

			/// <summary>
			/// Builds the lines shown on screen for an order, including its cancelled lines.
			/// idFournisseur only selects which supplier's product code is joined in, and isAnglais
			/// chooses the language of the quantity labels.
			/// </summary>
			public List<DetailCommande> GetLstDetailPourAffichage(int idCommande, bool isAnglais, int idFournisseur, string database = null, string address = null)
            {
                using (Connexion Cnx = new Connexion(database, address))
                {
                    MySqlCommand Cmd = Cnx.MySqlCommande;

                    Cmd.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;
					Cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
					// The first branch reads live lines. Its LEFT JOINs keep a line even when it
					// has no transaction, product, stock or request, and IFNULL replaces the
					// missing values with 0 or ''. The two language descriptions prefer the line's
					// own description and fall back to the product's. The last column lists the
					// manufacturing processes as codes joined by ", ", with an option in
					// parentheses where one exists, for example "A (x), B". GROUP BY
					// idlignecommande folds the duplicates the joins can produce into one row per
					// line.
					Cmd.CommandText = "SELECT dtl.*, IFNULL(t.reference, 0), IFNULL(p.numero, ''), IFNULL(p.categorieproduit, 0), IFNULL(stck.numero, 0), IFNULL(demande.instruction, ''), IFNULL(dtlTransac.description, ''), IFNULL(dtl.description, IFNULL(p.descriptionan, '')), IFNULL(dtl.description, IFNULL(p.descriptionfr, '')), dtl.conversion_metre_carre, IFNULL(dcdm.statut, 0), 0 TypeLigne, pf.code_fournisseur, dtlTransac.ligne,p.largeur,p.couvrance,p.epaisseur,if(dtlTransac.idtransactions_detail is not null,(SELECT GROUP_CONCAT(CONCAT(pf.code, IF(tdpf.option_supplementaire IS NOT NULL AND tdpf.option_supplementaire <> '', CONCAT(' (', tdpf.option_supplementaire, ')'), '')) SEPARATOR ', ') FROM transactions_detail_procede_fabrication AS tdpf JOIN procede_fabrication AS pf ON pf.idprocede = tdpf.idprocede_fabrication WHERE tdpf.idtransactions_detail = dtlTransac.idtransactions_detail),null) " +
                        "FROM detail_commande AS dtl LEFT JOIN transactions_detail AS dtlTransac ON dtlTransac.idtransactions_detail = dtl.sequence_bv LEFT JOIN transactions AS t ON t.idtransactions = dtlTransac.idtransaction LEFT JOIN produit AS p ON p.id = dtl.idproduit LEFT JOIN stock AS stck ON stck.id = dtl.idstock LEFT JOIN transactions_commande_detail AS demande ON demande.idlignetransaction = dtl.sequence_bv LEFT JOIN detail_commande_demande_modification AS dcdm ON dcdm.idlignecommande = dtl.IdLigneCommande left join produit_fournisseur as pf on pf.idproduit = p.id and pf.idfournisseur = @idFourn WHERE dtl.idcommande = @idComm group by dtl.idlignecommande " +
                        "union all select dtl.idlignecommande, dtl.idcommande, dtl.idsuccursale, dtl.idstock, dtl.idproduit, dtl.qtecommande , 0,dtl.cout, '',dtl.frais_transport ,now(), now(), dtl.idunite_mesure,0,0,0,0,0,0,dtl.mode_livraison,0,0,0,0 ,null, null, 0,  IFNULL(p.numero, ''), IFNULL(p.categorieproduit, 0), IFNULL(stck.numero, 0), '', '', IFNULL(p.descriptionan, ''), IFNULL(p.descriptionfr, ''), 0, 0, 3 TypeLigne, null, null,p.largeur,p.couvrance,p.epaisseur,null " +
                        "from detail_commande_annule as dtl LEFT JOIN produit AS p ON p.id = dtl.idproduit LEFT JOIN stock AS stck ON stck.id = dtl.idstock " +
                        "WHERE dtl.idcommande = @idComm GROUP BY dtl.idlignecommande;";

                    Cmd.Connection.Open();
                    MySqlDataReader Rd = Cmd.ExecuteReader();

                    List<DetailCommande> LstDtlComm = new List<DetailCommande>();

                    while (Rd.Read())
                    {
                        DetailCommande dtlComm = new DetailCommande();
                        dtlComm.idLigneCommande = Rd.GetInt32(0);
                        dtlComm.idCommande = Rd.GetInt32(1);
                        dtlComm.idSuccursale = Rd.GetInt32(2);
                        dtlComm.idStock = Rd.GetInt32(3);
                        dtlComm.idProduit = Rd.GetInt32(4);
                        dtlComm.qteCommande = Rd.GetDecimal(5);
                        dtlComm.qteRecu = Rd.GetDecimal(6);
                        dtlComm.cout = Rd.GetDouble(7);
                        dtlComm.etiquette = Rd.GetString(8);
                        dtlComm.fraisTransport = Rd.GetDouble(9);
                        dtlComm.dateReception = Rd.GetDateTime(10);
                        dtlComm.dateLivraisonPrevue = Rd.GetDateTime(11);
                        dtlComm.idUMesure = Rd.GetInt32(12);
                        dtlComm.SequenceBv = Rd.GetInt32(13);
                        dtlComm.ReceptionFinale = Convert.ToBoolean(Rd.GetInt16(14));
                        dtlComm.ACommander = Rd.GetDecimal(15);
                        dtlComm.TypeDeCommande = (DetailCommande.Type)Rd.GetInt16(16);
                        dtlComm.Service = Convert.ToBoolean(Rd.GetInt16(17));
                        dtlComm.PrixDetail = Rd.GetDouble(18);
						dtlComm.ModeLivraison = Rd.GetInt32(19);
						if (!Rd.IsDBNull(20)) dtlComm.SurchargeAchat = Rd.GetDecimal(20);
						if (!Rd.IsDBNull(21)) dtlComm.CoutDeviseEtrangere = Rd.GetDecimal(21);
						if (!Rd.IsDBNull(22)) dtlComm.QuantiteMC = Rd.GetDecimal(22);
						dtlComm.ConversionMetreCarre = (Entites.Produit.TypeConversion)Rd.GetInt16(23);
                        if (!Rd.IsDBNull(24)) dtlComm.IdExterneFournisseur = Rd.GetInt32(24);
                        if (!Rd.IsDBNull(Rd.GetOrdinal("description"))) dtlComm.Description = Rd.GetString(Rd.GetOrdinal("description"));
                        // Columns 26 onward come from the joins. This assumes dtl.* contributes
                        // exactly 26 columns (0 to 25), which the padded cancelled branch also
                        // provides.
                        dtlComm.Reference = Rd.GetInt32(26);
                        dtlComm.Produit = Rd.GetString(27);
                        dtlComm.IdCategorie = Rd.GetInt32(28);
                        dtlComm.NumeroStock = Rd.GetInt32(29);
                        dtlComm.Instruction = Rd.GetString(30);
                        dtlComm.DescriptionTransaction = Rd.GetString(31);
                        dtlComm.DescriptionProduitAn = Rd.GetString(32);
                        dtlComm.DescriptionProduitFr = Rd.GetString(33);
                        // This overwrites the value read from column 23 with column 34. Column 34
                        // is the same dtl.conversion_metre_carre for live lines and 0 for
                        // cancelled ones.
                        dtlComm.ConversionMetreCarre = (Entites.Produit.TypeConversion)Rd.GetInt16(34);
                        // The request status falls back to 0 through IFNULL when the line has no
                        // modification request.
                        dtlComm.StatutDemande = (DetailCommande.DemandeModification.StatutDemande)Rd.GetInt16(35);
                        dtlComm.TypeDeLigne = (DetailCommande.TypeLigne)Rd.GetInt16(36);
                        if (!Rd.IsDBNull(37)) dtlComm.CodeFournisseur = Rd.GetString(37);
                        // The transaction line number is kept as text, and only when the line is
                        // linked to a transaction.
                        if (!Rd.IsDBNull(38)) dtlComm.LigneBV = Rd.GetInt32(38).ToString();
                        if (!Rd.IsDBNull(39)) dtlComm.Largeur = Rd.GetDecimal(39);
                        if (!Rd.IsDBNull(40)) dtlComm.Couvrance = Rd.GetDecimal(40);
                        if (!Rd.IsDBNull(41)) dtlComm.Epaisseur = Rd.GetDecimal(41);
                        // The process list stays unset when the line has no transaction detail,
                        // and also for every cancelled line.
                        if (!Rd.IsDBNull(42)) dtlComm.ProcedesAFabriquer = Rd.GetString(42);

						if(isAnglais)
						{
                            dtlComm.QteCommandeMobile = "Quantity ordered: " + Methodes.DecimalToString(dtlComm.qteCommande);
                            dtlComm.QteRecuMobile = "Quantity received: " + Methodes.DecimalToString(dtlComm.qteRecu);
						}
						else
						{
							dtlComm.QteCommandeMobile = "Quantité commandée " + Methodes.DecimalToString(dtlComm.qteCommande);
							dtlComm.QteRecuMobile = "Quantité reçue: " + Methodes.DecimalToString(dtlComm.qteRecu);
						}
						
						LstDtlComm.Add(dtlComm);

                        // A line with an instruction is followed directly by a pseudo-line that
                        // carries only the instruction, the same SequenceBv and
                        // TypeLigne.instruction. For example, two rows where one has an
                        // instruction give three entries. Cancelled rows always have '' here, so
                        // they never add one.
                        if (!string.IsNullOrWhiteSpace(dtlComm.Instruction))
                        {
                            DetailCommande dtlComm2 = new DetailCommande();
                            dtlComm2.Instruction = dtlComm.Instruction;
                            dtlComm2.SequenceBv = dtlComm.SequenceBv;
                            dtlComm2.TypeDeLigne = DetailCommande.TypeLigne.instruction;
                            LstDtlComm.Add(dtlComm2);
                        }
                    }
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();

                    return LstDtlComm;
                }
            }

            /// <summary>
            /// Looks for a stock record already tied to another line of the same order with the
            /// same product and the same cost. The line given by idLigneCommande is excluded, and
            /// lines without stock (idstock 0 or less) are skipped. Returns null when nothing
            /// matches.
            /// </summary>
            public Entites.Stock GetStockExistantSurLaCommande(int idCommande, int idLigneCommande, int idProduit, double cout, string database = null, string address = null)
            {
                using (Connexion Cnx = new Connexion(database, address))
                {
                    MySqlCommand Cmd = Cnx.MySqlCommande;

                    Cmd.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;
                    Cmd.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                    Cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    Cmd.Parameters.Add("@cout", MySqlDbType.Double).Value = cout;
                    // The cost is compared for exact equality, so 12.5 matches 12.5 but not
                    // 12.50001. Ordering by idstock descending and reading only the first row
                    // means the most recently numbered stock is returned.
                    Cmd.CommandText = "select stck.* from detail_commande as dtl join stock as stck on stck.id = dtl.idstock where dtl.idcommande = @idComm and dtl.IdLigneCommande != @idLigneComm and dtl.idproduit = @idProd and dtl.idstock > 0 and dtl.Cout = @cout order by dtl.idstock desc;";

                    Cmd.Connection.Open();
                    MySqlDataReader Rd = Cmd.ExecuteReader();

                    Entites.Stock stk = null;

                    if(Rd.Read())
                    {
                        // Stock columns 20, 21, 22 and 24 may be NULL and are passed as null or as
                        // an empty string. Column 23 is read as a boolean directly, and all other
                        // columns must be non-null.
                        decimal? Hauteur = null;
                        if(!Rd.IsDBNull(20)) Hauteur = Rd.GetDecimal(20);

                        decimal? Longueur = null;
                        if(!Rd.IsDBNull(21)) Longueur = Rd.GetDecimal(21);

                        DateTime? DateReserve = null;
                        if(!Rd.IsDBNull(22)) DateReserve = Rd.GetDateTime(22);

                        string Emplacement = string.Empty;
                        if(!Rd.IsDBNull(24)) Emplacement = Rd.GetString(24);

                        // The constructor arguments follow the stock table's columns 0 to 24 by
                        // position, so the order of the arguments must match the column order.
                        stk = new Entites.Stock(Rd.GetInt32(0), Rd.GetInt32(1), Rd.GetInt32(2), Rd.GetDateTime(3), Rd.GetDateTime(4), Rd.GetString(5), Rd.GetString(6), Rd.GetDouble(7),
                            Rd.GetDecimal(8), Rd.GetString(9), Rd.GetString(10), Rd.GetDouble(11), Rd.GetDouble(12), Rd.GetInt32(13), Rd.GetDouble(14), Rd.GetDecimal(15), 
                            Rd.GetDecimal(16), Convert.ToBoolean(Rd.GetInt16(17)), Convert.ToBoolean(Rd.GetInt16(18)), Convert.ToBoolean(Rd.GetInt16(19)), Hauteur, Longueur, DateReserve, Rd.GetBoolean(23), Emplacement);
                    }

                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();

                    return stk;
                }
            }

            /// <summary>
            /// Builds the lines used for printing an order. The SQL is assembled in pieces
            /// according to the GrouperProduitIdentiqueBC setting. With the setting off, there is
            /// one row per line. With it on, lines are merged.
            /// </summary>
            public List<DetailCommande> GetDtlCommPourImpression(int idCommande)
            {
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand Cmd = Cnx.MySqlCommande;

                    Cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommande;
                    Cmd.CommandText = "SELECT dtl.idlignecommande, dtl.idcommande, dtl.idsuccursale, dtl.idstock, dtl.idproduit, ";

                    // With grouping on, the quantities are summed per group. For example, two
                    // lines for the same product, same transaction description, cost 4.00 and same
                    // planned date, with quantities 3 and 2, print as one row with quantity 5.
                    if (!Singleton.GetInstance.Parametre.GrouperProduitIdentiqueBC)
                        Cmd.CommandText += "dtl.qtecommande, dtl.qterecu, ";
                    else
                        Cmd.CommandText += "sum(dtl.qtecommande), sum(dtl.qterecu), ";

                    // Unlike the other queries, this list has no purchase surcharge column. From
                    // ordinal 20 onward the indexes therefore differ from GetLstDetailParCommande:
                    // foreign-currency cost is 20, square-metre quantity is 21, conversion is 22
                    // and description is 23.
                    Cmd.CommandText += "dtl.cout, dtl.etiquette, dtl.fraistransport, dtl.datereception, dtl.datelivraisonprevue, dtl.idumesure, dtl.sequence_bv, dtl.receptionfinale, dtl.acommander, dtl.est_backorder, dtl.service, dtl.prix_detail, dtl.mode_livraison, dtl.cout_devise_etrangere, ";

                    if (!Singleton.GetInstance.Parametre.GrouperProduitIdentiqueBC)
                        Cmd.CommandText += "dtl.quantite_mc, ";
                    else
                        Cmd.CommandText += "sum(dtl.quantite_mc), ";

                    // The inner join on produit drops any line whose product row does not exist.
                    // The transaction detail is joined only so its description can take part in
                    // the grouping.
                    Cmd.CommandText += "dtl.conversion_metre_carre, dtl.description, p.poid, p.um_poid FROM detail_commande as dtl join produit as p on p.id = dtl.idproduit left join transactions_detail as dtlT on dtlT.idtransactions_detail = dtl.sequence_bv WHERE dtl.IdCommande=@id ";

                    // The non-aggregated columns, such as idlignecommande or the received date,
                    // then come from one of the grouped rows rather than from a combination of
                    // them.
                    if (Singleton.GetInstance.Parametre.GrouperProduitIdentiqueBC)
                        Cmd.CommandText += "group by dtl.idproduit, dtlT.description, dtl.cout, dtl.datelivraisonprevue;";

                    Cmd.Connection.Open();
                    MySqlDataReader Rd = Cmd.ExecuteReader();

                    List<DetailCommande> LstDtlComm = new List<DetailCommande>();

                    while (Rd.Read())
                    {
                        DetailCommande dtlComm = new DetailCommande();
                        dtlComm.idLigneCommande = Rd.GetInt32(0);
                        dtlComm.idCommande = Rd.GetInt32(1);
                        dtlComm.idSuccursale = Rd.GetInt32(2);
                        dtlComm.idStock = Rd.GetInt32(3);
                        dtlComm.idProduit = Rd.GetInt32(4);
                        dtlComm.qteCommande = Rd.GetDecimal(5);
                        dtlComm.qteRecu = Rd.GetDecimal(6);
                        dtlComm.cout = Rd.GetDouble(7);
                        dtlComm.etiquette = Rd.GetString(8);
                        dtlComm.fraisTransport = Rd.GetDouble(9);
                        dtlComm.dateReception = Rd.GetDateTime(10);
                        dtlComm.dateLivraisonPrevue = Rd.GetDateTime(11);
                        dtlComm.idUMesure = Rd.GetInt32(12);


                        dtlComm.SequenceBv = Rd.GetInt32(13);
                        dtlComm.ReceptionFinale = Convert.ToBoolean(Rd.GetInt16(14));
                        dtlComm.ACommander = Rd.GetDecimal(15);
                        dtlComm.TypeDeCommande = (DetailCommande.Type)Rd.GetInt16(16);
                        dtlComm.Service = Convert.ToBoolean(Rd.GetInt16(17));
                        dtlComm.PrixDetail = Rd.GetDouble(18);
						dtlComm.ModeLivraison = Rd.GetInt32(19);
						if (!Rd.IsDBNull(20)) dtlComm.CoutDeviseEtrangere = Rd.GetDecimal(20);
						if (!Rd.IsDBNull(21)) dtlComm.QuantiteMC = Rd.GetDecimal(21);
						dtlComm.ConversionMetreCarre = (Entites.Produit.TypeConversion)Rd.GetInt16(22);
                        if (!Rd.IsDBNull(23)) dtlComm.Description = Rd.GetString(23);

                        // Weight and its unit come from the product and stay unset when they are
                        // NULL.
                        if (!Rd.IsDBNull(24)) dtlComm.Poid = Rd.GetDecimal(24);
                        if (!Rd.IsDBNull(25)) dtlComm.MesurePoid = (Entites.Produit.MesurePoid)Rd.GetInt16(25);

						LstDtlComm.Add(dtlComm);
                    }
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();

                    return LstDtlComm;
                }
            }

            /// <summary>
            /// Returns the modification request recorded for an order line, or null when there is
            /// none. If several rows exist, only the first row returned by the server is used.
            /// </summary>
            public DetailCommande.DemandeModification GetDetailCommandeDemandeParId(int idLigneCommande, string database = null, string address = null)
            {
                using (Connexion Cnx = new Connexion(database, address))
                {
                    MySqlCommand Cmd = Cnx.MySqlCommande;

                    Cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneCommande;
                    Cmd.CommandText = "SELECT * FROM detail_commande_demande_modification WHERE idlignecommande=@id";

                    Cmd.Connection.Open();
                    MySqlDataReader Rd = Cmd.ExecuteReader();

                    DetailCommande.DemandeModification Demande = null;
                    if (Rd.Read())
                    {
                        // The request is built from the line id and its status, with null as the
                        // third constructor argument. The rejection comment is added afterwards
                        // only when column 2 is not NULL.
                        Demande = new DetailCommande.DemandeModification(Rd.GetInt32(0),
                            (DetailCommande.DemandeModification.StatutDemande)Rd.GetInt16(1), null);

                        if (!Rd.IsDBNull(2)) Demande.CommentaireRejet = Rd.GetString(2);
                    }
                    Cmd.Connection.Close();
                    Cmd.Parameters.Clear();

                    return Demande;
                }
            }
        }
    }
}
