/*
 * Builds an Export for receivable documents, with each constructor passing ids, a number, a date,
 * Module.recevable and a document type to another constructor.
 */
namespace RENSATIX
{
    public partial class Export
    {
        // Pièces du recevable exportées par frmSysteme2 (bon de vente, facture, inscription).
        public Export(Entites.Transaction t) : this(t.IdTransaction, 0, 0, t.Reference.ToString(), t.DateTransaction, Module.recevable, Type.bonDeVente) { }
        /// <summary>
        /// Passes both the transaction id and the invoice id.
        /// </summary>
        public Export(Entites.Transaction.Facture f) : this(f.IdTransaction, f.IdFacture, 0, f.Numero, f.Date, Module.recevable, Type.factureCredit) { }
        /// <summary>
        /// The inscription id is passed as both the first and the third argument.
        /// </summary>
        public Export(Comptabilite.Client.InscriptionClient i) : this(i.IdInscriptionClient, 0, i.IdInscriptionClient, i.Numero.ToString(), i.Date, Module.recevable, Type.Inscription) { }
    }
}
