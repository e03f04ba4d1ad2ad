-- RENSATIX company schema (one database per company). Column order = the order the code reads after
-- `select *` and writes with `insert ... values(...)`. The 4 eval_* events are created by Entites/EventMysql.cs.
create table if not exists version_rensatix (major int not null, minor int not null, build int not null);
create table if not exists `adresse_livraison` (
  `idadresse_livraison` int not null auto_increment primary key,
  `adresse` varchar(255) null default '',
  `adresse2` varchar(255) null default '',
  `adresse3` varchar(255) null default '',
  `default` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `agenda_bloquer` (
  `idagenda_bloquer` int not null auto_increment primary key,
  `du` datetime null default null,
  `au` datetime null default null,
  `commentaire` varchar(255) null default '',
  `commentaire_installation` smallint null default 0,
  `commentaire_livraison` smallint null default 0,
  `commentaire_cueillette` smallint null default 0,
  `commentaire_rendez_vous` smallint null default 0,
  `suspendre_installation` smallint null default 0,
  `suspendre_livraison` smallint null default 0,
  `suspendre_cueillette` smallint null default 0,
  `suspendre_rendez_vous` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `agenda_bloquer_ml` (
  `idagenda` int null default 0,
  `idml` int null default 0
) engine=InnoDB default charset=utf8mb4;
-- appelservice: positional inserts give 27 values; reads go to index 28; table follows the reads (29 columns)
create table if not exists `appelservice` (
  `id` int not null auto_increment primary key,
  `numero` int null default 0,
  `client` varchar(255) null default '',
  `reference` int null default 0,
  `reclamation` varchar(255) null default '',
  `statut` int null default 0,
  `typeappel` int null default 0,
  `dateouverture` datetime null default null,
  `datefermeture` datetime null default null,
  `representant` int null default 0,
  `dateremisefournisseur` datetime null default null,
  `dateremisefs` datetime null default null,
  `fournisseurservice` int null default 0,
  `fournisseur` varchar(255) null default '',
  `facturefournisseur` varchar(255) null default '',
  `coutmateriel` double null default 0,
  `coutmo` double null default 0,
  `livraisonnom` varchar(255) null default '',
  `livraisonadresse1` varchar(255) null default '',
  `livraisonadresse2` varchar(255) null default '',
  `livraisonadresse3` varchar(255) null default '',
  `description` varchar(255) null default '',
  `suivi` varchar(255) null default '',
  `noteprivee` varchar(255) null default '',
  `assignation` int null default 0,
  `ouvertpar` int null default 0,
  `date_suivi` datetime null default null,
  `nomfournisseur` varchar(255) null default '',
  `nbrtransactions` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `appelservice_transaction` (
  `idas` int null default 0,
  `idtransaction` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `balance` (
  `id` int not null auto_increment primary key,
  `idusager` int null default 0,
  `date` datetime null default null,
  `5sous` int null default 0,
  `10sous` int null default 0,
  `25sous` int null default 0,
  `50sous` int null default 0,
  `1dollard` int null default 0,
  `2dollard` int null default 0,
  `5dollard` int null default 0,
  `10dollard` int null default 0,
  `20dollard` int null default 0,
  `50dollard` int null default 0,
  `100dollard` int null default 0,
  `montantdepart` float null default 0,
  `folio` varchar(255) null default '',
  `numidcaisse` varchar(255) null default '',
  `nommembre` varchar(255) null default '',
  `nomcaissemembre` varchar(255) null default '',
  `numerosuccursale` int null default 0,
  `achatpetitecaisse` float null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `bondemesure` (
  `id` int not null auto_increment primary key,
  `iddetailfacture` int null default 0,
  `idtransaction` int null default 0,
  `idfournisseurservice` int null default 0,
  `commentaire` varchar(255) null default '',
  `datedemande` datetime null default null,
  `dateimpression` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `categorie` (
  `id` int not null auto_increment primary key,
  `code` varchar(255) null default '',
  `stockrequis` smallint null default 0,
  `pasdincidence` smallint null default 0,
  `allocation` smallint null default 0,
  `rapportvente` smallint null default 0,
  `installation` smallint null default 0,
  `calculerqteboite` smallint null default 0,
  `escompte` smallint null default 0,
  `profitminimum` double null default 0,
  `decoration` int null default 0,
  `calculdeprofits` double null default 0,
  `groupeacomba` varchar(255) null default '',
  `descriptionfr` varchar(255) null default '',
  `descriptionan` varchar(255) null default '',
  `transport` smallint null default 0,
  `recreerstock` smallint null default 0,
  `nonretournable` smallint null default 0,
  `service` smallint null default 0,
  `ajuster_morceau` smallint null default 0,
  `reserve_disponible` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `categories` (
  `idcategories` int not null auto_increment primary key,
  `code` varchar(255) null default '',
  `mode_reservation` smallint null default 0,
  `aucune_incidence` smallint null default 0,
  `retour` smallint null default 0,
  `inclure_rapport_vente` smallint null default 0,
  `aff_nbre_boite_livraison` smallint null default 0,
  `ajuster_morceau` smallint null default 0,
  `profit_minimum` decimal(18,4) null default 0,
  `calcul_profit` decimal(18,4) null default 0,
  `categorie_acomba` varchar(255) null default '',
  `descriptionfr` varchar(255) null default '',
  `descriptionan` varchar(255) null default '',
  `en_ligne` smallint null default 0,
  `e_iddelai_livraison_avec_qte_enmain` int null default 0,
  `e_autoriser_backorder` smallint null default 0,
  `e_afficher_quantite` smallint null default 0,
  `e_seo_title_fr` varchar(255) null default '',
  `e_seo_title_an` varchar(255) null default '',
  `e_seo_description_fr` varchar(255) null default '',
  `e_seo_description_an` varchar(255) null default '',
  `e_seo_title_fr_produit` varchar(255) null default '',
  `e_seo_title_an_produit` varchar(255) null default '',
  `e_seo_description_fr_produit` varchar(255) null default '',
  `e_seo_description_an_produit` varchar(255) null default '',
  `idcompte_gl_vente` int null default 0,
  `idcompte_gl_achat` int null default 0,
  `e_show_on_home_page` smallint null default 0,
  `visibilite` smallint null default 0,
  `e_iddelai_livraison_sans_qte_enmain` int null default 0,
  `e_afficher_specifications_produit` smallint null default 0,
  `rapport_dratara_actif` smallint null default 0,
  `col32` varchar(255) null default '',
  `synchroniser_maj_regroupement` smallint null default 0,
  `categorie_pour_store_toile` smallint null default 0,
  `type_de_lot` smallint null default 0,
  `e_ne_pas_inclure_qte_encommande` smallint null default 0,
  `e_ne_pas_unpublished` smallint null default 0,
  `template_shopify` varchar(255) null default '',
  `col39` varchar(255) null default '',
  `champ_exclure_maj_regroupement` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `categories_controle_quantite_vendue` (
  `idcat` int null default 0,
  `idfourn` int null default 0,
  `controle_qte_vendue` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `categories_marge_profit` (
  `idcat` int null default 0,
  `idfourn` int null default 0,
  `fabricant` varchar(255) null default '',
  `maj_cout` decimal(18,4) null default 0,
  `esc_prix` decimal(18,4) null default 0,
  `esc_additionnel` decimal(18,4) null default 0,
  `thereisnosuppliernamehereeither` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `categories_procedes_defaut` (
  `idcategories` int null default 0,
  `idprocede` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `categories_sous_categories` (
  `idsous_categories` int not null auto_increment primary key,
  `idcategories` int null default 0,
  `descriptionfr` varchar(255) null default '',
  `descriptionan` varchar(255) null default '',
  `iddelai_livraison_avec_qte_enmain` int null default 0,
  `autoriser_backorder` smallint null default 0,
  `afficher_quantite` smallint null default 0,
  `aff_page_accueil` smallint null default 0,
  `seo_title_fr` varchar(255) null default '',
  `seo_title_an` varchar(255) null default '',
  `seo_description_fr` varchar(255) null default '',
  `seo_description_an` varchar(255) null default '',
  `seo_title_fr_produit` varchar(255) null default '',
  `seo_title_an_produit` varchar(255) null default '',
  `seo_description_fr_produit` varchar(255) null default '',
  `seo_description_an_produit` varchar(255) null default '',
  `iddelai_livraison_sans_qte_enmain` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `cheque` (
  `id` int not null auto_increment primary key,
  `montant` decimal(18,4) null default 0,
  `dateencaissement` datetime null default null,
  `idclient` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client` (
  `compte_charge` varchar(255) null default '',
  `id` int null default 0,
  `idgrouptaxes` int null default 0,
  `nom` varchar(255) null default '',
  `numero` varchar(255) null default '',
  `prenom` varchar(255) null default '',
  `type` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s` (
  `col0` int null default 0,
  `numero` varchar(255) null default '',
  `cle_tri` varchar(255) null default '',
  `nom` varchar(255) null default '',
  `prenom` varchar(255) null default '',
  `adresse` varchar(255) null default '',
  `ville` varchar(255) null default '',
  `code_postal` varchar(255) null default '',
  `idpays` int null default 0,
  `idprovince` int null default 0,
  `idtaxe_groupe` int null default 0,
  `idterme_paiement` int null default 0,
  `idrecevable` int null default 0,
  `type_vente` int null default 0,
  `type_client` smallint null default 0,
  `idcredit` int null default 0,
  `limite_credit` decimal(18,4) null default 0,
  `courriel` varchar(255) null default '',
  `site_web` varchar(255) null default '',
  `idvendeur` int null default 0,
  `idfacturer_a` int null default 0,
  `compte_charge` smallint null default 0,
  `appliquer_rabais_facturation` smallint null default 0,
  `langue` smallint null default 0,
  `actif` smallint null default 0,
  `desactiver_courriel` smallint null default 0,
  `retenue_contractuelle` decimal(18,4) null default 0,
  `numero_neq` varchar(255) null default '',
  `imprimer_code_produit` smallint null default 0,
  `date_creation` datetime null default null,
  `desactiver_suivis` smallint null default 0,
  `numero_dos` varchar(255) null default '',
  `idbanniere` int null default 0,
  `envoie_etat_de_compte` smallint null default 0,
  `numero_marchand` varchar(255) null default '',
  `numero_compte_chez_transporteur` varchar(255) null default '',
  `type_facturation` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
-- client_s_activite: positional inserts give 5/11 values; reads go to index 10; table follows the reads (11 columns)
create table if not exists `client_s_activite` (
  `col0` int null default 0,
  `idclient` int null default 0,
  `id_transaction` int null default 0,
  `categorie` smallint null default 0,
  `statut` smallint null default 0,
  `date_modification` datetime null default null,
  `date_du` datetime null default null,
  `type_activite` smallint null default 0,
  `id_usager` int null default 0,
  `details_list` varchar(255) null default '',
  `id_note` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_activite_lead` (
  `col0` int null default 0,
  `type_lead` smallint null default 0,
  `message` varchar(255) null default '',
  `idactivite` int null default 0,
  `date_creation` datetime null default null,
  `idusager` int null default 0,
  `provenance` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_adresse_expedition` (
  `col0` int null default 0,
  `idclient` int null default 0,
  `adresse` varchar(255) null default '',
  `ville` varchar(255) null default '',
  `code_postal` varchar(255) null default '',
  `idpays` int null default 0,
  `idprovince` int null default 0,
  `defaut_dans_bondevente` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_adresse_expedition_geolocalisation` (
  `id_geolocalisation` int null default 0,
  `idadresse` int null default 0,
  `latitude` varchar(255) null default '',
  `longitude` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_catalogue_fournisseur` (
  `idclient` int null default 0,
  `cle_activation` varchar(255) null default '',
  `cleactive` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_catalogue_fournisseur_categorie_indisponible` (
  `idclient` int null default 0,
  `idcat` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_contact` (
  `col0` int null default 0,
  `idclient` int null default 0,
  `nom` varchar(255) null default '',
  `telephone` varchar(255) null default '',
  `poste` varchar(255) null default '',
  `courriel` varchar(255) null default '',
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_controle_rensatix` (
  `idclient` int null default 0,
  `adresse_ip_rdp` varchar(255) null default '',
  `username_rdp` varchar(255) null default '',
  `password_rdp` varchar(255) null default '',
  `nom_vpn` varchar(255) null default '',
  `adresse_ip_vpn` varchar(255) null default '',
  `username_vpn` varchar(255) null default '',
  `password_vpn` varchar(255) null default '',
  `numero_anydesk` varchar(255) null default '',
  `password_anydesk` varchar(255) null default '',
  `instructions_connexion` varchar(255) null default '',
  `licences_rensatix` smallint null default 0,
  `licences_mobile` smallint null default 0,
  `ne_paie_plus` smallint null default 0,
  `gestion_rensatix` smallint null default 0,
  `crm` smallint null default 0,
  `boutique_en_ligne` smallint null default 0,
  `comptabilite` smallint null default 0,
  `application_mobile` smallint null default 0,
  `regroupement` smallint null default 0,
  `environnement` smallint null default 0,
  `platforme` smallint null default 0,
  `demo_installe` datetime null default null,
  `compagnie_installe` datetime null default null,
  `lancement_officiel` datetime null default null,
  `ensemble_produit` smallint null default 0,
  `licence_database_cloud` int null default 0,
  `hebergement_complet` int null default 0,
  `hebergement_web` int null default 0,
  `storage_gb` int null default 0,
  `crm_abonnement` smallint null default 0,
  `type_client` smallint null default 0,
  `catalogue_fournisseur_detaillant` smallint null default 0,
  `catalogue_fournisseur_distributeur` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_controle_rensatix_pj` (
  `col0` int null default 0,
  `idclient` int null default 0,
  `nom` varchar(255) null default '',
  `pj` varchar(255) null default '',
  `ext` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_division` (
  `idclient` int null default 0,
  `iddiv` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_entente_referencement` (
  `idclient` int null default 0,
  `date_debut` datetime null default null,
  `date_fin` datetime null default null,
  `ristourne_facture` tinyint(1) null default 0,
  `referencement` decimal(18,4) null default 0,
  `ristourne` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_entente_referencement_categorie` (
  `idclient` int null default 0,
  `idcategorie` int null default 0,
  `ristourne` varchar(255) null default '',
  `referencement` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_entente_referencement_produit` (
  `idclient` int null default 0,
  `idproduit` int null default 0,
  `ristourne` varchar(255) null default '',
  `referencement` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_entente_transport` (
  `col0` int null default 0,
  `idclient` int null default 0,
  `idfournisseur` int null default 0,
  `idfrequence` int null default 0,
  `mode_paiement` smallint null default 0,
  `charge_transport` decimal(18,4) null default 0,
  `cueillette` smallint null default 0,
  `defaut` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_exemption` (
  `idtaxe` int null default 0,
  `idclient` int null default 0,
  `num` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_fournisseur_non_synchronise` (
  `idclient` int null default 0,
  `idfourn` int null default 0,
  `exclu_par_siege_social` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_historique_banniere` (
  `idclient` int null default 0,
  `idban` int null default 0,
  `date` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_note` (
  `col0` int null default 0,
  `idusager` int null default 0,
  `titre` int null default 0,
  `note` varchar(255) null default '',
  `date_du` datetime null default null,
  `type` datetime null default null,
  `afficher_facturation` smallint null default 0,
  `idactivite` smallint null default 0,
  `statut` smallint null default 0,
  `date_note` datetime null default null,
  `statut_note` smallint null default 0,
  `idusager_modif` int null default 0,
  `date_modif` datetime null default null,
  `categorie_note` datetime null default null,
  `system` smallint null default 0,
  `id_ligne_commande` int null default 0,
  `idusager_destination` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_note_pj` (
  `idclient_s_note_pj` int not null auto_increment primary key,
  `idnote` int null default 0,
  `nom` varchar(255) null default '',
  `pj` varchar(255) null default '',
  `ext` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_note_rappel` (
  `idnote_rappel` int null default 0,
  `idusager_rappel` int null default 0,
  `date_rappel` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_note_rendezvous` (
  `idnote` int null default 0,
  `idoccurence` int null default 0,
  `heure` datetime null default null,
  `statut` smallint null default 0,
  `lieu_rencontre` varchar(255) null default '',
  `date_rv_fin` datetime null default null,
  `journeecomplete` smallint null default 0,
  `rappel` int null default 0,
  `entryid` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_note_rendezvous_participants` (
  `idnote` int null default 0,
  `participant` varchar(255) null default '',
  `col2` int null default 0,
  `courriel` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_note_rendezvous_rappel` (
  `idrvrappel` int null default 0,
  `idusager_rappel` int null default 0,
  `date_rappel` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_regroupement` (
  `id` int not null auto_increment primary key,
  `type` smallint null default 0,
  `numero_acomba` varchar(255) null default '',
  `url_handle` varchar(255) null default '',
  `nom_sur_shopify` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_regroupement_commande_ecomm` (
  `shopifyid` bigint null default 0,
  `flagsstoredassmallintegersbecomebooleans` int null default 0,
  `marchandnotifie` smallint null default 0,
  `column4isnotread` smallint null default 0,
  `datelivraison` datetime null default null,
  `col5` datetime null default null,
  `notifier` varchar(255) null default '',
  `shopify_order_id` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_regroupement_commande_ecomm_paiement` (
  `col0` int null default 0,
  `shopifypaymentid` varchar(255) null default '',
  `date` datetime null default null,
  `mtn` decimal(18,4) null default 0,
  `modepmt` varchar(255) null default '',
  `pmtenmagasin` smallint null default 0,
  `shopify_order_id` bigint null default 0,
  `idpmtsurf` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_regroupement_commande_ecomm_paiements` (
  `idfacture_fournisseur` int null default 0,
  `idpaiement_fournisseur` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_regroupement_commande_ecomm_remboursement_marchand` (
  `shopify_payment_id` varchar(255) null default '',
  `shopifyorderid` bigint null default 0,
  `idfacture_fournisseur` int null default 0,
  `idpaiement_fournisseur` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_regroupement_fournisseur` (
  `idclient` int null default 0,
  `idfourn` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_regroupement_responsable` (
  `idclient` int null default 0,
  `idusager` int null default 0,
  `anulle` varchar(255) null default '',
  `courriel` varchar(255) null default '',
  `actif` smallint null default 0,
  `typederesponsable` smallint null default 0,
  `type` int null default 0
) engine=InnoDB default charset=utf8mb4;
-- client_s_regroupement_succursale: positional inserts give 15/16 values; reads go to index 13; table follows the reads (15 columns)
create table if not exists `client_s_regroupement_succursale` (
  `idsucc` int null default 0,
  `idclient` int null default 0,
  `nom` varchar(255) null default '',
  `adresse` varchar(255) null default '',
  `ville` varchar(255) null default '',
  `pays` varchar(255) null default '',
  `province` varchar(255) null default '',
  `code_postal` varchar(255) null default '',
  `telephone` varchar(255) null default '',
  `desactiver_cueillette` smallint null default 0,
  `desactiver_livraison` smallint null default 0,
  `latitude` decimal(18,4) null default 0,
  `longitude` decimal(18,4) null default 0,
  `version` int null default 0,
  `col14` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_regroupement_zone_livraison` (
  `idzone` int null default 0,
  `idsucc` int null default 0,
  `idclient` int null default 0,
  `nom` varchar(255) null default '',
  `rayon` int null default 0,
  `prix_minimum` decimal(18,4) null default 0,
  `frais_livraison` decimal(18,4) null default 0,
  `information_supplementaire` varchar(255) null default '',
  `version` int null default 0,
  `prix_minimum_02` decimal(18,4) null default 0,
  `frais_livraison_02` decimal(18,4) null default 0,
  `prix_minimum_03` decimal(18,4) null default 0,
  `frais_livraison_03` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `client_s_telephone` (
  `col0` int null default 0,
  `idclient` int null default 0,
  `numero` varchar(255) null default '',
  `poste` varchar(255) null default '',
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `commande` (
  `id` int not null auto_increment primary key,
  `idsuccursale` int null default 0,
  `nocommande` varchar(255) null default '',
  `date` datetime null default null,
  `fournisseur` varchar(255) null default '',
  `referencefournisseur` varchar(255) null default '',
  `nomprepose` varchar(255) null default '',
  `fraisfixe` double null default 0,
  `nogroupetaxes` int null default 0,
  `commentaire` varchar(255) null default '',
  `referencerensatix` int null default 0,
  `usager` int null default 0,
  `vendeur` int null default 0,
  `confirme` smallint null default 0,
  `envoyer_par` smallint null default 0,
  `iddevise` int null default 0,
  `exchange_rate` decimal(18,4) null default 0,
  `mode_expedition` smallint null default 0,
  `commentaire_expedition` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `commande_adresse_livraison` (
  `id` int not null auto_increment primary key,
  `idadresse_livraison` int null default 0,
  `adresse` varchar(255) null default '',
  `adresse1` varchar(255) null default '',
  `adresse2` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `commande_distributeur` (
  `idcommande` int null default 0,
  `id` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `commande_poseur` (
  `idcommande_poseur` int not null auto_increment primary key,
  `num` varchar(255) null default '',
  `idtransaction` int null default 0,
  `idlivraison` int null default 0,
  `date_livraison` datetime null default null,
  `idfournisseurservice` int null default 0,
  `commentaire` varchar(255) null default '',
  `idoccurence` int null default 0,
  `debut_travaux` datetime null default null,
  `fin_travaux` datetime null default null,
  `taux_horaire` decimal(18,4) null default 0,
  `idtaux_horaire` int null default 0,
  `description_taux_horaire` varchar(255) null default '',
  `type_commande` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `commande_poseur_conditions` (
  `idcommande_poseur_conditions` int not null auto_increment primary key,
  `description` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `commande_poseur_detail` (
  `idcommande_poseur_detail` int not null auto_increment primary key,
  `idcomm` int null default 0,
  `idlignetransac` int null default 0,
  `idlignetransaction` int null default 0,
  `idinsdtl` int null default 0,
  `quantite` decimal(18,4) null default 0,
  `cout` decimal(18,4) null default 0,
  `quantite_avant` decimal(18,4) null default 0,
  `cout_avant` decimal(18,4) null default 0,
  `details` varchar(255) null default '',
  `bloquer` smallint null default 0,
  `idunite_mesure` int null default 0,
  `idshift` int null default 0,
  `payer` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `commande_poseur_paye` (
  `idcommande_poseur_paye` int not null auto_increment primary key,
  `idcommande_poseur_detail` int null default 0,
  `idpaiement_poseur` int null default 0,
  `mtn` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `comptes` (
  `idcomptes` int not null auto_increment primary key,
  `num` varchar(255) null default '',
  `type` varchar(255) null default '',
  `categorie` varchar(255) null default '',
  `description` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `comptes_gl` (
  `idcomptes_gl` int not null auto_increment primary key,
  `numero` varchar(255) null default '',
  `description` varchar(255) null default '',
  `categorie` smallint null default 0,
  `actif` smallint null default 0,
  `iddevise` int null default 0,
  `compte_bancaire` smallint null default 0,
  `no_cheque` int null default 0,
  `no_depot` int null default 0,
  `defaut_depot_direct` smallint null default 0,
  `idinstitution_financiere` int null default 0,
  `idcentrale_traitement` int null default 0,
  `numero_organisme_emetteur` varchar(255) null default '',
  `numero_succursale` varchar(255) null default '',
  `numero_compte` varchar(255) null default '',
  `url_traitement_en_ligne` varchar(255) null default '',
  `username` varchar(255) null default '',
  `numero_fichier_dd_fournisseur` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `conciliation_bancaire` (
  `idconciliation_bancaire` int not null auto_increment primary key,
  `idcompte` int null default 0,
  `num` int null default 0,
  `date` datetime null default null,
  `solde_releve_bancaire` decimal(18,4) null default 0,
  `depot_circulation` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `conciliation_bancaire_detail` (
  `idconciliation_bancaire_detail` int not null auto_increment primary key,
  `idconciliation` int null default 0,
  `idechantillon_paiement_gl` int null default 0,
  `idechantillon_reglement_detail` int null default 0,
  `idecriture_comptable_detail` int null default 0,
  `idfournisseur_paiement` int null default 0,
  `idtransaction_paiement_gl` int null default 0,
  `idtransaction_reglement_depot_gl` int null default 0,
  `nest_plus_en_circulation` varchar(255) null default '',
  `idfournisseur_facture` int null default 0,
  `mtn` varchar(255) null default '',
  `dbtcdt` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `contact` (
  `id` int not null auto_increment primary key,
  `numero` varchar(255) null default '',
  `nom` varchar(255) null default '',
  `prenom` varchar(255) null default '',
  `fonction` int null default 0,
  `telephone` varchar(255) null default '',
  `poste` varchar(255) null default '',
  `courriel` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `controle_rensatix_charte_prix` (
  `type_client` varchar(255) null default '',
  `module` varchar(255) null default '',
  `idproduit` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `controle_rensatix_facture_annuelle` (
  `col0` varchar(255) null default '',
  `date` datetime null default null,
  `idclient` int null default 0,
  `type` int null default 0,
  `idfacture` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `courriels` (
  `col0` varchar(255) null default '',
  `nomenvoyeur` varchar(255) null default '',
  `sujet` varchar(255) null default '',
  `corpshtml` varchar(255) null default '',
  `apj` varchar(255) null default '',
  `date` datetime null default null,
  `email_envoyeur` varchar(255) null default '',
  `ishtml` tinyint(1) null default 0,
  `corsptext` varchar(255) null default '',
  `recipients` varchar(255) null default '',
  `platforme` varchar(255) null default '',
  `datesoumission` datetime null default null,
  `ccs` varchar(255) null default '',
  `bcc` varchar(255) null default '',
  `pj_enregistre` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `courriels_pj` (
  `col0` varchar(255) null default '',
  `messageid` varchar(255) null default '',
  `nom` varchar(255) null default '',
  `pj` varchar(255) null default '',
  `ext` varchar(255) null default '',
  `contentid` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `credit` (
  `idcredit` int not null auto_increment primary key,
  `descriptionan` varchar(255) null default '',
  `descriptionfr` varchar(255) null default '',
  `type` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `credit_s` (
  `col0` int null default 0,
  `col1` varchar(255) null default '',
  `col2` varchar(255) null default '',
  `col3` smallint null default 0,
  `idcredit` int null default 0,
  `type` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `cueillette` (
  `idlignetransaction` int null default 0,
  `idloc` int null default 0,
  `quantite` double null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `dashboard_filtres` (
  `col0` int null default 0,
  `type` smallint null default 0,
  `nom` varchar(255) null default '',
  `defaut` tinyint(1) null default 0,
  `fichier` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `date_priseinv` (
  `date` datetime null default null,
  `idcat` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `detail_commande` (
  `idlignecommande` int not null auto_increment primary key,
  `idcommande` int null default 0,
  `idsuccursale` int null default 0,
  `idstock` int null default 0,
  `idproduit` int null default 0,
  `qtecommande` decimal(18,4) null default 0,
  `qterecu` decimal(18,4) null default 0,
  `cout` double null default 0,
  `etiquette` varchar(255) null default '',
  `fraistransport` double null default 0,
  `datereception` datetime null default null,
  `datelivraisonprevue` datetime null default null,
  `idumesure` int null default 0,
  `sequence_bv` int null default 0,
  `receptionfinale` smallint null default 0,
  `acommander` decimal(18,4) null default 0,
  `est_backorder` smallint null default 0,
  `service` smallint null default 0,
  `prix_detail` double null default 0,
  `mode_livraison` int null default 0,
  `surcharge_achat` decimal(18,4) null default 0,
  `cout_devise_etrangere` decimal(18,4) null default 0,
  `quantite_mc` decimal(18,4) null default 0,
  `conversion_metre_carre` smallint null default 0,
  `id_externe_fournisseur` int null default 0,
  `description` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `detail_commande_annule` (
  `idlignecommande` int null default 0,
  `idcommande` int null default 0,
  `idsuccursale` int null default 0,
  `idstock` int null default 0,
  `idproduit` int null default 0,
  `qtecommande` decimal(18,4) null default 0,
  `cout` decimal(18,4) null default 0,
  `frais_transport` varchar(255) null default '',
  `idunite_mesure` int null default 0,
  `mode` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `detail_commande_demande_modification` (
  `idlignecommande` int null default 0,
  `statut` smallint null default 0,
  `commentaire_rejet` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `detail_evaluationinventaire` (
  `id` int not null auto_increment primary key,
  `idevaluationinventaire` int null default 0,
  `idstock` int null default 0,
  `idproduit` int null default 0,
  `qteenmain` float null default 0,
  `coutmoyen` float null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `detail_forfaitaire` (
  `fact` varchar(255) null default '',
  `idlignetransaction` int null default 0,
  `coutant_facture` decimal(18,4) null default 0,
  `vendant_facture` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `detail_paiement_fournisseurs` (
  `id` int not null auto_increment primary key,
  `idpaiementfournisseur` int null default 0,
  `qterecue` double null default 0,
  `coutunit` double null default 0,
  `coutunitmod` double null default 0,
  `idcommande` int null default 0,
  `idlignecommande` int null default 0,
  `transfertacomba` smallint null default 0,
  `confirme` tinyint(1) null default 0,
  `idreception_loc` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `detail_paiement_poseur` (
  `iddetail_paiement_poseur` int not null auto_increment primary key,
  `idpaiement_poseur` int null default 0,
  `idtransaction` int null default 0,
  `idlignetransaction` int null default 0,
  `idproduit` int null default 0,
  `montant_paye` double null default 0
) engine=InnoDB default charset=utf8mb4;
-- detail_transaction: positional inserts give 28 values; reads go to index 33; table follows the reads (34 columns)
create table if not exists `detail_transaction` (
  `col0` int null default 0,
  `idtransaction` int null default 0,
  `nofacture` varchar(255) null default '',
  `sequence` int null default 0,
  `idproduit` int null default 0,
  `idstock` int null default 0,
  `description` int null default 0,
  `nofournisseur` varchar(255) null default '',
  `qtecommande` double null default 0,
  `qteexpedie` double null default 0,
  `qteasuivre` double null default 0,
  `idunitemesure` double null default 0,
  `cout` decimal(18,4) null default 0,
  `prix` double null default 0,
  `escomptepourcentage` double null default 0,
  `piece` double null default 0,
  `note` varchar(255) null default '',
  `montantpayeinstallation` decimal(18,4) null default 0,
  `idbondecommande` double null default 0,
  `datefacturerensatix` double null default 0,
  `datefactureacomba` double null default 0,
  `factureacomba` int null default 0,
  `statut` datetime null default null,
  `idsuccursale` datetime null default null,
  `fraistransport` decimal(18,4) null default 0,
  `commentaireprof` int null default 0,
  `fraistransportprofitabilite` tinyint(1) null default 0,
  `groupe` double null default 0,
  `col28` int null default 0,
  `col29` varchar(255) null default '',
  `col30` tinyint(1) null default 0,
  `col31` varchar(255) null default '',
  `col32` int null default 0,
  `col33` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `detailbalance` (
  `id` int not null auto_increment primary key,
  `idbalance` int null default 0,
  `idtypepaiement` int null default 0,
  `montant` decimal(18,4) null default 0,
  `commentaire` varchar(255) null default '',
  `idclient` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `devise` (
  `iddevise` int not null auto_increment primary key,
  `iso` varchar(255) null default '',
  `symbol` varchar(255) null default '',
  `description_fr` varchar(255) null default '',
  `description_an` varchar(255) null default '',
  `idcompte_variation` int null default 0,
  `idcompte_gains_perte` int null default 0,
  `act` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `disponibilite` (
  `id` int not null auto_increment primary key,
  `datedebut` datetime null default null,
  `datefin` datetime null default null,
  `raison` varchar(255) null default '',
  `idfs` int null default 0,
  `bloquer_horaire` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `division` (
  `iddivision` int not null auto_increment primary key,
  `nom` varchar(255) null default '',
  `adresse` varchar(255) null default '',
  `ville` varchar(255) null default '',
  `idpays` int null default 0,
  `idprovince` int null default 0,
  `code_postal` varchar(255) null default '',
  `courriel` varchar(255) null default '',
  `site_web` varchar(255) null default '',
  `logo` varchar(255) null default '',
  `actif` smallint null default 0,
  `imprimer_nom_sur_document` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `division_telephone` (
  `iddivision_telephone` int not null auto_increment primary key,
  `iddiv` int null default 0,
  `numero` varchar(255) null default '',
  `poste` varchar(255) null default '',
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `dossier_liste_prix` (
  `col0` int null default 0,
  `nom_dossier` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ecart_caisse` (
  `idecart_caisse` int not null auto_increment primary key,
  `num` int null default 0,
  `idrec` int null default 0,
  `idperiode` int null default 0,
  `date` datetime null default null,
  `impact_au_gl` smallint null default 0,
  `inscrit_au_gl` smallint null default 0,
  `idsucc` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ecart_caisse_detail` (
  `idecart_caisse_detail` int not null auto_increment primary key,
  `idecart` int null default 0,
  `idfacture` int null default 0,
  `mtn` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ecart_caisse_gl` (
  `col0` varchar(255) null default '',
  `idecart` int null default 0,
  `idcompte` int null default 0,
  `ordre` int null default 0,
  `mtn` varchar(255) null default '',
  `dbtcdt` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ecart_priseinventaire` (
  `col0` int null default 0,
  `col1` varchar(255) null default '',
  `col2` datetime null default null,
  `col3` varchar(255) null default '',
  `col4` double null default 0,
  `col5` varchar(255) null default '',
  `col6` varchar(255) null default '',
  `col7` varchar(255) null default '',
  `col8` int null default 0,
  `col9` varchar(255) null default '',
  `col10` varchar(255) null default '',
  `col11` varchar(255) null default '',
  `cout` decimal(18,4) null default 0,
  `idlocalisation` int null default 0,
  `idstock` int null default 0,
  `idsuccursale` int null default 0,
  `qte_apres` decimal(18,4) null default 0,
  `qte_avant` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `echantillons` (
  `idechantillons` int not null auto_increment primary key,
  `idclient` int null default 0,
  `sortie` datetime null default null,
  `idusager` int null default 0,
  `pieces` varchar(255) null default '',
  `depot` decimal(18,4) null default 0,
  `idmode_paiement` int null default 0,
  `mtn_remis` int null default 0,
  `appele` smallint null default 0,
  `succ` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `echantillons_detail` (
  `idechantillons_detail` int not null auto_increment primary key,
  `idechan` int null default 0,
  `produit` varchar(255) null default '',
  `retour` datetime null default null,
  `idusager_retour` int null default 0,
  `succ_retour` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `echantillons_paiement` (
  `idechantillons_paiement` int not null auto_increment primary key,
  `idechan` int null default 0,
  `date` datetime null default null,
  `idmode_paiement` int null default 0,
  `montant` decimal(18,4) null default 0,
  `user` int null default 0,
  `col6` smallint null default 0,
  `col7` varchar(255) null default '',
  `idsucc` int null default 0,
  `idrecevable` int null default 0,
  `idperiode` int null default 0,
  `impact_au_gl` smallint null default 0,
  `inscrit_au_gl` smallint null default 0,
  `id_terminal_paiement` int null default 0,
  `ref_id_terminalpaiement` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `echantillons_paiement_gl` (
  `col0` varchar(255) null default '',
  `idpmt` int null default 0,
  `idcompte` int null default 0,
  `ordre` int null default 0,
  `mtn` varchar(255) null default '',
  `dbtcdt` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `echantillons_reglement` (
  `idechantillons_reglement` int not null auto_increment primary key,
  `idpmt` int null default 0,
  `idper` int null default 0,
  `idmp` int null default 0,
  `date` datetime null default null,
  `impact_au_gl` smallint null default 0,
  `inscrit_au_gl` smallint null default 0,
  `idsucc` int null default 0,
  `idterminalpaiement` int null default 0,
  `refidterminal` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `echantillons_reglement_detail` (
  `col0` varchar(255) null default '',
  `idreglement_depot` int null default 0,
  `idcompte` int null default 0,
  `ordre` int null default 0,
  `mtn` varchar(255) null default '',
  `dbtcdt` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ecriture_comptable` (
  `idecriture_comptable` int not null auto_increment primary key,
  `numero` int null default 0,
  `idperiode` int null default 0,
  `iddevise` int null default 0,
  `date` datetime null default null,
  `description` varchar(255) null default '',
  `exchange_rate` decimal(18,4) null default 0,
  `module` smallint null default 0,
  `type` smallint null default 0,
  `col9` smallint null default 0,
  `col10` smallint null default 0,
  `idsuccursale` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ecriture_comptable_archive` (
  `idecriture_comptable_archive` int not null auto_increment primary key,
  `idperiode` int null default 0,
  `idrec` int null default 0,
  `idpay` int null default 0,
  `idper` int null default 0,
  `num` int null default 0,
  `date` datetime null default null,
  `description` varchar(255) null default '',
  `idsucc` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ecriture_comptable_archive_detail` (
  `col0` int null default 0,
  `idarch` int null default 0,
  `idins` int null default 0,
  `idfact` int null default 0,
  `idrec` int null default 0,
  `rec` varchar(255) null default '',
  `iddevise` int null default 0,
  `dev` varchar(255) null default '',
  `num` varchar(255) null default '',
  `date` datetime null default null,
  `idclient` int null default 0,
  `client` varchar(255) null default '',
  `idcompte` int null default 0,
  `no_compte` varchar(255) null default '',
  `compte` varchar(255) null default '',
  `mtn` decimal(18,4) null default 0,
  `mtndevetran` decimal(18,4) null default 0,
  `ordre` int null default 0,
  `mod` smallint null default 0,
  `type` smallint null default 0,
  `idreg` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ecriture_comptable_cheque` (
  `idecriture_comptable_cheque` int not null auto_increment primary key,
  `idecri` int null default 0,
  `numero_cheque` int null default 0,
  `nom` varchar(255) null default '',
  `pers_ress` varchar(255) null default '',
  `adresse` varchar(255) null default '',
  `ville` varchar(255) null default '',
  `idpays` int null default 0,
  `idprovince` int null default 0,
  `code_postal` varchar(255) null default '',
  `telephone` varchar(255) null default '',
  `commentaire` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ecriture_comptable_detail` (
  `idecriture_comptable_detail` int not null auto_increment primary key,
  `idecriture` int null default 0,
  `idcompte` int null default 0,
  `montant` decimal(18,4) null default 0,
  `debit_credit` smallint null default 0,
  `ordre` int null default 0,
  `montant_etranger` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ecriture_modele` (
  `idecriture_modele` int not null auto_increment primary key,
  `idecriture` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `email_signature_template` (
  `id` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `emplacement_punch` (
  `idemplacement_punch` int not null auto_increment primary key,
  `nom` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `emplacement_punch_geolocalisation` (
  `col0` int null default 0,
  `idemplacement_punch` int null default 0,
  `long` decimal(18,4) null default 0,
  `lat` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `emplacement_punch_usager` (
  `idemplacement_punch` int null default 0,
  `idusager` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `encaissement` (
  `id` int not null auto_increment primary key,
  `reference` int null default 0,
  `datepmt` datetime null default null,
  `facture` varchar(255) null default '',
  `modepaiement` int null default 0,
  `montant` decimal(18,4) null default 0,
  `usager` int null default 0,
  `transfere` int null default 0,
  `annule` int null default 0,
  `raisonannulation` varchar(255) null default '',
  `escompte` decimal(18,4) null default 0,
  `escomptemodifie` decimal(18,4) null default 0,
  `typepaiement` varchar(255) null default '',
  `usagerannulation` int null default 0,
  `dateannulation` datetime null default null,
  `factureacomba` varchar(255) null default '',
  `used_amount` decimal(18,4) null default 0,
  `idsucc` int null default 0,
  `idcheque` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ensemble_produit` (
  `col0` int null default 0,
  `code_ensemble` varchar(255) null default '',
  `description_fr` varchar(255) null default '',
  `description_an` varchar(255) null default '',
  `actif` smallint null default 0,
  `impression_detaille` smallint null default 0,
  `commentaire` varchar(255) null default '',
  `geler_prix` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `ensemble_produit_detail` (
  `idensemble` int null default 0,
  `idproduit` int null default 0,
  `quantite` decimal(18,4) null default 0,
  `prix_detail` decimal(18,4) null default 0,
  `ligne` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `entente_fournisseur` (
  `idfourn` int null default 0,
  `date_entente` datetime null default null,
  `detail_entente` varchar(255) null default '',
  `jour_livraison` varchar(255) null default '',
  `afficher_entente` smallint null default 0,
  `surcharge_achat` decimal(18,4) null default 0,
  `date_surcharge` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `entente_fournisseur_detail` (
  `idfourn` int null default 0,
  `idcat` int null default 0,
  `provision_unitaire` float null default 0,
  `provision_fixe` float null default 0,
  `frequence` int null default 0,
  `date` datetime null default null,
  `surcharge` decimal(18,4) null default 0,
  `date_surcharge` datetime null default null,
  `surcharge_achat` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `entente_fournisseur_detail_historique` (
  `identente_fournisseur_detail_historique` int not null auto_increment primary key,
  `col1` int null default 0,
  `col2` int null default 0,
  `col3` decimal(18,4) null default 0,
  `col4` datetime null default null,
  `historique` datetime null default null,
  `date_debut` datetime null default null,
  `date_fin` datetime null default null,
  `idcategorie` int null default 0,
  `idfournisseur` int null default 0,
  `surcharge_achat` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `entente_prix_client` (
  `identente_prix_client` int not null auto_increment primary key,
  `nom` varchar(255) null default '',
  `date` datetime null default null,
  `valide_jusquau` datetime null default null,
  `prend_fin_apres_valide_jusquau` smallint null default 0,
  `defaut` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `entente_prix_client_categorie` (
  `ident` int null default 0,
  `idcat` int null default 0,
  `fabricant` varchar(255) null default '',
  `col3` varchar(255) null default '',
  `col4` varchar(255) null default '',
  `col5` varchar(255) null default '',
  `col6` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `entente_prix_client_client` (
  `ident` int null default 0,
  `idclient` int null default 0,
  `escompte` decimal(18,4) null default 0,
  `esc2` varchar(255) null default '',
  `esc3` varchar(255) null default '',
  `type_prix` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `entente_prix_client_produit` (
  `identente` int null default 0,
  `idproduit` int null default 0,
  `prix_special` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `equipe_repartition` (
  `id` int not null auto_increment primary key,
  `nofacture` varchar(255) null default '',
  `idvendeur` int null default 0,
  `participation` double null default 0,
  `taux` double null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `equipes` (
  `id` int not null auto_increment primary key,
  `idvendeur` int null default 0,
  `participation` double null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `eval_cat_sommaire` (
  `code` varchar(255) null default '',
  `descriptionan` varchar(255) null default '',
  `descriptionfr` varchar(255) null default '',
  `idcategorie` int null default 0,
  `idsuccursale` int null default 0,
  `valeur` varchar(255) null default '',
  `valeur_avec_provision` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `eval_detaille` (
  `cat_descripan` varchar(255) null default '',
  `cat_descripfr` varchar(255) null default '',
  `cout` decimal(18,4) null default 0,
  `idcategorie` int null default 0,
  `idfournisseur` int null default 0,
  `idsuccursale` int null default 0,
  `prix` decimal(18,4) null default 0,
  `prod_descripan` varchar(255) null default '',
  `prod_descripfr` varchar(255) null default '',
  `produit` varchar(255) null default '',
  `provision_transport` varchar(255) null default '',
  `quantite` decimal(18,4) null default 0,
  `stock` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `eval_fournisseur_sommaire` (
  `idfournisseur` int null default 0,
  `nom` varchar(255) null default '',
  `nom_fournisseur` varchar(255) null default '',
  `valeur` varchar(255) null default '',
  `valeur_avec_provision` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `eval_stock_sommaire` (
  `valeur` varchar(255) null default '',
  `valeur_avec_provision` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `evaluationinventaire` (
  `id` int not null auto_increment primary key,
  `date` datetime null default null,
  `idusager` int null default 0,
  `valeurtotale` float null default 0,
  `idsuccursale` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `exception_commission` (
  `idusager` int null default 0,
  `idcategorie` int null default 0,
  `taux` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `exercice` (
  `idexercice` int not null auto_increment primary key,
  `num` int null default 0,
  `description` varchar(255) null default '',
  `debut` datetime null default null,
  `fin` datetime null default null,
  `numajust` int null default 0,
  `numouv` int null default 0,
  `fermer` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `exercice_periode` (
  `idexercice_periode` int not null auto_increment primary key,
  `idexercice` int null default 0,
  `ordre` smallint null default 0,
  `debut` datetime null default null,
  `fin` datetime null default null,
  `description` varchar(255) null default '',
  `fermer` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `facturation_edi_archive` (
  `idfacturation_edi_archive` int not null auto_increment primary key,
  `col1` varchar(255) null default '',
  `idban` int null default 0,
  `idusager` int null default 0,
  `file` varchar(255) null default '',
  `etat` varchar(255) null default '',
  `msgerr` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `facturation_edi_archive_detail` (
  `col0` varchar(255) null default '',
  `idarchive` int null default 0,
  `idfacture` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `facturation_multitransaction` (
  `col0` int null default 0,
  `col1` int null default 0,
  `date_transaction` datetime null default null,
  `date_facture` datetime null default null,
  `idclient` int null default 0,
  `idgroupe_taxe` int null default 0,
  `idterme_paiement` int null default 0,
  `idsuccursale` int null default 0,
  `commande_client` varchar(255) null default '',
  `commentaire_interne` varchar(255) null default '',
  `commentaire_facturation` varchar(255) null default '',
  `expedie_a1` varchar(255) null default '',
  `expedie_a2` varchar(255) null default '',
  `expedie_a3` varchar(255) null default '',
  `mode_facturation` smallint null default 0,
  `idmultitransaction` int null default 0,
  `mode_transaction` varchar(255) null default '',
  `reference` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `facturation_multitransaction_detail` (
  `col0` int null default 0,
  `col1` int null default 0,
  `idlignetransac` int null default 0,
  `idgroupetransac` int null default 0,
  `idensembletransac` int null default 0,
  `quantite_facturer` decimal(18,4) null default 0,
  `mode_facturation` smallint null default 0,
  `retenue_contractuelle` smallint null default 0,
  `retenue_montant` decimal(18,4) null default 0,
  `description` varchar(255) null default '',
  `dt` datetime null default null,
  `idcomptegl` int null default 0,
  `iddetail` int null default 0,
  `idensemble_transaction` int null default 0,
  `idgroupe_transaction` int null default 0,
  `idlignetransaction` int null default 0,
  `idmultitransaction` int null default 0,
  `idtransaction` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `facturation_multitransaction_projet` (
  `id` int not null auto_increment primary key,
  `idprojet` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `facturation_multitransaction_suivi` (
  `col0` int null default 0,
  `idmultitransaction` int null default 0,
  `ref` int null default 0,
  `date` datetime null default null,
  `client` varchar(255) null default '',
  `usager` varchar(255) null default '',
  `succ` varchar(255) null default '',
  `valeur` varchar(255) null default '',
  `soustotal` decimal(18,4) null default 0,
  `totalpayer` decimal(18,4) null default 0,
  `code_produit` varchar(255) null default '',
  `produit` varchar(255) null default '',
  `qteprod` decimal(18,4) null default 0,
  `totalprod` decimal(18,4) null default 0,
  `mode` smallint null default 0,
  `statut` smallint null default 0,
  `action` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `facture` (
  `facture` varchar(255) null default '',
  `date` datetime null default null,
  `sous_total` decimal(18,4) null default 0,
  `taxe1` decimal(18,4) null default 0,
  `taxe2` decimal(18,4) null default 0,
  `taux1` decimal(18,4) null default 0,
  `taux2` decimal(18,4) null default 0,
  `libelle_taxe1` varchar(255) null default '',
  `libelle_taxe2` varchar(255) null default '',
  `facture_acomba` varchar(255) null default '',
  `date_maj` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `facture_inutilise` (
  `fact` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur` (
  `idfournisseur` int not null auto_increment primary key,
  `numero` varchar(255) null default '',
  `nom` varchar(255) null default '',
  `tri` varchar(255) null default '',
  `pers_ressource` varchar(255) null default '',
  `adresse` varchar(255) null default '',
  `ville` varchar(255) null default '',
  `code_postal` varchar(255) null default '',
  `pays` smallint null default 0,
  `province` smallint null default 0,
  `courriel` varchar(255) null default '',
  `site_web` varchar(255) null default '',
  `idpayer_a` int null default 0,
  `idgroupe_taxes` int null default 0,
  `idmodalite_paiement` int null default 0,
  `actif` smallint null default 0,
  `esc_defaut_cout` float null default 0,
  `marge_defaut_prix` float null default 0,
  `no_tps` varchar(255) null default '',
  `no_tvq` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s` (
  `col0` int null default 0,
  `numero` varchar(255) null default '',
  `nom` varchar(255) null default '',
  `adresse` varchar(255) null default '',
  `ville` varchar(255) null default '',
  `idpays` int null default 0,
  `idprovince` int null default 0,
  `code_postal` varchar(255) null default '',
  `cle_tri` varchar(255) null default '',
  `courriel` varchar(255) null default '',
  `site_web` varchar(255) null default '',
  `type_fournisseur` smallint null default 0,
  `langue` smallint null default 0,
  `actif` smallint null default 0,
  `idtaxe_groupe` int null default 0,
  `idterme_paiement` int null default 0,
  `idpayable` smallint null default 0,
  `idmode_paiement` int null default 0,
  `idcompte_achat` int null default 0,
  `idpayer_a` int null default 0,
  `numero_tps` varchar(255) null default '',
  `numero_tvq` varchar(255) null default '',
  `limite_achat` decimal(18,4) null default 0,
  `desactiver_courriel_auto` smallint null default 0,
  `idtype_fournisseur_service` int null default 0,
  `idmode_livraison` int null default 0,
  `idvehicule` int null default 0,
  `type_identification` smallint null default 0,
  `numero_identification` varchar(255) null default '',
  `numero_rbq` varchar(255) null default '',
  `numero_ccq` varchar(255) null default '',
  `numero_neq` varchar(255) null default '',
  `escompte` decimal(18,4) null default 0,
  `institution_dd` varchar(255) null default '',
  `succursale_dd` varchar(255) null default '',
  `compte_dd` varchar(255) null default '',
  `escompte_cout_import` decimal(18,4) null default 0,
  `marge_prix_import` decimal(18,4) null default 0,
  `nom_affichage` varchar(255) null default '',
  `commentaire` varchar(255) null default '',
  `type_horaire` smallint null default 0,
  `iddevise` int null default 0,
  `couleur_horaire` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_attestation` (
  `col0` int null default 0,
  `idfourn` int null default 0,
  `date_recu` datetime null default null,
  `date_echeance` datetime null default null,
  `date_validation` datetime null default null,
  `note` varchar(255) null default '',
  `statut_attestation` smallint null default 0,
  `piece_jointe` varchar(255) null default '',
  `idusager_rappel` int null default 0,
  `rappel_traiter` smallint null default 0,
  `date_rappel` varchar(255) null default '',
  `fichier_piece_jointe` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_catalogue` (
  `col0` int null default 0,
  `col1` varchar(255) null default '',
  `col2` smallint null default 0,
  `col3` varchar(255) null default '',
  `col4` varchar(255) null default '',
  `col5` varchar(255) null default '',
  `col6` varchar(255) null default '',
  `col7` varchar(255) null default '',
  `cleactivation` varchar(255) null default '',
  `db_compagnie` varchar(255) null default '',
  `idfournisseur` int null default 0,
  `numero_client_fournisseur` varchar(255) null default '',
  `numero_entrepot_fournisseur` varchar(255) null default '',
  `password_fournisseur` varchar(255) null default '',
  `type_fournisseur` varchar(255) null default '',
  `username_fournisseur` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_contact` (
  `col0` int null default 0,
  `idfourn` int null default 0,
  `nom` varchar(255) null default '',
  `telephone` varchar(255) null default '',
  `poste` varchar(255) null default '',
  `courriel` varchar(255) null default '',
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_dratara` (
  `idfourn` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_exemption` (
  `idtaxe` int null default 0,
  `idfourn` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_facture` (
  `col0` int null default 0,
  `numero` varchar(255) null default '',
  `idfournisseur` int null default 0,
  `idpaye_a` int null default 0,
  `idpayable` int null default 0,
  `idperiode` int null default 0,
  `idterme_paiement` int null default 0,
  `idtaxe_groupe` int null default 0,
  `idcompte_achat` int null default 0,
  `date` datetime null default null,
  `sous_total` decimal(18,4) null default 0,
  `transport` decimal(18,4) null default 0,
  `frais_retour` decimal(18,4) null default 0,
  `escompte` decimal(18,4) null default 0,
  `taxe1` decimal(18,4) null default 0,
  `taxe2` decimal(18,4) null default 0,
  `libelle_taxe1` varchar(255) null default '',
  `libelle_taxe2` varchar(255) null default '',
  `commentaire` varchar(255) null default '',
  `impact_gl` smallint null default 0,
  `inscrit_gl` smallint null default 0,
  `exchange_rate` decimal(18,4) null default 0,
  `type` smallint null default 0,
  `idrequisition` int null default 0,
  `idappel_service` int null default 0,
  `col25` varchar(255) null default '',
  `renverser` smallint null default 0,
  `mode_inscription` smallint null default 0,
  `retenir` smallint null default 0,
  `idsuccursale` int null default 0,
  `iddevise` int null default 0,
  `retenue_contractuelle` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_facture_detail` (
  `col0` int null default 0,
  `idfacture` int null default 0,
  `idreception_loc` int null default 0,
  `idtransaction` int null default 0,
  `idinstallation_detaille` int null default 0,
  `cout` decimal(18,4) null default 0,
  `total_modifie` decimal(18,4) null default 0,
  `mtnpaye` decimal(18,4) null default 0,
  `type` smallint null default 0,
  `commentaire` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_facture_gl` (
  `col0` int null default 0,
  `idfacture` int null default 0,
  `idcompte` int null default 0,
  `ordre` int null default 0,
  `mtn` decimal(18,4) null default 0,
  `dbtcdt` smallint null default 0,
  `montant_devise_etrangere` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_livraison` (
  `idfourn` int null default 0,
  `complete_livraison_expedie` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_note` (
  `col0` int null default 0,
  `idfourn` int null default 0,
  `idusager` int null default 0,
  `titre` varchar(255) null default '',
  `note` varchar(255) null default '',
  `date_rappel` datetime null default null,
  `type` smallint null default 0,
  `afficher_facturation` smallint null default 0,
  `daterappel` datetime null default null,
  `idusager_rappel` int null default 0,
  `piece_jointe` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_paiement` (
  `col0` int null default 0,
  `num` int null default 0,
  `idfournisseur` int null default 0,
  `idpayable` int null default 0,
  `idperiode` int null default 0,
  `idmode_paiement` int null default 0,
  `date` datetime null default null,
  `montant` decimal(18,4) null default 0,
  `escompte` decimal(18,4) null default 0,
  `description` varchar(255) null default '',
  `paiement_autorise` smallint null default 0,
  `impenv` smallint null default 0,
  `impact_gl` smallint null default 0,
  `inscrit_gl` smallint null default 0,
  `exchange_rate` decimal(18,4) null default 0,
  `idusager` int null default 0,
  `type` smallint null default 0,
  `numero_cheque` int null default 0,
  `cheque_annule` smallint null default 0,
  `numero_cheque_fournisseur` varchar(255) null default '',
  `idsuccursale` int null default 0,
  `iddevise` int null default 0,
  `renverser` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_paiement_dd_historique` (
  `col0` int null default 0,
  `num` int null default 0,
  `date` datetime null default null,
  `ins` varchar(255) null default '',
  `succ` varchar(255) null default '',
  `compte` varchar(255) null default '',
  `centrale` varchar(255) null default '',
  `emetteur` varchar(255) null default '',
  `dev` varchar(255) null default '',
  `idcompte` int null default 0,
  `idins` int null default 0,
  `idcentrale` int null default 0,
  `iddev` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_paiement_dd_historique_detail` (
  `col0` int null default 0,
  `idhisto` int null default 0,
  `idfourn` int null default 0,
  `idpmt` int null default 0,
  `fourn` varchar(255) null default '',
  `ref` int null default 0,
  `ins` varchar(255) null default '',
  `succ` varchar(255) null default '',
  `compte` varchar(255) null default '',
  `mtn` decimal(18,4) null default 0,
  `date` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_paiement_detail` (
  `col0` varchar(255) null default '',
  `idpmt` int null default 0,
  `idfacture` int null default 0,
  `mtn` varchar(255) null default '',
  `esc` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_paiement_gl` (
  `col0` int null default 0,
  `idpmt` int null default 0,
  `iddtl` int null default 0,
  `idcompte` int null default 0,
  `ordre` int null default 0,
  `mtn` decimal(18,4) null default 0,
  `dbtcdt` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_taux_horaire` (
  `col0` int null default 0,
  `idfourn` int null default 0,
  `description` varchar(255) null default '',
  `taux_horaire` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseur_s_telephone` (
  `col0` int null default 0,
  `idfourn` int null default 0,
  `numero` varchar(255) null default '',
  `poste` varchar(255) null default '',
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `fournisseurservice` (
  `id` int not null auto_increment primary key,
  `actif` smallint null default 0,
  `code` varchar(255) null default '',
  `prenom` varchar(255) null default '',
  `nom` varchar(255) null default '',
  `idtype` int null default 0,
  `nofournisseur` varchar(255) null default '',
  `modelivraison` int null default 0,
  `exemptiontps` smallint null default 0,
  `exemptiontvp` smallint null default 0,
  `escompte` double null default 0,
  `no_rbq` varchar(255) null default '',
  `ententepaiement` int null default 0,
  `commentaire` varchar(255) null default '',
  `courriel` varchar(255) null default '',
  `no_ccq` varchar(255) null default '',
  `no_tps` varchar(255) null default '',
  `no_tvq` varchar(255) null default '',
  `no_neq` varchar(255) null default '',
  `compagnie_ou_nas` smallint null default 0,
  `nocompagnie_ou_nas` varchar(255) null default '',
  `camion` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `geolocalisation_s` (
  `col0` varchar(255) null default '',
  `idpays` int null default 0,
  `code_postal` varchar(255) null default '',
  `lat` varchar(255) null default '',
  `long` varchar(255) null default '',
  `ville` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `grandlivre` (
  `groupeacomba` varchar(255) null default '',
  `achat` varchar(255) null default '',
  `vente` varchar(255) null default '',
  `description` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `groupetaxes` (
  `idgroupetaxes` int not null auto_increment primary key,
  `abreviation` varchar(255) null default '',
  `description` varchar(255) null default '',
  `pays` smallint null default 0,
  `idprovince` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `groupetaxes_detail` (
  `idgroupetaxes_detail` int not null auto_increment primary key,
  `idgrtax` int null default 0,
  `numero` varchar(255) null default '',
  `taxrate` float null default 0,
  `esttaxable` smallint null default 0,
  `description` varchar(255) null default '',
  `ordre` int null default 0,
  `vente` varchar(255) null default '',
  `achat` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `groupetransaction` (
  `id` int not null auto_increment primary key,
  `idtransaction` int null default 0,
  `ordre` int null default 0,
  `nom` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `historique_facture` (
  `id` int not null auto_increment primary key,
  `reference` int null default 0,
  `date` datetime null default null,
  `idusager` int null default 0,
  `module` smallint null default 0,
  `type` smallint null default 0,
  `avant` varchar(255) null default '',
  `apres` varchar(255) null default '',
  `commentaire` varchar(255) null default '',
  `codeprod` varchar(255) null default '',
  `sequenceligne` int null default 0,
  `succ` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `horaire` (
  `idhoraire` int not null auto_increment primary key,
  `idclient` int null default 0,
  `idusager` int null default 0,
  `idsuccursale` int null default 0,
  `idtransaction` int null default 0,
  `type_horaire` smallint null default 0,
  `disposition_materiel` smallint null default 0,
  `idcategorie_horaire` int null default 0,
  `lieu` varchar(255) null default '',
  `rappel` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `horaire_assignation` (
  `idhoraire` int null default 0,
  `idass` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `horaire_categorie` (
  `idhoraire_categorie` int not null auto_increment primary key,
  `description_fr` varchar(255) null default '',
  `description_an` varchar(255) null default '',
  `couleur` varchar(255) null default '',
  `actif` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `horaire_detail` (
  `idhoraire_detail` int not null auto_increment primary key,
  `idhoraire` int null default 0,
  `date_debut` datetime null default null,
  `date_fin` datetime null default null,
  `allday` tinyint(1) null default 0,
  `idstatut` int null default 0,
  `commentaire` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `horaire_detail_fournisseur_s` (
  `idhoraire_detail` int null default 0,
  `idfourn` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `horaire_detail_occurence` (
  `idhoraire_detail` int null default 0,
  `idocc` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `horaire_rappel` (
  `idhoraire` int null default 0,
  `idusager` int null default 0,
  `date_rappel` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `image` (
  `idimage` int not null auto_increment primary key,
  `identite` int null default 0,
  `image` varchar(255) null default '',
  `type` varchar(255) null default '',
  `entite` smallint null default 0,
  `col5` varchar(255) null default '',
  `alt_text` varchar(255) null default '',
  `col7` smallint null default 0,
  `ordre` smallint null default 0,
  `url` varchar(255) null default '',
  `typeimg` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `image_shopifyid_stock` (
  `idimage` int null default 0,
  `idstock` int null default 0,
  `shopify_id` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `import_produit` (
  `idfourn` int null default 0,
  `idcat` int null default 0,
  `esc_cout` float null default 0,
  `esc_supp_cout` float null default 0,
  `marge_prix` float null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `inscription_client` (
  `idinscription_client` int not null auto_increment primary key,
  `num` int null default 0,
  `idclient` int null default 0,
  `idfacture` int null default 0,
  `idperiode` int null default 0,
  `idterme_paiement` int null default 0,
  `idfacture_a` int null default 0,
  `idrecevable` int null default 0,
  `date` datetime null default null,
  `description` varchar(255) null default '',
  `impact_au_gl` smallint null default 0,
  `inscrit_au_gl` smallint null default 0,
  `exchange_rate` decimal(18,4) null default 0,
  `type` smallint null default 0,
  `typedeclient` smallint null default 0,
  `idsuccursale` int null default 0,
  `limitecredit` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `inscription_client_detail` (
  `idinscription_client_detail` int not null auto_increment primary key,
  `idins` int null default 0,
  `idcompte` int null default 0,
  `ordre` int null default 0,
  `montant` decimal(18,4) null default 0,
  `debit_credit` smallint null default 0,
  `description` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `installationassignation` (
  `id` int not null auto_increment primary key,
  `idsuccursale` int null default 0,
  `ordre` int null default 0,
  `noreference` int null default 0,
  `idusagervendeur` int null default 0,
  `noclient` varchar(255) null default '',
  `type` smallint null default 0,
  `disposition_materiel` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `installationoccurence` (
  `id` int not null auto_increment primary key,
  `idassignation` int null default 0,
  `date` datetime null default null,
  `tempsreserve` int null default 0,
  `statut` int null default 0,
  `modelivraison` int null default 0,
  `commentaire` varchar(255) null default '',
  `datelivre` datetime null default null,
  `dateprepare` datetime null default null,
  `datesorti` datetime null default null,
  `dateannule` datetime null default null,
  `datereporte` datetime null default null,
  `datechangement` datetime null default null,
  `idfournservice` int null default 0,
  `idusagerannulation` int null default 0,
  `strtemps_reserve` varchar(255) null default '',
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `installationoccurence_fs` (
  `idocc` int null default 0,
  `idfs` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `institution_financiere` (
  `idinstitution_financiere` int not null auto_increment primary key,
  `col1` varchar(255) null default '',
  `col2` varchar(255) null default '',
  `col3` varchar(255) null default '',
  `numero` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `institution_financiere_centrale` (
  `idinstitution_financiere_centrale` int not null auto_increment primary key,
  `col1` int null default 0,
  `col2` varchar(255) null default '',
  `col3` varchar(255) null default '',
  `col4` varchar(255) null default '',
  `idinstitution_financiere` int null default 0,
  `numero` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `inventaire_update` (
  `idinventaire_update` int not null auto_increment primary key,
  `datecreation` datetime null default null,
  `date_debut` datetime null default null,
  `date_fin` datetime null default null,
  `date_fin_coutant` datetime null default null,
  `description` varchar(255) null default '',
  `type_update` smallint null default 0,
  `uploaded_ftp` smallint null default 0,
  `nomfichier` varchar(255) null default '',
  `idusager_complete` int null default 0,
  `date_complete` datetime null default null,
  `datesynchronisationnouveauproduitenligne` datetime null default null,
  `col12` tinyint(1) null default 0,
  `col13` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `inventaire_update_marchand` (
  `idupdate` varchar(255) null default '',
  `idclient` int null default 0,
  `type_marchand` smallint null default 0,
  `licenceacomba` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `inventaire_update_promotion` (
  `id` int not null auto_increment primary key,
  `datedebut` datetime null default null,
  `datefin` datetime null default null,
  `datefincoutant` datetime null default null,
  `fin_promo_genere` tinyint(1) null default 0,
  `fin_promo_coutant_genere` tinyint(1) null default 0,
  `debutpromoenligne` tinyint(1) null default 0,
  `finpromoenligne` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `inventaire_update_state` (
  `col0` int null default 0,
  `type` smallint null default 0,
  `fichier` varchar(255) null default '',
  `nom` varchar(255) null default '',
  `defaut` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `inventoryitem` (
  `averagecost` varchar(255) null default '',
  `cost` varchar(255) null default '',
  `custitem_collection` varchar(255) null default '',
  `custitem_color` varchar(255) null default '',
  `custitem_style` varchar(255) null default '',
  `displayname` varchar(255) null default '',
  `height` varchar(255) null default '',
  `id` int null default 0,
  `isinactive` tinyint(1) null default 0,
  `itemid` varchar(255) null default '',
  `lastpurchaseprice` varchar(255) null default '',
  `length` varchar(255) null default '',
  `parent` varchar(255) null default '',
  `salesdescription` varchar(255) null default '',
  `upccode` varchar(255) null default '',
  `weight` varchar(255) null default '',
  `width` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `liste_de_prix` (
  `col0` int null default 0,
  `nom` varchar(255) null default '',
  `piece_jointe` varchar(255) null default '',
  `ext` varchar(255) null default '',
  `date` datetime null default null,
  `idusager` int null default 0,
  `iddossier` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `livraison_nonexpedie` (
  `idlignetransaction` int null default 0,
  `idlivraison` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `livraison_traite` (
  `idliv` int null default 0,
  `idlignetransaction` int null default 0,
  `idlocalisation` int null default 0,
  `qte_reelle_livre` decimal(18,4) null default 0,
  `qte_reelle_prepare` decimal(18,4) null default 0,
  `idsucc` int null default 0,
  `qte_retourne` decimal(18,4) null default 0,
  `date_expedie` datetime null default null,
  `qte_reelle_complete` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `livraison_traite_suivi` (
  `col0` varchar(255) null default '',
  `idliv` int null default 0,
  `idlignetransaction` int null default 0,
  `idsucc` int null default 0,
  `idusager` int null default 0,
  `date` datetime null default null,
  `action` varchar(255) null default '',
  `val` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `livraisons` (
  `idlivraisons` int not null auto_increment primary key,
  `num` varchar(255) null default '',
  `idfourn_service` int null default 0,
  `idtransaction` int null default 0,
  `date` datetime null default null,
  `mode` int null default 0,
  `imprime` smallint null default 0,
  `commentaire` varchar(255) null default '',
  `idoccurence` int null default 0,
  `statut` int null default 0,
  `idoccurence_livraison` int null default 0,
  `type` smallint null default 0,
  `doc_remis` smallint null default 0,
  `materiel_sur_place` smallint null default 0,
  `idsuccursale` int null default 0,
  `nbre_unites` varchar(255) null default '',
  `etages` varchar(255) null default '',
  `heures_reserve_ascenseur` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `livraisons_bon_de_travail` (
  `idlivraisons_bon_de_travail` int not null auto_increment primary key,
  `idliv` int null default 0,
  `iddtlins` int null default 0,
  `iddtlctrl` int null default 0,
  `quantite` decimal(18,4) null default 0,
  `quantite_precedente` decimal(18,4) null default 0,
  `detailcoupe` varchar(255) null default '',
  `pieces` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `livraisons_easypost` (
  `idlivraisons` int null default 0,
  `shipment_id` varchar(255) null default '',
  `order_id` varchar(255) null default '',
  `batch_id` varchar(255) null default '',
  `est_paye` tinyint(1) null default 0,
  `remboursement_demande` tinyint(1) null default 0,
  `idusager` int null default 0,
  `carrier` varchar(255) null default '',
  `cout` decimal(18,4) null default 0,
  `devise` varchar(255) null default '',
  `statut` varchar(255) null default '',
  `scanform_id` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `livraisons_fournisseur` (
  `idliv` int null default 0,
  `idfourn` int null default 0,
  `type` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `livraisons_information` (
  `idlivraisons` int null default 0,
  `idusager_expedie` int null default 0,
  `date_expedie` datetime null default null,
  `idusager_complete` int null default 0,
  `date_complete` datetime null default null,
  `idusager_preparation` int null default 0,
  `date_preparation` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `livraisons_localisation` (
  `idliv` int null default 0,
  `iddetail_transac` int null default 0,
  `idlocstock` int null default 0,
  `qte_livree` decimal(18,4) null default 0,
  `detail_coupe` varchar(255) null default '',
  `pieces` varchar(255) null default '',
  `avant` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `livraisons_piece_jointe` (
  `idliv` int null default 0,
  `idpj` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `localisation` (
  `id` int not null auto_increment primary key,
  `idsuccursale` int null default 0,
  `nometagere` varchar(255) null default '',
  `type` int null default 0,
  `anglais` varchar(255) null default '',
  `bloque_vente` tinyint(1) null default 0,
  `idvehicule` int null default 0,
  `localisation_pos` tinyint(1) null default 0,
  `localisation_overstock` tinyint(1) null default 0,
  `localisation_prioritaire` tinyint(1) null default 0,
  `localisation_noninventorie` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `localisationstock` (
  `id` int not null auto_increment primary key,
  `idlocalisation` int null default 0,
  `idstock` int null default 0,
  `quantite` decimal(18,4) null default 0,
  `priseinventaire` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `mesure` (
  `idmesure` int not null auto_increment primary key,
  `num` varchar(255) null default '',
  `idfournisseurservice` int null default 0,
  `idtransaction` int null default 0,
  `idoccurence` int null default 0,
  `mesures_recues` smallint null default 0,
  `commentaire` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `mesure_conditions` (
  `idmesure_conditions` int not null auto_increment primary key,
  `nom` varchar(255) null default '',
  `nom_anglais` varchar(255) null default '',
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `mesure_conditions_detail` (
  `idcond` int null default 0,
  `idligne` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `mesure_detail` (
  `idmesure` int null default 0,
  `idlignetransaction` int null default 0,
  `mesure` varchar(255) null default '',
  `detail` varchar(255) null default '',
  `mtn_installation_prevue` float null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `modalitepaiement` (
  `idmodalitepaiement` int not null auto_increment primary key,
  `modalite` varchar(255) null default '',
  `description` varchar(255) null default '',
  `escompte` float null default 0,
  `nombrejourescompte` float null default 0,
  `finmoisdateescompte` float null default 0,
  `moissuivantdateescompte` float null default 0,
  `type` varchar(255) null default '',
  `personne` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `mode_livraison` (
  `idmode_livraison` int not null auto_increment primary key,
  `francais` varchar(255) null default '',
  `anglais` varchar(255) null default '',
  `default` smallint null default 0,
  `couleur` varchar(255) null default '',
  `est_livraison` smallint null default 0,
  `actif` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `mode_paiement_s` (
  `col0` int null default 0,
  `nom` varchar(255) null default '',
  `type` smallint null default 0,
  `actif` smallint null default 0,
  `type_carte` smallint null default 0,
  `valeur_defaut` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `modele_etiquette` (
  `col0` int null default 0,
  `nommodele` varchar(255) null default '',
  `largeur` decimal(18,4) null default 0,
  `longueur` decimal(18,4) null default 0,
  `imprimantedefaut` varchar(255) null default '',
  `dimension` smallint null default 0,
  `fichier` varchar(255) null default '',
  `langue` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `modele_rapport` (
  `idmodele_rapport` int not null auto_increment primary key,
  `nom` varchar(255) null default '',
  `type` smallint null default 0,
  `module` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `modele_rapport_compte` (
  `idcompte` int null default 0,
  `idgr` int null default 0,
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `modele_rapport_groupe` (
  `col0` int null default 0,
  `idmodele` int null default 0,
  `ordre` smallint null default 0,
  `nom` varchar(255) null default '',
  `cat` smallint null default 0,
  `type` smallint null default 0,
  `res` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `modelestock` (
  `id` int not null auto_increment primary key,
  `nommodele` varchar(255) null default '',
  `largeur` double null default 0,
  `longueur` double null default 0,
  `idusager` int null default 0,
  `numproduit` int null default 0,
  `numstock` int null default 0,
  `descriptionan` int null default 0,
  `descriptionfr` int null default 0,
  `fournisseur` int null default 0,
  `lotteinture` int null default 0,
  `localisation` int null default 0,
  `qtedebut` int null default 0,
  `qteenmain` int null default 0,
  `unitemesure` int null default 0,
  `categorie` int null default 0,
  `etiquette` int null default 0,
  `codebarre` int null default 0,
  `datereception` int null default 0,
  `marquepriveean` int null default 0,
  `marquepriveefr` int null default 0,
  `prixvente` int null default 0,
  `limiteproprietes` int null default 0,
  `imprimantepardefaut` varchar(255) null default '',
  `alternancestock` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `modepaiement` (
  `idmodepaiement` int not null auto_increment primary key,
  `descriptionfr` varchar(255) null default '',
  `descriptionan` varchar(255) null default '',
  `type` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `mouvementinv` (
  `idmouvementinv` int not null auto_increment primary key,
  `idproduit` int null default 0,
  `idstock` int null default 0,
  `idusager` int null default 0,
  `numsucc` varchar(255) null default '',
  `datecreation` datetime null default null,
  `notransaction` varchar(255) null default '',
  `commentaire` varchar(255) null default '',
  `qtemodif` decimal(18,4) null default 0,
  `prov` varchar(255) null default '',
  `modifier` varchar(255) null default '',
  `enmain` varchar(255) null default '',
  `res` varchar(255) null default '',
  `comm` varchar(255) null default '',
  `cout` decimal(18,4) null default 0,
  `idloc` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `note_pj` (
  `idnotepj` int null default 0,
  `col1` int null default 0,
  `titre` varchar(255) null default '',
  `note` varchar(255) null default '',
  `cheminpiecejointe` varchar(255) null default '',
  `datenote` datetime null default null,
  `typenote` int null default 0,
  `afficher` int null default 0,
  `idusager` int null default 0,
  `piece_jointe` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `notification` (
  `id` int not null auto_increment primary key,
  `date` datetime null default null,
  `type` int null default 0,
  `deusager` int null default 0,
  `ausager` int null default 0,
  `agroupeusager` smallint null default 0,
  `lu` int null default 0,
  `traite` int null default 0,
  `typetransaction` int null default 0,
  `numeroreference` varchar(255) null default '',
  `datelu` datetime null default null,
  `datetraite` datetime null default null,
  `lupar` int null default 0,
  `traitepar` int null default 0,
  `commentaire` varchar(255) null default '',
  `idlignetransaction` int null default 0,
  `dateprevue` datetime null default null,
  `commentaire_global` varchar(255) null default '',
  `idsuccursale_cible` int null default 0,
  `idtransac_principale` int null default 0,
  `idsuccursale` int null default 0,
  `date_requise` datetime null default null,
  `valeur_modifie` float null default 0,
  `modification_faite` smallint null default 0,
  `idretour` int null default 0,
  `idactivite` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `notification_retour` (
  `idnotification_retour` int not null auto_increment primary key,
  `de_usager` int null default 0,
  `idtransaction` int null default 0,
  `idclient` int null default 0,
  `client` varchar(255) null default '',
  `liv` varchar(255) null default '',
  `adrliv` varchar(255) null default '',
  `dtl` varchar(255) null default '',
  `date` datetime null default null,
  `idfs` int null default 0,
  `idsucc` int null default 0,
  `idreqfournisseur` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `notification_retour_produit` (
  `idnotification_retour_produit` int not null auto_increment primary key,
  `idretour` int null default 0,
  `prod` varchar(255) null default '',
  `qte` decimal(18,4) null default 0,
  `idum` int null default 0,
  `idliv` int null default 0,
  `idlignetransaction` int null default 0,
  `col7` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `notification_retour_produit_localisation` (
  `idnotification_retour_produit` int null default 0,
  `idlocstock` int null default 0,
  `quantite` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `notification_retour_usager` (
  `idnotification_retour_usager` int not null auto_increment primary key,
  `idretour` int null default 0,
  `a_usager` int null default 0,
  `grnotif` smallint null default 0,
  `lu` smallint null default 0,
  `traite` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `outil` (
  `col0` int null default 0,
  `usager` int null default 0,
  `icone` varchar(255) null default '',
  `chemin` varchar(255) null default '',
  `nom` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `paiement_fournisseur` (
  `id` int not null auto_increment primary key,
  `no_facture` varchar(255) null default '',
  `no_fournisseur` varchar(255) null default '',
  `date_facture` datetime null default null,
  `commentaire` varchar(255) null default '',
  `tps` double null default 0,
  `tvp` double null default 0,
  `tps_mod` double null default 0,
  `tvp_mod` double null default 0,
  `exemption_tps` tinyint(1) null default 0,
  `exemption_tvp` tinyint(1) null default 0,
  `montant` double null default 0,
  `transport` double null default 0,
  `escompte` double null default 0,
  `transfere` smallint null default 0,
  `paye_selon` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `paiement_poseur` (
  `idpaiement_poseur` int not null auto_increment primary key,
  `idposeur` int null default 0,
  `facture_poseur` varchar(255) null default '',
  `date_facture` datetime null default null,
  `sous_total` double null default 0,
  `escompte` double null default 0,
  `taxe1` double null default 0,
  `taxe2` double null default 0,
  `transfere_acomba` smallint null default 0,
  `commentaire` varchar(255) null default '',
  `taxe1abr` varchar(255) null default '',
  `taxe2abr` varchar(255) null default '',
  `ajustement` varchar(255) null default '',
  `exclure` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre` (
  `col0` text null default '',
  `societeacomba` text null default '',
  `sloganpublicitaire` text null default '',
  `notransaction` int null default 0,
  `nobonlivraison` int null default 0,
  `noappelservice` int null default 0,
  `noboncommande` int null default 0,
  `nobonrequisition` int null default 0,
  `nostock` int null default 0,
  `copiefacture` int null default 0,
  `noclientacomba` text null default '',
  `nogroupetaxedefaut` int null default 0,
  `notermepaiementdefaut` text null default '',
  `daterequiseobligatoire` smallint null default 0,
  `imprimernofacture` smallint null default 0,
  `arrondir99` smallint null default 0,
  `repertoirelistedeprix` text null default '',
  `repertoirerapports` text null default '',
  `repertoirepiecesjointes` text null default '',
  `repertoiremiseajourprix` text null default '',
  `repertoirenuage` text null default '',
  `repertoirecourriel` text null default '',
  `repertoirelecteurdetexte` text null default '',
  `nomimprimante` text null default '',
  `imprimerprixetiquette` smallint null default 0,
  `repertoiretraitementtexte` text null default '',
  `repertoiretableur` text null default '',
  `nofacture` int null default 0,
  `defautprofit` double null default 0,
  `numerotps` text null default '',
  `numerotvq` text null default '',
  `licencerbq` text null default '',
  `compte_achat` text null default '',
  `derniermoispardefault` smallint null default 0,
  `thesecolumnsarereaddirectlywithgetboolea` text null default '',
  `afficherstocksansqte` tinyint(1) null default 0,
  `afficherstockinactifs` tinyint(1) null default 0,
  `neq` text null default '',
  `facturebloquee` smallint null default 0,
  `idsuccursalecommande` int null default 0,
  `comptebancaire` text null default '',
  `comptepayable` text null default '',
  `comptetransport` text null default '',
  `escomptevente` text null default '',
  `depensepose` text null default '',
  `escomptepose` text null default '',
  `compteechantillon` text null default '',
  `cat_produit_acomba_default` text null default '',
  `version` text null default '',
  `ip` text null default '',
  `port` int null default 0,
  `effacercodeproduit` smallint null default 0,
  `umobligatoire` smallint null default 0,
  `locretourbloque` smallint null default 0,
  `imp_nom_societe` smallint null default 0,
  `fournobligatoire` smallint null default 0,
  `mat_forfaitaire_compte` text null default '',
  `ins_forfaitaire_compte` text null default '',
  `impression_etiquette_reception` smallint null default 0,
  `statutexpedielorsquedossierfacture` smallint null default 0,
  `notification_facturation` smallint null default 0,
  `notifier_vendeur_facturation` smallint null default 0,
  `notification_livraison` smallint null default 0,
  `notifier_vendeur_livraison` smallint null default 0,
  `desactiver_suivi_livraison` smallint null default 0,
  `nocomptearc` text null default '',
  `nepas_aff_min_dans_bo` smallint null default 0,
  `type_vente_obligatoire` smallint null default 0,
  `succursalecommandeafacturer` int null default 0,
  `col69` smallint null default 0,
  `col70` smallint null default 0,
  `col71` smallint null default 0,
  `afficher_client_commande_fs` tinyint(1) null default 0,
  `afficher_code_retour_transactions` tinyint(1) null default 0,
  `afficher_couleur_categorie_horaire` tinyint(1) null default 0,
  `bloquer_impression_envoi_facture_directe` tinyint(1) null default 0,
  `calcul_credit_inclure_bv` decimal(18,4) null default 0,
  `calcul_quantite_disponible` decimal(18,4) null default 0,
  `commande_client_obligatoire` text null default '',
  `compte_arc` text null default '',
  `debutannee` text null default '',
  `distributeur` text null default '',
  `escompte_achat` decimal(18,4) null default 0,
  `facturation_par_division` text null default '',
  `gestion_du_cout` decimal(18,4) null default 0,
  `grouper_produit_imp_bc` text null default '',
  `grouper_produits_bon_livraison` text null default '',
  `identification_livraison` int null default 0,
  `idproduit_ajustement_ensemble_produit` int null default 0,
  `idproduit_ajustement_retour_marchandise` int null default 0,
  `idproduit_frais_transport` int null default 0,
  `idproduit_surcharge_achat` int null default 0,
  `idusager_osr` int null default 0,
  `ignorer_temps_reserve` text null default '',
  `imp_transferer_projet` text null default '',
  `impression_fourn_bl` text null default '',
  `impression_transac_double_interligne` text null default '',
  `imprimer_marque_privee` text null default '',
  `liste_prix_repertoire_mode` decimal(18,4) null default 0,
  `marchand_dratara` text null default '',
  `mfa_email_enabled` text null default '',
  `mfa_sms_enabled` text null default '',
  `mfa_totp_enabled` text null default '',
  `nbr_jours_rappel_obs` text null default '',
  `nbr_jours_rappel_tache` text null default '',
  `ne_pas_imprimer_cout_total_boncommande` decimal(18,4) null default 0,
  `no_bon_retour_client` text null default '',
  `numero` text null default '',
  `numero_osr` text null default '',
  `obliger_preparation_avant_expedition` text null default '',
  `outlet_dratara` text null default '',
  `platforme_courriel` text null default '',
  `pourcentage_depot_minimal_fabrication_expedition` decimal(18,4) null default 0,
  `shift_round_interval` text null default '',
  `shift_round_method` text null default '',
  `succ_commande_afacturer` text null default '',
  `type_transac_defaut_aff` text null default '',
  `usager_doit_valider_prix_detail` decimal(18,4) null default 0,
  `verification_credit` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_banniere` (
  `id` int not null auto_increment primary key,
  `format_utiliser` smallint null default 0,
  `format_personnaliser_utiliser` smallint null default 0,
  `sender_id` varchar(255) null default '',
  `receiver_id` varchar(255) null default '',
  `url` varchar(255) null default '',
  `repertoire` varchar(255) null default '',
  `port` int null default 0,
  `username` varchar(255) null default '',
  `password` varchar(255) null default '',
  `inclure_facture_directe` smallint null default 0,
  `activer` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_compagnie` (
  `idparametre_compagnie` int not null auto_increment primary key,
  `nom` varchar(255) null default '',
  `adresse` varchar(255) null default '',
  `ville` varchar(255) null default '',
  `idpays` int null default 0,
  `idprovince` int null default 0,
  `code_postal` varchar(255) null default '',
  `courriel` varchar(255) null default '',
  `site_web` varchar(255) null default '',
  `langue` smallint null default 0,
  `nom_abrege` varchar(255) null default '',
  `repertoire_solvaria` varchar(255) null default '',
  `repertoire_fichier_ctrl` varchar(255) null default '',
  `ecomm` varchar(255) null default '',
  `trialend` datetime null default null,
  `idmarchand_regroupement` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_compagnie_telephone` (
  `idparametre_compagnie_telephone` int not null auto_increment primary key,
  `idparametre` int null default 0,
  `numero` varchar(255) null default '',
  `poste` varchar(255) null default '',
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_comptabilite` (
  `idparametre_comptabilite` int not null auto_increment primary key,
  `iddevise_defaut` int null default 0,
  `idrecevable_defaut` int null default 0,
  `impact_gl` smallint null default 0,
  `idcompte_gl_description_facture` int null default 0,
  `idcompte_gl_mat_forfaitaire` int null default 0,
  `idcompte_gl_ins_forfaitaire` int null default 0,
  `bloquer_ecriture_compte_controle` smallint null default 0,
  `idpayable_defaut` int null default 0,
  `ecart_cout_corrige` decimal(18,4) null default 0,
  `idcheque_ecriture_defaut` int null default 0,
  `generer_declaration_tps` smallint null default 0,
  `generer_declaration_tvq` smallint null default 0,
  `ecart_caisse` decimal(18,4) null default 0,
  `idcompte_bnr` int null default 0,
  `bloquer_transfert_mauvaise_periode` smallint null default 0,
  `prendre_termepmt_credit_fournisseur` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_comptabilite_usager` (
  `id` int not null auto_increment primary key,
  `idusager` varchar(255) null default '',
  `transfere_selon_c` smallint null default 0,
  `ecriture_genere_c` smallint null default 0,
  `transfere_selon_f` smallint null default 0,
  `ecriture_genere_f` smallint null default 0,
  `transferer_seulement_c` smallint null default 0,
  `idmodele_bilan` int null default 0,
  `idmodele_etat_des_resultats` int null default 0,
  `transferer_seulement_f` smallint null default 0,
  `emplacement_fichier_depot_direct` varchar(255) null default '',
  `idsuccursale_transfert_client` int null default 0,
  `col12` smallint null default 0,
  `col13` smallint null default 0,
  `col14` smallint null default 0,
  `col15` smallint null default 0,
  `col16` smallint null default 0,
  `idsuccursale_transfert_fournisseur` int null default 0,
  `col18` smallint null default 0,
  `disposedinsidethefoundbranchsothecaller` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_configuration` (
  `idparametre` int null default 0,
  `supporttransactionnel` smallint null default 0,
  `supportcomptabilite` smallint null default 0,
  `supportficheclient` smallint null default 0,
  `thestorednumberiscastdirectly` smallint null default 0,
  `regroupementmarchand` smallint null default 0,
  `https` smallint null default 0,
  `formation` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_configuration_tpl` (
  `idparametre` int null default 0,
  `url` varchar(255) null default '',
  `username` varchar(255) null default '',
  `password` varchar(255) null default '',
  `idproduit_administration` int null default 0,
  `idproduit_contingence` int null default 0,
  `idproduit_assurance` int null default 0,
  `idproduit_caution` int null default 0,
  `idensemble_produit` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_consulter_horaire` (
  `db` varchar(255) null default '',
  `consulter` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_courriel_defaut` (
  `idparametre_courriel_defaut` int not null auto_increment primary key,
  `courriel` varchar(255) null default '',
  `nom_affichage` varchar(255) null default '',
  `hote` varchar(255) null default '',
  `port` int null default 0,
  `username` varchar(255) null default '',
  `password` varchar(255) null default '',
  `ssl_required` smallint null default 0,
  `default_credentials` smallint null default 0,
  `authentification_moderne` smallint null default 0,
  `client_id` varchar(255) null default '',
  `tenant_id` varchar(255) null default '',
  `client_secret_key` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_declaration_taxe_compte` (
  `id` int not null auto_increment primary key,
  `chiffre_affaires` varchar(255) null default '',
  `redressements_tps` decimal(18,4) null default 0,
  `redressements_tvq` decimal(18,4) null default 0,
  `autres_redressements_tps` decimal(18,4) null default 0,
  `autres_redressements_tvq` decimal(18,4) null default 0,
  `immeuble_tps` decimal(18,4) null default 0,
  `immeuble_tvq` decimal(18,4) null default 0,
  `fourniture_importe_tps` decimal(18,4) null default 0,
  `acomptetps` decimal(18,4) null default 0,
  `acomptetvq` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_declaration_taxe_historique` (
  `col0` int null default 0,
  `dutps` datetime null default null,
  `autps` datetime null default null,
  `dutvq` datetime null default null,
  `autvq` datetime null default null,
  `taxeexigibletps` decimal(18,4) null default 0,
  `taxeexigibletvq` decimal(18,4) null default 0,
  `redressementtaxetps` decimal(18,4) null default 0,
  `redressementtaxetvq` decimal(18,4) null default 0,
  `taxeremboursabletps` decimal(18,4) null default 0,
  `taxeremboursabletvq` decimal(18,4) null default 0,
  `redressementctitps` decimal(18,4) null default 0,
  `redressementrtitvq` decimal(18,4) null default 0,
  `acompteprovisionneltps` decimal(18,4) null default 0,
  `acompteprovisionneltvq` decimal(18,4) null default 0,
  `taxeexigibleimmeubletps` decimal(18,4) null default 0,
  `taxeexigibleimmeubletvq` decimal(18,4) null default 0,
  `taxeexigiblefournituretps` decimal(18,4) null default 0,
  `chiffreaffairetps` decimal(18,4) null default 0,
  `chiffreaffairetvq` decimal(18,4) null default 0,
  `tps` smallint null default 0,
  `tvq` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_easypost` (
  `idparametre` int null default 0,
  `api_key` varchar(255) null default '',
  `taille_etiquette` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_en_ligne` (
  `idparametre` int null default 0,
  `idvendeur_defaut` int null default 0,
  `idfrais_livraison` int null default 0,
  `idtype_vente_defaut` int null default 0,
  `idmode_paiement` int null default 0,
  `url` varchar(255) null default '',
  `usager` varchar(255) null default '',
  `mot_de_passe` varchar(255) null default '',
  `api_password` varchar(255) null default '',
  `type_tags` smallint null default 0,
  `multiimagevariant` smallint null default 0,
  `caracteristiqueactif` smallint null default 0,
  `filtreactif` smallint null default 0,
  `url2` varchar(255) null default '',
  `api_password2` varchar(255) null default '',
  `langue_boutique` smallint null default 0,
  `langue_boutique2` smallint null default 0,
  `courriel_par_boutique` tinyint(1) null default 0,
  `courriel_locale_planifie` tinyint(1) null default 0,
  `courriel_locale_expediee` tinyint(1) null default 0,
  `courriel_locale_livree` tinyint(1) null default 0,
  `courriel_externe_ramassee` tinyint(1) null default 0,
  `courriel_externe_expediee` tinyint(1) null default 0,
  `courriel_externe_livree` tinyint(1) null default 0,
  `courriel_cueillette_prete` tinyint(1) null default 0,
  `courriel_cueillette_ramassee` tinyint(1) null default 0,
  `exclure_unitevente_description` tinyint(1) null default 0,
  `idcompte_gl_a_recevoir` int null default 0,
  `miseenformedescription` smallint null default 0,
  `idescompte_sur_vente` int null default 0,
  `courriel_regroupement` varchar(255) null default '',
  `password_courriel_regroupement` varchar(255) null default '',
  `sync_sku_vers_shopify` smallint null default 0,
  `typesyncboutique2` smallint null default 0,
  `synchroniserseulementinventaire` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_en_ligne_caracteristique_filtre` (
  `col0` int null default 0,
  `nom_fr` varchar(255) null default '',
  `nom_an` varchar(255) null default '',
  `filtre` smallint null default 0,
  `enum` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_en_ligne_courriel` (
  `idproc` int null default 0,
  `subject` varchar(255) null default '',
  `body` varchar(255) null default '',
  `mode_envoie` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_environnement` (
  `idparametre` int null default 0,
  `outlook_exe_path` varchar(255) null default '',
  `thunderbird_exe_path` varchar(255) null default '',
  `emclient_exe_path` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_permission_courriels` (
  `col0` int null default 0,
  `idusager` int null default 0,
  `nomusager` varchar(255) null default '',
  `courriel` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_pos` (
  `idparametre` smallint null default 0,
  `idclient_defaut` int null default 0,
  `localisation_ajustement` int null default 0,
  `gestion_stock` smallint null default 0,
  `idproduit_escompte` int null default 0,
  `image_interface_client` varchar(255) null default '',
  `mime_type` varchar(255) null default '',
  `image_interface_client_produits` varchar(255) null default '',
  `mime_type_produits` varchar(255) null default '',
  `controler_choix_localisation` tinyint(1) null default 0,
  `id_type_vente_defaut` int null default 0,
  `idproduit_escompte_non_taxable` int null default 0,
  `cupbalcodeidentification` varchar(255) null default '',
  `cupbalskuposdebut` int null default 0,
  `cupbalskuposfin` int null default 0,
  `cupbalprixposdebut` int null default 0,
  `cupbalprixposfin` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_solvaria` (
  `idparametre_solvaria` int not null auto_increment primary key,
  `col1` varchar(255) null default '',
  `col2` varchar(255) null default '',
  `columns4to7areoptional` varchar(255) null default '',
  `idcompte_a_payer` int null default 0,
  `idcompte_bancaire` int null default 0,
  `idcompte_commission` int null default 0,
  `pourcentage_commission` decimal(18,4) null default 0,
  `chemin_acomba` varchar(255) null default '',
  `password` varchar(255) null default '',
  `username` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametre_store_fournisseur` (
  `option` smallint null default 0,
  `idfournisseur` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametres_crm` (
  `idparametres_crm` int not null auto_increment primary key,
  `col1` smallint null default 0,
  `col2` int null default 0,
  `col3` smallint null default 0,
  `col4` smallint null default 0,
  `col5` smallint null default 0,
  `col6` smallint null default 0,
  `col7` smallint null default 0,
  `col8` int null default 0,
  `col9` int null default 0,
  `col10` int null default 0,
  `col11` int null default 0,
  `col12` int null default 0,
  `col13` int null default 0,
  `col14` int null default 0,
  `col15` int null default 0,
  `col16` int null default 0,
  `col17` int null default 0,
  `whentheintervalisnull` varchar(255) null default '',
  `intervaltacheplanifiepstfile` smallint null default 0,
  `dernier_refresh_pst_file` datetime null default null,
  `col21` int null default 0,
  `col22` int null default 0,
  `echantillon_dateapparition` datetime null default null,
  `id_client_magasin` int null default 0,
  `idusager_representant` int null default 0,
  `idusager_representant_requisitions` int null default 0,
  `idusager_responsable_suivis` int null default 0,
  `idusager_responsablease` int null default 0,
  `nbrjours_courriels` varchar(255) null default '',
  `nbrjours_daterappel_appelservice` datetime null default null,
  `nbrjours_encours` varchar(255) null default '',
  `nbrjours_entransit` varchar(255) null default '',
  `nbrjours_envoyer_notif` varchar(255) null default '',
  `nbrjours_ouvert` varchar(255) null default '',
  `nbrjours_reporter` varchar(255) null default '',
  `nbrjours_reporterbv` varchar(255) null default '',
  `nbrjoursavantdaterequise` datetime null default null,
  `nbrjoursenvoyernotifase` varchar(255) null default '',
  `nbrjoursreportertransaction` varchar(255) null default '',
  `statut` int null default 0,
  `statutbv` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametres_crm_fichier_thunderbird` (
  `col0` varchar(255) null default '',
  `nom` varchar(255) null default '',
  `chemin` varchar(255) null default '',
  `platforme` varchar(255) null default '',
  `idusager` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `parametres_crm_usagers` (
  `thethirdcolumnofselect` int null default 0,
  `idusager` varchar(255) null default '',
  `col2` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `payable` (
  `idpayable` int not null auto_increment primary key,
  `num` int null default 0,
  `description` varchar(255) null default '',
  `idcompte_a_payer` int null default 0,
  `idcompte_escompte` int null default 0,
  `idcompte_transport` int null default 0,
  `idcompte_escompte_pose` int null default 0,
  `iddevise` int null default 0,
  `idgroupe_taxe_defaut` int null default 0,
  `actif` tinyint(1) null default 0,
  `idcheque_fournisseur_defaut` int null default 0,
  `idcompte_frais_retour` int null default 0,
  `idcompte_conversion` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `payable_mode_paiement` (
  `idpay` int null default 0,
  `idmd` int null default 0,
  `idcompte_gl` int null default 0,
  `col3` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `pays_s` (
  `col0` int null default 0,
  `col1` varchar(255) null default '',
  `col2` varchar(255) null default '',
  `col3` varchar(255) null default '',
  `col4` int null default 0,
  `idpays` int null default 0,
  `iso_code` tinyint(1) null default 0,
  `nom_an` varchar(255) null default '',
  `nom_fr` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `permission` (
  `id` int not null auto_increment primary key,
  `idusager` int null default 0,
  `horairechangementstatut` tinyint(1) null default 0,
  `client` tinyint(1) null default 0,
  `installation` tinyint(1) null default 0,
  `parametres` tinyint(1) null default 0,
  `inventaire` tinyint(1) null default 0,
  `outils` tinyint(1) null default 0,
  `rapports` tinyint(1) null default 0,
  `changementsuccursale` tinyint(1) null default 0,
  `facturation` tinyint(1) null default 0,
  `facturebondecommande` tinyint(1) null default 0,
  `facturebondelivraison` tinyint(1) null default 0,
  `profitabilite` tinyint(1) null default 0,
  `paiement` tinyint(1) null default 0,
  `echantillons` tinyint(1) null default 0,
  `appeldeservice` tinyint(1) null default 0,
  `listedestransactions` tinyint(1) null default 0,
  `annulerfacture` tinyint(1) null default 0,
  `annulerpaiement` tinyint(1) null default 0,
  `modifierqtefactureaprescommande` tinyint(1) null default 0,
  `vendreproduitsousmarge` smallint null default 0,
  `horairemodifier` tinyint(1) null default 0,
  `horairetoususagers` tinyint(1) null default 0,
  `systeme` tinyint(1) null default 0,
  `usagers` tinyint(1) null default 0,
  `categoriesproduits` tinyint(1) null default 0,
  `rabaisclients` tinyint(1) null default 0,
  `tablesdedonnees` tinyint(1) null default 0,
  `remboursement` tinyint(1) null default 0,
  `roulementinventaire` tinyint(1) null default 0,
  `verificationinventaire` tinyint(1) null default 0,
  `reception` tinyint(1) null default 0,
  `produitsencommande` tinyint(1) null default 0,
  `transfertsintersuccursales` tinyint(1) null default 0,
  `importationinventaire` tinyint(1) null default 0,
  `listeannuelle` tinyint(1) null default 0,
  `ajustementannuel` tinyint(1) null default 0,
  `commandedirecte` tinyint(1) null default 0,
  `quantitesminimales` tinyint(1) null default 0,
  `voircoutproduits` tinyint(1) null default 0,
  `bonrequisition` tinyint(1) null default 0,
  `deduireqterequisition` tinyint(1) null default 0,
  `analysecout` tinyint(1) null default 0,
  `provisiontransport` tinyint(1) null default 0,
  `journalpaiement` tinyint(1) null default 0,
  `historiquetransaction` tinyint(1) null default 0,
  `retrogradertransaction` tinyint(1) null default 0,
  `comptabilite` tinyint(1) null default 0,
  `ficheclient` tinyint(1) null default 0,
  `fournisseur` tinyint(1) null default 0,
  `fourndeservice` tinyint(1) null default 0,
  `gestionetiquettes` tinyint(1) null default 0,
  `localisations` tinyint(1) null default 0,
  `grandlivre` tinyint(1) null default 0,
  `consultation` tinyint(1) null default 0,
  `ajustement` tinyint(1) null default 0,
  `creationcodes` tinyint(1) null default 0,
  `entreedesdonnees` tinyint(1) null default 0,
  `rinventaire` tinyint(1) null default 0,
  `rachats` tinyint(1) null default 0,
  `rhistorique` tinyint(1) null default 0,
  `rventes` tinyint(1) null default 0,
  `rstatistique` tinyint(1) null default 0,
  `rgestion` tinyint(1) null default 0,
  `facture` tinyint(1) null default 0,
  `ajouter` tinyint(1) null default 0,
  `enlever` tinyint(1) null default 0,
  `payables` tinyint(1) null default 0,
  `payablefourn` tinyint(1) null default 0,
  `payablefourns` tinyint(1) null default 0,
  `payablemaj` tinyint(1) null default 0,
  `transactionsclient` tinyint(1) null default 0,
  `listefacture` tinyint(1) null default 0,
  `journalventes` tinyint(1) null default 0,
  `majventes` tinyint(1) null default 0,
  `paiements` tinyint(1) null default 0,
  `listepaiements` tinyint(1) null default 0,
  `majpaiements` tinyint(1) null default 0,
  `balance` tinyint(1) null default 0,
  `changervendeurapresfacture` tinyint(1) null default 0,
  `modifiercouttransportbv` tinyint(1) null default 0,
  `enlevernotes` tinyint(1) null default 0,
  `modlivraisonimprimee` tinyint(1) null default 0,
  `soldeclient` tinyint(1) null default 0,
  `liste_prix` tinyint(1) null default 0,
  `client_prov_trans` tinyint(1) null default 0,
  `seulement_ses_transactions` tinyint(1) null default 0,
  `esc_maximal` float null default 0,
  `importation_produit` tinyint(1) null default 0,
  `gestion_entrepot` tinyint(1) null default 0,
  `modif_assignations` tinyint(1) null default 0,
  `gestion_projet` tinyint(1) null default 0,
  `maj` tinyint(1) null default 0,
  `detruire_detail_transaction` tinyint(1) null default 0,
  `modifier_cout` tinyint(1) null default 0,
  `mod_qte_fact_directe` tinyint(1) null default 0,
  `ignorer_reserve` tinyint(1) null default 0,
  `prise_inventaire` tinyint(1) null default 0,
  `authoriser_margecredit` tinyint(1) null default 0,
  `authoriser_credit_ins_paye` tinyint(1) null default 0,
  `forcer_assignation_bloque` tinyint(1) null default 0,
  `feuille_route` tinyint(1) null default 0,
  `permission_speciale_profitabilite` tinyint(1) null default 0,
  `retour_marchandise` tinyint(1) null default 0,
  `crediter_facture_directe` tinyint(1) null default 0,
  `modifier_coutant_soumission` tinyint(1) null default 0,
  `administrator` tinyint(1) null default 0,
  `crm_tableau_bord` tinyint(1) null default 0,
  `idusager_responsable_suivis` int null default 0,
  `confirmer_budget` tinyint(1) null default 0,
  `notif_update_regroupement` tinyint(1) null default 0,
  `modif_update_liste_prix` tinyint(1) null default 0,
  `modifier_suivi_client` tinyint(1) null default 0,
  `bon_retour_client` tinyint(1) null default 0,
  `fiche_employe` tinyint(1) null default 0,
  `projet_seulement_participant` tinyint(1) null default 0,
  `projet_creation_modification` tinyint(1) null default 0,
  `projet_document_contractuel` tinyint(1) null default 0,
  `projet_transactions` tinyint(1) null default 0,
  `projet_notes_piecejointe` tinyint(1) null default 0,
  `projet_avancement_travaux` tinyint(1) null default 0,
  `projet_observation` tinyint(1) null default 0,
  `projet_creer_observation` tinyint(1) null default 0,
  `projet_seulement_ses_observations` tinyint(1) null default 0,
  `projet_info_projet` tinyint(1) null default 0,
  `feuille_de_temps` tinyint(1) null default 0,
  `punch` tinyint(1) null default 0,
  `punch_seulement_horaire` tinyint(1) null default 0,
  `projet_analyse` tinyint(1) null default 0,
  `projet_soustraitant` tinyint(1) null default 0,
  `projet_tache` tinyint(1) null default 0,
  `projet_seulement_ses_taches` tinyint(1) null default 0,
  `punch_obligatoire_ref_projet` tinyint(1) null default 0,
  `poste_fabrication` tinyint(1) null default 0,
  `creation_procede_fabrication` tinyint(1) null default 0,
  `feuille_de_temps_seulement_ses_shifts` tinyint(1) null default 0,
  `feuille_de_temps_gerer_shifts` tinyint(1) null default 0,
  `feuille_de_temps_approuver_shifts` tinyint(1) null default 0,
  `feuille_de_temps_octroyer_shifts_transactions` tinyint(1) null default 0,
  `fabrication` tinyint(1) null default 0,
  `modifier_bonvente_importe_logiciel_estimation` tinyint(1) null default 0,
  `mfa_configuration_allowed` tinyint(1) null default 0,
  `facturation_bloquer` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `permission_comptabilite` (
  `idusager` int null default 0,
  `inscriptions_client` smallint null default 0,
  `paiements_client` smallint null default 0,
  `ecarts_caisse` smallint null default 0,
  `rapports_client` smallint null default 0,
  `balance_caisse` smallint null default 0,
  `transfert_gl_client` smallint null default 0,
  `fiche_fournisseur` smallint null default 0,
  `inscriptions_fournisseur` smallint null default 0,
  `paiements_fournisseur` smallint null default 0,
  `autoriser_pmt_attente` smallint null default 0,
  `depots_direct_et_cheques_lot` smallint null default 0,
  `gestion_installations` smallint null default 0,
  `rapports_fournisseur` smallint null default 0,
  `transfert_gl_fournisseur` smallint null default 0,
  `comptabilite_general` smallint null default 0,
  `rapports_financiers` smallint null default 0,
  `retenue_contractuelle` smallint null default 0,
  `facturation_multitransaction` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `pos_caisse` (
  `col0` int null default 0,
  `nom` varchar(255) null default '',
  `montant` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `pos_caisse_suivi` (
  `col0` varchar(255) null default '',
  `idcaisse` int null default 0,
  `idsucc` int null default 0,
  `idusager` int null default 0,
  `date` datetime null default null,
  `action` varchar(255) null default '',
  `valmodifie` varchar(255) null default '',
  `idtransaction` int null default 0,
  `valtotale` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `pos_mode_paiement` (
  `idmd` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `poste_fabrication` (
  `idposte_fabrication` int not null auto_increment primary key,
  `nom` varchar(255) null default '',
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `procede_fabrication` (
  `col0` int null default 0,
  `code` varchar(255) null default '',
  `description` varchar(255) null default '',
  `cout` decimal(18,4) null default 0,
  `prix` decimal(18,4) null default 0,
  `idunite_mesure` int null default 0,
  `type` varchar(255) null default '',
  `option_supplementaire` tinyint(1) null default 0,
  `actif` tinyint(1) null default 0,
  `fabrique_soustraitance` tinyint(1) null default 0,
  `approbation_requise_completion` tinyint(1) null default 0,
  `description_an` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `procede_fabrication_categorie` (
  `idprocede` int null default 0,
  `idcategorie` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `procede_fabrication_poste` (
  `idprocede` int null default 0,
  `idposte_fabrication` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit` (
  `id` int not null auto_increment primary key,
  `numero` varchar(255) null default '',
  `descriptionfr` varchar(255) null default '',
  `descriptionan` varchar(255) null default '',
  `marquepriveefr` varchar(255) null default '',
  `marquepriveean` varchar(255) null default '',
  `unitemesureproduit` int null default 0,
  `categorieproduit` int null default 0,
  `coutcatalogue` double null default 0,
  `coutmoyen` double null default 0,
  `url` varchar(255) null default '',
  `actif` smallint null default 0,
  `prix1` float null default 0,
  `prix2` float null default 0,
  `prix3` float null default 0,
  `cup` varchar(255) null default '',
  `datecreation` varchar(255) null default '',
  `boite_complete` smallint null default 0,
  `style` varchar(255) null default '',
  `couleur` varchar(255) null default '',
  `idunite_achat` int null default 0,
  `longueur` float null default 0,
  `largeur` float null default 0,
  `cout_promotion` float null default 0,
  `prix_promotion` float null default 0,
  `du_promotion` datetime null default null,
  `au_promotion` datetime null default null,
  `ignorer_reserve` smallint null default 0,
  `facturation_forfaitaire` smallint null default 0,
  `installation_detaille` smallint null default 0,
  `surcharge_achat` decimal(18,4) null default 0,
  `fin_promo_coutant` datetime null default null,
  `code_solvaria` varchar(255) null default '',
  `collection` varchar(255) null default '',
  `poid` decimal(18,4) null default 0,
  `um_poid` smallint null default 0,
  `conversion_metre_carre` smallint null default 0,
  `escompte_promotion` decimal(18,4) null default 0,
  `non_taxable` tinyint(1) null default 0,
  `du_entente` datetime null default null,
  `au_entente` datetime null default null,
  `prix_entente` decimal(18,4) null default 0,
  `cout_entente` decimal(18,4) null default 0,
  `escompte_entente` decimal(18,4) null default 0,
  `url_handle` varchar(255) null default '',
  `epaisseur` decimal(18,4) null default 0,
  `en_multiple_de` decimal(18,4) null default 0,
  `emplacement_plancher` varchar(255) null default '',
  `type_vente` varchar(255) null default '',
  `idpays` int null default 0,
  `fabricant` varchar(255) null default '',
  `importateur` varchar(255) null default '',
  `pdsf` decimal(18,4) null default 0,
  `code_hs` varchar(255) null default '',
  `couvrance` decimal(18,4) null default 0,
  `facteur_multiple_procede` decimal(18,4) null default 0,
  `essence` varchar(255) null default '',
  `grade` varchar(255) null default '',
  `modele` varchar(255) null default '',
  `surface` varchar(255) null default '',
  `attache` varchar(255) null default '',
  `etat` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_acomba` (
  `idproduit` int null default 0,
  `description_fr` varchar(255) null default '',
  `description_an` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_approuve` (
  `id_produit_marchand` int null default 0,
  `code_produit` varchar(255) null default '',
  `description_fr` varchar(255) null default '',
  `description_an` varchar(255) null default '',
  `prix_detail` decimal(18,4) null default 0,
  `detail_fr` varchar(255) null default '',
  `detail_an` varchar(255) null default '',
  `seo_titre_fr` varchar(255) null default '',
  `seo_titre_an` varchar(255) null default '',
  `seo_description_fr` varchar(255) null default '',
  `seo_description_an` varchar(255) null default '',
  `detail_fr_plain_text` varchar(255) null default '',
  `detail_an_plain_text` varchar(255) null default '',
  `cout_moyen` decimal(18,4) null default 0,
  `cup` varchar(255) null default '',
  `controle_quantite_vendue` decimal(18,4) null default 0,
  `style` varchar(255) null default '',
  `couleur` varchar(255) null default '',
  `longueur` decimal(18,4) null default 0,
  `largeur` decimal(18,4) null default 0,
  `emballage_fr` varchar(255) null default '',
  `emballage_an` varchar(255) null default '',
  `collection` varchar(255) null default '',
  `poid` decimal(18,4) null default 0,
  `um_poid` decimal(18,4) null default 0,
  `cout_promotion` decimal(18,4) null default 0,
  `prix_promotion` decimal(18,4) null default 0,
  `du_promotion` varchar(255) null default '',
  `au_promotion` varchar(255) null default '',
  `fin_promo_coutant` decimal(18,4) null default 0,
  `en_multiple_de` varchar(255) null default '',
  `col31` varchar(255) null default '',
  `escompte_promotion` decimal(18,4) null default 0,
  `col33` varchar(255) null default '',
  `col34` varchar(255) null default '',
  `col35` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_approuve_caracteristique` (
  `id_caracteristique_filtre` int null default 0,
  `idproduit_marchand` int null default 0,
  `nom_fr` varchar(255) null default '',
  `nom_an` varchar(255) null default '',
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_approuve_image` (
  `idmarchandimage` int not null auto_increment primary key,
  `idproduit_marchand` int null default 0,
  `img` varchar(255) null default '',
  `type` varchar(255) null default '',
  `alt_text` varchar(255) null default '',
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_approuve_image_shopifyid_stock` (
  `idproduitmarchandstock` int null default 0,
  `shopifyid` varchar(255) null default '',
  `idapprouve_image` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_approuve_option` (
  `col0` varchar(255) null default '',
  `idproduit_marchand` int null default 0,
  `ordre` int null default 0,
  `nom_fr` varchar(255) null default '',
  `nom_an` varchar(255) null default '',
  `shopifyidoption` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_approuve_sous_option` (
  `col0` varchar(255) null default '',
  `idoptionapprouve` int null default 0,
  `ordre` int null default 0,
  `nom_fr` varchar(255) null default '',
  `nom_an` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_approuve_sous_option_combinaison` (
  `idopt01` int null default 0,
  `idopt02` int null default 0,
  `idopt03` int null default 0,
  `idproduit_maitre` int null default 0,
  `code_produit` varchar(255) null default '',
  `idproduit` int null default 0,
  `idproduit_marchand_stock` int null default 0,
  `cout` decimal(18,4) null default 0,
  `prix` decimal(18,4) null default 0,
  `prix_comparer` decimal(18,4) null default 0,
  `poid` decimal(18,4) null default 0,
  `um_poid` decimal(18,4) null default 0,
  `col12` varchar(255) null default '',
  `col13` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_approuve_sous_option_combinaison_caracteristique` (
  `idopt01` int null default 0,
  `idopt02` int null default 0,
  `idopt03` int null default 0,
  `idcarac` int null default 0,
  `nom_fr` varchar(255) null default '',
  `nom_an` varchar(255) null default '',
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_approuve_sous_option_combinaison_image` (
  `idopt01` int null default 0,
  `idopt02` int null default 0,
  `idopt03` int null default 0,
  `idimage` int null default 0,
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_approuve_stock` (
  `idproduit_marchand_stock` int null default 0,
  `idproduit_marchand` int null default 0,
  `allow_backorder` varchar(255) null default '',
  `delai_livraison_avec_qte_enmain_fr` decimal(18,4) null default 0,
  `delai_livraison_avec_qte_enmain_an` decimal(18,4) null default 0,
  `delai_livraison_sans_qte_enmain_fr` decimal(18,4) null default 0,
  `delai_livraison_sans_qte_enmain_an` decimal(18,4) null default 0,
  `shopify_id` int null default 0,
  `shopify_id_archived` varchar(255) null default '',
  `lot_teinture` varchar(255) null default '',
  `cout_achat` decimal(18,4) null default 0,
  `nbre_unite` varchar(255) null default '',
  `contenant_total` decimal(18,4) null default 0,
  `sevendenlot` varchar(255) null default '',
  `prix_liquidation` decimal(18,4) null default 0,
  `col15` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_caracteristique` (
  `idproduit` int null default 0,
  `idcarac` int null default 0,
  `nom_fr` varchar(255) null default '',
  `nom_an` varchar(255) null default '',
  `ordre` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_en_ligne` (
  `idproduit_en_ligne` int not null auto_increment primary key,
  `idproduit` int null default 0,
  `detail_fr` varchar(255) null default '',
  `detail_an` varchar(255) null default '',
  `seo_titre_fr` varchar(255) null default '',
  `seo_titre_an` varchar(255) null default '',
  `seo_description_fr` varchar(255) null default '',
  `seo_description_an` varchar(255) null default '',
  `idsous_categorie` int null default 0,
  `detail_fr_plain_text` varchar(255) null default '',
  `detail_an_plain_text` varchar(255) null default '',
  `template_shopify` varchar(255) null default '',
  `type_produit_fr` varchar(255) null default '',
  `type_produit_an` varchar(255) null default '',
  `bullet_01_fr` varchar(255) null default '',
  `bullet_01_an` varchar(255) null default '',
  `bullet_02_fr` varchar(255) null default '',
  `bullet_02_an` varchar(255) null default '',
  `bullet_03_fr` varchar(255) null default '',
  `bullet_03_an` varchar(255) null default '',
  `bullet_04_fr` varchar(255) null default '',
  `bullet_04_an` varchar(255) null default '',
  `bullet_05_fr` varchar(255) null default '',
  `bullet_05_an` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_entente_fournisseur` (
  `idproduit` int null default 0,
  `idfournisseur` int null default 0,
  `date_effective` datetime null default null,
  `date_fin` datetime null default null,
  `escompte_sur_pdsf` decimal(18,4) null default 0,
  `escompte_additionnel` decimal(18,4) null default 0,
  `prix_fournisseur_net` decimal(18,4) null default 0,
  `derniere_modification` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_fabrication` (
  `idfabrication` int not null auto_increment primary key,
  `idtransactiondetail` int null default 0,
  `idstock_initial` int null default 0,
  `idstock_final` int null default 0,
  `dateenvoi` datetime null default null,
  `date_debut` datetime null default null,
  `date_fin` datetime null default null,
  `idusagercreation` int null default 0,
  `idusagerapprouve` int null default 0,
  `idposte_fabrication_encours` int null default 0,
  `quantite_a_produire` decimal(18,4) null default 0,
  `attente_approbation` tinyint(1) null default 0,
  `qte_produite` decimal(18,4) null default 0,
  `largeur` decimal(18,4) null default 0,
  `epaisseur` decimal(18,4) null default 0,
  `couvrance` decimal(18,4) null default 0,
  `commentaire` varchar(255) null default '',
  `date_requise` datetime null default null,
  `pourcentage_humidite` decimal(18,4) null default 0,
  `idsuccursale` int null default 0,
  `idclient` int null default 0,
  `idlocalisation_fabrication` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_fabrication_commentaire` (
  `idcommentaire2` int not null auto_increment primary key,
  `idfabrication_produit` int null default 0,
  `idusager` int null default 0,
  `idpostefabrication` int null default 0,
  `date` datetime null default null,
  `detail` varchar(255) null default '',
  `action` smallint null default 0,
  `qteproduite` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_fabrication_procede` (
  `idfabrication_produit` int null default 0,
  `idprocede_fabrication` int null default 0,
  `complete` tinyint(1) null default 0,
  `idtransaction_detail_procede` int null default 0,
  `option_supplementaire` varchar(255) null default '',
  `idusager_approuve` int null default 0,
  `erreur_signalee` tinyint(1) null default 0,
  `idfabrication_soustraitant` int null default 0,
  `doit_etre_approuve` tinyint(1) null default 0,
  `col9` varchar(255) null default '',
  `qte_produite` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_fabrication_procede_detail` (
  `idproduit_fabrication_procede_detail` int not null auto_increment primary key,
  `idfabrication_produit` int null default 0,
  `idprocede_fabrication` int null default 0,
  `debut` datetime null default null,
  `fin_production` datetime null default null,
  `idusagerdebut` int null default 0,
  `idusager_fin` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_fabrication_soustraitant` (
  `col0` int null default 0,
  `idfournisseur_service` int null default 0,
  `debut_travaux` datetime null default null,
  `fin_travaux` datetime null default null,
  `commentaire` varchar(255) null default '',
  `idsuccursale_destination` int null default 0,
  `expedie_au_client` tinyint(1) null default 0,
  `idusagercreation` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_fabrication_stocklocalisation` (
  `idfabrication_produit` int null default 0,
  `idstock` int null default 0,
  `idlocalisation` int null default 0,
  `quantite` decimal(18,4) null default 0,
  `type` smallint null default 0,
  `pour_transaction` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_fournisseur` (
  `idproduit` int null default 0,
  `idfourn` int null default 0,
  `code_fournisseur` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_marchand` (
  `au_promotion` text null default '',
  `aupromotion` text null default '',
  `categorie_desc_an` text null default '',
  `categorie_desc_fr` text null default '',
  `categoriedescriptionan` text null default '',
  `categoriedescriptionfr` text null default '',
  `code_produit` text null default '',
  `codeproduit` text null default '',
  `collection` text null default '',
  `controle_quantite_vendue` decimal(18,4) null default 0,
  `controlequantitevendue` decimal(18,4) null default 0,
  `couleur` text null default '',
  `cout_moyen` decimal(18,4) null default 0,
  `cout_promotion` decimal(18,4) null default 0,
  `coutmoyen` decimal(18,4) null default 0,
  `coutpromotion` decimal(18,4) null default 0,
  `cup` text null default '',
  `database_marchand` text null default '',
  `databasemarchand` text null default '',
  `description_an` text null default '',
  `description_fr` text null default '',
  `descriptionan` text null default '',
  `descriptionfr` text null default '',
  `detail_an` text null default '',
  `detail_an_plain_text` text null default '',
  `detail_fr` text null default '',
  `detail_fr_plain_text` text null default '',
  `detailan` text null default '',
  `detailanplaintext` text null default '',
  `detailfr` text null default '',
  `detailfrplaintext` text null default '',
  `du_promotion` text null default '',
  `dupromotion` text null default '',
  `emballage_an` text null default '',
  `emballage_fr` text null default '',
  `emballagean` text null default '',
  `emballagefr` text null default '',
  `en_multiple_de` text null default '',
  `enmultiplede` text null default '',
  `fin_promo_coutant` decimal(18,4) null default 0,
  `finpromotioncoutant` decimal(18,4) null default 0,
  `id_produit_marchand` int null default 0,
  `idmarchand` int null default 0,
  `idproduit_rensatix` int null default 0,
  `idproduitmarchand` int null default 0,
  `idproduitrensatix` int null default 0,
  `largeur` decimal(18,4) null default 0,
  `longueur` decimal(18,4) null default 0,
  `poid` decimal(18,4) null default 0,
  `prix_detail` decimal(18,4) null default 0,
  `prix_promotion` decimal(18,4) null default 0,
  `prixdetail` decimal(18,4) null default 0,
  `prixpromotion` decimal(18,4) null default 0,
  `seo_description_an` text null default '',
  `seo_description_fr` text null default '',
  `seo_titre_an` text null default '',
  `seo_titre_fr` text null default '',
  `seodescriptionan` text null default '',
  `seodescriptionfr` text null default '',
  `seotitrean` text null default '',
  `seotitrefr` text null default '',
  `style` text null default '',
  `um_codean` text null default '',
  `um_codefr` text null default '',
  `um_description_an` text null default '',
  `um_description_fr` text null default '',
  `um_poid` decimal(18,4) null default 0,
  `umcodean` text null default '',
  `umcodefr` text null default '',
  `umdescriptionan` text null default '',
  `umdescriptionfr` text null default '',
  `umpoid` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_marchand_caracteristique` (
  `id_caracteristique_filtre` int null default 0,
  `idproduit_marchand` int null default 0,
  `nom_an` varchar(255) null default '',
  `nom_fr` varchar(255) null default '',
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_marchand_image` (
  `idmarchand_image` int null default 0,
  `idproduit_marchand` int null default 0,
  `col2` varchar(255) null default '',
  `mimetype` varchar(255) null default '',
  `alttext` varchar(255) null default '',
  `ordre` int null default 0,
  `idimagerensatix` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_marchand_option` (
  `idmarchand_option` int null default 0,
  `idmarchandoption` int null default 0,
  `idoption_rensatix` int null default 0,
  `idoptionrensatix` int null default 0,
  `idproduit_marchand` int null default 0,
  `idproduitmarchand` int null default 0,
  `nom_an` varchar(255) null default '',
  `nom_fr` varchar(255) null default '',
  `noman` varchar(255) null default '',
  `nomfr` varchar(255) null default '',
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_marchand_sous_option` (
  `idmarchand_option` int null default 0,
  `idmarchand_sous_option` int null default 0,
  `idmarchandoption` int null default 0,
  `idmarchandsousoption` int null default 0,
  `idsous_option_rensatix` int null default 0,
  `idsousoptionrensatix` int null default 0,
  `nom_an` varchar(255) null default '',
  `nom_fr` varchar(255) null default '',
  `noman` varchar(255) null default '',
  `nomfr` varchar(255) null default '',
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_marchand_sous_option_combinaison` (
  `code_produit` varchar(255) null default '',
  `codeproduit` varchar(255) null default '',
  `cout` decimal(18,4) null default 0,
  `desactiver` varchar(255) null default '',
  `idmarchand_sous_option_01` int null default 0,
  `idmarchand_sous_option_02` int null default 0,
  `idmarchand_sous_option_03` int null default 0,
  `idmarchandsousoption01` int null default 0,
  `idmarchandsousoption02` int null default 0,
  `idmarchandsousoption03` int null default 0,
  `idproduit` int null default 0,
  `idproduit_maitre` int null default 0,
  `idproduitmaitre` int null default 0,
  `poid` decimal(18,4) null default 0,
  `prix` decimal(18,4) null default 0,
  `prix_comparer` decimal(18,4) null default 0,
  `prixcomparer` decimal(18,4) null default 0,
  `um_poid` decimal(18,4) null default 0,
  `unitemesurepoid` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_marchand_sous_option_combinaison_caracteristique` (
  `id_caracteristique_filtre` int null default 0,
  `idcaracteristiquefiltre` int null default 0,
  `idmarchand_sous_option_01` int null default 0,
  `idmarchand_sous_option_02` int null default 0,
  `idmarchand_sous_option_03` int null default 0,
  `idmarchandsousoption01` int null default 0,
  `idmarchandsousoption02` int null default 0,
  `idmarchandsousoption03` int null default 0,
  `nom_an` varchar(255) null default '',
  `nom_fr` varchar(255) null default '',
  `noman` varchar(255) null default '',
  `nomfr` varchar(255) null default '',
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_marchand_sous_option_combinaison_image` (
  `idmarchand_image` int null default 0,
  `idmarchand_sous_option_01` int null default 0,
  `idmarchand_sous_option_02` int null default 0,
  `idmarchand_sous_option_03` int null default 0,
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_marchand_stock` (
  `idproduit_marchand_stock` int not null auto_increment primary key,
  `allow_backorder` varchar(255) null default '',
  `allowbackorder` varchar(255) null default '',
  `approuve` varchar(255) null default '',
  `commentaire_rejet` varchar(255) null default '',
  `commentaire_rejette` varchar(255) null default '',
  `contenant_total` decimal(18,4) null default 0,
  `contenanttotal` decimal(18,4) null default 0,
  `cout_achat` decimal(18,4) null default 0,
  `coutachat` decimal(18,4) null default 0,
  `delai_livraison_avec_qte_enmain_an` decimal(18,4) null default 0,
  `delai_livraison_avec_qte_enmain_fr` decimal(18,4) null default 0,
  `delai_livraison_sans_qte_enmain_an` decimal(18,4) null default 0,
  `delai_livraison_sans_qte_enmain_fr` decimal(18,4) null default 0,
  `delailivraisonavecqteenmainan` decimal(18,4) null default 0,
  `delailivraisonavecqteenmainfr` decimal(18,4) null default 0,
  `delailivraisonsansqteenmainan` decimal(18,4) null default 0,
  `delailivraisonsansqteenmainfr` decimal(18,4) null default 0,
  `idproduit_marchand` int null default 0,
  `idproduitmarchand` int null default 0,
  `idproduitmarchandstock` int null default 0,
  `idstock` int null default 0,
  `lot_teinture` varchar(255) null default '',
  `lotteinture` varchar(255) null default '',
  `nbre_unite` varchar(255) null default '',
  `nbreunite` varchar(255) null default '',
  `numero_stock` varchar(255) null default '',
  `numerostock` varchar(255) null default '',
  `prix_liquidation` decimal(18,4) null default 0,
  `prixliquidation` decimal(18,4) null default 0,
  `qte_disponible` decimal(18,4) null default 0,
  `qte_enmain` decimal(18,4) null default 0,
  `qtedisponible` decimal(18,4) null default 0,
  `qteenmain` decimal(18,4) null default 0,
  `rejette` varchar(255) null default '',
  `sevendenlot` varchar(255) null default '',
  `vend_en_lot` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_option` (
  `col0` int null default 0,
  `idproduit` int null default 0,
  `ordre` smallint null default 0,
  `nom_fr` varchar(255) null default '',
  `nom_an` varchar(255) null default '',
  `col5` varchar(255) null default '',
  `col6` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_pos_menu` (
  `id` int not null auto_increment primary key,
  `prime_sur_categorie` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_solvaria` (
  `idproduit` int null default 0,
  `statut_retrait` smallint null default 0,
  `date_retrait` datetime null default null,
  `geler_cout` tinyint(1) null default 0,
  `geler_prix` tinyint(1) null default 0,
  `produit_banniere` tinyint(1) null default 0,
  `se_vend_en_ligne` tinyint(1) null default 0,
  `nom_produit_abreger` varchar(255) null default '',
  `concept_f` smallint null default 0,
  `hors_programme` smallint null default 0,
  `exclusif` smallint null default 0,
  `ne_pas_synchro` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_solvaria_changement` (
  `idproduit` int null default 0,
  `type_changement` smallint null default 0,
  `ancienne_valeur` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_sous_option` (
  `col0` int null default 0,
  `idoption` int null default 0,
  `ordre` smallint null default 0,
  `nom_fr` varchar(255) null default '',
  `nom_an` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_sous_option_combinaison` (
  `col0` int null default 0,
  `col1` int null default 0,
  `col2` int null default 0,
  `nullablecolumnsareonlyassignedwhenpresen` int null default 0,
  `idproduit` int null default 0,
  `cout` decimal(18,4) null default 0,
  `prix` decimal(18,4) null default 0,
  `prixcomparer` decimal(18,4) null default 0,
  `poid` decimal(18,4) null default 0,
  `theflagisstoredasasmallinteger` smallint null default 0,
  `column12isneverread` bigint null default 0,
  `desactiver` smallint null default 0,
  `col12` varchar(255) null default '',
  `retarder_synchro` smallint null default 0,
  `cm` varchar(255) null default '',
  `date_en_vigueur_en_ligne` datetime null default null,
  `idproduit_maitre` int null default 0,
  `idshopify_boutique2` int null default 0,
  `idshopify_variant` int null default 0,
  `idsous_option_01` int null default 0,
  `idsous_option_02` int null default 0,
  `idsous_option_03` int null default 0,
  `um_poid` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_sous_option_combinaison_caracteristique` (
  `idopt01` int null default 0,
  `idopt02` int null default 0,
  `idopt03` int null default 0,
  `idcarac` int null default 0,
  `nom_fr` varchar(255) null default '',
  `nom_an` varchar(255) null default '',
  `ordre` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_sous_option_combinaison_image` (
  `idsous_option_01` int null default 0,
  `idsous_option_02` int null default 0,
  `idsous_option_03` int null default 0,
  `idimage` int null default 0,
  `ordre` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_suggere` (
  `idproduit_suggere` int not null auto_increment primary key,
  `idprodsugg` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `produit_update` (
  `idproduit_update` int not null auto_increment primary key,
  `col1` int null default 0,
  `col2` int null default 0,
  `col3` varchar(255) null default '',
  `col4` varchar(255) null default '',
  `col5` varchar(255) null default '',
  `col6` varchar(255) null default '',
  `col7` tinyint(1) null default 0,
  `col8` decimal(18,4) null default 0,
  `col9` decimal(18,4) null default 0,
  `col10` decimal(18,4) null default 0,
  `col11` decimal(18,4) null default 0,
  `col12` tinyint(1) null default 0,
  `col13` tinyint(1) null default 0,
  `col14` tinyint(1) null default 0,
  `col15` tinyint(1) null default 0,
  `col16` float null default 0,
  `col17` float null default 0,
  `col18` varchar(255) null default '',
  `col19` varchar(255) null default '',
  `col20` decimal(18,4) null default 0,
  `col21` decimal(18,4) null default 0,
  `col22` int null default 0,
  `col23` int null default 0,
  `col24` varchar(255) null default '',
  `col25` int null default 0,
  `col26` varchar(255) null default '',
  `col27` varchar(255) null default '',
  `col28` varchar(255) null default '',
  `col29` varchar(255) null default '',
  `col30` varchar(255) null default '',
  `col31` smallint null default 0,
  `col32` varchar(255) null default '',
  `col33` decimal(18,4) null default 0,
  `col34` tinyint(1) null default 0,
  `col35` tinyint(1) null default 0,
  `col36` tinyint(1) null default 0,
  `col37` decimal(18,4) null default 0,
  `col38` smallint null default 0,
  `col39` decimal(18,4) null default 0,
  `col40` decimal(18,4) null default 0,
  `col41` tinyint(1) null default 0,
  `col42` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `profitabilite` (
  `idtransaction` int null default 0,
  `date` datetime null default null,
  `coutant_materiaux` decimal(18,4) null default 0,
  `vendant_materiaux` decimal(18,4) null default 0,
  `coutantins` decimal(18,4) null default 0,
  `vendantins` decimal(18,4) null default 0,
  `coutantmatsansprov` decimal(18,4) null default 0,
  `vendantmatsansprov` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur` (
  `id` int not null auto_increment primary key,
  `num` varchar(255) null default '',
  `nom` varchar(255) null default '',
  `idclient` int null default 0,
  `nbre_porte` int null default 0,
  `statut` smallint null default 0,
  `datecreation` datetime null default null,
  `idusager` int null default 0,
  `adresse` varchar(255) null default '',
  `ville` varchar(255) null default '',
  `code_postal` varchar(255) null default '',
  `idpays` int null default 0,
  `idprovince` int null default 0,
  `punch_in_zone` tinyint(1) null default 0,
  `retenue_contractuelle` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_assignation` (
  `col0` varchar(255) null default '',
  `idprojet` int null default 0,
  `idfourn_employe` int null default 0,
  `nom` varchar(255) null default '',
  `courriel` varchar(255) null default '',
  `fonction` varchar(255) null default '',
  `telephone` varchar(255) null default '',
  `poste` varchar(255) null default '',
  `charge_projet` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_batiment` (
  `col0` varchar(255) null default '',
  `idprojet` int null default 0,
  `nom` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_geolocalisation` (
  `idprojet` int null default 0,
  `idprojet_batiment` int null default 0,
  `latitude` varchar(255) null default '',
  `longitude` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_niveau` (
  `col0` varchar(255) null default '',
  `idprojet` int null default 0,
  `nom` varchar(255) null default '',
  `idprojet_batiment` int null default 0,
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_note` (
  `col0` varchar(255) null default '',
  `idprojet` int null default 0,
  `titre` varchar(255) null default '',
  `details` varchar(255) null default '',
  `idusager` int null default 0,
  `datenote` datetime null default null,
  `type_note` varchar(255) null default '',
  `noteprivee` varchar(255) null default '',
  `idusager_assignation` int null default 0,
  `statut` int null default 0,
  `idusager_complete` int null default 0,
  `date_complete` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_note_pj` (
  `col0` varchar(255) null default '',
  `idnote` int null default 0,
  `nom` varchar(255) null default '',
  `pj` varchar(255) null default '',
  `ext` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_note_usager` (
  `idnote` int null default 0,
  `idusager` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_tache` (
  `contributionprojet` varchar(255) null default '',
  `idprojet` int null default 0,
  `idtype_travail` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_unite` (
  `col0` varchar(255) null default '',
  `idprojet_niveau` int null default 0,
  `nom` varchar(255) null default '',
  `zone` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_unite_evolution` (
  `idprojet_unite` int null default 0,
  `idtypeins` int null default 0,
  `evolution` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_unite_observation` (
  `col0` varchar(255) null default '',
  `idprojet_unite` int null default 0,
  `note` varchar(255) null default '',
  `idusager` int null default 0,
  `datecreation` datetime null default null,
  `date_encours` datetime null default null,
  `date_approbation` datetime null default null,
  `date_complete` datetime null default null,
  `idassignationintervenant` int null default 0,
  `esttache` tinyint(1) null default 0,
  `statut` int null default 0,
  `evolution` varchar(255) null default '',
  `idtype_travail` int null default 0,
  `idtype_observation` int null default 0,
  `idusager_encours` int null default 0,
  `idusager_approbation` int null default 0,
  `idusager_complete` int null default 0,
  `notifier_charge_projet` varchar(255) null default '',
  `idprojet` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_unite_observation_commentaire` (
  `col0` varchar(255) null default '',
  `idobservation` int null default 0,
  `idusager` int null default 0,
  `date` datetime null default null,
  `note` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_unite_observation_notepj` (
  `col0` varchar(255) null default '',
  `idobservation` int null default 0,
  `idcommentaire` int null default 0,
  `nom` varchar(255) null default '',
  `pj` varchar(255) null default '',
  `ext` varchar(255) null default '',
  `approbation` varchar(255) null default '',
  `mimetype` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_unite_observation_participant` (
  `idobs` int null default 0,
  `idass` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_unite_observation_typetravail` (
  `idobs` int null default 0,
  `idtypetravail` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_contracteur_unite_observation_unite` (
  `idobs` int null default 0,
  `idunite` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_multiple` (
  `id` int not null auto_increment primary key,
  `num` varchar(255) null default '',
  `nom` varchar(255) null default '',
  `idmodele` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_multiple_client` (
  `idprojetmultiple` int null default 0,
  `idclient` int null default 0,
  `idtransaction` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_type_observation` (
  `col0` varchar(255) null default '',
  `descriptionfr` varchar(255) null default '',
  `descriptionan` varchar(255) null default '',
  `col3` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `projet_type_travail` (
  `actif` tinyint(1) null default 0,
  `descriptionan` varchar(255) null default '',
  `descriptionfr` varchar(255) null default '',
  `idprojet` int null default 0,
  `idtype_travail` int null default 0,
  `poinconnerhorszone` varchar(255) null default '',
  `tag` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `province_s` (
  `col0` int null default 0,
  `col1` int null default 0,
  `col2` varchar(255) null default '',
  `col3` varchar(255) null default '',
  `col4` varchar(255) null default '',
  `annule` varchar(255) null default '',
  `idpaiement` int null default 0,
  `idpays` int null default 0,
  `idprovince` int null default 0,
  `iso_code` tinyint(1) null default 0,
  `nom_an` varchar(255) null default '',
  `nom_fr` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `provinces` (
  `idprovinces` int not null auto_increment primary key,
  `col1` varchar(255) null default '',
  `col2` varchar(255) null default '',
  `col3` smallint null default 0,
  `iso` tinyint(1) null default 0,
  `nom` varchar(255) null default '',
  `pays` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `rabaisclient` (
  `id` int not null auto_increment primary key,
  `idrabais` int null default 0,
  `categorie` int null default 0,
  `pourcent` double null default 0,
  `prix` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `rabaisentete` (
  `id` int not null auto_increment primary key,
  `client` varchar(255) null default '',
  `modele` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `rappel` (
  `idrappel` int not null auto_increment primary key,
  `idusager` int null default 0,
  `commentaire` varchar(255) null default '',
  `date_rappel` datetime null default null,
  `type` smallint null default 0,
  `iddtlcomm` int null default 0,
  `traite` smallint null default 0,
  `idtransaction` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `rapport_colonne_usager` (
  `col0` varchar(255) null default '',
  `liste_facture_client_type` smallint null default 0,
  `liste_facture_client_reference` smallint null default 0,
  `liste_facture_client_client` smallint null default 0,
  `liste_facture_client_vendeur` smallint null default 0,
  `liste_facture_client_commande_client` smallint null default 0,
  `liste_inv_numero_produit` smallint null default 0,
  `liste_inv_numero_stock` smallint null default 0,
  `liste_inv_description_fr` smallint null default 0,
  `liste_inv_description_an` smallint null default 0,
  `liste_inv_marque_privee_fr` smallint null default 0,
  `liste_inv_marque_privee_an` smallint null default 0,
  `liste_inv_code_um` smallint null default 0,
  `liste_inv_um` smallint null default 0,
  `liste_inv_code_categorie` smallint null default 0,
  `liste_inv_categorie` smallint null default 0,
  `liste_inv_numero_fournisseur` smallint null default 0,
  `liste_inv_fournisseur` smallint null default 0,
  `liste_inv_url` smallint null default 0,
  `liste_inv_cup` smallint null default 0,
  `liste_inv_couleur` smallint null default 0,
  `liste_inv_collection` smallint null default 0,
  `liste_inv_style` smallint null default 0,
  `liste_inv_longueur` smallint null default 0,
  `liste_inv_largeur` smallint null default 0,
  `liste_inv_emballage` smallint null default 0,
  `liste_inv_nbre_unite_par_emballage` smallint null default 0,
  `liste_inv_total_par_emballage` smallint null default 0,
  `liste_inv_nbre_boite_par_palette` smallint null default 0,
  `liste_inv_controle_quantite_vendue` smallint null default 0,
  `liste_inv_se_vend_en_un_lot` smallint null default 0,
  `liste_inv_prix_geler` smallint null default 0,
  `liste_inv_lot_teinture` smallint null default 0,
  `liste_inv_etiquette` smallint null default 0,
  `liste_inv_derniere_commande` smallint null default 0,
  `liste_inv_derniere_reception` smallint null default 0,
  `liste_inv_prise_inventaire` smallint null default 0,
  `liste_inv_se_vend_en_ligne` smallint null default 0,
  `liste_inv_actif` smallint null default 0,
  `liste_inv_cout_unitaire` smallint null default 0,
  `liste_inv_cout_total` smallint null default 0,
  `liste_inv_cout_moyen` smallint null default 0,
  `liste_inv_cout_moyen_total` smallint null default 0,
  `liste_inv_provision_transport_unitaire` smallint null default 0,
  `liste_inv_surcharge_achat` smallint null default 0,
  `liste_inv_prix_unitaire` smallint null default 0,
  `liste_inv_prix_unitaire_liquidation` smallint null default 0,
  `liste_inv_prix_total` smallint null default 0,
  `liste_inv_profit_potentiel` smallint null default 0,
  `liste_inv_prix1` smallint null default 0,
  `liste_inv_prix2` smallint null default 0,
  `liste_inv_prix3` smallint null default 0,
  `liste_inv_cout_promotion` smallint null default 0,
  `liste_inv_prix_promotion` smallint null default 0,
  `liste_inv_debut_promotion` smallint null default 0,
  `liste_inv_fin_promotion` smallint null default 0,
  `liste_inv_fin_promotion_coutant` smallint null default 0,
  `liste_inv_localisation` smallint null default 0,
  `liste_inv_qte_en_main` smallint null default 0,
  `liste_inv_qte_en_reserve` smallint null default 0,
  `liste_inv_qte_en_commande` smallint null default 0,
  `liste_inv_qte_disponible` smallint null default 0,
  `liste_inv_qte_non_expedie` smallint null default 0,
  `idusager` int null default 0,
  `liste_inv_cout_plus_provision` decimal(18,4) null default 0,
  `liste_inv_cout_plus_provision_total` decimal(18,4) null default 0,
  `liste_inv_discontinue` varchar(255) null default '',
  `liste_inv_emplacement_plancher` varchar(255) null default '',
  `liste_inv_epaisseur` decimal(18,4) null default 0,
  `liste_inv_fabricant` varchar(255) null default '',
  `liste_inv_importateur` varchar(255) null default '',
  `liste_inv_numero_produit_fournisseur` varchar(255) null default '',
  `liste_inv_pays_origine` varchar(255) null default '',
  `liste_inv_poid_um` varchar(255) null default '',
  `liste_inv_poids` decimal(18,4) null default 0,
  `liste_inv_produit_solvaria` varchar(255) null default '',
  `liste_inv_qte_vendue` decimal(18,4) null default 0,
  `liste_inv_retire` varchar(255) null default '',
  `liste_inv_type_vente` varchar(255) null default '',
  `profitabilite_cout_budget_soumission` decimal(18,4) null default 0,
  `profitabilite_cout_total` decimal(18,4) null default 0,
  `profitabilite_cout_unitaire` decimal(18,4) null default 0,
  `profitabilite_description` varchar(255) null default '',
  `profitabilite_escompte` decimal(18,4) null default 0,
  `profitabilite_installation_octroye` varchar(255) null default '',
  `profitabilite_installation_octroye_engage` varchar(255) null default '',
  `profitabilite_installation_octroye_paye` varchar(255) null default '',
  `profitabilite_ligne` varchar(255) null default '',
  `profitabilite_majoration_modifie` varchar(255) null default '',
  `profitabilite_majoration_originale` varchar(255) null default '',
  `profitabilite_prix_total_actuel` decimal(18,4) null default 0,
  `profitabilite_prix_total_modifie` decimal(18,4) null default 0,
  `profitabilite_prix_vente` decimal(18,4) null default 0,
  `profitabilite_prix_vente_modifie` decimal(18,4) null default 0,
  `profitabilite_profit` varchar(255) null default '',
  `profitabilite_profit_brute` varchar(255) null default '',
  `profitabilite_provision` varchar(255) null default '',
  `profitabilite_quantite` decimal(18,4) null default 0,
  `profitabilite_variation_cout_budget` decimal(18,4) null default 0,
  `recherche_inv_categorie` varchar(255) null default '',
  `recherche_inv_collection` varchar(255) null default '',
  `recherche_inv_couleur` varchar(255) null default '',
  `recherche_inv_dimension` varchar(255) null default '',
  `recherche_inv_emplacement` varchar(255) null default '',
  `recherche_inv_prix` decimal(18,4) null default 0,
  `recherche_inv_style` varchar(255) null default '',
  `recherche_inv_um` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `reception` (
  `idreception` int not null auto_increment primary key,
  `numero` varchar(255) null default '',
  `idligne` int null default 0,
  `date` datetime null default null,
  `idstock` int null default 0,
  `cout` double null default 0,
  `lotteinture` varchar(255) null default '',
  `fraistransport` double null default 0,
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `reception_loc` (
  `idreception_loc` int not null auto_increment primary key,
  `idreception` int null default 0,
  `idlocalisation` int null default 0,
  `quantite` decimal(18,4) null default 0,
  `transfere` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `recevable` (
  `idrecevable` int not null auto_increment primary key,
  `num` int null default 0,
  `description` varchar(255) null default '',
  `idcompte_a_recevoir` int null default 0,
  `idcompte_esc_paiement` int null default 0,
  `idcompte_charge_interet` int null default 0,
  `idcompte_depot` int null default 0,
  `idcompte_arrondissement` int null default 0,
  `iddevise` int null default 0,
  `actif` smallint null default 0,
  `idcompte_depot_echantillon` int null default 0,
  `idgroupe_taxe_defaut` int null default 0,
  `idterme_paiement_defaut` int null default 0,
  `idcompte_retenue_contractuelle` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `recevable_exemption` (
  `idtaxe` int null default 0,
  `idrec` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `recevable_mode_paiement` (
  `idrec` int null default 0,
  `idmd` int null default 0,
  `idcompte_gl` int null default 0,
  `col3` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `redirection` (
  `iduser` int null default 0,
  `idusager_redirection` int null default 0,
  `du` datetime null default null,
  `au` datetime null default null,
  `statut` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `referencement_unite_mesure` (
  `col0` varchar(255) null default '',
  `unite_tpl` varchar(255) null default '',
  `unite_tpl_normalisee` varchar(255) null default '',
  `id_um_rensatix` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `rendezvous` (
  `id` int not null auto_increment primary key,
  `idappelservice` int null default 0,
  `idoccurence` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `reparation` (
  `id` int not null auto_increment primary key,
  `appeldeservice` int null default 0,
  `datecreation` datetime null default null,
  `datereparation` datetime null default null,
  `fournisseurservice` int null default 0,
  `quantite` double null default 0,
  `materiaux` varchar(255) null default '',
  `produit` int null default 0,
  `detail` varchar(255) null default '',
  `stock` int null default 0,
  `deduit` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `reparations` (
  `idreparations` int not null auto_increment primary key,
  `idappelservice` int null default 0,
  `idfournisseurservice` int null default 0,
  `idassignation` int null default 0,
  `details` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `reparations_details` (
  `idreparations_details` int not null auto_increment primary key,
  `idrep` int null default 0,
  `idstock` int null default 0,
  `quantite` decimal(18,4) null default 0,
  `deduit` varchar(255) null default '',
  `idsuccursale` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `requisition_fournisseur` (
  `idrequisition_fournisseur` int not null auto_increment primary key,
  `num` int null default 0,
  `idtransaction` int null default 0,
  `dateouv` datetime null default null,
  `date_fermeture` datetime null default null,
  `date_encours` datetime null default null,
  `date_entransit` datetime null default null,
  `statut` smallint null default 0,
  `mode_retour` smallint null default 0,
  `transporteur` varchar(255) null default '',
  `expedie1` varchar(255) null default '',
  `expedie2` varchar(255) null default '',
  `expedie3` varchar(255) null default '',
  `expedie4` varchar(255) null default '',
  `description` varchar(255) null default '',
  `idusager` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `requisition_fournisseur_detail` (
  `col0` int null default 0,
  `idreqfourn` int null default 0,
  `idligne_transaction` int null default 0,
  `quantite` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
-- requisitions: positional inserts give 28 values; reads go to index 29; table follows the reads (30 columns)
create table if not exists `requisitions` (
  `idrequisitions` int not null auto_increment primary key,
  `num` int null default 0,
  `idfournisseur` int null default 0,
  `idtransaction` int null default 0,
  `idappel_service` int null default 0,
  `idcommande` int null default 0,
  `idvendeur` int null default 0,
  `date_ouverture` datetime null default null,
  `date_fermeture` datetime null default null,
  `statut` smallint null default 0,
  `no_credit` varchar(255) null default '',
  `mode_retour` smallint null default 0,
  `no_retour` varchar(255) null default '',
  `frais_retour` decimal(18,4) null default 0,
  `frais_transport` decimal(18,4) null default 0,
  `taux_taxe1` decimal(18,4) null default 0,
  `taux_taxe2` decimal(18,4) null default 0,
  `taxe1_exempter` smallint null default 0,
  `taxe2_exempter` smallint null default 0,
  `expedie1` varchar(255) null default '',
  `expedie2` varchar(255) null default '',
  `expedie3` varchar(255) null default '',
  `expedie4` varchar(255) null default '',
  `description` varchar(255) null default '',
  `transport_paye` decimal(18,4) null default 0,
  `transporteur` varchar(255) null default '',
  `date_encours` datetime null default null,
  `date_entransit` datetime null default null,
  `theinvoicesumisnullwhenthesupplierhasnoi` varchar(255) null default '',
  `soustotal` double null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `requisitions_detail` (
  `idrequisitions_detail` int not null auto_increment primary key,
  `idreq` int null default 0,
  `idstock` int null default 0,
  `cout` decimal(18,4) null default 0,
  `deduit` smallint null default 0,
  `quantite` decimal(18,4) null default 0,
  `succursale` int null default 0,
  `description` varchar(255) null default '',
  `idunite_mesure` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `requisitions_detail_deduit` (
  `iddtl` int null default 0,
  `idloc` int null default 0,
  `qte` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `reservation_automatique` (
  `iddtl` int null default 0,
  `date` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `retour` (
  `idlignetransaction_livre` int null default 0,
  `idlignetransaction_retourne` int null default 0,
  `qte` float null default 0,
  `prix` decimal(18,4) null default 0,
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `routage` (
  `idroutage` int not null auto_increment primary key,
  `idfournisseur_service` int null default 0,
  `idvehicule` int null default 0,
  `date` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `routage_detail` (
  `idroutage_detail` int not null auto_increment primary key,
  `idroutage` int null default 0,
  `idliv` int null default 0,
  `ordre` smallint null default 0,
  `adresse` varchar(255) null default '',
  `temps_reserve` smallint null default 0,
  `heure` varchar(255) null default '',
  `commentaire` varchar(255) null default '',
  `idclient` int null default 0,
  `idocc` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `shift` (
  `approuver` varchar(255) null default '',
  `deja_payer` varchar(255) null default '',
  `deja_transferer` varchar(255) null default '',
  `depunched_by_system` varchar(255) null default '',
  `heure_arrivee` varchar(255) null default '',
  `heure_arrivee_original` varchar(255) null default '',
  `heure_demi` varchar(255) null default '',
  `heure_depart` varchar(255) null default '',
  `heure_depart_original` varchar(255) null default '',
  `heure_double` varchar(255) null default '',
  `heure_regulier` varchar(255) null default '',
  `hors_zone` varchar(255) null default '',
  `id_appelservice` int null default 0,
  `id_projet` int null default 0,
  `id_shift` int null default 0,
  `id_usager` int null default 0,
  `idprojet_batiment` int null default 0,
  `idtransaction` int null default 0,
  `latitude_arrivee` varchar(255) null default '',
  `latitude_depart` varchar(255) null default '',
  `longitude_arrivee` varchar(255) null default '',
  `longitude_depart` varchar(255) null default '',
  `note` varchar(255) null default '',
  `shift_offline` varchar(255) null default '',
  `type` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `shift_log` (
  `date_operation` datetime null default null,
  `id_log` int null default 0,
  `id_shift` int null default 0,
  `id_usager` int null default 0,
  `idpause` int null default 0,
  `motif` varchar(255) null default '',
  `operation` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `shift_pause` (
  `end_time` varchar(255) null default '',
  `id_shift` int null default 0,
  `idpause` int null default 0,
  `s` varchar(255) null default '',
  `start_time` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `signature_cueillette` (
  `col0` int null default 0,
  `col1` varchar(255) null default '',
  `base30` varchar(255) null default '',
  `idtransaction` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `signature_livraison` (
  `idlivraison` int null default 0,
  `signature` varchar(255) null default '',
  `date` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `signature_requisition` (
  `base30` varchar(255) null default '',
  `idrequisition` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `signature_transaction` (
  `idsignature_transaction` int not null auto_increment primary key,
  `idtransaction` int null default 0,
  `signature` varchar(255) null default '',
  `date` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `solvaria` (
  `idsolvaria` int not null auto_increment primary key,
  `date` datetime null default null,
  `numero_fichier` varchar(255) null default '',
  `fichier` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `solvaria_erreur` (
  `idsolvaria_erreur` int not null auto_increment primary key,
  `idfl` int null default 0,
  `prod` varchar(255) null default '',
  `descripfrprod` varchar(255) null default '',
  `descripanprod` varchar(255) null default '',
  `cat` varchar(255) null default '',
  `um` varchar(255) null default '',
  `fourn` varchar(255) null default '',
  `type` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `solvaria_fichier` (
  `id` int not null auto_increment primary key,
  `file` varchar(255) null default '',
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `solvaria_referencement` (
  `idsolvaria_referencement` int not null auto_increment primary key,
  `xml` varchar(255) null default '',
  `identite_rensatix` int null default 0,
  `typeerreur` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `stock` (
  `id` int not null auto_increment primary key,
  `idprod` int null default 0,
  `numero` int null default 0,
  `datedebut` datetime null default null,
  `datereception` datetime null default null,
  `lotteinture` varchar(255) null default '',
  `etiquette` varchar(255) null default '',
  `prixdetail` double null default 0,
  `quantitedebut` decimal(18,4) null default 0,
  `boncommande` varchar(255) null default '',
  `fournisseur` varchar(255) null default '',
  `prixtransport` double null default 0,
  `coutachat` double null default 0,
  `idsuccursale` int null default 0,
  `dernier_cout` double null default 0,
  `nbre_unite` decimal(18,4) null default 0,
  `contenant_total` decimal(18,4) null default 0,
  `en_ligne` smallint null default 0,
  `geler_prix` smallint null default 0,
  `vend_en_lot` smallint null default 0,
  `prix_liquidation` decimal(18,4) null default 0,
  `boite_par_palette` decimal(18,4) null default 0,
  `date_expiration` datetime null default null,
  `est_promotion` tinyint(1) null default 0,
  `url_handle` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `stock_en_ligne` (
  `id` int not null auto_increment primary key,
  `show_on_home_page` smallint null default 0,
  `show_quantity` smallint null default 0,
  `allow_backorder` smallint null default 0,
  `iddelai_livraison_avec_qte_enmain` int null default 0,
  `iddelai_livraison_sans_qte_enmain` int null default 0,
  `shopify_id` bigint null default 0,
  `shopifyid2` bigint null default 0,
  `columns1to3and10arereadasint16andmustnev` bigint null default 0,
  `col9` varchar(255) null default '',
  `retarder_synchro` smallint null default 0,
  `date_en_vigueur_en_ligne` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `stock_note` (
  `idstock_note` int not null auto_increment primary key,
  `idstock` int null default 0,
  `titre` varchar(255) null default '',
  `corps` varchar(255) null default '',
  `date` datetime null default null,
  `col5` datetime null default null,
  `idusager` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `stock_pj` (
  `idstock_pj` int not null auto_increment primary key,
  `idstock` int null default 0,
  `nom` varchar(255) null default '',
  `pj` varchar(255) null default '',
  `ext` varchar(255) null default '',
  `date` datetime null default null,
  `idusager` int null default 0,
  `url` varchar(255) null default '',
  `langue` smallint null default 0,
  `typedoc` varchar(255) null default '',
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `stock_tally` (
  `col0` int null default 0,
  `idstock` int null default 0,
  `description` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `succursale` (
  `numero` int null default 0,
  `nom` varchar(255) null default '',
  `adresse` varchar(255) null default '',
  `telephone` varchar(255) null default '',
  `statut` varchar(255) null default '',
  `impceuillette` varchar(255) null default '',
  `implivraison` varchar(255) null default '',
  `folio` varchar(255) null default '',
  `numidcaisse` varchar(255) null default '',
  `nommembre` varchar(255) null default '',
  `nomcaissemembre` varchar(255) null default '',
  `logoprincipal` varchar(255) null default '',
  `logosecondaire` varchar(255) null default '',
  `imprimanteetiquettedefaut` varchar(255) null default '',
  `modeledefaut` int null default 0,
  `site_web` varchar(255) null default '',
  `imprimante_recu` varchar(255) null default '',
  `col17` smallint null default 0,
  `col18` smallint null default 0,
  `col19` smallint null default 0,
  `col20` smallint null default 0,
  `ville` varchar(255) null default '',
  `idpays` int null default 0,
  `idprovince` int null default 0,
  `code_postal` varchar(255) null default '',
  `langue` smallint null default 0,
  `e_cueillette_na` smallint null default 0,
  `logo_compagnie` varchar(255) null default '',
  `idshopifylocation` bigint null default 0,
  `col29` varchar(255) null default '',
  `est_entrepot` tinyint(1) null default 0,
  `col31` varchar(255) null default '',
  `col32` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `succursale_entrepot_desservi` (
  `idsuccursale_entrepot_desservi` int not null auto_increment primary key,
  `idsuccentrepotdesservi` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `succursale_imprimante_defaut` (
  `idsucc` int null default 0,
  `idusager` int null default 0,
  `imprimante_cueillette` varchar(255) null default '',
  `imprimante_livraison` varchar(255) null default '',
  `imprimante_recu` varchar(255) null default '',
  `imprimante_etiquette` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `succursale_inventaire_masque` (
  `idsucc` int null default 0,
  `idcat` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `succursale_parametre` (
  `idsucc` int null default 0,
  `succursale_livraison_defaut` smallint null default 0,
  `succursale_installation_defaut` smallint null default 0,
  `succursale_cueillette_defaut` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `succursale_produit` (
  `idsucc` int null default 0,
  `idproduit` int null default 0,
  `minimum` double null default 0,
  `maximum` double null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `succursale_responsable` (
  `idsucc` int null default 0,
  `iduser` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `succursale_telephone` (
  `id` int not null auto_increment primary key,
  `idsucc` int null default 0,
  `num` varchar(255) null default '',
  `poste` varchar(255) null default '',
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `suivi_horaire` (
  `idsuivi_horaire` int not null auto_increment primary key,
  `date` datetime null default null,
  `idusager` int null default 0,
  `idtransaction` int null default 0,
  `idclient` int null default 0,
  `idvendeur` int null default 0,
  `idfs` int null default 0,
  `idstatut` int null default 0,
  `dateocc` datetime null default null,
  `type` int null default 0,
  `idsucc` int null default 0,
  `action` varchar(255) null default '',
  `prov` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `suivi_transaction` (
  `idsuivi` int not null auto_increment primary key,
  `date` datetime null default null,
  `idtransaction` int null default 0,
  `idusager` int null default 0,
  `idclient` int null default 0,
  `idvendeur` int null default 0,
  `fact` varchar(255) null default '',
  `paiement` varchar(255) null default '',
  `type_transaction` varchar(255) null default '',
  `action` varchar(255) null default '',
  `sous_total` decimal(18,4) null default 0,
  `total_paye` decimal(18,4) null default 0,
  `idsucc` int null default 0,
  `reference` varchar(255) null default '',
  `commentaire` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `suivi_transaction_detail` (
  `col0` varchar(255) null default '',
  `date` datetime null default null,
  `ligne` varchar(255) null default '',
  `idstock` int null default 0,
  `description` varchar(255) null default '',
  `qte_comm` decimal(18,4) null default 0,
  `qte_exp` decimal(18,4) null default 0,
  `qte_res` decimal(18,4) null default 0,
  `idum` int null default 0,
  `cout` decimal(18,4) null default 0,
  `prix` decimal(18,4) null default 0,
  `esc` varchar(255) null default '',
  `valeur` varchar(255) null default '',
  `action` varchar(255) null default '',
  `idusager` int null default 0,
  `comment` varchar(255) null default '',
  `idligne` int null default 0,
  `idsucc` int null default 0,
  `idproduit` int null default 0,
  `idtransaction` int null default 0,
  `statut` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `taux_horaire` (
  `idtaux_horaire` int not null auto_increment primary key,
  `description` varchar(255) null default '',
  `taux_horaire` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `taxe` (
  `idtaxe` int not null auto_increment primary key,
  `num` varchar(255) null default '',
  `description` varchar(255) null default '',
  `abreviation` varchar(255) null default '',
  `tax_rate` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `taxe_s` (
  `col0` int null default 0,
  `numero` varchar(255) null default '',
  `description` varchar(255) null default '',
  `abbreviation` varchar(255) null default '',
  `numero_taxe_entreprise` varchar(255) null default '',
  `taux` decimal(18,4) null default 0,
  `idcompte_percue` int null default 0,
  `idcompte_paye` int null default 0,
  `iddevise` int null default 0,
  `col9` smallint null default 0,
  `col10` smallint null default 0,
  `numero_dossier` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `taxe_s_groupe` (
  `col0` int null default 0,
  `numero` varchar(255) null default '',
  `description` varchar(255) null default '',
  `abreviation` varchar(255) null default '',
  `actif` smallint null default 0,
  `idpays` int null default 0,
  `idprovince` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `taxe_s_groupe_detail` (
  `idgr` int null default 0,
  `idtaxe` int null default 0,
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `taxefacture` (
  `id` int not null auto_increment primary key,
  `nofacture` varchar(255) null default '',
  `col2` varchar(255) null default '',
  `col3` varchar(255) null default '',
  `note` varchar(255) null default '',
  `type` smallint null default 0,
  `date` datetime null default null,
  `renverser` smallint null default 0,
  `retenue` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_cout_evolutif_et_prix_projet` (
  `idtec_cout_evolutif_et_prix_projet` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_cout_evolutif_et_prix_projet_installation` (
  `idtec_cout_evolutif_et_prix_projet_installation` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_cout_evolutif_et_prix_projet_materiel` (
  `idtec_cout_evolutif_et_prix_projet_materiel` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_cout_reel_engager_achat_marchandise` (
  `idtec_cout_reel_engager_achat_marchandise` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_cout_reel_engager_autres` (
  `idtec_cout_reel_engager_autres` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_cout_reel_engager_depenses` (
  `coutreelengager` decimal(18,4) null default 0,
  `idecriture` int null default 0,
  `idtransactions` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_cout_reel_engager_heures_payer` (
  `idtec_cout_reel_engager_heures_payer` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_cout_reel_engager_installation` (
  `idfacture` int null default 0,
  `idinstallation_detaille` int null default 0,
  `idtransaction_detail` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_cout_reel_engager_inventaire` (
  `idtec_cout_reel_engager_inventaire` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_prix_facturer_au_client` (
  `idtec_prix_facturer_au_client` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_prix_facturer_au_client_installation` (
  `idtec_prix_facturer_au_client_installation` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `tec_prix_facturer_au_client_materiel` (
  `idtec_prix_facturer_au_client_materiel` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `telephone` (
  `idtelephone` int not null auto_increment primary key,
  `type_telephone` varchar(255) null default '',
  `numero` varchar(255) null default '',
  `poste` varchar(255) null default '',
  `type` int null default 0,
  `identite` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `template_impression_devexpress` (
  `col0` int null default 0,
  `nom` varchar(255) null default '',
  `path` varchar(255) null default '',
  `type` smallint null default 0,
  `affichage` smallint null default 0,
  `langue` smallint null default 0,
  `fichier_bin` varchar(255) null default '',
  `idusager` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `terme_paiement` (
  `idterme_paiement` int not null auto_increment primary key,
  `numero` varchar(255) null default '',
  `abreviation` varchar(255) null default '',
  `description` varchar(255) null default '',
  `type_terme` smallint null default 0,
  `paiement_du` int null default 0,
  `escompte` decimal(18,4) null default 0,
  `escompte_permis` int null default 0,
  `type_periodicite` smallint null default 0,
  `nbre_paiement` int null default 0,
  `intervalle_paiement` int null default 0,
  `nbre_mois_suivant` int null default 0,
  `nbre_mois_suivant_esc` int null default 0,
  `verification_pmt_en_retard` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `terminal_paiement` (
  `col0` int null default 0,
  `nom` varchar(255) null default '',
  `type` smallint null default 0,
  `idsuccursale` int null default 0,
  `terminalid` varchar(255) null default '',
  `authkey` varchar(255) null default '',
  `merchant_id` varchar(255) null default '',
  `registerid` varchar(255) null default '',
  `actif` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `textesimprimes` (
  `id` int not null auto_increment primary key,
  `type` varchar(255) null default '',
  `texte` varchar(255) null default '',
  `utiliserpourfacture` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
-- transaction: positional inserts give 28/31 values; reads go to index 30; table follows the reads (31 columns)
create table if not exists `transaction` (
  `id` int not null auto_increment primary key,
  `idsuccursale` int null default 0,
  `idusagervendeur` int null default 0,
  `idusagervendermodifier` int null default 0,
  `idtypebatiment` int null default 0,
  `reference` int null default 0,
  `typetransaction` int null default 0,
  `noclient` varchar(255) null default '',
  `nomclient` varchar(255) null default '',
  `commandeclient` varchar(255) null default '',
  `datetransaction` datetime null default null,
  `exemptiontps` int null default 0,
  `exemptiontvp` int null default 0,
  `expediea1` varchar(255) null default '',
  `expediea2` varchar(255) null default '',
  `expediea3` varchar(255) null default '',
  `expediea4` varchar(255) null default '',
  `datetransfert` datetime null default null,
  `daterequise` datetime null default null,
  `totaltransaction` decimal(18,4) null default 0,
  `tvp` decimal(18,4) null default 0,
  `tps` decimal(18,4) null default 0,
  `tauxtvp` decimal(18,4) null default 0,
  `tauxtps` decimal(18,4) null default 0,
  `expediepar` varchar(255) null default '',
  `libelletaxe1` varchar(255) null default '',
  `libelletaxe2` varchar(255) null default '',
  `retenue` decimal(18,4) null default 0,
  `idprojet` int null default 0,
  `typeprojet` smallint null default 0,
  `bcueilletteimprime` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transaction_extra` (
  `idtransaction_extra` int not null auto_increment primary key,
  `idtransacextra` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions` (
  `idtransactions` int not null auto_increment primary key,
  `ref` int null default 0,
  `idsucc` int null default 0,
  `idusager_vendeur` int null default 0,
  `idtype_vente` int null default 0,
  `idclient` int null default 0,
  `type_transaction` smallint null default 0,
  `date_transaction` datetime null default null,
  `date_requise` datetime null default null,
  `facture` varchar(255) null default '',
  `expedie_a1` varchar(255) null default '',
  `expedie_a2` varchar(255) null default '',
  `expedie_a3` varchar(255) null default '',
  `expedie_a4` varchar(255) null default '',
  `expedie_par` varchar(255) null default '',
  `commande_client` varchar(255) null default '',
  `cueillette_imprime` smallint null default 0,
  `transport_gere` smallint null default 0,
  `profit_sur_transport` smallint null default 0,
  `idprojet_contracteur` int null default 0,
  `nbre_porte` int null default 0,
  `idcommande_en_ligne` bigint null default 0,
  `idrecevable` int null default 0,
  `idterme_paiement` int null default 0,
  `idtaxe_groupe` int null default 0,
  `iddivision` int null default 0,
  `avisera` smallint null default 0,
  `numero_autorisation_telnotor` varchar(255) null default '',
  `boutiquecommandeenligne` smallint null default 0,
  `commande_confirme` tinyint(1) null default 0,
  `idusager_notif_redirection` int null default 0,
  `idreference_client` int null default 0,
  `idbanniere` varchar(255) null default '',
  `identite_importe` int null default 0,
  `poinconner_dans_zonegps` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_commande` (
  `idtransactions_commande` int not null auto_increment primary key,
  `date` datetime null default null,
  `date_requise` datetime null default null,
  `commentaire` varchar(255) null default '',
  `idtransaction` int null default 0,
  `modif` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_commande_client` (
  `idtransaction` int null default 0,
  `idcommandeclient` int null default 0,
  `numcommclient` varchar(255) null default '',
  `compagnie` varchar(255) null default '',
  `courriel` varchar(255) null default '',
  `idusagerclient` int null default 0,
  `nomusagerclient` varchar(255) null default '',
  `datecreation` datetime null default null,
  `idusager_modification` int null default 0,
  `nom_usager_modification` varchar(255) null default '',
  `courriel_usager_modification` varchar(255) null default '',
  `date_usager_modification` datetime null default null,
  `idusagerapprobation` int null default 0,
  `date_approbation` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_commande_detail` (
  `iddemande` int null default 0,
  `idlignetransaction` int null default 0,
  `quantite` decimal(18,4) null default 0,
  `ins` varchar(255) null default '',
  `col4` smallint null default 0,
  `statut` smallint null default 0,
  `idprod` int null default 0,
  `descrip` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_conception_soumission` (
  `col0` int null default 0,
  `idtransaction` int null default 0,
  `idgroupe` int null default 0,
  `description` varchar(255) null default '',
  `quantite` decimal(18,4) null default 0,
  `idunite` int null default 0,
  `nbr_logement` int null default 0,
  `type_ligne` smallint null default 0,
  `idgroupe_derive` int null default 0,
  `idproduit` int null default 0,
  `nom_groupe` varchar(255) null default '',
  `id_ligne_transaction` int null default 0,
  `typecat` smallint null default 0,
  `id_sous_groupe` varchar(255) null default '',
  `id_ligne_installation` varchar(255) null default '',
  `modifie` tinyint(1) null default 0,
  `cout` decimal(18,4) null default 0,
  `prix` decimal(18,4) null default 0,
  `note` varchar(255) null default '',
  `generer_dans_soumission` tinyint(1) null default 0,
  `ordre_ligne` int null default 0,
  `unique` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_conception_soumission_livraison` (
  `col0` varchar(255) null default '',
  `idprojet` int null default 0,
  `idlivraison` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_controle_approuve` (
  `idtransactions_controle_approuve` int not null auto_increment primary key,
  `idtransactions_controle_detail` int null default 0,
  `idfournisseur_service` int null default 0,
  `date` datetime null default null,
  `quantite` decimal(18,4) null default 0,
  `idunite_mesure` int null default 0,
  `heures` varchar(255) null default '',
  `prix` decimal(18,4) null default 0,
  `commentaire` varchar(255) null default '',
  `col9` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_controle_detail` (
  `idtransactions_controle_detail` int not null auto_increment primary key,
  `idlignetransaction` int null default 0,
  `ordre` int null default 0,
  `description` varchar(255) null default '',
  `quantite` decimal(18,4) null default 0,
  `idunite_mesure` int null default 0,
  `cout` decimal(18,4) null default 0,
  `idproduit` int null default 0,
  `prix` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_controle_ins` (
  `idlignetransaction` int null default 0,
  `majoration` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_cueillette` (
  `idlignetransaction` int null default 0,
  `idloc` int null default 0,
  `quantite` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_demande_facturation` (
  `col0` varchar(255) null default '',
  `idgroupetransac` int null default 0,
  `idlignetransac` int null default 0,
  `idlignetransacensemble` int null default 0,
  `pourcentage_facturation` decimal(18,4) null default 0,
  `traite` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_demande_installation` (
  `id` int not null auto_increment primary key,
  `numero` varchar(255) null default '',
  `idtransaction` int null default 0,
  `datedebut` datetime null default null,
  `datefin` datetime null default null,
  `commentaire` varchar(255) null default '',
  `demande_modifie` smallint null default 0,
  `statut` smallint null default 0,
  `idusager` int null default 0,
  `date_creation` datetime null default null,
  `idhoraire` int null default 0,
  `idfournisseur` int null default 0,
  `commentaire_fournisseur` varchar(255) null default '',
  `date_envoye` datetime null default null,
  `date_accepte_refus` datetime null default null,
  `idcommande_poseur` int null default 0,
  `traite` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_demande_installation_detail` (
  `col0` int null default 0,
  `iddemandeins` int null default 0,
  `description` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_demande_installation_pj` (
  `iddemandeins` int null default 0,
  `idpj` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_depense` (
  `idtransactions_depense` int not null auto_increment primary key,
  `idlignetransaction` int null default 0,
  `idusager` int null default 0,
  `timestamp` datetime null default null,
  `idfacture_fournisseur` int null default 0,
  `idecriture_comptable` int null default 0,
  `estpaye` tinyint(1) null default 0,
  `nomcartepaiement` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_depense_historique` (
  `idtransactions_depense_historique` int not null auto_increment primary key,
  `iddepense` int null default 0,
  `idligneprovenance` int null default 0,
  `quantite` decimal(18,4) null default 0,
  `cout` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_detail` (
  `idtransactions_detail` int not null auto_increment primary key,
  `idlignetransaction` int null default 0,
  `idfacture` int null default 0,
  `idproduit` int null default 0,
  `idstock` int null default 0,
  `idfournisseur` int null default 0,
  `idunite_mesure` int null default 0,
  `idgroupe` int null default 0,
  `ligne` int null default 0,
  `qte_vendue` decimal(18,4) null default 0,
  `qte_expedie` decimal(18,4) null default 0,
  `cout` decimal(18,4) null default 0,
  `prix` decimal(18,4) null default 0,
  `escompte` decimal(18,4) null default 0,
  `description` varchar(255) null default '',
  `piece` varchar(255) null default '',
  `note` varchar(255) null default '',
  `provision_transport` decimal(18,4) null default 0,
  `commentaire_profitabilite` varchar(255) null default '',
  `budget` smallint null default 0,
  `iddelatransactionensemble` decimal(18,4) null default 0,
  `idtransactions_ensemble` int null default 0,
  `prix_regulier` decimal(18,4) null default 0,
  `statut_commande` smallint null default 0,
  `date_expedition` datetime null default null,
  `shopify_id` varchar(255) null default '',
  `est_une_depense` smallint null default 0,
  `depense` smallint null default 0,
  `surcharge_achat` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_detail_commande_client` (
  `idlignetransaction` int null default 0,
  `iddetail_commande` int null default 0,
  `qte_commande` decimal(18,4) null default 0,
  `avisera` tinyint(1) null default 0,
  `date_requise` datetime null default null,
  `demande_ajustement` tinyint(1) null default 0,
  `idusager` int null default 0,
  `nomusager` varchar(255) null default '',
  `courriel` varchar(255) null default '',
  `mode_livraison` varchar(255) null default '',
  `date_demande_ajustement` datetime null default null,
  `demande_annulation` tinyint(1) null default 0,
  `commentaire_detaillant` varchar(255) null default '',
  `ajustement_approuve` tinyint(1) null default 0,
  `annulation_approuve` tinyint(1) null default 0,
  `idusager_approuve` int null default 0,
  `date_approuve` datetime null default null,
  `idtransaction` int null default 0,
  `unite_mesure` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_detail_fournisseur` (
  `idlignetransaction` int null default 0,
  `idproduit` int null default 0,
  `codeproduit` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_detail_ignorer_reserve` (
  `idlignetransaction` int null default 0,
  `idsuccursale` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_detail_pj` (
  `idtransactions_detail_pj` int not null auto_increment primary key,
  `idlignetransac` int null default 0,
  `file_name` varchar(255) null default '',
  `file` varchar(255) null default '',
  `mimetype` varchar(255) null default '',
  `num` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_detail_procede_fabrication` (
  `col0` varchar(255) null default '',
  `idtransactions_detail` int null default 0,
  `idprocede_fabrication` int null default 0,
  `cout` decimal(18,4) null default 0,
  `prix` decimal(18,4) null default 0,
  `idunite_mesure` int null default 0,
  `option_supplementaire` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_du_jour` (
  `col0` varchar(255) null default '',
  `idtransaction` int null default 0,
  `date` datetime null default null,
  `cout` decimal(18,4) null default 0,
  `mtn` varchar(255) null default '',
  `type` int null default 0,
  `action` varchar(255) null default '',
  `idsucc` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_ensemble_produit` (
  `col0` int null default 0,
  `idtransaction` int null default 0,
  `idensemble` int null default 0,
  `quantite` int null default 0,
  `description` varchar(255) null default '',
  `note` varchar(255) null default '',
  `piece` varchar(255) null default '',
  `prix` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_extra` (
  `idtransaction_initial` int null default 0,
  `idtransaction_extra` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_facture` (
  `idtransactions_facture` int not null auto_increment primary key,
  `idtransaction` int null default 0,
  `numero_acomba` varchar(255) null default '',
  `idusagercreation` varchar(255) null default '',
  `date` datetime null default null,
  `sous_total` decimal(18,4) null default 0,
  `taxe1` decimal(18,4) null default 0,
  `taxe2` decimal(18,4) null default 0,
  `libelle_taxe1` varchar(255) null default '',
  `libelle_taxe2` varchar(255) null default '',
  `note` varchar(255) null default '',
  `type` smallint null default 0,
  `convtps` smallint null default 0,
  `retenue_contractuelle` decimal(18,4) null default 0,
  `expediepar` int null default 0,
  `idmulti` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_facture_adresse` (
  `idfact` int null default 0,
  `adresse` varchar(255) null default '',
  `adresse2` varchar(255) null default '',
  `adresse3` varchar(255) null default '',
  `adresse4` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_forfaitaire` (
  `idtransactions_forfaitaire` int not null auto_increment primary key,
  `idfact` int null default 0,
  `idens` int null default 0,
  `idgr` int null default 0,
  `idglvente` int null default 0,
  `description` varchar(255) null default '',
  `note` varchar(255) null default '',
  `cout` decimal(18,4) null default 0,
  `prix` decimal(18,4) null default 0,
  `qte` decimal(18,4) null default 0,
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_geolocalisation` (
  `id_geolocalisation` int null default 0,
  `idtransaction` int null default 0,
  `latitude` varchar(255) null default '',
  `longitude` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_groupe` (
  `col0` int null default 0,
  `idtransaction` int null default 0,
  `ordre` int null default 0,
  `nom` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_installation_detaille` (
  `idtransactions_installation_detaille` int not null auto_increment primary key,
  `idlignetransaction` int null default 0,
  `idproduit` int null default 0,
  `idunite_mesure` int null default 0,
  `ordre` int null default 0,
  `description` varchar(255) null default '',
  `quantite` decimal(18,4) null default 0,
  `cout` decimal(18,4) null default 0,
  `prix` decimal(18,4) null default 0,
  `note` varchar(255) null default '',
  `piece` varchar(255) null default '',
  `cout_geler` smallint null default 0,
  `budget` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_inventaire_camion` (
  `idtransactions_inventaire_camion` int not null auto_increment primary key,
  `idtransactionoriginale` int null default 0,
  `idtransaction_finale` int null default 0,
  `idusager` int null default 0,
  `idvehicule` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_inventaire_camion_detail` (
  `idtransactions_inventaire_camion_detail` int not null auto_increment primary key,
  `idtransactions_inventaire_camion` int null default 0,
  `idstock` int null default 0,
  `qte` decimal(18,4) null default 0,
  `idloc` int null default 0,
  `idligne_transaction` int null default 0,
  `traite_vendeur` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_jalrinex` (
  `id` int not null auto_increment primary key,
  `col1` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_paiement` (
  `id` int not null auto_increment primary key,
  `numero_cheque` int null default 0,
  `idclient` int null default 0,
  `idrecevable` int null default 0,
  `idmode_paiement` int null default 0,
  `idsuccursale` int null default 0,
  `column5isreadwithoutanullcheck` smallint null default 0,
  `date` datetime null default null,
  `montant` decimal(18,4) null default 0,
  `escompte` decimal(18,4) null default 0,
  `idcheque` int null default 0,
  `idusager` int null default 0,
  `type` smallint null default 0,
  `idperiode` int null default 0,
  `description` varchar(255) null default '',
  `exchange_rate` decimal(18,4) null default 0,
  `impact_au_gl` smallint null default 0,
  `inscrit_au_gl` smallint null default 0,
  `shopify_payment` int null default 0,
  `renverser` smallint null default 0,
  `nocheque` int null default 0,
  `idterminal` int null default 0,
  `trnidverifone` varchar(255) null default '',
  `nom_carte_terminal` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_paiement_detail` (
  `idtransactions_paiement_detail` int not null auto_increment primary key,
  `idpaiement` int null default 0,
  `idtransaction` int null default 0,
  `idfacture` int null default 0,
  `idinscription_client` int null default 0,
  `montant` decimal(18,4) null default 0,
  `escompte` decimal(18,4) null default 0,
  `numacom` varchar(255) null default '',
  `nulloptionalcolumnsbecomenullids` decimal(18,4) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_paiement_detruit` (
  `col0` varchar(255) null default '',
  `idtransaction` int null default 0,
  `idfacture` int null default 0,
  `mtn` varchar(255) null default '',
  `traite` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_paiement_gl` (
  `idtransactions_paiement_gl` int not null auto_increment primary key,
  `idpmt` int null default 0,
  `idpmtdtl` int null default 0,
  `idcompte` int null default 0,
  `ordre` smallint null default 0,
  `montant` decimal(18,4) null default 0,
  `debit_credit` smallint null default 0,
  `compte_controle` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
-- transactions_priorite: positional inserts give 9 values; reads go to index 10; table follows the reads (11 columns)
create table if not exists `transactions_priorite` (
  `idtransactions_priorite` int not null auto_increment primary key,
  `idtransactions_detail` int null default 0,
  `idlignecommande` int null default 0,
  `idlignetransfert` int null default 0,
  `idsucc` int null default 0,
  `date` datetime null default null,
  `ordre` smallint null default 0,
  `quantite` decimal(18,4) null default 0,
  `reserve_sur` smallint null default 0,
  `col9` decimal(18,4) null default 0,
  `col10` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_priorite_originale` (
  `idtransactions_priorite_originale` int not null auto_increment primary key,
  `idliv` int null default 0,
  `idlignetransac` int null default 0,
  `idlocstock` int null default 0,
  `idlignecommande` int null default 0,
  `idlignetransfert` int null default 0,
  `idsucc` int null default 0,
  `date` datetime null default null,
  `ordre` smallint null default 0,
  `quantite` decimal(18,4) null default 0,
  `reserve_sur` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_rappel` (
  `idtransactions_rappel` int not null auto_increment primary key,
  `idtransaction` int null default 0,
  `idusager` int null default 0,
  `date` datetime null default null,
  `commentaire` varchar(255) null default '',
  `idlignetransaction` int null default 0,
  `idenvoye_par` int null default 0,
  `datecreation` datetime null default null
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_reglement_depot` (
  `idtransactions_reglement_depot` int not null auto_increment primary key,
  `idpmt` int null default 0,
  `idtransaction` int null default 0,
  `idclient` int null default 0,
  `idrec` int null default 0,
  `idperiode` int null default 0,
  `date` datetime null default null,
  `impact_au_gl` smallint null default 0,
  `inscrit_au_gl` smallint null default 0,
  `idpmtdtl` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_reglement_depot_detail` (
  `col0` varchar(255) null default '',
  `idreglement_depot` int null default 0,
  `idcompte` int null default 0,
  `ordre` int null default 0,
  `mtn` varchar(255) null default '',
  `dbtcdt` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_retenue_contractuelle` (
  `idtransactions_retenue_contractuelle` int not null auto_increment primary key,
  `idfacture_retenue_facturer` int null default 0,
  `idlignetransaction_retenue_facturer` int null default 0,
  `retenue_pourcentage` decimal(18,4) null default 0,
  `retenue_montant` decimal(18,4) null default 0,
  `retenue_facturer` smallint null default 0,
  `idfactureretenuefacturer` int null default 0,
  `idlignetransactionretenuefacturer` int null default 0,
  `idlignetransactionretenuerenverser` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_retenue_contractuelle_archive` (
  `idtransactions_retenue_contractuelle_archive` int not null auto_increment primary key,
  `idfacture` int null default 0,
  `date` datetime null default null,
  `idproj` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_retour` (
  `idtransactions_retour` int not null auto_increment primary key,
  `idlignetransaction_livre` int null default 0,
  `idlignetransaction_retourne` int null default 0,
  `qte` decimal(18,4) null default 0,
  `prix` decimal(18,4) null default 0,
  `type` smallint null default 0,
  `date` datetime null default null,
  `idusager` int null default 0,
  `idsucc` int null default 0,
  `commentaire` varchar(255) null default '',
  `idnotifretourproduit` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_transfert` (
  `idtransactions_transfert` int not null auto_increment primary key,
  `idtransaction` int null default 0,
  `idsuccursale_cible` int null default 0,
  `date` datetime null default null,
  `req` varchar(255) null default '',
  `commentaire` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_transfert_detail` (
  `idtransactions_transfert_detail` int not null auto_increment primary key,
  `iddem` int null default 0,
  `idlignetransaction` int null default 0,
  `quantite` decimal(18,4) null default 0,
  `ins` varchar(255) null default '',
  `col5` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transactions_transport` (
  `idtransactions_transport` int not null auto_increment primary key,
  `idtransaction` int null default 0,
  `idfournisseur` int null default 0,
  `idfrequence` int null default 0,
  `mode_paiement` smallint null default 0,
  `charge` decimal(18,4) null default 0,
  `cueillette` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transfert` (
  `idtransfert` int not null auto_increment primary key,
  `numero` varchar(255) null default '',
  `date` datetime null default null,
  `idfournisseurservice` int null default 0,
  `mode_livraison` int null default 0,
  `commentaire` varchar(255) null default '',
  `idtrans` int null default 0,
  `imprime` smallint null default 0,
  `idusager` int null default 0,
  `idsuccursale_depart` int null default 0,
  `idstatut` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transfert_detail` (
  `idtransfert_detail` int not null auto_increment primary key,
  `idtransfert` int null default 0,
  `idlignetransaction` int null default 0,
  `idstock` int null default 0,
  `idlocalisation_depart` int null default 0,
  `idlocalisation_destination` int null default 0,
  `idsuccursale_depart` int null default 0,
  `idsuccursale_destination` int null default 0,
  `qte_transfere` float null default 0,
  `qte_recue` float null default 0,
  `finale` smallint null default 0,
  `idlocalisation_preparation` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transfert_routage` (
  `col0` int null default 0,
  `idroutage` datetime null default null,
  `idusager` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transfert_routage_detail` (
  `col0` int null default 0,
  `idroutage` int null default 0,
  `idlivraison` int null default 0,
  `idlignetransaction` int null default 0,
  `idlocstock` int null default 0,
  `idtransfert_detail` int null default 0,
  `idtransfert` int null default 0,
  `col7` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transfert_stock` (
  `idlignetransaction` int null default 0,
  `idstock` int null default 0,
  `idvieux_stock` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transfertdirect_stock` (
  `iddtltrans` int null default 0,
  `idstock` int null default 0,
  `idvieux_stock` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `transition_facturation` (
  `idtransaction` int null default 0,
  `fac` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `travaux_en_cours_jalrinex` (
  `idtravaux_en_cours_jalrinex` int not null auto_increment primary key
) engine=InnoDB default charset=utf8mb4;
create table if not exists `type_travail_shift` (
  `id_shift` int null default 0,
  `id_type_travail` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `typeentite` (
  `id` int not null auto_increment primary key,
  `type` smallint null default 0,
  `descriptionfr` varchar(255) null default '',
  `descriptionan` varchar(255) null default '',
  `numero` int null default 0,
  `code` varchar(255) null default '',
  `couleur` varchar(255) null default '',
  `est_livraison` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `unite_achat` (
  `id` int not null auto_increment primary key,
  `descriptionfr` varchar(255) null default '',
  `descriptionan` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `unite_vente` (
  `id` int not null auto_increment primary key,
  `codefr` varchar(255) null default '',
  `codean` varchar(255) null default '',
  `descriptionan` varchar(255) null default '',
  `descriptionfr` varchar(255) null default '',
  `facteurconversion` double null default 0,
  `unite_masse` tinyint(1) null default 0,
  `type_mesure` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `usager` (
  `id` int not null auto_increment primary key,
  `nomusager` varchar(255) null default '',
  `idsuccursale` int null default 0,
  `nom` varchar(255) null default '',
  `prenom` varchar(255) null default '',
  `actif` smallint null default 0,
  `modele` smallint null default 0,
  `novendeur` varchar(255) null default '',
  `tauxcommission` double null default 0,
  `menupardefaut` int null default 0,
  `courriel` varchar(255) null default '',
  `commentaires` varchar(255) null default '',
  `motdepasse` varchar(255) null default '',
  `estequipe` tinyint(1) null default 0,
  `langue` int null default 0,
  `commissionappliquea` tinyint(1) null default 0,
  `usageracomba` smallint null default 0,
  `usagercomptoir` smallint null default 0,
  `idmodele` int null default 0,
  `coupon_caisse` smallint null default 0,
  `imprimante_coupon_caisse` varchar(255) null default '',
  `idfournisseurservice` int null default 0,
  `small` varchar(255) null default '',
  `nbre_instance` smallint null default 0,
  `imprimante_recu_default` varchar(255) null default '',
  `col25` varchar(255) null default '',
  `mot_de_passe_courriel` varchar(255) null default '',
  `platforme_courriel` smallint null default 0,
  `nip` varchar(255) null default '',
  `visibilite` smallint null default 0,
  `licence` smallint null default 0,
  `type_employe` smallint null default 0,
  `rappel_poincon_apres_debut_travail` time null default null,
  `depoincon_apres_debut_travail` time null default null,
  `depoincon_heure_journee` time null default null,
  `totp_secret_key` varchar(255) null default '',
  `totp_validated` smallint null default 0,
  `email_signature_template_id` int null default 0,
  `poste` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `usager_categorie_commande` (
  `idusager` int null default 0,
  `idcat` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `usager_courriel_smtp` (
  `idusager` int null default 0,
  `utilise_parametre_systeme` smallint null default 0,
  `courriel` varchar(255) null default '',
  `nom_affichage` varchar(255) null default '',
  `hote` varchar(255) null default '',
  `port` int null default 0,
  `username` varchar(255) null default '',
  `password` varchar(255) null default '',
  `ssl_required` smallint null default 0,
  `default_credentials` smallint null default 0,
  `authentification_moderne` smallint null default 0,
  `client_id` varchar(255) null default '',
  `tenant_id` varchar(255) null default '',
  `client_secret_key` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `usager_devices` (
  `created_at` varchar(255) null default '',
  `device_attributes` varchar(255) null default '',
  `id` int null default 0,
  `ip_address` varchar(255) null default '',
  `is_remembered` tinyint(1) null default 0,
  `last_used_at` varchar(255) null default '',
  `token_hash` varchar(255) null default '',
  `user_id` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `usager_division` (
  `idusager` int null default 0,
  `iddiv` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `usager_entente_service` (
  `id` int not null auto_increment primary key,
  `col1` datetime null default null,
  `type` smallint null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `usager_environnement` (
  `idusager` int null default 0,
  `repertoire_courriel` varchar(255) null default '',
  `repertoire_nuage` varchar(255) null default '',
  `repertoire_traitement_texte` varchar(255) null default '',
  `repertoire_tableur` varchar(255) null default '',
  `repertoire_piece_jointe` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `usager_groupe` (
  `idusager` int null default 0,
  `idgroupe` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `usager_mfa` (
  `added_by_admin` varchar(255) null default '',
  `email_address` varchar(255) null default '',
  `id` int null default 0,
  `phone_number` varchar(255) null default '',
  `user_id` int null default 0,
  `valid_until` varchar(255) null default '',
  `validated` datetime null default null,
  `validation_code` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `vehicule` (
  `idvehicule` int not null auto_increment primary key,
  `nom` varchar(255) null default '',
  `idsuccursale` int null default 0,
  `col3` varchar(255) null default '',
  `col4` varchar(255) null default '',
  `col5` datetime null default null,
  `col6` decimal(18,4) null default 0,
  `col7` decimal(18,4) null default 0,
  `col8` decimal(18,4) null default 0,
  `mettrejourlenomaveclasuccursaledynamique` int null default 0,
  `adresse_arrivee` varchar(255) null default '',
  `adresse_depart` varchar(255) null default '',
  `cout_par_heure` decimal(18,4) null default 0,
  `cout_par_km` decimal(18,4) null default 0,
  `heure_depart` varchar(255) null default '',
  `palettes_max` varchar(255) null default '',
  `poids_max` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `vhoraire` (
  `col0` int null default 0,
  `col1` int null default 0,
  `col2` datetime null default null,
  `col3` int null default 0,
  `col4` int null default 0,
  `col5` int null default 0,
  `col6` int null default 0,
  `col7` int null default 0,
  `col8` varchar(255) null default '',
  `col9` datetime null default null,
  `col10` datetime null default null,
  `col11` datetime null default null,
  `col12` datetime null default null,
  `col13` datetime null default null,
  `col14` datetime null default null,
  `col15` varchar(255) null default '',
  `col16` int null default 0,
  `col17` varchar(255) null default '',
  `col18` int null default 0,
  `idfournisseurservice` int null default 0,
  `ordre` int null default 0
) engine=InnoDB default charset=utf8mb4;
