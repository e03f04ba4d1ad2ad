#!/usr/bin/env python3
# Generates 004_RENSATIX/Scripts/rensatix.sql and vendeurs.sql from ../shared/analysis/schema-inventory.md and
# the SQL strings of 004_RENSATIX/src (positional inserts and select-* reads give column order and types).
# Mended by hand afterwards: ecart_priseinventaire (date, cout decimal as read), transactions_du_jour (DuJour.Insert order),
# facturation_multitransaction and _suivi (auto-increment ids, reference int at position 1/2, mode_transaction smallint, as read), transactions_priorite (the 9 values its inserts give),
# appelservice (the 27 values its insert gives), taxe_s.taux decimal(18,5), tax rates in donnees_base.sql as fractions,
# transactions_detail cout, prix, provision_transport decimal(10,2) (the limit Methodes.ValideDecimal102 checks them against).
import re, os, sys, glob, difflib, collections
ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
INV = sys.argv[1] if len(sys.argv) > 1 else '/work/shared/analysis/schema-inventory.md'
SRC = os.path.join(ROOT, '004_RENSATIX/src')
OUT = os.path.join(ROOT, '004_RENSATIX/Scripts')
VENDOR = {'surf_client', 'surf_client_historique', 'surf_compagnie', 'surf_connexion_nomade', 'surf_historique_connexion', 'surf_instance', 'merchant'}
SKIP = {'version', 'script', 'item', 'itemprice', 'inventoryitemlocations'}
CONFLITS = {'client_s_activite', 'client_s_regroupement_succursale', 'transaction', 'appelservice', 'detail_transaction', 'requisitions', 'transactions_priorite'}

# hand-read from the code where the values are literals (Succursale.Entite.cs: 1, 0, 1, 0 after @impRecu)
FIX = {'succursale': {17: 'jour_suivant_default', 18: 'jour_suivant_activer_default', 19: 'dernier_mois_default', 20: 'pas_aff_ins_expedition'},
       # constructor argument order of Pays/Province/Credit (Entites_database2.cs), insert of Usager.RedirectionEnvironnementEtMfa.cs
       'pays_s': {0: 'idpays', 1: 'iso_code', 2: 'nom_fr', 3: 'nom_an', 4: 'ind_tel'},
       'province_s': {0: 'idprovince', 1: 'idpays', 2: 'iso_code', 3: 'nom_fr', 4: 'nom_an'},
       'credit_s': {0: 'idcredit', 1: 'descriptionfr', 2: 'descriptionan', 3: 'type'},
       'usager': {22: 'imprimante_etiquette_expedition', 25: 'msg_nouveautes_ne_plus_afficher'},
       'usager_entente_service': {0: 'idusager', 1: 'date_accepter', 2: 'type_entente'},
       # constructor argument order of Devise (iso code second, activer last) and ParametreSolvaria (user, password, Acomba path)
       'devise': {0: 'iddevise', 1: 'iso_code', 7: 'activer'},
       'parametre_solvaria': {0: 'idparametre_solvaria', 1: 'username', 2: 'password', 3: 'chemin_acomba'}}
