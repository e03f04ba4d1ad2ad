/*
 * Holds one entry of the daily transaction log (transactions_du_jour), with its cost, price, type,
 * action and branch. It derives profit, markup and gross-profit ratios, along with bilingual
 * labels for reports. The labels come in two forms. The plain properties read the global
 * Langue.IsAnglais(), while the "Mobile" properties read this object's own IsAnglais property,
 * which the caller must set. Insert writes a row on its own connection, and Insert2 writes it on a
 * command the caller has already opened.
 */
using RENSATIX.Comptabilite;
using System;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public class DuJour
        {
            /// <summary>
            /// Never assigned by Insert or Insert2, because the insert passes null for the key. It
            /// keeps whatever the constructor or caller set.
            /// </summary>
            public int idTransactionDuJour { get; set; }
            public int IdTransaction { get; set; }
            public DateTime Date { get; set; }
            public decimal Cout { get; set; }
            public decimal Prix { get; set; }
            public TypeDeTransaction TypeTransaction { get; set; }
            public ActionPosee Action { get; set; }
            public int IdSuccursale { get; set; }
            /// <summary>
            /// Set independently of Action. Nothing in this class derives a group from the action,
            /// so callers must keep the two consistent.
            /// </summary>
            public Groupe GroupeActionPosee { get; set; }
            public string GroupeToString
            {
                get
                {
                    // A value outside the five listed groups, such as an int cast to Groupe, falls
                    // through and yields an empty label.
                    switch(GroupeActionPosee)
                    {
                        case Groupe.nouveau:
                            return Langue.IsAnglais() ? "New purchase agreement and cash sale" : "Nouveau bon de vente et facture directe";
                        case Groupe.modification:
                            return Langue.IsAnglais() ? "Modification in a purchase agreement" : "Modification dans un bon de vente";
                        case Groupe.retourMarchandise:
                            return Langue.IsAnglais() ? "Merchandise return" : "Retour de marchandise";
                        case Groupe.retrograderAnnulerRenverser:
                            return Langue.IsAnglais() ? "Transaction demoted, canceled or reversed" : "Transaction rétrogradée, annulée ou renversée";
                        case Groupe.facturer:
                            return Langue.IsAnglais() ? "Invoice, credit and purchase agreement billed" : "Facture, crédit et bon de vente facturé";
                    }
                    return string.Empty;
                }
            }
            /// <summary>
            /// These codes are not the enum ordinals. For example, facturer is ordinal 4 but
            /// returns 6, and 4 and 5 are never produced. An unlisted group returns 0, the same as
            /// nouveau, so the two cannot be told apart from this value.
            /// </summary>
            public int ActionPoseeFiltre
            {
                get
                {
                    switch (GroupeActionPosee)
                    {
                        case Groupe.nouveau:
                            return 0;
                        case Groupe.modification:
                            return 1;
                        case Groupe.retourMarchandise:
                            return 2;
                        case Groupe.retrograderAnnulerRenverser:
                            return 3;
                        case Groupe.facturer:
                            return 6;
                    }
                    return 0;
                }
            }
            /// <summary>
            /// Same texts as GroupeToString, but the language comes from the instance flag
            /// IsAnglais. An object whose flag was never set therefore gets the French label.
            /// </summary>
            public string GroupeToStringMobile
            {
                get
                {
                    switch (GroupeActionPosee)
                    {
                        case Groupe.nouveau:
                            return IsAnglais ? "New purchase agreement and cash sale" : "Nouveau bon de vente et facture directe";
                        case Groupe.modification:
                            return IsAnglais ? "Modification in a purchase agreement" : "Modification dans un bon de vente";
                        case Groupe.retourMarchandise:
                            return IsAnglais ? "Merchandise return" : "Retour de marchandise";
                        case Groupe.retrograderAnnulerRenverser:
                            return IsAnglais ? "Transaction demoted, canceled or reversed" : "Transaction rétrogradée, annulée ou renversée";
                        case Groupe.facturer:
                            return IsAnglais ? "Invoice, credit and purchase agreement billed" : "Facture, crédit et bon de vente facturé";
                    }
                    return string.Empty;
                }
            }
            public string Reference { get; set; }
            public string Client { get; set; }
            /// <summary>
            /// Formats Client through Methodes.ToLowerFirstLetterCapitalize. VendeurToLower below
            /// does the same for Vendeur.
            /// </summary>
            public string ClientToLower
            {
                get
                {
                    return Methodes.ToLowerFirstLetterCapitalize(Client);
                }
            }
            public string Vendeur { get; set; }
            public string VendeurToLower
            {
                get
                {
                    return Methodes.ToLowerFirstLetterCapitalize(Vendeur);
                }
            }
            public Sommaire SommaireDuRapport { get; set; }
            /// <summary>
            /// The price minus the cost. For example, Prix 150 and Cout 100 give 50, and a cost
            /// above the price gives a negative profit.
            /// </summary>
            public decimal Profit
            {
                get
                {
                    return Prix - Cout;
                }
            }
            /// <summary>
            /// Profit divided by cost. For example, Prix 150 and Cout 100 give 50 / 100 = 0.5. A
            /// zero cost would make decimal division throw DivideByZeroException, so it is handled
            /// separately: with a positive price it returns 1, and otherwise 0.
            /// </summary>
            public decimal Markup
            {
                get
                {
                    if (Cout != 0)
                        return Profit / Cout;
                    else if(Prix > 0)
                        return 1;
                    else
                        return 0;
                }
            }
            /// <summary>
            /// Profit divided by price. Example: Prix 150, Cout 100 gives about 0.333. With zero
            /// price, a positive cost gives -1, and anything else gives 0.
            /// </summary>
            public decimal GrossProfit
            {
                get
                {
                    // Checking the price first keeps decimal division from throwing
                    // DivideByZeroException when Prix is 0.
                    if (Prix != 0)
                        return Profit / Prix;
                    else if (Cout > 0)
                        return -1;
                    else
                        return 0;
                }
            }
            /// <summary>
            /// Only the two report kinds have labels. Any other Sommaire value yields an empty
            /// string.
            /// </summary>
            public string SommaireToString
            {
                get
                {
                    switch(SommaireDuRapport)
                    {
                        case Sommaire.sommaireDeLaFacturation:
                            return Langue.IsAnglais() ? "Summary of billing" : "Sommaire de la facturation";
                        case Sommaire.sommaireDesActivites:
                            return Langue.IsAnglais() ? "Summary of activities" : "Sommaire des activités";
                    }
                    return string.Empty;
                }
            }
            /// <summary>
            /// Covers six TypeDeTransaction values. Any value not listed here returns an empty
            /// string rather than throwing.
            /// </summary>
            public string TypeTransactionToString
            {
                get
                {
                    switch(TypeTransaction)
                    {
                        case TypeDeTransaction.annule:
                            if (Langue.IsAnglais())
                                return "Canceled";
                            return "Annulé";
                        case TypeDeTransaction.bonDeVente:
                            if (Langue.IsAnglais())
                                return "Purchase agreement";
                            return "Bon de vente";
                        case TypeDeTransaction.facture:
                            if (Langue.IsAnglais())
                                return "Invoice";
                            return "Facture";
                        case TypeDeTransaction.factureDirecte:
                            if (Langue.IsAnglais())
                                return "Cash sale";
                            return "Facture directe";
                        case TypeDeTransaction.soumission:
                            if (Langue.IsAnglais())
                                return "Quotation";
                            return "Soumission";
                        case TypeDeTransaction.appelservice:
                            if (Langue.IsAnglais())
                                return "Service call";
                            return "Appel de service";
                    }
                    return string.Empty;
                }
            }
            /// <summary>
            /// Mirrors TypeTransactionToString but takes the language from the IsAnglais property,
            /// so it does not depend on Langue's global setting.
            /// </summary>
            public string TypeTransactionToStringMobile
            {
                get
                {
                    switch (TypeTransaction)
                    {
                        case TypeDeTransaction.annule:
                            if (IsAnglais)
                                return "Canceled";
                            return "Annulé";
                        case TypeDeTransaction.bonDeVente:
                            if (IsAnglais)
                                return "Purchase agreement";
                            return "Bon de vente";
                        case TypeDeTransaction.facture:
                            if (IsAnglais)
                                return "Invoice";
                            return "Facture";
                        case TypeDeTransaction.factureDirecte:
                            if (IsAnglais)
                                return "Cash sale";
                            return "Facture directe";
                        case TypeDeTransaction.soumission:
                            if (IsAnglais)
                                return "Quotation";
                            return "Soumission";
                        case TypeDeTransaction.appelservice:
                            if (IsAnglais)
                                return "Service call";
                            return "Appel de service";
                    }
                    return string.Empty;
                }
            }
            /// <summary>
            /// Read only by the Mobile label properties. It defaults to false, which means French.
            /// </summary>
            public bool IsAnglais { get; set; }

            /// <summary>
            /// Insert stores Action as its int ordinal, so reordering or inserting members here
            /// changes what the stored numbers mean for existing rows. The same applies to
            /// TypeTransaction.
            /// </summary>
            public enum ActionPosee { nouveauDetail, modificationPrix, modificationQte, detailSupprime, 
                retourMarchandise, annulerRetourMarchandise, soumissionABV, retrograderSoumission, 
                factureRenverser, modificationCout, annulerTransaction}
            public enum Groupe { nouveau, modification, retourMarchandise, retrograderAnnulerRenverser, facturer }
            public enum Sommaire { sommaireDeLaFacturation, sommaireDesActivites}

            /// <summary>
            /// Leaves every property at its default: ids 0, amounts 0, the first member of each
            /// enum, and French for the Mobile labels.
            /// </summary>
            public DuJour() { }
            /// <summary>
            /// The mtn argument becomes Prix. GroupeActionPosee, SommaireDuRapport, the texts and
            /// IsAnglais are not set here.
            /// </summary>
            public DuJour(int idTransacDuJour, int idTransac, DateTime date, decimal cout, decimal mtn, TypeDeTransaction typeTransac, ActionPosee action, int idSucc)
            {
                idTransactionDuJour = idTransacDuJour;
                IdTransaction = idTransac;
                Date = date;
                Cout = cout;
                Prix = mtn;
                TypeTransaction = typeTransac;
                Action = action;
                IdSuccursale = idSucc;
            }

            /// <summary>
            /// Passes database and address straight to Connexion, then opens, executes and closes
            /// that connection. The generated key is not read back, so idTransactionDuJour is
            /// unchanged after the call.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (var cnn = new Connexion(database, address, true))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = IdTransaction;
                    cmd.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = Date;
                    cmd.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Decimal).Value = Cout;
                    cmd.Parameters.Add("@mtn", MySqlConnector.MySqlDbType.Decimal).Value = Prix;
                    // The enums are cast to int and sent as Int16 parameters, so the columns
                    // receive the enum ordinals.
                    cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)TypeTransaction;
                    cmd.Parameters.Add("@action", MySqlConnector.MySqlDbType.Int16).Value = (int)Action;
                    cmd.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;

                    // Positional values: null lets the database assign the key, and the parameters
                    // follow in the table's column order.
                    cmd.CommandText = "insert into transactions_du_jour values(null, @idTransac, @date, @cout, @mtn, @type, @action, @idSucc);";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Runs on the caller's command, which must already have an open connection. Parameters
            /// are cleared afterwards so the command can be reused. Like Insert, it does not read
            /// back the new key.
            /// </summary>
            public void Insert2(MySqlConnector.MySqlCommand commande, string database = null, string address = null)
            {
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = Date;
                commande.Parameters.Add("@cout", MySqlConnector.MySqlDbType.Decimal).Value = Cout;
                commande.Parameters.Add("@mtn", MySqlConnector.MySqlDbType.Decimal).Value = Prix;
                commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)TypeTransaction;
                commande.Parameters.Add("@action", MySqlConnector.MySqlDbType.Int16).Value = (int)Action;
                commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;

                commande.CommandText = "insert into transactions_du_jour values(null, @idTransac, @date, @cout, @mtn, @type, @action, @idSucc);";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
        }
    }
}
