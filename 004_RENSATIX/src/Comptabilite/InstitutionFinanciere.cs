/*
 * Holds read-only records for financial institutions and their nested branch type, each building a
 * dropdown label from its number and its French or English name, picked by Langue.IsAnglais().
 */
namespace RENSATIX.Comptabilite
{
    public class InstitutionFinanciere
    {
        public int IdInstitution { get; }
        public string Numero { get; }
        public string NomFr { get; }
        public string NomAn { get; }
        public string ComboBoxDisplay
        {
            // The label is rebuilt on every read, so a language switch shows up without recreating
            // the object.
            get {return $"{Numero} - {(Langue.IsAnglais() ? this.NomAn : this.NomFr)}";}
        }
        public InstitutionFinanciere(int id, string num, string nomFr, string nomAn)
        {
            this.IdInstitution = id;
            this.Numero = num;
            this.NomFr = nomFr;
            this.NomAn = nomAn;
        }
        public class Centrale
        {

            public int IdCentrale { get; }
            /// <summary>
            /// Links the branch to its parent institution's IdInstitution; nothing here checks that
            /// the parent exists.
            /// </summary>
            public int IdInstitution { get; }
            public string Numero { get; }
            public string VilleFr { get; }
            public string VilleAn { get; }
            public string ComboBoxDisplay
            {
                get { return $"{Numero} - {(Langue.IsAnglais() ? this.VilleAn : this.VilleFr)}"; }
            }
            public Centrale(int idCentrale, int idInstitution, string num, string villeFr, string villeAn)
            {
                this.IdCentrale = idCentrale;
                this.IdInstitution = idInstitution;
                this.Numero = num;
                this.VilleFr = villeFr;
                this.VilleAn = villeAn;
            }
        }
        /// <summary>
        /// Being static and not readonly, any assignment changes the value every reader sees.
        /// </summary>
        public static int TYPE_OPERATION_PMT_FACTURE = 430;
    }
}
