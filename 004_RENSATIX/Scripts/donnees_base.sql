-- Plainest seed of a new company (run once, after rensatix.sql). Values in French; ids start at 1.
insert into version_rensatix (major, minor, build) values (1, 0, 0);
insert into parametre_compagnie values (1, 'Compagnie', '1 rue Principale', 'Montréal', 1, 1, 'H2X 1A1', 'info@exemple.test', '', 0, 'CIE', null, null, null, null, 0);
insert into parametre (numero, notransaction, nobonlivraison, noappelservice, noboncommande, nobonrequisition, nostock, nofacture, copiefacture, nogroupetaxedefaut, notermepaiementdefaut, port, idsuccursalecommande, no_bon_retour_client)
  values (1, 1, 1, 1, 1, 1, 1, 1, 1, 1, '1', 3306, 1, 1);
insert into succursale (numero, nom, adresse, ville, idpays, idprovince, code_postal, statut, langue) values (1, 'Succursale principale', '1 rue Principale', 'Montréal', 1, 1, 'H2X 1A1', 1, 0);
insert into pays_s (idpays, iso_code, nom_fr, nom_an, ind_tel) values (1, 'CA', 'Canada', 'Canada', 1), (2, 'US', 'États-Unis', 'United States', 1);
insert into province_s (idprovince, idpays, iso_code, nom_fr, nom_an) values (1, 1, 'QC', 'Québec', 'Quebec'), (2, 1, 'ON', 'Ontario', 'Ontario');
insert into devise (iddevise, activer, symbol, description_fr, description_an, iso_code) values (1, 1, '$', 'Dollar canadien', 'Canadian dollar', 'CAD');
insert into typeentite (type, descriptionfr, descriptionan, numero, code) values
  (2, 'Résidentiel', 'Residential', 1, 'RES'), (2, 'Commercial', 'Commercial', 2, 'COM'),
  (7, 'À planifier', 'To schedule', 1, 'PLA'), (7, 'BL émis', 'Slip issued', 2, ''),
  (8, 'Émis', 'Issued', 1, ''), (8, 'Préparé', 'Prepared', 2, ''),
  (6, 'Mensuel', 'Monthly', 1, 'MEN'), (6, 'Annuel', 'Yearly', 2, 'ANN'),
  (7, 'Prêt', 'Ready', 3, ''), (7, 'Expédié', 'Shipped', 4, ''), (7, 'Annulé', 'Cancelled', 5, ''), (7, 'Reporté', 'Postponed', 6, ''),
  (7, 'Partiellement expédié', 'Partially shipped', 7, ''), (7, 'Partiellement prêt', 'Partially ready', 8, ''), (7, 'Complété', 'Completed', 9, ''),
  (7, 'Partiellement commandé', 'Partially ordered', 10, ''), (8, 'En transit', 'In transit', 3, ''), (8, 'Complété', 'Completed', 4, '');
