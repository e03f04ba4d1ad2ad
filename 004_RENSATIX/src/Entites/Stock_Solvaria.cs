/*
 * Saves stock records and per-location quantities to MySQL, and fills an inventory grid for each
 * branch. EnregistrerStockSolvaria cleans up the optional fields of a Stock. It then updates or
 * inserts it through the shared connexion object, depending on whether its id already exists.
 * ModifierQuantite and ModifierQuantite2 make sure a localisationstock row exists before adding a
 * signed quantity to it, then refresh the online inventory. The two AfficherInventaire overloads
 * build the same grid, one through GetDatabase and the other through GetDatabase2 with a command
 * the caller passes in.
 */
using MySqlConnector;
using RENSATIX.Entites;
using RENSATIX.Properties;
using RENSATIX.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using static RENSATIX.Methodes;

namespace RENSATIX.Entites
{
    public partial class Stock
    {
        /// <summary>
        /// The lookup on s.id decides between update and insert. cat only chooses which UPDATE
        /// statement runs. After an insert, the generated key is written back into s.id, so the
        /// caller's object holds its new id.
        /// </summary>
        public static void EnregistrerStockSolvaria(Stock s, Categories cat)
        {
            // st is only tested for null; its field values are never read.
            Stock st = null;
            //----------------------Vérifie si le stock existe-------------------
            st = GetStockIfExist(s.id);
            // Null text fields become empty strings before binding, so the four string parameters
            // are never null.
            if (s.lotTeinture is null) s.lotTeinture = string.Empty;
            if (s.etiquette is null) s.etiquette = string.Empty;
            if (s.bonCommande is null) s.bonCommande = string.Empty;
            if (s.fournisseur is null) s.fournisseur = string.Empty;
            // A zero or negative liquidation price or boxes-per-pallet count is treated as not
            // given. For example, PrixLiquidation = 0 is bound as null.
            if (s.PrixLiquidation is not null && s.PrixLiquidation <= 0) s.PrixLiquidation = null;
            if (s.BoiteParPalette is not null && s.BoiteParPalette <= 0) s.BoiteParPalette = null;
            // DateTime.MinValue stands for "no expiry date" and is bound as null.
            if (s.DateExpiration is not null && s.DateExpiration == DateTime.MinValue) s.DateExpiration = null;
            // A blank or whitespace-only handle becomes null. Only the INSERT statement uses this
            // parameter.
            if (string.IsNullOrWhiteSpace(s.UrlHandle)) s.UrlHandle = null;
            //====Save réception
            if (st != null)
            {
                //Update
                connexion.ViderParametres();
                // Every parameter is bound before the statement is chosen. The reduced
                // reserveQteDisponible statement references only some of them.
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = s.id;
                connexion.Commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                connexion.Commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                connexion.Commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                connexion.Commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                connexion.Commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                connexion.Commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                connexion.Commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                connexion.Commande.Parameters.Add("@quantiteDebut", MySqlDbType.Decimal).Value = s.quantiteDebut;
                connexion.Commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                connexion.Commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                connexion.Commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                connexion.Commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                connexion.Commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                connexion.Commande.Parameters.Add("@nbre", MySqlDbType.Float).Value = s.NbreUnite;
                connexion.Commande.Parameters.Add("@contenant", MySqlDbType.Float).Value = s.ContenantTotal;
                connexion.Commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                connexion.Commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                connexion.Commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                connexion.Commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                connexion.Commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                connexion.Commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                // In reserveQteDisponible mode, only prices, costs, supplier, units, container,
                // pallet and expiry are written. The WHERE is on idproduit, so every stock row of
                // the product gets these values, not just s.id. Numero, dates, lot, quantity and
                // the flags are left unchanged.
                if (cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                {
                    connexion.Commande.CommandText = "UPDATE `stock` SET `PrixDetail` = @prixDetail, " +
                                                     "`Fournisseur` = @fournisseur, `PrixTransport` = @prixTransport, " +
                                                     "`CoutAchat` = @coutAchat, dernier_cout = @dernierCout, nbre_unite = @nbre, contenant_total = @contenant, boite_par_palette = @boiteParPalette, date_expiration = @dateExpiration WHERE idproduit = @idProduit;";
                }
                else
                {
                    // Full update keyed on id. EstPromotion and UrlHandle are not part of it, so
                    // they are only written when the row is inserted.
                    connexion.Commande.CommandText = "UPDATE `stock` SET  `IdProduit` = @idProduit, " +
                            "`Numero` = @numero, `DateDebut` = @dateDebut, `DateReception` = @dateReception," +
                            "`LotTeinture` = @lotTeinture,`Etiquette` = @etiquette, `PrixDetail` = @prixDetail, " +
                            "`QuantiteDebut` = @quantiteDebut,`BonCommande` = @bonCommande, `Fournisseur` = @fournisseur, " +
                            "`PrixTransport` = @prixTransport, `CoutAchat` = @coutAchat, idsuccursale = @idSucc, dernier_cout = @dernierCout, nbre_unite = @nbre, contenant_total = @contenant, en_ligne = @enLigne, geler_prix = @gelerPrix, vend_en_lot = @enLot, prix_liquidation = @prixLiquidation, boite_par_palette = @boiteParPalette, date_expiration = @dateExpiration WHERE id = @id;";
                }
                // Runs the chosen UPDATE, then closes the shared connexion.
                connexion.ExecuteNonQuery();
                connexion.Fermer();
            }

            // This is a separate test, not an else. st is not changed in the update branch, so
            // exactly one branch runs.
            if (st == null)
            {
                //Insert
                connexion.ViderParametres();
                connexion.Commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                connexion.Commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                connexion.Commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                connexion.Commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                connexion.Commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                connexion.Commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                connexion.Commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                connexion.Commande.Parameters.Add("@quantiteDebut", MySqlDbType.Decimal).Value = s.quantiteDebut;
                connexion.Commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                connexion.Commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                connexion.Commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                connexion.Commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                connexion.Commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                connexion.Commande.Parameters.Add("@nbre", MySqlDbType.Float).Value = s.NbreUnite;
                connexion.Commande.Parameters.Add("@contenant", MySqlDbType.Float).Value = s.ContenantTotal;
                connexion.Commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                connexion.Commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                connexion.Commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                connexion.Commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                connexion.Commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                connexion.Commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                connexion.Commande.Parameters.Add("@estPromotion", MySqlDbType.Int16).Value = Convert.ToInt16(s.EstPromotion);
                connexion.Commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;
                // Positional INSERT with no column list, so the value order must match the column
                // order of the stock table. The leading null leaves the id to the database. Note
                // that @prixDetail comes before @quantiteDebut here.
                connexion.Commande.CommandText = "INSERT INTO stock VALUES(null,@idProduit,@numero,@dateDebut," +
                                                 "@dateReception,@lotTeinture,@etiquette,@prixDetail," +
                                                 "@quantiteDebut,@bonCommande,@fournisseur,@prixTransport,@coutAchat,@idSucc, @dernierCout, @nbre, @contenant, @enLigne, @gelerPrix, @enLot, @prixLiquidation, @boiteParPalette,@dateExpiration,@estPromotion,@url_handle);";
                connexion.ExecuteNonQuery();
                // LastInsertedId is read before Fermer, while the command still holds the insert
                // result.
                s.id = Convert.ToInt32(connexion.Commande.LastInsertedId);
                connexion.Fermer();
            }
        }

        /// <summary>
        /// Adds a signed change to the quantity of one location/stock pair; it does not set an
        /// absolute value. For example, an on-hand quantity of 5 with quantiteEnMain = -2 becomes
        /// 3. A zero change or a zero stock id does nothing, including the online inventory
        /// refresh.
        /// </summary>
        public static void ModifierQuantite(int idStock, int idLoc, int IdSucc, decimal quantiteEnMain)
        {
            if (quantiteEnMain != 0 && idStock != 0)
            {
                //--------------------------------Si idLoc = 0 on retourne la première localisation de stockage de la succ---------
                if (idLoc == 0)
                {
                    // idLoc = 0 is replaced by the location that GetIdLocalisationRetour returns
                    // for the branch.
                    idLoc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(IdSucc);
                }
                LocalisationStock loc = null;
                //Vérifie si la localisation/stock est existant
                loc = LocalisationStock.GetLocalisationStockParLocalisationetStock(idLoc, idStock);
                // A missing pair is first created with quantity 0. Without that row the relative
                // UPDATE below would match nothing, and the change would be lost.
                if (loc is null)
                {
                    loc = new LocalisationStock();
                    loc.idLocalisation = idLoc;
                    loc.idStock = idStock;
                    loc.quantite = 0;
                    LocalisationStock.Enregistrer(loc, IdSucc);
                }
                // Uses its own Connexion(true) rather than the shared connexion, and opens and
                // closes it around the single UPDATE. UpdateInventaireEnLigne runs only after that
                // connection is closed.
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.CommandText =
                        "UPDATE localisationstock SET localisationstock.Quantite = localisationstock.Quantite + @Qte where IdLocalisation=@id and idStock=@idStock  ";
                    // The decimal change is bound as Double here, while ModifierQuantite2 binds it
                    // as Decimal.
                    commande.Parameters.Add("@Qte", MySqlDbType.Double).Value = quantiteEnMain;
                    commande.Parameters.Add("@Id", MySqlDbType.Int32).Value = idLoc;
                    commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();//Il faut runner le clear pour éviter l'erreur de duplicate variable name
                }
                //==============================Modifier aussi l'inventaire en ligne========
                UpdateInventaireEnLigne(IdSucc, idStock);
            }
        }

