/*
 * Holds one manufacturing process attached to a transaction detail. The properties carry its ids,
 * cost, price, unit id and optional extra text, and public fields carry descriptive and status
 * values. The constructor fills only the properties; callers set the fields separately.
 */
namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            public partial class DetailProcedeFabrication
            {
                /// <summary>
                /// The constructor sets none of these fields, so they start as null, false or the
                /// default StatutProduction value until a caller assigns them.
                /// </summary>
                public string DescriptionProcede;
                public string Code;
                public string UM;
                public bool OptionObligatoire;
                public bool EstModifie;
                public bool FabriqueSousTraitance;
                public StatutProduction Statut;

                #region Proprietes

                public int IdTransactionDetailProcede { get; set; }
                public int IdTransactionDetail { get; set; }
                public int IdProcedeFabrication { get; set; }
                public decimal Cout { get; set; }
                public decimal Prix { get; set; }
                /// <summary>
                /// A unit-of-measure id, separate from the UM string field; nothing here keeps the
                /// two in step.
                /// </summary>
                public int IdUniteMesure { get; set; }
                public string OptionSupplementaire { get; set; }

                #endregion Proprietes

                #region Constructeur
                /// <summary>
                /// Copies its seven arguments into the properties as given, with no checks.
                /// </summary>
                public DetailProcedeFabrication(int idtransaction_detail_procede, int idtransaction_detail, int idprocede_fabrication, decimal cout, decimal prix, int idunitemesure, string optionsupp)
                {
                    IdTransactionDetailProcede = idtransaction_detail_procede;
                    IdTransactionDetail = idtransaction_detail;
                    IdProcedeFabrication = idprocede_fabrication;
                    Cout = cout;
                    Prix = prix;
                    IdUniteMesure = idunitemesure;
                    OptionSupplementaire = optionsupp;
                }
                #endregion Constructeur
            }
        }
    }
}
