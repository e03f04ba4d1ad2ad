/*
 * Reads supplier payments, their GL lines and invoice details, and direct-deposit archives from
 * MySQL, returning them as accounting objects. Each method opens its own Connexion and builds a
 * command whose SQL text and named parameters come from the same tests. It reads each row by
 * column position and closes the connection before returning the list. The search methods share
 * two patterns: a 4, 6 or 8 digit date becomes year, month and day filters, and text with several
 * words becomes one LIKE clause per word, so every word must match. The column order of each
 * select, or of the table for select *, must match the reader indexes.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Fournisseur;
using RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class PaiementFournisseur
        {
            /// <summary>
            ///     Obtenir les all les paiements pour le dépôt directs, il est possible de filtrer la recherhce
            /// </summary>
            /// <param name="typeMP"></param>
            /// <param name="idDev"></param>
            /// <param name="idPayable"></param>
            /// <param name="type"></param>
            /// <param name="fourn"></param>
            /// <param name="paiement"></param>
            /// <param name="cheque"></param>
            /// <param name="date"></param>
            /// <param name="description"></param>
            /// <param name="mtn"></param>
            /// <param name="esc"></param>
            /// <param name="user"></param>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.Paiement> GetLstPaiementsPourDepotDirectEtCheque(RENSATIX.Comptabilite.ModePaiement.Type typeMP, int idDev, int idPayable, int type, string fourn, string paiement, int cheque, string date, string description, decimal mtn, decimal esc, string user)
            {
                // YEAR, MONTH and DAY stay 0 when the date is absent or cannot be read. Zero means
                // "no filter" both when parameters are added and when SQL conditions are appended
                // below, which keeps the two in step.
                var YEAR = 0;
                var MONTH = 0;
                var DAY = 0;
                using (var myconn = new Connexion(true))
                {
                    var cmd = myconn.MySqlCommande;

                    // Each optional filter adds its parameter here under the same test that later
                    // appends its SQL clause; changing one test without the other leaves a clause
                    // without its parameter. Prefix searches get only a trailing %, so "12"
                    // matches numbers that start with 12.
                    if (idPayable > 0) cmd.Parameters.Add("@idPay", MySqlDbType.Int32).Value = idPayable;
                    if (type > -1) cmd.Parameters.Add("@type", MySqlDbType.Int32).Value = type;
                    if (!string.IsNullOrWhiteSpace(fourn)) cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = string.Format("{0}%", fourn);
                    if (!string.IsNullOrWhiteSpace(paiement)) cmd.Parameters.Add("@pmt", MySqlDbType.String).Value = string.Format("{0}%", paiement);
                    // A zero amount or discount means no filter, so these arguments cannot search
                    // for an amount of exactly 0.
                    if (mtn != 0) cmd.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = mtn;
                    if (esc != 0) cmd.Parameters.Add("@esc", MySqlDbType.Decimal).Value = esc;
                    if (!string.IsNullOrWhiteSpace(user)) cmd.Parameters.Add("@user", MySqlDbType.String).Value = string.Format("{0}%", user);
                    if (cheque > 0) cmd.Parameters.Add("@cheque", MySqlDbType.Int32).Value = cheque;

                    // Text shorter than four characters is ignored. Lengths 8, 6 and 4 are read as
                    // year-month-day, year-month and year; any other length of 4 or more (5, 7, 9
                    // and up) sets no date filter at all.
                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        // A FormatException from non-digit text is swallowed, and parts parsed
                        // before it keep their value. For example, an 8-character string whose
                        // month digits are not numeric still sets the year filter, but not the
                        // month or day.
                        try
                        {
                            if (date.Length == 8)
                            {
                                YEAR = Convert.ToInt32(date.Substring(0, 4));
                                MONTH = Convert.ToInt32(date.Substring(4, 2));
                                DAY = Convert.ToInt32(date.Substring(6, 2));
                            }
                            else if (date.Length == 6)
                            {
                                YEAR = Convert.ToInt32(date.Substring(0, 4));
                                MONTH = Convert.ToInt32(date.Substring(4, 2));
                            }
                            else if (date.Length == 4)
                                YEAR = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }

                        // Only parts above zero become parameters. Month and day are not
                        // range-checked, so any two digits are passed to the SQL as typed.
                        if (YEAR > 0) cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = YEAR;
                        if (MONTH > 0) cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = MONTH;
                        if (DAY > 0) cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = DAY;
                    }

                    // @typeMP is bound unconditionally because the mode_paiement join below always
                    // refers to it.
                    cmd.Parameters.Add("@typeMP", MySqlDbType.Int16).Value = (int)typeMP;

                    // The currency id is applied further down as a condition of the payable join,
                    // not in the WHERE clause.
                    if (idDev > 0) cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = idDev;

                    // The select list fixes reader indexes 0 to 17 used below. The text
                    // deliberately ends on the fournisseur_s join so the supplier filter that
                    // follows can extend that join's ON clause.
                    cmd.CommandText = "select p.idfournisseur_paiement, p.type, f.nom, p.numero, p.date, mp.nom, p.description, p.montant, p.escompte, concat(u.prenom, ' ', u.nom), p.idfournisseur, pay.description, dev.iso_code, p.numero_cheque, p.cheque_annule, p.idpayable, p.idmode_paiement, p.iddevise from fournisseur_s_paiement as p join fournisseur_s as f on f.idfournisseur = p.idfournisseur ";

                    #region Fournisseur

                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        // Appended right after the join, this "and" extends the ON clause of the
                        // inner fournisseur_s join, so payments of non-matching suppliers drop
                        // out. The supplier text matches either as a prefix of the supplier number
                        // or, word by word, inside the name.
                        cmd.CommandText += @"and (f.numero like @fourn or (1 = 1 ";

                        // Example: "abc def" gives f.numero like 'abc def%' or (1 = 1 and f.nom
                        // like '%abc%' and f.nom like '%def%'). The 1 = 1 lets every word start
                        // with "and", and a name matches only if it contains all the words in any
                        // order.
                        var splitStr = fourn.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        var idx = 0;

                        foreach (var s in splitStr)
                        {
                            // Parameter names are numbered per word (@fournMot0, @fournMot1, ...),
                            // so repeated words still get distinct parameters.
                            var nomParam = "@fournMot" + idx++;
                            cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = string.Format("%{0}%", s);
                            cmd.CommandText += @"and f.nom like " + nomParam + @" ";
                        }

                        cmd.CommandText += ")) ";
                    }
                    #endregion

                    // Joins the payment mode, restricted to the requested mode type, and the user
                    // who entered the payment. The user filter below extends this usager join's ON
                    // clause the same way the supplier filter does.
                    cmd.CommandText += "join mode_paiement_s as mp on mp.idmode_paiement = p.idmode_paiement and mp.type = @typeMP join usager as u on u.id = p.idusager ";

                    #region Utilisateur

                    if (!string.IsNullOrWhiteSpace(user))
                    {
                        // The user text matches the login as a prefix, or else each word must
                        // appear in the first name or the last name. For example, "ann lee"
                        // matches a user whose first name contains ann and last name contains lee,
                        // or the reverse.
                        cmd.CommandText += "and (u.nomusager like @user or (1 = 1 ";

                        var splitStr = user.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        var idx = 0;

                        foreach (var s in splitStr)
                        {
                            var nomParam = "@userMot" + idx++;
                            cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = string.Format("%{0}%", s);
                            cmd.CommandText += $"and (u.prenom like {nomParam} or u.nom like {nomParam}) ";
                        }

                        cmd.CommandText += ")) ";
                    }

                    #endregion

                    #region Payable

                    // Le but est de voir tous les paiements liés à cette devise, qu'il soit un paiement d'achat ou un paiement sans facture
                    // Par exemple si on veut voir tous les paiements en USD, afin de dresser le chèque quotidien

                    cmd.CommandText += "join payable as pay on pay.idpayable = p.idpayable ";
                    // The currency test is part of the inner payable join, so payments whose
                    // payable uses another currency are left out.
                    if (idDev > 0) cmd.CommandText += "and pay.iddevise = @idDev ";
                    // The WHERE keeps only authorized payments that have not yet been sent by
                    // direct deposit and have a positive amount. Every later filter is appended
                    // after it with "and".
                    cmd.CommandText += "join devise as dev on dev.iddevise = pay.iddevise where p.paiement_autorise = 1 and p.depot_direct_envoye = 0 and p.montant > 0 ";
                    
                    #endregion

                    #region Filtres

                    if (idPayable > 0) cmd.CommandText += "and p.idpayable = @idPay ";
                    if (type > -1) cmd.CommandText += "and p.type = @type ";
                    if (!string.IsNullOrWhiteSpace(paiement)) cmd.CommandText += "and p.numero like @pmt ";
                    if (cheque > 0) cmd.CommandText += "and p.numero_cheque  = @cheque ";

                    // The date parts are compared separately against p.date, so a year-and-month
                    // search matches every day of that month.
                    if (YEAR > 0) cmd.CommandText += "and year(p.date) = @year ";
                    if (MONTH > 0) cmd.CommandText += "and month(p.date) = @month ";
                    if (DAY > 0) cmd.CommandText += "and day(p.date) = @day ";

                    if (mtn != 0) cmd.CommandText += "and p.montant = @mtn ";
                    if (esc != 0) cmd.CommandText += "and p.escompte = @esc ";
                    // Each description word is matched anywhere in the description and all words
                    // are required. Unlike the supplier and user filters, there is no prefix
                    // alternative.
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        var splitStr = description.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        var idx = 0;

                        foreach (var s in splitStr)
                        {
                            var nomParam = "@descMot" + idx++;
                            cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = string.Format("%{0}%", s);
                            cmd.CommandText += @"and p.description like " + nomParam + @" ";
                        }
                    }

                    #endregion

                    #region Fin Requête

                    // Results come sorted by supplier name, then by payment number.
                    cmd.CommandText += "order by f.nom, p.numero;";

                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var lstPaiements = new List<Comptabilite.Fournisseur.Paiement>();

                    while (rdr.Read())
                    {
                        // Reader indexes follow the select list; column 3 (p.numero) goes to the
                        // constructor as an int along with the id. Columns 6, 8 and 13 can be
                        // null, and the matching properties are then left at their defaults.
                        var pmt = new Comptabilite.Fournisseur.Paiement(rdr.GetInt32(0), rdr.GetInt32(3));
                        pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)rdr.GetInt16(1);
                        pmt.Fournisseur = rdr.GetString(2);
                        pmt.Date = rdr.GetDateTime(4);
                        pmt.ModePaiement = rdr.GetString(5);
                        if (!rdr.IsDBNull(6)) pmt.Description = rdr.GetString(6);
                        pmt.Montant = rdr.GetDecimal(7);
                        if (!rdr.IsDBNull(8)) pmt.Escompte = rdr.GetDecimal(8);
                        pmt.Usager = rdr.GetString(9);
                        pmt.IdFournisseur = rdr.GetInt32(10);
                        pmt.Payable = rdr.GetString(11);
                        pmt.Devise = rdr.GetString(12);
                        if (!rdr.IsDBNull(13)) pmt.NumeroCheque = rdr.GetInt32(13);
                        // cheque_annule is read as a short; any nonzero value becomes true.
                        pmt.ChequeAnnule = Convert.ToBoolean(rdr.GetInt16(14));
                        pmt.IdPayable = rdr.GetInt32(15);
                        pmt.IdModePaiement = rdr.GetInt32(16);
                        pmt.IdDevise = rdr.GetInt32(17);

                        lstPaiements.Add(pmt);
                    } // fin du while

                    cmd.Connection.Close();
                    // Parameters are cleared after the read so the command holds no bindings left
                    // over from this search.
                    cmd.Parameters.Clear();

                    #endregion

                    return lstPaiements;
                } // fin du using
            }

            /// <summary>
            ///     Obtenir la prochaine référence
            /// </summary>
            /// <returns></returns>
            public int GetProchaineReferenceDepotDirect()
            {
                using (var myconn = new Connexion(true))
                {
                    var cmd = myconn.MySqlCommande;

                    // Reads only the highest existing reference in the direct-deposit history
                    // details.
                    cmd.CommandText = "select reference from fournisseur_s_paiement_dd_historique_detail order by reference desc limit 1;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    int maxRef = 0;

                    // With no rows, maxRef stays 0 and the method returns 1. Otherwise it returns
                    // the highest reference plus one, for example 57 gives 58. The number is only
                    // computed here; nothing is written.
                    if (rdr.Read())
                        maxRef = rdr.GetInt32(0);

                    cmd.Connection.Close();

                    maxRef++;

                    return maxRef;
                }
            }

            /// <summary>
            ///     Obtenir les GL d'un paiement
            /// </summary>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.Paiement.GL> GetLstPaiementGL(int idPmt)
            {
                using (var myconn = new Connexion(true))
                {
                    var cmd = myconn.MySqlCommande;

                    cmd.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPmt;
                    // select * relies on the table's column order, which is mapped by position
                    // below.
                    cmd.CommandText = "select * from fournisseur_s_paiement_gl where idpaiement = @idPmt;";

                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();

                    var lst = new List<Comptabilite.Fournisseur.Paiement.GL>();

                    // Columns 0 to 4 are read as ints, 5 as the decimal amount, and 6 as a short
                    // cast to DebitCredit.
                    while (rdr.Read())
                        lst.Add(new Comptabilite.Fournisseur.Paiement.GL(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetInt32(2), rdr.GetInt32(3), rdr.GetInt32(4), rdr.GetDecimal(5), (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)rdr.GetInt16(6)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            ///     Obtenir la liste des archives de dépôt directs
            /// </summary>
            /// <param name="numFichier"></param>
            /// <param name="date"></param>
            /// <param name="institution"></param>
            /// <returns></returns>
            public List<ArchiveDepotDirect> GetLstArchivesDepotDirect(string numFichier, string date, string institution)
            {
                var YEAR = 0;
                var MONTH = 0;
                var DAY = 0;

                using (var myconn = new Connexion(true))
                {
                    var cmd = myconn.MySqlCommande;

                    // The file number is a prefix match.
                    if (!string.IsNullOrWhiteSpace(numFichier)) cmd.Parameters.Add("@num", MySqlDbType.String).Value = string.Format("{0}%", numFichier);

                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        try
                        {
                            if (date.Length == 8)
                            {
                                YEAR = Convert.ToInt32(date.Substring(0, 4));
                                MONTH = Convert.ToInt32(date.Substring(4, 2));
                                DAY = Convert.ToInt32(date.Substring(6, 2));
                            }
                            else if (date.Length == 6)
                            {
                                YEAR = Convert.ToInt32(date.Substring(0, 4));
                                MONTH = Convert.ToInt32(date.Substring(4, 2));
                            }
                            else if (date.Length == 4)
                                YEAR = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }

                        if (YEAR > 0) cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = YEAR;
                        if (MONTH > 0) cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = MONTH;
                        if (DAY > 0) cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = DAY;
                    }

                    cmd.CommandText = "select * from fournisseur_s_paiement_dd_historique ";

                    // "where 1 = 1" is written only when at least one filter applies, so each
                    // filter can begin with "and". With no filters, the query reads the whole
                    // table up to the limit.
                    if (!string.IsNullOrWhiteSpace(numFichier) || YEAR > 0 || MONTH > 0 || DAY > 0 || !string.IsNullOrWhiteSpace(institution)) cmd.CommandText += "where 1 = 1 ";

                    if (!string.IsNullOrWhiteSpace(numFichier)) cmd.CommandText += "and numero_fichier like @num ";
                    if (YEAR > 0) cmd.CommandText += "and year(date) = @year ";
                    if (MONTH > 0) cmd.CommandText += "and month(date) = @month ";
                    if (DAY > 0) cmd.CommandText += "and day(date) = @day ";

                    #region Institutions

                    if (!string.IsNullOrWhiteSpace(institution))
                    {
                        // Each word of the institution text must appear somewhere in the
                        // institution column.
                        var splitStr = institution.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        var idx = 0;

                        foreach (var s in splitStr)
                        {
                            var nomParam = "@instMot" + idx++;
                            cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = string.Format("%{0}%", s);
                            cmd.CommandText += @"and institution like " + nomParam + @" ";
                        }
                    }
                    #endregion

                    // Returns at most 500 archives, highest file number first.
                    cmd.CommandText += "order by numero_fichier desc limit 500;";

                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var lst = new List<ArchiveDepotDirect>();

                    // Thirteen columns are read by position from select *, so a change in the
                    // table's column order breaks this mapping.
                    while (rdr.Read())
                        lst.Add(new ArchiveDepotDirect(
                            rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetDateTime(2),
                            rdr.GetString(3), rdr.GetString(4), rdr.GetString(5), rdr.GetString(6),
                            rdr.GetString(7), rdr.GetString(8), rdr.GetInt32(9), rdr.GetInt32(10),
                            rdr.GetInt32(11), rdr.GetInt32(12)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            ///     Obtenir les détails d'une archive de dépôt direct
            /// </summary>
            /// <param name="idArchive"></param>
            /// <returns></returns>
            public List<ArchiveDepotDirect.Detail> GetLstArchiveDetailParArchive(int idArchive)
            {
                using (var myconn = new Connexion(true))
                {
                    var cmd = myconn.MySqlCommande;

                    cmd.Parameters.Add("@idArch", MySqlDbType.Int32).Value = idArchive;
                    // Returns every detail row of one archive, in the order the database gives
                    // them, since the query has no order by.
                    cmd.CommandText = "select * from fournisseur_s_paiement_dd_historique_detail where idhistorique = @idArch;";

                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var lst = new List<ArchiveDepotDirect.Detail>();

                    while (rdr.Read())
                        lst.Add(new ArchiveDepotDirect.Detail(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetInt32(2), rdr.GetInt32(3),
                            rdr.GetString(4), rdr.GetInt32(5), rdr.GetString(6), rdr.GetString(7), rdr.GetString(8),
                            rdr.GetDecimal(9), rdr.GetDateTime(10)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            ///     Obtenir la liste de tous les détails de paiement pour un avis de paiement
            /// </summary>
            /// <param name="idPmt"></param>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.Paiement.Detail> GetLstDetailPaiementPourAvisPaiement(int idPmt)
            {
                using (var myconn = new Connexion(true))
                {
                    var cmd = myconn.MySqlCommande;

                    cmd.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPmt;
                    // The last column is the invoice balance. It is the amount of the invoice's
                    // control GL line on the payable's accounts-payable account (ordre = 1), minus
                    // the sum of amount plus discount of every authorized, non-cancelled payment
                    // detail on that invoice. When a payment's currency differs from the GL
                    // account's currency, each term is divided by the invoice exchange_rate (1 if
                    // null) and rounded to two decimals. Example: control 250, one detail of 130
                    // at rate 1.30 in another currency gives 250 - 100.00 = 150.
                    cmd.CommandText = "select dtl.*, f.numero, f.date, p.date, ctrl.montant - (ifnull((select sum(cast((dtl2.montant + ifnull(dtl2.escompte, 0)) / if (p2.iddevise <> compt.iddevise, ifnull(f.exchange_rate, 1), 1) as decimal(10,2))) from fournisseur_s_paiement_detail as dtl2 join fournisseur_s_paiement as p2 on p2.idfournisseur_paiement = dtl2.idfournisseur_paiement and p2.paiement_autorise = 1 and p2.cheque_annule = 0 where dtl2.idfournisseur_facture = f.idfacture), 0)) from fournisseur_s_paiement_detail as dtl join fournisseur_s_facture as f on f.idfacture = dtl.idfournisseur_facture join fournisseur_s_paiement as p on p.idfournisseur_paiement = dtl.idfournisseur_paiement join payable as pay on pay.idpayable = p.idpayable join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = f.idfacture and ctrl.idcompte = pay.idcompte_a_payer and ctrl.ordre = 1 join comptes_gl as compt on compt.idcomptes_gl = ctrl.idcompte where dtl.idfournisseur_paiement = @idPmt;";

                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var lstDetail = new List<Comptabilite.Fournisseur.Paiement.Detail>();

                    while (rdr.Read())
                    {
                        decimal? escompte = null;
                        // A null discount at column 4 is passed as a null decimal. Columns 5 to 8
                        // come after dtl.*, so these indexes hold only while the detail table has
                        // exactly five columns.
                        if (!rdr.IsDBNull(4)) escompte = rdr.GetDecimal(4);

                        var dtl = new Comptabilite.Fournisseur.Paiement.Detail(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetInt32(2), rdr.GetDecimal(3), escompte);
                        dtl.Facture = rdr.GetString(5);
                        dtl.DateFacture = rdr.GetDateTime(6);
                        dtl.DatePaiement = rdr.GetDateTime(7);
                        // Because the subquery also counts the current payment, Solde is the
                        // balance left after this payment.
                        dtl.Solde = rdr.GetDecimal(8);

                        lstDetail.Add(dtl);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstDetail;
                }
            }

            /// <summary>
            ///     Obtenir une liste de documents pour les designs des chêques.
            ///     Le but de la liste est d'être le plus pret possible de l'exportation AR dans Excel
            /// </summary>
            /// <returns></returns>
            public List<FacturePayee> GetLstFacturePayeesPourDesignMode()
            {
                using (var myconn = new Connexion(true))
                {
                    var cmd = myconn.MySqlCommande;

                    // The balance here subtracts every payment detail of the invoice, with no test
                    // of authorization, cancellation or currency, and the control join has no
                    // ordre condition, unlike the payment-advice query. The limit of 60 is applied
                    // after sorting by supplier name, then newest payment date first.
                    cmd.CommandText = "select f.numero, f.date, p.date, dtl.montant, dtl.escompte, ctrl.montant - ifnull((select sum(dtl2.montant + ifnull(dtl2.escompte, 0)) from fournisseur_s_paiement_detail as dtl2 where dtl2.idfournisseur_facture = f.idfacture) , 0), f.commentaire, fourn.nom from fournisseur_s_paiement_detail as dtl join fournisseur_s_facture as f on f.idfacture = dtl.idfournisseur_facture join fournisseur_s_paiement as p on p.idfournisseur_paiement = dtl.idfournisseur_paiement join payable as pay on pay.idpayable = p.idpayable join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = f.idfacture and ctrl.idcompte = pay.idcompte_a_payer join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur order by fourn.nom, p.date desc limit 60;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var lstFacturesPayees = new List<FacturePayee>();

                    while (rdr.Read())
                    {
                        var fp = new FacturePayee();

                        fp.Facture = rdr.GetString(0);
                        fp.DateFacture = rdr.GetDateTime(1);
                        fp.DatePaiement = rdr.GetDateTime(2);
                        fp.Paiement = rdr.GetDecimal(3);
                        // Discount and invoice comment can be null and are then left at their
                        // defaults.
                        if (!rdr.IsDBNull(4)) fp.Escompte = rdr.GetDecimal(4);
                        fp.SoldeFacture = rdr.GetDecimal(5);
                        if (!rdr.IsDBNull(6)) fp.CommentaireFacture = rdr.GetString(6);

                        // The supplier name goes through Methodes.ToLowerFirstLetterCapitalize
                        // before it is stored.
                        fp.Fournisseur = Methodes.ToLowerFirstLetterCapitalize(rdr.GetString(7));

                        lstFacturesPayees.Add(fp);
                    }

                    cmd.Connection.Close();

                    return lstFacturesPayees;
                }
            }


            /// <summary>
            /// Runs the same query and column mapping as GetLstFacturePayeesPourDesignMode, but
            /// fills FacturePayeeAn's English-named properties. The two queries must be changed
            /// together for the two lists to show the same rows.
            /// </summary>
            public List<FacturePayeeAn> GetLstFacturePayeesPourDesignModeAn()
            {
                using (var myconn = new Connexion(true))
                {
                    var cmd = myconn.MySqlCommande;

                    cmd.CommandText = "select f.numero, f.date, p.date, dtl.montant, dtl.escompte, ctrl.montant - ifnull((select sum(dtl2.montant + ifnull(dtl2.escompte, 0)) from fournisseur_s_paiement_detail as dtl2 where dtl2.idfournisseur_facture = f.idfacture) , 0), f.commentaire, fourn.nom from fournisseur_s_paiement_detail as dtl join fournisseur_s_facture as f on f.idfacture = dtl.idfournisseur_facture join fournisseur_s_paiement as p on p.idfournisseur_paiement = dtl.idfournisseur_paiement join payable as pay on pay.idpayable = p.idpayable join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = f.idfacture and ctrl.idcompte = pay.idcompte_a_payer join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur order by fourn.nom, p.date desc limit 60;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var lstFacturesPayees = new List<FacturePayeeAn>();

                    while (rdr.Read())
                    {
                        var fp = new FacturePayeeAn();

                        fp.Invoice = rdr.GetString(0);
                        fp.InvoiceDate = rdr.GetDateTime(1);
                        fp.PaymentDate = rdr.GetDateTime(2);
                        fp.Payment = rdr.GetDecimal(3);
                        if (!rdr.IsDBNull(4)) fp.Discount = rdr.GetDecimal(4);
                        fp.InvoiceBalance = rdr.GetDecimal(5);
                        if (!rdr.IsDBNull(6)) fp.InvoiceComment = rdr.GetString(6);

                        // The supplier name goes through the same
                        // Methodes.ToLowerFirstLetterCapitalize call as in the French version.
                        fp.Supplier = Methodes.ToLowerFirstLetterCapitalize(rdr.GetString(7));

                        lstFacturesPayees.Add(fp);
                    }

                    cmd.Connection.Close();

                    return lstFacturesPayees;
                }
            }
        }
    }
}
