/*
 * Reads supplier invoices, supplier payments, countries, provinces, credit types and currencies
 * from MySQL and turns each row into the matching Comptabilite object. Every method takes a
 * MySqlCommand from the caller, which owns the connection. The method overwrites the command's
 * CommandText, runs a reader, maps the columns by position and closes or disposes the reader
 * before it returns. Methods that add a parameter clear the command's Parameters afterwards, so
 * the same command can go to the next method without leftover parameter names. The export queries
 * have no filter and return rows for every invoice, so the caller must group them by IdFacture.
 */
using MySqlConnector;
using static RENSATIX.Comptabilite.Fournisseur.FactureFournisseur.Exportation;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using static RENSATIX.Entites.GetDatabase2;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        /// <summary>
        /// Class pour générer les Facture et Paiement de la GL aux fournisseurs (Payable)
        /// </summary>
        public partial class FactureFournisseur
        {
            /// <summary>
            /// Accède à la base de donnée Fournisseur_s. 
            /// </summary>
            /// <param name="commande"></param>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Exportation.Facture> GetLstDetailsFacturePourExportation(MySqlCommand commande)
            {
                // Three SELECTs joined by UNION ALL give one list of invoice detail lines. The
                // first takes lines linked to a reception. The second takes lines linked to an
                // installation detail, whose reference is the parent transaction's. The third
                // takes lines linked directly to a transaction detail. The third one's WHERE drops
                // lines that have an installation detail, so such a line is not also picked up
                // there. Each branch must return the same 11 columns in the same order, because
                // the reader below reads them by position.
                commande.CommandText = "select dtl.idfacture, r.numero, p.numero, " +
                                       "p.descriptionfr, p.descriptionan, um.codefr, " +
                                       "rloc.quantite, ifnull(dtl.cout, 0), dtl.total_modifie, " +
                                       "dtl.montant_paye, dtl.type_commande " +
                                       "from fournisseur_s_facture_detail as dtl " +
                                           "join reception_loc as rloc on rloc.idReception_loc = dtl.idreception_loc " +
                                           "join reception as r on r.idreception = rloc.idreception " +
                                           "join stock as stck on stck.id = r.idstock " +
                                           "join produit as p on p.id = stck.idproduit " +
                                           "join unite_vente as um on um.Id = p.UniteMesureProduit " +
                                       "union all " +
                                       "select dtl.idfacture, t.reference, ifnull(p.numero, ''), " +
                                       "ins.description, ins.description, um.codefr, ins.quantite, " +
                                       "ifnull(dtl.cout, 0), dtl.total_modifie, dtl.montant_paye, dtl.type_commande " +
                                       "from fournisseur_s_facture_detail as dtl " +
                                           "join transactions_installation_detaille as ins on ins.idtransactions_installation_detaille = dtl.idinstallation_detaille " +
                                           "left join produit as p on p.id = ins.idproduit " +
                                           "join unite_vente as um on um.id = ins.idunite_mesure " +
                                           "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = ins.idlignetransaction " +
                                           "join transactions as t on t.idtransactions = dtlTransac.idtransaction " +
                                        "union all select " +
                                        "dtl.idfacture, " +
                                        "t.reference, " +
                                        "ifnull(p.numero, ''), " +
                                        "ifnull(dtlTransac.description, ''), " +
                                        "ifnull(dtlTransac.description, ''), " +
                                        "um.codefr, ifnull(dtlTransac.qte_vendue, 0), " +
                                        "ifnull(dtl.cout, 0), dtl.total_modifie, dtl.montant_paye, dtl.type_commande " +
                                        "from fournisseur_s_facture_detail as dtl " +
                                        "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail " +
                                        "left join produit as p on p.id = dtlTransac.idproduit " +
                                        "join unite_vente as um on um.id = dtlTransac.idunite_mesure " +
                                        "join transactions as t on t.idtransactions = dtlTransac.idtransaction " +
                                        "where dtl.idinstallation_detaille is null;";
                // One reader returns the rows of all three branches with no ordering between them,
                // so a single invoice's lines can be spread through the list.
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.FactureFournisseur.Exportation.Facture> lstDtl = new List<Comptabilite.Fournisseur.FactureFournisseur.Exportation.Facture>();
                while (lireEnregistrements.Read())
                {
                    // A Facture object holds one detail line here, not a whole invoice. Many
                    // objects can share the same IdFacture.
                    Comptabilite.Fournisseur.FactureFournisseur.Exportation.Facture factureAExp = new Comptabilite.Fournisseur.FactureFournisseur.Exportation.Facture();
                    factureAExp.IdFacture = lireEnregistrements.GetInt32(0);
                    // Column 1 is the reception number for reception lines and the transaction
                    // reference for the other two branches.
                    factureAExp.Reference = lireEnregistrements.GetString(1);
                    // For the installation and transaction branches, a line with no product comes
                    // back as an empty string through IFNULL, so GetString does not hit a NULL.
                    factureAExp.CodeProduit = lireEnregistrements.GetString(2);
                    factureAExp.DescriptionProduitFr = lireEnregistrements.GetString(3);
                    factureAExp.DescriptionProduitAn = lireEnregistrements.GetString(4);
                    factureAExp.UM = lireEnregistrements.GetString(5);
                    // The quantity comes from the reception location, the installation detail or
                    // the quantity sold, depending on the branch. Only the third branch turns a
                    // NULL quantity into 0.
                    factureAExp.Quantite = lireEnregistrements.GetDecimal(6);
                    // The query turns a NULL cost into 0, so GetDecimal can be called here without
                    // a null check.
                    factureAExp.Cout = lireEnregistrements.GetDecimal(7);
                    // When the modified total or the amount paid is NULL, the property is not set
                    // and keeps its default in Facture.
                    if (!lireEnregistrements.IsDBNull(8)) factureAExp.TotalModifie = lireEnregistrements.GetDecimal(8);
                    if (!lireEnregistrements.IsDBNull(9)) factureAExp.MontantPaye = lireEnregistrements.GetDecimal(9);
                    // The order type is stored as a small integer and cast straight to the
                    // TypeCommande enum. A stored value with no enum member still converts, to an
                    // unnamed value.
                    factureAExp.TypeCommande = (Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeCommande)lireEnregistrements.GetInt16(10);
                    lstDtl.Add(factureAExp);
                }
                // The reader has to be closed before the same connection can run another command,
                // such as the next export query.
                lireEnregistrements.Close();
                return lstDtl;
            }

            /// <summary>
            /// Returns every supplier payment detail row, one per invoice paid by a payment. Each
            /// row carries the date and payment-mode name from the payment header, so the export
            /// can attach them to the invoice by IdFacture.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Exportation.Paiement> GetLstPaiementsPourExportation(MySqlCommand commande)
            {
                // The join to fournisseur_s_paiement supplies the date, and the join to
                // mode_paiement_s supplies the mode name. IFNULL turns a missing discount into 0,
                // so column 3 can be read with GetDecimal. Example: a detail of 500.00 with no
                // discount yields Montant 500.00 and Escompte 0.
                commande.CommandText = "select dtl.idfournisseur_facture, pmt.date, " +
                                       "dtl.montant, ifnull(dtl.escompte,0), mp.nom " +
                                       "from fournisseur_s_paiement_detail as dtl " +
                                       "join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement " +
                                       "join mode_paiement_s as mp on mp.idmode_paiement = pmt.idmode_paiement;";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.FactureFournisseur.Exportation.Paiement> lstDtl = new List<Comptabilite.Fournisseur.FactureFournisseur.Exportation.Paiement>();
                while (lireEnregistrements.Read())
                {
                    Comptabilite.Fournisseur.FactureFournisseur.Exportation.Paiement pmtAExp = new Comptabilite.Fournisseur.FactureFournisseur.Exportation.Paiement();
                    // IdFacture here is the invoice the payment detail applies to, not the
                    // payment's own id. This lets the payment rows be matched to the invoice
                    // detail rows.
                    pmtAExp.IdFacture = lireEnregistrements.GetInt32(0);
                    pmtAExp.Date = lireEnregistrements.GetDateTime(1);
                    pmtAExp.Montant = lireEnregistrements.GetDecimal(2);
                    pmtAExp.Escompte = lireEnregistrements.GetDecimal(3);
                    pmtAExp.ModeDePaiement = lireEnregistrements.GetString(4);
                    lstDtl.Add(pmtAExp);
                }
                lireEnregistrements.Close();
                return lstDtl;
            }

            /// <summary>
            /// Returns the general-ledger lines of every supplier invoice, with the account number
            /// and description from comptes_gl. The caller groups them by IdFacture and can sort
            /// them with Ordre.
            /// </summary>
            public List<Inscription> GetLstDetailsInscriptionPourExportation(MySqlCommand commande)
            {
                // There is no ORDER BY, so rows come in whatever order the server returns. Ordre
                // is the only column that gives a line's position within its invoice.
                commande.CommandText = "select gl.idfacture, gl.ordre, c.numero, c.description, gl.montant, gl.debit_credit " +
                                       "from fournisseur_s_facture_gl as gl " +
                                       "join comptes_gl as c on c.idcomptes_gl = gl.idcompte;";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                List<Inscription> lstDtl = new List<Inscription>();
                while (lireEnregistrements.Read())
                {
                    Inscription ins = new Inscription();
                    ins.IdFacture = lireEnregistrements.GetInt32(0);
                    ins.Ordre = lireEnregistrements.GetInt16(1);
                    ins.Compte = lireEnregistrements.GetString(2);
                    ins.Description = lireEnregistrements.GetString(3);
                    ins.Montant = lireEnregistrements.GetDecimal(4);
                    // The stored debit/credit flag is a small integer cast to the shared
                    // DebitCredit enum used by the accounting entries.
                    ins.DebitCredit = (Comptabilite.EcritureComptable.Detail.DebitCredit)lireEnregistrements.GetInt16(5);
                    lstDtl.Add(ins);
                }
                lireEnregistrements.Close();
                return lstDtl;
            }
        }

        /// <summary>
        /// Base de donnée *Fournisseur_s_paiement
        /// 29-02-2024
        /// </summary>
        public class PaiementFournisseur
        {
            /// <summary>
            /// The class has no fields. Each method works only on the command it is given.
            /// </summary>
            public PaiementFournisseur()
            {

            }

            /// <summary>
            /// Looks up a single payment by its primary key and returns null when no row matches.
            /// </summary>
            public Comptabilite.Fournisseur.Paiement GetPaiementParId(MySqlCommand commande, int idPmt)
            {
                // The parameter is added before the query is run. It is removed again at the end
                // so a later method can add its own "@id" to the same command.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idPmt;
                // SELECT * makes the mapping below depend on the physical column order of
                // fournisseur_s_paiement. Ordinals 0 to 22 must match the table.
                commande.CommandText = @"select * from fournisseur_s_paiement where idfournisseur_paiement = @id;";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                Comptabilite.Fournisseur.Paiement pmt = null;
                if (lireEnregistrements.Read())
                {
                    // Columns 0 and 1 go to the constructor. The remaining columns are assigned
                    // one by one.
                    pmt = new Comptabilite.Fournisseur.Paiement(lireEnregistrements.GetInt32(0), lireEnregistrements.GetInt32(1));
                    pmt.IdFournisseur = lireEnregistrements.GetInt32(2);
                    pmt.IdPayable = lireEnregistrements.GetInt32(3);
                    pmt.IdPeriode = lireEnregistrements.GetInt32(4);
                    pmt.IdModePaiement = lireEnregistrements.GetInt32(5);
                    pmt.Date = lireEnregistrements.GetDateTime(6);
                    pmt.Montant = lireEnregistrements.GetDecimal(7);
                    // Discount, description, exchange rate, cheque number and supplier cheque
                    // number can be NULL. When they are NULL, the matching property keeps its
                    // default.
                    if (!lireEnregistrements.IsDBNull(8)) pmt.Escompte = lireEnregistrements.GetDecimal(8);
                    if (!lireEnregistrements.IsDBNull(9)) pmt.Description = lireEnregistrements.GetString(9);
                    // The flags are stored as small integers. Convert.ToBoolean treats 0 as false
                    // and any other value as true, so a stored 2 would also read as true.
                    pmt.PaiementAutorise = Convert.ToBoolean(lireEnregistrements.GetInt16(10));
                    pmt.ImprimerEnvoyer = Convert.ToBoolean(lireEnregistrements.GetInt16(11));
                    pmt.ImpactGL = Convert.ToBoolean(lireEnregistrements.GetInt16(12));
                    pmt.InscritGL = Convert.ToBoolean(lireEnregistrements.GetInt16(13));
                    if (!lireEnregistrements.IsDBNull(14)) pmt.ExchangeRate = lireEnregistrements.GetDecimal(14);
                    pmt.IdUsager = lireEnregistrements.GetInt32(15);
                    // The payment type is a small integer cast to the Paiement.Type enum.
                    pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)lireEnregistrements.GetInt16(16);
                    if (!lireEnregistrements.IsDBNull(17)) pmt.NumeroCheque = lireEnregistrements.GetInt32(17);
                    pmt.ChequeAnnule = Convert.ToBoolean(lireEnregistrements.GetInt16(18));
                    if (!lireEnregistrements.IsDBNull(19)) pmt.NumeroChequeFournisseur = lireEnregistrements.GetString(19);
                    pmt.IdSuccursale = lireEnregistrements.GetInt32(20);
                    pmt.IdDevise = lireEnregistrements.GetInt32(21);
                    pmt.Renverser = Convert.ToBoolean(lireEnregistrements.GetInt16(22));
                }
                // The reader is disposed before the parameters are cleared. Both happen only after
                // mapping, so the returned object does not depend on the reader.
                lireEnregistrements.Dispose();
                commande.Parameters.Clear();
                return pmt;
            }
            /// <summary>
            /// Uses the same column mapping as GetPaiementParId but searches on the numero column.
            /// If more than one row had the same number, only the first row returned would be
            /// mapped.
            /// </summary>
            public Comptabilite.Fournisseur.Paiement GetPaiementParNumero(MySqlCommand commande, int num)
            {
                // The parameter name "@num" differs from the "@id" used in the other lookup. It is
                // cleared at the end all the same.
                commande.Parameters.Add("@num", MySqlDbType.Int32).Value = num;
                commande.CommandText = @"select * from fournisseur_s_paiement where numero = @num;";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                Comptabilite.Fournisseur.Paiement pmt = null;
                if (lireEnregistrements.Read())
                {
                    pmt = new Comptabilite.Fournisseur.Paiement(lireEnregistrements.GetInt32(0), lireEnregistrements.GetInt32(1));
                    pmt.IdFournisseur = lireEnregistrements.GetInt32(2);
                    pmt.IdPayable = lireEnregistrements.GetInt32(3);
                    pmt.IdPeriode = lireEnregistrements.GetInt32(4);
                    pmt.IdModePaiement = lireEnregistrements.GetInt32(5);
                    pmt.Date = lireEnregistrements.GetDateTime(6);
                    pmt.Montant = lireEnregistrements.GetDecimal(7);
                    if (!lireEnregistrements.IsDBNull(8)) pmt.Escompte = lireEnregistrements.GetDecimal(8);
                    if (!lireEnregistrements.IsDBNull(9)) pmt.Description = lireEnregistrements.GetString(9);
                    pmt.PaiementAutorise = Convert.ToBoolean(lireEnregistrements.GetInt16(10));
                    pmt.ImprimerEnvoyer = Convert.ToBoolean(lireEnregistrements.GetInt16(11));
                    pmt.ImpactGL = Convert.ToBoolean(lireEnregistrements.GetInt16(12));
                    pmt.InscritGL = Convert.ToBoolean(lireEnregistrements.GetInt16(13));
                    if (!lireEnregistrements.IsDBNull(14)) pmt.ExchangeRate = lireEnregistrements.GetDecimal(14);
                    pmt.IdUsager = lireEnregistrements.GetInt32(15);
                    pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)lireEnregistrements.GetInt16(16);
                    if (!lireEnregistrements.IsDBNull(17)) pmt.NumeroCheque = lireEnregistrements.GetInt32(17);
                    pmt.ChequeAnnule = Convert.ToBoolean(lireEnregistrements.GetInt16(18));
                    if (!lireEnregistrements.IsDBNull(19)) pmt.NumeroChequeFournisseur = lireEnregistrements.GetString(19);
                    pmt.IdSuccursale = lireEnregistrements.GetInt32(20);
                    pmt.IdDevise = lireEnregistrements.GetInt32(21);
                    pmt.Renverser = Convert.ToBoolean(lireEnregistrements.GetInt16(22));
                }
                lireEnregistrements.Dispose();
                commande.Parameters.Clear();
                return pmt;
            }


            /// <summary>
            /// Base de donnée *Fournisseur_s_paiement_detail
            /// 29-02-2024
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idPmt"></param>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.Paiement.Detail> GetLstDetailPaiement(MySqlCommand commande, int idPmt)
            {
                commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPmt;
                // The payment detail columns come from dtl.*, and the invoice's exchange rate is
                // appended as the last column. The code reads dtl.* as ordinals 0 to 4 and the
                // exchange rate as ordinal 5, so this only holds while the detail table has
                // exactly five columns. Because of the inner join, a detail whose invoice row is
                // missing is left out.
                commande.CommandText = @"select dtl.*, f.exchange_rate from fournisseur_s_paiement_detail as dtl join fournisseur_s_facture as f on f.idfacture = dtl.idfournisseur_facture where idfournisseur_paiement = @idPmt;";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.Paiement.Detail> lstDtl = new List<Comptabilite.Fournisseur.Paiement.Detail>();
                while (lireEnregistrements.Read())
                {
                    // The discount stays nullable so the Detail object can tell "no discount"
                    // apart from a discount of zero.
                    decimal? escompte = null;
                    if (!lireEnregistrements.IsDBNull(4)) escompte = lireEnregistrements.GetDecimal(4);

                    // A NULL invoice exchange rate becomes 0 rather than null, so Detail always
                    // gets a decimal value.
                    decimal exchangeRateFacture = 0;
                    if (!lireEnregistrements.IsDBNull(5)) exchangeRateFacture = lireEnregistrements.GetDecimal(5);

                    // Columns 0 to 3 are passed by position to the Detail constructor, followed by
                    // the discount and the invoice exchange rate.
                    lstDtl.Add(new Comptabilite.Fournisseur.Paiement.Detail(lireEnregistrements.GetInt32(0),
                                                                            lireEnregistrements.GetInt32(1),
                                                                            lireEnregistrements.GetInt32(2),
                                                                            lireEnregistrements.GetDecimal(3),
                                                                            escompte, exchangeRateFacture));
                }
                lireEnregistrements.Dispose();
                commande.Parameters.Clear();
                return lstDtl;
            }

            /// <summary>
            /// Base de donnée *Fournisseur_s_paiement_gl
            /// 29-02-2024
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idPmt"></param>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.Paiement.GL> GetLstPaiementGL(MySqlCommand commande, int idPmt)
            {
                commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPmt;
                // The seven columns of fournisseur_s_paiement_gl are mapped by position. Ordinals
                // 0 to 4 are integers, 5 is the amount and 6 is the debit/credit flag. A change to
                // the table's column order would shift these values.
                commande.CommandText = @"select * from fournisseur_s_paiement_gl where idpaiement = @idPmt;";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.Paiement.GL> lstGL = new List<Comptabilite.Fournisseur.Paiement.GL>();
                // The loop body is a single statement with no braces. One GL object is added per
                // row, in the order the server returns them.
                while (lireEnregistrements.Read())
                    lstGL.Add(new Comptabilite.Fournisseur.Paiement.GL(lireEnregistrements.GetInt32(0),
                                                                       lireEnregistrements.GetInt32(1),
                                                                       lireEnregistrements.GetInt32(2),
                                                                       lireEnregistrements.GetInt32(3),
                                                                       lireEnregistrements.GetInt32(4),
                                                                       lireEnregistrements.GetDecimal(5),
                                                                       (Comptabilite.EcritureComptable.Detail.DebitCredit)lireEnregistrements.GetInt16(6)));
                lireEnregistrements.Dispose();
                commande.Parameters.Clear();
                return lstGL;
            }
        }

        /// <summary>
        /// base de donnée *Pays_s
        /// 29-02-2024
        /// </summary>
        public class Pays
        {
            /// <summary>
            /// The class has no state. Its methods read the pays_s table through the command they
            /// are given.
            /// </summary>
            public Pays() { }

            /// <summary>
            /// Obtiens la liste des pays enregistrés dans la base de donnée Pays_s
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="isAnglais"> Tri selon le nom anglais si vrai, sinon selon le nom français </param>
            /// <returns> Liste des pays </returns>
            public List<Comptabilite.Pays> GetLstPays(MySqlCommand commande, bool isAnglais)
            {
                // The ORDER BY clause is built only from one of two fixed strings chosen by the
                // boolean. No caller text goes into the SQL. With isAnglais true the query becomes
                // "select * from pays_s order by nom_an;".
                commande.CommandText = String.Format("select * from pays_s {0};", (isAnglais) ? "order by nom_an" : "order by nom_fr");
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                List<Comptabilite.Pays> lstPays = new List<Comptabilite.Pays>();
                while (lireEnregistrements.Read())
                    lstPays.Add(new Comptabilite.Pays(lireEnregistrements.GetInt32(0),
                                                      lireEnregistrements.GetString(1),
                                                      lireEnregistrements.GetString(2),
                                                      lireEnregistrements.GetString(3),
                                                      lireEnregistrements.GetInt32(4)));
                // There is no parameter to clear here, so only the reader is disposed.
                lireEnregistrements.Dispose();
                return lstPays;
            }

            /// <summary>
            /// Obtiens un pays à l'aide de la donnée idPays, de la base de donnée Pays_s
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="id"> Donnée idPays </param>
            /// <returns> Un objet pays </returns>
            public Comptabilite.Pays GetPaysParId(MySqlCommand commande, int id)
            {
                // Returns null when no country has this id.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = @"select * from pays_s where idpays = @id;";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                Comptabilite.Pays pays = null;
                if (lireEnregistrements.Read())
                    pays = new Comptabilite.Pays(lireEnregistrements.GetInt32(0),
                                                 lireEnregistrements.GetString(1),
                                                 lireEnregistrements.GetString(2),
                                                 lireEnregistrements.GetString(3),
                                                 lireEnregistrements.GetInt32(4));
                lireEnregistrements.Dispose();
                commande.Parameters.Clear();
                return pays;
            }
        }


        /// <summary>
        /// Base de donnée *Province_s
        /// 29-02-2024
        /// </summary>
        public class Province
        {
            /// <summary>
            /// Base de donnée *Province_s
            /// 29-02-2024
            /// </summary>
            public Province() { }

            /// <summary>
            /// Obtiens une Province à l'aide de la donnée idProvince, de la base de donnée Province_s
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="id"></param>
            /// <returns></returns>
            public Comptabilite.Province GetProvinceParId(MySqlCommand commande, int id)
            {
                // The SQL has no trailing semicolon, unlike most queries here. It has a single
                // statement either way.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "select * from province_s where idprovince = @id";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                Comptabilite.Province prov = null;
                // The Province constructor receives the two integer columns 0 and 1 followed by
                // the three string columns 2 to 4, in table order.
                if (lireEnregistrements.Read())
                    prov = new Comptabilite.Province(lireEnregistrements.GetInt32(0),
                                                     lireEnregistrements.GetInt32(1),
                                                     lireEnregistrements.GetString(2),
                                                     lireEnregistrements.GetString(3),
                                                     lireEnregistrements.GetString(4));
                lireEnregistrements.Dispose();
                commande.Parameters.Clear();
                return prov;
            }

            /// <summary>
            /// Obtiens la liste des Provinces enregistrés dans la base de donnée Province_s, qui correspond aux provinces du pays en question.
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="isAnglais"></param>
            /// <param name="idPays"></param>
            /// <returns> Liste de Province </returns>
            public List<Comptabilite.Province> GetLstProvincesParPays(MySqlCommand commande, bool isAnglais, int idPays)
            {
                // The country filter is passed as a parameter. Only the sort column is put into
                // the text through String.Format, and it is one of two fixed names.
                commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = idPays;
                // Example: with isAnglais false and idPays 5, the query lists that country's
                // provinces sorted by nom_fr.
                commande.CommandText = String.Format("select * from province_s where idpays = @idPays order by {0};", (isAnglais) ? "nom_an" : "nom_fr");
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                // The list is named lstPays but holds Province objects.
                List<Comptabilite.Province> lstPays = new List<Comptabilite.Province>();
                while (lireEnregistrements.Read())
                    lstPays.Add(new Comptabilite.Province(lireEnregistrements.GetInt32(0),
                                                          lireEnregistrements.GetInt32(1),
                                                          lireEnregistrements.GetString(2),
                                                          lireEnregistrements.GetString(3),
                                                          lireEnregistrements.GetString(4)));
                lireEnregistrements.Dispose();
                commande.Parameters.Clear();
                return lstPays;
            }

            /// <summary>
            /// Obtiens la liste des Provinces enregistrés dans la base de donnée Province_s.
            /// </summary>
            /// <param name="commande"></param>
            /// <returns> Liste de Province </returns>
            public List<Comptabilite.Province> GetLstProvinces(MySqlCommand commande)
            {
                // Unlike GetLstProvincesParPays, the sort language comes from the global
                // Langue.IsAnglais() setting, not from an argument. The result therefore depends
                // on the current UI language.
                commande.CommandText = String.Format("select * from province_s order by {0};", (Langue.IsAnglais() ? "nom_an" : "nom_fr"));
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                List<Comptabilite.Province> lstPays = new List<Comptabilite.Province>();
                while (lireEnregistrements.Read())
                    lstPays.Add(new Comptabilite.Province(lireEnregistrements.GetInt32(0),
                                                          lireEnregistrements.GetInt32(1),
                                                          lireEnregistrements.GetString(2),
                                                          lireEnregistrements.GetString(3),
                                                          lireEnregistrements.GetString(4)));
                lireEnregistrements.Dispose();
                return lstPays;
            }

            /// <summary>
            /// Returns only the province name, in the current UI language. It returns an empty
            /// string, not null, when the id does not exist.
            /// </summary>
            public string GetNomProvinceParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                // The select list fixes the ordinals: 0 is nom_fr and 1 is nom_an. The choice
                // below relies on that order.
                commande.CommandText = "select nom_fr, nom_an from province_s where idprovince = @id";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                string prov = "";
                if (lireEnregistrements.Read())
                    prov = (Langue.IsAnglais()) ? lireEnregistrements.GetString(1) : lireEnregistrements.GetString(0);
                lireEnregistrements.Dispose();
                commande.Parameters.Clear();
                return prov;
            }

            /// <summary>
            /// 20240410 Méthode pour le mobile 
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="id"></param>
            /// <param name="isAnglais"></param>
            /// <returns></returns>
            public string GetNomProvinceParIdMobile(MySqlCommand commande, int id, bool isAnglais)
            {
                // Gives the same result as GetNomProvinceParId, but the language comes in as an
                // argument instead of from Langue. This lets callers that do not use the global
                // language setting choose it themselves.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "select nom_fr, nom_an from province_s where idprovince = @id";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                // An unknown id gives an empty string rather than null.
                string prov = "";
                if (lireEnregistrements.Read())
                    prov = (isAnglais) ? lireEnregistrements.GetString(1) : lireEnregistrements.GetString(0);
                lireEnregistrements.Dispose();
                commande.Parameters.Clear();
                return prov;
            }
        }


        /// <summary>
        /// Base de donnée *Credit_s
        /// 29-02-2024
        /// </summary>
        public class Credit
        {
            /// <summary>
            /// The class has no state. Its methods read the credit_s table.
            /// </summary>
            public Credit() { }

            /// <summary>
            /// Obtiens la liste de Crédits enregistrés dans la base de donnée credit_s
            /// </summary>
            /// <param name="commande"></param>
            /// <returns> Liste de crédits </returns>
            public List<Comptabilite.Credit> GetLstCredit(MySqlCommand commande)
            {
                // Credits are sorted by type in descending order, so higher stored type values
                // come first. Within one type, the order is whatever the server returns.
                commande.CommandText = @"select * from credit_s order by type desc;";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                List<Comptabilite.Credit> LstCredit = new List<Comptabilite.Credit>();
                while (lireEnregistrements.Read())
                    LstCredit.Add(new Comptabilite.Credit(lireEnregistrements.GetInt32(0),
                                                          lireEnregistrements.GetString(1),
                                                          lireEnregistrements.GetString(2),
                                                          (Comptabilite.Credit.Type)lireEnregistrements.GetInt16(3)));
                lireEnregistrements.Dispose();
                return LstCredit;
            }

            /// <summary>
            /// Obtiens un objet crédit à l'aide de la donnée idCrédit
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="id"> Donnée idCrédit </param>
            /// <returns> Un objet Crédit </returns>
            public Comptabilite.Credit GetCreditParId(MySqlCommand commande, int id)
            {
                // The parameter is named "@idcredit" and is cleared after the reader is disposed,
                // like the other lookups.
                commande.Parameters.Add("@idcredit", MySqlDbType.Int32).Value = id;
                commande.CommandText = @"select * from credit_s where idcredit = @idcredit;";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                Comptabilite.Credit credit = null;
                // When no row matches, credit stays null, and null is what the caller receives.
                if (lireEnregistrements.Read())
                    credit = new Comptabilite.Credit(lireEnregistrements.GetInt32(0),
                                                     lireEnregistrements.GetString(1),
                                                     lireEnregistrements.GetString(2),
                                                     (Comptabilite.Credit.Type)lireEnregistrements.GetInt16(3));
                lireEnregistrements.Dispose();
                commande.Parameters.Clear();
                return credit;
            }
        }

        /// <summary>
        /// Reads the devise table and maps its rows to Comptabilite.Devise objects. The list method
        /// keeps only active currencies, and the id lookup returns a currency whether or not it is
        /// active.
        /// </summary>
        public class Devise
        {
            public Devise() { }

            /// <summary>
            /// Obtiens la liste des Devises activé enregistrés dans la base de donnée *Devise
            /// </summary>
            /// <param name="commande">Info de connexion SQL </param>
            /// <returns> Une liste de devise </returns>
            public List<Comptabilite.Devise> GetLstDeviseActive(MySqlCommand commande)
            {
                // Only rows with activer = 1 are returned, sorted by ISO code.
                commande.CommandText = @"select * from devise where activer = 1 order by iso_code;";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                List<Comptabilite.Devise> LstDevise = new List<Comptabilite.Devise>();
                while (lireEnregistrements.Read())
                {
                    // Columns 5 and 6 can be NULL. They are read into nullable ints so a missing
                    // value reaches the constructor as null rather than 0.
                    int? oesDevise = null;
                    if (!lireEnregistrements.IsDBNull(5)) oesDevise = lireEnregistrements.GetInt32(5);
                    int? gumDevise = null;
                    if (!lireEnregistrements.IsDBNull(6)) gumDevise = lireEnregistrements.GetInt32(6);

                    // Column 7 is stored as a small integer and turned into a bool for the
                    // constructor. A value of 0 gives false and any other value gives true.
                    LstDevise.Add(new Comptabilite.Devise(lireEnregistrements.GetInt32(0),
                                                          lireEnregistrements.GetString(1),
                                                          lireEnregistrements.GetString(2),
                                                          lireEnregistrements.GetString(3),
                                                          lireEnregistrements.GetString(4),
                                                          oesDevise, gumDevise,
                                                          Convert.ToBoolean(lireEnregistrements.GetInt16(7))));
                }
                lireEnregistrements.Dispose();
                return LstDevise;
            }

            /// <summary>
            /// Obtiens un objet devise à l'aide de la donnée idDevise
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="id"> Donnée idDevise </param>
            /// <returns> Un objet Devise </returns>
            public Comptabilite.Devise GetDeviseParId(MySqlCommand commande, int id)
            {
                // There is no activer filter here, so an inactive currency can still be fetched by
                // id.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = @"select * from devise where iddevise = @id;";
                MySqlDataReader lireEnregistrements = commande.ExecuteReader();
                Comptabilite.Devise devise = null;
                // A while loop is used instead of an if. If more than one row came back, each
                // would overwrite devise and the last row would be returned. With no row, the
                // result is null.
                while (lireEnregistrements.Read())
                {
                    // The nullable columns 5 and 6 are read into local nullable ints and passed in
                    // the order gumDevise, then oesDevise.
                    int? gumDevise = null;
                    if (!lireEnregistrements.IsDBNull(5)) gumDevise = lireEnregistrements.GetInt32(5);
                    int? oesDevise = null;
                    if (!lireEnregistrements.IsDBNull(6)) oesDevise = lireEnregistrements.GetInt32(6);
                    devise = new Comptabilite.Devise(lireEnregistrements.GetInt32(0),
                                                     lireEnregistrements.GetString(1),
                                                     lireEnregistrements.GetString(2),
                                                     lireEnregistrements.GetString(3),
                                                     lireEnregistrements.GetString(4),
                                                     gumDevise, oesDevise,
                                                     Convert.ToBoolean(lireEnregistrements.GetInt16(7)));
                }
                // The reader is disposed and "@id" is removed so the command can be reused by the
                // next lookup.
                lireEnregistrements.Dispose();
                commande.Parameters.Clear();
                return devise;
            }

        }
    }
}
