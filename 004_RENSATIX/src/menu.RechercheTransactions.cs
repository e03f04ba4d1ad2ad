/*
 * Runs the transaction search panel of the main ribbon form. Afficher builds one MySQL query from
 * the client number, seller, reference number, delivery text, transaction type radio buttons and
 * month window, reads each row into a Transaction, and drops rows whose division the user does not
 * hold. A reference search that finds exactly one row opens that transaction directly; any other
 * result fills frmLstTransac along with client exemptions. The Validating handlers resolve the
 * client and seller typed in, fill their labels and search again. The radio handlers search again
 * only when a client or seller is entered, and ReinitialiserRecherche puts every field back to the
 * defaults held in the Singleton parameters.
 */
using ControlesRensatix;
using CsvHelper;
using CsvHelper.Configuration;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using Newtonsoft.Json;
using Qios.DevSuite.Components.Ribbon;
using ShopifySync;
using RENSATIX.Entites;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Font = System.Drawing.Font;
using Parametre = RENSATIX.Entites.Parametre;
using Settings = RENSATIX.Properties.Settings;
using Singleton = RENSATIX.Entites.Singleton;
using TypeDeTransaction = RENSATIX.Entites.Transaction.TypeDeTransaction;

namespace RENSATIX
{
    public partial class menu : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>Affiche les transactions répondant aux critères de recherche</summary>
        public void Afficher()
        {
            // Nothing is queried while the panel is hidden, so Validating events raised by focus
            // changes on a closed panel cost no database call.
            if (!pnlTransaction.Visible) return;
			            this.Cursor = Cursors.AppStarting;
            // lstDivisions stays null unless division billing is on; the row filter in the read
            // loop reads it only when that same flag is true.
            List<Entites.Usager.Division> lstDivisions = null;
            Parametre param = new Parametre(null, null, true);
            if (param.FacturationParDivision)
               lstDivisions = Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(RENSATIX.Auth.Usager.Id, null, null, true);

            // noRef stays 0 when the text is not an integer or is outside the Int32 range. For
            // example, "12a" or "99999999999" both give 0, and the search then falls back to the
            // other criteria.
            int noRef = 0;
            if (!string.IsNullOrWhiteSpace(txtNoRef.Text))
            {
                try
                {
                    noRef = Convert.ToInt32(txtNoRef.Text.Trim());
                }
                catch (FormatException) { }
                catch (OverflowException) { }
            }

            using (Connexion cn = new Connexion(true))
            {
                MySqlCommand cmd = cn.MySqlCommande;

                #region Paramètres
                // Each parameter is bound only when its field has text, and the SQL below refers
                // to @client or @vendeur only under the same test.
                if (!string.IsNullOrWhiteSpace(txtNumeroClient.Text))
                    cmd.Parameters.Add("@client", MySqlDbType.String).Value = txtNumeroClient.Text.Trim();
                if (!string.IsNullOrWhiteSpace(txtVendeur.Text))
                    cmd.Parameters.Add("@vendeur", MySqlDbType.String).Value = txtVendeur.Text.Trim();

                // The same number is bound twice: as Int32 for the reference column and as a
                // string for the invoice number columns.
                if (noRef > 0)
                {
                    cmd.Parameters.Add("@ref", MySqlDbType.Int32).Value = noRef;
                    cmd.Parameters.Add("@noFact", MySqlDbType.String).Value = noRef.ToString();
                }

                // The else branch of this test builds a different query for invoices not yet
                // posted to the general ledger. This branch handles every other radio choice.
                if (!radNonTransfere.Checked)
                {
                    #region type de transac
                    // These values are matched by the type filter further down. Invoice covers
                    // types 3 and 4 together, and "all" binds nothing, so no type filter is added.
                    if (rbSoumission.Checked)
                        cmd.Parameters.Add("@soum", MySqlDbType.Int16).Value = 1;
                    else if (rbBonVente.Checked)
                        cmd.Parameters.Add("@bv", MySqlDbType.Int16).Value = 2;
                    else if (rbFacture.Checked)
                    {
                        cmd.Parameters.Add("@fact", MySqlDbType.Int16).Value = 3;
                        cmd.Parameters.Add("@directe", MySqlDbType.Int16).Value = 4;
                    }
                    #endregion

                    // With a client number entered, a first select lists that client's service
                    // calls whose statut is not 2, left-joined to their transaction by reference,
                    // and the normal select follows through union all. Calls with no transaction
                    // fall back to the call's id, numero and opening date, with transaction type
                    // 6. Their Type column is 0, so they sort before the Type 1 rows.
                    if (!radNonTransfere.Checked && !string.IsNullOrWhiteSpace(txtNumeroClient.Text))
                    {
                        // Column order must match the reader indexes 0 to 19 in the read loop, and
                        // both sides of the union must return the same number of columns.
                        cmd.CommandText = "select ifnull(t.idtransactions, ap.id), ifnull(t.reference, ap.numero) Reference, ifnull(t.date_transaction, ap.dateouverture) DateTransac, max(f.numero), max(f.date), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(ifnull(u.prenom, ''), ' ', ifnull(u.nom, '')), (select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl where dtl.idtransaction = t.idtransactions), ifnull(t.type_transaction, 6), " +
                            "concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')), ifnull(t.idtaxe_groupe, rec.idgroupe_taxe_defaut), f.numero_acomba, 0 Type, null, null, t.date_requise DateRequise, t.avisera, t.commande_client ";

                        // The taxable subtotal counts a detail line only when its product has
                        // non_taxable = 0; a line with no matching product always counts.
                        cmd.CommandText +=", (select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and if(p.id is not null, p.non_taxable = 0,1=1)), c.idclient from appelservice as ap " +
                                            "left join transactions as t on t.reference = ap.reference join client_s as c on c.numero = @client join recevable as rec on rec.idrecevable = c.idrecevable left join usager as u on u.id = t.idusager_vendeur " +
                                            "left join transactions_facture as f on f.idtransaction = t.idtransactions where ap.client = @client and ap.statut <> 2 group by Reference union all ";
                    }

                    // The amount is the sum of each line's qte × (prix − prix × escompte), with
                    // both the unit price and the line rounded to 2 decimals. For example, qte 3,
                    // prix 10.00 and escompte 0.15 give 8.50 per unit and 25.50 for the line. The
                    // tax group is the transaction's own when it is above 0 or the transaction
                    // comes from an online order; otherwise it is the receivable's default group.
                    cmd.CommandText += "select t.idtransactions, t.reference Reference, t.date_transaction DateTransac, max(f.numero), max(f.date), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), (select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl where dtl.idtransaction = t.idtransactions), t.type_transaction, "
                        + "concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')), if (t.idtaxe_groupe > 0 or t.idcommande_en_ligne is not null, t.idtaxe_groupe, "
                        + "rec.idgroupe_taxe_defaut), f.numero_acomba, 1 Type , ifnull((select ins.inscrit_au_gl from inscription_client as ins where ins.idfacture = f.idtransactions_facture limit 1), 0), t.iddivision, t.date_requise DateRequise, t.avisera, t.commande_client " +
                        ", (select sum( if( (p.id is not null and p.non_taxable = 0) or p.id is null, cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)), 0)) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions), t.idclient from transactions as t left join recevable as rec on rec.idrecevable = t.idrecevable join client_s as c on c.idclient = t.idclient ";

                    // The client filter goes on the client_s join condition. It is skipped when a
                    // reference is entered, so a reference search spans all clients.
                    if (noRef <= 0 && !radNonTransfere.Checked && !string.IsNullOrWhiteSpace(txtNumeroClient.Text)) cmd.CommandText += "and c.numero = @client ";
                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur ";
                    // The seller matches either the user name or the seller number. It is added to
                    // the usager join and ignored when a reference is entered.
                    if (noRef <= 0 && !string.IsNullOrWhiteSpace(txtVendeur.Text)) cmd.CommandText += "and (u.nomusager = @vendeur or u.novendeur = @vendeur) ";

                    if (radNonTransfere.Checked)
                    {
                        cmd.CommandText += "join transactions_facture as f on f.idtransaction = t.idtransactions " +
                            "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 0 " +
                            "where 1 = 1 ";
                    }
                    else
                    {
                        // The left join keeps transactions that have no invoice. "where 1 = 1"
                        // lets every later filter start with "and".
                        cmd.CommandText += "left join transactions_facture as f on f.idtransaction = t.idtransactions ";
                        cmd.CommandText += "where 1 = 1 ";
                    }

                    // A reference number matches the transaction reference, the facture column or
                    // an invoice number. When one is given, the date, type and delivery filters
                    // below are all skipped.
                    if (noRef > 0)
                        cmd.CommandText += "and (t.reference = @ref or t.facture = @noFact or f.numero = @noFact) ";
                    else if (!radNonTransfere.Checked)
                    {
                        // The cutoff is today at midnight minus the dernierMois field in months.
                        // For example, with 3 a row is kept if its transaction date or any invoice
                        // date falls within the last three months. Ticking chkAfficherTous removes
                        // the window.
                        if (nudDernierMois.Value > 0 && !chkAfficherTous.Checked)
                        {
                            cmd.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now.AddMonths(Convert.ToInt32(dernierMois * -1)).Date;
                            cmd.CommandText += "and (t.date_transaction >= @date or f.date >= @date) ";
                        }

                        if (rbSoumission.Checked)
                            cmd.CommandText += "and t.type_transaction = @soum ";
                        else if (rbBonVente.Checked)
                            cmd.CommandText += "and t.type_transaction = @bv ";
                        else if (rbFacture.Checked)
                            cmd.CommandText += "and (t.type_transaction = @fact or t.type_transaction = @directe) ";

                        // The delivery text is split into words on spaces, after apostrophes
                        // become spaces. A row matches if every word appears in its four joined
                        // ship-to lines, or if every word appears in commande_client. For example,
                        // "rue Main" binds @livreA0 = "%rue%" and @livreA1 = "%Main%".
                        if (!string.IsNullOrWhiteSpace(txtLivreA.Text))
                        {
                            cmd.CommandText += "and ((1=1 ";
                            string texte = txtLivreA.Text.Trim();
                            if (texte.Contains('\''))
                                texte = texte.Replace('\'', ' ');
                           
                            var mots = texte.Trim().Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            for (int k = 0; k < mots.Length; k++)
                            {
                             cmd.CommandText += "and concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')) like @livreA" + k + " ";
                             cmd.Parameters.Add("@livreA" + k, MySqlDbType.String).Value = "%" + mots[k] + "%";
                            }
                            cmd.CommandText += ") or (1=1 ";
                            // The second group reuses the @livreA parameters bound in the first
                            // loop, so no new parameters are added here.
                            for (int k = 0; k < mots.Length; k++)
                            {
                                cmd.CommandText += "and t.commande_client like @livreA" + k + " ";
                            }
                            cmd.CommandText += ")) ";
                        }
                    }
                    if (Singleton.GetInstance.GetModuleDistributeurActif)
                    {
                        // Pages of 250 rows: page 1 gives "limit 250,250". With the distributor module, rows without
                        // a required date sort after dated ones, and dated rows sort earliest
                        // first.
                        cmd.CommandText += $"group by t.idtransactions order by Type asc, DateRequise is null, DateRequise asc, DateTransac desc, Reference desc limit {250 * frmLstTransac.page},250;";
                    }
                    else
                    {
                        // Grouping by transaction collapses several invoices into one row, and
                        // max(f.numero) and max(f.date) keep the highest of each. Type asc puts
                        // service-call rows first.
                        cmd.CommandText += $"group by t.idtransactions order by Type asc, DateTransac desc, Reference desc limit {250 * frmLstTransac.page},250;";
                    }
                }
                else
                {
                    // Non-posted invoices are read from transactions_facture, inner-joined to
                    // inscription rows with inscrit_au_gl = 0, so each such invoice gives its own
                    // row. The amount is the invoice's sous_total, and the taxable subtotal counts
                    // only detail lines of that invoice. No date, type or reference filter applies
                    // to this query.
                    cmd.CommandText = "select t.idtransactions, t.reference Reference, t.date_transaction DateTransac, f.numero, f.date, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), f.sous_total, t.type_transaction, " +
                        "concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')), if (t.idtaxe_groupe > 0 or t.idcommande_en_ligne is not null, t.idtaxe_groupe, " +
                        "rec.idgroupe_taxe_defaut), f.numero_acomba, 1 Type , ins.inscrit_au_gl, t.iddivision, t.date_requise DateRequise, t.avisera, t.commande_client, " +
                        "(select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl " +
                        "left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and dtl.idfacture = f.idtransactions_facture and if(p.id is not null, p.non_taxable = 0,1=1)), t.idclient from transactions_facture as f " +
                        "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 0 join transactions as t on t.idtransactions = f.idtransaction join client_s as c on c.idclient = t.idclient ";

                    if (!string.IsNullOrWhiteSpace(txtNumeroClient.Text)) cmd.CommandText += "and c.numero = @client ";
                    cmd.CommandText += "join usager as u on u.id = t.idusager_vendeur ";
                    if (!string.IsNullOrWhiteSpace(txtVendeur.Text)) cmd.CommandText += "and (u.nomusager = @vendeur or u.novendeur = @vendeur) ";
                    cmd.CommandText += "left join recevable as rec on rec.idrecevable = t.idrecevable ";

                    // This query has no where clause of its own, so "where 1 = 1" opens one here
                    // before the same word filter used in the other branch.
                    if (!string.IsNullOrWhiteSpace(txtLivreA.Text))
                    {
                        cmd.CommandText += "where 1 = 1 and ((1=1 ";
                        string texte = txtLivreA.Text.Trim();
                        if (texte.Contains('\''))
                            texte = texte.Replace('\'', ' ');
                        var mots = texte.Trim().Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int k = 0; k < mots.Length; k++)
                        {
                            cmd.CommandText += "and concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')) like @livreA" + k + " ";
                            cmd.Parameters.Add("@livreA" + k, MySqlDbType.String).Value = "%" + mots[k] + "%";
                        }
                        cmd.CommandText += ") or (1=1 ";
                        for (int k = 0; k < mots.Length; k++)
                        {
                            cmd.CommandText += "and t.commande_client like @livreA" + k + " ";
                        }
                        cmd.CommandText += ")) ";
                    }
                    // There is no group by here, and no "DateRequise is null" term. Because MySQL
                    // sorts nulls lowest in ascending order, invoices without a required date come
                    // first.
                    if (Singleton.GetInstance.GetModuleDistributeurActif)
                    {
                        cmd.CommandText += $"order by Type asc, DateRequise asc, DateTransac desc, Reference desc limit {250 * frmLstTransac.page},250;";
                    }
                    else
                    {
                        cmd.CommandText += $"order by Type asc, DateTransac desc, Reference desc limit {250 * frmLstTransac.page},250;";
                    }
                }
                #endregion

                // The reader is disposed after the loop, before the same command is reused for the
                // exemption lookup.
                cmd.Connection.Open();
                MySqlDataReader dr = cmd.ExecuteReader();
                List<Entites.Transaction> lstTransac = new List<Entites.Transaction>();
                while (dr.Read())
                {
                    int? idDivision = null;
                    // Column 14 is the division id; service-call rows always carry null here.
                    if (!dr.IsDBNull(14)) idDivision = dr.GetInt32(14);

                    /// active seulement lorsque l’utilisateur à des divisions
                    if (param.FacturationParDivision && idDivision.HasValue && lstDivisions.Exists(d => d.IdDivision == idDivision) == false)
                    {
                        continue;
                    }
                    string noFacture = null;
                    // Invoice number, invoice date, amount, ship-to text and the accounting system
                    // invoice number are optional, so each stays null when its column is null.
                    if (!dr.IsDBNull(3)) noFacture = dr.GetString(3);

                    DateTime? dateFacture = null;
                    if (!dr.IsDBNull(4)) dateFacture = dr.GetDateTime(4);

                    decimal? montantFacture = null;
                    if (!dr.IsDBNull(7)) montantFacture = dr.GetDecimal(7);

                    string ExpA = null;
                    if (!dr.IsDBNull(9)) ExpA = dr.GetString(9);

                    string noFactAcomba = null;
                    if (!dr.IsDBNull(11)) noFactAcomba = dr.GetString(11);

                    bool inscritGL = false;
                    // The GL flag is null for service-call rows and then stays false.
                    if (!dr.IsDBNull(13)) inscritGL = Convert.ToBoolean(dr.GetInt16(13));

                    // Column 1 is read as an Int32 reference; for service-call rows it holds
                    // ap.numero. Column 8 becomes the transaction type (6 for a call with no
                    // transaction), and column 12 becomes the search type (0 for a service call, 1
                    // otherwise).
                    Entites.Transaction transac = new Entites.Transaction(dr.GetInt32(0), dr.GetInt32(1), dr.GetDateTime(2), noFacture, dateFacture,
                        dr.GetString(5), dr.GetString(6), montantFacture, (TypeDeTransaction)dr.GetInt16(8), ExpA, dr.GetInt32(10), noFactAcomba, (Entites.Transaction.TypeRecherche)dr.GetInt16(12), inscritGL, idDivision);

                    if(!dr.IsDBNull(15)) transac.DateRequise = dr.GetDateTime(15);
                    if(!dr.IsDBNull(16)) transac.Avisera = Convert.ToBoolean(dr.GetInt16(16));
                    if(!dr.IsDBNull(17)) transac.CommandeClient = dr.GetString(17);
                    if (!dr.IsDBNull(18)) transac.SousTotalTaxable = dr.GetDecimal(18);

                    // Column 19 is c.idclient or t.idclient, depending on the select, and is read
                    // without a null check.
                    transac.IdClient = dr.GetInt32(19);

                    lstTransac.Add(transac);
                }
                dr.Dispose();

                // A reference search that returns exactly one row opens that transaction as an MDI
                // child and hides the panel. Zero or several rows go to the list instead.
                if (noRef > 0 && lstTransac.Count == 1)
                {
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    //lorsque select par n. de facture
                    frmTransaction2 tra = new frmTransaction2(lstTransac[0].IdTransaction);
                    tra.MdiParent = this;
                    tra.Show();
                    pnlTransaction.Visible = false;
                }
                else
                {
                    // Exemptions are read through the same command before its connection is closed
                    // and its parameters are cleared.
                    List<Comptabilite.Client.Exemption> lstExemption = Singleton.GetInstance.GetDatabase2.GetClient.GetLstExemption(cmd);

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // The list gets the transactions and the exemptions; Show and BringToFront put
                    // it above the other MDI children.
                    frmLstTransac.ConstruireTableau(lstTransac, lstExemption);
                    frmLstTransac.Show();
                    frmLstTransac.BringToFront();
                }

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>Réinitialise les champs de la zone de recherche</summary>
        public void ReinitialiserRecherche()
        {
            // The text fields are cleared before any radio button is changed. The radio handlers
            // search only when a client or seller is entered, so the default selection below
            // starts no query.
            txtNumeroClient.ResetText();
            lblNomClient.ResetText();
            lblNomVendeur.ResetText();
            txtVendeur.ResetText();
            txtNoRef.ResetText();
            txtLivreA.ResetText();

            // chargementInitial is held true while the month count and the default type are set,
            // then cleared once both are in place.
            chargementInitial = true;
            nudDernierMois.Value = Singleton.GetInstance.Parametre.DernierMoisParDefault;
            chkAfficherTous.Checked = false;
            dernierMois = Singleton.GetInstance.Parametre.DernierMoisParDefault;

            // The default type comes from the parameters. A value outside these cases leaves the
            // current radio button selected.
            switch (Singleton.GetInstance.Parametre.TypeDeTransactionDefaultAffichage)
            {
                case Parametre.TypeTransactionDefautAffichage.bonDeVente:
                    rbBonVente.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.factNonTransfere:
                    radNonTransfere.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.facture:
                    rbFacture.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.soumission:
                    rbSoumission.Checked = true;
                    break;
                case Parametre.TypeTransactionDefautAffichage.touteTransactions:
                    rbTous.Checked = true;
                    break;
            }
            chargementInitial = false;

            // The resolved client and seller are dropped and the result list is emptied.
            clientEnCours = null;
            vendeurEnCours = null;
            frmLstTransac.ClearRows();
        }

        private void btnRechercheClient_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheClient fsr = new Comptabilite.frmRechercheClient(false, true);
            fsr.ShowDialog();

            // Setting Text does not raise Validating, so the handler is called directly to resolve
            // the chosen client and run the search.
            if (fsr.ClientSelectionne != null)
            {
                txtNumeroClient.Text = fsr.ClientSelectionne.Numero;
                txtNumeroClient_Validating(null, null);
            }
        }