insert into modepaiement (descriptionfr, descriptionan, type) values ('Comptant', 'Cash', '0'), ('Chèque', 'Cheque', '1'), ('Carte de crédit', 'Credit card', '4');
insert into mode_paiement_s (nom, type, actif) values ('Comptant', 0, 1), ('Chèque', 1, 1), ('Carte de crédit', 4, 1), ('Paiement direct', 2, 1), ('Dépôt direct', 3, 1);
insert into modalitepaiement (modalite, description, type, personne) values ('COMPTANT', 'Comptant', '0', 0);
insert into terme_paiement (numero, abreviation, description, nbre_paiement) values ('1', 'COMPTANT', 'Comptant', 1), ('2', 'NET30', 'Net 30 jours', 1);
update terme_paiement set paiement_du = 30 where numero = '2';
insert into comptes_gl (numero, description, categorie, actif, iddevise, compte_bancaire) values
  ('1000', 'Encaisse', 0, 1, 1, 1), ('1200', 'Comptes clients', 0, 1, 1, 0), ('2100', 'Comptes fournisseurs', 1, 1, 1, 0),
  ('2300', 'TPS à payer', 1, 1, 1, 0), ('2310', 'TVQ à payer', 1, 1, 1, 0), ('4000', 'Ventes', 3, 1, 1, 0), ('5000', 'Achats', 4, 1, 1, 0),
  ('1310', 'TPS payée', 0, 1, 1, 0), ('1320', 'TVQ payée', 0, 1, 1, 0), ('3100', 'Bénéfices non répartis', 2, 1, 1, 0),
  ('2400', 'Dépôts sur échantillons', 1, 1, 1, 0), ('2410', 'Dépôts des clients', 1, 1, 1, 0),
  ('4010', 'Descriptions facturées', 3, 1, 1, 0), ('4020', 'Matériaux à forfait', 3, 1, 1, 0), ('4030', 'Installations à forfait', 3, 1, 1, 0),
  ('4100', 'Escomptes sur paiements', 3, 1, 1, 0), ('4200', 'Frais d''intérêts', 3, 1, 1, 0), ('4300', 'Écarts de caisse', 3, 1, 1, 0),
  ('5100', 'Escomptes sur achats', 4, 1, 1, 0), ('5200', 'Transport sur achats', 4, 1, 1, 0), ('5300', 'Escomptes des poseurs', 4, 1, 1, 0), ('5400', 'Frais de retour', 4, 1, 1, 0);
insert into taxe_s (numero, description, abbreviation, taux, idcompte_percue, idcompte_paye, iddevise, inclure_declaration_tps, inclure_declaration_tvq) values
  ('1', 'Taxe sur les produits et services', 'TPS', 0.05, 4, 8, 1, 1, 0), ('2', 'Taxe de vente du Québec', 'TVQ', 0.09975, 5, 9, 1, 0, 1);
insert into taxe_s_groupe (numero, description, abreviation, actif, idpays, idprovince) values ('1', 'TPS et TVQ', 'QC', 1, 1, 1);
insert into taxe_s_groupe_detail (idtaxe_groupe, idtaxe, ordre) values (1, 1, 1), (1, 2, 2);
insert into groupetaxes (abreviation, description, pays, idprovince) values ('QC', 'TPS et TVQ', 1, 1);
insert into groupetaxes_detail (idgrouptaxes, numero, taxrate, esttaxable, description, ordre) values (1, 'TPS', 5, 1, 'TPS', 1), (1, 'TVQ', 9.975, 1, 'TVQ', 2);
insert into unite_vente (codefr, codean, descriptionfr, descriptionan, facteurconversion) values ('UN', 'UN', 'Unité', 'Unit', 1);
insert into unite_achat (descriptionfr, descriptionan) values ('Unité', 'Unit');
insert into mode_livraison (francais, anglais, `default`, est_livraison, actif) values ('Cueillette', 'Pickup', 1, 0, 1), ('Livraison', 'Delivery', 0, 1, 1);
insert into credit (descriptionfr, descriptionan, type) values ('Aucune vérification', 'No check', 2);
insert into credit_s (idcredit, descriptionfr, descriptionan, type) values (1, 'Aucune vérification', 'No check', 2), (2, 'Illimité', 'Unlimited', 3);
-- catégorie d'inventaire telle que frmCategorie l'enregistre : numéro de stock automatique (mode_reservation 0), incidence en inventaire (aucune_incidence 4, non applicable), comptes de vente et d'achat
insert into categories (code, descriptionfr, descriptionan, inclure_rapport_vente, mode_reservation, aucune_incidence, idcompte_gl_vente, idcompte_gl_achat)
  values ('GEN', 'Général', 'General', 1, 0, 4, (select idcomptes_gl from comptes_gl where numero = '4000'), (select idcomptes_gl from comptes_gl where numero = '5000'));
