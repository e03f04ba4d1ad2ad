/*
 * Represents one purchase-order line as stored in detail_commande and drives what happens when
 * such a line is ordered or edited. Most persistence methods come in two forms: one opens its own
 * Connexion, and the other (suffix 2, or taking a MySqlCommand) runs on a command whose connection
 * the caller already opened, so several writes share one connection. CommanderDetail converts the
 * entered cost and quantity, finds or creates the stock and the line, saves it, keeps CRM
 * follow-up notes in step and logs an inventory movement. Its returned note and ref originals
 * (quantity, date, status) are the inputs of CommanderDetailPartie2, which manages the line's
 * reminder, and CommanderDetailPartie3, which pushes the line onto the linked sales lines,
 * reservations and notifications. The Get…Affichage methods turn the stored base-currency,
 * stock-unit values back into what the purchase-order form (frmBonDeCommande) shows.
 */
#pragma warning disable CS8631
#pragma warning disable CS8632
#pragma warning disable CS8600
#pragma warning disable CS8602
#pragma warning disable CS8604
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RENSATIX.BO;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.CRM;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Mutable line object. Only the members bound as parameters in Enregistrer reach
    /// detail_commande, and the readers below fill that same set plus IdExterneFournisseur. No
    /// method in this class assigns the remaining fields (descriptions, codes, dimensions, mobile
    /// strings, vendor and reception ids), so a line loaded here leaves them at their defaults.
    /// </summary>
    public class DetailCommande
    {
#nullable enable
        /// <summary>
        /// Stays 0 on a line not yet inserted. CommanderDetail uses a value above 0 to choose
        /// UPDATE over INSERT, and AttribuerIdApresCreation2 fills it after an insert.
        /// </summary>
        public int idLigneCommande { get; set; } // Cle primaire
        /// <summary>
        /// Used in the UPDATE's WHERE clause together with idLigneCommande, and also written in its
        /// SET list with the same value. An UPDATE therefore matches nothing if idCommande no
        /// longer equals the order stored for that line.
        /// </summary>
        public int idCommande { get; set; }
        public int idSuccursale { get; set; }
        /// <summary>
        /// Stock row the ordered goods go to. CommanderDetail leaves it at 0 for a reserveChezFourn
        /// line on the stock-generating branch. Both save methods pass it with idSuccursale to
        /// Methodes.UpdateInventaireEnLigne after writing.
        /// </summary>
        public int idStock { get; set; }
        public int idProduit { get; set; }
        /// <summary>
        /// Quantity in the product's stock unit. For metrecarre and pmp lines, CommanderDetail
        /// converts the entered quantity before storing it here and keeps the entered figure in
        /// QuantiteMC.
        /// </summary>
        public decimal qteCommande { get; set; }
        /// <summary>
        /// Quantity received so far, in the same unit as qteCommande. CommanderDetail sets it to 0
        /// only when it builds a new line, and CommanderDetailPartie3 compares it with qteCommande
        /// to size reservations.
        /// </summary>
        public decimal qteRecu { get; set; }
        /// <summary>
        /// Unit cost in base currency per stock unit, stored as DOUBLE. In foreign-currency mode
        /// CommanderDetail divides the entered cost by the exchange rate, and also by 10.764 for
        /// metrecarre lines, before storing it here; the entered amount survives in
        /// CoutDeviseEtrangere.
        /// </summary>
        public double cout { get; set; }
        /// <summary>
        /// Read back with GetString at ordinal 8, which does not accept NULL, so both save methods
        /// replace a null label with an empty string before writing.
        /// </summary>
        public string etiquette { get; set; }
        public double fraisTransport { get; set; }
        /// <summary>
        /// New lines get DateTime(1, 1, 1) here, the value used throughout for no date.
        /// </summary>
        public DateTime dateReception { get; set; }
        /// <summary>
        /// Expected delivery date, or DateTime(1, 1, 1) when none was given. CommanderDetailPartie2
        /// treats that value like null and creates no reminder for it.
        /// </summary>
        public DateTime dateLivraisonPrevue { get; set; }
        /// <summary>
        /// A value of 0 ties the line to no single sales line. CommanderDetail clears it after
        /// copying product and stock onto a transaction's lines by description, and
        /// CommanderDetailPartie3 branches on whether it is above 0.
        /// </summary>
        public int SequenceBv { get; set; } // fait reference au no de ligne de la table detail associe a une transaction
        public int idUMesure { get; set; }
        /// <summary>
        /// Persisted as 0 or 1 in an Int16 column and read back with Convert.ToBoolean. When an
        /// edit raises the ordered quantity, CommanderDetail sets it back to false.
        /// </summary>
        public bool ReceptionFinale { get; set; }
        /// <summary>
        /// CommanderDetail adjusts it by adding the previous qteCommande and subtracting the new
        /// one. CommanderDetailPartie3 sets it to 0 when the user accepts the ordered quantity as
        /// the sales quantity.
        /// </summary>
        public decimal ACommander { get; set; } // Montant qui est encore a commander
        /// <summary>
        /// Stored by its integer position in the est_backorder column. Despite the column name,
        /// that column holds all four Type values.
        /// </summary>
        public Type TypeDeCommande { get; set; }
        /// <summary>
        /// Set from the product category: true exactly when the category's AucuneIncidenceEnInv is
        /// serviceCommandee.
        /// </summary>
        public bool Service { get; set; }
        public double PrixDetail { get; set; }
        /// <summary>
        /// Delivery-mode id stored in mode_livraison; CommanderDetail writes 0 when no mode is
        /// given. Unlike most members it is a field, not a property.
        /// </summary>
        public int ModeLivraison;
        /// <summary>
        /// Every save path turns a zero value into null, so the column holds NULL rather than 0.
        /// When the product has no positive surcharge of its own, CommanderDetail takes the
        /// supplier and category surcharge instead.
        /// </summary>
        public decimal? SurchargeAchat { get; set; } = null;
        /// <summary>
        /// Entered cost before the exchange-rate division, kept only for foreign-currency lines.
        /// Zero is saved as NULL. GetCoutAffichage returns it, or 0, in foreign-currency mode.
        /// </summary>
        public decimal? CoutDeviseEtrangere { get; set; } = null; // Nullable
        /// <summary>
        /// Quantity as entered before the metrecarre or pmp conversion; zero is saved as NULL.
        /// GetQuantiteCommandeAffichage shows it instead of qteCommande for those conversions.
        /// </summary>
        public decimal? QuantiteMC { get; set; } = null; // Nullable
        /// <summary>
        /// Chooses the conversion path in every display getter. Enregistrer writes it only in the
        /// INSERT; for an existing row, UpdateConversionMetreCarre is what changes it.
        /// </summary>
        public Produit.TypeConversion ConversionMetreCarre { get; set; }
        /// <summary>
        /// Column 24 of detail_commande. The INSERT always writes NULL there, so it only gets a
        /// value through UpdateIdExterneFournisseur.
        /// </summary>
        public int? IdExterneFournisseur { get; set; }
        /// <summary>
        /// Read by column name rather than ordinal, and written as DBNull when null.
        /// CommanderDetail fills it from the caller's description only for serviceCommandee
        /// categories and only when that text is non-empty.
        /// </summary>
        public string? Description { get; set; }
        public string CommentaireRappel;
        public string Produit;
        /// <summary>
        /// Mode de livraison determiné par des tags dans le CSV fournisseur.
        /// Valeur AUTOLIVR : listBox LIV;
        /// Valeur PICKUP : listBox RAMASSAGE;
        /// Valeur PUROLATOR : listBox PUROLATOR;
        /// </summary>
        public string ModeLivraisonStr { get; set; }
        public string UniteMesureFr { get; set; }
        public string UniteMesureAn { get; set; }
        public string? UniteMesureDistributeur { get; set; }
        public string? UniteMesurePhysique { get; set; }
#nullable disable
        public string CodeFournisseur;
        public string Instruction;
        public DetailCommande.TypeLigne TypeDeLigne; // utiliser lors de l'ajout temporaire d'un produit, les enregistrements dans la table detail_commande_vehicule seraient effacé si - non utiliser - la suppresion d'un produit
        public string DescriptionTransaction;
        public string DescriptionProduitAn;
        public string DescriptionProduitFr;
        public string NoCommande;

        public string Localisation;
        public string CUP;
        /// <summary>
        /// Libelle qui apparait pour produit différence
        /// </summary>
        public string LigneBV;
        public string ProcedesAFabriquer;
        public decimal Quantite;
        public decimal qteReelleDuMarchand;
        /// <summary>
        /// Largeur, Epaisseur and Couvrance are the dimensions passed to Methodes.ConvertirPrix and
        /// ConvertirQte for the pmp display conversions. No reader in this class loads them, so
        /// they are 0 on a line loaded here unless the caller sets them.
        /// </summary>
        public decimal Largeur;
        public decimal Epaisseur;
        public decimal Couvrance;
        public decimal QteParCarton;
        public decimal Poid;
        /// <summary>
        /// Mesure de poid ex: kg ou lb. dépendemment de la calculatrice
        /// </summary>
        public Produit.MesurePoid MesurePoid;
        public int Reference;
        public int IdCategorie;

        /// <summary>
        /// INDEX DU STOCK SUR LA TERMINAL PORTABLE
        /// </summary>
        public int NumeroStock;
        public string CodeProduitStock { get; set; }
        public string? DescriptionProduit { get; set; }
        public int IdReceptionLoc;
        /// <summary>
        /// Representant l'identifiant de la succursale de destination sur le bon de vente
        /// </summary>
        public int IdSuccursaleReception;
        public int IdVendeur;
        public int IdUsagerCommande;
        /// <summary>
        /// Not loaded or saved by this class; the enum it uses is nested in DemandeModification
        /// below.
        /// </summary>
        public DemandeModification.StatutDemande StatutDemande;

        /// <summary>
        /// Returns the unit cost shown on the purchase-order form. In foreign-currency mode with a
        /// positive rate, it takes the stored CoutDeviseEtrangere as is (0 when null) instead of
        /// converting cout; the rate only gates that switch. For pmp lines the chosen value is then
        /// converted from the line's unit to a per-pmp price with two decimals, and an unsuccessful
        /// conversion leaves it unchanged. Example: cout 100.0 in foreign mode with
        /// CoutDeviseEtrangere 130.00 gives 130.00 before any pmp step.
        /// </summary>
        public decimal GetCoutAffichage(decimal? exchRate, frmBonDeCommande.DeviseSelectionner deviseSelectionner)
        {
            var toReturn = Convert.ToDecimal(cout);

            // A null or non-positive rate keeps the base-currency cost even when the foreign
            // currency is selected.
            if (exchRate != null && exchRate > 0 && deviseSelectionner == frmBonDeCommande.DeviseSelectionner.deviseEtrangere)
                toReturn = CoutDeviseEtrangere != null ? CoutDeviseEtrangere.Value : 0;

            // Applies to whichever amount was picked above, so a foreign-currency cost goes
            // through the pmp conversion too.
            if (ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
            {
                // Converts from the measure type of the line's unit, looked up by idUMesure in the
                // singleton list, to pmp. It rounds to two decimals and uses the line's Epaisseur,
                // Largeur and Couvrance.
                var (success, conversion) = Methodes.ConvertirPrix(
                                                                null,
                                                                toReturn,
                                                                Singleton.GetInstance.LstMesures.Find(m => m.Id == idUMesure).TypeMesure,
                                                                Mesure.TypeUniteMesure.pmp,
                                                                2,
                                                                Epaisseur,
                                                                Largeur,
                                                                Couvrance);
                // An unsuccessful conversion is silent, and the cost is then shown in the line's
                // own unit.
                if (success)
                    toReturn = conversion;
            }

            return toReturn;
        }

        public decimal GetFraisTransportAffichage(decimal? exchRate, frmBonDeCommande.DeviseSelectionner deviseSelectionner)
        {
            var toReturn = Convert.ToDecimal(fraisTransport);

            if (exchRate != null && exchRate > 0 && deviseSelectionner == frmBonDeCommande.DeviseSelectionner.deviseEtrangere)
            {
                toReturn = Math.Round(toReturn * exchRate.Value, 2, MidpointRounding.AwayFromZero);
                // The 10.764 step only happens in foreign-currency mode; a metrecarre line in base
                // currency shows the stored freight.
                if (ConversionMetreCarre == Entites.Produit.TypeConversion.metrecarre)
                    toReturn = Math.Round(toReturn * (decimal)10.764, 2, MidpointRounding.AwayFromZero);
            }

            else if (ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
            {
                var mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == idUMesure);
                // Unlike GetCoutAffichage, a unit id missing from the measure list skips the
                // conversion and returns the base freight.
                if (mesure != null)
                {
                    var (success, result) = Methodes.ConvertirPrix(
                                                                    null,
                                                                    toReturn,
                                                                    mesure.TypeMesure,
                                                                    Mesure.TypeUniteMesure.pmp,
                                                                    2,
                                                                    Epaisseur,
                                                                    Largeur,
                                                                    Couvrance);
                    if (success)
                        toReturn = result;
                }

            }

            return toReturn;
        }

        /// <summary>
        /// Returns the quantity in the unit the user typed. A metrecarre line shows QuantiteMC only
        /// in foreign-currency mode, while a pmp line always does. Example: 10 entered on a
        /// metrecarre line is stored as qteCommande 107.64 with QuantiteMC 10, so foreign mode
        /// shows 10 and base mode shows 107.64.
        /// </summary>
        public decimal GetQuantiteCommandeAffichage(frmBonDeCommande.DeviseSelectionner deviseSelectionner)
        {
            if (ConversionMetreCarre == Entites.Produit.TypeConversion.metrecarre && deviseSelectionner == frmBonDeCommande.DeviseSelectionner.deviseEtrangere)
            {
                // A null QuantiteMC shows as 0, not as the stored quantity.
                return QuantiteMC != null ? QuantiteMC.Value : 0;
            }
            else if (ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
            {
                return QuantiteMC != null ? QuantiteMC.Value : 0;
            }

            return qteCommande;
        }

        /// <summary>
        /// Converts the received quantity back to the entered unit. Receipts have no stored
        /// counterpart to QuantiteMC, so metrecarre lines in foreign mode divide by 10.764 to four
        /// decimals (107.64 gives 10.0000), and pmp lines go through Methodes.ConvertirQte.
        /// </summary>
        public decimal GetQuantiteRecuAffichage(frmBonDeCommande.DeviseSelectionner deviseSelectionner)
        {
            if (ConversionMetreCarre == Entites.Produit.TypeConversion.metrecarre && deviseSelectionner == frmBonDeCommande.DeviseSelectionner.deviseEtrangere)
                return Math.Round(qteRecu / (decimal)10.764, 4, MidpointRounding.AwayFromZero);
            else if (ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
            {
                var mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == idUMesure);
                if (mesure != null)
                {
                    var (success, result) = Methodes.ConvertirQte(
                                                                null,
                                                                qteRecu,
                                                                mesure.TypeMesure,
                                                                Mesure.TypeUniteMesure.pmp,
                                                                2,
                                                                Epaisseur,
                                                                Largeur,
                                                                Couvrance);
                    if (success)
                        return result;
                }

                // A pmp line without a matching unit, or whose conversion failed, shows the stored
                // received quantity.
                return qteRecu;
            }

            return qteRecu;
        }

        public string QteRecuMobile { get; set; }
        public string QteCommandeMobile { get; set; }
        public string CouleurMobile { get; set; }

        public DetailCommande()
        {
        }

        /// <summary>
        /// Inserts the line (update false) or updates it (update true) on its own Connexion, then
        /// calls Methodes.UpdateInventaireEnLigne for the line's branch and stock with the same
        /// database and address. The INSERT is positional and must follow the column order the
        /// readers use: null for the generated id, the 23 bound values, null for column 24
        /// (id_externe_fournisseur), and the description last. The UPDATE changes neither
        /// conversion_metre_carre nor id_externe_fournisseur.
        /// </summary>
        public void Enregistrer(bool update, string? database = null, string? address = null)
        {
            // The three nullable amounts are normalized from zero to null, so the row holds NULL
            // and a later read leaves the property null instead of 0. Example: SurchargeAchat 0m
            // is saved as NULL and reloaded as null. The normalization also changes this instance.
            if (SurchargeAchat != null && SurchargeAchat == 0)
                SurchargeAchat = null;

            if (CoutDeviseEtrangere != null && CoutDeviseEtrangere == 0)
                CoutDeviseEtrangere = null;            

            if (QuantiteMC != null && QuantiteMC == 0)
                QuantiteMC = null;

            // The readers call GetString on this column without a null check, so a null label is
            // stored as an empty string.
            if (etiquette is null)
                etiquette = string.Empty;

            bool a = update;
            using (Connexion cnn = new Connexion(database, address, true))
            {
                // Both SQL texts below share one parameter set. @idLigneCommande is referenced
                // only by the UPDATE and @conv only by the INSERT.
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
                commande.Parameters.Add("@idCommande", MySqlDbType.Int32).Value = idCommande;
                commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@qteCommande", MySqlDbType.Decimal).Value = qteCommande;
                commande.Parameters.Add("@qteRecu", MySqlDbType.Decimal).Value = qteRecu;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = cout;
                commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = etiquette;
                commande.Parameters.Add("@fraisTransport", MySqlDbType.Double).Value = fraisTransport;
                commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = dateReception;
                commande.Parameters.Add("@dateLivraisonPrevue", MySqlDbType.DateTime).Value = dateLivraisonPrevue;
                commande.Parameters.Add("@idUMesure", MySqlDbType.Int32).Value = idUMesure;
                commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = SequenceBv;
                // Booleans go to Int16 columns as 0 or 1, matching the
                // Convert.ToBoolean(GetInt16(...)) reads.
                commande.Parameters.Add("@receptionFinale", MySqlDbType.Int16).Value = Convert.ToInt16(ReceptionFinale);
                commande.Parameters.Add("@acomm", MySqlDbType.Decimal).Value = ACommander;
                // The Type enum is stored by position (commande 0, backorder 1, avisera 2,
                // reserveChezFourn 3), so reordering its members changes the meaning of rows
                // already saved.
                commande.Parameters.Add("@estbo", MySqlDbType.Int16).Value = (int)TypeDeCommande;
                commande.Parameters.Add("@service", MySqlDbType.Int16).Value = Convert.ToInt16(Service);
                commande.Parameters.Add("@prix", MySqlDbType.Double).Value = PrixDetail;
                commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = ModeLivraison;
                commande.Parameters.Add("@surcharge", MySqlDbType.Decimal).Value = SurchargeAchat;
                commande.Parameters.Add("@coutDevEtrangere", MySqlDbType.Decimal).Value = CoutDeviseEtrangere;
                commande.Parameters.Add("@qteMC", MySqlDbType.Decimal).Value = QuantiteMC;
                commande.Parameters.Add("@conv", MySqlDbType.Int16).Value = Convert.ToInt16(ConversionMetreCarre);
                // Description is the only value here mapped explicitly to DBNull when null.
                commande.Parameters.Add("@description", MySqlDbType.MediumText).Value = (object)Description ?? DBNull.Value;

                if (a)
                {
                    // The WHERE needs both ids; the SET list rewrites IdCommande with the same
                    // value the WHERE filters on.
                    commande.CommandText = "UPDATE detail_commande SET IdCommande=@idCommande, IdSuccursale=@idSuccursale, IdStock=@idStock,IdProduit=@idProduit, QteCommande=@qteCommande, QteRecu=@qteRecu, Cout=@cout, Etiquette=@etiquette, FraisTransport=@fraisTransport, DateReception=@dateReception, DateLivraisonPrevue=@dateLivraisonPrevue, idumesure = @idUMesure, sequence_bv = @ligne, receptionFinale = @receptionFinale, acommander = @acomm, est_backorder = @estbo, service = @service, prix_detail = @prix, mode_livraison = @mode, surcharge_achat = @surcharge, cout_devise_etrangere = @coutDevEtrangere, quantite_mc = @qteMC, description = @description WHERE IdLigneCommande=@idLigneCommande AND IdCommande = @idCommande;";
                }
                else
                {
                    // The first null lets the table generate the id, which
                    // AttribuerIdApresCreation or AttribuerIdApresCreation2 then reads back. The
                    // second null fills column 24, which the readers map to IdExterneFournisseur.
                    commande.CommandText = "INSERT INTO detail_commande VALUES (null, @idCommande, @idSuccursale, @idStock,@idProduit, @qteCommande, @qteRecu, @cout, @etiquette, @fraisTransport, @dateReception, @dateLivraisonPrevue, @idUMesure, @ligne, @receptionFinale, @acomm, @estbo, @service, @prix, @mode, @surcharge, @coutDevEtrangere, @qteMC, @conv, null, @description);";
                }
                // The connection is opened and closed around this single statement, so this
                // variant does not take part in a caller's connection; Enregistrer2 is the one
                // used inside multi-step operations.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }

            // Called outside the using block, passing the same database and address the save used.
            Methodes.UpdateInventaireEnLigne(idSuccursale, idStock, null, database, address);
        }

        /// <summary>
        /// Same save as Enregistrer, on a command whose connection the caller has already opened.
        /// It neither opens nor closes that connection, and it passes the command to
        /// Methodes.UpdateInventaireEnLigne so the inventory refresh runs on the same connection.
        /// Parameters are cleared after execution so the next method that adds the same names to
        /// this shared command starts from an empty collection.
        /// </summary>
        public void Enregistrer2(MySqlCommand commande, bool update, string? database = null, string? address = null)
        {
            if (SurchargeAchat != null && SurchargeAchat == 0)
                SurchargeAchat = null;

            if (CoutDeviseEtrangere != null && CoutDeviseEtrangere == 0)
                CoutDeviseEtrangere = null;

            if (QuantiteMC != null && QuantiteMC == 0)
                QuantiteMC = null;

            if (etiquette is null)
                etiquette = string.Empty;

            bool a = update;
            // Same parameter names as Enregistrer; they must be free on the shared command, which
            // is why every method that uses it clears its parameters when done.
            commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
            commande.Parameters.Add("@idCommande", MySqlDbType.Int32).Value = idCommande;
            commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
            commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
            commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@qteCommande", MySqlDbType.Decimal).Value = qteCommande;
            commande.Parameters.Add("@qteRecu", MySqlDbType.Decimal).Value = qteRecu;
            commande.Parameters.Add("@cout", MySqlDbType.Double).Value = cout;
            commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = etiquette;
            commande.Parameters.Add("@fraisTransport", MySqlDbType.Double).Value = fraisTransport;
            commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = dateReception;
            commande.Parameters.Add("@dateLivraisonPrevue", MySqlDbType.DateTime).Value = dateLivraisonPrevue;
            commande.Parameters.Add("@idUMesure", MySqlDbType.Int32).Value = idUMesure;
            commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = SequenceBv;
            commande.Parameters.Add("@receptionFinale", MySqlDbType.Int16).Value = Convert.ToInt16(ReceptionFinale);
            commande.Parameters.Add("@acomm", MySqlDbType.Decimal).Value = ACommander;
            commande.Parameters.Add("@estbo", MySqlDbType.Int16).Value = (int)TypeDeCommande;
            commande.Parameters.Add("@service", MySqlDbType.Int16).Value = Convert.ToInt16(Service);
            commande.Parameters.Add("@prix", MySqlDbType.Double).Value = PrixDetail;
            commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = ModeLivraison;
            commande.Parameters.Add("@surcharge", MySqlDbType.Decimal).Value = SurchargeAchat;
            commande.Parameters.Add("@coutDevEtrangere", MySqlDbType.Decimal).Value = CoutDeviseEtrangere;
            commande.Parameters.Add("@qteMC", MySqlDbType.Decimal).Value = QuantiteMC;
            commande.Parameters.Add("@conv", MySqlDbType.Int16).Value = Convert.ToInt16(ConversionMetreCarre);
            commande.Parameters.Add("@description", MySqlDbType.MediumText).Value = (object)Description ?? DBNull.Value;

            if (a)
            {
                commande.CommandText = "UPDATE detail_commande SET IdCommande=@idCommande, IdSuccursale=@idSuccursale, IdStock=@idStock,IdProduit=@idProduit, QteCommande=@qteCommande, QteRecu=@qteRecu, Cout=@cout, Etiquette=@etiquette, FraisTransport=@fraisTransport, DateReception=@dateReception, DateLivraisonPrevue=@dateLivraisonPrevue, idumesure = @idUMesure, sequence_bv = @ligne, receptionFinale = @receptionFinale, acommander = @acomm, est_backorder = @estbo, service = @service, prix_detail = @prix, mode_livraison = @mode, surcharge_achat = @surcharge, cout_devise_etrangere = @coutDevEtrangere, quantite_mc = @qteMC, description = @description WHERE IdLigneCommande=@idLigneCommande AND IdCommande = @idCommande;";
            }
            else
            {
                commande.CommandText = "INSERT INTO detail_commande VALUES (null, @idCommande, @idSuccursale, @idStock,@idProduit, @qteCommande, @qteRecu, @cout, @etiquette, @fraisTransport, @dateReception, @dateLivraisonPrevue, @idUMesure, @ligne, @receptionFinale, @acomm, @estbo, @service, @prix, @mode, @surcharge, @coutDevEtrangere, @qteMC, @conv, null, @description);";
            }
            // Clear only runs after a successful execution, so an exception here leaves these
            // parameters on the caller's command.
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();

            // Receives the caller's command along with database and address.
            Methodes.UpdateInventaireEnLigne(idSuccursale, idStock, null, database, address, commande);
        }

        /// <summary>
        /// Takes the largest idlignecommande in the table as this line's id, reading it on a
        /// separate connection. The (int) cast needs a non-empty table, since MAX over no rows
        /// returns NULL.
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.CommandText = "select max(idlignecommande) from detail_commande;";
                commande.Connection.Open();
                this.idLigneCommande = (int)commande.ExecuteScalar();
                commande.Connection.Close();
            }
        }

        /// <summary>
        /// Reads LAST_INSERT_ID() on the caller's connection, which returns the id generated by the
        /// most recent INSERT on that same connection. It must therefore run right after
        /// Enregistrer2(…, false) and before any other insert on the command; CommanderDetail calls
        /// it there so the CRM notes it creates next can reference the real id. Convert.ToInt32 is
        /// used because MySQL returns that value as an unsigned 64-bit integer.
        /// </summary>
        public void AttribuerIdApresCreation2(MySqlCommand commande)
        {
            commande.CommandText = "select last_insert_id();";
            this.idLigneCommande = Convert.ToInt32(commande.ExecuteScalar());
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Identifie si la ligne de commande a été comptabilisé en comptoir
        /// </summary>
        /// <returns><see langword="True"/> si trouvé, sinon <see langword="False"/></returns>
        public bool EstComptabilise()
        {
            // True when at least one supplier-invoice detail is tied, through reception_loc and
            // reception, to a reception of this line. LIMIT 1 stops at the first match because
            // only existence is checked.
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
                commande.CommandText = "select dtl.idfacture_detail from fournisseur_s_facture_detail as dtl join reception_loc as rl on rl.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = rl.idreception and r.idligne = @idLigneCommande limit 1;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                bool toReturn = reader.HasRows;
                commande.Connection.Close();
                commande.Parameters.Clear();
                return toReturn;
            }
        }

        /// <summary>
        /// Identifie si la ligne de commande a été comptabilisé en comptoir
        /// </summary>
        /// <returns><see langword="True"/> si trouvé, sinon <see langword="False"/></returns>
        public bool EstComptabilise2(MySqlCommand commande)
        {
            // Same check on the caller's command. The reader is disposed before returning because
            // a connection can hold only one open reader, and the next command run on this
            // connection would fail while it stays open.
            commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
            commande.CommandText = "select dtl.idfacture_detail from fournisseur_s_facture_detail as dtl join reception_loc as rl on rl.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = rl.idreception and r.idligne = @idLigneCommande limit 1;";
            MySqlDataReader reader = commande.ExecuteReader();
            bool toReturn = reader.HasRows;
            reader.Dispose();
            commande.Parameters.Clear();
            return toReturn;
        }

        /// <summary>
        /// Copies the line's current cost onto every reception row of this line, so receptions
        /// already recorded follow a cost change. CommanderDetail calls the shared-command variant
        /// right after each update of an existing line.
        /// </summary>
        public void UpdateCoutReception()
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = cout;
                commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
                commande.CommandText = "update reception set cout = @cout where idligne = @idLigneCommande;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Shared-command variant, used by CommanderDetail right after Enregistrer2(…, true).
        /// </summary>
        public void UpdateCoutReception2(MySqlCommand commande)
        {
            commande.Parameters.Add("@cout", MySqlDbType.Double).Value = cout;
            commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
            commande.CommandText = "update reception set cout = @cout where idligne = @idLigneCommande;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Writes only idstock, for a caller that has already changed this instance's idStock;
        /// every other column keeps its stored value.
        /// </summary>
        public void UpdateIdStock(MySqlCommand commande)
        {
            commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
            commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
            commande.CommandText = "update detail_commande set idstock = @idStck where idlignecommande = @idLigneCommande;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Writes only surcharge_achat from the argument, with 0 saved as NULL like the other save
        /// paths. The SurchargeAchat property on this instance is left unchanged.
        /// </summary>
        public void UpdateSurcharge(decimal? surcharge)
        {
            if (surcharge != null && surcharge == 0)
                surcharge = null;
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idLigneCommande;
                commande.Parameters.Add("@surcharge", MySqlDbType.Decimal).Value = surcharge;
                commande.CommandText = "update detail_commande set surcharge_achat = @surcharge where idlignecommande = @idDtl;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes the conversion mode and its quantite_mc on a connection of its own. For na, the
        /// entered quantity is cleared to NULL. For metrecarre, the stored figure is recomputed as
        /// qtePC × 0.0929023 (about 1/10.764) rounded to four decimals, so 107.64 gives 10.0000.
        /// </summary>
        public void UpdateConversionMetreCarre(Produit.TypeConversion conversion, decimal qtePC)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneCommande;
                commande.Parameters.Add("@conv", MySqlDbType.Int16).Value = Convert.ToInt16(conversion);
                if (conversion == Entites.Produit.TypeConversion.na)
                    commande.CommandText = "update detail_commande set quantite_mc = null, conversion_metre_carre = @conv where idlignecommande = @id;";
                else
                {
                    if (conversion == Entites.Produit.TypeConversion.metrecarre)
                        commande.Parameters.Add("@mc", DbType.Decimal).Value = Math.Round(qtePC * (decimal)0.0929023, 4, MidpointRounding.AwayFromZero);
                    commande.CommandText = "update detail_commande set quantite_mc = @mc, conversion_metre_carre = @conv where idlignecommande = @id;";
                }
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Updates qtecommande alone; ACommander and the related reservations are not recalculated
        /// here.
        /// </summary>
        public void UpdateQteCommander(MySqlCommand commande)
        {
            commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qteCommande;
            commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
            commande.CommandText = "update detail_commande set qtecommande = @qte where idlignecommande = @idLigneCommande;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Persists receipt progress: the received quantity, and the final-reception flag as 0 or
        /// 1.
        /// </summary>
        public void UpdateQteRecuEtReceptionFinale()
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneCommande;
                commande.Parameters.Add("@recu", MySqlDbType.Decimal).Value = qteRecu;
                commande.Parameters.Add("@finale", MySqlDbType.Int16).Value = Convert.ToInt16(ReceptionFinale);
                commande.CommandText = "update detail_commande set qterecu = @recu, receptionfinale = @finale where idlignecommande = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns the line's id_externe_fournisseur, or null when that column is NULL. An id of 0
        /// or less throws ArgumentException before any query, and an id with no row throws a plain
        /// Exception, so null always means an existing line without an external id.
        /// </summary>
        public static int? GetIdExterneFournisseur(int idLigneCommande, string? database = null, string? address = null)
        {
            if (idLigneCommande <= 0)
            {
                throw new ArgumentException("L'identifiant de la ligne de commande doit être supérieur à zéro.", nameof(idLigneCommande));
            }

            using (Connexion cnn = new Connexion(database, address, true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
                commande.CommandText = "SELECT id_externe_fournisseur FROM detail_commande WHERE IdLigneCommande = @idLigneCommande";
                commande.Connection.Open();

                using (MySqlDataReader reader = commande.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        throw new Exception($"La ligne de commande '{idLigneCommande}' n'existe pas dans detail_commande.");
                    }

                    return reader.IsDBNull(0) ? (int?)null : reader.GetInt32(0);
                }
            }
        }

        public static Dictionary<int, int?> GetIdExterneFournisseur(List<int> idsDetailCommande, string? database = null, string? address = null)
        {
            if (idsDetailCommande == null || idsDetailCommande.Count == 0)
            {
                throw new ArgumentException("La liste des identifiants de lignes de commande ne peut pas être null ou vide.", nameof(idsDetailCommande));
            }

            if (idsDetailCommande.Any(id => id <= 0))
            {
                throw new ArgumentException("Tous les identifiants de lignes de commande doivent être supérieurs à zéro.", nameof(idsDetailCommande));
            }

            Dictionary<int, int?> ids = new Dictionary<int, int?>();

            using (Connexion cnn = new Connexion(database, address, true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                // The ids travel as parameters; only the generated placeholder names are joined
                // into the SQL text.
                List<string> placeholders = new List<string>();
                for (int i = 0; i < idsDetailCommande.Count; i++)
                {
                    string placeholder = $"@id{i}";
                    placeholders.Add(placeholder);
                    commande.Parameters.Add(placeholder, MySqlDbType.Int32).Value = idsDetailCommande[i];
                }

                commande.CommandText = $"SELECT IdLigneCommande, id_externe_fournisseur FROM detail_commande WHERE IdLigneCommande IN ({string.Join(", ", placeholders)})";
                commande.Connection.Open();

                using (MySqlDataReader reader = commande.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int idLigneCommande = reader.GetInt32(0);
                        int? idExterneFournisseur = reader.IsDBNull(1) ? (int?)null : reader.GetInt32(1);
                        ids.Add(idLigneCommande, idExterneFournisseur);
                    }
                }
            }

            // Runs after the reader and connection are closed, comparing the requested ids with
            // the keys actually read.
            List<int> idsManquants = idsDetailCommande.Distinct().Where(id => !ids.ContainsKey(id)).ToList();
            if (idsManquants.Count > 0)
            {
                throw new Exception($"Les lignes de commande suivantes n'existent pas dans detail_commande : {string.Join(", ", idsManquants)}.");
            }

            return ids;
        }

        /// <summary>
        /// Sets the external id of one line, or clears it when given null, which becomes DBNull.
        /// Only ids of 0 or less are rejected; a non-existent id updates no row and raises no
        /// error.
        /// </summary>
        public static void UpdateIdExterneFournisseur(int idLigneCommande, int? idExterneFournisseur, string? database = null, string? address = null)
        {
            if (idLigneCommande <= 0)
            {
                throw new ArgumentException("L'identifiant de la ligne de detail_commande doit être supérieur à 0.", nameof(idLigneCommande));
            }

            using (Connexion cnn = new Connexion(database, address, true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
                commande.Parameters.Add("@idExterneFournisseur", MySqlDbType.Int32).Value = (object?)idExterneFournisseur ?? DBNull.Value;
                commande.CommandText = "update detail_commande set id_externe_fournisseur = @idExterneFournisseur where IdLigneCommande = @idLigneCommande";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Applies each entry as key = line id and value = external id or NULL. The statement text
        /// and both parameters are created once, and only their values change between executions on
        /// one open connection, so each entry costs one round trip. A null or empty dictionary
        /// throws ArgumentNullException.
        /// </summary>
        public static void UpdateIdExterneFournisseur(Dictionary<int, int?> ids, string? database = null, string? address = null)
        {
            if (ids == null || ids.Count == 0)
            {
                throw new ArgumentNullException(nameof(ids), "Le dictionnaire d'identifiants ne peut pas être null ou vide.");
            }

            using (Connexion cnn = new Connexion(database, address, true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.CommandText = "update detail_commande set id_externe_fournisseur = @idExterneFournisseur where IdLigneCommande = @idLigneCommande";
                commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32);
                commande.Parameters.Add("@idExterneFournisseur", MySqlDbType.Int32);

                commande.Connection.Open();
                foreach (var item in ids)
                {
                    commande.Parameters["@idLigneCommande"].Value = item.Key;
                    commande.Parameters["@idExterneFournisseur"].Value = (object?)item.Value ?? DBNull.Value;
                    commande.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes the line and, in the same multi-statement batch, its reminders, its modification
        /// request and its transactions_priorite_originale rows, all keyed by the line id. The
        /// inventory refresh then runs for the given stock and branch without a database or
        /// address.
        /// </summary>
        public static void SupprimerUnDetailCommande(int idLigneCommande, int idStck, int idSuccursale)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idLigneCommande;
                commande.CommandText = "delete from detail_commande where idlignecommande = @idDtl;delete from rappel where iddetail_commande = @idDtl;delete from detail_commande_demande_modification where idlignecommande = @idDtl;delete from transactions_priorite_originale where idlignecommande = @idDtl;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
            Methodes.UpdateInventaireEnLigne(idSuccursale, idStck, null);
        }

        /// <summary>
        /// Same deletion on the caller's open command; the inventory refresh receives the same
        /// command, database and address.
        /// </summary>
        public static void SupprimerUnDetailCommande2(MySqlCommand commande, int idLigneCommande, int idStck, int idSuccursale, string? database = null, string? address = null)
        {
            commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idLigneCommande;
            commande.CommandText = "delete from detail_commande where idlignecommande = @idDtl;delete from rappel where iddetail_commande = @idDtl;delete from detail_commande_demande_modification where idlignecommande = @idDtl;delete from transactions_priorite_originale where idlignecommande = @idDtl;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
            Methodes.UpdateInventaireEnLigne(idSuccursale, idStck, null, database, address, commande);
        }

        /// <summary>
        /// Existence check by primary key; HasRows is read before any row is fetched.
        /// </summary>
        public static bool EstExistantParIdLigneCommande(int idLigneCommande)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneCommande;
                commande.CommandText = "select idlignecommande from detail_commande where idlignecommande = @id;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                bool toReturn = reader.HasRows;
                commande.Connection.Close();
                commande.Parameters.Clear();
                return toReturn;
            }
        }

        /// <summary>
        /// True when any order line, on any order, is linked to the given sales line through
        /// sequence_bv.
        /// </summary>
        public static bool EstExistantParIdLigneTransaction(int idLigneTransac)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select idlignecommande from detail_commande where sequence_bv = @id;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                bool toReturn = reader.HasRows;
                commande.Connection.Close();
                commande.Parameters.Clear();
                return toReturn;
            }
        }

        /// <summary>
        /// Loads every line of one order. Columns are read by ordinal 0 to 24, in the order the
        /// positional INSERT writes them, so changing the table's column order affects both; only
        /// description is looked up by name. Columns 20, 21, 22 and 24 may be NULL and then leave
        /// the property null.
        /// </summary>
        public static List<DetailCommande> GetDetailCommandeParCommande(int idCommande)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommande;
                commande.CommandText = "SELECT * FROM detail_commande WHERE IdCommande=@id;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                List<DetailCommande> liste = new List<DetailCommande>();
                while (reader.Read())
                {
                    DetailCommande dtl = new DetailCommande();
                    dtl.idLigneCommande = reader.GetInt32(0);
                    dtl.idCommande = reader.GetInt32(1);
                    dtl.idSuccursale = reader.GetInt32(2);
                    dtl.idStock = reader.GetInt32(3);
                    dtl.idProduit = reader.GetInt32(4);
                    dtl.qteCommande = reader.GetDecimal(5);
                    dtl.qteRecu = reader.GetDecimal(6);
                    dtl.cout = reader.GetDouble(7);
                    dtl.etiquette = reader.GetString(8);
                    dtl.fraisTransport = reader.GetDouble(9);
                    dtl.dateReception = reader.GetDateTime(10);
                    dtl.dateLivraisonPrevue = reader.GetDateTime(11);
                    dtl.idUMesure = reader.GetInt32(12);
                    dtl.SequenceBv = reader.GetInt32(13);
                    dtl.ReceptionFinale = Convert.ToBoolean(reader.GetInt16(14));
                    dtl.ACommander = reader.GetDecimal(15);
                    // Casts the stored ordinal back into Type, matching how Enregistrer writes it.
                    dtl.TypeDeCommande = (Type)reader.GetInt16(16);
                    dtl.Service = Convert.ToBoolean(reader.GetInt16(17));
                    dtl.PrixDetail = reader.GetDouble(18);
                    dtl.ModeLivraison = reader.GetInt32(19);
                    // Nullable columns are assigned only when not NULL, so a NULL leaves the
                    // property at its default of null.
                    if (!reader.IsDBNull(20))
                        dtl.SurchargeAchat = reader.GetDecimal(20);
                    if (!reader.IsDBNull(21))
                        dtl.CoutDeviseEtrangere = reader.GetDecimal(21);

                    if (!reader.IsDBNull(22))
                        dtl.QuantiteMC = reader.GetDecimal(22);
                    // Column 23 is read as a non-nullable Int16, so the line always gets a
                    // TypeConversion value.
                    dtl.ConversionMetreCarre = (Produit.TypeConversion)reader.GetInt16(23);
                    if (!reader.IsDBNull(24))
                        dtl.IdExterneFournisseur = reader.GetInt32(24);

                    // description is read by name, so its position after column 24 does not matter
                    // for this read.
                    if (!reader.IsDBNull(reader.GetOrdinal("description")))
                        dtl.Description = reader.GetString(reader.GetOrdinal("description"));

                    liste.Add(dtl);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return liste;

            }
        }

        /// <summary>
        /// Returns the id of the line on this order that is linked to the sales line, or 0 when
        /// there is none. With several matches, the first row returned wins, as the query has no
        /// ORDER BY.
        /// </summary>
        public static int GetIdDtlCommParIdDtlTransacEtIdCommande(int idDtlTransac, int idCommande)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@idDtlTr", MySqlDbType.Int32).Value = idDtlTransac;
                commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;
                commande.CommandText = "select idlignecommande from detail_commande where sequence_bv = @idDtlTr and idcommande = @idComm;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                int toReturn = 0;
                if(reader.Read())
                    toReturn = reader.GetInt32(0);
                commande.Connection.Close();
                commande.Parameters.Clear();
                return toReturn;
            }
        }

        /// <summary>
        /// Same single-id lookup, by order, product and stock; 0 means not found.
        /// </summary>
        public static int GetIdDtlCommParIdCommandeEtIdProduitEtIdStock(int idCommande, int idProduit, int idStock)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                commande.CommandText = "select idlignecommande from detail_commande where idcommande = @idComm and idproduit = @idProd and idstock = @idStck;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                int toReturn = 0;
                if(reader.Read())
                    toReturn = reader.GetInt32(0);
                commande.Connection.Close();
                commande.Parameters.Clear();
                return toReturn;
            }
        }

        /// <summary>
        /// Loads the line linked to a sales line, or returns null. The order is not part of the
        /// filter, so any order's line with that sequence_bv can come back, and without ORDER BY
        /// the first row delivered is taken when several match.
        /// </summary>
        public static DetailCommande GetDtlCommParIdDtlTransac(int idDtlTransac, string database = null, string address = null)
        {
            using (Connexion cnn = new Connexion(database, address, true))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idDtlTransac;
                commande.CommandText = "select * from detail_commande where sequence_bv = @id;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                DetailCommande toReturn = null;
                if (reader.Read())
                {
                    toReturn = new DetailCommande();
                    toReturn.idLigneCommande = reader.GetInt32(0);
                    toReturn.idCommande = reader.GetInt32(1);
                    toReturn.idSuccursale = reader.GetInt32(2);
                    toReturn.idStock = reader.GetInt32(3);
                    toReturn.idProduit = reader.GetInt32(4);
                    toReturn.qteCommande = reader.GetDecimal(5);
                    toReturn.qteRecu = reader.GetDecimal(6);
                    toReturn.cout = reader.GetDouble(7);
                    toReturn.etiquette = reader.GetString(8);
                    toReturn.fraisTransport = reader.GetDouble(9);
                    toReturn.dateReception = reader.GetDateTime(10);
                    toReturn.dateLivraisonPrevue = reader.GetDateTime(11);
                    toReturn.idUMesure = reader.GetInt32(12);
                    toReturn.SequenceBv = reader.GetInt32(13);
                    toReturn.ReceptionFinale = Convert.ToBoolean(reader.GetInt16(14));
                    toReturn.ACommander = reader.GetDecimal(15);
                    toReturn.TypeDeCommande = (Type)reader.GetInt16(16);
                    toReturn.Service = Convert.ToBoolean(reader.GetInt16(17));
                    toReturn.PrixDetail = reader.GetDouble(18);
                    toReturn.ModeLivraison = reader.GetInt32(19);
                    if (!reader.IsDBNull(20))
                        toReturn.SurchargeAchat = reader.GetDecimal(20);
                    if (!reader.IsDBNull(21))
                        toReturn.CoutDeviseEtrangere = reader.GetDecimal(21);

                    if (!reader.IsDBNull(22))
                        toReturn.QuantiteMC = reader.GetDecimal(22);
                    toReturn.ConversionMetreCarre = (Produit.TypeConversion)reader.GetInt16(23);
                    if (!reader.IsDBNull(24))
                        toReturn.IdExterneFournisseur = reader.GetInt32(24);

                    if (!reader.IsDBNull(reader.GetOrdinal("description")))
                        toReturn.Description = reader.GetString(reader.GetOrdinal("description"));
                }
                commande.Connection.Close();
                commande.Parameters.Clear();

                return toReturn;
            }
        }

        /// <summary>
        /// Same lookup on the caller's command; the reader is disposed so the connection can run
        /// the next statement.
        /// </summary>
        public static DetailCommande GetDtlCommParIdDtlTransac(MySqlCommand commande, int idDtlTransac)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idDtlTransac;
            commande.CommandText = "select * from detail_commande where sequence_bv = @id;";
            MySqlDataReader reader = commande.ExecuteReader();
            DetailCommande toReturn = null;
            if (reader.Read())
            {
                toReturn = new DetailCommande();
                toReturn.idLigneCommande = reader.GetInt32(0);
                toReturn.idCommande = reader.GetInt32(1);
                toReturn.idSuccursale = reader.GetInt32(2);
                toReturn.idStock = reader.GetInt32(3);
                toReturn.idProduit = reader.GetInt32(4);
                toReturn.qteCommande = reader.GetDecimal(5);
                toReturn.qteRecu = reader.GetDecimal(6);
                toReturn.cout = reader.GetDouble(7);
                toReturn.etiquette = reader.GetString(8);
                toReturn.fraisTransport = reader.GetDouble(9);
                toReturn.dateReception = reader.GetDateTime(10);
                toReturn.dateLivraisonPrevue = reader.GetDateTime(11);
                toReturn.idUMesure = reader.GetInt32(12);
                toReturn.SequenceBv = reader.GetInt32(13);
                toReturn.ReceptionFinale = Convert.ToBoolean(reader.GetInt16(14));
                toReturn.ACommander = reader.GetDecimal(15);
                toReturn.TypeDeCommande = (Type)reader.GetInt16(16);
                toReturn.Service = Convert.ToBoolean(reader.GetInt16(17));
                toReturn.PrixDetail = reader.GetDouble(18);
                toReturn.ModeLivraison = reader.GetInt32(19);
                if (!reader.IsDBNull(20))
                    toReturn.SurchargeAchat = reader.GetDecimal(20);
                if (!reader.IsDBNull(21))
                    toReturn.CoutDeviseEtrangere = reader.GetDecimal(21);

                if (!reader.IsDBNull(22))
                    toReturn.QuantiteMC = reader.GetDecimal(22);
                toReturn.ConversionMetreCarre = (Produit.TypeConversion)reader.GetInt16(23);
                if (!reader.IsDBNull(24))
                    toReturn.IdExterneFournisseur = reader.GetInt32(24);

                if (!reader.IsDBNull(reader.GetOrdinal("description")))
                    toReturn.Description = reader.GetString(reader.GetOrdinal("description"));
            }
            reader.Dispose();
            commande.Parameters.Clear();

            return toReturn;
        }



        /// <summary>
        /// Label for the order status in the current interface language. backorder reads the same
        /// in both languages, and an unknown value gives an empty string.
        /// </summary>
        public static string TypeCommandeToString(Type type)
        {
            switch (type)
            {
                case Type.avisera:
                    if (Langue.IsAnglais())
                        return "Will advise";
                    return "Avisera";
                case Type.backorder:
                    return "Backorder";
                case Type.commande:
                    if (Langue.IsAnglais())
                        return "Ordered";
                    return "Commandé";
                case Type.reserveChezFourn:
                    if (Langue.IsAnglais())
                        return "Reserved at supplier's place";
                    return "Réservé chez le fournisseur";
            }

            return string.Empty;
        }

        /// <summary>
        /// Convenience overload that builds the context from the application singleton with
        /// CommandeContext.FromSingleton and forwards every argument unchanged, including the ref
        /// originals.
        /// </summary>
        public static (DetailCommande, Note, bool) CommanderDetail(MySqlCommand mysql_commande, CommandeFournisseur commande, Produit produitEnCours,
            bool deviseEtrangere, decimal exchRate, int idLigneCommande, int idLigneTransaction,
            double cout, double prix, double provisionTransport, string etiquette,
            decimal nbreUniteParBoite, decimal piedCarreTotal, decimal nbreBoiteParPalette, RENSATIX.Comptabilite.Fournisseur fournisseur,
            decimal qteCommander, bool stockExist, bool avisera, bool backorder, bool resChezFourn, bool genererNouveauStock,
            DateTime? dateReceptionPrevue, int? idModeLivraison, string commentaireRappel, Stock stockExistantSelectionner, ref decimal? qteOriginale, ref DateTime? dateOriginale,
            ref Type? statutOriginal, string description = null)
        {
            return CommanderDetail(mysql_commande, commande, produitEnCours, deviseEtrangere, exchRate, idLigneCommande, idLigneTransaction, 
                                cout, prix, provisionTransport, etiquette, nbreUniteParBoite, piedCarreTotal, nbreBoiteParPalette, fournisseur, 
                                qteCommander, stockExist, avisera, backorder, resChezFourn, 
                                genererNouveauStock, dateReceptionPrevue, idModeLivraison, commentaireRappel, stockExistantSelectionner, 
                                CommandeContext.FromSingleton(), ref qteOriginale, ref dateOriginale, ref statutOriginal, description);
        }

        /// <summary>
        /// Creates or updates one purchase-order line and returns the saved line, the CRM note it
        /// touched (or null), and whether the call counts as an edit. Cost and quantity are first
        /// converted to base currency and stock units. genereStock categories without an existing
        /// stock take the first branch, which finds or creates a stock for the line; all other
        /// lines take the second branch, which attaches to a selected, linked or catalog stock and
        /// updates its prices. When an existing line is edited, the ref parameters receive its
        /// stored quantity, date and status before they are overwritten; otherwise they keep the
        /// caller's values.
        /// </summary>
        public static (DetailCommande, Note, bool) CommanderDetail(MySqlCommand mysql_commande, CommandeFournisseur commande, Produit produitEnCours,
            bool deviseEtrangere, decimal exchRate, int idLigneCommande, int idLigneTransaction,
            double cout, double prix, double provisionTransport, string etiquette,
            decimal nbreUniteParBoite, decimal piedCarreTotal, decimal nbreBoiteParPalette, RENSATIX.Comptabilite.Fournisseur fournisseur,
            decimal qteCommander, bool stockExist, bool avisera, bool backorder, bool resChezFourn, bool genererNouveauStock,
            DateTime? dateReceptionPrevue, int? idModeLivraison, string commentaireRappel, Stock stockExistantSelectionner, 
            CommandeContext ctx, ref decimal? qteOriginale, ref DateTime? dateOriginale,
            ref Type? statutOriginal, string description = null)
        {
            DetailCommande detailCommande = null;
            Stock stock = null;

            Note nte = null;
            // Looked up in the context's category list by the product's category id. The branches
            // below read its reservation mode, its inventory incidence and its
            // CategoriePourStoreToile flag.
            Categories categorie = ctx.LstCategories.Find(c => c.IdCategorie == produitEnCours.categorie);

            bool alreadySetDescriptionFromTransaction = false;
            Transaction.Detail transactionDetailForInventory = null;

            // Sets a flag when three conditions hold: the line comes from a sales line that has no
            // product yet, the category is nonGestionInventaire, and the order is tied to a sales
            // reference. The flag makes the final step copy the new product and stock onto that
            // transaction's lines by description.
            if (idLigneTransaction > 0)
            {
                transactionDetailForInventory = ctx.Database.GetFacturation.GetDetailParId(mysql_commande, idLigneTransaction);
                if (transactionDetailForInventory != null && !transactionDetailForInventory.IdProduit.HasValue)
                {
                    if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire 
                        && commande.ReferenceRensatix > 0)
                    {
                        alreadySetDescriptionFromTransaction = true;
                    }
                }
            }

            // For genereStock categories, a sales line that already points to a stock forces the
            // existing-stock branch. stockExist becomes true, no new stock is generated, and that
            // stock replaces whatever the caller had selected.
            if (idLigneTransaction > 0 && categorie != null && categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
            {
                transactionDetailForInventory = ctx.Database.GetFacturation.GetDetailParId(mysql_commande, idLigneTransaction);
                if (transactionDetailForInventory != null && transactionDetailForInventory.IdStock.GetValueOrDefault() > 0)
                {
                    genererNouveauStock = false;
                    stockExistantSelectionner = ctx.Database.GetStock.GetStockParId(mysql_commande, transactionDetailForInventory.IdStock.Value);
                    stockExist = true;
                }
            }

            string infoDetail = string.Empty;
            // Starts true and is cleared for a new line, or for a line whose stored quantity was
            // 0; this is how callers tell creation from modification.
            bool estUneModification = true;

            decimal? qteCommandeMc = null;
            decimal? coutCommandeDevEtr = null;

            // The entered cost is kept in coutCommandeDevEtr, and cout becomes base currency:
            // 130.00 at rate 1.30 gives 100.00. exchRate must be non-zero in this mode, because
            // decimal division by 0 throws.
            if (deviseEtrangere)
            {
                coutCommandeDevEtr = Convert.ToDecimal(cout);
                cout = Convert.ToDouble(Math.Round(Convert.ToDecimal(cout) / exchRate, 2, MidpointRounding.AwayFromZero));
            }

            // For metrecarre, the entered quantity is kept for QuantiteMC and the stored one is
            // multiplied by 10.764 to four decimals (10 becomes 107.6400). Only in
            // foreign-currency mode is the already converted cost also divided by 10.764: 100.00 /
            // 10.764 = 9.2902…, stored as 9.29.
            if (produitEnCours.ConversionMetreCarre == Entites.Produit.TypeConversion.metrecarre)
            {
                qteCommandeMc = qteCommander;
                qteCommander = Math.Round(qteCommander * (decimal)10.764, 4, MidpointRounding.AwayFromZero);
                if (deviseEtrangere)
                    cout = Convert.ToDouble(Math.Round(Convert.ToDecimal(cout) / (decimal)10.764, 2, MidpointRounding.AwayFromZero));
            }
            else if (produitEnCours.ConversionMetreCarre == Entites.Produit.TypeConversion.pmp)
            {
                //Ajusté selon le nombre de pmp de l'unité de mesure actuel
                qteCommandeMc = qteCommander;
                // For pmp, the entered quantity is kept for QuantiteMC. Quantity, cost and freight
                // are then each converted from pmp to the measure type of the product's unit. Each
                // result is applied only when its conversion reports success, so a failure leaves
                // that value as entered.
                var (success, qty) = Methodes.ConvertirQte(produitEnCours,
                                                                 qteCommander,
                                                                 Mesure.TypeUniteMesure.pmp,
                                                                 ctx.LstMesures.Find(m => m.Id == produitEnCours.uniteMesure).TypeMesure,
                                                                 4);
                if (success)
                    qteCommander = qty;

                var (success0, result0) = Methodes.ConvertirPrix(produitEnCours,
                                                                    Convert.ToDecimal(cout),
                                                                    Mesure.TypeUniteMesure.pmp,
                                                                    ctx.LstMesures.Find(m => m.Id == produitEnCours.uniteMesure).TypeMesure);
                if (success0)
                    cout = Convert.ToDouble(result0);


                var (success1, result1) = Methodes.ConvertirPrix(produitEnCours,
                                                                    Convert.ToDecimal(provisionTransport),
                                                                    Mesure.TypeUniteMesure.pmp,
                                                                    ctx.LstMesures.Find(m => m.Id == produitEnCours.uniteMesure).TypeMesure);
                if (success1)
                    provisionTransport = Convert.ToDouble(result1);
            }

            // First branch: a genereStock category with no existing stock. Each line here gets its
            // own stock, reused from the order when possible, except reserveChezFourn lines, which
            // get none.
            if (!stockExist && categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
            {
                detailCommande = null;
                // An id of 0, or one not found in the database, yields a new unsaved line and
                // marks the call as a creation.
                if (idLigneCommande > 0)
                    detailCommande = ctx.Database.GetCommande.GetDetailCommandeParId(mysql_commande, idLigneCommande);

                if (detailCommande == null)
                {
                    detailCommande = new DetailCommande();
                    estUneModification = false;
                }

                else
                {
                    //Get des valeurs originales
                    qteOriginale = detailCommande.qteCommande;
                    // The originals are captured before any field below is overwritten;
                    // CommanderDetailPartie3 compares them with the new values to build its
                    // distributor notifications.
                    dateOriginale = detailCommande.dateLivraisonPrevue;
                    statutOriginal = detailCommande.TypeDeCommande;
                }

                // On this branch the link to the sales line is always replaced by the incoming id,
                // even when it is 0.
                detailCommande.SequenceBv = idLigneTransaction;

                // The flags are checked in a fixed order: avisera wins over backorder, and
                // backorder over resChezFourn. With none set the line is a plain commande; with
                // backorder and resChezFourn both true it is backorder.
                if (avisera)
                    detailCommande.TypeDeCommande = DetailCommande.Type.avisera;
                else if (backorder)
                    detailCommande.TypeDeCommande = DetailCommande.Type.backorder;
                else if (resChezFourn)
                    detailCommande.TypeDeCommande = DetailCommande.Type.reserveChezFourn;
                else
                    detailCommande.TypeDeCommande = DetailCommande.Type.commande;

                if (detailCommande.TypeDeCommande != DetailCommande.Type.reserveChezFourn)
                {
                    // Reuses the stock already recorded on this order for this line, product and
                    // base cost. A new stock is created when none is found, when the caller asks
                    // for one, or when the category has CategoriePourStoreToile set.
                    stock = ctx.Database.GetCommande.GetStockExistantSurLaCommande(mysql_commande, commande.Id, detailCommande.idLigneCommande, produitEnCours.id, cout);
                    if (stock == null || genererNouveauStock || categorie.CategoriePourStoreToile)
                    {
                        stock = CreerStock(mysql_commande, commande, produitEnCours, deviseEtrangere, exchRate, cout, prix, provisionTransport, etiquette, nbreUniteParBoite, piedCarreTotal, nbreBoiteParPalette, fournisseur.Numero, ctx);
                        // The new stock's id is refreshed on the same command right after its
                        // insert.
                        stock.AttribuerIdApresCreation2(mysql_commande);
                    }
                    detailCommande.idStock = stock.id;
                }
                else
                {
                    // reserveChezFourn lines carry no stock on this branch.
                    detailCommande.idStock = 0;
                }
                // ACommander is rebuilt by adding back the previous quantity here, subtracting the
                // new one after the overwrite, and clamping at 0. Example: ACommander 0, previous
                // 10, new 6 gives 4. A new line of 6 gives 0 − 6 = −6, clamped to 0.
                detailCommande.ACommander += detailCommande.qteCommande;
                // qteCommande still holds the stored value at this point, so a line previously
                // saved with quantity 0 counts as a creation.
                if (detailCommande.qteCommande == 0)
                    estUneModification = false;
                detailCommande.idCommande = commande.Id;
                // On this branch the line's branch and order always come from the purchase order,
                // even for an existing line.
                detailCommande.idSuccursale = commande.IdSuccursale;
                detailCommande.idProduit = produitEnCours.id;
                detailCommande.qteCommande = qteCommander;
                detailCommande.qteRecu = 0;
                detailCommande.cout = cout;
                detailCommande.PrixDetail = prix;
                detailCommande.etiquette = etiquette;
                detailCommande.fraisTransport = provisionTransport;
                detailCommande.dateReception = new DateTime(1, 1, 1);
                detailCommande.CoutDeviseEtrangere = coutCommandeDevEtr;
                detailCommande.QuantiteMC = qteCommandeMc;
                detailCommande.ConversionMetreCarre = produitEnCours.ConversionMetreCarre;
                // A missing expected date becomes (1, 1, 1) and a missing delivery mode becomes 0.
                detailCommande.dateLivraisonPrevue = dateReceptionPrevue != null ? dateReceptionPrevue.Value : new DateTime(1, 1, 1);
                detailCommande.ModeLivraison = idModeLivraison != null ? idModeLivraison.Value : 0;
                detailCommande.idUMesure = produitEnCours.uniteMesure;
                detailCommande.ReceptionFinale = false;
                detailCommande.SurchargeAchat = produitEnCours.SurchargeAchat;
                detailCommande.ACommander -= detailCommande.qteCommande;
                if (detailCommande.ACommander < 0) detailCommande.ACommander = 0;

                if (categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                    detailCommande.Service = true;
                else
                    detailCommande.Service = false;

                // When the product has no positive surcharge of its own, the surcharge comes from
                // the supplier and product category instead.
                if (produitEnCours.SurchargeAchat == null || produitEnCours.SurchargeAchat <= 0)
                    detailCommande.SurchargeAchat = ctx.Database.GetProvisionTransport.GetSurcharge(mysql_commande, fournisseur.IdFournisseur, produitEnCours.categorie);

                MouvementInv mouvementStock;
                // A positive id means the row exists and is updated. Otherwise the line is
                // inserted and its new id is read back before any note refers to it.
                if (detailCommande.idLigneCommande > 0)
                {
                    bool noteStatusChange = false;
                    // The stored row is read again to compare its status with the new one before
                    // saving. A changed status with CRM active closes the line's open note: it is
                    // marked complete, unlinked from the line (IdLigneCommande 0), its reminder is
                    // removed and its activity refreshed. noteStatusChange is set even when no
                    // note exists, so a fresh note is created below.
                    if (ctx.Database.GetCommande.GetDetailCommandeParId(mysql_commande, detailCommande.idLigneCommande).TypeDeCommande != detailCommande.TypeDeCommande && ctx.CrmActif)
                    {
                        nte = ctx.Database.GetClient.GetNoteParIdLigneCommande(mysql_commande, detailCommande.idLigneCommande);
                        if (nte != null)
                        {
                            // The closed note is detached, which leaves the line free to get a new
                            // note for its new status.
                            nte.Statut = true;
                            nte.StatutNote = RENSATIX.Comptabilite.Client.Activite.Status.complete;
                            nte.IdLigneCommande = 0;
                            nte.Update2(mysql_commande);
                            nte.DeleteReminder2(mysql_commande, ctx.IdUsager);
                            ctx.Database.GetCrm.UpdateActivite(mysql_commande, ctx.Database.GetClient.GetActiviteParId(mysql_commande, nte.IdActivite));
                        }
                        noteStatusChange = true;
                    }
                    else if (ctx.CrmActif)
                    {
                        // With the same status, the existing note only moves to the new expected
                        // date.
                        nte = ctx.Database.GetClient.GetNoteParIdLigneCommande(mysql_commande, detailCommande.idLigneCommande);
                        if (nte != null)
                        {
                            nte.DateNote = dateReceptionPrevue;
                            nte.Update2(mysql_commande);
                            ctx.Database.GetCrm.UpdateActivite(mysql_commande, ctx.Database.GetClient.GetActiviteParId(mysql_commande, nte.IdActivite));
                        }
                    }
                    // The reception cost update follows the save, so receptions already recorded
                    // carry the line's new base cost.
                    detailCommande.Enregistrer2(mysql_commande, true);
                    detailCommande.UpdateCoutReception2(mysql_commande);

                    // A new follow-up note is written when the status changed or the line had no
                    // note. Only avisera, backorder and reserveChezFourn produce text; for
                    // commande both conditions below are false, so nothing is created.
                    if ((noteStatusChange || nte == null) && ctx.CrmActif)
                    {
                        Produit prod = ctx.Database.GetProduit.GetProduitParId(mysql_commande, detailCommande.idProduit);
                        var nomProduitActivite = string.Empty;
                        if (prod != null)
                            nomProduitActivite = (ctx.IsAnglais ? prod.descriptionAn : prod.descriptionFr) + ". ";

                        // The note text joins the order number, an optional new line with the
                        // product description, and the reminder comment; it is stored upper-cased.
                        var statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.enCours;
                        if (detailCommande.TypeDeCommande == DetailCommande.Type.avisera)
                        {
                            infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + ": Will advice. " :
                                    "Suivi de la commande # " + commande.NoCommande + ": En Avisera. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                            statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.avisera;
                        }
                        else if (detailCommande.TypeDeCommande == DetailCommande.Type.backorder)
                        {
                            infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + ": In back order. " :
                                    "Suivi de la commande # " + commande.NoCommande + ": En back order. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                            statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.backorder;
                        }
                        else if (detailCommande.TypeDeCommande == DetailCommande.Type.reserveChezFourn)
                        {
                            infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + " Reserved at supplier's place. " :
                                    "Suivi de la commande # " + commande.NoCommande + ": Réservé chez le fournisseur. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                            statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.reserve;
                        }

                        // With a sales reference, the note goes on the client's follow-up activity
                        // for this order. When no such activity exists, one is created and
                        // assigned to the order's vendor, or to its user when the vendor is 0.
                        if (commande.ReferenceRensatix > 0 && detailCommande.TypeDeCommande != DetailCommande.Type.commande)
                        {
                            // The transaction is found by the order's sales reference; its client
                            // owns the follow-up activity.
                            Transaction trs = ctx.Database.GetFacturation.GetTransactionParRef(mysql_commande, commande.ReferenceRensatix);

                            // An activity is matched by client, order, purchase-order activity
                            // type and follow-up category.
                            RENSATIX.Comptabilite.Client.Activite activiteTCC = ctx.Database.GetClient.GetActiviteParCtc(mysql_commande, trs.IdClient, commande.Id, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, (int)RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                            if (activiteTCC != null)
                            {

                                // System notes start unread (Statut false) and carry the line id,
                                // which is how later edits find them through
                                // GetNoteParIdLigneCommande.
                                nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, activiteTCC.IdActivite, dateReceptionPrevue, statutActivite, RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                nte.Statut = false;
                                nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                nte.IdLigneCommande = detailCommande.idLigneCommande;
                                nte.Insert2(mysql_commande);

                                ctx.Database.GetCrm.UpdateActivite(mysql_commande, activiteTCC);
                            }
                            else
                            {
                                activiteTCC = new RENSATIX.Comptabilite.Client.Activite(0, commande.Id, trs.IdClient, RENSATIX.Comptabilite.Client.Activite.Category.suivi, statutActivite,
                                    RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, DateTime.Now, commande.Vendeur == 0 ? commande.Usager : commande.Vendeur);

                                activiteTCC.DateDu = dateReceptionPrevue;
                                activiteTCC.Details_note = infoDetail.ToUpper();
                                // The activity is inserted first so the note can reference its id.
                                // It is updated afterwards with the note's id, which only exists
                                // once the note is inserted.
                                activiteTCC.Insert2(mysql_commande);

                                nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, activiteTCC.IdActivite, dateReceptionPrevue, statutActivite, activiteTCC.Categorie);
                                nte.Statut = false;
                                nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                nte.IdLigneCommande = detailCommande.idLigneCommande;
                                nte.Insert2(mysql_commande);

                                activiteTCC.IdNote = nte.IdNote;
                                activiteTCC.Update2(mysql_commande);

                            }
                        }
                        else if (detailCommande.TypeDeCommande != DetailCommande.Type.commande)
                        {
                            // Without a sales reference, the note goes to the store client set in
                            // the CRM parameters; when that client id is 0 or less, no note is
                            // created.
                            ParametreCrm paramCRM = ctx.Database.GetCrm.GetParametre(mysql_commande);
                            if (paramCRM.IdClientMagasinBC > 0)
                            {
                                RENSATIX.Comptabilite.Client.Activite act = ctx.Database.GetClient.GetActiviteParCtc(mysql_commande, paramCRM.IdClientMagasinBC, commande.Id, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, (int)RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                if (act != null)
                                {
                                    nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, act.IdActivite, dateReceptionPrevue, statutActivite, RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                    nte.Statut = false;
                                    nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                    nte.IdLigneCommande = detailCommande.idLigneCommande;
                                    nte.Insert2(mysql_commande);



                                    ctx.Database.GetCrm.UpdateActivite(mysql_commande, act);
                                }
                                else
                                {
                                    act = new RENSATIX.Comptabilite.Client.Activite(0, commande.Id, paramCRM.IdClientMagasinBC, RENSATIX.Comptabilite.Client.Activite.Category.suivi, statutActivite,
                                    RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, DateTime.Now, commande.Usager);

                                    act.DateDu = dateReceptionPrevue;
                                    act.Details_note = infoDetail.ToUpper();
                                    act.Insert2(mysql_commande);

                                    nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, act.IdActivite, dateReceptionPrevue, statutActivite, act.Categorie);
                                    nte.Statut = false;
                                    nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                    nte.IdLigneCommande = detailCommande.idLigneCommande;
                                    nte.Insert2(mysql_commande);

                                    act.IdNote = nte.IdNote;
                                    act.Update2(mysql_commande);
                                }


                            }
                        }

                    }
                }
                else
                {
                    // A new line: insert, then read the generated id on the same connection, which
                    // the notes below need.
                    detailCommande.Enregistrer2(mysql_commande, false);
                    detailCommande.AttribuerIdApresCreation2(mysql_commande);
                    // A new line has no prior note to close, so this block goes straight to
                    // creating one when the status calls for it.
                    if (ctx.CrmActif)
                    {
                        Produit prod = ctx.Database.GetProduit.GetProduitParId(mysql_commande, detailCommande.idProduit);
                        var nomProduitActivite = string.Empty;
                        if (prod != null)
                            nomProduitActivite = (ctx.IsAnglais ? prod.descriptionAn : prod.descriptionFr) + ". ";

                        var statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.enCours;
                        if (detailCommande.TypeDeCommande == DetailCommande.Type.avisera)
                        {
                            infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + ": Will advice. " :
                                                           "Suivi de la commande # " + commande.NoCommande + ": En Avisera. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                            statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.avisera;
                        }
                        else if (detailCommande.TypeDeCommande == DetailCommande.Type.backorder)
                        {
                            infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + ": In back order. " :
                                                           "Suivi de la commande # " + commande.NoCommande + ": En back order. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                            statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.backorder;
                        }
                        else if (detailCommande.TypeDeCommande == DetailCommande.Type.reserveChezFourn)
                        {
                            infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + " Reserved at supplier's place. " :
                                                           "Suivi de la commande # " + commande.NoCommande + ": Réservé chez le fournisseur. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                            statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.reserve;
                        }

                        if (commande.ReferenceRensatix > 0 && detailCommande.TypeDeCommande != DetailCommande.Type.commande)
                        {
                            Transaction trs = ctx.Database.GetFacturation.GetTransactionParRef(mysql_commande, commande.ReferenceRensatix);

                            RENSATIX.Comptabilite.Client.Activite activiteTCC = ctx.Database.GetClient.GetActiviteParCtc(mysql_commande, trs.IdClient, commande.Id, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, (int)RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                            if (activiteTCC != null)
                            {

                                nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, activiteTCC.IdActivite, dateReceptionPrevue, statutActivite, RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                nte.Statut = false;
                                nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                nte.IdLigneCommande = detailCommande.idLigneCommande;
                                nte.Insert2(mysql_commande);

                                ctx.Database.GetCrm.UpdateActivite(mysql_commande, activiteTCC);
                            }
                            else
                            {
                                activiteTCC = new RENSATIX.Comptabilite.Client.Activite(0, commande.Id, trs.IdClient, RENSATIX.Comptabilite.Client.Activite.Category.suivi, statutActivite,
                                    RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, DateTime.Now, commande.Vendeur == 0 ? commande.Usager : commande.Vendeur);

                                activiteTCC.DateDu = dateReceptionPrevue;
                                activiteTCC.Details_note = infoDetail.ToUpper();
                                activiteTCC.Insert2(mysql_commande);

                                nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, activiteTCC.IdActivite, dateReceptionPrevue, statutActivite, activiteTCC.Categorie);
                                nte.Statut = false;
                                nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                nte.IdLigneCommande = detailCommande.idLigneCommande;
                                nte.Insert2(mysql_commande);

                                activiteTCC.IdNote = nte.IdNote;
                                activiteTCC.Update2(mysql_commande);

                            }
                        }
                        else if (detailCommande.TypeDeCommande != DetailCommande.Type.commande)
                        {
                            ParametreCrm paramCRM = ctx.Database.GetCrm.GetParametre(mysql_commande);
                            if (paramCRM.IdClientMagasinBC > 0)
                            {
                                RENSATIX.Comptabilite.Client.Activite act = ctx.Database.GetClient.GetActiviteParCtc(mysql_commande, paramCRM.IdClientMagasinBC, commande.Id, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, (int)RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                if (act != null)
                                {
                                    nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, act.IdActivite, dateReceptionPrevue, statutActivite, RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                    nte.Statut = false;
                                    nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                    nte.IdLigneCommande = detailCommande.idLigneCommande;
                                    nte.Insert2(mysql_commande);

                                    ctx.Database.GetCrm.UpdateActivite(mysql_commande, act);
                                }
                                else
                                {
                                    act = new RENSATIX.Comptabilite.Client.Activite(0, commande.Id, paramCRM.IdClientMagasinBC, RENSATIX.Comptabilite.Client.Activite.Category.suivi, statutActivite,
                                    RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, DateTime.Now, commande.Usager);

                                    act.DateDu = dateReceptionPrevue;
                                    act.Details_note = infoDetail.ToUpper();
                                    act.Insert2(mysql_commande);

                                    nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, act.IdActivite, dateReceptionPrevue, statutActivite, act.Categorie);
                                    nte.Statut = false;
                                    nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                    nte.IdLigneCommande = detailCommande.idLigneCommande;
                                    nte.Insert2(mysql_commande);

                                    act.IdNote = nte.IdNote;
                                    act.Update2(mysql_commande);
                                }


                            }
                        }

                    }
                }
                // On this branch the movement is recorded as creer for the line's full ordered
                // quantity.
                mouvementStock = new MouvementInv(mysql_commande, detailCommande.idProduit, detailCommande.idStock, commande.NoCommande, String.Empty,
                                                    (float)detailCommande.qteCommande, MouvementInv.Provenance.commande, MouvementInv.ActionPosee.creer,
                                                    detailCommande.idSuccursale, 0, ctx);
            }

            else
            {
                // Second branch, for every line not handled above. The stock is the one the caller
                // selected, otherwise the stock of the existing line, otherwise stock number 0 of
                // the product's catalog number. When none is found nothing is saved and the
                // returned line is null.
                MouvementInv mouvementStock;
                DetailCommande detailCommande2 = null;
                if (idLigneCommande > 0)
                    detailCommande2 = ctx.Database.GetCommande.GetDetailCommandeParId(mysql_commande, idLigneCommande);
                if (stockExistantSelectionner != null)
                    stock = stockExistantSelectionner;
                else if (detailCommande2 != null && detailCommande2.idStock > 0)
                    stock = ctx.Database.GetStock.GetStockParId(mysql_commande, detailCommande2.idStock);
                else
                {
                    // Last fallback: stock number 0 of the product's catalog number.
                    stock = ctx.Database.GetStock.GetStockParCodeProduitetNumStock(mysql_commande, 0, produitEnCours.numero);
                }

                if (stock != null)
                {
                    detailCommande = null;
                    if (idLigneCommande > 0)
                        detailCommande = ctx.Database.GetCommande.GetDetailCommandeParId(mysql_commande, idLigneCommande);
                    // Tags the stock with the order number; that change is only saved through
                    // UpdateStock, which runs only when no stock was selected.
                    stock.bonCommande = commande.NoCommande;
                    bool pasDePromo = false;
                    // pasDePromo is true while today falls inside the product's promotion window.
                    // That means a start date is set and reached, and there is either no end date
                    // (1, 1, 1) or an end date not yet passed.
                    if (produitEnCours != null && produitEnCours.DuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= produitEnCours.DuPromotion.Date)
                    {
                        if (produitEnCours.AuPromotion.Date == new DateTime(1, 1, 1).Date)
                            pasDePromo = true;
                        else if (DateTime.Now.Date <= produitEnCours.AuPromotion.Date)
                            pasDePromo = true;
                    }
                    // The stock's prices are updated only when the caller did not choose the stock
                    // explicitly.
                    if (stockExistantSelectionner == null)
                    {
                        if (detailCommande == null)
                        {
                            // New line: inside the promotion window only the freight is copied to
                            // the stock; otherwise cost, price and freight are copied.
                            if (pasDePromo)
                                UpdateStock(mysql_commande, stock, new object[,] { { false, 0 }, { false, 0 }, { true, provisionTransport } }, etiquette, fournisseur.Numero, nbreUniteParBoite, piedCarreTotal, nbreBoiteParPalette, ctx);
                            else
                                UpdateStock(mysql_commande, stock, new object[,] { { true, cout }, { true, prix }, { true, provisionTransport } }, etiquette, fournisseur.Numero, nbreUniteParBoite, piedCarreTotal, nbreBoiteParPalette, ctx);
                            // The average cost is recalculated only outside the promotion window
                            // and for a non-zero cost, using the quantity after the unit
                            // conversion above.
                            if (!pasDePromo && cout != 0)
                                Methodes.CalculerCoutMoyen2(mysql_commande, produitEnCours.id, Convert.ToDecimal(cout), qteCommander, null);
                        }
                        else
                        {
                            // Existing line: each row of mtn is [flag, value] for cost, price and
                            // freight, with the flag set only when that value is to be written. A
                            // value cell left unset is never read, because UpdateStock checks the
                            // flag first.
                            object[,] mtn = new object[3, 2];
                            // A changed, non-zero cost outside the promotion window updates the
                            // stock and recalculates the average cost, passing the stored line
                            // along. For genereStock categories the cost is written even when
                            // unchanged.
                            if (cout != detailCommande.cout && !pasDePromo && cout != 0)
                            {
                                mtn[0, 0] = true;//cout
                                mtn[0, 1] = cout;//cout
                                Methodes.CalculerCoutMoyen2(mysql_commande, produitEnCours.id, Convert.ToDecimal(cout), qteCommander, detailCommande);
                            }
                            else if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                            {
                                mtn[0, 0] = true;//cout
                                mtn[0, 1] = cout;//cout
                            }
                            else
                                mtn[0, 0] = false;//cout

                            // The retail price is copied only when it changed and no promotion is
                            // running.
                            if (prix != detailCommande.PrixDetail && !pasDePromo)
                            {
                                mtn[1, 0] = true;//prix
                                mtn[1, 1] = prix;
                            }
                            else
                            {
                                mtn[1, 0] = false;//prix
                            }
                            // Freight is compared with the stored line and copied when changed,
                            // even during a promotion.
                            if (provisionTransport != detailCommande.fraisTransport)
                            {
                                mtn[2, 0] = true;//fraisTransport
                                mtn[2, 1] = provisionTransport;
                            }
                            else
                            {
                                mtn[2, 0] = false;//fraisTransport
                            }
                            // UpdateStock saves the stock and, for genereStock categories, applies
                            // the retail price to all of the product's stocks.
                            UpdateStock(mysql_commande, stock, mtn, etiquette, fournisseur.Numero, nbreUniteParBoite, piedCarreTotal, nbreBoiteParPalette, ctx);
                        }
                    }

                    // Editing an existing line on this branch; qteOriginaleTemp keeps the stored
                    // quantity for the movement delta below.
                    if (detailCommande != null)
                    {
                        //Get des valeurs originales
                        qteOriginale = detailCommande.qteCommande;
                        dateOriginale = detailCommande.dateLivraisonPrevue;
                        statutOriginal = detailCommande.TypeDeCommande;

                        decimal qteOriginaleTemp = detailCommande.qteCommande;
                        // Same add-old, subtract-new adjustment as the first branch, without the
                        // clamp: ACommander 2, previous 10, new 12 gives 0.
                        detailCommande.ACommander += detailCommande.qteCommande;
                        // Ordering more than the stored quantity reopens the line, setting
                        // ReceptionFinale back to false.
                        if (Methodes.champDecimal(qteCommander) > detailCommande.qteCommande)
                            detailCommande.ReceptionFinale = false;
                        // A line previously saved with quantity 0 is reported as a creation.
                        if (detailCommande.qteCommande == 0)
                            estUneModification = false;
                        detailCommande.idStock = stock.id;
                        detailCommande.idProduit = produitEnCours.id;
                        detailCommande.qteCommande = qteCommander;
                        detailCommande.cout = cout;
                        detailCommande.PrixDetail = prix;
                        detailCommande.etiquette = etiquette;
                        detailCommande.fraisTransport = provisionTransport;
                        detailCommande.dateLivraisonPrevue = dateReceptionPrevue != null ? dateReceptionPrevue.Value : new DateTime(1, 1, 1);
                        detailCommande.idUMesure = produitEnCours.uniteMesure;
                        detailCommande.idSuccursale = commande.IdSuccursale;
                        detailCommande.CoutDeviseEtrangere = coutCommandeDevEtr;
                        detailCommande.QuantiteMC = qteCommandeMc;
                        detailCommande.ConversionMetreCarre = produitEnCours.ConversionMetreCarre;
                        detailCommande.ACommander -= detailCommande.qteCommande;

                        if (idModeLivraison == null)
                            detailCommande.ModeLivraison = 0;
                        else
                            detailCommande.ModeLivraison = idModeLivraison.Value;

                        // Same flag precedence as the first branch.
                        if (avisera)
                            detailCommande.TypeDeCommande = DetailCommande.Type.avisera;
                        else if (backorder)
                            detailCommande.TypeDeCommande = DetailCommande.Type.backorder;
                        else if (resChezFourn)
                            detailCommande.TypeDeCommande = DetailCommande.Type.reserveChezFourn;
                        else
                            detailCommande.TypeDeCommande = DetailCommande.Type.commande;

                        // Service lines may take the caller's description; an empty description
                        // keeps whatever is stored.
                        if (categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                        {
                            detailCommande.Service = true;
                            if (!string.IsNullOrEmpty(description))
                            {
                                detailCommande.Description = description;
                            }
                        }

                        else
                            detailCommande.Service = false;


                        // The surcharge is refreshed only while the line is not finally received,
                        // so a closed line keeps the surcharge it had.
                        if (!detailCommande.ReceptionFinale)
                        {
                            detailCommande.SurchargeAchat = produitEnCours.SurchargeAchat;
                            if (produitEnCours.SurchargeAchat == null || produitEnCours.SurchargeAchat <= 0)
                                detailCommande.SurchargeAchat = ctx.Database.GetProvisionTransport.GetSurcharge(mysql_commande, fournisseur.IdFournisseur, produitEnCours.categorie);
                        }

                        bool noteStatusChange = false;
                        // Compares with the status captured above rather than re-reading the row
                        // as the first branch does. The note handling that follows matches the
                        // first branch.
                        if (statutOriginal != detailCommande.TypeDeCommande && ctx.CrmActif)
                        {
                            nte = ctx.Database.GetClient.GetNoteParIdLigneCommande(mysql_commande, detailCommande.idLigneCommande);
                            if (nte != null)
                            {
                                nte.Statut = true;
                                nte.StatutNote = RENSATIX.Comptabilite.Client.Activite.Status.complete;
                                nte.IdLigneCommande = 0;
                                nte.Update2(mysql_commande);
                                nte.DeleteReminder2(mysql_commande, ctx.IdUsager);
                                ctx.Database.GetCrm.UpdateActivite(mysql_commande, ctx.Database.GetClient.GetActiviteParId(mysql_commande, nte.IdActivite));
                            }
                            noteStatusChange = true;
                        }
                        else if (ctx.CrmActif)
                        {
                            nte = ctx.Database.GetClient.GetNoteParIdLigneCommande(mysql_commande, detailCommande.idLigneCommande);
                            if (nte != null)
                            {
                                nte.DateNote = dateReceptionPrevue;
                                nte.Update2(mysql_commande);
                                ctx.Database.GetCrm.UpdateActivite(mysql_commande, ctx.Database.GetClient.GetActiviteParId(mysql_commande, nte.IdActivite));
                            }
                        }

                        detailCommande.Enregistrer2(mysql_commande, true);
                        detailCommande.UpdateCoutReception2(mysql_commande);

                        // Note creation follows the same rules as in the first branch.
                        if ((noteStatusChange || nte == null) && ctx.CrmActif)
                        {
                            Produit prod = ctx.Database.GetProduit.GetProduitParId(mysql_commande, detailCommande.idProduit);
                            var nomProduitActivite = string.Empty;
                            if (prod != null)
                                nomProduitActivite = (ctx.IsAnglais ? prod.descriptionAn : prod.descriptionFr) + ". ";

                            var statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.enCours;
                            if (detailCommande.TypeDeCommande == DetailCommande.Type.avisera)
                            {
                                infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + ": Will advice. " :
                                                               "Suivi de la commande # " + commande.NoCommande + ": En Avisera. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                                statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.avisera;
                            }
                            else if (detailCommande.TypeDeCommande == DetailCommande.Type.backorder)
                            {
                                infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + ": In back order. " :
                                                               "Suivi de la commande # " + commande.NoCommande + ": En back order. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                                statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.backorder;
                            }
                            else if (detailCommande.TypeDeCommande == DetailCommande.Type.reserveChezFourn)
                            {
                                infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + " Reserved at supplier's place. " :
                                                               "Suivi de la commande # " + commande.NoCommande + ": Réservé chez le fournisseur. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                                statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.reserve;
                            }

                            if (commande.ReferenceRensatix > 0 && detailCommande.TypeDeCommande != DetailCommande.Type.commande)
                            {
                                Transaction trs = ctx.Database.GetFacturation.GetTransactionParRef(mysql_commande, commande.ReferenceRensatix);

                                RENSATIX.Comptabilite.Client.Activite activiteTCC = ctx.Database.GetClient.GetActiviteParCtc(mysql_commande, trs.IdClient, commande.Id, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, (int)RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                if (activiteTCC != null)
                                {

                                    nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, activiteTCC.IdActivite, dateReceptionPrevue, statutActivite, RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                    nte.Statut = false;
                                    nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                    nte.IdLigneCommande = detailCommande.idLigneCommande;
                                    nte.Insert2(mysql_commande);

                                    ctx.Database.GetCrm.UpdateActivite(mysql_commande, activiteTCC);
                                }
                                else
                                {
                                    activiteTCC = new RENSATIX.Comptabilite.Client.Activite(0, commande.Id, trs.IdClient, RENSATIX.Comptabilite.Client.Activite.Category.suivi, statutActivite,
                                        RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, DateTime.Now, commande.Vendeur == 0 ? commande.Usager : commande.Vendeur);

                                    activiteTCC.DateDu = dateReceptionPrevue;
                                    activiteTCC.Details_note = infoDetail.ToUpper();
                                    activiteTCC.Insert2(mysql_commande);

                                    nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, activiteTCC.IdActivite, dateReceptionPrevue, statutActivite, activiteTCC.Categorie);
                                    nte.Statut = false;
                                    nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                    nte.IdLigneCommande = detailCommande.idLigneCommande;
                                    nte.Insert2(mysql_commande);

                                    activiteTCC.IdNote = nte.IdNote;
                                    activiteTCC.Update2(mysql_commande);

                                }
                            }
                            else if (detailCommande.TypeDeCommande != DetailCommande.Type.commande)
                            {
                                ParametreCrm paramCRM = ctx.Database.GetCrm.GetParametre(mysql_commande);
                                if (paramCRM.IdClientMagasinBC > 0)
                                {
                                    RENSATIX.Comptabilite.Client.Activite act = ctx.Database.GetClient.GetActiviteParCtc(mysql_commande, paramCRM.IdClientMagasinBC, commande.Id, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, (int)RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                    if (act != null)
                                    {
                                        nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, act.IdActivite, dateReceptionPrevue, statutActivite, RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                        nte.Statut = false;
                                        nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                        nte.IdLigneCommande = detailCommande.idLigneCommande;
                                        nte.Insert2(mysql_commande);

                                        ctx.Database.GetCrm.UpdateActivite(mysql_commande, act);
                                    }
                                    else
                                    {
                                        act = new RENSATIX.Comptabilite.Client.Activite(0, commande.Id, paramCRM.IdClientMagasinBC, RENSATIX.Comptabilite.Client.Activite.Category.suivi, statutActivite,
                                        RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, DateTime.Now, commande.Usager);

                                        act.DateDu = dateReceptionPrevue;
                                        act.Details_note = infoDetail.ToUpper();
                                        act.Insert2(mysql_commande);

                                        nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, act.IdActivite, dateReceptionPrevue, statutActivite, act.Categorie);
                                        nte.Statut = false;
                                        nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                        nte.IdLigneCommande = detailCommande.idLigneCommande;
                                        nte.Insert2(mysql_commande);

                                        act.IdNote = nte.IdNote;
                                        act.Update2(mysql_commande);
                                    }


                                }
                            }

                        }

                        // The movement records only the change in quantity: 10 stored and 12
                        // entered logs +2, and a reduction logs a negative amount.
                        mouvementStock = new MouvementInv(mysql_commande, detailCommande.idProduit, detailCommande.idStock, commande.NoCommande, String.Empty,
                                                        (float)(detailCommande.qteCommande - qteOriginaleTemp), MouvementInv.Provenance.commande, MouvementInv.ActionPosee.modifier,
                                                        detailCommande.idSuccursale, 0, ctx);
                    }

                    else
                    {
                        // New line on an existing stock. It is always a creation, saved with an
                        // insert followed by the id read-back.
                        estUneModification = false;
                        detailCommande = new DetailCommande();
                        detailCommande.SequenceBv = idLigneTransaction;
                        detailCommande.idCommande = commande.Id;
                        detailCommande.idSuccursale = commande.IdSuccursale;
                        detailCommande.idStock = stock.id;
                        detailCommande.idProduit = produitEnCours.id;
                        detailCommande.qteCommande = qteCommander;
                        detailCommande.qteRecu = 0;
                        detailCommande.cout = cout;
                        detailCommande.PrixDetail = prix;
                        detailCommande.etiquette = etiquette;
                        detailCommande.fraisTransport = provisionTransport;
                        detailCommande.dateReception = new DateTime(1, 1, 1);
                        detailCommande.CoutDeviseEtrangere = coutCommandeDevEtr;
                        detailCommande.QuantiteMC = qteCommandeMc;
                        detailCommande.ConversionMetreCarre = produitEnCours.ConversionMetreCarre;
                        detailCommande.dateLivraisonPrevue = dateReceptionPrevue != null ? dateReceptionPrevue.Value : new DateTime(1, 1, 1);
                        detailCommande.idUMesure = produitEnCours.uniteMesure;
                        detailCommande.ReceptionFinale = false;
                        detailCommande.ModeLivraison = idModeLivraison != null ? idModeLivraison.Value : 0;

                        // Service lines get the caller's description when it is not empty.
                        if (categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)                        {
                            detailCommande.Service = true;
                            if (!string.IsNullOrEmpty(description))
                            {
                                detailCommande.Description = description;
                            }
                        }
                            
                        else
                            detailCommande.Service = false;

                        // Same surcharge rule as the first branch: the product's own positive
                        // surcharge, otherwise the supplier and category value.
                        detailCommande.SurchargeAchat = produitEnCours.SurchargeAchat;
                        if (produitEnCours.SurchargeAchat == null || produitEnCours.SurchargeAchat <= 0)
                            detailCommande.SurchargeAchat = ctx.Database.GetProvisionTransport.GetSurcharge(mysql_commande, fournisseur.IdFournisseur, produitEnCours.categorie);

                        if (avisera)
                            detailCommande.TypeDeCommande = DetailCommande.Type.avisera;
                        else if (backorder)
                            detailCommande.TypeDeCommande = DetailCommande.Type.backorder;
                        else if (resChezFourn)
                            detailCommande.TypeDeCommande = DetailCommande.Type.reserveChezFourn;
                        else
                            detailCommande.TypeDeCommande = DetailCommande.Type.commande;

                        // The insert comes before the note code, which needs the generated id.
                        detailCommande.Enregistrer2(mysql_commande, false);
                        detailCommande.AttribuerIdApresCreation2(mysql_commande);

                        if (ctx.CrmActif)
                        {
                            Produit prod = ctx.Database.GetProduit.GetProduitParId(mysql_commande, detailCommande.idProduit);
                            var nomProduitActivite = string.Empty;
                            if (prod != null)
                                nomProduitActivite = (ctx.IsAnglais ? prod.descriptionAn : prod.descriptionFr) + ". ";

                            var statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.enCours;
                            if (detailCommande.TypeDeCommande == DetailCommande.Type.avisera)
                            {
                                infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + ": Will advice. " :
                                                               "Suivi de la commande # " + commande.NoCommande + ": En Avisera. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                                statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.avisera;
                            }
                            else if (detailCommande.TypeDeCommande == DetailCommande.Type.backorder)
                            {
                                infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + ": In back order. " :
                                                               "Suivi de la commande # " + commande.NoCommande + ": En back order. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                                statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.backorder;
                            }
                            else if (detailCommande.TypeDeCommande == DetailCommande.Type.reserveChezFourn)
                            {
                                infoDetail = (ctx.IsAnglais ? "Follow-up on purchase order # " + commande.NoCommande + " Reserved at supplier's place. " :
                                                               "Suivi de la commande # " + commande.NoCommande + ": Réservé chez le fournisseur. ") + (!string.IsNullOrWhiteSpace(nomProduitActivite) ? Environment.NewLine + nomProduitActivite : "") + commentaireRappel;
                                statutActivite = RENSATIX.Comptabilite.Client.Activite.Status.reserve;
                            }

                            if (commande.ReferenceRensatix > 0 && detailCommande.TypeDeCommande != DetailCommande.Type.commande)
                            {
                                Transaction trs = ctx.Database.GetFacturation.GetTransactionParRef(mysql_commande, commande.ReferenceRensatix);

                                RENSATIX.Comptabilite.Client.Activite activiteTCC = ctx.Database.GetClient.GetActiviteParCtc(mysql_commande, trs.IdClient, commande.Id, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, (int)RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                if (activiteTCC != null)
                                {

                                    nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, activiteTCC.IdActivite, dateReceptionPrevue, statutActivite, RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                    nte.Statut = false;
                                    nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                    nte.IdLigneCommande = detailCommande.idLigneCommande;
                                    nte.Insert2(mysql_commande);

                                    ctx.Database.GetCrm.UpdateActivite(mysql_commande, activiteTCC);
                                }
                                else
                                {
                                    activiteTCC = new RENSATIX.Comptabilite.Client.Activite(0, commande.Id, trs.IdClient, RENSATIX.Comptabilite.Client.Activite.Category.suivi, statutActivite,
                                        RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, DateTime.Now, commande.Vendeur == 0 ? commande.Usager : commande.Vendeur);

                                    activiteTCC.DateDu = dateReceptionPrevue;
                                    activiteTCC.Details_note = infoDetail.ToUpper();
                                    activiteTCC.Insert2(mysql_commande);

                                    nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, activiteTCC.IdActivite, dateReceptionPrevue, statutActivite, activiteTCC.Categorie);
                                    nte.Statut = false;
                                    nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                    nte.IdLigneCommande = detailCommande.idLigneCommande;
                                    nte.Insert2(mysql_commande);

                                    activiteTCC.IdNote = nte.IdNote;
                                    activiteTCC.Update2(mysql_commande);

                                }
                            }
                            else if (detailCommande.TypeDeCommande != DetailCommande.Type.commande)
                            {
                                ParametreCrm paramCRM = ctx.Database.GetCrm.GetParametre(mysql_commande);
                                if (paramCRM.IdClientMagasinBC > 0)
                                {
                                    RENSATIX.Comptabilite.Client.Activite act = ctx.Database.GetClient.GetActiviteParCtc(mysql_commande, paramCRM.IdClientMagasinBC, commande.Id, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, (int)RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                    if (act != null)
                                    {
                                        nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, act.IdActivite, dateReceptionPrevue, statutActivite, RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                                        nte.Statut = false;
                                        nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                        nte.IdLigneCommande = detailCommande.idLigneCommande;
                                        nte.Insert2(mysql_commande);

                                        ctx.Database.GetCrm.UpdateActivite(mysql_commande, act);
                                    }
                                    else
                                    {
                                        act = new RENSATIX.Comptabilite.Client.Activite(0, commande.Id, paramCRM.IdClientMagasinBC, RENSATIX.Comptabilite.Client.Activite.Category.suivi, statutActivite,
                                        RENSATIX.Comptabilite.Client.Activite.TypeActivite.boncommande, DateTime.Now, commande.Usager);

                                        act.DateDu = dateReceptionPrevue;
                                        act.Details_note = infoDetail.ToUpper();

                                        act.Insert2(mysql_commande);

                                        nte = new Note(0, ctx.IdUsager, "", infoDetail.ToUpper(), DateTime.Now, RENSATIX.Comptabilite.Client.Note.Type.note, false, act.IdActivite, dateReceptionPrevue, statutActivite, act.Categorie);
                                        nte.Statut = false;
                                        nte.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                        nte.IdLigneCommande = detailCommande.idLigneCommande;
                                        nte.Insert2(mysql_commande);

                                        act.IdNote = nte.IdNote;
                                        act.Update2(mysql_commande);
                                    }
                                }

                            }
                        }
                        mouvementStock = new MouvementInv(mysql_commande, detailCommande.idProduit, detailCommande.idStock, commande.NoCommande, String.Empty,
                                                        (float)detailCommande.qteCommande, MouvementInv.Provenance.commande, MouvementInv.ActionPosee.creer,
                                                        detailCommande.idSuccursale, 0, ctx);
                    }

                }
            }

            // Final step for lines that came from a sales line without a product. The
            // transaction's detail lines with the same description receive this line's product and
            // stock; the line's link to the single sales line is then cleared and saved again.
            // This step needs a saved line, a stock and a non-blank description.
            if (alreadySetDescriptionFromTransaction && detailCommande != null && stock != null && 
                detailCommande.SequenceBv > 0 && transactionDetailForInventory != null && !string.IsNullOrWhiteSpace(transactionDetailForInventory.Description))
            {

                Transaction.Detail.UpdateDetailEnBatchParDescriptionEtIdTransaction(mysql_commande, transactionDetailForInventory.IdTransaction, 
                    transactionDetailForInventory.Description, detailCommande.idProduit, detailCommande.idStock, true);
                detailCommande.SequenceBv = 0; //reset the link to purchase order.
                detailCommande.Enregistrer2(mysql_commande, true);
            }

            // detailCommande is null when the second branch found no stock.
            return (detailCommande, nte, estUneModification);
        }

        /// <summary>
        /// Keeps the user's reminder for one order line in step with the line's state. A reminder
        /// is wanted when three conditions hold: an expected date other than (1, 1, 1) is set, the
        /// line is backorder or avisera, and the reminder choice index is neither 7 nor -1. With
        /// CRM active and a note given, the note's reminder for this user follows the same
        /// decision.
        /// </summary>
        public static void CommanderDetailPartie2(MySqlCommand commande, int idLigneCommande, DateTime dateRappel, string commentaireRappel, bool avisera, bool backorder,
            int cmbDateRappelSelectedIndex, DateTime? dateReceptionPrevue, Note note, CommandeContext ctx = null)
        {
            if (ctx == null)
                ctx = CommandeContext.FromSingleton();

            // Looks up this user's reminder for the line through the caller's command.
            Rappel rappel = Rappel.GetRappelParUsagerEtDtlComm2(commande, ctx.IdUsager, idLigneCommande, true);
            if (rappel == null)
            {
                // No reminder yet: one is created only when wanted. Both backorder and avisera
                // create a reminder of type backOrder with the given date and comment.
                if ((dateReceptionPrevue != null && dateReceptionPrevue.Value != new DateTime(1, 1, 1) && backorder | avisera) && cmbDateRappelSelectedIndex != 7
                    && cmbDateRappelSelectedIndex != -1)
                {
                    rappel = new Rappel(0, ctx.IdUsager, idLigneCommande, 0);
                    rappel.Commentaire = commentaireRappel;
                    rappel.DateDeRappel = dateRappel;
                    rappel.TypeDeRappel = Rappel.Type.backOrder;
                    rappel.Insert2(commande);
                    if (note != null && ctx.CrmActif)
                    {
                        var newReminder = new Comptabilite.Client.Note.Rappel(note.IdNote, ctx.IdUsager, dateRappel);
                        // Any existing note reminder for this user is deleted before the new one
                        // is inserted, so the user holds a single reminder on the note.
                        newReminder.DeleteAvecUsager2(commande);
                        newReminder.Insert2(commande);
                    }
                }
            }
            else
            {
                // A reminder exists: it is deleted when no longer wanted or when the index is -1.
                // Otherwise it moves to the new date and comment, and the note is postponed to the
                // same date.
                if (!((dateReceptionPrevue != null && dateReceptionPrevue.Value != new DateTime(1, 1, 1)) && (backorder || avisera) && cmbDateRappelSelectedIndex != 7)
                    || cmbDateRappelSelectedIndex == -1)
                {
                    rappel.Delete2(commande);
                    if (note != null && ctx.CrmActif)
                    {
                        var rappelUsager = ctx.Database.GetClient.GetLstUsagersRappel(commande, note.IdNote).Find(r => r.IdUsager_Rappel == ctx.IdUsager);
                        if (rappelUsager != null)
                            rappelUsager.DeleteAvecUsager2(commande);
                    }

                }
                else
                {
                    rappel.Commentaire = commentaireRappel;
                    rappel.DateDeRappel = dateRappel;
                    rappel.Update2(commande);
                    if (note != null && ctx.CrmActif)
                    {
                        note.PostPone2(commande, dateRappel, null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Classe permettant de faire la pensultieme etape de  <see cref="Entites.DetailCommande.CommanderDetail(MySqlCommand, CommandeFournisseur, Produit, bool, decimal, int, int, double, double, double, string, decimal, decimal, decimal, RENSATIX.Comptabilite.Fournisseur, decimal, bool, bool, bool, bool, bool, DateTime?, int?, string, Stock, ref decimal?, ref DateTime?, ref Type?)"/>
        /// </summary>
        /// <remarks>
        /// Si la méthode lance une exception, il est de votre devoir de gérer les modifications qui n'auront pas été commité dans la bd.
        /// </remarks>
        public static void CommanderDetailPartie3(MySqlCommand commande, DetailCommande dc, Produit produitEnCours, Categories categorie, int idFournisseur, string numeroCommande,
            string commentaire, bool detailCommandeExist, bool commandeConfirmer, decimal? qteOriginale, DateTime? dateOriginale,
            Type? statutOriginal, CommandeFournisseur commandeFournisseur, CommandeContext? ctx = null)
        {
            // Propagates a saved order line to the sales side, using the values CommanderDetail
            // returned. A line linked to a sales line (SequenceBv above 0) updates that line's
            // stock, product, cost, freight, unit, description and quantity, rebuilds its
            // reservations and logs price and cost deltas. An unlinked line on an order with a
            // sales reference updates all of that transaction's lines for the product. Other
            // unlinked lines grow or shrink their reservations. Notifications follow when the
            // order is confirmed, and every write goes through the caller's command.
            if (ctx == null)
                ctx = CommandeContext.FromSingleton();

            // Stored on the context before any other work.
            ctx.LigneConfirmation = dc.SequenceBv;

            if (dc.SequenceBv > 0)
            {
                // A SequenceBv that no longer matches a sales line skips all of the linked-line
                // work, including the notifications inside it.
                var detailBV =  ctx.Database.GetFacturation.GetDetailParId(commande, dc.SequenceBv);
                if (detailBV != null)
                {
                    // The transaction supplies the seller, reference, branch and transport setting
                    // used below.
                    Transaction transac = ctx.Database.GetFacturation.GetTransactionParId(commande, detailBV.IdTransaction);
                    // Snapshot of the sales line before any change, with 0 for each missing value;
                    // it is used to measure the price and cost deltas at the end.
                    decimal qte = detailBV.QteVendue.HasValue ? detailBV.QteVendue.Value : 0m;
                    decimal coutOriginal = detailBV.Cout.HasValue ? detailBV.Cout.Value : 0m;
                    decimal transportOriginal = detailBV.ProvisionTransport.HasValue ? detailBV.ProvisionTransport.Value : 0m;
                    decimal prixDetailOriginal = detailBV.Prix.HasValue ? detailBV.Prix.Value : 0m;
                    decimal escompte = detailBV.Escompte.HasValue ? detailBV.Escompte.Value : 0m;

                    // Old totals: the discounted price, then cost plus freight, each times the
                    // quantity. Example: quantity 3, price 20.00 and discount 0.10 give 3 × 18.00
                    // = 54.00; cost 12.00 and freight 1.50 give 3 × 13.50 = 40.50.
                    decimal prixPourAffichageTransac = Math.Round(qte * Math.Round(prixDetailOriginal - (prixDetailOriginal * escompte), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                    decimal coutPourAffichageTransac = Math.Round(qte * (coutOriginal + transportOriginal), 2, MidpointRounding.AwayFromZero);

                    // Kept to detect a product change, which then has to be propagated to the
                    // project lines.
                    int? idProduitOriginal = detailBV.IdProduit;

                    // The sales line now points to this supplier and to the order line's stock and
                    // product.
                    detailBV.IdFournisseur = idFournisseur;
                    detailBV.IdStock = dc.idStock;
                    detailBV.IdProduit = dc.idProduit;

                    // Cost-management parameters are read through the caller's command.
                    Parametre parametre = new Parametre(commande);
                    // When the parameters ask for the average cost, the sales cost is the average
                    // order cost for this sales line, rounded to two decimals; otherwise it is the
                    // order line's base cost.
                    if (parametre.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                    {
                        detailBV.Cout = Math.Round(ctx.Database.GetCommande.GetCoutMoyenPourCommandeParIdLigneTransaction(commande, detailBV.IdLigneTransaction), 2, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        detailBV.Cout = (decimal)dc.cout;
                    }
                    
                    // Freight is copied only when the transaction does not manage transport itself
                    // (TransportGere null or false).
                    if (!transac.TransportGere.HasValue || !transac.TransportGere.Value)
                        detailBV.ProvisionTransport = Convert.ToDecimal(dc.fraisTransport);

                    Mesure uniteMesureOriginale = ctx.LstMesures.Find(m => m.Id == detailBV.IdUniteMesure);
                    Mesure uniteMesureDeCommande = ctx.LstMesures.Find(m => m.Id == dc.idUMesure);
                    // ??? is shown in messages when a unit id is not in the list.
                    string uniteMesureOrg = "???";
                    if (uniteMesureOriginale != null)
                        uniteMesureOrg = uniteMesureOriginale.Code;
                    string uniteMesureCmd = "???";
                    if (uniteMesureDeCommande != null)
                        uniteMesureCmd = uniteMesureDeCommande.Code;

                    bool modifUMesure = false;
                    // A sales line not yet invoiced whose unit differs from the order's takes the
                    // order's unit, quantity and retail price, and the seller is notified.
                    // modifUMesure then suppresses the quantity question below, since the quantity
                    // was just aligned.
                    if (!detailBV.IdFacture.HasValue && detailBV.IdUniteMesure != dc.idUMesure)
                    {
                        detailBV.IdUniteMesure = dc.idUMesure;
                        detailBV.QteVendue = Convert.ToDecimal(dc.qteCommande);
                        detailBV.Prix = Convert.ToDecimal(dc.PrixDetail);
                        detailBV.UpdatePrixRegulier(commande, Convert.ToDecimal(dc.PrixDetail));
                        modifUMesure = true;
                        // The seller is told that the unit and retail price were replaced; the
                        // notification has type changementQte.
                        Notification notificationAfficher = new Notification();
                        notificationAfficher.AGroupeUsager = Notification.GroupNotification.aucun;
                        notificationAfficher.AUsager = transac.IdUsagerVendeur;
                        if (ctx.IsAnglais)
                            notificationAfficher.Commentaire = string.Format("The unit of measure has been changed from {0} to {1} and the retail price too. Please adjust accordingly.", uniteMesureOrg, uniteMesureCmd);
                        else
                            notificationAfficher.Commentaire = string.Format("L'unité de mesure a été changé de {0} à {1} et le prix de détail aussi. Veuillez ajuster en conséquence.", uniteMesureOrg, uniteMesureCmd);

                        notificationAfficher.commentaireGlobal = string.Empty;
                        notificationAfficher.Date = DateTime.Now;
                        notificationAfficher.DeUsager = ctx.IdUsager;
                        notificationAfficher.idLigneTransaction = detailBV.IdLigneTransaction;
                        notificationAfficher.numReference = transac.Reference.ToString();
                        notificationAfficher.typeNotification = Notification.TypeNotification.changementQte;
                        notificationAfficher.IdSuccursale = transac.IdSuccursale;
                        notificationAfficher.InsertDuMobile2(commande, ctx.IdUsager);                            
                    }
                    else
                    {
                        //on est modif un produit
                        Transaction.DemandeCommande.Detail demande = ctx.Database.GetProduitACommander.GetDemandeModifNonTraite(commande, dc.SequenceBv);
                        // Otherwise, when an untreated product-change request points to this
                        // product and the sales price differs, the user is asked whether to copy
                        // the order's retail price. A yes updates both the price and the regular
                        // price.
                        if (demande != null && demande.DemandeDeModification == Transaction.DemandeCommande.DemandeModification.changementProduit 
                            && demande.IdProduitChangement.GetValueOrDefault() == dc.idProduit && detailBV.Prix.GetValueOrDefault() != Convert.ToDecimal(dc.PrixDetail))
                        {
                            string txt;
                            if (ctx.IsAnglais)
                                txt = string.Format("Do you want to change the price in the purchase agreement? Price in Purchase agreement : {0}, New price: {1}", detailBV.Prix.GetValueOrDefault().ToString("C2"), Convert.ToDecimal(dc.PrixDetail).ToString("C2"));
                            else
                                txt = string.Format("Voulez-vous modifier le prix de vente dans le bon de vente? Prix dans le bon de vente : {0}, Nouveau prix {1}", detailBV.Prix.GetValueOrDefault().ToString("C2"), Convert.ToDecimal(dc.PrixDetail).ToString("C2"));

                            // ConfirmerQuestion receives a key, the question and a title; the
                            // price changes only on a positive answer.
                            if (ctx.ConfirmerQuestion("changementPrixBV", txt, "Attention"))
                            {
                                detailBV.Prix = Convert.ToDecimal(dc.PrixDetail);
                                detailBV.UpdatePrixRegulier(commande, Convert.ToDecimal(dc.PrixDetail));
                            }
                        }
                    }

                    // The sales description becomes the product's, in English when the interface
                    // is English and an English text exists. CategoriePourStoreToile categories
                    // keep their own description.
                    if (!categorie.CategoriePourStoreToile)
                    {
                        if (ctx.IsAnglais && !string.IsNullOrWhiteSpace(produitEnCours.descriptionAn))
                            detailBV.Description = produitEnCours.descriptionAn;
                        else
                            detailBV.Description = produitEnCours.descriptionFr;
                    }

                    // Quantity reserved on this sales line by other order lines.
                    var lstPriorite = ctx.Database.GetPriorite.GetPrioriteParIdLigneTransac(commande, detailBV.IdLigneTransaction, null);
                    decimal prioriteAPrendreEnCompte = lstPriorite.FindAll(p => p.IdLigneCommande != dc.idLigneCommande).Sum(p => p.Quantite);

                    // An uninvoiced sales line prompts the user when its sold quantity, less what
                    // other order lines reserve, differs from the ordered quantity. Example: sold
                    // 10, others reserve 4, ordered 5; 5 ≠ 6, so the question appears. A yes sets
                    // the sold quantity to the ordered one, zeroes ACommander, saves the order
                    // line and notifies the seller of the before and after quantities.
                    if (!detailBV.IdFacture.HasValue && dc.qteCommande != (detailBV.QteVendue.HasValue ? detailBV.QteVendue.Value : 0) - prioriteAPrendreEnCompte && !modifUMesure)
                    {
                        string txt;
                        if (ctx.IsAnglais)
                            txt = string.Format("Do you want to change the quantity in the purchase agreement? Quantity in Purchase agreement : {0} {1}", Methodes.DecimalToString((detailBV.QteVendue.HasValue ? detailBV.QteVendue.Value : 0)), uniteMesureOrg);
                        else
                            txt = string.Format("Voulez-vous modifier la quantité dans le bon de vente? Quantité dans le bon de vente : {0} {1}", Methodes.DecimalToString((detailBV.QteVendue.HasValue ? detailBV.QteVendue.Value : 0)), uniteMesureOrg);

                        if (ctx.ConfirmerQuestion("changementQteBV", txt, "Attention"))
                        {
                            decimal qteOriginaleMsg = detailBV.QteVendue.HasValue ? detailBV.QteVendue.Value : 0;
                            // The sold quantity now equals the ordered quantity, so nothing
                            // remains to order on this line.
                            detailBV.QteVendue = dc.qteCommande;
                            dc.ACommander = 0;
                            dc.Enregistrer2(commande, true);
                            Notification notification = new Notification();
                            notification.AGroupeUsager = Notification.GroupNotification.aucun;
                            notification.AUsager = transac.IdUsagerVendeur;
                            if (ctx.IsAnglais)
                                notification.Commentaire = string.Format("Product quantity : {0} was changed in the purchase order : {1} | Before : {2} {3}, After : {4} {5}", produitEnCours.descriptionAn, numeroCommande, Methodes.DecimalToString(qteOriginaleMsg), uniteMesureOrg, Methodes.DecimalToString(dc.qteCommande), uniteMesureCmd);
                            else
                                notification.Commentaire = string.Format("La quantité du produit : {0} a été modifiée dans le bon de commande : {1} | Avant : {2} {3}, Après : {4} {5}", produitEnCours.descriptionFr, numeroCommande, Methodes.DecimalToString(qteOriginaleMsg), uniteMesureOrg, Methodes.DecimalToString(dc.qteCommande), uniteMesureCmd);

                            notification.commentaireGlobal = ctx.IsAnglais ? "Change of Qty" : "Changement de Qté";
                            notification.Date = DateTime.Now;
                            notification.DeUsager = ctx.IdUsager;
                            notification.idLigneTransaction = detailBV.IdLigneTransaction;
                            notification.numReference = transac.Reference.ToString();
                            notification.typeNotification = Notification.TypeNotification.changementQte;
                            notification.IdSuccursale = transac.IdSuccursale;
                            notification.InsertDuMobile2(commande, ctx.IdUsager);
                        }
                    }

                    // Saves every change made above to the sales line in one update.
                    detailBV.Update2(commande);

                    if (ctx.ModuleCatalogueDistribueActif)
                        Methodes.TraiterDemandeModificationAnnulation(commande, true, false, detailBV.IdLigneTransaction, ctx.IdUsager);

                    // S'assurer que les priorités sont liées au produit original. Seul le principale doit être à jour
                    if (idProduitOriginal != detailBV.IdProduit)
                    {
                        // Project lines follow the sales line's new product, or 0 when it has
                        // none.
                        Projet.UpdateIdProduitParLigneTransaction2(commande, detailBV.IdLigneTransaction, detailBV.IdProduit.HasValue ? detailBV.IdProduit.Value : 0);
                    }

                    //Si des priorites vont être créer pour le détail BV, on doit supprimer les priorites associer a ce detail comm original
                    var lstPrioAssocie = ctx.Database.GetPriorite.GetPrioriteParIdLigneCommandeEtIdLigneTransac(commande, dc.idLigneCommande, detailBV.IdLigneTransaction);
                    // donc avant de modif/creer des priorités sur le bv on supprimer les priorites associer au détail comm
                    var priorite = ctx.Database.GetFacturation.GetPrioriteParIdLigneTransac(commande, detailBV.IdLigneTransaction);
                    // qteDisponible is everything reserved for the sales line (on hand, on order,
                    // in transfer and unassigned) minus this order line's own reservations. The
                    // next figure is what remains to reserve after that and after the shipped
                    // quantity. Example: sold 10, reserved 7 of which 3 by this line, shipped 1
                    // gives 10 − 4 − 1 = 5.
                    decimal qteDisponible = priorite.enmain + priorite.encommande + priorite.entransfert + priorite.aucune - lstPrioAssocie.Sum(p => p.Quantite);
                    decimal qteDisponibleDetailBv = detailBV.QteVendue.Value - qteDisponible - (detailBV.QteExpedie.HasValue ? detailBV.QteExpedie.Value : 0);
                    // A partial receipt shrinks what this line can still cover: ordered 8 with 5
                    // received caps the reservation at 3.
                    if (Convert.ToDecimal(dc.qteCommande - dc.qteRecu) < qteDisponibleDetailBv)
                    {
                        qteDisponibleDetailBv = Convert.ToDecimal(dc.qteCommande - dc.qteRecu); //Prendre en compte que la récéption peut avoir été partielle (qte à commander)
                    }
                    // Regular ordered line, still open and managed in inventory: its reservations
                    // on this sales line are replaced by a single one for the computed quantity.
                    // The new reservation keeps the lowest Ordre among the old ones; when there
                    // are none, First throws, numOrdre stays 0, and the reservation is inserted
                    // without a fixed position.
                    if (!dc.ReceptionFinale && dc.qteRecu <= dc.qteCommande && dc.TypeDeCommande != DetailCommande.Type.reserveChezFourn
                        && !produitEnCours.IgnorerReserve && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee 
                        && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                    {
                        int numOrdre = 0;
                        try
                        {
                            numOrdre = lstPrioAssocie.OrderBy(p => p.Ordre).Select(p => p.Ordre).First();
                        }
                        catch (InvalidOperationException) { }
                        // Old reservations are deleted before the new one is inserted, and nothing
                        // is inserted when the computed quantity is 0 or less.
                        lstPrioAssocie.ForEach(p => p.DeleteMobile2(commande, true, transac.Reference, ctx.IdUsager, ctx.MysqlDB, ctx.MysqlAddress));
                        if (qteDisponibleDetailBv > 0)
                        {
                            // The reservation is placed on the order (ReserveSur.commande) for the
                            // line's branch and linked to this order line.
                            Transaction.Priorite priorite2 = new Transaction.Priorite(0, detailBV.IdLigneTransaction, dc.idSuccursale, DateTime.Now, numOrdre, qteDisponibleDetailBv, Transaction.Priorite.ReserveSur.commande);
                            priorite2.IdLigneCommande = dc.idLigneCommande;
                            // numOrdre 0 inserts without an explicit position; a positive value
                            // reuses the old position.
                            if (numOrdre <= 0)
                                priorite2.InsertSansOrdreMobile2(commande, detailBV.IdStock.Value, true, transac.Reference, ctx.IdUsager, ctx.MysqlDB, ctx.MysqlAddress);
                            else
                                priorite2.InsertAvecOrdreMobile2(commande, true, ctx.IdUsager, ctx.MysqlDB, ctx.MysqlAddress);
                        }
                    }
                    else if (!dc.ReceptionFinale && dc.qteRecu < dc.qteCommande && dc.TypeDeCommande == DetailCommande.Type.reserveChezFourn
                        && !produitEnCours.IgnorerReserve && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
                    {
                        // A reserveChezFourn line not fully received: its order reservations are
                        // removed, and the sales line is marked as reserved at the supplier,
                        // either through its existing demand or through a new demand and detail
                        // for the computed quantity.
                        detailBV.DeletePrioriteParIdLigneComm2(commande, dc.idLigneCommande, dc.idSuccursale, ctx.MysqlDB, ctx.MysqlAddress);
                        Transaction.DemandeCommande.Detail demande = ctx.Database.GetProduitACommander.GetDemandeParIdLigneTransac(commande, detailBV.IdLigneTransaction);
                        if (demande != null)
                            demande.Reserver2(commande);
                        else
                        {
                            // The new demand carries the expected date and the caller's comment;
                            // its detail reserves the computed quantity at the supplier.
                            Transaction.DemandeCommande dmc = new Transaction.DemandeCommande(0, DateTime.Now, dc.dateLivraisonPrevue, commentaire, transac.IdTransaction, Transaction.DemandeCommande.DemandeModification.na);
                            dmc.Insert2(commande);
                            Transaction.DemandeCommande.Detail demx = new Transaction.DemandeCommande.Detail(dmc.IdDemande, detailBV.IdLigneTransaction, qteDisponibleDetailBv, string.Empty, false, Transaction.Detail.Statut.reserveChezFournisseur);
                            demx.Insert2(commande);
                        }
                    }
                    else if (categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire
                        || categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                    {
                        // Non-inventory and service categories use the original-priority table.
                        // The reservation is the ordered quantity, limited to the sold quantity
                        // minus other lines' reservations, and never below 0. Example: ordered 6,
                        // sold 10, others reserve 7 gives min(6, 3) = 3.
                        List<Transaction.PrioriteOriginal> priorites = ctx.Database.GetPrioriteOriginal.GetPrioriteParIdLigneTransac(commande, detailBV.IdLigneTransaction, null, 0);
                        decimal qteDisponibleVoulue = Convert.ToDecimal(dc.qteCommande);

                        decimal prioriteUtiliseParAutre = priorites
                                                        .FindAll(p => p.IdLigneCommande != dc.idLigneCommande)
                                                        .Sum(p => p.Quantite);

                        decimal qteASavoir = detailBV.QteVendue.HasValue ? detailBV.QteVendue.Value : 0;
                        decimal qteLibreRealiste = qteASavoir - prioriteUtiliseParAutre;
                        if (qteLibreRealiste < 0) qteLibreRealiste = 0;

                        // The smaller of what was ordered and what is still free on the sales
                        // line.
                        decimal qteEffective = Math.Min(qteDisponibleVoulue, qteLibreRealiste);
                        if (qteEffective < 0) qteEffective = 0;

                        Transaction.PrioriteOriginal prioriteNouveau = priorites.Find(p => p.IdLigneCommande == dc.idLigneCommande);

                        // An existing reservation is deleted at 0 and rewritten only when its
                        // quantity changes; a missing one is created only for a positive quantity.
                        if (prioriteNouveau != null)
                        {
                            if (qteEffective <= 0)
                            {
                                prioriteNouveau.Delete(commande);
                            }
                            else if (prioriteNouveau.Quantite != qteEffective)
                            {
                                prioriteNouveau.UpdateQte(commande, qteEffective);
                                prioriteNouveau.Quantite = qteEffective;
                            }
                        }
                        else
                        {
                            if (qteEffective > 0)
                            {
                                // A new reservation copies the branch and reserve type of the
                                // first existing one, falling back to the line's branch and
                                // inventaire, and is placed after the existing ones (count + 1).
                                var baseItem = priorites.Count > 0 ? priorites[0] : null;

                                Transaction.PrioriteOriginal p = new Transaction.PrioriteOriginal(
                                    0,
                                    0,                                          
                                    detailBV.IdLigneTransaction,
                                    0,                                            
                                    baseItem != null ? baseItem.IdSuccursale : dc.idSuccursale,
                                    DateTime.Now,
                                    priorites.Count + 1,                            
                                    qteEffective,
                                    baseItem != null ? baseItem.QteReserveSur : Transaction.Priorite.ReserveSur.inventaire
                                );

                                p.IdLigneCommande = dc.idLigneCommande;
                                p.Insert2(commande);
                            }
                        }
                    }


                    // Reserved-at-supplier lines skip the to-order processing of the sales line.
                    if (dc.TypeDeCommande != DetailCommande.Type.reserveChezFourn)
                        detailBV.TraiterACommander2(commande, true);

                    // A new order line leaves a tracking entry on the sales line, as confirmed or
                    // unconfirmed, with the ordered quantity as the changed value.
                    if (!detailCommandeExist)
                    {
                        SuiviTransaction.Detail suiviTransaction;
                        if (commandeConfirmer)
                            suiviTransaction = new SuiviTransaction.Detail(DateTime.Now, detailBV.IdLigneTransaction, ctx.IdUsager, SuiviTransaction.ActionPosee.commanderConfirme,
                                dc.idSuccursale, detailBV.IdTransaction, detailBV, ctx.Database.GetFacturation.GetPrioriteParIdLigneTransac(commande, detailBV.IdLigneTransaction), ctx.Param.LocRetourBloque,
                                ctx.LstCategories, ctx.LstStatutIns, ctx.IsAnglais, ctx.Param, commande);
                        else
                            suiviTransaction = new SuiviTransaction.Detail(DateTime.Now, detailBV.IdLigneTransaction, ctx.IdUsager, SuiviTransaction.ActionPosee.commanderNonConfirme,
                                dc.idSuccursale, detailBV.IdTransaction, detailBV, ctx.Database.GetFacturation.GetPrioriteParIdLigneTransac(commande, detailBV.IdLigneTransaction), ctx.Param.LocRetourBloque,
                                ctx.LstCategories, ctx.LstStatutIns, ctx.IsAnglais, ctx.Param, commande);

                        suiviTransaction.ValeurModifie = Convert.ToDecimal(dc.qteCommande);
                        suiviTransaction.Insert2(commande);
                    }

                    // New totals on the same basis as the snapshot. coutTransacAmodifier is the
                    // discounted unit price, prixPourAffichageTransacUpdt the new
                    // cost-plus-freight total, and coutPourAffichageTransacUpdtp the new price
                    // total. Each is compared with the old total of the same kind, and any
                    // difference is logged as a DuJour entry: a price change in the second amount,
                    // a cost change in the first. Example: a price total going from 54.00 to 57.00
                    // logs 3.00 as a price change.
                    decimal coutTransacAmodifier = Math.Round((detailBV.Prix.HasValue ? detailBV.Prix.Value : 0) - ((detailBV.Prix.HasValue ? detailBV.Prix.Value : 0) * (detailBV.Escompte.HasValue ? detailBV.Escompte.Value : 0)), 2, MidpointRounding.AwayFromZero);
                    decimal prixPourAffichageTransacUpdt = Math.Round(detailBV.QteVendue.Value * ((detailBV.Cout.HasValue ? detailBV.Cout.Value : 0) + (detailBV.ProvisionTransport.HasValue ? detailBV.ProvisionTransport.Value : 0)), 2, MidpointRounding.AwayFromZero);
                    decimal coutPourAffichageTransacUpdtp = Math.Round(detailBV.QteVendue.Value * coutTransacAmodifier, 2, MidpointRounding.AwayFromZero);

                    if (coutPourAffichageTransacUpdtp != prixPourAffichageTransac)
                    {
                        Transaction.DuJour duJour = new Transaction.DuJour(0, transac.IdTransaction, DateTime.Now,
                                                                     0, coutPourAffichageTransacUpdtp - prixPourAffichageTransac,
                                                                     transac.TypeTransaction, Transaction.DuJour.ActionPosee.modificationPrix, transac.IdSuccursale);
                        duJour.Insert2(commande);                            
                    }

                    if (prixPourAffichageTransacUpdt != coutPourAffichageTransac)
                    {
                        Transaction.DuJour duJour = new Transaction.DuJour(0, transac.IdTransaction, DateTime.Now,
                                                                            prixPourAffichageTransacUpdt - coutPourAffichageTransac, 0,
                                                                            transac.TypeTransaction, Transaction.DuJour.ActionPosee.modificationCout, transac.IdSuccursale);
                        duJour.Insert2(commande);                            
                    }

                    //Mettre la notification comme traité
                    ctx.Database.GetNotification.NotificationTraite(commande, detailBV.IdLigneTransaction, Notification.TypeNotification.commandeUrgente, ctx.IdUsager);

                    //Envoyer notif
                    if (commandeConfirmer)
                    {
                        // The sales line's urgent-order notification is marked handled. On a
                        // confirmed order, the seller also gets an ordered, backorder or reserved
                        // message.
                        EnvoyerNotifVendeur(commande, transac.Reference, dc.dateLivraisonPrevue, dc.SequenceBv, dc.TypeDeCommande, dc.idProduit, numeroCommande, ctx);
                    }

                    // Finally, the sales price is checked against the category's minimum profit.
                    VerifierPrixDansBv(commande, dc.SequenceBv, categorie, Convert.ToDecimal(dc.cout), Convert.ToDecimal(dc.fraisTransport), Convert.ToDecimal(dc.PrixDetail), produitEnCours.numero, ctx);
                }
            }
            else if (dc.SequenceBv == 0 && commandeFournisseur.ReferenceRensatix > 0)
            {
                // Unlinked line on an order tied to a sales reference. In one batch, every line of
                // that transaction with this product gets the new cost (average or line cost, as
                // in the linked case), the freight when transport is not managed, and the unit,
                // supplier and description. Any change in the product's total cost is logged as a
                // DuJour cost entry.
                Transaction transac = ctx.Database.GetFacturation.GetTransactionParRef(commande, commandeFournisseur.ReferenceRensatix);
                //fais le update sur tous les details BV pour le produit sélectionner
                decimal coutTotalTransactionAvant = ctx.Database.GetFacturation.GetCoutTotalParProduitEtIdTransaction(commande, dc.idProduit, transac.IdTransaction);
                
                decimal? coutTransactionAmaj = 0;
                
                Parametre parametre = new Parametre(commande);
                if (parametre.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                {
                    coutTransactionAmaj = Math.Round(ctx.Database.GetCommande.GetCoutMoyenPourCommandeParIdProduitEtTransaction(commande, dc.idProduit, commandeFournisseur.ReferenceRensatix), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    coutTransactionAmaj = (decimal)dc.cout;
                }

                string descri = null;
                if(!categorie.CategoriePourStoreToile)
                {
                    if (ctx.IsAnglais && !string.IsNullOrWhiteSpace(produitEnCours.descriptionAn))
                        descri = produitEnCours.descriptionAn;
                    else
                        descri = produitEnCours.descriptionFr;
                }
                // fraisPortAmaj stays null when the transaction manages transport, and its
                // HasValue is passed as the batch's last argument.
                decimal? fraisPortAmaj = null;
                if (!transac.TransportGere.HasValue || !transac.TransportGere.Value)
                    fraisPortAmaj = Convert.ToDecimal(dc.fraisTransport);

                
                Transaction.Detail.UpdateDetailEnBatchParProduitEtIdTransaction(commande, dc.idProduit, transac.IdTransaction, coutTransactionAmaj, fraisPortAmaj, dc.idUMesure,
                    idFournisseur, descri, categorie, fraisPortAmaj.HasValue);

                // The cost total is read again after the batch, so only the actual change is
                // logged.
                decimal coutTotalTransactionApres = ctx.Database.GetFacturation.GetCoutTotalParProduitEtIdTransaction(commande, dc.idProduit, transac.IdTransaction);

                if(coutTotalTransactionApres != coutTotalTransactionAvant)
                {
                    Transaction.DuJour duJour = new Transaction.DuJour(0, transac.IdTransaction, DateTime.Now,
                                                                     coutTotalTransactionApres - coutTotalTransactionAvant, 0,
                                                                     transac.TypeTransaction, Transaction.DuJour.ActionPosee.modificationCout, transac.IdSuccursale);
                    duJour.Insert2(commande);
                }

                //Pour le bon de vente créer, on doit tous modifier le pourquoi specifiquement pour ce produit.
                List<Transaction.Detail> lstDetailBV = ctx.Database.GetFacturation.GetLstDetailParIdProduitEtTransac(commande, transac.IdTransaction, dc.idProduit);

                // The ordered quantity is then spread over the transaction's lines for this
                // product, in list order, through original priorities. Each line receives
                // min(remaining, sold − reserved by others), never below 0. Example: ordered 8,
                // two lines sold 5 and 6 with nothing reserved by others get 5 and 3.
                List<Transaction.PrioriteOriginal> priorites = ctx.Database.GetPrioriteOriginal.GetPrioriteParIdProduitEtIdTransaction(commande, dc.idProduit, transac.IdTransaction);
                decimal qteDisponibleVoulue = Convert.ToDecimal(dc.qteCommande);

                // Totals reserved by other order lines, keyed by sales line id.
                Dictionary<int, decimal> prioriteUtiliseParAutreDic = new Dictionary<int, decimal>();
                foreach (var p in priorites)
                {
                    if (p.IdLigneCommande == dc.idLigneCommande) continue; 

                    if (prioriteUtiliseParAutreDic.ContainsKey(p.IdLigneTransaction))
                        prioriteUtiliseParAutreDic[p.IdLigneTransaction] += p.Quantite;
                    else
                        prioriteUtiliseParAutreDic.Add(p.IdLigneTransaction, p.Quantite);
                }

                // This order line's own original priorities across the transaction's lines.
                var priorite_lie_a_ce_cmd = priorites.FindAll(p => p.IdLigneCommande == dc.idLigneCommande);

                foreach (Transaction.Detail dtl in lstDetailBV)
                {
                    decimal qteASavoir = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0;

                    decimal prioriteUtiliseParAutre = prioriteUtiliseParAutreDic.ContainsKey(dtl.IdLigneTransaction) ? prioriteUtiliseParAutreDic[dtl.IdLigneTransaction] : 0;

                    decimal qteLibreRealiste = qteASavoir - prioriteUtiliseParAutre;
                    if (qteLibreRealiste < 0) qteLibreRealiste = 0;


                    decimal qteEffective = Math.Min(qteDisponibleVoulue, qteLibreRealiste);
                    if (qteEffective < 0) qteEffective = 0;

                    // Utilisation d'un Dictionnaire au lieu d'une Transaction uniquement par ligneTransaction afin de permettre qu'une priorite puissent étre updater/inserer 
                    // sur un detailBV précis au lieu de forcer l'insertion seulement quand aucune priorite n'a d'existé.

                    Transaction.PrioriteOriginal priorite_existant = priorite_lie_a_ce_cmd.Find(p => p.IdLigneTransaction == dtl.IdLigneTransaction);


                    // Existing reservations of this order line are deleted at 0 or resized;
                    // missing ones are created only for positive quantities.
                    if (priorite_existant != null) 
                    {
                        if (qteEffective <= 0)
                        {
                            priorite_existant.Delete(commande);
                        }
                        else if (priorite_existant.Quantite != qteEffective)
                        {
                            priorite_existant.UpdateQte(commande, qteEffective);
                            priorite_existant.Quantite = qteEffective;
                        }
                    }
                    else
                    {
                        if (qteEffective > 0)
                        {
                            // Ordre is the number of original priorities already on that sales
                            // line plus one, and the reserve type is commande.
                            Transaction.PrioriteOriginal p = new Transaction.PrioriteOriginal(
                                0,
                                0,                                          
                                dtl.IdLigneTransaction,
                                0,                                            
                                dc.idSuccursale,
                                DateTime.Now,
                                priorites.Count(p => p.IdLigneTransaction == dtl.IdLigneTransaction) + 1,                            
                                qteEffective,
                                Transaction.Priorite.ReserveSur.commande
                            );

                            p.IdLigneCommande = dc.idLigneCommande;
                            p.Insert2(commande);
                        }
                    }

                    // Each placed quantity is taken from what remains and added to that sales
                    // line's reserved total.
                    if (qteEffective > 0)
                    {
                        qteDisponibleVoulue -= qteEffective;

                        if (prioriteUtiliseParAutreDic.ContainsKey(dtl.IdLigneTransaction))
                            prioriteUtiliseParAutreDic[dtl.IdLigneTransaction] += qteEffective;
                        else
                            prioriteUtiliseParAutreDic.Add(dtl.IdLigneTransaction, qteEffective);
                    }
                }

            }
            else if (!produitEnCours.IgnorerReserve && dc.TypeDeCommande != DetailCommande.Type.reserveChezFourn
                && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee
                && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                // Unlinked, inventory-managed regular line: the quantity still to reserve is
                // ordered minus received minus already reserved. Example: ordered 10, received 2,
                // reserved 5 leaves 3 more to reserve.
                decimal qteAPrioriser = Convert.ToDecimal(dc.qteCommande) - Convert.ToDecimal(dc.qteRecu) - ctx.Database.GetPriorite.GetQteReserveParIdLigneCommande(commande, dc.idLigneCommande);
                // Candidate sales lines for the product come from the order report query.
                List<BV> lstDtlPriorisable = ctx.Database.GetRapportCommande.GetLstDtlTransacPriorisableParProduit(commande, produitEnCours.id);
                if (qteAPrioriser > 0 && lstDtlPriorisable.Count > 0)
                {
                    // A positive amount with candidate sales lines is handed to the context's
                    // GererPriorisation callback; without a callback, nothing is reserved.
                    if (ctx.GererPriorisation != null)
                        ctx.GererPriorisation(lstDtlPriorisable, qteAPrioriser, dc);
                }
                else if (qteAPrioriser < 0)
                {
                    // A negative amount removes the excess, starting with the highest Ordre. Each
                    // reservation is deleted if the excess covers it, otherwise reduced, and its
                    // seller is notified. Example: an excess of 3 with reservations of 2 (Ordre 3)
                    // and 4 (Ordre 2) deletes the first and cuts the second to 3.
                    decimal qteARetirer = Math.Abs(qteAPrioriser);
                    // This order line's reservations on the order, highest Ordre first.
                    foreach (Transaction.Priorite prio in ctx.Database.GetPriorite.GetPrioriteParIdLigneCommande(commande, dc.idLigneCommande, Transaction.Priorite.ReserveSur.commande).OrderByDescending(p => p.Ordre))
                    {
                        // Each reservation's transaction gives the reference and the seller to
                        // notify.
                        Transaction trs = ctx.Database.GetFacturation.GetTransactionParIdLigneTransac(commande, prio.IdLigneTransaction);
                        if (qteARetirer >= prio.Quantite)
                        {
                            prio.DeleteMobile2(commande, true, trs.Reference, ctx.IdUsager, ctx.MysqlDB, ctx.MysqlAddress);
                            qteARetirer -= prio.Quantite;
                        }
                        else
                        {
                            prio.UpdateQteMobile2(commande, prio.Quantite - qteARetirer, true, trs.Reference, ctx.IdUsager, ctx.MysqlDB, ctx.MysqlAddress);
                            qteARetirer = 0;
                        }

                        //envoyer la notification au propriétaire du détail impacté
                        Notification notification = new Notification();
                        notification.AGroupeUsager = Notification.GroupNotification.aucun;
                        notification.AUsager = trs.IdUsagerVendeur;
                        if (ctx.IsAnglais)
                            notification.Commentaire = string.Format("The quantity ordered for product {0} has been modified in the purchase order, and your priority has been removed. Your product is back pending.", produitEnCours.descriptionAn);
                        else
                            notification.Commentaire = string.Format("La quantité commandée du produit : {0} a été modifiée dans le bon de commande et votre priorité à dû être supprimée. Votre produit est de retour en attente.", produitEnCours.descriptionFr);

                        notification.Date = DateTime.Now;
                        notification.DeUsager = ctx.IdUsager;
                        notification.idLigneTransaction = prio.IdLigneTransaction;
                        notification.numReference = trs.Reference.ToString();
                        notification.typeNotification = Notification.TypeNotification.changementQte;
                        notification.IdSuccursale = trs.IdSuccursale;
                        notification.InsertDuMobile2(commande, ctx.IdUsager);

                        // Stops as soon as the excess is used up; the remaining reservations stay.
                        if (qteARetirer <= 0)
                            break;
                    }
                }
            }
            else if (!produitEnCours.IgnorerReserve && dc.TypeDeCommande != DetailCommande.Type.reserveChezFourn
                && (categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee
                    || categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
            {
                // Same rule for non-inventory and service categories, applied to original
                // priorities and without seller notifications.
                decimal qteAPrioriser = Convert.ToDecimal(dc.qteCommande) - Convert.ToDecimal(dc.qteRecu) - ctx.Database.GetPriorite.GetQteReservePrioriteOriginaleParIdLigneCommande(commande, dc.idLigneCommande);
                List<BV> lstDtlPriorisable = ctx.Database.GetRapportCommande.GetLstDtlTransacPriorisableOriginaleParProduit(commande, produitEnCours.id);
                if (qteAPrioriser > 0 && lstDtlPriorisable.Count > 0)
                {
                    if (ctx.GererPriorisation != null)
                        ctx.GererPriorisation(lstDtlPriorisable, qteAPrioriser, dc);
                }
                else if (qteAPrioriser < 0)
                {
                    decimal qteARetirer = Math.Abs(qteAPrioriser);
                    // This line's original priorities, highest Ordre first.
                    foreach (Transaction.PrioriteOriginal prio in ctx.Database.GetPrioriteOriginal.GetPrioriteParIdLigneCommande(commande, dc.idLigneCommande).OrderByDescending(p => p.Ordre))
                    {
                        if (qteARetirer >= prio.Quantite)
                        {
                            prio.Delete(commande);
                            qteARetirer -= prio.Quantite;
                        }
                        else
                        {
                            prio.UpdateQte(commande, prio.Quantite - qteARetirer);
                            qteARetirer = 0;
                        }

                        if (qteARetirer <= 0)
                            break;
                    }
                }
            }
            else if (!produitEnCours.IgnorerReserve && dc.TypeDeCommande == DetailCommande.Type.reserveChezFourn
                && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonGestionInventaire)
            {
                // Reserved-at-supplier lines keep no order reservations.
                ctx.Database.GetPriorite.DeletePrioriteParIdLigneCommande(commande, dc.idLigneCommande, Transaction.Priorite.ReserveSur.commande);
            }

            //Update des info dans l'application Distributeur si connecter.
            if (ctx.ModuleDistributeurActif & commandeConfirmer)
            {
                // With the distributor module active and the order confirmed, each sales line
                // reserved by this order line gets notifications for the client-order group. One
                // is sent per changed value (quantity, expected date or status), compared with the
                // originals CommanderDetail returned. A null original means that value is not
                // compared.
                List<Transaction.Priorite> lstPriorite = ctx.Database.GetPriorite.GetPrioritePlusPrioriteOriginalParIdLigneCommande(commande, dc.idLigneCommande);
                foreach (Transaction.Priorite p in lstPriorite)
                {
                    Transaction.Detail dtl = ctx.Database.GetFacturation.GetDetailParId(commande, p.IdLigneTransaction);
                    if (dtl == null) continue;
                    string mesure = string.Empty;
                    // The product's unit code, in lower case, is appended to quantities in the
                    // messages.
                    Mesure uniteDeMesure = ctx.LstMesures.Find(u => u.Id == produitEnCours.uniteMesure);
                    if (uniteDeMesure != null)
                        mesure = uniteDeMesure.Code.ToLower();
                    if (qteOriginale != null && qteOriginale.Value != dc.qteCommande)
                    {
                        string comment = "La quantité de la commande #" + numeroCommande + " a été modifiée pour " + Methodes.DecimalToString(dc.qteCommande) + " " + mesure + ". Quantité originale : "
                            + Methodes.DecimalToString(qteOriginale.Value) + " " + mesure + ". Produit : " + produitEnCours.descriptionFr;
                        if (ctx.IsAnglais)
                            comment = "The quantity of order #" + numeroCommande + " has been changed to " + Methodes.DecimalToString(dc.qteCommande) + " " + mesure +
                                ". Original quantity : " + Methodes.DecimalToString(qteOriginale.Value) + " " + mesure + ". Product : " + produitEnCours.descriptionFr;
                        EnvoyerNotifResponsableCommandeClient(commande, dtl.IdTransaction, dc.dateLivraisonPrevue, dtl.IdLigneTransaction, dc.TypeDeCommande, comment, numeroCommande, ctx);
                    }
                    if (dateOriginale != null && dateOriginale.Value != dc.dateLivraisonPrevue)
                    {
                        string comment = "La date de réception prévue de la commande #" + numeroCommande + " a été modifiée pour " + dc.dateLivraisonPrevue.ToShortDateString()
                            + ". Date originale : " + dateOriginale.Value.ToShortDateString() + ". Produit : " + produitEnCours.descriptionFr;
                        if (ctx.IsAnglais)
                            comment = "The expected date of receipt of the order #" + numeroCommande + " has been changed to " + dc.dateLivraisonPrevue.ToShortDateString()
                                + ". Original date : " + dateOriginale.Value.ToShortDateString() + ". Product : " + produitEnCours.descriptionFr;
                        EnvoyerNotifResponsableCommandeClient(commande, dtl.IdTransaction, dc.dateLivraisonPrevue, dtl.IdLigneTransaction, dc.TypeDeCommande, comment, numeroCommande, ctx);
                    }
                    if (statutOriginal != null && statutOriginal.Value != dc.TypeDeCommande)
                    {
                        string comment = "Le statut de la commande #" + numeroCommande + " a été modifiée pour " + Entites.DetailCommande.TypeCommandeToString(dc.TypeDeCommande) + ". Statut originale : "
                            + Entites.DetailCommande.TypeCommandeToString(statutOriginal.Value) + ". Produit : " + produitEnCours.descriptionFr;
                        if (ctx.IsAnglais)
                            comment = "The status of order #" + numeroCommande + " has been changed to " + Entites.DetailCommande.TypeCommandeToString(dc.TypeDeCommande)
                                + ". Original status : " + Entites.DetailCommande.TypeCommandeToString(statutOriginal.Value) + ". Product : " + produitEnCours.descriptionFr;
                        EnvoyerNotifResponsableCommandeClient(commande, dtl.IdTransaction, dc.dateLivraisonPrevue, dtl.IdLigneTransaction, dc.TypeDeCommande, comment, numeroCommande, ctx);
                    }

                }
            }
            else if (dc.SequenceBv <= 0 & commandeConfirmer)
            {
                /* Lors d'un creation de BV, le catalogue vendeur va toujours mettre la sequence_bv a 0 donc on doit avoir
                * une liste de priorite complete a envoyer à l'application distributeur malgré qu'il n'y ai pas de lien avec un détail de projet */
                List<Transaction.Priorite> lstPrioNouveauCreation = ctx.Database.GetPriorite.GetPrioriteParIdLigneCommande(commande, dc.idLigneCommande);
                // Otherwise, for a confirmed unlinked line, each sales line it reserves gets the
                // seller notification.
                foreach (Transaction.Priorite p in lstPrioNouveauCreation)
                {
                    Transaction.Detail dtl = ctx.Database.GetFacturation.GetDetailParId(commande, p.IdLigneTransaction);
                    if (dtl == null) continue;
                    // The reference is read from each sales line's transaction, since the order
                    // line itself has no sales link.
                    EnvoyerNotifVendeur(commande, ctx.Database.GetFacturation.GetReferenceParTransac(commande, dtl.IdTransaction), dc.dateLivraisonPrevue, dtl.IdLigneTransaction, dc.TypeDeCommande, dc.idProduit, numeroCommande, ctx);
                }
            }
        }


        /// <summary>
        /// Creates and saves a new stock for the product on the caller's command and returns it
        /// with its id. genereStock categories draw the next stock number from the parameters
        /// counter; others use number 0. The stock starts empty, with no dates, the order number
        /// and the given prices. For genereStock categories the retail price is then applied to all
        /// of the product's stocks.
        /// </summary>
        public static Stock CreerStock(MySqlCommand mysql_commande, CommandeFournisseur commande, Produit produit, bool deviseEtrangere, 
            decimal exchRate, double cout, double prix, double provisionTransport, string etiquette,
            decimal nbreUniteParBoite, decimal piedCarreTotal, decimal nbreBoiteParPalette, string numeroFournisseur, CommandeContext ctx = null)
        {
            if (ctx == null)
                ctx = CommandeContext.FromSingleton();

            Stock stock = new Stock();
            stock.idProduit = produit.id;
            // The category decides the numbering and whether prices spread to the product's other
            // stocks.
            Categories cat = ctx.LstCategories.Find(c => c.IdCategorie == produit.categorie);
            if(cat.ModeDeReservation == Categories.ModeReservation.genereStock)
                stock.numero = Parametre.GetProchainNoStockEtIncrementerAvecMySqlTransaction(mysql_commande);
            else
                stock.numero = 0;
            stock.dateDebut = new DateTime(1, 1, 1);
            stock.dateReception = new DateTime(1, 1, 1);
            stock.etiquette = etiquette;
            stock.PrixDetail = prix;
            stock.fournisseur = numeroFournisseur;
            stock.prixTransport = provisionTransport;
            // A new stock starts with zero opening quantity and no start or receipt date.
            stock.quantiteDebut = 0;
            stock.bonCommande = commande.NoCommande;
            stock.lotTeinture = String.Empty;
            stock.IdSuccursale = commande.IdSuccursale;
            stock.DernierCout = stock.coutAchat;
            stock.NbreUnite = nbreUniteParBoite;
            stock.ContenantTotal = piedCarreTotal;
            stock.BoiteParPalette = nbreBoiteParPalette;
            stock.coutAchat = cout;
            // The promotion flag is computed from the product, the purchase cost and the category.
            stock.EstPromotion = Methodes.StockEnPromotion(produit, Convert.ToDecimal(stock.coutAchat), cat);
            // Saved on the caller's command, so it belongs to the same operation as the line; the
            // id is then found again by stock number and product.
            Stock.EnregistrerStock2(mysql_commande, stock);
            stock.id = Stock.GetIdStockParNumeroStockEtIdProduit2(mysql_commande, stock.numero, produit.id);
            if(cat!= null && cat.ModeDeReservation == Categories.ModeReservation.genereStock)
            {
                Stock.UpdatePrixDetailSurTousLesStock2(mysql_commande, stock.idProduit, stock.PrixDetail);
            }
            return stock;
        }

        /// <summary>
        /// Writes the packaging, label and supplier unconditionally, and the cost, price and
        /// freight from mtn only where their flag is true. A flagged cost of 0 is skipped for a
        /// reserveQteDisponible category. When a cost is applied, the previous cost moves to
        /// DernierCout first. Example: coutAchat 10.00 and a flagged 12.00 leave DernierCout 10.00
        /// and coutAchat 12.00.
        /// </summary>
        public static void UpdateStock(MySqlCommand commande, Stock stock, object[,] mtn, string etiquette, string numeroFournisseur, decimal nbreUnite, 
            decimal piedCarreParBoite, decimal nbreBoiteParPalette, CommandeContext ctx = null)
        {
            if (ctx == null)
                ctx = CommandeContext.FromSingleton();

            Stock stk = stock;
            // The category is read from the database for the stock's product, not taken from the
            // caller.
            Categories cat = ctx.Database.GetCategorie.GetCategorieParIdProduit(commande, stk.idProduit);
            stk.etiquette = etiquette;
            stk.fournisseur = numeroFournisseur;
            stk.NbreUnite = nbreUnite;
            stk.ContenantTotal = piedCarreParBoite;
            stk.BoiteParPalette = nbreBoiteParPalette;
            if ((bool)mtn[0, 0] && (cat == null || cat.ModeDeReservation != Categories.ModeReservation.reserveQteDisponible || ((double)mtn[0, 1] != 0)))
            {
                stk.DernierCout = stk.coutAchat;
                stk.coutAchat = (double)mtn[0, 1];//cout
            }
            if ((bool)mtn[1, 0])
                stk.PrixDetail = (double)mtn[1, 1];//prix
            if ((bool)mtn[2, 0])
                stk.prixTransport = (double)mtn[2, 1];//fraisTransport
            Stock.EnregistrerStock2(commande, stk);
            // For genereStock categories the retail price is applied to all of the product's
            // stocks.
            if(cat!= null && cat.ModeDeReservation == Categories.ModeReservation.genereStock)
            {
                Stock.UpdatePrixDetailSurTousLesStock2(commande, stk.idProduit, stk.PrixDetail);
            }
        }

        /// <summary>
        /// Notifies the seller of the sales transaction found by reference about the line's status.
        /// When the transaction is not found, the notification carries the order number and no
        /// recipient user or branch. The product description is taken at index 1 in English and
        /// index 0 in French, and reserveChezFourn maps to the commandePlacee type.
        /// </summary>
        public static void EnvoyerNotifVendeur(MySqlCommand commande, int reference, DateTime dateLivraisonPrevue, int idLigneTransac,
            Type type, int idProduit, string numeroCommande, CommandeContext ctx = null)
        {
            if (ctx == null)
                ctx = CommandeContext.FromSingleton();

            //Envoyer notif
            Notification notification = new Notification();
            notification.AGroupeUsager = Notification.GroupNotification.aucun;
            Transaction trs = ctx.Database.GetFacturation.GetTransactionParRef(commande, reference);
            if (trs != null)
            {
                notification.AUsager = trs.IdUsagerVendeur;
                notification.IdSuccursale = trs.IdSuccursale;
                notification.numReference = trs.Reference.ToString();
            }
            else
                notification.numReference = numeroCommande;
            if (type == Entites.DetailCommande.Type.commande)
            {
                if(ctx.IsAnglais)
                    notification.Commentaire = string.Format("The product {0} is ordered", ctx.Database.GetProduit.GetDescProduitParId(commande, idProduit)[1]);
                else
                    notification.Commentaire = string.Format("Le produit {0} est commandé", ctx.Database.GetProduit.GetDescProduitParId(commande, idProduit)[0]);
            }
            else if (type == Entites.DetailCommande.Type.backorder)
            {
                if (ctx.IsAnglais)
                    notification.Commentaire = string.Format("The product {0} is backordered", ctx.Database.GetProduit.GetDescProduitParId(commande, idProduit)[1]);
                else
                    notification.Commentaire = string.Format("Le produit {0} est en rupture de stock", ctx.Database.GetProduit.GetDescProduitParId(commande, idProduit)[0]);
            }

            else if (type == Entites.DetailCommande.Type.avisera)
            {
                if (ctx.IsAnglais)
                    notification.Commentaire = string.Format("The product {0} is ordered", ctx.Database.GetProduit.GetDescProduitParId(commande, idProduit)[1]);
                else
                    notification.Commentaire = string.Format("Le produit {0} est commandé", ctx.Database.GetProduit.GetDescProduitParId(commande, idProduit)[0]);
            }
            else if (type == Entites.DetailCommande.Type.reserveChezFourn)
            {
                if (ctx.IsAnglais)
                    notification.Commentaire = string.Format("The product {0} is reserved at supplier's place", ctx.Database.GetProduit.GetDescProduitParId(commande, idProduit)[1]);
                else
                    notification.Commentaire = string.Format("Le produit {0} est réservé chez le fournisseur", ctx.Database.GetProduit.GetDescProduitParId(commande, idProduit)[0]);
            }

            // The sales line's requested date goes on the notification when there is one.
            DateTime? dateRequise = ctx.Database.GetProduitACommander.GetDateRequiseParIdLigneTransac(commande, idLigneTransac);
            if (dateRequise != null)
                notification.DateRequise = dateRequise.Value;
            notification.datePrevue = dateLivraisonPrevue;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = ctx.IdUsager;
            if (type == Entites.DetailCommande.Type.commande)
                notification.typeNotification = Notification.TypeNotification.commandePlacee;
            else if (type == Entites.DetailCommande.Type.backorder)
                notification.typeNotification = Notification.TypeNotification.backOrder;
            else if (type == Entites.DetailCommande.Type.avisera)
                notification.typeNotification = Notification.TypeNotification.avisera;
            else if (type == Entites.DetailCommande.Type.reserveChezFourn)
                notification.typeNotification = Notification.TypeNotification.commandePlacee;

            notification.idLigneTransaction = idLigneTransac;
            notification.InsertDuMobile2(commande, ctx.IdUsager);

            // Once the line is ordered, earlier backorder and avisera notifications for the sales
            // line are deleted.
            if (type == Entites.DetailCommande.Type.commande)
            {
                ctx.Database.GetNotification.SupprimerNotifParTypeEtIdLigneTransac(commande, Notification.TypeNotification.backOrder, idLigneTransac);
                ctx.Database.GetNotification.SupprimerNotifParTypeEtIdLigneTransac(commande, Notification.TypeNotification.avisera, idLigneTransac);
            }
        }

        /// <summary>
        /// Warns the seller when a sales line's price is below the minimum that
        /// Methodes.CalculDetail computes from the order cost, the category's minimum profit and
        /// the freight. The message quotes the order's suggested retail price, not the computed
        /// minimum. Nothing happens for an id of 0 or less or for a missing line.
        /// </summary>
        public static void VerifierPrixDansBv(MySqlCommand commande, int idLigneTransaction,
            Categories categorie, decimal cout, decimal provision, decimal prix, string codeProduit, CommandeContext ctx = null)
        {
            if (ctx == null)
                ctx = CommandeContext.FromSingleton();

            if (idLigneTransaction > 0)
            {
                Transaction.Detail dtl = ctx.Database.GetFacturation.GetDetailParId(commande, idLigneTransaction);
                if (dtl == null)
                    return;
                // The minimum is derived from the base cost and freight; a sales price below it
                // triggers the warning.
                decimal prixCalculerAvecProfitMinimmum = Methodes.CalculDetail(cout, categorie.ProfitMinimum, provision, ctx.Param);
                if ((dtl.Prix.HasValue ? dtl.Prix.Value : 0) < prixCalculerAvecProfitMinimmum)
                {
                    Notification notification = new Notification();
                    Transaction trs = ctx.Database.GetFacturation.GetTransactionParId(commande, dtl.IdTransaction);
                    if (ctx.IsAnglais)
                    {
                        notification.Commentaire = string.Format("The price of the product : {0} at line {1} is less than the suggested price in the purchase order.\n Retail price : {2}\n Suggested price : {3}",
                        codeProduit, dtl.Ligne, (dtl.Prix.HasValue ? dtl.Prix.Value : 0).ToString("C"), prix.ToString("C"));
                    }
                    else
                    {
                        notification.Commentaire = string.Format("Le prix du produit : {0} à la ligne {1} est inférieur au prix suggéré dans le bon de commande.\n Prix au détail : {2}\n Prix suggéré : {3}",
                        codeProduit, dtl.Ligne, (dtl.Prix.HasValue ? dtl.Prix.Value : 0).ToString("C"), prix.ToString("C"));
                    }
                    notification.AGroupeUsager = Notification.GroupNotification.aucun;
                    notification.AUsager = trs.IdUsagerVendeur;
                    notification.commentaireGlobal = string.Empty;
                    notification.Date = DateTime.Now;
                    notification.DeUsager = ctx.IdUsager;
                    notification.numReference = trs.Reference.ToString();
                    notification.typeNotification = Notification.TypeNotification.prixInferieur;
                    notification.idLigneTransaction = dtl.IdLigneTransaction;
                    notification.IdSuccursale = trs.IdSuccursale;
                    notification.InsertDuMobile2(commande, ctx.IdUsager);
                }
            }
        }

        /// <summary>
        /// Same notification as EnvoyerNotifVendeur, but addressed to the commandeClient user group
        /// rather than a user, and carrying the caller's text.
        /// </summary>
        public static void EnvoyerNotifResponsableCommandeClient(MySqlCommand commande, int idTransaction, DateTime dateLivraisonPrevue, int idLigneTransac, Type type, string commentaire, string numeroCommande, CommandeContext ctx = null)
        {
            if (ctx == null)
                ctx = CommandeContext.FromSingleton();

            //Envoyer notif
            Notification notification = new Notification();
            notification.AGroupeUsager = Notification.GroupNotification.commandeClient;
            // When the transaction is missing, the order number is used as the reference.
            Transaction trs = ctx.Database.GetFacturation.GetTransactionParId(commande, idTransaction);
            if (trs != null)
            {
                notification.IdSuccursale = trs.IdSuccursale;
                notification.numReference = trs.Reference.ToString();
            }
            else
                notification.numReference = numeroCommande;
            DateTime? dateRequise = ctx.Database.GetProduitACommander.GetDateRequiseParIdLigneTransac(commande, idLigneTransac);
            if (dateRequise != null)
                notification.DateRequise = dateRequise.Value;
            notification.Commentaire = commentaire;
            notification.datePrevue = dateLivraisonPrevue;
            notification.commentaireGlobal = string.Empty;
            notification.Date = DateTime.Now;
            notification.DeUsager = ctx.IdUsager;
            if (type == Entites.DetailCommande.Type.commande)
                notification.typeNotification = Notification.TypeNotification.commandePlacee;
            else if (type == Entites.DetailCommande.Type.backorder)
                notification.typeNotification = Notification.TypeNotification.backOrder;
            else if (type == Entites.DetailCommande.Type.avisera)
                notification.typeNotification = Notification.TypeNotification.avisera;
            else if (type == Entites.DetailCommande.Type.reserveChezFourn)
                notification.typeNotification = Notification.TypeNotification.commandePlacee;

            notification.idLigneTransaction = idLigneTransac;
            notification.InsertDuMobile2(commande, ctx.IdUsager);

            if (type == Entites.DetailCommande.Type.commande)
            {
                ctx.Database.GetNotification.SupprimerNotifParTypeEtIdLigneTransac(commande, Notification.TypeNotification.backOrder, idLigneTransac);
                ctx.Database.GetNotification.SupprimerNotifParTypeEtIdLigneTransac(commande, Notification.TypeNotification.avisera, idLigneTransac);
            }
        }

#nullable enable
        /// <summary>
        /// One modification request per order line in detail_commande_demande_modification, keyed
        /// by the line id. Each operation exists with its own connection or on the caller's
        /// command, and an empty rejection comment is stored as NULL.
        /// </summary>
        public class DemandeModification
        {
            public int IdLigneCommande { get; set; }

            public StatutDemande StatutDeLaDemande { get; set; }

            public string? CommentaireRejet { get; set; }

            public DemandeModification(int idlignecommande, StatutDemande statut, string? commentaire)
            {
                this.IdLigneCommande = idlignecommande;
                this.StatutDeLaDemande = statut;
                this.CommentaireRejet = commentaire;                
            }

            /// <summary>
            /// Positional insert of the three columns: line id, status by ordinal, comment.
            /// </summary>
            public void Insert(string? database = null, string? address = null)
            {
                if (CommentaireRejet == string.Empty)
                    CommentaireRejet = null;

                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idlignecommande", MySqlDbType.Int32).Value = this.IdLigneCommande;
                    // Status is stored by its position in StatutDemande, so the member order must
                    // stay fixed.
                    commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)this.StatutDeLaDemande;
                    commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = this.CommentaireRejet;
                    commande.CommandText = "insert into detail_commande_demande_modification values(@idlignecommande, @statut,@commentaire);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Shared-command variant; like the other shared-command methods, it clears its
            /// parameters after executing.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (CommentaireRejet == string.Empty)
                    CommentaireRejet = null;

                commande.Parameters.Add("@idlignecommande", MySqlDbType.Int32).Value = this.IdLigneCommande;
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)this.StatutDeLaDemande;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = this.CommentaireRejet;
                commande.CommandText = "insert into detail_commande_demande_modification values(@idlignecommande, @statut,@commentaire);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Updates the status and comment of the request rows for this line.
            /// </summary>
            public void Update(string? database = null, string? address = null)
            {
                if (CommentaireRejet == string.Empty)
                    CommentaireRejet = null;

                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idlignecommande", MySqlDbType.Int32).Value = this.IdLigneCommande;
                    commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)this.StatutDeLaDemande;
                    commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = this.CommentaireRejet;
                    commande.CommandText = "update detail_commande_demande_modification set statut = @statut, commentaire_rejet = @commentaire where idlignecommande = @idlignecommande;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public void Update(MySqlCommand commande)
            {
                if (CommentaireRejet == string.Empty)
                    CommentaireRejet = null;

                commande.Parameters.Add("@idlignecommande", MySqlDbType.Int32).Value = this.IdLigneCommande;
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)this.StatutDeLaDemande;
                commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = this.CommentaireRejet;
                commande.CommandText = "update detail_commande_demande_modification set statut = @statut, commentaire_rejet = @commentaire where idlignecommande = @idlignecommande;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes this line's request row; SupprimerUnDetailCommande removes the same row when
            /// the line itself is deleted.
            /// </summary>
            public void Delete(string? database = null, string? address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idlignecommande", MySqlDbType.Int32).Value = this.IdLigneCommande;
                    commande.CommandText = "delete from detail_commande_demande_modification where idlignecommande = @idlignecommande;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idlignecommande", MySqlDbType.Int32).Value = this.IdLigneCommande;
                commande.CommandText = "delete from detail_commande_demande_modification where idlignecommande = @idlignecommande;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Upper-case label for each status; na and unknown values give an empty string.
            /// </summary>
            public static string StatutDemandeToString(StatutDemande type, bool isAnglais)
            {
                switch (type)
                {
                    case StatutDemande.na:
                        return string.Empty;
                    case StatutDemande.demandemodification:
                        if (isAnglais) return "CHANGE REQUEST";
                        return "DEMANDE DE MODIFICATION";
                    case StatutDemande.demandeannulation:
                        if (isAnglais) return "CANCELLATION REQUEST";
                        return "DEMANDE D'ANNULATION";
                    case StatutDemande.modificationapprouve:
                        if (isAnglais) return "CHANGE REQUEST APPROVED";
                        return "DEMANDE DE MODIFICATION APPROUVÉE";
                    case StatutDemande.annulationapprouve:
                        if (isAnglais) return "CANCELLATION REQUEST APPROVED";
                        return "DEMANDE D'ANNULATION APPROUVÉE";
                    case StatutDemande.modificationrejette:
                        if (isAnglais) return "CHANGE REQUEST REJECTED";
                        return "DEMANDE DE MODIFICATION REJETÉE";
                    case StatutDemande.annulationrejette:
                        if (isAnglais) return "CANCELLATION REQUEST REJECTED";
                        return "DEMANDE D'ANNULATION REJETÉE";
                }

                return string.Empty;
            }

            public enum StatutDemande
            {
                na, demandemodification, demandeannulation, modificationapprouve, annulationapprouve, modificationrejette, annulationrejette
            }
        }
#nullable disable

        /// <summary>
        /// Copy of a cancelled line, written to detail_commande_annule with its original line id on
        /// the caller's command.
        /// </summary>
        public class CommandeAnnule
        {
            public int idLigneCommande { get; set; }
            public int idCommande { get; set; }
            public int idSuccursale { get; set; }
            public int idStock { get; set; }
            public int idProduit { get; set; }
            public decimal qteCommande { get; set; }
            public double cout { get; set; }
            public double fraisTransport { get; set; }
            public int idUMesure { get; set; }
            public int ModeLivraison { get; set; }

            public CommandeAnnule()
            {
            }

            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = this.idLigneCommande;
                commande.Parameters.Add("@idCommande", MySqlDbType.Int32).Value = this.idCommande;
                commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = this.idSuccursale;
                commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = this.idStock;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = this.idProduit;
                commande.Parameters.Add("@qteCommande", MySqlDbType.Decimal).Value = this.qteCommande;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = this.cout;
                commande.Parameters.Add("@fraisTransport", MySqlDbType.Double).Value = this.fraisTransport;
                commande.Parameters.Add("@idUMesure", MySqlDbType.Int32).Value = this.idUMesure;
                commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = ModeLivraison;
                // Column order is positional: line id, order, branch, stock, product, quantity,
                // cost, freight, unit, delivery mode.
                commande.CommandText = "INSERT INTO detail_commande_annule VALUES (@idLigneCommande, @idCommande, @idSuccursale, @idStock,@idProduit, @qteCommande, @cout, @fraisTransport,@idUMesure, @mode);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

#nullable enable
        /// <summary>
        /// Order status of a line, stored by ordinal in est_backorder; reordering the members
        /// changes the meaning of stored rows.
        /// </summary>
        public enum Type
        {
            commande, backorder, avisera, reserveChezFourn
        }

        /// <summary>
        /// Line kinds referenced through the TypeDeLigne field; no method in this class reads or
        /// writes it.
        /// </summary>
        public enum TypeLigne
        {
            entete, detail, instruction, supprime
        }
#nullable disable
    }
}
