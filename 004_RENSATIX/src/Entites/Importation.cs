using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    partial class Importation
    {
        #region Propriétés

#if false // déjà déclaré dans Importation.RequisitionsEntentesEtSuccursales.cs
        public static bool isClosing { get; set; }
        public static bool isFinished { get; set; }
#endif
        public static bool isNonExistantCategorie { get; set; }

        public int GrandStock { get; set; }
        public static int nombreSuccursale { get; set; }
        #endregion

        #region Champs
#if false // déjà déclaré dans Importation.InsererProduit.cs
        private int numLigne = 0;
#endif
        #endregion
        #region Constructeurs
        public Importation()
        {

        }

        #endregion

        #region Méthodes 
        /// <summary>
        /// Méthode pour charger le fichier inventaire en mémoire le décortiquer et créer les produits et stocks
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="frm"></param>
        public void ImpProduitsetStocks(string FilePath, frmImportation frm)
        {
            #region Variables
            int compteur = 1;
            isNonExistantCategorie = false;
            int indexStock = 1;

            //Supression des anciennes données des tables.
            ConnexionMySQL cnx = new ConnexionMySQL();
            cnx.Commande.CommandText = "TRUNCATE TABLE stock; TRUNCATE TABLE produit; TRUNCATE TABLE localisation; TRUNCATE TABLE localisationstock; truncate succursale_produit;";
            cnx.ExecuteNonQuery();

            int Nlignes = File.ReadLines(FilePath).Count();

            frm.SetMax(Nlignes);

            string CurProd = "";
            string ErrorLog = "";
            CultureInfo ci = CultureInfo.InvariantCulture;

            List<string> TempProduits = new List<string>();
            List<string> TempLocalisationStock = new List<string>();
            List<string> TempSuccursaleStock = new List<string>();
            List<string> TempStocks = new List<string>();
            List<string> TempLocalisation = new List<string>();

            string curCodeArticle = "";

            int indexProduit = 0;
            int nbrLocalisation = 1;

            string Localisation1_2 = "";
            string Localisation2_2 = "";
            int typeLocalisation2 = 0;

            //Valeurs par défaut : 
            string curStock1_2 = "0";
            string curQuantite_2 = "0";
            string cout_2 = "0";
            double Waarehouse2 = 0;
            #endregion

            #region Boucle de lecture du fichier.
            using (var mmf = System.IO.MemoryMappedFiles.MemoryMappedFile.CreateFromFile(FilePath))
            {
                var stream = mmf.CreateViewStream();
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF7))
                {
                    string curLine;

                    var Categories = Categorie.GetListeCategorie(); //Load Categories.
                    var listUnites = Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente(); //Load Unites


                    //Loop sur le fichier
                    int exception = 0;
                    while ((curLine = reader.ReadLine()) != null && !Importation.isClosing)
                    {
                        numLigne++;

                        if (curLine != "") //If line isn't empty.
                        {
                            #region Définition de curCodeArticle
                            // A line that does not start with '*' begins a new record; its text is
                            // kept with a '~' appended so the next '*' line continues the field
                            // list. Nothing is parsed until a '*' line arrives.
                            if (curLine.Substring(0, 1) != "*")
                            {
                                //Le premier caractère n'est pas un * donc on charge la première partie de la ligne.
                                CurProd = "";
                                CurProd = curLine + "~";

                                exception = 1;

                            }
                            else
                            {
                                //Si c'est un * on ne traite pas la première partie et on attends le prochain cycle avant de traiter la ligne.
                                CurProd += curLine.Replace("*", "");
                                CurProd = CurProd.Trim();



                                // With two branches a record spans three physical lines: the first
                                // '*' line is only appended (exception goes from 1 to 2) and
                                // parsing waits for the second '*' line. With one branch the first
                                // '*' line completes the record.
                                if (nombreSuccursale == 2 && exception == 1)
                                {
                                    exception++;
                                    CurProd += "~";
                                    continue; //Saute à la prochaine boucle à cause du * (Il manque quelque chose).
                                }
                                #region Définition des variables
                                // Fields are positional: index 0 is the article number, 1 the lot
                                // number, up to 37 for one branch, and up to 44 when
                                // nombreSuccursale is 2. A record with fewer fields throws
                                // IndexOutOfRangeException, which is not caught here and stops the
                                // whole import.
                                string[] curP = CurProd.Split('~');

                                string numeroArticle = curP[0].Trim().ToUpper();
                                string Stock1 = curP[1].Trim().ToUpper();
                                if (Stock1 == "") { Stock1 = "0"; }
                                int Stock1Int = 0;
                                try
                                {
                                    // A non-numeric lot number is logged and the lot is kept with
                                    // number 0, so the line is not rejected.
                                    Stock1Int = Convert.ToInt32(Stock1);
                                }
                                catch (FormatException fe)
                                {
                                    ErrorLog += "\n" + fe.Message + " | Stock : " + Stock1 + " Produit : " + numeroArticle;
                                }


                                // compteur only tracks the highest lot number read.
                                if (Stock1Int > compteur)
                                {
                                    compteur = Stock1Int;
                                }
                                string UPC = curP[2].Trim().ToUpper();
                                string descFr = curP[3].Trim();
                                string descAn = curP[4].Trim();

                                if (descAn == "")
                                {
                                    descAn = descFr;
                                }
                                string marquePrivee = curP[5].Trim().ToUpper();
                                string fournisseur = curP[6].Trim().ToUpper();
                                string lotTeinture = curP[7].Trim().ToUpper();
                                string etiquette = curP[8].Trim().ToUpper();
                                string longuR = curP[9].Trim().ToUpper();
                                if (longuR == "") { longuR = "CH"; }
                                int longueur = 0;
                                // An unknown unit code is swallowed here and then created below as
                                // a new measure, so every code met in the file ends up with an Id.
                                try { longueur = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesure(longuR).Id; } catch { }

                                if (longueur <= 0 && !string.IsNullOrWhiteSpace(longuR))
                                {
                                    Mesure nouvelleMesure = new Mesure(longuR, longuR, longuR, longuR, 0, false, Mesure.TypeUniteMesure.na);
                                    nouvelleMesure.Insert();
                                    nouvelleMesure.AttribuerIdApresCreation();
                                    longueur = nouvelleMesure.Id;
                                }

                                string categ = curP[10].Trim().ToUpper();
                                if (categ == "")
                                {
                                    categ = "0";
                                }
                                int ProdCategorie = 0;

                                // An unknown category code leaves ProdCategorie at 0 instead of
                                // rejecting the product.
                                try { ProdCategorie = Categorie.GetCategorieIdParCode(categ); } catch {/* Il n'existe aucune catégorie. */ }

                                string origine = curP[11].Trim();
                                string dateLast = curP[12].Trim();

                                // Deux valeurs pour être sur qu'il y a bien 8 caractères dans la date.
                                if (!(origine.Length == 8))
                                {
                                    // Dates are expected as yyyyMMdd; any other length falls back
                                    // to 00010101, giving "0001-01-01 00:00:00". An 8-character
                                    // value is split without checking its digits.
                                    origine = "00010101";
                                }

                                if (!(dateLast.Length == 8))
                                {
                                    dateLast = "00010101";
                                }

                                // On met la date en format SQL pour l'insérer.
                                origine = origine.Substring(0, 4) + "-" + origine.Substring(4, 2) + "-" + origine.Substring(6, 2) + " 00:00:00";
                                dateLast = dateLast.Substring(0, 4) + "-" + dateLast.Substring(4, 2) + "-" + dateLast.Substring(6, 2) + " 00:00:00";

                                string bonCommande = curP[13].Trim().ToUpper();
                                string couleur = curP[14].Trim().ToUpper();
                                string style = curP[15].Trim().ToUpper();
                                string TotalPieces = curP[16].Trim().ToUpper();
                                if (TotalPieces == "")
                                {
                                    TotalPieces = "0";
                                }
                                // The column count is turned into a flag: fewer than 2 pieces
                                // gives "1", 2 or more gives "0". For example "5" becomes "0" and
                                // "" becomes "1".
                                if (Convert.ToInt32(TotalPieces) < 2)
                                    TotalPieces = "1";
                                else
                                {
                                    TotalPieces = "0";
                                }
                                string url = curP[18].Trim();
                                // Values are parsed with the invariant culture, but ToString()
                                // formats with the current culture, so a French system writes
                                // "12,5". The replacements below turn the comma back into a point
                                // for the MySQL load.
                                string curPrixActif = ChampVideAZero(curP[19].Trim(), CultureInfo.InvariantCulture.NumberFormat).ToString();

                                string curCoutAchat = ChampVideAZero(curP[20].Trim().ToUpper(), ci).ToString();
                                string curCoutCatalogue = ChampVideAZero(curP[21].Trim().ToUpper(), ci).ToString();
                                string curCoutMoyen = ChampVideAZero(curP[22].Trim().ToUpper(), ci).ToString();
                                string curPrixTransport = ChampVideAZero(curP[23].Trim().ToUpper(), ci).ToString();
                                string curCoutRemise = ChampVideAZero(curP[24].Trim().ToUpper(), ci).ToString();
                                string curQuantiteDebut = ChampVideAZero(curP[25].Trim().ToUpper(), ci).ToString();
                                string curContenantTotal = ChampVideAZero(curP[26].Trim().ToUpper(), ci).ToString();
                                string curNombreUnite = ChampVideAZero(curP[27].Trim().ToUpper(), ci).ToString();
                                string curLongueur = ChampVideAZero(curP[28].Trim().ToUpper(), ci).ToString();
                                string curLargeur = ChampVideAZero(curP[29].Trim().ToUpper(), ci).ToString();

                                string Localisation1 = curP[31].Trim().ToUpper();
                                string Localisation2 = curP[32].Trim().ToUpper();
                                int typeLocalisation1 = 0;
                                if (Localisation1 == "")
                                {
                                    Localisation1 = "LOC1";
                                    typeLocalisation1 = 3;
                                }

                                if (Localisation2 == "")
                                {
                                    Localisation2 = "LOC1";
                                }

                                string curStock1 = ChampVideAZero(curP[33].Trim().ToUpper(), ci).ToString();
                                string curQuantite = ChampVideAZero(curP[34].Trim().ToUpper(), ci).ToString();
                                string curReserve = ChampVideAZero(curP[35].Trim().ToUpper(), ci).ToString();


                                double waarehouseVal = 0;
                                try { waarehouseVal = Convert.ToDouble(curP[36].Trim().ToUpper(), ci); }
                                catch (FormatException) { }

                                string nextEtagere = curP[37].Trim().ToUpper();

                                // Branch 2 values are kept in method-level variables. When
                                // nombreSuccursale is not 2, they keep their defaults of "0".
                                if (nombreSuccursale == 2)
                                {
                                    Localisation1_2 = curP[38].Trim().ToUpper();
                                    Localisation2_2 = curP[39].Trim().ToUpper();
                                    typeLocalisation2 = 0;
                                    if (Localisation1_2 == "")
                                    {
                                        Localisation1_2 = "LOC1";
                                        typeLocalisation2 = 3;
                                    }

                                    if (Localisation2_2 == "")
                                    {
                                        Localisation2_2 = "LOC1";
                                    }

                                    curStock1_2 = ChampVideAZero(curP[40].Trim().ToUpper(), ci).ToString();
                                    curQuantite_2 = ChampVideAZero(curP[41].Trim().ToUpper(), ci).ToString();
                                    cout_2 = ChampVideAZero(curP[42].Trim().ToUpper(), ci).ToString();
                                    Waarehouse2 = ChampVideAZero(curP[43].Trim().ToUpper(), ci);
                                    // With two branches the shelf field moves from index 37 to 44.
                                    nextEtagere = curP[44].Trim().ToUpper();
                                }
                                #endregion

                                #region Remplacements de , par .
                                curPrixActif = curPrixActif.Replace(",", ".");
                                curCoutAchat = curCoutAchat.Replace(",", ".");
                                curCoutCatalogue = curCoutCatalogue.Replace(",", ".");
                                curCoutMoyen = curCoutMoyen.Replace(",", ".");
                                curPrixTransport = curPrixTransport.Replace(",", ".");
                                curCoutRemise = curCoutRemise.Replace(",", ".");
                                curQuantiteDebut = curQuantiteDebut.Replace(",", ".");
                                curContenantTotal = curContenantTotal.Replace(",", ".");
                                curNombreUnite = curNombreUnite.Replace(",", ".");
                                curLongueur = curLongueur.Replace(",", ".");
                                curLargeur = curLargeur.Replace(",", ".");
                                curStock1 = curStock1.Replace(",", ".");
                                curQuantite = curQuantite.Replace(",", ".");
                                curReserve = curReserve.Replace(",", ".");

                                curStock1_2 = curStock1_2.Replace(",", ".");
                                curQuantite_2 = curQuantite_2.Replace(",", ".");
                                cout_2 = cout_2.Replace(",", ".");
                                #endregion

                                // Consecutive records with the same article number share one
                                // product row. Each time the article number changes, indexProduit
                                // is incremented and becomes the IdProduit of the following stock
                                // rows. This only works if a product's lots are next to each other
                                // in the file, and it assumes the produit table, emptied by the
                                // TRUNCATE, numbers its Ids from 1 in insertion order.
                                if (numeroArticle != curCodeArticle)
                                {
                                    indexProduit++;
                                    isNonExistantCategorie = false;

                                    // The fields must match the column list of the produit LOAD
                                    // DATA below in count and order. The leading 0 is the Id, so
                                    // MySQL can assign it.
                                    TempProduits.Add(0
                                        + "|" + numeroArticle
                                        + "|" + descFr
                                        + "|" + descAn
                                        + "|" + marquePrivee
                                        + "|" + marquePrivee
                                        + "|" + longueur
                                        + "|" + ProdCategorie
                                        + "|" + curCoutCatalogue
                                        + "|" + curCoutMoyen
                                        + "|" + url
                                        + "|" + TotalPieces
                                        + "|0|0|0"
                                        + "|" + UPC + "|" + dateLast + "|0|" + style + "|" + couleur
                                        + "|0|" + curLongueur + "|" + curLargeur + "|0|0|0001-01-01|0001-01-01|0|0");

                                    curCodeArticle = numeroArticle;
                                }

                                // Stock rows are written in the order read, and indexStock gives
                                // the same 1-based number that the truncated stock table assigns.
                                // localisationstock refers to that number.
                                TempStocks.Add(0
                                    + "|" + indexProduit.ToString()
                                    + "|" + Stock1Int.ToString()
                                    + "|" + dateLast
                                    + "|" + origine
                                    + "|" + lotTeinture
                                    + "|" + etiquette
                                    + "|" + curPrixActif
                                    + "|" + curQuantiteDebut
                                    + "|" + bonCommande
                                    + "|" + fournisseur
                                    + "|" + curPrixTransport
                                    + "|" + curCoutAchat
                                    + "|1"
                                    + "|" + curCoutAchat
                                    + "|" + curNombreUnite
                                    + "|" + curContenantTotal);


                                // Locations are deduplicated per branch and name. The Id in column
                                // 0 is assigned here from nbrLocalisation and loaded explicitly,
                                // so localisationstock can refer to it before any database insert.
                                if (TempLocalisation.FindIndex(Localisation => Localisation.Split('|')[1] == "1" && Localisation.Split('|')[2] == Localisation1) == -1)
                                {
                                    TempLocalisation.Add(nbrLocalisation.ToString() + "|" + 1.ToString() + "|" + Localisation1 + "|" + typeLocalisation1.ToString());
                                    nbrLocalisation++;
                                }

                                if (TempLocalisation.FindIndex(Localisation => Localisation.Split('|')[1] == "1" && Localisation.Split('|')[2] == Localisation2) == -1)
                                {
                                    // Localisation2 is stored with typeLocalisation1, so its type
                                    // follows whether Localisation1 was empty.
                                    TempLocalisation.Add(nbrLocalisation.ToString() + "|" + 1.ToString() + "|" + Localisation2 + "|" + typeLocalisation1.ToString());
                                    nbrLocalisation++;
                                }

                                // The quantity of a location is the sum of the stock and quantity
                                // fields. For example 2 and 3.5 give 5.5, written with a point.
                                // The row is always tied to Localisation1, and a sum of 0 writes
                                // no row.
                                double curcurQuantite = Methodes.champDouble(curStock1) + Methodes.champDouble(curQuantite);

                                if (curcurQuantite != 0)
                                    TempLocalisationStock.Add("0" + "|"
                                        + TempLocalisation.Find(Localisation => Localisation.Split('|')[1] == "1" && Localisation.Split('|')[2] == Localisation1).Split('|')[0] + "|"
                                        + indexStock.ToString() + "|"
                                        + curcurQuantite.ToString(CultureInfo.InvariantCulture.NumberFormat));

                                // The minimum per branch is written for every lot with a positive
                                // value. A product with several lots can therefore get several
                                // succursale_produit rows.
                                if (waarehouseVal > 0)
                                    TempSuccursaleStock.Add("1" + "|" + indexProduit.ToString() + "|"
                                        + waarehouseVal.ToString(CultureInfo.InvariantCulture.NumberFormat));


                                if (nombreSuccursale == 2)
                                {
                                    if (TempLocalisation.FindIndex(Localisation => Localisation.Split('|')[1] == "2" && Localisation.Split('|')[2] == Localisation1_2) == -1)
                                    {
                                        TempLocalisation.Add(nbrLocalisation.ToString() + "|" + 2.ToString() + "|" + Localisation1_2 + "|" + typeLocalisation2.ToString());
                                        nbrLocalisation++;
                                    }

                                    if (TempLocalisation.FindIndex(Localisation => Localisation.Split('|')[1] == "2" && Localisation.Split('|')[2] == Localisation2_2) == -1)
                                    {   
                                        TempLocalisation.Add(nbrLocalisation.ToString() + "|" + 2.ToString() + "|" + Localisation2_2 + "|" + typeLocalisation2.ToString());
                                        nbrLocalisation++;
                                    }

                                    double curQte2 = Methodes.champDouble(curStock1_2) + Methodes.champDouble(curQuantite_2);

                                    if (curQte2 != 0)
                                        TempLocalisationStock.Add("0" + "|" 
                                            + TempLocalisation.Find(Localisation => Localisation.Split('|')[1] == "2" && Localisation.Split('|')[2] == Localisation1_2).Split('|')[0] + "|" 
                                            + indexStock.ToString() + "|"
                                            + curQte2.ToString(CultureInfo.InvariantCulture.NumberFormat));


                                    if (Waarehouse2 > 0)
                                        TempSuccursaleStock.Add("2" + "|" + indexProduit.ToString() + "|"
                                        + Waarehouse2.ToString(CultureInfo.InvariantCulture.NumberFormat));
                                }


                                // Increments for every parsed record, whether or not a
                                // localisationstock row was written, so it stays aligned with the
                                // stock Ids.
                                indexStock++;
                            }
                            #endregion
                        }

                        // Progress is refreshed every 1000 physical lines, counting '*' and empty
                        // lines.
                        if (numLigne % 1000 == 0) //Ecriture dans le fichier
                        {
                            stream.Flush();
                            #region Ecriture progress 
                            frm.SetProgress(numLigne);
                            frm.SetQuantite(numLigne.ToString() + "/" + Nlignes.ToString());
                            #endregion

                        }
                    }
                    #endregion
                    #region Ecriture des fichiers temporaires

                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "errorlogInventaire.txt", ErrorLog);

                    // WriteAllLines ends each line with the system newline, which on Windows is
                    // "\r\n" and matches the LINES TERMINATED BY clause below. A '|' inside a text
                    // field shifts the columns.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPPRODUIT.txt", TempProduits, new UTF8Encoding(false));
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPSUCCURSALESTOCK.txt", TempSuccursaleStock, new UTF8Encoding(false));
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPSTOCK.txt", TempStocks, new UTF8Encoding(false));
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPLOCALISATION.txt", TempLocalisation, new UTF8Encoding(false));
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPLOCALISATIONSTOCK.txt", TempLocalisationStock, new UTF8Encoding(false));
                    #endregion

                    #region Chargement des tables avec les fichiers temporaires

                    frm.SetProgress(0);
                    frm.SetQuantite("0/6");
                    frm.SetMax(6);

                    ConnexionMySQL mySQLLoadFile = new ConnexionMySQL();
                    var curFilePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPPRODUIT.txt";

                    // Products are loaded before stocks, and locations before localisationstock.
                    // The Ids assigned above are only valid against tables emptied at the start.
                    mySQLLoadFile.Commande.CommandText = "LOAD DATA LOCAL INFILE " + '"' + curFilePath + "\"" + "INTO TABLE produit FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'" +
                                            "(Id,Numero,DescriptionFr,DescriptionAn,MarquePriveeFr,MarquePriveeAn,UniteMesureProduit,CategorieProduit,CoutCatalogue,CoutMoyen,URL,actif,prix1,prix2,prix3,cup,datecreation,boite_complete,style,couleur,idunite_achat,longueur,largeur,cout_promotion,prix_promotion,du_promotion,au_promotion,ignorer_reserve,facturation_forfaitaire);";
                    // The path is doubled on backslashes because MySQL reads a backslash in a
                    // quoted string as an escape. This also doubles the \r\n escape in the clause,
                    // so MySQL receives the literal text \\r\\n and not a control character.
                    mySQLLoadFile.Commande.CommandText = mySQLLoadFile.Commande.CommandText.Replace(@"\", @"\\");


                    mySQLLoadFile.ExecuteNonQuery();


                    frm.SetProgress(1);
                    frm.SetQuantite("1/6");
                    curFilePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPSTOCK.txt";

                    mySQLLoadFile.Commande.CommandText = "LOAD DATA LOCAL INFILE " + '"' + curFilePath + "\"" + "INTO TABLE stock FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'" +
                                             "(Id,IdProduit,Numero,DateDebut,DateReception,LotTeinture,Etiquette,PrixDetail,QuantiteDebut,BonCommande,Fournisseur,PrixTransport,CoutAchat,idsuccursale,dernier_cout,nbre_unite,contenant_total);";
                    mySQLLoadFile.Commande.CommandText = mySQLLoadFile.Commande.CommandText.Replace(@"\", @"\\");


                    mySQLLoadFile.ExecuteNonQuery();


                    // Progress jumps from 1 to 3; step 2 is never displayed.
                    frm.SetProgress(3);
                    frm.SetQuantite("3/6");
                    curFilePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPLOCALISATION.txt";

                    mySQLLoadFile.Commande.CommandText = "LOAD DATA LOCAL INFILE " + '"' + curFilePath + "\"" + "INTO TABLE localisation FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'" +
                                            "(Id,IdSuccursale,NomEtagere,Type);";
                    mySQLLoadFile.Commande.CommandText = mySQLLoadFile.Commande.CommandText.Replace(@"\", @"\\");


                    mySQLLoadFile.ExecuteNonQuery();



                    frm.SetProgress(4);
                    frm.SetQuantite("4/6");
                    curFilePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPLOCALISATIONSTOCK.txt";

                    mySQLLoadFile.Commande.CommandText = "LOAD DATA LOCAL INFILE " + '"' + curFilePath + "\"" + "INTO TABLE localisationstock FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'" +
                                            "(Id,IdLocalisation,IdStock,Quantite);";
                    mySQLLoadFile.Commande.CommandText = mySQLLoadFile.Commande.CommandText.Replace(@"\", @"\\");


                    mySQLLoadFile.ExecuteNonQuery();


                    frm.SetProgress(5);
                    frm.SetQuantite("5/6");
                    curFilePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPSUCCURSALESTOCK.txt";

                    mySQLLoadFile.Commande.CommandText = "LOAD DATA LOCAL INFILE " + '"' + curFilePath + "\"" + "INTO TABLE succursale_produit FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'" +
                                            "(Idsuccursale,idproduit,minimum);";
                    mySQLLoadFile.Commande.CommandText = mySQLLoadFile.Commande.CommandText.Replace(@"\", @"\\");


                    mySQLLoadFile.ExecuteNonQuery();


                    frm.SetProgress(6);
                    frm.SetQuantite("6/6");
                    // Also reached after isClosing stops the loop, so a cancelled import still
                    // loads the rows read so far into the emptied tables.
                    reader.Close();


                    #endregion
                }
            }
            frm.SetButtons(1);
            // The log is written a second time. The path now has "\\" after BaseDirectory, which
            // already ends with a separator; Windows accepts the doubled separator.
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogInventaire.txt", ErrorLog);
            ErrorLog = "";

        }

        private static double ChampVideAZero(string valeur, IFormatProvider fp)
        {
            return string.IsNullOrEmpty(valeur) ? 0 : Convert.ToDouble(valeur, fp);
        }

        /// <summary>
        /// Méthode pour importer les catégories dans la table catégorie
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="frm"></param>
        public static void ImporterCategories(string FilePath, frmImportation frm)
        {
            ConnexionMySQL cnx = new ConnexionMySQL();
            cnx.Commande.CommandText = "TRUNCATE TABLE categorie;";
            cnx.ExecuteNonQuery();



            int Nlignes = File.ReadLines(FilePath).Count();
            frm.SetMax(Nlignes);
            string curCat = "";
            string ErrorLog = "";
            int indice = 0;

            using (FileStream fs = File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (BufferedStream bs = new BufferedStream(fs))
            using (StreamReader sr = new StreamReader(bs, Encoding.UTF7))
            {

                string curLine;
                while ((curLine = sr.ReadLine()) != null)
                {
                    try
                    {
                        indice++;
                        if (curLine != "")
                        {
                            curCat = curLine;
                            string[] curC = curCat.Split('~');

                            string numero = "";
                            // The code "00" is kept as is without trimming, while any other code
                            // is trimmed and converted to upper case.
                            if (curC[0] != "00")
                            {
                                numero = curC[0].Trim().ToUpper();
                            } 
                            else
                            {
                                numero = "00";
                            }


                            string nom = (curC[1]);

                            bool conformOr = false;
                            // For each flag column, an empty value or "0" means false and any
                            // other text means true.
                            if (curC[2] == "" || curC[2] == "0")
                            {
                                conformOr = false;
                            }
                            else
                            {
                                conformOr = true;
                            }

                            bool prelOr = false;
                            if (curC[3] == "" || curC[3] == "0")
                            {
                                prelOr = false;
                            }
                            else
                            {
                                prelOr = true;
                            }

                            bool longUParMetre = false;
                            if (curC[4] == "" || curC[4] == "0")
                            {
                                longUParMetre = false;
                            }
                            else
                            {
                                longUParMetre = true;
                            }

                            bool modifiableOr = false;
                            if (curC[5] == "" || curC[5] == "0")
                            {
                                modifiableOr = false;
                            }
                            else
                            {
                                modifiableOr = true;
                            }

                            bool rembourserOr = false;
                            if (curC[6] == "" || curC[6] == "0")
                            {
                                rembourserOr = false;
                            }
                            else
                            {
                                rembourserOr = true;
                            }
                            bool favoriOr = false;
                            if (curC[8] == "" || curC[8] =="0")
                            {
                                favoriOr = false;
                            }else 
                            {
                                favoriOr = true;
                            }


                            bool afficherFormulaireTapis;
                            if (curC[12] == "" || curC[12] == "0")
                            {
                                afficherFormulaireTapis = false;
                            }
                            else
                            {
                                afficherFormulaireTapis = true;
                            }

                            int type = 0;
                            // Column 7 has priority and gives type 1. Otherwise, among columns 9,
                            // 10 and 11, the last non-zero one wins; for example 9 and 11 set
                            // gives 4. If none is set, the type stays 0.
                            if (curC[7] != "" && curC[7] != "0")
                            {
                                type = 1;
                            } else { 
                            if (curC[9] != "" && curC[9] != "0")
                            {
                                type = 2;
                            }
                            if (curC[10] != "" && curC[10] != "0")
                            {
                                type = 3;
                            }
                            if (curC[11] != "" && curC[11] != "0")
                            {
                                type = 4;
                            }
                            }
                        

                            string prelevable = curC[18];

                            double cout = Methodes.champDouble(curC[20]);
                            // A positive cost is lowered by 1 and rounded to two decimals. For
                            // example 1.15 becomes 0.15, and 0 or a negative value stays
                            // unchanged.
                            if (cout > 0)
                                cout = Math.Round((cout - 1), 2, MidpointRounding.AwayFromZero);
                            double coût1 = Methodes.champDouble(curC[21]);
                            if (coût1 > 0)
                                coût1 = Math.Round((coût1 - 1), 2, MidpointRounding.AwayFromZero);

                            string descriptionCategorie = curC[19];

                            Categorie.Ajouter(new Categorie(numero, conformOr, prelOr, longUParMetre, afficherFormulaireTapis,  modifiableOr, favoriOr, rembourserOr,  cout, type, coût1, descriptionCategorie, nom, nom, false, false, false));

                            frm.SetProgress(indice);
                            frm.SetQuantite(indice.ToString() + "/" + Nlignes.ToString());
                        }
                        else
                        {
                            // An empty line is logged as an error. curCat still holds the previous
                            // line, so that is the line the log shows.
                            throw new Exception();
                        }
                        if (indice % 100 == 0) //Ecriture dans le fichier
                        {
                            // Flushing a read-only stream writes nothing; it has no effect on the
                            // reading.
                            fs.Flush();
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any failure, including a line with too few '~' fields, only skips that
                        // line and is added to the log.
                        ErrorLog += "\r\n" + curCat + "\r\n" + ex.Message;
                    }
                }
                //Fermeture et écriture au cas ou le cache n'avait pas rempli le fichier.
                fs.Close();
                frm.SetButtons(2);
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogCat.txt", ErrorLog);
                ErrorLog = "";
            }
        }

        /// <summary>
        /// Méthode pour importer les mesures dans la table unitevente
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="frm"></param>
        public static void ImporterMesures(string FilePath, frmImportation frm)
        {
            ConnexionMySQL cnx = new ConnexionMySQL();
            cnx.Commande.CommandText = "TRUNCATE TABLE unite_vente;";
            cnx.ExecuteNonQuery();


            int Nlignes = File.ReadLines(FilePath).Count();
            frm.SetMax(Nlignes);
            string curCat = "";
            string ErrorLog = "";
            int indice = 0;

            using (FileStream fs = File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (BufferedStream bs = new BufferedStream(fs))
            using (StreamReader sr = new StreamReader(bs, Encoding.UTF7))
            {

                string curLine;
                while ((curLine = sr.ReadLine()) != null)
                {
                    try
                    {
                        indice++;
                        if (curLine != "")
                        {
                            curCat = curLine;
                            string[] curC = curCat.Split('~');

                            string numero = curC[0];

                            string nom = curC[1]; 


                            // The code is used as both the short names and the number; the
                            // description fills the two long names.
                            Mesure nouvelleMesure = new Mesure(numero, numero, nom, nom, 0, false, Mesure.TypeUniteMesure.na);
                            nouvelleMesure.Insert();

                            frm.SetProgress(indice);
                            frm.SetQuantite(indice.ToString() + "/" + Nlignes.ToString());

                        }
                        else
                        {
                            throw new Exception();
                        }
                        if (indice % 100 == 0) //Ecriture dans le fichier
                        {
                            fs.Flush();
                        }

                    }
                    catch (Exception ex)
                    {
                        ErrorLog += "\r\n" + curCat + "\r\n" + ex.Message;
                    }
                }
                //Fermeture et écriture au cas ou le cache n'avait pas rempli le fichier.
                fs.Close();
                frm.SetButtons(3);
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogMesures.txt", ErrorLog);
                ErrorLog = "";
            }
        }

        /// <summary>
        /// Méthode pour importer les poseurs dans la table fournisseurservice
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="frm"></param>
        public static void ImporterPoseurs(string FilePath, frmImportation frm)
        {
            ConnexionMySQL cnx = new ConnexionMySQL();

            cnx.Commande.CommandText = "TRUNCATE TABLE fournisseurservice";
            cnx.ExecuteNonQuery();

            int Nlignes = File.ReadLines(FilePath).Count();
            frm.SetMax(Nlignes);
            string curCat = "";
            string ErrorLog = "";
            int indice = 0;
            using (var mmf = System.IO.MemoryMappedFiles.MemoryMappedFile.CreateFromFile(FilePath))
            {
                var stream = mmf.CreateViewStream();
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF7))
                {

                    string curLine;
                    while ((curLine = reader.ReadLine()) != null)
                    {
                        try
                        {
                            indice++;
                            if (curLine != "")
                            {
                                curCat = curLine;
                                string[] curC = curCat.Split('~');

                                string numero = curC[0];

                                string titre = curC[1];
                                // The title is split at its first space: the first word becomes
                                // the title and the rest becomes the abbreviation. Without a
                                // space, the IndexOutOfRangeException is ignored and the
                                // abbreviation stays empty.
                                string[] titleArray = curC[1].Split(new char[] { ' ' }, 2);
                                titre = titleArray[0];
                                string abreviation = "";
                                try
                                {
                                    abreviation = titleArray[1];
                                }
                                catch
                                { }

                                string adresse = curC[2];
                                string ville = curC[3];

                                double taux = 0;
                                if (curC[4] != "")
                                    taux = Convert.ToDouble(curC[4], CultureInfo.InvariantCulture.NumberFormat) / 100;

                                string tel = curC[5];

                                int rabais = 0;
                                if (curC[6] != "")
                                    rabais = Convert.ToInt32(curC[6]);


                                bool actif = false;

                                // Only "0" or "1" in this column mark the supplier active; any
                                // other value, including empty, makes it inactive.
                                if (curC[7] == "0" || curC[7] == "1")
                                    actif = true;



                                string curTypeEntite = curC[8].Trim();
                                if (curTypeEntite == "")
                                    curTypeEntite = "0";

                                int PoseurOr = 0;
                                // The flags come from the address and city columns: a value other
                                // than empty or "0" sets them.
                                if (adresse != "" && adresse != "0") { PoseurOr = 1; }

                                int ChequeOr = 0;
                                if (ville != "" && ville != "0") { ChequeOr = 1; }

                                int idTypeEntite = 0;

                                try
                                {
                                    // An unknown type code leaves idTypeEntite at 0.
                                    idTypeEntite = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParCode(TypesEntite.FournisseurService, curTypeEntite);
                                }
                                catch
                                {
                                }



                                FournisseurService curPoseur = new FournisseurService(actif, numero, abreviation, titre, idTypeEntite, tel, rabais, Convert.ToBoolean(PoseurOr), Convert.ToBoolean(ChequeOr), taux, "", 0, String.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, FournisseurService.CompagnieOuNas.compagnie, string.Empty, 0);
                                curPoseur.Enregistrer();

                                frm.SetProgress(indice);
                                frm.SetQuantite(indice.ToString() + "/" + Nlignes.ToString());
                            }
                            if (indice % 1000 == 0) //Ecriture dans le fichier
                            {
                                stream.Flush();
                            }
                        }

                        catch (Exception ex)
                        {
                            ErrorLog += "\r\n" + curCat + "\r\n" + ex.Message;
                        }

                    }
                    File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogFournServices.txt", ErrorLog);
                    ErrorLog = "";
                    // Sets the same button state as ImporterMesures.
                    frm.SetButtons(3);
                }
            }
        }

        /// <summary>
        /// Méthode pour interpréter le fichier d'importation des types d'entités du magasin et les importer dans la base de données.
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="frm"></param>
        public static void ImporterTypesFourn(string FilePath, frmImportation frm)
        {
            isFinished = false;
            int Nlignes = File.ReadLines(FilePath).Count();
            int indice = 0;
            string s = "";
            frm.SetMax(Nlignes);
            string ErrorLog = "";

            ConnexionMySQL cnx = new ConnexionMySQL();
            // Only types with Type = 3 are deleted; other entity types are kept. A code already
            // present is updated below instead of being duplicated.
            cnx.Commande.CommandText = "DELETE FROM typeentite where Type = 3;";
            cnx.ExecuteNonQuery();

            using (var mmf = System.IO.MemoryMappedFiles.MemoryMappedFile.CreateFromFile(FilePath))
            {
                var stream = mmf.CreateViewStream();
                using (StreamReader sr = new StreamReader(stream, Encoding.UTF7))
                {
                    string curLine = "";
                    while ((curLine = sr.ReadLine()) != null && !Importation.isClosing)
                    {
                        try
                        {
                            indice++;
                            // Null characters are removed before the test, so a line of nulls is
                            // treated as empty.
                            curLine = curLine.Replace("\0", "");

                            if (curLine != "")
                            {

                                frm.SetProgress(indice);
                                frm.SetQuantite(indice.ToString() + "/" + Nlignes.ToString());
                                s = curLine;
                                string[] cur = s.Split('~');

                                string code = cur[0];
                                string descrip = cur[1];

                                TypeEntite typeEntite = null;

                                int idTypeEntite = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetIdParCode(TypesEntite.FournisseurService, code);

                                // An Id of 0 means the code is not found, so a new type is
                                // created; otherwise the existing type is overwritten with the
                                // file's values.
                                if (idTypeEntite == 0)
                                {
                                    typeEntite = new TypeEntite(0, descrip, descrip, TypesEntite.FournisseurService, 0, code, string.Empty, false);
                                }
                                else
                                {
                                    typeEntite = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetEntiteParId(idTypeEntite);
                                    typeEntite.Type = TypesEntite.FournisseurService;
                                    typeEntite.DescriptionAn = descrip;
                                    typeEntite.DescriptionFr = descrip;
                                    typeEntite.Numero = 0;
                                    typeEntite.Code = code;

                                }
                                
                                typeEntite.Enregistrer();


                                frm.SetProgress(indice);
                                frm.SetQuantite(indice.ToString() + "/" + Nlignes.ToString());
                            }
                            if (indice % 1000 == 0) //Ecriture dans le fichier
                            {
                                stream.Flush();
                            }

                        }
                        catch (Exception ex)
                        {
                            ErrorLog += "\r\n" + s + "\r\n" + ex.Message;
                        }

                    }
                }
                frm.SetButtons(1);
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\errorlogFourn.txt", ErrorLog);
                ErrorLog = "";
                isFinished = true;

                frm.SetButtons(3);
                frm.SetMax(0);
                frm.SetProgress(0);
                frm.SetQuantite("");
                // Suppliers are imported right after their types so that GetIdParCode can resolve
                // the type codes. The path is fixed under params\IMPORTATION.
                ImporterPoseurs(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_poseur.txt", frm);
            }
        }


        #endregion
    }
}