# types of positions no select-* site reads, from the literal the positional insert writes and the named read
TFIX = {('usager', 25): 'smallint'}  # msg_nouveautes_ne_plus_afficher: insert writes 0, AfficherMsgNouveautes reads GetInt16
# parametre 72-118: the types Parametre.cs reads there (the inventory's reads stop at 71); 34 is read as a string
TFIX.update({('parametre', i): ty for i, ty in {34: 'S', 72: 'smallint', 73: 'smallint', 74: 'smallint', 75: 'smallint', 76: 'smallint', 77: 'smallint', 78: 'smallint', 79: 'smallint', 80: 'smallint', 81: 'smallint', 82: 'smallint', 83: 'S', 84: 'S', 85: 'int', 86: 'int', 87: 'int', 88: 'tinyint(1)', 89: 'tinyint(1)', 90: 'tinyint(1)', 91: 'tinyint(1)', 92: 'int', 93: 'int', 94: 'smallint', 95: 'smallint', 96: 'smallint', 97: 'int', 98: 'smallint', 99: 'smallint', 100: 'smallint', 101: 'smallint', 102: 'smallint', 103: 'smallint', 104: 'smallint', 105: 'tinyint(1)', 106: 'smallint', 107: 'decimal(18,4)', 108: 'int', 109: 'tinyint(1)', 110: 'tinyint(1)', 111: 'tinyint(1)', 112: 'tinyint(1)', 113: 'int', 114: 'int', 115: 'tinyint', 116: 'tinyint', 117: 'int', 118: 'int'}.items()})
# produit_marchand_stock has no positional read: GetLstProduitMarchandPourApprobation reads numero_stock as GetInt32, approuve and rejette as GetBoolean
TFIX.update({('produit_marchand_stock', 3): 'tinyint(1)', ('produit_marchand_stock', 26): 'int', ('produit_marchand_stock', 34): 'tinyint(1)'})
# suivi_transaction: the parameters of the positional inserts of SuiviTransaction.cs (paiement Double, type and action Int16, reference Int32)
TFIX.update({('suivi_transaction', 7): 'decimal(18,4)', ('suivi_transaction', 8): 'smallint', ('suivi_transaction', 9): 'smallint', ('suivi_transaction', 13): 'int'})
TFIX[('notification_retour_produit', 7)] = 'smallint'  # traite: Produit.Insert writes 0, GetLstProduitsParRetour reads GetInt16
TFIX[('succursale', 27)] = 'longblob'  # logo_compagnie: GetSuccursaleParId casts GetValue(27) to byte[] unless null
TFIX[('template_impression_devexpress', 6)] = 'longblob'  # fichier_bin: Template.Insert writes the compressed layout as a Blob, GetTemplate casts GetValue(6) to byte[]
TFIX[('modele_etiquette', 6)] = 'longblob'  # fichier: ModeleEtiquette.Insert writes the layout as a LongBlob, GetLstModeleEtiquettes casts GetValue(6) to byte[]
# priseinventaire: LocalisationStock.Enregistrer inserts without it and GetListeLocParIdStock reads it with GetDateTime (zero date = MinValue)
TFIX[('localisationstock', 4)] = 'datetime not null'
# rapport_colonne_usager 63-105: Usager.RapportColonne reads every column with GetInt16 (Usager.RapportColonneChamps.cs)
TFIX.update({('rapport_colonne_usager', i): 'smallint' for i in range(63, 106)})
# mouvementinv: the types GetLstMouvementparStock reads (GetDatabase.StockDisponible.cs)
TFIX.update({('mouvementinv', i): ty for i, ty in {4: 'smallint', 8: 'double', 9: 'smallint', 10: 'smallint', 11: 'double', 12: 'double', 13: 'double'}.items()})
TFIX[('echantillons_paiement_gl', 5)] = TFIX[('transactions_reglement_depot_detail', 5)] = 'smallint'  # debit_credit: the trial balance sums it as 0/1 like the other _gl tables
# positions named after the insert parameters and the names the other SQL uses (checked by preparing every
# statement of the code against the schema): "table pos:name ..."
# (parametre: Parametre.cs reads 0-118 by position and the update of Parametre.Enregistrer.cs names them; 75, 76, 92, 112-114,
# 117 and 118 have no name in the code. produit_update: the values of InventaireUpdate.ProduitUpdate.Insert, in order.)
for l in '''
balance 3:5sous 4:10sous 5:25sous 6:50sous 7:1dollard 8:2dollard 9:5dollard 10:10dollard 11:20dollard 12:50dollard 13:100dollard 14:montantdepart 15:folio 16:numidcaisse 17:nommembre 18:nomcaissemembre 19:numerosuccursale 20:achatpetitecaisse
categories 32:shopify_id 39:shopify_idboutique2
categories_marge_profit 6:derniere_modification
cheque 0:idcheque 1:montantcheque
client_s_activite 0:idactivite 2:idtransaction 8:idusager
client_s_note 4:date
client_s_regroupement 1:type_client
commande_poseur_detail 1:idcommande_poseur 2:idlignetransaction 3:idtransactions_controle_detail 4:idtransactions_installation_detaille
commande_poseur_paye 3:montant
conciliation_bancaire 2:numero
dashboard_filtres 1:type_dashboard
detail_commande_annule 9:mode_livraison
detail_forfaitaire 0:facture
devise 1:iso_code 7:activer
ecart_caisse 1:numero 2:idrecevable 7:idsuccursale
ecart_caisse_detail 1:idecart_caisse 3:montant
ecart_caisse_gl 0:idecart_caisse_gl 1:idecart_caisse 4:montant 5:debit_credit
echantillons 6:mode_paiement 9:succursale
echantillons_paiement 1:idechantillons 5:idusager 6:transfere 8:idsuccursale
echantillons_paiement_gl 0:idechantillons_paiement_gl 1:idechantillons_paiement 2:idcompte 3:ordre 4:montant 5:debit_credit
echantillons_reglement 2:idperiode 3:idmode_paiement 7:idsuccursale 8:id_terminal_paiement 9:ref_id_terminalpaiement
echantillons_reglement_detail 0:idechantillons_reglement_detail 1:idechantillons_reglement 4:montant 5:debit_credit
ecriture_comptable 9:annule 10:renverser
ecriture_comptable_archive 1:idecriture 2:idrecevable 4:idperiode 5:numero 8:idsuccursale
ecriture_comptable_archive_detail 0:idecriture_comptable_archive_detail 1:idecriture_comptable_archive 2:idinscription 3:idfacture 4:idrecevable 5:recevable 6:iddevise 7:devise 8:numero 9:date 10:idclient 11:client 12:idcompte_gl 13:no_compte 14:compte 15:montant 16:montant_devise_etrangere 17:ordre 18:module_client 19:type_inscription_aff 20:idreglement
exercice 1:numero
facturation_multitransaction_projet 0:idtransaction
fournisseur_s_facture_detail 0:idfacture_detail 3:idtransaction_detail 7:montant_paye 8:type_commande
fournisseur_s_facture_gl 0:idfacture_gl 4:montant 5:debit_credit
fournisseur_s_paiement 0:idfournisseur_paiement 1:numero 11:depot_direct_envoye
fournisseur_s_paiement_detail 0:idpaiement_detail 1:idfournisseur_paiement 2:idfournisseur_facture 4:escompte
fournisseur_s_paiement_gl 0:idpaiement_gl 1:idpaiement 2:idpaiement_detail 5:montant 6:debit_credit
historique_facture 5:typechangement 6:donneeavant 7:donneeapres 11:idsuccursale
horaire_detail_occurence 1:idoccurence
inscription_client 1:numero 8:date 14:renverser 16:commande_client
inventaire_update 13:synchroniser_nouveau_produits
inventaire_update_promotion 2:date_fin 3:date_fin_coutant
inventaire_update_state 1:type_update
livraison_traite 0:idlivraison 5:idsuccursale
livraison_traite_suivi 5:date 7:valeurmodifie
livraisons_bon_de_travail 2:idtransactions_installation_detaille 3:idtransactions_controle_detail 6:details_coupe
livraisons_localisation 0:idlivraison 2:idlocalisation_stock
mesure_conditions_detail 1:idlignetransaction
modele_rapport 2:type_rapport
modele_rapport_groupe 4:categorie_compte 5:type_groupe
mouvementinv 5:datemouvement 6:notransaction 7:commentaire 8:valeurmodifie 9:provenance 10:actionposee 11:enmain 12:reserve 13:commande 14:cout 15:idlocalisation
notification_retour_produit 1:idnotification_retour 2:produit 3:quantite 4:idunite_mesure 5:idlivraison 6:idlignetransaction 7:traite
notification_retour_usager 3:groupe_notification
outil 0:id
parametre_comptabilite_usager 13:recherche_ecriture_comptable_periode_ouverte 14:paiement_grouper_par_jour_transfert_client 15:courriel_perso_avis_paiement 16:courriel_perso_etat_compte 18:pmt_client_filtrer_par_succursale 19:pmt_fournisseur_filtrer_par_succursale
parametre_store_fournisseur 0:option_store
parametres_crm_usagers 2:notes_ordre_croissant
payable 1:numero
payable_mode_paiement 0:idpayable 1:idmode_paiement 3:actif
produit_approuve_option 5:idshopify_option
produit_approuve_sous_option_combinaison_image 0:idapprouve_sous_option_01 1:idapprouve_sous_option_02 2:idapprouve_sous_option_03
produit_approuve_stock 13:vend_en_lot
produit_fabrication 0:idfabrication_produit 1:idlignetransaction 7:idusager_creation 8:idusager_approuve
produit_fabrication_commentaire 0:idcommentaire
produit_fabrication_procede_detail 3:debut_production
produit_option 5:shopify_id
profitabilite 5:vendant_installation 6:coutant_sans_prov_materiaux 7:vendant_sans_prov_materiaux
rapport_colonne_usager 63:liste_inv_numero_produit_fournisseur 64:profitabilite_ligne 65:profitabilite_description 66:profitabilite_quantite 67:profitabilite_cout_unitaire 68:profitabilite_provision 69:profitabilite_cout_total 70:profitabilite_installation_octroye 71:profitabilite_prix_vente 72:profitabilite_escompte 73:profitabilite_prix_vente_modifie 74:profitabilite_majoration_originale 75:profitabilite_majoration_modifie 76:profitabilite_prix_total_actuel 77:profitabilite_prix_total_modifie 78:profitabilite_cout_budget_soumission 79:profitabilite_variation_cout_budget 80:profitabilite_profit 81:profitabilite_profit_brute 82:liste_inv_retire 83:liste_inv_discontinue 84:liste_inv_produit_solvaria 85:liste_inv_cout_plus_provision 86:liste_inv_cout_plus_provision_total 87:liste_inv_epaisseur 88:liste_inv_poids 89:liste_inv_poid_um 90:liste_inv_qte_vendue 91:liste_inv_emplacement_plancher 92:liste_inv_type_vente 93:liste_inv_pays_origine 94:liste_inv_fabricant 95:liste_inv_importateur 96:recherche_inv_categorie 97:recherche_inv_prix 98:recherche_inv_um 99:recherche_inv_collection 100:recherche_inv_style 101:recherche_inv_couleur 102:recherche_inv_dimension 103:recherche_inv_emplacement 104:profitabilite_installation_octroye_engage 105:profitabilite_installation_octroye_paye
recevable 1:numero
recevable_mode_paiement 0:idrecevable 1:idmode_paiement 3:actif
requisition_fournisseur 1:numero
requisitions 1:numero
signature_transaction 3:date
stock 1:idproduit
stock_en_ligne 7:shopify_idboutique2 8:shopify_id_archived 9:shopify_id_archived2
succursale_telephone 0:idsuccursale_telephone 1:idsuccursale 2:numero 3:poste 4:type
suivi_horaire 1:date 8:date_occurence 10:idsuccursale 12:provenance
suivi_transaction_detail 0:idsuivi_transaction_detail 1:date 10:prix_unitaire 11:escompte 16:idlignetransaction 17:idsuccursale
taxe_s_groupe_detail 0:idtaxe_groupe
transaction 30:cueilletteimprime
transactions 1:reference 2:idsuccursale
transactions_commande 5:demande_de_modification
transactions_commande_detail 0:idtransactions_commande 3:instruction 4:traite 6:idproduit_changement 7:description_produit_changement
transactions_conception_soumission 12:type_categorie
transactions_detail 1:idtransaction
transactions_detail_pj 1:idtransactions_detail
transactions_du_jour 2:date 4:prix 5:type_transaction 6:action 7:idsucc
transactions_facture 2:numero 3:numero_acomba 4:date 12:envoyer_edi 14:renverse 15:idmultitransaction
transactions_paiement 0:idpaiement 1:numero 6:annule 20:numero_cheque 21:id_terminal_paiement 22:trn_id_globalpayment 23:nom_carte_terminal
transactions_paiement_detail 7:numero_acomba 8:used_amount
transactions_priorite 3:idtransfert_detail 4:idsuccursale 5:date 9:col9 10:actif
transactions_priorite_originale 1:idlivraison 2:idtransactions_detail 3:idlocalisation_stock 4:idlignecommande 5:idtransfert_detail 6:idsuccursale
transactions_reglement_depot_detail 0:idtransactions_reglement_depot_detail 1:idreglement_depot 2:idcompte 3:ordre 4:montant 5:debit_credit
transactions_retenue_contractuelle 1:idfacture_original 2:idlignetransaction 6:idfacture_retenue_facturer 7:idlignetransaction_retenue_facturer 8:idlignetransaction_retenue_facturer_renverser
transactions_retour 3:quantite 8:idsuccursale
transactions_transfert_detail 1:idtransactions_transfert 4:instruction 5:traite
transfert_routage_detail 7:receptionne
vhoraire 1:ordre 2:date 3:col3 4:col4 5:col5 6:col6 7:col7 16:col16 18:col18
client_s_historique_banniere 2:date_fin
produit_sous_option_combinaison 0:idsous_option_01 1:idsous_option_02 2:idsous_option_03 3:idproduit_maitre 4:idproduit 5:cout 6:prix 7:prixcomparer 8:poid 9:um_poid 10:idshopify_variant 11:desactiver 12:idshopify_boutique2 13:retarder_synchro 14:date_en_vigueur_en_ligne
entente_prix_client_produit 0:identente 1:idproduit 2:prix_special
parametre 34:escompte_achat 65:compte_arc 66:nepas_aff_min_dans_bo 67:type_vente_obligatoire 68:succ_commande_afacturer 69:distributeur 70:ignorer_temps_reserve 71:impression_fourn_bl 72:grouper_produit_imp_bc 73:type_transac_defaut_aff 74:imp_transferer_projet 75:enligne 76:gestion_comptabilite 77:platforme_courriel 78:afficher_client_commande_fs 79:facturation_par_division 80:identification_livraison 81:imprimer_marque_privee 82:marchand_dratara 83:outlet_dratara 84:numero_osr 85:idusager_osr 86:idproduit_ajustement_ensemble_produit 87:idproduit_ajustement_retour_marchandise 88:afficher_code_retour_transactions 89:afficher_couleur_categorie_horaire 90:liste_prix_repertoire_mode 91:grouper_produits_bon_livraison 92:idclient_rensatix 93:idproduit_frais_transport 94:calcul_quantite_disponible 95:commande_client_obligatoire 96:usager_doit_valider_prix_detail 97:no_bon_retour_client 98:gestion_du_cout 99:verification_credit 100:calcul_credit_inclure_bv 101:ne_pas_imprimer_cout_total_boncommande 102:impression_transac_double_interligne 103:nbr_jours_rappel_tache 104:nbr_jours_rappel_obs 105:obliger_preparation_avant_expedition 106:bloquer_impression_envoi_facture_directe 107:pourcentage_depot_minimal_fabrication_expedition 108:idproduit_surcharge_achat 109:mfa_totp_enabled 110:mfa_email_enabled 111:mfa_sms_enabled 112:trust_my_device_enabled 113:trust_my_device_delay_days 114:trust_my_device_reset_days 115:shift_round_interval 116:shift_round_method 117:idproduit_materiaux_divers 118:idproduit_ajustement_depense
produit_update 0:idproduit_update 1:idinventaire_update 2:idproduit 3:code_produit 4:code_solvaria 5:description_fr 6:description_an 7:actif 8:prix_coutant 9:prix_detail 10:cout_precedent 11:prix_precedent 12:retire 13:discontinue 14:nouveau 15:selection_partiel 16:longueur 17:largeur 18:couleur 19:style 20:nbre_unite 21:contenant_total 22:id_categorie 23:id_unite_mesure 24:fournisseur 25:id_unite_achat 26:marque_privee_fr 27:marque_privee_an 28:description_acomba_fr 29:description_acomba_an 30:collection 31:controle_qte_vendue 32:cup 33:boite_par_palette 34:se_vend_en_ligne 35:hors_programme 36:concept_f 37:poids 38:um_poid 39:epaisseur 40:en_multiple_de 41:non_taxable 42:pdsf'''.strip().split('\n'):
    t, *ps = l.split()
    FIX.setdefault(t, {}).update((int(i), c) for i, c in (x.split(':') for x in ps))
