/*
 * Reads purchase-order report rows and client payment totals from MySQL using the command object
 * exposed by Connexion. The RapportCommande methods start from a fixed SELECT over order detail
 * lines that still have quantity to receive, append an "and ..." clause only for each filter
 * argument that is set, and map each row by column position into EnCommande or CommandeFournisseur
 * objects. The PaiementClient methods sum payment amounts or list payments for migration, and the
 * totals return 0 when nothing matches. Every method opens its own Connexion in a using block,
 * adds parameters, opens the connection, reads, then closes it and clears the parameters before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySqlConnector;
using System.Windows.Forms;
using RENSATIX.BO;
using RENSATIX.Entites;
using Dapper;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportCommande
        {
            /// <summary>
            /// Returns open order lines for a report, narrowed by whichever filters are set. A
            /// positive idProduit filters by product id and skips the text lookup. Otherwise a
            /// numeric prodStock matches either the stock number or the product number, and a
            /// non-numeric one matches the product number exactly. A date equal to 0001-01-01 means
            /// no bound, a statut of -1 means any status, and modeLiv, idFourn, idSucc and idStck
            /// are ignored at 0 or below.
            /// </summary>
            public List<EnCommande> GetLstEnCommande(int idProduit, string prodStock, int idFourn, DateTime du, DateTime au, int statut, int modeLiv, int idSucc, int idStck, bool affResChezFourn)
            {
                // nCodeProd stays 0 when idProduit is positive or prodStock does not parse, and 0
                // disables the numeric clause. For example, "1234" gives 1234 and the clause on
                // stock or product number. "AB-12" throws FormatException, stays 0 and uses the
                // exact text match. "-5" parses to -5, which is not positive, so the text match is
                // used.
                int nCodeProd = 0;
                if (idProduit <= 0)
                {
                    try
                    {
                        // Convert string to number.  
                        nCodeProd = Convert.ToInt32(prodStock);
                    }
                    catch (FormatException)
                    {
                    }
                    catch (OverflowException)
                    {
                    }
                }

                // Several parameters are added on every call, but only the clauses appended below
                // refer to them. The clauses are chosen by the same conditions that are used here.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    if (idProduit > 0) cmd.Parameters.Add("@idProd", DbType.Int32).Value = idProduit;
                    if (idSucc > 0) cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@Prod", MySqlDbType.String).Value = prodStock;
                    cmd.Parameters.Add("@stck", MySqlDbType.Int32).Value = nCodeProd;
                    cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                    cmd.Parameters.Add("@du", MySqlDbType.DateTime).Value = du;
                    cmd.Parameters.Add("@au", MySqlDbType.DateTime).Value = au;
                    cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = statut;
                    cmd.Parameters.Add("@mode", MySqlDbType.Int32).Value = modeLiv;
                    if (idStck > 0) cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    // The reader below reads columns by position, so the order of this select list
                    // must match the ordinals used in the loop. Each description column takes the
                    // line's own description when it is present, so both language columns get the
                    // same text in that case. Transaction and client are left-joined, so an order
                    // without a client still appears. Its client column is then the concat branch,
                    // a string of blanks, because a NULL type_client fails the test. The phone
                    // comes from the first row that limit 1 returns, or '' when there is none.
                    cmd.CommandText = "select c.nocommande as 'NoCommande', p.numero, IFNULL(dtl.description, p.descriptionfr), IFNULL(dtl.description, p.descriptionan), f.nom, c.referencefournisseur, dtl.datelivraisonprevue, dtl.qtecommande, dtl.qterecu, um.codefr, c.date, stck.numero, dtl.mode_livraison, dtl.est_backorder, if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ' '), ' ', ifnull(cli.nom, ''))), dtl.idcommande, dtl.cout, stck.contenant_total, stck.boite_par_palette, p.boite_complete, f.adresse, f.ville, ifnull((select t.numero from fournisseur_s_telephone as t where t.idfournisseur = f.idfournisseur limit 1),''), p.poid, p.um_poid " +
                                    "from detail_commande as dtl join commande as c on c.id = dtl.idcommande join produit as p on p.id = dtl.idproduit join stock as stck on stck.id = dtl.idstock join unite_vente as um on um.id = p.unitemesureproduit join fournisseur_s as f on f.numero = c.fournisseur left join transactions as t on t.reference = c.referencerensatix left join client_s as cli on cli.idclient = t.idclient " +
                                    "where dtl.qtecommande - dtl.QteRecu > 0 and dtl.receptionfinale = 0 ";
                    // Lines whose est_backorder is 3 are excluded unless the caller asks to show
                    // them.
                    if (!affResChezFourn) cmd.CommandText += "and dtl.est_backorder <> 3 ";
                    if (idProduit > 0) cmd.CommandText += "and dtl.idproduit = @idProd ";
                    if (idStck > 0) cmd.CommandText += "and dtl.idstock = @idStck ";
                    if (idSucc > 0) cmd.CommandText += "and dtl.idsuccursale = @idSucc ";
                    // The text match is used only when prodStock is not blank and did not parse to
                    // a positive number, so the two product clauses never apply together.
                    if (!string.IsNullOrWhiteSpace(prodStock) && nCodeProd <= 0) cmd.CommandText += "and p.numero = @Prod ";
                    if (nCodeProd > 0) cmd.CommandText += "and (stck.numero = @stck or p.numero = @stck) ";
                    if (idFourn > 0) cmd.CommandText += "and f.idfournisseur = @idFourn ";
                    // Because .Date is used, any time of day on 0001-01-01 still counts as no
                    // bound. The SQL compares date() on both sides, so the upper bound includes
                    // the whole last day.
                    if (du.Date != new DateTime(1, 1, 1)) cmd.CommandText += "and date(dtl.datelivraisonprevue) >= date(@du) ";
                    if (au.Date != new DateTime(1, 1, 1)) cmd.CommandText += "and date(dtl.datelivraisonprevue) <= date(@au) ";
                    if (statut > -1) cmd.CommandText += "and dtl.est_backorder = @statut ";
                    if (modeLiv > 0) cmd.CommandText += "and dtl.mode_livraison = @mode ";
                    // Every appended fragment ends with a space, which keeps the concatenated
                    // clauses apart. Results come out sorted by supplier name.
                    cmd.CommandText += "order by f.nom;";
                    cmd.Connection.Open();
                    MySqlDataReader rd = cmd.ExecuteReader();
                    List<EnCommande> lst = new List<EnCommande>();
                    while (rd.Read())
                    {
                        EnCommande en = new EnCommande();
                        en.Numero = rd.GetString(0);
                        en.CodeProd = rd.GetString(1);
                        en.Description = rd.GetString(2);
                        en.DescriptionAn = rd.GetString(3);
                        en.Fournisseur = rd.GetString(4);
                        en.ReferenceFourn = rd.GetString(5);
                        // Column 6 is kept as a DateTime for sorting. The 0001-01-01 placeholder
                        // becomes an empty display string, and other dates are formatted with the
                        // current culture's short date.
                        en.DtpPrevueLe = rd.GetDateTime(6);
                        if (en.DtpPrevueLe == new DateTime(1, 1, 1))
                            en.PrevuLe = string.Empty;
                        else
                            en.PrevuLe = en.DtpPrevueLe.ToShortDateString();
                        en.Commande = rd.GetDouble(7);
                        en.Recu = rd.GetDouble(8);
                        // Rounding to 4 places removes binary noise from the double subtraction.
                        // For example, 10.0 minus 9.7 gives 0.30000000000000071, which rounds to
                        // 0.3.
                        en.ARecevoir = Math.Round(en.Commande - en.Recu, 4, MidpointRounding.AwayFromZero);
                        en.UM = rd.GetString(9);
                        DateTime dtp = rd.GetDateTime(10);
                        if (dtp == new DateTime(1, 1, 1))
                            en.DateDeCommande = string.Empty;
                        else
                            en.DateDeCommande = dtp.ToShortDateString();
                        en.Stock = rd.GetInt32(11);
                        en.ModeLivraison = rd.GetInt32(12);
                        // The stored short is cast straight to the enum, so a value with no
                        // matching member is kept as a bare number.
                        en.Statut = (DetailCommande.Type)rd.GetInt16(13);
                        en.Client = rd.GetString(14);
                        en.IdCommande = rd.GetInt32(15);
                        en.Cout = rd.GetDouble(16);
                        en.ContenantTotal = rd.GetDecimal(17);
                        // Boxes per pallet may be NULL. In that case the property keeps whatever
                        // the EnCommande constructor gave it.
                        if (!rd.IsDBNull(18))
                            en.BoiteParPalette = rd.GetDecimal(18);
                        en.ControleDeLaQuantiteVendue = (Entites.Produit.ControleDeLaQuantite)rd.GetInt16(19);
                        // The result is "street, city", a line break, then the phone. When there
                        // is no phone, the text ends with the line break.
                        en.AdresseFournisseur = Methodes.ToLowerFirstLetterCapitalize(rd.GetString(20)) + ", " + Methodes.ToLowerFirstLetterCapitalize(rd.GetString(21)) + Environment.NewLine + rd.GetString(22);
                        // Weight and its unit are both nullable and are read independently, so one
                        // can be set without the other.
                        if (!rd.IsDBNull(23))
                            en.Poid = rd.GetDecimal(23);
                        if (!rd.IsDBNull(24))
                            en.MesurePoid = (Entites.Produit.MesurePoid)rd.GetInt16(24);
                        lst.Add(en);
                    }
                    // The connection is closed and the parameters are removed from the Connexion's
                    // command before the list is returned.
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Mobile variant of GetLstEnCommande. It has no product-id filter, so prodStock is
            /// always parsed, and it connects with the given database and address. It does not read
            /// cost, packaging or supplier address. Instead it fills the preformatted mobile
            /// display fields and chooses the delivery mode label in French or English.
            /// </summary>
            public List<EnCommande> GetLstEnCommandeMobile(string prodStock, int idFourn, DateTime du, DateTime au, int statut, int modeLiv, int idSucc, int idStck, bool affResChezFourn, bool isAnglais, string database = null, string address = null)
            {
                int nCodeProd = 0;
                try
                {
                    // Convert string to number.  
                    nCodeProd = Convert.ToInt32(prodStock);
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }

                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    if (idSucc > 0) cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    cmd.Parameters.Add("@Prod", MySqlDbType.String).Value = prodStock;
                    cmd.Parameters.Add("@stck", MySqlDbType.Int32).Value = nCodeProd;
                    cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                    cmd.Parameters.Add("@du", MySqlDbType.DateTime).Value = du;
                    cmd.Parameters.Add("@au", MySqlDbType.DateTime).Value = au;
                    cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = statut;
                    cmd.Parameters.Add("@mode", MySqlDbType.Int32).Value = modeLiv;
                    if (idStck > 0) cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    // The delivery mode label is left-joined and wrapped in ifnull, so a line
                    // whose mode has no mode_livraison row still appears with an empty label in
                    // columns 16 and 17.
                    cmd.CommandText = "select c.nocommande as 'NoCommande', p.numero, IFNULL(dtl.description, p.descriptionfr), IFNULL(dtl.description, p.descriptionan), f.nom, c.referencefournisseur, dtl.datelivraisonprevue, dtl.qtecommande, dtl.qterecu, um.codefr, c.date, stck.numero, dtl.mode_livraison, dtl.est_backorder, if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ' '), ' ', ifnull(cli.nom, ''))), dtl.idcommande, ifnull(ml.francais,''), ifnull(ml.anglais,'') " +
                                    "from detail_commande as dtl join commande as c on c.id = dtl.idcommande join produit as p on p.id = dtl.idproduit join stock as stck on stck.id = dtl.idstock join unite_vente as um on um.id = p.unitemesureproduit join fournisseur_s as f on f.numero = c.fournisseur left join transactions as t on t.reference = c.referencerensatix left join client_s as cli on cli.idclient = t.idclient left join mode_livraison as ml on ml.idmode_livraison = dtl.mode_livraison " +
                                    "where dtl.qtecommande - dtl.QteRecu > 0 and dtl.receptionfinale = 0 ";
                    if (!affResChezFourn) cmd.CommandText += "and dtl.est_backorder <> 3 ";
                    if (idStck > 0) cmd.CommandText += "and dtl.idstock = @idStck ";
                    if (idSucc > 0) cmd.CommandText += "and dtl.idsuccursale = @idSucc ";
                    if (!string.IsNullOrWhiteSpace(prodStock) && nCodeProd <= 0) cmd.CommandText += "and p.numero = @Prod ";
                    if (nCodeProd > 0) cmd.CommandText += "and (stck.numero = @stck or p.numero = @stck) ";
                    if (idFourn > 0) cmd.CommandText += "and f.idfournisseur = @idFourn ";
                    if (du.Date != new DateTime(1, 1, 1)) cmd.CommandText += "and date(dtl.datelivraisonprevue) >= date(@du) ";
                    if (au.Date != new DateTime(1, 1, 1)) cmd.CommandText += "and date(dtl.datelivraisonprevue) <= date(@au) ";
                    if (statut > -1) cmd.CommandText += "and dtl.est_backorder = @statut ";
                    if (modeLiv > 0) cmd.CommandText += "and dtl.mode_livraison = @mode ";
                    cmd.CommandText += "order by f.nom;";
                    cmd.Connection.Open();
                    MySqlDataReader rd = cmd.ExecuteReader();
                    List<EnCommande> lst = new List<EnCommande>();
                    while (rd.Read())
                    {
                        EnCommande en = new EnCommande();
                        en.Numero = rd.GetString(0);
                        en.CodeProd = rd.GetString(1);
                        en.Description = rd.GetString(2);
                        en.DescriptionAn = rd.GetString(3);
                        en.Fournisseur = rd.GetString(4);
                        en.ReferenceFourn = rd.GetString(5);
                        en.DtpPrevueLe = rd.GetDateTime(6);
                        if (en.DtpPrevueLe == new DateTime(1, 1, 1))
                            en.PrevuLe = string.Empty;
                        else
                            en.PrevuLe = en.DtpPrevueLe.ToShortDateString();
                        en.Commande = rd.GetDouble(7);
                        en.Recu = rd.GetDouble(8);
                        en.ARecevoir = Math.Round(en.Commande - en.Recu, 4, MidpointRounding.AwayFromZero);
                        en.UM = rd.GetString(9);
                        DateTime dtp = rd.GetDateTime(10);
                        if (dtp == new DateTime(1, 1, 1))
                            en.DateDeCommande = string.Empty;
                        else
                            en.DateDeCommande = dtp.ToShortDateString();
                        en.Stock = rd.GetInt32(11);
                        en.ModeLivraison = rd.GetInt32(12);
                        en.Statut = (DetailCommande.Type)rd.GetInt16(13);
                        en.Client = rd.GetString(14);
                        en.IdCommande = rd.GetInt32(15);

                        // DateReceptionMobile is set only when a real expected date exists. For
                        // the 0001-01-01 placeholder it keeps its default.
                        if (en.DtpPrevueLe.Date != new DateTime(1, 1, 1)) en.DateReceptionMobile = en.DtpPrevueLe.ToShortDateString();
                        // The rounded double is converted to decimal, formatted by
                        // Methodes.DecimalToString, and followed by a space and the unit code. So
                        // 0.3 to receive in "CS" becomes that formatted number, then " CS".
                        en.ArecevoirMobile = string.Format("{0} {1}", Methodes.DecimalToString(Convert.ToDecimal(en.ARecevoir)), en.UM);
                        en.StatutMobile = en.StatutToString();
                        // Column 17 holds the English label and column 16 the French one.
                        en.ModeLivraisonMobile = isAnglais ? rd.GetString(17) : rd.GetString(16);
                        lst.Add(en);
                    }
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Lists unconfirmed orders (confirme = 0) that have at least one line still to
            /// receive. A blank fourn returns every supplier, and a non-blank one must equal the
            /// order's supplier number. The inner join with detail lines gives one row per open
            /// line, and group by c.id folds them back to one row per order. Orders without a
            /// matching user or branch are dropped by the inner joins.
            /// </summary>
            public List<CommandeFournisseur> GetLstCommandesNonConfirmees(string fourn)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    if (!string.IsNullOrWhiteSpace(fourn)) cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = fourn;
                    // Column 3 is the earliest real expected delivery date over all lines of the
                    // order, including fully received ones. When no line has a date, it falls back
                    // to the 0001-01-01 placeholder.
                    cmd.CommandText = "select c.id, c.nocommande, c.date, coalesce((select dtl.datelivraisonprevue from detail_commande as dtl where dtl.datelivraisonprevue <> '0001-01-01' and dtl.idcommande = c.id order by dtl.datelivraisonprevue limit 1), '0001-01-01'), f.nom, concat(u.prenom, ' ', u.nom), s.nom, c.commentaire " +
                                    "from commande as c join detail_commande as dtl on dtl.idcommande = c.id and dtl.qtecommande - dtl.qterecu > 0 join fournisseur_s as f on f.numero = c.fournisseur join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale " +
                                    "where c.confirme = 0 ";
                    if (!string.IsNullOrWhiteSpace(fourn)) cmd.CommandText += "and c.fournisseur = @fourn ";
                    cmd.CommandText += "group by c.id order by f.nom;";
                    cmd.Connection.Open();
                    MySqlDataReader rd = cmd.ExecuteReader();
                    List<CommandeFournisseur> lst = new List<CommandeFournisseur>();
                    while (rd.Read())
                    {
                        // Columns 0 to 7 are passed to the constructor positionally, in the same
                        // order as the select list.
                        lst.Add(new CommandeFournisseur(rd.GetInt32(0), rd.GetString(1), rd.GetDateTime(2), rd.GetDateTime(3), rd.GetString(4), rd.GetString(5), rd.GetString(6), rd.GetString(7)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Same query as GetLstCommandesNonConfirmees, run on the given database and address.
            /// It also inner-joins commande_distributeur, so only orders with a distributor record
            /// are listed, and that record's id is returned.
            /// </summary>
            public List<CommandeFournisseur> GetLstCommandesNonConfirmeesCatalogueFournisseur(string fourn, string database = null, string address = null)

            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    if (!string.IsNullOrWhiteSpace(fourn)) cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = fourn;
                    cmd.CommandText = "select c.id, c.nocommande, c.date, coalesce((select dtl.datelivraisonprevue from detail_commande as dtl where dtl.datelivraisonprevue <> '0001-01-01' and dtl.idcommande = c.id order by dtl.datelivraisonprevue limit 1), '0001-01-01'), f.nom, concat(u.prenom, ' ', u.nom), s.nom, c.commentaire,cd.id OrderId " +
                                    "from commande as c join detail_commande as dtl on dtl.idcommande = c.id and dtl.qtecommande - dtl.qterecu > 0 join fournisseur_s as f on f.numero = c.fournisseur join usager as u on u.id = c.usager join succursale as s on s.numero = c.idsuccursale join commande_distributeur as cd on cd.idcommande = c.id " +
                                    "where c.confirme = 0 ";
                    if (!string.IsNullOrWhiteSpace(fourn)) cmd.CommandText += "and c.fournisseur = @fourn ";
                    cmd.CommandText += "group by c.id order by f.nom;";
                    cmd.Connection.Open();
                    MySqlDataReader rd = cmd.ExecuteReader();
                    List<CommandeFournisseur> lst = new List<CommandeFournisseur>();
                    while (rd.Read())
                    {
                        var commande = new CommandeFournisseur(rd.GetInt32(0), rd.GetString(1), rd.GetDateTime(2), rd.GetDateTime(3), rd.GetString(4), rd.GetString(5), rd.GetString(6), rd.GetString(7));
                        // Column 8, the distributor record id aliased OrderId, is read as a string
                        // into OrderId_Distributeur.
                        commande.OrderId_Distributeur = rd.GetString(8);
                        lst.Add(commande);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }

        public partial class PaiementClient
        {
            public PaiementClient()
            {

            }

            /// <summary>
            /// Adds amount plus discount over payment detail rows for one client registration,
            /// counting a NULL discount as 0. Payments whose annule column is set are excluded by
            /// the join condition. For example, rows of 50 + 5 and 20 + NULL give 75. SUM over no
            /// rows is NULL, which the IsDBNull check turns into 0.
            /// </summary>
            public decimal GetTotalPayeParInscription(int idInscription)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idInscription;
                    cmd.CommandText = "select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idinscription_client = @idIns;";
                    cmd.Connection.Open();
                    MySqlDataReader rd = cmd.ExecuteReader();
                    decimal retour = 0;
                    if (rd.Read() && !rd.IsDBNull(0)) retour = rd.GetDecimal(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Totals what has been settled on a transaction from two sources. The first is payment
            /// detail amounts plus discounts on payments that are not cancelled. The second is cash
            /// discrepancy detail amounts on the transaction's invoices that have a discrepancy
            /// header. Union all is needed because plain union would drop duplicate rows. For
            /// example, a 20.00 payment and a 20.00 discrepancy would count once instead of twice.
            /// The discrepancy part has no cancellation filter.
            /// </summary>
            public decimal GetTotalPayeParTransac(int idTransac, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cmd.CommandText = "select sum(Mtn) from (" +
                                    "select dtl.montant + ifnull(dtl.escompte, 0) Mtn from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idtransaction = @idTransac " +
                                    "union all " +
                                    "select dtl.montant Mtn from transactions_facture as f join ecart_caisse_detail as dtl on dtl.idfacture = f.idtransactions_facture join ecart_caisse as ec on ec.idecart_caisse = dtl.idecart_caisse where f.idtransaction = @idTransac" +
                                    ") x;";
                    cmd.Connection.Open();
                    MySqlDataReader rd = cmd.ExecuteReader();
                    decimal retour = 0;
                    if (rd.Read() && !rd.IsDBNull(0)) retour = rd.GetDecimal(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Per-invoice total of payment details that are not cancelled, including discounts,
            /// plus cash discrepancy amounts. For example, 100 paid and a -2 discrepancy give 98.
            /// Unlike the per-transaction total, discrepancy rows are summed without joining their
            /// ecart_caisse header.
            /// </summary>
            public decimal GetTotalPayeParFacture(int idFact, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                    // Both parts are wrapped in ifnull, so an invoice with no payment detail still
                    // returns its discrepancy amounts, and the reverse.
                    cmd.CommandText = "select ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idfacture = @idFact),0) + (select ifnull((select sum(ec.montant) from ecart_caisse_detail as ec where ec.idfacture = @idFact),0))";
                    cmd.Connection.Open();
                    MySqlDataReader rd = cmd.ExecuteReader();
                    decimal retour = 0;
                    if (rd.Read() && !rd.IsDBNull(0)) retour = rd.GetDecimal(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Returns payments that have no row in transactions_paiement_gl. The left join plus
            /// "is null" keeps only the unmatched payments. Literal NULL columns at positions 4, 5,
            /// 11 and 13 keep the ordinals aligned with the constructor's arguments.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementsMigration()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = "select p.idpaiement, p.numero, p.idclient, p.idrecevable, null, null, p.idmode_paiement, p.idsuccursale, p.annule, p.date, p.montant, null, p.escompte, null, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl from transactions_paiement as p left join transactions_paiement_gl as gl on gl.idpaiement = p.idpaiement where gl.idtransactions_paiement_gl is null;";
                    cmd.Connection.Open();
                    MySqlDataReader rd = cmd.ExecuteReader();
                    List<Transaction.Paiement> lst = new List<Transaction.Paiement>();
                    while (rd.Read())
                    {
                        // Columns 4 and 5 are always NULL in the query, so nIdProjet and nIdFact
                        // are always 0 here.
                        int nIdProjet = 0;
                        if (!rd.IsDBNull(4)) nIdProjet = rd.GetInt32(4);
                        int nIdFact = 0;
                        if (!rd.IsDBNull(5)) nIdFact = rd.GetInt32(5);
                        bool bAnnule = false;
                        // annule is read as a short. NULL or 0 gives false, and any other value
                        // gives true.
                        if (!rd.IsDBNull(8)) bAnnule = Convert.ToBoolean(rd.GetInt16(8));
                        decimal mMontant = 0;
                        // Despite its name, mMontant holds column 12, which is p.escompte, and it
                        // is 0 when that column is NULL. The payment amount itself is column 10.
                        if (!rd.IsDBNull(12)) mMontant = rd.GetDecimal(12);
                        int nIdCheque = 0;
                        if (!rd.IsDBNull(14)) nIdCheque = rd.GetInt32(14);
                        string strDescription = null;
                        if (!rd.IsDBNull(18)) strDescription = rd.GetString(18);
                        decimal? nExchangeRate = null;
                        if (!rd.IsDBNull(19)) nExchangeRate = rd.GetDecimal(19);
                        // The argument order mirrors the select list. Null is passed at positions
                        // 11 and 13, the type short is cast to Transaction.Paiement.Type, the two
                        // GL flags become booleans, and the last argument is 0.
                        lst.Add(new Transaction.Paiement(rd.GetInt32(0), rd.GetInt32(1), rd.GetInt32(2), rd.GetInt32(3), nIdProjet, nIdFact, rd.GetInt32(6), rd.GetInt32(7), bAnnule, rd.GetDateTime(9), rd.GetDecimal(10), null, mMontant, null, nIdCheque, rd.GetInt32(15), (Transaction.Paiement.Type)rd.GetInt16(16), rd.GetInt32(17), strDescription, nExchangeRate, Convert.ToBoolean(rd.GetInt16(20)), Convert.ToBoolean(rd.GetInt16(21)), 0));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
