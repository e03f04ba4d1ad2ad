/*
 * Writes the settings held by a Parametre instance back to the parametre table, and every update
 * here targets the row whose numero is 1. Each method opens its own Connexion in a using block and
 * takes the MySqlCommand that Connexion exposes. It then binds named parameters, sets the SQL
 * text, opens the connection, runs ExecuteNonQuery and closes the connection again. Enregistrer
 * rewrites most columns at once from the object's members, and the smaller methods write one
 * counter or one shift-rounding setting or empty a related table. The two shift-rounding methods
 * copy the new value into the in-memory property only after the database write has returned.
 */
#region Utilisation
using System;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using MySqlConnector;
#endregion

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        #region Methodes

        /// <summary>
        /// Cette méthode permet de sauvegarder l'ensemble des informations dans la table de paramètres.
        /// </summary>
        public void Enregistrer(string database = null, string adresse = null)
        {
            // Optional database and adresse arguments are passed unchanged to Connexion together
            // with true, and null is their default. The using block disposes the wrapper even when
            // an exception skips the explicit Close further down.
            using (Connexion maConnexion = new Connexion(database, adresse, true))
            {
                // The command comes from the connection wrapper, not a new object. Parameters
                // added to it stay in its collection until the Clear at the end of this block.
                MySqlCommand maCommande = maConnexion.MySqlCommande;

                // The UPDATE below is limited to numero 1. If no row has that number,
                // ExecuteNonQuery changes nothing, and its affected-row count is never read here.
                maCommande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;

                // Parameters are bound by name, so the order of the Add calls below does not have
                // to follow this statement. Several column names differ from their placeholders,
                // such as compte_achat with @compteAchat and marchand_dratara with
                // @marchand_benj_moore. When renaming either side, match the pair by name, not by
                // position.
                maCommande.CommandText = "UPDATE parametre set SloganPublicitaire=@sloganPublicitaire, CopieFacture=@copieFacture, " +
                                         "NoClientAcomba=@noClientAcomba, NoGroupeTaxeDefaut=@noGroupeTaxeDefaut, NoTermePaiementDefaut=@noTermePaiementDefaut, " +
                                         "DateRequiseObligatoire=@dateRequiseObligatoire, ImprimerNoFacture=@imprimerNoFacture, Arrondir99=@arrondir99, " +
                                         "RepertoireListeDePrix=@repertoireListeDePrix, RepertoireRapports=@repertoireRapports, " +
                                         "RepertoirePiecesJointes=@repertoirePiecesJointes, RepertoireMiseAJourPrix=@repertoireMiseAJourPrix, " +
                                         "RepertoireNuage=@repertoireNuage, RepertoireCourriel=@repertoireCourriel, RepertoireTraitementTexte=@repertoireTraitementTexte, " +
                                         "RepertoireTableur=@repertoireTableur, DefautProfit=@defautProfit, NumeroTPS=@numeroTPS, NumeroTVQ=@numeroTVQ, " +
                                         "LicenceRBQ=@licenceRBQ, compte_achat = @compteAchat, dernierMoisParDefault = @dernierMois, escompte_achat = @escompteAchat, AfficherStockSansQte=@AfficherStockSansQte,AfficherStockInactifs=@AfficherStockInactifs," +
                                         "NEQ=@NEQ, FactureBloquee=@factureBloquee, idsuccursalecommande = @idSuccCommande, comptebancaire = @compteBancaire, comptepayable = @comptePayable, comptetransport = @compteTrans, escomptevente = @escompteVente, " +
                                         "depensepose = @depensePose, escomptepose = @escomptePose, compteechantillon = @compteEchantillon, cat_produit_acomba_default = @catProdAcomba," +
                                         "ip = @adresseip, port = @portmobile, effacercodeproduit = @effCode, umobligatoire = @UmObli, locretourbloque = @locRetourBloque, imp_nom_societe = @impNomSoc, fournobligatoire = @fournObli, " +
                                         "mat_forfaitaire_compte = @matForfaitaireCompte, ins_forfaitaire_compte = @insForfaitaireCompte, impression_etiquette_reception = @impEtiReception, " +
                                         "statutexpedielorsquedossierfacture = @statutExpLorsqueDossierFacture, notification_facturation = @notifFacturation, notifier_vendeur_facturation = @notifierVendeurFacturation, " +
                                         "notification_livraison = @notifLivraison, notifier_vendeur_livraison = @notifierVendeurLivraison, desactiver_suivi_livraison = @desactiverSuiviLiv, compte_arc = @compteARC, nepas_aff_min_dans_bo = @nePasAffMinDsBO, " +
                                         "succ_commande_afacturer = @succCommAFact, distributeur = @distributeur, ignorer_temps_reserve = @ignorerTr, impression_fourn_bl = @impFournBL, type_vente_obligatoire = @typeVenteObligatoire, " +
                                         "grouper_produit_imp_bc = @grProdIdentiqueBC, type_transac_defaut_aff = @typeTransac, imp_transferer_projet = @impTransProjet, platforme_courriel = @platformeCourriel, " +
                                         "afficher_client_commande_fs = @AffClientCommFS, facturation_par_division = @facturationParDivision,identification_livraison = @identificationusagerlivraison, imprimer_marque_privee = @impMarquePrivee," +
                                         "marchand_dratara = @marchand_benj_moore, outlet_dratara = @outlet_benj_moore,numero_osr = @numeroosr, idusager_osr = @idusager_osr, liste_prix_repertoire_mode = @liste_prix_mode," +
                                         "grouper_produits_bon_livraison = @grouper_produits_bl," +
                                         "idproduit_ajustement_ensemble_produit = @idproduit_ajustement_ensemble,idproduit_ajustement_retour_marchandise = @idproduit_ajustement_retour_marchandise,afficher_code_retour_transactions = @afficher_code_retour_transactions,afficher_couleur_categorie_horaire = @afficher_couleur_categorie_horaire, " +
                                         "idproduit_frais_transport = @idProdFraisTransport, calcul_quantite_disponible = @calculQteDispo, commande_client_obligatoire = @commClient, " +
                                         "usager_doit_valider_prix_detail = @validerPrixDetail, gestion_du_cout = @gestionCout, verification_credit = @verifCredit, calcul_credit_inclure_bv = @calculCreditInclBV, " +
                                         "ne_pas_imprimer_cout_total_boncommande= @nepasimprimercouttotalboncommande, impression_transac_double_interligne = @impression_transac_double_interligne, nbr_jours_rappel_tache = @nbr_jours_rappel_tache, nbr_jours_rappel_obs = @nbr_jours_rappel_obs," +
                                         "obliger_preparation_avant_expedition = @obliger_preparation_avant_expedition, bloquer_impression_envoi_facture_directe = @bloquer_impression_envoi_facture_directe, pourcentage_depot_minimal_fabrication_expedition = @pourcentage_depot_minimal_fabrication_expedition, idproduit_surcharge_achat = @idproduit_surcharge_achat, mfa_totp_enabled = @mfa_totp_enabled, mfa_email_enabled = @mfa_email_enabled, mfa_sms_enabled = @mfa_sms_enabled " +
                                         "WHERE numero = @idParam;";

                maCommande.Parameters.Add("@societeAcomba", MySqlDbType.String).Value = SocieteAcomba;
                // Text settings such as the slogan and the directory paths are bound straight from
                // their members with no trimming or conversion. Whatever text the member holds is
                // written as it is.
                maCommande.Parameters.Add("@sloganPublicitaire", MySqlDbType.String).Value = SloganPublicitaire;
                maCommande.Parameters.Add("@copieFacture", MySqlDbType.Int32).Value = CopieFacture;
                maCommande.Parameters.Add("@noClientAcomba", MySqlDbType.String).Value = NoClientAcomba;
                // The default tax group goes in as an Int32.
                maCommande.Parameters.Add("@noGroupeTaxeDefaut", MySqlDbType.Int32).Value = NoGroupeTaxeDefaut;
                // The default payment term is turned into text with ToString before binding. Its
                // string form, not a number, is what this parameter carries.
                maCommande.Parameters.Add("@noTermePaiementDefaut", MySqlDbType.String).Value = NoTermePaiementDefaut.ToString();
                // When the member is a Boolean, Convert.ToInt16 maps true to 1 and false to 0. For
                // example, DateRequiseObligatoire = true is stored as 1, and most yes/no settings
                // below reach their Int16 parameters the same way.
                maCommande.Parameters.Add("@dateRequiseObligatoire", MySqlDbType.Int16).Value = Convert.ToInt16(DateRequiseObligatoire);
                maCommande.Parameters.Add("@imprimerNoFacture", MySqlDbType.Int16).Value = Convert.ToInt16(ImprimerNoFacture);
                maCommande.Parameters.Add("@arrondir99", MySqlDbType.Int16).Value = Convert.ToInt16(Arrondir99);
                maCommande.Parameters.Add("@repertoireListeDePrix", MySqlDbType.String).Value = RepertoireListeDePrix;
                maCommande.Parameters.Add("@repertoireRapports", MySqlDbType.String).Value = RepertoireRapports;
                maCommande.Parameters.Add("@repertoirePiecesJointes", MySqlDbType.String).Value = RepertoirePiecesJointes;
                maCommande.Parameters.Add("@repertoireMiseAJourPrix", MySqlDbType.String).Value = RepertoireMiseAJourPrix;
                maCommande.Parameters.Add("@repertoireNuage", MySqlDbType.String).Value = RepertoireNuage;
                maCommande.Parameters.Add("@repertoireCourriel", MySqlDbType.String).Value = RepertoireCourriel;
                maCommande.Parameters.Add("@repertoireTraitementTexte", MySqlDbType.String).Value = RepertoireTraitementTexte;
                maCommande.Parameters.Add("@repertoireTableur", MySqlDbType.String).Value = RepertoireTableur;

                // DefautProfit is bound as a double, so no rounding to a fixed number of decimals
                // happens in this method.
                maCommande.Parameters.Add("@defautProfit", MySqlDbType.Double).Value = DefautProfit;
                // The tax registration numbers and the licence number are bound as strings, just
                // as the members hold them.
                maCommande.Parameters.Add("@numeroTPS", MySqlDbType.String).Value = NumeroTPS;
                maCommande.Parameters.Add("@numeroTVQ", MySqlDbType.String).Value = NumeroTVQ;
                maCommande.Parameters.Add("@licenceRBQ", MySqlDbType.String).Value = LicenceRBQ;
                // The purchase account and the purchase discount are both bound as text. That
                // matches the string typing used for the other account fields further down.
                maCommande.Parameters.Add("@compteAchat", MySqlDbType.String).Value = compteAchat;
                // dernierMoisParDefault is assigned to an Int16 parameter without a Convert call.
                maCommande.Parameters.Add("@dernierMois", MySqlDbType.Int16).Value = dernierMoisParDefault;
                maCommande.Parameters.Add("@escompteAchat", MySqlDbType.String).Value = escompteSurAchat;

                // These two display settings are assigned directly to their Int16 parameters,
                // unlike the flags around them that go through Convert.ToInt16. The value sent is
                // whatever numeric form the member already has.
                maCommande.Parameters.Add("@AfficherStockSansQte", MySqlDbType.Int16).Value = AfficherStockSansQte;
                maCommande.Parameters.Add("@AfficherStockInactifs", MySqlDbType.Int16).Value = AfficherStockInactifs;
                maCommande.Parameters.Add("@NEQ", MySqlDbType.String).Value = NEQ;
                // FactureBloquee follows the same 0 or 1 conversion as the other flags.
                maCommande.Parameters.Add("@factureBloquee", MySqlDbType.Int16).Value = Convert.ToInt16(FactureBloquee);
                // idSuccursaleCommande supplies idsuccursalecommande, the branch identifier, as an
                // Int32.
                maCommande.Parameters.Add("@idSuccCommande", MySqlDbType.Int32).Value = idSuccursaleCommande;

                // Bank, payable, transport, sales-discount, installation-expense and
                // installation-discount accounts are all bound as strings.
                maCommande.Parameters.Add("@compteBancaire", MySqlDbType.String).Value = compteBancaire;
                maCommande.Parameters.Add("@comptePayable", MySqlDbType.String).Value = comptePayable;
                maCommande.Parameters.Add("@compteTrans", MySqlDbType.String).Value = compteTransport;
                maCommande.Parameters.Add("@escompteVente", MySqlDbType.String).Value = escompteVente;
                maCommande.Parameters.Add("@depensePose", MySqlDbType.String).Value = depensePose;
                maCommande.Parameters.Add("@escomptePose", MySqlDbType.String).Value = escomptePose;
                // Because binding is by name, this parameter can sit here even though its column
                // comes near the end of the SET list.
                maCommande.Parameters.Add("@bloquer_impression_envoi_facture_directe", MySqlDbType.Int16).Value = Convert.ToInt16(BloquerImpressionEnvoiFactureDirecte);
                // A null PourcentageDepotMinimalFabricationExpedition becomes DBNull.Value, so the
                // column is set to SQL NULL. The cast to object lets both branches of the
                // conditional share one type. A value of 25.5 is sent as the Decimal 25.5.
                maCommande.Parameters.Add("@pourcentage_depot_minimal_fabrication_expedition", MySqlDbType.Decimal).Value = PourcentageDepotMinimalFabricationExpedition.HasValue ? (object)PourcentageDepotMinimalFabricationExpedition.Value : DBNull.Value;
                // The sample account and the default product category are bound as strings.
                maCommande.Parameters.Add("@compteEchantillon", MySqlDbType.String).Value = compteEchantillon;
                maCommande.Parameters.Add("@catProdAcomba", MySqlDbType.String).Value = catProduitAcombaDefault;
                // The IP text is bound unchanged.
                maCommande.Parameters.Add("@adresseip", MySqlDbType.String).Value = IP;
                // Port is converted to a 32-bit integer before binding. If that conversion throws,
                // the method leaves before the connection is opened and nothing is written.
                maCommande.Parameters.Add("@portmobile", MySqlDbType.Int32).Value = Convert.ToInt32(Port);
                // The following switches use Convert.ToInt16 to become 0 or 1 in their Int16
                // columns.
                maCommande.Parameters.Add("@effCode", MySqlDbType.Int16).Value = Convert.ToInt16(EffacerCodeProduit);
                maCommande.Parameters.Add("@UmObli", MySqlDbType.Int16).Value = Convert.ToInt16(UmObligatoire);
                maCommande.Parameters.Add("@locRetourBloque", MySqlDbType.Int16).Value = Convert.ToInt16(LocRetourBloque);
                maCommande.Parameters.Add("@impNomSoc", MySqlDbType.Int16).Value = Convert.ToInt16(ImpNomSociete);
                maCommande.Parameters.Add("@FournObli", MySqlDbType.Int16).Value = Convert.ToInt16(FournObligatoire);
                // The flat-rate material and installation accounts are text values.
                maCommande.Parameters.Add("@matForfaitaireCompte", MySqlDbType.String).Value = MatForfaitaireCompte;
                maCommande.Parameters.Add("@insForfaitaireCompte", MySqlDbType.String).Value = InsForfaitaireCompte;
                // A member cast with (int) is written as its integer value. When such a member is
                // an enum, that value is its underlying number, so renumbering the enum changes
                // the meaning of rows already saved.
                maCommande.Parameters.Add("@impEtiReception", MySqlDbType.Int16).Value = (int)ImpressionEtiquetteReception;
                // Shipped status on invoicing and the billing and delivery notification switches
                // each become 0 or 1.
                maCommande.Parameters.Add("@statutExpLorsqueDossierFacture", MySqlDbType.Int16).Value = Convert.ToInt16(StatutExpedieLorsqueDossierFacture);
                maCommande.Parameters.Add("@notifFacturation", MySqlDbType.Int16).Value = Convert.ToInt16(NotificationFacturation);
                maCommande.Parameters.Add("@notifierVendeurFacturation", MySqlDbType.Int16).Value = Convert.ToInt16(NotifierVendeurFacturation);
                maCommande.Parameters.Add("@notifLivraison", MySqlDbType.Int16).Value = Convert.ToInt16(NotificationLivraison);
                maCommande.Parameters.Add("@notifierVendeurLivraison", MySqlDbType.Int16).Value = Convert.ToInt16(NotifierVendeurLivraison);
                maCommande.Parameters.Add("@desactiverSuiviLiv", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverSuiviLivraison);
                // NoCompteARC supplies the compte_arc column.
                maCommande.Parameters.Add("@compteARC", MySqlDbType.String).Value = NoCompteARC;
                // NePasAffMinDansBO, Distributeur and IgnorerTempsReserve are assigned directly to
                // Int16 parameters, with no Convert call between member and parameter.
                maCommande.Parameters.Add("@nePasAffMinDsBO", MySqlDbType.Int16).Value = NePasAffMinDansBO;
                // SuccursaleCommandeAFacturer goes into succ_commande_afacturer as an Int32.
                maCommande.Parameters.Add("@succCommAFact", MySqlDbType.Int32).Value = SuccursaleCommandeAFacturer;
                maCommande.Parameters.Add("@distributeur", MySqlDbType.Int16).Value = Distributeur;
                maCommande.Parameters.Add("@ignorerTr", MySqlDbType.Int16).Value = IgnorerTempsReserve;
                // ImpressionFournisseurSurBL, TypeDeTransactionDefaultAffichage and
                // PlatformeDesCourriels are stored through the same (int) cast as the other
                // numbered choices.
                maCommande.Parameters.Add("@impFournBL", MySqlDbType.Int16).Value = (int)ImpressionFournisseurSurBL;
                maCommande.Parameters.Add("@grProdIdentiqueBC", MySqlDbType.Int16).Value = Convert.ToInt16(GrouperProduitIdentiqueBC);
                maCommande.Parameters.Add("@typeVenteObligatoire", MySqlDbType.Int16).Value = Convert.ToInt16(TypeVenteObligatoire);
                maCommande.Parameters.Add("@typeTransac", MySqlDbType.Int16).Value = (int)TypeDeTransactionDefaultAffichage;
                maCommande.Parameters.Add("@impTransProjet", MySqlDbType.Int16).Value = Convert.ToInt16(ImpTransfererProjet);
                maCommande.Parameters.Add("@platformeCourriel", MySqlDbType.Int16).Value = (int)PlatformeDesCourriels;
                maCommande.Parameters.Add("@AffClientCommFS", MySqlDbType.Int16).Value = Convert.ToInt16(AfficherClientCommandeFS);
                maCommande.Parameters.Add("@facturationParDivision", MySqlDbType.Int16).Value = Convert.ToInt16(FacturationParDivision);
                maCommande.Parameters.Add("@identificationusagerlivraison", MySqlDbType.Int16).Value = Convert.ToInt16(IdentificationUsagerLivraison);
                maCommande.Parameters.Add("@impMarquePrivee", MySqlDbType.Int16).Value = Convert.ToInt16(ImprimerMarquePrivee);
                // MarchandDrataRa becomes 0 or 1, while OutletDrataRa on the next line stays text.
                maCommande.Parameters.Add("@marchand_benj_moore", MySqlDbType.Int16).Value = Convert.ToInt16(MarchandDrataRa);
                maCommande.Parameters.Add("@outlet_benj_moore", MySqlDbType.String).Value = OutletDrataRa;
                maCommande.Parameters.Add("@numeroosr", MySqlDbType.String).Value = NumeroOSR;
                // IdUsagerOSR is sent as an Int32 next to the OSR number, which is a string.
                maCommande.Parameters.Add("@idusager_osr", MySqlDbType.Int32).Value = IdUsagerOSR;
                // The price-list directory mode is stored as a 16-bit number through
                // Convert.ToInt16.
                maCommande.Parameters.Add("@liste_prix_mode", MySqlDbType.Int16).Value = Convert.ToInt16(ListePrixModeRepertoire);
                maCommande.Parameters.Add("@grouper_produits_bl", MySqlDbType.Int16).Value = Convert.ToInt16(GrouperProduitsBL);
                // Product identifiers for set adjustments, merchandise returns and transport fees
                // are sent as Int32 values, with no check here that they point to existing
                // products.
                maCommande.Parameters.Add("@idproduit_ajustement_ensemble", MySqlDbType.Int32).Value = IdProduitAjustementEnsembleProduit;
                maCommande.Parameters.Add("@idproduit_ajustement_retour_marchandise", MySqlDbType.Int32).Value = IdProduitAjustementRetourMarchandise;
                maCommande.Parameters.Add("@afficher_code_retour_transactions", MySqlDbType.Int16).Value = Convert.ToInt16(AfficherCodeRetourTransaction);
                maCommande.Parameters.Add("@afficher_couleur_categorie_horaire", MySqlDbType.Int16).Value = Convert.ToInt16(AfficherCouleurCategorieHoraire);
                maCommande.Parameters.Add("@idProdFraisTransport", MySqlDbType.Int32).Value = IdProduitFraisTransport;
                // CalculDeLaQuantiteDisponible, GestionCout and VerificationDuCredit are written
                // as integers through (int) casts.
                maCommande.Parameters.Add("@calculQteDispo", MySqlDbType.Int16).Value = (int)CalculDeLaQuantiteDisponible;
                maCommande.Parameters.Add("@commClient", MySqlDbType.Int16).Value = Convert.ToInt16(CommandeClientObligatoire);
                maCommande.Parameters.Add("@validerPrixDetail", MySqlDbType.Int16).Value = Convert.ToInt16(UsagerDoitValiderPrixDetail);
                maCommande.Parameters.Add("@gestionCout", MySqlDbType.Int16).Value = (int)GestionCout;
                maCommande.Parameters.Add("@verifCredit", MySqlDbType.Int16).Value = (int)VerificationDuCredit;
                maCommande.Parameters.Add("@calculCreditInclBV", MySqlDbType.Int16).Value = Convert.ToInt16(CalculCreditInclureBV);
                maCommande.Parameters.Add("@nepasimprimercouttotalboncommande", MySqlDbType.Int16).Value = Convert.ToInt16(NePasImprimerCoutEtTotauxBonCommande);
                maCommande.Parameters.Add("@impression_transac_double_interligne", MySqlDbType.Int16).Value = Convert.ToInt16(ImpressionTransacDoubleInterligne);
                // The reminder day counts go through Convert.ToInt16. A numeric member outside the
                // Int16 range makes it throw OverflowException before anything is sent to the
                // server.
                maCommande.Parameters.Add("@nbr_jours_rappel_tache", MySqlDbType.Int16).Value = Convert.ToInt16(NbreJoursEnvoiRappelTaches);
                maCommande.Parameters.Add("@nbr_jours_rappel_obs", MySqlDbType.Int16).Value = Convert.ToInt16(NbreJoursEnvoiRappelObservation);
                maCommande.Parameters.Add("@obliger_preparation_avant_expedition", MySqlDbType.Int16).Value = Convert.ToInt16(ObligerPreparationAvantExpedition);
                // IdProduitSurchargeAchat is assigned directly as an Int32.
                maCommande.Parameters.Add("@idproduit_surcharge_achat", MySqlDbType.Int32).Value = IdProduitSurchargeAchat;
                // The three multi-factor switches are typed as Bit parameters but still receive 0
                // or 1 from Convert.ToInt16.
                maCommande.Parameters.Add("@mfa_totp_enabled", MySqlDbType.Bit).Value = Convert.ToInt16(MfaTotpEnabled);
                maCommande.Parameters.Add("@mfa_email_enabled", MySqlDbType.Bit).Value = Convert.ToInt16(MfaEmailEnabled);
                maCommande.Parameters.Add("@mfa_sms_enabled", MySqlDbType.Bit).Value = Convert.ToInt16(MfaSmsEnabled);


                // The connection is opened only after every parameter is bound, and the whole row
                // is written in one statement. If the statement fails, Close and Clear are skipped
                // and only the using block's disposal runs.
                maConnexion.MySqlCommande.Connection.Open();
                maCommande.ExecuteNonQuery();
                maConnexion.MySqlCommande.Connection.Close();
                // This empties the parameter collection of the command owned by the wrapper. It
                // runs only when ExecuteNonQuery has returned normally.
                maCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Removes every row of parametre_consulter_horaire, because the statement has no WHERE
        /// clause. It uses the Connexion(true) constructor, so unlike Enregistrer it takes no
        /// database or address arguments.
        /// </summary>
        public void DeleteHoraireConsulter()
        {
            using (Connexion maConnexion = new Connexion(true))
            {
                MySqlCommand maCommande = maConnexion.MySqlCommande;

                maCommande.CommandText = "delete from parametre_consulter_horaire;";

                // No parameters are added here, so there is nothing to clear after the statement
                // runs.
                maConnexion.MySqlCommande.Connection.Open();
                maCommande.ExecuteNonQuery();
                maConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Stores the current noTransaction field in the notransaction column of row 1. It does not
        /// increment anything: a field holding 1042 is written as 1042, so the caller must set the
        /// field to the wanted number first.
        /// </summary>
        public void UpdateNoTransac()
        {
            using (Connexion maConnexion = new Connexion(true))
            {
                MySqlCommand maCommande = maConnexion.MySqlCommande;

                // The same fixed row number 1 and a single @num parameter are used by every
                // counter method that follows.
                maCommande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                maCommande.Parameters.Add("@num", MySqlDbType.Int32).Value = noTransaction;
                maCommande.CommandText = "update parametre set notransaction = @num where numero = @idParam;";

                maConnexion.MySqlCommande.Connection.Open();
                maCommande.ExecuteNonQuery();
                maConnexion.MySqlCommande.Connection.Close();
                maCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Converts interval into its stored value with GetShiftRoundIntervalDatabaseValue before
        /// any connection is opened. It then writes that value to shift_round_interval and only
        /// afterward assigns ShiftRoundingInterval. If the conversion or the UPDATE throws, the
        /// in-memory property keeps its previous value.
        /// </summary>
        public void UpdateShiftRoundInterval(ShiftRoundInterval interval, string database = null, string address = null)
        {
            var value = GetShiftRoundIntervalDatabaseValue(interval);

            using (var maConnexion = new Connexion(database, address, true))
            {
                var maCommande = maConnexion.MySqlCommande;
                maCommande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                // The converted interval is bound as a MySQL Byte.
                maCommande.Parameters.Add("@interval", MySqlDbType.Byte).Value = value;
                maCommande.CommandText = "UPDATE parametre SET shift_round_interval = @interval WHERE numero = @idParam;";

                maConnexion.MySqlCommande.Connection.Open();
                maCommande.ExecuteNonQuery();
                maConnexion.MySqlCommande.Connection.Close();
                maCommande.Parameters.Clear();
            }

            // The property is updated last so the object reflects the new interval only after the
            // row write has returned.
            ShiftRoundingInterval = interval;
        }

        /// <summary>
        /// Follows the same order as UpdateShiftRoundInterval. The method is converted with
        /// GetShiftRoundMethodDatabaseValue, written to shift_round_method for row 1, and then
        /// copied into ShiftRoundingMethod.
        /// </summary>
        public void UpdateShiftRoundMethod(ShiftRoundMethod method, string database = null, string address = null)
        {
            var value = GetShiftRoundMethodDatabaseValue(method);

            using (var maConnexion = new Connexion(database, address, true))
            {
                var maCommande = maConnexion.MySqlCommande;
                maCommande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                // As with the interval, the stored method value is bound as a MySQL Byte.
                maCommande.Parameters.Add("@method", MySqlDbType.Byte).Value = value;
                maCommande.CommandText = "UPDATE parametre SET shift_round_method = @method WHERE numero = @idParam;";

                maConnexion.MySqlCommande.Connection.Open();
                maCommande.ExecuteNonQuery();
                maConnexion.MySqlCommande.Connection.Close();
                maCommande.Parameters.Clear();
            }

            // Reached only when ExecuteNonQuery has returned, so a failed write leaves
            // ShiftRoundingMethod unchanged.
            ShiftRoundingMethod = method;
        }

        /// <summary>
        /// Writes the noAppelService field to noappelservice in row 1 exactly as it stands, without
        /// incrementing or reading back the stored number.
        /// </summary>
        public void UpdateNoAppelService()
        {
            using (Connexion maConnexion = new Connexion(true))
            {
                MySqlCommand maCommande = maConnexion.MySqlCommande;

                maCommande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                maCommande.Parameters.Add("@num", MySqlDbType.Int32).Value = noAppelService;
                maCommande.CommandText = "update parametre set noappelservice = @num where numero = @idParam;";

                maConnexion.MySqlCommande.Connection.Open();
                maCommande.ExecuteNonQuery();
                maConnexion.MySqlCommande.Connection.Close();
                maCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes the noBonCommande field to noboncommande in row 1. Any increment must already
        /// have been applied to the field by the caller.
        /// </summary>
        public void UpdateNoCommande()
        {
            using (Connexion maConnexion = new Connexion(true))
            {
                MySqlCommand maCommande = maConnexion.MySqlCommande;

                maCommande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                maCommande.Parameters.Add("@num", MySqlDbType.Int32).Value = noBonCommande;
                maCommande.CommandText = "update parametre set noboncommande = @num where numero = @idParam;";

                maConnexion.MySqlCommande.Connection.Open();
                maCommande.ExecuteNonQuery();
                maConnexion.MySqlCommande.Connection.Close();
                maCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes the noBonRequisition field to nobonrequisition in row 1 through the same open,
        /// execute, close and clear sequence as the other counters.
        /// </summary>
        public void UpdateNoRequisition()
        {
            using (Connexion maConnexion = new Connexion(true))
            {
                MySqlCommand maCommande = maConnexion.MySqlCommande;

                maCommande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                maCommande.Parameters.Add("@num", MySqlDbType.Int32).Value = noBonRequisition;
                maCommande.CommandText = "update parametre set nobonrequisition = @num where numero = @idParam;";

                maConnexion.MySqlCommande.Connection.Open();
                maCommande.ExecuteNonQuery();
                maConnexion.MySqlCommande.Connection.Close();
                maCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes the noStock field to nostock in row 1. Like the other counter updates, it uses
        /// Connexion(true) and has no database or address parameters.
        /// </summary>
        public void UpdateNoStock()
        {
            using (Connexion maConnexion = new Connexion(true))
            {
                MySqlCommand maCommande = maConnexion.MySqlCommande;

                maCommande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                maCommande.Parameters.Add("@num", MySqlDbType.Int32).Value = noStock;
                maCommande.CommandText = "update parametre set nostock = @num where numero = @idParam;";

                maConnexion.MySqlCommande.Connection.Open();
                maCommande.ExecuteNonQuery();
                maConnexion.MySqlCommande.Connection.Close();
                maCommande.Parameters.Clear();
            }
        }

        #endregion
    }
}
