/*
 * Draws pages of a printed report with System.Drawing: a list of requisitions with their detail
 * lines, a list of service calls, and inventory valuation totals overall, for one category or per
 * category. The two list methods rebuild a filtered MySQL query from the class's filter members on
 * every call, read all matching rows, then draw from the row index held in compteur until y 980,
 * and return true while rows or an overflowing description remain. They share paging state with
 * the rest of the partial class: compteur is the next row to draw, premiereLigne makes the next
 * call skip the header block of a row whose description overflowed, and suiteDescription carries
 * the unprinted rest of a service-call description. The per-category valuation advances the same
 * compteur but signals further pages through ev.HasMorePages instead of a return value.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{

    /// <summary>
    ///  Objet permettant d'imprimer un document (Application interne).
    /// </summary>
    public partial class ImpRapport : PrintDocument
    {
        /// <summary>
        /// Méthode permettant la rédaction du détail du rapport des requisitions
        /// </summary>
        /// <param name="ev">Les données de l'impression</param>
        private bool DetailRapportRequisition(PrintPageEventArgs ev)
        {

            // Fonts, brushes and pen are created on each call; all vertical steps below are
            // counted in printFont.Height units, so a change of font size changes every row
            // height.
            Graphics g = ev.Graphics;
            Font printFont = new Font("Times New Roman", 9);
            Font printFontBold = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush noir = new SolidBrush(Color.Black);
            SolidBrush gris = new SolidBrush(Color.LightGray);
            Pen crayon = new Pen(Color.Black);

            List<Requisitions> lstRequisitions = new List<Requisitions>();
            // Vertical cursor in page units: rows start at y 180, and every break test compares it
            // with the fixed bottom at 980.
            float position = 180;
            int largeurLigne;

            // Return value: true when another page is needed, either because requisitions remain
            // after compteur or because a row did not fit.
            bool grandeDescription = false;
            int nbrCar = 0;
            int nbrLigne = 0;

            // The base condition lets every optional filter below be appended as an " and ..."
            // clause without tracking which one comes first.
            string sqlString = "SELECT * FROM requisitions where idrequisitions > 0";
            string order = " order by numero";

            string strDtDebut = "";
            string strFourn = "";
            string strStatut = "";

            string strLigne = "";

            /* Connection */
            using (var connection = new Connexion(true))
            {
                /* Commande SQL */
                var MySqlcommand = connection.MySqlCommande;
                MySqlcommand.Parameters.Add("@idFourn", MySqlDbType.Int32);
                // The date parameters get a value only when the matching date filter is used, and
                // only then does the SQL refer to them.
                MySqlcommand.Parameters.Add("@du", MySqlDbType.Date);
                MySqlcommand.Parameters.Add("@au", MySqlDbType.Date);

                /* lecture */
                MySqlDataReader reader;

                // The supplier number is resolved to its id and written into the SQL; when no
                // supplier matches, id falls back to 0 and the clause becomes idfournisseur = 0.
                if (strFournisseur != "")
                {
                    Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(strFournisseur);
                    int id = f?.IdFournisseur ?? 0;
                    strFourn = " and idfournisseur = " + id;
                }

                // new DateTime(1, 1, 1) is DateTime.MinValue, the default of an unset DateTime,
                // used here as "no bound"; both bounds are appended to the same string, so start
                // only, end only or both can apply.
                if (dateDebut.Date != new DateTime(1, 1, 1).Date)
                {
                    MySqlcommand.Parameters["@du"].Value = dateDebut.Date;
                    strDtDebut = $" and date(date_ouverture) >= date(@du)";
                }

                if (dateFin.Date != new DateTime(1, 1, 1).Date)
                {
                    MySqlcommand.Parameters["@au"].Value = dateFin.Date;
                    strDtDebut += $" and date(date_ouverture) <= date(@au)";
                }

                // Only one status applies, written into the SQL as code 0, 2 or 1; any other
                // status value adds no filter and lists requisitions of every status.
                if (statutRequisition == StatutRequisition.Ouvert)
                {
                    strStatut = " and statut = 0";
                }

                if (statutRequisition == StatutRequisition.Ferme)
                {
                    strStatut = " and statut = 2";
                }

                if (statutRequisition == StatutRequisition.EnTransit)
                {
                    strStatut = " and statut = 1";
                }

                // The ORDER BY suffix has to stay last; the filter clauses only need to follow the
                // base WHERE.
                sqlString += strFourn + strStatut + strDtDebut + order;

                MySqlcommand.CommandText = sqlString;

                /* Ouverture de la connection */
                MySqlcommand.Connection.Open();
                // Rows are read by column ordinal, so the mapping below follows the column order
                // of the requisitions table as returned by SELECT *; status, return mode and the
                // two exemption flags are read as 16-bit integers, the flags turning any nonzero
                // value into true.
                reader = MySqlcommand.ExecuteReader();


                while (reader.Read())
                {
                    Requisitions req = new Requisitions(reader.GetInt32(0), reader.GetInt32(1));

                    req.IdFournisseur = reader.GetInt32(2);
                    req.IdTransaction = reader.GetInt32(3);
                    req.IdAppelService = reader.GetInt32(4);
                    req.IdCommande = reader.GetInt32(5);
                    req.IdVendeur = reader.GetInt32(6);
                    req.DateOuverture = reader.GetDateTime(7);
                    req.DateFermeture = reader.GetDateTime(8);
                    req.StatutDeLaRequisition = (Requisitions.Statut)reader.GetInt16(9);
                    req.NoCredit = reader.GetString(10);
                    req.ModeDeRetourDeLaRequisition = (Requisitions.ModeDeRetour)reader.GetInt16(11);
                    req.NoRetour = reader.GetString(12);
                    req.FraisRetour = reader.GetDecimal(13);
                    req.FraisTransport = reader.GetDecimal(14);
                    req.TauxTaxe1 = reader.GetDecimal(15);
                    req.TauxTaxe2 = reader.GetDecimal(16);
                    req.Taxe1Exempter = Convert.ToBoolean(reader.GetInt16(17));
                    req.Taxe2Exempter = Convert.ToBoolean(reader.GetInt16(18));
                    req.Expedie1 = reader.GetString(19);
                    req.Expedie2 = reader.GetString(20);
                    req.Expedie3 = reader.GetString(21);
                    req.Expedie4 = reader.GetString(22);
                    req.Description = reader.GetString(23);
                    lstRequisitions.Add(req);
                }
                /* Fermeture de la connection */
                MySqlcommand.Connection.Close();
                MySqlcommand.Parameters.Clear();
            }

            if (lstRequisitions != null)
            {
                // Drawing resumes at compteur, the first requisition not completed on an earlier
                // page; the full list is queried again for each page and only rows from compteur
                // on are drawn.
                for (int i = compteur; i < lstRequisitions.Count; i++)
                { 
                    // Lines this requisition still owes to reach five: each description block and
                    // each detail line uses one, and what is left is added as blank space after
                    // the row; e.g. a description plus two detail lines leaves 5 - 1 - 2 = 2 blank
                    // lines.
                    int nbr_ligne_desc_req = 5;

                    Fournisseur f = Singleton.GetInstance.GetDatabase
                      .GetFournisseur.GetFournisseurParId(lstRequisitions[i].IdFournisseur, false);
                    string numero = lstRequisitions[i].Numero.ToString();
                    string fournisseur = f?.Nom ?? string.Empty;

                    string date_ouverture = lstRequisitions[i].DateOuverture.ToShortDateString();
                    string vendeur = Usager.GetNomUsagerParId(lstRequisitions[i].IdVendeur);
                    
                    string client = "";  
                    // When the requisition's transaction is found, its client is shown: a company
                    // by its name alone, a person as first name then name.
                    Transaction transact = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(lstRequisitions[i].IdTransaction);
                    if(transact != null)
                    {
                        Client clt = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transact.IdClient);
                        client = clt.TypeDeClient == Client.TypeClient.compagnie ? clt.Nom : clt.Prenom + " " + clt.Nom;
                    }

                    string desc = lstRequisitions[i].Description;
                    string statut = "";
                    // A status outside these three cases leaves the status column blank.
                    switch (lstRequisitions[i].StatutDeLaRequisition)
                    {
                        case Requisitions.Statut.ouvert:
                            statut = "Ouvert";
                            break;
                        case Requisitions.Statut.enTransit:
                            statut = "En transit";
                            break;
                        case Requisitions.Statut.ferme:
                            statut = "Fermé";
                            break;
                    }

                    List<Requisitions.RequisitionDetail> lstDtl = Singleton.GetInstance.GetDatabase
                       .GetRequisition.GetLstDtlParIdRequisition(lstRequisitions[i].IdRequisition);

                    // premiereLigne is true only when the previous page stopped inside this
                    // requisition's description; the header block (separator, number, supplier,
                    // status, then client, opening date and seller on the three lines below) is
                    // then skipped once and the flag reset.
                    if (!premiereLigne)
                    {
                        g.DrawLine(crayon, 1, (int)position, largeur, (int)position);

                        g.DrawString(numero, printFont, noir, new Rectangle(1, (int)position, 55, printFont.Height));
                        g.DrawString(fournisseur, printFont, noir, new Rectangle(60, (int)position, 150, printFont.Height));
                        g.DrawString(statut, printFont, noir, new Rectangle(710, (int)position, 100, printFont.Height));
                        float positionLigne = position + printFont.Height;

                        g.DrawString(client, printFont, noir, new Rectangle(60, (int)positionLigne, 150, printFont.Height));
                        g.DrawString(date_ouverture, printFont, noir, new Rectangle(60, (int)positionLigne + printFont.Height, 150, printFont.Height));
                        g.DrawString(vendeur, printFont, noir, new Rectangle(60, (int)positionLigne + (printFont.Height * 2), 500, printFont.Height));
                    }
                    else
                    {
                        premiereLigne = false;
                    }

                    if (desc != "")
                    {
                        // The description is measured in a 500-wide box whose height is the space
                        // left before y 980; MeasureString reports how many characters and lines
                        // fit there.
                        float hauteurDisponible = 980 - (position);
                        SizeF zone = new SizeF(500, hauteurDisponible);
                        g.MeasureString(desc, printFont, zone, StringFormat.GenericTypographic, out nbrCar, out nbrLigne);
                        // Characters beyond what fits stay in desc, trimmed; any left over means
                        // the description does not fit on this page.
                        strLigne = desc.Substring(0, nbrCar);
                        desc = desc.Substring(nbrCar).Trim();
                        grandeDescription = desc.Length > 0;
                        largeurLigne = strLigne.Length;
                        if (!grandeDescription)
                        {
                            // Drawn at x 220 beside the header block, and the cursor moves by the
                            // measured lines plus one spacing line; e.g. 3 lines at height 14
                            // advance position by 56.
                            g.DrawString(strLigne, printFont, noir, new Rectangle(220, (int)position, 500, nbrLigne * printFont.Height + printFont.Height));
                            position += nbrLigne * printFont.Height + printFont.Height;
                            nbr_ligne_desc_req--;
                        } 
                        else
                        {
                            // The row is not counted, compteur is unchanged, so the next page
                            // starts again at this requisition with its header suppressed, and
                            // true is returned.
                            premiereLigne = true;
                            break;
                        }
                    }

                    if (lstDtl.Count > 0)
                    {
                        // All detail lines of a requisition are kept together: if they would reach
                        // y 980, drawing stops before them and true is returned; the next page
                        // draws this requisition again from its header, since premiereLigne is
                        // false here.
                        if ((position + (printFont.Height * lstDtl.Count)) >= 980)
                        {
                            grandeDescription = true;
                            break;
                        }

                        for (int j = 0; j < lstDtl.Count; j++)
                        {
                            string codeProduit = "";
                            string quantCommande = Methodes.DecimalToString(lstDtl[j].Quantite);
                            string cout = lstDtl[j].Cout.ToString("c");
                            // Line total is cost times quantity converted to decimal, formatted as
                            // currency in the current culture; e.g. cost 2.50 and quantity 4 give
                            // 10.00.
                            string total = (lstDtl[j].Cout * Convert.ToDecimal(lstDtl[j].Quantite)).ToString("c");
                            string uniteMesure = string.Empty;

                            Stock s = null;
                            // A detail without stock id, or whose stock is not found, keeps an
                            // empty product code and unit.
                            if (lstDtl[j].IdStock.HasValue) s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(lstDtl[j].IdStock.Value);
                            if (s != null)
                            {
                                codeProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(s.idProduit);
                                // Stock entries numbered above 1 get their number appended, so
                                // product ABC with stock 2 prints as "ABC (2)".
                                if (s.numero > 1) codeProduit += " (" + s.numero + ")";

                                uniteMesure = Mesure.GetCodeParId(
                                    Singleton.GetInstance.GetDatabase
                                              .GetProduit.GetIdUniteMesureParIdProduit(
                                                  Singleton.GetInstance.GetDatabase
                                                       .GetProduit.GetIdProduitParIdStock(lstDtl[j].IdStock.Value)));
                            }

                            g.DrawString(codeProduit, printFont, noir, new Rectangle(250, (int)position, 225, printFont.Height));

                            // Numeric columns are right aligned by hand: the text width from
                            // largeurTexte is subtracted from the column's right edge, so a
                            // quantity 30 units wide starts at x 470 and ends at 500.
                            largeurLigne = largeurTexte(quantCommande, printFont, g);
                            g.DrawString(quantCommande, printFont, noir, new Rectangle(500 - largeurLigne, (int)position, 50, printFont.Height));

                            g.DrawString(uniteMesure, printFont, noir, new Rectangle(510, (int)position, 25, printFont.Height));

                            largeurLigne = largeurTexte(cout + " =", printFont, g);
                            // Cost, followed by " =", ends at x 610 and the total ends at x 690,
                            // reading as "cost = total" after quantity and unit.
                            g.DrawString(cout + " =", printFont, noir, new Rectangle(610 - largeurLigne, (int)position, 80, printFont.Height));
                            largeurLigne = largeurTexte(total, printFont, g);
                            g.DrawString(total, printFont, noir, new Rectangle(690 - largeurLigne, (int)position, 80, printFont.Height));
                             
                            position += printFont.Height;
                            nbr_ligne_desc_req--;
                        }
                    }
                    // At least one blank line always separates requisitions, even when description
                    // and details used up the five-line reservation.
                    if (nbr_ligne_desc_req <= 0)
                    {
                        nbr_ligne_desc_req = 1;
                    }
                    position += (printFont.Height * nbr_ligne_desc_req);

                    // Row done: compteur advances so later pages skip it, and the flag becomes
                    // true while unprinted requisitions remain; it is the value returned if the
                    // list ends on this page.
                    compteur++;
                    if (compteur <= (lstRequisitions.Count - 1))
                    {
                        grandeDescription = true;
                    }
                    else
                    {
                        grandeDescription = false;
                    }

                    // Stop when the next line would reach y 980; the remaining rows start from
                    // compteur on the next page.
                    if ((position + printFont.Height) >= 980)
                    {
                        break;
                    }
                   
                }
            }
            
            // false only when the last requisition was completed on this page, or when the query
            // returned no rows and the loop never ran.
            return grandeDescription;
        }

        /// <summary>
        /// Méthode permettant la rédaction l'entete des appels de service sur la page
        /// </summary>
        /// <param name="ev">Les données de l'impression</param>
        private void EnteteAppelService(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font printFontBold = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush noir = new SolidBrush(Color.Black);
            // Header starts seven bold lines plus 10 from the page top; e.g. with a font height of
            // 15 that is y 115, followed by two more label rows below.
            int position = printFontBold.Height * 7 + 10;
            g.DrawString("TRANS.", printFontBold, noir, new Rectangle(1, position, 55, printFontBold.Height));
            g.DrawString("CLIENT", printFontBold, noir, new Rectangle(60, position, 150, printFontBold.Height));
            g.DrawString("DESCRIPTION", printFontBold, noir, new Rectangle(220, position, 300, printFontBold.Height));
            g.DrawString("STATUT", printFontBold, noir, new Rectangle(710, position, 100, printFontBold.Height));
            position += printFontBold.Height;
            g.DrawString("DATE", printFontBold, noir, new Rectangle(60, position, 150, printFontBold.Height));
            position += printFontBold.Height;

            g.DrawString("F. SERVICE", printFontBold, noir, new Rectangle(60, position, 150, printFontBold.Height));

        }

        /// <summary>
        /// Méthode permettant la rédaction du détail du rapport des appels de service
        /// </summary>
        /// <param name="ev">Les données de l'impression</param>
        private bool DetailAppelService(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font printFont = new Font("Times New Roman", 9);
            Font printFontBold = new Font("Times New Roman", 9, FontStyle.Bold);
            SolidBrush noir = new SolidBrush(Color.Black);
            SolidBrush gris = new SolidBrush(Color.LightGray);
            Pen crayon = new Pen(Color.Black);

            List<AppelService> lstAppelService = new List<AppelService>();
            // Rows start at y 165 and use the same fixed 980 bottom as the requisition report.
            float position = 165;
            int largeurLigne;

            bool grandeDescription = false;
            int nbrCar = 0;
            int nbrLigne = 0;

            // As in the requisition query, the base condition lets each filter be appended as an "
            // and ..." clause.
            string sqlString = "SELECT * FROM appelService where Id > 0";
            string order = " order by numero";

            string strDtDebut = "";
            string strFourn = "";
            string strClient1 = "";
            string strTypeAppel = "";
            string strStatut = "";
            // This local holds the supplier SQL clause and hides the member of the same name read
            // by DetailRapportRequisition.
            string strFournisseur = "";

            string strLigne = "";

            /* Connection */
            using (var connection = new Connexion(true))
            {
                /* Commande SQL */
                var MySqlcommand = connection.MySqlCommande;
                MySqlcommand.Parameters.Add("@du", MySqlDbType.Date);
                MySqlcommand.Parameters.Add("@au", MySqlDbType.Date);


                // The service supplier id is written into the SQL only when positive; the client
                // text goes through @client with LIKE, so any % or _ already in strClient act as
                // wildcards.
                if (intFournisseurService > 0)
                {
                    strFourn = " and fournisseurService = " + intFournisseurService;
                }

                if (strClient != "")
                {
                    MySqlcommand.Parameters.AddWithValue("@client", strClient);
                    strClient1 = " and client like @client";
                }

                // A type of 0 means no type filter; a non-blank fournisseur value must match
                // exactly through @fournisseur.
                if (intTypeAppel != 0)
                {
                    strTypeAppel = $" and typeAppel = {intTypeAppel}";
                }

                if (!string.IsNullOrWhiteSpace(fournisseur))
                {
                    MySqlcommand.Parameters.AddWithValue("@fournisseur", fournisseur);
                    strFournisseur = " and fournisseur = @fournisseur";
                }

                // Both bounds use DateTime(1, 1, 1) as "not set", as in the requisition report.
                if (dateDebut.Date != new DateTime(1, 1, 1))
                {
                    MySqlcommand.Parameters["@du"].Value = dateDebut.Date;
                    strDtDebut = $" and date(dateOuverture) >= date(@du)";
                }

                if (dateFin.Date != new DateTime(1, 1, 1))
                {
                    MySqlcommand.Parameters["@au"].Value = dateFin.Date;
                    strDtDebut += $" and date(dateOuverture) <= date(@au)";
                }

                // The codes 0, 1 and 2 written here are the same ones the switch further down
                // turns into Ouvert, En attente and Fermé; any other status adds no filter.
                if (statutAppelService == StatutAppelService.Ouvert)
                {
                    strStatut = " and (statut = 0)";
                }

                if (statutAppelService == StatutAppelService.EnAttente)
                {
                    strStatut = " and (statut = 1)";
                }

                if (statutAppelService == StatutAppelService.Ferme)
                {
                    strStatut = " and (statut = 2)";
                }

                // Clauses are joined in a fixed order with ORDER BY last.
                sqlString += strClient1 + strTypeAppel + strFourn + strFournisseur + strStatut +  strDtDebut + order;

                MySqlcommand.CommandText = sqlString;

                /* Ouverture de la connection */
                MySqlcommand.Connection.Open();
                /* lecture */
                MySqlDataReader reader = MySqlcommand.ExecuteReader();


                while (reader.Read())
                {
                    // The constructor receives all 26 columns by ordinal, so this mapping follows
                    // the column order of appelService as returned by SELECT *.
                    AppelService appelService = new AppelService(reader.GetInt32(0),
                                                                   reader.GetInt32(1),
                                                                   reader.GetString(2),
                                                                   reader.GetInt32(3),
                                                                   reader.GetString(4),
                                                                   reader.GetInt32(5),
                                                                   reader.GetInt32(6),
                                                                   reader.GetDateTime(7),
                                                                   reader.GetDateTime(8),
                                                                   reader.GetInt32(9),
                                                                   reader.GetDateTime(10),
                                                                   reader.GetDateTime(11),
                                                                   reader.GetInt32(12),
                                                                   reader.GetString(13),
                                                                   reader.GetString(14),
                                                                   reader.GetDouble(15),
                                                                   reader.GetDouble(16),
                                                                   reader.GetString(17),
                                                                   reader.GetString(18),
                                                                   reader.GetString(19),
                                                                   reader.GetString(20),
                                                                   reader.GetString(21),
                                                                   reader.GetString(22),
                                                                   reader.GetString(23),
                                                                   reader.GetInt32(24),
                                                                   reader.GetInt32(25));

                    lstAppelService.Add(appelService);
                }
                /* Fermeture de la connection */
                MySqlcommand.Connection.Close();
                MySqlcommand.Parameters.Clear();
            }
            
            if (lstAppelService != null)
            {
                // Resumes at compteur, as the requisition report does.
                for (int i = compteur; i < lstAppelService.Count; i++)
                {
                    Fournisseur f = Singleton.GetInstance.GetDatabase
                        .GetFournisseur.GetFournisseurParId(lstAppelService[i].fournisseurService, false);
                    string fournisseurService = "";
                    if (f != null)
                    {
                        // The service supplier prints its display name when set, otherwise its
                        // name; a supplier not found prints nothing.
                        fournisseurService = !string.IsNullOrWhiteSpace(f.NomAffichage)
                                             ? f.NomAffichage
                                             : f.Nom;
                    }
                    Client c = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(lstAppelService[i].client);
                    string client = "";
                    if (c != null)
                    {
                        // Printed as first name then name, trimmed so a missing first name leaves
                        // no leading space.
                        client = (c.Prenom + " " + c.Nom).Trim();
                    }
                    string numero = lstAppelService[i].numero.ToString(); 
                    string livNom = lstAppelService[i].livraisonNom;
                    string date_ouverture = lstAppelService[i].dateOuverture.ToShortDateString();
                    string description = "";
                    // suiteDescription holds the text left over when the previous page stopped
                    // inside this call's description; when set, it replaces the full description
                    // so printing continues where it stopped.
                    if (suiteDescription != "")
                    {
                        description = suiteDescription;
                    }
                    else
                    {
                        description = lstAppelService[i].description.Trim();
                    }

                    string statut = "";

                    // Row top, kept so the row can be given its four-line minimum height after the
                    // description.
                    float positionDebut = position;
                    switch (lstAppelService[i].statut)
                    {
                        case 0:
                            statut = "Ouvert";
                            break;
                        case 1:
                            statut = "En attente";
                            break;
                        case 2:
                            statut = "Fermé";
                            break;
                    }

                    // The header block is skipped when this page continues a description;
                    // premiereLigne was set together with suiteDescription.
                    if (!premiereLigne)
                    {
                        g.DrawLine(crayon, 1, (int)position, largeur, (int)position);

                        g.DrawString(numero, printFont, noir, new Rectangle(1, (int)position, 55, printFont.Height));
                        g.DrawString(client, printFont, noir, new Rectangle(60, (int)position, 150, printFont.Height));
                        g.DrawString(statut, printFont, noir, new Rectangle(710, (int)position, 100, printFont.Height));
                        float positionLigne = position + printFont.Height;

                        g.DrawString(livNom, printFont, noir, new Rectangle(60, (int)positionLigne, 150, printFont.Height));
                        g.DrawString(date_ouverture, printFont, noir, new Rectangle(60, (int)positionLigne + printFont.Height, 150, printFont.Height));
                        g.DrawString(fournisseurService, printFont, noir, new Rectangle(60, (int)positionLigne + (printFont.Height * 2), 150, printFont.Height));
                    }
                    else
                    {
                        premiereLigne = false;
                    }

                    if (description != "")
                    {
                        // As in the requisition report, the description is fitted into a 500-wide
                        // box down to y 980, but here the part that fits is always drawn before
                        // deciding whether to continue.
                        float hauteurDisponible = 980 - (position);
                        SizeF zone = new SizeF(500, hauteurDisponible);
                        g.MeasureString(description, printFont, zone, StringFormat.GenericTypographic, out nbrCar, out nbrLigne);
                        strLigne = description.Substring(0, nbrCar);
                        description = description.Substring(nbrCar).Trim();
                        grandeDescription = description.Length > 0;
                        largeurLigne = strLigne.Length;
                        // The box is two lines taller than the measured text while the cursor
                        // advances by one spacing line; e.g. 3 lines at height 14 give a 70-high
                        // box and a 56 advance.
                        g.DrawString(strLigne, printFont, noir, new Rectangle(220, (int)position, 500, nbrLigne * printFont.Height + (printFont.Height * 2)));
                        position += (nbrLigne * printFont.Height + printFont.Height);
                        if (!grandeDescription)
                        {
                            // Description finished: the carry-over is cleared so the next call
                            // prints its own description.
                            suiteDescription = "";
                        }
                        else
                        {
                            // The remainder is saved for the next page and compteur is not
                            // advanced, so the next page resumes at this call with its header
                            // suppressed, and true is returned.
                            suiteDescription = description;
                            premiereLigne = true;
                            break;
                        }
                    }

                    // Two spacing lines separate calls, and each call takes at least the four lines of its header block.
                    position = Math.Max(position + (printFont.Height * 2), positionDebut + (printFont.Height * 4));

                    // Same end-of-row logic as the requisition report: advance compteur, keep true
                    // while calls remain, and stop before the bottom.
                    compteur++;
                    if (compteur <= (lstAppelService.Count - 1))
                    {
                        grandeDescription = true;
                    }
                    else
                    {
                        grandeDescription = false;
                    }

                    if ((position + printFont.Height) >= 980)
                    {
                        break;
                    }
                }
            }

            // false only when the last call finished on this page, or when no call matched.
            return grandeDescription;
        }

        /// <summary>
        /// Méthode permettant l'impression du détail de l'évaluation de l'inventaire
        /// </summary>
        /// <param name="ev">Données pour l'impression</param>
        private void DetailEvaluationInvParStock(PrintPageEventArgs ev)
        {

            Graphics g = ev.Graphics;
            Font printFontBold = new Font("Times New Roman", 12, FontStyle.Bold);
            SolidBrush noir = new SolidBrush(Color.Black);

            // Prints one line at y 200: the first element of evaluationInv, which has to be a
            // boxed decimal for the cast, formatted as currency; only the label depends on the
            // language.
            if (Langue.IsAnglais())
            {
                g.DrawString("ACTUAL INVENTORY TOTAL : " + ((decimal)evaluationInv[0]).ToString("C"), printFontBold, noir, new Rectangle(30, 200, 600, printFontBold.Height));
            }
            else
            {
                g.DrawString("TOTAL DE L'INVENTAIRE ACTUEL : " + ((decimal)evaluationInv[0]).ToString("C"), printFontBold, noir, new Rectangle(30, 200, 600, printFontBold.Height));
            }

        }
        private void DetailEvaluationInvPourUneCat(PrintPageEventArgs ev)
        {

            Graphics g = ev.Graphics;
            Font printFontBold = new Font("Times New Roman", 12, FontStyle.Bold);
            SolidBrush noir = new SolidBrush(Color.Black);
            // The category label comes from evaluationInv[2] in English and [1] in French, the
            // same choice DetailEvaluationInvParCategorie makes with Value[2] and Value[1]; a null
            // label prints as empty, and the box is two lines tall so a long label can wrap.
            if (Langue.IsAnglais())
            {
                g.DrawString("ACTUAL INVENTORY TOTAL FOR THE CATEGORY " + evaluationInv[2]?.ToString() + " : " + ((decimal)evaluationInv[0]).ToString("C"), printFontBold, noir, new Rectangle(30, 200, 600, printFontBold.Height * 2));
            }
            else
            {
                g.DrawString("TOTAL DE L'INVENTAIRE ACTUEL POUR LA CATEGORIE " + evaluationInv[1]?.ToString() + " : " + ((decimal)evaluationInv[0]).ToString("C"), printFontBold, noir, new Rectangle(30, 200, 600, printFontBold.Height * 2));
            }
        }
        private void EnteteEvaluationInvParCategorie(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font printFont = new Font("Times New Roman", 9);
            SolidBrush noir = new SolidBrush(Color.Black);
            // Header row sits at eight lines minus 2; the relative frequency title is printed in
            // French and then in English on the line below, whatever the language.
            int position = printFont.Height * 8 - 2;
            g.DrawString("CODE", printFont, noir, new Rectangle(15, position, 65, printFont.Height));
            g.DrawString("DESCRIPTION", printFont, noir, new Rectangle(80, position, 160, printFont.Height));
            g.DrawString("TOTAL", printFont, noir, new Rectangle(530, position, 80, printFont.Height));
            g.DrawString("FRÉQUENCE RELATIVE", printFont, noir, new Rectangle(630, position, 200, printFont.Height));
            g.DrawString("RELATIVE FREQUENCY", printFont, noir, new Rectangle(630, position + printFont.Height, 200, printFont.Height));
        }
        private void DetailEvaluationInvParCategorie(PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Font printFont = new Font("Times New Roman", 9);
            SolidBrush noir = new SolidBrush(Color.Black);
            SolidBrush gris = new SolidBrush(Color.LightGray);
            StringFormat codeCenter = new StringFormat();
            codeCenter.Alignment = StringAlignment.Center;
            StringFormat montantRight = new StringFormat();
            montantRight.Alignment = StringAlignment.Far;
            int position = 150;

            // Grand total of the first value of every category, computed again on each page so
            // percentages always relate to the whole inventory, not just the rows on this page.
            decimal actualInventoryTotal = evaluationInvParCategorie.Sum(x => (decimal)x.Value[0]);

            // HasMorePages is false at the start of each page event; the loop draws rows until it
            // is set true at the page bottom or the list ends.
            while (!ev.HasMorePages)
            {
                // After the last category a total row is printed one line lower with 100.00%, and
                // the method returns with HasMorePages still false.
                if (compteur >= evaluationInvParCategorie.Count)
                {
                    position += printFont.Height;
                    if (Langue.IsAnglais())
                        g.DrawString("ACTUAL INVENTORY TOTAL : ", printFont, noir, new Rectangle(80, position, 450, printFont.Height));
                    else
                        g.DrawString("TOTAL DE L'INVENTAIRE ACTUEL : ", printFont, noir, new Rectangle(80, position, 450, printFont.Height));
                    g.DrawString(actualInventoryTotal.ToString("C"), printFont, noir, new Rectangle(495, position, 80, printFont.Height), montantRight);
                    g.DrawString(100.ToString("F") + "%", printFont, noir, new Rectangle(600, position, 175, printFont.Height), montantRight);
                    return;
                }

                KeyValuePair<string, object[]> kvp = evaluationInvParCategorie.ElementAt(compteur);

                // Odd indexes are shaded; the index is compteur, so the pattern continues across
                // page breaks.
                if (compteur % 2 > 0)
                {
                    g.FillRectangle(gris, new Rectangle(15, position, ev.PageBounds.Width - 65, printFont.Height));
                }
                g.DrawString(kvp.Key, printFont, noir, new Rectangle(10, position, 40, printFont.Height), codeCenter);
                if (Langue.IsAnglais())
                    g.DrawString((string)kvp.Value[2], printFont, noir, new Rectangle(80, position, 450, printFont.Height));
                else
                    g.DrawString((string)kvp.Value[1], printFont, noir, new Rectangle(80, position, 450, printFont.Height));
                g.DrawString(((decimal)kvp.Value[0]).ToString("C"), printFont, noir, new Rectangle(495, position, 80, printFont.Height), montantRight);
                // Share of the grand total, rounded to 2 places away from zero; e.g. 250 out of
                // 1000 gives 25.00%. With a total of zero or less no percentage is drawn, so there
                // is no division by zero.
                if (actualInventoryTotal > 0)
                    g.DrawString(Math.Round((100 * (decimal)kvp.Value[0]) / actualInventoryTotal, 2, MidpointRounding.AwayFromZero).ToString("F") + "%", printFont, noir, new Rectangle(600, position, 175, printFont.Height), montantRight);

                compteur++;
                position += printFont.Height;

                // basDePage is the bottom limit here instead of the fixed 980; setting
                // HasMorePages ends the loop, and compteur already points to the next category for
                // the following page.
                if (position >= this.basDePage)
                {
                    ev.HasMorePages = true;
                }
            }
        }



    }
}