# columns the SQL names that no positional read or insert places (appended)
EXTRA = {'vhoraire': ['noclient', 'idusagervendeur']}
# tables filled by the events of Entites/EventMysql.cs (insert ... select, in this order)
DEF = {'eval_stock_sommaire': 'date date, idsuccursale int, valeur decimal(10,2), valeur_avec_provision decimal(10,2)',
       'eval_cat_sommaire': 'date date, idcategorie int, idsuccursale int, code varchar(255), valeur decimal(10,2), valeur_avec_provision decimal(10,2), descriptionfr varchar(255), descriptionan varchar(255)',
       'eval_detaille': 'id int not null auto_increment primary key, date date, produit varchar(255), stock int, prod_descripfr varchar(255), prod_descripan varchar(255), cout decimal(10,2), provision_transport decimal(10,2), prix decimal(10,2), quantite decimal(10,2), cat_descripfr varchar(255), cat_descripan varchar(255), idcategorie int, idsuccursale int, idfournisseur int',
       'eval_fournisseur_sommaire': 'date date, idfournisseur int, idsuccursale int, numero_fournisseur varchar(255), nom_fournisseur varchar(255), valeur decimal(10,2), valeur_avec_provision decimal(10,2)'}
tables = collections.OrderedDict()
cur = None
for line in open(INV, encoding='utf-8'):
    m = re.match(r'### (\S+)\s*$', line)
    if m:
        cur = tables.setdefault(m.group(1).lower(), {'cols': [], 'pos': {}, 'ins': {}, 'imp': '[import-only]' in line})
        continue
    if not cur: continue
    if line.startswith('pos '):
        for i, t in re.findall(r' (\d+):(\S+)', line): cur['pos'][int(i)] = t
    elif line.startswith('cols: '):
        cur['cols'] = [c.strip().lower() for c in line[6:].split(',') if c.strip()]
    elif line.startswith('refs '):
        m = re.search(r"ins \{([^}]*)\}", line)
        if m: cur['ins'] = {int(k.strip("'~")): int(v) for k, v in re.findall(r"'([~\d]+)': (\d+)", m.group(1))}
