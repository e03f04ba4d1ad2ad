/*
 * Records a service provider's invoice against sale lines, and works out the amount owed to that
 * provider. A search by reference, invoice number or client fills lstInstallationAfficher, and
 * dgvReference, a virtual-mode grid, displays that list. Choosing a provider runs ValiderFourn,
 * which sets the discount and the tax codes and rates. Entering the provider's invoice number
 * either loads a saved payment or starts a new one. Lines move from dgvReference into dgvPaiement,
 * where column 11 takes the amount to pay now, and CalculerFacture turns the rows into subtotal,
 * discount, taxes and total. Saving writes the payment header and one detail row per line, then
 * clears the form; fournEnCours and an invoice number must both be set before lines can be added,
 * edited or saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmPayableFournService2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private ConnexionMySQL connexion;
        /// <summary>
        /// Rows of the current search, one object[] of 16 slots per sale line: 0 transaction id, 1
        /// detail line id, 2 reference, 3 line number, 4 invoice number or empty, 5 invoice date or
        /// 0001-01-01 when there is none, 6 empty placeholder, 7 client name, 8 quantity sold, 9
        /// cost, 10 quantity times cost, 11 price, 12 total already paid to providers, 13 and 14
        /// product descriptions, 15 selection tick. dgvReference reads the slots by column index,
        /// so slot order must match the grid's column order.
        /// </summary>
        private List<object[]> lstInstallationAfficher;

        /// <summary>
        /// Text that produced the current list. Each search clears the other field, so at most one
        /// of referenceEnCours and clientEnCours is set. The refresh handlers use them to decide
        /// which query to rerun.
        /// </summary>
        private string referenceEnCours;
        private string clientEnCours;
        /// <summary>
        /// Tax codes and rates from the provider's tax group, filled by ValiderFourn.
        /// CalculerFacture multiplies the subtotal by the rates, and saving stores the codes on the
        /// payment. Rates are fractions, so 0.05 means 5%.
        /// </summary>
        private string taxe1;
        private string taxe2;
        private decimal taxe1Rate;
        private decimal taxe2Rate;
        /// <summary>
        /// Provider chosen in txtNoPoseur, or null. Adding lines, editing amounts and saving all
        /// need it, together with an invoice number in txtFacturePoseur.
        /// </summary>
        private Comptabilite.Fournisseur fournEnCours;
        /// <summary>
        /// Set when the payment grid changes and the change is not yet saved. While it is true,
        /// resetting, clearing and closing offer to save first.
        /// </summary>
        private bool isModify;

        /// <summary>
        /// Chargement runs here, before Load. The title it sets is therefore replaced later, when
        /// the Load handler calls ChargerTraductions.
        /// </summary>
        public frmPayableFournService2()
        {
            InitializeComponent();
            connexion = new ConnexionMySQL();
            lstInstallationAfficher = new List<object[]>();
            Chargement();
        }

        /// <summary>
        /// Applies the resource captions, then, in English mode, overwrites some column headers and
        /// menu texts with English literals. The column indexes 9, 10 and 16 must stay in step with
        /// the designer's column order.
        /// </summary>
        private void ChargerTraductions()
        {
            Text = Strings.en_CA.ComptabiliteFournisseurService.PayableFournisseurDeService;
            grpFS.Text = Strings.en_CA.ComptabiliteFournisseurService.FournisseurDeService;
            lblFactureFS.Text = Strings.en_CA.ComptabiliteFournisseurService.FactureFS;
            lblDateFacture.Text = Strings.en_CA.ComptabiliteFournisseurService.DateDeFacture;
            lblClient.Text = Strings.en_CA.ComptabiliteFournisseurService.Client;
            lblCommentaireInterne.Text = Strings.en_CA.ComptabiliteFournisseurService.CommentaireInterne;
            lblReference.Text = Strings.en_CA.ComptabiliteFournisseurService.Reference;
            lblAjustementFacture.Text = Strings.en_CA.ComptabiliteFournisseurService.AjustementDeFacture;
            grpFacture.Text = Strings.en_CA.ComptabiliteFournisseurService.Facture;
            lblMontant.Text = Strings.en_CA.ComptabiliteFournisseurService.Montant;
            lblEscompte.Text = Strings.en_CA.ComptabiliteFournisseurService.Escompte;
            lblTotal.Text = Strings.en_CA.ComptabiliteFournisseurService.Total;
            lblCocherCase.Text = Strings.en_CA.ComptabiliteFournisseurService.CocherLaCase;

            if (Langue.IsAnglais())
            {
                // Installations
                dgvReference.Columns[9].HeaderText = "Unit cost";
                dgvReference.Columns[10].HeaderText = "Global cost";
                dgvReference.Columns[16].HeaderText = "S.P. W.O.";
                dgvReference.Columns[16].ToolTipText = "Service provider work order";

                // Menu Ouvrir
                ((Qios.DevSuite.Components.QMenuItem)this.qOuvrir).Title = "Open";

                // Exclure de acombaX
                this.chkExclure.Text = "Exclude from AcombaX transfer";
            }
        }

        private void Chargement()
        {
            // Passes the entry boxes, including the inner text box of the date control, to
            // EvenementControle.ActiverEntree.
            EvenementControle evenementControle1 = new EvenementControle(this);
            evenementControle1.ActiverEntree(new Control[] { txtRef, txtNoClient, txtNoPoseur, txtFacturePoseur, txtPrcEscompte, dateFacture.txtDate, txtTaxe1, txtTaxe2 });

            Text = "Payable | " + Langue.GetChaine("FournisseursDeService");
            dateFacture.txtDate.ResetText();
            toolTip1.SetToolTip(btnSelectionnerTout, "Sélectionner tout");
            toolTip1.SetToolTip(btnAjouterTout, "Ajouter tout");

            // Sets the date value to today, then empties its text box, so the field looks blank
            // until the user types a date. Saving refuses a blank date text.
            dateFacture.Date = DateTime.Now;
            dateFacture.txtDate.ResetText();
        }

        /// <summary>
        /// Replaces lstInstallationAfficher with the qualifying sale lines of the transaction whose
        /// reference is typed in txtRef. If the text does not convert to a positive integer, no
        /// query runs and the previous list stays. Callers rebuild dgvReference from the list
        /// afterwards.
        /// </summary>
        private void RechercherParRef()
        {
            int refVal = 0;
            try { refVal = Convert.ToInt32(txtRef.Text.Trim()); }
            catch (FormatException) { }

            if (refVal > 0)
            {
                using (var db = new Connexion(true))
                {
                    var cmd = db.MySqlCommande;
                    cmd.Parameters.Add("@ref", MySqlConnector.MySqlDbType.Int32).Value = refVal;
                    // Returns one row per detail line. Missing invoice fields become '' and
                    // 0001-01-01. Clients of type_client 1 show their name alone; other clients
                    // show first name plus name. Column 10 is quantity times cost cast to two
                    // decimals, and column 12 sums every provider payment recorded for the line.
                    // Only products whose category has aucune_incidence 1 or 3 are kept, and
                    // transactions of type 5 are excluded.
                    cmd.CommandText = "select t.idtransactions, dtl.idtransactions_detail, t.reference, dtl.ligne, ifnull(f.numero, ''), ifnull(f.date, '0001-01-01'), '', if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, ''))), ifnull(dtl.qte_vendue, 0), ifnull(dtl.cout, 0), cast(ifnull(dtl.qte_vendue, 0) * ifnull(dtl.cout, 0) as decimal(10, 2)), ifnull(dtl.prix, 0), ifnull((select sum(montant_paye) from detail_paiement_poseur where idlignetransaction = dtl.idtransactions_detail), 0), p.descriptionfr, p.descriptionan "
                                    + "from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions "
                                    + "join produit as p on p.id = dtl.idproduit "
                                    + "join categories as c on c.idcategories = p.categorieproduit and(c.aucune_incidence = 1 or c.aucune_incidence = 3) "
                                    + "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture "
                                    + "join client_s as cli on cli.idclient = t.idclient "
                                    + "where t.reference = @ref and t.type_transaction <> 5;";
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                    // The list is rebuilt rather than appended to, so each search shows only its
                    // own rows. The reads below follow the select order, and slot 15 starts
                    // unticked.
                    lstInstallationAfficher = new List<object[]>();

                    while (dr.Read())
                    {
                        // The empty string read into slot 6 is never displayed; CellValueNeeded
                        // computes a status for that column instead.
                        object[] ins = { dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetString(4),
                            dr.GetDateTime(5), dr.GetString(6), dr.GetString(7),
                            dr.GetDouble(8), dr.GetDouble(9), dr.GetDouble(10), dr.GetDouble(11), dr.GetDouble(12),
                            dr.GetString(13), dr.GetString(14), false };
                        lstInstallationAfficher.Add(ins);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Uses the same columns and filters as RechercherParRef, but starts from
        /// transactions_facture and matches the invoice number typed in txtRef. Slots 4 and 5 come
        /// from the searched invoice for every line of its transaction, not from each line's own
        /// invoice link. A number that matches nothing gives an empty list.
        /// </summary>
        private void RechercherParFac()
        {
            using (var db = new Connexion(true))
            {
                var cmd = db.MySqlCommande;
                cmd.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = txtRef.Text.Trim();
                cmd.CommandText = "select t.idtransactions, dtl.idtransactions_detail, t.reference, dtl.ligne, ifnull(f.numero, ''), ifnull(f.date, '0001-01-01'), '', if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, ''))), ifnull(dtl.qte_vendue, 0), ifnull(dtl.cout, 0), cast(ifnull(dtl.qte_vendue, 0) * ifnull(dtl.cout, 0) as decimal(10, 2)), ifnull(dtl.prix, 0), ifnull((select sum(montant_paye) from detail_paiement_poseur where idlignetransaction = dtl.idtransactions_detail), 0), p.descriptionfr, p.descriptionan "
                                + "from transactions_facture as f join transactions as t on t.idtransactions = f.idtransaction "
                                + "join transactions_detail as dtl on dtl.idtransaction = t.idtransactions "
                                + "join produit as p on p.id = dtl.idproduit "
                                + "join categories as c on c.idcategories = p.categorieproduit and(c.aucune_incidence = 1 or c.aucune_incidence = 3) "
                                + "join client_s as cli on cli.idclient = t.idclient "
                                + "where f.numero = @fact and t.type_transaction <> 5;";
                cmd.Connection.Open();
                MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                lstInstallationAfficher = new List<object[]>();

                while (dr.Read())
                {
                    object[] ins = { dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetString(4),
                            dr.GetDateTime(5), dr.GetString(6), dr.GetString(7),
                            dr.GetDouble(8), dr.GetDouble(9), dr.GetDouble(10), dr.GetDouble(11), dr.GetDouble(12),
                            dr.GetString(13), dr.GetString(14), false };
                    lstInstallationAfficher.Add(ins);
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Loads the qualifying lines of every transaction of the client whose number is typed in
        /// txtNoClient, with the same slots as the other searches. An unknown client number gives
        /// an empty list.
        /// </summary>
        private void RechercherParClient()
        {
            using (var db = new Connexion(true))
            {
                var cmd = db.MySqlCommande;
                cmd.Parameters.Add("@client", MySqlConnector.MySqlDbType.String).Value = txtNoClient.Text.Trim();
                cmd.CommandText = "select t.idtransactions, dtl.idtransactions_detail, t.reference, dtl.ligne, ifnull(f.numero, ''), ifnull(f.date, '0001-01-01'), '', if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, ''))), ifnull(dtl.qte_vendue, 0), ifnull(dtl.cout, 0), cast(ifnull(dtl.qte_vendue, 0) * ifnull(dtl.cout, 0) as decimal(10, 2)), ifnull(dtl.prix, 0), ifnull((select sum(montant_paye) from detail_paiement_poseur where idlignetransaction = dtl.idtransactions_detail), 0), p.descriptionfr, p.descriptionan "
                                + "from client_s as cli join transactions as t on t.idclient = cli.idclient "
                                + "join transactions_detail as dtl on dtl.idtransaction = t.idtransactions "
                                + "join produit as p on p.id = dtl.idproduit "
                                + "join categories as c on c.idcategories = p.categorieproduit and(c.aucune_incidence = 1 or c.aucune_incidence = 3) "
                                + "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture "
                                + "where cli.numero = @client and t.type_transaction <> 5;";
                cmd.Connection.Open();
                MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                lstInstallationAfficher = new List<object[]>();

                while (dr.Read())
                {
                    object[] ins = { dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetString(4),
                            dr.GetDateTime(5), dr.GetString(6), dr.GetString(7),
                            dr.GetDouble(8), dr.GetDouble(9), dr.GetDouble(10), dr.GetDouble(11), dr.GetDouble(12),
                            dr.GetString(13), dr.GetString(14), false };
                    lstInstallationAfficher.Add(ins);
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Looks up the provider typed in txtNoPoseur, shows its number, name and discount, and
        /// picks the tax codes and rates for the invoice. A number that matches nothing leaves
        /// fournEnCours null and changes no labels; txtNoPoseur_Validating checks for that null.
        /// </summary>
        private void ValiderFourn()
        {
            // The stored discount is a fraction, so a discount of 0.02 displays as 2%.
            int multiplicateurPourcentage = 100;

            fournEnCours = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtNoPoseur.Text);
            if (fournEnCours != null)
            {
                // An inactive provider is refused: the box is cleared and refocused, and no
                // labels, discount or taxes are set.
                if (!fournEnCours.Actif)
                {
                    MessageBox.Show("Ce fournisseur de service est inactif. Il n'est pas possible d'y attribuer un payable.", "Attention");
                    txtNoPoseur.ResetText();
                    txtNoPoseur.Focus();
                }
                else
                {
                    lblNoFourn.Text = fournEnCours.Numero;
                    lblNomFourn.Text = fournEnCours.Nom;
                    txtPrcEscompte.Text = (fournEnCours.Escompte * multiplicateurPourcentage) + "%";

                    Comptabilite.Fournisseur fournLies = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(fournEnCours.Numero);
                    if (fournLies != null)
                    {
                        // Retrouver le groupe par défaut
                        Comptabilite.Taxe.Groupe groupeDefaut = null;

                        // The provider's own tax group is used when it has one. When it has none,
                        // or the id finds no group, the default group from the settings is used.
                        if (fournLies.IdTaxeGroupe != null)
                            groupeDefaut = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Convert.ToInt32(fournLies.IdTaxeGroupe));

                        if (groupeDefaut == null)
                            groupeDefaut = Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Entites.Singleton.GetInstance.Parametre.NoGroupeTaxeDefaut);

                        // A one-tax group leaves taxe2 empty with a zero rate, so CalculerFacture
                        // adds nothing for it. With two taxes, each rate is rounded to five
                        // decimals; 0.099749 becomes 0.09975. With any other count, neither branch
                        // runs and the previous values stay.
                        if (groupeDefaut.LstTaxes.Count == 1)
                        {
                            taxe1 = groupeDefaut.LstTaxes[0].Numero;
                            taxe1Rate = Convert.ToDecimal(groupeDefaut.LstTaxes[0].Taux);
                            taxe2 = String.Empty;
                            taxe2Rate = 0;
                        }
                        else if (groupeDefaut.LstTaxes.Count == 2)
                        {
                            taxe1 = groupeDefaut.LstTaxes[0].Numero;
                            taxe1Rate = Math.Round(groupeDefaut.LstTaxes[0].Taux, 5, MidpointRounding.AwayFromZero);
                            taxe2 = groupeDefaut.LstTaxes[1].Numero;
                            taxe2Rate = Math.Round(groupeDefaut.LstTaxes[1].Taux, 5, MidpointRounding.AwayFromZero);
                        }

                        // When the group's first tax has Ordre 2, the two codes and rates are
                        // swapped, so that tax appears in the second slot. With a one-tax group,
                        // this moves the single tax into taxe2.
                        if (groupeDefaut.LstTaxes[0].Ordre == 2)
                        {
                            String tempTaxe = taxe1;
                            decimal tempTauxTaxe = taxe1Rate;
                            taxe1 = taxe2;
                            taxe1Rate = taxe2Rate;
                            taxe2 = tempTaxe;
                            taxe2Rate = tempTauxTaxe;
                        }

                        lblTax1.Text = taxe1;
                        lblTax2.Text = taxe2;
                        // Repainting dgvReference makes column 16 recompute its icons for the
                        // newly chosen provider.
                        dgvReference.Refresh();
                    }

                    // Si aucun poseur, mettre les taxes à 0
                    else
                    {
                        taxe1Rate = 0;
                        taxe2Rate = 0;
                        taxe1 = String.Empty;
                        taxe2 = String.Empty;
                    }
                }
            }

        }

        /// <summary>
        /// Computes subtotal, discount, taxes and total, and writes them as currency text. When
        /// recalculerFacture is true, the subtotal is mtnDepart plus, for each payment row, the new
        /// amount in column 11, or the saved amount in column 8 when column 11 is zero or blank.
        /// When it is false, mtnDepart is the subtotal as is, and the taxes saved on an existing
        /// payment replace the computed ones.
        /// </summary>
        private void CalculerFacture(bool recalculerFacture, decimal mtnDepart)
        {
            decimal montantFinalFacture = mtnDepart;

            if (recalculerFacture)
            {
                for (int i = 0; i < dgvPaiement.RowCount; i++)
                {
                    if (Methodes.champDecimal((string)dgvPaiement.Rows[i].Cells[11].Value) != 0)
                        montantFinalFacture += Methodes.champDecimal((string)dgvPaiement.Rows[i].Cells[11].Value);
                    else
                        montantFinalFacture += Methodes.champDecimal((string)dgvPaiement.Rows[i].Cells[8].Value);
                }
            }

            // Discount and both taxes are computed on the same undiscounted subtotal, each rounded
            // to cents away from zero. Example: subtotal 200.00, discount 2%, rates 0.05 and
            // 0.09975 give 4.00, 10.00 and 19.95, for a total of 200.00 - 4.00 + 10.00 + 19.95 =
            // 225.95.
            decimal escomptePoseurFacture = Math.Round(((Methodes.champDecimal(txtPrcEscompte.Text) / 100) * montantFinalFacture), 2, MidpointRounding.AwayFromZero);

            decimal taxe1PoseurFacture = 0;
            decimal taxe2PoseurFacture = 0;

            // A ticked tax box excludes that tax, so its amount stays 0.
            if (!chkTaxe1.Checked)
                taxe1PoseurFacture = Math.Round(montantFinalFacture * taxe1Rate, 2, MidpointRounding.AwayFromZero);

            if (!chkTaxe2.Checked)
                taxe2PoseurFacture = Math.Round(montantFinalFacture * taxe2Rate, 2, MidpointRounding.AwayFromZero);

            // Lors du premier chargement, vérifier si des taxes sont exclues dans la facture au Poseur
            if (!recalculerFacture)
            {
                // If a payment already exists for this invoice number and provider, its stored
                // taxes are shown instead of the recomputed ones. Tax amounts typed by hand and
                // saved therefore survive a reload. fournEnCours must not be null here.
                Entites.PaiementPoseur paiementPoseur = Entites.PaiementPoseur.GetPaiementPoseurParNoFactureEtIdPoseur(txtFacturePoseur.Text, fournEnCours.IdFournisseur);

                if (paiementPoseur != null)
                {
                    if (!chkTaxe1.Checked)
                        taxe1PoseurFacture = Convert.ToDecimal(paiementPoseur.Taxe1);

                    if (!chkTaxe2.Checked)
                        taxe2PoseurFacture = Convert.ToDecimal(paiementPoseur.Taxe2);
                }
            }

            txtMontant.Text = montantFinalFacture.ToString("C");
            txtEscompte.Text = escomptePoseurFacture.ToString("C"); ;
            txtTaxe1.Text = taxe1PoseurFacture.ToString("C");
            txtTaxe2.Text = taxe2PoseurFacture.ToString("C");
            // The tax boxes can be edited by hand afterwards; their Validating handlers redo only
            // this sum, using the box contents.
            txtTotal.Text = (montantFinalFacture - escomptePoseurFacture + taxe1PoseurFacture + taxe2PoseurFacture).ToString("C");
        }

        /// <summary>
        /// Searches by reference or invoice number only when the text differs from the last search.
        /// Blank text after a search empties the list and the grid. Unchanged text only clears the
        /// chooser grid.
        /// </summary>
        private void txtRef_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtRef.Text) || txtRef.Text.Equals(referenceEnCours))
            {
                dataGridView1.Rows.Clear();

                if (string.IsNullOrWhiteSpace(txtRef.Text) && !string.IsNullOrWhiteSpace(referenceEnCours))
                {
                    dgvReference.Rows.Clear();
                    lstInstallationAfficher = new List<object[]>();
                    referenceEnCours = string.Empty;
                }
            }
            else
            {
                dataGridView1.Rows.Clear();
                // A reference search replaces any client search, so the client box and
                // clientEnCours are cleared.
                clientEnCours = string.Empty;
                txtNoClient.ResetText();

                Entites.Transaction transac = null;
                Entites.Transaction transacFac = null;

                // The same text is tried as a transaction reference when it is numeric, and always
                // as an invoice number.
                if (Methodes.estNumerique(txtRef.Text.Trim()))
                    transac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(txtRef.Text.Trim()));

                Entites.Transaction.Facture fact = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParNumero(txtRef.Text.Trim());
                if (fact != null)
                    transacFac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(fact.IdTransaction, null, null, true);

                // A match of any transaction type other than the three listed stops here.
                // dgvReference and the list keep their previous contents.
                if (transac != null && !((transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
                    || (transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture)
                    || (transac.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)))
                    return;

                if (transacFac != null && !((transacFac.TypeTransaction == Entites.Transaction.TypeDeTransaction.bonDeVente)
                    || (transacFac.TypeTransaction == Entites.Transaction.TypeDeTransaction.facture)
                    || (transacFac.TypeTransaction == Entites.Transaction.TypeDeTransaction.factureDirecte)))
                    return;

                // When the text is both a reference and an invoice number, a one-row chooser
                // appears instead of results. Its column 0 holds the reference and column 1 the
                // invoice; dataGridView1_CellClick runs whichever search the user picks.
                if (transac != null && transacFac != null)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1.Rows[0].Cells[0].Value = transac.Reference.ToString();
                    dataGridView1.Rows[0].Cells[1].Value = txtRef.Text.Trim();
                    dataGridView1.ClearSelection();
                }
                else
                {
                    if (transac != null)
                        RechercherParRef();
                    else if (transacFac != null)
                        RechercherParFac();

                    // dgvReference is in virtual mode. Adding N empty rows makes it ask
                    // CellValueNeeded for each cell, and that handler reads
                    // lstInstallationAfficher. Rows.Add with a count of zero throws, hence the
                    // count check.
                    dgvReference.Rows.Clear();
                    if (lstInstallationAfficher.Count > 0) dgvReference.Rows.Add(lstInstallationAfficher.Count);
                    // Remembered so that validating the same text again does not search again.
                    referenceEnCours = txtRef.Text;
                    dgvReference.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Supplies dgvReference cells from lstInstallationAfficher, by row and column index.
        /// Column 14 gets no value from here, and columns 6 and 16 are computed. The index check
        /// skips rows beyond the end of the list.
        /// </summary>
        private void dgvReference_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex != -1 && lstInstallationAfficher.Count > 0 && e.ColumnIndex != 14 && e.RowIndex < lstInstallationAfficher.Count)
            {
                if (e.ColumnIndex != 16 && e.ColumnIndex != 6)
                    e.Value = lstInstallationAfficher[e.RowIndex].GetValue(e.ColumnIndex);

                // Invoice date column: the 0001-01-01 placeholder from the query shows as blank;
                // other dates show in long format.
                if (e.ColumnIndex == 5)
                {
                    if (Convert.ToDateTime(e.Value) == new DateTime(1, 1, 1))
                        e.Value = String.Empty;
                    else
                        e.Value = Convert.ToDateTime(e.Value).ToLongDateString();
                }
                else if (e.ColumnIndex == 6)
                {
                    // Status column: for every cell painted, the detail line is loaded from the
                    // database. The cell shows the first status from DeterminerStatut, or stays
                    // empty when that list is empty.
                    Entites.Transaction.Detail detailTemp = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId((int)lstInstallationAfficher[e.RowIndex].GetValue(1));
                    if (detailTemp != null)
                    {
                        List<Entites.Transaction.Detail.Statut> lstStatuts = detailTemp.DeterminerStatut();

                        if (lstStatuts.Count > 0)
                            e.Value = Entites.Transaction.Detail.StatutToString(lstStatuts[0]);
                    }

                }
                else if (e.ColumnIndex == 16)
                {
                    // Column 16 shows a document icon. With no provider chosen, the icon appears
                    // when the line has any provider order; with a provider chosen, only when the
                    // line is assigned to that provider. Both checks query the database on each
                    // paint.
                    if (fournEnCours == null && Entites.CommandePoseur.Detail.PossedeCommandePoseur((int)lstInstallationAfficher[e.RowIndex][1]))
                        e.Value = Properties.Resources.folder_vertical_document;
                    else if (fournEnCours != null)
                    {
                        if (Entites.CommandePoseur.Detail.AttribueACePoseur((int)lstInstallationAfficher[e.RowIndex][1], fournEnCours.IdFournisseur))
                            e.Value = Properties.Resources.folder_vertical_document;
                        else
                            e.Value = null;
                    }
                }
            }
        }

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reruns the active search, reference before client, and rebuilds the grid from the list.
        /// With neither search active, the current list is simply redrawn.
        /// </summary>
        private void chkAfficherCoutsAZero_CheckedChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(referenceEnCours))
            {
                RechercherParRef();
            }
            else if (!string.IsNullOrWhiteSpace(clientEnCours))
            {
                RechercherParClient();
            }
            dgvReference.Rows.Clear();
            if (lstInstallationAfficher.Count > 0) dgvReference.Rows.Add(lstInstallationAfficher.Count);
            dgvReference.ClearSelection();
        }

        /// <summary>
        /// Works like txtRef_Validating, for client numbers. A new number clears the reference
        /// search and loads all lines of that client. Blank text after a client search empties the
        /// list.
        /// </summary>
        private void txtNoClient_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNoClient.Text) || txtNoClient.Text.Equals(clientEnCours))
            {
                dataGridView1.Rows.Clear();

                if (string.IsNullOrWhiteSpace(txtNoClient.Text) && !string.IsNullOrWhiteSpace(clientEnCours))
                {
                    dgvReference.Rows.Clear();
                    lstInstallationAfficher = new List<object[]>();
                    clientEnCours = string.Empty;
                }
            }
            else
            {
                dataGridView1.Rows.Clear();
                referenceEnCours = string.Empty;
                txtRef.ResetText();

                RechercherParClient();

                dgvReference.Rows.Clear();
                if (lstInstallationAfficher.Count > 0) dgvReference.Rows.Add(lstInstallationAfficher.Count);
                clientEnCours = txtNoClient.Text;
                dgvReference.ClearSelection();
            }


        }

        /// <summary>
        /// Once a client is picked in the dialog, the validation handler is called directly; it
        /// ignores both arguments, so null is passed. The search therefore runs without waiting for
        /// focus to leave the box.
        /// </summary>
        private void cmdRechercheClient_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheClient frmClient = new Comptabilite.frmRechercheClient(false, true);
            frmClient.ShowDialog();

            if (frmClient.ClientSelectionne != null)
            {
                txtNoClient.Text = frmClient.ClientSelectionne.Numero;
                txtNoClient_Validating(null, null);
            }
        }

        private void cmdRechercheRef_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sorts lstInstallationAfficher itself, because in virtual mode the grid keeps no data of
        /// its own. The first click on a column sorts ascending, the next click descending, and
        /// every other column loses its glyph. Right clicks, columns 13 and 14, and non-sortable
        /// columns are ignored.
        /// </summary>
        private void dgvReference_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && e.ColumnIndex != 13 && e.ColumnIndex != 14 && dgvReference.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool asc = false;

                if (dgvReference.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvReference.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvReference.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                foreach (DataGridViewColumn dc in dgvReference.Columns)
                {
                    if (dc.Index != e.ColumnIndex)
                        dc.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Each column's slot holds a single type (int, string, DateTime, double or bool),
                // so the default comparer can order them. Dates sort by their DateTime value, not
                // by the text shown.
                if (asc)
                    lstInstallationAfficher = lstInstallationAfficher.OrderBy(o => o[e.ColumnIndex]).ToList();
                else
                    lstInstallationAfficher = lstInstallationAfficher.OrderByDescending(o => o[e.ColumnIndex]).ToList();

                dgvReference.Rows.Clear();
                dgvReference.Rows.Add(lstInstallationAfficher.Count);
                dgvReference.ClearSelection();
            }
        }

        /// <summary>
        /// Clears the whole form: searches, provider, invoice fields, payment grid and totals. If
        /// there are unsaved changes, it offers to save first. Saving itself ends by calling this
        /// method with isModify already false, so no second prompt appears.
        /// </summary>
        private void QVider_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (this.isModify)
            {
                DialogResult result = MessageBox.Show(Langue.GetChaine("msgEnrModifie"), "Attention", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                    this.btnEnregistrer_Click(null, null);
            }

            dgvReference.Rows.Clear();
            lstInstallationAfficher = new List<object[]>();
            referenceEnCours = string.Empty;
            clientEnCours = string.Empty;
            fournEnCours = null;
            txtNoPoseur.ResetText();
            lblNoFourn.ResetText();
            lblNomFourn.ResetText();
            txtRef.ResetText();
            txtAjustement.ResetText();
            txtNoClient.ResetText();
            txtFacturePoseur.ResetText();
            dateFacture.txtDate.ResetText();
            txtCommentaire.ResetText();
            dgvPaiement.Rows.Clear();
            txtMontant.ResetText();
            txtPrcEscompte.ResetText();
            txtEscompte.ResetText();
            txtTaxe1.ResetText();
            txtTaxe2.ResetText();
            txtTotal.ResetText();
            chkTaxe1.Checked = false;
            chkTaxe2.Checked = false;
            txtTaxe1.ReadOnly = true;
            txtTaxe2.ReadOnly = true;
            chkExclure.Checked = false;
            dataGridView1.Rows.Clear();
            btnEnregistrer.Enabled = true;
            this.isModify = false;
            txtNoClient.Focus();

        }

        private void chkAfficherPaye_CheckedChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(referenceEnCours))
            {
                RechercherParRef();
            }
            else if (!string.IsNullOrWhiteSpace(clientEnCours))
            {
                RechercherParClient();
            }
            dgvReference.Rows.Clear();
            if (lstInstallationAfficher.Count > 0) dgvReference.Rows.Add(lstInstallationAfficher.Count);
            dgvReference.ClearSelection();
        }

        /// <summary>
        /// Column 2 opens the transaction as a child of this form's MDI parent. Column 14 adds the
        /// line to the payment grid, and column 16 does the same for lines that have a provider
        /// order.
        /// </summary>
        private void dgvReference_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2 || e.ColumnIndex == 14 || e.ColumnIndex == 16)
            {
                if (this.dgvReference.CurrentRow != null && e.RowIndex != -1)
                {
                    if (e.ColumnIndex == 2)
                    {
                        frmTransaction2 transac = new frmTransaction2((int)dgvReference.Rows[e.RowIndex].Cells[0].Value);
                        transac.MdiParent = this.MdiParent;
                        transac.Show();
                    }
                    else if (e.ColumnIndex == 14)
                    {

                        // Adding a line needs both a provider and an invoice number; the warning
                        // follows the interface language.
                        if (this.fournEnCours == null || string.IsNullOrWhiteSpace(this.txtFacturePoseur.Text))
                        {
                            string message;
                            if (Langue.IsAnglais())
                                message = "Please enter a service provider and invoice number";
                            else
                                message = "Veuillez saisir un fournisseur de service et un numéro de facture";
                            MessageBox.Show(message, "Attention");
                        }
                        else
                        {
                            int idTransac = (int)dgvReference.CurrentRow.Cells[0].Value;
                            int idLigneTransac = (int)dgvReference.CurrentRow.Cells[1].Value;
                            // The line is reloaded from the database to find its product and
                            // category, because the list rows carry neither.
                            Entites.Transaction.Detail detTemp = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(idLigneTransac);
                            if (detTemp == null) return;

                            Entites.Produit prod = null;
                            Entites.Categories categ = null;
                            if (detTemp.IdProduit != null && detTemp.IdProduit > 0)
                                prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)detTemp.IdProduit);

                            if (prod != null)
                                categ = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                            // A line whose category is marked serviceCommandee must be part of a
                            // provider order before it can be paid. Otherwise the add is refused,
                            // and the message names the category in the interface language.
                            if (categ != null && categ.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee && !detTemp.FaitPartieDuneCommande())
                            {
                                string messErreur;
                                if (Langue.IsAnglais())
                                    messErreur = string.Format("Due to its category ({0}), this service must be ordered before being paid to the service provider", categ.DescriptionAn);
                                else
                                    messErreur = string.Format("Dû à sa catégorie ({0}), ce service doit être commandé avant d'être payé au fournisseur de service", categ.DescriptionFr);

                                MessageBox.Show(messErreur, "Attention");
                            }
                            else
                            {
                                // A line already in the payment grid, with the same transaction
                                // and detail ids, is not added again; the handler just returns.
                                for (int i = 0; i < dgvPaiement.RowCount; i++)
                                {
                                    if ((int)dgvPaiement.Rows[i].Cells[1].Value == idTransac &&
                                        (int)dgvPaiement.Rows[i].Cells[2].Value == idLigneTransac)
                                        return;
                                }

                                object[] installAAjouter = lstInstallationAfficher.Find(i => (int)i[1] == idLigneTransac && (int)i[0] == idTransac);

                                if (installAAjouter != null)
                                {
                                    // Column 0 is set to 0 on a new row, meaning no saved detail
                                    // payment yet. Saving inserts the row and writes back its new
                                    // id.
                                    int cRow = dgvPaiement.Rows.Add(1);
                                    dgvPaiement.Rows[cRow].Cells[0].Value = 0;
                                    dgvPaiement.Rows[cRow].Cells[1].Value = idTransac;
                                    dgvPaiement.Rows[cRow].Cells[2].Value = idLigneTransac;
                                    dgvPaiement.Rows[cRow].Cells[3].Value = installAAjouter[2];
                                    dgvPaiement.Rows[cRow].Cells[4].Value = installAAjouter[3];
                                    dgvPaiement.Rows[cRow].Cells[5].Value = installAAjouter[4];
                                    if ((DateTime)installAAjouter[5] != new DateTime(1, 1, 1))
                                        dgvPaiement.Rows[cRow].Cells[6].Value = ((DateTime)installAAjouter[5]).ToLongDateString();
                                    else
                                        dgvPaiement.Rows[cRow].Cells[6].Value = string.Empty;
                                    dgvPaiement.Rows[cRow].Cells[7].Value = installAAjouter[7];
                                    // Column 8, the amount this invoice has already paid on the
                                    // line, starts at zero. Column 11, the amount to pay now,
                                    // starts at zero and is typed by the user.
                                    dgvPaiement.Rows[cRow].Cells[8].Value = 0.ToString("C");

                                    // With a positive quantity, cost and price are multiplied by
                                    // it: quantity 3 at cost 40 and price 55 gives $120.00 and
                                    // $165.00. With a zero quantity, the unit values are shown as
                                    // they are.
                                    if ((double)installAAjouter[8] > 0)
                                    {
                                        dgvPaiement.Rows[cRow].Cells[9].Value = (((double)installAAjouter[8] * (double)installAAjouter[9])).ToString("C");
                                        dgvPaiement.Rows[cRow].Cells[10].Value = (((double)installAAjouter[8] * (double)installAAjouter[11])).ToString("C");
                                        dgvPaiement.Rows[cRow].Cells[11].Value = (0.00).ToString("C");
                                    }
                                    else
                                    {
                                        dgvPaiement.Rows[cRow].Cells[9].Value = ((double)installAAjouter[9]).ToString("C");
                                        dgvPaiement.Rows[cRow].Cells[10].Value = ((double)installAAjouter[11]).ToString("C");
                                        dgvPaiement.Rows[cRow].Cells[11].Value = (0.00).ToString("C");
                                    }
                                    // The balance is quantity times price, rounded to cents, minus
                                    // everything already paid for the line. For example, 3 × 55 =
                                    // 165.00, minus 100.00 paid, shows $65.00.
                                    dgvPaiement.Rows[cRow].Cells[12].Value = ((Math.Round((Convert.ToDecimal(installAAjouter[8]) * Convert.ToDecimal(installAAjouter[11])), 2, MidpointRounding.AwayFromZero)) - Convert.ToDecimal(installAAjouter[12])).ToString("C");
                                    this.isModify = true;
                                }
                            }
                        }
                    }
                    else if (e.ColumnIndex == 16 && Entites.CommandePoseur.Detail.PossedeCommandePoseur((int)this.dgvReference.CurrentRow.Cells[1].Value))
                    {
                        // Column 16 reacts only to lines that have a provider order, and only when
                        // no provider is chosen or the order is assigned to the chosen provider.
                        // The checks and the new row then match the column 14 path.
                        if (fournEnCours == null || Entites.CommandePoseur.Detail.AttribueACePoseur((int)dgvReference.Rows[e.RowIndex].Cells[1].Value, fournEnCours.IdFournisseur))
                        {
                            bool allowToAdd = false;
                            if (fournEnCours != null && !string.IsNullOrWhiteSpace(txtFacturePoseur.Text))
                                allowToAdd = true;

                            int idTransac = (int)dgvReference.CurrentRow.Cells[0].Value;
                            int idLigneTransac = (int)dgvReference.CurrentRow.Cells[1].Value;
                            Entites.Transaction.Detail detTemp = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(idLigneTransac);
                            if (detTemp == null) return;

                            Entites.Produit prod = null;
                            Entites.Categories categ = null;
                            if (detTemp.IdProduit != null && detTemp.IdProduit > 0)
                                prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId((int)detTemp.IdProduit);

                            if (prod != null)
                                categ = Entites.Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);

                            if (categ != null && categ.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.serviceCommandee && !detTemp.FaitPartieDuneCommande())
                            {
                                string messErreur;
                                if (Langue.IsAnglais())
                                    messErreur = string.Format("Due to its category ({0}), this service must be ordered before being paid to the service provider", categ.DescriptionAn);
                                else
                                    messErreur = string.Format("Dû à sa catégorie ({0}), ce service doit être commandé avant d'être payé au fournisseur de service", categ.DescriptionFr);

                                MessageBox.Show(messErreur, "Attention");
                            }
                            else
                            {
                                for (int i = 0; i < dgvPaiement.RowCount; i++)
                                {
                                    if ((int)dgvPaiement.Rows[i].Cells[1].Value == idTransac &&
                                        (int)dgvPaiement.Rows[i].Cells[2].Value == idLigneTransac)
                                        return;
                                }

                                object[] installAAjouter = lstInstallationAfficher.Find(i => (int)i[1] == idLigneTransac && (int)i[0] == idTransac);

                                if (installAAjouter != null)
                                {
                                    int cRow = dgvPaiement.Rows.Add(1);
                                    dgvPaiement.Rows[cRow].Cells[0].Value = 0;
                                    dgvPaiement.Rows[cRow].Cells[1].Value = idTransac;
                                    dgvPaiement.Rows[cRow].Cells[2].Value = idLigneTransac;
                                    dgvPaiement.Rows[cRow].Cells[3].Value = installAAjouter[2];
                                    dgvPaiement.Rows[cRow].Cells[4].Value = installAAjouter[3];
                                    dgvPaiement.Rows[cRow].Cells[5].Value = installAAjouter[4];
                                    if ((DateTime)installAAjouter[5] != new DateTime(1, 1, 1))
                                        dgvPaiement.Rows[cRow].Cells[6].Value = ((DateTime)installAAjouter[5]).ToLongDateString();
                                    else
                                        dgvPaiement.Rows[cRow].Cells[6].Value = string.Empty;
                                    dgvPaiement.Rows[cRow].Cells[7].Value = installAAjouter[7];
                                    dgvPaiement.Rows[cRow].Cells[8].Value = 0.ToString("C");
                                    if ((double)installAAjouter[8] > 0)
                                    {
                                        dgvPaiement.Rows[cRow].Cells[9].Value = (((double)installAAjouter[8] * (double)installAAjouter[9])).ToString("C");
                                        dgvPaiement.Rows[cRow].Cells[10].Value = (((double)installAAjouter[8] * (double)installAAjouter[11])).ToString("C");
                                    }
                                    else
                                    {
                                        dgvPaiement.Rows[cRow].Cells[9].Value = ((double)installAAjouter[9]).ToString("C");
                                        dgvPaiement.Rows[cRow].Cells[10].Value = ((double)installAAjouter[11]).ToString("C");
                                    }
                                    // On this path, column 11 is locked and greyed, so no amount
                                    // can be typed, and it gets no initial value.
                                    dgvPaiement.Rows[cRow].Cells[11].ReadOnly = true;
                                    dgvPaiement.Rows[cRow].Cells[11].Style.BackColor = Color.LightGray;
                                    dgvPaiement.Rows[cRow].Cells[12].Value = ((Math.Round((Convert.ToDecimal(installAAjouter[8]) * Convert.ToDecimal(installAAjouter[11])), 2, MidpointRounding.AwayFromZero)) - Convert.ToDecimal(installAAjouter[12])).ToString("C");
                                    this.isModify = true;
                                    // The new cell is made current, and CellEndEdit is called by
                                    // hand, as if an edit had just ended, to fill column 12 and
                                    // recompute the totals. Without a provider and invoice number,
                                    // that call blanks the cell instead.
                                    dgvPaiement.CurrentCell = dgvPaiement.Rows[cRow].Cells[11];
                                    dgvPaiement_CellEndEdit(null, new DataGridViewCellEventArgs(11, cRow));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the first selected provider is used. Its number goes into txtNoPoseur, and
        /// ValiderFourn loads it straight away.
        /// </summary>
        private void btnRecherchePoseur_Click(object sender, EventArgs e)
        {
            frmRechercheFournService2 frmFournRecherche = new frmRechercheFournService2(false, DateTime.MinValue, false, frmRechercheFournService2.AppelerPar.autre, true, false);
            frmFournRecherche.ShowDialog();

            if (frmFournRecherche.LstFournSelectionne != null && frmFournRecherche.LstFournSelectionne.Count > 0)
            {
                Comptabilite.Fournisseur fournSelectionne = frmFournRecherche.LstFournSelectionne[0];
                txtNoPoseur.Text = fournSelectionne != null ? fournSelectionne.Numero : string.Empty;
                ValiderFourn();
            }
        }

        /// <summary>
        /// F1 in the provider box opens the same search as the button.
        /// </summary>
        private void txtNoPoseur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRecherchePoseur_Click(null, null);
        }

        /// <summary>
        /// Clearing the box drops the provider and, through btnResetFourn_Click, the invoice part
        /// of the form; that reset may offer to save pending changes.
        /// </summary>
        private void txtNoPoseur_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNoPoseur.Text))
            {
                lblNoFourn.ResetText();
                lblNomFourn.ResetText();
                fournEnCours = null;
                btnResetFourn_Click(null, null);
            }
            else
            {
                ValiderFourn();

                // A number that finds no provider stays highlighted, selected and focused, and the
                // payment grid and invoice fields are cleared.
                if (fournEnCours == null)
                {
                    txtNoPoseur.BackColor = Util.GetCouleurTextbox;
                    txtNoPoseur.Focus();
                    txtNoPoseur.SelectAll();
                    dgvPaiement.Rows.Clear();
                    btnResetFourn_Click(null, null);
                }
            }
        }

        /// <summary>
        /// The search dialog returns its choice through static fields, so the selected invoice is
        /// reset before opening it, to avoid reusing an earlier selection. The provider is set and
        /// validated before the invoice, because the invoice lookup needs the provider id.
        /// </summary>
        private void btnRechercherFacturePoseur_Click(object sender, EventArgs e)
        {
            frmRechercheFacFournService.noFactureSelectionne = string.Empty;
            frmRechercheFacFournService frmRecherche = new frmRechercheFacFournService();
            frmRecherche.ShowDialog();

            if (!String.IsNullOrWhiteSpace(frmRechercheFacFournService.noFactureSelectionne))
            {
                txtNoPoseur.Text = frmRechercheFacFournService.codeFournSelectionne;
                ValiderFourn();

                txtFacturePoseur.Text = frmRechercheFacFournService.noFactureSelectionne;
                txtFacturePoseur_Validating(null, null);
            }


        }

        /// <summary>
        /// Loads the saved payment for this provider and invoice number into the form, or starts a
        /// new invoice. Without a provider or an invoice number, the tax boxes stay locked.
        /// </summary>
        private void txtFacturePoseur_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFacturePoseur.Text) || fournEnCours == null)
            {
                txtTaxe1.ReadOnly = true;
                txtTaxe2.ReadOnly = true;
            }
            else
            {
                bool facturePayee = false;
                string noFactFourn = txtFacturePoseur.Text;
                Entites.PaiementPoseur paiementPoseur = Entites.PaiementPoseur.GetPaiementPoseurParNoFactureEtIdPoseur(txtFacturePoseur.Text, fournEnCours.IdFournisseur);
                if (paiementPoseur != null)
                {
                    // Header fields come from the saved payment; the discount fraction displays as
                    // a percent, so 0.02 shows as 2%. Both tax boxes are unticked so that the
                    // checks below decide exclusion afresh.
                    dateFacture.Date = paiementPoseur.DateFacture;
                    txtCommentaire.Text = paiementPoseur.Commentaire;
                    txtPrcEscompte.Text = (paiementPoseur.Escompte * 100).ToString() + "%";
                    txtMontant.Text = paiementPoseur.SousTotal.ToString("C");
                    txtAjustement.Text = paiementPoseur.Ajustement;
                    chkExclure.Checked = paiementPoseur.Exclue;
                    chkTaxe1.Checked = false;
                    chkTaxe2.Checked = false;
                    // A payment flagged as transferred is read only: its amounts are locked and
                    // saving is disabled.
                    if (paiementPoseur.TransfereAcomba) facturePayee = true;

                    // The payment grid is rebuilt from the saved detail rows. Each row reloads its
                    // transaction, line, client and optional invoice, so its columns match rows
                    // added from the reference grid.
                    dgvPaiement.Rows.Clear();
                    List<Entites.DetailPaiementPoseur> lstDetailPaiementPoseur = Entites.DetailPaiementPoseur.GetLstDetailPaiementParIdPaiement(paiementPoseur.IdPaiementPoseur);
                    foreach (Entites.DetailPaiementPoseur detTemp in lstDetailPaiementPoseur)
                    {
                        int cRow = dgvPaiement.Rows.Add(1);
                        Entites.Transaction parentTransac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(detTemp.IdTransaction, null, null, true);
                        Entites.Transaction.Detail idDbtDetail = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(detTemp.IdLigneTransaction);
                        Comptabilite.Client idDbtClient = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(parentTransac.IdClient, null, null, true);
                        Entites.Transaction.Facture idDbtFacture = null;
                        if (idDbtDetail.IdFacture != null && idDbtDetail.IdFacture > 0) idDbtFacture = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId((int)idDbtDetail.IdFacture);

                        dgvPaiement.Rows[cRow].Cells[0].Value = detTemp.IdDetailPaiementPoseur;
                        dgvPaiement.Rows[cRow].Cells[1].Value = detTemp.IdTransaction;
                        dgvPaiement.Rows[cRow].Cells[2].Value = detTemp.IdLigneTransaction;
                        dgvPaiement.Rows[cRow].Cells[3].Value = parentTransac.Reference;
                        dgvPaiement.Rows[cRow].Cells[4].Value = idDbtDetail.Ligne;
                        if (idDbtFacture != null)
                        {
                            dgvPaiement.Rows[cRow].Cells[5].Value = idDbtFacture.Numero;
                            dgvPaiement.Rows[cRow].Cells[6].Value = idDbtFacture.Date.ToLongDateString();
                        }
                        else
                            dgvPaiement.Rows[cRow].Cells[6].Value = String.Empty;

                        decimal qteInstall = (idDbtDetail.QteVendue != null) ? (decimal)idDbtDetail.QteVendue : 0;
                        decimal coutInstall = (idDbtDetail.Cout != null) ? (decimal)idDbtDetail.Cout : 0;
                        decimal prixInstall = (idDbtDetail.Prix != null) ? (decimal)idDbtDetail.Prix : 0;
                        decimal escompteInstall = (idDbtDetail.Escompte != null) ? (decimal)idDbtDetail.Escompte : 0;
                        // The price here is net of the line discount: unit price minus price ×
                        // discount, rounded, then times the quantity, rounded again. Price 100.00
                        // with discount 0.10 gives 90.00, and quantity 2 gives 180.00.
                        decimal prixInstallFinal = Math.Round(qteInstall * Math.Round(prixInstall - (prixInstall * escompteInstall), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                        dgvPaiement.Rows[cRow].Cells[7].Value = idDbtClient.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? idDbtClient.Nom : idDbtClient.Prenom + " " + idDbtClient.Nom;
                        // Column 8 shows what this payment already pays on the line. Column 11
                        // starts blank, so CalculerFacture uses column 8 until a new amount is
                        // typed.
                        dgvPaiement.Rows[cRow].Cells[8].Value = detTemp.MontantPaye.ToString("C");
                        dgvPaiement.Rows[cRow].Cells[9].Value = Math.Round((qteInstall * coutInstall), 2, MidpointRounding.AwayFromZero).ToString("C");
                        dgvPaiement.Rows[cRow].Cells[10].Value = (prixInstallFinal).ToString("C");
                        dgvPaiement.Rows[cRow].Cells[11].Value = string.Empty;
                        if (facturePayee)
                        {
                            dgvPaiement.Rows[cRow].Cells[11].ReadOnly = true;
                            btnEnregistrer.Enabled = false;
                        }
                        // The balance is the net price minus the total GetMontantInstallationPaye
                        // returns for the line, called with both arguments null.
                        dgvPaiement.Rows[cRow].Cells[12].Value = (prixInstallFinal - idDbtDetail.GetMontantInstallationPaye((string)null, (string)null)).ToString("C");

                        // Lines paid through a provider order on this payment are locked and
                        // greyed, as on the column 16 add path.
                        if (Entites.CommandePoseur.Paye.Exist(detTemp.IdLigneTransaction, paiementPoseur.IdPaiementPoseur))
                        {
                            dgvPaiement.Rows[cRow].Cells[11].ReadOnly = true;
                            dgvPaiement.Rows[cRow].Cells[11].Style.BackColor = Color.LightGray;
                        }
                    }

                    // A stored tax of 0 on a payment whose detail amounts sum above zero is read
                    // as an excluded tax, so its box is ticked.
                    if (paiementPoseur.Taxe1 == 0 && lstDetailPaiementPoseur.Count > 0 && lstDetailPaiementPoseur.Sum(d => d.MontantPaye) > 0)
                        chkTaxe1.Checked = true;
                    if (paiementPoseur.Taxe2 == 0 && lstDetailPaiementPoseur.Count > 0 && lstDetailPaiementPoseur.Sum(d => d.MontantPaye) > 0)
                        chkTaxe2.Checked = true;

                    // Passing false keeps the saved subtotal as it is and shows the saved taxes
                    // for any box left unticked.
                    CalculerFacture(false, Convert.ToDecimal(paiementPoseur.SousTotal));
                    dgvPaiement.ClearSelection();
                }
                else
                {
                    // No saved payment: the invoice part is reset. The reset also empties the
                    // invoice box, so the typed number is put back, focus moves to the date, and
                    // ValiderFourn refills the discount the reset cleared.
                    btnResetFourn_Click(null, null);
                    txtFacturePoseur.Text = noFactFourn;
                    dateFacture.txtDate.Focus();
                    ValiderFourn();
                }

                // Tax amounts can be edited by hand unless the payment was transferred.
                if (!facturePayee)
                {
                    txtTaxe1.ReadOnly = false;
                    txtTaxe2.ReadOnly = false;
                }
                else
                {
                    txtTaxe1.ReadOnly = true;
                    txtTaxe2.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Editing the amount to pay needs a provider and an invoice number. If one is missing,
        /// that field is highlighted, and CellEndEdit later blanks whatever was typed.
        /// </summary>
        private void dgvPaiement_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == 11)
            {
                if (fournEnCours == null)
                {
                    txtNoPoseur.BackColor = Util.GetCouleurTextbox;
                }
                else if (string.IsNullOrWhiteSpace(txtFacturePoseur.Text))
                {
                    txtFacturePoseur.BackColor = Util.GetCouleurTextbox;
                }
                else
                {
                    // While the edit is open, the sum of all column 11 amounts is subtracted from
                    // the displayed subtotal. CellEndEdit then recomputes the subtotal from the
                    // grid.
                    double totalMontantPaye = 0;
                    for (int i = 0; i < this.dgvPaiement.RowCount; i++)
                    {
                        totalMontantPaye += Methodes.champDouble((string)dgvPaiement.Rows[i].Cells[11].Value);
                    }

                    txtMontant.Text = (Methodes.champDouble(txtMontant.Text) - totalMontantPaye).ToString("C");

                    // Retirer le symbole monétaire du montant à modifier
                    if (this.dgvPaiement.CurrentCell.Value.ToString().Contains("$"))
                        this.dgvPaiement.CurrentCell.Value = this.dgvPaiement.CurrentCell.Value.ToString().Replace("$", String.Empty);
                }
            }
        }

        /// <summary>
        /// Column 3 opens the transaction in a modal window; column 13 removes the row from the
        /// payment.
        /// </summary>
        private void dgvPaiement_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex == 3 || e.ColumnIndex == 13) && e.RowIndex != -1)
            {
                if (e.ColumnIndex == 3)
                {
                    frmTransaction2 frmTransaction = new frmTransaction2((int)dgvPaiement.Rows[e.RowIndex].Cells[1].Value);
                    frmTransaction.ShowDialog();
                }
                else if (e.ColumnIndex == 13)
                {
                    // Removal is refused once the payment has been transferred.
                    Entites.PaiementPoseur ppPoseur = Entites.PaiementPoseur.GetPaiementPoseurParNoFactureEtIdPoseur(txtFacturePoseur.Text, fournEnCours.IdFournisseur);
                    if (ppPoseur != null && ppPoseur.TransfereAcomba)
                    {
                        MessageBox.Show(Langue.GetChaine("SupprimerLigneTransfere"), "Attention");
                    }
                    else
                    {
                        double cellValeurTemp = 0;
                        double cellValuePaye = 0;
                        // Column 0 holds the saved detail id, or 0 for an unsaved row. After
                        // confirmation, a saved row is deleted from the database, and its amount
                        // is taken off the cached paid total in slot 12 of the reference row with
                        // the same reference and line number. Its provider-order payment link is
                        // deleted too.
                        Entites.DetailPaiementPoseur detailPaiement = Entites.DetailPaiementPoseur.GetDetailPaiementParId((int)dgvPaiement.Rows[e.RowIndex].Cells[0].Value);
                        if (detailPaiement != null)
                        {
                            DialogResult result = MessageBox.Show(Langue.GetChaine("supprimerLigneSelectionneCommande"), "Attention", MessageBoxButtons.YesNo);
                            if (result == DialogResult.No) return;
                            detailPaiement.Delete();

                            object[] resultInstall = lstInstallationAfficher.Find(o => (int)o[2] == (int)dgvPaiement.Rows[e.RowIndex].Cells[3].Value && (int)o[3] == (int)dgvPaiement.Rows[e.RowIndex].Cells[4].Value);
                            if (resultInstall != null)
                            {
                                resultInstall[12] = ((double)resultInstall[12] - detailPaiement.MontantPaye);
                                dgvReference.Rows.Clear();
                                dgvReference.Rows.Add(lstInstallationAfficher.Count);
                                dgvReference.ClearSelection();
                            }

                            Entites.CommandePoseur.Paye.Delete(detailPaiement.IdLigneTransaction, ppPoseur.IdPaiementPoseur);
                        }
                        // Both the saved and the new amount of the row leave the subtotal. For
                        // example, a subtotal of 300.00 and a row with 100.00 saved and 20.00 new
                        // gives 180.00; discount and taxes are then recomputed.
                        cellValeurTemp = Methodes.champDouble((string)dgvPaiement.Rows[e.RowIndex].Cells[8].Value);
                        cellValuePaye = Methodes.champDouble((string)dgvPaiement.Rows[e.RowIndex].Cells[11].Value);
                        txtMontant.Text = (Methodes.champDouble(txtMontant.Text) - (cellValeurTemp + cellValuePaye)).ToString("C");
                        dgvPaiement.Rows.RemoveAt(e.RowIndex);
                        CalculerFacture(false, Methodes.champDecimal(txtMontant.Text));

                        // The saved payment header is updated at once, because the detail row is
                        // already gone from the database.
                        if (ppPoseur != null)
                        {
                            ppPoseur.SousTotal = Methodes.champDouble(txtMontant.Text);
                            ppPoseur.Escompte = Methodes.champDouble(txtPrcEscompte.Text) / 100;
                            ppPoseur.Taxe1 = Methodes.champDouble(txtTaxe1.Text);
                            ppPoseur.Taxe2 = Methodes.champDouble(txtTaxe2.Text);
                            ppPoseur.Update();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes a typed amount to pay, clamps it, and updates the row balance and the invoice
        /// totals.
        /// </summary>
        private void dgvPaiement_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 11)
            {
                if (fournEnCours == null || string.IsNullOrWhiteSpace(txtFacturePoseur.Text))
                {
                    dgvPaiement.CurrentCell.Value = string.Empty;
                }
                else
                {
                    // Reads from the database the total paid so far on the line, and the part of
                    // it held by this payment's detail row, found through column 0.
                    decimal prixInstallTemp = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetMontantInstallationPaye((int)dgvPaiement.Rows[e.RowIndex].Cells[2].Value);
                    decimal montantPayeConseille = Convert.ToDecimal(Entites.DetailPaiementPoseur.GetMtnPaye((int)dgvPaiement.Rows[e.RowIndex].Cells[0].Value));
                    decimal cellValuePaye = Methodes.champDecimal((string)dgvPaiement.CurrentCell.Value);
                    decimal cellValueMontantPaye = Methodes.champDecimal((string)dgvPaiement.CurrentRow.Cells[10].Value);

                    // Negative amounts are clamped to zero.
                    if (cellValuePaye < 0)
                        cellValuePaye = 0;

                    // Balance = price column + this row's saved amount − total paid − new amount,
                    // so the new amount replaces the saved one rather than adding to it. Example:
                    // price 165.00, 100.00 paid of which 40.00 on this row, typing 30.00 leaves
                    // 165 + 40 − 100 − 30 = 75.00.
                    dgvPaiement.CurrentRow.Cells[12].Value = (cellValueMontantPaye + montantPayeConseille - prixInstallTemp - cellValuePaye).ToString("C");
                    dgvPaiement.CurrentCell.Value = cellValuePaye.ToString("C");

                    // The subtotal is rebuilt from the grid, starting from zero.
                    CalculerFacture(true, 0);

                    decimal cellValueCout = Methodes.champDecimal((string)dgvPaiement.CurrentRow.Cells[9].Value);
                    // Warns, without blocking, when the line's payments would exceed the cost
                    // column. With the figures above, 100 − 40 + 30 = 90, which is under a 120.00
                    // cost, so no warning appears.
                    if (prixInstallTemp - montantPayeConseille + cellValuePaye > cellValueCout)
                        MessageBox.Show(Langue.GetChaine("MontantDepasseCout"));

                    this.isModify = true;
                }
            }
        }

        /// <summary>
        /// Ticking or unticking a tax box recomputes discount and taxes on the current subtotal;
        /// the grid is not summed again.
        /// </summary>
        private void chkTaxe1_CheckedChanged(object sender, EventArgs e)
        {
            if (fournEnCours != null)
                CalculerFacture(false, Methodes.champDecimal(txtMontant.Text));
        }

        private void chkTaxe2_CheckedChanged(object sender, EventArgs e)
        {
            if (fournEnCours != null)
                CalculerFacture(false, Methodes.champDecimal(txtMontant.Text));
        }

        private void txtPrcEscompte_Click(object sender, EventArgs e)
        {
            txtPrcEscompte.SelectAll();
        }

        /// <summary>
        /// Clears the invoice part of the form but keeps the provider and the searched lines,
        /// offering to save pending changes first. The provider and invoice Validating handlers
        /// call it too.
        /// </summary>
        private void btnResetFourn_Click(object sender, EventArgs e)
        {
            if (this.isModify)
            {
                DialogResult result = MessageBox.Show(Langue.GetChaine("msgEnrModifie"), "Attention", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                    this.btnEnregistrer_Click(null, null);
            }

            txtFacturePoseur.ResetText();
            txtAjustement.ResetText();
            dateFacture.txtDate.ResetText();
            txtCommentaire.ResetText();
            dgvPaiement.Rows.Clear();
            txtMontant.ResetText();
            txtPrcEscompte.ResetText();
            txtEscompte.ResetText();
            txtTaxe1.ResetText();
            txtTaxe2.ResetText();
            txtTotal.ResetText();
            chkTaxe1.Checked = false;
            chkTaxe2.Checked = false;
            txtTaxe1.ReadOnly = true;
            txtTaxe2.ReadOnly = true;
            chkExclure.Checked = false;
            btnEnregistrer.Enabled = true;
            this.isModify = false;
            txtFacturePoseur.Focus();
        }

        /// <summary>
        /// Saves the payment header and its detail rows, inserting a new payment or updating the
        /// one already recorded for this provider and invoice number, then clears the form. The
        /// first missing field, in the order provider, invoice number, date, is highlighted, and
        /// nothing is saved.
        /// </summary>
        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            if (fournEnCours == null)
                this.txtNoPoseur.BackColor = Util.GetCouleurTextbox;
            else if (string.IsNullOrWhiteSpace(txtFacturePoseur.Text))
                this.txtFacturePoseur.BackColor = Util.GetCouleurTextbox;
            else if (string.IsNullOrWhiteSpace(dateFacture.txtDate.Text))
                this.dateFacture.txtDate.BackColor = Util.GetCouleurTextbox;
            else
            {
                // Every row must pay something, either a new amount in column 11 or a saved one in
                // column 8. A single row with neither aborts the whole save before anything is
                // written.
                for (int i = 0; i < dgvPaiement.RowCount; i++)
                {
                    if ((Methodes.champDouble((string)dgvPaiement.Rows[i].Cells[11].Value) <= 0 && Methodes.champDouble((string)dgvPaiement.Rows[i].Cells[8].Value) <= 0))
                    {
                        string message;
                        if (Langue.IsAnglais())
                            message = "You can not save a payment equal to or less than zero";
                        else
                            message = "Vous ne pouvez pas enregistrer un paiement égal ou inférieur à zéro";

                        MessageBox.Show(message, "Attention");
                        return;
                    }
                }

                // The payment is looked up by invoice number together with the provider id.
                Entites.PaiementPoseur paiementPoseur = Entites.PaiementPoseur.GetPaiementPoseurParNoFactureEtIdPoseur(txtFacturePoseur.Text, fournEnCours.IdFournisseur);
                if (paiementPoseur == null)
                {
                    paiementPoseur = new Entites.PaiementPoseur();
                    paiementPoseur.IdPoseur = fournEnCours.IdFournisseur;
                    paiementPoseur.FacturePoseur = txtFacturePoseur.Text;
                    paiementPoseur.DateFacture = dateFacture.Date;
                    paiementPoseur.SousTotal = Methodes.champDouble(txtMontant.Text);
                    paiementPoseur.Escompte = Methodes.champDouble(txtPrcEscompte.Text) / 100;
                    paiementPoseur.Taxe1 = Methodes.champDouble(txtTaxe1.Text);
                    paiementPoseur.Taxe2 = Methodes.champDouble(txtTaxe2.Text);
                    paiementPoseur.TransfereAcomba = false;
                    paiementPoseur.Commentaire = txtCommentaire.Text;
                    paiementPoseur.Taxe1Abr = this.taxe1;
                    paiementPoseur.Taxe2Abr = this.taxe2;
                    paiementPoseur.Ajustement = this.txtAjustement.Text;
                    paiementPoseur.Exclue = this.chkExclure.Checked;
                    // AttribuerIdApresCreation fills IdPaiementPoseur after the insert, and the
                    // detail rows below need that id, so this call must come first.
                    paiementPoseur.Insert();
                    paiementPoseur.AttribuerIdApresCreation();

                    for (int i = 0; i < dgvPaiement.RowCount; i++)
                    {
                        Entites.Transaction.Detail dtlTemp = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId((int)dgvPaiement.Rows[i].Cells[2].Value);
                        Entites.DetailPaiementPoseur detailPaiement = new Entites.DetailPaiementPoseur();
                        detailPaiement.IdPaiementPoseur = paiementPoseur.IdPaiementPoseur;
                        detailPaiement.IdTransaction = (int)dgvPaiement.Rows[i].Cells[1].Value;
                        detailPaiement.IdLigneTransaction = (int)dgvPaiement.Rows[i].Cells[2].Value;
                        detailPaiement.IdProduit = dtlTemp.IdProduit != null ? (int)dtlTemp.IdProduit : 0;
                        // MontantPaye is set only from a positive column 11 value; otherwise the
                        // new detail keeps its default amount.
                        if (Methodes.champDouble((string)dgvPaiement.Rows[i].Cells[11].Value) > 0)
                            detailPaiement.MontantPaye = Methodes.champDouble((string)dgvPaiement.Rows[i].Cells[11].Value);
                        detailPaiement.Insert();
                        detailPaiement.AttribuerIdApresCreation();

                        // The grid row is brought up to date: the new id goes into column 0, the
                        // paid amount moves to column 8, and column 11 is emptied.
                        dgvPaiement.Rows[i].Cells[0].Value = detailPaiement.IdDetailPaiementPoseur;
                        dgvPaiement.Rows[i].Cells[8].Value = detailPaiement.MontantPaye.ToString("C");
                        dgvPaiement.Rows[i].Cells[11].Value = string.Empty;

                        object[] resultInstall = lstInstallationAfficher.Find(o => (int)o[2] == (int)dgvPaiement.Rows[i].Cells[3].Value && (int)o[3] == (int)dgvPaiement.Rows[i].Cells[4].Value);
                        if (resultInstall != null)
                        {
                            try { resultInstall[12] = ((double)resultInstall[12] + detailPaiement.MontantPaye).ToString("C"); }
                            catch (InvalidCastException) { resultInstall[12] = (Methodes.champDouble((string)resultInstall[12]) + detailPaiement.MontantPaye).ToString("C"); }
                        }

                        // ajout des commandes payées
                        if (dgvPaiement.Rows[i].Cells[14].Value != null)
                        {
                            // Column 14 may hold a list of provider-order payments for the line;
                            // each is inserted under this payment's id.
                            var cmdPaiyees = (List<Entites.CommandePoseur.Paye>)dgvPaiement.Rows[i].Cells[14].Value;
                            foreach (Entites.CommandePoseur.Paye item in cmdPaiyees)
                            {
                                item.IdPaiementPoseur = paiementPoseur.IdPaiementPoseur;
                                item.Insert();
                            }
                        }
                    }
                }
                else
                {
                    // For an existing payment, the header fields are overwritten, but the
                    // provider, the invoice number and the transferred flag keep their stored
                    // values.
                    paiementPoseur.DateFacture = dateFacture.Date;
                    paiementPoseur.SousTotal = Methodes.champDouble(txtMontant.Text);
                    paiementPoseur.Escompte = Methodes.champDouble(txtPrcEscompte.Text) / 100;
                    paiementPoseur.Taxe1 = Methodes.champDouble(txtTaxe1.Text);
                    paiementPoseur.Taxe2 = Methodes.champDouble(txtTaxe2.Text);
                    paiementPoseur.Commentaire = txtCommentaire.Text;
                    paiementPoseur.Taxe1Abr = this.taxe1;
                    paiementPoseur.Taxe2Abr = this.taxe2;
                    paiementPoseur.Ajustement = this.txtAjustement.Text;
                    paiementPoseur.Exclue = this.chkExclure.Checked;
                    paiementPoseur.Update();

                    for (int i = 0; i < dgvPaiement.RowCount; i++)
                    {
                        double valueToSubtract = 0;
                        Entites.Transaction.Detail dtlTemp = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId((int)dgvPaiement.Rows[i].Cells[2].Value);

                        // When no saved detail is found for column 0, the row is inserted as it
                        // would be for a new payment. Otherwise the saved amount is replaced only
                        // when column 11 holds a positive value.
                        Entites.DetailPaiementPoseur detailPaiement = Entites.DetailPaiementPoseur.GetDetailPaiementParId((int)dgvPaiement.Rows[i].Cells[0].Value);
                        if (detailPaiement == null)
                        {
                            detailPaiement = new Entites.DetailPaiementPoseur();
                            detailPaiement.IdPaiementPoseur = paiementPoseur.IdPaiementPoseur;
                            detailPaiement.IdTransaction = (int)dgvPaiement.Rows[i].Cells[1].Value;
                            detailPaiement.IdLigneTransaction = (int)dgvPaiement.Rows[i].Cells[2].Value;
                            detailPaiement.IdProduit = dtlTemp.IdProduit != null ? (int)dtlTemp.IdProduit : 0;
                            if (Methodes.champDouble((string)dgvPaiement.Rows[i].Cells[11].Value) > 0)
                                detailPaiement.MontantPaye = Methodes.champDouble((string)dgvPaiement.Rows[i].Cells[11].Value);
                            detailPaiement.Insert();
                            detailPaiement.AttribuerIdApresCreation();

                            dgvPaiement.Rows[i].Cells[0].Value = detailPaiement.IdDetailPaiementPoseur;
                        }
                        else
                        {
                            // The old amount is kept so that the cached paid total can swap it for
                            // the new one.
                            valueToSubtract = detailPaiement.MontantPaye;
                            if (Methodes.champDouble((string)dgvPaiement.Rows[i].Cells[11].Value) > 0)
                                detailPaiement.MontantPaye = Methodes.champDouble((string)dgvPaiement.Rows[i].Cells[11].Value);
                            detailPaiement.Update();
                        }

                        object[] resultInstall = lstInstallationAfficher.Find(o => (int)o[2] == (int)dgvPaiement.Rows[i].Cells[3].Value && (int)o[1] == (int)dgvPaiement.Rows[i].Cells[2].Value);
                        if (resultInstall != null)
                        {
                            try
                            {
                                resultInstall[11] = (double)resultInstall[12] - valueToSubtract;
                                resultInstall[11] = ((double)resultInstall[12] + Methodes.champDouble((string)dgvPaiement.Rows[i].Cells[11].Value)).ToString("C");
                            }
                            catch (InvalidCastException)
                            {
                                resultInstall[12] = (Methodes.champDouble((string)resultInstall[12]) - valueToSubtract).ToString("C");
                                resultInstall[12] = (Methodes.champDouble((string)resultInstall[12]) + Methodes.champDouble((string)dgvPaiement.Rows[i].Cells[11].Value)).ToString("C");
                            }
                        }

                        // Column 8 now shows the stored amount and column 11 is emptied, as on a
                        // freshly loaded payment.
                        dgvPaiement.Rows[i].Cells[8].Value = detailPaiement.MontantPaye.ToString("C");
                        dgvPaiement.Rows[i].Cells[11].Value = string.Empty;

                        // ajout des commandes payées
                        if (dgvPaiement.Rows[i].Cells[14].Value != null)
                        {
                            var cmdPaiyees = (List<Entites.CommandePoseur.Paye>)dgvPaiement.Rows[i].Cells[14].Value;
                            foreach (Entites.CommandePoseur.Paye item in cmdPaiyees)
                            {
                                item.IdPaiementPoseur = paiementPoseur.IdPaiementPoseur;
                                item.Insert();
                            }
                        }
                    }
                }
                dgvPaiement.ClearSelection();

                dgvReference.Rows.Clear();
                if (lstInstallationAfficher.Count > 0) dgvReference.Rows.Add(lstInstallationAfficher.Count);
                dgvReference.ClearSelection();
                // isModify is cleared before QVider_MenuItemActivated, so the form is emptied
                // without a second offer to save.
                this.isModify = false;
                QVider_MenuItemActivated(null, null);
            }
        }

        /// <summary>
        /// A negative discount becomes 0, and the value is written back with a percent sign. With a
        /// provider chosen, discount and taxes are then recomputed on the current subtotal.
        /// </summary>
        private void txtPrcEscompte_Validating(object sender, CancelEventArgs e)
        {
            double prixEscompte = Methodes.champDouble(txtPrcEscompte.Text);

            if (prixEscompte < 0) prixEscompte = 0;

            txtPrcEscompte.Text = prixEscompte.ToString() + "%";
            if (fournEnCours != null)
                CalculerFacture(false, Methodes.champDecimal(txtMontant.Text));
        }

        /// <summary>
        /// Typing removes the highlight set when the field was found missing.
        /// </summary>
        private void txtNoPoseur_TextChanged(object sender, EventArgs e)
        {
            this.txtNoPoseur.BackColor = System.Drawing.SystemColors.Window;
        }

        private void txtFacturePoseur_TextChanged(object sender, EventArgs e)
        {
            this.txtFacturePoseur.BackColor = System.Drawing.SystemColors.Window;
        }

        private void dateFacture_DateValide(object sender, EventArgs e)
        {
            this.dateFacture.txtDate.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Prints the payments for the ticked rows of the reference grid.
        /// </summary>
        private void qAfficherTransaction_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (this.dgvReference.RowCount > 0)
            {
                // A pending checkbox edit is committed first, so that the current row's tick is
                // counted.
                if (this.dgvReference.IsCurrentCellDirty)
                    this.dgvReference.EndEdit();

                List<int> lstIdTransaction = new List<int>();
                for (int i = 0; i < this.dgvReference.RowCount; i++)
                {
                    if ((bool)this.dgvReference.Rows[i].Cells[15].Value)
                    {
                        // Column 1, the detail line id, is the value collected for each ticked
                        // row.
                        lstIdTransaction.Add((int)this.dgvReference.Rows[i].Cells[1].Value);
                    }
                }

                if (lstIdTransaction.Count > 0)
                {
                    var lstDetailPaiementPoseur = Entites.DetailPaiementPoseur.GetLstDtlPourImpression(lstIdTransaction);

                    frmImpressionDialog frmImpress;
                    if (Langue.IsAnglais())
                        frmImpress = new frmImpressionDialog(frmImpressionDialog.quelRapport.listeTransactionsPoseur, "List of paid installations", lstDetailPaiementPoseur, lstIdTransaction);
                    else
                        frmImpress = new frmImpressionDialog(frmImpressionDialog.quelRapport.listeTransactionsPoseur, "Liste des installations payées", lstDetailPaiementPoseur, lstIdTransaction);
                    frmImpress.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Flips slot 15 rather than copying the pushed value, so each push toggles the stored tick
        /// once.
        /// </summary>
        private void dgvReference_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex == 15 && e.RowIndex != -1)
            {
                if ((bool)this.lstInstallationAfficher[e.RowIndex][15])
                    this.lstInstallationAfficher[e.RowIndex][15] = false;
                else
                    this.lstInstallationAfficher[e.RowIndex][15] = true;
            }
        }

        private void frmPayableFournService2_Load(object sender, EventArgs e)
        {
            ChargerTraductions();
        }

        /// <summary>
        /// Each chosen file is opened with the program the system associates with it.
        /// </summary>
        private void qOuvrir_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            OpenFileDialog File = new OpenFileDialog();
            File.Multiselect = true;

            if (File.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                foreach (string fileName in File.FileNames)
                {
                    System.Diagnostics.Process.Start(fileName);
                }
            }
        }

        /// <summary>
        /// Opens the help video page in the default browser; any failure is shown in a message box.
        /// </summary>
        private void btnVideo_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://aide.example/videos/payable-fournisseur-service");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtTaxe1_Click(object sender, EventArgs e)
        {
            txtTaxe1.SelectAll();
        }

        private void txtTaxe2_Click(object sender, EventArgs e)
        {
            txtTaxe2.SelectAll();
        }

        /// <summary>
        /// A hand-typed tax: a negative value becomes 0, the text is reformatted as currency, and
        /// only the total is recomputed from the boxes, so the typed tax is kept. Example: 200.00 −
        /// 4.00 + 12.00 + 19.95 = 227.95.
        /// </summary>
        private void txtTaxe1_Validating(object sender, CancelEventArgs e)
        {
            decimal montantTaxe = Methodes.champDecimal(txtTaxe1.Text);

            if (montantTaxe < 0)
                montantTaxe = 0;

            txtTaxe1.Text = montantTaxe.ToString("C");

            decimal montantFinal = Methodes.champDecimal(txtMontant.Text);
            decimal montantEscompte = Methodes.champDecimal(txtEscompte.Text);
            decimal montantTaxe2 = Methodes.champDecimal(txtTaxe2.Text);
            txtTotal.Text = (montantFinal - montantEscompte + montantTaxe + montantTaxe2).ToString("C");
        }

        /// <summary>
        /// Same as the first tax box: clamps to zero, reformats, and recomputes only the total from
        /// the boxes.
        /// </summary>
        private void txtTaxe2_Validating(object sender, CancelEventArgs e)
        {
            decimal montantTaxe2 = Methodes.champDecimal(txtTaxe2.Text);

            if (montantTaxe2 < 0)
                montantTaxe2 = 0;

            txtTaxe2.Text = montantTaxe2.ToString("C");

            decimal montantFinal = Methodes.champDecimal(txtMontant.Text);
            decimal montantEscompte = Methodes.champDecimal(txtEscompte.Text);
            decimal montantTaxe = Methodes.champDecimal(txtTaxe1.Text);
            txtTotal.Text = (montantFinal - montantEscompte + montantTaxe + montantTaxe2).ToString("C");
        }

        /// <summary>
        /// Chooser grid: clicking column 0 searches by reference and column 1 by invoice number,
        /// both using the text in txtRef. The header row is ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;

            if (e.ColumnIndex == 0)
                RechercherParRef();
            else if (e.ColumnIndex == 1)
                RechercherParFac();

            dgvReference.Rows.Clear();
            if (lstInstallationAfficher.Count > 0) dgvReference.Rows.Add(lstInstallationAfficher.Count);
            referenceEnCours = txtRef.Text;
            dgvReference.ClearSelection();
        }

        /// <summary>
        /// Offers to save unsaved changes; the form closes whatever the answer.
        /// </summary>
        private void frmPayableFournService2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.isModify)
            {
                DialogResult result = MessageBox.Show(Langue.GetChaine("msgEnrModifie"), "Attention", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                    this.btnEnregistrer_Click(null, null);
            }
        }

        /// <summary>
        /// Ticks every row unless the first row is already ticked, in which case every row is
        /// unticked. The grid is then rebuilt so the checkboxes repaint.
        /// </summary>
        private void btnSelectionnerTout_Click(object sender, EventArgs e)
        {
            if (this.dgvReference.RowCount > 0 && lstInstallationAfficher.Count > 0)
            {
                if ((bool)lstInstallationAfficher[0][15])
                {
                    foreach (object[] item in lstInstallationAfficher)
                    {
                        item[15] = false;
                    }
                }
                else
                {
                    foreach (object[] item in lstInstallationAfficher)
                    {
                        item[15] = true;
                    }
                }

                dgvReference.Rows.Clear();
                dgvReference.Rows.Add(lstInstallationAfficher.Count);
            }
        }

        /// <summary>
        /// Adds every reference row that is not yet in the payment grid, with the same columns and
        /// starting values as a column 14 click. It reads the rows through the grid, whose cells 0
        /// and 1 come from the list via CellValueNeeded.
        /// </summary>
        private void btnAjouterTout_Click(object sender, EventArgs e)
        {
            if (this.dgvReference.RowCount > 0)
            {
                if (this.fournEnCours == null || string.IsNullOrWhiteSpace(this.txtFacturePoseur.Text))
                {
                    MessageBox.Show("Veuillez saisir un fournisseur de service et un no de facture", "Attention");
                }
                else
                {
                    for (int j = 0; j < this.dgvReference.RowCount; j++)
                    {
                        int idTransac = (int)dgvReference.Rows[j].Cells[0].Value;
                        int idLigneTransac = (int)dgvReference.Rows[j].Cells[1].Value;

                        bool isAdd = false;
                        for (int i = 0; i < dgvPaiement.RowCount; i++)
                        {
                            if ((int)dgvPaiement.Rows[i].Cells[1].Value == idTransac &&
                                (int)dgvPaiement.Rows[i].Cells[2].Value == idLigneTransac)
                            {
                                isAdd = true;
                                break;
                            }
                        }
                        if (isAdd)
                        {
                            continue;
                        }

                        object[] installAAjouter = lstInstallationAfficher.Find(ins => (int)ins[1] == idLigneTransac && (int)ins[0] == idTransac);

                        if (installAAjouter != null)
                        {
                            int cRow = dgvPaiement.Rows.Add(1);
                            dgvPaiement.Rows[cRow].Cells[0].Value = 0;
                            dgvPaiement.Rows[cRow].Cells[1].Value = idTransac;
                            dgvPaiement.Rows[cRow].Cells[2].Value = idLigneTransac;
                            dgvPaiement.Rows[cRow].Cells[3].Value = installAAjouter[2];
                            dgvPaiement.Rows[cRow].Cells[4].Value = installAAjouter[3];
                            dgvPaiement.Rows[cRow].Cells[5].Value = installAAjouter[4];
                            if ((DateTime)installAAjouter[5] != new DateTime(1, 1, 1))
                                dgvPaiement.Rows[cRow].Cells[6].Value = ((DateTime)installAAjouter[5]).ToLongDateString();
                            else
                                dgvPaiement.Rows[cRow].Cells[6].Value = string.Empty;
                            dgvPaiement.Rows[cRow].Cells[7].Value = installAAjouter[7];
                            dgvPaiement.Rows[cRow].Cells[8].Value = 0.ToString("C");

                            if ((double)installAAjouter[8] > 0)
                            {
                                dgvPaiement.Rows[cRow].Cells[9].Value = (((double)installAAjouter[8] * (double)installAAjouter[9])).ToString("C");
                                dgvPaiement.Rows[cRow].Cells[10].Value = (((double)installAAjouter[8] * (double)installAAjouter[11])).ToString("C");
                                dgvPaiement.Rows[cRow].Cells[11].Value = (0.00).ToString("C");
                            }
                            else
                            {
                                dgvPaiement.Rows[cRow].Cells[9].Value = ((double)installAAjouter[9]).ToString("C");
                                dgvPaiement.Rows[cRow].Cells[10].Value = ((double)installAAjouter[11]).ToString("C");
                                dgvPaiement.Rows[cRow].Cells[11].Value = (0.00).ToString("C");
                            }
                            dgvPaiement.Rows[cRow].Cells[12].Value = ((Math.Round((Convert.ToDecimal(installAAjouter[8]) * Convert.ToDecimal(installAAjouter[11])), 2, MidpointRounding.AwayFromZero)) - Convert.ToDecimal(installAAjouter[12])).ToString("C");
                        }
                    }

                    this.isModify = true;
                }
            }

        }
    }
}
