// Stand-in for the vendor's invoicing backend: the product-set calls of the sales screen (validate a set, save a set line,
// delete a set line), written from what frmTransaction2 sends and reads, over the company's own tables.
using Interfaces.Entites;
using Interfaces.Http;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using TypeTransac = Interfaces.Entites.Transaction.TypeDeTransaction;

namespace Backend
{
    class Facturation
    {
        readonly MySqlConnection connexion;
        readonly Request requete;
        readonly Response.Facturation reponse;
        MySqlTransaction transaction;

        public Facturation(MySqlConnection connexion, Request requete, Response.Facturation reponse)
        {
            this.connexion = connexion;
            this.requete = requete;
            this.reponse = reponse;
        }

        #region Accès aux données
        MySqlCommand Commande(string sql, object[] valeurs)
        {
            var cmd = new MySqlCommand(sql, connexion, transaction);
            for (int i = 0; i < valeurs.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, valeurs[i] ?? DBNull.Value);
            return cmd;
        }

        List<T> Lire<T>(string sql, Func<MySqlDataReader, T> lecture, params object[] valeurs)
        {
            var lst = new List<T>();
            using (var cmd = Commande(sql, valeurs))
            using (var rdr = cmd.ExecuteReader())
                while (rdr.Read())
                    lst.Add(lecture(rdr));
            return lst;
        }

        object Scalaire(string sql, params object[] valeurs)
        {
            using (var cmd = Commande(sql, valeurs))
            {
                var v = cmd.ExecuteScalar();
                return v == DBNull.Value ? null : v;
            }
        }

        long Executer(string sql, params object[] valeurs)
        {
            using (var cmd = Commande(sql, valeurs))
            {
                cmd.ExecuteNonQuery();
                return cmd.LastInsertedId;
            }
        }

        static decimal Dec(MySqlDataReader r, int i) => r.IsDBNull(i) ? 0 : Convert.ToDecimal(r.GetValue(i));
        static string Txt(MySqlDataReader r, int i) => r.IsDBNull(i) ? string.Empty : r.GetString(i);
        static DateTime Date(MySqlDataReader r, int i) => r.IsDBNull(i) ? new DateTime() : r.GetDateTime(i);
        static object Nul(decimal v) => v == 0 ? null : (object)v;
        #endregion

        #region ValiderEnsembleDeProduits
        // Les produits de l'ensemble, tels que la fenêtre de transaction les lit (prix réel et transport du dernier stock).
        List<EnsembleProduit.Detail> DetailsEnsemble(int idEnsemble) => Lire(
            @"select epd.idensemble, epd.idproduit, epd.quantite, epd.prix_detail, epd.ligne, p.descriptionfr, p.descriptionan, um.codefr, um.codean,
if (c.mode_reservation = 0 or c.aucune_incidence != 4, (select s.coutachat from stock as s where s.idproduit = p.id order by s.id desc limit 1), p.coutmoyen),
p.numero, (select s.prixtransport from stock as s where s.idproduit = p.id order by s.id desc limit 1),
(select s.prixdetail from stock as s where s.idproduit = p.id order by s.id desc limit 1)
from ensemble_produit_detail as epd join produit as p on p.id = epd.idproduit join unite_vente as um on um.id = p.unitemesureproduit
join categories as c on c.idcategories = p.categorieproduit where epd.idensemble = @p0 order by epd.ligne",
            r => new EnsembleProduit.Detail(r.GetInt32(0), r.GetInt32(1))
            {
                Quantite = Dec(r, 2), PrixDetail = Dec(r, 3), PrixDetailAffichage = Dec(r, 3), Ligne = r.GetInt32(4),
                DescriptionProduitFr = Txt(r, 5), DescriptionProduitAn = Txt(r, 6), UM = Txt(r, requete.IsAnglais ? 8 : 7),
                Cout = Dec(r, 9), CodeProduit = Txt(r, 10), Provision = Dec(r, 11), PrixReel = Dec(r, 12)
            }, idEnsemble);

        Categorie CategorieParId(int id) => Lire("select idcategories, code, mode_reservation, aucune_incidence, retour, descriptionfr, descriptionan, idcompte_gl_vente from categories where idcategories = @p0",
            r => new Categorie(r.GetInt32(0), Txt(r, 1))
            {
                ModeDeReservation = (Categorie.ModeReservation)r.GetInt16(2), AucuneIncidenceEnInv = (Categorie.AucuneIncidenceInv)r.GetInt16(3),
                RetourEnInv = (Categorie.Retour)r.GetInt16(4), DescriptionFr = Txt(r, 5), DescriptionAn = Txt(r, 6), IdCompteGLVente = r.IsDBNull(7) ? 0 : r.GetInt32(7)
            }, id).FirstOrDefault();

