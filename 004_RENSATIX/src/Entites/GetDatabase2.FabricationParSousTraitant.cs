/*
 * Loads, for one subcontractor fabrication, every product fabrication that has a process assigned
 * to it, and turns each row into a Produit.Fabrication ready for display. The caller supplies a
 * MySqlCommand that already has an open connection. The method fills in the parameters and SQL,
 * reads the rows by position and clears the parameters so the same command can be used again. For
 * each row it adds lookups such as product, client, reference and stock numbers. It then builds a
 * multi-line quantity text in the related units from lstMesures, and a multi-line subcontractor
 * description in English or French.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
	public partial class GetDatabase2
	{
		public partial class Fabrication
		{
			public List<RENSATIX.Entites.Produit.Fabrication> GetLstProduitEnFabricationParIdSousTraitant(MySqlCommand commande, int idfabricationsoustraitant, bool isAnglais, List<Mesure> lstMesures)
			{
				commande.Parameters.Add("@idfabricationsoustraitant", MySqlDbType.Int32).Value = idfabricationsoustraitant;
				commande.Parameters.Add("@isAnglais", MySqlDbType.Int16).Value = Convert.ToInt16(isAnglais);

				// Ajout des types extrant et produit principal pour la requête
				commande.Parameters.Add("@typeExtrant", MySqlDbType.Int16).Value = Convert.ToInt16(RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type.extrant);
				commande.Parameters.Add("@produitPrincipal", MySqlDbType.Int16).Value = Convert.ToInt16(RENSATIX.Entites.Produit.Fabrication.StockLocalisation.Type.produitPrincipal);

				// The WHERE keeps only process rows for this subcontractor. GROUP BY then folds
				// them into one row per product fabrication, so column 28 lists only this
				// subcontractor's processes, one per line. The client name prefers the
				// fabrication's own client over the transaction's client. Type 1 clients show nom
				// alone; other clients show prenom and nom. The subquery returns null when no
				// extrant or main-product stock line has a positive quantity at a location.
				commande.CommandText =
					"SELECT pf.*, t.reference, IFNULL(dtl.description, IF(@isAnglais = 1, p.descriptionan, p.descriptionfr)), p.numero, um.codefr, t.date_requise, " +
					"if(c2.idclient is not null, IF(c2.type_client = 1, c2.nom, CONCAT(IFNULL(c2.prenom, ''), ' ', c2.nom)), IF(c.type_client = 1, c.nom, CONCAT(IFNULL(c.prenom, ''), ' ', c.nom))), " +
					"GROUP_CONCAT(DISTINCT CONCAT(if(@isAnglais = 1 and pf3.description_an is not null,pf3.description_an,pf3.description), IF(pfp1.option_supplementaire IS NOT NULL AND pfp1.option_supplementaire <> '', CONCAT(' (', pfp1.option_supplementaire, ')'), '')) SEPARATOR '\\n'),\r\n" +
					"(SELECT GROUP_CONCAT(DISTINCT s_ext.numero SEPARATOR ', ')\r\n" +
					" FROM produit_fabrication_stocklocalisation AS pfsl\r\n" +
					" JOIN stock AS s_ext ON s_ext.id = pfsl.idstock\r\n" +
					" WHERE pfsl.idfabrication_produit = pf.idfabrication_produit \r\n" +
					"   AND (pfsl.type = @typeExtrant OR pfsl.type = @produitPrincipal) \r\n" +
					"   AND pfsl.quantite > 0 \r\n" +
					"   AND pfsl.idlocalisation > 0) AS numerosStockExtrants,\r\n" +
					"p.UniteMesureProduit, p.largeur, p.epaisseur, p.couvrance \r\n" +
					"FROM produit_fabrication AS pf \r\n" +
					"JOIN stock AS s ON s.id = pf.idstock_initial \r\n" +
					"JOIN produit AS p ON p.id = s.idproduit \r\n" +
					"LEFT JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = pf.idlignetransaction \r\n" +
					"LEFT JOIN transactions AS t ON t.idtransactions = dtl.idtransaction \r\n" +
					"LEFT JOIN unite_vente AS um ON um.id = p.unitemesureproduit \r\n" +
					"LEFT JOIN client_s AS c ON c.idclient = t.idclient \r\n" +
					"LEFT JOIN client_s AS c2 ON c2.idclient = pf.idclient \r\n" +
					"JOIN produit_fabrication_procede AS pfp1 ON pfp1.idfabrication_produit = pf.idfabrication_produit \r\n" +
					"JOIN procede_fabrication AS pf3 ON pf3.idprocede = pfp1.idprocede_fabrication \r\n" +
					"WHERE pfp1.idfabrication_soustraitant = @idfabricationsoustraitant \r\n" +
					"GROUP BY pfp1.idfabrication_produit";

				MySqlDataReader mySqlDataReader = commande.ExecuteReader();
				List<RENSATIX.Entites.Produit.Fabrication> lstFabrications = new List<RENSATIX.Entites.Produit.Fabrication>();
				// Columns are read by position. Indexes 0 to 21 assume pf.* yields exactly 22
				// columns in table order, so t.reference lands at 22 and couvrance at 33. Adding a
				// column to produit_fabrication would shift every later index.
				while (mySqlDataReader.Read())
				{
					int idfabricationproduit = mySqlDataReader.GetInt32(0);
					int? idsoustraitant = (!mySqlDataReader.IsDBNull(1)) ? new int?(mySqlDataReader.GetInt32(1)) : null;
					int idtransaction = mySqlDataReader.GetInt32(2);
					int iddetailtransaction = mySqlDataReader.GetInt32(3);
					DateTime dateCommande = mySqlDataReader.GetDateTime(4);
					DateTime? dateLivraison = (!mySqlDataReader.IsDBNull(5)) ? new DateTime?(mySqlDataReader.GetDateTime(5)) : null;
					DateTime? priorite = (!mySqlDataReader.IsDBNull(6)) ? new DateTime?(mySqlDataReader.GetDateTime(6)) : null;
					int idclient = mySqlDataReader.GetInt32(7);
					int? idfabricationentransaction = (!mySqlDataReader.IsDBNull(8)) ? new int?(mySqlDataReader.GetInt32(8)) : null;
					int idstockinitial = mySqlDataReader.GetInt32(9);
					decimal qteProduite = mySqlDataReader.GetDecimal(10);
					bool produitEnCours = mySqlDataReader.GetBoolean(11);
					decimal qteProduiteEnCours = mySqlDataReader.GetDecimal(12);
					decimal? qteAProduire = (!mySqlDataReader.IsDBNull(13)) ? new decimal?(mySqlDataReader.GetDecimal(13)) : null;
					decimal? dimensionlargeur = (!mySqlDataReader.IsDBNull(14)) ? new decimal?(mySqlDataReader.GetDecimal(14)) : null;
					decimal? dimensionepaisseur = (!mySqlDataReader.IsDBNull(15)) ? new decimal?(mySqlDataReader.GetDecimal(15)) : null;
					string referencenumerocommande = mySqlDataReader.IsDBNull(16) ? null : mySqlDataReader.GetString(16);
					DateTime? demandeclientalivraison = (!mySqlDataReader.IsDBNull(17)) ? new DateTime?(mySqlDataReader.GetDateTime(17)) : null;
					decimal? quantitedeproduit = (!mySqlDataReader.IsDBNull(18)) ? new decimal?(mySqlDataReader.GetDecimal(18)) : null;
					int iduser = mySqlDataReader.GetInt32(19);
					int? idfabricationprocede = (!mySqlDataReader.IsDBNull(20)) ? new int?(mySqlDataReader.GetInt32(20)) : null;
					// Column 21 goes straight into the constructor as its last argument, with no
					// local name.
					RENSATIX.Entites.Produit.Fabrication fabrication = new RENSATIX.Entites.Produit.Fabrication(idfabricationproduit, idsoustraitant, idtransaction, iddetailtransaction, dateCommande, dateLivraison, priorite, idclient, idfabricationentransaction, idstockinitial, qteProduite, produitEnCours, qteProduiteEnCours, qteAProduire, dimensionlargeur, dimensionepaisseur, referencenumerocommande, demandeclientalivraison, quantitedeproduit, iduser, idfabricationprocede, mySqlDataReader.GetInt32(21));
					if (!mySqlDataReader.IsDBNull(22)) fabrication.ReferenceTransaction = Convert.ToString(mySqlDataReader.GetInt32(22));
					if (!mySqlDataReader.IsDBNull(23)) fabrication.Produit = mySqlDataReader.GetString(23);
					if (!mySqlDataReader.IsDBNull(24)) fabrication.CodeProduit = mySqlDataReader.GetString(24);
					if (!mySqlDataReader.IsDBNull(25)) fabrication.UM = mySqlDataReader.GetString(25);
					// A DateRequise that the fabrication already holds is kept. The transaction's
					// date_requise only fills it when it is empty.
					if (!mySqlDataReader.IsDBNull(26) && !fabrication.DateRequise.HasValue) fabrication.DateRequise = new DateTime?(mySqlDataReader.GetDateTime(26));
					if (!mySqlDataReader.IsDBNull(27)) fabrication.ClientTransaction = mySqlDataReader.GetString(27);
					// Read without a null check. The inner joins to the process tables mean each
					// group has at least one process row to concatenate.
					fabrication.ProcedesPourPosteFabrication = mySqlDataReader.GetString(28);

					string numerosStock = !mySqlDataReader.IsDBNull(29) ? mySqlDataReader.GetString(29) : null;

					// Missing unit or dimensions become 0. An id of 0 skips the unit conversion
					// block below.
					int idunitemesure = mySqlDataReader.IsDBNull(30) ? 0 : mySqlDataReader.GetInt32(30);
					decimal produitlargeur = mySqlDataReader.IsDBNull(31) ? 0 : mySqlDataReader.GetDecimal(31);
					decimal produitepaisseur = mySqlDataReader.IsDBNull(32) ? 0 : mySqlDataReader.GetDecimal(32);
					decimal produitcouvrance = mySqlDataReader.IsDBNull(33) ? 0 : mySqlDataReader.GetDecimal(33);

					// Work already in progress replaces the planned quantity. For example,
					// QteAProduire 100 with QteProduiteEnCours 40 is shown as 40.
					if (fabrication.QteProduiteEnCours > 0)
						fabrication.QteAProduire = fabrication.QteProduiteEnCours;

					fabrication.QteAProduireUM = Methodes.DecimalToString(fabrication.QteAProduire) + " " + fabrication.UM;

					// Conversions happen only when the product's unit is found in lstMesures and
					// is one of the three coverage or pmp types. Each of these types maps to the
					// other two types; any other type keeps just the single base line.
					if (lstMesures != null && idunitemesure > 0)
					{
						Mesure mesureOriginale = lstMesures.Find(m => m.Id == idunitemesure);
						if (mesureOriginale != null)
						{
							Mesure mesureAutreConversion = null;
							Mesure mesureUniteMesureVarie = null;

							if (mesureOriginale.TypeMesure == Mesure.TypeUniteMesure.piedlineairecouvrance)
							{
								mesureAutreConversion = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedcarrecouvrance);
								mesureUniteMesureVarie = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.pmp);
							}
							else if (mesureOriginale.TypeMesure == Mesure.TypeUniteMesure.piedcarrecouvrance)
							{
								mesureAutreConversion = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedlineairecouvrance);
								mesureUniteMesureVarie = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.pmp);
							}
							else if (mesureOriginale.TypeMesure == Mesure.TypeUniteMesure.pmp)
							{
								mesureAutreConversion = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedcarrecouvrance);
								mesureUniteMesureVarie = lstMesures.Find(m => m.TypeMesure == Mesure.TypeUniteMesure.piedlineairecouvrance);
							}

							if (mesureAutreConversion != null)
							{
								// The conversion uses the product's thickness, width and coverage,
								// which are 0 when the database had none. A result is appended
								// only when ConvertirQte reports success.
								var (convert, quantitetrouvee) = Methodes.ConvertirQte(null, fabrication.QteAProduire, mesureOriginale.TypeMesure, mesureAutreConversion.TypeMesure, 4, produitepaisseur, produitlargeur, produitcouvrance);
								if (convert)
								{
									// Each successful conversion adds its own line. A linear-foot
									// product can therefore show up to three lines: the base
									// quantity, square feet and pmp.
									fabrication.QteAProduireUM += Environment.NewLine + Methodes.DecimalToString(quantitetrouvee) + " " + mesureAutreConversion.Code;
								}
							}

							if (mesureUniteMesureVarie != null)
							{
								var (convert, quantitetrouvee) = Methodes.ConvertirQte(null, fabrication.QteAProduire, mesureOriginale.TypeMesure, mesureUniteMesureVarie.TypeMesure, 4, produitepaisseur, produitlargeur, produitcouvrance);
								if (convert)
								{
									fabrication.QteAProduireUM += Environment.NewLine + Methodes.DecimalToString(quantitetrouvee) + " " + mesureUniteMesureVarie.Code;
								}
							}
						}
					}

					// The description lines are built in a fixed order: reference, client,
					// product, stock. A newline goes before a line only when text already exists,
					// so an absent reference or client leaves no blank line.
					if (!string.IsNullOrWhiteSpace(fabrication.ReferenceTransaction))
						fabrication.DescSousTraitant += (isAnglais ? "Invoice / Reference: " : "Facture / référence: ") + fabrication.ReferenceTransaction;

					if (!string.IsNullOrWhiteSpace(fabrication.ClientTransaction))
						fabrication.DescSousTraitant += (string.IsNullOrWhiteSpace(fabrication.DescSousTraitant) ? "" : Environment.NewLine) + (isAnglais ? "Customer: " : "Client: ") + fabrication.ClientTransaction;

					// The product line is always added, even when Produit stayed unset because
					// column 23 was null.
					fabrication.DescSousTraitant += (string.IsNullOrWhiteSpace(fabrication.DescSousTraitant) ? "" : Environment.NewLine) + (isAnglais ? "Product: " : "Produit: ") + fabrication.Produit;

					if (!string.IsNullOrWhiteSpace(numerosStock))
					{
						// The newline here is added unconditionally. That is possible because the
						// product line above always leaves text before it.
						fabrication.DescSousTraitant += Environment.NewLine + (isAnglais ? "Stock #: " : "Stock #: ") + numerosStock;
					}

					lstFabrications.Add(fabrication);
				}
				// Disposing the reader frees the connection for the caller's next command. A
				// connection cannot run another command while a reader is open on it.
				mySqlDataReader.Dispose();
				commande.Parameters.Clear();
				return lstFabrications;
			}
		}
	}
}
