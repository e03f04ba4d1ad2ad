/*
 * Creates the stock record that holds merchandise returned on a transaction line, and builds the
 * notification that tells the seller about a return. The three stock methods follow the same path:
 * find the source stock, or the product's latest stock, copy its pricing and supplier data into a
 * new stock with a fresh number, then move the quantities listed in an optional return
 * notification from their current locations onto the new stock, logging an inventory movement for
 * each change. Whatever quantity the notification does not cover is placed in a return location.
 * The first method opens its own connection for the notification work, the second runs everything
 * on the caller's command, and the mobile variant also attributes movements to a given user.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using static RENSATIX.Entites.MouvementInv;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Cette méthode est éclatée dans entites dépendances 
        /// elle doit être extraite dans un assembly support.
        /// Ne pas ajouter de code ici
        /// </summary>
        public static void NotifierVendeurRetourMarchandise(Entites.Transaction.Detail dtl, Entites.Transaction transac, string comment)
        {
            // The notification targets one user, the transaction's seller, so the group is set to
            // none.
            RENSATIX.Entites.Notification notif = new RENSATIX.Entites.Notification();
            notif.AGroupeUsager = RENSATIX.Entites.Notification.GroupNotification.aucun;
            notif.AUsager = transac.IdUsagerVendeur;
            // The message text follows the interface language; both versions carry the line
            // number, the signed-in user's full name and the line description, in that order.
            if (Langue.IsAnglais())
            {
                notif.Commentaire = string.Format("Return merchandise was done on line {0} by {1} | {2}",
                dtl.Ligne, Auth.Usager.Prenom + " " + Auth.Usager.Nom, dtl.Description);
            }
            else
            {
                notif.Commentaire = string.Format("Un retour de marchandise a été fait ligne {0} par {1} | {2}",
                dtl.Ligne, Auth.Usager.Prenom + " " + Auth.Usager.Nom, dtl.Description);
            }
            // The optional comment is appended only when it has visible characters; null, empty or
            // whitespace-only text leaves the message unchanged.
            if (!string.IsNullOrWhiteSpace(comment))
            {
                if (Langue.IsAnglais())
                {
                    notif.Commentaire += string.Format(" | Comment : {0}", comment);
                }
                else
                {
                    notif.Commentaire += string.Format(" | Commentaire : {0}", comment);
                }
            }
            // The sender, branch and date come from the current session and clock, while the
            // transaction line id and reference tie the notification back to the returned line.
            notif.commentaireGlobal = Langue.GetChaine("RetourMarchandise");
            notif.Date = DateTime.Now;
            notif.DeUsager = Auth.Usager.Id;
            notif.idLigneTransaction = dtl.IdLigneTransaction;
            notif.numReference = transac.Reference.ToString();
            notif.typeNotification = Entites.Notification.TypeNotification.retourMarchandise;
            notif.IdSuccursale = Auth.IdSuccursale;
            notif.Insert(true);
        }

        public static int CreerNouveauStockPourRetour(int ceProduit, int duStock, decimal cetteQuantite, int idLigneTransaction, Provenance prov, 
            Entites.Transaction transac, int idSuccursale, int? idNotificationRetourProduit = null)
        {
            // The source stock is looked up by its id first; when that finds nothing, the
            // product's most recent stock is used, so the new stock can still inherit prices and
            // supplier data.
            Stock stk = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(duStock, null, null, true);
            if (stk == null) stk = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(ceProduit, null, null, true);
            Stock newStock = new Stock();
            newStock.idProduit = ceProduit;
            // The new stock's number is drawn here and reused below to find the saved row's id.
            newStock.numero = Entites.Parametre.GetProchainNoStockEtIncrementer(null, null);                                                 // Parametre
            // Both dates are set to DateTime.MinValue (January 1 of year 1) rather than a real
            // date.
            newStock.dateDebut = new DateTime(1, 1, 1);
            newStock.dateReception = new DateTime(1, 1, 1);
            newStock.etiquette = "";
            newStock.quantiteDebut = cetteQuantite;
            newStock.bonCommande = "";
            newStock.IdSuccursale = idSuccursale;
            // With a source stock, retail price, supplier, transport price, purchase cost, dye lot
            // and packaging figures are copied; without one, only supplier and dye lot are set, to
            // empty strings, and the rest keep their defaults.
            if (stk != null)
            {
                newStock.PrixDetail = stk.PrixDetail;
                newStock.fournisseur = stk.fournisseur;
                newStock.prixTransport = stk.prixTransport;
                newStock.coutAchat = stk.coutAchat;
                newStock.lotTeinture = stk.lotTeinture;
                newStock.NbreUnite = stk.NbreUnite;
                newStock.ContenantTotal = stk.ContenantTotal;
                newStock.BoiteParPalette = stk.BoiteParPalette;
            }
            else
            {
                newStock.fournisseur = string.Empty;
                newStock.lotTeinture = string.Empty;
            }
            Stock.EnregistrerStock(newStock);
            // The id is not read from newStock after saving but fetched again by stock number and
            // product, so the number set above must identify the saved row.
            int retStockId = Stock.GetIdStockParNumeroStockEtIdProduit(newStock.numero, ceProduit,null,null);

            // When a return notification is given, its listed locations are moved onto the new
            // stock over a separate connection that is opened here and then closed and disposed
            // after the loop.
            if (idNotificationRetourProduit != null)
            {
                Connexion conn = new Connexion(true);
                ((MySqlConnection)conn.MySqlCommande.Connection).Open();
                List<Notification.Retour.Produit.Localisation> lstLoc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetNotification.GetLstLocalisationPourNotificationProduitRetour(conn.MySqlCommande, idNotificationRetourProduit.Value);
                foreach (Notification.Retour.Produit.Localisation loc in lstLoc)
                {
                    LocalisationStock locStock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(conn.MySqlCommande, loc.IdLocStock);
                    // A location stock that cannot be found is skipped, so its quantity stays in
                    // the remainder that is placed further down.
                    if (locStock == null)
                    {
                        // Cas impossible à priori
                    }
                    else
                    {
                        // qteTemp is the quantity left at the original location after the returned
                        // amount is taken out, and the movement is logged with its negated value;
                        // for example, 10 on hand with 3 returned leaves 7 and logs -7.
                        decimal qteTemp = locStock.quantite - loc.Quantite;
                        locStock.quantite = locStock.quantite - loc.Quantite;
                        locStock.Update(conn.MySqlCommande, loc.IdSuccursale);
                        MouvementInv mvt = new MouvementInv(conn.MySqlCommande, ceProduit, locStock.idStock, 
                            transac.Reference.ToString(), string.Empty, 
                            Convert.ToDouble(qteTemp * -1), prov, ActionPosee.modifier, idSuccursale, locStock.idLocalisation);
                        // A new location stock row in the same location holds the returned amount
                        // under the new stock, and a creation movement is logged for it.
                        LocalisationStock locStockDetail = new LocalisationStock();
                        locStockDetail.idLocalisation = locStock.idLocalisation;
                        locStockDetail.idStock = retStockId;
                        locStockDetail.quantite = loc.Quantite;
                        locStockDetail.Insert(conn.MySqlCommande, loc.IdSuccursale);
                        mvt = new MouvementInv(conn.MySqlCommande, ceProduit, retStockId, transac.Reference.ToString(),
                        string.Empty, Convert.ToDouble(loc.Quantite), prov, ActionPosee.creer, idSuccursale, locStockDetail.idLocalisation);
                        // The notification's location entry is repointed at the new row, then that
                        // amount is taken off what remains to place.
                        loc.UpdateIdLocStock(conn.MySqlCommande, locStockDetail.Id);
                        cetteQuantite = cetteQuantite - loc.Quantite;
                    }
                }
                ((MySqlConnection)conn.MySqlCommande.Connection).Close();
                conn.Dispose();
            }
            // Only a positive remainder is placed; for example, returning 5 with notification
            // locations of 2 and 1 leaves 2 for the branch's return location, while locations
            // adding up to 5 or more leave nothing to place.
            if (cetteQuantite > 0)
            {
                LocalisationStock locStk = new LocalisationStock();   // Cette entité est le résultat de la jointure entre localisation et localisationstock
                locStk.idLocalisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationRetour(idSuccursale);
                locStk.idStock = retStockId;
                locStk.quantite = cetteQuantite;
                Entites.LocalisationStock.Enregistrer(locStk,idSuccursale);
                // This movement is built through the overload that takes no command, unlike the
                // ones in the loop above.
                MouvementInv mvt = new MouvementInv(ceProduit, retStockId, transac.Reference.ToString(), string.Empty, Convert.ToDouble(cetteQuantite), prov, ActionPosee.creer, idSuccursale, locStk.idLocalisation);
            }
            return retStockId;
        }

        /// <summary>
        /// Same flow as CreerNouveauStockPourRetour, but every read and write goes through the
        /// caller's command, so it joins whatever connection and transaction the caller set up; the
        /// return location is passed in as idLocRetour instead of being looked up by branch.
        /// </summary>
        public static int CreerNouveauStockPourRetour2(MySqlCommand commande, int ceProduit, int duStock,
            decimal cetteQuantite, int idLigneTransaction, Provenance prov,Entites.Transaction transac,
            int idLocRetour, int idSuccursale, int? idNotificationRetourProduit = null)
        {
            Stock stk = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande,duStock);
            if (stk == null) stk = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierStockPourProduit(commande, ceProduit);
            Stock newStock = new Stock();
            // The stock number is drawn with the transaction-aware variant when the command is
            // enlisted in a transaction, and with the plain variant otherwise.
            if (commande.Transaction != null)
                newStock.numero = Parametre.GetProchainNoStockEtIncrementerAvecMySqlTransaction(commande);                            // Parametre
            else
                newStock.numero = Parametre.GetProchainNoStockEtIncrementer2(commande);                      // Parametre
            newStock.idProduit = ceProduit;
            newStock.dateDebut = new DateTime(1, 1, 1);
            newStock.dateReception = new DateTime(1, 1, 1);
            newStock.etiquette = "";
            newStock.quantiteDebut = cetteQuantite;
            newStock.bonCommande = "";
            newStock.IdSuccursale = idSuccursale;
            if (stk != null)
            {
                newStock.PrixDetail = stk.PrixDetail;
                newStock.fournisseur = stk.fournisseur;
                newStock.prixTransport = stk.prixTransport;
                newStock.coutAchat = stk.coutAchat;
                newStock.lotTeinture = stk.lotTeinture;
                newStock.NbreUnite = stk.NbreUnite;
                newStock.ContenantTotal = stk.ContenantTotal;
                newStock.BoiteParPalette = stk.BoiteParPalette;
            }
            else
            {
                newStock.fournisseur = string.Empty;
                newStock.lotTeinture = string.Empty;
            }
            // The code after this relies on newStock.id holding the saved row's id, since it is
            // used for the location rows and as the return value.
            newStock.Insert(commande);

            if (idNotificationRetourProduit != null)
            {
                List<Notification.Retour.Produit.Localisation> lstLoc = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetNotification.GetLstLocalisationPourNotificationProduitRetour(commande, idNotificationRetourProduit.Value);
                foreach (Notification.Retour.Produit.Localisation loc in lstLoc)
                {
                    // As in the first method, an unfound location stock is skipped and leaves its
                    // quantity in the remainder.
                    LocalisationStock locStock = Entites.Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(commande, loc.IdLocStock);
                    if (locStock == null)
                    {
                        // Cas impossible à priori
                    }
                    else
                    {
                        decimal qteTemp = locStock.quantite - loc.Quantite;
                        locStock.quantite = locStock.quantite - loc.Quantite;
                        locStock.Update(commande, loc.IdSuccursale);
                        MouvementInv mvt = new MouvementInv(commande, ceProduit, locStock.idStock, 
                            transac.Reference.ToString(), string.Empty, 
                            Convert.ToDouble(qteTemp * -1), prov, ActionPosee.modifier, idSuccursale, locStock.idLocalisation);
                        LocalisationStock locStockDetail = new LocalisationStock();
                        locStockDetail.idLocalisation = locStock.idLocalisation;
                        locStockDetail.idStock = newStock.id;
                        locStockDetail.quantite = loc.Quantite;
                        locStockDetail.Insert(commande, loc.IdSuccursale);
                        mvt = new MouvementInv(commande, ceProduit, newStock.id, transac.Reference.ToString(),
                        string.Empty, Convert.ToDouble(loc.Quantite), prov, ActionPosee.creer, idSuccursale, locStockDetail.idLocalisation);
                        loc.UpdateIdLocStock(commande, locStockDetail.Id);
                        cetteQuantite = cetteQuantite - loc.Quantite;
                    }
                }
            }
            // The remainder goes to the caller's return location; with no notification it is the
            // whole returned quantity.
            if (cetteQuantite > 0)
            {
                LocalisationStock locStk = new LocalisationStock();   // Cette entité est le résultat de la jointure entre localisation et localisationstock
                locStk.idLocalisation = idLocRetour;
                locStk.idStock = newStock.id;
                locStk.quantite = cetteQuantite;
                locStk.Insert(commande, idSuccursale);
                MouvementInv mvt = new MouvementInv(commande, ceProduit, newStock.id, transac.Reference.ToString(), string.Empty , Convert.ToDouble(cetteQuantite), prov, ActionPosee.creer, idSuccursale, locStk.idLocalisation);
            }
            return newStock.id;
        }

        //2023-08-11 Méthode dupliquée de CreerNouveauStockPourRetour2 afin de tracer l'utilisateur spécifique à une ligne retour produit
        public static int CreerNouveauStockPourRetourMobile(MySqlCommand commande, int ceProduit, int duStock,
            decimal cetteQuantite, int idLigneTransaction, Provenance prov, Entites.Transaction transac,
            int idLocRetour, int idSuccursale, int idusager, int? idNotificationRetourProduit = null, string database = null, string address = null)
        {
            // A new GetDatabase2 instance is created here instead of using the shared singleton,
            // and every lookup in this method goes through it.
            RENSATIX.Entites.GetDatabase2 db = new RENSATIX.Entites.GetDatabase2();

            Stock stk = db.GetStock.GetStockParId(commande, duStock);
            if (stk == null) stk = db.GetFacturation.GetDernierStockPourProduit(commande, ceProduit);
            Stock newStock = new Stock();
            // Stock creation matches CreerNouveauStockPourRetour2 step for step; only the location
            // writes and the movements differ below.
            if (commande.Transaction != null)
                newStock.numero = Parametre.GetProchainNoStockEtIncrementerAvecMySqlTransaction(commande);                            // Parametre
            else
                newStock.numero = Parametre.GetProchainNoStockEtIncrementer2(commande);                      // Parametre
            newStock.idProduit = ceProduit;
            newStock.dateDebut = new DateTime(1, 1, 1);
            newStock.dateReception = new DateTime(1, 1, 1);
            newStock.etiquette = "";
            newStock.quantiteDebut = cetteQuantite;
            newStock.bonCommande = "";
            newStock.IdSuccursale = idSuccursale;
            if (stk != null)
            {
                newStock.PrixDetail = stk.PrixDetail;
                newStock.fournisseur = stk.fournisseur;
                newStock.prixTransport = stk.prixTransport;
                newStock.coutAchat = stk.coutAchat;
                newStock.lotTeinture = stk.lotTeinture;
                newStock.NbreUnite = stk.NbreUnite;
                newStock.ContenantTotal = stk.ContenantTotal;
                newStock.BoiteParPalette = stk.BoiteParPalette;
            }
            else
            {
                newStock.fournisseur = string.Empty;
                newStock.lotTeinture = string.Empty;
            }
            newStock.Insert(commande);

            if (idNotificationRetourProduit != null)
            {
                List<Notification.Retour.Produit.Localisation> lstLoc = db.GetNotification.GetLstLocalisationPourNotificationProduitRetour(commande, idNotificationRetourProduit.Value);
                foreach (Notification.Retour.Produit.Localisation loc in lstLoc)
                {
                    LocalisationStock locStock = db.GetLocalisationStock.GetLocalisationStockParId(commande, loc.IdLocStock);
                    if (locStock == null)
                    {
                        // Cas impossible à priori
                    }
                    else
                    {
                        decimal qteTemp = locStock.quantite - loc.Quantite;
                        locStock.quantite = locStock.quantite - loc.Quantite;
                        // The optional database and address values are passed through to each
                        // location stock write; both default to null.
                        locStock.Update(commande, loc.IdSuccursale, database, address);

                        // Created with the mobile flag (no insert) and inserted explicitly so the movement carries
                        // the mobile user instead of the signed-in user.
                        MouvementInv mvt = new MouvementInv(ceProduit, locStock.idStock,
                            transac.Reference.ToString(), string.Empty,
                            Convert.ToDouble(qteTemp * -1), prov, ActionPosee.modifier, idSuccursale, locStock.idLocalisation, mobile: true);
                        mvt.InsertDuMobile2(commande, idusager);

                        LocalisationStock locStockDetail = new LocalisationStock();
                        locStockDetail.idLocalisation = locStock.idLocalisation;
                        locStockDetail.idStock = newStock.id;
                        locStockDetail.quantite = loc.Quantite;
                        locStockDetail.Insert(commande, loc.IdSuccursale, database, address);

                        mvt = new MouvementInv(ceProduit, newStock.id, transac.Reference.ToString(),
                        string.Empty, Convert.ToDouble(loc.Quantite), prov, ActionPosee.creer, idSuccursale, locStockDetail.idLocalisation, mobile: true);
                        mvt.InsertDuMobile2(commande, idusager);

                        // The notification entry is repointed and the remainder reduced exactly as
                        // in the other two methods.
                        loc.UpdateIdLocStock(commande, locStockDetail.Id);
                        cetteQuantite = cetteQuantite - loc.Quantite;
                    }
                }
            }
            if (cetteQuantite > 0)
            {
                LocalisationStock locStk = new LocalisationStock();
                locStk.idLocalisation = idLocRetour;
                locStk.idStock = newStock.id;
                locStk.quantite = cetteQuantite;
                // The remainder row and its creation movement follow the same rule as above, with
                // the movement again inserted under the given user id.
                locStk.Insert(commande, idSuccursale, database, address);

                MouvementInv mvt = new MouvementInv(ceProduit, newStock.id, transac.Reference.ToString(), string.Empty, Convert.ToDouble(cetteQuantite), prov, ActionPosee.creer, idSuccursale, locStk.idLocalisation, mobile: true);
                mvt.InsertDuMobile2(commande, idusager);

            }
            // Returns the id that the inserted stock carries, the same value used for every
            // location row created above.
            return newStock.id;
        }
    }
}