        Stock DernierStock(int idProduit) => Lire("select id, idproduit, numero, prixdetail, fournisseur, prixtransport, coutachat, idsuccursale, geler_prix, prix_liquidation from stock where idproduit = @p0 order by id desc limit 1",
            r => new Stock(r.GetInt32(0), r.GetInt32(1), r.IsDBNull(2) ? 0 : r.GetInt32(2))
            {
                PrixDetail = (double)Dec(r, 3), Fournisseur = Txt(r, 4), PrixTransport = (double)Dec(r, 5), CoutAchat = (double)Dec(r, 6),
                IdSuccursale = r.IsDBNull(7) ? 0 : r.GetInt32(7), GelerPrix = Dec(r, 8) != 0, PrixLiquidation = r.IsDBNull(9) ? (decimal?)null : Dec(r, 9)
            }, idProduit).FirstOrDefault();

        // En main (localisations) moins réservé (priorités) des stocks du produit, dans une succursale ou toutes (0).
        Structs.StructInventaire Inventaire(int idProduit, int idSuccursale, Parametre.CalculQuantiteDisponible calcul)
        {
            decimal enMain = Convert.ToDecimal(Scalaire("select ifnull(sum(ls.quantite), 0) from localisationstock as ls join stock as s on s.id = ls.idstock join localisation as l on l.id = ls.idlocalisation " +
                "where s.idproduit = @p0 and (@p1 = 0 or l.idsuccursale = @p1)", idProduit, idSuccursale));
            decimal reserve = Convert.ToDecimal(Scalaire("select ifnull(sum(tp.quantite), 0) from transactions_priorite as tp join transactions_detail as d on d.idtransactions_detail = tp.idtransactions_detail " +
                "where d.idproduit = @p0 and (@p1 = 0 or tp.idsuccursale = @p1)", idProduit, idSuccursale));
            return new Structs.StructInventaire(0, 0, string.Empty, enMain, reserve, 0, calcul);
        }

