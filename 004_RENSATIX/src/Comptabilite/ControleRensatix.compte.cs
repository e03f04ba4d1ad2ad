/*
 * Writes a client's licence counts, module flags, billing options, key dates and support contacts
 * to the surf_client table, and turns a client type into a display label. Insert and Update first
 * normalise the object's own properties, replacing year-1 dates and blank strings with null. They
 * then bind those properties as named parameters on the caller's MySqlCommand, execute it, and
 * clear the parameters so the same command can run the next statement. Update rewrites almost the
 * whole row but leaves id_instance alone; UpdateInstance changes that column separately. The
 * caller supplies the command with its connection, and any transaction, ready; these methods only
 * set its text and parameters.
 */
using MySqlConnector;
using System;
using System.Data;



namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class ControleRensatix
        {
            /// <summary>
            /// Ajout d'un nouveau client dans la table surf_client.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                // Normalisation changes this object's own properties, so after Insert returns, a
                // year-1 date or a blank string reads as null on the instance too. The test
                // compares only the calendar day, so January 1 of year 1 at any time of day counts
                // as no date and becomes null. Any real day is kept as it is.
                if (CieDemoInstaller != null)
                {
                    if (CieDemoInstaller.Value.Date == new DateTime(1, 1, 1).Date)
                        CieDemoInstaller = null;
                }
                // The official company install date follows the same rule: January 1 of year 1 is
                // treated as no date.
                if (CieOfficielleInstaller != null)
                {
                    if (CieOfficielleInstaller.Value.Date == new DateTime(1, 1, 1).Date)
                        CieOfficielleInstaller = null;
                }
                // GoLive uses the same rule, so a year-1 value never reaches @goLive.
                if (GoLive != null)
                {
                    if (GoLive.Value.Date == new DateTime(1, 1, 1).Date)
                        GoLive = null;
                }
                // IsNullOrWhiteSpace catches null, empty and spaces-only text alike, so a value of
                // three spaces becomes null. Text with any visible character is kept untouched,
                // surrounding spaces included.
                if (string.IsNullOrWhiteSpace(CleDePartage))
                    CleDePartage = null;
                // The same blank-to-null rule applies to this and the five contact fields below,
                // so each string parameter carries either null or text with visible content.
                if (string.IsNullOrWhiteSpace(SynchroShopifyCentraliserDBDuBF))
                    SynchroShopifyCentraliserDBDuBF = null;
                if (string.IsNullOrWhiteSpace(ResponsableFormation))
                    ResponsableFormation = null;
                if (string.IsNullOrWhiteSpace(ResponsableFormation02))
                    ResponsableFormation02 = null;
                if (string.IsNullOrWhiteSpace(RessourceAssistanceDepart))
                    RessourceAssistanceDepart = null;
                if (string.IsNullOrWhiteSpace(RessourceAssistanceDepart02))
                    RessourceAssistanceDepart02 = null;
                if (string.IsNullOrWhiteSpace(RessourceAssistanceDepart03))
                    RessourceAssistanceDepart03 = null;

                // TerminalPaiement can be null, so the cast is done only when it holds a value;
                // otherwise terminalPmt stays null. The cast sends the numeric value of the
                // terminal choice.
                int? terminalPmt = null;
                if (TerminalPaiement != null)
                    terminalPmt = (int)TerminalPaiement;

                // Parameters are added by name, so their order here does not bind them to columns;
                // what places each value in a column is its position in the values list of
                // CommandText below. IdClient is written exactly as the object holds it.
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                // The enum's numeric value is stored, not its name, so renumbering or reordering
                // the members of these enums changes what existing rows mean.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (Int32)TypeDeClient;
                commande.Parameters.Add("@regroupement", MySqlDbType.Int16).Value = (Int32)RegroupementClient;
                commande.Parameters.Add("@typeCommerce", MySqlDbType.Int16).Value = (Int32)TypeCommerceClient;
                commande.Parameters.Add("@licenceProrietaire", MySqlDbType.Int32).Value = LicenceProprietaire;
                commande.Parameters.Add("@licenceComplete", MySqlDbType.Int32).Value = LicenceComplete;
                commande.Parameters.Add("@licenceLite", MySqlDbType.Int32).Value = LicenceLite;
                commande.Parameters.Add("@licenceNomade", MySqlDbType.Int32).Value = LicenceNomade;
                // Convert.ToInt16 turns each flag into a small integer for its Int16 column; for a
                // bool, true gives 1 and false gives 0.
                commande.Parameters.Add("@crm", MySqlDbType.Int16).Value = Convert.ToInt16(ModuleCRM);
                commande.Parameters.Add("@invCamion", MySqlDbType.Int16).Value = Convert.ToInt16(ModuleInventaireCamion);
                commande.Parameters.Add("@accesCatalogFourn", MySqlDbType.Int16).Value = Convert.ToInt16(AccesCatalogueFournisseur);
                commande.Parameters.Add("@fourniCatalogFourn", MySqlDbType.Int16).Value = Convert.ToInt16(FourniCatalogueFournisseur);
                commande.Parameters.Add("@mobileAnnuel", MySqlDbType.Int16).Value = Convert.ToInt16(AccesMobileAnnuel);
                commande.Parameters.Add("@pos", MySqlDbType.Int32).Value = PostePOS;
                commande.Parameters.Add("@easypost", MySqlDbType.Int32).Value = PosteEasypost;
                commande.Parameters.Add("@syncShopify", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyStandard);
                commande.Parameters.Add("@syncShopifyMultiChannel", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyMultiChannel);
                commande.Parameters.Add("@syncSuccursaleAdd", MySqlDbType.Int32).Value = ShopifySuccursaleAdditionelle;
                commande.Parameters.Add("@storageCloudMaxSize", MySqlDbType.Int32).Value = CloudStorageMaxSize;
                // Only Insert binds the actual cloud storage size; Update leaves the stored value
                // as it is.
                commande.Parameters.Add("@storageCloudActualSize", MySqlDbType.Int32).Value = CloudStorageActualSize;
                commande.Parameters.Add("@estBureauChef", MySqlDbType.Int16).Value = Convert.ToInt16(EstBureauChefRegroupement);
                commande.Parameters.Add("@syncShopifyRegroupement", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyRegroupement);
                commande.Parameters.Add("@syncProduitRegroupement", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroProduitsRegroupement);
                commande.Parameters.Add("@passerelleAcomba", MySqlDbType.Int16).Value = Convert.ToInt16(PasserelleAcomba);
                commande.Parameters.Add("@facturerBFSyncProduit", MySqlDbType.Int16).Value = Convert.ToInt16(FacturerAuBFSynchroProduits);
                commande.Parameters.Add("@facturerBFPasserelleAcomba", MySqlDbType.Int16).Value = Convert.ToInt16(FacturerAuBFPasserelleAcomba);
                commande.Parameters.Add("@facturerBFSyncShopify", MySqlDbType.Int16).Value = Convert.ToInt16(FacturerAuBFSynchroShopify);
                commande.Parameters.Add("@paiePlus", MySqlDbType.Int16).Value = Convert.ToInt16(NePaiePlusFraisDeService);
                // After the normalisation above, these three date parameters carry either a real
                // day or null, never year 1.
                commande.Parameters.Add("@cieDemoInst", MySqlDbType.Date).Value = CieDemoInstaller;
                commande.Parameters.Add("@cieOfficielleInst", MySqlDbType.Date).Value = CieOfficielleInstaller;
                commande.Parameters.Add("@goLive", MySqlDbType.Date).Value = GoLive;
                commande.Parameters.Add("@beta", MySqlDbType.Int16).Value = Convert.ToInt16(Beta);
                // CleDePartage reaches the parameter as null or non-blank text, because of the
                // check before binding.
                commande.Parameters.Add("@clePartage", MySqlDbType.String).Value = CleDePartage;
                // NbreCieMax feeds the nbre_compagnies column, as the Update statement shows.
                commande.Parameters.Add("@nbreCie", MySqlDbType.Int32).Value = NbreCieMax;
                commande.Parameters.Add("@licenceBanque", MySqlDbType.Int32).Value = LicenceProprietaireEnBanque;
                // IdInstance is written here when the row is created. Update does not touch it,
                // and UpdateInstance is the method that changes it later.
                commande.Parameters.Add("@idinstance", MySqlDbType.Int32).Value = IdInstance;
                commande.Parameters.Add("@syncShopifyCentraliser", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyCentraliser);
                commande.Parameters.Add("@syncShopifyCentraliserBF", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyCentraliserBureauChef);
                commande.Parameters.Add("@syncShopifyCentraliserSuccAdd", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyCentraliserSuccAdditionnelle);
                commande.Parameters.Add("@syncShopifyCentraliserFacturerAuBF", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyCentraliserFacturerAuBF);
                commande.Parameters.Add("@syncShopifyCentraliserDBDuBF", MySqlDbType.String).Value = SynchroShopifyCentraliserDBDuBF;
                // terminalPmt is the nullable int prepared above, so a client without a terminal
                // gets a null value here.
                commande.Parameters.Add("@terminalPmt", DbType.Int16).Value = terminalPmt;
                // Blank names were turned into null above, so these five contact parameters hold
                // null or non-blank text.
                commande.Parameters.Add("@responsableFormation", DbType.String).Value = ResponsableFormation;
                commande.Parameters.Add("@responsableFormation02", DbType.String).Value = ResponsableFormation02;
                commande.Parameters.Add("@assistance", DbType.String).Value = RessourceAssistanceDepart;
                commande.Parameters.Add("@assistance02", DbType.String).Value = RessourceAssistanceDepart02;
                commande.Parameters.Add("@assistance03", DbType.String).Value = RessourceAssistanceDepart03;
                commande.Parameters.Add("@forcerFactAnn", DbType.Int16).Value = Convert.ToInt16(ForcerFacturationAnnuelle);
                commande.Parameters.Add("@catalogConsultation", DbType.Int16).Value = Convert.ToInt16(CatalogueEnConsultationSeulement);
                commande.Parameters.Add("@pmtMensuel", DbType.Int16).Value = Convert.ToInt16(PaiementMensuel);
                commande.Parameters.Add("@factMensuel", DbType.Int16).Value = Convert.ToInt16(FactureMensuelModuleRegroupement);
                commande.Parameters.Add("@licenceSousTraitant", MySqlDbType.Int32).Value = LicenceSousTraitant;
                commande.Parameters.Add("@neGerePasInv", MySqlDbType.Int16).Value = Convert.ToInt16(NeGerePasInventaire);
                commande.Parameters.Add("@licenceNomadeSimultanes", MySqlDbType.Int32).Value = NbreLicencesNomadeSimultanes;
                commande.Parameters.Add("@licenceNomadePonctuelles", MySqlDbType.Int32).Value = LicenceNomadePonctuelle;
                commande.Parameters.Add("@fabrication", MySqlDbType.Int32).Value = PosteFabrication;
                // The statement gives no column list, so MySQL matches the values by position
                // against the table's columns. The count must equal the table's column count, and
                // the order must follow it. Adding or moving a column in surf_client means editing
                // this list at the matching position.
                commande.CommandText =
                    "insert into surf_client values(@idClient,@type,@regroupement,@typeCommerce,@licenceProrietaire,@licenceComplete," +
                    "@licenceLite,@licenceNomade,@crm,@invCamion,@accesCatalogFourn,@fourniCatalogFourn,@mobileAnnuel,@pos,@easypost,@syncShopify," +
                    "@syncShopifyMultiChannel,@syncSuccursaleAdd,@storageCloudMaxSize,@storageCloudActualSize,@estBureauChef,@syncShopifyRegroupement," +
                    "@syncProduitRegroupement,@passerelleAcomba,@facturerBFSyncProduit,@facturerBFPasserelleAcomba,@facturerBFSyncShopify,@paiePlus," +
                    "@cieDemoInst,@cieOfficielleInst,@goLive,@beta,@clePartage,@nbreCie,@licenceBanque,@idinstance,@syncShopifyCentraliser," +
                    "@syncShopifyCentraliserBF,@syncShopifyCentraliserSuccAdd,@syncShopifyCentraliserFacturerAuBF,@syncShopifyCentraliserDBDuBF," +
                    "@terminalPmt,@responsableFormation,@responsableFormation02,@assistance,@assistance02,@assistance03,@forcerFactAnn," +
                    "@catalogConsultation,@pmtMensuel,@factMensuel,@licenceSousTraitant,@neGerePasInv, @licenceNomadeSimultanes,@licenceNomadePonctuelles,@fabrication);";
                // The affected-row count returned here is discarded; a server error surfaces as an
                // exception from this call.
                commande.ExecuteNonQuery();
                // Clearing lets the caller reuse the command, for another Insert or an Update,
                // without duplicate parameter names. It runs only after a successful execution, so
                // an exception above leaves these parameters on the command.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Mise à jour du client dans la table surf_client.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                // This is the same normalisation as in Insert, and it also changes this object's
                // properties in place before they are bound.
                if (CieDemoInstaller != null)
                {
                    if (CieDemoInstaller.Value.Date == new DateTime(1, 1, 1).Date)
                        CieDemoInstaller = null;
                }
                if (CieOfficielleInstaller != null)
                {
                    if (CieOfficielleInstaller.Value.Date == new DateTime(1, 1, 1).Date)
                        CieOfficielleInstaller = null;
                }
                if (GoLive != null)
                {
                    if (GoLive.Value.Date == new DateTime(1, 1, 1).Date)
                        GoLive = null;
                }
                // Because Update sets every listed column, setting one of these properties to
                // spaces replaces the stored text with the null bound here rather than keeping the
                // old value.
                if (string.IsNullOrWhiteSpace(CleDePartage))
                    CleDePartage = null;
                if (string.IsNullOrWhiteSpace(SynchroShopifyCentraliserDBDuBF))
                    SynchroShopifyCentraliserDBDuBF = null;
                if (string.IsNullOrWhiteSpace(ResponsableFormation))
                    ResponsableFormation = null;
                if (string.IsNullOrWhiteSpace(ResponsableFormation02))
                    ResponsableFormation02 = null;
                if (string.IsNullOrWhiteSpace(RessourceAssistanceDepart))
                    RessourceAssistanceDepart = null;
                if (string.IsNullOrWhiteSpace(RessourceAssistanceDepart02))
                    RessourceAssistanceDepart02 = null;
                if (string.IsNullOrWhiteSpace(RessourceAssistanceDepart03))
                    RessourceAssistanceDepart03 = null;

                // This is the same conversion as in Insert: a null TerminalPaiement gives a null
                // terminalPmt.
                int? terminalPmt = null;
                if (TerminalPaiement != null)
                    terminalPmt = (int)TerminalPaiement;

                // @idClient is used only in the where clause, so the key column itself is never
                // changed by this statement.
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (Int32)TypeDeClient;
                commande.Parameters.Add("@regroupement", MySqlDbType.Int16).Value = (Int32)RegroupementClient;
                commande.Parameters.Add("@typeCommerce", MySqlDbType.Int16).Value = (Int32)TypeCommerceClient;
                commande.Parameters.Add("@licenceProrietaire", MySqlDbType.Int32).Value = LicenceProprietaire;
                commande.Parameters.Add("@licenceComplete", MySqlDbType.Int32).Value = LicenceComplete;
                commande.Parameters.Add("@licenceLite", MySqlDbType.Int32).Value = LicenceLite;
                commande.Parameters.Add("@licenceNomade", MySqlDbType.Int32).Value = LicenceNomade;
                commande.Parameters.Add("@crm", MySqlDbType.Int16).Value = Convert.ToInt16(ModuleCRM);
                commande.Parameters.Add("@invCamion", MySqlDbType.Int16).Value = Convert.ToInt16(ModuleInventaireCamion);
                commande.Parameters.Add("@accesCatalogFourn", MySqlDbType.Int16).Value = Convert.ToInt16(AccesCatalogueFournisseur);
                commande.Parameters.Add("@fourniCatalogFourn", MySqlDbType.Int16).Value = Convert.ToInt16(FourniCatalogueFournisseur);
                commande.Parameters.Add("@mobileAnnuel", MySqlDbType.Int16).Value = Convert.ToInt16(AccesMobileAnnuel);
                commande.Parameters.Add("@pos", MySqlDbType.Int32).Value = PostePOS;
                commande.Parameters.Add("@easypost", MySqlDbType.Int32).Value = PosteEasypost;
                commande.Parameters.Add("@syncShopify", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyStandard);
                commande.Parameters.Add("@syncShopifyMultiChannel", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyMultiChannel);
                commande.Parameters.Add("@syncSuccursaleAdd", MySqlDbType.Int32).Value = ShopifySuccursaleAdditionelle;
                // The cloud storage actual size has no parameter here, so this statement keeps the
                // stored value unchanged.
                commande.Parameters.Add("@storageCloudMaxSize", MySqlDbType.Int32).Value = CloudStorageMaxSize;
                commande.Parameters.Add("@estBureauChef", MySqlDbType.Int16).Value = Convert.ToInt16(EstBureauChefRegroupement);
                commande.Parameters.Add("@syncShopifyRegroupement", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyRegroupement);
                commande.Parameters.Add("@syncProduitRegroupement", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroProduitsRegroupement);
                commande.Parameters.Add("@passerelleAcomba", MySqlDbType.Int16).Value = Convert.ToInt16(PasserelleAcomba);
                commande.Parameters.Add("@facturerBFSyncProduit", MySqlDbType.Int16).Value = Convert.ToInt16(FacturerAuBFSynchroProduits);
                commande.Parameters.Add("@facturerBFPasserelleAcomba", MySqlDbType.Int16).Value = Convert.ToInt16(FacturerAuBFPasserelleAcomba);
                commande.Parameters.Add("@facturerBFSyncShopify", MySqlDbType.Int16).Value = Convert.ToInt16(FacturerAuBFSynchroShopify);
                commande.Parameters.Add("@paiePlus", MySqlDbType.Int16).Value = Convert.ToInt16(NePaiePlusFraisDeService);
                commande.Parameters.Add("@cieDemoInst", MySqlDbType.Date).Value = CieDemoInstaller;
                commande.Parameters.Add("@cieOfficielleInst", MySqlDbType.Date).Value = CieOfficielleInstaller;
                commande.Parameters.Add("@goLive", MySqlDbType.Date).Value = GoLive;
                commande.Parameters.Add("@beta", MySqlDbType.Int16).Value = Convert.ToInt16(Beta);
                commande.Parameters.Add("@clePartage", MySqlDbType.String).Value = CleDePartage;
                commande.Parameters.Add("@nbreCie", MySqlDbType.Int32).Value = NbreCieMax;
                // Update uses the same parameter names and properties as Insert, except for the
                // instance and actual cloud size. A new column needs a parameter and an SQL entry
                // in both methods.
                commande.Parameters.Add("@licenceBanque", MySqlDbType.Int32).Value = LicenceProprietaireEnBanque;
                commande.Parameters.Add("@syncShopifyCentraliser", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyCentraliser);
                commande.Parameters.Add("@syncShopifyCentraliserBF", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyCentraliserBureauChef);
                commande.Parameters.Add("@syncShopifyCentraliserSuccAdd", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyCentraliserSuccAdditionnelle);
                commande.Parameters.Add("@syncShopifyCentraliserFacturerAuBF", MySqlDbType.Int16).Value = Convert.ToInt16(SynchroShopifyCentraliserFacturerAuBF);
                commande.Parameters.Add("@syncShopifyCentraliserDBDuBF", MySqlDbType.String).Value = SynchroShopifyCentraliserDBDuBF;
                // terminalPmt was prepared above, so a client without a terminal writes null into
                // terminal_paiement.
                commande.Parameters.Add("@terminalPmt", DbType.Int16).Value = terminalPmt;
                commande.Parameters.Add("@responsableFormation", DbType.String).Value = ResponsableFormation;
                commande.Parameters.Add("@responsableFormation02", DbType.String).Value = ResponsableFormation02;
                commande.Parameters.Add("@assistance", DbType.String).Value = RessourceAssistanceDepart;
                commande.Parameters.Add("@assistance02", DbType.String).Value = RessourceAssistanceDepart02;
                commande.Parameters.Add("@assistance03", DbType.String).Value = RessourceAssistanceDepart03;
                commande.Parameters.Add("@forcerFactAnn", DbType.Int16).Value = Convert.ToInt16(ForcerFacturationAnnuelle);
                commande.Parameters.Add("@catalogConsultation", DbType.Int16).Value = Convert.ToInt16(CatalogueEnConsultationSeulement);
                commande.Parameters.Add("@pmtMensuel", DbType.Int16).Value = Convert.ToInt16(PaiementMensuel);
                commande.Parameters.Add("@factMensuel", DbType.Int16).Value = Convert.ToInt16(FactureMensuelModuleRegroupement);
                commande.Parameters.Add("@licenceSousTraitant", MySqlDbType.Int32).Value = LicenceSousTraitant;
                commande.Parameters.Add("@neGerePasInv", MySqlDbType.Int16).Value = Convert.ToInt16(NeGerePasInventaire);
                commande.Parameters.Add("@licenceNomadeSimultanes", MySqlDbType.Int16).Value = NbreLicencesNomadeSimultanes;
                commande.Parameters.Add("@licenceNomadePonctuelles", MySqlDbType.Int32).Value = LicenceNomadePonctuelle;
                commande.Parameters.Add("@fabrication", MySqlDbType.Int32).Value = PosteFabrication;
                // Columns are named here, so their order is free, unlike the positional Insert.
                // The where clause limits the change to rows whose idclient equals IdClient; if
                // none match, MySQL changes nothing and raises no error. id_instance and
                // cloud_storage_actual_size are not in the set list, so they keep their stored
                // values.
                commande.CommandText = "update surf_client set type_client = @type, regroupement = @regroupement, type_commerce = @typeCommerce," +
                    " licences_proprietaire = @licenceProrietaire, licences_complete = @licenceComplete, licences_lite = @licenceLite, licences_nomade = @licenceNomade," +
                    " crm = @crm, inventaire_camion = @invCamion, acces_catalogue_fournisseur = @accesCatalogFourn, fourni_catalogue_fournisseur = @fourniCatalogFourn," +
                    " acces_mobile_annuel = @mobileAnnuel, pos = @pos, easypost = @easypost, synchro_shopify_standard = @syncShopify, synchro_shopify_multi_canaux = @syncShopifyMultiChannel," +
                    " shopify_standard_succursale_additionnelle = @syncSuccursaleAdd, cloud_storage_max_size = @storageCloudMaxSize, est_bureau_chef_regroupement = @estBureauChef," +
                    " synchro_shopify_regroupement = @syncShopifyRegroupement, synchro_produits_regroupement = @syncProduitRegroupement, passerelle_acomba = @passerelleAcomba," +
                    " facturer_au_bf_synchro_produits_regroupement = @facturerBFSyncProduit, facturer_au_bf_passerelle_acomba = @facturerBFPasserelleAcomba, " +
                    "facturer_au_bf_synchro_shopify_marchands = @facturerBFSyncShopify, ne_paie_plus_frais_service = @paiePlus, cie_demo_installer = @cieDemoInst, cie_officielle_installer = @cieOfficielleInst, go_live = @goLive, client_beta = @beta, cle_partage = @clePartage," +
                    " nbre_compagnies = @nbreCie, licence_proprietaire_en_banque = @licenceBanque, synchro_shopify_centraliser = @syncShopifyCentraliser, synchro_shopify_centraliser_bureau_chef = @syncShopifyCentraliserBF, " +
                    "synchro_shopify_centraliser_succ_additionnelle = @syncShopifyCentraliserSuccAdd, synchro_shopify_centraliser_facturer_au_bf = @syncShopifyCentraliserFacturerAuBF, " +
                    "synchro_shopify_centraliser_db_du_bf = @syncShopifyCentraliserDBDuBF, terminal_paiement = @terminalPmt, responsable_formation = @responsableFormation, " +
                    "responsable_formation_02 = @responsableFormation02, ressource_assistance_depart = @assistance, ressource_assistance_depart_02 = @assistance02, ressource_assistance_depart_03 = @assistance03," +
                    " forcer_facturation_annuelle = @forcerFactAnn, partage_catalogue_consultation_seulement = @catalogConsultation, paiement_mensuel = @pmtMensuel, " +
                    "facture_mensuel_module_regroupement = @factMensuel,licences_soustraitant = @licenceSousTraitant, ne_gere_pas_inventaire = @neGerePasInv, " +
                    "nbre_licence_nomades_simultanes = @licenceNomadeSimultanes, licences_nomade_ponctuel = @licenceNomadePonctuelles, fabrication = @fabrication " +
                    " where idclient = @idClient;";
                // The number of rows changed is discarded, so the caller cannot tell from this
                // method whether IdClient matched an existing row.
                commande.ExecuteNonQuery();
                // As in Insert, clearing happens only after success, leaving the command ready for
                // the next statement.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// No dates or text are bound here, so this method skips the normalisation step of
            /// Insert and Update. IdClient and IdInstance must be set before the call. If no row
            /// has IdClient, nothing changes and no error is raised.
            /// </summary>
            public void UpdateInstance(MySqlCommand commande)
            {
                commande.Parameters.Add("@idinstance", MySqlDbType.Int32).Value = IdInstance;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                // Unlike Insert and Update, this statement names the schema, so it targets
                // pelvinia.surf_client whatever the connection's default database is. Only
                // id_instance is written, and the other columns stay as they are.
                commande.CommandText = "update pelvinia.surf_client set id_instance = @idinstance where idclient = @idClient;";
                commande.ExecuteNonQuery();
                // Clears the two parameters so the caller can reuse the command.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Converti le type passé en paramètre en string.
            /// </summary>
            public static string TypeClientToString(TypeClient type)
            {
                // Maps the five listed client types to display labels by comparing enum values. A
                // member outside these five, or an integer cast to TypeClient with no matching
                // member, falls through to the default.
                switch (type)
                {
                    case TypeClient.distributeur: return "Distributeur";
                    case TypeClient.distributeurOG: return "Distributeur initial";
                    case TypeClient.proprietaireNonCloud: return "Propriétaire non cloud";
                    case TypeClient.regulier: return "Rensatix Cloud";
                    case TypeClient.litepos: return "Rensatix POS";
                    // An empty string, not null, marks an unlisted type, so callers can display or
                    // concatenate the result without a null check.
                    default: return String.Empty;
                }
            }
        }
    }
}
