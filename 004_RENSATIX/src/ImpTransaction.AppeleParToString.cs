/*
 * Turns appelePar into a label, French from appeleParToString and English from
 * appeleParToStringAn. Both methods switch over the same AppelePar cases in the same order. A case
 * present in only one method would give a label in one language and an empty string in the other.
 * Only commandePoseur reads further state, CommandePoseur.TypeCommande, to choose between two
 * labels.
 */
using RENSATIX.Entites;

namespace RENSATIX {
public partial class ImpTransaction : System.Drawing.Printing.PrintDocument {
  private string appeleParToString() {
            // appelePar is cast to int and compared with each member's numeric value. Any value
            // without a case, including a number outside the enum, falls to the default.
            switch ((int)appelePar) {
                case (int)AppelePar.bonDeCommande:
                    return "Bon de commande";
                case (int)AppelePar.bonDeVente:
                    return "Bon de vente";
                case (int)AppelePar.facture:
                    return "Facture";
                case (int)AppelePar.livraison:
                    return "Livraison";
                case (int)AppelePar.reception:
                    return "Réception";
                case (int)AppelePar.soumission:
                    return "Soumission";
                case (int)AppelePar.Ceuillette:
                    return "Bon de Cueillette";
                case (int)AppelePar.ajustementFacture:
                    return "CORR. DES FACTURES";
                case (int)AppelePar.receptionTransfert:
                    return "Transfert";
                // receptionTransfert and bonDeTransfert share the label Transfert, so the returned
                // text alone does not tell them apart.
                case (int)AppelePar.bonDeTransfert:
                    return "Transfert";
                case (int)AppelePar.balanceCaisseBordereau:
                    return "Bordereau de dépôt";
                case (int)AppelePar.mesure:
                    return "Mesure";
                case (int)AppelePar.commandePoseur:
                    // A TypeCommande of heure gives the hours label, and every other type gives
                    // the service-order label.
                    if (CommandePoseur.TypeCommande == RENSATIX.Entites.CommandePoseur.Type.heure) return "Attribution des heures";
                    else return "Commande f. de service";
                // Unmatched values give an empty string instead of throwing, so a caller gets
                // blank text for them.
                default:
                    return string.Empty;
            }
        }
  private string appeleParToStringAn() {
            switch ((int)appelePar) {
                case (int)AppelePar.bonDeCommande:
                    return "Purchase order";
                case (int)AppelePar.bonDeVente:
                    return "Purchase agreement";
                case (int)AppelePar.facture:
                    return "Invoice";
                case (int)AppelePar.livraison:
                    return "Delivery";
                case (int)AppelePar.reception:
                    return "Reception";
                case (int)AppelePar.soumission:
                    return "Quotation";
                case (int)AppelePar.Ceuillette:
                    return "Pick up order";
                case (int)AppelePar.ajustementFacture:
                    return "PRICE ADJUSTMENT";
                case (int)AppelePar.receptionTransfert:
                    return "Transfer";
                case (int)AppelePar.bonDeTransfert:
                    return "Transfer";
                case (int)AppelePar.balanceCaisseBordereau:
                    return "Deposit slip";
                case (int)AppelePar.mesure:
                    return "Measure";
                case (int)AppelePar.commandePoseur:
                    // This is the same test as in the French method, so both languages pick the
                    // matching variant of the commandePoseur label.
                    if (CommandePoseur.TypeCommande == RENSATIX.Entites.CommandePoseur.Type.heure) return "Assignment of hours";
                    else return "Installer work order";
                default:
                    return string.Empty;
            }
        }
}
}
