/*
 * Records and reads change-history entries for documents such as quotes, sales orders and
 * invoices, kept in the historique_facture table. It also converts the module and change-type
 * enums to and from English or French display text. Every database method goes through one static
 * ConnexionMySQL shared by the class: it sets the command text and parameters, executes, then
 * calls Fermer. The readers rebuild entries from columns 0 to 11 by position, and Enregistrer
 * writes the same twelve columns in that order. The text helpers choose their language through
 * Langue.IsAnglais on each call, while the Par-Nom methods accept either language.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public class HistoriqueFacture
    {
        /// <summary>
        /// One connection object is shared by every static method, so each call's CommandText and
        /// parameters are set on the same command just before it runs.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();
        /// <summary>
        /// Filled only from column 0 when reading; Enregistrer never reads it and sends null for
        /// that column instead.
        /// </summary>
        public int id { get; set; }
        public int Reference { get; set; }
        public DateTime Date { get; set; }
        public int IdUsager { get; set; }
        public string Avant { get; set; }
        public string Apres { get; set; }
        public string Commentaire { get; set; }
        public string CodeProd { get; set; }
        public int SequenceLigne { get; set; }
        public int idSuccursale { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Stored in the table as its integer value, cast with (int) on write and back from Int16
        /// on read. Reordering or inserting members would change what existing rows mean: for
        /// example, Facture is stored as 2.
        /// </summary>
        public enum Module
        {
            Soumission,
            BonDeVente,
            Facture,
            Paiement,
            Commande,
            Reception,
            Livraison,
            Installations
        }
        /// <summary>
        /// Persisted by number like Module, so member order is part of the stored data: Modifie is
        /// 3 and TransfertEnBonDeVente is 26.
        /// </summary>
        public enum TypeChangement
        {
            Nouveau,
            Annule,
            Supprimer,
            Modifie,
            Dupliquer,
            NouvelleLigne,
            ModifierLigne,
            SupprimerLigne,
            AnnulerLigne,
            FactureLigne,
            FactureGlobale,
            Qte,
            ModificationPrix,
            ModificationCout,
            ModificationTransport,
            ModificationEscompte,
            ModificationProduit,
            Imprime,
            ChangementDate,
            ChangementStatut,
            ChangementFournisseurService,
            ChangementVendeur,
            ChangementClient,
            ChangementSuccursale,
            ChangementDeBatiment,
            ChangementDeReference,
            TransfertEnBonDeVente,
            PrixMinimumModifier,
            PrixNegocierModifier,
            PrixVenteModifier,
            PrixDuModifier
        }
        public Module Provenance { get; set; }
        public TypeChangement ActionPosee { get; set; }
        public string NomUsager { get; set; }

        public HistoriqueFacture(){}

        /// <summary>
        /// Builds an entry that has no database key yet, which is the form passed to Enregistrer
        /// because the insert ignores id.
        /// </summary>
        public HistoriqueFacture(int reference, DateTime Date, int idUser, Module Module, TypeChangement Type, string avant, string apres, string commentaire, string CodeProd, int SequenceLigne, int idSucc)
        {
            this.Reference = reference;
            this.Date = Date;
            this.IdUsager = idUser;
            this.ActionPosee = Type;
            this.Avant = avant;
            this.Apres = apres;
            this.Commentaire = commentaire;
            this.CodeProd = CodeProd;
            this.SequenceLigne = SequenceLigne;
            this.Provenance = Module;
            this.idSuccursale = idSucc;
        }
        /// <summary>
        /// Used by the readers, with arguments in the same order as the table columns, so id comes
        /// from column 0 and idSucc from column 11.
        /// </summary>
        public HistoriqueFacture(int id, int reference, DateTime Date, int idUser, Module Module, TypeChangement Type, string avant, string apres, string commentaire, string CodeProd, int SequenceLigne, int idSucc)
        {
            this.id = id;
            this.Reference = reference;
            this.Date = Date;
            this.IdUsager = idUser;
            this.ActionPosee = Type;
            this.Avant = avant;
            this.Apres = apres;
            this.Commentaire = commentaire;
            this.CodeProd = CodeProd;
            this.SequenceLigne = SequenceLigne;
            this.Provenance = Module;
            this.idSuccursale = idSucc;
        }


        /// <summary>
        /// Returns the entry whose Id matches, or null when no row is found; only the first row
        /// read is used.
        /// </summary>
        public static HistoriqueFacture GetHistoriqueParId(int idHistorique)
        {
            connexion.Commande.CommandText = "SELECT * FROM historique_facture WHERE Id = @idHistorique";
            // The value is bound as a parameter rather than concatenated into the SQL text.
            connexion.Commande.Parameters.Add("@idHistorique", MySqlDbType.Int32).Value = idHistorique;
            MySqlDataReader dt = connexion.ExecuteReader();
            HistoriqueFacture hist = null;
            // With no matching row, Read returns false and hist stays null. The connection is
            // still closed before returning.
            if (dt.Read())
            {
                // Columns are read by position, not by name, so this depends on the table's column
                // order. Columns 6 to 9 are read with GetString and must hold text for the row to
                // load; the module and type are read as Int16 and cast to their enums.
                hist = new HistoriqueFacture(dt.GetInt32(0), dt.GetInt32(1), dt.GetDateTime(2), dt.GetInt32(3), (Module)dt.GetInt16(4), (TypeChangement)dt.GetInt16(5), dt.GetString(6), dt.GetString(7), dt.GetString(8), dt.GetString(9), dt.GetInt32(10), dt.GetInt32(11));
            }
            // Closed only after the row has been copied into hist, because the reader depends on
            // the open connection.
            connexion.Fermer();
            return hist;
        }

        /// <summary>
        /// Returns every entry recorded on the given calendar day. When nothing matches, the list
        /// is empty, never null.
        /// </summary>
        public static List<HistoriqueFacture> GetHistoriqueParDate(DateTime dateHistorique)
        {
            // DATE() drops the time part of the stored value, and the parameter is bound as a
            // Date, so an entry at 14:30 on a given day matches that day.
            connexion.Commande.CommandText = "SELECT * FROM historique_facture WHERE @date LIKE Date(date)";
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateHistorique;
            MySqlDataReader dt = connexion.ExecuteReader();
            List<HistoriqueFacture> lstHistorique = new List<HistoriqueFacture>();
            // Each row becomes one entry in read order; no ORDER BY is given, so the order is
            // whatever the database returns.
            while (dt.Read())
            {
                lstHistorique.Add(new HistoriqueFacture(dt.GetInt32(0), dt.GetInt32(1), dt.GetDateTime(2), dt.GetInt32(3), (Module)dt.GetInt16(4), (TypeChangement)dt.GetInt16(5), dt.GetString(6), dt.GetString(7), dt.GetString(8), dt.GetString(9), dt.GetInt32(10), dt.GetInt32(11)));
            }
            connexion.Fermer();
            return lstHistorique;
        }

        /// <summary>
        /// Inserts one row built from hist. The parameters are added before CommandText is set, and
        /// both must be in place before ExecuteNonQuery runs.
        /// </summary>
        public static void Enregistrer(HistoriqueFacture hist)
        {
            connexion.Commande.Parameters.Add("@reference", MySqlDbType.Int32).Value = hist.Reference;
            connexion.Commande.Parameters.Add("@Date", MySqlDbType.DateTime).Value = hist.Date;
            connexion.Commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = hist.IdUsager;
            // Enums are sent as their integer values, which GetHistoriqueParId and
            // GetHistoriqueParDate later cast back with GetInt16.
            connexion.Commande.Parameters.Add("@Module", MySqlDbType.Int16).Value = (int)hist.Provenance;
            connexion.Commande.Parameters.Add("@Type", MySqlDbType.Int16).Value = (int)hist.ActionPosee;
            connexion.Commande.Parameters.Add("@Avant", MySqlDbType.String).Value = hist.Avant;
            connexion.Commande.Parameters.Add("@Apres", MySqlDbType.String).Value = hist.Apres;
            connexion.Commande.Parameters.Add("@Commentaire", MySqlDbType.String).Value = hist.Commentaire;
            connexion.Commande.Parameters.Add("@CodeProd", MySqlDbType.String).Value = hist.CodeProd;
            connexion.Commande.Parameters.Add("@SequenceLigne", MySqlDbType.Int32).Value = hist.SequenceLigne;
            connexion.Commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = hist.idSuccursale;
            // VALUES lists no column names, so the twelve values must follow the table's column
            // order. The leading null leaves the key for the database to assign, which is why
            // hist.id is not used.
            connexion.Commande.CommandText = "INSERT INTO historique_facture VALUES(null,@reference,@Date,@idUser,@Module,@Type,@Avant,@Apres,@Commentaire,@CodeProd,@SequenceLigne, @succ);";
            connexion.ExecuteNonQuery();
            connexion.Fermer();
        }

        /// <summary>
        /// Returns the change names in the current language. The English list has 27 entries, in
        /// enum order from Nouveau to TransfertEnBonDeVente. Each string in either list maps back
        /// to an enum value through GetChangementParNom.
        /// </summary>
        public static List<string> LstChangementToString()
        {
            bool IsAnglais = Langue.IsAnglais();
            if (IsAnglais)
            {
                return new List<string>() { "New", "Canceled", "Deleted", "Modified", "Duplicated", "New line", "Modified line", "Deleted line", "Canceled line", "Billed line", "Billed", "Modified quantity", "Modified price", "Modified cost", "Modified transport fee", "Modified discount", "Modified product", "Printed", "Changed date","Changed status", "Changed service provider", "Changed sales rep.", "Changed client", "Changed branch", "Changed building", "Changed reference", "Transferred in sales order"};
            }
            else
            {
                return new List<string>() { "Nouveau", "Annulé", "Supprimé", "Modifié", "Dupliqué", "Nouvelle ligne", "Ligne modifiée", "Ligne annulée", "Ligne supprimée", "Ligne facturée", "Facturé", "Quantité modifiée", "Prix modifié", "Coût modifié", "Frais de transport modifié", "Escompte modifié", "Produit modifié", "Imprimé", "Changement de date","Changement de statut", "Changement de fournisseur de service", "Changement de vendeur", "Changement de client", "Changement de succursale", "Changement de bâtiment", "Changement de référence", "Transféré en bon de vente" };
            }
        }

        /// <summary>
        /// Gives the display text for this entry's ActionPosee in the language chosen at call time,
        /// through a case per value with an English early return and a French fallthrough.
        /// </summary>
        public string ActionPoseeToString()
        {
            bool IsAnglais = Langue.IsAnglais();
            switch (ActionPosee)
            {
                case TypeChangement.Nouveau:
                    if (IsAnglais) return "New";
                    return "Nouveau";
                case TypeChangement.Annule:
                    if (IsAnglais) return "Canceled";
                    return "Annulé";
                case TypeChangement.Supprimer:
                    if (IsAnglais) return "Deleted";
                    return "Supprimé";
                case TypeChangement.Modifie:
                    if (IsAnglais) return "Modified";
                    return "Modifié";
                case TypeChangement.Dupliquer:
                    if (IsAnglais) return "Duplicated";
                    return "Dupliqué";
                case TypeChangement.NouvelleLigne:
                    if (IsAnglais) return "New line";
                    return "Nouvelle ligne";
                case TypeChangement.ModifierLigne:
                    if (IsAnglais) return "Modified line";
                    return "Ligne modifié";
                case TypeChangement.SupprimerLigne:
                    if (IsAnglais) return "Deleted line";
                    return "Ligne supprimé";
                case TypeChangement.AnnulerLigne:
                    if (IsAnglais) return "Canceled line";
                    return "Ligne annulé";
                case TypeChangement.FactureLigne:
                    if (IsAnglais) return "Billed line";
                    return "Ligne facturé";
                case TypeChangement.FactureGlobale:
                    if (IsAnglais) return "Billed";
                    return "Facturé";
                case TypeChangement.Qte:
                    if (IsAnglais) return "Modified quantity";
                    return "Quantité modifiée";
                case TypeChangement.ModificationPrix:
                    if (IsAnglais) return "Modified price";
                    return "Prix modifié";
                case TypeChangement.ModificationCout:
                    if (IsAnglais) return "Modified cost";
                    return "Coût modifié";
                case TypeChangement.ModificationTransport:
                    if (IsAnglais) return "Modified transport fee";
                    return "Frais de transport modifié";
                case TypeChangement.ModificationEscompte:
                    if (IsAnglais) return "Modified discount";
                    return "Escompte modifié";
                case TypeChangement.ModificationProduit:
                    if (IsAnglais) return "Modified product";
                    return "Produit modifié";
                case TypeChangement.Imprime:
                    if (IsAnglais) return "Printed";
                    return "Imprimé";
                case TypeChangement.ChangementDate:
                    if (IsAnglais) return "Changed date";
                    return "Changement de date";
                case TypeChangement.ChangementStatut:
                    if (IsAnglais) return "Changed status";
                    return "Changement de statut";
                case TypeChangement.ChangementFournisseurService:
                    if (IsAnglais) return "Changed service provider";
                    return "Changement de f.s.";
                case TypeChangement.ChangementVendeur:
                    if (IsAnglais) return "Changed sales rep.";
                    return "Changement de vendeur";
                case TypeChangement.ChangementClient:
                    if (IsAnglais) return "Changed client";
                    return "Changement de client";
                case TypeChangement.ChangementSuccursale:
                    if (IsAnglais) return "Changed branch";
                    return "Changement de succursale";
                case TypeChangement.ChangementDeBatiment:
                    if (IsAnglais) return "Changed building";
                    return "Changement de bâtiment";
                case TypeChangement.ChangementDeReference:
                    if (IsAnglais) return "Changed reference";
                    return "Changement de référence";
                case TypeChangement.TransfertEnBonDeVente:
                    if (IsAnglais) return "Transferred in sales order";
                    return "Rétrogradé en bon de vente";
                // The values after TransfertEnBonDeVente, from PrixMinimumModifier to
                // PrixDuModifier, have no case here and come out as an empty string.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps an English or French change name back to its enum value by exact, case-sensitive
        /// match. For example, both "Billed" and "Facturé" give FactureGlobale.
        /// </summary>
        public static TypeChangement GetChangementParNom(string action)
        {
            switch (action)
            {
                case "New":
                case "Nouveau":
                    return TypeChangement.Nouveau;
                case "Canceled":
                case "Annulé":
                    return TypeChangement.Annule;
                case "Deleted":
                case "Supprimé":
                    return TypeChangement.Supprimer;
                case "Modified":
                case "Modifié":
                    return TypeChangement.Modifie;
                case "Duplicated":
                case "Dupliqué":
                    return TypeChangement.Dupliquer;
                case "New line":
                case "Nouvelle ligne":
                    return TypeChangement.NouvelleLigne;
                case "Modified line":
                case "Ligne modifiée":
                    return TypeChangement.ModifierLigne;
                case "Deleted line":
                case "Ligne supprimée":
                    return TypeChangement.SupprimerLigne;
                case "Canceled line":
                case "Ligne annulée":
                    return TypeChangement.AnnulerLigne;
                case "Billed line":
                case "Ligne facturée":
                    return TypeChangement.FactureLigne;
                case "Facturé":
                case "Billed":
                    return TypeChangement.FactureGlobale;
                case "Modified quantity":
                case "Quantité modifiée":
                    return TypeChangement.Qte;
                case "Modified price":
                case "Prix modifié":
                    return TypeChangement.ModificationPrix;
                case "Modified cost":
                case "Coût modifié":
                    return TypeChangement.ModificationCout;
                case "Modified transport fee":
                case "Frais de transport modifié":
                    return TypeChangement.ModificationTransport;
                case "Modified discount":
                case "Escompte modifié":
                    return TypeChangement.ModificationEscompte;
                case "Modified product":
                case "Produit modifié":
                    return TypeChangement.ModificationProduit;
                case "Printed":
                case "Imprimé":
                    return TypeChangement.Imprime;
                case "Changed date":
                case "Changement de date":
                    return TypeChangement.ChangementDate;
                case "Changed status":
                case "Changement de statut":
                    return TypeChangement.ChangementStatut;
                case "Changed service provider":
                case "Changement de fournisseur de service":
                    return TypeChangement.ChangementFournisseurService;
                case "Changed sales rep.":
                case "Changement de vendeur":
                    return TypeChangement.ChangementVendeur;
                case "Changed client":
                case "Changement de client":
                    return TypeChangement.ChangementClient;
                case "Changed branch":
                case "Changement de succursale":
                    return TypeChangement.ChangementSuccursale;
                case "Changed building":
                case "Changement de bâtiment":
                    return TypeChangement.ChangementDeBatiment;
                case "Changed reference":
                case "Changement de référence":
                    return TypeChangement.ChangementDeReference;
                case "Transferred in sales order":
                case "Transféré en bon de vente":
                    return TypeChangement.TransfertEnBonDeVente;
                // Any other text, including null or an empty string, falls back to Modifie rather
                // than failing.
                default:
                    return TypeChangement.Modifie;
            }
        }

        /// <summary>
        /// Maps a module name in either language to its enum value by exact match.
        /// </summary>
        public static Module GetModuleParNom(string module)
        {
            switch (module)
            {
                case "Quotation":
                case "Soumission":
                    return Module.Soumission;
                case "Sales order":
                case "Bon de vente":
                    return Module.BonDeVente;
                // "Purchase Agreement" is the English text that ProvenanceToString and
                // LstModuleToString produce for BonDeVente, so it is accepted here as well as
                // "Sales order".
                case "Purchase Agreement":
                    return Module.BonDeVente;
                case "Invoice":
                case "Facture":
                    return Module.Facture;
                case "Payment":
                case "Paiement":
                    return Module.Paiement;
                case "Purchase order":
                case "Bon de commande":
                    return Module.Commande;
                case "Reception order":
                case "Bon de réception":
                    return Module.Reception;
                case "Delivery order":
                case "Bon de livraison":
                    return Module.Livraison;
                // "Installation" is the same word in both languages, so a single case covers it.
                case "Installation":
                    return Module.Installations;
                // Unrecognized or null names give BonDeVente instead of an error.
                default:
                    return Module.BonDeVente;
            }
        }

        /// <summary>
        /// Gives the display text for Provenance in the current language. Each string returned here
        /// is accepted by GetModuleParNom and maps back to the same module.
        /// </summary>
        public string ProvenanceToString()
        {
            bool IsAnglais = Langue.IsAnglais();
            switch (Provenance)
            {
                case Module.Soumission:
                    if (IsAnglais) return "Quotation";
                    return "Soumission";
                case Module.BonDeVente:
                    if (IsAnglais) return "Purchase Agreement";
                    return "Bon de vente";
                case Module.Facture:
                    if (IsAnglais) return "Invoice";
                    return "Facture";
                case Module.Paiement:
                    if (IsAnglais) return "Payment";
                    return "Paiement";
                case Module.Commande:
                    if (IsAnglais) return "Purchase order";
                    return "Bon de commande";
                case Module.Reception:
                    if (IsAnglais) return "Reception order";
                    return "Bon de réception";
                case Module.Livraison:
                    if (IsAnglais) return "Delivery order";
                    return "Bon de livraison";
                case Module.Installations:
                    if (IsAnglais) return "Installation";
                    // Both branches return the same word, since it is spelled the same in both
                    // languages.
                    return "Installation";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the eight module names in Module enum order, in the current language. The
        /// position of a name in the list therefore matches the enum's integer value, for example
        /// index 2 is Invoice or Facture.
        /// </summary>
        public static List<string> LstModuleToString()
        {
            bool IsAnglais = Langue.IsAnglais();
            if (IsAnglais)
            {
                return new List<string>() { "Quotation", "Purchase Agreement", "Invoice", "Payment", "Purchase order", "Reception order", "Delivery order", "Installation"}; 
            }
            else
            {
                return new List<string>() { "Soumission", "Bon de vente", "Facture", "Paiement", "Bon de commande", "Bon de réception", "Bon de livraison", "Installation" };
            }
        }
    }
}
