/*
 * Runs a dialog where the user enters a product quantity as boxes plus loose pieces, as pallets,
 * or directly as a quantity, and sees the total in the product's unit with square-metre,
 * board-foot and linear-foot equivalents. The constructor stores the product, stock and order
 * details. Chargement then reads the per-box and per-pallet figures from the stock and prefills
 * the fields, and SetConversionMetreCarre sizes the form and enables the conversion inputs. Every
 * edit of an entry box goes through TextChangedEvent into RefreshEquivalence, which recomputes
 * QteSaisie and rewrites the other boxes with their handlers detached. Callers read QteSaisie,
 * QteSaisieMC, Cancel and Notifier after the form closes.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components;

namespace RENSATIX
{
    public partial class frmChoixBoiteQuantite : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Stock record that supplies the per-box total, the pieces per box and the boxes per
        /// pallet. It may be null, and then the Shown handler falls back to direct quantity entry.
        /// </summary>
        RENSATIX.Entites.Stock stck;
        RENSATIX.Entites.Produit prod;
        RENSATIX.Entites.Categories cat;
        RENSATIX.Entites.DetailCommande detailCommande;
        RENSATIX.Entites.Transaction.Detail dtlTransac;
        /// <summary>
        /// Figures copied from the stock in Chargement and used by every calculation. pctotal is
        /// the quantity one box holds in the product unit, nbrunites is the number of pieces in a
        /// box, bteParPalette is the boxes per pallet (0 when not set), and qteactuelle is the
        /// quantity the dialog opens with. A zero or negative value turns off the matching input.
        /// </summary>
        decimal nbrunites, pctotal, bteParPalette, qteactuelle;
        /// <summary>
        /// Unit code appended to every displayed total. It stays null when the product or its unit
        /// is not found, and string concatenation then adds nothing.
        /// </summary>
        string UM;
        Provenance provenance = Provenance.na;
        /// <summary>
        /// Whether the box/quantity radio buttons were requested. SetConversionMetreCarre reads it
        /// to restore their visibility each time it runs.
        /// </summary>
        bool afficherselectionboite;
        /// <summary>
        /// Results the caller reads. QteSaisie is the entered quantity in the product unit, kept
        /// current by RefreshEquivalence. QteSaisieMC is the number in the square-metre box at the
        /// moment Confirm is used.
        /// </summary>
        public decimal QteSaisie, QteSaisieMC;
        /// <summary>
        /// Cancel starts true, so closing the window any way other than Confirm reports a cancel.
        /// Notifier becomes true only when an add or remove request was passed on through the
        /// notification form.
        /// </summary>
        public bool Cancel = true, Notifier = false;

        /// <summary>
        /// Where the dialog was opened from. commandefournisseur shows the conversion toolbars in
        /// Chargement and SetConversionMetreCarre, and transactionModifieCommande replaces Confirm
        /// with the add and remove buttons.
        /// </summary>
        public enum Provenance
        {
            na,
            commandefournisseur,
            transactionModifieCommande,
            transactionReserverLaDifference
        }


        /// <summary>
        /// choixvisible shows the box/quantity radio buttons. dtlComm is the order detail whose
        /// conversion is updated along with the product's. dtlTransac is the transaction detail
        /// handed to the add/remove notification form.
        /// </summary>
        public frmChoixBoiteQuantite(string lblmsg, RENSATIX.Entites.Produit produit, RENSATIX.Entites.Stock stock, RENSATIX.Entites.Categories categorie
            , decimal qteactuelle, bool choixvisible = false, Provenance provenance = Provenance.na, RENSATIX.Entites.DetailCommande dtlComm = null
            , RENSATIX.Entites.Transaction.Detail dtlTransac = null, bool gererMetreCarre = false)
        {
            InitializeComponent();

            // Starts at the compact height that shows only the pallet, box and piece rows.
            // SetConversionMetreCarre enlarges the form when a conversion section is needed.
            this.Size = new System.Drawing.Size(593, 250);
            stck = stock;
            prod = produit;
            cat = categorie;
            detailCommande = dtlComm;
            this.qteactuelle = qteactuelle;
            this.provenance = provenance;
            this.dtlTransac = dtlTransac;
            lblMessage.Text = lblmsg;
            afficherselectionboite = choixvisible;
            if (choixvisible)
            {
                rdxBoite.Visible = rdxQuantite.Visible = true;
                rdxQuantite.TabStop = false;
                rdxBoite.TabStop = false;
            }

            // The order matters. Translations come first so Chargement can overwrite the generic
            // total captions with the product's unit code. SetConversionMetreCarre runs last
            // because it reads pctotal, set by Chargement, and may switch the form into quantity
            // mode. prod must not be null here, since its conversion type is read.
            ChargerTraduction();
            Chargement();
            SetConversionMetreCarre(prod.ConversionMetreCarre);


        }

        /// <summary>
        /// Only switches captions to English. The French captions come from the designer, so the
        /// French case needs no code.
        /// </summary>
        void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                qitmAnnuler.Title = "Close";
                qitmConfirmer.Title = "Confirm";
                label4.Text = "Box(es)";
                label5.Text = "Unit(s)";
                lblTotal.Text = "Total in ft²";
                rdxBoite.Text = "By the box";
                rdxQuantite.Text = "By quantity";
                label3.Text = "Pallet(s)";
                label2.Text = "Enter the quantity in square meter";
                label13.Text = "Enter the quantity in linear foot";
                label10.Text = "Quantity";
                label9.Text = "Total m² per box";
                label6.Text = "Total in M²";
                label11.Text = "Total LF per unit";
                label7.Text = "Total in LF";
                qitmAjouterQte.Title = "Add";
                qitmEnleverQte.Title = "Remove";
            }
        }

        void Chargement()
        {

            EvenementControle evt = new EvenementControle(this);

            evt.ActiverEntree(new Control[] { txtMorceaux, txtBoites, txtPalette,txtQteM2, txtQtePL });

            decimal[] nbrBoitesEtMorceaux;
            // For supplier orders the message asks for square feet and a conversion toolbar is
            // offered. With the manufacturing module active, the single-item toolbar is replaced
            // by a drop-down whose two entries are created here at run time.
            if (provenance == Provenance.commandefournisseur)
            {
                lblMessage.Text = Langue.IsAnglais() ? "Enter the quantity in square feet " : "Saisir la quantité en pied carré";

                if(Entites.Singleton.GetInstance.GetModuleFabricationActif)
                {
                    qToolBar6.Visible = true;
                    qToolBar2.Visible = false;
                    // The drop-down toolbar takes the position of the toolbar it hides, so the two
                    // occupy the same place.
                    qToolBar6.Location = qToolBar2.Location;

                    Qios.DevSuite.Components.QToolItem QToolItem = new Qios.DevSuite.Components.QToolItem(this.components);
                    QToolItem.Title = Langue.IsAnglais() ? "Board foot" : "Pieds mesure sur planche";
                    QToolItem.ItemName = "qitmConversionPMP";
                    QToolItem.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmActiverConversionPMP_MenuItemActivated);
                    this.qitmActiverConversion.MenuItems.Add(QToolItem);

                    Qios.DevSuite.Components.QToolItem QToolItem2 = new Qios.DevSuite.Components.QToolItem(this.components);
                    QToolItem2.Title = Langue.IsAnglais() ? "Square meter" : "Mètre carré";
                    QToolItem2.ItemName = "qitmConversionMetreCarre";
                    // The square-metre entry reuses the handler of the standalone square-metre
                    // toolbar item, so both toggle the conversion the same way.
                    QToolItem2.MenuItemActivated += new Qios.DevSuite.Components.QMenuEventHandler(this.qitmActiverConversionM2_MenuItemActivated);
                    this.qitmActiverConversion.MenuItems.Add(QToolItem2);
                }
                else
                {
                    qToolBar2.Visible = true;
                }
            }
            else if(provenance == Provenance.transactionModifieCommande)
            {
                // When a transaction's order is being modified, Confirm is hidden and the Close
                // toolbar is shrunk to 85 pixels. The add/remove toolbar then sits 90 pixels right
                // of the Close toolbar's left edge.
                qitmConfirmer.Visible = false;
                qToolBar1.Size = new System.Drawing.Size(85, 30);
                qToolBar3.Location = new System.Drawing.Point(qToolBar1.Location.X + 90, qToolBar3.Location.Y);
                qToolBar3.Visible = true;
            }


            if (prod != null )
            {
                // The unit code from the sales units replaces the generic square-foot captions.
                // English uses CodeAn and French uses Code, and the code is kept in UM for every
                // total shown later.
                var um = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(prod.uniteMesure);
                if (um != null)
                {
                    if (Langue.IsAnglais())
                    {
                        lblPiedCarreTotal.Text = um.CodeAn.ToUpper() + " total by the box";
                        lblTotal.Text = "Total in " + um.CodeAn;
                        UM = um.CodeAn;
                    }
                    else
                    {
                        lblPiedCarreTotal.Text = um.Code.ToUpper() + " total par boîte";
                        lblTotal.Text = "Total en " + um.Code;
                        UM = um.Code;
                    }
                }
            }
            if (stck != null)
            {
                pctotal = stck.ContenantTotal;
                nbrunites = stck.NbreUnite;
                bteParPalette = stck.BoiteParPalette.HasValue ? stck.BoiteParPalette.Value : 0;

                // Without a per-box total or a piece count, pieces cannot be converted. The piece
                // box is therefore disabled and shows N/A, which RefreshEquivalence later reads as
                // zero pieces.
                if (pctotal <= 0 || nbrunites <= 0)
                {
                    txtMorceaux.Enabled = false;
                    txtMorceaux.Text = "N/A";
                }
                if (bteParPalette <= 0) txtPalette.Enabled = false;

            }

            // Splits the starting quantity into boxes, pieces and pallets to prefill the fields. A
            // zero count leaves its box empty instead of showing 0.
            nbrBoitesEtMorceaux = getNbrBoitesEtMorceaux(qteactuelle);
            if (nbrBoitesEtMorceaux[0] != 0)
            {
                txtBoites.Text = nbrBoitesEtMorceaux[0].ToString();
            }
            if (nbrBoitesEtMorceaux[1] != 0)
            {
                txtMorceaux.Text = nbrBoitesEtMorceaux[1].ToString();
            }
            if (qteactuelle > 0)
            {
                lblEquivalence.Text = Methodes.DecimalToString(qteactuelle) + " " + UM;

            }
            if (pctotal > 0)
            {
                lblQteBoite.Text = Methodes.DecimalToString(pctotal) + " " + UM;

            }
            if (bteParPalette > 0)
            {
                // The pallet count shows two decimals only when it has a fractional part. For
                // example, 6 boxes at 4 per pallet gives 1.5 and shows 1.50, while 8 boxes gives 2
                // and shows 2.
                decimal nbPalette = nbrBoitesEtMorceaux[2] - Math.Truncate(nbrBoitesEtMorceaux[2]);
                if (nbPalette != 0) txtPalette.Text = nbrBoitesEtMorceaux[2].ToString("N2");
                else txtPalette.Text = nbrBoitesEtMorceaux[2].ToString("N0");
            }

            // The change handlers are attached only after the prefill above, so setting those
            // texts does not run RefreshEquivalence. It is run once explicitly right after.
            txtBoites.TextChanged += new EventHandler(TextChangedEvent);
            txtMorceaux.TextChanged += new EventHandler(TextChangedEvent);
            txtPalette.TextChanged += new EventHandler(TextChangedEvent);
            txtQteM2.TextChanged += new EventHandler(TextChangedEvent);
            txtQtePL.TextChanged += new EventHandler(TextChangedEvent);

            RefreshEquivalence(null);

        }
        /// <summary>
        /// Splits a quantity in the product unit into whole boxes, leftover pieces and pallets,
        /// returned as [boxes, pieces, pallets]. With pctotal 20, nbrunites 10 and qte 45:
        /// floor(45/20) gives 2 boxes with remainder 5. Each piece is 20/10 = 2, so 5/2 = 2.5
        /// becomes 2 pieces. With 4 boxes per pallet the pallet count is 2/4 = 0.5. All three
        /// values are zero when pctotal is not positive.
        /// </summary>
        private decimal[] getNbrBoitesEtMorceaux(decimal qte)
        {
            decimal[] retour = new decimal[3];
            if (pctotal <= 0)
            {
                retour[0] = 0;
                retour[1] = 0;
                retour[2] = 0;
                return retour;
            }

            int nbboites = 0;
            if (nbrunites > 0)
            {
                // Negative quantities use Ceiling so they round toward zero: -45 over 20 gives -2
                // boxes. The decimal % operator keeps the sign of the quantity, so the remainder
                // is -5.
                if (qte >= 0)
                    nbboites = Convert.ToInt32(Math.Floor(qte / pctotal));
                else
                    nbboites = Convert.ToInt32(Math.Ceiling(qte / pctotal));


                // The remainder is rounded to four places so a value a hair under a full box
                // counts as a full box. qte 39.99999 with pctotal 20 leaves 19.99999, which rounds
                // to 20. The remainder then becomes 0 and the box count rises from 1 to 2.
                var nb = Math.Round(qte % pctotal, 4, MidpointRounding.AwayFromZero);
                if (nb == pctotal)
                {
                    nb = 0;
                    nbboites++;
                }

                var nbrPencesUnit = pctotal / nbrunites;

                // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
                // neighbour, so 2.5 pieces gives 2 and 9.5 gives 10.
                var nbrmorceaux = Convert.ToInt32(nb / nbrPencesUnit);
                // A remainder that rounds up to a full box of pieces is carried into the box
                // count. qte 39 with pctotal 20 and 10 pieces leaves 19, and 19/2 = 9.5 rounds to
                // 10 pieces, which becomes 2 boxes and 0 pieces.
                if (nbrmorceaux == nbrunites)
                {
                    nbboites++;
                    nbrmorceaux = 0;
                }

                retour[0] = nbboites;
                retour[1] = nbrmorceaux;
            }
            else
            {
                // Without a piece count, the box count is the quotient rounded to four places and
                // then to the nearest integer, halves to even. For example, 50 over 20 is 2.5 and
                // gives 2 boxes.
                nbboites = Convert.ToInt32(Math.Round(qte / pctotal, 4, MidpointRounding.AwayFromZero));
                retour[0] = nbboites;
                retour[1] = 0;
            }

            if (bteParPalette > 0)
            {
                // The int box count is divided by the decimal boxes-per-pallet, so the pallet
                // count keeps its fraction: 3 boxes at 4 per pallet gives 0.75.
                retour[2] = nbboites / bteParPalette;
            }
            return retour;
        }
        /// <summary>
        /// Recomputes QteSaisie and every displayed equivalent from whichever box was edited.
        /// sender is that TextBox, or null for a full refresh. In quantity mode txtBoites holds a
        /// decimal quantity directly; otherwise boxes and pieces are combined. Values written back
        /// into other boxes are set with TextChangedEvent detached, so each edit runs this method
        /// once.
        /// </summary>
        private void RefreshEquivalence(object sender)
        {
            // Quantity mode applies only while the radio buttons are visible and "by quantity" is
            // checked. Hidden buttons always mean box mode.
            if (rdxQuantite.Visible && rdxQuantite.Checked)
            {

                if(sender != null && (TextBox)sender == txtQteM2)
                {
                    // A square-metre entry becomes square feet at 10.764 per square metre, so 10
                    // m² gives 107.64. For a board-foot product the number is instead converted
                    // from board feet to the product unit. If that conversion reports failure, the
                    // number stays as typed.
                    var decimalDefault = Methodes.champDecimal(txtQteM2.Text.Trim());
                    var boites = decimalDefault;

                    //convertion du m2 en ft²
                    if (prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.metrecarre)
                        boites = decimalDefault * (decimal)10.764;
                    else
                    //convertion du pmp en ft²
                    if (prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp 
                        || Methodes.UniteDeMesureAvecConversionPMP(RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure)))
                    {
                        var conversion = Methodes.ConvertirQte(prod, decimalDefault, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure);
                        if (conversion.Item1)
                            boites = conversion.Item2;
                    }

                    // The handler is detached while the converted value is written, so txtBoites
                    // does not re-enter this method. Removing a freshly created delegate works
                    // because delegates for the same method and target compare equal.
                    txtBoites.TextChanged -= new EventHandler(TextChangedEvent);
                    txtBoites.Text = Methodes.DecimalToString(boites);
                    txtBoites.TextChanged += new EventHandler(TextChangedEvent);
                }
                else
                if(sender != null && (TextBox)sender == txtQtePL)
                {
                    //convertion du linfoot en ft²
                    var decimalDefault = Methodes.champDecimal(txtQtePL.Text.Trim());
                    var boites = (decimal)0;

                    var conversion = Methodes.ConvertirQte(prod, decimalDefault, RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineairecouvrance, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure);
                    if (conversion.Item1)
                        boites = conversion.Item2;

                    txtBoites.TextChanged -= new EventHandler(TextChangedEvent);
                    txtBoites.Text = Methodes.DecimalToString(boites);
                    txtBoites.TextChanged += new EventHandler(TextChangedEvent);
                }

                // AjusterQuantite may change the quantity through ref before it becomes QteSaisie.
                // The call is skipped when there is no product.
                var qte = Methodes.champDecimal(txtBoites.Text);
                if(prod != null) Methodes.AjusterQuantite(prod, stck, cat, ref qte);
                QteSaisie = qte;

                //Affichage de la quantité équivalente
                if (QteSaisie > 0)
                    lblEquivalence.Text = Methodes.DecimalToString(QteSaisie) + " " + UM;
                else
                    lblEquivalence.ResetText();

                if (prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.metrecarre)
                {
                    // Converts square feet back to square metres at 0.0929023 per square foot, so
                    // 107.64 gives about 10.0000. The square-metre box is rewritten only when it
                    // is not the box being typed in, so the user's own entry is not replaced
                    // mid-typing.
                    decimal enm2Boite = QteSaisie * (decimal)0.0929023;
                    lblEquivalenceM2.Text = Methodes.DecimalToString(enm2Boite) + " M²";
                    if (sender == null || (TextBox)sender != txtQteM2)
                    {
                        txtQteM2.TextChanged -= new EventHandler(TextChangedEvent);
                        txtQteM2.Text = Methodes.DecimalToString(enm2Boite);
                        txtQteM2.TextChanged += new EventHandler(TextChangedEvent);
                    }
                }
                else
                if (prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp
                        || Methodes.UniteDeMesureAvecConversionPMP(RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure)))
                {
                    // Converts the per-box figure from the product unit to board feet. When
                    // ConvertirQte reports failure through its first item, the unconverted number
                    // is shown with the board-foot label.
                    var pieds = this.pctotal;
                    {
                        var conversion = Methodes.ConvertirQte(prod, pieds, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp);
                        if (conversion.Item1)
                            pieds = conversion.Item2;

                        lblQteBoiteM2.Text = Methodes.DecimalToString(pieds) + " " + RENSATIX.Entites.Produit.TypeConversionToUMString(RENSATIX.Entites.Produit.TypeConversion.pmp, Langue.IsAnglais());
                    }

                    var qte2 = qte;
                    {
                        var conversion = Methodes.ConvertirQte(prod, qte2, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp);
                        if (conversion.Item1)
                            qte2 = conversion.Item2;

                        lblEquivalenceM2.Text = Methodes.DecimalToString(qte2) + " " + RENSATIX.Entites.Produit.TypeConversionToUMString(RENSATIX.Entites.Produit.TypeConversion.pmp, Langue.IsAnglais());
                        if (sender == null || (TextBox)sender != txtQteM2)
                        {
                            txtQteM2.TextChanged -= new EventHandler(TextChangedEvent);
                            txtQteM2.Text = Methodes.DecimalToString(qte2);
                            txtQteM2.TextChanged += new EventHandler(TextChangedEvent);
                        }
                    }

                    // Same pattern for linear feet. The per-box figure and the total are each
                    // converted to linear-foot coverage, and the linear-foot box is refreshed
                    // unless it is the one being edited.
                    var pieds3 = this.pctotal;
                    {
                        var conversion = Methodes.ConvertirQte(prod, pieds3, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineairecouvrance);
                        if (conversion.Item1)
                            pieds3 = conversion.Item2;

                        lblQteBoitePL.Text = Methodes.DecimalToString(pieds3) +  (Langue.IsAnglais() ? " LF" : " PL");
                    }

                    var qte3 = qte;
                    {
                        var conversion = Methodes.ConvertirQte(prod, qte3, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineairecouvrance);
                        if (conversion.Item1)
                            qte3 = conversion.Item2;

                        lblEquivalencePL.Text = Methodes.DecimalToString(qte3) + (Langue.IsAnglais() ? " LF" : " PL");
                        if (sender == null || (TextBox)sender != txtQtePL)
                        {
                            txtQtePL.TextChanged -= new EventHandler(TextChangedEvent);
                            txtQtePL.Text = Methodes.DecimalToString(qte3);
                            txtQtePL.TextChanged += new EventHandler(TextChangedEvent);
                        }
                    }
                }



            }
            else
            {
                // Box mode. A pallet entry becomes pallets × boxes per pallet × per-box total in
                // the product unit, e.g. 2 × 4 × 20 = 160. getNbrBoitesEtMorceaux splits that back
                // into 8 boxes and 0 pieces for the two boxes below.
                if(sender != null && (TextBox)sender == txtPalette)
                {
                    var decimalDefault = Methodes.champDecimal(txtPalette.Text.Trim());
                    var piedsCarres = decimalDefault * bteParPalette * this.pctotal;

                    decimal[] nbBoitesmorceaux = getNbrBoitesEtMorceaux(piedsCarres);

                    txtBoites.TextChanged -= new EventHandler(TextChangedEvent);
                    txtMorceaux.TextChanged -= new EventHandler(TextChangedEvent);

                    // The counts are written as plain integers, such as 8 and 0, which the integer
                    // parse further down reads back.
                    txtBoites.Text = nbBoitesmorceaux[0].ToString();
                    txtMorceaux.Text = nbBoitesmorceaux[1].ToString();

                    txtBoites.TextChanged += new EventHandler(TextChangedEvent);
                    txtMorceaux.TextChanged += new EventHandler(TextChangedEvent);
                }
                else
                //la qté en m² a été entré
                if (sender != null && (TextBox)sender == txtQteM2)
                {
                    var decimalDefault = Methodes.champDecimal(txtQteM2.Text.Trim());
                    var pieds = (decimal)0;

                    //convertion du m2 en ft²
                    if (prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.metrecarre)
                        pieds = decimalDefault * (decimal)10.764;
                    else
                    //convertion du pmp en ft²
                    if (prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp
                        || Methodes.UniteDeMesureAvecConversionPMP(RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure)))
                    {
                        var conversion = Methodes.ConvertirQte(prod, decimalDefault, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure);
                        if (conversion.Item1)
                            pieds = conversion.Item2;
                    }

                    // The converted quantity is split into boxes and pieces, so a square-metre
                    // entry that is not a whole number of pieces ends up rounded to the nearest
                    // piece.
                    var nbBoitesmorceaux = getNbrBoitesEtMorceaux(pieds);

                    txtBoites.TextChanged -= new EventHandler(TextChangedEvent);
                    txtMorceaux.TextChanged -= new EventHandler(TextChangedEvent);

                    txtBoites.Text = nbBoitesmorceaux[0].ToString();
                    txtMorceaux.Text = nbBoitesmorceaux[1].ToString();

                    txtBoites.TextChanged += new EventHandler(TextChangedEvent);
                    txtMorceaux.TextChanged += new EventHandler(TextChangedEvent);
                }
                else
                //la qté en linfoot a été entré
                if (sender != null && (TextBox)sender == txtQtePL)
                {
                    var decimalDefault = Methodes.champDecimal(txtQtePL.Text.Trim());

                    //convertion du linfoot en ft²
                    var pieds = (decimal)0;

                    var conversion = Methodes.ConvertirQte(prod, decimalDefault, RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineairecouvrance, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure);
                    if (conversion.Item1)
                        pieds = conversion.Item2;

                    var nbBoitesmorceaux = getNbrBoitesEtMorceaux(pieds);

                    txtBoites.TextChanged -= new EventHandler(TextChangedEvent);
                    txtMorceaux.TextChanged -= new EventHandler(TextChangedEvent);

                    txtBoites.Text = nbBoitesmorceaux[0].ToString();
                    txtMorceaux.Text = nbBoitesmorceaux[1].ToString();

                    txtBoites.TextChanged += new EventHandler(TextChangedEvent);
                    txtMorceaux.TextChanged += new EventHandler(TextChangedEvent);
                }

                int nbboites = 0, nbmorceaux = 0;

                // Box and piece texts are parsed as integers. Anything that is not a whole number,
                // such as N/A in the piece box or a value with a decimal point, makes
                // Convert.ToInt32 throw and counts as 0.
                if (!String.IsNullOrWhiteSpace(txtBoites.Text))
                    try
                    {
                        nbboites = Convert.ToInt32(txtBoites.Text);
                    }
                    catch { nbboites = 0; }

                if (!String.IsNullOrWhiteSpace(txtMorceaux.Text))
                    try
                    {
                        nbmorceaux = Convert.ToInt32(txtMorceaux.Text);
                    }
                    catch { nbmorceaux = 0; }

                // Quantity held by one piece. It stays 0 when there is no piece count, which
                // leaves pieces out of the total.
                decimal nbPieceParBoite = 0;
                if (nbrunites > 0)
                    nbPieceParBoite = Convert.ToDecimal(pctotal / nbrunites);

                string strequi = string.Empty;
                decimal qteTotale = 0;
                // The total is boxes × per-box total plus pieces × per-piece quantity, each
                // rounded to four places. 3 boxes and 4 pieces with pctotal 20 and 10 pieces per
                // box give 60 + 8 = 68. A zero total leaves the label empty.
                if (pctotal > 0 && nbboites != 0)
                {
                    qteTotale += Math.Round(nbboites * pctotal, 4, MidpointRounding.AwayFromZero);
                }
                if (nbPieceParBoite > 0 && nbmorceaux != 0)
                {
                    qteTotale += Math.Round(nbmorceaux * nbPieceParBoite, 4, MidpointRounding.AwayFromZero);
                }
                if (qteTotale != 0)
                    strequi = Methodes.DecimalToString(qteTotale) + " " + UM;

                lblEquivalence.Text = strequi;

                //affiche la qte entré en ft2
                QteSaisie = Math.Round(qteTotale, 4, MidpointRounding.AwayFromZero);

                // The pallet box is rewritten from the box count only when there is at least one
                // box, with the same two-decimal rule as at load: 8 boxes at 4 per pallet shows 2.
                // With zero boxes the pallet text is left unchanged.
                if (bteParPalette > 0 && nbboites > 0)
                {
                    txtPalette.TextChanged -= new EventHandler(TextChangedEvent);
                    decimal nbPalette = nbboites / bteParPalette;
                    decimal decimales = nbPalette - Math.Truncate(nbPalette);
                    if (decimales != 0) txtPalette.Text = nbPalette.ToString("N2");
                    else txtPalette.Text = nbPalette.ToString("N0");
                    txtPalette.TextChanged += new EventHandler(TextChangedEvent);
                }

                //convertion des ft² en m² pour chaque boites
                if (prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.metrecarre)
                {
                    // Per-box square metres come from the per-box total, so pctotal 20 gives
                    // 1.858046 m².
                    decimal enm2BoiteOriginal = pctotal * (decimal)0.0929023;
                    lblQteBoiteM2.Text = Methodes.DecimalToString(enm2BoiteOriginal) + " M²";

                    decimal enm2Boite = QteSaisie * (decimal)0.0929023;
                    lblEquivalenceM2.Text = Methodes.DecimalToString(enm2Boite) + " M²";
                    if (sender == null || (TextBox)sender != txtQteM2)
                    {
                        txtQteM2.TextChanged -= new EventHandler(TextChangedEvent);
                        txtQteM2.Text = Methodes.DecimalToString(enm2Boite);
                        txtQteM2.TextChanged += new EventHandler(TextChangedEvent);
                    }
                }else
                //affichage en pmp
                if (prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp 
                 || Methodes.UniteDeMesureAvecConversionPMP(RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure)) )
                {
                    // The board-foot and linear-foot displays are built as in quantity mode,
                    // except that they start from QteSaisie instead of the adjusted text quantity.
                    var pieds = this.pctotal;
                    {
                        var conversion = Methodes.ConvertirQte(prod, pieds, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp);
                        if (conversion.Item1)
                            pieds = conversion.Item2;

                        lblQteBoiteM2.Text = Methodes.DecimalToString(pieds) + " " + RENSATIX.Entites.Produit.TypeConversionToUMString(RENSATIX.Entites.Produit.TypeConversion.pmp, Langue.IsAnglais());
                    }

                    var qte2 = QteSaisie;
                    {
                        var conversion = Methodes.ConvertirQte(prod, qte2, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp);
                        if (conversion.Item1)
                            qte2 = conversion.Item2;

                        lblEquivalenceM2.Text = Methodes.DecimalToString(qte2) + " " + RENSATIX.Entites.Produit.TypeConversionToUMString(RENSATIX.Entites.Produit.TypeConversion.pmp, Langue.IsAnglais());
                        if (sender == null || (TextBox)sender != txtQteM2)
                        {
                            txtQteM2.TextChanged -= new EventHandler(TextChangedEvent);
                            txtQteM2.Text = Methodes.DecimalToString(qte2);
                            txtQteM2.TextChanged += new EventHandler(TextChangedEvent);
                        }
                    }


                    var pieds3 = this.pctotal;
                    {
                        var conversion = Methodes.ConvertirQte(prod, pieds3, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineairecouvrance);
                        if (conversion.Item1)
                            pieds3 = conversion.Item2;

                        lblQteBoitePL.Text = Methodes.DecimalToString(pieds3) + (Langue.IsAnglais() ? " LF" : " PL");
                    }

                    var qte3 = QteSaisie;
                    {
                        var conversion = Methodes.ConvertirQte(prod, qte3, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.piedlineairecouvrance);
                        if (conversion.Item1)
                            qte3 = conversion.Item2;

                        lblEquivalencePL.Text = Methodes.DecimalToString(qte3) + (Langue.IsAnglais() ? " LF" : " PL");
                        if (sender == null || (TextBox)sender != txtQtePL)
                        {
                            txtQtePL.TextChanged -= new EventHandler(TextChangedEvent);
                            txtQtePL.Text = Methodes.DecimalToString(qte3);
                            txtQtePL.TextChanged += new EventHandler(TextChangedEvent);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Applies a conversion type to the layout. It shows or hides the radio buttons, picks the
        /// form height, sets captions and the toggle item's wording, and enables or disables the
        /// square-metre and linear-foot inputs. conversion is the type to display; the toggle
        /// handlers pass it in before the product's field is assigned. A product whose unit
        /// supports board-foot conversion is treated like a board-foot product even when conversion
        /// is na.
        /// </summary>
        private void SetConversionMetreCarre(RENSATIX.Entites.Produit.TypeConversion conversion)
        {
            if (afficherselectionboite)
            {
                rdxQuantite.Visible = rdxBoite.Visible = true;
                rdxQuantite.TabStop = false;
                rdxBoite.TabStop = false;
            }
            else
            {
                rdxQuantite.Visible = rdxBoite.Visible = false;
            }

            // Heights follow the designer layout. 351 reveals the square-metre section starting
            // near y 253, 433 also reveals the linear-foot section near y 349, and 250 hides both.
            if (conversion != RENSATIX.Entites.Produit.TypeConversion.na || Methodes.UniteDeMesureAvecConversionPMP(RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure)))
            {
                // For supplier orders with a conversion active, the single toggle item replaces
                // the drop-down, and activating it switches the conversion back off.
                if (provenance == Provenance.commandefournisseur)
                {
                    qToolBar2.Visible = true;
                    qToolBar6.Visible = false;
                }

                if (conversion == RENSATIX.Entites.Produit.TypeConversion.metrecarre)
                {
                    this.Size = new System.Drawing.Size(593, 351);
                    if (Langue.IsAnglais())
                    {
                        // With square metres active the toggle item reads as a deactivation,
                        // because activating it switches the conversion to na.
                        qitmActiverConversionM2.Title = "Deactivate square meter conversion";
                        qitmActiverConversionM2.ToolTip = "Deactivate square meter conversion for this supplier";
                        label9.Text = "Total m² per box";
                        label6.Text = "Total in M²";
                    }
                    else
                    {
                        qitmActiverConversionM2.Title = "Désactiver la conversion mètre carré";
                        qitmActiverConversionM2.ToolTip = "Désactiver la conversion mètre carré pour ce fournisseur";
                        label9.Text = "M² total par boîte";
                        label6.Text = "Total en M²";
                    }
                    label2.Text = Langue.IsAnglais() ? "Enter the quantity in square meter" : "Saisir la quantité en mètre carré";
                    label4.Text = Langue.IsAnglais() ? "Box(es)" : "Boîte(s)";
                    rdxBoite.Text = Langue.IsAnglais() ? "By the box" : "Par boîte";

                }
                else if(conversion == RENSATIX.Entites.Produit.TypeConversion.pmp
                    || Methodes.UniteDeMesureAvecConversionPMP(RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure)))
                {
                    this.Size = new System.Drawing.Size(593, 433);
                    // Only an explicit board-foot setting gets deactivation wording. A
                    // board-foot-capable unit with conversion na goes through the supplier toolbar
                    // logic below instead.
                    if (conversion == RENSATIX.Entites.Produit.TypeConversion.pmp)
                    {
                        if (Langue.IsAnglais())
                        {
                            qitmActiverConversionM2.Title = "Deactivate board foot conversion";
                            qitmActiverConversionM2.ToolTip = "Deactivate board foot conversion for this supplier";
                            label9.Text = "Total BF per unit";
                            label6.Text = "Total in BF";
                        }
                        else
                        {
                            qitmActiverConversionM2.Title = "Désactiver la conversion PMP";
                            qitmActiverConversionM2.ToolTip = "Désactiver la conversion pmp pour ce fournisseur";
                            label9.Text = "PMP total par unité";
                            label6.Text = "Total en PMP";
                        }
                    }
                    else if(conversion == RENSATIX.Entites.Produit.TypeConversion.na)
                    {
                        if (provenance == Provenance.commandefournisseur)
                        {
                            if (Entites.Singleton.GetInstance.GetModuleFabricationActif)
                            {
                                qToolBar6.Visible = true;
                                qToolBar6.Location = qToolBar2.Location;
                                qToolBar2.Visible = false;
                            }
                            else
                            {
                                qToolBar2.Visible = true;
                            }
                        }
                    }
                    //la qté se saisie en pmp
                    label2.Text = Langue.IsAnglais() ? "Enter the quantity in board foot" : "Saisir la quantité en PMP";
                    label4.Text = Langue.IsAnglais() ? "Unit(s)" : "Unité(s)";
                    rdxBoite.Text = Langue.IsAnglais() ? "By the unit" : "Par unité";
                    rdxQuantite.Visible = rdxBoite.Visible = true;
                    rdxQuantite.TabStop = false;
                    rdxBoite.TabStop = false;
                    // With no per-box total there are no boxes to count, so the form is forced
                    // into quantity mode. The CheckedChanged handler is detached around the
                    // Checked assignment, and the same reset steps are done inline. Checking this
                    // button also unchecks the box button, whose own handler then does nothing
                    // because it is no longer checked.
                    if (pctotal <= 0)
                    {
                        //calcul en pmp sans les boîtes
                        rdxQuantite.CheckedChanged -= new EventHandler(rdxQuantite_CheckedChanged);
                        rdxQuantite.Checked = true;

                        if (Langue.IsAnglais())
                            label4.Text = "Quantity";
                        else
                            label4.Text = "Quantité";

                        label5.Visible = txtMorceaux.Visible = false;
                        txtMorceaux.Enabled = false;
                        txtMorceaux.ResetText();
                        txtBoites.ResetText();
                        lblEquivalence.ResetText();
                        // Swaps the digit-only key filter for the decimal one so a fractional
                        // quantity can be typed. The new filter is added before the old one is
                        // removed.
                        txtBoites.KeyPress += new KeyPressEventHandler(txtBoitesDecimal_KeyPress);
                        txtBoites.KeyPress -= new KeyPressEventHandler(txtBoites_KeyPress);
                        txtBoites.Focus();

                        rdxQuantite.CheckedChanged += new EventHandler(rdxQuantite_CheckedChanged);
                    }


                    if (prod != null)
                    {
                        var um = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(prod.uniteMesure);
                        if (um != null)
                        {
                            if (Langue.IsAnglais())
                            {
                                lblPiedCarreTotal.Text = um.CodeAn.ToUpper() + " total by the unit";
                                lblTotal.Text = "Total in " + um.CodeAn;
                                UM = um.CodeAn;
                            }
                            else
                            {
                                lblPiedCarreTotal.Text = um.Code.ToUpper() + " total par unité";
                                lblTotal.Text = "Total en " + um.Code;
                                UM = um.Code;
                            }
                        }
                    }

                }

                // Any active conversion enables both conversion inputs, which the designer leaves
                // disabled.
                txtQtePL.Enabled = true;
                txtQteM2.Enabled = true;

            }
            else
            {
                // Reached only with conversion na and a unit without board-foot conversion. The
                // form returns to its compact height, and both conversion inputs are disabled
                // below.
                this.Size = new System.Drawing.Size(593, 250);
                if (provenance == Provenance.commandefournisseur)
                {
                    if(Entites.Singleton.GetInstance.GetModuleFabricationActif)
                    {
                        qToolBar6.Visible = true;
                        qToolBar6.Location = qToolBar2.Location;
                        qToolBar2.Visible = false;
                    }
                    else
                    {
                        qToolBar2.Visible = true;
                    }
                }

                if (conversion == RENSATIX.Entites.Produit.TypeConversion.metrecarre)
                {
                    if (Langue.IsAnglais())
                    {
                        qitmActiverConversionM2.Title = "Enable square meter conversion";
                        qitmActiverConversionM2.ToolTip = "Enable square meter conversion for this supplier";
                    }
                    else
                    {
                        qitmActiverConversionM2.Title = "Activer la conversion mètre carré";
                        qitmActiverConversionM2.ToolTip = "Activer la conversion mètre carré pour ce fournisseur";
                    }
                   
                }
                else if (conversion == RENSATIX.Entites.Produit.TypeConversion.pmp)
                {
                    if (Langue.IsAnglais())
                    {
                        qitmActiverConversionM2.Title = "Enable board foot conversion";
                        qitmActiverConversionM2.ToolTip = "Enable board foot conversion for this supplier";
                    }
                    else
                    {
                        qitmActiverConversionM2.Title = "Activer la conversion pmp";
                        qitmActiverConversionM2.ToolTip = "Activer la conversion pmp pour ce fournisseur";
                    }
                }
                rdxBoite.Text = Langue.IsAnglais() ? "By the box" : "Par boîte";
                //la qté se saisie en m²
                label2.Text = Langue.IsAnglais() ? "Enter the quantity in square meter" : "Saisir la quantité en mètre carré";
                label4.Text = Langue.IsAnglais() ? "Box(es)" : "Boîte(s)";

                txtQteM2.Enabled = false;
                txtQtePL.Enabled = false;
            }
        }

        /// <summary>
        /// Shared TextChanged handler for all five entry boxes. It passes the edited box as sender
        /// so RefreshEquivalence knows which value to start from.
        /// </summary>
        void TextChangedEvent(object sender, EventArgs e)
        {
            RefreshEquivalence(sender);
        }

        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // QteSaisie is zeroed on Close, so a caller that does not check Cancel still gets no
            // quantity.
            QteSaisie = 0;
            Cancel = true;
            this.Close();
        }
        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // QteSaisie is not recomputed here; it is whatever the last RefreshEquivalence
            // produced. Only the square-metre text is read, through champDecimal, at confirmation
            // time.
            QteSaisieMC = Methodes.champDecimal(txtQteM2.Text.Trim());
            Cancel = false;
            this.Close();
        }

        /// <summary>
        /// Box counts accept only digits and control keys. In quantity mode this filter is swapped
        /// for txtBoitesDecimal_KeyPress.
        /// </summary>
        private void txtBoites_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        private void txtBoitesDecimal_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }
        private void txtMorceaux_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Pressing Enter in the piece box confirms the dialog directly.
        /// </summary>
        private void txtMorceaux_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                qitmConfirmer_MenuItemActivated(null, null);
            }
        }
        /// <summary>
        /// Enter in the box field confirms only when the piece box cannot be used; otherwise this
        /// handler leaves the key alone.
        /// </summary>
        private void txtBoites_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!txtMorceaux.Enabled || !txtMorceaux.Visible)
                {
                    qitmConfirmer_MenuItemActivated(null, null);
                }
            }
        }

        /// <summary>
        /// Runs when the form first appears. With no stock, or with a zero per-box total while the
        /// radio buttons are showing, quantity mode is forced and locked by disabling the panel.
        /// Checked is set first because its handler clears txtBoites. The starting quantity is
        /// written afterwards, and that write triggers RefreshEquivalence, which sets QteSaisie.
        /// </summary>
        private void frmChoixBoiteQuantite_Shown(object sender, EventArgs e)
        {
            if (stck == null || (stck.ContenantTotal <= 0 && rdxQuantite.Visible))
            {
                afficherselectionboite = rdxQuantite.Visible = rdxBoite.Visible = true;
                rdxQuantite.Checked = true;
                customPanel2.Enabled = false;
                lblEquivalence.Text = Methodes.DecimalToString(qteactuelle) + " " + UM;
                txtBoites.Text = Methodes.DecimalToString(qteactuelle);
                txtBoites.Focus();
                txtBoites.SelectAll();
            }
        }

        /// <summary>
        /// Switching to quantity mode hides and clears the piece box, clears the main box and its
        /// total, and lets the main box take a decimal. TabStop is cleared on both buttons every
        /// time so tabbing skips them.
        /// </summary>
        private void rdxQuantite_CheckedChanged(object sender, EventArgs e)
        {
            rdxQuantite.TabStop = false;
            rdxBoite.TabStop = false;
            if (rdxQuantite.Checked && rdxQuantite.Visible)
            {
                if (Langue.IsAnglais())
                    label4.Text = "Quantity";
                else
                    label4.Text = "Quantité";

                label5.Visible = txtMorceaux.Visible = false;
                txtMorceaux.Enabled = false;
                txtMorceaux.ResetText();
                txtBoites.ResetText();
                lblEquivalence.ResetText();
                txtBoites.KeyPress += new KeyPressEventHandler(txtBoitesDecimal_KeyPress);
                txtBoites.KeyPress -= new KeyPressEventHandler(txtBoites_KeyPress);
                txtBoites.Focus();
            }
        }

        /// <summary>
        /// Switching back to box mode restores the piece box and the digit-only filter. For
        /// board-foot products the caption reads Units instead of Boxes. The piece box is disabled
        /// with N/A again when the stock has no per-box total or piece count.
        /// </summary>
        private void rdxBoite_CheckedChanged(object sender, EventArgs e)
        {
            rdxQuantite.TabStop = false;
            rdxBoite.TabStop = false;
            if (rdxBoite.Checked && rdxBoite.Visible)
            {
                if (Langue.IsAnglais())
                    label4.Text = "Box(es)";
                else
                    label4.Text = "Boîte(s)";

                if (prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp
                    || Methodes.UniteDeMesureAvecConversionPMP(RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure)))
                {
                    if (Langue.IsAnglais())
                        label4.Text = "Unit(s)";
                    else
                        label4.Text = "Unité(s)";
                }

                label5.Visible = txtMorceaux.Visible = true;
                txtMorceaux.Enabled = true;
                txtMorceaux.ResetText();
                txtBoites.ResetText();
                lblEquivalence.ResetText();
                if (pctotal <= 0 || nbrunites <= 0)
                {
                    txtMorceaux.Enabled = false;
                    txtMorceaux.Text = "N/A";
                }

                txtBoites.KeyPress += new KeyPressEventHandler(txtBoites_KeyPress);
                txtBoites.KeyPress -= new KeyPressEventHandler(txtBoitesDecimal_KeyPress);
                txtBoites.Focus();

            }
        }

        /// <summary>
        /// Toggles the square-metre conversion: any active conversion, square metre or board foot,
        /// goes to na, and na goes to square metre. When the order detail already holds a quantity,
        /// the user must agree first, since the ordered quantity then has to be confirmed again.
        /// </summary>
        private void qitmActiverConversionM2_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            //si la détail de commande a été déjà enregistré tel qu'il est on doit confirmer la modification

            if (detailCommande != null && detailCommande.qteCommande > 0)
            {
                string text;
                if (Langue.IsAnglais())
                    text = "You are about to change the unit of measure for your ordered quantity. If you are proceeding with the new unit of measure, be sure to confirm and save the new ordered quantity. Do you wish to continue ?";
                else
                    text = "Vous vous apprêtez à modifier l’unité de mesure de la quantité commandée. Si vous procédez avec la nouvelle unité de mesure, assurez-vous de confirmer et d’enregistrer la nouvelle quantité commandée. Désirez-vous continuer ?";

                if (MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation).Equals(DialogResult.No))
                    return;
            }

            // Each step below derives its target from prod.ConversionMetreCarre as read at that
            // moment. The field itself is assigned only after the layout has been updated, so
            // moving that assignment earlier would change what the preceding calls receive.
            prod.UpdateConversionMetreCarre(prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.metrecarre
                                               || prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp
                                                ? RENSATIX.Entites.Produit.TypeConversion.na : RENSATIX.Entites.Produit.TypeConversion.metrecarre);
            if (detailCommande != null)
            {
                detailCommande.UpdateConversionMetreCarre(prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.metrecarre
                                                           || prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp
                                                            ? RENSATIX.Entites.Produit.TypeConversion.na : RENSATIX.Entites.Produit.TypeConversion.metrecarre,
                                                          detailCommande.qteCommande);
                // Close is disabled once the order detail has been switched to the new conversion.
                qitmAnnuler.Enabled = false;
            }


            SetConversionMetreCarre(prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.metrecarre
                                     || prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp
                                        ? RENSATIX.Entites.Produit.TypeConversion.na : RENSATIX.Entites.Produit.TypeConversion.metrecarre);

            prod.ConversionMetreCarre = prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.metrecarre
                                               || prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp
                                                ? RENSATIX.Entites.Produit.TypeConversion.na : RENSATIX.Entites.Produit.TypeConversion.metrecarre;
            // Recomputes every equivalent with the new conversion in place.
            RefreshEquivalence(null);

        }
        /// <summary>
        /// Toggles the board-foot conversion between pmp and na, with the same order of steps as
        /// the square-metre toggle. It refuses unless width, thickness and coverage are all
        /// positive; a missing thickness or coverage counts as 0.
        /// </summary>
        private void qitmActiverConversionPMP_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (prod.Largeur <= 0 || prod.Epaisseur.GetValueOrDefault() <= 0 || prod.Couvrance.GetValueOrDefault() <= 0)
            {
                string text = "Vous ne pouvez pas activer la conversion au PMP pour ce produit. Veuillez vous assurer d'avoir configurer la largeur, l'épaisseur et la couvrance de ce produit, puis réessayer.";
                if (Langue.IsAnglais())
                    text = "You cannot enable BF conversion for this product. Please ensure that you have configured the width, thickness, and coverage for this product, then try again.";
                MessageBox.Show(text, "Attention");
            }
            else
            {
                //si la détail de commande a été déjà enregistré tel qu'il est on doit confirmer la modification
                if (detailCommande != null && detailCommande.qteCommande > 0)
                {
                    string text;
                    if (Langue.IsAnglais())
                        text = "You are about to change the unit of measure for your ordered quantity. If you are proceeding with the new unit of measure, be sure to confirm and save the new ordered quantity. Do you wish to continue ?";
                    else
                        text = "Vous vous apprêtez à modifier l’unité de mesure de la quantité commandée. Si vous procédez avec la nouvelle unité de mesure, assurez-vous de confirmer et d’enregistrer la nouvelle quantité commandée. Désirez-vous continuer ?";

                    if (MessageBox.Show(text, "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation).Equals(DialogResult.No))
                        return;
                }

                prod.UpdateConversionMetreCarre(prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp ? RENSATIX.Entites.Produit.TypeConversion.na : RENSATIX.Entites.Produit.TypeConversion.pmp);
                if (detailCommande != null)
                {
                    detailCommande.UpdateConversionMetreCarre(prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp ? RENSATIX.Entites.Produit.TypeConversion.na : RENSATIX.Entites.Produit.TypeConversion.pmp,
                                                              detailCommande.qteCommande);
                    qitmAnnuler.Enabled = false;
                }
                SetConversionMetreCarre(prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp ? RENSATIX.Entites.Produit.TypeConversion.na : RENSATIX.Entites.Produit.TypeConversion.pmp);

                prod.ConversionMetreCarre = prod.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp ? RENSATIX.Entites.Produit.TypeConversion.na : RENSATIX.Entites.Produit.TypeConversion.pmp;
                RefreshEquivalence(null);
            }
        }

        /// <summary>
        /// Square-metre entry accepts digits, control keys and a period. The text is read through
        /// champDecimal.
        /// </summary>
        private void txtQteM2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Pallets are typed as whole numbers only, although RefreshEquivalence may write a
        /// fractional count into this box.
        /// </summary>
        private void txtPalette_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Asks, through the notification form, for confirmation of adding QteSaisie, which must be
        /// positive. When that form reports that it notified, Notifier is set and this dialog
        /// closes with Cancel still true.
        /// </summary>
        private void qitmAjouterQte_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string message;
            if (this.QteSaisie <= 0)
            {
                if (Langue.IsAnglais())
                    message = "You must enter a quantity";
                else
                    message = "Vous devez saisir une quantité";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                if (Langue.IsAnglais())
                    message = "Please confirm the request to add " + Methodes.DecimalToString(this.QteSaisie) + " " + UM + " to the current order";
                else
                    message = "Veuillez confirmer cette demande d'ajout de " + Methodes.DecimalToString(this.QteSaisie) + " " + UM + " à la commande en cours";

                frmModifierApresAvoirCommanderNotifier frm = new frmModifierApresAvoirCommanderNotifier(
                    message, this.dtlTransac, this.QteSaisie, RENSATIX.Entites.Transaction.DemandeCommande.DemandeModification.ajouterQuantite);
                frm.ShowDialog();

                if (frm.Notifier)
                {
                    this.Notifier = true;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Works like the add request, but sends the remove request type.
        /// </summary>
        private void qitmEnleverQte_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string message;
            if (this.QteSaisie <= 0)
            {
                if (Langue.IsAnglais())
                    message = "You must enter a quantity";
                else
                    message = "Vous devez saisir une quantité";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                if (Langue.IsAnglais())
                    message = "Please confirm this request to remove " + Methodes.DecimalToString(this.QteSaisie) + " " + UM + " from the current order";
                else
                    message = "Veuillez confirmer cette demande d'enlever " + Methodes.DecimalToString(this.QteSaisie) + " " + UM + " à la commande en cours";

                frmModifierApresAvoirCommanderNotifier frm = new frmModifierApresAvoirCommanderNotifier(
                    message, this.dtlTransac, this.QteSaisie, RENSATIX.Entites.Transaction.DemandeCommande.DemandeModification.enleverQuantite);
                frm.ShowDialog();

                if (frm.Notifier)
                {
                    this.Notifier = true;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Linear-foot entry accepts digits, control keys and a period.
        /// </summary>
        private void txtQtePL_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }
    }
}