for t, cs in EXTRA.items(): tables[t]['cols'] += cs

norm = lambda s: re.sub(r'[^a-z0-9]', '', s.lower())
# join adjacent C# string literals: "a" + "b", "a" +\n @"b"
J = re.compile(r'"\s*\+\s*(?://[^\n]*\n\s*)*\$?@?\$?"')
ins_pos = collections.defaultdict(list)   # table -> [list of value tokens]
pmap = collections.defaultdict(dict)      # table -> param -> column
order = collections.defaultdict(list)     # table -> column lists of inserts
setcols = collections.defaultdict(set)
rtypes = collections.defaultdict(lambda: collections.defaultdict(collections.Counter))  # table -> idx -> read types outside import tools
GT = {'Int32': 'i32', 'Int16': 'i16', 'Int64': 'i64', 'String': 'str', 'Decimal': 'dec', 'Double': 'dbl', 'DateTime': 'dt', 'Boolean': 'bool', 'Float': 'flt', 'TimeSpan': 'time'}
rnames = collections.defaultdict(lambda: collections.defaultdict(list))  # table -> idx -> names read

def balanced(s, i):
    d = 0
    for k in range(i, len(s)):
        if s[k] == '(': d += 1
        elif s[k] == ')':
            d -= 1
            if d == 0: return s[i + 1:k]
    return s[i + 1:]

