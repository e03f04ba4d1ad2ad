/*
 * Supplies Transaction.Detail with bilingual status labels, static MySQL writes on
 * transactions_detail and its related tables, reflection-based conversion to and from the
 * Interfaces Detail model, and small nested types for reserve-ignore rows and line attachments.
 * Every database method follows the same sequence: add named parameters, set CommandText, call
 * ExecuteNonQuery, then clear Parameters. Methods that create a Connexion open and close it
 * themselves. Methods that take a MySqlCommand run on the caller's command and leave opening,
 * closing and any transaction to the caller. Because each call clears its parameters, several of
 * these methods can be chained on one command.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            /// <summary>
            /// Returns the short label for a status, in English when isAnglais is true and in
            /// French otherwise. Most labels are literals. The blEmis, expedie, Pexpedie,
            /// pComplete, complete, pPretAPartir and pretAPartir cases instead read the description
            /// of the first lstStatut entry with a fixed Numero. That text is lowercased and then
            /// its first character is upper-cased. aucuneIncidenceEnInventaire and any status with
            /// no case give an empty string.
            /// </summary>
            public static string StatutToStringMobile(Statut statut, List<TypeEntite> lstStatut, bool isAnglais)
            {
                switch (statut)
                {
                    // aCommander and qteConfirme fall through to share one label.
                    case Statut.aCommander:
                    case Statut.qteConfirme:
                        return isAnglais ? "To order" : "À commander";
                    case Statut.aTransferer:
                        return isAnglais ? "To transfer" : "À transférer";
                    case Statut.aucuneIncidenceEnInventaire:
                        return string.Empty;
                    case Statut.blEmis:
                        // For this case, lstStatut must hold an entry with Numero 2 whose chosen
                        // description is not empty, because its fields and res[0] are read
                        // directly. For example, a description of "ABC DEF" comes back as "Abc
                        // def".
                        var type = lstStatut.Find(s => s.Numero == 2);
                        var res = (isAnglais ? type.DescriptionAn : type.DescriptionFr).ToLower();
                        return char.ToUpper(res[0]) + res.Substring(1);
                    // blPEmis and blPEmisIns share one label.
                    case Statut.blPEmis:
                    case Statut.blPEmisIns:
                        return isAnglais ? "D.S. P. issued" : "B.L. P. émis";
                    case Statut.commande:
                        return isAnglais ? "Ordered" : "Commandé";
                    case Statut.crediter:
                        return isAnglais ? "Credited" : "Crédité";
                    case Statut.enAttente:
                        return isAnglais ? "Pending" : "En attente";
                    case Statut.expedie:
                        // type and res were declared in the blEmis section, and all sections of a
                        // switch share one scope, so they are only reassigned here. Adding var
                        // here would not compile.
                        type = lstStatut.Find(s => s.Numero == 4);
                        res = (isAnglais ? type.DescriptionAn : type.DescriptionFr).ToLower();
                        return char.ToUpper(res[0]) + res.Substring(1);
                    case Statut.facture:
                        return isAnglais ? "Billed" : "Facturé";
                    case Statut.Pexpedie:
                        type = lstStatut.Find(s => s.Numero == 7);
                        res = (isAnglais ? type.DescriptionAn : type.DescriptionFr).ToLower();
                        return char.ToUpper(res[0]) + res.Substring(1);
                    case Statut.pRecu:
                        return isAnglais ? "Order p. received" : "Commande p. reçue";
                    case Statut.Preserve:
                        return isAnglais ? "Partial res." : "Rés. partielle";
                    case Statut.recu:
                        return isAnglais ? "Order received" : "Commande reçue";
                    case Statut.reserveEnComm:
                        return isAnglais ? "Res. on order" : "Rés. en commande";
                    case Statut.reserveEnInv:
                        return isAnglais ? "Res. on inventory" : "Rés. en inventaire";
                    case Statut.reserveEnTrans:
                        return isAnglais ? "Res. on transfer" : "Rés. en transfert";
                    case Statut.retourne:
                        return isAnglais ? "Returned" : "Retourné";
                    case Statut.transfertEnCours:
                        return isAnglais ? "Transfer in progress" : "Transfert en cours";
                    case Statut.transfertPRecu:
                        return isAnglais ? "Transfer p. received" : "Transfert p. reçu";
                    case Statut.transfertRecu:
                        return isAnglais ? "Transfer received" : "Transfert reçu";
                    case Statut.reserveChezFournisseur:
                        return isAnglais? "Reserved at supplier's place" : "Réservé chez le fournisseur";
                    case Statut.aReserveChezFournisseur:
                        return isAnglais? "To reserve at supplier's place" : "À Réserver chez le fournisseur";
                    case Statut.avisera:
                        return isAnglais ? "Will advise" : "Avisera";
                    // backorder yields the same text in both languages.
                    case Statut.backorder:
                        return isAnglais ? "Backorder" : "Backorder";
                    case Statut.enInventaire:
                        return isAnglais ? "In inventory" : "En inventaire";
                    case Statut.enCommande:
                        return isAnglais ? "On order" : "En commande";
                    case Statut.pEnInventaire:
                        return isAnglais ? "Partially in inventory" : "Partiellement en inventaire";
                    case Statut.pEnCommande:
                        return isAnglais ? "Partially on order" : "Partiellement en commande";
                    case Statut.enRupture:
                        return isAnglais ? "Out of stock" : "En rupture de stock";
                    case Statut.insGereParControle:
                        return isAnglais ? "Managed by the control" : "Gérée par le contrôle";
                    case Statut.installationDetaille:
                        return isAnglais ? "Detailed installation" : "Installation détaillée";
                    case Statut.reserveUlterieure:
                        return isAnglais ? "To reserve" : "À réserver";
                    case Statut.pComplete:
						// Same lookup-and-capitalize pattern as the other table-driven cases,
						// keyed on Numero 10. Numero 9 is used for complete just below, so the two
						// must not be swapped.
						type = lstStatut.Find(s => s.Numero == 10);
						res = (isAnglais ? type.DescriptionAn : type.DescriptionFr).ToLower();
                        return char.ToUpper(res[0]) + res.Substring(1);
                    case Statut.complete:
                        type = lstStatut.Find(s => s.Numero == 9);
                        res = (isAnglais ? type.DescriptionAn : type.DescriptionFr).ToLower();
                        return char.ToUpper(res[0]) + res.Substring(1);
                    case Statut.pPretAPartir:
                        type = lstStatut.Find(s => s.Numero == 8);
                        res = (isAnglais ? type.DescriptionAn : type.DescriptionFr).ToLower();
                        return char.ToUpper(res[0]) + res.Substring(1);
                    case Statut.pretAPartir:
                        type = lstStatut.Find(s => s.Numero == 3);
                        res = (isAnglais ? type.DescriptionAn : type.DescriptionFr).ToLower();
                        return char.ToUpper(res[0]) + res.Substring(1);
                    case Statut.enfabrication:
                        return isAnglais ? "In production" : "En fabrication";
                    case Statut.enAttenteApprobationFabrication:
                        return isAnglais ? "Awaiting production" : "En attente de fabrication";
                    case Statut.pFacturer:
                        return isAnglais ? "Partially billed" : "Partiellement facturé";
                    case Statut.attenteFacturation:
                        return isAnglais ? "Pending billing" : "En attente de facturation";
                    // Any Statut value without a case here, including values added to the enum
                    // later, shows as an empty label.
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Upper-case label for an order status. Backorder gives the same text in either
            /// language. Any other value gives an empty string.
            /// </summary>
            public static string StatutCommandeToString(StatutCommande statut, bool isAnglais)
            {
                switch (statut)
                {
                    case StatutCommande.backorder:
                        return "BACK ORDER";
                    case StatutCommande.avisera:
                        return isAnglais ? "WILL ADVISE" : "AVISERA";
                    case StatutCommande.entransit:
                        return isAnglais ? "IN TRANSIT" : "EN TRANSIT";
                    case StatutCommande.auport:
                        return isAnglais ? "AT THE PORT" : "AU PORT";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Removes every transactions_detail line whose id_ensemble matches, in one
            /// five-statement batch on a new connection. The rows in transactions_commande_detail,
            /// transactions_rappel and transactions_detail_ignorer_reserve that point at those
            /// lines are deleted first. Then detail_commande.sequence_bv values referencing them
            /// are set to 0. The joins find these dependents through the detail lines, so the final
            /// delete of transactions_detail must stay last. Otherwise the dependents could no
            /// longer be matched.
            /// </summary>
            public static void DeleteParIdEnsemble(int idensemble, string database = null, string address = null)
            {
                using (var cnn = new Connexion(database, address))
                {
                    // The command and its connection come from the Connexion, and disposing it at
                    // the end of the using block ends their use here.
                    var myCommand = cnn.MySqlCommande;
                    myCommand.Parameters.Add("@idensemble", MySqlDbType.Int32).Value = idensemble;
                    myCommand.CommandText = @"delete tcd from transactions_commande_detail as tcd join transactions_detail as td on td.idtransactions_detail = tcd.idlignetransaction where td.id_ensemble = @idensemble;
                                            delete tr from transactions_rappel as tr join transactions_detail as td on td.idtransactions_detail = tr.idlignetransaction where td.id_ensemble = @idensemble;
                                            delete tdir from transactions_detail_ignorer_reserve as tdir join transactions_detail as td on td.idtransactions_detail = tdir.idlignetransaction where td.id_ensemble = @idensemble;
                                            update detail_commande as dc join transactions_detail as td on td.idtransactions_detail = dc.sequence_bv set dc.sequence_bv = 0 where td.id_ensemble = @idensemble;
                                            delete from transactions_detail where id_ensemble = @idensemble;";
                    myCommand.Connection.Open();
                    myCommand.ExecuteNonQuery();
                    myCommand.Connection.Close();
                    myCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets statut_commande on every line of the transaction. When avisera is true the
            /// value is StatutCommande.avisera. When it is false the bound value is null, which
            /// also clears any other order status the lines held, such as backorder or entransit.
            /// </summary>
            public static void UpdateAviseraParIdTransaction(bool avisera, int idtransaction, string database = null,
                string address = null)
            {
                StatutCommande? sCmd = null;
                if (avisera)
                    sCmd = StatutCommande.avisera;
                using (var cnn = new Connexion(database, address))
                {
                    var myCommand = cnn.MySqlCommande;
                    myCommand.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idtransaction;
                    myCommand.Parameters.Add("@statutCommande", MySqlDbType.Int16).Value = sCmd;
                    myCommand.CommandText =
                        "update transactions_detail set statut_commande = @statutCommande where idtransaction = @idTransac;";
                    myCommand.Connection.Open();
                    myCommand.ExecuteNonQuery();
                    myCommand.Connection.Close();
                    myCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same update as the overload above, but on the caller's command. The connection must
            /// already be open, because this method neither opens nor closes it.
            /// </summary>
            public static void UpdateAviseraParIdTransaction(MySqlCommand commande, bool avisera,
                int idtransaction)
            {
                StatutCommande? sCmd = null;
                if (avisera)
                    sCmd = StatutCommande.avisera;

                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idtransaction;
                commande.Parameters.Add("@statutCommande", MySqlDbType.Int16).Value = sCmd;
                commande.CommandText =
                    "update transactions_detail set statut_commande = @statutCommande where idtransaction = @idTransac;";
                commande.ExecuteNonQuery();
                // Clearing the parameters leaves the shared command ready for the next helper,
                // which adds its own @idTransac and other names.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Clears both the order status and the shipping date of one line, matched by its line
            /// id, on the caller's open command.
            /// </summary>
            public static void ResetStatutEtDateExpedition(MySqlCommand commande, int idlignetransaction)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idlignetransaction;
                commande.CommandText = "update transactions_detail set statut_commande = null,date_expedition = null where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Same reset as the overload above, on a connection opened and closed here.
            /// </summary>
            public static void ResetStatutEtDateExpedition(int idlignetransaction, string database = null,
                string address = null)
            {
                using (var cnn = new Connexion(database, address))
                {
                    var myCommand = cnn.MySqlCommande;
                    myCommand.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idlignetransaction;
                    myCommand.CommandText = "update transactions_detail set statut_commande = null,date_expedition = null where idtransactions_detail = @idLigneTransac;";
                    myCommand.Connection.Open();
                    myCommand.ExecuteNonQuery();
                    myCommand.Connection.Close();
                    myCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes the display line number of a single line, matched by idtransactions_detail.
            /// </summary>
            public static void UpdateLigneAvecLigneDetail(MySqlCommand commande, int ligne, int idlignetransaction)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idlignetransaction;
                commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = ligne;
                commande.CommandText =
                    "update transactions_detail set ligne = @ligne where idtransactions_detail = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Filters on idtransactions_ensemble rather than on a line id, so every line carrying
            /// that value receives the same ligne number.
            /// </summary>
            public static void UpdateLigneTransactionEnsembleAvecLigneDetailEnsemble(MySqlCommand commande, int ligne,
                int idlignetransactionensemble)
            {
                commande.Parameters.Add("@idTransacEnsemble", MySqlDbType.Int32).Value = idlignetransactionensemble;
                commande.Parameters.Add("@ligne", MySqlDbType.Int32).Value = ligne;
                commande.CommandText = "update transactions_detail set ligne = @ligne where idtransactions_ensemble = @idTransacEnsemble;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }


            /// <summary>
            /// Updates supplier and cost on every line of the transaction that carries this
            /// product, not only one line, and the unit on its lines not yet invoiced. The shipping provision is written only when
            /// updateProvisionTransport is true. Otherwise the stored value stays and the
            /// provisionTransport argument is ignored.
            /// </summary>
            public static void UpdateDetailEnBatchParProduitEtIdTransaction(MySqlCommand commande, int idproduit,
                int idtransaction, decimal? cout, decimal? provisionTransport, int? iduniteMesure, int idFournisseur, string description,
                Categories categorie, bool updateProvisionTransport)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idtransaction;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idproduit;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                commande.Parameters.Add("@idUm", MySqlDbType.Int32).Value = iduniteMesure;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
                commande.Parameters.Add("@provisionTransport", MySqlDbType.Decimal).Value = provisionTransport;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
                // The statement is assembled piece by piece. Supplier and cost are always set, and
                // each optional clause is appended before the where clause.
                commande.CommandText =
                    "update transactions_detail set idfournisseur = @idFourn, cout = @cout";
                if (updateProvisionTransport)
                    commande.CommandText += ", provision_transport = @provisionTransport";
                // The description is overwritten only for categories that are not
                // CategoriePourStoreToile and only when the new text is not blank, so a blank
                // description keeps the stored one. categorie must not be null, because its
                // property is read unconditionally.
                if (!categorie.CategoriePourStoreToile && !string.IsNullOrWhiteSpace(description))
                    commande.CommandText += ", description = @descrip ";
                // The second statement reuses @idUm from the same parameter set. For example, if
                // transaction 5 has three lines of product 12 and one of them is invoiced,
                // supplier and cost change on all three, but the unit changes on only two.
                commande.CommandText += " where idtransaction = @idTransac and idproduit = @idProduit;update transactions_detail set idunite_mesure = @idUm where idtransaction = @idTransac and idproduit = @idProduit and idfacture is null;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Sets the same non-null cost on every line of the transaction that carries the
            /// product, on the caller's open command.
            /// </summary>
            public static void UpdateCoutEnBatchParProduitEtIdTransaction(MySqlCommand commande, int idproduit,
                int idtransaction, decimal cout)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idtransaction;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idproduit;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
                commande.CommandText =
                    "update transactions_detail set cout = @cout where idtransaction = @idTransac and idproduit = @idProduit;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Reassigns the product of every line in the transaction whose description equals the
            /// given text. Several lines with identical text are all changed. A null description
            /// matches no line, because an SQL comparison with NULL is never true. idstock is bound
            /// and written only when updateIdStock is true; otherwise it is ignored.
            /// </summary>
            public static void UpdateDetailEnBatchParDescriptionEtIdTransaction(MySqlCommand commande, int idtransaction, string description, int idproduit, int idstock, bool updateIdStock = false)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idtransaction;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idproduit;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
                commande.CommandText = "update transactions_detail set idproduit = @idProduit";
                if (updateIdStock)
                {
                    commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idstock;
                    commande.CommandText += ", idstock = @idStock";
                }
                commande.CommandText += " where idtransaction = @idTransac and description = @descrip;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Builds this entity from the Interfaces model by reflection. Every public property
            /// and field of this type that has a same-named public member on the source is copied
            /// as is, so those members need assignable types in both models. StatutEnCours is the
            /// exception. It is rebuilt item by item with a numeric enum cast, so both Statut enums
            /// must keep the same numbering. When the source list is null, the field is left as
            /// this instance initialised it.
            /// </summary>
            public Detail(Interfaces.Entites.Transaction.Detail detail)
            {
                foreach (var propInfo in GetType().GetProperties())
                {
                    var propInfoExt = detail.GetType().GetProperty(propInfo.Name);
                    if (propInfoExt != null)
                        propInfo.SetValue(this, propInfoExt.GetValue(detail));
                }
                foreach (var field in GetType().GetFields())
                {
                    if (field.Name == "StatutEnCours" && detail.StatutEnCours != null)
                    {
                        StatutEnCours = new List<Statut>();
                        detail.StatutEnCours.ForEach(d => StatutEnCours.Add((Statut)d));
                    }
                    else if (field.Name != "StatutEnCours")
                    {
                        var fielExt = detail.GetType().GetField(field.Name);
                        if(fielExt != null)
                            field.SetValue(this, fielExt.GetValue(detail));
                    }
                }
            }

            /// <summary>
            /// Converts this entity to the Interfaces model. The target is constructed from the
            /// line and transaction ids, and then all remaining members are copied by name through
            /// reflection. Members whose types differ between the two models are converted
            /// explicitly: StatutDeLaCommande, StatutEnCours, Categorie, TypeLigne, ActionAPoser
            /// and lstLocSelectionne. The enum conversions are numeric casts, so both sides must
            /// keep matching numeric values.
            /// </summary>
            public Interfaces.Entites.Transaction.Detail DetailToInterfaces()
            {
                var detail = new Interfaces.Entites.Transaction.Detail(IdLigneTransaction, IdTransaction);
                foreach (var propInfo in detail.GetType().GetProperties())
                {
                    // A null StatutDeLaCommande is not copied, so the target keeps whatever its
                    // constructor set.
                    if (propInfo.Name == "StatutDeLaCommande" && StatutDeLaCommande.HasValue)
                        detail.StatutDeLaCommande =
                            (Interfaces.Entites.Transaction.Detail.StatutCommande) StatutDeLaCommande;
                    else if (propInfo.Name != "StatutDeLaCommande")
                    {
                        var propInfoExt = GetType().GetProperty(propInfo.Name);
                        if (propInfoExt != null)
                            propInfo.SetValue(detail, propInfoExt.GetValue(this));
                    }
                }
                foreach (var field in detail.GetType().GetFields())
                {
                    if (field.Name == "StatutEnCours" && StatutEnCours != null)
                    {
                        detail.StatutEnCours = new List<Interfaces.Entites.Transaction.Detail.Statut>();
                        StatutEnCours.ForEach(s => detail.StatutEnCours.Add((Interfaces.Entites.Transaction.Detail.Statut)s));
                    }
                    else if (field.Name == "Categorie" && Categorie != null)
                        detail.Categorie = Categorie.ToInterface();
                    // The line type, the pending action and the chosen locations are declared in each model as well.
                    else if (field.Name == "TypeLigne")
                        detail.TypeLigne = (Interfaces.Entites.Transaction.Detail.TypeDeLigne)TypeLigne;
                    else if (field.Name == "ActionAPoser" && ActionAPoser.HasValue)
                        detail.ActionAPoser = (Interfaces.Entites.EnsembleProduit.Detail.TypeAction)ActionAPoser;
                    else if (field.Name == "lstLocSelectionne" && lstLocSelectionne != null)
                        detail.lstLocSelectionne = lstLocSelectionne.ConvertAll(l => l.ToInterface());
                    else if (field.Name != "StatutEnCours" && field.Name != "Categorie" && field.Name != "TypeLigne" && field.Name != "ActionAPoser" && field.Name != "lstLocSelectionne")
                    {
                        var fielExt = GetType().GetField(field.Name);
                        if (fielExt != null)
                            field.SetValue(detail, fielExt.GetValue(this));
                    }
                }

                return detail;
            }

            /// <summary>
            /// Pairs a line id with a succursale id for rows in
            /// transactions_detail_ignorer_reserve. Both properties are read-only after
            /// construction.
            /// </summary>
            public class IgnorerReserve
            {
                public int IdLigneTransaction { get; }
                public int IdSuccursale { get; }

                public IgnorerReserve(int idLigneTransac, int idSucc)
                {
                    IdLigneTransaction = idLigneTransac;
                    IdSuccursale = idSucc;
                }

                /// <summary>
                /// The insert lists no columns, so it relies on the table's column order being line
                /// id first, then succursale id.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    using (var cnn = new Connexion(database, address))
                    {
                        var myCommand = cnn.MySqlCommande;
                        myCommand.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                        myCommand.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                        myCommand.CommandText =
                            "insert into transactions_detail_ignorer_reserve values(@idLigneTransac, @idSucc);";
                        myCommand.Connection.Open();
                        myCommand.ExecuteNonQuery();
                        myCommand.Connection.Close();
                        myCommand.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Same insert as Insert, run on the caller's open command. The database and
                /// address arguments are not used by this body.
                /// </summary>
                public void Insert2(MySqlCommand commande, string database = null, string address = null)
                {
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    commande.CommandText = "insert into transactions_detail_ignorer_reserve values(@idLigneTransac, @idSucc);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                /// <summary>
                /// Changes the succursale on every row for this line. The read-only IdSuccursale
                /// property of this object is not updated and keeps the value given at
                /// construction.
                /// </summary>
                public void UpdateSuccursale(int idSucc, string database = null, string address = null)
                {
                    using (var cnn = new Connexion(database, address))
                    {
                        var myCommand = cnn.MySqlCommande;
                        myCommand.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                        myCommand.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                        myCommand.CommandText =
                            "update transactions_detail_ignorer_reserve set idsuccursale = @idSucc where idlignetransaction = @idLigneTransac;";
                        myCommand.Connection.Open();
                        myCommand.ExecuteNonQuery();
                        myCommand.Connection.Close();
                        myCommand.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Same update as UpdateSuccursale, on the caller's open command.
                /// </summary>
                public void UpdateSuccursale2(MySqlCommand commande, int idSucc, string database = null, string address = null)
                {
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    commande.CommandText = "update transactions_detail_ignorer_reserve set idsuccursale = @idSucc where idlignetransaction = @idLigneTransac;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// An attachment of a transaction line, stored in transactions_detail_pj with its file
            /// bytes, file name, MIME type and an optional Numero. IdPJ is meaningful only after
            /// Insert or Insert2 has filled it from the generated key. Update and Delete locate the
            /// row by IdPJ. All methods that open their own Connexion use its parameterless form.
            /// </summary>
            public class PJ
            {
                public int IdPJ { get; set; }
                public int IdLigneTransaction { get; set; }
                public string FileName { get; set; }
                public byte[] File { get; set; }
                public string MimeType { get; set; }
                public string Numero { get; set; }

                public PJ()
                {
                }

                public void Insert()
                {
                    // A blank Numero is replaced by null before binding, and the object keeps that
                    // null afterward.
                    if (string.IsNullOrWhiteSpace(Numero)) Numero = null;

                    using (var cnn = new Connexion())
                    {
                        var myCommand = cnn.MySqlCommande;
                        myCommand.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                        myCommand.Parameters.Add("@fileName", MySqlDbType.String).Value = FileName;
                        myCommand.Parameters.Add("@file", MySqlDbType.LongBlob).Value = File;
                        myCommand.Parameters.Add("@MimeType", MySqlDbType.String).Value = MimeType;
                        myCommand.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                        myCommand.CommandText =
                            "insert into transactions_detail_pj values(null,@idLigneTransac,@fileName,@file,@mimeType,@num);";
                        myCommand.Connection.Open();
                        myCommand.ExecuteNonQuery();
                        myCommand.Connection.Close();
                        myCommand.Parameters.Clear();
                        // LastInsertedId is read from the command after the statement has run, so
                        // closing the connection and clearing parameters first does not lose it.
                        // For example, a generated key of 57 sets IdPJ to 57.
                        IdPJ = Convert.ToInt32(myCommand.LastInsertedId);
                    }
                }

                /// <summary>
                /// Same insert as Insert, on the caller's open command. IdPJ is set from that
                /// command's LastInsertedId, and Convert.ToInt32 throws if the key exceeds the int
                /// range.
                /// </summary>
                public void Insert2(MySqlCommand commande)
                {
                    if (string.IsNullOrWhiteSpace(Numero)) Numero = null;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@fileName", MySqlDbType.String).Value = FileName;
                    commande.Parameters.Add("@file", MySqlDbType.LongBlob).Value = File;
                    commande.Parameters.Add("@MimeType", MySqlDbType.String).Value = MimeType;
                    commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                    commande.CommandText =
                        "insert into transactions_detail_pj values(null,@idLigneTransac,@fileName,@file,@mimeType,@num);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    IdPJ = Convert.ToInt32(commande.LastInsertedId);
                }

                /// <summary>
                /// Rewrites only the file name and the file content. Changes made to MimeType or
                /// Numero on this object are not saved by this method.
                /// </summary>
                public void Update()
                {
                    using (var cnn = new Connexion())
                    {
                        var myCommand = cnn.MySqlCommande;
                        myCommand.Parameters.Add("@idpj", MySqlDbType.Int32).Value = IdPJ;
                        myCommand.Parameters.Add("@fileName", MySqlDbType.String).Value = FileName;
                        myCommand.Parameters.Add("@file", MySqlDbType.LongBlob).Value = File;

                        myCommand.CommandText =
                            "update transactions_detail_pj set file_name = @fileName, file = @file where idtransactions_detail_pj = @idpj;";
                        myCommand.Connection.Open();
                        myCommand.ExecuteNonQuery();
                        myCommand.Connection.Close();
                        myCommand.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Deletes the row whose key equals IdPJ. The IdPJ property itself is left
                /// unchanged on the object.
                /// </summary>
                public void Delete()
                {
                    using (var cnn = new Connexion())
                    {
                        var myCommand = cnn.MySqlCommande;
                        myCommand.Parameters.Add("@idpj", MySqlDbType.Int32).Value = IdPJ;
                        myCommand.CommandText = "delete from transactions_detail_pj where idtransactions_detail_pj = @idpj;";
                        myCommand.Connection.Open();
                        myCommand.ExecuteNonQuery();
                        myCommand.Connection.Close();
                        myCommand.Parameters.Clear();
                    }
                }
            }

            public partial class DetailFournisseur
            {
                public int IdLigneTransaction { get; set; }
                public int IdProduitFournisseur { get; set; }
                public string CodeProduit { get; set; }

                /// <summary>
                /// Links a transaction line to a supplier product id and that supplier's product
                /// code. The idproduit argument is stored as IdProduitFournisseur.
                /// </summary>
                public DetailFournisseur(int idlignetransaction, int idproduit, string codeproduit)
                {
                    IdLigneTransaction = idlignetransaction;
                    IdProduitFournisseur = idproduit;
                    CodeProduit = codeproduit;
                }
            }
        }
    }
}
