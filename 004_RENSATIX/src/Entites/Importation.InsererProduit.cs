using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
	/// <summary>
	/// Reads a tab-separated catalogue with one header row, builds pipe-separated temp files in
	/// params, then bulk-loads them with LOAD DATA LOCAL INFILE.
	/// </summary>
	partial class Importation
	{
		/// <summary>
		/// Instance field, not reset by either import, so a second import on the same object starts
		/// past zero and no longer skips its first line as the header.
		/// </summary>
		private int numLigne;
		private static ConnexionMySQL connexion = new ConnexionMySQL();
#if false // déjà déclaré dans Importation.RequisitionsEntentesEtSuccursales.cs
		/// <summary>
		/// Static flag shared by every import; once set, the read loops stop early and the rows
		/// gathered so far are still written and loaded.
		/// </summary>
		public static bool isClosing { get; set; }
#endif

		public void InsérerProduit(string FilePath, frmImportation frm)
        {
			//read all lines
			//parse them
			//check if categorie exist
			//create product and add
			//create stock and add
			ConnexionMySQL connexion = new ConnexionMySQL();
			// The file is read once here only to count lines for the progress bar; the header and
			// blank lines are counted too.
			int numLignes = File.ReadLines(FilePath).Count();
			frm.SetMax(numLignes);
			CultureInfo provider = CultureInfo.InvariantCulture;
			List<string> lstLineSuccursale = new List<string>();
			List<string> lstLineProduit = new List<string>();
			List<string> lstLineStock = new List<string>();
			int sequenceProduit = 0;
			int sequenceStock = 0;
			using (var mmf = MemoryMappedFile.CreateFromFile(FilePath))
			{
				using (var s = mmf.CreateViewStream(0, new FileInfo(FilePath).Length))
				{
					// The file is decoded as UTF-7, so bytes outside that encoding do not come
					// through as written in the file.
					using (StreamReader file = new StreamReader(s, Encoding.UTF7))
					{
                        string ligne;
						List<Categorie> lstCat = Categorie.GetListeCategorie();
						List<Mesure> lstMesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente();
						List<Succursale> lstSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales();
						while ((ligne = file.ReadLine()) != null && !isClosing)
						{
                            // The first line is the header row and is skipped.
                            if (numLigne == 0)
                            {
								numLigne++;
                                continue;
                            }
							numLigne++;
							// A blank line yields no product, but it still advances numLigne and
							// so the progress count.
							if (ligne != string.Empty)
							{
								string[] champs = ligne.Split(new string[] { "\t" }, StringSplitOptions.None);
								string IdProduit = champs[0].Trim().ToUpper();
								string Description = champs[1].Trim().ToUpper();
								string Couleur = champs[2].Trim().ToUpper();
								string DescrFr = champs[3].Trim().ToUpper();
								// Both descriptions come from column 3, so DescriptionFr and
								// DescriptionAn get the same text.
								string DescrAn = champs[3].Trim().ToUpper();
								string Marque = champs[4].Trim().ToUpper();
								//champs[5] = Unite de mesure
								int IdMesure = 0;
								// Unknown units of measure become 0 rather than an error; codes
								// are compared after trimming and upper-casing.
								var mesure = lstMesure.Find(m => m.Code.Equals(champs[5].Trim().ToUpper()));
								if (mesure != null) IdMesure = mesure.Id;
								double PrixDetail = Methodes.champDouble(champs[6].Trim());
								double Cout = Methodes.champDouble(champs[7].Trim());
								double CoutTransport = Methodes.champDouble(champs[8].Trim());
								double CoutCatalogue = Methodes.champDouble(champs[9].Trim());
								double CoutMoyen = Methodes.champDouble(champs[10].Trim());
								double Longueur = Methodes.champDouble(champs[11].Trim());
								string Image = champs[12].Trim();
								int IdCategorie = 0;
								// The category code is only trimmed, not upper-cased, so it must
								// match the stored code exactly; an unknown code gives category 0.
								var cat = lstCat.Find(c => c.code.Equals(champs[13].Trim()));
                                if (cat != null) IdCategorie = cat.id;
                                // Id is sent as 0 and the stock row refers to the product by this
                                // counter, which assumes produit ids are assigned 1, 2, 3... after
                                // the truncate.
                                sequenceProduit++;
								// The field order must match the column list in the produit LOAD
								// DATA below; 20 fields for 20 columns.
								lstLineProduit.Add(
									0.ToString() + "|" +
									IdProduit + "|" +
									DescrFr + "|" +
									DescrAn + "|" +
									Marque + "|" +
									Marque + "|" +
									IdMesure.ToString() + "|" + //unite de mesure
									IdCategorie.ToString() + "|" +
									"0" + "|" +
									CoutMoyen.ToString(provider) + "|" +
									" " + "|" +
									Image + "|" +
									"0" + "|" +
									1.ToString() + "|" +
									"0" + "|" +
									"0" + "|" +
									"0" + "|" +
									" " + "|" +
									DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", provider) + "|" +
									"0"
										);
								int StockRequis = 0;
								if (cat != null && cat.StockRequis) StockRequis = 1;
								// Field order follows the stock column list below, not the inline
								// labels; for example Longueur fills PrixDetail and Description
								// fills Style.
								lstLineStock.Add(
									0.ToString() + "|" + //Id
									sequenceProduit.ToString() + "|" + //Idproduit
									StockRequis.ToString()+ "|" +
									DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", provider) + "|" + //date debut
									"0001-01-01" + "|" + //Date reception
									" " + "|" +
									" " + "|" + //Etiquette
									Longueur.ToString(provider) + "|" + //Prix détail
									0.ToString() + "|" + //Qté début
									" " + "|" + //BonCommande
									" " + "|" + //Fournisseur
									0.ToString() + "|" +
									Description + "|" +
									Couleur + "|" +
									CoutMoyen.ToString(provider) + "|" + //Cout achat
									CoutTransport.ToString(provider) + "|" +
									PrixDetail.ToString(provider) + "|" +
									Cout.ToString(provider) + "|" +
									0.ToString() + "|" +
									CoutCatalogue.ToString(provider));
								// Incremented after the stock row is built, so the branch rows
								// below use the stock row's own position (1 for the first stock
								// row); this relies on stock ids starting at 1 after the truncate.
								sequenceStock++;
								//Gestion des succursales
								foreach(var succursale in lstSuccursale)
                                {
									// One succursalestock row per branch for every stock row, so
									// 500 products and 3 branches give 1500 rows.
									lstLineSuccursale.Add(
										0.ToString() + "|" + //Id
										sequenceStock.ToString() + "|" + //IdStock
										succursale.numero.ToString() + "|" + //Idsuccursale
										0.ToString() + "|" + //QuantiteReserve
										0.ToString() //QuantiteCommande
									);
                                }	
							}
							// Progress is refreshed every 1000 lines to limit form updates; the
							// last partial block is not shown.
							if (numLigne % 1000 == 0)
                            {
                                s.Flush();
                                frm.SetProgress(numLigne);
								frm.SetQuantite(numLigne.ToString() + "/" + numLignes.ToString());
							}
							
						}
						// Written without an encoding argument, and File.WriteAllLines then uses
						// UTF-8 without a byte order mark.
						File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPRODUIT.txt", lstLineProduit);
						File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPSUCCURSALESTOCK.txt", lstLineSuccursale, new UTF8Encoding(false));
						File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPSTOCK.txt", lstLineStock, new UTF8Encoding(false));
						frm.SetProgress(0);
						frm.SetQuantite("0/3");
						frm.SetMax(6);
						// All three tables are emptied once the file has been read, so the import replaces the
						// catalogue instead of merging with it.
						connexion.Commande.CommandText = "TRUNCATE TABLE stock; TRUNCATE TABLE produit;TRUNCATE TABLE succursalestock;";
						connexion.ExecuteNonQuery();
						//Load into produit from temp file
						var connexion2 = new ConnexionMySQL();
						var csvpath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPRODUIT.txt";
						// LOAD DATA needs the client to permit local infile; each line must end in
						// CRLF, which File.WriteAllLines produces on Windows.
						connexion2.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + csvpath + "\"" +
							"INTO TABLE produit " +
							"FIELDS TERMINATED BY '|' " +
							"LINES TERMINATED BY '\r\n'(Id,Numero,DescriptionFr,DescriptionAn,MarquePriveeFr,MarquePriveeAn,UniteMesureProduit,CategorieProduit,CoutCatalogue,CoutMoyen,URL,CheminPhoto,IdNoteSet,actif,prix1,prix2,prix3,cup,datecreation,boite_complete);";
						// Backslashes in the Windows path are doubled so MySQL does not read them
						// as escape characters inside the quoted file name.
						connexion2.Commande.CommandText = connexion2.Commande.CommandText.Replace("\\", "\\\\");
                        // Products are loaded first, because the stock rows refer to their ids.
                        connexion2.ExecuteNonQuery();
						frm.SetProgress(1);
						frm.SetQuantite("1/3");
						//Load into stock from temp file
						csvpath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPSTOCK.txt";
						connexion2.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + csvpath + "\"" +
							"INTO TABLE stock " +
							"FIELDS TERMINATED BY '|' " +
							"LINES TERMINATED BY '\r\n'(Id,IdProduit,Numero,DateDebut,DateReception,LotTeinture,Etiquette,PrixDetail,QuantiteDebut,BonCommande,Fournisseur,PrixTransport,Style,Couleur,CoutAchat,QuantiteUnitBoite,Longueur,Largeur,idunite_achat, piedcarretotal);";
						connexion2.Commande.CommandText = connexion2.Commande.CommandText.Replace("\\", "\\\\");
                        connexion2.ExecuteNonQuery();
						frm.SetProgress(2);
						frm.SetQuantite("2/3");
						//Load into succursale stock from temp file
						csvpath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPSUCCURSALESTOCK.txt";
						// Loaded last, after the stock rows whose ids it refers to.
						connexion2.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + csvpath + "\"" +
							"INTO TABLE succursalestock " +
							"FIELDS TERMINATED BY '|' " +
							"LINES TERMINATED BY '\r\n'(Id,IdStock,IdSuccursale,QuantiteReserve,QuantiteCommande);";
						connexion2.Commande.CommandText = connexion2.Commande.CommandText.Replace("\\", "\\\\");
                        connexion2.ExecuteNonQuery();
						frm.SetProgress(3);
						frm.SetQuantite("3/3");
					}
				}
			}
			frm.SetButtons(1);

		}

		/// <summary>
		/// Adds products for one category without truncating; every row gets the given category,
		/// unit and supplier.
		/// </summary>
		public void InsérerProduitPourUneCategorie(string FilePath, frmImportation frm, Categorie cat, string fourn, Mesure mesure)
		{
			//read all lines
			//parse them
			//create product and add
			//create stock and add
			ConnexionMySQL connexion = new ConnexionMySQL();
			// New product ids are assumed to continue from the current maximum; an empty produit
			// table gives DBNull and the cast throws.
			connexion.Commande.CommandText = "select max(id) from produit;";
			connexion.Commande.Connection.Open();
			int sequenceProduit = (int)connexion.Commande.ExecuteScalar();
			connexion.Commande.Connection.Close();
			int numLignes = File.ReadLines(FilePath).Count();
			frm.SetMax(numLignes);
			CultureInfo provider = CultureInfo.InvariantCulture;
			List<string> lstLineSuccursale = new List<string>();
			List<string> lstLineProduit = new List<string>();
			List<string> lstLineStock = new List<string>();
			using (var mmf = MemoryMappedFile.CreateFromFile(FilePath))
			{
				using (var s = mmf.CreateViewStream(0, new FileInfo(FilePath).Length))
				{
					using (StreamReader file = new StreamReader(s, Encoding.UTF7))
					{
						string ligne;
						List<Categorie> lstCat = Categorie.GetListeCategorie();
						List<Mesure> lstMesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente();
						List<Succursale> lstSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales();
						while ((ligne = file.ReadLine()) != null && !isClosing)
						{
							// Shares the numLigne field with InsérerProduit, so the header skip
							// only happens while it is still 0.
							if (numLigne == 0)
							{
								numLigne++;
								continue;
							}
							numLigne++;
							if (ligne != string.Empty)
							{
								string[] champs = ligne.Split(new string[] { "\t" }, StringSplitOptions.None);
								string IdProduit = champs[0].Trim().ToUpper();
								string Descr1 = champs[1].Trim().ToUpper();
								string Descr2 = champs[2].Trim().ToUpper();
								string DescrFr = champs[3].Trim().ToUpper();
								string DescrAn = champs[3].Trim().ToUpper();
								string Couleur = champs[4].Trim().ToUpper();
								// A colour of "N/A" is stored as empty.
								if (Couleur.Equals("N/A")) Couleur = string.Empty;
								double CoutMoyen = Methodes.champDouble(champs[6].Trim());
								double numCatalogue = Methodes.champDouble(champs[7].Trim());
								double Longueur = Methodes.champDouble(champs[8].Trim());
								double Largeur = Methodes.champDouble(champs[9].Trim());
								double Epaisseur = Methodes.champDouble(champs[10].Trim());
								double CoutCatalogue = Methodes.champDouble(champs[11].Trim());
								string Image = champs[12].Trim();

								sequenceProduit++;
								// 27 fields matching the extended produit column list below;
								// reordering either side shifts values into the wrong columns.
								lstLineProduit.Add(
									0.ToString() + "|" +
									IdProduit + "|" +
									DescrFr + "|" +
									DescrAn + "|" +
									Couleur + "|" +
									Couleur + "|" +
									mesure.Id.ToString() + "|" + //unite de mesure
									cat.id.ToString() + "|" +
									0.ToString() + "|" +
									Epaisseur.ToString(provider) + "|" +
									" " + "|" +
									Image + "|" +
									"0" + "|" +
									1.ToString() + "|" +
									"0" + "|" +
									"0" + "|" +
									"0" + "|" +
									" " + "|" +
									DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", provider) + "|" +
									"0" + "|" +
									Descr1 + "|" +
									Descr2 + "|" +
									Longueur.ToString(provider) + "|" +
									"0" + "|" +
									CoutMoyen.ToString(provider) + "|" +
									numCatalogue.ToString(provider) + "|" +
									Largeur.ToString(provider)
									);
								int StockRequis = 0;
								// cat is already dereferenced above, so this null check never
								// changes the result here.
								if (cat != null && cat.StockRequis) StockRequis = 1;
								// 14 fields matching the 13 stock columns below; the extra field
								// is ignored or warned about by LOAD DATA.
								lstLineStock.Add(
									0.ToString() + "|" + //Id
									sequenceProduit.ToString() + "|" + //Idproduit
									StockRequis.ToString() + "|" +
									DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", provider) + "|" + //date debut
									"0001-01-01" + "|" + //Date reception
									" " + "|" +
									" " + "|" + //Etiquette
									CoutCatalogue.ToString(provider) + "|" + //Prix détail
									0.ToString() + "|" + //Qté début
									" " + "|" + //BonCommande
									fourn + "|" + //Fournisseur
									0.ToString() + "|" +
									Epaisseur.ToString(provider) + "|" +
									1.ToString());
							}
							if (numLigne % 1000 == 0)
							{
								s.Flush();
								frm.SetProgress(numLigne);
							}
							// Updated every line here, unlike the 1000-line step used for the bar.
							frm.SetQuantite(numLigne.ToString() + "/" + numLignes.ToString());

						}
						File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPPRODUIT.txt", lstLineProduit);
						File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPSTOCK.txt", lstLineStock, new UTF8Encoding(false));
						frm.SetProgress(0);
						frm.SetQuantite("0/2");
						frm.SetMax(2);
						//Load into produit from temp file
						var connexion2 = new ConnexionMySQL();
						var csvpath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPPRODUIT.txt";
						connexion2.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + csvpath + "\"" +
							"INTO TABLE produit " +
							"FIELDS TERMINATED BY '|' " +
							"LINES TERMINATED BY '\r\n'(Id,Numero,DescriptionFr,DescriptionAn,MarquePriveeFr,MarquePriveeAn,UniteMesureProduit,CategorieProduit,CoutCatalogue,CoutMoyen,URL,CheminPhoto,IdNoteSet,actif,prix1,prix2,prix3,cup,datecreation,boite_complete,style,couleur,nbre_unite,idunite_achat,longueur,largeur,pied_carre_total);";
						connexion2.Commande.CommandText = connexion2.Commande.CommandText.Replace("\\", "\\\\");
						connexion2.ExecuteNonQuery();
						frm.SetProgress(1);
						frm.SetQuantite("1/2");
						//Load into stock from temp file
						csvpath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPSTOCK.txt";
						connexion2.Commande.CommandText = "LOAD DATA LOCAL INFILE \"" + csvpath + "\"" +
							"INTO TABLE stock " +
							"FIELDS TERMINATED BY '|' " +
							"LINES TERMINATED BY '\r\n'(Id,IdProduit,Numero,DateDebut,DateReception,LotTeinture,Etiquette,PrixDetail,QuantiteDebut,BonCommande,Fournisseur,PrixTransport,CoutAchat);";
						connexion2.Commande.CommandText = connexion2.Commande.CommandText.Replace("\\", "\\\\");
						connexion2.ExecuteNonQuery();
						frm.SetProgress(2);
						frm.SetQuantite("2/2");
						frm.SetProgress(3);
						frm.SetQuantite("2/2");
					}
				}
			}
			frm.SetButtons(1);
		}

		/// <summary>
		/// These helpers share the static connection and close it after reading, so they must not
		/// run at the same time.
		/// </summary>
		private static List<object[]> GetLstProduits()
        {
			connexion.Commande.CommandText = "select id, numero, unitemesureproduit from produit;";
			var reader = connexion.ExecuteReader();
			List<object[]> lstId = new List<object[]>();
            while (reader.Read())
            {
				lstId.Add(new object[] { reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2) });
			}
			connexion.Fermer();
			return lstId;
        }

		private static List<object[]> GetLstStock()
		{
			connexion.Commande.CommandText = "select id, numero, idproduit from stock;";
			var reader = connexion.ExecuteReader();
			List<object[]> lstId = new List<object[]>();
			while (reader.Read())
			{
				lstId.Add(new object[] { reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2) });
			}
			connexion.Fermer();
			return lstId;
		}

		private static List<object[]> GetLstTransac()
		{
			connexion.Commande.CommandText = "select id, reference, idusagervendeur from transaction;";
			var reader = connexion.ExecuteReader();
			List<object[]> lstId = new List<object[]>();
			while (reader.Read())
			{
				lstId.Add(new object[] { reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2) });
			}
			connexion.Fermer();
			return lstId;
		}

		private static List<object[]> GetLstDtlTransac()
		{
			connexion.Commande.CommandText = "select idlignetransaction, idtransaction, sequence from detail_transaction;";
			var reader = connexion.ExecuteReader();
			List<object[]> lstId = new List<object[]>();
			while (reader.Read())
			{
				lstId.Add(new object[] { reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2) });
			}
			connexion.Fermer();
			return lstId;
		}
		
		private static List<object[]> GetLstFs()
		{
			connexion.Commande.CommandText = "select id, code, nofournisseur from fournisseurservice;";
			var reader = connexion.ExecuteReader();
			List<object[]> lstId = new List<object[]>();
			while (reader.Read())
			{
				lstId.Add(new object[] { reader.GetInt32(0), reader.GetString(1), reader.GetString(2) });
			}
			connexion.Fermer();
			return lstId;
		}
		
		private static List<object[]> GetLstLocStck()
		{
			connexion.Commande.CommandText = "select id, idlocalisation, idstock from localisationstock;";
			var reader = connexion.ExecuteReader();
			List<object[]> lstId = new List<object[]>();
			while (reader.Read())
			{
				lstId.Add(new object[] { reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2) });
			}
			connexion.Fermer();
			return lstId;
		}
	}
}