        public void ValiderEnsembleDeProduits()
        {
            var q = requete.GetFacturation.GetProduitValidating;
            int idEnsemble = q.EnsembleProduit.IdEnsemble;
            var details = DetailsEnsemble(idEnsemble);
            reponse.GetProduitValidating.EnsembleDetails = details;

            var v = reponse.GetValiderProduitEnsemble;
            v.IdEnsemble = idEnsemble;
            v.Client = Lire("select idclient, numero, appliquer_rabais_facturation from client_s where idclient = @p0",
                r => new Interfaces.Comptabilite.Client(r.GetInt32(0), Txt(r, 1)) { AppliquerRabaisFacturation = Dec(r, 2) != 0 }, q.IdClient).FirstOrDefault();
            v.Param = Lire("select gestion_du_cout, calcul_quantite_disponible from parametre order by numero limit 1",
                r => new Parametre { GestionCout = (Parametre.GestionDuCout)Dec(r, 0), CalculDeLaQuantiteDisponible = (Parametre.CalculQuantiteDisponible)Dec(r, 1) }).FirstOrDefault() ?? new Parametre();
            var succursalesActives = Lire("select numero from succursale where statut = 1", r => r.GetInt32(0));
            v.Details = new List<Response.Facturation.ValiderProduitEnsemble.Detail>();
            foreach (var dtl in details)
            {
                var d = new Response.Facturation.ValiderProduitEnsemble.Detail();
                int idCategorie = 0;
                d.Produit = Lire("select id, numero, actif, coutmoyen, prix1, prix2, prix3, cout_promotion, prix_promotion, du_promotion, au_promotion, fin_promo_coutant, escompte_promotion, categorieproduit, descriptionfr, descriptionan from produit where id = @p0",
                    r =>
                    {
                        idCategorie = r.IsDBNull(13) ? 0 : r.GetInt32(13);
                        return new Produit(r.GetInt32(0), Txt(r, 1))
                        {
                            Actif = Dec(r, 2) != 0, CoutMoyen = (double)Dec(r, 3), Prix1 = (float)Dec(r, 4), Prix2 = (float)Dec(r, 5), Prix3 = (float)Dec(r, 6),
                            CoutPromotion = (float)Dec(r, 7), PrixPromotion = (float)Dec(r, 8), DuPromotion = Date(r, 9), AuPromotion = Date(r, 10),
                            FinPromoCoutant = r.IsDBNull(11) ? (DateTime?)null : r.GetDateTime(11), EscomptePromotion = r.IsDBNull(12) ? (decimal?)null : Dec(r, 12),
                            IdCategorie = idCategorie, DescriptionFr = Txt(r, 14), DescriptionAn = Txt(r, 15)
                        };
                    }, dtl.IdProduit).First();
                d.Categorie = CategorieParId(idCategorie);
                var dernier = DernierStock(dtl.IdProduit);
                // Seules les catégories qui réservent tiennent un stock sur la ligne.
                if (d.Categorie != null && d.Categorie.ModeDeReservation != Categorie.ModeReservation.nonApplicable)
                    d.Stock = dernier;
                d.InfoProduit = new Structs.StructInfoProduit { cout = dernier != null ? (decimal)dernier.CoutAchat : 0, prix = dernier != null ? (decimal)dernier.PrixDetail : 0, fourn = dernier?.Fournisseur ?? string.Empty };
                d.InventaireParProduit = Inventaire(dtl.IdProduit, 0, v.Param.CalculDeLaQuantiteDisponible);
                d.InventaireParProduitEtSucc = Inventaire(dtl.IdProduit, q.IdSuccursaleTransaction, v.Param.CalculDeLaQuantiteDisponible);
                d.EntentesParProduit = EntentesParProduit(q.IdClient, dtl.IdProduit);
                d.EntentesParCategorie = EntentesParCategorie(q.IdClient, idCategorie);
                // Choix du stock : hors soumission, pour une catégorie qui réserve, quand plus d'une succursale active en a de disponible
                // ou que la succursale de la transaction n'en a pas alors qu'une autre en a.
                if (q.TypeTransaction != TypeTransac.soumission && d.Categorie != null && d.Categorie.ModeDeReservation != Categorie.ModeReservation.nonApplicable && succursalesActives.Count > 1)
                {
                    int avecDisponible = succursalesActives.Count(s => Inventaire(dtl.IdProduit, s, v.Param.CalculDeLaQuantiteDisponible).disponible > 0);
                    d.AfficherSelection = avecDisponible > 1 || (avecDisponible == 1 && d.InventaireParProduitEtSucc.disponible <= 0);
                }
                v.Details.Add(d);
            }
        }

        // Ententes du client en vigueur aujourd'hui (commencées, et non échues quand elles prennent fin).
        const string EnVigueur = "ent.date <= now() and (ent.prend_fin_apres_valide_jusquau = 0 or ent.valide_jusquau is null or date(ent.valide_jusquau) >= curdate())";

        List<EntentePrixClient.Client> EntentesParProduit(int idClient, int idProduit) => Lire(
            "select ec.identente, ec.escompte, ec.escompte_02, ec.escompte_03, ec.type_prix, ep.prix_special, ent.valide_jusquau, ent.prend_fin_apres_valide_jusquau, ent.date from entente_prix_client_client as ec " +
            "join entente_prix_client_produit as ep on ep.identente = ec.identente and ep.idproduit = @p1 join entente_prix_client as ent on ent.identente_prix_client = ec.identente where ec.idclient = @p0 and " + EnVigueur,
            r => new EntentePrixClient.Client(r.GetInt32(0), idClient)
            {
                Escompte = Dec(r, 1), Escompte02 = Dec(r, 2), Escompte03 = Dec(r, 3), TypePrix = (EntentePrixClient.TypeDePrix)Dec(r, 4), PrixSpecial = Dec(r, 5),
                ValideJusquau = r.IsDBNull(6) ? (DateTime?)null : r.GetDateTime(6), EntenteExpire = Dec(r, 7) != 0, EntrerEnVigueur = Date(r, 8)
            }, idClient, idProduit);

