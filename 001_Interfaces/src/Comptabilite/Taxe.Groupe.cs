/*
 * A tax group tied to a country and an optional province, with two display strings for list
 * controls.
 */
namespace Interfaces.Comptabilite
{
    public partial class Taxe
    {
        public class Groupe
        {
            public int IdGroupe { get; set; }
            public string Numero { get; set; }
            public string Description { get; set; }
            public string Abreviation { get; set; }
            public bool Actif { get; set; }
            public int IdPays { get; set; }
            public int? IdProvince { get; set; }

            public string ComboBoxDisplayMember { get => $"{Abreviation} - {Description}"; }
            /// <summary>
            /// PadRight(8) aligns the descriptions: "TPS" plus five spaces, then one more space,
            /// then Description. Longer abbreviations are not cut, and a null Abreviation throws
            /// NullReferenceException.
            /// </summary>
            public string ComboBoxDisplayMember2 { get => $"{Abreviation.PadRight(8, ' ')} {Description}"; }

            public Groupe()
            {
            }

            public Groupe(int idGroupe, string num)
            {
                IdGroupe = idGroupe;
                Numero = num;
            }

        }
    }
}
