/*
 * Records and reads an audit trail of user actions on sales transactions, with one header row per
 * action in suivi_transaction and one row per affected line in suivi_transaction_detail.
 * SuiviTransaction holds the shared fields and the ActionPosee codes, plus a two-way mapping
 * between each code and an English or French label. Entete and Detail are nested subclasses that
 * write those private fields directly. Each subclass is filled in one of three ways: by
 * constructors that reload the transaction or line from the database, by constructors given ready
 * values, or by a display constructor used when rows are read back. Insert uses its own Connexion,
 * Insert2 runs on a caller's open command, and InsertMobile targets a given database and address;
 * the static Get methods build filtered SELECTs and map each row through the display constructor.
 * The action and transaction type are stored as their integer values, so the enum order is part of
 * the stored data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Base of the audit records. Its private fields (date, user, branch, action, comment) are
    /// assigned directly by the nested Entete and Detail constructors, which C# permits because
    /// those classes are declared inside this one. The public auto-properties IdSuivi,
    /// IdTransaction, TypeTransaction, Reference, IdClient and IdVendeur have their own storage,
    /// separate from the subclasses' private fields of similar names.
    /// </summary>
    public class SuiviTransaction
    {
        #region enum
        /// <summary>
        /// Action codes written to the action column as integers (cast to int and bound as Int16).
        /// Members take implicit values in declaration order, as the trailing comments number them.
        /// Inserting or reordering a member therefore shifts the meaning of every row already
        /// stored, so new members belong at the end.
        /// </summary>
        public enum ActionPosee
        {
            nouvelleLigne, // 0
            ligneDetruite, // 1
            changementProduit, // 2
            changementStock, // 3
            changementQte, // 4
            changementCout, // 5
            changementFraisTransport, // 6
            changementPrix, // 7
            changementEscompte, // 8
            ligneDivisee, // 9
            retourMarchandise, // 10
            aCommander, // 11
            commanderNonConfirme, // 12
            commanderConfirme, // 13
            commandeRecu, // 14
            aTransferer, // 15
            transfertEnCours, // 16
            transfertRecu, // 17
            livraison, // 18
            livraisonDetruite, // 19
            facture, // 20
            changementClient, // 21
            changementVendeur, // 22
            nouvelleTransaction, // 23
            changementDateTransac, // 24
            changementDateFacture, // 25
            changementSuccursale, // 26
            ajouterAHoraire, // 27
            changementStatut, // 28
            paiementEffectue, // 29
            paiementAnnule, // 30
            paiementTransfere, // 31
            factureTransfere, // 32
            appelService, // 33
            requisition, // 34
            soumissionABv, // 35
            retrograderFacture, // 36
            annulerTransaction, // 37
            factureImprimee, // 38
            copierSoumission, // 39
            soumissionMultiple, // 40
            payablePaye, // 41
            ligneDeplacee, // 42
            ligneMesuree, // 43
            venteDirecte, // 44
            dateReceptionPrevueChangee, // 45
            copierBv, // 46
            paiementModifie, // 47
            sousTotalModifie, // 48
            changementDateRequise, // 49
            commandeDetruite, // 50
            receptionDetruite, // 51
            transfertDetruit, // 52
            retourMarchandiseAnnule, // 53
            autorisePar, // 54
            retrograderEnSoumission, // 55
            courrielEnvoye, // 56
            prioriteModifie, // 57
            factureRenverse, // 58
            requisitionClient, // 59
            demandeModifCommandeEnCours, // 60
            envoiPourFabrication, // 61
            annulerFabrication, // 62
            /// <summary>
            /// These last three members carry no number comment; counting on from
            /// annulerFabrication at 62, they take 63, 64 and 65.
            /// </summary>
            ligneModifiee,
            sousTotalMultipleLigne,
            sousTotalMultipleLigneAnnule
        }
        #endregion

        #region var
        /// <summary>
        /// Shared by both nested subclasses, which set them in their constructors and bind them in
        /// every insert; IdUsager and IdSuccursale below are plain wrappers over them.
        /// </summary>
        private int idUsager, idSuccursale;
        private DateTime date;
        /// <summary>
        /// Selects the label returned by GetActionPoseeToString and ActionPoseeToString and is
        /// stored as an Int16 by the inserts. An instance that never sets it holds 0, which is
        /// nouvelleLigne.
        /// </summary>
        private ActionPosee actionPosee;
        /// <summary>
        /// The Insert methods of both subclasses replace a null comment with an empty string before
        /// binding it, so read-back rows can go through GetString without a null check.
        /// </summary>
        private string commentaire;
        #endregion

        #region propriete
        /// <summary>
        /// Auto-property with its own storage. None of the shown constructors or queries assign it,
        /// and Entete keeps a separate private idSuivi.
        /// </summary>
        public int IdSuivi { get; set; }
        public int IdTransaction { get; set; }
        /// <summary>
        /// Plain int in the base. Entete exposes its typed value through TypeDeTransaction instead,
        /// backed by its own field, so the two do not stay in step by themselves.
        /// </summary>
        public int TypeTransaction { get; set; }
        /// <summary>
        /// Set after construction by GetSuiviParTransac and GetLstDetail from the reference column.
        /// Entete's inserts bind its private reference field, not this property.
        /// </summary>
        public int Reference { get; set; }
        /// <summary>
        /// Entete declares its own IdClient and IdVendeur over private fields, hiding these two.
        /// Through a SuiviTransaction-typed reference the base versions are read instead, and the
        /// shown Entete code never sets them.
        /// </summary>
        public int IdClient { get; set; }
        public int IdVendeur { get; set; }
        public int IdUsager { get { return idUsager; } set { idUsager = value; } }
        public ActionPosee Action { get { return actionPosee; } set { actionPosee = value; } }
        public int IdSuccursale { get { return idSuccursale; } set { idSuccursale = value; } }
        public DateTime Date { get { return date; } set { date = value; } }
        public string Commentaire { get { return commentaire; } set { commentaire = value; } }
        #endregion

        #region methode de class et instance
        /// <summary>
        /// Property form of the action label, usable where only properties can be bound. It returns
        /// the same text as ActionPoseeToString, so any label edit must be made in both switches,
        /// in GetLstActionPoseeToString and in GetActionPosee; otherwise the reverse lookup stops
        /// finding the label.
        /// </summary>
        public string GetActionPoseeToString
        {
            get
            {
                // Langue.IsAnglais() is checked on each read, so the label follows the language at
                // read time, not at construction: English when it returns true, French otherwise.
                switch (actionPosee)
                {
                    case ActionPosee.ajouterAHoraire:
                        if (Langue.IsAnglais()) return "Added to schedule";
                        return "Ajouté à l'horaire";
                    case ActionPosee.annulerTransaction:
                        if (Langue.IsAnglais()) return "Canceled transaction";
                        return "Transaction annulée";
                    case ActionPosee.appelService:
                        if (Langue.IsAnglais()) return "Started service call";
                        return "Appel de service démarré";
                    case ActionPosee.changementClient:
                        if (Langue.IsAnglais()) return "Customer change";
                        return "Changement de client";
                    case ActionPosee.changementDateFacture:
                        if (Langue.IsAnglais()) return "Invoice date change";
                        return "Changement de date de facture";
                    case ActionPosee.changementDateTransac:
                        if (Langue.IsAnglais()) return "Transaction date change";
                        return "Changement de date de transaction";
                    case ActionPosee.changementSuccursale:
                        if (Langue.IsAnglais()) return "Branch change";
                        return "Changement de succursale";
                    case ActionPosee.changementVendeur:
                        if (Langue.IsAnglais()) return "Saleperson change";
                        return "Changement de vendeur";
                    case ActionPosee.copierBv:
                        if (Langue.IsAnglais()) return "Copied purchase agreement";
                        return "Bon de vente copié";
                    case ActionPosee.copierSoumission:
                        if (Langue.IsAnglais()) return "Copied quotation";
                        return "Soumission copiée";
                    case ActionPosee.facture:
                        if (Langue.IsAnglais()) return "Billed";
                        return "Facturé";
                    case ActionPosee.factureTransfere:
                        if (Langue.IsAnglais()) return "Transferred invoice";
                        return "Facture transférée";
                    case ActionPosee.ligneDetruite:
                        if (Langue.IsAnglais()) return "Removed retail ligne";
                        return "Ligne de détail supprimée";
                    case ActionPosee.nouvelleLigne:
                        if (Langue.IsAnglais()) return "New retail line";
                        return "Nouvelle ligne de détail";
                    case ActionPosee.nouvelleTransaction:
                        if (Langue.IsAnglais()) return "New transaction";
                        return "Nouvelle transaction";
                    case ActionPosee.paiementAnnule:
                        if (Langue.IsAnglais()) return "Canceled payment";
                        return "Paiement annulé";
                    case ActionPosee.paiementEffectue:
                        if (Langue.IsAnglais()) return "Payment done";
                        return "Paiement effectué";
                    case ActionPosee.paiementTransfere:
                        if (Langue.IsAnglais()) return "Transferred payment";
                        return "Paiement transférée";
                    case ActionPosee.paiementModifie:
                        if (Langue.IsAnglais()) return "Modify payment";
                        return "Paiement modifié";
                    // requisition and requisitionClient get distinct labels here, and
                    // GetActionPosee maps each text back to its own code.
                    case ActionPosee.requisition:
                        if (Langue.IsAnglais()) return "Started merchandise return";
                        return "Retour de marchandise démarré";

                    case ActionPosee.requisitionClient:
                        if (Langue.IsAnglais()) return "Started customer merchandise return";
                        return "Retour de marchandise client démarré";
                    case ActionPosee.retrograderFacture:
                        if (Langue.IsAnglais()) return "Demote to purchase agreement";
                        return "Rétrogradé en bon de vente";
                    case ActionPosee.soumissionABv:
                        if (Langue.IsAnglais()) return "Quotation to purchase agreement";
                        return "Soumission à bon de vente";
                    case ActionPosee.soumissionMultiple:
                        if (Langue.IsAnglais()) return "Multiple quotation";
                        return "Soumission multiple";
                    case ActionPosee.sousTotalModifie:
                        if (Langue.IsAnglais()) return "Modify sub-total";
                        return "Sous-total modifié";
                    case ActionPosee.changementDateRequise:
                        if (Langue.IsAnglais()) return "Required date change";
                        return "Changement de date requise";
                    case ActionPosee.retourMarchandise:
                        if (Langue.IsAnglais()) return "Merchandise return";
                        return "Retour de marchandise";
                    case ActionPosee.changementCout:
                        if (Langue.IsAnglais()) return "Cost change";
                        return "Changement de coût";
                    case ActionPosee.changementEscompte:
                        if (Langue.IsAnglais()) return "Discount change";
                        return "Changement d'escompte";
                    case ActionPosee.changementFraisTransport:
                        if (Langue.IsAnglais()) return "Freight charges change";
                        return "Changement de frais de transport";
                    case ActionPosee.changementPrix:
                        if (Langue.IsAnglais()) return "Price change";
                        return "Changement de prix";
                    case ActionPosee.changementProduit:
                        if (Langue.IsAnglais()) return "Product change";
                        return "Changement de produit";
                    case ActionPosee.changementQte:
                        if (Langue.IsAnglais()) return "Quantity change";
                        return "Changement de quantité";
                    case ActionPosee.changementStock:
                        if (Langue.IsAnglais()) return "Stock change";
                        return "Changement de stock";
                    case ActionPosee.ligneDivisee:
                        if (Langue.IsAnglais()) return "Splitted line";
                        return "Ligne divisée";
                    case ActionPosee.aCommander:
                        if (Langue.IsAnglais()) return "To order";
                        return "À commander";
                    case ActionPosee.commanderNonConfirme:
                        if (Langue.IsAnglais()) return "Placed order";
                        return "Commande placée";
                    case ActionPosee.commanderConfirme:
                        if (Langue.IsAnglais()) return "Confirmed order";
                        return "Commande confirmée";
                    case ActionPosee.commandeDetruite:
                        if (Langue.IsAnglais()) return "Deleted order";
                        return "Commande détruite";
                    case ActionPosee.commandeRecu:
                        if (Langue.IsAnglais()) return "Received order";
                        return "Commande reçue";
                    case ActionPosee.receptionDetruite:
                        if (Langue.IsAnglais()) return "Deleted reception";
                        return "Réception détruite";
                    case ActionPosee.livraison:
                        if (Langue.IsAnglais()) return "Delivered";
                        return "Livré";
                    case ActionPosee.livraisonDetruite:
                        if (Langue.IsAnglais()) return "Deleted delivery";
                        return "Livraison détruite";
                    case ActionPosee.venteDirecte:
                        if (Langue.IsAnglais()) return "Cash sale";
                        return "Facture directe";
                    case ActionPosee.aTransferer:
                        if (Langue.IsAnglais()) return "To transfer";
                        return "À transférer";
                    case ActionPosee.transfertEnCours:
                        if (Langue.IsAnglais()) return "Transfer in progress";
                        return "Transfert en cours";
                    case ActionPosee.transfertDetruit:
                        if (Langue.IsAnglais()) return "Canceled transfer";
                        return "Transfert annulé";
                    case ActionPosee.transfertRecu:
                        if (Langue.IsAnglais()) return "Received transfer";
                        return "Transfert reçu";
                    case ActionPosee.ligneDeplacee:
                        if (Langue.IsAnglais()) return "Moved line";
                        return "Ligne déplacée";

                    case ActionPosee.retourMarchandiseAnnule:
                        if (Langue.IsAnglais()) return "Canceled merchandise return";
                        return "Retour de marchandise annulé";
                    case ActionPosee.autorisePar:
                        if (Langue.IsAnglais()) return "Authorized by";
                        return "Autorisé par";
                    case ActionPosee.retrograderEnSoumission:
                        if (Langue.IsAnglais()) return "Demote to quotation";
                        return "Rétrograder en soumission";
                    case ActionPosee.courrielEnvoye:
                        if (Langue.IsAnglais()) return "Email sent";
                        return "Courriel envoyé";
                    case ActionPosee.factureRenverse:
                        if (Langue.IsAnglais()) return "Invoice reversed";
                        return "Facture renversée";
                    case ActionPosee.demandeModifCommandeEnCours:
                        return Langue.IsAnglais() ? "Current order change request" : "Demande de modification de commande en cours";
                    case ActionPosee.envoiPourFabrication:
                        return Langue.IsAnglais() ? "Send to production" : "Envoyer en fabrication";
                    case ActionPosee.annulerFabrication:
                        return Langue.IsAnglais() ? "Production canceled" : "Fabrication annulée";
                    // Nine members have no case and fall here with an empty string:
                    // changementStatut, factureImprimee, payablePaye, ligneMesuree,
                    // dateReceptionPrevueChangee, prioriteModifie, ligneModifiee,
                    // sousTotalMultipleLigne and sousTotalMultipleLigneAnnule. The same holds for
                    // any integer cast to ActionPosee that names no member, such as 99 read back
                    // from the table.
                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// Method twin of GetActionPoseeToString, with the same switch and the same nine members
        /// left empty. For example, with Action set to changementQte it returns "Quantity change"
        /// in English and "Changement de quantité" in French.
        /// </summary>
        public string ActionPoseeToString()
        {
            switch (actionPosee)
            {
                case ActionPosee.ajouterAHoraire:
                    if (Langue.IsAnglais()) return "Added to schedule";
                    return "Ajouté à l'horaire";
                case ActionPosee.annulerTransaction:
                    if (Langue.IsAnglais()) return "Canceled transaction";
                    return "Transaction annulée";
                case ActionPosee.appelService:
                    if (Langue.IsAnglais()) return "Started service call";
                    return "Appel de service démarré";
                case ActionPosee.changementClient:
                    if (Langue.IsAnglais()) return "Customer change";
                    return "Changement de client";
                case ActionPosee.changementDateFacture:
                    if (Langue.IsAnglais()) return "Invoice date change";
                    return "Changement de date de facture";
                case ActionPosee.changementDateTransac:
                    if (Langue.IsAnglais()) return "Transaction date change";
                    return "Changement de date de transaction";
                case ActionPosee.changementSuccursale:
                    if (Langue.IsAnglais()) return "Branch change";
                    return "Changement de succursale";
                case ActionPosee.changementVendeur:
                    if (Langue.IsAnglais()) return "Saleperson change";
                    return "Changement de vendeur";
                case ActionPosee.copierBv:
                    if (Langue.IsAnglais()) return "Copied purchase agreement";
                    return "Bon de vente copié";
                case ActionPosee.copierSoumission:
                    if (Langue.IsAnglais()) return "Copied quotation";
                    return "Soumission copiée";
                case ActionPosee.facture:
                    if (Langue.IsAnglais()) return "Billed";
                    return "Facturé";
                case ActionPosee.factureTransfere:
                    if (Langue.IsAnglais()) return "Transferred invoice";
                    return "Facture transférée";
                case ActionPosee.ligneDetruite:
                    if (Langue.IsAnglais()) return "Removed retail ligne";
                    return "Ligne de détail supprimée";
                case ActionPosee.nouvelleLigne:
                    if (Langue.IsAnglais()) return "New retail line";
                    return "Nouvelle ligne de détail";
                case ActionPosee.nouvelleTransaction:
                    if (Langue.IsAnglais()) return "New transaction";
                    return "Nouvelle transaction";
                case ActionPosee.paiementAnnule:
                    if (Langue.IsAnglais()) return "Canceled payment";
                    return "Paiement annulé";
                case ActionPosee.paiementEffectue:
                    if (Langue.IsAnglais()) return "Payment done";
                    return "Paiement effectué";
                case ActionPosee.paiementTransfere:
                    if (Langue.IsAnglais()) return "Transferred payment";
                    return "Paiement transférée";
                case ActionPosee.paiementModifie:
                    if (Langue.IsAnglais()) return "Modify payment";
                    return "Paiement modifié";
                case ActionPosee.requisition:
                    if (Langue.IsAnglais()) return "Started merchandise return";
                    return "Retour de marchandise démarré";
                case ActionPosee.requisitionClient:
                    if (Langue.IsAnglais()) return "Started customer merchandise return";
                    return "Retour de marchandise client démarré";
                case ActionPosee.retrograderFacture:
                    if (Langue.IsAnglais()) return "Demote to purchase agreement";
                    return "Rétrogradé en bon de vente";
                case ActionPosee.soumissionABv:
                    if (Langue.IsAnglais()) return "Quotation to purchase agreement";
                    return "Soumission à bon de vente";
                case ActionPosee.soumissionMultiple:
                    if (Langue.IsAnglais()) return "Multiple quotation";
                    return "Soumission multiple";
                case ActionPosee.sousTotalModifie:
                    if (Langue.IsAnglais()) return "Modify sub-total";
                    return "Sous-total modifié";
                case ActionPosee.changementDateRequise:
                    if (Langue.IsAnglais()) return "Required date change";
                    return "Changement de date requise";
                case ActionPosee.retourMarchandise:
                    if (Langue.IsAnglais()) return "Merchandise return";
                    return "Retour de marchandise";
                case ActionPosee.changementCout:
                    if (Langue.IsAnglais()) return "Cost change";
                    return "Changement de coût";
                case ActionPosee.changementEscompte:
                    if (Langue.IsAnglais()) return "Discount change";
                    return "Changement d'escompte";
                case ActionPosee.changementFraisTransport:
                    if (Langue.IsAnglais()) return "Freight charges change";
                    return "Changement de frais de transport";
                case ActionPosee.changementPrix:
                    if (Langue.IsAnglais()) return "Price change";
                    return "Changement de prix";
                case ActionPosee.changementProduit:
                    if (Langue.IsAnglais()) return "Product change";
                    return "Changement de produit";
                case ActionPosee.changementQte:
                    if (Langue.IsAnglais()) return "Quantity change";
                    return "Changement de quantité";
                case ActionPosee.changementStock:
                    if (Langue.IsAnglais()) return "Stock change";
                    return "Changement de stock";
                case ActionPosee.ligneDivisee:
                    if (Langue.IsAnglais()) return "Splitted line";
                    return "Ligne divisée";
                case ActionPosee.aCommander:
                    if (Langue.IsAnglais()) return "To order";
                    return "À commander";
                case ActionPosee.commanderNonConfirme:
                    if (Langue.IsAnglais()) return "Placed order";
                    return "Commande placée";
                case ActionPosee.commanderConfirme:
                    if (Langue.IsAnglais()) return "Confirmed order";
                    return "Commande confirmée";
                case ActionPosee.commandeDetruite:
                    if (Langue.IsAnglais()) return "Deleted order";
                    return "Commande détruite";
                case ActionPosee.commandeRecu:
                    if (Langue.IsAnglais()) return "Received order";
                    return "Commande reçue";
                case ActionPosee.receptionDetruite:
                    if (Langue.IsAnglais()) return "Deleted reception";
                    return "Réception détruite";
                case ActionPosee.livraison:
                    if (Langue.IsAnglais()) return "Delivered";
                    return "Livré";
                case ActionPosee.livraisonDetruite:
                    if (Langue.IsAnglais()) return "Deleted delivery";
                    return "Livraison détruite";
                case ActionPosee.venteDirecte:
                    if (Langue.IsAnglais()) return "Cash sale";
                    return "Facture directe";
                case ActionPosee.aTransferer:
                    if (Langue.IsAnglais()) return "To transfer";
                    return "À transférer";
                case ActionPosee.transfertEnCours:
                    if (Langue.IsAnglais()) return "Transfer in progress";
                    return "Transfert en cours";
                case ActionPosee.transfertDetruit:
                    if (Langue.IsAnglais()) return "Canceled transfer";
                    return "Transfert annulé";
                case ActionPosee.transfertRecu:
                    if (Langue.IsAnglais()) return "Received transfer";
                    return "Transfert reçu";
                case ActionPosee.ligneDeplacee:
                    if (Langue.IsAnglais()) return "Moved line";
                    return "Ligne déplacée";

                case ActionPosee.retourMarchandiseAnnule:
                    if (Langue.IsAnglais()) return "Canceled merchandise return";
                    return "Retour de marchandise annulé";
                case ActionPosee.autorisePar:
                    if (Langue.IsAnglais()) return "Authorized by";
                    return "Autorisé par";
                case ActionPosee.retrograderEnSoumission:
                    if (Langue.IsAnglais()) return "Demote to quotation";
                    return "Rétrograder en soumission";
                case ActionPosee.courrielEnvoye:
                    if (Langue.IsAnglais()) return "Email sent";
                    return "Courriel envoyé";
                case ActionPosee.factureRenverse:
                    if (Langue.IsAnglais()) return "Invoice reversed";
                    return "Facture renversée";
                case ActionPosee.demandeModifCommandeEnCours:
                    return Langue.IsAnglais() ? "Current order change request" : "Demande de modification de commande en cours";
                case ActionPosee.envoiPourFabrication:
                    return Langue.IsAnglais() ? "Send to production" : "Envoyer en fabrication";
                case ActionPosee.annulerFabrication:
                    return Langue.IsAnglais() ? "Production canceled" : "Fabrication annulée";
                // Unmapped values give an empty string, and GetActionPosee does not map that back
                // to the same code: it returns venteDirecte for it.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns 56 labels in the current language, ordered like the switch cases above rather
        /// than like the enum, so an array index is not an ActionPosee value: index 0 is
        /// ajouterAHoraire, whose value is 27. Map a chosen label back with GetActionPosee. Neither
        /// array holds the requisitionClient label or any of the nine unlabelled actions.
        /// </summary>
        public static string[] GetLstActionPoseeToString()
        {
            // Both arrays must keep the same length and order so that a position means the same
            // action in either language; each call allocates a new array.
            if (Langue.IsAnglais())
                return new string[] {"Added to schedule", "Canceled transaction", "Started service call", "Customer change", "Invoice date change",
                "Transaction date change", "Branch change", "Saleperson change", "Copied purchase agreement", "Copied quotation", "Billed", "Transferred invoice",
                "Removed retail ligne", "New retail line", "New transaction", "Canceled payment", "Payment done", "Transferred payment", "Modify payment", "Started merchandise return",
                "Demote to purchase agreement", "Quotation to purchase agreement", "Multiple quotation", "Modify sub-total", "Required date change",
                "Merchandise return", "Cost change", "Discount change", "Freight charges change", "Price change", "Product change", "Quantity change", "Stock change",
                "Splitted line", "To order", "Placed order", "Confirmed order", "Deleted order", "Received order", "Deleted reception", "Delivered",
                "Deleted delivery", "Cash sale", "To transfer", "Transfer in progress", "Canceled transfer", "Received transfer", "Moved line", "Canceled merchandise return",
                "Authorized by", "Demote to quotation", "Email sent", "Invoice reversed","Current order change request", "Send to production", "Production canceled" };
            else
                return new string[] {"Ajouté à l'horaire" , "Transaction annulée", "Appel de service démarré", "Changement de client", "Changement de date de facture",
                 "Changement de date de transaction", "Changement de succursale", "Changement de vendeur", "Bon de vente copié", "Soumission copiée", "Facturé", "Facture transférée",
                 "Ligne de détail supprimée", "Nouvelle ligne de détail", "Nouvelle transaction", "Paiement annulé", "Paiement effectué", "Paiement transférée", "Paiement modifié", "Retour de marchandise démarré",
                 "Rétrogradé en bon de vente", "Soumission à bon de vente", "Soumission multiple", "Sous-total modifié", "Changement de date requise",
                 "Retour de marchandise", "Changement de coût", "Changement d'escompte", "Changement de frais de transport", "Changement de prix", "Changement de produit", "Changement de quantité",
                 "Changement de stock", "Ligne divisée", "À commander", "Commande placée", "Commande confirmée", "Commande détruite", "Commande reçue", "Réception détruite",
                 "Livré", "Livraison détruite", "Facture directe", "À transférer", "Transfert en cours", "Transfert annulé", "Transfert reçu", "Ligne déplacée", "Retour de marchandise annulé",
                 "Autorisé par", "Rétrograder en soumission", "Courriel envoyé", "Facture renversée", "Demande de modification de commande en cours", "Envoyer en fabrication", "Fabrication annulée" };
        }

        /// <summary>
        /// Reverse of the label switch. It accepts either the English or the French label for an
        /// action, so text picked from a list built in one language still resolves after the
        /// language changes. Matching is exact and case-sensitive, as in any C# string switch.
        /// </summary>
        public static ActionPosee GetActionPosee(string action)
        {
            // A null argument matches no case and takes the default branch, as does text with a
            // typo, extra spaces or different letter case.
            switch (action)
            {
                case "Added to schedule" :
                case "Ajouté à l'horaire":
                    return ActionPosee.ajouterAHoraire;
                case "Canceled transaction":
                case "Transaction annulée":
                    return ActionPosee.annulerTransaction;
                case "Started service call":
                case "Appel de service démarré":
                    return ActionPosee.appelService;
                case "Customer change":
                case "Changement de client":
                    return ActionPosee.changementClient;
                case "Invoice date change":
                case "Changement de date de facture":
                    return ActionPosee.changementDateFacture;
                case "Transaction date change":
                case "Changement de date de transaction":
                    return ActionPosee.changementDateTransac;
                case "Branch change":
                case "Changement de succursale":
                    return ActionPosee.changementSuccursale;
                case "Saleperson change":
                case "Changement de vendeur":
                    return ActionPosee.changementVendeur;
                case "Copied purchase agreement":
                case "Bon de vente copié":
                    return ActionPosee.copierBv;
                case "Copied quotation":
                case "Soumission copiée":
                    return ActionPosee.copierSoumission;
                case "Billed":
                case "Facturé":
                    return ActionPosee.facture;
                case "Transferred invoice":
                case "Facture transférée":
                    return ActionPosee.factureTransfere;
                case "Removed retail ligne":
                case "Ligne de détail supprimée":
                    return ActionPosee.ligneDetruite;
                case "New retail line":
                case "Nouvelle ligne de détail":
                    return ActionPosee.nouvelleLigne;
                case "New transaction":
                case "Nouvelle transaction":
                    return ActionPosee.nouvelleTransaction;
                case "Canceled payment":
                case "Paiement annulé":
                    return ActionPosee.paiementAnnule;
                case "Payment done":
                case "Paiement effectué":
                    return ActionPosee.paiementEffectue;
                case "Transferred payment":
                case "Paiement transférée":
                    return ActionPosee.paiementTransfere;
                case "Modify payment":
                case "Paiement modifié":
                    return ActionPosee.paiementModifie;
                case "Started merchandise return":
                case "Retour de marchandise démarré":
                    return ActionPosee.requisition;
                // Resolves requisitionClient even though its labels are absent from
                // GetLstActionPoseeToString.
                case "Started customer merchandise return":
                case "Retour de marchandise client démarré":
                    return ActionPosee.requisitionClient;
                case "Demote to purchase agreement":
                case "Rétrogradé en bon de vente":
                    return ActionPosee.retrograderFacture;
                case "Quotation to purchase agreement":
                case "Soumission à bon de vente":
                    return ActionPosee.soumissionABv;
                case "Multiple quotation":
                case "Soumission multiple":
                    return ActionPosee.soumissionMultiple;
                case "Modify sub-total":
                case "Sous-total modifié":
                    return ActionPosee.sousTotalModifie;
                case "Required date change":
                case "Changement de date requise":
                    return ActionPosee.changementDateRequise;
                case "Merchandise return":
                case "Retour de marchandise":
                    return ActionPosee.retourMarchandise;
                case "Cost change":
                case "Changement de coût":
                    return ActionPosee.changementCout;
                case "Discount change":
                case "Changement d'escompte":
                    return ActionPosee.changementEscompte;
                case "Freight charges change":
                case "Changement de frais de transport":
                    return ActionPosee.changementFraisTransport;
                case "Price change":
                case "Changement de prix":
                    return ActionPosee.changementPrix;
                case "Product change":
                case "Changement de produit":
                    return ActionPosee.changementProduit;
                case "Quantity change":
                case "Changement de quantité":
                    return ActionPosee.changementQte;
                case "Stock change":
                case "Changement de stock":
                    return ActionPosee.changementStock;
                case "Splitted line":
                case "Ligne divisée":
                    return ActionPosee.ligneDivisee;
                case "To order":
                case "À commander":
                    return ActionPosee.aCommander;
                case "Placed order":
                case "Commande placée":
                    return ActionPosee.commanderNonConfirme;
                case "Confirmed order":
                case "Commande confirmée":
                    return ActionPosee.commanderConfirme;
                case "Deleted order":
                case "Commande détruite":
                    return ActionPosee.commandeDetruite;
                case "Received order":
                case "Commande reçue":
                    return ActionPosee.commandeRecu;
                case "Deleted reception":
                case "Réception détruite":
                    return ActionPosee.receptionDetruite;
                case "Delivered":
                case "Livré":
                    return ActionPosee.livraison;
                case "Deleted delivery":
                case "Livraison détruite":
                    return ActionPosee.livraisonDetruite;
                // venteDirecte is reached both from these labels and from the default branch
                // below, so a returned venteDirecte does not prove the input was a known label.
                case "Cash sale":
                case "Facture directe":
                    return ActionPosee.venteDirecte;
                case "To transfer":
                case "À transférer":
                    return ActionPosee.aTransferer;
                case "Transfer in progress":
                case "Transfert en cours":
                    return ActionPosee.transfertEnCours;
                case "Canceled transfer":
                case "Transfert annulé":
                    return ActionPosee.transfertDetruit;
                case "Received transfer":
                case "Transfert reçu":
                    return ActionPosee.transfertRecu;
                case "Moved line":
                case "Ligne déplacée":
                    return ActionPosee.ligneDeplacee;
                case "Canceled merchandise return":
                case "Retour de marchandise annulé":
                    return ActionPosee.retourMarchandiseAnnule;
                case "Autorisé par":
                case "Authorized by":
                    return ActionPosee.autorisePar;
                case "Rétrograder en soumission":
                case "Demote to quotation":
                    return ActionPosee.retrograderEnSoumission;
                case "Email sent":
                case "Courriel envoyé":
                    return ActionPosee.courrielEnvoye;
                case "Facture renversée":
                case "Invoice reversed":
                    return ActionPosee.factureRenverse;
                case "Current order change request":
                case "Demande de modification de commande en cours":
                    return ActionPosee.demandeModifCommandeEnCours;
                case "Send to production":
                case "Envoyer en fabrication":
                    return ActionPosee.envoiPourFabrication;
                case "Production canceled":
                case "Fabrication annulée":
                    return ActionPosee.annulerFabrication;
                // Unknown text yields venteDirecte rather than an error or a sentinel, so a caller
                // that filters with an unrecognised label ends up filtering on this action.
                default:
                    return ActionPosee.venteDirecte;
            }
        }
        #endregion

    #region suivi entete de transaction
    /// <summary>
    /// Header audit record for one action on a transaction, written to suivi_transaction. Its
    /// private fields mirror the row's columns. Constructors either load them from the transaction
    /// and its totals or take them as arguments. The display constructor holds names instead of ids
    /// for rows read back by the static queries.
    /// </summary>
    public class Entete : SuiviTransaction
    {
        #region var
        /// <summary>
        /// These hide the base auto-properties of the same names. Insert binds these fields, so the
        /// base IdClient, IdVendeur, IdTransaction and Reference never reach the table from here.
        /// </summary>
        private int idClient, idVendeur, reference, idTransaction, idSuivi;
        private string facture;
        private Transaction.TypeDeTransaction typeTransac;
        /// <summary>
        /// Among the constructors, only the display constructor sets paiement, so Insert writes 0
        /// for it unless a caller assigns Paiement first. sousTotal and totalPaye stay 0 when the
        /// invoice constructors find no invoice.
        /// </summary>
        private decimal sousTotal, paiement, totalPaye;
        #endregion

        #region propriete
        public int IdClient { get { return idClient; } set { idClient = value; } }
        public int IdVendeur { get { return idVendeur; } set { idVendeur = value; } }
        public string Facture { get { return facture; } set { facture = value; } }
        public Transaction.TypeDeTransaction TypeDeTransaction { get { return typeTransac; } set { typeTransac = value; } }
        public decimal SousTotal { get { return sousTotal; } set { sousTotal = value; } }
        public decimal Paiement { get { return paiement; } set { paiement = value; } }
        public decimal TotalPaye { get { return totalPaye; } set { totalPaye = value; } }
        /// <summary>
        /// Read-only: only constructors set idTransaction, so a header built by the display
        /// constructor reports 0 here.
        /// </summary>
        public int IdTransaction { get { return idTransaction; } }
        /// <summary>
        /// Display names filled only when rows are read back; Insert never binds them.
        /// </summary>
        public string Client { get; set; }
        public string Vendeur { get; set; }
        public string Usager { get; set; }
        #endregion

        #region constructeur
        /// <summary> Cette fonction agit comme un constructeur pour les UC qui fonctionne avec des transactions déjà créés. </summary>
        public Entete(DateTime date, int idTransac, int idUsager, ActionPosee action, int idSucc, bool mobile = false, string database = null, string address = null)
        {
            // Loads the transaction through a new GetDatabase, using the optional database and
            // address. It copies client, salesperson, type and reference, then computes the
            // current sub-total and amount paid, so the record snapshots the whole transaction at
            // the time of the action.
            GetDatabase DBLocal = new GetDatabase();
            this.date = date;
            idTransaction = idTransac;
            this.idUsager = idUsager;
            actionPosee = action;
            idSuccursale = idSucc;
            // The id must resolve to a transaction, because every following line reads transac
            // without a null check.
            Transaction transac = DBLocal.GetFacturation.GetTransactionParId(idTransaction, database, address, true);
            idClient = transac.IdClient;
            idVendeur = transac.IdUsagerVendeur;
            typeTransac = transac.TypeTransaction;
            // This is the sub-total of the whole transaction from GetTotaux, not of one invoice;
            // the invoice constructors below take it from the invoice instead.
            sousTotal = DBLocal.GetFacturation.GetTotaux(transac.IdTransaction, database, address).soustotal;
            // The amount paid is summed per transaction here; the invoice constructors sum it per
            // invoice.
            totalPaye = DBLocal.GetPaiementClient.GetTotalPayeParTransac(transac.IdTransaction, database, address);
            reference = transac.Reference;
        }

        /// <summary> Cette fonction agit comme un constructeur pour les UC qui fonctionne avec des transactions déjà créés. </summary>
        public Entete(MySqlCommand commande, DateTime date, int idTransac, int idUsager, ActionPosee action, int idSucc, bool mobile = false)
        {
            // Builds the same snapshot as the constructor above, but every read goes through
            // GetDatabase2 with the caller's MySqlCommand, so it runs on that command and its
            // connection.
            GetDatabase2 DBLocal = new GetDatabase2();
            this.date = date;
            idTransaction = idTransac;
            this.idUsager = idUsager;
            actionPosee = action;
            idSuccursale = idSucc;
            Transaction transac = DBLocal.GetFacturation.GetTransactionParId(commande, idTransaction);
            idClient = transac.IdClient;
            idVendeur = transac.IdUsagerVendeur;
            typeTransac = transac.TypeTransaction;
            sousTotal = DBLocal.GetFacturation.GetTotaux(commande, transac.IdTransaction).soustotal;
            totalPaye = DBLocal.GetPaiementClient.GetTotalPayeParTransac(commande, transac.IdTransaction);
            reference = transac.Reference;
        }

        /// <summary>
        /// No database access: the caller supplies every value, which lets it log actions from
        /// figures it already holds. Facture stays null, and Insert turns that into an empty
        /// string.
        /// </summary>
        public Entete(DateTime date, int idTransac, int idclient, int idvendeur, int reference, Transaction.TypeDeTransaction typetransac, decimal soustotal, decimal totalpaye, int idUsager, ActionPosee action, int idSucc)
        {
            this.date = date;
            idTransaction = idTransac;
            this.idUsager = idUsager;
            actionPosee = action;
            idSuccursale = idSucc;
            idClient = idclient;
            idVendeur = idvendeur;
            typeTransac = typetransac;
            sousTotal = soustotal;
            totalPaye = totalpaye;
            this.reference = reference;
        }

        /// <summary> Cette fonction agit comme un constructeur pour les UC qui fonctionne avec des factures déjà créés. </summary>
        public Entete(DateTime date, int idTransac, int idUsager, ActionPosee action, int idSucc, string strFacture, string database = null, string address = null)
        {
            // Variant for actions tied to an invoice number. Client, salesperson and reference
            // come from the transaction. Sub-total and amount paid come from the invoice when one
            // is found; otherwise they stay 0.
            GetDatabase DBLocal = new GetDatabase();
            this.date = date;
            idTransaction = idTransac;
            this.idUsager = idUsager;
            actionPosee = action;
            idSuccursale = idSucc;
            Transaction transac = DBLocal.GetFacturation.GetTransactionParId(idTransaction, database, address, true);
            idClient = transac.IdClient;
            idVendeur = transac.IdUsagerVendeur;
            reference = transac.Reference;

            // A retrograderFacture action records the type as bonDeVente, whatever type the loaded
            // transaction still shows.
            if (actionPosee == ActionPosee.retrograderFacture)
                typeTransac = Transaction.TypeDeTransaction.bonDeVente;
            else
                typeTransac = transac.TypeTransaction;

            // A blank or whitespace number skips the lookup. The text is still stored in facture
            // as given, so a blank number is written as that blank string, or as an empty one when
            // null.
            Transaction.Facture facture = null;
            if (!string.IsNullOrWhiteSpace(strFacture))
                facture = DBLocal.GetFacturation.GetFactureParNumero(strFacture, database, address);
            this.facture = strFacture;

            // With no invoice found, sousTotal and totalPaye keep their default of 0. Example: an
            // unknown invoice number logs a row with that number, sub-total 0 and paid 0.
            if (facture != null)
            {
                sousTotal = facture.SousTotal;
                totalPaye = DBLocal.GetPaiementClient.GetTotalPayeParFacture(facture.IdFacture, database, address);
            }
        }

        /// <summary> Cette fonction agit comme un constructeur pour les UC qui fonctionne avec des factures déjà créés. </summary>
        public Entete(MySqlCommand commande, DateTime date, int idTransac, int idUsager, ActionPosee action, int idSucc, string strFacture)
        {
            // Command-based twin of the invoice constructor above, following identical rules, with
            // the transaction, invoice and paid total read through the caller's MySqlCommand.
            GetDatabase2 DBLocal = new GetDatabase2();
            this.date = date;
            idTransaction = idTransac;
            this.idUsager = idUsager;
            actionPosee = action;
            idSuccursale = idSucc;
            Transaction transac = DBLocal.GetFacturation.GetTransactionParId(commande, idTransaction);
            idClient = transac.IdClient;
            idVendeur = transac.IdUsagerVendeur;
            reference = transac.Reference;

            if (actionPosee == ActionPosee.retrograderFacture)
                typeTransac = Transaction.TypeDeTransaction.bonDeVente;
            else
                typeTransac = transac.TypeTransaction;

            Transaction.Facture facture = null;
            if (!string.IsNullOrWhiteSpace(strFacture))
                facture = DBLocal.GetFacturation.GetFactureParNumero(commande, strFacture);
            this.facture = strFacture;

            if (facture != null)
            {
                sousTotal = facture.SousTotal;
                totalPaye = DBLocal.GetPaiementClient.GetTotalPayeParFacture(commande, facture.IdFacture);
            }
        }

        /// <summary>
        /// Invoice variant with no database access. Totals are copied only when strFacture is not
        /// blank; for example, passing soustotal 150 with an empty number leaves sousTotal at 0.
        /// The retrograderFacture rule still overrides typetransac.
        /// </summary>
        public Entete(DateTime date, int idTransac, int idclient, int idvendeur, int reference, Transaction.TypeDeTransaction typetransac, decimal soustotal, decimal totalpaye, int idUsager, ActionPosee action, int idSucc, string strFacture)
        {
            this.date = date;
            idTransaction = idTransac;
            this.idUsager = idUsager;
            actionPosee = action;
            idSuccursale = idSucc;
            idClient = idclient;
            idVendeur = idvendeur;
            this.reference = reference;

            if (actionPosee == ActionPosee.retrograderFacture)
                typeTransac = Transaction.TypeDeTransaction.bonDeVente;
            else
                typeTransac = typetransac;

            this.facture = strFacture;
            if (!string.IsNullOrWhiteSpace(strFacture))
            {
                sousTotal = soustotal;
                totalPaye = totalpaye;
            }
        }
        /// <summary> Cette fonction agit comme un constructeur vide. </summary>
        public Entete(DateTime date, string client, string vendeur, string facture, decimal paiement, ActionPosee action, decimal st, decimal totalPaye, Transaction.TypeDeTransaction typeTransac, string usager, int idSucc, string comment)
        {
            // Holds one row read back by the queries, with names in place of ids. idClient,
            // idVendeur, idTransaction and reference therefore stay 0, and the object serves
            // display rather than Insert.
            this.date = date;
            Client = client;
            Vendeur = vendeur;
            this.facture = facture;
            this.paiement = paiement;
            actionPosee = action;
            sousTotal = st;
            this.totalPaye = totalPaye;
            this.typeTransac = typeTransac;
            this.Usager = usager;
            idSuccursale = idSucc;
            commentaire = comment;
        }
        /// <summary> Cette fonction agit comme un constructeur vide. </summary>
        public Entete()
        {
        }

        /// <summary>
        /// Fills only id, date and comment; the action stays at 0, which is nouvelleLigne, and
        /// every amount stays at 0.
        /// </summary>
        public Entete(int idSuivi, DateTime date, string comment)
        {
            this.idSuivi = idSuivi;
            this.date = date;
            commentaire = comment;
        }
        #endregion

        #region methodes
        /// <summary> Cette fonction insert une ligne pour le suivi des transactions
        /// lorsque l'usager pose des gestes pour que l'œil soit tout le temps attentif </summary>
        public void Insert()
        {
            // A null invoice number or comment becomes an empty string on the object itself. The
            // columns then receive '', and GetSuiviParTransac can later read them with GetString.
            if (facture == null)
                facture = string.Empty;

            if (commentaire == null)
                commentaire = string.Empty;

            // Writes through a new Connexion of its own rather than a caller's command; Insert2 is
            // the variant that writes through a command the caller already holds.
            using (Connexion cnn = new Connexion())
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                commande.Parameters.Add("@fact", MySqlDbType.String).Value = facture;
                // Decimal amounts are bound with the Double type here, while Detail binds its
                // quantities as Decimal.
                commande.Parameters.Add("@paiement", MySqlDbType.Double).Value = paiement;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)typeTransac;
                // Action and type both go through int into Int16 parameters; the action values 0
                // to 65 fit.
                commande.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)actionPosee;
                commande.Parameters.Add("@sousTotal", MySqlDbType.Double).Value = sousTotal;
                commande.Parameters.Add("@totalPaye", MySqlDbType.Double).Value = totalPaye;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                // The insert names no columns, so the values must follow the table's column order
                // exactly: idsuivi, date, transaction, user, client, salesperson, invoice,
                // payment, type, action, sub-total, paid, branch, reference, comment. Passing null
                // for idsuivi leaves that value to the database. Any change to the table's columns
                // needs a matching change in the same position here.
                commande.CommandText = "insert into suivi_transaction values(" +
                    "null, " + // idsuivi
                    "@date, " + // date
                    "@idTransac, " + // transac
                    "@idUser, " + // user
                    "@idClient, " + // client
                    "@idVendeur, " + // vendeur
                    "@fact, " + // fact
                    "@paiement, " + // paiement
                    "@type, " + // type
                    "@action, " + // action
                    "@sousTotal, " + // sousTotal
                    "@totalPaye, " + // totalPaye
                    "@idSucc, " + // idSucc
                    "@ref, " + // reference
                    "@comment);"; // commentaire
                // The connection is opened just before the execute and closed right after it. If
                // ExecuteNonQuery throws, Close and Clear are skipped, and only the using block's
                // disposal of cnn runs.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary> Cette fonction insert une ligne pour le suivi des transactions
        /// lorsque l'usager pose des gestes pour que l'œil soit tout le temps attentif </summary>
        public void Insert2(MySqlCommand commande)
        {
            // Runs on a command supplied by the caller and neither opens nor closes its
            // connection, so the caller must have opened it before this call; an ADO.NET command
            // cannot execute on a closed connection.
            if (facture == null)
                facture = string.Empty;

            if (commentaire == null)
                commentaire = string.Empty;

            // CommandText and these parameters replace whatever the caller had on the command, so
            // the caller must set its own statement again afterwards.
            commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
            commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
            commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
            commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
            commande.Parameters.Add("@fact", MySqlDbType.String).Value = facture;
            commande.Parameters.Add("@paiement", MySqlDbType.Double).Value = paiement;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)typeTransac;
            commande.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)actionPosee;
            commande.Parameters.Add("@sousTotal", MySqlDbType.Double).Value = sousTotal;
            commande.Parameters.Add("@totalPaye", MySqlDbType.Double).Value = totalPaye;
            commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
            commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
            commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
            commande.CommandText = "insert into suivi_transaction values(" +
                "null, " + // idsuivi
                "@date, " + // date
                "@idTransac, " + // transac
                "@idUser, " + // user
                "@idClient, " + // client
                "@idVendeur, " + // vendeur
                "@fact, " + // fact
                "@paiement, " + // paiement
                "@type, " + // type
                "@action, " + // action
                "@sousTotal, " + // sousTotal
                "@totalPaye, " + // totalPaye
                "@idSucc, " + // idSucc
                "@ref, " + // reference
                "@comment);"; // commentaire
            commande.ExecuteNonQuery();
            // Clearing lets the same command carry the next statement with its own parameters. If
            // the execute throws, this line is skipped and the parameters stay on the command.
            commande.Parameters.Clear();
        }

        /// <summary> Cette fonction insert une ligne pour le suivi des transactions lorsque l'usager pose des gestes de mobile pour que l'œil soit tout le temps attentif </summary>
        public void InsertMobile(string database = null, string address = null)
        {
            // Writes the same row as Insert, but through a Connexion built from the given database
            // and address, both passed on unchanged.
            if (facture == null)
                facture = string.Empty;

            if (commentaire == null)
                commentaire = string.Empty;

            using (Connexion cnn = new Connexion(database, address))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                commande.Parameters.Add("@fact", MySqlDbType.String).Value = facture;
                commande.Parameters.Add("@paiement", MySqlDbType.Double).Value = paiement;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)typeTransac;
                commande.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)actionPosee;
                commande.Parameters.Add("@sousTotal", MySqlDbType.Double).Value = sousTotal;
                commande.Parameters.Add("@totalPaye", MySqlDbType.Double).Value = totalPaye;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                commande.CommandText = "insert into suivi_transaction values(" +
                    "null, " + // idsuivi
                    "@date, " + // date
                    "@idTransac, " + // transac
                    "@idUser, " + // user
                    "@idClient, " + // client
                    "@idVendeur, " + // vendeur
                    "@fact, " + // fact
                    "@paiement, " + // paiement
                    "@type, " + // type
                    "@action, " + // action
                    "@sousTotal, " + // sousTotal
                    "@totalPaye, " + // totalPaye
                    "@idSucc, " + // idSucc
                    "@ref, " + // reference
                    "@comment);"; // commentaire
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns the label for the recorded transaction type in the current language; any value
        /// without a case returns an empty string. The factureDirecte text is the same as the
        /// venteDirecte action label.
        /// </summary>
        public string TypeTransacToString()
        {
            switch (typeTransac)
            {
                case Transaction.TypeDeTransaction.bonDeVente :
                    if (Langue.IsAnglais()) return "Purch. agreement";
                    return "Bon de vente";
                case Transaction.TypeDeTransaction.facture :
                    if (Langue.IsAnglais()) return "Invoice";
                    return "Facture";
                case Transaction.TypeDeTransaction.factureDirecte :
                    if (Langue.IsAnglais()) return "Cash sale";
                    return "Facture directe";
                case Transaction.TypeDeTransaction.annule :
                    if (Langue.IsAnglais()) return "Canceled";
                    return "Annulé";
                case Transaction.TypeDeTransaction.soumission :
                    if (Langue.IsAnglais()) return "Quotation";
                    return "Soumission";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Property twin of TypeTransacToString for binding; both switches must be edited together.
        /// </summary>
        public string GetTypeTransacToString
        {
            get
            {
                switch (typeTransac)
                {
                    case Transaction.TypeDeTransaction.bonDeVente:
                        if (Langue.IsAnglais()) return "Purch. agreement";
                        return "Bon de vente";
                    case Transaction.TypeDeTransaction.facture:
                        if (Langue.IsAnglais()) return "Invoice";
                        return "Facture";
                    case Transaction.TypeDeTransaction.factureDirecte:
                        if (Langue.IsAnglais()) return "Cash sale";
                        return "Facture directe";
                    case Transaction.TypeDeTransaction.annule:
                        if (Langue.IsAnglais()) return "Canceled";
                        return "Annulé";
                    case Transaction.TypeDeTransaction.soumission:
                        if (Langue.IsAnglais()) return "Quotation";
                        return "Soumission";
                    default:
                        return string.Empty;
                }
            }
        }
        #endregion

        /// <summary>
        /// Searches header rows. Each filter is active only for a meaningful value: idTransac,
        /// idSucc, user, idProd and idStck above 0, action 0 or more, and du or au other than
        /// DateTime.MinValue. Example: idTransac 12 and action -1, with both dates unset and
        /// everything else 0, return every header of transaction 12.
        /// </summary>
        public static List<Entete> GetSuiviParTransac(int idTransac, DateTime du, DateTime au, int idSucc, int action, int user, int idProd, int idStck)
        {
            using (Connexion cnn = new Connexion())
            {
                MySqlCommand commande = cnn.MySqlCommande;
                // @id is bound only when used, while the other parameters are always bound even
                // when the SQL never references them.
                if (idTransac > 0)
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idTransac;

                // Times are stripped here and again by date() in SQL, so both bounds are whole
                // days and inclusive: a row logged late on the au day is still returned.
                commande.Parameters.Add("@du", MySqlDbType.DateTime).Value = du.Date;
                commande.Parameters.Add("@au", MySqlDbType.DateTime).Value = au.Date;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@action", MySqlDbType.Int16).Value = action;
                commande.Parameters.Add("@user", MySqlDbType.Int32).Value = user;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                // Column 1 builds the client name: for type_client 1 the nom alone, otherwise
                // prenom and nom joined by a space, with each null part turned into ''. The left
                // joins keep rows whose client or users are missing, showing empty names.
                commande.CommandText = "select suivi.date, " + // 0
                    "ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), " + // 1
                    "ifnull(concat(u.prenom, ' ', u.nom), ''), " + // 2
                    "suivi.facture, " + // 3
                    "suivi.paiement, " + // 4
                    "suivi.action, " + // 5
                    "suivi.sous_total, " + // 6
                    "suivi.total_paye, " + // 7
                    "suivi.type_transaction, " + // 8
                    "ifnull(concat(u2.prenom, ' ', u2.nom), ''), " + // 9
                    "suivi.idsuccursale, " + // 10
                    "suivi.commentaire, " + // 11
                    "suivi.reference " + // 12
                    "from suivi_transaction as suivi " +
                    "left join client_s as c on c.idclient = suivi.idclient " +
                    "left join usager as u on u.id = suivi.idvendeur " +
                    "left join usager as u2 on u2.id = suivi.idusager ";
                    // Filtering by product or stock needs the detail rows, so an inner join on the
                    // same transaction is added, and headers with no matching detail row drop out.
                    // With an action filter, the join also requires the detail row's action to
                    // match.
                    if ((idProd > 0) || (idStck > 0))
                    {
                        commande.CommandText += " join suivi_transaction_detail as suivi2 on suivi2.idtransaction = suivi.idtransaction ";
                        if (action >= 0)
                            commande.CommandText += " and suivi2.action = @action ";
                    }
                    // 'where 1 = 1' lets every optional filter start with 'and', whichever filters
                    // are active.
                    commande.CommandText += "where 1 = 1 ";
                    if (idTransac > 0)
                        commande.CommandText += "and suivi.idtransaction = @id ";

                    if (du.Date != new DateTime(1, 1, 1).Date)
                        commande.CommandText += "and date(suivi.date) >= date(@du) ";

                    if (au.Date != new DateTime(1, 1, 1).Date)
                        commande.CommandText += "and date(suivi.date) <= date(@au) ";

                    if (idSucc > 0)
                        commande.CommandText += "and suivi.idsuccursale = @succ ";

                    // A negative action turns this filter off, while 0 filters on nouvelleLigne.
                    // The same @action also constrains the detail join above, so both header and
                    // detail rows must carry the action.
                    if (action >= 0)
                        commande.CommandText += "and suivi.action = @action ";

                    if (user > 0)
                        commande.CommandText += "and suivi.idusager = @user ";
                    // With both product and stock given, a detail row matching either one is
                    // enough; with only one given, only that one is tested.
                    if (idProd > 0 && idStck > 0)
                        commande.CommandText += "and (suivi2.idstock = @idStck or suivi2.idproduit = @idProd) ";
                    else if (idProd > 0)
                        commande.CommandText += "and suivi2.idproduit = @idProd ";
                    else if (idStck > 0)
                        commande.CommandText += "and suivi2.idstock = @idStck ";

                    // The detail join can repeat a header once per matching detail row, and
                    // grouping by idsuivi folds those repeats back to one row each. The clause is
                    // appended even without the join, where it changes nothing.
                    commande.CommandText += " group by suivi.idsuivi;";

                commande.Connection.Open();
                // The query has no order by, so rows come back in no guaranteed order.
                MySqlDataReader mdr = commande.ExecuteReader();
                List<Entete> lst = new List<Entete>();
                while (mdr.Read())
                {
                    // facture (3) and commentaire (11) are read with GetString and no ifnull,
                    // which relies on the inserts storing empty strings instead of null. The
                    // action and type integers are cast straight to their enums, so an unknown
                    // code gives an empty label, not an error.
                    var entete = new Entete(mdr.GetDateTime(0), mdr.GetString(1), mdr.GetString(2), mdr.GetString(3), mdr.GetDecimal(4), (ActionPosee)mdr.GetInt16(5),
                        mdr.GetDecimal(6), mdr.GetDecimal(7), (Transaction.TypeDeTransaction)mdr.GetInt16(8), mdr.GetString(9), mdr.GetInt32(10), mdr.GetString(11));
                    // Sets the inherited Reference property. The display constructor has no
                    // reference argument, so Entete's private reference field stays 0.
                    entete.Reference = mdr.GetInt32(12);
                    lst.Add(entete);
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return lst;
            }
        }

        /// <summary> Cette fonction sert à récupérer les transactions et leur suivis à partir du numéro de référence. </summary>
        public static List<Entete> GetSuiviParReferenceTransac(int reference)
        {
            using (Connexion cnn = new Connexion())
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                // Returns the same columns as GetSuiviParTransac except the reference, filtered
                // only by reference number, so every header logged for any transaction with that
                // reference comes back. No grouping is needed because there is no join to detail
                // rows.
                commande.CommandText = "select suivi.date, ifnull(if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ''), ifnull(concat(u.prenom, ' ', u.nom), ''), suivi.facture, suivi.paiement, " +
                    "suivi.action, suivi.sous_total, suivi.total_paye, suivi.type_transaction, coalesce(concat(u2.prenom, ' ', u2.nom), ''), suivi.idsuccursale, suivi.commentaire from suivi_transaction as suivi left join client_s as c on c.idclient = suivi.idclient " +
                    "left join usager as u on u.id = suivi.idvendeur left join usager as u2 on u2.id = suivi.idusager where suivi.reference = @ref;";
                commande.Connection.Open();
                MySqlDataReader mdr = commande.ExecuteReader();
                List<Entete> lst = new List<Entete>();
                while (mdr.Read())
                {
                    // The reference column is not selected, so each result keeps Reference at 0
                    // even though every row matched the requested value.
                    lst.Add(new Entete(mdr.GetDateTime(0), mdr.GetString(1), mdr.GetString(2), mdr.GetString(3), mdr.GetDecimal(4), (ActionPosee)mdr.GetInt16(5),
                        mdr.GetDecimal(6), mdr.GetDecimal(7), (Transaction.TypeDeTransaction)mdr.GetInt16(8), mdr.GetString(9), mdr.GetInt32(10), mdr.GetString(11)));
                }
                commande.Connection.Close();
                commande.Parameters.Clear();
                return lst;
            }
        }
    }
    #endregion

    #region suivi detail de transaction
    /// <summary>
    /// Line-level audit record written to suivi_transaction_detail. It snapshots one transaction
    /// line at the time of the action: number, stock or product, description, quantities, cost,
    /// price, discount and statuses. Constructors reload the line from the database, use a line and
    /// priority the caller already loaded, or take display values read back by GetLstDetail.
    /// </summary>
    public class Detail : SuiviTransaction
    {
        #region var
        /// <summary>
        /// idLigneTransaction and idTransaction have no setter, so only constructors fill them;
        /// IdTransaction hides the base auto-property of the same name.
        /// </summary>
        private int ligne, idStock, idUm, idLigneTransaction, idProduit, idTransaction;
        private string description, statut;
        /// <summary>
        /// qteRes is the sum of the line's priority quantities. Among the constructors, only the
        /// display one sets valeurModifie, so inserts write 0 unless the value is assigned through
        /// ValeurModifie.
        /// </summary>
        private decimal qteComm, qteExp, qteRes, cout, prixUnitaire, escompte, valeurModifie;
        #endregion

        #region propriete
        public int Ligne { get { return ligne; } set { ligne = value; } }
        public int IdStock { get { return idStock; } set { idStock = value; } }
        public int IdUm { get { return idUm; } set { idUm = value; } }
        public string Description { get { return description; } set { description = value; } }
        public decimal QteComm { get { return qteComm; } set { qteComm = value; } }
        public decimal QteExp { get { return qteExp; } set { qteExp = value; } }
        public decimal QteRes { get { return qteRes; } set { qteRes = value; } }
        public decimal Cout { get { return cout; } set { cout = value; } }
        public decimal PrixUnitaire { get { return prixUnitaire; } set { prixUnitaire = value; } }
        public decimal Escompte { get { return escompte; } set { escompte = value; } }
        public decimal ValeurModifie { get { return valeurModifie; } set { valeurModifie = value; } }
        public int IdLigneTransaction { get { return idLigneTransaction; } }
        public int IdProduit { get { return idProduit; } set { idProduit = value; } }
        public int IdTransaction { get { return idTransaction; } }
        public string Statut { get { return statut; } set { statut = value; } }
        /// <summary>
        /// ProduitStock, UM and Usager are display text from GetLstDetail's joins and are not
        /// written by the inserts.
        /// </summary>
        public string ProduitStock { get; set; }
        public string UM { get; set; }
        public string Usager { get; set; }
        #endregion
        #region constructeur
        /// <summary> Cette fonction agit comme un constructeur pour les UC qui fonctionne avec des transactions déjà créés. </summary>
        public Detail(DateTime date, int idLigneTransac, int idUsager, ActionPosee action, int idSucc, int idTransac)
        {
            // Reloads the line by its id through Singleton.GetInstance.GetDatabase and copies its
            // fields, turning each null id, quantity or amount into 0. The line must exist, since
            // ldt is used without a null check.
            this.date = date;
            idLigneTransaction = idLigneTransac;
            this.idUsager = idUsager;
            actionPosee = action;
            idSuccursale = idSucc;
            idTransaction = idTransac;
            Transaction.Detail ldt = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(idLigneTransaction);
            ligne = ldt.Ligne;
            idStock = ldt.IdStock != null ? (int)ldt.IdStock : 0;
            idProduit = ldt.IdProduit != null ? (int)ldt.IdProduit : 0;
            description = ldt.Description;
            qteComm = ldt.QteVendue != null ? (decimal)ldt.QteVendue : 0;
            qteExp = ldt.QteExpedie != null ? (decimal)ldt.QteExpedie : 0;
            // Passes null as the second argument of the priority lookup; the four returned
            // quantities are then added to form qteRes.
            GetDatabase.StructPriorite priorite = Singleton.GetInstance.GetDatabase.GetFacturation.GetPrioriteParIdLigneTransac(ldt.IdLigneTransaction, null);
            // Example: 2 in hand, 3 on order, 1 in transfer and 0 under aucune give qteRes 6.
            qteRes = (priorite.enmain + priorite.encommande + priorite.entransfert + priorite.aucune);
            idUm = ldt.IdUniteMesure != null ? (int)ldt.IdUniteMesure : 0;
            cout = ldt.Cout != null ? (decimal)ldt.Cout : 0;
            prixUnitaire = ldt.Prix != null ? (decimal)ldt.Prix : 0;
            escompte = ldt.Escompte != null ? (decimal)ldt.Escompte : 0;
            // Joins the line's statuses with '/' in the order DeterminerStatut returns them; for
            // instance, statuses S1 and S2 become 'S1/S2'. A leading label that is blank is
            // overwritten by the next one rather than leaving a leading '/'.
            List<Transaction.Detail.Statut> lstStatut = ldt.DeterminerStatut();
            foreach (Transaction.Detail.Statut sttt in lstStatut)
            {
                if(string.IsNullOrWhiteSpace(statut))
                    statut = Transaction.Detail.StatutToString(sttt);
                else
                    statut += string.Format("/{0}", Transaction.Detail.StatutToString(sttt));
            }
        }

        /// <summary> Cette fonction agit comme un constructeur pour les UC qui fonctionne avec des transactions déjà créés. </summary>
        public Detail(DateTime date, int idLigneTransac, int idUsager, ActionPosee action, int idSucc, int idTransac, MySqlCommand commande)
        {
            // Builds the same snapshot through GetDatabase2 and the caller's MySqlCommand, so
            // every read shares that command and its connection.
            this.date = date;
            idLigneTransaction = idLigneTransac;
            this.idUsager = idUsager;
            actionPosee = action;
            idSuccursale = idSucc;
            idTransaction = idTransac;
            Transaction.Detail ldt = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, idLigneTransaction);
            if(ldt != null)
            {
                // When the loaded line has a product but no category, the product's category is
                // looked up and attached to the line before its statuses are computed below. A
                // product that is not found leaves the category null.
                if (ldt.Categorie == null && ldt.IdProduit != null)
                {
                    GetDatabase2 dbLocal = new GetDatabase2();
                    Produit produit = dbLocal.GetProduit.GetProduitParId(commande, (int)ldt.IdProduit);
                    if(produit != null)
                        ldt.Categorie = dbLocal.GetCategorie.GetCategorieParId(commande, produit.categorie);
                }
            }
            // Only the category step is guarded by the null test above. These copies read ldt
            // directly, so a line id that finds nothing throws here.
            ligne = ldt.Ligne;
            idStock = ldt.IdStock != null ? (int)ldt.IdStock : 0;
            idProduit = ldt.IdProduit != null ? (int)ldt.IdProduit : 0;
            description = ldt.Description;
            qteComm = ldt.QteVendue != null ? (decimal)ldt.QteVendue : 0;
            qteExp = ldt.QteExpedie != null ? (decimal)ldt.QteExpedie : 0;
            // The priority struct type comes from GetDatabase, even though the lookup runs through
            // GetDatabase2 with the caller's command.
            GetDatabase.StructPriorite priorite = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(commande, ldt.IdLigneTransaction);
            qteRes = (priorite.enmain + priorite.encommande + priorite.entransfert + priorite.aucune);
            idUm = ldt.IdUniteMesure != null ? (int)ldt.IdUniteMesure : 0;
            cout = ldt.Cout != null ? (decimal)ldt.Cout : 0;
            prixUnitaire = ldt.Prix != null ? (decimal)ldt.Prix : 0;
            escompte = ldt.Escompte != null ? (decimal)ldt.Escompte : 0;
            // Statuses are computed through the caller's command and joined with '/' as in the
            // first constructor.
            List<Transaction.Detail.Statut> lstStatut = ldt.DeterminerStatut(commande);
            foreach (Transaction.Detail.Statut sttt in lstStatut)
            {
                if (string.IsNullOrWhiteSpace(statut))
                    statut = Transaction.Detail.StatutToString(sttt);
                else
                    statut += string.Format("/{0}", Transaction.Detail.StatutToString(sttt));
            }
        }

        public Detail(DateTime date, int idLigneTransac, int idUsager, ActionPosee action, int idSucc, int idTransac, Transaction.Detail dtl, GetDatabase.StructPriorite priorite, 
            bool retourbloque, List<Categories> lstcats, List<TypeEntite> lstStatutIns, bool isAnglais, Parametre param, MySqlCommand commande)
        {
            // Batch variant: the caller passes the already-loaded line, its priority quantities
            // and the lookup data (categories, status types, parameters), so building many records
            // needs no per-line reload. idLigneTransac is taken as given and is not checked
            // against dtl.
            this.date = date;
            idLigneTransaction = idLigneTransac;
            this.idUsager = idUsager;
            actionPosee = action;
            idSuccursale = idSucc;
            idTransaction = idTransac;
            ligne = dtl.Ligne;
            idStock = dtl.IdStock != null ? (int)dtl.IdStock : 0;
            idProduit = dtl.IdProduit != null ? (int)dtl.IdProduit : 0;
            description = dtl.Description;
            qteComm = dtl.QteVendue != null ? (decimal)dtl.QteVendue : 0;
            qteExp = dtl.QteExpedie != null ? (decimal)dtl.QteExpedie : 0;
            // Computes the same reserved-quantity sum as the reloading constructors, using the
            // priority passed in.
            qteRes = (priorite.enmain + priorite.encommande + priorite.entransfert + priorite.aucune);
            idUm = dtl.IdUniteMesure != null ? (int)dtl.IdUniteMesure : 0;
            cout = dtl.Cout != null ? (decimal)dtl.Cout : 0;
            prixUnitaire = dtl.Prix != null ? (decimal)dtl.Prix : 0;
            escompte = dtl.Escompte != null ? (decimal)dtl.Escompte : 0;
            // Statuses come from the mobile variant, which uses the caller's command and lookup
            // lists. Labels follow the explicit isAnglais flag instead of Langue.IsAnglais().
            List<Transaction.Detail.Statut> lstStatut = dtl.DeterminerStatutMobile(commande, retourbloque, lstcats, lstStatutIns, param);
            foreach (Transaction.Detail.Statut sttt in lstStatut)
            {
                if (string.IsNullOrWhiteSpace(statut))
                    statut = Transaction.Detail.StatutToStringMobile(sttt, lstStatutIns, isAnglais);
                else
                    statut += string.Format("/{0}", Transaction.Detail.StatutToStringMobile(sttt, lstStatutIns, isAnglais));
            }
        }

        public Detail(DateTime date, int idLigneTransac, int idUsager, ActionPosee action, int idSucc, int idTransac, Transaction.Detail dtl, GetDatabase.StructPriorite priorite, bool retourbloque,
            List<Categories> lstcats, List<TypeEntite> lstStatutIns, string database, string address, bool isAnglais, Parametre param)
        {
            // Same as the previous constructor, except that the status computation reaches the
            // database through the given database and address instead of a command.
            this.date = date;
            idLigneTransaction = idLigneTransac;
            this.idUsager = idUsager;
            actionPosee = action;
            idSuccursale = idSucc;
            idTransaction = idTransac;
            ligne = dtl.Ligne;
            idStock = dtl.IdStock != null ? (int)dtl.IdStock : 0;
            idProduit = dtl.IdProduit != null ? (int)dtl.IdProduit : 0;
            description = dtl.Description;
            qteComm = dtl.QteVendue != null ? (decimal)dtl.QteVendue : 0;
            qteExp = dtl.QteExpedie != null ? (decimal)dtl.QteExpedie : 0;
            qteRes = (priorite.enmain + priorite.encommande + priorite.entransfert + priorite.aucune);
            idUm = dtl.IdUniteMesure != null ? (int)dtl.IdUniteMesure : 0;
            cout = dtl.Cout != null ? (decimal)dtl.Cout : 0;
            prixUnitaire = dtl.Prix != null ? (decimal)dtl.Prix : 0;
            escompte = dtl.Escompte != null ? (decimal)dtl.Escompte : 0;
            List<Transaction.Detail.Statut> lstStatut = dtl.DeterminerStatutMobile(retourbloque, lstcats, lstStatutIns, param, database, address);
            foreach (Transaction.Detail.Statut sttt in lstStatut)
            {
                if (string.IsNullOrWhiteSpace(statut))
                    statut = Transaction.Detail.StatutToStringMobile(sttt, lstStatutIns, isAnglais);
                else
                    statut += string.Format("/{0}", Transaction.Detail.StatutToStringMobile(sttt, lstStatutIns, isAnglais));
            }
        }

        public Detail(DateTime date, int ligne, string prodStck, string descrip, decimal valeur, decimal comm, decimal exp, decimal res, string um, decimal cout, decimal prix, decimal esc, string statut, ActionPosee action, string user, int idSucc, int idLigneTransac)
        {
            // Holds one row read back by GetLstDetail, with text for stock or product, unit and
            // user. idStock, idProduit, idUm, idUsager and idTransaction stay 0, so the object
            // serves display.
            this.date = date;
            this.ligne = ligne;
            ProduitStock = prodStck;
            description = descrip;
            valeurModifie = valeur;
            qteComm = comm;
            qteExp = exp;
            qteRes = res;
            UM = um;
            this.cout = cout;
            prixUnitaire = prix;
            escompte = esc;
            this.statut = statut;
            actionPosee = action;
            this.Usager = user;
            idSuccursale = idSucc;
            idLigneTransaction = idLigneTransac;
        }

        /// <summary>
        /// Leaves every field at its default, including the action at 0, which is nouvelleLigne,
        /// and statut null.
        /// </summary>
        public Detail()
        {
        }
        #endregion
        #region methode
        /// <summary> Cette fonction insert une ligne pour le suivi des transactions
        /// lorsque l'usager pose des gestes pour que l'œil soit tout le temps attentif </summary>
        public void Insert()
        {
            // A null comment or description becomes an empty string before binding, since
            // GetLstDetail reads description with GetString; statut is bound as it is.
            if (commentaire == null)
                commentaire = string.Empty;

            if (description == null)
                description = string.Empty;

            using (Connexion cnn = new Connexion())
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = ligne;
                commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = idStock;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
                // Quantities are bound as Decimal, while cost, price, discount and modified value
                // are bound as Double.
                commande.Parameters.Add("@qteComm", MySqlDbType.Decimal).Value = qteComm;
                commande.Parameters.Add("@qteExp", MySqlDbType.Decimal).Value = qteExp;
                commande.Parameters.Add("@qteRes", MySqlDbType.Decimal).Value = qteRes;
                commande.Parameters.Add("@idUm", MySqlDbType.Int32).Value = idUm;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = cout;
                commande.Parameters.Add("@prix", MySqlDbType.Double).Value = prixUnitaire;
                commande.Parameters.Add("@esc", MySqlDbType.Double).Value = escompte;
                commande.Parameters.Add("@valeur", MySqlDbType.Double).Value = valeurModifie;
                commande.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)actionPosee;
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
                commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                commande.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                commande.Parameters.Add("@statut", MySqlDbType.String).Value = statut;
                // The insert relies on the table's column order: idsuivi (null, left to the
                // database), date, line, stock, description, three quantities, unit, cost, price,
                // discount, modified value, action, user, comment, line id, branch, product,
                // transaction, status. Any change to the table's columns needs the same change
                // here.
                commande.CommandText = "insert into suivi_transaction_detail values(" +
                    "null, " + // idsuivi
                    "@date, " + // date
                    "@ligne, " + // ligne
                    "@idstock, " + // idstock
                    "@descrip, " + // description
                    "@qteComm, " + // qtecomm
                    "@qteExp, " + // qteexp
                    "@qteRes, " + // qteres
                    "@idUm, " + // idum
                    "@cout, " + // cout
                    "@prix, " + // prix
                    "@esc, " + // escompte
                    "@valeur, " + // valeur modifie
                    "@action, " + // action
                    "@idUser, " + // user
                    "@comment, " + // commentaire
                    "@idLigne, " + // idliogne
                    "@idSucc, " + // idSucc
                    "@idProd, " + // idProd
                    "@idTransac, " + // idTransac
                    "@statut);"; // statut
                // The connection is opened and closed around the single statement; an exception
                // skips Close and Clear, leaving only the using block's disposal.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary> Cette fonction insert une ligne pour le suivi des transactions
        /// lorsque l'usager pose des gestes pour que l'œil soit tout le temps attentif </summary>
        public void Insert2(MySqlCommand commande)
        {
            // Command-based insert that writes through the caller's already open connection and
            // does not open, close or dispose it.
            if (commentaire == null)
                commentaire = string.Empty;

            if (description == null)
                description = string.Empty;

            commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
            commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = ligne;
            commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = idStock;
            commande.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
            commande.Parameters.Add("@qteComm", MySqlDbType.Decimal).Value = qteComm;
            commande.Parameters.Add("@qteExp", MySqlDbType.Decimal).Value = qteExp;
            commande.Parameters.Add("@qteRes", MySqlDbType.Decimal).Value = qteRes;
            commande.Parameters.Add("@idUm", MySqlDbType.Int32).Value = idUm;
            commande.Parameters.Add("@cout", MySqlDbType.Double).Value = cout;
            commande.Parameters.Add("@prix", MySqlDbType.Double).Value = prixUnitaire;
            commande.Parameters.Add("@esc", MySqlDbType.Double).Value = escompte;
            commande.Parameters.Add("@valeur", MySqlDbType.Double).Value = valeurModifie;
            commande.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)actionPosee;
            commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
            commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
            commande.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigneTransaction;
            commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
            commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
            commande.Parameters.Add("@statut", MySqlDbType.String).Value = statut;
            commande.CommandText = "insert into suivi_transaction_detail values(" +
                "null, " + // idsuivi
                "@date, " + // date
                "@ligne, " + // ligne
                "@idstock, " + // idstock
                "@descrip, " + // description
                "@qteComm, " + // qtecomm
                "@qteExp, " + // qteexp
                "@qteRes, " + // qteres
                "@idUm, " + // idum
                "@cout, " + // cout
                "@prix, " + // prix
                "@esc, " + // escompte
                "@valeur, " + // valeur modifie
                "@action, " + // action
                "@idUser, " + // user
                "@comment, " + // commentaire
                "@idLigne, " + // idliogne
                "@idSucc, " + // idSucc
                "@idProd, " + // idProd
                "@idTransac, " + // idTransac
                "@statut);"; // statut
            // Parameters are cleared afterwards so several detail rows can be written in turn
            // through the same command, with each call rebinding its own values.
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary> Cette fonction insert une ligne pour le suivi des transactions lorsque l'usager pose des gestes de mobile pour que l'œil soit tout le temps attentif </summary>
        public void InsertMobile(string database = null, string address = null)
        {
            // Writes the same row as Insert through a Connexion built from the given database and
            // address.
            if (commentaire == null)
                commentaire = string.Empty;

            if (description == null)
                description = string.Empty;

            using (Connexion cnn = new Connexion(database, address))
            {
                MySqlCommand commande = cnn.MySqlCommande;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = ligne;
                commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = idStock;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
                commande.Parameters.Add("@qteComm", MySqlDbType.Decimal).Value = qteComm;
                commande.Parameters.Add("@qteExp", MySqlDbType.Decimal).Value = qteExp;
                commande.Parameters.Add("@qteRes", MySqlDbType.Decimal).Value = qteRes;
                commande.Parameters.Add("@idUm", MySqlDbType.Int32).Value = idUm;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = cout;
                commande.Parameters.Add("@prix", MySqlDbType.Double).Value = prixUnitaire;
                commande.Parameters.Add("@esc", MySqlDbType.Double).Value = escompte;
                commande.Parameters.Add("@valeur", MySqlDbType.Double).Value = valeurModifie;
                commande.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)actionPosee;
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUsager;
                commande.Parameters.Add("@comment", MySqlDbType.String).Value = commentaire;
                commande.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                commande.Parameters.Add("@statut", MySqlDbType.String).Value = statut;
                commande.CommandText = "insert into suivi_transaction_detail values(" +
                    "null, " + // idsuivi
                    "@date, " + // date
                    "@ligne, " + // ligne
                    "@idstock, " + // idstock
                    "@descrip, " + // description
                    "@qteComm, " + // qtecomm
                    "@qteExp, " + // qteexp
                    "@qteRes, " + // qteres
                    "@idUm, " + // idum
                    "@cout, " + // cout
                    "@prix, " + // prix
                    "@esc, " + // escompte
                    "@valeur, " + // valeur modifie
                    "@action, " + // action
                    "@idUser, " + // user
                    "@comment, " + // commentaire
                    "@idLigne, " + // idliogne
                    "@idSucc, " + // idSucc
                    "@idProd, " + // idProd
                    "@idTransac, " + // idTransac
                    "@statut);"; // statut
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        public static List<Detail> GetLstDetail(int idTransaction, int ligne, DateTime du, DateTime au, int idSucc, int action, int user, int idProd, int idStck)
        {
            using (Connexion cnn = new Connexion())
            {
                MySqlCommand commande = cnn.MySqlCommande;
                if(idTransaction > 0)
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idTransaction;

                commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = ligne;
                commande.Parameters.Add("@du", MySqlDbType.DateTime).Value = du.Date;
                commande.Parameters.Add("@au", MySqlDbType.DateTime).Value = au.Date;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@action", MySqlDbType.Int16).Value = action;
                commande.Parameters.Add("@user", MySqlDbType.Int32).Value = user;
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                // Column 2 shows the stock number when the stock row exists and its numero is
                // above 1, otherwise the product number, or '' when neither joins. The unit is
                // always its codefr column, whatever the language. The inner join on transactions
                // supplies the reference (17) and drops detail rows whose transaction id matches
                // no transaction.
                commande.CommandText = "select suivi.date, " + // 0
                    "suivi.ligne, " + // 1
                    "ifnull(if (stck.numero > 1, stck.numero, p.numero), ''), " + // 2
                    "suivi.description, " + // 3
                    "suivi.valeur_modifie, " + // 4
                    "suivi.qte_comm, " + // 5
                    "suivi.qte_exp, " + // 6
                    "suivi.qte_res, " + // 7
                    "ifnull(um.codefr, ''), " + // 8
                    "suivi.cout, " + // 9
                    "suivi.prix_unitaire, " + // 10
                    "suivi.escompte, " + // 11
                    "suivi.statut, " + // 12
                    "suivi.action, " + // 13
                    "ifnull(concat(u.prenom, ' ', u.nom), ''), " + // 14
                    "suivi.idsuccursale, " + // 15
                    "suivi.idlignetransaction, " + // 16
                    "t.reference " + // 17
                    "from suivi_transaction_detail as suivi " +
                    "join transactions as t on t.idtransactions = suivi.idtransaction " +
                    "left join stock as stck on stck.id = suivi.idstock " +
                    "left join produit as p on p.id = suivi.idproduit " +
                    "left join unite_vente as um on um.id = suivi.idum " +
                    "left join usager as u on u.id = suivi.idusager " +
                    "where 1 = 1 ";
                    if (idTransaction > 0)
                        commande.CommandText += "and suivi.idtransaction = @id ";

                    // @ligne is always bound but only referenced when ligne is above 0.
                    if (ligne > 0)
                        commande.CommandText += "and suivi.ligne = @ligne ";

                    // Both date bounds are inclusive whole days, and DateTime.MinValue turns a
                    // bound off.
                    if (du.Date != new DateTime(1, 1, 1).Date)
                        commande.CommandText += "and date(suivi.date) >= date(@du) ";

                    if (au.Date != new DateTime(1, 1, 1).Date)
                        commande.CommandText += "and date(suivi.date) <= date(@au) ";

                    if (idSucc > 0)
                        commande.CommandText += "and suivi.idsuccursale = @succ ";

                    // Any negative action returns all actions, while 0 filters on nouvelleLigne
                    // rather than meaning all.
                    if (action >= 0)
                        commande.CommandText += "and suivi.action = @action ";

                    if (user > 0)
                        commande.CommandText += "and suivi.idusager = @user ";

                    // Product and stock are tested on the detail row itself with no extra join;
                    // when both are given, either match is enough.
                    if (idProd > 0 && idStck > 0)
                        commande.CommandText += "and (suivi.idstock = @idStck or suivi.idproduit = @idProd) ";
                    else if (idProd > 0)
                        commande.CommandText += "and suivi.idproduit = @idProd ";
                    else if (idStck > 0)
                        commande.CommandText += "and suivi.idstock = @idStck ";

                    // There is no group by or order by, so each audit row comes back once, in no
                    // guaranteed order.
                    commande.CommandText += ";";

                commande.Connection.Open();
                MySqlDataReader mdr = commande.ExecuteReader();
                List<Detail> lst = new List<Detail>();
                while (mdr.Read())
                {
                    // Row values go to the display constructor. description (3) and statut (12)
                    // are read with GetString and no ifnull, so a null in either column makes the
                    // read throw.
                    Detail dtl = new Detail(mdr.GetDateTime(0), mdr.GetInt32(1), mdr.GetString(2), mdr.GetString(3), mdr.GetDecimal(4), mdr.GetDecimal(5), mdr.GetDecimal(6), mdr.GetDecimal(7),
                        mdr.GetString(8), mdr.GetDecimal(9), mdr.GetDecimal(10), mdr.GetDecimal(11), mdr.GetString(12), (ActionPosee)mdr.GetInt16(13), mdr.GetString(14), mdr.GetInt32(15), mdr.GetInt32(16));
                    // Reference is set on the inherited property from the transactions join, since
                    // the display constructor has no argument for it.
                    dtl.Reference = mdr.GetInt32(17);
                    lst.Add(dtl);
                }
                // Parameters are cleared before returning; the list is empty when nothing matches.
                commande.Connection.Close();
                commande.Parameters.Clear();
                return lst;
            }
        }
        #endregion
    }
    #endregion
    }
}