        /// <summary>
        /// Empty text clears the client and searches again only if a seller is entered. Otherwise
        /// the client is looked up by number and shown before searching, or the user is offered to
        /// create it when no client matches.
        /// </summary>
        public void txtNumeroClient_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!pnlTransaction.Visible) return;

            if (string.IsNullOrWhiteSpace(txtNumeroClient.Text))
            {
                lblNomClient.ResetText();
                clientEnCours = null;

                if (!string.IsNullOrWhiteSpace(txtVendeur.Text)) Afficher();
            }
            else
            {
                // The reference is cleared because a reference number overrides the client filter
                // in Afficher.
                txtNoRef.ResetText();
                clientEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtNumeroClient.Text.Trim());

                if (clientEnCours != null)
                {
                    // Lines are separated by "\n\r". The name is trimmed so that a missing first
                    // name leaves no leading space.
                    lblNomClient.Text = $"{(clientEnCours.Prenom + " " + clientEnCours.Nom).Trim()}\n\r" +
                        $"{clientEnCours.Adresse}, {clientEnCours.Ville} ({Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(clientEnCours.IdProvince)}) {clientEnCours.CodePostal}\n\r";
                    // Phones are joined with ", ", and the same formatee flag is passed by ref to
                    // each formatTelephone call.
                    bool formatee = false;
                    string tel = string.Empty;
                    foreach (var item in Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(clientEnCours.IdClient))
                    {
                        if (string.IsNullOrWhiteSpace(tel))
                            tel = $"{Methodes.formatTelephone(item.Numero, ref formatee)}";
                        else
                            tel += string.Format(", {0}", Methodes.formatTelephone(item.Numero, ref formatee));
                    }

                    this.lblNomClient.Text += tel;
                    this.lblNomClient.Text += $" \n\r{clientEnCours.Courriel}";
                    Afficher();
                }
                else if(!string.IsNullOrWhiteSpace(txtNumeroClient.Text))
                {
                    string message = Langue.IsAnglais() ? "The entered customer does not exist. Do you want to create it?" : "Le client saisi n'existe pas. Voulez-vous le créer?";
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Creating a client needs the "FicheClient" authorisation. When it is
                        // refused, the method returns and leaves the label and the current client
                        // as they were.
                        if (!frmAutorisation.Autoriser("FicheClient", ""))
                            return;

                        Comptabilite.frmClient frmClient = new Comptabilite.frmClient(Comptabilite.frmClient.Module.client, txtNumeroClient.Text.Trim(), Comptabilite.frmClient.ActionApresEnregistrement.fermer);
                        frmClient.ShowDialog();

                        // When the client form returns a number, validation runs again, which
                        // shows the new client and searches.
                        if (!string.IsNullOrWhiteSpace(frmClient.NumeroClientSelectionne))
                        {
                            txtNumeroClient.Text = frmClient.NumeroClientSelectionne;
                            txtNumeroClient_Validating(null, null);
                        }
                    }
                    else {
                        // Declining creation clears the label and the current client but keeps the
                        // typed number in the field.
                        lblNomClient.ResetText();
                        clientEnCours = null;
                    }
                }
            }
        }

        private void rbSoumission_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being unchecked and the one being checked.
            // The Checked test makes only the newly selected button search, and only when a client
            // or seller is entered; the three handlers below work the same way.
            if ((!string.IsNullOrWhiteSpace(txtNumeroClient.Text) || !string.IsNullOrWhiteSpace(txtVendeur.Text)) && rbSoumission.Checked)
            {
                Afficher();
            }
        }

        private void rbBonVente_CheckedChanged(object sender, EventArgs e)
        {
            if ((!string.IsNullOrWhiteSpace(txtNumeroClient.Text) || !string.IsNullOrWhiteSpace(txtVendeur.Text)) && rbBonVente.Checked)
            {
                Afficher();
            }
        }

        private void rbFacture_CheckedChanged(object sender, EventArgs e)
        {
            if ((!string.IsNullOrWhiteSpace(txtNumeroClient.Text) || !string.IsNullOrWhiteSpace(txtVendeur.Text)) && rbFacture.Checked)
            {
                Afficher();
            }
        }

        private void rbTous_CheckedChanged(object sender, EventArgs e)
        {
            if ((!string.IsNullOrWhiteSpace(txtNumeroClient.Text) || !string.IsNullOrWhiteSpace(txtVendeur.Text)) && rbTous.Checked)
            {
                Afficher();
            }
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            if (!frmAutorisation.Autoriser("FicheClient", ""))
                return;

            // The list is hidden before the client form opens, and the Validating call afterwards
            // searches again and shows it.
            frmLstTransac.Hide();
            Comptabilite.frmClient frmClient = new Comptabilite.frmClient(Comptabilite.frmClient.Module.client, txtNumeroClient.Text.Trim(), Comptabilite.frmClient.ActionApresEnregistrement.fermer);
            frmClient.ShowDialog();

            if (!string.IsNullOrWhiteSpace(frmClient.NumeroClientSelectionne))
            {
                txtNumeroClient.Text = frmClient.NumeroClientSelectionne;
                txtNumeroClient_Validating(null, null);
            }
        }

        private void btnRechercherVendeur_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frr = new frmRechercheUsagers(true);
            frr.ShowDialog();

            if (frr.usagerSelectionne != null)
            {
                // The field gets the chosen user's seller number, then validation runs directly
                // because setting Text raises no Validating event.
                txtVendeur.Text = frr.usagerSelectionne.NoVendeur;

                txtVendeur_Validating(null, null);
            }
        }

        private void txtVendeur_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This handler does not check whether the panel is visible; Afficher makes that check
            // itself.
            if (string.IsNullOrWhiteSpace(txtVendeur.Text))
            {
                lblNomVendeur.ResetText();
                vendeurEnCours = null;

                if (!string.IsNullOrWhiteSpace(txtNumeroClient.Text)) Afficher();
            }
            else
            {
                txtNoRef.ResetText();

                // The user is looked up from the raw text. On a match, the field is normalised to
                // the seller number and the label to the user name before searching. With no
                // match, vendeurEnCours becomes null and no search runs.
                vendeurEnCours = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtVendeur.Text);

                if (vendeurEnCours != null)
                {
                    txtVendeur.Text = vendeurEnCours.NoVendeur;
                    lblNomVendeur.Text = vendeurEnCours.NomUsager;

                    Afficher();
                }
            }
        }
    }
}