        //CommandeMySql en paramètre pour Solvaria
        public static void ModifierQuantite2(MySqlCommand commande, int idStock, int idLoc, int IdSucc, decimal quantiteEnMain, string database = null, string address = null)
        {
            // Same steps as ModifierQuantite, but every statement runs on the caller's command, so
            // that command's connection must already be open; nothing here opens or closes it.
            // idLoc is used as given, with no fallback when it is 0. database and address are only
            // passed on to Insert and UpdateInventaireEnLigne.
            GetDatabase2 db = new GetDatabase2();
            if (quantiteEnMain != 0 && idStock != 0)
            {
                // The existence lookup runs through the same command the UPDATE below reuses.
                LocalisationStock loc = db.GetLocalisationStock.GetLocalisationStockParLocalisationetStock(commande, idLoc, idStock);
                if (loc is null)
                {
                    loc = new LocalisationStock();
                    loc.idLocalisation = idLoc;
                    loc.idStock = idStock;
                    loc.quantite = 0;
                    // Inserts the missing pair with quantity 0 so the relative UPDATE has a row to
                    // add to.
                    loc.Insert(commande, IdSucc, database, address);
                }
                // Parameters are added only after the lookup and insert have used the command.
                commande.Parameters.Add("@Qte", MySqlDbType.Decimal).Value = quantiteEnMain;
                commande.Parameters.Add("@Id", MySqlDbType.Int32).Value = idLoc;
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                commande.CommandText =
                    "UPDATE localisationstock SET localisationstock.Quantite = localisationstock.Quantite + @Qte where IdLocalisation=@id and idStock=@idStock;";
                // After the UPDATE runs, the parameters are cleared so the same command can be
                // handed on to UpdateInventaireEnLigne.
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                //==============================Modifier aussi l'inventaire en ligne========
                Methodes.UpdateInventaireEnLigne(IdSucc, idStock, null, database, address, commande);
            }
        }

