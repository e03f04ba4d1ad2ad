namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Paiement
        {
            public partial class Detail
            {
                // Forme des appelants sans escompte, numéro Acomba ni montant utilisé.
                public Detail(int idDtl, int idPaiement, int? idTransac, int? idFacture, int? idInsClient, decimal mtn, decimal? esc = null, string numAcomba = null)
                    : this(idDtl, idPaiement, idTransac, idFacture, idInsClient, mtn, esc, numAcomba, null) { }
            }
        }
    }
}
