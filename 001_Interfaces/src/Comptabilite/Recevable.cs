/*
 * Holds a Recevable's GL account ids, currency, default tax group and payment term. Nested
 * ModePaiement maps one payment mode to a GL account for a receivable, and nested Exemption
 * carries one exempted tax with its display data.
 */
namespace Interfaces.Comptabilite
{
    public class Recevable
    {
        public int IdRecevable { get; set; }
        public int Numero { get; set; }
        public string Description { get; set; }
        public int IdCompteARecevoir { get; set; }
        public int IdCompteEscPaiement { get; set; }
        public int IdCompteChargeInteret { get; set; }
        public int IdCompteDepot { get; set; }
        public int IdCompteArrondissement { get; set; }
        public int IdDevise { get; set; }
        public bool Actif { get; set; }
        public int? IdCompteDepotEchantillon { get; set; }
        public int IdGroupeTaxeDefaut { get; set; }
        public int IdTermePaiementDefaut { get; set; }

        /// <summary>
        /// Interpolating a null Description yields an empty string, so this property never returns
        /// null.
        /// </summary>
        public string ComboBoxDisplayMember { get => $"{Description}"; }

        /// <summary>
        /// Leaves every id 0 and Actif false, giving an empty instance for callers to fill through
        /// the setters.
        /// </summary>
        public Recevable()
        {
        }

        public Recevable(int idRec, int num)
        {
            IdRecevable = idRec;
            Numero = num;
        }

        public class ModePaiement
        {
            public int IdRecevable { get; set; }
            public int IdModePaiement { get; set; }
            public int IdCompteGL { get; set; }
            public bool Actif { get; set; }

            public ModePaiement(int idRec, int idMd, int idCompte, bool actif)
            {
                IdRecevable = idRec;
                IdModePaiement = idMd;
                IdCompteGL = idCompte;
                Actif = actif;
            }
            /// <summary>
            /// Carries only a payment-mode id, without the receivable or account links that
            /// ModePaiement holds.
            /// </summary>
            public class PosModePaiement
            {
                public int IdModePaiement { get; set; }
                public PosModePaiement(int idmodepaiement)
                {
                    IdModePaiement = idmodepaiement;
                }
            }
        }

        public class Exemption
        {
            public int IdTaxe { get; }
            public int IdRecevable { get; }

            /// <summary>
            /// These four are public fields and stay writable, even though IdTaxe and IdRecevable
            /// are fixed by the constructor.
            /// </summary>
            public string AbbreviationTaxe;
            public string DescriptionTaxe;
            public string Devise;
            public decimal Taux;

            public Exemption(int idTaxe, int idRec)
            {
                IdTaxe = idTaxe;
                IdRecevable = idRec;
            }
        }
    }
}
