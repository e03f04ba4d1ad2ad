/*
 * Defines the row type that the purchases dashboard binds to, one object per purchase line, with
 * the category label chosen by language each time it is read.
 */
using DevExpress.DashboardCommon;
using Interfaces;
using MySqlConnector;
using RENSATIX;
using System;


namespace RENSATIX.CRM.Dashboard {
    public partial class Dashboard_achats_service : DevExpress.DashboardCommon.Dashboard {



        public class Achats {
            private string descriptionCategorieFr;
            private string descriptionCategorieAn;

            public DateTime Date { get; set; }
            public string Fournisseur { get; set; }

            public string DescriptionProduit { get; set; }
            public decimal TotalAchats { get; set; }
            public decimal Quantite { get; set; }
            public decimal Credit { get; set; }
            public string Succursale { get; set; }

            /// <summary>
            /// Reads Langue.IsAnglais() on every access, so the label follows the current language.
            /// The dashboard dimensions bind to this exact property name.
            /// </summary>
            public string GetDescriptionCategorie {
                get {

                    return Langue.IsAnglais() ? descriptionCategorieAn : descriptionCategorieFr;

                }
            }

            public Achats() {

            }



            /// <summary>
            /// Without this call and its English counterpart, the category text is null.
            /// </summary>
            public void SetDescriptionCategorieFr(string descrip) {

                descriptionCategorieFr = descrip;
            }

            public void SetDescriptionCategorieAn(string descrip) {
                descriptionCategorieAn = descrip;
            }



        }


    }
}
