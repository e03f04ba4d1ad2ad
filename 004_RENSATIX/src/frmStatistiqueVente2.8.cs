using System.ComponentModel;
using System.Windows.Forms;
#pragma warning disable VSSpell001 // Spell Check

namespace RENSATIX
{
    public partial class frmStatistiqueVente2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        // Regroupements offerts dans la liste des groupes possibles (le Tag des items tient IdGroup).
        private System.Collections.Generic.List<Group> lstGroups;
        /// <summary>
        /// One grouping level for the statistics: identifier, label, depth and criterion kind. As a
        /// struct, copies are independent, and default(Group) has enumGroup 0, which matches no
        /// named criterion.
        /// </summary>
        public struct Group
        {
            public int IdGroup { get; set; }
            public string Description { get; set; }
            public int Niveau { get; set; }
            public EnumGroup enumGroup { get; set; }

            public Group(int idGr, string descrip, int niv, EnumGroup eGr)
            {
                IdGroup = idGr;
                Description = descrip;
                Niveau = niv;
                enumGroup = eGr;
            }
        }
        public enum EnumGroup
        {
            /// <summary>
            /// Numbering starts at 1 and each following member adds one, so province is 17;
            /// reordering or inserting members shifts every later value.
            /// </summary>
            vendeur = 1,
            succursale,
            annee,
            mois,
            semaine,
            jour,
            codePostal,
            client,
            typeVente,
            projet,
            facture,
            fournisseur,
            categorie,
            produit,
            banniere,
            format,
            province
        }
    }
}
