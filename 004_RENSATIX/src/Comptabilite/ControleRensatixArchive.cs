/*
 * Holds a client's archived control record: remote-access connection details, licence and hosting
 * counts, flags for the modules in use, installation dates and client classification. Only
 * IdClient is fixed at construction; everything else is assigned through setters and starts at its
 * default. Read-only helper properties turn this state into display values: a check mark for each
 * active module, text for the grouping and the environment, and a licence total.
 */
using MySqlConnector;
using System;
using System.Data.Common;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class ControleRensatixArchive
        {

            /// <summary>
            /// Has no setter, so the client id can only change by building a new object.
            /// </summary>
            public int IdClient { get; }

            public string AdresseIPRDP { get; set; }

            public string UsernameRDP { get; set; }

            public string PasswordRDP { get; set; }

            public string NomVPN { get; set; }

            public string AdresseIPVPN { get; set; }

            public string UsernameVPN { get; set; }

            public string PasswordVPN { get; set; }

            public string NumeroAnyDesk { get; set; }

            public string PasswordAnyDesk { get; set; }

            public string InstructionsConnexion { get; set; }


            /// <summary>
            /// Null means no value was recorded. GetTotalLicences counts null as zero.
            /// </summary>
            public int? LicencesRensatix { get; set; }

            public int? LicencesMobile { get; set; }

            public bool NePaiePlus { get; set; }

            public bool GestionRensatix { get; set; }

            public bool CRM { get; set; }

            public bool BoutiqueEnLigne { get; set; }

            public bool Comptabilite { get; set; }

            public bool ApplicationMobile { get; set; }


            public Regroupement RegroupementClient { get; set; }

            public Environnement EnvironnementClient { get; set; }

            public Platform PlatformClient { get; set; }


            public DateTime? DemoInstalle { get; set; }

            public DateTime? CompagnieInstalle { get; set; }

            public DateTime? LancementOfficiel { get; set; }

            public bool EnsembleProduit { get; set; }

            public int? LicenceDatabaseCloud { get; set; }

            public int? HebergementComplet { get; set; }

            public int? HebergementWeb { get; set; }

            public int? Storage { get; set; }

            public bool CRMAbonnement { get; set; }


            public TypeDeClient TypeClient { get; set; }

            public bool CatalogueFournisseurDetaillant { get; set; }

            public bool CatalogueFournisseurDistributeur { get; set; }



            public string NomClient { get; set; }


            /// <summary>
            /// Passes RegroupementClient to RegroupementToString each time it is read, so the text
            /// follows the current value.
            /// </summary>
            public string GetRegroupementToString
            {
                get => RegroupementToString(RegroupementClient);
            }


            public string GetEnvironnementToString
            {
                get => EnvironnementToString(EnvironnementClient);

            }

            /// <summary>
            /// Returns a check mark when the flag is true and an empty string otherwise. The other
            /// module properties below follow the same pattern.
            /// </summary>
            public string GestionRensatixActif
            {
                get => GestionRensatix ? "✓" : string.Empty;
            }

            public string ComptabiliteActif
            {
                get => Comptabilite ? "✓" : string.Empty;
            }

            public string CRMActif
            {
                get => CRM ? "✓" : string.Empty;
            }

            public string ApplicationMobiletActif
            {
                get => ApplicationMobile ? "✓" : string.Empty;
            }

            public string BoutiqueEnLigneActif
            {
                get => BoutiqueEnLigne ? "✓" : string.Empty;
            }

            /// <summary>
            /// Totals the Rensatix licences, full hosting and web hosting, with a missing value
            /// counted as zero. For example 10, null and 3 gives 13. LicencesMobile and Storage are
            /// not part of the total.
            /// </summary>
            public int GetTotalLicences
            {
                get
                {
                    return
                        (LicencesRensatix.HasValue ? LicencesRensatix.Value : 0) +
                        (HebergementComplet.HasValue ? HebergementComplet.Value : 0) +
                        (HebergementWeb.HasValue ? HebergementWeb.Value : 0);
                }
            }


            /// <summary>
            /// Until they are set, the flags are false, the nullable numbers and dates are null,
            /// the strings are null, and the enum-typed properties hold their zero value.
            /// </summary>
            public ControleRensatixArchive(int idClient)
            {
                IdClient = idClient;
            }
        }
    }
}