        List<EntentePrixClient.Categorie> EntentesParCategorie(int idClient, int idCategorie) => Lire(
            "select ec.identente, cat.fabricant, cat.escompte, cat.escompte_02, cat.escompte_03, cat.type_prix, ent.valide_jusquau, ent.prend_fin_apres_valide_jusquau, ent.date from entente_prix_client_client as ec " +
            "join entente_prix_client_categorie as cat on cat.identente = ec.identente and cat.idcategorie = @p1 join entente_prix_client as ent on ent.identente_prix_client = ec.identente where ec.idclient = @p0 and " + EnVigueur,
            r => new EntentePrixClient.Categorie(r.GetInt32(0), idCategorie, Txt(r, 1))
            {
                Escompte = Dec(r, 2), Escompte2 = Dec(r, 3), Escompte3 = Dec(r, 4), TypePrix = (EntentePrixClient.TypeDePrix)Dec(r, 5),
                ValideJusquau = r.IsDBNull(6) ? (DateTime?)null : r.GetDateTime(6), EntenteExpire = Dec(r, 7) != 0, EntrerEnVigueur = Date(r, 8)
            }, idClient, idCategorie);
        #endregion

        #region EnregistrerDetail
        public void EnregistrerDetail()
        {
            var q = requete.GetFacturation.GetEnregistrerDetail;
            var res = reponse.GetEnregistrerDetail;
            var t = q.Transaction;
            bool nouveau = q.IdEnsembleTransaction == 0;
            res.LignesTransactionEnsembleDetail = new List<EnsembleProduit.Detail>();

            if (q.Quantite == 0)
            {
                if (nouveau) res.ValidationEnsembleQuantiteAZero = false;
                else res.ValidationQuantiteAZero = false;
                return;
            }

            transaction = connexion.BeginTransaction();
            if (nouveau)
            {
                var ensemble = Lire("select idensemble, geler_prix from ensemble_produit where code_ensemble = @p0", r => (id: r.GetInt32(0), geler: Dec(r, 1) != 0), q.CodeProduit).FirstOrDefault();
                var details = q.DetailsEnsemble ?? new List<EnsembleProduit.Detail>();
                if (ensemble.id == 0 || details.Count == 0 || Convert.ToInt32(Scalaire("select count(*) from ensemble_produit_detail where idensemble = @p0", ensemble.id)) == 0)
                {
                    res.ValidationEnsembleVide = false;
                    return;
                }
                // Ce que la requête ne porte pas vient des lignes de la compagnie : la description du produit et la quantité requise
                // (quantité du produit dans l'ensemble x quantité de l'ensemble).
                foreach (var d in details)
                {
                    if (string.IsNullOrEmpty(d.DescriptionProduitFr) || string.IsNullOrEmpty(d.DescriptionProduitAn))
                        Lire("select descriptionfr, descriptionan from produit where id = @p0", r => (fr: Txt(r, 0), an: Txt(r, 1)), d.IdProduit).ForEach(p =>
                        {
                            if (string.IsNullOrEmpty(d.DescriptionProduitFr)) d.DescriptionProduitFr = p.fr;
                            if (string.IsNullOrEmpty(d.DescriptionProduitAn)) d.DescriptionProduitAn = p.an;
                        });
                    if (d.QteEnCours == 0) d.QteEnCours = d.Quantite * q.Quantite;
                }
                // Un produit qui attend un choix (stock, quantité insuffisante) revient à l'écran avant tout enregistrement.
                if (!q.SkipValidationEnsemble && details.Any(d => d.ActionEnCours != null))
                {
                    res.DetailsEnsemble = details;
                    return;
                }

                int ligne = Convert.ToInt32(Scalaire("select ifnull(max(ligne), 0) + 1 from transactions_detail where idtransaction = @p0", t.IdTransaction));
                decimal? prixEnsemble = ensemble.geler && q.Prix != 0 ? q.Prix : (decimal?)null;
                int idTransacEnsemble = (int)Executer("insert into transactions_ensemble_produit values(null, @p0, @p1, @p2, @p3, @p4, @p5, @p6);",
                    t.IdTransaction, ensemble.id, q.Quantite, Vide(q.Description), Vide(q.Note), Vide(q.Pieces), prixEnsemble);
                object idFacture = FactureDeLaTransaction(t);
                foreach (var d in details)
                {
                    var categorie = CategorieParId(Convert.ToInt32(Scalaire("select categorieproduit from produit where id = @p0", d.IdProduit) ?? 0));
                    int? idStock = d.IdStock > 0 ? d.IdStock : (categorie != null && categorie.ModeDeReservation != Categorie.ModeReservation.nonApplicable && t.TypeTransaction != TypeTransac.soumission ? DernierStock(d.IdProduit)?.IdStock : null);
                    decimal qte = d.Quantite * q.Quantite;
                    string description = requete.IsAnglais ? d.DescriptionProduitAn : d.DescriptionProduitFr;
                    d.IdLigneTransaction = InsererLigne(t, idFacture, d.IdProduit, idStock, ligne, qte, d.Cout, d.PrixDetail, d.Escompte, description, d.Provision, idTransacEnsemble);
                    d.IdStock = idStock ?? 0;
                    d.ActionEnCours = null;
                    res.LignesTransactionEnsembleDetail.Add(d);
                }
                res.Nouveau = true;
                res.TransactionEnsemble = new Transaction.EnsembleProduit(idTransacEnsemble, t.IdTransaction, ensemble.id, q.Quantite, q.Description, q.Note, q.Pieces, prixEnsemble);
            }
            else
            {
                // La quantité de l'ensemble change : chaque ligne suit (quantité du produit dans l'ensemble x quantité de l'ensemble).
                var lignes = Lire("select d.idtransactions_detail, d.description, ifnull(d.qte_expedie, 0), ifnull(epd.quantite, 0) from transactions_detail as d " +
                    "join transactions_ensemble_produit as tep on tep.idtransactions_ensemble = d.idtransactions_ensemble " +
                    "left join ensemble_produit_detail as epd on epd.idensemble = tep.idensemble and epd.idproduit = d.idproduit where d.idtransactions_ensemble = @p0",
                    r => (id: r.GetInt32(0), description: Txt(r, 1), expedie: Dec(r, 2), parEnsemble: Dec(r, 3)), q.IdEnsembleTransaction);
                if (q.Quantite < 0 && (t.TypeTransaction == TypeTransac.soumission || t.TypeTransaction == TypeTransac.bonDeVente))
                {
                    res.ValidationQuantiteNegative = false;
                    res.ProduitEnErreur = string.Join(", ", lignes.Select(l => l.description));
                    return;
                }
                var sousExpedie = lignes.Where(l => l.parEnsemble * q.Quantite < l.expedie).ToList();
                if (sousExpedie.Count > 0)
                {
                    res.ValidationQuantiteInferieureAExpedier = false;
                    res.ProduitEnErreur = string.Join(", ", sousExpedie.Select(l => l.description));
                    return;
                }
                Executer("update transactions_ensemble_produit set quantite = @p1, description = @p2, note = @p3, piece = @p4 where idtransactions_ensemble = @p0;",
                    q.IdEnsembleTransaction, q.Quantite, Vide(q.Description), Vide(q.Note), Vide(q.Pieces));
                foreach (var l in lignes.Where(l => l.parEnsemble != 0))
                    Executer("update transactions_detail set qte_vendue = @p1 where idtransactions_detail = @p0", l.id, l.parEnsemble * q.Quantite);
                res.Nouveau = false;
                res.TransactionEnsemble = Lire("select idtransactions_ensemble, idtransaction, idensemble, quantite, description, note, piece, prix from transactions_ensemble_produit where idtransactions_ensemble = @p0",
                    r => new Transaction.EnsembleProduit(r.GetInt32(0), r.GetInt32(1), r.GetInt32(2), Dec(r, 3), Txt(r, 4), Txt(r, 5), Txt(r, 6), r.IsDBNull(7) ? (decimal?)null : Dec(r, 7)), q.IdEnsembleTransaction).FirstOrDefault();
            }
            transaction.Commit();
        }

