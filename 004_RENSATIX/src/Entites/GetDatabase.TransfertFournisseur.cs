/*
 * Reads supplier payment and invoice data from MySQL for a transfer to the general ledger, and
 * reads archived ledger entries back. GetLstInscriptionsPaiement, GetGrandLivre and
 * GetLstArchivePourRecherche take a command from a new Connexion and build the SQL text step by
 * step. Each optional filter gets a named parameter, and its clause is appended only when that
 * filter is set; the rows are then read by column position. The two archive-detail methods pass a
 * fixed query to Dapper, which maps columns to properties by their aliases. Each method opens its
 * own connection inside a using block, so calls share no connection state.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dapper;
using static RENSATIX.Comptabilite.Fournisseur.Transfert;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class TransfertFournisseur
        {
            /// <summary>
            /// Returns authorized payments dated on or before date that are not yet posted
            /// (impact_gl = 0, inscrit_gl = 0), as one header row per payment followed by its GL
            /// lines. A filter is off at its default: idPayable, idDev or idSuccursale at 0 or
            /// less, type at -1 or less, mtn at 0, or a blank string. Every filter clause is
            /// written twice, once for each half of a UNION ALL, so a change to one half must be
            /// made in the other too.
            /// </summary>
            public List<Inscription> GetLstInscriptionsPaiement(
              DateTime date,
              int idPayable = 0,
              int type = -1,
              string numero = "",
              string dateSaisie = "",
              string fourn = "",
              string numeroCompte = "",
              string compte = "",
              Decimal mtn = 0.0M,
              int idDev = 0,
              int idSuccursale = 0)
            {
                // Date parts stay 0 when dateSaisie is blank or cannot be parsed, and 0 means no
                // filter in the checks below.
                int year = 0;
                int monthNum = 0;
                int dayNum = 0;
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand MyCommande = cnx.MySqlCommande;
                    // Each parameter is guarded by the same condition that later appends the
                    // clause using it, so a new filter needs both steps under matching tests.
                    if (idPayable > 0)
                        MyCommande.Parameters.Add("@idPay", MySqlDbType.Int32).Value = idPayable;
                    if (type > -1)
                        MyCommande.Parameters.Add("@type", MySqlDbType.Int32).Value = type;
                    // Prefix match: numero "12" becomes "12%", which matches 12, 120 or 1234.
                    if (!string.IsNullOrWhiteSpace(numero))
                        MyCommande.Parameters.Add("@num", MySqlDbType.String).Value = string.Format("{0}%", numero);
                    if (!string.IsNullOrWhiteSpace(fourn))
                        MyCommande.Parameters.Add("@fourn", MySqlDbType.String).Value = string.Format("{0}%", fourn);
                    if (!string.IsNullOrWhiteSpace(numeroCompte))
                        MyCommande.Parameters.Add("@noCmp", MySqlDbType.String).Value = string.Format("{0}%", numeroCompte);
                    if (mtn != 0M)
                        MyCommande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = mtn;
                    if (idDev > 0)
                        MyCommande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = idDev;
                    if (idSuccursale > 0)
                        MyCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    // dateSaisie is read as digits by position: "20240315" gives year 2024, month
                    // 3 and day 15, and "202403" gives 2024 and 3. A length of 5, 7 or more than 8
                    // sets no part, so no date filter applies.
                    if (!string.IsNullOrWhiteSpace(dateSaisie) && dateSaisie.Length >= 4)
                    {
                        // Parsing stops at the first part that is not numeric but keeps the parts
                        // already read. "2024xx" sets year 2024, then the month fails, so only the
                        // year filter applies.
                        try
                        {
                            if (dateSaisie.Length == 8)
                            {
                                year = Convert.ToInt32(dateSaisie.Substring(0, 4));
                                monthNum = Convert.ToInt32(dateSaisie.Substring(4, 2));
                                dayNum = Convert.ToInt32(dateSaisie.Substring(6, 2));
                            }
                            else if (dateSaisie.Length == 6)
                            {
                                year = Convert.ToInt32(dateSaisie.Substring(0, 4));
                                monthNum = Convert.ToInt32(dateSaisie.Substring(4, 2));
                            }
                            else if (dateSaisie.Length == 4)
                                year = Convert.ToInt32(dateSaisie);
                        }
                        catch (FormatException)
                        {
                        }
                        // A month or day of "00" parses to 0 and so adds no filter for that part.
                        if (year > 0)
                            MyCommande.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (monthNum > 0)
                            MyCommande.Parameters.Add("@month", MySqlDbType.Int32).Value = monthNum;
                        if (dayNum > 0)
                            MyCommande.Parameters.Add("@day", MySqlDbType.Int32).Value = dayNum;
                    }
                    // @date is always bound, and both halves of the query keep only payments with
                    // pmt.date on or before it.
                    MyCommande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                    // The first SELECT of the union yields one header row per payment (TypeLigne
                    // 0), with an empty account number and name, amount 0, account id 0 and the
                    // payable's currency. The type expression maps pmt.type 0 to 3, 1 to 2 and any
                    // other value to 4, and the reader casts that value to
                    // Inscription.TypeInscription.
                    MyCommande.CommandText = "select pmt.idfournisseur_paiement IdPmt, p.idpayable, p.description, if (pmt.type = 0, 3, if (pmt.type = 1, 2, 4)), pmt.numero, pmt.date Date, f.nom, '', '', 0, d.iso_code, 0 TypeLigne, 0 Ordre, p.iddevise, pmt.exchange_rate, 0, pmt.description, pmt.idsuccursale from fournisseur_s_paiement as pmt join payable as p on p.idpayable = pmt.idpayable join fournisseur_s as f on f.idfournisseur = pmt.idfournisseur ";
                    // The supplier test is appended to the ON clause of the supplier join before
                    // the devise join is written. As that is an inner join, a payment whose
                    // supplier fails the test yields no row.
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        // A supplier matches when its number starts with fourn, or when each
                        // space-separated word of fourn appears in its nom, nom_affichage or
                        // cle_tri. "(1 = 1 " lets each word be added with a leading "and". For
                        // "ACME NORD", both "%ACME%" and "%NORD%" must match.
                        MyCommande.CommandText += "and (f.numero like @fourn or (1 = 1 ";
                        int i = 0;
                        foreach (string mot in fourn.Split(new string[1]
                        {
              " "
                        }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string nomParam = "@motFourn" + i;
                            // Words are numbered from 0, so the parameter names @motFourn0,
                            // @motFourn1 and so on come out the same in both halves of the union.
                            if (!MyCommande.Parameters.Contains(nomParam))
                                MyCommande.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + mot + "%";
                            MyCommande.CommandText = MyCommande.CommandText + "and (f.nom like " + nomParam + " or f.nom_affichage like " + nomParam + " or f.cle_tri like " + nomParam + ") ";
                            i++;
                        }
                        // Closes both the "(1 = 1" word group and the OR group opened with the
                        // supplier number test.
                        MyCommande.CommandText += ")) ";
                    }
                    // Starts the WHERE clause, and every condition appended after this lands in
                    // it.
                    MyCommande.CommandText += "join devise as d on d.iddevise = p.iddevise where pmt.date <= @date and pmt.paiement_autorise = 1 and pmt.impact_gl = 0 and pmt.inscrit_gl = 0 ";
                    if (idSuccursale > 0)
                        MyCommande.CommandText += "and pmt.idsuccursale = @idSucc ";
                    if (idPayable > 0)
                        MyCommande.CommandText += "and pmt.idpayable = @idPay ";
                    if (type > -1)
                        MyCommande.CommandText += "and pmt.type = @type ";
                    if (!string.IsNullOrWhiteSpace(numero))
                        MyCommande.CommandText += "and pmt.numero like @num ";
                    if (year > 0)
                        MyCommande.CommandText += "and year(pmt.date) = @year ";
                    if (monthNum > 0)
                        MyCommande.CommandText += "and month(pmt.date) = @month ";
                    if (dayNum > 0)
                        MyCommande.CommandText += "and day(pmt.date) = @day ";
                    // With account filters, a payment is kept when at least one of its GL lines
                    // posts to an account whose number starts with numeroCompte and whose
                    // description contains every word of compte. The account tests go into the
                    // subquery's join ON clause, and its WHERE ties the count to the current
                    // payment. A header row is filtered by its payment's GL lines, even though it
                    // shows no account itself.
                    if (!string.IsNullOrWhiteSpace(numeroCompte) || !string.IsNullOrWhiteSpace(compte))
                    {
                        MyCommande.CommandText += "and (select count(dtl2.idpaiement_gl) from fournisseur_s_paiement_gl as dtl2 join comptes_gl as c on c.idcomptes_gl = dtl2.idcompte ";
                        if (!string.IsNullOrWhiteSpace(numeroCompte))
                            MyCommande.CommandText += "and c.numero like @noCmp ";
                        if (!string.IsNullOrWhiteSpace(compte))
                        {
                            int i = 0;
                            foreach (string mot in compte.Split(new string[1]
                            {
                " "
                            }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                string nomParam = "@motCompte" + i;
                                if (!MyCommande.Parameters.Contains(nomParam))
                                    MyCommande.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + mot + "%";
                                MyCommande.CommandText = MyCommande.CommandText + "and c.description like " + nomParam + " ";
                                i++;
                            }
                        }
                        MyCommande.CommandText += "where dtl2.idpaiement = pmt.idfournisseur_paiement) > 0 ";
                    }
                    // Keeps a payment if any of its GL lines has exactly the amount mtn, so an mtn
                    // of 150.00 does not match a line of -150.00.
                    if (mtn != 0M)
                        MyCommande.CommandText += "and (select count(dtl2.idpaiement_gl) from fournisseur_s_paiement_gl as dtl2 where dtl2.idpaiement = pmt.idfournisseur_paiement and dtl2.montant = @mtn) > 0 ";
                    // Keeps a payment if any of its GL lines posts to an account in currency
                    // idDev.
                    if (idDev > 0)
                        MyCommande.CommandText += "and (select count(dtl2.idpaiement_gl) from fournisseur_s_paiement_gl as dtl2 join comptes_gl as c on c.idcomptes_gl = dtl2.idcompte and c.iddevise = @idDev where dtl2.idpaiement = pmt.idfournisseur_paiement) > 0 ";
                    // The second SELECT gives the GL lines (TypeLigne 1), each with account number
                    // and name, summed amount, gl.ordre and account id. Its currency is that of
                    // the GL account rather than the payable's.
                    MyCommande.CommandText += "union all select pmt.idfournisseur_paiement IdPmt, p.idpayable, p.description, if (pmt.type = 0, 3, if (pmt.type = 1, 2, 4)), pmt.numero, pmt.date Date, f.nom, c.numero, c.description, sum(gl.montant), d.iso_code, 1 TypeLigne, gl.ordre Ordre, c.iddevise, pmt.exchange_rate, gl.idcompte, pmt.description, pmt.idsuccursale from fournisseur_s_paiement as pmt join fournisseur_s_paiement_gl as gl on gl.idpaiement = pmt.idfournisseur_paiement join comptes_gl as c on c.idcomptes_gl = gl.idcompte join payable as p on p.idpayable = pmt.idpayable join fournisseur_s as f on f.idfournisseur = pmt.idfournisseur ";
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        MyCommande.CommandText += "and (f.numero like @fourn or (1 = 1 ";
                        int i = 0;
                        foreach (string mot in fourn.Split(new string[1]
                        {
              " "
                        }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string nomParam = "@motFourn" + i;
                            // The first half already added these names, so Contains is true here
                            // and only the SQL text grows, with both halves bound to the same
                            // values.
                            if (!MyCommande.Parameters.Contains(nomParam))
                                MyCommande.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + mot + "%";
                            MyCommande.CommandText = MyCommande.CommandText + "and (f.nom like " + nomParam + " or f.nom_affichage like " + nomParam + " or f.cle_tri like " + nomParam + ") ";
                            i++;
                        }
                        MyCommande.CommandText += ")) ";
                    }
                    // The currency here joins on c.iddevise, the GL account's currency, while the
                    // header half joins on p.iddevise.
                    MyCommande.CommandText += "join devise as d on d.iddevise = c.iddevise where pmt.date <= @date and pmt.paiement_autorise = 1 and pmt.impact_gl = 0 and pmt.inscrit_gl = 0 ";
                    if (idSuccursale > 0)
                        MyCommande.CommandText += "and pmt.idsuccursale = @idSucc ";
                    if (idPayable > 0)
                        MyCommande.CommandText += "and pmt.idpayable = @idPay ";
                    if (type > -1)
                        MyCommande.CommandText += "and pmt.type = @type ";
                    if (!string.IsNullOrWhiteSpace(numero))
                        MyCommande.CommandText += "and pmt.numero like @num ";
                    if (year > 0)
                        MyCommande.CommandText += "and year(pmt.date) = @year ";
                    if (monthNum > 0)
                        MyCommande.CommandText += "and month(pmt.date) = @month ";
                    if (dayNum > 0)
                        MyCommande.CommandText += "and day(pmt.date) = @day ";
                    if (!string.IsNullOrWhiteSpace(numeroCompte) || !string.IsNullOrWhiteSpace(compte))
                    {
                        // The subquery's comptes_gl is aliased c2, keeping its conditions apart
                        // from the outer c already joined in this half.
                        MyCommande.CommandText += "and (select count(dtl2.idpaiement_gl) from fournisseur_s_paiement_gl as dtl2 join comptes_gl as c2 on c2.idcomptes_gl = dtl2.idcompte ";
                        if (!string.IsNullOrWhiteSpace(numeroCompte))
                            MyCommande.CommandText += "and c2.numero like @noCmp ";
                        if (!string.IsNullOrWhiteSpace(compte))
                        {
                            int i = 0;
                            foreach (string mot in compte.Split(new string[1]
                            {
                " "
                            }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                string nomParam = "@motCompte" + i;
                                if (!MyCommande.Parameters.Contains(nomParam))
                                    MyCommande.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + mot + "%";
                                MyCommande.CommandText = MyCommande.CommandText + "and c2.description like " + nomParam + " ";
                                i++;
                            }
                        }
                        MyCommande.CommandText += "where dtl2.idpaiement = pmt.idfournisseur_paiement) > 0 ";
                    }
                    if (mtn != 0M)
                        MyCommande.CommandText += "and (select count(dtl2.idpaiement_gl) from fournisseur_s_paiement_gl as dtl2 where dtl2.idpaiement = pmt.idfournisseur_paiement and dtl2.montant = @mtn) > 0 ";
                    if (idDev > 0)
                        MyCommande.CommandText += "and (select count(dtl2.idpaiement_gl) from fournisseur_s_paiement_gl as dtl2 join comptes_gl as c on c.idcomptes_gl = dtl2.idcompte and c.iddevise = @idDev where dtl2.idpaiement = pmt.idfournisseur_paiement) > 0 ";
                    // The GROUP BY belongs to the second SELECT only, so GL lines of one payment
                    // on the same account are added into one row. Sorting by Date, IdPmt,
                    // TypeLigne, then Ordre puts each header (TypeLigne 0) directly before its own
                    // detail lines.
                    MyCommande.CommandText += "group by pmt.idfournisseur_paiement, gl.idcompte order by Date, IdPmt, TypeLigne, Ordre;";
                    MyCommande.Connection.Open();
                    MySqlDataReader MyDr = MyCommande.ExecuteReader();
                    List<Inscription> inscriptionList = new List<Inscription>();
                    while (MyDr.Read())
                    {
                        // Columns are read by position, so both SELECT lists must keep this column
                        // order.
                        Inscription inscription = new Inscription(MyDr.GetInt32(0));
                        inscription.IdPayable = MyDr.GetInt32(1);
                        inscription.Payable = MyDr.GetString(2);
                        // Column 3 holds 2, 3 or 4 from the type mapping in the SQL.
                        inscription.TypeInscriptionAff = (Inscription.TypeInscription)MyDr.GetInt16(3);
                        // The payment number is read as an integer and stored as its decimal text.
                        inscription.Numero = Convert.ToString(MyDr.GetInt32(4));
                        inscription.Date = MyDr.GetDateTime(5);
                        inscription.Fournisseur = MyDr.GetString(6);
                        inscription.NumeroCompte = MyDr.GetString(7);
                        inscription.Compte = MyDr.GetString(8);
                        inscription.Montant = MyDr.GetDecimal(9);
                        inscription.Devise = MyDr.GetString(10);
                        inscription.TypeDeLigne = (Inscription.TypeLigne)MyDr.GetInt16(11);
                        inscription.Ordre = MyDr.GetInt32(12);
                        inscription.IdDevise = MyDr.GetInt32(13);
                        // Exchange rate and payment description can be NULL, and for NULL those
                        // properties keep their initial values.
                        if (!MyDr.IsDBNull(14))
                            inscription.ExchangeRate = new decimal?(MyDr.GetDecimal(14));
                        inscription.IdCompte = MyDr.GetInt32(15);
                        if (!MyDr.IsDBNull(16))
                            inscription.Commentaire = MyDr.GetString(16);
                        inscription.IdSucc = MyDr.GetInt32(17);
                        inscriptionList.Add(inscription);
                    }
                    // The connection is closed and the parameters cleared before returning, and
                    // cnx is then disposed as the using block ends.
                    MyCommande.Connection.Close();
                    MyCommande.Parameters.Clear();
                    return inscriptionList;
                }
            }

            /// <summary>
            /// Totals the untransferred amounts up to date per payable, branch and GL account.
            /// transfererSeulement decides whether supplier invoices, supplier payments or both are
            /// counted, and an idSuccursale above 0 limits the totals to one branch.
            /// </summary>
            public List<Comptabilite.Fournisseur.Transfert.GrandLivre> GetGrandLivre(
              DateTime date,
              Parametre.Comptabilite.Usager.TransfererSeulement transfererSeulement,
              int idSuccursale)
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand MyCommande = cnx.MySqlCommande; MyCommande.Parameters.Add("@date", MySqlDbType.Date).Value = date; MyCommande.Parameters.Add("@idDeviseDefault", MySqlDbType.Int32).Value = new Parametre.Comptabilite(null, null).IdDeviseDefaut;
                    if (idSuccursale > 0)
                        MyCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                    // The outer query wraps one or two inner SELECTs in a derived table x and sums
                    // them again. An invoice total and a payment total on the same payable, branch
                    // and account therefore become one row.
                    MyCommande.CommandText = "select IdPayable, Payable, IdCompte, NoCompte, Compte, sum(Montant) Montant, IdDevise, Devise, sum(DeviseEtrangere) DeviseEtrangere, IdSucc from (";
                    // The invoice half is written for every value except seulementPaiements.
                    if (transfererSeulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements)
                    {
                        // Invoice lines are summed per payable, branch and account, together with
                        // their foreign-currency amounts. Only unposted invoices dated on or
                        // before @date count, with no authorization test.
                        MyCommande.CommandText += "select f.idpayable IdPayable, p.description Payable, gl.idcompte IdCompte, c.numero NoCompte, c.description Compte, sum(gl.montant) Montant, d.iddevise IdDevise, d.iso_code Devise, sum(gl.montant_devise_etrangere) DeviseEtrangere, f.idsuccursale IdSucc from fournisseur_s_facture as f join fournisseur_s_facture_gl as gl on gl.idfacture = f.idfacture join comptes_gl as c on c.idcomptes_gl = gl.idcompte join payable as p on p.idpayable = f.idpayable join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur join devise as d on d.iddevise = c.iddevise where f.date <= @date and f.impact_gl = 0 and f.inscrit_gl = 0 ";
                        if (idSuccursale > 0)
                            MyCommande.CommandText += "and f.idsuccursale = @idSucc ";
                        MyCommande.CommandText += "group by f.idpayable, f.idsuccursale, gl.idcompte ";
                    }
                    // UNION ALL is written only when transfererSeulement is na, a value that also
                    // passes both half conditions, so both SELECTs are present in that case.
                    if (transfererSeulement == Parametre.Comptabilite.Usager.TransfererSeulement.na)
                        MyCommande.CommandText += "union all ";
                    if (transfererSeulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures)
                    {
                        // The payment half requires paiement_autorise = 1, as the payment list
                        // does, and contributes 0 as its foreign-currency amount.
                        MyCommande.CommandText += "select pmt.idpayable IdPayable, p.description Payable, gl.idcompte IdCompte, c.numero NoCompte, c.description Compte, sum(gl.montant) Montant, d.iddevise IdDevise, d.iso_code Devise, sum(0) DeviseEtrangere, pmt.idsuccursale IdSucc from fournisseur_s_paiement as pmt join fournisseur_s_paiement_gl as gl on gl.idpaiement = pmt.idfournisseur_paiement join comptes_gl as c on c.idcomptes_gl = gl.idcompte join payable as p on p.idpayable = pmt.idpayable join devise as d on d.iddevise = c.iddevise where pmt.date <= @date and pmt.paiement_autorise = 1 and pmt.impact_gl = 0 and pmt.inscrit_gl = 0 ";
                        if (idSuccursale > 0)
                            MyCommande.CommandText += "and pmt.idsuccursale = @idSucc ";
                        MyCommande.CommandText += "group by pmt.idpayable, pmt.idsuccursale, gl.idcompte";
                    }
                    // Final totals per payable, branch and account, sorted by payable, branch,
                    // then account number. Zero totals are kept.
                    MyCommande.CommandText += ") x group by IdPayable, IdSucc, IdCompte /*having Montant <> 0*/ order by IdPayable, IdSucc, NoCompte;";
                    MyCommande.Connection.Open();
                    MySqlDataReader MyDr = MyCommande.ExecuteReader();
                    List<Comptabilite.Fournisseur.Transfert.GrandLivre> grandLivreList = new List<Comptabilite.Fournisseur.Transfert.GrandLivre>();
                    while (MyDr.Read())
                    {
                        Comptabilite.Fournisseur.Transfert.GrandLivre grandLivre = new Comptabilite.Fournisseur.Transfert.GrandLivre();
                        grandLivre.IdPayable = MyDr.GetInt32(0);
                        grandLivre.Payable = MyDr.GetString(1);
                        grandLivre.IdCompte = MyDr.GetInt32(2);
                        grandLivre.NumeroCompte = MyDr.GetString(3);
                        grandLivre.Compte = MyDr.GetString(4);
                        grandLivre.Montant = MyDr.GetDecimal(5);
                        grandLivre.IdDevise = MyDr.GetInt32(6);
                        grandLivre.Devise = MyDr.GetString(7);
                        // DeviseEtrangere is set only when the summed value is not NULL.
                        if (!MyDr.IsDBNull(8))
                            grandLivre.DeviseEtrangere = MyDr.GetDecimal(8);
                        grandLivre.IdSucc = MyDr.GetInt32(9);
                        grandLivreList.Add(grandLivre);
                    }
                    MyCommande.Connection.Close();
                    MyCommande.Parameters.Clear();
                    return grandLivreList;
                }
            }

            /// <summary>
            /// Searches archived ledger entries, newest number first, returning at most 500 rows.
            /// numero is a prefix match and date is parsed by position as above. description,
            /// payable and periode each require all of their space-separated words to appear.
            /// </summary>
            public List<Comptabilite.EcritureComptable.Archive> GetLstArchivePourRecherche(
              string numero,
              string date,
              string description,
              string payable,
              string periode)
            {
                int year = 0;
                int monthNum = 0;
                int dayNum = 0;
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand MyCommande = cnx.MySqlCommande;
                    if (!string.IsNullOrWhiteSpace(numero))
                        MyCommande.Parameters.Add("@num", MySqlDbType.String).Value = string.Format("{0}%", numero);
                    // Uses the same date parsing: "2023" filters by year only, "202311" by year
                    // and month 11.
                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        try
                        {
                            if (date.Length == 8)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                monthNum = Convert.ToInt32(date.Substring(4, 2));
                                dayNum = Convert.ToInt32(date.Substring(6, 2));
                            }
                            else if (date.Length == 6)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                monthNum = Convert.ToInt32(date.Substring(4, 2));
                            }
                            else if (date.Length == 4)
                                year = Convert.ToInt32(date);
                        }
                        catch (FormatException)
                        {
                        }
                        if (year > 0)
                            MyCommande.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (monthNum > 0)
                            MyCommande.Parameters.Add("@month", MySqlDbType.Int32).Value = monthNum;
                        if (dayNum > 0)
                            MyCommande.Parameters.Add("@day", MySqlDbType.Int32).Value = dayNum;
                    }
                    // Periode is the exercise description, " - ", then the period description, or
                    // '' when either is missing, so it is never NULL. The left join on
                    // ecriture_comptable leaves column 6 NULL when the archive has no linked
                    // entry, and "where 1 = 1" lets each filter begin with "and".
                    MyCommande.CommandText = "select ar.idecriture_comptable_archive, ar.numero, ar.date, ar.description, pay.description Payable, ifnull(concat(ex.description, ' - ', p.description), '') Periode, e.numero from ecriture_comptable_archive as ar join payable as pay on pay.idpayable = ar.idpayable left join exercice_periode as p on p.idexercice_periode = ar.idperiode left join exercice as ex on ex.idexercice = p.idexercice left join ecriture_comptable as e on e.idecriture_comptable = ar.idecriture where 1 = 1 ";
                    if (!string.IsNullOrWhiteSpace(numero))
                        MyCommande.CommandText += "and ar.numero like @num ";
                    if (year > 0)
                        MyCommande.CommandText += "and year(ar.date) = @year ";
                    if (monthNum > 0)
                        MyCommande.CommandText += "and month(ar.date) = @month ";
                    if (dayNum > 0)
                        MyCommande.CommandText += "and day(ar.date) = @day ";
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        int i = 0;
                        foreach (string mot in description.Split(new string[1]
                        {
              " "
                        }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            // Each description word is bound once under its own numbered name and
                            // appended as an AND, so every word must appear.
                            string nomParam = "@motDesc" + i;
                            MyCommande.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + mot + "%";
                            MyCommande.CommandText = MyCommande.CommandText + "and ar.description like " + nomParam + " ";
                            i++;
                        }
                    }
                    // Payable and Periode are SELECT aliases, which MySQL lets HAVING reference
                    // but not WHERE, so these word filters go into a HAVING clause opened by
                    // "having 1 = 1".
                    if (!string.IsNullOrWhiteSpace(payable) || !string.IsNullOrWhiteSpace(periode))
                        MyCommande.CommandText += "having 1 = 1 ";
                    if (!string.IsNullOrWhiteSpace(payable))
                    {
                        int i = 0;
                        foreach (string mot in payable.Split(new string[1]
                        {
              " "
                        }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string nomParam = "@motPayable" + i;
                            MyCommande.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + mot + "%";
                            MyCommande.CommandText = MyCommande.CommandText + "and Payable like " + nomParam + " ";
                            i++;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(periode))
                    {
                        int i = 0;
                        foreach (string mot in periode.Split(new string[1]
                        {
              " "
                        }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string nomParam = "@motPeriode" + i;
                            MyCommande.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + mot + "%";
                            MyCommande.CommandText = MyCommande.CommandText + "and Periode like " + nomParam + " ";
                            i++;
                        }
                    }
                    // The 500-row cap applies after sorting by ar.numero descending, so the
                    // highest numbers are kept.
                    MyCommande.CommandText += "order by ar.numero desc limit 500;";
                    MyCommande.Connection.Open();
                    MySqlDataReader MyDr = MyCommande.ExecuteReader();
                    List<Comptabilite.EcritureComptable.Archive> archiveList = new List<Comptabilite.EcritureComptable.Archive>();
                    while (MyDr.Read())
                    {
                        // idEcritureComptable stays null when the archive has no linked entry.
                        int? idEcritureComptable = new int?();
                        if (!MyDr.IsDBNull(6))
                            idEcritureComptable = new int?(MyDr.GetInt32(6));
                        // The seventh constructor argument is passed as null.
                        archiveList.Add(new Comptabilite.EcritureComptable.Archive(MyDr.GetInt32(0), MyDr.GetInt32(1), MyDr.GetDateTime(2), MyDr.GetString(3), MyDr.GetString(4), MyDr.GetString(5), null, idEcritureComptable));
                    }
                    MyCommande.Connection.Close();
                    return archiveList;
                }
            }
            /// <summary>
            /// Returns the totals per payable and account stored in one archive's detail rows,
            /// leaving out zero totals. Dapper maps columns to GrandLivre properties by alias, so
            /// the aliases must match property names. Its default buffered Query returns a List,
            /// which the cast relies on.
            /// </summary>
            public List<Comptabilite.Fournisseur.Transfert.GrandLivre> GetGrandLivrePourArchive(int idArch)
            {
                // The idrecevable and recevable columns come back as IdPayable and Payable, and
                // DeviseEtrangere is 0 when NULL.
                string sql = "select dtl.idrecevable IdPayable, dtl.recevable Payable, dtl.idcompte_gl IdCompte, dtl.no_compte NumeroCompte, dtl.compte Compte, sum(dtl.montant) Montant, dtl.iddevise IdDevise, dtl.devise Devise, ifnull(dtl.montant_devise_etrangere, 0) DeviseEtrangere, 0 DeviseDefault from ecriture_comptable_archive_detail as dtl where dtl.idecriture_comptable_archive = @idArch group by IdPayable, IdCompte having Montant <> 0 order by IdPayable, NumeroCompte;";
                using (IDbConnection cnx = new MySqlConnection(Util.GetConnectionString(null, true)))
                {
                    DynamicParameters dynamicParameters = new DynamicParameters();
                    // @idArch is bound as an Int32 input, with size, precision and scale left
                    // unset.
                    dynamicParameters.Add("@idArch", idArch, new DbType?(DbType.Int32), new ParameterDirection?(ParameterDirection.Input), new int?(), new byte?(), new byte?());
                    // A null timeout leaves the command at its default timeout.
                    int? delaiCommande = new int?();
                    CommandType? cmdType = new CommandType?(CommandType.Text);
                    return (List<Comptabilite.Fournisseur.Transfert.GrandLivre>)SqlMapper.Query<Comptabilite.Fournisseur.Transfert.GrandLivre>(cnx, sql, dynamicParameters, commandTimeout: delaiCommande, commandType: cmdType);
                }
            }
            /// <summary>
            /// Returns one archive's detail lines as Inscription objects, sorted by payable,
            /// shifted type, date, inscription id and line order. Dapper fills properties by alias,
            /// as in GetGrandLivrePourArchive.
            /// </summary>
            public List<Inscription> GetLstInscriptionGLPourArchive(int idArch)
            {
                // type_inscription_aff is reduced by 2 in SQL, so a stored 4 comes back as 2 and a
                // stored 3 as 1. The sort on TypeInscriptionAff uses that shifted value.
                string sql = "select dtl.idinscription IdInscription, dtl.type_inscription_aff - 2 TypeInscriptionAff, dtl.idrecevable IdPayable, dtl.recevable Payable, dtl.iddevise IdDevise, dtl.devise Devise, dtl.numero Numero, dtl.date Date, dtl.client Fournisseur, dtl.idcompte_gl IdCompte, dtl.no_compte NumeroCompte, dtl.compte Compte, dtl.montant Montant, dtl.ordre Ordre from ecriture_comptable_archive_detail as dtl where dtl.idecriture_comptable_archive = @idArch order by IdPayable, TypeInscriptionAff, Date, IdInscription, Ordre;";
                using (IDbConnection cnx = new MySqlConnection(Util.GetConnectionString(null, true)))
                {
                    DynamicParameters dynamicParameters = new DynamicParameters();
                    dynamicParameters.Add("@idArch", idArch, new DbType?(DbType.Int32), new ParameterDirection?(ParameterDirection.Input), new int?(), new byte?(), new byte?());
                    dynamicParameters.Add("@idDevDefault", new Parametre.Comptabilite(null, null).IdDeviseDefaut, new DbType?(DbType.Int32), new ParameterDirection?(ParameterDirection.Input), new int?(), new byte?(), new byte?());
                    int? delaiCommande = new int?();
                    CommandType? cmdType = new CommandType?(CommandType.Text);
                    // The cast to List relies on Dapper's default buffered Query, as above.
                    return (List<Inscription>)SqlMapper.Query<Inscription>(cnx, sql, dynamicParameters, commandTimeout: delaiCommande, commandType: cmdType);
                }
            }
        }
        public partial class ConciliationBancaire
        {
            /// <summary>
            /// Empty constructor, so creating an instance runs no setup here.
            /// </summary>
            public ConciliationBancaire()
            { 

            }
        }
    }
}
