/*
 * Represents one supplier order line that still has quantity to receive, and loads such lines from
 * MySQL. GetLstEnCommande builds a query on the static shared connection and appends filter
 * clauses only for the arguments that are set. It then either writes the result to a file chosen
 * in a save dialog, or reads each row into a new object. The computed properties turn the stored
 * quantities into French or English display text, into box and pallet counts through
 * ContenantTotal and BoiteParPalette, and into weights through Poid and MesurePoid. Parameters
 * accumulate on the shared command until ViderParametres runs, so calls must not interleave.
 */
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.Produit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.BO
{
    public class EnCommande
    {
        /// <summary>
        /// All instances and calls share this connection and its command, so its parameter list and
        /// CommandText carry state between calls until they are cleared.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        public int IdCommande { get; set; }
        public string Numero { get; set; }
        public int ModeLivraison;
        /// <summary>
        /// Filled by casting the est_backorder column, so a stored value outside the enum gives an
        /// empty status text.
        /// </summary>
        public RENSATIX.Entites.DetailCommande.Type Statut;
        public string Description { get; set; }
        public string DescriptionAn { get; set; }
        /// <summary>
        /// Chooses the English or French description from the interface language at the moment of
        /// reading, not at load time.
        /// </summary>
        public string DescriptionProduit
        {
            get
            {
                return Langue.IsAnglais() ? DescriptionAn : Description;
            }
        }
        public string DescriptionProduitToLower
        {
            get
            {
                return Methodes.ToLowerFirstLetterCapitalize(Langue.IsAnglais() ? DescriptionAn : Description);
            }
        }
        public string Fournisseur { get; set; }
        public string GetFournisseurToLower
        {
            get
            {
                return Methodes.ToLowerFirstLetterCapitalize(Fournisseur);
            }
        }
        public string ReferenceFourn { get; set; }
        public string PrevuLe { get; set; }
        public DateTime DtpPrevueLe { get; set; }
        public double Commande { get; set; }
        public double Recu { get; set; }
        public double ARecevoir { get; set; }
        public string UM { get; set; }
        public double Cout { get; set; }
        public string DateDeCommande { get; set; }
        public string CodeProd { get; set; }
        public int Stock { get; set; }
        public decimal Poid { get; set; }
        public MesurePoid MesurePoid { get; set; }
        public string Client { get; set; }
        public string GetClientToLower
        {
            get
            {
                return Methodes.ToLowerFirstLetterCapitalize(Client);
            }
        }
        /// <summary>
        /// Produces the same text as StatutToString. "Backorder" is identical in both languages,
        /// and an unknown status gives an empty string.
        /// </summary>
        public string GetStatutToString
        {
            get
            {
                switch (Statut)
                {
                    case RENSATIX.Entites.DetailCommande.Type.avisera:
                        return Langue.IsAnglais() ? "Will advise" : "Avisera";

                    case RENSATIX.Entites.DetailCommande.Type.backorder:
                        return "Backorder";

                    case RENSATIX.Entites.DetailCommande.Type.commande:
                        return Langue.IsAnglais() ? "Ordered" : "Commandé";

                    case RENSATIX.Entites.DetailCommande.Type.reserveChezFourn:
                        return Langue.IsAnglais() ? "Reserved at supplier's place" : "Réservé chez le fournisseur";

                    default:
                        return string.Empty;

                }
            }
        }
        /// <summary>
        /// Searches the global delivery-mode list on every read; an id with no match, such as 0,
        /// gives an empty string.
        /// </summary>
        public string GetModeLivraisonToString
        {
            get
            {
                ModeLivraison mode = Entites.Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == ModeLivraison);
                if (mode != null)
                    return Langue.IsAnglais() ? mode.Anglais : mode.Francais;
                else
                    return string.Empty;
            }
        }
        public string GetModeLivraisonToLower
        {
            get
            {
                ModeLivraison mode = Entites.Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == ModeLivraison);
                if (mode != null)
                    return Methodes.ToLowerFirstLetterCapitalize(Langue.IsAnglais() ? mode.Anglais : mode.Francais);
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// A ContenantTotal of zero or one means the item is not counted in boxes, and the zero
        /// check also prevents division by zero. For example, ContenantTotal 12 with Commande 30,
        /// Recu 12 and ARecevoir 18 gives 2.5, 1 and 1.5, shown as "2.50 / 1 / 1.50 box" in an
        /// English culture.
        /// </summary>
        public string GetQteEnBoite
        {
            get
            {
                if (ContenantTotal == decimal.Zero || ContenantTotal == decimal.One)
                    return string.Empty;
                else
                {
                    // Rounding is to two places, away from zero, so a midpoint such as 0.125
                    // becomes 0.13.
                    decimal commande = Math.Round(Convert.ToDecimal(Commande) / ContenantTotal, 2, MidpointRounding.AwayFromZero);
                    decimal recu = Math.Round(Convert.ToDecimal(Recu) / ContenantTotal, 2, MidpointRounding.AwayFromZero);
                    decimal aRecevoir = Math.Round(Convert.ToDecimal(ARecevoir) / ContenantTotal, 2, MidpointRounding.AwayFromZero);

                    string mention = DecimalToStringEnCommande(commande) + " / " + DecimalToStringEnCommande(recu) + " / " + DecimalToStringEnCommande(aRecevoir);

                    if (Langue.IsAnglais())
                        return mention + " box";
                    
                    return mention + " bte";
                }
            }
        }
        /// <summary>
        /// Returns null under the same zero-or-one rule as GetQteEnBoite, so bound columns stay
        /// blank for items not counted in boxes.
        /// </summary>
        public decimal? GetQteCommanderEnBoite
        {
            get
            {
                if (ContenantTotal == decimal.Zero || ContenantTotal == decimal.One)
                    return null;
                else
                {
                    return Math.Round(Convert.ToDecimal(Commande) / ContenantTotal, 2, MidpointRounding.AwayFromZero);                    
                }
            }
        }
        public decimal? GetQteRecuEnBoite
        {
            get
            {
                if (ContenantTotal == decimal.Zero || ContenantTotal == decimal.One)
                    return null;
                else
                {
                    return Math.Round(Convert.ToDecimal(Recu) / ContenantTotal, 2, MidpointRounding.AwayFromZero);
                }
            }
        }
        /// <summary>
        /// Gives the box label only when ContenantTotal is above one.
        /// </summary>
        public string ImprimerMentionBte
        {
            get
            {
                return ContenantTotal > decimal.One ? (Langue.IsAnglais() ? "Box" : "Bte") : string.Empty;
            }
        }
        /// <summary>
        /// Keeps the part before the first dash, so "1234-2" gives 1234. A remainder that is not
        /// numeric makes Convert.ToInt32 throw, and a null Numero also throws.
        /// </summary>
        public int GetIntNumero
        {
            get
            {
                return Convert.ToInt32(Numero.Contains('-') ? Numero.Remove(Numero.IndexOf('-')) : Numero);
            }
        }
        public decimal ContenantTotal { get; set; }
        public decimal BoiteParPalette { get; set; }
        public ControleDeLaQuantite ControleDeLaQuantiteVendue { get; set; }
        public string AdresseFournisseur { get; set; }
        public bool Selectionner { get; set; }
        public EnCommande() { }

        /// <summary>
        /// Filters: prodStock is a product or stock number, an idFourn or modeLiv of 0 means any, a
        /// default DateTime for du or au means no bound, and a statut of -1 means any status. With
        /// tableur set, the rows go to a file and the method returns null.
        /// </summary>
        public static List<EnCommande> GetLstEnCommande(string prodStock, int idFourn, DateTime du, DateTime au, bool tableur, string sortie, int statut, int modeLiv)
        {
            // When prodStock is not numeric, stck stays 0 and the text is later matched as a
            // product number. A null string converts to 0 without throwing.
            int stck = 0;
            try
            {
                stck = Convert.ToInt32(prodStock);
            }
            catch (FormatException)
            {

            }
            catch (OverflowException)
            {

            }
            // All seven parameters are added on every call, whether or not the clause that uses
            // them is appended below.
            connexion.Commande.Parameters.Add("@Prod", MySqlDbType.VarChar).Value = prodStock;
            connexion.Commande.Parameters.Add("@stck", MySqlDbType.Int32).Value = stck;
            connexion.Commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
            connexion.Commande.Parameters.Add("@du", MySqlDbType.Date).Value = du;
            connexion.Commande.Parameters.Add("@au", MySqlDbType.Date).Value = au;
            connexion.Commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = statut;
            connexion.Commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = modeLiv;
            // The base query keeps only lines where the ordered quantity exceeds the received
            // quantity and final reception is not set. The reader below reads by position, so the
            // column order here must match it.
            connexion.Commande.CommandText = "select c.nocommande as 'NoCommande', p.numero, p.descriptionfr, p.descriptionan, f.nom, " +
                                        "c.referencefournisseur, dtl.datelivraisonprevue, dtl.qtecommande, dtl.qterecu, um.codefr, " +
                                        "c.date, stck.numero, dtl.mode_livraison, dtl.est_backorder, c.id, dtl.cout " +
                                        "from detail_commande as dtl " +
                                        "join commande as c on c.id = dtl.idcommande " +
                                        "join produit as p on p.id = dtl.idproduit " +
                                        "join stock as stck on stck.id = dtl.idstock " +
                                        "join unite_vente as um on um.id = p.unitemesureproduit " +
                                        "join fournisseur as f on f.numero = c.fournisseur " +
                                        "where dtl.qtecommande - dtl.QteRecu > 0 and dtl.receptionfinale = 0 ";
            // Text that is not numeric, or that parses to zero or less such as "-5", is matched
            // exactly against the product number.
            if (!string.IsNullOrWhiteSpace(prodStock) && stck <= 0)
                connexion.Commande.CommandText += "and p.numero = @Prod ";
            // A positive number such as "1234" matches either a stock number or a product number.
            if (stck > 0)
                connexion.Commande.CommandText += "and (stck.numero = @stck or p.numero = @stck) ";
            if (idFourn > 0)
                connexion.Commande.CommandText += "and f.idfournisseur = @idFourn ";
            // 0001-01-01, the default DateTime, means the caller set no lower bound; the same
            // applies to the upper bound below.
            if (du.Date != new DateTime(1, 1, 1))
                connexion.Commande.CommandText += "and date(dtl.datelivraisonprevue) >= date(@du) ";
            if (au.Date != new DateTime(1, 1, 1))
                connexion.Commande.CommandText += "and date(dtl.datelivraisonprevue) <= date(@au) ";
            if (statut > -1)
                connexion.Commande.CommandText += "and dtl.est_backorder = @statut ";
            if (modeLiv > 0)
                connexion.Commande.CommandText += "and dtl.mode_livraison = @mode ";
            connexion.Commande.CommandText += "order by c.nocommande";
            // In spreadsheet mode the query ends with MySQL's INTO OUTFILE, which writes the file
            // on the database server host rather than through the reader.
            if (tableur)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "xml files (*.xml)|*.xml";
                // If the dialog is cancelled, the parameters are cleared and the connection is
                // closed before returning, so the next call starts clean.
                if (sfd.ShowDialog().Equals(DialogResult.Cancel) == true)
                {
                    connexion.ViderParametres();
                    connexion.Fermer();
                    return null;
                }
                // Backslashes in the chosen path become "//" and single quotes are doubled, so the
                // path can sit inside the quoted SQL literal.
                connexion.Commande.CommandText += " into outfile '" + sfd.FileName.Replace("\\", "//").Replace("'", "''") + "' FIELDS TERMINATED BY ',' OPTIONALLY " +
                                           "ENCLOSED BY '\"' LINES TERMINATED BY '\n';";
                connexion.ExecuteReader();
                connexion.Fermer();
                connexion.ViderParametres();
                return null;
            }
            connexion.Commande.CommandText += ";";
            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();
            List<EnCommande> lst = new List<EnCommande>();
            // Reads each row by column position in select order: order number, product number,
            // both descriptions, supplier, reference, planned date, ordered, received, unit, order
            // date, stock, mode, status, order id and cost.
            while (dr.Read())
            {
                EnCommande commande = new EnCommande();
                commande.Numero = dr.GetString(0);
                commande.CodeProd = dr.GetString(1);
                commande.Description = dr.GetString(2);
                commande.DescriptionAn = dr.GetString(3);
                commande.Fournisseur = dr.GetString(4);
                commande.ReferenceFourn = dr.GetString(5);
                // A zero date means no planned date and gives empty text; otherwise the date is
                // formatted as a short date in the current culture.
                DateTime d = dr.GetDateTime(6);
                if (d == new DateTime(1, 1, 1))
                    commande.PrevuLe = string.Empty;
                else
                    commande.PrevuLe = d.ToShortDateString();
                commande.Commande = dr.GetDouble(7);
                commande.Recu = dr.GetDouble(8);
                // The four-place rounding removes double error, so 10.3 - 10.1, which is
                // 0.20000000000000107, is stored as 0.2.
                commande.ARecevoir = Math.Round(commande.Commande - commande.Recu, 4, MidpointRounding.AwayFromZero);
                commande.UM = dr.GetString(9);
                DateTime di = dr.GetDateTime(10);
                if (di == new DateTime(1, 1, 1))
                    commande.DateDeCommande = string.Empty;
                else
                    commande.DateDeCommande = di.ToShortDateString();
                commande.Stock = dr.GetInt32(11);
                commande.ModeLivraison = dr.GetInt32(12);
                commande.Statut = (RENSATIX.Entites.DetailCommande.Type)dr.GetInt16(13);
                commande.IdCommande = dr.GetInt32(14);
                commande.Cout = dr.GetDouble(15);
                lst.Add(commande);
            }
            // Closing and clearing the parameters here lets the next call on the shared connection
            // add its parameters again without duplicates.
            connexion.Fermer();
            connexion.ViderParametres();
            return lst;
        }
        /// <summary>
        /// The method form of GetStatutToString, with the same texts and the same empty result for
        /// unknown values.
        /// </summary>
        public string StatutToString()
        {
            switch (Statut)
            {
                case Entites.DetailCommande.Type.avisera:
                    return Langue.IsAnglais() ? "Will advise" : "Avisera";

                case Entites.DetailCommande.Type.backorder:
                    return "Backorder";

                case Entites.DetailCommande.Type.commande:
                    return Langue.IsAnglais() ? "Ordered" : "Commandé";

                case Entites.DetailCommande.Type.reserveChezFourn:
                    return Langue.IsAnglais() ? "Reserved at supplier's place" : "Réservé chez le fournisseur";

                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Unlike ARecevoir, this difference is computed in decimal and is not rounded.
        /// </summary>
        public decimal GetQuantiteARecevoir
        {
            get
            {
                return Convert.ToDecimal(Commande) - Convert.ToDecimal(Recu);
            }
        }
        /// <summary>
        /// Counts whole boxes first, then pallets. With ContenantTotal 12, BoiteParPalette 40 and
        /// Commande 600, there are 50 boxes and 1.25 pallets, giving 1 pallet plus the remaining 10
        /// boxes. 960 gives exactly "2 Pallets", and 24 boxes give "24 Boxes". With no
        /// BoiteParPalette, nbrePal stays 0 and only boxes are shown.
        /// </summary>
        public string GetInfoBoitePalette
        {
            get
            {
                string infoBoitePalette = string.Empty;
                if (BoiteParPalette > decimal.Zero || ContenantTotal > decimal.Zero)
                {
                    int nbreBte = 0;
                    decimal nbrePal = decimal.Zero;
                    if (ContenantTotal != decimal.Zero)
                        nbreBte = (int)(Convert.ToDecimal(Commande) / ContenantTotal);
                    if (BoiteParPalette != decimal.Zero)
                        nbrePal = Convert.ToDecimal(nbreBte) / BoiteParPalette;

                    if (nbrePal > decimal.Zero && nbrePal % 1 == 0)
                        infoBoitePalette = nbrePal + (Langue.IsAnglais() ? " Pallets" : " Palettes");
                    else if (nbrePal >= 1)
                    {
                        infoBoitePalette = Math.Truncate(nbrePal) + (Langue.IsAnglais() ? " Pallets" : " Palettes");
                        infoBoitePalette += " + " + Methodes.DecimalToString((Convert.ToDecimal(nbreBte) - (Math.Truncate(nbrePal) * BoiteParPalette))) + (Langue.IsAnglais() ? " Boxes" : " Boîtes");
                    }
                    else if (nbreBte > 0)
                    {
                        infoBoitePalette = nbreBte + (Langue.IsAnglais() ? " Boxes" : " Boîtes");
                    }
                }
                return infoBoitePalette;
            }
        }
        /// <summary>
        /// The total weight is Commande times the unit weight, converted from MesurePoid to
        /// kilograms; a unit weight that is not positive gives zero.
        /// </summary>
        public decimal GetKG
        {
            get
            {
                if (Poid > decimal.Zero)
                    return Methodes.PoidToKilogram(Convert.ToDecimal(Commande) * Poid, MesurePoid);

                else return decimal.Zero;
            }
        }
        public decimal GetLB
        {
            get
            {
                if (Poid > decimal.Zero)
                    return Methodes.PoidToPound(Convert.ToDecimal(Commande) * Poid, MesurePoid);

                else return decimal.Zero;
            }
        }
        /// <summary>
        /// Counts only full pallets, truncating twice: 600 units at 12 per box give 50 boxes, and
        /// 50 / 40 gives 1 pallet.
        /// </summary>
        public int GetNbrePalette
        {
            get
            {
                if (BoiteParPalette > decimal.Zero && ContenantTotal > decimal.Zero)
                {
                    int nbreBte = (int)(Convert.ToDecimal(Commande) / ContenantTotal);
                    int nbrePalet = (int)(nbreBte / BoiteParPalette);

                    return nbrePalet;
                }
                return 0;
            }
        }
        public int GetNbreBoite
        {
            get
            {
                if (ContenantTotal > decimal.Zero)
                {
                    int nbreBte = (int)(Convert.ToDecimal(Commande) / ContenantTotal);

                    return nbreBte;
                }
                return 0;
            }
        }
        /// <summary>
        /// Isolates the fractional part and prints N0 only when it prints as the single character
        /// "0" (scale zero, e.g. 2 gives "2"). Any other result, such as 2.5, prints as N2
        /// ("2.50"), and so does 2.00, whose difference keeps its scale and prints "0.00". The
        /// minus sign is removed so that negative values follow the same rule.
        /// </summary>
        public static string DecimalToStringEnCommande(decimal valeur)
        {
            decimal test = valeur - Math.Truncate(valeur);
            string s = test.ToString().Replace("-", "");
            if (s.Length == 2 && s[0] == '0' && s[1] == '0')
                return valeur.ToString("N0");
            else if (s.Length == 1 && s[0] == '0')
                return valeur.ToString("N0");
            else
                return valeur.ToString("N2");
        }

        /// <summary>
        /// These mobile display strings are not set or read by the shown code.
        /// </summary>
        public string ModeLivraisonMobile { get; set; }
        public string StatutMobile { get; set; }
        public string ArecevoirMobile { get; set; }
        public string DateReceptionMobile { get; set; }
    }
}