insert into exercice (numero, description, debut, fin) values (1, 'Exercice 1', concat(year(now()), '-01-01'), concat(year(now()), '-12-31 23:59:59'));
-- la période 0 des soldes d'ouverture (début de l'exercice, sans date de fin) puis les douze périodes mensuelles, comme l'assistant de nouvelle compagnie les enregistre (frmDemarrerCompagnie, frmExerciceFinancier.GenererPeriodes)
insert into exercice_periode (idexercice, ordre, debut, fin, description, fermer) values (1, 0, concat(year(now()), '-01-01'), '0001-01-01', 'Ouverture', 0);
insert into exercice_periode (idexercice, ordre, debut, fin, description, fermer)
  select 1, m, makedate(year(now()), 1) + interval (m - 1) month, last_day(makedate(year(now()), 1) + interval (m - 1) month), elt(m, 'Janvier', 'Février', 'Mars', 'Avril', 'Mai', 'Juin', 'Juillet', 'Août', 'Septembre', 'Octobre', 'Novembre', 'Décembre'), 0
  from (select 1 m union select 2 union select 3 union select 4 union select 5 union select 6 union select 7 union select 8 union select 9 union select 10 union select 11 union select 12) x order by m;
insert into recevable (idrecevable, numero, description, idcompte_a_recevoir, iddevise, actif, idgroupe_taxe_defaut, idterme_paiement_defaut, idcompte_depot_echantillon, idcompte_depot, idcompte_esc_paiement, idcompte_charge_interet, idcompte_arrondissement) values (1, 1, 'Comptes clients', (select idcomptes_gl from comptes_gl where numero = '1200'), 1, 1, 1, 1, (select idcomptes_gl from comptes_gl where numero = '2400'), (select idcomptes_gl from comptes_gl where numero = '2410'), (select idcomptes_gl from comptes_gl where numero = '4100'), (select idcomptes_gl from comptes_gl where numero = '4200'), (select idcomptes_gl from comptes_gl where numero = '4300'));
insert into recevable_mode_paiement (idrecevable, idmode_paiement, idcompte_gl, actif) select 1, idmode_paiement, (select idcomptes_gl from comptes_gl where numero = '1000'), 1 from mode_paiement_s;
insert into payable (idpayable, numero, description, idcompte_a_payer, iddevise, actif, idgroupe_taxe_defaut, idcompte_escompte, idcompte_transport, idcompte_escompte_pose, idcompte_frais_retour) values (1, 1, 'Comptes fournisseurs', (select idcomptes_gl from comptes_gl where numero = '2100'), 1, 1, 1, (select idcomptes_gl from comptes_gl where numero = '5100'), (select idcomptes_gl from comptes_gl where numero = '5200'), (select idcomptes_gl from comptes_gl where numero = '5300'), (select idcomptes_gl from comptes_gl where numero = '5400'));
insert into payable_mode_paiement (idpayable, idmode_paiement, idcompte_gl, actif) select 1, idmode_paiement, (select idcomptes_gl from comptes_gl where numero = '1000'), 1 from mode_paiement_s;
insert into parametre_comptabilite (idparametre_comptabilite, iddevise_defaut, idrecevable_defaut, idpayable_defaut, idcompte_bnr, idcompte_gl_description_facture, idcompte_gl_mat_forfaitaire, idcompte_gl_ins_forfaitaire) values (1, 1, 1, 1, (select idcomptes_gl from comptes_gl where numero = '3100'), (select idcomptes_gl from comptes_gl where numero = '4010'), (select idcomptes_gl from comptes_gl where numero = '4020'), (select idcomptes_gl from comptes_gl where numero = '4030'));
insert into parametres_crm (idparametres_crm) values (1);
insert into institution_financiere values (1, '001', 'Banque de Montréal', 'Bank of Montreal'), (2, '815', 'Caisses Desjardins', 'Desjardins');
insert into institution_financiere_centrale values (1, 1, '00011', 'Montréal', 'Montreal'), (2, 2, '92276', 'Lévis', 'Levis');
insert into date_priseinv (date, idcategorie) values (now(), 0);
insert into parametre_solvaria (idparametre_solvaria) values (1);
insert into parametre_en_ligne (idparametre) values (1);