        /// <summary>
        /// Fills the grid with one colored summary row per branch, followed by an indented row for
        /// each location holding a non-zero quantity. Returns {total on hand, total available} over
        /// the branches shown. An idSucc of zero or less shows all branches; a positive value shows
        /// only that one. For example, two branches with on-hand 4 and 6 and available 3 and 5
        /// return {10, 8}.
        /// </summary>
        public static decimal[] AfficherInventaire(DataGridView dgvInventaire, int IdStock, int idSucc)
        {
            // The grid is cleared first, so even the early return below leaves it empty.
            dgvInventaire.Rows.Clear();
            //Si pas de stock alors on retourne 0
            if (IdStock == 0) return new decimal[2];

            // All location rows for the stock are loaded once, then filtered per branch in the
            // inner loop.
            List<LocalisationStock> lstlocStock = Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetListeLocParIdStock(IdStock);
            int nouvelleLigne;
            decimal[] arrEnMainReserve = new decimal[2];
            foreach (Succursale succ in Singleton.GetInstance.LstSuccursales)
            {
                // Branches are matched on their numero, not on their position in the list.
                if (idSucc > 0 && idSucc != succ.numero) continue;
                // The summary figures (on hand, reserved, on order, available) come from one
                // inventory lookup per branch.
                GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(IdStock, succ.numero);
                nouvelleLigne = dgvInventaire.Rows.Add();
                // Summary rows use the textbox color, which sets them apart from the location rows
                // below.
                dgvInventaire.Rows[nouvelleLigne].DefaultCellStyle.BackColor = Util.GetCouleurTextbox;
                dgvInventaire.Rows[nouvelleLigne].Cells[0].Value = succ.nom;
                dgvInventaire.Rows[nouvelleLigne].Cells[1].Value = Methodes.DecimalToString(inv.enmain);
                // Index 0 totals on-hand quantities; index 1, further down, totals available
                // quantities. Reserved quantities are shown but not summed.
                arrEnMainReserve[0] = arrEnMainReserve[0] + inv.enmain;
                dgvInventaire.Rows[nouvelleLigne].Cells[2].Value = Methodes.DecimalToString(inv.reserve);
                // The minimum column needs the product id, so it is resolved from the stock id on
                // every branch. Only element 0 of the GetMinimumSuccursale result is shown.
                dgvInventaire.Rows[nouvelleLigne].Cells[3].Value = Methodes.DecimalToString(Convert.ToDecimal(Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetMinimumSuccursale(Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(IdStock), succ.numero)[0]));
                dgvInventaire.Rows[nouvelleLigne].Cells[4].Value = Methodes.DecimalToString(inv.encommande);
                dgvInventaire.Rows[nouvelleLigne].Cells[5].Value = Methodes.DecimalToString(inv.disponible);
                //Ajout pour faire la somme des disponibles
                arrEnMainReserve[1] = arrEnMainReserve[1] + inv.disponible;

                // Columns 1 to 5 are right-aligned so the numbers line up.
                dgvInventaire.Rows[nouvelleLigne].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvInventaire.Rows[nouvelleLigne].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvInventaire.Rows[nouvelleLigne].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvInventaire.Rows[nouvelleLigne].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvInventaire.Rows[nouvelleLigne].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                foreach (var locStock in lstlocStock)
                {
                    // Only locations of the current branch with a non-zero quantity get a row, and
                    // it is placed right under that branch's summary row.
                    if (locStock.idSuccursale == succ.numero && locStock.quantite != 0)
                    {
                        nouvelleLigne = dgvInventaire.Rows.Add();
                        // Each location row needs the location's type and names, so the location
                        // is fetched once per row.
                        RENSATIX.Entites.Localisation loc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(locStock.idLocalisation);
                        dgvInventaire.Rows[nouvelleLigne].DefaultCellStyle.BackColor = Control.DefaultBackColor;
                        // The English name is used only for on-order, in-transfer and
                        // manufacturing locations when the interface is in English. All other
                        // locations always show Nom. The five leading spaces indent the row under
                        // its branch.
                        if (
                            (loc.TypeDeLocalisation == Localisation.Type.enCommande ||
                             loc.TypeDeLocalisation == Localisation.Type.enTransfert ||
                             loc.TypeDeLocalisation == Localisation.Type.enfabrication) && Langue.IsAnglais())
                            dgvInventaire.Rows[nouvelleLigne].Cells[0].Value = "     " + loc.Anglais;
                        else
                            dgvInventaire.Rows[nouvelleLigne].Cells[0].Value = "     " + loc.Nom;
                        // Location rows show only a quantity, in column 1.
                        dgvInventaire.Rows[nouvelleLigne].Cells[1].Value = Methodes.DecimalToString(locStock.quantite);
                        // Columns 4 and 5 are set to empty text; columns 2 and 3 are left unset.
                        dgvInventaire.Rows[nouvelleLigne].Cells[4].Value = "";
                        dgvInventaire.Rows[nouvelleLigne].Cells[5].Value = "";

                        dgvInventaire.Rows[nouvelleLigne].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[nouvelleLigne].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[nouvelleLigne].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[nouvelleLigne].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[nouvelleLigne].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }
            }
            // Clears the selection so that no row appears selected after filling.
            dgvInventaire.ClearSelection();
            return arrEnMainReserve;
        }

        //commande en paramètre pour SolvaRia
        public static decimal[] AfficherInventaire(MySqlCommand commande, DataGridView dgvInventaire, int IdStock, int idSucc)
        {
            // Same layout and return value as the overload above, but every lookup goes through
            // GetDatabase2 using the caller's command.
            dgvInventaire.Rows.Clear();
            //Si pas de stock alors on retourne 0
            if (IdStock == 0) return new decimal[2];
            // As above, all location rows for the stock are loaded once, before the branch loop.
            List<LocalisationStock> lstlocStock = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetListeLocParIdStock(commande, IdStock);
            int nouvelleLigne;
            decimal[] arrEnMainReserve = new decimal[2];
            foreach (Succursale succ in Singleton.GetInstance.LstSuccursales)
            {
                if (idSucc > 0 && idSucc != succ.numero) continue;
                // Unlike the other overload, this call passes an extra false argument.
                GetDatabase.StructInventaire inv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, IdStock, succ.numero, false);
                nouvelleLigne = dgvInventaire.Rows.Add();
                dgvInventaire.Rows[nouvelleLigne].DefaultCellStyle.BackColor = Util.GetCouleurTextbox;
                dgvInventaire.Rows[nouvelleLigne].Cells[0].Value = succ.nom;
                dgvInventaire.Rows[nouvelleLigne].Cells[1].Value = Methodes.DecimalToString(inv.enmain);
                arrEnMainReserve[0] = arrEnMainReserve[0] + inv.enmain;
                dgvInventaire.Rows[nouvelleLigne].Cells[2].Value = Methodes.DecimalToString(inv.reserve);
                // Minimum per branch, resolved through the caller's command: product id from the
                // stock id, then element 0 of the result.
                dgvInventaire.Rows[nouvelleLigne].Cells[3].Value = Methodes.DecimalToString(Convert.ToDecimal(Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetMinimumSuccursale(commande, Singleton.GetInstance.GetDatabase2.GetProduit.GetIdProduitParIdStock(commande, IdStock), succ.numero)[0]));
                dgvInventaire.Rows[nouvelleLigne].Cells[4].Value = Methodes.DecimalToString(inv.encommande);
                dgvInventaire.Rows[nouvelleLigne].Cells[5].Value = Methodes.DecimalToString(inv.disponible);
                //Ajout pour faire la somme des disponibles
                arrEnMainReserve[1] = arrEnMainReserve[1] + inv.disponible;

                dgvInventaire.Rows[nouvelleLigne].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvInventaire.Rows[nouvelleLigne].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvInventaire.Rows[nouvelleLigne].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvInventaire.Rows[nouvelleLigne].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvInventaire.Rows[nouvelleLigne].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                foreach (var locStock in lstlocStock)
                {
                    if (locStock.idSuccursale == succ.numero && locStock.quantite != 0)
                    {
                        nouvelleLigne = dgvInventaire.Rows.Add();
                        // Location details are read through the caller's command as well.
                        RENSATIX.Entites.Localisation loc = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, locStock.idLocalisation);
                        dgvInventaire.Rows[nouvelleLigne].DefaultCellStyle.BackColor = Control.DefaultBackColor;
                        if (
                            (loc.TypeDeLocalisation == Localisation.Type.enCommande ||
                             loc.TypeDeLocalisation == Localisation.Type.enTransfert ||
                             loc.TypeDeLocalisation == Localisation.Type.enfabrication) && Langue.IsAnglais())
                            dgvInventaire.Rows[nouvelleLigne].Cells[0].Value = "     " + loc.Anglais;
                        else
                            dgvInventaire.Rows[nouvelleLigne].Cells[0].Value = "     " + loc.Nom;
                        // Only column 1 holds a value; columns 4 and 5 are set to empty text.
                        dgvInventaire.Rows[nouvelleLigne].Cells[1].Value = Methodes.DecimalToString(locStock.quantite);
                        dgvInventaire.Rows[nouvelleLigne].Cells[4].Value = "";
                        dgvInventaire.Rows[nouvelleLigne].Cells[5].Value = "";

                        dgvInventaire.Rows[nouvelleLigne].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[nouvelleLigne].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[nouvelleLigne].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[nouvelleLigne].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgvInventaire.Rows[nouvelleLigne].Cells[5].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }
                }
            }
            // Clears the selection after filling, then returns {on hand, available}.
            dgvInventaire.ClearSelection();
            return arrEnMainReserve;
        }
    }
}
