/*
 * Enumerations nested in Transaction.Detail: a line status, an order follow-up status and a line
 * type.
 */
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            /// <summary>
            /// Members take implicit consecutive values, so inserting or removing one renumbers
            /// every member after it.
            /// </summary>
            public enum Statut
            {
                enAttente,
                aTransferer,
                aCommander,
                commande,
                recu,
                pRecu,
                blEmis,
                blPEmis,
                /// <summary>
                /// The explicit 9 means no member has the value 8. Members after it count up from
                /// 9, so Preserve is 10, avisera is 25 and aucun is 47.
                /// </summary>
                reserveEnInv = 9,
                Preserve,
                retourne,
                facture,
                crediter,
                transfertEnCours,
                transfertRecu,
                expedie,
                Pexpedie,
                aucuneIncidenceEnInventaire,
                transfertPRecu,
                reserveEnComm,
                reserveEnTrans,
                reserveChezFournisseur,
                aReserveChezFournisseur,   
                qteConfirme,
                /// <summary>
                /// These two share names with StatutCommande members but have different values here
                /// (25 and 26 against 1 and 2), so converting between the enums by number does not
                /// match them.
                /// </summary>
                avisera,
                backorder,
                enInventaire,
                enCommande,
                pEnInventaire,
                pEnCommande,
                enRupture,
                insGereParControle,
                blPEmisIns,
                installationDetaille,
                pComplete,
                complete,
                pPretAPartir,
                pretAPartir,
                commandeAnnule,
                demandeModifCommande,
                demandeAnnulerCommande,
                reserveUlterieure,
                enfabrication,
                enAttenteApprobationFabrication,
                pFacturer,
                attenteFacturation,
                aucun,
            }

            /// <summary>
            /// Numbering starts at 1, so the default value 0 matches no named member.
            /// </summary>
            public enum StatutCommande
            {
                avisera = 1,        //Avisera
                backorder,          //Backorder
                entransit,          //ENTRANSIT
                auport              //AUPORT
            } 

            /// <summary>
            /// The trailing comments give each member's implicit value, 0 through 15; keep them in
            /// step if members are reordered.
            /// </summary>
            public enum TypeDeLigne
            {
                titreGroupe, //0
                ensemble, //1
                noteensemble, //2
                detail, //3
                note, //4
                finensemble, //5
                totalGroupe, //6
                forfaitaire, //7
                extra, //8
                installationDetaille, //9
                procedeFabrication, //10
                qteFacturerEnPrc, //11
                aucun, //12
                ligneVide, //13
                lotNonDispo, //14
                extraTVA, //15
            }
        }
    }
}
