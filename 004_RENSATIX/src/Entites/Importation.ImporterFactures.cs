/*
 * Reads a '~'-delimited text export line by line and turns it into five pipe-delimited staging
 * files under the application's params folder. A line that starts with "*" is an item line, and
 * any other non-empty line is a document header. Each header sets shared local state: the document
 * type, dates, client number and the running header id, DernierIDT. The item lines that follow
 * read that state, so items always belong to the nearest header above them. Lookups against the
 * database and the Singleton lists turn codes into ids, and the rows stay in memory until the
 * whole file has been read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Globalization;
using MySqlConnector;

namespace RENSATIX.Entites
{
    partial class Importation
    {
        /// <summary>
        /// When truncate is true, five tables are emptied and header numbering starts from zero.
        /// Otherwise numbering continues from Transactionsss.GetDernierId(). frm only receives
        /// progress updates and the final button state.
        /// </summary>
        public static void ImporterFactures(string FilePath,frmImportation frm,bool truncate)
        {
            // This connection is used only for the optional truncation and is closed right after
            // it. All lookups use the separate connection opened below.
            ConnexionMySQL connLoc = new ConnexionMySQL();
            int DernierIDT = 0;
            if (truncate)
            {
                connLoc.Commande.CommandText = "TRUNCATE TABLE transaction; TRUNCATE TABLE detail_transaction; truncate table transition_facturation; truncate table facture; truncate table taxefacture;";
                connLoc.ExecuteNonQuery();
                connLoc.Fermer();
            }
            else
            {
                // Each header adds one to this base, so the ids written to the staging files
                // follow on from the value returned here.
                DernierIDT = Transactionsss.GetDernierId();
            }
            // The file is read once in full just to count its lines for the progress bar. Blank
            // lines are counted here and also by CompteLigneActuelle, so the two totals agree.
            int CompteLigneTotal = File.ReadLines(FilePath).Count();
            frm.SetMax(CompteLigneTotal);
            int CompteLigneActuelle = 0;
            string ligneCourante;
            string t4Courant = "";
            // The values below carry state from the latest header to the item lines after it. An
            // item line that comes before any header sees these initial values, such as doctype 0
            // and empty dates.
            int numDocCourant = 0;
            int doctype = 0;
            string dateDocCourant = "";
            string dateExpJulCourante = "";
            int idClientCourant = 0;
            string logError = "";

            // Each list holds the finished rows for one staging file: header rows, item rows,
            // header-to-client links, invoices and tax rows.
            List<string> LignesEnTete = new List<string>();
            List<string> LignesDetail = new List<string>();
            List<string> LignesTransitionFacturation = new List<string>();
            List<string> LignesFactures = new List<string>();
            List<string> LignesTaxeFactures = new List<string>();

            // One connection stays open for the whole read. The four parameters are declared once
            // and only their values change for each item line, so the two lookup queries reuse the
            // same command object.
            MySqlConnection conn = new MySqlConnection(Util.GetConnectionString());
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = conn;
            cmd.Parameters.Add("@codeProd", MySqlDbType.String);
            cmd.Parameters.Add("@numStck", MySqlDbType.Int32);
            cmd.Parameters.Add("@idProd", MySqlDbType.Int32);
            cmd.Parameters.Add("@idStck", MySqlDbType.Int32);
            cmd.Connection.Open();

            // A memory-mapped view is sized to whole pages, so the stream can carry zero bytes
            // past the end of the file. That is why NUL characters are stripped and lines left
            // empty are skipped below.
            using (MemoryMappedFile mmf = MemoryMappedFile.CreateFromFile(FilePath))
            {
                Stream mmStream = mmf.CreateViewStream();
                using (StreamReader file = new StreamReader(mmStream, Encoding.UTF7))
                {
                    while ((ligneCourante = file.ReadLine()) != null)
                    {
                        // The loop checks the class's isClosing flag before each line. When the
                        // flag is set, reading stops, but the rows collected so far are still
                        // written to the files below.
                        if (isClosing) break;
                        CompteLigneActuelle++;
                        ligneCourante = ligneCourante.Replace("\0", "");
                        if (ligneCourante != "")
                        {
                            // Checking the first character is only valid because empty lines are
                            // filtered out just above.
                            if (ligneCourante.Substring(0, 1) == "*")
                            {
                                frm.SetProgress(CompteLigneActuelle);
                                frm.SetQuantite(CompteLigneActuelle.ToString() + @"/" + CompteLigneTotal.ToString());
                                t4Courant = ligneCourante;
                                // An item line needs at least 28 '~' fields, because index 27 is
                                // read. Index 22 is never used.
                                string[] t4v = t4Courant.Split('~');

                                #region TRANSACTIONS

                                string Achats = @t4v[0].Trim().Replace(@"*", @"");
                                string Nprod = @t4v[1].Trim();
                                string Nstock = @t4v[2].Trim();
                                string Date = @t4v[3].Trim();
                                string Tx1 = @t4v[4].Trim();
                                string Qte = @t4v[5].Trim();
                                string Qexp = @t4v[6].Trim();
                                string Qcom = @t4v[7].Trim();
                                string PrixT = @t4v[8].Trim();
                                string PrixR = @t4v[9].Trim();
                                string Prix = @t4v[10].Trim();
                                string Remise = @t4v[11].Trim();
                                string UM = @t4v[12].Trim();
                                string categorie = @t4v[13].Trim();
                                string escompte = @t4v[14].Trim();
                                string Affret = @t4v[15].Trim();
                                string DateExp = @t4v[16].Trim();
                                string DernierDocument = @t4v[17].Trim();
                                string livr1 = @t4v[18].Trim();
                                string ParJour = @t4v[19].Trim();
                                string ExoMarque = @t4v[20].Trim();
                                string LotStratus = @t4v[21].Trim();
                                string pxUnit = @t4v[23].Trim();
                                string prixPanier = @t4v[24].Trim();
                                string Statut = @t4v[25].Trim();
                                string LAT4 = @t4v[26].Trim();
                                string LotNo = @t4v[27].Trim();
                                // An empty client field becomes "0", and a non-numeric one leaves
                                // Noclient at 0 because the conversion error is swallowed.
                                if (Achats == "") Achats = "0";
                                int Noclient = 0;
                                try
                                {
                                    Noclient = Convert.ToInt32(Achats);
                                }
                                catch { }

                                // These quantity and price fields must be numbers with a dot as
                                // decimal separator. Unlike the client and lot fields, an empty or
                                // malformed value here throws and ends the import.
                                double Qte_v5 = Convert.ToDouble(Qte, CultureInfo.InvariantCulture.NumberFormat);
                                double Qexp_v5 = Convert.ToDouble(Qexp, CultureInfo.InvariantCulture.NumberFormat);
                                double Qcom_v5 = Convert.ToDouble(Qcom, CultureInfo.InvariantCulture.NumberFormat);

                                decimal prixT_v5 = Convert.ToDecimal(PrixT, CultureInfo.InvariantCulture.NumberFormat);
                                decimal prixR_v5 = Convert.ToDecimal(PrixR, CultureInfo.InvariantCulture.NumberFormat);
                                decimal Prix_v5 = Convert.ToDecimal(Prix, CultureInfo.InvariantCulture.NumberFormat);
                                decimal livr1_v5 = Convert.ToDecimal(livr1, CultureInfo.InvariantCulture.NumberFormat);
                                decimal ParJour_v5 = Convert.ToDecimal(ParJour, CultureInfo.InvariantCulture.NumberFormat);
                                decimal ExoMarque_v5 = Convert.ToDecimal(ExoMarque, CultureInfo.InvariantCulture.NumberFormat);
                                decimal prixPanier_v5 = Convert.ToDecimal(prixPanier, CultureInfo.InvariantCulture.NumberFormat);

                                // The source rate is a percentage and is rounded to five places, so
                                // "14.975" becomes 0.14975.
                                decimal Tx1_v5 = Math.Round(Convert.ToDecimal(Tx1, CultureInfo.InvariantCulture.NumberFormat) / 100, 5, MidpointRounding.AwayFromZero);

                                // These ids stay 0 when a lookup finds no row, and the 0 is
                                // written as is.
                                int idProd = 0;
                                int idStock = 0;

                                // Anything that does not parse as an integer, empty included,
                                // becomes "0" before it is bound to the Int32 parameter.
                                if (Nstock == "") Nstock = "0";
                                int iii;
                                if (!String.IsNullOrWhiteSpace(Nstock) && !int.TryParse(Nstock, out iii)) Nstock = "0";

                                cmd.Parameters["@codeProd"].Value = Nprod;
                                cmd.Parameters["@numStck"].Value = Nstock;
                                // The match uses LIKE, so '%' or '_' inside a product code act as
                                // wildcards. ExecuteScalar returns the first column of the first
                                // row, or null when there is none.
                                cmd.CommandText = @"select id from produit where numero like @codeProd;";
                                object objidprod = cmd.ExecuteScalar();
                                if (objidprod != null) idProd = (int)objidprod;
                                cmd.Parameters["@idProd"].Value = idProd;
                                // The stock lookup runs even when no product was found, and then
                                // it searches with idProduit 0.
                                cmd.CommandText = @"select id from stock where numero = @numStck and idproduit = @idProd;";
                                object objidstock = cmd.ExecuteScalar();
                                if (objidstock != null) idStock = (int)objidstock;

                                // An empty unit code defaults to "CH" before it is matched against
                                // the cached unit list. With no match, idmesure stays 0.
                                if (UM == "") UM = "CH";
                                int idmesure = 0;
                                Mesure m = Singleton.GetInstance.LstMesures.Find(um => um.Code == UM);
                                if (m != null)
                                {
                                    idmesure = m.Id;
                                }

                                int idCategorie = 0;
                                // A null category turns off every category-based rule that
                                // follows.
                                Categories c = Singleton.GetInstance.LstCategories2.Find(cat => cat.Code == categorie);
                                if (c != null)
                                {
                                    idCategorie = c.IdCategorie;
                                }
                                // The lot number defaults to 1 both when it is empty and when it
                                // is not numeric.
                                if (LotNo == "") LotNo = "1";
                                int Lotv5 = 1;
                                try
                                {
                                    Lotv5 = Convert.ToInt32(LotNo);
                                }
                                catch { }

                                // A date that is not exactly eight characters becomes the
                                // placeholder "00010101". The next line then reshapes any yyyyMMdd
                                // string into "yyyy-MM-dd 00:00:00", so the placeholder turns into
                                // "0001-01-01 00:00:00".
                                if (DateExp.Length != 8) DateExp = "00010101";
                                DateExp = DateExp.Substring(0, 4) + "-" + DateExp.Substring(4, 2) + "-" + DateExp.Substring(6, 2) + " 00:00:00";
                                if (dateExpJulCourante == "00010101 00:00:00") dateExpJulCourante = DateExp;
                                int doctypev5 = 0;
                                if (LAT4 == "") LAT4 = "0";
                                // Under the reserve-available mode, and outside doctype 1, an
                                // empty committed quantity is filled with the part not yet
                                // shipped. For example, Qte 5, Qexp 2 and Qcom 0 give Qcom 3.
                                if (c != null && c.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible && doctype != 1 && Qte_v5 > 0 && Qte_v5 - Qexp_v5 > 0 && Qcom_v5 == 0) Qcom_v5 = Qte_v5 - Qexp_v5;
                                // This maps the source status code to the local document type
                                // code. Each later step below can still override the result, so
                                // their order decides the final value.
                                switch (LAT4)
                                {
                                    case "0": if (c != null && c.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible && Qcom_v5 > 0) LAT4 = "12"; else if (c != null && c.ModeDeReservation == Categories.ModeReservation.genereStock && idStock > 0 && Qexp_v5 == 0 && Qcom_v5 > 0) LAT4 = "12"; break;//vente
                                    case "1": LAT4 = "15"; break; //Bail
                                    case "2": LAT4 = "2"; break;//Acceptation provisoire
                                    case "3": LAT4 = "4"; break;//Panier Cadeau
                                    // A source "4" starts as "5" and then depends on shipping.
                                    // With Qte 4, Qexp 1 gives "10", Qexp 4 or more gives "7", and
                                    // Qexp 0 keeps "5".
                                    case "4":
                                        LAT4 = "5";
                                        if (Qte_v5 > 0)
                                        {
                                            if (Qexp_v5 > 0 && Qexp_v5 < Qte_v5) LAT4 = "10";
                                            if (Qexp_v5 > 0 && Qexp_v5 >= Qte_v5) LAT4 = "7";
                                        }
                                        break; //Réservation
                                    case "5": LAT4 = "7"; break;//Réservation signée
                                    case "6": LAT4 = "6"; break;//Bon de commande
                                    case "7": LAT4 = "10"; break;//Acceptation définitive
                                    default: LAT4 = "0"; break;
                                }
                                // A category with any inventory-effect setting other than
                                // nonApplicable overrides the switch result with "18" and zeroes
                                // both committed and shipped quantities. The steps below can still
                                // replace "18" with "8" or "0", but the quantities stay zero.
                                if (c != null && c.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonApplicable)
                                {
                                    LAT4 = "18";
                                    Qcom_v5 = 0;
                                    Qexp_v5 = 0;
                                }
                                // doctype comes from the most recent header. Type 3 forces "8",
                                // fills empty dates from the header's dates, and sets
                                // DernierDocument to the header's client number when it is empty.
                                // Because of that, the next check also fires for it.
                                if (doctype == 3)
                                {
                                    LAT4 = "8";
                                    if (dateDocCourant == "00010101 00:00:00") dateDocCourant = dateExpJulCourante;
                                    if (DateExp == "00010101 00:00:00") DateExp = dateDocCourant;
                                    if (DernierDocument == "") DernierDocument = idClientCourant.ToString();
                                }
                                else if (doctype == 1) Qcom_v5 = 0;
                                else if (doctype == 5) { Qcom_v5 = 0; LAT4 = "0"; }

                                // Any non-empty last-document field forces "8". This applies even
                                // after doctype 5 has set "0" or a category has set "18".
                                if (DernierDocument != "")
                                {
                                    LAT4 = "8";
                                }
                                // A LotStratus of "1" forces "8" and fills placeholder dates in
                                // the reshaped form. Replacing dateDocCourant changes it for every
                                // later item line under the same header, not only this one.
                                if (LotStratus == "1") //if expédiée
                                {
                                    LAT4 = "8";
                                    if (dateDocCourant == "0001-01-01 00:00:00") dateDocCourant = dateExpJulCourante;
                                    if (DateExp == "0001-01-01 00:00:00") DateExp = dateDocCourant;
                                    if (DernierDocument == "") DernierDocument = idClientCourant.ToString();

                                }
                                // Every path above leaves LAT4 as a string of digits, so this
                                // conversion gets a valid integer.
                                doctypev5 = Convert.ToInt32(LAT4);
                                ExoMarque = ExoMarque.Replace(",", ".");
                                // The field order must match the staging loader's column order.
                                // Item lines start at 0 and carry the current header id as their
                                // parent id. Prix_v5 is written with the invariant culture, like
                                // the other decimals.
                                string t1 = 0.ToString()
                                       + '|' + DernierIDT.ToString()
                                       + '|' + DernierDocument
                                       + '|' + Noclient.ToString()
                                       + '|' + idProd.ToString()
                                       + '|' + idStock.ToString()
                                       + '|' + Remise
                                       + '|' + pxUnit
                                       + '|' + Qte_v5.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                       + '|' + Qexp_v5.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                       + '|' + Qcom_v5.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                       + '|' + idmesure.ToString()
                                       + '|' + prixT_v5.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                       + '|' + prixR_v5.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                       + '|' + Tx1_v5.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                       + '|' + Statut
                                       + '|' + escompte
                                       + '|' + prixPanier_v5.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                       + '|' + 0.ToString()
                                       + '|' + DateExp
                                       + '|' + dateExpJulCourante
                                       + '|'
                                       + '|' + doctypev5.ToString()
                                       + '|' + Lotv5.ToString()
                                       + '|' + Prix_v5.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                       + "|0"
                                       + '|'
                                       + '|'
                                       + '|';
                                // Item rows are only collected here. Nothing is written to disk
                                // until the whole input has been read.
                                LignesDetail.Add(t1);
                                #endregion

                            }
                            else
                            {
                                // Header lines update the progress display the same way item lines
                                // do.
                                frm.SetProgress(CompteLigneActuelle);
                                frm.SetQuantite(CompteLigneActuelle.ToString() + @"/" + CompteLigneTotal.ToString());
                                t4Courant = ligneCourante;
                                string[] t4v = t4Courant.Split('~');

                                #region TRANSACTIONS
                                // The document number is the untrimmed first field. A non-numeric
                                // value throws and ends the import.
                                numDocCourant = Convert.ToInt32(t4v[0]);
                                string no_client = @t4v[1].Trim();
                                string dateDoc = @t4v[2].Trim();
                                string dateReservation = @t4v[3].Trim();
                                string dateEncaissement = @t4v[4].Trim();
                                string dateHeureCreation = @t4v[5].Trim();
                                string dateHeureModif = @t4v[6].Trim();
                                string noCommis1 = @t4v[7].Trim();
                                string noCommis2 = @t4v[8].Trim();
                                // A header line needs at least 33 fields, because index 32 is
                                // read. Indexes 9 and 10 are never used.
                                string adresse1 = @t4v[11].Trim();
                                string typeDoc = @t4v[12].Trim();
                                string adresse3 = @t4v[13].Trim();
                                string adresse4 = @t4v[14].Trim();
                                string adresse5 = @t4v[15].Trim();
                                string age = @t4v[17].Trim();
                                string agentID = @t4v[16].Trim();
                                string verrouille = @t4v[19].Trim();
                                string exoShopNoEcommerce = @t4v[18].Trim();
                                string exoShopNoEcommercePaiement = @t4v[20].Trim();
                                string exoProgReservationCode = @t4v[21].Trim();
                                string exoProgOrder = @t4v[22].Trim();
                                string exoProgRespCode = @t4v[23].Trim();
                                string exoShopRefCommande = @t4v[24].Trim();
                                string typeBatiment = @t4v[25].Trim();
                                string exoProgDateReservation = @t4v[26].Trim();
                                string exoShopNoEcommerceLivraison = @t4v[27].Trim();
                                string exoShopModePaiement = @t4v[28].Trim();
                                string champ29 = @t4v[29].Trim();
                                string champ30 = @t4v[30].Trim();
                                string valeurTaxeExemption = @t4v[31].Trim();
                                string codeAgent = @t4v[32].Trim();

                                // These three fields must be dot-separated decimals, and an empty
                                // value throws. They are written as t1v2, t3v2, t2v2 in the header
                                // row but as t1v2, t2v2, t3v2 in the invoice row.
                                decimal t1v2 = Convert.ToDecimal(adresse3, CultureInfo.InvariantCulture.NumberFormat);
                                decimal t2v2 = Convert.ToDecimal(adresse5, CultureInfo.InvariantCulture.NumberFormat);
                                decimal t3v2 = Convert.ToDecimal(adresse4, CultureInfo.InvariantCulture.NumberFormat);

                                if (no_client == "") no_client = "0";
                                int no_clientLoc = 0;
                                try
                                {
                                    no_clientLoc = Convert.ToInt32(no_client);
                                }
                                catch { }
                                if (verrouille == "") verrouille = "0";
                                int verrouilleLoc = 0;
                                try
                                {
                                    verrouilleLoc = Convert.ToInt32(verrouille);
                                }
                                catch { }
                                if (exoShopNoEcommerce == "") exoShopNoEcommerce = "0";
                                int exoShopNoEcommerceLoc = 0;
                                try
                                {
                                    exoShopNoEcommerceLoc = Convert.ToInt32(exoShopNoEcommerce);
                                }
                                catch { }

                                // The tax exemption value defaults to 1 both when it is empty and
                                // when it is not numeric. The other integer fields default to 0.
                                if (valeurTaxeExemption == "") valeurTaxeExemption = "1";
                                int valeurTaxeExemptionLoc = 1;
                                try
                                {
                                    valeurTaxeExemptionLoc = Convert.ToInt32(valeurTaxeExemption);
                                }
                                catch { }
                                // The source type code is remapped: "1" becomes 3, "3" becomes 1,
                                // "4" becomes 2, and anything else becomes 5. doctype is reset
                                // first, so every header sets it fresh for the item lines that
                                // follow.
                                if (typeDoc == "") typeDoc = "0";
                                int FactureTypeLoc = 0;
                                doctype = 0;
                                switch (typeDoc)
                                {
                                    case "1": FactureTypeLoc = 3; doctype = 3; break;
                                    case "3": FactureTypeLoc = 1; doctype = 1; break;
                                    case "4": FactureTypeLoc = 2; doctype = 2; break;
                                    case "5": FactureTypeLoc = 5; doctype = 5; break;
                                    default: FactureTypeLoc = 5; doctype = 5; break;
                                }
                                int typeEntite = 0;
                                // A building type matches on either its English or French
                                // description. With no match, the id stays 0.
                                TypeEntite te = Singleton.GetInstance.LstBatiments.Find(b => b.DescriptionAn == typeBatiment || b.DescriptionFr == typeBatiment);
                                if (te != null) typeEntite = te.Id;
                                // Only these four dates get the placeholder and reshaping. dateDoc
                                // and dateHeureModif are written exactly as read.
                                if (dateReservation.Length != 8) dateReservation = "00010101";
                                if (dateEncaissement.Length != 8) dateEncaissement = "00010101";
                                if (dateHeureCreation.Length != 8) dateHeureCreation = "00010101";
                                if (exoProgDateReservation.Length != 8) exoProgDateReservation = "00010101";
                                dateReservation = dateReservation.Substring(0, 4) + "-" + dateReservation.Substring(4, 2) + "-" + dateReservation.Substring(6, 2) + " 00:00:00";
                                dateEncaissement = dateEncaissement.Substring(0, 4) + "-" + dateEncaissement.Substring(4, 2) + "-" + dateEncaissement.Substring(6, 2) + " 00:00:00";
                                dateHeureCreation = dateHeureCreation.Substring(0, 4) + "-" + dateHeureCreation.Substring(4, 2) + "-" + dateHeureCreation.Substring(6, 2) + " 00:00:00";
                                exoProgDateReservation = exoProgDateReservation.Substring(0, 4) + "-" + exoProgDateReservation.Substring(4, 2) + "-" + exoProgDateReservation.Substring(6, 2) + " 00:00:00";

                                // The following item lines read these three values: the collection
                                // date, the client number and the reshaped reservation date.
                                dateDocCourant = dateEncaissement;
                                idClientCourant = no_clientLoc;
                                dateExpJulCourante = exoProgDateReservation;


                                int idV = 0;
                                int idVe = 0;

                                // Seller codes are looked up in the cached user list. The second
                                // seller falls back to the first one, and both stay 0 when no user
                                // matches.
                                Usager U = Singleton.GetInstance.LstUsagers.Find(u => u.NoVendeur == noCommis1);
                                if (U!=null) idV = U.Id;
                                Usager U2 = Singleton.GetInstance.LstUsagers.Find(u => u.NoVendeur == noCommis2);
                                if (U2 != null) idVe = U2.Id;else if(U!=null) idVe=U.Id;
                                string datetimecreation = "";
                                string datetimemodif = "";
                                string expCategorie = "";
                                string expTotalHT = "";
                                // Each of these four fields is copied only when it is non-blank.
                                // Otherwise an empty string is written in its place.
                                if (exoProgReservationCode.Trim() != "")
                                {
                                    datetimecreation = exoProgReservationCode;
                                }
                                if (exoProgOrder.Trim() != "")
                                {
                                    datetimemodif = exoProgOrder;
                                }
                                if (exoProgRespCode.Trim() != "")
                                {
                                    expCategorie = exoProgRespCode;
                                }
                                if (exoShopRefCommande.Trim() != "")
                                {
                                    expTotalHT = exoShopRefCommande;
                                }
                                // The header row starts with 0, and the same two rate constants
                                // are written for every header whatever the input says.
                                LignesEnTete.Add(0.ToString()
                                        + '|' + valeurTaxeExemptionLoc.ToString()
                                        + '|' + idV.ToString()
                                        + '|' + idVe.ToString()
                                        + '|' + typeEntite.ToString()
                                        + '|' + numDocCourant.ToString()
                                        + '|' + FactureTypeLoc.ToString()
                                        + '|' + dateHeureModif
                                        + '|' + codeAgent
                                        + '|' + dateDoc
                                        + '|' + dateReservation
                                        + '|' + exoShopNoEcommerceLoc.ToString()
                                        + '|' + verrouilleLoc.ToString()
                                        + '|' + datetimecreation
                                        + '|' + datetimemodif
                                        + '|' + expCategorie
                                        + '|' + expTotalHT
                                        + '|' + exoProgDateReservation
                                        + '|' + dateHeureCreation
                                        + '|' + t1v2.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                        + '|' + t3v2.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                        + '|' + t2v2.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                        + '|' + 0.05.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                        + '|' + 0.09975.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                        + '|' + exoShopNoEcommercePaiement
                                        + '|' + exoShopNoEcommerceLivraison
                                        + '|' + exoShopModePaiement);

                                // The id is raised after the header row is added, so the header's
                                // links and its following item rows share the new value. For
                                // example, after truncation the first header makes DernierIDT 1,
                                // and its items carry 1.
                                DernierIDT++;
                                // Every header except type 1 gets a link row pairing its id with
                                // the raw client field, which may be the "0" default.
                                if (FactureTypeLoc != 1) LignesTransitionFacturation.Add(DernierIDT.ToString() + '|' + no_client);
                                // Only type 3 headers, from source code "1", produce invoice and
                                // tax rows. Neither row carries the header id.
                                if (FactureTypeLoc == 3)
                                {
                                    LignesFactures.Add(no_client
                                            + '|' + dateEncaissement
                                            + '|' + t1v2.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                            + '|' + t2v2.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                            + '|' + t3v2.ToString(CultureInfo.InvariantCulture.NumberFormat)
                                            + '|' + agentID
                                            + '|' + age
                                            + '|' + exoShopNoEcommerceLivraison
                                            + '|' + exoShopModePaiement
                                            + "| "
                                            + '|' + exoProgDateReservation);



                                    TaxeFacture.Type t = TaxeFacture.Type.globale;
                                    // A client field containing "-" marks the tax row as
                                    // progressive. Any other value gives the global type.
                                    if (no_client.Contains("-")) t = TaxeFacture.Type.progressive;
                                    LignesTaxeFactures.Add(0.ToString()
                                                     + '|' + no_client
                                                     + '|' + agentID
                                                     + '|' + age
                                                     + "| "
                                                     + '|' + ((int)t).ToString());
                                }

                                #endregion

                            }


                        }
                        if (CompteLigneActuelle % 1000 == 0) mmStream.Flush();
                    }

                    // Closing here and writing the files also happens after a stop through
                    // isClosing, so the files can hold a partial import. WriteAllLines replaces
                    // any earlier file of the same name.
                    conn.Close();
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPDETAIL.txt", LignesDetail, Encoding.UTF8);
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPENTETE.txt", LignesEnTete, Encoding.UTF8);
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TRANSITIONFACTURATION.txt", LignesTransitionFacturation, Encoding.UTF8);
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TEMPFACTURE.txt", LignesFactures, Encoding.UTF8);
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + @"params\TAXEFACTURE.txt", LignesTaxeFactures, Encoding.UTF8);
                }
                // All three final steps run only when the loop ends without an exception. An
                // exception from any of the parses above skips them, and isFinished is not set.
                frm.SetButtons(1);
                // The error log is overwritten on each run, and logError is cleared after it has
                // been saved.
                File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"\errorlogFacture.txt", logError);
                logError = "";
                isFinished = true;
            }

        }
    }
}