        static object Vide(string s) => string.IsNullOrEmpty(s) ? null : s;

        // Sur une facture, les lignes vont à la facture de la transaction, comme une ligne ordinaire.
        object FactureDeLaTransaction(Transaction t) => t.TypeTransaction == TypeTransac.facture || t.TypeTransaction == TypeTransac.factureDirecte
            ? Scalaire("select idtransactions_facture from transactions_facture where idtransaction = @p0 order by idtransactions_facture desc limit 1", t.IdTransaction) : null;

        // L'insertion positionnelle d'une ligne de transaction, comme l'écrit le programme (Transaction.Detail.Insert2 : zéros à null).
        int InsererLigne(Transaction t, object idFacture, int idProduit, int? idStock, int ligne, decimal qte, decimal cout, decimal prix, decimal escompte, string description, decimal provision, int idTransacEnsemble)
        {
            object idUm = Scalaire("select unitemesureproduit from produit where id = @p0", idProduit);
            decimal qteExpedie = t.TypeTransaction == TypeTransac.factureDirecte ? qte : 0;
            return (int)Executer("insert into transactions_detail values(null, @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, null,0,null,@p17,@p18,@p19,@p20,@p21,@p22,@p23,@p24);",
                t.IdTransaction, idFacture, idProduit, idStock, null, idUm != null && Convert.ToInt32(idUm) != 0 ? idUm : null, null, ligne, Nul(qte), Nul(qteExpedie), Nul(cout), Nul(prix), Nul(escompte),
                Vide(description), null, null, Nul(provision), idTransacEnsemble, Nul(prix), null, null, null, 0, 0, null);
        }
        #endregion

