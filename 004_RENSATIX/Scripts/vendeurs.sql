-- Vendor databases the jobs use: pelvinia (Contrôle Rensatix) and the online inventory schema (merchant).
create database if not exists pelvinia;
use pelvinia;
create table if not exists `surf_client` (
  `idclient` int null default 0,
  `type_client` smallint null default 0,
  `regroupement` smallint null default 0,
  `type_commerce` smallint null default 0,
  `licences_proprietaire` int null default 0,
  `licences_complete` int null default 0,
  `licences_lite` int null default 0,
  `licences_nomade` int null default 0,
  `crm` smallint null default 0,
  `inventaire_camion` smallint null default 0,
  `acces_catalogue_fournisseur` smallint null default 0,
  `fourni_catalogue_fournisseur` smallint null default 0,
  `acces_mobile_annuel` smallint null default 0,
  `pos` int null default 0,
  `easypost` int null default 0,
  `synchro_shopify_standard` smallint null default 0,
  `synchro_shopify_multi_canaux` smallint null default 0,
  `shopify_standard_succursale_additionnelle` int null default 0,
  `cloud_storage_max_size` int null default 0,
  `storagecloudactualsize` int null default 0,
  `est_bureau_chef_regroupement` smallint null default 0,
  `synchro_shopify_regroupement` smallint null default 0,
  `synchro_produits_regroupement` smallint null default 0,
  `passerelle_acomba` smallint null default 0,
  `facturer_au_bf_synchro_produits_regroupement` smallint null default 0,
  `facturer_au_bf_passerelle_acomba` smallint null default 0,
  `facturer_au_bf_synchro_shopify_marchands` smallint null default 0,
  `ne_paie_plus_frais_service` smallint null default 0,
  `cie_demo_installer` datetime null default null,
  `cie_officielle_installer` datetime null default null,
  `go_live` datetime null default null,
  `client_beta` smallint null default 0,
  `cle_partage` varchar(255) null default '',
  `nbre_compagnies` int null default 0,
  `licence_proprietaire_en_banque` int null default 0,
  `id_instance` int null default 0,
  `synchro_shopify_centraliser` smallint null default 0,
  `synchro_shopify_centraliser_bureau_chef` smallint null default 0,
  `synchro_shopify_centraliser_succ_additionnelle` smallint null default 0,
  `synchro_shopify_centraliser_facturer_au_bf` smallint null default 0,
  `synchro_shopify_centraliser_db_du_bf` varchar(255) null default '',
  `terminal_paiement` smallint null default 0,
  `responsable_formation` varchar(255) null default '',
  `responsable_formation_02` varchar(255) null default '',
  `ressource_assistance_depart` varchar(255) null default '',
  `ressource_assistance_depart_02` varchar(255) null default '',
  `ressource_assistance_depart_03` varchar(255) null default '',
  `forcer_facturation_annuelle` smallint null default 0,
  `partage_catalogue_consultation_seulement` smallint null default 0,
  `paiement_mensuel` smallint null default 0,
  `facture_mensuel_module_regroupement` smallint null default 0,
  `licences_soustraitant` varchar(255) null default '',
  `ne_gere_pas_inventaire` varchar(255) null default '',
  `nbre_licence_nomades_simultanes` varchar(255) null default '',
  `licences_nomade_ponctuel` varchar(255) null default '',
  `fabrication` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `surf_client_historique` (
  `col0` varchar(255) null default '',
  `idclient` int null default 0,
  `idusager` int null default 0,
  `date` datetime null default null,
  `nouvellev` varchar(255) null default '',
  `anciennevaleur` varchar(255) null default '',
  `action` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `surf_compagnie` (
  `idclient` int null default 0,
  `database` varchar(255) null default '',
  `nom_compagnie` varchar(255) null default '',
  `col3` tinyint(1) null default 0,
  `col4` tinyint(1) null default 0,
  `col5` tinyint(1) null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `surf_connexion_nomade` (
  `idclient` int null default 0,
  `date` datetime null default null,
  `nbreconnexion` int null default 0
) engine=InnoDB default charset=utf8mb4;
create table if not exists `surf_historique_connexion` (
  `connexions_jour` varchar(255) null default '',
  `date_mois` datetime null default null,
  `idclient_rensatix` int null default 0,
  `type_licence` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create table if not exists `surf_instance` (
  `adresse_public` varchar(255) null default '',
  `id` int null default 0,
  `nom` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
create database if not exists rensatix_online_inventory;
use rensatix_online_inventory;
create table if not exists `merchant` (
  `id` int not null auto_increment primary key,
  `handle` varchar(255) null default '',
  `col2` varchar(255) null default ''
) engine=InnoDB default charset=utf8mb4;
