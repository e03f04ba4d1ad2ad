/*
 * Reads invoice and transaction totals, taxable amounts, state flags and import links from a MySQL
 * database. Every query method follows the same cycle: create a Connexion (for a given database
 * and address when supplied, otherwise with defaults), take its MySqlCommand, bind parameters, set
 * the SQL, open the connection, read rows, then close the connection and clear the parameters
 * before returning. Line amounts are computed throughout with one formula: quantity times (price
 * minus price × discount), with the unit price and the line total each cast to decimal(10,2). The
 * only method that combines others is EstEntierementPaye, which adds up GetTotauxPourFacture's
 * stored amounts and compares them with the paid total from the payment data object.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
   public partial class GetDatabase
    {

        public partial class Facturation
        {

            /// <summary>
            /// Returns the stored subtotal, two tax amounts and two tax labels of the invoice whose
            /// number matches; when no invoice matches, the caller gets a default-constructed
            /// StructTotaux.
            /// </summary>
            public StructTotaux GetTotauxPourFacture(string numero, string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                    Commande.CommandText = "select sous_total, taxe1, taxe2, libelle_taxe1, libelle_taxe2 from transactions_facture where numero = @num;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    StructTotaux result = new StructTotaux();
                    // Only the first returned row is used, so if several invoices share a number
                    // the others are ignored.
                    if (Lecteur.Read())
                        result = new StructTotaux(Lecteur.GetDecimal(0), Lecteur.GetDecimal(1),
                                                Lecteur.GetDecimal(2), Lecteur.GetString(3),
                                                Lecteur.GetString(4));
                    Commande.Connection.Close();
                    // Clearing removes the @num binding from the command obtained through the
                    // connection once the result has been read.
                    Commande.Parameters.Clear();
                    return result;
                }
            }

            /// <summary>
            /// Recomputes the same totals as GetTotauxPourFacture from the transaction's detail
            /// lines and tax group instead of reading amounts stored on an invoice.
            /// </summary>
            public StructTotaux GetTotauxBackUp (int idTransac, string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Commande.CommandText = "select @st:= (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) from transactions_detail as dtl where dtl.idtransaction = t.idtransactions) ST, @taxe1Argent:= cast(@st * ifnull((select tx.taux from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1), 0) as decimal(10,2)) Taxe1, @taxe2Argent:= cast(@st * ifnull((select tx.taux from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1, 1), 0) as decimal(10,2)) Taxe2, ifnull((select tx.abbreviation from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1), '') Libelle1, ifnull((select tx.abbreviation from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1, 1), '') Libelle2 from transactions as t  where t.idtransactions = @idTransac;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    StructTotaux result = new StructTotaux();
                    // With no transaction row the fields keep their default values; when a row is
                    // returned, the ifnull wrappers keep the tax and label columns from being
                    // NULL.
                    if (Lecteur.Read())
                    {
                        result.soustotal = Lecteur.GetDecimal(0);
                        result.taxe1 = Lecteur.GetDecimal(1);
                        result.taxe2 = Lecteur.GetDecimal(2);
                        result.libelleTaxe1 = Lecteur.GetString(3);
                        result.libelleTaxe2 = Lecteur.GetString(4);
                    }
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return result;
                }
            }
            /// <summary>
            /// Sums the taxable line amounts attached to one invoice. The left join keeps lines
            /// without a product row (p.id is null) and counts them as taxable; lines whose product
            /// has non_taxable set are left out.
            /// </summary>
            public decimal GetTotauxTaxableParIdFacture(int idFacture, bool ignorerRetenue = false, string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idFacture", MySqlDbType.Int32).Value = idFacture;
                    // The base text ends with a space so that the optional clause below can be
                    // appended directly.
                    Commande.CommandText = "select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idfacture = @idFacture and (p.id is null or p.non_taxable = 0) ";
                    // When ignorerRetenue is true, only lines with retenue_contractuelle = 0 are
                    // summed; otherwise that column does not filter anything.
                    if (ignorerRetenue)
                        Commande.CommandText += "and dtl.retenue_contractuelle = 0";
                    // The terminator is appended after either branch so the statement is closed in
                    // both cases.
                    Commande.CommandText += ";";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    decimal result = 0;
                    // The sum is wrapped in ifnull, so an invoice with no taxable lines reads 0
                    // rather than NULL.
                    if (Lecteur.Read())
                    {
                        result = Lecteur.GetDecimal(0);
                    }
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return result;
                }
            }

            /// <summary>
            /// Same taxable sum as GetTotauxTaxableParIdFacture, but over every line of a
            /// transaction, whatever invoice they belong to, and with no option to filter on
            /// retenue_contractuelle.
            /// </summary>
            public decimal GetTotauxTaxableParIdTransac(int idTransac, string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Commande.CommandText = "select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = @idTransac and (p.id is null or p.non_taxable = 0);";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    decimal result = 0;
                    if (Lecteur.Read())
                    {
                        result = Lecteur.GetDecimal(0);
                    }
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return result;
                }
            }

            /// <summary>
            /// Sums the taxable amounts of an explicit set of detail lines, using the same product
            /// filter as the other taxable sums. The list must not be null, because its Count is
            /// read before anything else.
            /// </summary>
            public decimal GetTotauxTaxableParLstLignesDetail(List <int> lstIdLignes, string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.CommandText = "select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where (p.id is null or p.non_taxable = 0) ";
                    // An empty list returns 0 straight away, before any connection is opened.
                    if (lstIdLignes.Count > 0)
                    {
                        Commande.CommandText += " and (";
                    } else
                    {
                        return 0;
                    }
                    bool first = true;
                    // Builds an OR chain with the integer ids written directly into the text.
                    // Example: [4, 9] yields "( dtl.idtransactions_detail = 4 or
                    // dtl.idtransactions_detail = 9 );". A repeated id only repeats its condition
                    // and does not count the line twice.
                    foreach(int id in lstIdLignes)
                    {
                        if (first)
                            Commande.CommandText += " dtl.idtransactions_detail =  " + id;
                        else
                            Commande.CommandText += " or dtl.idtransactions_detail =  " + id;
                        first = false;
                    }
                    Commande.CommandText += " );";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    decimal result = 0;
                    if (Lecteur.Read())
                    {
                        result = Lecteur.GetDecimal(0);
                    }
                    Commande.Connection.Close();
                    // No parameter was bound here, so this clear has nothing of this method's own
                    // to remove.
                    Commande.Parameters.Clear();
                    return result;
                }
            }

            /// <summary>
            /// Permet de déterminer si la facturation de la transaction est forfaitaire
            /// </summary>
            /// <returns>True est la transaction est forfaitaire sinon False</returns>
            public bool EstForfaitaire(int idTransac, string database = null, string address = null)
            {
                // Reads the type of the first invoice found for the transaction. With no invoice
                // the type stays 'globale', so the result is false.
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Commande.CommandText = "select type from transactions_facture where idtransaction = @idTransac limit 1;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    Transaction.Facture.TypeDeFacture type = Transaction.Facture.TypeDeFacture.globale;
                    bool retour = false;
                    if (Lecteur.Read())
                        type = (Transaction.Facture.TypeDeFacture)Lecteur.GetInt16(0);
                    if (type == Transaction.Facture.TypeDeFacture.forfaitaire)
                        retour = true;
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Permet de déterminer si la facturation de la transaction est progressive
            /// </summary>
            /// <returns>True est la transaction est progressive sinon False</returns>
            public bool EstProgressive(int idTransac)
            {
                // Same check as EstForfaitaire but for the 'progressive' type, and always against
                // the default connection, since it has no database or address parameters.
                using (Connexion con = new Connexion())
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Commande.CommandText = "select type from transactions_facture where idtransaction = @idTransac limit 1;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    Transaction.Facture.TypeDeFacture type = Transaction.Facture.TypeDeFacture.globale;
                    bool retour = false;
                    if (Lecteur.Read())
                        type = (Transaction.Facture.TypeDeFacture)Lecteur.GetInt16(0);
                    if (type == Transaction.Facture.TypeDeFacture.progressive)
                        retour = true;
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return retour;
                }
            }


            /// <summary>
            /// True when at least one invoice of the transaction has numero_acomba set to a
            /// non-empty value. A NULL in that column fails the &lt;&gt; '' test, so it counts as
            /// not transferred.
            /// </summary>
            public bool EstTransfere(int idTransac)
            {
                using (Connexion con = new Connexion())
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Commande.CommandText = "select idtransactions_facture from transactions_facture where idtransaction = @idTransac and numero_acomba <> '' limit 1;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    // HasRows is checked without calling Read, because only the existence of a row
                    // matters.
                    bool retour = Lecteur.HasRows;
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// True when an invoice of the transaction is linked to an inscription_client row that
            /// has inscrit_au_gl = 1; no columns other than the id are read.
            /// </summary>
            public bool EstTransfereAuGL(int idTransac, string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Commande.CommandText = "select ins.idinscription_client from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 where f.idtransaction = @idTransac limit 1;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    bool retour = Lecteur.HasRows;
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return retour;
                }
            }


            /// <summary>
            /// True when the transaction has no line that is still uninvoiced (idfacture NULL or
            /// 0). Lines whose product is the return-adjustment product configured in parametre are
            /// excluded by the left join plus the "is null" test. A transaction with no lines at
            /// all also returns true.
            /// </summary>
            public bool EstFactureEnEntier(int idTransac)
            {
                using (Connexion con = new Connexion())
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Commande.CommandText = "select idtransactions_detail from transactions_detail as dtl left join parametre as p on p.idproduit_ajustement_retour_marchandise = dtl.idproduit where dtl.idtransaction = @idTransac and(dtl.idfacture is null or dtl.idfacture = 0) and p.idproduit_ajustement_retour_marchandise is null limit 1;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    bool retour = !Lecteur.HasRows;
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// True when no line is joined to a product with non_taxable = 0. Because this is an
            /// inner join, lines without a product row are not counted, whereas the taxable sums
            /// above treat such lines as taxable.
            /// </summary>
            public bool EstEntierementNonTaxable(int idTransac)
            {
                using (Connexion con = new Connexion())
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Commande.CommandText = "select idtransactions_detail from transactions_detail as dtl join produit as p on p.id = dtl.idproduit where dtl.idtransaction = @idTransac and p.non_taxable = 0 limit 1;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    bool retour = true;
                    if (Lecteur.HasRows)
                        retour = false;
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Mirror of EstEntierementNonTaxable: true when no line has a product with non_taxable
            /// = 1, so a transaction with no lines also returns true.
            /// </summary>
            public bool EstEntierementTaxable(int idTransac)
            {
                using (Connexion con = new Connexion())
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Commande.CommandText = "select idtransactions_detail from transactions_detail as dtl join produit as p on p.id = dtl.idproduit where dtl.idtransaction = @idTransac and p.non_taxable = 1 limit 1;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    bool retour = true;
                    if (Lecteur.HasRows)
                        retour = false;
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// True when at least one transactions_priorite row points at a detail line of this
            /// transaction; the transaction filter sits in the join condition.
            /// </summary>
            public bool TransactionAvecReserve(int idTransac)
            {
                using (Connexion con = new Connexion())
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Commande.CommandText = "select p.idtransactions_priorite from transactions_priorite as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idtransaction = @idTransac limit 1;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    bool retour = Lecteur.HasRows;
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// True when some line has a product with non_taxable = 1. For the same data this is
            /// the opposite of EstEntierementTaxable, but this method can target a chosen database
            /// and address.
            /// </summary>
            public bool TransactionAvecProduitNonTaxables(int idTransac, string database = null, string address = null)
            {
                using (Connexion con = new Connexion(database, address))
                {
                MySqlCommand Commande = con.MySqlCommande;
                Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                Commande.CommandText = "select idtransactions_detail from transactions_detail as dtl join produit as p on dtl.idproduit = p.id and dtl.idtransaction = @idTransac where p.non_taxable = 1 limit 1;";
                Commande.Connection.Open();
                MySqlDataReader Lecteur = Commande.ExecuteReader();
                bool retour = Lecteur.HasRows;
                Commande.Connection.Close();
                Commande.Parameters.Clear();
                return retour;
                }
            }

            /// <summary>
            /// Returns the display label of a transaction type, in English when Langue.IsAnglais()
            /// is true and in French otherwise.
            /// </summary>
            public string TypeTransactionToString (Transaction.TypeDeTransaction type)
            {
                switch (type)
                {
                    case Transaction.TypeDeTransaction.annule:
                        if (Langue.IsAnglais())
                            return "Canceled";
                        return ("Annulé");

                    case Transaction.TypeDeTransaction.bonDeVente:
                        if (Langue.IsAnglais())
                            return "Purchase agreement";
                        return ("Bon de vente");

                    case Transaction.TypeDeTransaction.facture:
                        if (Langue.IsAnglais())
                            return "Invoice";
                        return ("Facture");

                    case Transaction.TypeDeTransaction.factureDirecte:
                        if (Langue.IsAnglais())
                            return "Cash sale";
                        return ("Facture directe");

                    case Transaction.TypeDeTransaction.soumission:
                        if (Langue.IsAnglais())
                            return "Quotation";
                        return ("Soumission");

                    case Transaction.TypeDeTransaction.appelservice:
                        if (Langue.IsAnglais())
                            return "Service call";
                        return ("Appel de service");

                    // Any enum value without a case here maps to an empty string instead of
                    // raising an error.
                    default:
                        return (string.Empty);

                }
            }

            /// <summary>
            /// 0 = total facture / 1 = total paye / 2 = groupe taxe / 3 = compte de charge / 4 = recevable / 5 = taxable
            /// </summary>
            public object[] GetSoldeTransac(int idTransac, string database = null, string address = null)
            {
                // Returns all six values in one aggregate row. Slot 0 sums the lines with NULL
                // quantity, price and discount treated as 0. Slot 1 adds montant + escompte from
                // the payment lines of non-cancelled payments (annule is null). Slots 2 and 4 come
                // from the transaction, slot 3 comes from the client, and slot 5 sums only the
                // lines that have no product or a taxable product. Example: a taxable line of
                // 23.00 and a non-taxable line of 10.00 give 33.00 in slot 0 and 23.00 in slot 5.
                using (Connexion con = new Connexion(database, address))
                {
                MySqlCommand Commande = con.MySqlCommande;
                Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // Without GROUP BY this aggregate returns one row even when the transaction has no
                // detail lines; in that case the transaction and client columns come back NULL and
                // the slot-5 sum is NULL.
                Commande.CommandText = "select ifnull(sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10,2)) as decimal(10,2))), 0), ifnull((select sum(dtlp.montant + ifnull(dtlp.escompte, 0)) from transactions_paiement_detail as dtlp join transactions_paiement as p on p.idpaiement = dtlp.idpaiement and p.annule is null where dtlp.idtransaction = @idTransac), 0), t.idtaxe_groupe, c.compte_charge, t.idrecevable, sum(if((p.id is not null and p.non_taxable = 0) or p.id is null,cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)),0)) from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction left join produit as p on p.id = dtl.idproduit join client_s as c on c.idclient = t.idclient where dtl.idtransaction = @idTransac;";
                Commande.Connection.Open();
                MySqlDataReader Lecteur = Commande.ExecuteReader();
                // These defaults are kept for any column that comes back NULL. They are boxed ints
                // and a bool, so those slots are not decimals unless a value was read.
                object[] result = new object[6] { 0, 0, 0, false,1, 0 };
                if (Lecteur.Read())
                {
                    if (!Lecteur.IsDBNull(0)) result[0] = Lecteur.GetDecimal(0);
                    if (!Lecteur.IsDBNull(1)) result[1] = Lecteur.GetDecimal(1);
                    if (!Lecteur.IsDBNull(2)) result[2] = Lecteur.GetInt32(2);
                    // compte_charge is stored as a small integer; any nonzero value becomes true.
                    if (!Lecteur.IsDBNull(3)) result[3] = Convert.ToBoolean(Lecteur.GetInt16(3));
                    if (!Lecteur.IsDBNull(4)) result[4] = Lecteur.GetInt32(4);
                    if (!Lecteur.IsDBNull(5)) result[5] = Lecteur.GetDecimal(5);

                }
                Commande.Connection.Close();
                Commande.Parameters.Clear();
                return result;
                }
            }

            /// <summary>
            /// Looks up the invoice by number through the singleton; when it is not found, the
            /// method returns false.
            /// </summary>
            public bool EstEntierementPaye(string noFacture)
            {
                Transaction.Facture lFacture =  Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParNumero (noFacture);
                if (lFacture != null)
                {
                    StructTotaux struct1 = GetTotauxPourFacture(noFacture);
                    // The invoice total is the stored subtotal plus both stored taxes, for example
                    // 100.00 + 5.00 + 9.98 = 114.98.
                    decimal totalFacture = struct1.soustotal + struct1.taxe1 + struct1.taxe2;

                    decimal totalPaye = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetTotalPayeParFacture(lFacture.IdFacture);

                    // A payment equal to or above the total counts as fully paid. With the total
                    // above, 114.98 paid returns true, while 114.97 returns false.
                    if (totalPaye < totalFacture)
                        return false;
                    else
                        return true;
                }
                    return false;
            }


            /// <summary>
            /// Reads the cueillette_imprime flag of the transaction. A missing transaction or a
            /// NULL flag yields false, and any nonzero value yields true.
            /// </summary>
            public bool EstImprime(int idTransac)
            {
                using (Connexion con = new Connexion())
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    Commande.CommandText = "select cueillette_imprime from transactions where idtransactions = @idTransac;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    bool retour = false;
                    if (Lecteur.Read() && !Lecteur.IsDBNull(0))
                        retour = Convert.ToBoolean(Lecteur.GetInt16(0));
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Counts every row in transactions, whatever its type or state; nothing is bound, so
            /// no parameters are cleared.
            /// </summary>
            public int GetNbreTransaction()
            {
                using (Connexion con = new Connexion())
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.CommandText = "select count(idtransactions) from transactions;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    int retour = 0;
                    if (Lecteur.Read())
                        retour = Lecteur.GetInt32(0);
                    Commande.Connection.Close();
                    return retour;
                }
            }

            /// <summary>
            /// Returns the first transaction carrying the given identite_importe, or null when none
            /// exists. Only its id, type, imported-entity id and reference are filled in, and the
            /// pooling flag is passed on to the Connexion.
            /// </summary>
            public Transaction GetTransactionParIdEntiteImporte(int identiteImporte, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion con = new Connexion(database, address, pooling))
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@identite_importe", MySqlDbType.Int32).Value = identiteImporte;
                    Commande.CommandText = "select idtransactions, type_transaction, identite_importe, reference from transactions where identite_importe = @identite_importe limit 1;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    Transaction lTransaction = null;
                    if (Lecteur.Read())
                    {
                        int idTransaction = Lecteur.GetInt32(0);
                        // The stored type is a 16-bit integer cast directly to the
                        // transaction-type enum.
                        Transaction.TypeDeTransaction type = (Transaction.TypeDeTransaction)Lecteur.GetInt16(1);
                        lTransaction = new Transaction();
                        lTransaction.IdTransaction = idTransaction;
                        lTransaction.TypeTransaction = type;
                        if (!Lecteur.IsDBNull(2))
                            lTransaction.IdEntiteImporte = Lecteur.GetInt32(2);
                        // The reference column is read with no NULL check, unlike identite_importe
                        // just above.
                        int reference = Lecteur.GetInt32(3);
                        lTransaction.Reference = reference;
                    }
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return lTransaction;
                }
            }

            /// <summary>
            /// Retourne l'IdEntiteImporte de toutes les soumissions qui ne sont pas <= 0
            /// </summary>
            public List<int> GetLstIdentiteImporteSoumissions(string database = null, string address = null, bool pooling = true)
            {
                // Collects the imported-entity ids of transactions whose type code is 1. NULLs are
                // excluded both in SQL and by the reader check, and values of 0 or below are
                // dropped in code, so duplicates in the table stay duplicated in the list.
                using (Connexion con = new Connexion(database, address, pooling))
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    // filtrage des soumissions
                    Commande.CommandText = "SELECT identite_importe FROM transactions WHERE identite_importe IS NOT NULL AND type_transaction = 1; ";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    List<int> lstIdIdentiteImporte = new();
                    while (Lecteur.Read())
                    {
                        if (!Lecteur.IsDBNull(0))
                        {
                            int idIdentiteImporte = Lecteur.GetInt32(0);
                            if (idIdentiteImporte > 0)
                                lstIdIdentiteImporte.Add(idIdentiteImporte);
                        }
                    }
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return lstIdIdentiteImporte;
                }
            }

            /// <summary>
            /// Retourne la liste des projets tpl importés
            /// </summary>
            public List<Transaction.ProjetTplImporteInfo> GetLstProjetsTplImportes(string database = null, string address = null, bool pooling = true)
            {
                // Lists every transaction with a positive identite_importe, whatever its type.
                // Each row is mapped to a ProjetTplImporteInfo, with any NULL column read as 0.
                using (Connexion con = new Connexion(database, address, pooling))
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.CommandText = @" SELECT identite_importe, idtransactions, type_transaction, reference FROM transactions WHERE identite_importe IS NOT NULL AND identite_importe > 0;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    List<Transaction.ProjetTplImporteInfo> liste = new();
                    while (Lecteur.Read())
                    {
                        Transaction.ProjetTplImporteInfo item = new()
                        {
                            IdProjetTpl = Lecteur.IsDBNull(0) ? 0 : Lecteur.GetInt32(0),
                            IdTransaction = Lecteur.IsDBNull(1) ? 0 : Lecteur.GetInt32(1),
                            TypeTransaction = Lecteur.IsDBNull(2) ? 0 : Lecteur.GetInt32(2),
                            Reference = Lecteur.IsDBNull(3) ? 0 : Lecteur.GetInt32(3),
                        };
                        // The SQL already keeps only positive ids, so this test drops nothing
                        // unless that filter changes.
                        if (item.IdProjetTpl > 0)
                        {
                            liste.Add(item);
                        }
                    }
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return liste;
                }
            }

            /// <summary>
            /// Returns the geolocation points of one transaction in id order. Longitude and
            /// latitude are read as decimals, and none of the four columns is checked for NULL.
            /// </summary>
            public List<Transaction.GeolocalisationTransaction> GetLstGeolocalisationParIdTransaction(int idTransaction, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion con = new Connexion(database, address, pooling))
                {
                    MySqlCommand Commande = con.MySqlCommande;
                    Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idTransaction;
                    Commande.CommandText = "select id_geolocalisation, idtransaction, longitude, latitude from transactions_geolocalisation where idtransaction = @id order by id_geolocalisation;";
                    Commande.Connection.Open();
                    MySqlDataReader Lecteur = Commande.ExecuteReader();
                    List<Transaction.GeolocalisationTransaction> lstGeo = new();
                    while (Lecteur.Read())
                    {
                        // The constructor receives the arguments in the order point id,
                        // transaction id, longitude, latitude.
                        Transaction.GeolocalisationTransaction geo = new Transaction.GeolocalisationTransaction(
                            Lecteur.GetInt32(0),
                            Lecteur.GetInt32(1),
                            Lecteur.GetDecimal(2),
                            Lecteur.GetDecimal(3));
                        lstGeo.Add(geo);
                    }
                    Commande.Connection.Close();
                    Commande.Parameters.Clear();
                    return lstGeo;
                }
            }

        }
    }
}