def split_top(s):
    out, d, cur = [], 0, ''
    for ch in s:
        if ch in '(': d += 1
        if ch in ')': d -= 1
        if ch == ',' and d == 0: out.append(cur.strip()); cur = ''
        else: cur += ch
    out.append(cur.strip())
    return out

for f in glob.glob(SRC + '/**/*.cs', recursive=True):
    raw = open(f, encoding='utf-8', errors='replace').read()
    txt = J.sub('', raw)
    for m in re.finditer(r'(?i)\b(?:insert|replace)\s+(?:ignore\s+)?(?:into\s+)?`?(?:\w+\.)?`?(\w+)`?\s*(\([^()]*\))?\s*values?\s*\(', txt):
        t = m.group(1).lower()
        vals = split_top(balanced(txt, m.end() - 1))
        if m.group(2):
            cols = [c.strip(' `').lower() for c in m.group(2)[1:-1].split(',')]
            order[t].append(cols); setcols[t].update(cols)
            for c, v in zip(cols, vals):
                if v.startswith('@'): pmap[t].setdefault(norm(v), c)
        else:
            ins_pos[t].append(vals)
    for m in re.finditer(r'(?i)\bupdate\s+`?(?:\w+\.)?(\w+)`?\s+(?:\w+\s+)?set\s+(.*?)(?:\bwhere\b|;|"|$)', txt):
        t = m.group(1).lower()
        for c, p in re.findall(r'(?:\w+\.)?`?(\w+)`?\s*=\s*(@\w+)', m.group(2)):
            pmap[t].setdefault(norm(p), c.lower())
        setcols[t].update(c.lower() for c in re.findall(r'(?:^|,)\s*(?:\w+\.)?`?(\w+)`?\s*=', m.group(2)))
    # positional reads: names on the left of "= x.GetXxx(n)" after a select * from t
    for m in re.finditer(r'(?i)select\s+(?:\w+\.)?\*\s+from\s+`?(?:\w+\.)?(\w+)`?', raw):
        t = m.group(1).lower()
        seg = raw[m.end():m.end() + 6000]
        e = re.search(r'CommandText\s*=', seg)
        if e: seg = seg[:e.start()]
        for nm, idx in re.findall(r'(\w+)\s*=\s*(?:\([\w.?]+\)\s*)?(?:Convert\.\w+\()?\w+\.Get\w+\((\d+)\)', seg):
            rnames[t][int(idx)].append(nm)
        if not re.search(r'Importation|ScriptCloud', f):
            for g, idx in re.findall(r'\.Get(Int32|Int16|Int64|String|Decimal|Double|DateTime|Boolean|Float|TimeSpan)\((\d+)\)', seg):
                rtypes[t][int(idx)][GT[g]] += 1
        for idx, cm in re.findall(r'\.Get\w+\((\d+)\)\)?;?[ \t]*//[ \t]*([\w ]+)', seg):
            rnames[t][int(idx)].insert(0, cm.strip().replace(' ', '_'))

