/*
 * Saves transaction profitability and reminder data to MySQL and computes per-line report values
 * from it. ProfitabiliteDetail does four things for a line: it writes the line's quantity, cost,
 * provision and price to transactions_detail, sums the installation amounts paid, reads a cost
 * lock flag, and turns its values into report column values in GetValue. Profitabilite inserts or
 * overwrites one profitabilite row per transaction and date. Rappel inserts, edits, postpones and
 * deletes rows of transactions_rappel. Several operations come in pairs: one opens its own
 * Connexion, and the variant taking a MySqlCommand runs on a command whose connection the caller
 * already opened, then clears its parameters so the command can be reused.
 */
using MySqlConnector;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Usager;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class ProfitabiliteDetail
        {
            public ProfitabiliteDetail() { }

            /// <summary>
            /// Writes this line's quantity, unit cost, provision and price to its
            /// transactions_detail row, found by IdLigneTransaction, on a connection it opens and
            /// closes itself. The price stored is PrixModifiable turned back into a price before
            /// Escompte, so applying Escompte again gives PrixModifiable within rounding.
            /// </summary>
            public void UpdateDetail()
            {
                decimal? qte = QteVendue;
                decimal? cout = Cout;
                decimal? prov = Provision;
                decimal? newPrice = PrixModifiable;

                // A zero in any of the four values is bound as null instead of 0, so zero and
                // empty end up stored the same way.
                if (qte == 0) qte = null;
                if (cout == 0) cout = null;
                if (prov == 0) prov = null;
                if (newPrice == 0) newPrice = null;

                // Dividing by (1 - Escompte) removes the discount: PrixModifiable 90 with Escompte
                // 0.10 gives 90 / 0.90 = 100.00. When Escompte is exactly 1 the divisor would be
                // zero, so the price is stored unchanged. A null price also skips this step.
                if (decimal.One - Escompte != 0 && newPrice != null)
                    newPrice = Math.Round(newPrice.Value / (decimal.One - Escompte), 2, MidpointRounding.AwayFromZero);

                using (Connexion connexion = new Connexion())
                {
                    var comm = connexion.MySqlCommande;
                    comm.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                    comm.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;
                    comm.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
                    comm.Parameters.Add("@prov", MySqlDbType.Decimal).Value = prov;
                    comm.Parameters.Add("@prix", MySqlDbType.Decimal).Value = newPrice;
                    comm.CommandText = "update transactions_detail set qte_vendue = @qte, cout = @cout, provision_transport = @prov, prix = @prix where idtransactions_detail = @idLigneTransac;";

                    // The connection opens only after the parameters and SQL are in place, and the
                    // parameters are cleared after execution.
                    comm.Connection.Open();
                    comm.ExecuteNonQuery();
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                }
            }
            public void UpdateDetail(MySqlCommand commande)
            {
                decimal? qte = QteVendue;
                decimal? cout = Cout;
                decimal? prov = Provision;
                decimal? newPrice = PrixModifiable;

                // Same zero-to-null rule as the other overload; change both together to keep them
                // in step.
                if (qte == 0) qte = null;
                if (cout == 0) cout = null;
                if (prov == 0) prov = null;
                if (newPrice == 0) newPrice = null;

                if (decimal.One - Escompte != 0 && newPrice != null)
                    newPrice = Math.Round(newPrice.Value / (decimal.One - Escompte), 2, MidpointRounding.AwayFromZero);


                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
                commande.Parameters.Add("@prov", MySqlDbType.Decimal).Value = prov;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = newPrice;
                commande.CommandText = "update transactions_detail set qte_vendue = @qte, cout = @cout, provision_transport = @prov, prix = @prix where idtransactions_detail = @idLigneTransac;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }


            /// <summary>
            /// Returns the sum of montant_paye over the fournisseur_s_facture_detail rows linked to
            /// this line, or 0 when there are none. SUM over no rows gives NULL, and the IsDBNull
            /// check turns that into 0.
            /// </summary>
            public decimal GetMontantInstallationPaye()
            {
                // A Parametre is built with allerchercherCaveVin set before the query runs. The
                // instance is not kept, so only the effects of its constructor matter.
                new Parametre(allerchercherCaveVin: true);

                using (Connexion c = new Connexion())
                {
                    MySqlCommand comm = c.MySqlCommande;
                    comm.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;

                    comm.CommandText = "select sum(montant_paye) from fournisseur_s_facture_detail where idtransaction_detail = @idLigneTransac;";

                    comm.Connection.Open();
                    MySqlDataReader r = comm.ExecuteReader();
                    decimal res = 0;
                    if (r.Read() && !r.IsDBNull(0)) res = r.GetDecimal(0);
                    comm.Connection.Close();
                    comm.Parameters.Clear();


                    return res;
                }
            }
            /// <summary>
            /// Computes the same sum as GetMontantInstallationPaye on the caller's open command.
            /// The reader is disposed before returning because the connection cannot run another
            /// command while a reader is still open on it.
            /// </summary>
            public decimal GetMontantInstallationPaye2(MySqlCommand commande)
            {
                // Same Parametre construction as the other overload, given the caller's command.
                new Parametre(commande, allerchercherCaveVin: true);

                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;

                commande.CommandText = "select sum(montant_paye) from fournisseur_s_facture_detail where idtransaction_detail = @idLigneTransac;";

                MySqlDataReader r = commande.ExecuteReader();
                decimal res = 0;
                if (r.Read() && !r.IsDBNull(0)) res = r.GetDecimal(0);
                r.Dispose();
                commande.Parameters.Clear();


                return res;
            }

            /// <summary>
            /// Reads cout_geler for this line; a nonzero value counts as locked. When the line is
            /// locked, a blocking message box appears in English or French depending on
            /// Langue.IsAnglais(), and then true is returned. Call it only from UI code;
            /// IsCoutGelerSansMsg gives the same answer without the dialog.
            /// </summary>
            public bool IsCoutGeler()
            {
                bool coutGeler = false;

                using (Connexion c = new Connexion())
                {
                    MySqlCommand comm = c.MySqlCommande;
                    comm.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                    comm.CommandText = "select cout_geler from transactions_detail where idtransactions_detail = @id;";

                    comm.Connection.Open();
                    MySqlDataReader r = comm.ExecuteReader();
                    // r.Read() is false when no row has this id, which leaves the result false.
                    // Convert.ToBoolean maps 0 to false and any other value to true.
                    if (r.Read()) coutGeler = Convert.ToBoolean(r.GetInt16(0));
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                }
                if (coutGeler)
                {
                    string message;
                    if (Langue.IsAnglais())
                        message = "You can not modify or credit this installation because it has been locked by a controller";
                    else
                        message = "Vous ne pouvez pas modifier ou créditer cette installation car elle a été barré pas un contrôleur";
                    MessageBox.Show(message, "Attention");
                }
                return coutGeler;
            }

            /// <summary>
            /// Same lock check as IsCoutGeler, on its own connection and without any message. The
            /// result is false when no row matches.
            /// </summary>
            public bool IsCoutGelerSansMsg()
            {
                using (Connexion c = new Connexion())
                {
                    MySqlCommand comm = c.MySqlCommande;
                    comm.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                    comm.CommandText = "select cout_geler from transactions_detail where idtransactions_detail = @id;";

                    comm.Connection.Open();
                    bool coutGeler = false;
                    MySqlDataReader r = comm.ExecuteReader();
                    if (r.Read()) coutGeler = Convert.ToBoolean(r.GetInt16(0));
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                    return coutGeler;
                }
            }

            /// <summary>
            /// Lock check on the caller's open command. The reader is disposed so that the command
            /// and its connection can run the next statement.
            /// </summary>
            public bool IsCoutGelerSansMsg2(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                commande.CommandText = "select cout_geler from transactions_detail where idtransactions_detail = @id;";

                bool coutGeler = false;
                MySqlDataReader r = commande.ExecuteReader();
                if (r.Read()) coutGeler = Convert.ToBoolean(r.GetInt16(0));
                r.Dispose();
                commande.Parameters.Clear();
                return coutGeler;
            }



            /// <summary>
            /// Returns the value of one profitability report column for this line as a boxed
            /// object. It returns null when the column has no usable value: a zero divisor, a zero
            /// budget variance, or an unlisted column. Amounts are rounded to two decimals away
            /// from zero. With profitSurProvision, margins are per unit and use the undiscounted
            /// Prix less Provision; otherwise they use the rounded line totals below.
            /// </summary>
            public object GetValue(RapportColonne.Profitabilite column, bool profitSurProvision)
            {

                // Trace with QteVendue 10, Cout 5, Provision 1, Prix 10, Escompte 0.10,
                // PrixModifiable 8: cout = 10 × (5 + 1) = 60.00, totalSansEscompte = 10 × round(10
                // − 1.00) = 90.00, prix = 10 × 8 = 80.00, tempProfit = 30 and tempMod = 20.
                decimal cout = Math.Round(this.QteVendue * (this.Cout + this.Provision), 2, MidpointRounding.AwayFromZero);
                // The discounted unit price is rounded first and the line total is rounded again.
                // The result can therefore differ by a few cents from rounding QteVendue × Prix ×
                // (1 − Escompte) once.
                decimal totalSansEscompte = Math.Round(this.QteVendue * Math.Round(this.Prix - this.Prix * this.Escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                decimal prix = Math.Round(this.QteVendue * this.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                var tempProfit = totalSansEscompte - cout;
                var tempMod = prix - cout;
                decimal temp;


                switch (column)
                {
                    case RapportColonne.Profitabilite.coutBudgetSoumission:
                        // Budget is returned as stored and may be null.
                        return this.Budget;
                    case RapportColonne.Profitabilite.coutTotal:
                        return cout;
                    case RapportColonne.Profitabilite.coutUnitaire:
                        return this.Cout;
                    case RapportColonne.Profitabilite.description:
                        return this.Description;
                    case RapportColonne.Profitabilite.escompte:
                        return this.Escompte;
                    case RapportColonne.Profitabilite.installationOctroye:
                        return this.Octroye;
                    case RapportColonne.Profitabilite.installationOctroyeEngage:
                        return this.OctroyeEngage;
                    case RapportColonne.Profitabilite.installationOctroyePaye:
                        return this.OctroyePaye;
                    case RapportColonne.Profitabilite.ligne:
                        return this.Ligne;
                    case RapportColonne.Profitabilite.majorationModifie:
                        // Markup on cost, in percent. Outside provision mode it is tempMod / cout
                        // × 100, which is 20 / 60 × 100 = 33.33 in the trace. If the divisor for
                        // the active mode is zero, the result is null.
                        if (cout != 0 && !profitSurProvision)
                            return Math.Round(tempMod / cout * 100, 2, MidpointRounding.AwayFromZero);

                        if (this.Cout != 0 && profitSurProvision)
                        {
                            // Provision mode takes Provision out of the modified unit price and
                            // divides by Cout alone: (8 − 1 − 5) / 5 = 0.4, returned as 40.00.
                            temp = (this.PrixModifiable - Provision - this.Cout) / this.Cout;
                            return Math.Round(temp * 100, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                            return null;

                    case RapportColonne.Profitabilite.majorationOriginale:
                        // Same markup on the discounted actual total: 30 / 60 × 100 = 50.00 in the
                        // trace.
                        if (cout != 0 && !profitSurProvision)
                            return Math.Round(tempProfit / cout * 100, 2, MidpointRounding.AwayFromZero);

                        if (this.Cout != 0 && profitSurProvision)
                        {
                            // Provision mode uses the undiscounted Prix, so Escompte plays no part
                            // here: (10 − 1 − 5) / 5 = 0.8, returned as 80.00.
                            temp = (this.Prix - Provision - this.Cout) / this.Cout;
                            return Math.Round(temp * 100, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                            return null;

                    case RapportColonne.Profitabilite.prixDeVente:
                        // Unit price after the discount, rounded: 10 − 10 × 0.10 = 9.00 in the
                        // trace.
                        return Math.Round(this.Prix - this.Prix * this.Escompte, 2, MidpointRounding.AwayFromZero);
                    case RapportColonne.Profitabilite.prixDeVenteModifie:
                        return this.PrixModifiable;
                    case RapportColonne.Profitabilite.prixTotalActuel:
                        return totalSansEscompte;
                    case RapportColonne.Profitabilite.prixTotalModifie:
                        return prix;
                    case RapportColonne.Profitabilite.provision:
                        return this.Provision;
                    case RapportColonne.Profitabilite.quantite:
                        return this.QteVendue;
                    case RapportColonne.Profitabilite.variationCoutBudget:
                        // Compares purchase cost against Budget using the same formula as cout
                        // above, and a null Budget counts as 0. The result is a plain fraction
                        // that is neither multiplied by 100 nor rounded: a Budget of 50 against 60
                        // gives 10 / 50 = 0.2. A zero result, from a zero budget or an exact
                        // match, returns null.
                        decimal achat = Math.Round(this.QteVendue * (this.Cout + this.Provision), 2, MidpointRounding.AwayFromZero);
                        decimal budget = this.Budget == null ? 0 : this.Budget.Value;
                        decimal ecart = achat - budget;
                        decimal pourcentage = 0;
                        if (budget != 0)
                            pourcentage = ecart / budget;
                        if (pourcentage != 0)
                            return pourcentage;
                        else
                            return null;
                    case RapportColonne.Profitabilite.profit:
                        return tempProfit;
                    case RapportColonne.Profitabilite.profitBrute:
                        // Gross margin on the selling price, in percent: tempProfit /
                        // totalSansEscompte × 100 = 30 / 90 × 100 = 33.33 in the trace. Provision
                        // mode gives (10 − 1 − 5) / 10 × 100 = 40.00, using the undiscounted Prix.
                        // A zero divisor for the active mode returns null.
                        if (totalSansEscompte != 0 && !profitSurProvision)
                            return Math.Round(tempProfit / totalSansEscompte * 100, 2, MidpointRounding.AwayFromZero);

                        if (this.Prix != 0 & profitSurProvision)
                        {
                            temp = (this.Prix - this.Provision - this.Cout) / this.Prix;
                            return Math.Round(temp * 100, 2, MidpointRounding.AwayFromZero);
                        }
                        else
                            return null;

                    default:
                        return null;
                }
            }

        }

        /// <summary>
        /// Holds eight read-only values for one transaction and date that map onto a profitabilite
        /// row. The row is identified by IdTransaction together with the calendar date, which is
        /// what UpdateProfitabilite matches on.
        /// </summary>
        public class Profitabilite
        {
            public int IdTransaction { get; }
            public DateTime Date { get; }
            public decimal CoutantMateriaux { get; }
            public decimal VendantMateriaux { get; }
            public decimal CoutantInstallation { get; }
            public decimal VendantInstallation { get; }
            public decimal CoutantSansProvMateriaux { get; }
            public decimal VendantSansProvMateriaux { get; }

            public Profitabilite(int idTransac, DateTime date, decimal coutantMat, decimal vendantMat, decimal coutantIns, decimal vendantIns, decimal coutantSansProvMat, decimal vendantSansProvMat)
            {
                IdTransaction = idTransac;
                Date = date;
                CoutantMateriaux = coutantMat;
                VendantMateriaux = vendantMat;
                CoutantInstallation = coutantIns;
                VendantInstallation = vendantIns;
                CoutantSansProvMateriaux = coutantSansProvMat;
                VendantSansProvMateriaux = vendantSansProvMat;
            }
            /// <summary>
            /// Inserts this snapshot, optionally on another database or server passed to Connexion.
            /// The insert names no columns, so the parameter order must match the table's column
            /// order exactly.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand comm = c.MySqlCommande;
                    comm.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                    // Only the date part is written, which is also what the update's where clause
                    // compares.
                    comm.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date.Date;
                    comm.Parameters.Add("@coutantMat", MySqlDbType.Decimal).Value = this.CoutantMateriaux;
                    comm.Parameters.Add("@VendantMat", MySqlDbType.Decimal).Value = this.VendantMateriaux;
                    comm.Parameters.Add("@coutantIns", MySqlDbType.Decimal).Value = this.CoutantInstallation;
                    comm.Parameters.Add("@vendantIns", MySqlDbType.Decimal).Value = this.VendantInstallation;
                    comm.Parameters.Add("@coutantMatSansProv", MySqlDbType.Decimal).Value = this.CoutantSansProvMateriaux;
                    comm.Parameters.Add("@vendantMatSansProv", MySqlDbType.Decimal).Value = this.VendantSansProvMateriaux;

                    comm.CommandText = "insert into profitabilite values(@idTransac, @date, @coutantMat, @vendantMat, @coutantIns, @vendantIns, @coutantMatSansProv, @vendantMatSansProv);";

                    comm.Connection.Open();
                    comm.ExecuteNonQuery();
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                }
            }
            /// <summary>
            /// Runs the same insert on the caller's open command, then clears the parameters so the
            /// command can be reused.
            /// </summary>
            public void Insert2(MySqlCommand commande, string database = null, string address = null)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date.Date;
                commande.Parameters.Add("@coutantMat", MySqlDbType.Decimal).Value = this.CoutantMateriaux;
                commande.Parameters.Add("@VendantMat", MySqlDbType.Decimal).Value = this.VendantMateriaux;
                commande.Parameters.Add("@coutantIns", MySqlDbType.Decimal).Value = this.CoutantInstallation;
                commande.Parameters.Add("@vendantIns", MySqlDbType.Decimal).Value = this.VendantInstallation;
                commande.Parameters.Add("@coutantMatSansProv", MySqlDbType.Decimal).Value = this.CoutantSansProvMateriaux;
                commande.Parameters.Add("@vendantMatSansProv", MySqlDbType.Decimal).Value = this.VendantSansProvMateriaux;
                commande.CommandText = "insert into profitabilite values(@idTransac, @date, @coutantMat, @vendantMat, @coutantIns, @vendantIns, @coutantMatSansProv, @vendantMatSansProv);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Overwrites the six amounts in the row for this IdTransaction and date with the
            /// arguments, not with the object's properties, which keep their old values. If no row
            /// has that pair, nothing changes and no error is raised.
            /// </summary>
            public void UpdateProfitabilite(decimal coutMat, decimal prixMat, decimal coutIns, decimal prixIns, decimal coutMatSansProv, decimal prixMatSansProv, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand comm = c.MySqlCommande;
                    comm.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                    comm.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date.Date;
                    comm.Parameters.Add("@coutMat", MySqlDbType.Decimal).Value = coutMat;
                    comm.Parameters.Add("@prixMat", MySqlDbType.Decimal).Value = prixMat;
                    comm.Parameters.Add("@coutIns", MySqlDbType.Decimal).Value = coutIns;
                    comm.Parameters.Add("@prixIns", MySqlDbType.Decimal).Value = prixIns;
                    comm.Parameters.Add("@coutMatSansProv", MySqlDbType.Decimal).Value = coutMatSansProv;
                    comm.Parameters.Add("@prixMatSansProv", MySqlDbType.Decimal).Value = prixMatSansProv;

                    comm.CommandText = "update profitabilite set coutant_materiaux = @coutMat, vendant_materiaux = @prixMat, coutant_installation = @coutIns, vendant_installation = @prixIns, coutant_sans_prov_materiaux = @coutMatSansProv, vendant_sans_prov_materiaux = @prixMatSansProv where idtransaction = @idTransac and date = @date;";

                    comm.Connection.Open();
                    comm.ExecuteNonQuery();
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                }
            }

            /// <summary>
            /// Runs the same update on the caller's open command, then clears its parameters.
            /// </summary>
            public void UpdateProfitabilite2(MySqlCommand commande, decimal coutMat, decimal prixMat, decimal coutIns, decimal prixIns, decimal coutMatSansProv, decimal prixMatSansProv, string database = null, string address = null)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date.Date;
                commande.Parameters.Add("@coutMat", MySqlDbType.Decimal).Value = coutMat;
                commande.Parameters.Add("@prixMat", MySqlDbType.Decimal).Value = prixMat;
                commande.Parameters.Add("@coutIns", MySqlDbType.Decimal).Value = coutIns;
                commande.Parameters.Add("@prixIns", MySqlDbType.Decimal).Value = prixIns;
                commande.Parameters.Add("@coutMatSansProv", MySqlDbType.Decimal).Value = coutMatSansProv;
                commande.Parameters.Add("@prixMatSansProv", MySqlDbType.Decimal).Value = prixMatSansProv;

                commande.CommandText = "update profitabilite set coutant_materiaux = @coutMat, vendant_materiaux = @prixMat, coutant_installation = @coutIns, vendant_installation = @prixIns, coutant_sans_prov_materiaux = @coutMatSansProv, vendant_sans_prov_materiaux = @prixMatSansProv where idtransaction = @idTransac and date = @date;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
        public partial class Rappel
        {
            /// <summary>
            /// IdRappel, IdTransaction and IdEnvoyePar are get-only and are set only in the
            /// constructors. Update, UpdateCommentaire, PostPone and Delete all locate the row by
            /// IdRappel.
            /// </summary>
            public int IdRappel { get; }
            public int IdTransaction { get; }
            public int IdUsager { get; set; }
            public DateTime Date { get; set; }
            public string Commentaire { get; set; }
            public int? IdLigneTransaction { get; set; }
            public int IdEnvoyePar { get; }
            public DateTime DateCreation { get; set; }

            /// <summary>
            /// Reference, Client, ExpedieA and EnvoyePar are set by the last constructor, and
            /// IdClient by the third. The methods here never write any of these fields to the
            /// database.
            /// </summary>
            public int Reference; 
            public string Client;
            public string ExpedieA;
            public string EnvoyePar;
            public string ReferenceTransaction;
            public string DetailsClient;
            public string TypeRappel;
            public int IdClient;
            public int Retard;

            /// <summary>
            /// Sets only the three read-only identifiers; all other members keep their defaults
            /// until assigned.
            /// </summary>
            public Rappel(int idRappel, int idTransac, int idEnvoyerPar)
            {
                this.IdRappel = idRappel;
                this.IdTransaction = idTransac;
                this.IdEnvoyePar = idEnvoyerPar;
            }

            public Rappel(int idRappel, int idTransac, int idUser, DateTime date, string comment, int? idLigneTransac, int idEnvoyePar)
            {
                this.IdRappel = idRappel;
                this.IdTransaction = idTransac;
                this.IdUsager = idUser;
                this.Date = date;
                this.Commentaire = comment;
                this.IdLigneTransaction = idLigneTransac;
                this.IdEnvoyePar = idEnvoyePar;
            }

            /// <summary>
            /// Also carries DateCreation and IdClient. Insert ignores DateCreation and stores
            /// today's date instead.
            /// </summary>
            public Rappel(int idRappel, int idTransac, int idUser, DateTime date, string comment, int? idLigneTransac, int idEnvoyePar, DateTime dateCreation, int idclient)
            {
                this.IdRappel = idRappel;
                this.IdTransaction = idTransac;
                this.IdUsager = idUser;
                this.Date = date;
                this.Commentaire = comment;
                this.IdLigneTransaction = idLigneTransac;
                this.IdEnvoyePar = idEnvoyePar;
                this.DateCreation = dateCreation;
                this.IdClient = idclient;
            }

            /// <summary>
            /// Takes the sender's name (envPar) instead of the sender's id, so IdEnvoyePar stays 0
            /// on objects built this way.
            /// </summary>
            public Rappel(int idRappel, int idTransac, int idUser, DateTime date, string comment, int reference, string client, string expedieA, int? idLigneTransac, string envPar)
            {
                this.IdRappel = idRappel;
                this.IdTransaction = idTransac;
                this.IdUsager = idUser;
                this.Date = date;
                this.Commentaire = comment;
                this.Reference = reference;
                this.Client = client;
                this.ExpedieA = expedieA;
                this.IdLigneTransaction = idLigneTransac;
                this.EnvoyePar = envPar;
            }


            /// <summary>
            /// Inserts a new reminder row. The first column receives null instead of IdRappel, and
            /// the creation date is today's date rather than DateCreation.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // A line id of 0 becomes null, so the reminder is stored without a line. This also
                // changes the object's own IdLigneTransaction.
                if (this.IdLigneTransaction?.Equals(0) == true)
                    this.IdLigneTransaction = null;
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand comm = c.MySqlCommande;
                    comm.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                    comm.Parameters.Add("@idUser", MySqlDbType.Int32).Value = this.IdUsager;
                    comm.Parameters.Add("@date", MySqlDbType.DateTime).Value = this.Date;
                    comm.Parameters.Add("@comment", MySqlDbType.VarChar).Value = this.Commentaire;
                    comm.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                    comm.Parameters.Add("@idEnvPar", MySqlDbType.Int32).Value = this.IdEnvoyePar;
                    comm.Parameters.Add("@dateCreation", MySqlDbType.Date).Value = DateTime.Now.Date;

                    comm.CommandText = "insert into transactions_rappel values(null, @idTransac, @idUser, @date, @comment, @idLigneTransac, @idEnvPar, @dateCreation);";

                    comm.Connection.Open();
                    comm.ExecuteNonQuery();
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                }
            }
            /// <summary>
            /// Rewrites only the user, date and comment of the row with this IdRappel. The
            /// transaction, line, sender and creation date stay as stored.
            /// </summary>
            public void Update()
            {
                using (Connexion c = new Connexion())
                {
                    MySqlCommand comm = c.MySqlCommande;
                    comm.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdRappel;
                    comm.Parameters.Add("@idUser", MySqlDbType.Int32).Value = this.IdUsager;
                    comm.Parameters.Add("@date", MySqlDbType.DateTime).Value = this.Date;
                    comm.Parameters.Add("@comment", MySqlDbType.VarChar).Value = this.Commentaire;

                    comm.CommandText = "update transactions_rappel set idusager = @idUser, date = @date, commentaire = @comment where idtransactions_rappel = @id;";

                    comm.Connection.Open();
                    comm.ExecuteNonQuery();
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes only Commentaire to the row with this IdRappel.
            /// </summary>
            public void UpdateCommentaire()
            {
                using (Connexion c = new Connexion())
                {
                    MySqlCommand comm = c.MySqlCommande;
                    comm.Parameters.Add("@idRappel", MySqlDbType.Int32).Value = this.IdRappel;
                    comm.Parameters.Add("@comment", MySqlDbType.VarChar).Value = this.Commentaire;

                    comm.CommandText = "update transactions_rappel set commentaire = @comment where idtransactions_rappel = @idRappel;";

                    comm.Connection.Open();
                    comm.ExecuteNonQuery();
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                }
            }

            /// <summary>
            /// Moves the reminder to the given date in the database. The object's Date property is
            /// not changed, so set it as well if the object stays in use.
            /// </summary>
            public void PostPone(DateTime date)
            {
                using (Connexion c = new Connexion())
                {
                    MySqlCommand comm = c.MySqlCommande;
                    comm.Parameters.Add("@idRappel", MySqlDbType.Int32).Value = this.IdRappel;
                    comm.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;

                    comm.CommandText = "update transactions_rappel set date = @date where idtransactions_rappel = @idRappel;";

                    comm.Connection.Open();
                    comm.ExecuteNonQuery();
                    comm.Connection.Close();
                }
            }
            /// <summary>
            /// Deletes the row with this IdRappel; the object in memory keeps all its values.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion())
                {
                    MySqlCommand comm = c.MySqlCommande;
                    comm.Parameters.Add("@idRappel", MySqlDbType.Int32).Value = this.IdRappel;
                    comm.CommandText = "delete from transactions_rappel where idtransactions_rappel = @idRappel;";

                    comm.Connection.Open();
                    comm.ExecuteNonQuery();
                    comm.Connection.Close();
                    comm.Parameters.Clear();
                }
            }
        }
    }
}