        #region SupprimerDetail
        public void SupprimerDetail()
        {
            var q = requete.GetFacturation.GetSupprimerDetail;
            var res = reponse.GetSupprimerDetail;
            var t = q.TransactionEnCours;
            int idTransacEnsemble = q.DetailTransactionSelectionner.IdTransactionEnsemble ?? 0;
            var lignes = Lire("select d.idtransactions_detail, ifnull(d.description, ''), ifnull(d.qte_vendue, 0), d.idfacture, d.cout_geler, " +
                "(select ifnull(sum(f.montant_paye), 0) from fournisseur_s_facture_detail as f where f.idtransaction_detail = d.idtransactions_detail), " +
                "(select count(*) from detail_commande as c where c.sequence_bv = d.idtransactions_detail), " +
                "(select count(*) from livraisons_localisation as l where l.iddetail_transac = d.idtransactions_detail) " +
                "from transactions_detail as d where d.idtransactions_ensemble = @p0 and d.idtransaction = @p1",
                r => (id: r.GetInt32(0), description: r.GetString(1), qte: Dec(r, 2), facture: !r.IsDBNull(3) && r.GetInt32(3) > 0, geler: Dec(r, 4) != 0,
                      paye: Dec(r, 5), commande: Convert.ToInt32(r.GetValue(6)), livre: Convert.ToInt32(r.GetValue(7))), idTransacEnsemble, t.IdTransaction);

            if (!q.SkipperValidations)
            {
                // Le premier motif trouvé, dans l'ordre où l'écran les lit.
                var l = lignes.FirstOrDefault(x => x.paye > 0);
                if (l.id != 0) { res.MontantInstallationPayer = true; res.DescriptionProduitValidation = l.description; return; }
                l = lignes.FirstOrDefault(x => x.geler);
                if (l.id != 0) { res.DetailFlaggerDansPayable = true; res.DescriptionProduitValidation = l.description; return; }
                l = lignes.FirstOrDefault(x => x.facture || x.livre > 0);
                if (l.id != 0) { res.LigneEnTraitement = true; res.DescriptionProduitValidation = l.description; return; }
                l = lignes.FirstOrDefault(x => x.qte > 0 && x.commande > 0);
                if (l.id != 0) { res.FaitPartieDuneCommande = true; res.DescriptionProduitValidation = l.description; return; }
                res.ContientRetourMarchandise = lignes.Any(x => x.qte < 0);
                return;
            }

            transaction = connexion.BeginTransaction();
            foreach (var l in lignes)
            {
                Executer("delete from transactions_detail where idtransactions_detail = @p0;", l.id);
                if (t.TypeTransaction == TypeTransac.bonDeVente)
                    Executer("delete from transactions_priorite where idtransactions_detail = @p0;", l.id);
            }
            Executer("delete from transactions_ensemble_produit where idtransactions_ensemble = @p0;", idTransacEnsemble);
            // Les numéros de ligne sont repris dans l'ordre des groupes, un ensemble gardant un seul numéro (ResequencerNumeroDeLigne).
            var restantes = Lire("select dtl.idtransactions_detail, dtl.idtransactions_ensemble, (select g.ordre from transactions_groupe as g where g.idgroupe_transaction = dtl.idgroupe) Ordre " +
                "from transactions_detail as dtl where dtl.idtransaction = @p0 order by isnull(Ordre), Ordre, dtl.ligne", r => (id: r.GetInt32(0), ensemble: r.IsDBNull(1) ? 0 : r.GetInt32(1)), t.IdTransaction);
            var numeros = new Dictionary<int, int>();
            int numero = 0;
            foreach (var r in restantes)
            {
                int n = r.ensemble != 0 && numeros.ContainsKey(r.ensemble) ? numeros[r.ensemble] : ++numero;
                if (r.ensemble != 0) numeros[r.ensemble] = n;
                Executer("update transactions_detail set ligne = @p1 where idtransactions_detail = @p0", r.id, n);
            }
            transaction.Commit();
        }
        #endregion
    }
}