TYP = {'i32': 'int', 'i16': 'smallint', 'i64': 'bigint', 'bool': 'tinyint(1)', 'dec': 'decimal(18,4)', 'dbl': 'double',
       'flt': 'float', 'dt': 'datetime', 'time': 'time', 'str': 'S', '-': 'S', 'val': 'S'}
def guess(c):
    if re.match(r'(id|no_?client$|fk)', c) or c.endswith('_id') or c in ('type', 'statut', 'ordre', 'langue', 'annee', 'mois', 'jour'):
        return 'int'
    if 'date' in c or c.startswith('dt') or c in ('du', 'au', 'debut', 'fin'): return 'datetime'
    if re.match(r'(est|is|actif|bloque|inactif|afficher|defaut|default)', c): return 'tinyint(1)'
    if re.search(r'montant|prix|cout|total|qte|quantite|taux|solde|escompte|rabais|poids?$|marge|pourc|tps|tvq|tvh|debit|credit|balance|pdsf|largeur|longueur|epaisseur|surface', c):
        return 'decimal(18,4)'
    return 'S'

def layout(t, info):
    cols = [c for c in info['cols'] if re.match(r'^[a-z_]\w+$', c) and c not in ('auto_increment', 'null', 'and', 'from', 'where', 'select')]
    rw = max(info['pos']) + 1 if info['pos'] else 0
    inserts = ins_pos.get(t, [])
    note = ''
    if inserts:
        counts = collections.Counter(len(v) for v in inserts)
        w = max(counts) if rw <= max(counts) else rw
        if rw and rw not in counts and len(counts) > 1:
            w = min((c for c in counts if c >= rw), default=rw)
        if len(counts) > 1 or w > max(counts):
            note = 'positional inserts give %s values; reads go to index %d; table follows the reads (%d columns)' % (
                '/'.join(map(str, sorted(counts))), rw - 1, w)
    else:
        w = rw
    w = max([w] + [i + 1 for i in FIX.get(t, {})])
    names = [None] * w
    used = set()
    for i, c in FIX.get(t, {}).items(): names[i] = c; used.add(c)
    def take(i, cand):
        n = norm(cand)
        if not n: return False
        for c in cols:
            if norm(c) == n and c not in used: names[i] = c; used.add(c); return True
        return False
    for vals in sorted(inserts, key=lambda v: -(len(v) == w)):
        for i, v in enumerate(vals[:w]):
            if names[i] or not v.startswith('@'): continue
            p = norm(v)
            if take(i, p): continue
            c = pmap[t].get(p)
            if c and c not in used and c in cols: names[i] = c; used.add(c)
    for i in range(w):
        if names[i]: continue
        for cand in rnames[t].get(i, []):
            if take(i, cand): break
    if w and not names[0]:
        for c in ['id' + t, 'id', 'numero'] + difflib.get_close_matches('id' + t, [c for c in cols if c.startswith('id')], 1, 0.8):
            if c in cols and c not in used: names[0] = c; used.add(c); break
    # fuzzy pass for what is left
    for vals in inserts:
        for i, v in enumerate(vals[:w]):
            if names[i] or not v.startswith('@'): continue
            left = [c for c in cols if c not in used]
            m = difflib.get_close_matches(norm(v), [norm(c) for c in left], 1, 0.75)
            if m:
                c = left[[norm(c) for c in left].index(m[0])]; names[i] = c; used.add(c)
    # positions read into a named property: that name (most common over the read sites)
    for i in range(w):
        if names[i]: continue
        cnt = collections.Counter(n for n in map(norm, rnames[t].get(i, [])) if len(n) > 2 and not n.isdigit() and n not in used)
        if cnt: names[i] = cnt.most_common(1)[0][0][:40]; used.add(names[i])
    # named columns (update set / insert column lists) still without a place: a free position of the same kind
    kind = lambda ty: {'S': 'S', 'datetime': 'D', 'time': 'D'}.get(ty, 'N')
    for c in sorted(setcols[t] - used) + sorted(set(cols) - setcols[t] - used):
        if c in used or not re.match(r'^[a-z_]\w*$', c): continue
        for i in range(w):
            pt = info['pos'].get(i, '-').split('/')[0]
            if not names[i] and (pt in ('-', 'val') or kind(TYP.get(pt, 'S')) == kind(guess(c))):
                names[i] = c; used.add(c); break
    for i in range(w):
        if names[i]: continue
        cands = [norm(v[i])[:40] for v in inserts if i < len(v) and v[i].startswith('@')] + [norm(x)[:40] for x in rnames[t].get(i, [])]
        cands = [c for c in cands if c and c not in used and not c.isdigit()]
        names[i] = cands[0] if cands else 'col%d' % i
        if names[i] in used: names[i] = 'col%d' % i
        used.add(names[i])
    if not inserts:
        if not w and ('id' + t) in cols: names.append('id' + t); used.add('id' + t)
        names += [c for c in cols if c not in used]
    if not names: names = ['id' + t]
    types = []
    for i, c in enumerate(names):
        pt = info['pos'].get(i)
        if pt and '/' in pt:  # readers disagree: the type most read outside the import tools
            alts = pt.split('/'); pt = max(alts, key=lambda a: (rtypes[t][i][a], -alts.index(a)))
        types.append(TFIX.get((t, i)) or (TYP[pt] if pt and pt not in ('-', 'val') else guess(c)))
    autoinc = bool(names) and types[0] in ('int', 'smallint', 'bigint', 'S') and re.match('id|numero', names[0]) and (
        names[0] in ('id' + t, 'id', 'numero') or all(v and v[0].lower() == 'null' for v in inserts) and inserts)
    if autoinc: types[0] = 'int'
    nstr = types.count('S')
    s = 'varchar(255)' if nstr <= 40 else 'text'
    lines = []
    for i, (c, ty) in enumerate(zip(names, types)):
        if ty == 'S': ty = s
        if i == 0 and autoinc: d = ' not null auto_increment primary key'
        elif ty.startswith(('datetime', 'time', 'longblob')): d = ''
        elif ty in ('varchar(255)', 'text'): d = " default ''"
        else: d = ' default 0'
        lines.append('%s %s%s' % (c if re.match(r'^(id[a-z0-9_]*|[a-z0-9]+_[a-z0-9_]+)$', c) else '`%s`' % c, ty, d))
    return lines, note

