/*
 * Resolves a typed code to a product, a product set or a stock, and keeps a product's weighted
 * average cost in step with purchases. GetProduitStock2 tries, in order, a CUP lookup, an optional
 * set-code lookup, a product-number query and a stock-number query. When both a product and a
 * stock match, a dialog lets the user pick one. Unless the search type is AucuneCondition,
 * inventory quantities must then pass before the item is returned. The three cost methods take
 * on-hand plus on-order quantity as the base, then either blend a new purchase into the average or
 * reverse one, and save the product.
 */
using System;
using System.Windows.Forms;
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;
using RENSATIX.Ensemble_produits;
using static RENSATIX.Entites.Produit;
using Produit = RENSATIX.Entites.Produit;
using Stock = RENSATIX.Entites.Stock;
using EnsembleProduit = RENSATIX.Ensemble_produits.EnsembleProduit;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Returns a Produit, an EnsembleProduit or a Stock as object, or null when nothing
        /// matches, the user cancels or quantity is insufficient. The caller's MySqlCommand is
        /// reused for every query, so its CommandText and Parameters are overwritten along the way.
        /// </summary>
        public static object GetProduitStock2(MySqlCommand commande, string input, TypeDeRecherche typeDeRecherche, bool actifSeulement, bool regarderEnsembleProduit = false)
        {
            Produit produit = null;
            Stock stck = null;
            EnsembleProduit ensembleProduit = null;
            //On recherche le produit par cup
            produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParCup(commande, input);
            // A CUP match returns at once. actifSeulement is not passed to that lookup, and
            // typeDeRecherche is not checked on this path.
            if (produit != null)
            {
                //Le cup a été trouvé.
                return produit;
            }
            else
            {
                //Le cup n'a pas été trouvé, on regarde si regarderEnsembleProduit est true et on cherche un ensemble produit
                if (regarderEnsembleProduit)
                {
                    // The set lookup runs only when regarderEnsembleProduit is true, and a found
                    // set is returned before any product-number or stock search.
                    ensembleProduit = Singleton.GetInstance.GetDatabase2.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(commande, input);
                    if (ensembleProduit != null)
                    {
                        return ensembleProduit;
                    }
                }

                //L'ensemble n'a pas été trouvé, on cherche par numero de produit
                commande.Parameters.Add("@input", MySqlDbType.String).Value = input;
                // The trailing space in the base text keeps the optional "and actif = 1" clause
                // separated from the parameter name.
                commande.CommandText = "select * from produit  where numero = @input ";
                if (actifSeulement) commande.CommandText += "and actif = 1;";
                MySqlDataReader reader = commande.ExecuteReader();
                // Only the first row is read. With no row, produit stays null from the failed CUP
                // lookup.
                if (reader.Read())
                {
                    // Every read below is by column position against "select *", so the produit
                    // table's column order must match these ordinals. Column 16 is skipped.
                    produit = new Produit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3),
                        reader.GetString(4), reader.GetString(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetDouble(8), reader.GetDouble(9),
                        reader.GetString(10));
                    produit.actif = Convert.ToBoolean(reader.GetInt16(11));
                    produit.Prix1 = reader.GetFloat(12);
                    produit.Prix2 = reader.GetFloat(13);
                    produit.Prix3 = reader.GetFloat(14);
                    produit.CUP = reader.GetString(15);
                    produit.ControleQuantite = (Produit.ControleDeLaQuantite)reader.GetInt16(17);
                    produit.Style = reader.GetString(18);
                    produit.Couleur = reader.GetString(19);
                    produit.IdUniteAchat = reader.GetInt32(20);
                    produit.Longueur = reader.GetFloat(21);
                    produit.Largeur = reader.GetFloat(22);
                    produit.CoutPromotion = reader.GetFloat(23);
                    produit.PrixPromotion = reader.GetFloat(24);
                    produit.DuPromotion = reader.GetDateTime(25);
                    produit.AuPromotion = reader.GetDateTime(26);
                    produit.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
                    produit.ENFacturationForfaitaire = (FacturationForfaitaire)reader.GetInt16(28);
                    produit.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));

                    // From column 30 on, most columns are nullable and leave the property at its
                    // default when null. Columns 36 and 38 are read without a guard, so they must
                    // hold a value.
                    if (!reader.IsDBNull(30)) produit.SurchargeAchat = reader.GetDecimal(30);
                    if (!reader.IsDBNull(31)) produit.FinPromoCoutant = reader.GetDateTime(31);
                    if (!reader.IsDBNull(32)) produit.CodeSolvaria = reader.GetString(32);
                    if (!reader.IsDBNull(33)) produit.Collection = reader.GetString(33);
                    if (!reader.IsDBNull(34)) produit.Poid = reader.GetDecimal(34);
                    if (!reader.IsDBNull(35)) produit.UniteMesurePoid = (MesurePoid)reader.GetInt16(35);
                    produit.ConversionMetreCarre = (TypeConversion)reader.GetInt16(36);
                    if (!reader.IsDBNull(37)) produit.EscomptePromotion = reader.GetDecimal(37);
                    produit.EstNonTaxable = reader.GetBoolean(38);
                    if (!reader.IsDBNull(39)) produit.DebutEntentePrix = reader.GetDateTime(39);
                    if (!reader.IsDBNull(40)) produit.FinEntentePrix = reader.GetDateTime(40);
                    if (!reader.IsDBNull(41)) produit.PrixEntente = reader.GetDecimal(41);
                    if (!reader.IsDBNull(42)) produit.CoutEntente = reader.GetDecimal(42);
                    if (!reader.IsDBNull(43)) produit.EscompteEntente = reader.GetDecimal(43);
                    if (!reader.IsDBNull(44)) produit.UrlHandle = reader.GetString(44);
                    if (!reader.IsDBNull(45)) produit.Epaisseur = reader.GetDecimal(45);
                    if (!reader.IsDBNull(46)) produit.EnMultipleDe = reader.GetDecimal(46);
                    if (!reader.IsDBNull(47)) produit.EmplacementPlancher = reader.GetString(47);
                    if (!reader.IsDBNull(48)) produit.TypeVente = reader.GetString(48);
                    if (!reader.IsDBNull(49)) produit.IdPays = reader.GetInt32(49);
                    if (!reader.IsDBNull(50)) produit.Fabricant = reader.GetString(50);
                    if (!reader.IsDBNull(51)) produit.Importateur = reader.GetString(51);
                    if (!reader.IsDBNull(52)) produit.PDSF = reader.GetDecimal(52);
                    if (!reader.IsDBNull(53)) produit.CodeHS = reader.GetString(53);
                    if (!reader.IsDBNull(54)) produit.Couvrance = reader.GetDecimal(54);
                    if (!reader.IsDBNull(55)) produit.FacteurMultipleProcede = reader.GetDecimal(55);
                    if (!reader.IsDBNull(56)) produit.Essence = reader.GetString(56);
                    if (!reader.IsDBNull(57)) produit.Grade = reader.GetString(57);
                    if (!reader.IsDBNull(58)) produit.Modele = reader.GetString(58);
                    if (!reader.IsDBNull(59)) produit.Surface = reader.GetString(59);
                    if (!reader.IsDBNull(60)) produit.Attache = reader.GetString(60);
                    if (!reader.IsDBNull(61)) produit.Etat = reader.GetString(61);
                }
                // The reader is disposed before the command runs another reader on the same
                // connection. The parameters are cleared so that @input does not stay attached to
                // the stock query.
                reader.Dispose();
                commande.Parameters.Clear();

                //On cherche par numero de stock
                try
                {
                    // Non-numeric input throws FormatException, and values outside the int range
                    // throw OverflowException. Both are caught below, which skips the stock
                    // search. For example, "ABC-12" skips it, while "12345" searches stock number
                    // 12345. The conversion happens before any parameter is added, so a skipped
                    // search leaves nothing to clear.
                    int numeroStck = Convert.ToInt32(input);
                    commande.Parameters.Add("@numStck", MySqlDbType.Int32).Value = numeroStck;
                    commande.CommandText = "select stck.* from stock as stck ";
                    // With actifSeulement, the join drops stock whose product is inactive.
                    if (actifSeulement) commande.CommandText += "join produit as p on p.id = stck.idproduit and p.actif = 1 ";
                    commande.CommandText += "where stck.numero = @numStck;";
                    MySqlDataReader readerStock = commande.ExecuteReader();
                    if (readerStock.Read())
                    {
                        // Columns 20–22 and 24 are nullable. The three numeric or date values stay
                        // null, but codeSolvaria falls back to an empty string.
                        decimal? prixAchatVendeur = null;
                        decimal? escompteAchatVendeur = null;
                        DateTime? finPromoCoutant = null;
                        string codeSolvaria = string.Empty;
                        if (!readerStock.IsDBNull(20)) prixAchatVendeur = readerStock.GetDecimal(20);
                        if (!readerStock.IsDBNull(21)) escompteAchatVendeur = readerStock.GetDecimal(21);
                        if (!readerStock.IsDBNull(22)) finPromoCoutant = readerStock.GetDateTime(22);
                        if (!readerStock.IsDBNull(24)) codeSolvaria = readerStock.GetString(24);
                        stck = new Stock(readerStock.GetInt32(0), readerStock.GetInt32(1), readerStock.GetInt32(2), readerStock.GetDateTime(3), readerStock.GetDateTime(4), readerStock.GetString(5), readerStock.GetString(6), readerStock.GetDouble(7),
                            readerStock.GetDecimal(8), readerStock.GetString(9), readerStock.GetString(10), readerStock.GetDouble(11),
                            readerStock.GetDouble(12), readerStock.GetInt32(13), readerStock.GetDouble(14), readerStock.GetDecimal(15),
                            readerStock.GetDecimal(16), Convert.ToBoolean(readerStock.GetInt16(17)), Convert.ToBoolean(readerStock.GetInt16(18)),
                            Convert.ToBoolean(readerStock.GetInt16(19)), prixAchatVendeur, escompteAchatVendeur, finPromoCoutant, readerStock.GetBoolean(23), codeSolvaria);
                    }
                    readerStock.Dispose();
                    commande.Parameters.Clear();
                }
                catch (FormatException)
                {
                }
                catch (OverflowException)
                {
                }

                // Nothing matched by CUP, set, product number or stock number.
                if (produit == null && stck == null)
                {
                    return null;
                }
                else if (produit != null && stck != null)
                {
                    // Both matched, for example input "100" equal to a product numero and a stock
                    // numero. Both locals are cleared so that only the item the user picks carries
                    // on.
                    frmProduitEtStckTrouve frmProdStck = new frmProduitEtStckTrouve(produit, stck);
                    frmProdStck.ShowDialog();
                    produit = null;
                    stck = null;
                    // A null selection means the dialog closed without a choice.
                    if (frmProdStck.ItemSelectionne == null)
                    {
                        return null;
                    }
                    else if (frmProdStck.ItemSelectionne.GetType() == typeof(Produit))
                    {
                        produit = (Produit)frmProdStck.ItemSelectionne;
                    }
                    else if (frmProdStck.ItemSelectionne.GetType() == typeof(Stock))
                    {
                        stck = (Stock)frmProdStck.ItemSelectionne;
                    }
                    else
                    {
                        // Any selected type other than Produit or Stock ends the search.
                        return null;
                    }
                }

                if (stck != null)
                {
                    // AucuneCondition returns the stock without reading inventory.
                    if (typeDeRecherche == TypeDeRecherche.AucuneCondition)
                    {
                        return stck;
                    }

                    StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStck(commande, stck.id, true);
                    // SeulementAvecQteDispo needs disponible > 0, and
                    // ProduitAvecUnePossibiliteDenregistrementNegatif needs enmain > 0. Any other
                    // search type goes to the warning. For example, disponible 0 and enmain 3
                    // passes only the second type.
                    if (typeDeRecherche == TypeDeRecherche.SeulementAvecQteDispo && inv.disponible > 0)
                    {
                        return stck;
                    }
                    else if (typeDeRecherche == TypeDeRecherche.ProduitAvecUnePossibiliteDenregistrementNegatif && inv.enmain > 0)
                    {
                        return stck;
                    }
                    else
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "Insufficient quantity" : "Quantité insuffisante", "Attention");
                        return null;
                    }
                }
                else if (produit != null)
                {
                    if (typeDeRecherche == TypeDeRecherche.AucuneCondition)
                    {
                        return produit;
                    }

                    // The category comes from the in-memory list. If no category matches, null is
                    // returned without a message.
                    Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                    if (cat == null)
                    {
                        return null;
                    }

                    // In genereStock mode the user must pick a stock, so this branch returns a
                    // Stock rather than the product.
                    if (cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                    {
                        MessageBox.Show(Langue.IsAnglais() ? "Please select a stock" : "Veuillez sélectionner un stock", "Attention");
                        frmRechercheInv3 frmRecInv = new frmRechercheInv3(produit.numero, false, false, false);
                        frmRecInv.ShowDialog();
                        if (frmRecInv.StockSelectionne == null)
                        {
                            return null;
                        }

                        int idSucc = frmRecInv.SuccursaleSelectionne.numero;
                        // The dialog's selection only carries an id, so the full Stock is loaded
                        // from the database.
                        stck = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, frmRecInv.StockSelectionne.IdStock); //On va chercher le vrai Stock
                        StructInventaire inv;
                        // A selected branch with numero > 0 limits the inventory to that branch.
                        // Otherwise inventory covers the stock as a whole.
                        if (idSucc > 0) inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, stck.id, idSucc, false);
                        else inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStck(commande, stck.id, false);
                        if (typeDeRecherche == TypeDeRecherche.SeulementAvecQteDispo && inv.disponible > 0) return stck;
                        else if (typeDeRecherche == TypeDeRecherche.ProduitAvecUnePossibiliteDenregistrementNegatif && inv.enmain > 0) return stck;
                        else
                        {
                            MessageBox.Show(Langue.IsAnglais() ? "Insufficient quantity" : "Quantité insuffisante", "Attention");
                            return null;
                        }
                    }
                    else
                    {
                        // Other categories check inventory at product level and return the product
                        // itself. The same quantity rules apply.
                        StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduit(commande, produit.id, false);
                        if (typeDeRecherche == TypeDeRecherche.SeulementAvecQteDispo && inv.disponible > 0) return produit;
                        else if (typeDeRecherche == TypeDeRecherche.ProduitAvecUnePossibiliteDenregistrementNegatif && inv.enmain > 0) return produit;
                        else
                        {
                            MessageBox.Show(Langue.IsAnglais() ? "Insufficient quantity" : "Quantité insuffisante", "Attention");
                            return null;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Blends a purchase into the weighted average cost through the non-command database
        /// access. For example, with 10 units at 5 and 10 new units at 8: (10×5 + 10×8) / (10 + 10)
        /// = 6.5.
        /// </summary>
        public static void CalculerCoutMoyen(int idProduit, decimal nouveauCout, decimal qteComm)
        {
            StructInventaire inventaire = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParProduit(idProduit, false);
            // The base quantity counts stock on order as well as on hand.
            decimal qteStck = inventaire.enmain + inventaire.encommande;
            decimal valeurProduitStck = 0; //Valeur de qteStck * Prix Coutant
            decimal valeurProduitComm = 0;

            Produit prd = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit);
            // Negative stock is treated as zero, so the new average equals nouveauCout. For
            // example, enmain −4 and encommande 0 give 0×old + qteComm×nouveauCout over qteComm.
            if (qteStck < 0) qteStck = 0;
            valeurProduitStck = Convert.ToDecimal(qteStck) * Convert.ToDecimal(prd.coutMoyen);
            valeurProduitComm = qteComm * nouveauCout;
            double oldCout = prd.coutMoyen;
            prd.coutMoyen = Convert.ToDouble((valeurProduitStck + valeurProduitComm) / (Convert.ToDecimal(qteStck) + qteComm));
            // An infinite result keeps the previous average.
            if (double.IsInfinity(prd.coutMoyen)) prd.coutMoyen = oldCout;
            // The recomputed average is persisted right away.
            Produit.EnregistrerProduit(prd);
        }

        /// <summary>
        /// Same weighted average as CalculerCoutMoyen, but it runs on the caller's command and
        /// saves with EnregistrerProduit2.
        /// </summary>
        public static void CalculerCoutMoyen2(MySqlCommand commande, int idProduit, decimal nouveauCout, decimal qteComm, DetailCommande detailComm)
        {
            StructInventaire inventaire = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParProduit(commande, idProduit, false);
            decimal qteStck = inventaire.enmain + inventaire.encommande;
            // The detail line's qteCommande is removed from the base before the clamp. For
            // example, enmain 5, encommande 10 and a detail of 10 give a base of 5.
            if (detailComm != null) qteStck -= detailComm.qteCommande;
            decimal valeurProduitStck = 0; //Valeur de qteStck * Prix Coutant
            decimal valeurProduitComm = 0;

            Produit prd = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, idProduit);
            if (qteStck < 0) qteStck = 0;
            valeurProduitStck = Convert.ToDecimal(qteStck) * Convert.ToDecimal(prd.coutMoyen);
            valeurProduitComm = qteComm * nouveauCout;
            double oldCout = prd.coutMoyen;
            prd.coutMoyen = Convert.ToDouble((valeurProduitStck + valeurProduitComm) / (Convert.ToDecimal(qteStck) + qteComm));
            if (double.IsInfinity(prd.coutMoyen)) prd.coutMoyen = oldCout;
            Produit.EnregistrerProduit2(commande, prd);
        }

        /// <summary>
        /// Reverses a purchase by solving the weighted average for the earlier cost. The current
        /// on-hand plus on-order quantity is treated as the quantity held before the purchase. A
        /// database argument replaces the singleton's GetDatabase2.
        /// </summary>
        public static void RevenirAuCoutMoyenPrecedent(MySqlCommand commande, int idProduit, decimal coutAchat, decimal qteComm, GetDatabase2 database = null)
        {
            var prdDatabase = database ?? Singleton.GetInstance.GetDatabase2;
            StructInventaire inventaire = prdDatabase.GetInventaire.GetInventaireParProduit(commande, idProduit, false);
            decimal qteStck = inventaire.enmain + inventaire.encommande;
            Produit prd = prdDatabase.GetProduit.GetProduitParId(commande, idProduit);
            if (qteStck < 0) qteStck = 0;
            double oldCout = prd.coutMoyen;
            // Inverts the blend: old = (cost × (q + qteComm) − qteComm × coutAchat) / q. For
            // example, cost 6.5, q 10, qteComm 10 and coutAchat 8 give (130 − 80) / 10 = 5. With a
            // base of zero the cost is left unchanged.
            if (qteStck > 0)
                prd.coutMoyen = Convert.ToDouble(((Convert.ToDecimal(prd.coutMoyen) * (qteStck + qteComm)) - (qteComm * coutAchat)) / qteStck);
            if (double.IsInfinity(prd.coutMoyen)) prd.coutMoyen = oldCout;
            // The product is saved even when its cost is unchanged.
            Produit.EnregistrerProduit2(commande, prd);
        }
    }
}
