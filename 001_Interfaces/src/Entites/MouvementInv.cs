using System;

namespace Interfaces.Entites
{
    public class MouvementInv
    {
        /// <summary>
        /// Origin of a stock movement. Values follow declaration order, so insert new members only
        /// at the end.
        /// </summary>
        public enum Provenance
        {
            creationCode,
            entreeDonnees,
            ajustement,
            facture,
            commande,
            reception,
            livraison,
            requisition,
            reparation,
            annuel,
            bv,
            transfert,
            gestionLocalisations,
            importationProduit,
            synchroRegroupement,
            tableauBordExpedition,
            retourMarchandiseEntrepot,
            payable
        }

        /// <summary>
        /// What the movement does to the stock record. Only creer is documented as being logged
        /// automatically in the movement table.
        /// </summary>
        public enum ActionPoser
        {
            /// <summary>
            /// Création d'un nouveau stock pour le produit / la localisation / la succursale.  Documenté automatiquement dans la table mouvement de stock
            /// </summary>
            creer,
            /// <summary>
            /// Modification de la quantite en main / reserve / commander d'un stock déjà existant
            /// </summary>
            modifier,
            /// <summary>
            /// Destruction d'un stock
            /// </summary>
            detruire
        }

        public MouvementInv(int idMouv)
        {
            IdMouvement = idMouv;
        }

        public int IdMouvement { get; set; }
        public int IdProduit { get; set; }
        public int IdStock { get; set; }
        public int IdUsager { get; set; }
        public int IdSuccursale { get; set; }
        public int IdLocalisation { get; set; }
        public DateTime DateMouvement { get; set; }
        public string NoTransaction { get; set; }
        public string Commentaire { get; set; }
        /// <summary>
        /// Quantities and cost are doubles here but decimals elsewhere in stock, so converting
        /// between them can round.
        /// </summary>
        public double ValeurModifie { get; set; }
        public double QteEnMain { get; set; }
        public double QteRes { get; set; }
        public double QteComm { get; set; }
        public double Cout { get; set; }
        public Provenance ProvenanceDuMouvement { get; set; }
        public ActionPoser ActionDuMouvement { get; set; }
    }
}