def emit(path, names, head):
    with open(path, 'w', encoding='utf-8', newline='\n') as o:
        o.write(head)
        for t in names:
            if t in DEF:
                o.write('create table if not exists `%s` (%s);\n' % (t, DEF[t])); continue
            lines, note = layout(t, tables[t])
            if t in CONFLITS or note:
                o.write('-- %s: %s\n' % (t, note or 'the code disagrees with itself on this table; layout follows the reads'))
            o.write('create table if not exists `%s` (%s);\n' % (t, ', '.join(lines)))

os.makedirs(OUT, exist_ok=True)
comp = [t for t in tables if t not in VENDOR and t not in SKIP and not tables[t]['imp'] and t != 'version_rensatix' and re.match(r'^\w+$', t)]
emit(os.path.join(OUT, 'rensatix.sql'), comp,
     '-- RENSATIX company schema (one database per company). Column order = the order the code reads after\n'
     '-- `select *` and writes with `insert ... values(...)`. The 4 eval_* events are created by Entites/EventMysql.cs.\n'
     'set names utf8mb4; set default_storage_engine = InnoDB;\n'
     'create table if not exists version_rensatix (major int not null, minor int not null, build int not null);\n')
tables.setdefault('merchant', {'cols': [], 'pos': {}, 'ins': {}, 'imp': False})
with open(os.path.join(OUT, 'vendeurs.sql'), 'w') as o: pass
emit(os.path.join(OUT, 'vendeurs.sql'), sorted(VENDOR - {'merchant'}),
     '-- Vendor databases the jobs use: pelvinia (Contrôle Rensatix) and the online inventory schema (merchant).\n'
     'set names utf8mb4;\ncreate database if not exists pelvinia character set utf8mb4;\nuse pelvinia;\n')
with open(os.path.join(OUT, 'vendeurs.sql'), 'a') as o:
    o.write('create database if not exists rensatix_online_inventory character set utf8mb4;\nuse rensatix_online_inventory;\n')
emit('/tmp/merchant.sql', ['merchant'], '')
open(os.path.join(OUT, 'vendeurs.sql'), 'a').write(open('/tmp/merchant.sql').read())
